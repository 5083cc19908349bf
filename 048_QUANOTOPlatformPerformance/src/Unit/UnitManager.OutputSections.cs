/*
 * Fills the output sections of a unit after its performance runs. It sizes the electrical
 * disconnect and writes the chosen feature codes back into the feature string. It copies
 * dimensions, weights, sound levels, rating efficiencies and refrigerant piping sizes into the
 * UnitOutput, and turns the calculated modes into mode outputs, coil outputs and debug reports.
 * Most methods read the shared Fs1, Fs2, IsSplit, Dao, Modes and Configuration members and write
 * into the UnitOutput passed in. The heat pump table is made by building one cloned operating
 * condition per outdoor temperature pair, building and calculating those runs in parallel, then
 * interpolating the points that failed.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Services;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Unit
{
  public sealed partial class UnitManager
  {
    #region Electric Disconnect
    /// <summary>
    /// Picks the smallest matrix row whose size covers the nameplate's maximum overcurrent
    /// protection. It prefers the component the feature string asks for (disconnect switch first,
    /// then circuit breaker, else conventional) and falls back to a conventional disconnect as a
    /// power block. The chosen row's feature pairs are then written into fs. A fallback adds a
    /// warning; when nothing fits, a failure result quoting the largest conventional size is added
    /// instead of an exception being thrown.
    /// </summary>
    void SetFsForElectricalDisconnect(FeatureString fs, Nameplate nameplate, bool isSinglePointPower, bool isPowerPoint2 = false)
    {
      var data = Dao.GetElectricalDisconnectMatrix(fs);
      // Throws through the exception service when the lookup is empty, so the searches below
      // always run over at least one row.
      ExceptionService.CheckDataIsAny(data, "Could not find any information to size the electrical disconnect.", fs, PlatformExceptionCode.IDS_ERR_ELECTRICAL_DISCONNECT_NO_INFORMATION);

      // Returns the smallest row of the given type that is at least the MOP, or null. Example:
      // rows of 30, 60 and 100 A with a 45 A MOP give the 60 A row; a 120 A MOP gives null.
      ElectricalDisconnectMatrix FindDisconnect(ElectricalDisconnectMatrixComponentType componentType)
      {
        return data
          .Where((ElectricalDisconnectMatrix m) => m.ComponentType == componentType && m.DisconnectSize >= nameplate.MaximumOvercurrentProtection)
          .OrderBy((ElectricalDisconnectMatrix m) => m.DisconnectSize)
          .FirstOrDefault();
      }
      
      // All three candidates are searched up front, though each branch below uses at most two of
      // them.
      var foundBreaker = FindDisconnect(ElectricalDisconnectMatrixComponentType.CircuitBreaker);
      var foundConventional = FindDisconnect(ElectricalDisconnectMatrixComponentType.ConventionalDisconnect);
      var foundDisconnect = FindDisconnect(ElectricalDisconnectMatrixComponentType.DisconnectSwitch);

      bool foundMatch = false;
      bool foundPowerBlock = false;
      bool foundNothing = false;
      ElectricalDisconnectMatrix matrixToUse = null;

      // When both options are set, the disconnect switch wins because its branch is checked first.
      if (fs.UnitOptions.Has_DisconnectSwitch)
      {
        if(foundDisconnect == null)
        {
          if (foundConventional == null)
          {
            foundNothing = true;
          }
          else
          {
            // A conventional disconnect stands in for the unavailable switch; foundPowerBlock
            // marks this so a warning is added further down.
            matrixToUse = foundConventional;
            foundPowerBlock = true;
          }
        }
        else
        {
          matrixToUse = foundDisconnect;
          foundMatch = true;
        }
      }
      else if (fs.UnitOptions.Has_CircuitBreaker)
      {
        if (foundBreaker == null)
        {
          if (foundConventional == null)
          {
            foundNothing = true;
          }
          else
          {
            matrixToUse = foundConventional;
            foundPowerBlock = true;
          }
        }
        else
        {
          matrixToUse = foundBreaker;
          foundMatch = true;
        }
      }
      else 
      {
        if (foundConventional == null)
        {
          foundNothing = true;
        }
        else
        {
          // With neither option set, conventional is the requested type itself, so it counts as a
          // direct match and no warning is raised.
          matrixToUse = foundConventional;
          foundMatch = true;
        }
      }

      if (!foundMatch && !foundNothing && !foundPowerBlock)
      {
        PlatformException exception = new UnexpectedSituation(fs, "Could not determine type of electric disconnect from feature string.");
        exception.ErrorCode = PlatformExceptionCode.IDS_ERR_ELECTRIC_DISCONNECT_TYPE;
        throw exception;
      }

      // matrixToUse is non-null here, because every branch that sets foundMatch or foundPowerBlock
      // also assigns it.
      if (foundMatch || foundPowerBlock)
      {
        bool gotSomething = false;
        if (isSinglePointPower)
        {
          // A pair is written only when both its code and value are non-empty; the two pairs are
          // checked independently, so one may be set while the other is skipped.
          if (!string.IsNullOrEmpty(matrixToUse.FeatureCodePrimary1) && !string.IsNullOrEmpty(matrixToUse.FeatureValuePrimary1))
          {
            gotSomething = true;
            fs.SetFeatureByName(matrixToUse.FeatureCodePrimary1, matrixToUse.FeatureValuePrimary1);
          }
          if (!string.IsNullOrEmpty(matrixToUse.FeatureCodePrimary2) && !string.IsNullOrEmpty(matrixToUse.FeatureValuePrimary2))
          {
            gotSomething = true;
            fs.SetFeatureByName(matrixToUse.FeatureCodePrimary2, matrixToUse.FeatureValuePrimary2);
          }
        }
        else if (!isPowerPoint2)
        {
          // Without single point power, the first power point uses the same primary pairs; only
          // the second power point switches to the secondary pairs.
          if (!string.IsNullOrEmpty(matrixToUse.FeatureCodePrimary1) && !string.IsNullOrEmpty(matrixToUse.FeatureValuePrimary1))
          {
            gotSomething = true;
            fs.SetFeatureByName(matrixToUse.FeatureCodePrimary1, matrixToUse.FeatureValuePrimary1);
          }
          if (!string.IsNullOrEmpty(matrixToUse.FeatureCodePrimary2) && !string.IsNullOrEmpty(matrixToUse.FeatureValuePrimary2))
          {
            gotSomething = true;
            fs.SetFeatureByName(matrixToUse.FeatureCodePrimary2, matrixToUse.FeatureValuePrimary2);
          }
        }  
        else
        {
          if (!string.IsNullOrEmpty(matrixToUse.FeatureCodeSecondary1) && !string.IsNullOrEmpty(matrixToUse.FeatureValueSecondary1))
          {
            gotSomething = true;
            fs.SetFeatureByName(matrixToUse.FeatureCodeSecondary1, matrixToUse.FeatureValueSecondary1);
          }
          if (!string.IsNullOrEmpty(matrixToUse.FeatureCodeSecondary2) && !string.IsNullOrEmpty(matrixToUse.FeatureValueSecondary2))
          {
            gotSomething = true;
            fs.SetFeatureByName(matrixToUse.FeatureCodeSecondary2, matrixToUse.FeatureValueSecondary2);
          }
        }
        
        // Throws when a row was chosen but none of its relevant pairs was complete, since no
        // disconnect feature would have been set at all.
        if (!gotSomething)
        {
          PlatformException exception = new UnexpectedSituation(fs, "Missing feature information to set the fs for the electrical disconnect.");
          exception.ErrorCode = PlatformExceptionCode.IDS_ERR_ELECTRIC_DISCONNECT_FEATURE;
          throw exception;
        }
      }
    
      if (foundPowerBlock)
      {
        PerformanceValidationResult.AddValidationResults(ValidationResult.Warning("The requested disconnect type is not available at the required size. The unit has been switched to a power block.", "Electrical Disconnect Sizing Warning"));
      }
      // No row of the needed types covers the MOP, so the largest conventional size is reported as
      // the limit. Example: conventional rows of 30, 60 and 100 A with a 150 A MOP give a failure
      // naming 150 A against 100 A.
      if (foundNothing)
      {
        var dataComponents = data.Where((ElectricalDisconnectMatrix m) => m.ComponentType == ElectricalDisconnectMatrixComponentType.ConventionalDisconnect).ToList();
        // A second empty check is needed because the matrix may hold other component types but no
        // conventional rows, and Max throws on an empty list.
        ExceptionService.CheckDataIsAny(dataComponents, "Could not find the maximum MOP value allowed for this unit.", fs, PlatformExceptionCode.IDS_ERR_ELECTRICAL_DISCONNECT_NO_INFORMATION_MOP);
        var maxMop = dataComponents.Max((ElectricalDisconnectMatrix m) => m.DisconnectSize);

        PerformanceValidationResult.AddValidationResults(ValidationResult.Fail($"The MOP value of {nameplate.MaximumOvercurrentProtection:f0} A exceeds the max value of {maxMop} A. Adjust the unit configuration to lower the MOP or contact the applications department for assistance.", "Electrical Disconnect Sizing Error"));
      }
    }
    #endregion

    #region Dimensions and Weights
    /// <summary>
    /// Copies dimensions and weights for Fs1. For split units, a second lookup on Fs2 fills the
    /// condensing unit fields, which have no air tunnel length. The shipping split feature is
    /// updated from Fs1 last, after all weights are on the output.
    /// </summary>
    void SetUnitDimensionsAndWeights(UnitOutput uo)
    {
      var unitWeights = WeightService.GetUnitWeights(Fs1, Dao);
      uo.AirTunnelLength_in = unitWeights.AirTunnelLength_in;
      uo.UnitHeight_in = unitWeights.UnitHeight_in;
      uo.UnitLength_in = unitWeights.UnitLength_in;
      uo.UnitWidth_in = unitWeights.UnitWidth_in;
      uo.WeightOperating = unitWeights.OperatingWeight;
      uo.WeightShipping = unitWeights.ShippingWeight;

      if (IsSplit)
      {
        unitWeights = WeightService.GetUnitWeights(Fs2, Dao);
        uo.WeightOperatingCondensingUnit = unitWeights.OperatingWeight;
        uo.WeightShippingCondensingUnit = unitWeights.ShippingWeight;
        uo.UnitHeightCondensingUnit_in = unitWeights.UnitHeight_in;
        uo.UnitLengthCondensingUnit_in = unitWeights.UnitLength_in;
        uo.UnitWidthCondensingUnit_in = unitWeights.UnitWidth_in;
      }
      UpdateShippingSplitFeature(Fs1, uo);
    }
    #endregion

    #region Sound
    void SetSoundInformation(UnitOutput uo, PerformanceConfiguration config)
    {
      // Sound is only computed for the two feature string types checked here; other types leave
      // SoundOutput untouched.
      if (Fs1.FsType != FeatureStringType.Rooftop2FS && Fs1.FsType != FeatureStringType.CondensingUnitFS)
        return;
      SoundServiceResult summary = null;
      // Errors from the sound service are logged to both the configuration logger and the static
      // logger and then swallowed. A sound failure leaves summary null while the rest of the
      // output is still built.
      try
      {
        summary = SoundService.GetCabinetSound(Fs1, Modes, Dao, config);
      }
      catch (PlatformException pex)
      {
        LoggingHelper.LogError(config.Logger, pex, pex.LoggerMessage());
        Static.Logger?.Error("{Exception}", pex.LoggerMessage());
      }
      catch (Exception ex)
      {
        LoggingHelper.LogError(config.Logger, ex, "Error in SoundService.GetCabinetSound");
        Static.Logger?.Error("{Method}: {Exception}", "SoundService.GetCabinetSound()", ex);
      }
      if (summary != null)
      {
        if (summary.Report != null)
        {
          uo.Reports.Add(summary.Report);
        }
        if (summary.OpeningSoundDischarge != null)
        {
          // SoundOutput is created by whichever of the three sound levels is present first, so it
          // stays null when the summary has none of them.
          if (uo.SoundOutput == null)
          {
            uo.SoundOutput = new SoundUnitOutput();
          }
          uo.SoundOutput.DischargePowerLevels = summary.OpeningSoundDischarge.ConvertToOutput();
        }
        if (summary.OpeningSoundReturn != null)
        {
          if (uo.SoundOutput == null)
          {
            uo.SoundOutput = new SoundUnitOutput();
          }
          uo.SoundOutput.ReturnPowerLevels = summary.OpeningSoundReturn.ConvertToOutput();
        }
        if (summary.OpeningSoundOutside != null)
        {
          if (uo.SoundOutput == null)
          {
            uo.SoundOutput = new SoundUnitOutput();
          }
          uo.SoundOutput.OutsidePowerLevels = summary.OpeningSoundOutside.ConvertToOutput();
        }
      }
    }
    #endregion

    #region Operating Modes
    /// <summary>
    /// Walks every calculated mode in ascending OperatingMode order. Modes whose flag is in the
    /// requested set add their mode output or heat pump table rows, while waterside economizer and
    /// mixed air preheat modes add nothing directly. Every mode, requested or not, is also
    /// classified for the coil outputs built afterwards.
    /// </summary>
    void SetOperatingModeOutputs(UnitOutput uo, UnitOperationMode modes)
    {
      // Keep track of output modes for later processing (water economizer)
      UnitPerformanceMode modeHeatPumpCooling = null;
      UnitPerformanceMode modeHeatPumpHeating = null;
      UnitPerformanceMode modeWatersideEconomizer = null;
      UnitPerformanceMode modeMixedAirPreheat = null;
      // Ensure that operating modes are processed in order (if they're out of order, it breaks some assumptions)
      foreach (UnitPerformanceMode mode in Modes.OrderBy((u) => u.OperatingMode))
      {
        // HasFlag is a bitwise test, so a combined modes value selects several modes in one pass.
        if (modes.HasFlag(mode.OperatingMode))
        {
          switch (mode.OperatingMode)
          {
            case UnitOperationMode.WatersideEconomizer:
              break;
            case UnitOperationMode.MixedAirPreheat:
              break;
            case UnitOperationMode.Cooling:
            case UnitOperationMode.Heating:
            case UnitOperationMode.EmergencyHeat:
            case UnitOperationMode.HeatPumpCooling:
            case UnitOperationMode.HeatPumpHeating:
            case UnitOperationMode.HeatPumpEmergencyHeat:
              uo.Modes.Add(mode.GetOutput());
              break;
            // Configuration can skip the heat pump table; when it runs, its rows are appended to
            // HeatPumpTable rather than added as one mode output.
            case UnitOperationMode.HeatPumpTable:
              if(!Configuration.SkipHeatPumpTable)
              {
                uo.HeatPumpTable.AddRange(RunHeatPumpPerformanceTable(mode));
              }
              break;
            // All and any unlisted value are rejected, so a new enum member needs a case here or
            // any run requesting it throws.
            case UnitOperationMode.All:
            default:
              throw new NotImplementedException($"Received unknown/invalid {nameof(UnitOperationMode)} ({mode.OperatingMode}).");
          }
        }
        
        // Because this is an else-if chain run in mode order, a later cooling or heating mode
        // overwrites an earlier one, and a mode that is both cooling and heating is kept only as
        // the cooling mode.
        if (mode.IsCooling)
          modeHeatPumpCooling = mode;
        else if (mode.IsHeating)
          modeHeatPumpHeating = mode;
        else if (mode.OperatingMode == UnitOperationMode.WatersideEconomizer)
          modeWatersideEconomizer = mode;
        else if (mode.OperatingMode == UnitOperationMode.MixedAirPreheat)
          modeMixedAirPreheat = mode;
      }

      // Splits the collected outputs into the cooling, heating and emergency heat slots of the
      // unit output.
      UnitPerformanceModeOutput.GetModes(uo.Modes, out uo.ModeCooling, out uo.ModeHeating, out uo.ModeEmergencyHeat);

      if (Fs1.UnitOptions.Has_WatersideEconomizer)
      {
        // A dedicated waterside economizer mode is preferred; otherwise the coil is read from the
        // last cooling mode classified above.
        if (modeWatersideEconomizer != null)
          uo.WatersideEconomizerCoilOutput = GetWatersideEconomizerOutput(modeWatersideEconomizer);
        else
          uo.WatersideEconomizerCoilOutput = GetWatersideEconomizerOutput(modeHeatPumpCooling);
      }

      // Steam preheat wins when both steam and hot water preheat are set, since the hot water
      // branch is only an else.
      if (Fs1.UnitOptions.Has_MAPreHeat && Fs1.UnitOptions.Has_SteamPreheat)
      {
        if (modeMixedAirPreheat != null)
        {
          uo.MixedAirPreheatSteamCoilOutput = GetMixedAirPreheatSteamCoilOutput(modeMixedAirPreheat);
        }
        else
        {
          uo.MixedAirPreheatSteamCoilOutput = GetMixedAirPreheatSteamCoilOutput(modeHeatPumpHeating);
        }
      }
      else if (Fs1.UnitOptions.Has_MAPreHeat && Fs1.UnitOptions.Has_HotWaterPreheat)
      {
        if (modeMixedAirPreheat != null)
        {
          uo.MixedAirPreheatHotWaterCoilOutput = GetMixedAirPreheatHotWaterCoilOutput(modeMixedAirPreheat);
        }
        else
        {
          uo.MixedAirPreheatHotWaterCoilOutput = GetMixedAirPreheatHotWaterCoilOutput(modeHeatPumpHeating);
        }
      }
    }
    #endregion

    #region Rating
    /// <summary>
    /// Fills rating information and per-mode efficiencies. The cooling mode's supply fan heat goes
    /// to both the cooling and heating efficiency calculations, and stays 0 when the unit has no
    /// supply air fan. DX DOAS efficiency is set for cooling whenever a refrigeration package
    /// module exists, and for heating only when the unit is also a heat pump.
    /// </summary>
    void SetRatingInformation(UnitOutput uo)
    {
      RatingInformationService service = new RatingInformationService(Fs1, Fs2, Dao, Modes);

      uo.RatingInformation = service.GetUnitRatingInformation();

      UnitPerformanceMode.GetModes(Modes, out UnitPerformanceMode modeCooling, out UnitPerformanceMode modeHeating);
      UnitPerformanceModeOutput.GetModes(uo.Modes, out UnitPerformanceModeOutput modeCoolingOutput, out UnitPerformanceModeOutput modeHeatingOutput);

      double supplyFanHeat_btuHR = 0;

      if (Fs1.UnitOptions.Has_SAFan)
        supplyFanHeat_btuHR = modeCooling.SupplyAirFan.FanAssembly.FanHeat_btuHOUR;

      modeCoolingOutput.EnergyEfficiency = RatingInformationService.CalculateEnergyEfficiency(modeCooling, Fs1, Dao, supplyFanHeat_btuHR);
      modeHeatingOutput.EnergyEfficiency = RatingInformationService.CalculateEnergyEfficiency(modeHeating, Fs1, Dao, supplyFanHeat_btuHR);

      // SingleOrDefault throws if a mode holds more than one refrigeration package module, so at
      // most one is expected per mode.
      var refrigerationModule = modeCooling.Modules.SingleOrDefault((m) => m.Type == ModuleTypeEnum.RefrigerationPackage);
      if (refrigerationModule != null)
      {
        // The as cast gives null for any other output type, and the null-conditional access then
        // passes a null package to the efficiency calculation.
        var output = refrigerationModule.GetOutput() as ModuleRefrigerationPackageOutput;
        modeCoolingOutput.DxDoasEfficiency = RatingInformationService.CalculateDxDoasEfficiency(modeCooling, Fs1, Dao, output?.RefrigerationPackage);
      }

      refrigerationModule = modeHeating.Modules.SingleOrDefault((m) => m.Type == ModuleTypeEnum.RefrigerationPackage);
      if (refrigerationModule != null && Fs1.UnitOptions.Has_HeatPump)
      {
        var output = refrigerationModule.GetOutput() as ModuleRefrigerationPackageOutput;
        modeHeatingOutput.DxDoasEfficiency = RatingInformationService.CalculateDxDoasEfficiency(modeHeating, Fs1, Dao, output?.RefrigerationPackage);
      }
    }
    #endregion
    
    #region Piping Connections
    /// <summary>
    /// Piping sizes come from Fs2 for split units and from Fs1 for condensing-unit-only units. One
    /// output entry is added per returned row, and other units get none.
    /// </summary>
    void SetPipingConnections(UnitOutput uo)
    {
      if (Fs1.UnitOptions.Has_CondensingUnitOnly || IsSplit)
      {
        var sizes = Dao.GetConnectionSizeRefrigerantPiping(IsSplit ? Fs2 : Fs1);

        foreach (var size in sizes)
        {
          uo.ConnectionSizesRefrigerationPiping.Add(new ConnectionSizesRefrigerationPiping()
          {
            SystemNumber = size.SystemNumber,
            HgbConnectionSize_in = size.HGBLine,
            LiquidConnectionSize_in = size.LiquidLine,
            ReheatConnectionSize_in = size.ReheatLine,
            SuctionConnectionSize_in = size.SuctionLine
          });
        }
      }
    }
    #endregion

    #region Debug Reports
    /// <summary>
    /// Returns an empty list unless the configuration asks for the performance debug report.
    /// Otherwise it returns one byte-encoded report per mode output, named after and tagged with
    /// its operating mode.
    /// </summary>
    internal List<Domain.Objects.OutputReport> GetDebugReports(UnitOutput uo)
    {
      void AddDebugReports(List<Domain.Objects.OutputReport> reports)
      {
        foreach (UnitPerformanceModeOutput mode in uo.Modes)
        {
          // Heat pump table modes can be left out separately from the other debug reports.
          if (Configuration.SkipHeatPumpTableDebugReports && mode.IsHeatPumpTable)
            continue;

          // Single needs exactly one operating condition per mode, so a missing or duplicated
          // condition throws here.
          var oc = Oc.Single(g => g.OperatingMode == mode.OperatingMode);

          var report = DebugReportHelper.CreateDebugReport(mode, Configuration, oc);
          reports.Add(new Domain.Objects.OutputReport($"DebugReport_{mode.OperatingMode}", report.ToBytes(), OutputReportType.Debug)
          {
            Mode = mode.OperatingMode
          });
        }
      }

      List<Domain.Objects.OutputReport> reports = new List<Domain.Objects.OutputReport>();
      if (Configuration.PrintPerformanceDebugReport)
        AddDebugReports(reports);

      return reports;
    }
    #endregion

    #region Water Side Economizer
    /// <summary>
    /// Returns null for a heat pump cooling mode. Otherwise the first waterside economizer coil
    /// module in the mode is read and tagged as before the cooling coil when the module runs in
    /// economizer mode, and after the heating coil when it does not.
    /// </summary>
    static ModuleWatersideEconomizerCoilOutput GetWatersideEconomizerOutput(UnitPerformanceMode mode)
    {
      if (mode.OperatingMode == UnitOperationMode.HeatPumpCooling)
        return null;

      ModuleWatersideEconomizerCoil module = mode.Modules.First((m) => m is ModuleWatersideEconomizerCoil) as ModuleWatersideEconomizerCoil;

      ModuleWatersideEconomizerCoilOutput output = module.GetOutput<ModuleWatersideEconomizerCoilOutput>();

      if (module.OperatingMode.HasFlag(UnitOperationMode.WatersideEconomizer))
        output.OperatingMode = WatersideEconomizerOperationMode.BeforeCoolingCoil;
      else
        output.OperatingMode = WatersideEconomizerOperationMode.AfterHeatingCoil;

      return output;
    }
    #endregion

    #region Mixed Air Pre-Heat
    /// <summary>
    /// Uses the same pattern for steam: null for heat pump heating, otherwise the first steam coil
    /// module. It is tagged before the cooling coil when it operates in mixed air preheat, and
    /// before the reheat coil otherwise.
    /// </summary>
    static ModuleMixedAirPreheatSteamCoilOutput GetMixedAirPreheatSteamCoilOutput(UnitPerformanceMode mode)
    {
      if (mode.OperatingMode == UnitOperationMode.HeatPumpHeating)
        return null;

      ModuleSteamCoil module = mode.Modules.First((m) => m.Type == ModuleTypeEnum.SteamCoil) as ModuleSteamCoil;

      ModuleMixedAirPreheatSteamCoilOutput output = module.GetOutput<ModuleMixedAirPreheatSteamCoilOutput>();

      if (module.OperatingMode.HasFlag(UnitOperationMode.MixedAirPreheat))
        output.OperatingMode = MixedAirPreheatOperationMode.BeforeCoolingCoil;
      else
        output.OperatingMode = MixedAirPreheatOperationMode.BeforeReheatCoil;

      return output;
    }

    /// <summary>
    /// The hot water variant selects the first water coil module by type, so with several water
    /// coils in one mode the earliest in the module list is used.
    /// </summary>
    static ModuleMixedAirPreheatHotWaterCoilOutput GetMixedAirPreheatHotWaterCoilOutput(UnitPerformanceMode mode)
    {
      if (mode.OperatingMode == UnitOperationMode.HeatPumpHeating)
        return null;

      ModuleWaterCoil module = mode.Modules.First((m) => m is ModuleWaterCoil) as ModuleWaterCoil;

      ModuleMixedAirPreheatHotWaterCoilOutput output = module.GetOutput<ModuleMixedAirPreheatHotWaterCoilOutput>();

      if (module.OperatingMode.HasFlag(UnitOperationMode.MixedAirPreheat))
        output.OperatingMode = MixedAirPreheatOperationMode.BeforeCoolingCoil;
      else
        output.OperatingMode = MixedAirPreheatOperationMode.BeforeReheatCoil;

      return output;
    }
    #endregion

    /// <summary>
    /// Builds the outdoor dry bulb and wet bulb pairs for the heat pump table, warmest first. The
    /// ten shared points end at 17 F. Units with compressor injection add eight points down to -20
    /// F and others add five down to 0 F, giving 18 or 15 entries, both within the preallocated
    /// capacity of 20.
    /// </summary>
    internal List<HeatPumpTableTemperatures> GetHeatPumpTableTemperatures()
    {
      List<HeatPumpTableTemperatures> temps = new List<HeatPumpTableTemperatures>(20)
      {
        new HeatPumpTableTemperatures(62.0, 56.2), // 16.6 C / 13.4 C
        new HeatPumpTableTemperatures(57.0, 51.6), // 13.9 C / 10.9 C
        new HeatPumpTableTemperatures(52.0, 47.1), // 11.1 C /  8.4 C
        new HeatPumpTableTemperatures(47.0, 42.6), //  8.3 C /  5.9 C
        new HeatPumpTableTemperatures(42.0, 38.0), //  5.6 C /  3.3 C
        new HeatPumpTableTemperatures(37.0, 33.5), //  2.8 C /  0.8 C
        new HeatPumpTableTemperatures(32.0, 28.8), //  0.0 C / -1.8 C
        new HeatPumpTableTemperatures(27.0, 24.3), // -2.8 C / -4.3 C
        new HeatPumpTableTemperatures(22.0, 19.7), // -5.6 C / -6.8 C
        new HeatPumpTableTemperatures(17.0, 15.0), // -8.3 C / -9.4 C
      };

      bool hasCompressorInjection = HasCompressorInjection();

      if (hasCompressorInjection)
      {
        temps.AddRange
        (
          new HeatPumpTableTemperatures[8]
          {
            new HeatPumpTableTemperatures(13.0, 11.8), // -10.6 C / -11.2 C
            new HeatPumpTableTemperatures(10.0,  9.0), // -12.2 C / -12.8 C
            new HeatPumpTableTemperatures( 5.0,  4.4), // -15.0 C / -15.3 C
            new HeatPumpTableTemperatures( 0.0,  0.0), // -17.8 C / -17.8 C
            new HeatPumpTableTemperatures(-5.0, -5.0), // -20.6 C / -20.6 C
            new HeatPumpTableTemperatures(-10.0, -10.0), // -23.3 C / -23.3 C
            new HeatPumpTableTemperatures(-15.0, -15.0), // -26.1 C / -26.1 C
            new HeatPumpTableTemperatures(-20.0, -20.0), // -28.9 C / -28.9 C
          }
        );
      }
      else
      {
        temps.AddRange
        (
          new HeatPumpTableTemperatures[5]
          {
            new HeatPumpTableTemperatures(12.0, 10.4), // -11.1 C / -12.0 C
            new HeatPumpTableTemperatures( 7.0,  5.7), // -13.9 C / -14.8 C
            new HeatPumpTableTemperatures( 5.0,  2.0), // -15.0 C / -16.7 C
            new HeatPumpTableTemperatures( 2.0,  0.1), // -16.7 C / -17.7 C
            new HeatPumpTableTemperatures( 0.0,  0.0), // -17.8 C / -17.8 C
          }
        );
      }

      return temps;
    }

    /// <summary>
    /// Builds one table run for a single temperature pair and stores it at index i. The operating
    /// condition is cloned so runs do not share it, and the mixed air points are cleared to NaN
    /// instead of being kept from the template. Fan assemblies and heaters already selected in the
    /// heat pump table mode are copied into the new mode.
    /// </summary>
    void CreateHeatPumpTableRun(OrderedDictionary<int, HeatPumpTableRun> runs, UnitPerformanceMode modeHeatPumpTable, OperatingCondition ocHeatPumpTable, int i, HeatPumpTableTemperatures temperatures, double? erv_SCFM)
    {
      var oc = ocHeatPumpTable.Clone();
      oc.OutsideAirStreamPoint.DryBulb = temperatures.DryBulb_F;
      oc.OutsideAirStreamPoint.WetBulb = temperatures.WetBulb_F;
      oc.MixedAirStreamPoint.DryBulb = double.NaN;
      oc.MixedAirStreamPoint.WetBulb = double.NaN;

      var service = new UnitPerformanceModeService(this, BuilderData, oc);
      
      var mode = service.Build();
      mode.UpdateModuleOperatingConditions(oc);
      mode.CopySelectedFanAssemblies(modeHeatPumpTable);
      mode.CopySelectedHeaters(modeHeatPumpTable);

      // Each run gets its own copy of the operation manual, with every chapter reset to unread and
      // no fan to select. For units with heat, indirect fired heat steps are switched off in that
      // copy only.
      OperationManual manual = new OperationManual(OperationManual);
      foreach (var chapter in manual.Chapters)
      {
        chapter.HasBeenRead = false;
        chapter.HasFanToSelect = false;
        if (Fs1.UnitOptions.Has_Heat)
        {
          foreach (var step in chapter.Steps)
          {
            if (step.ModuleType == ModuleTypeEnum.IndirectFiredHeat)
            {
              step.IsOn = false;
            }
          }
        }
      }
      // Every run gets the same energy recovery target airflow, computed once by the caller.
      if (HasEnergyRecovery)
      {
        mode.ModuleErv.EnergyRecovery.Station2Target_scfm = erv_SCFM;
      }

      runs[i] = new HeatPumpTableRun(mode, oc, manual, temperatures.DryBulb_F, temperatures.WetBulb_F);
    }

    /// <summary>
    /// Runs the heat pump table. It builds each run in parallel, calculates performance with up to
    /// 8 parallel workers, collects the outputs in index order, then fills failed points by
    /// interpolation, so the outputs follow the order of the temperature list.
    /// </summary>
    internal List<HeatPumpTableOutput> RunHeatPumpTable_VaporInjection()
    {
      List<HeatPumpTableTemperatures> temps = GetHeatPumpTableTemperatures();

      // First throws when no operating condition is marked as the heat pump table condition.
      OperatingCondition oc = Oc.First((c) => c.IsHeatPumpTable);

      // Calculate the required energy recovery CFM once outside the loop so every run uses the same value.
      double? erv_SCFM = HasEnergyRecovery ? GetEnergyRecoveryDesiredAirflow_SCFM() : null;

      // Setup our temporary storage and pre-allocate indices to maintain order strictly.
      OrderedDictionary<int, HeatPumpTableRun> runs = new OrderedDictionary<int, HeatPumpTableRun>(temps.Count);
      List<int> indices = new List<int>(temps.Count);

      for (int i = 0; i < temps.Count; i++)
      {
        runs[i] = null; // Pre-seed the dictionary keys to lock the deterministic enumeration order.
        indices.Add(i);
      }

      // Build the runs in parallel.
      indices.ForEachParallel(
        (i) => CreateHeatPumpTableRun(runs, ModeHeatPumpTable, oc, i, temps[i], erv_SCFM)
      );

      // Calculate the performance of the runs on at most 8 threads.
      runs.Values.ForEachParallel((r) => r.CalculatePerformance(), 8);

      // Extract the outputs.
      var outputs = runs.Values
        .Select(r => r.GetOutput())
        .ToList();

      // Interpolate the points that failed to calculate.
      InterpolateHeatPumpTableFailurePoints(outputs);

      return outputs;
    }
  }
}
