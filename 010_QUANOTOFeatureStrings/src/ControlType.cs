/*
 * Lists the input control kinds a group can use, with None as -1.
 */
namespace QUANOTO.FeatureStrings;

#region Enums

public enum ControlType
{
  None = -1,
  CheckBox = 1,
  Radio = 2,
  ComboBox = 3,
  ExDropDown = 4,
}

#endregion
