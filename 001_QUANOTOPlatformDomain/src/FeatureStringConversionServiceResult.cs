/*
 * Carries one feature-string conversion's input and converted strings with their masks, the bucket
 * lists built around them, per-conversion outputs and a workbook string, alongside
 * PlatformResult's exception slot.
 */
using QUANOTO.Platform.Domain.Objects;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain {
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
