/*
 * Names each physical quantity as an enum member; Mass and Weight are kept as separate members.
 */
namespace QUANOTO.Platform.EngineeringConstants
{
    /// <summary>
    /// The quantity a value measures; ConvertUnits picks its converter by it.
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Members take implicit values from 0 upward in declared order, so inserting one renumbers
        /// every member after it.
        /// </summary>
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
        HeatFlux,
        HeatTransferCoefficient,
        HumidityRatio,
        Length,
        Mass,
        MassFlux,
        Percent,
        Power,
        Pressure,
        ResistanceThermal,
        SpecificHeat,
        SurfaceTension,
        Temperature,
        TemperatureDifferential,
        Time,
        VelocityLinear,
        ViscosityDynamic,
        Volume,
        VolumeSpecific,
        Weight,
    }
}
