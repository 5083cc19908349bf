/*
 * Internal engine contract that adds point setup from a fluid, a concentration and two selected
 * inputs, plus copying.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation
{
    internal interface IFluidEngine :IFluidProperties
    {
        void InitialzeFluidPoint(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2);

        IFluidEngine CopyOf();
    }
}
