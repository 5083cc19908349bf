/*
 * Plain record of a motor operating point: power, speed, current, frequency, efficiency and speed
 * limits, plus the supply conditions it runs on.
 */
namespace QUANOTO.Domain.Objects
{
    public class MotorConditions
    {
        public double Power
        {
            get;
            set;
        }

        /// <summary>
        /// Nested reference, null until assigned; its Frequency is an int, separate from the double
        /// Frequency below.
        /// </summary>
        public ElectricalConditions ElectricalConditions
        {
            get;
            set;
        }

        public double Rpm
        {
            get;
            set;
        }

        public double Current
        {
            get;
            set;
        }

        public double Frequency
        {
            get;
            set;
        }

        public double Efficiency
        {
            get;
            set;
        }

        public double MinimumRpm
        {
            get;
            set;
        }

        public double MaximumRpm
        {
            get;
            set;
        }
    }
}
