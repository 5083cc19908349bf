/*
 * Copies a split system's condensing-unit nameplate data, and a water-cooled condensing unit's
 * capacity results, into a PerformanceValues collection as report-keyed entries. The nameplate
 * method picks one of two parallel key sets by power point. Point 1 gets the unit's electrical
 * ratings, up to four compressors, one condenser fan motor and four circuit charges. Point 2 gets
 * the same data minus the charges, under keys ending in Point2. The water-cooled method sorts
 * off-design results into 35, 40, 45 and 50 °F slots by saturated evaporator temperature, then
 * writes total and per-circuit capacities for each slot and for the design point. Both methods
 * return at once on null input and only call Add on the shared collection, never reading it.
 */
namespace QUANOTO.Platform.Domain.Method
{
    using System;
    using System.Linq;
    using QUANOTO.FeatureStrings;
    using QUANOTO.Platform.Domain.Enum;
    using QUANOTO.Platform.Domain.Exceptions;
    using QUANOTO.Platform.Domain.Objects;


    
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Writes the condensing unit's nameplate into values under the secondary nameplate keys,
        /// with powerPoint choosing between the plain key set and the Point2 key set.
        /// </summary>
        private static void AddSplitUnitCondensingUnitNameplateValues(PerformanceValues values, FeatureString fs, Nameplate nameplate, int powerPoint)
        {
            // The null check comes before the power point check, so a null nameplate returns
            // silently even for an unhandled power point such as 3, which would otherwise throw.
            if (nameplate is null)
            {
                return;
            }

            // Power point 1 is the only branch that also writes refrigerant charges; the two
            // branches otherwise read the same nameplate fields in the same order.
            if (powerPoint == 1)
            {
                // Voltage, phase and frequency are cast to int before storing, so the report
                // receives whole numbers for these three unit ratings.
                values.Add(ReportDictionaryNameplateSecondary.UnitVoltage, (int)nameplate.Voltage);
                values.Add(ReportDictionaryNameplateSecondary.UnitPhase, (int)nameplate.Phase);
                values.Add(ReportDictionaryNameplateSecondary.UnitFrequency, (int)nameplate.Frequency);
                values.Add(ReportDictionaryNameplateSecondary.FullLoadAmperage, nameplate.FullLoadAmperage);
                values.Add(ReportDictionaryNameplateSecondary.MinimumCircuitAmpacity, nameplate.MinimumCircuitAmpacity);
                values.Add(ReportDictionaryNameplateSecondary.MaximumOvercurrentProtection, nameplate.MaximumOvercurrentProtection);
                values.Add(ReportDictionaryNameplateSecondary.SCCRText, nameplate.SCCR_KAIC);

                // Compressor line items keep their order in LineItems, and that order alone
                // decides which numbered compressor slot each one fills.
                var compressors = nameplate.LineItems.Where(c => c.Type == NameplateLineItemType.Compressor).ToList();
                // The limit is checked only after the unit-level values above were added, so when
                // this throws, the caller's collection already holds the unit voltage through SCCR
                // entries but no compressor data.
                if (compressors.Count > 4)
                {
                    throw new DataExcessException(fs, "Received too many unique compressors for nameplate.");
                }

                // Each list index maps to one slot of six keys, index 0 to Compressor1 through
                // index 3 to Compressor4. With two compressors, only the Compressor1 and
                // Compressor2 keys are added and the slot 3 and 4 keys stay absent.
                for (var i = 0; i < compressors.Count; i++)
                {
                    var compressor = compressors[i];

                    if (i == 0)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1Quantity, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1Horsepower, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1Voltage, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1Phase, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1RPM, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1RunLoadAmperage, compressor.RunLoadAmperage);
                    }
                    else if (i == 1)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2Quantity, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2Horsepower, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2Voltage, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2Phase, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2RPM, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2RunLoadAmperage, compressor.RunLoadAmperage);
                    }
                    else if (i == 2)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3Quantity, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3Horsepower, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3Voltage, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3Phase, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3RPM, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3RunLoadAmperage, compressor.RunLoadAmperage);
                    }
                    else if (i == 3)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4Quantity, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4Horsepower, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4Voltage, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4Phase, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4RPM, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4RunLoadAmperage, compressor.RunLoadAmperage);
                    }
                }

                // Only the first condenser fan motor line item is reported; any further fan motor
                // entries are ignored. With none, no fan motor keys are added.
                var fanMotor = nameplate.LineItems.FirstOrDefault(i => i.Type == NameplateLineItemType.CondenserFanMotor);
                if (fanMotor != null)
                {
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorQuantity, fanMotor.Quantity);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorHorsepower, fanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorVoltage, fanMotor.Voltage);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorPhase, fanMotor.Phase);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorRPM, fanMotor.RPM);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorFullLoadAmperage, fanMotor.FullLoadAmperage);
                }

                // The condensing unit's charges go under the secondary charge keys, circuits 1 to
                // 4: the air handler's nameplate pass has already written the primary ones.
                values.Add(ReportDictionaryNameplate.RefrigerantChargeSecondary, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC1_oz));
                values.Add(ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit2, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC2_oz));
                values.Add(ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit3, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC3_oz));
                values.Add(ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit4, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC4_oz));
            }
            else if (powerPoint == 2)
            {
                // Mirrors the power point 1 branch under the Point2 keys but writes no refrigerant
                // charge entries.
                values.Add(ReportDictionaryNameplateSecondary.UnitVoltagePoint2, (int)nameplate.Voltage);
                values.Add(ReportDictionaryNameplateSecondary.UnitPhasePoint2, (int)nameplate.Phase);
                values.Add(ReportDictionaryNameplateSecondary.UnitFrequencyPoint2, (int)nameplate.Frequency);
                values.Add(ReportDictionaryNameplateSecondary.FullLoadAmperagePoint2, nameplate.FullLoadAmperage);
                values.Add(ReportDictionaryNameplateSecondary.MinimumCircuitAmpacityPoint2, nameplate.MinimumCircuitAmpacity);
                values.Add(ReportDictionaryNameplateSecondary.MaximumOvercurrentProtectionPoint2, nameplate.MaximumOvercurrentProtection);
                values.Add(ReportDictionaryNameplateSecondary.SCCRTextPoint2, nameplate.SCCR_KAIC);

                // The same four-compressor limit applies here. Exceeding it throws after the
                // Point2 unit-level values have been added.
                var compressors = nameplate.LineItems.Where(c => c.Type == NameplateLineItemType.Compressor).ToList();
                if (compressors.Count > 4)
                {
                    throw new DataExcessException(fs, "Received too many unique compressors for nameplate.");
                }

                // Same index-to-slot mapping as for power point 1, using the Point2 compressor
                // keys.
                for (var i = 0; i < compressors.Count; i++)
                {
                    var compressor = compressors[i];

                    if (i == 0)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1QuantityPoint2, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1HorsepowerPoint2, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1VoltagePoint2, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1PhasePoint2, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1RPMPoint2, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor1RunLoadAmperagePoint2, compressor.RunLoadAmperage);
                    }
                    else if (i == 1)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2QuantityPoint2, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2HorsepowerPoint2, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2VoltagePoint2, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2PhasePoint2, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2RPMPoint2, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor2RunLoadAmperagePoint2, compressor.RunLoadAmperage);
                    }
                    else if (i == 2)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3QuantityPoint2, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3HorsepowerPoint2, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3VoltagePoint2, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3PhasePoint2, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3RPMPoint2, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor3RunLoadAmperagePoint2, compressor.RunLoadAmperage);
                    }
                    else if (i == 3)
                    {
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4QuantityPoint2, compressor.Quantity);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4HorsepowerPoint2, compressor.Power_hp);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4VoltagePoint2, compressor.Voltage);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4PhasePoint2, compressor.Phase);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4RPMPoint2, compressor.RPM);
                        values.Add(ReportDictionaryNameplateSecondary.Compressor4RunLoadAmperagePoint2, compressor.RunLoadAmperage);
                    }
                }

                // Only the first condenser fan motor is reported for point 2 as well.
                var fanMotor = nameplate.LineItems.FirstOrDefault(i => i.Type == NameplateLineItemType.CondenserFanMotor);
                if (fanMotor != null)
                {
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorQuantityPoint2, fanMotor.Quantity);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorHorsepowerPoint2, fanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorVoltagePoint2, fanMotor.Voltage);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorPhasePoint2, fanMotor.Phase);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorRPMPoint2, fanMotor.RPM);
                    values.Add(ReportDictionaryNameplateSecondary.CondenserFanMotorFullLoadAmperagePoint2, fanMotor.FullLoadAmperage);
                }
            }
            else
            {
                // Any power point other than 1 or 2 is rejected with a non-null nameplate, and
                // nothing is added to values first.
                throw new NotImplementedException($"Received unhandled power point (#{powerPoint})");
            }
        }

        /// <summary>
        /// Writes the water-cooled condensing unit's refrigerant, suction temperatures and
        /// capacities into values under the condensing-unit cooling-section keys. Four off-design
        /// results are taken from CondensingUnitOffDesign and the design result from
        /// CondensingUnit.
        /// </summary>
        private static void AddWcCondensingUnitPerformanceValues(PerformanceValues values, ModuleCondensingUnitWaterCooledOutput moduleWc)
        {
            // Writes the given total capacity, or the text "*" when the result is not valid, so
            // the report shows a marker in place of a number. The capacity argument is evaluated
            // by the caller before this check, and it is ignored when the result is invalid.
            void AddCapacity(CondensingUnitWaterCooledOutput performance, ReportDictionaryCoolingSectionCondensingUnit key, double capacity)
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

            // Looks up the per-system capacity only when the result is valid, so an invalid result
            // is never indexed and gets "*" whether or not it holds that system.
            void AddValue(CondensingUnitWaterCooledOutput performance, ReportDictionaryCoolingSectionCondensingUnit key, RefrigerationSystemId system)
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

            // With no water-cooled output, no condensing-unit keys, not even the refrigerant name,
            // are added.
            if (moduleWc is null)
            {
                return;
            }

            // One slot per reported evaporator temperature, filled by the loop below from the
            // off-design list.
            CondensingUnitWaterCooledOutput performance35 = null;
            CondensingUnitWaterCooledOutput performance40 = null;
            CondensingUnitWaterCooledOutput performance45 = null;
            CondensingUnitWaterCooledOutput performance50 = null;
            // Each entry is compared with 35, 40, 45 and 50 in that order through
            // Mathematics.IsClose and lands in the first slot it matches. Entries that match none
            // are skipped. If two entries match the same temperature, the later one in the list
            // replaces the earlier.
            foreach (var edu in moduleWc.CondensingUnitOffDesign)
            {
                if (Mathematics.IsClose(edu.SaturatedEvaporatorTemperature_F, 35))
                {
                    performance35 = edu;
                }
                else if (Mathematics.IsClose(edu.SaturatedEvaporatorTemperature_F, 40))
                {
                    performance40 = edu;
                }
                else if (Mathematics.IsClose(edu.SaturatedEvaporatorTemperature_F, 45))
                {
                    performance45 = edu;
                }
                else if (Mathematics.IsClose(edu.SaturatedEvaporatorTemperature_F, 50))
                {
                    performance50 = edu;
                }
            }

            // One total-capacity entry per temperature slot, each run through the validity check
            // in AddCapacity.
            AddCapacity(performance35, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH, performance35.IndoorCapacityTotalEstimated_MBH);
            AddCapacity(performance40, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40Degrees_MBH, performance40.IndoorCapacityTotalEstimated_MBH);
            AddCapacity(performance45, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH, performance45.IndoorCapacityTotalEstimated_MBH);
            AddCapacity(performance50, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH, performance50.IndoorCapacityTotalEstimated_MBH);

            // The design result is a separate object from the off-design list and supplies the
            // refrigerant, the design suction temperature and the design capacity.
            var design = moduleWc.CondensingUnit;
            // The refrigerant name is stored under a job-information key rather than a
            // condensing-unit key, converted to text by ConvertFluidTypeToString.
            values.Add(ReportDictionaryJobInformation.RefrigerantName, ConvertFluidTypeToString(design.Refrigerant));
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F, design.SaturatedEvaporatorTemperature_F);
            // The four suction temperature labels are fixed numbers matching the slots searched
            // above. They are written whatever temperatures the off-design list actually held.
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt35Degrees, 35.0);
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt40Degrees, 40.0);
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt45Degrees, 45.0);
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt50Degrees, 50.0);
            // The design total capacity is added directly, without the validity check applied to
            // the four off-design slots.
            values.Add(ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesign_MBH, design.IndoorCapacityTotalEstimated_MBH);

            // Which circuits appear is decided only by the keys in the 35 °F result's per-system
            // dictionary. The same system is then read from the 40, 45 and 50 °F results and from
            // the design result. SystemA maps to the Circuit1 keys.
            if (performance35.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemA))
            {
                AddValue(performance35, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance40, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance45, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                AddValue(performance50, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit1_MBH, RefrigerationSystemId.SystemA);
                // The design result also goes through AddValue, so an invalid design result yields
                // "*" for its per-circuit capacity even though its total was written as a number.
                AddValue(design, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit1_MBH, RefrigerationSystemId.SystemA);
            }

            // Each system is checked on its own. If only SystemA and SystemC are present, circuits
            // 1 and 3 are written and the Circuit2 keys stay absent.
            if (performance35.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemB))
            {
                AddValue(performance35, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance40, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance45, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(performance50, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit2_MBH, RefrigerationSystemId.SystemB);
                AddValue(design, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit2_MBH, RefrigerationSystemId.SystemB);
            }

            // SystemC maps to the Circuit3 keys, with the same five entries as the other circuits.
            if (performance35.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemC))
            {
                AddValue(performance35, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance40, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance45, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(performance50, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit3_MBH, RefrigerationSystemId.SystemC);
                AddValue(design, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit3_MBH, RefrigerationSystemId.SystemC);
            }

            // SystemD maps to the Circuit4 keys. Four systems is the most this method reports.
            if (performance35.SystemIndoorCapacity_MBH.ContainsKey(RefrigerationSystemId.SystemD))
            {
                AddValue(performance35, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance40, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance45, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(performance50, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit4_MBH, RefrigerationSystemId.SystemD);
                AddValue(design, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit4_MBH, RefrigerationSystemId.SystemD);
            }
        }
    }
}
