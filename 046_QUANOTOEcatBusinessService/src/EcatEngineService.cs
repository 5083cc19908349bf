/*
 * Runs air-handling unit performance through one long-lived UnitManager that is built on first use
 * and then updated or reused, depending on whether the feature string or operating conditions
 * differ from the snapshot kept from the previous call. A typical sequence has three steps. The
 * first CalculateUnitPerformance overload validates, runs performance and returns every fan
 * assembly offered per air stream. CreateFansModels maps those assemblies into Fan and Motor
 * models. The Guid overload saves the chosen fan and motor per stream and runs performance again,
 * and it refuses to do so if the inputs changed in between. Mixed-air calculation uses a separate
 * throwaway manager, and the pricing methods query SQLite tables, returning large fixed numbers in
 * place of a price when a lookup fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUANOTO.Calculations.Domain;
using QUANOTO.Connection;
using QUANOTO.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects;
using QUANOTO.Ecat.BusinessService.IBusinessService;
using QUANOTO.Ecat.Domain.Model;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Models.FeatureEditor;
using QUANOTO.Ecat.Orders.Models.FeatureEditor.FanModels;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Utility.Objects.Objects;
using QUANOTO.Unit.Services.Models;
using Fan = QUANOTO.Ecat.Domain.Objects.Fan;
using Motor = QUANOTO.Ecat.Domain.Objects.Motor;

namespace QUANOTO.Ecat.BusinessService
{
    using Unit = QUANOTO.Ecat.Domain.Objects.Unit;
    /// <summary>
    /// Instance fields carry state from one call to the next, so the Guid overload and
    /// CalculateHeatModulePerformance depend on an earlier call made on the same instance.
    /// </summary>
    public class EcatEngineService : IEcatEngineService
    {
        /// <summary>
        /// Created by the first UpdateManager call and reused afterwards; only
        /// CalculateMixedAirCondition builds a separate manager.
        /// </summary>
        private UnitManager _manager;
        /// <summary>
        /// Snapshot of the feature string from the last UpdateManager, later patched by
        /// PassThroughFeatureStringChangedEvent; it stays null until UpdateManager records it, and
        /// DidFsChange reads it without a check.
        /// </summary>
        private FeatureString _previousFs;
        /// <summary>
        /// Raised only after a non-empty change set from the manager has been copied into
        /// _previousFs.
        /// </summary>
        public EventHandler<DictionaryEventArgs> OnFeatureStringChangedEventHandler { get; set; }
        /// <summary>
        /// Cloned conditions from the last UpdateManager; starting empty makes
        /// DidOperatingConditionsChange report a change on the first comparison.
        /// </summary>
        private List<OperatingCondition> _previousOperatingConditions = new List<OperatingCondition>();

        /// <summary>
        /// Validates first, then runs performance, and throws with the collected messages when
        /// either step leaves an Error. It returns all assemblies offered for each stream but saves
        /// no fan selection.
        /// </summary>
        public EngineResult CalculateUnitPerformance(FeatureString fs, UnitConditions userSuppliedInputs)
        {
            var operatingConditions = PlatformMapping.ToOperatingCondition(userSuppliedInputs, fs);

            // In debug mode the serialized inputs are written through LogError even when nothing
            // failed.
            if (QuanotoStatic.Instance.IsDebugMode)
                EcatWindowsBinder.FileLogger.LogError(fs.Serialize(), operatingConditions.Serialize(), "CalPerformance");
            
            EngineResult engineResult = new EngineResult();
            
            // Must run before validation, because it decides whether the manager is created,
            // updated or reused and records the snapshots that the Guid overload compares against.
            UpdateManager(fs, operatingConditions);                                        // Ready Unit Manager

            var result = _manager.RunPreBuildValidation();                                          // Check fs and operating condition
            if (result.HighestValidationResult == ValidationEnum.Error)
            {
                throw new Exception(result.ValidationMessages);
            }

            // Results are added to the same group, so the error check below sees problems from
            // both the pre-build step and the run.
            result.AddValidationResults(_manager.RunPerformance());                                        // Go!

            if (result.HighestValidationResult == ValidationEnum.Error)
                throw new Exception(result.ValidationMessages);

            // A stream the unit lacks can come back null, and CreateFansModels treats null (stream
            // absent) differently from empty (no fan fits).
            engineResult.FansSupplyAir = _manager.SupplyFanAssembliesForSelection;
            engineResult.FansReturnAir = _manager.ReturnFanAssembliesForSelection;
            engineResult.FansExhaustAir = _manager.ExhaustFanAssembliesForSelection;
            engineResult.UnitOutput = _manager.GetUnitOutput();                        // build performance results

            return engineResult;
        }
        
        /// <summary>
        /// Runs performance, rejects unusable fan lists, then maps the chosen and candidate fans of
        /// each stream into one FansModel together with the unit's voltage description.
        /// </summary>
        public FansModel CreateFansModels(FeatureString featureString, Unit unit)
        {

            EngineResult engineResult = CalculateUnitPerformance(featureString, unit.UnitConditions);
            // Return and exhaust lists may be null, meaning the stream is absent, but an empty
            // list means no fan met the conditions and is an error.
            if (engineResult.FansReturnAir != null && engineResult.FansReturnAir.Count == 0)
            {
                throw new Exception("No return fans meet these conditions or configuration");
            }

            if (engineResult.FansExhaustAir != null && engineResult.FansExhaustAir.Count == 0)
            {
                throw new Exception("No exhaust fans meet these conditions or configuration");
            }

            // Supply fans are mandatory, so the supply list must be both non-null and non-empty.
            if (engineResult.FansSupplyAir == null)
            {
                throw new Exception("No supply fans returned from engine.");
            }

            if (engineResult.FansSupplyAir.Count == 0)
            {
                throw new Exception("No supply fans meet these conditions or configuration");
            }

            // Only the first supply assembly's drive type is checked.
            if (engineResult.FansSupplyAir.First().FanDrive == FanDriveType.NoSupplyFan )
            {
                throw new Exception("Belt hasn't been configured for this unit");
            }

            // Supply outputs start as new objects and an empty list, because SetSupplyFanData adds
            // to the list without creating it; the return and exhaust outputs start as null and
            // stay null when their stream is absent.
            Fan supplyFan = new Fan();
            Motor supplyMotor = new Motor();
            bool isSupplyBeltDriven = false;
            List<Fan> supplyFanList = new List<Fan>();
            SetSupplyFanData(engineResult, featureString, unit, ref supplyFan, ref supplyMotor, ref isSupplyBeltDriven, ref supplyFanList);
            
            Fan returnFan = null;
            Motor returnMotor = null;
            bool isReturnBeltDriven = false;
            List<Fan> returnFanList = null;
            SetReturnFanData(engineResult, featureString, unit, ref returnFan, ref returnMotor, ref isReturnBeltDriven, ref returnFanList);
            
            Fan exhaustFan = null;
            Motor exhaustMotor = null;
            bool isExhaustBeltDriven = false;
            List<Fan> exhaustFanList = null;
            SetExhaustFanData(engineResult, featureString, unit, ref exhaustFan, ref exhaustMotor, ref isExhaustBeltDriven, ref exhaustFanList);
            
            // Each stream contributes its selected fan, its motor, a belt-drive flag and its full
            // candidate list, in the order supply, return, exhaust.
            var output = new FansModel(engineResult, unit,
                supplyFan, supplyMotor, isSupplyBeltDriven, supplyFanList,
                returnFan, returnMotor, isReturnBeltDriven, returnFanList,
                exhaustFan, exhaustMotor, isExhaustBeltDriven, exhaustFanList)
            {
                Voltage = unit.VoltageDescription
            };

            return output;
        }
        
        /// <summary>
        /// Second step after the first overload: it saves the user's chosen fan and motor for every
        /// stream that offered assemblies, then runs performance again and returns summary output
        /// with no fan lists.
        /// </summary>
        public EngineResult CalculateUnitPerformance(FeatureString fs, UnitConditions userSuppliedInputs, 
            Guid? supplyFanGuid, Guid? returnFanGuid, Guid? exhaustFanGuid, 
            Guid? supplyMotorGuid, Guid? returnMotorGuid, Guid? exhaustMotorGuid)
        {

            // Compares against the snapshot from the previous call, so that call must already have
            // happened; both full strings go into Data for diagnosis.
            if (DidFsChange(fs))
            {
                throw new ArgumentException(
                    "Feature string changed mid performance. \r\n Please try to reselect the current tab!")
                {
                    Data =
                    {
                        {"fs-new", fs.FullFeatureString},
                        {"fs-old", _previousFs.FullFeatureString}
                    }
                };
            }

            var operatingConditions = PlatformMapping.ToOperatingCondition(userSuppliedInputs, fs);
            // The Data entries hold the feature strings, not the conditions, even though the
            // conditions are what changed here.
            if (DidOperatingConditionsChange(operatingConditions))
            {
                throw new ArgumentException("Operating changed mid performance.  Must restart performance calculations.")
                {
                    Data =
                    {
                        {"fs-new", fs.FullFeatureString},
                        {"fs-old", _previousFs.FullFeatureString}
                    }
                };
            }

            // Both checks above passed, so neither update branch in UpdateManager fires; the call
            // only refreshes the snapshots.
            UpdateManager(fs, operatingConditions);

            // A stream that offers no assemblies ignores its guids entirely, while a stream that
            // offers some requires both its fan guid and its motor guid.
            if (_manager.SupplyFanAssembliesForSelection != null && _manager.SupplyFanAssembliesForSelection.Any())
            {
                if (supplyFanGuid != null && supplyMotorGuid != null)
                {
                    // The motor is handed to SaveFan as its position in the assembly's MotorList,
                    // found by matching MotorID, not as the motor object.
                    var fanAssembly = _manager.SupplyFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == supplyFanGuid);
                    var motor = fanAssembly.MotorList
                        .IndexOf((IMotor x) => x.MotorID == supplyMotorGuid);
                    _manager.SaveFan(fs, fanAssembly, motor, fanAssembly.ModuleID);
                }
                else
                {
                    // ParamName names the fan guid when it is null, otherwise the motor guid; Data
                    // carries both values.
                    throw new ArgumentNullException(supplyFanGuid == null ? "supplyFanGuid" : "supplyMotorGuid",
                        "Selected supply fan guids are null")
                    {
                        Data =
                        {
                            {"supplyFanGuid", supplyFanGuid},
                            {"supplyMotorGuid", supplyMotorGuid}
                        }
                    };
                }
            }

            // Streams are saved in the order supply, exhaust, return, each against the same
            // feature string.
            if (_manager.ExhaustFanAssembliesForSelection != null && _manager.ExhaustFanAssembliesForSelection.Any())
            {
                if (exhaustFanGuid != null && exhaustMotorGuid != null)
                {
                    var fanAssembly = _manager.ExhaustFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == exhaustFanGuid);
                    var motor = fanAssembly.MotorList
                        .IndexOf((IMotor x) => x.MotorID == exhaustMotorGuid);
                    _manager.SaveFan(fs, fanAssembly, motor, fanAssembly.ModuleID);                    
                }
                else
                {
                    throw new ArgumentNullException(exhaustFanGuid == null ? "exhaustFanGuid" : "exhaustMotorGuid",
                        "Selected exhasut fan guids are null")
                            {
                                Data =
                            {
                                {"exhaustFanGuid", exhaustFanGuid}, 
                                {"exhaustMotorGuid", exhaustMotorGuid}
                            }
                        };
                }
            }

            if (_manager.ReturnFanAssembliesForSelection != null && _manager.ReturnFanAssembliesForSelection.Any())
            {
                if (returnFanGuid != null && returnMotorGuid != null)
                {
                    var fanAssembly = _manager.ReturnFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == returnFanGuid);
                    var motor = fanAssembly.MotorList
                        .IndexOf((IMotor x) => x.MotorID == returnMotorGuid);
                    _manager.SaveFan(fs, fanAssembly, motor, fanAssembly.ModuleID);                    
                }
                else
                {
                    throw new ArgumentNullException(returnFanGuid == null ? "returnFanGuid" : "returnMotorGuid",
                        "Selected return fan guids are null")
                            {
                                Data =
                            {
                                {"returnFanGuid", returnFanGuid}, 
                                {"returnMotorGuid", returnMotorGuid}
                            }
                        };
                }
            }

            // If the manager still expects a selection after the saves, performance is not run.
            if (_manager.HasFanToSelect())
            {
                throw new NotImplementedException("The performance manager is expecting more fans to be selected before running performance.");
            }

            var engineResult = new EngineResult();
            // A fresh group is used, so the pre-build validation from the earlier call is not
            // repeated or carried over.
            var result = new ValidationGroup();
            result.AddValidationResults(_manager.RunPerformance());
            
            if (result.HighestValidationResult == ValidationEnum.Error)
                throw new Exception(result.ValidationMessages);

            // Summary-values output, whereas the first overload returns GetUnitOutput.
            engineResult.UnitOutput = _manager.GetUnitOutputWithSummaryValues(); 
            
            return engineResult;
        }

        /// <summary>
        /// Picks the supply assembly whose first fan feature code has the same value in the feature
        /// string, and whose full-width flag and fan quantity also match. SingleOrDefault throws if
        /// more than one assembly matches. The motor is matched on size equality and on its type
        /// value containing the feature string's type value. The method relies on CreateFansModels
        /// having already rejected a null or empty supply list.
        /// </summary>
        private void SetSupplyFanData(EngineResult engineResult, FeatureString featureString, Unit unit, ref Fan supplyFan, ref Motor supplyMotor, ref bool isSupplyBeltDriven, ref List<Fan> supplyFanList)
        {
            var fanAssemblyForSelectionList = engineResult.FansSupplyAir;
            
            var fanAssemblyForSelection = fanAssemblyForSelectionList?.SingleOrDefault(x => 
                featureString.FeatureByName(x.Fan.FanFeatureCode1, false) == x.Fan.FanFeatureValue1 &&
                featureString.UnitOptions.Has_FullWidthSupplyFan == x.Fan.IsFullWidthFan &&
                featureString.UnitDetails.SupplyFanQty == x.Fan.Quantity);

            var motor = fanAssemblyForSelection?.MotorList.SingleOrDefault(x => 
                featureString.FeatureByName(x.MotorSizeFeatureCode, false) == x.MotorSizeFeatureValue &&
                x.MotorTypeFeatureValue.Contains(featureString.FeatureByName(x.MotorTypeFeatureCode, false)));


            // With no matching assembly, the first offered assembly is used; with no matching
            // motor, the first motor of the first assembly is used.
            supplyFan = fanAssemblyForSelection == null
                ? PlatformMapping.ToFan(engineResult.FansSupplyAir.First())
                : PlatformMapping.ToFan(fanAssemblyForSelection);
            supplyMotor = motor == null
                ? PlatformMapping.ToMotor(engineResult.FansSupplyAir.First().MotorList.First())
                : PlatformMapping.ToMotor(motor);
            // Example: a match on the third motor of the matched assembly gives index 2; no match
            // gives 0.
            var motorIndex = motor == null ? 0 : fanAssemblyForSelection.MotorList.IndexOf(motor);
            // Output comes from the matched assembly, or from the first assembly when none was
            // matched above. The motor index is taken from the matched assembly.
            var outputAssembly = fanAssemblyForSelection ?? engineResult.FansSupplyAir.First();
            PlatformMapping.UpdateFanOutput(supplyFan, outputAssembly, motorIndex);
            // The belt-drive flag comes from the same assembly that supplied the output.
            isSupplyBeltDriven = outputAssembly.FanDrive == FanDriveType.Beltdrive;
            // Every offered assembly is added to the list, each with output for its own matched
            // motor, or motor 0 when none of its motors matches.
            foreach (var fanAssemblyForSelectionItem in fanAssemblyForSelectionList)
            {
                var fan = PlatformMapping.ToFan(fanAssemblyForSelectionItem);
                 motor = fanAssemblyForSelectionItem?.MotorList.SingleOrDefault(x => 
                    featureString.FeatureByName(x.MotorSizeFeatureCode, false) == x.MotorSizeFeatureValue &&
                    x.MotorTypeFeatureValue.Contains(featureString.FeatureByName(x.MotorTypeFeatureCode, false)));
                motorIndex = motor == null ? 0 : fanAssemblyForSelectionItem.MotorList.IndexOf(motor);

                if (motorIndex >= 0)
                {
                    PlatformMapping.UpdateFanOutput(fan, fanAssemblyForSelectionItem, motorIndex);
                    supplyFanList.Add(fan);
                }
            }
        }

        /// <summary>
        /// Does the same as SetSupplyFanData for exhaust, but skips everything when the exhaust
        /// list is null, leaving the caller's null outputs untouched. Here the single selected
        /// motor must match the type value exactly, while the candidate loop below uses the
        /// containment test.
        /// </summary>
        private void SetExhaustFanData(EngineResult engineResult, FeatureString featureString, Unit unit, ref Fan ExhaustFan, ref Motor ExhaustMotor, ref bool isExhaustBeltDriven, ref List<Fan> ExhaustFanList)
        {
            if (engineResult.FansExhaustAir != null)
            {
                var fanAssemblyForSelectionList = engineResult.FansExhaustAir;
                
                var fanAssemblyForSelection = fanAssemblyForSelectionList?.SingleOrDefault(x => 
                    featureString.FeatureByName(x.Fan.FanFeatureCode1, false) == x.Fan.FanFeatureValue1 &&
                    featureString.UnitOptions.Has_FullWidthExhaustFan == x.Fan.IsFullWidthFan &&
                    featureString.UnitDetails.ExhaustFanQty == x.Fan.Quantity);

                var motor = fanAssemblyForSelection?.MotorList.SingleOrDefault(x => 
                    featureString.FeatureByName(x.MotorSizeFeatureCode, false) == x.MotorSizeFeatureValue &&
                    featureString.FeatureByName(x.MotorTypeFeatureCode, false) == x.MotorTypeFeatureValue);
                
                // Falls back to the first exhaust assembly when no assembly matches the feature
                // string.
                ExhaustFan = fanAssemblyForSelection != null
                    ? PlatformMapping.ToFan(fanAssemblyForSelection)
                    : PlatformMapping.ToFan(engineResult.FansExhaustAir.First());
                ExhaustMotor = motor == null
                    ? PlatformMapping.ToMotor(engineResult.FansExhaustAir.First().MotorList.First())
                    : PlatformMapping.ToMotor(motor);
                var motorIndex = motor == null ? 0 : fanAssemblyForSelection.MotorList.IndexOf(motor);
                var outputAssembly = fanAssemblyForSelection ?? engineResult.FansExhaustAir.First();
                PlatformMapping.UpdateFanOutput(ExhaustFan, outputAssembly, motorIndex);
                isExhaustBeltDriven = outputAssembly.FanDrive == FanDriveType.Beltdrive;

                // A new list replaces the caller's null, so a present stream always yields a list.
                ExhaustFanList = new List<Fan>();
                foreach (var fanAssemblyForSelectionItem in fanAssemblyForSelectionList)
                {
                    var fan = PlatformMapping.ToFan(fanAssemblyForSelectionItem);
                    motor = fanAssemblyForSelectionItem?.MotorList.SingleOrDefault(x => 
                        featureString.FeatureByName(x.MotorSizeFeatureCode, false) == x.MotorSizeFeatureValue &&
                        x.MotorTypeFeatureValue.Contains(featureString.FeatureByName(x.MotorTypeFeatureCode, false)));
                    motorIndex = motor == null ? 0 : fanAssemblyForSelectionItem.MotorList.IndexOf(motor);

                    if (motorIndex >= 0)
                    {
                        PlatformMapping.UpdateFanOutput(fan, fanAssemblyForSelectionItem, motorIndex);
                        ExhaustFanList.Add(fan);
                    }
                }

            }
        }
        
        /// <summary>
        /// Does the same as SetExhaustFanData for return air: it is skipped when the return list is
        /// null, the selected motor needs an exact type match, and the candidate loop uses
        /// containment.
        /// </summary>
        private void SetReturnFanData(EngineResult engineResult, FeatureString featureString, Unit unit, ref Fan ReturnFan, ref Motor ReturnMotor, ref bool isReturnBeltDriven, ref List<Fan> ReturnFanList)
        {
            if (engineResult.FansReturnAir != null)
            {
                var fanAssemblyForSelectionList = engineResult.FansReturnAir;
                
                var fanAssemblyForSelection = fanAssemblyForSelectionList?.SingleOrDefault(x => 
                    featureString.FeatureByName(x.Fan.FanFeatureCode1, false) == x.Fan.FanFeatureValue1 &&
                    featureString.UnitOptions.Has_FullWidthReturnFan == x.Fan.IsFullWidthFan &&
                    featureString.UnitDetails.ReturnFanQty == x.Fan.Quantity);

                var motor = fanAssemblyForSelection?.MotorList.SingleOrDefault(x => 
                    featureString.FeatureByName(x.MotorSizeFeatureCode, false) == x.MotorSizeFeatureValue &&
                    featureString.FeatureByName(x.MotorTypeFeatureCode, false) == x.MotorTypeFeatureValue);
                

                // Falls back to the first return assembly when no assembly matches the feature
                // string.
                ReturnFan = fanAssemblyForSelection != null
                    ? PlatformMapping.ToFan(fanAssemblyForSelection)
                    : PlatformMapping.ToFan(engineResult.FansReturnAir.First());
                ReturnMotor = motor == null
                    ? PlatformMapping.ToMotor(engineResult.FansReturnAir.First().MotorList.First())
                    : PlatformMapping.ToMotor(motor);
                var motorIndex = motor == null
                    ? 0
                    : fanAssemblyForSelection.MotorList.IndexOf(motor);
                var outputAssembly = fanAssemblyForSelection ?? engineResult.FansReturnAir.First();
                PlatformMapping.UpdateFanOutput(ReturnFan, outputAssembly, motorIndex);
                isReturnBeltDriven = outputAssembly.FanDrive == FanDriveType.Beltdrive;

                // A new list replaces the caller's null, so a present stream always yields a list.
                ReturnFanList = new List<Fan>();
                foreach (var fanAssemblyForSelectionItem in fanAssemblyForSelectionList)
                {
                    var fan = PlatformMapping.ToFan(fanAssemblyForSelectionItem);
                    motor = fanAssemblyForSelectionItem?.MotorList.SingleOrDefault(x => 
                        featureString.FeatureByName(x.MotorSizeFeatureCode, false) == x.MotorSizeFeatureValue &&
                        x.MotorTypeFeatureValue.Contains(featureString.FeatureByName(x.MotorTypeFeatureCode, false)));
                    motorIndex = motor == null ? 0 : fanAssemblyForSelectionItem.MotorList.IndexOf(motor);

                    if (motorIndex >= 0)
                    {
                        PlatformMapping.UpdateFanOutput(fan, fanAssemblyForSelectionItem, motorIndex);
                        ReturnFanList.Add(fan);
                    }
                }

            }
        }

        /// <summary>
        /// Runs the private overload, which selects fans automatically, so no separate selection
        /// step is needed for this string type.
        /// </summary>
        public EngineResult CalculateUnitPerformance(FeatureStringM2 fs, M2Unit userSuppliedInputs)
        {
            var modifiedFs = fs;
            // When the string lists no modules, a new instance is built from the full string with
            // a fixed module section appended; the caller's fs object is left as it was.
            if (!modifiedFs.Modules.Any())
            {
                modifiedFs = FeatureString.CreateInstance(fs.FullFeatureString +
                                                          ":FTA-101-P-A0-00000-00000-0-0~TRA-102-0-00-00000-00000-0-0~CLF-103-F-00-210F0-410S0-S-0~SDB-104-U-T0-G0000-00000-0-0") as FeatureStringM2;
            }
            try
            {
                return CalculateUnitPerformance(modifiedFs, PlatformMapping.ToOperatingCondition(userSuppliedInputs, modifiedFs));
            }
            catch (Exception e)
            {
                // The exception is written to the console and then rethrown with its original
                // stack.
                Console.WriteLine(e);
                throw;
            }
            
        }

        public CombinedTemperatureModel CalculateMixedAirCondition(UnitConditionsModel model, FeatureString fs)
        {
            // Converts the UI model to domain conditions before mapping them to operating
            // conditions.
            return CalculateMixedAirCondition(fs, PlatformMapping.ToOperatingCondition(model.ToDomain(), fs));
        }
        
        public ModelDefaultInput GetOperatingConditionDefaults(FeatureString fs)
        {
            // A new DAO is created on each call; FirstOrDefault yields null when no defaults are
            // found.
            var performanceDao = new PerformanceDAO();
            return performanceDao.GetModelDefaultInputs(fs).FirstOrDefault();
        }

        public UnitCoolingStagingOptions GetUnitCoolingStagingOptions(FeatureString fs)
        {
            // fs is used only when no manager exists yet; otherwise the existing manager answers,
            // whatever fs is passed.
            if (_manager == null)
            {
                // An empty (not null) list takes the normal creation path, so the change event is
                // hooked and the snapshots are recorded.
                UpdateManager(fs, new List<OperatingCondition>());
            }

            var output = _manager.GetUnitStagingOptions();
            // The returned object's heating modulation default is overwritten with 1.
            output.DefaultModulationValueHeating = 1;
            
            return output;
        }

        public ModelInputLimit GetOperatingConditionInputLimits(FeatureString fs)
        {
            var performanceDao = new PerformanceDAO();
            // Throws when the database has no limits for this feature string, while the defaults
            // above return null.
            return performanceDao.GetModelInputLimits(fs);
        }

        /// <summary>
        /// Forwards feature changes reported by the manager after copying them into _previousFs.
        /// With the snapshot updated, a caller passing back a string with those same values is not
        /// reported as changed by DidFsChange. An empty change set returns early without raising
        /// the event.
        /// </summary>
        private void PassThroughFeatureStringChangedEvent(object sender, DictionaryEventArgs args)
        {
            if (!args.DictionaryArg.Any())
            {
                return;
            }

            // Only keys already present in the snapshot are updated; keys that exist only in the
            // dictionary are ignored.
            _previousFs.FeatureValuePairs.Where(f => args.DictionaryArg.ContainsKey(f.Key)).ToList().ForEach(kv =>
            {
                if (args.DictionaryArg.TryGetValue(kv.Key, out var fc))
                {
                    _previousFs.SetFeatureByName(kv.Key, fc);
                }
            });
            
            OnFeatureStringChangedEventHandler?.Invoke(sender, args);
            
        }
        /// <summary>
        /// Keeps one manager and the snapshots in step with the inputs. A null conditions list with
        /// no manager builds a manager around one default condition. Otherwise the first call
        /// creates the manager and subscribes to its event. Later calls push a changed feature
        /// string with UpdateInputs, or failing that push changed conditions with
        /// OperatingConditionsUpdate, or do nothing.
        /// </summary>
        private void UpdateManager(FeatureString currentFs, List<OperatingCondition> currentOperatingConditions)
        {
            //Build manager
            if (_manager == null && currentOperatingConditions == null)
            {
                // Returns before the snapshots are set and without subscribing to the manager's
                // event.
                _manager = new UnitManager(currentFs, new List<OperatingCondition>{new OperatingCondition()});
                return;
            }
            
            if (_manager == null)
            {
                _manager = new UnitManager(currentFs, currentOperatingConditions);
                // Subscribing only at creation keeps the handler from being attached more than
                // once.
                _manager.OnFeatureStringChangedEventHandler += (s,e) => PassThroughFeatureStringChangedEvent(s,e);
            }
            else if (DidFsChange(currentFs))
            {
                // A feature-string change takes precedence and passes the conditions along, so a
                // separate conditions update is not needed.
                _manager.UpdateInputs(currentFs, currentOperatingConditions);
            }
            else if (DidOperatingConditionsChange(currentOperatingConditions))
            {
                _manager.OperatingConditionsUpdate(currentOperatingConditions);
            }

            // Stored as a separate instance built from the full string rather than as a reference
            // to currentFs.
            _previousFs = FeatureString.CreateInstance(currentFs.FullFeatureString);
            // Each condition is cloned; a null list is stored as null, which
            // DidOperatingConditionsChange treats as changed.
            _previousOperatingConditions = currentOperatingConditions?.Select(OperatingCondition.Clone).ToList();
        }
        /// <summary>
        /// Counts as changed when the masked strings differ or when any of the three
        /// backdraft-damper flags differs.
        /// </summary>
        private bool DidFsChange(FeatureString currentFs)
        {
            return MaskNonperformanceFeatures(_previousFs) != MaskNonperformanceFeatures(currentFs) ||
                    _previousFs.UnitOptions.Has_SupplyFanBackDraftDampers != currentFs.UnitOptions.Has_SupplyFanBackDraftDampers ||
                    _previousFs.UnitOptions.Has_ReturnFanBackDraftDampers != currentFs.UnitOptions.Has_ReturnFanBackDraftDampers ||
                    _previousFs.UnitOptions.Has_ExhaustFanBackDraftDampers != currentFs.UnitOptions.Has_ExhaustFanBackDraftDampers;
        }
        /// <summary>
        /// Returns true if either side is null or empty. Otherwise it pairs each current condition
        /// with the first previous condition of the same mode and reports any value difference.
        /// Example: previous Cooling and Heating against current Cooling with equal values gives
        /// false, because extra previous modes are ignored. A current mode with no previous match
        /// makes First throw.
        /// </summary>
        private bool DidOperatingConditionsChange(List <OperatingCondition> currentOperatingConditions)
        {
            
            if (currentOperatingConditions == null ||
                !currentOperatingConditions.Any() ||
                _previousOperatingConditions == null ||
                !_previousOperatingConditions.Any())
            {
                return true;
            }

            return currentOperatingConditions.SelectMany(x =>
                    x.GetDifferencesInValues(
                        _previousOperatingConditions.First(y =>
                            y.OperatingMode == x.OperatingMode)))
                .Any();
        }

        /// <summary>
        /// For Rooftop2UnitFeatureString only, compares a copy with the listed features set to "X",
        /// so differences in those features are not counted; the input is not modified, and other
        /// types return their full string unchanged.
        /// </summary>
        private string MaskNonperformanceFeatures(FeatureString input)
        {
            FeatureString fs = null;
            if (input is Rooftop2UnitFeatureString maskedFeatureString)
            {
                fs = FeatureString.CreateInstance(maskedFeatureString.FullFeatureString);
                fs.SetFeatureByName("F3A", "X");
                fs.SetFeatureByName("F3B", "X");
                fs.SetFeatureByName("F3C", "X");
                fs.SetFeatureByName("F3D", "X");
                fs.SetFeatureByName("F3E", "X");

                fs.SetFeatureByName("F5A", "X");
                fs.SetFeatureByName("F5B", "X");
                fs.SetFeatureByName("F5C", "X");
                fs.SetFeatureByName("F5D", "X");
                fs.SetFeatureByName("F5E", "X");

                fs.SetFeatureByName("F6A", "X");
                fs.SetFeatureByName("F6B", "X");
                fs.SetFeatureByName("F6C", "X");
                fs.SetFeatureByName("F6D", "X");
                fs.SetFeatureByName("F6E", "X");
                fs.SetFeatureByName("F29", "X");

            }

            return (fs ?? input).FullFeatureString;
        }

        /// <summary>
        /// Validates, runs performance, selects fans automatically according to the feature string
        /// type, runs performance again and returns summary output. The output is built before the
        /// final error check, so an Error result still throws after that work is done.
        /// </summary>
        private EngineResult CalculateUnitPerformance(FeatureString fs, List<OperatingCondition> operatingConditions)
        {
            var engineResult = new EngineResult();
            UpdateManager(fs, operatingConditions);
            
            var result = _manager.RunPreBuildValidation();
            if (result.HighestValidationResult == ValidationEnum.Error)
            {
                throw new Exception(result.ValidationMessages);
            }

            result.AddValidationResults(_manager.RunPerformance());
            // The assembly lists are copied into the result only while the manager still expects a
            // selection.
            if (_manager.HasFanToSelect())
            {
                engineResult.FansSupplyAir = _manager.SupplyFanAssembliesForSelection;
                engineResult.FansReturnAir = _manager.ReturnFanAssembliesForSelection;
                engineResult.FansExhaustAir = _manager.ExhaustFanAssembliesForSelection;
            }

            switch (fs.GetFSType)
            {
                case FeatureStringType.UnitM2:
                    // Each stream uses the first module flagged for that fan; a missing module or
                    // an empty list skips that stream inside SelectFanFromFSM2.
                    var modifiedFs = fs as FeatureStringM2;
                    SelectFanFromFSM2(modifiedFs, modifiedFs.Modules.FirstOrDefault(x => x.UnitOptions.Has_SAFan), _manager, _manager.SupplyFanAssembliesForSelection);
                    SelectFanFromFSM2(modifiedFs, modifiedFs.Modules.FirstOrDefault(x => x.UnitOptions.Has_RAFan), _manager, _manager.ReturnFanAssembliesForSelection);
                    SelectFanFromFSM2(modifiedFs, modifiedFs.Modules.FirstOrDefault(x => x.UnitOptions.Has_EAFan), _manager, _manager.ExhaustFanAssembliesForSelection);
                    break;
                case FeatureStringType.Rooftop2Unit:
                case FeatureStringType.Rooftop2ModuleV2:
                    // Rooftop types always save the first offered assembly with motor index 0.
                    if (_manager.SupplyFanAssembliesForSelection != null && _manager.SupplyFanAssembliesForSelection.Count() > 0 )
                    {
                        var fanAssembly = _manager.SupplyFanAssembliesForSelection[0];
                        _manager.SaveFan(fs, fanAssembly, 0, fanAssembly.ModuleID);
                    }
                    
                    if (_manager.ReturnFanAssembliesForSelection != null && _manager.ReturnFanAssembliesForSelection.Count() > 0 )
                    {
                        var fanAssembly = _manager.ReturnFanAssembliesForSelection[0];
                        _manager.SaveFan(fs, fanAssembly, 0, fanAssembly.ModuleID);
                    }
                    
                    if (_manager.ExhaustFanAssembliesForSelection != null && _manager.ExhaustFanAssembliesForSelection.Count() > 0 )
                    {
                        var fanAssembly = _manager.ExhaustFanAssembliesForSelection[0];
                        _manager.SaveFan(fs, fanAssembly, 0, fanAssembly.ModuleID);
                    }

                    break;
                default:
                    // Any other feature string type throws before the second performance run.
                    throw new NotImplementedException("Fan selection is not get up for this fs type");
            }

            // The second run's results join the same group as the first, so errors from either run
            // are raised below.
            result.AddValidationResults(_manager.RunPerformance());  
            engineResult.UnitOutput = _manager.GetUnitOutputWithSummaryValues();
            
            if (result.HighestValidationResult == ValidationEnum.Error)
                throw new Exception(result.ValidationMessages);

            return engineResult;
        }
        
        /// <summary>
        /// Clears the mixed-air point on every condition, runs a throwaway manager, and reads
        /// mixed-air temperatures for Cooling and Heating. Each value is the leaving air point of
        /// the last Lv2Exhaust or Lv3Split module in that mode. A missing connection or air point
        /// gives -999, while a missing mode or module makes First or Last throw.
        /// </summary>
        private CombinedTemperatureModel CalculateMixedAirCondition(FeatureString fs, List<OperatingCondition> operatingConditions)
        {
            var tempMixModel = new CombinedTemperatureModel();

            foreach (var operatingCondition in operatingConditions)
            {
                // This changes the passed condition objects themselves, not copies.
                operatingCondition.MixedAirStreamPoint.DryBulb = double.NaN;
                operatingCondition.MixedAirStreamPoint.WetBulb = double.NaN;
            }

            // Built locally, so _manager and the snapshots are not touched.
            var manager = new UnitManager(fs, operatingConditions);
            var result = manager.RunPreBuildValidation(); // Check fs and operating condition
            if (result.HighestValidationResult == ValidationEnum.Error)
            {
                throw new Exception(result.ValidationMessages);
            }

            // BuildUnit is called explicitly here between validation and the run, which the other
            // paths do not do.
            manager.BuildUnit();
            if (QuanotoStatic.Instance.IsDebugMode)
                EcatWindowsBinder.FileLogger.LogError(fs.Serialize(), operatingConditions.Serialize(), $"CalculateMixedAirCondition {DateTime.Now.ToShortDateString()} {DateTime.Now.ToShortTimeString()}");

            result.AddValidationResults(manager.RunPerformance());
            var performanceOutput = manager.GetUnitOutput();

            if (result.HighestValidationResult == ValidationEnum.Error)
                throw new Exception(result.ValidationMessages);

            //MixedTemperature for Cooling and Heating
            var airStreamOutput = performanceOutput.UnitPerformanceModeOutputList
                .First(x => x.OperatingMode == UnitOperationMode.Cooling)
                .ModuleOutputList
                .Last(x => x.ModuleTypeIdentifier == ModuleTypeEnum.Lv2Exhaust ||
                           x.ModuleTypeIdentifier == ModuleTypeEnum.Lv3Split)
                .ModuleConnections
                .FirstOrDefault(x => x.ConnectionCharacteristics == ConnectionCharacteristicEnum.Leaving)?.AirStreamPoint;
            tempMixModel.MixedAirDryBulbCooling = airStreamOutput?.DryBulb ?? -999d;
            tempMixModel.MixedAirWetBulbCooling = airStreamOutput?.WetBulb ?? -999d;


            airStreamOutput = performanceOutput.UnitPerformanceModeOutputList
                .First(x => x.OperatingMode == UnitOperationMode.Heating)
                .ModuleOutputList
                .Last(x => x.ModuleTypeIdentifier == ModuleTypeEnum.Lv2Exhaust ||
                           x.ModuleTypeIdentifier == ModuleTypeEnum.Lv3Split)
                .ModuleConnections
                .FirstOrDefault(x => x.ConnectionCharacteristics == ConnectionCharacteristicEnum.Leaving)?.AirStreamPoint;
            tempMixModel.MixedAirDryBulbHeating = airStreamOutput?.DryBulb ?? -999d;
            tempMixModel.MixedAirWetBulbHeating = airStreamOutput?.WetBulb ?? -999d;
            // The heating entering values are the same numbers as the heating mixed-air values.
            tempMixModel.EnteringAirDryBulbHeating = airStreamOutput?.DryBulb ?? -999d;
            tempMixModel.EnteringAirWetBulbHeating = airStreamOutput?.WetBulb ?? -999d;

            return tempMixModel;
        }
        
        /// <summary>
        /// Among the offered assemblies it keeps those whose first fan feature value equals the
        /// module's value. No match falls back to the first offered assembly, exactly one is used
        /// as is, and more than one throws. The motor index saved is always 0.
        /// </summary>
        private void SelectFanFromFSM2(FeatureStringM2 fs, FeatureStringM2Module fsModule, UnitManager manager,
            List<IFanAssemblyForSelection> chooseFromOneOfTheseFansPlease)
        {
            if (chooseFromOneOfTheseFansPlease != null && chooseFromOneOfTheseFansPlease.Count > 0 && fsModule != null)
            {
                var fansToChooseFrom = chooseFromOneOfTheseFansPlease.Where(x =>
                        x.Fan.FanFeatureValue1 == fsModule.FeatureByName(x.Fan.FanFeatureCode1))
                    .ToList();

                IFanAssemblyForSelection fan = null;
                if (fansToChooseFrom == null || fansToChooseFrom.Count() == 0)
                {
                    fan = chooseFromOneOfTheseFansPlease.First();
                }
                else if (fansToChooseFrom.Count() == 1)
                {
                    fan = fansToChooseFrom.First();
                }
                else
                {
                    throw new ArgumentException("Too many fans match the feature value");
                }

                var motor = 0;
                manager.SaveFan(fs, fan, motor, fan.ModuleID);
            }
        }
        
        /// <summary>
        /// Formats with the conditions snapshot that this same call has just recorded; the tag is
        /// null.
        /// </summary>
        public string[] CalculateUnitPerformanceStringArray(FeatureString fs, UnitConditions uc)
        {
            var engineResult = CalculateUnitPerformance(fs, uc);
            return GetRlOutputData(engineResult.UnitOutput, fs, _previousOperatingConditions, null);
        }

        /// <summary>
        /// The heat module is run as part of the unit last built by this service, under the given
        /// conditions.
        /// </summary>
        public UnitOutput CalculateHeatModulePerformance(ComponentModel componentModel, UnitConditions unitCondition)
        {
            // Reuses the stored feature string, so an earlier call must have set it.
            return CalculateUnitPerformance(_previousFs, unitCondition).UnitOutput;
        }

        /// <summary>
        /// The energy-recovery module of the last run's cooling output, or null when the unit has none
        /// or nothing has run yet.
        /// </summary>
        public ModuleEnergyRecoveryOutput CalculateHeatWheelModulePerformance()
        {
            // Reads the manager's current output; First throws when there is no Cooling mode.
            return _manager?.GetUnitOutput().UnitPerformanceModeOutputList
                .First(x => x.OperatingMode == UnitOperationMode.Cooling)
                .ModuleOutputList.OfType<ModuleEnergyRecoveryOutput>().FirstOrDefault();
        }

        public string[] GetRlOutputData(UnitOutput output, FeatureString fsString, List<OperatingCondition> operating, string tag)
        {
            var unitOutputManager = new PerformanceValuesManager();
            // The values are gathered by an instance and then converted by the static GetRlOutput.
            return PerformanceValuesManager.GetRlOutput(unitOutputManager.GetPerformanceValues(output, fsString, operating, tag));
        }

        /// <summary>
        /// Prices the motors plus any drives for one fan type. Example: base price 400, two other
        /// prices 50 and 30, fanQty 2, drive price 1200, vfdQty 1 gives (400 + 80) × 2 + 1200 =
        /// 2160. An invalid size code or any exception returns 999999.
        /// </summary>
        public decimal GetMotorAssemblyPrice(FeatureString featureString, int fanQty, int vfdQty, string motorSizeCode, string fanType)
        {
            if (fanQty == 0)
            {
                return 0;
            }
            
            var price = new decimal(999999);
            try
            {
                // motorSizeCode becomes part of a column name below and is not escaped, so only
                // letters, digits and underscores are accepted.
                if (!IsSqlIdentifier(motorSizeCode))
                {
                    return 999999;
                }

                var vfdAssemblyPrice = 0m;
                decimal maxPrice;
                // Example: 5 horsepower per motor with fanQty 2 and vfdQty 1 gives 10; with drive
                // ratings 7.5, 10 and 15, the smallest rating at or above it, 10, is used.
                if (vfdQty > 0)
                {
                    //find VFD
                    var hp = decimal.Parse(DataServices.ReadSqliteData($"Select HorsePower from Pricing_FanMotorSize where FanType = \'{EscapeSql(fanType)}\' and FanMotorSizeCode = \'{EscapeSql(motorSizeCode)}\' and Gen like \'%{EscapeSql(featureString.Gen)}%\'").Rows[0]["HorsePower"].ToString()) * fanQty / vfdQty;
                    var considerAsHp = decimal.Parse(DataServices.ReadSqliteData($"select Min(MaxHorsePower) from Pricing_VFD where MaxHorsePower >= {hp}").Rows[0][0].ToString());
                    var data = DataServices.ReadSqliteData($"select Condition, Price from Pricing_VFD where Gen like \'%{EscapeSql(featureString.Gen)}%\' and MaxHorsePower = {considerAsHp}");
                    foreach (DataRow dataRow in data.Rows)
                    {
                        var condition = dataRow.ConditionString();

                        // When several drive rows match, the highest price wins.
                        if (featureString.MeetsCondition(condition)) //Feature Match!
                        {
                            var vfdPrice = decimal.Parse(dataRow["Price"].ToString());
                            vfdAssemblyPrice = vfdPrice > vfdAssemblyPrice ? vfdPrice : vfdAssemblyPrice;
                        }
                    }
                }
                // With no matching drive, 888888 is used; when vfdQty is 0 it is multiplied by 0
                // and adds nothing.
                vfdAssemblyPrice = vfdAssemblyPrice == 0 ? 888888 : vfdAssemblyPrice;

                var dt = DataServices.ReadSqliteData($"select Condition, PriceType, PriceForSize_{motorSizeCode} from Pricing_FanMotor where FanType = '{EscapeSql(fanType)}' and Gen like '%{EscapeSql(featureString.Gen)}%'");
                maxPrice = 0;
                var otherPrices = 0m;

                foreach (DataRow element in dt.Rows)
                {
                    var condition = element.ConditionString();

                    if (featureString.MeetsCondition(condition)) //Feature Match!
                    {
                        var motorPrice = decimal.Parse(element["PriceForSize_" + motorSizeCode].ToString());
                        // BASE rows compete for the highest price, while all other matching rows
                        // are summed as extras.
                        if (element["PriceType"].ToString().ToUpper() == "BASE")
                        {
                            maxPrice = motorPrice > maxPrice ? motorPrice : maxPrice;
                        }
                        else
                        {
                            otherPrices += motorPrice;
                        }
                    }
                }

                // Without a matching BASE row, 888888 stands in for the base price.
                maxPrice = maxPrice == 0M ? 888888 : maxPrice;

                price = (maxPrice + otherPrices) * fanQty + vfdAssemblyPrice * vfdQty;
            }
            catch (Exception)
            {
                return 999999;
            }
            return price;
        }

        /// <summary>
        /// Looks up one fan price and multiplies it by fanQty, e.g. 1500 × 3 = 4500. Any failure,
        /// including no matching row, returns 88888888 not multiplied by quantity; fanQty 0 returns
        /// 0 before any query.
        /// </summary>
        public decimal GetFanPrice(FeatureString featureString, int fanQty, string fanType, string fanCode, string fanConfigCode)
        {
            if(fanQty == 0)
            {
                return 0;
            }
            
            var price = new decimal(88888888);
            try
            {
                price = decimal.Parse(DataServices.ReadSqliteData($"select Price from Pricing_Fan where Gen like '%{EscapeSql(featureString.Gen)}%' and FanType = '{EscapeSql(fanType)}' and FanConfigCode like '%{EscapeSql(fanConfigCode)}%' " +
                                                                  $"and FanCode = '{EscapeSql(fanCode)}'").Rows[0]["Price"].ToString());
                price *= fanQty;
            }
            catch (Exception)
            {
                // ignored
            }
            return price;
        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals, e.g. a'b becomes a''b; a null
        /// value becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Examples: A1_2 passes, while A-1 and an empty string fail; Unicode letters also count as
        /// letters.
        /// </summary>
        private static bool IsSqlIdentifier(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

    }
}
