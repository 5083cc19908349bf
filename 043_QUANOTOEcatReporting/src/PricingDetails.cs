/*
 * Holds list, rep and customer prices; all three must be set when the object is created and cannot
 * change afterwards.
 */
namespace QUANOTO.Ecat.Reporting;

internal class PricingDetails
{
    internal required decimal ListPrice { get; init; }
    internal required decimal RepPrice { get; init; }
    internal required decimal CustomerPrice { get; init; }
}
