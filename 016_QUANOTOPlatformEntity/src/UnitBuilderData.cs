/*
 * Holds the lookup data used to build a unit: system models, reheat, cabinet loss, heat exchanger
 * resistance, chilled water, waterside economizer, dampers, filters, fan energy index, heaters and
 * heating coils for main and preheat, energy recovery, air mixer, sound attenuators and piping
 * packages. Every member is required and init-only, so all of them must be given in one object
 * initializer and none can be reassigned afterward.
 */
using QUANOTO.Platform.Domain;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUANOTO.Platform.Entity
{
    internal sealed class UnitBuilderData
    {
        internal required List<ModelDx> Systems { get; init; }
        internal required List<ModelDxAirHandler> SystemsAh { get; init; }
        internal required List<ModelDxCondensingUnit> SystemsCu { get; init; }
        internal required ModelReheat Reheat { get; init; }
        internal required CabinetTemperatureLoss CabinetTemperatureLoss { get; init; }
        internal required HeatExchangerResistance HeatExchangerResistance { get; init; }
        internal required HeatExchangerResistanceCorrection HeatExchangerResistanceCorrection { get; init; }
        internal required ModelChilledWater ChilledWater { get; init; }
        internal required ModelWatersideEconomizer WatersideEconomizer { get; init; }
        internal required List<OpeningDamperMatrix> OpeningDamperMatrices { get; init; }
        internal required List<FilterDefinition> Filters { get; init; }
        internal required FanEnergyIndexDefinition Fei { get; init; }
        /// <summary>
        /// Main and preheat heater selection masters are kept in separate lists, and the heating
        /// coil masters below are split the same way.
        /// </summary>
        internal required List<HeaterSelectionMaster> HeaterMasters_Main { get; init; }
        internal required List<HeaterSelectionMaster> HeaterMasters_Preheat { get; init; }
        internal required HeaterDirectFireRecirculatingLimits HeaterDirectFireLimits { get; init; }
        internal required HeatingCoilSelectionMaster HeatingCoilMaster_Main { get; init; }
        internal required HeatingCoilSelectionMaster HeatingCoilMaster_Preheat { get; init; }
        internal required EnergyRecoveryDefinition EnergyRecovery { get; init; }
        internal required AirMixerDefinition AirMixer { get; init; }
        internal required List<SoundAttenuatorDefinition> SoundAttenuators { get; init; }
        internal required List<PipingPackageDefinition> PipingPackages { get; init; }

        // Readonly Group

        internal required FrozenDictionary<ConstantName, double> Constants { get; init; }
        /// <summary>
        /// These four validation sets and the constants dictionary above are read-only, so entries
        /// cannot be added or removed after construction, unlike the List members.
        /// </summary>
        internal required ReadOnlyCollection<ValidationDefinition> ValidationsPreFs1 { get; init; }
        internal required ReadOnlyCollection<ValidationDefinition> ValidationsPostFs1 { get; init; }
        internal required ReadOnlyCollection<ValidationDefinition> ValidationsPreFs2 { get; init; }
        internal required ReadOnlyCollection<ValidationDefinition> ValidationsPostFs2 { get; init; }
        internal required bool SkipReheatValidation { get; init;  }
    }
}
