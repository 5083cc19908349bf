/*
 * Wraps a list of nameplate calculations and exposes the nameplates they produced.
 */
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Domain {
	internal class NameplateServiceResult : PlatformResult {
		internal List<NameplateCalculation> Calculations { get; set; }

		internal bool HasNameplates => Calculations?.Count > 0;
		/// <summary>
		/// Builds a new list on each access, and returns an empty list when Calculations is null or
		/// empty.
		/// </summary>
		internal List<Nameplate> Nameplates => HasNameplates ? [.. Calculations.Select(c => c.Nameplate)] : [];
	}
}
