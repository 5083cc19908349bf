/*
 * Groups three sound power spectra for a unit, discharge, return and outside, and exposes each
 * octave band as a nullable property named by its frequency. Each property reads one band through
 * SoundPointOutput's Octave1 to Octave8, which index its OctaveValues list. A missing spectrum
 * yields null instead of throwing. A present spectrum with fewer than eight values throws when a
 * higher band is read.
 */
namespace QUANOTO.Platform.Domain;

internal class SoundUnitOutput
{
    internal SoundPointOutput DischargePowerLevels;
    internal SoundPointOutput ReturnPowerLevels;
    internal SoundPointOutput OutsidePowerLevels;

    #region Discharge

    /// <summary>
    /// Octave1, list index 0, is the 63 Hz band; each following band doubles the frequency, up to
    /// index 7 at 8000 Hz.
    /// </summary>
    internal double? DischargePowerLevelAt63Hertz
    {
        get { return this.DischargePowerLevels?.Octave1; }
    }

    internal double? DischargePowerLevelAt125Hertz
    {
        get { return this.DischargePowerLevels?.Octave2; }
    }

    internal double? DischargePowerLevelAt250Hertz
    {
        get { return this.DischargePowerLevels?.Octave3; }
    }

    internal double? DischargePowerLevelAt500Hertz
    {
        get { return this.DischargePowerLevels?.Octave4; }
    }

    internal double? DischargePowerLevelAt1000Hertz
    {
        get { return this.DischargePowerLevels?.Octave5; }
    }

    internal double? DischargePowerLevelAt2000Hertz
    {
        get { return this.DischargePowerLevels?.Octave6; }
    }

    internal double? DischargePowerLevelAt4000Hertz
    {
        get { return this.DischargePowerLevels?.Octave7; }
    }

    internal double? DischargePowerLevelAt8000Hertz
    {
        // Reads OctaveValues[7], so a list of only seven values makes this throw
        // ArgumentOutOfRangeException.
        get { return this.DischargePowerLevels?.Octave8; }
    }

    #endregion

    #region Return

    /// <summary>
    /// Return-side bands follow the same index-to-frequency mapping as the discharge ones.
    /// </summary>
    internal double? ReturnPowerLevelAt63Hertz
    {
        get { return this.ReturnPowerLevels?.Octave1; }
    }

    internal double? ReturnPowerLevelAt125Hertz
    {
        get { return this.ReturnPowerLevels?.Octave2; }
    }

    internal double? ReturnPowerLevelAt250Hertz
    {
        get { return this.ReturnPowerLevels?.Octave3; }
    }

    internal double? ReturnPowerLevelAt500Hertz
    {
        get { return this.ReturnPowerLevels?.Octave4; }
    }

    internal double? ReturnPowerLevelAt1000Hertz
    {
        get { return this.ReturnPowerLevels?.Octave5; }
    }

    internal double? ReturnPowerLevelAt2000Hertz
    {
        get { return this.ReturnPowerLevels?.Octave6; }
    }

    internal double? ReturnPowerLevelAt4000Hertz
    {
        get { return this.ReturnPowerLevels?.Octave7; }
    }

    internal double? ReturnPowerLevelAt8000Hertz
    {
        get { return this.ReturnPowerLevels?.Octave8; }
    }

    #endregion

    #region Outside

    /// <summary>
    /// Outside bands use the same mapping; with OutsidePowerLevels null, every property in this
    /// region returns null.
    /// </summary>
    internal double? OutsidePowerLevelAt63Hertz
    {
        get { return this.OutsidePowerLevels?.Octave1; }
    }

    internal double? OutsidePowerLevelAt125Hertz
    {
        get { return this.OutsidePowerLevels?.Octave2; }
    }

    internal double? OutsidePowerLevelAt250Hertz
    {
        get { return this.OutsidePowerLevels?.Octave3; }
    }

    internal double? OutsidePowerLevelAt500Hertz
    {
        get { return this.OutsidePowerLevels?.Octave4; }
    }

    internal double? OutsidePowerLevelAt1000Hertz
    {
        get { return this.OutsidePowerLevels?.Octave5; }
    }

    internal double? OutsidePowerLevelAt2000Hertz
    {
        get { return this.OutsidePowerLevels?.Octave6; }
    }

    internal double? OutsidePowerLevelAt4000Hertz
    {
        get { return this.OutsidePowerLevels?.Octave7; }
    }

    /// <summary>
    /// These getters are read-only, so changing a band goes through the SoundPointOutput indexer.
    /// </summary>
    internal double? OutsidePowerLevelAt8000Hertz
    {
        get { return this.OutsidePowerLevels?.Octave8; }
    }

    #endregion
}
