/*
 * Observable holder for one bypass percentage. SetProperty raises PropertyChanged only when the
 * new value differs, while RefreshData raises it unconditionally.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

/// <summary>
/// Holds a percentage for air bypass
/// </summary>
public class AirBypass : ObservableObject
{
    private double _bypassCfmPercent;
    public double BypassCfmPercent
    {
        get
        {
            return _bypassCfmPercent;
        }
        set
        {
            SetProperty(ref _bypassCfmPercent, value);
        }
    }

    public AirBypass()
    {
    }

    public AirBypass(double bypassCfmPct)
    {
        this.BypassCfmPercent = bypassCfmPct;
    }


    /// <summary>
    /// Raises the notification even when nothing changed, so bound views reread the current value.
    /// </summary>
    public void RefreshData()
    {
        OnPropertyChanged(nameof(BypassCfmPercent));
    }
}
