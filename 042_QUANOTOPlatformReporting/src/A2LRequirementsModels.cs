/*
 * Pairs the A2L requirement models of the first and second unit.
 */
namespace QUANOTO.Platform.Reporting;

public class A2LRequirementsModels
{
    public A2LRequirementsModel Unit1 { get; set; }
    public A2LRequirementsModel Unit2 { get; set; }
}
