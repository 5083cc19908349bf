/*
 * Wraps a water-cooled condenser's water temperature settings: the parameterless constructor
 * creates a new settings object, and the other stores the passed reference as is.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Unit.Services.Models.Components;

public class WaterCooledCondenserTypeModel : ObservableObject {

    public WaterTemperatureManagement WaterTemperatureManagement { get; set; }

    public WaterCooledCondenserTypeModel() {
        WaterTemperatureManagement = new WaterTemperatureManagement();

    }
    public WaterCooledCondenserTypeModel(WaterTemperatureManagement wtm) {
        WaterTemperatureManagement = wtm; 
    }
}
