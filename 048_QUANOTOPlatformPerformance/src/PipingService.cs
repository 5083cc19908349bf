/*
 * Builds a PipingPackage for a feature string and pump scope from a list of package definitions.
 * The static factory wraps the inputs in a short-lived instance, and its build method picks the
 * loop type and keeps only definitions of that type. Each kept definition becomes a PipingLoop of
 * its non-empty series and parallel components. A water-cooled SWC unit that ends up with more
 * than one loop is rejected with an exception.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal class PipingService
    {
        private readonly FeatureString Fs;
        private readonly PumpScopeEnum Scope;
        private readonly List<PipingPackageDefinition> Packages;

        private PipingService(FeatureString fs, List<PipingPackageDefinition> packages, PumpScopeEnum scope)
        {
            Fs = fs;
            Scope = scope;
            Packages = packages;
        }

        /// <summary>
        /// Creates a new PipingPackage based on the for a given Feature String, the requested scope from the call, and the component quantities, types, and packages provided by the query.
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="piping"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        internal static PipingPackage CreatePipingPackage(FeatureString fs, List<PipingPackageDefinition> piping, PumpScopeEnum scope)
        {
            var service = new PipingService(fs, piping, scope);
            return service.CreatePipingPackage();
        }

        private PipingPackage CreatePipingPackage()
        {
            // A slot yields a component only when it has a definition and a positive quantity, and
            // otherwise it yields null, which is filtered out when the loop is built.
            PipingComponent CreateComponent(PipingComponentDefinition component, double quantity) => quantity > 0 && component != null ? new PipingComponent(component, quantity) : null;
            // Source head is the default, and coolant-loop definitions are chosen only when the
            // unit has a recirculating pump and the caller asked for the coolant loop.
            PipingPackageLoopType type = PipingPackageLoopType.SourceHead;
            if (Fs.UnitOptions.Has_RecirculatingPump && Scope == PumpScopeEnum.CoolantLoop)
            {
                type = PipingPackageLoopType.CoolantLoop;
            }
            PipingPackage piping = new PipingPackage();
            // Every matching definition adds a loop, but the name, scope and connection size are
            // overwritten each time, so the last definition's values remain. With no match, the
            // package is returned with no loops.
            foreach (PipingPackageDefinition package in Packages.Where(p => p.LoopType == type))
            {
                piping.Name = package.Description;
                // The net scope works out as follows: a source-head package maps to CoolantLoop
                // without a recirculating pump and to Source with one, and a coolant-loop package
                // always ends as CoolantLoop.
                if (package.LoopType == PipingPackageLoopType.SourceHead && !Fs.UnitOptions.Has_RecirculatingPump)
                {
                    piping.PipingScope = PumpScopeEnum.CoolantLoop;
                }
                else
                {
                    piping.PipingScope = PumpScopeEnum.Source;
                }
                if (package.LoopType == PipingPackageLoopType.CoolantLoop)
                {
                    piping.PipingScope = PumpScopeEnum.CoolantLoop;
                }
                // There are twelve fixed slots, and their order is the order in which the series
                // chain is solved.
                List<PipingComponent> series = new List<PipingComponent>()
                {
                    CreateComponent(package.Item1ComponentSeries, package.Item1QuantitySeries ?? 0),
                    CreateComponent(package.Item2ComponentSeries, package.Item2QuantitySeries ?? 0),
                    CreateComponent(package.Item3ComponentSeries, package.Item3QuantitySeries ?? 0),
                    CreateComponent(package.Item4ComponentSeries, package.Item4QuantitySeries ?? 0),
                    CreateComponent(package.Item5ComponentSeries, package.Item5QuantitySeries ?? 0),
                    CreateComponent(package.Item6ComponentSeries, package.Item6QuantitySeries ?? 0),
                    CreateComponent(package.Item7ComponentSeries, package.Item7QuantitySeries ?? 0),
                    CreateComponent(package.Item8ComponentSeries, package.Item8QuantitySeries ?? 0),
                    CreateComponent(package.Item9ComponentSeries, package.Item9QuantitySeries ?? 0),
                    CreateComponent(package.Item10ComponentSeries, package.Item10QuantitySeries ?? 0),
                    CreateComponent(package.Item11ComponentSeries, package.Item11QuantitySeries ?? 0),
                    CreateComponent(package.Item12ComponentSeries, package.Item12QuantitySeries ?? 0),
                };
                List<PipingComponent> parallel = new List<PipingComponent>()
                {
                    CreateComponent(package.Item1ComponentParallel, package.Item1QuantityParallel ?? 0),
                    CreateComponent(package.Item2ComponentParallel, package.Item2QuantityParallel ?? 0),
                    CreateComponent(package.Item3ComponentParallel, package.Item3QuantityParallel ?? 0),
                    CreateComponent(package.Item4ComponentParallel, package.Item4QuantityParallel ?? 0),
                    CreateComponent(package.Item5ComponentParallel, package.Item5QuantityParallel ?? 0),
                    CreateComponent(package.Item6ComponentParallel, package.Item6QuantityParallel ?? 0),
                    CreateComponent(package.Item7ComponentParallel, package.Item7QuantityParallel ?? 0),
                    CreateComponent(package.Item8ComponentParallel, package.Item8QuantityParallel ?? 0),
                    CreateComponent(package.Item9ComponentParallel, package.Item9QuantityParallel ?? 0),
                    CreateComponent(package.Item10ComponentParallel, package.Item10QuantityParallel ?? 0),
                    CreateComponent(package.Item11ComponentParallel, package.Item11QuantityParallel ?? 0),
                    CreateComponent(package.Item12ComponentParallel, package.Item12QuantityParallel ?? 0),
                };
                // A missing branch quantity becomes 0 for ParallelLoopQuanity, which PipingLoop
                // uses to divide the parallel flow.
                piping.PipingLoops.Add(new PipingLoop()
                {
                    Components_Series = series.Where(c => c != null).ToList(),
                    Components_Parallel = parallel.Where(c => c != null).ToList(),
                    ParallelLoopQuanity = package.ParallelBranchQuantity ?? 0,
                });
                // These read the unfiltered lists, so only slot 1 of each list counts, and an
                // empty slot 1 counts as 0. For example, a series slot 1 of 4 in and a parallel
                // slot 1 of 3 in give a 4 in connection.
                double series_in = series.FirstOrDefault()?.DiameterNominal_in ?? 0;
                double parallel_in = parallel.FirstOrDefault()?.DiameterNominal_in ?? 0;
                piping.ConnectionSize_in = System.Math.Max(series_in, parallel_in);
            }
            // Only an SWC feature string with a water-cooled condenser is limited to one loop, and
            // other units may return several.
            if (Fs.FsType == FeatureStrings.FeatureStringType.SWC && Fs.UnitOptions.Has_WaterCooledCond && piping.PipingLoops.Count > 1)
            {
                throw new DataExcessException("Received more than one piping loop.");
            }
            return piping;
        }
    }
}
