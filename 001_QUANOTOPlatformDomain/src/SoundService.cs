/*
 * Holds sound results for three openings plus a report; it has no exception slot.
 */
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;

namespace QUANOTO.Platform.Domain {

	internal class SoundServiceResult {
		internal SoundPoint OpeningSoundDischarge;
		internal SoundPoint OpeningSoundReturn;
		internal SoundPoint OpeningSoundOutside;
		internal OutputReport Report;
	}
}
