/*
 * Plain data for a constant-COP chiller, with no read or write code. Condenser type and flow mode
 * are held as text here, unlike the integer codes used by the other chiller classes.
 */
namespace EnergyPlusLibrary
{
    public class EPconstantcopchiller
    {
        public string name;
        public double nomcap;
        public double cop;
        public double designchilledwaterflowrate;
        public double designcondensewaterflowrate;
        public string chilledwaterinletnode;
        public string chilledwateroutletnode;
        public string condenserinletnode;
        public string condenseroutletnode;
        public string condensertype; //WaterCooled, AirCooled or EvaporativelyCooled
        public string chillerflowmode; //(NotModulated), ConstantFlow or VariableFlow
        public double sizingfactor; //1 by default
    }
}
