using System.Numerics;

namespace QUANOTO.Platform.Domain
{
  /// <summary>
  /// Holds the working values for one operating mode and one MOP method. Both are fixed when the
  /// object is built.
  /// </summary>
  internal class NameplateCalculationDetails
  {
    internal readonly NameplateUnitOperationMode Mode;
    internal readonly MopCalculationMethod MopCalculationMethod;

    // The four amperage values that must be checked to determine FLA/MCA/MOP

    internal double Load1_A;
    internal double Load2_A;
    internal double Load3_A;
    internal double Load4_A;

    /// <summary>
    /// The multipliers default to 1.25 for the first load and 1.0 for the rest. For example, with
    /// Load1 = 20 A and Load2 = 5 A, Load1 contributes 25 A toward MCA.
    /// </summary>
    internal double Load1Multiplier = 1.25;    // MCA
    internal double Load2Multiplier = 1.0;     // FLA, MCA
    internal double Load3Multiplier = 1.0;     // FLA
    internal double Load4Multiplier = 1.0;     // FLA

    // These are the "final" values that will first be computed, potentially be adjusted due to
    // exceptional cases, and then assigned to the final FLA/MCA/MOP properties.

    internal double FLA_computed;
    internal double MCA_computed;
    internal double MOP_computed;

    // Intermediate computed values used to check potential MOP solutions
    internal double FLA_initial;
    internal double MCA_initial;
    internal double MOP_initial;

    // Initial pre-exception values
    internal double FLA;
    internal double MCA;
    internal double MOP;
    /// <summary>
    /// The three exception flags are nullable so that "not yet evaluated" can be told apart from
    /// false.
    /// </summary>
    internal bool ExactMopMatch;
    internal bool? Exception1;
    internal bool? Exception2;
    internal bool? Exception3;

    internal NameplateCalculationDetails(NameplateUnitOperationMode mode, MopCalculationMethod method)
    {
      Mode = mode;
      MopCalculationMethod = method;
    }

    public override string ToString()
    {
      return $"Mode: {Mode}, MCA: {MCA_computed:f2}, MOP: {MOP_computed:f2}, FLA: {FLA_computed:f2}";
    }
  }
}
