/*
 * Holds one set of electrical values as text: rating, unit FLA, minimum circuit amp, maximum
 * overcurrent and SCCR.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingElectricalData
    {
        public string Rating { get; set; } = null!;
        public string UnitFLA { get; set; } = null!;
        public string MinimumCircuitAmp { get; set; } = null!;
        public string MaximumOvercurrent { get; set; } = null!;
        public string SCCR { get; set; } = null!;
        public UnitRatingElectricalData()
        { }
    }
}
