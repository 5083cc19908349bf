/*
 * A bindable model for one condenser choice that mirrors AirHandlerModel. It holds a generation
 * code, a feature string type, an image path, the offered unit sizes and a selected size, plus a
 * reference back to the air handler it was created for. Every constructor chains to the default
 * one, which sets FontWeight to normal.
 */
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using FontWeight = System.Windows.FontWeight;

namespace QUANOTO.Ecat.CoreLib.Models.SplitUnits;

public class CondenserModel : ObservableObject
{
    /// <summary>
    /// Starts as an empty collection, so SizeList is not null unless null is assigned.
    /// </summary>
    private ObservableCollection<UnitSize> _sizeList = [];

    private string? _gen;
    public string? Gen
    {
        get => _gen;
        set => SetProperty(ref _gen, value);
    }

    private FeatureStringType _fsType;
    public FeatureStringType FSType
    {
        get => _fsType;
        set => SetProperty(ref _fsType, value);
    }

    private string? _imageSource;
    public string? ImageSource
    {
        get => _imageSource;
        set => SetProperty(ref _imageSource, value);
    }

    public ObservableCollection<UnitSize> SizeList
    {
        get => _sizeList;
        set => SetProperty(ref _sizeList, value);
    }

    private AirHandlerModel? _selectedAirHandler;
    /// <summary>
    /// Non-nullable in its signature, but null after the default constructor until an air handler
    /// is assigned.
    /// </summary>
    public AirHandlerModel SelectedAirHandler
    {
        get => _selectedAirHandler;
        set => SetProperty(ref _selectedAirHandler, value);
    }

    private UnitSize? _selectedSize;
    public UnitSize? SelectedSize
    {
        get => _selectedSize;
        set => SetProperty(ref _selectedSize, value);
    }

    private FontWeight _fontWeight;
    public FontWeight FontWeight
    {
        get => _fontWeight;
        set => SetProperty(ref _fontWeight, value);
    }

    public CondenserModel()
    {
        FontWeight = FontWeights.Normal;
    }

    public CondenserModel(AirHandlerModel model, string gen, FeatureStringType fsType, string imageSource) : this()
    {
        SelectedAirHandler = model;
        Gen = gen;
        FSType = fsType;
        ImageSource = imageSource;
    }
    /// <summary>
    /// A null or empty fsType leaves FSType at the enum's default value, while a non-empty name
    /// that is not a member throws from Enum.Parse. A null imageSource is stored as given.
    /// </summary>
    public CondenserModel(AirHandlerModel model, string gen, string? fsType = null, string? imageSource = null) : this()
    {
        SelectedAirHandler = model;
        Gen = gen;
        if (!string.IsNullOrEmpty(fsType))
            FSType = (FeatureStringType)Enum.Parse(typeof(FeatureStringType), fsType);
        ImageSource = imageSource;
    }
}
