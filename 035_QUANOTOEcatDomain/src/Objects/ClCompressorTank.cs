/*
 * Holds a loop temperature range and an ExternalGal figure with their Conditions; the protected
 * constructor leaves Create as the public way to build one.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class ClCompressorTank : UnitCondition
    {
        public double MinLoopTemp { get; set; }
        public double MaxLoopTemp { get; set; }
        public double ExternalGal { get; set; }
        public string Code { get; set; }

        protected ClCompressorTank() { }

        public static ClCompressorTank Create(double minLoopTemp, double maxLoopTemp, double externalGal, Conditions conditions)
        {
            // Code is not among the inputs and stays null.
            var clCompressorTank = new ClCompressorTank { MinLoopTemp = minLoopTemp, MaxLoopTemp = maxLoopTemp, ExternalGal = externalGal, conditions = conditions };
            return clCompressorTank;
        }
    }
}
