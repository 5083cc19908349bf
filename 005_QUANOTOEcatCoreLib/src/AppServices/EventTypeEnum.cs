namespace QUANOTO.Ecat.CoreLib.AppServices;

/// <summary>
/// Event type of a telemetry record; its name is what the record carries.
/// </summary>
public enum EventTypeEnum
{
    PostDev,
    Error,
    Warning,
    Info
}
