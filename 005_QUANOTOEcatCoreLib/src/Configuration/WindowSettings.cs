/*
 * Holds bindable window placement, navigation, theme, colour and grid-row settings. Each setter
 * uses SetProperty, so PropertyChanged fires only when the value really changes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Serialization;
using QUANOTO.Ecat.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Configuration;

public class WindowSettings : ObservableObject, IWindowSettings, IServiceProvider
{
    /// <summary>
    /// Position and size start at 0 and the colour strings start null until assigned.
    /// </summary>
    private double _left;
    public double Left
    {
        get => _left;
        set => SetProperty(ref _left, value);
    }

    private bool _leftNavClose;

    public bool LeftNavClose
    {
        get => _leftNavClose;
        set => SetProperty(ref _leftNavClose, value);
    }

    private double _height;
    public double Height
    {
        get => _height;
        set => SetProperty(ref _height, value);
    }

    private double _top;
    public double Top
    {
        get => _top;
        set => SetProperty(ref _top, value);
    }

    private double _width;
    public double Width
    {
        get => _width;
        set => SetProperty(ref _width, value);
    }

    private bool _maximized;
    public bool Maximized
    {
        get => _maximized;
        set => SetProperty(ref _maximized, value);
    }

    /// <summary>
    /// Stored as a plain int; no range is checked here.
    /// </summary>
    private int _themeMode;
    public int ThemeMode
    {
        get => _themeMode;
        set => SetProperty(ref _themeMode, value);
    }

    private string _errorColor;
    public string ErrorColor
    {
        get => _errorColor;
        set => SetProperty(ref _errorColor, value);
    }

    private string _priceErrorColor;
    public string PriceErrorColor
    {
        get => _priceErrorColor;
        set => SetProperty(ref _priceErrorColor, value);
    }

    /// <summary>
    /// Both grid rows start at one star each, so they share the space equally until another height
    /// replaces them.
    /// </summary>
    private GridLength _orderGridHeight = new GridLength(1, GridUnitType.Star);

    public GridLength OrderGridHeight
    {
        get => _orderGridHeight;
        // GridLength is compared by value, so assigning an equal height raises no notification.
        set => SetProperty(ref _orderGridHeight, value);
    }

    private GridLength _unitGridHeight = new GridLength(1, GridUnitType.Star);

    public GridLength UnitGridHeight
    {
        get => _unitGridHeight;
        set => SetProperty(ref _unitGridHeight, value);
    }

    public object GetService(Type serviceType)
    {
        // Answers only IWindowSettings with itself; any other type yields null.
        if (serviceType == typeof(IWindowSettings))
        {
            return this;
        }
        return null;
    }
}
