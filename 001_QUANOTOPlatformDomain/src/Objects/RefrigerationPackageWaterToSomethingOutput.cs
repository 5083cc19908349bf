using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Base output of a refrigeration package whose indoor heat exchanger is water-side (a chiller):
    /// indoor capacities, the water streams through the indoor exchanger, refrigerant and compressor
    /// modulation. Subclasses add the outdoor side.
    /// </summary>
    internal class RefrigerationPackageWaterToSomethingOutput
    {
        public double CapacityTotalIndoorCoil_btuHR { get; set; }
        public double CapacitySensibleIndoorCoil_btuHR { get; set; }
        public double CapacityLatentIndoorCoil_btuHR { get; set; }
        public List<double> CapacitiesCircuitTotalIndoorCoil_btuHR { get; set; }
        public List<double> CapacitiesCircuitSensibleIndoorCoil_btuHR { get; set; }
        public List<double> CapacitiesCircuitLatentIndoorCoil_btuHR { get; set; }
        public FluidStreamOutput FluidStreamEnteringIndoorHeatExhanger { get; set; }
        public FluidStreamOutput FluidStreamLeavingIndoorHeatExhanger { get; set; }
        public FluidType Refrigerant { get; set; }
        public double WaterFlowFaceArea { get; set; }
        public double CompressorModulationFraction { get; set; }
        public double CompressorModulationValue { get; set; }
    }
}
