/*
 * Describes a fan part by tested and maximum speed, diameter, static pressure limit, type, blade
 * count, Wr2, weight, inlet and outlet areas, price and sound data, all as plain settable
 * properties with no checks.
 */
using QUANOTO.Domain.Enums;
using QUANOTO.Utility.Objects;

namespace QUANOTO.Domain.Objects
{
    public class Fan : Part
    {
        public double TestedRpm
        {
            get;
            set;
        }

        public double Diameter
        {
            get;
            set;
        }

        public double MaxRpm
        {
            get;
            set;
        }

        public double MaxStaticPressure
        {
            get;
            set;
        }

        public FanType FanType
        {
            get;
            set;
        }

        public int BladeQty
        {
            get;
            set;
        }

        public double Wr2
        {
            get;
            set;
        }

        public double Weight
        {
            get;
            set;
        }

        public double InletArea
        {
            get;
            set;
        }

        public double OutletArea
        {
            get;
            set;
        }

        /// <summary>
        /// Price is decimal while every other numeric value here is double or int, so mixing them
        /// in arithmetic needs an explicit conversion.
        /// </summary>
        public decimal Price
        {
            get;
            set;
        }

        public Sound Sound
        {
            get;
            set;
        }
    }
}
