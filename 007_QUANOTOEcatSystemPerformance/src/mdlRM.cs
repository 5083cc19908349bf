using static QUANOTO.FeatureStrings.UnitDetails;

namespace QUANOTO.Ecat.SystemPerformance
{
    /// <summary>
    /// Cabinet lookups of the RM and RN rooftop generations.
    /// </summary>
    public static class mdlRM
    {
        /// <summary>
        /// The production box (A to E) that builds the given three-character unit size (the feature
        /// strings' box lists), or "" for a size no box lists. The sub-box is left as the caller passed it.
        /// </summary>
        public static string RM_GetBoxSize(ref string box, ref string SubBox)
        {
            if (box == null || box.Length != 3) return "";
            if (Size_RM_ABox.Contains(box) || Size_RN_ABox.Contains(box)) return "A";
            if (Size_RN_BBox.Contains(box)) return "B";
            if (Size_RN_CBox.Contains(box)) return "C";
            if (Size_RN_DBox.Contains(box)) return "D";
            if (Size_RN_EBox.Contains(box)) return "E";
            return "";
        }
    }
}
