/*
 * Models a blade damper. The constructor derives the blade count from height and blade width and
 * stores six pressure-drop coefficients. The performance step computes free area and face velocity
 * from the larger of the entering airflow and a requested airflow, then evaluates the
 * pressure-drop correlation. It produces a leaving air stream that copies the entering one with
 * relative pressure reduced by that drop.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.DataAccess;
using System.Collections.Generic;
using System.Collections.Immutable;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUANOTO.Platform.Performance
{
    internal class Damper : ComponentOneAirStream
    {
        internal double AirVelocity_fpm { get; private set; }
        internal readonly double BladeWidth_in;
        internal readonly double BladeLength_in;
        internal readonly double BladeThickness_in;
        internal readonly double BladeQuantity;
        internal double FreeArea_ft2 { get; private set; }

        internal readonly ImmutableList<double> CoefficientsPressureDrop;
        internal double AirflowForPressureDrop = 0;
        internal double AirflowUsed = 0;

        public Damper(Entity.DamperDefinition data)
        {
            BladeLength_in = data.BladeLength_in ?? 0;
            BladeThickness_in = data.BladeThickness_in ?? 0;
            BladeWidth_in = data.BladeWidth_in ?? 0;
            // Counts only whole blades that fit in the height; for example, a 24-inch height with
            // 6-inch blades gives 4, and so does 25 inches.
            BladeQuantity = Math.Truncate(data.Height_in / BladeWidth_in);

            CoefficientsPressureDrop = [data.DamperPressureDrop.C0, data.DamperPressureDrop.C1, data.DamperPressureDrop.C2, data.DamperPressureDrop.C3, data.DamperPressureDrop.C4, data.DamperPressureDrop.C5];

            // Only blade length is validated, and this happens after the other fields are set.
            if(BladeLength_in <= 0)
            {
                throw new Exception($"Received invalid damper blade length '{data.BladeLength_in}' (must be greater than 0)");
            }
        }

        public void CalculatePerformance(Domain.Enum.UnitOperationMode operatingMode)
        {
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
            // The larger of the entering airflow and AirflowForPressureDrop is used, so a pressure
            // drop can be evaluated above the current stream flow.
            AirflowUsed = Math.Max(AirStreamEntering.Airflow_ACFM, AirflowForPressureDrop);

            // Example: a length of 48 in, width of 6 in and 4 blades give 1152 in², and
            // subtracting 4 × 0.5 × 48 = 96 in² of blade thickness leaves 1056 in².
            double grossArea = BladeLength_in * BladeWidth_in * BladeQuantity;
            // Blade thickness times length times count is subtracted in square inches, then divided by 144 to
            // get square feet.
            FreeArea_ft2 = (grossArea - (BladeQuantity * BladeThickness_in * BladeLength_in)) * PerformanceHelper.Ft2_per_In2;
            AirVelocity_fpm = AirflowUsed / FreeArea_ft2;

            // Quadratic in face velocity plus a power term C3·(v/C4)^C5.
            PressureDropAirSide_inwg = CoefficientsPressureDrop[0] + CoefficientsPressureDrop[1] * AirVelocity_fpm + CoefficientsPressureDrop[2] * Math.Pow(AirVelocity_fpm, 2) + (CoefficientsPressureDrop[3] * Math.Pow(AirVelocity_fpm / CoefficientsPressureDrop[4], CoefficientsPressureDrop[5]));

            // The leaving stream copies the entering one, and only its relative pressure is
            // lowered by the damper drop.
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering)
            {
                RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg
            };
        }

        internal override List<Domain.Objects.ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateDamper();
        }

        /// <summary>
        /// Reports AirflowUsed, the larger flow used for the pressure drop, as the output airflow.
        /// </summary>
        internal Domain.DamperOutput ConvertToOutput()
        {
            return new Domain.DamperOutput()
            {
                AirVelocity_fpm = AirVelocity_fpm,
                BladeQuantity = BladeQuantity,
                BladeLength_in = BladeLength_in,
                BladeThickness_in = BladeThickness_in,
                BladeWidth_in = BladeWidth_in,
                FreeArea_ft2 = FreeArea_ft2,
                PressureDropAirSide_inwg = PressureDropAirSide_inwg,
                Airflow_cfm = AirflowUsed
            };
        }
    }
}
