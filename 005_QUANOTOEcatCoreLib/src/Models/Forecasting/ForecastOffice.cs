/*
 * Observable node for one office in the forecast tree, holding its jobs and summary rows. Only
 * ShowSummary and IsExpanded raise change notifications for binding; the name, account id and
 * collections are plain properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

public class ForecastOffice : ObservableObject
{
    private bool _showSummary = false;
    private bool _isExpanded = false;
    public string? OfficeName { get; set; }
    public string? AccountId { get; set; }
    public bool ShowSummary { get => _showSummary; set => SetProperty(ref _showSummary, value); }
    public bool IsExpanded { get => _isExpanded; set => SetProperty(ref _isExpanded, value); }
    public ObservableCollection<ForecastJob> ForecastJobs { get; set; } = new ObservableCollection<ForecastJob>();
    public ObservableCollection<ForecastSummary> Summary { get; set; } = new ObservableCollection<ForecastSummary>();
}
