namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Print choices of the application settings, one flag per document or output option.
/// </summary>
public interface IPrintSettings : IServiceProvider
{
    bool All { get; set; }
    bool AllUnits { get; set; }
    bool BaseDetail { get; set; }
    bool CloseOnPrint { get; set; }
    bool CurbDetail { get; set; }
    bool CustomerQuote { get; set; }
    bool Drawings { get; set; }
    bool OrderForm { get; set; }
    bool PrintToPdf { get; set; }
    bool PrintToScreen { get; set; }
    bool Pump { get; set; }
    bool Rating { get; set; }
    bool ShowAfterPrinting { get; set; }
    bool Certificates { get; set; }
    bool WindRatingCert { get; set; }
    bool LiveLoadRatingCert { get; set; }
    bool SelectedUnit { get; set; }
    bool Submittal { get; set; }
    bool Summary { get; set; }
    bool UnitDetail { get; set; }
    bool Worksheet { get; set; }
}
