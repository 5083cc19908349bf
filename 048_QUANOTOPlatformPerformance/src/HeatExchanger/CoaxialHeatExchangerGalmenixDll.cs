/*
 * Simulates a coaxial water-to-refrigerant heat exchanger through the Galmenix library.
 * Construction loads the coil data file, verifies the license and creates refrigerant circuit "A".
 * CalculatePerformance then decides between condenser and evaporator by comparing the entering
 * temperatures. HeatExchangerPerformance converts the first circuit's entering refrigerant and the
 * entering water from IP to SI units, maps both to Galmenix fluids, runs the condenser or
 * evaporator simulation and scales its heat rate by that mode's correction factor. That capacity
 * sets the leaving refrigerant enthalpy, the leaving water temperature and the water pressure
 * drop, so WaterEntering and the circuit's entering point must be set before each calculation.
 */
using System;
using System.Collections.Generic;
using System.IO;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Interface;
using Galmenix;
using QUANOTO.Platform.EngineeringConstants;
using Data = QUANOTO.Platform.Entity;
using Alts = QUANOTO;
using Calc = QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Performance;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Represents a GalmenixCOOLdll heat exchanger.
    /// </summary>
    internal class CoaxialHeatExchangerGalmenixDll : IHeatExchangerWaterToRefrigerant
    {
        /// <summary>
        /// Coil template data, loaded once per instance in InitializeDataFile and passed to each
        /// CoaxSim.Create call.
        /// </summary>
        private DataFile DataFile;
        public double CorrectionFactorCond { get; set; }
        public double CorrectionFactorEvap { get; set; }
        public Calc.FluidStreamPoint WaterEntering { get; set; }
        public Calc.FluidStreamPoint WaterLeaving { get; private set; }
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }
        public bool IsCondenser { get; private set; }
        public string Name { get; set; }
        public double PressureDropWaterSide_psi { get; private set; }
        public double PressureDropWaterSide_ft { get; private set; }
        public double WaterFlowFaceArea { get; private set; }
        public string Model { get; set; }
        public double CapacityTotal_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityLatent_btuHR { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// True when the mode last passed to CalculatePerformance is among the flags in
        /// ActiveModesOfOperation; for example, active modes Cooling|Heating with Cooling as the
        /// operating mode gives true.
        /// </summary>
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        /// <summary>
        /// Set to true, so R454B streams are simulated as R-410A in both GetGalmenixRefrigerant and
        /// HeatExchangerPerformance.
        /// </summary>
        private readonly bool isR454BHack = true;

        /// <summary>
        /// The public constructor chains here, so every instance loads the data file and verifies
        /// the license before Load runs.
        /// </summary>
        private CoaxialHeatExchangerGalmenixDll()
        {
            InitializeDataFile();
            RefrigerationCircuits = new List<RefrigerationCircuit>();
        }

        public CoaxialHeatExchangerGalmenixDll(Data.HeatExchangerCoaxialGalmenixDetailedModel data): this()
        {
            Load(data);
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            // Water warmer than the entering refrigerant means the refrigerant absorbs heat, so
            // the coil is an evaporator; for example, water at 55°F over refrigerant at 40°F gives
            // IsCondenser false, and equal temperatures count as a condenser.
            if (WaterEntering.Temperature > RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            }
            else
            {
                IsCondenser = true;
            }

            // Only a mode listed in ActiveModesOfOperation is simulated; any other mode throws.
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            HeatExchangerPerformance();
        }      

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.ValidateRefrigerantToWaterHeatExchangerPrePerformance(this, fs, dao);
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(this, fs);
        }

        /// <summary>
        /// Maps a platform secondary fluid to a Galmenix fluid; massConcentration is a fraction
        /// used only by the glycol and acetate cases, so plain water ignores it, and Null or
        /// unlisted fluids throw.
        /// </summary>
        private Galmenix.Fluid GetGalmenixFluid(FluidType fluid, double massConcentration)
        {
            switch (fluid)
            {
                case FluidType.Null:
                    throw new ArgumentNullException();

                case FluidType.LiquidWater:
                    return Galmenix.Fluid.Create("LiquidWater");

                case FluidType.EthyleneGlycol:
                    return Galmenix.Fluid.CreateSecondary(SecondaryFluidType.AbVoll, massConcentration);

                case FluidType.PropyleneGlycol:
                    return Galmenix.Fluid.CreateSecondary(SecondaryFluidType.DowFrost, massConcentration);

                case FluidType.PotassiumAcetate:
                    return Galmenix.Fluid.CreateSecondary(SecondaryFluidType.PotassiumAcetate50, massConcentration);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps the platform refrigerant to a Galmenix fluid; R454B maps to R-410A while the flag
        /// is set, and Null or unlisted refrigerants throw.
        /// </summary>
        private Galmenix.Fluid GetGalmenixRefrigerant(FluidType fluid)
        {
            switch (fluid)
            {
                case FluidType.Null:
                    throw new ArgumentNullException();

                case FluidType.R454B:

                    if (isR454BHack) return Galmenix.Fluid.Create("PPF-R410A");
                    
                    throw new NotImplementedException("Missing R454B refrigerant.");

                case FluidType.R410A:
                    return Galmenix.Fluid.Create("PPF-R410A");

                case FluidType.R134A:
                    return Galmenix.Fluid.Create("HELM-R134A");

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets the Galmenix enthalpy of a refrigerant point after converting psig to kPa and °F to
        /// °C; a saturated point is looked up by pressure and quality, any other by temperature and
        /// pressure.
        /// </summary>
        private double GetGalmenixRefrigerantEnthalpy(IFluidPoint fluid, Galmenix.Fluid GalmenixRefrigerant)
        {
            // d receives every library output that is not needed; only h1 is returned.
            double d = default;
            double h1 = 0.0;

            if (fluid.Saturated)
            {
                GalmenixRefrigerant.TwoPhasePX(UnitConversions.ConvertUnits(fluid.Pressure, Units.PoundPerSquareInchGauge, Units.KiloPascal, UnitType.Pressure), fluid.Quality, out d, out d, out d, out d, out h1);
            }
            else
            {
                GalmenixRefrigerant.VaporTP(UnitConversions.ConvertUnits(fluid.Temperature, Units.DegreeFahrenheit, Units.DegreeCelsius, UnitType.Temperature), UnitConversions.ConvertUnits(fluid.Pressure, Units.PoundPerSquareInchGauge, Units.KiloPascal, UnitType.Pressure), out d, out d, out d, out h1, out d, out d, out d);
            }

            return h1;
        }

        private void HeatExchangerPerformance()
        {
            var refrigerantCircuit = RefrigerationCircuits[0];
            var refrigerantPoint = refrigerantCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint;


            // Galmenix dll does not support R454B yet. R-410A is similar at this point, so use that instead.
            // Change to R454B fluid to R-410A points
            if (refrigerantPoint.FluidName == FluidType.R454B && isR454BHack)
            {
                // Builds a local R-410A point with the same mass flow, saturation temperature and
                // quality; the circuit's stored entering point keeps its R454B fluid.
                refrigerantPoint = new Calc.FluidStreamPoint(flowInputOption: FluidStreamFlowInputOption.MassFlowRatePoundsPerHour,
                    massFlowRate: refrigerantPoint.MassFlowRatePoundsPerHour,
                    fluid: FluidType.R410A,
                    fluidPointInputOption: FluidPointInputOption.SaturationTemperatureAndQuality,
                    saturationTemperature: refrigerantPoint.SaturationTemperature,
                    quality: refrigerantPoint.Quality);

            }
            // MassConcentration is a percentage, so 30 becomes 0.30 for Galmenix.
            var secondaryFluid = GetGalmenixFluid(WaterEntering.FluidName, WaterEntering.MassConcentration / 100.0);
            var refrigerant = GetGalmenixRefrigerant(refrigerantPoint.FluidName);
            var enthalpyEntering = GetGalmenixRefrigerantEnthalpy(refrigerantPoint, refrigerant);
            double correctionFactor = 1.0;
            CoaxSim coaxCoil;

            // The correction factor and flow arrangement follow the mode: counter-flow for a
            // condenser, parallel flow for an evaporator.
            if (IsCondenser)
            {
                correctionFactor = CorrectionFactorCond;
                coaxCoil = CoaxSim.Create(DataFile, Model, refrigerant, secondaryFluid, FlowConfig.CounterFlow);
            }
            else
            {
                correctionFactor = CorrectionFactorEvap;
                coaxCoil = CoaxSim.Create(DataFile, Model, GetGalmenixRefrigerant(FluidType.R410A), GetGalmenixFluid(FluidType.LiquidWater, Double.NaN), FlowConfig.ParallelFlow);
            }         

            // Converts pounds per hour to kilograms per second: 3600 lb/h × 0.45359237 / 3600 =
            // 0.4536 kg/s.
            double refrigerantMassFlowRateKgSec = (refrigerantPoint.MassFlowRatePoundsPerHour * 0.45359237) / 3600.0;
            double refrigerantPressureKPa = UnitConversions.ConvertUnits(refrigerantPoint.Pressure, Units.PoundPerSquareInchGauge, Units.KiloPascal, UnitType.Pressure);
            double refrigerantTemperatureCel = UnitConversions.ConvertUnits(refrigerantPoint.Temperature, Units.DegreeFahrenheit, Units.DegreeCelsius, UnitType.Temperature);


            double secondaryFluidVolumetricFlowRateCubicMeterHr = UnitConversions.ConvertUnits(WaterEntering.VolumetricFlowRateGallonsPerMinute, Units.GallonPerMinute, Units.CubicMeterPerHour, UnitType.VolumetricFlow);
            double secondaryFluidDensityKgPerCubicMeter = UnitConversions.ConvertUnits(WaterEntering.Density, Units.PoundPerCubicFoot, Units.KilogramPerCubicMeter, UnitType.Density);
            // Water mass flow is volume flow times density, per second; for example, 2 m³/h × 1000
            // kg/m³ / 3600 = 0.556 kg/s.
            double secondaryFluidMassFlowRateKgSec = (secondaryFluidVolumetricFlowRateCubicMeterHr * secondaryFluidDensityKgPerCubicMeter) / 3600.0;
            double secondaryFluidTemperatureCel = UnitConversions.ConvertUnits(WaterEntering.Temperature, Units.DegreeFahrenheit, Units.DegreeCelsius, UnitType.Temperature);

            // The simulation call below fills this result, and its Q, ORP and WPD values are read
            // afterwards.
            CoaxSimResult output = new CoaxSimResult();

            if (IsCondenser)
            {
                coaxCoil.SimCondPH(output, refrigerantMassFlowRateKgSec, refrigerantPressureKPa, enthalpyEntering, secondaryFluidMassFlowRateKgSec, secondaryFluidTemperatureCel);
            }
            else
            {
                coaxCoil.SimEvapPH(output, refrigerantMassFlowRateKgSec, refrigerantPressureKPa, enthalpyEntering, secondaryFluidMassFlowRateKgSec, secondaryFluidTemperatureCel);
            }

            // The Galmenix heat rate in kW is converted to Btu/h and scaled by the correction
            // factor chosen above; the same value is stored on the circuit and as
            // CapacityTotal_btuHR.
            refrigerantCircuit.CapacityTotal = UnitConversions.ConvertUnits(output.Q, Units.KiloWatt, Units.BtuPerHour, UnitType.Heat) * correctionFactor;
            CapacityTotal_btuHR = refrigerantCircuit.CapacityTotal;
            // Water temperature change comes from Q = m·cp·ΔT; for example, 60000 Btu/h / 5000
            // lb/h / 1.0 Btu/lb·°F = 12°F, and a zero water mass flow divides by zero.
            double waterDT = CapacityTotal_btuHR / WaterEntering.MassFlowRatePoundsPerHour / WaterEntering.SpecificHeat;
            // The refrigerant enthalpy change in Btu/lb uses the same capacity; for example, 60000
            // Btu/h / 600 lb/h = 100 Btu/lb.
            double refrigerantEnthalpyDelta = CapacityTotal_btuHR / refrigerantPoint.MassFlowRatePoundsPerHour;
            double temperatureLeaving;
            double enthalpyLeaving;

            // A condenser warms the water and lowers the refrigerant enthalpy, and an evaporator
            // does the reverse; the base enthalpy is the circuit's own entering point rather than
            // the Galmenix value, so both ends stay in platform units.
            if (IsCondenser)
            {
                temperatureLeaving = WaterEntering.Temperature + waterDT;
                enthalpyLeaving = refrigerantCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy - refrigerantEnthalpyDelta;
            }
            else
            {
                temperatureLeaving = WaterEntering.Temperature - waterDT;
                enthalpyLeaving = refrigerantCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Enthalpy + refrigerantEnthalpyDelta;
            }


            // Refrigerant leaving
            refrigerantCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = refrigerantCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();

            // Galmenix dll does not support R454B yet. R-410A is similar at this point, so use that instead.
            // Override galmenix refrigerant pressure to allow for R454B hack 
            var refrigerantLeavingPressure = UnitConversions.ConvertUnits(output.ORP, Units.KiloPascal, Units.PoundPerSquareInchGauge, UnitType.Pressure);
            if(refrigerantPoint.FluidName == FluidType.R454B && isR454BHack)
            {
                refrigerantLeavingPressure = refrigerantCircuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.Pressure;
            }
            // The leaving refrigerant state is fixed by the outlet pressure chosen above and the
            // enthalpy computed from the capacity.
            refrigerantCircuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndEnthalpy, refrigerantLeavingPressure, enthalpyLeaving);

            // WPD is a pressure drop, so it is converted from kPa to psi without a gauge offset
            // and then subtracted from the entering water pressure.
            double secondaryFluidPressureLeaving = UnitConversions.ConvertUnits(output.WPD, Units.KiloPascal, Units.PoundPerSquareInch, UnitType.Pressure);
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureAndTemperature, WaterEntering.Pressure - secondaryFluidPressureLeaving, temperatureLeaving);

            PressureDropWaterSide_psi = secondaryFluidPressureLeaving;
            // Uses 2.3066588 ft of water per psi, so a 5 psi drop is about 11.53 ft.
            PressureDropWaterSide_ft = PressureDropWaterSide_psi * 2.3066588184540944D;
        }

        /// <summary>
        /// Resolves the coil data file against the current working directory, and verifies the
        /// license file under the user's local application data folder.
        /// </summary>
        private void InitializeDataFile()
        {
            // Get template data.
            DataFile = Galmenix.DataFile.Load(Path.GetFullPath("PkCoilData.pdat"), "GALMENIX_DATAFILE_KEY");

            // Verify license.
            LibGalmenix.LicVerify(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUANOTO", "PkLicense.plic"));
        }

        /// <summary>
        /// Copies the correction factors and model name, and adds the single circuit that
        /// HeatExchangerPerformance reads as RefrigerationCircuits[0]; WaterFlowFaceArea is fixed
        /// at 1.0.
        /// </summary>
        private void Load(Data.HeatExchangerCoaxialGalmenixDetailedModel data)
        {
            CorrectionFactorCond = data.CorrectionFactorCond;
            CorrectionFactorEvap = data.CorrectionFactorEvap;
            Model = data.Model;

            RefrigerationCircuits.Add(new RefrigerationCircuit("A"));

            WaterFlowFaceArea = 1.0D;
        }
    }
}
