/*
 * Kinds of validation with fixed values 0–15 and four aliases at the end.
 */
namespace QUANOTO.Platform.Domain
{
    public enum ValidationType
    {
        NotSet = 0,
        CompressorOperatingEnvelope = 1,
        /// <summary>
        /// These share names with ValidationCode members: the suction temperature members differ in
        /// value (2 and 3 here, 19 and 20 there), while the coil velocity members match at 4 and 5.
        /// </summary>
        MinimumSaturatedSuctionTemperature = 2,
        MaximumSaturatedSuctionTemperature = 3,
        MinimumCoilVelocity = 4,
        MaximumCoilVelocity = 5,
        HeatPumpOperatingLimit = 6,
        SplitSystemReheatCheck = 7,
        Performance = 8,
        Configuration = 9,
        FullFeatureString = 10,
        Internal = 11,
        SubSystem = 12,
        MinimumTotalStaticPressureRise = 13,
        MINIMUM_LIMITATION = 14,
        MAXIMUM_LIMITATION = 15,
        EnvelopeCompressor = CompressorOperatingEnvelope,
        SaturatedSuctionTemperatureMin = MinimumSaturatedSuctionTemperature,
        HeatExchangerCoilFaceVelocityMinimum = MinimumCoilVelocity,
        HeatExchangerCoilFaceVelocityMaximum = MaximumCoilVelocity,
    }
}
