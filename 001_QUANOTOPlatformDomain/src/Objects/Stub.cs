/*
 * Declares an empty public class with no members or behavior.
 */
namespace QUANOTO.Platform.Domain.Objects
{
	public class Stub
	{
	}
}
