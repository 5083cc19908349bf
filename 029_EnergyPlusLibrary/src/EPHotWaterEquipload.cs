namespace EnergyPlusLibrary
{
    /// <summary>
    /// Hot water equipment, loadtype 2. The private constructor blocks creation from outside the
    /// class.
    /// </summary>
    public class EPHotWaterEquipload : EPGeneralLoad
    {
        private EPHotWaterEquipload() //v6.0: changed to private
        {
            loadtype = 2;
        }
    }
}
