/*
 * Contract for a refrigerant-side component with settable inputs, a DoCalc entry point and
 * get-only capacities, leaving conditions and flow results. Extending ICloneable means each
 * implementation supplies Clone.
 */
using QUANOTO.Domain.Enums;
using QUANOTO.Utility.Objects;
using System;

namespace QUANOTO.Domain.Interfaces
{
    public interface IRefrigerantHX : ICloneable
    {
        /// <summary>
        /// Inputs are the settable properties and the two setSecondaryCircuits methods; capacities
        /// and leaving values are get-only.
        /// </summary>
        void DoCalc();

        bool IsHXOn { get; set; }
        string ModelName { get; }

        double SaturatedRefrigerantTemp { get; set; }
        double FirstGuess_SaturatedRefrigerantTemp { get; set; }
        QUANOTO.Calculations.Domain.Objects.Fluids.FluidPoint Ref_inlet { get; }
        QUANOTO.Calculations.Domain.Objects.Fluids.FluidPoint Ref_outlet { get; }
        double InletRefrigerantTemp { get; set; } 
        double InletRefrigerantQuality { get; set; }  
        double LeavingRefrigerantEnthalpy { get; } 
        double LeavingRefrigerantTemperature { get; }
        double SuperHeatDesired { get; set; }
        /// <summary>
        /// The _Evap form takes inlet enthalpy and superheat, while _Cond below takes inlet
        /// temperature instead; both take circuitID and HXID strings.
        /// </summary>
        void setSecondaryCircuits_Evap(double massflow, double satRefTemp, double InletRefEnthalpy, double superheat, string circuitID, string HXID);
        void setSecondaryCircuits_Cond(double massflow, double satRefTemp, double InletRefTemp, string circuitID, string HXID);
        bool IsHeadPressureOn { get; set; }
        double RefrigerantMassFlow { get; set; }
        double TotalCapacity { get; } 
        double SensibleCapacity { get; }
        double LatentCapacity { get; }
        /// <summary>
        /// Overloaded: one form takes no arguments, the other a circuit name string.
        /// </summary>
        double FluidFaceArea();
        double FluidFaceArea(string CirName);
        double Weight_HX { get; set; } 
        double Weight_Water  { get; set; }
        double FluidFlow { get; set; }  
        double FluidPD { get; }
        /// <summary>
        /// Takes enthalpy before saturation temperature.
        /// </summary>
        double getQuality(double enthalpy, double satRefTemp);
        QUANOTO.Calculations.Domain.Enums.InterLaceEffect IsInterlacedEffect { get; set; }
        QUANOTO.Calculations.Domain.Enums.HXModelingType HXModelingType { get; }
        double pressureRatio { get; set; }
        double EnteringFluidTemp { get; set; }
    }
}
