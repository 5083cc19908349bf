namespace QUANOTO.Platform.Domain
{
    //NOTE: Do not change the values of this enum as it will break deserialization.
    enum BalanceEngineType
    {
        /// <summary>
        /// NotSet is zero, so a default value means no engine was chosen.
        /// </summary>
        NotSet,
        Ecat4Methodology,
        NewtonsMethodWithDerivatives,
    }
}
