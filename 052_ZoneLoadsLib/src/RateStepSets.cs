/*
 * Pairs a consumption step table with a demand step table.
 */
namespace ZoneLoadsLib
{
    public class RateStepSets
    {
        public RateSteps Consumption = new RateSteps();
        public RateSteps Demand = new RateSteps();
        public RateStepSets()
        {
        }
    }
}
