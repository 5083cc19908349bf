namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// A condition for a unit option in the form of either (a AND b AND c) OR (x AND y AND z)
    /// </summary>
    public class UnitOptionCondition
    {
        /// <summary>
        /// The feature string type this condition applies to.
        /// </summary>
        public FeatureStringType FsType { get; }

        /// <summary>
        /// The gen version this condition applies to.
        /// </summary>
        public string Gen { get; }

        /// <summary>
        /// The unit option to check.
        /// </summary>
        public UnitOption Has { get; }

        /// <summary>
        /// A feature string that defines the options that must be present.
        /// </summary>
        public string Condition { get; }

        /// <summary>
        /// Create a new instance of <see cref="UnitOptionCondition"/>.
        /// </summary>
        /// <param name="fsType"> The feature string type this condition applies to.</param>
        /// <param name="gen">The gen version this condition applies to.</param>
        /// <param name="has"> The unit option to check.</param>
        /// <param name="condition">A feature string that defines the options that must be present.</param>
        public UnitOptionCondition(FeatureStringType fsType, string gen, UnitOption has, string condition)
        {
            FsType = fsType;
            Gen = gen;
            Has = has;
            Condition = condition;
        }
    }
}
