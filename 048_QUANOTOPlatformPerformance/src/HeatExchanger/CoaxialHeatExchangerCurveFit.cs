using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Coaxial exchanger rated from quadratic curve fits in water flow (gpm) with a glycol derate;
    /// it has a single refrigerant circuit.
    /// </summary>
    internal class CoaxialHeatExchangerCurveFit : IHeatExchangerWaterToRefrigerant
    {
        #region Properties

        public String Model { get; set; }
        public double CapacityTotal_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityLatent_btuHR { get; private set; }
        public FluidStreamPoint WaterEntering { get; set; }
        public FluidStreamPoint WaterLeaving { get; private set; }
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>();
        public bool IsCondenser { get; private set; }
        public String Name { get; set; }
        public double PressureDropWaterSide_psi { get; private set; }
        public double PressureDropWaterSide_ft { get; private set; }
        public double WaterFlowFaceArea { get; private set; }
        public CoaxialHeatExchangerCurveFitCoefficients Coefficients { get; set; } = new CoaxialHeatExchangerCurveFitCoefficients();
        
        // Inputs
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive
        {
            get
            {
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }

        #endregion

        #region Constructor

        public CoaxialHeatExchangerCurveFit(HeatExchangerCoaxial data)
        {
            Load(data);
        }

        #endregion

        #region Performance

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            // Same mode test as the barrel: water warmer than entering refrigerant means
            // evaporator.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            }
            else
            {
                IsCondenser = true;
            }

            // When inactive nothing is recalculated, so capacity, leaving water and pressure drop
            // keep values from the previous run, or their defaults.
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            CalculateCoaxial();
        }
        #endregion

        #region Validation

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this,fs);
        }

        #endregion

        #region Helper Method

        private void CalculateCoaxial()
        {
            //Initialize variables needed
            double n_QConst, n_CGlycolDerate, n_EGlycolDerate, n_PDGlycolDerate;


            // Initiialize glycol derate factors
            Sysbal_GlycolAdjustments(WaterEntering.VolumetricConcentration, out n_QConst, out n_CGlycolDerate,
                out n_EGlycolDerate, out n_PDGlycolDerate);

            // Calculate cooling capacity correction factor as Ratio of the water side flow rate
            // Ratio of the Water side flow rate represents the ratio of area that the fluid occupies in the coil compared to the condensor or evaporator rated water flow.
            // Note that the default rated water flow is the maximum recommended water flow
            double correctionFactor;
            // Correction factor is an effectiveness: a + b x gpm + c x gpm^2, derated for glycol.
            if (!IsCondenser) // Evaporator/cold fluid mode
            {
                correctionFactor = Coefficients.Coeff_EvapMode[0] + Coefficients.Coeff_EvapMode[1] * WaterEntering.VolumetricFlowRateGallonsPerMinute + Coefficients.Coeff_EvapMode[2] * Math.Pow(WaterEntering.VolumetricFlowRateGallonsPerMinute, 2);
                correctionFactor = correctionFactor * n_EGlycolDerate;
            }
            else // Condensor/Hot fluid mode
            {
                correctionFactor = Coefficients.Coeff_CondMode[0] + Coefficients.Coeff_CondMode[1] * WaterEntering.VolumetricFlowRateGallonsPerMinute + Coefficients.Coeff_CondMode[2] * Math.Pow(WaterEntering.VolumetricFlowRateGallonsPerMinute, 2);
                correctionFactor = correctionFactor * n_CGlycolDerate;
            }

            // Set the capacity effectiveness correction factor to be between 0.03 and 0.97
            correctionFactor = Math.Max(correctionFactor, 0.03);
            // Limited to 0.03..0.97 so the leaving water never reaches or passes the refrigerant
            // saturation temperature.
            correctionFactor = Math.Min(correctionFactor, 0.97);

            // Calculate the water side leaving fluid temperature (actual at design conditions)
            // Based on effectiveness of rated leaving fluid temperature
            double leavingfluidTemperature = WaterEntering.Temperature + correctionFactor * (RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature - WaterEntering.Temperature); 

            // Calculate Capacity 
            // Coil has one air circuit and one water circuit
            CapacityTotal_btuHR = Math.Abs(n_QConst * WaterEntering.VolumetricFlowRateGallonsPerMinute * (leavingfluidTemperature - WaterEntering.Temperature));
            RefrigerationCircuits[0].CapacityTotal = CapacityTotal_btuHR;


            // Initialize the leaving refrigerant stream points based on the capacity
            foreach (var circuit in RefrigerationCircuits)
            {
                // Enthalpy drop per pound = capacity / refrigerant mass flow, a rise in evaporator
                // mode (water warmer than saturation); zero flow divides by zero.
                double enthalpyChange = circuit.CapacityTotal / circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.MassFlowRatePoundsPerHour;
                if (WaterEntering.Temperature > circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature)
                    enthalpyChange *= -1;
                circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
                circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy - enthalpyChange);
                // In condenser mode, any leaving state other than superheat is set to saturated
                // liquid at the entering pressure.
                if (enthalpyChange >= 0 && circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.State != FluidState.Superheat)
                {
                    circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndQuality, circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure, 0);
                }
            }
            
            // Calculate the water side pressure drop (Head Loss)
            // Note: The pressure drop correlations provided are with respect to feet of water head
            double pressureDrop = Coefficients.Coeff_PresDrop[0] + Coefficients.Coeff_PresDrop[1] * WaterEntering.VolumetricFlowRateGallonsPerMinute + Coefficients.Coeff_PresDrop[2] * Math.Pow(WaterEntering.VolumetricFlowRateGallonsPerMinute, 2);
            pressureDrop= pressureDrop * 2.3066588184540944;
            pressureDrop= pressureDrop * n_PDGlycolDerate;

            double pressureDrop_psi = pressureDrop * 0.4335274865964758;
            // Initialize the leaving water stream point
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.TemperatureAndPressure, WaterEntering.Pressure - pressureDrop_psi, leavingfluidTemperature);
            PressureDropWaterSide_ft = pressureDrop;
            PressureDropWaterSide_psi = pressureDrop_psi;
        }

        /// <summary>
        /// Linear interpolation in a 0-50% glycol table, taken by 10% band. Values below 0
        /// extrapolate from the first band; above 50 no band is chosen and all bounds stay 0, so
        /// 0/0 gives NaN.
        /// </summary>
        private void Sysbal_GlycolAdjustments(double PGlycolPercent, out double n_QConst, out double n_CGlycolDerate, out double n_EGlycolDerate, out double n_PDGlycolDerate)
        {
            //Input Variables
            //PGlycolPercent (0 to 50%)

            //Output Variables
            //n_QConst - Rated Cooling Capacity
            //n_CGlycolDerate Cooling Capacity Glycol Derate
            //n_EGlycolDerate Leaving Fluid Temp Glycol Correction Derate
            //n_PDGlycolDerate Pressure Drop Glycol Derate

            //Arrays
            double[] Q = new double[6];
            double[] C = new double[6];
            double[] E = new double[6];
            int[] IX = new int[6];
            double[] PD = new double[6];

            //Variables
            double Q1 = 0;
            double Q2 = 0;
            double C1 = 0;
            double C2 = 0;
            double E1 = 0;
            double E2 = 0;
            double PD1 = 0;
            double PD2 = 0;
            double IX1 = 0;
            double IX2 = 0;

            //Initialize the arrays
            IX[0] = 0;
            Q[0] = 500;
            C[0] = 1;
            E[0] = 1;
            PD[0] = 1;

            IX[1] = 10;
            Q[1] = 492;
            C[1] = 0.964;
            E[1] = 0.946;
            PD[1] = 1.04;

            IX[2] = 20;
            Q[2] = 484;
            C[2] = 0.928;
            E[2] = 0.892;
            PD[2] = 1.098;

            IX[3] = 30;
            Q[3] = 472;
            C[3] = 0.892;
            E[3] = 0.838;
            PD[3] = 1.174;

            IX[4] = 40;
            Q[4] = 458;
            C[4] = 0.856;
            E[4] = 0.784;
            PD[4] = 1.273;

            IX[5] = 50;
            Q[5] = 439;
            C[5] = 0.82;
            E[5] = 0.78;
            PD[5] = 1.405;

            //Calculate Derated Values
            //Note: constant cooling and glycol derate factors are calculated by interpolation

            if (PGlycolPercent <= 10)
            {
                IX1 = IX[0];
                IX2 = IX[1];
                Q1 = Q[0];
                Q2 = Q[1];
                C1 = C[0];
                C2 = C[1];
                E1 = E[0];
                E2 = E[1];
                PD1 = PD[0];
                PD2 = PD[1];
            }
            else if (PGlycolPercent <= 20)
            {
                IX1 = IX[1];
                IX2 = IX[2];
                Q1 = Q[1];
                Q2 = Q[2];
                C1 = C[1];
                C2 = C[2];
                E1 = E[1];
                E2 = E[2];
                PD1 = PD[1];
                PD2 = PD[2];
            }
            else if (PGlycolPercent <= 30)
            {
                IX1 = IX[2];
                IX2 = IX[3];
                Q1 = Q[2];
                Q2 = Q[3];
                C1 = C[2];
                C2 = C[3];
                E1 = E[2];
                E2 = E[3];
                PD1 = PD[2];
                PD2 = PD[3];
            }
            else if (PGlycolPercent <= 40)
            {
                IX1 = IX[3];
                IX2 = IX[4];
                Q1 = Q[3];
                Q2 = Q[4];
                C1 = C[3];
                C2 = C[4];
                E1 = E[3];
                E2 = E[4];
                PD1 = PD[3];
                PD2 = PD[4];
            }
            else if (PGlycolPercent <= 50)
            {
                IX1 = IX[4];
                IX2 = IX[5];
                Q1 = Q[4];
                Q2 = Q[5];
                C1 = C[4];
                C2 = C[5];
                E1 = E[4];
                E2 = E[5];
                PD1 = PD[4];
                PD2 = PD[5];
            }
            // Example at 15%: Q = 492 - (492 - 484) x (10 - 15) / (10 - 20) = 488.
            n_QConst = Q1 - (Q1 - Q2) * (IX1 - PGlycolPercent) / (IX1 - IX2);
            n_CGlycolDerate = C1 - (C1 - C2) * (IX1 - PGlycolPercent) / (IX1 - IX2);
            n_EGlycolDerate = E1 - (E1 - E2) * (IX1 - PGlycolPercent) / (IX1 - IX2);
            n_PDGlycolDerate = PD1 - (PD1 - PD2) * (IX1 - PGlycolPercent) / (IX1 - IX2);
        }

        #endregion

        #region Load 

        private void Load(HeatExchangerCoaxial data)
        {
            // Curve fit coefficients
            Coefficients = new CoaxialHeatExchangerCurveFitCoefficients()
            {
                Coeff_CondMode = new List<double>(3) { data.C0 ?? 0, data.C1 ?? 0, data.C2 ?? 0 },
                Coeff_EvapMode = new List<double>(3) { data.E0 ?? 0, data.E1 ?? 0, data.E2 ?? 0 },
                Coeff_PresDrop = new List<double>(3) { data.PD0 ?? 0, data.PD1 ?? 0, data.PD2 ?? 0},
            };

            // Save the model name
            Model = data.Model;

            // Initalize the component:
            WaterFlowFaceArea = 1; // A curve fit component does not account for water flow face area
            RefrigerationCircuits.Clear();
            // Always one circuit, named 'A'; CalculateCoaxial only sets capacity on circuit 0.
            for (int i = 0; i < 1; i++)
            {
                string name = Convert.ToChar(65 + i).ToString();
                RefrigerationCircuits.Add(new RefrigerationCircuit(name));
            }            
        }

        #endregion
    }

    internal class CoaxialHeatExchangerCurveFitCoefficients
    {
        /// <summary>
        /// Index 0 is the constant term, 1 multiplies gpm, 2 multiplies gpm squared; each list must
        /// have three entries.
        /// </summary>
        public List<double> Coeff_EvapMode { get; set; } // 0,1,2
        public List<double> Coeff_CondMode { get; set; } // 0,1,2
        public List<double> Coeff_PresDrop { get; set; }
        public CoaxialHeatExchangerCurveFitCoefficients()
        {
            Coeff_EvapMode = new List<double>();
            Coeff_CondMode = new List<double>();
            Coeff_PresDrop = new List<double>();
        }
    }

}
