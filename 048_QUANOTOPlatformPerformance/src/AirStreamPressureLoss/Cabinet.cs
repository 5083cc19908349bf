/*
 * Works out the air-side pressure loss of a cabinet from one airflow passed through two openings,
 * the cabinet opening and an air tunnel. Each opening's face area, velocity and velocity pressure
 * are written back into its OpeningDefinition. The loss is 0.8 times the gap between the two
 * velocity pressures, plus optional turn and tunnel terms. It is taken off the relative pressure
 * of a copy of the entering air stream to give the leaving one. Opening and AirTunnel must be
 * loaded, through the two-matrix constructor or by assignment, and AirStreamEntering set before
 * CalculatePerformance runs.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Services;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.AirStreamPressureLoss
{
    internal class Cabinet : IAirStreamPressureLoss
    {
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; private set; }
        public double PressureDropAirSide_inwg { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        /// <summary>
        /// Width and Height of the cabinet
        /// </summary>
        public OpeningDefinition Opening { get; set; }
        public OpeningDefinition AirTunnel { get; set; }
        public bool DoesAirFlowTurn { get; set; }
        public bool HasAirTunnelPressureDrop { get; set; }
        /// <summary>
        /// Acts as a floor on the flow used: when larger than the entering actual flow it replaces
        /// it, and left at zero the entering flow is used.
        /// </summary>
        public double AirFlowRateForPressureDrop { get; set; }
        /// <summary>
        /// Holds the flow chosen by the last calculation, e.g. entering 1500 with
        /// AirFlowRateForPressureDrop at 2000 gives 2000.
        /// </summary>
        public double AirFlowRateUsed { get; private set; }

        /// <summary>
        /// Opening and AirTunnel stay null here; they come from Load or their setters.
        /// </summary>
        public Cabinet()
        {
            AirStreamEntering = new AirStreamPoint();
            AirStreamLeaving = new AirStreamPoint();
            ActiveModesOfOperation = UnitOperationMode.All;
        }

        public Cabinet(OpeningDamperMatrix openingData, OpeningDamperMatrix airTunnelData) : this()
        {
            Load(openingData, airTunnelData);
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored first because IsComponentActive compares it against ActiveModesOfOperation.
            OperatingMode = operatingMode;

            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOn();
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            AirFlowRateUsed = Math.Max(AirStreamEntering.ActualVolumetricFlowRate, AirFlowRateForPressureDrop);

            Opening.FaceArea = Opening.Height * Opening.Width * Geometry.SQUARE_FEET_IN_SQUARE_INCH * Opening.Quantity;

            Opening.Velocity = AirFlowRateUsed / Opening.FaceArea;

            AirTunnel.FaceArea = AirTunnel.Height * AirTunnel.Width * Geometry.SQUARE_FEET_IN_SQUARE_INCH * AirTunnel.Quantity;

            AirTunnel.Velocity = AirFlowRateUsed / AirTunnel.FaceArea;

            // Example: an opening velocity of 801 gives (801 / 4005)^2 = 0.04, and a tunnel
            // velocity of 400.5 gives 0.01.
            Opening.VelocityPressure = Math.Pow(Opening.Velocity / 4005, 2);

            AirTunnel.VelocityPressure = Math.Pow(AirTunnel.Velocity / 4005, 2);

            // Math.Abs makes the term independent of which opening is faster; with the numbers
            // above, 0.8 × (0.04 − 0.01) = 0.024.
            double dp = Math.Abs(0.8 * (Opening.VelocityPressure - AirTunnel.VelocityPressure));

            PressureDropAirSide_inwg = dp;

            // The optional terms add onto the base: a turn adds one tunnel velocity pressure
            // (0.024 + 0.01), and the tunnel term adds 2.256 times it, giving 0.05656 with both.
            if (DoesAirFlowTurn)
            {
                double dpTurn = AirTunnel.VelocityPressure;
                PressureDropAirSide_inwg += dpTurn;
            }

            if (HasAirTunnelPressureDrop)
            {
                double dpAirTunnel = 2.256 * AirTunnel.VelocityPressure;
                PressureDropAirSide_inwg += dpAirTunnel;
            }

            AirStreamLeaving = AirStreamEntering.CopyOf();
            AirStreamLeaving.RelativePressure = AirStreamEntering.RelativePressure - PressureDropAirSide_inwg;
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateOpening();
        }

        /// <summary>
        /// Copies only height, width and quantity; face area, velocity and velocity pressure are
        /// filled in by each calculation.
        /// </summary>
        private void Load(OpeningDamperMatrix openingData, OpeningDamperMatrix airTunnelData)
        {
            Opening = new OpeningDefinition
            {
                Height = openingData.Opening.Height_in,
                Width = openingData.Opening.Width_in,
                Quantity = openingData.OpeningQuantity
            };

            AirTunnel = new OpeningDefinition
            {
                Height = airTunnelData.Opening.Height_in,
                Width = airTunnelData.Opening.Width_in,
                Quantity = airTunnelData.OpeningQuantity
            };
        }
    }
}
