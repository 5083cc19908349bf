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
        // The names the reports read for values the engine writes under another member.
        CondensateDrainConnectionsQuantity = Quantity,
        Static_Pressure = StaticPressure,
        X = TrapHeightMinimumX,
        XDiv2 = TrapHeightMinimumX2,
        Y = TrapHeightMinimumY,
    }
}
