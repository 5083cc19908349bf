/*
 * Extension methods turn any object into a typed value by parsing its ToString text, and return
 * the caller's default when parsing fails; the type of the default picks the overload. The class
 * also builds a DataTable from a list: BuildDataTable gets its columns from CreateTable and fills
 * the rows from the same reflected properties. Finally, it filters DataTable rows by
 * feature-string conditions and turns the rows that match into a listing model ordered by category
 * id.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Domain.Extension;
using QUANOTO.Utility.Objects.Events;

namespace QUANOTO.Utility.Objects.Methods {

    /// <summary>
    /// A collection of parsing methods that abstract away parsing for different types
    /// </summary>
    public static class Parsers {
        /// <summary>
        /// A null text becomes an empty string, which TryParse rejects, so the default comes back.
        /// A value out of range also falls back: for example "300" does not fit in a byte.
        /// </summary>
        public static byte Parser(this object text, byte defaultValue) {
            byte parsed = 0;
            var returnValue = (byte.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        public static short Parser(this object text, short defaultValue) {
            short parsed = 0;
            var returnValue = (short.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        /// <summary>
        /// Parser(x) with no second argument binds here and gives null when parsing fails.
        /// Parser(x, 5) binds to the plain int overload instead, because an int literal matches int
        /// exactly.
        /// </summary>
        public static int? Parser(this object text, int? defaultValue = null) {
            int? returnValue = null;
            int parsed = 0;
            returnValue = (int.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        public static int Parser(this object text, int defaultValue) {
            int parsed = 0;
            var returnValue = (int.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        public static long Parser(this object text, long defaultValue) {
            long parsed = 0;
            var returnValue = (long.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        /// <summary>
        /// The float and double overloads parse with the current culture, so the decimal separator
        /// they accept depends on the machine's settings.
        /// </summary>
        public static float Parser(this object text, float defaultValue) {
            float parsed = 0;
            var returnValue = (float.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        public static double Parser(this object text, double defaultValue) {
            double parsed = 0;
            var returnValue = (double.TryParse((text == null) ? "" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        /// <summary>
        /// Unlike the numeric overloads above, this one checks for DBNull.Value itself and treats
        /// it like null.
        /// </summary>
        public static decimal Parser(this object text, decimal defaultValue) {
            var returnValue = (decimal.TryParse((text == null || text == DBNull.Value) ? "" : text.ToString(), out decimal parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        /// <summary>
        /// "1" is rewritten to "true" before bool.TryParse, which accepts only true/false words,
        /// ignoring case. "0" is not rewritten, so it fails and returns the default rather than
        /// false.
        /// </summary>
        public static bool Parser(this object text, bool defaultValue) {
            bool parsed = false;
            var returnValue = (bool.TryParse((text == null) ? "" : (text.ToString() == "1") ? "true" : text.ToString(), out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        /// <summary>
        /// The invariant culture makes the accepted formats the same on every machine, and
        /// AssumeLocal reads a string with no zone as local time.
        /// </summary>
        public static DateTime Parser(this object text, DateTime defaultValue) {
            DateTime parsed = DateTime.MinValue;
            var returnValue = (DateTime.TryParse((text == null) ? "" : text.ToString(),
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out parsed)) ?
                parsed : defaultValue;
            return returnValue;
        }
        /// <summary>
        /// TryParse overwrites parsed, so the default is returned only through the else branch.
        /// </summary>
        public static Guid Parser(this object text, Guid defaultValue) {
            Guid parsed = defaultValue;
            var returnBool = Guid.TryParse((text == null) ? "" : text.ToString(), out parsed);
            if (returnBool)
                return parsed;
            else
                return defaultValue;
        }
        /// <summary>
        /// Gives the first character of the text; null, DBNull or an empty string gives the
        /// default.
        /// </summary>
        public static char Parser(this object text, char defaultValue) {
            return (!(text == null || text == DBNull.Value) && text.ToString().Length > 0) ? text.ToString()[0] : defaultValue;
        }
        /// <summary>
        /// Does no parsing: any object that is neither null nor DBNull is returned as its ToString
        /// text.
        /// </summary>
        public static string Parser(this object text, string defaultValue) {
            return !(text == null || text == DBNull.Value) ? text.ToString() : defaultValue;
        }

        /// <summary>
        /// Columns and cell values both come from TypeDescriptor properties of T, so each
        /// row[prop.Name] hits a column that CreateTable added.
        /// </summary>
        public static DataTable BuildDataTable<T>(System.Collections.Generic.IList<T> lst) {
            //create the table
            var tbl = CreateTable<T>();
            //new type
            Type entType = typeof(T);
            //get the type properties
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(entType);

            //populate the table
            foreach (T item in lst) {
                DataRow row = tbl.NewRow();
                foreach (System.ComponentModel.PropertyDescriptor prop in properties) {
                    row[prop.Name] = prop.GetValue(item);
                }
                tbl.Rows.Add(row);
            }
            return tbl;
        }


        /// <summary>
        /// get a datable from an entity
        /// </summary>
        /// <typeparam name="T">Any Type</typeparam>
        /// <returns></returns>
        private static DataTable CreateTable<T>() {
            //new type
            Type entType = typeof(T);
            //create the table
            var tbl = new DataTable(entType.Name);
            // type properties
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(entType);

            //add the cols
            foreach (System.ComponentModel.PropertyDescriptor prop in properties) {
                tbl.Columns.Add(prop.Name, prop.PropertyType);
            }

            return tbl;
        }

        /// <summary>
        /// Checks if Enum contains another Enum's int value
        /// </summary>
        /// <param name="sourceEnum"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool EnumContains(int sourceEnum, int value) {
            // Flag test: true only when every bit of value is set in sourceEnum. For 6 and 2,
            // 6&2=2 gives true; for 6 and 1, 6&1=0 gives false. A value of 0 always gives true.
            return (sourceEnum & value) == value;
        }

        public static System.Collections.Generic.List<DataRow> FilterOldFeatureConditions(FeatureString fs, DataTable dt) {
            try {
                // Keeps the rows whose condition string the feature string meets. Any exception
                // during the scan returns an empty list, so a failure looks the same as finding no
                // matches.
                var result = dt.Rows.Cast<DataRow>().Where(r =>
                    fs.MeetsCondition(r.ConditionString())).ToList();
                return result;
            }
            catch(Exception ex) {
                Debug.WriteLine(ex.Message);
                return new System.Collections.Generic.List<DataRow>();
            }
        }

        public static ListingModelFeatureString ToListingModelFeatureString(FeatureString fs, DataTable rawData) {
            var filteredRows = FilterOldFeatureConditions(fs, rawData);
            return ToListingModelFeatureString(filteredRows);
        }

        public static ListingModelFeatureString ToListingModelFeatureString(System.Collections.Generic.List<DataRow> filteredRows) {
            // Returns null unless at least one row has a CatID above zero. Once that holds, every
            // filtered row is kept, including rows whose CatID fails to parse and becomes -1. For
            // example, CatIDs 3, bad and 1 come out in the order -1, 1, 3.
            if(filteredRows.Any( r => Parser(r["CatID"], -1) > 0)) {
                var listingModel = filteredRows.Select(r => new { CatID = Parser(r["CatID"], -1), Category = r["Category"].ToString(), Option = r["Option"].ToString() })
                                        .OrderBy(x => x.CatID).Select( x => new System.Collections.Generic.KeyValuePair<string, string>(x.Category, x.Option))
                                            .ToList();
                // The model gets category-to-option pairs in ascending CatID order.
                return new ListingModelFeatureString(listingModel);
            }

            return null;
        }
    }
}
