/*
 * Holds up to ten rate steps as parallel arrays, so step i is EnergyOrPower[i] paired with
 * PricePerUnit[i].
 */
namespace ZoneLoadsLib
{
    public class RateSteps
    {
        public double[] EnergyOrPower = new double[10];
        public double[] PricePerUnit = new double[10];

        public RateSteps()
        {
            for (int i = 0; i < 10; i++)
            {
                EnergyOrPower[i] = PricePerUnit[i] = 0;
            }
        }
    }
}
