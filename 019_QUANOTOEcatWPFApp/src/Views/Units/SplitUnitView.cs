/*
 * Code-behind for a split-unit editor with two accordion lists, one of air handlers and one of
 * condensers, where each row holds a button that opens its own nested list of sizes. A row's
 * button Tag records its state (1 open, null or 0 closed), and the open row's PackIcon shows a
 * down chevron. Clicks, hovers, selection changes and the initial load all go through the two
 * SizeBtn_Click methods, which close every other row so only one stays open per list. Tab changes
 * start the SplitUnitViewModel's line-sizing, fan and performance calculations. Edit handlers mark
 * the model modified only after the view has loaded.
 */
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.SplitUnits;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.WPFApp.Controls;
using MaterialDesignExtensions.Controls;
using MaterialDesignExtensions.Model;
using MaterialDesignThemes.Wpf;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Views.Units
{
    /// <summary>
    /// Interaction logic for SplitUnitView.xaml
    /// </summary>
    public partial class SplitUnitView : UserControl
    {
        /// <summary>
        /// Stays false until View_Loaded runs. Until then the edit handlers ignore events, so
        /// values filled in while the view is being built do not set IsModified or clear
        /// IsLineSizingCalculated.
        /// </summary>
        bool _isLoaded = false;

        public SplitUnitView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Toggles the air-handler row that owns the button and closes all other rows. The handlers
        /// below also call it directly with a null event argument.
        /// </summary>
        private void AHSizeBtn_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as Button) != null)
            {
                // Goes up from the button to its ListBoxItem, then back down from that item's
                // container to the first ListBox inside it, which is the row's nested size list.
                var item = this.FindVisualParent<ListBoxItem>(sender as Button);
                var lb = FindVisualChild<ListBox>(AirHndLbx.ItemContainerGenerator.ContainerFromItem(item.DataContext));

                // A null Tag counts as closed, so a row whose Tag has not been set yet opens on
                // the first call.
                if ((sender as Button).Tag == null || (int)(sender as Button).Tag == 0)
                {
                    (sender as Button).Tag = 1;
                    PackIcon packIcon = ((sender as Button).Content as PackIcon);
                    packIcon.Kind = PackIconKind.ChevronDoubleDown;
                    lb.Visibility = Visibility.Visible;
                }
                else
                {
                    lb.Visibility = Visibility.Collapsed;
                    (sender as Button).Tag = 0;
                    PackIcon packIcon = ((sender as Button).Content as PackIcon);
                    packIcon.Kind = PackIconKind.ChevronDoubleRight;
                }

                // Closes every other row, which keeps one row open at a time. Containers that are
                // not generated come back null, FindVisualChild returns null for them, and the
                // button null check skips them.
                for (int i = 0; i < AirHndLbx.Items.Count; i++)
                {
                    var container = AirHndLbx.ItemContainerGenerator.ContainerFromIndex(i);
                    var button = FindVisualChild<Button>(container);
                    var lbx = FindVisualChild<ListBox>(container);

                    if (button != (sender as Button) && button != null)
                    {
                        PackIcon packIcon = (button?.Content as PackIcon);
                        packIcon.Kind = PackIconKind.ChevronDoubleRight;
                        button.Tag = 0;
                        lbx.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Hovering over the button works like a click. It toggles the row, so it can close a row
        /// that is open as well as open one that is closed.
        /// </summary>
        private void AHSizeBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                if (sender is Button)
                {
                    AHSizeBtn_Click((sender as Button), null);
                }
            }
        }

        /// <summary>
        /// Opens the row under the pointer when the pointer enters the list. Unlike the button
        /// hover, it never closes a row.
        /// </summary>
        private void AirHndLbx_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                // Hit-tests at the pointer and walks up the visual tree to the ListBoxItem under
                // it. Over an empty part of the list the walk ends at null and nothing happens.
                DependencyObject dep = VisualTreeHelper.HitTest(sender as ListBox, Mouse.GetPosition(sender as ListBox)).VisualHit;
                while (dep != null && !(dep is ListBoxItem))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                if (dep != null)
                {
                    Button button = FindVisualChild<Button>(dep);
                    if (button != null)
                    {
                        if (button.Tag == null || (int)button.Tag == 0)
                        {
                            AHSizeBtn_Click((button), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the list closes only the selected row's size panel.
        /// </summary>
        private void AirHndLbx_MouseLeave(object sender, MouseEventArgs e)
        {
            HandleLbxMouseLeave(sender as ListBox);
        }

        /// <summary>
        /// When the selected air handler changes, this clears the size selection in the row that
        /// lost selection. It then opens the new row's size panel.
        /// </summary>
        private void AirHndLbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (AirHndLbx.SelectedIndex != -1)
            {
                if (e.RemovedItems.Count == 1)
                {
                    int removedIndex = AirHndLbx.Items.IndexOf(e.RemovedItems[0]);
                    var removedLbx = FindVisualChild<ListBox>(AirHndLbx.ItemContainerGenerator.ContainerFromIndex(removedIndex));
                    if (removedLbx != null)
                    {
                        removedLbx.SelectedIndex = -1;
                    }
                }
                var button = FindVisualChild<Button>(AirHndLbx.ItemContainerGenerator.ContainerFromIndex(AirHndLbx.SelectedIndex));
                // Unlike the condenser version, this checks for a Tag of exactly 0, so a row whose
                // Tag is still null is not opened here.
                if (button != null && button.Tag != null && (int)button.Tag == 0)
                {
                    AHSizeBtn_Click(button, null);
                }
            }

            // Marking the event handled stops the bubbling SelectionChanged from reaching the tab
            // control's handler.
            e.Handled = true;
        }

        /// <summary>
        /// Passes a single newly selected component to the view model for display. Deselections and
        /// multi-item changes are ignored.
        /// </summary>
        private void ComponentLV_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 1)
            {
                var component = (ComponentModel)e.AddedItems[0];
                (DataContext as SplitUnitViewModel).DisplayCondComponent(component);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Condenser counterpart of AirHndLbx_MouseEnter. It opens the row under the pointer only
        /// if that row is closed.
        /// </summary>
        private void CondLbx_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                DependencyObject dep = VisualTreeHelper.HitTest(sender as ListBox, Mouse.GetPosition(sender as ListBox)).VisualHit;
                while (dep != null && !(dep is ListBoxItem))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                if (dep != null)
                {
                    Button button = FindVisualChild<Button>(dep);
                    if (button != null)
                    {
                        if (button.Tag == null || (int)button.Tag == 0)
                        {
                            CondSizeBtn_Click((button), null);
                        }
                    }
                }
            }
        }

        private void CondLbx_MouseLeave(object sender, MouseEventArgs e)
        {
            HandleLbxMouseLeave(sender as ListBox);
        }

        /// <summary>
        /// Condenser counterpart of AirHndLbx_SelectionChanged. It clears the previous row's size
        /// selection and opens the new row's panel, which also happens when the Tag is still null.
        /// </summary>
        private void CondLbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CondLbx.SelectedIndex != -1)
            {
                if (e.RemovedItems.Count == 1)
                {
                    int removedIndex = CondLbx.Items.IndexOf(e.RemovedItems[0]);
                    var removedLbx = FindVisualChild<ListBox>(CondLbx.ItemContainerGenerator.ContainerFromIndex(removedIndex));
                    if (removedLbx != null)
                    {
                        removedLbx.SelectedIndex = -1;
                    }
                }
                var button = FindVisualChild<Button>(CondLbx.ItemContainerGenerator.ContainerFromIndex(CondLbx.SelectedIndex));
                if (button != null)
                {
                    if (button.Tag == null || (int)button.Tag == 0)
                    {
                        CondSizeBtn_Click(button, null);
                    }
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Air-handler counterpart of CondSizeLbx_SelectionChanged: the picked size becomes the
        /// selected air handler's size.
        /// </summary>
        private void AHSizeLbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ListBox lbx && e.AddedItems.Count > 0)
            {
                // The nested list's DataContext is its air-handler row. Selecting that row in the
                // outer list first makes the outer selection match the row whose size was picked
                // before the view model is updated.
                if (lbx.DataContext != AirHndLbx.SelectedItem)
                {
                    AirHndLbx.SelectedItem = lbx.DataContext;
                }

                SplitUnitViewModel viewModel = DataContext as SplitUnitViewModel;
                if (viewModel != null && viewModel.SelectedAirHandler != null)
                {
                    // Both the size object and its Size value go to the view model: the first as
                    // the handler's selection, the second to the size update.
                    viewModel.SelectedAirHandler.SelectedSize = (e.AddedItems[0] as UnitSize);
                    viewModel.UpdateAirHandlerSize((e.AddedItems[0] as UnitSize).Size);
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// A size picked in a condenser row's nested list selects that condenser row first, then
        /// becomes the selected condenser's size.
        /// </summary>
        private void CondSizeLbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender != null)
            {
                ListBox lbx = sender as ListBox;
                if (lbx != null)
                {
                    if (e.AddedItems.Count > 0)
                    {
                        if (lbx.DataContext != CondLbx.SelectedItem)
                        {
                            CondLbx.SelectedItem = lbx.DataContext;
                        }

                        SplitUnitViewModel viewModel = DataContext as SplitUnitViewModel;
                        if (viewModel != null && viewModel.SelectedCondenser != null)
                        {
                            viewModel.SelectedCondenser.SelectedSize = (e.AddedItems[0] as UnitSize);
                            viewModel.UpdateCondenserSize((e.AddedItems[0] as UnitSize).Size);
                        }
                    }
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Condenser counterpart of AHSizeBtn_Click. The only difference is that closed rows show a
        /// left chevron instead of a right one.
        /// </summary>
        private void CondSizeBtn_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as Button) != null)
            {
                var item = this.FindVisualParent<ListBoxItem>(sender as Button);
                var lb = FindVisualChild<ListBox>(CondLbx.ItemContainerGenerator.ContainerFromItem(item.DataContext));

                if ((sender as Button).Tag == null || (int)(sender as Button).Tag == 0)
                {
                    (sender as Button).Tag = 1;
                    PackIcon packIcon = ((sender as Button).Content as PackIcon);
                    packIcon.Kind = PackIconKind.ChevronDoubleDown;
                    lb.Visibility = Visibility.Visible;
                }
                else
                {
                    lb.Visibility = Visibility.Collapsed;
                    (sender as Button).Tag = 0;
                    PackIcon packIcon = ((sender as Button).Content as PackIcon);
                    packIcon.Kind = PackIconKind.ChevronDoubleLeft;
                }

                for (int i = 0; i < CondLbx.Items.Count; i++)
                {
                    var container = CondLbx.ItemContainerGenerator.ContainerFromIndex(i);
                    var button = FindVisualChild<Button>(container);
                    var lbx = FindVisualChild<ListBox>(container);

                    if (button != (sender as Button) && button != null)
                    {
                        PackIcon packIcon = (button.Content as PackIcon);
                        packIcon.Kind = PackIconKind.ChevronDoubleLeft;
                        button.Tag = 0;
                        lbx.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Hovering toggles the condenser row the same way a click does.
        /// </summary>
        private void CondSizeBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                if (sender is Button)
                {
                    CondSizeBtn_Click((sender as Button), null);
                }
            }
        }

        /// <summary>
        /// A change of controls rebuilds the unit's controls matrix and marks the unit modified.
        /// Unlike the other edit handlers, this one does not wait for the view to load.
        /// </summary>
        private void CtrlsCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SplitUnitViewModel viewModel = DataContext as SplitUnitViewModel;
            if (viewModel != null)
            {
                viewModel.UpdateUnitControlsMatrix();
                viewModel.IsModified = true;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Before any fan calculation, this resets line-sizing inputs flagged as stale and
        /// recalculates them. Fan performance runs only while RunFanPerf is set.
        /// </summary>
        private void FanSelTabSelected()
        {
            SplitUnitViewModel viewModel = DataContext as SplitUnitViewModel;

            if (viewModel != null)
            {
                if (viewModel.UpdateLineSizingInputs)
                {
                    viewModel.SetDefaultLineSizingInputs();
                    viewModel.CalcLineSizing();
                }

                if (viewModel.RunFanPerf)
                {
                    var result = viewModel.CalcFanPerformance();
                    if (!result.IsError)
                    {
                        viewModel.InitFanMotorInfo();
                        // Clearing the flag after a successful run stops the calculation from
                        // repeating on later visits. UnitPerfTabSelected sets it again when it
                        // sends the user back here.
                        viewModel.RunFanPerf = false;

                        // The tab icon changes from the arrow to the check mark only once, on the
                        // first successful run.
                        if (FanTabIcon.Kind == PackIconKind.ArrowRightCircleOutline)
                        {
                            FanTabIcon.Kind = PackIconKind.CheckCircle;
                            FanTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search: each child is tested, then its whole subtree, before moving to the
        /// next sibling. It returns the first match in that order, or null when obj is null or
        /// nothing matches.
        /// </summary>
        public static childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            if (obj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                    if (child is childItem)
                    {
                        return (childItem)child;
                    }
                    else
                    {
                        childItem childOfChild = FindVisualChild<childItem>(child);

                        if (childOfChild != null)
                        {
                            return childOfChild;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Walks up one parent at a time until it finds a match. It returns null when it passes the
        /// root, because GetParent then yields null and the recursive call exits at once.
        /// </summary>
        public parentItem FindVisualParent<parentItem>(DependencyObject obj) where parentItem : DependencyObject
        {
            if (obj != null)
            {
                DependencyObject parentObject = VisualTreeHelper.GetParent(obj);

                if (parentObject is parentItem)
                {
                    return (parentItem)parentObject;
                }
                else
                {
                    var parent = FindVisualParent<parentItem>(parentObject);

                    if (parent != null)
                    {
                        return parent;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Closes the selected row of the given outer list and resets its icon. The chevron
        /// direction depends on whether the list is AirHndLbx or CondLbx.
        /// </summary>
        private void HandleLbxMouseLeave(ListBox listBox)
        {
            if (listBox != null && listBox.SelectedIndex != -1)
            {
                var container = listBox.ItemContainerGenerator.ContainerFromIndex(listBox.SelectedIndex);
                var button = FindVisualChild<Button>(container);
                var lbx = FindVisualChild<ListBox>(container);

                PackIcon packIcon = (button?.Content as PackIcon);
                packIcon.Kind = listBox == AirHndLbx ? PackIconKind.ChevronDoubleRight : PackIconKind.ChevronDoubleLeft;
                button.Tag = 0;
                lbx.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Adds up the binding validation errors on the eight heating airflow boxes (mixed, return,
        /// outside and design air, each in SCFM and ACFM). Any error blocks the move to the
        /// line-sizing and fan tabs.
        /// </summary>
        private bool HasValidationErrors()
        {
            int heatingCount = Validation.GetErrors(HotMixAirSCFMTxt).Count() + Validation.GetErrors(HotRetAirSCFMTxt).Count() +
                Validation.GetErrors(HotOutAirSCFMTxt).Count() + Validation.GetErrors(HotDesignAirSCFMTxt).Count() +
                Validation.GetErrors(HotMixAirACFMTxt).Count() + Validation.GetErrors(HotRetAirACFMTxt).Count() +
                Validation.GetErrors(HotOutAirACFMTxt).Count() + Validation.GetErrors(HotDesignAirACFMTxt).Count();

            return heatingCount > 0;
        }

        /// <summary>
        /// Recalculates line sizing when the inputs are flagged as stale. It also does so when all
        /// four line selections are still null, which covers a unit that has never been sized.
        /// </summary>
        private void LineSizingTabSelected()
        {
            SplitUnitViewModel viewModel = DataContext as SplitUnitViewModel;
            if (viewModel != null)
            {
                if (viewModel.UpdateLineSizingInputs)
                {
                    viewModel.SetDefaultLineSizingInputs();
                    viewModel.CalcLineSizing();
                }
                else
                {
                    if (viewModel.SelectedHgbLine == null && viewModel.SelectedLiquidLine == null
                        && viewModel.SelectedRehLine == null && viewModel.SelectedSuctionLine == null)
                    {
                        viewModel.CalcLineSizing();
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls the newly selected item into view. Marking the event handled keeps it from
        /// reaching the tab control's handler.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                (sender as ListBox).ScrollIntoView(e.AddedItems[0]);
            }

            e.Handled = true;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded == true)
            {
                ((SplitUnitViewModel)DataContext).IsModified = true;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Any edit to a line-size input marks the stored line-sizing result as no longer
        /// calculated.
        /// </summary>
        private void OnLineSizeTextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded == true)
            {
                ((SplitUnitViewModel)DataContext).IsLineSizingCalculated = false;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Removes every character that is not a letter, digit, space, '#' or '_'. For example,
        /// "AH-1/2" becomes "AH12".
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded == true)
            {
                TextBox tbx = sender as TextBox;
                // Setting Text moves the caret, so its position is saved and then restored.
                int caretIndex = tbx.SelectionStart;
                tbx.Text = Regex.Replace(tbx.Text, @"[^0-9a-zA-Z #_]", "");
                tbx.SelectionStart = caretIndex;
                tbx.Focus();
                // Focus does not succeed on a disabled control. The box is enabled just long
                // enough to take focus and then disabled again.
                if (tbx.IsEnabled == false)
                {
                    tbx.IsEnabled = true;
                    tbx.Focus();
                    tbx.IsEnabled = false;
                }
                ((SplitUnitViewModel)DataContext).IsModified = true;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Catches clicks on a tab header's text or icon before the tab switches.
        /// </summary>
        private void SplitTabCtl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.Source is TextBlock || e.Source is PackIcon)
            {
                TabItem tabItem = null;
                if (e.Source is TextBlock || e.Source is PackIcon)
                {
                    tabItem = this.FindVisualParent<TabItem>((DependencyObject)e.Source);
                }

                if (tabItem?.Name == "LineSizeTab" || tabItem?.Name == "FanSelTab")
                {
                    // The focused box's pending value is written to the model now, so that
                    // validation below sees what the user typed.
                    var focusedTextBox = Keyboard.FocusedElement as FrameworkElement;
                    if (focusedTextBox is TextBox)
                    {
                        var tbx = focusedTextBox as TextBox;
                        tbx.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
                    }

                    // Marking the click handled keeps the tab from being selected while the
                    // airflow inputs have errors.
                    if (DataContext is SplitUnitViewModel && HasValidationErrors())
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// SelectionChanged bubbles up from the nested lists and combo boxes. Only events raised by
        /// a tab control with exactly five tabs are handled here.
        /// </summary>
        private void SplitTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // casts the Originalsource property of the event arg to TabControl
            TabControl tabControl = e.OriginalSource as TabControl;
            if (tabControl != null && tabControl.Items.Count == 5)
            {
                // Tabs 0 and 1 need no work. Tab 2 runs line sizing, and tabs 3 and 4 run their
                // calculations only while enabled.
                switch (tabControl.SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        LineSizingTabSelected();
                        break;
                    case 3:
                        if (FanSelTab.IsEnabled == true)
                        {
                            FanSelTabSelected();
                        }
                        break;
                    case 4:
                        if (UnitPerfTab.IsEnabled == true)
                        {
                            UnitPerfTabSelected();
                        }
                        break;
                    default:
                        break;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Builds the performance summary. When it reports an error with a "tabindex" code, this
        /// sends the user to that tab to fix it.
        /// </summary>
        private void UnitPerfTabSelected()
        {
            SplitUnitViewModel viewModel = DataContext as SplitUnitViewModel;
            if (viewModel != null)
            {
               var results = viewModel.GetPerformanceSummary();

                if (results != null && results.IsError && results.Codes.ContainsKey("tabindex"))
                {
                    // RunFanPerf is set so the fan tab recalculates when it is shown again. The
                    // performance tab is deselected before the index in the error code is applied.
                    viewModel.RunFanPerf = true;
                    UnitPerfTab.IsSelected = false;
                    viewModel.IsFanSelTabSelected = true;

                    SplitTab.SelectedIndex = (int)results.Codes["tabindex"];
                    // An "exhaust" code selects item 1 of the fan-type rail and a "return" code
                    // selects item 2. Otherwise the rail's selection is left as it is.
                    if (results.Codes.ContainsKey("exhaust"))
                    {
                        FanTypeNvr.SelectedItem = (INavigationItem)FanTypeNvr.Items[1];
                    }
                    else if (results.Codes.ContainsKey("return"))
                    {
                        FanTypeNvr.SelectedItem = (INavigationItem)FanTypeNvr.Items[2];
                    }
                }
            }
        }

        /// <summary>
        /// The flag is set first so that edits from here on count as changes. Clicking the selected
        /// row's button in each list opens its size panel at load.
        /// </summary>
        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;

            // Ensure that events are raised with Size Lists Load
            if (AirHndLbx != null && AirHndLbx.SelectedIndex != -1)
            {
                var selectButton = FindVisualChild<Button>(AirHndLbx.ItemContainerGenerator.ContainerFromIndex(AirHndLbx.SelectedIndex));
                AHSizeBtn_Click(selectButton, null);
            }
            if (CondLbx != null && CondLbx.SelectedIndex != -1)
            {
                var selectButton = FindVisualChild<Button>(CondLbx.ItemContainerGenerator.ContainerFromIndex(CondLbx.SelectedIndex));
                CondSizeBtn_Click(selectButton, null);
            }
        }

        /// <summary>
        /// The selected item of the fan-type rail becomes the split system's fan type.
        /// </summary>
        private void FanTypeNvr_NavigationItemSelected(object sender, NavigationItemSelectedEventArgs args)
        {
            // The selected rail item is converted to a fan type by FanEnabledUnitView.FanTypeOf,
            // and the result is stored on the view model.
            if (DataContext is SplitUnitViewModel vm)
            {
                vm.SelectedFanType = FanEnabledUnitView.FanTypeOf(args.NavigationItem);
            }

            args.Handled = true;
        }

        /// <summary>
        /// Scrolls the newly selected heating catalog entry into view and stops the event before it
        /// reaches the tab control.
        /// </summary>
        private void HeatCatLsv_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                (sender as ListView).ScrollIntoView(e.AddedItems[0]);
            }

            e.Handled = true;
        }
    }
}
