/*
 * Declares the contract for a controls result, which carries its relay count, prices, parts,
 * setpoints, SPAs, message and text outputs. It also declares the service that builds such a
 * result and writes its report string from a feature string.
 */
using QUANOTO.FeatureStrings;
using System.Collections.Generic;

namespace QUANOTO.UnitControls.Interfaces
{
    public interface IControls
    {
        string ControlsType { get; set; }
        int TotalNumberOfRelays { get; set; }
        decimal TotalPackagePrice { get; set; }
        decimal TotalSPAPrice { get; set; }
        decimal BasePackagePrice { get; set; }
        ControlsParts Parts { get; set; }
        ControlsSetpoints SetpointList { get; set; }
        ControlsSpas Spas { get; set; }
        string Message { get; set; }
        string XMLString { get; set; }
        string ReportString { get; set; }
        List<string> ConfigByte { get; set; }
    }

    public interface IControlService
    {
        /// <summary>
        /// Both arguments may be omitted, so a null SPA list and an empty power-return feature are
        /// accepted by the signature.
        /// </summary>
        Controls GetControls(List<string> spaNumbers = null, string powerReturnFeature = "");
        string SetReportString(FeatureString fs, Controls controls);
    }
}
