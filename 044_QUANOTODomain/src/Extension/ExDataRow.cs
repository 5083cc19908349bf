/*
 * Joins the non-blank values of a row's columns whose names start with "Condition" into one
 * expression, each wrapped in parentheses, and returns an empty string when no such value exists.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUANOTO.Domain.Extension
{
    public static class ExDataRow
    {
        public static string ConditionString(this DataRow dr)
        {
            List<string> dbConditions = new List<string>();
            string dbCondition = "";

            foreach (DataColumn dc in dr.Table.Columns)
                if (dc.ColumnName.StartsWith("Condition"))
                {
                    string condition = dr[dc.ColumnName].ToString();
                    if (!string.IsNullOrWhiteSpace(condition))
                        dbConditions.Add("(" + condition + ")");
                }

            // Example: values "A=1", a blank one and "B<2" give "(A=1) AND (B<2)".
            if (dbConditions.Any())
                dbCondition = string.Join(" AND ", dbConditions);

            return dbCondition;
        }
    }
}
