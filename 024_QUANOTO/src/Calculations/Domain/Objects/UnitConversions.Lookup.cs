using System;
using System.Collections.Generic;

namespace QUANOTO.Calculations.Domain.Objects
{
    public partial class UnitConversions
    {
        /// <summary>
        /// Reads a unit from its symbol, as Units_ToString writes it (e.g. "°F", "kPa"), or from
        /// its enum name (e.g. "temp_F"). Text that names no unit throws ArgumentOutOfRangeException.
        /// </summary>
        public static EngineeringConstants.Units Units_FromString(string Unit1)
        {
            foreach (EngineeringConstants.Units unit in Enum.GetValues(typeof(EngineeringConstants.Units)))
            {
                if (unit.ToString() == Unit1) return unit;
                try
                {
                    if (Units_ToString(unit) == Unit1) return unit;
                }
                catch (ArgumentOutOfRangeException) { }
            }
            throw new ArgumentOutOfRangeException("Unit not found: " + Unit1);
        }

        /// <summary>
        /// The units of one type, in enum order.
        /// </summary>
        public static List<EngineeringConstants.Units> GetListOfUnits(EngineeringConstants.UnitTypes UnitType)
        {
            List<EngineeringConstants.Units> units = new List<EngineeringConstants.Units>();
            foreach (EngineeringConstants.Units unit in Enum.GetValues(typeof(EngineeringConstants.Units)))
            {
                if (GetUnitType(unit) == UnitType) units.Add(unit);
            }
            return units;
        }
    }

    /// <summary>
    /// value.ConvertUnits(from, to), as PrintFormatting calls it.
    /// </summary>
    public static class UnitConversionsExtensions
    {
        public static double ConvertUnits(this double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            return UnitConversions.ConvertUnits(Value1, InputUnits, OutputUnits);
        }
    }
}
