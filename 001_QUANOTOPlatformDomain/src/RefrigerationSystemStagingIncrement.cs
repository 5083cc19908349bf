/*
 * Converts a signed system number into a system id and a staging direction.
 */
using System;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationSystemStagingIncrement
  {
    internal RefrigerationSystemId SystemId;
    internal TargetCompressor TargetCompressor;
    internal CompressorStagingDirection StagingDirection;

    /// <summary>
    /// Defaults to staging down and leaves TargetCompressor at its zero value.
    /// </summary>
    internal RefrigerationSystemStagingIncrement(RefrigerationSystemId id)
    {
      SystemId = id;
      StagingDirection = CompressorStagingDirection.StageDown;
    }

    /// <summary>
    /// int.Parse accepts the sign, so +3 gives system 3 staging up and -5 system 5 staging down;
    /// non-numeric text throws FormatException, 0 or beyond ±8 throws PlatformException.
    /// </summary>
    internal RefrigerationSystemStagingIncrement(string unparsedSystem)
    {
      var systemId = int.Parse(unparsedSystem);
      if (systemId > 8 || systemId < -8)
        throw new PlatformException($"Received greater than current max # of possible refrigerant systems ({systemId})");
      if (systemId == 0)
        throw new PlatformException("Received invalid refrigerant system (0)");
      SystemId = (RefrigerationSystemId)Math.Abs(systemId);

      StagingDirection = systemId > 0
        ? CompressorStagingDirection.StageUp
        : CompressorStagingDirection.StageDown;
    }
  }
}
