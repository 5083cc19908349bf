/*
 * Code-behind for a scenario editing dialog where the user drags items from ScenarioTree onto
 * SelUnitsLbx. A left-button press records the start point. A move that travels far enough
 * sideways starts a Move drag of the selected or current tree item. A drop unpacks a Scenario or
 * Unit and passes it to ApplyDroppedData. _startPoint and _draggedItem carry state between these
 * mouse and drag events.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;

using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;


namespace QUANOTO.Ecat.WPFApp.Views.Dialogs;


/// <summary>
/// Interaction logic for EditJobScenarioDialog.xaml
/// </summary>
public partial class EditJobScenarioDialog : Window
{
    #region Constructors

    public EditJobScenarioDialog()
    {
        InitializeComponent();
    }

    public EditJobScenarioDialog(object editJobScenarioViewModel) : this()
    {
        ViewModel = editJobScenarioViewModel as EditJobScenarioViewModel;

        DataContext = ViewModel;
        Owner = Application.Current.MainWindow;
    }

    #endregion Constructors


    #region Properties

    private Point _startPoint;

    /// <summary>
    /// Holds the item being dragged or dropped. It is cleared when the left button is up during a
    /// move, or when a drop carries neither known type.
    /// </summary>
    private object _draggedItem;

    public DialogResult Result { get; set; }

    public EditJobScenarioViewModel ViewModel { get; set; }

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
    }

    #endregion Event methods

    private void SelUnitsLbx_Drop(object sender, DragEventArgs e)
    {
        if (e.Data != null)
        {
            // DoDragDrop wraps a plain object in a DataObject keyed by the full name of its type,
            // so these format strings match the Scenario and Unit types.
            if (e.Data.GetDataPresent("QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.Scenario"))
            {
                _draggedItem = e.Data.GetData("QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.Scenario");
            }
            else if (e.Data.GetDataPresent("QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.Unit"))
            {
                _draggedItem = e.Data.GetData("QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.Unit");
            }
            else
            {
                _draggedItem = null;
            }

            if (_draggedItem != null)
            {
                ViewModel.ApplyDroppedData(_draggedItem);
            }
        }
    }

    private void SelUnitsLbx_DragOver(object sender, DragEventArgs e)
    {
        // Every drag over the list box shows as a move, whatever data it carries.
        e.Effects = DragDropEffects.Move;
    }

    private void ScenarioTree_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        _startPoint = e.GetPosition(ScenarioTree);
    }

    private void ScenarioTree_PreviewMouseMove(object sender, MouseEventArgs e)
    {
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            Point currentPoint = e.GetPosition(ScenarioTree);

            // Only horizontal travel counts. From (10,10) to (13,40) the X distance is 3, so no
            // drag starts; at (16,10) it is 6 and a drag begins.
            if (Math.Abs(_startPoint.X - currentPoint.X) > 5.0d)
            {
                _draggedItem = ScenarioTree.SelectedItem;

                if (_draggedItem == null)
                {
                    // When no item is selected, falls back to the current item of the tree's
                    // collection view.
                    _draggedItem = ((CollectionView)ScenarioTree.Items).CurrentItem;
                }
                
                if (_draggedItem != null)
                {
                    // This call blocks until the drop finishes or is cancelled.
                    DragDrop.DoDragDrop(ScenarioTree, _draggedItem, DragDropEffects.Move);

                    return;
                }
            }
        }
        else
        {
            _draggedItem = null;
        }
    }

    private void ScenarioNameTbx_TextChanged(object sender, TextChangedEventArgs e)
    {
        TextBox scenarioNameTbx = sender as TextBox;
        if (scenarioNameTbx is not null)
        {
            string value = scenarioNameTbx.Text;
            // A name is written to the view model here only when it is empty, after which SaveCmd
            // re-checks whether it can run.
            if (String.IsNullOrEmpty(value))
            {
                ViewModel.Name = value;
                ViewModel.SaveCmd.NotifyCanExecuteChanged();
            }
        }
    }
}
