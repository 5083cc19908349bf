/*
 * Builds a generation's category list from its feature master table in one pass: each row becomes
 * one FeatureOption, added to the category of its upper-cased CatID, and categories keep the order
 * in which they are first seen. Nothing is cached, so each call reads the table again.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Features.FeatureMasterImplementation.Repositories
{
    /// <summary>
    /// Builds a generation's categories and options from its feature master rows; an option's
    /// fixed price for a size comes from the column named after the size code.
    /// </summary>
    public class FeatureStringValuesRepository : IFeatureStringRepository
    {
        private readonly IFeatureStringValuesDal _dal;

        protected FeatureStringValuesRepository(IFeatureStringValuesDal dal)
        {
            _dal = dal;
        }

        public static FeatureStringValuesRepository CreateFeatureStringValuesRepository(IFeatureStringValuesDal dal)
        {
            return new FeatureStringValuesRepository(dal);
        }

        public List<FeatureStringCategory> GetCategories(string gen)
        {
            var table = _dal.GetFeatureMaster(gen);
            // Any column whose name is all digits, such as "016", is taken as a size price column.
            var sizeColumns = table.Columns.Cast<DataColumn>().Where(c => c.ColumnName.All(char.IsDigit)).ToList();
            var categories = new List<FeatureStringCategory>();

            foreach (DataRow row in table.Rows)
            {
                var code = row["CatID"].ToString().ToUpper();
                // The first row of a category supplies its Description; the Category values of
                // later rows are ignored.
                var category = categories.FirstOrDefault(c => c.Code == code);
                if (category == null)
                {
                    category = new FeatureStringCategory { Gen = gen, Code = code, Description = row["Category"].ToString() };
                    categories.Add(category);
                }

                var option = new FeatureOption(row["AttribNum"].ToString(), gen, code, row["AttribOption"].ToString(),
                    row["Description"].ToString(), row["AttribNum"].ToString());
                foreach (var column in sizeColumns)
                    option.FixedPricesBySize[column.ColumnName] = row[column] == System.DBNull.Value ? 0M : System.Convert.ToDecimal(row[column]);
                category.Options.Add(option);
            }

            return categories;
        }
    }
}
