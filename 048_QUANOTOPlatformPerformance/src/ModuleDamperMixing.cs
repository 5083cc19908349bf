/*
 * Models an outside-air path and a recirculated-air path, each passing through an optional damper
 * and then an optional cabinet, and combines them into LeavingMixedAir. The user-defined mixed-air
 * connection replaces the computed mix when both its dry bulb and wet bulb are numbers. The
 * leaving airflow is always the sum of the two entering standard airflows, and its relative
 * pressure is pulled down to the lowest value of any path that has flow. UpdateOperatingConditions
 * sets the recirculated pressure-drop airflow used by the next CalculatePerformance. Validation
 * checks the mixed-air dry bulb against mode-specific model limits and also collects the dampers'
 * own results.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Damper mixing module. 
/// </summary>
internal class ModuleDamperMixing : Module
{
    /// <summary>
    /// Each damper count divides the path's pressure-drop airflow into a per-damper value for its
    /// damper.
    /// </summary>
    internal int QuantityDamperOutsideAir;
    internal Damper? DamperOutsideAir;
    internal int QuantityDamperRecirculatedAir;
    internal Damper? DamperRecirculatedAir;
    internal Cabinet? CabinetOutsideAir;
    internal Cabinet? CabinetRecirculatedAir;

    /// <summary>
    /// Set by CalculatePerformance to show which path's drops were reported, and output as
    /// UseReturnAirPath.
    /// </summary>
    private bool IsReturnAirGreaterPressureDrop;
    /// <summary>
    /// Taken from the operating condition's return-air standard flow in UpdateOperatingConditions.
    /// </summary>
    internal double RecirculatedAirflowForPressureDrop_scfm = 0.0;
    internal double OutsideAirflowRateForPressureDrop_scfm = 0.0;
    private double PressureDropEconomizer_inwg = 0.0;
    private double PressureDropCabinet_inwg = 0.0;

    // connections
    internal ModuleConnection EnteringOutsideAir = new(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection EnteringRecirculatedAir = new(ConnectionCharacteristicEnum.Entering);
    /// <summary>
    /// When both its dry bulb and wet bulb are numbers, this point replaces the computed mix of the
    /// two paths.
    /// </summary>
    internal ModuleConnection EnteringMixedAir_UserDefined = new(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection LeavingMixedAir = new(ConnectionCharacteristicEnum.Leaving);

    internal ModuleDamperMixing(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
    {
        // LeavingMixedAir is the only leaving connection, so LeavingConnections.First() in
        // post-validation returns it.
        Connections = [EnteringOutsideAir, EnteringRecirculatedAir, LeavingMixedAir, EnteringMixedAir_UserDefined];
    }

    // --------------------------------------------------------------------
    // Calculation
    // --------------------------------------------------------------------

    internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
    {
        OperatingMode = mode;

        // outside air damper section

        // set up initial air streams
        var outsideAirPoint = new AirStreamPoint(EnteringOutsideAir.AirStreamPoint);

        // IP uses available (standard) flow
        if (Config.UseE4AirFlowMethodology)
        {
            // Under the E4 methodology, each path runs through its components on available
            // standard flow, and is set back to actual flow from its entering connection
            // afterwards.
            outsideAirPoint.UpdateFlowRates(AirStreamPointFlowInput.AvailableFlowStandard, outsideAirPoint.Airflow_SCFM);
        }

        if (DamperOutsideAir != null)
        {
            // Flow is split per damper, for example 4000 scfm over 2 dampers gives 2000 scfm each;
            // the cabinet below gets the whole path flow.
            DamperOutsideAir.AirflowForPressureDrop = OutsideAirflowRateForPressureDrop_scfm / QuantityDamperOutsideAir;

            DamperOutsideAir.AirStreamEntering = new AirStreamPoint(outsideAirPoint);
            DamperOutsideAir.CalculatePerformance(mode);

            // The damper's leaving point becomes the cabinet's entering point, so the cabinet sees
            // conditions after the damper.
            outsideAirPoint = new AirStreamPoint(DamperOutsideAir.AirStreamLeaving);
        }

        if (CabinetOutsideAir != null)
        {
            CabinetOutsideAir.AirflowForPressureDrop_acfm = OutsideAirflowRateForPressureDrop_scfm;

            CabinetOutsideAir.AirStreamEntering = new AirStreamPoint(outsideAirPoint);
            CabinetOutsideAir.CalculatePerformance(mode);

            outsideAirPoint = new AirStreamPoint(CabinetOutsideAir.AirStreamLeaving);
        }

        // IP uses entering (actual) flow
        if (Config.UseE4AirFlowMethodology)
        {
            // Flow is reset from the entering connection's SCFM, not from the stream leaving the
            // components.
            outsideAirPoint.UpdateFlowRates(AirStreamPointFlowInput.ActualFlowStandard, EnteringOutsideAir.AirStreamPoint.Airflow_SCFM);
        }

        // return air damper section

        // set up initial air streams
        var returnAirPoint = new AirStreamPoint(EnteringRecirculatedAir.AirStreamPoint);

        // IP uses available (standard) flow
        if (Config.UseE4AirFlowMethodology)
        {
            returnAirPoint.UpdateFlowRates(AirStreamPointFlowInput.AvailableFlowStandard, returnAirPoint.Airflow_SCFM);
        }

        if (DamperRecirculatedAir != null)
        {
            // Same per-damper split as the outside path, using the recirculated pressure-drop
            // airflow.
            DamperRecirculatedAir.AirflowForPressureDrop = RecirculatedAirflowForPressureDrop_scfm / QuantityDamperRecirculatedAir;

            DamperRecirculatedAir.AirStreamEntering = new AirStreamPoint(returnAirPoint);
            DamperRecirculatedAir.CalculatePerformance(mode);

            returnAirPoint = new AirStreamPoint(DamperRecirculatedAir.AirStreamLeaving);
        }

        if (CabinetRecirculatedAir != null)
        {
            CabinetRecirculatedAir.AirflowForPressureDrop_acfm = RecirculatedAirflowForPressureDrop_scfm;

            CabinetRecirculatedAir.AirStreamEntering = new AirStreamPoint(returnAirPoint);
            CabinetRecirculatedAir.CalculatePerformance(mode);

            returnAirPoint = new AirStreamPoint(CabinetRecirculatedAir.AirStreamLeaving);
        }

        // IP uses entering (actual) flow
        if (Config.UseE4AirFlowMethodology)
        {
            // Same reset to actual flow as on the outside path.
            returnAirPoint.UpdateFlowRates(AirStreamPointFlowInput.ActualFlowStandard, EnteringRecirculatedAir.AirStreamPoint.Airflow_SCFM);
        }

        // mix the leaving air of the two sides

        if (EnteringMixedAir_UserDefined == null)
        {
            LeavingMixedAir.AirStreamPoint = outsideAirPoint + returnAirPoint;
        }
        else if (double.IsNaN(EnteringMixedAir_UserDefined.AirStreamPoint.DryBulb_F) || double.IsNaN(EnteringMixedAir_UserDefined.AirStreamPoint.WetBulb_F))
        {
            var mixedAir = outsideAirPoint + returnAirPoint;

            // The computed mix's dry bulb, wet bulb and altitude update the existing leaving point
            // in place rather than replacing the object.
            LeavingMixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.PsychrometricPoint,
                mixedAir.DryBulb_F,
                mixedAir.WetBulb_F,
                mixedAir.Altitude_ft);
        }
        else
        {
            // The user-defined point replaces the leaving point entirely, including its pressure,
            // before the flow and pressure updates below.
            LeavingMixedAir.AirStreamPoint = new AirStreamPoint(EnteringMixedAir_UserDefined.AirStreamPoint);
        }

        // use the "if present" method
        var mixedAirStandardAirflow = EnteringOutsideAir.AirStreamPoint.Airflow_SCFM + EnteringRecirculatedAir.AirStreamPoint.Airflow_SCFM;

        // The flow is set after the conditions, so it overrides whatever flow the mixed or
        // user-defined point carried; for example 1000 SCFM outside plus 3000 SCFM recirculated
        // gives 4000 SCFM.
        LeavingMixedAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.ActualFlowStandard, mixedAirStandardAirflow);

        // update the pressure drops
        if ((outsideAirPoint.RelativePressure_inwg < returnAirPoint.RelativePressure_inwg)
            || (outsideAirPoint.Airflow_SCFM > 0 && returnAirPoint.Airflow_SCFM <= 0))
        {
            // The outside path is chosen when its relative pressure is lower, or when only outside
            // air flows; ties go to the return path. With outside at -0.30 and return at -0.20
            // inwg, the outside damper and cabinet drops are reported. A missing component reports
            // 0.0.
            IsReturnAirGreaterPressureDrop = false;
            PressureDropEconomizer_inwg = DamperOutsideAir?.PressureDropAirSide_inwg ?? 0.0;
            PressureDropCabinet_inwg = CabinetOutsideAir?.PressureDropAirSide_inwg ?? 0.0;
        }
        else
        {
            IsReturnAirGreaterPressureDrop = true;
            PressureDropEconomizer_inwg = DamperRecirculatedAir?.PressureDropAirSide_inwg ?? 0.0;
            PressureDropCabinet_inwg = CabinetRecirculatedAir?.PressureDropAirSide_inwg ?? 0.0;
        }

        // A path with no flow is skipped, so it can't lower the leaving pressure. With outside at
        // -0.30, return at -0.20 and the mix at -0.10 inwg, the result is -0.30.
        if (outsideAirPoint.Airflow_SCFM > 0)
        {
            LeavingMixedAir.AirStreamPoint.RelativePressure_inwg = Math.Min(outsideAirPoint.RelativePressure_inwg, LeavingMixedAir.AirStreamPoint.RelativePressure_inwg);
        }
        if (returnAirPoint.Airflow_SCFM > 0)
        {
            LeavingMixedAir.AirStreamPoint.RelativePressure_inwg = Math.Min(returnAirPoint.RelativePressure_inwg, LeavingMixedAir.AirStreamPoint.RelativePressure_inwg);
        }
    }

    // --------------------------------------------------------------------
    // Validation
    // --------------------------------------------------------------------

    internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        // A missing damper adds an empty list, and cabinets are not validated here.
        var resultsOutsideAir = DamperOutsideAir?.RunPrePerformanceValidation(fs, dao) ?? new List<ValidationResult>();
        var resultsReturnAir = DamperRecirculatedAir?.RunPrePerformanceValidation(fs, dao) ?? new List<ValidationResult>();

        return resultsOutsideAir.Concat(resultsReturnAir).ToList();
    }

    internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        var results = new List<ValidationResult>(4);

        // The mixed-air dry bulb limits are checked only for these two module types.
        if ((Type == ModuleTypeEnum.DamperMixingEconomizer) || (Type == ModuleTypeEnum.DamperMixingNoBypass))
        { 
            var lookupName = OperatingConditionName.MixedAirCoolingDryBulb;
            var modeText = OperatingMode.ToString();
            // This is the LeavingMixedAir dry bulb set in the last CalculatePerformance.
            var value = LeavingConnections.First().AirStreamPoint.DryBulb_F;

            var limit = dao.GetModelInputLimits(fs);

            double? maximum = null; // prevents run up to max dry bulb allowed
            double? minimum = null; // used in get min/max mixed air temps below

            // Heating modes use the heating limits and switch the lookup name. None,
            // AnyDehumidification and any mode not listed leave both limits null.
            switch (OperatingMode)
            {
                case UnitOperationMode.Ventilation:
                case UnitOperationMode.DehumidificationMechanical:
                    maximum = limit.MixedAirCoolingDryBulbMax;
                    minimum = limit.MixedAirCoolingDryBulbMin;
                    break;
                case UnitOperationMode.HeatingStage1:
                case UnitOperationMode.HeatingStage2:
                case UnitOperationMode.HeatingStagedModulating:
                case UnitOperationMode.HeatingModulating:
                    maximum = limit.MixedAirHeatingDryBulbMax;
                    minimum = limit.MixedAirHeatingDryBulbMin;
                    lookupName = OperatingConditionName.MixedAirHeatingDryBulbMax;
                    break;
                case UnitOperationMode.None:
                    break;
                case UnitOperationMode.AnyDehumidification:
                    break;
            }

            // Both the minimum and the maximum result are added in every case, with the limit
            // passed as it stands, null included.
            results.Add(ValidationResult.Minimum($"ValidateSpecificInput.{lookupName}", minimum, value, $"The {modeText.ToLower()} mode mixed air dry bulb of {value:f1} °F is below the minimum value of {minimum:f1} °F.", lookupName));

            results.Add(ValidationResult.Maximum($"ValidateSpecificInput.{lookupName}", maximum, value, $"The {modeText.ToLower()} mode mixed air dry bulb of {value:f1} °F is above the maximum value of {maximum:f1} °F.", lookupName));
        }

        // The damper results follow the mixed-air checks in the list.
        results.AddRange(DamperOutsideAir?.RunPostComponentPerformanceValidation(fs, dao) ?? new List<ValidationResult>());
        results.AddRange(DamperRecirculatedAir?.RunPostComponentPerformanceValidation(fs, dao) ?? new List<ValidationResult>());

        return results;
    }

    internal override void UpdateOperatingConditions(OperatingCondition oc)
    {
        // Only the recirculated pressure-drop airflow comes from the operating condition.
        RecirculatedAirflowForPressureDrop_scfm = oc.ReturnAirStreamPoint.StandardVolumetricFlowRate;
    }

    // ----------------------------------
    // Output
    // ----------------------------------

    internal override ModuleOutput GetOutput()
    {
        var output = ConvertToOutput<ModuleDamperMixingOutput>();

        output.DamperOutsideAir = DamperOutsideAir?.ConvertToOutput();
        output.DamperRecirculatedAir = DamperRecirculatedAir?.ConvertToOutput();
        output.CabinetOutsideAir = CabinetOutsideAir?.ConvertToOutput();
        output.CabinetRecirculatedAir = CabinetRecirculatedAir?.ConvertToOutput();
        output.AirStream1Entering = new AirStreamOutput(EnteringOutsideAir.AirStreamPoint);
        output.AirStream2Entering = new AirStreamOutput(EnteringRecirculatedAir.AirStreamPoint);
        output.AirStreamLeaving = new AirStreamOutput(LeavingMixedAir.AirStreamPoint);
        // Before any CalculatePerformance, these still hold their defaults: false and 0.0 inwg.
        output.UseReturnAirPath = IsReturnAirGreaterPressureDrop;
        output.PressureDropEconomizer_inwg = PressureDropEconomizer_inwg;
        output.PressureDropCabinet_inwg = PressureDropCabinet_inwg;

        return output;
    }
}
