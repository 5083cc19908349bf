/*
 * Describes a group with an id, name, control type and position.
 */
namespace QUANOTO.FeatureStrings;

public class FsGroup {
  public int Id { get; set; }
  public string Name { get; set; }
  public ControlType ControlType { get; set; }
  public int Position { get; set; }
}
