/*
 * Collects one EnergyRecoveryRatingModeDetail per air stream, mixed, supply, outside, return,
 * exhaust, space and ventilator, under a rating mode fixed at construction.
 */
namespace QUANOTO.Platform.Reporting
{
	public class EnergyRecoveryRatingModeDetails
	{
		internal readonly EnergyRecoveryRatingMode Mode;
		public EnergyRecoveryRatingModeDetail MixedAir { get; set; }
		public EnergyRecoveryRatingModeDetail SupplyAir { get; set; }
		public EnergyRecoveryRatingModeDetail OutsideAir { get; set; }
		public EnergyRecoveryRatingModeDetail ReturnAir { get; set; }
		public EnergyRecoveryRatingModeDetail ExhaustAir { get; set; }
		public EnergyRecoveryRatingModeDetail SpaceAir { get; set; }
		public EnergyRecoveryRatingModeDetail Ventilator { get; set; }

		/// <summary>
		/// Leaves Mode at its default; only the internal constructor sets it, and readonly keeps it
		/// from changing later.
		/// </summary>
		public EnergyRecoveryRatingModeDetails() { }
		internal EnergyRecoveryRatingModeDetails(EnergyRecoveryRatingMode mode) { Mode = mode; }
	}
}
