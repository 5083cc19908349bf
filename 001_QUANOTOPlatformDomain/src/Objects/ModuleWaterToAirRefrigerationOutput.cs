/*
 * Narrows the chiller module output to a water-to-air package and adds piping output; setting the
 * typed package also writes it into the hidden base property.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    internal class ModuleWaterToAirRefrigerationOutput : ModuleRefrigerationPackageChillerOutput
    {
        private RefrigerationPackageWaterToAirOutput _RefrigerationPackage;

        /// <summary>
        /// Assigning through a base-typed reference skips this setter, so this getter keeps its old
        /// value.
        /// </summary>
        public new RefrigerationPackageWaterToAirOutput RefrigerationPackage
        {
            get => _RefrigerationPackage;
            set
            {
                _RefrigerationPackage = value;
                UpdateInterface();
            }
        }

        private void UpdateInterface()
        {
            base.RefrigerationPackage = RefrigerationPackage;
        }

        public PipingPackageOutput PipingPackage { get; set; }
    }
}
