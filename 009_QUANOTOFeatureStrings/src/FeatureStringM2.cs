/*
 * Models a two-part M2 feature string: a 13-character mainframe section, then, after the first
 * ':', any number of module strings separated by '~'. FeatureStringM2.MakeNewFS splits the input,
 * slices the mainframe part with SetFS, keeps leftover mainframe characters in MainframeExtras,
 * and builds one FeatureStringM2Module per '~' piece through FeatureStringM2ModuleList.Add. Each
 * module slices its own 21-character string into length-checked F fields and offers lookups by
 * grouped codes such as 'F5AC'. The list can sort modules by F2 and joins them back with '~'; each
 * string type's setDependents links it into UnitDetails and UnitOptions after parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.FeatureStrings;

public class FeatureStringM2 : FeatureString
{
    public override List<string> GetStringListConstructor()
    {

        return FSListConstructorBase;
    }

    /// <summary>
    /// Ten fields and nine '-' separators; GEN is two characters, SIZE three (see SetFS) and the
    /// rest one, totalling 13 = StringLength.
    /// </summary>
    private static new List<string> FSListConstructorBase = new List<string>
    {
        "GEN",
        "-",
        "UNITTYPE",
        "-",
        "SIZE",
        "-",
        "AIRFLOW",
        "-",
        "VOLTAGE",
        "-",
        "UNITASSEMBLY",
        "-",
        "WIRING",
        "-",
        "CABINET",
        "-",
        "BASERAIL",
        "-",
        "SPECIALS",
    };
    /// <summary>
    /// Static view of the same list, readable without an instance.
    /// </summary>
    public static new List<string> StringListConstructor => FSListConstructorBase;

    public const short StringLength = 13;
    public FeatureStringM2()
    {
        this.MakeNewFS();
    }
    public FeatureStringM2(string InputFeatureString)
    {
        MakeNewFS(InputFeatureString);
    }
    public FeatureStringM2(string InputFeatureString, bool AllowWildCards)
    {
        MakeNewFS(InputFeatureString, AllowWildCards);
    }

    /// <summary>
    /// AllowWildCards defaults to true, unlike the data-center string. Null or empty input skips
    /// all parsing, leaving Modules and MainframeExtras null; MainframeFeatureString copes through
    /// '?.' and then yields BareFeatureString followed by a lone ':'.
    /// </summary>
    private void MakeNewFS(string InputFeatureString = "", bool AllowWildCards = true)
    {
        this.FsType = FeatureStringType.FSM2;
        SetDictionary();

        if (!string.IsNullOrEmpty(InputFeatureString))
        {
            string FSM2String = string.Empty;

            // Everything before the first ':' is the mainframe section; without a ':' the whole
            // input is. E.g. 'MAIN:MOD1~MOD2' gives 'MAIN' here and the modules 'MOD1' and 'MOD2'
            // below.
            if (InputFeatureString.Contains(':'))
            {
                FSM2String = InputFeatureString.Substring(0, InputFeatureString.IndexOf(':'));
            }
            else
            {
                FSM2String = InputFeatureString;
            }

            // FS
            this.SetFS(FeatureString.CleanFS(FSM2String, AllowWildCards));

            string cleanedFeatureString = FeatureString.CleanFS(FSM2String, AllowWildCards);

            // Cleaned characters beyond what BareFeatureString holds go to MainframeExtras.
            // Replace removes every occurrence of the bare string, so when the bare string is the
            // first 13 cleaned characters, a 15-character section keeps its last two characters as
            // extras.
            if (this.BareFeatureString != cleanedFeatureString)
            {
                this.MainframeExtras = cleanedFeatureString.Replace(this.BareFeatureString, "");
            }
            else
            {
                this.MainframeExtras = "";
            }

            // Modules
            this.Modules = new FeatureStringM2ModuleList();

            if (InputFeatureString.Contains(':'))
            {
                // Each '~' piece becomes one module, empty pieces included: 'MAIN:' or a trailing
                // '~' adds a module built from an empty string, whose fields SetFS never fills.
                string[] M2ModuleFSes = InputFeatureString.Substring(InputFeatureString.IndexOf(':') + 1).Split('~');

                foreach (string item in M2ModuleFSes)
                {
                    this.Modules.Add(item);
                }
            }
        }

        // Runs after parsing and also for empty input.
        setDependents();
    }
    /// <summary>
    /// Registers this instance as the M2 string of UnitDetails and as the feature string of
    /// UnitOptions; neither is checked for null.
    /// </summary>
    private void setDependents()
    {
        this.UnitDetails._M2FS = this;
        this.UnitOptions._fs = this;
    }

    public override short RequiredStringLength => StringLength;
    /// <summary>
    /// Mainframe part, ':' and the modules' mainframe strings joined with '~' by the list, the same
    /// shape MakeNewFS splits.
    /// </summary>
    public override string MainframeFeatureString => $"{this.BareFeatureString}:{this.Modules?.MainframeFeatureString}";

    public override string Gen { get => FeatureByName("Gen"); set => SetFeatureByName("Gen", value, 2); }
    public string UnitType { get => FeatureByName("UnitType"); set => SetFeatureByName("UnitType", value, 1); }
    /// <summary>
    /// SIZE is the only three-character field. Size1–Size3 read or replace one position, e.g. with
    /// Size '123', setting Size2 to '7' stores '173'; all three assume Size already holds three
    /// characters, or Substring throws.
    /// </summary>
    public string Size { get => FeatureByName("Size"); set => SetFeatureByName("Size", value, 3); }
    public string Size1 { get => this.Size.Substring(0, 1); set => this.SetFeatureByName("Size", $"{value}{Size2}{Size3}", 3); }
    public string Size2 { get => this.Size.Substring(1, 1); set => this.SetFeatureByName("Size", $"{Size1}{value}{Size3}", 3); }
    public string Size3 { get => this.Size.Substring(2, 1); set => this.SetFeatureByName("Size", $"{Size1}{Size2}{value}", 3); }
    public string AirFlow { get => FeatureByName("AirFlow"); set => SetFeatureByName("AirFlow", value, 1); }
    public override string Voltage { get => FeatureByName("Voltage"); set => SetFeatureByName("Voltage", value, 1); }
    public string UnitAssembly { get => FeatureByName("UnitAssembly"); set => SetFeatureByName("UnitAssembly", value, 1); }
    public string Wiring { get => FeatureByName("Wiring"); set => SetFeatureByName("Wiring", value, 1); }
    public string Cabinet { get => FeatureByName("Cabinet"); set => SetFeatureByName("Cabinet", value, 1); }
    public string BaseRail { get => FeatureByName("BaseRail"); set => SetFeatureByName("BaseRail", value, 1); }
    public string Specials { get => FeatureByName("Specials"); set => SetFeatureByName("Specials", value, 1); }
    /// <summary>
    /// Cleaned mainframe characters outside the 13-character string; empty when there are none,
    /// null until non-empty input is parsed.
    /// </summary>
    public string MainframeExtras { get; set; }
    /// <summary>
    /// Fixed offsets: Gen 0–1, UnitType 2, Size 3–5, then one character each from AirFlow at 6 to
    /// Specials at 12.
    /// </summary>
    internal override void SetFS(string _FSM2)
    {
        this.Gen = _FSM2.Substring(0, 2);
        this.UnitType = _FSM2.Substring(2, 1);
        this.Size = _FSM2.Substring(3, 3);
        this.AirFlow = _FSM2.Substring(6, 1);
        this.Voltage = _FSM2.Substring(7, 1);
        this.UnitAssembly = _FSM2.Substring(8, 1);
        this.Wiring = _FSM2.Substring(9, 1);
        this.Cabinet = _FSM2.Substring(10, 1);
        this.BaseRail = _FSM2.Substring(11, 1);
        this.Specials = _FSM2.Substring(12, 1);
    }

    /// <summary>
    /// Null until MakeNewFS parses non-empty input; then holds one entry per '~' piece after the
    /// ':'.
    /// </summary>
    public FeatureStringM2ModuleList Modules { get; set; }
}
/// <summary>
/// One 21-character M2 module string; each constructor calls MakeNewFS, which cleans and slices
/// non-empty input and then links this object to UnitDetails and UnitOptions.
/// </summary>
public class FeatureStringM2Module : FeatureString
{
    /// <summary>
    /// Fixed mask matching the field widths: F1 and F2 three characters, F4 two, F5 and F6 five,
    /// F3, F7 and F8 one, 21 in all.
    /// </summary>
    public override string DetailedFeatureStringStructure()
    {
        return "XXX-XXX-X-XX-XXXXX-XXXXX-X-X";
    }

    public override List<string> GetStringListConstructor()
    {
        return FSListConstructorBase;
    }
    /// <summary>
    /// Eight numbered groups; F4, F5 and F6 are split into one-character lettered fields, which
    /// GetFeatureByCode and SetFeatureByCode can address together.
    /// </summary>
    private static new List<string> FSListConstructorBase = new List<string>
    {
        "F1",
        "-",
        "F2",
        "-",
        "F3",
        "-",
        "F4A",
        "F4B",
        "-",
        "F5A",
        "F5B",
        "F5C",
        "F5D",
        "F5E",
        "-",
        "F6A",
        "F6B",
        "F6C",
        "F6D",
        "F6E",
        "-",
        "F7",
        "-",
        "F8",
    };
    public static new List<string> StringListConstructor => FSListConstructorBase;

    public const short StringLength = 21;

    public FeatureStringM2Module() : base()
    {
        MakeNewFS();
    }
    public FeatureStringM2Module(string InputFeatureString)
    {
        MakeNewFS(InputFeatureString);
    }
    public FeatureStringM2Module(string InputFeatureString, bool AllowWildCards)
    {
        MakeNewFS(InputFeatureString, AllowWildCards);
    }

    /// <summary>
    /// Wildcards default to allowed. Null or empty input leaves every field unset, which is how an
    /// empty '~' piece still becomes a module; non-empty input shorter than 21 cleaned characters
    /// makes SetFS throw.
    /// </summary>
    private void MakeNewFS(string InputFeatureString = "", bool AllowWildCards = true)
    {
        this.FsType = FeatureStringType.FSM2Module;
        SetDictionary();

        if (!string.IsNullOrEmpty(InputFeatureString))
            this.SetFS(FeatureString.CleanFS(InputFeatureString, AllowWildCards));

        setDependents();
    }
    private void setDependents()
    {
        this.UnitDetails._M2FSModule = this;
        this.UnitOptions._fs = this;
    }

    #region "Module-specific properties/methods"
    public override short RequiredStringLength => StringLength;

    /// <summary>
    /// Compares the upper-cased first two characters of F1, so 'bb1' and 'BB1' both give
    /// BlankModule; a prefix matching no case label gives Not_Set, and an F1 shorter than two
    /// characters makes Substring throw.
    /// </summary>
    public M2ModuleType GetModuleType()
    {
        switch (this.F1.ToUpper().Substring(0, 2))
        {
            case "SF":
            case "CL":
            case "HC":
            case "FM":
            case "MB":
            case "DP":
            case "CM":
            case "RF":
            case "EF":
            case "HR":
                throw new NotImplementedException();

            case "BB":
                return M2ModuleType.BlankModule;

            default:
                return M2ModuleType.Not_Set;
        }


    }

    /// <summary>
    /// Writes either one dictionary key or several lettered fields of one numbered group. A code
    /// that is a key gets myOption as given. Otherwise an 'F' code is read as its first two
    /// characters plus letters, and each letter's key gets the character of myOption at the same
    /// position: 'F5ACE' with '123' sets F5A to '1', F5C to '2' and F5E to '3'. Writes go straight
    /// to Dictionary, bypassing the length checks in the property setters.
    /// </summary>
    public void SetFeatureByCode(string myFeature, string myOption)
    {
        if (this.Dictionary.Contains(myFeature))
        {
            this.Dictionary[myFeature] = myOption;
        }
        else
        {
            if (myFeature.StartsWith("F"))
            {
                char[] codes = myFeature.ToCharArray();
                char[] valuesCode = myOption.ToCharArray();

                // Only two characters form the group prefix, so the scheme fits the single-digit
                // groups F1–F8; a code of just 'F' makes Substring throw.
                string fCodeStarter = myFeature.Substring(0, 2);
                
                
                // Advances for every letter, matched or not, so myOption stays aligned with
                // myFeature; a letter with no key uses up its character, and an existing key at a
                // position past the end of myOption throws IndexOutOfRangeException.
                int valueCodeIterator = 0;



                for (int i = fCodeStarter.Length; i < codes.Length; i++)
                {
                    string dictionaryCode = $"{fCodeStarter}{codes[i]}";
                    if (this.Dictionary.Contains(dictionaryCode))
                    {
                        this.Dictionary[dictionaryCode] = valuesCode[valueCodeIterator];
                    }


                    valueCodeIterator++;
                }





            }
            else
            {
                throw new KeyNotFoundException($"Key value of '{myFeature}' not found in feature string class.");
            }
        }
    }

    /// <summary>
    /// Mirrors SetFeatureByCode: a direct key returns its value, while an 'F' code concatenates the
    /// values of its lettered keys in the order given, skipping letters without a key. E.g. 'F6DB'
    /// returns F6D followed by F6B, and 'F5' alone returns an empty string.
    /// </summary>
    public string GetFeatureByCode(string myFeature)
    {
        string rVal = string.Empty;

        if (this.Dictionary.Contains(myFeature))
        {
            rVal = this.FeatureByName($"{myFeature}");
        }
        else
        {
            if (myFeature.StartsWith("F"))
            {
                char[] codes = myFeature.ToCharArray();

                string fCodeStarter = myFeature.Substring(0, 2);

                for (int i = fCodeStarter.Length; i < codes.Length; i++)
                {
                    string dictionaryCode = $"{fCodeStarter}{codes[i]}";
                    if (this.Dictionary.Contains(dictionaryCode))
                    {
                        rVal += this.FeatureByName($"{dictionaryCode}");
                    }
                }
            }
            else
            {
                throw new KeyNotFoundException($"Key value of '{myFeature}' not found in feature string class.");
            }
        }

        return rVal;
    }
    /// <summary>
    /// Gen is another name for F1; Voltage always reads empty and ignores writes, as the module
    /// layout has no voltage field.
    /// </summary>
    public override string Gen { get => F1; set => F1 = value; }
    public override string Voltage { get => ""; set { } }
    /// <summary>
    /// Each F setter checks width (three for F1 and F2, one for the rest) and throws
    /// ArgumentException naming the accessor, e.g. 'set_F1'; a null value throws
    /// NullReferenceException at value.Length.
    /// </summary>
    public string F1 { get => FeatureByName("F1"); set { if (value.Length == 3) { SetFeatureByName("F1", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F2 { get => FeatureByName("F2"); set { if (value.Length == 3) { SetFeatureByName("F2", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F3 { get => FeatureByName("F3"); set { if (value.Length == 1) { SetFeatureByName("F3", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F4A { get => FeatureByName("F4A"); set { if (value.Length == 1) { SetFeatureByName("F4A", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F4B { get => FeatureByName("F4B"); set { if (value.Length == 1) { SetFeatureByName("F4B", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F5A { get => FeatureByName("F5A"); set { if (value.Length == 1) { SetFeatureByName("F5A", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F5B { get => FeatureByName("F5B"); set { if (value.Length == 1) { SetFeatureByName("F5B", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F5C { get => FeatureByName("F5C"); set { if (value.Length == 1) { SetFeatureByName("F5C", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F5D { get => FeatureByName("F5D"); set { if (value.Length == 1) { SetFeatureByName("F5D", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F5E { get => FeatureByName("F5E"); set { if (value.Length == 1) { SetFeatureByName("F5E", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F6A { get => FeatureByName("F6A"); set { if (value.Length == 1) { SetFeatureByName("F6A", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F6B { get => FeatureByName("F6B"); set { if (value.Length == 1) { SetFeatureByName("F6B", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F6C { get => FeatureByName("F6C"); set { if (value.Length == 1) { SetFeatureByName("F6C", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F6D { get => FeatureByName("F6D"); set { if (value.Length == 1) { SetFeatureByName("F6D", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F6E { get => FeatureByName("F6E"); set { if (value.Length == 1) { SetFeatureByName("F6E", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F7 { get => FeatureByName("F7"); set { if (value.Length == 1) { SetFeatureByName("F7", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }
    public string F8 { get => FeatureByName("F8"); set { if (value.Length == 1) { SetFeatureByName("F8", value); } else throw new ArgumentException($"{System.Reflection.MethodBase.GetCurrentMethod().Name} property not valid - {value}"); } }

    /// <summary>
    /// Each slice has exactly the width its setter requires, so the setter checks always pass here;
    /// only input shorter than 21 characters throws, from Substring.
    /// </summary>
    internal override void SetFS(string _FSM2MOD)
    {
        this.F1 = _FSM2MOD.Substring(0, 3); ;
        this.F2 = _FSM2MOD.Substring(3, 3);
        this.F3 = _FSM2MOD.Substring(6, 1);
        this.F4A = _FSM2MOD.Substring(7, 1);
        this.F4B = _FSM2MOD.Substring(8, 1);
        this.F5A = _FSM2MOD.Substring(9, 1);
        this.F5B = _FSM2MOD.Substring(10, 1);
        this.F5C = _FSM2MOD.Substring(11, 1);
        this.F5D = _FSM2MOD.Substring(12, 1);
        this.F5E = _FSM2MOD.Substring(13, 1);
        this.F6A = _FSM2MOD.Substring(14, 1);
        this.F6B = _FSM2MOD.Substring(15, 1);
        this.F6C = _FSM2MOD.Substring(16, 1);
        this.F6D = _FSM2MOD.Substring(17, 1);
        this.F6E = _FSM2MOD.Substring(18, 1);
        this.F7 = _FSM2MOD.Substring(19, 1);
        this.F8 = _FSM2MOD.Substring(20, 1);
    }

    #endregion
}

/// <summary>
/// Use this class to hold a collection of FSM2ModuleFeatureStrings.  Does not required the M2FSPrefix as part of the feature string.
/// </summary>
public class FeatureStringM2ModuleList : List<FeatureStringM2Module>
{
    /// <summary>
    /// Builds the module through the one-argument constructor, so wildcards are allowed.
    /// </summary>
    public void Add(string M2ModuleFS)
    {
        this.Add(new FeatureStringM2Module(M2ModuleFS));
    }

    /// <summary>
    /// Orders modules by F2 with String.CompareTo, a culture-sensitive text comparison:
    /// three-character values such as '010' and '020' order as numbers would. List.Sort is
    /// unstable, so modules with equal F2 may swap.
    /// </summary>
    public void SortByPosition()
    {
        this.Sort(ComparePosition);
    }

    public void SortByPositionDescending()
    {
        this.Sort(ComparePositionDescending);
    }

    private static int ComparePosition(FeatureStringM2Module x,  FeatureStringM2Module y)
    {
        return x.F2.CompareTo(y.F2);
    }

    private static int ComparePositionDescending(FeatureStringM2Module x, FeatureStringM2Module y)
    {
        return y.F2.CompareTo(x.F2);
    }

    public string FullFeatureString
    {
        // Joined with '~', the separator FeatureStringM2.MakeNewFS splits module pieces on.
        get => string.Join("~", this.Select(m2mod => m2mod.FullFeatureString));
    }

    public string MainframeFeatureString
    {
        get => string.Join("~", this.Select(m2mod => m2mod.MainframeFeatureString));

    }

    public string BareFeatureString
    {
        // Joined with no separator, so module boundaries don't show in the result.
        get => string.Join("", this.Select(m2mod => m2mod.BareFeatureString));
    }
}
