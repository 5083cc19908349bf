/*
 * Code-behind for an order status dialog that passes control changes to a
 * ChangeOrderStatusViewModel given by the caller. Changes to status, spec and zip code recompute
 * the view model's probability and flag it as modified or selection-changed, and some of them make
 * OkCmd re-check whether it can run. The handlers do nothing until Loaded sets _isLoaded, so
 * events raised while bindings first fill the controls are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;


namespace QUANOTO.Ecat.WPFApp.Views.Dialogs;


/// <summary>
/// Interaction logic for ChangeOrderStatusDialog.xaml
/// </summary>
public partial class ChangeOrderStatusDialog : Window
{
    #region Constructors

    public ChangeOrderStatusDialog()
    {
        InitializeComponent();
        // The calendar cannot show dates before the moment the dialog was built.
        OrderDateDpk.DisplayDateStart = DateTime.Now;
    }

    public ChangeOrderStatusDialog(object viewModel) : this()
    {
        // A view model of another type gives null here, which leaves DataContext null and makes
        // the change handlers skip their work.
        ViewModel = viewModel as ChangeOrderStatusViewModel;

        DataContext = ViewModel;
        Owner = Application.Current.MainWindow;
    }

    #endregion Constructors


    #region Properties

    /// <summary>
    /// Stays false until ChangeOrderStatus_Loaded runs, and each change handler checks it.
    /// </summary>
    private bool _isLoaded = false;

    public ChangeOrderStatusViewModel ViewModel { get; set; }

    /// <summary>
    /// Inside a Window the bare name DialogResult resolves to the inherited bool? property, which
    /// is why the assignments below use the fully qualified enum.
    /// </summary>
    public DialogResult Result { get; set; }

    #endregion Properties


    #region Event methods

    private void ExitAnimation_Completed(object sender, EventArgs e)
    {
        Close();
    }

    private void OnStatusChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not null && _isLoaded)
        {
            ViewModel.SetProbability();
            ViewModel.IsSelectionChanged = true;
            ViewModel.OkCmd.NotifyCanExecuteChanged();
        }

        // Marks the routed event handled so it does not bubble to parent elements.
        e.Handled = true;
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not null && _isLoaded)
        {
            ViewModel.IsModified = true;
        }

        e.Handled = true;
    }

    private void OnZipCodeChanged(object sender, TextChangedEventArgs e)
    {
        if (DataContext is not null && _isLoaded)
        {
            ViewModel.ShipToZipcode = (sender as TextBox).Text;
            ViewModel.IsModified = true;

            // Probability is recomputed here only once a spec type has been chosen.
            if (ViewModel.SelectedSpecType is not null)
            {
                ViewModel.SetProbability();
            }
        }

        e.Handled = true;
    }

    private void OnSpecChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not null && _isLoaded)
        {
            ViewModel.SetProbability();
            ViewModel.IsModified = true;
            ViewModel.OkCmd.NotifyCanExecuteChanged();
        }

        e.Handled = true;
    }

    private void OnCheckboxChecked(object sender, RoutedEventArgs e)
    {
        if (DataContext is not null && _isLoaded)
        {
            ViewModel.IsForecastable = true;
        }

        e.Handled = true;
    }

    private void OnCheckboxUnchecked(object sender, RoutedEventArgs e)
    {
        if (DataContext is not null && _isLoaded)
        {
            ViewModel.IsForecastable = false;
            ViewModel.IsModified = true;
        }

        e.Handled = true;
    }

    private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        // Blocks any typed chunk that int.TryParse cannot read: "7" passes, while "a", "." or a
        // lone "-" are rejected.
        e.Handled = !IsTextNumeric(e.Text);
    }

    private bool IsTextNumeric(string text)
    {
        return int.TryParse(text, out int result);
    }

    #endregion Event methods

    private void ChangeOrderStatus_Loaded(object sender, RoutedEventArgs e)
    {
        // Set first so that the handlers react to changes from this point on.
        _isLoaded = true;

        if (DataContext is not null)
        {
            if (ViewModel.SelectedSpecType is not null)
            {
                ViewModel.SetProbability();
            }

            // When nothing has been edited yet, OkCmd re-checks whether it can execute against the
            // loaded values.
            if (!ViewModel.IsModified)
            {
                ViewModel.OkCmd.NotifyCanExecuteChanged();
            }
        }
    }

    private void CancelBtn_Click(object sender, RoutedEventArgs e)
    {
        Result = QUANOTO.Ecat.Types.DialogResult.Cancel;
        ViewModel.CancelCmd?.Execute(this);
    }

    private void OkBtn_Click(object sender, RoutedEventArgs e)
    {
        Result = QUANOTO.Ecat.Types.DialogResult.OK;
    }
}
