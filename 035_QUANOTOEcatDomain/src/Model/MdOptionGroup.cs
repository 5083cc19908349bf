/*
 * Plain property bag describing an option group by id, name, description and image.
 */
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Model;

public class MdOptionGroup
{
	public int OptionGroupId { get; set; }

	public string Name { get; set; }

	public string Description { get; set; }

	public string Image { get; set; }
}
