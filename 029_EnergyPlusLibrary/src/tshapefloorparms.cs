/*
 * Adds an offset and three eight-element arrays to the fields inherited from lshapefloorparms.
 */
namespace EnergyPlusLibrary
{
    public class tshapefloorparms : lshapefloorparms

    {
        public double offset;
        public int[] windown = new int[8];
        public double[] windowheight = new double[8];
        public double[] windowwidth = new double[8];
    }
}
