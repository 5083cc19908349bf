/*
 * Holds one unit's air-stream temperatures, static pressures, bypasses, water settings and
 * heating/cooling option objects, and offers several static factories that each fill a different
 * subset of them. The constructor always creates a VariableCapacityCompressor. Every other member
 * stays null or zero unless a factory or caller sets it. The SystemProperties-based factories
 * first run CalculationEngine.GetUnitDefaults on the given object. They then build every option
 * object with zero or empty placeholders through the long positional Create overload and overwrite
 * most of those placeholders with values from sp.RLCond. Create(SystemProperties) and CreateRZ
 * differ only in the circuit type given to the hot water heat object.
 */
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.SystemPerformance;
using System;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class UnitConditions
    {
        /// <summary>
        /// Mixed-air state. The SystemProperties factories fill its CFM and its cooling and heating
        /// bulbs from sp.RLCond (iCFM, nMADB, nMAWB, nHeatMaDB, nHeatMaWB).
        /// </summary>
        public Temperature MixedAir { get; set; }
        /// <summary>
        /// Outside-air state. The SystemProperties factories replace its default CFM with
        /// sp.RLCond.iRedOACFM and fill its bulbs from the outside-air design values.
        /// </summary>
        public Temperature OutsideAir { get; set; }
        public Temperature ReturnAir { get; set; }
        /// <summary>
        /// The long positional Create overload stores its exhaustAir argument here. In the
        /// SystemProperties factories this is the only Temperature whose CFM is not overwritten, so
        /// it keeps sp.ud.lEvapDefaultCFM.
        /// </summary>
        public Temperature EnteringAir { get; set; }
        /// <summary>
        /// No factory in this class assigns Altitude, so it is 0 unless a caller sets it.
        /// </summary>
        public Int32 Altitude { get; set; }
        /// <summary>
        /// The SystemProperties factories copy these three pressures from nSupplySP, nReturnSP and
        /// nDirtSp after a round trip through Decimal.
        /// </summary>
        public Double SupplyStaticPressure { get; set; }
        public Double RaEaStaticPressure { get; set; }
        public Double DirtyFilterStaticPressure { get; set; }
        public Double VavSpMin { get; set; }
        /// <summary>
        /// Each bypass carries a BypassCfmPercent, filled from nReturnBypass and nEvapBypass
        /// respectively. The parameterless Create leaves both null.
        /// </summary>
        public AirBypass ReturnAirBypass { get; set; }
        public AirBypass MixedAirBypass { get; set; }
        public WaterCooledCondenser WaterCooledCondenser { get; set; }
        public WaterSourceHeatPump WaterSourceHeatPump { get; set; }
        public DxAirHandler DxAirHandler { get; set; }
        public ChilledWaterCoil ChilledWaterCoil { get; set; }
        public ExhaustFan ExhaustFan { get; set; }
        public Heatwheel Heatwheel { get; set; }
        public HeatSizingType HeatSizingType { get; set; }
        public HotWaterPreheat HotWaterPreheat { get; set; }
        public ElectricPreheat ElectricPreheat { get; set; }
        public SteamPreheat SteamPreheat { get; set; }
        public AirSourceHeatPump AirSourceHeatPump { get; set; }
        public GasHeat GasHeat { get; set; }
        public ElectricHeat ElectricHeat { get; set; }
        public SteamHeat SteamHeat { get; set; }
        public HotWaterHeat HotWaterHeat { get; set; }
        /// <summary>
        /// This is the only option object created by the constructor itself, so it is non-null on
        /// every instance any factory here returns.
        /// </summary>
        public VariableCapacityCompressor VariableCapacityCompressor { get; set; }
        public ModulatingReheat ModulatingReheat { get; set; }
        /// <summary>
        /// The SystemProperties factories build these with empty Conditions and read no value from
        /// sp into them.
        /// </summary>
        public UnitCondition HasOneHundredPercentReturnAir { get; set; }
        public UnitCondition HasReturnFan { get; set; }

        /// <summary>
        /// Only the three-argument Create overload sets these two. Every other factory leaves them
        /// null.
        /// </summary>
        public ClWaterTemp ClWaterTemp { get; set; }
        public ClCompressorTank ClCompressorTank { get; set; }
        /// <summary>
        /// Only the nine-argument Create overload sets CoolingRa, HeatingRa, Condenser,
        /// WatersideEconomizer and MixedAirPartLoad.
        /// </summary>
        public Temperature CoolingRa { get; set; }
        public Temperature HeatingRa { get; set; }
        public Model.MdWTMSeason Condenser { get; set; }
        public Model.MdWTMSeason WatersideEconomizer { get; set; }
        public Temperature MixedAirPartLoad { get; set; }
        /// <summary>
        /// A public field starting false. None of the factories here change it.
        /// </summary>
        public bool Edit = false;
        /// <summary>
        /// Object initializers in the factories run after this constructor, and none of them
        /// replace VariableCapacityCompressor, so the instance created here survives.
        /// </summary>
        public UnitConditions()
        {
            VariableCapacityCompressor = new VariableCapacityCompressor();

        }
        /// <summary>
        /// Returns an instance with all four Temperature objects and the water, heating, heatwheel,
        /// exhaust fan and reheat objects newly constructed, so callers can set their nested
        /// members straight away. The two bypasses, the two UnitCondition flags, ClWaterTemp,
        /// ClCompressorTank and the part-load members are not created and stay null.
        /// </summary>
        public static UnitConditions Create()
        {
            return new UnitConditions
            {
                MixedAir = new Temperature(),
                ReturnAir = new Temperature(),
                OutsideAir = new Temperature(),
                EnteringAir = new Temperature(),
                WaterCooledCondenser = new WaterCooledCondenser(),
                WaterSourceHeatPump = new WaterSourceHeatPump(),
                DxAirHandler = new DxAirHandler(),
                ChilledWaterCoil = new ChilledWaterCoil(),
                ExhaustFan = new ExhaustFan(),
                Heatwheel = new Heatwheel(),
                HotWaterHeat = new HotWaterHeat(),
                HotWaterPreheat = new HotWaterPreheat(),
                ElectricHeat = new ElectricHeat(),
                ElectricPreheat = new ElectricPreheat(),
                SteamHeat = new SteamHeat(),
                SteamPreheat = new SteamPreheat(),
                AirSourceHeatPump = new AirSourceHeatPump(),
                GasHeat = new GasHeat(),
                ModulatingReheat = new ModulatingReheat()
             };
        }

        /// <summary>
        /// Sets only the pressures, fluid type, cooling and heating return air, part-load mixed air
        /// and the two season objects. Every other air and option object except
        /// VariableCapacityCompressor stays null, so dereferencing MixedAir or any heating object
        /// on this result throws until a caller sets it.
        /// </summary>
        public static UnitConditions Create(Double supplyStp, Double raStp, Double dfStp, WaterType fluidType, Temperature coolingRa, Temperature heatingRa, Temperature mixedAirPartLoad, Model.MdWTMSeason condenser, Model.MdWTMSeason waterside)
        {
            return new UnitConditions
            {
                SupplyStaticPressure = supplyStp,
                RaEaStaticPressure = raStp,
                DirtyFilterStaticPressure = dfStp,
                FluidType = fluidType,
                CoolingRa = coolingRa,
                HeatingRa = heatingRa,
                MixedAirPartLoad = mixedAirPartLoad,
                Condenser = condenser,
                WatersideEconomizer = waterside
            };
        }
        /// <summary>
        /// Only the nine-argument Create overload writes this. The other factories leave the enum's
        /// default value.
        /// </summary>
        public WaterType FluidType { get; set; }

        /// <summary>
        /// Sets outside air and the two Cl objects. Apart from the constructor's
        /// VariableCapacityCompressor, everything else keeps its default.
        /// </summary>
        public static UnitConditions Create(Temperature outsideAir, ClWaterTemp clWaterTemp, ClCompressorTank clCompressorTank)
        {
            UnitConditions c = new UnitConditions();
            c.OutsideAir = outsideAir;
            c.ClWaterTemp = clWaterTemp;
            c.ClCompressorTank = clCompressorTank;
            return c;
        }

        /// <summary>
        /// Assigns each argument to its member one to one and sets nothing else. Altitude,
        /// FluidType and the Cl and part-load members keep their defaults. The SystemProperties
        /// factories use this overload so that every option object exists before they write into
        /// its nested members.
        /// </summary>
        public static UnitConditions Create(Temperature mixedAir, Temperature outsideAir, Temperature returnAir, Temperature exhaustAir, Double supplyStaticPressure, Double raEaStaticPressure, Double dirtyFilterStaticPressure, Double vavSpMin, AirBypass raBypass, AirBypass maBypass, WaterCooledCondenser wcCondenser, WaterSourceHeatPump wsHeatPump, DxAirHandler dxAirHandler, ChilledWaterCoil chilledWaterCoil, ExhaustFan exhaustFan, Heatwheel heatwheel, HeatSizingType heatSizingType, HotWaterPreheat hotWaterPreheat, ElectricPreheat electricPreheat, SteamPreheat steamPreheat, AirSourceHeatPump airSourceHeatPump, GasHeat gasHeat, ElectricHeat electricHeat, SteamHeat steamHeat, HotWaterHeat hotWaterHeat, ModulatingReheat modulatingReheat, UnitCondition oneHundredPercentRa, UnitCondition HasReturnFan)
        {
            UnitConditions c = new UnitConditions();
            c.MixedAir = mixedAir;
            c.OutsideAir = outsideAir;
            c.ReturnAir = returnAir;
            // The exhaustAir argument is stored as EnteringAir.
            c.EnteringAir = exhaustAir;
            c.SupplyStaticPressure = supplyStaticPressure;
            c.RaEaStaticPressure = raEaStaticPressure;
            c.DirtyFilterStaticPressure = dirtyFilterStaticPressure;
            c.VavSpMin = vavSpMin;
            c.ReturnAirBypass = raBypass;
            c.MixedAirBypass = maBypass;
            c.WaterCooledCondenser = wcCondenser;
            c.WaterSourceHeatPump = wsHeatPump;
            c.DxAirHandler = dxAirHandler;
            c.ChilledWaterCoil = chilledWaterCoil;
            c.ExhaustFan = exhaustFan;
            c.Heatwheel = heatwheel;
            c.HeatSizingType = heatSizingType;
            c.HotWaterPreheat = hotWaterPreheat;
            c.ElectricPreheat = electricPreheat;
            c.SteamPreheat = steamPreheat;
            c.AirSourceHeatPump = airSourceHeatPump;
            c.GasHeat = gasHeat;
            c.ElectricHeat = electricHeat;
            c.SteamHeat = steamHeat;
            c.HotWaterHeat = hotWaterHeat;
            c.ModulatingReheat = modulatingReheat;
            c.HasOneHundredPercentReturnAir = oneHundredPercentRa;
            c.HasReturnFan = HasReturnFan;
            return c;
        }

        /// <summary>
        /// Builds a populated instance from a SystemProperties object in two phases. First it
        /// creates every member with zero or empty placeholders and passes them to the positional
        /// Create overload. Then it overwrites those values from sp.RLCond. The second phase
        /// dereferences nested members such as WaterTemperatureManagement and CoolingBulbs, so
        /// every placeholder must be a real object or those writes throw.
        /// </summary>
        public static UnitConditions Create(SystemProperties sp)
        {
            // GetUnitDefaults runs on sp before sp.ud is read on the next lines, so
            // lEvapDefaultCFM is taken from the state that call leaves behind.
            CalculationEngine ce = new CalculationEngine();
            ce.GetUnitDefaults(sp);
            // This CFM seeds all four temperatures, and three of them are overwritten later. For
            // example, with lEvapDefaultCFM 4000 and RLCond.iCFM 3500, MixedAir.Cfm ends at 3500
            // while EnteringAir.Cfm stays 4000.
            int cfm = sp.ud.lEvapDefaultCFM;
            // Cooling and heating bulbs start at 0 and are replaced below from sp.RLCond for
            // mixed, return and outside air.
            Temperature mixedAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Temperature returnAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Temperature outsideAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Temperature exhaustAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Double supplyStaticPressure = 0;
            Double raEaStaticPressure = 0;
            Double dirtyFilterStaticPressure = 0;
            Double vavSpMin = 0;
            AirBypass raBypass = AirBypass.Create(0.0, new Conditions());
            AirBypass maBypass = AirBypass.Create(0.0, new Conditions());
            // The condenser's fluid temperature and flow are passed in here and written again
            // after construction, with glycol forced to 0 in the second step.
            WaterCooledCondenser wcCondenser = WaterCooledCondenser.Create(WaterTemperatureManagement.Create(0, sp.RLCond.nFLTemp, sp.RLCond.nFLGPM, 0), new Conditions());
            WaterSourceHeatPump wsHeatPump = WaterSourceHeatPump.Create(WaterTemperatureManagement.Create(0, 0, 0, 0), 0, 0, 0, new Conditions());
            DxAirHandler dxAirHandler = DxAirHandler.Create(0, new Conditions());
            // A placeholder coil with zeroed water settings and CircuitType.Full. Its fluid
            // temperature, glycol and flow are filled in after construction.
            ChilledWaterCoil chilledWaterCoil = ChilledWaterCoil.Create(WaterTemperatureManagement.Create(0, 0, 0, 0), 0, 0, CircuitType.Full, new Conditions());
            ExhaustFan exhaustFan = ExhaustFan.Create(ExhaustFanSizingType.RACFM, new Conditions());
            Heatwheel heatwheel = Heatwheel.Create(0, "", 0, "", new Conditions(), "", "", "", false);
            HeatSizingType heatSizingType = HeatSizingType.Auxiliary;
            HotWaterPreheat hotWaterPreheat = HotWaterPreheat.Create(HeatQtyType.A, WaterTemperatureManagement.Create(0, 0, 0, 0), new Conditions());
            ElectricPreheat electricPreheat = ElectricPreheat.Create(0, 0, 0, false, new Conditions());
            SteamPreheat steamPreheat = SteamPreheat.Create(HeatQtyType.A, 0, new Conditions());
            AirSourceHeatPump airSourceHeatPump = AirSourceHeatPump.Create(0, new Conditions());
            GasHeat gasHeat = GasHeat.Create(0, 0, new Conditions());
            ElectricHeat electricHeat = ElectricHeat.Create(0, 0, 1, new Conditions());
            SteamHeat steamHeat = SteamHeat.Create(WaterTemperatureManagement.Create(0, 0, 0, 0), 0, 0, HeatQtyType.A, CircuitType.P, new Conditions());
            // Hot water heat starts with CircuitType.P here. CreateRZ passes CircuitType.Full
            // instead, and that is the only difference between the two factories.
            HotWaterHeat hotWaterHeat = HotWaterHeat.Create(0, WaterTemperatureManagement.Create(0, 0, 0, 0), HeatQtyType.A, CircuitType.P, new Conditions());
            ModulatingReheat modulatingReheat = ModulatingReheat.Create(0.0, new Conditions());
            UnitCondition oneHundredPercentRa = UnitCondition.CreateUnitCondition(new Conditions());
            UnitCondition HasReturnFan = UnitCondition.CreateUnitCondition(new Conditions());

            // Everything below mutates members of rc, so each placeholder above must exist before
            // this point.
            UnitConditions rc = UnitConditions.Create(mixedAir, outsideAir, returnAir, exhaustAir, supplyStaticPressure, raEaStaticPressure, dirtyFilterStaticPressure, vavSpMin, raBypass, maBypass, wcCondenser, wsHeatPump, dxAirHandler, chilledWaterCoil, exhaustFan, heatwheel, heatSizingType, hotWaterPreheat, electricPreheat, steamPreheat, airSourceHeatPump, gasHeat, electricHeat, steamHeat, hotWaterHeat, modulatingReheat, oneHundredPercentRa, HasReturnFan);

            // Outside air uses sp.RLCond.iRedOACFM rather than the default CFM, and it takes
            // separate cooling and heating design bulbs.
            rc.OutsideAir.Cfm = sp.RLCond.iRedOACFM;
            rc.OutsideAir.CoolingBulbs.DryBulb = sp.RLCond.nOADB;
            rc.OutsideAir.CoolingBulbs.WetBulb = sp.RLCond.nOAWB;
            rc.OutsideAir.HeatingBulbs.DryBulb = sp.RLCond.nHeatOaDB;
            rc.OutsideAir.HeatingBulbs.WetBulb = sp.RLCond.nHeatOaWB;

            // Condenser water takes the fluid temperature and flow from sp.RLCond, with glycol set
            // to 0.
            rc.WaterCooledCondenser.WaterTemperatureManagement.FluidTemp = sp.RLCond.nFLTemp;
            rc.WaterCooledCondenser.WaterTemperatureManagement.GlycolPercent = 0.0;
            rc.WaterCooledCondenser.WaterTemperatureManagement.Gpm = sp.RLCond.nFLGPM;

            // The chilled water coil gets a fixed 44.0 fluid temperature and no glycol, but its
            // flow is the condenser value nFLGPM.
            rc.ChilledWaterCoil.WaterTemperatureManagement.FluidTemp = 44.0;
            rc.ChilledWaterCoil.WaterTemperatureManagement.GlycolPercent = 0.0;
            rc.ChilledWaterCoil.WaterTemperatureManagement.Gpm = sp.RLCond.nFLGPM;

            // The water-source heat pump also gets 44.0 with zero glycol, and its flow is left at
            // 0.
            rc.WaterSourceHeatPump.WaterTemperatureManagement.FluidTemp = 44.0;
            rc.WaterSourceHeatPump.WaterTemperatureManagement.GlycolPercent = 0.0;
            rc.WaterSourceHeatPump.WaterTemperatureManagement.Gpm = 0.0;

            // Hot water heat and preheat, and steam heat and preheat, each read their own heat or
            // preheat fields from sp.RLCond.
            rc.HotWaterHeat.WaterTemperatureManagement.FluidTemp = sp.RLCond.nHeatFLTemp;
            rc.HotWaterHeat.WaterTemperatureManagement.Gpm = sp.RLCond.nHeatGpm;

            rc.SteamHeat.Pressure = sp.RLCond.nHeatPSIG;
            rc.SteamPreheat.Pressure = sp.RLCond.nPreHeatPSIG;

            rc.HotWaterPreheat.WaterTemperatureManagement.FluidTemp = sp.RLCond.nPreHeatFLTemp;
            rc.HotWaterPreheat.WaterTemperatureManagement.Gpm = sp.RLCond.nPreHeatGPM;

            rc.HotWaterHeat.WaterTemperatureManagement.FluidTemp = sp.RLCond.nHeatFLTemp;
            rc.HotWaterHeat.WaterTemperatureManagement.Gpm = sp.RLCond.nHeatGpm;

            // Mixed and return air take their CFM and design bulbs from sp.RLCond, replacing the
            // default CFM set above.
            rc.MixedAir.Cfm = sp.RLCond.iCFM;
            rc.MixedAir.CoolingBulbs.DryBulb = sp.RLCond.nMADB;
            rc.MixedAir.CoolingBulbs.WetBulb = sp.RLCond.nMAWB;
            rc.MixedAir.HeatingBulbs.DryBulb = sp.RLCond.nHeatMaDB;
            rc.MixedAir.HeatingBulbs.WetBulb = sp.RLCond.nHeatMaWB;

            rc.ReturnAir.Cfm = sp.RLCond.iRACfm;
            rc.ReturnAir.CoolingBulbs.DryBulb = sp.RLCond.nRADB;
            rc.ReturnAir.CoolingBulbs.WetBulb = sp.RLCond.nRAWB;
            rc.ReturnAir.HeatingBulbs.DryBulb = sp.RLCond.nHeatRaDB;
            rc.ReturnAir.HeatingBulbs.WetBulb = sp.RLCond.nHeatRaWB;

            // Each static pressure passes through System.Decimal before being stored as double.
            // For a floating-point source, the Decimal constructor throws OverflowException on
            // NaN, infinity or values outside decimal's range.
            rc.SupplyStaticPressure = (double)new Decimal(sp.RLCond.nSupplySP);
            rc.RaEaStaticPressure = (double)new Decimal(sp.RLCond.nReturnSP);
            rc.DirtyFilterStaticPressure = (double)new Decimal(sp.RLCond.nDirtSp);
            rc.VavSpMin = (double)new Decimal(sp.RLCond.nMinVAVSP);

            // The bypass percentages go into the two bypass placeholders created with 0.0.
            rc.ReturnAirBypass.BypassCfmPercent = sp.RLCond.nReturnBypass;
            rc.MixedAirBypass.BypassCfmPercent = sp.RLCond.nEvapBypass;

            // Electric heat takes its leaving-air dry bulb, heat CFM and staging value from
            // sp.RLCond.
            rc.ElectricHeat.LaDb = sp.RLCond.nHeatInLADB;
            rc.ElectricHeat.HeatCfm = sp.RLCond.iHeatMinCFMVAV;
            rc.ElectricHeat.heatstaging = sp.RLCond.iOptHeatSizing;

			// Gas heat shares the same heat CFM as electric heat, sp.RLCond.iHeatMinCFMVAV.
			rc.GasHeat.HeatCfm = sp.RLCond.iHeatMinCFMVAV;
			// The gas heat leaving-air dry bulb is fixed at 80 and not read from sp.
			rc.GasHeat.LaDb = 80;

            // The electric preheat leaving-air dry bulb comes from nPreHeatLVTemp.
            rc.ElectricPreheat.LaDb = sp.RLCond.nPreHeatLVTemp;

            // Heatwheel Alt is set to 0 regardless of sp.
            rc.Heatwheel.Alt = 0;
            rc.EnteringAir.HeatingBulbs.DryBulb = 60;
            rc.EnteringAir.HeatingBulbs.DryBulb = 45;

            // The reheat target from nReheatTemp is the last value taken from sp before the
            // instance is returned.
            rc.ModulatingReheat.DesiredLeavingAirTemperature = sp.RLCond.nReheatTemp;
            return rc;
        }

        /// <summary>
        /// Follows the same two-phase build as Create(SystemProperties), with the same placeholders
        /// and the same values copied from sp.RLCond. Only the hot water heat object is created
        /// with CircuitType.Full instead of CircuitType.P.
        /// </summary>
        public static UnitConditions CreateRZ(SystemProperties sp)
        {
            // As in Create, GetUnitDefaults runs before sp.ud.lEvapDefaultCFM is read.
            CalculationEngine ce = new CalculationEngine();
            ce.GetUnitDefaults(sp);
            int cfm = sp.ud.lEvapDefaultCFM;
            Temperature mixedAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Temperature returnAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Temperature outsideAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Temperature exhaustAir = Temperature.Create(cfm, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions());
            Double supplyStaticPressure = 0;
            Double raEaStaticPressure = 0;
            Double dirtyFilterStaticPressure = 0;
            Double vavSpMin = 0;
            AirBypass raBypass = AirBypass.Create(0.0, new Conditions());
            AirBypass maBypass = AirBypass.Create(0.0, new Conditions());
            WaterCooledCondenser wcCondenser = WaterCooledCondenser.Create(WaterTemperatureManagement.Create(0, sp.RLCond.nFLTemp, sp.RLCond.nFLGPM, 0), new Conditions());
            WaterSourceHeatPump wsHeatPump = WaterSourceHeatPump.Create(WaterTemperatureManagement.Create(0, 0, 0, 0), 0, 0, 0, new Conditions());
            DxAirHandler dxAirHandler = DxAirHandler.Create(0, new Conditions());
            ChilledWaterCoil chilledWaterCoil = ChilledWaterCoil.Create(WaterTemperatureManagement.Create(0, 0, 0, 0), 0, 0, CircuitType.Full, new Conditions());
            ExhaustFan exhaustFan = ExhaustFan.Create(ExhaustFanSizingType.RACFM, new Conditions());
            Heatwheel heatwheel = Heatwheel.Create(0, "", 0, "", new Conditions(), "", "", "", false);
            HeatSizingType heatSizingType = HeatSizingType.Auxiliary;
            HotWaterPreheat hotWaterPreheat = HotWaterPreheat.Create(HeatQtyType.A, WaterTemperatureManagement.Create(0, 0, 0, 0), new Conditions());
            ElectricPreheat electricPreheat = ElectricPreheat.Create(0, 0, 0, false, new Conditions());
            SteamPreheat steamPreheat = SteamPreheat.Create(HeatQtyType.A, 0, new Conditions());
            AirSourceHeatPump airSourceHeatPump = AirSourceHeatPump.Create(0, new Conditions());
            GasHeat gasHeat = GasHeat.Create(0, 0, new Conditions());
            ElectricHeat electricHeat = ElectricHeat.Create(0, 0, 1, new Conditions());
            SteamHeat steamHeat = SteamHeat.Create(WaterTemperatureManagement.Create(0, 0, 0, 0), 0, 0, HeatQtyType.A, CircuitType.P, new Conditions());
            // CircuitType.Full here, where Create(SystemProperties) passes CircuitType.P.
            HotWaterHeat hotWaterHeat = HotWaterHeat.Create(0, WaterTemperatureManagement.Create(0, 0, 0, 0), HeatQtyType.A, CircuitType.Full, new Conditions());
            ModulatingReheat modulatingReheat = ModulatingReheat.Create(0.0, new Conditions());
            UnitCondition oneHundredPercentRa = UnitCondition.CreateUnitCondition(new Conditions());
            UnitCondition HasReturnFan = UnitCondition.CreateUnitCondition(new Conditions());

            // The positional overload stores these placeholders so the assignments below can write
            // into their nested members.
            UnitConditions rc = UnitConditions.Create(mixedAir, outsideAir, returnAir, exhaustAir, supplyStaticPressure, raEaStaticPressure, dirtyFilterStaticPressure, vavSpMin, raBypass, maBypass, wcCondenser, wsHeatPump, dxAirHandler, chilledWaterCoil, exhaustFan, heatwheel, heatSizingType, hotWaterPreheat, electricPreheat, steamPreheat, airSourceHeatPump, gasHeat, electricHeat, steamHeat, hotWaterHeat, modulatingReheat, oneHundredPercentRa, HasReturnFan);

            // From here on the assignments are the same as in Create(SystemProperties), so a
            // change to one factory's defaults has to be repeated in the other to keep them in
            // step.
            rc.OutsideAir.Cfm = sp.RLCond.iRedOACFM;
            rc.OutsideAir.CoolingBulbs.DryBulb = sp.RLCond.nOADB;
            rc.OutsideAir.CoolingBulbs.WetBulb = sp.RLCond.nOAWB;
            rc.OutsideAir.HeatingBulbs.DryBulb = sp.RLCond.nHeatOaDB;
            rc.OutsideAir.HeatingBulbs.WetBulb = sp.RLCond.nHeatOaWB;

            rc.WaterCooledCondenser.WaterTemperatureManagement.FluidTemp = sp.RLCond.nFLTemp;
            rc.WaterCooledCondenser.WaterTemperatureManagement.GlycolPercent = 0.0;
            rc.WaterCooledCondenser.WaterTemperatureManagement.Gpm = sp.RLCond.nFLGPM;

            // Chilled water again gets a fixed 44.0 with no glycol and the condenser flow nFLGPM.
            rc.ChilledWaterCoil.WaterTemperatureManagement.FluidTemp = 44.0;
            rc.ChilledWaterCoil.WaterTemperatureManagement.GlycolPercent = 0.0;
            rc.ChilledWaterCoil.WaterTemperatureManagement.Gpm = sp.RLCond.nFLGPM;

            rc.WaterSourceHeatPump.WaterTemperatureManagement.FluidTemp = 44.0;
            rc.WaterSourceHeatPump.WaterTemperatureManagement.GlycolPercent = 0.0;
            rc.WaterSourceHeatPump.WaterTemperatureManagement.Gpm = 0.0;

            rc.HotWaterHeat.WaterTemperatureManagement.FluidTemp = sp.RLCond.nHeatFLTemp;
            rc.HotWaterHeat.WaterTemperatureManagement.Gpm = sp.RLCond.nHeatGpm;

            rc.SteamHeat.Pressure = sp.RLCond.nHeatPSIG;
            rc.SteamPreheat.Pressure = sp.RLCond.nPreHeatPSIG;

            rc.HotWaterPreheat.WaterTemperatureManagement.FluidTemp = sp.RLCond.nPreHeatFLTemp;
            rc.HotWaterPreheat.WaterTemperatureManagement.Gpm = sp.RLCond.nPreHeatGPM;

            rc.HotWaterHeat.WaterTemperatureManagement.FluidTemp = sp.RLCond.nHeatFLTemp;
            rc.HotWaterHeat.WaterTemperatureManagement.Gpm = sp.RLCond.nHeatGpm;

            rc.MixedAir.Cfm = sp.RLCond.iCFM;
            rc.MixedAir.CoolingBulbs.DryBulb = sp.RLCond.nMADB;
            rc.MixedAir.CoolingBulbs.WetBulb = sp.RLCond.nMAWB;
            rc.MixedAir.HeatingBulbs.DryBulb = sp.RLCond.nHeatMaDB;
            rc.MixedAir.HeatingBulbs.WetBulb = sp.RLCond.nHeatMaWB;

            rc.ReturnAir.Cfm = sp.RLCond.iRACfm;
            rc.ReturnAir.CoolingBulbs.DryBulb = sp.RLCond.nRADB;
            rc.ReturnAir.CoolingBulbs.WetBulb = sp.RLCond.nRAWB;
            rc.ReturnAir.HeatingBulbs.DryBulb = sp.RLCond.nHeatRaDB;
            rc.ReturnAir.HeatingBulbs.WetBulb = sp.RLCond.nHeatRaWB;

            // The pressures pass through Decimal, with the same OverflowException cases as in
            // Create.
            rc.SupplyStaticPressure = (double)new Decimal(sp.RLCond.nSupplySP);
            rc.RaEaStaticPressure = (double)new Decimal(sp.RLCond.nReturnSP);
            rc.DirtyFilterStaticPressure = (double)new Decimal(sp.RLCond.nDirtSp);
            rc.VavSpMin = (double)new Decimal(sp.RLCond.nMinVAVSP);

            rc.ReturnAirBypass.BypassCfmPercent = sp.RLCond.nReturnBypass;
            rc.MixedAirBypass.BypassCfmPercent = sp.RLCond.nEvapBypass;

            rc.ElectricHeat.LaDb = sp.RLCond.nHeatInLADB;
            rc.ElectricHeat.HeatCfm = sp.RLCond.iHeatMinCFMVAV;
            rc.ElectricHeat.heatstaging = sp.RLCond.iOptHeatSizing;

			rc.GasHeat.HeatCfm = sp.RLCond.iHeatMinCFMVAV;
			// The gas heat leaving-air dry bulb is fixed at 80 here as well.
			rc.GasHeat.LaDb = 80;

            rc.ElectricPreheat.LaDb = sp.RLCond.nPreHeatLVTemp;

            rc.Heatwheel.Alt = 0;
            rc.EnteringAir.HeatingBulbs.DryBulb = 60;
            rc.EnteringAir.HeatingBulbs.DryBulb = 45;

            // The reheat target comes from nReheatTemp, as in Create.
            rc.ModulatingReheat.DesiredLeavingAirTemperature = sp.RLCond.nReheatTemp;
            return rc;
        }
    }
}
