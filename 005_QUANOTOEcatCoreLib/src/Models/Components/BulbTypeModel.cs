/*
 * Observable pair of dry-bulb and wet-bulb values. Each setter raises PropertyChanged through
 * SetProperty only when the value differs. The two-argument constructor sets DryBulb first, then
 * WetBulb.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class BulbTypeModel : ObservableObject
{
    private double _dryBulb;
    private double _wetBulb;

    public double DryBulb
    {
        get { return _dryBulb; }
        set
        {
            SetProperty(ref _dryBulb, value);
        }
    }

    public double WetBulb
    {
        get { return _wetBulb; }
        set
        {
            SetProperty(ref _wetBulb, value);
        }
    }

    public BulbTypeModel()
    {
    }

    public BulbTypeModel(double dryBulb, double wetBulb)
    {
        DryBulb = dryBulb;
        WetBulb = wetBulb;
    }
}
