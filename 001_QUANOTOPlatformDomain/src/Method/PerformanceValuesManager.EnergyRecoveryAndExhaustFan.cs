/*
 * Fills a PerformanceValues collection with report entries for an energy recovery module and an
 * exhaust fan module. The entries are keyed by report dictionary constants for the static
 * pressure, section, unit information and blower rating pages. Each Add method returns at once
 * when its module output is null, so a unit without that module contributes no entries. For the
 * exhaust fan, the code also builds chart series from the fan's performance data and a computed
 * system curve. GetBlowerRatingTitle, with IsEbmFan, derives the blower rating heading from the
 * fan style, name and wheel diameter.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Adds the energy recovery pressure drop, capacity, quantity and model. Only the null
        /// module is guarded; the EnergyRecovery inside it is used directly.
        /// </summary>
        private static void AddEnergyRecoveryValues(PerformanceValues values, ModuleEnergyRecoveryOutput moduleErv)
        {
            if (moduleErv is null)
                return;
            var erv = moduleErv.EnergyRecovery;
            // A missing outside air filter bank counts as zero drop, so the reported pressure drop
            // is then the energy recovery drop alone. With a bank present, 0.6 plus 0.25 gives
            // 0.85 in wg.
            var oabEsp = moduleErv.OutsideAirFilterBank?.PressureDropAirSide_inwg ?? 0;

            // Use Static Pressure Page for safe keeping
            values.Add(ReportDictionaryStaticPressure.EnergyRecoveryPressureDrop, erv.PressureDropAirSide1 + oabEsp);

            // Scales Btu/h to thousands of Btu/h for the report; for example, 120000 becomes 120.
            values.Add(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryCapacityTotal, (erv.CapacityTotal_btuHOUR * 0.001));
            values.Add(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryQuantity, erv.Quantity);
            values.Add(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryModel, erv.Model);
        }

        /// <summary>
        /// Adds unit information, section page and blower rating entries for the exhaust fan, then
        /// its chart series. espExhaustAir_inwg is reported as given and is not derived here. fs
        /// supplies only the unit option flags that gate or fill some entries. The chart part is
        /// skipped when the standard-air data has no points.
        /// </summary>
        private static void AddExhaustFanValues(PerformanceValues values, FeatureString fs, ModuleFanOutput moduleExhaustFan,
            double espExhaustAir_inwg)
        {
            if (moduleExhaustFan is null)
                return;
            var fa = moduleExhaustFan.FanAssembly;
            var fan = fa.Fan;
            var motor = fa.Motor;
            // The single-fan operating point feeds the per-wheel blower rating figures, and the
            // whole-assembly point feeds total airflow and the section RPM. dataActual holds the
            // standard-air data and dataDesign the operating-air data, as read from their
            // properties.
            var pointActualSingle = fan.OperatingPointActualAirSingleFan;
            var pointActual = fan.OperatingPointActualAir;
            var dataActual = fan.PerformanceDataAtStandardAirSingleFan;
            var dataDesign = fan.PerformanceDataAtOperatingAirSingleFan;

            // Use Unit Info Page
            values.Add(ReportDictionaryUnitInformation.ExhaustFanAirFlow, pointActual.Airflow_cfm);
            // External static pressure comes from the caller, while total static pressure is taken
            // from the whole-assembly operating point.
            values.Add(ReportDictionaryUnitInformation.ExhaustFanExternalStaticPressure, espExhaustAir_inwg);
            values.Add(ReportDictionaryUnitInformation.ExhaustFanTotalStaticPressure, pointActual.StaticPressure_inwg);

            // Use Section Page
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanQuantity, fan.Quantity);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanBladeQuantity, fan.BladeQuantity);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanDiameter, fan.WheelDiameter_in);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanName, fan.Name);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingBHPSingleFan, pointActualSingle.Power_bhp);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingRPM, pointActual.RPM);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanFanEnergyIndex, fa.FanEnergyIndex);
            // On the section page the operating frequency is added whatever the VFD option; the
            // blower rating page adds it only under Has_ExhaustVFD.
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanOperatingVFDFrequency, motor.Frequency_operating);
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanStyle, fan.FanStyle.ToString());
            values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanDriveType, FanDriveTypeToString(fa.FanDrive));
            // Each style adds its own geometry: plenum adds width and band, forward curve adds
            // width only, and axial adds blade pitch. Any other style adds none of these.
            switch (fan.FanStyle)
            {
                case FanStyle.Plenum:
                    values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanWheelWidth, fan.WheelWidth_in);
                    values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanBandSize, fan.BandWidth_in);
                    break;

                case FanStyle.ForwardCurve:
                    values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanWheelWidth, fan.WheelWidth_in);
                    break;

                case FanStyle.Axial:
                    values.Add(ReportDictionaryCoolingSectionAirHandler.ExhaustFanBladePitch, fan.BladePitch_degree);
                    break;
            }


            values.Add(ReportDictionaryBlowerRatingExhaust.Title, GetBlowerRatingTitle(fan));

            values.Add(ReportDictionaryBlowerRatingExhaust.Quantity, fan.Quantity);

            values.Add(ReportDictionaryBlowerRatingExhaust.DriveType, FanDriveTypeToString(fa.FanDrive));

            values.Add(ReportDictionaryBlowerRatingExhaust.HasBackDraftDampers, fs.UnitOptions.Has_ExhaustFanBackDraftDampers);

            values.Add(ReportDictionaryBlowerRatingExhaust.StaticPressureTotal, pointActualSingle.StaticPressure_inwg);

            values.Add(ReportDictionaryBlowerRatingExhaust.StaticPressureMaxDuctBlockedAirway, dataDesign.BlockedDuctMaxStaticPressure_inwg);

            values.Add(ReportDictionaryBlowerRatingExhaust.StaticPressureMinimumVav, fan.MinimumVavBoxStaticPressure_inwg);

            // The relief damper drop is reported only when it has a value above zero, so both null
            // and zero leave the entry out.
            if (fa.ReliefDamperPressureDrop_inwg is double reliefDamperPressureDrop && reliefDamperPressureDrop > 0)
                values.Add(ReportDictionaryBlowerRatingExhaust.PressureDropReliefDampers, reliefDamperPressureDrop);

            values.Add(ReportDictionaryBlowerRatingExhaust.Airflow, pointActual.Airflow_cfm);
            values.Add(ReportDictionaryBlowerRatingExhaust.BrakePower, pointActualSingle.Power_bhp);
            values.Add(ReportDictionaryBlowerRatingExhaust.Rpm, pointActualSingle.RPM);
            // Efficiency is held as a fraction and reported as a percent, so 0.68 becomes 68.
            values.Add(ReportDictionaryBlowerRatingExhaust.Efficiency, pointActualSingle.Efficiency * 100);
            values.Add(ReportDictionaryBlowerRatingExhaust.FanEnergyIndex, fa.FanEnergyIndex);

            values.Add(ReportDictionaryBlowerRatingExhaust.WheelModel, fan.Description);
            // The wheel type text is looked up by fan style in Resources.FanStyles.
            values.Add(ReportDictionaryBlowerRatingExhaust.WheelType, Resources.FanStyles[fan.FanStyle]);
            values.Add(ReportDictionaryBlowerRatingExhaust.WheelAirflow, pointActualSingle.Airflow_cfm);

            values.Add(ReportDictionaryBlowerRatingExhaust.WheelDiameter, fan.WheelDiameter_in);

            values.Add(ReportDictionaryBlowerRatingExhaust.WheelRpmMax, fan.RPMMax);
            values.Add(ReportDictionaryBlowerRatingExhaust.WheelInertia, fan.WR2);
            values.Add(ReportDictionaryBlowerRatingExhaust.WheelBladeQuantity, fan.BladeQuantity);

            switch (fan.FanStyle)
            {
                case FanStyle.Plenum:
                    double bandWidth = fan.BandWidth_in;
                    double wheelWidth = fan.WheelWidth_in;
                    // This is the share of wheel width not taken by the band. A 20 in wheel with a
                    // 4 in band gives (20 - 4) / 20 * 100 = 80.
                    double wheelWidthPercent = ((wheelWidth - bandWidth) / wheelWidth) * 100.0;
                    values.Add(ReportDictionaryBlowerRatingExhaust.WheelBandSize, bandWidth);
                    values.Add(ReportDictionaryBlowerRatingExhaust.WheelWidth, wheelWidth);
                    values.Add(ReportDictionaryBlowerRatingExhaust.WheelWidthPercentage, wheelWidthPercent);
                    break;

                case FanStyle.ForwardCurve:
                    values.Add(ReportDictionaryBlowerRatingExhaust.WheelWidth, fan.WheelWidth_in);
                    break;

                case FanStyle.Axial:
                    values.Add(ReportDictionaryBlowerRatingExhaust.WheelBladePitch, fan.BladePitch_degree);
                    break;
            }

            values.Add(ReportDictionaryBlowerRatingExhaust.MotorHasVfdBypass, fs.UnitOptions.Has_ExhaustVFDBypass);
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorEnclosureType, Resources.GetEnumString(motor.Enclosure));
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorFrameSize, motor.FrameSize);

            values.Add(ReportDictionaryBlowerRatingExhaust.MotorOperatingRpm, motor.RPM_operating);

            // Motor nameplate values
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorNameplatePower, motor.HP_nominal);
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorNameplateRpm, motor.RPM_nominal);
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorNameplateVoltage, motor.Voltage);
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorNameplateVoltageFrequency, motor.Frequency_nominal);
            values.Add(ReportDictionaryBlowerRatingExhaust.MotorNameplateVoltagePhase, motor.Phase);

            // The VFD operating frequency goes on the blower rating page only when the unit has
            // the exhaust VFD option.
            if (fs.UnitOptions.Has_ExhaustVFD)
                values.Add(ReportDictionaryBlowerRatingExhaust.MotorVfdOperatingFrequency, motor.Frequency_operating);

            values.Add(ReportDictionaryBlowerRatingExhaust.SoundInlet, fan.SoundInlet.OctaveValues);
            values.Add(ReportDictionaryBlowerRatingExhaust.SoundInletAWeight, fan.SoundInlet.AWeight);
            values.Add(ReportDictionaryBlowerRatingExhaust.SoundOutlet, fan.SoundOutlet.OctaveValues);
            values.Add(ReportDictionaryBlowerRatingExhaust.SoundOutletAWeight, fan.SoundOutlet.AWeight);

            // The point count comes from the standard-air data. The operating-air loop below
            // indexes dataDesign.DataPoints with the same count, so that series must hold at least
            // as many points.
            var chartPointCount = dataActual.DataPoints.Count;
            if (chartPointCount == 0)
                return;

            var chartPointOperatingAirflow = new List<double>(chartPointCount);
            var chartPointOperatingStaticPressure = new List<double>(chartPointCount);
            var chartPointOperatingPower = new List<double>(chartPointCount);
            var chartPointOperatingEfficiency = new List<double>(chartPointCount);

            // These mark the fan's own operating point on the chart, using single-fan values.
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointOperatingAirflow, pointActualSingle.Airflow_cfm);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointOperatingStaticPressure, pointActualSingle.StaticPressure_inwg);

            // The minimum airflow before stall is taken from the operating-air data.
            var chartPointMinAirflowBeforeStall = dataDesign.MinimumAirflowBeforeStall;
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointMinimumAirflowBeforeStall, chartPointMinAirflowBeforeStall.Airflow_cfm);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointMinimumStaticPressureBeforeStall, chartPointMinAirflowBeforeStall.StaticPressure_inwg);

            // Splits the stall line into parallel airflow and static pressure lists, with one pair
            // per stall point in the same order.
            var chartPointsStallAirflow = new List<double>(dataDesign.StallLine.Count);
            var chartPointsStallStaticPressure = new List<double>(dataDesign.StallLine.Count);
            foreach (var dataPoint in dataDesign.StallLine)
            {
                chartPointsStallAirflow.Add(dataPoint.Airflow_cfm);
                chartPointsStallStaticPressure.Add(dataPoint.StaticPressure_inwg);
            }
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsStallAirflow, chartPointsStallAirflow);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsStallStaticPressure, chartPointsStallStaticPressure);

            chartPointsStallAirflow.Clear();
            chartPointsStallStaticPressure.Clear();
            var chartPointsSystemAirflow = chartPointsStallAirflow;
            var chartPointsSystemStaticPressure = chartPointsStallStaticPressure;

            // The system curve is a parabola, static pressure = k * airflow² + b. Here b is the
            // minimum VAV box static pressure, and k is fitted so the curve passes through the
            // single-fan operating point. For 5000 cfm at 2.5 in wg with b = 0.5, k = 2 /
            // 25,000,000 = 8e-8.
            var systemStaticPressureYIntercept = fan.MinimumVavBoxStaticPressure_inwg;
            var systemStaticPressureCoefficient =
                (pointActualSingle.StaticPressure_inwg - systemStaticPressureYIntercept)
                / Math.Pow(pointActualSingle.Airflow_cfm, 2);
            const int systemStaticPressureLinePoints = 10;
            // The inclusive bound gives 11 evenly spaced points, from zero airflow to the
            // operating airflow. In the example, points are 500 cfm apart, and at 2500 cfm the
            // pressure is 8e-8 * 6,250,000 + 0.5 = 1.0 in wg.
            for (int i = 0; i <= systemStaticPressureLinePoints; i++)
            {
                var airflow = (pointActualSingle.Airflow_cfm / systemStaticPressureLinePoints) * i;
                var staticPressure = systemStaticPressureCoefficient * Math.Pow(airflow, 2) + systemStaticPressureYIntercept;
                chartPointsSystemAirflow.Add(airflow);
                chartPointsSystemStaticPressure.Add(staticPressure);
            }
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsSystemAirflow, chartPointsSystemAirflow);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsSystemStaticPressure, chartPointsSystemStaticPressure);

            chartPointsSystemAirflow.Clear();
            chartPointsSystemStaticPressure.Clear();
            // Builds the fan curve at operating air density: airflow, static pressure, power, and
            // efficiency converted to percent.
            for (int i = 0; i < chartPointCount; i++)
            {
                FanPointOutput dataPoint = dataDesign.DataPoints[i];
                chartPointOperatingAirflow.Add(dataPoint.Airflow_cfm);
                chartPointOperatingStaticPressure.Add(dataPoint.StaticPressure_inwg);
                chartPointOperatingPower.Add(dataPoint.Power_bhp);
                chartPointOperatingEfficiency.Add(dataPoint.Efficiency * 100);
            }

            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsAirflow, chartPointOperatingAirflow);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsStaticPressure, chartPointOperatingStaticPressure);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsPower, chartPointOperatingPower);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsEfficiency, chartPointOperatingEfficiency);

            chartPointOperatingAirflow.Clear();
            chartPointOperatingStaticPressure.Clear();
            chartPointOperatingPower.Clear();
            chartPointOperatingEfficiency.Clear();

            // Builds the same four series from the standard-air data, stored under the standard
            // air density keys.
            for (int i = 0; i < chartPointCount; i++)
            {
                FanPointOutput dataPoint = dataActual.DataPoints[i];
                chartPointOperatingAirflow.Add(dataPoint.Airflow_cfm);
                chartPointOperatingStaticPressure.Add(dataPoint.StaticPressure_inwg);
                chartPointOperatingPower.Add(dataPoint.Power_bhp);
                chartPointOperatingEfficiency.Add(dataPoint.Efficiency * 100);
            }

            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsAirflowStandardAirDensity, chartPointOperatingAirflow);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsStaticPressureStandardAirDensity, chartPointOperatingStaticPressure);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsPowerStandardAirDensity, chartPointOperatingPower);
            values.Add(ReportDictionaryBlowerRatingExhaust.ChartPointsEfficiencyStandardAirDensity, chartPointOperatingEfficiency);
        }

        /// <summary>
        /// Returns true when the text contains any key of Resources.EbmFans as a substring.
        /// string.Contains(string) matches ordinally and with case. An empty map gives false.
        /// </summary>
        private static bool IsEbmFan(string description)
        {
            foreach (var kvp in Resources.EbmFans)
            {
                if (description.Contains(kvp.Key))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the blower rating heading from the fan style. Plenum fans get the wheel diameter
        /// followed by one of two plenum labels, chosen by IsEbmFan on the fan name. Axial and
        /// forward curve fans get the fan name plus a style suffix. Any other style yields an empty
        /// string.
        /// </summary>
        private static string GetBlowerRatingTitle(FanOutput fan)
        {
            var fanDescription = fan.Name;
            var wheelDiameterInches = fan.WheelDiameter_in;

            var blowerRatingTitle = string.Empty;

            if (fan.FanStyle == FanStyle.Plenum)
            {
                if (IsEbmFan(fanDescription))
                {
                    // The "0.#" format keeps at most one decimal and drops a trailing zero, so
                    // 24.0 prints as 24 and 27.56 as 27.6.
                    blowerRatingTitle = $"{wheelDiameterInches:0.#}\" EBM Plenum";
                }
                else
                {
                    blowerRatingTitle = $"{wheelDiameterInches:0.#}\" STAR Plenum";
                }
            }
            else if (fan.FanStyle == FanStyle.Axial)
            {
                // Uses the fan name, not the description used for the wheel model entry.
                blowerRatingTitle = fanDescription + " Axial Fan";
            }
            else if (fan.FanStyle == FanStyle.ForwardCurve)
            {
                blowerRatingTitle = fanDescription + " FC Fan";
            }

            return blowerRatingTitle;
        }
    }
}
