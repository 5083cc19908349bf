using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// This class calculate Brazed Plate E4 Performance
    /// </summary>
    internal class BrazedPlateE4CurveFit : IHeatExchangerWaterToRefrigerant
    {
        /// <summary>
        /// Title for object
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Total capacity of the Heat exchanger
        /// </summary>
        public double CapacityTotal_btuHR { get; private set; }

        /// <summary>
        /// Sensible capacity of the Heat exchanger
        /// </summary>
        public double CapacitySensible_btuHR { get; private set; }
  
        /// <summary>
        /// latent capacity of the Heat exchanger
        /// </summary>
        public double CapacityLatent_btuHR { get; private set; }

        /// <summary>
        /// In condenser, indicatest that heat is rejected to the water
        /// </summary>
        public bool IsCondenser { get; private set; }

        /// <summary>
        /// The water entering connection for the heat exchanger
        /// </summary>
        public FluidStreamPoint WaterEntering { get; set; }

        /// <summary>
        /// The water leaving connection for the heat exchanger
        /// </summary>
        public FluidStreamPoint WaterLeaving { get; private set; }

        /// <summary>
        /// List of RefrigeraitonCircuit
        /// </summary>
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }

        /// <summary>
        /// Name of the component
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Pressure drop of the water side in feet
        /// </summary>
        public double PressureDropWaterSide_ft { get; private set; }
        /// <summary>
        /// Pressure drop of the water side in psi
        /// </summary>
        public double PressureDropWaterSide_psi { get; private set; }

        /// <summary>
        /// The area of the face of the water flow
        /// </summary>
        public double WaterFlowFaceArea { get; private set; }

        /// <summary>
        /// Use in old configurator. Input using the UADesign, GPMDesign, DP1, DP2, DP3, C1, C2, and C3 to model performance
        /// </summary>
        public BrazedPlateE4CurveFitGeometry HeatExchangerGeometry { get; set; }

        /// <summary>
        /// Use in new configurator. Input using the EvapGPMDesign, EvapITDDesign, EvapTsatDesign, EvapEffDesign, Evap0-6, PressureDrop0,
        /// PressureDrop1, and PressureDrop2 to model performance
        /// </summary>
        public BrazedPlateE4CurveFitGeometry_v2 HeatExchangerGeometry_v2 { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BrazedPlateE4CurveFit()
        {
            // The lists start empty, so CalculatePerformance fails on RefrigerationCircuits[0]
            // until Load or a caller adds at least one circuit.
            RefrigerationCircuits = new List<RefrigerationCircuit>();
            // Both geometry objects exist until Load runs; afterwards exactly one of them is set
            // to null, and that null check chooses the v1 or v2 formulas everywhere else.
            HeatExchangerGeometry = new BrazedPlateE4CurveFitGeometry();
            HeatExchangerGeometry_v2 = new BrazedPlateE4CurveFitGeometry_v2();
        }
        /// <summary>
        /// This constructor sets up with class with the data object for accessing tbe database tables
        /// </summary>
        /// <param name="data">This class is mapped to a table in the database</param>
        public BrazedPlateE4CurveFit(HeatExchangerBrazedPlateE4CurveFit data) : this()
        {
            // Load needs a non-null data row; every nullable column falls back to 0 when it is
            // missing.
            Load(data);
        }

        /// <summary>
        /// This function loads the constructor values to the rest of the function and class
        /// </summary>
        /// <param name="data">This class is mapped to a table in the database</param>
        private void Load(HeatExchangerBrazedPlateE4CurveFit data)
        {
            // A non-zero UADesign selects the v1 curve fit (UA and GPM ratio); a null or zero
            // UADesign selects the v2 effectiveness fit.
            if (data.UADesign != null && data.UADesign != 0)
            {
                // Only DP2 and DP3 are read by the v1 pressure drop formula, so DP1 has no effect
                // on the result.
                HeatExchangerGeometry.Coeff_PD = new List<double>(3) { data.DP1 ?? 0, data.DP2 ?? 0, data.DP3 ?? 0 };
                HeatExchangerGeometry.Coeff_UA = new List<double>(3) { data.C1 ?? 0, data.C2 ?? 0, data.C3 ?? 0 };
                HeatExchangerGeometry.GPM_Design = data.GPMDesign ?? 0;
                HeatExchangerGeometry.NumberOfCircuits = data.NumberOfCircuits ?? 0;
                HeatExchangerGeometry.UA_Design = data.UADesign ?? 0;
                WaterFlowFaceArea = 1;
                // Clearing v2 makes HeatExchangerGeometry the only non-null geometry, which the
                // performance methods test to pick v1.
                HeatExchangerGeometry_v2 = null;
            }
            else
            {
                // Clearing v1 routes every later calculation to the v2 methods.
                HeatExchangerGeometry = null;
                HeatExchangerGeometry_v2.NumberOfCircuits = data.NumberOfCircuits ?? 0;
                HeatExchangerGeometry_v2.PressureDropGPMDesign = data.PressureDropGPMDesign ?? 0;
                HeatExchangerGeometry_v2.PressureDrop = new List<double>(3) { data.PressureDrop0 ?? 0, data.PressureDrop1 ?? 0, data.PressureDrop2 ?? 0 };
                HeatExchangerGeometry_v2.EvapGPMDesign = data.EvapGPMDesign ?? 0;
                // The database columns are named EvapTDDesign and CondTDDesign, while the
                // properties they fill are named ITD.
                HeatExchangerGeometry_v2.EvapITDDesign = data.EvapTDDesign ?? 0;
                HeatExchangerGeometry_v2.EvapTsatDesign = data.EvapTsatDesign ?? 0;
                HeatExchangerGeometry_v2.EvapEffDesign = data.EvapEffDesign ?? 0;
                // The seven coefficients follow the order used in the v2 capacity fit: constant,
                // flow ratio, flow ratio squared, ITD offset, its square, Tsat offset, its square.
                HeatExchangerGeometry_v2.Evap = new List<double>(7) { data.Evap0 ?? 0, data.Evap1 ?? 0, data.Evap2 ?? 0, data.Evap3 ?? 0, data.Evap4 ?? 0, data.Evap5 ?? 0, data.Evap6 ?? 0 };
                HeatExchangerGeometry_v2.CondGPMDesign = data.CondGPMDesign ?? 0;
                HeatExchangerGeometry_v2.CondITDDesign = data.CondTDDesign ?? 0;
                HeatExchangerGeometry_v2.CondTsatDesign = data.CondTsatDesign ?? 0;
                HeatExchangerGeometry_v2.CondEffDesign = data.CondEffDesign ?? 0;
                HeatExchangerGeometry_v2.Cond = new List<double>(7) { data.Cond0 ?? 0, data.Cond1 ?? 0, data.Cond2 ?? 0, data.Cond3 ?? 0, data.Cond4 ?? 0, data.Cond5 ?? 0, data.Cond6 ?? 0 };
            }
            Model = data.Model;
            WaterFlowFaceArea = 1;

            // Clearing the list first means a repeated Load rebuilds the circuits instead of
            // appending to them.
            RefrigerationCircuits.Clear();
            for (int i = 0; i < (data.NumberOfCircuits ?? 0); i++)
            {
                // Circuits are named by letter from 'A' (65 + 0), so 3 circuits become A, B and C.
                string name = ((char)(65 + i)).ToString();
                RefrigerationCircuits.Add(new RefrigerationCircuit(name));
            }
        }

        /// <summary>
        /// This function is used to calculate the performance for the heatExchanger at a specific operating point
        /// </summary>
        /// <param name="operatingMode">Enum inidicatign the operating mode of the unit</param>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            // The mode is chosen by comparing entering water with the refrigerant temperature of
            // the first circuit only; water warmer than refrigerant means the water is cooled, so
            // this is not a condenser.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            }
            else
            {
                IsCondenser = true;
            }
            //turn the component on or off
            if (IsComponentActive)
            {
                // A component counts as active when ActiveModesOfOperation contains the current
                // OperatingMode flag.
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        /// <summary>
        /// This function calculated the thermal performance with the componenet is active(chiller: on, condenser: off)
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            if (HeatExchangerGeometry != null )
            {
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry);
            }
            else
            {
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop_v2(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry_v2);
            }
            // Converts feet of water to psi (1 ft ≈ 0.4335 psi), so 10 ft becomes about 4.34 psi.
            PressureDropWaterSide_psi = PressureDropWaterSide_ft * 0.4335274865964758;
            CapacityTotal_btuHR = 0;
            CapacitySensible_btuHR = 0;
            CapacityLatent_btuHR = 0;

            ////assumption that water flow is split evenly across refrigeration circuits
            foreach (var refrigerationCircuit in RefrigerationCircuits)
            {
                // Water is split evenly, so 60 gpm over 3 circuits gives 20 gpm each; the v1 and
                // v2 methods multiply by NumberOfCircuits again to get the total flow back.
                double waterFlowCircuit = WaterEntering.VolumetricFlowRateGallonsPerMinute / RefrigerationCircuits.Count();
                //calculated the capacity based on the how the unit is being used
                if (HeatExchangerGeometry != null)
                {
                    refrigerationCircuit.CapacityTotal = Sysbal_CalculateRMWaterCooledCondCapacity(refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature, waterFlowCircuit, WaterEntering.Temperature, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry);
                }
                else
                {
                    refrigerationCircuit.CapacityTotal = Sysbal_CalculateRMWaterCooledCondCapacity_v2(refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature, waterFlowCircuit, WaterEntering.Temperature, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry_v2);
                }

                // All of the capacity is treated as sensible, with none latent.
                refrigerationCircuit.CapacitySensible = refrigerationCircuit.CapacityTotal;
                refrigerationCircuit.CapacityLatent = 0;

                CapacityTotal_btuHR += refrigerationCircuit.CapacityTotal;
                CapacitySensible_btuHR += refrigerationCircuit.CapacitySensible;
                CapacityLatent_btuHR = 0;

                //quick energy balance to get outgoing refrigerant conditions from refrigeration capacity
                var deltaH = refrigerationCircuit.CapacityTotal / refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
                // The leaving point starts as a copy, so updating it leaves the entering point
                // unchanged.
                refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
                refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureEnthalpy, refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy - deltaH);
                //in condenser mode, if the leaving refrigerant is not a gas, set it to saturated liquid at the entering pressure
                if (deltaH >= 0 && refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.State != Domain.FluidState.Gas)
                {
                    refrigerationCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureQuality, refrigerationCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, 0);
                }
            }

            // The water temperature change is capacity / (mass flow × specific heat); for example
            // 120000 / (30000 × 1.0) = 4 °F.
            double deltaT = CapacityTotal_btuHR / (WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat);
            // Water warmer than the saturation temperature is being cooled, so the change is kept
            // negative to lower the leaving temperature. This test uses SaturationTemperature, while the
            // mode test above uses Temperature.
            if (WaterEntering.Temperature > RefrigerationCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature)
            {
                deltaT = -Math.Abs(deltaT);
            }

            WaterLeaving = WaterEntering.CopyOf();
            // The leaving water pressure is the entering pressure minus the pressure drop in psi.
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureTemperature, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Temperature + deltaT);
        }
        /// <summary>
        /// This function calculated the thermal performance with the componenet is not active(chiller: off, condenser: on)
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // Pressure drop is still computed when the component is off, because water still flows
            // through it.
            if (HeatExchangerGeometry != null)
            {
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry);
            }
            else
            {
                PressureDropWaterSide_ft = Sysbal_CalculateRMWaterCooledCondPressureDrop_v2(WaterEntering.VolumetricFlowRateGallonsPerMinute, (int)WaterEntering.VolumetricConcentration, HeatExchangerGeometry_v2);
            }
            PressureDropWaterSide_psi = PressureDropWaterSide_ft * 0.4335274865964758;
            foreach (var refrigerationCircuit in RefrigerationCircuits)
            {
                // With the component off, the refrigerant passes through unchanged and all
                // capacities are zero.
                refrigerationCircuit.RefrigerantLeavingConnection = refrigerationCircuit.RefrigerantEnteringConnection.CopyOf();
                refrigerationCircuit.CapacityTotal = 0;
                refrigerationCircuit.CapacitySensible = 0;
                refrigerationCircuit.CapacityLatent = 0;
            }
            CapacityTotal_btuHR = 0;
            CapacitySensible_btuHR = 0;
            WaterLeaving = WaterEntering.CopyOf();
            // Using the entering enthalpy keeps the water energy unchanged and only lowers its
            // pressure.
            WaterLeaving.UpdateConditions(Domain.FluidPointInputOption.PressureEnthalpy, WaterEntering.Pressure - PressureDropWaterSide_psi, WaterEntering.Enthalpy);
        }

        /// <summary>
        /// This function runs the validation checks that will validate that to make sure all the values are with the feature strings and
        /// logic for the configuration
        /// </summary>
        /// <param name="fs">Feature strings for the configuration</param>
        /// <param name="dao">Data layer for the performance calculation. This class was used to validate the charge refrigerant type is valid for the unit</param>
        /// <returns>List of the validation results</returns>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.ValidateRefrigerantToWaterHeatExchangerPrePerformance(this, fs, dao);
        }

        /// <summary>
        /// This function runs the validation checks after the performance calculation, there are checks that are performed after the calculation has been performed
        /// </summary>
        /// <param name="fs">Feature strings for the configuration</param>
        /// <param name="dao">Data layer for the performance calculation</param>
        /// <returns>List of the validation results</returns>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // The dao argument is not passed on to post-performance validation.
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this, fs);
        }

        /// <summary>
        /// Represents which operating modes the component is active (ON)
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }

        /// <summary>
        /// Represents the current operating mode of the unit this component is a part of. This value is set in the CalculatePerformance function that is called in the unit.
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }

        /// <summary>
        /// Determines what state the component should be. True, if the component should be ON. False, if the component should be OFF.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        /// <summary>
        /// Calculates the water capacity of the circuit based of the water and refrigerant conditions
        /// </summary>
        /// <param name="SaturationTemperature">Saturation Temperature of the refrigerant</param>
        /// <param name="WaterFlowCircuit">The water flow for a circuit in gpm</param>
        /// <param name="EnteringWaterTemperature">The entering water temperature in F</param>
        /// <param name="PGlycolPercent">The propylene glycol present in the water</param>
        /// <param name="HeatExchangerGeometry">The heat exchanger geometry contains the UA, GPM_Design, coeffcients, and number of circuits</param>
        /// <returns>the water capacity of the circuit based of the water and refrigerant conditions in btu/hr</returns>
        private static double Sysbal_CalculateRMWaterCooledCondCapacity(double SaturationTemperature, double WaterFlowCircuit, double EnteringWaterTemperature, int PGlycolPercent, BrazedPlateE4CurveFitGeometry HeatExchangerGeometry)
        {
            double n_PGlycol = 0;
            double n_CGlycolDerate = 0;
            double n_EGlycolDerate = 0;
            double n_PDGlycolDerate = 0;

            //adjust for glycol
            Sysbal_GlycolAdjustments(PGlycolPercent, ref n_PGlycol, ref n_CGlycolDerate, ref n_EGlycolDerate, ref n_PDGlycolDerate);

            // The total flow is rebuilt from the per-circuit share, so the GPM ratio uses the
            // whole exchanger flow; a zero GPM_Design makes the ratio infinite.
            double WaterFlowTotal = WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits;

            double GPMRatio = WaterFlowTotal / HeatExchangerGeometry.GPM_Design;
            // UA is scaled by a quadratic in the flow ratio; at the design flow (ratio 1) the
            // scale is C1 + C2 + C3.
            double Coeff_UA_Ratio = HeatExchangerGeometry.Coeff_UA[0] + HeatExchangerGeometry.Coeff_UA[1] * GPMRatio + HeatExchangerGeometry.Coeff_UA[2] * Math.Pow(GPMRatio, 2);
            double UACoeff = Coeff_UA_Ratio * HeatExchangerGeometry.UA_Design;

            // The heat capacity rate is the glycol Q constant × gpm; pure water gives 500 × gpm in
            // Btu/hr per °F.
            double WaterCP = n_PGlycol * WaterFlowTotal;

            // Capacity = (1 − e^(−UA/C)) × C × (Tsat − EWT), derated for glycol and split per
            // circuit. The result is positive when the refrigerant is hotter than the water and
            // negative otherwise.
            return (1 - Math.Exp(-UACoeff / WaterCP)) * WaterCP * (SaturationTemperature - EnteringWaterTemperature) * n_CGlycolDerate / HeatExchangerGeometry.NumberOfCircuits;
        }

        /// <summary>
        /// Calculates the water capacity of the circuit based of the water and refrigerant conditions
        /// </summary>
        /// <param name="SaturationTemperature">Saturation Temperature of the refrigerant</param>
        /// <param name="WaterFlowCircuit">The water flow for a circuit in gpm</param>
        /// <param name="EnteringWaterTemperature">The entering water temperature in F</param>
        /// <param name="PGlycolPercent">The propylene glycol present in the water</param>
        /// <param name="HeatExchangerGeometry">The heat exchanger geometry contains the EvapGPMDesign, EvapITDDesign, EvapTsatDesign, EvapEffDesign, Evap0-6, CondGPMDesign, 
        /// CondITDDesign, CondTsatDesign, CondEffDesign, Cond0-6, and number of circuits</param>
        /// <returns>the water capacity of the circuit based of the water and refrigerant conditions in btu/hr</returns>
        private static double Sysbal_CalculateRMWaterCooledCondCapacity_v2(double SaturationTemperature, double WaterFlowCircuit, double EnteringWaterTemperature, int PGlycolPercent, BrazedPlateE4CurveFitGeometry_v2 HeatExchangerGeometry)
        {
            double n_PGlycol = 0;
            double n_CGlycolDerate = 0;
            double n_EGlycolDerate = 0;
            double n_PDGlycolDerate = 0;

            //adjust for glycol
            Sysbal_GlycolAdjustments(PGlycolPercent, ref n_PGlycol, ref n_CGlycolDerate, ref n_EGlycolDerate, ref n_PDGlycolDerate);

            double Condition1Value1, Condition1Value2, Condition1Value3, eff_A1, eff_A, leavingWaterTemp;
            // Water warmer than the refrigerant uses the evaporator fit and derate; otherwise the
            // condenser fit and derate are used.
            if (EnteringWaterTemperature > SaturationTemperature)
            {
                Condition1Value1 = (WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits) / HeatExchangerGeometry.EvapGPMDesign;
                Condition1Value2 = EnteringWaterTemperature - SaturationTemperature - HeatExchangerGeometry.EvapITDDesign;
                Condition1Value3 = SaturationTemperature - HeatExchangerGeometry.EvapTsatDesign;
                eff_A1 = HeatExchangerGeometry.Evap[0] + HeatExchangerGeometry.Evap[1] * Condition1Value1 +
                        HeatExchangerGeometry.Evap[2] * Math.Pow(Condition1Value1, 2) +
                        HeatExchangerGeometry.Evap[3] * Condition1Value2 +
                        HeatExchangerGeometry.Evap[4] * Math.Pow(Condition1Value2, 2) +
                        HeatExchangerGeometry.Evap[5] * Condition1Value3 +
                        HeatExchangerGeometry.Evap[6] * Math.Pow(Condition1Value3, 2);
                eff_A = eff_A1 * HeatExchangerGeometry.EvapEffDesign * n_EGlycolDerate;
            }
            else
            {
                Condition1Value1 = (WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits) / HeatExchangerGeometry.CondGPMDesign;
                Condition1Value2 = SaturationTemperature - EnteringWaterTemperature - HeatExchangerGeometry.CondITDDesign;
                Condition1Value3 = SaturationTemperature - HeatExchangerGeometry.CondTsatDesign;
                eff_A1 = HeatExchangerGeometry.Cond[0] + HeatExchangerGeometry.Cond[1] * Condition1Value1 +
                        HeatExchangerGeometry.Cond[2] * Math.Pow(Condition1Value1, 2) +
                        HeatExchangerGeometry.Cond[3] * Condition1Value2 +
                        HeatExchangerGeometry.Cond[4] * Math.Pow(Condition1Value2, 2) +
                        HeatExchangerGeometry.Cond[5] * Condition1Value3 +
                        HeatExchangerGeometry.Cond[6] * Math.Pow(Condition1Value3, 2);
                eff_A = eff_A1 * HeatExchangerGeometry.CondEffDesign * n_CGlycolDerate;
            }

            // Effectiveness is floored at 0.02, so a fit that goes negative or very low away from
            // design still gives a small positive capacity.
            eff_A = Math.Max(eff_A, 0.02);

            // The leaving temperature moves from EWT toward Tsat by the effectiveness; for example
            // EWT 54, Tsat 40, eff 0.5 gives 47.
            leavingWaterTemp = EnteringWaterTemperature + eff_A * (SaturationTemperature - EnteringWaterTemperature);

            // The capacity is positive when the refrigerant is hotter than the water and negative
            // otherwise, matching the sign of the v1 fit.
            return (n_PGlycol * WaterFlowCircuit * HeatExchangerGeometry.NumberOfCircuits * (leavingWaterTemp - EnteringWaterTemperature)) / HeatExchangerGeometry.NumberOfCircuits;
        }

        /// <summary>
        /// Calculates the water side pressure drop based on the delta P
        /// </summary>
        /// <param name="WaterFlowTotal">The water flow for all the circuit in gpm</param>
        /// <param name="PGlycolPercent">The propylene glycol present in the water</param>
        /// <param name="HeatExchangerGeometry">The heat exchanger geometry contains the PressureDropGPMDesign and Pressure drop</param>
        /// <returns>the water side pressure drop based on the delta P in feet</returns>
        private static double Sysbal_CalculateRMWaterCooledCondPressureDrop_v2(double WaterFlowTotal, int PGlycolPercent, BrazedPlateE4CurveFitGeometry_v2 HeatExchangerGeometry)
        {
            double n_PGlycol = 0;
            double n_CGlycolDerate = 0;
            double n_EGlycolDerate = 0;
            double n_PDGlycolDerate = 0;
            //adjust for glycol
            Sysbal_GlycolAdjustments(PGlycolPercent, ref n_PGlycol, ref n_CGlycolDerate, ref n_EGlycolDerate, ref n_PDGlycolDerate);

            var pressureDropRatio = WaterFlowTotal / HeatExchangerGeometry.PressureDropGPMDesign;
            // Pressure drop scales with the flow ratio to the power 1.8 from the design point, so
            // doubling the flow multiplies it by about 3.48. PressureDrop1 and PressureDrop2 are
            // not used here.
            return HeatExchangerGeometry.PressureDrop[0] * Math.Pow(pressureDropRatio, 1.8) * n_PDGlycolDerate;
        }

        /// <summary>
        /// Calculates the water side pressure drop based on the delta P
        /// </summary>
        /// <param name="WaterFlowTotal">The water flow for all the circuit in gpm</param>
        /// <param name="PGlycolPercent">The propylene glycol present in the water</param>
        /// <param name="HeatExchangerGeometry">The heat exchanger geometry contains the UA, GPM_Design, coeffcients, and number of circuits</param>
        /// <returns>the water side pressure drop based on the delta P in feet</returns>
        private static double Sysbal_CalculateRMWaterCooledCondPressureDrop(double WaterFlowTotal, int PGlycolPercent, BrazedPlateE4CurveFitGeometry HeatExchangerGeometry)
        {
            double n_PGlycol = 0;
            double n_CGlycolDerate = 0;
            double n_EGlycolDerate = 0;
            double n_PDGlycolDerate = 0;

            //adjust for glycol
            Sysbal_GlycolAdjustments(PGlycolPercent, ref n_PGlycol, ref n_CGlycolDerate, ref n_EGlycolDerate, ref n_PDGlycolDerate);

            // The quadratic in flow has no constant term; the 2.3067 factor converts psi to feet
            // of water (the inverse of the 0.4335 factor above).
            return (HeatExchangerGeometry.Coeff_PD[1] * WaterFlowTotal + HeatExchangerGeometry.Coeff_PD[2] * Math.Pow(WaterFlowTotal, 2)) * 2.3066588184540944 * n_PDGlycolDerate;
        }

        /// <summary>
        /// This function contains the logic requred to calculate the glycol derate factors
        /// </summary>
        /// <param name="PGlycolPercent">The propylene glycol present in the water</param>
        /// <param name="n_QConst">Used to calculate int the calling function the water heat capacity rate</param>
        /// <param name="n_CGlycolDerate">Used to calculate int the calling function the capacity for the coil</param>
        /// <param name="n_EGlycolDerate">Used to calculate int the calling function the evaporator effectiveness in the v2 calculations</param>
        /// <param name="n_PDGlycolDerate">Used to calculate int the calling function the pressure drop on the water side</param>
        private static void Sysbal_GlycolAdjustments(int PGlycolPercent, ref double n_QConst, ref double n_CGlycolDerate, ref double n_EGlycolDerate, ref double n_PDGlycolDerate)
        {
            //set vectors for glycol
            var vQGlycol = new double[6];
            var vCGlycol = new double[6];
            var vEGlycol = new double[6];
            var vP_Conc = new double[6];
            var vPDGlycol = new double[6];

            double GlycolQconst1 = 0, GlycolQconst2 = 0, GlycolCc1 = 0, GlycolCc2 = 0, GlycolEconst1 = 0, GlycolEconst2 = 0;
            double GlycolPressure1 = 0, GlycolPressure2 = 0, GlycolPD1 = 0, GlycolPD2 = 0, Conc1 = 0, Conc2 = 0;

            //Glycol Adjustments
            vP_Conc[0] = 0;
            vQGlycol[0] = 500;
            vCGlycol[0] = 1;
            vEGlycol[0] = 1;
            vPDGlycol[0] = 1;
            vP_Conc[1] = 10;
            vQGlycol[1] = 492;
            vCGlycol[1] = 0.964;
            vEGlycol[1] = 0.946;
            vPDGlycol[1] = 1.04;
            vP_Conc[2] = 20;
            vQGlycol[2] = 484;
            vCGlycol[2] = 0.928;
            vEGlycol[2] = 0.892;
            vPDGlycol[2] = 1.098;
            vP_Conc[3] = 30;
            vQGlycol[3] = 472;
            vCGlycol[3] = 0.892;
            vEGlycol[3] = 0.838;
            vPDGlycol[3] = 1.174;
            vP_Conc[4] = 40;
            vQGlycol[4] = 458;
            vCGlycol[4] = 0.856;
            vEGlycol[4] = 0.784;
            vPDGlycol[4] = 1.273;
            vP_Conc[5] = 50;
            vQGlycol[5] = 439;
            vCGlycol[5] = 0.82;
            vEGlycol[5] = 0.78;
            vPDGlycol[5] = 1.405;

            // The bands are chosen by the upper bound, so 15% interpolates between 10 and 20. At 0
            // to 10% the endpoint order is reversed, but the linear formula gives the same line.
            if (PGlycolPercent <= 10)
            {
                Conc2 = vP_Conc[0];
                Conc1 = vP_Conc[1];
                GlycolQconst2 = vQGlycol[0];
                GlycolQconst1 = vQGlycol[1];
                GlycolCc2 = vCGlycol[0];
                GlycolCc1 = vCGlycol[1];
                GlycolEconst2 = vEGlycol[0];
                GlycolEconst1 = vEGlycol[1];
                GlycolPD2 = vPDGlycol[0];
                GlycolPD1 = vPDGlycol[1];
            }
            else if (PGlycolPercent <= 20)
            {
                Conc1 = vP_Conc[1];
                Conc2 = vP_Conc[2];
                GlycolQconst1 = vQGlycol[1];
                GlycolQconst2 = vQGlycol[2];
                GlycolCc1 = vCGlycol[1];
                GlycolCc2 = vCGlycol[2];
                GlycolEconst1 = vEGlycol[1];
                GlycolEconst2 = vEGlycol[2];
                GlycolPD1 = vPDGlycol[1];
                GlycolPD2 = vPDGlycol[2];
            }
            else if (PGlycolPercent <= 30)
            {
                Conc1 = vP_Conc[2];
                Conc2 = vP_Conc[3];
                GlycolQconst1 = vQGlycol[2];
                GlycolQconst2 = vQGlycol[3];
                GlycolCc1 = vCGlycol[2];
                GlycolCc2 = vCGlycol[3];
                GlycolEconst1 = vEGlycol[2];
                GlycolEconst2 = vEGlycol[3];
                GlycolPD1 = vPDGlycol[2];
                GlycolPD2 = vPDGlycol[3];
            }
            else if (PGlycolPercent <= 40)
            {
                Conc1 = vP_Conc[3];
                Conc2 = vP_Conc[4];
                GlycolQconst1 = vQGlycol[3];
                GlycolQconst2 = vQGlycol[4];
                GlycolCc1 = vCGlycol[3];
                GlycolCc2 = vCGlycol[4];
                GlycolEconst1 = vEGlycol[3];
                GlycolEconst2 = vEGlycol[4];
                GlycolPD1 = vPDGlycol[3];
                GlycolPD2 = vPDGlycol[4];
            }
            else if (PGlycolPercent <= 50)
            {
                Conc1 = vP_Conc[4];
                Conc2 = vP_Conc[5];
                GlycolQconst1 = vQGlycol[4];
                GlycolQconst2 = vQGlycol[5];
                GlycolCc1 = vCGlycol[4];
                GlycolCc2 = vCGlycol[5];
                GlycolEconst1 = vEGlycol[4];
                GlycolEconst2 = vEGlycol[5];
                GlycolPD1 = vPDGlycol[4];
                GlycolPD2 = vPDGlycol[5];
            }

            // Linear interpolation between the two table points; for example 25% gives 484 − (484
            // − 472) × 0.5 = 478 for the Q constant.
            n_QConst = GlycolQconst2 - (GlycolQconst2 - GlycolQconst1) * (Conc2 - PGlycolPercent) / (Conc2 - Conc1);
            n_CGlycolDerate = GlycolCc2 - (GlycolCc2 - GlycolCc1) * (Conc2 - PGlycolPercent) / (Conc2 - Conc1);
            n_EGlycolDerate = GlycolEconst2 - (GlycolEconst2 - GlycolEconst1) * (Conc2 - PGlycolPercent) / (Conc2 - Conc1);
            n_PDGlycolDerate = GlycolPD2 - (GlycolPD2 - GlycolPD1) * (Conc2 - PGlycolPercent) / (Conc2 - Conc1);
        }
    }
}
