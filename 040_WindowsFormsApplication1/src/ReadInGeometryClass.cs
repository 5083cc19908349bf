/*
 * Declares an empty internal class with no fields or methods.
 */
using EnergyPlusLibrary;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
    class ReadInGeometryClass
    {
    }
}
