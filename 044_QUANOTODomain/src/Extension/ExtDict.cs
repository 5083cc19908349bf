/*
 * Adds a ForEach extension that runs an action on each element in enumeration order, and an object
 * comparer that matches only identical references.
 */
using System.Collections.Generic;

namespace QUANOTO.Domain.Extension
{
    public static class ExtDict
    {
        public static void ForEach<T>(this IEnumerable<T> source, System.Action<T> action)
        {
            foreach (var i in source) action(i);
        }
    }
    public class ReferenceEqualityComparer : EqualityComparer<object>
    {
        public override bool Equals(object x, object y)
        {
            // The operands are typed object, so == compares references.
            return x == y;
        }
        public override int GetHashCode(object obj)
        {
            if (obj == null) return 0;
            return obj.GetHashCode();
        }
    }


}
