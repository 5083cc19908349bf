using System;
using System.Collections.Generic;
using System.Text;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Represents all properties needed to calculation performance for one operating mode.
    /// </summary>
    /// <remarks>
    /// Create this class for each operating mode, and set all the relevant properties.  Pass it into
    /// the QUANOTO.Platform.Api\Performance.GetPerformance() method to get back an AbstractPerformance instance
    /// that contains all of the calculated performance.
    /// </remarks>
    public class OperatingCondition
    {
        /// <summary>
        /// Gets or sets the operating mode for this condition, i.e. Cooling vs Heating, etc.
        /// </summary>
        public UnitOperationMode OperatingMode { get; set; }

        /// <summary>
        /// Gets or sets the elevation at which the the unit will operate..
        /// </summary>
        /// <remarks>
        /// Altitude is a key factor influencing HVAC equipment design and performance.  Ranging in feet from below sea level of Death Valley, CA (-282),
        /// to +6,400ft at Denver, CO, to +6,030 ft Moma, Russia to +10,250 ft at Chengdu China.
        /// </remarks>
        public int Altitude { get; set; }

        /// <summary>
        /// Gets or sets the a value indicating whether or not the conditions are for "standard" air, i.e. air that has no moisture.  Set this to "true"
        /// to calculate performance using conditions like "dry air, sea level".
        /// </summary>
        public bool IsStandardAirInputs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Mixed Air properties temperatures are explicitly set.
        /// As opposed to being set using the default mixing algorithm, where the OSA/RA ratios is used to calculate a resultant MAT of a weighted average between the
        /// OSA and RA properties (temperature, humidity).
        /// Set this to "true" to turn this behavior off.  Required to be "true" when chillers are used.
        /// </summary>
        public bool IsUserSuppliedMixedAirTemperatures { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the heater sizing on HG capable is based on reheat, otherwise it's based on preheat
        /// </summary>
        public bool SizeAuxiliaryHeatUsingReheat { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Outside Air (ambient) that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public AirStreamPointInput OutsideAirStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Return Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public AirStreamPointInput ReturnAirStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Mixed Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public AirStreamPointInput MixedAirStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Ducted Exhaust Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public AirStreamPointInput DesignAirStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Chilled Water Coil Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public FluidStreamPointInput ChilledWaterCoilFluidStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Waterside Economizer Fluid that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public FluidStreamPointInput WatersideEconomizerFluidStreamPoint { get; set; }

        /// <summary>
        /// Waterside Economizer Fluid operating mode: Off, Staged, or Modulating
        /// </summary>
        public WatersideEconomizerOperationMode WatersideEconomizerOperatingMode { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Chiller Fluid that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public FluidStreamPointInput ChillerFluidStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of the building head pressure in ft of water.  This is used for calculating
        /// the energy used by the pump.  A typical value may be 15 ft.
        /// </summary>
        public double ChillerBuildingHead_ft { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of the building water flow rate in gal/min.  This is used for calculating
        /// the energy used by the pump.  A typical value may be 30 gpm.
        /// </summary>
        public double ChillerBuildingFlowRate_gpm { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of the minimum temperature that the water loop of the chiller will see.  In the day this
        /// might be 44 deg F, in the evening it might be 36 deg F.  This is used to calculate the water distance between the condenser and the chiller.
        /// </summary>
        public double ChillerMinimumLoopTemperature_F { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of the maximum temperature that the water loop of the chiller will see.  In the day this
        /// might be 60 deg F, in the evening it might be 40 deg F.  This is used to calculate the water distance between the condenser and the chiller.
        /// </summary>
        public double ChillerMaximumLoopTemperature_F { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of the chiller loop water volume in gallons.  This is used to calculate the water distance between
        /// the condenser and the chiller.
        /// </summary>
        public double ChillerLoopVolume_gal { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Hot Water Coil Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public FluidStreamPointInput HotWaterCoilFluidStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurement of Hot Water Preheat Coil Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public FluidStreamPointInput HotWaterPreheatCoilFluidStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the measurment of Water Fluid Condenser Air that the HVAC equipment experiences.  This is usually temperature.
        /// </summary>
        public FluidStreamPointInput WaterCondenserFluidStreamPoint { get; set; }

        /// <summary>
        /// Gets or sets a value representing the gauge pressure of the Steam Coil in psi.
        /// </summary>
        public double SteamCoilPressureGauge_psi { get; set; }

        /// <summary>
        /// Gets or sets a value representing the gauge pressure of the Steam Preheat Coil in psi.
        /// </summary>
        public double SteamPreheatCoilPressureGauge_psi { get; set; }

        /// <summary>
        /// Gets or sets the bypass volume (from 0 to 100, traditional percent) for the mixed air stream.  MAT - useful in defrost calcs for example.
        /// </summary>
        public double MixedAirBypassPercent {
            // The percent is never stored; it reads and writes MixedAirBypassFraction, so 25
            // percent sets a fraction of 0.25 and a fraction of 0.4 reads back as 40.
            get { return MixedAirBypassFraction * 100.0; }
            // Dividing by 100 is the only conversion, so values outside 0 to 100 pass straight
            // through as fractions outside 0 to 1.
            set { MixedAirBypassFraction = value / 100.0; }
        }

        /// <summary>
        /// Gets or sets the bypass volume (from 0 to 1.0) for the mixed air stream.
        /// </summary>
        public double MixedAirBypassFraction { get; set; }

        /// <summary>
        /// Gets or sets the bypass volume (from 0 to 100, traditional percent) for the return air stream.  EBV - useful in locating economizers and modeling mixed air properties for example.
        /// </summary>
        public double ReturnAirBypassPercent {
            // Like the mixed air pair, this percent is a view over ReturnAirBypassFraction;
            // setting 10 stores 0.1.
            get { return ReturnAirBypassFraction * 100.0; }
            // No range check is done here, so any out-of-range percent becomes an equally
            // out-of-range fraction.
            set { ReturnAirBypassFraction = value / 100.0; }
        }

        /// <summary>
        /// Gets or sets the bypass volume (from 0 to 1.0) for the return air stream.
        /// </summary>
        public double ReturnAirBypassFraction { get; set; }

        /// <summary>
        /// Gets or sets the supply air Erroneous Static Pressure in inH20.
        /// </summary>
        /// <remarks>
        /// Erroneous Static Pressure is an error presented to technicians performing field testing.
        /// For example, gauges can point downward and show an increase in static pressure.
        /// Vertical spaces and drops can increase the velocity pressure for pressure measurements.
        /// Elbows can create stiff pressure gradients that affect static pressure measurements.
        /// </remarks>
        public double ESPSupply { get; set; }

        /// <summary>
        /// Gets or sets the return air Erroneous Static Pressure in inH20.
        /// </summary>
        /// <remarks>
        /// Erroneous Static Pressure is an error presented to technicians performing field testing.
        /// For example, gauges can point downward and show an increase in static pressure.
        /// Vertical spaces and drops can increase the velocity pressure for pressure measurements.
        /// Elbows can create stiff pressure gradients that affect static pressure measurements.
        /// </remarks>
        public double ESPReturn { get; set; }

        /// <summary>
        /// Gets or sets the dirty filter allowance in inH20.
        /// </summary>
        public double DirtyFilterAllowance { get; set; }

        /// <summary>
        /// Gets or sets the Min VAV Erroneous Static Pressure in inH20.
        /// </summary>
        public double ESPMinVAVSystem { get; set; }

        /// <summary>
        /// Gets or sets a value representing the reheat desired temperature in deg F.
        /// </summary>
        public double ReheatDesiredTemperature { get; set; }

        /// <summary>
        /// Gets or sets a value representing the heat desired temperature in deg F.
        /// </summary>
        public double HeatDesiredTemperature { get; set; }

        /// <summary>
        /// Gets or sets a value representing the preheat desired temperature in deg F.
        /// </summary>
        public double PreheatDesiredTemperature { get; set; }

        /// <summary>
        /// Gets or sets a value representing the saturated evaporator temperature for a split system
        /// </summary>
        public double SaturatedSuctionEvaporatorTemperature { get; set; }

        /// <summary>
        /// Gets or sets the amount of suction line losses for a split system
        /// </summary>
        public double SuctionLineLossSplitSystem { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets a value representing how the Exhaust Fan will be sized:
        ///   N/A
        ///   Relief
        ///     Builds from OA, other fan's flow rate, and relief split %
        ///   Return
        ///     Builds from Supply Air fan and multiple of return air fan
        ///   Supply Air - Outdoor Air
        ///     Builds from Supply Air fan and OA % multiple
        /// </summary>
        public ExhaustFanSizingTypeEnum ExhaustFanSizingOption { get; set; }

        /// <summary>
        /// Gets or sets a value representing the target minimum capacity percentage for cooling
        /// </summary>
        public double CompressorModulationFraction { get; set; } = 1;

        /// <summary>
        /// Gets or sets a value representing the heat sizing mode.  This is used when in heating operating mode to determine
        /// sensible capacity and auxillary heat capacity.
        /// </summary>
        public HeatSizingMode HeatSizing { get; set; }

        /// <summary>
        /// When doing a heating operating condition, holds the MBH data for this operating condtion.  This is not
        /// used for cooling operating conditions.
        /// </summary>
        public double MinimumBandSize { get; set; } = 0;

        /// <summary>
        /// Gets or sets a value representing whether or not the supply fan has variable frequency drive bypass.
        /// </summary>
        public bool HasSupplyFanVFDBypass { get; set; } = false;

        /// <summary>
        /// Gets or sets a value representing whether or not the exhaust fan has variable frequency drive bypass.
        /// </summary>
        public bool HasExhaustFanVFDBypass { get; set; } = false;

        /// <summary>
        /// Gets or sets a value representing whether or not the return fan has variable frequency drive bypass.
        /// </summary>
        public bool HasReturnFanVFDBypass { get; set; } = false;

        /// <summary>
        /// Gets or sets the system head pressure set point, to be used with the head pressure control solution discharge air temperature.
        /// </summary>
        public double HeadPressureSetPoint { get; set; } = double.MinValue;

        /// <summary>
        /// Pump type for building in this operating condition.
        /// </summary>
        public PumpConfigurationEnum ChillerBuildingPumpType { get; set; } = PumpConfigurationEnum.SinglePump;

        /// <summary>
        /// Pump type for recirculation in this operating condition.
        /// </summary>
        public PumpConfigurationEnum ChillerRecirculatingPumpType { get; set; } = PumpConfigurationEnum.SinglePump;

        /// <summary>
        /// Gets or sets a boolean determining if the preheat coil for this system is in use to size the main heating coil or the separate heating coil for this system.
        /// </summary>
        public bool UsePreheatForMainHeatSizing { get; set; } = false;
        
        /// <summary>
        /// Use to override performance
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        internal double OutdoorFanAirflow_acfm = double.NaN;

        /// <summary>
        /// Use to override performance
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        internal double OutdoorFanPower_W = double.NaN;

        /// <summary>
        /// Module conditions used for compressor liquid over and subcooler calculations
        /// </summary>
        public List<ModuleOperatingConditions> ModuleConditions { get; set; } = new List<ModuleOperatingConditions>();

        /// <summary>
        /// Gets a value indicating whether or not this operating conditions is for cooling mode.
        /// </summary>
        public bool IsCooling { get { return OperatingMode == UnitOperationMode.Cooling; } }

        /// <summary>
        /// Gets a value indicating whether or not this operating conditions is for heating mode.
        /// </summary>
        public bool IsHeating { get { return OperatingMode == UnitOperationMode.Heating; } }

        /// <summary>
        /// Gets a value indicating whether or not this operating conditions is for heat pump table run mode.
        /// </summary>
        public bool IsHeatPumpTable { get { return OperatingMode == UnitOperationMode.HeatPumpTable; } }

        /// <summary>
        /// Gets a value indicating whether or not this operating conditions is for emergency heat mode.
        /// </summary>
        public bool IsEmergencyHeat { get { return OperatingMode == UnitOperationMode.EmergencyHeat; } }

        /// <summary>
        /// Initializes a new instance of the OperatingCondition class.
        /// </summary>
        public OperatingCondition()
        {
            // A parameterless instance starts with mode NotSet, so IsCooling, IsHeating,
            // IsHeatPumpTable and IsEmergencyHeat are all false until a mode is assigned.
            OperatingMode = UnitOperationMode.NotSet;
        }

        /// <summary>
        /// Initializes a new instance of the OperatingCondition class specifying the mode to initialize for.
        /// </summary>
        /// <param name="mode">The mode to initialize for.</param>
        internal OperatingCondition(UnitOperationMode mode)
        {
            // Every other member keeps its initializer default, such as
            // CompressorModulationFraction at 1 and SuctionLineLossSplitSystem at NaN.
            OperatingMode = mode;
        }

        /// <summary>
        /// Deep copies this object, copying all members.
        /// </summary>
        /// <returns>A new deep copy.</returns>
        public OperatingCondition Clone()
        {
            // The copy goes through a JSON round trip, so only members the serializer writes are
            // carried over; nested stream points and the module list come back as new objects.
            string json = JsonSerialization.Serialize(this, false);
            OperatingCondition oc = JsonSerialization.Deserialize<OperatingCondition>(json);
            // The two outdoor fan override fields are marked JsonIgnore on both serializers and
            // would be lost by the round trip, so they are copied by hand here.
            oc.OutdoorFanAirflow_acfm = OutdoorFanAirflow_acfm;
            oc.OutdoorFanPower_W = OutdoorFanPower_W;
            return oc;
        }

        /// <summary>
        /// Deep copies an object, copying all members.
        /// </summary>
        /// <returns>A new deep copy.</returns>
        public static OperatingCondition Clone(OperatingCondition oc)
        {
            // This throws NullReferenceException when oc is null; there is no null check.
            return oc.Clone();
        }

        internal static void GetConditions(List<OperatingCondition> oc, out OperatingCondition cooling, out OperatingCondition heating)
        {
            // Both outputs start null, so a caller gets null for any mode the list does not
            // contain.
            cooling = null;
            heating = null;

            // If the list holds several conditions of the same mode, the last one wins. Conditions
            // in other modes, such as heat pump table or emergency heat, are skipped.
            foreach (OperatingCondition c in oc)
            {
                if (c.IsCooling)
                {
                    cooling = c;
                }
                else if (c.IsHeating)
                {
                    heating = c;
                }
            }
        }

        internal void SetE6Properties()
        {
            // The only setting changed here is the switch to user-supplied mixed air temperatures;
            // no other property is touched.
            IsUserSuppliedMixedAirTemperatures = true;
        }

        /// <summary>
        /// This is the fallback for enums and other reference types, using Equals. value1 must not
        /// be null or the call throws.
        /// </summary>
        private static void AddDifferences(StringBuilder sb, string name, object value1, object value2)
        {
            // Equal values add nothing, so an empty builder means no difference was found.
            if (!value1.Equals(value2))
            {
                sb.AppendLine(name);
                sb.AppendLine($"1: {value1}");
                sb.AppendLine($"2: {value2}");
                sb.AppendLine();
            }
        }

        private static void AddDifferences(StringBuilder sb, string name, int value1, int value2)
        {
            if (value1 != value2)
            {
                sb.AppendLine(name);
                sb.AppendLine($"1: {value1}");
                sb.AppendLine($"2: {value2}");
                sb.AppendLine();
            }
        }

        private static void AddDifferences(StringBuilder sb, string name, bool value1, bool value2)
        {
            if (value1 != value2)
            {
                sb.AppendLine(name);
                sb.AppendLine($"1: {value1}");
                sb.AppendLine($"2: {value2}");
                sb.AppendLine();
            }
        }

        private static void AddDifferences(StringBuilder sb, string name, double value1, double value2)
        {
            // Doubles are compared with a tolerance, not exact equality, so tiny rounding noise
            // from serialization or arithmetic is not reported. For example, 70.0 and 70.00001
            // count as equal.
            if (!Mathematics.IsClose(value1, value2, 1e-9, 1e-3))
            {
                sb.AppendLine(name);
                sb.AppendLine($"1: {value1}");
                sb.AppendLine($"2: {value2}");
                sb.AppendLine();
            }
        }

        /// <summary>
        /// Each stream point's fields are gathered in a scratch builder and appended only when
        /// something differs. When either point is null, only whether each point is set is
        /// compared.
        /// </summary>
        private static void AddDifferences(
            StringBuilder sb,
            string name,
            AirStreamPointInput p1,
            AirStreamPointInput p2)
        {
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null))
            {
                AddDifferences(sb, name + ".IsSet", !ReferenceEquals(p1, null), !ReferenceEquals(p2, null));
                return;
            }
            StringBuilder tempSb = new StringBuilder();
            AddDifferences(tempSb, name + ".ActualVolumetricFlowRate", p1.Airflow_acfm, p2.Airflow_acfm);
            AddDifferences(tempSb, name + ".StandardVolumetricFlowRate", p1.Airflow_scfm, p2.Airflow_scfm);
            AddDifferences(tempSb, name + ".DryBulb", p1.DryBulb, p2.DryBulb);
            AddDifferences(tempSb, name + ".WetBulb", p1.WetBulb, p2.WetBulb);
            if (tempSb.Length > 0) { sb.Append(tempSb); }
        }

        /// <summary>
        /// Same pattern as the air point overload. FluidType goes through the object overload
        /// because it is not a numeric type.
        /// </summary>
        private static void AddDifferences(
            StringBuilder sb,
            string name,
            FluidStreamPointInput p1,
            FluidStreamPointInput p2)
        {
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null))
            {
                AddDifferences(sb, name + ".IsSet", !ReferenceEquals(p1, null), !ReferenceEquals(p2, null));
                return;
            }
            StringBuilder tempSb = new StringBuilder();
            AddDifferences(tempSb, name + ".Temperature", p1.Temperature, p2.Temperature);
            AddDifferences(tempSb, name + ".Pressure", p1.Pressure, p2.Pressure);
            AddDifferences(tempSb, name + ".VolumetricConcentration", p1.VolumetricConcentration, p2.VolumetricConcentration);
            AddDifferences(tempSb, name + ".FluidType", p1.FluidType, p2.FluidType);
            AddDifferences(tempSb, name + ".VolumetricFlowRate", p1.VolumetricFlowRate, p2.VolumetricFlowRate);
            AddDifferences(tempSb, name + ".MassFlowRate", p1.MassFlowRate, p2.MassFlowRate);
            if (tempSb.Length > 0) { sb.Append(tempSb); }
        }

        /// <summary>
        /// The result is an empty string when the two conditions match. Otherwise it is a block per
        /// differing member, headed by a line naming the mode of oc1.
        /// </summary>
        internal static string GetDifferences(OperatingCondition oc1, OperatingCondition oc2)
        {
            StringBuilder sb = new StringBuilder();
            // Members are compared in this order and reported in the same order. The output is
            // text only; nothing here changes either condition.
            AddDifferences(sb, "OperatingMode", oc1.OperatingMode, oc2.OperatingMode);
            AddDifferences(sb, nameof(Altitude), oc1.Altitude, oc2.Altitude);
            AddDifferences(sb, nameof(IsStandardAirInputs), oc1.IsStandardAirInputs, oc2.IsStandardAirInputs);
            AddDifferences(sb, nameof(IsUserSuppliedMixedAirTemperatures), oc1.IsUserSuppliedMixedAirTemperatures, oc2.IsUserSuppliedMixedAirTemperatures);
            AddDifferences(sb, nameof(SizeAuxiliaryHeatUsingReheat), oc1.SizeAuxiliaryHeatUsingReheat, oc2.SizeAuxiliaryHeatUsingReheat);
            AddDifferences(sb, nameof(OutsideAirStreamPoint), oc1.OutsideAirStreamPoint, oc2.OutsideAirStreamPoint);
            AddDifferences(sb, nameof(ReturnAirStreamPoint), oc1.ReturnAirStreamPoint, oc2.ReturnAirStreamPoint);
            AddDifferences(sb, nameof(MixedAirStreamPoint), oc1.MixedAirStreamPoint, oc2.MixedAirStreamPoint);
            AddDifferences(sb, nameof(DesignAirStreamPoint), oc1.DesignAirStreamPoint, oc2.DesignAirStreamPoint);
            AddDifferences(sb, nameof(ChilledWaterCoilFluidStreamPoint), oc1.ChilledWaterCoilFluidStreamPoint, oc2.ChilledWaterCoilFluidStreamPoint);
            AddDifferences(sb, nameof(WatersideEconomizerFluidStreamPoint), oc1.WatersideEconomizerFluidStreamPoint, oc2.WatersideEconomizerFluidStreamPoint);
            AddDifferences(sb, nameof(WatersideEconomizerOperatingMode), oc1.WatersideEconomizerOperatingMode, oc2.WatersideEconomizerOperatingMode);
            AddDifferences(sb, nameof(ChillerFluidStreamPoint), oc1.ChillerFluidStreamPoint, oc2.ChillerFluidStreamPoint);
            AddDifferences(sb, nameof(ChillerBuildingHead_ft), oc1.ChillerBuildingHead_ft, oc2.ChillerBuildingHead_ft);
            AddDifferences(sb, nameof(ChillerBuildingFlowRate_gpm), oc1.ChillerBuildingFlowRate_gpm, oc2.ChillerBuildingFlowRate_gpm);
            AddDifferences(sb, nameof(ChillerMinimumLoopTemperature_F), oc1.ChillerMinimumLoopTemperature_F, oc2.ChillerMinimumLoopTemperature_F);
            AddDifferences(sb, nameof(ChillerMaximumLoopTemperature_F), oc1.ChillerMaximumLoopTemperature_F, oc2.ChillerMaximumLoopTemperature_F);
            AddDifferences(sb, nameof(ChillerLoopVolume_gal), oc1.ChillerLoopVolume_gal, oc2.ChillerLoopVolume_gal);
            AddDifferences(sb, nameof(HotWaterCoilFluidStreamPoint), oc1.HotWaterCoilFluidStreamPoint, oc2.HotWaterCoilFluidStreamPoint);
            AddDifferences(sb, nameof(HotWaterPreheatCoilFluidStreamPoint), oc1.HotWaterPreheatCoilFluidStreamPoint, oc2.HotWaterPreheatCoilFluidStreamPoint);
            AddDifferences(sb, nameof(WaterCondenserFluidStreamPoint), oc1.WaterCondenserFluidStreamPoint, oc2.WaterCondenserFluidStreamPoint);
            AddDifferences(sb, nameof(WatersideEconomizerOperatingMode), oc1.WatersideEconomizerOperatingMode, oc2.WatersideEconomizerOperatingMode);
            AddDifferences(sb, nameof(SteamCoilPressureGauge_psi), oc1.SteamCoilPressureGauge_psi, oc2.SteamCoilPressureGauge_psi);
            AddDifferences(sb, nameof(WatersideEconomizerOperatingMode), oc1.WatersideEconomizerOperatingMode, oc2.WatersideEconomizerOperatingMode);
            AddDifferences(sb, nameof(SteamPreheatCoilPressureGauge_psi), oc1.SteamPreheatCoilPressureGauge_psi, oc2.SteamPreheatCoilPressureGauge_psi);
            AddDifferences(sb, nameof(SuctionLineLossSplitSystem), oc1.SuctionLineLossSplitSystem, oc2.SuctionLineLossSplitSystem);
            AddDifferences(sb, nameof(WatersideEconomizerOperatingMode), oc1.WatersideEconomizerOperatingMode, oc2.WatersideEconomizerOperatingMode);
            AddDifferences(sb, nameof(CompressorModulationFraction), oc1.CompressorModulationFraction, oc2.CompressorModulationFraction);
            AddDifferences(sb, nameof(MixedAirBypassPercent), oc1.MixedAirBypassPercent, oc2.MixedAirBypassPercent);
            AddDifferences(sb, nameof(MixedAirBypassFraction), oc1.MixedAirBypassFraction, oc2.MixedAirBypassFraction);
            AddDifferences(sb, nameof(ReturnAirBypassPercent), oc1.ReturnAirBypassPercent, oc2.ReturnAirBypassPercent);
            AddDifferences(sb, nameof(ReturnAirBypassFraction), oc1.ReturnAirBypassFraction, oc2.ReturnAirBypassFraction);
            AddDifferences(sb, nameof(ESPSupply), oc1.ESPSupply, oc2.ESPSupply);
            AddDifferences(sb, nameof(ESPReturn), oc1.ESPReturn, oc2.ESPReturn);
            AddDifferences(sb, nameof(DirtyFilterAllowance), oc1.DirtyFilterAllowance, oc2.DirtyFilterAllowance);
            AddDifferences(sb, nameof(ESPMinVAVSystem), oc1.ESPMinVAVSystem, oc2.ESPMinVAVSystem);
            AddDifferences(sb, nameof(ReheatDesiredTemperature), oc1.ReheatDesiredTemperature, oc2.ReheatDesiredTemperature);
            AddDifferences(sb, nameof(HeatDesiredTemperature), oc1.HeatDesiredTemperature, oc2.HeatDesiredTemperature);
            AddDifferences(sb, nameof(PreheatDesiredTemperature), oc1.PreheatDesiredTemperature, oc2.PreheatDesiredTemperature);
            AddDifferences(sb, nameof(SaturatedSuctionEvaporatorTemperature), oc1.SaturatedSuctionEvaporatorTemperature, oc2.SaturatedSuctionEvaporatorTemperature);
            AddDifferences(sb, nameof(ExhaustFanSizingOption), oc1.ExhaustFanSizingOption, oc2.ExhaustFanSizingOption);
            AddDifferences(sb, nameof(HeatSizing), oc1.HeatSizing, oc2.HeatSizing);
            AddDifferences(sb, nameof(HeadPressureSetPoint), oc1.HeadPressureSetPoint, oc2.HeadPressureSetPoint);
            AddDifferences(sb, nameof(MinimumBandSize), oc1.MinimumBandSize, oc2.MinimumBandSize);
            AddDifferences(sb, nameof(HasSupplyFanVFDBypass), oc1.HasSupplyFanVFDBypass, oc2.HasSupplyFanVFDBypass);
            AddDifferences(sb, nameof(HasExhaustFanVFDBypass), oc1.HasExhaustFanVFDBypass, oc2.HasExhaustFanVFDBypass);
            AddDifferences(sb, nameof(HasReturnFanVFDBypass), oc1.HasReturnFanVFDBypass, oc2.HasReturnFanVFDBypass);
            AddDifferences(sb, nameof(UsePreheatForMainHeatSizing), oc1.UsePreheatForMainHeatSizing, oc2.UsePreheatForMainHeatSizing);
            AddDifferences(sb, nameof(ChillerBuildingPumpType), oc1.ChillerBuildingPumpType, oc2.ChillerBuildingPumpType);
            AddDifferences(sb, nameof(ChillerRecirculatingPumpType), oc1.ChillerRecirculatingPumpType, oc2.ChillerRecirculatingPumpType);
            AddDifferences(sb, nameof(ESPSupply), oc1.ESPSupply, oc2.ESPSupply);
            AddDifferences(sb, nameof(ESPSupply), oc1.ESPSupply, oc2.ESPSupply);
            AddDifferences(sb, nameof(ESPSupply), oc1.ESPSupply, oc2.ESPSupply);

            // The header is inserted only when a difference was found, so callers can test for an
            // empty string.
            if (sb.Length > 0)
            {
                sb.Insert(0, "Encountered differences" + Environment.NewLine + "Mode: " + oc1.OperatingMode + Environment.NewLine + Environment.NewLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Names of the members whose values differ from other's (each once, in GetDifferences'
        /// order); empty when the two conditions match.
        /// </summary>
        internal List<string> GetDifferencesInValues(OperatingCondition other)
        {
            // In GetDifferences' text each differing member is a name line followed by "1: value".
            string[] lines = GetDifferences(this, other).Split(Environment.NewLine);
            return lines.Where((line, i) => i + 1 < lines.Length && lines[i + 1].StartsWith("1: ")).Distinct().ToList();
        }

        /// <summary>
        /// Gets the String representation of this object, using the OperatingMode.
        /// </summary>
        /// <returns>The mode of this object.</returns>
        public override string ToString()
        {
            return $"{OperatingMode}";
        }
    }
}
