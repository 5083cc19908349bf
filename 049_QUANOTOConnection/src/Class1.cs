/*
 * Declares an empty public class with no members or behaviour.
 */
namespace QUANOTO.Connection
{
    public class Class1
    {
    }
}
