/*
 * Fills a report value set with the capacity figures of an air-cooled condensing unit module. It
 * reports total indoor capacity at fixed saturated suction temperatures of 35, 40, 45 and 50 °F
 * and at the design point, plus the refrigerant name, suction temperatures and per-circuit
 * capacities for up to four refrigeration systems. The module's off-design results are first
 * sorted into four fixed-temperature slots. Two local helpers then write each value, substituting
 * the text "*" for any operating point whose IsValid flag is false.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// The moduleAc argument supplies both the list of off-design results
        /// (CondensingUnitOffDesign) and the single design-point result (CondensingUnit). Output
        /// goes only into the values object.
        /// </summary>
        private static void AddAcCondensingUnitPerformanceValues(PerformanceValues values, ModuleCondensingUnitAirCooledOutput moduleAc)
        {
            // A null module adds no keys at all, so values keeps only what it held before,
            // including no refrigerant name.
            if (moduleAc == null)
            {
                return;
            }
            // Each slot stays null until the loop finds an off-design result at that temperature;
            // the writes below read all four slots.
            CondensingUnitAirCooledOutput performance_35DegreesEvaporating = null;
            CondensingUnitAirCooledOutput performance_40DegreesEvaporating = null;
            CondensingUnitAirCooledOutput performance_45DegreesEvaporating = null;
            CondensingUnitAirCooledOutput performance_50DegreesEvaporating = null;
            CondensingUnitAirCooledOutput performance_DesignSaturatedEvaporating = null;
            // Writes the supplied capacity when the point is valid and the marker "*" otherwise.
            // The caller reads the capacity argument before this check, so it is evaluated even
            // for an invalid point; only the written value differs.
            void AddCapacity(CondensingUnitAirCooledOutput performance, ReportDictionaryCoolingSectionCondensingUnit key, double capacity)
            {
                if (performance.IsValid)
                {
                    values.Add(key, capacity);
                }
                else
                {
                    values.Add(key, "*");
                }
            }
            // Makes the same valid-or-"*" choice as AddCapacity, but looks up one system's indoor
            // capacity in the point's per-system dictionary, and only for a valid point.
            void AddValue(CondensingUnitAirCooledOutput performance, ReportDictionaryCoolingSectionCondensingUnit key, RefrigerationSystemId system)
            {
                if (performance.IsValid)
                {
                    values.Add(key, performance.SystemIndoorCapacity_MBH[system]);
                }
                else
                {
                    values.Add(key, "*");
                }
            }
            // Results are sorted by saturated evaporator temperature. A result at any other
            // temperature is ignored. If two results match the same temperature, the later one in
            // the list overwrites the earlier.
            foreach (CondensingUnitAirCooledOutput performance in moduleAc.CondensingUnitOffDesign)
            {
                // Matching goes through Mathematics.IsClose instead of exact equality of doubles.
                if (Mathematics.IsClose(performance.SaturatedEvaporatorTemperature_F, 35.0))
                {
                    performance_35DegreesEvaporating = performance;
                }
                else if (Mathematics.IsClose(performance.SaturatedEvaporatorTemperature_F, 40.0))
                {
                    performance_40DegreesEvaporating = performance;
                }
                else if (Mathematics.IsClose(performance.SaturatedEvaporatorTemperature_F, 45.0))
                {
                    performance_45DegreesEvaporating = performance;
                }
                else if (Mathematics.IsClose(performance.SaturatedEvaporatorTemperature_F, 50.0))
                {
                    performance_50DegreesEvaporating = performance;
                }
            }
            // The design point comes from a separate property, not from the off-design list, so
            // its suction temperature is whatever that result holds and is reported as read.
            performance_DesignSaturatedEvaporating = moduleAc.CondensingUnit;
            // Worked case: if the 40 °F result has IsValid false, CapacityAt40Degrees_MBH receives
            // "*" while the other three temperatures still get numbers.
            AddCapacity(performance_35DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH, performance_35DegreesEvaporating.IndoorCapacityTotalEstimated_MBH);
            AddCapacity(performance_40DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40Degrees_MBH, performance_40DegreesEvaporating.IndoorCapacityTotalEstimated_MBH);
            AddCapacity(performance_45DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH, performance_45DegreesEvaporating.IndoorCapacityTotalEstimated_MBH);
            AddCapacity(performance_50DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH, performance_50DegreesEvaporating.IndoorCapacityTotalEstimated_MBH);
            // The refrigerant name and the actual design suction temperature come only from the
            // design-point result.
            values.Add(ReportDictionaryJobInformation.RefrigerantName, ConvertFluidTypeToString(performance_DesignSaturatedEvaporating.Refrigerant));
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F, performance_DesignSaturatedEvaporating.SaturatedEvaporatorTemperature_F);
            // The four fixed suction temperatures are written as constants equal to the slot
            // temperatures above, not copied from the selected results.
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt35Degrees, 35.0);
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt40Degrees, 40.0);
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt45Degrees, 45.0);
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt50Degrees, 50.0);
            // Unlike the fixed-temperature capacities, the design capacity is written without an
            // IsValid check, so it is a number even when the design point is flagged invalid.
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesign_MBH, performance_DesignSaturatedEvaporating.IndoorCapacityTotalEstimated_MBH);
            // Whether a circuit's rows appear is decided by the keys of the 35 °F point's
            // dictionary alone. The same key is then read from the 40, 45 and 50 °F and design
            // points. SystemA fills the Circuit1 keys.
            if (performance_35DegreesEvaporating.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemA))
            {
                AddValue(performance_35DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance_40DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance_45DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance_50DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance_DesignSaturatedEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit1_MBH, RefrigerationSystemId.SystemA);
            }
            // SystemB maps to Circuit2. Each system block is tested on its own, so a point holding
            // only SystemB still produces Circuit2 rows without Circuit1.
            if (performance_35DegreesEvaporating.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemB))
            {
                AddValue(performance_35DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance_40DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance_45DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance_50DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance_DesignSaturatedEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit2_MBH, RefrigerationSystemId.SystemB);
            }
            // SystemC maps to Circuit3, written for all five operating points.
            if (performance_35DegreesEvaporating.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemC))
            {
                AddValue(performance_35DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance_40DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance_45DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance_50DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance_DesignSaturatedEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit3_MBH, RefrigerationSystemId.SystemC);
            }
            // SystemD maps to Circuit4, the last circuit written here; any other system key in the
            // dictionaries produces no row.
            if (performance_35DegreesEvaporating.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemD))
            {
                AddValue(performance_35DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance_40DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance_45DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance_50DegreesEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance_DesignSaturatedEvaporating, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit4_MBH, RefrigerationSystemId.SystemD);
            }
        }
    }
}
