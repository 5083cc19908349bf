/*
 * Models a variable-speed vapor-injection compressor in heating operation by chaining curve-fit
 * correlations. CalculatePerformance takes the saturated suction pressure from the entering
 * refrigerant point and the discharge pressure from the saturated discharge temperature, then
 * converts the modulation value to revolutions per second. Injection pressure feeds suction mass
 * flow, and the corrected suction flow feeds injection flow; their sum feeds indoor capacity,
 * while pressures, speed and injection pressure feed discharge temperature and power. Load fixes
 * coefficients and correction factors at construction. UpdateOperatingConditions must run before
 * CalculatePerformance, or the air-side inputs stay NaN and so do both capacities.
 */
using QUANOTO.Platform.Extension;

namespace QUANOTO.Platform.Performance
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUANOTO.FeatureStrings;
    using QUANOTO.Platform.Calculation;
    using QUANOTO.Platform.DataAccess;
    using QUANOTO.Platform.Domain;
    using QUANOTO.Platform.Domain.Enum;
    using QUANOTO.Platform.Domain.Exceptions;
    using QUANOTO.Platform.Domain.Objects;
    using QUANOTO.Platform.Entity;
    using QUANOTO.Platform.Fluid;

    /// <summary>
    /// Updated at conditions method for Vapor Injection Mode
    /// </summary>
    internal class CompressorInjectionMode : Compressor
    {
        /// <summary>
        /// Reports variable speed unconditionally; CalculatePerformance derives a continuous speed
        /// from the modulation values rather than picking stages.
        /// </summary>
        internal override bool IsVariableSpeed => true;

        /// <summary>
        /// Parsed from the data's mode in Load; picks the entropy offset in the two-phase fallback
        /// of the discharge temperature and is passed on to post-component validation.
        /// </summary>
        internal CompressorInjectionState InjectionState { get; private set; }

        /// <summary>
        /// Built once in Load; each static correlation reads its own coefficient list from this
        /// group by fixed index.
        /// </summary>
        internal CoefficientGroupInjection CoefficientSets { get; private set; }

        /// <summary>
        /// NaN until the first calculation, set to 0 when the compressor is off, and rejected with
        /// an exception when a running calculation gives NaN or a value at or below zero.
        /// </summary>
        internal double PressureInjection_psia { get; private set; } = double.NaN;

        /// <summary>
        /// Saturation temperature at the injection pressure, filled in only after the outlet points
        /// are built.
        /// </summary>
        internal double SaturationInjectionTemperature_F { get; private set; } = double.NaN;

        /// <summary>
        /// Holds the suction flow after MassFlowSuctionCorrection is applied; the injection flow
        /// and outdoor capacity are computed from this corrected value.
        /// </summary>
        internal double MassFlowSuction_lbmHOUR { get; private set; } = double.NaN;

        /// <summary>
        /// Holds the injection flow after its own correction; because it is scaled from the already
        /// corrected suction flow, both factors compound, e.g. 0.95 and 1.1 give 1.045 times the
        /// raw curve ratio.
        /// </summary>
        internal double MassFlowInjection_lbmHOUR { get; private set; } = double.NaN;

        /// <summary>
        /// Cached on each CalculatePerformance call from the entering legacy point and shared by
        /// every correlation in that call.
        /// </summary>
        private double SaturatedSuctionPressure_psia = double.NaN;

        /// <summary>
        /// Cached on each call as the saturated vapor pressure at SaturatedDischargeTemp; the
        /// legacy outlet point also uses it as its pressure.
        /// </summary>
        private double SaturatedDischargePressure_psia = double.NaN;

        /// <summary>
        /// Multiplier from the compressor data; 1.0 leaves the curve result unchanged.
        /// </summary>
        internal double MassFlowSuctionCorrection { get; private set; } = 1.0;

        internal double MassFlowInjectionCorrection { get; private set; } = 1.0;

        /// <summary>
        /// Also written to HeatOfRejection by CalculatePerformance.
        /// </summary>
        internal double CapacityIndoor_btuHOUR { get; private set; } = double.NaN;

        /// <summary>
        /// Also written to the base Capacity by CalculatePerformance.
        /// </summary>
        internal double CapacityOutdoor_btuHOUR { get; private set; } = double.NaN;

        /// <summary>
        /// Revolutions per second; Load sets it to 0 and CalculatePerformance replaces it from the
        /// modulation value.
        /// </summary>
        internal double CompressorSpeed_RPS { get; private set; } = double.NaN;

        internal double MaxCompressorSpeed_RPS { get; private set; } = double.NaN;

        /// <summary>
        /// This and the next air-side inputs are set only by UpdateOperatingConditions; until then
        /// they are NaN and any capacity that uses them comes out NaN.
        /// </summary>
        internal double AmbientTemperatureDB_F { get; private set; } = double.NaN;

        internal double AmbientTemperatureWB_F { get; private set; } = double.NaN;

        internal double SupplyAir_SCFM { get; private set; } = double.NaN;

        internal double MixedAirTemperatureDB_F { get; private set; } = double.NaN;

        internal double Condenser_CFM { get; private set; } = double.NaN;

        internal CompressorInjectionMode(CompressorInjection data, MotorDefinition motor, PerformanceConfiguration config) : base(config)
        {
            // The motor is stored before Load runs, and Load then fills model, coefficients,
            // envelope and correction data.
            MotorData = motor;
            Load(data);
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored first so post-component validation later sees the mode of this calculation.
            OperatingMode = operatingMode;

            if (!IsComponentActive)
            {
                throw new NotImplementedException();
            }

            // Both a legacy and a new entering point are kept: pressures come from the legacy one,
            // while density and temperature for the correlations come from the new one.
            Entering.RefrigerationStreamPoint = CalculateInletRefrigerantPoint();
            Entering.RefrigerationStreamPointNew = CalculateInletRefrigerantPointNew();

            SaturatedSuctionPressure_psia = Entering.RefrigerationStreamPoint.Pressure_psia;

            // A saturated vapor point (quality 1.0) at the saturated discharge temperature yields
            // the discharge pressure for all correlations.
            var tempFluidPoint = new FluidPoint(RefrigerantNew, FluidStateInputs.TemperatureQuality, SaturatedDischargeTemp, 1.0);
            SaturatedDischargePressure_psia = tempFluidPoint.Pressure_psia;

            // Compressor Speed
            if (ModulationUnits == ModulationValueUnits.SoftwareInput)
            {
                // Software input values are already taken as revolutions per second and are used
                // unchanged.
                CompressorSpeed_RPS = ModulationValueOperating;
                MaxCompressorSpeed_RPS = ModulationValueMaximum;
            }
            else if (ModulationUnits == ModulationValueUnits.RevoltionsPerMinute)
            {
                // Revolutions per minute divided by 60, e.g. 3600 rpm becomes 60 rps and a 7200
                // rpm maximum becomes 120 rps.
                CompressorSpeed_RPS = ModulationValueOperating / 60.0;
                MaxCompressorSpeed_RPS = ModulationValueMaximum / 60.0;
            }
            else
            {
                throw new NotImplementedException();
            }

            if (IsCompressorOn)
            {
                // Current is not modeled for this compressor and stays zero while running.
                Current = 0.0;

                // Calculate injection pressure
                PressureInjection_psia = CalculatePressureVaporInjection_psia(SaturatedSuctionPressure_psia,
                                                                              SaturatedDischargePressure_psia,
                                                                              CompressorSpeed_RPS,
                                                                              CoefficientSets);

                // Calculate suction mass flow
                MassFlowSuction_lbmHOUR = CalculateMassFlowSuction_lbmHR(SaturatedSuctionPressure_psia,
                                                                         SaturatedDischargePressure_psia,
                                                                         CompressorSpeed_RPS,
                                                                         CoefficientSets,
                                                                         Entering.RefrigerationStreamPointNew.Density_lbmFT3,
                                                                         PressureInjection_psia);
                // The correction is applied before injection flow and outdoor capacity are
                // computed, so both see the corrected suction flow.
                MassFlowSuction_lbmHOUR = MassFlowSuction_lbmHOUR * MassFlowSuctionCorrection;

                // Calculate injection mass flow
                MassFlowInjection_lbmHOUR = CalculateMassFlowInjection_lbmHR(SaturatedSuctionPressure_psia,
                                                                             SaturatedDischargePressure_psia,
                                                                             CompressorSpeed_RPS,
                                                                             MaxCompressorSpeed_RPS,
                                                                             CoefficientSets,
                                                                             Entering.RefrigerationStreamPointNew.Density_lbmFT3,
                                                                             MassFlowSuction_lbmHOUR,
                                                                             PressureInjection_psia);
                MassFlowInjection_lbmHOUR = MassFlowInjection_lbmHOUR * MassFlowInjectionCorrection;

                // Calculate total mass flow
                MassFlow = MassFlowSuction_lbmHOUR + MassFlowInjection_lbmHOUR;

                // Calculate discharge temperature
                var dischargeTemperature_F = CalculateDischargeTemperatureVI_F(SaturatedSuctionPressure_psia,
                                                                               SaturatedDischargePressure_psia,
                                                                               CompressorSpeed_RPS,
                                                                               CoefficientSets,
                                                                               Entering.RefrigerationStreamPointNew.Temperature_F,
                                                                               PressureInjection_psia,
                                                                               RefrigerantNew,
                                                                               InjectionState);

                // Calculate power
                Power = CalculateCompressorPower_W(SaturatedSuctionPressure_psia,
                                                   SaturatedDischargePressure_psia,
                                                   CompressorSpeed_RPS,
                                                   CoefficientSets,
                                                   PressureInjection_psia);

                // Calculate capacity
                Capacity = CapacityOutdoor_btuHOUR = CalculateOutdoorRefCapacity_btuHR(SaturatedSuctionPressure_psia,
                                                                                       SaturatedDischargePressure_psia,
                                                                                       CompressorSpeed_RPS,
                                                                                       CoefficientSets,
                                                                                       AmbientTemperatureDB_F,
                                                                                       AmbientTemperatureWB_F,
                                                                                       Condenser_CFM,
                                                                                       Entering.RefrigerationStreamPointNew.Density_lbmFT3,
                                                                                       MassFlowSuction_lbmHOUR);

                // Indoor capacity is driven by the total corrected mass flow and is reported as
                // heat of rejection, while the outdoor capacity above becomes the base Capacity.
                HeatOfRejection = CapacityIndoor_btuHOUR = CalculateIndoorRefCapacity_btuHR(SaturatedSuctionPressure_psia,
                                                                                            SaturatedDischargePressure_psia,
                                                                                            CompressorSpeed_RPS,
                                                                                            MaxCompressorSpeed_RPS,
                                                                                            CoefficientSets,
                                                                                            SaturatedSuctionTemp,
                                                                                            SaturatedDischargeTemp,
                                                                                            SupplyAir_SCFM,
                                                                                            MixedAirTemperatureDB_F,
                                                                                            Entering.RefrigerationStreamPointNew.Density_lbmFT3,
                                                                                            MassFlow);

                // Exceptions
                if (double.IsNaN(MassFlow) || MassFlow <= 0)
                {
                    // The checks run after every result has been assigned, so when one throws the
                    // properties above already hold the rejected values.
                    throw new PlatformException($"Calculated an invalid compressor mass flow rate: {MassFlow:f1} lbm/h");
                }
                if (double.IsNaN(MassFlowInjection_lbmHOUR) || MassFlowInjection_lbmHOUR <= 0)
                {
                    throw new PlatformException($"Calculated an invalid compressor injection mass flow rate: {MassFlowInjection_lbmHOUR:f1} lbm/h");
                }
                if (double.IsNaN(Power) || Power <= 0)
                {
                    throw new PlatformException($"Calculated an invalid compressor power: {Power:f1} W");
                }
                if (double.IsNaN(PressureInjection_psia) || PressureInjection_psia <= 0)
                {
                    throw new PlatformException($"Calculated an invalid compressor injection pressure: {PressureInjection_psia:f1} psia");
                }

                // Set outlet reference stream
                Leaving.RefrigerationStreamPoint = CalculateOutletRefrigerantPoint(dischargeTemperature_F, MassFlow);
                // The entering point carries only the suction flow, while the leaving points carry
                // the total of suction plus injection flow.
                Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, MassFlowSuction_lbmHOUR);

                // Built from discharge temperature and saturated discharge temperature, not from
                // discharge pressure as in the legacy point.
                Leaving.RefrigerationStreamPointNew = CalculateOutletRefrigerantPointNew(dischargeTemperature_F, MassFlow);
                Entering.RefrigerationStreamPointNew.UpdateFlowRates(FluidStreamFlowInput.MassFlowRate, MassFlowSuction_lbmHOUR);

                //calculate saturated injection tempearture
                var tempSaturatedInjectionFluidPoint = new FluidPoint(Leaving.RefrigerationStreamPointNew.Type, FluidStateInputs.PressureSatVapor, PressureInjection_psia, 0.0);
                // A saturated vapor point at the injection pressure, using the leaving point's
                // fluid type, gives the saturated injection temperature.
                SaturationInjectionTemperature_F = tempSaturatedInjectionFluidPoint.TemperatureSaturation_F;
            }
            else
            {
                // When the compressor is off, flows, power, capacity, heat of rejection and the
                // injection results are zeroed; the speed computed above is kept.
                Capacity = 0.0;
                Power = 0.0;
                Current = 0.0;
                MassFlow = 0.0;
                DisplacementOperating = 0.0;
                HeatOfRejection = 0.0;
                PressureInjection_psia = 0.0;
                SaturationInjectionTemperature_F = 0.0;
                MassFlowSuction_lbmHOUR = 0.0;
                MassFlowInjection_lbmHOUR = 0.0;
            }
        }

        /// <summary>
        /// Calculates the outlet refrigerant stream point given the discharge temperature and mass flow rate
        /// </summary>
        /// <param name="dischargeTemperature_F"></param>
        /// <param name="massFlow_lbmHOUR"></param>
        /// <returns></returns>
        internal QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint CalculateOutletRefrigerantPoint(double dischargeTemperature_F, double massFlow_lbmHOUR)
        {
            // Builds the legacy outlet point from pressure and temperature, with the saturated
            // discharge pressure and the discharge temperature as the state inputs.
            return new QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate,
            massFlow_lbmHOUR,
            Refrigerant,
            FluidPointInputOption.PressureTemperature,
            SaturatedDischargePressure_psia,
            dischargeTemperature_F);
        }

        /// <summary>
        /// Builds the new outlet stream point at the given mass flow from discharge temperature and
        /// saturated discharge temperature; any construction error goes straight to the caller.
        /// </summary>
        internal FluidStreamPoint CalculateOutletRefrigerantPointNew(double dischargeTemperature_F, double massFlow_lbmHOUR)
        {
            try
            {
                var fsp = new FluidStreamPoint(FluidStreamFlowInput.MassFlowRate,
                                               massFlow_lbmHOUR,
                                                       RefrigerantNew,
                                                       FluidStateInputs.TemperatureSaturationTemperature,
                                                       dischargeTemperature_F,
                                                       SaturatedDischargeTemp);
                return fsp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies heating air-side conditions into the properties the capacity correlations read,
        /// plus the condenser airflow given by the caller.
        /// </summary>
        public void UpdateOperatingConditions(List<OperatingCondition> oc, double condenser_CFM)
        {
            // Single throws unless exactly one condition is marked heating, so lists with no
            // heating entry or with two heating entries fail here.
            OperatingCondition ooc = oc.Single(c => c.IsHeating);

            AmbientTemperatureDB_F = ooc.OutsideAirStreamPoint.DryBulb;
            AmbientTemperatureWB_F = ooc.OutsideAirStreamPoint.WetBulb;
            SupplyAir_SCFM = ooc.MixedAirStreamPoint.StandardVolumetricFlowRate;
            MixedAirTemperatureDB_F = ooc.MixedAirStreamPoint.DryBulb;
            Condenser_CFM = condenser_CFM;
        }



        /// <summary>
        /// Pre-performance validation is not supported for this compressor and always throws.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            throw new NotImplementedException();
        }

        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Validation gets both the operating mode stored by CalculatePerformance and the
            // injection state parsed in Load.
            return ValidationService.PostComponentPerformanceValidateInjectionCompressor(this, dao, OperatingMode, InjectionState);
        }


        private void Load(CompressorInjection data)
        {
            // The data's mode text is turned into the injection state through the ToEnum
            // extension.
            InjectionState = data.Mode.ToEnum<CompressorInjectionState>();
            
            Model = data.Model;

            // Use vapor injection coefficients
            CoefficientSets = new CoefficientGroupInjection(data);

            // Speeds start at zero and get real values only in CalculatePerformance.
            CompressorSpeed_RPS = 0.0;
            MaxCompressorSpeed_RPS = 0.0;

            Subcool = data.Subcool;
            Superheat = data.Superheat;

            EnvelopeGroup = data.EnvelopeGroupName;

            MassFlowSuctionCorrection = data.MassFlowSuctionCorrection;
            MassFlowInjectionCorrection = data.MassFlowInjectionCorrection;
            // The single base mass flow correction is held at 1.0 because this class scales
            // suction and injection flows separately.
            MassFlowCorrection = 1.0;
            PowerCorrection = data.PowerCorrection;
        }

        /// <summary>
        /// Lets callers build the coefficient group from raw injection data without constructing a
        /// compressor.
        /// </summary>
        internal static CoefficientGroupInjection GetCoefficientsFromCompressorInjection(CompressorInjection VIComp) // Method added to get coefficients
        {
            return new CoefficientGroupInjection(VIComp);
        }

        /// <summary>
        /// Computes c0 + c1*rps + c2*(Pd/Ps)^c3 + c4*Pmean^c5, with Pmean the average of suction
        /// and discharge pressure; e.g. Ps 100 and Pd 400 psia give a ratio of 4 and Pmean 250.
        /// Suction pressure must be nonzero.
        /// </summary>
        internal static double CalculatePressureVaporInjection_psia(double satSucPressure_psia,
                                                                   double satDischPressure_psia,
                                                                   double compressorRPS,
                                                                   CoefficientGroupInjection coefficientVI)
        {
            List<double> coeffs = coefficientVI.CoefficientPressureInjection_Heating_psia;

            double meanSatPressure = (satSucPressure_psia + satDischPressure_psia) / 2;
            return coeffs[0] + (coeffs[1] * compressorRPS) + (coeffs[2] * Math.Pow((satDischPressure_psia / satSucPressure_psia), coeffs[3])) + (coeffs[4] * Math.Pow(meanSatPressure, coeffs[5]));
        }

        internal static double CalculateMassFlowSuction_lbmHR(double saturatedSuctionPressure_psia,
                                                              double saturatedDischargePressure_psia,
                                                              double compressorRPS,
                                                              CoefficientGroupInjection coefficientVI,
                                                              double suctionDensity_lbmFT3,
                                                              double? pressureVI_psia = null)
        {
            List<double> coeffs = coefficientVI.CoefficientMassFlowSuction_lbmHOUR;
            pressureVI_psia ??= CalculatePressureVaporInjection_psia(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressorRPS, coefficientVI);

            // The bracket is c0 + c1*rps + c2*(Pd/Ps)^c3 + c4*(Pvi/Ps)^c3, both ratios sharing
            // exponent c3, times suction density; e.g. a bracket of 50 with density 1.2 lbm/ft3
            // gives 60 lbm/h. When no injection pressure is passed it is computed from the same
            // inputs.
            var retVal = (coeffs[0] + (coeffs[1] * compressorRPS) + (coeffs[2] * Math.Pow((saturatedDischargePressure_psia / saturatedSuctionPressure_psia), coeffs[3])) + (coeffs[4] * Math.Pow(pressureVI_psia.Value / saturatedSuctionPressure_psia, coeffs[3]))) * suctionDensity_lbmFT3;

            return retVal;
        }

        /// <summary>
        /// Returns injection flow as a fraction of suction flow; missing suction flow or injection
        /// pressure are recomputed from the curves without any correction factor.
        /// </summary>
        internal static double CalculateMassFlowInjection_lbmHR(double saturatedSuctionPressure_psia,
                                                                double saturatedDischargePressure_psia,
                                                                double compressorSpeed_RPS,
                                                                double maxCompressorSpeed_RPS,
                                                                CoefficientGroupInjection coefficientVI,
                                                                double suctionDensity_lbmFT3,
                                                                double? massflowSuct_lbmHOUR = null,
                                                                double? pressureVI_psia = null)
        {
            massflowSuct_lbmHOUR ??= CalculateMassFlowSuction_lbmHR(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressorSpeed_RPS, coefficientVI, suctionDensity_lbmFT3);
            pressureVI_psia ??= CalculatePressureVaporInjection_psia(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressorSpeed_RPS, coefficientVI);
            var coeffs = coefficientVI.CoefficientMassFlowInjection_lbmHOUR;

            // Fraction is c0 + c1*Pvi/Ps + c2*rps/maxRps; e.g. c0 0.05, c1 0.1 with Pvi/Ps 2, c2
            // 0.05 at 60 of 120 rps gives 0.275, so 400 lbm/h suction gives 110 lbm/h injected. A
            // zero maximum speed makes the speed term infinite or NaN.
            return (coeffs[0] + ((coeffs[1] * pressureVI_psia.Value) / saturatedSuctionPressure_psia) + ((coeffs[2] * compressorSpeed_RPS) / maxCompressorSpeed_RPS)) * massflowSuct_lbmHOUR.Value;
        }

        /// <summary>
        /// Sums uncorrected suction and injection flows from the curves alone; indoor capacity uses
        /// it when no total flow is supplied.
        /// </summary>
        internal static double CalculateMassFlowTotal_lbmHR(double saturatedSuctionPressure_psia,
                                                               double saturatedDischargePressure_psia,
                                                               double compressorSpeed_RPS,
                                                               double maxCompressorSpeed_RPS,
                                                               CoefficientGroupInjection coefficientVI,
                                                               double suctionDensity_lbmFT3)
        {

            double massFlowSuction = CalculateMassFlowSuction_lbmHR(saturatedSuctionPressure_psia,
                                                                    saturatedDischargePressure_psia,
                                                                    compressorSpeed_RPS,
                                                                    coefficientVI,
                                                                    suctionDensity_lbmFT3);
            double massFlowInjection = CalculateMassFlowInjection_lbmHR(saturatedSuctionPressure_psia,
                                                                        saturatedDischargePressure_psia,
                                                                        compressorSpeed_RPS,
                                                                        maxCompressorSpeed_RPS,
                                                                        coefficientVI,
                                                                        suctionDensity_lbmFT3);
            return massFlowSuction + massFlowInjection;

        }

        internal static double CalculateCompressorPower_W(double saturatedSuctionPressure_psia,
                                                             double saturatedDischargePressure_psia,
                                                             double compressor_RPS,
                                                             CoefficientGroupInjection coefficientVI,
                                                             double? pressureVI_psia = null)
        {
            List<double> coeffs = coefficientVI.CoefficientPowerHeating_W;
            double meanSatPressure = (saturatedSuctionPressure_psia + saturatedDischargePressure_psia) / 2;       // Calculating mean saturated pressure
            pressureVI_psia ??= CalculatePressureVaporInjection_psia(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressor_RPS, coefficientVI);

            // Power is c0 + c1*rps + c2*(Pd/Ps)^c3 + c4*(Pvi/Ps)^c3 + c5*Pmean^c3, with exponent
            // c3 shared by all three power terms.
            var retVal = coeffs[0] + (coeffs[1] * compressor_RPS) + (coeffs[2] * Math.Pow((saturatedDischargePressure_psia / saturatedSuctionPressure_psia), coeffs[3])) +
                         (coeffs[4] * Math.Pow((pressureVI_psia.Value / saturatedSuctionPressure_psia), coeffs[3])) +
                         (coeffs[5] * Math.Pow(meanSatPressure, coeffs[3]));
            return retVal;
        }

        /// <summary>
        /// Evaluates the discharge temperature correlation in kelvin, then checks it against the
        /// suction entropy and, where needed, moves the discharge state to a bounded entropy at
        /// discharge pressure before returning it in Fahrenheit.
        /// </summary>
        internal static double CalculateDischargeTemperatureVI_F(double saturatedSuctionPressure_psia,
                                                                double saturatedDischargePressure_psia,
                                                                double compressorSpeed_RPS,
                                                                CoefficientGroupInjection coefficientVI,
                                                                double suctionTemperature_F,
                                                                double? pressureInjection_psia,
                                                                QUANOTO.Platform.Fluid.FluidType type,
                                                                CompressorInjectionState state
                                                                )
        {
            // Vapor Injection calculation
            List<double> coeffs = coefficientVI.CoefficientTemperatureDischargeHeating_F;
            // Suction temperature is converted to kelvin because the correlation is evaluated in
            // kelvin and only its result is converted back.
            double Tsuc = UnitConversions.ConvertUnits(suctionTemperature_F, QUANOTO.Platform.Units.Deg_F, QUANOTO.Platform.Units.K, QUANOTO.Platform.UnitType.Temperature);
            double coefA = coeffs[0];
            double coefB = coeffs[1];
            double coefC = coeffs[2];
            double coefD = coeffs[3];
            double coefE = coeffs[4];
            double dischargeRatioTerm = Math.Pow(saturatedDischargePressure_psia / saturatedSuctionPressure_psia, coefC);
            // The nullable injection pressure is cast directly, so a null value throws here.
            double injectionRatioTerm = Math.Pow((double)pressureInjection_psia / saturatedSuctionPressure_psia, coefC);
            double ratioFactor = ((coefB * dischargeRatioTerm) + (coefD * injectionRatioTerm));
            // Result in kelvin is A + Tsuc*(B*(Pd/Ps)^C + D*(Pvi/Ps)^C) + E*rps, converted back to
            // Fahrenheit.
            double TdischOut = UnitConversions.ConvertUnits(coefA + Tsuc*ratioFactor + coefE*compressorSpeed_RPS, QUANOTO.Platform.Units.K, QUANOTO.Platform.Units.Deg_F, QUANOTO.Platform.UnitType.Temperature);
            
            // fix for injected two phase states
            FluidPoint fp1 = new FluidPoint(type, FluidStateInputs.PressureTemperature, saturatedSuctionPressure_psia, suctionTemperature_F);
            FluidPoint fp2;
            try
            {
                // If no state can be built from discharge pressure and the correlation
                // temperature, the catch branch treats it as injected two-phase flow.
                fp2 = new FluidPoint(type, FluidStateInputs.PressureTemperature, saturatedDischargePressure_psia, TdischOut);
            }
            catch { // two phase state injection
                // The fallback places the discharge state slightly below suction entropy: 0.006
                // lower in the Heating state and 0.002 lower otherwise.
                var entropyDelta = state == CompressorInjectionState.Heating ? -0.006 : -0.002;
                fp2 = new FluidPoint(type, FluidStateInputs.PressureEntropy, saturatedDischargePressure_psia, fp1.Entropy_btuLBMR + entropyDelta);
            }
            // optimize entropy
            double entropyDifference = fp2.Entropy_btuLBMR - fp1.Entropy_btuLBMR;
            double entropyTarget = double.NaN;                                     
            // Below suction entropy the discharge entropy is limited to at most 0.01 lower; e.g.
            // suction 0.42 and discharge 0.40 give a target of 0.41.
            if (entropyDifference < 0)
            { // lower limit
                entropyTarget = Math.Max(fp2.Entropy_btuLBMR, fp1.Entropy_btuLBMR - 0.01);
            }
            else if (entropyDifference > 0)
            { // upper limit
                // Above suction entropy it is limited to at most 0.3 higher, so a discharge
                // entropy 0.5 above suction is pulled back to suction plus 0.3.
                entropyTarget = Math.Min(fp2.Entropy_btuLBMR, fp1.Entropy_btuLBMR + 0.3);
            }
            else if (Mathematics.IsClose(0, entropyDifference, 1e-09, 0.001))
            {
                entropyTarget = fp2.Entropy_btuLBMR;
                TdischOut = fp2.Temperature_F;
            }
            // adjust discharge state point if needed
            if ((!double.IsNaN(entropyTarget)) && (!Mathematics.IsClose(entropyTarget, fp2.Entropy_btuLBMR, 1e-09, 0.001)))
            {
                fp2 = new FluidPoint(type, FluidStateInputs.PressureEntropy, saturatedDischargePressure_psia, entropyTarget);
                TdischOut = fp2.Temperature_F;
            }

            return TdischOut;
        }

        /// <summary>
        /// Older form evaluated directly in Fahrenheit: suction temperature multiplies only the
        /// discharge ratio term, the injection pressure is always recomputed, and no entropy limits
        /// are applied.
        /// </summary>
        internal static double CalculateDischargeTemperatureVIOld_F(double saturatedSuctionPressure_psia,
                                                                 double saturatedDischargePressure_psia,
                                                                 double compressorSpeed_RPS,
                                                                 CoefficientGroupInjection coefficientVI,
                                                                 double suctionTemperature_F)
        {
            List<double> coeffs = coefficientVI.CoefficientTemperatureDischargeHeating_F;
            double pressureVaporInjection_psia = CalculatePressureVaporInjection_psia(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressorSpeed_RPS, coefficientVI);

            return coeffs[0] + (coeffs[1] * suctionTemperature_F * Math.Pow(saturatedDischargePressure_psia / saturatedSuctionPressure_psia, coeffs[2])) + (coeffs[3] * Math.Pow(pressureVaporInjection_psia / saturatedSuctionPressure_psia, coeffs[2])) + (coeffs[4] * compressorSpeed_RPS);
        }

        /// <summary>
        /// Indoor capacity is c0 + c1*total flow + c2*Tss + c3*Tsd + c4*SCFM^c5 + c6*RAT^c5, with
        /// the two air terms sharing exponent c5. Pressures, speeds and density are used only to
        /// compute the total flow when none is passed.
        /// </summary>
        internal static double CalculateIndoorRefCapacity_btuHR(double saturatedSuctionPressure_psia,
                                                                 double saturatedDischargePressure_psia,
                                                                 double compressorSpeed_RPS,
                                                                 double maxCompressorSpeed_RPS,
                                                                 CoefficientGroupInjection coefficientVI,
                                                                 double saturatedSuctionTemperature_F,
                                                                 double saturatedDischargeTemperature_F,
                                                                 double SCFM,
                                                                 double returnAirTemperatureDB_F,
                                                                 double suctionDensity_lbmFT3,
                                                                 double? totalMassFlow_lbmHOUR = null)
        {
            List<double> coeffs = coefficientVI.CoefficientCapacityIndoorHeating_btuHOUR;
            totalMassFlow_lbmHOUR ??= CalculateMassFlowTotal_lbmHR(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressorSpeed_RPS, maxCompressorSpeed_RPS, coefficientVI, suctionDensity_lbmFT3);

            return (coeffs[0]) + (coeffs[1] * totalMassFlow_lbmHOUR.Value) + (coeffs[2] * saturatedSuctionTemperature_F) + (coeffs[3] * saturatedDischargeTemperature_F) + coeffs[4] * Math.Pow(SCFM, coeffs[5]) + (coeffs[6] * Math.Pow(returnAirTemperatureDB_F, coeffs[5]));
        }

        /// <summary>
        /// Outdoor capacity is c0 + c1*suction flow + c2*ambient dry bulb + c3*ambient wet bulb +
        /// c4*condenser CFM^c5; the suction flow is recomputed without correction when not
        /// supplied.
        /// </summary>
        internal static double CalculateOutdoorRefCapacity_btuHR(double saturatedSuctionPressure_psia,
                                                                   double saturatedDischargePressure_psia,
                                                                   double compressorSpeed_RPS,
                                                                   CoefficientGroupInjection coefficientVI,
                                                                   double ambientTemperatureDB_F,
                                                                   double ambientTemperatureWB_F,
                                                                   double condenserCFM,
                                                                   double suctionDensity_lbmFT3,
                                                                   double? suctionMassFlow_lbmHOUR = null)

        {
            List<double> coeffs = coefficientVI.CoefficientCapacityOutdoorHeating_btuHOUR;
            suctionMassFlow_lbmHOUR ??= CalculateMassFlowSuction_lbmHR(saturatedSuctionPressure_psia, saturatedDischargePressure_psia, compressorSpeed_RPS, coefficientVI, suctionDensity_lbmFT3);

            return (coeffs[0] + (coeffs[1] * suctionMassFlow_lbmHOUR.Value) + (coeffs[2] * ambientTemperatureDB_F) + (coeffs[3] * ambientTemperatureWB_F) + coeffs[4] * Math.Pow(condenserCFM, coeffs[5]));
        }

    }
}
