/*
 * Loads specification and control-sequence tables from the Ecat connection, choosing the table
 * from the first two characters of gen; a gen shorter than two characters makes Substring throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using QUANOTO.Connection;

namespace QUANOTO.Ecat.Orders.Data
{
    public static class SpecServices
    {
        public static DataTable GetSpecData(string gen)
        {
            string query = String.Empty;
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // For a gen starting with "W", one shared table is filtered by C0, e.g. gen "WXY"
            // gives the pattern "GEN-%WX%".
            if (gen.StartsWith("W"))
            {
                query = "SELECT * FROM WSHPSpec WHERE C0 LIKE @Gen ORDER BY ID";
                parameters.Add(DataServices.CreateOleDbParameter("@Gen", String.Format("GEN-%{0}%", gen.Substring(0, 2)), OleDbType.VarChar));
            }
            else
                query = String.Format("SELECT * FROM {0}Spec ORDER BY ID", gen.Substring(0, 2));
            return DataServices.CreateDataTable(query, parameters, ConnectionGroup.EcatConnection);
        }

        public static DataTable GetSequenceData(string gen)
        {
            string query = String.Empty;
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            if (gen.StartsWith("W"))
            {
                query = "SELECT * FROM WSHPControlSequenceSpec WHERE C0 LIKE @Gen ORDER BY ID";
                parameters.Add(DataServices.CreateOleDbParameter("@Gen", String.Format("GEN-%{0}%", gen.Substring(0, 2)), OleDbType.VarChar));
            }
            else
                query = String.Format("SELECT * FROM {0}ControlSequenceSpec ORDER BY ID", gen.Substring(0, 2));
            return DataServices.CreateDataTable(query, parameters, ConnectionGroup.EcatConnection);
        }
    }
}
