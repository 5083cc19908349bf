/*
 * Models an air opening whose optional cabinet and damper each take their own pressure drop out of
 * the air passing through, while state and flow carry through unchanged. CalculatePerformance runs
 * those parts on copies of the entering point and subtracts both drops from the leaving relative
 * pressure. After performance, an outdoor opening on a cooling unit with outside-air measuring
 * picks an airflow measuring station that fits the outdoor flow and writes it back into the
 * feature string.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance;

internal class ModuleOpening : Module
{
    internal Opening? Opening;
    internal Damper? Damper;
    internal Cabinet? Cabinet;

    internal double AirflowForPressureDrop { get; set; }

    internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
    internal ModuleOpening(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
    {
        Connections = [Entering, Leaving];
    }
    internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
    {
        this.OperatingMode = mode;

        double pressureDropCabinet = 0.0;
        double pressureDropDamper = 0.0;

        if (this.Cabinet != null)
        {
            this.Cabinet.AirflowForPressureDrop_acfm = this.AirflowForPressureDrop;
            // The parts get a clone so their own calculation cannot change the entering point that
            // the leaving point is copied from below.
            this.Cabinet.AirStreamEntering = new Psychrometric.AirStreamPoint(this.Entering.AirStreamPoint); // clone
            if (Config.UseE4AirFlowMethodology)
            {
                // With the E4 methodology the standard flow value is entered as a total volumetric
                // rate on the part's copy only.
                this.Cabinet.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.TotalVolumetricFlowRate, this.Entering.AirStreamPoint.Airflow_SCFM);
            }
            this.Cabinet.CalculatePerformance(mode);
            pressureDropCabinet = this.Cabinet.PressureDropAirSide_inwg;
        }
        // A missing cabinet or damper adds no drop, because its variable stays 0.0.
        if (this.Damper != null)
        {
            this.Damper.AirStreamEntering = new Psychrometric.AirStreamPoint(this.Entering.AirStreamPoint); // clone
            if (Config.UseE4AirFlowMethodology)
            {
                this.Damper.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.TotalVolumetricFlowRate, this.Entering.AirStreamPoint.Airflow_SCFM);
            }
            this.Damper.CalculatePerformance(mode);
            pressureDropDamper = this.Damper.PressureDropAirSide_inwg;
        }
        // Compute
        this.Leaving.AirStreamPoint = new Psychrometric.AirStreamPoint(this.Entering.AirStreamPoint);
        this.Leaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, this.Entering.AirStreamPoint.Airflow_SCFM);
        // Example: entering at -0.1 inwg with a 0.05 cabinet drop and a 0.15 damper drop leaves
        // -0.3 inwg.
        this.Leaving.AirStreamPoint.RelativePressure_inwg -= pressureDropCabinet;
        this.Leaving.AirStreamPoint.RelativePressure_inwg -= pressureDropDamper;
    }

    internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        List<ValidationResult> results = new();

        // This is the only case that yields results; any other opening returns an empty list.
        if (this.Type == ModuleTypeEnum.Outdoor && this.Mode.IsCooling && fs.UnitOptions.Has_OAMeasuring)
            results = SetAirflowStation(fs, dao);

        return results;
    }
    private List<ValidationResult> SetAirflowStation(FeatureString fs, Platform.DataAccess.PerformanceDAO dao)
    {
        List<ValidationResult> results = [];

        var oa_SCFM = this.Entering.AirStreamPoint.Airflow_SCFM;
        List<AirflowStation> airflow_stations = dao.GetAirflowStations(fs);

        // Without stations for this feature string there is nothing to choose, so no results are
        // returned.
        if (airflow_stations.Count == 0)
        {
            return results;
        }

        // Both bounds are inclusive; for example 2000 SCFM matches a station spanning 1500 to 2500
        // CFM, and the first match in the returned list is used.
        List<AirflowStation> matching_stations = airflow_stations.Where(s => oa_SCFM >= s.MinSelectionCFM && oa_SCFM <= s.MaxCFM).ToList();

        if (matching_stations.Count == 0)
        {
            // Stations exist but none covers the outdoor flow, so selection stops with an
            // exception instead of keeping the current feature.
            throw new UnexpectedSituation(fs, "No options found for setting outdoor air accessories option");
        }

        AirflowStation chosen = matching_stations.First();

        // A warning is raised only when the feature string actually changes; an already matching
        // station gives an empty list.
        if (fs.FeatureByName(chosen.FeatureCode) != chosen.FeatureValue)
        {
            // Set to matching station
            fs.SetFeatureByName(chosen.FeatureCode, chosen.FeatureValue);

            // Has_OAMeasuring is read again after the feature has been set, and that value picks
            // which message is shown.
            string result_string = fs.UnitOptions.Has_OAMeasuring
                ? "The outside air airflow measuring station has been updated to match the design airflow."
                : "No valid outside air airflow measuring stations were found for the design airflow.";
            results.Add(ValidationResult.Warning(result_string, "Airflow Measuring Station"));
        }

        return results;
    }
    internal override void UpdateOperatingConditions(OperatingCondition oc)
    {
        if (this.Cabinet != null)
        {
            // Note ACFM at fan constant with state
            this.Cabinet.AirflowForPressureDrop_acfm = oc.MixedAirStreamPoint.StandardVolumetricFlowRate;
        }
    }
    internal override ModuleOutput GetOutput()
    {
        var rv = this.ConvertToOutput<Domain.ModuleOpeningOutput>();

        // A missing cabinet or damper leaves its output field null.
        rv.CabinetDetails = this.Cabinet?.ConvertToOutput();
        rv.Damper = this.Damper?.ConvertToOutput();

        return rv;
    }
}
