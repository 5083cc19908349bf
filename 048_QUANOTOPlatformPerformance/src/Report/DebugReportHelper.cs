/*
 * Turns the computed results of one unit operating mode into a fixed-width plain-text debug
 * report, and writes heat pump table results to a text file that it then opens. PrintDebugReport
 * fills one StringBuilder in order: a banner header, the input conditions, one block per module,
 * then unit efficiency and power totals. Each module output is matched by its runtime type to a
 * writer that returns that module's text. Most writers share one frame of header, entering
 * connections, marked body, leaving connections and footer. Refrigeration data is grouped per
 * refrigeration system, and the shared static printModuleBody flag is read at call time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using System.Diagnostics;

namespace QUANOTO.Platform.Performance.Report
{
    //This class would be best served as a "module" of perfomance. But that would involve a lot of refactoring.
    internal static class DebugReportHelper
    {
        #region Constants

        /// <summary>
        /// Tab strings used to indent lines under a module or section label. indentDouble nests one
        /// level deeper, for example the per-filter lines inside a filter bank, which sit under the
        /// single-tab bank lines.
        /// </summary>
        public const string indentSingle = "\t";
        public const string indentDouble = "\t\t";
        public const string columnLength = "7";
        /// <summary>
        /// Unlike the const fields above, this is a mutable static flag shared by every caller in
        /// the process. Module writers read it when they run, so setting it to false drops the
        /// bodies of filter, heater, damper, coil and refrigeration modules from all later reports.
        /// Headers, connections and the " ++" markers still print. Some writers, such as the fan
        /// and M2 coil writers, print their bodies without checking it.
        /// </summary>
        public static bool printModuleBody = true;

        #endregion Constants

        #region Methods

        /// <summary>
        /// Builds the debug report text for one operating mode.
        /// </summary>
        internal static StringBuilder PrintDebugReport(UnitPerformanceModeOutput performance, PerformanceConfiguration pConfig, OperatingCondition operatingCondition = null)
        {
            // Modules are written in the order of ModuleOutputList. The header lists module names
            // from this same list, so the name list and the module blocks below appear in the same
            // order.
            List<ModuleOutput> modules = performance.ModuleOutputList;
            var report = new StringBuilder();
            // The header goes first because it holds the banner and the module list. WriteInputs
            // writes nothing when operatingCondition is null, for example when this overload is
            // called without it, so the report then runs from the header straight into the first
            // module block.
            WriteDebugReportHeader(report, performance);
            WriteInputs(report, operatingCondition, pConfig, performance);

            foreach (var module in modules)
            {
                // Type patterns are tried from top to bottom and the first match wins. The
                // compiler rejects a case that an earlier case already covers, so the ModuleOutput
                // case must stay last. It acts as the catch-all for any listed-type miss and
                // prints only the connections frame.
                switch (module)
                {
                    case ModuleM2CoilDXOutput moduleDxCoil:
                        report.Append(GetTextModuleM2CoilDXOutput(moduleDxCoil));
                        break;

                    case ModuleM2CoilCWOutput moduleChilledWaterCoil:
                        report.Append(GetTextModuleM2CoilCWOutput(moduleChilledWaterCoil));
                        break;

                    case ModuleFilterOutput modulePreFilter:
                        report.Append(GetTextModuleFilterOutput(modulePreFilter));
                        break;

                    case ModuleSoundAttenuatorOutput moduleSoundAttenuator:
                        report.Append(GetTextModuleSoundAttenuatorOutput(moduleSoundAttenuator));
                        break;

                    case ModuleFanOutput fan:
                        report.Append(GetTextModuleFanOutput(fan));
                        break;

                    case ModuleHeaterOutput moduleHeater:
                        report.Append(GetTextModuleHeaterOutput(moduleHeater));
                        break;

                    case ModuleHeaterOutputDirectFire moduleDirectFireHeater:
                        report.Append(GetTextModuleHeaterDirectFireOutput(moduleDirectFireHeater));
                        break;

                    case ModuleEnergyRecoveryOutput modulerErc:
                        report.Append(GetTextModuleEnergyRecoveryOutput(modulerErc));
                        break;

                    case ModuleDamperMixingOutput moduleDamper:
                        report.Append(GetTextModuleDamperMixingOutput(moduleDamper));
                        break;

                    case ModuleDivertingAirOutput moduleAirDiverter:
                        report.Append(GetTextModuleDivertingAirOutput(moduleAirDiverter));
                        break;

                    case ModuleMixingAirOutput moduleAirMixer:
                        report.Append(GetTextModuleMixingAirOutput(moduleAirMixer));
                        break;

                    case ModuleOpeningOutput moduleOpening:
                        report.Append(GetTextModuleOpeningOutput(moduleOpening));
                        break;

                    case ModuleAirToAirRefrigerationOutput moduleAirToAirDx:
                        report.Append(GetTextModuleAirToAirRefrigerationOutput(moduleAirToAirDx));
                        break;

                    case ModuleCondensingUnitAirCooledOutput moduleCondensingUnitAc:
                        report.Append(GetTextModuleCondensingUnitAirCooledOutput(moduleCondensingUnitAc));
                        break;

                    case ModuleAirToWaterRefrigerationOutput moduleAirToWaterDx:
                        report.Append(GetTextModuleAirToWaterRefrigerationOutput(moduleAirToWaterDx));
                        break;

                    case ModuleWaterToAirRefrigerationOutput moduleWaterToAirDx:
                        report.Append(GetTextModuleWaterToAirRefrigerationOutput(moduleWaterToAirDx));
                        break;

                    case ModuleSteamOutput moduleSteamCoil:
                        report.Append(GetTextModuleSteamOutput(moduleSteamCoil));
                        break;

                    case ModuleRefrigerantCoilOutput moduleCoil:
                        report.Append(GetTextModuleRefrigerantCoilOutput(moduleCoil));
                        break;

                    case ModuleWaterCoilOutput moduleWaterCoil:
                        report.Append(GetTextModuleWaterCoilOutput(moduleWaterCoil));
                        break;

                    case ModuleOutput moduleOutput:
                        report.Append(GetTextModuleOutput(moduleOutput));
                        break;
                    // Any non-null element matches the ModuleOutput case above, so only a null
                    // entry in the list reaches this default. The exception message carries this
                    // method's name.
                    default:
                        throw new NotImplementedException(MethodBase.GetCurrentMethod().Name);
                }
            }
            // Efficiency and power totals close the report after all module blocks. The builder is
            // returned unsaved, so storing or showing it is up to the caller. The heat pump table
            // overload below differs because it writes and opens a file itself.
            report.Append(GetTextIUnitPerformanceModeOutput(performance));
            return report;
        }

        /// <summary>
        /// Writes out the input conditions.
        /// </summary>
        private static void WriteInputs(StringBuilder report, OperatingCondition oc, PerformanceConfiguration pConfig, UnitPerformanceModeOutput unit)
        {
            // With no operating condition, nothing is written, not even the two trailing blank
            // lines at the end of this method.
            if (oc == null)
                return;

            string inputType;
            // The E4 setting is checked first, so it wins even when the inputs are also marked as
            // standard air. For example, UseE4AirFlowMethodology true with IsStandardAirInputs
            // true prints "E4", IsStandardAirInputs true alone prints "SCFM", and both false
            // prints "ACFM".
            if (pConfig.UseE4AirFlowMethodology)
                inputType = "E4";
            else if (oc.IsStandardAirInputs)
                inputType = "SCFM";
            else
                inputType = "ACFM";
            
            // The feature string type of the unit decides which inputs appear. The listed air-side
            // types share one layout built from the air stream points. CWC prints outside air plus
            // chiller fluid data. Any other type prints no inputs, only the two trailing blank
            // lines.
            switch (unit.FeatureString.FsType)
            {
                case QUANOTO.FeatureStrings.FeatureStringType.DX:
                case QUANOTO.FeatureStrings.FeatureStringType.ERC:
                case QUANOTO.FeatureStrings.FeatureStringType.MUA:
                case QUANOTO.FeatureStrings.FeatureStringType.RTU:
                case QUANOTO.FeatureStrings.FeatureStringType.PSH:
                case QUANOTO.FeatureStrings.FeatureStringType.SERCOMVERT:
                case QUANOTO.FeatureStrings.FeatureStringType.DesignHxNotBuild:
                case QUANOTO.FeatureStrings.FeatureStringType.TSC:
                case QUANOTO.FeatureStrings.FeatureStringType.AAF:
                    report.AppendLine("Inputs: Air flow methodology - " + inputType);
                    // This tests the inputs flag, not the chosen methodology label. The altitude
                    // setting therefore also shows under E4 whenever the inputs are standard air.
                    if (oc.IsStandardAirInputs)
                        report.AppendLine($" SCFM at altitude: {pConfig.UseScfmInputAtAltitude}");
                    report.AppendLine();

                    report.AppendLine($" Altitude: {oc.Altitude}");
                    report.AppendLine();

                    report.AppendLine(" Outside air:");
                    // Append, not AppendLine, keeps the flow and the DB/WB values on one line.
                    // Flow uses f0, so 2000.6 prints as 2001, while the temperatures print in
                    // their default format.
                    report.Append($"  Air flow: {oc.OutsideAirStreamPoint.StandardVolumetricFlowRate:f0}");
                    report.AppendLine($"  DB/WB: {oc.OutsideAirStreamPoint.DryBulb}/{oc.OutsideAirStreamPoint.WetBulb}");
                    report.AppendLine();

                    report.AppendLine(" Return air:");
                    report.Append($"  Air flow: {oc.ReturnAirStreamPoint.StandardVolumetricFlowRate:f0}");
                    report.AppendLine($"  DB/WB: {oc.ReturnAirStreamPoint.DryBulb}/{oc.ReturnAirStreamPoint.WetBulb}");
                    report.AppendLine();

                    report.AppendLine(" Mixed air:");
                    report.Append($"  Air flow: {oc.MixedAirStreamPoint.StandardVolumetricFlowRate:f0}");
                    report.AppendLine($"  DB/WB: {oc.MixedAirStreamPoint.DryBulb}/{oc.MixedAirStreamPoint.WetBulb}");

                    // The space-air block is skipped under E4, so there the mixed-air line is the
                    // last air point shown.
                    if (!pConfig.UseE4AirFlowMethodology)
                    {
                        report.AppendLine();

                        report.AppendLine(" Space air:");
                        // The null-conditional reads leave the fields blank instead of throwing
                        // when no design point is set. The two appends then give "  Air flow:
                        // DB/WB: /".
                        report.Append($"  Air flow: {oc.DesignAirStreamPoint?.StandardVolumetricFlowRate:f0}");
                        report.AppendLine($"  DB/WB: {oc.DesignAirStreamPoint?.DryBulb}/{oc.DesignAirStreamPoint?.WetBulb}");
                        // When inputs are actual air, a standard-air point is rebuilt from the
                        // design point at site altitude so its SCFM can be shown, when one is set.
                        if (!oc.IsStandardAirInputs && oc.DesignAirStreamPoint is not null)
                        {
                            var designStreamPoit = new AirStreamPoint(
                            AirStreamPointFlowInputOption.SCFM,
                            oc.DesignAirStreamPoint.StandardVolumetricFlowRate,
                            PsychrometricInputOption.TdbTwb,
                            oc.DesignAirStreamPoint.DryBulb,
                            oc.DesignAirStreamPoint.WetBulb,
                            oc.Altitude);
                            report.AppendLine();
                            // F2 prints the rebuilt SCFM with two decimals, unlike the f0 flow
                            // lines above. The line appears only in the non-E4 branch and only for
                            // actual-air inputs.
                            report.AppendLine($"  SCFM: {designStreamPoit.StandardVolumetricFlowRate:F2}");
                        }
                    }

                    // Condenser fluid data is printed only when the unit options include a
                    // water-cooled condenser. The concentration, GPM and temperature values are
                    // shown unformatted.
                    if (unit.FeatureString.UnitOptions.Has_WaterCooledCond)
                    {
                        report.AppendLine();

                        report.AppendLine(" Fluid Properties:");
                        report.AppendLine($"  Type: {oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType}");
                        report.AppendLine($"  Glycol %: {oc.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration}");
                        report.AppendLine($"  GPM: {oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate}");
                        report.AppendLine($"  Entering Water Temp (deg F): {oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature}");
                    }
                    break;

                // CWC has no methodology line and no return, mixed or space air. Besides the
                // chiller fluid stream it prints the building flow and head values, which are kept
                // separately on the operating condition.
                case QUANOTO.FeatureStrings.FeatureStringType.CWC:
                    report.AppendLine($" Altitude: {oc.Altitude}");
                    report.AppendLine();
                    report.AppendLine(" Outside air:");
                    report.AppendLine($"  DB/WB: {oc.OutsideAirStreamPoint.DryBulb}/{oc.OutsideAirStreamPoint.WetBulb}");
                    report.AppendLine();
                    report.AppendLine(" Fluid Properties:");
                    report.AppendLine($"  Type: {oc.ChillerFluidStreamPoint.FluidPoint.FluidType}");
                    report.AppendLine($"  Glycol %: {oc.ChillerFluidStreamPoint.FluidPoint.VolumetricConcentration}");
                    report.AppendLine($"  GPM: {oc.ChillerFluidStreamPoint.VolumetricFlowRate}");
                    report.AppendLine($"  Building GPM: {oc.ChillerBuildingFlowRate_gpm}");
                    report.AppendLine($"  Building PD (ft): {oc.ChillerBuildingHead_ft}");
                    report.AppendLine($"  Entering Water Temp (deg F): {oc.ChillerFluidStreamPoint.FluidPoint.Temperature}");
                    break;

                default:
                    break;
            }
            // These two blank lines run for every feature string type, including the default, and
            // separate the inputs from the first module block.
            report.AppendLine();
            report.AppendLine();
        }

        /// <summary>
        /// Writes out the debug report header.
        /// </summary>
        private static StringBuilder WriteDebugReportHeader(StringBuilder report, UnitPerformanceModeOutput unit)
        {
            // Fixed banner lines. Backslashes are escaped in the source, so each printed line has
            // single backslashes and is narrower than it looks here.
            report.AppendLine(" ____       _                   ____                       _    ");
            report.AppendLine("|  _ \\  ___| |__  _   _  __ _  |  _ \\ ___ _ __   ___  _ __| |_  ");
            report.AppendLine("| | | |/ _ \\ '_ \\| | | |/ _` | | |_) / _ \\ '_ \\ / _ \\| '__| __| ");
            report.AppendLine("| |_| |  __/ |_) | |_| | (_| | |  _ <  __/ |_) | (_) | |  | |_  ");
            report.AppendLine("|____/ \\___|_.__/ \\__,_|\\__, | |_| \\_\\___| .__/ \\___/|_|   \\__| ");
            report.AppendLine("                        |___/            |_|                    ");
            report.AppendLine();

            // The unit feature string identifies the unit. A second feature string line is added
            // only when a condensing unit feature string is present, so units without one get one
            // line fewer.
            report.AppendLine("Unit FS: " + unit.FeatureString.FullFeatureString);

            if (unit.FeatureStringCondensingUnit != null)
                report.AppendLine("Unit CU FS: " + unit.FeatureStringCondensingUnit.FullFeatureString);

            report.AppendLine($"Site Altitude: {unit.SiteAltitude}");

            report.AppendLine($"Operating Mode: {unit.OperatingMode}");

            // The count and the four-space-indented names give a table of contents. They come from
            // the same list PrintDebugReport walks, so they match the module blocks that follow.
            report.AppendLine($"Unit Modules: {unit.ModuleOutputList.Count}");
            foreach (var moduleOutput in unit.ModuleOutputList)
            {
                report.AppendLine("    " + moduleOutput.ModuleName);
            }

            report.AppendLine();

            return report;
        }

        /// <summary>
        /// Writes a heat pump table, one row per record, to a text file through OpenDebugReport and
        /// opens it. Nothing is returned to the caller.
        /// </summary>
        internal static void PrintDebugReport(List<HeatPumpTableOutput> tables)
        {
            // A null or empty list returns before any text is built. No DebugFiles folder is
            // created and no file is written or opened.
            if (tables == null || tables.Count <= 0)
            {
                return;
            }

            // The header widths match the row format below: 7 for the six temperatures, 9 for the
            // two capacity columns and 5 for COP. All are right-aligned with " | " between
            // columns, so each label sits over its values.
            StringBuilder report = new StringBuilder();

            //write out the headers.
            report.AppendLine(
                $"{ "OA DB", 7}" + " | " +
                $"{ "OA WB", 7}" + " | " +
                $"{ "MA DB", 7}" + " | " +
                $"{ "MA WB", 7}" + " | " +
                $"{ "LA DB", 7}" + " | " +
                $"{ "LA WB", 7}" + " | " +
                $"{"Capacity", 9}" + " | " +
                $"{"Integ Cap", 9}" + " | " +
                $"{ "COP", 5}");
            
            foreach (HeatPumpTableOutput record in tables)
            {
                // Each record becomes one row. Temperatures and COP use F2, giving two decimals,
                // and the capacity values are divided by 1000 before formatting, so the table is
                // in thousands of BTU/h.
                report.AppendLine(
                    $"{record.TemperatureOutsideAirDryBulb_F,7:F2}" + " | " +
                    $"{record.TemperatureOutsideAirWetBulb_F,7:F2}" + " | " +
                    $"{record.TemperatureMixedAirDryBulb_F,7:F2}" + " | " +
                    $"{record.TemperatureMixedAirWetBulb_F,7:F2}" + " | " +
                    $"{record.TemperatureLeavingAirDryBulb_F,7:F2}" + " | " +
                    $"{record.TemperatureLeavingAirWetBulb_F,7:F2}" + " | " +
                    $"{record.CapacityHeatPumpTotal_btuHR / 1000,9:F2}" + " | " +
                    $"{record.CapacityHeatPumpTotal_btuHR / 1000,9:F2}" + " | " +
                    $"{record.CoefficientOfPerformance,5:F2}");
            }

            // The name given here becomes part of the file name, so the report lands in
            // HeatPumpTableModeModuleReport.txt. Each call replaces the previous file of that
            // name.
            OpenDebugReport("HeatPumpTable", report.ToString());
        }

        /// <summary>
        /// Writes a debug report to the DebugFiles folder and opens it.
        /// </summary>
        private static void OpenDebugReport(string operationMode, string report)
        {
            // The file name is the given operation mode followed by "ModeModuleReport". For
            // example, "HeatPumpTable" gives HeatPumpTableModeModuleReport.txt.
            var fileName = $"{operationMode}ModeModuleReport";
            // The folder is resolved next to the executing assembly's file, not the current
            // working directory. This keeps the output in one place however the process was
            // started.
            var simulatorFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var folder = Path.Combine(simulatorFolder, "DebugFiles");

            // The DebugFiles folder is created on first use. Directory.CreateDirectory would not
            // fail if it already existed, so the check only skips an unneeded call.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            var filePath = Path.Combine(folder, $"{fileName}.txt");

            // Passing false opens the file for overwrite, not append. Before the report text it
            // writes the folder path and the current local date and time as the first two lines.
            // The using block closes the file before it is opened below.
            using (var writer = new StreamWriter(filePath, false))
            {
                writer.WriteLine(folder);
                writer.WriteLine(DateTime.Now);
                writer.Write(report);
            }

            // Process.Start is given the path of the closed file, leaving it to the operating
            // system's file association to show it. This runs only after the writer has been
            // disposed, so the file is complete.
            Process.Start(filePath);
        }

        /// <summary>
        /// Fallback writer for module types with no writer of their own. It keeps the usual frame
        /// of header, connections and markers, and prints a fixed line in place of a body whatever
        /// printModuleBody holds.
        /// </summary>
        private static string GetTextModuleOutput(ModuleOutput module)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(module));
            report.Append(GetTextEnteringModuleConnectionOutputList(module.EnteringConnections));
            report.AppendLine(" ++");

            //write out whatever is IN the module here here.
            report.AppendLine("Nothing in this module.");

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(module.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Either filter bank may be absent. Each present bank prints under its own label,
        /// pre-filter first and main filter second. With printModuleBody off, only the frame and
        /// connections remain.
        /// </summary>
        private static string GetTextModuleFilterOutput(ModuleFilterOutput moduleFilter)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleFilter));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleFilter.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleFilter.PreFilter != null)
                {
                    report.AppendLine($"Prefilter:");
                    report.Append(GetTextFilterBankOutput(moduleFilter.PreFilter));
                }
                if (moduleFilter.MainFilter != null)
                {
                    report.AppendLine($"Main filter:");
                    report.Append(GetTextFilterBankOutput(moduleFilter.MainFilter));
                }
            }
            
            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleFilter.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Prints the bank's entering air, then one four-line block per filter in list order, then
        /// the bank-level velocity and pressure drop. Those two go through RoundSignificantDigits
        /// at its default precision. An empty filter list leaves just the "Filters:" label. The
        /// energy recovery writer uses this for both of its filter banks.
        /// </summary>
        private static string GetTextFilterBankOutput(FilterBankOutput filterBank)
        {
            var report = new StringBuilder();

            report.AppendLine($"{indentSingle}Entering Air:");
            report.Append(GetTextAirStreamPoint(filterBank.EnteringAir));
            report.AppendLine($"{indentSingle}Filters:");
            foreach (var filter in filterBank.Filters)
            {
                report.AppendLine($"{indentDouble}Type: {filter.Type}");
                report.AppendLine($"{indentDouble}Quantity: {filter.Quantity}");
                report.AppendLine($"{indentDouble}Dimensions (H x L x D): {filter.Height} x {filter.Length} x {filter.Depth}");
                report.AppendLine($"{indentDouble}Max Velocity: {filter.MaxVelocityAllowed}");
            }
            report.AppendLine($"{indentSingle}Filter Bank Air Velocity: {MathFunctions.RoundSignificantDigits(filterBank.Velocity)}");
            report.AppendLine($"{indentSingle}Filter Bank Pressure Drop: {MathFunctions.RoundSignificantDigits(filterBank.PressureDropAirSide)}");

            return report.ToString();
        }

        /// <summary>
        /// Same frame as the filter writer, but with a single optional bank. When
        /// MainSoundAttenuator is null, or bodies are off, only the frame and connections print.
        /// </summary>
        private static string GetTextModuleSoundAttenuatorOutput(ModuleSoundAttenuatorOutput moduleSoundAttenuator)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleSoundAttenuator));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleSoundAttenuator.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleSoundAttenuator.MainSoundAttenuator != null)
                {
                    report.AppendLine($"Main sound attenuator:");
                    report.Append(GetTextSoundAttenuatorBankOutput(moduleSoundAttenuator.MainSoundAttenuator));
                }
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleSoundAttenuator.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Uses the same layout as GetTextFilterBankOutput: entering air, one four-line block per
        /// attenuator, then bank velocity and pressure drop rounded by RoundSignificantDigits.
        /// </summary>
        private static string GetTextSoundAttenuatorBankOutput(SoundAttenuatorBankOutput soundAttenuatorBank)
        {
            var report = new StringBuilder();

            report.AppendLine($"{indentSingle}Entering Air:");
            report.Append(GetTextAirStreamPoint(soundAttenuatorBank.EnteringAir));
            report.AppendLine($"{indentSingle}SoundAttenuators:");
            foreach (var soundAttenuator in soundAttenuatorBank.SoundAttenuators)
            {
                report.AppendLine($"{indentDouble}Type: {soundAttenuator.Type}");
                report.AppendLine($"{indentDouble}Quantity: {soundAttenuator.Quantity}");
                report.AppendLine($"{indentDouble}Dimensions (H x L x D): {soundAttenuator.Height} x {soundAttenuator.Length} x {soundAttenuator.Depth}");
                report.AppendLine($"{indentDouble}Max Velocity: {soundAttenuator.MaxVelocityAllowed}");
            }
            report.AppendLine($"{indentSingle}Sound Attenuator Bank Air Velocity: {MathFunctions.RoundSignificantDigits(soundAttenuatorBank.Velocity)}");
            report.AppendLine($"{indentSingle}Sound Attenuator Bank Pressure Drop: {MathFunctions.RoundSignificantDigits(soundAttenuatorBank.PressureDropAirSide)}");

            return report.ToString();
        }

        /// <summary>
        /// The fan body is written without checking printModuleBody. Every value is read through
        /// FanAssembly and its Fan and Motor, so the assembly must be set on the module. Sections
        /// follow this order: model and efficiency figures, entering air, operating point at actual
        /// air, the standard-air point, then motor speed and power.
        /// </summary>
        private static string GetTextModuleFanOutput(ModuleFanOutput fan)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(fan));
            report.Append(GetTextEnteringModuleConnectionOutputList(fan.EnteringConnections));
            report.AppendLine(" ++");

            //write out whatever is IN the module here here.
            report.AppendLine($"{indentSingle}Fan model: {fan.FanAssembly.Fan.Name} x {fan.FanAssembly.Fan.Quantity}");
            report.AppendLine($"{indentSingle}Motor model: {fan.FanAssembly.Motor.Name}");
            report.AppendLine($"{indentSingle}Fan drive: {fan.FanAssembly.FanDrive.ToString()}");
            report.AppendLine($"{indentSingle}Speed setting: {fan.FanAssembly.Fan.SpeedSetting.ToString()}");
            report.AppendLine($"{indentSingle}FEI: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FanEnergyIndex)}");
            report.AppendLine($"{indentSingle}FEI (new): {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FanEnergyIndex_new)}");
            report.AppendLine($"{indentSingle}FEI Motor Efficiency: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FEI_EfficiencyMotor)}");
            report.AppendLine($"{indentSingle}FEI VFD Efficiency: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FEI_EfficiencyVfd)}");
            report.AppendLine($"{indentSingle}FEI Motor Load Factor (AMCA214-21): {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FEI_AMCA214_21_MotorLoadFactor)}");
            report.AppendLine($"{indentSingle}FEPreference (AMCA214-21): {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FEI_AMCA214_21_FEPReference)}");
            report.AppendLine($"{indentSingle}FEPactual (AMCA214-21): {MathFunctions.RoundSignificantDigits(fan.FanAssembly.FEI_AMCA214_21_FEPActual)}");
            report.AppendLine($"{indentSingle}Based on operating mode of: {fan.ModeUsedForFanSizing} ");

            // These two pressure-drop lines print the stored values directly, unlike most fan
            // values here, which go through RoundSignificantDigits.
            report.AppendLine($"{indentSingle}Internal fan pressure drop: {fan.FanAssembly.Fan.PressureDropInternalFan}");
            report.AppendLine($"{indentSingle}User supplied internal fan loads (dirty filters, etc.): {fan.PressureDropExtraInsideUnit}");

            // Entering-air density and altitude are shown next to the operating point because they
            // tie the actual-air figures to the standard-air figures printed after them.
            report.AppendLine($"{indentSingle}Entering air: ");
            report.AppendLine($"{indentDouble}DB / WB: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.AirStreamEntering.DryBulb)} / {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.AirStreamEntering.WetBulb)}");
            report.AppendLine($"{indentDouble}Density: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.AirStreamEntering.Density)}");
            report.AppendLine($"{indentSingle}Operating point: ");
            report.AppendLine($"{indentDouble}Altitude: {fan.FanAssembly.Fan.AirStreamEntering.Altitude} ft");
            report.AppendLine($"{indentDouble}ACFM: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.OperatingPointActualAir.Airflow)}");
            report.AppendLine($"{indentDouble}SP: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.OperatingPointActualAir.StaticPressure)}");
            report.AppendLine($"{indentDouble}BHP: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.OperatingPointActualAir.BrakeHorsepower)}");
            report.AppendLine($"{indentDouble}RPM: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.RPM)}");

            report.AppendLine($"{indentSingle}Standard air point: ");
            report.AppendLine($"{indentDouble}SCFM: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.OperatingPointStandardAir.Airflow)}");
            report.AppendLine($"{indentDouble}SP: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.OperatingPointStandardAir.StaticPressure)}");
            report.AppendLine($"{indentDouble}BHP: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.OperatingPointStandardAir.BrakeHorsepower)}");
            report.AppendLine($"{indentDouble}RPM: {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan.RPM)}");

            report.AppendLine($"{indentSingle}Motor: ");
            // Operating motor RPM and available HP are rounded, while the nominal values after the
            // slash are printed as stored. This lets a reader compare the computed figure against
            // the rating.
            report.AppendLine($"{indentDouble}RPM (operating / nominal): {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Motor.RPM_operating)} / {fan.FanAssembly.Motor.RPM_nominal}");
            report.AppendLine($"{indentDouble}HP (available / nominal): {MathFunctions.RoundSignificantDigits(fan.FanAssembly.Motor.HP_available)} / {fan.FanAssembly.Motor.HP_nominal}");

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(fan.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// When bodies are on, writes the heater model, then input and output capacity as stored,
        /// then the air-side pressure drop and temperature rise rounded to significant digits.
        /// </summary>
        private static string GetTextModuleHeaterOutput(ModuleHeaterOutput moduleHeater)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleHeater));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleHeater.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                report.AppendLine($"{indentSingle}Heater: {moduleHeater.Heater.Model}");
                report.AppendLine($"{indentDouble}Capacity (input / output): {moduleHeater.Heater.CapacityInput_MBH} / {moduleHeater.Heater.CapacityOutput_MBH}");
                report.AppendLine($"{indentDouble}Pressure drop: {MathFunctions.RoundSignificantDigits(moduleHeater.Heater.PressureDropAirSide)}");
                report.AppendLine($"{indentDouble}Temperature rise: {MathFunctions.RoundSignificantDigits(moduleHeater.Heater.TemperatureRise)}");
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleHeater.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Each value carries its unit in the text, and the numeric values use F3 for three
        /// decimals, so a rise of 52.3 prints as 52.300 °F. The literal tab characters indent the
        /// same way indentSingle does.
        /// </summary>
        private static string GetTextModuleHeaterDirectFireOutput(ModuleHeaterOutputDirectFire moduleDirectFireHeater)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleDirectFireHeater));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleDirectFireHeater.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                report.AppendLine($"	Heater: {moduleDirectFireHeater.Heater.Model}");
                report.AppendLine($"	Capacity (input / output): {moduleDirectFireHeater.Heater.CapacityInput_MBH} MBH / {moduleDirectFireHeater.Heater.CapacityOutput_MBH} MBH");
                report.AppendLine($"	Pressure drop: {moduleDirectFireHeater.Heater.PressureDropAirSide:F3} psi");
                report.AppendLine($"	Max Temperature rise: {moduleDirectFireHeater.Heater.TemperatureRiseMaximum:F3} °F");
                report.AppendLine($"	Temperature rise: {moduleDirectFireHeater.Heater.TemperatureRise:F3} °F");
                report.AppendLine($"	Profile dimensions (H x W): {moduleDirectFireHeater.Heater.BurnerProfileHeight_in:F3} in x {moduleDirectFireHeater.Heater.BurnerProfileWidth_in:F3} in");
                report.AppendLine($"	Burner length: {moduleDirectFireHeater.Heater.BurnerLength_ft} ft");
                report.AppendLine($"	Burner turndown: {moduleDirectFireHeater.Heater.MaxTurndown}");
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleDirectFireHeater.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Optional parts print only when present. A bypass stream also needs flow above zero, so a
        /// bypass with zero SCFM is hidden. Each printed optional part ends with its own " ++"
        /// marker. When bodies are on, the energy recovery device section always follows, and it
        /// reads EnergyRecovery directly.
        /// </summary>
        private static string GetTextModuleEnergyRecoveryOutput(ModuleEnergyRecoveryOutput moduleErc)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleErc));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleErc.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                // The order of outside air bypass, outside air filters, exhaust bypass, exhaust
                // filters keeps the side-1 data ahead of the side-2 data. This matches the
                // pressure drop lines at the end.
                if (moduleErc.BypassAirStreamSide1 != null && moduleErc.BypassAirStreamSide1.StandardVolumetricFlowRate > 0)
                {
                    report.AppendLine($"Outside Air Bypass:");
                    report.Append(GetTextAirStreamPoint(moduleErc.BypassAirStreamSide1));
                    report.AppendLine(" ++");
                }

                if (moduleErc.OutsideAirFilterBank != null)
                {
                    report.AppendLine($"Outside Air Filter Bank:");
                    report.Append(GetTextFilterBankOutput(moduleErc.OutsideAirFilterBank));
                    report.AppendLine(" ++");
                }

                if (moduleErc.BypassAirStreamSide2 != null && moduleErc.BypassAirStreamSide2.StandardVolumetricFlowRate > 0)
                {
                    report.AppendLine($"Exhaust Air Bypass:");
                    report.Append(GetTextAirStreamPoint(moduleErc.BypassAirStreamSide2));
                    report.AppendLine(" ++");
                }

                if (moduleErc.ExhaustAirFilterBank != null)
                {
                    report.AppendLine($"Exhaust Air Filter Bank:");
                    report.Append(GetTextFilterBankOutput(moduleErc.ExhaustAirFilterBank));
                    report.AppendLine(" ++");
                }

                // Capacities, effectiveness and both side pressure drops are rounded to
                // significant digits. Side 1 is labelled outside air and side 2 return air in
                // these lines.
                report.AppendLine($"Energy Recovery Device:");
                report.AppendLine($"   Model: {moduleErc.EnergyRecovery.Model}");
                report.AppendLine($"   Capacities:");
                report.AppendLine($"        Total: {MathFunctions.RoundSignificantDigits(moduleErc.EnergyRecovery.CapacityTotal)}");
                report.AppendLine($"        Sensible: {MathFunctions.RoundSignificantDigits(moduleErc.EnergyRecovery.CapacitySensible)}");
                report.AppendLine($"        Latent: {MathFunctions.RoundSignificantDigits(moduleErc.EnergyRecovery.CapacityLatent)}");
                report.AppendLine($"   Effectiveness: {MathFunctions.RoundSignificantDigits(moduleErc.EnergyRecovery.EffectivenessTotal)}");
                report.AppendLine($"   Outside air pressure drop: {MathFunctions.RoundSignificantDigits(moduleErc.EnergyRecovery.PressureDropAirSide1)}");
                report.AppendLine($"   Return air pressure drop: {MathFunctions.RoundSignificantDigits(moduleErc.EnergyRecovery.PressureDropAirSide2)}");
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleErc.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// The outside and recirculated sides each have an optional damper and an optional cabinet
        /// part. When bodies print, the blank line between the two sides is always written, even if
        /// both sides are empty.
        /// </summary>
        private static string GetTextModuleDamperMixingOutput(ModuleDamperMixingOutput moduleDamper)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleDamper));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleDamper.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleDamper.DamperOutsideAir != null)
                {
                    report.AppendLine($"   Outside air damper:");
                    report.AppendLine($"    Size (L x W x T): {moduleDamper.DamperOutsideAir.BladeLength} x {moduleDamper.DamperOutsideAir.BladeWidth} x {moduleDamper.DamperOutsideAir.BladeThickness}");
                    report.AppendLine($"    Quantity: {moduleDamper.DamperOutsideAir.BladeQuantity}");
                    report.AppendLine($"    Velocity: {MathFunctions.RoundSignificantDigits(moduleDamper.DamperOutsideAir.AirVelocity)}");
                    report.AppendLine($"    Pressure drop: {MathFunctions.RoundSignificantDigits(moduleDamper.DamperOutsideAir.PressureDropAirSide)}");
                }
                if (moduleDamper.CabinetOutsideAir != null)
                {
                    report.AppendLine($"   Outside air cabinet pressure drop");
                    report.Append(GetTextCabinetPressureDrops(moduleDamper.CabinetOutsideAir));
                }
                report.AppendLine();
                if (moduleDamper.DamperRecirculatedAir != null)
                {
                    report.AppendLine($"   Recirculated air damper:");
                    report.AppendLine($"    Size (L x W x T): {moduleDamper.DamperRecirculatedAir.BladeLength} x {moduleDamper.DamperRecirculatedAir.BladeWidth} x {moduleDamper.DamperRecirculatedAir.BladeThickness}");
                    report.AppendLine($"    Quantity: {moduleDamper.DamperRecirculatedAir.BladeQuantity}");
                    report.AppendLine($"    Velocity: {MathFunctions.RoundSignificantDigits(moduleDamper.DamperRecirculatedAir.AirVelocity)}");
                    report.AppendLine($"    Pressure drop: {MathFunctions.RoundSignificantDigits(moduleDamper.DamperRecirculatedAir.PressureDropAirSide)}");
                }
                if (moduleDamper.CabinetRecirculatedAir != null)
                {
                    report.AppendLine($"   Recirculated air cabinet pressure drop");
                    report.Append(GetTextCabinetPressureDrops(moduleDamper.CabinetRecirculatedAir));
                }
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleDamper.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// The diverter body shows mass fractions and the incoming, primary and secondary airflows,
        /// each as SCFM / ACFM rounded to significant digits.
        /// </summary>
        private static string GetTextModuleDivertingAirOutput(ModuleDivertingAirOutput moduleAirDiverter)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleAirDiverter));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleAirDiverter.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                // The bypass percentage line applies only to the economizer and bypass diverter
                // types. It scales the secondary mass fraction by 100 with one decimal, so 0.25
                // prints as 25.0.
                if (moduleAirDiverter.ModuleTypeIdentifier == ModuleTypeEnum.DivertingAir_Economizer
                    || moduleAirDiverter.ModuleTypeIdentifier == ModuleTypeEnum.DivertingAir_Bypass)
                {
                    report.AppendLine($"   Bypass %: {moduleAirDiverter.DivertingAirOutput.DesiredLeavingSecondaryMassFlowFraction * 100:f1}");
                    report.AppendLine();
                }

                // The same secondary fraction is printed again here unscaled, next to the primary
                // fraction. With two outlets, the two lines would normally add up to about 1.
                report.AppendLine($"   Primary air stream mass fraction: {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.DesiredLeavingPrimaryMassFlowFraction)}");
                report.AppendLine($"   Secondary air stream mass fraction: {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.DesiredLeavingSecondaryMassFlowFraction)}");
                report.AppendLine();
                report.AppendLine($"   Incoming airflow (SCFM / ACFM): {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.IncomingAirFlowStandard)} / {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.IncomingAirFlowActual)}");
                report.AppendLine($"   Primary leaving airflow (SCFM / ACFM): {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.PrimaryLeavingAirFlowStandard)} / {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.PrimaryLeavingAirFlowActual)}");
                report.AppendLine($"   Secondary leaving airflow (SCFM / ACFM): {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.SecondaryLeavingAirFlowStandard)} / {MathFunctions.RoundSignificantDigits(moduleAirDiverter.DivertingAirOutput.SecondaryLeavingAirFlowActual)}");
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleAirDiverter.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// The body block is empty, so a mixer's output is only its frame and connections, whatever
        /// printModuleBody holds.
        /// </summary>
        private static string GetTextModuleMixingAirOutput(ModuleMixingAirOutput moduleAirMixer)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleAirMixer));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleAirMixer.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                //should be nothing here.
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleAirMixer.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Cabinet and damper details each print only when present. The damper lines show pressure
        /// drop, air flow, free area under the label "Opening face area", and velocity, all rounded
        /// to significant digits.
        /// </summary>
        private static string GetTextModuleOpeningOutput(ModuleOpeningOutput moduleOpening)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleOpening));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleOpening.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleOpening.CabinetDetails != null)
                {
                    report.Append(GetTextCabinetPressureDrops(moduleOpening.CabinetDetails));
                }

                if (moduleOpening.Damper != null)
                {
                    report.AppendLine($"   Damper pressure drop: " + MathFunctions.RoundSignificantDigits(moduleOpening.Damper.PressureDropAirSide));
                    report.AppendLine($"     Air flow: " + MathFunctions.RoundSignificantDigits(moduleOpening.Damper.AirFlow));
                    report.AppendLine($"     Opening face area: " + MathFunctions.RoundSignificantDigits(moduleOpening.Damper.FreeArea));
                    report.AppendLine($"     Opening velocity: " + MathFunctions.RoundSignificantDigits(moduleOpening.Damper.AirVelocity));
                }
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleOpening.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// No entering or leaving connections are written for this module. Only the header, the two
        /// markers and the footer surround the body. Each iteration prints its condenser bank rows,
        /// then its per-system refrigeration tables through GetTextRefrigerationPackage. A null
        /// iteration list leaves the body empty.
        /// </summary>
        private static string GetTextModuleCondensingUnitAirCooledOutput(ModuleCondensingUnitAirCooledOutput moduleCondensingUnitAc)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleCondensingUnitAc));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleCondensingUnitAc.CondensingUnit.IterationOutputList != null)
                {
                    foreach (RefrigerationPackageAirToAirIterationOutput iteration in moduleCondensingUnitAc.CondensingUnit.IterationOutputList)
                    {
                        report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));
                        report.Append(GetTextRefrigerationPackage(iteration));
                    }
                }
            }

            report.AppendLine(" ++");
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Outside air dry and wet bulb are printed after the entering connections and before the
        /// first marker. Volume, cabinet heat and adjusted capacity lines print whatever
        /// printModuleBody holds. Only the iteration tables and reheat data depend on it.
        /// </summary>
        internal static string GetTextModuleAirToAirRefrigerationOutput(ModuleAirToAirRefrigerationOutput moduleAirToAirDx)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleAirToAirDx));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleAirToAirDx.EnteringConnections));
            report.AppendLine();
            report.AppendLine($"	Outside Air:");
            report.Append(GetTextPsychrometricPoint(moduleAirToAirDx.OutsideAir));
            report.AppendLine(" ++");

            // A NaN volume means no coil volume is available and the line is skipped. When
            // present, the line shows the coil quantity and the volume per coil to two decimals,
            // for example "2 @ 150.25 in³".
            if (!double.IsNaN(moduleAirToAirDx.VolumePerIndoorCoil_in3))
            {
                report.AppendLine($"  Indoor Coil Volume (total): { moduleAirToAirDx.IndoorCoilQuantity } @ { moduleAirToAirDx.VolumePerIndoorCoil_in3:f2} in³");
            }

            if (!double.IsNaN(moduleAirToAirDx.VolumePerReheatCoil_in3) && moduleAirToAirDx.IndoorCoilQuantity > 0)
            {
                report.AppendLine($"  Reheat Coil Volume (total): { moduleAirToAirDx.ReheatCoilQuantity } @ { moduleAirToAirDx.VolumePerReheatCoil_in3:f2} in³");
            }

            // One line per refrigeration circuit volume is printed regardless of the NaN checks
            // above. An empty list prints nothing.
            foreach (RefrigerationCircuitVolume circuit in moduleAirToAirDx.VolumesPerCircuit_in3)
            {
                report.AppendLine($"  Circuit {circuit.SystemID} Volume: {circuit.Volume_in3:f2} in³");
            }

            // The blank separator is added only when at least one of the two coil volumes is a
            // number. With both NaN, the cabinet lines follow the circuit lines directly.
            if (!double.IsNaN(moduleAirToAirDx.VolumePerIndoorCoil_in3) || !double.IsNaN(moduleAirToAirDx.VolumePerReheatCoil_in3))
            {
                report.AppendLine();
            }

            // The four cabinet heat lines and the adjusted heat pump capacity use one decimal and
            // BTU/h, so 1234.56 prints as 1234.6 BTU/h.
            report.AppendLine($"{indentSingle}Cabinet heat gain pre coil: {moduleAirToAirDx.CabinetHeatGainBeforeCoil_btuHOUR:f1} BTU/h");
            report.AppendLine($"{indentSingle}Cabinet heat gain post coil: {moduleAirToAirDx.CabinetHeatGainAfterCoil_btuHOUR:f1} BTU/h");

            report.AppendLine($"{indentSingle}Cabinet heat loss pre coil: {moduleAirToAirDx.CabinetHeatLossBeforeCoil_btuHOUR:f1} BTU/h");
            report.AppendLine($"{indentSingle}Cabinet heat loss post coil: {moduleAirToAirDx.CabinetHeatLossAfterCoil_btuHOUR:f1} BTU/h");

            report.AppendLine($"{indentSingle}Ambient adjusted HP capacity: {moduleAirToAirDx.HeatPumpAmbientAdjustedCapacity_btuHOUR:f1} BTU/h");
            report.AppendLine();

            if (printModuleBody)
            {
                if (moduleAirToAirDx.RefrigerationPackage.RefrigerationPackageIterations != null)
                {
                    foreach (RefrigerationPackageAirToAirIterationOutput iteration in moduleAirToAirDx.RefrigerationPackage.RefrigerationPackageIterations)
                    {
                        report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));

                        // IsMassFlowBalance chooses the table layout for the whole package. The
                        // mass-flow version has 20 columns and adds superheat, quality,
                        // subcooling, mass flows and an envelope flag. The other has 12 columns
                        // with compressor capacity.
                        if (moduleAirToAirDx.RefrigerationPackage.IsMassFlowBalance)
                        {
                            report.Append(GetTextRefrigerationMassFlowBalancePackage(iteration));
                        }
                        else
                        {
                            report.Append(GetTextRefrigerationPackage(iteration));
                        }
                    }

                    // The reheat block is written once, after all iterations, and only when a
                    // leaving-air stream from the reheat exchanger exists. Math.Round gives whole
                    // BTU/h and by default rounds halves to even, so 1234.5 prints as 1234.
                    if (moduleAirToAirDx.RefrigerationPackage.AirStreamLeavingReheatHeatExchanger != null)
                    {
                        report.AppendLine($"Reheat:");
                        report.AppendLine($"{indentSingle}Reheat Capacity: {Math.Round(moduleAirToAirDx.RefrigerationPackage.CapacityTotalReheatCoil_btuHR)} BTU/h");
                        report.Append(GetTextAirStreamPoint(moduleAirToAirDx.RefrigerationPackage.AirStreamLeavingReheatHeatExchanger));
                    }
                }
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleAirToAirDx.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// The cabinet loss and adjusted capacity lines print with two decimals before the first
        /// marker, regardless of printModuleBody. Iterations go through the air-to-water overload
        /// of GetTextRefrigerationBalanceIterationOutputList, whose outdoor exchangers are
        /// water-to-refrigerant.
        /// </summary>
        private static string GetTextModuleAirToWaterRefrigerationOutput(ModuleAirToWaterRefrigerationOutput moduleAirToWaterDx)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleAirToWaterDx));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleAirToWaterDx.EnteringConnections));

            report.AppendLine($"  Cabinet heat loss pre coil: {moduleAirToWaterDx.CabinetHeatLossBeforeCoil_btuHOUR:f2} BTU/h");
            report.AppendLine($"  Cabinet heat loss post coil: {moduleAirToWaterDx.CabinetHeatLossAfterCoil_btuHOUR:f2} BTU/h");
            report.AppendLine($"  Ambient adjusted HP capacity: {moduleAirToWaterDx.HeatPumpAmbientAdjustedCapacity_btuH:f2} BTU/h");

            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleAirToWaterDx.RefrigerationPackage.RefrigerationPackageIterations != null)
                {
                    // For each iteration, the condenser bank rows come before that iteration's
                    // per-system tables. This keeps each iteration's data together when several
                    // iterations are listed.
                    foreach (RefrigerationPackageAirToWaterIterationOutput iteration in moduleAirToWaterDx.RefrigerationPackage.RefrigerationPackageIterations)
                    {
                        report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));
                        report.Append(GetTextRefrigerationBalanceIterationOutputList(iteration));
                    }
                    if (moduleAirToWaterDx.RefrigerationPackage.AirStreamLeavingReheatHeatExchanger != null)
                    {
                        report.AppendLine($"Reheat:");
                        report.AppendLine($"{indentSingle}Reheat Capacity: {Math.Round(moduleAirToWaterDx.RefrigerationPackage.CapacityTotalReheatCoil_btuHR)} BTU/h");
                        report.Append(GetTextAirStreamPoint(moduleAirToWaterDx.RefrigerationPackage.AirStreamLeavingReheatHeatExchanger));
                    }
                }
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleAirToWaterDx.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Water-to-air iterations use the overload of
        /// GetTextRefrigerationBalanceIterationOutputList whose indoor exchangers are
        /// water-to-refrigerant and whose outdoor exchangers are air-to-refrigerant. Each
        /// iteration's condenser bank rows print first.
        /// </summary>
        private static string GetTextModuleWaterToAirRefrigerationOutput(ModuleWaterToAirRefrigerationOutput moduleWaterToAirDx)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleWaterToAirDx));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleWaterToAirDx.EnteringConnections));

            report.AppendLine(" ++");

            if (printModuleBody)
            {
                if (moduleWaterToAirDx.RefrigerationPackage.RefrigerationPackageIterations != null)
                {
                    foreach (RefrigerationPackageWaterToAirIterationOutput iteration in moduleWaterToAirDx.RefrigerationPackage.RefrigerationPackageIterations)
                    {
                        report.Append(GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput));
                        report.Append(GetTextRefrigerationBalanceIterationOutputList(iteration));
                    }
                }
            }

            report.AppendLine(" ++");

            return report.ToString();
        }

        /// <summary>
        /// The three sections print in a fixed order and are not gated by printModuleBody. Each
        /// helper returns an empty builder when its object is null, so an absent hot water coil,
        /// package or DX coil leaves no text or label.
        /// </summary>
        private static string GetTextModuleM2CoilDXOutput(ModuleM2CoilDXOutput moduleDxCoil)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleDxCoil));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleDxCoil.EnteringConnections));
            report.AppendLine(" ++");

            report.AppendLine();
            // The header strings passed here become the section titles. Each helper writes its
            // title only after its null check, so no title appears for a missing part.
            report.Append(GetTextHeatExchangerAirToWaterOutput(moduleDxCoil.CoilHotWater, "HOT WATER COIL"));
            report.Append(GetTextRefrigerationPackageAirToWaterOutput(moduleDxCoil.RefrigerationPackage, "REFRIGERATION PACKAGE"));
            report.Append(GetTextHeatExchangerAirToRefrigerantOutput(moduleDxCoil.CoilDX, "DX COIL"));
            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleDxCoil.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Both coils go through the same air-to-water exchanger writer, cold water coil first. A
        /// null coil produces no text at all.
        /// </summary>
        private static string GetTextModuleM2CoilCWOutput(ModuleM2CoilCWOutput moduleM2ChilledWaterCoil)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleM2ChilledWaterCoil));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleM2ChilledWaterCoil.EnteringConnections));
            report.AppendLine(" ++");

            report.AppendLine();
            report.Append(GetTextHeatExchangerAirToWaterOutput(moduleM2ChilledWaterCoil.CoilColdWater, "DX COIL"));
            report.Append(GetTextHeatExchangerAirToWaterOutput(moduleM2ChilledWaterCoil.CoilHotWater, "HOT WATER COIL"));
            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleM2ChilledWaterCoil.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// When bodies are on, writes model, quantity and capacities, then the saturation
        /// temperature and inlet pressure from the entering steam state, then the air-side pressure
        /// drop. All values are rounded to significant digits.
        /// </summary>
        private static string GetTextModuleSteamOutput(ModuleSteamOutput moduleSteamCoil)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleSteamCoil));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleSteamCoil.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                report.AppendLine($"   Model: {moduleSteamCoil.CoilSteam.CoilModel}");
                report.AppendLine($"   Quantity: {moduleSteamCoil.CoilSteam.CoilQuantity}");
                report.AppendLine($"   Capacities:");
                report.AppendLine($"      Total: {MathFunctions.RoundSignificantDigits(moduleSteamCoil.CoilSteam.CapacityTotalIndoorCoil)}");
                report.AppendLine($"      Sensible: {MathFunctions.RoundSignificantDigits(moduleSteamCoil.CoilSteam.CapacitySensibleIndoorCoil)}");
                report.AppendLine($"      Latent: {MathFunctions.RoundSignificantDigits(moduleSteamCoil.CoilSteam.CapacityLatentIndoorCoil)}");
                report.AppendLine($"   Saturation temperature: {MathFunctions.RoundSignificantDigits(moduleSteamCoil.CoilSteam.WaterEntering.SaturationTemperature)}");
                report.AppendLine($"   Inlet pressure (psia): {MathFunctions.RoundSignificantDigits(moduleSteamCoil.CoilSteam.WaterEntering.Pressure)}");
                report.AppendLine($"   Pressure drop air side: {MathFunctions.RoundSignificantDigits(moduleSteamCoil.CoilSteam.PressureDropAirSide)}");
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleSteamCoil.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Same layout as the steam writer, but with entering and leaving water temperatures on one
        /// line and an added water-side pressure drop, taken from the property named in feet.
        /// </summary>
        private static string GetTextModuleWaterCoilOutput(ModuleWaterCoilOutput moduleWaterCoil)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleWaterCoil));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleWaterCoil.EnteringConnections));
            report.AppendLine(" ++");

            if (printModuleBody)
            {
                report.AppendLine($"   Model: {moduleWaterCoil.CoilWater.CoilModel}");
                report.AppendLine($"   Quantity: {moduleWaterCoil.CoilWater.CoilQuantity}");
                report.AppendLine($"   Capacities:");
                report.AppendLine($"      Total: {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.CapacityTotalIndoorCoil)}");
                report.AppendLine($"      Sensible: {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.CapacitySensibleIndoorCoil)}");
                report.AppendLine($"      Latent: {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.CapacityLatentIndoorCoil)}");
                report.AppendLine($"   Water Temperature (Entering / Leaving): {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.WaterEntering.Temperature)} / {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.WaterLeaving.Temperature)}");
                report.AppendLine($"   Pressure drop air side: {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.PressureDropAirSide)}");
                report.AppendLine($"   Pressure drop water side: {MathFunctions.RoundSignificantDigits(moduleWaterCoil.CoilWater.PressureDropWaterSide_ft)}");
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleWaterCoil.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// The " Indoor Coil" and " Reheat Coil" labels print even when bodies are off, so a reader
        /// can still tell whether a reheat coil exists. The exchanger writer gets an empty header
        /// because the label is already written.
        /// </summary>
        private static string GetTextModuleRefrigerantCoilOutput(ModuleRefrigerantCoilOutput moduleCoil)
        {
            var report = new StringBuilder();

            report.Append(WriteModuleDebugHeader(moduleCoil));
            report.Append(GetTextEnteringModuleConnectionOutputList(moduleCoil.EnteringConnections));
            report.AppendLine(" ++");

            report.AppendLine(" Indoor Coil");
            if (printModuleBody)
                report.Append(GetTextHeatExchangerAirToRefrigerantOutput(moduleCoil.IndoorCoil, string.Empty));

            if (moduleCoil.ReheatCoil != null)
            {
                report.AppendLine(" ++");

                report.AppendLine(" Reheat Coil");
                if (printModuleBody)
                    report.Append(GetTextHeatExchangerAirToRefrigerantOutput(moduleCoil.ReheatCoil, string.Empty));
            }

            report.AppendLine(" ++");
            report.Append(GetTextLeavingModuleConnectionOutputList(moduleCoil.LeavingConnections));
            report.Append(WriteModuleDebugFooter());

            return report.ToString();
        }

        /// <summary>
        /// Opens every module block. The feature string line appears only when the module has one.
        /// The final "\/---\/" line marks the start of module content and pairs with the "/\---/\"
        /// line from WriteModuleDebugFooter.
        /// </summary>
        private static StringBuilder WriteModuleDebugHeader(ModuleOutput module)
        {
            var report = new StringBuilder();

            report.AppendLine($"----------------------------------- ");
            report.AppendLine($"Module Name: {module.ModuleName}");
            report.AppendLine($"Module Type: {module.ModuleTypeIdentifier}");
            if (module.FeatureString != null)
                report.AppendLine($"FS: {module.FeatureString}");
            report.AppendLine($"\\/-------------------------------\\/ ");

            return report;
        }

        /// <summary>
        /// Closes a module block with the closing marker and a blank line, so consecutive module
        /// blocks are visually separated.
        /// </summary>
        private static StringBuilder WriteModuleDebugFooter()
        {
            var report = new StringBuilder();

            report.AppendLine($"/\\-------------------------------/\\ ");
            report.AppendLine();

            return report;
        }

        /// <summary>
        /// Unit totals for the mode. EER and COP are rounded to 5 significant digits, net capacity
        /// and power input to 8. Each component power is rounded to whole watts with Math.Round,
        /// which rounds halves to even.
        /// </summary>
        private static string GetTextIUnitPerformanceModeOutput(UnitPerformanceModeOutput performance)
        {
            var report = new StringBuilder();

            // The string.Empty prefix adds nothing, so the two summary lines start at column 0,
            // while the component power lines below are tab-indented.
            report.AppendLine($"{string.Empty}EER: {MathFunctions.RoundSignificantDigits(performance.EnergyEfficiency.EER, 5)} / COP: {MathFunctions.RoundSignificantDigits(performance.EnergyEfficiency.COP, 5)}");
            report.AppendLine($"{string.Empty}Net Capacity: {MathFunctions.RoundSignificantDigits(performance.EnergyEfficiency.CapacityUnitTotalNet_btuHR, 8)} / Power Input: {MathFunctions.RoundSignificantDigits(performance.EnergyEfficiency.PowerInput_W, 8)}");

            report.AppendLine($"{indentSingle}Compressor Power: {Math.Round(performance.EnergyEfficiency.PowerCompressor_W)}");
            report.AppendLine($"{indentSingle}Condenser Power: {Math.Round(performance.EnergyEfficiency.PowerCondenser_W)}");
            report.AppendLine($"{indentSingle}Indoor Fan Power: {Math.Round(performance.EnergyEfficiency.PowerIndoorFan_W)}");
            report.AppendLine($"{indentSingle}Indoor Pump Power: {Math.Round(performance.EnergyEfficiency.PowerIndoorPump_W)}");
            report.AppendLine($"{indentSingle}Controls/Misc Power: {Math.Round(performance.EnergyEfficiency.PowerControlCircuit_W)}");

            return report.ToString();
        }

        /// <summary>
        /// Null data returns an empty builder with no title. Otherwise, for each iteration it
        /// writes condenser bank rows, then full component detail (indoor air-to-refrigerant
        /// exchangers, outdoor water-to-refrigerant exchangers, compressors), then the per-system
        /// balance tables for that iteration.
        /// </summary>
        private static StringBuilder GetTextRefrigerationPackageAirToWaterOutput(RefrigerationPackageAirToWaterOutput data, string sectionHeader)
        {
            var report = new StringBuilder();

            if (data != null)
            {
                report.AppendLine(sectionHeader);

                foreach (var iteration in data.RefrigerationPackageIterations)
                {
                    //condenser bank output
                    StringBuilder cb = GetTextCondenserBankAirCooledBalanceIterationOutputList(iteration.CondenserBankOutput);
                    report.Append(cb);

                    //hx and compressor output
                    StringBuilder outputs = GetTextSummaryRefrigerantComponents(
                        iteration.IndoorHeatExchangerOutput,
                        iteration.OutdoorHeatExchangerOutput,
                        iteration.CompressorOutput);
                    report.Append(outputs);

                    //continue with balance iteration
                    report.Append(GetTextRefrigerationBalanceIterationOutputList(iteration));
                }
            }

            return report;
        }

        /// <summary>
        /// Writes one block per condenser bank, followed by a blank line. Airflow is rounded to one
        /// decimal and pressures use f3. The convergence fraction is scaled to percent before
        /// rounding, so 0.0123 becomes 1.23. An empty list adds nothing.
        /// </summary>
        private static StringBuilder GetTextCondenserBankAirCooledBalanceIterationOutputList(List<CondenserBankAirCooledBalanceIterationOutput> iterations)
        {
            var report = new StringBuilder();

            foreach (var iteration in iterations)
            {
                report.AppendLine($"{indentSingle}Condenser Bank Name: {iteration.CondenserBankName}");
                report.AppendLine($"{indentSingle}  Outdoor Heat Exchangers: {Math.Round(iteration.OutdoorHeatExchangersAirFlow, 1)}  ACFM / {iteration.OutdoorHeatExchangersPressureDrop:f3} in. w.g.");
                report.AppendLine($"{indentSingle}  Fan: {Math.Round(iteration.FanAirFlow, 1)} ACFM / {iteration.FanStaticPressure:f3} in. w.g. / {Math.Round(iteration.FanRPM, 1)} RPM");
                report.AppendLine($"{indentSingle}  Convergence Balance: {MathFunctions.RoundSignificantDigits(iteration.CondenserBankConvergenceFraction * 100, 3, 2)} %");
                report.AppendLine();
            }

            return report;
        }

        /// <summary>
        /// A null exchanger returns an empty builder, so callers can pass optional coils. The
        /// internal volume and circuit volume lines always print. Capacity, the two air rows and
        /// the circuit list appear only when the exchanger has at least one refrigeration circuit.
        /// </summary>
        private static StringBuilder GetTextHeatExchangerAirToRefrigerantOutput(HeatExchangerAirToRefrigerantOutput heatExchanger, string header)
        {
            var report = new StringBuilder();

            if (heatExchanger == null)
                return report;

            report.AppendLine($"{header}");
            // These negative widths are spliced into a composite format string, and a negative
            // alignment left-aligns. "{0,-18}" pads "  Entering Air:" (15 characters) with three
            // spaces to 18, so the DB, WB, SCFM and ACFM columns line up between rows.
            string x0 = "-18";
            string x1 = "-13";
            string x2 = "-13";
            string x3 = "-15";
            string x4 = "-20";

            // The label is left-aligned to 25. "  Heat Exchanger Model: " is 24 characters, so it
            // gets one more space. Models shorter than 5 characters are padded on the right to 5.
            report.AppendLine($"{"  Heat Exchanger Model: ",-25}{heatExchanger.CoilModel,-5}");

            report.AppendLine($"  Coil Internal Volume (total): {heatExchanger.VolumePerCoil_in3:f2} in³");
            foreach (RefrigerationCircuitVolume circuit in heatExchanger.VolumesPerCircuit_in3)
            {
                report.AppendLine($"  Circuit {circuit.SystemID} Volume: {circuit.Volume_in3:f2} in³");
            }
            report.AppendLine();

            if (heatExchanger.RefrigerationCircuits.Any())
            {
                report.AppendLine($"  Capacity (T/S/L): {MathFunctions.RoundSignificantDigits(heatExchanger.CapacityTotal, 8)} / {MathFunctions.RoundSignificantDigits(heatExchanger.CapacitySensible, 8)} / {MathFunctions.RoundSignificantDigits(heatExchanger.CapacityLatent, 8)}");
                report.AppendLine();
                report.AppendLine(string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}",
                    "  Entering Air:",
                    $"DB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirEntering.DryBulb, 5)}",
                    $"WB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirEntering.WetBulb, 5)}",
                    $"SCFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirEntering.StandardVolumetricFlowRate, 5)}",
                    $"ACFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirEntering.ActualVolumetricFlowRate, 5)}"));
                report.AppendLine(string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}",
                    "  Leaving Air:",
                    $"DB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirLeaving.DryBulb, 5)}",
                    $"WB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirLeaving.WetBulb, 5)}",
                    $"SCFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirLeaving.StandardVolumetricFlowRate, 5)}",
                    $"ACFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirLeaving.ActualVolumetricFlowRate, 5)}"));
                report.AppendLine();

                report.Append(GetTextRefrigerationCircuitOutputList(heatExchanger.RefrigerationCircuits));
            }

            return report;
        }

        /// <summary>
        /// Same layout as the air-to-refrigerant writer but with no volume or circuit lines. It
        /// reads the indoor-coil capacities and the air streams entering and leaving the indoor
        /// exchanger, and ends with water inlet and outlet rows from GetTextFluidStreamOutput. A
        /// null exchanger returns an empty builder.
        /// </summary>
        private static StringBuilder GetTextHeatExchangerAirToWaterOutput(HeatExchangerAirToWaterOutput heatExchanger, string header)
        {
            var report = new StringBuilder();

            if (heatExchanger == null)
                return report;

            report.AppendLine($"{header}");
            string x0 = "-18";
            string x1 = "-13";
            string x2 = "-13";
            string x3 = "-15";
            string x4 = "-20";

            report.AppendLine($"{"  Heat Exchanger Model: ",-25}{heatExchanger.CoilModel,-5}");

            report.AppendLine($"  Capacity (T/S/L): {MathFunctions.RoundSignificantDigits(heatExchanger.CapacityTotalIndoorCoil, 8)} / {MathFunctions.RoundSignificantDigits(heatExchanger.CapacitySensibleIndoorCoil, 8)} / {MathFunctions.RoundSignificantDigits(heatExchanger.CapacityLatentIndoorCoil, 8)}");
            report.AppendLine();
            report.AppendLine(string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}",
                "  Entering Air:",
                $"DB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamEnteringIndoorHeatExhanger.DryBulb, 5)}",
                $"WB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamEnteringIndoorHeatExhanger.WetBulb, 5)}",
                $"SCFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamEnteringIndoorHeatExhanger.StandardVolumetricFlowRate, 5)}",
                $"ACFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamEnteringIndoorHeatExhanger.ActualVolumetricFlowRate, 5)}"));
            report.AppendLine(string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}",
                "  Leaving Air:",
                $"DB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamLeavingIndoorHeatExhanger.DryBulb, 5)}",
                $"WB: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamLeavingIndoorHeatExhanger.WetBulb, 5)}",
                $"SCFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamLeavingIndoorHeatExhanger.StandardVolumetricFlowRate, 5)}",
                $"ACFM: {MathFunctions.RoundSignificantDigits(heatExchanger.AirStreamLeavingIndoorHeatExhanger.ActualVolumetricFlowRate, 5)}"));
            report.AppendLine();

            report.Append(GetTextFluidStreamOutput(heatExchanger.WaterEntering, heatExchanger.WaterLeaving));

            return report;
        }

        private static StringBuilder GetTextHeatExchangerWaterToRefrigerantOutput(HeatExchangerWaterToRefrigerantOutput heatExchanger, string header)
        {
            var report = new StringBuilder();

            if (heatExchanger == null)
                return report;

            report.AppendLine($"{header}");
            string x0 = "-18";
            // The widths differ from the air-side writers (18, 15, 20, 15, 20) to make room for
            // the pressure and "type @ concentration%" cells of the fluid rows.
            string x1 = "-15";
            string x2 = "-20";
            string x3 = "-15";
            string x4 = "-20";

            // Unlike the air-side writers, this model label has no two-space indent, so it starts
            // at column 0.
            report.AppendLine($"{"Heat Exchanger Model:",-25}{heatExchanger.HeatExchangerModel,-5}");

            report.AppendLine($"  Capacity (T/S/L): {MathFunctions.RoundSignificantDigits(heatExchanger.CapacityTotal, 8)} / {MathFunctions.RoundSignificantDigits(heatExchanger.CapacitySensible, 8)} / {MathFunctions.RoundSignificantDigits(heatExchanger.CapacityLatent, 8)}");
            // Each fluid row shows temperature, pressure and flow to 5 significant digits, then
            // fluid type and concentration, for example "Water @ 0%". The circuit list follows
            // with no blank line between.
            report.AppendLine(string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}",
                "  Entering Fluid",
                $"Temp: {MathFunctions.RoundSignificantDigits(heatExchanger.FluidEntering.Temperature, 5)}",
                $"Pressure: {MathFunctions.RoundSignificantDigits(heatExchanger.FluidEntering.Pressure, 5)}",
                $"GPM: {MathFunctions.RoundSignificantDigits(heatExchanger.FluidEntering.VolumetricFlow, 5)}",
                $"{heatExchanger.FluidEntering.FluidType.ToString()}" + " @ " + $"{heatExchanger.FluidEntering.VolumetricConcentration.ToString()}" + "%"));
            report.AppendLine(string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}",
                "  Leaving Fluid",
                $"Temp: {MathFunctions.RoundSignificantDigits(heatExchanger.FluidLeaving.Temperature, 5)}",
                $"Pressure: {MathFunctions.RoundSignificantDigits(heatExchanger.FluidLeaving.Pressure, 5)}",
                $"GPM: {MathFunctions.RoundSignificantDigits(heatExchanger.FluidLeaving.VolumetricFlow, 5)}",
                $"{heatExchanger.FluidLeaving.FluidType.ToString()}" + " @ " + $"{heatExchanger.FluidLeaving.VolumetricConcentration.ToString()}" + "%"));

            report.Append(GetTextRefrigerationCircuitOutputList(heatExchanger.RefrigerationCircuits));

            return report;
        }

        /// <summary>
        /// Prints the compressor model padded to 25, then inlet and outlet refrigerant rows laid
        /// out with the same six-column table as the refrigeration circuit rows, so compressor and
        /// circuit states line up.
        /// </summary>
        private static StringBuilder GetTextCompressorOutput(CompressorOutput compressor)
        {
            var report = new StringBuilder();

            report.AppendLine($"{$"Compressor Model:",-25}{compressor.CompressorModel,-5}");

            report.AppendLine(WriteRefrigerantCircuitTable("  Inlet:"
                , "Mass Flow: " + MathFunctions.RoundSignificantDigits(compressor.EnteringRefrigerant.Massflow, 6)
                , "Temp: " + MathFunctions.RoundSignificantDigits(compressor.EnteringRefrigerant.Temperature, 5)
                , "Sat Temp: " + MathFunctions.RoundSignificantDigits(compressor.EnteringRefrigerant.SaturationTemperature, 5)
                , "Pres: " + MathFunctions.RoundSignificantDigits(compressor.EnteringRefrigerant.Pressure, 5)
                , "Quality: " + MathFunctions.RoundSignificantDigits(compressor.EnteringRefrigerant.Quality, 4, 2)
                ));

            report.AppendLine(WriteRefrigerantCircuitTable("  Outlet:"
                , "Mass Flow: " + MathFunctions.RoundSignificantDigits(compressor.LeavingRefrigerant.Massflow, 6)
                , "Temp: " + MathFunctions.RoundSignificantDigits(compressor.LeavingRefrigerant.Temperature, 5)
                , "Sat Temp: " + MathFunctions.RoundSignificantDigits(compressor.LeavingRefrigerant.SaturationTemperature, 5)
                , "Pres: " + MathFunctions.RoundSignificantDigits(compressor.LeavingRefrigerant.Pressure, 5)
                , "Quality: " + MathFunctions.RoundSignificantDigits(compressor.LeavingRefrigerant.Quality, 3)
                ));

            return report;
        }

        /// <summary>
        /// For each circuit, a title row puts the SystemID in the second column, followed by inlet
        /// and outlet rows with mass flow, temperatures, pressure and quality. One blank line
        /// follows the whole list, not each circuit. An empty list yields just that blank line.
        /// </summary>
        private static StringBuilder GetTextRefrigerationCircuitOutputList(List<RefrigerationCircuitOutput> circuits)
        {
            var report = new StringBuilder();

            foreach (var circuit in circuits)
            {
                report.AppendLine(WriteRefrigerantCircuitTable("  Refrigeration Circuit: "
                    , circuit.SystemID.ToString()
                    , string.Empty
                    , string.Empty
                    , string.Empty
                    , string.Empty
                    ));
                report.AppendLine(WriteRefrigerantCircuitTable("  Inlet:"
                    , "Mass Flow: " + MathFunctions.RoundSignificantDigits(circuit.EnteringRefrigerant.Massflow, 6)
                    , "Temp: " + MathFunctions.RoundSignificantDigits(circuit.EnteringRefrigerant.Temperature, 5)
                    , "Sat Temp: " + MathFunctions.RoundSignificantDigits(circuit.EnteringRefrigerant.SaturationTemperature, 5)
                    , "Pres: " + MathFunctions.RoundSignificantDigits(circuit.EnteringRefrigerant.Pressure, 5)
                    , "Quality: " + MathFunctions.RoundSignificantDigits(circuit.EnteringRefrigerant.Quality, 4, 2)
                    ));

                report.AppendLine(WriteRefrigerantCircuitTable("  Outlet:"
                    , "Mass Flow: " + MathFunctions.RoundSignificantDigits(circuit.LeavingRefrigerant.Massflow, 6)
                    , "Temp: " + MathFunctions.RoundSignificantDigits(circuit.LeavingRefrigerant.Temperature, 5)
                    , "Sat Temp: " + MathFunctions.RoundSignificantDigits(circuit.LeavingRefrigerant.SaturationTemperature, 5)
                    , "Pres: " + MathFunctions.RoundSignificantDigits(circuit.LeavingRefrigerant.Pressure, 5)
                    , "Quality: " + MathFunctions.RoundSignificantDigits(circuit.LeavingRefrigerant.Quality, 4, 2)
                    ));
            }
            //extra line to divide entries.
            report.AppendLine();

            return report;
        }

        /// <summary>
        /// Writes one geometry row per exchanger and brackets the circuit slot used by the given
        /// system. writeHeader is never cleared inside the loop, so with true a header row is
        /// written above every exchanger's row, not once.
        /// </summary>
        private static StringBuilder GetCoilDescription(IEnumerable<HeatExchangerAirToRefrigerantOutput> hxcs, RefrigerationSystemID systemID, bool writeHeader)
        {
            var report = new StringBuilder();

            foreach (HeatExchangerAirToRefrigerantOutput hx in hxcs)
            {
                if (writeHeader)
                {
                    report.AppendLine(WriteHeatExchangerTableHeader(hx.CoilGeometry));
                }
                // FindIndex gives the position of this system's circuit within the exchanger's
                // circuit list. The value is -1 when the exchanger carries no circuit of this
                // system.
                var hxCircuit = hx.RefrigerationCircuits.FindIndex(c => c.SystemID == systemID);
                // The geometry is copied so that bracketing a value changes only this printed row.
                // The exchanger's own dictionary stays untouched for the next system's pass.
                var geom = new Dictionary<string, string>(hx.CoilGeometry);
                // Position 0 marks the CKT1 slot and position 1 the CKT2 slot. For -1, or any
                // later position, nothing is marked. A missing key also leaves the row unmarked.
                if (hxCircuit == 0)
                {
                    if (geom.ContainsKey("CKT1"))
                    {
                        string v = geom["CKT1"];
                        // The value is trimmed and wrapped in brackets, then padded back to its
                        // old length. For example, " 4  " (length 4) becomes "[4] ", keeping its
                        // width. A bare "4" becomes "[4]", one character wider than its header
                        // column.
                        geom["CKT1"] = $"[{v.Trim(' ')}]".PadRight(v.Length);
                    }
                }
                else if (hxCircuit == 1)
                {
                    if (geom.ContainsKey("CKT2"))
                    {
                        string v = geom["CKT2"];
                        geom["CKT2"] = $"[{v.Trim(' ')}]".PadRight(v.Length);
                    }
                }
                // WriteHeatExchangerTable sizes each cell to its own value length, so the row
                // lines up with a header built from the original, unbracketed values only when the
                // bracketing kept the length.
                report.AppendLine(WriteHeatExchangerTable(geom));
            }
            return report;
        }

        /// <summary>
        /// Same as the air-to-refrigerant overload, but for water-to-refrigerant exchangers. It
        /// reads their CoilGeometry and circuits in the same way and brackets the CKT1 or CKT2 slot
        /// for the given system.
        /// </summary>
        private static StringBuilder GetCoilDescription(IEnumerable<HeatExchangerWaterToRefrigerantOutput> hxcs, RefrigerationSystemID systemID, bool writeHeader)
        {
            var report = new StringBuilder();

            foreach (HeatExchangerWaterToRefrigerantOutput hx in hxcs)
            {
                if (writeHeader)
                {
                    report.AppendLine(WriteHeatExchangerTableHeader(hx.CoilGeometry));
                }
                var hxCircuit = hx.RefrigerationCircuits.FindIndex(c => c.SystemID == systemID);
                var geom = new Dictionary<string, string>(hx.CoilGeometry);
                if (hxCircuit == 0)
                {
                    if (geom.ContainsKey("CKT1"))
                    {
                        string v = geom["CKT1"];
                        geom["CKT1"] = $"[{v.Trim(' ')}]".PadRight(v.Length);
                    }
                }
                else if (hxCircuit == 1)
                {
                    if (geom.ContainsKey("CKT2"))
                    {
                        string v = geom["CKT2"];
                        geom["CKT2"] = $"[{v.Trim(' ')}]".PadRight(v.Length);
                    }
                }
                report.AppendLine(WriteHeatExchangerTable(geom));
            }
            return report;
        }

        /// <summary>
        /// Builds one header row and one value row per compressor. The columns depend on the
        /// compressor: model, then optional tandem models, then optional injection data, then seven
        /// modulation columns.
        /// </summary>
        private static StringBuilder GetCompressorDescription(IEnumerable<CompressorOutput> compressors, bool writeHeader)
        {
            var report = new StringBuilder();

            foreach (CompressorOutput compressor in compressors)
            {
                List<string> row0 = new List<string>() { "", "MODEL" };
                List<string> row1 = new List<string>() { "", compressor.CompressorModel };
                // Every value added to row0 and row1 is paired with one width here. WriteTable
                // therefore always receives as many widths as values and never throws for these
                // rows.
                List<int> row1Length = new List<int>() { 3, 25 };

                if (!string.IsNullOrWhiteSpace(compressor.TandemModel1))
                {
                    row0.Add("T1 MODEL");
                    row1.Add(compressor.TandemModel1);
                    row1Length.Add(20);
                }
                if (!string.IsNullOrWhiteSpace(compressor.TandemModel2))
                {
                    row0.Add("T2 MODEL");
                    row1.Add(compressor.TandemModel2);
                    row1Length.Add(20);
                }

                // Injection columns appear only for injection compressors. The two capacity
                // columns are added only when the injection state is not Off, so the column count
                // can differ between compressors.
                if (compressor is CompressorInjectionOutput injectionCompressor)
                {
                    row0.Add("INJ MODE");
                    row1.Add(injectionCompressor.InjectionState.ToString());
                    row1Length.Add(9);
                    if (injectionCompressor.InjectionState != CompressorInjectionState.Off)
                    {
                        row0.Add("ID CAP");
                        // The injection capacities are divided by 100 and printed with one
                        // decimal, so 24000 prints as 240.0.
                        row1.Add($"{injectionCompressor.CapacityIndoor_btuHOUR / 100:f1}");
                        row1Length.Add(8);

                        row0.Add("OD CAP");
                        row1.Add($"{injectionCompressor.CapacityOutdoor_btuHOUR / 100:f1}");
                        row1Length.Add(8);
                    }
                }

                row0.AddRange(
                    new[]
                    {
                        "MOD.:",
                        "VALUE",
                        "MIN",
                        "MAX",
                        "%",
                        "Stage",
                        ""
                    });
                // VALUE is the operating modulation rounded to one decimal. The % column is the
                // operating fraction times 100, rounded to one decimal, so 0.456 shows as 45.6.
                // Stage prints as operating/maximum, for example "2/3".
                row1.AddRange(
                    new[]
                    {
                        "",
                        $"{Math.Round(compressor.ModulationValueOperating, 1)}",
                        $"{compressor.ModulationValueMinimum}",
                        $"{compressor.ModulationValueMaximum}",
                        $"{Math.Round(compressor.ModulationFractionOperating * 100, 1)}",
                        $"{compressor.StageNumberOperating}/{compressor.StageNumberMaximum}",
                        ""
                    });
                // Seven widths for the seven modulation columns added to row0 and row1 above, so
                // the counts stay equal.
                row1Length.AddRange(new[] { 7, 7, 6, 6, 6, 6, 6 });

                // writeHeader is a by-value parameter, so clearing it affects only this loop. One
                // header row is written per call, laid out from the first compressor's columns,
                // and the caller's own flag is unchanged.
                if (writeHeader)
                {
                    report.AppendLine(WriteTable(row0.ToArray(), row1Length.ToArray()));
                    writeHeader = false;
                }
                report.AppendLine(WriteTable(row1.ToArray(), row1Length.ToArray()));
            }

            return report;
        }

        /// <summary>
        /// Writes the per-system tables of one air-to-air iteration. For every system ID found in
        /// the balancing output, it lists the system's outdoor and indoor exchangers, its
        /// compressors, one 12-column balance row per entry, and a summary table. A system with no
        /// balancing entries is not printed.
        /// </summary>
        internal static StringBuilder GetTextRefrigerationPackage(RefrigerationPackageAirToAirIterationOutput package)
        {
            var report = new StringBuilder();
            // The balancing output holds rows tagged by SystemID and LoopID. It drives both which
            // systems are printed and the rows of each balance table.
            var balances = package.RefrigerationBalancingOutput;

            //for every system, make a new one of these tables.
            //messes up 1 system table a little bit, but means we have the distinct systems before hand for redered output to keep data with the same system together
            foreach (var systemID in balances.Select(i => i.SystemID).Distinct())
            {
                report.AppendLine($"System:  {systemID.ToString()}");

                //hx and compressor output
                var outdoorHEX = package.OutdoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemID == systemID)).ToList();
                // An exchanger is included when any of its circuits belongs to this system, so one
                // exchanger shared by two systems appears under both.
                var indoorHEX = package.IndoorHeatExchangerOutput.Where(hx =>  hx.RefrigerationCircuits.Any(c => c.SystemID == systemID)).ToList();
                // This deferred Where query is enumerated again by the description and by the
                // summary. Both see the same compressors because nothing here changes the package
                // lists.
                var compressors = package.CompressorOutput.Where(c => c.SystemID == systemID);

                // The same true flag goes to all three description calls. Each coil gets its own
                // geometry header row, and the compressor rows get one header.
                bool writeHeader = true;

                report.AppendLine("Outdoor Hxs:");
                report.Append(GetCoilDescription(outdoorHEX, systemID, writeHeader));
                report.AppendLine();

                report.AppendLine("Indoor Hxs:");
                report.Append(GetCoilDescription(indoorHEX, systemID, writeHeader));
                report.AppendLine();

                report.AppendLine("Compressors:");
                report.Append(GetCompressorDescription(compressors, writeHeader));
                report.AppendLine();

                //write out balancing header below write out hxs and compressors
                report.Append(GetHeaderRefrigerantBalance());
                //port of the iterations. tried to use linq but it was ugly.
                foreach (var iteration in balances.Where(i => i.SystemID == systemID))
                {
                    // Temperatures use 5 significant digits and 3 decimals. The condenser
                    // convergence fraction is scaled by 100. Capacities and heat of rejection are
                    // multiplied by 0.001, so 36000 becomes 36 before rounding. The last column
                    // stays empty under the "Is Valid" heading.
                    report.AppendLine(WriteRefrigerantBalanceTable(
                            iteration.LoopID.ToString(),
                            MathFunctions.RoundSignificantDigits(iteration.SET_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SCT_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SST_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SDT_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorConvergenceFraction, 3, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserConvergenceFraction * 100, 3, 2),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorHeatOfRejection * 0.001, 5, 2),
                            string.Empty));
                }

                report.AppendLine();
                // Both exchanger lists here are air-to-refrigerant, so this resolves to the first
                // summary overload.
                report.Append(GetCompressorAndHxCircuitSummary(indoorHEX, outdoorHEX, compressors, systemID));
                report.AppendLine();
            }

            return report;
        }

        /// <summary>
        /// Mass-flow version of GetTextRefrigerationPackage. The layout is the same, but each
        /// balance row has 20 columns under GetHeaderRefrigerantMassFlowBalance. It adds superheat,
        /// inlet quality, subcooling and mass flows, plus Y or N for the compressor envelope.
        /// </summary>
        internal static StringBuilder GetTextRefrigerationMassFlowBalancePackage(RefrigerationPackageAirToAirIterationOutput package)
        {
            var report = new StringBuilder();
            var balances = package.RefrigerationBalancingOutput;

            //for every system, make a new one of these tables.
            //messes up 1 system table a little bit, but means we have the distinct systems before hand for redered output to keep data with the same system together
            foreach (var systemID in balances.Select(i => i.SystemID).Distinct())
            {
                report.AppendLine($"System:  {systemID.ToString()}");

                //hx and compressor output
                var outdoorHEX = package.OutdoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemID == systemID)).ToList();
                var indoorHEX = package.IndoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemID == systemID)).ToList();
                var compressors = package.CompressorOutput.Where(c => c.SystemID == systemID);

                // Again the flag gives a header above every coil row and one header above the
                // compressor rows.
                bool writeHeader = true;

                report.AppendLine("Outdoor Hxs:");
                report.Append(GetCoilDescription(outdoorHEX, systemID, writeHeader));
                report.AppendLine();

                report.AppendLine("Indoor Hxs:");
                report.Append(GetCoilDescription(indoorHEX, systemID, writeHeader));
                report.AppendLine();

                report.AppendLine("Compressors:");
                report.Append(GetCompressorDescription(compressors, writeHeader));
                report.AppendLine();

                //write out balancing header below write out hxs and compressors
                report.Append(GetHeaderRefrigerantMassFlowBalance());
                //port of the iterations. tried to use linq but it was ugly.
                foreach (var iteration in balances.Where(i => i.SystemID == systemID))
                {
                    // Temperatures and convergence values print with f1. The mass-flow rows carry
                    // compressor power in place of compressor capacity. Capacities, power and heat
                    // of rejection are scaled by 0.001, so 12000 becomes 12.
                    report.AppendLine(WriteRefrigerantBalanceTable(
                            iteration.LoopID.ToString(),
                            $"{iteration.SET_F:f1}",
                            $"{iteration.SCT_F:f1}",
                            $"{iteration.SST_F:f1}",
                            $"{iteration.SDT_F:f1}",
                            $"{iteration.EvaporatorConvergence:f1}",
                            $"{iteration.CondenserConvergence:f1}",
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorPower_btuHOUR * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorHeatOfRejection * 0.001, 5, 2),
                            $"{iteration.EvaporatorSuperheat:f1}",
                            $"{iteration.CompressorSuctionSuperheat:f1}",
                            $"{iteration.EvaporatorInletQuality:f2}",
                            $"{iteration.CondenserSubcooling:f1}",
                            MathFunctions.RoundSignificantDigits(iteration.CompressorInletMassFlow, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorOutletMassFlow, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorMassFlow, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserMassFlow, 5, 2),
                            iteration.IsCompressorEnvelopeValid ? "Y" : "N"));
                }

                report.AppendLine();
                // As in the other package writer, the exchangers here are air-to-refrigerant on
                // both sides, so the first summary overload is used.
                report.Append(GetCompressorAndHxCircuitSummary(indoorHEX, outdoorHEX, compressors, systemID));
                report.AppendLine();
            }

            return report;
        }

        /// <summary>
        /// Prints only the mass-flow balance tables for the given rows, grouped by system. There
        /// are no exchanger, compressor or summary sections. A blank line follows each system
        /// label, and an empty input produces an empty builder.
        /// </summary>
        internal static StringBuilder GetTextRefrigerationMassFlowBalanceTable(IEnumerable<RefrigerationBalanceIterationOutput> iterations)
        {
            var report = new StringBuilder();

            //for every system, make a new one of these tables.
            //messes up 1 system table a little bit, but means we have the distinct systems before hand for redered output to keep data with the same system together
            foreach (var systemID in iterations.Select(i => i.SystemID).Distinct().ToList())
            {
                // Each system gets its own label and its own three header rows before its balance
                // rows.
                report.AppendLine($"System:  {systemID.ToString()}");
                report.AppendLine();

                //write out balancing header below write out hxs and compressors
                report.Append(GetHeaderRefrigerantMassFlowBalance());
                //port of the iterations.  tried to use linq but it was ugly.
                foreach (var iteration in iterations.Where(i => i.SystemID == systemID))
                {
                    // Uses the same 20-column formatting as
                    // GetTextRefrigerationMassFlowBalancePackage, so tables from both methods line
                    // up when compared.
                    report.AppendLine(WriteRefrigerantBalanceTable(
                            iteration.LoopID.ToString(),
                            $"{iteration.SET_F:f1}",
                            $"{iteration.SCT_F:f1}",
                            $"{iteration.SST_F:f1}",
                            $"{iteration.SDT_F:f1}",
                            $"{iteration.EvaporatorConvergence:f1}",
                            $"{iteration.CondenserConvergence:f1}",
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorPower_btuHOUR * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorHeatOfRejection * 0.001, 5, 2),
                            $"{iteration.EvaporatorSuperheat:f1}",
                            $"{iteration.CompressorSuctionSuperheat:f1}",
                            $"{iteration.EvaporatorInletQuality:f2}",
                            $"{iteration.CondenserSubcooling:f1}",
                            MathFunctions.RoundSignificantDigits(iteration.CompressorInletMassFlow, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorOutletMassFlow, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorMassFlow, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserMassFlow, 5, 2),
                            iteration.IsCompressorEnvelopeValid ? "Y" : "N"));
                }
            }

            return report;
        }

        /// <summary>
        /// Water-to-air overload. Indoor exchangers are water-to-refrigerant and outdoor ones are
        /// air-to-refrigerant. Unlike the air-to-air writers, the exchanger and compressor sections
        /// follow one another with no blank lines between them.
        /// </summary>
        private static StringBuilder GetTextRefrigerationBalanceIterationOutputList(RefrigerationPackageWaterToAirIterationOutput refrigerationPackage)
        {
            var report = new StringBuilder();
            var balances = refrigerationPackage.RefrigerationBalancingOutput;

            //for every system, make a new one of these tables.
            //messes up 1 system table a little bit, but means we have the distinct systems before hand for redered output to keep data with the same system together
            foreach (var systemID in balances.Select(i => i.SystemID).Distinct().ToList())
            {
                report.AppendLine("System:  " + systemID.ToString());

                var outdoorHEX = refrigerationPackage.OutdoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemID == systemID)).ToList();
                var indoorHEX = refrigerationPackage.IndoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(c => c.SystemID == systemID)).ToList();
                var compressors = refrigerationPackage.CompressorOutput.Where(c => c.SystemID == systemID);

                // As in the other package writers, coils each get a geometry header row and
                // compressors get one header.
                bool writeHeader = true;

                report.AppendLine("Outdoor Hxs:");
                report.Append(GetCoilDescription(outdoorHEX, systemID, writeHeader));
                report.AppendLine("Indoor Hxs:");
                report.Append(GetCoilDescription(indoorHEX, systemID, writeHeader));
                report.AppendLine("Compressors:");
                report.Append(GetCompressorDescription(compressors, writeHeader));
                report.AppendLine();

                //write out balancing header below write out hxs and compressors
                report.Append(GetHeaderRefrigerantBalance());
                //port of the iterations. tried to use linq but it was ugly.
                foreach (var iteration in balances.Where(i => i.SystemID == systemID))
                {
                    // Both convergence fractions are scaled by 100 here, and capacities are scaled
                    // by 0.001, in the same 12-column layout as GetHeaderRefrigerantBalance.
                    report.AppendLine(WriteRefrigerantBalanceTable(
                            iteration.LoopID.ToString(),
                            MathFunctions.RoundSignificantDigits(iteration.SET_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SCT_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SST_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SDT_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorConvergenceFraction * 100, 3, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserConvergenceFraction * 100, 3, 2),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorHeatOfRejection * 0.001, 5, 2),
                            string.Empty));
                }

                report.AppendLine();
                // With water-to-refrigerant indoor and air-to-refrigerant outdoor exchangers, this
                // resolves to the second summary overload.
                report.Append(GetCompressorAndHxCircuitSummary(indoorHEX, outdoorHEX, compressors, systemID));
                report.AppendLine();
            }

            return report;
        }

        /// <summary>
        /// Builds a transposed summary in which each printed row is one metric. The five columns
        /// are the metric label, the indoor exchanger value, the outdoor exchanger value, a
        /// compressor label and a compressor value. Row i takes element i from each list, so all
        /// lists must keep the same order.
        /// </summary>
        private static StringBuilder GetCompressorAndHxCircuitSummary(IEnumerable<HeatExchangerAirToRefrigerantOutput> indoorCoils,
            IEnumerable<HeatExchangerAirToRefrigerantOutput> outdoorCoils,
            IEnumerable<CompressorOutput> compressors,
            RefrigerationSystemID systemID)
        {
            var report = new StringBuilder();
            // The widths are 24 for the metric label, 13 each for indoor and outdoor values, 20
            // for the compressor label and 13 for the compressor value.
            List<int> headerWidths = new List<int>(5) { 24, 13, 13, 20, 13 };
            // Position 0 is blank, so the first printed row carries the column names "Indoor Hxs",
            // "Outdoor Hxs" and "Compressors" from the value lists.
            List<string> headerValues = new List<string> { "", "Total capacity (BTU/h)", "Sens capacity (BTU/h)", "Air pres drop (in wg)", "Lvg air DB (°F)", "Lvg air WB (°F)", "Fluid temp (°F)", "Airflow (CFM)", "" };

            //indoor coil
            var CircuitIndoorAll = indoorCoils.SelectMany(coil => coil.RefrigerationCircuits.Where(c => c.SystemID == systemID));
            // A "*" is added to the leaving dry and wet bulb when any indoor coil also carries
            // another system's circuit. Those coil-level air values are then shared with that
            // other system.
            var star = indoorCoils.Any(coil => coil.RefrigerationCircuits.Any(c => c.SystemID != systemID)) ? "*" : string.Empty;
            // Eight empty strings keep the row count and leave the column blank when this system
            // has no indoor circuits.
            List<string> indoorCoilValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            // When circuits exist, at least one coil exists, so First() has an element. Capacities
            // and airflow are summed over this system's circuits. Pressure drop and leaving air
            // come from the first coil only, and the refrigerant temperature comes from the first
            // matching circuit.
            if (CircuitIndoorAll.Any())
            {
                indoorCoilValues = new List<string>(8) { "Indoor Hxs",
                    CircuitIndoorAll.Sum(c => c.CapacityTotal).ToString("F0"),
                    CircuitIndoorAll.Sum(c => c.CapacitySensible).ToString("F0"),
                    //Consolidated output of HX
                    indoorCoils.First().PressureDropAirSide.ToString("F2"),
                    indoorCoils.First().AirLeaving.DryBulb.ToString("F2") + star,
                    indoorCoils.First().AirLeaving.WetBulb.ToString("F2") + star,
                    CircuitIndoorAll.First().EnteringRefrigerant.SaturationTemperature.ToString("F2"),
                    CircuitIndoorAll.Sum(c => c.Airflow).ToString("F0"),
                };
            }

            //outdoor coil
            var CircuitOutputAll = outdoorCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemID == systemID));
            // Outdoor values are filled the same way. Their saturation temperature is taken from
            // the first circuit of the first outdoor coil, whichever system that circuit belongs
            // to.
            List<string> outdoorCoilValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (CircuitOutputAll.Any())
            {
                outdoorCoilValues = new List<string>(8) { "Outdoor Hxs",
                    CircuitOutputAll.Sum(c => c.CapacityTotal).ToString("F0"),
                    CircuitOutputAll.Sum(c => c.CapacitySensible).ToString("F0"),
                    outdoorCoils.First().PressureDropAirSide.ToString("F2"),
                    outdoorCoils.First().AirLeaving.DryBulb.ToString("F2"),
                    outdoorCoils.First().AirLeaving.WetBulb.ToString("F2"),
                    outdoorCoils.First().RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature.ToString("F2"),
                    CircuitOutputAll.Sum(c => c.Airflow).ToString("F0"),
                };
            }

            //compressors
            List<string> compressorHeader = new List<string>(9) { "", "Capacity (BTU/h)", "Mass flow (lb/hr)", "Current (A)", "Power (W)", "EER", "", "", "" };
            List<string> compressorValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            // Compressor totals are sums over this system's compressors. EER divides total
            // capacity by total power to three decimals, so 60000 over 5000 prints 12.000.
            if (compressors.Any())
            {
                compressorValues = new List<string>(9) { "Compressors",
                    compressors.Sum(c => c.CapacityTotal).ToString("F0"),
                    compressors.Sum(c => c.MassFlow).ToString("F0"),
                    compressors.Sum(c => c.Current).ToString("F1"),
                    compressors.Sum(c => c.PowerInput).ToString("F0"),
                    (compressors.Sum(c => c.CapacityTotal) / compressors.Sum(c => c.PowerInput)).ToString("F3"),
                    "",
                    "",
                    "",
                };
            }

            // The loop runs as many rows as indoorCoilValues holds. Each cell is padded right by
            // two spaces, then left to its width. For example, "12345" becomes "12345  " and then
            // gets 6 leading spaces to fill 13. A label like "Airflow (CFM)" gets 11 leading
            // spaces to fill 24.
            for (int rowIndex = 0; rowIndex < indoorCoilValues.Count(); rowIndex++)
            {
                List<string> row = new List<string>(5) {
                    headerValues[rowIndex].PadRight(headerValues[0].Length + 2).PadLeft(headerWidths[0]),
                    indoorCoilValues[rowIndex].PadRight(indoorCoilValues[rowIndex].Length + 2).PadLeft(headerWidths[1]),
                    outdoorCoilValues[rowIndex].PadRight(outdoorCoilValues[rowIndex].Length + 2).PadLeft(headerWidths[2]),
                    compressorHeader[rowIndex].PadRight(compressorHeader[rowIndex].Length + 2).PadLeft(headerWidths[3]),
                    compressorValues[rowIndex].PadRight(compressorValues[rowIndex].Length + 2).PadLeft(headerWidths[4])
                };
                // WriteTable pads each already-sized cell again to its width. Cells that already
                // fill their width are left unchanged, and longer ones overflow.
                report.AppendLine(WriteTable(row.ToArray(), headerWidths.ToArray()));
            }

            return report;
        }

        /// <summary>
        /// Summary overload for water-to-refrigerant indoor exchangers with air-to-refrigerant
        /// outdoor exchangers. The indoor column shows fluid-side data (water pressure drop,
        /// leaving water temperature) in place of air-side data.
        /// </summary>
        private static StringBuilder GetCompressorAndHxCircuitSummary(IEnumerable<HeatExchangerWaterToRefrigerantOutput> indoorCoils,
            IEnumerable<HeatExchangerAirToRefrigerantOutput> outdoorCoils,
            IEnumerable<CompressorOutput> compressors,
            RefrigerationSystemID systemID)
        {
            var report = new StringBuilder();
            List<int> headerWidths = new List<int>(5) { 24, 13, 13, 20, 13 };
            //Order of list should not be changed unless the lower order in the for loop is changed
            //It doesn't matter which does what as long as they're inline
            List<string> headerValues = new List<string>(8) { "", "Total capacity (BTU/h)", "Sens capacity (BTU/h)", "Water pressure drop (psi)", "Lvg water temp (°F)", "Refrigerant temp (°F)", "Airflow (CFM)", "" };

            //indoor coil
            var CircuitIndoorAll = indoorCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemID == systemID));
            // Here the "*" marks the leaving water temperature when an indoor exchanger also
            // carries another system's circuit.
            var star = indoorCoils.Any(c => c.RefrigerationCircuits.Any(y => y.SystemID != systemID)) ? "*" : string.Empty;
            List<string> indoorCoilValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            // When filled, the indoor list has seven entries against eight for the placeholder.
            // The loop below therefore prints seven rows in that case, and the eighth outdoor and
            // compressor entries are not shown.
            if (CircuitIndoorAll.Any())
            {
                indoorCoilValues = new List<string>(7) { "Indoor Hxs",
                    CircuitIndoorAll.Sum(c => c.CapacityTotal).ToString("F0"),
                    CircuitIndoorAll.Sum(c => c.CapacitySensible).ToString("F0"),
                    //Consolidated output of HX
                    indoorCoils.First().FluidPressureDrop_psi.ToString("F2"),
                    indoorCoils.First().FluidLeaving.Temperature.ToString("F2") + star,
                    CircuitIndoorAll.First().EnteringRefrigerant.SaturationTemperature.ToString("F2"), //Consolidated output of HX
                    CircuitIndoorAll.Sum(c => c.Airflow).ToString("F0"),
                };
            }

            //outdoor coil
            var CircuitOutputAll = outdoorCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemID == systemID));
            // Outdoor values are taken as in the first overload. The saturation temperature comes
            // from the first circuit of the first outdoor coil.
            List<string> outdoorCoilValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (CircuitOutputAll.Any())
            {
                outdoorCoilValues = new List<string>(8) { "Outdoor Hxs",
                    CircuitOutputAll.Sum(c => c.CapacityTotal).ToString("F0"),
                    CircuitOutputAll.Sum(c => c.CapacitySensible).ToString("F0"),
                    outdoorCoils.First().PressureDropAirSide.ToString("F2"),
                    outdoorCoils.First().AirLeaving.DryBulb.ToString("F2"),
                    outdoorCoils.First().AirLeaving.WetBulb.ToString("F2"),
                    outdoorCoils.First().RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature.ToString("F2"),
                    CircuitOutputAll.Sum(c => c.Airflow).ToString("F0"),
                };
            }

            //compressors
            List<string> compressorHeader = new List<string>(9) { "", "Capacity (BTU/h)", "Mass flow (lb/hr)", "Current (A)", "Power (W)", "EER", "", "", "" };
            List<string> compressorValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (compressors.Any())
            {
                compressorValues = new List<string>(9) { "Compressors",
                    compressors.Sum(c => c.CapacityTotal).ToString("F0"),
                    compressors.Sum(c => c.MassFlow).ToString("F0"),
                    compressors.Sum(c => c.Current).ToString("F1"),
                    compressors.Sum(c => c.PowerInput).ToString("F0"),
                    (compressors.Sum(c => c.CapacityTotal) / compressors.Sum(c => c.PowerInput)).ToString("F3"),
                    "",
                    "",
                    "",
                };
            }

            // The row count follows indoorCoilValues: eight rows when this system has no indoor
            // circuits, seven when it has. The padding is the same as in the first overload.
            for (int rowIndex = 0; rowIndex < indoorCoilValues.Count(); rowIndex++)
            {
                List<string> row = new List<string>(5) {
                    headerValues[rowIndex].PadRight(headerValues[0].Length + 2).PadLeft(headerWidths[0]),
                    indoorCoilValues[rowIndex].PadRight(indoorCoilValues[rowIndex].Length + 2).PadLeft(headerWidths[1]),
                    outdoorCoilValues[rowIndex].PadRight(outdoorCoilValues[rowIndex].Length + 2).PadLeft(headerWidths[2]),
                    compressorHeader[rowIndex].PadRight(compressorHeader[rowIndex].Length + 2).PadLeft(headerWidths[3]),
                    compressorValues[rowIndex].PadRight(compressorValues[rowIndex].Length + 2).PadLeft(headerWidths[4])
                };
                report.AppendLine(WriteTable(row.ToArray(), headerWidths.ToArray()));
            }

            return report;
        }

        /// <summary>
        /// Summary overload for air-to-refrigerant indoor exchangers with water-to-refrigerant
        /// outdoor exchangers. The combined metric labels name the air unit and the fluid unit,
        /// since one row holds the indoor air value and the outdoor fluid value.
        /// </summary>
        private static StringBuilder GetCompressorAndHxCircuitSummary(IEnumerable<HeatExchangerAirToRefrigerantOutput> indoorCoils,
            IEnumerable<HeatExchangerWaterToRefrigerantOutput> outdoorCoils,
            IEnumerable<CompressorOutput> compressors,
            RefrigerationSystemID systemID)
        {
            var report = new StringBuilder();
            List<int> headerWidths = new List<int>(5) { 24, 13, 13, 20, 13 };
            // Some labels carry both units, such as "in wg" for the indoor air pressure drop and
            // "psi" for the outdoor fluid pressure drop, matching the two value columns.
            List<string> headerValues = new List<string> { "", "Total capacity (BTU/h)", "Sens capacity (BTU/h)", "Pres drop (in wg)|(psi)", "Lvg DB (°F) | Fluid (°F)", "Lvg WB (°F)             ", "Ref sat temp (°F)", "Airflow (CFM)", "" };

            //indoor coil
            var CircuitIndoorAll = indoorCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemID == systemID));
            List<string> indoorCoilValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (CircuitIndoorAll.Any())
            {
                // Here the indoor refrigerant temperature comes from the first circuit of the
                // first indoor coil, not from the first circuit matching this system.
                indoorCoilValues = new List<string>(8) { "Indoor Hxs",
                    CircuitIndoorAll.Sum(c => c.CapacityTotal).ToString("F0"),
                    CircuitIndoorAll.Sum(c => c.CapacitySensible).ToString("F0"),
                    //Consolidated output of HX
                    indoorCoils.First().PressureDropAirSide.ToString("F2"),
                    indoorCoils.First().AirLeaving.DryBulb.ToString("F2"),
                    indoorCoils.First().AirLeaving.WetBulb.ToString("F2"),
                    indoorCoils.First().RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature.ToString("F2"), //Consolidated output of HX
                    CircuitIndoorAll.Sum(c => c.Airflow).ToString("F0"),
                };
            }

            //outdoor coil
            var cOutput = outdoorCoils.SelectMany(c => c.RefrigerationCircuits.Where(y => y.SystemID == systemID));
            List<string> outdoorCoilValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (cOutput.Any())
            {
                // The outdoor exchanger has no wet bulb, so that row gets an empty string to keep
                // the positions aligned with the labels.
                outdoorCoilValues = new List<string>(8) { "Outdoor Hxs",
                    cOutput.Sum(c => c.CapacityTotal).ToString("F0"),
                    cOutput.Sum(c => c.CapacitySensible).ToString("F0"),
                    outdoorCoils.First().FluidPressureDrop_psi.ToString("F2"),
                    outdoorCoils.First().FluidLeaving.Temperature.ToString("F2"),
                    "", //Placeholder for HX comparison
                    outdoorCoils.First().RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature.ToString("F2"),
                    cOutput.Sum(c => c.Airflow).ToString("F0"),
                };
            }

            //compressors
            List<string> compressorHeader = new List<string>(9) { "", "Capacity (BTU/h)", "Mass flow (lb/hr)", "Current (A)", "Power (W)", "EER", "", "", "" };
            List<string> compressorValues = new List<string>(8) { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            if (compressors.Any())
            {
                compressorValues = new List<string>(9) { "Compressors",
                    compressors.Sum(c => c.CapacityTotal).ToString("F0"),
                    compressors.Sum(c => c.MassFlow).ToString("F0"),
                    compressors.Sum(c => c.Current).ToString("F1"),
                    compressors.Sum(c => c.PowerInput).ToString("F0"),
                    (compressors.Sum(c => c.CapacityTotal) / compressors.Sum(c => c.PowerInput)).ToString("F3"),
                    "",
                    "",
                    "",
                };
            }

            for (int rowIndex = 0; rowIndex < indoorCoilValues.Count(); rowIndex++)
            {
                List<string> row = new List<string>(5) {
                    headerValues[rowIndex].PadRight(headerValues[0].Length + 2).PadLeft(headerWidths[0]),
                    indoorCoilValues[rowIndex].PadRight(indoorCoilValues[rowIndex].Length + 2).PadLeft(headerWidths[1]),
                    outdoorCoilValues[rowIndex].PadRight(outdoorCoilValues[rowIndex].Length + 2).PadLeft(headerWidths[2]),
                    compressorHeader[rowIndex].PadRight(compressorHeader[rowIndex].Length + 2).PadLeft(headerWidths[3]),
                    compressorValues[rowIndex].PadRight(compressorValues[rowIndex].Length + 2).PadLeft(headerWidths[4])
                };
                report.AppendLine(WriteTable(row.ToArray(), headerWidths.ToArray()));
            }

            return report;
        }

        /// <summary>
        /// Air-to-water overload. Indoor exchangers are air-to-refrigerant and outdoor ones are
        /// water-to-refrigerant. For each system it writes exchanger and compressor descriptions,
        /// the 12-column balance rows and the third summary overload.
        /// </summary>
        private static StringBuilder GetTextRefrigerationBalanceIterationOutputList(RefrigerationPackageAirToWaterIterationOutput refrigerationPackage)
        {
            var report = new StringBuilder();
            var balances = refrigerationPackage.RefrigerationBalancingOutput;

            //for every system, make a new one of these tables.
            foreach (var systemID in balances.Select(i => i.SystemID).Distinct().ToList())
            {
                report.AppendLine("System:  " + systemID.ToString());

                var outdoorHEX = refrigerationPackage.OutdoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(y => y.SystemID == systemID)).ToList();
                var indoorHEX = refrigerationPackage.IndoorHeatExchangerOutput.Where(hx => hx.RefrigerationCircuits.Any(y => y.SystemID == systemID)).ToList();
                var compressors = refrigerationPackage.CompressorOutput.Where(c => c.SystemID == systemID);

                // As in the other package writers, every coil row gets a header and the
                // compressors get one.
                bool writeHeader = true;

                report.AppendLine("Outdoor Hxs:");
                report.Append(GetCoilDescription(outdoorHEX, systemID, writeHeader));
                report.AppendLine("Indoor Hxs:");
                report.Append(GetCoilDescription(indoorHEX, systemID, writeHeader));
                report.AppendLine("Compressors:");
                report.Append(GetCompressorDescription(compressors, writeHeader));
                report.AppendLine();

                //write out balancing header below write out hxs and compressors
                report.Append(GetHeaderRefrigerantBalance());
                foreach (var iteration in balances.Where(i => i.SystemID == systemID))
                {
                    // The formatting matches the water-to-air overload: both convergence fractions
                    // are scaled by 100 and capacities by 0.001.
                    report.AppendLine(WriteRefrigerantBalanceTable(
                            iteration.LoopID.ToString(),
                            MathFunctions.RoundSignificantDigits(iteration.SET_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SCT_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SST_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.SDT_F, 5, 3),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorConvergenceFraction * 100, 3, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserConvergenceFraction * 100, 3, 2),
                            MathFunctions.RoundSignificantDigits(iteration.EvaporatorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CondenserCapacity * 0.001, 5, 2),
                            MathFunctions.RoundSignificantDigits(iteration.CompressorHeatOfRejection * 0.001, 5, 2),
                            string.Empty));
                }

                report.AppendLine();
                report.Append(GetCompressorAndHxCircuitSummary(indoorHEX, outdoorHEX, compressors, systemID));
                report.AppendLine();
            }

            return report;
        }

        /// <summary>
        /// The title row shows the entering fluid's type and concentration only. The inlet and
        /// outlet rows reuse the six-column refrigerant circuit layout. Volumetric flow is rounded
        /// at RoundSignificantDigits' default precision, and the other values at the digits given.
        /// </summary>
        private static StringBuilder GetTextFluidStreamOutput(FluidStreamOutput enteringFluid, FluidStreamOutput leavingFluid)
        {
            var report = new StringBuilder();

            // The concentration sits in the third column, so it lines up under the "Temp" cells of
            // the rows below.
            report.AppendLine(WriteRefrigerantCircuitTable($"  {enteringFluid.FluidType}"
                , string.Empty
                , $"Concentration: {enteringFluid.VolumetricConcentration}%"
                , string.Empty
                , string.Empty
                , string.Empty
                ));

            report.AppendLine(WriteRefrigerantCircuitTable("  Inlet:"
                , "Vol. Flow: " + MathFunctions.RoundSignificantDigits(enteringFluid.VolumetricFlow)
                , "Temp: " + MathFunctions.RoundSignificantDigits(enteringFluid.Temperature, 5)
                , "Sat Temp: " + MathFunctions.RoundSignificantDigits(enteringFluid.SaturationTemperature, 5)
                , "Pres: " + MathFunctions.RoundSignificantDigits(enteringFluid.Pressure, 5)
                , "Quality: " + MathFunctions.RoundSignificantDigits(enteringFluid.Quality, 4, 2)
                ));

            report.AppendLine(WriteRefrigerantCircuitTable("  Outlet:"
                , "Vol. Flow: " + MathFunctions.RoundSignificantDigits(leavingFluid.VolumetricFlow)
                , "Temp: " + MathFunctions.RoundSignificantDigits(leavingFluid.Temperature, 5)
                , "Sat Temp: " + MathFunctions.RoundSignificantDigits(leavingFluid.SaturationTemperature, 5)
                , "Pres: " + MathFunctions.RoundSignificantDigits(leavingFluid.Pressure, 5)
                , "Quality: " + MathFunctions.RoundSignificantDigits(leavingFluid.Quality, 3)
                ));
            report.AppendLine();

            return report;
        }

        /// <summary>
        /// Writes every indoor exchanger, then every outdoor exchanger, through the
        /// air-to-refrigerant writer with an empty header. Null entries produce no text.
        /// </summary>
        private static StringBuilder GetTextSummaryHeatExchangers(List<HeatExchangerAirToRefrigerantOutput> indoorHeatExchangers,
                                                                                                                                List<HeatExchangerAirToRefrigerantOutput> outdoorHeatExchangers,
                                                                                                                                    List<CompressorOutput> compressors)
        {
            var report = new StringBuilder();

            foreach (var hx in indoorHeatExchangers)
            {
                report.Append(GetTextHeatExchangerAirToRefrigerantOutput(hx, string.Empty));
            }

            foreach (var hx in outdoorHeatExchangers)
            {
                report.Append(GetTextHeatExchangerAirToRefrigerantOutput(hx, string.Empty));
            }

            return report;
        }

        /// <summary>
        /// Writes detail for every indoor air-to-refrigerant exchanger, then every outdoor
        /// water-to-refrigerant exchanger, then every compressor, in list order. The header is
        /// empty, so the sections are told apart by their model lines.
        /// </summary>
        private static StringBuilder GetTextSummaryRefrigerantComponents(List<HeatExchangerAirToRefrigerantOutput> indoorHeatExchangers,
                                                                                                                                List<HeatExchangerWaterToRefrigerantOutput> outdoorHeatExchangers,
                                                                                                                                    List<CompressorOutput> compressors)
        {
            var report = new StringBuilder();

            foreach (var hx in indoorHeatExchangers)
            {
                report.Append(GetTextHeatExchangerAirToRefrigerantOutput(hx, string.Empty));
            }

            foreach (var hx in outdoorHeatExchangers)
            {
                report.Append(GetTextHeatExchangerWaterToRefrigerantOutput(hx, string.Empty));
            }

            foreach (var compressor in compressors)
            {
                report.Append(GetTextCompressorOutput(compressor));
            }

            return report;
        }

        /// <summary>
        /// Each connection prints type, location, the three flow rates, temperatures and gauge
        /// pressure. Math.Round uses 2, 3 and 4 decimals and rounds halves to even.
        /// </summary>
        private static StringBuilder GetTextModuleConnectionOutput(ModuleConnectionOutput connection)
        {
            var report = new StringBuilder();
            // SCFM exists on the air stream out of module engine
            // Everything else exists in the air stream ACFM

            report.AppendLine($"{indentSingle}  Type: {connection.ConnectionCharacteristics.ToString()}");
            report.AppendLine($"{indentSingle}  Location: {connection.ConnectionLocation.ToString()}");
            // The three flows print as SCFM, ACFM and SCFM at altitude in that order, so 1500.456
            // prints as 1500.46.
            report.AppendLine($"{indentSingle}  SCFM / ACFM / SCFMa: {Math.Round(connection.AirStreamPoint.StandardVolumetricFlowRate, 2)} / {Math.Round(connection.AirStreamPoint.ActualVolumetricFlowRate, 2)} / {Math.Round(connection.AirStreamPoint.StandardVolumetricFlowRateAtAltitude, 2)}");
            report.AppendLine($"{indentSingle}  Dry bulb / Wet bulb: {Math.Round(connection.AirStreamPoint.DryBulb, 3)} / {Math.Round(connection.AirStreamPoint.WetBulb, 3)}");
            report.AppendLine($"{indentSingle}  Gauge Pressure: {Math.Round(connection.AirStreamPoint.RelativePressure, 4)}");

            return report;
        }

        /// <summary>
        /// Same flow, temperature and pressure lines as a connection, without type and location.
        /// Used for filter bank entering air, bypass streams and reheat leaving air.
        /// </summary>
        private static StringBuilder GetTextAirStreamPoint(AirStreamOutput air)
        {
            var report = new StringBuilder();

            report.AppendLine($"{indentSingle}  SCFM / ACFM / SCFMa: {Math.Round(air.StandardVolumetricFlowRate, 2)} / {Math.Round(air.ActualVolumetricFlowRate, 2)} / {Math.Round(air.StandardVolumetricFlowRateAtAltitude, 2)}");
            report.AppendLine($"{indentSingle}  Dry bulb / Wet bulb: {Math.Round(air.DryBulb, 3)} / {Math.Round(air.WetBulb, 3)}");
            report.AppendLine($"{indentSingle}  Gauge Pressure: {Math.Round(air.RelativePressure, 4)}");

            return report;
        }

        /// <summary>
        /// Prints only dry and wet bulb rounded to three decimals, as used for the outside air of
        /// the air-to-air module.
        /// </summary>
        private static StringBuilder GetTextPsychrometricPoint(PsychrometricPointOutput air)
        {
            var report = new StringBuilder();

            report.AppendLine($"{indentSingle}  Dry bulb / Wet bulb: {Math.Round(air.DryBulb, 3)} / {Math.Round(air.WetBulb, 3)}");

            return report;
        }

        /// <summary>
        /// The label is printed even when there are no connections, so every module block shows the
        /// section. Each connection adds five lines.
        /// </summary>
        private static StringBuilder GetTextEnteringModuleConnectionOutputList(IEnumerable<ModuleConnectionOutput> connections)
        {
            var report = new StringBuilder();

            report.AppendLine($"{indentSingle}Entering connections:");
            foreach (var connection in connections)
            {
                report.Append(GetTextModuleConnectionOutput(connection));
            }

            return report;
        }

        /// <summary>
        /// Mirror of the entering list, for the leaving side of a module block.
        /// </summary>
        private static StringBuilder GetTextLeavingModuleConnectionOutputList(IEnumerable<ModuleConnectionOutput> connections)
        {
            var report = new StringBuilder();

            report.AppendLine($"{indentSingle}Leaving connections:");
            foreach (var connection in connections)
            {
                report.Append(GetTextModuleConnectionOutput(connection));
            }

            return report;
        }

        /// <summary>
        /// Prints cabinet pressure drop, air flow, then the opening and air tunnel face areas with
        /// their height x width and velocities. Lines with a literal tab and lines using
        /// indentSingle are indented the same.
        /// </summary>
        private static StringBuilder GetTextCabinetPressureDrops(CabinetOutput cabinet)
        {
            var report = new StringBuilder();

            report.AppendLine("	Cabinet pressure drop: " + MathFunctions.RoundSignificantDigits(cabinet.PressureDropCabinet));
            report.AppendLine("	Air flow: " + MathFunctions.RoundSignificantDigits(cabinet.AirFlow));
            report.AppendLine($"{indentSingle}Opening face area: {MathFunctions.RoundSignificantDigits(cabinet.FaceAreaOpening)} - ({cabinet.HeightOpening}x{cabinet.WidthOpening})");
            report.AppendLine("	Opening velocity: " + MathFunctions.RoundSignificantDigits(cabinet.VelocityOpening));
            report.AppendLine($"{indentSingle}Air tunnel face area: {MathFunctions.RoundSignificantDigits(cabinet.FaceAreaAirTunnel)} - ({cabinet.HeightAirTunnel}x{cabinet.WidthAirTunnel})");
            report.AppendLine("	Air tunnel velocity: " + MathFunctions.RoundSignificantDigits(cabinet.VelocityAirTunnel));

            return report;
        }

        /// <summary>
        /// Joins eight values, each right-aligned in 7 characters. For example, "12.5" becomes "
        /// 12.5". Longer values are not cut, so they push the later columns to the right.
        /// </summary>
        private static string WriteInTableFormat(string column0, string column1, string column2,
                                                string column3, string column4, string column5,
                                                string column6, string column7)
        {
            return $"{$"{column0}",7}" +
                $"{$"{column1}",7}" +
                $"{$"{column2}",7}" +
                $"{$"{column3}",7}" +
                $"{$"{column4}",7}" +
                $"{$"{column5}",7}" +
                $"{$"{column6}",7}" +
                $"{$"{column7}",7}";
        }

        /// <summary>
        /// Twelve-column balance row. The first cell, the loop number, is right-aligned in 2
        /// characters, and every other cell in 8. Short values give a 90-character row, for example
        /// "3" as " 3" and "45.2" as "    45.2".
        /// </summary>
        private static string WriteRefrigerantBalanceTable(string column0, string column1, string column2,
                                                            string column3, string column4, string column5,
                                                            string column6, string column7,
                                                            string column8, string column9, string column10, string column11)
        {
            const int width = 8;
            return $"{$"{column0}",2}" +
                $"{$"{column1}",width}" +
                $"{$"{column2}",width}" +
                $"{$"{column3}",width}" +
                $"{$"{column4}",width}" +
                $"{$"{column5}",width}" +
                $"{$"{column6}",width}" +
                $"{$"{column7}",width}" +
                $"{$"{column8}",width}" +
                $"{$"{column9}",width}" +
                $"{$"{column10}",width}" +
                $"{$"{column11}",width}";
        }

        /// <summary>
        /// Twenty-column version for the mass-flow table, with the same 2-then-8 right-aligned
        /// widths. Short values give a 154-character row that lines up with
        /// GetHeaderRefrigerantMassFlowBalance.
        /// </summary>
        private static string WriteRefrigerantBalanceTable(string column0, string column1, string column2,
                                                            string column3, string column4, string column5,
                                                            string column6, string column7,
                                                            string column8, string column9, string column10, string column11,
                                                            string column12, string column13, string column14, string column15,
                                                            string column16, string column17, string column18, string column19)
        {
            const int width = 8;
            return $"{$"{column0}",2}" +
                $"{$"{column1}",width}" +
                $"{$"{column2}",width}" +
                $"{$"{column3}",width}" +
                $"{$"{column4}",width}" +
                $"{$"{column5}",width}" +
                $"{$"{column6}",width}" +
                $"{$"{column7}",width}" +
                $"{$"{column8}",width}" +
                $"{$"{column9}",width}" +
                $"{$"{column10}",width}" +
                $"{$"{column11}",width}" +
                $"{$"{column12}",width}" +
                $"{$"{column13}",width}" +
                $"{$"{column14}",width}" +
                $"{$"{column15}",width}" +
                $"{$"{column16}",width}" +
                $"{$"{column17}",width}" +
                $"{$"{column18}",width}" +
                $"{$"{column19}",width}";
        }


        /// <summary>
        /// Each cell is exactly as wide as its own value, so the row is the values joined end to
        /// end.
        /// </summary>
        private static string WriteHeatExchangerTable(Dictionary<string, string> dict)
        {
            int[] lengths = dict.Values.Select(v => v.Length).ToArray();
            return WriteTable(dict.Values.ToArray(), lengths);
        }
        /// <summary>
        /// Keys are padded to the widths of their values. A Dictionary enumerates Keys and Values
        /// in matching order, so each key sits over its value. A key longer than its value spills
        /// over and shifts the later labels.
        /// </summary>
        private static string WriteHeatExchangerTableHeader(Dictionary<string, string> dict)
        {
            int[] lengths = dict.Values.Select(v => v.Length).ToArray();
            return WriteTable(dict.Keys.ToArray(), lengths);
        }

        /// <summary>
        /// Sixteen left-aligned columns with fixed widths from 3 to 11. Values wider than their
        /// column are not cut and move the later columns right.
        /// </summary>
        private static string WriteHeatExchangerTable(string column0, string column1, string column2,
                                                string column3, string column4, string column5,
                                                string column6, string column7,
                                                string column8, string column9, string column10, string column11,
                                                string column12, string column13, string column14, string column15)
        {
            return $"{$"{column0}",-3}" +
                $"{$"{column1}",-4}" +
                $"{$"{column2}",-11}" +
                $"{$"{column3}",-7}" +
                $"{$"{column4}",-7}" +
                $"{$"{column5}",-3}" +
                $"{$"{column6}",-4}" +
                $"{$"{column7}",-3}" +
                $"{$"{column8}",-6}" +
                $"{$"{column9}",-3}" +
                $"{$"{column10}",-4}" +
                $"{$"{column11}",-6}" +
                $"{$"{column12}",-4}" +
                $"{$"{column13}",-5}" +
                $"{$"{column14}",-5}" +
                $"{$"{column15}",-5}";
        }

        /// <summary>
        /// Pads each value on the right to its column width. More values than widths throws, while
        /// extra widths are ignored. PadRight never truncates, so "ABCDE" at width 3 stays "ABCDE".
        /// A null value fails at PadRight.
        /// </summary>
        private static string WriteTable(string[] values, int[] columnWidth)
        {
            if (values.Length > columnWidth.Length)
                throw new ArgumentOutOfRangeException("The values array count must be the same as the columnWidth array");

            StringBuilder report = new StringBuilder();

            for (int i = 0; i < values.Length; i++)
            {
                string cell = values[i].PadRight(columnWidth[i]);
                report.Append(cell);
            }

            return report.ToString();
        }

        /// <summary>
        /// Six left-aligned columns of 12, 20, 16, 19, 15 and 20 characters, 102 in all for short
        /// cells. Circuit, compressor and fluid rows all use this layout, so their labels and
        /// values line up.
        /// </summary>
        private static string WriteRefrigerantCircuitTable(string column0, string column1, string column2,
                                                            string column3, string column4, string column5)
        {
            string x0 = "-12";
            string x1 = "-20";
            string x2 = "-16";
            string x3 = "-19";
            string x4 = "-15";
            string x5 = "-20";
            return string.Format("{0," + x0 + "}{1," + x1 + "}{2," + x2 + "}{3," + x3 + "}{4," + x4 + "}{5," + x5 + "}",
                column0, column1, column2, column3, column4, column5);
        }

        /// <summary>
        /// Three header rows built with the 12-column row writer, so each label lines up over the
        /// values that GetTextRefrigerationPackage and the balance list writers put below it.
        /// </summary>
        private static StringBuilder GetHeaderRefrigerantBalance()
        {
            var report = new StringBuilder();

            report.AppendLine(WriteRefrigerantBalanceTable(string.Empty, "Evap", "Cond", "Comp", "Comp", "Evap", "Cond", "Evap", "Comp", "Cond", "Comp", "Is"));
            report.AppendLine(WriteRefrigerantBalanceTable("#", "Temp", "Temp", "Suct", "Disc", "Bal", "Bal", "Cap", "Cap", "Cap", "THR", "Valid"));
            report.AppendLine(WriteRefrigerantBalanceTable(string.Empty, "°F", "°F", "°F", "°F", "%", "%", "MBtuh", "MBtuh", "MBtuh", "MBtuh", "T/F"));

            return report;
        }

        /// <summary>
        /// The headers are stored one column at a time, and the loops below turn them into three
        /// printed rows. Row r takes element r of every column. Column 0 is padded to 2 and the
        /// others to 8, matching the 20-column row writer.
        /// </summary>
        private static StringBuilder GetHeaderRefrigerantMassFlowBalance()
        {
            var report = new StringBuilder();

            List<string[]> headers = new List<string[]>(20);
            headers.Add(new string[] { string.Empty, "#", string.Empty });
            headers.Add(new string[] { "Evap", "Temp", "°F" });
            headers.Add(new string[] { "Cond", "Temp", "°F" });
            headers.Add(new string[] { "Comp", "Suct", "d°F" });
            headers.Add(new string[] { "Comp", "Disc", "d°F" });
            headers.Add(new string[] { "Evap", "Bal", "d°F" });
            headers.Add(new string[] { "Cond", "Bal", "d°F" });
            headers.Add(new string[] { "Evap", "Cap", "MBH" });
            headers.Add(new string[] { "Cond", "Cap", "MBH" });
            headers.Add(new string[] { "Comp", "Pwr", "MBH" });
            headers.Add(new string[] { "Comp", "THR", "MBH" });
            headers.Add(new string[] { "Evap", "SH", "d°F" });
            headers.Add(new string[] { "Comp", "SH", "d°F" });
            headers.Add(new string[] { "Evap", "Qual", string.Empty });
            headers.Add(new string[] { "Cond", "SC", "d°F" });
            headers.Add(new string[] { "Comp", "Mdot", "In" });
            headers.Add(new string[] { "Comp", "Mdot", "Out" });
            headers.Add(new string[] { "Evap", "Mdot", "lbm/h" });
            headers.Add(new string[] { "Cond", "Mdot", "lbm/h" });
            headers.Add(new string[] { "Comp", "Env", "Y/N" });

            var columnWidth = 8;
            // For row 0, the output starts with "  " for the blank loop column, then "    Evap",
            // then "    Cond", and so on.
            for (int headerRow = 0; headerRow < 3; headerRow++)
            {
                for (int colIndex = 0; colIndex < headers.Count; colIndex++)
                {
                    var cell = headers[colIndex][headerRow];
                    if (colIndex == 0)
                        report.Append(cell.PadLeft(2));
                    else
                        report.Append(cell.PadLeft(columnWidth));
                }
                // Environment.NewLine ends each header row, as AppendLine would.
                report.Append(Environment.NewLine);
            }

            return report;
        }

        #endregion Methods
    }
}
