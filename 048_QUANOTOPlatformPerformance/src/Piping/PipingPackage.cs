/*
 * Runs each piping loop in PipingLoops from the package's entering fluid point. It records the
 * resulting leaving point and pressure drops, adding a fixed external head to the loop's own drop,
 * and keeps copies for a later pump calculation.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Piping
{
    internal class PipingPackage : ComponentOneFluidStream
    {

        public List<PipingLoop> PipingLoops { get; set; } = new List<PipingLoop> { };

        public double PressureDropExternal_ft { get; set; } = 0;

        public FluidStreamPoint LoopFluidPoint { get; set; }

        public double LoopPressureDrop_psi { get; set; } = 0;

        public double LoopPressureDrop_ft { get; set; } = 0;


        public PumpScopeEnum PipingScope { get; set; }

        public double ConnectionSize_in { get; set; } = 0;

        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Every loop starts from the same entering point, and each pass overwrites the leaving
            // point and the drops. After the loop, they therefore hold the last loop's values;
            // with no loops, they keep their earlier values.
            foreach (var pipingLoop in PipingLoops)
            {
                pipingLoop.FluidStreamEntering = FluidStreamEntering.CopyOf();
                pipingLoop.CalculatePerformance(operatingMode);
                this.FluidStreamLeaving = pipingLoop.FluidStreamLeaving.CopyOf();

                // The loop drop is the absolute pressure difference, and the external head in feet
                // is turned into psi before it is added. For example, a 3 psi loop drop plus 10 ft
                // external gives about 7.34 psi, or about 16.9 ft.
                PressureDropFluidSide_psi = Math.Abs(pipingLoop.FluidStreamEntering.Pressure - pipingLoop.FluidStreamLeaving.Pressure) + (PressureDropExternal_ft * 0.4335274865964758);
                //Convert to ft.
                PressureDropFluidSide_ft = this.PressureDropFluidSide_psi * 2.3066588184540944;

                //Save results for use later when we calc customer pump
                LoopPressureDrop_ft = PressureDropFluidSide_ft;
                LoopPressureDrop_psi = PressureDropFluidSide_psi;
            }
        }

        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            throw new NotSupportedException();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            throw new NotSupportedException();
        }
    }
}
