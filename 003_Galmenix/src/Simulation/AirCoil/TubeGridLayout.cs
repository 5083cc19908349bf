namespace Galmenix.Simulation.AirCoil {
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Enumerates possible tube extrusion grid layouts.
    /// </summary>
    [DataContract]
    public enum TubeGridLayout {

        /// <summary>
        /// Represents tubes that run parallel to the air stream, stacked vertically.
        /// </summary>
        [EnumMember]
        Inline,

        /// <summary>
        /// Represents tubes that run angled against the air stream, moves upwards.
        /// </summary>
        [EnumMember]
        [Description("Stagger Upwards")]
        StaggerUp,

        /// <summary>
        /// Represents tubes that run angled with the air stream, moves downwards.
        /// </summary>
        [EnumMember]
        [Description("Stagger Downwards")]
        StaggerDown,

        /// <summary>
        /// Represents tubes that run angled against the air stream, moves inwards.
        /// </summary>
        [EnumMember]
        [Description("Stagger Inwards")]
        StaggerIn,

        /// <summary>
        /// Represents tubes that run angled with the air stream, moves outwards.
        /// </summary>
        [EnumMember]
        [Description("Stagger Outwards")]
        StaggerOut

    }

}
