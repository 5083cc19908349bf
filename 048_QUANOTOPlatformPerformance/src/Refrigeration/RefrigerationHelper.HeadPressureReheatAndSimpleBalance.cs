/*
 * Runs the iterative balances of a packaged refrigeration model. These cover head-pressure control
 * of air-cooled condenser banks, matching condenser fan airflow to coil pressure drop, a derate of
 * heating capacity by outdoor dry bulb, hot gas reheat coil loading, compressor staging tables,
 * and fixed-gain loops on saturation temperatures. CheckHeadPressure moves each bank's
 * AirFlowActual toward the SCT setpoint through the bank's SolverManager and returns true when any
 * bank was changed in that pass. Airflow changes reach the coils only through
 * DistributeCondenserBankAirFlowToOutdoorCoils, so each change is followed by that call. The two
 * EcatSimple balances share one loop: reset the guesses, run performance, measure convergence,
 * then stop, throw, or nudge SCT (and SET).
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Performance.HeatExchanger;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using DevPerformanceDll = QUANOTO.Platform.Performance.DevPerformanceDll;
using DevCalculationHelper = QUANOTO.Platform.Calculation.DevCalculationHelper;
using FanAssembly = QUANOTO.Platform.Entity.FanAssembly;
using FanAssemblyType = QUANOTO.Platform.Entity.FanAssemblyType;
using Airflow = QUANOTO.Platform.Calculation.Airflow;
using Fan = QUANOTO.Platform.Calculation.Fan;
using Serilog;
using QUANOTO.Platform.Domain.Interface;
using SequenceFunction = QUANOTO.Platform.Domain.SequenceFunction;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelper
    {
        #region HeadPressure

        /// <summary>
        /// For air cooled condensers
        ///     VFD type system
        ///     fan-cycle
        /// </summary>
        internal static bool CheckHeadPressure(List<CondenserBank> condenserBanks
            , IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers
            , PsychrometricPoint outdoorHeatExhangerEnteringAir
            , RefrigerationPackageWaterToAirIterationOutput iterationOutput
            , double? saturatedCondensingTemperatureSetpoint)
        {
            // Turns true only when some bank's airflow was moved by the solver in this pass. Banks
            // turned off, or pushed to full airflow while still above the setpoint, leave it
            // false.
            bool result = false;

            // Banks are handled in list order. Each one redistributes airflow to all coils, so a
            // later bank is checked against coils already updated for earlier banks.
            foreach (var condenserBank in condenserBanks)
            {
                // The balance snapshot is taken before any adjustment below, so the output record
                // for this pass shows the state the bank entered with, not its new airflow.
                var volumeFlow = IsCondenserBankAirFlowBalanced(condenserBank, outdoorHeatExchangers);

                // initialize values to be calculated
                double actualSCT = 0;

                // With no setpoint, no head pressure control is done and actualSCT stays 0 in the
                // output record.
                if (saturatedCondensingTemperatureSetpoint != null)
                {
                    // Check the actual SCT
                    // If the condenser is off, then don't worry about our balance
                    var actualCondensers = outdoorHeatExchangers.Where(x => condenserBank.HeatExchangerNameList.Contains(x.Name));

                    bool boolExchangersOn = false;
                    // Ends true if at least one circuit on any of this bank's exchangers is on.
                    // The OR with the previous value keeps an earlier true from being lost.
                    actualCondensers.ForEach(x => boolExchangersOn = x.RefrigerationCircuits.Any(y => y.IsSystemOn) || boolExchangersOn);
                    if (boolExchangersOn)
                    {
                        // Only circuits that are on count. The lowest entering saturation
                        // temperature among them is used as the bank's SCT.
                        var circuits = actualCondensers.SelectMany(h => h.RefrigerationCircuits.Where(c => c.IsSystemOn));
                        if (circuits.Any())
                        {
                            actualSCT = circuits.Min(c => c.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature);
                        }
                        else
                        {
                            actualSCT = double.MinValue;
                        }

                        /*
                         * Baseline solution, fan speed changes until headpressure satisfies condition
                         * If this is not balanced appropriately, then time for some refinements
                        * */

                        // added a check to make sure where it reaches the set point within 0.5'F of required SCT.  This is generally the outcome
                        // from running the algorithm, but there's a chance it will meander around
                        var isAtSetpoint = Math.Abs(actualSCT - saturatedCondensingTemperatureSetpoint.Value) < 0.5;
                        // Adjusts in two cases: control is on but SCT is 0.5 or more away from the
                        // setpoint, or control is off and SCT has dropped below the setpoint. For
                        // example, with setpoint 90, a bank under control at 89.7 is left alone. A
                        // bank not under control at 85 is brought under control.
                        if ((condenserBank.IsHeadPressureOn && !isAtSetpoint) || (!condenserBank.IsHeadPressureOn && actualSCT < saturatedCondensingTemperatureSetpoint))
                        {
                            if (circuits.Any())
                            {
                                condenserBank.IsHeadPressureOn = true;
                                // Exact equality works here because the clamp below sets
                                // AirFlowActual to AirFlowInitialValue itself. If SCT is still
                                // above the setpoint at that full airflow, more air cannot help,
                                // so control is released.
                                if (actualSCT > saturatedCondensingTemperatureSetpoint && condenserBank.AirFlowActual == condenserBank.AirFlowInitialValue)
                                {
                                    // saturated condensing temp is above the setpoint at full airflow,
                                    // bring the condenser off head pressure control
                                    condenserBank.IsHeadPressureOn = false;
                                }
                                else
                                {
                                    result = true;
                                    // Each point pairs airflow with the SCT error (actual minus
                                    // setpoint). The secant solver searches for the airflow where
                                    // the error is zero.
                                    condenserBank.SolverManager.AddDataPoint(condenserBank.AirFlowActual, actualSCT - saturatedCondensingTemperatureSetpoint.Value);

                                    // With one point there is no slope yet, so a second point is
                                    // made by cutting airflow 20%, for example from 10000 to 8000.
                                    if (condenserBank.SolverManager.DataPoints.Count < 2)
                                    {
                                        // we can't calculate a slope with all of them the same
                                        condenserBank.AirFlowActual *= 0.8;
                                    }
                                    else
                                    {
                                        // The second argument is passed as 0, the target error.
                                        var nextGuess = condenserBank.SolverManager.GetNextGuess(SolverMethod.SecantLinearTrendBased, 0);

                                        // The step size is measured relative to the current
                                        // airflow. For example, a guess of 9000 from 8000 gives
                                        // 0.125 and is taken as it stands.
                                        var differenceInJump = Math.Abs(nextGuess - condenserBank.AirFlowActual) / condenserBank.AirFlowActual;

                                        // Large jumps are capped at 20% in the direction set by
                                        // the error sign. With SCT 85 below setpoint 90 and
                                        // airflow 8000, the sign is -1 and airflow drops to 6400.
                                        // An SCT above the setpoint raises airflow by 20%.
                                        if (Math.Abs(differenceInJump) > 0.2)
                                        {
                                            // give the condenser a 20% adjustment in the right direction
                                            var multiplier = Math.Sign(actualSCT - saturatedCondensingTemperatureSetpoint.Value) * 0.2;
                                            condenserBank.AirFlowActual *= (1 + multiplier);
                                        }
                                        else if (Math.Abs(differenceInJump) < 0.01)
                                        {
                                            // force a recalculation and it will, hopefully, use the linear solution first
                                            nextGuess = condenserBank.SolverManager.GetNextGuess(SolverMethod.SecantLinearTrendBased, 0);

                                            // Only nextGuess is applied below; this recomputed
                                            // ratio is not read again.
                                            differenceInJump = Math.Abs(nextGuess - condenserBank.AirFlowActual) / condenserBank.AirFlowActual;

                                            // update the air flow to the next guess
                                            condenserBank.AirFlowActual = nextGuess;
                                        }
                                        else
                                        {
                                            // update the air flow to the next guess
                                            condenserBank.AirFlowActual = nextGuess;
                                        }
                                    }

                                    // The bank never runs above its initial airflow, which is the
                                    // full-airflow limit tested earlier.
                                    if (condenserBank.AirFlowActual > condenserBank.AirFlowInitialValue)
                                    {
                                        condenserBank.AirFlowActual = condenserBank.AirFlowInitialValue;
                                    }
                                }

                                // Spreads the new bank airflows over every outdoor coil, so the
                                // next performance run uses them.
                                DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                            }
                        }
                    }
                    else
                    {
                        // No circuit on this bank is running, so its airflow goes to zero and the
                        // coils are updated to match.
                        condenserBank.AirFlowActual = 0;
                        DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                    }
                }

                // One record is written per bank per call, whether or not the bank was adjusted.
                // Without a setpoint, HeadPressureSetPoint is written as 0.
                iterationOutput.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput()
                {
                    OutdoorHeatExchangersAirFlow = volumeFlow.OutdoorHeatExchangersAirFlow,
                    OutdoorHeatExchangersPressureDrop = volumeFlow.OutdoorHeatExchangersPressureDrop,
                    CondenserBankConvergenceFraction = volumeFlow.ErrorFraction,
                    CondenserBankName = condenserBank.Name,
                    FanAirFlow = volumeFlow.FanAirFlow,
                    FanRPM = volumeFlow.FanRPM,
                    FanStaticPressure = volumeFlow.FanStaticPressure,
                    IsBalanced = volumeFlow.IsBalanced,
                    HeadPressureSetPoint = saturatedCondensingTemperatureSetpoint ?? 0,
                    HeadPressureValue = actualSCT
                });
            }

            return result;
        }

        /// <summary>
        /// This method initializes the fans at 100% capacity with one simple adjustment. First it makes sure that the required airflow in CFM is not larger than the fan can
        /// handle at 100% speed.
        ///
        /// If we need more airflow than the fans can handle, then we need to change the coil face velocity.
        /// </summary>
        /// <param name="condenserBanks"></param>
        internal static void InitializeCondenserFanAirFlow(List<CondenserBank> condenserBanks)
        {
            // Sets each bank's fan to carry its current AirFlowActual at full design speed.
            foreach (var condenserBank in condenserBanks)
            {
                try
                {
                    // When the fan cannot deliver this airflow, an ArgumentOutOfRangeException is
                    // rethrown only for banks whose fan sets the airflow. Other banks keep going
                    // with the airflow already set.
                    condenserBank.SetFanAirFlowAtFullDesignRPM(condenserBank.AirFlowActual);
                }
                catch (ArgumentOutOfRangeException)
                {
                    if (condenserBank.UseCondenserFanForAirFlow)
                    {
                        throw;
                    }

                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// VFD type system
        /// Adjust the condenser fans so the flow matches on both circuits. Then into the refrigerant balance.
        /// </summary>
        internal static void BalanceCondenserBankAirFlowsWithFans(List<CondenserBank> condenserBanks
            , IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers
            , PsychrometricPoint outdoorHeatExhangerEnteringAir)
        {
            // Does nothing unless at least one bank has a fan assembly and uses it for airflow.
            // Banks that do not use their fan are never adjusted inside the loop.
            if (condenserBanks.Any(b => b.FanAssembly != null && b.UseCondenserFanForAirFlow))
            {
                // Stays true only after a full pass over the banks in which no bank needed
                // adjusting. The loop has no pass limit, so it ends only when every fan-driven
                // bank reports balanced.
                var closed = true;

                // recalculate performance
                outdoorHeatExchangers.ForEach(h => h.CalculatePerformance(UnitOperationMode.CoolingMechanical_OutdoorAtFullLoadwithCondensers));

                // Records are added to this local object on every pass.
                RefrigerationPackageAirToAirIterationOutput iterationOutput = new RefrigerationPackageAirToAirIterationOutput();

                // iterate though the pulldown
                do
                {
                    // initialize close the fan speed loop
                    closed = true;

                    // check if fan airflow is balanced
                    bool condenserHeadPressureStable = false;

                    // Each bank is checked against coil performance from the last
                    // CalculatePerformance call. Redistribution inside the loop changes coil
                    // airflows for the banks checked after it.
                    foreach (var condenserBank in condenserBanks)
                    {
                        var volumeFlow = IsCondenserBankAirFlowBalanced(condenserBank, outdoorHeatExchangers);

                        if (condenserBank.UseCondenserFanForAirFlow && !volumeFlow.IsBalanced)
                        {
                            // Despite its name, this flag marks that a bank was adjusted, which
                            // forces another pass with recalculated coil performance.
                            condenserHeadPressureStable = true;

                            // Need to find operating point that runs pressures
                            var packageIntersection = FanManager.ApproximateIntersectionOfCurve(0, 0, volumeFlow.OutdoorHeatExchangersAirFlow / condenserBank.FanAssembly.Fan.Quantity, volumeFlow.OutdoorHeatExchangersPressureDrop, condenserBank.FanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan);

                            // Scales the single-fan operating airflow back up by the fan count to
                            // get the bank total.
                            condenserBank.AirFlowActual = packageIntersection.Airflow * condenserBank.FanAssembly.Fan.Quantity;

                            // Pushes the new bank airflow to the coils, then sets the fans to that
                            // airflow at full design speed.
                            DistributeCondenserBankAirFlowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);

                            InitializeCondenserFanAirFlow(condenserBanks);
                        }

                        // A record is added for every bank on every pass, so the output grows with
                        // each pass.
                        iterationOutput.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput()
                        {
                            OutdoorHeatExchangersAirFlow = volumeFlow.OutdoorHeatExchangersAirFlow,
                            OutdoorHeatExchangersPressureDrop = volumeFlow.OutdoorHeatExchangersPressureDrop,
                            CondenserBankConvergenceFraction = volumeFlow.ErrorFraction,
                            CondenserBankName = condenserBank.Name,
                            FanAirFlow = volumeFlow.FanAirFlow,
                            FanRPM = volumeFlow.FanRPM,
                            FanStaticPressure = volumeFlow.FanStaticPressure,
                            IsBalanced = volumeFlow.IsBalanced
                        });
                    }

                    // if the fans are not at the point where they are dealing with the outdoor heat exchangers appropriately
                    // reset the AHU balance point
                    if (condenserHeadPressureStable)
                    {
                        // Coil performance is recalculated at the new airflows before the next
                        // pass checks the balance again.
                        closed = false;
                        outdoorHeatExchangers.ForEach(hx => hx.CalculatePerformance(UnitOperationMode.CoolingMechanical_OutdoorAtFullLoadwithCondensers));
                    }
                } while (closed == false);
            }
        }
        #endregion

        #region Simple Iteration
        /// <summary>
        /// Returns capacity times a factor set by outdoor dry bulb in four bands. At 40 or above
        /// the factor is 1.0, and below 10 it is 0.92.
        /// </summary>
        private static double Sysbal_CalcIntegratedHeatCap(double capacity, double oaDB)
        {
            double factor;
            // Any real oaDB falls in one of the bands below. Only NaN fails every comparison and
            // reaches the exception.
            if ( oaDB >= 40)
	        {
		        factor = 1.0;
	        }
            else if (oaDB >= 30 && oaDB < 40)
            {
                // At 35 the factor is .88 - (-5 / -10) * .03 = .865.
                factor = .88 - (30 - oaDB) / (-10) * (.91 - .88);
            }
            else if (oaDB >= 17 && oaDB < 30)
            {
                // At 23.5 the factor is .91 - (-6.5 / -13) * .03 = .895.
                factor = .91 - (17 - oaDB) / (-13) * (.91 - .88);
            }
            else if (oaDB >= 10 && oaDB < 17)
            {
                // At 13.5 the factor is .92 - (-3.5 / -7) * .01 = .915.
                factor = .92 - (10 - oaDB) / (-7) * (.93 - .92);
            }
            else if (oaDB < 10)
            {
                factor = .92;
            }
            else
            {
                throw new NotImplementedException();
            }
            return capacity * factor;
        }

        /// <summary>
        /// Derates capacity by outdoor dry bulb and scales the coil's temperature rise by the same
        /// ratio. Leaving wet bulb is then found at the mixed-air humidity ratio, treating the
        /// change as purely sensible.
        /// </summary>
        internal static double Sysbal_CalcIntegratedHeatCap(double capacity, double oaDB, double maDB, double maWB, double laDB, double laWB, int altitude, out double laDBAdjusted, out double laWBadjusted)
        {
            var adjustedCapacity = Sysbal_CalcIntegratedHeatCap(capacity, oaDB);
            // Example: capacity 10000, oaDB 35, maDB 70, laDB 100. Adjusted capacity is 8650, so
            // the 30-degree rise becomes 30 * 0.865 = 25.95, and laDBAdjusted is 95.95. A capacity
            // of 0 divides by zero here.
            var adjustedTempDif = (laDB - maDB) * adjustedCapacity / capacity;
            laDBAdjusted = maDB + adjustedTempDif;

            var enteringPsychPoint = new PsychrometricPoint(PsychrometricInputOption.DryBulb_FWetBulb_F, maDB, maWB, altitude);
            // Humidity ratio comes from the mixed-air dry bulb and wet bulb. It is held constant
            // when the point is moved to the adjusted leaving dry bulb.
            var enteringHR = enteringPsychPoint.HumidityRatio;

            enteringPsychPoint.UpdateConditions(PsychrometricInputOption.DryBulb_FHumidityRatio, laDBAdjusted, enteringHR, altitude);

            laWBadjusted = enteringPsychPoint.WetBulb;
            return adjustedCapacity;
        }

        #endregion
        #region Reheat and System Balance

        internal static List<RefrigerationBalanceIterationOutput> CalculateReheatWithSystemBalance(UnitOperationMode operatingMode
            , RefrigerationPackageAirToAir package
            , BalanceEngineType balanceEngineType
            , AirStreamPoint indoorHeatExchangerEnteringAir
            , AirStreamPoint outdoorHeatExchangerEnteringAir
            , double suctionLineLoss
            , double dischargeLineLoss)
        {
            // First throws when the package has no compressors. The refrigerant of the first
            // compressor is used for all indoor circuits.
            var fluidType = package.Compressors.First().Refrigerant;
            // A saturated vapor point at 50 on the temperature option, with zero flow. It seeds
            // each indoor circuit's entering refrigerant state before balancing.
            FluidStreamPoint fsp = new FluidStreamPoint(FluidStreamFlowInputOption.Velocity_FtSec, 0, fluidType, 0, FluidPointInputOption.SaturatedVapor_TemperatureF, 50, 0);
            package.IndoorHeatExchangers.ForEach(h =>
            {
                h.RefrigerationCircuits.ForEach(y =>
                {
                    // All indoor circuits start off, so the balance decides which systems run.
                    y.IsSystemOn = false;
                    y.RefrigerantEnteringConnection.RefrigerationStreamPoint = fsp.CopyOf();
                });
            });

            // Supplies starting SCT, SET, superheat, subcooling and discharge temperature from the
            // entering air conditions. These feed the first-guess balance points.
            GetInitialCompressorValuesA2A(operatingMode, indoorHeatExchangerEnteringAir, outdoorHeatExchangerEnteringAir, false, out double SCT_F, out double SET_F, out double? evaporatorSuperheat, out double? condenserSubcooling, out double dischargeTemp);

            var balancePoints = InitializeFirstGuess(SET_F, SCT_F, suctionLineLoss, dischargeLineLoss, evaporatorSuperheat, condenserSubcooling, package.Compressors, dischargeTemp, 1, 1, 500, -500);

            // Air is distributed to both coil sets before balancing, so the first performance run
            // has entering airflows.
            DistributeAirFlow(package.IndoorHeatExchangers, indoorHeatExchangerEnteringAir);
            DistributeAirFlow(package.OutdoorHeatExchangers, outdoorHeatExchangerEnteringAir);

            return BalanceRefrigerationSystems(balanceEngineType, operatingMode, package.OutdoorHeatExchangers, package.IndoorHeatExchangers, package.Compressors, balancePoints);
        }

        #endregion

        #region Reheat

        public static void CalculatedReheatPerformance(UnitOperationMode operatingMode, IRefrigerationPackageAirToSomething package)
        {
            // Skipped when the package has no reheat exchangers or the list is null, because null
            // compares as not greater than 0.
            if (package.ReheatHeatExchangers?.Count() > 0)
            {
                switch (operatingMode)
                {
                    // These modes do no reheat calculation, and the package's reheat air point is
                    // left as it was.
                    case UnitOperationMode.CoolingMechanical_OutdoorWith2Condensers:
                    case UnitOperationMode.HeatingMechanical:
                    case UnitOperationMode.HeatPump:
                    case UnitOperationMode.DXHeatingandReheat:
                    case UnitOperationMode.IdleForMotorHeat:
                        // Nothing to calc
                        break;
                    case UnitOperationMode.CoolingMechanical_OutdoorAtFullLoadwithCondensers:
                        // The reheat coil is fed the indoor coil leaving air. Its capacity limit
                        // comes from the compressors and reheat exchangers together.
                        CalculateReheatHeatExchangerPerformance(package.ReheatHeatExchangers, package.AirStreamLeavingIndoorHeatExchanger, package.IsModulatingHotGasReheat, package.TargetReheatLeavingDryBulb_F, GetReheatMaxCapacity(package.Compressors, package.ReheatHeatExchangers), operatingMode);
                        package.AirStreamLeavingReheatHeatExchanger = new AirStreamPoint();
                        //This point is the same as the IndoorHeatExchangerLeaving with regards to air mass rate and humidity ratio
                        package.AirStreamLeavingReheatHeatExchanger.UpdateConditions(PsychrometricInputOption.DryBulb_FGrains_EnthalpyPound, package.AirStreamLeavingIndoorHeatExchanger.DryBulb, package.AirStreamLeavingIndoorHeatExchanger.Grains, package.AirStreamLeavingIndoorHeatExchanger.Altitude);
                        //Account for pressure drop across reheat heat exchanger.
                        package.AirStreamLeavingReheatHeatExchanger.RelativePressure = package.AirStreamLeavingIndoorHeatExchanger.RelativePressure - package.ReheatHeatExchangers.FirstOrDefault().PressureDropAirSide_inwg;
                        package.AirStreamLeavingIndoorHeatExchanger.RelativePressure -= package.ReheatHeatExchangers.FirstOrDefault().PressureDropAirSide_inwg;
                        // End
                        break;
                    case UnitOperationMode.PartialCoolingAndReheat:
                        // Same reheat coil calculation as full-load cooling. Here the leaving
                        // point is then built by mixing the exchangers' leaving air.
                        CalculateReheatHeatExchangerPerformance(package.ReheatHeatExchangers, package.AirStreamLeavingIndoorHeatExchanger, package.IsModulatingHotGasReheat, package.TargetReheatLeavingDryBulb_F, GetReheatMaxCapacity(package.Compressors, package.ReheatHeatExchangers), operatingMode);
                        package.AirStreamLeavingReheatHeatExchanger = new AirStreamPoint();
                        package.AirStreamLeavingReheatHeatExchanger.UpdateConditions(PsychrometricInputOption.DryBulb_FGrains_EnthalpyPound, package.AirStreamLeavingReheatHeatExchanger.DryBulb, package.AirStreamLeavingReheatHeatExchanger.Grains, package.AirStreamLeavingIndoorHeatExchanger.Altitude);
                        //Comine each reheat heat exchanger leaving with the right total mass rates, this is only for when there is more than one reheat heat exchanger which should never happen
                        package.ReheatHeatExchangers.ForEach(x =>
                        {
                            package.AirStreamLeavingReheatHeatExchanger = AirStreamPoint.MixTwoAirStreamPoints(x.AirStreamLeaving, package.AirStreamLeavingReheatHeatExchanger);
                        });
                        //Account for pressure drop across reheat heat exchanger.
                        package.AirStreamLeavingReheatHeatExchanger.RelativePressure = package.AirStreamLeavingIndoorHeatExchanger.RelativePressure - package.ReheatHeatExchangers.FirstOrDefault().PressureDropAirSide_inwg;
                        package.CapacityTotalReheatHeatExchanger_btuHOUR = package.ReheatHeatExchangers.Sum(x => x.CapacityTotal_btuHR);
                        package.AirStreamLeavingIndoorHeatExchanger.RelativePressure -= package.ReheatHeatExchangers.FirstOrDefault().PressureDropAirSide_inwg;
                        // End
                        break;
                    default:
                        // Any mode not listed stops the calculation here, so adding a new
                        // operating mode requires a case in this switch.
                        throw new NotImplementedException($"Operating mode not defined in CalculatedReheatPerformance for {operatingMode}.");
                }
            }
        }

        private static void CalculateReheatHeatExchangerPerformance(List<IHeatExchangerDxReheat> heatExchangers, AirStreamPoint enteringAirReheatHeatExchanger, bool isModulatingReheat, double targetDryBulb, double maxReheatCapacity, UnitOperationMode operatingMode)
        {
            // Set up leaving air temperature
            var leavingAirReheatHeatExchanger = enteringAirReheatHeatExchanger.CopyOf();

            // The leaving point moves to the target only if the target is warmer. Otherwise
            // leaving equals entering, and a modulating coil then gets zero required capacity.
            if (targetDryBulb > enteringAirReheatHeatExchanger.DryBulb)
            {
                // Grains are held constant, so the reheat is treated as purely sensible heating.
                leavingAirReheatHeatExchanger.UpdateConditions(PsychrometricInputOption.DryBulb_FGrains_EnthalpyPound, targetDryBulb, enteringAirReheatHeatExchanger.Grains, enteringAirReheatHeatExchanger.Altitude);
            }

            double requiredCapacity = 0;
            //is True when Modulating Reheat is selected
            if (isModulatingReheat)
            {
                //Calculate Capacity and enthalpy
                double q = leavingAirReheatHeatExchanger.MassFlowRate * (leavingAirReheatHeatExchanger.Enthalpy - enteringAirReheatHeatExchanger.Enthalpy);
                // Modulating reheat asks for the capacity needed to reach the target dry bulb,
                // capped at the maximum. For example, q of 30000 against a maximum of 25000 gives
                // 25000.
                if (q > maxReheatCapacity)
                {
                    requiredCapacity = maxReheatCapacity;
                }
                else
                {
                    requiredCapacity = q;
                }
            }
            else
            {
                // Non-modulating reheat always asks for full capacity, whatever the target.
                requiredCapacity = maxReheatCapacity;
            }

            //Modulating and Hot Gas Reheat need ALL of their heat exchangers set up before moving on to calculations.
            double faceAreaCoilTotal = heatExchangers.Sum(hxc => hxc.FaceAreaCoil_ft2);

            //Start reheat circuit calculations
            foreach (var reheatHxc in heatExchangers)
            {
                // Each coil's share is its face area over the total. With 6 and 4 ft² and 20000
                // required, the coils get 60% and 40% of the mass flow and targets of 12000 and
                // 8000.
                double calculatedFaceArea = reheatHxc.FaceAreaCoil_ft2 / faceAreaCoilTotal;
                reheatHxc.AirStreamEntering = enteringAirReheatHeatExchanger.CopyOf();
                // The entering mass flow is scaled on the coil's own copy, so the shared entering
                // point keeps its full mass flow for the coils after it.
                reheatHxc.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.MassFlowRate, reheatHxc.AirStreamEntering.MassFlowRate * calculatedFaceArea);
                reheatHxc.TargetCapacity = requiredCapacity * calculatedFaceArea;
                // Performance runs after the coil's entering air and target capacity are set,
                // because it depends on both.
                reheatHxc.CalculatePerformance(operatingMode);
            }
            // End Reheat circuit calculations
        }

        private static T AdjustBlowThroughEvaporatorTemperatureGuess<T>(QUANOTO.FeatureStrings.FeatureString fsAirHandler, T package) where T : IRefrigerationPackageAirToSomething
        {
            int size;
            // Linear equation for finding required sst guess
            int.TryParse(fsAirHandler.FeatureByName("Size", false), out size);
            // A linear fit on unit size. For example, size 100 gives -5.26316 + 52.368 = 47.105.
            double sst = ((-.0526316) * size) + 52.368;
            //Set the indoor(ecat) heat exchangers to the new sst guess
            package.IndoorHeatExchangers.Where(hxc => hxc is FinAndTubeRefrigerantHeatExchanger_ECatCoil).ToList().ForEach(hxc => (hxc as FinAndTubeRefrigerantHeatExchanger_ECatCoil).BlowThroughEvaporatorTemperature = sst);
            // The same package instance is returned after its exchangers were changed in place.
            return package;
        }

        private static RefrigerationStagingManual StagingInstructionsGet(List<Compressor> compressors, CompressorStaging stagingSequence)
        {
            var stagingManual = new RefrigerationStagingManual();
            var operatingStage = 0;

            // Without a staging sequence, the steps are built from each compressor's maximum stage
            // number.
            if (stagingSequence == null)
            {
                // is there a max stage count
                var maxStageNumber = compressors.Max(c => c.StageNumberMaximum);

                for (int stage = 0; stage < maxStageNumber; stage++)
                {
                    // At level n, every compressor whose maximum stage is at least n adds one step
                    // that stages its system, in SystemID order. A compressor allowing 2 stages is
                    // added once at level 1 and once at level 2.
                    var comps = compressors.Where(comp => comp.StageNumberMaximum >= (stage + 1)).OrderBy(c => c.RefrigerantEnteringConnection.SystemID);
                    foreach (var comp in comps)
                    {
                        operatingStage++;

                        var step = new RefrigerationStagingStep()
                        {
                            RefrigerationSystemsToStage = new List<RefrigerationSystemStagingIncrement>(1) { new RefrigerationSystemStagingIncrement(comp.RefrigerantEnteringConnection.SystemID) },
                            StageNumberOperating = operatingStage
                        };

                        stagingManual.Add(step);
                        stagingManual.StageNumberMaximum = operatingStage;
                    }
                }

                // The first step is dropped and the rest are renumbered down by one. For example,
                // A(1), B(2), A(3) becomes B(1), A(2), with a maximum stage of 2.
                stagingManual.RemoveAt(0);
                stagingManual.ForEach(c => c.StageNumberOperating -= 1);
                stagingManual.StageNumberMaximum -= 1;
            }
            else
            {
                // We have a staging sequence to deal with
                var stageStrings = stagingSequence.StagingOrder.Split('|').ToList();
                // Stage groups are separated by '|' and are used last group first. For example,
                // "a,b|c" gives stage 1 = [c] and stage 2 = [a, b]. Here no step is dropped,
                // unlike the branch above.
                stageStrings.Reverse();
                foreach (var staging in stageStrings)
                {
                    operatingStage++;
                    RefrigerationStagingStep step = new RefrigerationStagingStep(staging.Split(',').ToList())
                    {
                        StageNumberOperating = operatingStage
                    };
                    stagingManual.Add(step);
                    stagingManual.StageNumberMaximum = operatingStage;
                }
            }

            return stagingManual;
        }

        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystemsEcatSimple(UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            // debugging
            int result = 0;
            var balanceIterations = new List<RefrigerationBalanceIterationOutput>();

            // Each balance starts from the first guesses, so earlier runs do not carry over.
            ResetToFirstGuess(balancePoints);
            // Balance the system by matching the correct condensing temperature and superheat with the evaporating temperature
            // there will not be a suctionline or liquidline loss in this approach
            while (true)
            {
                // Each pass runs compressors and both coil sets at the current SCT and SET, then
                // measures how far the capacities are from matching.
                SystemPerformanceRun(balancePoints, operatingMode, condensers, evaporators, compressors);

                CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, balancePoints);

                // Iteration data is kept on every pass and attached to the exception if the limit
                // is hit.
                balanceIterations.AddRange(DebugData(balancePoints, ++result, condensers, evaporators, compressors));

                if (IsEverythingBalanced(balancePoints))
                {
                    break;
                }

                // The counter is bumped before this test, so the exception comes after the 41st
                // unbalanced pass.
                if (result > 40)
                {
                    var ex = new ExceedsIterationLimitsException(ExceededIterationsMessage) { BalanceIterations = balanceIterations };
                    // The Data entry tags the limit as a refrigeration system balance, which
                    // separates this exception from other iteration-limit failures.
                    ex.Data.Add("IterationLimitType", "RefrigerationSystemBalance");
                    throw ex;
                }

                foreach (RefrigerationCircuitIterationInformation iterationData in balancePoints)
                {
                    switch (operatingMode)
                    {
                        case UnitOperationMode.PartialCoolingAndReheat:
                            // Fixed-gain steps: a convergence fraction of 0.014 moves SCT by 0.014
                            // / 0.07 = 0.2 degrees. SET moves the other way from its fraction.
                            iterationData.SET_F -= iterationData.EvaporatorConvergenceFraction / 0.07d;
                            iterationData.SCT_F += iterationData.CondenserConvergenceFraction / 0.07d;
                            break;
                        case UnitOperationMode.CoolingMechanical_OutdoorWith2Condensers:
                        case UnitOperationMode.HeatPump:
                            // In these modes the evaporator gain is 0.15 instead of 0.07, so a
                            // fraction of 0.03 moves SET by 0.2 degrees.
                            iterationData.SET_F -= iterationData.EvaporatorConvergenceFraction / 0.15d;
                            iterationData.SCT_F += iterationData.CondenserConvergenceFraction / 0.07d;
                            break;
                        default:
                            throw new NotImplementedException();
                    }

                    // Passed as true to both the superheat and subcooling updates below.
                    bool fixedSuction = true;

                    // Superheat and subcooling for the next pass come from the current coil
                    // results for this system.
                    iterationData.EvaporatorSuperheat_dF = UpdateSuperheatEvaporatorValue2(evaporators, iterationData.SystemID, iterationData.EvaporatorSuperheat_dF.Value, fixedSuction);

                    iterationData.CondenserSubcooling_dF = UpdateSubcoolCondenserValue2(condensers, iterationData.SystemID, iterationData.CondenserSubcooling_dF.Value, fixedSuction);
                }
            }

            return balanceIterations;
        }

        /// <summary>
        /// Balances the condenser then calculated the evaporator fixed on the condenser balance.
        /// </summary>
        /// <param name="operatingMode"></param>
        /// <param name="condensers"></param>
        /// <param name="compressors"></param>
        /// <param name="balancePoints"></param>
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationEcatSimpleCondenserOnly(UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            // debugging
            int count = 0;
            var balanceIterations = new List<RefrigerationBalanceIterationOutput>();
            // Starts from the first guesses, so the result does not depend on an earlier balance.
            ResetToFirstGuess(balancePoints);

            // Balance the system by matching the correct condensing temperature and superheat with the evaporating temperature
            // there will not be a suctionline or liquidline loss in this approach
            // the balancing point does not exist at the same location for both kinds of balancing methods....
            while (true)
            {
                // Calculate the evaporator and ecfc based on the condenser design
                SystemPerformanceRun(balancePoints, operatingMode, condensers, compressors);

                // recalculate and adjust the superheat on the evaporator coil(s)
                CalculateConvergenceBasedOnCapacities(condensers, compressors, balancePoints);

                // Iteration data is recorded before the balance test, so the list ends with the
                // converged pass.
                balanceIterations.AddRange(DebugData(balancePoints, ++count, condensers, compressors));

                if (IsEverythingBalanced(balancePoints))
                {
                    break;
                }

                // As in the full balance, the exception comes after the 41st unbalanced pass and
                // carries all recorded iterations.
                if (count > 40)
                {
                    var ex = new ExceedsIterationLimitsException(ExceededIterationsMessage) { BalanceIterations = balanceIterations };
                    ex.Data.Add("IterationLimitType", "RefrigerationSystemBalance");
                    throw ex;
                }

                foreach (RefrigerationCircuitIterationInformation iterationData in balancePoints)
                {
                    switch (operatingMode)
                    {
                        case UnitOperationMode.PartialCoolingAndReheat:
                            // SCT moves by the condenser fraction divided by 0.07. For example,
                            // -0.007 lowers SCT by 0.1 degrees.
                            iterationData.SCT_F += iterationData.CondenserConvergenceFraction / 0.07d;
                            break;
                        case UnitOperationMode.CoolingMechanical_OutdoorWith2Condensers:
                        case UnitOperationMode.HeatPump:
                            iterationData.SCT_F += iterationData.CondenserConvergenceFraction / 0.07d;
                            break;
                        default:
                            // Only these three modes have a correction, so any other mode fails on
                            // the first unbalanced pass.
                            throw new NotImplementedException();
                    }
                }
            }

            return balanceIterations;
        }
        #endregion
    }
}
