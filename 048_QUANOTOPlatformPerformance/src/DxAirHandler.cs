/*
 * Models one air handler built from several indoor refrigerant coils that act as a single coil to
 * the rest of the unit. CalculatePerformance gives each coil a share of the entering air in
 * proportion to its face area and runs the coil. It then merges the coils' leaving air, averages
 * their leaving pressure and sums their capacities. AirStreamEntering and IndoorCoils must be
 * filled before that call, and the two validation methods only gather each coil's results.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// A refrigeration air handler does not have a fan
/// </summary>
internal sealed class DxAirHandler(
    FeatureString fs,
    int systems = 2)
{
    #region Private Fields     
    internal readonly FeatureString Fs = fs;
    /// <summary>
    /// Starts as Cooling; set it through ActiveModesOfOperation so the coils receive the same
    /// value.
    /// </summary>
    private UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling;
    #endregion
    #region Public Properties (Indoor)
    //Input
    internal double FaceAreaCoil_ft2 { get; private set; }
    internal double VelocityAirSide_ftMIN { get; private set; }
    internal double FinsPerInchCoil { get; private set; }
    internal double RowsCoil { get; private set; }

    internal double CapacityTotal_btuHOUR { get; private set; }
    internal double CapacitySensible_btuHOUR { get; private set; }
    internal double CapacityLatent_btuHOUR { get; private set; }
    #endregion
    #region Public Properties (Outdoor)
    //Input and Output
    internal double Effectiveness { get; }

    /// <summary>
    /// The caller adds the coils, and CalculatePerformance needs at least one.
    /// </summary>
    internal readonly List<IHeatExchangerAirToRefrigerant> IndoorCoils = new List<IHeatExchangerAirToRefrigerant>(systems);
    //Output
    internal AirStreamPoint AirStreamEntering { get; set; }
    internal AirStreamPoint AirStreamLeaving { get; private set; }

    internal double PressureDropAirSide_inwg { get; private set; }
    #endregion

    #region Public Properties (General)
    internal Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = [];
    //Reheat
    internal DxReheat Reheat;

    internal UnitOperationMode ActiveModesOfOperation
    {
        get => activeModesOfOperation;
        set
        {
            activeModesOfOperation = value;
            // Pushes the mode to the coils in the list at this moment; coils added afterwards keep
            // their own setting until the property is set again.
            IndoorCoils.ForEach(c => c.ActiveModesOfOperation = value);
        }
    }

    /// <summary>
    /// Used to determine if the component is part of the current operating mode
    /// </summary>
    internal UnitOperationMode OperatingMode { get; private set; }

    /// <summary>
    /// This can be extended for variable frequency (speed) compressors
    /// </summary>
    internal bool IsComponentActive =>
        ActiveModesOfOperation.HasFlag(OperatingMode);
    #endregion

    #region Internal Methods
    internal void CalculatePerformance(UnitOperationMode operatingMode)
    {
        OperatingMode = operatingMode;
        // Cleared so the += below starts over instead of adding to the previous call's result.
        AirStreamLeaving = null;

        // Total face area is the divisor for each coil's airflow share, so it must be nonzero.
        FaceAreaCoil_ft2 = IndoorCoils.Sum(coil => coil.FaceAreaCoil_ft2);

        foreach (var coil in IndoorCoils)
        {
            coil.AirStreamEntering = new AirStreamPoint(AirStreamEntering);
            // Scales the mass flow by this coil's share of face area: with 1000 lbm/h entering and
            // coils of 6 and 4 ft², the coils get 600 and 400 lbm/h.
            coil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.MassFlow, coil.AirStreamEntering.MassFlow_lbmHOUR * coil.FaceAreaCoil_ft2 / FaceAreaCoil_ft2);
            coil.CalculatePerformance(OperatingMode);
            AirStreamLeaving += coil.AirStreamLeaving;
        }
        // Replaces the merged pressure with the plain average of the coils' leaving pressures,
        // e.g. -0.5 and -0.7 inwg give -0.6. With no coils, AirStreamLeaving is still null here
        // and this line throws.
        AirStreamLeaving.RelativePressure_inwg = IndoorCoils.Sum(coil => coil.AirStreamLeaving.RelativePressure_inwg) / IndoorCoils.Count;

        // The absolute value keeps the drop positive: 0 entering and -0.6 leaving give 0.6 inwg.
        PressureDropAirSide_inwg = Math.Abs(AirStreamEntering.RelativePressure_inwg - AirStreamLeaving.RelativePressure_inwg);

        // Velocity, fin density and row count come from the first coil alone; First throws on an
        // empty list.
        var coil1 = IndoorCoils.First();
        VelocityAirSide_ftMIN = coil1.VelocityAirSide_ftMIN;
        FinsPerInchCoil = coil1.FinsPerInchCoil;
        RowsCoil = coil1.RowsCoil;

        CapacityTotal_btuHOUR = 0;
        CapacitySensible_btuHOUR = 0;
        CapacityLatent_btuHOUR = 0;
        foreach (var coil in IndoorCoils)
        {
            CapacityTotal_btuHOUR += coil.CapacityTotal_btuHOUR;
            CapacitySensible_btuHOUR += coil.CapacitySensible_btuHOUR;
            CapacityLatent_btuHOUR += coil.CapacityLatent_btuHOUR;
        }
    }


    /// <summary>
    /// Called only at the end of an iteration of the entire AHU
    /// </summary>
    internal List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        var output = new List<ValidationResult>();

        IndoorCoils.ForEach(coil => output.AddRange(coil.RunPostComponentPerformanceValidation(fs, dao)));

        // Distinct drops repeats reported by several coils, using ValidationResult's equality.
        return output.Distinct().ToList();
    }

    /// <summary>
    /// Called only at the beginning of an iteration of the entire AHU
    /// </summary>
    internal List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        var output = new List<ValidationResult>();

        IndoorCoils.ForEach(coil => output.AddRange(coil.RunPrePerformanceValidation(fs, dao)));
        // Unlike the post-performance check, repeats are kept here.
        return output;
    }
    #endregion
}
