/*
 * Works out the air leaving a point where two entering streams join, reports whether mixed-air dry
 * bulb falls inside the mode's limits, and packages the streams for output. CalculatePerformance
 * fills the leaving point from the entering streams, or from a user-defined mixed point when both
 * its dry and wet bulb are set. It also sets a flag for which entering stream has the greater
 * pressure drop. GetOutput reports that flag, so it must run after CalculatePerformance or the
 * flag stays at its default of false.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance;

internal class ModuleMixingAir : Module
{
    /// <summary>
    /// Set only by CalculatePerformance and read by GetOutput as the return-air path choice.
    /// </summary>
    private bool IsReturnAirGreaterPressureDrop;

    internal ModuleConnection Entering1 = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection Entering2 = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection EnteringMixedAir_UserDefined = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

    internal ModuleMixingAir(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
    {
        // Registers the user-defined mixed point as a connection next to the two real entering
        // streams and the leaving one.
        Connections = [Entering1, Entering2, Leaving, EnteringMixedAir_UserDefined];
    }
    internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, Platform.DataAccess.PerformanceDAO dao)
    {
        OperatingMode = mode;

        Leaving.AirStreamPoint = Entering1.AirStreamPoint + Entering2.AirStreamPoint;  // default
        if (EnteringMixedAir_UserDefined == null)
            Leaving.AirStreamPoint = Entering1.AirStreamPoint + Entering2.AirStreamPoint;  // default
        else if (double.IsNaN(EnteringMixedAir_UserDefined.AirStreamPoint.DryBulb_F) ||
            double.IsNaN(EnteringMixedAir_UserDefined.AirStreamPoint.WetBulb_F))  // calculated
        {
            // A missing dry or wet bulb on the user-defined point means the mix is computed from
            // the two entering streams instead.
            var off_mixed_section = Entering1.AirStreamPoint + Entering2.AirStreamPoint;

            // Only the state is copied here, into the leaving point already assigned above; the
            // flow is set separately below.
            Leaving.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryAndWetBulb, off_mixed_section.DryBulb_F, off_mixed_section.WetBulb_F, off_mixed_section.Altitude_ft);
            if (Config.UseE4AirFlowMethodology)
            {
                // The E4 methodology takes the leaving flow from the user-defined point; otherwise
                // the leaving flow is the sum of both entering flows.
                Leaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, EnteringMixedAir_UserDefined.AirStreamPoint.Airflow_SCFM);
            }
            else
                Leaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, Entering1.AirStreamPoint.Airflow_SCFM + Entering2.AirStreamPoint.Airflow_SCFM);
        }
        else // used defined
        {
            // The user-defined point is cloned so later flow and pressure changes leave the user's
            // input untouched, and the flow is then replaced by the sum of both entering flows.
            Leaving.AirStreamPoint = new AirStreamPoint(this.EnteringMixedAir_UserDefined.AirStreamPoint);
            Leaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, Entering1.AirStreamPoint.Airflow_SCFM + Entering2.AirStreamPoint.Airflow_SCFM);
        }

        //Determine pressure drop of which air stream is greater.
        //If outdoor air is present or both are 0, then return air has greatest pressure drop.
        if ((Entering1.AirStreamPoint.RelativePressure_inwg < Entering2.AirStreamPoint.RelativePressure_inwg) ||
            ((Entering1.AirStreamPoint.Airflow_SCFM > 0) && (Entering2.AirStreamPoint.Airflow_SCFM <= 0)))
          IsReturnAirGreaterPressureDrop = false;
        else
          IsReturnAirGreaterPressureDrop = true;

        // Pressure drop of the entering stream that is greater is the leaving pressure
        if (this.Entering1.AirStreamPoint.Airflow_SCFM > 0.0)
            this.Leaving.AirStreamPoint.RelativePressure_inwg = Math.Min(this.Entering1.AirStreamPoint.RelativePressure_inwg, this.Leaving.AirStreamPoint.RelativePressure_inwg);
        // else it is not included

        if (Entering2.AirStreamPoint.Airflow_SCFM > 0.0)
            this.Leaving.AirStreamPoint.RelativePressure_inwg = Math.Min(this.Entering2.AirStreamPoint.RelativePressure_inwg, this.Leaving.AirStreamPoint.RelativePressure_inwg);
    }

    internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, Platform.DataAccess.PerformanceDAO dao)
    {
        List<ValidationResult> results = new List<ValidationResult>(4);

        // Only coil-type mixing modules check mixed-air limits; every other type returns an empty
        // list.
        if (this.Type == ModuleTypeEnum.OutdoorCoil || this.Type == ModuleTypeEnum.ReturnCoil)
        {
            string mode_name = this.OperatingMode.ToString();
            // The dry bulb checked is the one on the first leaving connection, which
            // CalculatePerformance has just set.
            double mixed_air_db_f = this.LeavingConnections.First().AirStreamPoint.DryBulb_F;

            ModelInputLimit cur_limit = dao.GetModelInputLimits(fs);
            // Evaporator is the default condition name, and only the heating modes below switch it
            // to Condenser.
            OperatingConditionName conditionName = OperatingConditionName.Evaporator;

            double? mixed_air_db_f_min = null;
            double? mixed_air_db_f_max = null;

            switch (this.OperatingMode)
            {
                case UnitOperationMode.FullCoolingDehumidificationMode:
                case UnitOperationMode.ModulatingCoolingWithIndependentHumidityMode:
                    mixed_air_db_f_min = cur_limit.MixedAirCoolingDryBulbMin;
                    mixed_air_db_f_max = cur_limit.MixedAirCoolingDryBulbMax;
                    break;

                case UnitOperationMode.FullHeatingMode:
                case UnitOperationMode.ModulatingHeatingMode:
                case UnitOperationMode.AuxHeatingMode:
                case UnitOperationMode.AirflowUnderPurgeFan1:
                    mixed_air_db_f_min = cur_limit.MixedAirHeatingDryBulbMin;
                    mixed_air_db_f_max = cur_limit.MixedAirHeatingDryBulbMax;
                    conditionName = OperatingConditionName.Condenser;
                    break;

                // For these modes and for Economizing both limits stay null, yet both results
                // below are still added.
                case UnitOperationMode.Off:
                case UnitOperationMode.IndependentFanOnFromOff:
                    break; // nothing to check
                case UnitOperationMode.Economizing:
                    break;
            }

            // The key joins the validation method name with the condition, for example
            // "ValidateSpecificInput.Evaporator", and the message shows values to one decimal
            // place.
            results.Add(ValidationResult.Minimum($"{nameof(ValidationService.ValidateSpecificInput)}.{conditionName}", mixed_air_db_f_min, mixed_air_db_f,
                $"The {mode_name} mode mixed air dry bulb of {mixed_air_db_f:f1} °F is below the minimum value of {mixed_air_db_f_min:f1} °F.", conditionName));

            results.Add(ValidationResult.Maximum($"{nameof(ValidationService.ValidateSpecificInput)}.{conditionName}", mixed_air_db_f_max, mixed_air_db_f,
                $"The {mode_name} mode mixed air dry bulb of {mixed_air_db_f:f1} °F is above the maximum value of {mixed_air_db_f_max:f1} °F.", conditionName));

        }

        return results;
    }

    internal override ModuleOutput GetOutput()
    {
        var rv = this.ConvertToOutput<Domain.ModuleMixingAirOutput>();

        rv.AirStream1Entering = new AirStreamOutput(Entering1.AirStreamPoint);
        rv.AirStream2Entering = new AirStreamOutput(Entering2.AirStreamPoint);
        rv.AirStreamLeaving = new AirStreamOutput(Leaving.AirStreamPoint);
        // Reflects the last CalculatePerformance call; if none has run, the field still holds
        // false.
        rv.UseReturnAirPath = IsReturnAirGreaterPressureDrop;

        return rv;
    }
}
