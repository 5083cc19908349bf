/*
 * Holds adjusted and unadjusted charge circuits with the per-circuit charge limit; all three must
 * be set in the object initializer.
 */
namespace QUANOTO.Platform.Entity
{
    public sealed class ComplexRefrigerationChargeCircuits
    {
        public required RefrigerationChargeCircuits Adjusted;
        public required RefrigerationChargeCircuits Unadjusted;
        public required double MaxAllowablePerCircuitCharge_oz;
    }
}
