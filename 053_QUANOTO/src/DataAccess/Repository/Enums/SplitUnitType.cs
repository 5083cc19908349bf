namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// The split system kind; the value is SplitUnitTypeId in the catalogue and orders databases.
    /// </summary>
    public enum SplitUnitType
    {
        Comfort = 1,
        DOAS = 2
    }
}
