/*
 * Builds one staging step from text tokens, turning each into a system increment with a direction
 * and, for tandem tokens, a lead or lag compressor.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Domain
{
  internal partial class RefrigerationStagingStep
  {
    internal int StageNumberOperating { get; set; }
    internal List<RefrigerationSystemStagingIncrement> RefrigerationSystemsToStage = [];

    internal RefrigerationStagingStep() { }

    // For initializing manual staging
    internal RefrigerationStagingStep(IEnumerable<string> systemsForThisStage)
    {
      // A token needs a sign and a digit 1 to 8, as in +3, or the same followed by a or b, as in
      // -2a; 3 without a sign, or +9, throws.
      foreach (var thisSystemForStaging in systemsForThisStage)
      {
        if (StageRegex().IsMatch(thisSystemForStaging))
        {
          RefrigerationSystemsToStage.Add(new RefrigerationSystemStagingIncrement(thisSystemForStaging));
        }
        else if (TandemRegex().IsMatch(thisSystemForStaging))
        {
          // The last letter is dropped before parsing, so -2a yields system 2 staging down with
          // the lead compressor, while b selects lag.
          RefrigerationSystemsToStage.Add(new RefrigerationSystemStagingIncrement(thisSystemForStaging[..^1])
          {
            TargetCompressor = thisSystemForStaging.Last().ToString() == "a" ? TargetCompressor.TandemLead : TargetCompressor.TandemLag
          });
        }
        else
        {
          throw new DatabaseInputValidationException("The system staging increment command '" + thisSystemForStaging + "' does not follow the expected format. Verify the CompressorStaging table contains valid unit staging syntax.");
        }
      }
    }

    [GeneratedRegex(@"^[+-][1-8]$")]
    private static partial Regex StageRegex();

    [GeneratedRegex(@"^[+-][1-8][ab]$")]
    private static partial Regex TandemRegex();
  }
}
