/*
 * Holds a name, a 2×12 integer on/off table, a gas flag, an air-to-air code and a burner
 * efficiency. The default constructor turns both rows fully on with NeedsGas 0 and AirtoAir -1.
 * The other constructors and init take those four defaults as arguments.
 */
namespace ZoneLoadsLib
{
    public class DataSysSchedules
    {
		// Default constructor- clears name
        public DataSysSchedules()
        {
            int i;

            SystemName = "";
            for (i = 0; i < 12; i++)
            {
                IsOn[0, i] = 1;
                IsOn[1, i] = 1;
            }

            NeedsGas = 0;
            AirtoAir = -1;
            BurnerEfficiency = 0.85;
        }


        public DataSysSchedules(int def1, int def2, int defGas, int defAir)
        {
            SystemName = "";

            for (int i = 0; i < 12; i++)
            {
                IsOn[0, i] = def1;
                IsOn[1, i] = def2;
            }

            NeedsGas = defGas;
            AirtoAir = defAir;
            BurnerEfficiency = 0.85;

        }

        //Character string constructor- assigns name
        public DataSysSchedules(ref string newname, int def1, int def2, int defGas, int defAir)
        {
            SystemName = newname;
            for (int i = 0; i < 12; i++)
            {
                IsOn[0, i] = def1;
                IsOn[1, i] = def2;
            }

            NeedsGas = defGas;
            AirtoAir = defAir;
            BurnerEfficiency = 0.85;
        }

        /// <summary>
        /// Resets the table and flags but leaves SystemName as it is. BurnerEfficiency goes back to
        /// 0.85 on every call, whatever it was set to before.
        /// </summary>
        public void init(int def1, int def2, int defGas, int defAir)
        {
            for (int i = 0; i < 12; i++)
            {
                IsOn[0, i] = def1;
                IsOn[1, i] = def2;
            }

            NeedsGas = defGas;
            AirtoAir = defAir;
            BurnerEfficiency = 0.85;
        }
        public string SystemName;
        public int NeedsGas; 	/* Decides whether to Collect Monthly Gas bill. */
        public double BurnerEfficiency;
        public int AirtoAir; 	/* 1 - AirToAir, 0 - NOT AirToAir */
        /// <summary>
        /// Indexed [row, column]: row 0 gets def1 and row 1 gets def2 across all twelve columns.
        /// </summary>
        public int[,] IsOn = new int[2, 12];
    }
}
