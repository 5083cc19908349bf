/*
 * Forecasting roles, with None as the default zero value.
 */
namespace QUANOTO.Ecat.CoreLib.Models.Forecasting
{
    public enum ForecastUserType
    {
        None,
        Forecaster,
        OfficeManager,
        RegionalManager,
        SalesDirector
    }
}
