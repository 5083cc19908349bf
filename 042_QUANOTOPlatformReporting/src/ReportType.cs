/*
 * Two public enums: the kinds of report and the reporting user roles.
 */
namespace QUANOTO.Platform.Reporting
{
    public enum ReportType
    {
        /// <summary>
        /// As value zero, it is what an uninitialized ReportType holds.
        /// </summary>
        NotSet,
        BlowerRating,
        UnitRating,
        WindRating,
        LiveLoadRating,
        All,
        EnergyRecoveryRating,
        HeatPumpTable,
        SplitSystemLineSizing,
        A2LRequirements,
    }

    public enum ReportingUserRole
    {
        SalesRep,
        Engineer,
        Internal,
        Developer
    }
}
