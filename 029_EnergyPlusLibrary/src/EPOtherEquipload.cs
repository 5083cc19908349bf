namespace EnergyPlusLibrary
{
    /// <summary>
    /// Other equipment, loadtype 4. The private constructor blocks creation from outside the class.
    /// </summary>
    public class EPOtherEquipload : EPGeneralLoad
    {
        private EPOtherEquipload() //v6.0: changed to private
        {
            loadtype = 4;
        }
    }
}
