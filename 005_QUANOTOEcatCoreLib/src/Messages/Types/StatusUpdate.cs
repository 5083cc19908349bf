namespace QUANOTO.Ecat.CoreLib.Messages.Types {
    /// <summary>
    /// Three optional status bar texts plus free Data; ClearAll is a flag for the receiver to act
    /// on.
    /// </summary>
    public class StatusUpdate {
        /// <summary>
        /// Text for left side of status bar
        /// </summary>
        public string? LeftMsg { get; set; }

        /// <summary>
        /// Text for center (middle) of status bar
        /// </summary>
        public string? CenterMsg { get; set; }

        /// <summary>
        /// Text for right side of status bar
        /// </summary>
        public string? RightMsg { get; set; }
        public object? Data { get; set; }
        public bool ClearAll { get; set; }

    }
}
