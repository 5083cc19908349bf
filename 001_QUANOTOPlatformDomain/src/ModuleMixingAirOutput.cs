/*
 * Holds a mixing air result: two entering streams, one leaving stream and a return-air-path flag.
 * The streams are declared new, so they shadow any same-named base members.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleMixingAirOutput : ModuleOutput
  {
    internal bool UseReturnAirPath;
    internal new AirStreamOutput AirStream1Entering;
    internal new AirStreamOutput AirStream2Entering;
    internal new AirStreamOutput AirStreamLeaving;
  }
}
