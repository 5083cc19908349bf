/*
 * Returns every row and column of the ControlCurbAccessories table, queried through the shared
 * Ecat connection.
 */
using QUANOTO.Connection;
using System.Data;

namespace QUANOTO.Ecat.Orders.Data
{
    public static class AccessoryServices
    {
        public static DataTable GetAllAccessories()
        {
            return DataServices.CreateDataTable("SELECT * FROM ControlCurbAccessories", ConnectionGroup.EcatConnection);
        }
    }
}
