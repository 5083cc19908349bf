namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Structure containing octave and A-weight values for a sound measurement or situation.
    /// </summary>
    public class SoundPointOutput
    {
        /// <summary>
        /// Constructor that assembles a sound point from a collection of 8 octave levels and a separate A-weight.
        /// </summary>
        /// <param name="octaveValues"> A collection of 8 octave values serving as levels for the sound point.</param>
        /// <param name="aWeight"> A numeric A-weight value </param>
        /// <exception cref="NotImplementedException">Throws an exception if less than or more than 8 octave level values are passed in.</exception>
        internal SoundPointOutput(List<double> octaveValues, double aWeight)
        {
            // The Octave1 to Octave8 accessors read indices 0 to 7, so any count other than 8 is
            // rejected here. A null list would throw a NullReferenceException at this check.
            if (octaveValues.Count != 8)
            {
                // The exception type is NotImplementedException, not an argument exception, so
                // callers that catch by type must catch this one.
                throw new NotImplementedException();
            }
            // The caller's list is stored by reference rather than copied, so later changes made
            // through the indexer are visible to the caller, and the reverse is also true.
            OctaveValues = octaveValues;
            AWeight = aWeight;
        }
        /// <summary>
        /// internal SoundPointOutput Constructor that creates a SoundPointOutput with zero values that can be later edited.
        /// </summary>
        internal SoundPointOutput(){
            // This starts with eight zeros so that every octave accessor and the indexer are valid
            // at once.
            OctaveValues = [0, 0, 0, 0, 0, 0, 0, 0];
            AWeight = 0;
        }

        /// <summary>
        /// A collection of 8 octave level values that make up a single sound point.
        /// </summary>
        internal List<double> OctaveValues;
        /// <summary>
        /// The first octave value of a sound
        /// </summary>
        public double Octave1 => OctaveValues[0];
        /// <summary>
        /// The second octave value of a sound
        /// </summary>
        public double Octave2 => OctaveValues[1];
        /// <summary>
        /// The third octave value of a sound
        /// </summary>
        public double Octave3 => OctaveValues[2];
        /// <summary>
        /// The fourth octave value of a sound
        /// </summary>
        public double Octave4 => OctaveValues[3];
        /// <summary>
        /// The fifth octave value of a sound
        /// </summary>
        public double Octave5 => OctaveValues[4];
        /// <summary>
        /// The sixth octave value of a sound
        /// </summary>
        public double Octave6 => OctaveValues[5];
        /// <summary>
        /// The seventh octave value of a sound
        /// </summary>
        public double Octave7 => OctaveValues[6];
        /// <summary>
        /// The eigth octave value of a sound
        /// </summary>
        public double Octave8 => OctaveValues[7];
        /// <summary>
        /// A weight value associated with a sound 
        /// </summary>
        public double AWeight { get; set; }

        /// <summary>
        /// The index is zero-based, so 0 reads Octave1. Indices outside 0 to 7 throw
        /// ArgumentOutOfRangeException from the list. The setter changes the shared list in place.
        /// </summary>
        public double this[int key]
        {
            get => OctaveValues[key];
            set => OctaveValues[key] = value;
        }


        /// <summary>
        /// AWeight is not included in the output. Only the eight octave values are joined, each
        /// with one decimal place, for example "55.0, 60.3, ...".
        /// </summary>
        public override string ToString()
        {
            return ToString("{0:f1}");
        }

        /// <summary>
        /// Formats the string representation of the sound point values with the specified format for each value.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        string ToString(string format)
        {
            // The format string is passed to String.Format with the value as argument 0, so it
            // must contain "{0...}" for the value to appear in the output.
            return string.Join(", ", OctaveValues.Select(v => String.Format(format, v)));
        }
    }
}
