/*
 * Carries the air stream from the Entering connection to the Leaving connection through an
 * optional sound attenuator bank. CalculatePerformance gives the entering air to the bank, runs
 * the bank's calculation and puts the bank's leaving air on the Leaving connection. Without a
 * bank, the leaving air is built straight from the entering air. Validation and output go to the
 * bank when one is set; otherwise they return an empty result list or a zero pressure drop.
 */
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleSoundAttenuator : Module
    {
        /// <summary>
        /// Optional. Every method below checks it for null and treats a missing bank as a
        /// pass-through that changes nothing and adds no pressure drop.
        /// </summary>
        internal SoundAttenuatorBank SoundAttenuatorBank;
        #region "Connections"
        internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
        internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

        #endregion

        internal ModuleSoundAttenuator(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
            : base(mode, id, type, name)
        {
            // The list holds just these two connections, with Entering added before Leaving.
            var c = new List<ModuleConnection>(2);
            c.Add(Entering);
            c.Add(Leaving);
            this.Connections = c;
        }

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            base.OperatingMode = mode;

            // Reads the entering air, so the Entering connection must hold an AirStreamPoint
            // before this runs. The working point is rebuilt after each stage and written to
            // Leaving only at the end.
            var airStreamCurrent = new AirStreamPoint(this.Entering.AirStreamPoint);

            //Calculate all the current sound attenuator bank's info
            if (SoundAttenuatorBank != null)
            {
                SoundAttenuatorBank.AirStreamEntering = new AirStreamPoint(airStreamCurrent);
                // The bank is calculated from the air assigned just above, so that assignment must
                // stay ahead of this call.
                SoundAttenuatorBank.CalculatePerformance(mode);
                airStreamCurrent = new AirStreamPoint(SoundAttenuatorBank.AirStreamLeaving);
            }

            //Update leaving air
            this.Leaving.AirStreamPoint = new AirStreamPoint(airStreamCurrent);
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (this.SoundAttenuatorBank != null)
            {
                return this.SoundAttenuatorBank.RunPrePerformanceValidation(fs, dao);
            }
            else
            {
                // No bank means nothing to check, so the caller gets an empty list rather than
                // null.
                return new List<ValidationResult>();
            }
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {

            if (this.SoundAttenuatorBank != null)
            {
                return this.SoundAttenuatorBank.RunPostComponentPerformanceValidation(fs, dao);
            }
            else
            {
                return new List<ValidationResult>();
            }
        }

        internal override ModuleOutput GetOutput()
        {

            var o = ConvertToOutput<ModuleSoundAttenuatorOutput>();
            // The module total starts at zero and only adds the bank's air-side drop, so a module
            // without a bank reports 0 in. w.g.
            o.PressureDropTotal_inwg = 0;
            if (this.SoundAttenuatorBank != null)
            {
                o.SoundAttenuatorBank = new SoundAttenuatorBankOutput
                {
                    EnteringAir = new AirStreamOutput(this.SoundAttenuatorBank.AirStreamEntering),
                    SoundAttenuator = this.SoundAttenuatorBank.SoundAttenuator.ConvertToOutput(),
                    PressureDropTotal_inwg = this.SoundAttenuatorBank.PressureDropAirSide_inwg,
                    Velocity_fpm = this.SoundAttenuatorBank.Velocity_ftMIN
                };
                o.PressureDropTotal_inwg += o.SoundAttenuatorBank.PressureDropTotal_inwg;
            }

            return o;
        }

    }
}
