/*
 * Holds airflow with heating and cooling bulb values as a unit condition.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class Temperature : UnitCondition
    {
        public double Cfm { get; set; }
        public Bulbs HeatingBulbs { get; set; }
        public Bulbs CoolingBulbs { get; set; }
        /// <summary>
        /// A null conditions argument becomes a new Conditions, unlike the other Create methods;
        /// null bulb arguments replace the constructor's defaults with null.
        /// </summary>
        public static Temperature Create(double cfm, Bulbs heatingBulbs, Bulbs coolingBulbs, Conditions conditions = null)
            => new Temperature()
            {
                Cfm = cfm,                
                HeatingBulbs = heatingBulbs,
                CoolingBulbs = coolingBulbs,
                conditions = conditions ?? new Conditions()
            };

        public Temperature() 
        {
            HeatingBulbs = new Bulbs();
            CoolingBulbs = new Bulbs();
        }
       
    }
}
