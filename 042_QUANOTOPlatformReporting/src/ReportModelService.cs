/*
 * Builds the report view models for one unit: A2L requirements, blower charts and rating sheets,
 * the energy recovery rating, the heat pump table and split system line sizing. The constructor
 * copies the request's fields and sets the output unit system and unit-label flag on the request's
 * PerformanceValues store. The instance methods then read display strings from that store by
 * dictionary key and arrange them into category/value rows or chart series. The blower methods
 * first derive a separate ratings store for one fan type and set their own flags on it.
 * GetA2LRequirementsModels adds fetched A2L values to the store on its first call. Optional rows
 * are guarded with TryGetValue or ContainsKey, and required keys are read with GetValue.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.FanChart;
using QUANOTO.Platform.Services;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Reporting
{
    /// <summary>
    /// All instance methods read from the same Values store, so the settings the constructor
    /// applies and the A2L values added by GetA2LRequirementsModels are seen by every later call on
    /// the same instance.
    /// </summary>
    internal class ReportModelService
    {
        /// <summary>
        /// Taken from unit.Request. Its Job and Tag1 feed the job rows of the blower rating sheet.
        /// </summary>
        internal readonly ReportingRequestInternal Request;
        /// <summary>
        /// Used only when GetA2LRequirementsModels first fetches chart data through
        /// PerformanceDataService.
        /// </summary>
        internal readonly PerformanceDAO Dao;
        /// <summary>
        /// Supplies the job name, job number, tags, tag titles and feature strings used by the A2L,
        /// blower, energy recovery and line sizing models.
        /// </summary>
        internal readonly UnitModel UnitModel;
        /// <summary>
        /// The request's PerformanceValues. The constructor sets its output unit system and
        /// unit-label flag before any report method reads from it.
        /// </summary>
        internal readonly PerformanceValues Values;

        /// <summary>
        /// The first unit's feature string. Its UnitOptions choose the energy recovery type word
        /// and whether line sizing names carry heating or cooling suffixes.
        /// </summary>
        internal readonly FeatureString Fs1;
        internal readonly string Tag1;

        /// <summary>
        /// May be null. It is passed with Fs1 to PerformanceDataService when A2L values are
        /// fetched.
        /// </summary>
        internal readonly FeatureString? Fs2;
        /// <summary>
        /// Nullable like Fs2. The second A2L section reads its tag from UnitModel rather than from
        /// this field.
        /// </summary>
        internal readonly string? Tag2;

        /// <summary>
        /// Copied from the request. GetA2LRequirementsModels tests UnitModel.IsSplit instead of
        /// this field.
        /// </summary>
        internal readonly bool IsSplit;
        /// <summary>
        /// Chooses metric or English output for Values and for each blower ratings store. It also
        /// picks the format used for the design static pressure in the chart title.
        /// </summary>
        internal readonly bool IsMetric;

        /// <summary>
        /// Three placeholders: string.Format(FanFormat, "A", "B", "C") gives "A x B @ C Ea.".
        /// </summary>
        internal const string FanFormat = "{0} x {1} @ {2} Ea.";
        /// <summary>
        /// string.Format(CoilFormat, "A", "4", "C") gives "A / 4 Rows / C".
        /// </summary>
        internal const string CoilFormat = "{0} / {1} Rows / {2}";

        /// <summary>
        /// The separator used by every JoinValues overload and by the VAC/Ph/Hz row of the blower
        /// motor section.
        /// </summary>
        internal const string JoinStr = " / ";
        /// <summary>
        /// The unpadded counterpart of JoinStr.
        /// </summary>
        internal const string JoinStrNoSpace = "/";
        /// <summary>
        /// For two values this gives the same text as JoinValues(a, b): "a / b".
        /// </summary>
        internal const string Join2Format = "{0} / {1}";
        /// <summary>
        /// The separator used by the JoinValuesX overloads, so JoinValuesX("2", "3") gives "2 x 3".
        /// </summary>
        internal const string JoinStrX = " x ";
        internal const string JoinStrNoSpaceX = "x";
        /// <summary>
        /// string.Format(DryBulbWetBulbFormat, "95", "78", "U") gives "95 / 78 U DB/WB".
        /// </summary>
        internal const string DryBulbWetBulbFormat = "{0} / {1} {2} DB/WB";

        /// <summary>
        /// Needs a unit whose Request and that request's PerformanceValues are non-null, because
        /// both are dereferenced below before any check.
        /// </summary>
        internal ReportModelService(UnitModel unit, PerformanceDAO dao, bool isMetric)
        {
            Request = unit.Request;
            Dao = dao;

            UnitModel = unit;

            Values = Request.PerformanceValues;

            Fs1 = Request.Fs1;
            Tag1 = Request.Tag1;

            Fs2 = Request.Fs2;
            Tag2 = Request.Tag2;

            IsSplit = Request.IsSplit;

            IsMetric = isMetric;

            // Set once here, so every later GetValue on Values returns text in the chosen unit
            // system. The blower methods set the same flag again on their own ratings stores.
            Values.OutputUnitSystem = isMetric ? PerformanceValuesOutputUnitSystem.Metric : PerformanceValuesOutputUnitSystem.English;
            // Turns on unit labels for plain GetValue reads of the shared store. Rows that need
            // only the number call GetValueWithoutLabel instead.
            Values.IncludeUnitLabels = true;
        }

        #region Helper Methods
        /// <summary>
        /// JoinValues("5", "Yes") gives "5 / Yes", and JoinValuesX("5", "Yes") gives "5 x Yes".
        /// </summary>
        internal static string JoinValues(string a, string b) => a + JoinStr + b;
        internal static string JoinValuesX(string a, string b) => a + JoinStrX + b;
        /// <summary>
        /// Joins any number of values. With a single value, string.Join returns it unchanged with
        /// no separator.
        /// </summary>
        internal static string JoinValues(params string[] values) => string.Join(JoinStr, values);
        internal static string JoinValuesX(params string[] values) => string.Join(JoinStrX, values);
        /// <summary>
        /// Enumerates the sequence once. string.Join writes a null element as nothing between its
        /// separators.
        /// </summary>
        internal static string JoinValues(IEnumerable<string> values) => string.Join(JoinStr, values);
        internal static string JoinValuesX(IEnumerable<string> values) => string.Join(JoinStrX, values);
        #endregion

        #region A2LRequirementsModelInfo
        /// <summary>
        /// Unit1 and Unit2 are each set only when their Title key exists after the fetch. Unit2
        /// also requires UnitModel.IsSplit, so a caller must be ready for either to be unset.
        /// </summary>
        internal A2LRequirementsModels GetA2LRequirementsModels()
        {
            // The A2L values are fetched and merged into the shared values only on the first call.
            // Later calls find the Title key and reuse them.
            if (!Values.ContainsKey(ReportDictionaryA2LRequirements.Title))
            {
                // Built from both feature strings and the DAO. Fs2 may be null here for a unit
                // that is not split.
                PerformanceDataService performanceDataService = new PerformanceDataService(Fs1, Fs2, Dao);
                var a2lData = performanceDataService.GetA2LRequirementsChartData();
                // Converts the fetched chart data into keyed values. Merging them into the shared
                // store lets the Title checks below, and any later call, find them.
                PerformanceValues values = PerformanceValuesService.GetA2LRequirements(a2lData);
                Values.Add(values);
            }

            A2LRequirementsModels ret = new A2LRequirementsModels();
            // This is checked again because the fetch above may not produce a Title key. In that
            // case Unit1 stays unset and no exception is thrown.
            if (Values.ContainsKey(ReportDictionaryA2LRequirements.Title))
            {
                // Built with the first unit's feature string, tag title and tag, the number 1 and
                // the unit system flag.
                A2LRequirementsModel unit1 = new A2LRequirementsModel(UnitModel, UnitModel.Fs1, UnitModel.TagTitle1, UnitModel.Tag1, 1, IsMetric);
                ret.Unit1 = unit1;
            }
            // The secondary section has its own Title key, so a split unit with no secondary A2L
            // values gets no Unit2.
            if (UnitModel.IsSplit && Values.ContainsKey(ReportDictionaryA2LRequirementsSecondary.Title))
            {
                // The null-forgiving operators depend on a split UnitModel carrying Fs2, TagTitle2
                // and Tag2.
                A2LRequirementsModel unit2 = new A2LRequirementsModel(UnitModel, UnitModel.Fs2!, UnitModel.TagTitle2!, UnitModel.Tag2!, 2, IsMetric);
                ret.Unit2 = unit2;
            }
            return ret;
        }
        #endregion

        #region BlowerChartInfo
        /// <summary>
        /// Parses every string of a list entry using the current culture. A string that fails to
        /// parse becomes NaN rather than being dropped, so positions stay aligned with the other
        /// curve lists. For example, ["1200", "n/a", "1500"] gives [1200, NaN, 1500].
        /// </summary>
        static List<double> GetDoubles(PerformanceValues ratings, Enum key)
        {
            List<string> entries = ratings.GetListValue(key);
            List<double> ret = new List<double>(entries.Count);
            foreach (string entry in entries)
                ret.Add(double.TryParse(entry, out double d) ? d : double.NaN);
            return ret;
        }

        /// <summary>
        /// Derives the ratings store for one fan type from the given values, then charts it. When
        /// isMetric is omitted the chart uses English units.
        /// </summary>
        internal static BlowerChartData GetBlowerChartData(PerformanceValues values, FanType type, bool isMetric = false)
        {
            PerformanceValues ratings = BlowerRatingValuesService.GetBlowerRatingValues(values, type);
            return GetBlowerChartDataFromRatings(ratings, type, isMetric);
        }
        /// <summary>
        /// The SpFanData's FanType text is parsed case-insensitively, so "supply" and "Supply" both
        /// match. Text that names no FanType throws NotImplementedException before any ratings are
        /// built.
        /// </summary>
        internal static BlowerChartData GetBlowerChartData(PerformanceValues values, SpFanData data, bool isMetric = false)
        {
            if (!Enum.TryParse<FanType>(data.FanOutputData.FanType, true, out FanType type))
                throw new NotImplementedException("Received unknown fan type '" + data.FanOutputData.FanType + "'");
            PerformanceValues ratings = BlowerRatingValuesService.GetBlowerRatingValues(values, data, type);
            return GetBlowerChartDataFromRatings(ratings, type, isMetric);
        }

        /// <summary>
        /// Builds every blower chart series from one ratings store. Every airflow x value is
        /// divided by 1000 to match the "x 1,000" axis title, so 12,500 plots at 12.5; pressure,
        /// power and efficiency are plotted as read. The single values go through double.Parse or
        /// int.Parse and throw when their text is not numeric.
        /// </summary>
        private static BlowerChartData GetBlowerChartDataFromRatings(PerformanceValues ratings, FanType type, bool isMetric = false)
        {
            // Labels are turned off so the values read below are bare numbers that Parse can read.
            // Unit text is fetched separately through GetUnitLabel for the axis and chart titles.
            ratings.IncludeUnitLabels = false;
            ratings.OutputUnitSystem = isMetric ? PerformanceValuesOutputUnitSystem.Metric : PerformanceValuesOutputUnitSystem.English;
            // The presence of the standard-air-density airflow list decides both the title wording
            // and whether the three density series are built.
            bool showAcd = ratings.ContainsKey(ReportDictionaryBlowerRating.BlowerCurveAirflowRatingStandardAirDensity);

            double staticPressure = double.Parse(ratings.GetValue(ReportDictionaryBlowerRating.OperatingPointStaticPressure));
            double airflow = double.Parse(ratings.GetValue(ReportDictionaryBlowerRating.OperatingPointAirflow));
            // A design airflow of 12,500 at a static pressure of 1.5 plots at (12.5, 1.5).
            ChartPoint2D designPoint = new ChartPoint2D(airflow / 1000d, staticPressure);

            List<ChartPoint2D> designPointHorizontalLine = [new ChartPoint2D(0, designPoint.Y), designPoint]; // point at origin, point along horizontal line
            List<ChartPoint2D> designPointVerticalLine = [new ChartPoint2D(designPoint.X, 0), designPoint]; // point along vertical line at origin, point along vertical line

            // Reuses the two locals for the minimum airflow reading. The design point already
            // holds its own scaled copy.
            staticPressure = double.Parse(ratings.GetValue(ReportDictionaryBlowerRating.MinimumAirflowStaticPressure));
            airflow = double.Parse(ratings.GetValue(ReportDictionaryBlowerRating.MinimumAirflow));
            ChartPoint2D? minimumAirflowPoint = null;
            // The marker stays null, and is left off the chart, when either value is close to zero
            // under the two tolerances passed. A minimum airflow of 0 gives no marker even when
            // the pressure is nonzero.
            if (!Mathematics.IsClose(0, staticPressure, 1e-9, 0.001) && !Mathematics.IsClose(0, airflow, 1e-9, 0.001))
                minimumAirflowPoint = new ChartPoint2D(airflow / 1000d, staticPressure);

            // The loop below indexes all four lists by the airflow list's count, so the pressure,
            // power and efficiency lists must be at least that long.
            List<double> blowerCurveRating = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurveAirflowRating);
            List<double> blowerCurveStaticPressure = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurveStaticPressure);
            List<double> blowerCurvePower = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurvePower);
            List<double> blowerCurveEfficiency = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurveEfficiency);

            // With a unit label of U, the axis titles read "Static Pressure (U)" and "Airflow (U x
            // 1,000)".
            string spUnit = ratings.GetUnitLabel(ReportDictionaryBlowerRating.BlowerCurveStaticPressure);
            string afUnit = ratings.GetUnitLabel(ReportDictionaryBlowerRating.BlowerCurveAirflowRating);
            string spTitle = $"Static Pressure ({spUnit})";
            string afTitle = $"Airflow ({afUnit} x 1,000)";

            int count = blowerCurveRating.Count;

            // Wheel count and RPM must be plain integer text. int.Parse with default styles
            // rejects group separators such as "1,200".
            int wheelCount = int.Parse(ratings.GetValue(ReportDictionaryBlowerRating.WheelCount));
            int rpm = int.Parse(ratings.GetValue(ReportDictionaryBlowerRating.RPM));
            // Watts is optional. When its key is missing, the model title is built with null
            // watts.
            double? watts = ratings.TryGetValue(ReportDictionaryBlowerRating.Watts, out string? w) ? double.Parse(w) : null;
            string modelTitle = FanChartService.CreateFanChartTitleModel(ratings.GetValue(ReportDictionaryBlowerRating.Model), wheelCount, rpm, watts);

            // Scales x back to full airflow and formats it with group separators and no decimals:
            // 12.5 becomes "12,500".
            string dSp = $"{designPoint.X * 1000d:N0}";
            // The altitude value and its unit appear only in the operating-conditions form of the
            // title.
            string aSp = ratings.GetValue(ReportDictionaryJobInformation.Altitude);
            string aSpUnit = ratings.GetUnitLabel(ReportDictionaryJobInformation.Altitude);
            // Applies the design static pressure key's metric or English format to designPoint.Y,
            // so the title shows the pressure formatted like that key.
            PerformanceValueInformation t = PerformanceValuesManager.GetPerformanceValueInformation(ReportDictionaryBlowerRating.DesignStaticPressure);
            string aDens = string.Format(isMetric ? t.MetricFormat : t.EnglishFormat, designPoint.Y);
            string designTitle;
            // When density curves exist, the title adds altitude and begins "Operating
            // Conditions". Otherwise it uses the four-argument form and begins "Design
            // Conditions".
            if (showAcd)
            {
                string designConditions = FanChartService.CreateFanChartTitleConditions(dSp, afUnit, aDens, spUnit, aSp, aSpUnit);
                designTitle = "Operating Conditions: " + designConditions;
            }
            else
            {
                string designConditions = FanChartService.CreateFanChartTitleConditions(dSp, afUnit, aDens, spUnit);
                designTitle = "Design Conditions: " + designConditions;
            }
            // TitleModel reads, for example, "Supply Fan Model: " followed by the model text.
            // MinimumAirflowPoint stays null when no marker was built. Every axis gets 0 and
            // double.MaxValue as its bounds arguments.
            BlowerChartData ret = new BlowerChartData
            {
                TitleModel = $"{type} Fan Model: {modelTitle}",
                TitleConditions = designTitle,
                OperatingPoint = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.OperatingPoint], designPoint),
                OperatingPointHorizontalLine = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.OperatingPointVerticalLine], designPointHorizontalLine),
                OperatingPointVerticalLine = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.OperatingPointHorizontalLine], designPointVerticalLine),
                MinimumAirflowPoint = minimumAirflowPoint == null ? null : new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.MinimumAirflowPoint], minimumAirflowPoint),
                StaticPressure = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.StaticPressureCurve], count)
                {
                    AxisY = new Domain.BlowerChartAxis(spTitle, 0, double.MaxValue),
                    AxisX = new Domain.BlowerChartAxis(afTitle, 0, double.MaxValue)
                },
                Power = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.PowerCurve], count)
                {
                    AxisY = new Domain.BlowerChartAxis($"Power ({ratings.GetUnitLabel(ReportDictionaryBlowerRating.BlowerCurvePower)})", 0, double.MaxValue),
                    AxisX = new Domain.BlowerChartAxis(afTitle, 0, double.MaxValue)
                },
                Efficiency = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.EfficiencyCurve], count)
                {
                    AxisY = new Domain.BlowerChartAxis($"Efficiency ({ratings.GetUnitLabel(ReportDictionaryBlowerRating.BlowerCurveEfficiency)})", 0, double.MaxValue),
                    AxisX = new Domain.BlowerChartAxis(afTitle, 0, double.MaxValue)
                },
                StallCurve = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.StallCurve], 10)
                {
                    AxisY = new Domain.BlowerChartAxis(spTitle, 0, double.MaxValue),
                    AxisX = new Domain.BlowerChartAxis(afTitle, 0, double.MaxValue)
                },
                SystemCurve = new Domain.BlowerChartSeries(FanChartStatic.SeriesTitles[FanChartSeriesName.SystemCurve], 10)
                {
                    AxisY = new Domain.BlowerChartAxis(spTitle, 0, double.MaxValue),
                    AxisX = new Domain.BlowerChartAxis(afTitle, 0, double.MaxValue)
                }
            };
            // Adds one point per index to each of the three main curves, all sharing the same
            // scaled airflow x value.
            for (int i = 0; i < count; i++)
            {
                double curveAirflow = blowerCurveRating[i];
                ret.StaticPressure.Add(curveAirflow / 1000d, blowerCurveStaticPressure[i]);
                ret.Power.Add(curveAirflow / 1000d, blowerCurvePower[i]);
                ret.Efficiency.Add(curveAirflow / 1000d, blowerCurveEfficiency[i]);
            }
            // The density series have empty titles. The locals are reloaded from the density keys,
            // so the earlier curve lists are no longer needed past this point.
            if (showAcd)
            {
                ret.StaticPressureStandardAirDensity = new Domain.BlowerChartSeries(string.Empty, count);
                ret.PowerStandardAirDensity = new Domain.BlowerChartSeries(string.Empty, count);
                ret.EfficiencyStandardAirDensity = new Domain.BlowerChartSeries(string.Empty, count);
                blowerCurveRating = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurveAirflowRatingStandardAirDensity);
                blowerCurveStaticPressure = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurveStaticPressureStandardAirDensity);
                blowerCurvePower = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurvePowerStandardAirDensity);
                blowerCurveEfficiency = GetDoubles(ratings, ReportDictionaryBlowerRating.BlowerCurveEfficiencyStandardAirDensity);
                // Reset so the density loop uses the density airflow list's own length rather than
                // the main curve's count.
                count = blowerCurveRating.Count;
                for (int i = 0; i < count; i++)
                {
                    double curveAirflow = blowerCurveRating[i];
                    ret.StaticPressureStandardAirDensity.Add(curveAirflow / 1000d, blowerCurveStaticPressure[i]);
                    ret.PowerStandardAirDensity.Add(curveAirflow / 1000d, blowerCurvePower[i]);
                    ret.EfficiencyStandardAirDensity.Add(curveAirflow / 1000d, blowerCurveEfficiency[i]);
                }
            }
            // The stall curve is optional. It is plotted only when its first airflow entry parsed
            // to a number, so a list that starts with non-numeric text leaves StallCurve without
            // points.
            blowerCurveRating = GetDoubles(ratings, ReportDictionaryBlowerRating.StallCurveAirflowRating);
            blowerCurveStaticPressure = GetDoubles(ratings, ReportDictionaryBlowerRating.StallCurveStaticPressure);
            if (blowerCurveRating.Count > 0 && !double.IsNaN(blowerCurveRating[0]))
            {
                count = blowerCurveRating.Count;
                for (int i = 0; i < count; i++)
                    ret.StallCurve.Add(blowerCurveRating[i] / 1000d, blowerCurveStaticPressure[i]);
            }
            // The system curve has no such guard: every entry is added, and an empty airflow list
            // simply leaves the series without points.
            blowerCurveRating = GetDoubles(ratings, ReportDictionaryBlowerRating.SystemCurveAirflow);
            blowerCurveStaticPressure = GetDoubles(ratings, ReportDictionaryBlowerRating.SystemCurveStaticPressure);
            count = blowerCurveRating.Count;
            for (int i = 0; i < count; i++)
                ret.SystemCurve.Add(blowerCurveRating[i] / 1000d, blowerCurveStaticPressure[i]);
            return ret;
        }
        #endregion

        #region BlowerRatingModelInfo
        /// <summary>
        /// Parses the fan type text with the same case-insensitive rule as the chart overload, then
        /// derives the ratings from the shared store.
        /// </summary>
        internal BlowerRatingModel GetBlowerDetailModel(SpFanData data)
        {
            if (!Enum.TryParse<FanType>(data.FanOutputData.FanType, true, out FanType type))
                throw new NotImplementedException("Received unknown fan type '" + data.FanOutputData.FanType + "'");
            PerformanceValues performanceValues = BlowerRatingValuesService.GetBlowerRatingValues(Values, data, type);
            return GetBlowerDetailModel(performanceValues, type);
        }

        /// <summary>
        /// Fixed-type shortcut. Its ratings come from the shared store with FanType.Supply, and the
        /// sheet title becomes "Supply".
        /// </summary>
        internal BlowerRatingModel GetBlowerDetailModelSupply()
        {
            PerformanceValues performanceValues = BlowerRatingValuesService.GetBlowerRatingValues(Values, FanType.Supply);
            return GetBlowerDetailModel(performanceValues, FanType.Supply);
        }

        /// <summary>
        /// Same as the supply shortcut with FanType.Return.
        /// </summary>
        internal BlowerRatingModel GetBlowerDetailModelReturn()
        {
            PerformanceValues performanceValues = BlowerRatingValuesService.GetBlowerRatingValues(Values, FanType.Return);
            return GetBlowerDetailModel(performanceValues, FanType.Return);
        }
        
        /// <summary>
        /// Same as the supply shortcut with FanType.Exhaust.
        /// </summary>
        internal BlowerRatingModel GetBlowerDetailModelExhaust()
        {
            PerformanceValues performanceValues = BlowerRatingValuesService.GetBlowerRatingValues(Values, FanType.Exhaust);
            return GetBlowerDetailModel(performanceValues, FanType.Exhaust);
        }

        /// <summary>
        /// Builds the rating sheet as five category/value sections plus two sound rows. Unlike the
        /// chart path, labels are turned on here, so values read as display text with units.
        /// Optional rows are appended only when TryGetValue finds their key.
        /// </summary>
        private BlowerRatingModel GetBlowerDetailModel(PerformanceValues ratings, FanType type)
        {
            ratings.IncludeUnitLabels = true;
            ratings.OutputUnitSystem = IsMetric ? PerformanceValuesOutputUnitSystem.Metric : PerformanceValuesOutputUnitSystem.English;

            // Read once and reused in the Model / Quantity row and the Fan Airflow row.
            string wheelCount = ratings.GetValue(ReportDictionaryBlowerRating.WheelCount);

            // Mixes UnitModel, the request and the ratings store. The modified date is formatted
            // with ReportingStatic.DateFormat.
            List<ReportGenericDetail1> cJob =
            [
                new ReportGenericDetail1 { Category = "Job Name", Value = UnitModel.JobName },
                new ReportGenericDetail1 { Category = "Unit Tag", Value = Request.Tag1 },
                new ReportGenericDetail1 { Category = "Last Modified Date", Value = Request.Job.LastModifiedDateTime.ToString(ReportingStatic.DateFormat) },
                new ReportGenericDetail1 { Category = "Elevation", Value = ratings.GetValue(ReportDictionaryJobInformation.Altitude) }
            ];
            List<ReportGenericDetail1> cWheel =
            [
                new ReportGenericDetail1 { Category = "Model / Quantity", Value = JoinValues(ratings.GetValue(ReportDictionaryBlowerRating.Model), wheelCount) },
                new ReportGenericDetail1 { Category = "Type", Value = ratings.GetValue(ReportDictionaryBlowerRating.Type) }
            ];
            // The blade row follows which values exist. With both, it reads "Blade Quantity /
            // Pitch" with a value such as "9 / 30". With one, that value gets its own label. With
            // neither, no row is added.
            bool hasBladeCount = ratings.TryGetValue(ReportDictionaryBlowerRating.BladeCount, out string? bladeCount);
            bool hasBladePitch = ratings.TryGetValue(ReportDictionaryBlowerRating.BladePitch, out string? bladePitch);
            if (hasBladeCount && hasBladePitch)
                cWheel.Add(new ReportGenericDetail1 { Category = "Blade Quantity / Pitch", Value = JoinValues(bladeCount!, bladePitch!) });
            else if (hasBladePitch)
                cWheel.Add(new ReportGenericDetail1 { Category = "Blade Pitch", Value = bladePitch! });
            else if (hasBladeCount)
                cWheel.Add(new ReportGenericDetail1 { Category = "Blade Quantity", Value = bladeCount! });
            cWheel.Add(new ReportGenericDetail1 { Category = "Diameter", Value = ratings.GetValue(ReportDictionaryBlowerRating.WheelDiameter) });
            // Speed values are read without labels, so the cell shows only the number.
            cWheel.Add(new ReportGenericDetail1 { Category = "Max RPM", Value = ratings.GetValueWithoutLabel(ReportDictionaryBlowerRating.WheelMaxRPM) });
            cWheel.Add(new ReportGenericDetail1 { Category = "Inertia", Value = ratings.GetValue(ReportDictionaryBlowerRating.WheelInertia) });

            // Fan Airflow joins the wheel count and the per-fan airflow, so a wheel count of 2 and
            // a per-fan value of X give "2 @ X Ea.".
            List<ReportGenericDetail1> cOperCond =
            [
                new ReportGenericDetail1 { Category = "Application", Value = ratings.GetValue(ReportDictionaryBlowerRating.Application) },
                new ReportGenericDetail1 { Category = "Total Airflow", Value = ratings.GetValue(ReportDictionaryBlowerRating.DesignAirflow) },
                new ReportGenericDetail1 { Category = "Fan Airflow", Value = $"{wheelCount} @ {ratings.GetValue(ReportDictionaryBlowerRating.AirflowPerFan)} Ea." },
                new ReportGenericDetail1 { Category = "Static Pressure", Value = ratings.GetValue(ReportDictionaryBlowerRating.DesignStaticPressure) },
            ];
            // This row appears only when a relief damper pressure drop value exists.
            if (ratings.TryGetValue(ReportDictionaryBlowerRating.ReliefDamperPressureDrop, out string? pressureDrop))
                cOperCond.Add(new ReportGenericDetail1 { Category = "Relief Damper Pressure Drop", Value = pressureDrop! });

            // MotorBypass must be "True" or "False" text, in any case and with surrounding
            // whitespace allowed; any other text makes bool.Parse throw. It is shown as Yes or No
            // after the rated HP.
            bool motorArmHasBypass = bool.Parse(ratings.GetValue(ReportDictionaryBlowerRating.MotorBypass));
            // The VAC/Ph/Hz cell joins three unlabeled values with JoinStr, for example "460 / 3 /
            // 60".
            List<ReportGenericDetail1> cMotor =
            [
                new ReportGenericDetail1 { Category = "Rated HP / Bypass", Value = JoinValues(ratings.GetValue(ReportDictionaryBlowerRating.MotorRatedHP), motorArmHasBypass ? "Yes" : "No") },
                new ReportGenericDetail1 { Category = "Frame Size", Value = ratings.GetValue(ReportDictionaryBlowerRating.MotorFrameSize) },
                new ReportGenericDetail1 { Category = "Nominal RPM", Value = ratings.GetValueWithoutLabel(ReportDictionaryBlowerRating.MotorNominalRPM) },
                new ReportGenericDetail1 { Category = "VAC/Ph/Hz", Value = string.Join(JoinStr, [ratings.GetValueWithoutLabel(ReportDictionaryBlowerRating.MotorVoltage), ratings.GetValueWithoutLabel(ReportDictionaryBlowerRating.MotorPhase), ratings.GetValueWithoutLabel(ReportDictionaryBlowerRating.MotorHertz)]) },
                new ReportGenericDetail1 { Category = "Enclosure Type", Value = ratings.GetValue(ReportDictionaryBlowerRating.MotorEnclosure) },
            ];
            // Max Inertial Load is added only when its key is present.
            if (ratings.TryGetValue(ReportDictionaryBlowerRating.MaximumInertialLoad, out string? maxInertiaLoad))
                cMotor.Add(new ReportGenericDetail1 { Category = "Max Inertial Load", Value = maxInertiaLoad! });

            List<ReportGenericDetail1> cPerformance =
            [
                new ReportGenericDetail1 { Category = "RPM", Value = ratings.GetValueWithoutLabel(ReportDictionaryBlowerRating.RPM) },
                new ReportGenericDetail1 { Category = "BHP", Value = ratings.GetValue(ReportDictionaryBlowerRating.BHP) },
                new ReportGenericDetail1 { Category = "Fan Energy Index (FEI)", Value = ratings.GetValue(ReportDictionaryBlowerRating.FanEneryIndex) },
                new ReportGenericDetail1 { Category = "Efficiency", Value = ratings.GetValue(ReportDictionaryBlowerRating.Efficiency) },
                new ReportGenericDetail1 { Category = "Max Duct SP with Blocked Airway", Value = ratings.GetValue(ReportDictionaryBlowerRating.MaximumDuctStaticPressure) },
            ];

            // Always holds two rows: first from SoundOctaveBand, then from SoundAOctaveBand. A
            // list without exactly 8 entries yields an empty BlowerSoundDetail, so the row count
            // and order stay fixed.
            List<BlowerSoundDetail> soundDetails = new List<BlowerSoundDetail>(2);
            List<string> soundOctaveBand = ratings.GetListValueWithoutLabel(ReportDictionaryBlowerRating.SoundOctaveBand);
            List<string> soundAOctaveBand = ratings.GetListValueWithoutLabel(ReportDictionaryBlowerRating.SoundAOctaveBand);
            if (soundOctaveBand.Count == 8)
                soundDetails.Add(new BlowerSoundDetail { Band1 = soundOctaveBand[0], Band2 = soundOctaveBand[1], Band3 = soundOctaveBand[2], Band4 = soundOctaveBand[3], Band5 = soundOctaveBand[4], Band6 = soundOctaveBand[5], Band7 = soundOctaveBand[6], Band8 = soundOctaveBand[7], SoundPowerAWeighted = ratings.GetValue(ReportDictionaryBlowerRating.SoundPowerAWeighted) });
            else
                soundDetails.Add(new BlowerSoundDetail());
            // Both filled rows carry the same SoundPowerAWeighted value.
            if (soundAOctaveBand.Count == 8)
                soundDetails.Add(new BlowerSoundDetail { Band1 = soundAOctaveBand[0], Band2 = soundAOctaveBand[1], Band3 = soundAOctaveBand[2], Band4 = soundAOctaveBand[3], Band5 = soundAOctaveBand[4], Band6 = soundAOctaveBand[5], Band7 = soundAOctaveBand[6], Band8 = soundAOctaveBand[7], SoundPowerAWeighted = ratings.GetValue(ReportDictionaryBlowerRating.SoundPowerAWeighted) });
            else
                soundDetails.Add(new BlowerSoundDetail());

            // The sheet's tag comes from the ratings store and its second argument is the fan type
            // name, such as "Return".
            return new BlowerRatingModel(ratings.GetValue(ReportDictionaryBlowerRating.Tag), type.ToString())
            {
                UnitModel = UnitModel,
                Job = cJob,
                Wheel = cWheel,
                OperatingCondition = cOperCond,
                Motor = cMotor,
                Performance = cPerformance,
                Sound = soundDetails
            };
        }
        #endregion

        #region EnergyRecoveryRatingModel
        /// <summary>
        /// Reads straight from the shared store. Fs1's fixed-plate option switches the type word in
        /// the model row and decides whether the fourth row shows a purge angle.
        /// </summary>
        internal EnergyRecoveryRatingModel GetEnergyRecoveryRatingModel()
        {
            bool hasFixedPlateEnergyRecovery = Fs1.UnitOptions.Has_FixedPlateEnergyRecovery;
            // Used in the "Model (Type) x Qty" cell, so model M with quantity 2 reads "M (plate) x
            // 2".
            string energyRecoveryType = hasFixedPlateEnergyRecovery ? "plate" : "wheel";

            //UI Don't have any max length but in PDF fields run off the page if more then 100 letters are typed.
            var jobName = UnitModel.JobName;
            // A 120-character name keeps its first 100 characters; names of 100 or fewer pass
            // unchanged.
            if(jobName.Length > 100)
            {
                jobName = jobName.Substring(0, 100);
            }

            // Each ReportGenericDetail2 pairs a left and a right cell. The model cell combines
            // three values in one interpolated string.
            List<ReportGenericDetail2> information = new(3)
            {
                new() { LeftCategory = "Job Name", LeftValue = jobName, RightCategory = "Energy Recovery Type", RightValue = Values.GetValue(ReportDictionaryEnergyRecovery.FoundType) },
                new() { LeftCategory = "Job Number", LeftValue = UnitModel.JobNumber, RightCategory = "Model (Type) x Qty", RightValue = $"{Values.GetValue(ReportDictionaryEnergyRecovery.EnergyRecoveryModel)} ({energyRecoveryType}) x {Values.GetValue(ReportDictionaryEnergyRecovery.Quantity)}" },
                new() { LeftCategory = "Elevation", LeftValue = Values.GetValue(ReportDictionaryJobInformation.Altitude), RightCategory = "Mfr. Software Version", RightValue = Values.GetValue(ReportDictionaryEnergyRecovery.SoftwareVersion) },
            };

            // Plate units leave the fourth row's right cell unset, and wheel units put the purge
            // angle there. Both show summer and winter net supply as "S / W".
            if (hasFixedPlateEnergyRecovery)
            {
                information.Add(new() { LeftCategory = "Net Supply Airflow Sum/Win", LeftValue = JoinValues(Values.GetValue(ReportDictionaryEnergyRecovery.NetSupplySummer), Values.GetValue(ReportDictionaryEnergyRecovery.NetSupplyWinter)) });
            }
            else
            {
                information.Add(new() { LeftCategory = "Net Supply Airflow Sum/Win", LeftValue = JoinValues(Values.GetValue(ReportDictionaryEnergyRecovery.NetSupplySummer), Values.GetValue(ReportDictionaryEnergyRecovery.NetSupplyWinter)), RightCategory = "Purge Angle", RightValue = Values.GetValue(ReportDictionaryEnergyRecovery.PurgeAngle) });
            }

            // The performance table and both season blocks come from the static helpers, all
            // reading the same shared store.
            EnergyRecoveryRatingModel ret = new()
            {
                Information = information,
                PerformanceTable = GetEnergyRecoveryPerformanceTableDetails(Values),
                Summer = GetSummerEnergyRecovery(Values),
                Winter = GetWinterEnergyRecovery(Values),
                WarningNote = Values.GetValue(ReportDictionaryEnergyRecovery.WarningNote),
            };

            // The value is compared as exact text: only "False" sets AhriNotice, while "True" or
            // any other casing leaves it unset.
            var ahriApplies = Values.GetValue(ReportDictionaryEnergyRecovery.AhriEnergyRecoveryApplies);
            if (ahriApplies == "False")
            {
                ret.AhriNotice = Values.GetValue(ReportDictionaryEnergyRecovery.AhriApiNote);
            }

            return ret;
        }

        /// <summary>
        /// Groups summer and winter pairs into capacity, effectiveness and optional ratio rows.
        /// Every cell is read with GetValueWithLabel. The store is passed in, so this works on any
        /// PerformanceValues, not just this instance's.
        /// </summary>
        internal static EnergyRecoveryPerformanceTableDetails GetEnergyRecoveryPerformanceTableDetails(PerformanceValues Values)
        {
            List<EnergyRecoveryPerformanceTableDetail> capacity = new(3)
            {
                new() { Category = "Capacity", Title = "Total Capacity", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.TotalCapacitySummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.TotalCapacityWinter) },
                new() { Category = "Capacity", Title = "Sensible Capacity", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleCapacitySummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleCapacityWinter) },
                new() { Category = "Capacity", Title = "Latent Capacity", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentCapacitySummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentCapacityWinter) },
            };

            List<EnergyRecoveryPerformanceTableDetail> effectiveness = new(3)
            {
                new() { Category = "Effectiveness", Title = "Total Effectiveness", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnthalpyEffectivenessSummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnthalpyEffectivenessWinter) },
                new() { Category = "Effectiveness", Title = "Sensible Effectiveness", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleEffectivenessSummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleEffectivenessWinter) },
                new() { Category = "Effectiveness", Title = "Latent Effectiveness", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentEffectivenessSummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.LatentEffectivenessWinter) }
            };

            // Ratio rows appear only when the summer enthalpy ratio key exists. All four ratio
            // keys are then read, so the winter and sensible ones must be present with it.
            List<EnergyRecoveryPerformanceTableDetail> ratio = [];

            if (Values.ContainsKey(ReportDictionaryEnergyRecovery.EnthalpyRecoveryRatioSummer))
            {
                ratio.Add(new() { Category = "Ratios", Title = "Enthalpy Recovery Ratio", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnthalpyRecoveryRatioSummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.EnthalpyRecoveryRatioWinter) });
                ratio.Add(new() { Category = "Ratios", Title = "Sensible Energy Recovery Ratio", Summer = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleEnergyRecoveryRatioSummer), Winter = Values.GetValueWithLabel(ReportDictionaryEnergyRecovery.SensibleEnergyRecoveryRatioWinter) });
            }

            return new()
            {
                Capacity = capacity,
                Effectiveness = effectiveness,
                Ratio = ratio,
            };
        }

        /// <summary>
        /// Maps each summer air stream into display strings. Temperatures get " DB" or " WB"
        /// appended, so a dry bulb of X becomes "X DB". OACF and EATR get a prefix, such as "OACF:
        /// X".
        /// </summary>
        internal static EnergyRecoveryRatingModeDetails GetSummerEnergyRecovery(PerformanceValues Values)
        {
            // Each nested block fills one air-stream detail. SpaceAir carries only SCFM, and
            // Ventilator carries only inlet and outlet temperatures.
            return new()
            {
                MixedAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirSCFMSummer),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirDryBulbSummer)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirWetBulbSummer)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirHumidityRatioSummer),
                },
                SupplyAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirSCFMSummer),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirDryBulbSummer)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirWetBulbSummer)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirHumidityRatioSummer),
                    PressureDrop = Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirPressureDrop),
                },
                OutsideAir = new()
                {
                    Bypass = Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirBypassSummer),
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirSCFMSummer),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirDryBulbSummer)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirWetBulbSummer)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirHumidityRatioSummer),
                    OACF = $"OACF: {Values.GetValue(ReportDictionaryEnergyRecovery.OACFSummer)}",
                },
                ReturnAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirSCFMSummer),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirDryBulbSummer)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirWetBulbSummer)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirHumidityRatioSummer),
                },
                ExhaustAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirSCFMSummer),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirDryBulbSummer)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirWetBulbSummer)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirHumidityRatioSummer),
                    Bypass = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirBypassSummer),
                    EATR = $"EATR: {Values.GetValue(ReportDictionaryEnergyRecovery.EATRSummer)}",
                    PressureDrop = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirPressureDrop)
                },
                Ventilator = new()
                {
                    InputDryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorInputDryBulbSummer)} DB",
                    InputWetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorInputWetBulbSummer)} WB",
                    OutputDryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorOutputDryBulbSummer)} DB",
                    OutputWetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorOutputWetBulbSummer)} WB",
                },
                SpaceAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.SpaceAirSCFMSummer),
                },
            };
        }

        /// <summary>
        /// Mirrors the summer mapping with winter keys. The supply and exhaust pressure drops read
        /// the same keys as summer, so both seasons show the same drop.
        /// </summary>
        internal static EnergyRecoveryRatingModeDetails GetWinterEnergyRecovery(PerformanceValues Values)
        {
            // Uses the same suffix and prefix rules as the summer method, so a winter exhaust EATR
            // of X reads "EATR: X".
            return new()
            {
                MixedAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirSCFMWinter),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirDryBulbWinter)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirWetBulbWinter)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.MixedAirHumidityRatioWinter),
                },
                SupplyAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirSCFMWinter),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirDryBulbWinger)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirWetBulbWinter)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirHumidityRatioWinter),
                    PressureDrop = Values.GetValue(ReportDictionaryEnergyRecovery.SupplyAirPressureDrop),
                },
                OutsideAir = new()
                {
                    Bypass = Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirBypassWinter),
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirSCFMWinter),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirDryBulbWinter)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirWetBulbWinter)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.OutsideAirHumidityRatioWinter),
                    OACF = $"OACF: {Values.GetValue(ReportDictionaryEnergyRecovery.OACFWinter)}",
                },
                ReturnAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirSCFMWinter),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirDryBulbWinter)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirWetBulbWinter)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.ReturnAirHumidityRatioWinter),
                },
                ExhaustAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirSCFMWinter),
                    DryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirDryBulbWinter)} DB",
                    WetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirWetBulbWinter)} WB",
                    HumidityRatio = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirHumidityRatioWinter),
                    Bypass = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirBypassWinter),
                    EATR = $"EATR: {Values.GetValue(ReportDictionaryEnergyRecovery.EATRWinter)}",
                    PressureDrop = Values.GetValue(ReportDictionaryEnergyRecovery.ExhaustAirPressureDrop),
                },
                Ventilator = new()
                {
                    InputDryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorInputDryBulbWinter)} DB",
                    InputWetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorInputWetBulbWinter)} WB",
                    OutputDryBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorOutputDryBulbWinter)} DB",
                    OutputWetBulb = $"{Values.GetValue(ReportDictionaryEnergyRecovery.VentilatorOutputWetBulbWinter)} WB",
                },
                SpaceAir = new()
                {
                    SCFM = Values.GetValue(ReportDictionaryEnergyRecovery.SpaceAirSCFMWinter),
                },
            };
        }
        #endregion

        #region HeatPumpTableModel
        /// <summary>
        /// Builds one row per outside dry bulb entry and returns null when there are none. The
        /// other required lists are indexed by the same position, so they must be at least as long.
        /// The energy recovery capacity and failure lists may be shorter or empty.
        /// </summary>
        internal HeatPumpTableModel? GetHeatPumpTableModel()
        {
            List<string> outsideDryBulb = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.OutsideAirDryBulb);
            List<string> outsideWetBulb = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.OutsideAirWetBulb);
            List<string> mixedDryBulb = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.MixedAirDryBulb);
            List<string> mixedWetBulb = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.MixedAirWetBulb);
            List<string> leavingDryBulb = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.LeavingAirDryBulb);
            List<string> leavingWetBulb = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.LeavingAirWetBulb);
            List<string> capacity = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.Capacity);
            List<string> integratedCapacity = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.IntegratedCapacity);
            List<string> energyRecoveryCapacity = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.EnergyRecoveryCapacity);
            List<string> cop = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.Cop);
            List<string> failures = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.Failures);
            // An empty outside dry bulb list yields no model at all rather than an empty table.
            if (outsideDryBulb.Count == 0) return null;

            // Records whether any row got a failure mark, which decides the fallback note below.
            bool addedOne = false;
            List<HeatPumpTableDetail> hpDetails = new(outsideDryBulb.Count);
            for (int i = 0; i < outsideDryBulb.Count; i++)
            {
                // Id is the zero-based row position, so the third row has Id 2.
                HeatPumpTableDetail hpDetail = new()
                {
                    Id = i,
                    OutsideAirDryBulb = outsideDryBulb[i],
                    OutsideAirWetBulb = outsideWetBulb[i],
                    MixedAirDryBulb = mixedDryBulb[i],
                    MixedAirWetBulb = mixedWetBulb[i],
                    LeavingAirDryBulb = leavingDryBulb[i],
                    LeavingAirWetBulb = leavingWetBulb[i],
                    HeatPumpCapacity = capacity[i],
                    HeatPumpIntegratedCapacity = integratedCapacity[i],
                    HeatPumpCop = cop[i]
                };
                // Rows beyond the energy recovery list's length get no energy recovery capacity.
                if (energyRecoveryCapacity.Count > 0 && i < energyRecoveryCapacity.Count)
                {
                    hpDetail.HeatPumpEnergyRecoveryCapacity = energyRecoveryCapacity[i];
                }
                // Blank or whitespace failure text is ignored. A mark such as "1" is copied to the
                // row and sets addedOne.
                if (failures.Count > 0 && i < failures.Count && !string.IsNullOrWhiteSpace(failures[i]))
                {
                    hpDetail.FailureMark = failures[i];
                    addedOne = true;
                }
                // The COP*Compressor Power won't be 0 even if compressor power is, set this manually
                if (string.IsNullOrWhiteSpace(hpDetail.FailureMark) && hpDetail.HeatPumpCop == "*")
                {
                    // Applied only when the list gave no mark, so a supplied mark is never
                    // replaced by "*".
                    hpDetail.FailureMark = "*";
                    addedOne = true;
                }
                hpDetails.Add(hpDetail);
            }
            // Notes and bullets are paired by index.
            List<string> errorNotes = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.OperatingConditionError);
            List<string> errorBullets = Values.GetListValueWithoutLabel(ReportDictionaryHeatPumpTable.OperatingConditionBullet);
            List<NoteDetail> hpErrorNotes = [];
            // Used only when both lists have the same nonzero length. With 2 notes and 1 bullet,
            // control falls to the else branch, which adds one generic "*" note only if some row
            // was marked.
            if (errorNotes.Count > 0 && errorNotes.Count == errorBullets.Count)
            {
                for (int i = 0; i < errorNotes.Count; i++)
                {
                    string note = errorNotes[i];
                    string bullet = errorBullets[i];
                    hpErrorNotes.Add(new() { Bullet = bullet, Reason = note });
                }
            }
            else if (addedOne)
            {
                hpErrorNotes.Add(new() { Bullet = "*", Reason = "Invalid operation point" });
            }
            // Builds a single header row of units. Every temperature column shares the outside air
            // DB and WB labels, and all three capacity columns share the capacity label.
            string hpUnitDb = Values.GetUnitLabel(ReportDictionaryHeatPumpTable.OutsideAirDryBulb) + " DB";
            string hpUnitWb = Values.GetUnitLabel(ReportDictionaryHeatPumpTable.OutsideAirWetBulb) + " WB";
            string hpUnitCapacity = Values.GetUnitLabel(ReportDictionaryHeatPumpTable.Capacity);
            List<HeatPumpTableDetail> hpUnit =
            [
                new HeatPumpTableDetail
                {
                    OutsideAirDryBulb = hpUnitDb,
                    OutsideAirWetBulb = hpUnitWb,
                    MixedAirDryBulb = hpUnitDb,
                    MixedAirWetBulb = hpUnitWb,
                    LeavingAirDryBulb = hpUnitDb,
                    LeavingAirWetBulb = hpUnitWb,
                    HeatPumpCapacity = hpUnitCapacity,
                    HeatPumpIntegratedCapacity = hpUnitCapacity,
                    HeatPumpEnergyRecoveryCapacity = hpUnitCapacity,
                    HeatPumpCop = Values.GetUnitLabel(ReportDictionaryHeatPumpTable.Cop)
                }
            ];
            return new()
            {
                Table = hpDetails,
                FailureNotes = hpErrorNotes,
                Units = hpUnit
            };
        }
        #endregion

        #region SplitSystemLineSizingModel
        /// <summary>
        /// Collects one lineset row for each line type whose pipe or length key exists, in the
        /// order suction, discharge, liquid, heat pump liquid, reheat and hot gas bypass. A model
        /// is returned only when suction or discharge data set the layout; otherwise the result is
        /// null even if other lines were found.
        /// </summary>
        internal SplitSystemLineSizingModel? GetSplitSystemLineSizingModel()
        {
            List<ReportGenericDetail1>? ssLayout = null;
            List<SplitSystemLinesetDetail> ssLineset = [];
            List<ReportGenericDetail1>? ssLineDetail = null;
            // Suction data supplies both the layout rows and a lineset row.
            if (Values.TryGetValue(ReportDictionarySplitSystemLineSizing.SuctionLineLength, out string? ssLengthSuction))
            {
                ssLayout =
                [
                    new ReportGenericDetail1 { Category = "Line Length", Value = ssLengthSuction },
                    new ReportGenericDetail1 { Category = "Elbow Quantity", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionElbowQuantity) },
                    new ReportGenericDetail1 { Category = "Suction Flow Direction", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionFlowDirection) },
                    new ReportGenericDetail1 { Category = "Elevation Difference", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.ElevationDifference) }
                ];
                // On heat pump units the name gets a "(cooling)" suffix.
                ssLineset.Add(new SplitSystemLinesetDetail
                {
                    Name = Fs1.UnitOptions.Has_HeatPump ? "Suction (cooling)" : "Suction",
                    PipeOD = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionPipeOD),
                    EquivLength = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionEquivalantLength),
                    TempLoss = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionTemperatureLoss),
                    Velocity = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionVelocity),
                    MinTonsOilReturn = Values.GetValue(ReportDictionarySplitSystemLineSizing.SuctionMinTonsOilReturn)
                });
            }
            // When both suction and discharge exist, the discharge layout replaces the suction
            // layout, while both lineset rows are kept.
            if (Values.TryGetValue(ReportDictionarySplitSystemLineSizing.DischargeLineLength, out string? ssLengthDischarge))
            {
                ssLayout =
                [
                    new ReportGenericDetail1 { Category = "Line Length", Value = ssLengthDischarge },
                    new ReportGenericDetail1 { Category = "Elbow Quantity", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargeElbowQuantity) },
                    new ReportGenericDetail1 { Category = "Discharge Flow Direction", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargeFlowDirection) },
                    new ReportGenericDetail1 { Category = "Elevation Difference", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.ElevationDifference) }
                ];
                ssLineset.Add(new SplitSystemLinesetDetail
                {
                    Name = Fs1.UnitOptions.Has_HeatPump ? "Discharge (cooling)" : "Discharge",
                    PipeOD = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargePipeOD),
                    EquivLength = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargeEquivalantLength),
                    TempLoss = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargeTemperatureLoss),
                    Velocity = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargeVelocity),
                    MinTonsOilReturn = Values.GetValue(ReportDictionarySplitSystemLineSizing.DischargeMinTonsOilReturn)
                });
            }
            // The liquid line also fills the subcooling and trap rows. Liquid rows set no
            // MinTonsOilReturn.
            if (Values.TryGetValue(ReportDictionarySplitSystemLineSizing.LiquidPipeOD, out string? ssLiquidPipeOD))
            {
                ssLineset.Add(new SplitSystemLinesetDetail
                {
                    Name = Fs1.UnitOptions.Has_HeatPump ? "Liquid (cooling)" : "Liquid",
                    PipeOD = ssLiquidPipeOD,
                    EquivLength = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidEquivalantLength),
                    TempLoss = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidTemperatureLoss),
                    Velocity = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidVelocity)
                });
                ssLineDetail =
                [
                    new ReportGenericDetail1 { Category = "Min Subcooling for Lift", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidMinSubcoolingForLift) },
                    new ReportGenericDetail1 { Category = "Quantity of Traps Required", Value = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidTrapQuantity) }
                ];
            }
            // Has its own key. It is named "Liquid (heating)" on heat pump units and plain
            // "Liquid" otherwise, the same name the other liquid row gets then.
            if (Values.TryGetValue(ReportDictionarySplitSystemLineSizing.LiquidHeatPumpPipeOD, out string? ssLiquidHeatPumpPipeOD))
            {
                ssLineset.Add(new SplitSystemLinesetDetail
                {
                    Name = Fs1.UnitOptions.Has_HeatPump ? "Liquid (heating)" : "Liquid",
                    PipeOD = ssLiquidHeatPumpPipeOD,
                    EquivLength = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidHeatPumpEquivalantLength),
                    TempLoss = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidHeatPumpTemperatureLoss),
                    Velocity = Values.GetValue(ReportDictionarySplitSystemLineSizing.LiquidHeatPumpVelocity)
                });
            }
            // Reheat and hot gas bypass rows keep fixed names whatever the heat pump option.
            if (Values.TryGetValue(ReportDictionarySplitSystemLineSizing.ReheatPipeOD, out string? ssReheat))
            {
                ssLineset.Add(new SplitSystemLinesetDetail
                {
                    Name = "Reheat",
                    PipeOD = ssReheat,
                    EquivLength = Values.GetValue(ReportDictionarySplitSystemLineSizing.ReheatEquivalantLength),
                    TempLoss = Values.GetValue(ReportDictionarySplitSystemLineSizing.ReheatTemperatureLoss),
                    Velocity = Values.GetValue(ReportDictionarySplitSystemLineSizing.ReheatVelocity),
                    MinTonsOilReturn = Values.GetValue(ReportDictionarySplitSystemLineSizing.ReheatMinTonsOilReturn)
                });
            }
            if (Values.TryGetValue(ReportDictionarySplitSystemLineSizing.HotGasBypassPipeOD, out string? ssHotGasBypass))
            {
                ssLineset.Add(new SplitSystemLinesetDetail
                {
                    Name = "Hot Gas Bypass",
                    PipeOD = ssHotGasBypass,
                    EquivLength = Values.GetValue(ReportDictionarySplitSystemLineSizing.HotGasBypassEquivalantLength),
                    TempLoss = Values.GetValue(ReportDictionarySplitSystemLineSizing.HotGasBypassTemperatureLoss),
                    Velocity = Values.GetValue(ReportDictionarySplitSystemLineSizing.HotGasBypassVelocity),
                    MinTonsOilReturn = Values.GetValue(ReportDictionarySplitSystemLineSizing.HotGasBypassMinTonsOilReturn),
                });
            }
            // Only the suction or discharge branch sets ssLayout, so it alone decides whether a
            // model is returned. LineSubDetails stays null when there is no liquid line.
            SplitSystemLineSizingModel? ssModel = null;
            if (ssLayout != null)
                ssModel = new()
                {
                    Job =
                    [
                        new ReportGenericDetail2 { LeftCategory = "Job Name", LeftValue = UnitModel.JobName, RightCategory = "Job Number", RightValue = UnitModel.JobNumber }
                    ],
                    LayoutDetails = ssLayout,
                    LineDetails = ssLineset,
                    LineSubDetails = ssLineDetail
                };

            return ssModel;
        }
        #endregion
    }
}
