/*
 * Estimates a coaxial water-to-refrigerant heat exchanger from curve fits rather than from
 * geometry. Load stores three sets of quadratic coefficients and creates a single refrigerant
 * circuit. CalculatePerformance picks the mode by comparing water and refrigerant temperatures.
 * When the mode is active, CalculateCoaxial turns water flow into a clamped approach fraction,
 * then a leaving-water temperature, capacity and pressure drop, each adjusted for glycol by
 * Sysbal_GlycolAdjustments. Calling it for an inactive mode throws.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using FluidState = QUANOTO.Platform.Calculation.Fluid.FluidState;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal class CoaxialHeatExchangerCurveFit : IHeatExchangerWaterToRefrigerant
    {
        public string Model { get; set; }

        #region Calculated loads
        public double CapacityTotal_btuHOUR { get; set; }

        public double CapacitySensible_btuHOUR { get; set; }

        public double CapacityLatent_btuHOUR { get; set; }
        #endregion Calculated loads

        #region Fluid
        // Fluid properties at the component entering and leaving
        public FluidStreamPoint WaterEntering { get; set; }

        public FluidStreamPoint WaterLeaving { get; set; }

        // Refrigerant contained within the component
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>();
        #endregion Fluid

        #region Exchanger characteristics
        // Distinguishes use of the component as either (1) a condenser with no heating recovery component
        // serving as a subcooler downstream, or (2) an evaporator.
        public bool IsCondenser { get; set; }
        #endregion Exchanger characteristics

        #region Reported heat exchanger properties
        public string Name { get; set; }

        public double PressureDropWaterSide_psi { get; set; }

        public double PressureDropWaterSide_ft { get; set; }

        public double WaterFlowFaceArea_ft2 { get; set; }
        #endregion Reported heat exchanger properties

        #region Internal model objects
        public CoaxialHeatExchangerCurveFitCoefficients Coefficients { get; set; } = new CoaxialHeatExchangerCurveFitCoefficients();
        #endregion Internal model objects

        #region Operating mode
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; set; }
        /// <summary>
        /// HasFlag treats a zero OperatingMode as always active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion Operating model

        public CoaxialHeatExchangerCurveFit(HeatExchangerCoaxial data)
        {
            Load(data);
        }

        /// <summary>
        /// Needs WaterEntering and circuit 0's entering point. Water warmer than the refrigerant
        /// selects the evaporator curve; otherwise the condenser curve is used.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            if (WaterEntering.Temperature > RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            }
            else
            {
                IsCondenser = true;
            }

            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                throw new NotImplementedException("Attempted calculating coaxial coil performance while coaxial coil is inactive.");
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            CalculateCoaxial();
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this, fs);
        }

        /// <summary>
        /// Sysbal_GlycolAdjustments must run first, because its four outputs scale every result
        /// that follows.
        /// </summary>
        private void CalculateCoaxial() 
        {
            Sysbal_GlycolAdjustments(WaterEntering.VolumetricConcentration, out double Q_const, out double CDerate, out double EDerate, out double PDerate);

            // F is the fraction of the gap between entering-water and saturation temperature that
            // the water closes, given as a quadratic in gallons per minute.
            double F;
            if (!IsCondenser)
            {
                F = Coefficients.Coeff_EvapMode[0] + Coefficients.Coeff_EvapMode[1] * WaterEntering.VolumetricFlowRateGallonsPerMinute +
                    Coefficients.Coeff_EvapMode[2] * Math.Pow(WaterEntering.VolumetricFlowRateGallonsPerMinute, 2);

                F *= EDerate;
            }
            else
            {
                F = Coefficients.Coeff_CondMode[0] + Coefficients.Coeff_CondMode[1] * WaterEntering.VolumetricFlowRateGallonsPerMinute +
                    Coefficients.Coeff_CondMode[2] * Math.Pow(WaterEntering.VolumetricFlowRateGallonsPerMinute, 2);

                F *= CDerate;
            }

            // Clamping F to 0.03 through 0.97 means the water temperature always changes but never
            // quite reaches saturation, whatever the fit returns at extreme flows.
            F = Math.Max(F, 0.03);
            F = Math.Min(F, 0.97);

            // Example: 60 F water, 40 F saturation and F = 0.5 give 60 + 0.5 * (40 - 60) = 50 F.
            double leavingWaterTemperature_F = WaterEntering.Temperature + F * (RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.SaturationTemperature - WaterEntering.Temperature);

            // Continuing the example with Q_const = 500 at 0 percent glycol and 10 gpm: |500 * 10
            // * (50 - 60)| = 50000 Btu/h. Math.Abs keeps the capacity positive in both modes.
            CapacityTotal_btuHOUR = Math.Abs(Q_const * WaterEntering.VolumetricFlowRateGallonsPerMinute * (leavingWaterTemperature_F - WaterEntering.Temperature));
            // Only circuit 0 receives capacity, and Load creates just that one circuit.
            RefrigerationCircuits[0].CapacityTotal_btuHOUR = CapacityTotal_btuHOUR;

            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                // Capacity is subtracted from enthalpy in condenser mode and added in evaporator
                // mode (water warmer than saturation). A zero refrigerant mass flow gives an
                // infinite change.
                double refrigerationDeltaH = circuit.CapacityTotal_btuHOUR / circuit.Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
                if (WaterEntering.Temperature > circuit.Entering.RefrigerationStreamPoint.SaturationTemperature)
                    refrigerationDeltaH *= -1;
                circuit.Leaving.RefrigerationStreamPoint = circuit.Entering.RefrigerationStreamPoint.CopyOf();
                circuit.Leaving.RefrigerationStreamPoint.UpdateConditions(
                    FluidPointInputOption.PressureAndEnthalpy,
                    circuit.Entering.RefrigerationStreamPoint.Pressure,
                    circuit.Entering.RefrigerationStreamPoint.Enthalpy - refrigerationDeltaH);

                // In condenser mode, any leaving state that is not superheated is forced to
                // saturated liquid at the inlet pressure.
                if (refrigerationDeltaH >= 0 && circuit.Leaving.RefrigerationStreamPoint.State != FluidState.SuperHeated)
                {
                    circuit.Leaving.RefrigerationStreamPoint.UpdateConditions(
                        FluidPointInputOption.PressureAndQuality,
                        circuit.Entering.RefrigerationStreamPoint.Pressure,
                        0);
                }
            }

            // The pressure-drop fit gives psi from gpm. After the 2.3066588184540944 factor the
            // variable holds feet of water, and PDerate then raises it for glycol, for example by
            // 1.098 at 20 percent.
            double PressureDrop_psi = Coefficients.Coeff_PresDrop[0] + Coefficients.Coeff_PresDrop[1] * WaterEntering.VolumetricFlowRateGallonsPerMinute +
                Coefficients.Coeff_PresDrop[2] * Math.Pow(WaterEntering.VolumetricFlowRateGallonsPerMinute, 2);

            PressureDrop_psi *= 2.3066588184540944;
            PressureDrop_psi *= PDerate;
            WaterLeaving = WaterEntering.CopyOf();
            // 0.4335274865964758 converts the feet value back to psi before it is subtracted from
            // the entering pressure.
            WaterLeaving.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure - PressureDrop_psi * 0.4335274865964758, leavingWaterTemperature_F);

            PressureDropWaterSide_ft = PressureDrop_psi;
            PressureDropWaterSide_psi = PressureDropWaterSide_ft * 0.4335274865964758;
        }

        /// <summary>
        /// Interpolates linearly in a six-row table covering 0 to 50 percent glycol in steps of 10.
        /// Column g holds the bracket bounds. Each remaining column feeds one output: Q to
        /// n_QConst, E to n_CGlycolDerate, PD to n_EGlycolDerate and P to n_PDGlycolDerate.
        /// </summary>
        private static void Sysbal_GlycolAdjustments(double PGlycolPercent, out double n_QConst, out double n_CGlycolDerate, out double n_EGlycolDerate, out double n_PDGlycolDerate)
        {

            double[] Q = new double[6];
            double[] PD = new double[6];
            double[] E = new double[6];
            int[] g = new int[6];
            double[] P = new double[6];
            double k = 0;
            double iM = 0;
            double n = 0;
            double o = 0;
            double p = 0;
            double q = 0;
            double r = 0;
            double s = 0;
            double t = 0;
            double u = 0;

            g[0] = 0;
            Q[0] = 500;
            E[0] = 1;
            PD[0] = 1;
            P[0] = 1;

            g[1] = 10;
            Q[1] = 492;
            E[1] = 0.964;
            PD[1] = 0.946;
            P[1] = 1.04;

            g[2] = 20;
            Q[2] = 484;
            E[2] = 0.928;
            PD[2] = 0.892;
            P[2] = 1.098;

            g[3] = 30;
            Q[3] = 472;
            E[3] = 0.892;
            PD[3] = 0.838;
            P[3] = 1.174;

            g[4] = 40;
            Q[4] = 458;
            E[4] = 0.856;
            PD[4] = 0.784;
            P[4] = 1.273;

            g[5] = 50;
            Q[5] = 439;
            E[5] = 0.82;
            PD[5] = 0.78;
            P[5] = 1.405;

            // The first branch whose bound is at or above the input picks the bracket. So exactly
            // 20 uses the 10 to 20 segment and returns that segment's end row. Anything at or
            // below 10, including negatives, uses the 0 to 10 segment.
            if (PGlycolPercent <= 10)
            {
                k = g[0];
                iM = g[1];

                n = Q[0];
                o = Q[1];
                p = E[0];
                q = E[1];
                r = PD[0];
                s = PD[1];
                t = P[0];
                u = P[1];
            }
            else if (PGlycolPercent <= 20)
            {
                k = g[1];
                iM = g[2];

                n = Q[1];
                o = Q[2];
                p = E[1];
                q = E[2];
                r = PD[1];
                s = PD[2];
                t = P[1];
                u = P[2];
            }
            else if (PGlycolPercent <= 30)
            {
                k = g[2];
                iM = g[3];

                n = Q[2];
                o = Q[3];
                p = E[2];
                q = E[3];
                r = PD[2];
                s = PD[3];
                t = P[2];
                u = P[3];
            }
            else if (PGlycolPercent <= 40)
            {
                k = g[3];
                iM = g[4];

                n = Q[3];
                o = Q[4];
                p = E[3];
                q = E[4];
                r = PD[3];
                s = PD[4];
                t = P[3];
                u = P[4];
            }
            else if (PGlycolPercent <= 50)
            {
                k = g[4];
                iM = g[5];

                n = Q[4];
                o = Q[5];
                p = E[4];
                q = E[5];
                r = PD[4];
                s = PD[5];
                t = P[4];
                u = P[5];
            }

            // Example at 25 percent: the bracket is 20 to 30, and (20 - 25) / (20 - 30) = 0.5, so
            // n_QConst = 484 - 12 * 0.5 = 478. Above 50 no branch runs, k and iM stay 0, and every
            // output becomes 0/0, which is NaN.
            n_QConst = n - (n - o) * (k - PGlycolPercent) / (k - iM);

            n_CGlycolDerate = p - (p - q) * (k - PGlycolPercent) / (k - iM);

            n_EGlycolDerate = r - (r - s) * (k - PGlycolPercent) / (k - iM);

            n_PDGlycolDerate = t - (t - u) * (k - PGlycolPercent) / (k - iM);
        }

        /// <summary>
        /// Missing coefficients default to 0, and each list gets exactly the three entries that
        /// CalculateCoaxial indexes. The circuit list is replaced with a single circuit.
        /// </summary>
        private void Load(HeatExchangerCoaxial data)
        {
            Coefficients = new CoaxialHeatExchangerCurveFitCoefficients()
            {
                Coeff_CondMode = new List<double> { data.C0 ?? 0, data.C1 ?? 0, data.C2 ?? 0 },
                Coeff_EvapMode = new List<double> { data.E0 ?? 0, data.E1 ?? 0, data.E2 ?? 0 },
                Coeff_PresDrop = new List<double> { data.PD0 ?? 0, data.PD1 ?? 0, data.PD2 ?? 0 },
            };

            Model = data.Model;
            WaterFlowFaceArea_ft2 = 1;
            RefrigerationCircuits = new List<RefrigerationCircuit>() { new RefrigerationCircuit(HeatExchangerCircuitId.One, RefrigerationSystemId.None) };
        }
    }
}
