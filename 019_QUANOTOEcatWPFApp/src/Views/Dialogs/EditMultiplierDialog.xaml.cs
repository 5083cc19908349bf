/*
 * Code-behind for a multiplier dialog bound to an EditMultiplierViewModel given by the caller. The
 * OK and Cancel buttons run the view model's OkCmd or CancelCmd with the window as the parameter,
 * and the window closes when an exit animation completes.
 */
using System.Windows;
using System.Windows.Media.Animation;

using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;


namespace QUANOTO.Ecat.WPFApp.Views.Dialogs;


/// <summary>
/// Interaction logic for EditMultiplierDialog.xaml
/// </summary>
public partial class EditMultiplierDialog : Window
{
    #region Constructors

    public EditMultiplierDialog()
    {
        InitializeComponent();
        // ReqDateDpk cannot show dates before the moment the dialog was built.
        ReqDateDpk.DisplayDateStart = DateTime.Now;
    }

    public EditMultiplierDialog(object viewModel) : this()
    {
        // A view model of another type yields null here and leaves DataContext null.
        ViewModel = viewModel as EditMultiplierViewModel;

        DataContext = ViewModel;
        Owner = Application.Current.MainWindow;
    }

    #endregion Constructors


    #region Properties

    public EditMultiplierViewModel ViewModel { get; set; }

    #endregion Properties


    #region Event methods

    private void ExitAnimation_Completed(object sender, EventArgs e)
    {
        Close();
    }

    private void CancelBtn_Click(object sender, RoutedEventArgs e)
    {
        ViewModel.CancelCmd?.Execute(this);
    }

    private void OkBtn_Click(object sender, RoutedEventArgs e)
    {
        ViewModel.OkCmd?.Execute(this);
    }

    #endregion Event methods
}
