/*
 * Holds one terminal's name and description.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class TerminalDetails
{
    public string TerminalName { get; set; } 
    public string TerminalDescription { get; set; }
}
