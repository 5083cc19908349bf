/*
 * Code-behind for an order list control. It keeps the view model's selected job and units in step
 * with two data grids and runs the scenario tab list's rename, recycle or restore, duplicate,
 * drag-reorder and double-click editing. It also lets the user switch forecasting on or off for a
 * job from a checkbox cell. Most handlers read DataContext as OrderListViewModel and pass the real
 * work to its commands and methods, while the control itself only handles focus, visibility and
 * scrolling. AppSettings supplies the keep-selected flags and stores grid heights. OnLoaded
 * registers for UpdateUIMessage, and OnUnloaded drops every registration, so the message is
 * handled only while the control is loaded.
 */
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using System.Windows.Media;
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Ecat.WPFApp.Views.Orders
{
    /// <summary>
    /// Interaction logic for OrderListView.xaml
    /// </summary>
    public partial class OrderListView : UserControl
    {
        public static AppSettings AppSettings => AppSettings.GetInstance();
        /// <summary>
        /// Set to the selected tab when a drag starts and cleared when the button is up or a drop
        /// finishes; ScenarioTabs_Drop ignores drops while it is null.
        /// </summary>
        private object _draggedItem;
        /// <summary>
        /// The press position in ScenarioTabs coordinates, used for the 5-pixel drag threshold and
        /// for the same-point test on drop.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// True only after a checkbox click passes validation; RunFlaggedAction clears it as it
        /// runs the update, so each accepted click updates once.
        /// </summary>
        private bool _userClickedForecastOHCheckBox = false;
        AppSettings _appSettings;
        public OrderListView()
        {
            // Dispatcher.Invoke runs synchronously on the UI thread, so the wait cursor is set
            // before InitializeComponent parses the XAML and is cleared once it returns.
            System.Windows.Application.Current.Dispatcher.Invoke(() => { System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait; });
            InitializeComponent();
            System.Windows.Application.Current.Dispatcher.Invoke(() => { System.Windows.Input.Mouse.OverrideCursor = null; });
            _appSettings = AppSettings.GetInstance();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as OrderListViewModel;
            if (vm != null)
            {
                // The job is matched by Id rather than by reference, so an equal job held as a
                // different instance is still found; FirstOrDefault yields null when the job is no
                // longer listed.
                if (vm.SelectedOrder != null && _appSettings.SortSettings.KeepSelectedJob)
                {

                    vm.SelectedOrderRow = vm.Orders.FirstOrDefault(x => x.Id == vm.SelectedOrder.Id);
                    OrderHdrGrd.ScrollIntoView(vm.SelectedOrderRow);
                }
                // The remembered units are mapped to their positions in the detail grid before the
                // selection is touched, and units not present (IndexOf gives -1) are dropped. For
                // example, three remembered units with two found at 1 and 4 leave rows 1 and 4
                // selected.
                var unitsSelected = vm.UnitsSelected.Count;
                List<int> unitsToSelect = new List<int>();
                if (unitsSelected > 0)
                {
                    for (int u = 0; u < unitsSelected; u++)
                    {
                        int index = OrderDtlGrd.Items.IndexOf(vm.UnitsSelected[u]);
                        if (index != -1)
                            unitsToSelect.Add(index);
                    }
                    OrderDtlGrd.SelectedItems.Clear();
                    unitsToSelect.ForEach(x => OrderDtlGrd.SelectedItems.Add(OrderDtlGrd.Items[x]));
                }
                // When nothing could be restored, the first unit is selected so a non-empty grid
                // does not show up with no selection.
                if (OrderDtlGrd.Items.Count > 0 && OrderDtlGrd.SelectedItems.Count == 0)
                    OrderDtlGrd.SelectedIndex = 0;
            }
            // The handler uses the recipient r that the messenger passes back rather than
            // capturing this, and the weak registration does not by itself keep the control alive.
            WeakReferenceMessenger.Default.Register<OrderListView, UpdateUIMessage>(this, (r, m) =>
            {
                r.RaiseDoubleClickForTab();
            });


            e.Handled = true;
        }
        private void RaiseDoubleClickForTab()
        {
            // The synthetic event carries the current tick count as its timestamp and is raised on
            // ScenarioTabs, so ScenarioTabs_MouseDoubleClick runs exactly as for a real
            // double-click.
            ScenarioTabs.RaiseEvent(new MouseButtonEventArgs(Mouse.PrimaryDevice, Environment.TickCount, MouseButton.Left)
            {
                RoutedEvent = Control.MouseDoubleClickEvent,
                Source = this
            });
        }
        private void OnDuplicateScenario(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as OrderListViewModel;
            if (vm != null)
            {
                // The scenario found here only gates the call: CopyScenarioToCurrentOrder takes no
                // argument, so which scenario gets copied is decided by the view model.
                var item = FindVisualParent<ListBoxItem>(sender as UIElement);
                if (item?.DataContext is JobScenario scenario)
                {
                    vm.CopyScenarioToCurrentOrder();
                    e.Handled = true;
                }
            }
        }
        private void OnRenameScenario(object sender, RoutedEventArgs e)
        {
            // ContainerFromIndex returns null when no container has been generated for the
            // selected tab. In that case the list is invalidated and asked once more, and if there
            // is still none the event is left unhandled.
            DependencyObject tabItem = ScenarioTabs.ItemContainerGenerator.ContainerFromIndex(ScenarioTabs.SelectedIndex);
            if (tabItem == null)
            {
                ScenarioTabs.InvalidateVisual();
                tabItem = (DependencyObject)ScenarioTabs.ItemContainerGenerator.ContainerFromIndex(ScenarioTabs.SelectedIndex);
            }
            if (tabItem != null)
            {
                // Edit mode hides the first TextBlock and shows the first TextBox found
                // depth-first in the tab. SelectAll makes typing replace the whole name, and
                // ScenarioNameEditTxt_KeyDown commits the edit.
                TextBox textbox = GetVisualChild<TextBox>(tabItem);
                TextBlock textBlock = GetVisualChild<TextBlock>(tabItem);
                if (textbox != null && textBlock != null)
                {
                    textBlock.Visibility = Visibility.Hidden;
                    textbox.Visibility = Visibility.Visible;
                    textbox.Focus();
                    textbox.SelectAll();
                }
                // e may be null, so this method can also be called from code without event
                // arguments.
                if (e != null)
                    e.Handled = true;
            }
        }
        private void OnUpdateScenarioRecycled(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as OrderListViewModel;
            if (vm != null)
            {
                var item = FindVisualParent<ListBoxItem>(sender as UIElement);
                if (item?.DataContext is JobScenario scenario)
                {
                    // IsRecycled is treated as a 0/1 flag that toggles here; any other value
                    // changes nothing but the event is still marked handled.
                    if (scenario.IsRecycled == 0)
                    {
                        vm.RecycleScenario(scenario);
                    }
                    else if (scenario.IsRecycled == 1)
                    {
                        vm.RestoreScenario(scenario);
                    }
                    e.Handled = true;
                }
            }
        }
        private void OnUnitSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext != null)
            {
                OrderListViewModel vm = (OrderListViewModel)DataContext;
                // Removed units are taken out by reference, while added ones are matched by Id
                // first, so the same unit never appears twice in UnitsSelected even as another
                // instance.
                foreach (UnitModel um in e.RemovedItems)
                    vm.UnitsSelected.Remove(um);
                foreach (var item in e.AddedItems)
                {
                    var um = (UnitModel)item;
                    if (vm.UnitsSelected.Find(x => x.Id == um.Id) == null)
                        vm.UnitsSelected.Add(um);
                }
                DataGrid dataGrid = (DataGrid)sender;
                if (_appSettings.SortSettings.KeepSelectedUnit)
                {
                    var items = dataGrid.SelectedItems;
                    // The scroll is deferred at Background priority so it runs after the grid has
                    // applied the selection; the SelectedItems collection is read when that
                    // deferred call runs, not now.
                    dataGrid.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)delegate
                    {
                        if (dataGrid.Items.Count > 0 && items != null && items.Count > 0)
                        {
                            dataGrid.ScrollIntoView(items[0]);
                        }
                    });
                }
                e.Handled = true;
            }
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Removes every message registration for this instance, including the UpdateUIMessage
            // handler added in OnLoaded.
            WeakReferenceMessenger.Default.UnregisterAll(this);
            e.Handled = true;
        }
        private void OrderDtlGrd_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((OrderListViewModel)DataContext).EditUnitCmd.Execute(null);
        }

        /// <summary>
        /// A double-click on the scenario tabs, the user's or the one RaiseDoubleClickForTab raises,
        /// edits the selected scenario.
        /// </summary>
        private void ScenarioTabs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((OrderListViewModel)DataContext).EditScenarioCmd.Execute(null);
        }
        private void OrderHdrGrd_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = (OrderListViewModel)DataContext;
            // A true result from ProcessStatusCheck blocks editing of the order.
            if (!vm.ProcessStatusCheck())
                vm.EditOrderCmd.Execute(null);
        }
        private void OnCheckedOrderHeader(object sender, RoutedEventArgs e)
        {
            var cell = sender as DataGridCell;
            if (cell == null || cell.DataContext == null)
                return;

            // The checkbox is taken from the event source, or else from the cell and its
            // ancestors, because FindVisualParent checks the element itself first.
            CheckBox chk = e.OriginalSource as CheckBox;
            if (chk == null)
                chk = FindVisualParent<CheckBox>(cell);

            if (chk == null)
                return;

            JobModel? jm = cell.DataContext as JobModel;
            // Forecasting is accepted only when the job's status name appears in
            // StaticData.ValidForcastStatuses and the job has at least one RepOrderInfo of type 1
            // and one of type 2; the messages call these the forecaster and rep1.
            var jobStatusMatch = jm != null && StaticData.ValidForcastStatuses.Any(js => jm.Status == js.StatusName);
            bool hasForecaster = jm?.RepOrderInfos.Any(rep => rep.RepOrderInfoTypeId == 1) == true;
            bool hasRep1 = jm?.RepOrderInfos.Any(rep => rep.RepOrderInfoTypeId == 2) == true;
            // The lookups above treat a missing jm as failing, and this null test guards the
            // branch as well.
            if (jm != null && jobStatusMatch && hasForecaster && hasRep1)
            {
                _userClickedForecastOHCheckBox = true;
            }
            else
            {
                _userClickedForecastOHCheckBox = false;
                // A rejected click unticks the box and gets one message line for each failing
                // check. For example, a valid status with no type-2 rep produces only the rep1
                // line.
                chk.IsChecked = false;
                string message = "";
                if (!jobStatusMatch)
                {
                    message += $"{jm?.Status} is not a valid status for forecasting.\n";
                }
                if (!hasForecaster)
                {
                    message += "No forecaster has been set for this job.\n";
                }
                if (!hasRep1)
                {
                    message += "No rep1 has been set for this job.\n";
                }

                var _messageBoxSvc = (IMessageBoxService?)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                _messageBoxSvc.ShowWarningMessage("Invalid Forecasting", message);
            }
            // After a rejection the flag is false, so no add or delete request reaches the view
            // model.
            RunFlaggedAction(ref _userClickedForecastOHCheckBox, () => UpdateOrderHeaderForecasting(sender, chk.IsChecked.Value));
        }
        /// <summary>
        /// The flag is cleared before the action runs, so a nested call made while the action is
        /// running finds it false and does nothing.
        /// </summary>
        protected void RunFlaggedAction(ref bool flag, Action action)
        {
            if (!flag)
                return;

            flag = false;
            action();
        }
        /// <summary>
        /// As an async void method it cannot surface errors to a caller, so every failure is caught
        /// here; IsBusy is set first and reset in finally, whatever the outcome.
        /// </summary>
        protected async void UpdateOrderHeaderForecasting(object sender, bool isChecked)
        {
            try
            {
                var viewmodel = (OrderListViewModel)DataContext;
                if (viewmodel == null)
                    return;
                viewmodel.IsBusy = true;
                // Dispatcher.Invoke returns the Task made by the async lambda, and awaiting it
                // keeps finally from running until the add or delete completes. IsForecastable is
                // set only after that call succeeds; an exception skips it and goes to catch.
                await Application.Current.Dispatcher.Invoke(async () =>
                {
                    var cell = sender as DataGridCell;
                    if (cell == null)
                        return;
                    var job = cell.DataContext as JobModel;
                    if (job == null)
                        return;
                    if (isChecked)
                    {
                        await ((OrderListViewModel)DataContext).AddForecastingOrderHeader(job.Id);
                        job.IsForecastable = 1;
                    }
                    else
                    {
                        await ((OrderListViewModel)DataContext).DeleteForecastingOrderHeader(job.Id);
                        job.IsForecastable = 0;
                    }
                });
            }
            catch (Exception ex)
            {
                var _messageBoxSvc = (IMessageBoxService?)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                _messageBoxSvc?.ShowErrorMessage("Error", "An error occurred while updating order header forecasting.", ex.ToString());
            }
            finally
            {
                var viewmodel = (OrderListViewModel)DataContext;
                if (viewmodel != null)
                    viewmodel.IsBusy = false;
            }
        }

        /// <summary>
        /// Walks from the element itself up the visual tree and returns the first T. It returns
        /// null for a null element or when an ancestor is not a UIElement, because the cast then
        /// ends the walk.
        /// </summary>
        private static T? FindVisualParent<T>(UIElement element) where T : UIElement
        {
            for (var parent = element as UIElement;
                 parent != null;
                 parent = VisualTreeHelper.GetParent(parent) as UIElement)
            {
                if (parent is T match)
                    return match;
            }

            return null;
        }



        /// <summary>
        /// Depth-first search that returns the first descendant of type T, checking each child
        /// before that child's own children, and default when there is none.
        /// </summary>
        private T GetVisualChild<T>(DependencyObject parent) where T : Visual
        {
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }
        private void ScenarioNameEditTxt_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab and Enter both copy the text into the scenario and leave edit mode, but only Tab
            // calls UpdateScenarioName. With Enter, the new name stays on the object until a later
            // Tab or lost focus.
            if (e.Key == Key.Tab || e.Key == Key.Enter)
            {
                DependencyObject tabItem = ScenarioTabs.ItemContainerGenerator.ContainerFromIndex(ScenarioTabs.SelectedIndex);
                TextBox textbox = GetVisualChild<TextBox>(tabItem);
                TextBlock textBlock = GetVisualChild<TextBlock>(tabItem);
                if (textbox != null && textBlock != null)
                {
                    JobScenario scenario = ((ListBoxItem)tabItem).DataContext as JobScenario;
                    scenario.Name = textbox.Text;
                    textBlock.Text = scenario.Name;
                    textbox.Visibility = Visibility.Hidden;
                    textBlock.Visibility = Visibility.Visible;
                    if (e.Key == Key.Tab)
                    {
                        (DataContext as OrderListViewModel).UpdateScenarioName(scenario, false);
                    }
                }
                // Key events that come from the edit box itself are left unhandled, while those
                // with any other sender are marked handled.
                if (sender != textbox)
                    e.Handled = true;
            }
        }
        private void ScenarioNameEditTxt_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus commits like a Tab, so clicking away also saves the name through
            // UpdateScenarioName.
            ScenarioNameEditTxt_KeyDown(sender, new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Tab));
        }

        private void ScenarioTabs_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _startPoint = e.GetPosition(ScenarioTabs);
        }
        private void ScenarioTabs_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPoint = e.GetPosition(ScenarioTabs);
                // Only horizontal movement of more than 5 device-independent pixels starts a drag,
                // and DoDragDrop does not return until the drag ends.
                if (Math.Abs(_startPoint.X - currentPoint.X) > 5)
                {
                    _draggedItem = ScenarioTabs.SelectedItem;
                    DragDrop.DoDragDrop(ScenarioTabs, _draggedItem, DragDropEffects.Move);
                }
            }
            else
            {
                // Moving with the button up clears any drag left over from before.
                _draggedItem = null;
            }
        }
        private void ScenarioTabs_DragOver(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }
        private void ScenarioTabs_Drop(object sender, DragEventArgs e)
        {
            // A drop is acted on only when its source is the ListBox and a drag started in this
            // control is still recorded.
            if ((e.Source is ListBox) && _draggedItem != null)
            {
                Point dropPoint = e.GetPosition(ScenarioTabs);
                // A drop that shares both the X and Y coordinates of the press point is taken as
                // no move and ignored.
                if (Math.Round(dropPoint.X) == Math.Round(_startPoint.X) &&
                    Math.Round(dropPoint.Y) == Math.Round(_startPoint.Y))
                {
                    return;
                }

                // The scenario is read from the drag data by type, and the hit visual is walked up
                // to its ListBoxItem. For example, dropping onto the tab whose ScenarioNbr is 3
                // calls MoveScenario(scenario, 3). A drop that hits no tab changes nothing but
                // still ends the drag.
                JobScenario scenario = e.Data.GetData(typeof(JobScenario)) as JobScenario;
                DependencyObject target = VisualTreeHelper.HitTest(ScenarioTabs, dropPoint).VisualHit;
                while (target != null && (!(target is ListBoxItem)))
                {
                    target = VisualTreeHelper.GetParent(target);
                }
                var tabItem = target as System.Windows.Controls.ListBoxItem;
                if (tabItem != null)
                {
                    var newPosition = (tabItem.DataContext as JobScenario).ScenarioNbr;
                    (DataContext as OrderListViewModel).MoveScenario(scenario, newPosition);
                }
                e.Handled = true;
                _draggedItem = null;
            }
        }
        private void OrderHdrGrd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            if (_appSettings.SortSettings.KeepSelectedJob)
            {
                var selectedItem = dataGrid.SelectedItem;
                // Same deferred scroll as for units, but for the single selected job, captured now
                // and used when the call runs.
                dataGrid.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)delegate
                {
                    if (dataGrid.Items.Count > 0 && selectedItem != null)
                    {
                        dataGrid.ScrollIntoView(selectedItem);
                    }
                });
            }
            e.Handled = true;
        }

        private void GridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Rows 3 and 5 of MainGrid are stored as the order and unit grid heights and saved
            // right after each splitter drag.
            var mainGrid = this.FindName("MainGrid") as Grid;
            if (mainGrid != null)
            {
                if (_appSettings?.WindowSettings != null)
                {
                    _appSettings.WindowSettings.OrderGridHeight = mainGrid.RowDefinitions[3].Height;
                    _appSettings.WindowSettings.UnitGridHeight = mainGrid.RowDefinitions[5].Height;
                    _appSettings.SaveAppSettings();
                }
            }
        }

        private void ResetGridSizes_Click(object sender, RoutedEventArgs e)
        {
            if (_appSettings?.WindowSettings != null)
            {
                // Both heights go back to 1*, so the two grids share the space equally, and the
                // settings are saved.
                _appSettings.WindowSettings.OrderGridHeight = new GridLength(1, GridUnitType.Star);
                _appSettings.WindowSettings.UnitGridHeight = new GridLength(1, GridUnitType.Star);
                _appSettings.SaveAppSettings();
            }
        }
    }
}
