/*
 * Declares an empty class with no members or behavior.
 */
namespace QUANOTO.Motors
{
    public class MotorsPlaceholder
    {
    }
}
