/*
 * Lists user groups with implicit values 0 to 6; Engineer is 0, so an unset group reads as
 * Engineer, not Invalid.
 */
using System.ComponentModel;
namespace QUANOTO.Ecat.Domain.Enums;

public enum EUserGroup
{
	[Description("Specificating Engineer")]
	Engineer,
	[Description("Sales Representative")]
	Rep,
	[Description("An in house user with access to special internal features")]
	Advanced,
	[Description("Enable everthing!!")]
	Developer,
	[Description("AHRI chiller program")]
	ChillerCert,
	[Description("Not used")]
	Temporary,
	[Description("Invalid user")]
	Invalid
}
