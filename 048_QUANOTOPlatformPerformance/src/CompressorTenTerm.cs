/*
 * Computes compressor capacity, power, current and mass flow from 10-coefficient cubic polynomials
 * in saturated suction and discharge temperature. Its constructors load one or more definitions
 * into coefficient groups sorted by modulation value. Loading decides the compressor kind: fixed
 * with one group, staged with one group per stage, or continuously modulating with groups
 * interpolated by modulation value. Performance picks or interpolates the matching group and
 * evaluates each polynomial. It then applies the subcooling and mass-flow corrections and derives
 * displacement, heat of rejection and the refrigerant stream points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance {
    internal class CompressorTenTerm : Compressor {

        /// <summary>
        /// Groups hold the coefficients sorted by ascending modulation value. Staged groups are
        /// numbered 1..n in that order; non-staged groups have stage 0.
        /// </summary>
        internal List<CoefficientGroup> CoefficientGroups { get; set; }
        internal override bool IsVariableSpeed => false;

        /// <summary>
        /// Defaults describe a fixed, single-stage compressor that is on. Load replaces the staging
        /// and modulation values to match the data.
        /// </summary>
        private CompressorTenTerm(PerformanceConfiguration config) : base(config) {
            // For doing looped staging, a single-stage is an edge case.
            this.IsStaged = false;
            this.StageNumberMinimum = 1;
            this.StageNumberMaximum = 1;
            this.StageNumberOperating = 1;

            this.IsModulating = false;
            this.IsOn = true;
            this.ModulationValueInitial = 1.0;
            this.ModulationValueMaximum = 1.0;
            this.ModulationValueMinimum = 1.0;
        }

        /// <summary>
        /// The list form always reports twoStep as its Type, whether Load decided it is fixed,
        /// staged or modulating.
        /// </summary>
        internal CompressorTenTerm(List<CompressorDefinition> data, PerformanceConfiguration config) : this(config) {
            this.Load(data);
            this.Type = CompressorType.twoStep;
            // Motor data and envelopes come from the first definition in the list as passed, not
            // from the sorted first.
            var lastdata = data.First();
            this.MotorData = lastdata.MotorData;
            this.Envelopes = lastdata.Envelopes;
            // Runs after Load, so it acts on the modulation range Load set.
            this.SetModulationFraction(1.0);
        }

        /// <summary>
        /// A single definition is wrapped in a one-element list, so Load treats it as fixed: not
        /// staged, not modulating.
        /// </summary>
        internal CompressorTenTerm(CompressorDefinition data, PerformanceConfiguration config) : this(config) {
            this.Load([data] );
            this.Type = CompressorType.TenTerm;
            this.MotorData = data.MotorData;
            this.Envelopes = data.Envelopes;
        }

        /// <summary>
        /// Records the mode and rejects an inactive component before any calculation.
        /// </summary>
        public override void CalculatePerformance(UnitOperationMode operatingMode) {
            this.OperatingMode = operatingMode;
            if (this.IsComponentActive == false) throw new Exception(Error_InactiveCompressor);
            this.CalculatePerformanceComponentOn();
        }

        /// <summary>
        /// This holds the shared calculation. Entering stream points are computed first because the
        /// mass flow correction reads them; leaving points are computed after mass flow is set.
        /// </summary>
        protected virtual void CalculatePerformanceComponentOn() {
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
                // Calculate Capacity, Power, Amperage and MassFlow
                double massFlow;
                // Fixed compressor: the single group is evaluated directly at the current suction
                // and discharge temperatures.
                if (!this.IsStaged && !this.IsModulating) {
                    CoefficientGroup active = this.CoefficientGroups.First();
                    {
                        this.Capacity_btuHOUR = CalculateTenTermCoefficientProperty(active.Capacity_btuHOUR, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                        this.Capacity_btuHOUR = SubcoolingAdjustment(this.Capacity_btuHOUR, this.Subcool_dF, this.RatedSubcool_dF);
                    }
                    this.InputPower_W = CalculateTenTermCoefficientProperty(active.Power_W, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                    this.Current_A = CalculateTenTermCoefficientProperty(active.Amperage_A, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                    massFlow = CalculateTenTermCoefficientProperty(active.MassFlow_lbmHOUR, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);

                } else if (this.IsStaged) {
                    // Staged compressor: the group whose StageNumber equals the operating stage is
                    // used. For example, operating stage 2 of 3 picks the middle group. Stage 0
                    // matches nothing and throws.
                    IEnumerable<CoefficientGroup> currentStage = this.CoefficientGroups.Where(g => g.StageNumber == this.StageNumberOperating);
                    if (!currentStage.Any()) throw new Exception("Could not find any active coefficient groups for staged compressor.");
                    CoefficientGroup active = currentStage.First();

                    {
                        this.Capacity_btuHOUR = CalculateTenTermCoefficientProperty(active.Capacity_btuHOUR, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                        this.Capacity_btuHOUR = SubcoolingAdjustment(this.Capacity_btuHOUR, this.Subcool_dF, this.RatedSubcool_dF);
                    }

                    this.InputPower_W = CalculateTenTermCoefficientProperty(active.Power_W, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                    this.Current_A = CalculateTenTermCoefficientProperty(active.Amperage_A, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                    massFlow = CalculateTenTermCoefficientProperty(active.MassFlow_lbmHOUR, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                } else if (this.IsModulating) {
                    CoefficientGroup active;

                    // Modulating compressor: the internal limit starts at the operating modulation
                    // value and selects an interpolated coefficient group.
                    this.ModulationValueOperatingInternalLimit = this.ModulationValueOperating;
                    active = Compressor.InterpolateCoefficientGroup(this.CoefficientGroups, this.ModulationValueOperatingInternalLimit);

                    // The closure re-interpolates from the current internal limit on every call
                    // and writes the captured group. Capacity therefore uses the group from the
                    // last interpolation before it runs, and mass flow uses the group from the
                    // power call just before it.
                    Func<double> calculatePower = () => {
                        active = Compressor.InterpolateCoefficientGroup(this.CoefficientGroups, this.ModulationValueOperatingInternalLimit);
                        return CalculateTenTermCoefficientProperty(active.Power_W, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                    };
                    // The power calculation is handed to the amp-limit check, which may call it
                    // while deciding the limit.
                    this.CheckAmpLimit(calculatePower);
                    {
                        this.Capacity_btuHOUR = CalculateTenTermCoefficientProperty(active.Capacity_btuHOUR, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                        this.Capacity_btuHOUR = SubcoolingAdjustment(this.Capacity_btuHOUR, this.Subcool_dF, this.RatedSubcool_dF);
                    }
                    this.InputPower_W = calculatePower();
                    massFlow = CalculateTenTermCoefficientProperty(active.MassFlow_lbmHOUR, this.SaturatedSuctionTemp_F, this.SaturatedDischargeTemp_F);
                } else {
                    throw new NotImplementedException("Received unknown/invalid compressor type for CompressorTenTerm.CalculatePerformanceComponentOn()");
                }

                // The polynomial mass flow is scaled by a correction taken from the entering point
                // and the rated superheat, using whichever fluid engine is active.
                if (this.UseNewFluidEngine) {
                    massFlow *= Compressor.CalculateMassFlowCorrection(this.Entering.RefrigerationStreamPointNew, this.RatedSuperheat_dF);
                } else {
                    massFlow *= Compressor.CalculateMassFlowCorrection(this.Entering.RefrigerationStreamPoint, this.RatedSuperheat_dF);
                }

                this.MassFlow_lbmHOUR = massFlow;
                // Displacement scales nominal displacement by the limit over the maximum. For
                // example, 10 × 0.6 / 1.2 gives 5.
                this.DisplacementOperating = this.DisplacementNominal * this.ModulationValueOperatingInternalLimit / this.ModulationValueMaximum;
                this.HeatOfRejection_btuHOUR = this.CalculateTotalHeatOfRejection();
            }

            this.Leaving.RefrigerationStreamPoint = this.CalculateOutletRefrigerantPoint();
            this.Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.totalMassFlow, this.MassFlow_lbmHOUR);
            if (this.UseNewFluidEngine) {
                this.Leaving.RefrigerationStreamPointNew = this.CalculateOutletRefrigerantPointNew();
                this.Entering.RefrigerationStreamPointNew.UpdateFlowRates(FluidStreamFlowInput.totalMassFlow, this.MassFlow_lbmHOUR);
            }
            // Outlet pressure divided by inlet pressure, always from the original stream points
            // even when the new fluid engine also runs.
            this.CompressionRatio_fraction = this.Leaving.RefrigerationStreamPoint.Pressure / this.Entering.RefrigerationStreamPoint.Pressure;
        }

        public override List<ValidationResult> RunPostComponentPerformanceValidation(QUANOTO.FeatureStrings.FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao) {
            return ValidationService.PostComponentPerformanceValidateCompressor(this, dao, this.OperatingMode);
        }

        /// <summary>
        /// Evaluates the 10-term cubic in suction (sst) and discharge (sdt) temperature. The list
        /// needs at least ten entries, and a NaN coefficient makes the result NaN.
        /// </summary>
        internal static double CalculateTenTermCoefficientProperty(List<double> coefficients, double sst, double sdt) {
            double sstSq = Math.Pow(sst, 2);
            double sstCb = Math.Pow(sst, 3);
            double sdtSq = Math.Pow(sdt, 2);
            double sdtCb = Math.Pow(sdt, 3);

            // The term order is 1, S, D, S², D·S, D², S³, D·S², S·D², D³. For example,
            // coefficients [1, 2, 3, 0…] with S = 40 and D = 100 give 1 + 80 + 300 = 381.
            return coefficients[0]
                + coefficients[1] * sst
                + coefficients[2] * sdt
                + coefficients[3] * sstSq
                + coefficients[4] * sdt * sst
                + coefficients[5] * sdtSq
                + coefficients[6] * sstCb
                + coefficients[7] * sdt * sstSq
                + coefficients[8] * sst * sdtSq
                + coefficients[9] * sdtCb;
        }

        /// <summary>
        /// An empty list is rejected here, so every loaded compressor has at least one coefficient
        /// group.
        /// </summary>
        private void Load(List<CompressorDefinition> data) {
            if (data.Count == 0) throw new DataNullException("Received 0 compressor definitions for creating 10-term coefficient compressor.");
            // Sorting makes the first definition the lowest modulation and the last the highest.
            // Minimum, maximum and stage numbering all depend on this order.
            var sorted = data.OrderBy(d => d.ModulationValue).ToList();
            CompressorDefinition first = sorted.First();
            CompressorDefinition last = sorted.Last();
            // The kind is chosen from the count and the lowest definition's continuous-modulation
            // flag. For example, three non-continuous definitions become a staged compressor with
            // stage maximum 3.
            if (sorted.Count == 1) {
                this.IsStaged = false;
                this.IsModulating = false;
            } else if (first.IsContinuousModulation) {
                this.IsStaged = false;
                this.IsModulating = true;
            } else {
                this.IsStaged = true;
                this.IsModulating = false;
                this.StageNumberMaximum = sorted.Count;
            }
            // Shared properties come from the lowest-modulation definition only.
            this.LoadCommonProperties(first);
            // A missing modulation value defaults to 1. The range runs from the lowest
            // definition's value to the highest's, and the current value starts at the maximum.
            this.ModulationValueInitial = last.ModulationValue.GetValueOrDefault(1);
            this.ModulationValueMaximum = last.ModulationValue.GetValueOrDefault(1);
            this.ModulationValueMinimum = first.ModulationValue.GetValueOrDefault(1);
            this.SetModulationValue(this.ModulationValueMaximum);

            // Missing amperage, mass flow, modulation or displacement values become NaN instead of
            // failing. Calculations that use them then yield NaN.
            this.CoefficientGroups = [];
            foreach (var d in sorted) {
                var cg = new CoefficientGroup(10) {
                    Capacity_btuHOUR = [d.C0, d.C1, d.C2, d.C3, d.C4, d.C5, d.C6, d.C7, d.C8, d.C9],
                    Power_W = [d.P0, d.P1, d.P2, d.P3, d.P4, d.P5, d.P6, d.P7, d.P8, d.P9],
                    Amperage_A = [
                        d.A0 ?? double.NaN,
                        d.A1 ?? double.NaN,
                        d.A2 ?? double.NaN,
                        d.A3 ?? double.NaN,
                        d.A4 ?? double.NaN,
                        d.A5 ?? double.NaN,
                        d.A6 ?? double.NaN,
                        d.A7 ?? double.NaN,
                        d.A8 ?? double.NaN,
                        d.A9 ?? double.NaN
                    ],
                    MassFlow_lbmHOUR = [d.M0 ?? double.NaN, d.M1 ?? double.NaN, d.M2 ?? double.NaN, d.M3 ?? double.NaN, d.M4 ?? double.NaN, d.M5 ?? double.NaN, d.M6 ?? double.NaN, d.M7 ?? double.NaN, d.M8 ?? double.NaN, d.M9 ?? double.NaN],
                    ModulationValue = d.ModulationValue ?? double.NaN,
                    Displacement = d.Displacement ?? double.NaN
                };
                // Stage numbers follow ascending modulation. For example, values 0.5, 0.75 and 1.0
                // become stages 1, 2 and 3.
                if (this.IsStaged) cg.StageNumber = this.CoefficientGroups.Count + 1;
                else cg.StageNumber = 0;
                this.CoefficientGroups.Add(cg);
            }

            // The stage range is reset after the loop so it matches the number of groups actually
            // built.
            if (this.IsStaged) {
                this.StageNumberMinimum = 1;
                this.StageNumberMaximum = this.CoefficientGroups.Count;
            }
            // The compressor starts at its highest stage. This is 1 for fixed or modulating data,
            // because Load does not change StageNumberMaximum for them.
            this.StageNumberOperating = this.StageNumberMaximum;
        }
    }
}
