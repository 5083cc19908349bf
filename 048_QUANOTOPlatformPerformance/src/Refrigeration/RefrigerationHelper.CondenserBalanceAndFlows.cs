/*
 * Balances refrigeration packages whose condenser side is either air-cooled coil banks or
 * water-to-refrigerant exchangers, and shares air and water flow among exchangers in proportion to
 * their face areas. The air-cooled condenser-only path repeats two steps: a balance engine solves
 * the circuits, then CheckHeadPressure compares each bank's saturated condensing temperature with
 * the set point. When it steps a bank's airflow, it spreads that airflow over the outdoor coils so
 * the next pass uses it. State carried between passes lives on the objects passed in: each
 * CondenserBank keeps its AirFlowActual, IsHeadPressureOn flag and SolverManager data points, and
 * each exchanger keeps the AirStreamEntering it was last given. Each pass ends with
 * GetComponentSummary appending per-component results to that pass's output, and the list of all
 * passes is returned.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.HeatExchanger;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelper
    {
        /// <summary>
        /// Balances a condenser-only package with air-cooled outdoor coils and returns one output
        /// per pass. The loop repeats only while CheckHeadPressure reports that some bank's airflow
        /// was stepped, so a pass that changes no bank is the last one. A null set point means
        /// CheckHeadPressure never steps, which gives exactly one pass.
        /// </summary>
        internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationCondenserOnly2A(
            UnitOperationMode operatingMode,
            List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            List<Compressor> compressors,
            List<CondenserBank> condenserBanks,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            PsychrometricPoint outdoorHeatExhangerEnteringAir,
            BalanceEngineType balanceEngineType,
            double? saturatedCondensingTemperatureSetpoint)
        {
            var packageIteration = new List<RefrigerationPackageAirToAirIterationOutput>();
            var iterate = true;
            do
            {
                // Passes 0 to 30 run; the 32nd attempt throws, as in the air-to-air balance.
                if (packageIteration.Count > 30)
                {
                    // The Data entries tag the failure as HeadPressureControl and carry the set
                    // point that was not met, which may itself be null.
                    ExceedsIterationLimitsException ex = new ExceedsIterationLimitsException($"The refrigeration package was unable to balance with the head pressure control set at {saturatedCondensingTemperatureSetpoint} °F.");
                    ex.Data.Add("IterationLimitType", "HeadPressureControl");
                    ex.Data.Add("TargetValue", saturatedCondensingTemperatureSetpoint);
                    throw ex;
                }

                var iteration = new RefrigerationPackageAirToAirIterationOutput();
                // Resetting here means a step taken in an earlier pass cannot keep the loop
                // running; only this pass's CheckHeadPressure result decides.
                iterate = true;
                // air to air

                switch (operatingMode)
                {
                    // Heating, cooling and heat-recovery chiller all reach the same condenser-only
                    // balance with the same arguments; any other mode throws
                    // NotImplementedException before anything is recorded for the pass.
                    case UnitOperationMode.Heating:
                        iteration.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
                        break;

                    case UnitOperationMode.Cooling:
                    case UnitOperationMode.HeatRecoveryChiller:
                        iteration.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
                        break;

                    default:
                        throw new NotImplementedException();
                }

                // then check head pressure.
                if (CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, iteration, saturatedCondensingTemperatureSetpoint, packageIteration.Count))
                {
                    // The check runs after the balance so it reads the saturation temperatures
                    // just computed. It receives the count of completed passes, which widens its
                    // band after 20 passes, and it adds each bank's output to this iteration
                    // before the summary below.
                    iterate = false;
                }
                // An empty indoor array is passed because this package has no indoor exchangers,
                // so the indoor output list stays empty.
                GetComponentSummary(new IHeatExchangerAirToRefrigerant[0], outdoorHeatExchangers, compressors, iteration);
                packageIteration.Add(iteration);
            }
            while (!iterate);


            return packageIteration;
        }

        /// <summary>
        /// Balances a package with air-to-refrigerant indoor exchangers and water-to-refrigerant
        /// outdoor exchangers. iterate is never cleared, so the do-while body runs exactly once and
        /// the returned list holds a single pass.
        /// </summary>
        internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationPackageAndCondenserA2W(
            UnitOperationMode operatingMode,
            List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
            List<Compressor> compressors,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            BalanceEngineType balanceEngineType)
        {
            var packageIteration = new List<RefrigerationPackageAirToWaterIterationOutput>();
            var iterate = true;
            do
            {
                var iteration = new RefrigerationPackageAirToWaterIterationOutput();
                iterate = true;

                switch (operatingMode)
                {
                    // In heating the outdoor water exchangers fill the condensers slot of
                    // BalanceRefrigerationSystems and the indoor air exchangers fill the
                    // evaporators slot; cooling and heat-recovery chiller pass them the other way
                    // round.
                    case UnitOperationMode.Heating:
                        iteration.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, outdoorHeatExchangers, indoorHeatExchangers, compressors, balancePoints);
                        break;

                    case UnitOperationMode.Cooling:
                    case UnitOperationMode.HeatRecoveryChiller:
                        iteration.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints);
                        break;
                    default:
                        throw new NotImplementedException();
                }
                // The air-to-water overload reports indoor coils with the standard air output and
                // outdoor exchangers with the water-to-refrigerant output.
                GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, iteration);
                packageIteration.Add(iteration);
            }
            while (!iterate);

            return packageIteration;
        }

        /// <summary>
        /// Condenser-only balance for water-cooled outdoor exchangers. As in the air-to-water
        /// package, the loop runs once, and there is no head pressure check because no condenser
        /// banks are involved.
        /// </summary>
        internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationCondenserOnly2W(
            UnitOperationMode operatingMode,
            List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
            List<Compressor> compressors,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            BalanceEngineType balanceEngineType)
        {
            var packageIteration = new List<RefrigerationPackageAirToWaterIterationOutput>();
            var iterate = true;
            do
            {
                var iteration = new RefrigerationPackageAirToWaterIterationOutput();
                iterate = true;

                switch (operatingMode)
                {
                    case UnitOperationMode.Heating:
                        iteration.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
                        break;

                    case UnitOperationMode.Cooling:
                    case UnitOperationMode.HeatRecoveryChiller:
                        iteration.RefrigerationBalancingOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
                        break;

                    default:
                        throw new NotImplementedException();
                }
                // With the indoor list empty, the summary holds only the water exchangers and the
                // compressors.
                GetComponentSummary(new IHeatExchangerAirToRefrigerant[0], outdoorHeatExchangers, compressors, iteration);

                packageIteration.Add(iteration);
            }
            while (!iterate);
            return packageIteration;
        }

        /// <summary>
        /// Chooses the full-system balance engine: Derivative and EcatSimple each return their own
        /// list of balance iterations, while None and any unlisted value throw
        /// NotImplementedException.
        /// </summary>
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystems(
            BalanceEngineType balanceEngineType,
            UnitOperationMode operatingMode,
            IEnumerable<IHeatExchangerRefrigerant> condensers,
            IEnumerable<IHeatExchangerRefrigerant> evaporators,
            IEnumerable<Compressor> compressors,
            List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            switch (balanceEngineType)
            {
                case BalanceEngineType.Derivative:
                    return BalanceRefrigerationSystemsByDerivatives(operatingMode, condensers, evaporators, compressors, balancePoints);

                case BalanceEngineType.EcatSimple:
                    return BalanceRefrigerationSystemsEcatSimple(operatingMode, condensers, evaporators, compressors, balancePoints);

                case BalanceEngineType.None:
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Same dispatch as BalanceRefrigerationSystems, but to the routines that take only
        /// condensers and compressors, with no evaporator list.
        /// </summary>
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationCondenserOnly(
            BalanceEngineType balanceEngineType,
            UnitOperationMode operatingMode,
            IEnumerable<IHeatExchangerRefrigerant> condensers,
            IEnumerable<Compressor> compressors,
            List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            switch (balanceEngineType)
            {
                case BalanceEngineType.Derivative:
                    return BalanceRefrigerationByDerivativesCondenserOnly(operatingMode, condensers, compressors, balancePoints);

                case BalanceEngineType.EcatSimple:
                    return BalanceRefrigerationEcatSimpleCondenserOnly(operatingMode, condensers, compressors, balancePoints);

                case BalanceEngineType.None:
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Restores each circuit's SCT_F and SET_F to the first guesses stored by
        /// InitializeFirstGuess. Line losses, superheat, subcooling and step multipliers are left
        /// as they are, and an empty list does nothing.
        /// </summary>
        internal static void ResetToFirstGuess(List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            foreach (var circuit in balancePoints)
            {
                circuit.SCT_F = circuit.InitialGuessSCT_F;
                circuit.SET_F = circuit.InitialGuessSET_F;
            }
        }

        /// <summary>
        /// Builds one circuit record for each RefrigerationSystemID value served by at least one
        /// compressor, seeded with the given SCT and SET guesses, line losses, superheat,
        /// subcooling, step multipliers and entering dry bulbs. Several compressors on one system
        /// still yield a single record, and no compressors yield an empty list.
        /// </summary>
        internal static List<RefrigerationCircuitIterationInformation> InitializeFirstGuess(
            double saturatedEvaporatingTemperature,
            double saturatedCondensingTemperature,
            double suctionLineLossDegreesF,
            double dischargeLineLossDegreesF,
            double? superheat,
            double? subcool,
            IEnumerable<Compressor> compressors,
            double derivativeStepMultiplier = 1d,
            double sETStepMultiplier = 1d,
            double sCTStepMultiplier = 1d,
            double indoorEnteringDB = 500d,
            double outdoorEnteringDB = -500d)
        {
            var balancePoints = new List<RefrigerationCircuitIterationInformation>();
            // Enum.GetValues returns the values ordered by their underlying numbers, so the
            // records come out in system-ID order, not in compressor order.
            foreach (RefrigerationSystemID systemID in Enum.GetValues(typeof(RefrigerationSystemID)))
            {
                if (compressors.Any(c => c.RefrigerantEnteringConnection.SystemID == systemID))
                {
                    // The guesses are written both as current values and as InitialGuess values so
                    // ResetToFirstGuess can later restore them.
                    var refPoints = new RefrigerationCircuitIterationInformation(systemID)
                    {
                        SCT_F = saturatedCondensingTemperature,
                        SET_F = saturatedEvaporatingTemperature,
                        InitialGuessSCT_F = saturatedCondensingTemperature,
                        InitialGuessSET_F = saturatedEvaporatingTemperature,
                        DischargeLineLoss_dF = dischargeLineLossDegreesF,
                        SuctionLineLoss_dF = suctionLineLossDegreesF,
                        EvaporatorSuperheat_dF = superheat,
                        CondenserSubcooling_dF = subcool,
                        DerivativeStepMultiplier = derivativeStepMultiplier,
                        SETStepMultiplier = sETStepMultiplier,
                        SCTStepMultiplier = sCTStepMultiplier,
                        IndoorEnteringDB_F = indoorEnteringDB,
                        OutdoorEnteringDB_F = outdoorEnteringDB
                    };
                    balancePoints.Add(refPoints);
                }
            }
            return balancePoints;
        }

        /// <summary>
        /// Splits each condenser bank's AirFlowActual over the outdoor coils named in its list, as
        /// volumetric flow in proportion to coil face area, all at the same entering air state.
        /// Example: a bank at 10,000 with coils of 20 and 30 ft² gives the coils 4,000 and 6,000.
        /// </summary>
        internal static void DistributeCondenserBankAirFlowToOutdoorCoils(
            IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            PsychrometricPoint enteringAir,
            List<CondenserBank> condenserBanks)
        {
            foreach (var cond in condenserBanks)
            {
                cond.AirPointEntering = enteringAir.CopyOf();
                var totalFace = 0d;
                foreach (var name in cond.HeatExchangerNameList)
                {
                    // Every exchanger carrying a listed name counts toward the total, so
                    // exchangers that share a name each add their own face area.
                    totalFace += outdoorHeatExchangers.Where(h => h.Name == name).Sum(h => h.FaceAreaCoil_ft2);
                }
                foreach (var name in cond.HeatExchangerNameList)
                {
                    foreach (var hx in outdoorHeatExchangers.Where(x => x.Name == name))
                    {
                        // Each coil's share is its face area over the bank total, so when each
                        // name appears once in the list the coil flows add up to the bank's
                        // AirFlowActual.
                        var percentAirFlow = hx.FaceAreaCoil_ft2 / totalFace;
                        // Flow is given as volume flow rate here, whereas the DistributeAirFlow
                        // methods hand out mass flow.
                        hx.AirStreamEntering = new AirStreamPoint(
                            AirStreamPointFlowInputOption.VolumeFlowRate,
                            cond.AirFlowActual * percentAirFlow,
                            PsychrometricInputOption.DryBulbWetBulb,
                            enteringAir.DryBulb,
                            enteringAir.HumidityRatio, enteringAir.Altitude);
                    }
                }
            }
        }

        /// <summary>
        /// Splits one entering air stream's mass flow over all given coils by face area; every coil
        /// gets the same dry bulb, humidity ratio and altitude. Example: coils of 30 and 10 ft²
        /// sharing a mass flow of 4,000 get 3,000 and 1,000.
        /// </summary>
        internal static void DistributeAirFlow(IEnumerable<IHeatExchangerAirToRefrigerant> hxs, AirStreamPoint airEntering)
        {
            // hxs is enumerated twice, here and in the loop, so it must yield the same exchangers
            // both times for the shares to add up.
            var totalFace = hxs.Sum(h => h.FaceAreaCoil_ft2);

            foreach (var hx in hxs)
            {
                var percentAirFlow = hx.FaceAreaCoil_ft2 / totalFace;
                hx.AirStreamEntering = new AirStreamPoint(
                    AirStreamPointFlowInputOption.MassFlowRate,
                    airEntering.MassFlowRate * percentAirFlow,
                    PsychrometricInputOption.DryBulbWetBulb,
                    airEntering.DryBulb,
                    airEntering.HumidityRatio, airEntering.Altitude);
            }
        }

        /// <summary>
        /// Works like DistributeAirFlow, but the total face area counts each exchanger name only
        /// once, while every exchanger still takes its own face area over that total.
        /// </summary>
        internal static void DistributeAirFlow_MassFlow(IEnumerable<IHeatExchangerAirToRefrigerant> hxs, AirStreamPoint airEntering)
        {
            var names = new HashSet<string>();

            var totalFace = 0d;
            foreach (var hx in hxs)
            {
                // Example: two entries named A with 10 ft² each and one entry B with 30 ft² give a
                // total of 40, so each A entry gets 25% and B gets 75%.
                if (!names.Contains(hx.Name))
                {
                    totalFace += hx.FaceAreaCoil_ft2;
                    names.Add(hx.Name);
                }
            }

            foreach (var hx in hxs)
            {
                var percentAirFlow = hx.FaceAreaCoil_ft2 / totalFace;
                hx.AirStreamEntering = new AirStreamPoint(
                    AirStreamPointFlowInputOption.MassFlowRate,
                    airEntering.MassFlowRate * percentAirFlow,
                    PsychrometricInputOption.DryBulbWetBulb,
                    airEntering.DryBulb,
                    airEntering.HumidityRatio, airEntering.Altitude);
            }
        }

        /// <summary>
        /// Splits the water mass flow by WaterFlowFaceArea. Each exchanger's WaterEntering is set
        /// from fluidFlowPoint.CopyOf() and then given its share of the point's
        /// MassFlowRatePoundsPerHour. Example: areas of 10 and 30 with 20,000 lb/h give 5,000 and
        /// 15,000.
        /// </summary>
        internal static void DistributeWaterFlow(IEnumerable<IHeatExchangerWaterToRefrigerant> heatExchangers, FluidStreamPoint fluidFlowPoint)
        {
            var totalFace = heatExchangers.Sum(h => h.WaterFlowFaceArea);
            foreach (var hx in heatExchangers)
            {
                var percentFlow = hx.WaterFlowFaceArea / totalFace;
                hx.WaterEntering = fluidFlowPoint.CopyOf();
                hx.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, fluidFlowPoint.MassFlowRatePoundsPerHour * percentFlow);
            }
        }

        /// <summary>
        /// Checks whether a bank's coil airflow and air-side pressure drop match its fan operating
        /// point. With no fan assembly, it only checks whether the coil airflow matches the bank's
        /// AirFlowActual.
        /// </summary>
        internal static CondenserBankBalanceData IsCondenserBankAirFlowBalanced(CondenserBank bank, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers)
        {
            // evaluate if the total airflow and fan static pressure are balanced.

            const double ERROR_TOLERANCE_FAN = 0.0002d;
            var balanceData = new CondenserBankBalanceData();

            // first calculate the total AIRFlow of the outdoor coil bank and the total pressure drop of all the exchangers.
            var airflow_ACFM = 0d;
            // Coil pressure drop is averaged over the bank's names: each name adds the drop of its
            // first matching exchanger, and the sum is divided by the number of names. Example:
            // coils at 0.4 and 0.6 in. wg give 0.5. First throws InvalidOperationException when a
            // listed name has no exchanger.
            var pd = 0d;
            foreach (var name in bank.HeatExchangerNameList)
            {
                var hxs = outdoorHeatExchangers.Where(h => h.Name == name);
                airflow_ACFM += hxs.Sum(x => x.AirStreamEntering.ActualVolumetricFlowRate);
                pd += hxs.First().PressureDropAirSide_inwg;
            }
            pd /= bank.HeatExchangerNameList.Count;

            // Each extra pressure-drop element is evaluated at the bank's total airflow and added
            // on top of the averaged coil drop.
            bank.PressureDrops.ForEach(b =>
            {
                b.CalculatePressureDrop(airflow_ACFM);
                pd += b.PressureDrop;
            });

            balanceData.OutdoorHeatExchangersPressureDrop = pd;
            balanceData.OutdoorHeatExchangersAirFlow = airflow_ACFM;
            balanceData.ErrorTolerance = ERROR_TOLERANCE_FAN;

            // With a fan, both the airflow and the static pressure must be within
            // ERROR_TOLERANCE_FAN of the fan's actual operating point; a null RPM is reported as
            // 0.
            if (bank.FanAssembly != null)
            {
                balanceData.FanAirFlow = bank.FanAssembly.Fan.OperatingPointActual.Airflow;
                balanceData.FanStaticPressure = bank.FanAssembly.Fan.OperatingPointActual.StaticPressure;
                balanceData.FanRPM = bank.FanAssembly.Fan.OperatingPointActual.RPM ?? 0d;
                balanceData.ErrorFraction = MathFunctions.ErrorFraction(balanceData.OutdoorHeatExchangersPressureDrop, balanceData.FanStaticPressure);

                var isAirflowSame = MathFunctions.WithinTolerance(airflow_ACFM, bank.FanAssembly.Fan.OperatingPointActual.Airflow, ERROR_TOLERANCE_FAN);
                var isPressureSame = MathFunctions.WithinTolerance(pd, bank.FanAssembly.Fan.OperatingPointActual.StaticPressure, ERROR_TOLERANCE_FAN);

                balanceData.IsBalanced = (isAirflowSame && isPressureSame);
            }
            else
            {
                // Without a fan there is no pressure to match, so the error fraction is 0 and the
                // fan fields keep their defaults.
                balanceData.ErrorFraction = 0d;
                var isAirflowSame = MathFunctions.WithinTolerance(airflow_ACFM, bank.AirFlowActual, ERROR_TOLERANCE_FAN);
                balanceData.IsBalanced = isAirflowSame;
            }
            return balanceData;
        }

        /// <summary>
        /// Appends standard outputs for indoor coils, then outdoor coils, then compressors to the
        /// iteration's lists. Nothing is cleared, so a second call on the same iteration adds
        /// duplicates.
        /// </summary>
        internal static void GetComponentSummary(
            IEnumerable<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            IEnumerable<Compressor> compressors,
            RefrigerationPackageAirToAirIterationOutput iterationOutput)
        {
            foreach (IHeatExchangerAirToRefrigerant hx in indoorHeatExchangers)
            {
                iterationOutput.IndoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(hx, HeatExchangerOutputOption.Standard));
            }

            foreach (var hx in outdoorHeatExchangers)
            {
                iterationOutput.OutdoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(hx, HeatExchangerOutputOption.Standard));
            }

            foreach (Compressor compressor in compressors)
            {
                iterationOutput.CompressorOutput.Add(compressor.ConvertToOutput());
            }
        }

        /// <summary>
        /// The air-to-water variant reports indoor coils with the standard air output and outdoor
        /// exchangers with the water-to-refrigerant output.
        /// </summary>
        internal static void GetComponentSummary(
            IEnumerable<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            IEnumerable<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
            IEnumerable<Compressor> compressors,
            RefrigerationPackageAirToWaterIterationOutput iteration)
        {
            foreach (IHeatExchangerAirToRefrigerant hx in indoorHeatExchangers)
            {
                iteration.IndoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(hx, HeatExchangerOutputOption.Standard));
            }

            foreach (var hx in outdoorHeatExchangers)
            {
                iteration.OutdoorHeatExchangerOutput.Add(GetHeatExchangerWaterToRefrigerantOutput(hx));
            }

            foreach (Compressor compressor in compressors)
            {
                iteration.CompressorOutput.Add(compressor.ConvertToOutput());
            }
        }

        /// <summary>
        /// The water-to-air variant is the mirror image: indoor water exchangers get the water
        /// output and outdoor air coils the standard air output.
        /// </summary>
        internal static void GetComponentSummary(
            IEnumerable<IHeatExchangerWaterToRefrigerant> indoorHeatExchangers,
            IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            IEnumerable<Compressor> compressors,
            RefrigerationPackageWaterToAirIterationOutput iteration)
        {
            foreach (IHeatExchangerWaterToRefrigerant hx in indoorHeatExchangers)
            {
                iteration.IndoorHeatExchangerOutput.Add(GetHeatExchangerWaterToRefrigerantOutput(hx));
            }

            foreach (var hx in outdoorHeatExchangers)
            {
                iteration.OutdoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(hx, HeatExchangerOutputOption.Standard));
            }

            foreach (Compressor compressor in compressors)
            {
                iteration.CompressorOutput.Add(compressor.ConvertToOutput());
            }
        }

        /// <summary>
        /// Head pressure control for air-cooled condenser banks. For each bank it records the
        /// airflow balance and, when a saturated condensing temperature set point is given, lowers
        /// or raises the bank's airflow so the controlled condensing temperature of its running
        /// circuits approaches the set point. It returns true when any bank's airflow was stepped
        /// by the solver, which tells the caller to run another pass.
        /// </summary>
        internal static bool CheckHeadPressure(
            List<CondenserBank> condenserBanks,
            IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            PsychrometricPoint outdoorHeatExhangerEnteringAir,
            RefrigerationPackageAirToAirIterationOutput iteration,
            double? saturatedCondensingTemperatureSetpoint,
            int iterations = 0)
        {
            bool stepSKC = false;

            // After 20 completed passes the tolerance band grows from ±0.5 to ±1.5 °F, giving the
            // loop a wider target before the caller's pass limit.
            var increment = iterations > 20 ? 3d : 1d;
            // Banks are handled in list order and share one stepSKC flag, so a step on any single
            // bank is enough to return true.
            foreach (var bank in condenserBanks)
            {
                // see if the air flow is correct.
                var balanceData = RefrigerationHelper.IsCondenserBankAirFlowBalanced(bank, outdoorHeatExchangers);
                // balanceData is taken before any airflow change below, so this pass's output
                // reports the airflow the balance ran with. Without a set point maxSCT stays 0,
                // and that 0 is what HeadPressureValue reports.
                var maxSCT = 0d;
                var minSCT = 0d;

                // next check the head-pressure set point (Saturated Condensing Temperature)
                if (saturatedCondensingTemperatureSetpoint.HasValue)
                {
                    // A bank counts as running if any refrigeration circuit on any of its coils is
                    // on.
                    var exchangers = outdoorHeatExchangers.Where(h => bank.HeatExchangerNameList.Contains(h.Name));
                    var isExchangersOn = false;
                    exchangers.ForEach(x => isExchangersOn |= x.RefrigerationCircuits.Any(y => y.IsSystemOn));
                    if (isExchangersOn)
                    {
                        // compCircuitsOn is a lazy query, so it is evaluated again each time it is
                        // used below.
                        var compCircuitsOn = exchangers.SelectMany(h => h.RefrigerationCircuits.Where(c => c.IsSystemOn));
                        if (compCircuitsOn.Any())
                        {
                            // The controlled temperature comes from the saturation temperature of
                            // the refrigerant entering the running circuits, taken over all coils
                            // of the bank.
                            maxSCT = compCircuitsOn.Max(z => z.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
                            minSCT = compCircuitsOn.Min(z => z.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
                            var SCTGuess = saturatedCondensingTemperatureSetpoint - (maxSCT - minSCT);
                            // Example: a set point of 90 °F with circuits at 100 and 85 °F gives a
                            // spread of 15 and a guess of 75, below 80, so the lowest circuit (85)
                            // is controlled. A set point of 100 with circuits at 100 and 95 gives
                            // a guess of 95, so the highest (100) is kept.
                            maxSCT = SCTGuess < 80 & SCTGuess.HasValue ? minSCT : maxSCT;
                        }
                        else
                        {
                            maxSCT = double.MinValue;//Some compressor refrigeration circuits are off so we just guess high so it will be ignored (due to multiple dx cooling elements) and the SCT will be based off the running compressor.
                        }

                        // Example: with a set point of 90, a controlled SCT of 90.4 counts as
                        // achieved in early passes (band 0.5), but 91.2 counts only after pass 20
                        // (band 1.5).
                        var isHeadPressureAchieved = Math.Abs(maxSCT - saturatedCondensingTemperatureSetpoint.Value) < 0.5d * increment;

                        // nothing to adjust when head pressure control is on and converged, or is off and the SCT is not below the set point
                        var isHeadPressureSettled = (!bank.IsHeadPressureOn || isHeadPressureAchieved) && (bank.IsHeadPressureOn || maxSCT >= saturatedCondensingTemperatureSetpoint);

                        // Settled banks are left untouched, so their airflow, flag and solver data
                        // carry over unchanged to the next pass.
                        if (!isHeadPressureSettled && compCircuitsOn.Any())
                        {
                            // at this point the system is running but head pressure is not on and we need to make sure
                            // that the SCT is too low before turning on head pressure control.
                            // other wise we turn it on with no change to the air flow.

                            bank.IsHeadPressureOn = true;
                            //in the second accessment is a bit hacky but if you don't do it you get in a situation were
                            // it sits on outdoor coil start up and cannot meet head pressure
                            if (maxSCT > saturatedCondensingTemperatureSetpoint && bank.AirFlowActual == bank.AirFlowInitialValue)
                            {
                                // When the SCT is already above the set point and the bank still
                                // runs its initial airflow, the clamp below forbids more air, so
                                // control is switched back off and no step is counted. Exact
                                // equality holds because the clamp sets AirFlowActual to
                                // AirFlowInitialValue.
                                bank.IsHeadPressureOn = false;
                            }
                            else
                            {
                                // Setting stepSKC makes the caller run another pass with the new
                                // airflow.
                                stepSKC = true;

                                // Each stepped pass adds one point, airflow against SCT error, to
                                // the bank's solver. The points persist on the bank across passes
                                // and feed the secant guess.
                                bank.SolverManager.AddDataPoint(bank.AirFlowActual, maxSCT - saturatedCondensingTemperatureSetpoint.Value);
                                if (bank.SolverManager.DataPoints.Count < 2)
                                {
                                    // if it is the first step change the air flow by 20%
                                    var step = Math.Sign(maxSCT - saturatedCondensingTemperatureSetpoint.Value) * 0.2;
                                    // Example: 10,000 at 85 °F against a 90 °F set point gives a
                                    // sign of −1 and a new flow of 8,000. An SCT above the set
                                    // point raises the flow by 20% instead.
                                    bank.AirFlowActual = bank.AirFlowActual * (1 + step);
                                }
                                else
                                {
                                    var guess = bank.SolverManager.GetNextGuess(SolverMethod.Secant, 0);
                                    // error is the relative size of the secant move. From 8,000, a
                                    // guess of 9,000 is a 12.5% move, over 10%, so a 10% step in
                                    // the error's direction is taken instead. A guess of 8,080 is
                                    // 1%, under 1.5%, so a 1% step is taken. Between the two, the
                                    // guess is used as is.
                                    var error = Math.Abs(guess - bank.AirFlowActual) / bank.AirFlowActual;

                                    if (Math.Abs(error) > 0.1)
                                    {
                                        var step = Math.Sign(maxSCT - saturatedCondensingTemperatureSetpoint.Value) * 0.1;
                                        bank.AirFlowActual = bank.AirFlowActual * (1 + step);
                                    }
                                    else if (Math.Abs(error) < 0.015)
                                    {
                                        bank.AirFlowActual += Math.Sign(maxSCT - saturatedCondensingTemperatureSetpoint.Value) * bank.AirFlowActual * 0.01;
                                    }
                                    else
                                    {
                                        bank.AirFlowActual = guess;
                                    }
                                }
                                //fan speed can't go faster than the initial value provided
                                if (bank.AirFlowActual > bank.AirFlowInitialValue)
                                {
                                    // This clamp is what lets the equality check above detect a
                                    // bank already at full airflow.
                                    bank.AirFlowActual = bank.AirFlowInitialValue;
                                }
                            }
                            // All banks are redistributed, not only this one, each using its
                            // current AirFlowActual.
                            DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                        }
                    }
                    else
                    {
                        // the system is off and we need to turn off head pressure if applicable.
                        bank.AirFlowActual = 0;
                        // With no running circuit the bank's airflow drops to zero and its coils
                        // get zero flow, but stepSKC is not set, so this alone does not trigger
                        // another pass.
                        DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                    }
                }

                // finally we add the condenser bank data into the iteration.
                //   where the air flow changes for the head pressure control.
                iteration.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput
                {
                    OutdoorHeatExchangersAirFlow = balanceData.OutdoorHeatExchangersAirFlow,
                    OutdoorHeatExchangersPressureDrop = balanceData.OutdoorHeatExchangersPressureDrop,
                    CondenserBankConvergenceFraction = balanceData.ErrorFraction,
                    CondenserBankName = bank.Name,
                    FanAirFlow = balanceData.FanAirFlow,
                    FanRPM = balanceData.FanRPM,
                    FanStaticPressure = balanceData.FanStaticPressure,
                    IsBalanced = balanceData.IsBalanced,
                    HeadPressureSetPoint = saturatedCondensingTemperatureSetpoint ?? 0d,
                    HeadPressureValue = maxSCT
                });
            }

            // One condenser output per bank has been added on this call, whether or not the bank
            // was adjusted.
            return stepSKC;
        }
    }
}
