namespace ZoneLoadsLib
{
    /// <summary>
    /// One zone surface. The defaults give a valid 1-unit wall with a U-value of 0.5.
    /// </summary>
    public class ZEDatas // StartClass ZEDatas
    {
        public int SurfaceKind; // Kind of surface--window, wall, etc ...
        public int Exposure; // Exposure of surface to outside--0 is default, 1 is warmer, etc ...
        public int ConstructionCode; // keeps track of row pointer
        public double GrossArea;
        public int Color;
        public double WeightPerArea;
        public double UValue;
        public double AreaOfGlass;
        public double UValueOfGlass;
        public double ShadingCoeff;
        public int SashType;
        public int ShadingDevice;
        /// <summary>
        /// Allocates nine rows of four text columns but does not write anything.
        /// </summary>
        public void WriteOutfile()
        {
            var textlines = new string[9,4];
            var headings = new string[9];
        }
        public ZEDatas()
        {
            SurfaceKind = 0;
            Exposure = 0;
            ConstructionCode = 0;
            GrossArea = 1.0;
            Color = 0;
            WeightPerArea = 10.0;
            UValue = 0.5;
            AreaOfGlass = 0.0;
            UValueOfGlass = 0.50;
            ShadingCoeff = 0.55;
            SashType = 0;
            ShadingDevice = 0;
        }
    }
} // EndClass ZEDatas
