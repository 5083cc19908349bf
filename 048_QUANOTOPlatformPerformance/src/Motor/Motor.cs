/*
 * Models an electric motor from a `MotorDefinition` record and derives its operating values from
 * `RPM_operating`. These values are available power, operating frequency, motor and drive
 * efficiency, an overspeed check and a design-range check. The record constructors run `Load`,
 * which maps missing nullable fields to NaN or to sentinel bounds, and the config constructor then
 * sets `PConfig`, which `Efficiency_operating` reads. `RPM_operating` is never assigned here, so
 * it stays 0 until set, and every derived getter recomputes from it on each access.
 * `ConvertToOutput` snapshots the current values into a `MotorOutput`, while `CopyOf` and `Clone`
 * produce independent motor instances.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;

namespace QUANOTO.Platform.Performance.Motor
{
    internal class Motor : IMotor
    {
        /// <summary>
        /// Set only by `Load`, true when C0 to C3 are all non-NaN; the 5-coefficient flag below
        /// also requires C4.
        /// </summary>
        internal bool HasFanEnergyIndexEfficiency4Coefficients;
        internal bool HasFanEnergyIndexEfficiency5Coefficients;

        /// <summary>
        /// Nominal motor kW
        /// </summary>
        public double kW_nominal { get; set; }

        /// <summary>
        /// Scales nominal kW by the `RPM_operating`/`RPM_nameplate` ratio, capped at nominal.
        /// Example: 10 kW at 900 of 1800 rpm gives min(10, 5) = 5, and at 2000 rpm it gives min(10,
        /// 11.1) = 10. A NaN nameplate RPM makes the result NaN.
        /// </summary>
        public double kW_available
        {
            get
            {
                return Math.Min(kW_nominal, kW_nominal * RPM_operating / RPM_nameplate);
            }
        }

        /// <summary>
        /// Nominal motor RPM.
        /// </summary>
        public double RPM_nominal { get; set; }

        /// <summary>
        /// The private setter means only `Load` and the initializer in `Clone` assign it.
        /// </summary>
        public double RPM_nameplate { get; private set; }

        /// <summary>
        /// Calculated runtime RPM for the fan at operating conditions.
        /// </summary>
        public double RPM_operating { get; set; }

        public double HP_nominal { get; set; }

        /// <summary>
        /// Same capped RPM-ratio scaling as `kW_available`, applied to horsepower.
        /// </summary>
        public double HP_available
        {
            get
            {
                return Math.Min(HP_nominal, HP_nominal * RPM_operating / RPM_nameplate);
            }
        }

        /// <summary>
        /// Must be set before `Efficiency_operating` or `ConvertToOutput` runs, because the
        /// efficiency switch reads it; only the config constructor and `Clone` assign it here.
        /// </summary>
        internal PerformanceConfiguration PConfig { get; set; }
        internal double FakeDesignRpm { get; set; }

        /// <summary>
        /// Nominal "Motor on paper" Efficiency (between 0 and 1)
        /// </summary>
        public double Efficiency_nominal { get; set; }

        /// <summary>
        /// Chooses the part-load model from `PConfig.MotorEfficiency`: either the rated efficiency
        /// unchanged, or a load-dependent curve based on the speed ratio.
        /// </summary>
        public double Efficiency_operating()
        {
            switch (PConfig.MotorEfficiency)
            {
                case MotorEfficiencyPartLoad.Nominal:
                case MotorEfficiencyPartLoad.NominalVfdRange:
                    {
                        return Efficiency_nominal;
                    }
                case MotorEfficiencyPartLoad.Unity:
                    {
                        // The ratio is clamped to 0.17 to 1.1 before use, so speeds outside that
                        // band are treated as the nearest bound.
                        double ratio = RPM_operating / RPM_nameplate;
                        // bounds found here https://www.nema.org/docs/default-source/standards-document-library/nema-energy-efficiency-standards.pdf?sfvrsn=4 page 73
                        // also https://www.weg.net/products/WEG-w40-plus-severe-duty-3-phase-motor-72278#Specs
                        ratio = Math.Min(ratio, 1.1);
                        ratio = Math.Max(ratio, 0.17);
                        // The quadratic rises across the whole clamped range, since its vertex is
                        // at about 1.155. It gives about 0.021 at 0.17, 0.588 at 0.5, 1.011 at 1.0
                        // and 1.033 at 1.1, so at and above nameplate speed the result slightly
                        // exceeds `Efficiency_nominal`. Example: nominal 0.9 at ratio 0.5 gives
                        // 0.9 × 0.5875 ≈ 0.529.
                        double modelEfficiency = -1.0467 * Math.Pow(ratio, 2) + 2.4174 * ratio - 0.3595;
                        double maxEfficiency = 1.0;
                        return Efficiency_nominal * maxEfficiency * modelEfficiency;
                    }
                default:
                    {
                        // Any enum value not listed above throws instead of falling back to a
                        // default.
                        throw new NotImplementedException("Efficiency_operating - Missing motor efficiency case.");
                    }
            }
        }

        /// <summary>
        /// Drive efficiency is a fifth-degree polynomial in the unclamped speed ratio, giving about
        /// 0.960 at ratio 1.0. At low ratios it goes negative (-0.3428 at 0), which the floor turns
        /// into 0.
        /// </summary>
        internal double VfdEfficiency_operating()
        {
            double ratio = RPM_operating / RPM_nameplate;
            double efficiency = -0.3428 + 6.4629 * ratio - 12.702 * Math.Pow(ratio, 2) + 12.222 * Math.Pow(ratio, 3) - 5.7238 * Math.Pow(ratio, 4) + 1.0438 * Math.Pow(ratio, 5);
            return Math.Max(0, efficiency);
        }

        public double Frequency_nominal { get; set; }

        /// <summary>
        /// Scales the rated frequency by speed relative to `RPM_nominal`, not `RPM_nameplate`.
        /// Example: 60 Hz, 1800 rpm nominal and 900 rpm operating gives 30 Hz. The zero guard
        /// returns 0, but a NaN `RPM_nominal` passes it and yields NaN.
        /// </summary>
        public double Frequency_operating
        {
            get
            {
                if (RPM_nominal != 0)
                {
                    return this.Frequency_nominal * RPM_operating / RPM_nominal;
                }
                return 0.0;
            }
        }

        /// <summary>
        /// Volts
        /// </summary>
        public double Voltage { get; set; }

        /// <summary>
        /// Amps
        /// </summary>
        public double Amperage { get; set; }

        public double Phase { get; set; }

        public string Name { get; set; }

        public double MinRPMDesign { get; set; }

        public double MaxRPMDesign { get; set; }

        public double Weight { get; set; }

        public double ICAP { get; set; }

        public string FrameSize { get; set; }

        public string MotorSizeFeatureCode { get; set; }
        public string MotorSizeFeatureValue { get; set; }

        public string MotorTypeFeatureCode { get; private set; }

        public string MotorTypeFeatureValue { get; private set; }

        public MotorCharacteristics MotorCharacteristics { get; set; }

        public MotorType MotorType { get; set; }

        public Platform.Domain.Enum.MotorTypes MotorEffType { get; set; }

        public Guid MotorID { get; set; }

        /// <summary>
        /// NaN marks a coefficient absent from the record; `Load` derives the `Has...Coefficients`
        /// flags from these values.
        /// </summary>
        internal double FanEnergyIndexEfficiencyC0 { get; private set; } = Double.NaN;

        /// <summary>
        /// Correlation constant #1
        /// </summary>
        internal double FanEnergyIndexEfficiencyC1 { get; private set; } = Double.NaN;

        /// <summary>
        /// Correlation constant #2
        /// </summary>
        internal double FanEnergyIndexEfficiencyC2 { get; private set; } = Double.NaN;

        /// <summary>
        /// Correlation constant #3
        /// </summary>
        internal double FanEnergyIndexEfficiencyC3 { get; private set; } = Double.NaN;

        /// <summary>
        /// Part of a 5 Coefficient fit
        /// </summary>
        internal double FanEnergyIndexEfficiencyC4 { get; private set; } = Double.NaN;

        #region Constructors
        /// <summary>
        /// Every construction path, including `Clone`, first gets a fresh `Guid` here; `Clone` then
        /// overwrites it with the source's ID.
        /// </summary>
        public Motor()
        {
            MotorID = Guid.NewGuid();
        }

        public Motor(MotorDefinition input) : this()
        {
            Load(input);
        }



        /// <summary>
        /// Runs in the order new ID, then `Load`, then `PConfig`.
        /// </summary>
        public Motor(MotorDefinition input, PerformanceConfiguration config)
            : this(input)
        {
            PConfig = config;
        }
        #endregion

        /// <summary>
        /// A strictly greater comparison; a NaN nameplate RPM compares false, so the motor reads as
        /// not oversped.
        /// </summary>
        public bool IsOverSped()
        {
            return RPM_operating > RPM_nameplate;
        }

        /// <summary>
        /// The range is inclusive at both ends. Because `Load` maps missing bounds to the Int32
        /// extremes, an absent bound never fails, and a NaN operating RPM passes since both
        /// comparisons are false.
        /// </summary>
        public bool IsValid()
        {
            if (RPM_operating > MaxRPMDesign || RPM_operating < MinRPMDesign)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// `MemberwiseClone` is a shallow copy that keeps `MotorID` and shares reference-type
        /// members with the source.
        /// </summary>
        public Motor CopyOf()
        {
            return (Motor)MemberwiseClone();
        }

        /// <summary>
        /// Evaluates every derived value at the current `RPM_operating`; it calls
        /// `Efficiency_operating`, so `PConfig` must already be set.
        /// </summary>
        public MotorOutput ConvertToOutput()
        {
            return new MotorOutput
            {
                Amperage = Amperage,
                Efficiency_nominal = Efficiency_nominal,
                Efficiency_operating = Efficiency_operating(),
                FrameSize = FrameSize,
                Frequency_nominal = Frequency_nominal,
                Frequency_operating = Frequency_operating,
                HP_available = HP_available,
                HP_nominal = HP_nominal,
                ICAP = ICAP,
                IsOverSped = IsOverSped(),
                IsValid = IsValid(),
                kW_available = kW_available,
                kW_nominal = kW_nominal,
                MinRPMDesign = MinRPMDesign,
                MaxRPMDesign = MaxRPMDesign,
                Name = Name,
                Phase = Phase,
                RPM_nominal = RPM_nominal,
                RPM_nameplate = RPM_nameplate,
                RPM_operating = RPM_operating,
                Voltage = Voltage,
                Weight = Weight,
            };
        }

        #region Functions

        /// <summary>
        /// Load performance data from the database record
        /// </summary>
        private void Load(MotorDefinition data)
        {
            Name = data.MotorName;
            // Missing single-precision fields become NaN, which then propagates through the
            // derived getters rather than throwing.
            this.HP_nominal = (double)(data.HP ?? Single.NaN);
            this.kW_nominal = (double)(data.kW ?? Single.NaN);
            this.Voltage = (double)(data.Voltage ?? Single.NaN);
            this.Phase = (double)(data.Phase ?? Single.NaN);
            this.RPM_nominal = data.RPMNominal60Hz ?? Double.NaN;
            this.RPM_nameplate = (double)(data.RPM ?? Single.NaN);
            this.Amperage = (double)(data.AmpsFullLoad ?? Single.NaN);
            this.Frequency_nominal = (double)(data.Frequency ?? Single.NaN);
            this.Efficiency_nominal = data.Efficiency ?? Double.NaN;
            // Missing design limits become Int32.MinValue and Int32.MaxValue, which leaves the
            // `IsValid` range effectively open on that side.
            this.MinRPMDesign = (double)(data.RPMDesignMinimum ?? Int32.MinValue);
            this.MaxRPMDesign = (double)(data.RPMDesignMaximum ?? Int32.MaxValue);
            this.Weight = data.Weight ?? Double.NaN;
            // Unlike the other numeric fields, a missing ICAP becomes 0 rather than NaN.
            this.ICAP = (double)(data.ICAP ?? 0);
            this.FrameSize = data.FrameSize;
            this.MotorSizeFeatureCode = data.MotorSizeFeatureCode;
            this.MotorSizeFeatureValue = data.MotorSizeFeatureValue;
            this.MotorTypeFeatureCode = data.MotorTypeFeatureCode;
            this.MotorTypeFeatureValue = data.MotorTypeFeatureValue;
            this.MotorCharacteristics = data.MotorCharacteristics;

            // The numeric type ID is cast straight to `MotorTypes`, without checking that the
            // value is defined.
            this.MotorEffType = (Platform.Domain.Enum.MotorTypes)data.MotorTypeID;
            this.MotorType = data.MotorType;

            this.FanEnergyIndexEfficiencyC0 = data.FEIEfficiencyC0 ?? Double.NaN;
            this.FanEnergyIndexEfficiencyC1 = data.FEIEfficiencyC1 ?? Double.NaN;
            this.FanEnergyIndexEfficiencyC2 = data.FEIEfficiencyC2 ?? Double.NaN;
            this.FanEnergyIndexEfficiencyC3 = data.FEIEfficiencyC3 ?? Double.NaN;
            this.FanEnergyIndexEfficiencyC4 = data.FEIEfficiencyC4 ?? Double.NaN;
            // These flags let callers test coefficient presence once instead of checking each
            // value for NaN.
            this.HasFanEnergyIndexEfficiency4Coefficients = !Double.IsNaN(this.FanEnergyIndexEfficiencyC0) && !Double.IsNaN(this.FanEnergyIndexEfficiencyC1) && !Double.IsNaN(this.FanEnergyIndexEfficiencyC2) && !Double.IsNaN(this.FanEnergyIndexEfficiencyC3);
            this.HasFanEnergyIndexEfficiency5Coefficients = this.HasFanEnergyIndexEfficiency4Coefficients && !Double.IsNaN(this.FanEnergyIndexEfficiencyC4);
        }

        /// <summary>
        /// Copies each property explicitly through the parameterless constructor; the `MotorID`
        /// assignment here replaces the new `Guid`, so the copy keeps the source's identity.
        /// Reference values are shared, not duplicated.
        /// </summary>
        public IMotor Clone()
        {
            return new Motor
            {
                kW_nominal = this.kW_nominal,
                RPM_nominal = this.RPM_nominal,
                RPM_nameplate = this.RPM_nameplate,
                RPM_operating = this.RPM_operating,
                HP_nominal = this.HP_nominal,
                PConfig = this.PConfig,
                FakeDesignRpm = this.FakeDesignRpm,
                Efficiency_nominal = this.Efficiency_nominal,
                Frequency_nominal = this.Frequency_nominal,
                Voltage = this.Voltage,
                Amperage = this.Amperage,
                Phase = this.Phase,
                Name = this.Name,
                MinRPMDesign = this.MinRPMDesign,
                MaxRPMDesign = this.MaxRPMDesign,
                Weight = this.Weight,
                ICAP = this.ICAP,
                FrameSize = this.FrameSize,
                MotorSizeFeatureCode = this.MotorSizeFeatureCode,
                MotorSizeFeatureValue = this.MotorSizeFeatureValue,
                MotorTypeFeatureCode = this.MotorTypeFeatureCode,
                MotorTypeFeatureValue = this.MotorTypeFeatureValue,
                MotorCharacteristics = this.MotorCharacteristics,
                MotorType = this.MotorType,
                MotorEffType = this.MotorEffType,
                FanEnergyIndexEfficiencyC0 = this.FanEnergyIndexEfficiencyC0,
                FanEnergyIndexEfficiencyC1 = this.FanEnergyIndexEfficiencyC1,
                FanEnergyIndexEfficiencyC2 = this.FanEnergyIndexEfficiencyC2,
                FanEnergyIndexEfficiencyC3 = this.FanEnergyIndexEfficiencyC3,
                FanEnergyIndexEfficiencyC4 = this.FanEnergyIndexEfficiencyC4,
                HasFanEnergyIndexEfficiency4Coefficients = this.HasFanEnergyIndexEfficiency4Coefficients,
                HasFanEnergyIndexEfficiency5Coefficients = this.HasFanEnergyIndexEfficiency5Coefficients,
                MotorID = MotorID,
            };
        }

        public override string ToString()
        {
            // Shows operating RPM, not nominal, so the text changes as `RPM_operating` changes.
            return string.Format("HP: {0}, RPM: {1}", this.HP_nominal, this.RPM_operating);
        }
        #endregion
    }
}
