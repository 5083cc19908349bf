/*
 * Defines a Stratus configuration entry that adds config-byte, parts and points text to its
 * inherited conditions, plus a plain list type for those entries.
 */
using QUANOTO.FeatureStrings;
using System.Collections.Generic;
using static QUANOTO.UnitControls.Stratus.Board.StratusBoards;
using QUANOTO.Extensions;

namespace QUANOTO.UnitControls.Stratus.Configuration
{
    public class StratusConfiguration : ControlsConditions
    {
        /// <summary>
        /// All three fields start as empty strings rather than null.
        /// </summary>
        public string ConfigByte = string.Empty;
        public string Parts = string.Empty;
        public string Points = string.Empty;
    }
    public class StratusConfigurations : List<StratusConfiguration>
    {
        public StratusConfigurations()
        {
        }
    }
}
