/*
 * Drives the electric main heat component. `CalculateConditions` computes the mixed-air condition
 * from the unit's feature string and operating conditions and broadcasts it. It then runs the unit
 * performance calculation and turns the report into display rows. `UpdateViewModelProps` acts only
 * on units with electric heat. It decides whether auxiliary heat is shown and sets the model's
 * heat sizing mode to match before the base refresh runs.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;
using CommunityToolkit.Mvvm.Messaging;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Unit.Services.Models;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ElectricHeatViewModel : HeatStagingViewModelBase
{
    public ElectricHeatModel? Model
    {
        get => _model as ElectricHeatModel;
        set{if (SetProperty(ref _model, value))UpdateViewModelProps();}
    }

    public ElectricHeatViewModel()
    {
    }


    public ElectricHeatViewModel(ElectricHeatModel model, QUANOTO.Unit.Services.Models.UnitBase unit) : base(unit, model.Data.GetType())
    {
        Model = model;
    }
    /// <summary>
    /// `typeModel` is not used here.
    /// </summary>
    public override List<PerformanceData> CalculateConditions(Type? typeModel = null)
    {
        var res =
            CalculateMixedAirCondition(Unit.FeatureString, this.Unit.OperatingConditions);
        // The mixed-air result is broadcast before the unit performance is calculated.
        Messenger.Send(new CombinedTempModelChangeMessage(res));
        
        // The engine result is kept in `EngineResult`, and its report dictionary feeds the rows.
        EngineResult = CalculateUnitPerformance(null);

        return GetPerformanceData(EngineResult.ReportDictionary);
    }

    protected override List<PerformanceData> GetPerformanceData(PerformanceValues pv)
    {
        // Rows are appended in display order, with header rows such as `"Main Heat"` carrying an
        // empty value.
        var data = new List<PerformanceData>();

        data.Add(new PerformanceData { Name = "Main Heat", Value = "" });
        data.Add(new PerformanceData { Name = "Capacity Input", Value = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.CapacityInput) ?? "" } );
        data.Add(new PerformanceData { Name = "Capacity Output", Value = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW) ?? "" } );
        // Missing report values become empty text, so an absent dry bulb and wet bulb pair
        // displays as `"/"`.
        var db = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb) ?? "" ;
        var wb = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb) ?? "";
        data.Add(new PerformanceData { Name = "Entering Air Db/Wb", Value = $"{db}/{wb}" });
        db = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb) ?? "";
        wb = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb) ?? "";
        data.Add(new PerformanceData { Name = "Leaving Air Db/Wb", Value = $"{db}/{wb}" });
        // The pressure drop comes from the static pressure report dictionary, not the electric
        // heat one.
        data.Add(new PerformanceData { Name = "Air Pd", Value = pv.GetValue(ReportDictionaryStaticPressure.HeaterPressureDrop) ?? "" } );

        // The five auxiliary rows are appended only when auxiliary heat is shown, so the list
        // holds 6 or 11 rows.
        if (ShowAuxiliaryHeat)
        {
            data.Add(new PerformanceData { Name = "Auxiliary Heat", Value = ""});
            data.Add(new PerformanceData { Name = "Capacity Input", Value = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeCapacityInput_kW) ?? "" } );
            data.Add(new PerformanceData { Name = "Capacity Output", Value = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.CapacityOutputSupplementalMode_kW) ?? "" } );
            db = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeEnteringAirDryBulb_F) ?? "" ;
            wb = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeEnteringAirWetBulb_F) ?? "";
            data.Add(new PerformanceData { Name = "Entering Air Db/Wb", Value = $"{db}/{wb}" });
            db = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeLeavingAirDryBulb_F) ?? "";
            wb = pv.GetValue(ReportDictionaryHeatingSectionElectricHeat.SupplementalModeLeavingAirWetBulb_F) ?? "";
            data.Add(new PerformanceData { Name = "Leaving Air Db/Wb", Value = $"{db}/{wb}" });
        }

        return data;
    }

    public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
    {
        // Comparing with `true` means a null flag counts as no electric heat; then nothing at all
        // runs, including the base refresh.
        if (Unit.FeatureString.UnitOptions.Has_ElectricHeat==true)
        {
            // `&&` binds tighter than `||`: a heat pump with an air- or water-cooled condenser
            // qualifies, and so does main heat used as reheat regardless of the other flags; a
            // heat pump with neither condenser type does not.
            if (Unit.FeatureString.UnitOptions.Has_HeatPump && (Unit.FeatureString.UnitOptions.Has_AirCooledCond || Unit.FeatureString.UnitOptions.Has_WaterCooledCond) ||
                Unit.FeatureString.UnitOptions.Has_MainHeatAsReheat==true)
            {
                ShowAuxiliaryHeat = true;
                // With auxiliary heat shown, the main heater is sized only.
                Model.Data.HeatSizing = HeatSizingMode.SizingOnly;
            }
            else
            {
                ShowAuxiliaryHeat = false;
                // Otherwise it is sized with capacity.
                Model.Data.HeatSizing = HeatSizingMode.WithCapacity;
            }
            
            // The base refresh runs after `ShowAuxiliaryHeat` and `HeatSizing` are set, so it sees
            // the new values.
            base.UpdateViewModelProps(option, cat);
        }
    }
}
