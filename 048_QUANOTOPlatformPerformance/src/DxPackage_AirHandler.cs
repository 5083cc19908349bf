/*
 * Computes the air-side performance of a group of indoor DX coils. CalculatePerformance splits the
 * entering air mass flow among the coils in proportion to face area and runs each coil. It then
 * mixes the leaving streams, averages their leaving pressures and sums their capacities. The coil
 * lists and the per-system volumes are filled from outside. Validation gathers the results of each
 * indoor coil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;

namespace QUANOTO.Platform.Performance
{
    internal class DxPackage_AirHandler
    {
        #region Properties

        internal List<IHeatExchangerAirToRefrigerant> IndoorCoils;
        /// <summary>
        /// No method of this class reads the reheat coils; only IndoorCoils take part in
        /// performance and validation.
        /// </summary>
        internal List<IHeatExchangerAirToRefrigerant> ReheatCoils;

        /// <summary>
        /// Summation of coil vol by refrigeration system id
        /// </summary>
        internal Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();

        internal AirStreamPoint AirStreamEntering { get; set; }
        internal AirStreamPoint AirStreamLeaving { get; private set; }
        internal double PressureDropAirSide_inwg { get; private set; }
        internal double FaceAreaCoil_ft2 { get; private set; }
        internal double VelocityAirSide_ftMIN { get; private set; }
        internal double FinsPerInchCoil { get; private set; }
        internal double RowsCoil { get; private set; }
        internal double CapacityTotal_btuHOUR { get; private set; }
        internal double CapacitySensible_btuHOUR { get; private set; }
        internal double CapacityLatent_btuHOUR { get; private set; }
        internal double Effectiveness { get; }

        internal UnitOperationMode ActiveModesOfOperation { get; set; }
        internal UnitOperationMode OperatingMode { get; private set; }
        internal bool IsComponentActive { get; private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// The systems argument only sets the starting capacity of the indoor list.
        /// </summary>
        internal DxPackage_AirHandler(int systems = 2)
        {
            IndoorCoils = new List<IHeatExchangerAirToRefrigerant>(systems);
            ReheatCoils = new List<IHeatExchangerAirToRefrigerant>(2);
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Needs AirStreamEntering set and at least one indoor coil. With no coils, the total face
        /// area is zero and First throws.
        /// </summary>
        internal void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            AirStreamLeaving = null;
            FaceAreaCoil_ft2 = IndoorCoils.Sum(coil => coil.FaceAreaCoil_ft2);
            foreach (var ihx in IndoorCoils)
            {
                ihx.AirStreamEntering = AirStreamEntering.CopyOf();
                // Each coil gets a copy of the entering air, scaled by its share of face area.
                // Coils of 6 and 4 ft² with 1000 lb/min entering receive 600 and 400.
                ihx.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.MassFlowRate, ihx.AirStreamEntering.MassFlowRate * ihx.FaceAreaCoil_ft2 / FaceAreaCoil_ft2);
                ihx.CalculatePerformance(OperatingMode);
                AirStreamLeaving = AirStreamPoint.MixTwoAirStreamPoints(AirStreamLeaving, ihx.AirStreamLeaving);
            }
            // Leaving pressure is the plain mean over the coils, not weighted by flow. The package
            // pressure drop is the absolute gap from the entering pressure.
            AirStreamLeaving.RelativePressure = IndoorCoils.Sum(coil => coil.AirStreamLeaving.RelativePressure) / IndoorCoils.Count;
            PressureDropAirSide_inwg = Math.Abs(AirStreamEntering.RelativePressure - AirStreamLeaving.RelativePressure);
            // Velocity, fins and rows come from the first coil only.
            var indoorHeatExchanger = IndoorCoils.First();
            VelocityAirSide_ftMIN = indoorHeatExchanger.VelocityAirSide_ftMIN;
            FinsPerInchCoil = indoorHeatExchanger.FinsPerInchCoil;
            RowsCoil = indoorHeatExchanger.RowsCoil;
            // Totals are reset before summing, so repeated calls don't accumulate.
            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            foreach (var ihx in IndoorCoils)
            {
                CapacityTotal_btuHOUR += ihx.CapacityTotal_btuHOUR;
                CapacitySensible_btuHOUR += ihx.CapacitySensible_btuHOUR;
                CapacityLatent_btuHOUR += ihx.CapacityLatent_btuHOUR;
            }
        }

        internal List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var output = new List<ValidationResult>();
            IndoorCoils.ForEach(coil => {
                output.AddRange(coil.RunPostComponentPerformanceValidation(fs, dao));
            });
            // Duplicate results from several coils are merged using ValidationResult's default
            // equality; the pre-performance list below is not deduplicated.
            return output.Distinct().ToList();
        }

        internal List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var output = new List<ValidationResult>();
            IndoorCoils.ForEach(coil => {
                output.AddRange(coil.RunPrePerformanceValidation(fs, dao));
            });
            return output;
        }

        #endregion
    }
}
