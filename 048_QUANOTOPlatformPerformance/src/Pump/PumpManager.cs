/*
 * Builds the list of pump assemblies that can meet a design head and flow. For each pump family
 * returned by the data access object, it loads the family's motors, trims the pump impeller to the
 * design point and attaches the motors that can drive it. Families with no pump data, pumps left
 * invalid (unless the configuration shows invalid pumps) and pumps with no qualifying motor are
 * dropped. The result is ordered by operating-point efficiency, highest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.DataAccess;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.Pump
{
    internal class PumpManager
    {
        /// <summary>
        /// Caps how many motors are kept for each pair of nominal RPM and motor efficiency type.
        /// </summary>
        private const int _maxNumberOfMotorsToReturnPerNominalRpm = 3;

        public static List<IPumpAssemblyForSelection> ListAvailablePumps(FeatureString fs, PumpScopeEnum pumpScope, PumpConfigurationEnum pumpType, double designHead, double designFlowRate, ModuleID moduleID, PerformanceDAO dao, PerformanceConfiguration config)
        {
            var pumpFamilies = dao.GetPumpAssemblyData(fs, pumpType, pumpScope);

            // Finding no pump family for the feature string is an error rather than an empty
            // result.
            if (pumpFamilies == null || !pumpFamilies.Any())
            {
                throw new DataNullException(fs, "No " + pumpScope.ToString().ToLower() + " fan records found for this fs.");
            }

            List<IPumpAssemblyForSelection> pumps = new List<IPumpAssemblyForSelection>();

            // Families are processed in the order returned; the efficiency sort is stable, so
            // pumps with equal efficiency keep that order.
            foreach (var pumpDefinition in pumpFamilies)
            {
                List<Motor> motorList = dao.GetPumpMotors(fs,pumpScope,pumpDefinition.PumpMotorList).Select(m => new Motor(m, config)).ToList();
                pumps.AddRange(LoadPumpAndMotors(fs, pumpScope, pumpType, designHead, designFlowRate, dao, pumpDefinition, motorList, moduleID, config));
            }

            // Sort Pumps by descending Efficiency
            pumps = pumps.OrderByDescending(p => p.Pump.OperatingPoint.Efficiency).ToList();

            return pumps;
        }

        private static List<IPumpAssemblyForSelection> LoadPumpAndMotors(FeatureString fs, PumpScopeEnum pumpScope, PumpConfigurationEnum pumpType, double designHead, double designFlowRate, PerformanceDAO dao, PumpAssemblyData pumpDefinition, List<Motor> motors, ModuleID moduleID, PerformanceConfiguration config)
        {
            List<IPumpAssemblyForSelection> pumpsToAdd = new List<IPumpAssemblyForSelection>();

            PumpAssemblyForSelection pumpAssembly = new PumpAssemblyForSelection();

            var fanDefinitionData = dao.GetPumpDataByPumpID(pumpDefinition.PumpID);
            if (!fanDefinitionData.Any())
            {
                return pumpsToAdd;
            }

            var pump = new Pump(pumpDefinition, fanDefinitionData);

            // Trimming sets the operating point whose BrakeHorsepower and RPM are used by every
            // motor check below.
            pump.SetOperatingPointByTrimmingImpeller(designFlowRate, designHead);
            if (!pump.IsValid() && !config.ShowInvalidPumps) return pumpsToAdd;

            if (config.ShowInvalidFans && !pump.IsValid())
            {
                pump.Name = "*!* " + pump.Name;
                pump.Description = "*!* " + pump.Description;
            }

            pumpAssembly.ModuleID = moduleID;
            pumpAssembly.Pump = pump;
            pumpAssembly.PumpConfiguration = pumpType;
            pumpAssembly.PumpScope = pumpScope;
            var filteredMotors = motors.Where(m => m.PowerNominal_hp >= pump.OperatingPoint.BrakeHorsepower);
            var impellerDataPointsToConsider = pumpAssembly.Pump.SourceDataFanSinglePump.TrimmedImpellerDataPoints;
            // Non-overloading horsepower is the smallest motor nominal rating above the highest
            // BHP across the trimmed impeller points; for example, a maximum of 4.2 BHP with
            // motors of 3, 5 and 7.5 hp gives 5, and if no motor exceeds it, Min throws
            // InvalidOperationException.
            pumpAssembly.Pump.OperatingPoint.NonOverloadingHp = motors.Where(m => m.PowerNominal_hp > impellerDataPointsToConsider.Max(p => p.BrakeHorsepower))
                                                .Min(m => m.PowerNominal_hp); //Find the next-biggest motor size
            // A candidate needs nominal power of at least the operating BHP, then available power
            // strictly above it; each candidate first gets the pump's operating RPM.
            foreach (var m in filteredMotors)
            {
                m.RpmOperating = pumpAssembly.Pump.OperatingPoint.RPM;

                if ( m.IsValid && IsMotorSizeValid(m, pumpAssembly.Pump.OperatingPoint) && DoWeNeedMoreMotors(pumpAssembly.MotorList, m)) {
                    pumpAssembly.MotorList.Add(new Motor(m));                
                }                   
            }

            if (pumpAssembly.MotorList.Count() > 0)
            {
                pumpsToAdd.Add(pumpAssembly);
            }
            return pumpsToAdd;
        }
        
        /// <summary>
        /// Counts the motors already accepted with the same nominal RPM and efficiency type; with a
        /// cap of three, a fourth 1800-RPM motor of the same type is rejected, so the first three
        /// in list order are kept.
        /// </summary>
        private static bool DoWeNeedMoreMotors(List<IMotor> motors, IMotor newMotor)
        {
            return motors.Count(m => m.RPM_nominal == newMotor.RPM_nominal && m.MotorEffType == newMotor.MotorEffType) < _maxNumberOfMotorsToReturnPerNominalRpm;
        }
        private static bool IsMotorSizeValid(IMotor motor, IPumpPoint operatingPoint)
        {
            return motor.HP_available > operatingPoint.BrakeHorsepower;
        }
    }
}
