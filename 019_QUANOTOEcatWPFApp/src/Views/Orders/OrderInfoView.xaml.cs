/*
 * Code-behind for an order-details WPF view that keeps text-box edits in step with an
 * OrderInfoViewModel taken from DataContext. OnLoaded reads any saved view state and, only when
 * there is none, enables the relationship tab, calls the view model's load hook and sets up the
 * commission boxes. OnLostFocus later writes the selected tab back into that state. The _isLoaded
 * flag gates the text-changed handlers, and the preview and paste handlers filter input so the
 * price, commission, telephone and surcharge boxes accept only allowed characters.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Serilog;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.Domain;


namespace QUANOTO.Ecat.WPFApp.Views.Orders
{
    /// <summary>
    /// Interaction logic for OrderInfoView.xaml
    /// </summary>
    public partial class OrderInfoView : UserControl
    {
        /// <summary>
        /// Set once in OnLoaded and never reset here. OnTextChanged and OnOrderPricingChanged skip
        /// their model updates until it is true, so text set while bindings first populate the view
        /// does not flag the order as modified.
        /// </summary>
        private bool _isLoaded = false;
        /// <summary>
        /// Obtained from the view model on load and written back on lost focus. A null value means
        /// nothing was saved, which OnLoaded treats as a first visit.
        /// </summary>
        private ViewState _viewState;

        public OrderInfoView()
        {
            this.InitializeComponent();
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;

            try
            {
                // Any other DataContext type skips the setup silently.
                if (DataContext is OrderInfoViewModel)
                {
                    var cvm = DataContext as OrderInfoViewModel;
                    // The cast throws if GetViewState returns an object of another type, and the
                    // catch below logs that.
                    _viewState = (ViewState)cvm.GetViewState();
                    // The first-visit setup runs only when no state was stored. On a return visit
                    // the saved state is kept and the enabling, load hook and focus calls are not
                    // repeated.
                    if (_viewState == null)
                    {
                        CustRelTabCtl.IsEnabled = true;
                        cvm.OnViewLoaded();
                        RepComPct1Txt.Focus();

                        // Runs after OnViewLoaded, so it reads the rep selections as they stand
                        // once that hook has returned.
                        SetAndEnableRepCommission();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(ex, "[OrderInfoView - Loaded]");
            }
        }

        /// <summary>
        /// Saves the view model state when the view's control loses focus. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Creates the state on demand, so losing focus before any state exists still records
            // the tab.
            if (_viewState == null)
            {
                _viewState = new ViewState();
            }

            // Only the tab index is captured. The same object is reused, so each later focus loss
            // overwrites the index.
            _viewState.TabIndex = OrdInfoTabCtl.SelectedIndex;
            var vm = DataContext as OrderInfoViewModel;
            if (vm != null)
            {
                vm.SetViewState(_viewState);
            }
        }

        private void PriceLostFocus(object sender, RoutedEventArgs e)
        {
            var cvm = (OrderInfoViewModel)DataContext;

            if (sender is TextBox tb)
            {
                var name = tb.Name;
                if (string.IsNullOrWhiteSpace(tb.Text))
                {
                    // The box name picks which of the four NetItem1 price properties to zero. Any
                    // other name skips the model update, but the text still becomes "0".
                    switch (name)
                    {
                        case "PriceAmt1":
                            cvm.NetItem1Price1 = 0;
                            break;
                        case "PriceAmt2":
                            cvm.NetItem1Price2 = 0;
                            break;
                        case "PriceAmt3":
                            cvm.NetItem1Price3 = 0;
                            break;
                        case "PriceAmt4":
                            cvm.NetItem1Price4 = 0;
                            break;
                    }

                    tb.Text = "0";
                }
            }

        }

        /// <summary>
        /// Resets an empty commission entry to zero.
        /// </summary>
        private void RepCommissionLostFocus(object sender, RoutedEventArgs e)
        {
            // Only the text is rewritten here. No commission property of the view model is set
            // directly, and IsModified flags the change.
            if (DataContext is OrderInfoViewModel vm)
            {
                if (sender is TextBox tb)
                {
                    if (string.IsNullOrWhiteSpace(tb.Text))
                    {
                        tb.Text = "0";
                        vm.IsModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event for the order forms.
        /// </summary>
        /// <param name="e"></param>
        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs before the _isLoaded check, so the commission boxes' enabled state is refreshed
            // on every text change, including changes raised during loading.
            SetAndEnableRepCommission();

            try
            {
                if (DataContext != null && _isLoaded)
                {
                    var cvm = (OrderInfoViewModel)DataContext;
                    var textBox = sender as TextBox;
                    cvm.IsModified = true;
                    textBox.Focus();

                    // A disabled text box is enabled briefly so it can take focus
                    if (!textBox.IsEnabled)
                    {
                        textBox.IsEnabled = true;
                        textBox.Focus();
                        textBox.IsEnabled = false;
                    }

                    // Only these three boxes trigger binding-group validation. Other boxes just
                    // mark the order modified.
                    var commissionTextBoxes = new List<string>
                    {
                        "RepComPct1Txt",
                        "RepComPct2Txt",
                        "RepComPct3Txt"
                    };

                    if (commissionTextBoxes.Contains(textBox.Name))
                    {
                        // BeginEdit followed by CommitEdit runs the group's validation rules and
                        // fills ValidationErrors for the check below.
                        RepCommStackPanel.BindingGroup.BeginEdit();
                        RepCommStackPanel.BindingGroup.CommitEdit();
                        // Only the first error message is shown. Because of the null-conditional,
                        // a null error list counts as no errors and takes the else branch.
                        if (RepCommStackPanel.BindingGroup.ValidationErrors?.Count > 0)
                        {
                            RepCommishError.Text = RepCommStackPanel.BindingGroup.ValidationErrors[0].ErrorContent.ToString();
                            cvm.IsValid = false;
                            // An invalid commission clears IsValid, and the order stays marked
                            // modified while the error is shown.
                            cvm.IsModified = true;
                        }
                        else
                        {
                            RepCommishError.Text = string.Empty;
                            cvm.IsValid = true;
                            cvm.IsModified = true;
                        }
                    }

                    // Marks the bubbling TextChanged event as handled so parent elements do not
                    // react to it.
                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(ex, "[OrderInfo - OnTextChanged]");
            }
        }

        /// <summary>
        /// A box is enabled when its rep is selected or it already holds text, so an existing
        /// percentage stays editable after its rep is cleared. For example, rep 2 is null and the
        /// box holds "5", so it is enabled; rep 2 is null and the box is empty, so it is disabled.
        /// </summary>
        private void SetAndEnableRepCommission()
        {
            if (DataContext is OrderInfoViewModel vm)
            {
                // Enable the text boxes when reps are selected or a percentage is present
                RepComPct1Txt.IsEnabled = vm.SelectedRep1ContactName != null || !string.IsNullOrEmpty(RepComPct1Txt.Text);
                RepComPct2Txt.IsEnabled = vm.SelectedRep2ContactName != null || !string.IsNullOrEmpty(RepComPct2Txt.Text);
                RepComPct3Txt.IsEnabled = vm.SelectedRep3ContactName != null || !string.IsNullOrEmpty(RepComPct3Txt.Text);
            }
        }

        /// <summary>
        /// Markup, commission total and order total act as alternatives: a nonzero entry in one
        /// zeroes the other two boxes and their order fields. For example, typing "10" in
        /// MarkupPctTxt sets ComTotTxt and OrderTotTxt to "0" and sets RepCommission and
        /// RepTotalOrderPrice to 0. Writing "0" into the other boxes raises this handler again, but
        /// the zero check stops it from cascading.
        /// </summary>
        private void OnOrderPricingChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (DataContext != null && _isLoaded)
                {
                    var cvm = (OrderInfoViewModel)DataContext;
                    var textBox = sender as TextBox;
                    var zero = "0";

                    switch (textBox.Name)
                    {
                        case "MarkupPctTxt":
                            // The comparison is on text, so "00" or "0.00" count as nonzero and
                            // clear the other two fields.
                            if (!string.IsNullOrEmpty(MarkupPctTxt.Text) && MarkupPctTxt.Text != zero)
                            {
                                ComTotTxt.Text = zero;
                                OrderTotTxt.Text = zero;
                                textBox.Focus();
                                cvm.IsModified = true;
                                cvm.SelectedOrder.RepCommission = 0;
                                cvm.SelectedOrder.RepTotalOrderPrice = 0;
                            }
                            break;
                        case "ComTotTxt":
                            if (!string.IsNullOrEmpty(ComTotTxt.Text) && ComTotTxt.Text != zero)
                            {
                                MarkupPctTxt.Text = zero;
                                OrderTotTxt.Text = zero;
                                textBox.Focus();
                                cvm.IsModified = true;
                                cvm.SelectedOrder.MarkUp = 0;
                                cvm.SelectedOrder.RepTotalOrderPrice = 0;
                            }
                            break;
                        case "OrderTotTxt":
                            if (!string.IsNullOrEmpty(OrderTotTxt.Text) && OrderTotTxt.Text != zero)
                            {
                                MarkupPctTxt.Text = zero;
                                ComTotTxt.Text = zero;
                                textBox.Focus();
                                cvm.IsModified = true;
                                cvm.SelectedOrder.RepCommission = 0;
                                cvm.SelectedOrder.MarkUp = 0;
                            }
                            break;
                    }

                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(ex, "[OrderInfo - OnCommissionChanged]");
            }
        }

        // Commission Percent
        private void RepComPct1Txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any non-digit, so typed text is blocked unless it is all digits.
            // Decimal points and signs are refused.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void RepComPct2Txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void RepComPct3Txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        // Telephone format
        private void TelephoneTxt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Allows digits, period, parentheses and hyphen. The hyphen is literal because it is
            // last in the class, and spaces or "+" are refused.
            Regex regex = new Regex("[^0-9.()-]+");
            // Invalid input
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Handles the SelectedDateChanged event for the ReqShipDateDPk DatePicker control.
        /// </summary>
        /// <remarks>This method marks the associated OrderInfoViewModel as modified whenever the
        /// selected date in the DatePicker changes.</remarks>
        /// <param name="sender">The source of the event, typically the DatePicker whose selected date has changed.</param>
        /// <param name="e">The event data containing information about the selection change.</param>
        private void ReqShipDateDPk_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as OrderInfoViewModel;
            if (vm != null)
            {
                vm.IsModified = true;
            }
        }

        /// <summary>
        /// Restricts the user's entry to digits and the decimal point.
        /// </summary>
        private void SurchargePctTxt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Accepts the input only when it appears as a substring of "0123456789.", so "5" or
            // "." pass and "a" is rejected. The existing text is not examined.
            e.Handled = !"0123456789.".Contains(e.Text);
        }

        private void PricePreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender is not TextBox tb)
                return;

            // Checks the text as it would look after the keystroke rather than the keystroke
            // alone. This refuses a third decimal digit or a second point.
            e.Handled = !IsValidPriceText(GetProposedText(tb, e.Text));
        }


        /// <summary>
        /// A paste gets the same whole-text check as typing. Data with no string form is cancelled
        /// outright.
        /// </summary>
        private void PricePasting(object sender, DataObjectPastingEventArgs e)
        {
            if (sender is TextBox tb && e.DataObject.GetDataPresent(typeof(string)))
            {
                string pasteText = (string)e.DataObject.GetData(typeof(string));

                if (!IsValidPriceText(GetProposedText(tb, pasteText)))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Splices the input over the current selection. With "12.5", the caret at 4 and no
        /// selection, typing "0" gives "12.50". Selecting "2." (start 1, length 2) and typing "9"
        /// gives "195".
        /// </summary>
        private static string GetProposedText(TextBox tb, string input)
        {
            string currentText = tb.Text;
            int selectionStart = tb.SelectionStart;
            int selectionLength = tb.SelectionLength;

            return currentText.Substring(0, selectionStart)
                 + input
                 + currentText.Substring(selectionStart + selectionLength);
        }

        private static bool IsValidPriceText(string text)
        {
            // Empty text is allowed so a box can be cleared. PriceLostFocus later turns an empty
            // box into "0".
            if (string.IsNullOrEmpty(text))
                return true;

            // Accepts digits, then optionally a point and up to two digits. "12", "12.", ".5" and
            // "12.34" pass; "12.345", "1.2.3" and "-1" fail.
            return Regex.IsMatch(text, @"^\d*(\.\d{0,2})?$");
        }
    }
}
