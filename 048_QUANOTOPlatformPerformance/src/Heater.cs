/*
 * Abstract base for supply and preheat heaters. Subclass constructors pass either a general heater
 * definition or a direct-fired definition, together with a selection master supplying capacities,
 * display model, temperature-rise limits, pressure-drop coefficients and feature codes.
 * CalculatePerformance records the operating mode, then hands off to the subclass's on-state
 * calculation or to the shared off state, which zeros capacity but still applies the air-side
 * pressure drop. CalculatePressureDrop and CalculateModulatingCapacity are protected helpers for
 * subclasses. IsGas, IsElectric and IsDirectFired test the concrete subclass, not the Type field.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance {

    internal abstract class Heater : ComponentOneAirStream {

        internal readonly string Model;
        internal double OpeningArea_ft2 = double.NaN;
        internal readonly string DisplayedHeaterModel;
        internal readonly HeaterType Type;
        internal readonly HeaterApplication Application;
        internal readonly HeaterPosition Position;
        internal string MaximumTurnDownRatio;
        /// <summary>
        /// Zero marks a modulating heater and -1 an empty auxiliary heater, as read by IsModulating
        /// and IsEmptyAuxiliaryHeater. A positive value is a stage count shown in the display
        /// model.
        /// </summary>
        internal readonly int Stages;
        internal readonly List<double> StageCapacities;
        internal double TemperatureRise_dF;
        internal readonly double TemperatureRiseLimitMinimum_dF;
        internal double TemperatureRiseLimitMaximum_dF;
        internal readonly double? TemperatureEnteringMaximum_F;
        internal readonly double? TemperatureLeavingMaximum_F;
        internal double? TemperatureLeavingSetPoint_F;
        internal readonly Units CapacityUnits;
        internal readonly string CapacityUnitsString;
        internal double CapacityOperating;
        internal double CapacityInput;
        internal double CapacityOutput;
        internal List<double> CoefficientsPressureDrop = new List<double>();
        /// <summary>Optional because not all heaters specify it.</summary>
        internal readonly string FeatureCode1;
        /// <summary>Optional because not all heaters specify it.</summary>
        internal readonly string FeatureValue1;
        /// <summary>Optional because not all heaters specify it.</summary>
        internal readonly string FeatureCode2;
        /// <summary>Optional because not all heaters specify it.</summary>
        internal readonly string FeatureValue2;
        /// <summary>Optional because not all heaters specify it.</summary>
        internal readonly string FeatureCode3;
        /// <summary>Optional because not all heaters specify it.</summary>
        internal readonly string FeatureValue3;
        internal readonly string FeatureCodeHeatStage;
        internal readonly string FeatureValueHeatStage;
        /// <summary>Compressor step 1 allocation.</summary>
        internal readonly string FeatureCodeAuxiliaryHeat1;
        /// <summary>Compressor step 1 allocation.</summary>
        internal readonly string FeatureValueAuxiliaryHeat1;
        /// <summary>Compressor step 2 allocation.</summary>
        internal readonly string FeatureCodeAuxiliaryHeat2;
        /// <summary>Compressor step 2 allocation.</summary>
        internal readonly string FeatureValueAuxiliaryHeat2;
        internal readonly bool IsAuxiliaryHeaterOnly;

        /// <summary>
        /// Shared by both protected constructors to set the identity fields before each fills in
        /// its own data.
        /// </summary>
        private Heater(
            string model,
            HeaterType type,
            HeaterApplication application,
            HeaterPosition position) {
            this.Model = model;
            this.Type = type;
            this.Application = application;
            this.Position = position;
        }

        protected Heater(
            HeaterDefinition data,
            HeaterSelectionMaster master,
            HeaterType type,
            HeaterApplication application,
            HeaterPosition position,
            double? temperatureEnteringMaximum_F = null,
            double? temperatureLeavingMaximum_F = null) 
            : this(
                model: data.Model,
                type: type,
                application: application,
                position: position) {
            // Builds the stage suffix for the display model: 0 gives " - Mod", a positive count
            // such as 2 gives " - 2 Stage", and a negative count adds nothing.
            string heatingStagesString = string.Empty;
            if (data.NumberOfStages == 0) {
                heatingStagesString = " - Mod";
            } else if (data.NumberOfStages > 0) {
                heatingStagesString = $" - {data.NumberOfStages} Stage";
            }
            // Electric heaters use kilowatt input units and all others a heat-rate unit.
            // CalculateModulatingCapacity converts into this same unit.
            CapacityUnits = data.Type == HeaterType.Electric ? Units.ElectricInputPowerKilowatt : Units.HeatRate_mbh;
            CapacityUnitsString = UnitOfMeasurement.GetUnitsString(CapacityUnits);
            // Uses the unrounded input, so input 200 with two stages reads "200 <unit string> - 2
            // Stage".
            DisplayedHeaterModel = $"{data.Input} {CapacityUnitsString}{heatingStagesString}";
            // Input and output are rounded to four decimals. Operating capacity starts equal to
            // the output.
            CapacityInput = System.Math.Round(data.Input, 4);
            CapacityOutput = CapacityOperating = System.Math.Round(data.Output, 4);
            OpeningArea_ft2 = data.OpeningArea_ft2;
            Stages = data.NumberOfStages;
            StageCapacities = data.StageCapacities.ToList();
            MaximumTurnDownRatio = data.MaxTurnDown;
            // Missing coefficients become zero, so CalculatePressureDrop always sums three terms
            // for these heaters.
            CoefficientsPressureDrop = [ (data.PD0 ?? 0.0), (data.PD1 ?? 0.0), (data.PD2 ?? 0.0) ];
            TemperatureRiseLimitMinimum_dF = data.MinTempRise_dF;
            TemperatureRiseLimitMaximum_dF = data.MaxTempRise_dF;
            FeatureCode1 = master.FeatureCode1;
            FeatureValue1 = master.FeatureValue1;
            FeatureCode2 = master.FeatureCode2;
            FeatureValue2 = master.FeatureValue2;
            FeatureCode3 = master.FeatureCode3;
            FeatureValue3 = master.FeatureValue3;
            FeatureCodeHeatStage = master.FeatureCodeHeatStage;
            FeatureValueHeatStage = master.FeatureValueHeatStage;
            FeatureCodeAuxiliaryHeat1 = master.FeatureCodeAuxiliaryHeat1;
            FeatureValueAuxiliaryHeat1 = master.FeatureValueAuxiliaryHeat1;
            FeatureCodeAuxiliaryHeat2 = master.FeatureCodeAuxiliaryHeat2;
            FeatureValueAuxiliaryHeat2 = master.FeatureValueAuxiliaryHeat2;
            IsAuxiliaryHeaterOnly = master.IsAuxiliaryHeaterOnly;
            TemperatureEnteringMaximum_F = temperatureEnteringMaximum_F;
            TemperatureLeavingMaximum_F = temperatureLeavingMaximum_F;

            // When the master has staging matrices, the one whose stage count equals this heater's
            // replaces any auxiliary-heat feature value whose code matches its compressor-staging
            // code. With no matching matrix the master's values stay. SingleOrDefault throws if
            // two matrices share the stage count.
            if (master.AuxStagingMatrices?.Count > 0) {
                var staging = master.AuxStagingMatrices.SingleOrDefault(m => m.Stages == this.Stages);
                if (staging != null) {
                    if (this.FeatureCodeAuxiliaryHeat1 == staging.CompressorStagingFeatureCode) {
                        this.FeatureValueAuxiliaryHeat1 = staging.CompressorStagingFeatureValue;
                    }
                    if (this.FeatureCodeAuxiliaryHeat2 == staging.CompressorStagingFeatureCode) {
                        this.FeatureValueAuxiliaryHeat2 = staging.CompressorStagingFeatureValue;
                    }
                }
            }
        }

        /// <summary>
        /// The direct-fired variant is always gas and direct, with zero stages and no stage
        /// capacities. Input, output and operating capacity all equal the rounded maximum input. It
        /// leaves the pressure-drop coefficients empty, OpeningArea_ft2 at NaN and both temperature
        /// maxima null.
        /// </summary>
        protected Heater(
            HeaterDirectFireDefinition data,
            HeaterSelectionMaster master,
            HeaterPosition position)
            : this(
                model: data.Model,
                type: HeaterType.Gas,
                application: HeaterApplication.Direct,
                position: position) {
            CapacityUnits = Units.HeatRate_mbh;
            CapacityUnitsString = UnitOfMeasurement.GetUnitsString(CapacityUnits);
            // The f0 format rounds to whole units, so a maximum input of 1500.4 reads "1500 MBH -
            // Mod".
            DisplayedHeaterModel = $"{data.MaxCapacityInput_MBH:f0} MBH - Mod";
            CapacityInput = CapacityOutput = CapacityOperating = System.Math.Round(data.MaxCapacityInput_MBH, 4);
            TemperatureRiseLimitMinimum_dF = data.MinTempRise_dF;
            TemperatureRiseLimitMaximum_dF = data.MaxTempRise_dF;
            Stages = 0;
            StageCapacities = new List<double>();
            MaximumTurnDownRatio = string.Empty;
            FeatureCode1 = master.FeatureCode1;
            FeatureValue1 = master.FeatureValue1;
            FeatureCode2 = master.FeatureCode2;
            FeatureValue2 = master.FeatureValue2;
            FeatureCode3 = master.FeatureCode3;
            FeatureValue3 = master.FeatureValue3;
            FeatureCodeAuxiliaryHeat1 = master.FeatureCodeAuxiliaryHeat1;
            FeatureValueAuxiliaryHeat1 = master.FeatureValueAuxiliaryHeat1;
            FeatureCodeAuxiliaryHeat2 = master.FeatureCodeAuxiliaryHeat2;
            FeatureValueAuxiliaryHeat2 = master.FeatureValueAuxiliaryHeat2;
            FeatureCodeHeatStage = master.FeatureCodeHeatStage;
            FeatureValueHeatStage = master.FeatureValueHeatStage;
            IsAuxiliaryHeaterOnly = master.IsAuxiliaryHeaterOnly;
        }

        /// <summary>
        /// A feature counts as present only when both its code and its value are non-null; an empty
        /// string still counts.
        /// </summary>
        internal bool HasFeature1 => FeatureCode1 != null && FeatureValue1 != null;
        internal bool HasFeature2 => FeatureCode2 != null && FeatureValue2 != null;
        internal bool HasFeature3 => FeatureCode3 != null && FeatureValue3 != null;
        internal bool HasFeatureHeatStage => FeatureCodeHeatStage != null && FeatureValueHeatStage != null;
        internal bool HasFeatureAuxiliaryHeat1 => FeatureCodeAuxiliaryHeat1 != null && FeatureValueAuxiliaryHeat1 != null;
        internal bool HasFeatureAuxiliaryHeat2 => FeatureCodeAuxiliaryHeat2 != null && FeatureValueAuxiliaryHeat2 != null;
        internal bool HasFeatureAuxiliaryHeat => HasFeatureAuxiliaryHeat1 || HasFeatureAuxiliaryHeat2;
        internal bool IsModulating => this.Stages == 0;
        internal bool IsEmptyAuxiliaryHeater => this.Stages == -1;
        internal bool IsGas => this is HeaterGasIndirect;
        internal bool IsElectric => this is HeaterElectric;
        internal bool IsDirectFired => this is HeaterGasDirectMaxon;
        internal bool IsSupplyAirHeater => Position == HeaterPosition.SupplyAir;
        internal bool IsMixedAirPreheater => Position == HeaterPosition.MixedAirPreheat;
        internal bool IsOutsideAirPreheater => Position == HeaterPosition.OutsideAirPreheat;
        internal bool IsPreheater => IsMixedAirPreheater || IsOutsideAirPreheater;
        /// <summary>
        /// True only for modulating heaters (Stages 0) in either preheat position.
        /// </summary>
        internal bool ModulateToDesiredTemperature => this.IsModulating && this.IsPreheater;

        internal void CalculatePerformance(UnitOperationMode mode) {
            // The mode is stored before IsComponentActive chooses between the subclass's on path
            // and the shared off path.
            this.OperatingMode = mode;

            if (this.IsComponentActive) {
                this.CalculatePerformanceComponentOn();
            } else {
                this.CalculatePerformanceComponentOff();
            }
        }

        private void CalculatePerformanceComponentOff() {
            // Output, operating capacity and temperature rise are zeroed, but input capacity keeps
            // its rated value. The air-side pressure drop is still computed and subtracted, so an
            // idle heater still lowers the leaving relative pressure.
            this.CapacityOutput = CapacityOperating = TemperatureRise_dF = 0.0;
            CalculatePressureDrop();
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering) {
                RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - this.PressureDropAirSide_inwg
            };
        }

        protected abstract void CalculatePerformanceComponentOn();

        /// <summary>
        /// Direct-fired heaters take their target drop as is. Others sum c_i × airflow^i over
        /// entering SCFMa, floored at 0.02 inwg. For example, coefficients [0.01, 0, 1e-9] give
        /// 0.01 + 0.1 = 0.11 at 10000, while at 1000 the sum of 0.011 is raised to 0.02.
        /// </summary>
        protected void CalculatePressureDrop() {
            if (this is HeaterGasDirectMaxon directFire) {
                this.PressureDropAirSide_inwg = directFire.PressureDropTarget_inwg;
            } else {
                double pressureDrop_inwg = 0;
                for (int i = 0; i < CoefficientsPressureDrop.Count; i++) {
                    pressureDrop_inwg += CoefficientsPressureDrop[i] * Math.Pow(AirStreamEntering.Airflow_SCFMa, i);
                }
                this.PressureDropAirSide_inwg = Math.Max(pressureDrop_inwg, 0.02);
            }
        }

        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
            => ValidationService.ValidateHeaterPostPerformance(this, fs, dao);

        /// <summary>
        /// Compares input capacities only, passing tolerances 1e-9 and 0.2 to Mathematics.IsClose.
        /// </summary>
        internal bool IsSameInputCapacity(Heater other) => this.IsSameInputCapacity(other.CapacityInput);

        internal bool IsSameInputCapacity(double otherInputCapacity) => Mathematics.IsClose(CapacityInput, otherInputCapacity, 1e-09, 0.2);

        /// <summary>
        /// Returns the heat needed to raise the entering air to the desired dry bulb at unchanged
        /// humidity ratio and altitude. It multiplies the enthalpy rise by mass flow, which gives
        /// Btu per hour, then converts to the heater's capacity units. A target at or below the
        /// entering dry bulb returns 0. For example, 45000 lbm/h with a 2.4 Btu/lbm rise is 108000
        /// Btu/h before conversion.
        /// </summary>
        protected double CalculateModulatingCapacity(double desiredDryBulb_F) {
            if (desiredDryBulb_F <= AirStreamEntering.DryBulb_F) {
                return 0.0;
            }

            PsychrometricPoint desiredAir = new(
                PsychrometricInputs.DryBulb_F_HumidityRatio_lbmLBM_Altitude_ft,
                desiredDryBulb_F,
                AirStreamEntering.HumidityRatio_lbmLBM,
                AirStreamEntering.Altitude_ft);
            double change_btuLBM = desiredAir.Enthalpy_btuLBM - AirStreamEntering.Enthalpy_btuLBM;
            return UnitConversions.ConvertUnits(AirStreamEntering.MassFlow_lbmHOUR * change_btuLBM, Units.None_BtuPerLbm, CapacityUnits, UnitType.Energy_Delta_Rate);
        }

        internal virtual HeaterOutput ConvertToOutput() {
            HeaterOutput output = new HeaterOutput() {
                Model = Model,
                AirEntering = new AirStreamOutput(this.AirStreamEntering),
                AirLeaving = new AirStreamOutput(this.AirStreamLeaving),
                CapacityInput = CapacityInput,
                CapacityOutput = CapacityOutput,
                CapacityOperating = CapacityOperating,
                CapacityUnits = CapacityUnits,
                PressureDropAirSide = this.PressureDropAirSide_inwg,
                TemperatureRise_dF = this.TemperatureRise_dF,
                MaxTurndown = this.MaximumTurnDownRatio,
                TemperatureEnteringMaximum_F = TemperatureEnteringMaximum_F,
                TemperatureLeavingMaximum_F = TemperatureLeavingMaximum_F,
            };
            // secondsPerHour evaluates to 3600. The opening area in square metres times 3600 is
            // the hourly volume through the opening at one metre per second, and that volume is
            // converted to CFM as the minimum airflow. For example, 2 ft² is 0.1858 m², which
            // gives about 668.9 m³/h.
            double secondsPerHour = 1 / 0.0002777777777777778;
            double airflow_M3_HOUR = this.OpeningArea_ft2 * 0.09290304 * secondsPerHour;
            output.OpeningArea_ft2 = OpeningArea_ft2;
            output.MinimumAirflow_cfm = UnitConversions.Convert_M3HOURtoCFM(airflow_M3_HOUR);
            return output;
        }

        public override string ToString() {
            // Unknown subclasses or positions throw NotImplementedException, so ToString fails for
            // them instead of returning text.
            string heaterType = this switch {
                HeaterElectric => "Electric",
                HeaterGasIndirect => "Indirect Gas",
                HeaterGasDirectMaxon => "Direct-Fired Gas",
                _ => throw new NotImplementedException($"Received unknown/invalid heater type ({this.GetType().FullName}).")
            };
            string heaterPosition = this.Position switch {
                HeaterPosition.SupplyAir => "S/A heat",
                HeaterPosition.MixedAirPreheat => "M/A preheat",
                HeaterPosition.OutsideAirPreheat => "O/A preheat",
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(HeaterPosition)} ({Position}).")
            };
            return $"{heaterType} ({heaterPosition}), {Model}";
        }

    }

}
