/*
 * Holds four order flags and one integer as observable properties whose setters notify only on a
 * real change through SetProperty.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Ecat.Interfaces;

namespace QUANOTO.Ecat.CoreLib.Configuration;

public class OrderSettings : ObservableObject, IOrderSettings
{
    private bool _celsbr;
    private bool _dataControl;
    private int _dcstartDate;
    private bool _internal;
    private bool _sbr;
    public bool CELSBR { get => _celsbr; set=>SetProperty(ref _celsbr, value); }
    public bool DataControl { get => _dataControl; set=> SetProperty(ref _dataControl, value); }
    public int DCStartDate { get => _dcstartDate; set => SetProperty(ref _dcstartDate, value); }
    public bool Internal { get => _internal; set=>SetProperty(ref _internal, value); }
    public bool SBR { get => _sbr; set=>SetProperty(ref _sbr, value); }

    /// <summary>
    /// Serves itself: returns this object for IOrderSettings and null for any other requested type.
    /// </summary>
    public object? GetService(Type serviceType)
    {
        if(serviceType == typeof(IOrderSettings))
        {
            return this;
        }
        return null;
    }
}
