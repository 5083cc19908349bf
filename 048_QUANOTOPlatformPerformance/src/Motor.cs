/*
 * Holds a fan motor's catalog data and derives its running behaviour from the ratio of operating
 * to nameplate speed. The derived values are available power, part-load efficiency, controller
 * efficiency and operating frequency. Motors are built from a MotorDefinition row or copied from
 * another motor. In the row constructor, missing numbers become NaN and missing speed limits
 * become the int extremes. The caller sets RpmOperating, and every derived member reads it on each
 * access rather than caching. EfficiencyOperating reads Config, so a motor built without a
 * configuration needs Config assigned before that call, ConvertToOutput, or
 * IMotor.Efficiency_operating.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using input = QUANOTO.Platform.Entity.MotorDefinition;
namespace QUANOTO.Platform.Performance;


/// <summary>Represents a motor for use in fan calculations.</summary>
internal sealed class Motor : IMotor
{
    // Performance properties
    internal double PowerNominal_kW;
    /// <summary>
    /// Read in this class only as the denominator of FrequencyOperating.
    /// </summary>
    internal double RpmNominal;
    /// <summary>
    /// Denominator of SpeedRatio_fraction and threshold for IsOverSped; zero or NaN makes the speed
    /// ratio infinite or NaN.
    /// </summary>
    internal double RpmNameplate;
    /// <summary>
    /// Set by the caller; every speed-dependent value below follows it.
    /// </summary>
    internal double RpmOperating;

    internal double PowerNominal_hp;

    internal MotorEnclosureType Enclosure
        = MotorEnclosureType.NotAvailable;

    /// <summary>
    /// No constructor assigns it, so it stays null until a caller sets it; it is only exposed
    /// through IMotor.
    /// </summary>
    internal double? FanEnergyIndex;

    // Tracer properties
    internal string Name;
    internal string FrameSize;

    internal string MotorSizeFeatureCode;

    internal string MotorSizeFeatureValue;

    internal string MotorTypeFeatureCode { get; private set; }

    internal string MotorTypeFeatureValue { get; private set; }

    internal PerformanceConfiguration Config;

    internal double FakeDesignRpm;

    

    /// <summary>
    /// Scales with speed but never exceeds nominal, e.g. 10 kW at ratio 0.5 gives 5 kW, and at
    /// ratio 1.2 it stays 10 kW.
    /// </summary>
    internal double PowerAvailable_kW
        => Math.Min(PowerNominal_kW, PowerNominal_kW * SpeedRatio_fraction);

    internal double EfficiencyNominal;

    internal double FrequencyNominal;

    internal double Voltage;

    internal double Amperage;

    internal double Phase;

    internal double MinRpmDesign;

    internal double MaxRpmDesign;

    internal double Weight;

    internal double ICAP;

    internal MotorCharacteristics MotorCharacteristics;

    internal MotorTypes Type;

    internal bool HasFanEnergyIndexEfficiency4Coefficients;

    internal bool HasFanEnergyIndexEfficiency5Coefficients;

    public override string ToString()
    {
        return $"HP: {PowerNominal_hp}, RPM: {RpmNameplate}, Type: {Type}";
    }


    internal double SpeedRatio_fraction => RpmOperating / RpmNameplate;

    internal double PowerAvailable_hp
        => Math.Min(PowerNominal_hp, PowerNominal_hp * SpeedRatio_fraction);

    internal double EfficiencyOperating()
    {
        // None and Nominal ignore speed and return the catalog efficiency unchanged.
        switch (Config.MotorEfficiency)
        {
            case MotorEfficiencyPartLoad.None:
            case MotorEfficiencyPartLoad.Nominal:
                return EfficiencyNominal;
            
            case MotorEfficiencyPartLoad.MotorEfficiency:
                {
                    // The ratio is clamped to 0.17–1.1 before entering the curve, so far-off
                    // speeds are evaluated at the nearest bound.
                    double pr = SpeedRatio_fraction;

                    pr = Math.Min(pr, 1.1);
                    pr = Math.Max(pr, 0.17);

                    // Quadratic relative efficiency: at ratio 1 it gives 1.0112, and at 0.5 it
                    // gives about 0.5875, so a 0.90 nominal motor at half speed reports about
                    // 0.529.
                    double RelativeEfficiency = (-1.0467) * Math.Pow(pr, 2) + 2.4174 * pr - 0.3595;
                    // Multiplying by 1.0 means the result is nominal times relative efficiency.
                    double AdjustFactor = 1.0;

                    return EfficiencyNominal * AdjustFactor * RelativeEfficiency;
                }
        }

        // Reached only for enum values without a case above.
        throw new NotImplementedException(
            $"{nameof(Motor)}.{nameof(EfficiencyOperating)}() - " +
            "Missing motor efficiency case.");
    }

    internal double ControllerEfficiencyOperating_fraction()
    {
        var prDrive = SpeedRatio_fraction;

        // Fifth-order curve in speed ratio, floored at zero: ratio 1 gives about 0.960, ratio 0
        // would give -0.3428 and is floored to 0; the ratio is not clamped here.
        double driveEfficiencyPr = Math.Max(0.0,
            -0.3428 +
            6.4629 * prDrive -
            12.702 * Math.Pow(prDrive, 2) +
            12.222 * Math.Pow(prDrive, 3) -
            5.7238 * Math.Pow(prDrive, 4) +
            1.0438 * Math.Pow(prDrive, 5));

        return driveEfficiencyPr;
    }

    internal double FrequencyOperating
    {
        get
        {
            // Frequency scales linearly with speed, e.g. 60 Hz nominal, 1800 nominal RPM and 900
            // operating RPM give 30 Hz; a zero RpmNominal returns 0 instead of dividing, while NaN
            // passes the test and yields NaN.
            if (RpmNominal != 0.0)
                return FrequencyNominal * RpmOperating / RpmNominal;

            return 0.0;
        }
    }

    /// <summary>
    /// NaN marks a coefficient missing from the motor data; the two Has… flags summarise which are
    /// present.
    /// </summary>
    internal double FanEnergyIndexEfficiencyC0 { get; private set; } = double.NaN;

    internal double FanEnergyIndexEfficiencyC1 { get; private set; } = double.NaN;

    internal double FanEnergyIndexEfficiencyC2 { get; private set; } = double.NaN;

    internal double FanEnergyIndexEfficiencyC3 { get; private set; } = double.NaN;

    internal double FanEnergyIndexEfficiencyC4 { get; private set; } = double.NaN;

    internal bool IsOverSped 
        => RpmOperating > RpmNameplate;

    /// <summary>
    /// With the default int extremes, any finite operating speed passes; a NaN RpmOperating fails
    /// both comparisons.
    /// </summary>
    internal bool IsValid => 
        RpmOperating <= MaxRpmDesign &&
        RpmOperating >= MinRpmDesign;

    internal bool HasVfd = false;

    internal bool IsEcMotor = false;

    /// <summary>
    /// True when the motor has either a VFD or is an EC motor.
    /// </summary>
    internal bool HasController
    {
        get
        {
            return
                HasVfd ||
                IsEcMotor;
        }
    }

    /// <summary>
    /// A fresh identifier per new motor; the copy constructor keeps the source's value, so a copy
    /// reports the same MotorID.
    /// </summary>
    internal Guid MotorId = Guid.NewGuid();

    internal Motor()
    {
    }

    /// <summary>
    /// Copies the Config reference, catalog fields, current RpmOperating and MotorId; HasVfd,
    /// IsEcMotor and FanEnergyIndex keep their defaults.
    /// </summary>
    internal Motor(Motor motor)
    {
        Config = motor.Config;
        Name = motor.Name;
        FrameSize = motor.FrameSize;
        MotorSizeFeatureCode = motor.MotorSizeFeatureCode;
        MotorSizeFeatureValue = motor.MotorSizeFeatureValue;
        MotorTypeFeatureCode = motor.MotorTypeFeatureCode;
        MotorTypeFeatureValue = motor.MotorTypeFeatureValue;
        MotorCharacteristics = motor.MotorCharacteristics;
        RpmNominal = motor.RpmNominal;
        RpmNameplate = motor.RpmNameplate;
        RpmOperating = motor.RpmOperating;
        PowerNominal_kW = motor.PowerNominal_kW;
        PowerNominal_hp = motor.PowerNominal_hp;
        FakeDesignRpm = motor.FakeDesignRpm;
        EfficiencyNominal = motor.EfficiencyNominal;
        FrequencyNominal = motor.FrequencyNominal;
        Voltage = motor.Voltage;
        Amperage = motor.Amperage;
        Phase = motor.Phase;
        MinRpmDesign = motor.MinRpmDesign;
        MaxRpmDesign = motor.MaxRpmDesign;
        Weight = motor.Weight;
        ICAP = motor.ICAP;
        Type = motor.Type;
        Enclosure = motor.Enclosure;
        FanEnergyIndexEfficiencyC0 = motor.FanEnergyIndexEfficiencyC0;
        FanEnergyIndexEfficiencyC1 = motor.FanEnergyIndexEfficiencyC1;
        FanEnergyIndexEfficiencyC2 = motor.FanEnergyIndexEfficiencyC2;
        FanEnergyIndexEfficiencyC3 = motor.FanEnergyIndexEfficiencyC3;
        FanEnergyIndexEfficiencyC4 = motor.FanEnergyIndexEfficiencyC4;
        HasFanEnergyIndexEfficiency4Coefficients = motor.HasFanEnergyIndexEfficiency4Coefficients;
        HasFanEnergyIndexEfficiency5Coefficients = motor.HasFanEnergyIndexEfficiency5Coefficients;
        MotorId = motor.MotorId;
    }

    /// <summary>
    /// Leaves Config null; use the overload taking a PerformanceConfiguration when efficiency will
    /// be computed.
    /// </summary>
    internal Motor(input data)
    {
        Name = data.MotorName;
        FrameSize = data.FrameSize;

        MotorSizeFeatureCode = data.MotorSizeFeatureCode;
        MotorSizeFeatureValue = data.MotorSizeFeatureValue;

        MotorTypeFeatureCode = data.MotorTypeFeatureCode;
        MotorTypeFeatureValue = data.MotorTypeFeatureValue;

        // A missing characteristic becomes NotSet rather than null.
        MotorCharacteristics = data.MotorCharacteristics ?? MotorCharacteristics.NotSet;

        PowerNominal_hp = data.HP ?? double.NaN;
        PowerNominal_kW = data.kW ?? double.NaN;
        Voltage = data.Voltage_VAC ?? double.NaN;
        Phase = data.Phase ?? double.NaN;
        // Speed and frequency values go through int? so a missing one falls back to NaN.
        RpmNominal = (int?)data.RPMNominal60Hz ?? double.NaN;
        RpmNameplate = (int?)data.RPM ?? double.NaN;
        Amperage = data.AmpsFullLoad ?? double.NaN;
        FrequencyNominal = (int?)data.Frequency ?? double.NaN;
        EfficiencyNominal = (double?)data.Efficiency ?? double.NaN;
        
        // Missing design limits become int.MinValue and int.MaxValue, so IsValid does not reject
        // the motor for lack of limits.
        MinRpmDesign = data.RPMDesignMinimum ?? int.MinValue;
        MaxRpmDesign = data.RPMDesignMaximum ?? int.MaxValue;
        
        Weight = (double?)data.Weight ?? double.NaN;
        // Unlike the other numeric fields, a missing ICAP defaults to 0 instead of NaN.
        ICAP = data.ICAP ?? 0.0;
        
        Type = data.MotorType;

        FanEnergyIndexEfficiencyC0 = (double?)data.FEIEfficiencyC0 ?? double.NaN;
        FanEnergyIndexEfficiencyC1 = (double?)data.FEIEfficiencyC1 ?? double.NaN;
        FanEnergyIndexEfficiencyC2 = (double?)data.FEIEfficiencyC2 ?? double.NaN;
        FanEnergyIndexEfficiencyC3 = (double?)data.FEIEfficiencyC3 ?? double.NaN;
        FanEnergyIndexEfficiencyC4 = (double?)data.FEIEfficiencyC4 ?? double.NaN;

        // The four-coefficient flag needs C0–C3 present; the five-coefficient flag additionally
        // needs C4, so it implies the four-coefficient one.
        HasFanEnergyIndexEfficiency4Coefficients =
            !double.IsNaN(FanEnergyIndexEfficiencyC0) &&
            !double.IsNaN(FanEnergyIndexEfficiencyC1) &&
            !double.IsNaN(FanEnergyIndexEfficiencyC2) &&
            !double.IsNaN(FanEnergyIndexEfficiencyC3);
        HasFanEnergyIndexEfficiency5Coefficients =
            HasFanEnergyIndexEfficiency4Coefficients && 
            !double.IsNaN(FanEnergyIndexEfficiencyC4);
    }

    internal Motor(
        input input,
        PerformanceConfiguration config)
        : this(input)
    {
        // Assigned after the chained constructor has loaded the definition.
        Config = config;
    }

    /// <summary>
    /// Calls EfficiencyOperating, so Config must be set; available power and frequency are
    /// evaluated at the current RpmOperating.
    /// </summary>
    internal MotorOutput ConvertToOutput()
    {
        return new MotorOutput
        {
            Name = Name,
            FrameSize = FrameSize,
            Amperage = Amperage,
            Efficiency_nominal = EfficiencyNominal,
            Efficiency_operating = EfficiencyOperating(),
            Frequency_nominal = FrequencyNominal,
            Frequency_operating = FrequencyOperating,
            HP_available = PowerAvailable_hp,
            HP_nominal = PowerNominal_hp,
            ICAP = ICAP,
            IsOverSped = IsOverSped,
            IsValid = IsValid,
            kW_available = PowerAvailable_kW,
            kW_nominal = PowerNominal_kW,
            MinRPMDesign = MinRpmDesign,
            MaxRPMDesign = MaxRpmDesign,
            Phase = Phase,
            RPM_nominal = RpmNominal,
            RPM_nameplate = RpmNameplate,
            RPM_operating = RpmOperating,
            Voltage = Voltage,
            Weight = Weight,
            Type = Type,
            Enclosure = Enclosure
        };
    }

    /// <summary>
    /// Explicit IMotor members forward to the internal fields and properties, and the attribute
    /// hides them from debugger variable windows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.kW_nominal => PowerNominal_kW;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.kW_available => PowerAvailable_kW;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.RPM_nominal => RpmNominal;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.RPM_operating => RpmOperating;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.RPM_nameplate => RpmNameplate;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.HP_nominal => PowerNominal_hp;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.HP_available => PowerAvailable_hp;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Efficiency_nominal => EfficiencyNominal;

    /// <summary>
    /// Recomputed on each access, so it follows the current speed ratio and configuration.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Efficiency_operating => EfficiencyOperating();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Frequency_nominal => FrequencyNominal;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Frequency_operating => FrequencyOperating;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double? IMotor.FanEnergyIndex => FanEnergyIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Voltage => Voltage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Amperage => Amperage;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Phase => Phase;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string IMotor.Name => Name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.MinRPMDesign => MinRpmDesign;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.MaxRPMDesign => MaxRpmDesign;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.Weight => Weight;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    double IMotor.ICAP => ICAP;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string IMotor.FrameSize => FrameSize;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string IMotor.MotorSizeFeatureCode => MotorSizeFeatureCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string IMotor.MotorSizeFeatureValue => MotorSizeFeatureValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string IMotor.MotorTypeFeatureCode => MotorTypeFeatureCode;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    string IMotor.MotorTypeFeatureValue => MotorTypeFeatureValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    MotorCharacteristics IMotor.MotorCharacteristics => MotorCharacteristics;

    /// <summary>
    /// The interface name MotorEffType maps to the Type field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    MotorTypes IMotor.MotorEffType => Type;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool IMotor.IsOverSped => IsOverSped;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    bool IMotor.IsValid => IsValid;

    /// <summary>
    /// Returns MotorId, which copies share with their source.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    Guid IMotor.MotorID => MotorId;
}
