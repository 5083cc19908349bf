namespace QUANOTO.Ecat.SystemPerformance
{
    /// <summary>
    /// The system-balance calculations the return and exhaust fan selections call.
    /// </summary>
    public static class RooftopSysbal
    {
        /// <summary>
        /// Pressure drop (in. w.c.) of the relief damper the return or exhaust air passes. The older
        /// system-balance engine's damper tables are not in the tree, so no relief-damper loss is
        /// added: the result is 0 and the fan is selected on the return static pressure alone.
        /// </summary>
        public static double Sysbal_DPReliefDamperPD(SystemProperties sp, ref string gen, ref double cfm, ref string cabinet,
            ref string f1a, ref string damper, ref string fanCode, ref string f4, ref string fanType)
        {
            return 0;
        }
    }
}
