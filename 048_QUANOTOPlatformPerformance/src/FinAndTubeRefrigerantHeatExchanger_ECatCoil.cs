/*
 * Models a refrigerant-to-air fin-and-tube coil by splitting it into one ECatCoil per circuit that
 * has tubes, calculating each one and combining the results. The constructor's Load builds the
 * geometry and one RefrigerationCircuit per populated circuit. CalculatePerformance then takes the
 * active or the inactive path, depending on whether OperatingMode falls within
 * ActiveModesOfOperation. Both paths call LoadCoils to rebuild Coils from the geometry, the
 * entering air and each circuit's entering refrigerant state. Coils and RefrigerationCircuits are
 * parallel lists: position i in one matches position i in the other. AirStreamEntering must be set
 * before calculating, and on the active path each circuit's entering refrigerant point must be set
 * too.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal class FinAndTubeRefrigerantHeatExchanger_ECatCoil : IHeatExchangerAirToRefrigerant
    {
        public FinAndTubeRefrigerantHeatExchanger_ECatCoil() { }

        /// <summary>
        /// Load runs first because it creates CoilGeometry, and the multiplier is written into that
        /// geometry afterwards. The multiplier replaces the geometry's default of 1.
        /// </summary>
        public FinAndTubeRefrigerantHeatExchanger_ECatCoil(HeatExchangerFinTubeCoil coil, HeatExchangerFinTubeCoil desuperheater = null, double totalCapacityMultiplier = 1)
            : this()
        {
            Load(coil, desuperheater);
            this.CoilGeometry.TotalCapacityMultiplier = totalCapacityMultiplier;
        }

        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double CapacityLatent_btuHOUR { get; private set; }
        public double CapacitySensible_btuHOUR { get; private set; }
        public double CapacityTotal_btuHOUR { get; private set; }
        public bool IsCondenser { get; private set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Uses Enum.HasFlag, so the component is active when every bit of OperatingMode is set in
        /// ActiveModesOfOperation. A mode whose value is zero always counts as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        public double PressureDropAirSide_inwg { get; set; }
        public double FaceAreaCoil_ft2 { get; private set; }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; private set; }
        public double RowsCoil { get; private set; }
        public double Effectiveness { get; private set; }
        public double InterlacedMultiplier { get; set; } = 1;
        public double VolumeCoil_in3 { get; private set; }
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; }
        /// <summary>
        /// A coil with zero fins per inch is treated as an evaporative condenser.
        /// </summary>
        public bool IsEvaporativeCondenser => FinsPerInchCoil == 0;
        /// <summary>
        /// The initial capacity of four matches the four possible circuits.
        /// </summary>
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuit>(4);
        public double CoolingEvaporatorCoilResistance { get; internal set; }
        public double CoolingCondenserCoilResistance { get; internal set; }
        public double HeatingEvaporatorCoilResistance { get; internal set; }
        public double HeatingCondenserCoilResistance { get; internal set; }
        /// <summary>
        /// Use true in heat pump mode, false in cooling mode
        /// </summary>
        public bool UseHeatPumpDerate { get; internal set; }
        /// <summary>
        /// Passed to each coil's air pressure-drop calculation when the component is inactive.
        /// </summary>
        public double BlowThroughEvaporatorTemperature { get; set; } = 55;
        public FinAndTubeHeatExchangerGeometry CoilGeometry { get; set; }
        public FinAndTubeHeatExchangerGeometry DesuperheaterGeometry { get; set; }
        /// <summary>
        /// LoadCoils replaces this list on every calculation; Coils[i] belongs to
        /// RefrigerationCircuits[i].
        /// </summary>
        public List<ECatCoil> Coils = new List<ECatCoil>();

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // The mode must be stored before the check, because IsComponentActive reads
            // OperatingMode.
            OperatingMode = operatingMode;
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
                return;
            }
            CalculatePerformanceComponentOff();
        }

        /// <summary>
        /// Always returns an empty list; there is no pre-performance check for this component.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // IsCondenser is only set on the active path, so this reflects the most recent active
            // calculation.
            CoilType coilType = this.IsCondenser ? CoilType.Condenser : CoilType.Evaporator;

            if (IsComponentActive)
            {
                return ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this, fs, dao, coilType);
            }
            return new List<ValidationResult>(); //There is nothing to validate when the component is inactive.
        }

        /// <summary>
        /// Calculates every circuit's coil and then combines capacities, leaving air and leaving
        /// refrigerant into totals for the whole component.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            LoadCoils();
            // Reset so that only this run decides the result. The OR below makes the whole
            // component a condenser if any coil is marked "C".
            IsCondenser = false;

            foreach (ECatCoil coil in Coils)
            {
                // Coil variables are assigned before the mode-specific resistances and the heating
                // flag are set, so the calculation below sees those values.
                coil.Sysbal_AssignCoilVariables(coil.Geometry);

                switch (OperatingMode)
                {
                    case UnitOperationMode.HeatingMode1:
                    case UnitOperationMode.HeatingMode2:
                    case UnitOperationMode.HeatingMode3:
                    case UnitOperationMode.HeatPumpTable:
                        coil.Geometry.HeatingCondenserCoilResistance = this.HeatingCondenserCoilResistance;
                        coil.Geometry.HeatingEvaporatorCoilResistance = this.HeatingEvaporatorCoilResistance;
                        coil.Geometry.UseHeatPumpDerate = this.UseHeatPumpDerate;
                        coil.IsHeatingMode = true;
                        break;
                    // Only CoolingMode3 and the heating modes (the heat-pump table too) pass on
                    // coil resistances and the derate flag. Other cooling modes keep whatever
                    // values the coil already holds.
                    case UnitOperationMode.CoolingMode3:
                        coil.Geometry.CoolingCondenserCoilResistance = this.CoolingCondenserCoilResistance;
                        coil.Geometry.CoolingEvaporatorCoilResistance = this.CoolingEvaporatorCoilResistance;
                        coil.Geometry.UseHeatPumpDerate = this.UseHeatPumpDerate;
                        coil.IsHeatingMode = false;
                        break;
                    case UnitOperationMode.CoolingMode1:
                    case UnitOperationMode.CoolingMode2:
                    case UnitOperationMode.AllCompressorModes:
                        coil.IsHeatingMode = false;
                        break;
                    default:
                        // Any mode not listed above stops the calculation with an exception.
                        throw new NotImplementedException("Missing operating mode in " + nameof(FinAndTubeRefrigerantHeatExchanger_ECatCoil) + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }

                // SET_F holds the saturation temperature of the circuit's entering refrigerant.
                coil.SysBal_StartCalculations(coil.SET_F);

                IsCondenser = coil.Geometry.CoilApplication == "C" || IsCondenser;
            }

            // If no circuit has tubes, Coils is empty and First throws.
            this.Effectiveness = Coils.First().Effectiveness; //Get effectiveness of the first circuit as a reference. May need to make this more sophisticated in the future.

            int tubesHighCircuitsOff = 0;
            int tubesHighCircuitsOn = 0;

            // Worked example for interlaced coils: two 12-tube circuits with one off give 1 +
            // (12/12)*0.25 = 1.25; three on with 24 tubes and one off with 8 give 1 + (8/24)*0.25
            // ≈ 1.083. When no circuit is on, the multiplier is left as it is.
            if (CoilGeometry.IsInterlaced)
            {
                for (int i = 0; i < RefrigerationCircuits.Count; i++)
                {
                    if (!RefrigerationCircuits[i].IsSystemOn)
                    {
                        tubesHighCircuitsOff += Coils[i].Geometry.TubesHigh;
                    }
                    else
                    {
                        tubesHighCircuitsOn += Coils[i].Geometry.TubesHigh;
                    }
                }

                if (tubesHighCircuitsOn > 0)
                {
                    this.InterlacedMultiplier = 1 + ((double)tubesHighCircuitsOff / tubesHighCircuitsOn) * .25; //With interlaced coils, multiply capacity by approximately 1.25 for turned off circuits.
                }
            }

            // The air velocity comes from the first coil only.
            this.VelocityAirSide_ftMIN = Coils[0].AirVelocity_ftMIN;
            this.CapacityTotal_btuHOUR = 0;
            this.CapacitySensible_btuHOUR = 0;
            // Starts with zero mass flow at the entering altitude; each circuit's stream below is
            // added onto it.
            this.AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInput.UseMassFlow, 0, PsychrometricInputs.DryBulbAndRelativeHumidity, 75, 0, AirStreamEntering.Altitude_ft);

            // A circuit that is on adds its coil's leaving dry and wet bulb at the entering mass
            // flow. A circuit that is off passes its share of the air through unchanged.
            for (int i = 0; i < RefrigerationCircuits.Count; i++)
            {
                if (RefrigerationCircuits[i].IsSystemOn)
                {
                    AirStreamPoint stateIn = new AirStreamPoint(AirStreamPointFlowInput.UseAirflow,
                    Coils[i].Airflow_ACFM, PsychrometricInputs.DryBulbAndWetBulb, Coils[i].EnteringAirDB_F, Coils[i].EnteringAirWB_F, Coils[i].Altitude_ft);

                    AirStreamPoint stateOut =
                        new AirStreamPoint(AirStreamPointFlowInput.UseMassFlow, stateIn.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbAndWetBulb, Coils[i].LeavingAirDB_F, Coils[i].LeavingAirWB_F, Coils[i].Altitude_ft);

                    this.AirStreamLeaving += stateOut;
                }
                else
                {
                    AirStreamPoint stateIn = new AirStreamPoint(AirStreamPointFlowInput.UseAirflow,
                        Coils[i].Airflow_ACFM, PsychrometricInputs.DryBulbAndWetBulb, Coils[i].EnteringAirDB_F, Coils[i].EnteringAirWB_F, Coils[i].Altitude_ft);

                    this.AirStreamLeaving += stateIn;
                }
            }

            // This is the mean across coils, not the sum: 0.30 and 0.50 inwg give 0.40.
            this.PressureDropAirSide_inwg = Coils.Sum(c => c.AirPressureDrop_inwg) / Coils.Count;
            this.AirStreamLeaving.RelativePressure_inwg = this.AirStreamEntering.RelativePressure_inwg - this.PressureDropAirSide_inwg;

            // Leaving refrigerant starts as a copy of the entering state, so the pressure is kept.
            // Only the vapor fraction is then changed: 0 for a condenser, 1 for an evaporator.
            for (int i = 0; i < RefrigerationCircuits.Count; i++)
            {
                this.RefrigerationCircuits[i].Leaving.RefrigerationStreamPoint = RefrigerationCircuits[i].Entering.RefrigerationStreamPoint.CopyOf();
                // The first coil's application decides this for every circuit.
                if (Coils[0].Geometry.CoilApplication == "C")
                {
                    // Assume condenser coils are condensed at saturation.
                    this.RefrigerationCircuits[i].Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndVaporFraction, this.RefrigerationCircuits[i].Leaving.RefrigerationStreamPoint.Pressure, 0);
                }
                else
                {
                    // Assume evaporator coils are evaporated at saturation.
                    this.RefrigerationCircuits[i].Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureAndVaporFraction, this.RefrigerationCircuits[i].Leaving.RefrigerationStreamPoint.Pressure, 1);
                }
                // Zeroed first so that a circuit that is off reports no capacity but still reports
                // its airflow.
                this.RefrigerationCircuits[i].CapacityTotal_btuHOUR = 0;
                this.RefrigerationCircuits[i].CapacitySensible_btuHOUR = 0;
                this.RefrigerationCircuits[i].CapacityLatent_btuHOUR = 0;
                if (this.RefrigerationCircuits[i].IsSystemOn)
                {
                    this.RefrigerationCircuits[i].CapacityTotal_btuHOUR = Coils[i].CapacityTotal_btuHR;
                    this.RefrigerationCircuits[i].CapacitySensible_btuHOUR = Coils[i].CapacitySensible_btuHR;
                    this.RefrigerationCircuits[i].CapacityLatent_btuHOUR = Coils[i].CapacityTotal_btuHR - Coils[i].CapacitySensible_btuHR;
                }
                this.RefrigerationCircuits[i].Airflow_acfm = Coils[i].Airflow_ACFM;
                // Only the component totals are scaled by InterlacedMultiplier; each circuit keeps
                // its unscaled capacity.
                this.CapacityTotal_btuHOUR += this.RefrigerationCircuits[i].CapacityTotal_btuHOUR * InterlacedMultiplier;
                this.CapacitySensible_btuHOUR += this.RefrigerationCircuits[i].CapacitySensible_btuHOUR * InterlacedMultiplier;
            }

            // Latent capacity is derived after scaling, so it carries the multiplier as well.
            this.CapacityLatent_btuHOUR = CapacityTotal_btuHOUR - CapacitySensible_btuHOUR;

            if (InterlacedMultiplier > 1)
            {
                //Since the capacity has slightly increased for a full coil, extrapolate what the new air state leaving the coil would be with this capacity.
                double deltaT = InterlacedMultiplier * (AirStreamEntering.DryBulb_F - AirStreamLeaving.DryBulb_F);
                // Worked example: entering air at 80 F, leaving air at 60 F and a multiplier of
                // 1.25 give deltaT = 25 and a new leaving dry bulb of 55 F.
                double newDBLeaving = AirStreamEntering.DryBulb_F - deltaT;
                // Gives the entering enthalpy minus the total capacity per pound of air: 120000
                // btu/h over 12000 lbm/h is 10, and with an entering enthalpy of 31 the result is
                // 21.
                double deltaH = ((CapacityTotal_btuHOUR / AirStreamEntering.MassFlow_lbmHOUR) - AirStreamEntering.Enthalpy_btuLBM) * -1;
                AirStreamLeaving.UpdateConditions(PsychrometricInputs.DryBulbAndHumidRatio, newDBLeaving, deltaH, AirStreamLeaving.Altitude_ft);
            }
        }

        /// <summary>
        /// With no heat transfer, the component reports zero capacity, leaves refrigerant unchanged
        /// and keeps only the coils' air pressure drop.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // Any missing entering refrigerant state is filled in first, because LoadCoils reads
            // each circuit's entering temperature and saturation temperature.
            foreach (RefrigerationCircuit circuit in this.RefrigerationCircuits)
            {
                if (circuit.Entering.RefrigerationStreamPoint == null)
                {
                    //Need some refrigerant data if it doesn't exist. Use stub data.
                    circuit.Entering.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.DoNotUseMassFlow, 0, FluidType.R410A, 0, FluidPointInputOption.PressureAndTemp, 50, 55);
                }

                // Leaving state is the entering state.
                circuit.Leaving.RefrigerationStreamPoint = circuit.Entering.RefrigerationStreamPoint.CopyOf();
            }

            //The coil(s) are not functioning, but there is still air-side pressure drop. Calculate it here.
            LoadCoils();
            foreach (ECatCoil coil in Coils)
            {
                // Coils that are air conditioning contain dehumidification latent capacity. 
                // Coils that are heating do not contain dehumidification latent capacity.
                // This can matter here for validation--particularly for evaporator coils, 
                // but also for condenser coils when the system is in heat pump mode.
                // Evaporator coils will have conditions that indicate 
                // a higher or lower air pressure drop than evaporator coils 
                // when the system is inactive.
                coil.Sysbal_AssignCoilVariables(coil.Geometry);
                // A coil counts as hot when its saturation temperature is above the entering dry
                // bulb.
                coil.SysBal_AirPD(isHot: coil.SET_F > coil.EnteringAirDB_F, BlowThroughEvaporatorTemperature);
            }

            this.CapacityTotal_btuHOUR = 0;
            this.CapacitySensible_btuHOUR = 0;
            this.CapacityLatent_btuHOUR = 0;

            // The leaving air is built from the entering state, so below only its relative
            // pressure changes.
            this.AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            // If Coils is empty, the sum is 0 and dividing it by a count of 0 gives NaN.
            this.PressureDropAirSide_inwg = Coils.Sum(c => c.AirPressureDrop_inwg) / Coils.Count;
            this.AirStreamLeaving.RelativePressure_inwg = this.AirStreamEntering.RelativePressure_inwg - this.PressureDropAirSide_inwg;
        }

        /// <summary>
        /// Rebuilds Coils from scratch, adding one coil for each circuit whose tube count is above
        /// zero, in order 1 to 4.
        /// </summary>
        private void LoadCoils()
        {
            Coils = new List<ECatCoil>();
            // Circuits with zero tubes add nothing to the total, so the shares of the circuits
            // that do exist add up to 1.
            int tubesHighTotal = CoilGeometry.TubesHighCircuit1 + CoilGeometry.TubesHighCircuit2 + CoilGeometry.TubesHighCircuit3 + CoilGeometry.TubesHighCircuit4;

            if (CoilGeometry.TubesHighCircuit1 > 0)
            {
                // The index passed is the position in RefrigerationCircuits, which skips
                // zero-tube circuits the same way Coils does.
                Coils.Add(InitializeCoil(tubesHighTotal, CoilGeometry.TubesHighCircuit1, CoilGeometry.FeedsCircuit1, Coils.Count));
            }
            if (CoilGeometry.TubesHighCircuit2 > 0)
            {
                Coils.Add(InitializeCoil(tubesHighTotal, CoilGeometry.TubesHighCircuit2, CoilGeometry.FeedsCircuit2, Coils.Count));
            }
            if (CoilGeometry.TubesHighCircuit3 > 0)
            {
                Coils.Add(InitializeCoil(tubesHighTotal, CoilGeometry.TubesHighCircuit3, CoilGeometry.FeedsCircuit3, Coils.Count));
            }
            if (CoilGeometry.TubesHighCircuit4 > 0)
            {
                Coils.Add(InitializeCoil(tubesHighTotal, CoilGeometry.TubesHighCircuit4, CoilGeometry.FeedsCircuit4, Coils.Count));
            }
        }

        private ECatCoil InitializeCoil(int tubesHighTotal, int tubesHighCircuit, int feedsCircuit, int refrigerationCircuitIndex)
        {
            // Worked example: 12 of 36 tubes gives about 0.333, so 3000 ACFM of entering air
            // becomes 1000 ACFM and a 30 in fin height becomes 10 in. The tube total is only zero
            // when every circuit is skipped, and then this method is never called.
            double percentOfCoil = ((double)tubesHighCircuit) / ((double)tubesHighTotal);

            FluidStreamPoint refrigerationStateIn = RefrigerationCircuits[refrigerationCircuitIndex].Entering.RefrigerationStreamPoint;

            // Both SCT_F and SET_F take the entering saturation temperature; DischargeTemp_F takes
            // the actual entering temperature.
            var coil = new ECatCoil
            {
                Altitude_ft = AirStreamEntering.Altitude_ft,
                EnteringAirDB_F = this.AirStreamEntering.DryBulb_F,
                EnteringAirWB_F = this.AirStreamEntering.WetBulb_F,
                Airflow_ACFM = this.AirStreamEntering.Airflow_ACFM * percentOfCoil,
                DischargeTemp_F = refrigerationStateIn.Temperature,
                SCT_F = refrigerationStateIn.SaturationTemperature,
                SET_F = refrigerationStateIn.SaturationTemperature,
                Refrigerant = refrigerationStateIn.FluidName,
                Geometry = new ECatCoil.CoilStructure()
                {
                    FinHeight_in = CoilGeometry.FinHeight_in * percentOfCoil,
                    FinLength_in = CoilGeometry.FinLength_in,
                    FinsPerInch = CoilGeometry.FinsPerInch,
                    FinTreatment = CoilGeometry.FinTreatment,
                    FinThickness_in = CoilGeometry.FinThickness_in,
                    FinMaterial = CoilGeometry.FinMaterial,
                    CoilPatternCode = CoilGeometry.CoilPatternCode,
                    IsRifledTubing = CoilGeometry.RifledTubing == "Y",
                    TubeWallThickness_in = CoilGeometry.TubeWallThickness_in,
                    RowsDeep = CoilGeometry.RowsDeep,
                    TubesHigh = tubesHighCircuit,
                    CircuitQuantity = feedsCircuit,
                    TotalCapacityMultiplier = CoilGeometry.TotalCapacityMultiplier,
                }
            };

            // Converts square inches to square feet: 10 in by 48 in / 144 gives about 3.33 ft2.
            coil.Geometry.FaceArea_ft2 = (coil.Geometry.FinHeight_in * coil.Geometry.FinLength_in) / 144;

            // Every circuit coil gets a desuperheater sized by its own tube share, but the
            // desuperheater's tubes and feeds always come from its circuit 1.
            if (DesuperheaterGeometry != null)
            {
                coil.DesuperheaterGeometry = new ECatCoil.CoilStructure()
                {
                    FinHeight_in = DesuperheaterGeometry.FinHeight_in * percentOfCoil,
                    FinLength_in = DesuperheaterGeometry.FinLength_in,
                    FinsPerInch = DesuperheaterGeometry.FinsPerInch,
                    FinTreatment = DesuperheaterGeometry.FinTreatment,
                    FinThickness_in = DesuperheaterGeometry.FinThickness_in,
                    FinMaterial = DesuperheaterGeometry.FinMaterial,
                    CoilPatternCode = DesuperheaterGeometry.CoilPatternCode,
                    IsRifledTubing = DesuperheaterGeometry.RifledTubing == "Y",
                    TubeWallThickness_in = DesuperheaterGeometry.TubeWallThickness_in,
                    RowsDeep = DesuperheaterGeometry.RowsDeep,
                    TubesHigh = DesuperheaterGeometry.TubesHighCircuit1,
                    CircuitQuantity = DesuperheaterGeometry.FeedsCircuit1,
                    TotalCapacityMultiplier = DesuperheaterGeometry.TotalCapacityMultiplier,
                    CoilApplication = DesuperheaterGeometry.CoilApplication,
                };

                coil.DesuperheaterGeometry.FaceArea_ft2 = (coil.DesuperheaterGeometry.FinHeight_in * coil.DesuperheaterGeometry.FinLength_in) / 144;
            }
            else
            {
                coil.DesuperheaterGeometry = null;
            };

            // Every coil is labelled from circuit 0's entering refrigerant temperature:
            // refrigerant hotter than the entering air makes it "C", otherwise "E".
            coil.Geometry.CoilApplication = RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature > AirStreamEntering.DryBulb_F ? "C" : "E";

            return coil;
        }

        /// <summary>
        /// Builds the geometries first, because the circuit list and the coil-level figures are
        /// read from CoilGeometry.
        /// </summary>
        private void Load(HeatExchangerFinTubeCoil coil, HeatExchangerFinTubeCoil desuperheater)
        {
            this.Model = coil.Model;
            this.CoilGeometry = GetGeometry(coil);
            this.DesuperheaterGeometry = GetGeometry(desuperheater);

            // Uses the same tube-count tests and order as LoadCoils, so circuit positions line up
            // with coil positions; every circuit is assigned to System1.
            if (this.CoilGeometry.TubesHighCircuit1 > 0) { this.RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit1, RefrigerationSystemId.System1)); }
            if (this.CoilGeometry.TubesHighCircuit2 > 0) { this.RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit2, RefrigerationSystemId.System1)); }
            if (this.CoilGeometry.TubesHighCircuit3 > 0) { this.RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit3, RefrigerationSystemId.System1)); }
            if (this.CoilGeometry.TubesHighCircuit4 > 0) { this.RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit4, RefrigerationSystemId.System1)); }

            // The face area of the whole coil, before it is split by circuit.
            this.FaceAreaCoil_ft2 = (CoilGeometry.FinHeight_in * CoilGeometry.FinLength_in) / 144;
            this.FinsPerInchCoil = CoilGeometry.FinsPerInch;
            this.RowsCoil = CoilGeometry.RowsDeep;
            this.VolumeCoil_in3 = coil.VolumeInternal_in3;

            this.VolumesPerCircuit_in3 = coil.VolumesPerCircuit_in3;
        }

        /// <summary>
        /// A null input gives a null geometry, which is how an absent desuperheater is represented.
        /// Missing fin and wall thicknesses become NaN, and missing tube counts or feeds become 0,
        /// which drops that circuit. The int casts truncate toward zero. IsInterlaced is true only
        /// for a Split value of exactly "IT".
        /// </summary>
        private static FinAndTubeHeatExchangerGeometry GetGeometry(HeatExchangerFinTubeCoil input)
        {
            if (input == null) { return null; }

            return new FinAndTubeHeatExchangerGeometry()
            {
                FinHeight_in = input.FinHeight,
                FinLength_in = input.FinLength,
                FinsPerInch = (int)(input.FinsPerInch.Value),
                FinTreatment = input.FinTreatment,
                FinThickness_in = input.FinThickness ?? double.NaN,
                FinMaterial = input.FinMaterial,
                CoilPatternCode = input.CoilPatternCode,
                RifledTubing = input.Rifled,
                TubeWallThickness_in = input.TubeWallThickness ?? double.NaN,
                CircuitQuantity = 0,
                RowsDeep = (int)(input.RowsDeep.Value),
                TubesHighCircuit1 = (int)(input.Circuit1 ?? 0),
                TubesHighCircuit2 = (int)(input.Circuit2 ?? 0),
                TubesHighCircuit3 = (int)(input.Circuit3 ?? 0),
                TubesHighCircuit4 = (int)(input.Circuit4 ?? 0),
                FeedsCircuit1 = (int)(input.Feed1 ?? 0),
                FeedsCircuit2 = (int)(input.Feed2 ?? 0),
                FeedsCircuit3 = (int)(input.Feed3 ?? 0),
                FeedsCircuit4 = (int)(input.Feed4 ?? 0),
                IsInterlaced = input.Split == "IT",
            };
        }
        /// <summary>
        /// Reports the model and how many circuits have tubes.
        /// </summary>
        public override string ToString()
        {
            return $"Model: {this.Model}, Circuits: {this.RefrigerationCircuits.Count}";
        }
    }
}
