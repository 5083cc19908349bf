using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Contains all input and output parameters for the sound calculation.
    /// </summary>
    public class SoundUnitOutput
    {
        /// <summary>
        /// The reported level power at the discharge of a unit
        /// </summary>
        internal SoundPointOutput DischargePowerLevels { get; set; }

        /// <summary>
        /// The reported level power at the return of a unit
        /// </summary>
        internal SoundPointOutput ReturnPowerLevels { get; set; }

        /// <summary>
        /// The reported level power at the outside of a unit
        /// </summary>
        internal SoundPointOutput OutsidePowerLevels { get; set; }

        /// <summary>
        /// Discharge octave level power values at 63 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt63Hertz => DischargePowerLevels?.Octave1;
        /// <summary>
        /// Discharge Octave2 octave level power values at 125 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt125Hertz => DischargePowerLevels?.Octave2;

        /// <summary>
        /// Discharge Octave3 octave level power values at 250 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt250Hertz => DischargePowerLevels?.Octave3;
        /// <summary>
        /// Discharge Octave4 octave level power values at 500 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt500Hertz => DischargePowerLevels?.Octave4;
        /// <summary>
        /// Discharge Octave5 octave level power values at 1000 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt1000Hertz => DischargePowerLevels?.Octave5;
        /// <summary>
        /// Discharge Octave6 octave level power values at 2000 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt2000Hertz => DischargePowerLevels?.Octave6;
        /// <summary>
        /// Discharge Octave7 octave level power values at 4000 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt4000Hertz => DischargePowerLevels?.Octave7;
        /// <summary>
        /// Discharge Octave8 octave level power values at 8000 hertz in decibals.
        /// </summary>
        public double? DischargePowerLevelAt8000Hertz => DischargePowerLevels?.Octave8;

        /// <summary>
        /// Return octave level power values at 63 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt63Hertz => ReturnPowerLevels?.Octave1;
        /// <summary>
        /// Return octave level power values at 125 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt125Hertz => ReturnPowerLevels?.Octave2;
        /// <summary>
        /// Return octave level power values at 250 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt250Hertz => ReturnPowerLevels?.Octave3;
        /// <summary>
        /// Return octave level power values at 500 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt500Hertz => ReturnPowerLevels?.Octave4;
        /// <summary>
        /// Return octave level power values at 1000 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt1000Hertz => ReturnPowerLevels?.Octave5;
        /// <summary>
        /// Return octave level power values at 2000 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt2000Hertz => ReturnPowerLevels?.Octave6;
        /// <summary>
        /// Return octave level power values at 4000 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt4000Hertz => ReturnPowerLevels?.Octave7;
        /// <summary>
        /// Return octave level power values at 8000 hertz in decibals.
        /// </summary>
        public double? ReturnPowerLevelAt8000Hertz => ReturnPowerLevels?.Octave8;

        /// <summary>
        /// Outside octave level power values at 63 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt63Hertz => OutsidePowerLevels?.Octave1;
        /// <summary>
        /// Outside octave level power values at 125 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt125Hertz => OutsidePowerLevels?.Octave2;
        /// <summary>
        /// Outside octave level power values at 250 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt250Hertz => OutsidePowerLevels?.Octave3;
        /// <summary>
        /// Outside octave level power values at 500 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt500Hertz => OutsidePowerLevels?.Octave4;
        /// <summary>
        /// Outside octave level power values at 1000 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt1000Hertz => OutsidePowerLevels?.Octave5;
        /// <summary>
        /// Outside octave level power values at 2000 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt2000Hertz => OutsidePowerLevels?.Octave6;
        /// <summary>
        /// Outside octave level power values at 4000 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt4000Hertz => OutsidePowerLevels?.Octave7;
        /// <summary>
        /// Outside octave level power values at 8000 hertz in decibals.
        /// </summary>
        public double? OutsidePowerLevelAt8000Hertz => OutsidePowerLevels?.Octave8;
    }
}
