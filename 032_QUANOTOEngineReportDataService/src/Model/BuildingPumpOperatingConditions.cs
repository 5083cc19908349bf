/*
 * Fluid flow, pressure drop and site altitude for a building pump, each kept as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class BuildingPumpOperatingConditions
    {
        public string FluidFlow { get; set; }
        public string PressureDrop { get; set; }
        public string SiteAltitude { get; set; }
    }
}
