using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Interface
{
    /// <summary>
    /// Represents fluid combinations as well as static air properties
    /// </summary>
    internal interface IFluidPoint : IFluidProperties
    {
        /// <summary>
        /// Create a copy of this air point and return it. This will create a new air point, not just copy a reference.
        /// </summary>
        /// <returns>A copy of this air point existing as its own object.</returns>
        IFluidPoint CopyOf();

        /// <summary>
        /// Creates an output for the given instance.
        /// </summary>
        /// <returns>a FluidPoint_output object that contains all information about this air point.</returns>
        FluidPointOutput ConvertToOutput();

        /// <summary>
        /// Update the conditions that describe this fluid point. Consumers should rely on input1 and input2 to follow the order via the return of 
        /// <see cref="HeatingCoolingCalculationHelper.GetApplicableInputOptionsAndOrder(FluidPointInputOption)"/>. Suppose you have an input with options A, B, and C, 
        /// and you only specified A and C as inputs. When consuming the return of the aforementioned method, suppose C comes first in the order but is the second value
        /// of the two values--input 2 in the method's parameters. However, in the returned list, it was the first item. This function consumes input1 based
        /// on which item appears first in the list. 
        /// </summary>
        /// <param name="selectedInputs">The input options being used to define this system as stated by the user. This input should rely on the return of <see cref="HeatingCoolingCalculationHelper.GetApplicableInputOptionsAndOrder(FluidPointInputOption)"/></param>
        /// <param name="input1">A value pertaining to one of the input options. </param>
        /// <param name="input2">A second value pertaining to one of the input options.</param>
        void UpdateConditions(FluidPointInputOption selectedInputs, double input1, double input2);
    }

    /// <summary>
    /// An interface for describing the properties of a fluid.
    /// </summary>
    public interface IFluidProperties
    {
        /// <summary>
        /// These are all read-only contracts. IFluidPoint changes state only through
        /// UpdateConditions, which takes two inputs whose order follows the option order, not the
        /// order of the parameters.
        /// </summary>
        FluidType FluidName { get; }
        /// <summary>
        /// Temperature in degrees F
        /// </summary>
        double Temperature { get; }
        /// <summary>
        /// Pressure in psi
        /// </summary>
        double Pressure { get; }
        /// <summary>
        /// Quality of a fluid. Ranges from 0 to 1. 0 is liquid, 1 is vapor
        /// </summary>
        //Range valid state 0-1, 0-100%. 0 = liquid, 1 = vapor
        double Quality { get; }
        /// <summary>
        /// Volumetric Concentration Percent of a fluid. Ranges from 0 to 100%
        /// </summary>
        double VolumetricConcentration { get; }
        /// <summary>
        /// State congruent with quality. Either, Vapor, Saturated, or Liquid.
        /// </summary>
        FluidState State { get; }
        /// <summary>
        /// Indicates if fluid is saturated
        /// </summary>
        bool Saturated { get; }
        /// <summary>
        /// Conductivity of fluid in W/(m*K)
        /// </summary>
        double Conductivity { get; }
        /// <summary>
        /// Density of fluid in lb/ft^3
        /// </summary>
        double Density { get; }
        /// <summary>
        /// Specific heat of fluid in BTU/(lb*F)
        /// </summary>
        double SpecificHeat { get; }
        /// <summary>
        /// Enthalpy of fluid in BTU/lb
        /// </summary>
        double Enthalpy { get; }
        /// <summary>
        /// Viscosity of fluid in lb / (ft hr)
        /// </summary>
        double Viscosity { get; }
        /// <summary>
        /// Entropy of fluid in BTU/(lb*F)
        /// </summary>
        double Entropy { get; }
        /// <summary>
        /// Saturation Temperature of fluid
        /// </summary>
        double SaturationTemperature { get; }
        /// <summary>
        /// Freezing Temperature of fluid
        /// </summary>
        double FreezingTemperature { get; }
        /// <summary>
        /// Prandtl number of fluid
        /// </summary>
        double Prandtl { get; }
        /// <summary>
        /// Surface tension of fluid
        /// </summary>
        double SurfaceTension { get; }
        /// <summary>
        /// Mass Concentration Percent of fluid
        /// </summary>
        double MassConcentration { get; }
        /// <summary>
        /// Critical Pressure in PSIA
        /// </summary>
        double PressureCritical { get; }
    }
}
