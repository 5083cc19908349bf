/*
 * Models a filter bank built from one filter definition that holds one or two filter sets. The
 * constructor sums the sets' face areas and keeps the smallest per-set airflow limit.
 * CalculatePerformance takes the entering air's standard airflow and derives the face velocity. It
 * rejects any velocity above a set's limit, then computes the pressure drop from the first set's
 * coefficients and builds the leaving air with that drop subtracted. FilterSet reads either the
 * first or the second filter's size from the shared definition.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance {

    internal class FilterBank : ComponentOneAirStream {
        internal readonly AirFilterRating? Rating;
        internal readonly AirFilterType? Type;
        internal readonly string DisplayRating;
        internal readonly string DisplayType;
        internal readonly List<FilterSet> FilterSets = new List<FilterSet>();
        internal readonly double TotalFaceArea_in2;
        internal readonly double TotalFaceArea_ft2;
        internal readonly double MaxAirflow_CFM;
        internal readonly int EquationCode = 1;
        internal double Airflow_SCFM { get; private set; } = double.NaN;
        internal double Velocity_fpm { get; private set; } = double.NaN;

        internal FilterBank(FilterDefinition data) {
            this.EquationCode = 1;

            // Rating and its display text are set only when the definition has a rating; otherwise
            // both stay null.
            if (data.Rating is var rating && rating != null) {
                this.Rating = (AirFilterRating)rating;
                this.DisplayRating = data.DisplayRating;
            }
            this.Type = (AirFilterType)data.Type;
            this.DisplayType = data.DisplayType;

            this.FilterSets.Add(new FilterSet(data, 1));
            // The second set is added only when its quantity is positive, so FilterSets always
            // holds one or two entries.
            if (data.Filter2Quantity > 0) {
                this.FilterSets.Add(new FilterSet(data, 2));
            }

            this.TotalFaceArea_in2 = 0;
            // Starting at double.MaxValue lets the first set's limit replace it, so the bank limit
            // is the smallest per-set limit. For example, sets allowing 8000 and 6000 CFM give
            // 6000.
            this.MaxAirflow_CFM = double.MaxValue;
            foreach (var filterSet in this.FilterSets) {
                TotalFaceArea_in2 += filterSet.FaceArea_in2;
                MaxAirflow_CFM = Math.Min(MaxAirflow_CFM, filterSet.MaxAirflow_CFM);
            }
            // Dividing by 144 converts square inches to square feet, so 2304 in² becomes 16 ft².
            this.TotalFaceArea_ft2 = TotalFaceArea_in2 * 0.006944444444444444;
        }

        public void CalculatePerformance(UnitOperationMode mode) {
            this.OperatingMode = mode;

            this.Airflow_SCFM = AirStreamEntering.Airflow_SCFM;
            // Velocity is standard airflow over total face area, so 8000 SCFM over 16 ft² gives
            // 500 fpm.
            this.Velocity_fpm = Airflow_SCFM / TotalFaceArea_ft2;

            // The limit check runs before the pressure drop is computed. An over-limit velocity
            // therefore throws before PressureDropAirSide_inwg or AirStreamLeaving is reassigned.
            this.CheckMaxVelocityAllowed();

            this.PressureDropAirSide_inwg = CalculatePressureDrop();
            // The leaving air copies the entering state and only lowers its relative pressure by
            // the filter drop.
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering) {
                RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - this.PressureDropAirSide_inwg
            };
        }

        public void CheckMaxVelocityAllowed() {
            foreach (FilterSet set in FilterSets) {
                // The comparison is strict, so a velocity equal to the limit passes. Sets are
                // checked in order, and the first exceeded limit throws.
                if (Velocity_fpm > set.MaxVelocityAllowed_fpm) {
                    throw new ExceedsOperatingLimitsException($"The air velocity of {ExceptionHelper.FormatValue_fpm(Velocity_fpm)} through the filters exceeds the maximum value of {ExceptionHelper.FormatValue_fpm(set.MaxVelocityAllowed_fpm)}.");
                }
            }
        }

        /// <remarks>
        /// Per QUANOTO Air and Hydronic Performance Model Filter Bank procedure, use first filter only.
        /// </remarks>
        private double CalculatePressureDrop() {
            // Only the first three of the four stored coefficients are read.
            var coefficients = FilterSets.First().CoefficientsPressureDrop;
            var (b0, b1, b2) = (coefficients[0], coefficients[1], coefficients[2]);
            double pressureDrop_inwg;
            // EquationCode is 1, which selects the quadratic b0 + b1·v + b2·v². For example, b0
            // 0.05, b1 0.0002 and b2 1e-7 at 500 fpm give 0.05 + 0.1 + 0.025 = 0.175 inwg.
            switch (EquationCode) {
                case 1: {
                        pressureDrop_inwg = b0 +
                            b1 * Velocity_fpm +
                            b2 * Math.Pow(Velocity_fpm, 2);
                        break;
                    }
                case 2: {
                        pressureDrop_inwg = b0 * (Velocity_fpm / 700.0) +
                            b1 * Math.Pow(Velocity_fpm / 700.0, b2);
                        break;
                    }
                case 3: {
                        pressureDrop_inwg = Math.Pow(b0 +
                            b1 * Math.Pow(Velocity_fpm, b2),
                            2);
                        break;
                    }
                default: {
                        throw new NotImplementedException($"Received unknown/invalid {nameof(EquationCode)} ({EquationCode}).");
                    }
            }
            return pressureDrop_inwg;
        }

        internal FilterBankOutput ConvertToOutput() => new FilterBankOutput() {
            Rating = Rating,
            Type = Type,
            DisplayRating = DisplayRating,
            DisplayType = DisplayType,
            EnteringAir = new AirStreamOutput(AirStreamEntering),
            FilterSets = FilterSets.Select(f => f.ConvertToOutput()).ToList(),
            PressureDropAirSide_inwg = this.PressureDropAirSide_inwg,
            Velocity_fpm = Velocity_fpm,
        };

    }

    /// <summary>
    /// Describes one group of identical filters. Only quantity, height and length differ by set;
    /// depth, velocity limit, coefficients and attenuation all come from the shared definition, so
    /// both sets in a bank carry the same values.
    /// </summary>
    internal class FilterSet {
        internal readonly string Description;
        internal readonly int Quantity;
        internal readonly double Height_in;
        internal readonly double Length_in;
        internal readonly double Depth_in;
        internal readonly double MaxVelocityAllowed_fpm;
        internal readonly double MaxAirflow_CFM;
        internal readonly double FaceArea_in2;
        internal readonly double FaceArea_ft2;
        /// <remarks>
        /// Use ImmutableList for thread-safety and to support <see cref="Mathematics.IsZero{T}(IList{T}, double)"/>.
        /// </remarks>
        internal readonly System.Collections.Immutable.ImmutableList<double> CoefficientsPressureDrop;
        internal readonly SoundPoint AttenuationValues;

        /// <param name="data">The filter definition.</param>
        /// <param name="filter">1 or 2, indicating whether to read data from <c>Filter1</c> or <c>Filter2</c>.</param>
        internal FilterSet(FilterDefinition data, int filter) {
            this.Description = data.Description;
            // Only 1 or 2 is accepted; any other number throws InvalidInputException right after
            // the description is stored.
            if (filter == 1) {
                Quantity = data.Filter1Quantity;
                Height_in = data.Filter1Height;
                Length_in = data.Filter1Length;

            } else if (filter == 2) {
                Quantity = data.Filter2Quantity;
                Height_in = data.Filter2Height;
                Length_in = data.Filter2Length;

            } else {
                throw new InvalidInputException($"{nameof(FilterSet)} received invalid filter # ({filter})");
            }
            Depth_in = data.Thickness;
            MaxVelocityAllowed_fpm = data.MaxFaceVelocity_fpm;
            CoefficientsPressureDrop = [data.B0_inwg, data.B1_inwg, data.B2_inwg, data.B3_inwg];
            AttenuationValues = new SoundPoint(
                data.AttenuationLW1,
                data.AttenuationLW2,
                data.AttenuationLW3,
                data.AttenuationLW4,
                data.AttenuationLW5,
                data.AttenuationLW6,
                data.AttenuationLW7,
                data.AttenuationLW8);
            // Face area is count times height times length, so 4 filters of 24 × 24 in give 2304
            // in², or 16 ft². The airflow limit is that area times the velocity limit, so 16 ft²
            // at 500 fpm allows 8000 CFM.
            FaceArea_in2 = Quantity * Height_in * Length_in;
            FaceArea_ft2 = FaceArea_in2 * 0.006944444444444444;
            MaxAirflow_CFM = FaceArea_ft2 * MaxVelocityAllowed_fpm;
        }

        /// <summary>
        /// The output leaves out face area, coefficients and attenuation values.
        /// </summary>
        internal FilterOutput ConvertToOutput() => new FilterOutput() {
            Description = Description,
            Quantity = Quantity,
            Depth_in = Depth_in,
            Height_in = Height_in,
            Length_in = Length_in,
            MaxVelocityAllowed_fpm = MaxVelocityAllowed_fpm,
            MaxAirflow_CFM = MaxAirflow_CFM,
        };

    }

}
