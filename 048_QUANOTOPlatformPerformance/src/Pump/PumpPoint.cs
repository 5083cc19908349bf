using System;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.EngineeringConstants;

namespace QUANOTO.Platform.Performance.Pump
{
    internal class PumpPoint : IPumpPoint
    {
        /// <summary>
        /// Equals 1/3960 (water horsepower = gpm × ft / 3960). Efficiency = gpm × ft / BHP / 3960.
        /// For example, 100 gpm at 55 ft on 2.5 BHP gives 5500 / 2.5 / 3960 = 0.56.
        /// </summary>
        internal const double EfficiencyConversionFactor = 1.0 / 3960;

        public double FlowRate_gpm { get; set; }
        public double BrakeHorsepower { get; set; }
        public double HeadPressure_ft { get; set; }
        /// <summary>
        /// Rounded to two decimals. A BrakeHorsepower of zero yields infinity or NaN rather than
        /// throwing.
        /// </summary>
        public double Efficiency { get { return Math.Round(FlowRate_gpm * HeadPressure_ft / BrakeHorsepower * EfficiencyConversionFactor, 2); } }
        public double RPM { get; set; }
        public double ImpellerDiameter_in { get; set; }
        public double NonOverloadingHp { get; set; }
    }
}
