/*
 * Holds loaded resource bytes; Contents starts as an empty array, not null.
 */
using Microsoft.Extensions.Logging;
using System;

namespace QUANOTO.Platform.Domain {
	internal class ResourceLoaderResult : PlatformResult {
		/// <summary>
		/// False for both null and zero-length Contents.
		/// </summary>
		internal bool HasContents => Contents is not null && Contents.Length > 0;
		internal byte[] Contents { get; set; } = Array.Empty<byte>();
	}
}
