namespace ZoneLoadsLib
{
    /// <summary>
    /// Codes of the cooling coil screen. Coil types follow the FLAGDX codes of
    /// DataSysDirectExpan (1 to 4) with chilled water as 0 and the water-source and
    /// ground-source heat pumps as 5 and 6, as the system reader reads them.
    /// </summary>
    public class ConstantsWindow
    {
        public enum iCoolingCoils { ChilledWater, AirCooled, WaterCooled, WellWater, Evaporative, WaterSource, GroundSource }
        public enum iCoolingCoilsControls { FixedSetpoint, OAreset, ZoneReset }
        public enum iFanControlType { OnOffWithComp, Cycling, Speed }
    }
}
