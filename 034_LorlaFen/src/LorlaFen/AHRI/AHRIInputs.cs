/*
 * Holds the inputs for one AHRICalc.PlateCalc run, exposed to COM clients through an automatically
 * generated dual class interface. Pressure-difference checking is on by default, and net-flow
 * input stays off until UseNetFlowInput is called.
 */
using System.Runtime.InteropServices;


namespace LorlaFen.AHRI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class AHRIInputs
    {
        /// <summary>
        /// The literal "default" makes PlateCalc use the current directory; a null value makes
        /// PlateCalc throw.
        /// </summary>
        public string ConfigFileLocation;
        public string ModelSize;
        public double TargetEATR;
        public FrostControl FrostControl;
        public double Elevation;
        public double FanEff;
        
        public SupplySideStaticPressure SupplySideStaticPressure;
        public ExhaustSideStaticPressure ExhaustSideStaticPressure;
       
        public EnteringValues  SummerEnteringValues;
        public EnteringValues WinterEnteringValues;
         
        public double SupplyAirFlow;
        public double ReturnAirFlow;
        /// <summary>
        /// Chooses the calculation path in PlateCalc: false uses the plate calculator, true the
        /// plate simulator.
        /// </summary>
        public bool IsNetFlowInput;
        public bool CheckPressureDiff;
                
        public AHRIInputs()
        {
            this.CheckPressureDiff = true;
        }

        public void UseNetFlowInput()
        {
            this.IsNetFlowInput = true;
        }
    }
}
