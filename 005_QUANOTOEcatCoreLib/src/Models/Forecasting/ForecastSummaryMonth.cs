/*
 * Observable pair of decimal quantity and total. Each setter raises PropertyChanged only when the
 * new value differs.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

public class ForecastSummaryMonth : ObservableObject
{
    private decimal _qty;
    
    private decimal _total;

    public decimal Qty
    {
        get => _qty;
        set => SetProperty(ref _qty, value);
    }

    public decimal Total
    {
        get => _total;
        set => SetProperty(ref _total, value);
    }
}
