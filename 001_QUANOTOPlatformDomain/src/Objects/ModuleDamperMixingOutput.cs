/*
 * Adds to the mixing-air module result a damper and a cabinet record for each of the outside-air
 * and recirculated-air paths, plus two pressure drops kept for the legacy report.
 */
namespace QUANOTO.Platform.Domain.Objects {
    public class ModuleDamperMixingOutput : ModuleMixingAirOutput {
        #region Properties
        public DamperOutput DamperOutsideAir { get; set; }
        public DamperOutput DamperRecirculatedAir { get; set; } 

        public CabinetOutput CabinetOutsideAir { get; set; }
        public CabinetOutput CabinetRecirculatedAir { get; set; }

        public double PressureDropEconomizer { get; set; } // For legacy report
        public double PressureDropCabinet { get; set; } // For legacy report
        #endregion
    }
}
