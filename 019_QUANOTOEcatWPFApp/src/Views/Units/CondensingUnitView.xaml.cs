using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using MaterialDesignThemes.Wpf;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Views.Units {
    /// <summary>
    /// Interaction logic for CondensingUnit.xaml
    /// </summary>
    public partial class CondensingUnitView
            : UserControl {

        #region Member Variable(s)
        private bool _isLoaded = false;
        #endregion Member Variable(s)
        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="CondensingUnitView"/> class.
        /// </summary>
        public CondensingUnitView() {
            InitializeComponent();
        }
        #endregion Constructor(s)

        #region Event Handler(s)
        private void TagChanged(object sender, TextChangedEventArgs e) {
            //Remove any restricted characters from what they typed.
            //If you try and return a corrected string, the cursor will go
            // the the end of the textbox with each keystroke.
            if (DataContext is not null) {
                if (!((CondensingUnitViewModel)DataContext).IsQuantityGreaterThanOne) {

                    TextBox textBox = (TextBox)e.Source;
                    int cursorPos = textBox.SelectionStart;
                    textBox.Text = Regex.Replace(textBox.Text, "[^0-9a-zA-Z #_]", "");

                    textBox.SelectionStart = cursorPos;
                }
            }
        }

        private void FeatureOptionDgr_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // The double-click only opens the dialog for the option handled by IsSpaOption; other
            // double-clicks pass through unhandled.
            if (DataContext is CondensingUnitViewModel condensingUnitModel &&
                    condensingUnitModel.IsSpaOption)
            {
                condensingUnitModel.ShowSpaDialog();
                e.Handled = true;
            }
        }

        private void FeatureSelectTabCtl_SelectionChanged(object sender,
                                                          SelectionChangedEventArgs args)
        {
            // With three tabs here, the check ignores SelectionChanged events raised by nested
            // selectors or other tab controls.
            if (args.OriginalSource is TabControl control && control.Items.Count == 3) {
                switch (control.SelectedIndex) {
                    //Unit Detail Tab
                    case 0:
                        break;
                    //Unit Condition Tab
                    case 1:
                        UnitCondTabSelected();
                        break;
                    //Unit Performance Tab
                    case 2:
                        if (UnitPerfTab.IsEnabled) {
                            UnitPerfTabSelected();
                        }
                        break;
                }
            }
            args.Handled = true;
        }

        private void FeatureSelectTabCtl_PreviewMouseLeftButtonDown(object sender,
                                                                    MouseButtonEventArgs e)
        {
            //Need to capture the header and the lock icons or we miss clicks on those.
            if (e.Source is TextBlock || e.Source is PackIcon || e.Source is TabItem) {
                TabItem source;

                //Because of the templated header including lock icons in the tab control,
                // we must walk up the tree to find the tab item.
                if (e.Source is TextBlock || e.Source is PackIcon) {
                    source = FindVisualParent<TabItem>((DependencyObject)e.Source);
                }
                else {
                    source = (TabItem)e.Source;
                }

                // Leaving for any tab other than the condition tab pushes the focused text into
                // its binding first, so validation sees what was just typed.
                if (source?.Name != "UnitCondTab") {
                    var focusItem = Keyboard.FocusedElement as FrameworkElement;

                    //Update the binding source if the textbox has focus
                    if (focusItem is TextBox textBox) {
                        // GetBindingExpression returns null for a TextBox whose Text is not bound,
                        // so the update is skipped in that case.
                        BindingExpression be =
                                textBox.GetBindingExpression(TextBox.TextProperty);
                        be?.UpdateSource();
                    }

                    //Report validation errors on the condition inputs
                    var unitViewModel = DataContext as CondensingUnitViewModel;
                    // Handling the mouse-down here cancels the tab switch, keeping the user on the
                    // condition inputs while suction temperature has an error.
                    if (unitViewModel is not null && HasValidationErrors()) {
                        unitViewModel.OnValidationError(null);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree one parent at a time and returns the nearest ancestor of the
        /// given type, or null once the root is passed.
        /// </summary>
        public parentItem FindVisualParent<parentItem>(DependencyObject obj)
                where parentItem : DependencyObject
        {
            if (obj != null) {
                DependencyObject parentObject = VisualTreeHelper.GetParent(obj);

                parentItem parent = parentObject as parentItem;
                if (parent != null)
                    return parent;
                else
                    return FindVisualParent<parentItem>(parentObject);
            }

            return null;
        }

        private bool HasValidationErrors() {
            // Only the suction temperature box is checked, so errors on other inputs do not block
            // leaving the tab.
            int suction =
                    System.Windows.Controls.Validation.GetErrors(SuctionTempTxt).Count();

            return suction > 0;
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (e.AddedItems.Count > 0) {
                (sender as ListBox).ScrollIntoView(e.AddedItems[0]);
            }

            // Changes raised by bindings while the view loads are ignored, so only user changes
            // flag the unit as modified.
            if (DataContext is not null && _isLoaded) {
                ((CondensingUnitViewModel)DataContext).IsModified = true;
            }

            e.Handled = true;
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            _isLoaded = true;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (DataContext is not null && _isLoaded) {
                ((CondensingUnitViewModel)DataContext).IsModified = true;
            }

            e.Handled = true;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e) {
            if (DataContext is not null && _isLoaded) {
                TextBox tb = sender as TextBox;

                //We need to 'touch' a control so that changes are applied and commands changed appropriately
                tb.Focus();
                // A disabled TextBox cannot take focus, so it is enabled just long enough to be
                // touched and then returned to its disabled state.
                if (!tb.IsEnabled) {
                    tb.IsEnabled = true;
                    tb.Focus();
                    tb.IsEnabled = false;
                }

                ((CondensingUnitViewModel)DataContext).IsModified = true;

                e.Handled = true;
            }
        }

        private void UnitCondTabSelected() {
            if (UCTabIcon.Kind == MaterialDesignThemes.Wpf.PackIconKind.CheckboxMarkedCircle) {
                UCTabIcon.Kind = MaterialDesignThemes.Wpf.PackIconKind.CheckboxIndeterminate;
                UCTabIcon.Foreground = (Brush)FindResource("CheckboxDeterminate");
            }

            var model = DataContext as CondensingUnitViewModel;
            if (model is not null) {
                // Visiting the condition tab turns on performance, which the performance tab then
                // requires before it runs its summary.
                model.IsPerfEnabled = true;
            }
        }

        private void UnitPerfTabSelected() {
            var viewModel = DataContext as CondensingUnitViewModel;
            // The summary result is discarded; unlike the chiller view, a failed summary does not
            // send the user to another tab.
            viewModel?.GetPerformanceSummary();
        }
        #endregion Event Handler(s)
    }
}
