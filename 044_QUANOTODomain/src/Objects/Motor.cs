using System;

namespace QUANOTO.Domain.Objects
{
    /// <summary>
    /// Stores information related to a motor.
    /// </summary>
    public class Motor
    {
        /// <summary>
        /// The constructor is protected, so instances come from Create.
        /// </summary>
        protected Motor() { }

        /// <summary>
        /// The type (Supply, exhaust, return) of the motor.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// The voltage value in volts (V).
        /// </summary>
        public int Voltage { get; set; }

        /// <summary>
        /// The frequency value in Hertz (Hz).
        /// </summary>
        public double Hz { get; set; }

        /// <summary>
        /// The fulll load (FLA)  value in amps.
        /// </summary>
        public double Fla { get; set; }

        /// <summary>
        /// Multiplies Fla in AdjustedFla, so for example 10 times 1.15 gives 11.5.
        /// </summary>
        public double Sf { get; set; }

        /// <summary>
        /// For 3-phase motors, this would be the leg A value.
        /// </summary>
        public double LegA { get; set; }

        /// <summary>
        /// For 3-phase motors, this would be the leg B value.
        /// </summary>
        public double LegB { get; set; }

        /// <summary>
        /// For 3-phase motors, this would be the leg C value.
        /// </summary>
        public double LegC { get; set; }

        /// <summary>
        /// The vendor (Baldor-reliance, US-Motors) of the motor.
        /// </summary>
        public string Vendor { get; set; }

        /// <summary>
        /// Always worked out from Fla and Sf and never stored.
        /// </summary>
        public double AdjustedFla { get { return Fla * Sf; } }

        public bool Rotation { get; set; }

        /// <summary>
        /// The adjustedFla argument is ignored, because AdjustedFla is always worked out from Fla
        /// times Sf.
        /// </summary>
        public static Motor Create(string type, int voltage, double hz, double fla, double sf, double legA, double legB,  double legC, string vendor, double adjustedFla, bool rotation)
        {
            return new Motor
            {
                Type = type,
                Voltage = voltage,
                Hz = hz,
                Fla = fla,
                Sf = sf,
                LegA = legA,
                LegB = legB,
                LegC = legC,
                Vendor = vendor,
                Rotation = rotation
            };
        }
    }
}
