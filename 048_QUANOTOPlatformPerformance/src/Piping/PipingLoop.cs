using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Piping
{
    /// <summary>
    /// A loop runs its series parts first, then its parallel parts on the flow of one branch.
    /// </summary>
    internal class PipingLoop : ComponentOneFluidStream
    {

        /// <summary>
        /// Used as a divisor for the parallel flow, so it must be non-zero whenever parallel parts
        /// are present.
        /// </summary>
        public int ParallelLoopQuanity { get; internal set; }

        public List<IComponentOneFluidStream> FluidComponents_Parallel { get; internal set; } = new List<IComponentOneFluidStream> { };

        public List<IComponentOneFluidStream> FluidComponents_Series { get; internal set; } = new List<IComponentOneFluidStream> { };





        public PipingLoop()
        {
        }


        public override void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // The copy keeps the loop's entering point unchanged while the parts are run.
            FluidStreamPoint results = FluidStreamEntering.CopyOf();
            FluidStreamPoint seriesResults = CalculateFluidComponents(FluidComponents_Series, results, operatingMode);
            if (seriesResults != null)
            {
                results = seriesResults.CopyOf();
            }

            // Parallel branches are taken as identical, so only one branch is worked out; 90 gpm
            // over 3 branches gives 30 gpm through each part.
            if (FluidComponents_Parallel != null && FluidComponents_Parallel.Any())
            {
                results.UpdateFlowRates(FluidStreamFlowInputOption.GallonsPerMinute, results.VolumetricFlowRateGallonsPerMinute / ParallelLoopQuanity);
                seriesResults = CalculateFluidComponents(FluidComponents_Parallel, results, operatingMode);
            }
            // If there are neither series nor parallel parts, the entering point passes through.
            FluidStreamLeaving = (seriesResults ?? results).CopyOf();
            return;
        }

        /// <summary>
        /// Runs the parts in list order, each entering with the previous part's leaving point;
        /// returns null for a null or empty list.
        /// </summary>
        private FluidStreamPoint CalculateFluidComponents(List<IComponentOneFluidStream> fluidComponents, FluidStreamPoint entering, UnitOperationMode operatingMode)
        {
            if (fluidComponents == null || !fluidComponents.Any())
            {
                return null;
            }
            IComponentOneFluidStream previous = null;

            //Calculate performance for each component in the series.
            fluidComponents.First().FluidStreamEntering = entering.CopyOf();
            fluidComponents.ForEach(component =>
            {
                //Ensure the entering conditions for each iteration are from the leaving conditions of each component
                //if we are not on the first iteration.
                if (previous != null)
                {
                    // Copied so that a later part changing its own entering point cannot change
                    // the previous part's leaving point.
                    component.FluidStreamEntering = previous.FluidStreamLeaving.CopyOf();
                }

                //Calc performance for component.
                component.CalculatePerformance(operatingMode);

                //Set the entering condition for the next iteration
                //to the leaving conditions of the component currently being processed.
                previous = component;
            });

            // A copy, so the caller does not share the state of the last part.
            return fluidComponents.Last().FluidStreamLeaving.CopyOf();
        }

        public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var output = new List<ValidationResult>();

            //Process Series Fluid Components
            FluidComponents_Series.ForEach(x => output.AddRange(x.RunPostComponentPerformanceValidation(fs, dao)));

            //Process Parallel Fluid Components.
            FluidComponents_Parallel.ForEach(x => output.AddRange(x.RunPostComponentPerformanceValidation(fs, dao)));

            return output;
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var output = new List<ValidationResult>();

            //Process Series Fluid Components
            FluidComponents_Series.ForEach(x => output.AddRange(x.RunPrePerformanceValidation(fs, dao)));

            //Process Parallel Fluid Components.
            FluidComponents_Parallel.ForEach(x => output.AddRange(x.RunPrePerformanceValidation(fs, dao)));

            return output;
        }
    }
}
