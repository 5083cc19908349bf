/*
 * Pairs a code string with a number; they start as null and 0.
 */
namespace ZoneLoadsLib
{
    public class InitializeUtilityclass
    {
        public string code;
        public int number;
        public InitializeUtilityclass()
        {
        }
    }
}
