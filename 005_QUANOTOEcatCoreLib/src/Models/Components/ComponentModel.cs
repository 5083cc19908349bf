/*
 * Abstract base for unit components. Each subclass passes a display name, a group such as Cooling
 * or Heating, a numeric id and a view-model type. It implements Refresh to re-read values from the
 * list of operating conditions.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public abstract class ComponentModel : ObservableObject
{
    private string _compType;
    private string _displayName;
    private int _id;
    public bool ChangeRequiresPerformance { get; set; }
    public string CompType { get => _compType; set => SetProperty(ref _compType, value); }
    public string DisplayName { get => _displayName; set => SetProperty(ref _displayName, value); }
    public Type DisplayType { get; set; }
    public int Id { get => _id; set => SetProperty(ref _id, value); }

    public ComponentModel(string dispName, string compType, int id, Type dispType = null)
    {
        DisplayName = dispName;
        CompType = compType;
        Id = id;

        // A null dispType leaves DisplayType null. ChangeRequiresPerformance stays false unless a
        // caller sets it.
        if (dispType != null) DisplayType = dispType;
    }

    public abstract void Refresh(List<OperatingCondition> oc);
}
