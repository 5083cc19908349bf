/*
 * Passes the air stream on the Entering connection through an optional AirMixerBank and writes the
 * result to the Leaving connection; with no bank, the leaving conditions equal the entering ones.
 * Validation is handed to the bank when there is one, and otherwise returns an empty list. The
 * output adds the bank's entering air, mixer, air-side pressure drop and velocity to the base
 * module output.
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
/// Air mixer module. 
/// </summary>
internal class ModuleAirMixer : Module
{
    internal AirMixerBank? AirMixerBank;
    /// <summary>
    /// These two are the module's only connections, and the constructor puts them in Connections so
    /// the base class's entering/leaving filters and output conversion include them.
    /// </summary>
    internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
    internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

    internal ModuleAirMixer(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
    {
        Connections = [Entering, Leaving];
    }

    // --------------------------------------------------------------------
    // Calculation
    // --------------------------------------------------------------------
    
    internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
    {
        OperatingMode = mode;

        // Works on a new AirStreamPoint built from the entering point, not on the connection's own
        // instance.
        var upstreamAirStreamPoint = new AirStreamPoint(Entering.AirStreamPoint);

        if (AirMixerBank != null)
        {
            // pass air conditions to air mixers
            AirMixerBank.AirStreamEntering = new AirStreamPoint(upstreamAirStreamPoint);
            // The entering point is set on the bank before this call, and AirStreamLeaving is read
            // only after it.
            AirMixerBank.CalculatePerformance(mode);

            // get the leaving conditions from the air mixers
            upstreamAirStreamPoint = new AirStreamPoint(AirMixerBank.AirStreamLeaving);
        }

        // With no bank, this is simply the entering point passed straight through.
        Leaving.AirStreamPoint = new AirStreamPoint(upstreamAirStreamPoint);
    }

    // --------------------------------------------------------------------
    // Validation
    // --------------------------------------------------------------------

    internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        if (AirMixerBank != null)
        {
            return AirMixerBank.RunPrePerformanceValidation(fs, dao);
        }
        return [];
    }

    internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        if (AirMixerBank != null)
        {
            var results = AirMixerBank.RunPostComponentPerformanceValidation(fs, dao);

            return results;
        }

        return [];
    }

    // ----------------------------------
    // Output
    // ----------------------------------

    internal override ModuleOutput GetOutput()
    {
        var output = ConvertToOutput<ModuleAirMixerOutput>();

        // The total starts at zero, so a module without a bank reports 0 inwg; a bank air-side
        // drop of 0.15 inwg gives a total of 0.15.
        output.PressureDropTotal_inwg = 0;

        if (AirMixerBank != null)
        {
            output.AirMixerBank = new AirMixerBankOutput
            {
                EnteringAir = new AirStreamOutput(AirMixerBank.AirStreamEntering),
                AirMixer = AirMixerBank.AirMixer.ConvertToOutput(),
                PressureDropAirSide_inwg = AirMixerBank.PressureDropAirSide_inwg,
                Velocity_fpm = AirMixerBank.Velocity_fpm,
            };
            output.PressureDropTotal_inwg += output.AirMixerBank.PressureDropAirSide_inwg;
        }

        return output;
    }
}
