/*
 * Turns unit builder data into DX performance packages. The result is an air-handler package of
 * indoor and reheat coils, or an air- or water-cooled condensing-unit package of compressors and
 * outdoor heat exchangers; air-cooled packages also get condenser fan banks. System records are
 * processed in order. The first record naming a heat exchanger code creates that exchanger, and a
 * later record with the same code claims its own circuit on the existing exchanger. When
 * IsMassFlowSystemBalance is set, that sharing is off and each record gets new exchangers. Each
 * created or claimed circuit is tagged with the record's system id, and a missing or already
 * claimed circuit raises an exception built with Fs1.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
  /// <summary>
  /// Responsible for creating DX packages from unit builder data (ModelHeaderDx, etc.)
  /// </summary>
  internal class DxPackageBuilder
  {
    #region Fields

    private readonly FeatureString Fs1;
    private readonly FeatureString? Fs2;
    private readonly UnitBuilderData Data;
    private readonly QUANOTO.Platform.Domain.Objects.PerformanceConfiguration Config;
    /// <summary>
    /// Built from Config in the constructor and used by both CreateCompressor overloads.
    /// </summary>
    private readonly CompressorService CompressorService;

    /// <summary>
    /// When true, HasExistingPackageHxs always reports no match, so no exchanger is shared between
    /// systems; the flag is also passed on when air-cooled outdoor exchangers are created.
    /// </summary>
    private readonly bool IsMassFlowSystemBalance;

    #endregion

    internal DxPackageBuilder(FeatureString fs1, FeatureString? fs2, UnitBuilderData data, QUANOTO.Platform.Domain.Objects.PerformanceConfiguration config, bool isMassFlowSystemBalance)
    {
      Fs1 = fs1;
      Fs2 = fs2;
      Data = data;
      Config = config;
      CompressorService = new CompressorService(config);
      IsMassFlowSystemBalance = isMassFlowSystemBalance;
    }

    #region Private Compressor Methods

    /// <summary>
    /// Builds the compressor from the record's compressor data, tags it with the record's system id
    /// and sets its modulation for the mode; the overload below does the same for condensing-unit
    /// records.
    /// </summary>
    private Compressor CreateCompressor(ModelDx system, UnitOperationMode mode)
    {
      var comp = CompressorService.CreateCompressor(system.CompressorData);
      comp.SystemId = system.SystemId;
      comp.UpdateSystemModulation(system, mode);
      return comp;
    }

    private Compressor CreateCompressor(ModelDxCondensingUnit system, UnitOperationMode mode)
    {
      var comp = CompressorService.CreateCompressor(system.CompressorData);
      comp.SystemId = system.SystemId;
      comp.UpdateSystemModulation(system, mode);
      return comp;
    }

    #endregion

    #region Shared Private Methods

    /// <summary>
    /// Checks if heat exchangers are already in the package (not allowed for mass flow system balance)
    /// </summary>
    private bool HasExistingPackageHxs<T>(List<T> hxs, string code)
      where T : IHeatExchangerRefrigerant => !IsMassFlowSystemBalance && hxs.Any(hx => hx.Name == code);

    /// <summary>
    /// Assigns a circuit on a heat exchange to a system
    /// </summary>
    private void TagExistingHxs<T>(List<T> hxs, string name, HeatExchangerCircuitId circuitId, RefrigerationSystemId systemId, int modelRecordId)
      where T : IHeatExchangerRefrigerant
    {
      // Callers get here only after HasExistingPackageHxs found an exchanger with this name, so
      // First has a match. If several exchangers share the name, only the first is searched.
      var circuit = hxs
        .First(hx => hx.Name == name)
        .RefrigerationCircuits
        .FirstOrDefault(c => c.CircuitId == circuitId);
      if (circuit is null)
      {
        throw new PlatformException(Fs1, $"The refrigeration circuit '{circuitId}' on heat exchanger '{name}' does not exist. (record ID#: {modelRecordId})");
      }
      else if (circuit.Entering.SystemId != RefrigerationSystemId.None)
      {
        throw new PlatformException(Fs1, $"The refrigeration circuit on heat exchanger '{name}' has already been assigned to a system. (record ID#: {modelRecordId})");
      }
      else
      {
        circuit.SystemId = systemId;
      }
    }

    #endregion

    #region dxPackage_AirHandler Methods

    /// <summary>
    /// Create a new instance of a DX package for air handlers
    /// </summary>
    /// <returns></returns>
    internal DxPackage_AirHandler CreateAirHandler(UnitOperationMode mode)
    {
      // For each record in Data.SystemsAh, the first record with a coil code creates the coil, and
      // later records with that code only tag their circuit on it.
      var ahPackage = new DxPackage_AirHandler();
      // Add heat exchanger(s), checking before if they already exist (i.e. 100% economizer).
      foreach (var sys in Data.SystemsAh)
      {
        // Heat Exchanger 1
        // check if code already exists
        if (HasExistingPackageHxs(ahPackage.IndoorCoils, sys.IndoorHeatExchanger1Code))
        {
          TagExistingIndoorHx1(ahPackage, sys);
        }
        else
        {
          AddIndoorHx1(ahPackage, sys, mode);
        }

        // Heat Exchanger 2
        if (sys.IndoorHeatExchanger2Quantity != null)
        {
          // check if code already exists
          if (HasExistingPackageHxs(ahPackage.IndoorCoils, sys.IndoorHeatExchanger2Code))
          {
            TagExistingIndoorHx2(ahPackage, sys);
          }
          else
          {
            AddIndoorHx2(ahPackage, sys, mode);
          }
        }
      }

      // Reheat Coils.
      // Must occur after CP system heat exchangers.
      // Also requires model.Reheat != null, not included in sys loop.
      if (Fs1.UnitOptions.Has_R454B && Data.Reheat is not null)
      {
        AddReheatHxs(ahPackage, Data.Reheat);
      }

      // initialize refrigeration circuits
      foreach (var systemId in Resources.RefrigerationSystemIds)
      {
        // Each known system id starts at zero so the sums below can index the dictionary directly.
        // A coil volume whose SystemId is not in Resources.RefrigerationSystemIds would raise
        // KeyNotFoundException.
        ahPackage.VolumesPerCircuit_in3.Add(systemId, new RefrigerationCircuitVolume(systemId, 0));
      }
      // add up indoor coil volumes
      foreach (var coil in ahPackage.IndoorCoils)
      {
        foreach (var volume in coil.VolumesPerCircuit_in3.Values)
        {
          // Volumes add up per system across coils; two indoor coils holding 120 and 80 in³ for
          // one system give that system 200 in³.
          ahPackage.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
        }
      }
      // add up reheat coil volumes
      foreach (var coil in ahPackage.ReheatCoils)
      {
        foreach (var volume in coil.VolumesPerCircuit_in3.Values)
        {
          // Reheat coil volumes land on the systems that AddReheatHxs assigned from
          // reheat.SystemIds.
          ahPackage.VolumesPerCircuit_in3[volume.SystemId].Volume_in3 += volume.Volume_in3;
        }
      }
      // remove the zeros
      foreach (var systemId in Resources.RefrigerationSystemIds)
      {
        // Systems with a total of exactly zero are dropped, so only systems with coil volume in
        // this package keep an entry.
        if (ahPackage.VolumesPerCircuit_in3[systemId].Volume_in3 == 0.0)
        {
          ahPackage.VolumesPerCircuit_in3.Remove(systemId);
        }
      }

      return ahPackage;
    }

    /// <summary>
    /// Add heat exchanger 1 to air handler package
    /// </summary>
    private void AddIndoorHx1(DxPackage_AirHandler package, ModelDxAirHandler system, UnitOperationMode mode)
    {
      // The indoor coil is created without desuperheater data and with the mass-flow flag false,
      // whatever IsMassFlowSystemBalance is. Only the circuit matching the record's circuit id is
      // tagged; the other circuits stay as created.
      var hx = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(
        system.IndoorHeatExchanger1Code, mode, system.IndoorHeatExchangerData, null, false);
      var circuit = hx.RefrigerationCircuits.Find((c) => { return c.CircuitId == system.IndoorHeatExchanger1CircuitId; });
      if (circuit is null)
      {
        throw new DataNullException(Fs1, $"Could not find circuit {system.IndoorHeatExchanger1CircuitId} for heat exchanger model '{system.IndoorHeatExchangerData.Model}'.");
      }
      circuit.SystemId = system.SystemId;
      package.IndoorCoils.Add(hx);
    }

    /// <summary>
    /// Add heat exchanger 2 to air handler package
    /// </summary>
    private void AddIndoorHx2(DxPackage_AirHandler package, ModelDxAirHandler system, UnitOperationMode mode)
    {
      // Same steps as AddIndoorHx1 with the second code and circuit id, still built from
      // IndoorHeatExchangerData.
      var hx = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(
        system.IndoorHeatExchanger2Code, mode, system.IndoorHeatExchangerData, null, false);
      var circuit = hx.RefrigerationCircuits.Find((c) => { return c.CircuitId == system.IndoorHeatExchanger2CircuitId; });
      if (circuit is null)
      {
        throw new DataNullException(Fs1, $"Could not find circuit {system.IndoorHeatExchanger2CircuitId} for heat exchanger model '{system.IndoorHeatExchangerData.Model}'.");
      }
      circuit.SystemId = system.SystemId;
      package.IndoorCoils.Add(hx);
    }

    /// <summary>
    /// Add reheat coils (from ModelReheat)
    /// </summary>
    private static void AddReheatHxs(DxPackage_AirHandler package, ModelReheat reheat)
    {
      // Coils per system come from integer division. A Quantity of 4 over 2 systems gives 2 coils
      // each, and 3 over 2 gives 1 each, so the remainder is not created. An empty SystemIds list
      // throws DivideByZeroException.
      int x = reheat.Quantity / reheat.SystemIds.Count;
      for (int i = 0; i < reheat.SystemIds.Count; i++)
      {
        var system = reheat.SystemIds[i];
        for (int j = 0; j < x; j++)
        {
          // The number in the name is the product of the 1-based system and coil positions; i = 1,
          // j = 1 gives ReheatCoil#4. Reheat coils are always created in Dehumidification mode.
          var hx = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(
            $"ReheatCoil#{(i + 1) * (j + 1)}", UnitOperationMode.Dehumidification, reheat.HeatExchangerData, null, false);
          // Every circuit on a reheat coil goes to that reheat system, and its entering and
          // leaving points start as the same zero volume-flow R410a point.
          foreach (var circuit in hx.RefrigerationCircuits)
          {
            circuit.SystemId = system;
            circuit.Entering.RefrigerationStreamPoint = new FluidStreamPoint(
              FluidStreamFlowInputOption.VolumeFlowRate, 0, FluidType.R410a, FluidPointInputOption.GageTemperatureVaporQuality, 50, 0
            );
            circuit.Leaving.RefrigerationStreamPoint = new FluidStreamPoint(
              FluidStreamFlowInputOption.VolumeFlowRate, 0, FluidType.R410a, FluidPointInputOption.GageTemperatureVaporQuality, 50, 0
            );
          }
          hx.AirStreamEntering = new AirStreamPoint(); // Reheat gets tmp/wtr later in perfmodel
          package.ReheatCoils.Add(hx);
        }
      }
    }

    /// <summary>
    /// Assign indoor heat exchanger 1 to a given refrigeration system
    /// </summary>
    private void TagExistingIndoorHx1(DxPackage_AirHandler package, ModelDxAirHandler system)
    {
      TagExistingHxs(package.IndoorCoils,
        system.IndoorHeatExchanger1Code,
        system.IndoorHeatExchanger1CircuitId,
        system.SystemId,
        system.Id
      );
    }

    /// <summary>
    /// Assign indoor heat exchanger 2 to a given refrigeration system
    /// </summary>
    private void TagExistingIndoorHx2(DxPackage_AirHandler package, ModelDxAirHandler system)
    {
      TagExistingHxs(package.IndoorCoils,
        system.IndoorHeatExchanger2Code,
        system.IndoorHeatExchanger2CircuitId,
        system.SystemId,
        system.Id
      );
    }

    #endregion

    #region dxPackage_Condensing_Unit Methods

    /// <summary>
    /// Create a new instance of an air-cooled DX condensing unit package
    /// </summary>
    internal DxPackageAc_CondensingUnit CreateCondensingUnitAirCooled(UnitOperationMode mode)
    {
      // The record count sets the list capacities. Each record adds one compressor and its outdoor
      // exchangers, and links its exchanger to a fan bank.
      var cuPackage = new DxPackageAc_CondensingUnit(Config, Data.SystemsCu.Count);
      foreach (var sys in Data.SystemsCu)
      {
        cuPackage.Compressors.Add(CreateCompressor(sys, mode));
        if (HasExistingPackageHxs(cuPackage.OutdoorHeatExchangers, sys.OutdoorHeatExchangerCode))
        {
          TagExistingOutdoorHxs(cuPackage, sys);
        }
        else
        {
          AddOutdoorHxs(cuPackage, sys, mode);
        }
        // Records naming the same fan bank code share one CondenserBank. A bank is added only when
        // none matched, so SingleOrDefault never meets two banks with one name. An exchanger name
        // is listed once even when several records use it.
        var bank = cuPackage.CondenserBanks.SingleOrDefault(s => s.Name == sys.OutdoorFanBankCode);
        if (bank is not null)
        {
          if (!bank.HeatExchangerNames.Contains(sys.OutdoorHeatExchangerCode))
          {
            bank.HeatExchangerNames.Add(sys.OutdoorHeatExchangerCode);
          }
        }
        else
        {
          var newBank = new CondenserBank(sys.OutdoorFanBankCode, sys.OutdoorFanBank, mode);
          newBank.HeatExchangerNames.Add(sys.OutdoorHeatExchangerCode);
          cuPackage.CondenserBanks.Add(newBank);
        }
        // The staging manual is built on the first pass where it is still null, from the
        // compressors added so far and that record's staging. Once it is set, later records leave
        // it unchanged.
        if (cuPackage.StagingManual is null)
        {
          cuPackage.StagingManual = RefrigerationHelper.StagingInstructionsGet(cuPackage.Compressors, sys.CompressorStaging);
        }
      }
      return cuPackage;
    }

    /// <summary>
    /// Create a new instance of a water-cooled DX condensing unit package
    /// </summary>
    internal DxPackageWc_CondensingUnit CreateCondensingUnitWaterCooled(UnitOperationMode mode)
    {
      // Same flow as the air-cooled builder but without condenser banks; the pressure limit is set
      // once after the loop from Data.Constants.
      var cuPackage = new DxPackageWc_CondensingUnit(Config, Data.SystemsCu.Count);
      foreach (var sys in Data.SystemsCu)
      {
        cuPackage.Compressors.Add(CreateCompressor(sys, mode));
        if (HasExistingPackageHxs(cuPackage.OutdoorHeatExchangers, sys.OutdoorHeatExchangerCode))
        {
          TagExistingOutdoorHxs(cuPackage, sys);
        }
        else
        {
          AddOutdoorHxs(cuPackage, sys);
        }
        if (cuPackage.StagingManual is null)
        {
          cuPackage.StagingManual = RefrigerationHelper.StagingInstructionsGet(cuPackage.Compressors, sys.CompressorStaging);
        }
      }
      cuPackage.MaximumOperatingPressure_psig = Data.Constants[ConstantName.MaximumOperatingPressurePascals];
      return cuPackage;
    }

    /// <summary>
    /// Add outdoor heat exchanger to condensing unit package
    /// </summary>
    private void AddOutdoorHxs(DxPackageAc_CondensingUnit package, ModelDxCondensingUnit system, UnitOperationMode mode)
    {
      // Adds OutdoorHeatExchangerQuantity exchangers, all with the same code; a quantity of 0 adds
      // none. A later record sharing the code tags only the first of these through TagExistingHxs.
      for (int i = 0; i < system.OutdoorHeatExchangerQuantity; i++)
      {
        var hx = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(system.OutdoorHeatExchangerCode,
          mode,
          system.OutdoorHeatExchangerData,
          system.OutdoorDesuperheaterData,
          IsMassFlowSystemBalance);
        var circuit = hx.RefrigerationCircuits.Find((c) => { return c.CircuitId == system.OutdoorHeatExchangerCircuitId; });
        if (circuit is null)
        {
          throw new DataNullException(Fs1, $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger model '{system.OutdoorHeatExchangerData.Model}'.");
        }
        circuit.SystemId = system.SystemId;
        package.OutdoorHeatExchangers.Add(hx);
      }
    }

    /// <summary>
    /// Add outdoor heat exchanger to condensing unit package
    /// </summary>
    private void AddOutdoorHxs(DxPackageWc_CondensingUnit package, ModelDxCondensingUnit system)
    {
      for (int i = 0; i < system.OutdoorHeatExchangerQuantity; i++)
      {
        // Water-cooled exchangers are built from the exchanger data alone, with no mode,
        // desuperheater data or mass-flow flag.
        var hx = HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger(system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerData);
        var circuit = hx.RefrigerationCircuits.Find((c) => { return c.CircuitId == system.OutdoorHeatExchangerCircuitId; });
        if (circuit is null)
        {
          throw new DataNullException(Fs1, $"Could not find circuit {system.OutdoorHeatExchangerCircuitId} for heat exchanger model '{system.OutdoorHeatExchangerData.Model}'.");
        }
        circuit.SystemId = system.SystemId;
        package.OutdoorHeatExchangers.Add(hx);
      }
    }

    /// <summary>
    /// Assign outdoor heat exchanger to a given refrigeration system
    /// </summary>
    private void TagExistingOutdoorHxs(DxPackageAc_CondensingUnit package, ModelDxCondensingUnit system)
    {
      TagExistingHxs(package.OutdoorHeatExchangers,
        system.OutdoorHeatExchangerCode,
        system.OutdoorHeatExchangerCircuitId,
        system.SystemId,
        system.Id
      );
    }

    /// <summary>
    /// Assign outdoor heat exchanger to a given refrigeration system
    /// </summary>
    private void TagExistingOutdoorHxs(DxPackageWc_CondensingUnit package, ModelDxCondensingUnit system)
    {
      TagExistingHxs(package.OutdoorHeatExchangers,
        system.OutdoorHeatExchangerCode,
        system.OutdoorHeatExchangerCircuitId,
        system.SystemId,
        system.Id
      );
    }

    #endregion
  }
}
