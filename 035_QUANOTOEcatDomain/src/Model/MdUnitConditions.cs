/*
 * Holds only a Name string, with no other state or behavior.
 */
namespace QUANOTO.Ecat.Domain.Model;

public class MdUnitConditions
{
	public string Name { get; set; }
}
