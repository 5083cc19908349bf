namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Internal; the members use implicit numbering from zero.
    /// </summary>
    internal enum ReportDictionaryCondensateDrain
    {
        StaticPressure,
        TrapHeightMinimumX,
        TrapHeightMinimumX2,
        TrapHeightMinimumY,
        Disclaimer,
        Quantity,
        Size,
        CondensateDrainConnectionsQuantity,
        Static_Pressure,
        X,
        XDiv2,
        Y,
    }
}
