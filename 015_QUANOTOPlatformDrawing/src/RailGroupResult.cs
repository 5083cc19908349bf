/*
 * Holds one candidate rail grouping: the rails, their spacing, an x position and the shifts needed
 * to the left and right. The number of collisions is the total count of both shift lists.
 * CompareTo orders candidates so that fewer collisions come first, then smaller left shifts, then
 * smaller right shifts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Drawing
{
    /// <summary>
    /// A single result for rail grouping.
    /// </summary>
    internal class RailGroupResult : IComparable<RailGroupResult>
    {
        internal List<Bounds2D> Rails;
        internal int Count => Rails.Count;
        internal int Spacing_in;
        internal List<double> ShiftsLeft = new();
        internal List<double> ShiftsRight = new();
        internal int Collisions => ShiftsLeft.Count + ShiftsRight.Count;
        internal double XPos_in, XShift_in;

        internal RailGroupResult(List<Bounds2D> rails, int spacing_in, double xPos_in)
        {
            // The list is stored as given, not copied, so Count follows later changes to it.
            Rails = rails;
            Spacing_in = spacing_in;
            XPos_in = xPos_in;
        }

        public int CompareTo(RailGroupResult other)
        {
            // Fewer collisions rank first. On ties, an empty shift list counts as a minimum shift of zero.
            int result = Collisions.CompareTo(other.Collisions);
            if (result == 0)
                result = ShiftsLeft.DefaultIfEmpty().Min().CompareTo(other.ShiftsLeft.DefaultIfEmpty().Min());
            if (result == 0)
                result = ShiftsRight.DefaultIfEmpty().Min().CompareTo(other.ShiftsRight.DefaultIfEmpty().Min());
            return result;
        }

        public override string ToString()
        {
            return $"Rails: {Rails.Count}, Collisions: {Collisions}, Spacing: {Spacing_in}";
        }
    }
}
