/*
 * Builds text runs and formats them; the formatting calls create a run's properties on first use
 * and replace only the setting they touch.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

/// <summary>
/// Creates text runs and sets their character formatting.
/// </summary>
public class RunHelper
{
    /// <summary>
    /// Preserve keeps the text's leading and trailing spaces, which would otherwise be dropped.
    /// </summary>
    public Run CreateText(string text) => new(new Text(text) { Space = SpaceProcessingModeValues.Preserve });

    public void ApplyBold(Run run)
    {
        Properties(run).Bold = new Bold();
    }

    public void ApplyUnderline(Run run, UnderlineValues underline)
    {
        Properties(run).Underline = new Underline { Val = underline };
    }

    private static RunProperties Properties(Run run) => run.RunProperties ??= new RunProperties();
}
