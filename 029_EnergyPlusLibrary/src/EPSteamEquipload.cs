namespace EnergyPlusLibrary
{
    /// <summary>
    /// Steam equipment, loadtype 3. The private constructor blocks creation from outside the class.
    /// </summary>
    public class EPSteamEquipload : EPGeneralLoad
    {
        private EPSteamEquipload() //v6.0: changed to private
        {
            loadtype = 3;
        }
    }
}
