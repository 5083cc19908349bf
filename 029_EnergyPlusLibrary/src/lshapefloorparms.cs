/*
 * Holds public numeric fields with no behavior, so callers set and read them directly.
 */
namespace EnergyPlusLibrary
{
    public class lshapefloorparms
    {
        public double length;
        public double width;
        public double height;
        public double ext;
        public double pheight;
        public double bheight;
        public double end1;
        public double end2;
        /// <summary>
        /// The three arrays each get six zeroed entries at construction, so only indexes 0 to 5 are
        /// valid.
        /// </summary>
        public int[] windown = new int[6];
        public double[] windowheight = new double[6];
        public double[] windowwidth = new double[6];
    }
}
