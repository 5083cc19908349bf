/*
 * Holds one VFD terminal and its description.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class TerminationVFD
{
    public string VFDTerminal { get; set; }
    public string VFDDescription { get; set; }
}
