/*
 * Models a DX air handler made of parallel indoor coils. CalculatePerformance splits the entering
 * air between the coils by face area, runs each coil, and mixes their outlets into one leaving
 * stream, summing or averaging their other results. AirStreamEntering and IndoorCoils must be set
 * before that call. The two validation methods gather results from every indoor coil, for before
 * and after the performance run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Performance.Refrigeration {
    internal class RefrigerationBundleDxAirHandler {
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; private set; }
        public double PressureDropAirSide { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive { get; private set; }
        public List<IHeatExchangerAirToRefrigerant> IndoorCoils { get; set; }
        public List<IHeatExchangerAirToRefrigerant> ReheatCoils { get; set; }
        public double FaceAreaCoil_ft2 { get; private set; }
        public Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume>();
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; private set; }
        public double RowsCoil { get; private set; }
        public string Model { get; private set; }
        public double CapacityTotal_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityLatent_btuHR { get; private set; }
        /// <summary>
        ///   Calculates the performance of this component.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode) {
            OperatingMode = operatingMode;
            // Reset to null so the mixing loop starts fresh on each call instead of folding in the
            // previous run's leaving air.
            AirStreamLeaving = null;
            // Total face area is the divisor for each coil's share of the air. At least one coil
            // is needed: with none, AirStreamLeaving stays null and the reads after the loop fail.
            FaceAreaCoil_ft2 = IndoorCoils.Sum(coil => coil.FaceAreaCoil_ft2);


            foreach (IHeatExchangerAirToRefrigerant coil in IndoorCoils) {
                // Each coil gets its own copy, so rescaling its flow does not touch the shared
                // entering stream.
                coil.AirStreamEntering = AirStreamEntering.CopyOf();
                // Mass flow is split in proportion to face area. With coils of 6 and 4 ft² (10 in
                // total) and 1000 entering, they get 600 and 400.
                coil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.MassFlowRate, coil.AirStreamEntering.MassFlowRate * coil.FaceAreaCoil_ft2 / FaceAreaCoil_ft2);
                coil.CalculatePerformance(OperatingMode);
                // Each coil's outlet is mixed into the running result; on the first pass the
                // running result is still null.
                AirStreamLeaving = AirStreamPoint.MixTwoAirStreamPoints(AirStreamLeaving, coil.AirStreamLeaving);

            }

            // Set after mixing as the plain mean of the coil outlet pressures, not weighted by
            // flow, so -0.3 and -0.5 give -0.4.
            AirStreamLeaving.RelativePressure = IndoorCoils.Sum(coil => coil.AirStreamLeaving.RelativePressure) / IndoorCoils.Count();
            PressureDropAirSide = Math.Abs(AirStreamEntering.RelativePressure - AirStreamLeaving.RelativePressure);
            // Velocity, fins and rows are taken from the first coil alone and stand for the whole
            // bundle.
            VelocityAirSide_ftMIN = IndoorCoils.First().VelocityAirSide_ftMIN;
            FinsPerInchCoil = IndoorCoils.First().FinsPerInchCoil;
            RowsCoil = IndoorCoils.First().RowsCoil;
            // Capacities add because each coil treats a separate share of the air.
            CapacityTotal_btuHR = IndoorCoils.Sum(coil => coil.CapacityTotal_btuHR);
            CapacitySensible_btuHR = IndoorCoils.Sum(coil => coil.CapacitySensible_btuHR);
            CapacityLatent_btuHR = IndoorCoils.Sum(coil => coil.CapacityLatent_btuHR);
        }

        public double Effectiveness { get; }

        /// <summary>
        ///   This method checks that the component performed to safe levels before the model continues execution.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao) {
            List<ValidationResult> output = new List<ValidationResult>();

            IndoorCoils.ForEach((IHeatExchangerAirToRefrigerant coil) => {
                output.AddRange(coil.RunPostComponentPerformanceValidation(fs, dao));
            });

            // Distinct uses ValidationResult's own equality, so an identical finding from several
            // coils is listed once.
            return output.Distinct().ToList();
        }

        /// <summary>
        ///   Runs component specific checks before the model runs performance.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao) {
            List<ValidationResult> output = new List<ValidationResult>();
            IndoorCoils.ForEach((IHeatExchangerAirToRefrigerant coil) => {
                output.AddRange(coil.RunPrePerformanceValidation(fs, dao));
            });

            // Unlike the post-run check, results are returned as collected, with repeats kept.
            return output;
        }
    }
}
