/*
 * Computes the air-side pressure drop across a louvered-fin microchannel coil from fixed coil
 * properties and the air state in the input. A power-law friction factor is built from the louver
 * Reynolds number and fin and tube dimension ratios. That factor is then scaled by the
 * fin-and-tube to free-flow area ratio and the velocity pressure. The result is returned in two
 * units together with the Reynolds number and louver pitch.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
    internal class MicrochannelCorrelations
    {
        internal readonly MicrochannelCoilProperties Properties;

        public MicrochannelCorrelations(MicrochannelCoilProperties properties)
        {
            Properties = properties;
        }

        // NOTE Pressure loss equations taken from the empirical correlation by Kim and Bullard.
        internal PressureDropAirSideOutput CalculatePressureDropLouveredFin_KimBullard(PressureDropAirSideInput input)
        {
            double VelFaceAirSideMinimumFreeFlow_ftSEC = input.VelocityMinimumFreeFlow_ftSEC;
            // Multiplies the free-flow velocity by 3600 (ft/s to ft/h); 10 ft/s gives 36000.
            double VelFaceAirSideMinimumFreeFlow_FPM = VelFaceAirSideMinimumFreeFlow_ftSEC / (1 / 3600.0);
            double DynVisc_lbmFTHOUR = input.Air.ViscosityDynamic_lbmFTHOUR;
            double Dens_lbmFT3 = input.Air.Density_lbmFT3;
            // Dividing lbm/(ft·h) by lbm/ft³ gives kinematic viscosity in ft²/h, which matches the
            // ft/h velocity above.
            double Viscosity_KinematicAir = DynVisc_lbmFTHOUR / Dens_lbmFT3;
            // Velocity in ft/h times louver pitch in ft over ft²/h makes this Reynolds number
            // dimensionless.
            double ReFinLouver = VelFaceAirSideMinimumFreeFlow_FPM * Properties.FinLouverPitch_ft / Viscosity_KinematicAir;
            double LouverAngle = this.Properties.FinLouverAngle_deg;
            double FinSpacing_in = this.Properties.FinSpacing_in;
            double FinLouverPitch_in = this.Properties.FinLouverPitch_in;
            double FinHeight_in = this.Properties.FinHeight_in;
            double TubeWidth_in = this.Properties.TubeWidth_in;
            double FinLouverHeight_in = this.Properties.FinLouverHeight_in;
            // Each geometry ratio divides inches by louver pitch in inches, so every ratio is
            // unitless; a 90° louver angle makes its factor exactly 1.
            double constant = Math.Pow(ReFinLouver, -0.781) * Math.Pow(LouverAngle / 90, 0.444) * Math.Pow(FinSpacing_in / FinLouverPitch_in, -1.682) * Math.Pow(FinHeight_in / FinLouverPitch_in, -1.220) * Math.Pow(TubeWidth_in / FinLouverPitch_in, 0.818) * Math.Pow(FinLouverHeight_in / FinLouverPitch_in, 1.970);
            double VelFaceAirSideMinimumFreeFlow_FPS = VelFaceAirSideMinimumFreeFlow_ftSEC;
            double velocityMassMinimumFreeFlow = VelFaceAirSideMinimumFreeFlow_FPS * Dens_lbmFT3;
            // The ratio of total fin-and-tube surface to minimum free-flow area multiplies the
            // friction factor.
            double accelCoefficientChendRhoAv = Properties.SurfaceAreaFinsTubes_ft2 / Properties.MinimumFreeFlowArea_ft2;
            double velocityPressureMinimumFreeFlow = Math.Pow(velocityMassMinimumFreeFlow, 2) / (2.0 * Dens_lbmFT3);
            // Dividing by 32.174 lbm·ft/(lbf·s²) turns G²/(2ρ) into lbf/ft². Example: 10 ft/s at
            // 0.075 lbm/ft³ gives G = 0.75, then 0.5625 / 0.15 = 3.75, then ≈0.1166 lbf/ft².
            velocityPressureMinimumFreeFlow /= 32.174;
            double pressureDrop_HG = constant * accelCoefficientChendRhoAv * velocityPressureMinimumFreeFlow;
            // Dividing by 144 converts lbf/ft² to lbf/in². In the example above, 0.1166 becomes
            // ≈0.00081 before the friction and area factors are applied.
            pressureDrop_HG /= 144.0;
            double pressureDrop_PA = pressureDrop_HG * 27.679905821449132;
            // Both unit values are stored, along with the Reynolds number and louver pitch used,
            // and tagged with the KimBullard2011 correlation.
            PressureDropAirSideOutput output = new PressureDropAirSideMicrochannelOutput(PressureDropCorrelationAirSideMicrochannel.KimBullard2011, pressureDrop_HG, pressureDrop_PA, ReFinLouver, Properties.FinLouverPitch_ft);
            return output;
        }
    }
}
