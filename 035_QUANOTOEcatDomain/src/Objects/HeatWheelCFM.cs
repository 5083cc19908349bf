/*
 * Supplies a fixed catalog of two heat wheel entries, each tying a feature string type and a
 * category code to a dictionary of paired codes. The constructor is private, so the static
 * InitiateHeatWheelCfms factory is the only source of instances. Each call builds a fresh list
 * with fresh dictionaries, so a caller may change its copy without touching any other.
 */
using QUANOTO.FeatureStrings;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class HeatWheelCFM
    {        
        /// <summary>
        /// Private, so only the factory below can construct entries; the properties stay publicly
        /// settable afterward.
        /// </summary>
        private HeatWheelCFM() { }
        public FeatureStringType FsType { get; set; }
        public string HwFsCatgory { get; set; }
        public Dictionary<string, string> LowHigh { get; set; }

        /// <summary>
        /// Dictionary keys must be unique; a repeated key in either initializer would throw
        /// ArgumentException when this method runs.
        /// </summary>
        public static IEnumerable<HeatWheelCFM> InitiateHeatWheelCfms() => new List<HeatWheelCFM>() 
        {
            new HeatWheelCFM() { FsType = FeatureStringType.Other2, HwFsCatgory = "F4C", LowHigh = new Dictionary<string, string>{
                                                                                    { "A", "B" },
                                                                                    { "E", "F" },
                                                                                    { "J", "K" },
                                                                                    { "N", "P" } }},
            new HeatWheelCFM() { FsType = FeatureStringType.Other, HwFsCatgory = "1A", LowHigh = new Dictionary<string, string>{
                                                                                    { "F", "U" },
                                                                                    { "G", "V" },
                                                                                    { "H", "W" },
                                                                                    { "J", "Y" },
                                                                                    { "Q", "Z" },
                                                                                    { "R", "1" },
                                                                                    { "S", "2" },
                                                                                    { "T", "3" }} }
        };
                                                                                 
    }

 
 }
