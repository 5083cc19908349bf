using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Base for the Airxchange wheel and plate calculators. The constructor checks the equipment
    /// data, and CalculatePerformance picks the on or off calculation from the operating mode.
    /// </summary>
    internal abstract class EnergyRecoveryVentilator : IHeatExchanger, IComponent
    {
        public string Model { get; set; }
        internal readonly int Quantity;
        internal readonly EnergyRecoveryType Type;
        internal readonly EnergyRecoveryEngineType EngineType;
        internal readonly EnergyRecoveryVentilatorType ExchangerType;

        internal readonly bool HasPurge;
        internal readonly double PurgeAngle_deg;

        internal FeatureString FeatureString;
        internal PerformanceConfiguration Config;

        #region Airflow

        internal readonly double AirflowRated_scfm;
        internal readonly double AirflowMin_scfm;
        /// <summary>
        /// Unlike the other airflow limits this one is not readonly, so it can change after
        /// construction.
        /// </summary>
        internal double AirflowMax_scfm;
        internal readonly double AirflowMaxBypass_scfm;

        /// <summary>
        /// The percentage of faceArea to reduce the calculated airflow based on the "AirXchange guidelines on sizing and finding performance" document
        /// </summary>
        internal const double SafetyFactor_percent = 10;

        internal double? Station2Target_scfm { get; set; }

        /// <summary>
        /// cfm for air stream 1
        /// </summary>
        internal double? AirflowAirStream1Net_scfm { get; private protected set; }

        /// <summary>
        /// cfm for air stream 1
        /// </summary>
        internal double? AirflowAirStream1Net_acfm { get; private protected set; }

        /// <summary>
        /// cfm for air stream 2
        /// </summary>
        internal double? AirflowAirStream2Net_scfm { get; private protected set; }
        /// <summary>
        /// cfm for air stream 2
        /// </summary>
        internal double? AirflowAirStream2Net_acfm { get; private protected set; }

        #endregion Airflow

        #region Calculated Values

        /// <summary>
        /// The total energy recovery capacity of the heat exchanger
        /// </summary>
        public double CapacityTotal_btuHOUR { get; private protected set; }

        /// <summary>
        /// The sensible energy recovery capacity of the heat exchanger
        /// </summary>
        public double CapacitySensible_btuHOUR { get; private protected set; }

        /// <summary>
        /// The latent energy recovery capacity of the heat exchanger
        /// </summary>
        public double CapacityLatent_btuHOUR { get; private protected set; }

        /// <summary>
        /// Heat exchanger total capacity while in defrost
        /// </summary>
        internal double CapacityTotalDefrost_btuHOUR { get; private protected set; }

        /// <summary>
        /// Heat exchanger sensible capacity while in defrost
        /// </summary>
        internal double CapacitySensibleDefrost_btuHOUR { get; private protected set; }

        /// <summary>
        /// Heat exchanger latent capacity while in defrost
        /// </summary>
        internal double CapacityLatentDefrost_btuHOUR { get; private protected set; }

        #endregion Calculated Values

        #region Air Streams

        internal AirStreamPoint AirStream1Entering { get; set; }
        internal AirStreamPoint AirStream1Leaving { get; private protected set; }
        /// <summary>
        /// Also known as "Outdoor Coil Air Entering" in AirXchange UI
        /// </summary>
        internal AirStreamPoint AirStream1LeavingDefrost { get; set; }

        internal AirStreamPoint AirStream2Entering { get; set; }
        internal AirStreamPoint AirStream2Leaving { get; private protected set; }

        /// <summary>
        /// Also known as "Outdoor Coil Air Entering" in AirXchange UI
        /// </summary>
        internal AirStreamPoint AirStream2LeavingDefrost { get; set; }

        #endregion Air Streams

        #region Pressure Drops

        internal double PressureDropAirSide1_inwg { get; private protected set; }

        internal double PressureDropAirSide2_inwg { get; private protected set; }

        #endregion Pressure Drops

        #region Recovery Ratios/Calculated Values

        internal double EffectivenessTotal { get; private protected set; }
        internal double EffectivenessSensible { get; private protected set; }
        internal double EffectivenessLatent { get; private protected set; }

        /// <summary>
        /// + = Energy Recovery ratio + = [XRAHE1014] + = [XRAHE1015] + = [XRAHE1016] + =
        /// </summary>
        internal double EnthalpyRecoveryRatio { get; private protected set; }

        /// <summary>
        /// + = SensibleEnergyRecoveryRatio + = [XRAHE1012] + = [XRAHE1013] + = [XRAHE1017] +
        /// </summary>
        internal double SensibleEnergyRecoveryRatio { get; private protected set; }

        /// <summary>
        /// + = Exhaust Air Transfer Ratio + = [XRAHE1038] + = [XRAHE1039] + = [XRAHE1041] +
        /// </summary>
        internal double EATR { get; private protected set; }

        /// <summary>
        /// + = Outside Air Correction Factor + = [XRAHE1040] + = [XRAHE1042] + = [XRAHE1043] +
        /// </summary>
        internal double OACF { get; private protected set; }

        #endregion Recovery Ratios/Calculated Values

        internal string DesignConsiderationText { get; private protected set; }
        internal virtual string SoftwareVersion { get; }

        /// <summary>
        /// BootStrap Only!
        /// OperatingMode (below) is a product of ActiveModesOfOperation and Unit active mode
        /// NOTE - Please contact a Software Developer before modifying this value
        /// Determines when/how a component should be evaluated during BootStrap.
        /// Used the componenent's UnitOperationMode should be evaluated
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }

        /// <summary>
        /// NOTE - Please contact a Software Developer before modifying this value
        /// At bootstrap, provides additional information on when this component
        /// should be evaluated. Also can be set via "CalculatePerformance"
        /// NOTE - We do not perform intersection of ActiveModesOfOperation and Unit's operation modes even though
        /// we could. ActiveModesOfOperation will attempt to always intersect on the operating mode and will happily override
        /// any value that we set
        /// </summary>
        public UnitOperationMode OperatingMode { get; internal set; }

        /// <summary>
        /// NOTE - Please contact a Software Developer before modifying this value
        /// UnitOperationMode flags denoting the modes that this component is active in. BootStrap is
        /// performed in this order: Cooling1, Cooling2, Cooling3,
        /// Dehumidification1, Dehumidification2,
        /// Heating1, Heating2,
        /// Ventilation
        ///
        /// This component will be active in any modes set in this collection.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        /// <summary>
        /// Subclasses fill capacities, leaving air streams, effectiveness and pressure drops when
        /// the component is active in the current mode.
        /// </summary>
        protected abstract void CalculatePerformanceComponentOn();
        /// <summary>
        /// Called instead when the current mode is not among ActiveModesOfOperation.
        /// </summary>
        protected abstract void CalculatePerformanceComponentOff();

        protected static string AssemblyDirectoryPath = null;

        /// <summary>
        /// Runs once per process, before first use of the type, and fixes AssemblyDirectoryPath for
        /// all instances.
        /// </summary>
        static EnergyRecoveryVentilator()
        {
            var uri = new UriBuilder(new Uri(System.Reflection.Assembly.GetExecutingAssembly().Location));
            // UriBuilder turns the location into an escaped URI path, so characters such as spaces
            // come back as %20 and must be unescaped before use as a file path.
            string path = Uri.UnescapeDataString(uri.Path);

            // The trailing separator lets callers append a file name directly.
            AssemblyDirectoryPath = System.IO.Path.GetDirectoryName(path) +
                System.IO.Path.DirectorySeparatorChar;
        }

        protected EnergyRecoveryVentilator(EnergyRecoveryDefinition data, EnergyRecoveryType type, FeatureString fs)
        {
            // Rejects the zero value of the enum; any nonzero value, defined or not, passes.
            if (type == 0)
                throw new Exception($"Cannot create energy recovery ventilator with invalid type ({type})");

            FeatureString = fs;

            Model = data.Name;

            Quantity = data.Quantity;

            Type = type;

            HasPurge = data.HasPurge;
            // The purge angle is only kept when HasPurge is set; without purge, or when the data
            // leaves the angle null, it is stored as 0.
            PurgeAngle_deg = HasPurge ? data.PurgeAngle_deg ?? 0 : 0;

            // A missing rated airflow becomes 0, and that 0 is what ConvertToOutput reports as
            // RatedAirflow_cfm.
            AirflowRated_scfm = data.RatedAirflow_cfm ?? 0;
            AirflowMin_scfm = data.MinAirflow_cfm;
            AirflowMax_scfm = data.MaxAirflow_cfm;
            AirflowMaxBypass_scfm = data.MaxBypassAirflow_cfm;

            // The stored minimum is the data minimum raised by 10% and rounded to a whole cfm,
            // e.g. 1500 becomes 1650; 1455 becomes 1600.5, which rounds to 1600 because Math.Round
            // rounds halves to even.
            AirflowMin_scfm = Math.Round(AirflowMin_scfm * 1.1);

            EngineType = data.CalculationEngineType;
            //for now, it should always be one since heat wheels are the only idealized type
            ExchangerType = EngineType switch
            {
                EnergyRecoveryEngineType.Airxchange => EnergyRecoveryVentilatorType.HeatWheel,
                EnergyRecoveryEngineType.AirxchangePlate => EnergyRecoveryVentilatorType.HeatWheel,
                _ => throw new NotSupportedException($"{nameof(EnergyRecoveryDefinition)}.{nameof(EnergyRecoveryDefinition.CalculationEngineType)} '{data.CalculationEngineType}' is an invalid energy recovery engine type")
            };

            // Ensure Quantity
            if (Quantity < 1)
            {
                throw new NotSupportedException("Received invalid energy recovery ventilator quantity");
            }

            if (EngineType == EnergyRecoveryEngineType.Airxchange && Quantity > 2)
            {
                throw new NotSupportedException("Airxchange does not support more than 2 heat wheels.");
            }

            if (EngineType == EnergyRecoveryEngineType.AirxchangePlate && Quantity > 1)
            {
                throw new NotSupportedException("Airxchange does not support more than 1 fixed plate.");
            }
        }

        public void CalculatePerformance(UnitOperationMode mode)
        {
            // OperatingMode is set before IsComponentActive is read, because that property tests
            // ActiveModesOfOperation against the current OperatingMode.
            OperatingMode = mode;
            // HasFlag is true when every flag in OperatingMode is also set in
            // ActiveModesOfOperation. If mode is the zero value, HasFlag is always true, so the
            // component runs as on.
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        /// <summary>
        /// Performs pre-peformance validatin, which for energy recovery is none. This is an interface requirement.
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="dao"></param>
        /// <returns></returns>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Run all of the post component performance validations associated with Energy Recovery
        /// </summary>
        /// <returns></returns>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Validation runs on this instance's calculated state, so CalculatePerformance should
            // have run first.
            return ValidationService.PostComponentPerformanceValidateEnergyRecovery(this);
        }

        #region Creators

        internal static EnergyRecoveryVentilator CreateVentilator(FeatureString fs, PerformanceDAO dao)
        {
            // The definition is looked up from the feature string, then built by the overload
            // below.
            EnergyRecoveryDefinition data = dao.GetEnergyRecovery(fs);

            return CreateVentilator(fs, data);
        }

        internal static EnergyRecoveryVentilator CreateVentilator(FeatureString fs, EnergyRecoveryDefinition data)
        {
            // Total heat transfer is the default; the sensible-only feature option switches the
            // type to sensible heat recovery.
            EnergyRecoveryType type = EnergyRecoveryType.TotalHeatTransfer;
            if (fs.UnitOptions.Has_EnergyRecoverySensibleHeatTransfer)
                type = EnergyRecoveryType.SensibleHeatRecovery;

            //determine type of energy recovery calculations
            switch (data.CalculationEngineType)
            {
                case EnergyRecoveryEngineType.Airxchange:
                    return new EnergyRecoveryVentilator_AirX(data, type, fs);

                case EnergyRecoveryEngineType.AirxchangePlate:
                    return new EnergyRecoveryVentilator_EvroNix(data, type, fs);

                default:
                    throw new PlatformException(fs, $"Could not find the requested energy recovery calculation engine {data.CalculationEngineType} for " +
                        $"{nameof(EnergyRecoveryDefinition)}.{data.Id}.");
            }
        }
        /// <summary>
        /// Entering and leaving air streams are wrapped without a null check, so they must be set
        /// before conversion. Only the defrost streams may be null, and they stay null in the
        /// output.
        /// </summary>
        internal EnergyRecoveryOutput ConvertToOutput()
        {
            return new EnergyRecoveryOutput()
            {
                Model = this.Model,
                SoftwareVersion = this.SoftwareVersion,

                HeatTransferType = this.Type,
                ExchangerType = this.ExchangerType,

                CapacityTotal_btuHOUR = this.CapacityTotal_btuHOUR,
                CapacitySensible_btuHOUR = this.CapacitySensible_btuHOUR,
                CapacityLatent_btuHOUR = this.CapacityLatent_btuHOUR,

                CapacityTotalDefrost_btuHOUR = this.CapacityTotalDefrost_btuHOUR,
                CapacitySensibleDefrost_btuHOUR = this.CapacitySensibleDefrost_btuHOUR,
                CapacityLatentDefrost_btuHOUR = this.CapacityLatentDefrost_btuHOUR,

                EffectivenessTotal = this.EffectivenessTotal,
                EffectivenessSensible = this.EffectivenessSensible,
                EffectivenessLatent = this.EffectivenessLatent,

                Quantity = this.Quantity,

                EnthalpyRecoveryRatio = this.EnthalpyRecoveryRatio,
                SensibleEnergyRecoveryRatio = this.SensibleEnergyRecoveryRatio,
                EATR = this.EATR,
                OACF = this.OACF,

                PurgeAngle_degree = this.PurgeAngle_deg,
                RatedAirflow_cfm = this.AirflowRated_scfm,

                AirStream1Entering = new AirStreamOutput(this.AirStream1Entering),
                AirStream1Leaving = new AirStreamOutput(this.AirStream1Leaving),
                AirStream1LeavingDefrost = this.AirStream1LeavingDefrost == null ? null : new AirStreamOutput(this.AirStream1LeavingDefrost),

                AirStream2Entering = new AirStreamOutput(this.AirStream2Entering),
                AirStream2Leaving = new AirStreamOutput(this.AirStream2Leaving),
                AirStream2LeavingDefrost = this.AirStream2LeavingDefrost == null ? null : new AirStreamOutput(this.AirStream2LeavingDefrost),

                NetSupplyAirflow_SCFM = this.AirflowAirStream1Net_scfm ?? 0,
                NetSupplyAirflow_ACFM = this.AirflowAirStream1Net_acfm ?? 0,

                NetExhaustAirflow_SCFM = this.AirflowAirStream2Net_scfm ?? 0,
                NetExhaustAirflow_ACFM = this.AirflowAirStream2Net_acfm ?? 0,

                PressureDropAirSide1 = PressureDropAirSide1_inwg,
                PressureDropAirSide2 = PressureDropAirSide2_inwg,

                DesignConsiderationText = this.DesignConsiderationText
            };
        }
        #endregion Creators

        /// <summary>
        /// Each engine subclass defines how the required outside air for the given mode is worked
        /// out.
        /// </summary>
        internal abstract double CalculateRequiredOutsideAir(UnitOperationMode mode);

        /// <summary>
        /// For example, "Model × 2 (HeatWheel)".
        /// </summary>
        public override string ToString() { return $"{Model} × {Quantity} ({ExchangerType.ToString()})"; }
    }
}
