/*
 * Groups the five data repositories the reporting services read from. Every property is required
 * and init-only, so an object initializer must set all five.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.Domain;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Unit.Services.Interfaces;

namespace QUANOTO.Ecat.Reporting;

internal class ReportingServiceRepos
{
    internal required IAAONEcatRepository QuanotoEcat { get; init; }

    internal required IFeatureMasterRepository FeatureMaster { get; init; }

    internal required IUnitFanRepository Fan { get; init; }

    internal required IUnitRepository Unit { get; init; }

    internal required PerformanceDAO Performance { get; init; }
}
