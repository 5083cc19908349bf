/*
 * Models a brazed-plate water-to-refrigerant heat exchanger from curve-fit coefficients. The
 * constructor picks one of two coefficient sets from the data record and creates one refrigeration
 * circuit per configured circuit. The caller then sets WaterEntering and each circuit's entering
 * refrigerant point and calls CalculatePerformance. That call infers condenser or evaporator duty,
 * then either computes water pressure drop, per-circuit capacity and leaving states, or, when the
 * component is inactive in the mode, passes the streams through with only the water pressure drop
 * applied. Every curve is scaled by glycol factors interpolated by the water's volumetric
 * concentration.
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
    internal class BrazedPlateE4CurveFit : IHeatExchangerWaterToRefrigerant
    {
        /// <summary>
        /// After construction exactly one of these two geometry fields is non-null, and every
        /// calculation chooses its formula by testing this one for null.
        /// </summary>
        internal BrazedPlateE4CurveFitGeometry HeatExchangerGeometry;
        internal BrazedPlateE4CurveFitGeometry_v2 HeatExchangerGeometry_v2;
        public string Model { get; set; }
        public double CapacityTotal_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        public FluidStreamPoint WaterEntering { get; set; }
        public FluidStreamPoint WaterLeaving { get; private set; }
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>();
        public bool IsCondenser { get; private set; }
        public string Name { get; set; }
        public double PressureDropWaterSide_ft { get; private set; } = 0;
        public double PressureDropWaterSide_psi { get; private set; } = 0;
        public double WaterFlowFaceArea_ft2 { get; private set; } = 0;

        /// <summary>
        /// A non-zero design UA selects the first curve set; a null or zero UADesign selects the
        /// _v2 set. Null coefficients become 0 rather than failing.
        /// </summary>
        internal BrazedPlateE4CurveFit(HeatExchangerBrazedPlateE4CurveFit data)
        {
            if (data.UADesign != null && data.UADesign != 0)
            {
                HeatExchangerGeometry = new BrazedPlateE4CurveFitGeometry
                {
                    Coeff_PD = new List<double> { data.DP1 ?? 0, data.DP2 ?? 0, data.DP3 ?? 0 },
                    Coeff_UA = new List<double> { data.C1 ?? 0, data.C2 ?? 0, data.C3 ?? 0 },
                    GPM_Design = data.GPMDesign ?? 0,
                    NumberOfCircuits = data.NumberOfCircuits ?? 0,
                    UA_Design = data.UADesign ?? 0,
                };
                WaterFlowFaceArea_ft2 = 1; //I don't know where to get this number.
            }
            else
            {
                HeatExchangerGeometry_v2 = new BrazedPlateE4CurveFitGeometry_v2
                {
                    NumberOfCircuits = data.NumberOfCircuits ?? 0,
                    PressureDropGPMDesign = data.PressureDropGPMDesign ?? 0,
                    PressureDrop = new List<double> { data.PressureDrop0 ?? 0, data.PressureDrop1 ?? 0, data.PressureDrop2 ?? 0 },
                    EvapGPMDesign = data.EvapGPMDesign ?? 0,
                    EvapITDDesign = data.EvapTDDesign ?? 0,
                    EvapTsatDesign = data.EvapTsatDesign ?? 0,
                    EvapEffDesign = data.EvapEffDesign ?? 0,
                    Evap = new List<double> { data.Evap0 ?? 0, data.Evap1 ?? 0, data.Evap2 ?? 0, data.Evap3 ?? 0, data.Evap4 ?? 0, data.Evap5 ?? 0, data.Evap6 ?? 0 },
                    CondGPMDesign = data.CondGPMDesign ?? 0,
                    CondITDDesign = data.CondTDDesign ?? 0,
                    CondTsatDesign = data.CondTsatDesign ?? 0,
                    CondEffDesign = data.CondEffDesign ?? 0,
                    Cond = new List<double> { data.Cond0 ?? 0, data.Cond1 ?? 0, data.Cond2 ?? 0, data.Cond3 ?? 0, data.Cond4 ?? 0, data.Cond5 ?? 0, data.Cond6 ?? 0},
                };
            }
            Model = data.Model;
            WaterFlowFaceArea_ft2 = 1; //I don't know where to get this number.
            RefrigerationCircuits.Clear();

            // Circuits get ids 1..N with no refrigeration system assigned; a null or zero circuit
            // count leaves the list empty, which makes CalculatePerformance throw when it reads
            // element 0.
            for (int i = 0; i < (data.NumberOfCircuits ?? 0); i++)
                RefrigerationCircuits.Add(new RefrigerationCircuit((HeatExchangerCircuitId)(i + 1), default(RefrigerationSystemId), null));
        }

        /// <summary>
        /// WaterEntering and at least one circuit's entering refrigerant point must be set first.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored before IsComponentActive is read below, because that property tests this
            // value.
            OperatingMode = operatingMode;

            // Duty is inferred from the first circuit's entering refrigerant temperature only:
            // water warmer than the refrigerant means evaporator. The capacity code below decides
            // direction from each circuit's saturation temperature instead.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature)
                IsCondenser = false;
            else
                IsCondenser = true;

            if (this.IsComponentActive)
                CalculatePerformanceComponentOn();
            else
                CalculatePerformanceComponentOff();
        }

        private void CalculatePerformanceComponentOn()
        {
            // Pressure drop uses the whole water flow, not the per-circuit share. The (int) cast
            // truncates the concentration, so 25.9 is treated as 25.
            if (HeatExchangerGeometry != null)
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry);
            else
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop_v2(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry_v2);

            // Converts the head in feet of water to psi for the leaving-water pressure.
            PressureDropWaterSide_psi = PressureDropWaterSide_ft * 0.4335274865964758;
            CapacityTotal_btuHOUR = 0.0;
            CapacitySensible_btuHOUR = 0.0;
            CapacityLatent_btuHOUR = 0.0;

            foreach (RefrigerationCircuit refrigerationCircuit in RefrigerationCircuits)
            {
                // Water is split evenly across the circuits; the capacity functions multiply this
                // back by the geometry's circuit count to get the total flow before fitting.
                double thisCircuitFlowRate = WaterEntering.VolumetricFlowRateGallonsPerMinute / RefrigerationCircuits.Count;

                // The first curve returns a signed value (negative when water is warmer than
                // saturation); the _v2 curve always returns a non-negative value. The totals below
                // sum whichever sign comes back.
                if (HeatExchangerGeometry != null)
                    refrigerationCircuit.CapacityTotal_btuHOUR = Sysbal_CalculateRMWaterCooledCondCapacity(refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature, thisCircuitFlowRate, WaterEntering.Temperature, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry);
                else
                    refrigerationCircuit.CapacityTotal_btuHOUR = Sysbal_CalculateRMWaterCooledCondCapacity_v2(refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature, thisCircuitFlowRate, WaterEntering.Temperature, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry_v2);


                // The model carries no latent load, so all capacity is booked as sensible.
                refrigerationCircuit.CapacitySensible_btuHOUR = refrigerationCircuit.CapacityTotal_btuHOUR;
                refrigerationCircuit.CapacityLatent_btuHOUR = 0;

                CapacityTotal_btuHOUR += refrigerationCircuit.CapacityTotal_btuHOUR;
                CapacitySensible_btuHOUR += refrigerationCircuit.CapacitySensible_btuHOUR;
                CapacityLatent_btuHOUR = 0;

                // Enthalpy change per pound is capacity over refrigerant mass flow, with sign
                // taken from the water-to-saturation comparison rather than from the capacity
                // value, so both curve variants give the same direction.
                double DeltaEnthalpy = Math.Abs(refrigerationCircuit.CapacityTotal_btuHOUR) / refrigerationCircuit.Entering.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
                if (WaterEntering.Temperature > refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature)
                    DeltaEnthalpy *= -1;

                refrigerationCircuit.Leaving.RefrigerationStreamPoint = refrigerationCircuit.Entering.RefrigerationStreamPoint.CopyOf();
                // Leaving state is taken at the entering pressure, so refrigerant-side pressure
                // drop is ignored. This subtraction lowers enthalpy in condenser mode and raises it
                // in evaporator mode, where DeltaEnthalpy is negative.
                refrigerationCircuit.Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressurePsiaateEnthalpyBtuPerLb, refrigerationCircuit.Entering.RefrigerationStreamPoint.Pressure, refrigerationCircuit.Entering.RefrigerationStreamPoint.Enthalpy - DeltaEnthalpy);

                // If the enthalpy step leaves the two-phase dome in condenser mode, the state is
                // reset to saturated liquid at 0% quality at the same pressure.
                if (DeltaEnthalpy >= 0 && refrigerationCircuit.Leaving.RefrigerationStreamPoint.State != FluidState.TwoPhase)
                    refrigerationCircuit.Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressurePsiaateQualityPercent, refrigerationCircuit.Entering.RefrigerationStreamPoint.Pressure, 0);
            }

            // Water temperature change is capacity over mass flow times specific heat; e.g. 120000
            // Btu/h with 24000 lb/h and cp 1 gives 5 °F.
            double temperatureDelta = Math.Abs(CapacityTotal_btuHOUR) / (WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat);

            // As for each circuit above, water warmer than saturation is cooled.
            if (WaterEntering.Temperature > RefrigerationCircuits.First().Entering.RefrigerationStreamPoint.SaturationTemperature)
                temperatureDelta *= -1;

            // The leaving water takes the reduced pressure and the shifted temperature; the
            // refrigerant side keeps its entering pressure.
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressurePsiaateTemperatureDegF, WaterEntering.Pressure - PressureDropWaterSide_psi, (WaterEntering.Temperature + temperatureDelta));
        }

        /// <summary>
        /// With the component inactive, water still flows, so its pressure drop is still computed
        /// and applied.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            if (HeatExchangerGeometry != null)
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry);
            else
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop_v2(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry_v2);

            PressureDropWaterSide_psi = PressureDropWaterSide_ft * 0.4335274865964758;

            foreach (RefrigerationCircuit refrigerationCircuit in RefrigerationCircuits)
            {
                // Refrigerant leaves unchanged: the whole entering point is copied.
                refrigerationCircuit.Leaving = refrigerationCircuit.Entering.CopyOf();
                refrigerationCircuit.CapacityTotal_btuHOUR = 0.0;
                refrigerationCircuit.CapacitySensible_btuHOUR = 0.0;
                refrigerationCircuit.CapacityLatent_btuHOUR = 0.0;
            }
            CapacityTotal_btuHOUR = 0.0;
            CapacitySensible_btuHOUR = 0.0;

            WaterLeaving = WaterEntering.CopyOf();
            // Enthalpy is held, so the water's temperature stays at its entering value apart from
            // any change that pressure alone causes.
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressurePsiaateEnthalpyBtuPerLb, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Enthalpy);
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.ValidateRefrigerantToWaterHeatExchangerPrePerformance(this, fs, dao);
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Unlike the pre-performance check, this one is not given the data access object.
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this, fs);
        }

        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Enum.HasFlag returns true whenever OperatingMode is zero, so a zero mode always counts
        /// as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        /// <summary>
        /// This function calculates the capacity of a water cooled condenser Brazed-Plate E4 Curvefit HeatExchanger.
        /// </summary>
        /// <param name="SaturationTemperature">Saturation temperature of refrigarent in Fahrenheit.</param>
        /// <param name="WaterFlowCircuit">Water flow per circuit in gallons per minute</param>
        /// <param name="EnteringWaterTemperature">Water entering temperature in Fahrenheit.</param>
        /// <param name="PGlycolPercent">Glycol percentage</param>
        /// <returns>Capacity</returns>
        private static double Sysbal_CalculateRMWaterCooledCondCapacity(double SaturationTemperature, double WaterFlowCircuit, double EnteringWaterTemperature, int PGlycolPercent, BrazedPlateE4CurveFitGeometry HeatExchangerGeometry)
        {
            // Only QConst and CGlycolDerate are used in this curve; the other outputs are filled
            // by the shared call.
            double QConst = 0.0;
            double CGlycolDerate = 0.0;
            double EGlycolDerate = 0.0;
            double PDGlycolDerate = 0.0;
            Sysbal_GlycolAdjustments(PGlycolPercent, ref QConst, ref CGlycolDerate, ref EGlycolDerate, ref PDGlycolDerate);

            // Per-circuit flow times circuit count is the total water flow; TotalFlow is that flow
            // as a fraction of the design flow.
            double CircuitFlow = WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits;
            double TotalFlow = CircuitFlow / HeatExchangerGeometry.GPM_Design;

            // UA is a quadratic in the flow fraction scaled by the design UA; Mdot_Cp is water
            // capacity rate, QConst gallons-per-minute to Btu/h-°F (500 for 0% glycol).
            double Exponent = (HeatExchangerGeometry.Coeff_UA[0] + HeatExchangerGeometry.Coeff_UA[1] * TotalFlow + HeatExchangerGeometry.Coeff_UA[2] * Math.Pow(TotalFlow, 2)) * HeatExchangerGeometry.UA_Design;
            double Mdot_Cp = QConst * CircuitFlow;

            // Effectiveness (1 - e^(-UA/C)) times C times the saturation-to-water difference,
            // split per circuit. E.g. coefficients [1,0,0], UA 5000, 20 gpm, QConst 500: C =
            // 10000, 1 - e^-0.5 = 0.3935, ΔT 30 gives 118041, so 59020 per circuit for 2 circuits.
            return (1.0 - Math.Exp(-Exponent / Mdot_Cp)) * Mdot_Cp * (SaturationTemperature - EnteringWaterTemperature) * CGlycolDerate / HeatExchangerGeometry.NumberOfCircuits;
        }

        private static double Sysbal_CalculateRMWaterCooledCondCapacity_v2(double SaturationTemperature, double WaterFlowCircuit, double EnteringWaterTemperature, int PGlycolPercent, BrazedPlateE4CurveFitGeometry_v2 HeatExchangerGeometry)
        {
            double QConst = 0.0;
            double CGlycolDerate = 0.0;
            double EGlycolDerate = 0.0;
            double PDGlycolDerate = 0.0;
            Sysbal_GlycolAdjustments(PGlycolPercent, ref QConst, ref CGlycolDerate, ref EGlycolDerate, ref PDGlycolDerate);

            double ApproachArrgFactor = 0.0;
            double TDEXV = 0.0;

            // Water warmer than saturation selects the evaporator coefficients and EGlycolDerate;
            // otherwise the condenser set and CGlycolDerate are used.
            if (EnteringWaterTemperature > SaturationTemperature)
            {
                double FlentryFactor = (WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits) / HeatExchangerGeometry.EvapGPMDesign;
                TDEXV = EnteringWaterTemperature - SaturationTemperature - HeatExchangerGeometry.EvapITDDesign;
                double dTsatabs = SaturationTemperature - HeatExchangerGeometry.EvapTsatDesign;
                // The factor is a quadratic in each of three deviations from the design point:
                // flow ratio, temperature difference beyond design ITD, and saturation temperature
                // beyond design Tsat, then scaled by design efficiency and glycol derate.
                ApproachArrgFactor = (HeatExchangerGeometry.Evap[0] + HeatExchangerGeometry.Evap[1] * FlentryFactor + HeatExchangerGeometry.Evap[2] * Math.Pow(FlentryFactor, 2) + HeatExchangerGeometry.Evap[3] * TDEXV + HeatExchangerGeometry.Evap[4] * Math.Pow(TDEXV, 2) + HeatExchangerGeometry.Evap[5] * dTsatabs + HeatExchangerGeometry.Evap[6] * Math.Pow(dTsatabs, 2)) * HeatExchangerGeometry.EvapEffDesign * EGlycolDerate;
            }
            else
            {
                double FlentryFactor = (WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits) / HeatExchangerGeometry.CondGPMDesign;
                TDEXV = SaturationTemperature - EnteringWaterTemperature - HeatExchangerGeometry.CondITDDesign;
                double dTsatabs = SaturationTemperature - HeatExchangerGeometry.CondTsatDesign;
                ApproachArrgFactor = (HeatExchangerGeometry.Cond[0] + HeatExchangerGeometry.Cond[1] * FlentryFactor + HeatExchangerGeometry.Cond[2] * Math.Pow(FlentryFactor, 2) + HeatExchangerGeometry.Cond[3] * TDEXV + HeatExchangerGeometry.Cond[4] * Math.Pow(TDEXV, 2) + HeatExchangerGeometry.Cond[5] * dTsatabs + HeatExchangerGeometry.Cond[6] * Math.Pow(dTsatabs, 2)) * HeatExchangerGeometry.CondEffDesign * CGlycolDerate;
            }

            // The factor is floored at 0.02, so any capacity is at least 2% of the full
            // saturation-to-water difference.
            if (ApproachArrgFactor < 0.02)
                ApproachArrgFactor = 0.02;

            // Tao moves the water temperature the factor's fraction of the way to saturation; e.g.
            // factor 0.6, water 85, saturation 105 gives 97.
            double Tao = EnteringWaterTemperature + ApproachArrgFactor * (SaturationTemperature - EnteringWaterTemperature);

            // Heat is water capacity rate times the temperature rise, made non-negative and split
            // per circuit: 500 × 20 gpm × 12 °F = 120000, so 60000 per circuit for 2 circuits.
            return Math.Abs(QConst * WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits * (Tao - EnteringWaterTemperature)) / HeatExchangerGeometry.NumberOfCircuits;
        }

        private static double Sysbal_CalculateRMWaterCooledCondPressureDrop_v2(double WaterFlowTotal, int PGlycolPercent, BrazedPlateE4CurveFitGeometry_v2 HeatExchangerGeometry)
        {

            double QConst = 0.0;
            double CGlycolDerate = 0.0;
            double EGlycolDerate = 0.0;
            double PDGlycolDerate = 0.0;
            Sysbal_GlycolAdjustments(PGlycolPercent, ref QConst, ref CGlycolDerate, ref EGlycolDerate, ref PDGlycolDerate);

            // The flow ratio is raised to the 1.8 power; e.g. PressureDrop[0] of 10 at twice
            // design flow gives 10 × 2^1.8 ≈ 34.8 before the glycol derate.
            double FlentryFactor = WaterFlowTotal / HeatExchangerGeometry.PressureDropGPMDesign;

            return HeatExchangerGeometry.PressureDrop[0] * Math.Pow(FlentryFactor, 1.8) * PDGlycolDerate;
        }

        private static double Sysbal_CalculateRMWaterCooledCondPressureDrop(double WaterFlowTotal, int PGlycolPercent, BrazedPlateE4CurveFitGeometry HeatExchangerGeometry)
        {
            double QConst = 0.0;
            double CGlycolDerate = 0.0;
            double EGlycolDerate = 0.0;
            double PDGlycolDerate = 0.0;
            Sysbal_GlycolAdjustments(PGlycolPercent, ref QConst, ref CGlycolDerate, ref EGlycolDerate, ref PDGlycolDerate);

            // Quadratic in total gallons per minute; 2.3066588184540944 is the reciprocal of the
            // 0.4335274865964758 feet-to-psi factor used by the callers, turning the curve's
            // result into feet.
            return (HeatExchangerGeometry.Coeff_PD[1] * WaterFlowTotal + HeatExchangerGeometry.Coeff_PD[2] * Math.Pow(WaterFlowTotal, 2)) * 2.3066588184540944 * PDGlycolDerate;
        }

        /// <summary>
        /// This function is Ported from Sysbal_GlycolAdjustments C++ DLL
        /// This function returns Glycol adjusted QConst, CGlycolDerate, EGlycolDerate and PDGlycolDerate.
        /// </summary>
        /// <param name="QConst">Qconst</param>
        /// <param name="CGlycolDerate">CGlycolDerate</param>
        /// <param name="EGlycolDerate">EGlycolDerate</param>
        /// <param name="PDGlycolDerate">PDGlycolDerate</param>
        /// <param name="PGlycolPercent">glycol percnetage</param>
        private static void Sysbal_GlycolAdjustments(int PGlycolPercent, ref double n_QConst, ref double n_CGlycolDerate, ref double n_EGlycolDerate, ref double n_PDGlycolDerate)
        {
            // Each column is indexed by table row: derateFlow holds the glycol percentages 0..50
            // in steps of 10, and the other four arrays hold the matching property values.
            var gpmFunctionOfGlycol = new double[6];
            var conValuePressureDrop = new double[6];
            var conValueEvapCond = new double[6];
            var derateEvapCond = new double[6];
            var derateFlow = new double[6];

            double GPMfuncGlycLow = 0;
            double GPMfuncGlycHigh = 0;
            double conValuePressureDropGlycLow = 0;
            double conValuePressureDropGlycHigh = 0;
            double conValueEvapCondLow = 0;
            double conValueEvapCondHigh = 0;
            double derateEvapCondLow = 0;
            double derateEvapCondHigh = 0;
            double derateFlowLow = 0;
            double derateFlowHigh = 0;

            // 0% Glycol
            derateFlow[0] = 0;

            gpmFunctionOfGlycol[0] = 500;
            conValuePressureDrop[0] = 1;
            conValueEvapCond[0] = 1;
            derateEvapCond[0] = 1;

            // 10% Glycol
            derateFlow[1] = 10;

            gpmFunctionOfGlycol[1] = 492;
            conValuePressureDrop[1] = 0.964;
            conValueEvapCond[1] = 0.946;
            derateEvapCond[1] = 1.04;

            // 20% Glycol
            derateFlow[2] = 20;

            gpmFunctionOfGlycol[2] = 484;
            conValuePressureDrop[2] = 0.928;
            conValueEvapCond[2] = 0.892;
            derateEvapCond[2] = 1.098;

            // 30% Glycol
            derateFlow[3] = 30;

            gpmFunctionOfGlycol[3] = 472;
            conValuePressureDrop[3] = 0.892;
            conValueEvapCond[3] = 0.838;
            derateEvapCond[3] = 1.174;

            // 40% Glycol
            derateFlow[4] = 40;

            gpmFunctionOfGlycol[4] = 458;
            conValuePressureDrop[4] = 0.856;
            conValueEvapCond[4] = 0.784;
            derateEvapCond[4] = 1.273;

            // 50% Glycol
            derateFlow[5] = 50;

            gpmFunctionOfGlycol[5] = 439;
            conValuePressureDrop[5] = 0.82;
            conValueEvapCond[5] = 0.78;
            derateEvapCond[5] = 1.405;

            // Each branch loads the bracketing pair of rows. Percentages below 0 use the 0–10 pair
            // and extrapolate. Above 50 no branch runs, every bound stays 0, and the divisions
            // below become 0/0, giving NaN.
            if (PGlycolPercent <= 10)
            {
                GPMfuncGlycLow = derateFlow[0];
                GPMfuncGlycHigh = derateFlow[1];

                // Outputs come from these columns: QConst from gpmFunctionOfGlycol, CGlycolDerate
                // from conValuePressureDrop, EGlycolDerate from conValueEvapCond, PDGlycolDerate
                // from derateEvapCond.
                conValueEvapCondLow = gpmFunctionOfGlycol[0];
                conValueEvapCondHigh = gpmFunctionOfGlycol[1];

                conValuePressureDropGlycLow = conValuePressureDrop[0];
                conValuePressureDropGlycHigh = conValuePressureDrop[1];

                derateEvapCondLow = conValueEvapCond[0];
                derateEvapCondHigh = conValueEvapCond[1];

                derateFlowLow = derateEvapCond[0];
                derateFlowHigh = derateEvapCond[1];
            }
            else if (PGlycolPercent <= 20)
            {
                GPMfuncGlycLow = derateFlow[1];
                GPMfuncGlycHigh = derateFlow[2];

                conValueEvapCondLow = gpmFunctionOfGlycol[1];
                conValueEvapCondHigh = gpmFunctionOfGlycol[2];

                conValuePressureDropGlycLow = conValuePressureDrop[1];
                conValuePressureDropGlycHigh = conValuePressureDrop[2];

                derateEvapCondLow = conValueEvapCond[1];
                derateEvapCondHigh = conValueEvapCond[2];

                derateFlowLow = derateEvapCond[1];
                derateFlowHigh = derateEvapCond[2];
            }
            else if (PGlycolPercent <= 30)
            {
                GPMfuncGlycLow = derateFlow[2];
                GPMfuncGlycHigh = derateFlow[3];

                conValueEvapCondLow = gpmFunctionOfGlycol[2];
                conValueEvapCondHigh = gpmFunctionOfGlycol[3];

                conValuePressureDropGlycLow = conValuePressureDrop[2];
                conValuePressureDropGlycHigh = conValuePressureDrop[3];

                derateEvapCondLow = conValueEvapCond[2];
                derateEvapCondHigh = conValueEvapCond[3];

                derateFlowLow = derateEvapCond[2];
                derateFlowHigh = derateEvapCond[3];
            }
            else if (PGlycolPercent <= 40)
            {
                GPMfuncGlycLow = derateFlow[3];
                GPMfuncGlycHigh = derateFlow[4];

                conValueEvapCondLow = gpmFunctionOfGlycol[3];
                conValueEvapCondHigh = gpmFunctionOfGlycol[4];

                conValuePressureDropGlycLow = conValuePressureDrop[3];
                conValuePressureDropGlycHigh = conValuePressureDrop[4];

                derateEvapCondLow = conValueEvapCond[3];
                derateEvapCondHigh = conValueEvapCond[4];

                derateFlowLow = derateEvapCond[3];
                derateFlowHigh = derateEvapCond[4];
            }
            else if (PGlycolPercent <= 50)
            {
                GPMfuncGlycLow = derateFlow[4];
                GPMfuncGlycHigh = derateFlow[5];

                conValueEvapCondLow = gpmFunctionOfGlycol[4];
                conValueEvapCondHigh = gpmFunctionOfGlycol[5];

                conValuePressureDropGlycLow = conValuePressureDrop[4];
                conValuePressureDropGlycHigh = conValuePressureDrop[5];

                derateEvapCondLow = conValueEvapCond[4];
                derateEvapCondHigh = conValueEvapCond[5];

                derateFlowLow = derateEvapCond[4];
                derateFlowHigh = derateEvapCond[5];
            }

            // Linear interpolation between the two rows. E.g. 25%: fraction (20-25)/(20-30) = 0.5
            // gives QConst 478, CGlycolDerate 0.91, EGlycolDerate 0.865, PDGlycolDerate 1.136; 0%
            // gives 500, 1, 1, 1.
            n_QConst = conValueEvapCondLow - (conValueEvapCondLow - conValueEvapCondHigh) * (GPMfuncGlycLow - PGlycolPercent) / (GPMfuncGlycLow - GPMfuncGlycHigh);
            n_CGlycolDerate = conValuePressureDropGlycLow - (conValuePressureDropGlycLow - conValuePressureDropGlycHigh) * (GPMfuncGlycLow - PGlycolPercent) / (GPMfuncGlycLow - GPMfuncGlycHigh);
            n_EGlycolDerate = derateEvapCondLow - (derateEvapCondLow - derateEvapCondHigh) * (GPMfuncGlycLow - PGlycolPercent) / (GPMfuncGlycLow - GPMfuncGlycHigh);
            n_PDGlycolDerate = derateFlowLow - (derateFlowLow - derateFlowHigh) * (GPMfuncGlycLow - PGlycolPercent) / (GPMfuncGlycLow - GPMfuncGlycHigh);
        }
    }
}
