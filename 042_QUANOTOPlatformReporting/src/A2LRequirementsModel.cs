/*
 * Builds the data behind an A2L requirements table for one unit from its performance values, ready
 * for report binding. The constructor chooses the primary or the secondary set of dictionary keys
 * by unit number, and metric or imperial column captions by a flag. It then builds a caption row
 * and joins parallel value lists by index into table rows. The note markers serve twice: joined
 * into the airflow caption, and paired by index with note texts to form the notes list. IsMetric
 * must be set before GetMinimumRoomAreaTitles runs, because it picks the height unit.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Services;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Reporting;

namespace QUANOTO.Platform.Reporting;

public class A2LRequirementsModel
{
    /// <summary>
    /// Built once with subscript markup, then used in the airflow caption and swapped in for the
    /// plain text "Qmin" inside note texts.
    /// </summary>
    private static readonly string Qmin = "Q" + ReportingStatic.CreateSubscript("min");

    private readonly PerformanceValues Values;
    private readonly bool IsMetric;

    public UnitModel UnitModel { get; private set; }
    public FeatureString Fs { get; private set; }
    /// <summary>
    /// Creates a new report source on each read. It needs Fs, which only the full constructor sets.
    /// </summary>
    public ReportSource FsSubReport
    {
        get
        {
            return UnitModel.CreateFsSubReport(Fs.FullFeatureString);
        }
    }

    public string TagTitle { get; private set; }
    public string Tag { get; private set; }

    public string Title { get; private set; }
    public A2LRequirementsDetail Header { get; private set; }
    public List<A2LRequirementsDetail> Rows { get; private set; }
    public List<NoteDetail> Notes { get; private set; }

    /// <summary>
    /// Leaves every property null, so FsSubReport and the lists are only usable after the full
    /// constructor.
    /// </summary>
    public A2LRequirementsModel() { }

    /// <summary>
    /// A unit of 1 selects the primary dictionary keys and any other value selects the secondary
    /// ones. isMetric picks title keys 1 and 3 over 2 and 4.
    /// </summary>
    public A2LRequirementsModel(UnitModel model, FeatureString fs, string tagTitle, string tag, int unit, bool isMetric)
    {
        UnitModel = model;
        Values = model.Values;
        Fs = fs;
        TagTitle = tagTitle;
        Tag = tag;
        IsMetric = isMetric;
        List<string> notes;
        List<string> titles, subtitles;
        List<string> airflowNotes, airflows, areaR454B, areaR32, areaR1234YF, areaR290;
        // Both branches are the same steps run against different dictionary key sets. A change to
        // one usually has to be made in the other too.
        if (unit == 1)
        {
            notes = Values.GetListValue(ReportDictionaryA2LRequirements.Notes);

            List<string> minRoomAreaTitleHeights;
            if (IsMetric)
            {
                // The caption row reads entries 0 to 3 of this list, so the heights list must hold
                // at least four entries.
                minRoomAreaTitleHeights = GetMinimumRoomAreaTitles(Values.GetListValue(ReportDictionaryA2LRequirements.MinimumRoomAreaTitle1));
                subtitles = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaTitle3);
            }
            else
            {
                minRoomAreaTitleHeights = GetMinimumRoomAreaTitles(Values.GetListValue(ReportDictionaryA2LRequirements.MinimumRoomAreaTitle2));
                subtitles = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaTitle4);
            }

            Title = Values.GetValue(ReportDictionaryA2LRequirements.Title);
            // The caption row reuses the row type to carry column headings. The airflow caption
            // appends every note marker with no separator, so markers "1" and "2" give "Airflow
            // (Qmin)12".
            Header = new A2LRequirementsDetail
            {
                LargestCircuitCharge = "Charge of" + ReportingStatic.NewLine +
                               "Largest Circuit [" + Values.GetUnitLabel(ReportDictionaryA2LRequirements.ChargeOfLargestCircuit) + "]",
                MinimumCirculationAirflow = "Minimum" + ReportingStatic.NewLine +
                                    "Circulation" + ReportingStatic.NewLine +
                                    "Airflow (" + Qmin + ")" + string.Join(string.Empty, notes) + ReportingStatic.NewLine +
                                    "[" + Values.GetUnitLabel(ReportDictionaryA2LRequirements.MinimumCirculationAirflow) + "]",
                MinimumRoomArea = "Minimum Room Area, " + Values.GetUnitLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaR454B),
                MinimumRoomArea1 = minRoomAreaTitleHeights[0],
                MinimumRoomArea2 = minRoomAreaTitleHeights[1],
                MinimumRoomArea3 = minRoomAreaTitleHeights[2],
                MinimumRoomArea4 = minRoomAreaTitleHeights[3],
            };

            // These lists are parallel, and index i in each belongs to the same row.
            titles = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.ChargeOfLargestCircuit);
            airflows = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumCirculationAirflow);
            airflowNotes = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumCirculationAirflowNote);
            areaR454B = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaR454B);
            areaR32 = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaR32);
            areaR1234YF = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaR1234YF);
            areaR290 = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirements.MinimumRoomAreaR290);
        }
        else
        {
            notes = Values.GetListValue(ReportDictionaryA2LRequirementsSecondary.Notes);

            List<string> minRoomAreaTitleHeights;
            if (IsMetric)
            {
                minRoomAreaTitleHeights = GetMinimumRoomAreaTitles(Values.GetListValue(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaTitle1));
                subtitles = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaTitle3);
            }
            else
            {
                minRoomAreaTitleHeights = GetMinimumRoomAreaTitles(Values.GetListValue(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaTitle2));
                subtitles = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaTitle4);
            }

            Title = Values.GetValue(ReportDictionaryA2LRequirementsSecondary.Title);
            Header = new A2LRequirementsDetail
            {
                LargestCircuitCharge = "Charge of" + ReportingStatic.NewLine +
                               "Largest Circuit [" + Values.GetUnitLabel(ReportDictionaryA2LRequirementsSecondary.ChargeOfLargestCircuit) + "]",
                MinimumCirculationAirflow = "Minimum" + ReportingStatic.NewLine +
                                    "Circulation" + ReportingStatic.NewLine +
                                    "Airflow (" + Qmin + ")" + string.Join(string.Empty, notes) + ReportingStatic.NewLine +
                                    "[" + Values.GetUnitLabel(ReportDictionaryA2LRequirementsSecondary.MinimumCirculationAirflow) + "]",
                MinimumRoomArea = "Minimum Room Area, " + Values.GetUnitLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaR454B),
                MinimumRoomArea1 = minRoomAreaTitleHeights[0],
                MinimumRoomArea2 = minRoomAreaTitleHeights[1],
                MinimumRoomArea3 = minRoomAreaTitleHeights[2],
                MinimumRoomArea4 = minRoomAreaTitleHeights[3],
            };

            titles = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.ChargeOfLargestCircuit);
            airflows = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumCirculationAirflow);
            airflowNotes = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumCirculationAirflowNote);
            areaR454B = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaR454B);
            areaR32 = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaR32);
            areaR1234YF = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaR1234YF);
            areaR290 = Values.GetListValueWithoutLabel(ReportDictionaryA2LRequirementsSecondary.MinimumRoomAreaR290);
        }

        // The row count comes from titles alone. A shorter airflow, note or area list throws
        // ArgumentOutOfRangeException at the first missing index.
        Rows = new List<A2LRequirementsDetail>(titles.Count);
        for (int i = 0; i < titles.Count; i++)
        {
            var title = titles[i];
            // Each airflow value gets its own note marker appended, so "350" with marker "*" gives
            // "350*".
            var airflow = airflows[i] + airflowNotes[i];
            var r454b = areaR454B[i];
            var r32 = areaR32[i];
            var r1234yf = areaR1234YF[i];
            var r290 = areaR290[i];

            // Area columns 1 to 4 hold R454B, R32, R1234YF and R290 in that order, matching
            // caption columns 1 to 4. Id is the zero-based row position.
            Rows.Add(new A2LRequirementsDetail
            {
                Id = i,
                LargestCircuitCharge = title,
                MinimumCirculationAirflow = airflow,
                MinimumRoomArea1 = r454b,
                MinimumRoomArea2 = r32,
                MinimumRoomArea3 = r1234yf,
                MinimumRoomArea4 = r290,
            });
        }

        // Notes are paired by index with subtitles, so subtitles needs at least as many entries as
        // notes.
        Notes = new List<NoteDetail>(notes.Count);
        for (int i = 0; i < notes.Count; i++)
        {
            // Each note text has the plain "Qmin" replaced by the subscripted form, so it matches
            // the caption.
            Notes.Add(new NoteDetail
            {
                Bullet = notes[i],
                Reason = subtitles[i].Replace("Qmin", Qmin),
            });
        }
    }

    /// <summary>
    /// Output length equals input length, and the capacity of 4 is only a starting size. "floor" in
    /// any letter case becomes an installed-on-floor caption. Any other height becomes three lines;
    /// for example, metric "2.2" gives "2.2 m", "Ceiling/Release", "Height".
    /// </summary>
    private List<string> GetMinimumRoomAreaTitles(List<string> heights)
    {
        // Reads IsMetric, which the constructor assigns before it calls this method.
        var type = IsMetric ? "m" : "ft";
        var values = new List<string>(4);
        foreach (var height in heights)
        {
            if (height.Equals("floor", StringComparison.InvariantCultureIgnoreCase))
            {
                values.Add("Installed" + ReportingStatic.NewLine + "on Floor");
            }
            else
            {
                values.Add($"{height} {type}" + ReportingStatic.NewLine + "Ceiling/Release" + ReportingStatic.NewLine + "Height");
            }
        }
        return values;
    }
}
