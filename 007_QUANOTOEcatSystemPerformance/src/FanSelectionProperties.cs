/*
 * Plain set of inputs for choosing a fan: public fields only, with no defaults beyond 0, false and
 * null, and no validation.
 */
namespace QUANOTO.Ecat.SystemPerformance
{
    public class FanSelectionProperties
    {
        public string Caption;
        public bool FanDamper;
        public int DamperListIndex;
        public string UnitModel;
        public double TotalCfm;
        public double TotalStaticPressure;
        public int Altitude;
        public string BoxSize;
        public string Duty;
        public string Gen;
    }
}
