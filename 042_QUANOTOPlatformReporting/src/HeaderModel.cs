/*
 * Holds report header text. SubHeader joins address and version with no separator, so "A" and
 * "1.0" give "A1.0".
 */
using System;

namespace QUANOTO.Platform.Reporting;

public class HeaderModel
{
    public string Title { get; set; }
    public string SubHeader { get; set; }
    public string Address { get; set; }
    public string Version { get; set; }

    public HeaderModel(string title, string address, string version)
    {
        Title = title;
        SubHeader = address + version;
        Address = address;
        Version = version;
    }
}
