/// <summary>
/// Enumeration used to specify the desired unit of measurement to convert an amount into.
/// </summary>
public enum DesiredUnitTypes
{
    /// <summary>
    /// Altitude property.
    /// </summary>
    Altitude = 0,
    
    /// <summary>
    /// Air temperature property.
    /// </summary>
    AirTemperature,

    /// <summary>
    /// Air density property.
    /// </summary>
    AirDensity,

    /// <summary>
    /// Air flow rate property.
    /// </summary>
    AirFlowRate,

    /// <summary>
    /// Air pressure drop property.
    /// </summary>
    AirPressureDrop,

    /// <summary>
    /// Air velocity property.
    /// </summary>
    AirVelocity,

    /// <summary>
    /// Water temperature property.
    /// </summary>
    WaterTemperature,

    /// <summary>
    /// Water flow rate property.
    /// </summary>
    WaterFlowRate,

    /// <summary>
    /// Water pressure drop property.
    /// </summary>
    WaterPressureDrop,

    /// <summary>
    /// Water velocity property.
    /// </summary>
    WaterVelocity,

    /// <summary>
    /// Face area property.
    /// </summary>
    FaceArea,

    /// <summary>
    /// Cooling capacity property.
    /// </summary>
    CoolingCapacity,

    /// <summary>
    /// Fan width property.
    /// </summary>
    FanWidth,

    /// <summary>
    /// Unit dimensions (height, width, or depth) property.
    /// </summary>
    UnitDimensions,

    /// <summary>
    /// Weight property.
    /// </summary>
    Weight,

    /// <summary>
    /// Fluid concentration property.
    /// </summary>
    FluidConcentration,

    /// <summary>
    /// Motor power property.
    /// </summary>
    MotorPower,

    /// <summary>
    /// Steam pressure property.
    /// </summary>
    SteamPressure,

    /// <summary>
    /// Saturated refrigerant temperature property.
    /// </summary>
    SaturatedRefrigerantTemperature,

    /// <summary>
    /// Component power property.
    /// </summary>
    ComponentPower
}
