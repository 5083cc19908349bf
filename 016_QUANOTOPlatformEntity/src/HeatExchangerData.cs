/*
 * Holds a heat exchanger model name and whichever of seven definition kinds are set for it; each
 * Has flag tests one of them for null.
 */
namespace QUANOTO.Platform.Entity
{
    internal sealed class HeatExchangerData
    {
        internal readonly string Model;

        internal HeatExchangerFinTubeCoil FinTube;
        internal HeatExchangerMicrochannelDefinition Microchannel;
        internal HeatExchangerBrazedPlateE4CurveFit BrazedPlateE4CurveFit;
        internal HeatExchangerBrazedPlateDefinition BrazedPlate;
        internal HeatExchangerCoaxial Coaxial;
        internal HeatExchangerFloodedBarrel FloodedBarrel;
        internal HeatExchangerChillerBarrel ChillerBarrel;

        internal bool HasFinTube => FinTube != null;
        internal bool HasMicrochannel => Microchannel != null;
        internal bool HasBrazedPlateE4CurveFit => BrazedPlateE4CurveFit != null;
        internal bool HasBrazedPlate => BrazedPlate != null;
        internal bool HasCoaxial => Coaxial != null;
        internal bool HasFloodedBarrel => FloodedBarrel != null;
        internal bool HasChillerBarrel => ChillerBarrel != null;
        /// <summary>
        /// True when at least one of the seven definitions is set.
        /// </summary>
        internal bool HasData =>
            HasFinTube ||
            HasMicrochannel ||
            HasBrazedPlateE4CurveFit ||
            HasBrazedPlate ||
            HasCoaxial ||
            HasFloodedBarrel ||
            HasChillerBarrel;

        /// <summary>
        /// The model name passed through ExceptionHelper.EscapeEngineeringTerm for use in error
        /// text; recomputed on every read.
        /// </summary>
        internal string ErrorModel => ExceptionHelper.EscapeEngineeringTerm(Model);

        internal HeatExchangerData(string model)
        {
            Model = model;
        }
    }
}
