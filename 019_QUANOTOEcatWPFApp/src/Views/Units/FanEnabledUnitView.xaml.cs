/*
 * Code-behind for a unit editing view that drives a four-tab feature workflow. It checks airflow
 * inputs and fan selections before the fan-selection and performance-summary tabs open, and runs
 * view model work when each tab is entered. OnLoaded registers for messenger messages, groups the
 * component list, restores the saved tab from a ViewState object shared with the view model, then
 * initializes the view model; OnUnloaded unregisters. Preview mouse handling on tab headers
 * validates first and can cancel the click and restore the previous tab; SelectionChanged then
 * records the new tab index and starts tab-specific work. Text and selection handlers flag the
 * view model as modified only after load, and an UpdateUIMessage rearranges the airflow grid for
 * condensing-unit-only layouts.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.WPFApp.Shell;
using QUANOTO.Platform.Domain.Interface;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignExtensions.Controls;
using MaterialDesignExtensions.Model;
using MaterialDesignThemes.Wpf;
using Serilog;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Views.Units
{
    /// <summary>
    /// Interaction logic for FanEnabledUnitView.xaml
    /// </summary>
    public partial class FanEnabledUnitView : UserControl
    {
        #region Private Members

        /// <summary>
        /// Obtained in OnLoaded and released in OnUnloaded, so it is null before the first load and
        /// after each unload.
        /// </summary>
        private IMessenger _messenger;
        /// <summary>
        /// Set in OnLoaded so the change handlers ignore the TextChanged and SelectionChanged
        /// events raised while bindings first fill the controls; nothing here resets it to false.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Tab position shared with the view model through GetViewState and SetViewState; every tab
        /// change writes its index here so a recreated view can resume on the same tab.
        /// </summary>
        private ViewState _viewState;
        /// <summary>
        /// Result of the last CheckAllFansSelected call, kept so UnitPerfTabSelected can pass it
        /// on; it stays null until a performance tab header click comes from another tab.
        /// </summary>
        private FanValidationResult _fanValidtation;

        #endregion Private Members


        #region Constructor

        public FanEnabledUnitView()
        {
            // Set Default Cursor to Hour Glass
            //
            Application.Current.Dispatcher.Invoke(delegate
            {
                Mouse.OverrideCursor = Cursors.Wait;
            });

            // Dispatcher.Invoke runs synchronously on the UI thread, so the wait cursor is in
            // place for the whole of InitializeComponent and is cleared by the null assignment
            // below.
            InitializeComponent();

            // Revert back to the Default Cursor
            //
            Application.Current.Dispatcher.Invoke(delegate
            {
                Mouse.OverrideCursor = null;
            });
        }

        // Destructor for debugging
        //
        ~FanEnabledUnitView()
        {
            // Runs on the finalizer thread when the garbage collector reclaims the view, so the
            // debug log shows whether unloaded views are actually released.
            Log.Debug($"[FanEnabledUnitView Destructor]");
        }
        #endregion Constructor


        #region Event Handlers

        /// <summary>
        /// Event Handler for Tag TextChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TagChanged(object sender, TextChangedEventArgs e)
        {
            // Only want to trim tag text if quantity is 1
            //
            if (DataContext != null && !((UnitViewModelBase)(DataContext as FanEnabledUnitViewModel)).IsQuantityGreaterThanOne)
            {
                TextBox textBox = (TextBox)e.Source;

                // Assigning Text moves the caret, so its index is saved and restored after
                // filtering.
                var textPosition = textBox.SelectionStart;

                // Keeps only letters, digits, space, '#' and '_'; for example "AHU-1/B" becomes
                // "AHU1B". Any TextChanged raised by this assignment finds nothing left to strip,
                // so the recursion stops after one level.
                textBox.Text = Regex.Replace(textBox.Text, "[^0-9a-zA-Z #_]", "");

                textBox.SelectionStart = textPosition;
            }
        }

        /// <summary>
        /// Event Handler for Components -> Component Name ListBox Selection Changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComponentLV_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a single newly added component is displayed; a pure deselection leaves the
            // display as it is. Marking the event handled stops it bubbling to selection handlers
            // on ancestor controls.
            if (e.AddedItems.Count == 1)
            {
                // The list is expected to hold only ComponentModel items; any other item type
                // makes this cast throw.
                CoreLib.Models.Components.ComponentModel sc = (CoreLib.Models.Components.ComponentModel)e.AddedItems[0];

                (DataContext as FanEnabledUnitViewModel).DisplayComponent(sc);
            }

            e.Handled = true;
        }

        /// <summary>
        /// The selected item of the fan-type rail becomes the view model's fan type.
        /// </summary>
        private void FanTypeNvr_NavigationItemSelected(object sender, NavigationItemSelectedEventArgs args)
        {
            if (DataContext is FanEnabledUnitViewModel vm)
            {
                vm.SelectedFanType = FanTypeOf(args.NavigationItem);
            }

            args.Handled = true;
        }

        /// <summary>
        /// The fan-type rail names its items Supply, Return and Exhaust.
        /// </summary>
        internal static FanType FanTypeOf(INavigationItem item)
        {
            // Matches the label text exactly and case-sensitively: "Exhaust" gives Exhaust, but
            // "exhaust", a null label or an item that is not a FirstLevelNavigationItem all fall
            // through to Supply.
            return (item as FirstLevelNavigationItem)?.Label switch
            {
                "Return" => FanType.Return,
                "Exhaust" => FanType.Exhaust,
                _ => FanType.Supply
            };
        }

        private void FeatureSelectTabCtl_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // The OriginalSource test ignores SelectionChanged events bubbling up from list boxes
            // and grids inside the tabs, and the count of four ties the switch to this four-tab
            // control.
            if (args.OriginalSource is TabControl tc && tc.Items.Count == 4)
            {
                // Each case writes the index to the shared ViewState before starting that tab's
                // entry work, so the saved index follows the tab even if that work reports an
                // error.
                switch (tc.SelectedIndex)
                {
                    case 0:
                        if (_viewState != null)
                        {
                            _viewState.TabIndex = 0;
                        }

                        break;
                    case 1:
                        if (_viewState != null)
                        {
                            _viewState.TabIndex = 1;
                        }

                        UnitCondTabSelected();
                        break;
                    case 2:
                        if (_viewState != null)
                        {
                            _viewState.TabIndex = 2;
                        }

                        FanSelTabSelected();
                        break;
                    case 3:
                        if (_viewState != null)
                        {
                            _viewState.TabIndex = 3;
                        }

                        // The index is recorded even when the performance tab is disabled, but its
                        // summary calculation runs only when the tab is enabled.
                        if (UnitPerfTab.IsEnabled)
                        {
                            UnitPerfTabSelected();
                        }

                        break;
                    default:
                        break;
                }
            }

            args.Handled = true;
        }

        private void FeatureOptionDgr_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            FanEnabledUnitViewModel vm = DataContext as FanEnabledUnitViewModel;

            // Only double-clicks on an SPA option open the dialog and are marked handled; other
            // double-clicks keep routing.
            if (vm != null && vm.IsSpaOption == true)
            {
                vm.ShowSpaDialog();

                e.Handled = true;
            }
        }

        /// <summary>
        /// Event Handler for FeatureSelectTabCtl - Mouse Button Down
        /// Includes:
        ///     FanSelectionTabHeader - Mouse Button Down
        ///     UnitPrformanceSummaryTabHeader - Mouse Button Down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FeatureSelectTabCtl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Selecting Tab Header (Text)...Updating Override Airflow Source Value while Selected Tab Index is 2
            //
            if (e.Source is TextBlock || e.Source is PackIcon || e.Source is TabItem)
            {
                TabItem item;

                if (e.Source is TextBlock || e.Source is PackIcon)
                {
                    // Clicks on header text or icons come from elements inside the TabItem, so the
                    // visual tree is walked upward to the owning tab; a null result makes both
                    // Name checks below fail, so nothing runs.
                    item = this.FindVisualParent<TabItem>(e.Source as DependencyObject);
                }
                else
                {
                    item = e.Source as TabItem;
                }

                if (item?.Name == "FanSelTab")
                {
                    // Update Display Value when Air Source is Manual, in case it has changed
                    //
                    var tb = Keyboard.FocusedElement as FrameworkElement as TextBox;

                    // A TextBox binding by default writes its source only when focus leaves, and
                    // this preview click arrives before focus moves, so the focused box is pushed
                    // now so that validation sees the latest manual airflow.
                    tb?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();

                    // Running in the preview handler lets validation set e.Handled and stop the
                    // click before the TabItem changes the selection.
                    PreFanSelectionValidation(e);
                }
                else if (item?.Name == "UnitPerfTab")
                {
                    // Runs before the switch so the fan validation result is stored before the
                    // performance tab's entry work reads it.
                    PrePerformanceSummaryValidation(e);
                }
            }
        }

        private void PreFanSelectionValidation(MouseEventArgs e)
        {
            TabItem old = (TabItem)FeatureSelectTabCtl.SelectedValue;
            // Clicking the header of the tab already shown does nothing.
            if (old.Name == "FanSelTab")
            {
                return;
            }

            // Run Fan Perf
            //
            FanEnabledUnitViewModel vm = DataContext as FanEnabledUnitViewModel;
            // Set before validation; the last step clears it once InitFanSelectionUI succeeds and
            // leaves it true if that fails, so the next header click tries again.
            vm.RunFanPerf = true;

            Result result = new Result();

            // Any binding error in the eight hot-air airflow boxes cancels the click and puts back
            // the previous tab; result.IsError then skips the availability check.
            if (HasValidationErrors())
            {
                vm.OnValidationError(null);

                result.IsError = true;
                e.Handled = true;
                FeatureSelectTabCtl.SelectedValue = old;
            }

            if (result.IsError == false)
            {
                vm.IsBusy = true;

                // The availability check receives whether the unit has heat staging; a failure
                // cancels the click and restores the old tab just like a validation error.
                result = vm.PreFanAvailabilityCheck(vm.HasHeatStaging());
                if (result.IsError)
                {
                    e.Handled = true;
                    FeatureSelectTabCtl.SelectedValue = old;
                }

                vm.IsBusy = false;
            }

            if (result.IsError == true)
            {
                vm.ShowErrorMessage(result, true);
            }
            else
            {
                if (vm.RunFanPerf)
                {
                    // Fan selection UI is set up only while RunFanPerf is still true, and the flag
                    // is then left true only if that setup failed.
                    result = vm.InitFanSelectionUI();
                    vm.RunFanPerf = result.IsError;
                }

                if (result.IsError == true)
                {
                    e.Handled = true;
                    FeatureSelectTabCtl.SelectedValue = old;
                }
                else
                {
                    // Selecting FanSelTab raises SelectionChanged, which records index 2 and runs
                    // FanSelTabSelected.
                    FeatureSelectTabCtl.SelectedValue = FanSelTab;
                }
            }
        }

        private void FanSelTabSelected()
        {
            FanEnabledUnitViewModel vm = DataContext as FanEnabledUnitViewModel;

            // Updated Supply Fans UnitConfig Tab Icon
            //
            if (vm.EngineResult?.FansSupplyAir != null && vm.EngineResult.FansSupplyAir.Any())
            {
                // Icons change only from CircleOutline, so an icon already in another state is
                // left alone; once supply fans exist, both the fan and unit-configuration tab
                // icons become a checked circle with the CheckboxDeterminate brush, and
                // FindResource throws if that key cannot be resolved.
                if (FanTabIcon.Kind == PackIconKind.CircleOutline)
                {
                    FanTabIcon.Kind = PackIconKind.CheckboxMarkedCircle;
                    FanTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
                }

                if (UCTabIcon.Kind == PackIconKind.CircleOutline)
                {
                    UCTabIcon.Kind = PackIconKind.CheckboxMarkedCircle;
                    UCTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
                }
            }

            try
            {
                // Check to see if the Exhaust Fan Tab should be selected
                //
                if (vm.EngineResult?.FansExhaustAir != null && vm.EngineResult.FansExhaustAir.Any())
                {
                    vm.SelectedFanType = FanType.Exhaust;
                }

                // Check to see if the Return Fan Tab should be selected
                // We will override the Exhaust Selection...prefer Return over Exhaust
                //
                if (vm.EngineResult?.FansReturnAir != null && vm.EngineResult.FansReturnAir.Any())
                {
                    vm.SelectedFanType = FanType.Return;
                }
            }
            finally
            {
                if (vm.SelectedFanType != FanType.Supply)
                {
                    vm.SelectedFanType = FanType.Supply;
                }
            }
        }

        /// <summary>
        /// Depth-first search: each child is tested before its subtree is searched, so a match
        /// anywhere under an earlier child wins over a later sibling; obj itself is never tested,
        /// and null is returned when nothing matches.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is T)
                {
                    return (T)child;
                }
                else
                {
                    T childOfChild = FindVisualChild<T>(child);

                    if (childOfChild != null)
                    {
                        return childOfChild;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Walks ancestors from the parent of obj upward and returns the first of the requested
        /// type, or null at the tree root; obj must be a Visual or Visual3D, otherwise
        /// VisualTreeHelper.GetParent throws.
        /// </summary>
        public parentItem FindVisualParent<parentItem>(DependencyObject obj) where parentItem : DependencyObject
        {
            if (obj != null)
            {
                var parent = VisualTreeHelper.GetParent(obj);

                var match = parent as parentItem;
                if (match != null)
                {
                    return match;
                }
                else
                {
                    var ancestor = FindVisualParent<parentItem>(parent);

                    if (ancestor != null)
                    {
                        return ancestor;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the cell for a column index in a row container. An unapplied row template is
        /// applied to create the cells presenter, and a cell not yet generated triggers a scroll to
        /// that row and column and a second lookup, which can still give null.
        /// </summary>
        public static DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            DataGridCell cell = null;

            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);

                if (presenter == null)
                {
                    rowContainer.ApplyTemplate();
                    presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                }

                if (presenter != null)
                {
                    cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    if (cell == null)
                    {
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }
                }
            }

            return cell;
        }

        /// <summary>
        /// Adds up the WPF validation error counts of the SCFM and ACFM boxes for mixed, return,
        /// outside and design hot air; a single error anywhere makes the result true. Only errors
        /// already raised by bindings count, which is why the focused box is pushed before this
        /// runs.
        /// </summary>
        private bool HasValidationErrors()
        {
            return
                Validation.GetErrors(HotMixAirSCFMTxt).Count +
                Validation.GetErrors(HotRetAirSCFMTxt).Count +
                Validation.GetErrors(HotOutAirSCFMTxt).Count +
                Validation.GetErrors(HotDesignAirSCFMTxt).Count +
                Validation.GetErrors(HotMixAirACFMTxt).Count +
                Validation.GetErrors(HotRetAirACFMTxt).Count +
                Validation.GetErrors(HotOutAirACFMTxt).Count +
                Validation.GetErrors(HotDesignAirACFMTxt).Count > 0;
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only added items are scrolled to; a selection change that only removes items scrolls
            // nothing.
            if (e.AddedItems.Count > 0)
            {
                (sender as ListBox).ScrollIntoView(e.AddedItems[0]);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Call this method to set IsModified to true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Before load, selection changes come from bindings filling the controls, so they do
            // not mark the unit modified; the event is marked handled either way.
            if ((DataContext != null) && this._isLoaded)
            {
                ((FanEnabledUnitViewModel)this.DataContext).IsModified = true;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Call this method to set IsModified to true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if ((DataContext != null) && this._isLoaded)
            {
                TextBox tb = sender as TextBox;

                tb.Focus();       // Workaround for "IsModified" TextChanged event occurring before "Accept" button becomes visible
                                  // Especially that the event is occurring on View Load.
                if (tb.IsEnabled == false)
                {
                    // Focus() has no effect on a disabled element, so the box is enabled just long
                    // enough to take focus and then disabled again.
                    tb.IsEnabled = true;
                    tb.Focus();
                    tb.IsEnabled = false;
                }

                ((FanEnabledUnitViewModel)this.DataContext).IsModified = true;

                // Run Condenser Performance and Feature Strings
                //
                if (this.DataContext is SASBUnitViewModel vm && vm.UnitHasFan == false && tb == SuctionTempTxt)
                {
                    // Only the suction temperature box of a SASB unit without a fan triggers a
                    // condenser performance rerun, sent through the shared default messenger to
                    // any registered recipient.
                    WeakReferenceMessenger.Default.Send(new RunCondenserPerformanceMessage(true));
                }

                // Handled is set only after load, so TextChanged events raised before then keep
                // bubbling.
                e.Handled = true;
            }
        }

        private void OnUpdateUIMsg(UpdateUIMessage msg)
        {
            if (msg != null)
            {
                // Only SBCondenserPropertyInfo payloads change the layout; other UpdateUIMessage
                // payloads are ignored.
                if (msg.PropertyInfo is SBCondenserPropertyInfo pi)
                {
                    UpdateUIForSBCondenser(pi);
                }
            }
        }

        private void PrePerformanceSummaryValidation(MouseEventArgs e)
        {
            TabItem old = (TabItem)FeatureSelectTabCtl.SelectedValue;
            // No check runs when the performance tab is already shown.
            if (old.Name != "UnitPerfTab")
            {
                FanEnabledUnitViewModel vm = DataContext as FanEnabledUnitViewModel;

                // Stored in the field so UnitPerfTabSelected can hand the same result to the
                // summary calculation.
                _fanValidtation = vm.CheckAllFansSelected();
                if (_fanValidtation.IsError)
                {
                    var control = Keyboard.FocusedElement;
                    control.Focus();

                    int errorDisplayMode = 1;
                    if (errorDisplayMode == 1)
                    {
                        // Items[1] and Items[2] are the second and third entries of the fan-type
                        // rail; when both return and exhaust fail, the exhaust selection is made
                        // last and wins.
                        if (_fanValidtation.HasReturnFanError())
                        {
                            FanTypeNvr.SelectedItem = (INavigationItem)FanTypeNvr.Items[1];
                        }

                        if (_fanValidtation.HasExhaustFanError())
                        {
                            FanTypeNvr.SelectedItem = (INavigationItem)FanTypeNvr.Items[2];
                        }

                        // We need to show the error message on the Fan Selection Tab
                        // then we need to return out of this method.
                        //
                        vm.RunFanPerf = false;
                    }
                    else
                    {
                        e.Handled = true;
                        FeatureSelectTabCtl.SelectedValue = old;
                    }
                }
            }
        }

        private void UnitCondTabSelected()
        {
            FanEnabledUnitViewModel vm = DataContext as FanEnabledUnitViewModel;

            if (vm != null)
            {
                // At times user provided engine ESP data updates fan performance...need to update Condenser Names, filters, fan icons knockout offsets.
                //
                if (vm.UnitHasFan == true)
                {
                    // Only units with a fan are flagged, so the next fan-selection header click
                    // runs InitFanSelectionUI again.
                    vm.RunFanPerf = true;
                }
            }
        }

        private void UnitPerfTabSelected()
        {
            FanEnabledUnitViewModel vm = DataContext as FanEnabledUnitViewModel;

            if (vm != null)
            {
                Result result = new Result();
                if (vm.IsSplitUnit)
                {
                    // Split units pass the tag of their owner's condenser, which is null when the
                    // owner has no condenser.
                    result = vm.CalculateUnitPerformanceSummary(_fanValidtation, vm.SplitOwner.Condenser?.Tag);
                }
                else
                {
                    result = vm.CalculateUnitPerformanceSummary(_fanValidtation, null);
                }

                // if NOT Error....Show Performance Summary
                //
                if (result.IsError == true)
                {
                    // IsError can be set without an exception, so the error is logged only when
                    // one exists; UnitTag is a structured Serilog property taken from the unit's
                    // tag.
                    if (result.Error != null)
                    {
                        Log.Error(result.Error, "Performance calculation failed for unit {UnitTag}", vm.Unit?.Tag);
                    }

                    vm.ShowErrorMessage(result, true);
                }
                else
                {
                    vm.GetPerformanceSummary();  // Rollup summary then show
                }
            }
        }

        private void UpdateUIForSBCondenser(SBCondenserPropertyInfo pi)
        {
            var vm = DataContext as FanEnabledUnitViewModel;

            if(vm != null)
            {
                // Computed once for the three cold-air ACFM boxes, which follow the
                // EnableSCFM_ACFM setting only in the full layout.
                var vis = vm.AppSettings.EnableSCFM_ACFM == true ? Visibility.Visible : Visibility.Collapsed;

                // Condensing-unit-only layout: the sync checkbox, hot radio button and cold-air
                // rows are collapsed, and the suction temperature label and box move to column 1,
                // rows 1 and 4, into the space that frees up.
                if (pi.IsCondensingUnitOnly)
                {
                    SyncAirflowChk.Visibility = Visibility.Collapsed;
                    HotRb.Visibility = Visibility.Collapsed;
                    OutsideAirLabelTxt.Visibility = Visibility.Collapsed;
                    ColdOutAirSCFMTxt.Visibility = Visibility.Collapsed;
                    ColdOutAirACFMTxt.Visibility = Visibility.Collapsed;
                    ColdOutAirDryBulbTxt.Visibility = Visibility.Collapsed;
                    ColdOutAirWetBulbTxt.Visibility = Visibility.Collapsed;
                    MixedAirLabelTxt.Visibility = Visibility.Collapsed;
                    ColdMixAirSCFMTxt.Visibility = Visibility.Collapsed;
                    ColdMixAirACFMTxt.Visibility = Visibility.Collapsed;
                    PackIcon1.Visibility = Visibility.Collapsed;
                    ColdMixAirDryBulbTxt.Visibility = Visibility.Collapsed;
                    ColdMixAirWetBulbTxt.Visibility = Visibility.Collapsed;
                    ReturnAirLabelTxt.Visibility = Visibility.Collapsed;
                    ColdRetAirSCFMTxt.Visibility = Visibility.Collapsed;
                    ColdRetAirACFMTxt.Visibility = Visibility.Collapsed;
                    ColdRetAirDryBulbTxt.Visibility = Visibility.Collapsed;
                    ColdRetAirWetBulbTxt.Visibility = Visibility.Collapsed;
                    ColdOutAirSCFMTxt.Visibility = Visibility.Collapsed;
                    ColdOutAirACFMTxt.Visibility = Visibility.Collapsed;

                    Grid.SetRow(SuctTempLabelTxt, 1);
                    Grid.SetColumn(SuctTempLabelTxt, 1);
                    SuctTempLabelTxt.Margin = new Thickness(5, 10, 0, 5);
                    Grid.SetRow(SuctionTempTxt, 4);
                    Grid.SetColumn(SuctionTempTxt, 1);
                }
                else
                {
                    // Full layout: those controls come back and the suction temperature label and
                    // box return to column 7, rows 6 and 7, so the view can switch between the two
                    // layouts repeatedly.
                    SyncAirflowChk.Visibility = Visibility.Visible;
                    HotRb.Visibility = Visibility.Visible;
                    MixedAirLabelTxt.Visibility = Visibility.Visible;
                    ColdMixAirSCFMTxt.Visibility = Visibility.Visible;
                    ColdMixAirACFMTxt.Visibility = vis;
                    ColdMixAirDryBulbTxt.Visibility = Visibility.Visible;
                    ColdMixAirWetBulbTxt.Visibility = Visibility.Visible;
                    ReturnAirLabelTxt.Visibility = Visibility.Visible;
                    ColdRetAirSCFMTxt.Visibility = Visibility.Visible;
                    ColdRetAirACFMTxt.Visibility = vis;
                    ColdRetAirDryBulbTxt.Visibility = Visibility.Visible;
                    ColdRetAirWetBulbTxt.Visibility = Visibility.Visible;
                    OutsideAirLabelTxt.Visibility = Visibility.Visible;
                    ColdOutAirSCFMTxt.Visibility = Visibility.Visible;
                    ColdOutAirACFMTxt.Visibility = vis;
                    ColdOutAirDryBulbTxt.Visibility = Visibility.Visible;
                    ColdOutAirWetBulbTxt.Visibility = Visibility.Visible;

                    Grid.SetRow(SuctTempLabelTxt, 6);
                    Grid.SetColumn(SuctTempLabelTxt, 7);
                    SuctTempLabelTxt.Margin = new Thickness(0, 30, 0, 5);
                    Grid.SetRow(SuctionTempTxt, 7);
                    Grid.SetColumn(SuctionTempTxt, 7);
                }
            }
        }

        #endregion Event Handlers


        #region Control Events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;

            _messenger = WeakReferenceMessenger.Default;
            // The handler receives the recipient as r, so the lambda captures nothing from this
            // view and the weak-reference messenger can still let the view be collected;
            // RegisterAll also picks up any IRecipient interfaces the type implements.
            _messenger.Register<FanEnabledUnitView, UpdateUIMessage>(this, (r, m) => r.OnUpdateUIMsg(m));
            _messenger.RegisterAll(this);

            // Group the Components by Function
            //
            var view = (CollectionView)CollectionViewSource.GetDefaultView(ComponentLV.ItemsSource);

            // Items are grouped by their CompType property; existing descriptions are cleared
            // first so a repeated Loaded does not stack duplicate groups, and the null-conditional
            // calls skip grouping when there is no ItemsSource.
            var groupDescription = new PropertyGroupDescription("CompType");

            view?.GroupDescriptions.Clear();
            view?.GroupDescriptions.Add(groupDescription);

            var vm = DataContext as FanEnabledUnitViewModel;

            if (vm != null)
            {
                // If the unit just got loaded and it has a ListPrice of zero, need to update it first.
                //
                if (vm.Unit.ListPrice == 0)
                {
                    vm.UpdateUnitListPrice();   // This will also update the list price in the UI
                }

                // Get the Selected View State Tab Number, or default to 0
                //
                _viewState = (ViewState)vm.GetViewState();

                if (_viewState != null)
                {
                    // Select Tab that is in ViewState...these exist when NOT Designing, Cooling Load, or Heating Load
                    //
                    FeatureSelectTabCtl.SelectedIndex = _viewState.TabIndex;
                    vm.SelectedTabIndex = _viewState.TabIndex;

                    // If starting at Fan Selection Tab, should run AvailabilityCheck and Set AirflowSource
                    //
                    if (_viewState.TabIndex == 2)       // 2 is Fan Selection Tab
                    {
                        vm.IsFanSelTabSelected = true;  // Tab Selection resuming from view change
                    }
                }
                else
                {
                    // With no saved state, one is created from the tab currently shown and handed
                    // to the view model.
                    _viewState = new ViewState()
                    {
                        TabIndex = FeatureSelectTabCtl.SelectedIndex,
                    };

                    vm.SetViewState(_viewState);
                }

                // Updated the ViewModels with the latest and greatest application settings, perform a unit cost update, and other initialization.
                // Pass null to ensure new temperature settings, etc.
                //
                vm.InitializeUI(null);
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // UnregisterAll removes every message type for this recipient, covering both the
            // explicit Register and RegisterAll made in OnLoaded.
            _messenger.UnregisterAll(this);
            _messenger = null;
        }

        private void FeatureCatLsv_LostFocus(object sender, RoutedEventArgs e)
        {
            // A list view item that loses focus while selected is switched to its Selected visual
            // state without transitions, so it keeps showing as selected after focus moves away.
            if (e.OriginalSource is ListViewItem item && item.IsSelected)
            {
                VisualStateManager.GoToState(item, "Selected", false);
            }
        }
        #endregion Control Events
    }
}
