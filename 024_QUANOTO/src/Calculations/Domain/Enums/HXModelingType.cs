/*
 * Two modeling levels numbered from one, so a default zero matches neither.
 */
namespace QUANOTO.Calculations.Domain.Enums
{
    public enum HXModelingType
    {
        simple = 1,
        detailed = 2
    }



}
