/*
 * Internal result holder for an air-to-air refrigeration module: coil counts, cabinet heat gains
 * and losses before and after the coil, coil volumes and the refrigeration package. Setting the
 * package also pushes the same object onto the base class member of the same name, so the typed
 * member and the base view hold one object.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    internal class ModuleAirToAirRefrigerationOutput : ModuleRefrigerationPackageOutput {
        #region Fields
        private RefrigerationPackageAirToAirOutput _refrigerationPackage;
        #region Internal Fields
        internal double HeatPumpAmbientAdjustedCapacity_btuHOUR;
        internal int ReheatCoilQuantity;
        internal int IndoorCoilQuantity;
        internal double CabinetHeatLossBeforeCoil_btuHOUR;
        internal double CabinetHeatLossAfterCoil_btuHOUR;
        internal double CabinetHeatGainBeforeCoil_btuHOUR;
        internal double CabinetHeatGainAfterCoil_btuHOUR;
        internal PsychrometricPointOutput OutsideAir;
        #endregion
        #endregion
        #region Properties
        internal RefrigerationPackageAirToAirOutput RefrigerationPackage {
            get => _refrigerationPackage;
            // The field is written before UpdateInterface runs because UpdateInterface reads the
            // value back through this property's getter; in the other order the base member would
            // receive the previous package.
            set {
                _refrigerationPackage = value;
                UpdateInterface();
            }
        }
        #endregion
        #region Methods
        #region Private Methods
        private void UpdateInterface() {
            base.RefrigerationPackage = RefrigerationPackage;           
        }
        #endregion
        #endregion



        #region Internal Properties
        /// <summary>
        /// Volume of the reheat coil itself
        /// </summary>
        internal double VolumePerReheatCoil_in3 = double.NaN;
        /// <summary>
        /// Volume of the indoor coil itself
        /// </summary>
        internal double VolumePerIndoorCoil_in3 = double.NaN;
        /// <summary>
        /// Starts as an empty list rather than null, while the two volumes above start as NaN.
        /// </summary>
        internal List<RefrigerationCircuitVolume> VolumesPerCircuit_in3 = new List<RefrigerationCircuitVolume>();
        #endregion
    }
}
