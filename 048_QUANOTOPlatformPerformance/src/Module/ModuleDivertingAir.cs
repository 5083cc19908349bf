/*
 * Splits one entering air stream into two leaving streams by mass-flow fractions. Both leaving
 * streams are copies of the entering conditions, each with its mass flow scaled by its own
 * fraction. LoadModuleOperatingConditions sets the primary fraction from module inputs and makes
 * the secondary the remainder. CalculatePerformance then applies the fractions, throwing a
 * PlatformException for a negative one. The module has no validation of its own, and its output
 * reports the fractions together with the actual and standard flows on all three connections.
 */
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance.Module
{
    class ModuleDivertingAir : ModuleBase
    {
        /// <summary>
        /// Holds working values only. These are recomputed on every CalculatePerformance call and
        /// are not exported.
        /// </summary>
        private double DesiredLeavingPrimaryMassFlow { get; set; }
        
        private double DesiredLeavingSecondaryMassFlow { get; set; }

        /// <summary>
        /// Nothing in CalculatePerformance requires the two fractions to sum to one. Only
        /// LoadModuleOperatingConditions ties them together.
        /// </summary>
        public double DesiredLeavingPrimaryMassFlowFraction { get; set; }

        public double DesiredLeavingSecondaryMassFlowFraction { get; set; }

        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeavingPrimary { get; set; }
        public ModuleConnection ModuleConnectionLeavingSecondary { get; set; }

        public ModuleDivertingAir(PerformanceConfiguration config) :
            base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeavingPrimary = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ModuleConnectionLeavingSecondary = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ConnectionList = new List<ModuleConnection>(3) {ModuleConnectionEntering, ModuleConnectionLeavingPrimary, ModuleConnectionLeavingSecondary};

            DesiredLeavingPrimaryMassFlow = 0;
            DesiredLeavingSecondaryMassFlow = 0;
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // Example: an entering mass flow of 10 with a primary fraction of 0.6 gives a primary
            // of 6. A secondary fraction of 0.4 then gives 4. A fraction of zero is accepted and
            // yields zero flow.
            if (DesiredLeavingPrimaryMassFlowFraction >= 0)
            {
                DesiredLeavingPrimaryMassFlow = ModuleConnectionEntering.AirStreamPoint.MassFlowRate * DesiredLeavingPrimaryMassFlowFraction;
                // The leaving point starts as a full copy of the entering conditions, and then
                // only its mass flow is overwritten.
                ModuleConnectionLeavingPrimary.AirStreamPoint = ModuleConnectionEntering.AirStreamPoint.CopyOf();
                ModuleConnectionLeavingPrimary.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.SetMassFlow, DesiredLeavingPrimaryMassFlow);
            }
            else
            {
                // The offending fraction is attached to the exception's Data under "PriMassFrac"
                // as text.
                var exception = new PlatformException(fs, "The primary mass flow fraction is invalid.");
                exception.Data.Add("PriMassFrac", DesiredLeavingPrimaryMassFlowFraction.ToString());
                throw exception;
            }

            // The primary leaving point has already been written when this check runs. A negative
            // secondary therefore throws after the primary connection has changed.
            if (DesiredLeavingSecondaryMassFlowFraction >= 0)
            {
                DesiredLeavingSecondaryMassFlow = ModuleConnectionEntering.AirStreamPoint.MassFlowRate * DesiredLeavingSecondaryMassFlowFraction;
                ModuleConnectionLeavingSecondary.AirStreamPoint = ModuleConnectionEntering.AirStreamPoint.CopyOf();
                ModuleConnectionLeavingSecondary.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.SetMassFlow, DesiredLeavingSecondaryMassFlow);
            }
            else
            {
                var exception = new PlatformException(fs, "The secondary mass flow fraction is invalid.");
                exception.Data.Add("SecMassFrac", DesiredLeavingSecondaryMassFlowFraction.ToString());
                throw exception;
            }
        }

        /// <summary>
        /// Both validation hooks return empty lists, so this module never reports validation
        /// results.
        /// </summary>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            var moduleOutput = ModuleUtility.ConvertToOutput<ModuleDivertingAirOutput>(this);
            moduleOutput.DivertingAirOutput = new DivertingAirOutput
                {
                    DesiredLeavingPrimaryMassFlowFraction = DesiredLeavingPrimaryMassFlowFraction,
                    DesiredLeavingSecondaryMassFlowFraction = DesiredLeavingSecondaryMassFlowFraction,
                    IncomingAirFlowActual = ModuleConnectionEntering.AirStreamPoint.ActualVolumetricFlowRate,
                    IncomingAirFlowStandard = ModuleConnectionEntering.AirStreamPoint.StandardVolumetricFlowRate,
                    PrimaryLeavingAirFlowActual = ModuleConnectionLeavingPrimary.AirStreamPoint.ActualVolumetricFlowRate,
                    PrimaryLeavingAirFlowStandard = ModuleConnectionLeavingPrimary.AirStreamPoint.StandardVolumetricFlowRate,
                    SecondaryLeavingAirFlowActual = ModuleConnectionLeavingSecondary.AirStreamPoint.ActualVolumetricFlowRate,
                    SecondaryLeavingAirFlowStandard = ModuleConnectionLeavingSecondary.AirStreamPoint.StandardVolumetricFlowRate
                };
            return moduleOutput;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // A null input leaves the current fractions as they are; the primary fraction is
            // loaded here and the secondary set to the remainder.
            if (moduleOperatingConditions != null)
            {
                // Example: a loaded value of 0.7 gives a secondary of 0.3. A loaded value of 1.2
                // gives a secondary of -0.2, which makes the next CalculatePerformance throw for
                // the secondary fraction.
                DesiredLeavingPrimaryMassFlowFraction = moduleOperatingConditions.GetDouble(ModuleInputs.DivertingAirAttemptedLeavingPrimaryMassFlow);
                DesiredLeavingSecondaryMassFlowFraction = 1 - DesiredLeavingPrimaryMassFlowFraction;
            }
        }
    }
}
