using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// This class represent a specific piping package that could be used on condensers and cooling towers.  This object will compute the total pressure drop based on the set configuration and will produce a fluid entering and a fluid leaving point that are tuned to accommodate for piping components.
    /// </summary>
    internal class PipingPackage
        : ComponentOneFluidStream
    {
        internal double PressureDropExternal_ft;

        internal PumpScopeEnum PipingScope;

        internal double ConnectionSize_in;

        internal List<PipingLoop> PipingLoops = new List<PipingLoop>();

        /// <summary>
        /// With more than one loop, each one starts from the package's entering stream and the last
        /// loop overwrites the leaving stream and pressure drops, so only the last loop's figures
        /// remain.
        /// </summary>
        internal override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            foreach (PipingLoop loop in PipingLoops)
            {
                loop.FluidStreamEntering = FluidStreamEntering.CopyOf();
                loop.CalculatePerformance(operatingMode);
                FluidStreamLeaving = loop.FluidStreamLeaving.CopyOf();
                // The external head in feet converts to psi at about 0.4335 psi per foot, so 10 ft
                // adds about 4.34 psi to the absolute pressure change across the loop.
                PressureDrop_psi = Math.Abs(loop.FluidStreamEntering.Pressure - loop.FluidStreamLeaving.Pressure) + PressureDropExternal_ft * 0.4335274865964758;
                // Converts back to feet at about 2.3067 ft per psi, the inverse of the factor
                // above.
                PressureDrop_ft = PressureDrop_psi * 2.3066588184540944;
            }
        }

        internal PipingPackageOutput ConvertToOutput()
        {
            PipingPackageOutput output = new PipingPackageOutput()
            {
                PressureDrop_psi = PressureDrop_psi,
                PressureDrop_ft = PressureDrop_ft,
                ConnectionSize_in = ConnectionSize_in,
            };
            // A package with no loops reports only the pressure drops and connection size, with no
            // fluid states or components.
            if (PipingLoops.Count > 0)
            {
                // Fluid states and components come from the first loop only, while the pressure
                // drops come from the last one calculated.
                PipingLoop loop = PipingLoops.First();
                output.FluidEntering = loop.FluidStreamEntering.ConvertToOutput();
                output.FluidLeaving = loop.FluidStreamLeaving.ConvertToOutput();
                output.Components_Parallel = loop.Components_Parallel.Select(c => c.ConvertToOutput()).ToList();
                output.Components_Series = loop.Components_Series.Select(c => c.ConvertToOutput()).ToList();
            }
            return output;
        }
    }
}
