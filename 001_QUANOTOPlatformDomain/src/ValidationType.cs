namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// NotSet is zero, so a default value means no validation type.
    /// </summary>
    public enum ValidationType
    {
        NotSet = 0,
        CompressorOperatingEnvelope = 1,
        MinimumSaturatedSuctionTemperature = 2,
        MaximumSaturatedSuctionTemperature = 3,
        MinimumCoilVelocity = 4,
        MaximumCoilVelocity = 5,
        HeatPumpOperatingLimit = 6,
        SplitSystemReheatCheck = 7,
    }
}
