using QUANOTO.UnitControl;
using QUANOTO.DataAccess;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.SystemPerformance
{
    /// <summary>
    /// Holds no state; both methods take a SystemProperties and have empty bodies, so calling them
    /// changes nothing.
    /// </summary>
    public class CalculationEngine
    {
        public CalculationEngine()
        {
        }

        public void GetUnitDefaults(SystemProperties sp)
        {

        }

        public void UpdateConditionsPreFan(SystemProperties sp)
        {

        }
    }
}
