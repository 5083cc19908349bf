/*
 * Narrows the refrigeration package output to the air-to-water type and adds piping, internal
 * cabinet heat gains and losses in Btu/h, and an ambient-adjusted heat pump capacity.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleAirToWaterRefrigerationOutput : ModuleRefrigerationPackageOutput
    {
        private RefrigerationPackageAirToWaterOutput _refrigerationPackage;
        public new RefrigerationPackageAirToWaterOutput RefrigerationPackage
        {
            get => _refrigerationPackage;
            // The setter copies the value into the hidden base property, so readers holding a
            // ModuleRefrigerationPackageOutput reference see the same package; setting the base
            // property directly leaves this field unchanged.
            set { _refrigerationPackage = value; UpdateInterface(); }
        }
        
        internal double CabinetHeatLossBeforeCoil_btuHOUR { get; set; }
        internal double CabinetHeatLossAfterCoil_btuHOUR { get; set; }
        internal double CabinetHeatGainBeforeCoil_btuHOUR { get; set; }
        internal double CabinetHeatGainAfterCoil_btuHOUR { get; set; }
        private void UpdateInterface()
        {
            base.RefrigerationPackage = RefrigerationPackage;
        }
        public PipingPackageOutput PipingPackage { get; set; }
        public double HeatPumpAmbientAdjustedCapacity_btuH { get; internal set; }
    }
}
