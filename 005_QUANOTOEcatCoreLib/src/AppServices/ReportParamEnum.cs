/*
 * Lists the report kinds, with AllReports first as the zero default.
 */
namespace QUANOTO.Ecat.CoreLib.AppServices;

public enum ReportParamEnum
{
    AllReports,
    Rating,
    Submittal,
    OrderSummary,
    CustomerQuote,
    Worksheet,
    OrderForm,
    BlowerPumpRating,
    Drawing,
    UnitDetail,
    CurbDetail,
    BaseDetail
}
