namespace QUANOTO.Platform.Performance.ModuleM2
{
    using QUANOTO.FeatureStrings;
    using QUANOTO.Platform.Calculation.Psychrometric;
    using QUANOTO.Platform.DataAccess;
    using QUANOTO.Platform.Domain.Enum;
    using QUANOTO.Platform.Domain.Objects;
    using QUANOTO.Platform.Performance.Damper;
    using QUANOTO.Platform.Performance.Module;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents the Mixing Air module.
    /// </summary>
    /// <seealso cref="ModuleBase" />
    internal class ModuleM2MixingAir : ModuleBase
    {
        /// <summary>
        /// Gets or sets the module connection outside air.
        /// </summary>
        /// <value>
        /// The module connection outside air.
        /// </value>
        public ModuleConnection ModuleConnectionEnteringOutsideAir { get; set; } = null!;

        /// <summary>
        /// Gets or sets the module connection recirculated air.
        /// </summary>
        /// <value>
        /// The module connection recirculated air.
        /// </value>
        public ModuleConnection ModuleConnectionEnteringRecirculatedAir { get; set; } = null!;

        /// <summary>
        /// Gets or sets the module connection user defined mixed air.
        /// </summary>
        /// <value>
        /// The module connection user defined mixed air.
        /// </value>
        public ModuleConnection ModuleConnectionUserDefinedEnteringMixedAir { get; set; } = null!;

        /// <summary>
        /// Gets or sets the module connection leaving mixed air.
        /// </summary>
        /// <value>
        /// The module connection leaving mixed air.
        /// </value>
        public ModuleConnection ModuleConnectionLeavingMixedAir { get; set; } = null!;

        /// <summary>
        /// Gets or sets the damper outside air.
        /// </summary>
        /// <value>
        /// The damper outside air.
        /// </value>
        public Damper DamperOutsideAir { get; set; } = null!;

        /// <summary>
        /// Gets or sets the damper recirculated air.
        /// </summary>
        /// <value>
        /// The damper recirculated air.
        /// </value>
        public Damper DamperRecirculatedAir { get; set; } = null!;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleM2MixingAir" /> class.
        /// </summary>
        /// <param name="pConfig">The p configuration.</param>
        public ModuleM2MixingAir(PerformanceConfiguration pConfig) : base(pConfig)
        {
            // The four connections are created here so that ConnectionList holds the same
            // instances the properties expose; replacing a property later leaves the list pointing
            // at the old connection.
            ModuleConnectionEnteringOutsideAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionEnteringRecirculatedAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeavingMixedAir = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ModuleConnectionUserDefinedEnteringMixedAir = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ConnectionList = new List<ModuleConnection>(4) { ModuleConnectionEnteringOutsideAir, ModuleConnectionEnteringRecirculatedAir, ModuleConnectionLeavingMixedAir,
                ModuleConnectionUserDefinedEnteringMixedAir};
        }

        #region Design

        /// <summary>
        /// Calculates the performance.
        /// </summary>
        /// <param name="operatingMode">The operating mode.</param>
        /// <param name="fs">The feature string.</param>
        /// <param name="dAO">The dao.</param>
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dAO)
        {
            // Stored before any damper is calculated, so later reads of OperatingMode match the
            // mode passed to the dampers.
            OperatingMode = operatingMode;

            // calculate airflow for module power
            AirStreamPoint airStreamOutsideAir = new AirStreamPoint();
            AirStreamPoint airStreamRecirculatedAir = new AirStreamPoint();

            //calculate each ASP with a damper is there is one
            airStreamOutsideAir = ModuleConnectionEnteringOutsideAir.AirStreamPoint.CopyOf();
            // Dampers are optional here; without one the entering outside-air point is used
            // unchanged.
            if (DamperOutsideAir != null)
            {
                //calculate OA damper
                DamperOutsideAir.AirStreamEntering = ModuleConnectionEnteringOutsideAir.AirStreamPoint.CopyOf();
                // The entering point must be assigned before CalculatePerformance, because the
                // damper computes its leaving point from it.
                DamperOutsideAir.CalculatePerformance(operatingMode);
                airStreamOutsideAir = DamperOutsideAir.AirStreamLeaving.CopyOf();
            }

            // Starts from the raw recirculated connection; this is replaced by the damper's
            // leaving point only when a damper is present.
            airStreamRecirculatedAir = ModuleConnectionEnteringRecirculatedAir.AirStreamPoint.CopyOf();
            if (DamperRecirculatedAir != null)
            {
                DamperRecirculatedAir.AirStreamEntering = ModuleConnectionEnteringRecirculatedAir.AirStreamPoint.CopyOf();
                DamperRecirculatedAir.CalculatePerformance(operatingMode);
                airStreamRecirculatedAir = DamperRecirculatedAir.AirStreamLeaving.CopyOf();
            }

            // The constructor always assigns this connection, so unless it is later set to null
            // the user-defined branch runs every time.
            if (ModuleConnectionUserDefinedEnteringMixedAir == null)
            {
                // The leaving point is mixed from the post-damper streams, so any damper effect on
                // the outside or recirculated air is carried into the mix.
                ModuleConnectionLeavingMixedAir.AirStreamPoint = AirStreamPoint.MixTwoAirStreamPoints(airStreamOutsideAir, airStreamRecirculatedAir);
            }
            else
            {
                // if input ASP has defined properties that the outside method can't provide
                if (double.IsNaN(ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.DryBulb) || double.IsNaN(ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.WetBulb))
                {
                    //calcualte user defined mixed air ASP
                    AirStreamPoint userMixedAirASP = AirStreamPoint.MixTwoAirStreamPoints(airStreamOutsideAir, airStreamRecirculatedAir);
                    //fill out the undefined properties of user defined mixed air asp (force to psychrates assumption)
                    ModuleConnectionLeavingMixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputOption.DryBulbWetBulb, userMixedAirASP.DryBulb, userMixedAirASP.WetBulb, userMixedAirASP.Altitude);
                    //fill out flow rates
                    ModuleConnectionLeavingMixedAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetric, ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.StandardVolumetricFlowRate);
                }
                else
                {
                    //take user defined mixed air argument as is
                    ModuleConnectionLeavingMixedAir.AirStreamPoint = ModuleConnectionUserDefinedEnteringMixedAir.AirStreamPoint.CopyOf();
                }



            }
            // if outside air is specified use its relative pressure
            if (airStreamOutsideAir.StandardVolumetricFlowRate > 0)
            {
                // Taking the minimum means the mixed air ends at the lower of the two entering
                // relative pressures; a stream with zero or negative standard flow is treated as
                // absent and does not pull the pressure down.
                ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure = System.Math.Min(airStreamOutsideAir.RelativePressure, ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure);
            }

            // if recriculated air is specified use its relative pressure
            if (airStreamRecirculatedAir.StandardVolumetricFlowRate > 0)
            {
                // Runs after the outside-air check, so the result is the minimum across every
                // stream with positive flow and whichever order they are applied in.
                ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure = System.Math.Min(airStreamRecirculatedAir.RelativePressure, ModuleConnectionLeavingMixedAir.AirStreamPoint.RelativePressure);
            }
        }

        #endregion

        #region Validation
        /// <summary>
        /// Runs the pre performance validation.
        /// </summary>
        /// <param name="fs">The feature string.</param>
        /// <param name="dao">The dao.</param>
        /// <returns></returns>
        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // This module adds no checks of its own before performance; an empty list means
            // nothing to report.
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Runs the post performance validation.
        /// </summary>
        /// <param name="fs">The feature string.</param>
        /// <param name="dao">The dao.</param>
        /// <returns></returns>
        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // combine damper results
            var damperOutsideAirResults = this.DamperOutsideAir?.RunPostComponentPerformanceValidation(fs, dao) ?? new List<ValidationResult>();
            // As in CalculatePerformance, dampers are optional; a missing damper contributes no
            // results.
            var damperRecirculatedAirResults = this.DamperRecirculatedAir?.RunPostComponentPerformanceValidation(fs, dao) ?? new List<ValidationResult>();

            // Results are listed with outside-air damper results first, then recirculated, and are
            // not de-duplicated.
            var maximumConditionAllowedResults = new List<ValidationResult>(damperOutsideAirResults.Count + damperRecirculatedAirResults.Count);
            maximumConditionAllowedResults.AddRange(damperOutsideAirResults);
            maximumConditionAllowedResults.AddRange(damperRecirculatedAirResults);

            return maximumConditionAllowedResults;

        }
        #endregion

        /// <summary>
        /// Get output for module.
        /// </summary>
        /// <returns></returns>
        public override ModuleOutput GetModuleOutput()
        {
            // Dampers are optional; a missing damper yields no damper output and no pressure drop.
            var moduleDamperMixingOutput = new ModuleDamperMixingOutput()
            {
                DamperOutsideAir = this.DamperOutsideAir == null ? null : new DamperOutput()
                {
                    AirVelocity = this.DamperOutsideAir.AirVelocity,
                    BladeLength = this.DamperOutsideAir.BladeLength,
                    BladeQuantity = this.DamperOutsideAir.BladeQuantity,
                    BladeThickness = this.DamperOutsideAir.BladeThickness,
                    BladeWidth = this.DamperOutsideAir.BladeWidth,
                    FreeArea = this.DamperOutsideAir.FreeArea,
                    PressureDropAirSide = this.DamperOutsideAir.PressureDropAirSide_inwg,
                },
                DamperRecirculatedAir = this.DamperRecirculatedAir == null ? null : new DamperOutput()
                {
                    AirVelocity = this.DamperRecirculatedAir.AirVelocity,
                    BladeLength = this.DamperRecirculatedAir.BladeLength,
                    BladeQuantity = this.DamperRecirculatedAir.BladeQuantity,
                    BladeThickness = this.DamperRecirculatedAir.BladeThickness,
                    BladeWidth = this.DamperRecirculatedAir.BladeWidth,
                    FreeArea = this.DamperRecirculatedAir.FreeArea,
                    PressureDropAirSide = this.DamperRecirculatedAir.PressureDropAirSide_inwg,
                },
                ModuleTypeIdentifier = this.ModuleTypeIdentifier,
                ModuleName = this.Name,
                ModuleConnections = this.ConnectionList.Select(c => c.ConvertToOutput()).ToList(),
                PressureDropEconomizer = System.Math.Max(this.DamperOutsideAir?.PressureDropAirSide_inwg ?? 0, this.DamperRecirculatedAir?.PressureDropAirSide_inwg ?? 0),
                FeatureString = this.ModuleFeatureString
            };
            return moduleDamperMixingOutput;
        }

        /// <summary>
        /// This module takes no operating conditions; the override is intentionally empty.
        /// </summary>
        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {

        }

    }
}
