/*
 * Observable node one level above offices: a region with its manager's name, its ForecastOffice
 * children and its own summary rows, where only ShowSummary raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

public class ForecastRegion : ObservableObject
{
    private bool _showSummary = false;
    public string? RegionName { get; set; }
    public string? RegionalManagerName { get; set; }
    public bool ShowSummary { get => _showSummary; set => SetProperty(ref _showSummary, value); }
    public ObservableCollection<ForecastOffice> ForecastOffices { get; set; } = new ObservableCollection<ForecastOffice>();
    public ObservableCollection<ForecastSummary> Summary { get; set; } = new ObservableCollection<ForecastSummary>();
}
