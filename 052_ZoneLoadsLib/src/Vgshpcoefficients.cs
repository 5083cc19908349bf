/*
 * Holds scalar pipe, depth and grid-spacing values plus three ten-slot arrays, and equateVgshp
 * copies all of them from another instance.
 */
namespace ZoneLoadsLib
{
    public class Vgshpcoefficients // StartClass Vgshpcoefficients
    {
        public int nlayers;
        public double Pipeod;
        public double pipethickness;
        public double Utubespacing;
        public int nrows;
        public int mcolumns;
        public double Xspace;
        public double Yspace;
        public double kpipe;
        public double depthbelowsurface;
        public double tubedepth;
        /// <summary>
        /// Copies element by element into this object's own arrays, so later edits to input's
        /// arrays do not show up here. input must be non-null, and all three of its arrays need at
        /// least 10 entries.
        /// </summary>
        public void equateVgshp(Vgshpcoefficients input)
        {
            nlayers = input.nlayers;
            Pipeod = input.Pipeod;
            pipethickness = input.pipethickness;
            Utubespacing = input.Utubespacing;
            nrows = input.nrows;
            mcolumns = input.mcolumns;
            Xspace = input.Xspace;
            Yspace = input.Yspace;
            kpipe = input.kpipe;
            depthbelowsurface = input.depthbelowsurface;
            tubedepth = input.tubedepth;
            for (int i = 0; i < 10; i++)
            {
                alphas[i] = input.alphas[i];
                ksoil[i] = input.ksoil[i];
                Layerdepths[i] = input.Layerdepths[i];
            }
        }
        public double[] alphas = new double[10];
        public double[] ksoil = new double[10];
        public double[] Layerdepths = new double[10];
    }
} // EndClass Vgshpcoefficients
