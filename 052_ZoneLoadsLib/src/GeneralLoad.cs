/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace ZoneLoadsLib
{
    public class GeneralLoad
    {
        public GeneralLoad()
        { 
        
        }
    }
}
