/*
 * An empty class with no members; Fan.Sound holds an instance.
 */
namespace QUANOTO.Domain.Objects
{
    public class Sound
    {
    }
}
