/*
 * Balances refrigeration packages and the airflow of their outdoor condenser banks, and builds
 * per-pass result summaries for water-to-air, air-to-air and water-cooled arrangements. Each
 * public entry point chooses which exchangers act as condensers or evaporators from the operating
 * mode and runs a refrigeration balance. The air-cooled entry points then repeat that balance
 * while CheckHeadPressure reports that another pass is needed, up to an iteration limit. The water
 * entry points run exactly one pass. Helpers seed and reset the per-circuit saturated-temperature
 * guesses, spread bank air or water flow over individual coils by face area, and test whether a
 * bank's coil airflow and pressure drop match its fan or its set airflow.
 */
namespace QUANOTO.Platform.Performance.Refrigeration
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using QUANOTO.Platform.Calculation.Fluid;
  using QUANOTO.Platform.Calculation.Math;
  using QUANOTO.Platform.Calculation.Psychrometric;
  using QUANOTO.Platform.Domain;
  using QUANOTO.Platform.Domain.Enum;
  using QUANOTO.Platform.Domain.Exceptions;
  using QUANOTO.Platform.Domain.Objects;

  using static QUANOTO.Platform.Calculation.Math.MathFunctions;
  using static QUANOTO.Platform.Calculation.Psychrometric.PsychrometricFunctions;
  using static QUANOTO.Platform.Calculation.Fluid.FluidFunctions;


  internal partial class RefrigerationHelperMassFlow
  {
    #region public 2A
    /// <summary>
    /// Runs the water-to-air package balance and returns one output per pass, so a caller can read
    /// the final state from the last entry. Each pass balances the refrigerant circuits, asks
    /// CheckHeadPressure whether the outdoor-side balance needs another pass, then records
    /// component outputs. Passes 0 through 40 may run; if a 42nd pass is needed,
    /// ExceedsIterationLimitsException is thrown with the setpoint in its Data.
    /// </summary>
    internal static List<RefrigerationPackageWaterToAirIterationOutput> BalanceRefrigerationPackageAndCondenserAirFlowW2A(
      UnitOperationMode operatingMode,
      List<IHeatExchangerWaterToRefrigerant> indoorHeatExchangers,
      List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
      List<CompressorBase> compressors,
      List<CondenserBank> condenserBanks,
      List<RefrigerationCircuitIterationInformation> balancePoints,
      PsychrometricPoint outdoorHeatExhangerEnteringAir,
      BalanceEngineType balanceEngineType,
      double? saturatedCondensingTemperatureSetpoint)
    {
      List<RefrigerationPackageWaterToAirIterationOutput> results = new List<RefrigerationPackageWaterToAirIterationOutput>();

      // Every condenser bank gets a new SolverManager before the first pass, so solver state from
      // an earlier call is not carried into this balance.
      condenserBanks.ForEach(b => b.SolverManager = new SolverManager());

      bool done = true;
      int balanceLoopIteration = 0;
      do
      {
        var balanceData= new RefrigerationPackageWaterToAirIterationOutput();
        done = true;
        // Throws only at the start of the pass numbered 41, after 41 passes (0 to 40) have been
        // added to results.
        if (balanceLoopIteration > 40)
        {
          throw new ExceedsIterationLimitsException($"The refrigeration package was unable to balance with the head pressure control set at {saturatedCondensingTemperatureSetpoint} °F.")
          {
            Data = {
                      {"IterationLimitType", "HeadPressureControl" },
                      {"TargetValue", saturatedCondensingTemperatureSetpoint }
                    }
          };
        }

        // In cooling, the outdoor air coils are passed as condensers and the indoor water
        // exchangers as evaporators. Both heating modes swap these roles. Any other mode throws
        // NotImplementedException.
        switch (operatingMode)
        {
          case UnitOperationMode.Cooling:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationSystems(
                                      balanceEngineType,
                                      operatingMode,
                                      condensers: outdoorHeatExchangers,
                                      evaporators: indoorHeatExchangers,
                                      compressors: compressors,
                                      balancePoints: balancePoints,
                                      economizerHeatExchangers: null);
            break;
          case UnitOperationMode.HeatingWithDXAndCoolingMultiStep:
          case UnitOperationMode.HeatingWithDX:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType,
                                                      operatingMode,
                                                      condensers: indoorHeatExchangers,
                                                      evaporators: outdoorHeatExchangers,
                                                      compressors: compressors,
                                                      balancePoints: balancePoints,
                                                      economizerHeatExchangers: null);
            break;
          default:
            throw new NotImplementedException();
        }

        // CheckHeadPressure reads balanceData and may change the bank or coil state seen by the
        // next pass. A true result clears done, which starts another pass.
        bool headPressureBalanced = CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, balanceData, saturatedCondensingTemperatureSetpoint);
        if (headPressureBalanced)
        {
          done = false;
        }
        // The summary is captured after CheckHeadPressure, so each entry reflects the state that
        // pass left behind.
        GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, balanceData);
        results.Add(balanceData);

        balanceLoopIteration++;
      } while (!done);

      return results;
    }

    #endregion public 2A

    #region public 2A
    /// <summary>
    /// Condenser-only counterpart of the water-to-air loop, with the same 41-pass limit and the
    /// same repeat-on-true rule for CheckHeadPressure. It has no indoor exchangers, and unlike the
    /// W2A entry point it does not assign a fresh SolverManager to the condenser banks. Cooling and
    /// both heating modes make identical calls, so the outdoor coils are always the condensers
    /// here.
    /// </summary>
    internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationCondenserOnly2A(
      UnitOperationMode operatingMode,
      List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
      List<CompressorBase> compressors,
      List<CondenserBank> condenserBanks,
      List<RefrigerationCircuitIterationInformation> balancePoints,
      PsychrometricPoint outdoorHeatExhangerEnteringAir,
      BalanceEngineType balanceEngineType,
      double? saturatedCondensingTemperatureSetpoint)
    {
      List<RefrigerationPackageAirToAirIterationOutput> results = new List<RefrigerationPackageAirToAirIterationOutput>();

      bool done = true;
      int balanceLoopIteration = 0;
      do
      {
        RefrigerationPackageAirToAirIterationOutput balanceData = new RefrigerationPackageAirToAirIterationOutput();
        done = true;
        if (balanceLoopIteration > 40)
        {
          throw new ExceedsIterationLimitsException($"The refrigeration package was unable to balance with the head pressure control set at {saturatedCondensingTemperatureSetpoint} °F.")
          {
            Data = {
                      {"IterationLimitType", "HeadPressureControl" },
                      {"TargetValue", saturatedCondensingTemperatureSetpoint }
                    }
          };
        }

        switch (operatingMode)
        {
          case UnitOperationMode.Cooling:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(
                                      balanceEngineType,
                                      operatingMode,
                                      condensers: outdoorHeatExchangers,
                                      compressors: compressors,
                                      balancePoints: balancePoints);
            break;
          case UnitOperationMode.HeatingWithDXAndCoolingMultiStep:
          case UnitOperationMode.HeatingWithDX:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(
                                      balanceEngineType,
                                      operatingMode,
                                      condensers: outdoorHeatExchangers,
                                      compressors: compressors,
                                      balancePoints: balancePoints);
            break;
          default:
            throw new NotImplementedException();
        }
        
        // The extra trailing argument 0 is passed as it stands; its meaning lives in
        // CheckHeadPressure.
        bool headPressureBalanced = CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, balanceData, saturatedCondensingTemperatureSetpoint, 0);
        if (headPressureBalanced)
        {
          done = false;
        }
        // An empty air-to-refrigerant array stands in for the indoor side, so
        // IndoorHeatExchangerOutput receives no entries.
        GetComponentSummary(Array.Empty<IHeatExchangerAirToRefrigerant>(), outdoorHeatExchangers, compressors, balanceData);
        results.Add(balanceData);

        balanceLoopIteration++;
      } while (!done);

      return results;
    }
    #endregion public 2A

    #region public A2W and W2W
    /// <summary>
    /// Air-to-water package balance. done is set to true and never cleared, so the do/while body
    /// runs exactly once and the returned list always holds a single output. There is no
    /// head-pressure check or iteration limit here. Cooling uses the outdoor water exchangers as
    /// condensers, and the heating modes use the indoor air coils as condensers.
    /// </summary>
    internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationPackageAndCondenserA2W(
      UnitOperationMode operatingMode,
      List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
      List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
      List<CompressorBase> compressors,
      List<RefrigerationCircuitIterationInformation> balancePoints,
      BalanceEngineType balanceEngineType)
    {
      List<RefrigerationPackageAirToWaterIterationOutput> results = new List<RefrigerationPackageAirToWaterIterationOutput>();
      bool done;
      do
      {
        RefrigerationPackageAirToWaterIterationOutput balanceData = new RefrigerationPackageAirToWaterIterationOutput();

        done = true;

        switch (operatingMode)
        {
          case UnitOperationMode.Cooling:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationSystems(
                                        balanceEngineType,
                                        operatingMode,
                                        condensers: outdoorHeatExchangers,
                                        evaporators: indoorHeatExchangers,
                                        compressors: compressors,
                                        balancePoints: balancePoints,
                                        economizerHeatExchangers: null);
            break;
          case UnitOperationMode.HeatingWithDXAndCoolingMultiStep:
          case UnitOperationMode.HeatingWithDX:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType,
                                                        operatingMode,
                                                        condensers: indoorHeatExchangers,
                                                        evaporators: outdoorHeatExchangers,
                                                        compressors: compressors,
                                                        balancePoints: balancePoints,
                                                        economizerHeatExchangers: null);
            break;
          default:
            throw new NotImplementedException();
        }

        GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, balanceData);
        results.Add(balanceData);
      } while (!done);
      return results;
    }

    /// <summary>
    /// Condenser-only balance for water-cooled outdoor exchangers. Like the A2W method, it runs a
    /// single pass and returns a one-item list. It reuses the air-to-water output type, with an
    /// empty indoor air list.
    /// </summary>
    internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationCondenserOnly2W(
      UnitOperationMode operatingMode,
      List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
      List<CompressorBase> compressors,
      List<RefrigerationCircuitIterationInformation> balancePoints,
      BalanceEngineType balanceEngineType)
    {
      List<RefrigerationPackageAirToWaterIterationOutput> results = new List<RefrigerationPackageAirToWaterIterationOutput>();
      bool done;
      do
      {
        RefrigerationPackageAirToWaterIterationOutput balanceData = new RefrigerationPackageAirToWaterIterationOutput();
        done = true;

        switch (operatingMode)
        {
          case UnitOperationMode.Cooling:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(
                                        balanceEngineType,
                                        operatingMode,
                                        condensers: outdoorHeatExchangers,
                                        compressors: compressors,
                                        balancePoints: balancePoints);
            break;
          case UnitOperationMode.HeatingWithDXAndCoolingMultiStep:
          case UnitOperationMode.HeatingWithDX:
            balanceData.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(
                                        balanceEngineType,
                                        operatingMode,
                                        condensers: outdoorHeatExchangers,
                                        compressors: compressors,
                                        balancePoints: balancePoints);
            break;
          default:
            throw new NotImplementedException();
        }
        
        // With no indoor exchangers, only the outdoor water outputs and the compressor outputs are
        // filled.
        GetComponentSummary(Array.Empty<IHeatExchangerAirToRefrigerant>(), outdoorHeatExchangers, compressors, balanceData);
        results.Add(balanceData);
      } while (!done);
      return results;
    }
    #endregion public A2W and W2W

    #region private
    /// <summary>
    /// Forwards the full condenser/evaporator balance to BalanceRefrigerationSystemsEcatSimple,
    /// passing the mode, exchangers, compressors, circuit balance points and economizer list
    /// through unchanged.
    /// </summary>
    private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystems(
                  BalanceEngineType balanceEngineType,
                  UnitOperationMode operatingMode,
                  IEnumerable<IHeatExchangerRefrigerant> condensers,
                  IEnumerable<IHeatExchangerRefrigerant> evaporators,
                  IEnumerable<CompressorBase> compressors,
                  List<RefrigerationCircuitIterationInformation> balancePoints,
                  List<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers)
    {
      return BalanceRefrigerationSystemsEcatSimple(operatingMode, condensers, evaporators, compressors, balancePoints, economizerHeatExchangers);
    }

    private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationCondenserOnly(BalanceEngineType balanceEngineType,
    UnitOperationMode operatingMode,
      IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<CompressorBase> compressors,
      List<RefrigerationCircuitIterationInformation> balancePoints)
    {
      // Only the derivative engine and the mass-flow engine are supported for condenser-only
      // balancing. Residential, and any other value, throws NotImplementedException.
      switch (balanceEngineType)
      {
        case BalanceEngineType.SplitSuctionSingleCircuitDerivatives:
          return BalanceRefrigerationByDerivativesCondenserOnly(operatingMode, condensers, compressors, balancePoints);
        case BalanceEngineType.PerformanceEngineMassFlow:
          return BalanceRefrigerationEcatSimpleCondenserOnly(operatingMode, condensers, compressors, balancePoints);
        case BalanceEngineType.Residential:
        default:
          throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Restores each circuit's saturated condensing and evaporating temperatures to the initial
    /// guesses stored by InitializeFirstGuess. This lets a new balance start from the seed values
    /// rather than from the last solved point. Other fields, such as superheat and step
    /// multipliers, are left as they are.
    /// </summary>
    internal static void ResetToFirstGuess(List<RefrigerationCircuitIterationInformation> balancePoints)
    {
      foreach (var circuit in balancePoints)
      {
        circuit.SaturatedCondensingTemperature = circuit.SaturatedCondensingTemperatureInitialGuess;
        circuit.SaturatedEvaporatingTemperature = circuit.SaturatedEvaporatingTemperatureInitialGuess;
      }
    }

    /// <summary>
    /// Builds one balance point per RefrigerationSystemID that has at least one compressor whose
    /// entering connection is on that system. The points come in the order Enum.GetValues yields
    /// the IDs. Every circuit receives the same starting temperatures, line losses, superheat,
    /// subcooling and step multipliers. With no compressors, the returned list is empty.
    /// </summary>
    internal static List<RefrigerationCircuitIterationInformation> InitializeFirstGuess(double saturatedEvaporatingTemperature, double saturatedCondensingTemperature,
                                                                                        double suctionLineLossDegreesF, double dischargeLineLossDegreesF,
                                                                                        double? superheat, double? subcool, IEnumerable<CompressorBase> compressors,
                                                                                        double derivativeStepMultiplier = 1, double sETStepMultiplier = 1, double sCTStepMultiplier = 1)
    {
      List<RefrigerationCircuitIterationInformation> returnValue = new List<RefrigerationCircuitIterationInformation>();
      //initialize balancing parameters to circuits compressors are on
      foreach (RefrigerationSystemID systemID in Enum.GetValues(typeof(RefrigerationSystemID)))
      {
        if (compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == systemID).Count() > 0)
        {
          // The starting temperatures are stored twice: once as the working values and once as the
          // initial guesses that ResetToFirstGuess later copies back.
          RefrigerationCircuitIterationInformation newBalancePoint = new RefrigerationCircuitIterationInformation(systemID)
          {
            SaturatedCondensingTemperature = saturatedCondensingTemperature,
            SaturatedEvaporatingTemperature = saturatedEvaporatingTemperature,
            SaturatedCondensingTemperatureInitialGuess = saturatedCondensingTemperature,
            SaturatedEvaporatingTemperatureInitialGuess = saturatedEvaporatingTemperature,
            DischargeLineLossDegreesF = dischargeLineLossDegreesF,
            SuctionLineLossDegreesF = suctionLineLossDegreesF,
            SuperheatEvaporator = superheat,
            SubcoolingCondenser = subcool,
            DerivativeStepMultiplier = derivativeStepMultiplier,
            SETStepMultiplier = sETStepMultiplier,
            SCTStepMultiplier = sCTStepMultiplier,

          };
          returnValue.Add(newBalancePoint);
        }
      }
      return returnValue;


    }

    /// <summary>
    /// For each bank, splits bank.AirFlowActual across the coils named in its HeatExchangerNameList
    /// in proportion to coil face area. For example, a 10000 ACFM bank with coils of 20 and 30 ft²
    /// gives 4000 and 6000 ACFM. Every coil's entering dry bulb, humidity ratio and altitude come
    /// from enteringAir. Coils not named in any bank are left untouched.
    /// </summary>
    internal static void DistributeCondenserBankAirFlowToOutdoorCoils(IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, PsychrometricPoint enteringAir, List<CondenserBank> condenserBanks)
    {
      foreach (var bank in condenserBanks)
      {
        bank.AirPointEntering = enteringAir.CopyOf();
        // A name listed twice in the bank adds that coil's area twice to this total. If the total
        // is zero, the fraction below is 0/0 and becomes NaN.
        double bankFaceArea_ft2 = 0;
        foreach (var name in bank.HeatExchangerNameList)
        {
          bankFaceArea_ft2 += outdoorHeatExchangers.Where(h => h.Name == name).Sum(h => h.FaceAreaCoil_ft2);
        }
        foreach (var name in bank.HeatExchangerNameList)
        {
          foreach (var outdoorHX in outdoorHeatExchangers.Where(x => x.Name == name))
          {
            var coilAirFaction = outdoorHX.FaceAreaCoil_ft2 / bankFaceArea_ft2;
            // Flow is set as actual volumetric flow, which matches the actual-ACFM value that
            // IsCondenserBankAirFlowBalanced sums back up.
            outdoorHX.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, bank.AirFlowActual * coilAirFaction,
                                                     PsychrometricInputOption.DryBulbAndHumidityRatio, enteringAir.DryBulb, enteringAir.HumidityRatio, enteringAir.Altitude);
          }
        }
      }
    }

    /// <summary>
    /// Splits the mass flow of airFlowPoint across all given coils by face-area fraction, giving
    /// every coil the same dry bulb, humidity ratio and altitude. For example, 1000 lb/h over coils
    /// of 10 and 30 ft² gives 250 and 750 lb/h. The shares add up to the input mass flow, so total
    /// mass is conserved.
    /// </summary>
    internal static void DistributeAirFlow(IEnumerable<IHeatExchangerAirToRefrigerant> heatExchangers, AirStreamPoint airFlowPoint)
    {
      double totalFace_ft2 = heatExchangers.Sum(h => h.FaceAreaCoil_ft2);
      foreach (var hx in heatExchangers)
      {
        var coilAirFaction = hx.FaceAreaCoil_ft2 / totalFace_ft2;
        hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlowRate, airFlowPoint.MassFlowRate * coilAirFaction,
                                                 PsychrometricInputOption.DryBulbAndHumidityRatio, airFlowPoint.DryBulb, airFlowPoint.HumidityRatio, airFlowPoint.Altitude);
      }
    }

    /// <summary>
    /// Splits water mass flow by each exchanger's WaterFlowFaceArea share. For example, 3000 lb/h
    /// over areas 1 and 2 gives 1000 and 2000 lb/h. Each exchanger gets its own CopyOf result, and
    /// UpdateFlowRates is called on that copy rather than on fluidFlowPoint.
    /// </summary>
    internal static void DistributeWaterFlow(IEnumerable<IHeatExchangerWaterToRefrigerant> heatExchangers, FluidStreamPoint fluidFlowPoint)
    {
      double totalWaterFlowFace_ft2 = heatExchangers.Sum(h => h.WaterFlowFaceArea);
      foreach (var hx in heatExchangers)
      {
        var coilWaterFraction = hx.WaterFlowFaceArea / totalWaterFlowFace_ft2;
        hx.WaterEntering = fluidFlowPoint.CopyOf();
        hx.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, fluidFlowPoint.MassFlowRatePoundsPerHour * coilWaterFraction);
      }
    }

    /// <summary>
    /// Compares a bank's summed coil airflow and total pressure drop with the fan's actual
    /// operating point, within a relative tolerance of 0.0002. It fills CondenserBankBalanceData
    /// with the flows, pressures, RPM and error fraction. With no fan assembly, only airflow is
    /// checked, against bank.AirFlowActual.
    /// </summary>
    internal static CondenserBankBalanceData IsCondenserBankAirFlowBalanced(CondenserBank bank,
                                                                            IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers)
    {
      double errorTolerance = .0002;
      CondenserBankBalanceData returnValue = new CondenserBankBalanceData();
      //Actual heat exchange air flows
      double airflow_ACFM = 0;
      double pd = 0;
      // Airflow sums every coil that matches each name, but pressure drop takes only the first
      // match per name. First throws InvalidOperationException if a listed name matches no coil.
      foreach (var name in bank.HeatExchangerNameList)
      {
        var coilsInBank = outdoorHeatExchangers.Where(h => h.Name == name);
        airflow_ACFM += coilsInBank.Sum(x => x.AirStreamEntering.ActualVolumetricFlowRate);
        pd += coilsInBank.First().PressureDropAirSide_inwg;
      }
      // Averages the coil drops over the number of names, then adds each extra bank pressure drop,
      // each evaluated at the total airflow. For example, coils at 0.3 and 0.5 inwg average to
      // 0.4, and one extra drop of 0.1 gives 0.5.
      pd = pd / bank.HeatExchangerNameList.Count;
      bank.PressureDrops.ForEach(b => { b.CalculatePressureDrop(airflow_ACFM); pd += b.PressureDrop; });

      returnValue.OutdoorHeatExchangersPressureDrop = pd;
      returnValue.OutdoorHeatExchangersAirFlow = airflow_ACFM;
      returnValue.ErrorTolerance = errorTolerance;

      if (bank.FanAssembly != null)
      {
        returnValue.FanAirFlow = bank.FanAssembly.Fan.OperatingPointActual.Airflow;
        returnValue.FanStaticPressure = bank.FanAssembly.Fan.OperatingPointActual.StaticPressure;
        // A null fan RPM is reported as 0.
        returnValue.FanRPM = bank.FanAssembly.Fan.OperatingPointActual.RPM ?? 0;
        returnValue.ErrorFraction = ErrorFraction(returnValue.OutdoorHeatExchangersPressureDrop, returnValue.FanStaticPressure);

        bool airflowBalanced = WithinTolerance(airflow_ACFM,
                                         bank.FanAssembly.Fan.OperatingPointActual.Airflow, errorTolerance);
        bool pressureDropBalanced = WithinTolerance(pd,
                                         bank.FanAssembly.Fan.OperatingPointActual.StaticPressure, errorTolerance);
        returnValue.IsBalanced = airflowBalanced && pressureDropBalanced;
      }
      else
      {
        returnValue.ErrorFraction = 0;
        bool airflowBalanced = WithinTolerance(airflow_ACFM,
                                         bank.AirFlowActual, errorTolerance);
        returnValue.IsBalanced = airflowBalanced;
      }
      return returnValue;
    }

    /// <summary>
    /// Appends the outputs of the air-to-air package components to the iteration's lists. AddRange
    /// appends, so calling it twice on one iteration duplicates entries. The callers in this class
    /// pass a fresh iteration object each pass.
    /// </summary>
    internal static void GetComponentSummary(
      IEnumerable<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
      IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
      IEnumerable<CompressorBase> compressors,
      RefrigerationPackageAirToAirIterationOutput iteration)
    {
      iteration.IndoorHeatExchangerOutput.AddRange(indoorHeatExchangers.Select(b => GetHeatExchangerAirToRefrigerantOutput(b, 1)));
      iteration.OutdoorHeatExchangerOutput.AddRange(outdoorHeatExchangers.Select(b => GetHeatExchangerAirToRefrigerantOutput(b, 1)));
      iteration.CompressorOutput.AddRange(compressors.Select(c => c.ConvertToOutput()));
    }

    /// <summary>
    /// Air-to-water overload: indoor air coils and outdoor water exchangers are converted with
    /// their matching output builders, and compressor outputs are added after them.
    /// </summary>
    internal static void GetComponentSummary(
      IEnumerable<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
      IEnumerable<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
      IEnumerable<CompressorBase> compressors,
      RefrigerationPackageAirToWaterIterationOutput iteration)
    {
      iteration.IndoorHeatExchangerOutput.AddRange(indoorHeatExchangers.Select(b => GetHeatExchangerAirToRefrigerantOutput(b, 1)));
      iteration.OutdoorHeatExchangerOutput.AddRange(outdoorHeatExchangers.Select(b => GetHeatExchangerWaterToRefrigerantOutput(b)));
      iteration.CompressorOutput.AddRange(compressors.Select(c => c.ConvertToOutput()));
    }

    /// <summary>
    /// Water-to-air overload, used by the W2A balance loop: indoor water exchangers, outdoor air
    /// coils, then compressors, each appended to the iteration's existing lists.
    /// </summary>
    internal static void GetComponentSummary(
      IEnumerable<IHeatExchangerWaterToRefrigerant> indoorHeatExchangers,
      IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
      IEnumerable<CompressorBase> compressors,
      RefrigerationPackageWaterToAirIterationOutput iteration)
    {
      iteration.IndoorHeatExchangerOutput.AddRange(indoorHeatExchangers.Select(b => GetHeatExchangerWaterToRefrigerantOutput(b)));
      iteration.OutdoorHeatExchangerOutput.AddRange(outdoorHeatExchangers.Select(b => GetHeatExchangerAirToRefrigerantOutput(b, 1)));
      iteration.CompressorOutput.AddRange(compressors.Select(c => c.ConvertToOutput()));
    }
    #endregion private
  }
}
