namespace QUANOTO.Platform;

/// <summary>
/// English, Imperial and IP are aliases of USC, so ToString on them can print USC.
/// </summary>
internal enum UnitSystem
{
    USC,
    SI,
    NotApplicable,
    English = USC,
    Imperial = USC,
    IP = USC,
    Metric = SI
}

internal enum UnitType
{
    Amperage,
    Angle,
    Area,
    ConductivityThermal,
    Density,
    DensityFin,
    Dimensionless,
    EfficiencyEnergy,
    EfficiencyMoistureRemoval,
    Enthalpy,
    Entropy,
    FlowRateMass,
    FlowRateVolumetric,
    Force,
    FoulingFactor,
    Frequency,
    FrequencyRotational,
    HeatFlux,
    HeatTransferCoefficient,
    HumidityRatio,
    Length,
    Mass,
    MassFlux,
    MomentOfInertia,
    Percent,
    Phase,
    Power,
    Pressure,
    ResistanceThermal,
    Sound,
    SpecificHeat,
    SurfaceTension,
    Temperature,
    TemperatureDifferential,
    Time,
    VelocityLinear,
    ViscosityDynamic,
    Volume,
    VolumeSpecific,
    Voltage,
    Weight,
    GasConstant,
    /// <summary>
    /// Fixed at 50 and above the last member; code may use it as a bound per type, so keep the
    /// members below it.
    /// </summary>
    UnitsPerType = 50,
    // Names that the calculation library uses for the same quantities.
    DynamicViscosity = ViscosityDynamic,
    SpecificHeatCapacityConstantPressure = SpecificHeat,
    ThermalConductivity = ConductivityThermal,
    Volts = Voltage,
    VOLUMETRIC_FLOW = FlowRateVolumetric,
    TemperatureChange = TemperatureDifferential,
    POWER = Power,
    Number = Dimensionless,
    Airflow = FlowRateVolumetric,
    CU_VolumeFlowRate = FlowRateVolumetric,
}
