/*
 * A plain data holder for single-speed cooling tower inputs, with public fields and no behaviour.
 * The node names, flow rates, capacities, loss settings and sizing factor are set directly by the
 * caller.
 */
namespace EnergyPlusLibrary
{
    public class EPcoolingtowersinglespeed
    {
        public string name;
        public string waterinletnodename;
        public string wateroutletnodename;
        public double designwaterflowrate;
        public double designairflowrate;
        public double fanpoweratdesignairflow;
        /// <summary>
        /// Numeric fields left unset default to 0, and string fields default to null.
        /// </summary>
        public double Ufactortimesareaatdesignflow;
        public double airflowrateinfreeconvection;
        public double Ufactortimesareaatfreeconvection;
        public string Performanceinputmethod;
        public double nomcap;
        public double freecap;
        public string evaplossmode;
        public double evaplossfactor;
        public double driftlosspercent;
        public string blowdowncalmode;
        public double blowdownconcentrationratio;
        public string blowdownmakeupwaterusageschedule;
        public string supplywaterstoragetank;
        public string outdoorairinletnodename;
        public string capcontrol;
        public double sizingfactor;
    }
}
