/*
 * Holds a unit's collection of parts, with no behavior of its own.
 */
using System.Collections.Generic;

namespace QUANOTO.Domain.Objects
{
    public class Unit
    {
        public ICollection<Part> Parts { get; set; }
    }
}
