/*
 * Checks three things for several feature-string families: that the unit-option flags follow their
 * condition expressions, that MeetsCondition reads the condition grammar, and that unit details
 * such as fan and VFD counts, motor size codes, horsepower and voltage come from the code's
 * positions. The Rooftop2 and Fs45Rn codes come from FeatureStringParsingTests through the static
 * import. The flag and detail objects are read again after properties are edited, and they reflect
 * those edits. So they work on the live feature string, not on a copy made when they were first
 * read.
 */
using QUANOTO.FeatureStrings;
using Xunit;
using static QUANOTO.Tests.FeatureStrings.FeatureStringParsingTests;

namespace QUANOTO.Tests.FeatureStrings;

/// <summary>Jobs 3 and 4: unit options from the condition table, and the derived unit details.</summary>
public class UnitOptionsAndDetailsTests
{
    [Fact]
    public void HasFlags_FollowTheConditionTable_ForTheFamily()
    {
        var fs = new Rooftop2UnitFeatureString(Rooftop2);
        // uo is taken once and reused after F4B and B1 change below, so its answers must track the
        // string.
        var uo = fs.UnitOptions;

        Assert.True(uo.Has_CompressorizedCooling);   // A1-ABCDEFGHJKLMN
        Assert.True(uo.Has_2StepCompressor);         // A1-BFJ
        Assert.True(uo.Has_AirCooledCond);           // A2-ABCDJ
        Assert.False(uo.Has_HeatPump);               // A2-JKLM
        Assert.False(uo.Has_Heat);                   // B1!0
        Assert.False(uo.Has_EnergyRecovery);         // Has_HeatWheel (rows for every type)

        // Setting the heat-wheel position and a gas heat code turns on the heat-wheel,
        // energy-recovery, heat and gas-heat flags together.
        fs.F4B = "A";
        fs.B1 = "C";
        Assert.True(uo.Has_HeatWheel);
        Assert.True(uo.Has_EnergyRecovery);
        Assert.True(uo.Has_Heat);
        Assert.True(uo.Has_GasHeat);
        // Has rejects this UnitOption with an empty second argument by throwing ArgumentException.
        Assert.Throws<System.ArgumentException>(() => uo.Has(UnitOption.Chiller, "", true));
    }

    [Fact]
    public void HasFlags_CombineSizeListsWithOtherTerms()
    {
        // RN all-digitals: "Size!006;007;008;010 AND A4-AFTZ" or "Size-006;007;008;010 AND A1-DEF".
        var fs = new FeatureString45(Fs45Rn);
        // The starting values meet neither clause. A4 "A" meets the first clause while the size is
        // outside the list. Size 007 moves the unit into the listed sizes, so the second clause
        // applies and needs A1 to be D, E or F.
        Assert.False(fs.UnitOptions.Has_AllDigitals);
        fs.A4 = "A";
        Assert.True(fs.UnitOptions.Has_AllDigitals);
        fs.Size = "007";
        Assert.False(fs.UnitOptions.Has_AllDigitals);
        fs.A1 = "D";
        Assert.True(fs.UnitOptions.Has_AllDigitals);
    }

    /// <summary>
    /// Each row is checked against the unedited Rooftop2 string. An empty condition holds. "-"
    /// means the position takes one of the listed letters and "!" negates the test. ";" separates
    /// sizes. F4AB reads two positions together in order, so "E0" holds and "0E" does not. Flag
    /// names and AND/NOT also match in lower case.
    /// </summary>
    [Theory]
    [InlineData("", true)]
    [InlineData("A1-B AND (A2-X OR !F3E-0)", true)]
    [InlineData("A1-B AND (A2-X OR F3E-0)", false)]
    [InlineData("Size-006;016", true)]
    [InlineData("Size!006;016", false)]
    [InlineData("F4AB-E0", true)]
    [InlineData("F4AB-0E", false)]
    [InlineData("SERIES-ABC OR A1-X", true)]
    [InlineData("has_CompressorizedCooling and not Has_Heat", true)]
    [InlineData("(F3A-0 AND F3B-0) OR (GEN-XX)", true)]
    [InlineData("GEN-XX", false)]
    public void MeetsCondition_ReadsTheConditionSyntax(string condition, bool expected)
    {
        Assert.Equal(expected, new Rooftop2UnitFeatureString(Rooftop2).MeetsCondition(condition));
    }

    [Fact]
    public void MeetsCondition_RejectsAnUnclosedGroup()
    {
        // A group opened with "(" and never closed is a format error, not a false result.
        Assert.Throws<System.FormatException>(() => new Rooftop2UnitFeatureString(Rooftop2).MeetsCondition("A1-B AND (A2-A"));
    }

    [Fact]
    public void UnitDetails_DeriveFanAndVfdCountsAndMotorCodes()
    {
        // F3A "C" gives four supply fans with no VFD until F3B is set.
        var rt2 = new Rooftop2UnitFeatureString(Rooftop2) { F3A = "C" };
        Assert.Equal(4, rt2.UnitDetails.SupplyFanQty);
        Assert.Equal(0, rt2.UnitDetails.SupplyVfdQuantity);
        // With four fans and two fans on each VFD, 4 / 2 gives the 2 VFDs asserted next.
        rt2.F3B = "B";                                // two fans per VFD
        Assert.Equal(2, rt2.UnitDetails.SupplyVfdQuantity);
        Assert.Equal("F3E", rt2.UnitDetails.SupplyFanMotorSizeCode);

        // The 45-character family keeps its supply fan data in the F5 positions, so the motor size
        // code is F5C, not F3E.
        var rn = new FeatureString45(Fs45Rn);          // F5A "D": one fan on one VFD
        Assert.Equal((1, 1), (rn.UnitDetails.SupplyFanQty, rn.UnitDetails.SupplyVfdQuantity));
        rn.F5A = "G";
        Assert.Equal((2, 2), (rn.UnitDetails.SupplyFanQty, rn.UnitDetails.SupplyVfdQuantity));
        Assert.Equal("F5C", rn.UnitDetails.SupplyFanMotorSizeCode);
        Assert.Equal(7.5, rn.UnitDetails.SupplyMotorHorsepower);   // F5C "G"

        // Voltage code 1 gives 230 V, single phase.
        var wshp = new WSHPFeatureString("WHA-024-C-0-1-1-000-00:00-0A-00-00-B0000-00000");   // voltage code 1
        Assert.Equal(("230", "1"), (wshp.UnitDetails.UnitVoltage, wshp.UnitDetails.UnitPhase));

        // In the older rooftop family F3A "K" puts four fans on a single VFD.
        var rt = new RooftopUnitFeatureString(Rooftop) { F3A = "K" };
        Assert.Equal((4, 1), (rt.UnitDetails.SupplyFanQty, rt.UnitDetails.SupplyVfdQuantity));
    }
}
