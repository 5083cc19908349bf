using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
	/// <summary>
	/// Service that can create, run, and save results of a unit's performance calculation
	/// </summary>
	internal sealed class UnitPerformanceService
	{
		/// <summary>
		/// Fs1 is the air handler feature string. Fs2 is the condensing unit feature string and is
		/// null for a packaged unit.
		/// </summary>
		internal readonly FeatureString? Fs1, Fs2;
		internal readonly List<OperatingCondition> Oc;
		internal readonly PerformanceConfiguration Configuration;

		/// <summary>
		/// Initializes a new <see cref="UnitPerformanceService"/>
		/// </summary>
		/// <param name="fsAH">Parameter for air handler <see cref="FeatureString"/></param>
		/// <param name="fsCU">Parameter for condensing unit <see cref="FeatureString"/></param>
		/// <param name="oc">Parameter for the operating conditions</param>
		/// <param name="config">Parameter for performance configuration</param>
		internal UnitPerformanceService(FeatureString fsAH, FeatureString? fsCU = null, List<OperatingCondition>? oc = null, PerformanceConfiguration? config = null)
		{
			Fs1 = fsAH;
			Fs2 = fsCU;
			Configuration = config ?? PerformanceConfiguration.CreateDefault(false, false, true);
			// The altitude is taken from the first supplied condition. An empty, non-null list
			// makes First throw here.
			var altitude = (oc == null) ? 0 : oc.First().Altitude;
			// When no conditions are supplied, default conditions are generated at altitude 0.
			Oc = oc ?? UnitManager.GetDefaultOperatingConditions(fsAH, Configuration, altitude);
		}

		/// <summary>
		/// Creates a new <see cref="UnitPerformance"/> based on the current state of the <see cref="UnitPerformanceService"/> instance
		/// </summary>
		/// <returns>A new <see cref="UnitPerformance"/></returns>
		private UnitPerformance CreateUnit()
		{
			return new(Fs1, Fs2, Oc, Configuration);
		}

		/// <summary>
		/// Runs a unit performance simulation
		/// </summary>
		internal Result<UnitPerformance> Run(string database)
		{
			// Verify database exists
			if (!File.Exists(database))
			{
				return Result<UnitPerformance>.Failure(new FileNotFoundException($"'{database}' is an invalid file path"));
			}

			// Run performance calculation
			try
			{
				var perf = CreateUnit();
				string fullPath = Path.GetFullPath(database);
				var dao = new PerformanceDAO(new PerformanceSqliteContext(fullPath));
				perf.Run(dao);
				return Result<UnitPerformance>.Success(perf);
			}
			catch (AggregateException ex)
			{
				// Only the first inner exception is reported, so any other failures from parallel
				// work are dropped.
				return Result<UnitPerformance>.Failure(ex.InnerExceptions.First());
			}
			catch (Exception ex)
			{
				return Result<UnitPerformance>.Failure(ex);
			}
		}
	}
}
