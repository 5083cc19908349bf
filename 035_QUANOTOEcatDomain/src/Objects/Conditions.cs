using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    /// <summary>
    /// The conditions attached to a unit condition: met when any one of its rules is met, and by
    /// every feature string when it holds none.
    /// </summary>
    public class Conditions
    {
        private readonly List<Condition> _conditions = new List<Condition>();

        public void Add(Condition condition)
        {
            _conditions.Add(condition);
        }

        public bool MeetsConditions(FeatureStringValues fsv)
        {
            return _conditions.Count == 0 || _conditions.Any(condition => condition.MeetsCondition(fsv));
        }
    }
}
