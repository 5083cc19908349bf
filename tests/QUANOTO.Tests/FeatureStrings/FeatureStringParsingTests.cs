/*
 * Checks that FeatureString.CreateInstance picks a family class from the shape of a code, and that
 * each family gives the code back intact through FullFeatureString while its BareFeatureString
 * holds exactly RequiredStringLength characters. Named position properties and the name lookups
 * FeatureByName and SetFeatureByName read and write the same characters of that code. Unknown or
 * empty codes yield null. Codes of the wrong length leave the categories empty, while bad writes
 * and unknown names throw. The code constants are internal so the options tests can reach them
 * through a static import.
 */
using QUANOTO.FeatureStrings;
using Xunit;

namespace QUANOTO.Tests.FeatureStrings;

/// <summary>Jobs 1 and 2: parsing codes into named positions, composing them back, and telling the family.</summary>
public class FeatureStringParsingTests
{
    /// <summary>
    /// Rooftop2 and Rooftop differ only in a few group widths, for example 0000D against 0000 after
    /// the colon, and that alone makes CreateInstance choose different classes.
    /// </summary>
    internal const string Rooftop2 = "RNA-016-C-0-3-BAA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    internal const string Rooftop = "RNA-016-C-0-3-BAA05-00000:01-0000-E00-0000-0000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
    internal const string Fs45Rn = "RN-015-3-0-BA02-000:0000-000-DSG-000-0000000-00-00000000B";
    internal const string Chiller = "LFA-015-C-A-3-DAA0E-0000:0J-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B";

    [Theory]
    [InlineData(Rooftop2, typeof(Rooftop2UnitFeatureString))]
    [InlineData(Rooftop, typeof(RooftopUnitFeatureString))]
    [InlineData(Fs45Rn, typeof(FeatureString45))]
    [InlineData("H3-BRB-3-0-441D-000:E11C-000-000-0A0-00A00B0-00-000000D00", typeof(FeatureString45))]
    [InlineData("CFA-002-A-A-3-JA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B", typeof(CondensingUnitFeatureString))]
    [InlineData("WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000", typeof(WSHPFeatureString))]
    [InlineData(Chiller, typeof(ChillerUnitFeatureString))]
    [InlineData("CB-A-012-3-AB:0000000", typeof(FeatureString16))]
    [InlineData("HD-O-420-3-D-U:3S6THA2X4O", typeof(FeatureString19))]
    public void CreateInstance_PicksFamily_AndFullFeatureStringRoundTrips(string code, System.Type expected)
    {
        var fs = FeatureString.CreateInstance(code);

        Assert.IsType(expected, fs);
        // FullFeatureString keeps the separators exactly as given, while the bare form counts only
        // the characters the family parses.
        Assert.Equal(code, fs.FullFeatureString);
        Assert.Equal(fs.RequiredStringLength, fs.BareFeatureString.Length);
    }

    [Fact]
    public void CreateInstance_ModularAndUnknownCodes()
    {
        // This code has thirteen characters before the colon and comes back as FeatureStringM2,
        // whose first module takes the first three characters after the colon as F1.
        var m2 = FeatureString.CreateInstance("AB1234567890X:BBA003A00000000000000");
        Assert.IsType<FeatureStringM2>(m2);
        Assert.Equal("BBA", ((FeatureStringM2)m2).Modules[0].F1);
        Assert.Null(FeatureString.CreateInstance("NOT A CODE"));
        Assert.Null(FeatureString.CreateInstance(""));
    }

    [Fact]
    public void Rooftop2_NamedPositions_ReadAndWriteTheCode()
    {
        var fs = (Rooftop2UnitFeatureString)FeatureString.CreateInstance(Rooftop2);

        Assert.Equal(("RN", "A", "016", "C", "3"), (fs.Gen, fs.MajorRev, fs.Size, fs.Series, fs.Voltage));
        Assert.Equal("D", fs.F3E);
        Assert.Equal("E", fs.F4A);
        Assert.Equal("DA0B", fs.F16A + fs.F16B + fs.F16C + fs.F16D);
        Assert.Equal("B", fs.F37);

        // The property write and the SetFeatureByName call edit the same code, and "f25" shows the
        // name lookup ignores case. The expected string is the original with just those two
        // characters replaced.
        fs.F3A = "C";
        fs.SetFeatureByName("f25", "N");
        Assert.Equal("C", fs.FeatureByName("F3A"));
        Assert.Equal(Rooftop2.Replace(":01-0000D", ":01-C000D").Replace("-C00000-000000B", "-N00000-000000B"), fs.FullFeatureString);
    }

    [Fact]
    public void Fs45_SplitsSizeByGeneration_AndMapsNames()
    {
        // For an H3 code the size group splits into Size, Orientation and Revision, and the name
        // Size2 reads the same character as Orientation.
        var h3 = (FeatureString45)FeatureString.CreateInstance("H3-BRB-3-0-441D-000:E11C-000-000-0A0-00A00B0-00-000000D00");
        Assert.Equal(("B", "R", "B"), (h3.Size, h3.Orientation, h3.Revision));
        Assert.Equal("R", h3.FeatureByName("Size2"));

        // For this SB code InterProtection returns a dot, which cannot come from the code itself,
        // since only A-Z and 0-9 survive parsing.
        var sb = new FeatureString45("SB-007-3-0-L70A-000:0000-000-E42-0A0-000000Z-J0-00E00B0VB");
        Assert.Equal(".", sb.InterProtection);
        Assert.Equal("0", sb.Configuration);

        // For RN, F5A, F5B and F5C in order read DSG, the same group that UnitDetails uses for
        // supply fans.
        var rn = new FeatureString45(Fs45Rn);
        Assert.Equal("0", rn.FeatureByName("IntProtection"));
        Assert.Equal("DSG", rn.F5A + rn.F5B + rn.F5C);
    }

    [Fact]
    public void WrongLengthOrInvalidCharacters_AreHandledAsTheCodeDoes()
    {
        // A code of the wrong length is ignored; the categories stay empty.
        var shortFs = new FeatureString19("HDO4203DU3S6THA2X4");
        Assert.Equal("", shortFs.Gen);
        // Characters outside A-Z and 0-9 are dropped before the length is checked.
        Assert.Equal("HDO4203DU3S6THA2X4O", new FeatureString19("hd HDO4203DU3S6THA2X4O #").BareFeatureString);
        // A position set with the wrong width or an invalid character throws.
        var fs = new Rooftop2UnitFeatureString(Rooftop2);
        Assert.Throws<System.ArgumentException>(() => fs.F3A = "AB");
        Assert.Throws<System.ArgumentException>(() => fs.F3A = "a");
        // An unknown name throws by default, and passing false returns an empty string instead.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => fs.FeatureByName("NOPE"));
        Assert.Equal("", fs.FeatureByName("NOPE", false));
    }

    [Fact]
    public void Wshp_ReadsRevisionsFromTheirPositions_AndPricesBySize()
    {
        var fs = new WSHPFeatureString("WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000");
        // The price key for a WSHP code is its size group, 024 here.
        Assert.Equal(("A", "0"), (fs.MajorRev, fs.MinorRev));
        Assert.Equal("024", fs.GetKeyForPriceBySize());
    }

    [Theory]
    [InlineData(Fs45Rn, FeatureStringType.Combined)]
    [InlineData(Rooftop2, FeatureStringType.OuEquipment)]
    [InlineData(Rooftop, FeatureStringType.OuPackaged)]
    [InlineData(Chiller, FeatureStringType.OuChiller)]
    [InlineData("WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000", FeatureStringType.OuWshp)]
    [InlineData("ab-cd", FeatureStringType.None)]
    [InlineData("1234567890123:AB-CD", FeatureStringType.ClimateModuleWithFeatures)]
    public void DetermineFeatureStringType_CountsValidCharacters(string code, FeatureStringType expected)
    {
        // The cases cover each family's code plus two inputs outside the families: lowercase
        // letters give None, and thirteen digits before a colon give ClimateModuleWithFeatures.
        Assert.Equal(expected, FeatureStringInfo.DetermineFeatureStringType(code));
    }
}
