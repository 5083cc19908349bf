/*
 * Turns a report-dictionary key, passed in boxed as object, into the formatting record the report
 * uses for that value, or into null for values printed as plain text. The one static method runs
 * an if-else chain of type tests, one branch per report enum. Each branch unboxes the key and
 * switches on its member, except two branches that accept any member whose integer value lies in a
 * fixed range. Each case builds a new PerformanceValueInformation from one of five constructor
 * shapes and may then overwrite its display labels. No state is kept between calls, and any key
 * left unmatched ends at the single exception at the bottom.
 */
using System;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Method
{
    /// <summary>
    /// Maps each report-dictionary entry to the display format for its value: decimal places or a
    /// custom format string, the English and metric units, and the unit category. A null result
    /// means the entry is text and gets no numeric formatting.
    /// </summary>
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// The key is matched by its runtime enum type and then by member. No switch has a default
        /// branch, so a member not listed under its type falls past the if-chain and reaches the
        /// exception at the bottom. Any new enum member must therefore get a case here, or report
        /// generation throws for it. A null key fails every "is" test and then throws a
        /// NullReferenceException at key.GetType(), not the NotImplementedException.
        /// </summary>
        internal static PerformanceValueInformation GetPerformanceValueInformation(object key)
        {
            // Each branch tests the exact enum type. Members of two enums that share a name, such
            // as UnitPhase or Title, are still told apart, and every lookup must go through its
            // own type.
            if (key is ReportDictionaryNameplate)
            {
                // Unboxing to ReportDictionaryNameplate cannot fail here, because the type test
                // just above has already matched the boxed type. A number cast to this enum that
                // names no member matches no case and leaves the switch. It skips every later
                // else-if and reaches the exception, whose message then shows the raw number after
                // the type name, for example ReportDictionaryNameplate.9999.
                switch ((ReportDictionaryNameplate)key)
                {
                    // Unit-level amperage figures (FLA, MCA, MOP) are shown as whole numbers.
                    // Per-component amperages further down get one decimal. Both set the unit
                    // label to empty, so only the number is printed.
                    case ReportDictionaryNameplate.FullLoadAmperage:
                    // MinimumCircuitAmpacity and MaximumOvercurrentProtection share this return
                    // with FullLoadAmperage. To give either of them decimals, move its label to a
                    // new case. Editing the precision in the shared return changes all six keys at
                    // once.
                    case ReportDictionaryNameplate.MinimumCircuitAmpacity:
                    case ReportDictionaryNameplate.MaximumOvercurrentProtection:
                    // These three Point2 labels close the whole-number group. All six unit-level
                    // figures get one decimal fewer than the component amperages further down. A
                    // unit-level value of 24.6 and a compressor value of 24.6 therefore print with
                    // different precision on the same nameplate.
                    case ReportDictionaryNameplate.FullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.MinimumCircuitAmpacityPoint2:
                    case ReportDictionaryNameplate.MaximumOvercurrentProtectionPoint2:
                        // Both labels are blanked, so the report shows only the number, for
                        // example "30". Any ampere label must come from the surrounding report
                        // text.
                        return new PerformanceValueInformation(0, Units.Dimensionless, UnitType.Dimensionless)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // Component amperages keep one decimal, for example 12.34 shows as 12.3. The
                    // Point2 members take the same format as their first-point twins, and the two
                    // lists must be kept in step.
                    case ReportDictionaryNameplate.Compressor1RunLoadAmperage:
                    // Compressors 2 to 4 each have a label in every per-component group of this
                    // switch: run-load amperage here, then RPM, quantity, horsepower, voltage and
                    // phase, each with a Point2 twin. A new compressor member needs a label in all
                    // twelve places, or this method throws when it meets that member.
                    case ReportDictionaryNameplate.Compressor2RunLoadAmperage:
                    case ReportDictionaryNameplate.Compressor3RunLoadAmperage:
                    case ReportDictionaryNameplate.Compressor4RunLoadAmperage:
                    // Condenser fan motors and condenser pumps come in pairs, named with and
                    // without a 2. Both names of each pair must stay in every group, because
                    // leaving one out sends that key past the switch to the exception.
                    case ReportDictionaryNameplate.CondenserFanMotorFullLoadAmperage:
                    case ReportDictionaryNameplate.CondenserFan2MotorFullLoadAmperage:
                    case ReportDictionaryNameplate.CondenserPumpFullLoadAmperage:
                    case ReportDictionaryNameplate.CondenserPump2FullLoadAmperage:
                    // Supply, return and exhaust fans appear here by nameplate full-load amperage.
                    // The same three fans also have operating-point entries in the cooling-section
                    // branch, which is a different enum and is formatted there separately.
                    case ReportDictionaryNameplate.SupplyFanFullLoadAmperage:
                    case ReportDictionaryNameplate.ReturnFanFullLoadAmperage:
                    case ReportDictionaryNameplate.ExhaustFanFullLoadAmperage:
                    // Building and recirculating pumps appear twice, once alone and once with a
                    // Boiler prefix. The four names are distinct members, and each needs its label
                    // in every group of this switch.
                    case ReportDictionaryNameplate.BuildingPumpFullLoadAmperage:
                    case ReportDictionaryNameplate.RecirculatingPumpFullLoadAmperage:
                    case ReportDictionaryNameplate.BoilerBuildingPumpFullLoadAmperage:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpFullLoadAmperage:
                    case ReportDictionaryNameplate.CombustionMotorFullLoadAmperage:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryFullLoadAmperage:
                    case ReportDictionaryNameplate.EnergyRecoveryFullLoadAmperage:
                    // Vestibule and sump heaters are listed with the motors. They take the same
                    // one-decimal amperage format and also have RPM and horsepower labels, like
                    // every other component in this list.
                    case ReportDictionaryNameplate.VestibuleHeaterFullLoadAmperage:
                    case ReportDictionaryNameplate.SumpHeaterFullLoadAmperage:
                    case ReportDictionaryNameplate.ControlCircuitFullLoadAmperage:
                    case ReportDictionaryNameplate.BoilerFullLoadAmperage:
                    // ElectricHeatFullLoadAmperage is the last first-point member. Its Point2 twin
                    // sits after BoilerFullLoadAmperagePoint2 below, so the two halves keep the
                    // same order.
                    case ReportDictionaryNameplate.ElectricHeatFullLoadAmperage:
                    // The Point2 half starts here and follows the first-point order exactly. A
                    // reader can check pair by pair that no twin has ended up in the whole-number
                    // group above instead.
                    case ReportDictionaryNameplate.Compressor1RunLoadAmperagePoint2:
                    case ReportDictionaryNameplate.Compressor2RunLoadAmperagePoint2:
                    case ReportDictionaryNameplate.Compressor3RunLoadAmperagePoint2:
                    case ReportDictionaryNameplate.Compressor4RunLoadAmperagePoint2:
                    case ReportDictionaryNameplate.CondenserFanMotorFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.CondenserFan2MotorFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.CondenserPumpFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.CondenserPump2FullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.SupplyFanFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.ReturnFanFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.ExhaustFanFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.BuildingPumpFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.RecirculatingPumpFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.BoilerBuildingPumpFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.CombustionMotorFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.EnergyRecoveryFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.VestibuleHeaterFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.SumpHeaterFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.ControlCircuitFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.BoilerFullLoadAmperagePoint2:
                    case ReportDictionaryNameplate.ElectricHeatFullLoadAmperagePoint2:
                    // ElectricPreheat is appended after the Point2 block rather than placed in the
                    // component order above, with its Point2 twin right after it. It also appears
                    // in the quantity, voltage and phase groups and in the electric power case,
                    // but not among RPM or horsepower.
                    case ReportDictionaryNameplate.ElectricPreheatFullLoadAmperage:
                    case ReportDictionaryNameplate.ElectricPreheatFullLoadAmperagePoint2:
                        // Units.Dimensionless with empty labels means no conversion category applies.
                        // The metric report shows the same figure as the English one.
                        return new PerformanceValueInformation(1, Units.Dimensionless, UnitType.Dimensionless)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // RPM is unit-free in both systems, so the single-unit constructor is used and
                    // it takes no metric precision.
                    case ReportDictionaryNameplate.Compressor1RPM:
                    // This group covers 22 components, from Compressor1 to Boiler, then their
                    // Point2 twins. ElectricHeat and ElectricPreheat have no RPM labels, so any
                    // RPM member for them would reach the exception.
                    case ReportDictionaryNameplate.Compressor2RPM:
                    case ReportDictionaryNameplate.Compressor3RPM:
                    case ReportDictionaryNameplate.Compressor4RPM:
                    case ReportDictionaryNameplate.CondenserFanMotorRPM:
                    case ReportDictionaryNameplate.CondenserFan2MotorRPM:
                    case ReportDictionaryNameplate.CondenserPumpRPM:
                    case ReportDictionaryNameplate.CondenserPump2RPM:
                    case ReportDictionaryNameplate.SupplyFanRPM:
                    case ReportDictionaryNameplate.ReturnFanRPM:
                    case ReportDictionaryNameplate.ExhaustFanRPM:
                    case ReportDictionaryNameplate.BuildingPumpRPM:
                    case ReportDictionaryNameplate.RecirculatingPumpRPM:
                    case ReportDictionaryNameplate.BoilerBuildingPumpRPM:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpRPM:
                    case ReportDictionaryNameplate.CombustionMotorRPM:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryRPM:
                    case ReportDictionaryNameplate.EnergyRecoveryRPM:
                    case ReportDictionaryNameplate.VestibuleHeaterRPM:
                    case ReportDictionaryNameplate.SumpHeaterRPM:
                    case ReportDictionaryNameplate.ControlCircuitRPM:
                    case ReportDictionaryNameplate.BoilerRPM:
                    // The Point2 RPM half mirrors the first half member for member. As in every
                    // whole-number RPM case, a speed of 1725.6 shows with no decimals.
                    case ReportDictionaryNameplate.Compressor1RPMPoint2:
                    case ReportDictionaryNameplate.Compressor2RPMPoint2:
                    case ReportDictionaryNameplate.Compressor3RPMPoint2:
                    case ReportDictionaryNameplate.Compressor4RPMPoint2:
                    case ReportDictionaryNameplate.CondenserFanMotorRPMPoint2:
                    case ReportDictionaryNameplate.CondenserFan2MotorRPMPoint2:
                    case ReportDictionaryNameplate.CondenserPumpRPMPoint2:
                    case ReportDictionaryNameplate.CondenserPump2RPMPoint2:
                    case ReportDictionaryNameplate.SupplyFanRPMPoint2:
                    case ReportDictionaryNameplate.ReturnFanRPMPoint2:
                    case ReportDictionaryNameplate.ExhaustFanRPMPoint2:
                    case ReportDictionaryNameplate.BuildingPumpRPMPoint2:
                    case ReportDictionaryNameplate.RecirculatingPumpRPMPoint2:
                    case ReportDictionaryNameplate.BoilerBuildingPumpRPMPoint2:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpRPMPoint2:
                    case ReportDictionaryNameplate.CombustionMotorRPMPoint2:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryRPMPoint2:
                    case ReportDictionaryNameplate.EnergyRecoveryRPMPoint2:
                    case ReportDictionaryNameplate.VestibuleHeaterRPMPoint2:
                    case ReportDictionaryNameplate.SumpHeaterRPMPoint2:
                    case ReportDictionaryNameplate.ControlCircuitRPMPoint2:
                    case ReportDictionaryNameplate.BoilerRPMPoint2:
                        // The pair FrequencyRotational_revMIN and UnitType.FrequencyRotational is
                        // used for every speed in this method: secondary nameplate, blower ratings
                        // and cooling-section fan speeds. A change to speed formatting means
                        // editing each of those returns, since none share a statement.
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    // Frequency, SCCR text, quantities, names and safety messages are shown as
                    // written. Returning null tells the caller to skip numeric formatting. This is
                    // not a missing entry, which would throw.
                    case ReportDictionaryNameplate.UnitFrequency:
                    // UnitFrequency is returned as text even though a numeric frequency unit
                    // exists. The blower branches format MotorNameplateVoltageFrequency with
                    // Units.Frequency_Hz, but here a value such as 60 reaches the report however
                    // the caller turns it into text.
                    case ReportDictionaryNameplate.SCCRText:
                    // Component quantities are counts, but nothing here rounds or labels them. A
                    // quantity is printed exactly as the caller renders it.
                    case ReportDictionaryNameplate.Compressor1Quantity:
                    case ReportDictionaryNameplate.Compressor2Quantity:
                    case ReportDictionaryNameplate.Compressor3Quantity:
                    case ReportDictionaryNameplate.Compressor4Quantity:
                    case ReportDictionaryNameplate.CondenserFanMotorQuantity:
                    case ReportDictionaryNameplate.CondenserFan2MotorQuantity:
                    case ReportDictionaryNameplate.CondenserPumpQuantity:
                    case ReportDictionaryNameplate.CondenserPump2Quantity:
                    case ReportDictionaryNameplate.SupplyFanQuantity:
                    case ReportDictionaryNameplate.ReturnFanQuantity:
                    case ReportDictionaryNameplate.ExhaustFanQuantity:
                    case ReportDictionaryNameplate.BuildingPumpQuantity:
                    case ReportDictionaryNameplate.RecirculatingPumpQuantity:
                    case ReportDictionaryNameplate.BoilerBuildingPumpQuantity:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpQuantity:
                    case ReportDictionaryNameplate.CombustionMotorQuantity:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryQuantity:
                    case ReportDictionaryNameplate.EnergyRecoveryQuantity:
                    case ReportDictionaryNameplate.VestibuleHeaterQuantity:
                    case ReportDictionaryNameplate.SumpHeaterQuantity:
                    case ReportDictionaryNameplate.ControlCircuitQuantity:
                    case ReportDictionaryNameplate.BoilerQuantity:
                    case ReportDictionaryNameplate.ElectricHeatQuantity:
                    // Name sits inside the quantity run, between the first-point and Point2
                    // members. Its position has no effect, since all these labels share one
                    // return. If this group is ever split, Name and NamePoint2 must stay in a
                    // null-returning case.
                    case ReportDictionaryNameplate.Name:
                    // UnitFrequencyPoint2 and SCCRTextPoint2 open the Point2 half of the text
                    // group in the same order as their first-point twins, so the group reads as
                    // two parallel lists.
                    case ReportDictionaryNameplate.UnitFrequencyPoint2:
                    case ReportDictionaryNameplate.SCCRTextPoint2:
                    case ReportDictionaryNameplate.Compressor1QuantityPoint2:
                    case ReportDictionaryNameplate.Compressor2QuantityPoint2:
                    case ReportDictionaryNameplate.Compressor3QuantityPoint2:
                    case ReportDictionaryNameplate.Compressor4QuantityPoint2:
                    case ReportDictionaryNameplate.CondenserFanMotorQuantityPoint2:
                    case ReportDictionaryNameplate.CondenserFan2MotorQuantityPoint2:
                    case ReportDictionaryNameplate.CondenserPumpQuantityPoint2:
                    case ReportDictionaryNameplate.CondenserPump2QuantityPoint2:
                    case ReportDictionaryNameplate.SupplyFanQuantityPoint2:
                    case ReportDictionaryNameplate.ReturnFanQuantityPoint2:
                    case ReportDictionaryNameplate.ExhaustFanQuantityPoint2:
                    case ReportDictionaryNameplate.BuildingPumpQuantityPoint2:
                    case ReportDictionaryNameplate.RecirculatingPumpQuantityPoint2:
                    case ReportDictionaryNameplate.BoilerBuildingPumpQuantityPoint2:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpQuantityPoint2:
                    case ReportDictionaryNameplate.CombustionMotorQuantityPoint2:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryQuantityPoint2:
                    case ReportDictionaryNameplate.EnergyRecoveryQuantityPoint2:
                    case ReportDictionaryNameplate.VestibuleHeaterQuantityPoint2:
                    case ReportDictionaryNameplate.SumpHeaterQuantityPoint2:
                    case ReportDictionaryNameplate.ControlCircuitQuantityPoint2:
                    case ReportDictionaryNameplate.BoilerQuantityPoint2:
                    case ReportDictionaryNameplate.ElectricHeatQuantityPoint2:
                    case ReportDictionaryNameplate.NamePoint2:
                    // The refrigerant safety messages and the simultaneous heat-and-cool messages
                    // are free text. Returning null keeps them from being parsed or rounded as
                    // numbers. Each has a Point2 twin that must stay in this same group.
                    case ReportDictionaryNameplate.R454BSafetyMessage:
                    case ReportDictionaryNameplate.R454BSafetyMessagePoint2:
                    case ReportDictionaryNameplate.SafetyMessageSimultaneousHeatCool:
                    case ReportDictionaryNameplate.SafetyMessageSimultaneousHeatCoolPoint2:
                    // ElectricPreheat quantities are appended after the safety messages rather
                    // than placed next to ElectricHeatQuantity. The position changes nothing, but
                    // it is where to look when checking that every ElectricPreheat member has a
                    // case.
                    case ReportDictionaryNameplate.ElectricPreheatQuantity:
                    case ReportDictionaryNameplate.ElectricPreheatQuantityPoint2:
                        // Returning null from inside a case ends the method at once. The exception
                        // below is reached only when no case returns, never after a case that
                        // chose null.
                        return null;
                    // "{0:0.##}" drops trailing zeros instead of padding them. For example, 7.5
                    // shows as "7.5", 10 as "10" and 0.333 as "0.33". The kW side uses the same
                    // pattern.
                    case ReportDictionaryNameplate.Compressor1Horsepower:
                    // The English side is Units.Power_hp and the metric side Units.Power_kW, both
                    // with the same pattern. A 7.5 hp motor is about 5.59 kW and prints as "5.59".
                    // A 10 hp motor is about 7.457 kW and prints as "7.46", because "##" keeps at
                    // most two places.
                    case ReportDictionaryNameplate.Compressor2Horsepower:
                    case ReportDictionaryNameplate.Compressor3Horsepower:
                    case ReportDictionaryNameplate.Compressor4Horsepower:
                    case ReportDictionaryNameplate.CondenserFanMotorHorsepower:
                    case ReportDictionaryNameplate.CondenserFan2MotorHorsepower:
                    case ReportDictionaryNameplate.CondenserPumpHorsepower:
                    case ReportDictionaryNameplate.CondenserPump2Horsepower:
                    case ReportDictionaryNameplate.SupplyFanHorsepower:
                    case ReportDictionaryNameplate.ReturnFanHorsepower:
                    case ReportDictionaryNameplate.ExhaustFanHorsepower:
                    case ReportDictionaryNameplate.BuildingPumpHorsepower:
                    case ReportDictionaryNameplate.RecirculatingPumpHorsepower:
                    case ReportDictionaryNameplate.BoilerBuildingPumpHorsepower:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpHorsepower:
                    case ReportDictionaryNameplate.CombustionMotorHorsepower:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryHorsepower:
                    case ReportDictionaryNameplate.EnergyRecoveryHorsepower:
                    case ReportDictionaryNameplate.VestibuleHeaterHorsepower:
                    case ReportDictionaryNameplate.SumpHeaterHorsepower:
                    case ReportDictionaryNameplate.ControlCircuitHorsepower:
                    case ReportDictionaryNameplate.BoilerHorsepower:
                    // As in the other groups, ElectricHeat and ElectricPreheat have no horsepower
                    // labels. The pattern string, not a precision count, sets the digits, so 0.5
                    // hp shows as "0.5" and its roughly 0.373 kW as "0.37".
                    case ReportDictionaryNameplate.Compressor1HorsepowerPoint2:
                    case ReportDictionaryNameplate.Compressor2HorsepowerPoint2:
                    case ReportDictionaryNameplate.Compressor3HorsepowerPoint2:
                    case ReportDictionaryNameplate.Compressor4HorsepowerPoint2:
                    case ReportDictionaryNameplate.CondenserFanMotorHorsepowerPoint2:
                    case ReportDictionaryNameplate.CondenserFan2MotorHorsepowerPoint2:
                    case ReportDictionaryNameplate.CondenserPumpHorsepowerPoint2:
                    case ReportDictionaryNameplate.CondenserPump2HorsepowerPoint2:
                    case ReportDictionaryNameplate.SupplyFanHorsepowerPoint2:
                    case ReportDictionaryNameplate.ReturnFanHorsepowerPoint2:
                    case ReportDictionaryNameplate.ExhaustFanHorsepowerPoint2:
                    case ReportDictionaryNameplate.BuildingPumpHorsepowerPoint2:
                    case ReportDictionaryNameplate.RecirculatingPumpHorsepowerPoint2:
                    case ReportDictionaryNameplate.BoilerBuildingPumpHorsepowerPoint2:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpHorsepowerPoint2:
                    case ReportDictionaryNameplate.CombustionMotorHorsepowerPoint2:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryHorsepowerPoint2:
                    case ReportDictionaryNameplate.EnergyRecoveryHorsepowerPoint2:
                    case ReportDictionaryNameplate.VestibuleHeaterHorsepowerPoint2:
                    case ReportDictionaryNameplate.SumpHeaterHorsepowerPoint2:
                    case ReportDictionaryNameplate.ControlCircuitHorsepowerPoint2:
                    case ReportDictionaryNameplate.BoilerHorsepowerPoint2:
                        // The string constructor takes the English pattern, English unit, metric
                        // pattern, metric unit and category, in that order. Both patterns are
                        // strings, so swapping them still matches the signature but would apply
                        // the English pattern to the kW value.
                        return new PerformanceValueInformation("{0:0.##}", Units.Power_hp, "{0:0.##}", Units.Power_kW, UnitType.Power);
                    // Voltages are whole numbers with blanked labels, so 460 prints as "460" with
                    // no unit text appended.
                    case ReportDictionaryNameplate.UnitVoltage:
                    // UnitVoltage leads this group. Both labels are later blanked, but
                    // Units.Voltage_V and UnitType.Voltage are still passed, so the unit
                    // information stays with the value while no unit text appears.
                    case ReportDictionaryNameplate.Compressor1Voltage:
                    case ReportDictionaryNameplate.Compressor2Voltage:
                    case ReportDictionaryNameplate.Compressor3Voltage:
                    case ReportDictionaryNameplate.Compressor4Voltage:
                    case ReportDictionaryNameplate.CondenserFanMotorVoltage:
                    case ReportDictionaryNameplate.CondenserFan2MotorVoltage:
                    case ReportDictionaryNameplate.CondenserPumpVoltage:
                    case ReportDictionaryNameplate.CondenserPump2Voltage:
                    case ReportDictionaryNameplate.SupplyFanVoltage:
                    case ReportDictionaryNameplate.ReturnFanVoltage:
                    case ReportDictionaryNameplate.ExhaustFanVoltage:
                    case ReportDictionaryNameplate.BuildingPumpVoltage:
                    case ReportDictionaryNameplate.RecirculatingPumpVoltage:
                    case ReportDictionaryNameplate.BoilerBuildingPumpVoltage:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpVoltage:
                    case ReportDictionaryNameplate.CombustionMotorVoltage:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryVoltage:
                    case ReportDictionaryNameplate.EnergyRecoveryVoltage:
                    case ReportDictionaryNameplate.VestibuleHeaterVoltage:
                    case ReportDictionaryNameplate.SumpHeaterVoltage:
                    case ReportDictionaryNameplate.ControlCircuitVoltage:
                    case ReportDictionaryNameplate.BoilerVoltage:
                    // The Point2 voltages mirror the first half in order, with UnitVoltagePoint2
                    // first. The electric heat and preheat voltage pairs follow after
                    // BoilerVoltagePoint2.
                    case ReportDictionaryNameplate.UnitVoltagePoint2:
                    case ReportDictionaryNameplate.Compressor1VoltagePoint2:
                    case ReportDictionaryNameplate.Compressor2VoltagePoint2:
                    case ReportDictionaryNameplate.Compressor3VoltagePoint2:
                    case ReportDictionaryNameplate.Compressor4VoltagePoint2:
                    case ReportDictionaryNameplate.CondenserFanMotorVoltagePoint2:
                    case ReportDictionaryNameplate.CondenserFan2MotorVoltagePoint2:
                    case ReportDictionaryNameplate.CondenserPumpVoltagePoint2:
                    case ReportDictionaryNameplate.CondenserPump2VoltagePoint2:
                    case ReportDictionaryNameplate.SupplyFanVoltagePoint2:
                    case ReportDictionaryNameplate.ReturnFanVoltagePoint2:
                    case ReportDictionaryNameplate.ExhaustFanVoltagePoint2:
                    case ReportDictionaryNameplate.BuildingPumpVoltagePoint2:
                    case ReportDictionaryNameplate.RecirculatingPumpVoltagePoint2:
                    case ReportDictionaryNameplate.BoilerBuildingPumpVoltagePoint2:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpVoltagePoint2:
                    case ReportDictionaryNameplate.CombustionMotorVoltagePoint2:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryVoltagePoint2:
                    case ReportDictionaryNameplate.EnergyRecoveryVoltagePoint2:
                    case ReportDictionaryNameplate.VestibuleHeaterVoltagePoint2:
                    case ReportDictionaryNameplate.SumpHeaterVoltagePoint2:
                    case ReportDictionaryNameplate.ControlCircuitVoltagePoint2:
                    case ReportDictionaryNameplate.BoilerVoltagePoint2:
                    // ElectricHeat and ElectricPreheat voltages are appended at the end, each
                    // followed by its Point2 twin. This matches how they are appended in the
                    // amperage and phase groups.
                    case ReportDictionaryNameplate.ElectricHeatVoltage:
                    case ReportDictionaryNameplate.ElectricHeatVoltagePoint2:
                    case ReportDictionaryNameplate.ElectricPreheatVoltage:
                    case ReportDictionaryNameplate.ElectricPreheatVoltagePoint2:
                        // Voltage uses the single-unit constructor, so no metric precision is
                        // passed. With precision 0, a reading such as 208 or 460 shows no
                        // decimals, and the blanked labels keep unit text out of both variants.
                        return new PerformanceValueInformation(0, Units.Voltage_V, UnitType.Voltage)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // Phase is a count, such as 1 or 3, so it has zero decimals and uses a
                    // single-unit constructor.
                    case ReportDictionaryNameplate.UnitPhase:
                    // The components here match the voltage group member for member, including
                    // UnitPhase at the head of each half. The secondary nameplate enum also has a
                    // UnitPhase member, but it is a separate type, handled in the next branch.
                    case ReportDictionaryNameplate.Compressor1Phase:
                    case ReportDictionaryNameplate.Compressor2Phase:
                    case ReportDictionaryNameplate.Compressor3Phase:
                    case ReportDictionaryNameplate.Compressor4Phase:
                    case ReportDictionaryNameplate.CondenserFanMotorPhase:
                    case ReportDictionaryNameplate.CondenserFan2MotorPhase:
                    case ReportDictionaryNameplate.CondenserPumpPhase:
                    case ReportDictionaryNameplate.CondenserPump2Phase:
                    case ReportDictionaryNameplate.SupplyFanPhase:
                    case ReportDictionaryNameplate.ReturnFanPhase:
                    case ReportDictionaryNameplate.ExhaustFanPhase:
                    case ReportDictionaryNameplate.BuildingPumpPhase:
                    case ReportDictionaryNameplate.RecirculatingPumpPhase:
                    case ReportDictionaryNameplate.BoilerBuildingPumpPhase:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpPhase:
                    case ReportDictionaryNameplate.CombustionMotorPhase:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryPhase:
                    case ReportDictionaryNameplate.EnergyRecoveryPhase:
                    case ReportDictionaryNameplate.VestibuleHeaterPhase:
                    case ReportDictionaryNameplate.SumpHeaterPhase:
                    case ReportDictionaryNameplate.ControlCircuitPhase:
                    case ReportDictionaryNameplate.BoilerPhase:
                    // UnitPhasePoint2 starts the Point2 half. Each half lists the unit-level entry
                    // and the same 22 components as the voltage list, and the electric heat and
                    // preheat pairs are appended at the end.
                    case ReportDictionaryNameplate.UnitPhasePoint2:
                    case ReportDictionaryNameplate.Compressor1PhasePoint2:
                    case ReportDictionaryNameplate.Compressor2PhasePoint2:
                    case ReportDictionaryNameplate.Compressor3PhasePoint2:
                    case ReportDictionaryNameplate.Compressor4PhasePoint2:
                    case ReportDictionaryNameplate.CondenserFanMotorPhasePoint2:
                    case ReportDictionaryNameplate.CondenserFan2MotorPhasePoint2:
                    case ReportDictionaryNameplate.CondenserPumpPhasePoint2:
                    case ReportDictionaryNameplate.CondenserPump2PhasePoint2:
                    case ReportDictionaryNameplate.SupplyFanPhasePoint2:
                    case ReportDictionaryNameplate.ReturnFanPhasePoint2:
                    case ReportDictionaryNameplate.ExhaustFanPhasePoint2:
                    case ReportDictionaryNameplate.BuildingPumpPhasePoint2:
                    case ReportDictionaryNameplate.RecirculatingPumpPhasePoint2:
                    case ReportDictionaryNameplate.BoilerBuildingPumpPhasePoint2:
                    case ReportDictionaryNameplate.BoilerRecirculatingPumpPhasePoint2:
                    case ReportDictionaryNameplate.CombustionMotorPhasePoint2:
                    case ReportDictionaryNameplate.CombustionMotorSecondaryPhasePoint2:
                    case ReportDictionaryNameplate.EnergyRecoveryPhasePoint2:
                    case ReportDictionaryNameplate.VestibuleHeaterPhasePoint2:
                    case ReportDictionaryNameplate.SumpHeaterPhasePoint2:
                    case ReportDictionaryNameplate.ControlCircuitPhasePoint2:
                    case ReportDictionaryNameplate.BoilerPhasePoint2:
                    case ReportDictionaryNameplate.ElectricHeatPhase:
                    case ReportDictionaryNameplate.ElectricHeatPhasePoint2:
                    case ReportDictionaryNameplate.ElectricPreheatPhase:
                    case ReportDictionaryNameplate.ElectricPreheatPhasePoint2:
                        // Units.Phase with UnitType.Phase keeps phase apart from Dimensionless. No
                        // initializer follows, so the display labels stay as the constructor sets
                        // them, unlike the voltage group just above.
                        return new PerformanceValueInformation(0, Units.Phase, UnitType.Phase);
                    // Charge is shown in whole pounds but with two decimals in kilograms. For
                    // example, 25 lb shows as "25" lb and about "11.34" kg. The metric side keeps
                    // more places because a kilogram is a coarser unit than a pound. C1–C8 cover
                    // up to eight circuits.
                    case ReportDictionaryNameplate.RefrigerationChargeC1:
                    // Circuits C1 to C6 come first with their Point2 twins, then C7 and C8 with
                    // theirs. Label order does not matter to the switch, but C7 and C8 must appear
                    // in both halves.
                    case ReportDictionaryNameplate.RefrigerationChargeC2:
                    case ReportDictionaryNameplate.RefrigerationChargeC3:
                    case ReportDictionaryNameplate.RefrigerationChargeC4:
                    case ReportDictionaryNameplate.RefrigerationChargeC5:
                    case ReportDictionaryNameplate.RefrigerationChargeC6:
                    case ReportDictionaryNameplate.RefrigerationChargeC1Point2:
                    case ReportDictionaryNameplate.RefrigerationChargeC2Point2:
                    case ReportDictionaryNameplate.RefrigerationChargeC3Point2:
                    case ReportDictionaryNameplate.RefrigerationChargeC4Point2:
                    case ReportDictionaryNameplate.RefrigerationChargeC5Point2:
                    case ReportDictionaryNameplate.RefrigerationChargeC6Point2:
                    // C7 and C8 follow the C6 Point2 entry rather than C6 itself. All share one
                    // return, so the position only matters when someone checks the list by eye.
                    case ReportDictionaryNameplate.RefrigerationChargeC7:
                    case ReportDictionaryNameplate.RefrigerationChargeC8:
                    case ReportDictionaryNameplate.RefrigerationChargeC7Point2:
                    case ReportDictionaryNameplate.RefrigerationChargeC8Point2:
                    // The four RefrigerantChargeSecondary members have no Point2 twin and cover
                    // circuits 1 to 4 only. They share the nameplate charge format, so a secondary
                    // charge of 10 lb prints as 10 and about 4.54 kg.
                    case ReportDictionaryNameplate.RefrigerantChargeSecondary:
                    case ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit2:
                    case ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit3:
                    case ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit4:
                        // The five-argument integer constructor takes English precision, English
                        // unit, metric precision, metric unit and category. Here 0 applies to
                        // Mass_lbm and 2 to Mass_kg. The same shape serves
                        // MaximumPerCircuitRefrigerantCharge in the job-information branch.
                        return new PerformanceValueInformation(0, Units.Mass_lbm, 2, Units.Mass_kg, UnitType.Weight);
                    // The area category is UnitType.Area, not a generic area type, and the
                    // other area entries in this method follow the same naming.
                    case ReportDictionaryNameplate.MinimumRoomArea:
                    // With one decimal in square feet and two in square metres, 150.0 ft² shows as
                    // 150.0 and about 13.94 m².
                    case ReportDictionaryNameplate.MinimumRoomAreaPoint2:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    // A minimum ceiling height of 7.2 ft is about 2.19 m, shown with the two
                    // metric places.
                    case ReportDictionaryNameplate.MinimumCeilingHeight:
                    case ReportDictionaryNameplate.MinimumCeilingHeightPoint2:
                        return new PerformanceValueInformation(1, Units.Length_ft, 2, Units.Length_m, UnitType.Length);
                    // Both sides use zero decimals, so 500 cfm is about 236 L/s. The initializer
                    // touches only EnglishDisplayUnits, so the L/s label is not overridden.
                    case ReportDictionaryNameplate.MinimumCirculationAirflow:
                    case ReportDictionaryNameplate.MinimumCirculationAirflowPoint2:
                        // The English label is overridden to "SCFM". The same Units value is shown
                        // as "ACFM" elsewhere, so the override alone tells standard airflow from
                        // actual airflow on the report.
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };

                    // Electric heat power is stored and shown only in kW, with at most one
                    // decimal. For example, 24 shows as "24" and 24.56 as "24.6".
                    case ReportDictionaryNameplate.ElectricHeatPower:
                    // This case uses the "{0:0.#}" pattern, while the heating-section kW
                    // capacities use an integer precision of 1. Whole values such as 18.0 print
                    // here as "18".
                    case ReportDictionaryNameplate.ElectricHeatPowerPoint2:
                    case ReportDictionaryNameplate.ElectricPreheatPower:
                    case ReportDictionaryNameplate.ElectricPreheatPowerPoint2:
                        // A single pattern and a single unit mean no metric pattern or metric unit
                        // is given. The kW figure is the only formatted value, and 7.26 kW shows
                        // as "7.3".
                        return new PerformanceValueInformation("{0:0.#}", Units.Power_kW, UnitType.Power);
                }
            }
            else if (key is ReportDictionaryNameplateSecondary)
            {
                // This is the secondary nameplate. It mirrors the primary layout but only lists
                // compressors and condenser fans, and it returns the same formats as the matching
                // primary entries. Its members are a distinct enum, so they need their own cases.
                switch ((ReportDictionaryNameplateSecondary)key)
                {
                    // The secondary nameplate covers only the unit, compressors 1 to 4 and the two
                    // condenser fan motors. Every group below lists those members and their Point2
                    // twins, so adding a component to the secondary enum means adding it to each
                    // group here.
                    case ReportDictionaryNameplateSecondary.UnitPhase:
                    case ReportDictionaryNameplateSecondary.Compressor1Phase:
                    case ReportDictionaryNameplateSecondary.Compressor2Phase:
                    case ReportDictionaryNameplateSecondary.Compressor3Phase:
                    case ReportDictionaryNameplateSecondary.Compressor4Phase:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorPhase:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorPhase:
                    case ReportDictionaryNameplateSecondary.UnitPhasePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor1PhasePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor2PhasePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor3PhasePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor4PhasePoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorPhasePoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorPhasePoint2:
                        return new PerformanceValueInformation(0, Units.Phase, UnitType.Phase);
                    // There is no unit-level RPM member, so the speed list starts at
                    // Compressor1RPM. The format is the whole-number revMIN format of the primary
                    // nameplate.
                    case ReportDictionaryNameplateSecondary.Compressor1RPM:
                    case ReportDictionaryNameplateSecondary.Compressor2RPM:
                    case ReportDictionaryNameplateSecondary.Compressor3RPM:
                    case ReportDictionaryNameplateSecondary.Compressor4RPM:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorRPM:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorRPM:
                    case ReportDictionaryNameplateSecondary.Compressor1RPMPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor2RPMPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor3RPMPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor4RPMPoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorRPMPoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorRPMPoint2:
                        // This is a separate statement from the primary RPM return. A change to
                        // speed precision must be made in both.
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    // These are text and count entries, the same as on the primary nameplate.
                    case ReportDictionaryNameplateSecondary.UnitFrequency:
                    // This text group has no safety-message, pump, blower or heater quantity
                    // members, unlike the primary one. Any member of that kind added to the
                    // secondary enum needs a case here before it can be looked up.
                    case ReportDictionaryNameplateSecondary.SCCRText:
                    case ReportDictionaryNameplateSecondary.Compressor1Quantity:
                    case ReportDictionaryNameplateSecondary.Compressor2Quantity:
                    case ReportDictionaryNameplateSecondary.Compressor3Quantity:
                    case ReportDictionaryNameplateSecondary.Compressor4Quantity:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorQuantity:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorQuantity:
                    // Name and NamePoint2 sit between the quantity runs exactly as on the primary
                    // nameplate.
                    case ReportDictionaryNameplateSecondary.Name:
                    case ReportDictionaryNameplateSecondary.UnitFrequencyPoint2:
                    case ReportDictionaryNameplateSecondary.SCCRTextPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor1QuantityPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor2QuantityPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor3QuantityPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor4QuantityPoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorQuantityPoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorQuantityPoint2:
                    case ReportDictionaryNameplateSecondary.NamePoint2:
                        return null;
                    // These use the same whole-number, label-free amperage format as the primary
                    // FLA/MCA/MOP.
                    case ReportDictionaryNameplateSecondary.FullLoadAmperage:
                    // The secondary FLA, MCA and MOP match the primary ones key for key, including
                    // the blanking of both labels. A value of 42.3 shows with no decimals.
                    case ReportDictionaryNameplateSecondary.MinimumCircuitAmpacity:
                    case ReportDictionaryNameplateSecondary.MaximumOvercurrentProtection:
                    case ReportDictionaryNameplateSecondary.FullLoadAmperagePoint2:
                    case ReportDictionaryNameplateSecondary.MinimumCircuitAmpacityPoint2:
                    case ReportDictionaryNameplateSecondary.MaximumOvercurrentProtectionPoint2:
                        return new PerformanceValueInformation(0, Units.Dimensionless, UnitType.Dimensionless)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // These use one decimal, matching the primary component amperages.
                    case ReportDictionaryNameplateSecondary.Compressor1RunLoadAmperage:
                    case ReportDictionaryNameplateSecondary.Compressor2RunLoadAmperage:
                    case ReportDictionaryNameplateSecondary.Compressor3RunLoadAmperage:
                    case ReportDictionaryNameplateSecondary.Compressor4RunLoadAmperage:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorFullLoadAmperage:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorFullLoadAmperage:
                    // Only compressors 1 to 4 and the two condenser fan motors have component
                    // amperages here, each with a Point2 twin. No pump, blower or heater amperages
                    // exist for the secondary nameplate.
                    case ReportDictionaryNameplateSecondary.Compressor1RunLoadAmperagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor2RunLoadAmperagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor3RunLoadAmperagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor4RunLoadAmperagePoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorFullLoadAmperagePoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorFullLoadAmperagePoint2:
                        return new PerformanceValueInformation(1, Units.Dimensionless, UnitType.Dimensionless)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // Motor horsepower uses the trailing-zero-free pattern, as on the primary
                    // nameplate.
                    case ReportDictionaryNameplateSecondary.Compressor1Horsepower:
                    // The pattern literal repeats the primary horsepower case. A change to one
                    // must be copied here, because nothing ties the two returns together.
                    case ReportDictionaryNameplateSecondary.Compressor2Horsepower:
                    case ReportDictionaryNameplateSecondary.Compressor3Horsepower:
                    case ReportDictionaryNameplateSecondary.Compressor4Horsepower:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorHorsepower:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorHorsepower:
                    case ReportDictionaryNameplateSecondary.Compressor1HorsepowerPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor2HorsepowerPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor3HorsepowerPoint2:
                    case ReportDictionaryNameplateSecondary.Compressor4HorsepowerPoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorHorsepowerPoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorHorsepowerPoint2:
                        return new PerformanceValueInformation("{0:0.##}", Units.Power_hp, "{0:0.##}", Units.Power_kW, UnitType.Power);
                    // These use the label-free whole-number voltage format, as on the primary
                    // nameplate.
                    case ReportDictionaryNameplateSecondary.UnitVoltage:
                    // UnitVoltage here is the secondary enum's own member. It is matched only when
                    // the boxed key is ReportDictionaryNameplateSecondary, never by the primary
                    // branch.
                    case ReportDictionaryNameplateSecondary.Compressor1Voltage:
                    case ReportDictionaryNameplateSecondary.Compressor2Voltage:
                    case ReportDictionaryNameplateSecondary.Compressor3Voltage:
                    case ReportDictionaryNameplateSecondary.Compressor4Voltage:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorVoltage:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorVoltage:
                    case ReportDictionaryNameplateSecondary.UnitVoltagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor1VoltagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor2VoltagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor3VoltagePoint2:
                    case ReportDictionaryNameplateSecondary.Compressor4VoltagePoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFanMotorVoltagePoint2:
                    case ReportDictionaryNameplateSecondary.CondenserFan2MotorVoltagePoint2:
                        // As in every blanked-label case, the initializer assigns both display
                        // properties on the new object. These properties are settable, so a caller
                        // holding the result can change them too, and the next call still starts
                        // from a fresh instance.
                        return new PerformanceValueInformation(0, Units.Voltage_V, UnitType.Voltage)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                }
            }
            else if (key is ReportDictionaryHeatingSectionElectricHeat)
            {
                // Electric heat can be reported in MBH, with a kW metric form, or directly in kW.
                // These are separate members with different formats.
                switch ((ReportDictionaryHeatingSectionElectricHeat)key)
                {
                    // MBH converts to kW for metric, with two decimals on the kW side. For
                    // example, 100.0 MBH shows as about "29.31" kW.
                    case ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_MBH:
                        // CapacityOutput_MBH and CapacityOutput_kW are separate members with
                        // separate formats. The same heater output can print as 29.31 kW through
                        // this member and as 29.3 kW through the kW member.
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Values that are already in kW use one unit and one decimal in both systems.
                    case ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW:
                    // The emergency, supplemental and input capacities share the kW-only format.
                    // The single-unit constructor gives them no metric precision, and 15.26 kW
                    // shows one decimal.
                    case ReportDictionaryHeatingSectionElectricHeat.CapacityOutputEmergencyMode_kW:
                    case ReportDictionaryHeatingSectionElectricHeat.CapacityOutputSupplementalMode_kW:
                    case ReportDictionaryHeatingSectionElectricHeat.CapacityInput:
                    case ReportDictionaryHeatingSectionElectricHeat.SupplementalModeCapacityInput_kW:
                        return new PerformanceValueInformation(1, Units.Power_kW, UnitType.Power);
                    // Temperatures use one decimal in °F and two in °C. For example, 70.0 °F shows
                    // as "21.11" °C. The extra metric place keeps roughly the same resolution
                    // after the 5/9 scale factor.
                    case ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb:
                    // Dry bulb and wet bulb use the same format. A wet bulb of 55.0 °F shows as
                    // 12.78 °C.
                    case ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb:
                    case ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb:
                    case ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb:
                    // The supplemental-mode members carry an _F suffix and the heater members do
                    // not. Both sets pass Temperature_F, so the suffix plays no part in the
                    // format.
                    case ReportDictionaryHeatingSectionElectricHeat.SupplementalModeEnteringAirDryBulb_F:
                    case ReportDictionaryHeatingSectionElectricHeat.SupplementalModeEnteringAirWetBulb_F:
                    case ReportDictionaryHeatingSectionElectricHeat.SupplementalModeLeavingAirDryBulb_F:
                    case ReportDictionaryHeatingSectionElectricHeat.SupplementalModeLeavingAirWetBulb_F:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Airflow is shown in whole CFM and whole L/s. These two entries carry no
                    // SCFM/ACFM label override, unlike most airflow entries in this method.
                    case ReportDictionaryHeatingSectionElectricHeat.BypassCFM:
                    case ReportDictionaryHeatingSectionElectricHeat.MinimumAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // The heater full-load amperage uses the one-decimal, label-free format of the
                    // nameplate component amperages, so a current such as 41.7 prints alike in
                    // both sections.
                    case ReportDictionaryHeatingSectionElectricHeat.FullLoadAmperage:
                        return new PerformanceValueInformation(1, Units.Dimensionless, UnitType.Dimensionless)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // These heater counts are integers shown as text.
                    case ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityHigh:
                    case ReportDictionaryHeatingSectionElectricHeat.HeaterQuantityLow:
                        return null;
                    // Opening area uses the one-decimal ft² / two-decimal m² format shared by
                    // every face-area entry.
                    case ReportDictionaryHeatingSectionElectricHeat.OpeningArea:
                        // An opening area of 2.5 ft² is about 0.23 m² with the two metric places.
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                }
            }
            else if (key is ReportDictionaryPreHeatSectionElectric)
            {
                // Electric preheat formats match electric heat. Only the description is text.
                switch ((ReportDictionaryPreHeatSectionElectric)key)
                {
                    // PreheatDescription is the only text member in this enum. The same member
                    // name exists in the steam, hot-water, direct-fired and no-preheat enums, and
                    // each is matched only by its own branch.
                    case ReportDictionaryPreHeatSectionElectric.PreheatDescription:
                        return null;
                    // CapacityUsed_kW shares the one-decimal kW format with the output and input
                    // capacities. All three pass a single unit and no metric precision.
                    case ReportDictionaryPreHeatSectionElectric.CapacityOutput_kW:
                    case ReportDictionaryPreHeatSectionElectric.CapacityUsed_kW:
                    case ReportDictionaryPreHeatSectionElectric.CapacityInput:
                        return new PerformanceValueInformation(1, Units.Power_kW, UnitType.Power);
                    // Maximum discharge and maximum operating ambient use Temperature_F, not
                    // TemperatureDifferential_F. A reading of -10.0 °F shows as -23.33 °C.
                    case ReportDictionaryPreHeatSectionElectric.OutsideAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionElectric.OutsideAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionElectric.MaxDischargeDryBulb_F:
                    case ReportDictionaryPreHeatSectionElectric.MaxOperatingAmbient_F:
                    case ReportDictionaryPreHeatSectionElectric.HeaterLeavingAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionElectric.HeaterLeavingAirWetBulb_F:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // The preheat full-load amperage repeats the electric heat amperage case
                    // exactly, one decimal with both labels blanked.
                    case ReportDictionaryPreHeatSectionElectric.FullLoadAmperage:
                        return new PerformanceValueInformation(1, Units.Dimensionless, UnitType.Dimensionless)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                }
            }
            else if (key is ReportDictionaryBlowerRating)
            {
                // The four blower-rating enums (this one, Exhaust, Return and Supply) carry
                // near-identical case lists and must stay aligned when a format changes. This
                // general enum has a Type member but no MotorOperatingRpm member, and the three
                // specific ones are the reverse.
                switch ((ReportDictionaryBlowerRating)key)
                {
                    // These are descriptive and yes/no fields, returned as null.
                    case ReportDictionaryBlowerRating.Title:
                    // Quantity and WheelBladeQuantity are counts but are returned as text. The
                    // caller prints them without unit or precision.
                    case ReportDictionaryBlowerRating.Type:
                    case ReportDictionaryBlowerRating.Quantity:
                    case ReportDictionaryBlowerRating.DriveType:
                    case ReportDictionaryBlowerRating.HasBackDraftDampers:
                    case ReportDictionaryBlowerRating.HasReliefDampers:
                    case ReportDictionaryBlowerRating.WheelModel:
                    case ReportDictionaryBlowerRating.WheelType:
                    case ReportDictionaryBlowerRating.WheelBladeQuantity:
                    case ReportDictionaryBlowerRating.MotorHasVfdBypass:
                    case ReportDictionaryBlowerRating.MotorEnclosureType:
                    case ReportDictionaryBlowerRating.MotorFrameSize:
                    // MfrrCfm, CF and CCfm are listed only in this general blower enum. The
                    // exhaust, return and supply branches do not list them, so a member of that
                    // name added to those enums would need its own case.
                    case ReportDictionaryBlowerRating.MfrrCfm:
                    case ReportDictionaryBlowerRating.CF:
                    case ReportDictionaryBlowerRating.CCfm:
                        return null;
                    // Chart points keep eight decimals in both unit systems. This is the full
                    // precision of the fan-curve data, and the report presumably does not show it
                    // as plain table text.
                    case ReportDictionaryBlowerRating.ChartPointOperatingAirflow:
                    // The airflow and static-pressure chart groups have StandardAirDensity
                    // variants but no Legacy ones. Legacy members appear only in the power and
                    // efficiency chart groups.
                    case ReportDictionaryBlowerRating.ChartPointMinimumAirflowBeforeStall:
                    case ReportDictionaryBlowerRating.ChartPointsStallAirflow:
                    case ReportDictionaryBlowerRating.ChartPointsSystemAirflow:
                    case ReportDictionaryBlowerRating.ChartPointsAirflow:
                    case ReportDictionaryBlowerRating.ChartPointsAirflowStandardAirDensity:
                        return new PerformanceValueInformation(8, Units.FlowRateVolumetric_cfm, 8, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // Chart static pressures keep six decimals in both systems. The single-point
                    // static pressures below use 2 in.wg / 0 Pa.
                    case ReportDictionaryBlowerRating.ChartPointOperatingStaticPressure:
                    // Both sides keep six places here, unlike the single-point static pressures. A
                    // chart value of 1.5 in.wg is about 373.63 Pa and keeps its decimals.
                    case ReportDictionaryBlowerRating.ChartPointMinimumStaticPressureBeforeStall:
                    case ReportDictionaryBlowerRating.ChartPointsStallStaticPressure:
                    case ReportDictionaryBlowerRating.ChartPointsSystemStaticPressure:
                    case ReportDictionaryBlowerRating.ChartPointsStaticPressure:
                    case ReportDictionaryBlowerRating.ChartPointsStaticPressureStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Pressure_inwg, 6, Units.Pressure_Pa, UnitType.Pressure);
                    // The chart power label is overridden to "BHP". The metric side is kW.
                    case ReportDictionaryBlowerRating.ChartPointsPower:
                    // Only EnglishDisplayUnits is overridden, so the kW label is left as
                    // constructed. A chart point of 2 hp is about 1.491 kW.
                    case ReportDictionaryBlowerRating.ChartPointsPowerLegacy:
                    case ReportDictionaryBlowerRating.ChartPointsPowerStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Power_hp, 6, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    // Chart efficiency is a percent with six decimals and has no metric
                    // counterpart.
                    case ReportDictionaryBlowerRating.ChartPointsEfficiency:
                    // Percent_percentage is the unit here, while the energy-recovery OACF members
                    // pass Percent_fraction under the same UnitType.Percent. The two are told
                    // apart only by the Units value.
                    case ReportDictionaryBlowerRating.ChartPointsEfficiencyLegacy:
                    case ReportDictionaryBlowerRating.ChartPointsEfficiencyStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Percent_percentage, UnitType.Percent);
                    // Static pressures have two decimals in in.wg and none in Pa. For example,
                    // 1.25 in.wg shows as about "311" Pa.
                    case ReportDictionaryBlowerRating.StaticPressureTotal:
                    // Relief damper pressure drop shares the static-pressure format. A drop of
                    // 0.35 in.wg is about 87 Pa, shown with no decimals.
                    case ReportDictionaryBlowerRating.StaticPressureMaxDuctBlockedAirway:
                    case ReportDictionaryBlowerRating.StaticPressureMinimumVav:
                    case ReportDictionaryBlowerRating.PressureDropReliefDampers:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    // Blower Airflow and WheelAirflow carry no SCFM or ACFM override, unlike the
                    // unit-information fan airflows. Their English label is whatever the
                    // constructor gives for FlowRateVolumetric_cfm.
                    case ReportDictionaryBlowerRating.Airflow:
                    case ReportDictionaryBlowerRating.WheelAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // Operating brake power has two decimals and is labelled "BHP". Motor
                    // nameplate power on the next case uses the trailing-zero-free pattern
                    // instead.
                    case ReportDictionaryBlowerRating.BrakePower:
                        // A brake power of 3.456 hp shows as 3.46 and about 2.58 kW, with two
                        // places in each system.
                        return new PerformanceValueInformation(2, Units.Power_hp, 2, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    case ReportDictionaryBlowerRating.MotorNameplatePower:
                        // A 5 hp nameplate shows as "5". Its 3.7285 kW prints as "3.73" under
                        // "{0:0.##}".
                        return new PerformanceValueInformation("{0:0.##}", Units.Power_hp, "{0:0.##}", Units.Power_kW, UnitType.Power);
                    // Wheel maximum, operating and motor nameplate speeds all print as whole
                    // numbers, so 1760.4 shows no decimals.
                    case ReportDictionaryBlowerRating.Rpm:
                    case ReportDictionaryBlowerRating.WheelRpmMax:
                    case ReportDictionaryBlowerRating.MotorNameplateRpm:
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    // Efficiency keeps one decimal while the chart efficiencies keep six, so
                    // 64.123456 shows here as 64.1.
                    case ReportDictionaryBlowerRating.Efficiency:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // Wheel width percentage is a whole number. Efficiency above has one decimal.
                    case ReportDictionaryBlowerRating.WheelWidthPercentage:
                        return new PerformanceValueInformation(0, Units.Percent_percentage, UnitType.Percent);
                    // The fan energy index is a dimensionless ratio with two decimals.
                    case ReportDictionaryBlowerRating.FanEnergyIndex:
                        return new PerformanceValueInformation(2, Units.Dimensionless, UnitType.Dimensionless);
                    // Inches use "{0:0.0##}": at least one and at most three decimals. For
                    // example, 12 shows as "12.0" and 12.3456 as "12.346". Millimetres use
                    // "{0:#}", which prints an exact 0 as an empty string rather than "0".
                    case ReportDictionaryBlowerRating.WheelBandSize:
                    // A 24.5 in diameter shows as "24.5", and its 622.3 mm prints as "622". A
                    // millimetre value below 0.5 prints as an empty string, because "#" shows no
                    // digit for a zero integer part.
                    case ReportDictionaryBlowerRating.WheelWidth:
                    case ReportDictionaryBlowerRating.WheelDiameter:
                        return new PerformanceValueInformation("{0:0.0##}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // Inertia is labelled "WR²" in both systems, while the value still converts to
                    // kg·m² with one decimal. As a result the metric label does not name kg·m².
                    case ReportDictionaryBlowerRating.WheelInertia:
                    // 10 lbm·ft² is about 0.42 kg·m², which the one metric decimal shows as 0.4.
                    case ReportDictionaryBlowerRating.MotorMaxInertialLoad:
                        return new PerformanceValueInformation(0, Units.MomentOfInertia_lbmft2, 1, Units.MomentOfInertia_kgm2, UnitType.MomentOfInertia) { EnglishDisplayUnits = "WR²", MetricDisplayUnits = "WR²" };
                    // Blade pitch uses at most one decimal. For example, 30 shows as "30" and
                    // 30.27 as "30.3".
                    case ReportDictionaryBlowerRating.WheelBladePitch:
                        return new PerformanceValueInformation("{0:0.#}", Units.Angle_degree, UnitType.Angle);
                    // Nameplate frequency is whole hertz. The VFD operating frequency below has
                    // one decimal.
                    case ReportDictionaryBlowerRating.MotorNameplateVoltageFrequency:
                        return new PerformanceValueInformation(0, Units.Frequency_Hz, UnitType.Frequency);
                    // Motor phase uses the same Units.Phase format as the nameplate phase members,
                    // so 3 prints as 3.
                    case ReportDictionaryBlowerRating.MotorNameplateVoltagePhase:
                        return new PerformanceValueInformation(0, Units.Phase, UnitType.Phase);
                    // Both frequency cases use Units.Frequency_Hz with no metric unit. 45.5 Hz
                    // keeps its fraction here, while a nameplate frequency of 60 shows none.
                    case ReportDictionaryBlowerRating.MotorVfdOperatingFrequency:
                        return new PerformanceValueInformation(1, Units.Frequency_Hz, UnitType.Frequency);
                    // Motor voltage is label-free, like the nameplate voltages.
                    case ReportDictionaryBlowerRating.MotorNameplateVoltage:
                        return new PerformanceValueInformation(0, Units.Voltage_V, UnitType.Voltage)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // Sound levels are whole decibels, with or without A-weighting.
                    case ReportDictionaryBlowerRating.SoundInlet:
                    case ReportDictionaryBlowerRating.SoundInletAWeight:
                    case ReportDictionaryBlowerRating.SoundOutlet:
                    case ReportDictionaryBlowerRating.SoundOutletAWeight:
                        // Sound levels pass Units.Sound_dB alone. Decibels are the same in both
                        // systems, so no metric unit or precision is passed.
                        return new PerformanceValueInformation(0, Units.Sound_dB, UnitType.Sound);
                }
            }
            else if (key is ReportDictionaryBlowerRatingExhaust)
            {
                // The exhaust blower enum has the same formats as the general blower enum. It has
                // MotorOperatingRpm but no Type member.
                switch ((ReportDictionaryBlowerRatingExhaust)key)
                {
                    // This text group has eleven members, against fifteen in the general blower
                    // enum. Type, MfrrCfm, CF and CCfm are not listed here, nor in the return or
                    // supply branches.
                    case ReportDictionaryBlowerRatingExhaust.Title:
                    case ReportDictionaryBlowerRatingExhaust.Quantity:
                    case ReportDictionaryBlowerRatingExhaust.DriveType:
                    case ReportDictionaryBlowerRatingExhaust.HasBackDraftDampers:
                    case ReportDictionaryBlowerRatingExhaust.HasReliefDampers:
                    case ReportDictionaryBlowerRatingExhaust.WheelModel:
                    case ReportDictionaryBlowerRatingExhaust.WheelType:
                    case ReportDictionaryBlowerRatingExhaust.WheelBladeQuantity:
                    case ReportDictionaryBlowerRatingExhaust.MotorHasVfdBypass:
                    case ReportDictionaryBlowerRatingExhaust.MotorEnclosureType:
                    case ReportDictionaryBlowerRatingExhaust.MotorFrameSize:
                        return null;
                    // Chart airflows keep eight places on both sides. 1000 cfm becomes about
                    // 471.94744 L/s, and every place of the conversion survives.
                    case ReportDictionaryBlowerRatingExhaust.ChartPointOperatingAirflow:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointMinimumAirflowBeforeStall:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsStallAirflow:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsSystemAirflow:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsAirflow:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsAirflowStandardAirDensity:
                        return new PerformanceValueInformation(8, Units.FlowRateVolumetric_cfm, 8, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryBlowerRatingExhaust.ChartPointOperatingStaticPressure:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointMinimumStaticPressureBeforeStall:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsStallStaticPressure:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsSystemStaticPressure:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsStaticPressure:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsStaticPressureStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Pressure_inwg, 6, Units.Pressure_Pa, UnitType.Pressure);
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsPower:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsPowerLegacy:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsPowerStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Power_hp, 6, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsEfficiency:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsEfficiencyLegacy:
                    case ReportDictionaryBlowerRatingExhaust.ChartPointsEfficiencyStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Percent_percentage, UnitType.Percent);
                    // Exhaust static pressures, including the relief damper drop, print in whole
                    // pascals. 0.75 in.wg is about 187 Pa.
                    case ReportDictionaryBlowerRatingExhaust.StaticPressureTotal:
                    case ReportDictionaryBlowerRatingExhaust.StaticPressureMaxDuctBlockedAirway:
                    case ReportDictionaryBlowerRatingExhaust.StaticPressureMinimumVav:
                    case ReportDictionaryBlowerRatingExhaust.PressureDropReliefDampers:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    case ReportDictionaryBlowerRatingExhaust.Airflow:
                    case ReportDictionaryBlowerRatingExhaust.WheelAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryBlowerRatingExhaust.BrakePower:
                        return new PerformanceValueInformation(2, Units.Power_hp, 2, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    case ReportDictionaryBlowerRatingExhaust.MotorNameplatePower:
                        return new PerformanceValueInformation("{0:0.##}", Units.Power_hp, "{0:0.##}", Units.Power_kW, UnitType.Power);
                    case ReportDictionaryBlowerRatingExhaust.Rpm:
                    case ReportDictionaryBlowerRatingExhaust.WheelRpmMax:
                    // MotorOperatingRpm is listed here with the wheel and nameplate speeds and
                    // shares their whole-number format.
                    case ReportDictionaryBlowerRatingExhaust.MotorOperatingRpm:
                    case ReportDictionaryBlowerRatingExhaust.MotorNameplateRpm:
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    case ReportDictionaryBlowerRatingExhaust.Efficiency:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryBlowerRatingExhaust.WheelWidthPercentage:
                        return new PerformanceValueInformation(0, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryBlowerRatingExhaust.FanEnergyIndex:
                        return new PerformanceValueInformation(2, Units.Dimensionless, UnitType.Dimensionless);
                    // A 12 in band size shows as "12.0", and its 304.8 mm prints as "305".
                    case ReportDictionaryBlowerRatingExhaust.WheelBandSize:
                    case ReportDictionaryBlowerRatingExhaust.WheelWidth:
                    case ReportDictionaryBlowerRatingExhaust.WheelDiameter:
                        return new PerformanceValueInformation("{0:0.0##}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // Both labels are set to "WR²", so English and metric reports show the same
                    // label text over different numbers.
                    case ReportDictionaryBlowerRatingExhaust.WheelInertia:
                    case ReportDictionaryBlowerRatingExhaust.MotorMaxInertialLoad:
                        return new PerformanceValueInformation(0, Units.MomentOfInertia_lbmft2, 1, Units.MomentOfInertia_kgm2, UnitType.MomentOfInertia) { EnglishDisplayUnits = "WR²", MetricDisplayUnits = "WR²" };
                    case ReportDictionaryBlowerRatingExhaust.WheelBladePitch:
                        return new PerformanceValueInformation("{0:0.#}", Units.Angle_degree, UnitType.Angle);
                    // Nameplate frequency and phase are whole numbers, and the VFD operating
                    // frequency two cases down keeps one decimal. All three pass a single unit.
                    case ReportDictionaryBlowerRatingExhaust.MotorNameplateVoltageFrequency:
                        return new PerformanceValueInformation(0, Units.Frequency_Hz, UnitType.Frequency);
                    case ReportDictionaryBlowerRatingExhaust.MotorNameplateVoltagePhase:
                        return new PerformanceValueInformation(0, Units.Phase, UnitType.Phase);
                    case ReportDictionaryBlowerRatingExhaust.MotorVfdOperatingFrequency:
                        return new PerformanceValueInformation(1, Units.Frequency_Hz, UnitType.Frequency);
                    // Motor nameplate voltage is blanked on both sides, as in the other blower
                    // branches, so 460 prints as a bare number.
                    case ReportDictionaryBlowerRatingExhaust.MotorNameplateVoltage:
                        return new PerformanceValueInformation(0, Units.Voltage_V, UnitType.Voltage)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // The four sound members, plain and A-weighted, share the whole-decibel
                    // format.
                    case ReportDictionaryBlowerRatingExhaust.SoundInlet:
                    case ReportDictionaryBlowerRatingExhaust.SoundInletAWeight:
                    case ReportDictionaryBlowerRatingExhaust.SoundOutlet:
                    case ReportDictionaryBlowerRatingExhaust.SoundOutletAWeight:
                        return new PerformanceValueInformation(0, Units.Sound_dB, UnitType.Sound);
                }
            }
            else if (key is ReportDictionaryBlowerRatingReturn)
            {
                // The return blower enum has the same formats as the exhaust blower enum.
                switch ((ReportDictionaryBlowerRatingReturn)key)
                {
                    // The return enum lists the same eleven text members as the exhaust enum. Type
                    // and the three flow members of the general enum are absent here too.
                    case ReportDictionaryBlowerRatingReturn.Title:
                    case ReportDictionaryBlowerRatingReturn.Quantity:
                    case ReportDictionaryBlowerRatingReturn.DriveType:
                    case ReportDictionaryBlowerRatingReturn.HasBackDraftDampers:
                    case ReportDictionaryBlowerRatingReturn.HasReliefDampers:
                    case ReportDictionaryBlowerRatingReturn.WheelModel:
                    case ReportDictionaryBlowerRatingReturn.WheelType:
                    case ReportDictionaryBlowerRatingReturn.WheelBladeQuantity:
                    case ReportDictionaryBlowerRatingReturn.MotorHasVfdBypass:
                    case ReportDictionaryBlowerRatingReturn.MotorEnclosureType:
                    case ReportDictionaryBlowerRatingReturn.MotorFrameSize:
                        return null;
                    // Member names mix the ChartPoint and ChartPoints prefixes; OperatingAirflow
                    // and MinimumAirflowBeforeStall use the singular. Labels must be copied
                    // exactly from the enum when one is added.
                    case ReportDictionaryBlowerRatingReturn.ChartPointOperatingAirflow:
                    case ReportDictionaryBlowerRatingReturn.ChartPointMinimumAirflowBeforeStall:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsStallAirflow:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsSystemAirflow:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsAirflow:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsAirflowStandardAirDensity:
                        return new PerformanceValueInformation(8, Units.FlowRateVolumetric_cfm, 8, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryBlowerRatingReturn.ChartPointOperatingStaticPressure:
                    case ReportDictionaryBlowerRatingReturn.ChartPointMinimumStaticPressureBeforeStall:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsStallStaticPressure:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsSystemStaticPressure:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsStaticPressure:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsStaticPressureStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Pressure_inwg, 6, Units.Pressure_Pa, UnitType.Pressure);
                    case ReportDictionaryBlowerRatingReturn.ChartPointsPower:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsPowerLegacy:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsPowerStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Power_hp, 6, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    case ReportDictionaryBlowerRatingReturn.ChartPointsEfficiency:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsEfficiencyLegacy:
                    case ReportDictionaryBlowerRatingReturn.ChartPointsEfficiencyStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Percent_percentage, UnitType.Percent);
                    // Return static pressures use two places in in.wg and whole pascals. 1.00
                    // in.wg is about 249 Pa.
                    case ReportDictionaryBlowerRatingReturn.StaticPressureTotal:
                    case ReportDictionaryBlowerRatingReturn.StaticPressureMaxDuctBlockedAirway:
                    case ReportDictionaryBlowerRatingReturn.StaticPressureMinimumVav:
                    case ReportDictionaryBlowerRatingReturn.PressureDropReliefDampers:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    case ReportDictionaryBlowerRatingReturn.Airflow:
                    case ReportDictionaryBlowerRatingReturn.WheelAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryBlowerRatingReturn.BrakePower:
                        return new PerformanceValueInformation(2, Units.Power_hp, 2, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    case ReportDictionaryBlowerRatingReturn.MotorNameplatePower:
                        return new PerformanceValueInformation("{0:0.##}", Units.Power_hp, "{0:0.##}", Units.Power_kW, UnitType.Power);
                    case ReportDictionaryBlowerRatingReturn.Rpm:
                    case ReportDictionaryBlowerRatingReturn.WheelRpmMax:
                    // MotorOperatingRpm is present here as in the exhaust and supply enums and
                    // takes the whole-number speed format.
                    case ReportDictionaryBlowerRatingReturn.MotorOperatingRpm:
                    case ReportDictionaryBlowerRatingReturn.MotorNameplateRpm:
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    case ReportDictionaryBlowerRatingReturn.Efficiency:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryBlowerRatingReturn.WheelWidthPercentage:
                        return new PerformanceValueInformation(0, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryBlowerRatingReturn.FanEnergyIndex:
                        return new PerformanceValueInformation(2, Units.Dimensionless, UnitType.Dimensionless);
                    // An 18.25 in wheel width shows as "18.25", and its 463.55 mm prints as "464".
                    case ReportDictionaryBlowerRatingReturn.WheelBandSize:
                    case ReportDictionaryBlowerRatingReturn.WheelWidth:
                    case ReportDictionaryBlowerRatingReturn.WheelDiameter:
                        return new PerformanceValueInformation("{0:0.0##}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // 25 lbm·ft² is about 1.05 kg·m², shown with one decimal as 1.1, under the
                    // shared "WR²" label.
                    case ReportDictionaryBlowerRatingReturn.WheelInertia:
                    case ReportDictionaryBlowerRatingReturn.MotorMaxInertialLoad:
                        return new PerformanceValueInformation(0, Units.MomentOfInertia_lbmft2, 1, Units.MomentOfInertia_kgm2, UnitType.MomentOfInertia) { EnglishDisplayUnits = "WR²", MetricDisplayUnits = "WR²" };
                    case ReportDictionaryBlowerRatingReturn.WheelBladePitch:
                        return new PerformanceValueInformation("{0:0.#}", Units.Angle_degree, UnitType.Angle);
                    case ReportDictionaryBlowerRatingReturn.MotorNameplateVoltageFrequency:
                        return new PerformanceValueInformation(0, Units.Frequency_Hz, UnitType.Frequency);
                    case ReportDictionaryBlowerRatingReturn.MotorNameplateVoltagePhase:
                        return new PerformanceValueInformation(0, Units.Phase, UnitType.Phase);
                    case ReportDictionaryBlowerRatingReturn.MotorVfdOperatingFrequency:
                        return new PerformanceValueInformation(1, Units.Frequency_Hz, UnitType.Frequency);
                    // Motor nameplate voltage is label-free here as well. 230 prints with no unit
                    // text.
                    case ReportDictionaryBlowerRatingReturn.MotorNameplateVoltage:
                        return new PerformanceValueInformation(0, Units.Voltage_V, UnitType.Voltage)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // Return sound levels use the whole-decibel format of the other blower
                    // branches.
                    case ReportDictionaryBlowerRatingReturn.SoundInlet:
                    case ReportDictionaryBlowerRatingReturn.SoundInletAWeight:
                    case ReportDictionaryBlowerRatingReturn.SoundOutlet:
                    case ReportDictionaryBlowerRatingReturn.SoundOutletAWeight:
                        return new PerformanceValueInformation(0, Units.Sound_dB, UnitType.Sound);
                }
            }
            else if (key is ReportDictionaryBlowerRatingSupply)
            {
                // The supply blower enum has the same formats as the exhaust and return blower
                // enums.
                switch ((ReportDictionaryBlowerRatingSupply)key)
                {
                    // The supply enum's text group matches the exhaust and return ones member for
                    // member.
                    case ReportDictionaryBlowerRatingSupply.Title:
                    case ReportDictionaryBlowerRatingSupply.Quantity:
                    case ReportDictionaryBlowerRatingSupply.DriveType:
                    case ReportDictionaryBlowerRatingSupply.HasBackDraftDampers:
                    case ReportDictionaryBlowerRatingSupply.HasReliefDampers:
                    case ReportDictionaryBlowerRatingSupply.WheelModel:
                    case ReportDictionaryBlowerRatingSupply.WheelType:
                    case ReportDictionaryBlowerRatingSupply.WheelBladeQuantity:
                    case ReportDictionaryBlowerRatingSupply.MotorHasVfdBypass:
                    case ReportDictionaryBlowerRatingSupply.MotorEnclosureType:
                    case ReportDictionaryBlowerRatingSupply.MotorFrameSize:
                        return null;
                    case ReportDictionaryBlowerRatingSupply.ChartPointOperatingAirflow:
                    case ReportDictionaryBlowerRatingSupply.ChartPointMinimumAirflowBeforeStall:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsStallAirflow:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsSystemAirflow:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsAirflow:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsAirflowStandardAirDensity:
                        // Supply chart airflows keep eight places on both sides, the same call as
                        // in the other three blower branches.
                        return new PerformanceValueInformation(8, Units.FlowRateVolumetric_cfm, 8, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryBlowerRatingSupply.ChartPointOperatingStaticPressure:
                    case ReportDictionaryBlowerRatingSupply.ChartPointMinimumStaticPressureBeforeStall:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsStallStaticPressure:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsSystemStaticPressure:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsStaticPressure:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsStaticPressureStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Pressure_inwg, 6, Units.Pressure_Pa, UnitType.Pressure);
                    case ReportDictionaryBlowerRatingSupply.ChartPointsPower:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsPowerLegacy:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsPowerStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Power_hp, 6, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    case ReportDictionaryBlowerRatingSupply.ChartPointsEfficiency:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsEfficiencyLegacy:
                    case ReportDictionaryBlowerRatingSupply.ChartPointsEfficiencyStandardAirDensity:
                        return new PerformanceValueInformation(6, Units.Percent_percentage, UnitType.Percent);
                    // The minimum VAV static pressure prints in whole pascals, so 0.30 in.wg is
                    // about 75 Pa.
                    case ReportDictionaryBlowerRatingSupply.StaticPressureTotal:
                    case ReportDictionaryBlowerRatingSupply.StaticPressureMaxDuctBlockedAirway:
                    case ReportDictionaryBlowerRatingSupply.StaticPressureMinimumVav:
                    case ReportDictionaryBlowerRatingSupply.PressureDropReliefDampers:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    case ReportDictionaryBlowerRatingSupply.Airflow:
                    case ReportDictionaryBlowerRatingSupply.WheelAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryBlowerRatingSupply.BrakePower:
                        return new PerformanceValueInformation(2, Units.Power_hp, 2, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    // A 7.5 hp supply motor shows as "7.5" and about 5.59 kW under the
                    // trailing-zero-free pattern.
                    case ReportDictionaryBlowerRatingSupply.MotorNameplatePower:
                        return new PerformanceValueInformation("{0:0.##}", Units.Power_hp, "{0:0.##}", Units.Power_kW, UnitType.Power);
                    case ReportDictionaryBlowerRatingSupply.Rpm:
                    case ReportDictionaryBlowerRatingSupply.WheelRpmMax:
                    // Supply speeds, including MotorOperatingRpm, print as whole numbers.
                    case ReportDictionaryBlowerRatingSupply.MotorOperatingRpm:
                    case ReportDictionaryBlowerRatingSupply.MotorNameplateRpm:
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    case ReportDictionaryBlowerRatingSupply.Efficiency:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryBlowerRatingSupply.WheelWidthPercentage:
                        return new PerformanceValueInformation(0, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryBlowerRatingSupply.FanEnergyIndex:
                        return new PerformanceValueInformation(2, Units.Dimensionless, UnitType.Dimensionless);
                    // Supply wheel dimensions use at least one inch decimal, so 15 shows as
                    // "15.0", and 381 mm prints as "381".
                    case ReportDictionaryBlowerRatingSupply.WheelBandSize:
                    case ReportDictionaryBlowerRatingSupply.WheelWidth:
                    case ReportDictionaryBlowerRatingSupply.WheelDiameter:
                        return new PerformanceValueInformation("{0:0.0##}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // Supply wheel inertia and maximum inertial load share the "WR²" label on both
                    // sides.
                    case ReportDictionaryBlowerRatingSupply.WheelInertia:
                    case ReportDictionaryBlowerRatingSupply.MotorMaxInertialLoad:
                        return new PerformanceValueInformation(0, Units.MomentOfInertia_lbmft2, 1, Units.MomentOfInertia_kgm2, UnitType.MomentOfInertia) { EnglishDisplayUnits = "WR²", MetricDisplayUnits = "WR²" };
                    case ReportDictionaryBlowerRatingSupply.WheelBladePitch:
                        return new PerformanceValueInformation("{0:0.#}", Units.Angle_degree, UnitType.Angle);
                    case ReportDictionaryBlowerRatingSupply.MotorNameplateVoltageFrequency:
                        return new PerformanceValueInformation(0, Units.Frequency_Hz, UnitType.Frequency);
                    case ReportDictionaryBlowerRatingSupply.MotorNameplateVoltagePhase:
                        return new PerformanceValueInformation(0, Units.Phase, UnitType.Phase);
                    // The supply VFD frequency keeps one decimal, like the other blower branches
                    // and the cooling-section VFD frequencies.
                    case ReportDictionaryBlowerRatingSupply.MotorVfdOperatingFrequency:
                        return new PerformanceValueInformation(1, Units.Frequency_Hz, UnitType.Frequency);
                    case ReportDictionaryBlowerRatingSupply.MotorNameplateVoltage:
                        return new PerformanceValueInformation(0, Units.Voltage_V, UnitType.Voltage)
                        {
                            EnglishDisplayUnits = string.Empty,
                            MetricDisplayUnits = string.Empty
                        };
                    // Supply sound levels are whole decibels.
                    case ReportDictionaryBlowerRatingSupply.SoundInlet:
                    case ReportDictionaryBlowerRatingSupply.SoundInletAWeight:
                    case ReportDictionaryBlowerRatingSupply.SoundOutlet:
                    case ReportDictionaryBlowerRatingSupply.SoundOutletAWeight:
                        return new PerformanceValueInformation(0, Units.Sound_dB, UnitType.Sound);
                }
            }
            else if (key is ReportDictionaryCoolingSectionAirHandler)
            {
                // Every cooling capacity, including per-circuit and energy-recovery totals, is
                // shown as MBH with one decimal, or kW with two.
                switch ((ReportDictionaryCoolingSectionAirHandler)key)
                {
                    // Gross and net totals, sensible capacities, latent capacity and equivalent
                    // totals share one format. 240.0 MBH is about 70.34 kW.
                    case ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet:
                    case ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleGross:
                    case ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleNet:
                    case ReportDictionaryCoolingSectionAirHandler.UnitLatentCapacity:
                    case ReportDictionaryCoolingSectionAirHandler.UnitEquivalentTotalCapacityGross:
                    case ReportDictionaryCoolingSectionAirHandler.UnitEquivalentTotalCapacityNet:
                    // Circuits 1 to 6 come before EnergyRecoveryCapacityTotal, and circuits 7 and
                    // 8 come after it. The order has no effect, since all share one return, but
                    // all eight circuits must stay here.
                    case ReportDictionaryCoolingSectionAirHandler.Circuit1CapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit2CapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit3CapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit4CapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit5CapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit6CapacityTotalGross:
                    // EnergyRecoveryCapacityTotal belongs to the cooling enum. The energy-recovery
                    // branch has its own seasonal capacities in a separate enum with the same
                    // MBH/kW format.
                    case ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit7CapacityTotalGross:
                    case ReportDictionaryCoolingSectionAirHandler.Circuit8CapacityTotalGross:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Relative humidity and bypass fractions are percents with one decimal.
                    case ReportDictionaryCoolingSectionAirHandler.UnitRelativeHumidityPercent:
                    // Mixed-air and return-air bypass percents share the one-decimal percent
                    // format with relative humidity, so 12.5 shows as 12.5.
                    case ReportDictionaryCoolingSectionAirHandler.MixedAirBypassPercent:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnAirBypassPercent:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // Names, quantities, styles and condenser-fan FEIs are text here. Supply,
                    // return and exhaust fan FEIs, in the next case, are formatted with two
                    // decimals.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanQuantity:
                    // Fan quantities, names, positions, styles, blade counts and drive types
                    // return null for all three fans. Only energy index, operating brake power,
                    // speed, wheel sizes, VFD frequency and, for return and exhaust, blade pitch
                    // are formatted below.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanName:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanPosition:
                    // CoolingCoilRows is a count but is treated as text. The face area, fin
                    // density, velocity and airflows of the same coil are numeric.
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanQuantity:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanName:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanQuantity:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanName:
                    case ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryQuantity:
                    case ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryModel:
                    // DigitalCompressorCapacityRatio is returned as text, so no percent or ratio
                    // format applies to it here.
                    case ReportDictionaryCoolingSectionAirHandler.DigitalCompressorCapacityRatio:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanStyle:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanStyle:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanStyle:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanBladeQuantity:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanBladeQuantity:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanBladeQuantity:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanDriveType:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanDriveType:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanDriveType:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan1FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan2FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan3FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan4FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan5FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan6FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan7FanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.CondenserFan8FanEnergyIndex:
                        return null;
                    // These three share the Dimensionless two-place format of the blower-rating
                    // FanEnergyIndex members. No unit label is blanked here, unlike the amperage
                    // cases.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanFanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanFanEnergyIndex:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanFanEnergyIndex:
                        return new PerformanceValueInformation(2, Units.Dimensionless, UnitType.Dimensionless);
                    // Single-fan operating power is labelled "BHP" with two decimals in both
                    // systems.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingBHPSingleFan:
                    // Single-fan BHP matches the blower-rating BrakePower format. 4.5 hp is about
                    // 3.36 kW.
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingBHPSingleFan:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingBHPSingleFan:
                        return new PerformanceValueInformation(2, Units.Power_hp, 2, Units.Power_kW, UnitType.Power) { EnglishDisplayUnits = "BHP" };
                    // The low, medium and high supply fan speeds share the whole-number RPM
                    // format.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPM:
                    // Low, medium and high speeds exist only for the supply fan. Return and
                    // exhaust each have a single operating speed.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPMLow:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPMMed:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPMHigh:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM:
                        return new PerformanceValueInformation(0, Units.FrequencyRotational_revMIN, UnitType.FrequencyRotational);
                    // Wheel dimensions use the same "{0:0.0##}" inch / "{0:#}" mm pattern as the
                    // blower-rating wheel sizes.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanWheelWidth:
                    // A 20 in supply wheel width shows as "20.0" and 508 mm.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanBandSize:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanWheelWidth:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanBandSize:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanWheelWidth:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanBandSize:
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanDiameter:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanDiameter:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanDiameter:
                        return new PerformanceValueInformation("{0:0.0##}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea:
                        // A coil face area of 20.0 ft² is about 1.86 m².
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    // Fins per inch are whole numbers. Fins per metre keep two decimals. For
                    // example, 12 FPI is about "472.44" fins/m.
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilFinsPerInch:
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                    // Face velocity is shown in ft/min and m/s, one decimal each. For example,
                    // 500.0 ft/min is about "2.5" m/s.
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // The same Units value is used for both members. Only the label tells standard
                    // flow ("SCFM") from actual flow ("ACFM").
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate:
                        // 4000 SCFM and 4000 ACFM both show as about 1888 L/s. Neither case sets
                        // MetricDisplayUnits, so the metric figures carry no standard or actual
                        // mark.
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate_acfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    // Only the return and exhaust fan blade pitches are listed. A supply fan blade
                    // pitch member, if the enum has one, would hit the exception.
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanBladePitch:
                    // A blade pitch of 28.0 shows as "28", and 32.47 shows as "32.5".
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanBladePitch:
                        return new PerformanceValueInformation("{0:0.#}", Units.Angle_degree, UnitType.Angle);
                    // Mixed-air, coil entering and leaving, and unit leaving temperatures share
                    // one format. 55.0 °F shows as 12.78 °C.
                    case ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb:
                    case ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb:
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb:
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb:
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb:
                    case ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb:
                    case ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirDryBulb:
                    case ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirWetBulb:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // VFD frequencies are shown in hertz with one decimal.
                    case ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingVFDFrequency:
                    case ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingVFDFrequency:
                    case ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingVFDFrequency:
                        return new PerformanceValueInformation(1, Units.Frequency_Hz, UnitType.Frequency);
                }
            }
            else if (key is ReportDictionaryEnergyRecovery)
            {
                // The energy-recovery section splits summer, winter and defrost conditions, each
                // with its own members. Airflows exist in standard form (first block) and actual
                // form (_acfm block).
                switch ((ReportDictionaryEnergyRecovery)key)
                {
                    // Type, Model and Quantity are text. Other text members (Message, the AHRI1060
                    // pair, SoftwareVersion and the design-consideration texts) are spread through
                    // this switch, so all of them must be checked when one is added.
                    case ReportDictionaryEnergyRecovery.Type:
                    case ReportDictionaryEnergyRecovery.Model:
                    case ReportDictionaryEnergyRecovery.Quantity:
                        return null;
                    // Every standard airflow here is labelled "SCFM", including the
                    // RatedAirflowSCFM and net supply and exhaust members.
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirBypassAirFlow:
                    // Summer and winter repeat the same eight airflow positions: outside-air
                    // bypass, outside air, supply, mixed, return, space return, exhaust bypass and
                    // exhaust. Each has an _acfm partner further down that carries the ACFM label
                    // instead.
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirFlow:
                    case ReportDictionaryEnergyRecovery.SummerSupplyAirFlow:
                    case ReportDictionaryEnergyRecovery.SummerMixedAirFlow:
                    case ReportDictionaryEnergyRecovery.SummerReturnAirFlow:
                    case ReportDictionaryEnergyRecovery.SummerSpaceReturnAirFlow:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirBypassAirFlow:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirBypassAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterReturnAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterSpaceReturnAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirBypassAirFlow:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirFlow:
                    // RatedAirflowSCFM has no _acfm partner. The net supply and net exhaust
                    // members do, and their partners are split between two later cases.
                    case ReportDictionaryEnergyRecovery.RatedAirflowSCFM:
                    case ReportDictionaryEnergyRecovery.SummerNetSupplyAirflowSCFM:
                    case ReportDictionaryEnergyRecovery.WinterNetSupplyAirflowSCFM:
                    case ReportDictionaryEnergyRecovery.SummerNetExhaustAirflow_scfm:
                    case ReportDictionaryEnergyRecovery.WinterNetExhaustAirflow_scfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };

                    // Every dry bulb and wet bulb here uses Temperature_F rather than a
                    // differential. 95.0 °F shows as 35.00 °C, and 0.0 °F as -17.78 °C.
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirDB:
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirWB:
                    case ReportDictionaryEnergyRecovery.SummerHeatwheelInputDB:
                    case ReportDictionaryEnergyRecovery.SummerHeatwheelInputWB:
                    case ReportDictionaryEnergyRecovery.SummerHeatwheelOutputDB:
                    case ReportDictionaryEnergyRecovery.SummerHeatwheelOutputWB:
                    case ReportDictionaryEnergyRecovery.SummerSupplyAirDB:
                    case ReportDictionaryEnergyRecovery.SummerSupplyAirWB:
                    case ReportDictionaryEnergyRecovery.SummerMixedAirDB:
                    case ReportDictionaryEnergyRecovery.SummerMixedAirWB:
                    case ReportDictionaryEnergyRecovery.SummerReturnAirDB:
                    case ReportDictionaryEnergyRecovery.SummerReturnAirWB:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirDB:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirWB:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirDB:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirWB:
                    case ReportDictionaryEnergyRecovery.WinterHeatwheelInputDB:
                    case ReportDictionaryEnergyRecovery.WinterHeatwheelInputWB:
                    // Defrost temperatures exist only for winter, and only for heat wheel input,
                    // supply and mixed air. Outside, return and exhaust air have no defrost
                    // members in this list.
                    case ReportDictionaryEnergyRecovery.WinterHeatwheelInputDefrostDB:
                    case ReportDictionaryEnergyRecovery.WinterHeatwheelInputDefrostWB:
                    case ReportDictionaryEnergyRecovery.WinterHeatwheelOutputDB:
                    case ReportDictionaryEnergyRecovery.WinterHeatwheelOutputWB:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirDB:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirWB:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostDB:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostWB:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirDB:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirWB:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirDefrostDB:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirDefrostWB:
                    case ReportDictionaryEnergyRecovery.WinterReturnAirDB:
                    case ReportDictionaryEnergyRecovery.WinterReturnAirWB:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirDB:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirWB:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Humidity ratio has two decimals in grains and five in g/kg. For example,
                    // 70.00 grains is about "10.00000" g/kg.
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.SummerSupplyAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.SummerMixedAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.SummerReturnAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirDefrostHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirDefrostHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterReturnAirHumidityRatio_Grains:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirHumidityRatio_Grains:
                        return new PerformanceValueInformation(2, Units.HumidityRatio_grainLBM, 5, Units.HumidityRatio_kgKG, UnitType.HumidityRatio);
                    // The outdoor air correction factor uses Units.Percent_fraction under the Percent
                    // category, with two decimals and no metric form.
                    case ReportDictionaryEnergyRecovery.SummerOACF:
                    case ReportDictionaryEnergyRecovery.WinterOACF:
                        return new PerformanceValueInformation(2, Units.Percent_fraction, UnitType.Percent);
                    // Cooling and heating capacities exist for both seasons as total, sensible and
                    // latent, and winter adds defrost variants of each. 36.0 MBH is about 10.55
                    // kW.
                    case ReportDictionaryEnergyRecovery.SummerCoolingCapacityTotal_MBH:
                    case ReportDictionaryEnergyRecovery.SummerCoolingCapacitySensible_MBH:
                    case ReportDictionaryEnergyRecovery.SummerCoolingCapacityLatent_MBH:
                    case ReportDictionaryEnergyRecovery.SummerHeatingCapacityTotal_MBH:
                    case ReportDictionaryEnergyRecovery.SummerHeatingCapacitySensible_MBH:
                    case ReportDictionaryEnergyRecovery.SummerHeatingCapacityLatent_MBH:
                    case ReportDictionaryEnergyRecovery.WinterCoolingCapacityTotal_MBH:
                    case ReportDictionaryEnergyRecovery.WinterCoolingCapacitySensible_MBH:
                    case ReportDictionaryEnergyRecovery.WinterCoolingCapacityLatent_MBH:
                    case ReportDictionaryEnergyRecovery.WinterCoolingCapacityDefrostTotal_MBH:
                    case ReportDictionaryEnergyRecovery.WinterCoolingCapacityDefrostSensible_MBH:
                    case ReportDictionaryEnergyRecovery.WinterCoolingCapacityDefrostLatent_MBH:
                    case ReportDictionaryEnergyRecovery.WinterHeatingCapacityTotal_MBH:
                    case ReportDictionaryEnergyRecovery.WinterHeatingCapacitySensible_MBH:
                    case ReportDictionaryEnergyRecovery.WinterHeatingCapacityLatent_MBH:
                    case ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostTotal_MBH:
                    case ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostSensible_MBH:
                    case ReportDictionaryEnergyRecovery.WinterHeatingCapacityDefrostLatent_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Effectiveness values are percents with one decimal. The EATR and
                    // recovery-ratio entries further down use the same format.
                    case ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessTotal:
                    case ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessSensible:
                    case ReportDictionaryEnergyRecovery.SummerCapacityEffectivenessLatent:
                    case ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessTotal:
                    case ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessSensible:
                    case ReportDictionaryEnergyRecovery.WinterCapacityEffectivenessLatent:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // Wheel pressure drops use the same 2 in.wg / 0 Pa format as the other static
                    // pressures.
                    case ReportDictionaryEnergyRecovery.PressureDropSupply_inH20:
                    case ReportDictionaryEnergyRecovery.PressureDropExhaust_inH20:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    // The message and AHRI1060 fields are text placed in the middle of the switch.
                    // Their position does not change the result.
                    case ReportDictionaryEnergyRecovery.Message:
                    case ReportDictionaryEnergyRecovery.AHRI1060Certified:
                    case ReportDictionaryEnergyRecovery.AHRI1060Message:
                        return null;
                    // EATR and the recovery ratios are one-decimal percents here, while the
                    // energy-efficiency branch returns its EATR member as text. The two are
                    // different enums, so each keeps its own rule.
                    case ReportDictionaryEnergyRecovery.SummerEATR:
                    case ReportDictionaryEnergyRecovery.WinterEATR:
                    case ReportDictionaryEnergyRecovery.SummerEnthalpyRecoveryRatio:
                    case ReportDictionaryEnergyRecovery.SummerSensibleEnergyRecoveryRatio:
                    case ReportDictionaryEnergyRecovery.WinterEnthalpyRecoveryRatio:
                    case ReportDictionaryEnergyRecovery.WinterSensibleEnergyRecoveryRatio:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // Purge angle shows up to one decimal in degrees, with no metric form.
                    case ReportDictionaryEnergyRecovery.PurgeAngle:
                        // A purge angle of 5 shows as "5", and 3.14 as "3.1".
                        return new PerformanceValueInformation("{0:0.#}", Units.Angle_degree, UnitType.Angle);
                    // SoftwareVersion is text. A version string is never parsed as a number.
                    case ReportDictionaryEnergyRecovery.SoftwareVersion:
                        return null;
                    // These _acfm members mirror the standard airflows one for one. 1500 ACFM is
                    // about 708 L/s, the same figure a standard member of 1500 would show.
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirBypassAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerOutsideAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerSupplyAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerMixedAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerReturnAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerSpaceReturnAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirBypassAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerExhaustAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirBypassAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterOutsideAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterSupplyAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterMixedAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterReturnAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterSpaceReturnAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirBypassAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterExhaustAirFlow_acfm:
                    case ReportDictionaryEnergyRecovery.SummerNetSupplyAirflow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterNetSupplyAirflow_acfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    // This case returns exactly what the case above it returns. It is kept as a
                    // separate group but is formatted the same.
                    case ReportDictionaryEnergyRecovery.SummerNetExhaustAirflow_acfm:
                    case ReportDictionaryEnergyRecovery.WinterNetExhaustAirflow_acfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    // The summer and winter design-consideration texts close the switch as text.
                    case ReportDictionaryEnergyRecovery.SummerDesignConsiderationText:
                    case ReportDictionaryEnergyRecovery.WinterDesignConsiderationText:
                        return null;
                }
            }
            else if (key is ReportDictionaryA2LRequirements)
            {
                // These are the A2L refrigerant room requirements. The headings, height lists,
                // marks and notes are text.
                switch ((ReportDictionaryA2LRequirements)key)
                {
                    // HeightsEnglish and HeightsMetric are separate text members. The numeric A2L
                    // entries below carry one value that is formatted into both systems.
                    case ReportDictionaryA2LRequirements.Title:
                    case ReportDictionaryA2LRequirements.HeightsEnglish:
                    case ReportDictionaryA2LRequirements.HeightsMetric:
                    case ReportDictionaryA2LRequirements.MinimumCirculationAirflowMarks:
                    case ReportDictionaryA2LRequirements.TableMarks:
                    case ReportDictionaryA2LRequirements.TableNotesEnglish:
                    case ReportDictionaryA2LRequirements.TableNotesMetric:
                        return null;
                    // The largest circuit charge is whole pounds and one-decimal kg. The nameplate
                    // circuit charges use two decimals in kg, so the same charge can print
                    // differently in the two sections.
                    case ReportDictionaryA2LRequirements.LargestCircuitCharge:
                        // A largest circuit charge of 20 lb shows as 20 and about 9.07 kg, printed
                        // with one decimal as 9.1.
                        return new PerformanceValueInformation(0, Units.Mass_lbm, 1, Units.Mass_kg, UnitType.Weight);
                    // This minimum airflow has no "SCFM" override, unlike the nameplate
                    // MinimumCirculationAirflow.
                    case ReportDictionaryA2LRequirements.MinimumCirculationAirflow:
                        // 1200 cfm is about 566 L/s, with no decimals on either side.
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // Room areas in this table are whole ft² and one-decimal m². The nameplate
                    // MinimumRoomArea uses 1 / 2.
                    case ReportDictionaryA2LRequirements.MinimumRoomArea1:
                    // MinimumRoomArea1 to 4 and the four interpolation columns share one format.
                    // 250 ft² is about 23.2 m².
                    case ReportDictionaryA2LRequirements.MinimumRoomArea2:
                    case ReportDictionaryA2LRequirements.MinimumRoomArea3:
                    case ReportDictionaryA2LRequirements.MinimumRoomArea4:
                    case ReportDictionaryA2LRequirements.Columns_MinArea_H1interp1_ft2:
                    case ReportDictionaryA2LRequirements.Columns_MinArea_H1interp2_ft2:
                    case ReportDictionaryA2LRequirements.Columns_MinArea_H2interp1_ft2:
                    case ReportDictionaryA2LRequirements.Columns_MinArea_H2interp2_ft2:
                        return new PerformanceValueInformation(0, Units.Area_ft2, 1, Units.Area_m2, UnitType.Area);
                    // The requirements table's charge column (its airflow column is MinimumCirculationAirflow).
                    case ReportDictionaryA2LRequirements.Columns_MaxCharge_oz:
                        // Columns_MaxCharge_oz passes Units.Mass_ozm, so the charge is entered in
                        // ounces. 40 oz is about 1.13 kg with two places.
                        return new PerformanceValueInformation(0, Units.Mass_ozm, 2, Units.Mass_kg, UnitType.Weight);
                    // The heights are labels ("Floor", "7.2"), and the marks and notes are text.
                    case ReportDictionaryA2LRequirements.Columns_Heights_ft:
                    case ReportDictionaryA2LRequirements.Columns_Heights_m:
                    case ReportDictionaryA2LRequirements.Columns_MinAir_Qmin:
                    case ReportDictionaryA2LRequirements.Footer_MinAir_Notes:
                    case ReportDictionaryA2LRequirements.Footer_MinAir_Qmin:
                    case ReportDictionaryA2LRequirements.Footer_MinAir_ResistanceHeating_Notes:
                        return null;
                }
            }
            else if (key is ReportDictionaryA2LRequirementsSecondary)
            {
                // The secondary A2L table mirrors the primary one, case for case.
                switch ((ReportDictionaryA2LRequirementsSecondary)key)
                {
                    // Each group here must match the primary A2L group of the same name. A format
                    // changed in one table and not the other makes the primary and secondary
                    // tables print differently.
                    case ReportDictionaryA2LRequirementsSecondary.Title:
                    case ReportDictionaryA2LRequirementsSecondary.HeightsEnglish:
                    case ReportDictionaryA2LRequirementsSecondary.HeightsMetric:
                    case ReportDictionaryA2LRequirementsSecondary.MinimumCirculationAirflowMarks:
                    case ReportDictionaryA2LRequirementsSecondary.TableMarks:
                    case ReportDictionaryA2LRequirementsSecondary.TableNotesEnglish:
                    case ReportDictionaryA2LRequirementsSecondary.TableNotesMetric:
                        return null;
                    // The secondary largest circuit charge keeps the whole-pound,
                    // one-decimal-kilogram format of the primary table.
                    case ReportDictionaryA2LRequirementsSecondary.LargestCircuitCharge:
                        return new PerformanceValueInformation(0, Units.Mass_lbm, 1, Units.Mass_kg, UnitType.Weight);
                    case ReportDictionaryA2LRequirementsSecondary.MinimumCirculationAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    case ReportDictionaryA2LRequirementsSecondary.MinimumRoomArea1:
                    case ReportDictionaryA2LRequirementsSecondary.MinimumRoomArea2:
                    case ReportDictionaryA2LRequirementsSecondary.MinimumRoomArea3:
                    case ReportDictionaryA2LRequirementsSecondary.MinimumRoomArea4:
                    case ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H1interp1_ft2:
                    case ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H1interp2_ft2:
                    case ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H2interp1_ft2:
                    case ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H2interp2_ft2:
                        return new PerformanceValueInformation(0, Units.Area_ft2, 1, Units.Area_m2, UnitType.Area);
                    // The maximum charge is in ounces with two-decimal kilograms, as in the
                    // primary table. 16 oz is about 0.45 kg.
                    case ReportDictionaryA2LRequirementsSecondary.Columns_MaxCharge_oz:
                        return new PerformanceValueInformation(0, Units.Mass_ozm, 2, Units.Mass_kg, UnitType.Weight);
                    case ReportDictionaryA2LRequirementsSecondary.Columns_Heights_ft:
                    case ReportDictionaryA2LRequirementsSecondary.Columns_Heights_m:
                    case ReportDictionaryA2LRequirementsSecondary.Columns_MinAir_Qmin:
                    case ReportDictionaryA2LRequirementsSecondary.Footer_MinAir_Notes:
                    case ReportDictionaryA2LRequirementsSecondary.Footer_MinAir_Qmin:
                    case ReportDictionaryA2LRequirementsSecondary.Footer_MinAir_ResistanceHeating_Notes:
                        return null;
                }
            }
            else if (key is ReportDictionaryPreHeatSectionSteam)
            {
                // Steam preheat entries. Rows and operating mode are text.
                switch ((ReportDictionaryPreHeatSectionSteam)key)
                {
                    // CoilRows and OperatingMode are text in this enum, while face area, fin
                    // density and face velocity are numeric below.
                    case ReportDictionaryPreHeatSectionSteam.PreheatDescription:
                    case ReportDictionaryPreHeatSectionSteam.CoilRows:
                    case ReportDictionaryPreHeatSectionSteam.OperatingMode:
                        return null;
                    // Steam preheat output uses the MBH and two-decimal kW format shared by most
                    // MBH capacities in this method. 150.0 MBH is about 43.96 kW.
                    case ReportDictionaryPreHeatSectionSteam.CapacityOutput_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Outside, return, entering and leaving air all carry an _F suffix and share
                    // one format. -5.0 °F shows as -20.56 °C.
                    case ReportDictionaryPreHeatSectionSteam.OutsideAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.OutsideAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.ReturnAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.ReturnAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.EnteringAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.EnteringAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.LeavingAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionSteam.LeavingAirWetBulb_F:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Steam pressure is gauge pressure, labelled "psig". Bar keeps one decimal.
                    case ReportDictionaryPreHeatSectionSteam.SteamPressureGauge_psi:
                        // 15.0 psig is about 103.4 kPa, one decimal on each side. The initializer
                        // relabels only the English side, so the kPa label is left as the
                        // constructor sets it.
                        return new PerformanceValueInformation(1, Units.Pressure_psi, 1, Units.Pressure_kPa, UnitType.Pressure) { EnglishDisplayUnits = "psig" };
                    // Condensate flow is shown with one decimal in lb/hr and two in kg/hr.
                    case ReportDictionaryPreHeatSectionSteam.SteamCondensate_lbHR:
                        // 100.0 lb/hr of condensate is about 45.36 kg/hr.
                        return new PerformanceValueInformation(1, Units.FlowRateMass_lbmHOUR, 2, Units.FlowRateMass_kgHOUR, UnitType.FlowRateMass);
                    // Steam coil face area uses the one-decimal ft² and two-decimal m² format of
                    // every coil face area.
                    case ReportDictionaryPreHeatSectionSteam.CoilFaceArea_FT2:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    // 14 fins per inch is about 551.18 fins per metre.
                    case ReportDictionaryPreHeatSectionSteam.CoilFinsPerInch:
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                    // A face velocity of 450 ft/min is about 2.29 m/s, shown with one decimal as
                    // 2.3.
                    case ReportDictionaryPreHeatSectionSteam.CoilFaceVelocity_ftMIN:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                }
            }
            else if (key is ReportDictionaryPreHeatSectionHotWater)
            {
                // Hot-water preheat entries. Fluid type and mode are text.
                switch ((ReportDictionaryPreHeatSectionHotWater)key)
                {
                    // FluidType is text, so a fluid name is never parsed. The glycol share has its
                    // own percent member below.
                    case ReportDictionaryPreHeatSectionHotWater.PreheatDescription:
                    case ReportDictionaryPreHeatSectionHotWater.CoilRows:
                    case ReportDictionaryPreHeatSectionHotWater.FluidType:
                    case ReportDictionaryPreHeatSectionHotWater.OperatingMode:
                        return null;
                    case ReportDictionaryPreHeatSectionHotWater.CapacityOutput_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Unlike steam preheat, this enum has no outside-air temperatures. The fluid
                    // entering and leaving temperatures use the same format as the air
                    // temperatures.
                    case ReportDictionaryPreHeatSectionHotWater.ReturnAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionHotWater.ReturnAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionHotWater.EnteringAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionHotWater.EnteringAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionHotWater.LeavingAirDryBulb_F:
                    case ReportDictionaryPreHeatSectionHotWater.LeavingAirWetBulb_F:
                    case ReportDictionaryPreHeatSectionHotWater.EnteringFluidTemp_F:
                    case ReportDictionaryPreHeatSectionHotWater.LeavingFluidTemp_F:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Fluid flow is shown with one decimal in gpm and two in L/s. For example,
                    // 10.0 gpm is about "0.63" L/s.
                    case ReportDictionaryPreHeatSectionHotWater.FluidFlowRate_GPM:
                        return new PerformanceValueInformation(1, Units.FlowRateVolumetric_gpm, 2, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // Waterside pressure drop is given in feet of head and converts to kPa with
                    // two decimals.
                    case ReportDictionaryPreHeatSectionHotWater.FluidPressureDrop_ft:
                        // 10.0 ft of head is about 29.89 kPa.
                        return new PerformanceValueInformation(1, Units.Pressure_ft, 2, Units.Pressure_kPa, UnitType.Pressure);
                    // The glycol percent has one decimal and no metric counterpart, so 30.0 is
                    // passed in the same unit for both systems.
                    case ReportDictionaryPreHeatSectionHotWater.FluidGlycolPercent:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // Tube velocity is in ft/s, shown alongside m/s.
                    case ReportDictionaryPreHeatSectionHotWater.FluidTubeVelocity_ftSEC:
                        // 6.0 ft/s is about 1.83 m/s, shown with one decimal as 1.8.
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftSEC, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    case ReportDictionaryPreHeatSectionHotWater.CoilFaceArea_FT2:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    case ReportDictionaryPreHeatSectionHotWater.CoilFinsPerInch:
                        // Coil face area, fin density and face velocity repeat the steam preheat
                        // formats exactly. A change to coil formatting must be made in every coil
                        // branch, because none share a statement.
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                    case ReportDictionaryPreHeatSectionHotWater.CoilFaceVelocity_ftMIN:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                }
            }
            else if (key is ReportDictionaryHeatingSectionGasHeat)
            {
                // Gas heat entries. Input capacity has no decimals in MBH, while output and
                // consumption have one.
                switch ((ReportDictionaryHeatingSectionGasHeat)key)
                {
                    // Heater and supplemental-mode temperatures share one format. The supplemental
                    // names carry an _F suffix that the heater names lack.
                    case ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb:
                    case ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb:
                    case ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb:
                    case ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb:
                    case ReportDictionaryHeatingSectionGasHeat.SupplementalModeEnteringAirDryBulb_F:
                    case ReportDictionaryHeatingSectionGasHeat.SupplementalModeEnteringAirWetBulb_F:
                    case ReportDictionaryHeatingSectionGasHeat.SupplementalModeLeavingAirDryBulb_F:
                    case ReportDictionaryHeatingSectionGasHeat.SupplementalModeLeavingAirWetBulb_F:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    case ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH:
                        // An input of 400 MBH shows as 400 and about 117.23 kW.
                        return new PerformanceValueInformation(0, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    case ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH:
                    // Output, consumption and the emergency and supplemental capacities share one
                    // MBH decimal. 320.0 MBH is about 93.78 kW.
                    case ReportDictionaryHeatingSectionGasHeat.Consumption:
                    case ReportDictionaryHeatingSectionGasHeat.CapacityOutputEmergencyMode_MBH:
                    case ReportDictionaryHeatingSectionGasHeat.CapacityOutputSupplementalMode_MBH:
                    case ReportDictionaryHeatingSectionGasHeat.SupplementalModeCapacityInput_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Operation mode, heater counts and turndown ratio are text.
                    case ReportDictionaryHeatingSectionGasHeat.Operation:
                    case ReportDictionaryHeatingSectionGasHeat.HeaterQuantityHigh:
                    case ReportDictionaryHeatingSectionGasHeat.HeaterQuantityLow:
                    case ReportDictionaryHeatingSectionGasHeat.TurndownRatio:
                        return null;
                    case ReportDictionaryHeatingSectionGasHeat.OpeningArea:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    // Gas heat minimum airflow has no SCFM or ACFM label, like the electric heat
                    // MinimumAirflow. 1500 cfm is about 708 L/s.
                    case ReportDictionaryHeatingSectionGasHeat.MinimumAirflow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                }
            }
            else if (key is ReportDictionaryHeatingSectionSteamHeat)
            {
                // Steam heat entries. These use the same formats as steam preheat.
                switch ((ReportDictionaryHeatingSectionSteamHeat)key)
                {
                    // Steam heat capacity matches the steam preheat capacity format, though the
                    // member name differs between the two enums.
                    case ReportDictionaryHeatingSectionSteamHeat.CapacityOutput_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    case ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirDryBulb:
                    case ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirWetBulb:
                    case ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirDryBulb:
                    case ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirWetBulb:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Pressure here also gets the psig label with one decimal on both sides. 5.0
                    // psig is about 34.5 kPa.
                    case ReportDictionaryHeatingSectionSteamHeat.Pressure:
                        return new PerformanceValueInformation(1, Units.Pressure_psi, 1, Units.Pressure_kPa, UnitType.Pressure) { EnglishDisplayUnits = "psig" };
                    case ReportDictionaryHeatingSectionSteamHeat.Condensate:
                        // Condensate uses the same lb/hr and two-decimal kg/hr format as steam
                        // preheat. 250.0 lb/hr is about 113.40 kg/hr.
                        return new PerformanceValueInformation(1, Units.FlowRateMass_lbmHOUR, 2, Units.FlowRateMass_kgHOUR, UnitType.FlowRateMass);
                    case ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceArea:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    // HeatingCoilRows is the only text member in this enum.
                    case ReportDictionaryHeatingSectionSteamHeat.HeatingCoilRows:
                        return null;
                    case ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFinsPerInch:
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                    case ReportDictionaryHeatingSectionSteamHeat.HeatingCoilFaceVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                }
            }
            else if (key is ReportDictionaryHeatingSectionHotWaterHeat)
            {
                // Hot-water heat entries. Pressure drop comes in both ft of head and psi, with
                // different formats.
                switch ((ReportDictionaryHeatingSectionHotWaterHeat)key)
                {
                    // CapacityTotal is the only capacity member here. 80.0 MBH is about 23.45 kW.
                    case ReportDictionaryHeatingSectionHotWaterHeat.CapacityTotal:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    case ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirDryBulb:
                    case ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirWetBulb:
                    case ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirDryBulb:
                    case ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirWetBulb:
                    // The fluid temperatures share the air-temperature format. 180.0 °F is 82.22
                    // °C, and 160.0 °F is 71.11 °C.
                    case ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringFluidTemp:
                    case ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingFluidTemp:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    case ReportDictionaryHeatingSectionHotWaterHeat.FluidFlowRate:
                        return new PerformanceValueInformation(1, Units.FlowRateVolumetric_gpm, 2, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // A drop of 4.5 ft of head is about 13.45 kPa.
                    case ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop_ft:
                        return new PerformanceValueInformation(1, Units.Pressure_ft, 2, Units.Pressure_kPa, UnitType.Pressure);
                    case ReportDictionaryHeatingSectionHotWaterHeat.FluidType:
                        return null;
                    // Pressure drop in psi converts to bar with two decimals each. There is no
                    // "psig" label, because this is a drop, not a gauge reading.
                    case ReportDictionaryHeatingSectionHotWaterHeat.FluidPressureDrop_psi:
                        // A drop of 2.00 psi is about 13.79 kPa.
                        return new PerformanceValueInformation(2, Units.Pressure_psi, 2, Units.Pressure_kPa, UnitType.Pressure);
                    case ReportDictionaryHeatingSectionHotWaterHeat.FluidTubeVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftSEC, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // The glycol percent keeps one decimal and passes a single unit, like the
                    // preheat glycol percent.
                    case ReportDictionaryHeatingSectionHotWaterHeat.FluidGlycolPercent:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    case ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceArea:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    // Coil rows are text in every heating enum that lists them.
                    case ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilRows:
                        return null;
                    case ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFinsPerInch:
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                    case ReportDictionaryHeatingSectionHotWaterHeat.HeatingCoilFaceVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                }
            }
            else if (key is ReportDictionaryHeatingGeneral)
            {
                // General heating entries. The first case groups all three members under the
                // "SCFM" label.
                switch ((ReportDictionaryHeatingGeneral)key)
                {
                    // Mixed-air and outside-air flows carry the SCFM label. 3000 cfm is about 1416
                    // L/s.
                    case ReportDictionaryHeatingGeneral.MixedAirAirFlowRate:
                    case ReportDictionaryHeatingGeneral.OutsideAirAirFlow:
                    // HotWaterCoilFlowRate is formatted here as an air flow, in cfm and L/s with
                    // the SCFM label. The fluid flow members in the hot-water heating and preheat
                    // branches use gpm instead.
                    case ReportDictionaryHeatingGeneral.HotWaterCoilFlowRate:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                    // Only mixed air has an _acfm partner in this enum. Outside air has no
                    // actual-flow member here.
                    case ReportDictionaryHeatingGeneral.MixedAirAirFlowRate_acfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    // HeatingFeatureCode is text, like the description and the row count.
                    case ReportDictionaryHeatingGeneral.HeatDescription:
                    case ReportDictionaryHeatingGeneral.HeatingCoilRows:
                    case ReportDictionaryHeatingGeneral.HeatingFeatureCode:
                        return null;
                    case ReportDictionaryHeatingGeneral.HeatingCoilFaceArea:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    case ReportDictionaryHeatingGeneral.HeatingCoilFinsPerInch:
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                    // HeatingCoilFV takes the face-velocity format, ft/min and m/s with one
                    // decimal each.
                    case ReportDictionaryHeatingGeneral.HeatingCoilFV:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // Outside and return air temperatures here use the same format as in the
                    // preheat and heat pump branches.
                    case ReportDictionaryHeatingGeneral.OutsideAirDryBulb:
                    case ReportDictionaryHeatingGeneral.OutsideAirWetBulb:
                    case ReportDictionaryHeatingGeneral.ReturnAirDryBulb:
                    case ReportDictionaryHeatingGeneral.ReturnAirWetBulb:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);

                }
            }
            else if (key is ReportDictionaryWatersideEconomizer)
            {
                // Waterside economizer entries. Mode and fluid type are text.
                switch ((ReportDictionaryWatersideEconomizer)key)
                {
                    // Mode and fluid type are text. Fluid concentration is a separate numeric
                    // member below.
                    case ReportDictionaryWatersideEconomizer.OperatingMode:
                    case ReportDictionaryWatersideEconomizer.FluidType:
                        return null;
                    // Total, latent and sensible capacities share one format. 120.0 MBH is about
                    // 35.17 kW.
                    case ReportDictionaryWatersideEconomizer.CapacityTotal:
                    case ReportDictionaryWatersideEconomizer.CapacityLatent:
                    case ReportDictionaryWatersideEconomizer.CapacitySensible:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    case ReportDictionaryWatersideEconomizer.EnteringAirDryBulb:
                    case ReportDictionaryWatersideEconomizer.EnteringAirWetBulb:
                    case ReportDictionaryWatersideEconomizer.LeavingAirDryBulb:
                    case ReportDictionaryWatersideEconomizer.LeavingAirWetBulb:
                    // Entering and leaving fluid temperatures share the air-temperature format.
                    // 45.0 °F is 7.22 °C.
                    case ReportDictionaryWatersideEconomizer.EnteringFluidTemperature:
                    case ReportDictionaryWatersideEconomizer.LeavingFluidTemperature:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // 12.0 gpm is about 0.76 L/s.
                    case ReportDictionaryWatersideEconomizer.FluidFlowRate:
                        return new PerformanceValueInformation(1, Units.FlowRateVolumetric_gpm, 2, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // A fluid pressure drop of 8.0 ft of head is about 23.91 kPa.
                    case ReportDictionaryWatersideEconomizer.FluidPressureDrop:
                        return new PerformanceValueInformation(1, Units.Pressure_ft, 2, Units.Pressure_kPa, UnitType.Pressure);
                    // "{0:0.#}" psi shows up to one decimal. Bar uses "{0:f0}", a fixed whole
                    // number, so 10.34 bar prints "10". The chilled-water coil and water-cooled
                    // condenser entries use the same pattern.
                    case ReportDictionaryWatersideEconomizer.MaxOperatingPressureGauge:
                        // A maximum of 150 psig prints as "150". Its 1034.2 kPa prints as "1034"
                        // under "{0:f0}", and 125.5 psig keeps its ".5".
                        return new PerformanceValueInformation("{0:0.#}", Units.Pressure_psi, "{0:f0}", Units.Pressure_kPa, UnitType.Pressure) { EnglishDisplayUnits = "psig" };
                    case ReportDictionaryWatersideEconomizer.FluidVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftSEC, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // Fluid concentration is a one-decimal percent, like the glycol percents in
                    // the coil branches.
                    case ReportDictionaryWatersideEconomizer.FluidConcentration:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // CoilAirFlowRate and CoilAirFlowRateActual convert by the same factor and
                    // differ only in the English label.
                    case ReportDictionaryWatersideEconomizer.CoilAirFlowRate:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                    case ReportDictionaryWatersideEconomizer.CoilAirFlowRateActual:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    case ReportDictionaryWatersideEconomizer.CoilAirVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    case ReportDictionaryWatersideEconomizer.CoilFaceArea:
                        return new PerformanceValueInformation(1, Units.Area_ft2, 2, Units.Area_m2, UnitType.Area);
                    case ReportDictionaryWatersideEconomizer.CoilRows:
                        return null;
                    // CoilFinDensity takes the same DensityFin format as the fins-per-inch members
                    // of the other coil branches. 12 prints as a whole number on the English side.
                    case ReportDictionaryWatersideEconomizer.CoilFinDensity:
                        return new PerformanceValueInformation(0, Units.DensityFin_finIN, 2, Units.DensityFin_finM, UnitType.DensityFin);
                }
            }
            else if (key is ReportDictionaryEnergyEfficiency)
            {
                // Energy efficiency entries. Several cases use the constructor without a precision
                // argument, so their decimal places are set by that constructor, not here.
                switch ((ReportDictionaryEnergyEfficiency)key)
                {
                    // Listing strings, logos, AHRI text, EATR and the listing target are text.
                    case ReportDictionaryEnergyEfficiency.ListingModelString:
                    case ReportDictionaryEnergyEfficiency.ListingModelString2:
                    case ReportDictionaryEnergyEfficiency.ListingDataLogo:
                    case ReportDictionaryEnergyEfficiency.Text_AHRI:
                    case ReportDictionaryEnergyEfficiency.EATR:
                    case ReportDictionaryEnergyEfficiency.ListedFor:
                        return null;
                    // Operating power is in kW with no decimals.
                    case ReportDictionaryEnergyEfficiency.Power_UnitCoolingModeOperating_kW:
                    // Operating power in kW is a whole number. 12.6 kW shows no decimals, and only
                    // one unit is passed.
                    case ReportDictionaryEnergyEfficiency.Power_UnitHeatingModeOperating_kW:
                        return new PerformanceValueInformation(0, Units.Power_kW, UnitType.Power);
                    // Operating capacities convert from MBH to kW with two decimals. The rated
                    // AHRI capacities below pass only Power_MBH.
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeOperating_MBH:
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeOperating_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Moisture-removal efficiency and capacity use the unit-and-category
                    // constructor, with no precision given here.
                    case ReportDictionaryEnergyEfficiency.MRE:
                    case ReportDictionaryEnergyEfficiency.ISMRE2:
                    case ReportDictionaryEnergyEfficiency.ISMRE2_70:
                        // MRE and the ISMRE2 members use the unit-and-category constructor. The
                        // Units member EffiencyMoistureRemoval_lbmKWHR and the UnitType member
                        // EfficiencyMoistureRemoval are spelled differently and are used as they
                        // stand.
                        return new PerformanceValueInformation(Units.EffiencyMoistureRemoval_lbmKWHR, UnitType.EfficiencyMoistureRemoval);
                    case ReportDictionaryEnergyEfficiency.MRC:
                        // MRC passes Units.FlowRateMass_lbmHOUR with no metric unit. The operating
                        // MRC just below names a metric unit explicitly.
                        return new PerformanceValueInformation(Units.FlowRateMass_lbmHOUR, UnitType.FlowRateMass);
                    // The metric unit for operating moisture removal is kg/s. Other mass flows in
                    // this method use kg/hr.
                    case ReportDictionaryEnergyEfficiency.MRC_UnitCoolingModeOperating:
                        return new PerformanceValueInformation(1, Units.FlowRateMass_lbmHOUR, 2, Units.FlowRateMass_kgSEC, UnitType.FlowRateMass);
                    // Rated AHRI capacities are MBH only, with default precision and no metric
                    // unit passed.
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.Capacity2_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModePartLoadRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModePartLoadRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeLowTempRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.DOASHeatingCapacity:
                        // DOASHeatingCapacity is grouped with the rated AHRI capacities and takes
                        // the same MBH-only call with no precision.
                        return new PerformanceValueInformation(Units.Power_MBH, UnitType.Power);
                    // Rated SEER, EER, HSPF, IEER and IPLV values are given as Btu/Wh, with
                    // default precision.
                    case ReportDictionaryEnergyEfficiency.SEER_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.SEER2_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.EER2_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.HSPF_UnitHeatingModeAHRI:
                    case ReportDictionaryEnergyEfficiency.HSPF2_UnitHeatingModeAHRI:
                    case ReportDictionaryEnergyEfficiency.EER_CompressorCoolingModeAHRI:
                    case ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.IPLVIPAHRIConditions:
                    case ReportDictionaryEnergyEfficiency.EER_UnitCoolingModePartLoadRatedAHRI:
                        // Part-load EER, IEER and IPLV share EfficiencyEnergy_EER with the
                        // full-load ratings. None of them is given a COP unit here.
                        return new PerformanceValueInformation(Units.EfficiencyEnergy_EER, UnitType.EfficiencyEnergy);
                    // Operating EER is shown with one decimal in Btu/Wh and two in W/W. For
                    // example, 11.0 Btu/Wh is about "3.22" W/W.
                    case ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating:
                        return new PerformanceValueInformation(1, Units.EfficiencyEnergy_EER, 2, Units.EfficiencyEnergy_COP, UnitType.EfficiencyEnergy);
                    // This member has the same format as the unit-level operating EER.
                    case ReportDictionaryEnergyEfficiency.EER_CondensingUnitCoolingModeOperating:
                        // A condensing-unit operating EER of 10.5 Btu/Wh is about 3.08 W/W.
                        return new PerformanceValueInformation(1, Units.EfficiencyEnergy_EER, 2, Units.EfficiencyEnergy_COP, UnitType.EfficiencyEnergy);
                    // Operating COP is already W/W, so a single unit with two decimals is used.
                    case ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeOperating:
                        // An operating COP of 3.456 shows as 3.46.
                        return new PerformanceValueInformation(2, Units.EfficiencyEnergy_COP, UnitType.EfficiencyEnergy);
                    // Rated COPs, including DOAS conditions E and F and ISCOP2, pass only
                    // EfficiencyEnergy_COP with no precision, unlike the operating COP just above.
                    case ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.COP2_UnitHeatingModeRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeLowTempRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.COP_UnitHeatingModePartLoadRatedAHRI:
                    case ReportDictionaryEnergyEfficiency.COPDOASConditionE:
                    case ReportDictionaryEnergyEfficiency.COPDOASConditionF:
                    case ReportDictionaryEnergyEfficiency.ISCOP2:
                        return new PerformanceValueInformation(Units.EfficiencyEnergy_COP, UnitType.EfficiencyEnergy);
                    // The rated DOAS airflow carries the "SCFM" label but uses default precision.
                    case ReportDictionaryEnergyEfficiency.DOASSupplyAirflow_SCFM:
                        return new PerformanceValueInformation(Units.FlowRateVolumetric_cfm, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                }
            }
            else if (key is ReportDictionaryHeatPumpTable)
            {
                // Heat pump table entries. The list members format every element the same way.
                switch ((ReportDictionaryHeatPumpTable)key)
                {
                    // A list of 47.0, 17.0 and 5.0 °F shows as 8.33, -8.33 and -15.00 °C.
                    case ReportDictionaryHeatPumpTable.OutsideAirDryBulbList:
                    case ReportDictionaryHeatPumpTable.OutsideAirWetBulbList:
                    case ReportDictionaryHeatPumpTable.MixedAirDryBulbList:
                    case ReportDictionaryHeatPumpTable.MixedAirWetBulbList:
                    case ReportDictionaryHeatPumpTable.SystemLeavingAirDryBulbList:
                    case ReportDictionaryHeatPumpTable.SystemLeavingAirWetBulbList:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Gross, integrated and equivalent capacity lists share one format. 60.0 MBH
                    // is about 17.58 kW.
                    case ReportDictionaryHeatPumpTable.CapacityTotalGrossList_MBH:
                    case ReportDictionaryHeatPumpTable.CapacityTotalGrossIntegratedList_MBH:
                    case ReportDictionaryHeatPumpTable.CapacityTotalGrossEquivalentList_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Heating COP in the table has two decimals in W/W.
                    case ReportDictionaryHeatPumpTable.HeatingCOPList:
                        // A table COP of 3.1 is given two places, as is the operating COP in the
                        // efficiency branch.
                        return new PerformanceValueInformation(2, Units.EfficiencyEnergy_COP, UnitType.EfficiencyEnergy);
                    // Failure marks and notes are text.
                    case ReportDictionaryHeatPumpTable.FailureMarks:
                    // Failure marks, notes and note bullets are text and get no numeric
                    // formatting.
                    case ReportDictionaryHeatPumpTable.FailureNotes:
                    case ReportDictionaryHeatPumpTable.FailureNoteBullets:
                        return null;
                }
            }
            else if (key is ReportDictionaryDirectFirePreHeat)
            {
                // Direct-fired preheat entries. Description, modulation and note are text.
                switch ((ReportDictionaryDirectFirePreHeat)key)
                {
                    // Description, modulation and operating note are text.
                    case ReportDictionaryDirectFirePreHeat.PreheatDescription:
                    case ReportDictionaryDirectFirePreHeat.Modulation:
                    case ReportDictionaryDirectFirePreHeat.OperatingNote:
                        return null;
                    // HeatingAirFlow_CFM is the standard flow, labelled SCFM. HeatingAirFlow_acfm
                    // further down is its ACFM partner, and both convert the same way.
                    case ReportDictionaryDirectFirePreHeat.HeatingAirFlow_CFM:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                    // Direct-fired input and output have one MBH decimal, unlike gas heat input,
                    // which has none. 500.0 MBH is about 146.54 kW.
                    case ReportDictionaryDirectFirePreHeat.CapacityInput_MBH:
                    case ReportDictionaryDirectFirePreHeat.CapacityOutput_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // The Hx and unit leaving temperatures share one format. 60.0 °F is 15.56 °C.
                    case ReportDictionaryDirectFirePreHeat.EnteringAirHxDryBulb_F:
                    case ReportDictionaryDirectFirePreHeat.EnteringAirHxWetBulb_F:
                    case ReportDictionaryDirectFirePreHeat.LeavingAirHxDryBulb_F:
                    case ReportDictionaryDirectFirePreHeat.LeavingAirHxWetBulb_F:
                    case ReportDictionaryDirectFirePreHeat.LeavingAirUnitDryBulb_F:
                    case ReportDictionaryDirectFirePreHeat.LeavingAirUnitWetBulb_F:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Burner length is shown with one decimal in ft and two in m.
                    case ReportDictionaryDirectFirePreHeat.BurnerLength_ft:
                        // 6.0 ft is about 1.83 m.
                        return new PerformanceValueInformation(1, Units.Length_ft, 2, Units.Length_m, UnitType.Length);
                    // Burner profile uses up to three decimals in inches and no fixed zeros. For
                    // example, 4.5 shows as "4.5". The "{0:#}" millimetre form prints an exact 0
                    // as an empty string.
                    case ReportDictionaryDirectFirePreHeat.BurnerProfileWidth_in:
                    case ReportDictionaryDirectFirePreHeat.BurnerProfileHeight_in:
                        // 4.5 in is 114.3 mm, which "{0:#}" prints as "114".
                        return new PerformanceValueInformation("{0:0.###}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // Gas inlet pressures are shown with two decimals in psi and in bar, with no
                    // "psig" override.
                    case ReportDictionaryDirectFirePreHeat.PressureGasInletMinimum_psi:
                    case ReportDictionaryDirectFirePreHeat.PressureGasInletMaximum_psi:
                        // 0.25 psi is about 1.72 kPa, and no psig label is set.
                        return new PerformanceValueInformation(2, Units.Pressure_psi, 2, Units.Pressure_kPa, UnitType.Pressure);
                    // The ACFM partner of HeatingAirFlow_CFM. 2500 cfm is about 1180 L/s under
                    // either label.
                    case ReportDictionaryDirectFirePreHeat.HeatingAirFlow_acfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    // CapacityOperating sits apart from the input and output capacities but
                    // returns the same format.
                    case ReportDictionaryDirectFirePreHeat.CapacityOperating:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                }
            }
            else if (key is ReportDictionaryHeatPump)
            {
                // Heat pump section entries. Description and WSHP message are text.
                switch ((ReportDictionaryHeatPump)key)
                {
                    // Description and WSHPMessage are text.
                    case ReportDictionaryHeatPump.Description:
                    case ReportDictionaryHeatPump.WSHPMessage:
                        return null;
                    // Total, integrated and equivalent capacities share one format. 48.0 MBH is
                    // about 14.07 kW.
                    case ReportDictionaryHeatPump.TotalCapacity:
                    case ReportDictionaryHeatPump.CapacityTotalIntegrated:
                    case ReportDictionaryHeatPump.TotalEquivalentCapacity:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // The eight air temperatures share the °F/°C format used across the heating
                    // branches.
                    case ReportDictionaryHeatPump.OutsideAirDryBulb:
                    case ReportDictionaryHeatPump.OutsideAirWetBulb:
                    case ReportDictionaryHeatPump.ReturnAirDryBulb:
                    case ReportDictionaryHeatPump.ReturnAirWetBulb:
                    case ReportDictionaryHeatPump.EnteringAirDryBulb:
                    case ReportDictionaryHeatPump.EnteringAirWetBulb:
                    case ReportDictionaryHeatPump.LeavingAirDryBulb:
                    case ReportDictionaryHeatPump.LeavingAirWetBulb:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // A temperature rise is a difference, so it converts by 5/9 only, with no 32°
                    // offset. For example, 2.0 °F shows as "1.11" °C.
                    case ReportDictionaryHeatPump.FanTempRise:
                        // A rise of 20.0 °F is 11.11 °C.
                        return new PerformanceValueInformation(1, Units.TemperatureDifferential_F, 2, Units.TemperatureDifferential_C, UnitType.TemperatureDifferential);
                    case ReportDictionaryHeatPump.HeatingCFM:
                        // HeatingCFM is the only airflow in this enum and carries SCFM. There is
                        // no actual-flow partner here.
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                }
            }
            else if (key is ReportDictionaryUnitInformation)
            {
                // Unit information entries: dimensions, weights, filters, air states and
                // pressures.
                switch ((ReportDictionaryUnitInformation)key)
                {
                    // Unit dimensions are shown in inches with one decimal and in metres, not
                    // millimetres, with two decimals.
                    case ReportDictionaryUnitInformation.UnitLength:
                    // A length of 120.0 in is about 3.05 m. The condensing-unit dimensions share
                    // this format.
                    case ReportDictionaryUnitInformation.UnitWidth:
                    case ReportDictionaryUnitInformation.UnitHeight:
                    case ReportDictionaryUnitInformation.UnitLengthCondensingUnit:
                    case ReportDictionaryUnitInformation.UnitWidthCondensingUnit:
                    case ReportDictionaryUnitInformation.UnitHeightCondensingUnit:
                        return new PerformanceValueInformation(1, Units.Length_in, 2, Units.Length_m, UnitType.Length);
                    // Weights are whole numbers in a pound unit whose label omits "lbs", and kg
                    // with one decimal.
                    case ReportDictionaryUnitInformation.WeightOperating:
                    case ReportDictionaryUnitInformation.WeightShipping:
                    case ReportDictionaryUnitInformation.WeightOperatingCondensingUnit:
                    case ReportDictionaryUnitInformation.WeightShippingCondensingUnit:
                        // A 3500 lb operating weight shows as a bare 3500 and about 1587.6 kg.
                        // Only EnglishDisplayUnits is blanked, so the kg side keeps whatever label
                        // the constructor sets.
                        return new PerformanceValueInformation(0, Units.Mass_lbm, 1, Units.Mass_kg, UnitType.Weight) { EnglishDisplayUnits = string.Empty };
                    // Filter velocities share the coil face-velocity format. 400 ft/min is about
                    // 2.03 m/s, shown as 2.0.
                    case ReportDictionaryUnitInformation.UnitFilterVelocity:
                    case ReportDictionaryUnitInformation.UnitFinalFilterVelocity:
                    case ReportDictionaryUnitInformation.PrefilterVelocity:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterVelocity:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // Filter counts, efficiency ratings and types are text.
                    case ReportDictionaryUnitInformation.UnitFilterQuantity:
                    // Quantities, efficiency ratings and types for every filter bank are text. The
                    // depth, widths and heights of those banks are numeric below.
                    case ReportDictionaryUnitInformation.UnitFinalFilterQuantity:
                    case ReportDictionaryUnitInformation.PrefilterQuantity:
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilter1Quantity:
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilter2Quantity:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilter1Quantity:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilter2Quantity:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter1Quantity:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter2Quantity:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter1Quantity:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter2Quantity:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilter1Quantity:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilter2Quantity:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilter1Quantity:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilter2Quantity:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilter1Quantity:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilter2Quantity:
                    case ReportDictionaryUnitInformation.MixedAirCoilFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilterEfficiencyRating:
                    case ReportDictionaryUnitInformation.MixedAirCoilFilterType:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilterType:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilterType:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterType:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterType:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilterType:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilterType:
                        return null;
                    // SuctionTemp shares the air-temperature format. 40.0 °F is 4.44 °C.
                    case ReportDictionaryUnitInformation.SuctionTemp:
                    case ReportDictionaryUnitInformation.OutsideAirDryBulb:
                    case ReportDictionaryUnitInformation.OutsideAirWetBulb:
                    case ReportDictionaryUnitInformation.ReturnAirDryBulb:
                    case ReportDictionaryUnitInformation.ReturnAirWetBulb:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Fan airflows here carry SCFM. 8000 cfm is about 3776 L/s.
                    case ReportDictionaryUnitInformation.OutsideAirAirFlow:
                    case ReportDictionaryUnitInformation.SupplyFanAirFlow:
                    case ReportDictionaryUnitInformation.ReturnFanAirFlow:
                    case ReportDictionaryUnitInformation.ExhaustFanAirFlow:
                    case ReportDictionaryUnitInformation.ReturnAirAirFlow:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "SCFM" };
                    // The member name is spelled "_acmf" in the enum, and it is used as it stands.
                    // The entry gets the "ACFM" label.
                    case ReportDictionaryUnitInformation.SupplyFanAirFlow_acmf:
                    case ReportDictionaryUnitInformation.ReturnAirAirFlow_acfm:
                    case ReportDictionaryUnitInformation.OutsideAirAirFlow_acfm:
                        return new PerformanceValueInformation(0, Units.FlowRateVolumetric_cfm, 0, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric) { EnglishDisplayUnits = "ACFM" };
                    // External and total static pressures share two places in in.wg and whole
                    // pascals. 2.00 in.wg is about 498 Pa.
                    case ReportDictionaryUnitInformation.SupplyFanExternalStaticPressure:
                    case ReportDictionaryUnitInformation.ReturnFanExternalStaticPressure:
                    case ReportDictionaryUnitInformation.ReturnFanTotalStaticPressure:
                    case ReportDictionaryUnitInformation.ExhaustFanExternalStaticPressure:
                    case ReportDictionaryUnitInformation.ExhaustFanTotalStaticPressure:
                    case ReportDictionaryUnitInformation.ReturnAirExternalStaticPressure_inwg:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    // Filter sizes show up to one decimal in both inches and millimetres. For
                    // example, 24 shows as "24" and 609.6 mm as "609.6".
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilterDepth:
                    // A depth of 2 in shows as "2" and 50.8 mm.
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilter1Width:
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilter1Height:
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilter2Width:
                    case ReportDictionaryUnitInformation.MixedAirCoilMainFilter2Height:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilterDepth:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilter1Width:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilter1Height:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilter2Width:
                    case ReportDictionaryUnitInformation.MixedAirCoilPreFilter2Height:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterDepth:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter1Width:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter1Height:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter2Width:
                    case ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter2Height:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterDepth:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter1Width:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter1Height:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter2Width:
                    case ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter2Height:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilterDepth:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilter1Width:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilter1Height:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilter2Width:
                    case ReportDictionaryUnitInformation.OutsideAirPreFilter2Height:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilterDepth:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilter1Width:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilter1Height:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilter2Width:
                    case ReportDictionaryUnitInformation.UnitFinalMainFilter2Height:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilterDepth:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilter1Width:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilter1Height:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilter2Width:
                    case ReportDictionaryUnitInformation.UnitFinalPreFilter2Height:
                        return new PerformanceValueInformation("{0:0.#}", Units.Length_in, "{0:0.#}", Units.Length_mm, UnitType.Length);
                    // The airflow input unit is a text label.
                    case ReportDictionaryUnitInformation.AirFlowInputUnits:
                        // AirFlowInputUnits returns null and is printed as text.
                        return null;


                }
            }
            else if (key is ReportDictionaryWaterCooledCondenser)
            {
                // Water-cooled condenser entries. The flow rate has two decimals in gpm, one more
                // than the coil flow rates elsewhere.
                switch ((ReportDictionaryWaterCooledCondenser)key)
                {
                    // 12.25 gpm is about 0.77 L/s, with two places on both sides.
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateCoolingMode:
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateHeatingMode:
                        return new PerformanceValueInformation(2, Units.FlowRateVolumetric_gpm, 2, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // Heat exchanger and total water-side drops, in cooling and heating mode, use
                    // ft of head and kPa. 15.0 ft is about 44.83 kPa.
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropCoolingMode:
                    case ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropCoolingMode:
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropHeatingMode:
                    case ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropHeatingMode:
                        return new PerformanceValueInformation(1, Units.Pressure_ft, 2, Units.Pressure_kPa, UnitType.Pressure);
                    // 85.0 °F entering is 29.44 °C, and 95.0 °F leaving is 35.00 °C.
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureCoolingMode:
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureCoolingMode:
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureHeatingMode:
                    case ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureHeatingMode:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // Fluid type is text.
                    case ReportDictionaryWaterCooledCondenser.FluidType:
                        return null;
                    // The glycol concentration is a one-decimal percent with a single unit.
                    case ReportDictionaryWaterCooledCondenser.FluidGlycolConcentrationPercent:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // This uses the same psig / whole-bar pattern as the waterside economizer
                    // maximum pressure.
                    case ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge:
                        return new PerformanceValueInformation("{0:0.#}", Units.Pressure_psi, "{0:f0}", Units.Pressure_kPa, UnitType.Pressure) { EnglishDisplayUnits = "psig" };
                }
            }
            else if (key is ReportDictionaryChilledWaterCoil)
            {
                // Chilled-water coil entries. These use the same fluid formats as the hot-water
                // coils.
                switch ((ReportDictionaryChilledWaterCoil)key)
                {
                    // 6.0 gpm is about 0.38 L/s.
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilFlowRate:
                        return new PerformanceValueInformation(1, Units.FlowRateVolumetric_gpm, 2, Units.FlowRateVolumetric_lSEC, UnitType.FlowRateVolumetric);
                    // Heat exchanger and total drops share ft of head and two-decimal kPa.
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilPressureDropHeatExchanger:
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilPressureDropTotal:
                        return new PerformanceValueInformation(1, Units.Pressure_ft, 2, Units.Pressure_kPa, UnitType.Pressure);
                    // 300 psig is about 2068.4 kPa, which "{0:f0}" prints as "2068".
                    case ReportDictionaryChilledWaterCoil.MaxOperatingPressureGauge:
                        return new PerformanceValueInformation("{0:0.#}", Units.Pressure_psi, "{0:f0}", Units.Pressure_kPa, UnitType.Pressure) { EnglishDisplayUnits = "psig" };
                    // 44.0 °F is 6.67 °C, and 56.0 °F is 13.33 °C.
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilEnteringTemperature:
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilLeavingTemperature:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidConcentration:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                    // A fluid velocity of 4.0 ft/s is about 1.22 m/s, shown as 1.2.
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilFluidVelocity:
                        return new PerformanceValueInformation(1, Units.VelocityLinear_ftSEC, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // Total, sensible and latent coil capacities share the MBH/kW format.
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilTotalCapacity:
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilSensibleCapacity:
                    case ReportDictionaryChilledWaterCoil.ChilledWaterCoilLatentCapacity:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                }
            }
            else if (key is ReportDictionaryJobInformation)
            {
                // Job information entries. Altitude is shown in whole feet and whole metres.
                switch ((ReportDictionaryJobInformation)key)
                {
                    case ReportDictionaryJobInformation.Altitude:
                        // 5000 ft is about 1524 m, with both shown as whole numbers.
                        return new PerformanceValueInformation(0, Units.Length_ft, 0, Units.Length_m, UnitType.Length);
                    // Disclaimers, refrigerant name and coil counts are text.
                    case ReportDictionaryJobInformation.A2LRefrigerantChargeDisclaimer:
                    // Disclaimers, the refrigerant name and the coil quantities return null.
                    case ReportDictionaryJobInformation.OverPerCircuitMaximumRefrigerantChargeDisclaimer:
                    case ReportDictionaryJobInformation.RefrigerantName:
                    case ReportDictionaryJobInformation.AirHandlerIndoorCoilQuantity:
                    case ReportDictionaryJobInformation.AirHandlerReheatCoilQuantity:
                        return null;
                    // Coil volumes are shown with one decimal in the English volume unit and two
                    // in litres.
                    case ReportDictionaryJobInformation.AirHandlerIndoorCoilVolume:
                    case ReportDictionaryJobInformation.AirHandlerReheatCoilVolume:
                    case ReportDictionaryJobInformation.AirHandlerCoilCircuitVolumes:
                        // 1.5 ft³ is about 42.48 L.
                        return new PerformanceValueInformation(1, Units.Volume_ft3, 2, Units.Volume_liter, UnitType.Volume);
                    // The per-circuit maximum charge uses the nameplate charge format: whole lb
                    // and two decimals in kg.
                    case ReportDictionaryJobInformation.MaximumPerCircuitRefrigerantCharge:
                        // A maximum of 30 lb shows as 30 and about 13.61 kg.
                        return new PerformanceValueInformation(0, Units.Mass_lbm, 2, Units.Mass_kg, UnitType.Weight);
                }
            }
            else if (key is ReportDictionaryCondensateDrain)
            {
                // Condensate drain entries. The trap heights have two decimals in inches and one
                // in millimetres.
                switch ((ReportDictionaryCondensateDrain)key)
                {
                    // A drain static pressure of 0.50 in.wg is about 125 Pa.
                    case ReportDictionaryCondensateDrain.StaticPressure:
                        return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                    // A trap height of 2.50 in is 63.5 mm, shown with one decimal.
                    case ReportDictionaryCondensateDrain.TrapHeightMinimumX:
                    case ReportDictionaryCondensateDrain.TrapHeightMinimumX2:
                    case ReportDictionaryCondensateDrain.TrapHeightMinimumY:
                        return new PerformanceValueInformation(2, Units.Length_in, 1, Units.Length_mm, UnitType.Length);
                    // Disclaimer, quantity and size are text.
                    case ReportDictionaryCondensateDrain.Disclaimer:
                    case ReportDictionaryCondensateDrain.Quantity:
                    case ReportDictionaryCondensateDrain.Size:
                        return null;
                }
            }
            else if (key is ReportDictionaryLineSizing)
            {
                // Line sizing entries. Elbow counts, notes, flow directions and trap counts are
                // text.
                switch ((ReportDictionaryLineSizing)key)
                {
                    // Elbow counts, the reheat note, flow directions and required-trap counts are
                    // text.
                    case ReportDictionaryLineSizing.ReheatLineElbowQty:
                    case ReportDictionaryLineSizing.GasLineCoolingElbowQty:
                    case ReportDictionaryLineSizing.GasLineHeatingElbowQty:
                    case ReportDictionaryLineSizing.LiquidLineElbowQty:
                    case ReportDictionaryLineSizing.ReheatLineNote:
                    case ReportDictionaryLineSizing.GasLineCoolingFlowDirection:
                    case ReportDictionaryLineSizing.GasLineCoolingQtyReqTrap:
                    case ReportDictionaryLineSizing.GasLineHeatingFlowDirection:
                    case ReportDictionaryLineSizing.GasLineHeatingQtyReqTrap:
                        return null;
                    // Lengths and outside diameters in inches show up to three decimals. For
                    // example, 0.875 shows as "0.875" and 1.125 as "1.125". Millimetres are whole
                    // numbers.
                    case ReportDictionaryLineSizing.ReheatLineLength_in:
                    // 1.125 in is 28.575 mm, which "{0:#}" prints as "29". 0.875 in prints as
                    // "22".
                    case ReportDictionaryLineSizing.ReheatLinePipeOD_in:
                    case ReportDictionaryLineSizing.GasLineCoolingLength_in:
                    case ReportDictionaryLineSizing.GasLineCoolingPipeOD_in:
                    case ReportDictionaryLineSizing.GasLineHeatingLength_in:
                    case ReportDictionaryLineSizing.GasLineHeatingPipeOD_in:
                    case ReportDictionaryLineSizing.LiquidLineLength_in:
                    case ReportDictionaryLineSizing.LiquidLinePipeOD_in:
                        return new PerformanceValueInformation("{0:0.###}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // Equivalent lengths and lifts use up to two decimals in ft. Metres use
                    // "{0:#}", so a length under 0.5 m prints as an empty string.
                    case ReportDictionaryLineSizing.ReheatLineEquivLength_ft:
                    // 25.5 ft is about 7.77 m and prints as "8". 1.2 ft is about 0.37 m and prints
                    // as an empty string.
                    case ReportDictionaryLineSizing.GasLineCoolingEquivLength_ft:
                    case ReportDictionaryLineSizing.GasLineHeatingEquivLength_ft:
                    case ReportDictionaryLineSizing.LiquidLineVerticalLift_ft:
                    case ReportDictionaryLineSizing.LiquidLineEquivLength_ft:
                        return new PerformanceValueInformation("{0:0.##}", Units.Length_ft, "{0:#}", Units.Length_m, UnitType.Length);
                    // Temperature losses are differences, converted without the 32° offset.
                    case ReportDictionaryLineSizing.ReheatLineTempLoss_F:
                    // A loss of 3.0 °F is 1.67 °C.
                    case ReportDictionaryLineSizing.GasLineCoolingTempLoss_F:
                    case ReportDictionaryLineSizing.GasLineHeatingTempLoss_F:
                    case ReportDictionaryLineSizing.LiquidLineTempLoss_F:
                    case ReportDictionaryLineSizing.LiquidLineMinVerticalLiftSubCooling_F:
                        return new PerformanceValueInformation(1, Units.TemperatureDifferential_F, 2, Units.TemperatureDifferential_C, UnitType.TemperatureDifferential);
                    // Refrigerant line velocities are whole ft/min and m/s with one decimal.
                    case ReportDictionaryLineSizing.ReheatLineVelocity_fpm:
                    // 3000 ft/min is about 15.24 m/s, shown as 15.2.
                    case ReportDictionaryLineSizing.GasLineCoolingVelocity_fpm:
                    case ReportDictionaryLineSizing.GasLineHeatingVelocity_fpm:
                    case ReportDictionaryLineSizing.LiquidLineVelocity_fpm:
                        return new PerformanceValueInformation(0, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // The minimum oil-return capacity is in tons, one decimal, and converts to kW
                    // with one decimal. For example, 1.0 ton is about "3.5" kW.
                    case ReportDictionaryLineSizing.ReheatLineMinOilReturn_tons:
                    // 2.5 tons is about 8.79 kW, shown as 8.8.
                    case ReportDictionaryLineSizing.GasLineCoolingMinOilReturn_tons:
                    case ReportDictionaryLineSizing.GasLineHeatingMinOilReturn_tons:
                        return new PerformanceValueInformation(1, Units.Power_tons, 1, Units.Power_kW, UnitType.Power);
                }
            }
            else if (key is ReportDictionarySplitSystemLineSizing)
            {
                // Split-system line sizing entries. These mirror the line sizing formats above for
                // more line kinds.
                switch ((ReportDictionarySplitSystemLineSizing)key)
                {
                    // Elbow quantities, flow directions and required-trap counts are text for
                    // every split-system line.
                    case ReportDictionarySplitSystemLineSizing.SuctionLineElbowQuantity:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineElbowQuantity:
                    case ReportDictionarySplitSystemLineSizing.ReheatLineElbowQuantity:
                    case ReportDictionarySplitSystemLineSizing.HGBLineElbowQuantity:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineElbowQuantity:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineElbowQuantity:
                    case ReportDictionarySplitSystemLineSizing.SuctionLineFlowDirection:
                    case ReportDictionarySplitSystemLineSizing.SuctionLineQuantityOfRequiredTraps:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineFlowDirection:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineQuantityOfRequiredTraps:
                        return null;
                    // Lengths and vertical lifts here use the ft and whole-metre format that the
                    // plain line-sizing branch keeps for equivalent lengths, not its inch length
                    // format.
                    case ReportDictionarySplitSystemLineSizing.SuctionLineLength:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineVerticalLift_ft:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineLength:
                    case ReportDictionarySplitSystemLineSizing.ReheatLineLength:
                    case ReportDictionarySplitSystemLineSizing.HGBLineLength:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineLength:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineVerticalLift:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineLength:
                        return new PerformanceValueInformation("{0:0.##}", Units.Length_ft, "{0:#}", Units.Length_m, UnitType.Length);
                    // 0.625 in is 15.875 mm, which "{0:#}" prints as "16".
                    case ReportDictionarySplitSystemLineSizing.SuctionLinePipeOutsideDiameter_in:
                    case ReportDictionarySplitSystemLineSizing.LiquidLinePipeOutsideDiameter_in:
                    case ReportDictionarySplitSystemLineSizing.ReheatLinePipeOutsideDiameter_in:
                    case ReportDictionarySplitSystemLineSizing.HGBLinePipeOutsideDiameter_in:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLinePipeOutsideDiameter:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLinePipeOutsideDiameter:
                        return new PerformanceValueInformation("{0:0.###}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                    // This is the same call as for the lengths above but in a separate case, so a
                    // change to one does not reach the other.
                    case ReportDictionarySplitSystemLineSizing.SuctionLineEquivalentLength_ft:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineEquivalentLength_ft:
                    case ReportDictionarySplitSystemLineSizing.ReheatLineEquivalentLength_ft:
                    case ReportDictionarySplitSystemLineSizing.HGBLineEquivalentLength_ft:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineEquivalentLength:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineEquivalentLength:
                        return new PerformanceValueInformation("{0:0.##}", Units.Length_ft, "{0:#}", Units.Length_m, UnitType.Length);
                    // 5.0 °F of subcooling is 2.78 °C.
                    case ReportDictionarySplitSystemLineSizing.SuctionLineTemperatureLoss_F:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineTemperatureLoss_F:
                    case ReportDictionarySplitSystemLineSizing.ReheatLineTemperatureLoss_F:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineMinimumSubcoolingForVerticalLift_F:
                    case ReportDictionarySplitSystemLineSizing.HGBLineTemperatureLoss_F:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineTemperatureLoss:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineTemperatureLoss:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineMinimumSubcoolingForVerticalLift:
                        return new PerformanceValueInformation(1, Units.TemperatureDifferential_F, 2, Units.TemperatureDifferential_C, UnitType.TemperatureDifferential);
                    // Split-system velocities are whole ft/min and one-decimal m/s. 2500 ft/min is
                    // about 12.7 m/s.
                    case ReportDictionarySplitSystemLineSizing.SuctionLineVelocity_fpm:
                    case ReportDictionarySplitSystemLineSizing.LiquidLineVelocity_fpm:
                    case ReportDictionarySplitSystemLineSizing.ReheatLineVelocity_fpm:
                    case ReportDictionarySplitSystemLineSizing.HGBLineVelocity_fpm:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineVelocity:
                    case ReportDictionarySplitSystemLineSizing.HeatingLiquidLineVelocity:
                        return new PerformanceValueInformation(0, Units.VelocityLinear_ftMIN, 1, Units.VelocityLinear_mSEC, UnitType.VelocityLinear);
                    // Only suction, reheat, HGB and heating discharge lines have an oil-return
                    // member. The liquid lines have none in this list.
                    case ReportDictionarySplitSystemLineSizing.SuctionLineMinimumTonsForOilReturn_tons:
                    case ReportDictionarySplitSystemLineSizing.ReheatLineMinimumTonsForOilReturn_tons:
                    case ReportDictionarySplitSystemLineSizing.HGBLineMinimumTonsForOilReturn_tons:
                    case ReportDictionarySplitSystemLineSizing.HeatingDischargeLineMinimumTonsForOilReturn:
                        return new PerformanceValueInformation(1, Units.Power_tons, 1, Units.Power_kW, UnitType.Power);
                }
            }
            else if (key is ReportDictionarySplitSystemConnectionSizes)
            {
                // The cast to int and the range check replace a per-member switch. Every member
                // valued 0 through 15 gets the same inch/millimetre connection format. A member
                // valued outside that range falls through to the exception, so the bound must grow
                // with the enum.
                int connectionSize = (int)(ReportDictionarySplitSystemConnectionSizes)key;
                // Values 0 to 15 inclusive, sixteen in all, are accepted. The check works on
                // numbers, so any value in that range gets the connection format whether or not it
                // names a member.
                if (connectionSize >= 0 && connectionSize <= 15)
                {
                    // A 0.875 in connection prints as "0.875" and 22 mm. A whole 1 in prints as
                    // "1".
                    return new PerformanceValueInformation("{0:0.###}", Units.Length_in, "{0:#}", Units.Length_mm, UnitType.Length);
                }
            }
            else if (key is ReportDictionaryReheatCoil)
            {
                // Reheat coil entries. Capacity uses MBH/kW, temperatures °F/°C, and leaving
                // relative humidity is a percent.
                switch ((ReportDictionaryReheatCoil)key)
                {
                    // A reheat capacity of 45.0 MBH is about 13.19 kW.
                    case ReportDictionaryReheatCoil.ReheatCapacity:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // TargetLeavingAirDryBulb shares one format with the reheat leaving
                    // temperatures. 72.0 °F is 22.22 °C.
                    case ReportDictionaryReheatCoil.ReheatLeavingAirDryBulb:
                    case ReportDictionaryReheatCoil.ReheatLeavingAirWetBulb:
                    case ReportDictionaryReheatCoil.TargetLeavingAirDryBulb:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                    // The leaving relative humidity is a one-decimal percent, matching
                    // UnitRelativeHumidityPercent in the cooling branch.
                    case ReportDictionaryReheatCoil.ReheatLeavingRelativeHumdityPercent:
                        return new PerformanceValueInformation(1, Units.Percent_percentage, UnitType.Percent);
                }
            }
            else if (key is ReportDictionaryCoolingSectionCondensingUnit)
            {
                // Condensing unit entries. The capacities at design and at each listed suction
                // condition share the MBH/kW format for the total and for each circuit 1–4.
                switch ((ReportDictionaryCoolingSectionCondensingUnit)key)
                {
                    // The design point and the four listed suction conditions each have a total
                    // and circuits 1 to 4, which makes twenty-five members sharing one format.
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesign_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit1_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit2_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit3_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit4_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit1_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit2_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit3_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35DegreesCircuit4_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40Degrees_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit1_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit2_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit3_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40DegreesCircuit4_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit1_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit2_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit3_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45DegreesCircuit4_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit1_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit2_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit3_MBH:
                    case ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50DegreesCircuit4_MBH:
                        return new PerformanceValueInformation(1, Units.Power_MBH, 2, Units.Power_kW, UnitType.Power);
                    // Saturated suction temperatures use the standard one-decimal °F / two-decimal
                    // °C format.
                    case ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F:
                    // 35.0 °F is 1.67 °C, 40.0 °F is 4.44 °C, 45.0 °F is 7.22 °C and 50.0 °F is
                    // 10.00 °C.
                    case ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt35Degrees:
                    case ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt40Degrees:
                    case ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt45Degrees:
                    case ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt50Degrees:
                        return new PerformanceValueInformation(1, Units.Temperature_F, 2, Units.Temperature_C, UnitType.Temperature);
                }
            }
            else if (key is ReportDictionaryStaticPressure)
            {
                // As with the connection sizes, the integer value decides the format. Members 0
                // through 20 all get 2 in.wg / 0 Pa. Any value outside that range throws below.
                int staticPressure = (int)(ReportDictionaryStaticPressure)key;
                // The range 0 to 20 covers twenty-one values. Any number inside it gets the format
                // whether or not it names a member, and a member valued 21 or more throws until
                // the bound changes.
                if (staticPressure >= 0 && staticPressure <= 20)
                {
                    // Every accepted static pressure shows two places in in.wg and whole pascals.
                    // 1.00 in.wg is about 249 Pa.
                    return new PerformanceValueInformation(2, Units.Pressure_inwg, 0, Units.Pressure_Pa, UnitType.Pressure);
                }
            }
            else if (key is ReportDictionarySoundInformation)
            {
                // Sound entries. Every band level, both in the numbered discharge and return lists
                // and per location for up to eight locations and eight octave bands, is a whole
                // decibel.
                switch ((ReportDictionarySoundInformation)key)
                {
                    // The discharge and return lists run to nine members each, while the location
                    // grid has eight bands per location.
                    case ReportDictionarySoundInformation.LWDischarge1:
                    case ReportDictionarySoundInformation.LWDischarge2:
                    case ReportDictionarySoundInformation.LWDischarge3:
                    case ReportDictionarySoundInformation.LWDischarge4:
                    case ReportDictionarySoundInformation.LWDischarge5:
                    case ReportDictionarySoundInformation.LWDischarge6:
                    case ReportDictionarySoundInformation.LWDischarge7:
                    case ReportDictionarySoundInformation.LWDischarge8:
                    case ReportDictionarySoundInformation.LWDischarge9:
                    case ReportDictionarySoundInformation.LWReturn1:
                    case ReportDictionarySoundInformation.LWReturn2:
                    case ReportDictionarySoundInformation.LWReturn3:
                    case ReportDictionarySoundInformation.LWReturn4:
                    case ReportDictionarySoundInformation.LWReturn5:
                    case ReportDictionarySoundInformation.LWReturn6:
                    case ReportDictionarySoundInformation.LWReturn7:
                    case ReportDictionarySoundInformation.LWReturn8:
                    case ReportDictionarySoundInformation.LWReturn9:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location1SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location2SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location3SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location4SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location5SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location6SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location7SoundPowerOctaveBand8:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand1:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand2:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand3:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand4:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand5:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand6:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand7:
                    case ReportDictionarySoundInformation.Location8SoundPowerOctaveBand8:
                        // Sound_dB is the only unit passed. A sound power of 78.6 shows with no
                        // decimals.
                        return new PerformanceValueInformation(0, Units.Sound_dB, UnitType.Sound);
                    // Location names are text.
                    case ReportDictionarySoundInformation.Location1Name:
                    case ReportDictionarySoundInformation.Location2Name:
                    case ReportDictionarySoundInformation.Location3Name:
                    case ReportDictionarySoundInformation.Location4Name:
                    case ReportDictionarySoundInformation.Location5Name:
                    case ReportDictionarySoundInformation.Location6Name:
                    case ReportDictionarySoundInformation.Location7Name:
                    case ReportDictionarySoundInformation.Location8Name:
                        return null;
                }
            }
            else if (key is ReportDictionaryGeneralInformation)
            {
                // General information fields are all text and get no formatting.
                switch ((ReportDictionaryGeneralInformation)key)
                {
                    // FeatureString and UnitTag have split counterparts prefixed SplitCU, and all
                    // four are text.
                    case ReportDictionaryGeneralInformation.FeatureString:
                    case ReportDictionaryGeneralInformation.UnitTag:
                    case ReportDictionaryGeneralInformation.SplitCUFeatureString:
                    case ReportDictionaryGeneralInformation.SplitCUUnitTag:
                    case ReportDictionaryGeneralInformation.ReturnOrExhaustTextName:
                    case ReportDictionaryGeneralInformation.AppVersion:
                    case ReportDictionaryGeneralInformation.WarnNote1:
                    case ReportDictionaryGeneralInformation.WarnNote2:
                    // Date is returned as text, so this method applies no numeric or date format
                    // to it.
                    case ReportDictionaryGeneralInformation.Date:
                    case ReportDictionaryGeneralInformation.Project:
                    case ReportDictionaryGeneralInformation.Customer:
                    case ReportDictionaryGeneralInformation.Tag:
                    case ReportDictionaryGeneralInformation.Job:
                    case ReportDictionaryGeneralInformation.EngineerUnit:
                    case ReportDictionaryGeneralInformation.UnitDescription:
                    case ReportDictionaryGeneralInformation.SalesRep:
                        // Every member of this enum returns null, but each must still be listed. A
                        // member without a case throws instead of falling back to text.
                        return null;
                }
            }
            else if (key is ReportDictionaryPreHeatSectionNoPreheat)
            {
                // The no-preheat section only names the preheat type, as text.
                switch ((ReportDictionaryPreHeatSectionNoPreheat)key)
                {
                    // Both members are text, so this branch never returns formatting information.
                    case ReportDictionaryPreHeatSectionNoPreheat.PreheatDescription:
                    case ReportDictionaryPreHeatSectionNoPreheat.PreheatType:
                        return null;
                }
            }

            // This is reached by an unknown key type, by a listed type whose member has no case,
            // or by an integer-mapped key outside its range. The message names the type and member
            // so the missing entry can be added.
            throw new NotImplementedException($"{key.GetType().Name}.{key} is missing from {nameof(PerformanceValuesManager)}.{nameof(GetPerformanceValueInformation)}");
        }
    }
}
