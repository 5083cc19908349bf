/*
 * Splits the outside-air and return-air streams into a part that passes through the energy
 * recovery ventilator, capped at its maximum airflow, and a bypass part that carries any excess.
 * Optional filter banks condition each capped stream before the ventilator runs, and the
 * ventilator's leaving points are then combined with the bypass points to form the leaving
 * connections and, when defrost capacity exists, the defrost leaving points.
 * UpdateOperatingConditions must set OutsideAir_scfm before CalculatePerformance reads its Value,
 * and CalculatePerformance must run before post-validation and GetOutput, which read the bypass
 * points. Output adds a frost warning and a flag for the AHRI 1060 condition checks.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;

using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleEnergyRecovery : Module
    {
        internal EnergyRecoveryVentilator EnergyRecovery;
        internal FilterBank AirStream1FilterBank;
        internal FilterBank AirStream2FilterBank;

        /// <summary>
        /// Tolerance kept for callers that converge gross airflow; this class does not read it.
        /// </summary>
        internal const double GrossAirflowWorkaroundConvergenceTolerance = 0.001;

        /// <summary>
        /// Bypass points hold the excess flow above AirflowMax_scfm; their flow is zero when no
        /// split is made.
        /// </summary>
        internal AirStreamPoint AirStream1Bypass { get; private set; }
        internal AirStreamPoint AirStream2Bypass { get; private set; }

        // For heat recovery wheel defrost
        internal AirStreamPoint AirStream1LeavingDefrost { get; private set; }
        internal AirStreamPoint AirStream2LeavingDefrost { get; private set; }

        /// <summary>
        /// Air Stream #1 Entering is Outside Air.
        /// </summary>
        internal ModuleConnection AirStream1Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.Not_Applicable);

        /// <summary>
        /// Air Stream #1 Leaving is Outside Air.
        /// </summary>
        internal ModuleConnection AirStream1Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.Not_Applicable);

        /// <summary>
        /// Air Stream #2 Entering is Exhaust Air or Return Air.
        /// </summary>
        internal ModuleConnection AirStream2Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.Not_Applicable);

        /// <summary>
        /// Air Stream #2 Leaving is Exhaust Air or Return Air.
        /// </summary>
        internal ModuleConnection AirStream2Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.Not_Applicable);

        /// <summary>
        /// Backing value for OutsideAir_scfm; stays null until UpdateOperatingConditions assigns
        /// it.
        /// </summary>
        private double? outsideAir_scfm = null;
        /// <summary>
        /// Outside Air Volumetric Flow Rate in Standard Cubic Feet per Minute. This is actually the Station 2 Target Flow Rate (in <em>Application Engineering</em> this is called Outside Air).
        /// </summary>
        /// <remarks>
        /// The name Outside Air is required as that is what Fix Control Flow Rates will see the connection image.
        /// </remarks>
        internal double? OutsideAir_scfm
        {
            get => outsideAir_scfm;
            // Chained assignment: the value goes to the ventilator's Station2Target_scfm first and
            // then to this field. CalculatePerformance later replaces the ventilator target with
            // the capped amount, while this field keeps the full requested flow.
            set => outsideAir_scfm = EnergyRecovery.Station2Target_scfm = value;
        }

        /// <summary>
        /// The rated air flow rate.
        /// </summary>
        /// <remarks>This is the upper bound of a low range to maintain performance.</remarks>
        internal double AirflowRated_scfm => EnergyRecovery.AirflowRated_scfm;

        /// <summary>
        /// The minimum air flow rate.
        /// </summary>
        /// <remarks>This is the lower bound of a low range to maintain performance.</remarks>
        internal double AirflowMin_scfm => EnergyRecovery.AirflowMin_scfm;

        /// <summary>
        /// The maximum air flow rate.
        /// </summary>
        /// <remarks>This is the upper bound of a high range to maintain performance.</remarks>
        internal double AirflowMax_scfm => EnergyRecovery.AirflowMax_scfm;

        /// <summary>
        /// The maximum air flow rate through the bypass.
        /// </summary>
        /// <remarks>This is the upper bound of a high range to maintain performance.</remarks>
        internal double AirflowMaxBypass_scfm => EnergyRecovery.AirflowMaxBypass_scfm;

        internal ModuleEnergyRecovery(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
            : base(mode, id, type, name) =>
            Connections = [
                AirStream1Entering,
                AirStream2Entering,
                AirStream1Leaving,
                AirStream2Leaving
            ];

        /// <summary>
        /// Changes the feature string when a bypass is needed, so callers see that change after
        /// this call.
        /// </summary>
        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;

            // Excess over the maximum never goes below zero. Example: outside air 12000 SCFM with
            // a 10000 max gives 2000 over and 10000 under; return air of 9000 gives 0 over and
            // 9000 under.
            double airflowOverMax_scfm = Math.Max(0.0, OutsideAir_scfm.Value - AirflowMax_scfm);
            double returnOverMax_scfm = Math.Max(0.0, AirStream2Entering.AirStreamPoint.Airflow_SCFM - AirflowMax_scfm);

            double airflowUnderMax_scfm = OutsideAir_scfm.Value - airflowOverMax_scfm;
            double returnUnderMax_scfm = AirStream2Entering.AirStreamPoint.Airflow_SCFM - returnOverMax_scfm;

            if (airflowOverMax_scfm > 0.0 || returnOverMax_scfm > 0.0)
            {
                // Set HeatWheelBypassEnabled feature
                if (!fs.UnitOptions.Has_HeatWheelBypass)
                {
                    // Finds the one bypass option whose feature currently holds its without-bypass
                    // value; SingleOrDefault throws if more than one option matches.
                    EnergyRecoveryBypassOption option = dao.GetEnergyRecoveryBypassOptions(fs).SingleOrDefault(
                        o => fs.FeatureByName(o.FeatureCode, false) == o.FeatureValueWithoutBypass
                    );

                    if (option != null)
                    {
                        fs.SetFeatureByName(option.FeatureCode, option.FeatureValueWithBypass);
                    }
                }

                // The heat wheel bypass must be enabled to operate the heat recovery wheel at a lower airflow
                // so set the flow rates of the air streams to stay within that range by sending flow through
                // the "bypass" ducts.
                if (!fs.UnitOptions.Has_HeatWheelBypass)
                {
                    // Without a bypass nothing can be diverted, so all entering flow on both sides
                    // is sent through the ventilator. Outside air here uses the connection's flow,
                    // not OutsideAir_scfm.
                    airflowOverMax_scfm = 0;
                    returnOverMax_scfm = 0;
                    airflowUnderMax_scfm = AirStream1Entering.AirStreamPoint.Airflow_SCFM;
                    returnUnderMax_scfm = AirStream2Entering.AirStreamPoint.Airflow_SCFM;
                }
            }

            // Copies of the entering points, so changing the bypass flow leaves the connections
            // untouched.
            AirStream1Bypass = new AirStreamPoint(AirStream1Entering.AirStreamPoint);
            AirStream2Bypass = new AirStreamPoint(AirStream2Entering.AirStreamPoint);

            AirStream1Bypass.UpdateFlowRates(AirStreamPointFlowInput.Actual, airflowOverMax_scfm);
            AirStream2Bypass.UpdateFlowRates(AirStreamPointFlowInput.Actual, returnOverMax_scfm);
            // Overrides the target set by the OutsideAir_scfm setter with the capped amount, e.g.
            // 10000 rather than 12000.
            EnergyRecovery.Station2Target_scfm = airflowUnderMax_scfm;

            // Update the Entering references to the "under max" if airflow was either the max or under the max.
            AirStreamPoint airStream1Under_SCFM = new AirStreamPoint(AirStream1Entering.AirStreamPoint);
            AirStreamPoint airStream2Under_SCFM = new AirStreamPoint(AirStream2Entering.AirStreamPoint);
            airStream1Under_SCFM.UpdateFlowRates(AirStreamPointFlowInput.Actual, airflowUnderMax_scfm);
            airStream2Under_SCFM.UpdateFlowRates(AirStreamPointFlowInput.Actual, returnUnderMax_scfm);

            // Adjust inlet conditions for filter pressure drop

            if (AirStream1FilterBank != null)
            {
                // The ventilator enters at the filter's leaving point, so any change the filter
                // makes reaches the ventilator inlet.
                AirStream1FilterBank.AirStreamEntering = new AirStreamPoint(airStream1Under_SCFM);
                AirStream1FilterBank.CalculatePerformance(mode);
                EnergyRecovery.AirStream1Entering = new AirStreamPoint(AirStream1FilterBank.AirStreamLeaving);
            }
            else
            {
                EnergyRecovery.AirStream1Entering = new AirStreamPoint(airStream1Under_SCFM);
            }
            if (AirStream2FilterBank != null)
            {
                AirStream2FilterBank.AirStreamEntering = new AirStreamPoint(airStream2Under_SCFM);
                AirStream2FilterBank.CalculatePerformance(mode);
                EnergyRecovery.AirStream2Entering = new AirStreamPoint(AirStream2FilterBank.AirStreamLeaving);
            }
            else
            {
                EnergyRecovery.AirStream2Entering = new AirStreamPoint(airStream2Under_SCFM);
            }
            
            // Needs both entering points and Station2Target_scfm set by the steps above.
            EnergyRecovery.CalculatePerformance(mode);

            // The same variables now hold copies of the ventilator's leaving points.
            airStream1Under_SCFM = new AirStreamPoint(EnergyRecovery.AirStream1Leaving);
            airStream2Under_SCFM = new AirStreamPoint(EnergyRecovery.AirStream2Leaving);

            // Only stream 1's entering flow is rewritten, to the ventilator's entering flow plus
            // the bypass. Example: 10000 + 2000 = 12000 SCFM.
            AirStream1Entering.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.Actual, EnergyRecovery.AirStream1Entering.Airflow_SCFM + airflowOverMax_scfm);
            // Leaving points are formed with AirStreamPoint's + operator on the bypass point and
            // the ventilator leaving point.
            AirStream1Leaving.AirStreamPoint = AirStream1Bypass + airStream1Under_SCFM;
            AirStream2Leaving.AirStreamPoint = AirStream2Bypass + airStream2Under_SCFM;

            // Relative pressure is set after the combination from the ventilator's leaving points.
            AirStream1Leaving.AirStreamPoint.RelativePressure_inwg = EnergyRecovery.AirStream1Leaving.RelativePressure_inwg;
            AirStream2Leaving.AirStreamPoint.RelativePressure_inwg = EnergyRecovery.AirStream2Leaving.RelativePressure_inwg;
            // Defrost points are assigned only when defrost capacity is positive; otherwise they
            // keep whatever they held before, and null if never set, which GetOutput checks.
            if (EnergyRecovery.CapacityTotalDefrost_btuHOUR > 0)
            {
                AirStreamPoint s1Defrost = new AirStreamPoint(EnergyRecovery.AirStream1LeavingDefrost);
                if (Config.UseE4AirFlowMethodology)
                {
                    // Rescales the ventilator's defrost point to the capped flow before the bypass
                    // is added back.
                    s1Defrost.UpdateFlowRates(AirStreamPointFlowInput.Actual, airflowUnderMax_scfm);
                }
                AirStream1LeavingDefrost = AirStream1Bypass + s1Defrost;
                AirStream1LeavingDefrost.RelativePressure_inwg = EnergyRecovery.AirStream1Leaving.RelativePressure_inwg;

                AirStreamPoint s2Defrost = new AirStreamPoint(EnergyRecovery.AirStream2LeavingDefrost);
                if (Config.UseE4AirFlowMethodology)
                {
                    s2Defrost.UpdateFlowRates(AirStreamPointFlowInput.Actual, returnUnderMax_scfm);
                }
                AirStream2LeavingDefrost = AirStream2Bypass + s2Defrost;
                AirStream2LeavingDefrost.RelativePressure_inwg = EnergyRecovery.AirStream2Leaving.RelativePressure_inwg;
            }
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return EnergyRecovery.RunPrePerformanceValidation(fs, dao);
        }

        /// <summary>
        /// Adds a bypass limit check to the ventilator's own results, which reads both bypass
        /// points and so needs CalculatePerformance to have run.
        /// </summary>
        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> result = EnergyRecovery.RunPostComponentPerformanceValidation(fs, dao);

            bool failed = false;
            string location = "Energy Recovery Bypass Airflow Check";
            // The format string takes the side name as {0} and the flow as {1:f0}; the maximum is
            // formatted into it up front.
            string message = "The energy recovery {0} air bypass airflow of {1:f0} SCFM is greater than the maximum of " + AirflowMaxBypass_scfm.ToString("f0") + " SCFM.";
            if (AirStream1Bypass.Airflow_SCFM > AirflowMaxBypass_scfm)
            {
                failed = true;
                result.Add(ValidationResult.Fail(string.Format(message, "outside", AirStream1Bypass.Airflow_SCFM), location));
            }
            if (AirStream2Bypass.Airflow_SCFM > AirflowMaxBypass_scfm)
            {
                failed = true;
                result.Add(ValidationResult.Fail(string.Format(message, "return", AirStream2Bypass.Airflow_SCFM), location));
            }
            // A single pass result is added only when neither side failed, so the list never holds
            // both a pass and a fail for this check.
            if (!failed)
            {
                result.Add(ValidationResult.Pass("Energy recovery bypass airflows are within acceptable parameters.", location));
            }

            return result;
        }

        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            // Assigning through the property also pushes the value to the ventilator.
            OutsideAir_scfm = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate;
        }

        internal override ModuleOutput GetOutput()
        {
            var output = ConvertToOutput<ModuleEnergyRecoveryOutput>();

            output.EnergyRecovery = EnergyRecovery.ConvertToOutput();

            output.OutsideAirFilterBank = AirStream1FilterBank?.ConvertToOutput();
            output.ExhaustAirFilterBank = AirStream2FilterBank?.ConvertToOutput();

            output.BypassAirStreamSide1 = new AirStreamOutput(AirStream1Bypass);
            output.BypassAirStreamSide2 = new AirStreamOutput(AirStream2Bypass);

            output.AirStream1Entering = new AirStreamOutput(AirStream1Entering.AirStreamPoint);
            output.AirStream1Leaving = new AirStreamOutput(AirStream1Leaving.AirStreamPoint);
            output.AirStream1LeavingDefrost = (AirStream1LeavingDefrost == null) ? null : new AirStreamOutput(AirStream1LeavingDefrost);
            output.AirStream2Entering = new AirStreamOutput(AirStream2Entering.AirStreamPoint);
            output.AirStream2Leaving = new AirStreamOutput(AirStream2Leaving.AirStreamPoint);
            output.AirStream2LeavingDefrost = (AirStream2LeavingDefrost == null) ? null : new AirStreamOutput(AirStream2LeavingDefrost);

            // Uses the ventilator's entering points, which come after any filter bank, with
            // outside air as the first point.
            if (HasFrostPotential(EnergyRecovery.AirStream1Entering, EnergyRecovery.AirStream2Entering))
            {
                output.EnergyRecoveryMessage = "Frost Warning - Conditions for frost forming on the energy recovery exists. Outside air preheat is required to prevent frost formation. Optionally, the return air humidity ratio could be lowered to prevent frost formation. See QUANOTO literature titled 'AAONAIRE ENERGY RECOVERY' for details.";
            }

            // Computed from the output's own airstream values, so it must follow their assignment
            // above.
            output.AHRI1060Certified = IsValid_AHRI1060(output);

            return output;
        }

        /// <summary>
        /// Calclulates the Outside Air (Station 2 Target Flow Rate) required for an energy recovery ventilator.
        /// </summary>
        /// <param name="mode">The operating mode to state required air flow.</param>
        /// <returns>The required air flow in standard cubic feet per minute.</returns>
        internal double CalculateRequiredOutsideAir(UnitOperationMode mode) =>
            EnergyRecovery.CalculateRequiredOutsideAir(mode);

        /// <summary>
        /// All bounds are inclusive, and the point fails if any single bound is missed.
        /// </summary>
        internal static bool IsValidAirStreamPoint_AHRI1060(AirStreamOutput air) =>
            air.DryBulb >= 35.0 && air.DryBulb <= 120.0 &&
            air.WetBulb <= 80.0 &&
            air.Grains >= 10.0 &&
            air.RelativeHumidity <= 95.0;

        /// <summary>
        /// Example: 9000 / 10000 = 0.9 passes; 13000 / 10000 = 1.3 fails.
        /// </summary>
        internal static bool IsValidSupplyFlowRatio_AHRI1060(double ratio) => ratio >= 0.8 && ratio <= 1.25;

        internal static bool IsValidPressureDifferential_AHRI1060(double differential_inwg) => differential_inwg >= -2.5 && differential_inwg <= 2.5;

        /// <summary>
        /// Compares stream 1's leaving flow with the return entering flow and checks the pressure
        /// difference between those same two points. A zero return flow gives an infinite or NaN
        /// ratio, and both fail the range check.
        /// </summary>
        internal static bool IsValid_AHRI1060(ModuleEnergyRecoveryOutput output)
        {
            AirStreamOutput o = output.AirStream1Entering;
            AirStreamOutput ra = output.AirStream2Entering;
            AirStreamOutput es = output.AirStream1Leaving;
            if (!IsValidAirStreamPoint_AHRI1060(o) || !IsValidAirStreamPoint_AHRI1060(ra))
            {
                return false;
            }

            if (!IsValidSupplyFlowRatio_AHRI1060(es.StandardVolumetricFlowRate / ra.StandardVolumetricFlowRate))
            {
                return false;
            }

            if (!IsValidPressureDifferential_AHRI1060(es.RelativePressure - ra.RelativePressure))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks 300 evenly spaced points on a straight line from p0 to p1 in dry bulb and humidity
        /// ratio, with i/300 running from 0 to 299/300, so p1 itself is not tested. It returns true
        /// at the first point where relative humidity falls outside 0 to 100 and the dry bulb is at
        /// or below 32 °F. Example: p0 at 0 °F and p1 at 70 °F gives 35 °F at i = 150.
        /// </summary>
        internal static bool HasFrostPotential(AirStreamPoint p0, AirStreamPoint p1)
        {
            double max_i = 300.0;
            double db_f = p1.DryBulb_F - p0.DryBulb_F;
            double wbh_lbmlbm = p1.HumidityRatio_lbmLBM - p0.HumidityRatio_lbmLBM;
            for (int i = 0; i < max_i; ++i)
            {
                double inc = i / max_i;
                double db = p0.DryBulb_F + db_f * inc;
                double wbh = p0.HumidityRatio_lbmLBM + wbh_lbmlbm * inc;
                PsychrometricPoint pp = new PsychrometricPoint(PsychrometricInputs.DryBulb_HumidityRatio, db, wbh, p0.Altitude_ft);
                if (pp.RelativeHumidity_percent < 0.0 || pp.RelativeHumidity_percent > 100.0)
                {
                    if (db <= 32.0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
