/*
 * Summary row tied to an optional ForecastModelLump, with a Months collection that starts with
 * four empty ForecastSummaryMonth entries and can't be replaced, only changed in place.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

public class ForecastSummary : ObservableObject
{
    public ForecastModelLump? ModelLump { get; set; }
    public ObservableCollection<ForecastSummaryMonth> Months { get => _months; }
    private ObservableCollection<ForecastSummaryMonth> _months = new ObservableCollection<ForecastSummaryMonth>()
    {
        new ForecastSummaryMonth(), new ForecastSummaryMonth(), new ForecastSummaryMonth(), new ForecastSummaryMonth()
    };
}
