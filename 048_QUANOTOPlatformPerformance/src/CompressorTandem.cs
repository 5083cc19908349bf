/*
 * Models two compressors run side by side as one staged compressor. Setup values and modulation
 * commands are forwarded to both inner compressors. Performance is computed by pushing the
 * tandem's suction, discharge, superheat and subcool conditions into each running inner compressor
 * and summing their results. Staging turns the inner compressors on and off: stage 2 runs both,
 * stage 1 runs only the first, stage 0 runs neither. Only one inner compressor may modulate, and
 * its modulation range becomes the tandem's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance {
    /// <summary>
    /// Compressor1 is the one kept on at stage 1. Several tandem properties read from it alone:
    /// refrigerant, motor data, rated superheat and subcool, initial modulation and the fluid
    /// engine flag.
    /// </summary>
    internal class CompressorTandem : Compressor {

        internal Compressor Compressor1;
        internal Compressor Compressor2;

        /// <summary>
        /// Reports variable speed if either inner compressor does.
        /// </summary>
        internal override bool IsVariableSpeed => this.Compressor1.IsVariableSpeed || this.Compressor2.IsVariableSpeed;

        /// <summary>
        /// Reads from the first compressor but writes to both. The constructor's assignments of
        /// this property therefore also set both inner compressors.
        /// </summary>
        internal override double ModulationValueInitial {
            get {
                return this.Compressor1.ModulationValueInitial;
            }
            set {
                this.Compressor1.ModulationValueInitial = value;
                this.Compressor2.ModulationValueInitial = value;
            }
        }
        /// <summary>
        /// Uses the second compressor's units only when the first reports undefined, so a fixed
        /// first compressor defers to a modulating second one.
        /// </summary>
        internal override ModulationValueUnits ModulationUnits {
            get {
                if (this.Compressor1.ModulationUnits == ModulationValueUnits.undefined) return this.Compressor2.ModulationUnits;
                else return this.Compressor1.ModulationUnits;
            }
        }
        /// <summary>
        /// Setting the flag on the tandem keeps both inner compressors on the same fluid engine,
        /// which the summed results and stream points depend on.
        /// </summary>
        internal override bool UseNewFluidEngine {
            get {
                return this.Compressor1.UseNewFluidEngine;
            }

            set {
                this.Compressor1.UseNewFluidEngine = value;
                this.Compressor2.UseNewFluidEngine = value;
            }
        }

        /// <summary>
        /// Both inner compressors are switched on, so a new tandem starts at its top stage with
        /// everything running.
        /// </summary>
        internal CompressorTandem(string model, Compressor comp1, Compressor comp2, PerformanceConfiguration config) : base(config) {
            this.Model = model;
            this.Compressor1 = comp1;
            this.Compressor2 = comp2;
            this.IsOn = true;
            this.MotorData = comp1.MotorData;

            this.Compressor1.IsOn = true;
            this.Compressor2.IsOn = true;
            this.TandemModel1 = this.Compressor1.Model;
            this.TandemModel2 = this.Compressor2.Model;

            // Set Staging and Modulation Properties
            this.IsStaged = true;
            // The stage count adds the inner maxima. For example, two single-stage compressors
            // give 1 + 1 = 2, matching the 0/1/2 staging handled below.
            this.StageNumberMaximum = this.Compressor1.StageNumberMaximum + this.Compressor2.StageNumberMaximum;
            this.StageNumberMinimum = 1;

            // Set Refrigerant properties
            this.Refrigerant = this.Compressor1.Refrigerant;
            this.RefrigerantNew = this.Compressor1.RefrigerantNew;

            // Only one modulating side is supported. The modulating side's range is copied to the
            // tandem; with neither modulating, the range is fixed at 1.0.
            if (this.Compressor1.IsModulating == true && this.Compressor2.IsModulating == true) throw new NotImplementedException("Two modulating compressors in a tandem is not implemented");
            if (this.Compressor1.IsModulating == true) {
                this.IsModulating = true;
                // Each assignment here goes through the overridden setter, so both inner
                // compressors receive the modulating side's maximum as their initial value.
                this.ModulationValueInitial = this.Compressor1.ModulationValueMaximum;
                this.ModulationValueMaximum = this.Compressor1.ModulationValueMaximum;
                this.ModulationValueMinimum = this.Compressor1.ModulationValueMinimum;
            } else if (this.Compressor2.IsModulating == true) {
                this.IsModulating = true;
                this.ModulationValueInitial = this.Compressor2.ModulationValueMaximum;
                this.ModulationValueMaximum = this.Compressor2.ModulationValueMaximum;
                this.ModulationValueMinimum = this.Compressor2.ModulationValueMinimum;
            } else {
                this.IsModulating = false;
                this.ModulationValueInitial = 1.0;
                this.ModulationValueMaximum = 1.0;
                this.ModulationValueMinimum = 1.0;
            }
            // The tandem starts at its maximum stage and maximum modulation. SetModulationValue is
            // also forwarded to both inner compressors.
            this.StageNumberOperating = this.StageNumberMaximum;
            this.SetModulationValue(this.ModulationValueMaximum);
            this.RatedSubcool_dF = this.Compressor1.RatedSubcool_dF;
            this.Subcool_dF = this.Compressor1.RatedSubcool_dF;
            this.RatedSuperheat_dF = this.Compressor1.RatedSuperheat_dF;
            this.Superheat_dF = this.Compressor1.RatedSuperheat_dF;
        }

        /// <summary>
        /// Only compressors that are on are checked against their own envelopes. A tandem at stage
        /// 0 collects no results and therefore reports being within the envelope.
        /// </summary>
        internal override bool IsWithinEnvelope(UnitOperationMode mode) {
            var results = new List<ValidationResult>();

            if (this.Compressor1.IsOn) {
                results.AddRange(ValidationService.PostComponentPerformanceValidateCompressor(this.Compressor1, this.Compressor1.Envelopes, mode));
            }
            if (this.Compressor2.IsOn) {
                results.AddRange(ValidationService.PostComponentPerformanceValidateCompressor(this.Compressor2, this.Compressor2.Envelopes, mode));
            }
            return !results.Any(EnvelopeCheckFailed);
        }

        /// <summary>
        /// The inlet point is computed before the inner compressors run. The outlet point and flow
        /// update run after, because they need the summed mass flow.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode) {
            this.OperatingMode = operatingMode;
            if (this.IsComponentActive == false) throw new Exception(Error_InactiveCompressor);
            this.Entering.RefrigerationStreamPoint = this.CalculateInletRefrigerantPoint();
            if (this.UseNewFluidEngine) {
                this.Entering.RefrigerationStreamPointNew = this.CalculateInletRefrigerantPointNew();
            }

            // Off Mode
            if (this.IsOn == false) {
                this.Capacity_btuHOUR = 0;
                this.InputPower_W = 0;
                this.Current_A = 0;
                this.MassFlow_lbmHOUR = 0;
                this.DisplacementOperating = 0;
                this.HeatOfRejection_btuHOUR = 0;
            } else {
                // Each inner compressor is given the tandem's operating conditions and active
                // modes before it calculates. Its results are then read back from it.
                this.Compressor1 = SetCompressorValues(this.Compressor1, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F, this.Superheat_dF, this.Subcool_dF);
                this.Compressor1.ActiveModesOfOperation = this.ActiveModesOfOperation;
                this.Compressor1.CalculatePerformance(operatingMode);

                this.Compressor2 = SetCompressorValues(this.Compressor2, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F, this.Superheat_dF, this.Subcool_dF);
                this.Compressor2.ActiveModesOfOperation = this.ActiveModesOfOperation;
                this.Compressor2.CalculatePerformance(operatingMode);

                // The tandem's outputs are the plain sums of the two inner results. For example,
                // 20,000 and 15,000 btu/h give 35,000.
                this.Capacity_btuHOUR = this.Compressor1.Capacity_btuHOUR + this.Compressor2.Capacity_btuHOUR;
                this.InputPower_W = this.Compressor1.InputPower_W + this.Compressor2.InputPower_W;
                this.Current_A = this.Compressor1.Current_A + this.Compressor2.Current_A;
                this.MassFlow_lbmHOUR = this.Compressor1.MassFlow_lbmHOUR + this.Compressor2.MassFlow_lbmHOUR;
                this.DisplacementOperating = this.Compressor1.DisplacementOperating + this.Compressor2.DisplacementOperating;
                this.HeatOfRejection_btuHOUR = this.Compressor1.HeatOfRejection_btuHOUR + this.Compressor2.HeatOfRejection_btuHOUR;
            }

            // Entering flow rates are updated with the summed mass flow only after the outlet
            // point has been calculated.
            this.Leaving.RefrigerationStreamPoint = this.CalculateOutletRefrigerantPoint();
            this.Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.totalMassFlow, this.MassFlow_lbmHOUR);
            if (this.UseNewFluidEngine) {
                this.Leaving.RefrigerationStreamPointNew = this.CalculateOutletRefrigerantPointNew();
                this.Entering.RefrigerationStreamPointNew.UpdateFlowRates(FluidStreamFlowInput.totalMassFlow, this.MassFlow_lbmHOUR);
            }
            // The compression ratio is outlet pressure over inlet pressure. For example, 300 over
            // 100 gives 3.
            this.CompressionRatio_fraction = this.Leaving.RefrigerationStreamPoint.Pressure / this.Entering.RefrigerationStreamPoint.Pressure;
        }

        /// <summary>
        /// The base class is updated first, then the same fraction is passed unchanged to both
        /// inner compressors.
        /// </summary>
        internal override void SetModulationFraction(double modulatingFraction) {
            base.SetModulationFraction(modulatingFraction);
            this.Compressor1.SetModulationFraction(modulatingFraction);
            this.Compressor2.SetModulationFraction(modulatingFraction);
        }

        /// <summary>
        /// The base class is updated first, then the same value is passed unchanged to both inner
        /// compressors.
        /// </summary>
        internal override void SetModulationValue(double modulatingValue) {
            base.SetModulationValue(modulatingValue);
            this.Compressor1.SetModulationValue(modulatingValue);
            this.Compressor2.SetModulationValue(modulatingValue);
        }

        /// <summary>
        /// The base call runs first. The on/off pattern is then chosen from StageNumberOperating as
        /// it stands after that call; any stage other than 1 or 0 throws.
        /// </summary>
        internal override void StageDownCompressor() {
            base.StageDownCompressor();
            if (this.StageNumberMaximum > 2) throw new Exception("Tried staging down tandem compressor past maximum stage.");
            if (this.StageNumberOperating == 1) {
                this.Compressor1.IsOn = true;
                this.Compressor2.IsOn = false;
            } else if (this.StageNumberOperating == 0) {
                this.Compressor1.IsOn = false;
                this.Compressor2.IsOn = false;
            } else throw new Exception($"Tried staging down tandem compressor past the minimum valid stage ({this.StageNumberOperating}). Valid staging for a tandem compressor is 2 (both on), 1 (compressor 1 on), or 0 (both off).");
        }

        /// <summary>
        /// Mirrors staging down. After the base call, stage 1 keeps only the first compressor on
        /// and stage 2 turns both on; any other stage throws.
        /// </summary>
        internal override void StageUpCompressor() {
            base.StageUpCompressor();
            if (this.StageNumberMaximum > 2) throw new Exception("Tried staging up tandem compressor past maximum stage.");
            if (this.StageNumberOperating == 1) {
                this.Compressor1.IsOn = true;
                this.Compressor2.IsOn = false;
            } else if (this.StageNumberOperating == 2) {
                this.Compressor1.IsOn = true;
                this.Compressor2.IsOn = true;
            } else throw new Exception($"Tried staging up tandem compressor past the maximum valid stage ({this.StageNumberOperating}). Valid staging for a tandem compressor is 2 (both on), 1 (compressor 1 on), or 0 (both off).");
        }

        /// <summary>
        /// Validates each inner compressor against the DAO in that compressor's own last operating
        /// mode, not the tandem's, and returns both result lists concatenated.
        /// </summary>
        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao) {
            var results = new List<ValidationResult>();
            results.AddRange(ValidationService.PostComponentPerformanceValidateCompressor(this.Compressor1, dao, this.Compressor1.OperatingMode));
            results.AddRange(ValidationService.PostComponentPerformanceValidateCompressor(this.Compressor2, dao, this.Compressor2.OperatingMode));
            return results;
        }

        /// <summary>
        /// Copies suction temperature, discharge temperature, superheat and subcool into the given
        /// compressor and returns the same instance.
        /// </summary>
        private Compressor SetCompressorValues(Compressor comp, double sst, double sdt, double superheat, double subcool) {
            comp.SaturatedSuctionTemp_F = sst;
            comp.SaturatedDischargeTemp_F = this.SaturatedDischargeTemp_F;
            comp.Superheat_dF = superheat;
            comp.Subcool_dF = subcool;
            return comp;
        }
    }
}
