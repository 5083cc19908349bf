/*
 * Holds bindable sort and selection-keeping preferences. Each setter goes through SetProperty,
 * which stores the value and raises PropertyChanged only when it differs from the current one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Configuration;

public class SortSettings : ObservableObject, ISortSettings, IServiceProvider
{
    /// <summary>
    /// Defaults to false like the other two flags, while both sort orders start null until
    /// assigned.
    /// </summary>
    private bool _persistentSortOrder;

    public bool PersistentSortOrder
    {
        get => _persistentSortOrder;
        set => SetProperty(ref _persistentSortOrder, value);
    }

    private bool _keepSelectedJob;

    public bool KeepSelectedJob
    {
        get => _keepSelectedJob;
        set => SetProperty(ref _keepSelectedJob, value);
    }

    private bool _keepSelectedUnit;

    public bool KeepSelectedUnit
    {
        get => _keepSelectedUnit;
        set => SetProperty(ref _keepSelectedUnit, value);
    }

    private string _jobSortOrder;
    public string JobSortOrder
    {
        get => _jobSortOrder;
        set => SetProperty(ref _jobSortOrder, value);
    }

    private string _unitSortOrder;
    public string UnitSortOrder
    {
        get => _unitSortOrder;
        set => SetProperty(ref _unitSortOrder, value);
    }

    public object GetService(Type serviceType)
    {
        // Answers only ISortSettings with itself; any other type, including SortSettings, yields
        // null.
        if (serviceType == typeof(ISortSettings))
        {
            return this;
        }
        return null;
    }
}
