/*
 * Holds 50 slots, each with a name, a schedule name and four doubles.
 */
using System.Windows.Forms;

    namespace WindowsFormsApplication1
{
    public class temparraydata
    {
        public string[] tempname = new string[50];
        public double[,] temparray = new double[4, 50];
        public string[] schedulename = new string[50];
    }
}
