namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    /// <summary>
    /// The component panels that carry performance data (DisplayComponent runs their calculation);
    /// each value is the component's Id (ComponentModelType's position).
    /// </summary>
    public enum PanelEnum
    {
        Constant = 1,           // chilled water coil
        VariableCooling = 22,   // waterside economizer
        Heating = 9,            // gas heat
        HeatingEntalpic = 10,   // heat wheel
        HeatingGreaseEntalpic = 11, // hot water heat
        HeatingGreaseSteam = 18,    // steam preheat
        HeatingSteam = 17           // steam heat
    }

    /// <summary>
    /// Component Ids a unit page opens directly.
    /// </summary>
    public enum ComponentType
    {
        Heats = 17 // steam heat
    }
}
