/*
 * Holds a flat, unmapped record that gathers one pump quantity entry with its pump's values, size
 * feature codes and motor group. PumpType and PumpScope are typed as enums here, while
 * PumpQuantity and PumpSizeFeatureMatrix store them as strings. Whatever fills this record must
 * therefore convert those strings.
 */
using QUANOTO.Platform.Domain.Enum;
using System.Collections.Generic;

namespace QUANOTO.Platform.Entity
{
    public class PumpAssemblyData
    {
        public int PumpQuantityID { get; set; }
        public int PumpQuantity { get; set; }
        public PumpConfigurationEnum PumpType { get; set; }
        public PumpScopeEnum PumpScope { get; set; }
        public string ConditionString { get; set; }
        public string FsType { get; set; }
        public int PumpID { get; set; }
        public string PumpName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The motor horsepower bounds are nullable, so either bound may be missing.
        /// </summary>
        public double? Min_MotorHP { get; set; }
        public double? Max_MotorHP { get; set; }
        public double? RPMMax { get; set; }
        public double? RPMTest { get; set; }
        public double? Weight { get; set; }
        public int PumpSizeFeatureMatrixID { get; set; }
        public string PumpSeriesFeatureCode { get; set; }
        public string PumpSeriesFeatureValue { get; set; }
        public string PumpSizeFeatureCode { get; set; }
        public string PumpSizeFeatureValue { get; set; }
        public int PumpMotorGroupID { get; set; }
        /// <summary>
        /// The property has no initializer, so it stays null until it is assigned.
        /// </summary>
        public List<string> PumpMotorList { get; set; }
    }
}
