namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    /// <summary>
    /// A job scenario's number; scenario one is the order's primary scenario.
    /// </summary>
    public enum ScenarioNumberTypes
    {
        Scenario_One = 1
    }
}
