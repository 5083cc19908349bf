/*
 * Drives the gas heat component panel. It works out whether an auxiliary heat section applies from
 * the unit's feature string options and sets the model's heat sizing mode to match. It computes
 * and broadcasts the mixed-air condition, runs unit performance, and turns the report dictionary
 * into display rows. Main heat rows are always produced, and auxiliary rows are added only when
 * auxiliary heat is shown.
 */
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    public class GasHeatViewModel : HeatStagingViewModelBase
    {
        /// <summary>
        /// The getter returns null whenever the shared base field holds something other than a
        /// GasHeatModel. A changed value calls UpdateViewModelProps with no option or category, so
        /// only this class's auxiliary-heat and sizing logic does real work; the base's
        /// feature-driven branch needs a category and is skipped.
        /// </summary>
        public GasHeatModel? Model 
        {
            get => _model as GasHeatModel;
            set
            {
                if (SetProperty(ref _model, value))
                    UpdateViewModelProps();
            }
        }

        public GasHeatViewModel() { }

        /// <summary>
        /// The base receives the runtime type of model.Data, not GasHeatModel itself. Assigning
        /// Model afterwards triggers UpdateViewModelProps, so the unit must already be set up by
        /// the base constructor.
        /// </summary>
        public GasHeatViewModel(GasHeatModel model, UnitBase unit) : base(unit, model.Data.GetType())
        {
            Model = model;
        }

        /// <summary>
        /// The order matters: the combined temperature model is sent to listeners before unit
        /// performance runs. The returned rows are built from the fresh EngineResult report
        /// dictionary.
        /// </summary>
        public override List<PerformanceData>? CalculateConditions(Type? typeModel = null)
        {
            CombinedTemperatureModel cTM = CalculateMixedAirCondition(Unit.FeatureString, Unit.OperatingConditions);
            
            Messenger.Send(new CombinedTempModelChangeMessage(cTM));
            EngineResult = CalculateUnitPerformance();

            return GetPerformanceData(EngineResult.ReportDictionary);
        }

        /// <summary>
        /// The values come from EngineResult's report dictionary. Rows with an empty Value, "Main
        /// Heat" and "Auxiliary Heat", act as section headings.
        /// </summary>
        protected override List<PerformanceData> GetPerformanceData(PerformanceValues pv)
        {
            List<PerformanceData> pd = [];

            pd.Add(new PerformanceData() { Name = "Main Heat", Value = "" });

            pd.Add(new PerformanceData()
            {
                Name = "Capacity Input",
                Value = EngineResult?.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH) ?? ""
            });
            pd.Add(new PerformanceData()
            {
                Name = "Capacity Output",
                Value = EngineResult?.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH) ?? ""
            });

            // A missing reading becomes an empty string rather than null, so the pair still
            // formats. For example, a dry bulb of "55" with no wet bulb shows as "55/".
            string db = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb) ?? "";
            string wb = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb) ?? "";
            pd.Add(new PerformanceData()
            {
                Name = "Ent Air Db/Wb",
                Value = db + "/" + wb
            });
            db = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb) ?? "";
            wb = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb) ?? "";
            pd.Add(new PerformanceData()
            {
                Name = "LAT Db/Wb",
                Value = db + "/" + wb
            });
            pd.Add(new PerformanceData()
            {
                Name = "Air Pd",
                Value = EngineResult.ReportDictionary.GetValue(ReportDictionaryStaticPressure.HeaterPressureDrop) ?? ""
            });

            // These are the supplemental-mode values, listed only when UpdateViewModelProps
            // decided auxiliary heat applies.
            if (ShowAuxiliaryHeat)
            {
                pd.Add(new PerformanceData() { Name = "Auxiliary Heat", Value = "" });
                pd.Add(new PerformanceData()
                {
                    Name = "Capacity Input",
                    Value = EngineResult?.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.SupplementalModeCapacityInput_MBH) ?? ""
                });
                pd.Add(new PerformanceData()
                {
                    Name = "Capacity Output",
                    Value = EngineResult?.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityOutputSupplementalMode_MBH) ?? ""
                });

                db = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.SupplementalModeEnteringAirDryBulb_F) ?? "";
                wb = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.SupplementalModeEnteringAirWetBulb_F) ?? "";
                pd.Add(new PerformanceData()
                {
                    Name = "Entering Air Db/Wb",
                    Value = db + "/" + wb
                });
                db = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.SupplementalModeLeavingAirDryBulb_F) ?? "";
                wb = EngineResult.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.SupplementalModeLeavingAirWetBulb_F) ?? "";
                pd.Add(new PerformanceData()
                {
                    Name = "Leaving Air Db/Wb",
                    Value = db + "/" + wb
                });
            }

            return pd;
        }

        public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStrings.FeatureStringCategory? cat = null)
        {
            // Units without gas heat skip all updates here, including the base class feature
            // handling.
            if (Unit.FeatureString.UnitOptions.Has_GasHeat)
            {
                // && binds tighter than ||, so this reads (heat pump and an air- or water-cooled
                // condenser) or main heat as reheat. A heat pump with a water-cooled condenser
                // gives true. A heat pump with neither condenser gives false unless main heat is
                // used as reheat. A change here triggers performance and list rebuilding through
                // the property setter.
                ShowAuxiliaryHeat = Unit.FeatureString.UnitOptions.Has_HeatPump &&
                    (Unit.FeatureString.UnitOptions.Has_AirCooledCond || Unit.FeatureString.UnitOptions.Has_WaterCooledCond) ||
                    Unit.FeatureString.UnitOptions.Has_MainHeatAsReheat;

                // The sizing mode is written to the model data before the base class reacts to the
                // feature change, so any staging rebuild it starts sees the new mode.
                Model.Data.HeatSizing = ShowAuxiliaryHeat ? HeatSizingMode.ECAT_Heat_and_Reheat : HeatSizingMode.PADAPT_Integrated_Reheat;
                base.UpdateViewModelProps(option, cat);
            }
        }
    }
}
