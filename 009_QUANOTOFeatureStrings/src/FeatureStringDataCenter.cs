/*
 * Parses and holds a fixed 45-character data-center feature string as named fields of one or two
 * characters. Each constructor calls MakeNewFS, which sets the type and dictionary and accepts the
 * input only when its cleaned form is exactly 45 characters. Accepted input goes to SetFS, which
 * slices it by offset into properties that read and write through FeatureByName and
 * SetFeatureByName under the names in FSListConstructorBase. setDependents then points UnitDetails
 * and UnitOptions at this instance, whether or not the input was accepted.
 */
using QUANOTO.FeatureStrings;
using System.Collections.Generic;

namespace QUANOTO.FeatureStrings;

public class FeatureStringDataCenter : FeatureString
{
    /// <summary>
    /// Returns the static layout below; DetailedFeatureStringStructure builds its mask from this
    /// list, so its order must match the offsets used in SetFS.
    /// </summary>
    public override List<string> GetStringListConstructor()
    {
        return FSListConstructorBase;
    }

    public FeatureStringDataCenter()
    {
        MakeNewFS();
    }
    public FeatureStringDataCenter(string InputFeatureString)
    {
        MakeNewFS(InputFeatureString);
    }
    public FeatureStringDataCenter(string InputFeatureString, bool AllowWildCards)
    {
        MakeNewFS(InputFeatureString, AllowWildCards);
    }

    /// <summary>
    /// Shared by all three constructors; AllowWildCards defaults to false, so only the two-argument
    /// constructor can ask CleanFS to keep wildcards.
    /// </summary>
    private void MakeNewFS(string inputFeatureString = "", bool AllowWildCards = false)
    {
        this.FsType = FeatureStringType.DataCenter;
        SetDictionary();

        // The length test cleans without wildcards, but the stored value is cleaned with the
        // caller's flag; when the test fails, SetFS is skipped, no error is raised and the fields
        // stay as SetDictionary left them.
        if (FeatureString.CleanFS(inputFeatureString, false).Length == RequiredStringLength)
            this.SetFS(FeatureString.CleanFS(inputFeatureString, AllowWildCards));

        // Runs on every path, including rejected input.
        setDependents();
    }
    /// <summary>
    /// Registers this instance as the data-center string of UnitDetails and as the feature string
    /// of UnitOptions; neither is checked for null, so both must already exist when a constructor
    /// runs.
    /// </summary>
    private void setDependents()
    {
        this.UnitDetails._DataCenterFS = this;
        this.UnitOptions._fs = this;
    }

    /// <summary>
    /// Layout in order: 44 field names and 13 separators (twelve '-' and one ':' after B3). GEN is
    /// two characters wide and every other field one, so the fields total 45, matching
    /// StringLength; 'new' hides the base member of the same name.
    /// </summary>
    private static new List<string> FSListConstructorBase = new List<string>
    {
        "GEN",
        "SERIES",
        "-",
        "MJREV",
        "-",
        "SIZE",
        "-",
        "VOLTAGE",
        "-",
        "MNREV",
        "-",
        "A1",
        "A2",
        "A3",
        "A4",
        "-",
        "B1",
        "B2",
        "B3",
        ":",
        "F1A",
        "F1B",
        "F1C",
        "F1D",
        "-",
        "F2",
        "F3",
        "F4",
        "-",
        "F5A",
        "F5B",
        "F5C",
        "-",
        "F6A",
        "F6B",
        "F6C",
        "-",
        "F7",
        "F8",
        "F9",
        "F10",
        "F11",
        "F12",
        "F13",
        "-",
        "F14A",
        "F14B",
        "-",
        "F15",
        "F16",
        "F17",
        "F18",
        "F19",
        "F20",
        "F21",
        "F22",
        "F23",
    };

    /// <summary>
    /// Must equal the summed field widths in FSListConstructorBase, which is also the last offset
    /// SetFS reads (44) plus one.
    /// </summary>
    public const short StringLength = 45;

    public override short RequiredStringLength => StringLength;
    /// <summary>
    /// Gen is the only two-character field; for every property the width passed to SetFeatureByName
    /// matches the slice SetFS takes for it.
    /// </summary>
    public override string Gen { get => FeatureByName("GEN"); set => this.SetFeatureByName("GEN", value, 2); }
    public string Series { get => FeatureByName("SERIES"); set => this.SetFeatureByName("SERIES", value, 1); }
    public string MjRev { get => FeatureByName("MJREV"); set => this.SetFeatureByName("MJREV", value, 1); }
    public string Size { get => FeatureByName("SIZE"); set => this.SetFeatureByName("SIZE", value, 1); }
    public string MnRev { get => FeatureByName("MNREV"); set => this.SetFeatureByName("MNREV", value, 1); }
    public override string Voltage { get => FeatureByName("VOLTAGE"); set => this.SetFeatureByName("VOLTAGE", value, 1); }

    /// <summary>
    /// Turns each list entry longer than one character into 'X' ('XX' for GEN) and copies
    /// one-character separators as they are, giving
    /// 'XXX-X-X-X-X-XXXX-XXX:XXXX-XXX-XXX-XXX-XXXXXXX-XX-XXXXXXXXX': 45 X's plus 13 separators. A
    /// one-character field name would be copied instead of masked.
    /// </summary>
    public override string DetailedFeatureStringStructure()
    {
        string mask = "";

        foreach (var item in this.GetStringListConstructor())
        {
            mask += item.Length > 1 ? item == "GEN" ? "XX" : "X" : item;
        }

        return mask;
    }

    /// <summary>
    /// Slices by fixed offset without checking length: a string shorter than 45 makes Substring
    /// throw ArgumentOutOfRangeException, and anything past index 44 is ignored. Offsets follow the
    /// list order, e.g. SIZE at 4, VOLTAGE at 5, MNREV at 6.
    /// </summary>
    internal override void SetFS(string featureString)
    {
        this.Gen = featureString.Substring(0, 2);
        this.Series = featureString.Substring(2, 1);
        this.MjRev = featureString.Substring(3, 1);
        this.Size = featureString.Substring(4, 1);
        this.Voltage = featureString.Substring(5, 1);
        this.MnRev = featureString.Substring(6, 1);
        this.A1 = featureString.Substring(7, 1);
        this.A2 = featureString.Substring(8, 1);
        this.A3 = featureString.Substring(9, 1);
        this.A4 = featureString.Substring(10, 1);
        this.B1 = featureString.Substring(11, 1);
        this.B2 = featureString.Substring(12, 1);
        this.B3 = featureString.Substring(13, 1);
        this.F1A = featureString.Substring(14, 1);
        this.F1B = featureString.Substring(15, 1);
        this.F1C = featureString.Substring(16, 1);
        this.F1D = featureString.Substring(17, 1);
        this.F2 = featureString.Substring(18, 1);
        this.F3 = featureString.Substring(19, 1);
        this.F4 = featureString.Substring(20, 1);
        this.F5A = featureString.Substring(21, 1);
        this.F5B = featureString.Substring(22, 1);
        this.F5C = featureString.Substring(23, 1);
        this.F6A = featureString.Substring(24, 1);
        this.F6B = featureString.Substring(25, 1);
        this.F6C = featureString.Substring(26, 1);
        this.F7 = featureString.Substring(27, 1);
        this.F8 = featureString.Substring(28, 1);
        this.F9 = featureString.Substring(29, 1);
        this.F10 = featureString.Substring(30, 1);
        this.F11 = featureString.Substring(31, 1);
        this.F12 = featureString.Substring(32, 1);
        this.F13 = featureString.Substring(33, 1);
        this.F14A = featureString.Substring(34, 1);
        this.F14B = featureString.Substring(35, 1);
        this.F15 = featureString.Substring(36, 1);
        this.F16 = featureString.Substring(37, 1);
        this.F17 = featureString.Substring(38, 1);
        this.F18 = featureString.Substring(39, 1);
        this.F19 = featureString.Substring(40, 1);
        this.F20 = featureString.Substring(41, 1);
        this.F21 = featureString.Substring(42, 1);
        this.F22 = featureString.Substring(43, 1);
        this.F23 = featureString.Substring(44, 1);

    }

    /// <summary>
    /// A1–A4 and B1–B3 take offsets 7–13 in SetFS.
    /// </summary>
    public string A1 { get => FeatureByName("A1"); set => SetFeatureByName("A1", value, 1); }
    public string A2 { get => FeatureByName("A2"); set => SetFeatureByName("A2", value, 1); }
    public string A3 { get => FeatureByName("A3"); set => SetFeatureByName("A3", value, 1); }
    public string A4 { get => FeatureByName("A4"); set => SetFeatureByName("A4", value, 1); }
    public string B1 { get => FeatureByName("B1"); set => SetFeatureByName("B1", value, 1); }
    public string B2 { get => FeatureByName("B2"); set => SetFeatureByName("B2", value, 1); }
    public string B3 { get => FeatureByName("B3"); set => SetFeatureByName("B3", value, 1); }

    /// <summary>
    /// The F fields fill offsets 14–44; where a number carries letters (F1A–F1D, F5A–F5C, F6A–F6C,
    /// F14A–F14B), each letter is its own one-character field.
    /// </summary>
    public string F1A { get => FeatureByName("F1A"); set => SetFeatureByName("F1A", value, 1); }
    public string F1B { get => FeatureByName("F1B"); set => SetFeatureByName("F1B", value, 1); }
    public string F1C { get => FeatureByName("F1C"); set => SetFeatureByName("F1C", value, 1); }
    public string F1D { get => FeatureByName("F1D"); set => SetFeatureByName("F1D", value, 1); }
    public string F2 { get => FeatureByName("F2"); set => SetFeatureByName("F2", value, 1); }
    public string F3 { get => FeatureByName("F3"); set => SetFeatureByName("F3", value, 1); }
    public string F4 { get => FeatureByName("F4"); set => SetFeatureByName("F4", value, 1); }
    public string F5A { get => FeatureByName("F5A"); set => SetFeatureByName("F5A", value, 1); }
    public string F5B { get => FeatureByName("F5B"); set => SetFeatureByName("F5B", value, 1); }
    public string F5C { get => FeatureByName("F5C"); set => SetFeatureByName("F5C", value, 1); }
    public string F6A { get => FeatureByName("F6A"); set => SetFeatureByName("F6A", value, 1); }
    public string F6B { get => FeatureByName("F6B"); set => SetFeatureByName("F6B", value, 1); }
    public string F6C { get => FeatureByName("F6C"); set => SetFeatureByName("F6C", value, 1); }
    public string F7 { get => FeatureByName("F7"); set => SetFeatureByName("F7", value, 1); }
    public string F8 { get => FeatureByName("F8"); set => SetFeatureByName("F8", value, 1); }
    public string F9 { get => FeatureByName("F9"); set => SetFeatureByName("F9", value, 1); }
    public string F10 { get => FeatureByName("F10"); set => SetFeatureByName("F10", value, 1); }
    public string F11 { get => FeatureByName("F11"); set => SetFeatureByName("F11", value, 1); }
    public string F12 { get => FeatureByName("F12"); set => SetFeatureByName("F12", value, 1); }
    public string F13 { get => FeatureByName("F13"); set => SetFeatureByName("F13", value, 1); }
    public string F14A { get => FeatureByName("F14A"); set => SetFeatureByName("F14A", value, 1); }
    public string F14B { get => FeatureByName("F14B"); set => SetFeatureByName("F14B", value, 1); }
    public string F15 { get => FeatureByName("F15"); set => SetFeatureByName("F15", value, 1); }
    public string F16 { get => FeatureByName("F16"); set => SetFeatureByName("F16", value, 1); }
    public string F17 { get => FeatureByName("F17"); set => SetFeatureByName("F17", value, 1); }
    public string F18 { get => FeatureByName("F18"); set => SetFeatureByName("F18", value, 1); }
    public string F19 { get => FeatureByName("F19"); set => SetFeatureByName("F19", value, 1); }
    public string F20 { get => FeatureByName("F20"); set => SetFeatureByName("F20", value, 1); }
    public string F21 { get => FeatureByName("F21"); set => SetFeatureByName("F21", value, 1); }
    public string F22 { get => FeatureByName("F22"); set => SetFeatureByName("F22", value, 1); }
    public string F23 { get => FeatureByName("F23"); set => SetFeatureByName("F23", value, 1); }

    /// <summary>
    /// Altitude isn't in FSListConstructorBase and SetFS never assigns it, so it takes no part of
    /// the 45 characters; its setter uses the SetFeatureByName overload that takes a bool instead
    /// of a width.
    /// </summary>
    public string Altitude { get => FeatureByName("Altitude"); set => this.SetFeatureByName("Altitude", value, false); }
}
