/*
 * DomainObject with a display name, an optional description and input value, and a
 * UnitInputSourceId link.
 */
using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.UnitData;

public class UnitInputType : DomainObject
{
    public string DisplayName { get; set; }
    public string? Description { get; set; }
    public string? InputValue { get; set; }
    public long UnitInputSourceId { get; set; }
}
