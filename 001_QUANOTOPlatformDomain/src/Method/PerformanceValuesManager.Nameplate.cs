/*
 * Turns one nameplate's unit ratings and line items into report entries, under the key set for one
 * of two power connections. The method first sorts the line items by type. Most component kinds
 * get one slot each, while compressors and combustion fan motors go into ordered lists. It then
 * checks the list sizes and writes the numbered compressor and combustion motor keys, then each
 * component that is present, then the unit-wide ratings and per-circuit refrigerant charges. Last
 * come the room and safety values, which are skipped for condensing-unit-only units. Everything is
 * written into the values argument passed in, and nothing is returned. Because the second power
 * point's keys all end in Point2, one values object can hold both connections side by side.
 */
using System;
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Adds one nameplate's values to the report under either the first or the second power
        /// point key set. The two branches are parallel copies that differ only in the key names
        /// and in which refrigerant and room area fields they read, so a change to one branch
        /// usually needs the same change in the other.
        /// </summary>
        private static void AddNameplateValues(PerformanceValues values, Nameplate nameplate, FeatureString fs, NameplatePowerPoint powerPoint)
        {
            // A missing nameplate adds nothing and is not an error, so a unit without this power
            // connection leaves its report keys unset.
            if (nameplate == null)
            {
                // Returning here before the power point check means that a null nameplate paired
                // with an unsupported power point also returns quietly rather than throwing.
                return;
            }

            // Any power point other than the two handled below is rejected before anything is
            // added, so values is never left half filled by an unknown power point.
            if (powerPoint != NameplatePowerPoint.PowerPoint1 && powerPoint != NameplatePowerPoint.PowerPoint2)
            {
                // A NotImplementedException is thrown here, not an argument exception, so a caller
                // that catches only argument exceptions will not catch this one. The message shows
                // the received value through enum formatting. A cast number that matches no named
                // member prints as that bare number, which still shows the caller what was passed.
                throw new NotImplementedException($"Received invalid/unexpected power point [{nameof(PerformanceValuesManager)}.{nameof(AddNameplateValues)}(), {nameof(NameplatePowerPoint)}.{powerPoint}]");
            }

            // The first power point writes keys without a suffix. The second power point writes
            // the matching keys that end in Point2.
            if (powerPoint == NameplatePowerPoint.PowerPoint1)
            {
                // Add Nameplate Values
                values.Add(ReportDictionaryNameplate.UnitVoltage, (int)nameplate.Voltage);
                // The unit voltage, phase and frequency are cast to int before they are added, so
                // the report stores their integer values rather than the source type.
                values.Add(ReportDictionaryNameplate.UnitPhase, (int)nameplate.Phase);
                // These three unit entries are written before any line item is read. Any later
                // throw in this branch therefore leaves exactly these three keys in values.
                values.Add(ReportDictionaryNameplate.UnitFrequency, (int)nameplate.Frequency);

                // Each single item type keeps only the last matching line item. If a nameplate
                // lists the same type twice, the earlier one is silently overwritten and never
                // reported.
                NameplateLineItem nameplateElectricHeat = null;
                // The preheat slot accepts both ElectricPreheat and Preheater items. If a
                // nameplate lists one of each, only the one that appears later in LineItems
                // reaches the ElectricPreheat keys.
                NameplateLineItem nameplateElectricPreheat = null;
                // The condenser fan slot takes either CondenserFanMotor or CondenserFan, and the
                // last one in list order wins.
                NameplateLineItem nameplateCondenserFanMotor = null;
                // The condenser pump slot takes either CondenserPumpMotor or CondenserPump items
                // under the same last-one-wins rule.
                NameplateLineItem nameplateCondenserPumpMotor = null;
                NameplateLineItem nameplateSupplyFanMotor = null;
                NameplateLineItem nameplateReturnFanMotor = null;
                NameplateLineItem nameplateExhaustFanMotor = null;
                NameplateLineItem nameplateHeatWheelMotor = null;
                // The control circuit slot is shared by Control and TransformerMotor items, so a
                // nameplate with both reports only the later one.
                NameplateLineItem nameplateControlCircuit = null;
                NameplateLineItem nameplateVestibuleHeater = null;
                NameplateLineItem nameplateSumpHeater = null;
                // Combustion fan motors and compressors are collected in lists because a nameplate
                // may carry several of them. The capacities match the limits checked after the
                // loop.
                var nameplateHeaterCombustionMotorLineItems = new List<NameplateLineItem>(2);
                // The initial capacity only sets the starting size. A List grows past it, so a
                // fifth compressor is still collected here, and only the count check after the
                // loop rejects it.
                var nameplateCompressorLineItems = new List<NameplateLineItem>(4);

                // Line items are read in list order, and that order decides two things: which
                // duplicate fills a single slot, and which numbered key set each compressor or
                // combustion motor gets. If LineItems were null, the foreach would throw a
                // NullReferenceException after the unit voltage, phase and frequency were already
                // added.
                foreach (NameplateLineItem nameplateLineItem in nameplate.LineItems)
                {
                    // Every line item type must be listed here. A new type added to the enum
                    // throws at the default case until it is handled, rather than being dropped
                    // without notice.
                    switch (nameplateLineItem.Type)
                    {
                        // ElectricHeat and FLA items share one slot. Example: with items
                        // [ElectricHeat A, FLA B], the slot ends up holding B, so B's quantity,
                        // kW, voltage, phase and amperage are the ones written to the ElectricHeat
                        // keys, and A is not reported.
                        case NameplateLineItemType.ElectricHeat:
                        case NameplateLineItemType.FLA:
                            nameplateElectricHeat = nameplateLineItem;
                            break;
                        case NameplateLineItemType.ElectricPreheat:
                        case NameplateLineItemType.Preheater:
                            nameplateElectricPreheat = nameplateLineItem;
                            break;
                        case NameplateLineItemType.CondenserFanMotor:
                        case NameplateLineItemType.CondenserFan:
                            nameplateCondenserFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.CondenserPumpMotor:
                        case NameplateLineItemType.CondenserPump:
                            nameplateCondenserPumpMotor = nameplateLineItem;
                            break;
                        // The supply, return and exhaust fan slots each accept exactly one type,
                        // unlike the condenser items, which each accept a second type.
                        case NameplateLineItemType.SupplyFanMotor:
                            nameplateSupplyFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.ReturnFanMotor:
                            nameplateReturnFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.ExhaustFanMotor:
                            nameplateExhaustFanMotor = nameplateLineItem;
                            break;
                        // Only HeatWheelMotor items fill this slot. They are written later under
                        // the EnergyRecovery keys, not under keys named for the wheel.
                        case NameplateLineItemType.HeatWheelMotor:
                            nameplateHeatWheelMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.Control:
                        case NameplateLineItemType.TransformerMotor:
                            nameplateControlCircuit = nameplateLineItem;
                            break;
                        case NameplateLineItemType.VestibuleHeater:
                            nameplateVestibuleHeater = nameplateLineItem;
                            break;
                        case NameplateLineItemType.SumpHeater:
                            nameplateSumpHeater = nameplateLineItem;
                            break;
                        // Combustion fan motors are appended rather than assigned, so two of them
                        // give two entries, each with its own key set, and neither overwrites the
                        // other.
                        case NameplateLineItemType.CombustionFanMotor:
                            nameplateHeaterCombustionMotorLineItems.Add(nameplateLineItem);
                            break;
                        // Compressor and CompressorRLA items go into the same list and both count
                        // toward the limit of four. Example: two Compressor items and one
                        // CompressorRLA item give a Count of 3, which fills Compressor1 to
                        // Compressor3 in the order they appear.
                        case NameplateLineItemType.Compressor:
                        case NameplateLineItemType.CompressorRLA:
                            nameplateCompressorLineItems.Add(nameplateLineItem);
                            break;
                        // Line items of this type are accepted but add no report values on this
                        // power point.
                        case NameplateLineItemType.ElectricHeatWithCompressors:
                            // Because this type has its own case, it never reaches the default
                            // throw. It also leaves the electric heat slot and the compressor list
                            // untouched.
                            break;
                        default:
                            // The message names both the unhandled type and the power point, so
                            // the exception shows which connection held the unknown item. Because
                            // the throw happens mid-loop, the slots already filled are discarded
                            // without ever being reported.
                            throw new NotImplementedException($"{nameof(NameplateLineItemType)} '{nameplateLineItem.Type}' is an unhandled nameplate line item type [{nameof(PerformanceValuesManager)}.{nameof(AddNameplateValues)}(), {nameof(NameplatePowerPoint)}.{powerPoint}]");
                    }
                }
                // The limits are checked only after all line items have been read, so an oversized
                // nameplate throws after the unit voltage, phase and frequency are already in
                // values.
                if (nameplateCompressorLineItems.Count > 4)
                {
                    // Example: five Compressor or CompressorRLA items give a Count of 5, which
                    // throws here. At that point only the unit voltage, phase and frequency have
                    // been added for this power point, and no compressor keys have been written.
                    throw new NotImplementedException($"Received too many compressor nameplate line items (current maximum is 4 unique compressor models) for {nameof(NameplatePowerPoint)}.{powerPoint}");
                }
                // Only two combustion motor key sets exist, a primary one and a secondary one, so
                // a third combustion motor is rejected.
                if (nameplateHeaterCombustionMotorLineItems.Count > 2)
                {
                    // Example: three combustion fan motors give a Count of 3 and throw here. The
                    // compressor check runs first, so a nameplate with too many of both gets only
                    // the compressor message.
                    throw new NotImplementedException($"Received too many heater combustion motor nameplate line items (current maximum is 2 unique heater combustion motor models) for {nameof(NameplatePowerPoint)}.{powerPoint}");
                }

                // The dictionary index runs one ahead of the list position, so list item 0 fills
                // the Compressor1 keys and list item 3 fills the Compressor4 keys. Slots are
                // assigned in the order the line items appear on the nameplate.
                for (int compressorLineItemCount = 0, compressorLineItemDictionaryIndex = 1; compressorLineItemCount < nameplateCompressorLineItems.Count; ++compressorLineItemCount, ++compressorLineItemDictionaryIndex)
                {
                    // Example: with two compressors, the loop runs once with count 0 and index 1,
                    // then once with count 1 and index 2, filling only the Compressor1 and
                    // Compressor2 keys. The Compressor3 and Compressor4 keys stay unset, not zero.
                    var nameplateCompressorLineItem = nameplateCompressorLineItems[compressorLineItemCount];
                    // The switch has no default case. This is safe only because the count check
                    // above caps the index at 4.
                    switch (compressorLineItemDictionaryIndex)
                    {
                        case 1:
                            // Add Compressor Values for the 1st compressor
                            values.Add(ReportDictionaryNameplate.Compressor1Quantity, nameplateCompressorLineItem.Quantity);
                            // Compressors report run load amperage, while fans, pumps and heaters
                            // report full load amperage.
                            values.Add(ReportDictionaryNameplate.Compressor1Horsepower, nameplateCompressorLineItem.Power_hp);
                            // Voltage and phase here come from the compressor line item, not from
                            // the nameplate. They are written as stored, without the int cast used
                            // for the unit values, and they can differ from the unit voltage and
                            // phase added earlier.
                            values.Add(ReportDictionaryNameplate.Compressor1Voltage, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor1Phase, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor1RPM, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor1RunLoadAmperage, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                        // Each case repeats the same six fields under the next numbered key set.
                        // Adding a compressor field therefore means adding it to all four cases
                        // here and to all four in the Point2 branch.
                        case 2:
                            // Add Compressor Values for the 2nd compressor
                            values.Add(ReportDictionaryNameplate.Compressor2Quantity, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor2Horsepower, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor2Voltage, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor2Phase, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor2RPM, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor2RunLoadAmperage, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                        case 3:
                            // Add Compressor Values for the 3rd compressor
                            values.Add(ReportDictionaryNameplate.Compressor3Quantity, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor3Horsepower, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor3Voltage, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor3Phase, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor3RPM, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor3RunLoadAmperage, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                        // Case 4 is the last slot. An index of 5 would match no case, and that
                        // item would add nothing, which is why the count check before this loop
                        // must keep its limit equal to the number of cases.
                        case 4:
                            // Add Compressor Values for the 4th compressor
                            values.Add(ReportDictionaryNameplate.Compressor4Quantity, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor4Horsepower, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor4Voltage, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor4Phase, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor4RPM, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor4RunLoadAmperage, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                    }
                }

                // The first combustion motor fills the unsuffixed CombustionMotor keys, and the
                // second fills the Secondary keys.
                for (int combustionMotorLineItemCount = 0, combustionMotorLineItemDictionaryIndex = 1; combustionMotorLineItemCount < nameplateHeaterCombustionMotorLineItems.Count; ++combustionMotorLineItemCount, ++combustionMotorLineItemDictionaryIndex)
                {
                    // The item is fetched by list position, so the first combustion motor on the
                    // nameplate always takes the unsuffixed keys, whatever its quantity or rating.
                    var nameplateHeaterCombustionMotorLineItem = nameplateHeaterCombustionMotorLineItems[combustionMotorLineItemCount];
                    switch (combustionMotorLineItemDictionaryIndex)
                    {
                        case 1:
                            // Add Combustion Motor Values for the 1st combustion motor
                            values.Add(ReportDictionaryNameplate.CombustionMotorQuantity, nameplateHeaterCombustionMotorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.CombustionMotorHorsepower, nameplateHeaterCombustionMotorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.CombustionMotorVoltage, nameplateHeaterCombustionMotorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.CombustionMotorPhase, nameplateHeaterCombustionMotorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.CombustionMotorRPM, nameplateHeaterCombustionMotorLineItem.RPM);
                            // Combustion motors report FullLoadAmperage like the fans, unlike the
                            // compressor slots above, which read RunLoadAmperage.
                            values.Add(ReportDictionaryNameplate.CombustionMotorFullLoadAmperage, nameplateHeaterCombustionMotorLineItem.FullLoadAmperage);
                            break;
                        // The second combustion motor uses keys with Secondary in the name rather
                        // than a number. Example: a nameplate with one combustion motor leaves
                        // every CombustionMotorSecondary key unset.
                        case 2:
                            // Add Combustion Motor Values for the 2nd combustion motor
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryQuantity, nameplateHeaterCombustionMotorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryHorsepower, nameplateHeaterCombustionMotorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryVoltage, nameplateHeaterCombustionMotorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryPhase, nameplateHeaterCombustionMotorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryRPM, nameplateHeaterCombustionMotorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryFullLoadAmperage, nameplateHeaterCombustionMotorLineItem.FullLoadAmperage);
                            break;
                    }
                }

                // Component keys are added only when that line item is present, so a missing
                // component leaves its keys unset rather than zero.
                if (nameplateElectricHeat != null)
                {
                    // Add Electric Heat Values
                    values.Add(ReportDictionaryNameplate.ElectricHeatQuantity, nameplateElectricHeat.Quantity);
                    // Electric heat and preheat report their power in kW and have no RPM. Motor
                    // items report their power as horsepower.
                    values.Add(ReportDictionaryNameplate.ElectricHeatPower, nameplateElectricHeat.Power_kW);
                    values.Add(ReportDictionaryNameplate.ElectricHeatVoltage, nameplateElectricHeat.Voltage);
                    values.Add(ReportDictionaryNameplate.ElectricHeatPhase, nameplateElectricHeat.Phase);
                    values.Add(ReportDictionaryNameplate.ElectricHeatFullLoadAmperage, nameplateElectricHeat.FullLoadAmperage);
                }

                // Preheat follows the same five-value pattern as electric heat, reading its power
                // from Power_kW and writing no horsepower or RPM keys.
                if (nameplateElectricPreheat != null)
                {
                    // Add Electric Preheat Values
                    values.Add(ReportDictionaryNameplate.ElectricPreheatQuantity, nameplateElectricPreheat.Quantity);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatPower, nameplateElectricPreheat.Power_kW);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatVoltage, nameplateElectricPreheat.Voltage);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatPhase, nameplateElectricPreheat.Phase);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatFullLoadAmperage, nameplateElectricPreheat.FullLoadAmperage);
                }

                // This block reports whichever CondenserFanMotor or CondenserFan item came last in
                // LineItems.
                if (nameplateCondenserFanMotor != null)
                {
                    // Add Fan Motor Values
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorQuantity, nameplateCondenserFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorHorsepower, nameplateCondenserFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorVoltage, nameplateCondenserFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorPhase, nameplateCondenserFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorRPM, nameplateCondenserFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorFullLoadAmperage, nameplateCondenserFanMotor.FullLoadAmperage);
                }

                // This block reports the last CondenserPumpMotor or CondenserPump item, with the
                // same six motor fields as the condenser fan.
                if (nameplateCondenserPumpMotor != null)
                {
                    // Add Condenser Pump Values
                    values.Add(ReportDictionaryNameplate.CondenserPumpQuantity, nameplateCondenserPumpMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.CondenserPumpHorsepower, nameplateCondenserPumpMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.CondenserPumpVoltage, nameplateCondenserPumpMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.CondenserPumpPhase, nameplateCondenserPumpMotor.Phase);
                    values.Add(ReportDictionaryNameplate.CondenserPumpRPM, nameplateCondenserPumpMotor.RPM);
                    values.Add(ReportDictionaryNameplate.CondenserPumpFullLoadAmperage, nameplateCondenserPumpMotor.FullLoadAmperage);
                }

                // The supply, return and exhaust fan blocks share one six-value pattern: quantity,
                // horsepower, voltage, phase, RPM and full load amperage. A field added to one of
                // them usually belongs in all three, in both branches.
                if (nameplateSupplyFanMotor != null)
                {
                    // Add Supply Fan Values
                    values.Add(ReportDictionaryNameplate.SupplyFanQuantity, nameplateSupplyFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.SupplyFanHorsepower, nameplateSupplyFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.SupplyFanVoltage, nameplateSupplyFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.SupplyFanPhase, nameplateSupplyFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.SupplyFanRPM, nameplateSupplyFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.SupplyFanFullLoadAmperage, nameplateSupplyFanMotor.FullLoadAmperage);
                }

                // The return fan is reported only when a ReturnFanMotor item exists. Otherwise
                // every ReturnFan key stays unset.
                if (nameplateReturnFanMotor != null)
                {
                    // Add Return Fan Values
                    values.Add(ReportDictionaryNameplate.ReturnFanQuantity, nameplateReturnFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.ReturnFanHorsepower, nameplateReturnFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.ReturnFanVoltage, nameplateReturnFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.ReturnFanPhase, nameplateReturnFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.ReturnFanRPM, nameplateReturnFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.ReturnFanFullLoadAmperage, nameplateReturnFanMotor.FullLoadAmperage);
                }

                // The exhaust fan block reads only an ExhaustFanMotor item and writes the same six
                // fields as the supply and return fans.
                if (nameplateExhaustFanMotor != null)
                {
                    // Add Exhaust Fan Values
                    values.Add(ReportDictionaryNameplate.ExhaustFanQuantity, nameplateExhaustFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.ExhaustFanHorsepower, nameplateExhaustFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.ExhaustFanVoltage, nameplateExhaustFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.ExhaustFanPhase, nameplateExhaustFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.ExhaustFanRPM, nameplateExhaustFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.ExhaustFanFullLoadAmperage, nameplateExhaustFanMotor.FullLoadAmperage);
                }

                // The heat wheel motor is reported under the EnergyRecovery keys.
                if (nameplateHeatWheelMotor != null)
                {
                    // Add Heat Wheel Motor Values
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryQuantity, nameplateHeatWheelMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryHorsepower, nameplateHeatWheelMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryVoltage, nameplateHeatWheelMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryPhase, nameplateHeatWheelMotor.Phase);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryRPM, nameplateHeatWheelMotor.RPM);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryFullLoadAmperage, nameplateHeatWheelMotor.FullLoadAmperage);
                }

                // The control circuit keys are filled from a Control or TransformerMotor item,
                // using the same six motor fields as the fans, including horsepower and RPM.
                if (nameplateControlCircuit != null)
                {
                    // Add Control Values
                    values.Add(ReportDictionaryNameplate.ControlCircuitQuantity, nameplateControlCircuit.Quantity);
                    values.Add(ReportDictionaryNameplate.ControlCircuitHorsepower, nameplateControlCircuit.Power_hp);
                    values.Add(ReportDictionaryNameplate.ControlCircuitVoltage, nameplateControlCircuit.Voltage);
                    values.Add(ReportDictionaryNameplate.ControlCircuitPhase, nameplateControlCircuit.Phase);
                    values.Add(ReportDictionaryNameplate.ControlCircuitRPM, nameplateControlCircuit.RPM);
                    values.Add(ReportDictionaryNameplate.ControlCircuitFullLoadAmperage, nameplateControlCircuit.FullLoadAmperage);
                }

                // Vestibule and sump heaters are reported with horsepower and RPM, like motors.
                // They are not reported with Power_kW, as electric heat and preheat are.
                if (nameplateVestibuleHeater != null)
                {
                    // Add Vestibule Heater Values
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterQuantity, nameplateVestibuleHeater.Quantity);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterHorsepower, nameplateVestibuleHeater.Power_hp);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterVoltage, nameplateVestibuleHeater.Voltage);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterPhase, nameplateVestibuleHeater.Phase);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterRPM, nameplateVestibuleHeater.RPM);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterFullLoadAmperage, nameplateVestibuleHeater.FullLoadAmperage);
                }

                // The sump heater is the last single-slot component written. After it come only
                // the unit-wide values, which do not depend on line items.
                if (nameplateSumpHeater != null)
                {
                    // Add Sump Heater Values
                    values.Add(ReportDictionaryNameplate.SumpHeaterQuantity, nameplateSumpHeater.Quantity);
                    values.Add(ReportDictionaryNameplate.SumpHeaterHorsepower, nameplateSumpHeater.Power_hp);
                    values.Add(ReportDictionaryNameplate.SumpHeaterVoltage, nameplateSumpHeater.Voltage);
                    values.Add(ReportDictionaryNameplate.SumpHeaterPhase, nameplateSumpHeater.Phase);
                    values.Add(ReportDictionaryNameplate.SumpHeaterRPM, nameplateSumpHeater.RPM);
                    values.Add(ReportDictionaryNameplate.SumpHeaterFullLoadAmperage, nameplateSumpHeater.FullLoadAmperage);
                }

                // Add Unit Values
                values.Add(ReportDictionaryNameplate.FullLoadAmperage, nameplate.FullLoadAmperage);
                // These unit ratings are written whatever line items are present, so a nameplate
                // with an empty LineItems list still reports them, along with voltage, phase,
                // frequency and the refrigerant charges.
                values.Add(ReportDictionaryNameplate.MinimumCircuitAmpacity, nameplate.MinimumCircuitAmpacity);
                values.Add(ReportDictionaryNameplate.MaximumOvercurrentProtection, nameplate.MaximumOvercurrentProtection);
                // SCCR_KAIC is added under the SCCRText key as it stands, without the
                // ParseNameplateDoubleValue conversion used for the charge and room fields below.
                values.Add(ReportDictionaryNameplate.SCCRText, nameplate.SCCR_KAIC);
                // The first power point reports the adjusted refrigerant charge for each circuit,
                // C1 through C6. The second power point reads the unadjusted Refrigerant_Charge
                // fields instead.
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC1, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC1_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC2, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC2_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC3, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC3_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC4, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC4_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC5, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC5_oz));
                // All six circuit keys are written every time. A unit with fewer circuits still
                // gets a key for each one, holding whatever ParseNameplateDoubleValue returns for
                // that circuit's field.
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC6, ParseNameplateDoubleValue(nameplate.RefrigerantAdjusted_ChargeC6_oz));
                                
                // Condensing unit only configurations get no room area, ceiling height, airflow or
                // safety message values.
                if (!fs.UnitOptions.Has_CondensingUnitOnly)
                {
                    // On this power point the room area comes from the adjusted charge field. The
                    // second power point reads MinimumRoomArea_ft2 instead. Ceiling height and
                    // circulation airflow read the same fields on both power points.
                    values.Add(ReportDictionaryNameplate.MinimumRoomArea, ParseNameplateDoubleValue(nameplate.MinimumRoomAreaAdjustedCharge_ft2));
                    // The ceiling height field is the same on both power points. Only the room
                    // area and refrigerant charge fields switch between the adjusted and
                    // unadjusted sources.
                    values.Add(ReportDictionaryNameplate.MinimumCeilingHeight, ParseNameplateDoubleValue(nameplate.MinimumCeilingHeight_ft));
                    values.Add(ReportDictionaryNameplate.MinimumCirculationAirflow, ParseNameplateDoubleValue(nameplate.MinimumCirculationAirflowAdjustedCharge_CFM));
                    // The A2L safety message field is written under the key named
                    // R454BSafetyMessage, as it stands, without parsing.
                    values.Add(ReportDictionaryNameplate.R454BSafetyMessage, nameplate.SafetyMessageA2L);
                    // The simultaneous heat and cool message is written as it stands and is the
                    // last value added for the first power point.
                    values.Add(ReportDictionaryNameplate.SafetyMessageSimultaneousHeatCool, nameplate.SafetyMessageSimultaneousHeatCool);
                }
            }
            else if (powerPoint == NameplatePowerPoint.PowerPoint2)
            {
                // Add Nameplate Values
                values.Add(ReportDictionaryNameplate.UnitVoltagePoint2, (int)nameplate.Voltage);
                values.Add(ReportDictionaryNameplate.UnitPhasePoint2, (int)nameplate.Phase);
                values.Add(ReportDictionaryNameplate.UnitFrequencyPoint2, (int)nameplate.Frequency);

                // These slots are separate locals from the first branch. Calling the method once
                // for each power point therefore carries no line item state from one call to the
                // other.
                NameplateLineItem nameplateElectricHeat = null;
                NameplateLineItem nameplateElectricPreheat = null;
                NameplateLineItem nameplateCondenserFanMotor = null;
                NameplateLineItem nameplateCondenserPumpMotor = null;
                NameplateLineItem nameplateSupplyFanMotor = null;
                NameplateLineItem nameplateReturnFanMotor = null;
                NameplateLineItem nameplateExhaustFanMotor = null;
                NameplateLineItem nameplateHeatWheelMotor = null;
                NameplateLineItem nameplateControlCircuit = null;
                NameplateLineItem nameplateVestibuleHeater = null;
                NameplateLineItem nameplateSumpHeater = null;
                // As in the first branch, these capacities only set the starting size, and the
                // limits are enforced by the count checks after the loop.
                var nameplateHeaterCombustionMotorLineItems = new List<NameplateLineItem>(2);
                var nameplateCompressorLineItems = new List<NameplateLineItem>(4);

                // The loop walks the same LineItems list as the first branch. A nameplate passed
                // for both power points is therefore sorted into the same slots and lists both
                // times.
                foreach (NameplateLineItem nameplateLineItem in nameplate.LineItems)
                {
                    // This type mapping must stay identical to the first branch's. A type handled
                    // in one branch but not the other would throw on only one power point.
                    switch (nameplateLineItem.Type)
                    {
                        case NameplateLineItemType.ElectricHeat:
                        case NameplateLineItemType.FLA:
                            nameplateElectricHeat = nameplateLineItem;
                            break;
                        case NameplateLineItemType.ElectricPreheat:
                        case NameplateLineItemType.Preheater:
                            nameplateElectricPreheat = nameplateLineItem;
                            break;
                        case NameplateLineItemType.CondenserFanMotor:
                        case NameplateLineItemType.CondenserFan:
                            nameplateCondenserFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.CondenserPumpMotor:
                        case NameplateLineItemType.CondenserPump:
                            nameplateCondenserPumpMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.SupplyFanMotor:
                            nameplateSupplyFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.ReturnFanMotor:
                            nameplateReturnFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.ExhaustFanMotor:
                            nameplateExhaustFanMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.HeatWheelMotor:
                            nameplateHeatWheelMotor = nameplateLineItem;
                            break;
                        case NameplateLineItemType.Control:
                        case NameplateLineItemType.TransformerMotor:
                            nameplateControlCircuit = nameplateLineItem;
                            break;
                        case NameplateLineItemType.VestibuleHeater:
                            nameplateVestibuleHeater = nameplateLineItem;
                            break;
                        case NameplateLineItemType.SumpHeater:
                            nameplateSumpHeater = nameplateLineItem;
                            break;
                        case NameplateLineItemType.CombustionFanMotor:
                            nameplateHeaterCombustionMotorLineItems.Add(nameplateLineItem);
                            break;
                        case NameplateLineItemType.Compressor:
                        case NameplateLineItemType.CompressorRLA:
                            nameplateCompressorLineItems.Add(nameplateLineItem);
                            break;
                        // ElectricHeatWithCompressors items add nothing on this power point
                        // either, so neither branch has a key for them.
                        case NameplateLineItemType.ElectricHeatWithCompressors:
                            break;
                        default:
                            // Reaching this default throws before any Point2 component key is
                            // written, but after the three Point2 unit values were added at the
                            // start of the branch.
                            throw new NotImplementedException($"{nameof(NameplateLineItemType)} '{nameplateLineItem.Type}' is an unhandled nameplate line item type [{nameof(PerformanceValuesManager)}.{nameof(AddNameplateValues)}(), {nameof(NameplatePowerPoint)}.{powerPoint}]");
                    }
                }
                // The same limits apply on the second power point. The power point named in the
                // message tells which connection failed.
                if (nameplateCompressorLineItems.Count > 4)
                {
                    // Example: five compressor items throw here with the power point named in the
                    // message, after only the Point2 unit voltage, phase and frequency were added.
                    throw new NotImplementedException($"Received too many compressor nameplate line items (current maximum is 4 unique compressor models) for {nameof(NameplatePowerPoint)}.{powerPoint}");
                }
                if (nameplateHeaterCombustionMotorLineItems.Count > 2)
                {
                    // The combustion motor limit of two matches the two Point2 key sets,
                    // unsuffixed and Secondary, written in the loop below.
                    throw new NotImplementedException($"Received too many heater combustion motor nameplate line items (current maximum is 2 unique heater combustion motor models) for {nameof(NameplatePowerPoint)}.{powerPoint}");
                }

                // The list position and the key number move together. Example: list item 2 fills
                // the Compressor3 Point2 keys.
                for (int compressorLineItemCount = 0, compressorLineItemDictionaryIndex = 1; compressorLineItemCount < nameplateCompressorLineItems.Count; ++compressorLineItemCount, ++compressorLineItemDictionaryIndex)
                {
                    var nameplateCompressorLineItem = nameplateCompressorLineItems[compressorLineItemCount];
                    // As above, an index beyond 4 would match no case and add nothing. The count
                    // check before the loop keeps it from happening.
                    switch (compressorLineItemDictionaryIndex)
                    {
                        // The first compressor on the nameplate fills the Compressor1 Point2 keys
                        // with the same six fields as the first power point's Compressor1 keys.
                        case 1:
                            // Add Compressor Values for the 1st compressor
                            values.Add(ReportDictionaryNameplate.Compressor1QuantityPoint2, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor1HorsepowerPoint2, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor1VoltagePoint2, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor1PhasePoint2, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor1RPMPoint2, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor1RunLoadAmperagePoint2, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                        // The second compressor in list order fills the Compressor2 Point2 keys,
                        // whether its type was Compressor or CompressorRLA.
                        case 2:
                            // Add Compressor Values for the 2nd compressor
                            values.Add(ReportDictionaryNameplate.Compressor2QuantityPoint2, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor2HorsepowerPoint2, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor2VoltagePoint2, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor2PhasePoint2, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor2RPMPoint2, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor2RunLoadAmperagePoint2, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                        // The third compressor fills the Compressor3 Point2 keys, and the
                        // Compressor4 Point2 keys stay unset unless a fourth follows.
                        case 3:
                            // Add Compressor Values for the 3rd compressor
                            values.Add(ReportDictionaryNameplate.Compressor3QuantityPoint2, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor3HorsepowerPoint2, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor3VoltagePoint2, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor3PhasePoint2, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor3RPMPoint2, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor3RunLoadAmperagePoint2, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                        // The fourth compressor fills the Compressor4 Point2 keys, the highest
                        // slot this method writes.
                        case 4:
                            // Add Compressor Values for the 4th compressor
                            values.Add(ReportDictionaryNameplate.Compressor4QuantityPoint2, nameplateCompressorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.Compressor4HorsepowerPoint2, nameplateCompressorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.Compressor4VoltagePoint2, nameplateCompressorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.Compressor4PhasePoint2, nameplateCompressorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.Compressor4RPMPoint2, nameplateCompressorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.Compressor4RunLoadAmperagePoint2, nameplateCompressorLineItem.RunLoadAmperage);
                            break;
                    }
                }

                for (int combustionMotorLineItemCount = 0, combustionMotorLineItemDictionaryIndex = 1; combustionMotorLineItemCount < nameplateHeaterCombustionMotorLineItems.Count; ++combustionMotorLineItemCount, ++combustionMotorLineItemDictionaryIndex)
                {
                    // The first combustion motor in list order takes the unsuffixed Point2 keys,
                    // and the second takes the Secondary Point2 keys.
                    var nameplateHeaterCombustionMotorLineItem = nameplateHeaterCombustionMotorLineItems[combustionMotorLineItemCount];
                    switch (combustionMotorLineItemDictionaryIndex)
                    {
                        case 1:
                            // Add Combustion Motor Values for the 1st combustion motor
                            values.Add(ReportDictionaryNameplate.CombustionMotorQuantityPoint2, nameplateHeaterCombustionMotorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.CombustionMotorHorsepowerPoint2, nameplateHeaterCombustionMotorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.CombustionMotorVoltagePoint2, nameplateHeaterCombustionMotorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.CombustionMotorPhasePoint2, nameplateHeaterCombustionMotorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.CombustionMotorRPMPoint2, nameplateHeaterCombustionMotorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.CombustionMotorFullLoadAmperagePoint2, nameplateHeaterCombustionMotorLineItem.FullLoadAmperage);
                            break;
                        // With a single combustion motor, this case never runs and the Secondary
                        // Point2 keys stay unset.
                        case 2:
                            // Add Combustion Motor Values for the 2nd combustion motor
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryQuantityPoint2, nameplateHeaterCombustionMotorLineItem.Quantity);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryHorsepowerPoint2, nameplateHeaterCombustionMotorLineItem.Power_hp);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryVoltagePoint2, nameplateHeaterCombustionMotorLineItem.Voltage);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryPhasePoint2, nameplateHeaterCombustionMotorLineItem.Phase);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryRPMPoint2, nameplateHeaterCombustionMotorLineItem.RPM);
                            values.Add(ReportDictionaryNameplate.CombustionMotorSecondaryFullLoadAmperagePoint2, nameplateHeaterCombustionMotorLineItem.FullLoadAmperage);
                            break;
                    }
                }

                // Component blocks here use the same null checks as the first branch, so a missing
                // component leaves its Point2 keys unset rather than zero.
                if (nameplateElectricHeat != null)
                {
                    // Add Electric Heat Values
                    values.Add(ReportDictionaryNameplate.ElectricHeatQuantityPoint2, nameplateElectricHeat.Quantity);
                    values.Add(ReportDictionaryNameplate.ElectricHeatPowerPoint2, nameplateElectricHeat.Power_kW);
                    values.Add(ReportDictionaryNameplate.ElectricHeatVoltagePoint2, nameplateElectricHeat.Voltage);
                    values.Add(ReportDictionaryNameplate.ElectricHeatPhasePoint2, nameplateElectricHeat.Phase);
                    values.Add(ReportDictionaryNameplate.ElectricHeatFullLoadAmperagePoint2, nameplateElectricHeat.FullLoadAmperage);
                }

                // Preheat on this power point again reads Power_kW and writes no horsepower or RPM
                // key.
                if (nameplateElectricPreheat != null)
                {
                    // Add Electric Preheat Values
                    values.Add(ReportDictionaryNameplate.ElectricPreheatQuantityPoint2, nameplateElectricPreheat.Quantity);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatPowerPoint2, nameplateElectricPreheat.Power_kW);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatVoltagePoint2, nameplateElectricPreheat.Voltage);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatPhasePoint2, nameplateElectricPreheat.Phase);
                    values.Add(ReportDictionaryNameplate.ElectricPreheatFullLoadAmperagePoint2, nameplateElectricPreheat.FullLoadAmperage);
                }

                // The condenser fan Point2 keys come from the last CondenserFanMotor or
                // CondenserFan item.
                if (nameplateCondenserFanMotor != null)
                {
                    // Add Fan Motor Values
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorQuantityPoint2, nameplateCondenserFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorHorsepowerPoint2, nameplateCondenserFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorVoltagePoint2, nameplateCondenserFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorPhasePoint2, nameplateCondenserFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorRPMPoint2, nameplateCondenserFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.CondenserFanMotorFullLoadAmperagePoint2, nameplateCondenserFanMotor.FullLoadAmperage);
                }

                // The condenser pump Point2 keys come from the last CondenserPumpMotor or
                // CondenserPump item.
                if (nameplateCondenserPumpMotor != null)
                {
                    // Add Condenser Pump Values
                    values.Add(ReportDictionaryNameplate.CondenserPumpQuantityPoint2, nameplateCondenserPumpMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.CondenserPumpHorsepowerPoint2, nameplateCondenserPumpMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.CondenserPumpVoltagePoint2, nameplateCondenserPumpMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.CondenserPumpPhasePoint2, nameplateCondenserPumpMotor.Phase);
                    values.Add(ReportDictionaryNameplate.CondenserPumpRPMPoint2, nameplateCondenserPumpMotor.RPM);
                    values.Add(ReportDictionaryNameplate.CondenserPumpFullLoadAmperagePoint2, nameplateCondenserPumpMotor.FullLoadAmperage);
                }

                // The supply fan Point2 keys use the same six motor fields as on the first power
                // point.
                if (nameplateSupplyFanMotor != null)
                {
                    // Add Supply Fan Values
                    values.Add(ReportDictionaryNameplate.SupplyFanQuantityPoint2, nameplateSupplyFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.SupplyFanHorsepowerPoint2, nameplateSupplyFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.SupplyFanVoltagePoint2, nameplateSupplyFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.SupplyFanPhasePoint2, nameplateSupplyFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.SupplyFanRPMPoint2, nameplateSupplyFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.SupplyFanFullLoadAmperagePoint2, nameplateSupplyFanMotor.FullLoadAmperage);
                }

                if (nameplateReturnFanMotor != null)
                {
                    // Add Return Fan Values
                    values.Add(ReportDictionaryNameplate.ReturnFanQuantityPoint2, nameplateReturnFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.ReturnFanHorsepowerPoint2, nameplateReturnFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.ReturnFanVoltagePoint2, nameplateReturnFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.ReturnFanPhasePoint2, nameplateReturnFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.ReturnFanRPMPoint2, nameplateReturnFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.ReturnFanFullLoadAmperagePoint2, nameplateReturnFanMotor.FullLoadAmperage);
                }

                if (nameplateExhaustFanMotor != null)
                {
                    // Add Exhaust Fan Values
                    values.Add(ReportDictionaryNameplate.ExhaustFanQuantityPoint2, nameplateExhaustFanMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.ExhaustFanHorsepowerPoint2, nameplateExhaustFanMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.ExhaustFanVoltagePoint2, nameplateExhaustFanMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.ExhaustFanPhasePoint2, nameplateExhaustFanMotor.Phase);
                    values.Add(ReportDictionaryNameplate.ExhaustFanRPMPoint2, nameplateExhaustFanMotor.RPM);
                    values.Add(ReportDictionaryNameplate.ExhaustFanFullLoadAmperagePoint2, nameplateExhaustFanMotor.FullLoadAmperage);
                }

                // The heat wheel motor is written under the EnergyRecovery Point2 keys, as on the
                // first power point.
                if (nameplateHeatWheelMotor != null)
                {
                    // Add Heat Wheel Motor Values
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryQuantityPoint2, nameplateHeatWheelMotor.Quantity);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryHorsepowerPoint2, nameplateHeatWheelMotor.Power_hp);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryVoltagePoint2, nameplateHeatWheelMotor.Voltage);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryPhasePoint2, nameplateHeatWheelMotor.Phase);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryRPMPoint2, nameplateHeatWheelMotor.RPM);
                    values.Add(ReportDictionaryNameplate.EnergyRecoveryFullLoadAmperagePoint2, nameplateHeatWheelMotor.FullLoadAmperage);
                }

                // The control circuit Point2 keys come from the last Control or TransformerMotor
                // item.
                if (nameplateControlCircuit != null)
                {
                    // Add Control Values
                    values.Add(ReportDictionaryNameplate.ControlCircuitQuantityPoint2, nameplateControlCircuit.Quantity);
                    values.Add(ReportDictionaryNameplate.ControlCircuitHorsepowerPoint2, nameplateControlCircuit.Power_hp);
                    values.Add(ReportDictionaryNameplate.ControlCircuitVoltagePoint2, nameplateControlCircuit.Voltage);
                    values.Add(ReportDictionaryNameplate.ControlCircuitPhasePoint2, nameplateControlCircuit.Phase);
                    values.Add(ReportDictionaryNameplate.ControlCircuitRPMPoint2, nameplateControlCircuit.RPM);
                    values.Add(ReportDictionaryNameplate.ControlCircuitFullLoadAmperagePoint2, nameplateControlCircuit.FullLoadAmperage);
                }

                // The vestibule heater is reported with horsepower and RPM here as well, not with
                // Power_kW.
                if (nameplateVestibuleHeater != null)
                {
                    // Add Vestibule Heater Values
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterQuantityPoint2, nameplateVestibuleHeater.Quantity);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterHorsepowerPoint2, nameplateVestibuleHeater.Power_hp);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterVoltagePoint2, nameplateVestibuleHeater.Voltage);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterPhasePoint2, nameplateVestibuleHeater.Phase);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterRPMPoint2, nameplateVestibuleHeater.RPM);
                    values.Add(ReportDictionaryNameplate.VestibuleHeaterFullLoadAmperagePoint2, nameplateVestibuleHeater.FullLoadAmperage);
                }

                // The sump heater Point2 block is the last component block before the unit-wide
                // Point2 values.
                if (nameplateSumpHeater != null)
                {
                    // Add Sump Heater Values
                    values.Add(ReportDictionaryNameplate.SumpHeaterQuantityPoint2, nameplateSumpHeater.Quantity);
                    values.Add(ReportDictionaryNameplate.SumpHeaterHorsepowerPoint2, nameplateSumpHeater.Power_hp);
                    values.Add(ReportDictionaryNameplate.SumpHeaterVoltagePoint2, nameplateSumpHeater.Voltage);
                    values.Add(ReportDictionaryNameplate.SumpHeaterPhasePoint2, nameplateSumpHeater.Phase);
                    values.Add(ReportDictionaryNameplate.SumpHeaterRPMPoint2, nameplateSumpHeater.RPM);
                    values.Add(ReportDictionaryNameplate.SumpHeaterFullLoadAmperagePoint2, nameplateSumpHeater.FullLoadAmperage);
                }

                // Add Unit Values
                values.Add(ReportDictionaryNameplate.FullLoadAmperagePoint2, nameplate.FullLoadAmperage);
                // These unit-wide Point2 ratings are written on every call that gets this far,
                // even when the nameplate has no line items.
                values.Add(ReportDictionaryNameplate.MinimumCircuitAmpacityPoint2, nameplate.MinimumCircuitAmpacity);
                values.Add(ReportDictionaryNameplate.MaximumOvercurrentProtectionPoint2, nameplate.MaximumOvercurrentProtection);
                // SCCR_KAIC is written unparsed under SCCRTextPoint2, matching the first power
                // point.
                values.Add(ReportDictionaryNameplate.SCCRTextPoint2, nameplate.SCCR_KAIC);
                // This branch reads the unadjusted charge fields, while the first power point
                // reads the RefrigerantAdjusted fields.
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC1Point2, ParseNameplateDoubleValue(nameplate.Refrigerant_ChargeC1_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC2Point2, ParseNameplateDoubleValue(nameplate.Refrigerant_ChargeC2_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC3Point2, ParseNameplateDoubleValue(nameplate.Refrigerant_ChargeC3_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC4Point2, ParseNameplateDoubleValue(nameplate.Refrigerant_ChargeC4_oz));
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC5Point2, ParseNameplateDoubleValue(nameplate.Refrigerant_ChargeC5_oz));
                // All six Point2 circuit keys are written every time, whatever number of circuits
                // the unit has.
                values.Add(ReportDictionaryNameplate.RefrigerationChargeC6Point2, ParseNameplateDoubleValue(nameplate.Refrigerant_ChargeC6_oz));
                
                // The same feature string check as in the first branch decides whether any Point2
                // room, airflow or safety keys are written.
                if (!fs.UnitOptions.Has_CondensingUnitOnly)
                {
                    // This branch uses the unadjusted room area field, while the first power point
                    // uses the adjusted charge field.
                    values.Add(ReportDictionaryNameplate.MinimumRoomAreaPoint2, ParseNameplateDoubleValue(nameplate.MinimumRoomArea_ft2));
                    // The ceiling height reads the same field as on the first power point, parsed
                    // the same way.
                    values.Add(ReportDictionaryNameplate.MinimumCeilingHeightPoint2, ParseNameplateDoubleValue(nameplate.MinimumCeilingHeight_ft));
                    values.Add(ReportDictionaryNameplate.MinimumCirculationAirflowPoint2, ParseNameplateDoubleValue(nameplate.MinimumCirculationAirflowAdjustedCharge_CFM));
                    // The A2L message goes under R454BSafetyMessagePoint2, as it stands.
                    values.Add(ReportDictionaryNameplate.R454BSafetyMessagePoint2, nameplate.SafetyMessageA2L);
                    // This is the last value written for the second power point, and the method
                    // then returns with no result.
                    values.Add(ReportDictionaryNameplate.SafetyMessageSimultaneousHeatCoolPoint2, nameplate.SafetyMessageSimultaneousHeatCool);
                }
            }
        }
    }
}
