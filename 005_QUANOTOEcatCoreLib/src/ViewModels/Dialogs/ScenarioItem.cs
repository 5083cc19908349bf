/*
 * Pairs a scenario name and Id with an IsSelected flag that raises change notifications, so a list
 * can track checked scenarios; Name and Id do not notify.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class ScenarioItem : ObservableObject
{
    private bool _isSelected;

    public string Name { get; set; }

    public long Id { get; set; }

    public bool IsSelected
    {
        get => _isSelected; 
        set => SetProperty(ref _isSelected, value);
    }

    public ScenarioItem() { }

    public ScenarioItem(string name, long id)
    {
        Name = name;
        Id = id;
    }
}
