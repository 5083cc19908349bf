/*
 * Returns the cooling and heating mixed-air points from a mixed-air calculation, together with
 * their validation results.
 */
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain {
	public class MixedAirCalculationResult : PlatformResult {
		public AirStreamPointInput CoolingMixedAir { get; internal set; }
		public AirStreamPointInput HeatingMixedAir { get; internal set; }
		public ValidationGroup Validations { get; internal set; }

		/// <summary>
		/// False when Validations is null; only an overall Fail counts, so lesser results leave
		/// this false.
		/// </summary>
		public bool HasValidationFailures => Validations is not null && Validations.HighestValidationResult == ValidationEnum.Fail;
	}
}
