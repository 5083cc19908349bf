/*
 * Holds a plant name plus a drive efficiency and a drive type, which both constructors default to
 * 1 and 0.
 */
namespace ZoneLoadsLib
{
    public class DataPlantDrivePar
    {
        public string PlantName;
        public double DriveEff;
        public int driveType;

        public DataPlantDrivePar()
        {
            PlantName = "";
            DriveEff = 1;
            driveType = 0;
        }

        public DataPlantDrivePar(ref string newname)
        {
            PlantName = newname;
            DriveEff = 1;
            driveType = 0;
        }
    }
}
