namespace QUANOTO.Engine.Report.DataService
{
    /// <summary>
    /// The unit input sources (UnitInputSource.Id in the orders database) whose units a report
    /// loads: QUANOTO's own units and those entered through RALRITO.
    /// </summary>
    public enum QUANOTOEnviornment : long
    {
        Ord = 1,
        RestOfWorld = 2
    }
}
