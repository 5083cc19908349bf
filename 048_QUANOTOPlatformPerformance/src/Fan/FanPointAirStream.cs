/*
 * A fan point tied to its air stream, the mode used for sizing, the module, the minimum VAV box
 * pressure and whether a VFD bypass exists.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;


namespace QUANOTO.Platform.Performance.Fan
{
    class FanPointAirStream : FanPoint
    {
        
        public AirStreamPoint AirStream { get; set; }

        public UnitOperationMode ModeUsedForFanSizing { get; set; }

        public ModuleID ModuleID { get; set; }
        public double MinimumVavBoxStaticPressure { get; set; }

        public bool HasVFDBypass { get; internal set; }

    }
}
