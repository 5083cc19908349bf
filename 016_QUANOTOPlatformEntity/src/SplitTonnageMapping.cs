/*
 * Internal holder for a feature code and value plus Gen, box size, size, condition string and
 * FsType; it has no table attribute.
 */
namespace QUANOTO.Platform.Entity;

internal class SplitTonnageMapping
{
  #region Properties

  internal string FeatureCode { get; set; }
  internal string FeatureValue { get; set; }
  internal string Gen { get; set; }
  internal string BoxSize { get; set; }
  internal string Size { get; set; }
  internal string ConditionString { get; set; }
  internal string FsType { get; set; }

  #endregion
}
