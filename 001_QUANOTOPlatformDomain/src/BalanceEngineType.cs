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
        // Names the DX packages and condensers choose their balance by; each runs the
        // derivative (Newton) system balance.
        Newton = NewtonsMethodWithDerivatives,
        WeightedCircuitEvaporatingCondensing = NewtonsMethodWithDerivatives,
        Converge = NewtonsMethodWithDerivatives,
        // The system balance itself switches on these two: the eCat iteration and the
        // derivative (polynomial) solve.
        ECat = Ecat4Methodology,
        Polynomial = NewtonsMethodWithDerivatives,
    }
}
