/*
 * Builds each kind of module for one unit performance mode. A factory asks Mode.CreateModule for a
 * typed module with an ID, a module type and a display name, and joins its entering side to the
 * given upstream connection through ModuleUtility.ConnectTwoModules. It then tags the leaving
 * connection with an air-stream location and attaches equipment built from UnitBuilderData.
 * Choices follow Fs1's unit options and the operating condition Oc. Required data that is missing
 * raises platform exceptions. Every factory that takes upstream connections needs them to exist
 * first, so modules are built in airflow order.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Unit;
using System.Collections.Frozen;

namespace QUANOTO.Platform.Performance
{
    internal partial class ModuleService
    {
        // COMPRESSOR PACKAGES
        internal ModuleDxCondenserAc CreateCondensingUnitAirCooledModule()
        {
            // Builds the air-cooled condenser with ModuleID.InvalidID2 and no upstream link, since
            // a condenser takes no air from a prior module here. The DX package is chosen from the
            // current operating mode alone, not the full operating condition.
            ModuleDxCondenserAc md = Mode.CreateModule<ModuleDxCondenserAc>(ModuleID.InvalidID2, ModuleTypeEnum.UIPC_Condensor, "Air Cooled Condenser Package");

            md.Package = DxPackageSvc.CreateCondensingUnitAirCooled(Oc.OperatingMode);

            // save modoule for easy access
            Mode.ModuleDxCondenser = md;
            // Writing Mode.ModuleDxCondenser replaces any condenser saved earlier in this mode, so
            // after two calls only the newest module is reachable through that property.
            return md;
        }

        internal ModuleDxCondenserWc CreateCondensingUnitWaterCooledModule()
        {
            // Same steps as the air-cooled package. It also adds a piping package built from Fs1
            // and the unit's piping data with the condensing-unit pump scope.
            ModuleDxCondenserWc md = Mode.CreateModule<ModuleDxCondenserWc>(ModuleID.InvalidID2, ModuleTypeEnum.UIPC_Condensor, "Water Cooled Condenser Package");

            md.Package = DxPackageSvc.CreateCondensingUnitWaterCooled(Oc.OperatingMode);
            md.PipingPackage = PipingService.CreatePipingPackage(Fs1, Data.PipingPackages, PumpScopeEnum.CondensingUnit);

            // save modoule for easy access
            Mode.ModuleDxCondenser = md;
            return md;
        }

        // FILTERS
        internal ModuleFilter CreateOutsideAirFilterModule(ModuleConnection upstream, ModuleID id)
        {
            // get the first outside air filter
            FilterDefinition? filterData = Data.Filters.FirstOrDefault(f => f.IsOutsideAirFilter);
            // FirstOrDefault keeps the first definition flagged as an outside-air filter and
            // ignores later matches. With no match the call throws DataNullException before any
            // module is created.
            if (filterData is null)
            {
                throw new DataNullException(Fs1, "No filter data found for outside air filter module.");
            }

            ModuleFilter mod = Mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.Filter_Section, "Outside Air Filters");
            // The connection returned by ConnectTwoModules replaces the module's own entering
            // connection, tying it to the upstream one. Most factories below repeat this step with
            // their own entering side.
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;

            // create filter bank
            mod.PreFilterBank = new FilterBank(filterData);
            // The outside-air section fills only PreFilterBank; this method never assigns
            // MainFilterBank.
            return mod;
        }

        internal ModuleFilter CreateBlowThruFanFilterModule(ModuleConnection upstream, ModuleID id)
        {
            // determine which filters apply
            FilterDefinition? filterData1 = Data.Filters.FirstOrDefault(f => f.IsCoilPreFilter);
            // Both lookups scan the same filter list. The coil pre-filter or the coil main filter
            // may be missing, but not both.
            FilterDefinition? filterData2 = Data.Filters.FirstOrDefault(f => f.IsCoilFilter);
            // Throws only when neither definition exists. With one of them, the module is built
            // with just that bank.
            if (filterData1 is null && filterData2 is null)
            {
                throw new DataNullException(Fs1, "No filter data found for coil filter module.");
            }

            // Uses the same lookups, module type and leaving tag as CreateCoilFilterModule. The
            // two differ only in display name and exception text.
            ModuleFilter mod = Mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.Filter_Coil_Section, "Supply Air Blow Through Fan Filters");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Fan_Coil;

            // create filter bank(s)
            mod.PreFilterBank = filterData1 is not null ? new FilterBank(filterData1) : null;
            mod.MainFilterBank = filterData2 is not null ? new FilterBank(filterData2) : null;
            return mod;
        }

        internal ModuleFilter CreateCoilFilterModule(ModuleConnection upstream, ModuleID id)
        {
            // determine which filters apply
            FilterDefinition? filterData1 = Data.Filters.FirstOrDefault(f => f.IsCoilPreFilter);
            FilterDefinition? filterData2 = Data.Filters.FirstOrDefault(f => f.IsCoilFilter);
            // Reads the same IsCoilPreFilter and IsCoilFilter definitions as the blow-through
            // version. Both kinds of module built from one data set get the same filters.
            if (filterData1 is null && filterData2 is null)
            {
                throw new DataNullException(Fs1, "No pre or main filter data found for coil filter module.");
            }

            ModuleFilter mod = Mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.Filter_Coil_Section, "Coil Filters");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Fan_Coil;

            // create filter bank(s)
            mod.PreFilterBank = filterData1 is not null ? new FilterBank(filterData1) : null;
            mod.MainFilterBank = filterData2 is not null ? new FilterBank(filterData2) : null;
            return mod;
        }

        internal ModuleFilter CreateFinalFilterModule(ModuleConnection upstream, ModuleID id)
        {
            // determine which filters apply
            FilterDefinition? filterData1 = Data.Filters.FirstOrDefault(f => f.IsFinalPreFilter);
            // Final filters use their own IsFinalPreFilter and IsFinalFilter flags. They are
            // tagged Leaving_Unit_SAF rather than Leaving_Fan_Coil like the coil sections.
            FilterDefinition? filterData2 = Data.Filters.FirstOrDefault(f => f.IsFinalFilter);
            if (filterData1 is null && filterData2 is null)
            {
                throw new DataNullException(Fs1, "No filter data found for final filter module.");
            }

            ModuleFilter mod = Mode.CreateModule<ModuleFilter>(id, ModuleTypeEnum.Final_Filter_Section, "Final Filters");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;

            // create filter bank(s)
            mod.PreFilterBank = filterData1 is not null ? new FilterBank(filterData1) : null;
            // As in the coil sections, either bank may be null, but at least one is set after the
            // check above.
            mod.MainFilterBank = filterData2 is not null ? new FilterBank(filterData2) : null;
            return mod;
        }

        // AIR MIXER
        internal ModuleAirMixer CreateAirMixerModule(ModuleConnection upstream, ModuleID id)
        {
            // The air mixer is registered with type Other_Coil_Section. Its bank wraps
            // Data.AirMixer as given, with no null or empty check here.
            ModuleAirMixer mod = Mode.CreateModule<ModuleAirMixer>(id, ModuleTypeEnum.Other_Coil_Section, "Air Mixer");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            mod.AirMixerBank = new AirMixerBank(Data.AirMixer);
            return mod;
        }

        // SOUND ATTENUATOR
        internal ModuleSoundAttenuator CreateSoundAttenuatorModule(ModuleConnection upstream, ModuleID id)
        {
            // determine what we're applying the module to (name)
            string name = id switch
            {
                ModuleID.INVALID_BEFORE_FAN_SOUND_ATTENUATOR => "Sound Attenuator 1",
                ModuleID.INVALID_AFTER_FAN_SOUND_ATTENUATOR => "Sound Attenuator 2",
                ModuleID.SOUND_ATTENUATOR_AFTER_OUTSIDE_AIR => "Sound Attenuator After Outside Air",
                _ => throw new PlatformException(Fs1, $"Received invalid module ID ({id}) for sound attenuator module"),
            };

            // determine which sound attenuator to use (or use all sound attenuator devices)
            SoundAttenuatorDefinition saData = Data.SoundAttenuators.First();
            // The display name comes from the three accepted IDs before any data is read, and any
            // other ID throws. First() throws on an empty list, so at least one attenuator
            // definition must exist. With exactly two definitions, the choice depends on how many
            // attenuator modules the mode already holds. With any other count, every attenuator
            // module reuses the first definition.
            if (Data.SoundAttenuators.Count == 2)
            {
                // The count is taken before this module is created. For example, with one
                // Sound_Attenuator module already present, modCount is 1 and SoundAttenuators[1]
                // is used. With two present the call throws DataExcessException.
                int modCount = Mode.Modules.Count(m => m.Type == ModuleTypeEnum.Sound_Attenuator);
                if (modCount >= 2)
                {
                    throw new DataExcessException(Fs1, $"Unit already has maximum quantity of sound attenuator modules ({modCount}) for given fs.");
                }
                saData = Data.SoundAttenuators[modCount];
            }

            // Every attenuator module gets the Sound_Attenuator type, which is what the count
            // above matches on.
            ModuleSoundAttenuator mod = Mode.CreateModule<ModuleSoundAttenuator>(id, ModuleTypeEnum.Sound_Attenuator, name);
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            mod.SoundAttenuatorBank = new SoundAttenuatorBank(saData);
            return mod;
        }

        // PREHEAT COIL
        internal ModuleHeater CreateElectricPreheatOutsideAirModule(ModuleConnection upstream, ModuleID id)
        {
            // Requires at least one preheat heater master. Each master becomes one candidate
            // heater on the module.
            if (Data.HeaterMasters_Preheat.Count == 0)
            {
                throw new PlatformException(Fs1, "Unable to find any heater data for outside air electric preheat.");
            }

            // Get the control voltages from system controls data for low and high E.A.T.
            double voltLow = Constants[ConstantName.PreheatEAT_ControlVoltsLow_Option94];
            // Both control voltages are read from the frozen Constants dictionary. A missing key
            // makes the indexer throw KeyNotFoundException.
            double voltHigh = Constants[ConstantName.PreheatEAT_ControlVoltsHigh_Option94];

            // create the heater objects
            List<Heater> heaters = new(Data.HeaterMasters_Preheat.Count);
            // Each candidate heater is marked active in winter outside-air preheat and in
            // mixed-air smoke-control heating, whatever the current operating mode is.
            foreach (HeaterSelectionMaster masterData in Data.HeaterMasters_Preheat)
            {
                heaters.Add(new HeaterElectric(masterData.Heater, masterData, HeaterPosition.Preheat, voltLow, voltHigh)
                {
                    ActiveModesOfOperation = UnitOperationMode.OA_HeatingOrCooling_WinterPreheat | UnitOperationMode.Mixed_Air_SmokeControl_Heating
                });
            }

            // create the module
            ModuleHeater mod = Mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.SupplyAirHeating_OA, "Electric Preheat Outside Air");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;
            // AlwaysOn is OR-ed in only when the condition is heating or emergency heat. Otherwise
            // this method adds no flag.
            if (Oc.IsHeating || Oc.IsEmergencyHeat)
            {
                mod.Flags |= ModuleFlag.AlwaysOn;
            }
            mod.Application = HeaterApplication.OutsideAirPreheat;
            // No heater is picked here; the whole candidate list, in master order, is attached to
            // the module.
            mod.AvailableHeaters = heaters;

            return mod;
        }

        internal ModuleWaterCoil CreateHotWaterPreheatCoilOutsideAirModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleWaterCoil mod = Mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.SupplyAirHeating_OA, "Hot Water Preheat Coil Outside Air");
            // Mirrors the steam outside-air preheat below with a hot-water coil instead.
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;
            // Flags is assigned rather than OR-ed, so AlwaysModulate replaces whatever flags the
            // new module had.
            mod.Flags = ModuleFlag.AlwaysModulate;
            // Coil quantity and coil data both come from the preheat coil master. The coil is
            // created for winter outside-air preheat regardless of the current mode.
            mod.QuantityCoil = Data.HeatingCoilMaster_Preheat.Quantity;
            mod.Coil = HeatExchangerService.CreateAirToWater_Heating(Fs1, Data.HeatingCoilMaster_Preheat.Data, UnitOperationMode.OA_HeatingOrCooling_WinterPreheat);

            return mod;
        }

        internal ModuleSteamCoil CreateSteamPreheatCoilOutsideAirModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleSteamCoil mod = Mode.CreateModule<ModuleSteamCoil>(id, ModuleTypeEnum.SupplyAirHeating_OA, "Steam Preheat Coil Outside Air");
            // Same wiring, flags and coil quantity as the hot-water outside-air preheat.
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;
            mod.Flags = ModuleFlag.AlwaysModulate;
            mod.QuantityCoil = Data.HeatingCoilMaster_Preheat.Quantity;

            // set sizing to be preheat operation mode, otherwise it tries to use the main heating coil which doesn't exist in this case and crashes.
            mod.Coil = HeatExchangerService.CreateAirToSteam_Heating(Fs1, Data.HeatingCoilMaster_Preheat.Data, UnitOperationMode.OA_HeatingOrCooling_WinterPreheat);

            return mod;
        }

        internal ModuleWaterCoil CreateHotWaterPreheatCoilMixedAirModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleWaterCoil mod = Mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.Mixed_Air, "Hot Water Preheat Coil Mixed Air");
            // Sits in the mixed-air stream, so it is tagged Leaving_OA_and_RA_Dampers instead of
            // the outside-air filter location.
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;
            mod.Flags = ModuleFlag.AlwaysModulate;
            mod.QuantityCoil = Data.HeatingCoilMaster_Preheat.Quantity;
            // The mode given to the coil follows Oc.UsePreheatForMainHeatSizing: true gives
            // Mixed_Air_Heating, false gives Mixed_Air_Preheat.
            mod.Coil = HeatExchangerService.CreateAirToWater_Heating(Fs1, Data.HeatingCoilMaster_Preheat.Data, Oc.UsePreheatForMainHeatSizing ? UnitOperationMode.Mixed_Air_Heating : UnitOperationMode.Mixed_Air_Preheat);

            return mod;
        }

        internal ModuleSteamCoil CreateSteamPreheatCoilMixedAirModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleSteamCoil mod = Mode.CreateModule<ModuleSteamCoil>(id, ModuleTypeEnum.Mixed_Air, "Steam Preheat Coil Mixed Air");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering); // connect upstream
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;
            mod.Flags = ModuleFlag.AlwaysModulate;
            mod.QuantityCoil = Data.HeatingCoilMaster_Preheat.Quantity;
            // Uses the same sizing-mode choice as the hot-water mixed-air preheat, with a steam
            // coil.
            mod.Coil = HeatExchangerService.CreateAirToSteam_Heating(Fs1, Data.HeatingCoilMaster_Preheat.Data, Oc.UsePreheatForMainHeatSizing ? UnitOperationMode.Mixed_Air_Heating : UnitOperationMode.Mixed_Air_Preheat);

            return mod;
        }

        internal ModuleHeater CreateDirectFirePreheatModule(ModuleConnection upstream, ModuleID id)
        {
            // Requires at least one preheat heater master, as the electric preheat does.
            if (Data.HeaterMasters_Preheat.Count == 0)
            {
                throw new PlatformException(Fs1, "Unable to find any heater data for mixed air direct-fired preheat.");
            }

            // get appropriate application and output name
            DirectFireHeaterApplication application;
            string name;
            // The recirculating option sets both the heater application and the module name.
            // Without it, the heaters use NoPreheat and the module gets the 100% outside-air name.
            if (Fs1.UnitOptions.Has_RecirculatingDirectFirePreheat)
            {
                application = DirectFireHeaterApplication.RecirculatingPreheat;
                name = "Recirculating Direct-Fired Preheat Mixed Air";
            }
            else
            {
                application = DirectFireHeaterApplication.NoPreheat;
                name = "100% O/A Direct-Fired Preheat Mixed Air";
            }

            // create the heater objects
            List<Heater> heaters = new(Data.HeaterMasters_Preheat.Count);
            foreach (HeaterSelectionMaster masterData in Data.HeaterMasters_Preheat)
            {
                // Each heater takes its direct-fire record from the master and is active only in
                // Mixed_Air_Heating.
                HeaterGasDirectMaxon heater = new(masterData.HeaterDirectFire, masterData, application, HeaterPosition.MixedAirPreheat)
                {
                    ActiveModesOfOperation = UnitOperationMode.Mixed_Air_Heating
                };
                // The maximum temperature rise is set per heater from Oc and
                // Data.HeaterDirectFireLimits, and only for the recirculating option.
                if (Fs1.UnitOptions.Has_RecirculatingDirectFirePreheat)
                {
                    heater.SetMaxRecirculatingPreheatTempRise(Oc, Data.HeaterDirectFireLimits);
                }
                heaters.Add(heater);
            }

            // create the module
            ModuleHeater mod = Mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.Mixed_Air, name);
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Fan_Coil;
            // AlwaysOn depends on the exact operating mode Mixed_Air_Heating here, not on
            // Oc.IsHeating as in the electric preheat.
            if (Oc.OperatingMode == UnitOperationMode.Mixed_Air_Heating)
            {
                mod.Flags |= ModuleFlag.AlwaysOn;
            }
            // Application is OutsideAirPreheat although the module type is Mixed_Air.
            mod.Application = HeaterApplication.OutsideAirPreheat;
            mod.AvailableHeaters = heaters;

            return mod;
        }

        // HEATER
        internal ModuleHeater CreateElectricHeatModule(ModuleConnection upstream, ModuleID id)
        {
            // Main heating needs at least one main heater master. The check runs before the module
            // is created.
            if (Data.HeaterMasters_Main.Count == 0)
            {
                throw new PlatformException(Fs1, "Unable to find any heater data for electric heat.");
            }

            // Module operating modes
            UnitOperationMode activeModesOfOperation = UnitOperationMode.Mixed_Air_Heating | UnitOperationMode.Mixed_Air_SmokeControl_Heating;
            // Heaters join reheat only when main heat also serves as reheat. With that option,
            // each heater is active in Mixed_Air_Heating, Mixed_Air_SmokeControl_Heating and
            // Reheat.
            if (Fs1.UnitOptions.Has_MainHeatAsReheat)
            {
                activeModesOfOperation |= UnitOperationMode.Reheat;
            }

            List<Heater> heaters = new(Data.HeaterMasters_Main.Count);
            foreach (HeaterSelectionMaster masterData in Data.HeaterMasters_Main)
            {
                heaters.Add(new HeaterElectric(masterData.Heater, masterData, HeaterPosition.Main)
                {
                    ActiveModesOfOperation = activeModesOfOperation
                });
            }

            // create the module
            ModuleHeater mod = Mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.Heater, "Electric Heat");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            mod.Flags = ModuleFlag.AlwaysModulate;
            // UnitHeatSizing is copied from the operating condition only for heat-pump units. For
            // other units it is left as the module had it.
            if (Fs1.UnitOptions.Has_HeatPump)
            {
                mod.UnitHeatSizing = Oc.HeatSizing;
            }

            // Flags start as AlwaysModulate. Reheat mode adds MustHeat only with
            // main-heat-as-reheat, and the two mixed-air heating modes add AlwaysOn. Cooling, and
            // any mode without a case, add nothing.
            switch (Oc.OperatingMode)
            {
                case UnitOperationMode.Reheat:
                    if (Fs1.UnitOptions.Has_MainHeatAsReheat)
                    {
                        mod.Flags |= ModuleFlag.MustHeat;
                    }
                    break;

                case UnitOperationMode.Mixed_Air_Heating:
                case UnitOperationMode.Mixed_Air_SmokeControl_Heating:
                    mod.Flags |= ModuleFlag.AlwaysOn;
                    break;

                case UnitOperationMode.Mixed_Air_Cooling:
                    break;
            }

            mod.Application = HeaterApplication.SpaceHeat;
            mod.AvailableHeaters = heaters;

            return mod;
        }

        // HEATER
        internal ModuleHeater CreateIndirectGasHeatModule(ModuleConnection upstream, ModuleID id)
        {
            if (Data.HeaterMasters_Main.Count == 0)
            {
                throw new PlatformException(Fs1, "Unable to find any heater data for gas heat.");
            }

            // Module flags
            ModuleFlag flags = ModuleFlag.NONE;
            // Flags are built in a local and assigned once the module exists. Unlike electric heat
            // there is no base AlwaysModulate, so in Mixed_Air_Cooling without main-heat-as-reheat
            // the flags end as NONE.
            UnitOperationMode activeModesOfOperation = UnitOperationMode.Mixed_Air_Heating | UnitOperationMode.Mixed_Air_SmokeControl_Heating;
            switch (Oc.OperatingMode)
            {
                case UnitOperationMode.Mixed_Air_Heating:
                case UnitOperationMode.Mixed_Air_SmokeControl_Heating:
                    flags |= ModuleFlag.AlwaysModulate;
                    flags |= ModuleFlag.AlwaysOn;
                    break;

                case UnitOperationMode.Reheat:
                    if (Fs1.UnitOptions.Has_MainHeatAsReheat)
                    {
                        flags |= ModuleFlag.MustHeat;
                        flags |= ModuleFlag.AlwaysModulate;
                    }
                    break;

                case UnitOperationMode.Mixed_Air_Cooling:
                    break;
            }

            // Heater objects
            List<Heater> heaters = new(Data.HeaterMasters_Main.Count);
            foreach (HeaterSelectionMaster masterData in Data.HeaterMasters_Main)
            {
                // The Reheat bit is OR-ed into the shared local on each pass. Repeating it changes
                // nothing, so every heater gets the same mode set.
                if (Fs1.UnitOptions.Has_MainHeatAsReheat)
                {
                    activeModesOfOperation |= UnitOperationMode.Reheat;
                }

                heaters.Add(new HeaterGasIndirect(masterData.Heater, masterData, HeaterPosition.Main)
                {
                    ActiveModesOfOperation = activeModesOfOperation
                });
            }

            // create the module
            ModuleHeater mod = Mode.CreateModule<ModuleHeater>(id, ModuleTypeEnum.Heater, "Indirect Gas Heat");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            mod.Flags = flags;
            // With main heat as reheat, AlwaysModulate is added in every operating mode, including
            // cooling, on top of the switch result.
            if (Fs1.UnitOptions.Has_MainHeatAsReheat)
            {
                mod.Flags |= ModuleFlag.AlwaysModulate;
            }
            mod.Application = HeaterApplication.SpaceHeat;
            mod.AvailableHeaters = heaters;

            return mod;
        }

        // HEATER
        internal ModuleWaterCoil CreateHotWaterCoilModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleWaterCoil mod = Mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.Heater, "Hot Water Coil");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            // Main heating coil: quantity and data come from HeatingCoilMaster_Main, and the coil
            // is created for Mixed_Air_Heating whatever the current mode is.
            mod.Flags = ModuleFlag.AlwaysModulate;
            mod.QuantityCoil = Data.HeatingCoilMaster_Main.Quantity;
            mod.Coil = HeatExchangerService.CreateAirToWater_Heating(Fs1, Data.HeatingCoilMaster_Main.Data, UnitOperationMode.Mixed_Air_Heating);

            return mod;
        }

        internal ModuleSteamCoil CreateSteamCoilModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleSteamCoil mod = Mode.CreateModule<ModuleSteamCoil>(id, ModuleTypeEnum.Heater, "Steam Coil");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            // Steam version of the main heating coil, with the same flags, quantity source and
            // sizing mode.
            mod.Flags = ModuleFlag.AlwaysModulate;
            mod.QuantityCoil = Data.HeatingCoilMaster_Main.Quantity;
            mod.Coil = HeatExchangerService.CreateAirToSteam_Heating(Fs1, Data.HeatingCoilMaster_Main.Data, UnitOperationMode.Mixed_Air_Heating);

            return mod;
        }

        // FANS
        internal ModuleFan CreateReturnAirFanModule(ModuleConnection upstream, ModuleID id)
        {
            // Return fan: type Return_Fan, active in ReturnAir_FanScope, and given the service's
            // PerformanceConfiguration.
            ModuleFan mod = Mode.CreateModule<ModuleFan>(id, ModuleTypeEnum.Return_Fan, "Return Fan");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            mod.FanAssembly.ActiveModesOfOperation = UnitOperationMode.ReturnAir_FanScope;
            mod.FanAssembly.Config = Config;
            mod.FanAssembly.FanScope = FanScopeEnum.ReturnFan;

            // 04/2024 - use Fei column on data file instead of defaulting to whatever we ship with
            mod.FanAssembly.FanEnergyIndexCalculationStandard = Fei.CalculationStandard;
            // Both fan energy index settings come from the FanEnergyIndexDefinition in the unit
            // data, which the three fan factories share.
            mod.FanAssembly.FanEnergyIndexMotorEfficiencyCalculation = Fei.MotorEfficiency;

            return mod;
        }

        internal ModuleFan CreateSupplyAirFanModule(ModuleConnection upstream, ModuleID id)
        {
            // The module type follows the draw-through option; otherwise the supply fan is
            // registered as blow-through. The display name is Supply Fan either way.
            ModuleFan mod = Mode.CreateModule<ModuleFan>(id, Fs1.UnitOptions.Has_DrawThruSupplyFan ? ModuleTypeEnum.Draw_Thru_Supply_Fan : ModuleTypeEnum.Blow_Thru_Supply_Fan, "Supply Fan");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            mod.FanAssembly.ActiveModesOfOperation = UnitOperationMode.SupplyAir_FanScope;
            mod.FanAssembly.Config = Config;
            mod.FanAssembly.FanScope = FanScopeEnum.SupplyFan;

            // 04/2024 - use Fei column on data file instead of defaulting to whatever we ship with
            mod.FanAssembly.FanEnergyIndexCalculationStandard = Fei.CalculationStandard;
            mod.FanAssembly.FanEnergyIndexMotorEfficiencyCalculation = Fei.MotorEfficiency;

            return mod;
        }

        internal ModuleFan CreateExhaustAirFanModule(ModuleConnection upstream, ModuleID id)
        {
            // The exhaust fan uses the same ReturnAir_FanScope modes as the return fan. It has its
            // own FanScope and an exhaust-side leaving location.
            ModuleFan mod = Mode.CreateModule<ModuleFan>(id, ModuleTypeEnum.Exhaust_Fan, "Exhaust Fan");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.LeavingExhaustAirPressureDrop;
            mod.FanAssembly.ActiveModesOfOperation = UnitOperationMode.ReturnAir_FanScope;
            mod.FanAssembly.Config = Config;
            mod.FanAssembly.FanScope = FanScopeEnum.ExhaustFan;

            // 04/2024 - use Fei column on data file instead of defaulting to whatever we ship with
            mod.FanAssembly.FanEnergyIndexCalculationStandard = Fei.CalculationStandard;
            mod.FanAssembly.FanEnergyIndexMotorEfficiencyCalculation = Fei.MotorEfficiency;

            return mod;
        }

        // CHILLED WATER COIL
        internal ModuleWaterCoil CreateChilledWaterCoilModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleWaterCoil mod = Mode.CreateModule<ModuleWaterCoil>(id, ModuleTypeEnum.Cooling, "Chilled Water Coil");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;
            mod.Flags = ModuleFlag.AlwaysModulate;
            mod.QuantityCoil = Data.ChilledWater.Quantity;
            // The cooling coil is created with Reheat as its operating mode, not the current mode.
            mod.Coil = HeatExchangerService.CreateAirToWater_Cooling(Fs1, Data.ChilledWater.Data, UnitOperationMode.Reheat);
            // The coil's maximum operating pressure is set from a constant after creation. A
            // missing constant throws KeyNotFoundException.
            mod.Coil.MaxOperatingPressure_psig = Constants[ConstantName.ChilledWaterCoilMaxPressure_psig];

            return mod;
        }

        // WATERSIDE ECONMIZER ECOIL
        internal ModuleWaterCoil CreateWatersideEconomizerCoilModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleWatersideEconomizerCoil mod = Mode.CreateModule<ModuleWatersideEconomizerCoil>(id, ModuleTypeEnum.WatersideEconomizer, "Waterside Economizer Coil");
            // Built as ModuleWatersideEconomizerCoil but returned through the ModuleWaterCoil
            // type.
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;

            // defaults to active mode mechanical cooling in AirToWater call to QuickSelect
            UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling_Operation;

            // mechanical cooling only when in mech, else passive e-coil
            if (Oc.OperatingMode == UnitOperationMode.Reheat && Oc.WatersideEconomizerOperatingMode == WatersideEconomizerOperationMode.Mechanical)
            {
                // Only reheat with mechanical waterside operation switches to Reheat. For example,
                // Reheat with any other waterside mode keeps Cooling_Operation.
                activeModesOfOperation = UnitOperationMode.Reheat;
            }
            else if (Oc.OperatingMode == UnitOperationMode.Mixed_Air_SmokeControl_Cooling)
            {
                // Smoke-control cooling is passed through as its own mode. All remaining modes
                // keep Cooling_Operation.
                activeModesOfOperation = UnitOperationMode.Mixed_Air_SmokeControl_Cooling;
            }

            // The null-forgiving operator means this factory expects Data.WatersideEconomizer to
            // be set. A null value throws NullReferenceException here.
            mod.QuantityCoil = Data.WatersideEconomizer!.Quantity;
            mod.Coil = HeatExchangerService.CreateAirToWater_Cooling(Fs1, Data.WatersideEconomizer.Data, activeModesOfOperation);
            mod.Coil.MaxOperatingPressure_psig = Constants[ConstantName.WatersideEconomizerMaxPressure_psig];

            return mod;
        }

        // PACKAGED DX UNIT
        internal ModuleDxPackageAc CreateRefrigerationPackageAirCooledModule(ModuleConnection upstream, ModuleID moduleId)
        {
            // create the module
            string name = IsSplit ? "Air Cooled Split System" : "Air Cooled Refrigeration Package";
            // IsSplit is true when both feature strings exist. It picks the split-system name and
            // adds AlwaysModulate; a unit with one string keeps the package name and its flags.
            ModuleDxPackageAc dxSystem = Mode.CreateModule<ModuleDxPackageAc>(moduleId, ModuleTypeEnum.DX_Package, name);
            dxSystem.Entering = ModuleUtility.ConnectTwoModules(upstream, dxSystem.Entering);
            dxSystem.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;
            if (IsSplit)
            {
                dxSystem.Flags |= ModuleFlag.AlwaysModulate;
            }

            // Cabinet loss comes from GetCabinetTemperatureLoss. The value may be null when
            // cold-cabinet adjustment is off and the data has none.
            dxSystem.CabinetTemperatureLoss = GetCabinetTemperatureLoss();

            // configure the DX system
            dxSystem.Package = DxPackageSvc.CreatePackageAirCooled(Oc);

            return dxSystem;
        }

        internal ModuleDxCondenserAc CreateCondensingUnitAirCooledModule(ModuleID id)
        {
            // Unlike the parameterless overload, this one takes the ID from the caller and does
            // not store the module in Mode.ModuleDxCondenser.
            ModuleDxCondenserAc dxCondenser = Mode.CreateModule<ModuleDxCondenserAc>(id, ModuleTypeEnum.UIPC_Condensor, "Air Cooled Condenser Package");
            dxCondenser.Package = DxPackageSvc.CreateCondensingUnitAirCooled(Oc.OperatingMode);

            return dxCondenser;
        }

        internal ModuleDxCondenserWc CreateCondensingUnitWaterCooledModule(ModuleID id)
        {
            // Same as the water-cooled overload above, except for the caller's ID and not storing
            // the module in Mode.
            ModuleDxCondenserWc dxCondenser = Mode.CreateModule<ModuleDxCondenserWc>(id, ModuleTypeEnum.UIPC_Condensor, "Water Cooled Condenser Package");
            dxCondenser.Package = DxPackageSvc.CreateCondensingUnitWaterCooled(Oc.OperatingMode);
            dxCondenser.PipingPackage = PipingService.CreatePipingPackage(Fs1, Data.PipingPackages, PumpScopeEnum.CondensingUnit);

            return dxCondenser;
        }

        internal ModuleDxPackageWc CreateRefrigerationPackageWaterCooledModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            FeatureString fs = Fs2 ?? Fs1;
            // fs is Fs2 when present, else Fs1. It feeds only the piping package; the module name
            // and DX package do not depend on it.
            ModuleDxPackageWc dxSystem = Mode.CreateModule<ModuleDxPackageWc>(id, ModuleTypeEnum.DX_Package, "Water Cooled Refrigeration Package");
            dxSystem.Entering = ModuleUtility.ConnectTwoModules(upstream, dxSystem.Entering);
            dxSystem.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;

            dxSystem.CabinetTemperatureLoss = GetCabinetTemperatureLoss();

            // configure the DX system
            dxSystem.Package = DxPackageSvc.CreatePackageWaterCooled(Oc);
            dxSystem.PipingPackage = PipingService.CreatePipingPackage(fs, Data.PipingPackages, PumpScopeEnum.CondensingUnit);

            return dxSystem;
        }

        // AIR HANDLER COIL
        internal ModuleDxAirHandler CreateDxAirHandlerModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleDxAirHandler mod = Mode.CreateModule<ModuleDxAirHandler>(id, ModuleTypeEnum.DX_Package, "DX Air Handler Coil");
            // Shares the DX_Package type with the refrigeration packages. Only its package source,
            // DxPackageSvc.CreateAirHandler, differs.
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;
            mod.Package = DxPackageSvc.CreateAirHandler(Oc);

            return mod;
        }

        // OPENINGS
        internal ModuleOpening CreateOutsideAirOpeningModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleOpening mod = Mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.Opening, "Outside Air Opening");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;

            // get various opening matrix objects, there should only be one
            OpeningDamperMatrix? openingDamperMatrix = null;
            // One pass keeps the first matrix of each type: OutsideAir for the opening, and
            // OpeningEconomizerOutsideAir and OpeningAirTunnel as cabinet candidates. Later
            // duplicates are ignored.
            OpeningDamperMatrix? cabinetMatrix1 = null;
            OpeningDamperMatrix? cabinetMatrix2 = null;
            foreach (var matrix in Data.OpeningDamperMatrices)
            {
                if (openingDamperMatrix is null && matrix.OpeningType == OpeningType.OutsideAir)
                {
                    openingDamperMatrix = matrix;
                }
                else if (cabinetMatrix1 is null && matrix.OpeningType == OpeningType.OpeningEconomizerOutsideAir)
                {
                    cabinetMatrix1 = matrix;
                }
                else if (cabinetMatrix2 is null && matrix.OpeningType == OpeningType.OpeningAirTunnel)
                {
                    cabinetMatrix2 = matrix;
                }
            }

            // The opening matrix is required. The cabinet candidates are checked after the opening
            // and damper are built.
            if (openingDamperMatrix is null)
            {
                throw new DataNullException(Fs1, "Could not find outside air opening definition.");
            }

            // create the opening and damper
            mod.Opening = new Opening(openingDamperMatrix) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            // A damper is added only when the matrix has one. Both opening and damper are active
            // in ISO_Mode_Matrix.
            if (openingDamperMatrix.HasDamper)
            {
                mod.Damper = new Damper(openingDamperMatrix.Damper) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            }

            // create the cabinet
            if (cabinetMatrix1 is not null && Fs1.UnitOptions.Has_Economizer)
            {
                // The economizer matrix is used only when the unit has an economizer. For example,
                // an economizer matrix without that option falls through to the air-tunnel matrix,
                // and with neither the call throws.
                mod.Cabinet = new Cabinet(openingDamperMatrix, cabinetMatrix1);
            }
            else if (cabinetMatrix2 is not null)
            {
                mod.Cabinet = new Cabinet(openingDamperMatrix, cabinetMatrix2);
            }
            else
            {
                throw new DataNullException(Fs1, "Could not find an opening definition for the outside air stream.");
            }
            return mod;
        }

        internal ModuleOpening CreateReturnAirOpeningModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleOpening mod = Mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.Return_Air_Opening, "Return Air Opening");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Return_Opening_Pressure_Drop;

            // get various opening matrix objects, there should only be one in some cases, there could be multiple in others
            List<OpeningDamperMatrix> openingDamperMatrices = new(1);
            // All ReturnAir matrices are collected, but only the first is used. Each cabinet
            // candidate keeps its first match.
            OpeningDamperMatrix? cabinetUpstream = null;
            OpeningDamperMatrix? cabinetDownstream = null;
            foreach (var matrix in Data.OpeningDamperMatrices)
            {
                if (matrix.OpeningType == OpeningType.ReturnAir)
                {
                    openingDamperMatrices.Add(matrix);
                }
                else if (cabinetUpstream is null && matrix.OpeningType == OpeningType.OpeningEconomizerReturnAir)
                {
                    cabinetUpstream = matrix;
                }
                else if (cabinetDownstream is null && matrix.OpeningType == OpeningType.OpeningAirTunnel)
                {
                    cabinetDownstream = matrix;
                }
            }

            // An empty list is passed to ExceptionService with the ReturnAirOpeningNotFound code
            // before First() reads it.
            ExceptionService.CheckDataIsAny(openingDamperMatrices, "Could not find a return air opening definition.", Fs1, PlatformExceptionCode.ReturnAirOpeningNotFound);
            OpeningDamperMatrix openingDamperMatrix = openingDamperMatrices.First();

            // create the opening and damper
            mod.Opening = new Opening(openingDamperMatrix) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            if (openingDamperMatrix.HasDamper)
            {
                mod.Damper = new Damper(openingDamperMatrix.Damper) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            }

            // create the cabinet
            if (cabinetUpstream is not null && Fs1.UnitOptions.Has_Economizer)
            {
                // The cabinet choice matches the outside-air opening: the economizer return-air
                // matrix with the economizer option, else the air tunnel, else an exception.
                mod.Cabinet = new Cabinet(openingDamperMatrix, cabinetUpstream); // upstream of energy exchanger
            }
            else if (cabinetDownstream is not null)
            {
                mod.Cabinet = new Cabinet(openingDamperMatrix, cabinetDownstream); // starts at fan section
            }
            else
            {
                throw new DataNullException(Fs1, "Could not find an opening definition for the return air stream.");
            }

            // Each path that reaches this line has set Cabinet, so DoesAirflowTurn is applied
            // every time.
            mod.Cabinet.DoesAirflowTurn = true;
            return mod;
        }

        internal ModuleOpening CreateSupplyAirOpeningModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleOpening mod = Mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.Supply_Air_Opening, "Supply Air Opening");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;

            // get the data we need
            List<OpeningDamperMatrix> openingDamperMatrices = new(1);
            // Both lists are checked through ExceptionService with separate codes, and only their
            // first entries are used.
            List<OpeningDamperMatrix> cabinetMatrices = new(1);
            foreach (var matrix in Data.OpeningDamperMatrices)
            {
                if (matrix.OpeningType == OpeningType.SupplyAir)
                {
                    openingDamperMatrices.Add(matrix);
                }
                else if (matrix.OpeningType == OpeningType.OpeningAirTunnel)
                {
                    cabinetMatrices.Add(matrix);
                }
            }

            ExceptionService.CheckDataIsAny(openingDamperMatrices, "Could not find an opening definition for the supply air stream.", Fs1, PlatformExceptionCode.SupplyAirOpeningNotFound);
            ExceptionService.CheckDataIsAny(cabinetMatrices, "Could not find an opening definition for the supply air stream.", Fs1, PlatformExceptionCode.SupplyAirCabinetNotFound);
            OpeningDamperMatrix openingDamperMatrix = openingDamperMatrices.First();
            OpeningDamperMatrix cabinetMatrix = cabinetMatrices.First();

            // create the opening and damper
            mod.Opening = new Opening(openingDamperMatrix) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            // A damper is added only when the matrix has one. The cabinet always pairs the opening
            // with the air-tunnel matrix, and it is the only cabinet here with
            // HasAirTunnelPressureDrop set.
            if (openingDamperMatrix.HasDamper)
            {
                mod.Damper = new Damper(openingDamperMatrix.Damper) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            }

            // create the cabinet
            mod.Cabinet = new Cabinet(openingDamperMatrix, cabinetMatrix) { HasAirTunnelPressureDrop = true, DoesAirflowTurn = true };

            return mod;
        }

        internal ModuleOpening CreateExhaustAirOpeningModule(ModuleConnection upstream, ModuleID id)
        {
            // create the module
            ModuleOpening mod = Mode.CreateModule<ModuleOpening>(id, ModuleTypeEnum.Exhaust_Air_Opening, "Exhaust Air Opening");
            mod.Entering = ModuleUtility.ConnectTwoModules(upstream, mod.Entering);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.LeavingExhaustAirPressureDrop;

            // get the data we need
            OpeningDamperMatrix? exhaustAir = null;
            // Keeps the first ExhaustAir, OpeningEconomizerReturnAir and ReturnAir matrices. The
            // ReturnAir matrix becomes the opening when no exhaust matrix exists.
            OpeningDamperMatrix? cabinetDownstream = null;
            OpeningDamperMatrix? returnAir = null; // in case there's no exhaust air opening, in this case
            // the exhaust opening is the same as the return air opening
            foreach (var matrix in Data.OpeningDamperMatrices)
            {
                if (exhaustAir is null && matrix.OpeningType == OpeningType.ExhaustAir)
                {
                    exhaustAir = matrix;
                }
                else if (cabinetDownstream is null && matrix.OpeningType == OpeningType.OpeningEconomizerReturnAir)
                {
                    cabinetDownstream = matrix;
                }
                else if (returnAir is null && matrix.OpeningType == OpeningType.ReturnAir)
                {
                    returnAir = matrix;
                }
            }

            // Example: data with only a ReturnAir matrix. That matrix becomes the opening and,
            // with no economizer return-air matrix, also the cabinet's second matrix.
            if (exhaustAir is null)
            {
                exhaustAir = returnAir;
            }

            // create the opening and damper
            if (exhaustAir is not null)
            {
                // With neither exhaust nor return-air data, the module is returned with no
                // opening, damper or cabinet and no exception.
                mod.Opening = new Opening(exhaustAir) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
                if (exhaustAir.HasDamper)
                {
                    mod.Damper = new Damper(exhaustAir.Damper) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
                }

                // The cabinet uses the economizer return-air matrix whenever one exists, with no
                // economizer-option check. It falls back to the return-air matrix.
                if (cabinetDownstream is not null)
                {
                    mod.Cabinet = new Cabinet(exhaustAir, cabinetDownstream);
                }
                else if (returnAir is not null)
                {
                    mod.Cabinet = new Cabinet(exhaustAir, returnAir);
                }
                else
                {
                    throw new DataNullException(Fs1, "Could not find an opening definition for the exhaust air stream.");
                }

                mod.Cabinet.DoesAirflowTurn = true;
            }
            return mod;
        }

        // ECONOMIZER
        internal ModuleDamperMixing CreateEconomizerModule(ModuleConnection upstream1, ModuleConnection upstream2, ModuleConnection userDefinedMa, ModuleID id)
        {
            // create the module
            ModuleDamperMixing mod = Mode.CreateModule<ModuleDamperMixing>(id, ModuleTypeEnum.Economizer, "Economizer");
            // Three upstream links: outside air, recirculated air and a user-defined mixed-air
            // connection. Each is replaced by the ConnectTwoModules result.
            mod.EnteringOutsideAir = ModuleUtility.ConnectTwoModules(upstream1, mod.EnteringOutsideAir); // connect upstream
            mod.EnteringRecirculatedAir = ModuleUtility.ConnectTwoModules(upstream2, mod.EnteringRecirculatedAir);
            mod.EnteringMixedAir_UserDefined = ModuleUtility.ConnectTwoModules(userDefinedMa, mod.EnteringMixedAir_UserDefined);
            mod.LeavingMixedAir.AirConnectionLocation = AirStreamLocation.Leaving_Fan_Coil;

            // data we need
            List<OpeningDamperMatrix> outsideAirMatrices = new(1);
            // Every matrix of the three economizer types is collected, so the checks below can
            // tell a missing entry from too many.
            List<OpeningDamperMatrix> returnAirMatrices = new(1);
            List<OpeningDamperMatrix> cabinetMatrices = new(1);
            foreach (var matrix in Data.OpeningDamperMatrices)
            {
                if (matrix.OpeningType == OpeningType.OpeningEconomizerOutsideAir)
                {
                    outsideAirMatrices.Add(matrix);
                }
                else if (matrix.OpeningType == OpeningType.OpeningEconomizerReturnAir)
                {
                    returnAirMatrices.Add(matrix);
                }
                else if (matrix.OpeningType == OpeningType.OpeningAirTunnel)
                {
                    cabinetMatrices.Add(matrix);
                }
            }

            // CheckDataIsSingle gets separate messages for none and for too many. The code then
            // reads the first entry of each list.
            ExceptionService.CheckDataIsSingle(outsideAirMatrices, "Could not find outside air opening information for economizer.", "Found too many outside air openings for economizer.", Fs1, PlatformExceptionCode.EconomizerOpeningInvalid);
            ExceptionService.CheckDataIsSingle(returnAirMatrices, "Could not find return air opening information for economizer.", "Found too many return air openings for economizer.", Fs1, PlatformExceptionCode.EconomizerOpeningInvalid);
            ExceptionService.CheckDataIsSingle(cabinetMatrices, "Could not find air tunnel information for economizer.", "Found too much air tunnel information for economizer.", Fs1, PlatformExceptionCode.EconomizerOpeningInvalid);
            OpeningDamperMatrix oaMatrix = outsideAirMatrices.First();
            OpeningDamperMatrix raMatrix = returnAirMatrices.First();
            OpeningDamperMatrix cabinetMatrix = cabinetMatrices.First();

            // make sure they have dampers
            if (oaMatrix is null || !oaMatrix.HasDamper)
            {
                // Both economizer sides need a damper. A matrix without one throws
                // DataNullException before any damper or cabinet is set.
                throw new DataNullException(Fs1, "Undefined O/A damper for economizer");
            }
            if (raMatrix is null || !raMatrix.HasDamper)
            {
                throw new DataNullException(Fs1, "Undefined R/A damper for economizer");
            }

            // create dampers and cabinets
            mod.DamperOutsideAir = new Damper(oaMatrix.Damper);
            // Damper quantities come from each matrix's opening count. Both cabinets share the
            // single air-tunnel matrix.
            mod.QuantityDamperOutsideAir = oaMatrix.OpeningQuantity;
            mod.DamperRecirculatedAir = new Damper(raMatrix.Damper);
            mod.QuantityDamperRecirculatedAir = raMatrix.OpeningQuantity;
            mod.CabinetOutsideAir = new Cabinet(oaMatrix, cabinetMatrix);
            mod.CabinetRecirculatedAir = new Cabinet(raMatrix, cabinetMatrix);

            return mod;
        }

        // MIXING AIR (FAKE ECONOMIZER)
        internal ModuleMixingAir CreateMixingAirModule(ModuleConnection upstream1, ModuleConnection upstream2, ModuleConnection userDefinedMa, ModuleID id)
        {
            // Only wires the two inputs and the user-defined mixed-air link. No opening, damper or
            // cabinet data is read.
            ModuleMixingAir mod = Mode.CreateModule<ModuleMixingAir>(id, ModuleTypeEnum.FakeEconomizer, "Fake Economizer");
            mod.Entering1 = ModuleUtility.ConnectTwoModules(upstream1, mod.Entering1); // connect upstream
            mod.Entering2 = ModuleUtility.ConnectTwoModules(upstream2, mod.Entering2);
            mod.EnteringMixedAir_UserDefined = ModuleUtility.ConnectTwoModules(userDefinedMa, mod.EnteringMixedAir_UserDefined);
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Fan_Coil;
            return mod;
        }

        // ENERGY RECOVERY
        internal ModuleEnergyRecovery CreateEnergyRecoveryModule(ModuleConnection outsideAir, ModuleConnection exhaustAir, ModuleID id)
        {
            // create the module
            ModuleEnergyRecovery mod = Mode.CreateModule<ModuleEnergyRecovery>(id, ModuleTypeEnum.EnergyRecovery, "Energy Recovery");
            // Stream 1 is the outside-air side and stream 2 the exhaust side, matching the
            // parameter order and the leaving tags below.
            mod.AirStream1Entering = ModuleUtility.ConnectTwoModules(outsideAir, mod.AirStream1Entering); // connect upstream
            mod.AirStream2Entering = ModuleUtility.ConnectTwoModules(exhaustAir, mod.AirStream2Entering);
            mod.AirStream1Leaving.AirConnectionLocation = AirStreamLocation.Between_OA_Filter_and_OA_Damper;
            mod.AirStream2Leaving.AirConnectionLocation = AirStreamLocation.LeavingExhaustAirPressureDrop;

            // create ventilator object
            mod.EnergyRecovery = EnergyRecoveryVentilator.CreateVentilator(Fs1, Data.EnergyRecovery!);
            // Data.EnergyRecovery is taken with the null-forgiving operator, so it must be set.
            // The ventilator gets the service configuration and ISO_Mode_Matrix activity.
            mod.EnergyRecovery.Config = Config;
            mod.EnergyRecovery.ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix;

            // create filter bank(s), these are only present if we're using a heat wheel
            FilterDefinition? filterData1 = null; // outside air
            FilterDefinition? filterData2 = null; // exhaust air
            // The two checks are separate ifs, not else-if. A filter with both heat-wheel flags
            // fills both slots, and each slot keeps its first match.
            foreach (var filter in Data.Filters)
            {
                if (filterData1 is null && filter.IsOutsideAirHeatWheelFilter)
                {
                    filterData1 = filter;
                }
                if (filterData2 is null && filter.IsExhaustAirHeatWheelFilter)
                {
                    filterData2 = filter;
                }
            }

            // Without heat-wheel filter definitions, the stream filter banks are not assigned.
            if (filterData1 is not null)
            {
                mod.AirStream1FilterBank = new FilterBank(filterData1) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            }
            if (filterData2 is not null)
            {
                mod.AirStream2FilterBank = new FilterBank(filterData2) { ActiveModesOfOperation = UnitOperationMode.ISO_Mode_Matrix };
            }

            return mod;
        }

        // MIXED AIR BYPASS MIXING
        internal ModuleMixingAir CreateBypassMixingModule(ModuleConnection upstream1, ModuleConnection upstream2, ModuleID id)
        {
            // Wired like the mixing-air module, but typed ReturnOrMixedAirBypass and tagged
            // Leaving_Unit_SAF.
            ModuleMixingAir mod = Mode.CreateModule<ModuleMixingAir>(id, ModuleTypeEnum.ReturnOrMixedAirBypass, "Mixed or Return Air Bypass Mixing");
            mod.Entering1 = ModuleUtility.ConnectTwoModules(upstream1, mod.Entering1); // connect upstream
            mod.Entering2 = ModuleUtility.ConnectTwoModules(upstream2, mod.Entering2);
            mod.EnteringMixedAir_UserDefined = null; // don't assign user-defined MA, this is used to compare against primary vs bypass air to ensure measurements are correct
            mod.Leaving.AirConnectionLocation = AirStreamLocation.Leaving_Unit_SAF;
            return mod;
        }

        // MIXED AIR BYPASS DIVERTING
        internal ModuleDivertingAir CreateMixedAirBypassDivertingModule(ModuleConnection mixedAir, ModuleID id)
        {
            // One entering stream splits into primary and secondary leaving connections. The three
            // diverting factories differ only in type, name and leaving tags.
            ModuleDivertingAir mod = Mode.CreateModule<ModuleDivertingAir>(id, ModuleTypeEnum.MixedAirBypassDiverting, "Mixed Air Bypass Diverting");
            mod.Entering = ModuleUtility.ConnectTwoModules(mixedAir, mod.Entering); // connect upstream
            mod.LeavingPrimary.AirConnectionLocation = AirStreamLocation.Leaving_OA_and_RA_Dampers;
            mod.LeavingSecondary.AirConnectionLocation = AirStreamLocation.Leaving_Mixed_Air_Bypass;
            return mod;
        }

        // EXHAUST AIR DIVERTING
        internal ModuleDivertingAir CreateExhaustAirDivertingModule(ModuleConnection returnAir, ModuleID id)
        {
            // Exhaust diverting: the primary side leaves at LeavingRAF and the secondary at the
            // exhaust pressure-drop location.
            ModuleDivertingAir mod = Mode.CreateModule<ModuleDivertingAir>(id, ModuleTypeEnum.ExhaustAirDiverting, "Exhaust Air Diverting");
            mod.Entering = ModuleUtility.ConnectTwoModules(returnAir, mod.Entering); // connect upstream
            mod.LeavingPrimary.AirConnectionLocation = AirStreamLocation.LeavingRAF;
            mod.LeavingSecondary.AirConnectionLocation = AirStreamLocation.LeavingExhaustAirPressureDrop;
            return mod;
        }

        // RETURN AIR BYPASS DIVERTING
        internal ModuleDivertingAir CreateReturnAirBypassDivertingModule(ModuleConnection returnAir, ModuleID id)
        {
            // Return-air bypass diverting: the primary side leaves at LeavingRAF and the secondary
            // at the mixing bypass damper.
            ModuleDivertingAir mod = Mode.CreateModule<ModuleDivertingAir>(id, ModuleTypeEnum.ReturnAirBypassDiverting, "Return Air Bypass Diverting");
            mod.Entering = ModuleUtility.ConnectTwoModules(returnAir, mod.Entering); // connect upstream
            mod.LeavingPrimary.AirConnectionLocation = AirStreamLocation.LeavingRAF;
            mod.LeavingSecondary.AirConnectionLocation = AirStreamLocation.Leaving_Mixing_Bypass_Damper;
            return mod;
        }

        //--HELPERS--
        internal CabinetTemperatureLoss GetCabinetTemperatureLoss()
        {
            // use data entity from database if we have one
            CabinetTemperatureLoss? ctl = Data.CabinetTemperatureLoss;
            // When cold-cabinet adjustment is on and the data has no entry, a default is built:
            // heating delta T from 40 to 80 with 20 percent loss. When adjustment is off, the data
            // value is returned as it is, which may be null.
            if (Config.AdjustCapacityForColdCabinet && ctl is null)
            {
                // otherwise, create a default object if requested
                ctl = new()
                {
                    HeatingMinimumDeltaT = 40.0,
                    HeatingMaximumDeltaT = 80.0,
                    HeatingPercentLoss = 20.0
                };
            }
            return ctl;
        }
    }
}
