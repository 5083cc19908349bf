/*
 * Represents one spec or control-sequence row for a generation code and decides whether that row
 * applies to a set of feature strings. Static loaders fetch a DataTable from the repository and
 * build one Spec per row. Each feature string is matched against four conditions: the URFS columns
 * are used for accessory and verification strings, and the C columns otherwise. UseSpec and
 * ConvertTagToText need all four conditions to match, while the sequence variants also accept a
 * condition that names one of the given SPA values. The text converters return the matching keys
 * joined as bracketed tags.
 */
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.FeatureStrings;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models;

public class Spec
{
    public int ID { get; private set; }

    /// <summary>
    /// Spec Text Location Logic Flag
    /// 1: Spec Text Renders Start of Line
    /// 2: Spec Text Renders End of Line
    /// 3: Spec Text Renders on new start line (no CRs)
    /// 4: Spec Text Renders on new end line (no CRs)
    /// </summary>
    public int Logic { get; set; }
    
    /// <summary>
    /// 1: CommTag
    /// 2: STag
    /// 3: ERTag
    /// </summary>
    public int Format { get; set; }
    public string C1 { get; set; }
    public string C2 { get; set; }
    public string C3 { get; set; }
    public string C4 { get; set; }
    public string URFS_C1 { get; set; }
    public string URFS_C2 { get; set; }
    public string URFS_C3 { get; set; }
    public string URFS_C4 { get; set; }

    /// <summary>
    /// Specification Text or TAG is Spec Text is "TAG"
    /// </summary>
    public string SpecText { get; set; }

    public bool IsTag => SpecText == "TAG";

    public Spec(DataRow dr, string gen)
    {
        // int.Parse on the cell's text throws when the cell is empty or non-numeric, so a bad ID
        // or Format stops construction.
        ID = int.Parse(dr["ID"].ToString());
        Logic = dr.Table.Columns.Contains("Logic") ? int.Parse(dr["Logic"].ToString()) : 1; // if coming from control sequence it does not have this
        Format = int.Parse(dr["Format"].ToString());
        // The URFS columns are read only for these three generation codes. For other codes they
        // stay null, and the row need not contain those columns.
        if (gen == "RN" || gen == "RZ" || gen == "RQ")
        {
            URFS_C1 = dr["URFS_C1"] as string;
            URFS_C2 = dr["URFS_C2"] as string;
            URFS_C3 = dr["URFS_C3"] as string;
            URFS_C4 = dr["URFS_C4"] as string;
        }
        // The as cast turns a DBNull cell into null instead of throwing.
        C1 = dr["C1"] as string;
        C2 = dr["C2"] as string;
        C3 = dr["C3"] as string;
        C4 = dr["C4"] as string;
        SpecText = dr["Text"] as string;
    }
    
    /// <summary>
    /// Parses each string into a FeatureString and defers to the list overload.
    /// </summary>
    public bool UseSpec(List<string> featureStrings)
    {
        List<FeatureString> fs = new();
        foreach (string f in featureStrings)
        {
            fs.Add(FeatureString.CreateInstance(f));
        }

        return UseSpec(fs);
    }

    public bool UseSpec(List<FeatureString> fs)
    {
        try
        {
            // True as soon as one non-null feature string satisfies all four conditions; an empty
            // list yields false.
            bool result = fs.Any(data => data != null &&
                                         data.FeatureConditionMatch(GetComparingCondition(data, 1)) &&
                                         data.FeatureConditionMatch(GetComparingCondition(data, 2)) &&
                                         data.FeatureConditionMatch(GetComparingCondition(data, 3)) &&
                                         data.FeatureConditionMatch(GetComparingCondition(data, 4)));
            return result;
        }
        catch (Exception ex)
        {
            // Any exception raised while matching is swallowed and reported as no match.
            return false;
        }
    }

    public bool UseSequence(List<string> featureStrings, List<string> SpaList)
    {
        List<FeatureString> fs = new();
        foreach (string f in featureStrings)
        {
            fs.Add(FeatureString.CreateInstance(f));
        }

        return UseSequence(fs, SpaList);
    }

    /// <summary>
    /// Case-insensitive check that the condition names one of the SPA values, either as the whole
    /// condition or as an entry bounded by a semicolon. For example, "spa-12;SPA-7" with a list
    /// holding "7" matches through ";SPA-7". A condition without "SPA-" is rejected at once, and an
    /// empty list gives false.
    /// </summary>
    private bool IsSpaMatch(string Condition,List<string> SpaList)
    {
        if (Condition.ToUpper().Contains("SPA-"))
        {
            foreach (string Spa in SpaList)
            {
                if (Condition.ToUpper().Equals("SPA-" + Spa.ToUpper())
                    || Condition.ToUpper().Contains("SPA-" + Spa.ToUpper() + ";")
                    || Condition.ToUpper().Contains(";SPA-" + Spa.ToUpper()))
                { return true; }
            }
        }
        else { return false; }
        return false;
    }

    public bool UseSequence(List<FeatureString> fs, List<string> SpaList)
    {
        try
        {
            // Each of the four conditions can be met either by the feature string itself or by an
            // SPA match, so a sequence row applies more widely than a spec row with the same
            // conditions.
            bool result = fs.Any(data => data != null &&
                                         (data.FeatureConditionMatch(GetComparingCondition(data, 1)) || IsSpaMatch(GetComparingCondition(data, 1), SpaList)) &&
                                         (data.FeatureConditionMatch(GetComparingCondition(data, 2)) || IsSpaMatch(GetComparingCondition(data, 2), SpaList)) &&
                                         (data.FeatureConditionMatch(GetComparingCondition(data, 3)) || IsSpaMatch(GetComparingCondition(data, 3), SpaList)) && 
                                         (data.FeatureConditionMatch(GetComparingCondition(data, 4)) || IsSpaMatch(GetComparingCondition(data, 4), SpaList)));
            return result;
        }
        catch (Exception ex)
        {
            // As in UseSpec, any exception, including one thrown from IsSpaMatch, becomes false.
            return false;
        }
    }

    private string GetComparingCondition(FeatureString data, int conditionType)
    {
        // Accessory and Verification strings compare against the URFS columns, and every other
        // type uses C1 to C4. Any conditionType other than 1, 2 or 3 selects the fourth column.
        return data.FsType == FeatureStringType.Accessory || data.FsType == FeatureStringType.Verification ?
            conditionType switch
            {
                3 => URFS_C3,
                2 => URFS_C2,
                1 => URFS_C1,
                _ => URFS_C4
            }
        :
            conditionType switch
            {
                3 => C3,
                2 => C2,
                1 => C1,
                _ => C4
            };
    }

    public string ConvertTagToText(Dictionary<string, string> selectedTagList)
    {
        string? specTagTextList = string.Empty;
        // Entries are visited in dictionary enumeration order, which sets the order of the tags.
        // For example, matching keys A and B give "[A][B]", and no matches give an empty string.
        foreach (KeyValuePair<string, string> item in selectedTagList)
        {
            try
            {
                FeatureString fs = FeatureString.CreateInstance(item.Value);
                if (fs != null && fs.FeatureConditionMatch(GetComparingCondition(fs, 1)) &&
                                  fs.FeatureConditionMatch(GetComparingCondition(fs, 2)) &&
                                  fs.FeatureConditionMatch(GetComparingCondition(fs, 3)) &&
                                  fs.FeatureConditionMatch(GetComparingCondition(fs, 4)) &&
                                  selectedTagList.Keys.Contains(item.Key))
                {
                    specTagTextList += $"[{item.Key}]";
                }
            }
            catch (Exception innerEx)
            {
                // A failure on one entry is logged and that entry is skipped, so the remaining
                // tags are still converted.
                Log.Error(innerEx, "[Spec.ConvertTagToText] - An error has occured while setting the spec text. " + innerEx.Message + " " + innerEx.InnerException?.Message);
            }
        }
        return specTagTextList;
    }

    public string ConvertTagToTextSequence(Dictionary<string, string> featureStrings, List<string> SpaList)
    {
        string? specTagTextList = string.Empty;

        foreach (KeyValuePair<string, string> item in featureStrings)
        {
            // Unlike ConvertTagToText, this loop has no try block, so an exception from parsing or
            // matching reaches the caller.
            FeatureString fs = FeatureString.CreateInstance(item.Value);
            if (fs != null &&
                (fs.FeatureConditionMatch(GetComparingCondition(fs, 1)) || IsSpaMatch(GetComparingCondition(fs, 1), SpaList)) &&
                (fs.FeatureConditionMatch(GetComparingCondition(fs, 2)) || IsSpaMatch(GetComparingCondition(fs, 2), SpaList)) &&
                (fs.FeatureConditionMatch(GetComparingCondition(fs, 3)) || IsSpaMatch(GetComparingCondition(fs, 3), SpaList)) &&
                (fs.FeatureConditionMatch(GetComparingCondition(fs, 4)) || IsSpaMatch(GetComparingCondition(fs, 4), SpaList)))
            {
                specTagTextList += $"[{item.Key}]";
            }
        }

        return specTagTextList;
    }

    /// <summary>
    /// Builds one Spec per row of the generation's spec table, in row order.
    /// </summary>
    public static List<Spec> GetSpecListForGen(string gen)
    {
        List<Spec> spec = new();
        DataTable dt = DataService.EcatRepo.GetSpecData(gen);
        foreach (DataRow dr in dt.Rows)
        {
            spec.Add(new Spec(dr, gen));
        }
        return spec;
    }    
    
    public static List<Spec> GetSequenceListForGen(string gen)
    {
        List<Spec> spec = new();
        // These rows go through the same constructor as spec rows, so they must carry ID, Format,
        // C1 to C4 and Text.
        DataTable dt = DataService.EcatRepo.GetControlSequenceData(gen);
        foreach (DataRow dr in dt.Rows)
        {
            spec.Add(new Spec(dr, gen));
        }
        return spec;
    }
}
