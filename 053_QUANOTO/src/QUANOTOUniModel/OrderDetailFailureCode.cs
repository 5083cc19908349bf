namespace QUANOTO.QUANOTOUniModel.Shared
{
    /// <summary>
    /// The ErrorCode of an OrderDetailError row; OrderDetail.ErrorStatus maps each to its
    /// OrderDetailErrorType of the same value.
    /// </summary>
    public enum OrderDetailFailureCode
    {
        None,
        UpdatePriceFail,
        FeatureOptionNotFound,
        ProductDescMissing,
        OAAltitude,
        PerfDataMissing,
        OverwriteUnitData,
        DimensionsNotFound,
        NameplateParamsNotUpTODate,
        UnitOption
    }
}
