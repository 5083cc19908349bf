/*
 * Argument exception for unrecognized unit keys, whose message quotes the key and names the unit
 * kind.
 */
using System;

namespace Galmenix.Units
{
    public class UnknownUnitException : ArgumentException
    {
        public UnknownUnitException(string key, string utype)
            : base("The unit key \"" + key + "\" did not match any known units of " + utype + ".")
        { }
    }
}
