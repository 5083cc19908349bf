/*
 * Holds EmKW and SuppKW figures and two option flags with their Conditions; the protected
 * constructor leaves Create as the builder.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class ElectricHeatStage : UnitCondition
    {
        public double EmKW { get; set; }
        public double SuppKW { get; set; }
        public bool IsOption1 { get; set; }
        public bool IsOption2 { get; set; }

        protected ElectricHeatStage() { }

        public static ElectricHeatStage Create(
            double EmKW
            , double SuppKW
            , bool Option1
            , bool Option2
            , Conditions conditions)
        {
            // Inside the initializer, the left-hand names bind to the new object's properties and
            // the right-hand ones to the same-named parameters.
            var electricHeat = new ElectricHeatStage { EmKW = EmKW, SuppKW = SuppKW, IsOption1 = Option1, IsOption2 = Option2, conditions = conditions };
            return electricHeat;
        }
    }
}
