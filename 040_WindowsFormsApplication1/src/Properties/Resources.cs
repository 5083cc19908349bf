using System.Drawing;

namespace WindowsFormsApplication1.Properties
{
    /// <summary>
    /// The program's own resources. The original image A is not in the sources, so a blank
    /// placeholder of the same use (a check box picture) stands in for it.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap a;

        internal static Bitmap A
        {
            get
            {
                if (a == null)
                {
                    a = new Bitmap(32, 32);
                }
                return a;
            }
        }
    }
}
