/*
 * Scales compressor results to conditions other than the rating point: capacity rises linearly
 * with subcooling above its rated value, and mass flow is scaled by the ratio of actual suction
 * density to the density at rated superheat.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using System;

namespace QUANOTO.Platform.Performance
{
    internal static class CompressorPerformanceEngine
    {
        #region Adjustments and Corrections

        /// <summary>
        /// Adds 0.0025 of capacity per unit of subcooling above the rated value, and subtracts it
        /// below; for example, capacity 100, subcool 15 and rated 10 give 100 + 0.0025 × 5 × 100 =
        /// 101.25.
        /// </summary>
        internal static double SubcoolingAdjustment(double capacity, double subcool, double ratedSubcool)
        {
            return capacity + 0.0025 * (subcool - ratedSubcool) * capacity;
        }

        //Calculate the mass flow correction, based on the current suction density to the rating conditions
        //Supports legacy vs new performance config systems
        internal static double CalculateMassFlowCorrection(IFluidPoint suctionFluid, double ratedSuperheat)
        {
            FluidPoint fluidPoint;
            // The reference point keeps the actual saturation temperature but moves the
            // temperature to saturation plus rated superheat, so only the superheat differs.
            fluidPoint = new FluidPoint(suctionFluid.FluidName, Domain.FluidPointInputOption.TemperatureSaturationAndTemperature, suctionFluid.SaturationTemperature + ratedSuperheat, suctionFluid.SaturationTemperature);
            // A ratio above 1 means the suction gas is denser than at rating.
            return suctionFluid.Density / fluidPoint.Density;
        }

        internal static double CalculateMassFlowCorrection(Fluid.FluidPoint suctionFluid, double ratedSuperheat_F)
        {
            double ratedDensity = new Fluid.FluidPoint(suctionFluid.Type, Fluid.FluidStateInputs.TemperatureSaturationAndTemperature,
                suctionFluid.TemperatureSaturation_F + ratedSuperheat_F, suctionFluid.TemperatureSaturation_F).Density_lbmFT3;

            return suctionFluid.Density_lbmFT3 / ratedDensity;
        }
        #endregion
    }
}
