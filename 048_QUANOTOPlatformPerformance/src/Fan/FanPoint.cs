/*
 * Holds one fan operating point (airflow, brake horsepower, static pressure and optional RPM) and
 * derives efficiency from those values on demand. A point starts with NaN fields and no RPM. It is
 * then filled from FanData, or copied field by field from another point through Clone.
 * ConvertToOutput takes a snapshot into FanPointOutput.
 */
using System;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance.Fan
{
    class FanPoint : IFanPoint
    {
        internal const double EfficiencyConversionFactor = 0.00015764635876235484;
        public double Airflow { get; set; }
        public double BrakeHorsepower { get; set; }
        public double StaticPressure { get; set; }
        public double Efficiency
        {
            get
            {
                // Computed on every read, so it follows later edits. Example: 1000 × 2 / 1 ×
                // factor ≈ 0.315. Any NaN input gives NaN, and zero brake horsepower yields
                // infinity or NaN.
                return Airflow * StaticPressure / BrakeHorsepower * EfficiencyConversionFactor;
            }
        }
        public double? RPM { get; set; }

        /// <summary>
        /// NaN marks unset values, so Efficiency reads NaN until all three inputs are assigned.
        /// </summary>
        public FanPoint()
        {
            Airflow = double.NaN;
            BrakeHorsepower = double.NaN;
            StaticPressure = double.NaN;
            RPM = null;
        }
        internal FanPoint(FanPoint other)
        {
            Airflow = other.Airflow;
            BrakeHorsepower = other.BrakeHorsepower;
            StaticPressure = other.StaticPressure;
            RPM = other.RPM;
        }
        public FanPoint( FanData data ) : this()
        {
            Load( data );
        }

        public FanPointOutput ConvertToOutput()
        {
            // The output's RPM is not nullable, so a missing RPM is written as 0. Efficiency is
            // evaluated here, once.
            return new FanPointOutput
            {
                Airflow = Airflow,
                BrakeHorsepower = BrakeHorsepower,
                Efficiency = Efficiency,
                RPM = RPM ?? 0.0,
                StaticPressure = StaticPressure
            };
        }

        void Load( FanData data )
        {
            Airflow = data.CFM;
            BrakeHorsepower = data.BHP;
            StaticPressure = data.StaticPressure;
            RPM = data.RPM;
        }

        internal FanPoint Clone()
        {
            return new FanPoint( this );
        }

        public override string ToString()
        {
            // A null RPM formats as an empty field.
            return String.Format( "Airflow: {0:f0}, RPM: {1:f0}, BHP: {2:f2}", Airflow, RPM, BrakeHorsepower );
        }
    }
}
