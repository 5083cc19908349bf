/*
 * Passes air through an optional sound attenuator bank between the module's entering and leaving
 * connections. CalculatePerformance copies the entering air into the bank and runs it, then copies
 * the bank's leaving air to the leaving connection. With no bank, the leaving connection receives
 * an unchanged copy of the entering air. Validation and output delegate to the bank when one is
 * set and otherwise return empty results or a zero pressure drop.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    /// <inheritdoc/>
    internal class ModuleSoundAttenuator : ModuleBase
    {
        /// <inheritdoc/>
        public ModuleConnection ModuleConnectionEntering { get; set; }
        /// <inheritdoc/>
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        /// <inheritdoc/>
        public SoundAttenuatorBank SoundAttenuatorBank { get; set; }

        /// <param name="config"></param>
        public ModuleSoundAttenuator(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.ENTERING);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.LEAVING);
            // The connection list holds exactly the entering and leaving connections, in that
            // order.
            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };
        }

        /// <inheritdoc/>
        public override void CalculatePerformance(UnitOperationMode mode, FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            OperatingMode = mode;
            // Each point is copied on the way in and out, so the bank and the two connections
            // never share one air-point object.
            AirStreamPoint airStreamPoint = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            if (SoundAttenuatorBank != null)
            {
                SoundAttenuatorBank.AirStreamEntering = airStreamPoint.CopyOf();
                SoundAttenuatorBank.CalculatePerformance(mode);

                // The working point is replaced by the bank's result only when a bank exists;
                // otherwise it stays the entering copy.
                airStreamPoint = SoundAttenuatorBank.AirStreamLeaving.CopyOf();
            }

            ModuleConnectionLeaving.AirStreamPoint = airStreamPoint.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            if (SoundAttenuatorBank != null)
            {
                return SoundAttenuatorBank.RunPrePerformanceValidation(fs, dao);
            }

            // No bank means no pre-performance checks, so an empty list is returned.
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
        {
            if (SoundAttenuatorBank != null)
            {
                return SoundAttenuatorBank.RunPostComponentPerformanceValidation(fs, dao);
            }

            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleSoundAttenuatorOutput output = ModuleUtility.ConvertToOutput<ModuleSoundAttenuatorOutput>(this);
            // The total starts at zero so that a module without a bank reports a zero attenuator
            // pressure drop.
            output.PressureDropSoundAttenuators = 0.0;

            if (SoundAttenuatorBank != null)
            {
                output.MainSoundAttenuator = new SoundAttenuatorBankOutput
                {
                    EnteringAir = SoundAttenuatorBank.AirStreamEntering.ConvertToOutput(),
                    SoundAttenuators = SoundAttenuatorBank.SoundAttenuators.Select(attenuator => attenuator.ConvertToOutput()),
                    PressureDropAirSide = SoundAttenuatorBank.PressureDropAirSide_inwg,
                    Velocity = SoundAttenuatorBank.Velocity_ftMIN
                };

                // Only the main bank's air-side pressure drop is added, so the total equals that
                // single drop.
                output.PressureDropSoundAttenuators += output.MainSoundAttenuator.PressureDropAirSide;
            }

            return output;
        }

        /// <summary>
        /// This module takes no operating-condition inputs.
        /// </summary>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // Do nothing
        }
    }
}
