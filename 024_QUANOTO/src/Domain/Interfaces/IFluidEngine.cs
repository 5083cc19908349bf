/*
 * Read-only access to liquid, saturated and vapor engines, each property named for R410A.
 */
using QUANOTO.Utility.Objects;

namespace QUANOTO.Domain.Interfaces
{
    public interface IFluidEngine
    {
        ILiquidEngine R410ALiquidEngine { get; }

        ISaturatedEngine R410ASaturatedEngine { get; }

        IVaporEngine R410AVaporEngine { get; }
    }
}
