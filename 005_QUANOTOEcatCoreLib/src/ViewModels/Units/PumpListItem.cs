/*
 * Wraps pump selection data and option codes into items for selection lists. PumpListItem reads
 * every performance value live from its assembly's pump and operating point on each access, and
 * stores only the assembly and a settable price. The other three classes keep the code they were
 * built from and turn it into a display name once, in the constructor; a code they do not
 * recognize gets an empty name.
 */
#region  Using Directives

using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;

#endregion


namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;


public class PumpListItem
{
    /// <summary>
    /// Each getter follows PumpAssembly.Pump on every read, so a null assembly fails when a
    /// property is read, not at construction.
    /// </summary>
    public string          Name              => PumpAssembly.Pump.Name;
    public int             Quantity          => PumpAssembly.Pump.Quantity;
    public double          Diameter          => PumpAssembly.Pump.OperatingPoint.ImpellerDiameter_in;
    public double          DiameterPct       => PumpAssembly.Pump.SourceDataFanSinglePump.ImpellerDiameterPercentage;
    public double          BrakeHorsepower   => PumpAssembly.Pump.OperatingPoint.BrakeHorsepower;
    public double          NonOverloadingHp => PumpAssembly.Pump.OperatingPoint.NonOverloadingHp;
    public double          Efficiency        => PumpAssembly.Pump.OperatingPoint.Efficiency;
    public double          RPM               => PumpAssembly.Pump.OperatingPoint.RPM;
    public decimal         Price             { get; set; }
    public IPumpAssemblyForSelection PumpAssembly { get; set; }
    
    /// <summary>
    /// Price falls back to 99999.99 when the caller passes none.
    /// </summary>
    public PumpListItem(IPumpAssemblyForSelection assembly, decimal price = 99999.99m)
    {
        PumpAssembly = assembly;
        Price              = price;
    }
}

public class PumpConfigItem
{
    public string         Name            { get; set; }
    public PumpConfigurationEnum Configuration { get; set; }

    public PumpConfigItem(PumpConfigurationEnum configuration)
    {
        Configuration = configuration;
        // Name is fixed here, so setting Configuration later leaves Name as it was.
        Name = configuration switch
        {
            PumpConfigurationEnum.DualArmPumps    => "Dual Arm Pumps",
            PumpConfigurationEnum.TwoSinglePumps  => "Two Single Pumps",
            PumpConfigurationEnum.SinglePump => "Single Pump",
            _ => string.Empty
        };
    }
}

public class VFDTypeListItem
{
    public string Name        { get; set; }
    public string MatrixValue { get; set; }

    public VFDTypeListItem(string matrixValue)
    {
        MatrixValue = matrixValue;
        // Only "FieldInstall" gets a different display text; "None" and "Standard" show as they
        // are.
        Name = matrixValue switch
        {
            "None"         => "None",
            "Standard"     => "Standard",
            "FieldInstall" => "Field Install",
            _ => string.Empty
        };
    }
}

public class MotorEffListItem
{
    public string Name        { get; set; }
    public string MatrixValue { get; set; }

    public MotorEffListItem(string matrixValue)
    {
        MatrixValue = matrixValue;
        // Only "High" gets a name; any other code, "Premium" included, shows as empty.
        Name = matrixValue == "High" ? "High" : string.Empty;
    }
}
