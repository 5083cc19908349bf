/*
 * Models a piping loop as a chain of series components followed by identical parallel branches,
 * and turns the entering fluid stream into a leaving one. The series chain is solved first, and
 * its leaving state feeds the parallel chain. Before the parallel chain runs, the flow is split
 * evenly across the branches, and only one branch is computed. Validation is passed to every
 * component, series first and then parallel.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Services;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal class PipingLoop
        : ComponentOneFluidStream
    {
        internal List<PipingComponent> Components_Parallel = new List<PipingComponent>();

        internal List<PipingComponent> Components_Series = new List<PipingComponent>();

        /// <summary>
        /// This is the number of identical parallel branches, and the volumetric flow entering the
        /// parallel chain is divided by it.
        /// </summary>
        internal int ParallelLoopQuanity;

        internal override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            FluidStreamPoint entering = FluidStreamEntering.CopyOf();
            // This returns null when there are no series components, and then the original
            // entering stream goes straight to the parallel step.
            FluidStreamPoint leaving = CalculateFluidComponents(Components_Series, entering, operatingMode);
            if (leaving != null)
            {
                entering = leaving.CopyOf();
            }
            if (Components_Parallel != null && Components_Parallel.Count > 0)
            {
                // Each branch gets an equal share of the flow, so 300 gpm over 3 branches gives
                // 100 gpm, and the leaving stream then carries that per-branch flow.
                entering.UpdateFlowRates(FluidStreamFlowInputOption.VolumetricFlowRate, entering.VolumetricFlowRateGallonsPerMinute / ParallelLoopQuanity);
                leaving = CalculateFluidComponents(Components_Parallel, entering, operatingMode);
            }
            // When both lists are empty, the entering stream passes through unchanged.
            FluidStreamLeaving = (leaving ?? entering).CopyOf();
        }

        /// <summary>
        /// Chains the components so that each one's entering stream is a copy of the previous one's
        /// leaving stream, and runs CalculatePerformance on each in list order. It returns a copy
        /// of the last leaving stream, or null for a null or empty list.
        /// </summary>
        private static FluidStreamPoint CalculateFluidComponents(List<PipingComponent> components, FluidStreamPoint entering, UnitOperationMode operatingMode)
        {
            if (components == null || components.Count == 0)
            {
                return null;
            }
            PipingComponent previous = null;
            // Only the first component is fed from the caller's stream, and each later one is fed
            // inside the loop from its predecessor.
            components.First().FluidStreamEntering = entering.CopyOf();
            components.ForEach(component =>
            {
                if (previous != null)
                {
                    component.FluidStreamEntering = previous.FluidStreamLeaving.CopyOf();
                }
                component.CalculatePerformance(operatingMode);
                previous = component;
            });
            return components.Last().FluidStreamLeaving.CopyOf();
        }

        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            List<ValidationResult> output = new List<ValidationResult>();
            Components_Series.ForEach(c => output.AddRange(c.RunPostComponentPerformanceValidation(fs, dao)));
            Components_Parallel.ForEach(c => output.AddRange(c.RunPostComponentPerformanceValidation(fs, dao)));
            return output;
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            List<ValidationResult> output = new List<ValidationResult>();
            Components_Series.ForEach(c => output.AddRange(c.RunPrePerformanceValidation(fs, dao)));
            Components_Parallel.ForEach(c => output.AddRange(c.RunPrePerformanceValidation(fs, dao)));
            return output;
        }
    }
}
