using QUANOTO.Platform.Domain;
using System;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Transition (damper, PH, or AD) Sound Block Air Seal (SBAS)
    /// </summary>
    internal struct SoundBlockAirSeal: IComparable<SoundBlockAirSeal>
    {
        internal SoundBlockAirSealType Type; //to know blocks we must split - cause change in area or PD
        /// <summary>
        /// The default of 0 applies only when the struct is built with no arguments.
        /// </summary>
        internal double LocationX = 0;//to match airborne noise direction, from lowest to highest

        internal SoundBlockAirSeal(SoundBlockAirSealType type, double locationX)
        {
            Type = type;
            LocationX = locationX;
        }

        /// <summary>
        /// Air seals sort by X position alone, from lowest to highest, which matches the direction
        /// of airborne noise. Seals at the same X compare as equal whatever their type.
        /// </summary>
        public readonly int CompareTo(SoundBlockAirSeal other)
        {
            return LocationX.CompareTo(other.LocationX);
        }

        public override readonly string ToString()
        {
            return $"Type: {Type}, X: {LocationX}";
        }
    }
}
