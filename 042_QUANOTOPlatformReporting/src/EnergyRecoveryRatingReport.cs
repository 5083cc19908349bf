/*
 * Energy recovery rating report that only passes its template, base name and report type to
 * UnitReport; ReportingStatic lists this type among the internal report types.
 */
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Platform.Reporting
{
    internal class EnergyRecoveryRatingReport : UnitReport
    {
        internal const string Template = "EnergyRecoveryRating.trdx";
        internal const string BaseName = "EnergyRecoveryRating";
        internal const string ReportTitle = "Energy Recovery Rating";

        internal EnergyRecoveryRatingReport(UnitModel model)
            : base(Template, model, BaseName, ReportType.EnergyRecoveryRating)
        {

        }
    }
}
