namespace QUANOTO.Krypto.LibNetStandard.Extensions
{
    /// <summary>
    /// Loads the SQLite3 Multiple Ciphers engine before the first connection opens.
    /// </summary>
    public static class KryptoSetup
    {
        public static void Initialize() => SQLitePCL.Batteries_V2.Init();
    }
}
