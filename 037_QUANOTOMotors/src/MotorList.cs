/*
 * A List of Motor that sorts itself in place by nominal HP, available HP or nominal RPM. The
 * ascending HP and ascending RPM comparers fall back on each other to break ties.
 */
using System.Collections.Generic;

namespace QUANOTO.Motors
{
    public class MotorList : List<Motor>
    {
        #region Sorting Functions

        public void SortByHPNom_Desc()
        {
            Sort(OrderByHPNom_Desc);
        }
        /// <summary>
        /// Equal nominal HP returns 0, and List.Sort is not stable, so tied motors end in no
        /// guaranteed order.
        /// </summary>
        private int OrderByHPNom_Desc(Motor x, Motor y)
        {
            if (x.HP_nominal > y.HP_nominal)
                return -1;
            else if (x.HP_nominal == y.HP_nominal)
                return 0;
            else
                return 1;
        }

        public void SortByHPNom_Asc()
        {
            Sort(OrderByHPNom_Asc);
        }
        /// <summary>
        /// Ties on HP fall through to the RPM order; for example, two 5 HP motors at 1750 and 1150
        /// RPM sort with the 1150 RPM motor first.
        /// </summary>
        private int OrderByHPNom_Asc(Motor x, Motor y)
        {
            if (x.HP_nominal > y.HP_nominal)
                return 1;
            else if (x.HP_nominal == y.HP_nominal)
                return OrderByRPMNom_Asc(x, y);
            else
                return -1;
        }

        public void SortByHPAval_Asc()
        {
            Sort(OrderByHPAval_Asc);
        }
        private int OrderByHPAval_Asc(Motor x, Motor y)
        {
            if (x.HP_available > y.HP_available)
                return 1;
            else if (x.HP_available == y.HP_available)
                return 0;
            else
                return -1;
        }


        public void SortByRPMNom_Desc()
        {
            Sort(OrderByRPMNom_Desc);
        }
        private int OrderByRPMNom_Desc(Motor x, Motor y)
        {
            if (x.RPM_nominal > y.RPM_nominal)
                return -1;
            else if (x.RPM_nominal == y.RPM_nominal)
                return 0;
            else
                return 1;
        }

        public void SortByRPMNom_Asc()
        {
            Sort(OrderByRPMNom_Asc);
        }
        /// <summary>
        /// Ties on RPM are broken by available HP, which is derived from RPM_operating and is
        /// capped at HP_nominal.
        /// </summary>
        private int OrderByRPMNom_Asc(Motor x, Motor y)
        {
            if (x.RPM_nominal > y.RPM_nominal)
                return 1;
            else if (x.RPM_nominal == y.RPM_nominal)
                return OrderByHPAval_Asc(x, y);
            else
                return -1;
        }

        #endregion
    }
}
