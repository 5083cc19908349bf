/*
 * Small COM-visible value types: static pressures and entering air conditions used by AHRIInputs,
 * and recovery ratios and energy results used by AHRIOutputs.
 */
using System.Runtime.InteropServices;
using LorlaFen.LorlaFen;

namespace LorlaFen.AHRI
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SupplySideStaticPressure
    {
        public double PressValue;
        /// <summary>
        /// Only OutdoorAirPlenum is sent to the calculation as a plenum location; any other value
        /// is sent as the supply air duct.
        /// </summary>
        public SupplySPLocation Location;
    }
    
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ExhaustSideStaticPressure
    {
        public double PressValue;
        /// <summary>
        /// Only ExhaustAirPlenum is sent as a plenum location; any other value is sent as the
        /// exhaust air duct.
        /// </summary>
        public ExhaustSPLocation Location;
    }
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class EnteringValues
    {
        public double OutsideAirDryBulb;
        public double OutsideAirWetBulb;
        public double ReturnAirDryBulb;
        public double ReturnAirWetBulb;
    }

    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RecoveryRatio
    {
        public double Sensible;
        public double Enthalpy;
    }     

    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class EnergyResult
    {
        /// <summary>
        /// PlateCalc fills Savings from the cooling savings for summer and from the heating savings
        /// for winter.
        /// </summary>
        public double Savings;
        public double RecoveredSensible;
        public double RecoveredLatent;
        public double RecoveredTotal;
        public double TotalSensible;
        public double TotalLatent;

        public double Total;

        public double RemainingTotal;
    }       
}
