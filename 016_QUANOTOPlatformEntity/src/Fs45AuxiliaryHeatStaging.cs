/*
 * Read-only holder for one auxiliary-heat staging option: a compressor-staging feature code and
 * value, an optional key taken from compressorStaging, and a stage count.
 */
namespace QUANOTO.Platform.Entity;

internal sealed class Fs45AuxiliaryHeatStaging(string compressorStagingFeatureCode, string compressorStagingFeatureValue, string? compressorStaging, int stages)
{
    internal readonly string CompressorStagingFeatureCode = compressorStagingFeatureCode;
    internal readonly string CompressorStagingFeatureValue = compressorStagingFeatureValue;
    internal readonly string? CompressorStagingKey = compressorStaging;
    internal readonly int Stages = stages;
}
