/*
 * Adjusts each condenser bank's air flow so that the saturated condensing temperature of its
 * running circuits moves toward a setpoint, and balances fan-driven condenser air flow against
 * coil pressure drop. It also derates heating capacity by outdoor dry bulb and computes reheat
 * coil performance. The CheckHeadPressure overloads keep state on each bank between calls:
 * IsHeadPressureOn, AirFlowActual and a secant solver's data points. After a bank's air flow
 * changes, the air is redistributed to all outdoor coils, and a record for each bank is appended
 * to the iteration output. The returned flag tells the caller that some bank's air flow was moved.
 * Reheat calculation splits a target capacity across the reheat coils by face area and then builds
 * the air state leaving the reheat section.
 */
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Performance.HeatExchanger;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelperMassFlow
    {
        #region Shared Internal Methods
        /// <summary>
        /// Air-to-air variant. Bank state persists between calls, so the secant solver builds on
        /// data points added in earlier calls, and a bank that reached its band stays untouched
        /// until it drifts out.
        /// </summary>
        internal static bool CheckHeadPressure(List<CondenserBank> condenserBanks, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, Calculation.Psychrometric.PsychrometricPoint outdoorHeatExhangerEnteringAir, RefrigerationPackageAirToAirIterationOutput iteration, double? saturatedCondensingTemperatureSetpoint, int iterations = 0)
        {
            bool result = false;
            // Tolerance multiplier: 1 normally, and 3 once the caller passes more than 20
            // iterations, which widens the convergence band from 0.5 to 1.5.
            var localIterations = iterations > 20 ? 3 : 1;
            foreach (var bank in condenserBanks)
            {
                // Balance data is read before any air flow change below, so the record appended at
                // the end describes the state this call started from.
                var balanceData = IsCondenserBankAirFlowBalanced(bank, outdoorHeatExchangers);

                var headPressure = 0d;
                var difference = 0d;

                // With no setpoint, head pressure control is skipped, and the record stores a
                // setpoint of 0 and a head pressure of 0.
                if (saturatedCondensingTemperatureSetpoint != null)
                {
                    var handle = outdoorHeatExchangers.Where(h => (bank.HeatExchangerNameList.Contains(h.Name)));
                    var isExchangersOn = false;
                    // True when at least one circuit on any coil assigned to this bank is running.
                    handle.ForEach(x => isExchangersOn |= x.RefrigerationCircuits.Any(y => y.IsSystemOn));

                    if (isExchangersOn)
                    {
                        var circuits = handle.SelectMany(h => h.RefrigerationCircuits.Where(c => c.IsSystemOn));
                        if (circuits.Any())
                        {
                            // Takes the highest and the lowest running-circuit saturation
                            // temperatures; difference holds the minimum, not a spread.
                            headPressure = circuits.Max(z => z.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
                            difference = circuits.Min(z => z.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
                            // When the setpoint minus the spread between those two falls below 80,
                            // control tracks the coldest circuit instead of the hottest. Example:
                            // setpoint 90, max 100 and min 85 give 90 - 15 = 75, so headPressure
                            // becomes 85; with min 95 the result is 85, so 100 is kept.
                            var tempSaturationTemp = (saturatedCondensingTemperatureSetpoint - (headPressure - difference));
                            var highTempRef = 80;
                            if (tempSaturationTemp < highTempRef)
                            {
                                headPressure = difference;
                            }
                        }
                        else
                        {
                            // With no running circuit, MinValue keeps the tolerance check false,
                            // and the circuits.Any() branch below then makes no adjustment.
                            headPressure = double.MinValue;
                        }

                        // Counts as converged only when head pressure control is already on for
                        // the bank; a bank that is off is still checked below even when it sits
                        // inside the band.
                        var checkHeadPressure = (Math.Abs(headPressure - saturatedCondensingTemperatureSetpoint.Value) < (0.5 * localIterations));
                        if (!(bank.IsHeadPressureOn && checkHeadPressure))
                        {
                            // Control is off and the condensing temperature is at or above the
                            // setpoint, so the bank is left unchanged; control engages from off
                            // only once head pressure is below the setpoint.
                            if (!bank.IsHeadPressureOn && headPressure >= saturatedCondensingTemperatureSetpoint)
                            {
                            }
                            else if (circuits.Any())
                            {
                                bank.IsHeadPressureOn = true;
                                // Above the setpoint with air flow already at its initial value,
                                // air flow cannot rise because of the cap below, so control is
                                // switched back off and no solver point is added.
                                if (headPressure > saturatedCondensingTemperatureSetpoint && bank.AirFlowActual == bank.AirFlowInitialValue)
                                {
                                    bank.IsHeadPressureOn = false;
                                }
                                else
                                {
                                    result = true;
                                    // Each adjustment records the pair (air flow, head pressure
                                    // minus setpoint); the secant method searches for the air flow
                                    // that gives zero error.
                                    bank.SolverManager.AddDataPoint(bank.AirFlowActual, headPressure - saturatedCondensingTemperatureSetpoint.Value);
                                    if (bank.SolverManager.DataPoints.Count < 2)
                                    {
                                        // A single point gives no slope, so the first step is 20%
                                        // in the direction of the error. Example: air flow 10000
                                        // with head pressure below the setpoint gives sign -1 and
                                        // 8000; above the setpoint it gives 12000. An exact zero
                                        // error leaves air flow unchanged.
                                        var adjustment = (Math.Sign(headPressure - saturatedCondensingTemperatureSetpoint.Value)) * 0.2;
                                        bank.AirFlowActual *= (1 + adjustment);
                                    }
                                    else
                                    {
                                        // The secant guess is damped by its relative size. A move
                                        // over 10% becomes a fixed 10% step by the error sign, a
                                        // move under 1.5% becomes a 1% nudge by the sign, and
                                        // anything between is taken as is. Example: at 10000, a
                                        // guess of 12000 (20%) is replaced by 11000 or 9000, and a
                                        // guess of 10100 (1%) by 10100 or 9900.
                                        var guess = bank.SolverManager.GetNextGuess(SolverMethod.Secant, 0);
                                        var percent = Math.Abs(guess - bank.AirFlowActual) / bank.AirFlowActual;
                                        if (Math.Abs(percent) > .1)
                                        {
                                            var adjustment = (Math.Sign(headPressure - saturatedCondensingTemperatureSetpoint.Value)) * 0.1;
                                            bank.AirFlowActual *= (1 + adjustment);
                                        }
                                        else if (Math.Abs(percent) < .015)
                                        {
                                            bank.AirFlowActual += Math.Sign(headPressure - saturatedCondensingTemperatureSetpoint.Value) * bank.AirFlowActual * 0.01;
                                        }
                                        else
                                        {
                                            bank.AirFlowActual = guess;
                                        }
                                    }
                                    // Steps and guesses above can exceed the initial air flow, so
                                    // air flow is clamped to it.
                                    if (bank.AirFlowActual > bank.AirFlowInitialValue)
                                    {
                                        bank.AirFlowActual = bank.AirFlowInitialValue;
                                    }
                                }
                                // Called with the full list of banks rather than only the current
                                // one.
                                DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                            }
                        }
                    }
                    else
                    {
                        // No running circuit on this bank's coils, so the condenser air flow is
                        // set to zero and redistributed.
                        bank.AirFlowActual = 0;
                        DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                    }
                }

                // One record is added per bank on every call, including banks with no setpoint or
                // no change.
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
                    HeadPressureSetPoint = saturatedCondensingTemperatureSetpoint ?? 0,
                    HeadPressureValue = headPressure
                });
            }
            // True if at least one bank's air flow was moved by the solver during this call.
            return result;
        }

        /// <summary>
        /// Water-to-air variant that follows the same steps as the overload above. It always
        /// controls on the lowest running saturation temperature, uses a fixed band of 0.5 and
        /// takes no iteration count.
        /// </summary>
        internal static bool CheckHeadPressure(List<CondenserBank> condenserBanks, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, Calculation.Psychrometric.PsychrometricPoint outdoorHeatExhangerEnteringAir, RefrigerationPackageWaterToAirIterationOutput iterationOutput, double? saturatedCondensingTemperatureSetpoint)
        {
            bool result = false;

            foreach (var bank in condenserBanks)
            {
                var balanceData = IsCondenserBankAirFlowBalanced(bank, outdoorHeatExchangers);

                var headPressure = 0d;

                if (saturatedCondensingTemperatureSetpoint != null)
                {
                    var handle = outdoorHeatExchangers.Where(h => (bank.HeatExchangerNameList.Contains(h.Name)));
                    var isExchangersOn = false;
                    handle.ForEach(x => isExchangersOn |= x.RefrigerationCircuits.Any(y => y.IsSystemOn));

                    if (isExchangersOn)
                    {
                        var circuits = handle.SelectMany(h => h.RefrigerationCircuits.Where(c => c.IsSystemOn));

                        if (circuits.Any())
                        {
                            // The coldest running circuit is the one compared with the setpoint.
                            headPressure = circuits.Min(c => c.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
                        }
                        else
                        {
                            headPressure = double.MinValue;
                        }
                        var checkHeadPressure = Math.Abs(headPressure - saturatedCondensingTemperatureSetpoint.Value) < (0.5);
                        if (!(bank.IsHeadPressureOn && checkHeadPressure))
                        {
                            if (!bank.IsHeadPressureOn && headPressure >= saturatedCondensingTemperatureSetpoint)
                            {
                            }
                            else if (circuits.Any())
                            {
                                bank.IsHeadPressureOn = true;
                                if (headPressure > saturatedCondensingTemperatureSetpoint && bank.AirFlowActual == bank.AirFlowInitialValue)
                                {
                                    bank.IsHeadPressureOn = false;
                                }
                                else
                                {
                                    result = true;
                                    bank.SolverManager.AddDataPoint(bank.AirFlowActual, headPressure - saturatedCondensingTemperatureSetpoint.Value);
                                    if (bank.SolverManager.DataPoints.Count < 2)
                                    {
                                        // First solver point: air flow is always cut to 80%, so
                                        // 10000 becomes 8000, even when head pressure is above the
                                        // setpoint.
                                        bank.AirFlowActual *= 0.8;
                                    }
                                    else
                                    {
                                        // The damping is wider than in the air-to-air overload.
                                        // Moves over 20% become a 20% step by the error sign, and
                                        // every smaller move, including those under 1%, takes the
                                        // secant guess. Example: at 10000, a guess of 13000 (30%)
                                        // becomes 12000 or 8000, while 10500 is used directly.
                                        var guess = bank.SolverManager.GetNextGuess(SolverMethod.Secant, 0);
                                        var percent = Math.Abs(guess - bank.AirFlowActual) / bank.AirFlowActual;
                                        if (Math.Abs(percent) > .2)
                                        {
                                            var adjustment = (Math.Sign(headPressure - saturatedCondensingTemperatureSetpoint.Value)) * 0.2;
                                            bank.AirFlowActual *= (1 + adjustment);
                                        }
                                        else if (Math.Abs(percent) < .01)
                                        {
                                            guess = bank.SolverManager.GetNextGuess(SolverMethod.Secant, 0);
                                            percent = Math.Abs(guess - bank.AirFlowActual) / bank.AirFlowActual;
                                            bank.AirFlowActual = guess;
                                        }
                                        else
                                        {
                                            bank.AirFlowActual = guess;
                                        }
                                    }
                                    // Clamped to the initial air flow, as in the air-to-air
                                    // overload.
                                    if (bank.AirFlowActual > bank.AirFlowInitialValue)
                                    {
                                        bank.AirFlowActual = bank.AirFlowInitialValue;
                                    }
                                }
                                DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                            }
                        }
                    }
                    else
                    {
                        bank.AirFlowActual = 0;
                        DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                    }
                }

                iterationOutput.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput
                {
                    OutdoorHeatExchangersAirFlow = balanceData.OutdoorHeatExchangersAirFlow,
                    OutdoorHeatExchangersPressureDrop = balanceData.OutdoorHeatExchangersPressureDrop,
                    CondenserBankConvergenceFraction = balanceData.ErrorFraction,
                    CondenserBankName = bank.Name,
                    FanAirFlow = balanceData.FanAirFlow,
                    FanRPM = balanceData.FanRPM,
                    FanStaticPressure = balanceData.FanStaticPressure,
                    IsBalanced = balanceData.IsBalanced,
                    HeadPressureSetPoint = saturatedCondensingTemperatureSetpoint ?? 0,
                    HeadPressureValue = headPressure
                });
            }

            return result;
        }

        /// <summary>
        /// Sets each bank's fan, in list order, to deliver the bank's current AirFlowActual at full
        /// design RPM.
        /// </summary>
        internal static void InitializeCondenserFanAirFlow(List<CondenserBank> condenserBanks)
        {
            foreach (var bank in condenserBanks)
            {
                try
                {
                    // An out-of-range air flow is swallowed only for banks whose air flow is not
                    // set by the fan; fan-driven banks rethrow it, and any other exception
                    // propagates.
                    bank.SetFanAirFlowAtFullDesignRPM(bank.AirFlowActual);
                }
                catch (ArgumentOutOfRangeException)
                {
                    //it is ok if the fan has more air than actual
                    //sometimes we allow the fan to assist in initial air flow not set the air flow
                    if (bank.UseCondenserFanForAirFlow)
                        throw;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs only when at least one bank has a fan assembly and also uses it to set air flow.
        /// Each pass recomputes the air flow of every unbalanced fan-driven bank from the fan
        /// curve, redistributes the air, reinitializes the fans and reruns coil performance. Passes
        /// repeat until one of them changes nothing.
        /// </summary>
        internal static void BalanceCondenserBankAirFlowsWithFans(List<CondenserBank> condenserBanks, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            Calculation.Psychrometric.PsychrometricPoint outdoorHeatExhangerEnteringAir)
        {
            if (condenserBanks.Any(b => b.FanAssembly != null && b.UseCondenserFanForAirFlow))
            {

                var isBalanced = true;

                // Coil pressure drops must be current before the first balance check, so all
                // outdoor coils are first calculated at full cooling load.
                outdoorHeatExchangers.ForEach(h => h.CalculatePerformance(UnitOperationMode.CoolingFullLoad));

                var iteration = new RefrigerationPackageAirToAirIterationOutput();
                do
                {
                    isBalanced = true;

                    var change = false;

                    foreach (var bank in condenserBanks)
                    {
                        var balanceData = IsCondenserBankAirFlowBalanced(bank, outdoorHeatExchangers);

                        if (bank.UseCondenserFanForAirFlow && !balanceData.IsBalanced)
                        {
                            change = true;
                            // Per-fan operating point: the coil air flow divided by the fan
                            // quantity is paired with the coil pressure drop and passed with the
                            // origin and the single-fan performance data. The resulting air flow
                            // is scaled back up by the quantity. Example: 20000 across 4 fans
                            // gives 5000 per fan.
                            var operationalFanPoint = FanManager.ApproximateIntersectionOfCurve
                                (0, 0, balanceData.OutdoorHeatExchangersAirFlow / bank.FanAssembly.Fan.Quantity, balanceData.OutdoorHeatExchangersPressureDrop,
                                bank.FanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan);
                            bank.AirFlowActual = operationalFanPoint.Airflow * bank.FanAssembly.Fan.Quantity;
                            DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                            // Reinitializes the fans of all banks, so an out-of-range error from
                            // any fan-driven bank stops the balancing.
                            InitializeCondenserFanAirFlow(condenserBanks);
                        }

                        iteration.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput
                        {
                            OutdoorHeatExchangersAirFlow = balanceData.OutdoorHeatExchangersAirFlow,
                            OutdoorHeatExchangersPressureDrop = balanceData.OutdoorHeatExchangersPressureDrop,
                            CondenserBankConvergenceFraction = balanceData.ErrorFraction,
                            CondenserBankName = bank.Name,
                            FanAirFlow = balanceData.FanAirFlow,
                            FanRPM = balanceData.FanRPM,
                            FanStaticPressure = balanceData.FanStaticPressure,
                            IsBalanced = balanceData.IsBalanced
                        });
                    }

                    // A changed air flow forces another pass, after coil performance is recomputed
                    // with the new air flows.
                    if (change)
                    {
                        isBalanced = false;
                        outdoorHeatExchangers.ForEach(hx => hx.CalculatePerformance(UnitOperationMode.CoolingFullLoad));
                    }

                } while (isBalanced == false);
            }
        }

        /// <summary>
        /// Derates heating capacity by outdoor dry bulb with piecewise linear factors: 0.92 below
        /// 10, 0.92 to 0.91 from 10 to 17, 0.91 to 0.88 from 17 to 30, 0.88 to 0.85 from 30 up to
        /// 40, and 1 at 40 and above. Example: oaDB 35 gives 0.88 - 0.5 * 0.03 = 0.865, so a
        /// capacity of 100000 returns 86500.
        /// </summary>
        internal static double Sysbal_CalcIntegratedHeatCap(double capacity, double oaDB)
        {
            double factor;

            // A NaN dry bulb fails every comparison and reaches the exception.
            if (oaDB >= 40) { factor = 1; }
            else if (oaDB >= 30 && oaDB < 40) { factor = 0.88 - (30 - oaDB) / -10 * (0.88 - 0.85); }
            else if (oaDB >= 17 && oaDB < 30) { factor = 0.91 - (17 - oaDB) / -13 * (0.91 - 0.88); }
            else if (oaDB >= 10 && oaDB < 17) { factor = 0.92 - (10 - oaDB) / -7 * (0.92 - 0.91); }
            else if (oaDB < 10) { factor = 0.92; }
            else { throw new NotImplementedException(); }

            return capacity * factor;
        }

        /// <summary>
        /// Applies the same factor to the air temperature rise and returns the derated capacity
        /// together with the adjusted leaving dry bulb and wet bulb. Example: maDB 70, laDB 100 and
        /// oaDB 5 give factor 0.92 and laDBAdjusted 70 + 30 * 0.92 = 97.6.
        /// </summary>
        internal static double Sysbal_CalcIntegratedHeatCap(double capacity, double oaDB, double maDB, double maWB, double laDB, double laWB, int altitude, out double laDBAdjusted, out double laWBadjusted)
        {
            var heatCap = Sysbal_CalcIntegratedHeatCap(capacity, oaDB);
            var temp = (laDB - maDB) * heatCap / capacity;
            laDBAdjusted = maDB + temp;
            // The humidity ratio is taken from the mixed air and held, so the heating is treated
            // as sensible only; the wet bulb is then recomputed at the adjusted dry bulb.
            var psychPoint = new Calculation.Psychrometric.PsychrometricPoint(PsychrometricInputOption.PressureDryBulbWetBulbElevationPressureDrop, maDB, maWB, altitude);
            var humRatio = psychPoint.HumidityRatio;
            psychPoint.UpdateConditions(PsychrometricInputOption.PressureDryBulbHumidityRatioElevationPressureDrop, laDBAdjusted, humRatio, altitude);
            laWBadjusted = psychPoint.WetBulb;

            return heatCap;
        }
        #endregion

        #region Private Shared Methods
        /// <summary>
        /// Prepares a reheat-mode balance. Indoor circuits are reset to off with a refrigerant
        /// point, initial compressor guesses are built, air is spread over the indoor and outdoor
        /// coils, and the balance engine's iteration outputs are returned.
        /// </summary>
        internal static List<RefrigerationBalanceIterationOutput> CalculateReheatWithSystemBalance(UnitOperationMode operatingMode, RefrigerationPackageAirToAir package, BalanceEngineType balanceEngineType, Calculation.Psychrometric.AirStreamPoint indoorHeatExchangerEnteringAir, Calculation.Psychrometric.AirStreamPoint outdoorHeatExchangerEnteringAir, double suctionLineLoss, double dischargeLineLoss)
        {
            // The refrigerant is taken from the first compressor, so an empty compressor list
            // throws here.
            FluidType fluidType = package.Compressors.First().Refrigerant;
            FluidStreamPoint refrigerantPoint = new FluidStreamPoint(FluidStreamFlowInputOption.Mass_Flow, 0, fluidType, 0, FluidPointInputOption.SuperHeat, 50, 0);

            package.IndoorHeatExchangerList.ForEach(h => h.RefrigerationCircuits.ForEach(y =>
            {
                y.IsSystemOn = false;
                // Each circuit receives its own CopyOf result rather than the shared
                // refrigerantPoint instance.
                y.RefrigerantEnteringConnection.RefrigerationStreamPoint = refrigerantPoint.CopyOf();
            }));

            double indoorMaxDischargeTemperature;
            double initialEvaporatingTemperatureGuess;
            double? maxEvaporatorTemperature;
            double? minEvaporatorTemperature;
            double minCondensingTemperature;
            GetInitialCompressorValuesA2A(operatingMode, indoorHeatExchangerEnteringAir, outdoorHeatExchangerEnteringAir, false,
                out indoorMaxDischargeTemperature, out initialEvaporatingTemperatureGuess, out maxEvaporatorTemperature, out minEvaporatorTemperature, out minCondensingTemperature);

            // Hot gas reheat passes 0.3 instead of 3 as the first of the two trailing arguments.
            var circuitIterationInformation = InitializeFirstGuess(initialEvaporatingTemperatureGuess, indoorMaxDischargeTemperature, suctionLineLoss, dischargeLineLoss, maxEvaporatorTemperature, minEvaporatorTemperature,
                package.Compressors, minCondensingTemperature, operatingMode == UnitOperationMode.HotGasReheat ? 0.3 : 3, operatingMode == UnitOperationMode.HotGasReheat ? 1 : 1);

            DistributeAirFlow(package.IndoorHeatExchangerList, indoorHeatExchangerEnteringAir);
            DistributeAirFlow(package.OutdoorHeatExchangerList, outdoorHeatExchangerEnteringAir);
            return BalanceRefrigerationSystems(balanceEngineType, operatingMode, package.OutdoorHeatExchangerList, package.IndoorHeatExchangerList,
                    package.Compressors, circuitIterationInformation, null);
        }

        /// <summary>
        /// Does nothing when the reheat list is null or empty, because a null list makes the lifted
        /// comparison false. The dedicated reheat modes pass through without change, the two
        /// cooling modes compute reheat coil performance and the air leaving reheat, and any other
        /// mode throws.
        /// </summary>
        public static void CalculatedReheatPerformance(UnitOperationMode operatingMode, IRefrigerationPackageAirToSomething package)
        {
            if (package.ReheatHeatExchangerList?.Count() > 0)
            {
                switch (operatingMode)
                {
                    case UnitOperationMode.HotGasReheat:
                    case UnitOperationMode.HotWaterReheat:
                    case UnitOperationMode.SteamReheat:
                    case UnitOperationMode.GasReheat:
                    case UnitOperationMode.ElectricReheat:
                        break;
                    // The air leaving reheat takes the indoor coil's leaving dry bulb and wet
                    // bulb, and both streams lose the first reheat coil's air-side pressure drop.
                    // The indoor stream is reduced only after the reheat stream is set from it, so
                    // the reheat stream does not lose the drop twice.
                    case UnitOperationMode.CoolingFullLoad:
                        CalculateReheatHeatExchangerPerformance(package.ReheatHeatExchangerList, package.AirStreamLeavingIndoorHeatExchanger, package.IsModulatingHotGasReheat,
                            package.TargetReheatLeavingDryBulb, GetReheatMaxCapacity(package.Compressors, package.ReheatHeatExchangerList), operatingMode);
                        package.AirStreamLeavingReheatHeatExchanger = new Calculation.Psychrometric.AirStreamPoint();
                        package.AirStreamLeavingReheatHeatExchanger.UpdateConditions(PsychrometricInputOption.PressureDryBulbWetBulb,
                            package.AirStreamLeavingIndoorHeatExchanger.DryBulb, package.AirStreamLeavingIndoorHeatExchanger.WetBulb, package.AirStreamLeavingIndoorHeatExchanger.Altitude);
                        package.AirStreamLeavingReheatHeatExchanger.RelativePressure = package.AirStreamLeavingIndoorHeatExchanger.RelativePressure - package.ReheatHeatExchangerList.FirstOrDefault().PressureDropAirSide_inwg;
                        package.AirStreamLeavingIndoorHeatExchanger.RelativePressure -= package.ReheatHeatExchangerList.FirstOrDefault().PressureDropAirSide_inwg;
                        break;
                    // Starts from a new point and mixes each reheat coil's leaving air into it one
                    // coil at a time, then totals the coil capacities. The pressure handling
                    // matches the cooling case.
                    case UnitOperationMode.DirectExpansionCompressorLoop:
                        CalculateReheatHeatExchangerPerformance(package.ReheatHeatExchangerList, package.AirStreamLeavingIndoorHeatExchanger, package.IsModulatingHotGasReheat,
                            package.TargetReheatLeavingDryBulb, GetReheatMaxCapacity(package.Compressors, package.ReheatHeatExchangerList), operatingMode);
                        package.AirStreamLeavingReheatHeatExchanger = new Calculation.Psychrometric.AirStreamPoint();
                        package.AirStreamLeavingReheatHeatExchanger.UpdateConditions(PsychrometricInputOption.PressureDryBulbWetBulb,
                            package.AirStreamLeavingReheatHeatExchanger.DryBulb, package.AirStreamLeavingReheatHeatExchanger.WetBulb, package.AirStreamLeavingIndoorHeatExchanger.Altitude);
                        package.ReheatHeatExchangerList.ForEach(x => package.AirStreamLeavingReheatHeatExchanger = Calculation.Psychrometric.AirStreamPoint.MixTwoAirStreamPoints(x.AirStreamLeaving,
                            package.AirStreamLeavingReheatHeatExchanger));
                        package.AirStreamLeavingReheatHeatExchanger.RelativePressure = package.AirStreamLeavingIndoorHeatExchanger.RelativePressure - package.ReheatHeatExchangerList.FirstOrDefault().PressureDropAirSide_inwg;
                        package.CapacityTotalReheatHeatExchanger_btuHR = package.ReheatHeatExchangerList.Sum(x => x.CapacityTotal_btuHR);
                        package.AirStreamLeavingIndoorHeatExchanger.RelativePressure -= package.ReheatHeatExchangerList.FirstOrDefault().PressureDropAirSide_inwg;
                        break;
                    default:
                        throw new NotImplementedException($"Operating mode not defined in {nameof(CalculatedReheatPerformance)} for {operatingMode}.");
                }
            }
        }

        /// <summary>
        /// Finds the reheat capacity target, then splits the entering air mass flow and the target
        /// capacity across the coils by face area and runs each coil.
        /// </summary>
        private static void CalculateReheatHeatExchangerPerformance(List<IHeatExchangerDxReheat> heatExchangers, Calculation.Psychrometric.AirStreamPoint enteringAirReheatHeatExchanger, bool isModulatingReheat, double targetDryBulb,
            double maxReheatCapacity, UnitOperationMode operatingMode)
        {
            Calculation.Psychrometric.AirStreamPoint targetAir = enteringAirReheatHeatExchanger.CopyOf();
            // If the target is not above the entering dry bulb, targetAir stays equal to the
            // entering air, so modulating reheat needs zero capacity.
            if (targetDryBulb > enteringAirReheatHeatExchanger.DryBulb)
            {
                // Heats at constant humidity ratio up to the target dry bulb.
                targetAir.UpdateConditions(PsychrometricInputOption.PressureDryBulbHumidityRatioElevationPressureDrop, targetDryBulb, enteringAirReheatHeatExchanger.HumidityRatio,
                    enteringAirReheatHeatExchanger.Altitude);
            }

            double targetTotalCapacity = 0;
            if (isModulatingReheat)
            {
                // Mass flow times enthalpy rise, capped at maxReheatCapacity; non-modulating
                // reheat always targets the maximum.
                double neededReheatCapacity = targetAir.MassFlowRate * (targetAir.Enthalpy - enteringAirReheatHeatExchanger.Enthalpy);
                if (neededReheatCapacity > maxReheatCapacity)
                {
                    targetTotalCapacity = maxReheatCapacity;
                }
                else
                {
                    targetTotalCapacity = neededReheatCapacity;
                }
            }
            else
            {
                targetTotalCapacity = maxReheatCapacity;
            }

            var totalFaceArea = heatExchangers.Sum(hxc => hxc.FaceAreaCoil_ft2);
            foreach (var heatExchanger in heatExchangers)
            {
                // Face-area share. Example: coils of 6 and 4 ft² with a target of 10000 get 0.6
                // and 0.4, so 6000 and 4000, and the same split of mass flow.
                var massFlowFraction = heatExchanger.FaceAreaCoil_ft2 / totalFaceArea;
                heatExchanger.AirStreamEntering = enteringAirReheatHeatExchanger.CopyOf();
                // Each coil's entering stream is built from CopyOf of the shared entering air
                // before its mass flow is scaled by the coil's share.
                heatExchanger.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.Mass_Flow, heatExchanger.AirStreamEntering.MassFlowRate * massFlowFraction);
                heatExchanger.TargetCapacity = targetTotalCapacity * massFlowFraction;
                heatExchanger.CalculatePerformance(operatingMode);
            }
        }

        #endregion
    }
}
