/*
 * Holds one nullable steam inlet pressure limit, with the unit in its suffix.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateSteamInput
{
    public double? MaximumPressureInlet_psig { get; set; }
}
