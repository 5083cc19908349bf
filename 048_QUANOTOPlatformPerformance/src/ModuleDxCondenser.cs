/*
 * Abstract base for DX condenser modules that adds the per-circuit refrigerant charge data. The
 * air-cooled and water-cooled subclasses load it during cooling-mode pre-performance validation.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance
{
    internal abstract class ModuleDxCondenser : Module
    {
        #region "Properties"

        internal ComplexRefrigerationChargeCircuits RefrigerationCharges;

        #endregion

        #region "Constructors"

        internal ModuleDxCondenser(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
        {

        }

        #endregion
    }
}
