namespace QUANOTO.Platform.Performance.Sound.DARF
{
    /// <summary>
    /// Struct of Air Seal Location to break up Matrix into Unapportioned Domains
    /// </summary>
    internal struct SoundBlockAirSeal : System.IComparable<SoundBlockAirSeal>
    {
        /// <summary> Type of Breakup </summary>
        internal SoundBlockAirSealType Type;
        /// <summary> X-Axis Location of Air Seal </summary>
        internal double LocationX = 0;

        /// <summary> Constructor of SoundBlockAirSeal </summary>
        /// <param name="type"></param>
        /// <param name="locationX"></param>
        internal SoundBlockAirSeal(SoundBlockAirSealType type, double locationX)
        {
            // Both fields of a struct must be assigned before the constructor returns. The
            // LocationX initializer is replaced by this assignment.
            Type = type;
            // Air seals are ordered only by this X position, so two seals of different types at
            // the same X compare as equal.
            LocationX = locationX;
        }

        /// <inheritdoc />
        public readonly int CompareTo(SoundBlockAirSeal other) => this.LocationX.CompareTo(other.LocationX);
        /// <summary>
        /// readonly means calling ToString on a readonly field or an in parameter needs no
        /// defensive copy of the struct.
        /// </summary>
        public override readonly string ToString() => string.Format("Type: {0}, X: {1}", Type, LocationX);
    }
}
