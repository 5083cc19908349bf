/*
 * Auto-selects fan assemblies and motors for a unit by alternating performance runs with fan picks
 * until performance is complete or has failed. Each pick walks the supply, return and exhaust
 * scopes the feature string enables. For each scope it first looks for the assembly and motor the
 * feature string already names; failing that, it chooses by efficiency or by nameplate RPM. It
 * then writes the choice back to the feature string and saves it. The selection logic shares the
 * unit's feature strings, operating conditions and per-scope assembly lists. Two text dumps of the
 * cooling-mode connections and the operation manual, and a guard for unset operating conditions,
 * complete the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.Unit
{
    /// <summary>
    /// For running performance of a Rooftop container.
    /// </summary>
    public sealed partial class UnitManager
    {
        #region Methods EXTERNAL
        #region Methods EXTERNAL (Public)
        #region Auto Pick Fans (Fan_Selection)
        /// <summary>
        /// Iterate over operation modes, picking fan assemblies and motors. Run performance with each  assembly, refining fan and motor selection to give an output able to select equipment components from performance.
        /// </summary>
        /// <param name="maxIterations"></param>
        /// <returns></returns>
        /// <exception cref="ExceedsIterationLimitsException"></exception>
        internal UnitOutput ShipUnitsAutoPickFans(int maxIterations = 10)
        {
            // The counter is pre-incremented before the check. With maxIterations = 10, passes 1
            // to 10 run and the 11th throws. With 0, the method throws before any performance run.
            int iteration = 0;

            // Auto pick and run performance.
            do
            {
                // Safety check against endless looping
                if (++iteration > maxIterations)
                {
                    // Exceeding the limit throws instead of returning partial output; the message
                    // names this method.
                    throw new ExceedsIterationLimitsException(Fs1, Fs2, nameof(UnitManager) + '.' + nameof(ShipUnitsAutoPickFans) + "() exceeded max iterations");
                }

                // A pick is made after each run, so it only affects the next pass's run. The loop
                // therefore always ends on a pick, and the output below reflects it.
                RunPerformance();
                // This loop always uses efficiency-based picking; nameplate picking is only
                // reached through other callers of the method below.
                AutoPickFansAndSetFs(AutoFanMotorSelectionBehavior.Efficiency);
            }
            while (!IsPerformanceComplete() && !HasPerformanceFailed);

            // Reached once performance reports complete or failed; the do-while guarantees at
            // least one run.
            return GetUnitOutput();
        }

        /// <summary>
        /// Auto pick available fans or cull the selection list if ideal equipment is available.
        /// </summary>
        /// <param name="behavior"></param>
        internal void AutoPickFansAndSetFs(AutoFanMotorSelectionBehavior behavior)
        {
            // Each scope is checked on its own. A unit with supply and exhaust fans but no return
            // fan gets two picks.
            if (HasFanToSelect())
            {
                if (Fs1.UnitOptions.Has_SAFan)
                    AutoPickFan(SupplyFanAssemblies, FanScopeEnum.Supply, behavior                                        );
                if (Fs1.UnitOptions.Has_RAFan)
                    AutoPickFan(ReturnFanAssemblies, FanScopeEnum.Return, behavior                                        );
                if (Fs1.UnitOptions.Has_EAFan)
                    AutoPickFan(ExhaustFanAssemblies, FanScopeEnum.Exhaust, behavior                                        );
            }
        }

        /// <summary>
        /// Select fan assemblies and motors to resolver models.
        /// </summary>
        private void AutoPickFan(List<FanAssemblyForSelection> assemblies, FanScopeEnum application, AutoFanMotorSelectionBehavior behavior, bool setFs = true)
        {
            bool unitHasScopeFan;
            bool unitHasScopeFullWidthFan;
            bool unitHasScopeMotorEcm;
            bool unitHasScopeMotorPm;
            int scopeFanQty;
            int ratedRpm;

            // Gathers the scope-specific feature-string flags, fan quantity and rated motor RPM,
            // so the matching and picking below are written once for all three scopes.
            switch (application)
            {
                case FanScopeEnum.Supply:
                    unitHasScopeFan = Fs1.UnitOptions.Has_SAFan;
                    unitHasScopeFullWidthFan = Fs1.UnitOptions.Has_FullWidthSupplyFan;
                    unitHasScopeMotorEcm = Fs1.UnitOptions.Has_SupplyECM;
                    unitHasScopeMotorPm = Fs1.UnitOptions.Has_SupplyPermMagnet;
                    scopeFanQty = Fs1.UnitDetails.SupplyFanQty;
                    // int.Parse throws FormatException when the RPM text is not an integer. This
                    // happens for either behavior, even though only nameplate picking reads
                    // ratedRpm.
                    ratedRpm = int.Parse(Fs1.UnitDetails.SupplyMotorRPM);
                    break;
                case FanScopeEnum.Return:
                    unitHasScopeFan = Fs1.UnitOptions.Has_RAFan;
                    unitHasScopeFullWidthFan = Fs1.UnitOptions.Has_FullWidthReturnFan;
                    unitHasScopeMotorEcm = Fs1.UnitOptions.Has_ReturnECM;
                    unitHasScopeMotorPm = Fs1.UnitOptions.Has_ReturnPermMagnet;
                    scopeFanQty = Fs1.UnitDetails.ReturnFanQty;
                    ratedRpm = int.Parse(Fs1.UnitDetails.ReturnMotorRPM);
                    break;
                case FanScopeEnum.Exhaust:
                    unitHasScopeFan = Fs1.UnitOptions.Has_EAFan;
                    unitHasScopeFullWidthFan = Fs1.UnitOptions.Has_FullWidthExhaustFan;
                    unitHasScopeMotorEcm = Fs1.UnitOptions.Has_ExhaustECM;
                    unitHasScopeMotorPm = Fs1.UnitOptions.Has_ExhaustPermMagnet;
                    scopeFanQty = Fs1.UnitDetails.ExhaustFanQty;
                    ratedRpm = int.Parse(Fs1.UnitDetails.ExhaustMotorRPM);
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid FanScope ({application}).");
            }

            // An assembly matches only when three things agree with the feature string: the fan
            // feature value, the full-width flag and the fan quantity. The result is null when the
            // list is null or nothing matches.
            var selection = assemblies?
                .FirstOrDefault(fa => Fs1.FeatureByName(fa.Fan.FanFeatureCode1) == fa.Fan.FanFeatureValue1 && unitHasScopeFullWidthFan == fa.Fan.IsFullWidthFan && scopeFanQty == fa.Fan.Quantity);

            Motor motor;
            if (selection is not null)
            {
                var motors = selection.Motors;
                // SingleOrDefault returns null when no motor matches the feature string's size and
                // type, and throws InvalidOperationException when more than one matches.
                motor = motors.SingleOrDefault(m => Fs1.FeatureByName(m.MotorSizeFeatureCode) == m.MotorSizeFeatureValue && m.MotorTypeFeatureValue.Contains(Fs1.FeatureByName(m.MotorTypeFeatureCode)));
                if (motor is null)
                {
                    switch (behavior)
                    {
                        case AutoFanMotorSelectionBehavior.Efficiency:
                            // Grab the last (biggest) motor
                            motor = motors.OrderBy(m => m.EfficiencyOperating()).Last();
                            break;
                        case AutoFanMotorSelectionBehavior.NamePlate:
                            // Takes the first motor whose nameplate RPM equals the scope's rated
                            // RPM.
                            motor = motors.FirstOrDefault(m => m.RpmNameplate == ratedRpm);
                            if (motor is null)
                            {
                                // Grab the first motor is no motor returned is no motor match the unit rpm rating
                                motor = motors.First();
                            }
                            break;
                        default:
                            throw new NotImplementedException($"Received unknown/invalid {nameof(AutoFanMotorSelectionBehavior)} ({behavior}).");
                    }
                }
                // The motor always comes from selection.Motors, so its index is found.
                var index = selection.Motors.IndexOf(motor);
                // Set feature strings.
                if (setFs)
                {
                    // Switches on the runtime type of Fs1 to call the matching SetFsFanFeatures
                    // overload; any other feature-string type throws.
                    switch (Fs1)
                    {
                        case Rooftop2UnitFeatureString:
                            SetFsFanFeatures((Rooftop2UnitFeatureString)Fs1, selection, motor);
                            break;
                        case FeatureString45:
                            SetFsFanFeatures((FeatureString45)Fs1, selection, motor);
                            break;
                        default:
                            throw new NotImplementedException($"'{Fs1.FsType}' not implemented for fan auto selection");
                    }
                    SaveFan(Fs1, selection, index, selection.ModuleId);
                }
                else
                {
                    // Without feature-string updates, the fan is still saved, but with a null
                    // feature string.
                    SaveFan(null, selection, index, selection.ModuleId);
                }
            }
            else
            {
                if (assemblies is not null)
                {
                    if (assemblies.Count > 0)
                    {
                        switch (behavior)
                        {
                            case AutoFanMotorSelectionBehavior.Efficiency:
                                // Grab the most efficient assembly
                                selection = assemblies.OrderBy(fa => fa.Fan.OperatingPointActual.Power_bhp / fa.Motors.Max(y => y.EfficiencyOperating())).First();
                                // Grab the most efficient motor
                                motor = selection.Motors.OrderBy(m => m.EfficiencyOperating()).Last();
                                break;
                            case AutoFanMotorSelectionBehavior.NamePlate:
                                // Nameplate behavior takes the first assembly in list order,
                                // without ranking.
                                selection = assemblies.First();
                                motor = selection.Motors.FirstOrDefault(m => m.RpmNameplate == ratedRpm);
                                if (motor is null)
                                {
                                    // Grab the first motor if no motor returned is no motor match the unit rpm rating
                                    motor = selection.Motors.First();
                                }
                                break;
                            default:
                                throw new NotImplementedException($"Received unknown/invalid {nameof(AutoFanMotorSelectionBehavior)} ({behavior}).");
                        }
                        var index = selection.Motors.IndexOf(motor);
                        // Set feature strings
                        if (setFs)
                        {
                            switch (Fs1)
                            {
                                case Rooftop2UnitFeatureString:
                                    SetFsFanFeatures((Rooftop2UnitFeatureString)Fs1, selection, motor);
                                    break;
                                case FeatureString45:
                                    SetFsFanFeatures((FeatureString45)Fs1, selection, motor);
                                    break;
                                default:
                                    throw new NotImplementedException($"'{Fs1.FsType}' not implemented for fan auto selection");
                            }
                            SaveFan(Fs1, selection, index, selection.ModuleId);
                        }
                        else
                        {
                            SaveFan(null, selection, index, selection.ModuleId);
                        }
                    }
                    else
                    {
                        // Handle empty list scenario
                        OperatingCondition.GetConditions(Oc, out var cooling, out var heating);

                        // For example: "No fans in the supply fan selection list."
                        List<string> messages = ["No fans in the " + application.ToString().ToLower() + " fan selection list."];

                        // Supply reports supply ESP and mixed-air CFM. Return and exhaust report
                        // return ESP with outside-air and return-air CFM. Both cover cooling and
                        // heating, with ESP to two decimals and CFM as whole numbers.
                        if (application == FanScopeEnum.Supply)
                        {
                            messages.Add($"Cooling S/A ESP: {cooling.ESPSupply:f2}, Cooling M/A CFM: {cooling.MixedAirStreamPoint.StandardVolumetricFlowRate:f0}");
                            messages.Add($"Heating S/A ESP: {heating.ESPSupply:f2}, Heating M/A CFM: {heating.MixedAirStreamPoint.StandardVolumetricFlowRate:f0}");
                        }
                        else if (application == FanScopeEnum.Exhaust || application == FanScopeEnum.Return)
                        {
                            messages.Add($"Cooling E/A-R/A ESP: {cooling.ESPReturn:f2}, Cooling O/A CFM: {cooling.OutsideAirStreamPoint.StandardVolumetricFlowRate:f0}, Cooling R/A CFM: {cooling.ReturnAirStreamPoint.StandardVolumetricFlowRate:f0}");
                            messages.Add($"Heating E/A-R/A ESP: {heating.ESPReturn:f2}, Heating O/A CFM: {heating.OutsideAirStreamPoint.StandardVolumetricFlowRate:f0}, Heating R/A CFM: {heating.ReturnAirStreamPoint.StandardVolumetricFlowRate:f0}");
                        }

                        throw new NoFansAvailableForSelectionException(Fs1, string.Join("\r\n", messages));
                    }
                }
                else
                {
                    // A null list is an error only when the unit has that scope's fan; otherwise
                    // the method returns without saving anything. The caller above only calls for
                    // enabled scopes, so from that path a null list always throws.
                    if (unitHasScopeFan)
                    {
                        throw new DataNullException(Fs1, "Null list returned for fan selection.");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A string listing the connections of the unit and of each module.
        /// </summary>
        internal StringBuilder PrintConnections()
        {
            // Lists the cooling-mode connections only: first the unit-level connections, then each
            // module's name, feature string, and entering and leaving connections, with blank
            // lines between blocks.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (ModuleConnection mc in ModeCooling.Connections)
            {
                stringBuilder.AppendLine($"Connection ID: {mc.Id}");
                stringBuilder.AppendLine($"Connection location: {mc.AirConnectionLocation}");
                stringBuilder.AppendLine($"Connected to: {mc.ConnectedTo}");
                stringBuilder.AppendLine();
            }
            stringBuilder.AppendLine();
            foreach (Module m in ModeCooling.Modules)
            {
                stringBuilder.AppendLine($"Module: {m.Name}");
                stringBuilder.AppendLine($"FS: {m.FeatureString}");
                stringBuilder.AppendLine("Entering Connections:");
                foreach (ModuleConnection mc in m.EnteringConnections)
                {
                    stringBuilder.AppendLine($"Connection ID: {mc.Id}");
                    stringBuilder.AppendLine($"Connection location: {mc.AirConnectionLocation}");
                    stringBuilder.AppendLine($"Connected to: {mc.ConnectedTo}");
                    stringBuilder.AppendLine();
                }
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("Leaving Connections:");
                foreach (ModuleConnection mc in m.LeavingConnections)
                {
                    stringBuilder.AppendLine($"Connection ID: {mc.Id}");
                    stringBuilder.AppendLine($"Connection location: {mc.AirConnectionLocation}");
                    stringBuilder.AppendLine($"Connected to: {mc.ConnectedTo}");
                    stringBuilder.AppendLine();
                }
            }
            // Returns the builder rather than a string, so callers can append more text.
            return stringBuilder;
        }

        /// <summary>
        /// A string listing the chapters and steps of the operation manual.
        /// </summary>
        internal StringBuilder PrintManual()
        {
            // For each chapter, writes its title and fan flag, then each step's module type, ID,
            // feature string, found flag and on state, indented under the chapter.
            StringBuilder stringBuilder = new StringBuilder();
            foreach (OperationChapter oc in OperationManual.Chapters)
            {
                stringBuilder.AppendLine($"CHAPTER: {oc.Title}");
                stringBuilder.AppendLine($"  Unit has module with fan: {oc.HasFanToSelect}");
                stringBuilder.AppendLine();
                foreach (OperationStep os in oc.Steps)
                {
                    stringBuilder.AppendLine($"  Step: {os.ModuleType}");
                    stringBuilder.AppendLine($"    Module ID: {os.ModuleId}");
                    stringBuilder.AppendLine($"    Module FS: {os.ModuleFS}");
                    stringBuilder.AppendLine($"    Found module: {os.FoundModule}");
                    stringBuilder.AppendLine($"    Is on: {os.IsOn}");
                }
                stringBuilder.AppendLine();
            }
            return stringBuilder;
        }
        #endregion
        #endregion

        /// <summary>
        /// Throws DataNullException when the operating conditions are unset, so a caller fails with
        /// a clear message instead of a null reference later.
        /// </summary>
        private void CheckForNullOC()
        {
            if (Oc == null)
            {
                throw new DataNullException(Fs1, Fs2, "Operating conditions have not been set. Please update the operating conditions before running this method.");
            }
        }
    }
}
