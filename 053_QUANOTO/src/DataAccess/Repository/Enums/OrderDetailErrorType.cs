namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// The kind of an order detail error; the value is the ErrorCode stored in OrderDetailError
    /// (the first ten match OrderDetailFailureCode).
    /// </summary>
    public enum OrderDetailErrorType
    {
        None,
        Pricing,
        FeatureOption,
        ProductDesc,
        AltitudeMismatch,
        PerfDataMissing,
        PerfDataInvalid,
        UnitDimensionMissing,
        UnitNameplateMissing,
        UnitOptionsMissing,
        Other,
        Multiple,
        UnitIncomplete,
        Discount,
        InvalidSectionCode,
        InvalidSectionModelNumber,
        MissingCodes,
        NoPrice,
        OutOfDate,
        Reconfiguration,
        UnitModified,
        UnpricedOption,
        Price,
        Quantity,
        // The errors a reprice records (033's ErrorCode) and clears, at the codes it records.
        InvalidOption = FeatureOption,
        MissingDims = UnitDimensionMissing,
        RepriceFailed = Pricing
    }
}
