/*
 * Holds one reporting request and supplies the shared text joins and format strings used to build
 * report lines. SetPerformanceValues sets a performance object's unit system from the request's
 * IsMetric flag, and the static join helpers put the same separators between values wherever they
 * are called.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.Reporting;

internal class ReportModelService
{
    internal ReportModelService(ReportingRequestInternal request)
    {
        Request = request;
    }

    internal readonly ReportingRequestInternal Request;

    private const PerformanceValuesOutputUnitSystem Metric = PerformanceValuesOutputUnitSystem.Metric;
    private const PerformanceValuesOutputUnitSystem English = PerformanceValuesOutputUnitSystem.USCustomary;

    /// <summary>
    /// Changes the passed object in place: metric when Request.IsMetric is true, US customary
    /// otherwise, and unit labels always turned on.
    /// </summary>
    internal void SetPerformanceValues(PerformanceValues values)
    {
        values.OutputUnitSystem = Request.IsMetric ?
            PerformanceValuesOutputUnitSystem.Metric :
            PerformanceValuesOutputUnitSystem.USCustomary;
        values.IncludeUnitLabels = true;
    }

    internal const string FanFormat = "{0} x {1} @ {2} Ea.";
    internal const string CoilFormat = "{0} / {1} Rows / {2}";

    internal const string JoinStr = " / ";
    internal const string JoinNoSpaceStr = " / ";
    internal const string Join2Format = "{0} / {1}";

    internal const string JoinStrX = " x ";
    internal const string JoinStrNoSpaceX = "x";

    internal const string DryBulbWetBulbFormat = "{0} / {1} {2} DB/WB";

    /// <summary>
    /// With exactly two arguments the compiler picks this overload over the params one, but both
    /// give "a / b".
    /// </summary>
    internal static string JoinValues(string a, string b) => a + JoinStr + b;
    internal static string JoinValuesX(string a, string b) => a + JoinStrX + b;

    /// <summary>
    /// For example, JoinValues("a", "b", "c") gives "a / b / c", and JoinValuesX gives "a x b x c".
    /// </summary>
    internal static string JoinValues(params string[] values) => string.Join(JoinStr, values);
    internal static string JoinValuesX(params string[] values) => string.Join(JoinStrX, values);

    internal static string JoinValues(IEnumerable<string> values) => string.Join(JoinStr, values);
    internal static string JoinValuesX(IEnumerable<string> values) => string.Join(JoinStrX, values);
}
