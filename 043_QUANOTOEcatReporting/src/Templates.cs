/*
 * Builds a Telerik Report object from a template held in Static.Resources. The stored text is
 * parsed as XML, with whitespace ignored, through the Telerik XML serializer.
 */
using Telerik.Reporting;
using Telerik.Reporting.XmlSerialization;

namespace QUANOTO.Ecat.Reporting;

internal static class Templates
{
    internal static Report LoadFromXml(string filename)
    {
        // Throws KeyNotFoundException when no embedded resource was loaded under this exact name.
        string ttxDoc = Static.Resources[filename];
        Report report = null;

        try
        {
            using MemoryStream ms = new(System.Text.Encoding.UTF8.GetBytes(ttxDoc));

            System.Xml.XmlReaderSettings settings = new()
            {
                IgnoreWhitespace = true
            };
            using System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(ms, settings);

            ReportXmlSerializer xmlSerializer = new();
            report = (Report)xmlSerializer.Deserialize(xmlReader);
        }
        catch
        {
            throw;
        }

        return report;
    }
}
