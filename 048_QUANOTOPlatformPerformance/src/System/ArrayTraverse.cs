/*
 * Walks every index tuple of an array of any rank, odometer style, with dimension 0 changing
 * fastest.
 */
using System;

namespace System
{
    internal class ArrayTraverse
    {
        public int[] Position;
        private readonly int[] maxLengths;

        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];
            for (var i = 0; i < array.Rank; ++i)
            {
                // Stores the last valid index, so the bound is inclusive.
                maxLengths[i] = array.GetLength(i) - 1;
            }

            Position = new int[array.Rank];
        }

        /// <summary>
        /// Advance the array by 1.
        /// </summary>
        /// <returns>True if there is another element to retrieve; false otherwise.</returns>
        public bool Step()
        {
            // For a 2×3 array, the positions run (0,0), (1,0), (0,1), (1,1), (0,2), (1,2). After
            // (1,2) the method returns false and leaves Position unchanged.
            for (var dim = 0; dim < Position.Length; ++dim)
            {
                if (Position[dim] < maxLengths[dim])
                {
                    ++Position[dim];
                    for (var j = 0; j < dim; ++j)
                    {
                        Position[j] = 0;
                    }

                    return true;
                }
            }

            return false;
        }
    }
}
