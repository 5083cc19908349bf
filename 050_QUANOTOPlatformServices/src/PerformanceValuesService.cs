/*
 * Builds the report values for a table of minimum circulation airflow and minimum room area
 * against refrigerant charge, for one or two feature strings. The DAO overload fetches the chart
 * data pair through PerformanceDataService and hands it to the tuple overload. That overload runs
 * AddA2LRequirementValues once for each non-null side. AddA2LRequirementValues steps through a
 * range of charges, computes airflow and room areas with the two Calculate methods, converts them
 * to cfm and ft², and writes columns and footer notes under the primary or secondary report keys.
 * The constructors only check and store the feature strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.DataAccess;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Services
{
    internal class PerformanceValuesService
    {
        private readonly FeatureString Fs1;
        private readonly FeatureString Fs2;
        /// <summary>
        /// True only when the two-argument constructor got a non-null second feature string; the
        /// one-argument constructor leaves it false and Fs2 null.
        /// </summary>
        private readonly bool IsSplit;

        private static readonly string NewLine = Environment.NewLine;

        /// <summary>
        /// † marks the Qmin footer note; * marks table rows whose computed airflow is below the
        /// unit's minimum airflow, and also marks the footer note giving that minimum.
        /// </summary>
        private const string MarkQmin = "†";
        private const string MarkBelowMinimum = "*";
        private const string QminNote = "The minimum circulation airflow (Qmin) is the minimum airflow required to dilute refrigerant in the event of a leak";

        private const double OunceToKilogram = 0.028349523125;
        private const double SquareMetersToSquareFeet = 10.76391041670972;
        /// <summary>
        /// One foot in metres, used for any height entry spelled "floor".
        /// </summary>
        private const double FloorHeight_m = 0.3048;

        internal PerformanceValuesService(FeatureString fs)
        {
            if (fs == null) { throw new ArgumentNullException(nameof(fs)); }
            Fs1 = fs;
        }

        internal PerformanceValuesService(FeatureString fs1, FeatureString fs2)
            : this(fs1)
        {
            Fs2 = fs2;
            IsSplit = Fs2 != null;
        }

        internal static PerformanceValues GetA2LRequirements(PerformanceDAO dao, FeatureString fs1, FeatureString fs2 = null)
        {
            PerformanceDataService dataService = new(fs1, fs2, dao);
            return GetA2LRequirements(dataService.GetA2LRequirementsChartData());
        }

        /// <summary>
        /// The first side is written under the primary keys (unit 1) and the second under the
        /// secondary keys (unit 2); if both are null the result is an empty instance.
        /// </summary>
        internal static PerformanceValues GetA2LRequirements((A2LRequirementsChartData fs1, A2LRequirementsChartData fs2) data)
        {
            (A2LRequirementsChartData fs1, A2LRequirementsChartData fs2) = data;

            PerformanceValues values = PerformanceValues.CreateInstance();
            if (fs1 != null) { AddA2LRequirementValues(values, fs1, 1); }
            if (fs2 != null) { AddA2LRequirementValues(values, fs2, 2); }

            return values;
        }

        private static void AddA2LRequirementValues(PerformanceValues values, A2LRequirementsChartData data, int unit)
        {
            // The metric height string is looked up by the feet string and split on ';'. The loop
            // below reads indexes 0 to 3 of the resulting areas, so the mapping needs at least
            // four entries, or the list indexer throws.
            string[] heightStrings = A2LRequirementsChartData.MetricHeightMappings[data.Requirements.CeilingHeightsString_ft].Split(';');
            List<double> Heights_m = new (4);
            foreach (string heightString in heightStrings)
            {
                if (heightString.Equals("floor", StringComparison.InvariantCultureIgnoreCase))
                {
                    Heights_m.Add(FloorHeight_m);
                }
                else
                {
                    // double.Parse uses the current culture, so the metric strings must use that
                    // culture's decimal separator.
                    Heights_m.Add(double.Parse(heightString));
                }
            }

            // Without a nonzero largest charge the table has 40 rows starting at the default start
            // charge.
            int steps = 40;
            double charge_increment_oz = data.Requirements.Increment_oz;
            double start_charge_oz = data.Requirements.DefaultStartCharge_oz;
            if (data.HasCharges && data.Charges.LargestCharge_oz != 0.0)
            {
                // With a largest charge the table has 13 rows centred on it: start = largest − 6 ×
                // increment. Example: largest 100 oz, increment 10 oz gives start 40 and rows 40
                // to 160, with 100 in the seventh row.
                steps = 13;
                start_charge_oz = data.Charges.LargestCharge_oz - (charge_increment_oz * Math.Floor(steps / 2.0));
                if (start_charge_oz < charge_increment_oz)
                {
                    // When centring would start below one increment, the start is instead walked
                    // down from the largest charge while it stays above two increments. Example:
                    // largest 30, increment 10 gives 30, then 20, and stops since 20 − 10 is not
                    // above 10; rows run 20 to 140 and the largest charge is no longer centred.
                    start_charge_oz = data.Charges.LargestCharge_oz;
                    while ((start_charge_oz - charge_increment_oz) > charge_increment_oz)
                    {
                        start_charge_oz -= charge_increment_oz;
                    }
                }
            }

            List<double> max_charge_oz = new(steps);
            List<double> airflow_cfm = new(steps);
            List<string> qmin_marker = new(steps);
            List<double> area_h1interp1_ft2 = new(steps);
            List<double> area_h2interp1_ft2 = new(steps);
            List<double> area_h1interp2_ft2 = new(steps);
            List<double> area_h2interp2_ft2 = new(steps);
            List<string> minair_marker_Qmin = new(2);
            List<string> minair_notes = new(2);
            List<string> minair_resistance_heating_notes = new(2);

            double maxCharge0_oz = start_charge_oz;
            List<double> roomAreas_m2 = new(4);
            // Each pass adds exactly one entry to every column list, so all columns stay aligned
            // by row index.
            for (int i = 0; i < steps; i++)
            {
                double maxCharge0_kg = maxCharge0_oz * OunceToKilogram;

                double minCirculationAirflow_m3HOUR= CalculateMinimumCirculationAirflow_m3HOUR(maxCharge0_kg);

                // The area buffer is reused across rows, so it must be cleared before the areas
                // for the new charge are added.
                roomAreas_m2.Clear();
                foreach (double height in Heights_m)
                {
                    roomAreas_m2.Add(CalculateMinimumRoomArea_m2(maxCharge0_kg, height));
                }

                // Add Values
                max_charge_oz.Add(maxCharge0_oz);
                airflow_cfm.Add(UnitConversions.Convert_M3HOURtoCFM(minCirculationAirflow_m3HOUR));
                // An empty string is added when there is no minimum airflow or the row meets it,
                // so the marker column keeps one entry per row.
                if (data.HasMinimumAirflow && minCirculationAirflow_m3HOUR < data.MinimumAirflow_m3HOUR)
                {
                    qmin_marker.Add(MarkBelowMinimum);
                }
                else
                {
                    qmin_marker.Add(String.Empty);
                }
                // Metric heights map to columns by position: index 0 to H1interp1, 1 to H1interp2,
                // 2 to H2interp1, 3 to H2interp2; the mapping strings must keep that order.
                area_h1interp1_ft2.Add(roomAreas_m2[0] * SquareMetersToSquareFeet);
                area_h2interp1_ft2.Add(roomAreas_m2[2] * SquareMetersToSquareFeet);
                area_h1interp2_ft2.Add(roomAreas_m2[1] * SquareMetersToSquareFeet);
                area_h2interp2_ft2.Add(roomAreas_m2[3] * SquareMetersToSquareFeet);
                
                maxCharge0_oz += charge_increment_oz;
            }

            // Add Notes
            minair_marker_Qmin.Add(MarkQmin);
            // Both note lists start with the same Qmin note; the minimum airflow note below is
            // added in English units to the first list and in metric units to the second.
            minair_notes.Add(QminNote);
            minair_resistance_heating_notes.Add(QminNote);
            // Columns_MinAir_cfm is added only briefly so the value can be formatted in both unit
            // systems. It is held in a separate instance so it never meets the airflow column that
            // uses the same key in the report values.
            if (data.MinimumAirflow_cfm.HasValue)
            {
                // This second marker pairs with the minimum heating airflow note, so both footer
                // lists gain an entry at index 1 only when a minimum airflow exists.
                minair_marker_Qmin.Add(MarkBelowMinimum);
                PerformanceValues minAirflowValues = PerformanceValues.CreateInstance();
                minAirflowValues.Add(ReportDictionaryA2LRequirements.Columns_MinAir_cfm, data.MinimumAirflow_cfm.Value);
                string minHeatingAirflow = minAirflowValues.GetPerformanceValue(ReportDictionaryA2LRequirements.Columns_MinAir_cfm, PerformanceValuesOutputUnitSystem.English).GetFormattedValue(true);
                minair_notes.Add($"Minimum heating airflow is {minHeatingAirflow} to maintain the required air velocity of 1 m/s across heating element(s)");
                minHeatingAirflow = minAirflowValues.GetPerformanceValue(ReportDictionaryA2LRequirements.Columns_MinAir_cfm, PerformanceValuesOutputUnitSystem.Metric).GetFormattedValue(true);
                minair_resistance_heating_notes.Add($"Minimum heating airflow is {minHeatingAirflow} to maintain the required air velocity of 1 m/s across heating element(s)");
            }

            // Add General Information
            string title = $"Minimum Circulation Airflow and Room Area{ NewLine }{ data.Requirements.Title }";
            // The height labels are stored as the raw split strings, so "floor" stays as text here
            // even though it became 0.3048 m above.
            List<string> Heights_ft = data.Requirements.CeilingHeightsString_ft.Split(';').ToList();
            List<string> heights_m = A2LRequirementsChartData.MetricHeightMappings[data.Requirements.CeilingHeightsString_ft].Split(';').ToList();
            // Unit 1 writes to the primary keys; any other value writes the same thirteen entries
            // to the secondary keys.
            if (unit == 1)
            {
                values.Add(ReportDictionaryA2LRequirements.Title, title);
                values.Add(ReportDictionaryA2LRequirements.Columns_Heights_ft, Heights_ft);
                values.Add(ReportDictionaryA2LRequirements.Columns_Heights_m, heights_m);
                values.Add(ReportDictionaryA2LRequirements.Columns_MaxCharge_oz, max_charge_oz);
                values.Add(ReportDictionaryA2LRequirements.Columns_MinAir_cfm, airflow_cfm);
                values.Add(ReportDictionaryA2LRequirements.Columns_MinArea_H1interp1_ft2, area_h1interp1_ft2);
                values.Add(ReportDictionaryA2LRequirements.Columns_MinArea_H1interp2_ft2, area_h1interp2_ft2);
                values.Add(ReportDictionaryA2LRequirements.Columns_MinArea_H2interp1_ft2, area_h2interp1_ft2);
                values.Add(ReportDictionaryA2LRequirements.Columns_MinArea_H2interp2_ft2, area_h2interp2_ft2);
                values.Add(ReportDictionaryA2LRequirements.Columns_MinAir_Qmin, qmin_marker);
                values.Add(ReportDictionaryA2LRequirements.Footer_MinAir_Qmin, minair_marker_Qmin);
                values.Add(ReportDictionaryA2LRequirements.Footer_MinAir_Notes, minair_notes);
                values.Add(ReportDictionaryA2LRequirements.Footer_MinAir_ResistanceHeating_Notes, minair_resistance_heating_notes);
            }
            else
            {
                values.Add(ReportDictionaryA2LRequirementsSecondary.Title, title);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_Heights_ft, Heights_ft);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_Heights_m, heights_m);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MaxCharge_oz, max_charge_oz);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MinAir_cfm, airflow_cfm);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H1interp1_ft2, area_h1interp1_ft2);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H1interp2_ft2, area_h1interp2_ft2);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H2interp1_ft2, area_h2interp1_ft2);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MinArea_H2interp2_ft2, area_h2interp2_ft2);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Columns_MinAir_Qmin, qmin_marker);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Footer_MinAir_Qmin, minair_marker_Qmin);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Footer_MinAir_Notes, minair_notes);
                values.Add(ReportDictionaryA2LRequirementsSecondary.Footer_MinAir_ResistanceHeating_Notes, minair_resistance_heating_notes);
            }
        }

        internal static double CalculateMinimumRoomArea_m2(double maxCharge_kg, double roomHeight_m)
        {
            double KF = 0.5;
            // Divides the charge by 0.5 × 0.296 × height. Example: 1 kg at 2.2 m gives 1 / 0.3256
            // ≈ 3.07 m²; a zero height gives infinity rather than an exception.
            return maxCharge_kg / (KF * 0.296 * roomHeight_m);
        }
        internal static double CalculateMinimumCirculationAirflow_m3HOUR(double maxCharge_kg)
        {
            // Scales linearly with charge: 1 kg gives 30 / 0.296 ≈ 101.35 m³/h.
            return (30.0 * maxCharge_kg) / 0.296;
        }
    }
}
