
/*
 * Kinds of input control: drop-down list, radio button or check box.
 */
namespace QUANOTO.Ecat.CoreLib.Models;

public enum DisplayMasterOptionType
{
    DropDownList,
    RadioButton,
    CheckBox
}
