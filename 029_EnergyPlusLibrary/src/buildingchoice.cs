/*
 * Holds one L-shaped and one T-shaped building, both created with the object.
 */
namespace EnergyPlusLibrary
{
    public class buildingchoice
    {
        public LShapeBuilding lsb = new LShapeBuilding();
        public TShapeBuilding tsb = new TShapeBuilding();
    }
}
