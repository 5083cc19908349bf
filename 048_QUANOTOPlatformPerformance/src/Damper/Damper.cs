/*
 * Models a blade damper whose pressure drop is a coefficient curve in velocity. The constructor
 * reads blade sizes from a DamperDefinition, derives the blade count from the damper height and
 * loads six coefficients. CalculatePerformance then finds the free area left after blade thickness
 * and the velocity through it, using the larger of the entering flow and AirFlowForPressureDrop.
 * It lowers the leaving point's relative pressure by the curve's value.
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
using System.Linq;

namespace QUANOTO.Platform.Performance.Damper
{
    internal class Damper : IComponentOneAirStream
    {
        public List<double> CoefficientsPressureDrop { get; set; } = new List<double>();
        public double BladeWidth { get; set; }
        public double BladeLength { get; set; }
        public double BladeThickness { get; set; }
        public double BladeQuantity { get; set; }
        public double AirVelocity { get; private set; }
        public double FreeArea { get; private set; }

        /// <summary>
        /// Acts as a floor on the flow used: entering 800 with this at 1000 gives 1000.
        /// </summary>
        public double AirFlowForPressureDrop { get; set; }

        public double AirFlowUsed { get; set; }

        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; private set; }

        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        public Damper(DamperDefinition data)
        {
            // Missing blade dimensions become 0.
            BladeLength = data.BladeLength_in ?? 0;
            BladeThickness = data.BladeThickness_in ?? 0;
            BladeWidth = data.BladeWidth_in ?? 0;
            // Math.Truncate drops partial blades: height 25 with width 6 gives 4.17, so 4 blades.
            BladeQuantity = Math.Truncate(data.Height_in / BladeWidth);

            CoefficientsPressureDrop = new List<double>()
            {
                data.DamperPressureDrop.C0,
                data.DamperPressureDrop.C1,
                data.DamperPressureDrop.C2,
                data.DamperPressureDrop.C3,
                data.DamperPressureDrop.C4,
                data.DamperPressureDrop.C5,
            };

            // A zero blade length, including a missing one, throws a plain Exception, so no damper
            // is constructed.
            if (BladeLength == 0)
            {
                throw new Exception();
            }
        }

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            if(IsComponentActive)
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
            AirFlowUsed = Math.Max(AirStreamEntering.ActualVolumetricFlowRate, AirFlowForPressureDrop);

            // Example: length 24, width 6, four blades and thickness 0.5 give 576 − 48 = 528
            // square inches before conversion.
            var area = BladeLength * BladeWidth * BladeQuantity;
            // Subtracts each blade's thickness times its length from the blade area before converting
            // square inches to square feet.
            FreeArea = (area - BladeQuantity * BladeThickness * BladeLength) * Geometry.SQUARE_FEET_IN_SQUARE_INCH;

            AirVelocity = AirFlowUsed / FreeArea; //ft/min

            // The curve is C0 + C1·v + C2·v² + C3·(v/C4)^C5; with C = [0.01, 0, 0.000001, 0, 1, 1]
            // and v = 500 it gives 0.01 + 0.25 = 0.26. It reads six entries, which the constructor
            // supplies.
            double dp = CoefficientsPressureDrop[0]
                         + CoefficientsPressureDrop[1] * AirVelocity
                         + CoefficientsPressureDrop[2] * Math.Pow(AirVelocity, 2)
                         + CoefficientsPressureDrop[3] * Math.Pow(AirVelocity / CoefficientsPressureDrop[4], CoefficientsPressureDrop[5]);

            PressureDropAirSide_inwg = dp;

            AirStreamLeaving = AirStreamEntering.CopyOf();
            AirStreamLeaving.RelativePressure = AirStreamEntering.RelativePressure - PressureDropAirSide_inwg;
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateDamper();
        }
    }
}
