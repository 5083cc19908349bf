namespace QUANOTO.Platform.Domain;

/// <summary>
/// Represents a single sound power measurement at 8 octaves and a single 'A Weighted' point.
/// </summary>
/// <param name="octaves">A list of doubles representing the power level for each of the octaves.</param>
internal class SoundPointOutput(List<double> octaves, double aWeight)
{
    /// <summary>
    /// Holds the list passed in, not a copy, so the indexer's writes show through to the caller's
    /// list and the reverse.
    /// </summary>
    internal List<double> OctaveValues = octaves;
    internal double AWeight = aWeight;

    #region Octave

    /// <summary>
    /// Octave1 to Octave8 assume at least eight entries; a shorter list throws when a missing
    /// octave is read.
    /// </summary>
    internal double Octave1
    {
        get { return this.OctaveValues[0]; }
    }

    internal double Octave2
    {
        get { return this.OctaveValues[1]; }
    }

    internal double Octave3
    {
        get { return this.OctaveValues[2]; }
    }

    internal double Octave4
    {
        get { return this.OctaveValues[3]; }
    }

    internal double Octave5
    {
        get { return this.OctaveValues[4]; }
    }

    internal double Octave6
    {
        get { return this.OctaveValues[5]; }
    }

    internal double Octave7
    {
        get { return this.OctaveValues[6]; }
    }

    internal double Octave8
    {
        get { return this.OctaveValues[7]; }
    }

    #endregion

    #region Indexer

    /// <summary>
    /// Gets or sets the value of the OctaveValues with the specified key.
    /// </summary>
    /// <param name="key">The index</param>
    internal double this[int key]
    {
        get { return this.OctaveValues[key]; }
        // Writes go straight into the shared list and change the Octave properties too.
        set { this.OctaveValues[key] = value; }
    }
    #endregion

    #region ToString

    /// <summary>
    /// Lists only the octave values with one decimal, e.g. "63.0, 58.5"; the A-weighted value is
    /// left out. An empty list gives an empty string.
    /// </summary>
    public override string ToString()
    {
        return ToString("{0:f1}");
    }

    private string ToString(string format)
    {
        return string.Join(", ", this.OctaveValues.Select(v => string.Format(format, v)));
    }

    #endregion
}
