/*
 * Turns a model name into a Compressor object. Vapor-injection data is looked up first, and
 * standard definitions are fetched only when none exists; with neither, the lookup fails with an
 * exception. Standard definitions pick a tandem, ten-, twenty- or thirty-term class by usage type
 * and compressor type, with the motor looked up by name and feature string, and an optional
 * initial modulation is applied to whichever compressor results.
 */
namespace QUANOTO.Platform.Performance
{
    using System.Collections.Generic;
    using System.Linq;
    using QUANOTO.FeatureStrings;
    using QUANOTO.Platform.DataAccess;
    using QUANOTO.Platform.Domain;
    using QUANOTO.Platform.Domain.Exceptions;
    using QUANOTO.Platform.Domain.Objects;
    using QUANOTO.Platform.Entity;

    internal class CompressorManager
    {
        /// <summary>
        /// Data access shared by every factory method for compressor, injection and motor lookups.
        /// </summary>
        private readonly PerformanceDAO Dao;

        /// <summary>
        /// Feature string used for motor lookups and in error messages.
        /// </summary>
        private readonly FeatureString Fs;

        private readonly PerformanceConfiguration Configuration;

        internal CompressorManager(FeatureString fs, PerformanceDAO dao, PerformanceConfiguration config)
        {
            Dao = dao;
            Fs = fs;
            Configuration = config;
        }

        /// <summary>
        /// Returns a compressor for the model, preferring injection data, and applies the initial
        /// modulation only when a value is given.
        /// </summary>
        internal Compressor CreateCompressor(string model, double? modulationValueInitial = null)
        {
            List<CompressorDefinition> data = null;

            // Check for VapInjectionComp
            ComplexCompressorInjection injectionCompData = null;         // for vapor injection
            injectionCompData = Dao.GetComplexCompressorInjection(model);

            if (injectionCompData == null)
            {
                // Standard definitions are read only when no injection data matched, so a model
                // present in both is always built as an injection compressor.
                data = Dao.GetCompressorByModel(model);
                
            }

            if (data == null && injectionCompData == null)
            {
                throw new DataNullException($"Could not find compressor definition for {model}.");
            }
            // Create Vapor Injection Compressor
            Compressor comp;
            if (injectionCompData != null)
            {
                comp = CreateCompressorInjection(injectionCompData);
            }
            else
            {
                comp = CreateCompressor(data);
            }
                

            if (modulationValueInitial.HasValue)
            {
                var initial = modulationValueInitial.Value;
                comp.ModulationValueInitial = initial;
                // The initial value is both recorded and applied as the current modulation value.
                comp.SetModulationValue(initial);
            }
            return comp;
        }

        /// <summary>
        /// Added for vapor injection compressor
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private Compressor CreateCompressorInjection(ComplexCompressorInjection data)
        {
            // Load in VI parameters
            MotorDefinition motorData = Dao.GetMotorDefinitionByMotorNameAndFs(data.Cooling.Motor, Fs);

            // The motor is looked up from the cooling entry's motor name and passed to the
            // vapor-or-wet injection compressor.
            return new CompressorVaporOrWetInjection(data, motorData, Configuration);
        }

        /// <summary>
        /// Rejects null or empty lists, builds a tandem when records mix serial and parallel usage,
        /// and otherwise chooses a class from the first record's compressor type.
        /// </summary>
        internal Compressor CreateCompressor(List<CompressorDefinition> data)
        {
            if (data == null)
            {
                throw new DataNullException($"Received null compressor data for {Fs.FullFeatureString}");
            }
            if (data.Count == 0)
            {
                throw new DataNullException($"Received 0 compressor records for {Fs.FullFeatureString}");
            }
            Compressor comp;

            if ((data.Any(c => c.CompressorUsageType == CompressorUsageType.Serial)) && (data.Any(c => c.CompressorUsageType == CompressorUsageType.Parallel)))
            {
                comp = new CompressorTandem(data, Fs, Dao, Configuration);
            }
            else
            {
                var firstData = data.First();
                MotorDefinition motorData = Dao.GetMotorDefinitionByMotorNameAndFs(firstData.Motor, Fs);

                // Only TwoStep may come with several records; e.g. a Ten-type model with 2 records
                // throws here.
                if (firstData.CompressorType != CompressorType.TwoStep && data.Count != 1)
                {
                    throw new DataExcessException($"{firstData.Model} of type {firstData.CompressorType} is expected to have 1 record but has {data.Count}.");
                }

                switch (firstData.CompressorType)
                {
                    case CompressorType.Ten:
                        comp = new CompressorTenTerm(firstData, motorData, Configuration);
                        break;
                    case CompressorType.TwoStep:
                        // TwoStep passes the whole record list to the ten-term compressor, while
                        // the other types use only the first record.
                        comp = new CompressorTenTerm(data, motorData, Configuration);
                        break;
                    // VaporInjectionVariableSpeed is built as a plain twenty-term compressor.
                    case CompressorType.VaporInjectionVariableSpeed:
                    case CompressorType.Twenty:
                        comp = new CompressorTwentyTerm(firstData, motorData, Configuration);
                        break;
                    case CompressorType.VITFVFD:
                        comp = new CompressorTwentyTermInjectionOn(firstData, motorData, Configuration);
                        break;
                    case CompressorType.TiltFlo:
                        comp = new CompressorThirtyTerm(firstData, motorData, Configuration);
                        break;
                    // Scroll and any unlisted type throw.
                    case CompressorType.Scroll:
                    default:
                        throw new System.NotImplementedException();
                }
            }
            return comp;
        }

        /// <summary>
        /// Builds from a single definition with a motor supplied by the caller; TwoStep definitions
        /// are rejected with a PlatformException before the switch.
        /// </summary>
        internal Compressor CreateCompressor(CompressorDefinition data, MotorDefinition motor)
        {
            if (data.CompressorType == CompressorType.TwoStep)
            {
                throw new PlatformException($"Two Step compressors currently not handled for Vapor Injection Compressors. Error on model {data.Model}");
            }
            switch (data.CompressorType)
            {
                case CompressorType.Ten:
                    return new CompressorTenTerm(data, motor, Configuration);
                case CompressorType.TwoStep:
                    return new CompressorTenTerm(data, motor, Configuration);
                case CompressorType.VaporInjectionVariableSpeed:
                case CompressorType.Twenty:
                    return new CompressorTwentyTerm(data, motor, Configuration);
                case CompressorType.VITFVFD:
                    return new CompressorTwentyTermInjectionOn(data, motor, Configuration);
                case CompressorType.TiltFlo:
                    return new CompressorThirtyTerm(data, motor, Configuration);
                case CompressorType.Scroll:
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
