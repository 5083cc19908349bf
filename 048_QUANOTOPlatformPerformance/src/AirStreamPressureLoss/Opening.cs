/*
 * Computes the pressure loss through Quantity identical height-by-width openings. The face area
 * comes from the dimensions and the velocity from the entering actual flow. A density-weighted
 * velocity pressure follows, and half of it is the loss, subtracted from the entering relative
 * pressure to form the leaving air stream.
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
    internal class Opening : IAirStreamPressureLoss
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double FaceArea { get; private set; }
        public double Velocity { get; private set; }
        public int Quantity { get; private set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; private set; }
        public double PressureDropAirSide_inwg { get; private set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        public Opening()
        {
            AirStreamEntering = new AirStreamPoint();
            AirStreamLeaving = new AirStreamPoint();
            ActiveModesOfOperation = UnitOperationMode.Off;
            // NaN marks a face area that has not been calculated yet.
            FaceArea = double.NaN;
        }

        /// <summary>
        /// Unlike the default constructor, this one leaves AirStreamEntering and AirStreamLeaving
        /// null, so AirStreamEntering must be assigned before CalculatePerformance.
        /// </summary>
        public Opening(OpeningDamperMatrix data)
        {
            Height = data.Opening.Height_in;
            Width = data.Opening.Width_in;
            Quantity = data.OpeningQuantity;
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored before the check because IsComponentActive reads it.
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
            FaceArea = Height * Width * Geometry.SQUARE_FEET_IN_SQUARE_INCH * Quantity;

            Velocity = AirStreamEntering.ActualVolumetricFlowRate / FaceArea;

            // Example: density 0.075 at a velocity of 1097 gives 0.075 × 1² = 0.075, so the loss
            // below is 0.0375.
            double velocityPressure = AirStreamEntering.Density * Math.Pow((Velocity / 1097), 2);

            PressureDropAirSide_inwg = 0.5 * velocityPressure;

            // Copying keeps every other property of the entering point; only relative pressure is
            // lowered.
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
    }
}
