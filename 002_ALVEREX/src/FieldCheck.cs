using System;
using System.Globalization;

namespace ALVEREX
{
    /// <summary>
    /// Reads a number typed into one of the dialogs' fields. A field that is empty, not a number
    /// or outside min..max is refused with a RenameWarning naming the field.
    /// </summary>
    internal static class FieldCheck
    {
        public static bool Number(string text, string fieldname, double min, double max, out double value)
        {
            string warning = null;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                warning = fieldname + " must be a number.";
            }
            else if (value < min || value > max)
            {
                warning = fieldname + " must be between " + min + " and " + max + ".";
            }
            if (warning == null)
            {
                return true;
            }
            RenameWarning rneww = new RenameWarning();
            rneww.SetData(warning);
            rneww.Activate();
            rneww.Focus();
            rneww.ShowDialog();
            return false;
        }
    }
}
