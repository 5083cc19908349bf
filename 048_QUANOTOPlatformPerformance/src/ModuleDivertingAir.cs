/*
 * Splits one entering air stream into a primary and a secondary leaving stream by mass-flow
 * fraction. The fractions come from the unit's operating condition, chosen by module type in
 * UpdateOperatingConditions, or from per-module inputs in LoadOperatingConditions.
 * CalculatePerformance then builds each leaving point from the entering point and scales its mass
 * flow by its fraction. GetOutput reads the leaving points, so it reports meaningful airflows only
 * after CalculatePerformance has run. Entering.AirStreamPoint is read without a null check.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleDivertingAir : Module
    {
        #region "Fields"

        /// <summary>
        /// Absolute mass-flow targets, recomputed on each CalculatePerformance call as entering
        /// mass flow times the matching fraction.
        /// </summary>
        private double DesiredLeavingPrimaryMassFlow_lbmHOUR;
        private double DesiredLeavingSecondaryMassFlow_lbmHOUR;

        /// <summary>
        /// Entering supplies the air state; both leaving connections receive points derived from
        /// it, differing only in flow.
        /// </summary>
        internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering, AirStreamLocation.None);
        internal ModuleConnection LeavingPrimary = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.None);
        internal ModuleConnection LeavingSecondary = new ModuleConnection(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.None);
        /// <summary>
        /// Fractions are applied to entering mass flow. UpdateOperatingConditions and
        /// LoadOperatingConditions both keep them summing to 1.
        /// </summary>
        internal double DesiredLeavingPrimaryMassFlow_fraction;
        /// <summary>
        /// Example: a bypass fraction of 0.3 gives primary 0.7 and secondary 0.3, so the two legs
        /// together carry the whole entering flow.
        /// </summary>
        internal double DesiredLeavingSecondaryMassFlow_fraction;

        #endregion

        #region "Public Constructors"

        internal ModuleDivertingAir(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
        {
            this.Connections = new List<ModuleConnection>()
            {
                Entering,
                LeavingPrimary,
                LeavingSecondary
            };
        }

        #endregion

        #region "Methods"

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;
            // Only negative fractions are rejected; a fraction of zero is accepted and yields a
            // leg with zero mass flow.
            if (this.DesiredLeavingPrimaryMassFlow_fraction >= 0)
            {
                // Example: 10,000 lbm/h entering with a primary fraction of 0.7 gives 7,000 lbm/h
                // leaving primary.
                this.DesiredLeavingPrimaryMassFlow_lbmHOUR = this.Entering.AirStreamPoint.MassFlow_lbmHOUR * this.DesiredLeavingPrimaryMassFlow_fraction;
                // A new point is built from the entering point before its flow is changed, so the
                // flow update lands on that new object and not on Entering's.
                this.LeavingPrimary.AirStreamPoint = new AirStreamPoint(this.Entering.AirStreamPoint);
                this.LeavingPrimary.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.lbmHOUR, this.DesiredLeavingPrimaryMassFlow_lbmHOUR);
            }
            else
            {
                // The message shows the fraction to two decimals, while Data keeps its full string
                // form under "PriMassFrac".
                throw new PlatformException(fs, $"The primary mass flow fraction is invalid ({this.DesiredLeavingPrimaryMassFlow_fraction :f2})."){ Data = { { "PriMassFrac", this.DesiredLeavingPrimaryMassFlow_fraction.ToString() } } };
            }

            // The primary check runs first, so if both fractions are negative only the primary one
            // is reported, and if only this one fails, LeavingPrimary has already been updated.
            if (this.DesiredLeavingSecondaryMassFlow_fraction >= 0)
            {
                this.DesiredLeavingSecondaryMassFlow_lbmHOUR = this.Entering.AirStreamPoint.MassFlow_lbmHOUR * this.DesiredLeavingSecondaryMassFlow_fraction;
                this.LeavingSecondary.AirStreamPoint = new AirStreamPoint(this.Entering.AirStreamPoint);
                this.LeavingSecondary.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.lbmHOUR, this.DesiredLeavingSecondaryMassFlow_lbmHOUR);
            }
            else
            {
                throw new PlatformException(fs, $"The secondary mass flow fraction is invalid ({this.DesiredLeavingSecondaryMassFlow_fraction :f2})."){ Data = { { "SecMassFrac", this.DesiredLeavingSecondaryMassFlow_fraction.ToString() } } };
            }
        }

        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            double returnAirBypassFraction;
            // ReturnAirBypass and MixedAirBypass take their fraction from the matching field of
            // the operating condition. FlueExhaust forces zero, sending all flow to the primary
            // leg, and any other module type throws.
            switch (this.Type)
            {
                case ModuleTypeEnum.ReturnAirBypass:
                    returnAirBypassFraction = oc.ReturnAirBypassFraction;
                    break;
                case ModuleTypeEnum.FlueExhaust:
                    returnAirBypassFraction = 0;
                    break;
                case ModuleTypeEnum.MixedAirBypass:
                    returnAirBypassFraction = oc.MixedAirBypassFraction;
                    break;
                default:
                    throw new NotImplementedException($"Received unhandled/invalid ModuleType ({this.Type}).");
            }

            // Example: a mixed-air bypass fraction of 0.25 sets primary to 0.75 and secondary to
            // 0.25.
            this.DesiredLeavingPrimaryMassFlow_fraction = 1 - returnAirBypassFraction;
            this.DesiredLeavingSecondaryMassFlow_fraction = returnAirBypassFraction;
        }

        internal override ModuleOutput GetOutput()
        {
            var outputModule = ConvertToOutput<ModuleDivertingAirOutput>();
            outputModule.DivertingAirOutput = new DivertingAirOutput
            {
                DesiredLeavingPrimaryMassFlowFraction = DesiredLeavingPrimaryMassFlow_fraction,
                DesiredLeavingSecondaryMassFlowFraction = DesiredLeavingSecondaryMassFlow_fraction,
                IncomingAirflow_ACFM = Entering.AirStreamPoint.Airflow_ACFM,
                IncomingAirflow_SCFM = Entering.AirStreamPoint.Airflow_SCFM,
                PrimaryLeavingAirflow_ACFM = LeavingPrimary.AirStreamPoint.Airflow_ACFM,
                PrimaryLeavingAirflow_SCFM = LeavingPrimary.AirStreamPoint.Airflow_SCFM,
                SecondaryLeavingAirflow_ACFM = LeavingSecondary.AirStreamPoint.Airflow_ACFM,
                SecondaryLeavingAirflow_SCFM = LeavingSecondary.AirStreamPoint.Airflow_SCFM
            };
            return outputModule;
        }

        internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
        {
            if (oc != null)
            {
                // Overrides the primary fraction and sets the secondary to the remainder, only when
                // conditions are supplied. A null argument leaves both fractions as they were.
                this.DesiredLeavingPrimaryMassFlow_fraction = oc.GetDouble(ModuleInputs.DivertingAirAttemptedLeavingPrimaryMassFlow);
                // Example: a supplied primary fraction of 0.6 leaves 0.4 for the secondary.
                this.DesiredLeavingSecondaryMassFlow_fraction = 1 - this.DesiredLeavingPrimaryMassFlow_fraction;
            }
        }

        #endregion
    }
}
