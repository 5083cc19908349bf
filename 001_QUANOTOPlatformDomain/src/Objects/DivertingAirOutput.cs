/*
 * Plain data holder for a split air stream: one incoming and two leaving airflows, each given in
 * actual and standard terms, plus the desired mass flow fraction for each leaving path.
 */
namespace QUANOTO.Platform.Domain.Objects {

    public class DivertingAirOutput {
        #region Properties
        public double DesiredLeavingPrimaryMassFlowFraction { get; set; }
        public double DesiredLeavingSecondaryMassFlowFraction { get; set; }
        public double IncomingAirFlowActual { get; set; }
        public double IncomingAirFlowStandard { get; set; }
        public double PrimaryLeavingAirFlowActual { get; set; }
        public double PrimaryLeavingAirFlowStandard { get; set; }
        public double SecondaryLeavingAirFlowActual { get; set; }
        public double SecondaryLeavingAirFlowStandard { get; set; }
        #endregion Properties
    }
}
