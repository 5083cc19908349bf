/*
 * Restricts a TextBox to digits with an optional decimal separator. Before typed or pasted text is
 * accepted, it builds the text that would result and rejects the change if IsValidInput fails on
 * it. Typing and pasting share that one check, so both accept the same strings. AllowZero and
 * AllowDecimal adjust the rules.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp.Controls
{
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Defaults to true. When false, zero is refused as the whole value or as a leading digit.
        /// </summary>
        public static readonly DependencyProperty AllowZeroProperty =
            DependencyProperty.Register("AllowZero", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(true));

        /// <summary>
        /// Defaults to false. When true, one '.' or ',' is accepted.
        /// </summary>
        public static readonly DependencyProperty AllowDecimalProperty =
            DependencyProperty.Register("AllowDecimal", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(false));


        public bool AllowZero
        {
            get { return (bool)GetValue(AllowZeroProperty); }
            set { SetValue(AllowZeroProperty, value); }
        }

        public bool AllowDecimal
        {
            get { return (bool)GetValue(AllowDecimalProperty); }
            set { SetValue(AllowDecimalProperty, value); }
        }

        public NumericTextBox()
        {
            this.PreviewTextInput += NumericTextBox_PreviewTextInput;
            this.PreviewKeyDown += NumericTextBox_PreviewKeyDown;
            // Pasting does not raise PreviewTextInput, so pasted text needs its own handler to go
            // through the same check.
            DataObject.AddPastingHandler(this, NumericTextBox_Paste);
        }

        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Construct the expected text after the input
            var fullText = this.Text;
            var caretIndex = this.SelectionStart;
            var selectionLength = this.SelectionLength;

            // Simulate the new text if this input were accepted
            var simulatedText = fullText.Remove(caretIndex, selectionLength);
            // For example, with text "12", the caret at 1 and nothing selected, typing "5" gives
            // "152". With the "2" selected it gives "15".
            simulatedText = simulatedText.Insert(caretIndex, e.Text);

            // Validate the simulated input
            if (!IsValidInput(simulatedText))
            {
                // Marking the event handled drops the keystroke and leaves the text as it was.
                e.Handled = true;
            }
        }

        private void NumericTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Allow backspace, delete, tab, left/right arrow, home and end keys
            if (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Tab ||
                e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Home || e.Key == Key.End)
            {
                // This handler never marks a key handled, so it blocks nothing. These keys produce
                // no text input and so are never validated.
                e.Handled = false;
            }
        }

        private void NumericTextBox_Paste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                var pastedText = (string)e.DataObject.GetData(typeof(string));

                // Construct the expected text after the pasting
                var fullText = this.Text;
                var caretIndex = this.SelectionStart;
                var selectionLength = this.SelectionLength;

                // Simulate the new text if the paste were accepted
                var simulatedText = fullText.Remove(caretIndex, selectionLength);
                simulatedText = simulatedText.Insert(caretIndex, pastedText);

                if (!IsValidInput(simulatedText))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                // Non-text data, such as files or images, is never pasted.
                e.CancelCommand();
            }
        }

        private bool IsValidInput(string text)
        {
            // Empty text is valid so the box can be cleared.
            if (string.IsNullOrEmpty(text)) return true;

            int decimalCount = 0;
            bool hasDigits = false;
            foreach (char c in text)
            {
                if (char.IsDigit(c))
                {
                    hasDigits = true;
                    // Handle zero specific scenarios
                    if (!AllowZero && c == '0')
                    {
                        // Disallow leading zero
                        if (text.Length == 1 || (decimalCount == 0 && text.StartsWith("0") && !text.StartsWith("0.")))
                        {
                            // With AllowZero off, "0" and "05" are refused and "10" and "0.5"
                            // pass. "0,5" is refused because only the "0." prefix is exempt.
                            return false;
                        }
                    }
                }
                else if (c == '.' || c == ',')
                {
                    if (!AllowDecimal)
                        return false;
                    // '.' and ',' are counted together, so "1.2,3" fails on its second separator.
                    decimalCount++;
                    if (decimalCount > 1)
                        return false;
                }
                else
                {
                    return false; // Non-numeric characters are not allowed
                }
            }

            // If the text contains only a decimal point, it is valid only if AllowDecimal is true.
            if (!hasDigits && decimalCount == 1 && AllowDecimal)
            {
                // A lone separator such as "." is accepted so that ".5" can be typed one key at a
                // time.
                return true;
            }

            // Otherwise, ensure there are digits in the text
            return hasDigits;
        }
    }
}
