namespace QUANOTO.Platform.Domain
{
    public enum TargetCompressor
    {
        /// <summary>
        /// NotSet is zero, so the default value means no compressor target.
        /// </summary>
        NotSet = 0,
        TandemLead = 1,
        TandemLag = 2,
        /// <summary>
        /// A staging step without a tandem letter targets the whole compressor of its system; "a"
        /// targets the tandem's first compressor and "b" its second.
        /// </summary>
        Table = NotSet,
        Compressor = NotSet,
        Compressor1 = TandemLead,
        Compressor2 = TandemLag,
    }
}
