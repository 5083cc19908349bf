/*
 * Models a fin-and-tube air-to-refrigerant coil by splitting it into one calculation coil per
 * active refrigerant circuit and combining their results. The constructors call Load, which builds
 * the coil geometry (and an optional desuperheater geometry) from an entity and adds one
 * RefrigerationCircuit for each circuit slot with tubes high above zero. As a result,
 * RefrigerationCircuits and Coils line up by index. CalculatePerformance stores the mode and takes
 * the on or off path; both rebuild Coils from the current entering air and each circuit's entering
 * refrigerant point, so these must be set first. The on path runs every coil, mixes circuit air
 * streams, sums capacities with the interlaced multiplier and sets leaving refrigerant to
 * saturated liquid or vapour. The off path only applies air pressure drop and passes air and
 * refrigerant through.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    class FinAndTubeRefrigerantHeatExchanger_ECatCoil : IHeatExchangerAirToRefrigerant
    {
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double CapacityLatent_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityTotal_btuHR { get; private set; }
        public bool IsCondenser { get; private set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Starts at 1 and is assigned only in the interlaced branch of the on-path calculation.
        /// </summary>
        public double InterlacedMultiplier { get; set; } = 1;
        /// <summary>
        /// True when every bit of the current mode is among the active modes.
        /// </summary>
        public bool IsComponentActive => this.ActiveModesOfOperation.HasFlag(OperatingMode);
        public double CoolingEvaporatorCoilResistance { get; internal set; }
        public double CoolingCondenserCoilResistance { get; internal set; }
        public double HeatingEvaporatorCoilResistance { get; internal set; }
        public double HeatingCondenserCoilResistance { get; internal set; }

        //IHeatExchangerAir
        public double BlowThroughEvaporatorTemperature { get; set; } = 55;
        public double PressureDropAirSide_inwg { get; set; }
        public double FaceAreaCoil_ft2 { get; private set; }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; private set; }
        public double RowsCoil { get; private set; }
        //IHeatExchanger
        public double Effectiveness { get; private set; }
        public double VolumeCoil_in3 { get; private set; }
        public Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; }
        /// <summary>
        /// A coil with zero fins per inch is treated as an evaporative condenser.
        /// </summary>
        public bool IsEvaporativeCondenser => this.FinsPerInchCoil == 0;

        public bool UseHeatPumpDerate { get; internal set; }

        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }

        /// <summary>
        /// Replaced by LoadCoils on every calculation; entry k pairs with RefrigerationCircuits[k]
        /// because both lists are built from the same tubes-high tests in the same order.
        /// </summary>
        public List<ECatCoil> Coils = new List<ECatCoil>();

        public FinAndTubeHeatExchangerGeometry CoilGeometry { get; set; }
        public FinAndTubeHeatExchangerGeometry DesuperheaterGeometry { get; set; }
        public FinAndTubeRefrigerantHeatExchanger_ECatCoil()
        {
            this.RefrigerationCircuits = new List<RefrigerationCircuit>();
        }
        /// <summary>
        /// The chained constructor creates the circuit list before Load adds circuits to it; the
        /// multiplier is set after Load because Load creates CoilGeometry.
        /// </summary>
        public FinAndTubeRefrigerantHeatExchanger_ECatCoil(HeatExchangerFinTubeCoil input, double totalCapacityMultiplier) : this()
        {
            this.Load(input, null);

            this.CoilGeometry.TotalCapacityMultiplier = totalCapacityMultiplier;
        }
        /// <summary>
        /// Same as the single-coil constructor, but also loads a desuperheater geometry that every
        /// per-circuit coil receives.
        /// </summary>
        public FinAndTubeRefrigerantHeatExchanger_ECatCoil(HeatExchangerFinTubeCoil coil, HeatExchangerFinTubeCoil desuperheater, double totalCapacityMultiplier) : this()
        {
            this.Load(coil, desuperheater);

            this.CoilGeometry.TotalCapacityMultiplier = totalCapacityMultiplier;
        }

        //IComponent
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Must be stored before IsComponentActive is read, since that property tests
            // OperatingMode.
            this.OperatingMode = operatingMode;
            if (this.IsComponentActive == false)
            {
                this.CalculatePerformanceComponentOff();
            }
            else
            {
                this.CalculatePerformanceComponentOn();
            }
        }
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // IsCondenser is set only by the on-path calculation, so it reflects the last run and
            // is false before any.
            CoilType coilType = this.IsCondenser ? CoilType.Condenser : CoilType.Evaporator;
            if (this.IsComponentActive)
            {
                return ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this, fs, dao, coilType);
            }
            else
            {
                return new List<ValidationResult>();
            }
        }
        private void CalculatePerformanceComponentOn()
        {
            // Coils are rebuilt here, so changes to the entering air or refrigerant since the last
            // run are picked up.
            this.LoadCoils();

            // Reset and then OR-ed per coil, so it ends true if any coil is a condenser.
            this.IsCondenser = false;

            foreach (ECatCoil coil in this.Coils)
            {
                // Coil variables are assigned from geometry before the mode-specific resistances
                // and flags are set.
                coil.Sysbal_AssignCoilVariables(coil.Geometry);

                // Heating-type modes copy the heating resistances and cooling copies the cooling
                // ones; Off, SystemOn and the suction-constant mode only clear the heating flag,
                // and any other mode throws.
                switch (this.OperatingMode)
                {
                    case UnitOperationMode.Heating:
                    case UnitOperationMode.DefrostHotGas:
                    case UnitOperationMode.EngineeringDcsDischargeConstant:
                        coil.Geometry.HeatingCondenserCoilResistance = this.HeatingCondenserCoilResistance;
                        coil.Geometry.HeatingEvaporatorCoilResistance = this.HeatingEvaporatorCoilResistance;
                        coil.Geometry.UseHeatPumpDerate = this.UseHeatPumpDerate;
                        coil.IsHeatingMode = true;
                        break;
                    case UnitOperationMode.Cooling:
                        coil.Geometry.CoolingCondenserCoilResistance = this.CoolingCondenserCoilResistance;
                        coil.Geometry.CoolingEvaporatorCoilResistance = this.CoolingEvaporatorCoilResistance;
                        coil.Geometry.UseHeatPumpDerate = this.UseHeatPumpDerate;
                        coil.IsHeatingMode = false;
                        break;
                    case UnitOperationMode.Off:
                    case UnitOperationMode.SystemOn:
                    case UnitOperationMode.EngineeringDscSuctionConstant:
                        coil.IsHeatingMode = false;
                        break;
                    default:
                        throw new NotImplementedException("Missing operating mode in " + nameof(FinAndTubeRefrigerantHeatExchanger_ECatCoil) + "." + MethodBase.GetCurrentMethod().Name);
                }
                // SET_F was set by InitializeCoil to the saturation temperature of the circuit's
                // entering refrigerant.
                coil.SysBal_StartCalculations(coil.SET_F);
                this.IsCondenser = coil.Geometry.CoilApplication == "C" || this.IsCondenser;
            }
            // Effectiveness is taken from the first coil only; First throws if no circuit slot has
            // tubes.
            this.Effectiveness = this.Coils.First().Effectiveness;
            // The loop indexes Coils by circuit index, relying on both lists having the same
            // length and order.
            if(this.CoilGeometry.IsInterlaced == true)
            {
                int offTubesHigh = 0;
                int onTubesHigh = 0;
                for (int i = 0; i < this.RefrigerationCircuits.Count; i++)
                {
                    if (this.RefrigerationCircuits[i].IsSystemOn == false)
                    {
                        offTubesHigh += this.Coils[i].Geometry.TubesHigh;
                    }
                    else
                    {
                        onTubesHigh += this.Coils[i].Geometry.TubesHigh;
                    }
                }
                if (onTubesHigh > 0)
                {
                    // Example: circuit A on with 10 tubes and B off with 10 gives 1 + (10/10) ×
                    // 0.25 = 1.25. With no circuit on the multiplier is left unchanged.
                    this.InterlacedMultiplier = 1 + (((double)offTubesHigh / (double)onTubesHigh) * .25);
                }
            }
            // Air velocity is reported from the first coil only.
            this.VelocityAirSide_ftMIN = this.Coils[0].AirVelocity_ftMIN;
            this.CapacityTotal_btuHR = 0;
            this.CapacitySensible_btuHR = 0;

            // Seeded with zero standard mass flow; each pass of the loop mixes in one circuit's
            // share of the air.
            this.AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInputOption.StandardMassFlowRate, 0, PsychrometricInputOption.DryBulbAndHumidityRatio, 75, 0, this.AirStreamEntering.Altitude);
            for (int j = 0; j < this.RefrigerationCircuits.Count; j++)
            {
                if (this.RefrigerationCircuits[j].IsSystemOn)
                {
                    // The circuit's entering airflow is turned into mass flow through an
                    // actual-volumetric point, and that mass flow is used for the leaving state
                    // built from the coil's leaving dry and wet bulb.
                    AirStreamPoint eas = new AirStreamPoint(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, this.Coils[j].Airflow_ACFM, PsychrometricInputOption.DryBulbAndWetBulb, this.Coils[j].EnteringAirDB_F, this.Coils[j].EnteringAirWB_F, this.Coils[j].Altitude_ft);
                    this.AirStreamLeaving = AirStreamPoint.MixTwoAirStreamPoints(this.AirStreamLeaving, new AirStreamPoint(AirStreamPointFlowInputOption.StandardMassFlowRate, eas.MassFlowRate, PsychrometricInputOption.DryBulbAndWetBulb, this.Coils[j].LeavingAirDB_F, this.Coils[j].LeavingAirWB_F, this.Coils[j].Altitude_ft));
                }
                else
                {
                    // An off circuit's share of air joins the mix at entering conditions.
                    AirStreamPoint eas = new AirStreamPoint(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, this.Coils[j].Airflow_ACFM, PsychrometricInputOption.DryBulbAndWetBulb, this.Coils[j].EnteringAirDB_F, this.Coils[j].EnteringAirWB_F, this.Coils[j].Altitude_ft);
                    this.AirStreamLeaving = AirStreamPoint.MixTwoAirStreamPoints(this.AirStreamLeaving, eas);
                }
            }
            // Average over coils, for example 0.30 and 0.40 in. wg give 0.35.
            this.PressureDropAirSide_inwg = this.Coils.Sum(c => c.AirPressureDrop_inwg) / this.Coils.Count;
            this.AirStreamLeaving.RelativePressure = this.AirStreamEntering.RelativePressure - this.PressureDropAirSide_inwg;

            for (int j = 0; j < this.RefrigerationCircuits.Count; j++)
            {
                // Leaving refrigerant starts as a copy of the entering point, then is set at the
                // same pressure to quality 0 for a condenser or quality 1 otherwise.
                this.RefrigerationCircuits[j].RefrigerantLeavingConnection.RefrigerationStreamPoint = this.RefrigerationCircuits[j].RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
                // Every coil gets its application from the same circuit-0 test in InitializeCoil,
                // so the first coil stands for all.
                if (this.Coils[0].Geometry.CoilApplication == "C")
                {
                    this.RefrigerationCircuits[j].RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndQuality, this.RefrigerationCircuits[j].RefrigerantLeavingConnection.RefrigerationStreamPoint.Pressure,0);
                }
                else
                {
                    this.RefrigerationCircuits[j].RefrigerantLeavingConnection.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndQuality, this.RefrigerationCircuits[j].RefrigerantLeavingConnection.RefrigerationStreamPoint.Pressure, 1);
                }
                // Zeroed first so an off circuit reports no capacity; latent is total minus
                // sensible.
                this.RefrigerationCircuits[j].CapacityTotal = 0;
                this.RefrigerationCircuits[j].CapacitySensible = 0;
                this.RefrigerationCircuits[j].CapacityLatent = 0;
                if (this.RefrigerationCircuits[j].IsSystemOn)
                {
                    this.RefrigerationCircuits[j].CapacityTotal = this.Coils[j].CapacityTotal_btuHR;
                    this.RefrigerationCircuits[j].CapacitySensible = this.Coils[j].CapacitySensible_btuHR;
                    this.RefrigerationCircuits[j].CapacityLatent = this.Coils[j].CapacityTotal_btuHR - this.Coils[j].CapacitySensible_btuHR;
                }
                // Airflow is recorded for every circuit, on or off.
                this.RefrigerationCircuits[j].Airflow = this.Coils[j].Airflow_ACFM;
                // Example: 20000 Btu/h with a 1.25 multiplier adds 25000 to the total.
                this.CapacityTotal_btuHR += this.RefrigerationCircuits[j].CapacityTotal * this.InterlacedMultiplier;
                this.CapacitySensible_btuHR += this.RefrigerationCircuits[j].CapacitySensible * this.InterlacedMultiplier;
            }

            // Latent is derived from the already scaled totals rather than summed per circuit.
            this.CapacityLatent_btuHR = this.CapacityTotal_btuHR - this.CapacitySensible_btuHR;

            // With interlacing the mixed leaving air is replaced by a state scaled to the boosted
            // capacity.
            if(this.InterlacedMultiplier > 1)
            {
                // Example: 80 °F entering and 65 °F mixed leaving with 1.25 gives a 18.75 °F drop
                // and 61.25 °F leaving.
                double changeInDryBulbTemp = this.InterlacedMultiplier * (this.AirStreamEntering.DryBulb - this.AirStreamLeaving.DryBulb);
                double outsideDryBulb = this.AirStreamEntering.DryBulb - changeInDryBulbTemp;
                // Equivalent to entering enthalpy minus total capacity divided by entering mass
                // flow.
                double outsideEnthalpy = ((this.CapacityTotal_btuHR / this.AirStreamEntering.MassFlowRate) - this.AirStreamEntering.Enthalpy) * -1;
                this.AirStreamLeaving.UpdateConditions(PsychrometricInputOption.DryBulbAndEnthalpy, outsideDryBulb, outsideEnthalpy, this.AirStreamLeaving.Altitude);
            }
        }

        private void CalculatePerformanceComponentOff()
        {
            foreach (RefrigerationCircuit circuit in this.RefrigerationCircuits)
            {
                // A zero-flow R410A point is created for a circuit with no entering refrigerant,
                // so the copy below and InitializeCoil do not read null.
                if (circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint == null)
                {
                    circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.StandardMassFlowRate, 0.0, FluidType.R410A, 0.0, FluidPointInputOption.TemperatureAndSuperheat, 50, 55);
                }
                // Refrigerant passes through an off coil unchanged.
                circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.CopyOf();
            }

            // Coils are still built when off because each one's air pressure drop is needed.
            this.LoadCoils();
            foreach (ECatCoil coil in this.Coils)
            {
                coil.Sysbal_AssignCoilVariables(coil.Geometry);
                // True when the saturation temperature is above the entering dry bulb, for example
                // 100 °F against 95 °F air.
                bool evaporator = coil.SET_F > coil.EnteringAirDB_F ? true : false;
                coil.SysBal_AirPD(evaporator, this.BlowThroughEvaporatorTemperature);
            }

            // An off coil reports no capacity, and air leaves at entering conditions apart from
            // the pressure drop.
            this.CapacityTotal_btuHR = 0;
            this.CapacitySensible_btuHR = 0;
            this.CapacityLatent_btuHR = 0;

            this.AirStreamLeaving = this.AirStreamEntering.CopyOf();
            this.PressureDropAirSide_inwg = this.Coils.Sum(c => c.AirPressureDrop_inwg) / this.Coils.Count;
            this.AirStreamLeaving.RelativePressure = this.AirStreamEntering.RelativePressure - this.PressureDropAirSide_inwg;
        }
        private void LoadCoils()
        {
            // The list is replaced, not cleared, so earlier coil objects are dropped.
            this.Coils = new List<ECatCoil>();
            // The sum includes empty slots as zero, giving the denominator for each circuit's
            // share.
            int tubesHighTotal = this.CoilGeometry.TubesHighCircuit1 + this.CoilGeometry.TubesHighCircuit2 + this.CoilGeometry.TubesHighCircuit3 + this.CoilGeometry.TubesHighCircuit4;

            // Coils.Count is passed as the circuit index, so with slots 1 and 3 filled the coils
            // pair with circuits "A" and "C" at indices 0 and 1.
            if (this.CoilGeometry.TubesHighCircuit1 > 0)
            {
                this.Coils.Add(this.InitializeCoil(tubesHighTotal, this.CoilGeometry.TubesHighCircuit1, this.CoilGeometry.FeedsCircuit1, this.Coils.Count));
            }
            if (this.CoilGeometry.TubesHighCircuit2 > 0)
            {
                this.Coils.Add(this.InitializeCoil(tubesHighTotal, this.CoilGeometry.TubesHighCircuit2, this.CoilGeometry.FeedsCircuit2, this.Coils.Count));
            }
            if (this.CoilGeometry.TubesHighCircuit3 > 0)
            {
                this.Coils.Add(this.InitializeCoil(tubesHighTotal, this.CoilGeometry.TubesHighCircuit3, this.CoilGeometry.FeedsCircuit3, this.Coils.Count));
            }
            if (this.CoilGeometry.TubesHighCircuit4 > 0)
            {
                this.Coils.Add(this.InitializeCoil(tubesHighTotal, this.CoilGeometry.TubesHighCircuit4, this.CoilGeometry.FeedsCircuit4, this.Coils.Count));
            }
        }
        private ECatCoil InitializeCoil(int tubesHighTotal, int tubesHighCircuit, int feedsCircuit, int refrigerationCircuitIndex)
        {
            // Example: 12 tubes of a 24-tube total gives 0.5, which halves this coil's airflow and
            // fin height.
            double percentTubesHigh = (double)tubesHighCircuit / (double)tubesHighTotal;
            // The circuit's entering refrigerant point must be set; the off path ensures this,
            // while the on path depends on the caller.
            FluidStreamPoint frs = this.RefrigerationCircuits[refrigerationCircuitIndex].RefrigerantEnteringConnection.RefrigerationStreamPoint;
            // Condensing and evaporating temperatures are both taken from the entering saturation
            // temperature, and discharge temperature from the entering temperature.
            ECatCoil coil = new ECatCoil
            {
                Altitude_ft = this.AirStreamEntering.Altitude,
                EnteringAirDB_F = this.AirStreamEntering.DryBulb,
                EnteringAirWB_F = this.AirStreamEntering.WetBulb,
                Airflow_ACFM = this.AirStreamEntering.ActualVolumetricFlowRate * percentTubesHigh,
                DischargeTemp_F = frs.Temperature,
                SCT_F = frs.SaturationTemperature,
                SET_F = frs.SaturationTemperature,
                Refrigerant = frs.FluidName,
                Geometry = new ECatCoil.CoilStructure
                {
                    FinHeight_in = this.CoilGeometry.FinHeight_in * percentTubesHigh,
                    FinLength_in = this.CoilGeometry.FinLength_in,
                    FinsPerInch = this.CoilGeometry.FinsPerInch,
                    FinTreatment = this.CoilGeometry.FinTreatment,
                    FinThickness_in = this.CoilGeometry.FinThickness_in,
                    FinMaterial = this.CoilGeometry.FinMaterial,
                    CoilPatternCode = this.CoilGeometry.CoilPatternCode,
                    IsRifledTubing = this.CoilGeometry.RifledTubing == "Y" ? true : false,
                    TubeWallThickness_in = this.CoilGeometry.TubeWallThickness_in,
                    RowsDeep = this.CoilGeometry.RowsDeep,
                    TubesHigh = tubesHighCircuit,
                    CircuitQuantity = feedsCircuit,
                    TotalCapacityMultiplier = this.CoilGeometry.TotalCapacityMultiplier,
                }
            };
            // Example: a 24 in. scaled height and 60 in. length give 1440 / 144 = 10 ft².
            coil.Geometry.FaceArea_ft2 = (coil.Geometry.FinHeight_in * coil.Geometry.FinLength_in) / 144;

            // The desuperheater height is scaled by the same share, but its tubes high and feeds
            // always come from its circuit 1 values.
            if (this.DesuperheaterGeometry != null)
            {
                coil.DesuperheaterGeometry = new ECatCoil.CoilStructure
                {
                    FinHeight_in = this.DesuperheaterGeometry.FinHeight_in * percentTubesHigh,
                    FinLength_in = this.DesuperheaterGeometry.FinLength_in,
                    FinsPerInch = this.DesuperheaterGeometry.FinsPerInch,
                    FinTreatment = this.DesuperheaterGeometry.FinTreatment,
                    FinThickness_in = this.DesuperheaterGeometry.FinThickness_in,
                    FinMaterial = this.DesuperheaterGeometry.FinMaterial,
                    CoilPatternCode = this.DesuperheaterGeometry.CoilPatternCode,
                    IsRifledTubing = this.DesuperheaterGeometry.RifledTubing == "Y" ? true : false,
                    TubeWallThickness_in = this.DesuperheaterGeometry.TubeWallThickness_in,
                    RowsDeep = this.DesuperheaterGeometry.RowsDeep,
                    TubesHigh = this.DesuperheaterGeometry.TubesHighCircuit1,
                    CircuitQuantity = this.DesuperheaterGeometry.FeedsCircuit1,
                    TotalCapacityMultiplier = this.DesuperheaterGeometry.TotalCapacityMultiplier,
                    CoilApplication = this.DesuperheaterGeometry.CoilApplication,
                };
                coil.DesuperheaterGeometry.FaceArea_ft2 = (coil.DesuperheaterGeometry.FinHeight_in * coil.DesuperheaterGeometry.FinLength_in) / 144;
            }
            else
            {
                coil.DesuperheaterGeometry = null;
            }

            // Every coil is tested against circuit 0's entering refrigerant temperature;
            // refrigerant hotter than entering dry bulb marks a condenser "C", otherwise
            // evaporator "E".
            if (this.RefrigerationCircuits[0].RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature > this.AirStreamEntering.DryBulb)
            {
                coil.Geometry.CoilApplication = "C";
            }
            else
            {
                coil.Geometry.CoilApplication = "E";
            }
            return coil;
        }
        /// <summary>
        /// The main input must be non-null, since its model and geometry are read directly; the
        /// desuperheater input may be null.
        /// </summary>
        private void Load(QUANOTO.Platform.Entity.HeatExchangerFinTubeCoil input, QUANOTO.Platform.Entity.HeatExchangerFinTubeCoil desuperheaterInput)
        {
            this.Model = input.Model;
            // GetGeometry returns null for null input, which leaves DesuperheaterGeometry null
            // when no desuperheater is given.
            this.CoilGeometry = this.GetGeometry(input);
            this.DesuperheaterGeometry = this.GetGeometry(desuperheaterInput);

            // Circuits are named A to D in slot order and added only for slots with tubes,
            // matching the order LoadCoils uses.
            if (this.CoilGeometry.TubesHighCircuit1 > 0)
            {
                this.RefrigerationCircuits.Add(new RefrigerationCircuit("A"));
            }
            if (this.CoilGeometry.TubesHighCircuit2 > 0)
            {
                this.RefrigerationCircuits.Add(new RefrigerationCircuit("B"));
            }
            if (this.CoilGeometry.TubesHighCircuit3 > 0)
            {
                this.RefrigerationCircuits.Add(new RefrigerationCircuit("C"));
            }
            if (this.CoilGeometry.TubesHighCircuit4 > 0)
            {
                this.RefrigerationCircuits.Add(new RefrigerationCircuit("D"));
            }

            // Coil-level face area uses the full fin height, unlike the per-circuit coils.
            this.FaceAreaCoil_ft2 = (this.CoilGeometry.FinHeight_in * this.CoilGeometry.FinLength_in) / 144;
            this.FinsPerInchCoil = this.CoilGeometry.FinsPerInch;
            this.RowsCoil = this.CoilGeometry.RowsDeep;
            this.VolumeCoil_in3 = input.VolumeInternal_in3;
            this.VolumesPerCircuit_in3 = input.VolumesPerCircuit_in3;
        }
        /// <summary>
        /// Maps entity fields onto geometry, with missing circuit and feed counts becoming 0 and
        /// missing thicknesses becoming NaN.
        /// </summary>
        private QUANOTO.Platform.Performance.HeatExchanger.FinAndTubeHeatExchangerGeometry GetGeometry(QUANOTO.Platform.Entity.HeatExchangerFinTubeCoil input)
        {
            // A null input yields null, which is how an absent desuperheater is represented.
            if (input == null)
            {
                return null;
            }
            // CircuitQuantity is fixed at 0 here; per-circuit feed counts go into each coil
            // instead.
            return new QUANOTO.Platform.Performance.HeatExchanger.FinAndTubeHeatExchangerGeometry
            {
                FinHeight_in = input.FinHeight,
                FinLength_in = input.FinLength,
                FinsPerInch = Convert.ToInt32(input.FinsPerInch),
                FinTreatment = input.FinTreatment,
                FinThickness_in = input.FinThickness ?? double.NaN,
                FinMaterial = input.FinMaterial,
                CoilPatternCode = input.CoilPatternCode,
                RifledTubing = input.Rifled,
                TubeWallThickness_in = input.TubeWallThickness ?? double.NaN,
                CircuitQuantity = 0,
                RowsDeep = Convert.ToInt32(input.RowsDeep),
                TubesHighCircuit1 = Convert.ToInt32(input.Circuit1 ?? 0),
                TubesHighCircuit2 = Convert.ToInt32(input.Circuit2 ?? 0),
                TubesHighCircuit3 = Convert.ToInt32(input.Circuit3 ?? 0),
                TubesHighCircuit4 = Convert.ToInt32(input.Circuit4 ?? 0),
                FeedsCircuit1 = Convert.ToInt32(input.Feed1 ?? 0),
                FeedsCircuit2 = Convert.ToInt32(input.Feed2 ?? 0),
                FeedsCircuit3 = Convert.ToInt32(input.Feed3 ?? 0),
                FeedsCircuit4 = Convert.ToInt32(input.Feed4 ?? 0),
                IsInterlaced = input.Split == "IT",
            };
        }
        /// <summary>
        /// Reports the model and how many circuits Load created.
        /// </summary>
        override public string ToString()
        {
            return string.Format("Model: {0}, Circuits: {1}", this.Model, this.RefrigerationCircuits.Count);
        }
    }
}
