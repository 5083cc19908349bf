namespace EnergyPlusLibrary
{
    /// <summary>
    /// Gas equipment, loadtype 1; the only type with the 7.0 CO2 field. It cannot be created from
    /// outside the class.
    /// </summary>
    public class EPGasEquipload : EPGeneralLoad
    {
        private EPGasEquipload() //v6.0: changed to private
            : base()
        {
            loadtype = 1;
        }
    }
}
