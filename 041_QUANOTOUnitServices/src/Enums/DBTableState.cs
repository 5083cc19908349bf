namespace QUANOTO.Unit.Services.Enums;

/// <summary>
/// The value stored in a row's IsDeleted column: 0 live, 1 deleted.
/// </summary>
public enum DBTableState
{
    Active,
    Deleted
}
