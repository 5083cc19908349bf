/*
 * Wraps an optional air mixer bank as a performance module with one entering and one leaving air
 * connection. CalculatePerformance copies the entering connection's air point into the bank, runs
 * the bank, and copies the bank's leaving point to the leaving connection. With no bank, the
 * entering point passes straight through. The validation calls and GetModuleOutput use the same
 * bank, and return empty results or a zero pressure drop when it is null. The entering point has
 * to be set before CalculatePerformance runs, and the output reflects the last calculation.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleAirMixer : ModuleBase
    {
        public ModuleConnection ModuleConnectionEntering { get; set; } = null;
        public ModuleConnection ModuleConnectionLeaving { get; set; } = null;

        public AirMixerBank AirMixerBank { get; set; } = null;

        /// <summary>
        /// Both connections are built here and put in ConnectionList, so the base class's
        /// EnteringConnections and LeavingConnections filters each find exactly one.
        /// </summary>
        public ModuleAirMixer(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };
        }
        public override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;

            //STEP 1: Create a default air stream entering point
            AirStreamPoint results = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            //STEP 2: Calculate performance for each air mixer stage (air mixer bank loops in each air mixer then)
            if (AirMixerBank != null)
            {
                // Each hand-off uses CopyOf, so the bank works on its own point and later changes
                // inside it do not reach the entering connection's point; the same applies to the
                // copy taken from its leaving point.
                AirMixerBank.AirStreamEntering = results.CopyOf();
                AirMixerBank.CalculatePerformance(mode);
                results = AirMixerBank.AirStreamLeaving.CopyOf();
            }

            //STEP 3: Set leaving connection
            ModuleConnectionLeaving.AirStreamPoint = results.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (AirMixerBank != null)
            {
                return AirMixerBank.RunPrePerformanceValidation(fs, dao);

            }
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (AirMixerBank != null)
            {

                return AirMixerBank.RunPostComponentPerformanceValidation(fs, dao);
            }
            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            // ConvertToOutput fills the common module fields. The pressure drop total starts at
            // zero and only the bank adds to it, so a module without a bank reports zero and
            // leaves MainAirMixer unset.
            var output = ModuleUtility.ConvertToOutput<ModuleAirMixerOutput>(this);

            //Setup pressure drops.
            output.PressureDropAirMixers = 0;

            if (AirMixerBank != null)
            {
                // AirMixers is a deferred Select, so each mixer's ConvertToOutput runs when the
                // output is enumerated, not here.
                output.MainAirMixer = new AirMixerBankOutput
                {
                    EnteringAir = AirMixerBank.AirStreamEntering.ConvertToOutput(),
                    AirMixers = AirMixerBank.AirMixers.Select(mixer => mixer.ConvertToOutput()),
                    PressureDropAirSide = AirMixerBank.PressureDropAirSide_inwg,
                    Velocity = AirMixerBank.Velocity_ftMIN
                };
                output.PressureDropAirMixers += output.MainAirMixer.PressureDropAirSide;
            }

            return output;
        }
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
        }
    }
}
