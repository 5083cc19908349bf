/*
 * Base for the component view models. It keeps the component model in `_model`, which each
 * subclass reads through its own typed `Model` property, and derives `Id` and `DisplayName` from
 * that model. When activated, it subscribes to `FeatureOptionChangedMessage` and passes each
 * non-null option to the overridable `UpdateViewModelProps`. The unit-taking constructor stores
 * the unit and sets `IsActive`, while the parameterless one leaves both untouched.
 */
using System.Collections.Generic;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components;

public class ComponentViewModelBase : PerformanceViewModelBase
{
    /// <summary>
    /// Shared with every subclass, and each one casts it to its own model type with `as`, so a
    /// model of another type reads back as null there.
    /// </summary>
    protected ComponentModel? _model;
    protected SnackbarUpdate? _snackbarUpdate;
    protected string _featureCodeA;
    protected string _featureCodeB;

    protected string _coilCircuit;
    protected string _coilFPI;
    protected string _coilRows;
    protected string _coilSize;
    protected List<FeatureValueMatrix>? _matrixValuesA;
    protected List<FeatureValueMatrix>? _matrixValuesB;
    protected FeatureCodeMatrix? _matrixListA;
    protected FeatureCodeMatrix? _matrixListB;
    protected bool _updateFSV = true;
    /// <summary>
    /// Key looked up in a feature value's `Components` dictionary by `ElectricPreheatViewModel` to
    /// decide whether preheat may be switched.
    /// </summary>
    protected string _allowPreheatWithMainHeat = "AllowPreheatWithMainHeatChange";
    protected bool _hasHeating = true;

    /// <summary>
    /// Evaluated on every read through the virtual hooks below, so subclasses can change the
    /// source.
    /// </summary>
    public int Id => GetModelId();
    public string DisplayName => GetModelDisplayName();
    public List<FeatureCodeMatrix>? MatrixItems { get; set; }
    public Dictionary<string, string>? ValidOptionsA { get; set; }
    public Dictionary<string, string>? ValidOptionsB { get; set; }
    public Dictionary<string, string>? ValidStagingOptions { get; set; }
    public bool HasHeating { get => _hasHeating; set => SetProperty(ref _hasHeating, value); }

    public ComponentViewModelBase()
    {
    }

    public ComponentViewModelBase(UnitBase unit)
    {
        _unit = unit;
        IsActive = true;
    }

    protected virtual string GetModelDisplayName()
    {
        // Without a model the name falls back to the fixed text `"Not Implemented"`.
        return _model?.DisplayName ?? "Not Implemented";
    }

    protected virtual int GetModelId()
    {
        // Without a model the id is 0.
        return _model?.Id ?? 0;
    }

    protected override void Init()
    {
        // Subclass constructors that load component data clear `IsInitializing` again in their
        // `finally` blocks.
        IsInitializing = true;
        _snackbarUpdate = new SnackbarUpdate();
    }

    protected override void OnActivated()
    {
        // The handler receives the recipient as `r` and calls through it instead of capturing
        // `this`.
        Messenger.Register<ComponentViewModelBase, FeatureOptionChangedMessage>(this,
            (r, m) => { r.OnFeatureOptionChanged(m.Value, m.Category); });
    }

    public virtual void OnFeatureOptionChanged(FeatureOption option, FeatureStringCategory cat)
    {
        // Null options are dropped, because subclasses treat a null option in
        // `UpdateViewModelProps` as a full refresh of all their properties.
        if (option != null) UpdateViewModelProps(option, cat);
    }

    public virtual void UpdateViewModelProps(FeatureOption? option = null, FeatureStringCategory? cat = null)
    {
    }
}
