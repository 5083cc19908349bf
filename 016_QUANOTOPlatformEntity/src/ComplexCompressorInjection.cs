/*
 * Groups an injection compressor's model names, its cooling definition, its heating definitions
 * with injection off and on, and its vapor and wet injection data.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Entity
{
    public sealed class ComplexCompressorInjection
    {
        public CompressorInjectionModels Models;
        public CompressorDefinition Cooling;
        public CompressorDefinition HeatingInjectionOff, HeatingInjectionOn;
        public CompressorInjection VaporInjection;
        public CompressorInjection WetInjection;

        /// <summary>
        /// Shows the combined model name; throws if Models is unset.
        /// </summary>
        public override string ToString()
        {
            return Models.CombinedModel;
        }
    }
}
