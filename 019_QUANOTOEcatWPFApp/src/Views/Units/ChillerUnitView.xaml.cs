using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Views.Units;

/// <summary>
/// Interaction logic for ChillerUnitView.xaml
/// </summary>
public partial class ChillerUnitView
        : UserControl {

    #region Member Variable(s)
    private bool _isLoaded = false;
    #endregion Member Variable(s)

    #region Constructor(s)
    /// <summary>
    /// Initializes a new instance of the <see cref="ChillerUnitView"/> class.
    /// </summary>
    public ChillerUnitView() {
        InitializeComponent();
    }
    #endregion Constructor(s)

    #region Event Handler(s)
    private void TagChanged(object sender, TextChangedEventArgs e) {
        if (DataContext is null) {
            return;
        }

        // Cleaning only applies when quantity is one; with several units the tag is left as typed.
        if (!((ChillerUnitViewModel)DataContext).IsQuantityGreaterThanOne) {
            TextBox textBox = (TextBox)e.Source;
            int cursorPos = textBox.SelectionStart;
            // Every character except letters, digits, space, '#' and '_' is stripped, so "AB-1!"
            // becomes "AB1".
            textBox.Text = Regex.Replace(textBox.Text, "[^0-9a-zA-Z #_]", "");

            // Restoring the caret keeps typing in place instead of jumping to the end after the
            // text is replaced.
            textBox.SelectionStart = cursorPos;
        }
    }

    private void ComponentLV_SelectionChanged(object sender,
                                              SelectionChangedEventArgs e)
    {
        // Only a single new selection is shown; multi-select or deselect changes are ignored.
        if (e.AddedItems.Count == 1) {
            var added = (CoreLib.Models.Components.ComponentModel)e.AddedItems[0];
            (DataContext as ChillerUnitViewModel).DisplayComponent(added);
        }

        e.Handled = true;
    }

    private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        if (e.AddedItems.Count > 0) {
            (sender as ListBox).ScrollIntoView(e.AddedItems[0]);
        }
        e.Handled = true;
    }

    private void FeatureSelectTabCtl_SelectionChanged(object sender,
                                                      SelectionChangedEventArgs args)
    {
        // The Items.Count check filters out SelectionChanged events bubbling up from nested
        // selectors or other tab controls; the index cases assume the four tabs in this order.
        if (args.OriginalSource is TabControl control && control.Items.Count == 4) {
            switch (control.SelectedIndex) {
                //Unit Detail Tab
                case 0:
                    break;
                //Unit Condition Tab
                case 1:
                    UnitCondTabSelected();
                    break;
                //Pump Selection Tab
                case 2:
                    PumpSelTabSelected();
                    break;
                //Unit Performance Tab
                case 3:
                    // A disabled performance tab never runs the summary call, so selecting it by
                    // index is harmless.
                    if (UnitPerfTab.IsEnabled) {
                        UnitPerfTabSelected();
                    }
                    break;
            }
        }
        // Marking the event handled keeps it from bubbling to parent selectors that would treat it
        // as their own change.
        args.Handled = true;
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
        // Before OnLoaded runs, bindings fill the controls and raise change events, so the guard
        // keeps the initial load from flagging the unit as modified.
        if (DataContext is not null && _isLoaded) {
            ((FanEnabledUnitViewModel)DataContext).IsModified = true;
        }

        e.Handled = true;
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e) {
        if (DataContext is not null && _isLoaded) {
            TextBox tb = sender as TextBox;

            //We need to 'touch' a control so that changes are applied and commands changed appropriately
            tb.Focus();
            // A disabled TextBox cannot take focus, so it is briefly enabled to be touched and
            // then disabled again, leaving it as it was.
            if (!tb.IsEnabled) {
                tb.IsEnabled = true;
                tb.Focus();
                tb.IsEnabled = false;
            }

            ((FanEnabledUnitViewModel)DataContext).IsModified = true;

            e.Handled = true;
        }
    }

    private void PumpSelTabSelected() {
        var viewModel = DataContext as ChillerUnitViewModel;

        // RunPumpPerf is true the first time this tab is reached and again after the performance
        // tab sends the user back here, so the reset only happens on those visits.
        if (viewModel.RunPumpPerf) {
            //After the first time they go to this tab, the methodology is they can start from
            // scratch. Reset and to fault icons.
            viewModel.RunPumpPerf = false;
            // Only a completed (checked) icon is downgraded to indeterminate, so icons in any
            // other state keep their look.
            if (PumpTabIcon.Kind == MaterialDesignThemes.Wpf.PackIconKind.CheckboxMarkedCircle) {
                PumpTabIcon.Kind = MaterialDesignThemes.Wpf.PackIconKind.CheckboxIndeterminate;
                PumpTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
            }

            if (UCTabIcon.Kind == MaterialDesignThemes.Wpf.PackIconKind.CheckboxMarkedCircle) {
                UCTabIcon.Kind = MaterialDesignThemes.Wpf.PackIconKind.CheckboxIndeterminate;
                UCTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
            }
        }
    }

    private void UnitCondTabSelected() {
        if (UCTabIcon.Kind == MaterialDesignThemes.Wpf.PackIconKind.CheckboxMarkedCircle) {
            UCTabIcon.Kind = MaterialDesignThemes.Wpf.PackIconKind.CheckboxIndeterminate;
            UCTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
        }
    }

    private void UnitPerfTabSelected() {
        var viewModel = DataContext as ChillerUnitViewModel;

        if (viewModel != null) {
            //Use this as our performance validation. If performance is enabled (meaning we are
            // supposed to run it) but we don't have enough information, the following API call
            // for a performance summary will return error.
            var result = viewModel.GetPerformanceSummary();

            //We get in trouble if they navigated to the tab via tabs, Next/Prev buttons, settings menu, and they didn't select a pump.
            if (result is not null && result.IsError && result.Codes.ContainsKey("tabindex")) {
                //Next t8ime they click the performance tab, and they are done with pump selection stuff, we can go straight there.
                viewModel.RunPumpPerf = true;
                // Moving off the performance tab here sends the user back to the tab the error
                // names instead of leaving them on a page with no valid summary.
                UnitPerfTab.IsSelected = !true;
                FeatureSelectTabCtl.SelectedIndex = (int)result.Codes["tabindex"];
            }
        }
    }

    private void OnLoaded(object sender, RoutedEventArgs e) {
        _isLoaded = true;
    }
    #endregion Event Handler(s)
}
