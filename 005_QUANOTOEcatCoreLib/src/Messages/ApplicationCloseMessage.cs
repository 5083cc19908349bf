namespace QUANOTO.Ecat.CoreLib.Messages
{
    /// <summary>
    /// Plain message class with settable flags; nothing here enforces any combination of them.
    /// </summary>
    public class ApplicationCloseMessage
    {
        public bool ForceClose { get; set; }
        public string CloseReason { get; set; }

        /// <summary>
        /// Indicates if the close operation should be logged.
        /// Used to allow forced application closures without logging.
        /// </summary>
        public bool LogClose { get; set; }
    }
}
