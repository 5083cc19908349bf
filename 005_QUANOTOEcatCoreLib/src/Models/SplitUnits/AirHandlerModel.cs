/*
 * A bindable model for one air handler choice among split units. It carries a generation code, a
 * feature string type, an image path, the condensers and unit sizes offered with it, and the
 * current selections. Both collections start empty rather than null. Every constructor chains to
 * the default one, which sets FontWeight to normal.
 */
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using FontWeight = System.Windows.FontWeight;

namespace QUANOTO.Ecat.CoreLib.Models.SplitUnits;

public class AirHandlerModel : ObservableObject
{
    private ObservableCollection<CondenserModel> _condenserList = [];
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

    /// <summary>
    /// Replacing the whole collection raises a property change; adding or removing items raises the
    /// collection's own events instead.
    /// </summary>
    public ObservableCollection<CondenserModel> CondenserList
    {
        get => _condenserList;
        set => SetProperty(ref _condenserList, value);
    }
    public ObservableCollection<UnitSize> SizeList
    {
        get => _sizeList;
        set => SetProperty(ref _sizeList, value);
    }

    private CondenserModel? _selectedCondenser;
    /// <summary>
    /// Non-nullable in its signature but backed by a nullable field, so it reads null until a
    /// condenser is assigned.
    /// </summary>
    public CondenserModel SelectedCondenser
    {
        get => _selectedCondenser;
        set => SetProperty(ref _selectedCondenser, value);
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

    public AirHandlerModel()
    {
        FontWeight = FontWeights.Normal;
    }
    public AirHandlerModel(string gen, FeatureStringType fsType, string imageSource) : this()
    {
        Gen = gen;
        FSType = fsType;
        ImageSource = imageSource;
    }

    /// <summary>
    /// Enum.Parse here is case-sensitive and throws ArgumentException when the text names no
    /// FeatureStringType member. For example, "Accessory" parses and "accessory" does not.
    /// </summary>
    public AirHandlerModel(string gen, string fsType, string imageSource) : this()
    {
        Gen = gen;
        FSType = (FeatureStringType)Enum.Parse(typeof(FeatureStringType), fsType);
        ImageSource = imageSource;
    }
}
