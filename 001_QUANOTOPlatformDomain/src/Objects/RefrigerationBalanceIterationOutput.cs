/*
 * Records one refrigeration balance iteration for a single system: saturation temperatures in °F,
 * compressor, evaporator and condenser figures, convergence values and flags, plus internal
 * heat-transfer and subcooler values. ToString turns a set of these into a one-line summary and
 * picks its layout by whether EvaporatorConvergence holds a value.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    public class RefrigerationBalanceIterationOutput
    {
        /// <summary>
        /// Only SystemID is set here; every other member keeps its default of zero, false or null
        /// until assigned.
        /// </summary>
        public RefrigerationBalanceIterationOutput(RefrigerationSystemID id)
        {
            SystemID = id;
        }

        public RefrigerationSystemID SystemID { get; set; }
        public int LoopID { get; set; }

        public double SCT_F { get; set; }
        public double SDT_F { get; set; }
        public double SET_F { get; set; }
        public double SST_F { get; set; }
        
        public double CompressorHeatOfRejection { get; set; }
        public double CompressorCapacity { get; set; }
        public double CompressorPower_W { get; set; }
        public double CompressorPower_btuHOUR { get; set; }
        public double CompressorInletMassFlow { get; set; }
        public double CompressorOutletMassFlow { get; set; }
        public double CompressorSuctionSuperheat { get; set; }
        
        public double EvaporatorCapacity { get; set; }
        public double EvaporatorInletQuality { get; set; }
        public double EvaporatorSuperheat { get; set; }
        public double EvaporatorMassFlow { get; set; }
        /// <summary>
        /// Nullable, unlike the fraction below, so that an absent result differs from zero;
        /// ToString relies on this to choose its layout.
        /// </summary>
        public double? EvaporatorConvergence { get; set; }
        public double EvaporatorConvergenceFraction { get; set; }
        
        public double CondenserCapacity { get; set; }
        public double CondenserSubcooling { get; set; }
        public double CondenserMassFlow { get; set; }
        public double? CondenserConvergence { get; set; }
        public double CondenserConvergenceFraction { get; set; }

        public bool IsConverged { get; set; }
        public bool IsCompressorEnvelopeValid { get; set; }

        internal bool IsMassFlowBalance = false;
        internal double InitialGuessSET_F = 0.0;
        internal double InitialGuessSCT_F = 0.0;
        internal double CompressorDischargeSH_F = 0.0;

        /// <summary>
        /// These nullable working values stay null until assigned; interpolating a null with a
        /// format such as f1 yields empty text.
        /// </summary>
        internal double? EvaporatorMassFlowPerTube_lbmHOUR = null;
        internal double? EvaporatorAverageFluidTwoPhaseHTC_btuHOURFT2R = null;
        internal double? EvaporatorAverageFluidLiquidHTC_btuHOURFT2R = null;
        internal double? EvaporatorAverageFluidVaporHTC_btuHOURFT2R = null;
        internal double? EvaporatorAverageAirSideHTC_btuHOURFT2R = null;
        internal double? CondenserMassFlowPerTube_lbmHOUR = null;
        internal double? CondenserAverageFluidTwoPhaseHTC_btuHOURFT2R = null;
        internal double? CondenserAverageFluidLiquidHTC_btuHOURFT2R = null;
        internal double? CondenserAverageFluidVaporHTC_btuHOURFT2R = null;
        internal double? CondenserAverageAirSideHTC_btuHOURFT2R = null;
        internal double? SubcoolerSaturationTemperature_F = null;
        internal double? SubcoolerMassFlow_lbmHOUR = null;
        internal double? SubcoolerCapacity_btuHOUR = null;
        internal double? SubcoolerSubcooling_dF = null;
        internal double TotalHeatOfRejection_btuHOUR;
        internal double IndoorCapacity_btuHOUR;


        /// <summary>
        /// Each part is formatted to one decimal place in the current culture, and the parts are
        /// joined with a comma and a space.
        /// </summary>
        public override string ToString()
        {
            // With a value here, convergence is shown in d°F and total subcooling is added, e.g.
            // EvaporatorConvergence 0.24 prints "Evap Converg.: 0.2 d°F"; otherwise the fractions
            // are scaled by 100, so CondenserConvergenceFraction 0.034 prints "Cond Converg.:
            // 3.4%" and no subcooler figure appears.
            if (EvaporatorConvergence != null)
                return string.Join(", ",
                    $"SCT: {SCT_F:f1} °F",
                    $"SET: {SET_F:f1} °F",
                    $"Cond SC: {CondenserSubcooling:f1} d°F",
                    $"Total SC: {SubcoolerSubcooling_dF:f1} d°F",
                    $"SH: {EvaporatorSuperheat:f1} d°F",
                    $"Cond Converg.: {CondenserConvergence:f1} d°F",
                    $"Evap Converg.: {EvaporatorConvergence:f1} d°F"
                );
            else
                return string.Join(", ",
                    $"SCT: {SCT_F:f1} °F",
                    $"SET: {SET_F:f1} °F",
                    $"SC: {CondenserSubcooling:f1} d°F",
                    $"SH: {EvaporatorSuperheat:f1} d°F",
                    $"Cond Converg.: {CondenserConvergenceFraction * 100:f1}%",
                    $"Evap Converg.: {EvaporatorConvergenceFraction * 100:f1}%"
                );
        }
    }
}
