/*
 * Turns a generation's option condition table into one boolean expression per category and option,
 * cached per generation. GetConditionString loads a generation through Load only on its first
 * request, then looks the option up by Key, the same key Load groups rows by.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;

namespace QUANOTO.Features.FeatureMasterImplementation.Repositories
{
    /// <summary>
    /// The feature options' conditions: a row's condition columns joined with AND, and the rows of
    /// one option joined with OR. Each generation is read once.
    /// </summary>
    public class ConditionRepository : IConditionRepository
    {
        private readonly IFeatureOptionDal _dal;
        /// <summary>
        /// Filled lazily per generation and never cleared, so a table changed after its first read
        /// is not seen.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _conditionsByGen = new Dictionary<string, Dictionary<string, string>>();

        protected ConditionRepository(IFeatureOptionDal dal)
        {
            _dal = dal;
        }

        public static ConditionRepository CreateConditionsRepositoryForFeatureOptions(IFeatureOptionDal dal)
        {
            return new ConditionRepository(dal);
        }

        public string GetConditionString(string gen, string categoryCode, string optionCode)
        {
            if (!_conditionsByGen.TryGetValue(gen, out var conditions))
            {
                conditions = Load(gen);
                _conditionsByGen[gen] = conditions;
            }

            // An option with no row in the table gets an empty string.
            return conditions.TryGetValue(Key(categoryCode, optionCode), out var condition) ? condition : string.Empty;
        }

        private Dictionary<string, string> Load(string gen)
        {
            var table = _dal.GetFeatureOptionConditions(gen);
            var conditionColumns = table.Columns.Cast<DataColumn>().Where(c => c.ColumnName.StartsWith("Condition")).ToList();

            return table.Rows.Cast<DataRow>()
                .GroupBy(row => Key(row["CatID"].ToString(), row["AttribOption"].ToString()))
                .ToDictionary(group => group.Key, group =>
                {
                    // For each row, the non-blank Condition* columns are wrapped in parentheses
                    // and joined with AND; a row with every column blank gives an empty string.
                    var rowConditions = group.Select(row => string.Join(" AND ", conditionColumns
                        .Select(c => row[c].ToString()).Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => "(" + c + ")"))).ToList();
                    // Example: rows "A" and "B" give "((A)) OR ((B))"; any empty row makes the
                    // whole option empty, the same result as having no row at all.
                    return rowConditions.Any(string.IsNullOrEmpty) ? string.Empty : string.Join(" OR ", rowConditions.Select(c => "(" + c + ")"));
                });
        }

        /// <summary>
        /// Only the category is upper-cased, so option codes still match case-sensitively.
        /// </summary>
        private static string Key(string categoryCode, string optionCode) => categoryCode.ToUpper() + "|" + optionCode;
    }
}
