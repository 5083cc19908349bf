/*
 * Containers for compressor data grouped under a model name. CompressorData can hold a vapor
 * injection set, a tandem, a staged list or a single compressor, and each Has flag tests one of
 * them for null. Tandem and vapor injection data take their model names from the objects they
 * wrap.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Entity
{
    internal sealed class CompressorData
    {
        internal readonly string Model;

        internal CompressorVaporInjectionData VaporInjection;
        internal CompressorTandemData Tandem;
        internal List<CompressorDefinition> Staged;
        internal CompressorDefinition Compressor;

        internal bool HasVaporInjection => VaporInjection != null;
        internal bool HasTandem => Tandem != null;
        internal bool HasStaged => Staged != null;
        internal bool HasCompressor => Compressor != null;
        /// <summary>
        /// False only when all four members are null.
        /// </summary>
        internal bool HasData => HasVaporInjection || HasTandem || HasStaged || HasCompressor;

        internal CompressorData(string model)
        {
            Model = model;
        }
    }

    internal sealed class CompressorTandemData
    {
        internal readonly string Model;
        internal readonly List<CompressorDefinition> Compressor1;
        internal readonly List<CompressorDefinition> Compressor2;

        internal CompressorTandemData(CompressorTandem tandem, List<CompressorDefinition> comp1, List<CompressorDefinition> comp2)
        {
            // Takes the model name from the tandem's combined models; a null tandem throws.
            Model = tandem.CombinedModels;
            Compressor1 = comp1;
            Compressor2 = comp2;
        }
    }

    internal sealed class CompressorVaporInjectionData
    {
        internal CompressorInjectionModels Models;

        /// <summary>
        /// Computed from Models on every read, so it throws while Models is null; ToString below
        /// relies on it.
        /// </summary>
        internal string Model => Models.CombinedModel; 

        internal List<CompressorDefinition> Cooling;
        internal List<CompressorDefinition> Heating;
        internal CompressorDefinition HeatingInjection;

        internal CompressorInjection VaporInjection;

        internal CompressorInjection WetInjection;

        internal MotorDefinition Motor;

        public override string ToString()
        {
            return Model;
        }
    }
}
