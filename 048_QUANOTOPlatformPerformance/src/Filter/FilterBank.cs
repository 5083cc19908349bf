/*
 * Treats a set of filters as one bank in the air stream. Load turns a ComplexFilter into at most
 * two Filter entries. CalculatePerformance divides the entering standard flow by the total face
 * area and throws if that velocity exceeds a filter's limit. It then evaluates one of three
 * pressure-drop equations, chosen by EquationCode, with the first filter's coefficients, and
 * lowers the leaving point's relative pressure by the result. ConvertToOutput reports the entering
 * air, filters, pressure drop and velocity.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Performance.Sound;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Filter
{
    internal class FilterBank : IComponentOneAirStream
    {
        public List<Filter> Filters { get; set; }
        /// <summary>
        /// Selects the equation in CalcPressureDropAirSide: 1, 2 or 3; any other value throws
        /// NotImplementedException.
        /// </summary>
        public int EquationCode { get; set; }
        public double Airflow_SCFM { get; set; }
        public double Velocity_ftMIN { get; set; }
        /// <summary>
        /// Counts every filter by its quantity: four 24 × 24 plus two 12 × 24 give 2304 + 576 =
        /// 2880 square inches.
        /// </summary>
        public double Area_in2 { get { return Filters.Sum(f => f.Quantity * f.Length_in * f.Height_in); } }
        public double Area_ft2 { get { return Area_in2 * QUANOTO.Platform.Services.Geometry.SQUARE_FEET_IN_SQUARE_INCH; } }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        public bool IsComponentActive { get { return ActiveModesOfOperation.HasFlag(OperatingMode); } }

        public FilterBank()
        {
            Filters = new List<Filter>();
            AirStreamEntering = new AirStreamPoint();
            AirStreamLeaving = new AirStreamPoint();
        }

        public FilterBank(ComplexFilter input) : this()
        {
            Load(input);
        }

        public void CalculatePerformance(UnitOperationMode mode)
        {
            OperatingMode = mode;
            // The mode is recorded, but the bank is calculated whatever IsComponentActive says.
            CalculatePerformanceComponentOn();
        }

        public void CheckMaxVelocityAllowed()
        { 
            // Each filter is checked against the same velocity; the first limit exceeded throws,
            // and with no filters nothing is checked.
            foreach (var filter in Filters)
            {
                if (Velocity_ftMIN > filter.MaxVelocityAllowed_ftMIN)
                {
                    throw new ArgumentOutOfRangeException($"The air velocity of {Velocity_ftMIN:f1} fpm through the filters exceeds the maximum value of {filter.MaxVelocityAllowed_ftMIN:f1} fpm.");
                }
            }
        }

        private double CalcPressureDropAirSide()
        {
            // Only the first filter's coefficients are read, and Load gives both sizes the same
            // ones; an empty Filters list throws here on indexing.
            var a = Filters[0].CoefficientPressureDrop[0];
            var b = Filters[0].CoefficientPressureDrop[1];
            var c = Filters[0].CoefficientPressureDrop[2];

            double dp;
            var v = Velocity_ftMIN;

            switch (EquationCode)
            {
                // Example: a = 0.05, b = 0, c = 0.000001 and v = 300 give 0.05 + 0.09 = 0.14.
                case 1:
                    dp = a + (b * v) + (c * Math.Pow(v, 2));
                    break;
                // Velocity is scaled by 700, so at v = 700 both terms reduce to a + b; with a =
                // 0.2 and b = 0.3 that is 0.5.
                case 2:
                    dp = (a * (v / 700)) + (b * Math.Pow(v / 700, c));
                    break;
                // Example: a = 0.1, b = 0.01, c = 0.5 and v = 400 give (0.1 + 0.01 × 20)² = 0.09.
                case 3:
                    dp = Math.Pow((a + (b * Math.Pow(v, c))), 2);
                    break;
                default:
                    throw new NotImplementedException();
            }
            return dp;
        }

        private void CalculatePerformanceComponentOn()
        {
            // Unlike Opening and Damper, the velocity here uses standard rather than actual flow.
            Airflow_SCFM = AirStreamEntering.StandardVolumetricFlowRate;

            Velocity_ftMIN = Airflow_SCFM / Area_ft2;

            // The limit check runs before the pressure drop, so an excessive velocity stops the
            // calculation without changing PressureDropAirSide_inwg or AirStreamLeaving.
            CheckMaxVelocityAllowed();

            PressureDropAirSide_inwg = CalcPressureDropAirSide();

            AirStreamLeaving = AirStreamEntering.CopyOf();
            AirStreamLeaving.RelativePressure = AirStreamEntering.RelativePressure - PressureDropAirSide_inwg;
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateFilterBank();
        }

        private void Load(ComplexFilter input)
        {
            EquationCode = input.EquationCode;

            // A size is added only when its quantity is positive, so Filters may end up with zero,
            // one or two entries.
            if (input.Filter1Quantity > 0)
            {
                Filters.Add(new Filter
                {
                    Type = input.FilterType,
                    Depth_in = input.Thickness,
                    Height_in = input.Filter1Height,

                    Length_in = input.Filter1Length,
                    Quantity = input.Filter1Quantity,
                    MaxVelocityAllowed_ftMIN = input.MaxFaceVelocity,
                    CoefficientPressureDrop = new List<double>
                    {
                        input.B0Coefficient,
                        input.B1Coefficient,
                        input.B2Coefficient,
                        input.B3Coefficient
                    },
                    AttenuationValues = new SoundPoint(input.AttenuationLW1, input.AttenuationLW2, input.AttenuationLW3, input.AttenuationLW4, input.AttenuationLW5, input.AttenuationLW6, input.AttenuationLW7, input.AttenuationLW8)
                });
            }

            if (input.Filter2Quantity > 0)
            {
                // Same as the first size except height, length and quantity; each filter gets its
                // own coefficient list and SoundPoint.
                Filters.Add(new Filter
                {
                    Type = input.FilterType,
                    Depth_in = input.Thickness,
                    Height_in = input.Filter2Height,

                    Length_in = input.Filter2Length,
                    Quantity = input.Filter2Quantity,
                    MaxVelocityAllowed_ftMIN = input.MaxFaceVelocity,
                    CoefficientPressureDrop = new List<double>
                    {
                        input.B0Coefficient,
                        input.B1Coefficient,
                        input.B2Coefficient,
                        input.B3Coefficient
                    },
                    AttenuationValues = new SoundPoint(input.AttenuationLW1, input.AttenuationLW2, input.AttenuationLW3, input.AttenuationLW4, input.AttenuationLW5, input.AttenuationLW6, input.AttenuationLW7, input.AttenuationLW8)
                });
            }
        }

        public Domain.Objects.FilterBankOutput ConvertToOutput()
        {
            // Select is deferred, so the output's filter sequence reflects the Filters list when
            // it is enumerated, not when it is converted.
            return new Domain.Objects.FilterBankOutput()
            {
                EnteringAir = AirStreamEntering.ConvertToOutput(),
                Filters = Filters.Select(filter => filter.ConvertToOutput()),
                PressureDropAirSide = PressureDropAirSide_inwg,
                Velocity = Velocity_ftMIN
            };
        }
    }
}
