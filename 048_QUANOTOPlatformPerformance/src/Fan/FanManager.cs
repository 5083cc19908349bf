/*
 * Selects fans and motors for an air-handling unit and performs the fan-curve math behind that
 * selection. ListAvailableFans narrows the feature string to one fan scope.
 * ListAvailableFansPlatformDB then loads fan definitions through PerformanceDAO and sends each one
 * either to LoadFanMotorCombination (fixed speed settings with a paired motor) or to
 * LoadFanAndMotors (band sizes tried in turn, then motors filtered by power and count), and sorts
 * the result by operating efficiency. The other methods work on IFanDataSet curves: interpolating
 * by airflow or static pressure, rescaling by the fan laws with partial-wheel band corrections,
 * iterating for the speed that meets a design point, and fitting parabolic system and stall curves
 * through two points. The only instance state is the two read-only coefficient tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Motor;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance.Fan
{
    // ReSharper disable once InconsistentNaming
    internal class FanManager
    {
        #region Constant definitions
        //These coefficients allow for a polynomial fit of the BHP/CFM for the Width Fraction when less than a full wheel
        public FanManager()
        {
        }

        /// <summary>
        /// Term order matches BandCFMAdjustmentFactor: index 0 is the constant, 1 to 4 multiply
        /// powers 1 to 4 of the wheel width fraction, 5 to 8 multiply powers 1 to 4 of the
        /// reference static pressure, and 9 to 17 multiply the cross products w^i·s^j for i and j
        /// from 1 to 3. Reordering or resizing the array changes every correction factor.
        /// </summary>
        private readonly double[] CFMPercentCoefficients = new[]
                                                               {
                                                                   -0.725770011,
                                                                   5.42774137,
                                                                   -10.0553093,
                                                                   10.8262987,
                                                                   -4.47527388,
                                                                   0.038164375,
                                                                   -0.696830646,
                                                                   0.436800822,
                                                                   -0.005730869,
                                                                   -0.068826065,
                                                                   3.05169501,
                                                                   -1.98723199,
                                                                   -0.505714598,
                                                                   -3.74328236,
                                                                   2.66643192,
                                                                   0.555343016,
                                                                   1.34984056,
                                                                   -1.08933304
                                                               };

        /// <summary>
        /// Same 18-term layout as CFMPercentCoefficients. The zero entries (indices 4, 8, 11 and 14
        /// to 17) drop the fourth powers and most higher cross terms from the BHP fit.
        /// </summary>
        private readonly double[] BHPPercentCoefficients = new[]
                                                               {
                                                                   1.11865702,
                                                                   -2.93291893,
                                                                   6.06255725,
                                                                   -3.2386707,
                                                                   0.0,
                                                                   0.038020081,
                                                                   -0.086135008,
                                                                   -0.021039801,
                                                                   0.0,
                                                                   -0.058821476,
                                                                   0.217860788,
                                                                   0.0,
                                                                   -0.030881281,
                                                                   -0.068994804,
                                                                   0.0,
                                                                   0.0,
                                                                   0.0,
                                                                   0.0
                                                               };

        #endregion

        /// <summary>
        /// Cap applied by DoWeNeedMoreMotors to each group of motors sharing a nominal RPM and
        /// efficiency type.
        /// </summary>
        private const int MaxNumberOfMotorsToReturnPerNominalRpm = 3;

        /// <summary>
        /// Public entry point. For an M2 feature string it builds a single-module string before
        /// delegating; any other feature string is recreated from its full text. Fan sizing is then
        /// done against a standard-air point at the design altitude, not at the design inlet
        /// conditions themselves.
        /// </summary>
        public List<IFanAssemblyForSelection> ListAvailableFans(FeatureString fs, FanScopeEnum fanScope, 
           double designSP, double designCFM, double minimumVavBoxStaticPressure, 
           IPsychrometricPoint designInletAirConditions, UnitOperationMode modeUsedForFanSizing, 
           ModuleID moduleID, PerformanceDAO dao, PerformanceConfiguration pConfig, double minimumBandSize,
                                                         bool hasVFDBypass)
        {
                FeatureString fstring;

                if (fs is FeatureStringM2 fs2)
                {
                    // Keeps the mainframe prefix up to and including the first ':'; when there is
                    // no ':', IndexOf gives -1 and the prefix is empty.
                    var fs2String = fs.MainframeFeatureString.Substring(0, fs.MainframeFeatureString.IndexOf(":") + 1);
                    switch (fanScope)
                    {
                        case FanScopeEnum.Supply:
                            // Single throws unless exactly one module has a supply fan, so a unit
                            // with two or with none fails here.
                            fs2String += fs2.Modules.Single(mod => mod.UnitOptions.Has_SAFan).BareFeatureString;
                            break;
                        case FanScopeEnum.Return:
                            fs2String += fs2.Modules.Single(mod => mod.UnitOptions.Has_RAFan).BareFeatureString;
                            break;
                        case FanScopeEnum.Exhaust:
                            fs2String += fs2.Modules.Single(mod => mod.UnitOptions.Has_EAFan).BareFeatureString;
                            break;
                        case FanScopeEnum.Everything:
                        default:
                            // A combined or unknown scope cannot be narrowed to one module, so it
                            // is rejected.
                            throw new NotImplementedException();
                    }

                    fstring = FeatureString.CreateInstance(fs2String);
                }
                else fstring = FeatureString.CreateInstance(fs.FullFeatureString);

                // Builds a point from humidity ratio 0 and density 0.075, the same value
                // DensityRatioActualOverStandard divides by. The next line rebuilds it from its
                // own dry bulb and grains so that it sits at the design altitude.
                PsychrometricPoint outStd = new PsychrometricPoint(PsychrometricInputOption.Rhr, 0, 0.075);
                outStd.UpdateConditions(PsychrometricInputOption.DryBulb, outStd.DryBulb, outStd.Grains, designInletAirConditions.Altitude);

                // outStd replaces designInletAirConditions here; from the caller's conditions only
                // the altitude is used.
                return ListAvailableFansPlatformDB(fstring, fanScope, designSP, designCFM, 
                   minimumVavBoxStaticPressure, outStd, modeUsedForFanSizing, moduleID, dao, pConfig, minimumBandSize, hasVFDBypass);           
        }

        /// <summary>
        /// Loads every fan definition for the scope and collects all candidate assemblies from
        /// every definition. An empty or null result from the DAO raises DataNullException naming
        /// the scope in lower case.
        /// </summary>
        private List<IFanAssemblyForSelection> ListAvailableFansPlatformDB( FeatureString fs, FanScopeEnum FanScope,
            double designSP, double designCFM, double minimumVavBoxStaticPressure, 
            IPsychrometricPoint designInletAirConditions, UnitOperationMode modeUsedForFanSizing, 
            ModuleID moduleID, PerformanceDAO dao, PerformanceConfiguration pConfig, double minimumBandSize, 
            bool hasVFDBypass)
        {
            List<FanAssemblyData> fanDataList = dao.GetFanAssemblyData(fs, FanScope);

            if (fanDataList == null || !fanDataList.Any())
            {
                throw new DataNullException(fs, "No " + FanScope.ToString().ToLower() + " fan records found for this fs.");
            }

            var returnList = new List<IFanAssemblyForSelection>();
            foreach (var fanDef in fanDataList)
            {
                // This check sits inside the loop, so an M2 string fails on the first record,
                // after the DAO lookup has already succeeded.
                if (fs is FeatureStringM2)
                {
                    throw new NotImplementedException("M2 is not supported");
                }

                // Combination-curve fans carry their own paired motor and speed settings. The
                // other fans get their motor list from the DAO, wrapped in Motor objects with the
                // performance configuration.
                if (fanDef.IsFanMotorCombinationCurve)
                {
                    returnList.AddRange(LoadFanMotorCombination(fs, FanScope, designSP, designCFM, designInletAirConditions, dao, fanDef, modeUsedForFanSizing, moduleID));
                }
                else
                {
                    List<Motor.Motor> motors =
                        dao.GetFanMotors(fs, FanScope.ToString(), fanDef.FanMotorList).Select(m => new Motor.Motor(m, pConfig)).ToList();

                    returnList.AddRange(LoadFanAndMotors(fs, FanScope, designSP, designCFM, minimumVavBoxStaticPressure, designInletAirConditions, dao, fanDef, motors, modeUsedForFanSizing, moduleID, pConfig, minimumBandSize, hasVFDBypass));
                }
            }

            //order fans by efficiency
            returnList = returnList.OrderByDescending(x => x.Fan.OperatingPointActual.Efficiency).ToList();

            // The list is sorted by descending actual operating efficiency, so the most efficient
            // assembly comes first.
            return returnList;
        }

        /// <summary>
        /// Public overload that reads the density from the psychrometric point and passes it to the
        /// private ratio method.
        /// </summary>
        public double DensityRatioActualOverStandard(IPsychrometricPoint psychPoint)
        {
            return DensityRatioActualOverStandard(psychPoint.Density);
        }

        /// <summary>
        /// Flags are OR-ed, so both can be set at once. With a free-delivery airflow of 8000 and a
        /// maximum-pressure airflow of 2000, a request of 9000 sets AirflowFreeDelivery, 1500 sets
        /// AirflowMinimum, and 5000 returns NoError.
        /// </summary>
        public FanErrorCode AirFlowValid(IFanDataSet fandata, double airflowOfSingleFan)
        {
            var oReturn = FanErrorCode.NoError;
            if (fandata.AirflowFreeDeliveryPoint.Airflow < airflowOfSingleFan)
                oReturn = oReturn | FanErrorCode.AirflowFreeDelivery;
            if (fandata.StaticPressureBaseMaxPoint.Airflow > airflowOfSingleFan)
                oReturn = oReturn | FanErrorCode.AirflowMinimum;

            return oReturn;
        }

        /// <summary>
        /// Linear interpolation on the curve segment that brackets the airflow. The scan expects
        /// DataPoints in ascending airflow and walks down from the last index, so the segment found
        /// is the highest one that brackets the value.
        /// </summary>
        public IFanPoint GetFanPointFromAirflow(IFanDataSet fandata, double airflowOfSingleFan)
        {
            var interpPoint = new FanPoint();
            // Needs at least two points to enter the loop. An airflow outside the curve's range
            // falls through and returns an empty FanPoint rather than throwing.
            for (int i = fandata.DataPoints.Count - 1; i > 0; i--)
            {
                if (fandata.DataPoints[i].Airflow >= airflowOfSingleFan
                    && fandata.DataPoints[i - 1].Airflow <= airflowOfSingleFan)
                {
                    interpPoint.Airflow = airflowOfSingleFan;
                    interpPoint.BrakeHorsepower =
                        Solvers.LinearInterpolation(fandata.DataPoints[i].Airflow, fandata.DataPoints[i].BrakeHorsepower,
                            fandata.DataPoints[i - 1].Airflow, fandata.DataPoints[i - 1].BrakeHorsepower, airflowOfSingleFan);
                    interpPoint.StaticPressure =
                        Solvers.LinearInterpolation(fandata.DataPoints[i].Airflow, fandata.DataPoints[i].StaticPressure,
                            fandata.DataPoints[i - 1].Airflow, fandata.DataPoints[i - 1].StaticPressure, airflowOfSingleFan);
                    // RPM is interpolated only when both neighbours have one; otherwise the
                    // returned point keeps the FanPoint default RPM.
                    if (fandata.DataPoints[i].RPM != null && fandata.DataPoints[i - 1].RPM != null)
                    {
                        interpPoint.RPM =
                            Solvers.LinearInterpolation(fandata.DataPoints[i].Airflow,
                                (double)fandata.DataPoints[i].RPM, fandata.DataPoints[i - 1].Airflow,
                                (double)fandata.DataPoints[i - 1].RPM, airflowOfSingleFan);
                    }
                    return interpPoint;
                }
            }
            return interpPoint;
        }

        /// <summary>
        /// Inverse of GetFanPointFromAirflow: it finds the segment whose static pressures bracket
        /// the target, expecting pressure to fall as the index rises. A pressure above the curve's
        /// peak gives a zero-airflow point at that peak, and an empty data set or an unbracketed
        /// pressure throws NotImplementedException.
        /// </summary>
        public IFanPoint GetFanPointFromStaticPressure(IFanDataSet fandata, double staticPressure)
        {
            var interpPoint = new FanPoint();

            if (fandata != null && fandata.DataPoints.Count() == 0)
            {
                throw new NotImplementedException("No fan data to interpolate with.");
            }

            if (fandata.DataPoints.Max(x => x.StaticPressure) < staticPressure) //this should never happen
            {
                interpPoint.Airflow = 0;
                interpPoint.BrakeHorsepower = 0;
                // The curve carries one speed, so the first point's RPM stands for all of them.
                interpPoint.RPM = fandata.DataPoints.First().RPM;
                interpPoint.StaticPressure = fandata.DataPoints.Max(x => x.StaticPressure);
                return interpPoint;
            }

            for (int i = fandata.DataPoints.Count - 1; i > 0; i--)
            {
                if (fandata.DataPoints[i].StaticPressure <= staticPressure
                  && fandata.DataPoints[i - 1].StaticPressure >= staticPressure)
                {
                    interpPoint.StaticPressure = staticPressure;
                    interpPoint.BrakeHorsepower =
                      Solvers.LinearInterpolation(fandata.DataPoints[i].StaticPressure, fandata.DataPoints[i].BrakeHorsepower,
                        fandata.DataPoints[i - 1].StaticPressure, fandata.DataPoints[i - 1].BrakeHorsepower, staticPressure);

                    interpPoint.Airflow =
                      Solvers.LinearInterpolation(fandata.DataPoints[i].StaticPressure, fandata.DataPoints[i].Airflow,
                        fandata.DataPoints[i - 1].StaticPressure, fandata.DataPoints[i - 1].Airflow, staticPressure);

                    // RPM is copied from the upper-index neighbour instead of being interpolated.
                    interpPoint.RPM = fandata.DataPoints[i].RPM;
                    return interpPoint;
                }
            }
            throw new NotImplementedException("Did not successfully interpolate fan data.");
        }

        /// <summary>
        /// Finds where a parabola SP = a·Q² + c through the two given points crosses the
        /// piecewise-linear fan curve. For points (1000, 1.0) and (2000, 2.5), a = 1.5 / 3,000,000
        /// = 5e-7 and c = 2.5 − 4,000,000·5e-7 = 0.5.
        /// </summary>
        internal static FanPoint ApproximateIntersectionOfCurve(double airFlowPoint1, double staticPressurePoint1, double airFlowPoint2, double staticPressurePoint2, IFanDataSet fanCurveData)
        {
            var pressureInter = new FanPoint();

            //this is a parabolic curve passing through the first two points and going out an arbitrary direction.
            //Use this to figure out where the line will hit our fan curve
            var aCoef = (staticPressurePoint2 - staticPressurePoint1) / (Math.Pow(airFlowPoint2, 2) - Math.Pow(airFlowPoint1, 2));
            var cCoef = staticPressurePoint2 - (Math.Pow(airFlowPoint2, 2) * aCoef);

            // A segment qualifies when the fan curve minus the parabola changes sign between its
            // two ends, in either direction. The scan runs from the highest index down and stops
            // at the first crossing.
            for (int i = fanCurveData.DataPoints.Count - 1; i > 0; i--)
            {
                var staticPressureCurve = cCoef + aCoef * Math.Pow(fanCurveData.DataPoints[i].Airflow, 2);
                var staticPressureCurvePlus1 = cCoef + aCoef * Math.Pow(fanCurveData.DataPoints[i - 1].Airflow, 2);
                if (fanCurveData.DataPoints[i].StaticPressure <= staticPressureCurve
                    && fanCurveData.DataPoints[i - 1].StaticPressure >= staticPressureCurvePlus1
                    || fanCurveData.DataPoints[i].StaticPressure >= staticPressureCurve
                    && fanCurveData.DataPoints[i - 1].StaticPressure <= staticPressureCurvePlus1)
                {
                    //we have found the points on the fan curve data that border the airflow point requested.
                    //assume they are both linear and their slopes are wildly different
                    //use the quadratic equation to find the intersection of these lines
                    var mCoef = (fanCurveData.DataPoints[i].StaticPressure - fanCurveData.DataPoints[i - 1].StaticPressure)
                        / (fanCurveData.DataPoints[i].Airflow - fanCurveData.DataPoints[i - 1].Airflow);
                    // m and b describe the segment as SP = m·Q + b. Setting a·Q² + c = m·Q + b
                    // gives a·Q² − m·Q + (c − b) = 0, which the next two lines solve.
                    var bCoef = fanCurveData.DataPoints[i - 1].StaticPressure - fanCurveData.DataPoints[i - 1].Airflow * mCoef;

                    var root1 = (mCoef + Math.Sqrt(Math.Pow(mCoef, 2) - 4 * aCoef * (cCoef - bCoef))) / (2 * aCoef);
                    var root2 = (mCoef - Math.Sqrt(Math.Pow(mCoef, 2) - 4 * aCoef * (cCoef - bCoef))) / (2 * aCoef);
                    // The larger root is taken as the crossing airflow. BHP and static pressure
                    // are then read off the same segment at that airflow.
                    var f = Math.Max(root1, root2);

                    pressureInter.Airflow = f;
                    pressureInter.BrakeHorsepower = Solvers.LinearInterpolation(fanCurveData.DataPoints[i].Airflow, fanCurveData.DataPoints[i].BrakeHorsepower,
                        fanCurveData.DataPoints[i - 1].Airflow, fanCurveData.DataPoints[i - 1].BrakeHorsepower, f);
                    pressureInter.StaticPressure = Solvers.LinearInterpolation(fanCurveData.DataPoints[i].Airflow, fanCurveData.DataPoints[i].StaticPressure,
                        fanCurveData.DataPoints[i - 1].Airflow, fanCurveData.DataPoints[i - 1].StaticPressure, f);
                    return pressureInter;
                }
            }
            // Reached when the parabola does not cross any segment of the curve.
            throw new NotImplementedException();
        }

        public double FindBHP(IFanDataSet data, double airflow_CFM)
        {
            // Each curve point is turned into a DataPoint pairing brake horsepower with airflow,
            // and the SolverManager's linear method is asked for the value at the requested
            // airflow.
            SolverManager manager = new SolverManager() { DataPoints = data.DataPoints.Select(p => new DataPoint(p.BrakeHorsepower, p.Airflow)).ToList() };
            return manager.GetNextGuess(SolverMethod.Linear, airflow_CFM);
        }

        /// <summary>
        /// Iterates for the speed at which the source curve, rescaled by the fan laws and the band
        /// correction, delivers the given airflow at the given standard-air static pressure. On
        /// failure it returns 0 and reports why in rpmError. Band fraction example: wheel width 20
        /// and band 5 give (20 − 5) / 20 = 0.75; a zero band gives 1.0, for which both correction
        /// factors are exactly 1.
        /// </summary>
        public double CalculateRPMFromAirflowAndStaticPressure(double airflowOfSingleFan, double staticPressureAtStandardAir,
          double wheelWidth, double bandSize, double wheelDiameter, IFanDataSet sourceDataFan, out FanErrorCode rpmError)
        {
            rpmError = FanErrorCode.NoError;
            double bandSizeFraction = (wheelWidth - bandSize) / wheelWidth;
            double resultRPM = FirstGuess(airflowOfSingleFan, staticPressureAtStandardAir, bandSizeFraction, sourceDataFan);

            // This check must stay ahead of the band-factor calls, because BandBHPAdjustmentFactor
            // throws ArgumentOutOfRangeException for a negative or NaN pressure.
            if (staticPressureAtStandardAir < 0 || double.IsNaN(staticPressureAtStandardAir))
            {
                rpmError = FanErrorCode.RPM;
                resultRPM = 0;
                return resultRPM;
            }

            double bandCorrectionCFM = BandCFMAdjustmentFactor(staticPressureAtStandardAir,
              bandSizeFraction, resultRPM, wheelDiameter);
            double bandCorrectionBHP = BandBHPAdjustmentFactor(staticPressureAtStandardAir,
              bandSizeFraction, resultRPM, wheelDiameter);

            // Maps the target airflow back to the source curve's speed: divide by the speed ratio
            // and the band CFM correction, then clamp between 1 and the free-delivery airflow so
            // the lookup stays on the curve.
            double previousAirflow = Math.Max(1, //min airflow
              Math.Min(sourceDataFan.AirflowFreeDeliveryPoint.Airflow,
                  airflowOfSingleFan / ((resultRPM / sourceDataFan.RPM) * bandCorrectionCFM)));

            for (int i = 0; i < 1000; ++i)
            {
                double thisAirflow = Math.Max(1, //min airflow
                  Math.Min(sourceDataFan.AirflowFreeDeliveryPoint.Airflow,
                      airflowOfSingleFan / (((resultRPM / sourceDataFan.RPM)) * bandCorrectionCFM)));
                // Each new airflow is averaged with the previous one to damp oscillation between
                // iterations.
                thisAirflow = (thisAirflow + previousAirflow) / 2;
                var operatingPoint = GetFanPointFromAirflow(sourceDataFan, thisAirflow);

                // The available pressure is clamped between 0.001 and the curve's maximum-pressure
                // point, which keeps the division in the next line finite and positive.
                var staticPressureAvail = Math.Max(0.001, //min ESP
                  Math.Min(sourceDataFan.StaticPressureBaseMaxPoint.StaticPressure, operatingPoint.StaticPressure));
                // Fan law SP ∝ N². With a source speed of 1000 rpm, 1.0 available and 2.25
                // required, the new speed is 1000·√2.25 = 1500 rpm.
                var resultRPMNew = Math.Pow(staticPressureAtStandardAir / staticPressureAvail, 0.5)
                  * sourceDataFan.RPM;
                // Converged when the relative change in speed is at most 1e-5. If all 1000 passes
                // run without converging, the last averaged speed is returned with NoError.
                if (Math.Abs((resultRPM - resultRPMNew) / resultRPM) <= .00001) //if within 0.001%
                {
                    // These error codes are assigned, not OR-ed, so when both conditions hold
                    // AirflowMinimum is the code returned. Only the free-delivery case forces the
                    // speed to zero; the minimum case zeroes it only when it is NaN or not
                    // positive.
                    if (thisAirflow >= sourceDataFan.AirflowFreeDeliveryPoint.Airflow)
                    {
                        rpmError = FanErrorCode.AirflowFreeDelivery;
                        resultRPM = 0;
                    }
                    if (thisAirflow <= sourceDataFan.StaticPressureBaseMaxPoint.Airflow)
                    {
                        rpmError = FanErrorCode.AirflowMinimum;
                        if (double.IsNaN(resultRPM) || !(resultRPM > 0))
                        {
                            resultRPM = 0;
                        }
                    }
                    break;
                }
                var resultRPMLast = resultRPM;
                previousAirflow = thisAirflow;
                // The speed is averaged with the fan-law estimate rather than replaced by it,
                // again to damp the iteration. The band factors depend on speed, so they are
                // recomputed for the next pass.
                resultRPM = (resultRPMNew + resultRPMLast) / 2;
                bandCorrectionCFM = BandCFMAdjustmentFactor(staticPressureAtStandardAir,
                  bandSizeFraction, resultRPM, wheelDiameter);
                bandCorrectionBHP = BandBHPAdjustmentFactor(staticPressureAtStandardAir,
                  bandSizeFraction, resultRPM, wheelDiameter);
                if (double.IsNaN(resultRPM))
                {
                    rpmError = FanErrorCode.RPM;
                    resultRPM = 0;
                    break;
                }
            }
            if (double.IsNaN(resultRPM))
            {
                rpmError = FanErrorCode.RPM;
                resultRPM = 0;
            }
            return resultRPM;
        }

        /// <summary>
        /// Replaces the stall line with a 10-point parabola from the zero-airflow point through the
        /// curve's maximum-pressure point.
        /// </summary>
        public void UpdateStallCurve(IFanDataSet dataSet, IFanPoint zeroAirFlowPoint)
        {
            dataSet.StallLine = GenerateSystemCurve(zeroAirFlowPoint, dataSet.StaticPressureBaseMaxPoint).ToList();
        }

        /// <summary>
        /// Replaces the system curve with a parabola through the zero-airflow and operating points.
        /// It then sets BlockedDuctStaticPressure by walking back from the last data point while
        /// the pressure keeps rising, stopping at the first drop. With pressures ending …, 3.0,
        /// 2.8, 2.1 the result is 3.0, and if the last pressure is not above zero the result stays
        /// 0.
        /// </summary>
        public void UpdateSystemCurve(IFanDataSet dataSet, IFanPoint zeroAirFlowPoint, IFanPoint operatingPoint)
        {
            dataSet.SystemCurve = GenerateSystemCurve(zeroAirFlowPoint, operatingPoint).ToList();

            dataSet.BlockedDuctStaticPressure = 0;

            for (int i = dataSet.DataPoints.Count() - 1; i >= 0; i--)
            {
                if (dataSet.BlockedDuctStaticPressure < dataSet.DataPoints[i].StaticPressure)
                {
                    dataSet.BlockedDuctStaticPressure = dataSet.DataPoints[i].StaticPressure;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Needs non-empty SystemCurve and StallLine, since First and Last throw on empty lists.
        /// Both lists are sorted by airflow first so that First and Last are their lowest- and
        /// highest-airflow points.
        /// </summary>
        public void CalculateMinimumAirFlowBeforeStall(IFanDataSet dataset)
        {
            dataset.SystemCurve = dataset.SystemCurve.OrderBy(q => q.Airflow).ToList();
            dataset.StallLine = dataset.StallLine.OrderBy(q => q.Airflow).ToList();

            // Despite the variable names, a1 and c1 are fitted to the system curve and a2 and c2
            // to the stall line, each as SP = a·Q² + c through its end points.
            var stallFirstPoint = dataset.SystemCurve.First();
            var stallLastPoint = dataset.SystemCurve.Last();
            var systemFirstPoint = dataset.StallLine.First();
            var systemLastPoint = dataset.StallLine.Last();

            var a1 = (stallLastPoint.StaticPressure - stallFirstPoint.StaticPressure)
              / (Math.Pow(stallLastPoint.Airflow, 2.0) - Math.Pow(stallFirstPoint.Airflow, 2.0));
            var c1 = stallFirstPoint.StaticPressure - a1 * Math.Pow(stallFirstPoint.Airflow, 2);

            var a2 = (systemLastPoint.StaticPressure - systemFirstPoint.StaticPressure)
              / (Math.Pow(systemLastPoint.Airflow, 2.0) - Math.Pow(systemFirstPoint.Airflow, 2.0));
            var c2 = systemFirstPoint.StaticPressure - a2 * Math.Pow(systemFirstPoint.Airflow, 2);

            //Solve for CFM at intersection & BHP
            double intersectionCFM = Math.Sqrt((c1 - c2) / (a2 - a1));
            if (double.IsNaN(intersectionCFM)) { intersectionCFM = 0; } //edge case, happens rarely
            // BrakeHorsepower is set to the fixed value 999, the same value GenerateSystemCurve
            // puts on its points. The static pressure is read from the system-curve fit.
            dataset.MinimumAirFlowBeforeStall = new FanPoint()
            {
                Airflow = intersectionCFM,
                BrakeHorsepower =
                  999,
                RPM = dataset.RPM,
                StaticPressure =
                  c1 + a1 * Math.Pow(intersectionCFM, 2)
            };
        }

        //AdjustDataSet
        public IFanDataSet AdjustDataSet(IFanDataSet sourceData, double rpmDesired, double wheelWidth,
          double bandSize, double wheelDiameter, double densityAirInlet, double designSP)
        {
            var retVal = new FanDataSet() { RPM = rpmDesired };
            double bandSizeFraction = (wheelWidth - bandSize) / (wheelWidth);
            double CFMCorrectionFactor, BHPCorrectionFactor;
            foreach (var point in sourceData.DataPoints)
            {
                CFMCorrectionFactor = BandCFMAdjustmentFactor(point.StaticPressure, bandSizeFraction, rpmDesired, wheelDiameter);
                BHPCorrectionFactor = BandBHPAdjustmentFactor(point.StaticPressure, bandSizeFraction, rpmDesired, wheelDiameter);
                retVal.DataPoints.Add(FanPointAdjust(point, sourceData.AirInlet.Density,
                    rpmDesired, densityAirInlet, CFMCorrectionFactor, BHPCorrectionFactor));
            }

            CFMCorrectionFactor = BandCFMAdjustmentFactor(sourceData.AirflowFreeDeliveryPoint.StaticPressure, bandSizeFraction, rpmDesired, wheelDiameter);
            BHPCorrectionFactor = BandBHPAdjustmentFactor(sourceData.AirflowFreeDeliveryPoint.StaticPressure, bandSizeFraction, rpmDesired, wheelDiameter);
            retVal.AirflowFreeDeliveryPoint = FanPointAdjust(sourceData.AirflowFreeDeliveryPoint, sourceData.AirInlet.Density,
              rpmDesired, densityAirInlet, CFMCorrectionFactor, BHPCorrectionFactor);

            CFMCorrectionFactor = BandCFMAdjustmentFactor(sourceData.StaticPressureBaseMaxPoint.StaticPressure, bandSizeFraction, rpmDesired, wheelDiameter);
            BHPCorrectionFactor = BandBHPAdjustmentFactor(sourceData.StaticPressureBaseMaxPoint.StaticPressure, bandSizeFraction, rpmDesired, wheelDiameter);
            retVal.StaticPressureBaseMaxPoint = FanPointAdjust(sourceData.StaticPressureBaseMaxPoint, sourceData.AirInlet.Density,
              rpmDesired, densityAirInlet, CFMCorrectionFactor, BHPCorrectionFactor);

            return retVal;
        }

        /// <summary>
        /// Fan laws with ratio C = new RPM / source RPM. Airflow scales by C, static pressure by C²
        /// times the density ratio, and BHP by C³ times the density ratio. For 1000 → 1200 rpm at
        /// equal density, airflow ×1.2, pressure ×1.44 and BHP ×1.728, before the band factors are
        /// applied to airflow and BHP. RPM.Value throws when the source point has no RPM.
        /// </summary>
        public static IFanPoint FanPointAdjust(IFanPoint sourceData, double densitySource, double rpmNew, double densityNew, double CFMAdjustmentFactor, double BHPAdjustmentFactor)
        {
            var CRpm = rpmNew / sourceData.RPM.Value;
            var CDensity = densityNew / densitySource;
            return new FanPoint()
            {
                Airflow = sourceData.Airflow * CRpm * CFMAdjustmentFactor,
                StaticPressure = sourceData.StaticPressure * Math.Pow(CRpm, 2) * CDensity,
                //Correct for speed and Density
                BrakeHorsepower = sourceData.BrakeHorsepower * Math.Pow(CRpm, 3) * CDensity * BHPAdjustmentFactor,
                RPM = rpmNew
            };
        }

        /// <summary>
        /// Returns the source curve's static pressure at the given airflow. The loop repeats the
        /// same lookup and ends when two successive results agree within the 0.001 tolerance,
        /// measured against a starting value of 0. airProperties, RPM and the band inputs do not
        /// change that lookup.
        /// </summary>
        public double CalculateStaticPressureFromAirflowAndRPM(double airflowOfSingleFan,
          IPsychrometricPoint airProperties, double RPM, double wheelWidth, double bandSize,
          double wheelDiameter, IFanDataSet sourceDataFan)
        {
          var bandSizeFraction = (wheelWidth - bandSize) / wheelWidth;

          var lastStaticPressure = 0.0;
          var conv = false;
          do
          {
              var operatingPoint = GetFanPointFromAirflow(sourceDataFan, airflowOfSingleFan);
              if (MathFunctions.WithinTolerance(lastStaticPressure, operatingPoint.StaticPressure, .001))
              {
                  conv = true;
              }
              lastStaticPressure = operatingPoint.StaticPressure;
          }
          while (!conv);

          return lastStaticPressure;
        }

        /// <summary>
        /// At fixed speed the operating point is simply the curve point at the requested airflow;
        /// airProperties is not used.
        /// </summary>
        public IFanPoint CalculateOperatingPointFromAirflowAtFixedSpeed(double airflowOfSingleFan,
            IPsychrometricPoint airProperties, IFanDataSet sourceDataFan)
        {
            return GetFanPointFromAirflow(sourceDataFan, airflowOfSingleFan);
        }

        /// <summary>
        /// Fits SP = a·Q² + c through the two points, whichever order they come in, and samples 10
        /// points evenly from zero airflow up to the higher airflow. With a highest airflow of 9000
        /// the samples fall at 0, 1000, …, 9000. Airflow is rounded to whole units, pressure to
        /// three decimals, and every point carries the higher point's RPM and a BHP of 999.
        /// </summary>
        private List<IFanPoint> GenerateSystemCurve(IFanPoint firstPoint, IFanPoint lastPoint)
        {
            var retval = new List<IFanPoint>();

            IFanPoint lowestAirflowPoint;
            IFanPoint highestAirflowPoint;
            if (firstPoint.Airflow > lastPoint.Airflow)
            {
                lowestAirflowPoint = lastPoint;
                highestAirflowPoint = firstPoint;
            }
            else
            {
                lowestAirflowPoint = firstPoint;
                highestAirflowPoint = lastPoint;
            }

            var aCoef = (highestAirflowPoint.StaticPressure - lowestAirflowPoint.StaticPressure)
                / (Math.Pow(highestAirflowPoint.Airflow, 2) - Math.Pow(lowestAirflowPoint.Airflow, 2));
            var cCoef = lowestAirflowPoint.StaticPressure - aCoef * Math.Pow(lowestAirflowPoint.Airflow, 2);

            var numPoints = 10;

            for (int i = 0; i < numPoints; i++)
            {
                var lp = (highestAirflowPoint.Airflow / (numPoints - 1)) * i;
                var ep = aCoef * Math.Pow(lp, 2) + cCoef;
                var cp = (double)999;
                retval.Add(new FanPoint()
                {
                    Airflow = Math.Round(lp),
                    StaticPressure = Math.Round(ep, 3),
                    BrakeHorsepower = cp,
                    RPM = highestAirflowPoint.RPM
                });
            }
            return retval;
        }

        /// <summary>
        /// Builds one Fan from the definition, its curve data, sound data and minimum efficiency.
        /// It tries the available band sizes in list order and returns at most one assembly: the
        /// first band whose fan result is accepted and for which at least one motor passes the
        /// checks.
        /// </summary>
        private List<IFanAssemblyForSelection> LoadFanAndMotors(FeatureString fs, FanScopeEnum fanScope, double designSP, double designCFM,
                                                                    double minimumVavBoxStaticPressure,
                                                                    IPsychrometricPoint designInletAirConditions,
                                                                    PerformanceDAO dao, FanAssemblyData fanDefinition,
                                                                    List<Motor.Motor> motors, UnitOperationMode modeUsedForFanSizing,
                                                                    ModuleID moduleID, PerformanceConfiguration pConfig,
                                                                    double minimumBandSize, bool hasVFDBypass)
        {
            var returnList = new List<IFanAssemblyForSelection>();
            var tmp = new FanAssemblyForSelection();
            List<FanData> fanData = dao.GetFanDataByFanID(fanDefinition.FanID, fanDefinition.FanName, fs.Gen);
            List<FanSound> fanSound = dao.GetFanSoundByFanName(fanDefinition.FanName);
            double fanMinEff = GetMinimumOperatingFanEfficiency(dao, fanScope, fs);
            Fan fan = new Fan(fanDefinition, fanData, fanSound, fanMinEff);

            // Return and exhaust fans take the dampers flag, which later limits the band sizes
            // that can be tried.
            bool hasDDBackdraftDampers = false;
            switch (fanScope)
            {
                case FanScopeEnum.Supply:
                    fan.HasBackDraftDampers = fs.UnitOptions.Has_SupplyFanBackDraftDampers;
                    hasDDBackdraftDampers = false;
                    break;
                case FanScopeEnum.Return:
                    fan.HasBackDraftDampers = fs.UnitOptions.Has_ReturnFanBackDraftDampers;
                    hasDDBackdraftDampers = true;
                    break;
                case FanScopeEnum.Exhaust:
                    fan.HasBackDraftDampers = fs.UnitOptions.Has_ExhaustFanBackDraftDampers;
                    hasDDBackdraftDampers = true;
                    break;
                case FanScopeEnum.Everything:
                    // no change made if FanScopeEnum.Everything. Should only be used during GetMinimumOperatingFanEfficiency.
                    break;
            }

            fan.HasInletGrill = fanDefinition.HasInletScreen;
            fan.MinimumVavBoxStaticPressure = minimumVavBoxStaticPressure;

            for (int iBand = 0; iBand < fan.BandSizesAvailable.Count(); iBand++)
            {
                double bandSize = fan.BandSizesAvailable[iBand];
                // Without that flag there is no upper limit. With it, only band sizes of zero or
                // less pass the check below, and the minimum band size no longer applies.
                double maximumWheelWidthFraction = double.MaxValue;
                if (hasDDBackdraftDampers)
                {
                    maximumWheelWidthFraction = 0.0;
                }
                if ((bandSize >= minimumBandSize | hasDDBackdraftDampers) && bandSize <= maximumWheelWidthFraction)
                {
                    // The same Fan and the same tmp object are reused across bands, so every pass
                    // overwrites the band size, error code and operating point set on the last
                    // pass.
                    fan.BandSizeSelected = bandSize;
                    fan.FanErrorCode = FanErrorCode.NoError;
                    fan.SetOperatingPointAirflowAndStaticPressure(designCFM, designSP, designInletAirConditions);
                    // With ShowInvalidFans set, an invalid fan is still offered, but its name and
                    // description are marked with a "*!* " prefix.
                    if (fan.IsValid() || pConfig.ShowInvalidFans) //needs to check fan results
                    {
                        if (pConfig.ShowInvalidFans && !fan.IsValid())
                        {
                            fan.Name = "*!* " + fan.Name;
                            fan.Description = "*!* " + fan.Description;
                        }
                        tmp.ModuleID = moduleID;
                        tmp.Fan = fan;
                        tmp.FanDrive = (FanDriveType)Enum.Parse(typeof(FanDriveType), fanDefinition.DriveType, true);
                        tmp.FanScope = fanScope;
                        tmp.ModeUsedForFanSizing = modeUsedForFanSizing;
                        tmp.HasVfdBypass = hasVFDBypass;
                        if (tmp.FanDrive == FanDriveType.Belt)
                        {
                            // Belt loss equals the BHP-dependent fraction times the single-fan
                            // BHP. At 1 bhp the fraction is 0.09027, so the loss is about 0.09
                            // bhp.
                            tmp.BeltLossPower_bhp = BeltInefficiencyFraction(fan.OperatingPointActualSingleFan.BrakeHorsepower)
                                * fan.OperatingPointActualSingleFan.BrakeHorsepower;
                        }
                        else
                        {
                            tmp.BeltLossPower_bhp = 0;
                        }

                        // Motors whose nominal horsepower is below the single-fan BHP are skipped
                        // before any detailed check.
                        foreach (Motor.Motor motor in motors.Where(m => m.HP_nominal >= fan.OperatingPointActualSingleFan.BrakeHorsepower))
                        {
                            // A direct-drive motor turns at the fan's operating speed; a
                            // belt-drive motor runs at its nameplate speed.
                            switch (tmp.FanDrive)
                            {
                                case FanDriveType.Direct:
                                    motor.RPM_operating = tmp.Fan.OperatingPointActualSingleFan.RPM.Value;
                                    break;
                                case FanDriveType.Belt:
                                    motor.RPM_operating = motor.RPM_nameplate;
                                    break;
                                default:
                                    throw new NotImplementedException();
                            }
                            if (motor.IsValid()
                                && IsMotorSizeValid(motor, tmp.Fan.OperatingPointActualSingleFan, tmp.BeltLossPower_bhp, hasVFDBypass)
                                && DoWeNeedMoreMotors(tmp.MotorList, motor))
                            {
                                // The stored entry is the result of CopyOf, not the looped motor
                                // itself, whose RPM_operating this loop overwrites.
                                tmp.MotorList.Add((Motor.Motor)motor.CopyOf());        
                            }
                        }

                        if(tmp.MotorList.Count > 0)
                        {
                            returnList.Add(tmp);
                            // The break makes the first successful band the only one returned.
                            break; // exit bandwidth loop if valid fan found
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Available horsepower must strictly exceed fan BHP plus belt loss. With a VFD bypass the
        /// motor must also handle full nameplate speed: IE1, OldStyle, Standard and Capacitor
        /// motors are rejected outright, IE2 and IE3 pass only if their nominal HP exceeds the BHP
        /// scaled to nameplate speed, and any other type throws.
        /// </summary>
        private bool IsMotorSizeValid(IMotor motor, IFanPoint operatingPoint, double beltLossPower_bhp, bool hasVFDBypass)
        {

            bool horsePowerValid = (motor.HP_available > operatingPoint.BrakeHorsepower + beltLossPower_bhp);
            bool IE1PrecautionValid;

            if (!hasVFDBypass)
            {
                IE1PrecautionValid = true;
            }
            else
            {
                switch (motor.MotorEffType)
                {
                    case MotorTypes.IE1:
                    case MotorTypes.OldStyle:
                    case MotorTypes.Standard:
                    case MotorTypes.Capacitor:
                        IE1PrecautionValid = false;
                        break;
                    case MotorTypes.IE2:
                    case MotorTypes.IE3:      // required for motor derating factor potential increase
                        // Fan-law ratio to nameplate speed. A fan at 1500 rpm and 10 bhp with an
                        // 1800 rpm nameplate gives a ratio of 1.2 and 10·1.2³ = 17.28 bhp, so a 15
                        // HP motor fails this check.
                        double fanLawConstant = motor.RPM_nameplate / operatingPoint.RPM.Value;
                        IFanPoint systemCurveOperatingPoint = new FanPoint()
                        {
                            RPM = motor.RPM_nameplate,
                            Airflow = operatingPoint.Airflow * fanLawConstant,
                            StaticPressure = operatingPoint.StaticPressure * Math.Pow(fanLawConstant, 2),
                            BrakeHorsepower = operatingPoint.BrakeHorsepower * Math.Pow(fanLawConstant, 3)
                        };

                        IE1PrecautionValid = (motor.HP_nominal > systemCurveOperatingPoint.BrakeHorsepower);

                        break;
                    default:
                        throw new NotImplementedException("MotorEffType not specified.");
                }

            }

            return horsePowerValid && IE1PrecautionValid;

        }

        /// <summary>
        /// Returns true while fewer than three motors with the same nominal RPM and efficiency type
        /// are already listed. Because motors are tested in DAO order, the first three that qualify
        /// in each group are the ones kept.
        /// </summary>
        private bool DoWeNeedMoreMotors(List<IMotor> motorList, IMotor newMotor)
        {
            var count = motorList.Count(m => m.RPM_nominal == newMotor.RPM_nominal && m.MotorEffType == newMotor.MotorEffType);
            return count < MaxNumberOfMotorsToReturnPerNominalRpm;
        }

        /// <summary>
        /// Returns one assembly per speed setting from 1 up to the highest one in the data, each
        /// with the fan curve for that setting and a single motor built from the paired motor
        /// definition. A speed setting is kept only when its fixed-speed operating point at the
        /// design airflow gives static pressure strictly above designSP.
        /// </summary>
        private List<IFanAssemblyForSelection> LoadFanMotorCombination(FeatureString fs, FanScopeEnum fanScope, double designSP, double designCFM,
                                                                    IPsychrometricPoint designInletAirConditions,
                                                                    PerformanceDAO dao, FanAssemblyData fanDefinition, UnitOperationMode modeUsedForFanSizing,
                                                                    ModuleID moduleID)
        {
            var returnList = new List<IFanAssemblyForSelection>();
            List<FanData> fanData = dao.GetFanDataByFanID(fanDefinition.FanID, fanDefinition.FanName, fs.Gen);
            List<FanSound> fanSound = dao.GetFanSoundByFanName(fanDefinition.FanName);
            double fanMinEff = GetMinimumOperatingFanEfficiency(dao, fanScope, fs);
            // OrderBy(...).Last() throws on empty fan data. A null top speed becomes 0, and then
            // the loop does not run.
            var maxSpeed = fanData.OrderBy(x => x.SpeedSetting).Last().SpeedSetting.GetValueOrDefault();
            for (int speed = 1; speed <= maxSpeed; speed++)
            {
                var tmp = new FanAssemblyForSelection()
                {
                    ModuleID = moduleID,
                    Fan = new Fan(fanDefinition, fanData.Where(x => x.SpeedSetting == speed).ToList(), fanSound, fanMinEff),
                    FanDrive = (FanDriveType)Enum.Parse(typeof(FanDriveType), fanDefinition.DriveType, true),
                    FanScope = fanScope
                };

                //Set pseudo motor to match speed
                MotorDefinition motorDefinition = dao.GetMotorDefinitionByMotorNameAndFs(fanDefinition.PairedMotorName, fs);

                tmp.MotorList.Add(new Motor.Motor(motorDefinition));
                tmp.Fan.SetOperatingPointWithAirflowAtFixedSpeed(designCFM, designInletAirConditions);

                // The motor's operating speed is taken from the fan's operating point, or 0 when
                // that point has no RPM.
                tmp.MotorList[0].RPM_operating = tmp.Fan.OperatingPointActual.RPM.GetValueOrDefault();
                tmp.ModeUsedForFanSizing = modeUsedForFanSizing;

                if (tmp.Fan.OperatingPointActual.StaticPressure > designSP)
                {
                    returnList.Add(tmp); // valid fan and motor found at this speed
                }
            }
            return returnList;
        }

        #region implementation methods

        /// <summary>
        /// Gives the starting speed for CalculateRPMFromAirflowAndStaticPressure. It extends the
        /// line through the last two curve points (airflows scaled by the width fraction) and
        /// intersects it with the system parabola SP = designSP·(Q/designCFM)². Needs at least two
        /// data points.
        /// </summary>
        private double FirstGuess(double designCFM, double designSP, double widthFraction, IFanDataSet sourceDataFan)
        {
            var rpm = sourceDataFan.RPM;

            int maxIndex = sourceDataFan.DataPoints.Count() - 1;
            var lowPresCfm = (sourceDataFan.DataPoints[maxIndex - 1]).Airflow * widthFraction; //bhp low pres
            var lowPresStaticPressure = (sourceDataFan.DataPoints[maxIndex - 1]).StaticPressure; //static pressure low pres
            var highPresCfm = (sourceDataFan.DataPoints[maxIndex]).Airflow * widthFraction; //bhp high pres
            var highPresStaticPressure = (sourceDataFan.DataPoints[maxIndex]).StaticPressure;  //static pressure high pres
            var m = (highPresStaticPressure - lowPresStaticPressure) / (highPresCfm - lowPresCfm);
            var b = highPresStaticPressure - m * highPresCfm;
            // Dividing m·Q + b = designSP·Q²/designCFM² through gives Q² + a1·Q + b1 = 0. The
            // positive root x1 is the airflow where the system curve meets the extended fan line
            // at source speed.
            var a1 = -(m * Math.Pow(designCFM, 2.0)) / designSP;
            var b1 = -(b * Math.Pow(designCFM, 2.0)) / designSP;
            var x1 = ((-(a1)) + (Math.Sqrt((Math.Pow(a1, 2)) - 4 * b1))) / 2;

            // Along the system parabola airflow scales with speed, so the source RPM is scaled by
            // designCFM / x1.
            return rpm * (designCFM / x1);
        }

        /// <summary>
        /// This represents a series of linear correction factors that adjust the cfm of the fan
        /// operating at a specific width fraction.
        /// </summary>
        /// <param name="designSP"></param>
        /// <param name="wheelWidthFraction"></param>
        /// <param name="rpm"></param>
        /// <param name="wheelDiameter"></param>
        /// <returns></returns>
        private double BandCFMAdjustmentFactor(double designSP, double wheelWidthFraction, double rpm, double wheelDiameter)
        {
            // A full wheel (fraction 1 or more) has no correction and returns exactly 1.
            double returnVal = 1.0;
            if (wheelWidthFraction < 1.0)
            {
                const double REFERENCE_RPM = 1000;
                const double REFERENCE_WHEEL_DIAMETER = 27.4;

                // Normalises the pressure to 1000 rpm and a 27.4 diameter by SP ∝ N²·D², then caps
                // it at 2.0. At 1500 rpm and diameter 27.4, a design SP of 2.0 becomes 2.0 / 2.25
                // ≈ 0.889.
                var referenceSP = Math.Min(designSP / (Math.Pow(rpm / REFERENCE_RPM, 2) * Math.Pow(wheelDiameter / REFERENCE_WHEEL_DIAMETER, 2)), 2.0);

                returnVal = CFMPercentCoefficients[0]
                       + CFMPercentCoefficients[1] * wheelWidthFraction
                       + CFMPercentCoefficients[2] * Math.Pow(wheelWidthFraction, 2)
                       + CFMPercentCoefficients[3] * Math.Pow(wheelWidthFraction, 3)
                       + CFMPercentCoefficients[4] * Math.Pow(wheelWidthFraction, 4)
                       + CFMPercentCoefficients[5] * referenceSP
                       + CFMPercentCoefficients[6] * Math.Pow(referenceSP, 2)
                       + CFMPercentCoefficients[7] * Math.Pow(referenceSP, 3)
                       + CFMPercentCoefficients[8] * Math.Pow(referenceSP, 4)
                       + CFMPercentCoefficients[9] * wheelWidthFraction * referenceSP
                       + CFMPercentCoefficients[10] * wheelWidthFraction * Math.Pow(referenceSP, 2)
                       + CFMPercentCoefficients[11] * wheelWidthFraction * Math.Pow(referenceSP, 3)
                       + CFMPercentCoefficients[12] * Math.Pow(wheelWidthFraction, 2) * referenceSP
                       + CFMPercentCoefficients[13] * Math.Pow(wheelWidthFraction, 2) * Math.Pow(referenceSP, 2)
                       + CFMPercentCoefficients[14] * Math.Pow(wheelWidthFraction, 2) * Math.Pow(referenceSP, 3)
                       + CFMPercentCoefficients[15] * Math.Pow(wheelWidthFraction, 3) * referenceSP
                       + CFMPercentCoefficients[16] * Math.Pow(wheelWidthFraction, 3) * Math.Pow(referenceSP, 2)
                       + CFMPercentCoefficients[17] * Math.Pow(wheelWidthFraction, 3) * Math.Pow(referenceSP, 3);
            }
            return returnVal;
        }

        /// <summary>
        /// This represents a series of linear correction factors that adjust the bhp of the fan
        /// operating at a specific width fraction.
        /// </summary>
        /// <param name="designSP"></param>
        /// <param name="wheelWidthFraction"></param>
        /// <param name="rpm"></param>
        /// <param name="wheelDiameter"></param>
        /// <returns></returns>
        private double BandBHPAdjustmentFactor(double designSP, double wheelWidthFraction, double rpm, double wheelDiameter)
        {
            // Unlike the CFM factor, this one rejects NaN or negative pressure even for a full
            // wheel. That is why callers check the pressure before calling it.
            if (double.IsNaN(designSP) || designSP < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            double returnVal = 1.0;

            if (wheelWidthFraction < 1.0)
            {
                const double REFERENCE_RPM = 1000;
                const double REFERENCE_WHEEL_DIAMETER = 27.4;

                // Same normalisation and 2.0 cap as in BandCFMAdjustmentFactor.
                var referenceSP = Math.Min(designSP / (Math.Pow(rpm / REFERENCE_RPM, 2) * Math.Pow(wheelDiameter / REFERENCE_WHEEL_DIAMETER, 2)), 2.0);

                returnVal = BHPPercentCoefficients[0]
                       + BHPPercentCoefficients[1] * wheelWidthFraction
                       + BHPPercentCoefficients[2] * Math.Pow(wheelWidthFraction, 2)
                       + BHPPercentCoefficients[3] * Math.Pow(wheelWidthFraction, 3)
                       + BHPPercentCoefficients[4] * Math.Pow(wheelWidthFraction, 4)
                       + BHPPercentCoefficients[5] * referenceSP
                       + BHPPercentCoefficients[6] * Math.Pow(referenceSP, 2)
                       + BHPPercentCoefficients[7] * Math.Pow(referenceSP, 3)
                       + BHPPercentCoefficients[8] * Math.Pow(referenceSP, 4)
                       + BHPPercentCoefficients[9] * wheelWidthFraction * referenceSP
                       + BHPPercentCoefficients[10] * wheelWidthFraction * Math.Pow(referenceSP, 2)
                       + BHPPercentCoefficients[11] * wheelWidthFraction * Math.Pow(referenceSP, 3)
                       + BHPPercentCoefficients[12] * Math.Pow(wheelWidthFraction, 2) * referenceSP
                       + BHPPercentCoefficients[13] * Math.Pow(wheelWidthFraction, 2) * Math.Pow(referenceSP, 2)
                       + BHPPercentCoefficients[14] * Math.Pow(wheelWidthFraction, 2) * Math.Pow(referenceSP, 3)
                       + BHPPercentCoefficients[15] * Math.Pow(wheelWidthFraction, 3) * referenceSP
                       + BHPPercentCoefficients[16] * Math.Pow(wheelWidthFraction, 3) * Math.Pow(referenceSP, 2)
                       + BHPPercentCoefficients[17] * Math.Pow(wheelWidthFraction, 3) * Math.Pow(referenceSP, 3);
            }
            return returnVal;
        }

        private double DensityRatioActualOverStandard(double densityAir)
        {
            // Divides by 0.075, the density used for the standard-air point in ListAvailableFans.
            return densityAir / .075;
        }

        /// <summary>
        /// Looks up the Performance-stage validations for the fan's component and returns the value
        /// coded "MinimumOperatingFanEfficiency", or 0 when no validation carries that code. Any
        /// scope other than supply, return or exhaust throws.
        /// </summary>
        private double GetMinimumOperatingFanEfficiency(PerformanceDAO dao, FanScopeEnum fanType, FeatureString fs)
        {
            ValidationComponent validationComponent;
            switch (fanType)
            {
                case FanScopeEnum.Supply:
                    validationComponent = ValidationComponent.SupplyFan;
                    break;
                case FanScopeEnum.Return:
                    validationComponent = ValidationComponent.ReturnFan;
                    break;
                case FanScopeEnum.Exhaust:
                    validationComponent = ValidationComponent.ExhaustFan;
                    break;
                default:
                    throw new NotImplementedException("Unable to determine the fan type to get the minimum fan efficiency.");
            }

            var validations = dao.GetValidationByComponentType(ValidationStage.Performance, validationComponent, fs);

            var fanEfficiencyValidation = validations
              .FirstOrDefault(v => v.Code == "MinimumOperatingFanEfficiency");

            return fanEfficiencyValidation?.Value ?? 0;
        }

        /// <summary>
        /// Calculates belt loss power fraction based upon fan brake horsepower
        /// </summary>
        /// <param name="fanBhp"></param>
        /// <returns>Fraction of fan brake horsepower</returns>
        private double BeltInefficiencyFraction(double fanBhp)
        {
          var P1 = 9.0270;
          var P2 = -3.3510;
          var P3 = 1.0320;
          var P4 = -0.1780;
          var P5 = 0.01303;

          // Quartic in ln(BHP), converted from percent to a fraction by the division by 100. At 1
          // bhp, ln is 0 and the result is 9.027 / 100 = 0.09027. BHP values at or below zero have
          // no finite logarithm.
          return (P1 + P2 * Math.Log(fanBhp) + P3 * Math.Pow(Math.Log(fanBhp), 2) + P4 * Math.Pow(Math.Log(fanBhp), 3) + P5 * Math.Pow(Math.Log(fanBhp), 4))/100;
        }

    #endregion
  }
}
