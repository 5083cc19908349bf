/*
 * Carries the unit tag, job, scenario, rep and version strings as text fields, all of which start
 * empty rather than null. CreateDefault fills them from a feature string: it picks the unit tag
 * from the generation code or the condensing-unit option, and takes the version from
 * Static.Version.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Drawing.Model;

public class AuxInfo
{
    public string UnitTag { get; set; } = string.Empty;
    public string JobName { get; set; } = string.Empty;
    public string ScenarioName { get; set; } = string.Empty;
    public string RepName { get; set; } = string.Empty;
    public string EcatVersionNumber { get; set; } = string.Empty;

    internal static AuxInfo CreateDefault(FeatureString fs)
    {
        string unitTag = "RTU #1";

        // Branches are tested in order, so an H3 or V3 unit gets A/H #1 even when it is
        // condensing-unit only, and an unmatched unit keeps RTU #1.
        if ("H3;V3".Contains(fs.Gen))
            unitTag = "A/H #1";
        else if (fs.UnitOptions.Has_CondensingUnitOnly)
            unitTag = "C/U #1";
        else if ("SA;SB".Contains(fs.Gen))
            unitTag = "SCU #1";
        
        // ScenarioName is not assigned here and stays empty.
        AuxInfo aux = new()
        {
            RepName = "Jobby Jobberson",
            JobName = "McJobbers - Jobsville, USA",
            UnitTag = unitTag,
            EcatVersionNumber = Static.Version,
        };

        return aux;
    }
}
