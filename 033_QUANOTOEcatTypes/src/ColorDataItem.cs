/*
 * Holds one selectable option: display text, a System.Windows.Media color, and a separate color
 * string that setting OptionColor never updates.
 */
using System.Windows.Media;

namespace QUANOTO.Ecat.Types
{
    public class ColorDataItem
    {
        private string _optionText;
        private Color _optionColor;
        public string OptionText
        {
            get { return _optionText; }
            set { _optionText = value; }
        }
        public string OptionColorString
        {
            get { return _optionColorString; }
            set { _optionColorString = value; }
        }
        public Color OptionColor
        {
            get { return _optionColor; }
            set { _optionColor = value; }
        }
        /// <summary>
        /// Starts empty and changes only through OptionColorString, since neither constructor sets
        /// it.
        /// </summary>
        private string _optionColorString = "";
        public ColorDataItem() { }
        public ColorDataItem(string optionText, Color optionColor)
        {
            OptionText = optionText;
            OptionColor = optionColor;
        }
    }
}
