/*
 * Models an M3 feature string: a 20-character mainframe section, optionally followed by ':' and
 * '~'-separated module strings. MakeNewFS splits off the mainframe part, slices it in SetFS into
 * named fields read and written through FeatureByName and SetFeatureByName, and fills Modules
 * through FeatureStringM3ModuleList.Add. Unlike the M2 and data-center strings, setDependents
 * clears UnitDetails and UnitOptions instead of linking them to this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.FeatureStrings;

public class FeatureStringM3 : FeatureString
{
    public override List<string> GetStringListConstructor()
    {

        return FSListConstructorBase;
    }

    /// <summary>
    /// Eleven fields and ten '-' separators; widths GEN 2, SIZE 3, CROSSSECTION 7 and one for each
    /// of the rest add up to 20 = StringLength.
    /// </summary>
    private static new List<string> FSListConstructorBase = new List<string>
    {
        "GEN",
        "-",
        "UNITTYPE",
        "-",
        "SIZE",
        "-",
        "CROSSSECTION",
        "-",
        "VOLTAGE",
        "-",
        "UNITASSEMBLY",
        "-",
        "WIRING",
        "-",
        "ACCESSORIES",
        "-",
        "CORROSIONPROTECTION",
        "-",
        "BASERAIL",
        "-",
        "SPECIALS",
    };
    public static new List<string> StringListConstructor => FSListConstructorBase;

    public const short StringLength = 20;
    public FeatureStringM3()
    {
        this.MakeNewFS();
    }
    public FeatureStringM3(string InputFeatureString)
    {
        MakeNewFS(InputFeatureString);
    }
    public FeatureStringM3(string InputFeatureString, bool AllowWildCards)
    {
        MakeNewFS(InputFeatureString, AllowWildCards);
    }

    /// <summary>
    /// Wildcards default to allowed. Null or empty input skips parsing and keeps the empty list
    /// from the Modules initializer, so MainframeFeatureString, which has no '?.', doesn't meet a
    /// null Modules.
    /// </summary>
    private void MakeNewFS(string InputFeatureString = "", bool AllowWildCards = true)
    {
        this.FsType = FeatureStringType.FSM3;
        SetDictionary();

        if (!string.IsNullOrEmpty(InputFeatureString))
        {
            string FSM3String = string.Empty;

            if (InputFeatureString.Contains(':'))
            {
                FSM3String = InputFeatureString.Substring(0, InputFeatureString.IndexOf(':'));
            }
            else
            {
                FSM3String = InputFeatureString;
            }

            // FS
            this.SetFS(FeatureString.CleanFS(FSM3String, AllowWildCards));

            // Modules
            this.Modules = new FeatureStringM3ModuleList();

            if (InputFeatureString.Contains(':'))
            {
                // Splits on '~' as the M2 form does; empty pieces are passed to Modules.Add too.
                string[] M3ModuleFSes = InputFeatureString.Substring(InputFeatureString.IndexOf(':') + 1).Split("~".ToCharArray());
                foreach (string item in M3ModuleFSes)
                {
                    this.Modules.Add(item);
                }

            }
        }

        setDependents();
    }
    /// <summary>
    /// Sets both to null, so anything reading UnitDetails or UnitOptions from an M3 string gets
    /// null.
    /// </summary>
    private void setDependents()
    {
        this.UnitDetails = null;
        this.UnitOptions = null;
    }

    public override short RequiredStringLength => StringLength;
    public override string MainframeFeatureString => $"{this.BareFeatureString}:{this.Modules.MainframeFeatureString}";

    public override string Gen { get => FeatureByName("Gen"); set => SetFeatureByName("Gen", value, 2); }
    public string UnitType { get => FeatureByName("UnitType"); set => SetFeatureByName("UnitType", value, 1); }
    public string Size { get => FeatureByName("Size"); set => SetFeatureByName("Size", value, 3); }
    public string Size1 { get => this.Size.Substring(0, 1); set => this.SetFeatureByName("Size", $"{value}{Size2}{Size3}", 3); }
    public string Size2 { get => this.Size.Substring(1, 1); set => this.SetFeatureByName("Size", $"{Size1}{value}{Size3}", 3); }
    public string Size3 { get => this.Size.Substring(2, 1); set => this.SetFeatureByName("Size", $"{Size1}{Size2}{value}", 3); }
    public string CrossSection { get => FeatureByName("CrossSection"); set => SetFeatureByName("CrossSection", value, 7); }
    public override string Voltage { get => FeatureByName("Voltage"); set => SetFeatureByName("Voltage", value, 1); }
    public string UnitAssembly { get => FeatureByName("UnitAssembly"); set => SetFeatureByName("UnitAssembly", value, 1); }
    public string Wiring { get => FeatureByName("Wiring"); set => SetFeatureByName("Wiring", value, 1); }
    public string Accessories { get => FeatureByName("Accessories"); set => SetFeatureByName("Accessories", value, 1); }
    public string CorrosionProtection { get => FeatureByName("CorrosionProtection"); set => SetFeatureByName("CorrosionProtection", value, 1); }
    public string BaseRail { get => FeatureByName("BaseRail"); set => SetFeatureByName("BaseRail", value, 1); }
    public string Specials { get => FeatureByName("Specials"); set => SetFeatureByName("Specials", value, 1); }
    /// <summary>
    /// Size is first set from offsets 2–4, overlapping UnitType, and then Size1–Size3 overwrite its
    /// positions from offsets 3, 4 and 5, so Size ends as characters 3–5: for 'AB1XYZ…' it goes
    /// '1XY', 'XXY', 'XYY', 'XYZ'. CrossSection takes seven characters at 6–12, and the
    /// one-character fields follow at 13–19.
    /// </summary>
    internal override void SetFS(string _FSM3)
    {
        this.Gen = _FSM3.Substring(0, 2);
        this.UnitType = _FSM3.Substring(2, 1);
        this.Size = _FSM3.Substring(2, 3);
        this.Size1 = _FSM3.Substring(3, 1);
        this.Size2 = _FSM3.Substring(4, 1);
        this.Size3 = _FSM3.Substring(5, 1);
        this.CrossSection = _FSM3.Substring(6, 7);
        this.Voltage = _FSM3.Substring(13, 1);
        this.UnitAssembly = _FSM3.Substring(14, 1);
        this.Wiring = _FSM3.Substring(15, 1);
        this.Accessories = _FSM3.Substring(16, 1);
        this.CorrosionProtection = _FSM3.Substring(17, 1);
        this.BaseRail = _FSM3.Substring(18, 1);
        this.Specials = _FSM3.Substring(19, 1);
    }


    /// <summary>
    /// Starts as an empty list, so it isn't null before parsing, unlike M2; MakeNewFS replaces it
    /// when input is non-empty.
    /// </summary>
    public FeatureStringM3ModuleList Modules { get; set; } = new FeatureStringM3ModuleList();
}
