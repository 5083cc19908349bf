/*
 * Groups display categories under a column description. The caller's list is kept by reference,
 * not copied.
 */
namespace QUANOTO.Ecat.CoreLib.Models.DisplayMaster;

public class DisplayMasterViewColumn : DisplayMasterObject
{
    #region Ctors / Dtor

    public DisplayMasterViewColumn(string description, List<DisplayMasterCategory> displayCategories)
    {
        _description = description;
        DisplayCategories = displayCategories;
    }

    #endregion

    #region Properties

    public List<DisplayMasterCategory> DisplayCategories { get; set; }

    #endregion
}
