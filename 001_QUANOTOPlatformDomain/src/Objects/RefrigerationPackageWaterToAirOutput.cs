/*
 * Result containers for a water-to-air refrigeration package. Each iteration record gathers
 * per-component output lists, and the package output holds those iterations together with outdoor
 * capacities in btu/hr, water-side pressure drop and a minimum part-load flow rate.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    internal class RefrigerationPackageWaterToAirIterationOutput
    {
        /// <summary>
        /// All five lists start empty, so results can be appended to a new instance without null
        /// checks.
        /// </summary>
        public RefrigerationPackageWaterToAirIterationOutput()
        {
            CompressorOutput = new List<CompressorOutput>();
            CondenserBankOutput = new List<CondenserBankAirCooledBalanceIterationOutput>();
            IndoorHeatExchangerOutput = new List<HeatExchangerWaterToRefrigerantOutput>();
            OutdoorHeatExchangerOutput = new List<HeatExchangerAirToRefrigerantOutput>();
            RefrigerationBalancingOutput = new List<RefrigerationBalanceIterationOutput>();
        }
        public List<CompressorOutput> CompressorOutput { get; set; }
        public List<CondenserBankAirCooledBalanceIterationOutput> CondenserBankOutput { get; set; }
        public List<HeatExchangerWaterToRefrigerantOutput> IndoorHeatExchangerOutput { get; set; }
        public List<HeatExchangerAirToRefrigerantOutput> OutdoorHeatExchangerOutput { get; set; }
        /// <summary>
        /// Internal, unlike its sibling lists, so code outside the assembly cannot reach it.
        /// </summary>
        internal List<RefrigerationBalanceIterationOutput> RefrigerationBalancingOutput { get; set; }
    }

    internal class RefrigerationPackageWaterToAirOutput : RefrigerationPackageWaterToSomethingOutput
    {
        public List<RefrigerationPackageWaterToAirIterationOutput> RefrigerationPackageIterations { get; set; }
        
        public double CapacityLatentOutdoor_btuHR { get; set; }
        public double CapacitySensibleOutdoor_btuHR { get; set; }
        public double CapacityTotalOutdoor_btuHR { get; set; }
        /// <summary> psi </summary>
        public double PressureDropWaterSide_psi { get; set; }
        /// <summary>
        /// Set independently of the psi value; nothing in this class converts between the two.
        /// </summary>
        public double PressureDropWaterSide_ft { get; set; }
        public double ChillerFlowRateMinimumPartLoad { get; set; }
    }
}
