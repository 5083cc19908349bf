/*
 * Models an energy recovery heat exchanger and holds the state it shares with its engine-specific
 * subclasses. The constructor copies ratings from a HeatExchangerHeatWheel record, raises the
 * minimum airflow by 10 percent and maps the record's engine name to an engine type and an
 * exchanger type. Callers set both entering air points, plus AirflowSupplyTarget_scfm for the AirX
 * subclass, and then call CalculatePerformance. That method picks the on or off path from the mode
 * flags, and the subclass fills in the leaving points, capacities, pressure drops and
 * effectiveness values. RunPostComponentPerformanceValidation then passes the whole object to
 * ValidationService.
 */
using System;
using System.Collections.Generic;

using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;

using AirXDLL;

using S = QUANOTO.Platform.Domain.Domain;

namespace QUANOTO.Platform.Performance
{
    /*
     * Defines the expected functionality of an energy recovery heat exchanger
     * 
     * @since 25.31
     */
    abstract class EnergyRecoveryHeatExchanger : IHeatExchanger, IComponent
    {
        /// <summary>
        /// Number of identical exchangers. The constructor accepts 1 or 2 (only 1 for EvroNix), and
        /// the AirX subclass divides flows by it per wheel and multiplies the results back.
        /// </summary>
        internal readonly int Quantity;
        internal readonly EnergyRecoveryType Type;
        internal readonly bool HasPurge;
        /// <summary>
        /// Zero whenever HasPurge is false, even if the record carries an angle; a purge record
        /// with no angle also gives zero.
        /// </summary>
        internal readonly double PurgeAngle_deg;

        internal readonly double AirflowRated_scfm;
        /// <summary>
        /// Holds the record minimum after the constructor's 10 percent raise, so every later
        /// minimum check and clamp uses the raised value.
        /// </summary>
        internal readonly double AirflowMin_scfm;
        internal readonly double AirflowMax_scfm;
        internal readonly double AirflowMaxBypass_scfm;

        internal const double SafetyFactor_percent = 10;
        internal FeatureString FeatureString;
        internal PerformanceConfiguration Config;

        /// <summary>
        /// Directory of the executing assembly, ending in a separator and set once by the static
        /// constructor; the AirX subclass passes it to its engine as ConfigFileLocation.
        /// </summary>
        protected static string AssemblyDirectoryPath;

        #region Settable Inputs

        public string Model { get; set; }

        #endregion

        #region Settable Runtime Fields

        /// <summary>
        /// Total supply airflow that the AirX search solves for. It must hold a value before the
        /// AirX on path runs, because the search reads .Value, which throws when the property is
        /// null.
        /// </summary>
        internal double? AirflowSupplyTarget_scfm { get; set; }
        /// <summary>
        /// Net flows are totals across all exchangers. Once set, the AirX CreateInputs starts its
        /// engine flows from them instead of from the entering flow rates.
        /// </summary>
        internal double? AirflowAirStream1Net_scfm { get; private protected set; }
        internal double? AirflowAirStream1Net_acfm { get; private protected set; }
        internal double? AirflowAirStream2Net_scfm { get; private protected set; }
        internal double? AirflowAirStream2Net_acfm { get; private protected set; }

        #endregion

        #region Settable Outputs

        /// <summary>
        /// Totals across Quantity exchangers. In the AirX subclass, sensible capacity is never
        /// negative and latent capacity carries a sign that depends on the humidity direction.
        /// </summary>
        public double CapacityTotal_btuHOUR { get; private protected set; }
        public double CapacitySensible_btuHOUR { get; private protected set; }
        public double CapacityLatent_btuHOUR { get; private protected set; }
        /// <summary>
        /// Defrost capacities stay zero unless the AirX on path meets its defrost condition.
        /// </summary>
        internal double CapacityTotalDefrost_btuHOUR { get; private protected set; }
        internal double CapacitySensibleDefrost_btuHOUR { get; private protected set; }
        internal double CapacityLatentDefrost_btuHOUR { get; private protected set; }

        /// <summary>
        /// Stream 1 feeds the AirX engine's outdoor and fresh-flow slots and stream 2 its indoor
        /// and outlet-flow slots; both entering points must be set before CalculatePerformance
        /// runs.
        /// </summary>
        internal AirStreamPoint AirStream1Entering { get; set; }
        internal AirStreamPoint AirStream1Leaving { get; private protected set; }
        internal AirStreamPoint AirStream1LeavingDefrost { get; set; }
        internal AirStreamPoint AirStream2Entering { get; set; }
        internal AirStreamPoint AirStream2Leaving { get; private protected set; }
        internal AirStreamPoint AirStream2LeavingDefrost { get; set; }

        internal double PressureDropAirSide1_inwg { get; private protected set; }
        internal double PressureDropAirSide2_inwg { get; private protected set; }

        internal double EffectivenessTotal { get; private protected set; }
        internal double EffectivenessSensible { get; private protected set; }
        internal double EffectivenessLatent { get; private protected set; }

        internal double EATR { get; private protected set; }
        internal double OACF { get; private protected set; }

        internal string DesignConsiderationText { get; private protected set; }
        /// <summary>
        /// Getter-only with no initializer, so it is null unless a subclass overrides it.
        /// </summary>
        internal virtual string SoftwareVersion { get; }

        #endregion

        internal readonly EnergyRecoveryEngineType EngineType;
        internal readonly EnergyRecoveryExchangerType ExchangerType;

        // Settable per calculatePerformance()
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; internal set; }
        /// <summary>
        /// True when ActiveModesOfOperation contains the flags of OperatingMode, so the result
        /// depends on OperatingMode being assigned first.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        static EnergyRecoveryHeatExchanger()
        {
            // CodeBase is a file URI; its path is unescaped so that escaped characters, such as
            // spaces in folder names, become literal before the directory is taken.
            var uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            var path = Uri.UnescapeDataString(uri.Path);
            AssemblyDirectoryPath = System.IO.Path.GetDirectoryName(path) + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Throws NotImplementedException for an Undefined type, an unknown engine name or a
        /// quantity outside 1 to 2, so a constructed instance always has one of the two engine
        /// types.
        /// </summary>
        protected EnergyRecoveryHeatExchanger(HeatExchangerHeatWheel data, EnergyRecoveryType type, FeatureString fs)
        {
            if (type == EnergyRecoveryType.Undefined)
            {
                throw new NotImplementedException();
            }

            FeatureString = fs;

            Model = data.Name;

            Quantity = data.Quantity;
            Type = type;
            HasPurge = data.HasPurge;

            PurgeAngle_deg = HasPurge ? data.PurgeAngle_deg.GetValueOrDefault() : 0;

            // A missing rated airflow becomes 0.
            AirflowRated_scfm = data.RatedAirflow_cfm.GetValueOrDefault();
            AirflowMin_scfm = data.MinAirflow_cfm;
            AirflowMax_scfm = data.MaxAirflow_cfm;
            AirflowMaxBypass_scfm = data.MaxBypassAirflow_cfm;

            // Raises the minimum by 10 percent and rounds the result; for example, a record
            // minimum of 500 becomes 550.
            AirflowMin_scfm = Math.Round(AirflowMin_scfm * 1.1);

            // The engine name decides both EngineType and ExchangerType. Matching is exact and
            // case-sensitive, and any other string throws.
            switch (data.CalculationEngineType)
            {
                case "AirX":
                    EngineType = EnergyRecoveryEngineType.AirX;
                    ExchangerType = EnergyRecoveryExchangerType.HeatWheel;
                    break;
                case "EvroNix":
                    EngineType = EnergyRecoveryEngineType.EvroNix;
                    ExchangerType = EnergyRecoveryExchangerType.HeatPlateCounterFlow;
                    break;
                default:
                    throw new NotImplementedException("'" + data.CalculationEngineType + "' is an invalid energy recovery engine type");
            }

            // Quantity is limited to 1 or 2 for every engine, so the AirX check below can never
            // trigger; the plate check further limits EvroNix to 1.
            if (Quantity < 1 || Quantity > 2)
            {
                throw new NotImplementedException("Received invalid energy recovery heat exchanger quantity");
            }

            if (EngineType == EnergyRecoveryEngineType.AirX && Quantity > 2)
            {
                throw new NotImplementedException("Airxchange does not support more than 2 heat wheels.");
            }

            if (EngineType == EnergyRecoveryEngineType.EvroNix && Quantity > 1)
            {
                throw new NotImplementedException("Airxchange does not support more than 1 fixed plate.");
            }
        }

        public void CalculatePerformance(UnitOperationMode mode)
        {
            // OperatingMode is assigned before the branch because IsComponentActive reads it.
            OperatingMode = mode;

            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        protected abstract void CalculatePerformanceComponentOn();
        protected abstract void CalculatePerformanceComponentOff();

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Returns a new empty list, so this component adds no pre-performance findings.
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Passes this object itself, so the validator sees whatever outputs the last
            // CalculatePerformance call left.
            return ValidationService.PostComponentPerformanceValidateEnergyRecovery(this);
        }
        /// <summary>
        /// Returns the outside airflow needed for the given supply target; the AirX version also
        /// changes OperatingMode, AirflowSupplyTarget_scfm and the net flow state as side effects.
        /// </summary>
        internal abstract double CalculateRequiredOutsideAir(UnitOperationMode mode, double supplyAirflow_scfm);
    }
}
