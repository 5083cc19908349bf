/*
 * Wraps a DX air-handler package as a module with one entering and one leaving air connection.
 * CalculatePerformance passes the entering air through the package and places the package's
 * leaving air on Leaving. When no package is set, the entering state passes through unchanged.
 * UpdateOperatingConditions seeds every indoor-coil refrigeration circuit with an entering
 * refrigerant state. GetOutput reports coil data, sorted circuit volumes and capacity totals per
 * refrigeration system. Those two methods and post-performance validation dereference Package
 * without a null check.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleDxAirHandler : Module
    {
        #region "Fields"

        internal DxAirHandler Package;
        internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.None);
        internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.None);

        #endregion

        #region "Public Constructors"

        internal ModuleDxAirHandler(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
        {
            this.Connections = new List<ModuleConnection>()
            {
                Entering,
                Leaving
            };
        }

        #endregion

        #region "Methods"

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;
            // A local point is used so the object given to the package is never Entering's own;
            // the same variable is later reused to hold the result.
            var enteringPoint = new AirStreamPoint(Entering.AirStreamPoint);
            if (this.Package != null)
            {
                this.Package.AirStreamEntering = new AirStreamPoint(enteringPoint);

                // Under the E4 methodology, the package's entering flow is restated from the
                // entering point's standard airflow.
                if (Config.UseE4AirFlowMethodology)
                {
                    this.Package.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.ASHRAE_SCFM, enteringPoint.Airflow_SCFM);
                }

                this.Package.CalculatePerformance(mode);
                // The result is rebuilt from the package's leaving point, so later changes to it
                // do not reach the package's object.
                enteringPoint = new AirStreamPoint(this.Package.AirStreamLeaving);

                if (Config.UseE4AirFlowMethodology)
                {
                    // Sets the leaving flow to the package's entering actual airflow, so under E4
                    // the actual CFM out equals the actual CFM the package saw coming in.
                    enteringPoint.UpdateFlowRates(AirStreamPointFlowInput.ASHRAE_ACFM, this.Package.AirStreamEntering.Airflow_ACFM);
                }
            }

            // With a null Package, this is built straight from the entering copy, so Leaving
            // carries the entering state and flow.
            Leaving.AirStreamPoint = new AirStreamPoint(enteringPoint);
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return this.Package.RunPostComponentPerformanceValidation(fs, dao);
        }

        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            FluidType RefrigerantFluid;
            // R410A is tested first, so it wins if both options are present. With neither option,
            // the method throws before any circuit is touched.
            if (this.Package.Fs.UnitOptions.Has_R410A)
            {
                RefrigerantFluid = FluidType.R410A;
            }
            else if (this.Package.Fs.UnitOptions.Has_R454B)
            {
                RefrigerantFluid = FluidType.R454B;
            }
            else
            {
                throw new NotImplementedException("Could not determine refrigerant type for FeatureString " + this.Package.Fs.FullFeatureString);
            }

            foreach (IHeatExchangerAirToRefrigerant heatExchanger in this.Package.IndoorCoils)
            {
                foreach (RefrigerationCircuit circuit in heatExchanger.RefrigerationCircuits)
                {
                    // Each circuit gets its own new point, so no two circuits share an entering
                    // object. Quality 0.2 is given with the operating condition's saturated
                    // suction temperature.
                    circuit.Entering.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.PercentOfRatedFlow, 1, RefrigerantFluid, FluidPointInputOption.Quality, oc.SaturatedSuctionEvaporatorTemperature, 0.2);
                }
            }
        }

        internal override ModuleOutput GetOutput()
        {
            var outputModule = ConvertToOutput<ModuleRefrigerantCoilOutput>();
            outputModule.IndoorCoil = ModuleUtility.ConvertToOutput(Package.IndoorCoils);
            // A null Reheat, or one with no coils, yields a null reheat output instead of an empty
            // one.
            outputModule.ReheatCoil = Package.Reheat?.Coils.Count > 0 ? ModuleUtility.ConvertToOutput(Package.Reheat.Coils) : null;
            outputModule.Refrigerant = outputModule.IndoorCoil.Refrigerant;
            outputModule.CapacitiesPerCircuit_btuHOUR = new List<RefrigerationCircuitCapacity>();

            // Only the values are kept, sorted ascending, so the list order follows volume rather
            // than circuit.
            outputModule.VolumesPerCircuit_in3 = Package.VolumesPerCircuit_in3.Values.OrderBy(v => v).ToList();

            // Pre-filling A1 through A8 with zero lets the summing loop index without checking
            // keys. A circuit whose SystemId is outside this set would raise KeyNotFoundException.
            var systems = new RefrigerationSystemId[] { RefrigerationSystemId.A1, RefrigerationSystemId.A2, RefrigerationSystemId.A3, RefrigerationSystemId.A4, RefrigerationSystemId.A5, RefrigerationSystemId.A6, RefrigerationSystemId.A7, RefrigerationSystemId.A8 };
            var dictOfCapacities = new Dictionary<RefrigerationSystemId, RefrigerationCircuitCapacity>();
            foreach (var system in systems)
            {
                dictOfCapacities.Add(system, new RefrigerationCircuitCapacity(system, 0));
            }

            foreach (var coil in Package.IndoorCoils)
            {
                foreach (var circuit in coil.RefrigerationCircuits)
                {
                    // Totals circuits on the same system across all coils. Example: A1 circuits of
                    // 60,000 and 40,000 Btu/h on two coils give 100,000 Btu/h.
                    dictOfCapacities[circuit.SystemId].TotalCapacity_btuHR += circuit.CapacityTotal_btuHOUR;
                }
            }

            foreach (var system in systems)
            {
                // Systems with a zero or negative total are left out, and the rest are listed in
                // A1 to A8 order.
                if (dictOfCapacities[system].TotalCapacity_btuHR > 0)
                {
                    outputModule.CapacitiesPerCircuit_btuHOUR.Add(dictOfCapacities[system]);
                }
            }

            return outputModule;
        }

        #endregion
    }
}
