/*
 * List of manual staging steps plus minimum and maximum stage numbers.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationStagingManual : List<RefrigerationStagingStep>
  {
    internal int StageNumberMaximum { get; set; }

    internal int StageNumberMinimum { get; set; }
  }
}
