/*
 * Places eight daylighting reference points on a T-shaped floor plan and copies them into each
 * storey's block of eight array entries, up to three storeys. The x,y positions and glare angles
 * come from the floor dimensions in the floor parameters. Existing daylighting entries only get
 * new x,y values, while default entries are created if missing and also get their glare angle and
 * height.
 */
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public class TShapedaylightingupdate
    {
        /// <summary>
        /// Both arrays must hold at least 8 entries per storey filled, because storey k uses
        /// indices k*8 to k*8+7.
        /// </summary>
        public void updatedaylighting(tshapefloorparms fp,ref EPDaylighting[] daylighting, ref EPDaylighting[] daylightingdefault ,int nstories)
        {
            double length = fp.length;
            double width = fp.width;
            double extd = fp.ext;
            double height = fp.height;
            double front = fp.end1;
            double back = fp.end2;
            double start=fp.offset;
            // The extra height is added only when it is zero or more, so each storey is spaced by
            // the combined value; for example, 3 plus 0.5 gives 3.5.
            if (fp.pheight>= 0)
            {
                height += fp.pheight;
            }
            // Row i holds the x,y of point i, and angles[i] holds its glare angle in degrees.
            double[,] coords=new double[8,2];
            double[] angles=new double[8];

            coords[0, 0] = start + front / 2; coords[0, 1] = extd / 2; angles[0] = 0;
            coords[1, 0] = start+front- extd / 2; coords[1, 1] = (width - back +extd)/2; angles[1] = 270;
            coords[2, 0] = length - (length-start-front+extd) / 2; coords[2, 1] = width - back + extd / 2; angles[2] = 0;
            coords[3, 0] =length -extd / 2; coords[3, 1] = width - back + back / 2; angles[3] = 270;
            coords[4, 0] =length / 2; coords[4, 1] = width - extd / 2; angles[4] = 180;
            coords[5, 0] =extd/2; coords[5, 1] = width - back + back /2; angles[5] = 90;
            coords[6, 0] = (start+extd )/ 2; coords[6, 1] = width - back + extd/2; angles[6] = 0;
            coords[7, 0] = start+extd / 2; coords[7, 1] = (width - back + extd )/ 2; angles[7] = 90;
            {
                // The storey count is capped at 3, and a count of zero or less still fills the
                // first storey through the starting value of 1.
                int mult = 1;
                if (nstories == 1) mult = 1;
                else if (nstories == 2)
                    mult = 2;
                else if (nstories >= 3)
                    mult = 3;
                for (int k = 0; k < mult; k++)
                {
                    int k8=k*8;
                    for(int i=0;i<8;i++)
                    {
                        // Null entries here are left null, unlike the defaults below.
                        if (daylighting[k8+i] != null)
                        {
                            daylighting[k8+i].xfirstpoint = coords[i,0];
                            daylighting[k8+i].yfirstpoint = coords[i,1];
                        }
                        if (daylightingdefault[k8+i] == null) daylightingdefault[k8+i] = new EPDaylighting();
                        daylightingdefault[k8+i].xfirstpoint = coords[i, 0];
                        daylightingdefault[k8+i].yfirstpoint = coords[i, 1];
                        daylightingdefault[k8+i].glareangle = angles[i];
                        // Storey k sits 0.8 above its floor, so with a spacing of 3.5 the heights
                        // are 0.8, 4.3 and 7.8.
                        daylightingdefault[k8+i].zfirstpoint = 0.8 + k * height;
                    }
                }
            }
        }
    }
}
