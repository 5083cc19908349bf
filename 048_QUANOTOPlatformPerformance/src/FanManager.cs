/*
 * Selects fan assemblies for a unit and supplies the fan-curve math behind that selection.
 * GetAvailableFans settles the feature string and inlet air, then ListAvailableFans reads assembly
 * records from the DAO and sends each one to LoadFanMotorCombination or LoadFanAndMotors. It ranks
 * the results by efficiency and fills in a fan energy index for each motor. The other static
 * methods interpolate manufacturer curves, rescale them by the affinity laws and band-adjustment
 * polynomials, solve for operating RPM, and build system and stall parabolas whose crossing gives
 * the minimum airflow before stall. No state is shared between calls except the FanDataSet, Fan,
 * Motor and assembly objects passed in, which several methods change in place.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.DataAccess;
using DataPoint = QUANOTO.Platform.Calculation.Math.DataPoint;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Holds no instance state: every member is static, and the only class-level data are the
    /// read-only coefficient tables and the per-RPM motor limit.
    /// </summary>
    internal sealed class FanManager
    {
        /// <summary>
        /// Eighteen coefficients of the airflow band-adjustment polynomial. Index k multiplies the
        /// k-th term as written out in CalculateBandAirflowAdjustmentFactor, so the entries must
        /// stay in that term order.
        /// </summary>
        private static readonly double[] CoefficientsCFM_percent = { -0.725770011, 5.42774137, -10.0553093, 10.8262987, -4.47527388, 0.038164375, -0.696830646, 0.436800822, -0.005730869, -0.068826065, 3.05169501, -1.98723199, -0.505714598, -3.74328236, 2.66643192, 0.555343016, 1.34984056, -1.08933304 };
        /// <summary>
        /// Coefficients for the matching power polynomial in CalculateBandBhpAdjustmentFactor, in
        /// the same term order; the zero entries drop their terms from the sum.
        /// </summary>
        private static readonly double[] CoefficientsBHP_percent = { 1.11865702, -2.93291893, 6.06255725, -3.2386707, 0.0, 0.038020081, -0.086135008, -0.021039801, 0, -0.058821476, 0.217860788, 0, -0.030881281, -0.068994804, 0, 0, 0, 0 };

        /// <summary>
        /// Caps how many motors with the same nominal RPM and motor type DoWeNeedMoreMotors lets
        /// into one assembly.
        /// </summary>
        private const int MaxNumberOfMotorsToReturnPerNominalRpm = 3;

        #region Get Available Fan Assemblies

        /// <summary>
        /// Entry point for selection. Builds a working feature string, may replace the inlet air
        /// conditions, and passes everything to ListAvailableFans. An empty list is possible when
        /// no record yields a usable fan, but an empty record set throws from GetFanAssemblyData.
        /// </summary>
        internal static List<FanAssemblyForSelection> GetAvailableFans(FeatureStrings.FeatureString fs, FanScopeEnum scope, double designStaticPressure_inwg, double designAirflow_cfm, double minimumVavBoxStaticPressure_inwg,
            PsychrometricPoint designInletAirConditions, UnitOperationMode modeUsedForFanSizing, ModuleID moduleId, PerformanceDAO dao, PerformanceConfiguration config, double minimumBandWidth_in, bool hasVFDBypass)
        {
            FeatureStrings.FeatureString fs1;
            // For an M2 string, Single picks the one module flagged with a fan of the requested
            // scope. It throws if no module or more than one matches, and any other scope throws
            // NotImplementedException.
            if (fs is FeatureStrings.FeatureStringM2 fsM2)
            {
                // Keeps the mainframe string up to and including its first ':'; with no ':'
                // IndexOf gives -1 and the prefix is empty.
                string mainframeFeatureStringPrefix = fs.MainframeFeatureString.Substring(0, fs.MainframeFeatureString.IndexOf(':') + 1);
                var singleModuleDefinition = scope switch
                {
                    FanScopeEnum.Supply => fsM2.Modules.Single(mod => mod.UnitOptions.Has_SAFan).BareFeatureString,
                    FanScopeEnum.Return => fsM2.Modules.Single(mod => mod.UnitOptions.Has_RAFan).BareFeatureString,
                    FanScopeEnum.Exhaust => fsM2.Modules.Single(mod => mod.UnitOptions.Has_EAFan).BareFeatureString,
                    _ => throw new NotImplementedException($"Received unknown/invalid FanScope ({scope})."),
                };

                fs1 = FeatureStrings.FeatureString.CreateInstance(mainframeFeatureStringPrefix + singleModuleDefinition);

                // Any M2 string ends here, so everything below handles only non-M2 feature
                // strings.
                throw new NotSupportedException("M2 is not supported");
            }
            // Builds the working feature string from the full text of fs.
            fs1 = FeatureStrings.FeatureString.CreateInstance(fs.FullFeatureString);

            // When this global flag is set, the design inlet conditions are not used for sizing. A
            // fixed psychrometric point is built instead, and only its altitude comes from the
            // design conditions.
            if (UnitPerformanceFlags.PickFanFromCoolingModeOnly)
            {
                PsychrometricPoint mixedAir = new PsychrometricPoint(PsychrometricInputs.DryBulb_grainsLBM,
                                                            0,
                                                            0.075,
                                                           0);
                // Recomputes the fixed point at the design altitude while keeping the dry bulb and
                // grains the constructor gave it, so its density still reflects site elevation.
                mixedAir.UpdateConditions(PsychrometricInputs.Standard, mixedAir.DryBulb_F, mixedAir.Grains_grainsLBM, designInletAirConditions.Altitude_ft);
                return ListAvailableFans(fs1, scope, designStaticPressure_inwg, designAirflow_cfm, minimumVavBoxStaticPressure_inwg,
                   mixedAir, modeUsedForFanSizing, moduleId, dao, config, minimumBandWidth_in, hasVFDBypass);
            }
            // Normal path: sizing uses the caller's design inlet conditions unchanged.
            return ListAvailableFans(fs1, scope, designStaticPressure_inwg, designAirflow_cfm, minimumVavBoxStaticPressure_inwg,
            designInletAirConditions, modeUsedForFanSizing, moduleId, dao, config, minimumBandWidth_in, hasVFDBypass);
        }

        /// <summary>
        /// Lists all available fan assemblies for selection from a given <see cref="FeatureStrings.FeatureStringM1"/>.
        /// </summary>
        /// <param name="fs">Unit feature string.</param>
        /// <param name="scope">Whether or not the assemblies are for the supply or exhaust.</param>
        /// <param name="designStaticPressure_inwg">Design static pressure (inwg).</param>
        /// <param name="designAirflow_cfm">Design CFM (cfm).</param>
        /// <param name="minimumVavBoxStaticPressure_inwg">VAV Box minimum static pressure (inwg).</param>
        /// <param name="designInletAirConditions">Design Inlet air conditions.</param>
        /// <param name="dao">SQL DAO.</param>
        /// <param name="config">To determine if we should show invalid fans.</param>
        /// <returns>A <see cref="List{T}"/> of every possible fan assembly.</returns>
        private static List<FanAssemblyForSelection> ListAvailableFans(FeatureStrings.FeatureString fs, FanScopeEnum scope,
            double designStaticPressure_inwg, double designAirflow_cfm, double minimumVavBoxStaticPressure_inwg, PsychrometricPoint designInletAirConditions, UnitOperationMode modeUsedForFanSizing, ModuleID moduleId, PerformanceDAO dao, PerformanceConfiguration config, double minimumBandWidth_in, bool hasVFDBypass)
        {
            // Throws DataNullException when the DAO returns no records, so the loop below always
            // has at least one entry.
            List<FanAssemblyData> fanAssembliesData = GetFanAssemblyData(fs, dao, scope);

            List<FanAssemblyForSelection> foundFans = new();

            foreach (FanAssemblyData fanAssemblyData in fanAssembliesData)
            {
                // Records with a combined fan-motor curve are evaluated at fixed speed against the
                // design airflow. All other records go through band-size and motor matching, which
                // returns at most one assembly per record.
                if (fanAssemblyData.Fan.IsFanMotorCombinationCurve)
                    foundFans.AddRange(LoadFanMotorCombination(fs, scope, designStaticPressure_inwg, designAirflow_cfm, designInletAirConditions, fanAssemblyData, modeUsedForFanSizing, moduleId));
                else
                    foundFans.AddRange(LoadFanAndMotors(fs, scope, designStaticPressure_inwg, designAirflow_cfm, minimumVavBoxStaticPressure_inwg, designInletAirConditions,
                        fanAssemblyData, modeUsedForFanSizing, moduleId, config, minimumBandWidth_in, hasVFDBypass));
            }

            // Highest actual operating efficiency comes first; this is the order callers receive.
            foundFans = foundFans.OrderByDescending(f => f.Fan.OperatingPointActual.Efficiency).ToList();
            // Calculate the fan energy index of each motor.
            foreach (FanAssemblyForSelection assembly in foundFans)
            {
                foreach (Motor motor in assembly.Motors)
                {
                    double speedSetting = motor.SpeedRatio_fraction;
                    // The fan energy index is computed only for motors whose speed ratio lies
                    // strictly between 0 and 1.5 on assemblies with a drive type; other motors
                    // keep whatever FanEnergyIndex they already carried.
                    if (speedSetting > 0 && speedSetting < 1.5 && assembly.FanDrive != FanDriveType.None)
                    {
                        FanEnergyIndexCalculator fanEnergyIndexCalculator = new(assembly.Fan, motor, assembly.FanDrive, designInletAirConditions);
                        // The calculation standard and motor-efficiency method are read from the
                        // assembly. LoadFanAndMotors copies them from the data record;
                        // LoadFanMotorCombination does not set them.
                        FanEnergyIndexCalculation fanEnergyIndexCalculation = fanEnergyIndexCalculator.Calculate(assembly.FanEnergyIndexCalculationStandard, assembly.FanEnergyIndexMotorEfficiencyCalculation);
                        motor.FanEnergyIndex = fanEnergyIndexCalculation.
                              FanEnergyIndex;
                    }
                }
            }
            return foundFans;
        }

        internal static List<FanAssemblyData> GetFanAssemblyData(FeatureStrings.FeatureString fs, PerformanceDAO dao, FanScopeEnum application)
        {
            // Thin wrapper over the DAO that turns an empty result into a DataNullException naming
            // the lower-cased scope and the full feature string.
            List<FanAssemblyData> data = dao.GetFanAssemblyData(fs, application);
            if (data.Count == 0)
                throw new DataNullException(fs, $"No {application.ToString().ToLower()} fan records found for {fs.FullFeatureString}.");
            return data;
        }

        #endregion
        #region Run Calculations

        /// <summary>
        /// Gets the Density Ratio (D_rat) which is used in our calculations to determine the CFM, ESP, and BHP.
        /// </summary>
        /// <param name="psychPoint">Actual inlet air conditions. Used to determine the air density.</param>
        /// <returns>Density ratio</returns>
        internal static double DensityRatioActualOverStandard(AirStreamPoint psychPoint)
        {
            // Both overloads read only Density_lbmFT3 and share the helper below.
            return CalculateDensityRatioActualOverStandard(psychPoint.Density_lbmFT3);
        }

        internal static double DensityRatioActualOverStandard(PsychrometricPoint psychPoint)
        {
            return CalculateDensityRatioActualOverStandard(psychPoint.Density_lbmFT3);
        }

        /// <summary>
        /// Checks the fan data to determine if the operating point is valid. This means that the operating CFM and ESP
        /// values are more than the free delivery CFM, as well as less than the max allowed CFM.
        /// </summary>
        /// <param name="fandata">Fan data set.</param>
        /// <param name="airflowOfSingleFan">Airflow per fan.</param>
        /// <returns></returns>
        internal static FanErrorCode AirFlowValid(FanDataSet fandata, double airflowOfSingleFan)
        {
            // Flags are OR-ed, so both can be set. With free delivery at 5000 cfm and the base max
            // point at 1500 cfm, 6000 cfm returns AirFlowPerFanExceedsFreeDelivery, 1000 cfm
            // returns AirFlowPerFanExceedsMax, and 3000 cfm returns None.
            FanErrorCode airflowErrors = FanErrorCode.None;

            // Check airflow against data points
            if (fandata.AirflowFreeDeliveryPoint.Airflow_cfm < airflowOfSingleFan)
                airflowErrors |= FanErrorCode.AirFlowPerFanExceedsFreeDelivery;
            // Airflow below the airflow of the static-pressure base max point lies left of the
            // usable curve; the code reports that case as AirFlowPerFanExceedsMax.
            if (fandata.StaticPressureBaseMaxPoint.Airflow_cfm > airflowOfSingleFan)
                airflowErrors |= FanErrorCode.AirFlowPerFanExceedsMax;

            return airflowErrors;
        }

        /// <summary>
        /// Gets the expected fan point from the airflow / CFM. This function is used on the adjusted fan data. It uses two data points directly
        /// next to the point of interest to interpolate the intermediate data point.
        /// </summary>
        /// <param name="data">Fan data the point is taken from.</param>
        /// <param name="airflowSingleFan_cfm">Airflow per fan.</param>
        /// <returns>Approximation of the expected operating point.</returns>
        internal static FanPoint GetFanPointFromAirflow(FanDataSet data, double airflowSingleFan_cfm)
        {
            // Returned unchanged when no adjacent pair brackets the airflow, for example when the
            // airflow is beyond the last data point. Callers then receive a point with none of its
            // values set here.
            FanPoint expectedPoint = new();

            // Walks pairs from the end of the list. A pair matches only if the later point has the
            // higher airflow, so data points must be in ascending airflow order. Example: (1000
            // cfm, 2.0 in, 1.0 bhp) and (2000 cfm, 1.5 in, 1.4 bhp) at 1500 cfm give 1.75 in and
            // 1.2 bhp.
            for (int i = data.DataPoints.Count - 1; i > 0; i--)
            {
                FanPoint point1 = data.DataPoints[i];
                FanPoint point2 = data.DataPoints[i - 1];

                if (point1.Airflow_cfm >= airflowSingleFan_cfm && point2.Airflow_cfm <= airflowSingleFan_cfm)
                {
                    expectedPoint.Airflow_cfm = airflowSingleFan_cfm;
                    expectedPoint.Power_bhp = Solvers.LinearInterpolation(point1.Airflow_cfm, point1.Power_bhp, point2.Airflow_cfm, point2.Power_bhp, airflowSingleFan_cfm);
                    expectedPoint.StaticPressure_inwg = Solvers.LinearInterpolation(point1.Airflow_cfm, point1.StaticPressure_inwg, point2.Airflow_cfm, point2.StaticPressure_inwg, airflowSingleFan_cfm);
                    // RPM is interpolated only when both neighbours carry one; otherwise it stays
                    // unset.
                    if (point1.RPM.HasValue && point2.RPM.HasValue)
                        expectedPoint.RPM = Solvers.LinearInterpolation(point1.Airflow_cfm, point1.RPM.Value, point2.Airflow_cfm, point2.RPM.Value, airflowSingleFan_cfm);

                    return expectedPoint;
                }
            }

            return expectedPoint;
        }

        /// <summary>
        /// Gets the expected fan point from the static pressure. This function is used on the adjusted fan data. It uses two data points directly
        /// next to the point of interest to interpolate the intermediate data point.
        /// </summary>
        /// <param name="data">Fan data the point is taken from.</param>
        /// <param name="sp_inwg">Static pressure in inwg.</param>
        /// <returns>Approximation of the expected operating point.</returns>
        internal static FanPoint GetFanPointFromStaticPressure(FanDataSet data, double sp_inwg)
        {
            // A null or empty data set cannot be interpolated and throws NotImplementedException.
            if (data == null || (data.DataPoints.Count == 0))
                throw new NotImplementedException("No fan data to interpolate with.");

            FanPoint interpolatedPoint = new();

            // A pressure above the curve's highest point is treated as shutoff: zero airflow and
            // power at the maximum pressure, with the first point's RPM.
            if (data.DataPoints.Max(p => p.StaticPressure_inwg) < sp_inwg)
            {
                interpolatedPoint.Airflow_cfm = 0;
                interpolatedPoint.Power_bhp = 0;
                interpolatedPoint.RPM = data.DataPoints.First().RPM;
                interpolatedPoint.StaticPressure_inwg = data.DataPoints.Max(p => p.StaticPressure_inwg);

                return interpolatedPoint;
            }

            // Matches a pair whose later point has the lower pressure, which holds on the
            // descending part of the curve. A pressure that no pair brackets falls through to the
            // exception below.
            for (int i = data.DataPoints.Count - 1; i > 0; i--)
            {
                FanPoint point1 = data.DataPoints[i];
                FanPoint point2 = data.DataPoints[i - 1];

                if (point1.StaticPressure_inwg <= sp_inwg && point2.StaticPressure_inwg >= sp_inwg)
                {
                    interpolatedPoint.StaticPressure_inwg = sp_inwg;
                    interpolatedPoint.Power_bhp = Solvers.LinearInterpolation(point1.StaticPressure_inwg, point1.Power_bhp, point2.StaticPressure_inwg, point2.Power_bhp, sp_inwg);
                    interpolatedPoint.Airflow_cfm = Solvers.LinearInterpolation(point1.StaticPressure_inwg, point1.Airflow_cfm, point2.StaticPressure_inwg, point2.Airflow_cfm, sp_inwg);
                    // RPM is copied from the later point of the pair, not interpolated.
                    interpolatedPoint.RPM = point1.RPM;
                    return interpolatedPoint;
                }
            }
            throw new NotImplementedException("Could not successfully interpolate fan data.");
        }

        /// <summary>
        /// Gets the expected fan point by inputting the system curve at the operating point as well as the static pressure ceiling.
        /// The two curves will intersect each other. As long as the system curve is deemed valid, there will always be two intersections of
        /// these two parabolas. This method will determine an approximation for the point whose static pressure value is greater.
        /// </summary>
        /// <param name="data">Fan data the point is taken from.</param>
        /// <returns>Approximation of the correct operating point.</returns>
        internal static FanPoint ApproximateIntersectionOfCurve(
            double airflowPoint1,
            double staticPressurePoint1,
            double airflowPoint2,
            double staticPressurePoint2,
            FanDataSet data)
        {
            // Fits SP = c2 + c1·Q² through the two given points, then scans from the end of the
            // data for the first segment where the fan curve crosses that parabola.
            FanPoint interpolatedPoint = new();

            // First curve/parabola is between 0 (0,0) and the max static pressure 
            double c1 = (staticPressurePoint2 - staticPressurePoint1) / (Math.Pow(airflowPoint2, 2) - Math.Pow(airflowPoint1, 2));
            double c2 = (staticPressurePoint2) - (Math.Pow(airflowPoint2, 2) * c1);

            for (int i = data.DataPoints.Count - 1; i > 0; i--)
            {
                FanPoint point1 = data.DataPoints[i];
                FanPoint point2 = data.DataPoints[i - 1];

                double staticPressure1_inwg = c2 + (c1 * Math.Pow(point1.Airflow_cfm, 2));
                double staticPressure2_inwg = c2 + (c1 * Math.Pow(point2.Airflow_cfm, 2));

                // The crossing test passes when the fan curve is on or below the parabola at one
                // end of the segment and on or above it at the other, in either direction.
                if ((point1.StaticPressure_inwg <= staticPressure1_inwg && point2.StaticPressure_inwg >= staticPressure2_inwg) || (point1.StaticPressure_inwg >= staticPressure1_inwg && point2.StaticPressure_inwg <= staticPressure2_inwg))
                {
                    // The matching segment is treated as the straight line SP = c4 + c3·Q. Setting
                    // it equal to the parabola gives c1·Q² − c3·Q + (c2 − c4) = 0, which is solved
                    // below.
                    double c3 = (point1.StaticPressure_inwg - point2.StaticPressure_inwg) / (point1.Airflow_cfm - point2.Airflow_cfm);
                    double c4 = (point2.StaticPressure_inwg) - (point2.Airflow_cfm * c3);

                    // We have to pick the correct of the two possible options. Two favorite ways to do this are having the operating point be on the min and max point of the fan curve.
                    // I will just take it on the greatest of the two x-values (since the x-values are always negative -> the x-value closest to zero, is the one of interest).

                    //x = (-b +/- sqrt((b^2) - (4*a*c))) / 2a
                    double possiblePoint1 = (c3 + Math.Sqrt(Math.Pow(c3, 2) - 4 * c1 * (c2 - c4))) / (2 * c1);
                    double possiblePoint2 = (c3 - Math.Sqrt(Math.Pow(c3, 2) - 4 * c1 * (c2 - c4))) / (2 * c1);

                    // Example: the parabola through (0, 0) and (2000 cfm, 4 in) gives c1 = 1e-6
                    // and c2 = 0. Segment (1000, 3.0)–(3000, 1.0) gives c3 = −0.001 and c4 = 4.
                    // The roots are 1561.6 and −2561.6, so 1561.6 cfm is kept, where both curves
                    // read about 2.44 in.
                    double airflow_cfm = Math.Max(possiblePoint1, possiblePoint2);

                    interpolatedPoint.Airflow_cfm = airflow_cfm;
                    // Power and pressure are interpolated linearly on the segment at the solved
                    // airflow; RPM is left unset on the returned point.
                    interpolatedPoint.Power_bhp = Solvers.LinearInterpolation(point1.Airflow_cfm, point1.Power_bhp, point2.Airflow_cfm, point2.Power_bhp, airflow_cfm);
                    interpolatedPoint.StaticPressure_inwg = Solvers.LinearInterpolation(point1.Airflow_cfm, point1.StaticPressure_inwg, point2.Airflow_cfm, point2.StaticPressure_inwg, airflow_cfm);

                    return interpolatedPoint;
                }
            }
            // Reached only when no segment crosses the parabola.
            throw new UnexpectedSituation($"Unable to calculate the approximate intersection of the fan curve. Point1: ({ExceptionHelper.FormatValue_CFM(airflowPoint1)}, {ExceptionHelper.FormatValue_inwg(staticPressurePoint1)}), Point2: ({ExceptionHelper.FormatValue_CFM(airflowPoint2)}, {ExceptionHelper.FormatValue_inwg(staticPressurePoint2)})");
        }

        /// <summary>
        /// Running with a dynamic model. Avoid using two brute force models, as this is slow and inconsitantly takes a long time.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="airflow_CFM"></param>
        /// <returns></returns>
        internal static double FindBHP(IFanDataSet data, double airflow_CFM)
        {
            // Builds a solver from every point of the data set, pairing brake horsepower with
            // airflow, and returns its linear guess at the requested airflow. Nothing is kept
            // between calls.
            SolverManager mgr = new(data.DataPoints.Select(p => new DataPoint(p.BrakeHorsepower, p.Airflow)));
            return mgr.GetNextGuess(SolverMethod.Linear, airflow_CFM);
        }

        /// <summary>
        /// Calculates the RPM of the fan based on the airflow, static pressure, properties of the fan and the inlet air conditions of the air stream.
        /// </summary>
        /// <param name="airflowSingleFan_acfm">Airflow per fan.</param>
        /// <param name="staticPressureStandardAir_inwg">Static pressure on a per standard calculation.</param>
        /// <param name="wheelWidth_in">Width of the fan wheel.</param>
        /// <param name="bandWidth_in">Width of the band.</param>
        /// <param name="wheelDiameter_in">Diameter of the fan wheel.</param>
        /// <param name="sourceDataFan">Fan manufacturer's data set.</param>
        /// <param name="rpmError">When an error occurs, a description will be returned.</param>
        /// <returns>0 if an error occurs, or the RPM of the fan as a positive non-zero number.</returns>
        internal static double CalculateRpm(
         double airflowSingleFan_acfm, double staticPressureStandardAir_inwg,
         double wheelWidth_in, double bandWidth_in, double wheelDiameter_in,
         FanDataSet sourceDataFan, out FanErrorCode rpmError)
        {
            // Starts with no error. Every error exit below also returns 0 rpm, except
            // AirFlowPerFanExceedsMax with a positive finite RPM, which keeps the computed value.
            rpmError = FanErrorCode.None;

            // Fraction of the wheel width left open by the band: a 20 in wheel with a 2 in band
            // gives 0.9. No band gives 1, which makes both band factors exactly 1.
            double bandSize_fraction = ((wheelWidth_in - bandWidth_in) / wheelWidth_in);
            double fanRPM_current = GuessFanRpmInitial(airflowSingleFan_acfm, staticPressureStandardAir_inwg, bandSize_fraction, sourceDataFan);

            // A negative or NaN pressure stops here with InvalidStaticPressure before any band
            // factor is evaluated, so the power-factor calls below never see a negative pressure.
            if (staticPressureStandardAir_inwg < 0 || double.IsNaN(staticPressureStandardAir_inwg))
            {
                rpmError = FanErrorCode.InvalidStaticPressure;
                fanRPM_current = 0d;
                return fanRPM_current;
            }
            double airflowAdjustment_fraction = CalculateBandAirflowAdjustmentFactor(staticPressureStandardAir_inwg,
                bandSize_fraction, fanRPM_current, wheelDiameter_in);
            CalculateBandBhpAdjustmentFactor(staticPressureStandardAir_inwg, bandSize_fraction,
                fanRPM_current, wheelDiameter_in);
            // Converts the requested actual airflow to base-curve airflow by undoing the speed
            // ratio and band factor. It is clamped between 1 cfm and the free-delivery airflow so
            // the curve lookup stays in range.
            double airflow_previous = Math.Max(1, Math.Min(sourceDataFan.AirflowFreeDeliveryPoint.Airflow_cfm,
                (airflowSingleFan_acfm / ((fanRPM_current / sourceDataFan.RPM) * airflowAdjustment_fraction))));

            for (int i = 0; i < 1000; i++)
            {
                double airflow_current = Math.Max(1, Math.Min(sourceDataFan.AirflowFreeDeliveryPoint.Airflow_cfm,
                    (airflowSingleFan_acfm / ((fanRPM_current / sourceDataFan.RPM) * airflowAdjustment_fraction))));
                // Averaging with the previous airflow damps the iteration so RPM and airflow do
                // not oscillate.
                airflow_current = (airflow_current + airflow_previous) / 2;
                FanPoint modifiedDesign = GetFanPointFromAirflow(sourceDataFan, airflow_current);

                // Base-curve pressure at that airflow, clamped between 0.001 in, which avoids
                // dividing by zero, and the base max point pressure.
                double staticPressuteBaseMaxPoint_inwg = Math.Max(0.001, Math.Min(sourceDataFan.StaticPressureBaseMaxPoint.StaticPressure_inwg, modifiedDesign.StaticPressure_inwg));
                // Fan law: pressure scales with speed squared, so RPM = base RPM · √(design SP /
                // base SP). Example: base RPM 1000, design 4 in and base 1 in give 2000 rpm.
                double fanRPM_next = Math.Pow(staticPressureStandardAir_inwg / staticPressuteBaseMaxPoint_inwg, 0.5) * sourceDataFan.RPM;

                // Converged when the relative change in RPM is at most 1e-5; the airflow used in
                // the last step is then checked against the curve limits.
                if (Math.Abs((fanRPM_current - fanRPM_next) / fanRPM_current) <= .00001) //Tests Equal Enough?
                {
                    // Airflow pinned at the free-delivery clamp means the request cannot be met on
                    // this curve, so the result is 0.
                    if (airflow_current >= sourceDataFan.AirflowFreeDeliveryPoint.Airflow_cfm)
                    {
                        rpmError = FanErrorCode.AirFlowPerFanExceedsFreeDelivery;
                        fanRPM_current = 0d;
                    }
                    // Airflow left of the base max point is flagged, but a positive finite RPM is
                    // still returned along with the flag.
                    if (airflow_current < sourceDataFan.StaticPressureBaseMaxPoint.Airflow_cfm)
                    {
                        rpmError = FanErrorCode.AirFlowPerFanExceedsMax;
                        if (double.IsNaN(fanRPM_current) || fanRPM_current <= 0)
                        {
                            fanRPM_current = 0d;
                        }
                    }
                    break;
                }
                else //Tests not Equal
                {
                    double fanRPM_hold = fanRPM_current;
                    airflow_previous = airflow_current;
                    // The next guess is the midpoint of the current and fan-law RPM: 1500 and 2000
                    // give 1750. The airflow band factor is then re-evaluated at that speed.
                    fanRPM_current = (fanRPM_next + fanRPM_hold) / 2;
                    airflowAdjustment_fraction = CalculateBandAirflowAdjustmentFactor(staticPressureStandardAir_inwg, bandSize_fraction, fanRPM_current, wheelDiameter_in);
                    CalculateBandBhpAdjustmentFactor(staticPressureStandardAir_inwg, bandSize_fraction, fanRPM_current, wheelDiameter_in);

                    if (double.IsNaN(fanRPM_current))
                    {
                        rpmError = FanErrorCode.InvalidStaticPressure;
                        fanRPM_current = 0d;
                        break;
                    }
                } //Loop on != condition
            }   // 1000 attempts
            // After 1000 passes without converging, the last RPM is returned with no error code
            // unless it is NaN.
            if (double.IsNaN(fanRPM_current))
            {
                rpmError = FanErrorCode.InvalidStaticPressure;
                fanRPM_current = 0d;
            }
            return fanRPM_current;
        }

        #endregion
        #region Adjust Fan Properties

        /// <summary>
        /// Updates FanProperties' StallLine.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="zeroAirflowPoint"></param>
        internal static void UpdateStallCurve(FanDataSet data, FanPoint zeroAirflowPoint)
        {
            // The stall line is the parabola through the zero-airflow point and the base max
            // point, sampled by GenerateSystemCurve.
            data.StallLine = GenerateSystemCurve(zeroAirflowPoint, data.StaticPressureBaseMaxPoint).ToList<FanPoint>();
        }

        internal static void UpdateSystemCurve(FanDataSet data, FanPoint zeroAirflowPoint, FanPoint operatingPoint)
        {
            // Built the same way through the operating point. CalculateMinimumAirflowBeforeStall
            // reads both lists, so both must be set before it runs.
            data.SystemCurve = GenerateSystemCurve(zeroAirflowPoint, operatingPoint).ToList<FanPoint>();
        }

        internal static void UpdateBlockedDuctStaticPressure(FanDataSet data)
        {
            // With no data points the blocked-duct pressure is 0.
            if (data.DataPoints.Count == 0)
            {
                data.BlockedDuctStaticPressure_inwg = 0;
                return;
            }

            // Run through list backwards to find when static pressure starts increasing by airflow
            int increasingPointIndex = data.DataPoints.Count - 1;
            // Finds the highest-index point with positive pressure; if no point is positive, the
            // scan starts at the last point.
            for (int i = increasingPointIndex; i >= 0; i--)
            {
                if (data.DataPoints[i].StaticPressure_inwg > 0)
                {
                    increasingPointIndex = i;
                    break;
                }
            }

            // Run the remainder of the list to get all the negatives
            double minimum = 0;
            // Walks toward lower indices while pressure does not fall, so the result is the peak
            // of that run. Example: pressures [3.0, 3.2, 2.5, 1.0, −0.5] start at index 3 (1.0),
            // climb through 2.5 and 3.2, stop at 3.0, and give 3.2. A negative starting pressure
            // stops the loop at once and leaves 0.
            for (int i = increasingPointIndex; i >= 0; i--)
            {
                if (data.DataPoints[i].StaticPressure_inwg < minimum)
                    break;
                minimum = data.DataPoints[i].StaticPressure_inwg;
            }
            data.BlockedDuctStaticPressure_inwg = minimum;
        }

        internal static void CalculateMinimumAirflowBeforeStall(FanDataSet data)
        {
            // Preliminary data preparation
            data.SystemCurve = data.SystemCurve.OrderBy(q => q.Airflow_cfm).ToList<FanPoint>();
            // Both lists are sorted by airflow so that First and Last give the end points used to
            // fit each parabola; an empty list makes First throw.
            data.StallLine = data.StallLine.OrderBy(q => q.Airflow_cfm).ToList<FanPoint>();

            FanPoint syscurv1 = data.SystemCurve.First();
            FanPoint syscurv2 = data.SystemCurve.Last();
            FanPoint stallcurv1 = data.StallLine.First();
            FanPoint stallcurv2 = data.StallLine.Last();

            double c1 = (syscurv2.StaticPressure_inwg - syscurv1.StaticPressure_inwg) / (Math.Pow(syscurv2.Airflow_cfm, 2) - Math.Pow(syscurv1.Airflow_cfm, 2));
            double c2 = syscurv1.StaticPressure_inwg - (c1 * Math.Pow(syscurv1.Airflow_cfm, 2));

            double c3 = (stallcurv2.StaticPressure_inwg - stallcurv1.StaticPressure_inwg) / (Math.Pow(stallcurv2.Airflow_cfm, 2) - Math.Pow(stallcurv1.Airflow_cfm, 2));
            double c4 = stallcurv1.StaticPressure_inwg - (c3 * Math.Pow(stallcurv1.Airflow_cfm, 2));

            // Setting c2 + c1·Q² equal to c4 + c3·Q² gives Q = √((c2 − c4)/(c3 − c1)). Example:
            // system c1 = 1e-6, c2 = 0.5 and stall c3 = 3e-6, c4 = 0 give Q = 500 cfm at 0.75 in.
            double airflow_cfm = Math.Sqrt((c2 - c4) / (c3 - c1));

            // A negative ratio means the parabolas do not cross at a real airflow; Math.Sqrt then
            // returns NaN and the minimum airflow is set to 0.
            if (double.IsNaN(airflow_cfm))
                airflow_cfm = 0;

            // Pressure is evaluated on the system curve at the crossing airflow. RPM comes from
            // the data set, and power is the same fixed 999 used for generated curve points.
            data.MinimumAirFlowBeforeStall = new FanPoint
            {
                Airflow_cfm = airflow_cfm,
                Power_bhp = 999,
                RPM = data.RPM,
                StaticPressure_inwg = c2 + (c1 * Math.Pow(airflow_cfm, 2))
            };
        }

        #endregion
        #region Dataset Adjustment

        internal static FanDataSet AdjustDataSet(FanDataSet sourceData, double rpmDesired, double wheelWidth_in, double bandSize_in, double wheelDiameter_in, double densityAirInlet_lbmFT3, double designSP_inwg)
        {
            // The result starts empty at the desired RPM. Every source point, plus the
            // free-delivery and base max points, is rescaled through FanPointAdjust.
            FanDataSet result = new(16) { RPM = rpmDesired };
            // Open-width fraction as in CalculateRpm; a value of 1 or more makes both band factors
            // 1 and leaves pure affinity-law scaling.
            double widthFraction = (wheelWidth_in - bandSize_in) / wheelWidth_in;
            foreach (FanPoint p in sourceData.DataPoints)
            {
                // Band factors are evaluated for each point at that point's source pressure and
                // the desired RPM. A negative source pressure makes the power factor throw
                // ArgumentOutOfRangeException.
                double CFMAdjustmentFactor = CalculateBandAirflowAdjustmentFactor(p.StaticPressure_inwg, widthFraction, rpmDesired, wheelDiameter_in);
                double BHPAdjustmentFactor = CalculateBandBhpAdjustmentFactor(p.StaticPressure_inwg, widthFraction, rpmDesired, wheelDiameter_in);
                result.DataPoints.Add(FanPointAdjust(p, sourceData.AirInlet.Density_lbmFT3, rpmDesired, densityAirInlet_lbmFT3, CFMAdjustmentFactor, BHPAdjustmentFactor));
            }

            double curveAirflow = CalculateBandAirflowAdjustmentFactor(sourceData.AirflowFreeDeliveryPoint.StaticPressure_inwg, widthFraction, rpmDesired, wheelDiameter_in);
            double curveBhp = CalculateBandBhpAdjustmentFactor(sourceData.AirflowFreeDeliveryPoint.StaticPressure_inwg, widthFraction, rpmDesired, wheelDiameter_in);
            // The limit points are adjusted the same way, so later checks against the adjusted set
            // use boundaries on the same speed and density.
            result.AirflowFreeDeliveryPoint = FanPointAdjust(sourceData.AirflowFreeDeliveryPoint, sourceData.AirInlet.Density_lbmFT3, rpmDesired, densityAirInlet_lbmFT3, curveAirflow, curveBhp);

            curveAirflow = CalculateBandAirflowAdjustmentFactor(sourceData.StaticPressureBaseMaxPoint.StaticPressure_inwg, widthFraction, rpmDesired, wheelDiameter_in);
            curveBhp = CalculateBandBhpAdjustmentFactor(sourceData.StaticPressureBaseMaxPoint.StaticPressure_inwg, widthFraction, rpmDesired, wheelDiameter_in);
            result.StaticPressureBaseMaxPoint = FanPointAdjust(sourceData.StaticPressureBaseMaxPoint, sourceData.AirInlet.Density_lbmFT3, rpmDesired, densityAirInlet_lbmFT3, curveAirflow, curveBhp);

            return result;
        }

        /// <summary>
        /// Static method to  adjust the fan data points to new RPM and inlet air density.
        /// </summary>
        /// <param name="sourceData">The supplier data point to be adjusted.</param>
        /// <param name="densitySource">Density that supplier data is on.</param>
        /// <param name="rpmNew">Desired RPM.</param>
        /// <param name="densityNew">Desired inlet density.</param>
        /// <param name="CFMAdjustmentFactor">CFM Adjustment Factor.</param>
        /// <param name="BHPAdjustmentFactor">BHP Adjustment Factor.</param>
        /// <returns></returns>
        internal static FanPoint FanPointAdjust(FanPoint sourceData, double densitySource,
            double rpmNew, double densityNew, double CFMAdjustmentFactor, double BHPAdjustmentFactor)
        {
            // Affinity Laws
            double speedRatio = rpmNew / sourceData.RPM.Value;
            // converts densitySource to new density
            double densityRatio = densityNew / densitySource;

            // Airflow scales with speed and the band factor only. Pressure scales with speed² and
            // density; power scales with speed³, density and the band factor. Example: 1000 to
            // 1200 rpm (ratio 1.2), density ratio 0.9 and factors of 1 turn 1000 cfm, 2 in, 1 bhp
            // into 1200 cfm, 2.592 in, 1.555 bhp. A source point without RPM makes .Value throw
            // InvalidOperationException.
            return new()
            {
                Airflow_cfm = sourceData.Airflow_cfm * speedRatio * CFMAdjustmentFactor,
                StaticPressure_inwg = sourceData.StaticPressure_inwg * Math.Pow(speedRatio, 2) * densityRatio,
                Power_bhp = sourceData.Power_bhp * Math.Pow(speedRatio, 3) * densityRatio * BHPAdjustmentFactor,
                RPM = rpmNew
            };
        }

        #endregion
        #region Points

        /// <summary>
        /// Calculates the fan static pressure using the given airflow and RPM values.
        /// </summary>
        /// <param name="airflowOfSingleFan">Airflow per fan.</param>
        /// <param name="RPM">RPM of fan.</param>
        /// <param name="sourceDataFan">Fan manufacturer's data set.</param>
        /// <returns>The fan static pressure.</returns>
        internal static double CalculateStaticPressureFromAirflowAndRPM(
            double airflowOfSingleFan, PsychrometricPoint airProperties, double RPM,
            double wheelWidth, double bandSize, double wheelDiameter, FanDataSet sourceDataFan)
        {
            double bandSize_fraction = ((wheelWidth - bandSize) / wheelWidth);

            // The loop repeats the base-curve lookup at the given airflow until two successive
            // results agree within 0.001 in. The first comparison is against 0, so the lookup
            // normally runs twice. It returns the data-set pressure with no speed, band or density
            // correction.
            double previousSp_inwg = 0;
            bool pass = false;
            do
            {
                FanPoint sourceDataSp = GetFanPointFromAirflow(sourceDataFan, airflowOfSingleFan);
                if (Calculation.Math.MathFunctions.WithinTolerance(previousSp_inwg, sourceDataSp.StaticPressure_inwg, 0.001))
                    pass = true;

                previousSp_inwg = sourceDataSp.StaticPressure_inwg;
            }
            while (!pass);
            return previousSp_inwg;
        }

        /// <summary>
        /// Calculates the fan characteristics when operating at a fixed RPM.
        /// </summary>
        /// <param name="airflowOfSingleFan">Airflow per fan.</param>
        /// <param name="airProperties">Actual inlet air conditions.</param>
        /// <param name="sourceDataFan">Fan manufacturer's data set.</param>
        /// <returns>Operating fan point.</returns>
        internal static FanPoint CalculateOperatingPointFromAirflowAtFixedSpeed(double airflowOfSingleFan, AirStreamPoint airProperties, FanDataSet sourceDataFan)
        {
            // Reads the point straight off the given data set by interpolation. Nothing is
            // rescaled here, so the result reflects whatever speed and density sourceDataFan is
            // already on.
            return GetFanPointFromAirflow(sourceDataFan, airflowOfSingleFan);
        }

        private static List<FanPoint> GenerateSystemCurve(FanPoint first, FanPoint last)
        {
            List<FanPoint> points = new List<FanPoint>();
            FanPoint lesser, greater;
            // Orders the two points by airflow so the curve always runs from zero up to the larger
            // airflow, whichever order they are passed in.
            if (first.Airflow_cfm > last.Airflow_cfm)
            {
                lesser = last;
                greater = first;
            }
            else
            {
                lesser = first;
                greater = last;
            }

            // Parabola SP = c2 + c1·Q² through both points. The points must differ in airflow;
            // otherwise the denominator is 0 and c1 becomes infinite or NaN.
            double c1 = (greater.StaticPressure_inwg - lesser.StaticPressure_inwg) / (Math.Pow(greater.Airflow_cfm, 2) - Math.Pow(lesser.Airflow_cfm, 2));
            double c2 = (lesser.StaticPressure_inwg) - (Math.Pow(lesser.Airflow_cfm, 2) * c1);

            int numberOfIntermediatePoints = 10;
            for (int i = 0; i < numberOfIntermediatePoints; i++)
            {
                // Ten evenly spaced airflows from 0 to the larger airflow, with step = larger/9.
                // Example: through (0, 0.5 in) and (1800 cfm, 2.0 in), c1 ≈ 4.63e-7 and c2 = 0.5,
                // so points run 0, 200, …, 1800 cfm and 600 cfm gets 0.667 in.
                double airflow_cfm = (greater.Airflow_cfm / (numberOfIntermediatePoints - 1)) * i;
                double staticPressure_inwg = (c1 * Math.Pow(airflow_cfm, 2)) + c2;
                double power_bhp = 999;
                FanPoint p = new()
                {
                    Airflow_cfm = Math.Round(airflow_cfm),
                    StaticPressure_inwg = Math.Round(staticPressure_inwg, 3),
                    Power_bhp = power_bhp,
                    RPM = greater.RPM
                };
                points.Add(p);
            }

            return points;
        }
        #endregion
        #region Fan Logic

        /// <summary>
        /// Loads fans when they are already housed together.
        /// </summary>
        /// <remarks>
        /// Examples:
        /// * RLF
        /// </remarks>
        /// <param name="fs"></param>
        /// <param name="scope"></param>
        /// <param name="designSP_inwg"></param>
        /// <param name="designAirflow_cfm"></param>
        /// <param name="designInletAirConditions"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private static List<FanAssemblyForSelection> LoadFanMotorCombination(FeatureStrings.FeatureString fs,
            FanScopeEnum scope, double designSP_inwg, double designAirflow_cfm,
            PsychrometricPoint designInletAirConditions, FanAssemblyData data, UnitOperationMode modeUsedForFanSizing, ModuleID moduleID)
        {
            List<FanAssemblyForSelection> foundFans = new();

            // Select last curve as the default
            var fandataDefinitions = data.Fan.Curve.OrderBy(p => p.SpeedSetting).Last();

            // Runs once per speed step up to that setting, and a null setting gives 0 passes and
            // no assemblies. Each pass builds a new assembly from the same top curve and the
            // record's first motor, which throws if the record has no motors.
            for (int i = 1; i <= fandataDefinitions.SpeedSetting.GetValueOrDefault(); i++)
            {
                FanAssemblyForSelection assembly = new(1) { ModuleId = moduleID, Fan = new Fan(data, new List<FanDataDefinition>() { fandataDefinitions }, data.Fan.Sound, data.MinimumOperatingFanEfficiency), FanDrive = data.Quantity.DriveType, FanScope = scope, SiteElevation_ft = designInletAirConditions.Altitude_ft };

                Motor motor = new(data.Motors.First());

                assembly.AddMotor(motor);

                // Fixed-speed operating point at the design airflow; the motor then takes its
                // operating RPM from it, or 0 when the point has none.
                assembly.Fan.SetOperatingPointWithAirflowAtFixedSpeed(designAirflow_cfm, designInletAirConditions);

                motor.RpmOperating = assembly.Fan.OperatingPointActual.RPM.GetValueOrDefault();
                assembly.ModeUsedForFanSizing = modeUsedForFanSizing;

                // Kept only when the curve delivers more than the design pressure at the design
                // airflow; equal pressure is rejected.
                if (assembly.Fan.OperatingPointActual.StaticPressure_inwg > designSP_inwg)
                    foundFans.Add(assembly);
            }

            return foundFans;
        }

        private static List<FanAssemblyForSelection> LoadFanAndMotors(FeatureStrings.FeatureString fs,
            FanScopeEnum fanScope, double designSP_inwg, double designCFM, double minimumVavBoxStaticPressure_inwg,
            PsychrometricPoint designInletAirConditions, FanAssemblyData data, UnitOperationMode modeUsedForFanSizing, ModuleID moduleID, PerformanceConfiguration config, double minimumBandWidth_in, bool hasVFDBypass)
        {// Set up variable data
            // One Fan and one assembly object are reused across band sizes, and the Fan's band,
            // error code and operating point are overwritten on each pass. The loop stops at the
            // first band that yields a motor, so at most one assembly is returned.
            Fan fan = new(data, data.Fan.Curve, data.Fan.Sound, data.MinimumOperatingFanEfficiency);
            // Motors are built once per call with the configuration. RpmOperating is written on
            // these instances, and those that pass are copied into the assembly.
            List<Motor> motors = data.Motors.Select(m => new Motor(m, config)).ToList();
            List<FanAssemblyForSelection> foundFans = new();
            FanAssemblyForSelection assembly = new(motors.Count)
            {
                FanEnergyIndexCalculationStandard = data.FanEnergyIndexCalculationStandard,
                FanEnergyIndexMotorEfficiencyCalculation = data.FanEnergyIndexMotorEfficiencyCalculation,
                SiteElevation_ft = designInletAirConditions.Altitude_ft
            };
            // Return and exhaust fans are both treated as exhaust for band selection. The Unit
            // scope and any other value leave back-draft dampers unset.
            bool fanIsExhaust = false;

            switch (fanScope)
            {
                case FanScopeEnum.Supply:
                    fan.HasBackDraftDampers = fs.UnitOptions.Has_SupplyFanBackDraftDampers;
                    fanIsExhaust = false;
                    break;
                case FanScopeEnum.Return:
                    fan.HasBackDraftDampers = fs.UnitOptions.Has_ReturnFanBackDraftDampers;
                    fanIsExhaust = true;
                    break;
                case FanScopeEnum.Exhaust:
                    fan.HasBackDraftDampers = fs.UnitOptions.Has_ExhaustFanBackDraftDampers;
                    fanIsExhaust = true;
                    break;
                case FanScopeEnum.Unit:
                default:
                    break;
            }

            fan.HasInletGrill = data.Quantity.HasInletScreen;
            fan.MinimumVavBoxStaticPressure_inwg = minimumVavBoxStaticPressure_inwg;

            for (int i = 0; i < fan.BandSizesAvailable.Count; i++)
            {
                // Set band size
                double bandSize_in = fan.BandSizesAvailable[i];
                // Exhaust-side fans accept only band sizes of 0 or less, while supply-side fans
                // accept any band of at least minimumBandWidth_in. Example: bands [0, 1, 2] with a
                // 1 in minimum give 1 and 2 for supply and only 0 for return or exhaust.
                double maxBandWidth_in = (fanIsExhaust ? 0d : double.MaxValue);
                if (((bandSize_in >= minimumBandWidth_in) || fanIsExhaust) && (bandSize_in <= maxBandWidth_in))
                {
                    fan.BandSizeSelected_in = bandSize_in;
                    fan.FanErrorCode = FanErrorCode.None;
                    // Fan operating point and validation tests
                    fan.SetOperatingPointAirflowAndStaticPressure(designCFM, designSP_inwg, designInletAirConditions);
                    bool isValid = fan.IsValid();
                    if (isValid || config.ShowInvalidFans)
                    {
                        // With ShowInvalidFans, an invalid fan is still listed, marked by a prefix
                        // on both its name and description.
                        if (config.ShowInvalidFans && !isValid)
                        {
                            fan.Name = "*!* " + fan.Name;
                            fan.Description = "*!* " + fan.Description;
                        }

                        // You pass the validation, set the rest of the data and grab the relevant nominal RPMs
                        assembly.ModuleId = moduleID;
                        assembly.Fan = fan;
                        assembly.FanDrive = data.Quantity.DriveType;
                        assembly.FanScope = fanScope;
                        assembly.ModeUsedForFanSizing = modeUsedForFanSizing;
                        assembly.HasVfdBypass = hasVFDBypass;

                        //Calculate Belt Loss
                        if (assembly.FanDrive == FanDriveType.NonAdjustableVFD)
                        {
                            // Belt loss is added only for the NonAdjustableVFD drive; it is the
                            // loss fraction times the single-fan operating power.
                            double beltInefficiencyOperating_fraction = CalculateBeltInefficiency_fraction(fan.OperatingPointActualSingleFan.Power_bhp);
                            assembly.BeltLossPower_bhp = beltInefficiencyOperating_fraction * fan.OperatingPointActualSingleFan.Power_bhp;
                        }
                        else
                        {
                            assembly.BeltLossPower_bhp = 0;
                        }

                        // Candidate motors need a nominal rating of at least the single-fan power.
                        // Operating RPM is the fan's RPM for FixedSpeed or the nameplate RPM for
                        // NonAdjustableVFD, and any other drive throws NotImplementedException.
                        foreach (Motor m in motors.Where(m => m.PowerNominal_hp >= fan.OperatingPointActualSingleFan.Power_bhp))
                        {
                            m.RpmOperating = assembly.FanDrive switch
                            {
                                FanDriveType.FixedSpeed => assembly.Fan.OperatingPointActualSingleFan.RPM.Value,
                                FanDriveType.NonAdjustableVFD => m.RpmNameplate,
                                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(FanDriveType)} ({assembly.FanDrive}).")
                            };

                            // A motor is added only when its own validity, the power check with
                            // belt loss and bypass rules, and the per-RPM limit all pass; the
                            // non-short-circuit & evaluates every check.
                            bool isNewMotorValid = IsMotorSizeValid(m, assembly.Fan.OperatingPointActualSingleFan, assembly.BeltLossPower_bhp, hasVFDBypass);
                            bool isThereSpaceForThisMotor = DoWeNeedMoreMotors(assembly.Motors, m);
                            if (m.IsValid & isNewMotorValid & isThereSpaceForThisMotor)
                            {
                                assembly.AddMotor(new(m));
                            }
                        }

                        // The first band that yields at least one motor ends the search; if no
                        // band does, the list stays empty.
                        if (assembly.Motors.Count > 0)
                        {
                            foundFans.Add(assembly);
                            break;
                        }
                    }
                }
            }

            return foundFans;
        }
        #endregion Fan Logic
        #region Fan Helper Functions

        private static bool IsMotorSizeValid(Motor motor, FanPoint operatingPoint, double beltLossPower_bhp, bool hasVFDBypass)
        {
            // Available power must strictly exceed fan power plus belt loss: 5 bhp plus a 0.25 bhp
            // loss needs more than 5.25 hp available.
            bool isFanPowerLessThanPowerAvailable = motor.PowerAvailable_hp > (operatingPoint.Power_bhp + beltLossPower_bhp);
            bool isMotorPowerLargeEnoughForControlMethod;

            // Without a VFD bypass no extra check applies; with one, the motor type decides.
            if (!hasVFDBypass)
            {
                isMotorPowerLargeEnoughForControlMethod = true;
            }
            else
            {
                switch (motor.Type)
                {
                    case MotorTypes.NEMABase:
                    case MotorTypes.NEMAInverterDuty:
                    case MotorTypes.ECMBase:
                    case MotorTypes.ECMInverterDuty:
                        // These motor types are rejected outright when a VFD bypass is present.
                        isMotorPowerLargeEnoughForControlMethod = false;
                        break;

                    case MotorTypes.NEMAPremiumEfficiency:
                    case MotorTypes.NEMAWithEnclosure:
                        // Power proportionality rule of thumb requires knowledge of the VFD's maximum speed and not fan's operating point.
                        // We must re-calculate what the fan point's max power will look at the VFD's maximum speed
                        double speedRatio = motor.RpmNameplate / operatingPoint.RPM.Value;
                        FanPoint vfdMaximumOperatingPoint = new()
                        {
                            RPM = motor.RpmNameplate,
                            Airflow_cfm = operatingPoint.Airflow_cfm * speedRatio,
                            StaticPressure_inwg = operatingPoint.StaticPressure_inwg * Math.Pow(speedRatio, 2),
                            Power_bhp = operatingPoint.Power_bhp * Math.Pow(speedRatio, 3)
                        };
                        isMotorPowerLargeEnoughForControlMethod = motor.PowerNominal_hp > vfdMaximumOperatingPoint.Power_bhp;
                        break;

                    default:
                        // Any other motor type throws, so a new type must be listed here before it
                        // can be used with a bypass.
                        throw new NotImplementedException($"{nameof(MotorTypes)}.{motor.Type} is not specified.");
                }
            }

            return isFanPowerLessThanPowerAvailable && isMotorPowerLargeEnoughForControlMethod;
        }

        /// <summary>
        /// This method will return the <see cref="MaxNumberOfMotorsToReturnPerNominalRpm"/> number of motors that match the RPM nominal and type.
        /// This is to avoid the problem where you have a large number of motors that all have the same exact nominal RPM. So if you have three Fixed Speed
        /// Fans, you have to list all of them, regardless of size or power that they come in, put into the same Fan Data.
        /// </summary>
        /// <param name="motors"></param>
        /// <param name="motor"></param>
        private static bool DoWeNeedMoreMotors(List<Motor> motors, Motor motor)
        {
            // Counts motors already in the assembly with the same nominal RPM and type. With three
            // 1800 rpm motors of one type, a fourth of that type is refused, but a motor of
            // another type is still accepted.
            return motors.Count(m => (m.RpmNominal == motor.RpmNominal) && (m.Type == motor.Type)) < MaxNumberOfMotorsToReturnPerNominalRpm;
        }

        /// <summary>
        /// Guesses the RPM of the fan by contructing linear equations using the airflow / static pressure of a set of wheel width's and calculating the RPM.
        /// </summary>
        /// <param name="designAirflow_cfm">Design CFM.</param>
        /// <param name="designSP_inwg">Design static pressure (inwg).</param>
        /// <param name="width_fraction"></param>
        /// <param name="sourceDataFan">A fan manufacture's data set.</param>
        private static double GuessFanRpmInitial(double designAirflow_cfm, double designSP_inwg, double width_fraction, FanDataSet sourceDataFan)
        {
            //From RMap 37
            double maxRPM = sourceDataFan.RPM;

            // Uses the last two data points, so the set needs at least two; with fewer, the index
            // throws ArgumentOutOfRangeException.
            int cornerpointIndex = sourceDataFan.DataPoints.Count - 1;

            // Apply band adjustment factor to data points
            double secondPointCFM = sourceDataFan.DataPoints[cornerpointIndex - 1].Airflow_cfm * width_fraction;
            double secondPointSP_inwg = sourceDataFan.DataPoints[cornerpointIndex - 1].StaticPressure_inwg;
            double firstPointCFM = sourceDataFan.DataPoints[cornerpointIndex].Airflow_cfm * width_fraction;
            double firstPointSP_inwg = sourceDataFan.DataPoints[cornerpointIndex].StaticPressure_inwg;

            double slope = (firstPointSP_inwg - secondPointSP_inwg) / (firstPointCFM - secondPointCFM);
            double intercept = firstPointSP_inwg - (slope * firstPointCFM);
            //This is consistent with Rmap 38 when FanWidth_fraction = 1
            double coefficient_a = -(slope * Math.Pow(designAirflow_cfm, 2)) / designSP_inwg;
            double coefficient_b = -(intercept * Math.Pow(designAirflow_cfm, 2)) / designSP_inwg;
            // The positive root is the airflow where the line meets the parabola. Example: points
            // (2000 cfm, 1.5 in) and (3000 cfm, 0.5 in), width 1, and a design of 2000 cfm at 2 in
            // give slope −0.001, intercept 3.5, a = 2000, b = −7e6 and a root of about 1828 cfm.
            double modifiedMaxFanCFM = (-coefficient_a + Math.Sqrt(Math.Pow(coefficient_a, 2) - (4d * coefficient_b))) / 2d;

            // Fan law: airflow scales with speed, so the guess is base RPM · design airflow /
            // root. In the example, a base of 1000 rpm gives about 1094 rpm.
            double guessRPM_initial = maxRPM * (designAirflow_cfm / modifiedMaxFanCFM);
            return guessRPM_initial;
        }

        private static double CalculateBandAirflowAdjustmentFactor(
            double designSP_inwg, double wheelWidth_fraction, double rpm,
            double wheelDiameter_in)
        {
            // A fraction of 1 or more, meaning no band, leaves the factor at exactly 1.
            double result = 1;
            if (wheelWidth_fraction < 1)
            {
                const double rpmRef = 1000;
                const double fanDiaRef = 27.4;

                // Pressure is normalised to the reference speed and wheel diameter in the
                // constants and capped at 2. Example: 1 in at 2000 rpm on a 27.4 in wheel gives
                // 0.25; 2 in at 1000 rpm gives 2.
                double x4b = Math.Min((designSP_inwg / (Math.Pow((rpm / rpmRef), 2) * Math.Pow((wheelDiameter_in / fanDiaRef), 2))), 2);

                // Polynomial in width fraction and normalised pressure, each up to the fourth
                // power, plus cross terms up to the third power in each; every term is weighted by
                // the coefficient at the matching index.
                result =
                    CoefficientsCFM_percent[0] +
                    (CoefficientsCFM_percent[1] * wheelWidth_fraction) +
                    (CoefficientsCFM_percent[2] * Math.Pow(wheelWidth_fraction, 2)) +
                    (CoefficientsCFM_percent[3] * Math.Pow(wheelWidth_fraction, 3)) +
                    (CoefficientsCFM_percent[4] * Math.Pow(wheelWidth_fraction, 4)) +
                    (CoefficientsCFM_percent[5] * x4b) +
                    (CoefficientsCFM_percent[6] * Math.Pow(x4b, 2)) +
                    (CoefficientsCFM_percent[7] * Math.Pow(x4b, 3)) +
                    (CoefficientsCFM_percent[8] * Math.Pow(x4b, 4)) +
                    (CoefficientsCFM_percent[9] * wheelWidth_fraction * x4b) +
                    (CoefficientsCFM_percent[10] * wheelWidth_fraction * Math.Pow(x4b, 2)) +
                    (CoefficientsCFM_percent[11] * wheelWidth_fraction * Math.Pow(x4b, 3)) +
                    (CoefficientsCFM_percent[12] * Math.Pow(wheelWidth_fraction, 2) * x4b) +
                    (CoefficientsCFM_percent[13] * Math.Pow(wheelWidth_fraction, 2) * Math.Pow(x4b, 2)) +
                    (CoefficientsCFM_percent[14] * Math.Pow(wheelWidth_fraction, 2) * Math.Pow(x4b, 3)) +
                    (CoefficientsCFM_percent[15] * Math.Pow(wheelWidth_fraction, 3) * x4b) +
                    (CoefficientsCFM_percent[16] * Math.Pow(wheelWidth_fraction, 3) * Math.Pow(x4b, 2)) +
                    (CoefficientsCFM_percent[17] * Math.Pow(wheelWidth_fraction, 3) * Math.Pow(x4b, 3));
            }
            return result;
        }

        private static double CalculateBandBhpAdjustmentFactor(double designSP_inwg, double wheelWidth_fraction, double rpm,
            double wheelDiameter_in)
        {
            // Unlike the airflow factor, the power factor rejects NaN or negative pressure with
            // ArgumentOutOfRangeException; zero passes.
            if (double.IsNaN(designSP_inwg) || designSP_inwg < 0)
                throw new ArgumentOutOfRangeException(nameof(designSP_inwg), $"{nameof(designSP_inwg)} ({designSP_inwg}) must be a valid number and greater than 0");

            double result = 1;
            if (wheelWidth_fraction < 1)
            {
                const double rpmRef = 1000;

                //reference Fan wheel diameter
                const double fanDiaRef = 27.4;

                // Same normalised pressure and cap as the airflow factor.
                double x4b = Math.Min((designSP_inwg / (Math.Pow((rpm / rpmRef), 2) * Math.Pow((wheelDiameter_in / fanDiaRef), 2))), 2);

                // Same term layout as the airflow polynomial, using the power coefficients; the
                // result multiplies brake horsepower in FanPointAdjust.
                result =
                    CoefficientsBHP_percent[0] +
                    (CoefficientsBHP_percent[1] * wheelWidth_fraction) +
                    (CoefficientsBHP_percent[2] * Math.Pow(wheelWidth_fraction, 2)) +
                    (CoefficientsBHP_percent[3] * Math.Pow(wheelWidth_fraction, 3)) +
                    (CoefficientsBHP_percent[4] * Math.Pow(wheelWidth_fraction, 4)) +
                    (CoefficientsBHP_percent[5] * x4b) +
                    (CoefficientsBHP_percent[6] * Math.Pow(x4b, 2)) +
                    (CoefficientsBHP_percent[7] * Math.Pow(x4b, 3)) +
                    (CoefficientsBHP_percent[8] * Math.Pow(x4b, 4)) +
                    (CoefficientsBHP_percent[9] * wheelWidth_fraction * x4b) +
                    (CoefficientsBHP_percent[10] * wheelWidth_fraction * Math.Pow(x4b, 2)) +
                    (CoefficientsBHP_percent[11] * wheelWidth_fraction * Math.Pow(x4b, 3)) +
                    (CoefficientsBHP_percent[12] * Math.Pow(wheelWidth_fraction, 2) * x4b) +
                    (CoefficientsBHP_percent[13] * Math.Pow(wheelWidth_fraction, 2) * Math.Pow(x4b, 2)) +
                    (CoefficientsBHP_percent[14] * Math.Pow(wheelWidth_fraction, 2) * Math.Pow(x4b, 3)) +
                    (CoefficientsBHP_percent[15] * Math.Pow(wheelWidth_fraction, 3) * x4b) +
                    (CoefficientsBHP_percent[16] * Math.Pow(wheelWidth_fraction, 3) * Math.Pow(x4b, 2)) +
                    (CoefficientsBHP_percent[17] * Math.Pow(wheelWidth_fraction, 3) * Math.Pow(x4b, 3));
            }

            return result; // Result = PowerAdjustmentFactor  
        }

        private static double CalculateDensityRatioActualOverStandard(double densityAir_lbmFT3)
        {
            // Ratio to the fixed 0.075 lbm/ft³ reference density: 0.0675 lbm/ft³ gives 0.9.
            return densityAir_lbmFT3 / 0.075;
        }

        private static double CalculateBeltInefficiency_fraction(double power_bhp)
        {
            double X0 = 9.027;
            double X1 = -3.351;
            double X2 = 1.032;
            double X3 = -0.178;
            double X4 = 0.01303;

            // Quartic polynomial in ln(power) that gives a percentage. Example: 1 bhp gives ln 0
            // and 9.027%; 10 bhp gives about 4.98%, or 0.498 bhp of belt loss. Power must be
            // positive, since Math.Log of 0 is negative infinity and of a negative is NaN.
            double ET = X0 + (X1 * Math.Log(power_bhp)) + (X2 * Math.Pow(Math.Log(power_bhp), 2)) + (X3 * Math.Pow(Math.Log(power_bhp), 3)) + (X4 * Math.Pow(Math.Log(power_bhp), 4));

            // Divides the percentage by 100 to a fraction, which LoadFanAndMotors multiplies by
            // fan power to get the belt loss.
            double beltEfficiency = ET / 100;
            return beltEfficiency;
        }
        #endregion
    }
}
