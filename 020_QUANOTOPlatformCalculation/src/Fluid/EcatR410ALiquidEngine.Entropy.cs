namespace QUANOTO.Platform.Calculation.Fluid
{
    internal partial class EcatR410ALiquidEngine
    {
        /// <summary>
        /// Liquid entropy at the liquid's own temperature, from the vapour entropy less the latent
        /// heat over the absolute temperature (°R): s_f = s_g - (h_g - h_f) / T.
        /// </summary>
        internal static double Liquid_Entropy(double TSAT, double Tactual)
        {
            return EcatR410AVaporEngine.VAPOR_Entropy(Tactual, Tactual)
                - (EcatR410AVaporEngine.VAPOR_Enthalpy(Tactual, Tactual) - Liquid_Enthalpy(Tactual, Tactual)) / (Tactual + 459.67);
        }

        /// <summary>
        /// R410A does not freeze in the range of these fits, as in the Ees R410A liquid engine.
        /// </summary>
        private static double CalculateFreezingTemperature(double Pressure, double Temperature)
        {
            return double.NaN;
        }
    }

    internal partial class EcatR410ASaturatedEngine
    {
        private static double LIQUID_Entropy(double TSAT, double Tactual) => EcatR410ALiquidEngine.Liquid_Entropy(TSAT, Tactual);
    }
}
