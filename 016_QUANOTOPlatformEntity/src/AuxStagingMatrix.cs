/*
 * Holds four strings that pair a compressor staging feature code and value with a compressor
 * staging key and an aux staging key.
 */
namespace QUANOTO.Platform.Entity
{
    public sealed class AuxStagingMatrix
    {
        /// <summary>
        /// Leaves all four properties null until they are set individually.
        /// </summary>
        public AuxStagingMatrix()
        {

        }

        public AuxStagingMatrix(string compressorStagingFeatureCode, string compressorStagingFeatureValue, string compressorStaging, string auxStaging)
        {
            CompressorStagingFeatureCode = compressorStagingFeatureCode;
            CompressorStagingFeatureValue = compressorStagingFeatureValue;
            // The compressorStaging and auxStaging arguments are stored in the properties ending
            // in Key.
            CompressorStagingKey = compressorStaging;
            AuxStagingKey = auxStaging;
        }

        public string CompressorStagingFeatureCode { get; set; }

        public string CompressorStagingFeatureValue { get; set; }

        public string CompressorStagingKey { get; set; }

        public string AuxStagingKey { get; set; }
    }
}
