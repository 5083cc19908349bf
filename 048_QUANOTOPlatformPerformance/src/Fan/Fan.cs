/*
 * Models Quantity identical fans that split the airflow evenly and share one static pressure and
 * speed. Load reads the wheel geometry, a measured single-fan curve and inlet/outlet sound
 * records, and it reads these into this object. Operating points can then be solved from airflow
 * plus static pressure, airflow plus RPM, or airflow at the test speed. Each solve has FanManager
 * rescale the source curve to an RPM and air density, reads BHP or static pressure off that curve,
 * and takes sound levels from SoundHelper. It then writes the bank and single-fan points, at
 * actual and at standard air, through SetOperatingPoints. FanErrorCode collects flags from those
 * solves and from IsValid, and ConvertToOutput runs IsValid before it copies the code out.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Sound;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Fan
{
    internal class Fan : IFan
    {
        #region Constructors

        /// <summary>
        /// Creates empty data sets, operating points and sound points so the Load overloads and the
        /// solve methods can write into them without null checks. SourceDataSoundInlet,
        /// SourceDataSoundOutlet and BandSizesAvailable stay null until Load or an object
        /// initializer sets them.
        /// </summary>
        public Fan()
        {
            PerformanceDataAtOperatingAirSingleFan = new FanDataSet();
            PerformanceDataAtStandardAirSingleFan = new FanDataSet();
            SourceDataFanSingleFan = new FanDataSet();

            OperatingPointActual = new FanPoint();
            OperatingPointStandardAir = new FanPoint();

            OperatingPointActualSingleFan = new FanPoint();
            OperatingPointStandardAirSingleFan = new FanPoint();

            SoundInlet = new SoundPoint();
            SoundOutlet = new SoundPoint();
            AirStreamEntering = new AirStreamPoint();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, because Load writes into
        /// SourceDataFanSingleFan and its DataPoints, which must already exist.
        /// </summary>
        public Fan(FanAssemblyData fanDefinition, List<FanData> fanCurveData, List<FanSound> fanSoundData, double minimumOperatingFanEfficiency) : this()
        {
            Load(fanDefinition, fanCurveData, fanSoundData, minimumOperatingFanEfficiency);
        }

        /// <summary>
        /// Builds a single fan from a fan record. The Entity.Fan overload of Load fixes Quantity at
        /// 1.
        /// </summary>
        public Fan(Entity.Fan fanDefinition, List<FanData> fanCurveData, List<FanSound> fanSoundData, double minimumOperatingFanEfficiency) : this()
        {
            Load(fanDefinition, fanCurveData, fanSoundData, minimumOperatingFanEfficiency);
        }
        #endregion Constructors

        #region IFan

        /// <summary>
        /// These data sets describe one fan. Bank totals come from multiplying airflow and BHP by
        /// Quantity in SetOperatingPoints, not from these curves.
        /// </summary>
        public IFanDataSet PerformanceDataAtOperatingAirSingleFan { get; set; }
        public IFanDataSet PerformanceDataAtStandardAirSingleFan { get; set; }
        public IFanDataSet SourceDataFanSingleFan { get; set; }
        public FanSoundCurve SourceDataSoundInlet { get; set; }
        public FanSoundCurve SourceDataSoundOutlet { get; set; }

        /// <summary>
        /// Only SetOperatingPoints fills these points. The actual-air points hold the values as
        /// solved, and the standard-air points divide static pressure and BHP by the density ratio.
        /// </summary>
        public IFanPoint OperatingPointActual { get; private set; }
        public IFanPoint OperatingPointStandardAir { get; private set; }
        public IFanPoint OperatingPointActualSingleFan { get; private set; }
        public IFanPoint OperatingPointStandardAirSingleFan { get; private set; }

        public int Quantity { get; set; }

        public FanStyle FanStyle { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double WheelDiameter { get; set; }
        public double WheelWidth { get; set; }
        public double BladePitch { get; set; }
        public double BandSizeSelected { get; set; }
        public double RPMMax { get; set; }
        public int BladeQuantity { get; set; }
        public double WR2 { get; set; }
        public double Weight { get; set; }
        public double InletArea_ft2 { get; set; }
        public double OutletArea_ft2 { get; set; }
        public ISoundPoint SoundInlet { get; set; }
        public ISoundPoint SoundOutlet { get; set; }
        public string FanFeatureCode1 { get; set; }
        public string FanFeatureValue1 { get; set; }
        public bool IsFullWidthFan { get; private set; }
        public double MinimumOperatingEfficiency { get; private set; }
        public FanErrorCode FanErrorCode { get; set; }
        public int SpeedSetting { get; set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public double PressureDropAirSide { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// Enum.HasFlag returns true when every bit of OperatingMode is set in
        /// ActiveModesOfOperation. A zero-valued OperatingMode therefore always counts as active.
        /// </summary>
        public bool IsComponentActive { get => ActiveModesOfOperation.HasFlag(OperatingMode); }
        public double MinimumVavBoxStaticPressure { get; set; }
        /// <summary>
        /// This is the drop across the inlet grill and backdraft dampers, computed per fan from the
        /// airflow. It is added to the unit static pressure before the curve search.
        /// </summary>
        public double PressureDropInternalFan { get; private set; }
        /// <summary>
        /// Holds the static pressure passed in by the caller, before the internal fan drop is
        /// added.
        /// </summary>
        public double PressureDropUnitLessFan { get; private set; }
        public bool HasInletGrill { get; set; }
        public bool HasBackDraftDampers { get; set; }
        public List<double> BandSizesAvailable { get; set; }
        public double InletVelocity_fpm { get; private set; }
        public double OutletVelocity_fpm { get; private set; }
        public double TipSpeed_fpm { get; private set; }
        /// <summary>
        /// Holds the highest static pressure in the standard-air curve after an airflow/static
        /// solve. The other two solve methods leave it unchanged.
        /// </summary>
        public double BlockedAirMaxStatic { get; private set; }

        /// <summary>
        /// This one instance does the curve scaling, RPM search and BHP lookup for every solve
        /// method. Load uses its own temporary FanManager instead.
        /// </summary>
        private readonly FanManager manager = new FanManager();

        /// <summary>
        /// Adds flags to FanErrorCode but never clears it, so flags from the last solve and from
        /// earlier IsValid calls remain. The result is true only when no flag has been added since
        /// the code was last reset to SUCCESS.
        /// </summary>
        public bool IsValid()
        {
            if (OperatingPointActual.RPM > RPMMax)
            {
                FanErrorCode |= FanErrorCode.RPM_OPERATING_POINT_IS_ABOVE_MAX_RPM;
            }
            // Compares per-fan airflow against the base-max static point that Load found on the
            // source curve. An airflow lower than that point sits left of the usable curve.
            if (OperatingPointActualSingleFan.Airflow < PerformanceDataAtOperatingAirSingleFan.StaticPressureBaseMaxPoint.Airflow)
            {
                FanErrorCode |= FanErrorCode.OPERATING_POINT_IS_TO_THE_LEFT_OPERATING_CURVE;
            }
            // The bound comes from the constructor argument stored by Load. It is compared with
            // the bank point's efficiency, which is a property of IFanPoint.
            if (OperatingPointActual.Efficiency < MinimumOperatingEfficiency)
            {
                FanErrorCode |= FanErrorCode.OPERATING_POINT_IS_BELOW_MIN_FAN_EFF;
            }
            return FanErrorCode == FanErrorCode.SUCCESS;
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs)
        {
            // Returns a new empty list on every call, so no pre-performance rule is reported for a
            // fan.
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // The result comes from ValidationService alone. The feature string and DAO are not
            // passed on to it.
            return ValidationService.PostComponentPerformanceValidateFan();
        }

        #endregion IFan

        /// <summary>
        /// Sets the operating point data.
        /// </summary>
        /// <param name="operatingAirflow"></param>
        /// <param name="operatingStaticPressure"></param>
        /// <param name="airInlet"></param>
        public void SetOperatingPointAirflowAndStaticPressure(double operatingAirflow, double operatingStaticPressure, IPsychrometricPoint airInlet)
        {
            // Resets the accumulated flags so that errors from an earlier solve do not carry into
            // this one.
            FanErrorCode = FanErrorCode.SUCCESS;

            // This call must come before SetOperatingPoints, because it also sets
            // InletVelocity_fpm and OutletVelocity_fpm for this airflow.
            PressureDropInternalFan = CalculateInternalPressureDrop(operatingAirflow);
            PressureDropUnitLessFan = operatingStaticPressure;

            // Preliminary operating point without BHP and RPM
            SetOperatingPoints(operatingAirflow, operatingStaticPressure + PressureDropInternalFan, 0, 0, airInlet);

            // Find the RPM for the curve that matches the operating point
            FanErrorCode fanErrorCode = FanErrorCode.SUCCESS;
            // Reads per-fan airflow and standard-air static pressure from the preliminary point
            // set just above, so that SetOperatingPoints call must run first. The RPM search works
            // on the unscaled source curve, and any error flag it raises is merged in on the next
            // line.
            var rpm = manager.CalculateRPMFromAirflowAndStaticPressure(OperatingPointStandardAirSingleFan.Airflow, OperatingPointStandardAirSingleFan.StaticPressure, WheelWidth, BandSizeSelected, WheelDiameter, SourceDataFanSingleFan, out fanErrorCode);
            FanErrorCode |= fanErrorCode;

            // 0.075 is passed where the next call passes the inlet air's density, which makes this
            // the standard-air copy of the curve. Both copies are scaled to the solved RPM and
            // anchored at the standard-air static pressure.
            PerformanceDataAtStandardAirSingleFan = manager.AdjustDataSet(SourceDataFanSingleFan, rpm, WheelWidth, BandSizeSelected, WheelDiameter, 0.075, OperatingPointStandardAirSingleFan.StaticPressure);
            PerformanceDataAtOperatingAirSingleFan = manager.AdjustDataSet(SourceDataFanSingleFan, rpm, WheelWidth, BandSizeSelected, WheelDiameter, airInlet.Density, OperatingPointStandardAirSingleFan.StaticPressure);
            // The fourth argument is the unblocked share of the wheel width in percent. For
            // example, width 10 with band 2 gives (10 − 2) / 10 × 100 = 80. The single-fan point
            // used here still carries the preliminary RPM and BHP of zero; only its airflow and
            // static pressure are final.
            SoundInlet = SoundHelper.FanSoundCalculate(SourceDataSoundInlet, OperatingPointActualSingleFan.Airflow, OperatingPointActualSingleFan.StaticPressure, rpm, (WheelWidth - BandSizeSelected) / WheelWidth * 100, Quantity);
            SoundOutlet = SoundHelper.FanSoundCalculate(SourceDataSoundOutlet, OperatingPointActualSingleFan.Airflow, OperatingPointActualSingleFan.StaticPressure, rpm, (WheelWidth - BandSizeSelected) / WheelWidth * 100, Quantity);

            // Both points sit at zero airflow and the solved RPM. The first anchors the system
            // curve at the minimum VAV box static, and the second anchors the stall curve at zero
            // static.
            FanPoint vavBoxStaticAtFreedeliveryPoint = new FanPoint() { Airflow = 0, BrakeHorsepower = 0, RPM = rpm, StaticPressure = MinimumVavBoxStaticPressure };
            FanPoint freeDeliveryAtFixedRpm = new FanPoint() { Airflow = 0, BrakeHorsepower = 0, RPM = rpm, StaticPressure = 0 };
            manager.UpdateStallCurve(SourceDataFanSingleFan, freeDeliveryAtFixedRpm);
            manager.UpdateStallCurve(PerformanceDataAtOperatingAirSingleFan, freeDeliveryAtFixedRpm);
            manager.UpdateStallCurve(PerformanceDataAtStandardAirSingleFan, freeDeliveryAtFixedRpm);

            // The source curve gets an empty FanPoint as its operating point, while each scaled
            // curve gets the matching single-fan operating point.
            manager.UpdateSystemCurve(SourceDataFanSingleFan, vavBoxStaticAtFreedeliveryPoint, new FanPoint());
            manager.UpdateSystemCurve(PerformanceDataAtOperatingAirSingleFan, vavBoxStaticAtFreedeliveryPoint, OperatingPointActualSingleFan);
            manager.UpdateSystemCurve(PerformanceDataAtStandardAirSingleFan, vavBoxStaticAtFreedeliveryPoint, OperatingPointStandardAirSingleFan);
            // Runs after the stall and system curves are updated on all three data sets, since the
            // minimum airflow before stall is worked out on those updated sets.
            manager.CalculateMinimumAirFlowBeforeStall(SourceDataFanSingleFan);
            manager.CalculateMinimumAirFlowBeforeStall(PerformanceDataAtOperatingAirSingleFan);
            manager.CalculateMinimumAirFlowBeforeStall(PerformanceDataAtStandardAirSingleFan);
            // Find the Brake Horse Power required at the supplied airflow
            // Update the BHP with the calculated value.

            var brakeHorsepowerAtCurvePoint = manager.FindBHP(PerformanceDataAtOperatingAirSingleFan, OperatingPointActualSingleFan.Airflow);
            // The curve BHP belongs to one fan at operating density. It is multiplied by Quantity
            // here, and SetOperatingPoints divides it again for the single-fan points.
            var brakeHorsepowerAtOperatingPoint = brakeHorsepowerAtCurvePoint * Quantity;
            // Rewrites all four operating points, now with BHP and RPM. The internal drop stays
            // included in the static pressure.
            SetOperatingPoints(operatingAirflow, operatingStaticPressure + PressureDropInternalFan, brakeHorsepowerAtOperatingPoint, rpm, airInlet);
            // The 1/12 factor converts the wheel diameter to feet, so WheelDiameter is taken in
            // inches. For example, 24 in at 1000 rpm gives 2 × π × 1000 ≈ 6283 fpm.
            TipSpeed_fpm = WheelDiameter * (1d / 12) * Math.PI * rpm;
            // Enumerable.Max throws InvalidOperationException if the standard-air data set has no
            // points.
            BlockedAirMaxStatic = PerformanceDataAtStandardAirSingleFan.DataPoints.Max(x => x.StaticPressure);
        }

        /// <summary>
        /// Works per fan: the airflow is divided by Quantity before the velocities are found. An
        /// area that is NaN (missing in Load) or not positive leaves its velocity at 0.
        /// </summary>
        private double CalculateInternalPressureDrop(double airflow)
        {
            double totalInternalDrop = 0d;
            double airflowPerFan = airflow / Quantity;
            InletVelocity_fpm = 0;
            OutletVelocity_fpm = 0;

            if (!double.IsNaN(InletArea_ft2) && InletArea_ft2 > 0)
            {
                InletVelocity_fpm = airflowPerFan / InletArea_ft2;
            }

            if (!double.IsNaN(OutletArea_ft2) && OutletArea_ft2 > 0)

            {
                OutletVelocity_fpm = airflowPerFan / OutletArea_ft2;
            }

            if (HasInletGrill)
            {
                // The grill drop grows with the square of inlet velocity. At 800 fpm it is 0.44 ×
                // (800 / 4005)² ≈ 0.0176.
                double pressureDropInletGrill = 0.44 * Math.Pow((InletVelocity_fpm / 4005), 2);
                totalInternalDrop = totalInternalDrop + pressureDropInletGrill;
            }
            if (HasBackDraftDampers)
            {
                // The damper drop is computed from the inlet velocity and keeps a 0.10 floor at
                // zero velocity. At 800 fpm it is 0.0574 + 0.0085 + 0.10 ≈ 0.166.
                double pressureDropBackDamper = (8.96293E-08 * Math.Pow(InletVelocity_fpm, 2)) + (1.06044077E-05 * InletVelocity_fpm) + 0.10;
                totalInternalDrop = totalInternalDrop + pressureDropBackDamper;
            }
            return totalInternalDrop;
        }

        /// <summary>
        /// Solves the static pressure at a fixed RPM. This path does not reset FanErrorCode or
        /// recompute PressureDropInternalFan, TipSpeed_fpm or BlockedAirMaxStatic, so those keep
        /// their values from earlier calls.
        /// </summary>
        public void SetOperatingPointAirflowAndRPM(double operatingAirflow, double RPM, IPsychrometricPoint airInlet, bool resetAirFlowIfError = false)
        {
            double airflowPerFan = operatingAirflow / Quantity;
            // Update the fan curve and stall curve for the RPM specified
            PerformanceDataAtStandardAirSingleFan = manager.AdjustDataSet(SourceDataFanSingleFan, RPM, WheelWidth, BandSizeSelected, WheelDiameter, 0.075, 0d);
            PerformanceDataAtOperatingAirSingleFan = manager.AdjustDataSet(SourceDataFanSingleFan, RPM, WheelWidth, BandSizeSelected, WheelDiameter, airInlet.Density, 0d);
            // The free-delivery point is the highest airflow the scaled curve reaches at this RPM.
            // For example, with free delivery 6000, Quantity 2 and a request of 14000, the per-fan
            // 7000 exceeds the curve and gets clamped to 6000, making the total 12000, or the
            // method throws if clamping is off.
            if (PerformanceDataAtOperatingAirSingleFan.AirflowFreeDeliveryPoint.Airflow < airflowPerFan)
            {
                if (resetAirFlowIfError)
                {
                    airflowPerFan = PerformanceDataAtOperatingAirSingleFan.AirflowFreeDeliveryPoint.Airflow;
                    operatingAirflow = airflowPerFan * Quantity;
                }
                else
                {
                    throw new ArgumentOutOfRangeException($"Air flow of {airflowPerFan} cfm is too great for this fan ({Name}) at {RPM} rpm.");
                }
            }
            // Find the static pressure required at the supplied airflow
            // Update the static pressure the calculated value.
            var staticPressureAtOperatingPoint = manager.CalculateStaticPressureFromAirflowAndRPM(airflowPerFan, airInlet, RPM, WheelWidth, BandSizeSelected, WheelDiameter, PerformanceDataAtOperatingAirSingleFan);
            SoundInlet = SoundHelper.FanSoundCalculate(SourceDataSoundInlet, airflowPerFan, staticPressureAtOperatingPoint, RPM, (WheelWidth - BandSizeSelected) / WheelWidth * 100, Quantity);
            SoundOutlet = SoundHelper.FanSoundCalculate(SourceDataSoundOutlet, airflowPerFan, staticPressureAtOperatingPoint, RPM, (WheelWidth - BandSizeSelected) / WheelWidth * 100, Quantity);

            // Find the Brake Horse Power required at the supplied airflow
            // Update the BHP with the calculated value.
            var brakeHorsepowerAtCurvePoint = manager.FindBHP(PerformanceDataAtOperatingAirSingleFan, airflowPerFan);
            var brakeHorsepowerAtOperatingPoint = brakeHorsepowerAtCurvePoint * Quantity;

            // Gets the possibly clamped total airflow, so AirStreamEntering and the bank point
            // match what the fan can actually move.
            SetOperatingPoints(operatingAirflow, staticPressureAtOperatingPoint, brakeHorsepowerAtOperatingPoint, RPM, airInlet);
        }

        /// <summary>
        /// Uses the source curve's own RPM (the test RPM from Load) as the fixed speed. The static
        /// pressure and speed are then read from the curve at the requested airflow rather than
        /// solved for.
        /// </summary>
        public void SetOperatingPointWithAirflowAtFixedSpeed(double operatingAirflowOfAllFans, IPsychrometricPoint airInlet)
        {
            double airflowPerFan = operatingAirflowOfAllFans / Quantity;
            FanErrorCode = FanErrorCode.SUCCESS;
            // Resets the flags first, so only the airflow check's result carries into this solve.
            // An invalid airflow is flagged, and the solve still goes on.
            FanErrorCode |= manager.AirFlowValid(SourceDataFanSingleFan, airflowPerFan);
            // Update the fan curve and stall curve for the RPM specified
            PerformanceDataAtStandardAirSingleFan = manager.AdjustDataSet(SourceDataFanSingleFan, SourceDataFanSingleFan.RPM, WheelWidth, BandSizeSelected, WheelDiameter, 0.075, 0d);
            PerformanceDataAtOperatingAirSingleFan = manager.AdjustDataSet(SourceDataFanSingleFan, SourceDataFanSingleFan.RPM, WheelWidth, BandSizeSelected, WheelDiameter, airInlet.Density, 0d);

            // Find the static pressure required at the supplied airflow
            // Update the static pressure the calculated value.
            var pointAtCurve = manager.GetFanPointFromAirflow(PerformanceDataAtOperatingAirSingleFan, airflowPerFan);
            // If the curve point has no RPM, GetValueOrDefault passes 0 to the sound calculation
            // and later to SetOperatingPoints.
            SoundInlet = SoundHelper.FanSoundCalculate(SourceDataSoundInlet, airflowPerFan, pointAtCurve.StaticPressure, pointAtCurve.RPM.GetValueOrDefault(), (WheelWidth - BandSizeSelected) / WheelWidth * 100, Quantity);
            SoundOutlet = SoundHelper.FanSoundCalculate(SourceDataSoundOutlet, airflowPerFan, pointAtCurve.StaticPressure, pointAtCurve.RPM.GetValueOrDefault(), (WheelWidth - BandSizeSelected) / WheelWidth * 100, Quantity);

            // Find the Brake Horse Power required at the supplied airflow
            // Update the BHP with the calculated value.
            var brakeHorsepowerAtCurvePoint = manager.FindBHP(PerformanceDataAtOperatingAirSingleFan, airflowPerFan);
            var brakeHorsepowerAtOperatingPoint = brakeHorsepowerAtCurvePoint * Quantity;

            SetOperatingPoints(operatingAirflowOfAllFans, pointAtCurve.StaticPressure, brakeHorsepowerAtOperatingPoint, pointAtCurve.RPM.GetValueOrDefault(), airInlet);
        }

        /// <summary>
        /// Takes bank totals and derives the other three points. Airflow and BHP are divided by
        /// Quantity for single-fan points, and static pressure and RPM are the same for one fan as
        /// for the bank.
        /// </summary>
        private void SetOperatingPoints(double operatingAirflow, double operatingStaticPressure, double operatingBrakeHorsePower, double rpm, IPsychrometricPoint airInlet)
        {
            #region All Fans
            // Round the operating points

            var airflowRounded = 0;
            // Rounding digits: airflow and RPM are kept to whole numbers, static pressure and BHP
            // to two decimals. For example, 10000.4 cfm with Quantity 2 stores 10000 and 5000.
            var staticPressureRounded = 2;
            var brakeHorsepowerRounded = 2;
            var rpmRounded = 0;

            OperatingPointActual.Airflow = Math.Round(operatingAirflow, airflowRounded);
            OperatingPointActual.StaticPressure = Math.Round(operatingStaticPressure, staticPressureRounded);
            OperatingPointActual.BrakeHorsepower = Math.Round(operatingBrakeHorsePower, brakeHorsepowerRounded);
            OperatingPointActual.RPM = Math.Round(rpm, rpmRounded);
            #endregion All Fans

            #region Per Fan
            // Set the individual fan operating point data
            OperatingPointActualSingleFan.Airflow = Math.Round(operatingAirflow / Quantity, airflowRounded);
            OperatingPointActualSingleFan.StaticPressure = Math.Round(operatingStaticPressure, staticPressureRounded);
            OperatingPointActualSingleFan.BrakeHorsepower = Math.Round(operatingBrakeHorsePower / Quantity, brakeHorsepowerRounded);
            OperatingPointActualSingleFan.RPM = Math.Round(rpm, rpmRounded);
            #endregion Per Fan

            OperatingPointStandardAir.Airflow = Math.Round(operatingAirflow, airflowRounded);
            // Dividing by the actual-to-standard density ratio converts to standard air. For
            // example, with ratio 0.9 a static of 2.00 becomes 2.22. Airflow and RPM are not
            // converted.
            OperatingPointStandardAir.StaticPressure = Math.Round(operatingStaticPressure / manager.DensityRatioActualOverStandard(airInlet), staticPressureRounded);
            OperatingPointStandardAir.BrakeHorsepower = Math.Round(operatingBrakeHorsePower / manager.DensityRatioActualOverStandard(airInlet), brakeHorsepowerRounded);
            OperatingPointStandardAir.RPM = Math.Round(rpm, rpmRounded);

            // Set the individual fan operating point data
            OperatingPointStandardAirSingleFan.Airflow = Math.Round(operatingAirflow / Quantity, airflowRounded);
            OperatingPointStandardAirSingleFan.StaticPressure = Math.Round(operatingStaticPressure / manager.DensityRatioActualOverStandard(airInlet), staticPressureRounded);
            // BHP is divided both by the density ratio and by Quantity. For example, 10 bhp, ratio
            // 0.9 and 2 fans gives 5.56.
            OperatingPointStandardAirSingleFan.BrakeHorsepower = Math.Round(operatingBrakeHorsePower / manager.DensityRatioActualOverStandard(airInlet) / Quantity, brakeHorsepowerRounded);
            OperatingPointStandardAirSingleFan.RPM = Math.Round(rpm, rpmRounded);

            // Replaces the entering air stream with a new point for the bank airflow at the
            // inlet's dry bulb, grains and altitude.
            AirStreamEntering = new AirStreamPoint(
                AirStreamPointFlowInputOption.AirflowInSingleUnit,
                operatingAirflow,
                PsychrometricInputOption.DryBulbAndGrains,
                airInlet.DryBulb,
                airInlet.Grains,
                airInlet.Altitude
                );
        }

        #region Private methods

        /// <summary>
        /// Loads the fan from an assembly definition.
        /// </summary>
        /// <param name="fanDefinition"></param>
        /// <param name="fanCurveData"></param>
        private void Load(FanAssemblyData fanDefinition, List<FanData> fanCurveData, List<FanSound> fanSoundData, double minimumOperatingFanEfficiency)
        {
            // Optional numeric fields become NaN when missing. Other code tests for NaN, for
            // example the area checks in CalculateInternalPressureDrop and the RPM fill in
            // LoadCurveData.
            Quantity = fanDefinition.FanQuantity;
            Name = fanDefinition.FanName;
            Description = fanDefinition.Description;
            SourceDataFanSingleFan.RPM = fanDefinition.RPMTest ?? double.NaN;
            WheelDiameter = fanDefinition.FanDiameter ?? double.NaN;
            WheelWidth = fanDefinition.Width ?? double.NaN;
            BladePitch = fanDefinition.Pitch ?? double.NaN;
            RPMMax = fanDefinition.RPMMax ?? double.NaN;
            MinimumOperatingEfficiency = minimumOperatingFanEfficiency;

            // ToUpper throws if FanStyle is null, and any code other than P, A, FC or F throws
            // NotImplementedException.
            switch (fanDefinition.FanStyle.ToUpper())
            {
                case "P":
                    FanStyle = FanStyle.PlugFan;
                    break;
                case "A":
                    FanStyle = FanStyle.AxialFan;
                    break;
                case "FC":
                case "F":
                    FanStyle = FanStyle.ForwardCurvedCentrifugal;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // A missing blade count is stored as short.MinValue (−32768) rather than 0.
            BladeQuantity = fanDefinition.FanBladeQuantity ?? short.MinValue;
            WR2 = fanDefinition.WR2 ?? double.NaN;
            Weight = fanDefinition.Weight ?? double.NaN;
            InletArea_ft2 = fanDefinition.InletArea ?? double.NaN;
            OutletArea_ft2 = fanDefinition.OutletArea ?? double.NaN;
            FanFeatureCode1 = fanDefinition.FanSizeFeatureCode;
            FanFeatureValue1 = fanDefinition.FanSizeFeatureValue;
            IsFullWidthFan = fanDefinition.IsFullWidthFan;
            BandSizesAvailable = new List<double>();

            if (fanDefinition.AvailableFanBands != null)
            {
                // Splits the semicolon list and keeps each parsable value once, in order. Blank or
                // unparsable entries are skipped, and double.TryParse follows the current culture.
                // For example, "2;4;4;x" yields 2 and 4, and 0 is then put in front to give 0, 2,
                // 4.
                foreach (var s in fanDefinition.AvailableFanBands?.Split(';'))
                {
                    if (!string.IsNullOrWhiteSpace(s) && double.TryParse(s, out double value) && !BandSizesAvailable.Contains(value))
                    {
                        BandSizesAvailable.Add(value);
                    }
                }
            }
            // Add default size
            if (!BandSizesAvailable.Contains(0))
            {
                BandSizesAvailable.Insert(0, 0);
            }

            // First throws if the curve list is empty, so at least one curve record is required.
            // The speed setting comes from the first record as given, not the lowest airflow.
            SpeedSetting = fanCurveData.First().SpeedSetting ?? default;
            // The curve must be loaded before the base-max lookup below, which searches
            // SourceDataFanSingleFan's points. A missing test RPM is passed as NaN, which leaves
            // point RPMs as they are.
            LoadCurveData(fanCurveData, fanDefinition.RPMTest ?? double.NaN);
            LoadSoundData(fanSoundData);
            // Set the max surge point for the fan (the point at which the fan may start to stall)
            SourceDataFanSingleFan.StaticPressureBaseMaxPoint = new FanManager().GetFanPointFromStaticPressure(SourceDataFanSingleFan, fanDefinition.SPBaseMax ?? double.NaN);
        }

        /// <summary>
        /// Loads the fan from a fan definition.
        /// </summary>
        /// <param name="fanDefinition"></param>
        /// <param name="fanCurveData"></param>
        private void Load(Entity.Fan fanDefinition, List<FanData> fanCurveData, List<FanSound> fanSoundData, double minimumOperatingFanEfficiency)
        {
            // Same steps as the assembly overload, with Quantity fixed at 1. FanFeatureCode1,
            // FanFeatureValue1 and IsFullWidthFan are left at their defaults.
            Name = fanDefinition.FanName;
            Quantity = 1;
            MinimumOperatingEfficiency = minimumOperatingFanEfficiency;
            Description = fanDefinition.Description;
            SourceDataFanSingleFan.RPM = fanDefinition.RPMTest ?? double.NaN;
            WheelDiameter = fanDefinition.Diameter ?? double.NaN;
            WheelWidth = fanDefinition.Width ?? double.NaN;
            BladePitch = fanDefinition.Pitch ?? double.NaN;
            RPMMax = fanDefinition.RPMMax ?? double.NaN;
            // Unlike the assembly overload, only "FC" maps to forward-curved here. "F" reaches the
            // default branch and throws.
            switch (fanDefinition.FanStyle.ToUpper())
            {
                case "P":
                    FanStyle = FanStyle.PlugFan;
                    break;
                case "A":
                    FanStyle = FanStyle.AxialFan;
                    break;
                case "FC":
                    FanStyle = FanStyle.ForwardCurvedCentrifugal;
                    break;
                default:
                    throw new NotImplementedException();
            }
            BladeQuantity = fanDefinition.BladeQuantity ?? short.MinValue;
            WR2 = fanDefinition.WR2 ?? double.NaN;
            Weight = fanDefinition.Weight ?? double.NaN;
            InletArea_ft2 = fanDefinition.InletArea ?? double.NaN;
            OutletArea_ft2 = fanDefinition.OutletArea ?? double.NaN;
            SpeedSetting = fanCurveData.First().SpeedSetting ?? default;
            BandSizesAvailable = new List<double>();
            if (fanDefinition.AvailableFanBands != null)
            {
                foreach (var s in fanDefinition.AvailableFanBands?.Split(';'))
                {
                    if (!string.IsNullOrWhiteSpace(s) && double.TryParse(s, out double value) && !BandSizesAvailable.Contains(value))
                    {
                        BandSizesAvailable.Add(value);
                    }
                }
            }
            // Add default size
            if (!BandSizesAvailable.Contains(0))
            {
                BandSizesAvailable.Insert(0, 0);
            }
            LoadCurveData(fanCurveData, fanDefinition.RPMTest ?? double.NaN);
            LoadSoundData(fanSoundData);
            // Set the max surge point for the fan (the point at which the fan may start to stall)
            SourceDataFanSingleFan.StaticPressureBaseMaxPoint = new FanManager().GetFanPointFromStaticPressure(SourceDataFanSingleFan, fanDefinition.SPBaseMax ?? double.NaN);
        }

        /// <summary>
        /// Appends points to the existing source data set in ascending CFM order. Each point
        /// lacking its own RPM gets the test RPM unless that is NaN. The free-delivery point is a
        /// separate FanPoint built from the highest-CFM record.
        /// </summary>
        private void LoadCurveData(IEnumerable<FanData> fanCurveData, double rpm)
        {
            // OrderBy is deferred, so the sort runs again when Last is called below. Last throws
            // on an empty list, but Load's First call fails earlier in that case.
            var curveOrdered = fanCurveData.OrderBy(d => d.CFM);
            foreach (var d in curveOrdered)
            {
                var point = new FanPoint(d);
                //override RPM if not provided on a point by point basis
                if (!double.IsNaN(rpm))
                {
                    if (!point.RPM.HasValue)
                    {
                        point.RPM = rpm;
                    }
                }
                SourceDataFanSingleFan.DataPoints.Add(point);
            }
            SourceDataFanSingleFan.AirflowFreeDeliveryPoint = new FanPoint(curveOrdered.Last());
            //override RPM if not provided on a point by point basis
            if (!double.IsNaN(rpm))
            {
                if (!SourceDataFanSingleFan.AirflowFreeDeliveryPoint.RPM.HasValue)
                {
                    SourceDataFanSingleFan.AirflowFreeDeliveryPoint.RPM = rpm;
                }
            }
        }

        /// <summary>
        /// Splits the sound records into inlet ("I") and outlet ("O") curves, and any other code
        /// throws. Each record overwrites its curve's RPM and wheel diameter, so the last record of
        /// each direction sets them.
        /// </summary>
        private void LoadSoundData(IEnumerable<FanSound> fanSoundData)
        {
            SourceDataSoundInlet = new FanSoundCurve();
            SourceDataSoundOutlet = new FanSoundCurve();
            foreach (var d in fanSoundData)
            {
                var point = new FanSoundPoint()
                {
                    FanPoint = new FanPoint()
                    {
                        Airflow = d.CFM,
                        RPM = d.RPM,
                        StaticPressure = d.StaticPressure
                    },
                    SoundLevels = new SoundPoint()
                    {
                        Octave1 = d.LW1,
                        Octave2 = d.LW2,
                        Octave3 = d.LW3,
                        Octave4 = d.LW4,
                        Octave5 = d.LW5,
                        Octave6 = d.LW6,
                        Octave7 = d.LW7,
                        Octave8 = d.LW8
                    },
                };
                switch (d.DirectionCode)
                {
                    case "I":
                        SourceDataSoundInlet.Data.Add(point);
                        SourceDataSoundInlet.RPM = d.RPM;
                        SourceDataSoundInlet.WheelDiameter = d.Diameter;
                        break;

                    case "O":
                        SourceDataSoundOutlet.Data.Add(point);
                        SourceDataSoundOutlet.RPM = d.RPM;
                        SourceDataSoundOutlet.WheelDiameter = d.Diameter;
                        break;

                    default:
                        throw new NotImplementedException("Could not find the correct directional code for fan sound.");
                }

                // Both lists are re-sorted by airflow after each record, so they end in ascending
                // airflow order whatever order the records came in.
                SourceDataSoundInlet.Data = SourceDataSoundInlet.Data.OrderBy(p => p.FanPoint.Airflow).ToList();
                SourceDataSoundOutlet.Data = SourceDataSoundOutlet.Data.OrderBy(p => p.FanPoint.Airflow).ToList();
            }
        }

        #endregion Private methods

        /// <summary>
        /// Makes a deep copy through each member's Clone or CopyOf, and copies BandSizesAvailable
        /// into a new list so the copy can change without touching this fan. The as-casts expect
        /// the concrete FanDataSet, FanPoint and SoundPoint types, since a null result would make
        /// the Clone call throw. Null feature strings become empty strings.
        /// </summary>
        internal Fan Clone()
        {
            return new Fan()
            {
                PerformanceDataAtOperatingAirSingleFan = (PerformanceDataAtOperatingAirSingleFan as FanDataSet).Clone(),
                PerformanceDataAtStandardAirSingleFan = (PerformanceDataAtStandardAirSingleFan as FanDataSet).Clone(),
                SourceDataFanSingleFan = (SourceDataFanSingleFan as FanDataSet).Clone(),
                SourceDataSoundInlet = SourceDataSoundInlet.Clone(),
                SourceDataSoundOutlet = SourceDataSoundOutlet.Clone(),

                OperatingPointActual = (OperatingPointActual as FanPoint).Clone(),
                OperatingPointStandardAir = (OperatingPointStandardAir as FanPoint).Clone(),

                OperatingPointActualSingleFan = (OperatingPointActualSingleFan as FanPoint).Clone(),
                OperatingPointStandardAirSingleFan = (OperatingPointStandardAirSingleFan as FanPoint).Clone(),

                Quantity = Quantity,

                FanStyle = FanStyle,
                Name = Name,
                Description = Description,
                WheelDiameter = WheelDiameter,
                WheelWidth = WheelWidth,
                BladePitch = BladePitch,
                BandSizeSelected = BandSizeSelected,
                RPMMax = RPMMax,
                BladeQuantity = BladeQuantity,
                WR2 = WR2,
                Weight = Weight,
                InletArea_ft2 = InletArea_ft2,
                OutletArea_ft2 = OutletArea_ft2,
                SoundInlet = (SoundInlet as SoundPoint).Clone(),
                SoundOutlet = (SoundOutlet as SoundPoint).Clone(),
                FanFeatureCode1 = FanFeatureCode1 ?? "",
                FanFeatureValue1 = FanFeatureValue1 ?? "",
                IsFullWidthFan = IsFullWidthFan,
                MinimumOperatingEfficiency = MinimumOperatingEfficiency,
                FanErrorCode = FanErrorCode,
                SpeedSetting = SpeedSetting,
                AirStreamEntering = AirStreamEntering.CopyOf(),
                PressureDropAirSide = PressureDropAirSide,
                ActiveModesOfOperation = ActiveModesOfOperation,
                OperatingMode = OperatingMode,
                MinimumVavBoxStaticPressure = MinimumVavBoxStaticPressure,
                PressureDropInternalFan = PressureDropInternalFan,
                PressureDropUnitLessFan = PressureDropUnitLessFan,
                HasInletGrill = HasInletGrill,
                HasBackDraftDampers = HasBackDraftDampers,
                BandSizesAvailable = BandSizesAvailable.Select(b => b).ToList(),
                InletVelocity_fpm = InletVelocity_fpm,
                OutletVelocity_fpm = OutletVelocity_fpm,
                TipSpeed_fpm = TipSpeed_fpm,
                BlockedAirMaxStatic = BlockedAirMaxStatic
            };
        }

        /// <summary>
        /// Stores the mode first, because IsComponentActive reads OperatingMode. Both branches end
        /// in NotImplementedException: the active one through CalculatePerformanceComponentOn and
        /// the inactive one directly.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else // only control power consumption
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// C# evaluates object-initializer members in order, so IsValid runs before FanErrorCode is
        /// read. The output's FanErrorCode therefore includes any flags IsValid added.
        /// </summary>
        public FanOutput ConvertToOutput()
        {
            return new FanOutput()
            {
                AirStreamEntering = this.AirStreamEntering.ConvertToOutput(),
                BandSize = this.BandSizeSelected,
                BladeQuantity = this.BladeQuantity,
                BladePitch = this.BladePitch,
                Description = this.Description,
                IsValid = this.IsValid(),
                FanErrorCode = this.FanErrorCode,
                FanStyle = this.FanStyle,
                InletArea = this.InletArea_ft2,
                Name = this.Name,
                OperatingPointActualAir = this.OperatingPointActual.ConvertToOutput(),
                OperatingPointActualAirSingleFan = this.OperatingPointActualSingleFan.ConvertToOutput(),
                OperatingPointStandardAir = this.OperatingPointStandardAir.ConvertToOutput(),
                OperatingPointStandardAirSingleFan = this.OperatingPointStandardAirSingleFan.ConvertToOutput(),
                OutletArea = this.OutletArea_ft2,
                PerformanceDataAtOperatingAirSingleFan = this.PerformanceDataAtOperatingAirSingleFan.ConvertToOutput(),
                PerformanceDataAtStandardAirSingleFan = this.PerformanceDataAtStandardAirSingleFan.ConvertToOutput(),
                PressureDropAirSide = this.PressureDropAirSide,
                PressureDropInternalFan = this.PressureDropInternalFan,
                Quantity = this.Quantity,
                RPMMax = this.RPMMax,
                SoundInlet = this.SoundInlet.ConvertToOutput(),
                SoundOutlet = this.SoundOutlet.ConvertToOutput(),
                SourceDataFanSingleFan = this.SourceDataFanSingleFan.ConvertToOutput(),
                SpeedSetting = this.SpeedSetting,
                Weight = this.Weight,
                WheelDiameter = this.WheelDiameter,
                WheelWidth = this.WheelWidth,
                WR2 = this.WR2
            };
        }

        private void CalculatePerformanceComponentOn()
        {
            throw new NotImplementedException();
        }

        public override string ToString()
        {
            // Shows the description and how many fans share the duty, for example "Description x
            // 2".
            return $"{Description} x {Quantity}";
        }
    }
}
