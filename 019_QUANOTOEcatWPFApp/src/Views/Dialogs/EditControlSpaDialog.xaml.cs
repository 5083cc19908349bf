/*
 * Code-behind for a dialog bound to an EditControlSpaViewModel given by the caller. Save and
 * Cancel record a DialogResult and then run the view model's SaveCmd or CancelCmd with the window
 * as the parameter, and the window closes when an exit animation completes.
 */
using System.Windows;
using System.Windows.Media.Animation;

using Microsoft.Extensions.DependencyInjection;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;


namespace QUANOTO.Ecat.WPFApp.Views.Dialogs;


/// <summary>
/// Interaction logic for EditControlSpaDialog.xaml
/// </summary>
public partial class EditControlSpaDialog : Window
{
    #region Constructors

    public EditControlSpaDialog()
    {
        InitializeComponent();
    }

    public EditControlSpaDialog(object viewModel) : this()
    {
        // A view model of another type yields null here, leaving DataContext null.
        ViewModel = viewModel as EditControlSpaViewModel;

        DataContext = ViewModel;
        Owner = Application.Current.MainWindow;
    }

    #endregion Constructors


    #region Properties

    /// <summary>
    /// The assignments below use the fully qualified enum because the bare name would resolve to
    /// the inherited Window.DialogResult property.
    /// </summary>
    public DialogResult Result { get; set; }

    public EditControlSpaViewModel ViewModel { get; set; }

    #endregion Properties


    #region Event methods

    private void ExitAnimation_Completed(object sender, EventArgs e)
    {
        Close();
    }

    private void CancelBtn_Click(object sender, RoutedEventArgs e)
    {
        Result = QUANOTO.Ecat.Types.DialogResult.Cancel;
        ViewModel.CancelCmd?.Execute(this);
    }

    private void SaveBtn_Click(object sender, RoutedEventArgs e)
    {
        Result = QUANOTO.Ecat.Types.DialogResult.OK;
        ViewModel.SaveCmd?.Execute(this);
    }

    #endregion Event methods
}
