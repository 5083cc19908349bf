using System.Windows.Media;

namespace QUANOTO.Platform.ChartsDrawings
{
    public class ColorConversion
    {
        /// <summary>
        /// Converts an RGB Hex value to a Color
        /// </summary>
        /// <param name="hexString">A String representation of the hex value, ex. "#00FFFF"</param>
        /// <returns>A Color</returns>
        public static Color ConvertHexToColor(string hexString)
        {
            // Also accepts named colors and the eight-digit form with alpha. Throws on an
            // unparseable string, and the cast throws if the result is null.
            return (Color)ColorConverter.ConvertFromString(hexString);
        }

        /// <summary>
        /// Converts an RGB Hex value to a Brush
        /// </summary>
        /// <param name="hexString">A String representation of the hex value, ex. "#00FFFF"</param>
        /// <returns>A Brush</returns>
        public static SolidColorBrush ConvertHexToBrush(string hexString)
        {
            // Each call returns a new brush. The same parse rules apply as for ConvertHexToColor.
            Color color = (Color)ColorConverter.ConvertFromString(hexString);
            return new SolidColorBrush(color);
        }
    }
}
