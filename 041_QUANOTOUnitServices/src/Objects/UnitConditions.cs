/*
 * Gathers a unit's design conditions into one mutable object: air streams, static pressure,
 * bypasses and the settings for each coil, heater, compressor and water option. The constructor
 * builds a fresh instance of each nested model, so callers can write into nested members directly.
 * Three static factories start from that baseline. Create swaps in outside air, water temperature
 * and compressor tank models. CreateUR2 fills fixed design values plus flows and pressures taken
 * from a ModelDefaultInput. CreateChiller builds chiller inputs and hands them to Create.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Entity;
using QUANOTO.Unit.Services.Models.Components;

namespace QUANOTO.Unit.Services.Objects
{
    public class UnitConditions
    {
        public TemperatureTypeModel MixedAir { get; set; }
        public TemperatureTypeModel OutsideAir { get; set; }
        public TemperatureTypeModel ReturnAir { get; set; }
        public TemperatureTypeModel EnteringAir { get; set; }
        public TemperatureTypeModel SpaceAir { get; set; }
        /// <summary>
        /// Stays 0 unless a caller sets it, because no factory here assigns it.
        /// </summary>
        public int Altitude { get; set; }
        public PressureTypeModel StaticPressure { get; set; }
        public AirBypass ReturnAirBypass { get; set; }
        public AirBypass MixedAirBypass { get; set; }
        public WaterCooledCondenserTypeModel WaterCooledCondenser { get; set; }
        public WaterSourceHeatPumpTypeModel WaterSourceHeatPump { get; set; }
        public DxAirHandlerTypeModel DxAirHandler { get; set; }
        public ChilledWaterCoilTypeModel ChilledWaterCoil { get; set; }
        public ExhaustFanTypeModel ExhaustFan { get; set; }
        public HeatWheelTypeModel Heatwheel { get; set; }
        public HeatSizingType HeatSizingType { get; set; }
        public HotWaterPreheatTypeModel HotWaterPreheat { get; set; }
        public ElectricPreheatTypeModel ElectricPreheat { get; set; }
        public SteamPreheatTypeModel SteamPreheat { get; set; }
        public AirSourceHeatPumpTypeModel AirSourceHeatPump { get; set; }
        public GasHeatTypeModel GasHeat { get; set; }
        public ElectricHeatTypeModel ElectricHeat { get; set; }
        public SteamHeatTypeModel SteamHeat { get; set; }
        public HotWaterHeatTypeModel HotWaterHeat { get; set; }
        public VariableCapacityCompressorTypeModel VariableCapacityCompressor { get; set; }
        public ModulatingReheatTypeModel ModulatingReheat { get; set; }
        public ClWaterTempTypeModel ClWaterTemp { get; set; }
        public ClCompressorTankTypeModel ClCompressorTank { get; set; }
        public TemperatureTypeModel CoolingRa { get; set; }
        public TemperatureTypeModel HeatingRa { get; set; }
        public MdWTMSeason Condenser { get; set; }
        public MdWTMSeason WatersideEconomizer { get; set; }
        public TemperatureTypeModel MixedAirPartLoad { get; set; }
        /// <summary>
        /// Neither the constructor nor any factory here assigns FluidType, so it keeps its type's
        /// default value.
        /// </summary>
        public WaterType FluidType { get; set; }
        public bool IsStandardAirInputs { get; set; }

        /// <summary>
        /// Building each nested model here lets CreateUR2 assign members such as
        /// MixedAir.CoolingCFM or StaticPressure.SupplySP without null checks. Dropping one of
        /// these lines would make the matching write throw NullReferenceException.
        /// </summary>
        public UnitConditions()
        {
            MixedAir = new TemperatureTypeModel();
            ReturnAir = new TemperatureTypeModel();
            OutsideAir = new TemperatureTypeModel();
            EnteringAir = new TemperatureTypeModel();
            SpaceAir = new TemperatureTypeModel();

            StaticPressure = new PressureTypeModel();
            ReturnAirBypass = new AirBypass();
            MixedAirBypass = new AirBypass();

            WaterCooledCondenser = new WaterCooledCondenserTypeModel();
            WaterSourceHeatPump = new WaterSourceHeatPumpTypeModel();
            DxAirHandler = new DxAirHandlerTypeModel();
            ChilledWaterCoil = new ChilledWaterCoilTypeModel();
            ExhaustFan = new ExhaustFanTypeModel();
            Heatwheel = new HeatWheelTypeModel();
            HotWaterPreheat = new HotWaterPreheatTypeModel();
            ElectricPreheat = new ElectricPreheatTypeModel();
            SteamPreheat = new SteamPreheatTypeModel();
            AirSourceHeatPump = new AirSourceHeatPumpTypeModel();
            HotWaterHeat = new HotWaterHeatTypeModel();
            GasHeat = new GasHeatTypeModel();
            ElectricHeat = new ElectricHeatTypeModel();
            SteamHeat = new SteamHeatTypeModel();
            VariableCapacityCompressor = new VariableCapacityCompressorTypeModel();
            ModulatingReheat = new ModulatingReheatTypeModel();
            ClWaterTemp = new ClWaterTempTypeModel();
            ClCompressorTank = new ClCompressorTankTypeModel();
            CoolingRa = new TemperatureTypeModel();
            HeatingRa = new TemperatureTypeModel();
            Condenser = new MdWTMSeason();
            WatersideEconomizer = new MdWTMSeason();
            MixedAirPartLoad = new TemperatureTypeModel();
            // Defaults to true, and none of the factories here change it.
            IsStandardAirInputs = true;
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the three arguments replace the
        /// freshly built models while every other property keeps its constructor default. Arguments
        /// are stored as given, so a null argument leaves that property null.
        /// </summary>
        public static UnitConditions Create(
            TemperatureTypeModel outsideAir,
            ClWaterTempTypeModel clWaterTemp,
            ClCompressorTankTypeModel clCompressorTank)
        {
            var result = new UnitConditions()
            {
                OutsideAir = outsideAir,
                ClWaterTemp = clWaterTemp,
                ClCompressorTank = clCompressorTank
            };

            return result;
        }

        /// <summary>
        /// fs, fs.UnitOptions and mdi must all be non-null because they are dereferenced. Each air
        /// stream uses one CFM for both cooling and heating, with fixed dry-bulb and wet-bulb
        /// pairs. SpaceAir gets the same CFM and bulb values as MixedAir. Every nullable mdi input
        /// except the chosen GPM falls back to 0 when missing.
        /// </summary>
        public static UnitConditions CreateUR2(FeatureString fs, ModelDefaultInput mdi)
        {
            var result = new UnitConditions();
            result.MixedAir.CoolingCFM = mdi.MixedAirCFM ?? 0;
            result.MixedAir.CoolingBulbs.DryBulb = 80;
            result.MixedAir.CoolingBulbs.WetBulb = 67;
            result.MixedAir.HeatingCFM = mdi.MixedAirCFM ?? 0;
            result.MixedAir.HeatingBulbs.DryBulb = 60;
            result.MixedAir.HeatingBulbs.WetBulb = 45;

            result.OutsideAir.CoolingCFM = mdi.OutsideAirCFM ?? 0;
            result.OutsideAir.CoolingBulbs.DryBulb = 95;
            result.OutsideAir.CoolingBulbs.WetBulb = 75;
            result.OutsideAir.HeatingCFM = mdi.OutsideAirCFM ?? 0;
            result.OutsideAir.HeatingBulbs.DryBulb = 10;
            result.OutsideAir.HeatingBulbs.WetBulb = 9;

            result.ReturnAir.CoolingCFM = mdi.ReturnAirCFM ?? 0;
            result.ReturnAir.CoolingBulbs.DryBulb = 75;
            result.ReturnAir.CoolingBulbs.WetBulb = 62;
            result.ReturnAir.HeatingCFM = mdi.ReturnAirCFM ?? 0;
            result.ReturnAir.HeatingBulbs.DryBulb = 75;
            result.ReturnAir.HeatingBulbs.WetBulb = 62;

            result.SpaceAir.CoolingCFM = mdi.MixedAirCFM ?? 0;
            result.SpaceAir.CoolingBulbs.DryBulb = 80;
            result.SpaceAir.CoolingBulbs.WetBulb = 67;
            result.SpaceAir.HeatingCFM = mdi.MixedAirCFM ?? 0;
            result.SpaceAir.HeatingBulbs.DryBulb = 60;
            result.SpaceAir.HeatingBulbs.WetBulb = 45;

            // Water-cooled condenser units take WaterHXFluidGPM with fluid temperature 85; other
            // units take ChilledWaterGPM with 45. For example, WaterHXFluidGPM = 50 gives gpm 50
            // and fluidtemp 85. The chosen value is read through .Value, so a null throws
            // InvalidOperationException instead of defaulting to 0.
            double gpm;
            double fluidtemp;
            if (fs.UnitOptions.Has_WaterCooledCond)
            {
                // The value passes through float before it is stored as double, so it keeps only
                // single precision: 50.1 becomes about 50.099998.
                gpm = (float)mdi.WaterHXFluidGPM.Value;
                fluidtemp = 85;
            }
            else
            {
                gpm = (float)mdi.ChilledWaterGPM.Value;
                fluidtemp = 45;
            }

            // The selected fluidtemp reaches only the condenser. The chilled water coil keeps 44
            // either way, although both receive the same gpm.
            result.WaterCooledCondenser.WaterTemperatureManagement.FluidTemp = fluidtemp;
            result.WaterCooledCondenser.WaterTemperatureManagement.GlycolPercent = 0;
            result.WaterCooledCondenser.WaterTemperatureManagement.Gpm = gpm;
            result.ChilledWaterCoil.WaterTemperatureManagement.FluidTemp = 44;
            result.ChilledWaterCoil.WaterTemperatureManagement.GlycolPercent = 0;
            result.ChilledWaterCoil.WaterTemperatureManagement.Gpm = gpm;
            result.WaterSourceHeatPump.WaterTemperatureManagement.FluidTemp = 44;
            result.WaterSourceHeatPump.WaterTemperatureManagement.GlycolPercent = 0;
            // Water source heat pump flow is fixed at 0 here, whatever mdi holds.
            result.WaterSourceHeatPump.WaterTemperatureManagement.Gpm = 0;
            result.HotWaterHeat.WaterTemperatureManagement.FluidTemp = 150;
            result.HotWaterHeat.WaterTemperatureManagement.Gpm = mdi.HotWaterGPM ?? 0;
            result.SteamHeat.Pressure = 15;
            result.SteamPreheat.Pressure = 15;
            result.HotWaterPreheat.WaterTemperatureManagement.FluidTemp = 180;
            result.HotWaterPreheat.WaterTemperatureManagement.Gpm = mdi.ChilledWaterGPM ?? 0;
            result.MixedAirBypass.BypassCfmPercent = 20;
            result.ReturnAirBypass.BypassCfmPercent = 20;
            // Missing supply, return and dirty filter pressures become 0, and VAVSP is set to 0
            // outright.
            result.StaticPressure.SupplySP = mdi.SupplyStaticPressureExternal ?? 0;
            result.StaticPressure.RASP = mdi.ReturnStaticPressureExternal ?? 0;
            result.StaticPressure.DirtyFiltSP = mdi.DirtyFilterStaticPressure ?? 0;
            result.StaticPressure.VAVSP = 0;
            result.ElectricHeat.LADb = 80;
            result.ElectricHeat.LADbCooling = 80;
            // Electric and gas heat both size on the mixed-air CFM, with LADb and LADbCooling set
            // to 80.
            result.ElectricHeat.HeatCFM = mdi.MixedAirCFM ?? 0;
            result.ElectricHeat.HeatStaging = 0;

            result.GasHeat.HeatCFM = mdi.MixedAirCFM ?? 0;
            result.GasHeat.LADbCooling = 80;
            result.GasHeat.LADb = 80;
            result.ElectricPreheat.LaDb = 40;
            result.Heatwheel.Alt = 0;

            result.ModulatingReheat.DesiredLeavingAirTemperature = 75;

            // Heat sizing is fixed to MechHeat for every object built here.
            result.HeatSizingType = HeatSizingType.MechHeat;

            return result;
        }

        /// <summary>
        /// gpm defaults to 106 and is passed twice to ClWaterTempTypeModel, so CreateChiller() uses
        /// 106 for both. The local named coolingRa goes into the TemperatureTypeModel that becomes
        /// OutsideAir, not into the CoolingRa property, which keeps the constructor's blank
        /// instance. Since the result comes from Create, only OutsideAir, ClWaterTemp and
        /// ClCompressorTank differ from the constructor defaults.
        /// </summary>
        public static UnitConditions CreateChiller(double gpm = 106)
        {
            var outsideAir = new BulbTypeModel(95, 75);
            var coolingRa = new BulbTypeModel(10, 9);
            var airTemp = new TemperatureTypeModel((124), coolingRa, (124), outsideAir);

            // The water temperature defaults use ethylene glycol.
            var clWaterTemp = new ClWaterTempTypeModel(54, 44, QUANOTO.Platform.Domain.Enum.FluidType.EthyleneGlycol_Water, 0, gpm, gpm, 40);
            var clCompressorTank = new ClCompressorTankTypeModel(44, 80, 2000, "");

            return UnitConditions.Create(airTemp, clWaterTemp, clCompressorTank);
        }
    }
}
