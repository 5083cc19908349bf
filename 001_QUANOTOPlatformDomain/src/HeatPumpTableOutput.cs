/*
 * Holds one row of heat pump table results at an outside-air condition: system quantity,
 * capacities, COP, the air states, and failure and interpolation status. It is serialized with
 * System.Text.Json, where the fields marked JsonInclude are written and Exception, HasException
 * and HasFailure are skipped. GetDifferences compares this row with another, field by field,
 * within an absolute tolerance of 0.01. It returns readable messages for the fields that differ
 * and for any mismatch in the Interpolated or Failed flags.
 */
using QUANOTO.Platform.Domain.Objects;
using System.Text.Json.Serialization;

namespace QUANOTO.Platform.Domain
{
  internal class HeatPumpTableOutput
  {
    [JsonInclude]
    internal int SystemQuantity;
    [JsonInclude]
    internal double? HeatPumpTotal_btuHOUR;
    [JsonInclude]
    internal double? HeatPumpTotalNoDefrost_btuHOUR;
    [JsonInclude]
    internal double? TotalEnergyRecovery_btuHOUR;
    [JsonInclude]
    internal double? CoefficientOfPerformance;
    [JsonInclude]
    internal double? LeavingAirDryBulb_F;
    [JsonInclude]
    internal double? LeavingAirWetBulb_F;
    [JsonInclude]
    internal double MixedAirDryBulb_F;
    [JsonInclude]
    internal double MixedAirWetBulb_F;
    [JsonInclude]
    internal double OutsideAirDryBulb_F;
    [JsonInclude]
    internal double OutsideAirWetBulb_F;

    /// <summary>
    /// This is not serialized, so a row read back from JSON has a null Exception and HasException
    /// is false.
    /// </summary>
    [JsonIgnore]
    internal Exception Exception;
    [JsonIgnore]
    internal bool HasException => Exception != null;
    [JsonInclude]
    internal bool Failed;
    [JsonInclude]
    internal bool Interpolated;
    [JsonInclude]
    internal HeatPumpTableFailureReason FailureReason;
    /// <summary>
    /// This is true for any reason other than NoFailure. It is worked out apart from Failed, which
    /// is stored and compared on its own.
    /// </summary>
    [JsonIgnore]
    internal bool HasFailure => FailureReason != HeatPumpTableFailureReason.NoFailure;

    /// <summary>
    /// This overload is for non-nullable values. It returns null when the values are within
    /// tolerance, and otherwise a message with both values and a minus b to four decimals. For
    /// example, 70.00 against 70.02 differs by 0.02, which is more than 0.01, so the message ends
    /// with (difference: -0.0200).
    /// </summary>
    private static string? GetDifferenceString(string name, double a, double b, double tolerance = 0.01)
    {
      if (!Mathematics.IsClose(a, b, absoluteTolerance: tolerance)) return $"'{name}': {a:f4}, {b:f4} (difference: {a - b:f4})";
      return null;
    }
    /// <summary>
    /// This overload is for nullable values. Two nulls count as equal and a single null is always
    /// reported. Two values go through the same tolerance check as the other overload.
    /// </summary>
    private static string? GetDifferenceString(string name, double? a, double? b, double tolerance = 0.01)
    {
      if (a == null && b == null) return null;
      if (a == null) return $"'{name}': null, {b:f4}";
      if (b == null) return $"'{name}': {a:f4}, null";
      if (!Mathematics.IsClose(a.Value, b.Value, absoluteTolerance: tolerance)) return $"'{name}': {a:f4}, {b:f4} (difference: {a - b:f4})";
      return null;
    }
    internal List<string> GetDifferences(HeatPumpTableOutput other) 
    {
      // The outside and mixed air temperatures are non-nullable and resolve to the first overload.
      // The leaving temperatures, capacities and COP are nullable and use the second.
      List<string?> differences =
      [
        GetDifferenceString(nameof(OutsideAirDryBulb_F), OutsideAirDryBulb_F, other.OutsideAirDryBulb_F),
        GetDifferenceString(nameof(OutsideAirWetBulb_F), OutsideAirWetBulb_F, other.OutsideAirWetBulb_F),
        GetDifferenceString(nameof(MixedAirDryBulb_F), MixedAirDryBulb_F, other.MixedAirDryBulb_F),
        GetDifferenceString(nameof(MixedAirWetBulb_F), MixedAirWetBulb_F, other.MixedAirWetBulb_F),
        GetDifferenceString(nameof(LeavingAirDryBulb_F), LeavingAirDryBulb_F, other.LeavingAirDryBulb_F),
        GetDifferenceString(nameof(LeavingAirWetBulb_F), LeavingAirWetBulb_F, other.LeavingAirWetBulb_F),
        GetDifferenceString(nameof(HeatPumpTotal_btuHOUR), HeatPumpTotal_btuHOUR, other.HeatPumpTotal_btuHOUR),
        GetDifferenceString(nameof(HeatPumpTotalNoDefrost_btuHOUR), HeatPumpTotalNoDefrost_btuHOUR, other.HeatPumpTotalNoDefrost_btuHOUR),
        GetDifferenceString(nameof(TotalEnergyRecovery_btuHOUR), TotalEnergyRecovery_btuHOUR, other.TotalEnergyRecovery_btuHOUR),
        GetDifferenceString(nameof(CoefficientOfPerformance), CoefficientOfPerformance, other.CoefficientOfPerformance),
      ];
      // list is the same object as differences, so the flag messages are appended after the field
      // entries, which still hold nulls for matching fields.
      var list = differences;
      if (Interpolated != other.Interpolated) list.Add($"'{nameof(Interpolated)}' flag: {Interpolated} v. {other.Interpolated}");
      if (Failed != other.Failed) list.Add($"'{nameof(Failed)}' flag: {Failed} v. {other.Failed}");
      // Nulls from matching fields are dropped here, so two equal rows give an empty list.
      return list.Where(d => d != null).ToList();
    }

    public override string ToString() => $"{OutsideAirDryBulb_F:f1}/{OutsideAirWetBulb_F:f1} °F DB/WB, Failed: {Failed}, Interpolated: {Interpolated}";
  }
}
