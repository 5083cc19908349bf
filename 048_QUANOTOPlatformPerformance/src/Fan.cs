/*
 * Models an assembly of one or more identical fans. It loads one fan's test curve and sound data,
 * then solves an operating point for the whole assembly. Load fills SourceDataFanSingleFan and the
 * inlet and outlet sound curves. Three solve methods then divide the total airflow by Quantity,
 * use FanManager to rescale the source curve to standard density (0.075) and to inlet density,
 * compute sound, and end in SetOperatingPoints. SetOperatingPoints writes the four rounded
 * operating points and the entering air stream. IsValid adds flags to FanErrorCode from those
 * results, and ConvertToOutput calls it before packing every value into a FanOutput.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using Serilog;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Per-fan curves and points are stored for one wheel, while the OperatingPointActual and
    /// OperatingPointStandardAir totals are multiplied back up by Quantity.
    /// </summary>
    internal sealed class Fan : IFan
    {
        /// <summary>
        /// Filled by LoadSoundData from records whose DirectionCode is "I" (the outlet curve below
        /// from "O"), sorted by airflow, and read by SoundHelper.CalculateFanSound in every solve.
        /// </summary>
        internal FanSoundCurve SourceDataSoundInlet;
        internal FanSoundCurve SourceDataSoundOutlet;

        /// <summary>
        /// Built by ParseBandSizes, so it always contains 0 and is sorted ascending with no
        /// duplicates.
        /// </summary>
        internal List<double> BandSizesAvailable;
        /// <summary>
        /// These initial instances only last until the first solve, because each solve method
        /// replaces both performance sets with new ones from FanManager.AdjustDataSet.
        /// </summary>
        internal FanDataSet PerformanceDataAtOperatingAirSingleFan = new FanDataSet(16);
        internal FanDataSet PerformanceDataAtStandardAirSingleFan = new FanDataSet(16);
        /// <summary>
        /// Test-speed curve of one fan, with points ordered by CFM by LoadCurveData;
        /// SetOperatingPointAirflowAndStaticPressure also changes it in place through the stall,
        /// system and blocked-duct updates.
        /// </summary>
        internal FanDataSet SourceDataFanSingleFan = new FanDataSet(16);


        /// <summary>
        /// Actual points use inlet-density pressure and power; StandardAir points divide those by
        /// the density ratio; SingleFan points divide airflow and power by Quantity.
        /// SetOperatingPoints changes these objects in place rather than replacing them.
        /// </summary>
        internal FanPoint OperatingPointActual { get; private set; } = new FanPoint();
        internal FanPoint OperatingPointStandardAir { get; private set; } = new FanPoint();
        internal FanPoint OperatingPointActualSingleFan { get; private set; } = new FanPoint();
        internal FanPoint OperatingPointStandardAirSingleFan { get; private set; } = new FanPoint();

        internal SoundPoint SoundInlet = new SoundPoint();
        internal SoundPoint SoundOutlet = new SoundPoint();

        /// <summary>
        /// Replaced on every SetOperatingPoints call with a new point built from the total actual
        /// airflow and the inlet air state.
        /// </summary>
        internal AirStreamPoint AirStreamEntering = new AirStreamPoint();

        /// <summary>
        /// Starts at 0. The assembly overload of Load sets it from the assembly data, but the
        /// FanDefinition overload leaves it unchanged. Every solve divides by it, so it must be set
        /// to a positive count first.
        /// </summary>
        internal int Quantity = new int();
        internal FanStyle FanStyle;
        internal string Name;
        internal string Description;
        internal double Diameter_in;
        internal double Width_in;
        internal double BladePitch_degree;
        /// <summary>
        /// Used with Width_in to scale curves in AdjustDataSet, and as (Width_in -
        /// BandSizeSelected_in) / Width_in * 100 for sound; for example, a 24 in wheel with a 6 in
        /// band gives 75.
        /// </summary>
        internal double BandSizeSelected_in;
        internal double RpmMax;
        internal int BladeQuantity;
        internal double WR2;
        internal double Weight_lbm;
        internal double InletArea_ft2;
        internal double OutletArea_ft2;
        internal string FanFeatureCode1;
        internal string FanFeatureValue1;
        /// <summary>
        /// Set only by the assembly overload of Load; the FanDefinition overload leaves it false.
        /// </summary>
        internal bool IsFullWidthFan { get; private set; }

        internal double MinimumOperatingEfficiency { get; private set; }

        /// <summary>
        /// Flag value combined with |=. SetOperatingPointAirflowAndStaticPressure and
        /// SetOperatingPointWithAirflowAtFixedSpeed reset it to empty,
        /// SetOperatingPointAirflowAndRPM does not, and IsValid only adds to it.
        /// </summary>
        internal FanErrorCode FanErrorCode = new FanErrorCode();
        internal int SpeedSetting;
        internal double PressureDropAirSide_inwg = new double();
        /// <summary>
        /// OperatingMode is only assigned by Clone in this class. Because Enum.HasFlag returns true
        /// for a zero flag, a default OperatingMode makes IsComponentActive true.
        /// </summary>
        internal UnitOperationMode ActiveModesOfOperation;
        internal UnitOperationMode OperatingMode { get; private set; }

        /// <summary>
        /// Used to determine if a fan that is not active for some instance (e.g. supply fan during HeatingMinimumOutdoorAirflow calucaltions)
        /// </summary>
        internal bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        /// <summary>
        /// Becomes the static pressure of the zero-airflow system curve point in
        /// SetOperatingPointAirflowAndStaticPressure.
        /// </summary>
        internal double MinimumVavBoxStaticPressure_inwg;
        /// <summary>
        /// Result of CalculateInternalPressureDrop; it is added to the external pressure so that
        /// the fan is sized for both.
        /// </summary>
        internal double PressureDropInternalFan_inwg { get; private set; }
        /// <summary>
        /// Holds the operating_inwg passed in, before the internal drop is added.
        /// </summary>
        internal double PressureDropUnitLessFan_inwg { get; private set; }

        internal bool HasInletGrill;
        internal bool HasBackDraftDampers;

        /// <summary>
        /// Highest static pressure on the standard-air single-fan data set after the
        /// pressure-driven solve.
        /// </summary>
        internal double BlockedAirMaxStatic_inwg { get; private set; }

        /// <summary>
        /// Per-fan airflow divided by the inlet or outlet area. Each stays 0 when its area is NaN
        /// or not positive.
        /// </summary>
        internal double InletVelocity_fpm { get; private set; }
        internal double OutletVelocity_fpm { get; private set; }
        /// <summary>
        /// Set only by SetOperatingPointAirflowAndStaticPressure, from Diameter_in and the solved
        /// rpm.
        /// </summary>
        internal double TipSpeed_fpm { get; private set; }

        /// <summary>
        /// Set it all the defaults
        /// </summary>
        internal Fan() { }

        /// <summary>
        /// Builds the fan from assembly data, which also supplies Quantity and the size feature
        /// values.
        /// </summary>
        internal Fan(Entity.FanAssemblyData fanDefinition, List<Entity.FanDataDefinition> fanCurveData, List<Entity.FanSoundDefinition> fanSoundData, double minimumOperatingFanEfficiency)
        {
            Load(fanDefinition, fanCurveData, fanSoundData, minimumOperatingFanEfficiency);
        }

        /// <summary>
        /// Builds the fan from a bare fan definition; Quantity keeps its default 0 until it is
        /// assigned.
        /// </summary>
        internal Fan(FanDefinition fanDefinition, List<FanDataDefinition> fanCurveData, List<FanSoundDefinition> fanSoundData, double minimumOperatingFanEfficiency)
        {
            Load(fanDefinition, fanCurveData, fanSoundData, minimumOperatingFanEfficiency);
        }

        /// <summary>
        /// Adds flags on top of whatever FanErrorCode already holds, so flags from the last solve
        /// stay. It returns true only when no flag is set at all, and repeated calls never clear
        /// anything.
        /// </summary>
        internal bool IsValid()
        {
            // RpmInput is compared to >= RPMMax, we will just make sure
            // we are not over the user defined maximum
            if (OperatingPointActual.RPM > RpmMax)
            {
                FanErrorCode |= FanErrorCode.RPMExceedsMaxForFan;
            }

            // Make sure that we can achieve the correct cfm airflow with the assemblyDefinition curve
            // using the static pressure input
            if (OperatingPointActualSingleFan.Airflow_cfm < PerformanceDataAtOperatingAirSingleFan.StaticPressureBaseMaxPoint.Airflow_cfm)
            {
                FanErrorCode |= FanErrorCode.SPExceedsMaxForAirflowOnFan;
            }

            if (OperatingPointActual.Efficiency < MinimumOperatingEfficiency)
            {
                FanErrorCode |= FanErrorCode.FanEfficiencyLowerThanMin;
            }

            // Efficiency is treated as a fraction, so 1 stands for 100 percent.
            if (OperatingPointActual.Efficiency > 1)
            {
                FanErrorCode |= FanErrorCode.FanEfficiencyGreaterThan100Pct;
            }

            return FanErrorCode == 0;
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        internal List<ValidationResult> RunPrePerformanceValidation(FeatureString fs)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// The result comes entirely from ValidationService.PostComponentPerformanceValidateFan; fs
        /// and dao are not passed on.
        /// </summary>
        internal List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateFan();
        }

        /// <summary>
        /// Workflow to set the Fan operating point once the required airflow and static pressure outputs
        /// are known. This calcaultes the fan RPM
        /// </summary>
        /// <param name="operatingTotal_cfm"></param>
        /// <param name="operating_inwg"></param>
        /// <param name="inlet"></param>
        internal void SetOperatingPointAirflowAndStaticPressure(double operatingTotal_cfm, double operating_inwg, PsychrometricPoint inlet)
        {
            // Clears flags from any earlier solve, so that only this run's CalculateRpm flags and
            // later IsValid flags remain.
            FanErrorCode = new FanErrorCode();
            // Computed first because the fan must deliver the external pressure plus this drop,
            // and it also sets the inlet and outlet velocities.
            PressureDropInternalFan_inwg = CalculateInternalPressureDrop(operatingTotal_cfm);
            PressureDropUnitLessFan_inwg = operating_inwg;

            // This first pass, with power and rpm at 0, fills OperatingPointStandardAirSingleFan,
            // which CalculateRpm reads next. For example, 10000 cfm, 2 fans, 1.5 + 0.2 in, and a
            // density ratio of 0.9 give 5000 cfm at 1.89 in per fan.
            SetOperatingPoints(operatingTotal_cfm, operating_inwg + PressureDropInternalFan_inwg, 0.0, 0.0, inlet);

            FanErrorCode fanRpmErrorCode = new FanErrorCode();
            // The speed is solved against the test curve at standard air, and its flags are merged
            // into FanErrorCode.
            double rpm = FanManager.CalculateRpm(OperatingPointStandardAirSingleFan.Airflow_cfm, OperatingPointStandardAirSingleFan.StaticPressure_inwg, Width_in, BandSizeSelected_in, Diameter_in, SourceDataFanSingleFan, out fanRpmErrorCode);
            FanErrorCode |= fanRpmErrorCode;

            // 0.075 lbm/ft3 is standard air density; the next line uses the inlet density instead,
            // which gives the actual-air curve.
            PerformanceDataAtStandardAirSingleFan = FanManager.AdjustDataSet(SourceDataFanSingleFan, rpm, Width_in, BandSizeSelected_in, Diameter_in, 0.075, OperatingPointStandardAirSingleFan.StaticPressure_inwg);
            PerformanceDataAtOperatingAirSingleFan = FanManager.AdjustDataSet(SourceDataFanSingleFan, rpm, Width_in, BandSizeSelected_in, Diameter_in, inlet.Density_lbmFT3, OperatingPointStandardAirSingleFan.StaticPressure_inwg);

            // Percentage of the wheel width left after the band; for example, a 20 in width with a
            // 5 in band gives 75.
            double modifiedRPM = (Width_in - BandSizeSelected_in) / Width_in * 100; // mrpm

            // Sound uses the per-fan actual airflow together with the solved rpm, and Quantity is
            // passed so the helper can account for multiple fans.
            SoundInlet = SoundHelper.CalculateFanSound(SourceDataSoundInlet, OperatingPointActualSingleFan.Airflow_cfm, rpm, modifiedRPM, Quantity);
            SoundOutlet = SoundHelper.CalculateFanSound(SourceDataSoundOutlet, OperatingPointActualSingleFan.Airflow_cfm, rpm, modifiedRPM, Quantity);

            // 3. Add the system curve to the fan performance data curve
            FanPoint SystemCurvePoint = new FanPoint()
                { Airflow_cfm = 0, Power_bhp = 0, RPM = rpm, StaticPressure_inwg = MinimumVavBoxStaticPressure_inwg };

            // 3. Add the stall curve to the fan performance data set and fan data curve set
            //    then add the system curve to the fan performance data and fan curve datasets
            //    add the system curve to the fan performance data runs
            FanPoint stallPoint = new FanPoint()
                { Airflow_cfm = 0, Power_bhp = 0, RPM = rpm, StaticPressure_inwg = 0 };

            // Stall, then system curve, then blocked-duct pressure, then minimum airflow are
            // applied to all three sets in that order. The source set gets an empty FanPoint as
            // its operating point, while the scaled sets get their matching single-fan points.
            FanManager.UpdateStallCurve(SourceDataFanSingleFan, stallPoint);
            FanManager.UpdateStallCurve(PerformanceDataAtOperatingAirSingleFan, stallPoint);
            FanManager.UpdateStallCurve(PerformanceDataAtStandardAirSingleFan, stallPoint);

            FanManager.UpdateSystemCurve(SourceDataFanSingleFan, SystemCurvePoint, new FanPoint());
            FanManager.UpdateSystemCurve(PerformanceDataAtOperatingAirSingleFan, SystemCurvePoint, OperatingPointActualSingleFan);
            FanManager.UpdateSystemCurve(PerformanceDataAtStandardAirSingleFan, SystemCurvePoint, OperatingPointStandardAirSingleFan);

            // 4. Find the static pressure when the volume flow rate is 0
            FanManager.UpdateBlockedDuctStaticPressure(SourceDataFanSingleFan);
            FanManager.UpdateBlockedDuctStaticPressure(PerformanceDataAtOperatingAirSingleFan);
            FanManager.UpdateBlockedDuctStaticPressure(PerformanceDataAtStandardAirSingleFan);

            FanManager.CalculateMinimumAirflowBeforeStall(SourceDataFanSingleFan);
            FanManager.CalculateMinimumAirflowBeforeStall(PerformanceDataAtOperatingAirSingleFan);
            FanManager.CalculateMinimumAirflowBeforeStall(PerformanceDataAtStandardAirSingleFan);

            // Brake horsepower is read from the inlet-density curve at per-fan airflow and then
            // multiplied back to the assembly total.
            double bhpOperating = FanManager.FindBHP(PerformanceDataAtOperatingAirSingleFan, OperatingPointActualSingleFan.Airflow_cfm) * Quantity;
            // The second pass overwrites the first with the real power and rpm; airflow and
            // pressure are unchanged.
            SetOperatingPoints(operatingTotal_cfm, operating_inwg + PressureDropInternalFan_inwg, bhpOperating, rpm, inlet);

            // Diameter in inches divided by 12 gives feet, times π gives circumference, and times
            // rpm gives ft/min; for example, a 24 in wheel at 1000 rpm gives about 6283 fpm.
            TipSpeed_fpm = Diameter_in * (1.0 / 12) * Math.PI * rpm;
            // Enumerable.Max throws on an empty sequence, so the standard-air set needs at least
            // one data point here.
            BlockedAirMaxStatic_inwg = PerformanceDataAtStandardAirSingleFan.DataPoints.Max(p => p.StaticPressure_inwg);
        }

        /// <summary>
        /// individualDp holds the per-fan airflow. The method sets both velocities as a side effect
        /// and adds up the grill and damper losses, which are both driven by inlet velocity.
        /// </summary>
        private double CalculateInternalPressureDrop(double airflow)
        {
            double totalDp = 0;
            var individualDp = airflow / Quantity;

            // Optional, may fail if either is NaN or 0  (for example)
            InletVelocity_fpm = 0;
            OutletVelocity_fpm = 0;

            if (!double.IsNaN(InletArea_ft2) && InletArea_ft2 > 0)
            {
                InletVelocity_fpm = individualDp / InletArea_ft2;
            }

            if (!double.IsNaN(OutletArea_ft2) && OutletArea_ft2 > 0)
            {
                OutletVelocity_fpm = individualDp / OutletArea_ft2;
            }

            if (HasInletGrill)
            {
                // Grill loss grows with the square of velocity; at 2000 fpm it is 0.44 ×
                // (2000/4005)² ≈ 0.110 in wg, and it is 0 when no inlet area was given.
                double dp = 0.44 * Math.Pow((InletVelocity_fpm / 4005), 2);
                totalDp += dp;
            }

            if (HasBackDraftDampers)
            {
                // Damper loss has a 0.1 in wg floor even at zero velocity; at 2000 fpm it is
                // 0.3585 + 0.0212 + 0.1 ≈ 0.480 in wg.
                double dp = 0.0000000896293 * Math.Pow(InletVelocity_fpm, 2) + 0.0000106044077 * InletVelocity_fpm + 0.1;
                totalDp += dp;
            }

            return totalDp;
        }

        /// <summary>
        /// Fixed-speed solve at the given RPM, which finds the static pressure the fan produces at
        /// the requested airflow. It leaves TipSpeed_fpm, the pressure-drop properties and
        /// FanErrorCode as they were.
        /// </summary>
        internal void SetOperatingPointAirflowAndRPM(double operatingAirflow, double RPM, PsychrometricPoint airInlet, bool resetAirFlowIfError = false)
        {
            var individualDp = operatingAirflow / Quantity;

            PerformanceDataAtStandardAirSingleFan = FanManager.AdjustDataSet(SourceDataFanSingleFan, RPM, Width_in, BandSizeSelected_in, Diameter_in, 0.075, 0);
            PerformanceDataAtOperatingAirSingleFan = FanManager.AdjustDataSet(SourceDataFanSingleFan, RPM, Width_in, BandSizeSelected_in, Diameter_in, airInlet.Density_lbmFT3, 0);

            // If one fan cannot move its share even at free delivery, the airflow is either capped
            // or the call throws. For example, with 2 fans, 5000 cfm each and a 4800 cfm
            // free-delivery point, resetting lowers the total to 9600 cfm.
            if (PerformanceDataAtOperatingAirSingleFan.AirflowFreeDeliveryPoint.Airflow_cfm < individualDp)
            {
                if (resetAirFlowIfError)
                {
                    individualDp = PerformanceDataAtOperatingAirSingleFan.AirflowFreeDeliveryPoint.Airflow_cfm;
                    operatingAirflow = individualDp * Quantity;
                }
                else
                {
                    throw new ExceedsOperatingLimitsException($"Airflow of {ExceptionHelper.FormatValue_CFM(individualDp)} is too great for this fan ({ExceptionHelper.FormatValue_CFM(PerformanceDataAtOperatingAirSingleFan.AirflowFreeDeliveryPoint.Airflow_cfm)}) at {RPM} rpm.");
                }
            }

            // Uses the possibly capped per-fan airflow, so the pressure matches the airflow stored
            // below.
            double operatingStaticPressure = FanManager.CalculateStaticPressureFromAirflowAndRPM(individualDp, airInlet, RPM, Width_in, BandSizeSelected_in, Diameter_in, PerformanceDataAtOperatingAirSingleFan);

            SoundInlet = SoundHelper.CalculateFanSound(SourceDataSoundInlet, individualDp, RPM, ((Width_in - BandSizeSelected_in) / Width_in * 100), Quantity);
            SoundOutlet = SoundHelper.CalculateFanSound(SourceDataSoundOutlet, individualDp, RPM, ((Width_in - BandSizeSelected_in) / Width_in * 100), Quantity);

            // Set this to FullyLoadedBHP for motor selection
            double bhp = FanManager.FindBHP(PerformanceDataAtOperatingAirSingleFan, individualDp) * Quantity;

            // operatingAirflow may have been lowered above, so the stored points reflect the
            // airflow the fan can actually deliver.
            SetOperatingPoints(operatingAirflow, operatingStaticPressure, bhp, RPM, airInlet);
        }

        /// <summary>
        /// Solves at the source curve's own test speed: the point comes from the unscaled curve at
        /// per-fan airflow. AirFlowValid's flags are kept rather than thrown.
        /// </summary>
        internal void SetOperatingPointWithAirflowAtFixedSpeed(double operatingAirflowOfAllFans, PsychrometricPoint airInlet)
        {
            double staticPressure;
            double bhpOperating;
            FanPoint fanPoint;

            double individualAirflow = operatingAirflowOfAllFans / Quantity;

            FanErrorCode = new FanErrorCode();
            FanErrorCode |= FanManager.AirFlowValid(SourceDataFanSingleFan, individualAirflow);

            PerformanceDataAtStandardAirSingleFan = FanManager.AdjustDataSet(SourceDataFanSingleFan, SourceDataFanSingleFan.RPM, Width_in, BandSizeSelected_in, Diameter_in, 0.075, 0);
            PerformanceDataAtOperatingAirSingleFan = FanManager.AdjustDataSet(SourceDataFanSingleFan, SourceDataFanSingleFan.RPM, Width_in, BandSizeSelected_in, Diameter_in, airInlet.Density_lbmFT3, 0);

            fanPoint = FanManager.GetFanPointFromAirflow(SourceDataFanSingleFan, individualAirflow);
            // Falls back to 0 rpm when the curve point has no speed.
            double rpm = fanPoint.RPM.GetValueOrDefault();
            double modifiedRPM = (Width_in - BandSizeSelected_in) / Width_in * 100; // mrpm
            SoundInlet = SoundHelper.CalculateFanSound(SourceDataSoundInlet, individualAirflow, rpm, modifiedRPM, Quantity);
            SoundOutlet = SoundHelper.CalculateFanSound(SourceDataSoundOutlet, individualAirflow, rpm, modifiedRPM, Quantity);

            bhpOperating = FanManager.FindBHP(PerformanceDataAtOperatingAirSingleFan, individualAirflow) * Quantity;
            // Scaled by the actual-to-standard density ratio; SetOperatingPoints divides by the
            // same ratio, so the standard-air points get back the curve's own pressure.
            staticPressure = fanPoint.StaticPressure_inwg * FanManager.DensityRatioActualOverStandard(airInlet);

            // Set the all fan operating point
            SetOperatingPoints(operatingAirflowOfAllFans, staticPressure, bhpOperating, rpm, airInlet);
        }

        /// <summary>
        /// IsValid runs before the initializer reads FanErrorCode, so the output carries any flags
        /// IsValid adds.
        /// </summary>
        internal FanOutput ConvertToOutput()
        {
            var convertAirStreamToOutput = new Platform.Domain.Objects.AirStreamOutput(AirStreamEntering);
            bool isValid = IsValid();
            return new FanOutput
            {
                AirStreamEntering = convertAirStreamToOutput,
                BandWidth_in = BandSizeSelected_in,
                BladeQuantity = BladeQuantity,
                BladePitch_degree = BladePitch_degree,
                Description = Description,
                FanErrorCode = FanErrorCode,
                FanStyle = FanStyle,
                InletArea_ft2 = InletArea_ft2,
                IsValid = isValid,
                Name = Name,
                OperatingPointActualAir = OperatingPointActual.ConvertToOutput(),
                OperatingPointActualAirSingleFan = OperatingPointActualSingleFan.ConvertToOutput(),
                OperatingPointStandardAir = OperatingPointStandardAir.ConvertToOutput(),
                OperatingPointStandardAirSingleFan = OperatingPointStandardAirSingleFan.ConvertToOutput(),
                OutletArea_ft2 = OutletArea_ft2,
                PerformanceDataAtOperatingAirSingleFan = PerformanceDataAtOperatingAirSingleFan.ConvertToOutput(),
                PerformanceDataAtStandardAirSingleFan = PerformanceDataAtStandardAirSingleFan.ConvertToOutput(),
                PressureDropAirSide_inwg = PressureDropAirSide_inwg,
                PressureDropInternalFan_inwg = PressureDropInternalFan_inwg,
                MinimumVavBoxStaticPressure_inwg = MinimumVavBoxStaticPressure_inwg,
                Quantity = Quantity,
                RPMMax = RpmMax,
                SoundInlet = SoundInlet.ConvertToOutput(),
                SoundOutlet = SoundOutlet.ConvertToOutput(),
                SourceDataFanSingleFan = SourceDataFanSingleFan.ConvertToOutput(),
                SpeedSetting = SpeedSetting,
                Weight = Weight_lbm,
                WheelDiameter_in = Diameter_in,
                WheelWidth_in = Width_in,
                IsFullWidthFan = IsFullWidthFan,
                WR2 = WR2,
            };
        }

        /// <summary>
        /// Writes all four points from one total. Airflow is split by Quantity but never
        /// density-scaled, while pressure and power are divided by the ratio for the standard
        /// points. Math.Round with no mode argument uses round-half-to-even; for example, 1.745 in
        /// wg at a ratio of 0.9 is about 1.9389, stored as 1.94.
        /// </summary>
        private void SetOperatingPoints(double operatingTotal_acfm, double operating_inwg, double operatingTotal_bhp, double rpm, PsychrometricPoint airInlet)
        {
            const int AirflowDecimals = 0;
            const int PressureDecimals = 2;
            const int PowerDecimals = 2;
            const int RpmDecimals = 0;

            double individualAirflow = operatingTotal_acfm / Quantity;

            // Operating Point
            OperatingPointActual.Airflow_cfm = Math.Round(operatingTotal_acfm, AirflowDecimals);
            OperatingPointActual.StaticPressure_inwg = Math.Round(operating_inwg, PressureDecimals);
            OperatingPointActual.Power_bhp = Math.Round(operatingTotal_bhp, PowerDecimals);
            OperatingPointActual.RPM = Math.Round(rpm, RpmDecimals);

            // Single Fan Operating Point
            OperatingPointActualSingleFan.Airflow_cfm = Math.Round(individualAirflow, AirflowDecimals);
            OperatingPointActualSingleFan.StaticPressure_inwg = Math.Round(operating_inwg, PressureDecimals);
            OperatingPointActualSingleFan.Power_bhp = Math.Round(operatingTotal_bhp / Quantity, PowerDecimals);
            OperatingPointActualSingleFan.RPM = Math.Round(rpm, RpmDecimals);

            // Standard Operating Point
            double ratio = FanManager.DensityRatioActualOverStandard(airInlet);
            OperatingPointStandardAir.Airflow_cfm = Math.Round(operatingTotal_acfm, AirflowDecimals);
            OperatingPointStandardAir.StaticPressure_inwg = Math.Round(operating_inwg / ratio, PressureDecimals);
            OperatingPointStandardAir.Power_bhp = Math.Round(operatingTotal_bhp / ratio, PowerDecimals);
            OperatingPointStandardAir.RPM = Math.Round(rpm, RpmDecimals);

            // Standard Air Result with Gauge Pressure
            OperatingPointStandardAirSingleFan.Airflow_cfm = Math.Round(individualAirflow, AirflowDecimals);
            OperatingPointStandardAirSingleFan.StaticPressure_inwg = Math.Round(operating_inwg / ratio, PressureDecimals);

            OperatingPointStandardAirSingleFan.Power_bhp = Math.Round(operatingTotal_bhp / ratio / Quantity, PowerDecimals);

            OperatingPointStandardAirSingleFan.RPM = Math.Round(rpm, RpmDecimals);

            AirStreamEntering = new AirStreamPoint(
                AirStreamPointFlowInput.ACFM,
                operatingTotal_acfm,
                PsychrometricInputs.DryBulbTempAndPercentRH,
                airInlet.DryBulb_F, // Ignored, but needs to compute AFlowTotalDesign_INNER
                airInlet.Grains_grainsLBM,
                airInlet.Altitude_ft
                );
        }

        /// <summary>
        /// An axial fan without a blade pitch throws DataNullException; other missing optional
        /// values become NaN. First() throws if the curve list is empty.
        /// </summary>
        private void Load(Entity.FanAssemblyData assembly, List<Entity.FanDataDefinition> curve, List<Entity.FanSoundDefinition> sound, double minimumOperatingFanEfficiency)
        {
            #region Capture inputs

            Quantity = assembly.Quantity.Quantity;
            Name = assembly.Fan.Name;
            Description = assembly.Fan.Description;
            SourceDataFanSingleFan.RPM = assembly.Fan.RPMTest;
            Diameter_in = assembly.Fan.Diameter_in;
            if (assembly.Fan.FanStyle == FanStyle.Axial && !assembly.Fan.Pitch_degree.HasValue)
            {
                throw new DataNullException($"Fan.Pitch_degree is required for axial fans");
            }

            BladePitch_degree = assembly.Fan.Pitch_degree ?? double.NaN;
            Width_in = assembly.Fan.Width_in;
            RpmMax = assembly.Fan.RPMMax;
            MinimumOperatingEfficiency = minimumOperatingFanEfficiency;
            FanStyle = assembly.Fan.FanStyle;
            BladeQuantity = assembly.Fan.BladeQuantity;
            WR2 = assembly.Fan.WR2 ?? double.NaN;
            Weight_lbm = assembly.Fan.Weight ?? double.NaN;
            InletArea_ft2 = assembly.Fan.InletArea_ft2 ?? double.NaN;
            OutletArea_ft2 = assembly.Fan.OutletArea_ft2 ?? double.NaN;
            FanFeatureCode1 = assembly.SizeFeatureMatrix.FeatureCode;
            FanFeatureValue1 = assembly.SizeFeatureMatrix.FeatureValue;
            IsFullWidthFan = assembly.SizeFeatureMatrix.IsFullWidthFan;
            BandSizesAvailable = ParseBandSizes(assembly.Fan.AvailableFanBands);
            // Taken from the first record in list order, before any sorting.
            SpeedSetting = curve.First().SpeedSetting.GetValueOrDefault();
            LoadCurveData(curve, SourceDataFanSingleFan.RPM);
            LoadSoundData(sound);

            // Must follow LoadCurveData, because the lookup searches the data points it adds.
            SourceDataFanSingleFan.StaticPressureBaseMaxPoint = FanManager.GetFanPointFromStaticPressure(SourceDataFanSingleFan, assembly.Fan.SPBaseMax);

            #endregion Capture inputs
        }

        /// <summary>
        /// Unlike the assembly overload, this one sets neither Quantity nor the feature fields, and
        /// it does not require a pitch for axial fans.
        /// </summary>
        private void Load(Entity.FanDefinition fanDefinition, List<FanDataDefinition> fanCurveData, List<FanSoundDefinition> fanSoundData, double minimumOperatingFanEfficiency)
        {
            #region Capture load data

            Name = fanDefinition.Name;
            Description = fanDefinition.Description;
            SourceDataFanSingleFan.RPM = fanDefinition.RPMTest;
            Diameter_in = fanDefinition.Diameter_in;
            Width_in = fanDefinition.Width_in;
            BladePitch_degree = fanDefinition.Pitch_degree ?? double.NaN;
            RpmMax = fanDefinition.RPMMax;
            MinimumOperatingEfficiency = minimumOperatingFanEfficiency;
            FanStyle = fanDefinition.FanStyle;
            BladeQuantity = fanDefinition.BladeQuantity;
            WR2 = fanDefinition.WR2 ?? double.NaN;
            Weight_lbm = fanDefinition.Weight ?? double.NaN;
            InletArea_ft2 = fanDefinition.InletArea_ft2 ?? double.NaN;
            OutletArea_ft2 = fanDefinition.OutletArea_ft2 ?? double.NaN;
            SpeedSetting = fanCurveData.First().SpeedSetting.GetValueOrDefault();
            BandSizesAvailable = ParseBandSizes(fanDefinition.AvailableFanBands);
            LoadCurveData(fanCurveData, fanDefinition.RPMTest);
            LoadSoundData(fanSoundData);

            SourceDataFanSingleFan.StaticPressureBaseMaxPoint = FanManager.GetFanPointFromStaticPressure(SourceDataFanSingleFan, fanDefinition.SPBaseMax);

            #endregion Capture load data
        }

        /// <summary>
        /// Appends points in ascending CFM order and fills a missing RPM with the test speed unless
        /// that speed is NaN. Appending means a second call would duplicate points.
        /// </summary>
        private void LoadCurveData(List<FanDataDefinition> records, double rpm)
        {
            foreach (FanDataDefinition curve in records.OrderBy(d => d.CFM))
            {
                var fanPoint = new FanPoint(curve);
                if (!double.IsNaN(rpm) && fanPoint.RPM == null)
                {
                    fanPoint.RPM = rpm;
                }

                SourceDataFanSingleFan.DataPoints.Add(fanPoint);
            }

            // The highest-CFM record becomes the free-delivery point, which
            // SetOperatingPointAirflowAndRPM uses as its airflow limit.
            SourceDataFanSingleFan.AirflowFreeDeliveryPoint = new FanPoint(records.OrderBy(d => d.CFM).Last());

            if (!double.IsNaN(rpm) && SourceDataFanSingleFan.AirflowFreeDeliveryPoint.RPM == null)
            {
                SourceDataFanSingleFan.AirflowFreeDeliveryPoint.RPM = rpm;
            }
        }

        /// <summary>
        /// Any DirectionCode other than "I" or "O" throws. Each curve's RPM and wheel diameter come
        /// from the last matching record, so records of one direction are expected to share them.
        /// </summary>
        private void LoadSoundData(IEnumerable<Entity.FanSoundDefinition> records)
        {
            SourceDataSoundInlet = new FanSoundCurve();
            SourceDataSoundOutlet = new FanSoundCurve();

            foreach (Entity.FanSoundDefinition data in records)
            {
                var point = new FanSoundPoint
                {
                    Fan = new FanPoint { Airflow_cfm = data.CFM, RPM = data.RPM, StaticPressure_inwg = data.StaticPressure },
                    Sound = new SoundPoint
                    {
                        Octave1 = data.LW1,
                        Octave2 = data.LW2,
                        Octave3 = data.LW3,
                        Octave4 = data.LW4,
                        Octave5 = data.LW5,
                        Octave6 = data.LW6,
                        Octave7 = data.LW7,
                        Octave8 = data.LW8
                    }
                };

                switch (data.DirectionCode)
                {
                    case "I":
                        SourceDataSoundInlet.Data.Add(point);
                        SourceDataSoundInlet.RPM = data.RPM;
                        SourceDataSoundInlet.WheelDiameter_in = data.Diameter;
                        break;
                    case "O":
                        SourceDataSoundOutlet.Data.Add(point);
                        SourceDataSoundOutlet.RPM = data.RPM;
                        SourceDataSoundOutlet.WheelDiameter_in = data.Diameter;
                        break;
                    default:
                        throw new NotImplementedException("Could not find the correct directional code for fan sound.");
                }

                // Re-sorting after every record keeps both lists ordered by airflow; OrderBy is
                // stable, so equal airflows keep their input order.
                SourceDataSoundInlet.Data = SourceDataSoundInlet.Data.OrderBy(p => p.Fan.Airflow_cfm).ToList();
                SourceDataSoundOutlet.Data = SourceDataSoundOutlet.Data.OrderBy(p => p.Fan.Airflow_cfm).ToList();
            }
        }

        /// <summary>
        /// Splits on ';', drops blank entries, skips text that double.TryParse (current culture)
        /// rejects, and always adds 0. For example, "6;3;;6;x" gives [0, 3, 6], and null or
        /// whitespace gives [0].
        /// </summary>
        internal static List<double> ParseBandSizes(string bandSizes)
        {
            if (string.IsNullOrWhiteSpace(bandSizes))
            {
                return new List<double>() { 0 };
            }

            List<string> rawStrings = bandSizes.Split(';').Where(c => !string.IsNullOrWhiteSpace(c)).ToList();
            HashSet<double> output = new HashSet<double>(rawStrings.Count + 1) { 0 };

            foreach (string raw in rawStrings)
            {
                if (double.TryParse(raw, out double parsed))
                {
                    output.Add(parsed);
                }
            }

            return output.OrderBy(s => s).ToList();
        }

        /// <summary>
        /// Data sets, points, sound curves and the air stream are rebuilt through their copy
        /// constructors, and the band list is copied into a new list. FanErrorCode and the other
        /// value fields are assigned directly.
        /// </summary>
        internal Fan Clone()
        {
            return new Fan
            {
                PerformanceDataAtOperatingAirSingleFan = new FanDataSet(this.PerformanceDataAtOperatingAirSingleFan),
                PerformanceDataAtStandardAirSingleFan = new FanDataSet(this.PerformanceDataAtStandardAirSingleFan),
                SourceDataFanSingleFan = new FanDataSet(this.SourceDataFanSingleFan),
                SourceDataSoundInlet = new FanSoundCurve(this.SourceDataSoundInlet),
                SourceDataSoundOutlet = new FanSoundCurve(this.SourceDataSoundOutlet),
                OperatingPointActual = new FanPoint(this.OperatingPointActual),
                OperatingPointStandardAir = new FanPoint(this.OperatingPointStandardAir),
                OperatingPointActualSingleFan = new FanPoint(this.OperatingPointActualSingleFan),
                OperatingPointStandardAirSingleFan = new FanPoint(this.OperatingPointStandardAirSingleFan),
                Quantity = this.Quantity,
                FanStyle = this.FanStyle,
                Name = this.Name,
                Description = this.Description,
                Diameter_in = this.Diameter_in,
                Width_in = this.Width_in,
                BladePitch_degree = this.BladePitch_degree,
                BandSizeSelected_in = this.BandSizeSelected_in,
                RpmMax = this.RpmMax,
                BladeQuantity = this.BladeQuantity,
                WR2 = this.WR2,
                Weight_lbm = this.Weight_lbm,
                InletArea_ft2 = this.InletArea_ft2,
                OutletArea_ft2 = this.OutletArea_ft2,
                SoundInlet = new SoundPoint(this.SoundInlet),
                SoundOutlet = new SoundPoint(this.SoundOutlet),
                FanFeatureCode1 = this.FanFeatureCode1,
                FanFeatureValue1 = this.FanFeatureValue1,
                IsFullWidthFan = this.IsFullWidthFan,
                MinimumOperatingEfficiency = this.MinimumOperatingEfficiency,
                FanErrorCode = this.FanErrorCode,
                SpeedSetting = this.SpeedSetting,
                AirStreamEntering = new AirStreamPoint(this.AirStreamEntering),
                PressureDropAirSide_inwg = this.PressureDropAirSide_inwg,
                ActiveModesOfOperation = this.ActiveModesOfOperation,
                OperatingMode = this.OperatingMode,
                MinimumVavBoxStaticPressure_inwg = this.MinimumVavBoxStaticPressure_inwg,
                PressureDropInternalFan_inwg = this.PressureDropInternalFan_inwg,
                PressureDropUnitLessFan_inwg = this.PressureDropUnitLessFan_inwg,
                HasInletGrill = this.HasInletGrill,
                HasBackDraftDampers = this.HasBackDraftDampers,
                BandSizesAvailable = BandSizesAvailable.Select(b => b).ToList(),
                InletVelocity_fpm = this.InletVelocity_fpm,
                OutletVelocity_fpm = this.OutletVelocity_fpm,
                TipSpeed_fpm = this.TipSpeed_fpm,
                BlockedAirMaxStatic_inwg = this.BlockedAirMaxStatic_inwg
            };
        }

        /// <summary>
        /// Used for display, for example "Plenum fan x 2".
        /// </summary>
        public override string ToString()
        {
            return $"{Description} x {Quantity}";
        }

        #region IFan Implementation

        /// <summary>
        /// Explicit interface members expose the internal fields read-only; the band list is handed
        /// out as a ToList copy, so callers cannot change the fan's own list.
        /// </summary>
        IFanDataSet IFan.PerformanceDataAtOperatingAirSingleFan => PerformanceDataAtOperatingAirSingleFan;

        IFanDataSet IFan.PerformanceDataAtStandardAirSingleFan => PerformanceDataAtStandardAirSingleFan;

        IFanDataSet IFan.SourceDataFanSingleFan => SourceDataFanSingleFan;

        IFanPoint IFan.OperatingPointActual => OperatingPointActual;

        IFanPoint IFan.OperatingPointStandardAir => OperatingPointStandardAir;

        IFanPoint IFan.OperatingPointActualSingleFan => OperatingPointActualSingleFan;

        IFanPoint IFan.OperatingPointStandardAirSingleFan => OperatingPointStandardAirSingleFan;

        ISoundPoint IFan.SoundInlet => SoundInlet;

        ISoundPoint IFan.SoundOutlet => SoundOutlet;

        int IFan.Quantity => Quantity;

        FanStyle IFan.FanStyle => FanStyle;

        string IFan.Name => Name;

        string IFan.Description => Description;

        double IFan.WheelDiameter => Diameter_in;

        double IFan.WheelWidth => Width_in;

        double IFan.BandSizeSelected => BandSizeSelected_in;

        List<double> IFan.BandSizesAvailable => BandSizesAvailable.ToList();

        double IFan.RPMMax => RpmMax;

        int IFan.BladeQuantity => BladeQuantity;

        double IFan.WR2 => WR2;
        double IFan.Weight => Weight_lbm;

        double IFan.InletArea_ft2 => InletArea_ft2;
        double IFan.OutletArea_ft2 => OutletArea_ft2;

        FanErrorCode IFan.FanErrorCode => FanErrorCode;

        string IFan.FanFeatureCode1 => FanFeatureCode1;
        string IFan.FanFeatureValue1 => FanFeatureValue1;

        bool IFan.IsFullWidthFan => IsFullWidthFan;

        double IFan.MinimumOperatingEfficiency => MinimumOperatingEfficiency;

        double IFan.MinimumVavBoxStaticPressure => MinimumVavBoxStaticPressure_inwg;
        double IFan.PressureDropInternalFan => PressureDropInternalFan_inwg;
        double IFan.PressureDropUnitLessFan => PressureDropUnitLessFan_inwg;

        bool IFan.HasInletGrill => HasInletGrill;
        bool IFan.HasBackDraftDampers => HasBackDraftDampers;

        double IFan.InletVelocity_fpm => InletVelocity_fpm;
        double IFan.OutletVelocity_fpm => OutletVelocity_fpm;
        double IFan.TipSpeed_fpm => TipSpeed_fpm;

        double IFan.BlockedAirMaxStatic => BlockedAirMaxStatic_inwg;

        #endregion IFan Implementation
    }
}
