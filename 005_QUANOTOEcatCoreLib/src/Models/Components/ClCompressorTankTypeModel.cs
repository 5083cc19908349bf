/*
 * Observable tank values: loop temperature limits, external gallons and a code. They are held in
 * the class's own fields rather than an operating condition. Each setter notifies only on change.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.Models.Components;

public class ClCompressorTankTypeModel : ObservableObject
{
    private double _minLoopTemp;
    private double _maxLoopTemp;
    private double _externalGal;
    private string _code;

    public double MinLoopTemp
    {
        get => _minLoopTemp;       
        set => SetProperty(ref _minLoopTemp, value);       
    }

    public double MaxLoopTemp
    {
        get => _maxLoopTemp;        
        set => SetProperty(ref _maxLoopTemp, value);        
    }

    public double ExternalGal
    {
        get => _externalGal;
        set => SetProperty(ref _externalGal, value);
    }

    public string Code
    {
        get => _code;
        set => SetProperty(ref _code, value);
    }

    public ClCompressorTankTypeModel()
    {
    }

    /// <summary>
    /// A call with no arguments resolves to the parameterless constructor, which leaves Code null.
    /// The defaults apply only when some argument is passed: (40) gives MinLoopTemp 40, the others
    /// 0 and Code empty.
    /// </summary>
    public ClCompressorTankTypeModel(double mlooptemp = 0, double maxlooptemp = 0, double extgal = 0, string code = "")
    {
        MinLoopTemp = mlooptemp;
        MaxLoopTemp = maxlooptemp;
        ExternalGal = extgal;
        Code = code;
    }

    /// <summary>
    /// Re-raises all four notifications without changing any value.
    /// </summary>
    public void RefreshData()
    {
        OnPropertyChanged(nameof(MinLoopTemp));
        OnPropertyChanged(nameof(MaxLoopTemp));
        OnPropertyChanged(nameof(ExternalGal));
        OnPropertyChanged(nameof(Code));
    }
}
