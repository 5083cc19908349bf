using QUANOTO.Platform.Domain.Enum;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Stores performance mode (cooling, heating) outputs for a Unit
    /// </summary>
    public class UnitPerformanceModeOutput
    {
        #region Properties

        /// <summary>
        /// Altitude Model was solved for this mode
        /// </summary>
        public double SiteAltitude { get; set; }

        /// <summary>
        /// 2-character code representing the <see cref="UnitPerformanceModeOutput"/>'s specification tag
        /// </summary>
        public QUANOTO.FeatureStrings.FeatureString FeatureString { get; set; }

        /// <summary>
        /// Only set for split units, matching the condensing unit feature string on the unit.
        /// </summary>
        public QUANOTO.FeatureStrings.FeatureString FeatureStringCondensingUnit { get; set; }

        /// <summary>
        /// Modules is an alias of this list, so the module count in ToString follows it.
        /// </summary>
        public List<ModuleOutput> ModuleOutputList { get; set; } = new List<ModuleOutput>();
        internal List<ModuleOutput> Modules => ModuleOutputList;

        #endregion

        #region Connections

        /// <summary>
        /// Outside Air connection
        /// </summary>
        public ModuleConnectionOutput OutsideAir { get; set; }

        /// <summary>
        /// Return Air connection
        /// </summary>
        public ModuleConnectionOutput ReturnAir { get; set; }

        /// <summary>
        /// Mixed Air connection
        /// </summary>
        public ModuleConnectionOutput MixedAir { get; set; }

        /// <summary>
        /// Desired Supply Air connection
        /// </summary>
        public ModuleConnectionOutput SupplyAirDesired { get; set; }

        /// <summary>
        /// Supply Air connection
        /// </summary>
        public ModuleConnectionOutput SupplyAir { get; set; }

        /// <summary>
        /// Exhaust Air connection
        /// </summary>
        public ModuleConnectionOutput ExhaustAir { get; set; }

        #endregion

        /// <summary>
        /// Operating mode for this performance output
        /// </summary>
        public UnitOperationMode OperatingMode { get; set; }

        /// <summary>
        /// Performance output is cooling
        /// </summary>
        public bool IsCooling => OperatingMode == UnitOperationMode.Cooling;

        /// <summary>
        /// Performance output is heating
        /// </summary>
        public bool IsHeating => OperatingMode == UnitOperationMode.Heating;

        /// <summary>
        /// Performance output is heat pump table
        /// </summary>
        public bool IsHeatPumpTable => OperatingMode == UnitOperationMode.HeatPumpTable;

        /// <summary>
        /// Performance output is emergency heat
        /// </summary>
        public bool IsEmergencyHeat => OperatingMode == UnitOperationMode.EmergencyHeat;

        internal UnitOperatingModeEnergyOutput EnergyEfficiency;
        internal UnitOperatingModeDxDoasOutput DxDoasEfficiency;
        internal ModuleFanOutput ReturnAirFan;
        internal ModuleFanOutput SupplyAirFan;
        internal ModuleFanOutput ExhaustAirFan;
        internal ModuleHeaterOutput ModuleHeat;
        internal ModuleHeaterOutput ModulePreheat;
        internal ModuleEnergyRecoveryOutput ModuleErv;

        /// <summary>
        /// Each out value is null when its fan module is missing or has no assembly.
        /// </summary>
        internal void GetFans(out FanAssemblyOutput? sa, out FanAssemblyOutput? ra, out FanAssemblyOutput? ea)
        {
            sa = SupplyAirFan?.FanAssembly;
            ra = ReturnAirFan?.FanAssembly;
            ea = ExhaustAirFan?.FanAssembly;
        }

        /// <summary>
        /// Same single-mode rules as the overload below; emergency heat is still checked for
        /// duplicates and then discarded.
        /// </summary>
        internal static void GetModes(List<UnitPerformanceModeOutput> modes, out UnitPerformanceModeOutput? cooling, out UnitPerformanceModeOutput? heating)
        {
            GetModes(modes, out cooling, out heating, out _);
        }

        /// <summary>
        /// Each mode kind may appear at most once; a second one throws InvalidOperationException.
        /// Any kind not found comes back null, and heat pump table modes are ignored.
        /// </summary>
        internal static void GetModes(List<UnitPerformanceModeOutput> modes, out UnitPerformanceModeOutput? cooling, out UnitPerformanceModeOutput? heating, out UnitPerformanceModeOutput? emergency)
        {
            UnitPerformanceModeOutput foundCooling = null, foundHeating = null, foundEmergency = null;

            foreach (UnitPerformanceModeOutput mode in modes)
            {
                if (mode.IsCooling)
                {
                    if (foundCooling != null)
                    {
                        throw new InvalidOperationException("Found too many cooling modes");
                    }

                    foundCooling = mode;
                    // Modes are checked one at a time, so each mode lands in only one slot.
                    continue;
                }

                if (mode.IsHeating)
                {
                    if (foundHeating != null)
                    {
                        throw new InvalidOperationException("Found too many heating modes");
                    }

                    foundHeating = mode;
                    continue;
                }

                if (mode.IsEmergencyHeat)
                {
                    if (foundEmergency != null)
                    {
                        throw new InvalidOperationException("Found too many emergency heat modes");
                    }

                    foundEmergency = mode;
                }
            }

            // Outputs are assigned only after the whole list is scanned, so on a throw the
            // caller's variables are not set.
            cooling = foundCooling;
            heating = foundHeating;
            emergency = foundEmergency;
        }

        public override string ToString()
        {
            return $"{OperatingMode}, Modules: {Modules.Count}";
        }
    }
}
