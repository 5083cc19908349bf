using System;

namespace QUANOTO.Platform.Reporting {
    /// <summary>
    /// Output of ReportingService.GenerateDocuments
    /// </summary>
    public class ReportingRequestResult {
        /// <summary>
        /// If set, message why PDF could not be generated
        /// </summary>
        public Exception? Exception { get; internal set; } = null;

        /// <summary>
        /// Whether request resulted in Exception
        /// </summary>
        public bool HasException => Exception != null;

        /// <summary>
        /// Whether the result has contents as a zip
        /// </summary>
        public bool HasContents => Contents != null && Contents.Length > 0;

        /// <summary>
        /// If successful, PDF contents as a zip
        /// </summary>
        public byte[] Contents { get; internal set; } = [];
    }
}
