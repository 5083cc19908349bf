/*
 * Sets loadtype to 0, so inherited code writes ElectricEquipment objects.
 */
namespace EnergyPlusLibrary
{
    public class EPElectricLoad : EPGeneralLoad
    {
        private EPElectricLoad()
            : base()
        {
            loadtype = 0;
        }
    }
}
