/*
 * An equipment list name with up to ten type and name pairs, matched by index.
 */
namespace EnergyPlusLibrary
{
    public class EPplantequipmentlist
    {
        public string name;
        public string[] objecttype = new string[10];
        public string[] objectname = new string[10];
       
    }
}
