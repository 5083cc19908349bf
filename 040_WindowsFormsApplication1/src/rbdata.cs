/*
 * Holds a fixed 20 by 9 table of doubles and 20 title strings, with no logic of its own.
 */
namespace WindowsFormsApplication1
{
    class rbdata
    {
        /// <summary>
        /// Rows run 0 to 19 and columns 0 to 8; any index outside these throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double[,] matrix = new double[20, 9];
        public string[] title = new string[20];
    }
}
