/*
 * Builds a Telerik report from an XML definition stored as bytes in an in-memory resource table.
 * The bytes are wrapped in a stream and read with whitespace ignored, then deserialized;
 * exceptions propagate to the caller.
 */
using System.IO;
using System.Xml;

using Telerik.Reporting;
using Telerik.Reporting.XmlSerialization;

namespace QUANOTO.Platform.Reporting
{
    internal static class Templates
    {
        internal static Report LoadFromXml(string filename)
        {
            // The filename is the key into ReportingStatic.Resources.
            byte[] xmlBytes = ReportingStatic.Resources[filename];
            Report report = null;

            try
            {
                using (MemoryStream ms = new MemoryStream(xmlBytes))
                {
                    XmlReaderSettings settings = new XmlReaderSettings { IgnoreWhitespace = true };
                    using (XmlReader reader = XmlReader.Create(ms, settings))
                    {
                        ReportXmlSerializer xml = new ReportXmlSerializer();
                        // Deserialize returns object, so the cast throws if the XML describes a
                        // non-Report type.
                        report = (Telerik.Reporting.Report)xml.Deserialize(reader);
                    }
                }
            }
            catch
            {
                throw;
            }

            return report;
        }
    }
}
