namespace WindowsFormsApplication1
{
    /// <summary>
    /// Skylight grid of up to five roof areas, handed between the building wizard and its skylight
    /// step: number of columns and rows of skylights, and each skylight's length and width.
    /// </summary>
    public class skylightclass2
    {
        public int[] columns = new int[5];
        public int[] rows = new int[5];
        public double[] windowlength = new double[5];
        public double[] windowwidth = new double[5];
    }
}
