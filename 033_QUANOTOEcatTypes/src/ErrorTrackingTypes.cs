namespace QUANOTO.Ecat.Types
{
    /// <summary>
    /// Error codes tracked against order lines; the numbers are the codes stored with each
    /// line's errors and listed with their messages in the error table.
    /// </summary>
    public static class ErrorTrackingTypes
    {
        public static class CFG
        {
            public const int PricingOutOfDate = 1;
            public const int FeatureOptionInvalid = 2;
            public const int ProductDescriptionMissing = 3;
            public const int AltitudeMismatch = 4;
            public const int PerformanceDataMissing = 5;
            public const int PerformanceDataOutOfDate = 6;
            public const int UnitDimensionsMissing = 7;
            public const int UnitNameplateDataMissing = 8;
            public const int UnitOptionDataMissing = 9;
            public const int UnitMissingAkaCodeAndIsSelectedUnit = 10;
        }
    }
}
