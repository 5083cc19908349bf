using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.CoreLib.Models.DisplayMaster;

public class DisplayMasterOption : DisplayMasterObject
{
    private decimal _displayPrice;
    private bool _isEnabled;
    private bool _isSelected;
    public FeatureOption FeatureOption { get; }
    public decimal DisplayPrice { get => _displayPrice; set => SetProperty(ref _displayPrice, value); }
    public ControlType OptionType => FeatureOption.FsOptionGroup.ControlType;
    public string Option => FeatureOption.Option;
    
    /// <summary>
    /// Provides "Include" Codes for the option
    /// </summary>
    public string IncludedCodes { get; } = "";
    
    /// <summary>
    /// Provides "Exclude" Codes for the option
    /// </summary>
    public string ExcludedCodes { get; } = "";

    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    /// <summary>
    /// Include and exclude codes come only from entries whose upper-cased key equals Option
    /// exactly; the comparison does not upper-case Option itself.
    /// </summary>
    public DisplayMasterOption(FeatureOption sourceOption) : base()
    {
        _description = sourceOption.Description; // Force base description to match the FO
        FeatureOption = sourceOption; // Keep the reference
        IncludedCodes = "";

        // Get the include codes
        List<KeyValuePair<string, string>> includes =
            FeatureOption.IncludedCodes.Where(kvp => kvp.Key.ToUpper() == Option).ToList();
        
        // should only be one...
        if (includes.Any())
            IncludedCodes = includes.First().Value.ToUpper();

        // Get the exclude codes
        ExcludedCodes = "";
        // The include list variable is reused here to hold the exclude matches.
        includes = FeatureOption.ExcludedCodes.Where(kvp => kvp.Key.ToUpper() == Option).ToList();

        // should only be one...
        if (includes.Any())
            ExcludedCodes = includes.First().Value.ToUpper();
    }
}
