namespace QUANOTO.Ecat.SystemPerformance
{
    /// <summary>
    /// Cabinet lookups of the RM and RN rooftop generations.
    /// </summary>
    public static class mdlRM
    {
        // The unit sizes built in each production box (the feature strings' box lists).
        private const string Size_RM_ABox = "001;002;003;004;005;A01;A02;A03;A04;A05";
        private const string Size_RN_ABox = "006;007;008;010";
        private const string Size_RN_BBox = "009;011;013;015";
        private const string Size_RN_CBox = "014;016;018;020;025;030";
        private const string Size_RN_DBox = "026;031;040;050;060;070";
        private const string Size_RN_EBox = "055;065;075;090;105;120;130;140";

        /// <summary>
        /// The production box (A to E) that builds the given three-character unit size, or "" for a
        /// size no box lists. The sub-box is left as the caller passed it.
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
