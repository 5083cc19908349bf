using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Output structure for <see cref="CalculateParameters(RefrigerationPackageRootInput)"/> method.
    /// </summary>
    public class RefrigerationPackageAirToAirOutput : RefrigerationPackageAirToSomethingOutput
    {
        /// <summary>
        /// This is not initialized and stays null until it is assigned, unlike the lists inside
        /// each iteration.
        /// </summary>
        public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }
        #region Outdoor Coil
        /// <summary>
        /// The latent capacity of the outdoor coil in btu/h.
        /// </summary>
        public double CapacityLatentOutdoor_btuHR { get; set; }
        /// <summary>
        /// The sensible capacity of the outdoor coil in btu/h.
        /// </summary>
        public double CapacitySensibleOutdoor_btuHR { get; set; }
        /// <summary>
        /// The total capacity of the outdoor coil in btu/h. (TotalCoolingOutdoor, or systemcapacity)
        /// Can be higher than regular systemcapacity in high wetbulb, because of higher latent load.
        /// This makes sense because the compressors are rated in latent and sensible, not total, so the latent amount is regained as additional capacity.
        /// </summary>
        public double CapacityTotalOutdoor_btuHR { get; set; }
        /// <summary>
        /// The total capacity of the indoor coil in btu/h when not in defrost.
        /// </summary>
        public double CapacityTotalIndoorNoDefrost_btuHR { get; set; }

        /// <summary>
        /// The amount of air flowing across the condenser coil in ACFM at full speed. Condenser fans are variable speed, so  
        /// the actual air flow will be reduced based on the minimum turndown controls and ambient conditions.
        /// </summary>
        public double CondenserBankAirFlow_ACFM { get; set; }
        /// <summary>
        /// The fan energy index of the condenser bank.
        /// </summary>
        public List<string> CondenserFanFanEnergyIndices { get; set; }
        #endregion

        /// <summary>
        /// The state conditions of the indoor air entering the refrigerant system (i.e. direct expansion or hydronic heat exchanger) when not in defrost.
        /// </summary>
        public AirStreamOutput AirStreamEnteringIndoorHeatExhangerNoDefrost { get; set; }
        /// <summary>
        /// This flag is set by the code that fills the output, which is not shown here.
        /// </summary>
        public bool IsMassFlowBalance { get; set; }
    }
}
