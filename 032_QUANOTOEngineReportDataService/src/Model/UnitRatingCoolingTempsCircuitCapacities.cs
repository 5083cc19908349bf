/*
 * Holds one label and value pair, both as text, for the cooling temperatures and circuit
 * capacities table.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingCoolingTempsCircuitCapacities
    {
        public string Categories { get; set; } = null!;
        public string Values { get; set; } = null!;
        public UnitRatingCoolingTempsCircuitCapacities()
        { }
    }
}
