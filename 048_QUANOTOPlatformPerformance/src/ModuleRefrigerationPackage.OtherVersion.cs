/*
 * Defines the shared base for modules that wrap a refrigeration package, exposing it through an
 * interface as a generic air-to-something package.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance
{
    interface IModuleRefrigerationPackage
    {
        IRefrigerationPackageAirToSomething GenericRefrigerationPackage { get; set; }
    }

    abstract class ModuleRefrigerationPackage : ModuleBase, IModuleRefrigerationPackage
    {
        internal ModuleRefrigerationPackage(PerformanceConfiguration config)
        : base(config)
        {}

        /// <summary>
        /// Not set anywhere in this class; derived modules copy it into their output.
        /// </summary>
        internal double HeatPumpAmbientAdjustedCapacity_btuHOUR { get; set; }


        /// <summary>
        /// Has its own storage here, but a derived class that lists this interface again and
        /// implements the property explicitly takes over interface calls with its typed package.
        /// </summary>
        IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage { get; set; }
    }
}
