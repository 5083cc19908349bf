using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Server.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Logging;
using Calcs;
using Calcs.Extension;
using QUANOTO.Platform.Engineering.Extensions;

namespace QUANOTO.Platform.Domain {
	/// <summary>
	/// One sound level for each of the eight octave bands, from 63 Hz to 8000 Hz. The bands are
	/// positional, so constructor argument order matters.
	/// </summary>
	internal record struct SoundPoint(double OctaveBand63Hz, double OctaveBand125Hz, double OctaveBand250Hz, double OctaveBand500Hz, double OctaveBand1000Hz, double OctaveBand2000Hz, double OctaveBand4000Hz, double OctaveBand8000Hz);

	/// <summary>
	/// Holds one spectrum each for the discharge, return and outside openings, plus the report.
	/// This type does not derive from PlatformResult, so it has no Exception.
	/// </summary>
	internal class SoundServiceResult {
		internal SoundPoint OpeningSoundDischarge;
		internal SoundPoint OpeningSoundReturn;
		internal SoundPoint OpeningSoundOutside;
		internal OutputReport Report;
	}
}
