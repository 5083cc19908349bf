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
    }
}
