/*
 * Turns a serialized performance-data payload into the wrapper's own object model.
 * GetPerformanceData parses the bytes with the generated Performancedata parser, then GetAHUData
 * walks the AHU's component sections and sends each one, by its oneof case, to a matching
 * Create... method. Those methods share three generic builders (CreateComponentSection,
 * CreateCoilSection, CreateBaseFilterSection), which make the requested subtype and fill the
 * common fields through GetComponentSectionData. Small Get...Data helpers copy nested messages
 * such as air states, fluid, steam, refrigerant and sound data. The class keeps no state between
 * calls, so each call stands alone and nothing needs to be called in a set order.
 */
using Types = ValbeTra.JobManagerClientWrapper;
using Performancedata;
using ValbeTra.Interface;
using System;
using System.Collections.Generic;

namespace ValbeTra.JobManagerClientWrapper
{
    internal class PerformanceDataReader
    {
        /// <summary>
        /// Entry point. It returns a wrapper PerformanceData whose Ahu holds one converted section
        /// for each recognised section in the payload.
        /// </summary>
        internal PerformanceData GetPerformanceData(byte[] performanceDataBytes)
        {
            // An empty payload returns a new, unfilled PerformanceData at once, and no parse is
            // attempted. A null array would throw on .Length, so callers must pass an array, even
            // an empty one.
            if(performanceDataBytes.Length == 0) return new PerformanceData();

            // This call is fully qualified because, inside this namespace, the bare name
            // PerformanceData resolves to the wrapper's own type and not to the generated message.
            // If the parser cannot read the bytes, it raises an exception, and nothing here
            // catches it, so it reaches the caller.
            var data = Performancedata.PerformanceData.Parser.ParseFrom(performanceDataBytes);
            if (data == null) return new PerformanceData();

            // Here the unqualified PerformanceData is the wrapper type. The enum cast copies the
            // numeric value as it is, so a number with no matching EUnitSystem member still passes
            // through without a check.
            var performanceData = new PerformanceData()
            {
                UnitSystem = (EUnitSystem)data.UnitSystem,
                Ahu = GetAHUData(data.Ahu)
            };

            return performanceData;
        }

        /// <summary>
        /// Reads pdAHU.ComponentSections straight away, so the parsed message must carry an Ahu.
        /// The Types alias keeps the wrapper AHU apart from the generated AHU of the same name.
        /// </summary>
        private Types.AHU GetAHUData(Performancedata.AHU pdAHU)
        {
            var ahu = new Types.AHU();
            // Each call builds a fresh list, so no two results share their section collections.
            ahu.ComponentSections = new List<Interface.IComponentSection>();

            // Recognised sections keep their input order. For example, the inputs fan, filter, fan
            // give three output entries in that same order.
            foreach(var section in pdAHU.ComponentSections)
            {
                // There is no default branch. A section whose case is None, or any case not listed
                // below, is dropped without notice, so the output list can be shorter than the
                // input. For example, five input sections with one unset give four entries.
                switch(section.DerivedCase)
                {
                    // Plenum sections become the wrapper's AccessSection type; the two models name
                    // this section differently.
                    case DerivedFromComponentSection.DerivedOneofCase.PlenumSection:
                        ahu.ComponentSections.Add(CreateAccessSection(section.PlenumSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.FanSection:
                        ahu.ComponentSections.Add(CreateFanSection(section.FanSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.ColdWaterCoilSection:
                        ahu.ComponentSections.Add(CreateColdWaterCoilSection(section.ColdWaterCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HotWaterCoilSection:
                        ahu.ComponentSections.Add(CreateHotWaterCoilSection(section.HotWaterCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.SteamCoilSection:
                        ahu.ComponentSections.Add(CreateSteamCoilSection(section.SteamCoilSection));
                        break;
                    // The DX coil builder is also used for the cooling branch of combo coils
                    // further down.
                    case DerivedFromComponentSection.DerivedOneofCase.DxCoilSection:
                        ahu.ComponentSections.Add(CreateDXCoilSection(section.DxCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.CondensingCoilSection:
                        ahu.ComponentSections.Add(CreateCondensingCoilSection(section.CondensingCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HotWaterIFBCoilSection:
                        ahu.ComponentSections.Add(CreateHotWaterIFBCoilSection(section.HotWaterIFBCoilSection));
                        break;        
                    case DerivedFromComponentSection.DerivedOneofCase.SteamIFBCoilSection:
                        ahu.ComponentSections.Add(CreateSteamIFBCoilSection(section.SteamIFBCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.RunaroundCoilSection:
                        ahu.ComponentSections.Add(CreateRunaroundCoilSection(section.RunaroundCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.ComboCoilSection:
                        ahu.ComponentSections.Add(CreateComboCoilSection(section.ComboCoilSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.DamperSection:
                        ahu.ComponentSections.Add(CreateDamperSection(section.DamperSection));
                        break;
                    // The single-mixing and damper builders are also used for the two nested
                    // chambers of a double-mixing section.
                    case DerivedFromComponentSection.DerivedOneofCase.SingleMixingSection:
                        ahu.ComponentSections.Add(CreateSingleMixingSection(section.SingleMixingSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.DoubleMixingSection:
                        ahu.ComponentSections.Add(CreateDoubleMixingSection(section.DoubleMixingSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.FilterSection:
                        ahu.ComponentSections.Add(CreateFilterSection(section.FilterSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.PbFilterSection:
                        ahu.ComponentSections.Add(CreatePBFilterSection(section.PbFilterSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.ElectricHeaterSection:
                        ahu.ComponentSections.Add(CreateElectricHeaterSection(section.ElectricHeaterSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.GasHeaterSection:
                        ahu.ComponentSections.Add(CreateGasHeaterSection(section.GasHeaterSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HumidifierSection:
                        ahu.ComponentSections.Add(CreateHumidifierSection(section.HumidifierSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.AttenuatorSection:
                        ahu.ComponentSections.Add(CreateAttenuatorSection(section.AttenuatorSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.BlenderSection:
                        ahu.ComponentSections.Add(CreateBlenderSection(section.BlenderSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.ManualSection:
                        ahu.ComponentSections.Add(CreateManualSection(section.ManualSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HeatWheelSection:
                        ahu.ComponentSections.Add(CreateHeatWheelSection(section.HeatWheelSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.RecuperatorSection:
                        ahu.ComponentSections.Add(CreateRecuperatorSection(section.RecuperatorSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HeatpipeSection:
                        ahu.ComponentSections.Add(CreateHeatpipeSection(section.HeatpipeSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HorseshoeHeatpipeSection:
                        ahu.ComponentSections.Add(CreateHorseshoeHeatpipeSection(section.HorseshoeHeatpipeSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.EvaporativeCoolerSection:
                        ahu.ComponentSections.Add(CreateEvaporativeCoolerSection(section.EvaporativeCoolerSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.ExtendedBaseFrameSection:
                        ahu.ComponentSections.Add(CreateExtendedBaseFrameSection(section.ExtendedBaseFrameSection));
                        break;
                    case DerivedFromComponentSection.DerivedOneofCase.HybridSection:
                        ahu.ComponentSections.Add(CreateHybridSection(section.HybridSection));
                        break;

                }
            }

            // The unit-level fields are copied after the sections. Their order does not matter,
            // since neither depends on the section list.
            ahu.Weight = pdAHU.Weight;
            // Like the unit system, this enum value is cast without a range check.
            ahu.UnitLocation = (EUnitLocation)pdAHU.UnitLocation;

            return ahu;

        }

        /// <summary>
        /// This builder, and every section builder down to CreateElectricHeaterSection, carries
        /// only the common component fields. Each one just chooses its wrapper subtype for
        /// CreateComponentSection, which also accepts a missing ComponentSection.
        /// </summary>
        private HybridSection CreateHybridSection(Performancedata.HybridSection pbHybridSection)
        {
            var hybridSection = CreateComponentSection<HybridSection>(pbHybridSection.ComponentSection);
            return hybridSection;
        }

        private ExtendedBaseFrameSection CreateExtendedBaseFrameSection(Performancedata.ExtendedBaseFrameSection pbExtendedBaseFrameSection)
        {
            var extendedBaseFrameSection = CreateComponentSection<ExtendedBaseFrameSection>(pbExtendedBaseFrameSection.ComponentSection);
            return extendedBaseFrameSection;
        }

        private EvaporativeCoolerSection CreateEvaporativeCoolerSection(Performancedata.EvaporativeCoolerSection pbEvaporativeCoolerSection)
        {
            var evaporativeCoolerSection = CreateComponentSection<EvaporativeCoolerSection>(pbEvaporativeCoolerSection.ComponentSection);
            return evaporativeCoolerSection;
        }

        private HorseshoeHeatpipeSection CreateHorseshoeHeatpipeSection(Performancedata.HorseshoeHeatpipeSection pbHorseshoeHeatpipeSection)
        {
            var horseshoeHeatpipelSection = CreateComponentSection<HorseshoeHeatpipeSection>(pbHorseshoeHeatpipeSection.ComponentSection);
            return horseshoeHeatpipelSection;
        }

        private HeatpipeSection CreateHeatpipeSection(Performancedata.HeatpipeSection pbHeatpipeSection)
        {
            var heatpipeSection = CreateComponentSection<HeatpipeSection>(pbHeatpipeSection.ComponentSection);
            return heatpipeSection;
        }

        private RecuperatorSection CreateRecuperatorSection(Performancedata.RecuperatorSection pbRecuperatorSection)
        {
            var recuperatorSection = CreateComponentSection<RecuperatorSection>(pbRecuperatorSection.ComponentSection);
            return recuperatorSection;
        }

        private HeatWheelSection CreateHeatWheelSection(Performancedata.HeatWheelSection pbHeatWheelSection)
        {
            var heatWheelSection = CreateComponentSection<HeatWheelSection>(pbHeatWheelSection.ComponentSection);
            return heatWheelSection;
        }

        /// <summary>
        /// A manual section has no fields of its own beyond the common component data.
        /// </summary>
        private ManualSection CreateManualSection(Performancedata.ManualSection pbManualSection)
        {
            var manualSection = CreateComponentSection<ManualSection>(pbManualSection.ComponentSection);
            return manualSection;
        }

        private BlenderSection CreateBlenderSection(Performancedata.BlenderSection pbBlenderSection)
        {
            var blenderSection = CreateComponentSection<BlenderSection>(pbBlenderSection.ComponentSection);          
            return blenderSection;
        }

        private AttenuatorSection CreateAttenuatorSection(Performancedata.AttenuatorSection pbAttenuatorSection)
        {
            var attenuatorSection = CreateComponentSection<AttenuatorSection>(pbAttenuatorSection.ComponentSection);
            return attenuatorSection;
        }

        private HumidifierSection CreateHumidifierSection(Performancedata.HumidifierSection pbHumidifierSection)
        {
            var humidifierSection = CreateComponentSection<HumidifierSection>(pbHumidifierSection.ComponentSection);
            return humidifierSection;
        }

        private GasHeaterSection CreateGasHeaterSection(Performancedata.GasHeaterSection pbGasHeaterSection)
        {
            var gasHeaterSection = CreateComponentSection<GasHeaterSection>(pbGasHeaterSection.ComponentSection);
            return gasHeaterSection;
        }

        private ElectricHeaterSection CreateElectricHeaterSection(Performancedata.ElectricHeaterSection pbElectricHeaterSection)
        {
            var electricHeaterSection = CreateComponentSection<ElectricHeaterSection>(pbElectricHeaterSection.ComponentSection);

            return electricHeaterSection;
        }

        /// <summary>
        /// A PB filter holds two filter stages, and each is converted on its own. A missing stage
        /// becomes an empty FilterInfo rather than null, as GetFilterInfoData shows.
        /// </summary>
        private PBFilterSection CreatePBFilterSection(Performancedata.PBFilterSection pbPBFilterSection)
        {
            // CreateBaseFilterSection reads its argument directly, so the BaseFilterSection
            // message must be present. CreateComponentSection, by contrast, accepts a missing one.
            var pbFilterSection = CreateBaseFilterSection<PBFilterSection>(pbPBFilterSection.BaseFilterSection);

            pbFilterSection.PreFilterInfo = GetFilterInfoData(pbPBFilterSection.PreFilterInfo);
            pbFilterSection.FinalFilterInfo = GetFilterInfoData(pbPBFilterSection.FinalFilterInfo);

            return pbFilterSection;
        }

        /// <summary>
        /// A plain filter section has one FilterInfo, in place of the pre and final pair held by
        /// the PB variant.
        /// </summary>
        private FilterSection CreateFilterSection(Performancedata.FilterSection pbFilterSection)
        {
            var filterSection = CreateBaseFilterSection<FilterSection>(pbFilterSection.BaseFilterSection);
            filterSection.FilterInfo = GetFilterInfoData(pbFilterSection.FilterInfo);

            return filterSection;
        }

        /// <summary>
        /// Despite the nullable return type, this never returns null. An absent message yields a
        /// default FilterInfo, so callers get an object in both cases.
        /// </summary>
        private FilterInfo? GetFilterInfoData(Performancedata.FilterInfo? pbFilterInfo)
        {
            if (pbFilterInfo == null) return new FilterInfo();

            // Type is cast to EFilterType without a check. The remaining values are copied one to
            // one.
            return new FilterInfo()
            {
                Type = (EFilterType)pbFilterInfo.Type,
                TypeDescription = pbFilterInfo.TypeDescription,
                Manufacturer = pbFilterInfo.Manufacturer,
                Efficiency = pbFilterInfo.Efficiency,
                Subtype = pbFilterInfo.Subtype,
                Depth = pbFilterInfo.Depth
            };
        }

        /// <summary>
        /// Builds the outer section first, then its two nested chambers through the single-mixing
        /// and damper builders. Those builders read the chamber message's ComponentSection, so
        /// MixingChamber and ReturnChamber must both be present, although their inner
        /// ComponentSection may be missing.
        /// </summary>
        private DoubleMixingSection CreateDoubleMixingSection(Performancedata.DoubleMixingSection pbDoubleMixingSection)
        {

            var doubleMixingSection = CreateComponentSection<DoubleMixingSection>(pbDoubleMixingSection.ComponentSection);

            doubleMixingSection.MixingChamber = CreateSingleMixingSection(pbDoubleMixingSection.MixingChamber);
            doubleMixingSection.ReturnChamber = CreateDamperSection(pbDoubleMixingSection.ReturnChamber);
            doubleMixingSection.ZShaped = pbDoubleMixingSection.ZShaped;

            return doubleMixingSection;
        }

        private SingleMixingSection CreateSingleMixingSection(Performancedata.SingleMixingSection pbSingleMixingSection)
        {
            var singleMixingSection = CreateComponentSection<SingleMixingSection>(pbSingleMixingSection.ComponentSection);

            return singleMixingSection;
        }

        private DamperSection CreateDamperSection(Performancedata.DamperSection pbDamperSection)
        {
            var damperSection = CreateComponentSection<DamperSection>(pbDamperSection.ComponentSection);

            return damperSection;
        }

        private ComboCoilSection CreateComboCoilSection(Performancedata.ComboCoilSection pbComboCoilSection)
        {
            // Combo coils have common component fields only; they take no CoilSection face
            // velocity of their own.
            var comboCoilSection = CreateComponentSection<ComboCoilSection>(pbComboCoilSection.ComponentSection);

            comboCoilSection.UseChilled = pbComboCoilSection.UseChilled;
            // Only one cooling branch is built. When UseChilled is true, ColdWaterCoilSection is
            // filled; when it is false, DxCoilSection is filled. The other property keeps whatever
            // value the new object started with, and only the message for the chosen branch needs
            // to be present.
            if (comboCoilSection.UseChilled)
                comboCoilSection.ColdWaterCoilSection = CreateColdWaterCoilSection(pbComboCoilSection.ColdWaterCoilSection);
            else
                comboCoilSection.DxCoilSection = CreateDXCoilSection(pbComboCoilSection.DxCoilSection);

            // The hot-water coil is converted whatever the values of UseChilled and UsePreheat, so
            // that message must always be present.
            comboCoilSection.HotWaterCoilSection = CreateHotWaterCoilSection(pbComboCoilSection.HotWaterCoilSection);
            comboCoilSection.UsePreheat = pbComboCoilSection.UsePreheat;

            return comboCoilSection;
        }

        private RunaroundCoilSection CreateRunaroundCoilSection(Performancedata.RunaroundCoilSection pbRunaroundCoilSection)
        {
            var runaroundCoilSection = CreateComponentSection<RunaroundCoilSection>(pbRunaroundCoilSection.ComponentSection);

            // Both coils are optional here. A missing one leaves its property unassigned instead
            // of failing, which is unlike the combo coil's required hot-water coil.
            if (pbRunaroundCoilSection.ColdWaterCoilSection != null)
                runaroundCoilSection.ColdWaterCoilSection = CreateColdWaterCoilSection(pbRunaroundCoilSection.ColdWaterCoilSection);
            if (pbRunaroundCoilSection.HotWaterCoilSection != null)
                runaroundCoilSection.HotWaterCoilSection = CreateHotWaterCoilSection(pbRunaroundCoilSection.HotWaterCoilSection);

            return runaroundCoilSection;
        }

        /// <summary>
        /// Steam IFB mirrors the steam coil: common coil fields first, then the heater air side and
        /// the steam conditions.
        /// </summary>
        private SteamIFBCoilSection CreateSteamIFBCoilSection(Performancedata.SteamIFBCoilSection pbSteamIFBCoilSection)
        {
            var steamIFBCoilSection = CreateCoilSection<SteamIFBCoilSection>(pbSteamIFBCoilSection.CoilSection);

            steamIFBCoilSection.Heater = GetHeaterData(pbSteamIFBCoilSection.Heater);
            steamIFBCoilSection.SteamInfo = GetSteamInfoData(pbSteamIFBCoilSection.SteamInfo);

            return steamIFBCoilSection;
        }
        /// <summary>
        /// Hot-water IFB mirrors the hot-water coil: common coil fields first, then the heater air
        /// side and the water-side fluid data.
        /// </summary>
        private HotWaterIFBCoilSection CreateHotWaterIFBCoilSection(Performancedata.HotWaterIFBCoilSection pbHotWaterIFBCoilSection)
        {
            var hotWaterIFBCoilSection = CreateCoilSection<HotWaterIFBCoilSection>(pbHotWaterIFBCoilSection.CoilSection);

            hotWaterIFBCoilSection.Heater = GetHeaterData(pbHotWaterIFBCoilSection.Heater);
            hotWaterIFBCoilSection.FluidInfo = GetFluidInfoData(pbHotWaterIFBCoilSection.FluidInfo);

            return hotWaterIFBCoilSection;
        }

        private AccessSection CreateAccessSection(Performancedata.PlenumSection pbAccessSection)
        {
            var accessSection = CreateComponentSection<AccessSection>(pbAccessSection.ComponentSection);
            return accessSection;
        }


        private CondensingCoilSection CreateCondensingCoilSection(Performancedata.CondensingCoilSection pbCondensingCoilSection)
        {
            // A condensing coil is treated as a heater on the air side. Its refrigerant data comes
            // from CondensingInfo, which lacks the evaporating and liquid temperatures found in
            // DXInfo.
            var condensingCoilSection = CreateCoilSection<CondensingCoilSection>(pbCondensingCoilSection.CoilSection);

            condensingCoilSection.Heater = GetHeaterData(pbCondensingCoilSection.Heater);
            condensingCoilSection.CondensingInfo = GetCondensingInfoData(pbCondensingCoilSection.CondensingInfo);

            return condensingCoilSection;
        }

        private DXCoilSection CreateDXCoilSection(Performancedata.DXCoilSection pbDXCoilSection)
        {
            // DX and cold-water coils fill Cooler, while the heating coils fill Heater. The Cooler
            // path also copies DryCoilPressureDrop.
            var dxCoilSection = CreateCoilSection<DXCoilSection>(pbDXCoilSection.CoilSection);

            dxCoilSection.Cooler = GetCoolerData(pbDXCoilSection.Cooler);
            dxCoilSection.DxInfo = GetDXInfoData(pbDXCoilSection.DxInfo);

            return dxCoilSection;
        }

        private SteamCoilSection CreateSteamCoilSection(Performancedata.SteamCoilSection pbSteamCoilSection)
        {
            var steamCoilSection = CreateCoilSection<SteamCoilSection>(pbSteamCoilSection.CoilSection);

            steamCoilSection.Heater = GetHeaterData(pbSteamCoilSection.Heater);
            steamCoilSection.SteamInfo = GetSteamInfoData(pbSteamCoilSection.SteamInfo);

            return steamCoilSection;
        }

        private HotWaterCoilSection CreateHotWaterCoilSection(Performancedata.HotWaterCoilSection pbHotWaterCoilSection)
        {
            var hotWaterCoilSection = CreateCoilSection<HotWaterCoilSection>(pbHotWaterCoilSection.CoilSection);

            hotWaterCoilSection.Heater = GetHeaterData(pbHotWaterCoilSection.Heater);
            hotWaterCoilSection.FluidInfo = GetFluidInfoData(pbHotWaterCoilSection.FluidInfo); 

            return hotWaterCoilSection;
        }

        /// <summary>
        /// Cold-water coils share GetFluidInfoData with the two hot-water variants, so all
        /// water-side data has the same shape.
        /// </summary>
        private ColdWaterCoilSection CreateColdWaterCoilSection(Performancedata.ColdWaterCoilSection pbColdWaterCoilSection)
        {
            var coldWaterCoilSection = CreateCoilSection<ColdWaterCoilSection>(pbColdWaterCoilSection.CoilSection);

            coldWaterCoilSection.Cooler = GetCoolerData(pbColdWaterCoilSection.Cooler);
            coldWaterCoilSection.FluidInfo = GetFluidInfoData(pbColdWaterCoilSection.FluidInfo);

            return coldWaterCoilSection;
        }

        /// <summary>
        /// A flat field copy. FanType, FanSupplier and MotorPole are cast to enums without range
        /// checks, and the two fan sound spectra go through GetSoundSpectrumData, which needs both
        /// messages present.
        /// </summary>
        private FanSection CreateFanSection(Performancedata.FanSection pbFanSection)
        {
            var fanSection = CreateComponentSection<FanSection>(pbFanSection.ComponentSection);

            fanSection.FanType = (EFanType)pbFanSection.FanType;
            fanSection.FanTypeDescription = pbFanSection.FanTypeDescription;
            fanSection.FanSupplier = (EFanSupplier)pbFanSection.FanSupplier;
            fanSection.FanEfficiency = pbFanSection.FanEfficiency;
            fanSection.FanAbsorbedPower = pbFanSection.FanAbsorbedPower;
            fanSection.FanSpeed = pbFanSection.FanSpeed;
            fanSection.FanMaximumSpeed = pbFanSection.FanMaximumSpeed;
            fanSection.FanSystemEffect = pbFanSection.FanSystemEffect;
            fanSection.FanTotalStaticPressure = pbFanSection.FanTotalStaticPressure;
            fanSection.FanDynamicPressure = pbFanSection.FanDynamicPressure;
            fanSection.FanTotalPressure = pbFanSection.FanTotalPressure;
            fanSection.FanSingleInletSoundSpectrum = GetSoundSpectrumData(pbFanSection.FanSingleInletSoundSpectrum);
            fanSection.FanSingleOutletSoundSpectrum = GetSoundSpectrumData(pbFanSection.FanSingleOutletSoundSpectrum);
            fanSection.MotorPole = (EMotorPole)pbFanSection.MotorPole;
            fanSection.MotorSpeed = pbFanSection.MotorSpeed;
            fanSection.MotorPower = pbFanSection.MotorPower;
            fanSection.MotorAmps = pbFanSection.MotorAmps;
            fanSection.MotorEfficiency = pbFanSection.MotorEfficiency;
            // The explicit cast narrows the value to int. If the source field is a floating value,
            // C# drops the fraction, so 72.9 would become 72.
            fanSection.PercentageWheelWidth = (int)pbFanSection.PercentageWheelWidth;
            fanSection.MotorSupplier = pbFanSection.MotorSupplier;
            fanSection.MotorFrame = pbFanSection.MotorFrame;
            fanSection.MotorPoleDescription = pbFanSection.MotorPoleDescription;
            fanSection.FanSupplierDescription = pbFanSection.FanSupplierDescription;

            return fanSection;
        }

        /// <summary>
        /// The new() constraint lets one builder create whichever filter subtype the caller asks
        /// for. The caller then sets the subtype's own filter info after the shared frame and
        /// arrangement fields.
        /// </summary>
        private T CreateBaseFilterSection<T>(Performancedata.BaseFilterSection? pbBaseFilterSection) where T : BaseFilterSection, new()
        {
            var baseFilterSection = new T();

            // Unlike CreateComponentSection, there is no null check here, so the filter's
            // ComponentSection must be present.
            GetComponentSectionData(baseFilterSection, pbBaseFilterSection.ComponentSection);

            baseFilterSection.AvailableWidth = pbBaseFilterSection.AvailableWidth;
            baseFilterSection.AvailableHeight = pbBaseFilterSection.AvailableHeight;
            baseFilterSection.ArrangementDescription = pbBaseFilterSection.ArrangementDescription;
            baseFilterSection.WithdrawalDescription = pbBaseFilterSection.WithdrawalDescription;
            baseFilterSection.NumberOfFilterSets = pbBaseFilterSection.NumberOfFilterSets;
            baseFilterSection.FrameMaterial = pbBaseFilterSection.FrameMaterial;
            baseFilterSection.FrameMaterialDescription = pbBaseFilterSection.FrameMaterialDescription;

            return baseFilterSection;
        }

        /// <summary>
        /// This is the central builder for section types. When pbComponentSection is null, it
        /// returns a T left as its constructor made it instead of failing, so a section without
        /// common data still appears in the AHU list.
        /// </summary>
        private T CreateComponentSection<T>(Performancedata.ComponentSection? pbComponentSection) where T : ComponentSection, new()
        {
            var componentSection = new T();
            if(pbComponentSection != null)
                GetComponentSectionData(componentSection, pbComponentSection);

            return componentSection;
        }

        /// <summary>
        /// Copies the seven fields shared by every section. The SoundSpectrum message is read
        /// without a null check, so it must be present whenever this runs.
        /// </summary>
        private void GetComponentSectionData(ComponentSection componentSection, Performancedata.ComponentSection pbComponentSection)
        {
            componentSection.SupplyAirVolume = pbComponentSection.SupplyAirVolume;
            componentSection.ExhaustAirVolume = pbComponentSection.ExhaustAirVolume;
            componentSection.SupplyPressureDrop = pbComponentSection.SupplyPressureDrop;
            componentSection.ExhaustPressureDrop = pbComponentSection.ExhaustPressureDrop;
            componentSection.Weight = pbComponentSection.Weight;
            componentSection.SoundSpectrum = GetSoundSpectrumData(pbComponentSection.SoundSpectrum);
            componentSection.Description = pbComponentSection.Description;
        }

        /// <summary>
        /// Coil subtypes get the common component fields plus FaceVelocity here. Each
        /// Create...CoilSection then adds its Heater or Cooler and its medium-specific info.
        /// </summary>
        private T CreateCoilSection<T>(Performancedata.CoilSection pbCoilSection) where T : CoilSection, new()
        {
            // Unlike CreateComponentSection, this passes ComponentSection on without checking it,
            // so coil messages must carry one.
            var coilSection = new T();

            GetComponentSectionData(coilSection, pbCoilSection.ComponentSection);

            coilSection.FaceVelocity = pbCoilSection.FaceVelocity;

            return coilSection;
        }
           
        /// <summary>
        /// A straight field-by-field copy, shared by the hot-water, cold-water and hot-water IFB
        /// coils. The message must be present.
        /// </summary>
        private FluidInfo GetFluidInfoData(Performancedata.FluidInfo pbFluidInfo)
        {
            return new FluidInfo()
            {
                WaterFlow = pbFluidInfo.WaterFlow,
                WaterOnTemperature = pbFluidInfo.WaterOnTemperature,
                WaterOffTemperature = pbFluidInfo.WaterOffTemperature,
                MaximumWaterPressureDrop = pbFluidInfo.MaximumWaterPressureDrop,
                WaterVelocity = pbFluidInfo.WaterVelocity,
                WaterPressureDrop = pbFluidInfo.WaterPressureDrop,
                Efficiency = pbFluidInfo.Efficiency
            };
        }

        private Cooler GetCoolerData(Performancedata.Cooler pbCooler)
        {
            // The Cooler sets its own DryCoilPressureDrop first. It is then passed as its
            // HeaterCooler base, so the shared air-side fields come from the same helper that
            // heaters use.
            var cooler = new Cooler() { DryCoilPressureDrop = pbCooler.DryCoilPressureDrop };

            GetHeaterCoolerData(cooler, pbCooler.HeaterCooler);

            return cooler;
        }

        /// <summary>
        /// A Heater adds nothing beyond the shared HeaterCooler fields. Despite the nullable
        /// annotation, pbHeater and its HeaterCooler are read directly, so both must be present.
        /// </summary>
        private Heater GetHeaterData(Performancedata.Heater? pbHeater)
        {
            var heater = new Heater();
            GetHeaterCoolerData(heater, pbHeater.HeaterCooler);

            return heater;
        }


        /// <summary>
        /// Shared by heaters and coolers. The entering and leaving air states are each converted
        /// through GetAirInputData, and DensityType is cast without a range check.
        /// </summary>
        private void GetHeaterCoolerData(HeaterCooler heaterCooler, Performancedata.HeaterCooler? pbHeaterCooler)
        {
            heaterCooler.AirOn = GetAirInputData(pbHeaterCooler.AirOn);
            heaterCooler.AirOff = GetAirInputData(pbHeaterCooler.AirOff);
            heaterCooler.Duty = pbHeaterCooler.Duty;
            heaterCooler.DensityType = (EDensityType)pbHeaterCooler.DensityType;
            heaterCooler.AirDensity = pbHeaterCooler.AirDensity;
            heaterCooler.AirSpecificHeat = pbHeaterCooler.AirSpecificHeat;
            heaterCooler.AirVolume = pbHeaterCooler.AirVolume;
        }

        /// <summary>
        /// Copies dry-bulb temperature, wet-bulb temperature and relative humidity with no
        /// conversion. The nullable parameter is still read without a check.
        /// </summary>
        private AirInput GetAirInputData(Performancedata.AirInput? pbAirInput)
        {
            return new AirInput()
            {
                DryBulbTemperature = pbAirInput.DryBulbTemperature,
                WetBulbTemperature = pbAirInput.WetBulbTemperature,
                RelativeHumidity = pbAirInput.RelativeHumidity
            };
        }

        /// <summary>
        /// Copies the steam pressure, quantity and temperature one to one, for both steam coil
        /// variants.
        /// </summary>
        private SteamInfo GetSteamInfoData(Performancedata.SteamInfo? pbSteamInfo)
        {
            return new SteamInfo()
            {
                SteamPressure = pbSteamInfo.SteamPressure,
                SteamQuantity = pbSteamInfo.SteamQuantity,
                SteamTemperature = pbSteamInfo.SteamTemperature
            };
        }

        /// <summary>
        /// Copies eight refrigerant values unchanged. Among them are the evaporating and liquid
        /// temperatures, which CondensingInfo lacks.
        /// </summary>
        private DXInfo GetDXInfoData(Performancedata.DXInfo? pbDXInfo)
        {
            return new DXInfo()
            {
                CondensingTemperature = pbDXInfo.CondensingTemperature,
                EvaporatingTemperature = pbDXInfo.EvaporatingTemperature,
                LiquidTemperature = pbDXInfo.LiquidTemperature,
                MaximumRefrigerantPressureDrop =pbDXInfo.MaximumRefrigerantPressureDrop,
                RefrigerantPressureDrop = pbDXInfo.RefrigerantPressureDrop,
                RefrigerantTemperatureDrop = pbDXInfo.RefrigerantTemperatureDrop,
                SubcoolingTemperature = pbDXInfo.SubcoolingTemperature,
                SuperheatTemperature = pbDXInfo.SuperheatTemperature,                
            };
        }

        /// <summary>
        /// Copies six refrigerant values. This is the same set as DXInfo without the evaporating
        /// and liquid temperatures.
        /// </summary>
        private CondensingInfo GetCondensingInfoData(Performancedata.CondensingInfo pbCondensingInfo)
        {
            return new CondensingInfo()
            {
                CondensingTemperature = pbCondensingInfo.CondensingTemperature,
                MaximumRefrigerantPressureDrop = pbCondensingInfo.MaximumRefrigerantPressureDrop,
                RefrigerantPressureDrop = pbCondensingInfo.RefrigerantPressureDrop,
                RefrigerantTemperatureDrop = pbCondensingInfo.RefrigerantTemperatureDrop,
                SubcoolingTemperature = pbCondensingInfo.SubcoolingTemperature,
                SuperheatTemperature = pbCondensingInfo.SuperheatTemperature,
            };
        }

        /// <summary>
        /// Copies the eight band levels, from Hz63 to Hz8000, plus LWA, unchanged. It is used for
        /// section spectra and for the fan inlet and outlet spectra alike.
        /// </summary>
        private SoundSpectrum GetSoundSpectrumData(Performancedata.SoundSpectrum soundSpectrum)
        {
            return new SoundSpectrum()
            {
                Hz63 = soundSpectrum.Hz63,
                Hz125 = soundSpectrum.Hz125,
                Hz250 = soundSpectrum.Hz250,
                Hz500 = soundSpectrum.Hz500,
                Hz1000 = soundSpectrum.Hz1000,
                Hz2000 = soundSpectrum.Hz2000,
                Hz4000 = soundSpectrum.Hz4000,
                Hz8000 = soundSpectrum.Hz8000,
                LWA = soundSpectrum.LWA
            };
        }
    }
}
