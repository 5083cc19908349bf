/*
 * Records an air split: the wanted primary and secondary mass flow fractions, and the incoming and
 * both leaving airflows in actual and standard cubic feet per minute.
 */
namespace QUANOTO.Platform.Domain;

internal class DivertingAirOutput
{
    internal double DesiredLeavingPrimaryMassFlowFraction;
    internal double DesiredLeavingSecondaryMassFlowFraction;

    internal double IncomingAirflow_ACFM;
    internal double IncomingAirflow_SCFM;
    internal double PrimaryLeavingAirflow_ACFM;
    internal double PrimaryLeavingAirflow_SCFM;
    internal double SecondaryLeavingAirflow_ACFM;
    internal double SecondaryLeavingAirflow_SCFM;
}
