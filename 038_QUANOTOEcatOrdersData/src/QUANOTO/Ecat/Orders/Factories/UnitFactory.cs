using System.Linq;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Orders.Factories
{
    /// <summary>
    /// Builds the order layer's units: their option values through the feature-master repositories,
    /// and default design conditions whose sections carry the unit-option rules of the options DAL
    /// (a section applies to a unit when its feature string meets the rule).
    /// </summary>
    public class UnitFactory : IUnitFactory
    {
        IUnitOptionsDal unitOptionsDal;
        IFeatureStringRepository fsRepository;
        IConditionRepository conditionRepository;

        protected UnitFactory() { }

        public static UnitFactory Create(IUnitOptionsDal unitOptionsDal, IFeatureStringRepository fsRepository, IConditionRepository conditionRepository)
        {
            return new UnitFactory
            {
                unitOptionsDal = unitOptionsDal,
                fsRepository = fsRepository,
                conditionRepository = conditionRepository
            };
        }

        public Unit CreateUnitFromFeatureString(string featureString)
        {
            Unit unit = Unit.CreateUnit(featureString, fsRepository, conditionRepository);
            unit.UnitConditions = CreateDefaultUnitConditions(unit.FsString, null);
            return unit;
        }

        /// <summary>
        /// A unit of the generation with each category at its first option.
        /// </summary>
        public Unit CreateDefaultUnitFromGen(string gen)
        {
            FeatureStringInfo info = new FeatureStringInfo(gen, fsRepository, conditionRepository);
            string featureString = gen + string.Concat(info.Categories.Skip(1).Select(c => c.Options.First().Option));
            return CreateUnitFromFeatureString(featureString);
        }

        /// <summary>
        /// A rooftop unit whose conditions come from the system properties when model defaults were
        /// applied to them, and are the plain defaults otherwise.
        /// </summary>
        public Unit CreateDefaultRZAUnit(FeatureString fs, SystemProperties sp, bool hasModelDefaults)
        {
            Unit unit = Unit.CreateUnit(fs.FullFeatureString, fsRepository, conditionRepository);
            unit.Sp = sp;
            unit.UnitConditions = hasModelDefaults ? UnitConditions.CreateRZ(sp) : CreateDefaultUnitConditions(fs, null);
            return unit;
        }

        /// <summary>
        /// With system properties, the conditions they hold (UnitConditions.Create(sp)); without,
        /// every section at zero under its unit-option rule.
        /// </summary>
        public UnitConditions CreateDefaultUnitConditions(FeatureString fs, SystemProperties sp)
        {
            if (sp != null)
            {
                return UnitConditions.Create(sp);
            }

            IUnitOptionsDal o = unitOptionsDal;
            return UnitConditions.Create(
                Temperature.Create(0, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions()),
                Temperature.Create(0, Bulbs.Create(0, 0), Bulbs.Create(0, 0), o.HasOutsideAir),
                Temperature.Create(0, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions()),
                Temperature.Create(0, Bulbs.Create(0, 0), Bulbs.Create(0, 0), new Conditions()),
                0, 0, 0, 0,
                AirBypass.Create(0.0, o.HasReturnAirBypass),
                AirBypass.Create(0.0, o.HasMixedAirBypass),
                WaterCooledCondenser.Create(WaterTemperatureManagement.Create(0, 0, 0), o.HasWaterCooledCondenser),
                WaterSourceHeatPump.Create(WaterTemperatureManagement.Create(0, 0, 0), 0, 0, 0, o.HasWaterSourceHeatPump),
                DxAirHandler.Create(0, o.HasDxAirHandler),
                ChilledWaterCoil.Create(WaterTemperatureManagement.Create(0, 0, 0), 0, 0, CircuitType.Full, o.HasChilledWaterCoil),
                ExhaustFan.Create(ExhaustFanSizingType.RACFM, o.HasExhaustFan),
                Heatwheel.Create(0, "", 0, "", o.HasHeatwheel, "", "", "", false),
                HeatSizingType.Auxiliary,
                HotWaterPreheat.Create(HeatQtyType.A, WaterTemperatureManagement.Create(0, 0, 0), o.HasHotWaterPreheat),
                ElectricPreheat.Create(0, 0, 0, false, o.HasElectricPreheat),
                SteamPreheat.Create(HeatQtyType.A, 0, o.HasSteamPreheat),
                AirSourceHeatPump.Create(0, o.HasAirSourceHeatPump),
                GasHeat.Create(0, 0, o.HasGasHeat),
                ElectricHeat.Create(0, 0, 1, o.HasElectricHeat),
                SteamHeat.Create(WaterTemperatureManagement.Create(0, 0, 0), 0, 0, HeatQtyType.A, CircuitType.P, o.HasSteamHeat),
                HotWaterHeat.Create(0, WaterTemperatureManagement.Create(0, 0, 0), HeatQtyType.A, CircuitType.P, o.HasHotWaterHeat),
                ModulatingReheat.Create(0.0, o.HasModulatingReHeat),
                UnitCondition.CreateUnitCondition(o.HasOneHundredPercentReturnAir),
                UnitCondition.CreateUnitCondition(o.HasReturnFan));
        }
    }
}
