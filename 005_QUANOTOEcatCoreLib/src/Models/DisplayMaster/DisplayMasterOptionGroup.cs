using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.CoreLib.Models.DisplayMaster;

/// <summary>
/// Wraps the options of one group; DisplayOptions starts as the full set, and UpdateDropDownOptions
/// narrows it.
/// </summary>
public class DisplayMasterOptionGroup : DisplayMasterObject
{
    #region Fields

    /// <summary>
    /// The current selected option
    /// </summary>
    private FeatureOption _dropDownSelection;
    
    /// <summary>
    /// Options from the "factory" for this group
    /// </summary>
    private readonly List<DisplayMasterOption> _displayMasterOptions;
    
    /// <summary>
    /// Options available from the "factory" for this group currently enabled (via conditioning or otherwise)
    /// </summary>
    private List<DisplayMasterOption> _currentOptions;

    #endregion

    #region Ctors / Dtor

    /// <summary>
    /// The options list must be non-empty, because OptionGroup, read for the description,
    /// dereferences its first element.
    /// </summary>
    public DisplayMasterOptionGroup(FeatureStringCategory category, List<DisplayMasterOption> options) : base()
    {
        // At first both fields hold the same list instance, so DisplayOptions starts as every
        // option.
        DisplayOptions = _displayMasterOptions = options;
        _description = OptionGroup.Name;
        FeatureStringCategory = category;
    }

    #endregion

    #region Properties

    public FeatureStringCategory FeatureStringCategory { get; }

    /// <summary>
    /// The currently selected / default option for the group
    /// </summary>
    public FeatureOption SelectedFeatureOption
    {
        get => _dropDownSelection;
        // The old option is deselected before the new one is selected, so a reselection of the
        // same option still ends with it selected.
        set
        {
            // Only options in the current filtered list are touched; an option that was filtered
            // out keeps its IsSelected flag.
            DisplayMasterOption? currOpt =
                DisplayOptions.FirstOrDefault(dOpt =>
                    dOpt.FeatureOption == _dropDownSelection); // deselect the current display option
            if (currOpt != null) currOpt.IsSelected = false;
            DisplayMasterOption? newOpt =
                DisplayOptions.FirstOrDefault(opt => opt.FeatureOption == value); // select the new display option
            if (newOpt != null) newOpt.IsSelected = true;
            SetProperty(ref _dropDownSelection, value);
        }
    }

    /// <summary>
    /// Available options for the group
    /// </summary>
    public List<DisplayMasterOption> DisplayOptions
    {
        get => _currentOptions;
        private set => SetProperty(ref _currentOptions, value);
    }
    
    /// <summary>
    /// Every option in the group is assumed to share the first one's FsOptionGroup; an empty list
    /// throws here.
    /// </summary>
    public FsGroup OptionGroup => _displayMasterOptions.FirstOrDefault()!.FeatureOption.FsOptionGroup;

    /// <summary>
    /// Easy way to know to use a combo box (dropdown) for the UI
    /// </summary>
    public bool IsDropDownList =>
        _displayMasterOptions.FirstOrDefault()?.OptionType == ControlType.ComboBox;
    #endregion

    #region Methods

    /// <summary>
    /// Updates the dropdown options based on a feature string conditioning
    /// </summary>
    /// <param name="fs">The feature string</param>
    public void UpdateDropDownOptions(FeatureString fs)
    {
        // Build a list of drop downs based on conditioning
        DisplayOptions = _displayMasterOptions.Where(opt => fs.MeetsCondition(opt.FeatureOption.ConditionString))
            .ToList();
    }

    #endregion
}
