/*
 * Builds performance-model compressors from stored compressor data. It looks the data up by model
 * through the DAO and feature string, or accepts it directly. It then picks a builder by data
 * kind, checked in a fixed priority: vapor injection, tandem, staged list, single definition. The
 * vapor-injection and tandem builders reuse the single and list builders for their parts. An
 * optional initial modulation value is applied last, to whatever compressor was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance {
    internal class CompressorService {

        /// <summary>
        /// Format string whose {0} slot receives the cooling compressor's Type when an injection
        /// mode cannot be matched to it.
        /// </summary>
        internal const string WrongVaporInjectionCompressorTypeFmt = "Received unknown/invalid cooling-mode vapor injection compressor type ({0}). Valid types are 20-term variable speed or 2-step (multiple 10-term coefficients).";
        private readonly FeatureString Fs;
        private readonly PerformanceConfiguration Configuration;
        private readonly PerformanceDAO Dao;

        /// <summary>
        /// Takes only the configuration, leaving the feature string and DAO unset, so
        /// CreateCompressor(string, ...) needs the other constructor.
        /// </summary>
        internal CompressorService(PerformanceConfiguration config) {
            this.Configuration = config;
        }

        /// <summary>
        /// Only the DAO is checked for null; the feature string is passed through as given to the
        /// DAO lookup and to exceptions.
        /// </summary>
        internal CompressorService(FeatureString fs, PerformanceDAO dao, PerformanceConfiguration config) {
            if (dao is null) {
                throw new ArgumentNullException(nameof(dao), "dao cannot be null");
            }
            this.Fs = fs;
            this.Configuration = config;
            this.Dao = dao;
        }

        /// <summary>
        /// A null result and a result whose HasData is false both end in DataNullException, with
        /// the model name escaped into the message.
        /// </summary>
        internal Compressor CreateCompressor(string model, double? modulationInitial = null) {
            var data = this.Dao.GetCompressorData(this.Fs, model);
            if (data is null || !data.HasData) {
                throw new DataNullException(this.Fs, "Could not find compressor data for " + ExceptionHelper.EscapeEngineeringTerm(model) + ".");
            }
            return this.CreateCompressor(data, modulationInitial);
        }

        /// <summary>
        /// The checks run in a fixed order, so data that reports more than one kind is built as the
        /// first kind matched; data with no kind throws NotImplementedException.
        /// </summary>
        internal Compressor CreateCompressor(CompressorData data, double? modulationInitial = null) {
            Compressor compressor;

            if (data.HasVaporInjection) {
                compressor = this.CreateCompressorVaporInjection(data.VaporInjection);
            }
            else if (data.HasTandem) {
                compressor = this.CreateCompressorTandem(data.Tandem);
            }
            else if (data.HasStaged) {
                compressor = this.CreateCompressorMultiStage(data.Staged);
            }
            else if (data.HasCompressor) {
                compressor = this.CreateCompressor(data.Compressor);
            }
            else {
                throw new NotImplementedException("Received unknown/invalid compressor data.");
            }
            // Applied after construction, so it replaces the default each compressor class sets in
            // its constructor. For a tandem, both calls reach the two inner compressors through
            // the tandem's overrides.
            if (modulationInitial is not null) {
                double mod = (double)modulationInitial;
                compressor.ModulationValueInitial = mod;
                compressor.SetModulationValue(mod);
            }
            return compressor;
        }

        /// <summary>
        /// Maps a single definition's CompressorType to its concrete class; twoStep and any other
        /// unlisted type fall to the default and throw.
        /// </summary>
        private Compressor CreateCompressor(CompressorDefinition data) {
            switch (data.CompressorType) {
                case CompressorType.TenTerm:
                    return new CompressorTenTerm(data, this.Configuration);

                // Both type values share one class.
                case CompressorType.twentyTerm:
                case CompressorType.variableSpeed:
                    return new CompressorTwentyTerm(data, this.Configuration);

                case CompressorType.TenTermInjectionOn:
                    return new CompressorTenTermInjectionOn(data, this.Configuration);

                case CompressorType.TwentyTermInjectionOn:
                    return new CompressorTwentyTermInjectionOn(data, this.Configuration);

                case CompressorType.ThirtyTerm:
                    return new CompressorThirtyTerm(data, this.Configuration);

                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(CompressorType)} ({data.CompressorType}).");
            }
        }

        /// <summary>
        /// Exactly one definition gives a single compressor. Any other count, including zero, goes
        /// to the multi-stage builder, whose loader throws DataNullException on an empty list.
        /// </summary>
        private Compressor CreateCompressor(List<CompressorDefinition> data) {
            if (data.Count != 1) {
                return this.CreateCompressorMultiStage(data);
            }
            return this.CreateCompressor(data.First());
        }

        /// <summary>
        /// The list constructor of CompressorTenTerm sets Type to twoStep, which the
        /// vapor-injection builder relies on when choosing an injection mode.
        /// </summary>
        private CompressorTenTerm CreateCompressorMultiStage(List<CompressorDefinition> data) {
            return new CompressorTenTerm(data, this.Configuration);
        }

        /// <summary>
        /// Each side of the tandem is built on its own from a definition list, so either side may
        /// itself be multi-stage.
        /// </summary>
        private CompressorTandem CreateCompressorTandem(CompressorTandemData data) {
            var comp1 = CreateCompressor(data.Compressor1);
            var comp2 = CreateCompressor(data.Compressor2);
            return new CompressorTandem(data.Model, comp1, comp2, this.Configuration);
        }

        /// <summary>
        /// The injection mode class depends on the cooling compressor's Type. A cooling list with
        /// more than one definition is built as a twoStep CompressorTenTerm, so it pairs with the
        /// two-step mode.
        /// </summary>
        private CompressorVaporInjection CreateCompressorVaporInjection(CompressorVaporInjectionData data) {
            var cooling = this.CreateCompressor(data.Cooling);
            var heating = this.CreateCompressor(data.Heating);
            Compressor injectHeating = null;
            CompressorVaporInjectionMode injectVapor = null;
            CompressorVaporInjectionMode injectWet = null;

            if (data.HeatingInjection is not null) {
                injectHeating = this.CreateCompressor(data.HeatingInjection);
            }
            // Vapor and wet injection follow the same type rule and fail with the same message
            // when the cooling Type is neither variableSpeed nor twoStep.
            if (data.VaporInjection is not null) {
                if (cooling.Type == CompressorType.variableSpeed) {
                    injectVapor = new CompressorVaporInjectionMode_VariableSpeed(data.VaporInjection, this.Configuration);
                }
                else if (cooling.Type == CompressorType.twoStep) {
                    injectVapor = new CompressorVaporInjectionMode_TwoStep(data.VaporInjection, this.Configuration);
                }
                else {
                    throw new NotImplementedException(string.Format(WrongVaporInjectionCompressorTypeFmt, cooling.Type));
                }
            }
            if (data.WetInjection is not null) {
                if (cooling.Type == CompressorType.variableSpeed) {
                    injectWet = new CompressorVaporInjectionMode_VariableSpeed(data.WetInjection, this.Configuration);
                }
                else if (cooling.Type == CompressorType.twoStep) {
                    injectWet = new CompressorVaporInjectionMode_TwoStep(data.WetInjection, this.Configuration);
                }
                else {
                    throw new NotImplementedException(string.Format(WrongVaporInjectionCompressorTypeFmt, cooling.Type));
                }
            }
            // At least one of heating injection, vapor injection or wet injection must be present;
            // heating and cooling alone are not enough.
            if (injectHeating is null && injectVapor is null && injectWet is null) {
                throw new DataNullException("Missing data to create vapor injection compressor. Manufacturer's coefficients (CompressorInjectionCoefficients) or lab coefficients (CompressorInjectionModels) are required");
            }
            return new CompressorVaporInjection(data.Model, cooling, heating, injectHeating, injectVapor, injectWet, this.Configuration);
        }

    }
}
