/*
 * Mutable record of seven water-side values behind IFluidInfo, which ColdWaterCoilSection creates
 * by default; values are stored as given, without conversion or range checks.
 */
using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Fluid information.
    /// </summary>
    public record FluidInfo : IFluidInfo
    {
        public double WaterFlow { get; set; }

        public double WaterOnTemperature { get; set; }

        public double WaterOffTemperature { get; set; }

        public double MaximumWaterPressureDrop { get; set; }

        public double WaterVelocity { get; set; }

        public double WaterPressureDrop { get; set; }

        public double Efficiency { get; set; }
    }
}
