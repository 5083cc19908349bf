/*
 * Holds filter rows for each filter position: outside air, the energy recovery outside and exhaust
 * streams, and mixed air and final stages, each split into pre and main lists, with flags telling
 * which positions have rows.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
	public class UnitAirFilterDetails()
	{
		public List<ReportGenericDetail1> OutsideAir { get; set; }
		public List<ReportGenericDetail1> EnergyRecoveryOutsideAir { get; set; }
		public List<ReportGenericDetail1> EnergyRecoveryExhaustAir { get; set; }
		public List<ReportGenericDetail1> MixedAirPre { get; set; }
		public List<ReportGenericDetail1> MixedAirMain { get; set; }
		public List<ReportGenericDetail1> FinalPre { get; set; }
		public List<ReportGenericDetail1> FinalMain { get; set; }
		/// <summary>
		/// A null list and an empty one both give false.
		/// </summary>
		public bool HasOutsideAir => OutsideAir?.Count > 0;
		public bool HasEnergyRecoveryOutsideAir => EnergyRecoveryOutsideAir?.Count > 0;
		public bool HasEnergyRecoveryExhaustAir => EnergyRecoveryExhaustAir?.Count > 0;
		/// <summary>
		/// True when either the pre or the main list has rows, so the section shows even if only
		/// one is filled.
		/// </summary>
		public bool HasMixedAir => HasMixedAirPre || HasMixedAirMain;
		public bool HasMixedAirPre => MixedAirPre?.Count > 0;
		public bool HasMixedAirMain => MixedAirMain?.Count > 0;
		public bool HasFinal => HasFinalPre || HasFinalMain;
		public bool HasFinalPre => FinalPre?.Count > 0;
		public bool HasFinalMain => FinalMain?.Count > 0;
	}
}
