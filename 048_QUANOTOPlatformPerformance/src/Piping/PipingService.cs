/*
 * Builds a PipingPackage from the piping rows the data access object returns for a feature string.
 * It picks the primary or secondary loop type and turns each matching row into one PipingLoop,
 * whose series and parallel lists hold up to twelve components each. It also sets the package's
 * name, pump scope and connection size from the rows. The package is returned without calculated
 * values.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Piping
{
    internal static class PipingService
    {
        internal static PipingPackage LoadPipingPackage(FeatureString fs, PerformanceDAO dao, PumpScopeEnum pumpScope)
        {
            //Get data
            var refPP = dao.GetPipingPackage(fs);

            //Determine type (Primary vs secondary)
            string loopType = "PRIMARY";
            // Only a unit that has a recirculating pump and a Customer pump scope reads SECONDARY
            // rows; every other case reads PRIMARY.
            if (fs.UnitOptions.Has_RecirculatingPump && pumpScope == PumpScopeEnum.Customer)
            {
                loopType = "SECONDARY";
            }

            PipingPackage output = new PipingPackage();

            //Process piping data
            foreach (var pipingData in refPP.Where(x => x.LoopType.ToUpper() == loopType))
            {
                // Name, PipingScope and ConnectionSize_in are overwritten for each matching row,
                // so with several rows the package keeps the last row's values.
                output.Name = pipingData.Description;

                // A PRIMARY row on a unit without a recirculating pump gets Customer, and any
                // other row gets QUANOTO; a SECONDARY row is then forced to Customer. For example,
                // a PRIMARY row on a unit with a recirculating pump and a non-Customer scope ends
                // up as QUANOTO.
                if (pipingData.LoopType.ToUpper() == "PRIMARY" & !fs.UnitOptions.Has_RecirculatingPump)
                {
                    output.PipingScope = PumpScopeEnum.Customer;
                }
                else
                {
                    output.PipingScope = PumpScopeEnum.QUANOTO;
                }

                if (pipingData.LoopType.ToUpper() == "SECONDARY")
                {
                    output.PipingScope = PumpScopeEnum.Customer;
                }

                // All twelve numbered slots are read in order. Unused slots become null entries
                // here and are dropped when the loop is filled, so the remaining components keep
                // the order of their slot numbers.
                List<PipingComponent> listSeries1 = new List<PipingComponent>
                {
                    GetPipingComponent(pipingData.Item1NameSeries,  pipingData.Item1QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item2NameSeries,  pipingData.Item2QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item3NameSeries,  pipingData.Item3QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item4NameSeries,  pipingData.Item4QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item5NameSeries,  pipingData.Item5QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item6NameSeries,  pipingData.Item6QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item7NameSeries,  pipingData.Item7QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item8NameSeries,  pipingData.Item8QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item9NameSeries,  pipingData.Item9QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item10NameSeries, pipingData.Item10QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item11NameSeries, pipingData.Item11QuantitySeries.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item12NameSeries, pipingData.Item12QuantitySeries.GetValueOrDefault(0), fs, dao),
                };

                List<PipingComponent> listParallel = new List<PipingComponent>
                {
                    GetPipingComponent(pipingData.Item1NameParallel,  pipingData.Item1QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item2NameParallel,  pipingData.Item2QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item3NameParallel,  pipingData.Item3QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item4NameParallel,  pipingData.Item4QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item5NameParallel,  pipingData.Item5QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item6NameParallel,  pipingData.Item6QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item7NameParallel,  pipingData.Item7QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item8NameParallel,  pipingData.Item8QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item9NameParallel,  pipingData.Item9QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item10NameParallel, pipingData.Item10QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item11NameParallel, pipingData.Item11QuantityParallel.GetValueOrDefault(0), fs, dao),
                    GetPipingComponent(pipingData.Item12NameParallel, pipingData.Item12QuantityParallel.GetValueOrDefault(0), fs, dao),
                };

                //Create piping loop and add components to their respective lists.
                var pipingLoop = new PipingLoop();
                // Dropping nulls means PipingLoop only calls real components. A row whose slots
                // are all unused yields a loop with empty lists, and that loop passes its entering
                // point through.
                pipingLoop.FluidComponents_Series.AddRange(listSeries1.Where(x => x != null));
                pipingLoop.FluidComponents_Parallel.AddRange(listParallel.Where(x => x != null));
                pipingLoop.ParallelLoopQuanity = pipingData.ParallelBranchQuantity.GetValueOrDefault(0);
                output.PipingLoops.Add(pipingLoop);

                //Calc connection size in.
                var ConnectionDiaSeries = listSeries1.FirstOrDefault()?.DiameterNominal;
                var ConnectionDiaParallel = listParallel.FirstOrDefault()?.DiameterNominal;
                // Only slot 1 of each list counts, read before nulls are filtered, and an unused
                // slot 1 counts as zero. The larger nominal diameter wins: for example, 2 in
                // series and 1.5 in parallel gives 2.
                output.ConnectionSize_in = Math.Max(ConnectionDiaSeries.GetValueOrDefault(0), ConnectionDiaParallel.GetValueOrDefault(0));


            }

            // For the WaterEvaporativeCooledHeatTrapVVT type with Has_WaterCooledCond set, more
            // than one loop raises DataExcessException; other combinations may return several
            // loops.
            if (fs.FsType == FeatureStringType.WaterEvaporativeCooledHeatTrapVVT && fs.UnitOptions.Has_WaterCooledCond && output.PipingLoops.Count() > 1)
            {
                throw new DataExcessException("Received more than one piping loop.");
            }

            return output;
        }
        private static PipingComponent GetPipingComponent(string name, double quantity, FeatureString fs, PerformanceDAO dao)
        {
            // A zero quantity or a null or empty name marks an unused slot and returns null;
            // otherwise the record is looked up by name for this feature string.
            if (quantity == 0 || string.IsNullOrEmpty(name))
            {
                return null;
            }

            return new PipingComponent(dao.GetPipingComponent(name, fs), quantity);
        }
    }
}
