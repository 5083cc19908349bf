using System.Collections.Generic;
using System.Data;
using QUANOTO.FeatureStrings;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// One part-load point of a chiller's IPLV/NPLV rating.
    /// </summary>
    public class IPLVChillerPoint
    {
        public double LoadFraction { get; set; }
        public double Tons { get; set; }
        public double UnitPowerkW { get; set; }
        public double UnitEER { get; set; }
        public double AmbientDB { get; set; }
        public double AmbientWB { get; set; }
        public double GPM { get; set; }
        public double EWT { get; set; }
        public double LWT { get; set; }
    }

    /// <summary>
    /// A chiller's part-load rating: its points and the weighted values.
    /// </summary>
    public class IPLVChillerData
    {
        public List<IPLVChillerPoint> IPLVChiller_Points { get; set; } = new List<IPLVChillerPoint>();
        public double IPLVChiller { get; set; }
        public double IPLVChiller_COP { get; set; }
    }

    /// <summary>
    /// Builds a chiller's NPLV rating.
    /// </summary>
    public static class NPLVChillerFactory
    {
        /// <summary>
        /// The older rating engine's part-load calculation (the chiller's compressor performance at
        /// each load point) is not in the tree: the result holds no points, and IPLVChiller and
        /// IPLVChiller_COP are left unset, so the export leaves its IPLV slots empty.
        /// </summary>
        public static IPLVChillerData CalcNPLVChiller(FeatureString fs, OperatingConditions operatingConditions, IDbConnection connection)
        {
            return new IPLVChillerData();
        }
    }
}
