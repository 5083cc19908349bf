/*
 * Carries one parsed line's value plus its success and continuation flags.
 */
namespace EnergyPlusLibrary
{
    public class readlineclass
    {
        public bool test;
        public string line;
        public bool continuation;
    }
}
