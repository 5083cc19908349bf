using System;
using System.Text;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Represents an output report from an analytics run.
    /// </summary>
    public class OutputReport
    {
        /// <summary>
        /// The title of this report.
        /// </summary>
        public string Title { get; set; }
        
        /// <summary>
        /// Raw report bytes (excel, PDFs).
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// The operating mode that the report is created from.
        /// </summary>
        public Enum.UnitOperationMode Mode { get; set; }

        /// <summary>
        /// The type of this report.
        /// </summary>
        public OutputReportType Type { get; set; }

        /// <summary>
        /// Initializes a new instance of the OutputReport class.
        /// </summary>
        public OutputReport()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OutputReport class.
        /// </summary>
        /// <param name="title">The title of this report.</param>
        /// <param name="data">The raw bytes of this report (excel, PDFs).</param>
        /// <param name="type">The type of this report.</param>
        public OutputReport(string title, byte[] data, OutputReportType type = OutputReportType.SysBal)
        {
            // The byte array reference is stored as given. Changes the caller makes to the array
            // later show up in this report.
            this.Title = title;
            this.Data = data;
            this.Type = type;
        }

        /// <summary>
        /// Gets the data for this report as a String; appropriate for reports of type "string", 
        /// such as a report from EBTRON.
        /// </summary>
        /// <returns></returns>
        public string GetString()
        {
            // A null or zero-length Data gives an empty string, not null.
            if (Data != null && Data.Length > 0)
            {
                // The bytes are read as UTF-8, so binary content such as a spreadsheet or PDF
                // decodes into meaningless text.
                return Encoding.UTF8.GetString(Data);
            }

            return string.Empty;
        }
    }
}
