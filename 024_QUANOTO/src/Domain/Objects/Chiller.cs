/*
 * A Unit subtype adding no members; only its type differs.
 */
namespace QUANOTO.Domain.Objects
{
    public class Chiller : Unit
    {
    }
}
