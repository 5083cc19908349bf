/*
 * Treats several indoor DX coils as one air handler section. CalculatePerformance divides the
 * entering airflow among IndoorCoils by face area, runs each coil and mixes their leaving air.
 * From that it derives the pressure drop, coil geometry and summed capacities. Both validation
 * methods gather the results of each indoor coil.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using UnitOperationMode = QUANOTO.Platform.Domain.Enum.UnitOperationMode;

namespace QUANOTO.Platform.Performance
{
    internal class RefrigerationBundleDxAirHandler
    {
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; private set; }
        public double PressureDropAirSide { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive { get; private set; }
        public List<IHeatExchangerAirToRefrigerant> IndoorCoils { get; set; }
        public List<IHeatExchangerAirToRefrigerant> ReheatCoils { get; set; }
        public double FaceAreaCoil_ft2 { get; private set; }
        public double VelocityAirSide_ftMIN { get; private set; }
        public double FinsPerInchCoil { get; private set; }
        public double RowsCoil { get; private set; }
        public string Model { get; private set; }
        public double CapacityTotal_btuHR { get; private set; }
        public double CapacitySensible_btuHR { get; private set; }
        public double CapacityLatent_btuHR { get; private set; }
        public double Effectiveness { get; }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            AirStreamLeaving = null;
            // The total face area is the divisor for the split below. It must be above zero and
            // IndoorCoils must hold at least one coil, otherwise the later reads of
            // AirStreamLeaving and First fail.
            FaceAreaCoil_ft2 = IndoorCoils.Sum(coil => coil.FaceAreaCoil_ft2);
            foreach (IHeatExchangerAirToRefrigerant coil in IndoorCoils)
            {
                // Each coil receives CopyOf the entering air, and then its mass flow is scaled by
                // its share of face area. For example, coils of 6 and 4 ft² with 100 lbmol/h
                // entering receive 60 and 40.
                coil.AirStreamEntering = AirStreamEntering.CopyOf();
                coil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.MassFlowRate__lbmolHour,
                                                       coil.AirStreamEntering.MassFlowRate * coil.FaceAreaCoil_ft2 / FaceAreaCoil_ft2);
                coil.CalculatePerformance(OperatingMode);
                // AirStreamLeaving was reset to null above, so the mix is rebuilt from this run's
                // coils alone.
                AirStreamLeaving = AirStreamPoint.MixTwoAirStreamPoints(AirStreamLeaving, coil.AirStreamLeaving);
            }

            // The mixed air's relative pressure is replaced by the plain average of the coils'
            // leaving pressures; for example, -0.4 and -0.6 give -0.5.
            AirStreamLeaving.RelativePressure = IndoorCoils.Sum(coil => coil.AirStreamLeaving.RelativePressure) / IndoorCoils.Count;

            // Abs keeps the drop positive whichever of the two pressures is larger.
            PressureDropAirSide = Math.Abs(AirStreamEntering.RelativePressure - AirStreamLeaving.RelativePressure);
            // Velocity, fin density and rows are read from the first coil only.
            VelocityAirSide_ftMIN = IndoorCoils.First().VelocityAirSide_ftMIN;
            FinsPerInchCoil = IndoorCoils.First().FinsPerInchCoil;
            RowsCoil = IndoorCoils.First().RowsCoil;
            CapacityTotal_btuHR = IndoorCoils.Sum(coil => coil.CapacityTotal_btuHOUR);
            CapacitySensible_btuHR = IndoorCoils.Sum(coil => coil.CapacitySensible_btuHOUR);
            CapacityLatent_btuHR = IndoorCoils.Sum(coil => coil.CapacityLatent_btuHOUR);
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> output = new List<ValidationResult>();
            IndoorCoils.ForEach(coil => output.AddRange(coil.RunPostComponentPerformanceValidation(fs, dao)));
            // Distinct drops repeats, judged by ValidationResult's equality, so a result reported
            // by several coils appears once.
            return output.Distinct().ToList();
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> output = new List<ValidationResult>();
            // Unlike the post-performance check, repeated results from different coils are kept
            // here.
            IndoorCoils.ForEach(coil => output.AddRange(coil.RunPrePerformanceValidation(fs, dao)));
            return output;
        }
    }
}
