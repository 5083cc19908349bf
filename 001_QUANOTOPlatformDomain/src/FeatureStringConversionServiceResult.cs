using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Server.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Calcs;
using System.Collections.Generic;
using QUANOTO.Platform.Engineering.Objects;

namespace QUANOTO.Platform.Domain {
	/// <summary>
	/// Holds input and converted feature strings with their masks, the bucket lists on each side,
	/// and each conversion step. Errors come through the inherited Exception.
	/// </summary>
	internal class FeatureStringConversionServiceResult : PlatformResult {
		internal string InputFeatureString;
		internal string InputFeatureStringMask;
		internal string ConvertedFeatureString;
		internal string ConvertedFeatureStringMask;
		internal List<FeatureStringConversionBucket> InputBuckets;
		internal List<FeatureStringConversionBucket> OutputBuckets;
		internal List<FeatureStringConversionBucket> OutputMaskBuckets;
		internal List<FeatureStringConversionOutput> Conversions;
		internal string Workbook;
	}
}
