/*
 * Base result that records an exception instead of throwing it.
 */
using System;

namespace QUANOTO.Platform.Domain {
	public class PlatformResult {
		public Exception Exception { get; internal set; }

		public bool HasException => Exception is not null;
	}
}
