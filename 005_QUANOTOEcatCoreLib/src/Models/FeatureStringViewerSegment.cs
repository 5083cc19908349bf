using CommunityToolkit.Mvvm.ComponentModel;
namespace QUANOTO.Ecat.CoreLib.Models;

/// <summary>
/// Feature string viewer segment
/// </summary>
public class FeatureStringViewerSegment : ObservableObject
{
    #region Public Properties
    /// <summary>
    /// Gets and sets category
    /// </summary>
    public string Category { get; set; }
    /// <summary>
    /// Gets and sets description
    /// </summary>
    public string Description { get; set; }
    /// <summary>
    /// Gets and sets the feature string option
    /// </summary>
    string _option;
    public string Option
    {
        get { return _option; }
        set
        {
            SetProperty(ref _option, value);
        }
    }
    /// <summary>
    /// Gets nad sets value to indicate if the segment has been selected
    /// </summary>
    bool _isSelected;
    public bool IsSelected
    {
        get { return _isSelected; }
        set { SetProperty(ref _isSelected, value); }
    }

    /// <summary>
    /// Gets and sets value to indicate the State
    /// </summary>
    FeatureStringViewerSegmentState _state;
    public FeatureStringViewerSegmentState State
    {
        get { return _state; }
        set
        {
            SetProperty(ref _state, value);
        }
    }
    #endregion
}
