/*
 * Builds a heat pump capacity table by rerunning the unit's heat pump table performance at each
 * outdoor dry bulb and wet bulb pair, and keeps the unit's feature strings in step with selected
 * fans and with subscribers. RunHeatPumpPerformanceTable saves the validation results, operation
 * manual, fans to select and fan assembly lists. It then runs the solver loop once per temperature
 * point, records either a full row or a failed row, and puts the saved state back before
 * returning. Failed rows left by thrown exceptions can afterwards be filled by linear
 * interpolation on outside air dry bulb. SignalUpdatedFs1 and SignalUpdatedFs2 copy differences
 * between working and original feature strings into the originals and raise an event, so each
 * change is reported once. The SetFsFanFeatures overloads write fan and motor codes into fields
 * picked by fan scope and, for FeatureString45, by Gen.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Unit
{
    /// <summary>
    /// Used to run unit performance.
    /// </summary>
    public sealed partial class UnitManager
    {
        #region Private Methods
        /// <summary>
        /// Returns one row per temperature point that was run. When useToSizeHeater is true, the
        /// points run in reverse order with the unit's named heater, and the loop stops at the
        /// first successful row, so the list ends with that row after any failed rows before it.
        /// </summary>
        internal List<HeatPumpTableOutput> RunHeatPumpPerformanceTable(UnitPerformanceMode mode, bool useToSizeHeater = false)
        {
            // Units with compressor injection take the vapor injection table path, so none of the
            // state saving or restoring below applies to them.
            if (HasCompressorInjection())
            {
                return RunHeatPumpTable_VaporInjection();
            }
            List<HeatPumpTableTemperatures> heatPumpTableTemperatures = GetHeatPumpTableTemperatures();
            if (useToSizeHeater)
            {
                heatPumpTableTemperatures.Reverse();
            }
            List<HeatPumpTableOutput> heatPumpTableOutput = [];

            // Works on a clone of the single heat pump table operating condition, so changing its
            // outdoor air points per row does not alter the stored condition.
            OperatingCondition originalOC = Oc.Single(c => c.IsHeatPumpTable).Clone();

            ModuleDxPackageAc moduleDx = mode.Modules.First(m => m is ModuleDxPackageAc) as ModuleDxPackageAc;
            // Finds the module whose first leaving connection feeds the DX module's entering
            // connection. Its leaving air is reported as mixed air on failed rows, where no
            // refrigeration output exists.
            Module moduleToTheRightOfDx = mode.Modules.SingleOrDefault(m => {
                ModuleConnection entering = moduleDx.Entering;
                return m.LeavingConnections.First().Id == entering.ConnectedTo;
            });

            // Everything captured here is put back after the loop, because each table point resets
            // validations, the operation manual and the fan selection flags.
            List<ValidationResult> originalValidations = PerformanceValidationResult.ValidationResults.ToList();
            OperationManual cloneOM = new(OperationManual);

            List<FanToSelect> cloneFts = [.. FansToSelect.Select(f => new FanToSelect(f))];
            // These hold the current list objects and are reassigned to the matching properties at
            // the end, so those properties point at the same lists as before the run.
            List<FanAssemblyForSelection> cloneOriginalSA = SupplyFanAssemblies;
            List<FanAssemblyForSelection> cloneOriginalRF = ExhaustFanAssemblies;
            List<FanAssemblyForSelection> cloneOriginalEF = ReturnFanAssemblies;


            if (!useToSizeHeater)
            {
                // For table rows, supply fan steps are switched off in every chapter. When sizing
                // a heater they keep their current state.
                OperationManual.Chapters.ForEach(c => c.Steps.Where(s => s.ModuleType == ModuleTypeEnum.SupplyFan).ForEach(s => s.IsOn = false));
            }

            bool oaIterationExceeded = false;
            foreach (HeatPumpTableTemperatures temperatures in heatPumpTableTemperatures)
            {
                originalOC.OutsideAirStreamPoint.DryBulb = temperatures.DryBulb_F;
                originalOC.OutsideAirStreamPoint.WetBulb = temperatures.WetBulb_F;
                // Clears the previous point's mixed air state, so it is not carried into this
                // point's run.
                originalOC.MixedAirStreamPoint.DryBulb = double.NaN;
                originalOC.MixedAirStreamPoint.WetBulb = double.NaN;

                // Order matters: module conditions get the new outdoor air first, then the manual,
                // fan flags and validations are reset before the solver loop.
                mode.UpdateModuleOperatingConditions(originalOC);
                ResetOperationManual();
                // Marks every fan as already selected, so table runs do not select fans again.
                FansToSelect.ForEach(f => f.HasBeenSelected = true);
                PerformanceValidationResult.Reset();

                // Restores the heater named in Fs1 as the only selection and drops any auxiliary
                // heater, so each sizing point is rated with the same heater.
                if (mode.ModuleHeat != null && useToSizeHeater)
                {
                    string heaterName = mode.ModuleHeat.GetHeaterName();
                    mode.ModuleHeat.RemoveSelectedHeaters();
                    mode.ModuleHeat.SetSelectedHeater(Fs1, heaterName);
                    mode.ModuleHeat.AuxiliaryHeater = null;
                }

                Exception exception = null;
                bool resultsInFailure = false;
                ValidationGroup validationResults = new();
                try
                {
                    // Repeats single passes until performance reports completion or failure, and
                    // gathers every pass's validation results into one group for the success check
                    // below.
                    do
                    {
                        validationResults.AddValidationResults(RunPerformancePrivate(UnitOperationMode.HeatPumpTable));
                    } while (!(IsPerformanceComplete() || HasPerformanceFailed));
                }
                catch (Exception e)
                {
                    // Parallel work can wrap the real error. Only the first inner exception is
                    // kept, logged and stored on the failed row.
                    if (e is AggregateException ae)
                    {
                        e = ae.InnerExceptions.First();
                    }

                    RefrigerationHelper.Logger?.Error("Heat pump table failed @ {DryBulb:f1}/{WetBulb:f1} °F DB/WB: {Exception}", temperatures.DryBulb_F, temperatures.WetBulb_F, e);

                    exception = e;
                    resultsInFailure = true;
                    // Set for any exception, not just iteration-limit ones. Any thrown point
                    // therefore turns on interpolation after the loop when a table is being built.
                    oaIterationExceeded = true;
                }

                // We only need to provide output if it was successful
                if (validationResults.HighestValidationResult != ValidationEnum.Failed && validationResults.HighestValidationResult != ValidationEnum.Incomplete && !resultsInFailure)
                {
                    // Rows are written only when no exception was thrown and the highest
                    // validation is neither Failed nor Incomplete.
                    UnitOperatingModeEnergyOutput result = RatingInformationService.CalculateEnergyEfficiency(mode, Fs1, Dao, mode.SupplyAirFan.FanAssembly.FanHeat_btuHOUR);
                    UnitPerformanceModeOutput output = mode.GetOutput();

                    RefrigerationPackageAirToAirOutput refrigeration = null;
                    ModuleEnergyRecoveryOutput er = null;
                    
                    // If several modules match a type, the last one in output order is the one
                    // kept.
                    foreach (ModuleOutput module in output.Modules)
                    {
                        if (module.Type == ModuleTypeEnum.RefrigerationPackage)
                        {
                            refrigeration = (module as ModuleAirToAirRefrigerationOutput)?.RefrigerationPackage;
                        }
                        else if (module.Type == ModuleTypeEnum.EnergyRecovery)
                        {
                            er = module as ModuleEnergyRecoveryOutput;
                        }
                    }

                    // Uses the defrost recovery capacity whenever it is above zero, and otherwise
                    // the plain total. The value stays null when the mode has no energy recovery
                    // module.
                    double? totalEnergyRecovery = er != null ? er.EnergyRecovery.CapacityTotal_btuHOUR : null;
                    if (er != null && er.EnergyRecovery.CapacityTotalDefrost_btuHOUR > 0)
                    {
                        totalEnergyRecovery = er.EnergyRecovery.CapacityTotalDefrost_btuHOUR;
                    }

                    heatPumpTableOutput.Add(new()
                    {

                        SystemQuantity = moduleDx.Package.SystemQuantity,
                        OutsideAirDryBulb_F = mode.OutsideAir.AirStreamPoint.DryBulb_F,
                        OutsideAirWetBulb_F = mode.OutsideAir.AirStreamPoint.WetBulb_F,
                        MixedAirDryBulb_F = refrigeration.AirStreamEnteringIndoorHeatExchanger.DryBulb,
                        MixedAirWetBulb_F = refrigeration.AirStreamEnteringIndoorHeatExchanger.WetBulb,
                        LeavingAirDryBulb_F = refrigeration.AirStreamLeavingIndoorHeatExchanger.DryBulb,
                        LeavingAirWetBulb_F = refrigeration.AirStreamLeavingIndoorHeatExchanger.WetBulb,
                        HeatPumpTotal_btuHOUR = refrigeration.CapacityTotalIndoorCoil_btuHOUR,
                        HeatPumpTotalNoDefrost_btuHOUR = refrigeration.CapacityTotalIndoorNoDefrost_btuHOUR,
                        TotalEnergyRecovery_btuHOUR = totalEnergyRecovery,
                        CoefficientOfPerformance = result.COP
                    });

                    // In heater sizing only the first successful point is needed, so the remaining
                    // temperatures are skipped.
                    if (useToSizeHeater)
                    {
                        break; // don't need any other reference data.
                    }
                }
                else
                {
                    // Add the 'row' for the failure temperature conditions.
                    HeatPumpTableFailureReason reason = HeatPumpTableFailureReason.Unknown;
                    // Reason selection: an iteration limit exception gives IterationNotConverged.
                    // Otherwise a Failed result that includes a failing minimum total static
                    // pressure rise check gives MinimumStaticPressureRiseNotMet. Every other case
                    // stays Unknown.
                    if (exception is ExceedsIterationLimitsException)
                    {
                        reason = HeatPumpTableFailureReason.IterationNotConverged;
                    }
                    else if(validationResults.HighestValidationResult == ValidationEnum.Failed)
                    {
                        if (validationResults.ValidationResults.Any(v => v.IsFail && v.ValidationType == Domain.ValidationType.MinimumTotalStaticPressureRise))
                        {
                            reason = HeatPumpTableFailureReason.MinimumStaticPressureRiseNotMet;
                        }
                    }
                    // A failed row keeps outdoor and upstream mixed air and leaves every
                    // performance field null, so interpolation can fill them later.
                    ModuleConnection leaving = moduleToTheRightOfDx.Connections.Single(c => c.IsLeaving);
                    heatPumpTableOutput.Add(new()
                    {
                        SystemQuantity = moduleDx.Package.SystemQuantity,
                        OutsideAirDryBulb_F = mode.OutsideAir.AirStreamPoint.DryBulb_F,
                        OutsideAirWetBulb_F = mode.OutsideAir.AirStreamPoint.WetBulb_F,
                        MixedAirDryBulb_F = leaving.AirStreamPoint.DryBulb_F,
                        MixedAirWetBulb_F = leaving.AirStreamPoint.WetBulb_F,
                        LeavingAirDryBulb_F = null,
                        LeavingAirWetBulb_F = null,
                        HeatPumpTotal_btuHOUR = null,
                        HeatPumpTotalNoDefrost_btuHOUR = null,
                        CoefficientOfPerformance = null,
                        TotalEnergyRecovery_btuHOUR = null,
                        Exception = exception,
                        Failed = true,
                        FailureReason = reason
                    });
                }
            }

            // Interpolation runs only for table builds in which at least one point threw.
            if (!useToSizeHeater && oaIterationExceeded)
            {
                InterpolateHeatPumpTableFailurePoints(heatPumpTableOutput);
            }

            // Restores the state captured before the loop. Clearing HasPerformanceFailed keeps a
            // failed table point from marking the unit's own performance as failed.
            PerformanceValidationResult = new(originalValidations);
            FansToSelect = cloneFts;

            SupplyFanAssemblies = cloneOriginalSA;
            ExhaustFanAssemblies = cloneOriginalRF;
            ReturnFanAssemblies = cloneOriginalEF;

            OperationManual = cloneOM;
            HasPerformanceFailed = false;

            return heatPumpTableOutput;
        }

        /// <summary>
        /// Fills failed rows in place from nearby successful rows by interpolating on outside air
        /// dry bulb. Any exception ends the pass silently, and rows already filled keep their
        /// values.
        /// </summary>
        private static void InterpolateHeatPumpTableFailurePoints(List<HeatPumpTableOutput> tables)
        {
            try
            {
                bool addWarning = false;
                int c = tables.Count;
                int l = 0;
                int r = c - 1;
                // Walks from the last row to the first. addWarning turns on at the first
                // successful row met from the end, so failed rows at the tail of the list, before
                // any success, are never filled.
                for (int i = r; i >= l; i--)
                {
                    HeatPumpTableOutput current = tables[i];
                    if (!addWarning && !current.Failed)
                    {
                        addWarning = true;
                    }

                    // The first and last rows are never filled, because they lack a neighbour on
                    // one side.
                    if (addWarning && current.Failed && (i + 1) <= r && (i - 1) >= l)
                    {
                        HeatPumpTableOutput left = tables[i + 1]; // because the array is setup in reverse order
                        HeatPumpTableOutput right = tables[i - 1];

                        // A failed neighbour is skipped once toward the next row out. Filled rows
                        // keep Failed set, so they are never used as ends. Runs of one or two
                        // failures are filled. Of three, only the middle is filled. Runs of four
                        // or more stay empty.
                        if (left.Failed && (i + 2) <= r)
                        {
                            left = tables[i + 2];
                        }

                        if (right.Failed && (i - 2) >= l)
                        {
                            right = tables[i - 2];
                        }

                        // Both ends must be real results. If a skip still lands on a failed row,
                        // the current row stays unfilled.
                        if (!left.Failed && !right.Failed)
                        {
                            double xleft = left.OutsideAirDryBulb_F;
                            double xright = right.OutsideAirDryBulb_F;
                            double xv = current.OutsideAirDryBulb_F;

                            // Each value lies on the line through the two ends' (dry bulb, value)
                            // points. For example, 30000 at 40 °F and 20000 at 30 °F give 25000 at
                            // 35 °F.
                            current.LeavingAirDryBulb_F = Solvers.LinearInterpolation(xleft, left.LeavingAirDryBulb_F.Value, xright, right.LeavingAirDryBulb_F.Value, xv);
                            current.LeavingAirWetBulb_F = Solvers.LinearInterpolation(xleft, left.LeavingAirWetBulb_F.Value, xright, right.LeavingAirWetBulb_F.Value, xv);
                            current.HeatPumpTotal_btuHOUR = Solvers.LinearInterpolation(xleft, left.HeatPumpTotal_btuHOUR.Value, xright, right.HeatPumpTotal_btuHOUR.Value, xv);
                            current.HeatPumpTotalNoDefrost_btuHOUR = Solvers.LinearInterpolation(xleft, left.HeatPumpTotalNoDefrost_btuHOUR.Value, xright, right.HeatPumpTotalNoDefrost_btuHOUR.Value, xv);
                            // Energy recovery is interpolated only when both ends have it, and is
                            // null otherwise.
                            current.TotalEnergyRecovery_btuHOUR = left.TotalEnergyRecovery_btuHOUR.HasValue && right.TotalEnergyRecovery_btuHOUR.HasValue
                                ? Solvers.LinearInterpolation(xleft, left.TotalEnergyRecovery_btuHOUR.Value, xright, right.TotalEnergyRecovery_btuHOUR.Value, xv)
                                : null;
                            current.CoefficientOfPerformance = Solvers.LinearInterpolation(xleft, left.CoefficientOfPerformance.Value, xright, right.CoefficientOfPerformance.Value, xv);
                            current.Interpolated = true;
                        }
                    }
                }
            } catch (Exception)
            {

            }
        }

        /// <summary>
        /// The condensing unit feature string is set only when Fs2 exists.
        /// </summary>
        private void SetFeatureStrings(UnitOutput uo)
        {
            uo.UnitFeatureString = FeatureString.CreateInstance(Fs1.FullFeatureString);
            if (Fs2 != null)
            {
                uo.UnitFeatureStringCondensingUnit = FeatureString.CreateInstance(Fs2.FullFeatureString);
            }
        }

        /// <summary>
        /// Does nothing when there is no subscriber or when HasFs1Changed is false.
        /// </summary>
        private void SignalUpdatedFs1()
        {
            if (OnFeatureStringChangedEventHandler == null || !HasFs1Changed)
            {
                return;
            }

            // Collects feature names owned by the main heater options and their auxiliary heaters.
            // Differences in these are never reported and never copied into Fs1Original.
            HashSet<string> featureNamesToIgnore = [];
            List<HeatingStagingOption> heaters = HeatStagingAvailability?.MainHeaters;
            if (heaters != null)
            {
                HashSet<string> hs = [];
                foreach (string s in heaters.SelectMany(o => o.FeatureOptionPairs.Keys))
                {
                    hs.Add(s);
                }

                foreach (string s in heaters.SelectMany(o => o.AuxiliaryHeaters.SelectMany(b => b.FeatureOptionPairs.Keys)))
                {
                    hs.Add(s);
                }

                featureNamesToIgnore = hs;
            }


            // Compares each Fs1 feature with Fs1Original by value and gathers the changed ones,
            // keyed by feature name.
            List<string> fsFeatures = [.. Fs1.GetFeatureNameList()];
            Dictionary<string, string> toReturn = [];
            foreach (string featureName in fsFeatures)
            {
                if (Fs1.FeatureByName(featureName) != Fs1Original.FeatureByName(featureName))
                {
                    if (!featureNamesToIgnore.Contains(featureName))
                    {
                        toReturn.Add(featureName, Fs1.FeatureByName(featureName));
                    }
                }
            }

            if (toReturn.Count > 0)
            {
                // Copies the changes into Fs1Original before raising the event, so a later call
                // reports only newer changes.
                toReturn.ForEach(i => Fs1Original.SetFeatureByName(i.Key, i.Value));
                OnFeatureStringChangedEventHandler.Invoke(this, new DictionaryEventArgs(toReturn));
            }
        }

        /// <summary>
        /// Same compare, copy and notify steps as SignalUpdatedFs1, for the condensing unit string,
        /// with no heater features excluded.
        /// </summary>
        private void SignalUpdatedFs2()
        {
            if (OnFeatureStringCondensingUnitChangedEventHandler == null || !HasFs2Changed)
            {
                return;
            }

            List<string> fsFeatures = [.. Fs2.GetFeatureNameList()];
            Dictionary<string, string> toReturn = [];
            foreach (string featureName in fsFeatures)
            {
                if (Fs2.FeatureByName(featureName) != Fs2Original.FeatureByName(featureName))
                {
                    toReturn.Add(featureName, Fs2.FeatureByName(featureName));
                }
            }

            if (toReturn.Count > 0)
            {
                toReturn.ForEach(i => Fs2Original.SetFeatureByName(i.Key, i.Value));
                OnFeatureStringCondensingUnitChangedEventHandler.Invoke(this, new DictionaryEventArgs(toReturn));
            }
        }

        /// <summary>
        /// Writes fan quantity code, fan value and motor size into the fields that Gen uses for
        /// this fan scope. Scopes other than Supply, Exhaust and Return leave the string unchanged.
        /// </summary>
        private static void SetFsFanFeatures(FeatureString45 fs, FanAssemblyForSelection assembly, Motor motor)
        {
            bool isVFD = motor.Type == MotorTypes.VFD;
            switch (assembly.FanScope)
            {
                case FanScopeEnum.Supply:
                    switch (fs.Gen)
                    {
                        case "RN":
                            // Quantity picks a letter by position, so it must be 1 or 2 here: 1
                            // gives 'D' and 2 gives 'G'. Any other quantity throws when the string
                            // is indexed.
                            fs.F5A = "DG"[assembly.Fan.Quantity - 1].ToString();
                            fs.F5B = assembly.Fan.FanFeatureValue1;
                            fs.F5C = motor.MotorSizeFeatureValue;
                            break;
                        case "RQ":
                            // For RQ the code depends only on the VFD motor type, not on fan
                            // quantity.
                            fs.F5A = isVFD ? "P" : "Q";
                            fs.F5B = assembly.Fan.FanFeatureValue1;
                            fs.F5C = motor.MotorSizeFeatureValue;
                            break;
                        case "H3":
                        case "V3":
                            // H3 and V3 put supply fan codes in the F1 fields instead of F5. The
                            // letter depends on both the VFD motor type and a quantity of 1 or 2.
                            fs.F1A = isVFD ? "AB"[assembly.Fan.Quantity - 1].ToString() : "EF"[assembly.Fan.Quantity - 1].ToString();
                            fs.F1B = assembly.Fan.FanFeatureValue1;
                            fs.F1C = motor.MotorSizeFeatureValue;
                            break;
                        case "SA":
                            // SA accepts quantities 1 to 4.
                            fs.F5A = "KEXG"[assembly.Fan.Quantity - 1].ToString();
                            fs.F5B = assembly.Fan.FanFeatureValue1;
                            fs.F5C = motor.MotorSizeFeatureValue;
                            break;
                        case "SB":
                            fs.F5A = isVFD ? "AB"[assembly.Fan.Quantity - 1].ToString() : "EF"[assembly.Fan.Quantity - 1].ToString();
                            fs.F5B = assembly.Fan.FanFeatureValue1;
                            fs.F5C = motor.MotorSizeFeatureValue;
                            break;
                        default:
                            // A Gen not listed here cannot be auto-selected for a supply fan and
                            // stops the caller with an exception.
                            throw new NotImplementedException($"Gen ({fs.Gen}) not implemented for supply fan auto-selection");
                    }
                    break;
                case FanScopeEnum.Exhaust:
                case FanScopeEnum.Return:
                    switch (fs.Gen)
                    {
                        case "RN":
                            fs.F1B = "EG"[assembly.Fan.Quantity - 1].ToString();
                            fs.F1C = assembly.Fan.FanFeatureValue1;
                            fs.F1D = motor.MotorSizeFeatureValue;
                            break;
                        case "RQ":
                            fs.F1B = isVFD ? "H" : "E";
                            fs.F1C = assembly.Fan.FanFeatureValue1;
                            fs.F1D = motor.MotorSizeFeatureValue;
                            break;
                        // For these Gens the return and exhaust fields are left untouched.
                        case "H3":
                        case "V3":
                        case "SB":
                            // Fans are selected from Supply Fan Option, no need to set the features.
                            break;
                        default:
                            throw new NotImplementedException($"Gen ({fs.Gen}) not implemented for return/exhaust fan auto-selection");
                    }
                    break;
            }
        }

        /// <summary>
        /// Rooftop2 strings give supply, exhaust and return fans their own F3, F5 and F6 field
        /// groups. Each group is filled from quantity, damper and width flags, motor type and
        /// nominal rpm.
        /// </summary>
        private static void SetFsFanFeatures(Rooftop2UnitFeatureString fs, FanAssemblyForSelection assembly, Motor motor)
        {
            // Here only AC_VFD_Optimizer counts as VFD, and that adds 3 on top of its base of 12.
            bool isVFD = motor.Type == MotorTypes.AC_VFD_Optimizer;
            switch (assembly.FanScope)
            {
                case FanScopeEnum.Supply:
                    // Position 1 of this string is '0', so a single supply fan gives '0' and two
                    // fans give 'A'. Quantity can range from 1 to 21.
                    fs.F3A = "0ABCDEFGHJKLMNPQRSTUV"[assembly.Fan.Quantity - 1].ToString();
                    // The sum is 2, 7, 12 or 17. For example, back draft dampers with a full width
                    // fan give 10 + 0 + 2 = 12, so index 11 selects 'L'.
                    int cdOne = assembly.Fan.HasBackDraftDampers ? 10 : 0;
                    cdOne += assembly.Fan.IsFullWidthFan ? 0 : 5;
                    cdOne += 2;
                    fs.F3B = "0ABCDEFGHJKLMNPQRSTU"[cdOne - 1].ToString();
                    fs.F3C = assembly.Fan.FanFeatureValue1;
                    // Motor code sums: other motor types give 1 or 2, VFD gives 7 or 8, and
                    // AC_VFD_Optimizer gives 16 or 17. The higher value of each pair is for rpm
                    // above 1170.
                    int crOne = motor.Type switch
                    {
                        MotorTypes.VFD => 6,
                        MotorTypes.AC_VFD_Optimizer => 12,
                        _ => 0
                    };
                    crOne += isVFD ? 3 : 0;
                    crOne += (motor.RpmNominal <= 1170) ? 1 : 2;
                    // For example, a VFD motor at 1750 rpm gives 6 + 0 + 2 = 8, so index 7 selects
                    // 'G'.
                    fs.F3D = "0ABKLMFGHFGHCDENPQ"[crOne - 1].ToString();
                    fs.F3E = motor.MotorSizeFeatureValue;
                    break;
                case FanScopeEnum.Exhaust:
                    // Exhaust letters start at 'A', so one fan gives 'A'. Quantity can range from
                    // 1 to 20.
                    fs.F5A = "ABCDEFGHJKLMNPQRSTUV"[assembly.Fan.Quantity - 1].ToString();
                    int cdTwo = assembly.Fan.HasBackDraftDampers ? 10 : 0;
                    cdTwo += assembly.Fan.IsFullWidthFan ? 0 : 5;
                    cdTwo += 2;
                    // Sums of 2, 7, 12 and 17 select 'B', 'G', 'M' and 'S'.
                    fs.F5B = "ABCDEFGHJKLMNPQRSTUV"[cdTwo - 1].ToString();
                    fs.F5C = assembly.Fan.FanFeatureValue1;
                    int crTwo = motor.Type switch
                    {
                        MotorTypes.VFD => 6,
                        MotorTypes.AC_VFD_Optimizer => 12,
                        _ => 0
                    };
                    crTwo += isVFD ? 3 : 0;
                    crTwo += (motor.RpmNominal <= 1170) ? 1 : 2;
                    // Other motor types give 'A' or 'B', VFD gives 'G' or 'H', and
                    // AC_VFD_Optimizer gives 'P' or 'Q'. The second letter of each pair is for rpm
                    // above 1170.
                    fs.F5D = "ABCLMNGHJGHJDEFPQR"[crTwo - 1].ToString();
                    fs.F5E = motor.MotorSizeFeatureValue;
                    break;
                case FanScopeEnum.Return:
                    // Return fans use the same tables as exhaust fans, written to the F6 fields.
                    fs.F6A = "ABCDEFGHJKLMNPQRSTUV"[assembly.Fan.Quantity - 1].ToString();
                    int cdThree = assembly.Fan.HasBackDraftDampers ? 10 : 0;
                    cdThree += assembly.Fan.IsFullWidthFan ? 0 : 5;
                    cdThree += 2;
                    fs.F6B = "ABCDEFGHJKLMNPQRSTUV"[cdThree - 1].ToString();
                    fs.F6C = assembly.Fan.FanFeatureValue1;
                    int crThree = motor.Type switch
                    {
                        MotorTypes.VFD => 6,
                        MotorTypes.AC_VFD_Optimizer => 12,
                        _ => 0
                    };
                    crThree += isVFD ? 3 : 0;
                    crThree += (motor.RpmNominal <= 1170) ? 1 : 2;
                    fs.F6D = "ABCLMNGHJGHJDEFPQR"[crThree - 1].ToString();
                    fs.F6E = motor.MotorSizeFeatureValue;
                    break;
            }
        }
        #endregion
    }
}
