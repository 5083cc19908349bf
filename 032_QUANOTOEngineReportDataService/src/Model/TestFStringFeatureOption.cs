/*
 * Pairs one feature option string with its category.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class TestFStringFeatureOption
{
    public string FeatureOption { get; set; }
    public string FeatureCategory { get; set; }
}
