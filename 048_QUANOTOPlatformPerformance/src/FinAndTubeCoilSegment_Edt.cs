/*
 * Computes one fin-and-tube coil segment's heat transfer by splitting it into dry, partially wet
 * and fully wet cases. CalculatePerformance first runs the base-class preparation steps. For a
 * non-condensing segment with entering air at 35°F or warmer, it then derives a chain of threshold
 * temperatures by bisection on psychrometric relations and compares the entering dry bulb against
 * TD1 and TD4 to pick a regime. Each wet regime can fall back to the dry calculation. The leaving
 * fluid state then comes from an air-to-fluid enthalpy balance.
 */
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using System;

namespace QUANOTO.Platform.Performance
{
    internal class FinAndTubeCoilSegment_Edt : FinAndTubeCoilSegment
    {
        /// <summary>
        /// Short aliases for the entering air and the longer-named temperatures below, so the
        /// regime tests and formulas read compactly.
        /// </summary>
        internal double Tad1_F => AirEntering.DryBulb_F;

        internal double Taw1_F => AirEntering.WetBulb_F;

        internal double Tbo_F => TemperatureOuterTube_F;

        internal double Tprimebo_F => TemperatureCriticalOuterTube_F;

        internal double Tead1_F => TemperatureEquivalentEnteringAirDryBulb_F;

        internal double Tead2_F => TemperatureEquivalentLeavingAirDryBulb_F;

        internal double Teavf_F => TemperatureEquivalentAveragedFinSurface_F;

        internal double Tavf_F => TemperatureAveragedFinSurface_F;

        internal double Tftip_F => TemperatureFinTip_F;

        internal double Teftip_F => TemperatureEquivalentFinTip_F;

        /// <summary>
        /// Every computed temperature starts as NaN and is only filled by CalculateTemperatures, so
        /// reading one on a segment that took the forced-dry path yields NaN.
        /// </summary>
        internal double TemperatureEquivalentEnteringAirDryBulb_F { get; private set; } = double.NaN;

        internal double TemperatureEquivalentLeavingAirDryBulb_F { get; private set; } = double.NaN;

        internal double TemperatureEquivalentAveragedFinSurface_F { get; private set; } = double.NaN;

        internal double TemperatureAveragedFinSurface_F { get; private set; } = double.NaN;

        internal double TemperatureFinTip_F { get; private set; } = double.NaN;

        internal double TemperatureEquivalentFinTip_F { get; private set; } = double.NaN;

        internal double TemperatureOuterTube_F { get; private set; } = double.NaN;

        internal double TemperatureCriticalOuterTube_F { get; private set; } = double.NaN;

        /// <summary>
        /// TD1 and TD4 are the thresholds for the regime choice; CalculateTD1, CalculateTD23 and
        /// CalculateTD4 are their only setters.
        /// </summary>
        internal double TD1_F { get; private set; } = double.NaN;

        internal double TD23_F { get; private set; } = double.NaN;

        internal double TD4_F { get; private set; } = double.NaN;

        /// <summary>
        /// Adds no state of its own; every argument goes straight to the base segment.
        /// </summary>
        internal FinAndTubeCoilSegment_Edt(FinAndTubeCoilProperties properties, AirStreamPoint airEnteringRow, FluidStreamPoint fluidEntering, bool isCondensing, double tubesHigh, double length_in, int iRow = 0, int iSegment = 0) : base(properties, airEnteringRow, fluidEntering, isCondensing, tubesHigh, length_in, iRow, iSegment)
        {
        }

        /// <summary>
        /// Before performance simulation
        /// </summary>
        private void PrePerformance()
        {
            // These steps run before any regime decision, so each path below works with the values
            // they leave behind.
            CalculateHeatTransferCoefficients();
            CalculateM();
            CalculateFinAndSurfaceEfficiencies();
            CalculateThermalResistances();

            CalculateOverallHeatTransferCoefficients();
            CalculatePressureDropFluid();

            CalculateNtuAndEffectiveness();
        }

        internal override void CalculatePerformance()
        {
            // Runs on every call, so recomputing a segment redoes all preparation steps.
            PrePerformance();

            // A condensing segment, or entering air below 35°F, skips the temperature chain
            // entirely and is treated as dry.
            if (IsCondensing || AirEntering.DryBulb_F < 35) //The coil is dry
            {
                IsDry = true;
            }
            else
            {
                try
                {
                    // Any exception in the chain, for example a psychrometric call with no
                    // solution, is caught below and the segment is treated as dry.
                    CalculateTemperatures();
                    // Worked example with TD1 = 60 and TD4 = 50: entering 65°F is dry, 55°F is
                    // partially wet, and 48°F is fully wet. If both flags come out true, the IsDry
                    // test below is checked first and wins.
                    IsDry = Tad1_F > TD1_F;
                    IsFullyWet = Tad1_F <= TD4_F;
                }
                catch //No solution
                {
                    IsDry = true;
                    IsFullyWet = false;
                }
                IsPartiallyWet = (!IsFullyWet) && (!IsDry);
            }

            //Dry
            if (IsDry)
            {
                CalculatePerformanceDry();
            }
            else if (IsPartiallyWet)
            {
                CalculatePerformancePartiallyWet();
            }
            //Fully wet
            else
            {
                CalculatePerformanceFullyWet();
            }

            //Leaving fluid
            CalculateLeavingFluid();
        }

        private void CalculatePerformanceDry()
        {
            // Positive when the air is warmer than the fluid. It is negative for a condensing
            // coil, so the capacity below comes out negative in that case.
            double temperatureDifference = AirEntering.DryBulb_F - FluidEntering.Temperature_F;

            //Check that air is not being heated by a hot fluid
            if (IsCondensing && temperatureDifference > 0 || !IsCondensing && temperatureDifference < 0)
            {
                CapacityTotal_btuHOUR = 0;
                CapacitySensible_btuHOUR = 0;
                CapacityLatent_btuHOUR = 0;
                SensibleHeatRatio = 1;
                AirLeavingEnthalpy_btuLBM = AirEntering.Enthalpy_btuLBM;
                TemperatureLeavingAirDryBulb_F = AirEntering.DryBulb_F;
                TemperatureLeavingAirWetBulb_F = AirEntering.WetBulb_F;
                AirLeaving = new AirStreamPoint(AirEntering);
                return;
            }

            //Capacities
            CapacityTotal_btuHOUR = temperatureDifference / ThermalResisistanceTotalDry_hourrBTU;
            // Capacity is the temperature difference divided by the total dry thermal resistance,
            // scaled by CapacityCorrection.
            CapacityTotal_btuHOUR *= CapacityCorrection;

            if (IsCondensing)
            {
                // Cuts capacity to 5% when a condensing coil is fed liquid subcooled by more than
                // 40°F. An evaporating coil is cut the same way for vapor superheated by more than
                // 25°F; for example, saturation at 45°F with vapor at 75°F gives 30 > 25.
                if (FluidEntering.IsLiquid && FluidEntering.TemperatureSaturation_F - FluidEntering.Temperature_F > 40)
                {
                    CapacityTotal_btuHOUR *= 0.05;
                }
            }
            else
            {
                if (FluidEntering.IsVapor && FluidEntering.Temperature_F - FluidEntering.TemperatureSaturation_F > 25)
                {
                    CapacityTotal_btuHOUR *= 0.05;
                }
            }
            CapacitySensible_btuHOUR = CapacityTotal_btuHOUR;
            CapacityLatent_btuHOUR = 0;
            SensibleHeatRatio = 1;

            //Leaving air
            double enthalpySensible_btuLBM = CapacityTotal_btuHOUR / AirEntering.MassFlow_lbmHOUR;
            enthalpySensible_btuLBM *= FluidToAirSideHeatTransferEfficiency;

            // The counterflow-air flag flips the sign of the air enthalpy change.
            if (IsCounterFlowAir)
            {
                AirLeavingEnthalpy_btuLBM = AirEntering.Enthalpy_btuLBM + enthalpySensible_btuLBM;
            }
            else
            {
                AirLeavingEnthalpy_btuLBM = AirEntering.Enthalpy_btuLBM - enthalpySensible_btuLBM;
            }

            try
            {
                //Check the enthalpy //Try modify the dry bulb
                TemperatureLeavingAirDryBulb_F = CalculateDryBulbFromEnthalpyHumidityRatio_F(AirLeavingEnthalpy_btuLBM, AirEntering.HumidityRatio_lbmLBM);

                // The leaving point is built from mass flow and dry bulb plus humidity ratio. The
                // wet paths instead use volumetric flow and dry bulb plus wet bulb.
                AirLeaving = new AirStreamPoint(AirStreamPointFlowInput.MassFlow,
                                                AirEntering.MassFlow_lbmHOUR,
                                                PsychrometricInputs.TemperatureAndHumidityRatio,
                                                TemperatureLeavingAirDryBulb_F,
                                                AirEntering.HumidityRatio_lbmLBM,
                                                AirEntering.Altitude_ft);
            }
            catch
            {
                throw;
            }
        }

        private void CalculatePerformancePartiallyWet()
        {
            // Worked example with TD1 = 60, TD4 = 50, Tead1 = 64, Tad1 = 55 and fluid at 40: ITD =
            // 20, IAD = 4, WAD = 10, WITD = 5, psi = 0.4. This gives a driving difference of 20 +
            // 0.4 × 5 = 22°F.
            double ITD = TD1_F - FluidEntering.Temperature_F;
            double IAD = Tead1_F - TD1_F;
            // The partially wet regime means TD4 < Tad1 <= TD1, so WAD is positive and psi never
            // divides by zero here.
            double WAD = TD1_F - TD4_F;
            double WITD = TD1_F - Tad1_F;
            double psi = IAD / WAD;

            double temperatureLength = ITD + psi * WITD;
            //capacity and sensible capacity
            CapacityTotal_btuHOUR = temperatureLength / ThermalResisistanceTotalWet_hourrBTU;
            CapacityTotal_btuHOUR *= CapacityCorrection;

            //Air leaving conditions
            //Find Enthalpy, DB, and HumRat for the leaving air conditions
            try
            {
                // Sets SensibleHeatRatio and the leaving air temperatures and enthalpy from the
                // total capacity. If it has no solution, the dry calculation replaces everything.
                CalculateSensibleHeatRatioAndLeavingCondition();
            }
            catch //No solution
            {
                CalculatePerformanceDry();
                return;
            }

            //Check sensible heat ratio
            if (SensibleHeatRatio >= 0.95 || double.IsNaN(SensibleHeatRatio))
            {
                CalculatePerformanceDry();
                return;
            }

            //Capacities
            CapacitySensible_btuHOUR = CapacityTotal_btuHOUR * SensibleHeatRatio;
            CapacityLatent_btuHOUR = CapacityTotal_btuHOUR - CapacitySensible_btuHOUR;

            //Convert to counterflow
            if (IsCounterFlowAir)
            {
                double deltaTdb_F = AirEntering.DryBulb_F - TemperatureLeavingAirDryBulb_F;
                double deltaTwb_F = AirEntering.WetBulb_F - TemperatureLeavingAirWetBulb_F;
                double deltaH_btuLBM = AirEntering.Enthalpy_btuLBM - AirLeavingEnthalpy_btuLBM;

                TemperatureLeavingAirDryBulb_F = AirEntering.DryBulb_F + deltaTdb_F;
                TemperatureLeavingAirWetBulb_F = Math.Min(TemperatureLeavingAirDryBulb_F, AirEntering.WetBulb_F + deltaTwb_F);
                AirLeavingEnthalpy_btuLBM = AirEntering.Enthalpy_btuLBM + deltaH_btuLBM;
            }

            try
            {
                AirLeaving = new AirStreamPoint(AirStreamPointFlowInput.FlowRate,
                                                AirEntering.Airflow_ACFM,
                                                PsychrometricInputs.TemperatureAndWetBulb,
                                                TemperatureLeavingAirDryBulb_F,
                                                TemperatureLeavingAirWetBulb_F,
                                                AirEntering.Altitude_ft);
            }
            catch
            {
                throw;
            }
        }

        private void CalculatePerformanceFullyWet()
        {
            //total capacity
            CapacityTotal_btuHOUR = (Tead1_F - FluidEntering.Temperature_F) / ThermalResisistanceTotalWet_hourrBTU;
            CapacityTotal_btuHOUR *= CapacityCorrection;

            //Air leaving conditions
            //Find Enthalpy, DB, and HumRat for the leaving air conditions
            CalculateSensibleHeatRatioAndLeavingCondition();

            //Check sensible heat ratio
            if (SensibleHeatRatio >= 0.95 || double.IsNaN(SensibleHeatRatio))
            {
                CalculatePerformanceDry();
                return;
            }

            //Capacities
            CapacitySensible_btuHOUR = CapacityTotal_btuHOUR * SensibleHeatRatio;
            CapacityLatent_btuHOUR = CapacityTotal_btuHOUR - CapacitySensible_btuHOUR;

            //Convert to counterflow
            if (IsCounterFlowAir)
            {
                double deltaTdb_F = AirEntering.DryBulb_F - TemperatureLeavingAirDryBulb_F;
                double deltaTwb_F = AirEntering.WetBulb_F - TemperatureLeavingAirWetBulb_F;
                double deltaH_btuLBM = AirEntering.Enthalpy_btuLBM - AirLeavingEnthalpy_btuLBM;

                TemperatureLeavingAirDryBulb_F = AirEntering.DryBulb_F + deltaTdb_F;
                TemperatureLeavingAirWetBulb_F = Math.Min(TemperatureLeavingAirDryBulb_F, AirEntering.WetBulb_F + deltaTwb_F);
                AirLeavingEnthalpy_btuLBM = AirEntering.Enthalpy_btuLBM + deltaH_btuLBM;
            }

            try
            {
                // Built from volumetric flow and dry/wet bulb. With counterflow air, these are the
                // mirrored values from above.
                AirLeaving = new AirStreamPoint(AirStreamPointFlowInput.FlowRate,
                                                AirEntering.Airflow_ACFM, //Air flow rates must be equal between comulative and individual
                                                PsychrometricInputs.TemperatureAndWetBulb,
                                                TemperatureLeavingAirDryBulb_F,
                                                TemperatureLeavingAirWetBulb_F,
                                                AirEntering.Altitude_ft);
            }
            catch
            {
                throw;
            }
        }

        private void CalculateLeavingFluid()
        {
            //Leaving fluid conditions
            double deltaEnthalpyAir_btuLBM = AirEntering.Enthalpy_btuLBM - AirLeavingEnthalpy_btuLBM;
            double fluidAirRate = AirEntering.MassFlow_lbmHOUR / FluidEntering.FlowRateMass_lbmHOUR;

            // The counterflow-fluid flag flips the sign of both the enthalpy change and the
            // pressure drop.
            if (IsCounterFlowFluid)
            {
                FluidLeavingEnthalpy_btuLBM = FluidEntering.Enthalpy_btuLBM - deltaEnthalpyAir_btuLBM * fluidAirRate;
                FluidLeavingPressure_psia = FluidEntering.Pressure_psia + PressureDropFluid_psi;
            }
            else
            {
                FluidLeavingEnthalpy_btuLBM = FluidEntering.Enthalpy_btuLBM + deltaEnthalpyAir_btuLBM * fluidAirRate;
                FluidLeavingPressure_psia = FluidEntering.Pressure_psia - PressureDropFluid_psi;
            }

            // The leaving fluid keeps the entering mass flow and fluid type; its state is fixed by
            // pressure and enthalpy.
            FluidLeaving = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, FluidEntering.FlowRateMass_lbmHOUR, FluidEntering.Type, FluidStateInputs.PressureAndEnthalpy, FluidLeavingPressure_psia, FluidLeavingEnthalpy_btuLBM);
        }

        private void CalculateTemperatures()
        {
            // Order matters. Each later step reads values set earlier: Tead1 feeds the averaged
            // fin temperatures, Tavf feeds TD23, Tbo and Tead1 feed the fin tip, and Tbo and
            // Teftip feed TD4.
            CalculateTD1();
            CalculateTead();
            CalculateAveragedFinTemperatures();
            CalculateTD23();
            CalculateFinTipTemperatures();
            CalculateTD4();
        }

        /// <summary>
        /// Bisects on dry bulb between 0.25°F above the fluid temperature and the dry bulb of the
        /// air enthalpy at 5% relative humidity. At each guess it takes the dew point at the air
        /// enthalpy and maps it through the resistance ratio. It narrows until the bracket is
        /// within 0.005°F. Returns the last mapped temperature and the dew point at that
        /// temperature.
        /// </summary>
        internal static (double, double) FindTemperatures_F(PsychroLib psychENG, double temperatureFluid_F, double enthalpyAir_btuLBM, double pressureAir_psia, double a_btuHOURFT2R, double b_btuHOURFT2R, double c_btuHOURFT2R, double d_btuHOURFT2R)
        {
            // With the callers' arguments (R_fin, R_fin, R_tube, R_fluid), this is R_fin / (R_fin
            // + R_tube + R_fluid).
            double a = a_btuHOURFT2R / (b_btuHOURFT2R + c_btuHOURFT2R + d_btuHOURFT2R);
            double lower_F = temperatureFluid_F + .25;
            double upper_F = CalculateDryBulbFromEnthalpyRelativeHumidity_F(psychENG, enthalpyAir_btuLBM, 0.05, pressureAir_psia); ;
            int count = 0;

            //CalculateDewPointFromDryBulbEnthalpy_F
            double CalculateDewPointFromDryBulb_F(double dryBulb_F)
            {
                return CalculateDewPointFromDryBulbEnthalpy_F(psychENG, dryBulb_F, enthalpyAir_btuLBM, pressureAir_psia);
            }

            double CalculateTemperature_F(double dewPoint_F)
            {
                // Worked example: with a = 0.5, fluid at 40°F and dew point 50°F, the result is
                // (50 − 20) / 0.5 = 60°F.
                return (dewPoint_F - a * temperatureFluid_F) / (1 - a);
            }

            //FindTemperature_F
            double FindTemperature_F()
            {
                double gtTemperature_F = upper_F;
                double ltTemperature_F = lower_F;
                double temperatureGuess_F;
                // If the starting bracket is already within 0.005°F, the loop never runs and this
                // initial 0 is returned.
                double temperatureEquivalentGuess_F = 0;

                while (Math.Abs(gtTemperature_F - ltTemperature_F) > 0.005)
                {
                    count += 1;
                    temperatureGuess_F = (gtTemperature_F + ltTemperature_F) / 2;
                    double dewPointGuess_F = CalculateDewPointFromDryBulb_F(temperatureGuess_F);
                    temperatureEquivalentGuess_F = CalculateTemperature_F(dewPointGuess_F);

                    // A guess above its mapped temperature lowers the upper bound; otherwise the
                    // lower bound rises.
                    if (temperatureGuess_F - temperatureEquivalentGuess_F > 0)
                    {
                        gtTemperature_F = temperatureGuess_F;
                    }
                    else
                    {
                        ltTemperature_F = temperatureGuess_F;
                    }
                }

                return temperatureEquivalentGuess_F;
            }

            double temperatureEquivalent_F = FindTemperature_F();
            double dewPoint_F = CalculateDewPointFromDryBulb_F(temperatureEquivalent_F);

            return (temperatureEquivalent_F, dewPoint_F);
        }

        internal (double, double) FindTemperatures_F(double a_btuHOURFT2R, double b_btuHOURFT2R, double c_btuHOURFT2R, double d_btuHOURFT2R)
        {
            // Fixes the inputs to this segment's fluid inlet temperature and the entering air's
            // enthalpy and atmospheric pressure.
            return FindTemperatures_F(AirProperties_ENG, FluidEntering.Temperature_F, AirEntering.Enthalpy_btuLBM, AirEntering.AtmosphericPressure_psia, a_btuHOURFT2R, b_btuHOURFT2R, c_btuHOURFT2R, d_btuHOURFT2R);
        }

        private void CalculateTD1()
        {
            double k1 = ThermalResistanceFinDry_hourrBTU;
            double k2 = ThermalResistanceTube_hourrBTU;
            double k3 = ThermalResistanceFluid_hourrBTU;

            (double temperatureEquivalentIn_F, double temperatureEquivalentOut_F) z = FindTemperatures_F(k1, k1, k2, k3);
            TD1_F = z.temperatureEquivalentIn_F;
            var temperatureEquivalent2_F = z.temperatureEquivalentOut_F;

            if (!IsCondensing)
            {
                // When not condensing, the critical outer tube temperature is never below the
                // fluid temperature. For example, fluid at 40°F with a dew point of 38°F gives
                // 40°F.
                TemperatureCriticalOuterTube_F = Math.Max(FluidEntering.Temperature_F, temperatureEquivalent2_F);
            }
            else
            {
                TemperatureCriticalOuterTube_F = temperatureEquivalent2_F;
            }
        }

        private void CalculateTead()
        {
            double k1 = ThermalResistanceFinWet_hourrBTU;
            double k2 = ThermalResistanceTube_hourrBTU;
            double k3 = ThermalResistanceFluid_hourrBTU;

            (double temperatureEquivalentIn_F, double temperatureEquivalentOut_F) z = FindTemperatures_F(k1, k1, k2, k3);
            var temperatureEquivalent_F = z.temperatureEquivalentIn_F;
            var temperatureEquivalent2_F = z.temperatureEquivalentOut_F;
            TemperatureEquivalentEnteringAirDryBulb_F = temperatureEquivalent_F;
            TemperatureOuterTube_F = temperatureEquivalent2_F;
        }

        private void CalculateAveragedFinTemperatures()
        {
            double postTerm6 = 1 / (HeatTransferCoefficientFinWet_btuHOURFT2R * SurfaceAreaHeatTransferTotal_ft2);

            double k1 = ThermalResistanceFinWet_hourrBTU;
            double k2 = ThermalResistanceTube_hourrBTU;
            double k3 = ThermalResistanceFluid_hourrBTU;
            double deltaAirFluid_F = Tead1_F - FluidEntering.Temperature_F;
            double condensingLength = postTerm6 / (k1 + k2 + k3);
            // Moves from Tead1 toward the fluid temperature by the ratio of the wet surface
            // resistance to the series sum. For example, a ratio of 0.3 with Tead1 at 60°F and
            // fluid at 40°F gives 54°F.
            double teavf_F = Tead1_F - condensingLength * deltaAirFluid_F;

            TemperatureEquivalentAveragedFinSurface_F = teavf_F;

            //Calculate temp averaged fin temperature
            double humidityRatioSaturation_lbmLBM = CalculateHumidityRatioFromDryBulbEnthalpy_lbmLBM(Tead1_F, AirEntering.Enthalpy_btuLBM);
            double enthalpySaturation_btuLBM = CalculateEnthalpyFromDryBulbHumidityRatio_btuLBM(Teavf_F, humidityRatioSaturation_lbmLBM);
            double tavf_F = CalculateDryBulbFromEnthalpyRelativeHumidity_F(enthalpySaturation_btuLBM, 1, AirEntering.AtmosphericPressure_psia);
            TemperatureAveragedFinSurface_F = tavf_F;
        }

        private void CalculateTD23()
        {
            double RH100_HR_lbmLBM = CalculateHumidityRatioFromDryBulbRelativeHumidity_lbmLBM(Tavf_F, 1, AirEntering.AtmosphericPressure_psia);
            // The dry bulb at the entering air enthalpy with the saturated humidity ratio at the
            // averaged fin temperature.
            double td23_F = CalculateDryBulbFromEnthalpyHumidityRatio_F(AirEntering.Enthalpy_btuLBM, RH100_HR_lbmLBM);
            TD23_F = td23_F;
        }

        private void CalculateFinTipTemperatures()
        {
            double mLf = MWet * Properties.FinEquivalentHeight_m;


            // Calculate Tftip and Teftip
            double denDL6 = 1 / Math.Cosh(mLf);
            // Saturated enthalpy at the outer tube temperature, since dry and wet bulb are both
            // Tbo.
            double enthalpyFinTip_btuLBM = CalculateEnthalpyFromDryBulbWetBulb_btuLBM(Tbo_F, Tbo_F, AirEntering.AtmosphericPressure_psia);
            double enthalpyAir_btuLBM = AirEntering.Enthalpy_btuLBM;
            double innerTerm = enthalpyAir_btuLBM - (enthalpyAir_btuLBM - enthalpyFinTip_btuLBM) * denDL6;
            double tftip_F = CalculateDryBulbFromEnthalpyRelativeHumidity_F(innerTerm, 1, AirEntering.AtmosphericPressure_psia);
            TemperatureFinTip_F = tftip_F;
            // Algebraically equal to denDL6. It becomes 0/0 (NaN) if the air enthalpy equals the
            // tube-saturation enthalpy.
            double DBminusLAM = (enthalpyAir_btuLBM - innerTerm) / (enthalpyAir_btuLBM - enthalpyFinTip_btuLBM);
            double deltaTair_F = Tead1_F - Tbo_F;
            // Worked example: a factor of 0.5 with Tead1 at 60°F and Tbo at 44°F gives 52°F.
            double teftip_F = Tead1_F - DBminusLAM * deltaTair_F; ;
            TemperatureEquivalentFinTip_F = teftip_F;
        }

        private void CalculateTD4()
        {
            // Saturated humidity ratio at the outer tube temperature, paired with the equivalent
            // fin tip temperature. TD4 is the saturation temperature of that enthalpy.
            double RH100_HR_lbmLBM = CalculateHumidityRatioFromDryBulbRelativeHumidity_lbmLBM(Tbo_F, 1, AirEntering.AtmosphericPressure_psia);
            double enthalpySaturation_btuLBM = CalculateEnthalpyFromDryBulbHumidityRatio_btuLBM(Teftip_F, RH100_HR_lbmLBM);
            double td4_F = CalculateDryBulbFromEnthalpyRelativeHumidity_F(enthalpySaturation_btuLBM, 1, AirEntering.AtmosphericPressure_psia);
            TD4_F = td4_F;
        }
    }
}
