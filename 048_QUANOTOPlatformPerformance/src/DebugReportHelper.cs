/*
 * Builds a plain-text debug report for one unit performance mode as a single StringBuilder.
 * CreateDebugReport writes a banner and unit summary, then an optional block of operating inputs,
 * then one block per module in the order of mode.Modules, and finally the unit efficiency and
 * power summary. The formatter for each module is picked from the module's runtime output type.
 * Each formatter builds its own StringBuilder in a shared frame (module header, entering
 * connections, a body set off by SeparatorMiddle, leaving connections, footer), and the caller
 * appends the result. Refrigeration modules add sections for each refrigeration system, with
 * fixed-width tables from WriteTable and WriteRefrigerantBalanceTable whose header rows and column
 * widths must stay in step with the rows written under them. There is no mutable state besides the
 * report builders, except that the heat exchanger descriptions write a QTY entry into a coil's
 * CoilGeometry dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Stateless text formatter. Every method takes its data as arguments and returns text. The indent
/// strings and the banner are static readonly fields rather than consts, and the suppressions
/// silence the analyzer rules that this and the type switches would trigger.
/// </summary>
[SuppressMessage("Performance", "CA1802:Use literals where appropriate", Justification = "Const does not work with arrays")]
[SuppressMessage("Style", "IDE0078:Use pattern matching", Justification = "C# 7 does not currently support relational type switching")]
internal static class DebugReportHelper
{
    /// <summary>
    /// Indents grow in steps of three spaces: Indent1 has 3, Indent2 has 6, Indent3 has 9 and
    /// Indent4 has 12. Callers pick the next level to nest a sub-block under its heading.
    /// </summary>
    internal static readonly string Indent2 = "      ";

    internal static readonly string Indent3 = "         ";

    internal static readonly string Indent4 = "            ";

    /// <summary>
    /// Banner rows, written one per line at the very top of each report by WriteDebugReportHeader.
    /// Verbatim strings keep the backslashes literal.
    /// </summary>
    private static readonly string[] Header =
    {
        @" ____       _                   ____                       _    ",
        @"|  _ \  ___| |__  _   _  __ _  |  _ \ ___ _ __   ___  _ __| |_  ",
        @"| | | |/ _ \ '_ \| | | |/ _` | | |_) / _ \ '_ \ / _ \| '__| __| ",
        @"| |_| |  __/ |_) | |_| | (_| | |  _ <  __/ |_) | (_) | |  | |_  ",
        @"|____/ \___|_.__/ \__,_|\__, | |_| \_\___| .__/ \___/|_|   \__| ",
        @"                        |___/            |_|                    "
    };

    /// <summary>
    /// Column width for compressor model cells in GetCompressorDescription. GetModel cuts models to
    /// 21 characters, so a model cell always keeps at least one space before the next column.
    /// </summary>
    internal const int HxModelLength = 22;

    internal const int HxNameLength = 16;

    /// <summary>
    /// First indent level, three spaces, used for module-level lines and for the labels inside the
    /// input and summary blocks.
    /// </summary>
    internal const string Indent1 = "   ";
    /// <summary>
    /// Eighty dashes, written by WriteModuleHeader as the first line of every module block so
    /// modules are easy to tell apart in long reports.
    /// </summary>
    internal const string Separator = "--------------------------------------------------------------------------------";

    /// <summary>
    /// Closes the module header lines and opens the module body; WriteModuleFooter closes the body
    /// with the matching SeparatorBottom.
    /// </summary>
    private const string SeparatorTop = @"\/----------------------------------------------------------------------------\/";

    private const string SeparatorBottom = @"/\----------------------------------------------------------------------------/\";

    /// <summary>
    /// Marker placed between the connection lists and the module details. It starts with a line
    /// break, so it also ends a line that was appended without one (see the outside-air line in the
    /// air-to-air formatter). Its breaks are fixed CR LF, while AppendLine uses
    /// Environment.NewLine.
    /// </summary>
    private const string SeparatorMiddle = "\r\n ++++\r\n\r\n";

    private const string ColumnLength = "7";

    /// <summary>
    /// Entry point. Writes the header, the optional inputs block, one block per module and the unit
    /// summary into one builder and returns it. When oc is null the inputs block is left out, and
    /// the rest of the report is unchanged.
    /// </summary>
    internal static StringBuilder CreateDebugReport(UnitPerformanceModeOutput mode, PerformanceConfiguration config, OperatingCondition? oc = null)
    {
        var modules = mode.Modules;
        
        // Pre-sized to 100,000 characters because a full report with refrigeration tables runs
        // long. This only avoids regrowth and does not limit the size.
        var report = new StringBuilder(100000);

        // The header must come first because it lists the module names that the blocks below then
        // expand; the inputs follow so that the conditions appear before any module data.
        WriteDebugReportHeader(report, mode);
        WriteInputs(report, oc, config, mode);

        // Modules are written in the order of the mode's Modules list, which is also the order
        // WriteDebugReportHeader lists their names in.
        foreach (var module in modules)
        {
            // A C# type switch takes the first case that matches, so a more specific output type
            // must be listed before any type it derives from.
            switch (module)
            {
                case ModuleFilterOutput d:
                    report.Append(GetTextModuleFilterOutput(d));
                    break;
                case ModuleSoundAttenuatorOutput d:
                    report.Append(GetTextModuleSoundAttenuatorOutput(d));
                    break;
                case ModuleFanOutput d:
                    report.Append(GetTextModuleFanOutput(d));
                    break;
                // The direct-fire heater case sits before the general heater case; if it derived
                // from ModuleHeaterOutput and came after it, the general heater text would be used
                // instead (and the compiler would reject the unreachable case).
                case ModuleHeaterOutputDirectFire d:
                    report.Append(GetTextModuleHeaterDirectFireOutput(d));
                    break;
                case ModuleHeaterOutput d:
                    report.Append(GetTextModuleHeaterOutput(d));
                    break;
                case ModuleEnergyRecoveryOutput d:
                    report.Append(GetTextModuleEnergyRecoveryOutput(d));
                    break;
                case ModuleDamperMixingOutput d:
                    report.Append(GetTextModuleDamperMixingOutput(d));
                    break;
                case ModuleDivertingAirOutput d:
                    report.Append(GetTextModuleDivertingAirOutput(d));
                    break;
                case ModuleMixingAirOutput d:
                    report.Append(GetTextModuleMixingAirOutput(d));
                    break;
                case ModuleOpeningOutput d:
                    report.Append(GetTextModuleOpeningOutput(d));
                    break;
                case ModuleAirToAirRefrigerationOutput d:
                    report.Append(GetTextModuleAirToAirRefrigerationOutput(d));
                    break;
                case ModuleCondensingUnitAirCooledOutput d:
                    report.Append(GetTextModuleCondensingUnitAirCooledOutput(d));
                    break;
                case ModuleAirToWaterRefrigerationOutput d:
                    report.Append(GetTextModuleAirToWaterRefrigerationOutput(d));
                    break;
                case ModuleSteamOutput d:
                    report.Append(GetTextModuleSteamOutput(d));
                    break;
                case ModuleRefrigerantCoilOutput d:
                    report.Append(GetTextModuleRefrigerantCoilOutput(d));
                    break;
                case ModuleWaterCoilOutput d:
                    report.Append(GetTextModuleWaterCoilOutput(d));
                    break;
                // Any module output type without its own case still gets a block: its connections
                // plus a line saying the type is not handled. An unknown module type therefore
                // never stops the report.
                default:
                    report.Append(GetTextModuleOutput(module));
                    break;
            }
        }

        // Unit-level EER/COP, capacity and power lines go last, after every module block.
        report.Append(GetTextUnitPerformanceModeOutput(mode));

        return report;
    }

    /// <summary>
    /// Writes the operating inputs for rating-style feature strings. The airflow methodology label,
    /// the four air points, an optional SCFM conversion of the space air and optional condenser
    /// fluid data are written in that order.
    /// </summary>
    private static void WriteInputs(StringBuilder report, OperatingCondition? oc, PerformanceConfiguration config, UnitPerformanceModeOutput mode)
    {
        // Returning here also skips the two trailing blank lines, so a report without an operating
        // condition goes straight from the header to the first module.
        if (oc is null)
        {
            return;
        }

        string airflowMethodology;
        
        // E4 wins over the standard-air flag. For example, UseE4AirFlowMethodology false with
        // IsStandardAirInputs true gives "SCFM", and both false gives "ACFM".
        if (config.UseE4AirFlowMethodology)
        {
            airflowMethodology = "E4";
        }
        else if (oc.IsStandardAirInputs)
        {
            airflowMethodology = "SCFM";
        }
        else
        {
            airflowMethodology = "ACFM";
        }

        // Only the feature string types listed here get an inputs block. Any other type writes
        // nothing inside the switch but still gets the two blank lines after it.
        switch (mode.FeatureString.FsType)
        {
            case FeatureStringType.SizingRatingCooling:
            case FeatureStringType.SizingRatingHeating:
            case FeatureStringType.AHRIStandardCooling:
            case FeatureStringType.AHRIStandardHeating:
            case FeatureStringType.NorthAmericanRatingCooling:
            case FeatureStringType.HPHETable:
            case FeatureStringType.WaterSourceHeatPumpCooling:
            case FeatureStringType.UnitProductCooling:
                report.AppendLine($"Inputs: Airflow Methodology - {airflowMethodology}");

                // The SCFM-at-altitude setting is only meaningful when the inputs are standard
                // air, so it is printed only in that case.
                if (oc.IsStandardAirInputs)
                {
                    report.AppendLine($"{Indent1}SCFM at Altitude: {config.UseScfmInputAtAltitude}");
                }

                report.AppendLine();

                report.AppendLine($"{Indent1}Altitude [ft]: {oc.Altitude}");

                report.AppendLine();
                report.AppendLine($@"{Indent1}Outside Air:");
                report.AppendLine($"{Indent2}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(oc.OutsideAirStreamPoint.Airflow_scfm)}");
                report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(oc.OutsideAirStreamPoint.DryBulb_F)} / {DebugReportFormatHelper.FormatTemperature_F(oc.OutsideAirStreamPoint.WetBulb_F)}");

                report.AppendLine();
                report.AppendLine($@"{Indent1}Return Air:");
                report.AppendLine($"{Indent2}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(oc.ReturnAirStreamPoint.Airflow_scfm)}");
                report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(oc.ReturnAirStreamPoint.DryBulb_F)} / {DebugReportFormatHelper.FormatTemperature_F(oc.ReturnAirStreamPoint.WetBulb_F)}");

                report.AppendLine();
                report.AppendLine($@"{Indent1}Mixed Air:");
                report.AppendLine($"{Indent2}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(oc.MixedAirStreamPoint.Airflow_scfm)}");
                report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(oc.MixedAirStreamPoint.DryBulb_F)} / {DebugReportFormatHelper.FormatTemperature_F(oc.MixedAirStreamPoint.WetBulb_F)}");

                // Space (design) air is left out under the E4 methodology. Otherwise it is printed
                // through null-propagating reads, so a missing design point hands null to the
                // formatters instead of throwing.
                if (!config.UseE4AirFlowMethodology)
                {
                    report.AppendLine();
                    report.AppendLine($@"{Indent1}Space Air:");
                    report.AppendLine($"{Indent2}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(oc.DesignAirStreamPoint?.Airflow_scfm)}");
                    report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(oc.DesignAirStreamPoint?.DryBulb_F)} / {DebugReportFormatHelper.FormatTemperature_F(oc.DesignAirStreamPoint?.WetBulb_F)}");

                    // When the inputs are actual air, an AirStreamPoint is built at the
                    // condition's altitude so the space airflow can also be shown as SCFM. This
                    // path runs only when a design point is present.
                    if (!oc.IsStandardAirInputs && oc.DesignAirStreamPoint is not null)
                    {
                        var standardDesignAirPoint = new AirStreamPoint(
                            AirStreamPointFlowInput.DesignAirFlow,
                            oc.DesignAirStreamPoint.Airflow_scfm,
                            PsychrometricInputs.DryBulbWetBulb,
                            oc.DesignAirStreamPoint.DryBulb_F,
                            oc.DesignAirStreamPoint.WetBulb_F,
                            oc.Altitude);

                        report.AppendLine();
                        report.AppendLine($"{Indent2}SCFM: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(standardDesignAirPoint.Airflow_SCFM)}");
                    }
                }

                // The fluid block depends on the unit's water-cooled condenser option, not on
                // whether the operating condition carries a fluid point.
                if (mode.FeatureString.UnitOptions.Has_WaterCooledCond)
                {
                    var fluid = oc.WaterCondenserFluidStreamPoint;

                    report.AppendLine();
                    report.AppendLine($"{Indent1}Fluid Properties:");
                    // The ! only silences the nullable warning. If Has_WaterCooledCond is set
                    // while WaterCondenserFluidStreamPoint is null, this first member access
                    // throws and the whole report fails.
                    report.AppendLine($"{Indent2}Type: {fluid!.FluidType}");
                    report.AppendLine($"{Indent2}Glycol [%]: {DebugReportFormatHelper.FormatValue_percent(fluid.VolumetricConcentration)}");
                    report.AppendLine($"{Indent2}GPM: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(fluid.VolumetricFlowRate)}");
                    report.AppendLine($"{Indent2}Entering Fluid Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(fluid.Temperature)}");
                }

                break;
        }

        // Two blank lines separate the inputs from the first module. They are written for every
        // non-null condition, even when the switch wrote nothing.
        report.AppendLine();
        report.AppendLine();
    }

    /// <summary>
    /// Writes the banner, both version lines, the feature string(s), the site altitude, the
    /// operating mode and a numbered-free list of module names. It returns the same builder it was
    /// given.
    /// </summary>
    private static StringBuilder WriteDebugReportHeader(StringBuilder report, UnitPerformanceModeOutput mode)
    {
        foreach (var h in Header)
        {
            report.AppendLine(h);
        }

        report.AppendLine();

        // Static.Version and the executing assembly's version are both printed, so a report can be
        // matched to the exact build that produced it.
        report.AppendLine($"ECat Version: {Static.Version}");
        report.AppendLine($"Platform Version: {Static.GetAssemblyVersion(Assembly.GetExecutingAssembly())}");

        report.AppendLine();

        // Units paired with a condensing unit carry two feature strings; both are printed with
        // air-handler and condensing-unit labels. Otherwise a single "Unit FS" line is written.
        if (mode.FeatureStringCondensingUnit is not null)
        {
            report.AppendLine($"Unit AH FS: {mode.FeatureString.FullFeatureString}");
            report.AppendLine($"Unit CU FS: {mode.FeatureStringCondensingUnit.FullFeatureString}");
        }
        else
        {
            report.AppendLine($"Unit FS: {mode.FeatureString.FullFeatureString}");
        }

        report.AppendLine($"Site Altitude [ft]: {mode.SiteAltitude}");

        report.AppendLine($"Operating Mode: {mode.OperatingMode}");
        // The count and the names come from the same Modules list that CreateDebugReport loops
        // over, so the list here matches the blocks that follow.
        report.AppendLine($"Unit Modules: {mode.Modules.Count}");
        
        foreach (var module in mode.Modules)
        {
            report.AppendLine($"{Indent1}{module.ModuleName}");
        }

        report.AppendLine();

        return report;
    }

    /// <summary>
    /// Fallback block for module types that CreateDebugReport does not match. It keeps the standard
    /// frame so the entering and leaving air are still visible for the module.
    /// </summary>
    private static StringBuilder GetTextModuleOutput(ModuleOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);
        // Placeholder body text naming the module type, written between two middle separators in
        // place of type-specific details.
        report.AppendLine($"{Indent1}Module '{module.Type}' not handled. Please contact ECat Engineering.");
        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Filter module block. Each bank that is present gets its own sub-block; with neither bank
    /// set, the body between the separators is empty.
    /// </summary>
    private static StringBuilder GetTextModuleFilterOutput(ModuleFilterOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        // Prefilter and main filter are independent and optional; when both are set they are
        // printed in that order.
        if (module.PreFilter is not null)
        {
            report.AppendLine($"{Indent1}Prefilter:");
            report.Append(GetTextFilterBankOutput(module.PreFilter));
        }

        if (module.MainFilter is not null)
        {
            report.AppendLine($"{Indent1}Main Filter:");
            report.Append(GetTextFilterBankOutput(module.MainFilter));
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Formats one filter bank: the entering air, the bank's type and rating, one group of lines
    /// for each filter set, then the bank-wide velocity and pressure drop.
    /// </summary>
    private static StringBuilder GetTextFilterBankOutput(FilterBankOutput bank)
    {
        var report = new StringBuilder(2048);

        report.AppendLine($"{Indent2}Entering Air:");
        report.Append(GetTextAirStreamPoint(Indent3, bank.EnteringAir));

        report.AppendLine($"{Indent2}Filters:");
        report.AppendLine($"{Indent3}Type: {bank.DisplayType}");
        report.AppendLine($"{Indent3}Rating: {bank.DisplayRating}");

        // Each filter set repeats description, quantity, size and limits. A bank with an empty
        // FilterSets list prints only the bank-level lines.
        foreach (var filter in bank.FilterSets)
        {
            report.AppendLine($"{Indent3}Description: {filter.Description}");
            report.AppendLine($"{Indent3}Quantity: {filter.Quantity}");
            report.AppendLine($"{Indent3}Dimensions (H x L x D) [in]: {DebugReportFormatHelper.FormatLength_in(filter.Height_in)} x {DebugReportFormatHelper.FormatLength_in(filter.Length_in)} x {DebugReportFormatHelper.FormatLength_in(filter.Depth_in)}");
            report.AppendLine($"{Indent3}Max Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(filter.MaxVelocityAllowed_fpm)}");
            report.AppendLine($"{Indent3}Max Airflow [CFM]: {DebugReportFormatHelper.FormatVelocity_fpm(filter.MaxAirflow_CFM)}");
        }

        report.AppendLine($"{Indent2}Air Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(bank.Velocity_fpm)}");
        report.AppendLine($"{Indent2}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(bank.PressureDropAirSide_inwg)}");

        return report;
    }

    /// <summary>
    /// Sound attenuator module. The bank is optional; without it only the connections and
    /// separators are written.
    /// </summary>
    private static StringBuilder GetTextModuleSoundAttenuatorOutput(ModuleSoundAttenuatorOutput module)
    {
        var report = new StringBuilder(8192);

        WriteModuleHeader(report, module);
        
        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        if (module.SoundAttenuatorBank is not null)
        {
            report.Append(GetTextSoundAttenuatorBankOutput(module.SoundAttenuatorBank));
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Formats one sound attenuator bank at Indent1/Indent2, one level shallower than the filter
    /// bank layout, because it is not nested under a named heading.
    /// </summary>
    private static StringBuilder GetTextSoundAttenuatorBankOutput(SoundAttenuatorBankOutput bank)
    {
        var report = new StringBuilder(4096);

        report.AppendLine($@"{Indent1}Entering Air:");
        report.Append(GetTextAirStreamPoint(Indent2, bank.EnteringAir));

        report.AppendLine($@"{Indent1}Sound Attenuators:");
        report.AppendLine($"{Indent2}Type: {bank.SoundAttenuator.Type}");
        report.AppendLine($"{Indent2}Quantity: {bank.SoundAttenuator.Quantity}");
        report.AppendLine($"{Indent2}Dimensions (H x L x D) [in]: {DebugReportFormatHelper.FormatLength_in(bank.SoundAttenuator.Height_in)} x {DebugReportFormatHelper.FormatLength_in(bank.SoundAttenuator.Length_in)} x {DebugReportFormatHelper.FormatLength_in(bank.SoundAttenuator.Depth_in)}");
        report.AppendLine($"{Indent2}Max Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(bank.SoundAttenuator.MaxVelocityAllowed_fpm)}");

        report.AppendLine($"{Indent1}Air Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(bank.Velocity_fpm)}");
        report.AppendLine($"{Indent1}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(bank.PressureDropTotal_inwg)}");

        return report;
    }

    /// <summary>
    /// Maps the FEI calculation standard to the text shown after "AMCA". Null prints the word
    /// "null". An enum value with no arm throws NotImplementedException, which aborts the whole
    /// report, so any new enum member needs an arm here.
    /// </summary>
    private static string GetFeiStandardText(FanEnergyIndexCalculationStandard? standard)
    {
        return standard switch
        {
            null                                      => "null",
            FanEnergyIndexCalculationStandard.Amca208 => "208-18",
            FanEnergyIndexCalculationStandard.Amca214 => "214-21",
            _ => throw new NotImplementedException($"Received unknown/invalid {nameof(FanEnergyIndexCalculationStandard)} ({standard}).")
        };
    }

    /// <summary>
    /// Formats one FEI calculation: reference and actual fan electrical power for the whole array
    /// and for a single fan, then the actual motor, transmission and VFD efficiencies.
    /// </summary>
    private static StringBuilder GetFeiText(FanEnergyIndexCalculation calculation)
    {
        var report = new StringBuilder(1024);

        report.AppendLine($"{Indent1}Fan Energy Index Calculation (AMCA {GetFeiStandardText(calculation.Standard)}):");
        report.AppendLine($"{Indent2}FEI: {DebugReportFormatHelper.FormatEfficiency_fraction(calculation.FanEnergyIndex)}");
        report.AppendLine($"{Indent2}FEP Reference (array) [kW]: {DebugReportFormatHelper.FormatPower_kW(calculation.FanElectricalPowerReferenceArray_kW)}");
        report.AppendLine($"{Indent2}FEP Reference (single fan) [kW]: {DebugReportFormatHelper.FormatPower_kW(calculation.FanElectricalPowerReferenceSingle_kW)}");
        report.AppendLine($"{Indent2}FEP Actual (array) [kW]: {DebugReportFormatHelper.FormatPower_kW(calculation.FanElectricalPowerActualArray_kW)}");
        report.AppendLine($"{Indent2}FEP Actual (single fan) [kW]: {DebugReportFormatHelper.FormatPower_kW(calculation.FanElectricalPowerActualSingle_kW)}");
        report.AppendLine($"{Indent2}Motor Efficiency (actual) [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(calculation.EfficiencyMotorActual_fraction)}");
        report.AppendLine($"{Indent3}Calculation Type: {calculation.MotorEfficiencyCalculation}");

        // NaN marks a load ratio that was not computed for this calculation type, so the line is
        // left out rather than printing NaN.
        if (!double.IsNaN(calculation.MotorLoadRatio))
        {
            report.AppendLine($"{Indent3}Load Ratio [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(calculation.MotorLoadRatio)}");
        }

        report.AppendLine($"{Indent2}Transmission Efficiency (actual) [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(calculation.EfficiencyTransmissionActual_fraction)}");
        report.AppendLine($"{Indent2}VFD Efficiency (actual) [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(calculation.EfficiencyVfdActual_fraction)}");

        return report;
    }

    /// <summary>
    /// Fan module block. It shows the fan, motor and drive, the entering air, the operating point
    /// at actual density and at standard density, motor limits and the FEI results. Per-fan values
    /// are added when there is more than one fan.
    /// </summary>
    private static StringBuilder GetTextModuleFanOutput(ModuleFanOutput module)
    {
        var report = new StringBuilder(4096);

        // fan is the assembly (motor, drive, FEI data); fo is the fan itself (quantity, style,
        // operating points); ad is the air entering the fan.
        var fan = module.FanAssembly;
        var fo = fan.Fan;

        var ad = fo.AirStreamEntering;

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);
        
        report.AppendLine($"{Indent1}Quantity: {fo.Quantity}");
        // Only the exhaust propeller style is labelled "Propeller"; every other FanStyle value is
        // printed as "Plenum Wheel".
        var desc = fo.FanStyle == FanStyle.ExhaustPropeller ? "Propeller" : "Plenum Wheel";

        report.AppendLine($"{Indent1}{desc}: {fo.Name}");
        report.AppendLine($"{Indent1}Motor: {fan.Motor.Name}");
        report.AppendLine($"{Indent1}Drive: {fan.FanDrive}");
        report.AppendLine($"{Indent1}Speed Setting: {fo.SpeedSetting}");
        report.AppendLine($"{Indent1}Based on Operating Mode of: {module.ModeUsedForFanSizing} ");

        report.AppendLine($"{Indent1}Internal Fan Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(fo.PressureDropInternalFan_inwg)}");
        report.AppendLine($"{Indent1}User Supplied Internal Fan Loads (dirty filters, etc.) [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(module.PressureDropExtraInsideUnit_inwg)}");

        report.AppendLine($@"{Indent1}Entering Air:");
        report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(ad.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(ad.WetBulb)}");
        report.AppendLine($"{Indent2}Density [lbm/ft³]: {DebugReportFormatHelper.FormatDensity_lbmFT3(ad.Density)}");
        report.AppendLine($"{Indent2}Altitude [ft]: {ad.Altitude}");

        // Operating point at the actual air density of the entering air. The RPM is taken from the
        // single-fan performance data, since every fan in the array turns at the same speed.
        report.AppendLine($"{Indent1}Operating Point (at actual air density):");
        var cfmOperatingPoint = $"CFM: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(fo.OperatingPointActualAir.Airflow_cfm)}";

        // With two or more fans the total is followed by the single-fan value and "ea.". For
        // example, two fans moving 10,000 CFM in total show the 10,000 total and then 5,000 ea.,
        // as formatted by the helper.
        if (fo.Quantity > 1)
        {
            cfmOperatingPoint = $"CFM: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(fo.OperatingPointActualAir.Airflow_cfm)} ({DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(fo.OperatingPointActualAirSingleFan.Airflow_cfm)} ea.)";
        }

        report.AppendLine($"{Indent2}{cfmOperatingPoint}");
        report.AppendLine($"{Indent2}SP [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(fo.OperatingPointActualAir.StaticPressure_inwg)}");

        var bhpOperatingPoint = $"BHP: {DebugReportFormatHelper.FormatPower_hp(fo.OperatingPointActualAir.Power_bhp)}";

        if (fo.Quantity > 1)
        {
            bhpOperatingPoint = $"BHP: {DebugReportFormatHelper.FormatPower_hp(fo.OperatingPointActualAir.Power_bhp)} ({DebugReportFormatHelper.FormatPower_hp(fo.OperatingPointActualAirSingleFan.Power_bhp)} ea.)";
        }

        report.AppendLine($"{Indent2}{bhpOperatingPoint}");
        report.AppendLine($"{Indent2}RPM: {DebugReportFormatHelper.FormatVelocityRotational_rpm(fo.PerformanceDataAtOperatingAirSingleFan.RPM)}");

        // The same four lines repeated at standard air density, built the same way and reusing the
        // cfm and bhp string variables.
        report.AppendLine($"{Indent1}Operating Point (at standard air density):");
        cfmOperatingPoint = $"CFM: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(fo.OperatingPointStandardAir.Airflow_cfm)}";

        if (fo.Quantity > 1)
        {
            cfmOperatingPoint = $"CFM: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(fo.OperatingPointStandardAir.Airflow_cfm)} ({DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(fo.OperatingPointStandardAirSingleFan.Airflow_cfm)} ea.)";
        }

        report.AppendLine($"{Indent2}{cfmOperatingPoint}");
        report.AppendLine($"{Indent2}SP [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(fo.OperatingPointStandardAir.StaticPressure_inwg)}");

        bhpOperatingPoint = $"BHP: {DebugReportFormatHelper.FormatPower_hp(fo.OperatingPointStandardAir.Power_bhp)}";

        if (fo.Quantity > 1)
        {
            bhpOperatingPoint = $"BHP: {DebugReportFormatHelper.FormatPower_hp(fo.OperatingPointStandardAir.Power_bhp)} ({DebugReportFormatHelper.FormatPower_hp(fo.OperatingPointStandardAirSingleFan.Power_bhp)} ea.)";
        }

        report.AppendLine($"{Indent2}{bhpOperatingPoint}");
        report.AppendLine($"{Indent2}RPM: {DebugReportFormatHelper.FormatVelocityRotational_rpm(fo.PerformanceDataAtStandardAirSingleFan.RPM)}");

        report.AppendLine($"{Indent1}Motor:");
        report.AppendLine($"{Indent2}RPM (operating / nominal): {DebugReportFormatHelper.FormatVelocityRotational_rpm(fan.Motor.RPM_operating)} / {DebugReportFormatHelper.FormatVelocityRotational_rpm(fan.Motor.RPM_nominal)}");
        report.AppendLine($"{Indent2}HP (available / nominal): {DebugReportFormatHelper.FormatPower_hp(fan.Motor.HP_available)} / {DebugReportFormatHelper.FormatPower_hp(fan.Motor.HP_nominal)}");

        // The selected FEI and its standard. GetFeiStandardText throws for an unknown standard, so
        // this line can fail the report.
        report.AppendLine($"{Indent1}FEI: {DebugReportFormatHelper.FormatEfficiency_fraction(fan.FanEnergyIndex)}");
        report.AppendLine($"{Indent1}AMCA Standard: {GetFeiStandardText(fan.FanEnergyIndexCalculationStandard)}");

        // The detailed breakdown is printed only when both standard calculations exist, so that
        // the two are shown side by side. If only one is present, just the summary lines above
        // appear.
        if (fan.FanEnergyIndexCalculation_AMCA208 is not null &&
            fan.FanEnergyIndexCalculation_AMCA214 is not null)
        {
            report.AppendLine(string.Empty);
            report.Append(GetFeiText(fan.FanEnergyIndexCalculation_AMCA208));
            report.AppendLine(string.Empty);
            report.Append(GetFeiText(fan.FanEnergyIndexCalculation_AMCA214));
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Heater module block (non-direct-fire). It shows the model, input and output capacity in MBH,
    /// the air-side pressure drop and the temperature rise.
    /// </summary>
    private static StringBuilder GetTextModuleHeaterOutput(ModuleHeaterOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        var heater = module.Heater;

        report.Append(SeparatorMiddle);

        report.AppendLine($"{Indent1}Heater: {heater.Model}");
        // Both capacities are requested from the heater in MBH through Units.MBH and passed to the
        // MBH formatter, so no conversion happens here.
        report.AppendLine($"{Indent1}Capacity (input / output) [MBH]: {DebugReportFormatHelper.FormatPower_MBH(heater.GetInputCapacity(Units.MBH))} / {DebugReportFormatHelper.FormatPower_MBH(heater.GetOutputCapacity(Units.MBH))}");
        report.AppendLine($"{Indent1}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(heater.PressureDropAirSide)}");
        report.AppendLine($"{Indent1}Temperature Rise [d°F]: {DebugReportFormatHelper.FormatTemperature_F(heater.TemperatureRise_dF)}");

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Direct-fire heater block. It adds the maximum temperature rise, the burner profile size and
    /// area, the burner length and the turndown to the general heater lines.
    /// </summary>
    private static StringBuilder GetTextModuleHeaterDirectFireOutput(ModuleHeaterOutputDirectFire module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        var heater = module.Heater;

        report.AppendLine($"{Indent1}Heater: {heater.Model}");
        report.AppendLine($"{Indent1}Capacity (input / output) [MBH]: {DebugReportFormatHelper.FormatPower_MBH(heater.GetInputCapacity(Units.MBH))} / {DebugReportFormatHelper.FormatPower_MBH(heater.GetOutputCapacity(Units.MBH))}");
        report.AppendLine($"{Indent1}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(heater.PressureDropAirSide)}");

        report.AppendLine($"{Indent1}Max Temperature Rise [d°F]: {DebugReportFormatHelper.FormatTemperature_F(heater.TemperatureRiseMaximum_dF)}");
        report.AppendLine($"{Indent1}Temperature Rise [d°F]: {DebugReportFormatHelper.FormatTemperature_F(heater.TemperatureRise_dF)}");
        report.AppendLine($"{Indent1}Profile Dimensions (H x W) [in]: {DebugReportFormatHelper.FormatLength_in(heater.BurnerProfileHeight_in)} x {DebugReportFormatHelper.FormatLength_in(heater.BurnerProfileWidth_in)}");
        report.AppendLine($"{Indent1}Profile Area [in²]: {DebugReportFormatHelper.FormatArea_in2(heater.BurnerProfileArea_in2)}");
        report.AppendLine($"{Indent1}Burner Length [ft]: {DebugReportFormatHelper.FormatLength_ft(heater.BurnerLength_ft)}");
        report.AppendLine($"{Indent1}Burner Turndown: {heater.MaxTurndown}");

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Energy recovery module. Optional bypass streams and filter banks for each side come first,
    /// each closed by its own middle separator, then the exchanger's inputs, outputs, effectiveness
    /// and notes.
    /// </summary>
    private static StringBuilder GetTextModuleEnergyRecoveryOutput(ModuleEnergyRecoveryOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        // A bypass stream is shown only when it exists and carries positive standard flow; a
        // zero-flow bypass object is treated the same as no bypass.
        if (module.BypassAirStreamSide1 is not null && module.BypassAirStreamSide1.StandardVolumetricFlowRate > 0.0)
        {
            report.AppendLine($"{Indent1}Outside Air Bypass:");
            report.Append(GetTextAirStreamPoint(Indent2, module.BypassAirStreamSide1));
            report.Append(SeparatorMiddle);
        }

        if (module.OutsideAirFilterBank is not null)
        {
            report.AppendLine($"{Indent1}Outside Air Filter Bank:");
            report.Append(GetTextFilterBankOutput(module.OutsideAirFilterBank));
            report.Append(SeparatorMiddle);
        }

        if (module.BypassAirStreamSide2 is not null && module.BypassAirStreamSide2.StandardVolumetricFlowRate > 0.0)
        {
            report.AppendLine($"{Indent1}Exhaust Air Bypass:");
            report.Append(GetTextAirStreamPoint(Indent2, module.BypassAirStreamSide2));
            report.Append(SeparatorMiddle);
        }

        if (module.ExhaustAirFilterBank is not null)
        {
            report.AppendLine($"{Indent1}Exhaust Air Filter Bank:");
            report.Append(GetTextFilterBankOutput(module.ExhaustAirFilterBank));
            report.Append(SeparatorMiddle);
        }

        // erv holds both airstreams. In the labels below, airstream 1 runs from outside air to
        // supply air and airstream 2 runs from return air to exhaust air.
        var erv = module.EnergyRecovery;

        report.AppendLine($@"{Indent1}Energy Recovery Ventilator:");
        report.AppendLine($"{Indent2}Model: {erv.Model} x {erv.Quantity} ({erv.ExchangerType})");
        report.AppendLine($"{Indent2}Recovery Type: {erv.HeatTransferType}");
        // The purge angle uses the "f0" format, which rounds to whole degrees; for example 2.6
        // prints as 3°.
        report.AppendLine($"{Indent2}Purge: {erv.PurgeAngle_degree:f0}°");
        report.AppendLine($"{Indent2}Software Version: {erv.SoftwareVersion}");

        // The INPUT section shows entering conditions and plenum static pressure for both streams.
        // The static pressures are the entering streams' RelativePressure values.
        report.AppendLine();
        report.AppendLine($@"{Indent2}INPUT:");
        report.AppendLine($@"{Indent3}Airstream 1 Entering (O/A):");
        report.AppendLine($"{Indent4}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream1Entering.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream1Entering.WetBulb)}");
        report.AppendLine($"{Indent4}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(erv.AirStream1Entering.StandardVolumetricFlowRate)}");
        report.AppendLine($@"{Indent3}Airstream 2 Entering (R/A):");
        report.AppendLine($"{Indent4}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream2Entering.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream2Entering.WetBulb)}");
        report.AppendLine($"{Indent4}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(erv.AirStream2Entering.StandardVolumetricFlowRate)}");
        report.AppendLine($"{Indent3}Supply Side Static Pressure (O/A Plenum) [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(erv.AirStream1Entering.RelativePressure)}");
        report.AppendLine($"{Indent3}Exhaust Side Static Pressure (R/A Plenum) [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(erv.AirStream2Entering.RelativePressure)}");

        report.AppendLine();
        report.AppendLine($@"{Indent2}OUTPUT:");
        report.AppendLine($@"{Indent3}Airstream 1 Leaving (S/A):");
        report.AppendLine($"{Indent4}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream1Leaving.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream1Leaving.WetBulb)}");
        report.AppendLine($"{Indent4}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(erv.AirStream1Leaving.StandardVolumetricFlowRate)}");
        report.AppendLine($@"{Indent3}Airstream 2 Leaving (E/A):");
        report.AppendLine($"{Indent4}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream2Leaving.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(erv.AirStream2Leaving.WetBulb)}");
        report.AppendLine($"{Indent4}Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(erv.AirStream2Leaving.StandardVolumetricFlowRate)}");
        report.AppendLine($"{Indent3}Capacities:");
        report.AppendLine($"{Indent4}Total [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(erv.CapacityTotal_btuHOUR)}");
        report.AppendLine($"{Indent4}Sensible [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(erv.CapacitySensible_btuHOUR)}");
        report.AppendLine($"{Indent4}Latent [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(erv.CapacityLatent_btuHOUR)}");
        // Effectiveness, EATR and OACF are fractions and go through the fraction formatter, not
        // the percent formatter.
        report.AppendLine($"{Indent3}Effectiveness:");
        report.AppendLine($"{Indent4}Total [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(erv.EffectivenessTotal)}");
        report.AppendLine($"{Indent4}Sensible [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(erv.EffectivenessSensible)}");
        report.AppendLine($"{Indent4}Latent [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(erv.EffectivenessLatent)}");
        report.AppendLine($"{Indent3}EATR [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(erv.EATR)}");
        report.AppendLine($"{Indent3}OACF [-]: {DebugReportFormatHelper.FormatEfficiency_fraction(erv.OACF)}");

        report.AppendLine();
        // Net airflow and air-side pressure drop for each stream path, each labelled with its
        // entering and leaving ends.
        report.AppendLine($@"{Indent2}Airstream 1 (O/A -> S/A):");
        report.AppendLine($"{Indent3}Net Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(erv.NetSupplyAirflow_SCFM)}");
        report.AppendLine($"{Indent3}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(erv.PressureDropAirSide1)}");
        report.AppendLine($@"{Indent2}Airstream 2 (R/A -> E/A):");
        report.AppendLine($"{Indent3}Net Airflow [SCFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(erv.NetSupplyAirflow_SCFM)}");
        report.AppendLine($"{Indent3}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(erv.PressureDropAirSide2)}");

        report.AppendLine();
        // Free text passed through from the exchanger output, printed as is.
        report.AppendLine($@"{Indent2}Design Consideration Text: {erv.DesignConsiderationText}");
        report.AppendLine($@"{Indent2}AHRI Certification: {erv.CertificationNote_AHRI1060}");
        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Mixing damper module. It writes the outside-air damper and cabinet opening, a blank line,
    /// then the recirculated-air damper and cabinet opening. Each of the four parts is optional.
    /// </summary>
    private static StringBuilder GetTextModuleDamperMixingOutput(ModuleDamperMixingOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        // Blade size, blade count, face velocity and pressure drop for the outside-air damper,
        // printed only when the damper exists.
        var someDamperOutsideAir = module.DamperOutsideAir;

        if (someDamperOutsideAir is not null)
        {
            report.AppendLine($@"{Indent1}Outside Air Damper:");
            report.AppendLine($"{Indent2}Size (L x W x T) [in]: {DebugReportFormatHelper.FormatLength_in(someDamperOutsideAir.BladeLength_in)} x {DebugReportFormatHelper.FormatLength_in(someDamperOutsideAir.BladeWidth_in)} x {DebugReportFormatHelper.FormatLength_in(someDamperOutsideAir.BladeThickness_in)}");
            report.AppendLine($"{Indent2}Quantity: {someDamperOutsideAir.BladeQuantity}");
            report.AppendLine($"{Indent2}Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(someDamperOutsideAir.AirVelocity_fpm)}");
            report.AppendLine($"{Indent2}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(someDamperOutsideAir.PressureDropAirSide_inwg)}");
        }

        if (module.CabinetOutsideAir is not null)
        {
            report.AppendLine($@"{Indent1}Outside Air:");
            report.Append(GetTextCabinetPressureDrops(Indent2, Indent3, module.CabinetOutsideAir));
        }

        // This blank line is always written, so the two sides stay apart even when one of them is
        // absent.
        report.AppendLine();

        if (module.DamperRecirculatedAir is not null)
        {
            report.AppendLine($@"{Indent1}Recirculated Air Damper:");
            report.AppendLine($"{Indent2}Size (L x W x T) [in]: {DebugReportFormatHelper.FormatLength_in(module.DamperRecirculatedAir.BladeLength_in)} x {DebugReportFormatHelper.FormatLength_in(module.DamperRecirculatedAir.BladeWidth_in)} x {DebugReportFormatHelper.FormatLength_in(module.DamperRecirculatedAir.BladeThickness_in)}");
            report.AppendLine($"{Indent2}Quantity: {module.DamperRecirculatedAir.BladeQuantity}");
            report.AppendLine($"{Indent2}Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(module.DamperRecirculatedAir.AirVelocity_fpm)}");
            report.AppendLine($"{Indent2}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(module.DamperRecirculatedAir.PressureDropAirSide_inwg)}");
        }

        if (module.CabinetRecirculatedAir is not null)
        {
            report.AppendLine($@"{Indent1}Recirculated Air:");
            report.Append(GetTextCabinetPressureDrops(Indent2, Indent3, module.CabinetRecirculatedAir));
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Diverting air module. It shows how the incoming mass flow splits into primary and secondary
    /// leaving streams, as fractions and as SCFM/ACFM flows.
    /// </summary>
    private static StringBuilder GetTextModuleDivertingAirOutput(ModuleDivertingAirOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        var divert = module.DivertingAirOutput;

        // Only heat recovery wheel and glycol coil modules also show the secondary fraction as a
        // bypass percentage. For example, a secondary fraction of 0.25 prints as 25.
        if (module.Type is ModuleTypeEnum.HeatRecoveryWheel or
                           ModuleTypeEnum.HeatRecoveryCoilGlycol)
        {
            report.AppendLine($"{Indent1}Bypass [%]: {DebugReportFormatHelper.FormatValue_percent(divert.DesiredLeavingSecondaryMassFlowFraction * 100.0)}");
            report.AppendLine();
        }

        // The two desired mass fractions are printed as raw fractions; the percentage above is the
        // secondary one times 100.
        report.AppendLine($"{Indent1}Primary Air Stream Mass Fraction: {DebugReportFormatHelper.FormatValue_fraction(divert.DesiredLeavingPrimaryMassFlowFraction)}");
        report.AppendLine($"{Indent1}Secondary Air Stream Mass Fraction: {DebugReportFormatHelper.FormatValue_fraction(divert.DesiredLeavingSecondaryMassFlowFraction)}");

        report.AppendLine();

        // Each flow is shown as standard and actual CFM side by side, so the effect of density is
        // visible.
        report.AppendLine($"{Indent1}Incoming Airflow [SCFM / ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(divert.IncomingAirflow_SCFM)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(divert.IncomingAirflow_ACFM)}");
        report.AppendLine($"{Indent1}Primary Leaving Airflow [SCFM / ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(divert.PrimaryLeavingAirflow_SCFM)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(divert.PrimaryLeavingAirflow_ACFM)}");
        report.AppendLine($"{Indent1}Secondary Leaving Airflow [SCFM / ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(divert.SecondaryLeavingAirflow_SCFM)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(divert.SecondaryLeavingAirflow_ACFM)}");

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Mixing air module. It has no body, so its block is the connections around a single middle
    /// separator.
    /// </summary>
    private static StringBuilder GetTextModuleMixingAirOutput(ModuleMixingAirOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Opening module. It writes optional cabinet details and optional damper details. Without
    /// either, only the connections and separators appear.
    /// </summary>
    private static StringBuilder GetTextModuleOpeningOutput(ModuleOpeningOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        if (module.CabinetDetails is not null)
        {
            report.AppendLine($@"{Indent1}Recirculated Air:");
            report.Append(GetTextCabinetPressureDrops(Indent2, Indent3, module.CabinetDetails));
        }

        var opening = module.Damper;

        // Damper lines cover pressure drop, actual airflow, blade dimensions, free area and
        // velocity for the opening's damper.
        if (opening is not null)
        {
            report.AppendLine($@"{Indent1}Damper:");
            report.AppendLine($"{Indent2}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(opening.PressureDropAirSide_inwg)}");
            report.AppendLine($"{Indent2}Airflow [ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(opening.Airflow_cfm)}");
            report.AppendLine($"{Indent2}Dimensions (L x W x T) [in]: ({DebugReportFormatHelper.FormatLength_in(opening.BladeLength_in)} x {DebugReportFormatHelper.FormatLength_in(opening.BladeWidth_in)} x {DebugReportFormatHelper.FormatLength_in(opening.BladeThickness_in)}");
            report.AppendLine($"{Indent2}Face Area [ft²]: {DebugReportFormatHelper.FormatArea_ft2(opening.FreeArea_ft2)}");
            report.AppendLine($"{Indent2}Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(opening.AirVelocity_fpm)}");
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Air-cooled condensing unit block. It has no connection lists; the body lists each balance
    /// iteration's condenser bank results, each followed by its refrigeration package tables.
    /// </summary>
    private static StringBuilder GetTextModuleCondensingUnitAirCooledOutput(ModuleCondensingUnitAirCooledOutput module)
    {
        var report = new StringBuilder();

        WriteModuleHeader(report, module);
        report.Append(SeparatorMiddle);

        // A null iteration list leaves the body empty between the two separators instead of
        // throwing.
        if (module.CondensingUnit.IterationOutput is not null)
        {
            foreach (var iteration in module.CondensingUnit.IterationOutput)
            {
                report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));

                report.Append(GetTextRefrigerationPackage(iteration));
            }
        }

        report.Append(SeparatorMiddle);

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Air-to-air refrigeration module. It writes the connections and outside air, coil and circuit
    /// refrigerant volumes, cabinet heat gains and losses, then each package iteration and the
    /// optional reheat.
    /// </summary>
    internal static StringBuilder GetTextModuleAirToAirRefrigerationOutput(ModuleAirToAirRefrigerationOutput module)
    {
        var report = new StringBuilder(16384);

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        // GetTextPsychrometricPoint returns a line without a newline; the SeparatorMiddle appended
        // next starts with a line break and ends it.
        report.AppendLine();
        report.AppendLine($@"{Indent1}Outside Air:");
        report.Append(GetTextPsychrometricPoint(module.OutsideAir));

        report.Append(SeparatorMiddle);

        // NaN marks a volume that is not available, so the line is left out. The quantity is
        // printed in front of the volume of one coil.
        if (!double.IsNaN(module.VolumePerIndoorCoil_in3))
        {
            report.AppendLine($"{Indent1}Indoor Coil Volume (total) [in³]: {module.IndoorCoilQuantity} @ {DebugReportFormatHelper.FormatVolume_in3(module.VolumePerIndoorCoil_in3)}");
        }

        if (!double.IsNaN(module.VolumePerReheatCoil_in3) &&
            module.IndoorCoilQuantity > 0)
        {
            report.AppendLine($"{Indent1}Reheat Coil Volume (total) [in³]: {module.ReheatCoilQuantity} @ {DebugReportFormatHelper.FormatVolume_in3(module.VolumePerReheatCoil_in3)}");
        }

        // One line per refrigeration circuit with its system id and volume. An empty list adds
        // nothing.
        foreach (var v in module.VolumesPerCircuit_in3)
        {
            report.AppendLine($"{Indent1}Circuit {v.SystemId} Volume [in³]: {DebugReportFormatHelper.FormatVolume_in3(v.Volume_in3)}");
        }

        // The blank line is added only if at least one coil volume line could have been written,
        // so no stray blank line appears when both volumes are NaN.
        if (!double.IsNaN(module.VolumePerIndoorCoil_in3) ||
            !double.IsNaN(module.VolumePerReheatCoil_in3))
        {
            report.AppendLine();
        }

        // Cabinet heat gain and loss before and after the coil, plus the ambient-adjusted heat
        // pump capacity, all in BTU/h.
        report.AppendLine($"{Indent1}Cabinet Heat Gain Pre-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatGainBeforeCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Cabinet Heat Gain Post-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatGainAfterCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Cabinet Heat Loss Pre-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatLossBeforeCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Cabinet Heat Loss Post-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatLossAfterCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Ambient Adjusted HP Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.HeatPumpAmbientAdjustedCapacity_btuHOUR)}");

        report.AppendLine();

        // Each iteration writes its condenser bank results and then either the mass-flow balance
        // tables or the standard balance tables. A null iteration list also skips the reheat
        // section.
        if (module.RefrigerationPackage.RefrigerationPackageIterations is not null)
        {
            foreach (var iteration in module.RefrigerationPackage.RefrigerationPackageIterations)
            {
                report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));

                // IsMassFlowBalance chooses the 20-column mass-flow table layout; otherwise the
                // 12-column balance layout is used.
                if (module.RefrigerationPackage.IsMassFlowBalance)
                {
                    report.Append(GetTextRefrigerationMassFlowBalancePackage(iteration));
                }
                else
                {
                    report.Append(GetTextRefrigerationPackage(iteration));
                }
            }
            
            // Reheat is written once, after all iterations, and only when the package has reheat
            // output.
            var reheat = module.RefrigerationPackage.Reheat;

            if (reheat is not null)
            {
                report.Append(GetTextReheatOutput(reheat));
            }
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Air-to-water refrigeration module. It writes the cabinet heat lines, each package iteration
    /// with its condenser bank results and balance tables, the optional reheat, then the piping
    /// package with its series and parallel components.
    /// </summary>
    private static StringBuilder GetTextModuleAirToWaterRefrigerationOutput(ModuleAirToWaterRefrigerationOutput module)
    {
        var report = new StringBuilder(16384);

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        report.AppendLine($"{Indent1}Cabinet Heat Gain Pre-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatGainBeforeCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Cabinet Heat Gain Post-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatGainAfterCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Cabinet Heat Loss Pre-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatLossBeforeCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Cabinet Heat Loss Post-coil [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.CabinetHeatLossAfterCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Ambient Adjusted HP Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(module.HeatPumpAmbientAdjustedCapacity_btuH)}");

        report.AppendLine();

        if (module.RefrigerationPackage.RefrigerationPackageIterations is not null)
        {
            foreach (var iteration in module.RefrigerationPackage.RefrigerationPackageIterations)
            {
                report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));

                // Air-to-water iterations always use the 12-column balance layout through
                // GetTextRefrigerationBalanceIterationOutputList; there is no mass-flow variant
                // here.
                report.Append(GetTextRefrigerationBalanceIterationOutputList(iteration));
            }
            
            var reheat = module.RefrigerationPackage.Reheat;

            if (reheat is not null)
            {
                report.Append(GetTextReheatOutput(reheat));
            }
        }

        report.Append(SeparatorMiddle);

        report.AppendLine();
        // The piping package section follows its own separator. A null package prints "No piping
        // found" instead of the details.
        report.AppendLine($@"{Indent1}Piping Package:");

        var package = module.PipingPackage;

        if (package is null)
        {
            report.AppendLine($@"{Indent1}No piping found");
            report.AppendLine();
        }
        else
        {
            report.AppendLine($@"{Indent1}Connection size [in]: {DebugReportFormatHelper.FormatLength_in(package.ConnectionSize_in)}");
            report.AppendLine($@"{Indent1}Total Flow Rate [gpm]: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(package.FluidEntering.VolumetricFlow_gpm)}");
            report.AppendLine($@"{Indent1}Pressure Drop [psi]: {DebugReportFormatHelper.FormatPressure_psi(package.PressureDrop_psi)} ({DebugReportFormatHelper.FormatPressure_ft(package.PressureDrop_ft)} ft)");
            report.AppendLine();

            // Series components are listed only when there is at least one. Each gets name,
            // quantity, flow and pressure drop in psi and in feet.
            if (package.Components_Series.Count > 0)
            {
                report.AppendLine($@"{Indent1}Series loop components:");

                foreach (var serie in package.Components_Series)
                {
                    report.AppendLine($@"{Indent2}Component: {serie.Name}");
                    report.AppendLine($@"{Indent2}Quantity: {serie.Quantity}");
                    report.AppendLine($@"{Indent2}Flow Rate [gpm]: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(serie.FlowRate_gpm)}");
                    report.AppendLine($@"{Indent2}Pressure Drop [psi]: {DebugReportFormatHelper.FormatPressure_psi(serie.PressureDrop_psi)} ({DebugReportFormatHelper.FormatPressure_ft(serie.PressureDrop_ft)} ft)");
                    report.AppendLine();
                }
            }

            // Parallel components use the same four lines as the series list and are left out the
            // same way when the list is empty.
            if (package.Components_Parallel.Count > 0)
            {
                report.AppendLine($@"{Indent1}Parallel loop components:");

                foreach (var parallel in package.Components_Parallel)
                {
                    report.AppendLine($@"{Indent2}Component: {parallel.Name}");
                    report.AppendLine($@"{Indent2}Quantity: {parallel.Quantity}");
                    report.AppendLine($@"{Indent2}Flow Rate [gpm]: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(parallel.FlowRate_gpm)}");
                    report.AppendLine($@"{Indent2}Pressure Drop [psi]: {DebugReportFormatHelper.FormatPressure_psi(parallel.PressureDrop_psi)} ({DebugReportFormatHelper.FormatPressure_ft(parallel.PressureDrop_ft)} ft)");
                    report.AppendLine();
                }
            }
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Formats DX reheat output: the model and coils, entering and leaving air, the areas, capacity
    /// and pressure drop, the minimum-free-flow values, and two footnotes marked * and ‡ that
    /// explain the lines carrying those marks.
    /// </summary>
    private static StringBuilder GetTextReheatOutput(DxReheatOutput reheat)
    {
        var report = new StringBuilder(1028);

        report.AppendLine($@"Reheat:");
        report.AppendLine($"{Indent1}Model: {reheat.Model}");
        report.AppendLine($"{Indent1}Coil: {reheat.CoilModel} x {reheat.CoilQuantity}");
        report.AppendLine($@"{Indent1}Entering Air:");
        report.Append(GetTextAirStreamPoint(Indent2, reheat.AirStreamEntering));
        report.AppendLine($@"{Indent1}Leaving Air:");
        report.Append(GetTextAirStreamPoint(Indent2, reheat.AirStreamLeaving));
        report.AppendLine();
        report.AppendLine($"{Indent1}Air Tunnel Area [ft²]: {DebugReportFormatHelper.FormatArea_ft2(reheat.AirTunnelArea_ft2)}");
        report.AppendLine($"{Indent1}Coil Face Area [ft²]: {DebugReportFormatHelper.FormatArea_ft2(reheat.FaceAreaCoil_ft2)}");
        report.AppendLine();
        report.AppendLine($"{Indent1}Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(reheat.CapacityTotal_btuHOUR)}");
        // Lines marked * belong to the first footnote below; the Y/N line shows whether actual
        // coil information was used for the pressure drop.
        report.AppendLine($"{Indent1}Total Face Area* [ft²]: {DebugReportFormatHelper.FormatArea_ft2(reheat.FaceArea_ft2)}");
        report.AppendLine($"{Indent1}Air Velocity* [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(reheat.FaceVelocity_ftMIN)}");
        report.AppendLine($"{Indent1}Pressure Drop* [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(reheat.PressureDropAirSide_inwg)}");
        report.AppendLine();
        report.AppendLine($"{Indent1}Use actual coil information for pressure drop* [Y/N]: {(reheat.UseActualCoilInformationForPressureDrop ? "Y" : "N")}");
        // Lines marked ‡ use the minimum free flow area and belong to the second footnote.
        report.AppendLine($"{Indent1}Face Area (minimum free flow‡) [ft²]: {DebugReportFormatHelper.FormatArea_ft2(reheat.FaceAreaMinimumFreeFlow_ft2)}");
        report.AppendLine($"{Indent1}Air Velocity (minimum free flow‡) [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(reheat.FaceVelocityMinimumFreeFlow_ftMIN)}");
        report.AppendLine($"{Indent1}Pressure Drop (minimum free flow‡) [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(reheat.PressureDropAirSideMinimumFreeFlow_inwg)}");
        report.AppendLine();
        // The footnote text is fixed and is written in every reheat section, whichever pressure
        // drop method was used.
        report.AppendLine($"{Indent1}* If the legacy air-side pressure drop is used, it is calculated using a naive face area");
        report.AppendLine($"{Indent1}  calculation (face height x face width x coil quantity [assuming no blank-offs and all air");
        report.AppendLine($"{Indent1}  flows through the coil(s)]) and the pressure drop is calculated using a Heatflow-based");
        report.AppendLine($"{Indent1}  correlation with an assumed 1R14F fin-and-tube coil construction regardless of the actual");
        report.AppendLine($"{Indent1}  coil in-use.");
        report.AppendLine();
        report.AppendLine($"{Indent1}‡ Minimum free flow area is the face area adjusted for obstructions; prior to the face");
        report.AppendLine($"{Indent1}  velocity calculation, the obstructed area is subtracted from the face (or air tunnel)");
        report.AppendLine($"{Indent1}  area. In both fin-and-tube and microchannel construction, the fin edges and tubes reduce");
        report.AppendLine($"{Indent1}  the actual area used for the face velocity calculations. When accounted for, these");
        report.AppendLine($"{Indent1}  obstructions reduce the area and increases the air velocity. The difference between the face");
        report.AppendLine($"{Indent1}  area and minimum free flow area is small but measurable.");

        return report;
    }

    /// <summary>
    /// Steam coil module. It shows model, quantity, total, sensible and latent capacity, then the
    /// steam saturation temperature and inlet pressure, and the air-side pressure drop.
    /// </summary>
    private static StringBuilder GetTextModuleSteamOutput(ModuleSteamOutput module)
    {
        var report = new StringBuilder(4096);

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        var hx = module.CoilSteam;

        report.AppendLine($"{Indent1}Model: {hx.CoilModel}");
        report.AppendLine($"{Indent1}Quantity: {hx.CoilQuantity}");

        report.AppendLine($@"{Indent1}Capacities:");
        report.AppendLine($"{Indent2}Total [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityTotalIndoorCoil_btuHOUR)}");
        report.AppendLine($"{Indent2}Sensible [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacitySensibleIndoorCoil_btuHOUR)}");
        report.AppendLine($"{Indent2}Latent [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityLatentIndoorCoil_btuHOUR)}");
        // Both steam values are read from the entering water state; leaving steam is not shown.
        report.AppendLine($"{Indent1}Saturation Temperature [°F]: {DebugReportFormatHelper.FormatTemperature_F(hx.WaterEntering.SaturationTemperature_F)}");
        report.AppendLine($"{Indent1}Inlet Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(hx.WaterEntering.Pressure_psia)}");
        report.AppendLine($"{Indent1}Pressure Drop Air Side [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(hx.PressureDropAirSide_inwg)}");

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Water coil module. It shows the same capacity lines as the steam coil, plus entering and
    /// leaving fluid temperatures and air-side and fluid-side pressure drops.
    /// </summary>
    private static StringBuilder GetTextModuleWaterCoilOutput(ModuleWaterCoilOutput module)
    {
        var report = new StringBuilder(4096);

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        var hx = module.CoilWater;

        report.AppendLine($"{Indent1}Model: {hx.CoilModel}");
        report.AppendLine($"{Indent1}Quantity: {hx.CoilQuantity}");

        report.AppendLine($@"{Indent1}Capacities:");
        report.AppendLine($"{Indent2}Total [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityTotalIndoorCoil_btuHOUR)}");
        report.AppendLine($"{Indent2}Sensible [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacitySensibleIndoorCoil_btuHOUR)}");
        report.AppendLine($"{Indent2}Latent [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityLatentIndoorCoil_btuHOUR)}");
        report.AppendLine($"{Indent1}Fluid Temperature (Entering / Leaving) [°F]: {DebugReportFormatHelper.FormatTemperature_F(hx.WaterEntering.Temperature_F)} / {DebugReportFormatHelper.FormatTemperature_F(hx.WaterLeaving.Temperature_F)}");
        report.AppendLine($"{Indent1}Pressure Drop Air Side [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(hx.PressureDropAirSide_inwg)}");
        report.AppendLine($"{Indent1}Pressure Drop Fluid Side [ft]: {DebugReportFormatHelper.FormatPressure_ft(hx.PressureDropWaterSide_ft)}");

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Refrigerant coil module. The indoor coil is always formatted; the reheat coil follows after
    /// an extra separator only when present.
    /// </summary>
    private static StringBuilder GetTextModuleRefrigerantCoilOutput(ModuleRefrigerantCoilOutput module)
    {
        var report = new StringBuilder(8192);

        WriteModuleHeader(report, module);

        report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));

        report.Append(SeparatorMiddle);

        report.AppendLine($"{Indent1}Indoor Coil");
        // The empty header makes GetTextHeatExchangerAirToRefrigerantOutput start with two blank
        // lines below the "Indoor Coil" label. A null IndoorCoil writes nothing after the label.
        report.Append(GetTextHeatExchangerAirToRefrigerantOutput(module.IndoorCoil, string.Empty));

        if (module.ReheatCoil is not null)
        {
            report.Append(SeparatorMiddle);
            report.AppendLine($"{Indent1}Reheat Coil");
            report.Append(GetTextHeatExchangerAirToRefrigerantOutput(module.ReheatCoil, string.Empty));
        }

        report.Append(SeparatorMiddle);

        report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));

        WriteModuleFooter(report);

        return report;
    }

    /// <summary>
    /// Common module header: dash separator, module name and type, an optional feature string line,
    /// then the top body separator.
    /// </summary>
    private static void WriteModuleHeader(StringBuilder report, ModuleOutput module)
    {
        report.AppendLine(Separator);
        report.AppendLine($"Module Name: {module.ModuleName}");
        report.AppendLine($"Module Type: {module.Type}");

        // The FS line is left out for modules whose feature string is null or empty.
        if (!string.IsNullOrEmpty(module.FeatureString))
        {
            report.AppendLine($"FS: {module.FeatureString}");
        }

        report.AppendLine(SeparatorTop);
    }

    /// <summary>
    /// Closes a module block with the bottom separator and a blank line so that the next module's
    /// dash line stands apart.
    /// </summary>
    private static void WriteModuleFooter(StringBuilder report)
    {
        report.AppendLine(SeparatorBottom);
        report.AppendLine();
    }

    /// <summary>
    /// Unit totals for the mode. Cooling shows EER and capacities; heating or heat pump table shows
    /// COP and capacities; any of the three modes adds the fan heat and power breakdown. A mode
    /// that is none of these returns an empty builder.
    /// </summary>
    private static StringBuilder GetTextUnitPerformanceModeOutput(UnitPerformanceModeOutput mode)
    {
        var report = new StringBuilder(256);

        // Cooling is tested first, so a mode flagged as both cooling and heating is reported with
        // the cooling lines.
        if (mode.IsCooling)
        {
            report.AppendLine($"EER [BTU/h·W]: {DebugReportFormatHelper.FormatEfficiency_fraction(mode.EnergyEfficiency.EER)}");
            report.AppendLine($"Unit Total Gross Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalGross_btuHR)}");
            report.AppendLine($"Unit Total Net Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalNet_btuHR)}");
        }
        else if (mode is { IsHeating: true } or
                 { IsHeatPumpTable: true })
        {
            // Air-source heat pumps show COP and capacities twice, with defrost and without
            // defrost; other heating units show a single set.
            if (mode.FeatureString.UnitOptions.Has_AirSourceHeatPump)
            {
                report.AppendLine($"COP (defrost) [W/W]: {DebugReportFormatHelper.FormatEfficiency_fraction(mode.EnergyEfficiency.COP)}");
                report.AppendLine($"Unit Total Gross Capacity (defrost) [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalGross_btuHR)}");
                report.AppendLine($"Unit Total Net Capacity (defrost) [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalNet_btuHR)}");
                report.AppendLine($"COP (no defrost) [W/W]: {DebugReportFormatHelper.FormatEfficiency_fraction(mode.EnergyEfficiency.COPNoDefost)}");
                report.AppendLine($"Unit Total Gross Capacity (no defrost) [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalGrossNoDefrost_btuHR)}");
                report.AppendLine($"Unit Total Net Capacity (no defrost) [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalNetNoDefrost_btuHR)}");
            }
            else
            {
                report.AppendLine($"COP [W/W]: {DebugReportFormatHelper.FormatEfficiency_fraction(mode.EnergyEfficiency.COP)}");
                report.AppendLine($"Unit Total Gross Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalGross_btuHR)}");
                report.AppendLine($"Unit Total Net Capacity [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.CapacityUnitTotalNet_btuHR)}");
            }
        }

        // The power breakdown is shared by all three mode kinds, so it sits outside the
        // cooling/heating branch.
        if (mode.IsCooling || 
            mode.IsHeating ||
            mode.IsHeatPumpTable)
        {
            report.AppendLine($"Supply Fan Heat [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(mode.EnergyEfficiency.SupplyFanHeat_btuHOUR)}");
            report.AppendLine($"Power Input [W]: {DebugReportFormatHelper.FormatPower_W(mode.EnergyEfficiency.PowerInput_W)}");

            report.AppendLine();
            report.AppendLine($"{Indent1}Compressor Power [W]: {DebugReportFormatHelper.FormatPower_W(mode.EnergyEfficiency.PowerCompressor_W)}");
            report.AppendLine($"{Indent1}Condenser Power [W]: {DebugReportFormatHelper.FormatPower_W(mode.EnergyEfficiency.PowerCondenser_W)}");
            report.AppendLine($"{Indent1}Indoor Fan Power [W]: {DebugReportFormatHelper.FormatPower_W(mode.EnergyEfficiency.PowerIndoorFan_W)}");
            report.AppendLine($"{Indent1}Controls/Misc Power [W]: {DebugReportFormatHelper.FormatPower_W(mode.EnergyEfficiency.PowerControlCircuit_W)}");

            // The pump power penalty line is added only for water-source heat pump units.
            if (mode.FeatureString.UnitOptions.Has_WaterSourceHeatPump)
            {
                report.AppendLine($"{Indent1}Pump Power Penalty (ISO 13256-1) [W]: {DebugReportFormatHelper.FormatPower_W(mode.EnergyEfficiency.PowerPumpPenalty_W)}");
            }
        }

        return report;
    }

    /// <summary>
    /// Lists each condenser bank balance iteration: bank name, outdoor coil airflow and pressure
    /// drop, fan airflow, static pressure and speed, and the convergence percentage. An empty list
    /// returns an empty builder.
    /// </summary>
    private static StringBuilder GetTextCondenserBankAirCooledBalanceIterationOutputList(List<CondenserBankAirCooledBalanceIterationOutput> iterations)
    {
        var report = new StringBuilder(512);

        foreach (var iteration in iterations)
        {
            report.AppendLine($"{Indent1}Condenser Bank Name: {iteration.CondenserBankName}");
            report.AppendLine($@"{Indent1}Outdoor Heat Exchangers:");
            report.AppendLine($"{Indent2}Airflow [ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(iteration.OutdoorHeatExchangersAirflow_cfm)}");
            report.AppendLine($"{Indent2}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(iteration.OutdoorHeatExchangersPressureDrop_inwg)}");
            report.AppendLine($@"{Indent1}Fan:");
            report.AppendLine($"{Indent2}Airflow [ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(iteration.FanAirflow_cfm)}");
            report.AppendLine($"{Indent2}Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(iteration.FanStaticPressure_inwg)}");
            report.AppendLine($"{Indent2}Speed [RPM]: {DebugReportFormatHelper.FormatVelocityRotational_rpm(iteration.FanRPM)}");
            // Convergence is stored as a fraction and shown as a percent; for example 0.98 prints
            // as 98.
            report.AppendLine($@"{Indent1}Convergence Balance [%]: {DebugReportFormatHelper.FormatValue_percent(iteration.CondenserBankConvergenceFraction * 100.0)}");
            report.AppendLine();
        }

        return report;
    }

    /// <summary>
    /// Formats an air-to-refrigerant coil. A null coil yields an empty builder. Model and volumes
    /// are always written; capacities, air states and circuit details only when the coil has
    /// refrigeration circuits.
    /// </summary>
    private static StringBuilder GetTextHeatExchangerAirToRefrigerantOutput(HeatExchangerAirToRefrigerantOutput? hx, string header)
    {
        var report = new StringBuilder(1024);

        if (hx is null)
        {
            return report;
        }

        report.AppendLine(header);
        report.AppendLine();

        report.AppendLine($@"{Indent1}Heat Exchanger Model: {hx.Model}");
        report.AppendLine($@"{Indent1}Coil Volume(s):");
        report.AppendLine($@"{Indent2}Total [in³]: {DebugReportFormatHelper.FormatVolume_in3(hx.VolumePerCoil_in3)}");

        // Circuit volumes are listed under the total, each labelled by its system id.
        foreach (var v in hx.VolumesPerCircuit_in3)
        {
            report.AppendLine($@"{Indent2}{v.SystemId} [in³]: {DebugReportFormatHelper.FormatVolume_in3(v.Volume_in3)}");
        }

        report.AppendLine();

        // A coil without refrigeration circuits stops after the volume block, so capacity and air
        // lines do not appear for a coil with no circuits.
        if (hx.RefrigerationCircuits.Count != 0)
        {
            report.AppendLine($@"{Indent1}Capacities:");
            report.AppendLine($"{Indent2}Total [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityTotal_btuHOUR)}");
            report.AppendLine($"{Indent2}Sensible [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacitySensible_btuHOUR)}");
            report.AppendLine($"{Indent2}Latent [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityLatent_btuHOUR)}");
            report.AppendLine();

            var ae = hx.AirEntering;

            report.AppendLine($@"{Indent1}Entering Air:");
            report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(ae.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(ae.WetBulb)}");
            report.AppendLine($"{Indent2}Airflow [SCFM/ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(ae.StandardVolumetricFlowRate)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(ae.ActualVolumetricFlowRate)}");
            report.AppendLine();

            var al = hx.AirLeaving;

            report.AppendLine($@"{Indent1}Leaving Air:");
            report.AppendLine($"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(al.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(al.WetBulb)}");
            report.AppendLine($"{Indent2}Airflow [SCFM/ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(al.StandardVolumetricFlowRate)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(al.ActualVolumetricFlowRate)}");
            report.AppendLine();

            report.Append(GetTextRefrigerationCircuitOutputList(hx.RefrigerationCircuits));
        }

        return report;
    }

    /// <summary>
    /// Formats a water-to-refrigerant heat exchanger: model, capacities, entering and leaving fluid
    /// state, then the refrigeration circuits. A null exchanger yields an empty builder.
    /// </summary>
    private static StringBuilder GetTextHeatExchangerWaterToRefrigerantOutput(HeatExchangerWaterToRefrigerantOutput? hx, string header)
    {
        var report = new StringBuilder(1024);

        if (hx is null)
        {
            return report;
        }

        report.AppendLine(header);
        report.AppendLine();

        report.AppendLine($@"{Indent1}Heat Exchanger Model: {hx.Model}");
        report.AppendLine($@"{Indent1}Capacities:");
        report.AppendLine($"{Indent2}Total [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityTotal_btuHOUR)}");
        report.AppendLine($"{Indent2}Sensible [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacitySensible_btuHOUR)}");
        report.AppendLine($"{Indent2}Latent [BTU/h]: {DebugReportFormatHelper.FormatPower_btuHOUR(hx.CapacityLatent_btuHOUR)}");
        report.AppendLine();

        report.AppendLine($@"{Indent1}Entering Fluid:");
        report.AppendLine($"{Indent2}Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(hx.FluidEntering.Temperature_F)}");
        report.AppendLine($"{Indent2}Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(hx.FluidEntering.Pressure_psia)}");
        report.AppendLine($"{Indent2}GPM: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(hx.FluidEntering.VolumetricFlow_gpm)}");
        // The fluid type and volumetric concentration are printed after the formatted percentage
        // with a literal % sign.
        report.AppendLine($"{Indent2}{hx.FluidEntering.FluidType} @ {DebugReportFormatHelper.FormatValue_percent(hx.FluidEntering.VolumetricConcentration)}%");
        report.AppendLine();

        report.AppendLine($@"{Indent1}Leaving Fluid:");
        report.AppendLine($"{Indent2}Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(hx.FluidLeaving.Temperature_F)}");
        report.AppendLine($"{Indent2}Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(hx.FluidLeaving.Pressure_psia)}");
        report.AppendLine($"{Indent2}GPM: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(hx.FluidLeaving.VolumetricFlow_gpm)}");
        report.AppendLine($"{Indent2}{hx.FluidEntering.FluidType} @ {DebugReportFormatHelper.FormatValue_percent(hx.FluidEntering.VolumetricConcentration)}%");
        report.AppendLine();

        report.Append(GetTextRefrigerationCircuitOutputList(hx.RefrigerationCircuits));

        return report;
    }

    /// <summary>
    /// Formats a compressor's suction and discharge refrigerant states: mass flow, temperature,
    /// saturation temperature, pressure and quality.
    /// </summary>
    private static StringBuilder GetTextCompressorOutput(CompressorOutput compressor)
    {
        var report = new StringBuilder(256);
        report.AppendLine($@"{Indent1}Compressor Model: {compressor.CompressorModel}");
        report.AppendLine($@"{Indent1}Suction:");
        report.AppendLine($"{Indent2}Mass Flow [lbm/h]: {DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(compressor.EnteringRefrigerant.MassFlow_lbmHOUR)}");
        report.AppendLine($"{Indent2}Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(compressor.EnteringRefrigerant.Temperature_F)}");
        report.AppendLine($"{Indent2}Sat Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(compressor.EnteringRefrigerant.SaturationTemperature_F)}");
        report.AppendLine($"{Indent2}Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(compressor.EnteringRefrigerant.Pressure_psia)}");
        report.AppendLine($"{Indent2}Quality [-]: {DebugReportFormatHelper.FormatValue_fraction(compressor.EnteringRefrigerant.Quality)}");
        report.AppendLine($@"{Indent1}Discharge:");
        report.AppendLine($"{Indent2}Mass Flow [lbm/h]: {DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(compressor.LeavingRefrigerant.MassFlow_lbmHOUR)}");
        report.AppendLine($"{Indent2}Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(compressor.LeavingRefrigerant.Temperature_F)}");
        report.AppendLine($"{Indent2}Sat Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(compressor.LeavingRefrigerant.SaturationTemperature_F)}");
        report.AppendLine($"{Indent2}Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(compressor.LeavingRefrigerant.Pressure_psia)}");
        report.AppendLine($"{Indent2}Quality [-]: {DebugReportFormatHelper.FormatValue_fraction(compressor.LeavingRefrigerant.Quality)}");

        return report;
    }

    /// <summary>
    /// Writes inlet and outlet refrigerant states for each circuit, labelled with its system id and
    /// followed by a blank line. An empty list gives an empty builder.
    /// </summary>
    private static StringBuilder GetTextRefrigerationCircuitOutputList(List<RefrigerationCircuitOutput> circuits)
    {
        var report = new StringBuilder(256);

        foreach (var circuit in circuits)
        {
            report.AppendLine($@"{Indent1}Refrigeration Circuit: {circuit.SystemId}");
            report.AppendLine($@"{Indent1}Inlet:");
            report.AppendLine($"{Indent2}Mass Flow [lbm/h]: {DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(circuit.EnteringRefrigerant.MassFlow_lbmHOUR)}");
            report.AppendLine($"{Indent2}Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(circuit.EnteringRefrigerant.Temperature_F)}");
            report.AppendLine($"{Indent2}Sat Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(circuit.EnteringRefrigerant.SaturationTemperature_F)}");
            report.AppendLine($"{Indent2}Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(circuit.EnteringRefrigerant.Pressure_psia)}");
            report.AppendLine($"{Indent2}Quality [-]: {DebugReportFormatHelper.FormatValue_fraction(circuit.EnteringRefrigerant.Quality)}");
            report.AppendLine($@"{Indent1}Outlet:");
            report.AppendLine($"{Indent2}Mass Flow [lbm/h]: {DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(circuit.LeavingRefrigerant.MassFlow_lbmHOUR)}");
            report.AppendLine($"{Indent2}Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(circuit.LeavingRefrigerant.Temperature_F)}");
            report.AppendLine($"{Indent2}Sat Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(circuit.LeavingRefrigerant.SaturationTemperature_F)}");
            report.AppendLine($"{Indent2}Pressure [psia]: {DebugReportFormatHelper.FormatPressure_psi(circuit.LeavingRefrigerant.Pressure_psia)}");
            report.AppendLine($"{Indent2}Quality [-]: {DebugReportFormatHelper.FormatValue_fraction(circuit.LeavingRefrigerant.Quality)}");
            report.AppendLine();
        }

        return report;
    }

    /// <summary>
    /// Writes a geometry table for air-to-refrigerant coils. An empty list returns an empty
    /// builder. With a single distinct model it writes one row carrying a QTY column; with several
    /// models it writes one row per coil. The header, when requested, comes from the first distinct
    /// coil's geometry.
    /// </summary>
    private static StringBuilder GetHeatExchangerDescriptions(List<HeatExchangerAirToRefrigerantOutput> hxs, bool writeHeader)
    {
        if (hxs.Count == 0)
        {
            return new StringBuilder();
        }

        var report = new StringBuilder(512);
        var qty = hxs.Count;
        // DistinctBy keeps the first coil of each model in list order, so orderedGeom is always
        // the first coil in hxs.
        var distinctHxs = hxs.DistinctBy(h => h.Model).ToList();
        var orderedGeom = distinctHxs.First();

        if (distinctHxs.Count == 1)
        {
            // Writes a QTY entry into that coil's own CoilGeometry dictionary, adding it or
            // replacing an earlier one. For example, three coils of the same model give one row
            // with QTY 3 in a 4-character column. The change stays on the output object after this
            // call.
            orderedGeom.CoilGeometry["QTY"] = new DebugReportHxGeometryItem("QTY", qty, 4, true);
        }

        // The header is built from the same dictionary as the rows, so its columns line up with
        // that coil's values including the QTY column just added.
        if (writeHeader)
        {
            report.Append(WriteHeatExchangerTableHeader(orderedGeom.CoilGeometry));
            report.AppendLine();
        }

        // For mixed models every coil is printed, including repeats of the same model, and no QTY
        // column is added.
        if (distinctHxs.Count == 1)
        {
            report.Append(WriteHeatExchangerTable(orderedGeom.CoilGeometry));
            report.AppendLine();
        }
        else
        {
            foreach (var hx in hxs)
            {
                report.Append(WriteHeatExchangerTable(hx.CoilGeometry));
                report.AppendLine();
            }
        }

        return report;
    }

    /// <summary>
    /// Same logic as the air-to-refrigerant overload, for water-to-refrigerant exchangers; the
    /// compiler picks the overload from the list's element type.
    /// </summary>
    private static StringBuilder GetHeatExchangerDescriptions(List<HeatExchangerWaterToRefrigerantOutput> hxs, bool writeHeader)
    {
        if (hxs.Count == 0)
        {
            return new StringBuilder();
        }

        var report = new StringBuilder(512);

        var qty = hxs.Count;
        var distinctHxs = hxs.DistinctBy(h => h.Model).ToList();
        var orderedGeom = distinctHxs.First();

        if (distinctHxs.Count == 1)
        {
            orderedGeom.CoilGeometry["QTY"] = new DebugReportHxGeometryItem("QTY", qty, 4, true);
        }

        if (writeHeader)
        {
            report.Append(WriteHeatExchangerTableHeader(orderedGeom.CoilGeometry));
            report.AppendLine();
        }

        if (distinctHxs.Count == 1)
        {
            report.Append(WriteHeatExchangerTable(orderedGeom.CoilGeometry));
            report.AppendLine();
        }
        else
        {
            foreach (var hx in hxs)
            {
                report.Append(WriteHeatExchangerTable(hx.CoilGeometry));
                report.AppendLine();
            }
        }

        return report;
    }

    /// <summary>
    /// Writes one fixed-width row per compressor: model, optional tandem models, optional injection
    /// mode and capacities, then the modulation value, minimum, maximum and units, the modulation
    /// percent, and the stage. The header row is written at most once, before the first compressor.
    /// </summary>
    private static StringBuilder GetCompressorDescription(List<CompressorOutput> compressors, bool writeHeader)
    {
        // Cuts a model name to 21 characters; for example a 25-character name keeps its first 21.
        // This keeps the text inside the 22-wide model column.
        string GetModel(string model)
        {
            return model.Length > 21 ? model[..21] : model;
        }

        var report = new StringBuilder(512);

        foreach (var compressor in compressors)
        {
            // The first column is always blank (7 wide); headers, values and widths are kept as
            // three parallel lists so that each added column gets its header, value and width
            // together.
            List<string> headerElements =
            [
                string.Empty,
                "MODEL"
            ];

            List<string> modelElements =
            [
                string.Empty,
                GetModel(compressor.CompressorModel ?? string.Empty)
            ];

            List<int> colWidth =
            [
                7,
                HxModelLength
            ];

            // Each tandem model that is not blank adds a column 22 wide, the same width as the
            // main model.
            if (!string.IsNullOrWhiteSpace(compressor.TandemModel1))
            {
                headerElements.Add("T1 MODEL");
                modelElements.Add(GetModel(compressor.TandemModel1));
                colWidth.Add(HxModelLength);
            }

            if (!string.IsNullOrWhiteSpace(compressor.TandemModel2))
            {
                headerElements.Add("T2 MODEL");
                modelElements.Add(GetModel(compressor.TandemModel2));
                colWidth.Add(HxModelLength);
            }

            // Injection compressors add their injection state. Capacities appear only when
            // injection is active, converted from BTU/h to MBH by multiplying by 0.001; for
            // example 36,000 BTU/h shows as 36.
            if (compressor is CompressorInjectionOutput injection)
            {
                headerElements.Add("INJ MODE");
                modelElements.Add(injection.InjectionState.ToString());
                colWidth.Add(9);

                if (injection.InjectionState != CompressorInjectionState.NoInjection)
                {
                    headerElements.Add("ID CAP");
                    modelElements.Add(DebugReportFormatHelper.FormatPower_MBH(injection.CapacityIndoor_btuHOUR * 0.001));
                    colWidth.Add(8);

                    headerElements.Add("OD CAP");
                    modelElements.Add(DebugReportFormatHelper.FormatPower_MBH(injection.CapacityOutdoor_btuHOUR * 0.001));
                    colWidth.Add(8);
                }
            }

            var operating = string.Empty;
            var min = string.Empty;
            var max = string.Empty;
            var units = string.Empty;

            // Modulation values are formatted as RPM, as RPS, or otherwise as percent. The units
            // column is filled only for the two speed units and stays blank for percent.
            if (compressor.ModulationUnits == ModulationValueUnits.RevolutionsPerMinute)
            {
                operating = DebugReportFormatHelper.FormatVelocityRotational_rpm(compressor.ModulationValueOperating);
                min = DebugReportFormatHelper.FormatVelocityRotational_rpm(compressor.ModulationValueMinimum);
                max = DebugReportFormatHelper.FormatVelocityRotational_rpm(compressor.ModulationValueMaximum);
                units = compressor.ModulationUnits.ToString();
            }
            else if (compressor.ModulationUnits == ModulationValueUnits.RevolutionsPerSecond)
            {
                operating = DebugReportFormatHelper.FormatVelocityRotational_rps(compressor.ModulationValueOperating);
                min = DebugReportFormatHelper.FormatVelocityRotational_rps(compressor.ModulationValueMinimum);
                max = DebugReportFormatHelper.FormatVelocityRotational_rps(compressor.ModulationValueMaximum);
                units = compressor.ModulationUnits.ToString();
            }
            else
            {
                operating = DebugReportFormatHelper.FormatValue_percent(compressor.ModulationValueOperating);
                min = DebugReportFormatHelper.FormatValue_percent(compressor.ModulationValueMinimum);
                max = DebugReportFormatHelper.FormatValue_percent(compressor.ModulationValueMaximum);
            }

            // The six trailing columns are the same for every compressor. A plain compressor row
            // is 7 + 22 + 7 + 6 + 6 + 7 + 7 + 8 = 70 characters wide.
            headerElements.AddRange([
                "VAL",
                "MIN",
                "MAX",
                string.Empty,
                "%",
                "Stage"
            ]);

            // The percent column is the operating modulation fraction times 100 (0.75 shows as
            // 75), and the stage column reads operating/maximum, such as 2/4.
            modelElements.AddRange([
                operating,
                min,
                max,
                units,
                DebugReportFormatHelper.FormatValue_percent(compressor.ModulationFractionOperating * 100),
                compressor.StageNumberOperating + "/" + compressor.StageNumberMaximum
            ]);

            colWidth.AddRange([
                7,
                6,
                6,
                7,
                7,
                8
            ]);

            // writeHeader is a by-value parameter; clearing it after the first row keeps the
            // header from repeating inside this call without affecting the caller.
            if (writeHeader)
            {
                report.Append(WriteTable(headerElements.ToArray(), colWidth.ToArray(), true));
                report.AppendLine();

                writeHeader = false;
            }

            report.Append(WriteTable(modelElements.ToArray(), colWidth.ToArray(), true));
            report.AppendLine();
        }

        return report;
    }

    /// <summary>
    /// For each refrigeration system found in the balancing output, writes the outdoor and indoor
    /// coil tables, the compressor table, the 12-column balance table with one row per loop, and
    /// the circuit summary.
    /// </summary>
    internal static StringBuilder GetTextRefrigerationPackage(RefrigerationPackageAirToAirIterationOutput package)
    {
        var report = new StringBuilder(1024);

        var balancingOutput = package.RefrigerationBalancingOutput;

        // Systems appear in the order they first occur in the balancing output; Distinct keeps
        // that first-seen order.
        foreach (var id in balancingOutput.Select(i => i.SystemID).Distinct().ToList())
        {
            report.AppendLine($"System: {id}");

            // A coil is included for a system when any of its circuits belongs to it, so a coil
            // shared by two systems appears under both.
            var outdoorHx = package.OutdoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemId == id)).ToList();
            var indoorHx = package.IndoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemId == id)).ToList();
            var compressors = package.CompressorOutput.Where(c => c.SystemID == id).ToList();
            // Every description call gets a header; writeHeader is passed by value, so resetting
            // it inside GetCompressorDescription does not affect the coil calls.
            var writeHeader = true;

            report.AppendLine();
            report.AppendLine("Outdoor Hxs:");
            report.Append(GetHeatExchangerDescriptions(outdoorHx, writeHeader));
            report.AppendLine();
            report.AppendLine("Indoor Hxs:");
            report.Append(GetHeatExchangerDescriptions(indoorHx, writeHeader));
            report.AppendLine();
            report.AppendLine("Compressors:");
            report.Append(GetCompressorDescription(compressors, writeHeader));

            report.AppendLine();
            // The three header rows use the same 2/8 column widths as the rows below, so the
            // twelve entries of each row line up under them.
            report.Append(GetHeaderRefrigerantBalance());

            foreach (var o in balancingOutput.Where(i => i.SystemID == id))
            {
                // Twelve cells to match the twelve header columns. Capacities are divided by 1000
                // to show MBH, and the last cell fills the validity column with empty text.
                report.AppendLine(WriteRefrigerantBalanceTable(new[]
                {
                    o.LoopID.ToString(),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SET_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SCT_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SST_F),                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SDT_F),
                    DebugReportFormatHelper.FormatValue_fraction(o.EvaporatorConvergenceFraction),
                    DebugReportFormatHelper.FormatValue_fraction(o.CondenserConvergenceFraction),
                    DebugReportFormatHelper.FormatPower_MBH(o.EvaporatorCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CondenserCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorHeatOfRejection * 0.001),
                    string.Empty
                }));
            }

            report.AppendLine();
            // The summary receives the coils and compressors already filtered for this system,
            // plus the id to filter circuits.
            report.Append(GetCompressorAndHxCircuitSummary(indoorHx, outdoorHx, compressors, id));
        }

        return report;
    }

    /// <summary>
    /// Mass-flow balance variant of GetTextRefrigerationPackage. It has the same coil and
    /// compressor sections, but the balance table has 20 columns and adds superheat, quality,
    /// subcooling, mass flows and the compressor envelope flag.
    /// </summary>
    internal static StringBuilder GetTextRefrigerationMassFlowBalancePackage(RefrigerationPackageAirToAirIterationOutput a2a)
    {
        var report = new StringBuilder(1024);

        var balancingOutput = a2a.RefrigerationBalancingOutput;

        foreach (var id in balancingOutput.Select(i => i.SystemID).Distinct().ToList())
        {
            report.AppendLine($"System: {id}");

            var outdoorHx = a2a.OutdoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemId == id)).ToList();
            var indoorHx = a2a.IndoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemId == id)).ToList();
            var compressors = a2a.CompressorOutput.Where(c => c.SystemID == id).ToList();
            var writeHeader = true;

            report.AppendLine();
            report.AppendLine("Outdoor Hxs:");
            report.Append(GetHeatExchangerDescriptions(outdoorHx, writeHeader));
            report.AppendLine();
            report.AppendLine("Indoor Hxs:");
            report.Append(GetHeatExchangerDescriptions(indoorHx, writeHeader));
            report.AppendLine();
            report.AppendLine("Compressors:");
            report.Append(GetCompressorDescription(compressors, writeHeader));
            report.AppendLine();

            // Widths and headers come from paired helpers that each hold 20 entries; a row with
            // more cells than widths would throw from the list indexer.
            var columnWidths = GetColumnWidthsRefrigerantMassFlowBalance();

            report.Append(GetHeaderRefrigerantMassFlowBalance());

            foreach (var o in balancingOutput.Where(i => i.SystemID == id))
            {
                // Twenty cells in the same order as GetHeaderRefrigerantMassFlowBalance, ending
                // with Y/N for the compressor envelope check.
                report.AppendLine(WriteRefrigerantBalanceTable(columnWidths, new[]
                {
                    o.LoopID.ToString(),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SET_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SCT_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SST_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SDT_F),
                    DebugReportFormatHelper.FormatTemperature_dF(o.EvaporatorConvergence),
                    DebugReportFormatHelper.FormatTemperature_dF(o.CondenserConvergence),
                    DebugReportFormatHelper.FormatPower_MBH(o.EvaporatorCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CondenserCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorPower_btuHOUR * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorHeatOfRejection * 0.001),
                    DebugReportFormatHelper.FormatTemperature_F(o.EvaporatorSuperheat),
                    DebugReportFormatHelper.FormatTemperature_F(o.CompressorSuctionSuperheat),
                    DebugReportFormatHelper.FormatTemperature_dF(o.EvaporatorInletQuality),
                    DebugReportFormatHelper.FormatTemperature_dF(o.CondenserSubcooling),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.CompressorInletMassFlow),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.CompressorOutletMassFlow),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.EvaporatorMassFlow),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.CondenserMassFlow),
                    o.IsCompressorEnvelopeValid ? "Y" : "N"
                }));
            }

            report.AppendLine();
            report.Append(GetCompressorAndHxCircuitSummary(indoorHx, outdoorHx, compressors, id));
            report.AppendLine();
        }

        return report;
    }

    /// <summary>
    /// Writes only the 20-column mass-flow balance table for each system in the given iterations,
    /// without coil or compressor sections. Iterations are grouped by system id in first-seen
    /// order.
    /// </summary>
    internal static StringBuilder GetTextRefrigerationMassFlowBalanceTable(IEnumerable<RefrigerationBalanceIterationOutput> iterations)
    {
        var report = new StringBuilder(1024);

        foreach (var id in iterations.Select(i => i.SystemID).Distinct().ToList())
        {
            report.AppendLine($"System: {id}");
            report.AppendLine();

            var columnWidths = GetColumnWidthsRefrigerantMassFlowBalance();

            report.Append(GetHeaderRefrigerantMassFlowBalance());

            foreach (var o in iterations.Where(i => i.SystemID == id))
            {
                report.AppendLine(WriteRefrigerantBalanceTable(columnWidths, [
                    o.LoopID.ToString(),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SET_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SCT_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SST_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SDT_F),
                    DebugReportFormatHelper.FormatTemperature_dF(o.EvaporatorConvergence),
                    DebugReportFormatHelper.FormatTemperature_dF(o.CondenserConvergence),
                    DebugReportFormatHelper.FormatPower_MBH(o.EvaporatorCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CondenserCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorPower_btuHOUR * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorHeatOfRejection * 0.001),
                    DebugReportFormatHelper.FormatTemperature_dF(o.EvaporatorSuperheat),
                    DebugReportFormatHelper.FormatTemperature_dF(o.CompressorSuctionSuperheat),
                    DebugReportFormatHelper.FormatValue_fraction(o.EvaporatorInletQuality),
                    DebugReportFormatHelper.FormatTemperature_dF(o.CondenserSubcooling),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.CompressorInletMassFlow),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.CompressorOutletMassFlow),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.EvaporatorMassFlow),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(o.CondenserMassFlow),
                    o.IsCompressorEnvelopeValid ? "Y" : "N"
                ]));
            }
        }

        return report;
    }

    /// <summary>
    /// Circuit summary when both coil lists are air-to-refrigerant. It prints a 9-row, 5-column
    /// table: row labels, indoor totals, outdoor totals, compressor labels and compressor totals.
    /// Capacity and airflow are summed over this system's circuits; pressure drop and leaving air
    /// come from the first coil.
    /// </summary>
    private static StringBuilder GetCompressorAndHxCircuitSummary(
        List<HeatExchangerAirToRefrigerantOutput> idCoils,
        List<HeatExchangerAirToRefrigerantOutput> odCoils,
        List<CompressorOutput> compressors,
        RefrigerationSystemId id)
    {
        var report = new StringBuilder(4096);

        // Only circuits belonging to this system are summed, so a coil serving two systems adds
        // just its share to each.
        var idCircuits = idCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemId == id)).ToList();
        var odCircuits = odCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemId == id)).ToList();
        // The star is appended to the indoor leaving DB/WB when any indoor coil also carries
        // another system's circuits, since those air states belong to the whole coil. For example,
        // a coil with circuits on systems A and B, reported for A, gets the star.
        var tag = (idCoils.Any(coil => coil.RefrigerationCircuits.Any(c => c.SystemId != id)) ? "*" : string.Empty);

        // Every column holds exactly this many cells so that the row loop can index all of them.
        const int columnSize = 9;

        // Empty columns stand in for a missing side, so a system without indoor circuits or
        // compressors prints blank cells instead of failing.
        var columnIdHx = CreateEmptyColumns(columnSize);
        var columnOdHx = CreateEmptyColumns(columnSize);
        var columnCompressor = CreateEmptyColumns(columnSize);

        List<string> headerColumns;
        List<int> colWidths;

        // idCircuits is non-empty only if idCoils is, so First() has a coil to return here.
        if (idCircuits.Count > 0)
        {
            var hx = idCoils.First();
            double capacityTotal = 0;
            double capacitySensible = 0;
            double airflow = 0;

            foreach (var c in idCircuits)
            {
                capacityTotal += c.CapacityTotal_btuHOUR;
                capacitySensible += c.CapacitySensible_btuHOUR;
                airflow += c.Airflow_cfm;
            }

            // The saturation temperature comes from the first circuit of this system; the leaving
            // air comes from the first indoor coil.
            columnIdHx = [
                "Indoor Hxs",
                DebugReportFormatHelper.FormatPower_btuHOUR(capacityTotal),
                DebugReportFormatHelper.FormatPower_btuHOUR(capacitySensible),
                DebugReportFormatHelper.FormatPressure_inwg(hx.PressureDropAirSide_inwg),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.DryBulb) + tag,
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.WetBulb) + tag,
                DebugReportFormatHelper.FormatTemperatureSaturation_F(idCircuits.First().EnteringRefrigerant.SaturationTemperature_F),
                DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(airflow),
                string.Empty
            ];
        }

        // Outdoor totals are built the same way. The saturation temperature is read from the first
        // circuit of the first outdoor coil.
        if (odCircuits.Count > 0)
        {
            var hx = odCoils.First();
            double capacityTotal = 0;
            double capacitySensible = 0;
            double airflow = 0;

            foreach (var c in odCircuits)
            {
                capacityTotal += c.CapacityTotal_btuHOUR;
                capacitySensible += c.CapacitySensible_btuHOUR;
                airflow += c.Airflow_cfm;
            }

            columnOdHx = [
                "Outdoor Hxs",
                DebugReportFormatHelper.FormatPower_btuHOUR(capacityTotal),
                DebugReportFormatHelper.FormatPower_btuHOUR(capacitySensible),
                DebugReportFormatHelper.FormatPressure_inwg(hx.PressureDropAirSide_inwg),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.DryBulb),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.WetBulb),
                DebugReportFormatHelper.FormatTemperatureSaturation_F(hx.RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature_F),
                DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(airflow),
                string.Empty
            ];
        }

        {
            // The fourth table column carries labels for the compressor totals, so the compressor
            // data reads as a label and value pair within the same rows.
            headerColumns = [
                string.Empty,
                "Capacity [BTU/h]",
                "Mass Flow [lbm/h]",
                "Current [A]",
                "Power [W]",
                "EER",
                string.Empty,
                string.Empty,
                string.Empty
            ];

            if (compressors.Count > 0)
            {
                double totalCapacity = 0;
                double totalFlow = 0;
                double totalCurrent = 0;
                double totalPower = 0;

                foreach (var c in compressors)
                {
                    totalCapacity += c.CapacityTotal_btuHOUR;
                    totalFlow += c.MassFlow_lbmHOUR;
                    totalCurrent += c.Current_A;
                    totalPower += c.PowerInput_W;
                }

                // EER is total capacity in BTU/h over total input power in W; for example 120,000
                // / 10,000 gives 12. A zero total power gives infinity or NaN under double
                // division instead of an exception.
                var eer = totalCapacity / totalPower;

                columnCompressor =
                [
                    "Compressors",
                    DebugReportFormatHelper.FormatPower_btuHOUR(totalCapacity),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(totalFlow),
                    DebugReportFormatHelper.FormatCurrent_A(totalCurrent),
                    DebugReportFormatHelper.FormatPower_W(totalPower),
                    DebugReportFormatHelper.FormatEfficiency_fraction(eer),
                    string.Empty,
                    string.Empty,
                    string.Empty
                ];
            }
        }

        {
            // Five column widths, one for each column in a row: labels, indoor, outdoor,
            // compressor labels, compressor values.
            colWidths =
            [
                24,
                13,
                13,
                20,
                13
            ];

            // Row labels line up with the cell order of the indoor and outdoor columns; the first
            // and last rows are blank labels.
            var rowLabel = new List<string>(8)
            {
                string.Empty,
                "Total Capacity [BTU/h]",
                "Sens Capacity [BTU/h]",
                "Air PD [in. w.g.]",
                "Lvg Air DB [°F]",
                "Lvg Air WB [°F]",
                "Fluid Temp [°F]",
                "Airflow [CFM]",
                string.Empty
            };

            // Each cell is padded right by two spaces and then left to its width, so it sits
            // right-aligned with a two-space gap. For example "Indoor Hxs" (10) becomes 12, then
            // 13 with one leading space. A cell longer than its width is kept whole and pushes
            // later cells right.
            for (var i = 0; i < columnSize; i++)
            {
                List<string> info =
                [
                    rowLabel[i].PadRight(rowLabel[0].Length + 2).PadLeft(colWidths[0]),
                    columnIdHx[i].PadRight(columnIdHx[i].Length + 2).PadLeft(colWidths[1]),
                    columnOdHx[i].PadRight(columnOdHx[i].Length + 2).PadLeft(colWidths[2]),
                    headerColumns[i].PadRight(headerColumns[i].Length + 2).PadLeft(colWidths[3]),
                    columnCompressor[i].PadRight(columnCompressor[i].Length + 2).PadLeft(colWidths[4])
                ];

                report.Append(WriteTable(info.ToArray(), colWidths.ToArray(), true));
                report.AppendLine();
            }
        }

        return report;
    }

    /// <summary>
    /// Circuit summary when indoor exchangers are water-to-refrigerant and outdoor coils are
    /// air-to-refrigerant. It has the same 9-row layout, with fluid pressure drop and leaving fluid
    /// temperature in the indoor column.
    /// </summary>
    private static StringBuilder GetCompressorAndHxCircuitSummary(
        List<HeatExchangerWaterToRefrigerantOutput> idCoils,
        List<HeatExchangerAirToRefrigerantOutput> odCoils,
        List<CompressorOutput> compressors,
        RefrigerationSystemId id)
    {
        var report = new StringBuilder(4096);

        var idCircuits = idCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemId == id)).ToList();
        var odCircuits = odCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemId == id)).ToList();
        var tag = (idCoils.Any(coil => coil.RefrigerationCircuits.Any(c => c.SystemId != id)) ? "*" : string.Empty);

        const int columnSize = 9;

        var columnIdHx = CreateEmptyColumns(columnSize);
        var columnOdHx = CreateEmptyColumns(columnSize);
        var columnCompressor = CreateEmptyColumns(columnSize);

        List<string> headerColumns;
        List<int> colWidths;

        if (idCircuits.Count > 0)
        {
            var hx = idCoils.First();
            double capacityTotal = 0;
            double capacitySensible = 0;
            double airflow = 0;

            foreach (var c in idCircuits)
            {
                capacityTotal += c.CapacityTotal_btuHOUR;
                capacitySensible += c.CapacitySensible_btuHOUR;
                airflow += c.Airflow_cfm;
            }

            // The indoor column has fluid values in place of air values: psi pressure drop,
            // leaving fluid temperature (starred when the exchanger is shared with another
            // system), saturation temperature, and summed airflow.
            columnIdHx = [
                "Indoor Hxs",
                DebugReportFormatHelper.FormatPower_btuHOUR(capacityTotal),
                DebugReportFormatHelper.FormatPower_btuHOUR(capacitySensible),
                DebugReportFormatHelper.FormatPressure_psi(hx.FluidPressureDrop_psi),
                DebugReportFormatHelper.FormatTemperature_F(hx.FluidLeaving.Temperature_F) + tag,
                DebugReportFormatHelper.FormatTemperatureSaturation_F(idCircuits.First().EnteringRefrigerant.SaturationTemperature_F),
                DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(airflow),
                string.Empty,
                string.Empty
            ];
        }

        if (odCircuits.Count > 0)
        {
            var hx = odCoils.First();
            double capacityTotal = 0;
            double capacitySensible = 0;
            double airflow = 0;

            foreach (var c in odCircuits)
            {
                capacityTotal += c.CapacityTotal_btuHOUR;
                capacitySensible += c.CapacitySensible_btuHOUR;
                airflow += c.Airflow_cfm;
            }

            columnOdHx = [
                "Outdoor Hxs",
                DebugReportFormatHelper.FormatPower_btuHOUR(capacityTotal),
                DebugReportFormatHelper.FormatPower_btuHOUR(capacitySensible),
                DebugReportFormatHelper.FormatPressure_inwg(hx.PressureDropAirSide_inwg),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.DryBulb),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.WetBulb),
                DebugReportFormatHelper.FormatTemperatureSaturation_F(hx.RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature_F),
                DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(airflow),
                string.Empty
            ];
        }

        {
            headerColumns = [
                string.Empty,
                "Capacity [BTU/h]",
                "Mass Flow [lbm/h]",
                "Current [A]",
                "Power [W]",
                "EER",
                string.Empty,
                string.Empty,
                string.Empty
            ];

            if (compressors.Count > 0)
            {
                double totalCapacity = 0;
                double totalFlow = 0;
                double totalCurrent = 0;
                double totalPower = 0;

                foreach (var c in compressors)
                {
                    totalCapacity += c.CapacityTotal_btuHOUR;
                    totalFlow += c.MassFlow_lbmHOUR;
                    totalCurrent += c.Current_A;
                    totalPower += c.PowerInput_W;
                }

                var eer = totalCapacity / totalPower;

                columnCompressor =
                [
                    "Compressors",
                    DebugReportFormatHelper.FormatPower_btuHOUR(totalCapacity),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(totalFlow),
                    DebugReportFormatHelper.FormatCurrent_A(totalCurrent),
                    DebugReportFormatHelper.FormatPower_W(totalPower),
                    DebugReportFormatHelper.FormatEfficiency_fraction(eer),
                    string.Empty,
                    string.Empty,
                    string.Empty
                ];
            }
        }

        {
            colWidths =
            [
                24,
                13,
                13,
                20,
                13
            ];

            var rowLabel = new List<string>(8)
            {
                string.Empty,
                "Total Capacity [BTU/h]",
                "Sens Capacity [BTU/h]",
                "Fluid Pressure Drop [psi]",
                "Lvg Fluid Temp [°F]",
                "Sat Temp [°F]",
                "Airflow [CFM]",
                string.Empty,
                string.Empty
            };

            for (var i = 0; i < columnSize; i++)
            {
                List<string> info =
                [
                    rowLabel[i].PadRight(rowLabel[0].Length + 2).PadLeft(colWidths[0]),
                    columnIdHx[i].PadRight(columnIdHx[i].Length + 2).PadLeft(colWidths[1]),
                    columnOdHx[i].PadRight(columnOdHx[i].Length + 2).PadLeft(colWidths[2]),
                    headerColumns[i].PadRight(headerColumns[i].Length + 2).PadLeft(colWidths[3]),
                    columnCompressor[i].PadRight(columnCompressor[i].Length + 2).PadLeft(colWidths[4])
                ];

                report.Append(WriteTable(info.ToArray(), colWidths.ToArray(), true));
                report.AppendLine();
            }
        }

        return report;
    }

    /// <summary>
    /// Circuit summary when indoor coils are air-to-refrigerant and the outdoor exchangers are
    /// water-to-refrigerant. It uses eight rows with combined labels that name both units where the
    /// two sides differ.
    /// </summary>
    private static StringBuilder GetCompressorAndHxCircuitSummary(
        List<HeatExchangerAirToRefrigerantOutput> idCoils,
        List<HeatExchangerWaterToRefrigerantOutput> odCoils,
        List<CompressorOutput> compressors,
        RefrigerationSystemId id)
    {
        var report = new StringBuilder(4096);

        var idCircuits = idCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemId == id)).ToList();
        var odCircuits = odCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemId == id)).ToList();

        // Eight cells per column here, one fewer than the other overloads; the row labels, headers
        // and columns below all hold eight entries.
        const int columnSize = 8;

        var columnIdHx = CreateEmptyColumns(columnSize);
        var columnOdHx = CreateEmptyColumns(columnSize);
        var columnCompressor = CreateEmptyColumns(columnSize);

        List<string> headerColumns;
        List<int> colWidths;

        if (idCircuits.Count > 0)
        {
            var hx = idCoils.First();
            double capacityTotal = 0;
            double capacitySensible = 0;
            double airflow = 0;

            foreach (var c in idCircuits)
            {
                capacityTotal += c.CapacityTotal_btuHOUR;
                capacitySensible += c.CapacitySensible_btuHOUR;
                airflow += c.Airflow_cfm;
            }

            columnIdHx = [
                "Indoor Hxs",
                DebugReportFormatHelper.FormatPower_btuHOUR(capacityTotal),
                DebugReportFormatHelper.FormatPower_btuHOUR(capacitySensible),
                DebugReportFormatHelper.FormatPressure_inwg(hx.PressureDropAirSide_inwg),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.DryBulb),
                DebugReportFormatHelper.FormatTemperature_F(hx.AirLeaving.WetBulb),
                DebugReportFormatHelper.FormatTemperature_F(hx.RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature_F),
                DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(airflow)
            ];
        }

        if (odCircuits.Count > 0)
        {
            var hx = odCoils.First();
            double capacityTotal = 0;
            double capacitySensible = 0;
            double airflow = 0;

            foreach (var c in odCircuits)
            {
                capacityTotal += c.CapacityTotal_btuHOUR;
                capacitySensible += c.CapacitySensible_btuHOUR;
                airflow += c.Airflow_cfm;
            }

            // The outdoor water column leaves the wet-bulb row blank and shows the fluid pressure
            // drop in psi and the leaving fluid temperature in the rows whose labels name both
            // units.
            columnOdHx = [
                "Outdoor Hxs",
                DebugReportFormatHelper.FormatPower_btuHOUR(capacityTotal),
                DebugReportFormatHelper.FormatPower_btuHOUR(capacitySensible),
                DebugReportFormatHelper.FormatPressure_psi(hx.FluidPressureDrop_psi),
                DebugReportFormatHelper.FormatTemperature_F(hx.FluidLeaving.Temperature_F),
                string.Empty,
                DebugReportFormatHelper.FormatTemperature_F(hx.RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature_F),
                DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(airflow)
            ];
        }

        {
            headerColumns = [
                string.Empty,
                "Capacity [BTU/h]",
                "Mass Flow [lbm/h]",
                "Current [A]",
                "Power [W]",
                "EER",
                string.Empty,
                string.Empty
            ];

            if (compressors.Count > 0)
            {
                double totalCapacity = 0;
                double totalFlow = 0;
                double totalCurrent = 0;
                double totalPower = 0;

                foreach (var c in compressors)
                {
                    totalCapacity += c.CapacityTotal_btuHOUR;
                    totalFlow += c.MassFlow_lbmHOUR;
                    totalCurrent += c.Current_A;
                    totalPower += c.PowerInput_W;
                }

                var eer = totalCapacity / totalPower;

                columnCompressor =
                [
                    "Compressors",
                    DebugReportFormatHelper.FormatPower_btuHOUR(totalCapacity),
                    DebugReportFormatHelper.FormatFlowRateMass_lbmHOUR(totalFlow),
                    DebugReportFormatHelper.FormatCurrent_A(totalCurrent),
                    DebugReportFormatHelper.FormatPower_W(totalPower),
                    DebugReportFormatHelper.FormatEfficiency_fraction(eer),
                    string.Empty,
                    string.Empty
                ];
            }
        }

        {
            colWidths =
            [
                24,
                13,
                13,
                20,
                13
            ];

            // Labels such as "Pres Drop [in. w.g.|psi]" give the indoor air unit and the outdoor
            // fluid unit for the same row.
            var rowLabel = new List<string>(8)
            {
                string.Empty,
                "Total Capacity [BTU/h]",
                "Sens Capacity [BTU/h]",
                "Pres Drop [in. w.g.|psi]",
                "Lvg DB [°F] | Fluid [°F]",
                "Lvg WB [°F]             ",
                "Sat Temp [°F]",
                "Airflow [CFM]"
            };

            // The loop runs over columnIdHx.Count, which is eight whether or not the indoor column
            // was filled.
            for (var i = 0; i < columnIdHx.Count; i++)
            {
                List<string> info =
                [
                    rowLabel[i].PadRight(rowLabel[0].Length + 2).PadLeft(colWidths[0]),
                    columnIdHx[i].PadRight(columnIdHx[i].Length + 2).PadLeft(colWidths[1]),
                    columnOdHx[i].PadRight(columnOdHx[i].Length + 2).PadLeft(colWidths[2]),
                    headerColumns[i].PadRight(headerColumns[i].Length + 2).PadLeft(colWidths[3]),
                    columnCompressor[i].PadRight(columnCompressor[i].Length + 2).PadLeft(colWidths[4])
                ];

                report.Append(WriteTable(info.ToArray(), colWidths.ToArray(), true));
                report.AppendLine();
            }
        }

        return report;
    }

    /// <summary>
    /// Air-to-water counterpart of GetTextRefrigerationPackage. For each system it writes the coil
    /// and compressor tables, the 12-column balance rows and the circuit summary, followed by a
    /// blank line.
    /// </summary>
    private static StringBuilder GetTextRefrigerationBalanceIterationOutputList(RefrigerationPackageAirToWaterIterationOutput a2w)
    {
        var report = new StringBuilder(1024);

        var balancingOutput = a2w.RefrigerationBalancingOutput;
        var outdoorHeatExchangers = a2w.OutdoorHeatExchangerOutput;
        var indoorHeatExchangers = a2w.IndoorHeatExchangerOutput;
        var compressors = a2w.CompressorOutput;

        foreach (var id in balancingOutput.Select(i => i.SystemID).Distinct().ToList())
        {
            report.AppendLine($"System: {id}");

            // The heat exchangers are filtered by this system's circuits the same way as in the
            // air-to-air package.
            var odHxs = outdoorHeatExchangers.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemId == id)).ToList();
            var idHxs = indoorHeatExchangers.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemId == id)).ToList();
            var compressorList = compressors.Where(c => c.SystemID == id).ToList();
            var writeHeader = true;

            report.AppendLine();
            report.AppendLine("Outdoor Hxs:");
            report.Append(GetHeatExchangerDescriptions(odHxs, writeHeader));
            report.AppendLine();
            report.AppendLine("Indoor Hxs:");
            report.Append(GetHeatExchangerDescriptions(idHxs, writeHeader));
            report.AppendLine();
            report.AppendLine("Compressors:");
            report.Append(GetCompressorDescription(compressorList, writeHeader));

            report.AppendLine();
            report.Append(GetHeaderRefrigerantBalance());

            foreach (var o in balancingOutput.Where(i => i.SystemID == id))
            {
                // Same twelve cells as the air-to-air balance row, including empty text for the
                // validity column.
                report.AppendLine(WriteRefrigerantBalanceTable(new[]
                {
                    o.LoopID.ToString(),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SET_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SCT_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SST_F),
                    DebugReportFormatHelper.FormatTemperatureSaturation_F(o.SDT_F),
                    DebugReportFormatHelper.FormatValue_fraction(o.EvaporatorConvergenceFraction),
                    DebugReportFormatHelper.FormatValue_fraction(o.CondenserConvergenceFraction),
                    DebugReportFormatHelper.FormatPower_MBH(o.EvaporatorCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CondenserCapacity * 0.001),
                    DebugReportFormatHelper.FormatPower_MBH(o.CompressorHeatOfRejection * 0.001),
                    string.Empty
                }));
            }

            report.AppendLine();
            // The summary overload is chosen at compile time from the element types of idHxs and
            // odHxs.
            report.Append(GetCompressorAndHxCircuitSummary(idHxs, odHxs, compressorList, id));
            report.AppendLine();
        }

        return report;
    }

    /// <summary>
    /// Formats a fluid stream pair: fluid type and concentration from the entering side, then flow,
    /// temperature, saturation temperature, pressure and quality for inlet and outlet.
    /// </summary>
    private static StringBuilder GetTextFluidStreamOutput(FluidStreamOutput entering, FluidStreamOutput leaving)
    {
        var report = new StringBuilder(128);

        report.AppendLine($"{Indent1}{entering.FluidType}");
        // The "f1" format gives one decimal place; for example a concentration of 30 prints as
        // 30.0%.
        report.AppendLine($"{Indent2}Concentration: {entering.VolumetricConcentration:f1}%");
        report.AppendLine();

        report.AppendLine($@"{Indent1}Inlet:");
        report.AppendLine($"{Indent2}Vol. Flow [gpm]: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(entering.VolumetricFlow_gpm)}");
        report.AppendLine($"{Indent2}Temp [d°F]: {DebugReportFormatHelper.FormatTemperature_F(entering.Temperature_F)}");
        report.AppendLine($"{Indent2}Sat Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(entering.SaturationTemperature_F)}");
        report.AppendLine($"{Indent2}Press [psia]: {DebugReportFormatHelper.FormatPressure_psi(entering.Pressure_psia)}");
        report.AppendLine($"{Indent2}Quality [-]: {DebugReportFormatHelper.FormatValue_fraction(entering.Quality)}");

        report.AppendLine();

        report.AppendLine($@"{Indent1}Outlet:");
        report.AppendLine($"{Indent2}Vol. Flow [gpm]: {DebugReportFormatHelper.FormatFlowRateVolumetric_gpm(leaving.VolumetricFlow_gpm)}");
        report.AppendLine($"{Indent2}Temp [d°F]: {DebugReportFormatHelper.FormatTemperature_F(leaving.Temperature_F)}");
        report.AppendLine($"{Indent2}Sat Temp [°F]: {DebugReportFormatHelper.FormatTemperature_F(leaving.SaturationTemperature_F)}");
        report.AppendLine($"{Indent2}Press [psia]: {DebugReportFormatHelper.FormatPressure_psi(leaving.Pressure_psia)}");
        report.AppendLine($"{Indent2}Quality [-]: {DebugReportFormatHelper.FormatValue_fraction(leaving.Quality)}");

        report.AppendLine();

        return report;
    }

    /// <summary>
    /// Writes the full text for each indoor coil, then each outdoor exchanger, then each
    /// compressor, in that order, with no section headings between them.
    /// </summary>
    private static StringBuilder GetTextSummaryRefrigerantComponents(List<HeatExchangerAirToRefrigerantOutput> indoorHeatExchangers, List<HeatExchangerWaterToRefrigerantOutput> outdoorHeatExchangers, List<CompressorOutput> compressors)
    {
        var report = new StringBuilder();

        foreach (var idHx in indoorHeatExchangers)
        {
            report.Append(GetTextHeatExchangerAirToRefrigerantOutput(idHx, string.Empty));
        }

        foreach (var odHx in outdoorHeatExchangers)
        {
            report.Append(GetTextHeatExchangerWaterToRefrigerantOutput(odHx, string.Empty));
        }

        foreach (var compressor in compressors)
        {
            report.Append(GetTextCompressorOutput(compressor));
        }

        return report;
    }

    /// <summary>
    /// Writes one connection: its type, its location, then its air stream point at the same indent.
    /// </summary>
    private static StringBuilder GetTextModuleConnectionOutput(string indent, ModuleConnectionOutput connection)
    {
        var report = new StringBuilder(512);

        report.AppendLine($@"{indent}Type: {connection.ConnectionCharacteristics}");
        report.AppendLine($@"{indent}Location: {connection.ConnectionLocation}");
        report.Append(GetTextAirStreamPoint(indent, connection.AirStreamPoint));

        return report;
    }

    /// <summary>
    /// Air stream lines: standard, actual and altitude-standard CFM on one line, then DB/WB, then
    /// gauge pressure.
    /// </summary>
    private static StringBuilder GetTextAirStreamPoint(string indent, AirStreamOutput air)
    {
        var report = new StringBuilder(256);

        report.AppendLine($@"{indent}SCFM / ACFM / SCFMa: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(air.StandardVolumetricFlowRate)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(air.ActualVolumetricFlowRate)} / {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(air.StandardVolumetricFlowRateAtAltitude)}");
        report.AppendLine($@"{indent}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(air.DryBulb)} / {DebugReportFormatHelper.FormatTemperature_F(air.WetBulb)}");
        report.AppendLine($@"{indent}Gauge Pressure [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(air.RelativePressure)}");

        return report;
    }

    /// <summary>
    /// Returns a single DB/WB line without a trailing newline; the caller must end the line.
    /// </summary>
    private static string GetTextPsychrometricPoint(PsychrometricPointOutput air)
    {
        return $"{Indent2}DB/WB [°F]: {DebugReportFormatHelper.FormatTemperature_F(air.DryBulb_F)} / {DebugReportFormatHelper.FormatTemperature_F(air.WetBulb_F)}";
    }

    /// <summary>
    /// Heading plus numbered entering connections; the leaving version below differs only in the
    /// heading.
    /// </summary>
    private static StringBuilder GetTextEnteringModuleConnectionOutputList(List<ModuleConnectionOutput> connections)
    {
        var report = new StringBuilder(512);

        report.AppendLine($@"{Indent1}Entering Connections:");
        report.Append(GetTextModuleConnections(connections));

        return report;
    }

    private static StringBuilder GetTextLeavingModuleConnectionOutputList(List<ModuleConnectionOutput> connections)
    {
        var report = new StringBuilder(512);

        report.AppendLine($@"{Indent1}Leaving Connections:");
        report.Append(GetTextModuleConnections(connections));

        return report;
    }

    /// <summary>
    /// Numbers connections from 1, so connection i prints as #i+1. An empty list writes nothing,
    /// leaving the heading alone.
    /// </summary>
    private static StringBuilder GetTextModuleConnections(List<ModuleConnectionOutput> connections)
    {
        var report = new StringBuilder(512);

        var i = 0;
        var count = 1;

        while (i < connections.Count)
        {
            var connection = connections[i];
            report.AppendLine($"{Indent2}Connection #{count}:");
            report.Append(GetTextModuleConnectionOutput(Indent3, connection));

            i++;
            count++;
        }

        return report;
    }

    /// <summary>
    /// Cabinet pressure drop and airflow, then dimensions, face area and velocity for the opening
    /// and for the air tunnel. The two indents let callers nest it under their own heading.
    /// </summary>
    private static StringBuilder GetTextCabinetPressureDrops(string indent1, string indent2, CabinetOutput cabinet)
    {
        var report = new StringBuilder();

        report.AppendLine($@"{indent1}Cabinet Pressure Drop [in. w.g.]: {DebugReportFormatHelper.FormatPressure_inwg(cabinet.PressureDropCabinet_inwg)}");
        report.AppendLine($@"{indent1}Airflow [ACFM]: {DebugReportFormatHelper.FormatFlowRateVolumetric_cfm(cabinet.Airflow_cfm)}");
        report.AppendLine($@"{indent1}Opening:");
        report.AppendLine($"{indent2}Dimensions (H x W) [in]: {DebugReportFormatHelper.FormatLength_in(cabinet.HeightOpening_in)} x {DebugReportFormatHelper.FormatLength_in(cabinet.WidthOpening_in)}");
        report.AppendLine($"{indent2}Face Area [ft²]: {DebugReportFormatHelper.FormatArea_ft2(cabinet.FaceAreaOpening_ft2)}");
        report.AppendLine($"{indent2}Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(cabinet.VelocityOpening_fpm)}");
        report.AppendLine($"{indent1}Air Tunnel:");
        report.AppendLine($"{indent2}Dimensions (H x W) [in]: {DebugReportFormatHelper.FormatLength_in(cabinet.HeightAirTunnel_in)} x {DebugReportFormatHelper.FormatLength_in(cabinet.WidthAirTunnel_in)}");
        report.AppendLine($"{indent2}Face Area [ft²]: {DebugReportFormatHelper.FormatArea_ft2(cabinet.FaceAreaAirTunnel_ft2)}");
        report.AppendLine($"{indent2}Velocity [fpm]: {DebugReportFormatHelper.FormatVelocity_fpm(cabinet.VelocityAirTunnel_fpm)}");

        return report;
    }

    /// <summary>
    /// Formats one row of the 12-column balance table: the first cell right-aligned in 2
    /// characters, every other cell right-aligned in 8. A 12-cell row is therefore 90 characters;
    /// an empty array returns empty text.
    /// </summary>
    private static string WriteRefrigerantBalanceTable(params string[] columns)
    {
        if (columns.Length == 0)
        {
            return string.Empty;
        }

        var report = new StringBuilder(128);

        // Interpolation alignment with a positive width pads on the left; for example a loop id of
        // 3 becomes " 3".
        report.Append($"{columns[0],2}");

        for (var i = 1; i < columns.Length; i++)
        {
            report.Append($"{columns[i],8}");
        }

        return report.ToString();
    }

    /// <summary>
    /// Formats a row with one width per cell, right-aligning each. The width list must have at
    /// least as many entries as there are cells, or the indexer throws.
    /// </summary>
    private static string WriteRefrigerantBalanceTable(List<int> widths, params string[] columns)
    {
        if (columns.Length == 0)
        {
            return string.Empty;
        }

        var report = new StringBuilder(128);

        for (var i = 0; i < columns.Length; i++)
        {
            // Builds a composite format such as "{0,7}" for each cell. Longer values are not cut,
            // so they widen their column.
            report.Append(string.Format($"{{0,{widths[i]}}}", columns[i]));
        }

        return report.ToString();
    }

    /// <summary>
    /// Writes the values of a coil geometry dictionary as one row, using each item's own width, in
    /// the dictionary's insertion order.
    /// </summary>
    private static StringBuilder WriteHeatExchangerTable(OrderedDictionary<string, DebugReportHxGeometryItem> dict)
    {
        var colWidths = dict.Values.Select(v => v.Width).ToArray();

        return WriteTable(dict.Values.Select(v => v.Value).ToArray(), colWidths, true);
    }

    /// <summary>
    /// Writes the column names of the same dictionary with the same widths, so the header lines up
    /// with WriteHeatExchangerTable rows from a matching dictionary.
    /// </summary>
    private static StringBuilder WriteHeatExchangerTableHeader(OrderedDictionary<string, DebugReportHxGeometryItem> dict)
    {
        var colWidths = dict.Values.Select(v => v.Width).ToArray();

        return WriteTable(dict.Values.Select(v => v.Column).ToArray(), colWidths, true);
    }

    /// <summary>
    /// Pads each value to its column width and concatenates them into one line without a newline.
    /// True left-aligns values with trailing spaces; false right-aligns them.
    /// </summary>
    private static StringBuilder WriteTable(string[] values, int[] columnWidth, bool rightPadding = true)
    {
        // Values and widths must pair one to one; a mismatch throws instead of producing a shifted
        // row.
        if (values.Length != columnWidth.Length)
        {
            throw new ArgumentOutOfRangeException(nameof(values), "The values count must be the same as the columnWidth array");
        }

        var report = new StringBuilder();

        for (var i = 0; i < values.Length; i++)
        {
            string padded;

            // PadRight and PadLeft never shorten text, so a value wider than its column overruns
            // into the next one.
            if (rightPadding)
            {
                padded = values[i].PadRight(columnWidth[i]);
            }
            else
            {
                padded = values[i].PadLeft(columnWidth[i]);
            }

            report.Append(padded);
        }

        return report;
    }

    /// <summary>
    /// Three header rows for the 12-column balance table (name, qualifier, unit), formatted by the
    /// same writer as the data rows so the columns line up.
    /// </summary>
    private static StringBuilder GetHeaderRefrigerantBalance()
    {
        var report = new StringBuilder();

        report.AppendLine(WriteRefrigerantBalanceTable(new[]
        {
            string.Empty,
            "Evap",
            "Cond",
            "Comp",
            "Comp",
            "Evap",
            "Cond",
            "Evap",
            "Comp",
            "Cond",
            "Comp",
            "Is"
        }));

        report.AppendLine(WriteRefrigerantBalanceTable(new[]
        {
            "#",
            "Temp",
            "Temp",
            "Suct",
            "Disc",
            "Bal",
            "Bal",
            "Cap",
            "Cap",
            "Cap",
            "THR",
            "Valid"
        }));

        report.AppendLine(WriteRefrigerantBalanceTable(new[]
        {
            string.Empty,
            "°F",
            "°F",
            "°F",
            "°F",
            "%",
            "%",
            "MBH",
            "MBH",
            "MBH",
            "MBH",
            "T/F"
        }));

        return report;
    }

    /// <summary>
    /// Column widths for the 20-column mass-flow balance table, shared by its header and data rows.
    /// A full row is 134 characters wide.
    /// </summary>
    private static List<int> GetColumnWidthsRefrigerantMassFlowBalance()
    {
        const int capacity = 20;
        List<int> columnWidths = new(capacity);
        // SetCount gives the list 20 default entries so the span can assign each index directly;
        // the span stays valid because the list is not resized afterwards.
        CollectionsMarshal.SetCount(columnWidths, capacity);
        Span<int> columnWidthsSpan = CollectionsMarshal.AsSpan(columnWidths);

        columnWidthsSpan[0] = 2;  // ID
        columnWidthsSpan[1] = 7;  // Evap Temp
        columnWidthsSpan[2] = 7;  // Cond Temp
        columnWidthsSpan[3] = 7;  // Comp Suct
        columnWidthsSpan[4] = 7;  // Comp Disc
        columnWidthsSpan[5] = 6;  // Evap Bal
        columnWidthsSpan[6] = 6;  // Cond Bal
        columnWidthsSpan[7] = 8;  // Evap Cap
        columnWidthsSpan[8] = 8;  // Cond Cap
        columnWidthsSpan[9] = 7;  // Comp Pwr
        columnWidthsSpan[10] = 8; // Comp THR
        columnWidthsSpan[11] = 6; // Evap SH
        columnWidthsSpan[12] = 6; // Comp SH
        columnWidthsSpan[13] = 6; // Evap Qual
        columnWidthsSpan[14] = 6; // Cond SC
        columnWidthsSpan[15] = 8; // Comp Mdot In
        columnWidthsSpan[16] = 8; // Comp Mdot Out
        columnWidthsSpan[17] = 8; // Evap Mdot
        columnWidthsSpan[18] = 8; // Cond Mdot
        columnWidthsSpan[19] = 5; // Comp Env

        return columnWidths;
    }

    /// <summary>
    /// Three header rows for the 20-column mass-flow table. Each header cell is right-aligned to
    /// the width of its column from GetColumnWidthsRefrigerantMassFlowBalance.
    /// </summary>
    private static StringBuilder GetHeaderRefrigerantMassFlowBalance()
    {
        const int capacity = 20;
        List<string[]> columnHeaders = new(capacity);
        CollectionsMarshal.SetCount(columnHeaders, capacity);
        Span<string[]> columnHeadersSpan = CollectionsMarshal.AsSpan(columnHeaders);

        columnHeadersSpan[0] = ["", "#", ""]; // ID
        columnHeadersSpan[1] = ["Evap", "Temp", "°F"];
        columnHeadersSpan[2] = ["Cond", "Temp", "°F"];
        columnHeadersSpan[3] = ["Comp", "Suct", "d°F"];
        columnHeadersSpan[4] = ["Comp", "Disc", "d°F"];
        columnHeadersSpan[5] = ["Evap", "Bal", "d°F"];  // Evap Bal
        columnHeadersSpan[6] = ["Cond", "Bal", "d°F"];  // Cond Bal
        columnHeadersSpan[7] = ["Evap", "Cap", "MBH"];
        columnHeadersSpan[8] = ["Cond", "Cap", "MBH"];
        columnHeadersSpan[9] = ["Comp", "Pwr", "MBH"];
        columnHeadersSpan[10] = ["Comp", "THR", "MBH"];
        columnHeadersSpan[11] = ["Evap", "SH", "d°F"];
        columnHeadersSpan[12] = ["Comp", "SH", "d°F"];
        columnHeadersSpan[13] = ["Evap", "Qual", ""];
        columnHeadersSpan[14] = ["Cond", "SC", "d°F"];
        columnHeadersSpan[15] = ["Comp", "Mdot", "In"];
        columnHeadersSpan[16] = ["Comp", "Mdot", "Out"];
        columnHeadersSpan[17] = ["Evap", "Mdot", "lbm/h"];
        columnHeadersSpan[18] = ["Cond", "Mdot", "lbm/h"];
        columnHeadersSpan[19] = ["Comp", "Env", "Y/N"];

        var headers = columnHeaders;

        var columnWidths = GetColumnWidthsRefrigerantMassFlowBalance();

        var report = new StringBuilder();

        // Walks the header rows, taking row i of every column's three-part header, so each
        // column's name, qualifier and unit stack vertically.
        for (var i = 0; i < 3; i++) // Rows
        {
            for (var j = 0; j < headers.Count; j++) // Columns
            {
                report.Append(headers[j][i].PadLeft(columnWidths[j]));
            }

            report.Append(Environment.NewLine);
        }

        return report;
    }

    /// <summary>
    /// Returns a list of count empty strings, used as a placeholder column so the summary row loops
    /// can index every cell even when a side has no data.
    /// </summary>
    private static List<string> CreateEmptyColumns(int count)
    {
        List<string> columns = new(count);

        for (var i = 0; i < count; i++)
        {
            columns.Add(string.Empty);
        }

        return columns;
    }
}
