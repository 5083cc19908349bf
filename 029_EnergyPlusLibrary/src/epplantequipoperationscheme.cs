/*
 * A named operation scheme with up to eight entries, each made of the objecttype, controlname and
 * schedulename at the same index.
 */
namespace EnergyPlusLibrary
{
    public class EPplantequipoperationscheme
    {
        public string name;
        public string[] objecttype = new string[8];//up to 8
        public string[] controlname = new string[8];
        public string[] schedulename = new string[8];
    }
}
