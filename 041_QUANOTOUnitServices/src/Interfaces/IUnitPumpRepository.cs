namespace QUANOTO.Unit.Services.Interfaces;

/// <summary>
/// The unit's pump data access; it exposes no pump operations yet.
/// </summary>
public interface IUnitPumpRepository
{
}
