/*
 * Holds a public energy recovery module result. It contains the air streams entering and leaving
 * both sides, including the bypass, corrected-entering and defrost variants. It also holds the
 * recovery device output, both filter banks, a message and an AHRI 1060 certification flag.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  public class ModuleEnergyRecoveryOutput : ModuleOutput
  {
    internal AirStreamOutput BypassAirStreamSide1;
    internal AirStreamOutput BypassAirStreamSide2;
    internal EnergyRecoveryOutput EnergyRecovery;
    internal AirStreamOutput AirStream1Entering;
    internal AirStreamOutput AirStream1EnteringCorrected;
    internal AirStreamOutput AirStream1Leaving;
    internal AirStreamOutput AirStream2Leaving;
    internal AirStreamOutput AirStream2Entering;
    internal AirStreamOutput AirStream1LeavingDefrost;
    internal AirStreamOutput AirStream2LeavingDefrost;
    internal FilterBankOutput OutsideAirFilterBank;
    internal FilterBankOutput ExhaustAirFilterBank;
    internal AirStreamOutput AirStreamMixedAirDefrost;

    internal string EnergyRecoveryMessage;
    internal bool AHRI1060Certified;
  }
}
