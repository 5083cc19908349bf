/*
 * Converts a Rooftop2Unit feature string of generation RQ or RN into a target feature string,
 * driven by per-category conversion rows that PerformanceDataService supplies. The static
 * ConvertFeatureString screens the input and data, builds an instance, and calls the instance
 * ConvertFeatureString. That method fills the output string and its mask from the rows, marks
 * untouched output categories with '?', and splits input, output and mask into labelled buckets.
 * AddWorkbook then writes one of those results into an embedded Excel template and stores the file
 * as Base64 on the result. The OpenXML types support only that workbook step.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Reflection;

namespace QUANOTO.Platform.Services;

/// <summary>
/// Holds the mutable strings for one conversion, so each input needs a new instance; the
/// constructor is private and only the static ConvertFeatureString creates one.
/// </summary>
internal class FeatureStringConversionService
{
    /// <summary>
    /// Built by its own CreateInstance call from the caller's bare string, so the caller's
    /// FeatureString object is not the one the conversion works on.
    /// </summary>
    internal readonly FeatureString Input;
    /// <summary>
    /// Starts with the same text as Input; only categories whose row is NotMapped are overwritten
    /// with that row's OptionMask.
    /// </summary>
    internal readonly FeatureString InputMask;
    internal readonly FeatureStringType InputFeatureStringType;
    /// <summary>
    /// Receives each mapped option; categories no row reaches are set to '?' at the end of the
    /// conversion.
    /// </summary>
    internal readonly FeatureString Output;
    /// <summary>
    /// Starts as a copy of the Output template and receives each row's OptionMask; the '?', '!' and
    /// '*' marks it ends up with drive the cell colours in AddWorkbook.
    /// </summary>
    internal readonly FeatureString OutputMask;
    internal readonly FeatureStringType OutputFeatureStringType;
    /// <summary>
    /// Conversion rows and any lookup exception, read both when filling the strings and when naming
    /// output buckets.
    /// </summary>
    internal FeatureStringConversionDataResult Data;

    /// <summary>
    /// Forwards to the live instance, so the value reflects every SetFeatureByName call made so
    /// far.
    /// </summary>
    internal string InputFullFeatureString 
    { 
        get => Input.FullFeatureString; 
    }

    internal string InputMaskFullFeatureString
    {
        get => InputMask.FullFeatureString;
    }

    internal string OutputFullFeatureString
    {
        get => Output.FullFeatureString;
    }

    internal string OutputMaskFullFeatureString
    {
        get => OutputMask.FullFeatureString;
    }

    /// <summary>
    /// Lists F categories that appear in more than one mapped row; only the first row's Notes is
    /// used as the bucket name.
    /// </summary>
    internal List<string> OverlappedMappings = [];

    /// <summary>
    /// Throws NotImplementedException for any output type except Rooftop2Unit, and the static
    /// caller does not catch it.
    /// </summary>
    private FeatureStringConversionService(FeatureString input, FeatureStringConversionDataResult data, FeatureStringType outputType)
    {
        Input = FeatureString.CreateInstance(input.BareFeatureString);
        InputMask = FeatureString.CreateInstance(input.BareFeatureString);
        InputFeatureStringType = Input.FsType;
        OutputFeatureStringType = outputType;

        // The output template is chosen by the input's Gen: RN keeps an RN template, and every
        // other Gen gets the RQ template.
        if (outputType == FeatureStringType.Rooftop2Unit)
        {
            if (input.Gen == "RN")
            {
                Output = FeatureString.CreateInstance("RN-000-0-0-0000-000:0000-000-000-000-0000000-00-000000000");
            }
            else
            {
                Output = FeatureString.CreateInstance("RQ-000-0-0-0000-000:0000-000-000-000-0000000-00-000000000");
            }
        }
        else
        {
            throw new NotImplementedException($"Received invalid {nameof(FeatureStringType)} ({outputType}).");
        }

        // The mask is parsed from the template's bare text, so it begins with the same options as
        // Output before any rows are applied.
        OutputMask = FeatureString.CreateInstance(Output.BareFeatureString);
        Data = data;
    }

    /// <summary>
    /// Builds a PerformanceDataService for this one feature string and asks it for the conversion
    /// rows for the requested output type.
    /// </summary>
    internal static FeatureStringConversionDataResult GetData(FeatureString fs, PerformanceDAO dao, FeatureStringType outputType)
    {
        var performanceDataService = new PerformanceDataService(fs, dao);
        return performanceDataService.GetFeatureStringConversionData(outputType);
    }

    /// <summary>
    /// Loads the rows and converts in one call; both steps use FeatureStringType.Rooftop2Unit, the
    /// only type the constructor accepts.
    /// </summary>
    internal static FeatureStringConversionServiceResult? ConvertUrfs2ToFs45(Rooftop2UnitFeatureString fs, PerformanceDAO dao)
    {
        return ConvertFeatureString(fs, GetData(fs, dao, FeatureStringType.Rooftop2Unit), FeatureStringType.Rooftop2Unit);
    }

    /// <summary>
    /// Returns null when the input is not a Rooftop2Unit string or its Gen fails the generation
    /// test. Otherwise it returns a result that carries either an exception or the converted
    /// strings.
    /// </summary>
    internal static FeatureStringConversionServiceResult? ConvertFeatureString(FeatureString fs, FeatureStringConversionDataResult data, FeatureStringType outputType)
    {
        if (fs is not Rooftop2UnitFeatureString)
            return null;

        // Gen must occur within the text "RQ;RN", as RQ and RN do.
        if (!"RQ;RN".Contains(fs.Gen))
            return null;

        // A lookup failure is passed back inside the result instead of being thrown.
        if (data.HasException)
        {
            return new FeatureStringConversionServiceResult
            {
                Exception = data.Exception
            };
        }

        // An empty row list is reported as DataNullException. This check runs before the
        // horizontal-discharge shortcut, so that shortcut also needs at least one row.
        if (data.Conversions.Count == 0)
        {
            return new FeatureStringConversionServiceResult
            {
                Exception = new Domain.Exceptions.DataNullException(fs, $"Did not find any data for FeatureString conversion.")
            };
        }

        // Construction sits outside the try below, so a constructor exception reaches the caller.
        var service = new FeatureStringConversionService(fs, data, outputType);

        // An RN unit with horizontal discharge is not converted: the input and its untouched mask
        // are returned as the converted pair, with no buckets and an empty conversion list.
        if (fs.Gen == "RN" && fs.UnitOptions.Has_HorizontalDischarge)
        {
            return new FeatureStringConversionServiceResult()
            {
                InputFeatureString = service.InputFullFeatureString,
                InputFeatureStringMask = service.InputMaskFullFeatureString,
                ConvertedFeatureString = service.InputFullFeatureString,
                ConvertedFeatureStringMask = service.InputMaskFullFeatureString,
                Conversions = []
            };
        }

        // Any exception raised during the conversion itself, such as from CreateBuckets, is
        // wrapped into the result's Exception.
        try
        {
            return service.ConvertFeatureString();
        }
        catch (Exception ex)
        {
            return new FeatureStringConversionServiceResult() { Exception = ex };
        }
    }

    /// <summary>
    /// Chooses the bucket layout by the runtime type of the string. A FeatureString45 gets the
    /// output layout, a Rooftop2Unit string gets the input layout, and any other type throws.
    /// </summary>
    internal List<FeatureStringConversionBucket> CreateBuckets(FeatureString fs)
    {
        if (fs is FeatureString45 fs4_5)
        {
            return CreateOutputBuckets(fs4_5);
        }
        else if (fs is Rooftop2UnitFeatureString fs2)
        {
            return CreateInputBuckets(fs2);
        }
        else
        {
            throw new Exception($"Received invalid {nameof(FeatureString)} ({fs.GetType().FullName}).");
        }
    }

    /// <summary>
    /// Builds the output-side buckets: one BASE BILL bucket, then A, B and categories 01 to 23 in a
    /// fixed order. Positions must match between Output and OutputMask, because AddWorkbook pairs
    /// them by index.
    /// </summary>
    private List<FeatureStringConversionBucket> CreateOutputBuckets(FeatureString45 fs)
    {
        // Each call re-reads Data and appends again to OverlappedMappings for repeated categories,
        // so the list grows with every call.
        var names = CreateCategoryNameMappings();

        // Uses the Notes of the mapped row for the key as the bucket description, and the fixed
        // label when no row is mapped.
        string GetBucketName(string key, string fallback)
        {
            if (names.TryGetValue(key, out string? name))
                return name;

            return fallback;
        }

        // The base key is Gen, Size, Voltage and the INTERPROTECTION feature, joined by hyphens.
        var sizeFs = $"{fs.Gen}-{fs.Size}-{fs.Voltage}-{fs.FeatureByName("INTERPROTECTION", false)}";

        var rtn = new List<FeatureStringConversionBucket>(fs.CategoryCodes.Count)
        {
            new FeatureStringConversionBucket(sizeFs, "BASE BILL"),
        };

        // Later keys use the base without hyphens. For example, a base of RN-025-4-X becomes
        // RN0254X, and category 02 with option 3 gives RN0254X-02-3.
        var sizeF = sizeFs.Replace("-", string.Empty);
        var options = "";
        var name = "";

        // Multi-letter categories are concatenated into one option string. A1..A4 of 1,2,0,1 gives
        // the key suffix A-1201.
        options = fs.A1 + fs.A2 + fs.A3 + fs.A4;
        name = "A";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, fs.Gen + " COOLING/HEAT PUMP"));

        options = fs.B1 + fs.B2 + fs.B3;
        name = "B";
        sizeFs = $"{sizeF}-{name}-{options}";
        // When B1 is "0" the heating bucket is described as N/A instead of being given a
        // generation-prefixed label.
        rtn.Add(new FeatureStringConversionBucket(sizeFs, fs.B1 == "0" ? "N/A" : fs.Gen + " HEATING"));

        options = fs.F1A + fs.F1B + fs.F1C + fs.F1D;
        name = "01";
        sizeFs = $"{sizeF}-{name}-{options}";
        // The name lookup for a split category uses its first sub-code (F1A, F6B, F14A); category
        // 05 always uses a fixed label.
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F1A", "RETURN/OUTSIDE AIR OPTIONS")));

        options = fs.F2;
        name = "02";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F2", "OUTSIDE AIR CONTROL")));

        options = fs.F3;
        name = "03";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F3", "HEAT OPTIONS")));

        options = fs.F4;
        name = "04";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F4", "MAINTENANCE OPTIONS")));

        options = fs.F5A + fs.F5B + fs.F5C;
        name = "05";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, fs.Gen + " SUPPLY AIR OPTIONS"));

        options = fs.F6A + fs.F6B + fs.F6C;
        name = "06";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F6B", "FILTERS")));

        options = fs.F7;
        name = "07";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F7", "REFRIGERATION CONTROL")));

        options = fs.F8;
        name = "08";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F8", "REFRIGERATION OPTIONS")));

        options = fs.F9;
        name = "09";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F9", "REFRIGERATION ACCESSORIES")));

        options = fs.F10;
        name = "10";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F10", "POWER OPTIONS")));

        options = fs.F11;
        name = "11";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F11", "SAFETY OPTIONS")));

        options = fs.F12;
        name = "12";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F12", "CONTROLS")));

        options = fs.F13;
        name = "13";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F13", "SPECIAL CONTROLS")));

        options = fs.F14A + fs.F14B;
        name = "14";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F14A", "OUTSIDE AIR CONFIG/PREHEAT")));

        options = fs.F15;
        name = "15";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F15", "GLYCOL PERCENT")));

        options = fs.F16;
        name = "16";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F16", "INTERIOR CABINET OPTIONS")));

        options = fs.F17;
        name = "17";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F17", "EXTERIOR CABINET OPTIONS")));

        options = fs.F18;
        name = "18";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F18", "ELECTRICAL RATING")));

        options = fs.F19;
        name = "19";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F19", "CODE OPTIONS")));

        options = fs.F20;
        name = "20";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F20", "CRATING")));

        options = fs.F21;
        name = "21";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F21", "WATER-COOLED COND")));

        options = fs.F22;
        name = "22";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F22", "CONTROL VENDORS")));

        options = fs.F23;
        name = "23";
        sizeFs = $"{sizeF}-{name}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, GetBucketName("F23", "TYPE")));

        return rtn;
    }

    /// <summary>
    /// Builds the input-side buckets: one BASE BILL bucket, then A, B and categories 01 to 37 with
    /// fixed descriptions. Categories marked NOT USED are still added, so the list covers every
    /// position.
    /// </summary>
    private static List<FeatureStringConversionBucket> CreateInputBuckets(Rooftop2UnitFeatureString fs)
    {
        // The base key includes MajorRev, Series and MinorRev, which the output layout does not
        // use.
        var sizeFs = $"{fs.Gen}{fs.MajorRev}-{fs.Size}-{fs.Series}-{fs.MinorRev}-{fs.Voltage}";

        var rtn = new List<FeatureStringConversionBucket>(fs.CategoryCodes.Count)
        {
            new FeatureStringConversionBucket(sizeFs, "BASE BILL"),
        };

        // Description prefix: Gen, MajorRev and a literal "2". For example, Gen RN with MajorRev B
        // gives "RNB2 COOLING".
        var gen = fs.Gen + fs.MajorRev + "2";
        var sizeF = sizeFs.Replace("-", string.Empty);
        var options = "";
        var name = "";

        // Interpolation joins the sub-options with no separator. A1..A5 of 1,0,2,0,1 under base
        // RNB0254 gives RNB0254-A-10201.
        options = $"{fs.A1}{fs.A2}{fs.A3}{fs.A4}{fs.A5}";
        name = gen + " COOLING";
        var cat = "A";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.B1}{fs.B2}{fs.B3}{fs.B4}{fs.B5}";
        name = gen + " HEATING";
        cat = "B";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F1}";
        name = gen + " UNIT ORIENTATION";
        cat = "01";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F2}";
        name = gen + " SUPPLY AND RETURN LOCATIONS";
        cat = "02";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F3A}{fs.F3B}{fs.F3C}{fs.F3D}{fs.F3E}";
        name = gen + " SUPPLY FAN OPTIONS";
        cat = "03";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F4A}{fs.F4B}{fs.F4C}";
        name = gen + " RETURN/OUTSIDE AIR OPTIONS";
        cat = "04";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F5A}{fs.F5B}{fs.F5C}{fs.F5D}{fs.F5E}";
        name = gen + " RETURN FAN OPTIONS";
        cat = "05";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F6A}{fs.F6B}{fs.F6C}{fs.F6D}{fs.F6E}";
        name = gen + " EXHAUST FAN OPTIONS";
        cat = "06";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F7}";
        name = gen + " O/A CONTROL";
        cat = "07";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F8}";
        name = gen + " RETURN AND EXHAUST OPTIONS";
        cat = "08";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F9A}{fs.F9B}{fs.F9C}{fs.F9D}";
        name = gen + " FILTER OPTIONS";
        cat = "09";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F10A}{fs.F10B}";
        name = gen + " REFRIGERATION CONTROL";
        cat = "10";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F11A}{fs.F11B}";
        name = gen + " REFRIGERATION OPTIONS";
        cat = "11";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F12}";
        name = gen + " REFRIGERATION ACCESSORIES";
        cat = "12";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F13A}{fs.F13B}{fs.F13C}";
        name = gen + " POWER OPTIONS";
        cat = "13";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F14}";
        name = gen + " SAFETY OPTIONS";
        cat = "14";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F15}";
        name = gen + " ELECTRICAL ACCESSORIES";
        cat = "15";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F16A}{fs.F16B}{fs.F16C}{fs.F16D}";
        name = gen + " UNIT CONTROLS";
        cat = "16";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F17A}{fs.F17B}";
        name = gen + " PREHEAT OPTIONS";
        cat = "17";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F18A}{fs.F18B}{fs.F18C}";
        name = gen + " OPTION BOXES";
        cat = "18";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F19}";
        name = gen + " OUTSIDE AIR ACCESSORIES";
        cat = "19";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F20}";
        name = gen + " CABINET OPTIONS";
        cat = "20";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F21}";
        name = gen + " ACESSORIES";
        cat = "21";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F22}";
        name = gen + " MAINTENANCE ACESSORIES";
        cat = "22";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F23}";
        name = gen + " CODE OPTIONS";
        cat = "23";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F24}";
        name = gen + " SHIPPING SPLITS";
        cat = "24";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F25}";
        name = gen + " AIR COOLED CONDENSER ACCESSORIES";
        cat = "25";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F26}";
        name = gen + " EVAP COOLED CONDENSER ACCESSORIES";
        cat = "26";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F27}";
        name = gen + " WATER CONDENSER OPTIONS";
        cat = "27";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F28}";
        name = gen + " ENERGY RECOVERY ACCESSORIES";
        cat = "28";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F29}";
        name = gen + " VFD OPTIONS";
        cat = "29";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F30}";
        name = gen + " MISCELLANEOUS OPTIONS";
        cat = "30";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F31}";
        name = gen + " NOT USED";
        cat = "31";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F32}";
        name = gen + " NOT USED";
        cat = "32";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F33}";
        name = gen + " NOT USED";
        cat = "33";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F34}";
        name = gen + " NOT USED";
        cat = "34";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F35}";
        name = gen + " WARRANTY";
        cat = "35";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F36}";
        name = gen + " CABINET MATERIAL";
        cat = "36";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        options = $"{fs.F37}";
        name = gen + " SPECIALS & PAINT";
        cat = "37";
        sizeFs = $"{sizeF}-{cat}-{options}";
        rtn.Add(new FeatureStringConversionBucket(sizeFs, name));

        return rtn;
    }

    /// <summary>
    /// Maps each F category of a row that is not NotMapped to its Notes. The first row wins, and
    /// each later duplicate is recorded in OverlappedMappings.
    /// </summary>
    internal Dictionary<string, string> CreateCategoryNameMappings()
    {
        // The output category count is only an initial capacity and does not limit the number of
        // entries.
        var rtn = new Dictionary<string, string>(Output.CategoryCodes.Count);
        
        foreach (var conversion in Data.Conversions)
        {
            if (conversion.Category.StartsWith('F') && conversion.MatchType != "NotMapped")
            {
                try
                {
                    // Dictionary.Add throws on a key that is already present; catching that
                    // exception is how a duplicate is detected here.
                    rtn.Add(conversion.Category, conversion.Notes);
                }
                catch
                {
                    OverlappedMappings.Add(conversion.Category);
                }
            }
        }

        return rtn;
    }

    /// <summary>
    /// Applies every row once, then fills the gaps, then builds buckets. The order matters: buckets
    /// and full strings must be read after all SetFeatureByName calls, or they miss the '?' marks.
    /// </summary>
    internal FeatureStringConversionServiceResult ConvertFeatureString()
    {
        // The sets start with every category of each string and shrink as rows are applied. What
        // remains in outputCategories afterwards is the set of output categories no row touched.
        var inputCategories = new HashSet<string>(Input.CategoryCodes);
        var outputCategories = new HashSet<string>(Output.CategoryCodes);

        foreach (var conversion in Data.Conversions)
        {
            // Exact, Approximate and Unavailable rows all write into the output; the test checks
            // whether MatchType appears in this joined text.
            if ("Exact;Approximate;Unavailable".Contains(conversion.MatchType))
            {
                Output.SetFeatureByName(conversion.Category, conversion.Option);
                OutputMask.SetFeatureByName(conversion.Category, conversion.OptionMask);
                outputCategories.Remove(conversion.Category);
            }
            else if (conversion.MatchType == "NotMapped")
            {
                // A NotMapped row changes only the input mask and never the output. Removing it
                // from inputCategories has no further effect in this method.
                InputMask.SetFeatureByName(conversion.Category, conversion.OptionMask);
                inputCategories.Remove(conversion.Category);
            }
        }

        // Every output category without a row becomes '?' in both the string and the mask.
        // AddWorkbook later shows these in red.
        foreach (var conversion in outputCategories)
        {
            Output.SetFeatureByName(conversion, "?");
            OutputMask.SetFeatureByName(conversion, "?");
        }

        // The input is bucketed with the Rooftop2Unit layout; the output and its mask are bucketed
        // by their own runtime type.
        var inputBuckets = CreateBuckets(Input);
        var outputBuckets = CreateBuckets(Output);
        var outputMaskBuckets = CreateBuckets(OutputMask);

        var rtn = new FeatureStringConversionServiceResult()
        {
            InputFeatureString = Input.FullFeatureString, 
            InputFeatureStringMask = InputMask.FullFeatureString, 
            ConvertedFeatureString = Output.FullFeatureString, 
            ConvertedFeatureStringMask = OutputMask.FullFeatureString, 
            InputBuckets = inputBuckets,
            OutputBuckets  = outputBuckets,
            OutputMaskBuckets = outputMaskBuckets,
            Conversions = [.. Data.Conversions.Select(c => c.ToOutput())]
        };

        return rtn;
    }

    /// <summary>
    /// Expects a result from the full conversion path, whose bucket lists are filled and where
    /// OutputMaskBuckets has at least as many entries as OutputBuckets. Fills, cell formats, both
    /// sheets and the Base64 Workbook property are all written in this one call.
    /// </summary>
    public static void AddWorkbook(FeatureStringConversionServiceResult result)
    {
        // Each call loads a fresh copy of the embedded template, so results never share a
        // workbook.
        var xlsx = new ExcelWorkbook(LoadTemplate());

        // start new fills
        var fillIndex = (uint)xlsx.Fills.Count;
        // A new fill takes the index equal to the count before it is appended, so a template with
        // 2 fills puts solid red at 2 and solid yellow at 3.
        xlsx.Fills.AppendChild(new Fill(
            new PatternFill(new ForegroundColor() { Rgb = "FFFF0000" }) { PatternType = PatternValues.Solid }));
        // The stylesheet's count attribute is raised by hand after each append so it matches the
        // number of child elements.
        xlsx.Fills.Count = (uint)xlsx.Fills.Count + 1;

        var fillIndex2 = (uint)xlsx.Fills.Count;
        xlsx.Fills.AppendChild(new Fill(
            new PatternFill(new ForegroundColor() { Rgb = "FFFFFF00" }) { PatternType = PatternValues.Solid }));
        xlsx.Fills.Count = (uint)xlsx.Fills.Count + 1;

        // start new formats
        uint formatIndex = (uint)xlsx.CellFormats.Count;
        // A new cell format also takes the previous count as its index. That index becomes a
        // StyleIndex below, and this format points at the red fill.
        xlsx.CellFormats.AppendChild(
            new CellFormat()
            {
                NumberFormatId = formatIndex,
                FontId = 1,
                FillId = fillIndex,
                BorderId = 0,
                FormatId = formatIndex,
                ApplyFill = true
            });
        xlsx.CellFormats.Count = (uint)xlsx.CellFormats.Count + 1;

        var formatIndex2 = (uint)xlsx.CellFormats.Count;
        // The second format points at the yellow fill and is used for masks containing '*'.
        xlsx.CellFormats.AppendChild(
            new CellFormat()
            {
                NumberFormatId = formatIndex2,
                FontId = 1,
                FillId = fillIndex2,
                BorderId = 0,
                FormatId = formatIndex2,
                ApplyFill = true
            });
        xlsx.CellFormats.Count = (uint)xlsx.CellFormats.Count + 1;

        // The Conversion sheet receives the four strings in A3, A5, A7 and A9, then bucket rows
        // starting at row 12.
        var worksheet = xlsx["Conversion"];
        worksheet["A3"].Value = result.InputFeatureString;
        worksheet["A5"].Value = result.InputFeatureStringMask;
        worksheet["A7"].Value = result.ConvertedFeatureString;
        worksheet["A9"].Value = result.ConvertedFeatureStringMask;

        int row = 12;

        // Input buckets go in columns A and B starting at row 12, independent of the output rows.
        for (int i = 0; i < result.InputBuckets.Count; i++)
        {
            var input = result.InputBuckets[i];
            worksheet[$"A{row}"].Value = input.Name;
            worksheet[$"B{row}"].Value = input.Description;

            ++row;
        }

        // Output rows restart at row 12, so input bucket i and output bucket i share a row.
        row = 12;

        for (int i = 0; i < result.OutputBuckets.Count; i++)
        {
            var output = result.OutputBuckets[i];
            var outputMask = result.OutputMaskBuckets[i];
            worksheet[$"C{row}"].Value = output.Name;
            worksheet[$"D{row}"].Value = outputMask.Name;
            worksheet[$"E{row}"].Value = output.Description;

            // uint.MaxValue means leave the template's style unchanged.
            uint newIndex = uint.MaxValue;
            // A '?' (no row reached) or '!' in the mask bucket gives red, which takes precedence
            // over '*'; a mask with only '*' gives yellow.
            if (outputMask.Name.Contains('?') || outputMask.Name.Contains('!'))
            {
                newIndex = formatIndex;
            }
            else if (outputMask.Name.Contains('*'))
            {
                newIndex = formatIndex2;
            }

            if (newIndex != uint.MaxValue)
            {
                // All three output columns of the row take the same style, while the input columns
                // A and B stay unchanged.
                worksheet[$"C{row}"].StyleIndex = newIndex;
                worksheet[$"D{row}"].StyleIndex = newIndex;
                worksheet[$"E{row}"].StyleIndex = newIndex;
            }

            ++row;
        }

        // The Data sheet lists every conversion row from row 2 down, one per row, in result order.
        worksheet = xlsx["Data"];
        row = 2;

        for (int i = 0; i < result.Conversions.Count; i++)
        {
            var conv = result.Conversions[i];

            worksheet[$"A{row}"].Value = conv.FsTypeInput;
            worksheet[$"B{row}"].Value = conv.FsTypeOutput;
            worksheet[$"C{row}"].Value = conv.Gen;
            worksheet[$"D{row}"].Value = conv.ConditionString;
            worksheet[$"E{row}"].Value = conv.Category;
            worksheet[$"F{row}"].Value = conv.Option;
            worksheet[$"G{row}"].Value = conv.OptionMask;
            worksheet[$"H{row}"].Value = conv.MatchType;
            worksheet[$"I{row}"].Value = conv.Notes;

            ++row;
        }

        // The saved bytes are stored as Base64 text on the result; nothing is written to disk.
        byte[] bytes = xlsx.Save();
        result.Workbook = Convert.ToBase64String(bytes);
    }

    /// <summary>
    /// Copies the embedded template into a new MemoryStream; the resource must be embedded under
    /// exactly this name, since GetManifestResourceStream returns null for an unknown name.
    /// </summary>
    internal static MemoryStream LoadTemplate()
    {
        MemoryStream memoryStream = new MemoryStream();
        Assembly.GetAssembly(typeof(FeatureStringConversionService)).GetManifestResourceStream("FeatureStringConversionTemplate.xlsx").CopyTo(memoryStream);
        return memoryStream;
    }
}
