/*
 * Plain record of supply voltage, phase and frequency; voltage is a double while phase and
 * frequency are ints.
 */
namespace QUANOTO.Domain.Objects
{
    public class ElectricalConditions
    {
public double Voltage
        {
            get;
            set;
        }

        public int Phase
        {
            get;
            set;
        }

        public int Frequency
        {
            get;
            set;
        }
    }
}
