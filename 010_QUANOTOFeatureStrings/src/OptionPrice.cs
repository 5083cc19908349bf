/*
 * Holds a fixed and a calculated price, both defaulting to 888888.
 */
namespace QUANOTO.FeatureStrings;

public class OptionPrice {
  public decimal FixedPrice { get; set; } = 888888M;
  public decimal CalculatedPrice { get; set; } = 888888M;
}
