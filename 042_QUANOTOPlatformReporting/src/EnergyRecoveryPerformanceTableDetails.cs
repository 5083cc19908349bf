/*
 * Sorts performance rows into three tables, capacity, effectiveness and ratio; no list is created
 * here, so each stays null until assigned.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
	public class EnergyRecoveryPerformanceTableDetails
	{
		public List<EnergyRecoveryPerformanceTableDetail> Capacity { get; set; }
		public List<EnergyRecoveryPerformanceTableDetail> Effectiveness { get; set; }
		public List<EnergyRecoveryPerformanceTableDetail> Ratio { get; set; }
	}
}
