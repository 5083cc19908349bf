using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Connections allow for the passing air between components, and positioning within specific locations of a mixing box.
/// </summary>
internal class ModuleConnection
{
    /// <summary>
    /// Each connection gets a fresh identifier unless it is created with the copy constructor.
    /// </summary>
    internal Guid Id = Guid.NewGuid();
    internal AirStreamLocation AirConnectionLocation;
    internal FluidStreamLocation FluidConnectionLocation;
    internal ConnectionCharacteristicEnum Characteristics;
    internal AirStreamPoint AirStreamPoint = new();
    internal FluidStreamPoint FluidStreamPoint = new();
    /// <summary>
    /// Guid.Empty marks a connection that is not linked to another one.
    /// </summary>
    internal Guid ConnectedTo = Guid.Empty;

    internal bool IsTemperatureOverride;
    internal bool IsAirflowOverride;

    internal bool IsEntering => Characteristics == ConnectionCharacteristicEnum.Entering;
    internal bool IsLeaving => Characteristics == ConnectionCharacteristicEnum.Leaving;

    // Connections do not have performance, as they are passing values calculated in the module.

    internal ModuleConnection(ConnectionCharacteristicEnum characteristic = ConnectionCharacteristicEnum.NotSet, AirStreamLocation location = AirStreamLocation.NotSet)
    {
        Characteristics = characteristic;
        AirConnectionLocation = location;
    }

    /// <summary>
    /// Create a copy of the provided connection for compartmentalized calculations. Copies are independent from the original.
    /// </summary>
    internal ModuleConnection(ModuleConnection connection)
    {
        // The copy gets its own air and fluid points, so calculations on the copy leave the
        // original unchanged.
        AirStreamPoint = new AirStreamPoint(connection.AirStreamPoint);
        FluidStreamPoint = connection.FluidStreamPoint.CopyOf();
        // Links are not copied: a copy always begins unconnected, even when the original is
        // linked.
        ConnectedTo = Guid.Empty;
        AirConnectionLocation = connection.AirConnectionLocation;
        FluidConnectionLocation = connection.FluidConnectionLocation;
        Characteristics = connection.Characteristics;
        // The Id is kept, so a copy can be matched back to the connection it was taken from.
        Id = connection.Id;

        IsTemperatureOverride = connection.IsTemperatureOverride;
        IsAirflowOverride = connection.IsAirflowOverride;
    }

    // helper methods

    internal ModuleConnectionOutput ConvertToOutput()
    {
        return new ModuleConnectionOutput
        {
            AirStreamPoint = new AirStreamOutput(AirStreamPoint),
            ConnectedTo = ConnectedTo,
            ConnectionCharacteristics = Characteristics,
            ConnectionLocation = AirConnectionLocation,
            ModuleConnectionID = Id,
        };
    }

    public override string ToString()
    {
        return $"Air: {AirStreamPoint.DryBulb_F:f2} °F DB/{AirStreamPoint.WetBulb_F:f2} °F WB {AirStreamPoint.Airflow_SCFM:f0} SCFM, Fluid: {FluidStreamPoint.Temperature:f2} °F, {FluidStreamPoint.VolumetricFlowRateGallonsPerMinute:f1} GPM";
    }
}
