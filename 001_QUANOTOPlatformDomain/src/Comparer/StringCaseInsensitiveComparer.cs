using System.Collections.Generic;
using System;

namespace QUANOTO.Platform.Domain.Comparer
{
    public class StringCaseInsensitiveComparer : IEqualityComparer<string>
    {
        /// <summary>
        /// Compares by upper-casing both strings in the current culture, so results can vary with
        /// the thread culture.
        /// </summary>
        public bool Equals(string? b1, string? b2)
        {
            //if left and right null, return true
            if (b2 == null && b1 == null)
                return true;
            // one is null, but not both, return false.
            else if (b1 == null || b2 == null)
                return false;
            //uppercase strings
            else if (b1.ToUpper() == b2.ToUpper())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses the same upper-casing as Equals, so strings that compare equal also hash equal.
        /// </summary>
        public int GetHashCode(string? bx)
        {
            // Null input throws here, even though Equals accepts null.
            return bx.ToUpper().GetHashCode();
        }
    }
}
