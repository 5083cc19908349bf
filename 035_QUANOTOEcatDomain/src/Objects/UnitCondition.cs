/*
 * Base for the option classes: subclass factories fill the protected conditions field, and
 * ValidForUnit passes feature string values to its MeetsConditions check.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class UnitCondition
    {
        public bool ValidForUnit(FeatureStringValues featureStringValues) 
        {
            return Conditions.MeetsConditions(featureStringValues);
        }
        
        protected Conditions conditions = null;
        protected Conditions Conditions { get => conditions; }

        /// <summary>
        /// Protected, so outside code builds bare instances only through CreateUnitCondition.
        /// </summary>
        protected UnitCondition() { }

        public static UnitCondition CreateUnitCondition(Conditions conditions)
            => new UnitCondition()
            {
                conditions = conditions
            };
    
    }
}
