using static QUANOTO.Ecat.Types.ErrorTrackingTypes;

namespace QUANOTO.Ecat.Types
{
    /// <summary>
    /// Errors found on an order detail when an order is imported or repriced; each value is the
    /// configuration error code whose message is recorded for it.
    /// </summary>
    public enum ErrorCode
    {
        ELL_ALTITUDEDIFFERENCE = CFG.AltitudeMismatch,
        ELL_PRESSUREDROPMISSING = CFG.PerformanceDataMissing,
        ELL_SERIALNUMMISMATCH = CFG.UnitNameplateDataMissing,
        ELL_ORDERDETAILOPTIONSMISSING = CFG.UnitOptionDataMissing,
        UNSUPPORTED_VERSION = CFG.PricingOutOfDate,
        REPRICE_MISSING_DIM = CFG.UnitDimensionsMissing,
        REPRICE_INV_OPTS = CFG.FeatureOptionInvalid
    }
}
