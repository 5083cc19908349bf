/*
 * Keeps twenty-one print choices as observable boolean properties, each backed by its own field
 * and updated through SetProperty, so bound controls are told only of actual changes. Setting one
 * flag here never changes another. GetService returns this object when asked for IPrintSettings
 * and null for anything else.
 */
using QUANOTO.Ecat.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using System;

namespace QUANOTO.Ecat.CoreLib.Configuration;

public class PrintSettings : ObservableObject, IPrintSettings
{
    /// <summary>
    /// Every field starts false, so a new instance has no print option selected until something
    /// sets one.
    /// </summary>
    private bool _all;
    private bool _allUnits;
    private bool _baseDetail;
    private bool _closeOnPrint;
    private bool _curbDetail;
    private bool _customerQuote;
    private bool _drawings;
    private bool _orderForm;
    private bool _printToPdf;
    private bool _printToScreen;
    private bool _pump;
    private bool _ratinig;
    private bool _showAfterPrinting;
    private bool _certificates;
    private bool _windRatingCert;
    private bool _liveLoadRatingCert;
    private bool _selectedUnit;
    private bool _submittal;
    private bool _summary;
    private bool _unitDetail;
    private bool _worksheet;

    /// <summary>
    /// SetProperty takes the property name from its caller, so notifications carry names such as
    /// All rather than field names.
    /// </summary>
    public bool All { get => _all; set=>SetProperty(ref _all, value); }
    public bool AllUnits { get => _allUnits; set => SetProperty(ref _allUnits, value); }
    public bool BaseDetail { get => _baseDetail; set => SetProperty(ref _baseDetail, value); }
    public bool CloseOnPrint { get => _closeOnPrint; set=>SetProperty(ref _closeOnPrint, value); }
    public bool CurbDetail { get => _curbDetail; set => SetProperty(ref _curbDetail, value); }
    public bool CustomerQuote { get => _customerQuote; set => SetProperty(ref _customerQuote, value); }
    public bool Drawings { get => _drawings; set => SetProperty(ref _drawings, value); }
    public bool OrderForm { get => _orderForm; set => SetProperty(ref _orderForm, value); }
    public bool PrintToPdf { get => _printToPdf; set => SetProperty(ref _printToPdf, value); }
    public bool PrintToScreen { get => _printToScreen; set => SetProperty(ref _printToScreen, value); }
    public bool Pump { get => _pump; set => SetProperty(ref _pump, value); }
    /// <summary>
    /// Rating keeps its value in _ratinig; change notifications still report the name Rating.
    /// </summary>
    public bool Rating { get => _ratinig; set => SetProperty(ref _ratinig, value); }
    public bool ShowAfterPrinting { get => _showAfterPrinting; set=>SetProperty(ref _showAfterPrinting, value); }

    public bool Certificates { get => _certificates; set=>SetProperty(ref _certificates, value); }
    public bool WindRatingCert { get => _windRatingCert; set => SetProperty(ref _windRatingCert, value); }
    public bool LiveLoadRatingCert { get => _liveLoadRatingCert; set => SetProperty(ref _liveLoadRatingCert, value); }

    public bool SelectedUnit { get => _selectedUnit; set => SetProperty(ref _selectedUnit, value); }
    public bool Submittal { get => _submittal; set => SetProperty(ref _submittal, value); }
    public bool Summary { get => _summary; set => SetProperty(ref _summary, value); }
    public bool UnitDetail { get => _unitDetail; set => SetProperty(ref _unitDetail, value); }
    public bool Worksheet { get => _worksheet; set => SetProperty(ref _worksheet, value); }

    /// <summary>
    /// Answers only for IPrintSettings, and with this same object rather than a copy.
    /// </summary>
    public object? GetService(Type serviceType)
    {
        if (serviceType == typeof(IPrintSettings))
        {
            return this;
        }
        return null;
    }
}
