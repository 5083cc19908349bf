/*
 * Holds one sound power row: a category followed by one string column per band, named 63 through
 * 8000.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class UnitRatingCabinetSoundPowerLevels
{
    public string Categories { get; set; }
    public string Value63 { get; set; }
    public string Value125 { get; set; }
    public string Value250 { get; set; }
    public string Value500 { get; set; }
    public string Value1000 { get; set; }
    public string Value2000 { get; set; }
    public string Value4000 { get; set; }
    public string Value8000 { get; set; }
}
