/*
 * A platform result carrying the data for a unit nameplate: the feature string and database
 * version, unit and listing information, adjusted and unadjusted refrigeration charges, line
 * items, dual point power points and constants, plus gas heat, heater limit, SCCR, UV lamp and
 * clearance details.
 */
using QUANOTO.Platform.Domain;
using System.Collections.Generic;

namespace QUANOTO.Platform.Entity
{
    public sealed class NameplateDataResult : PlatformResult
    {
        public string FeatureString { get; set; }
        public string DatabaseVersion { get; set; }
        public NameplateUnitInformationInput UnitInformation { get; set; }
        public ListingData ListingData { get; set; }
        public ComplexRefrigerationChargeCircuits RefrigerationCharges { get; set; }
        public List<NameplateLineItem> LineItems { get; set; }
        public DualPointPowerPoints DualPointPowerPoints { get; set; }
        public List<NameplateConstant> Constants { get; set; }
        public NameplateGasHeat GasHeat { get; set; }
        public NameplateHeaterLimit HeaterLimit { get; set; }
        public NameplateSccr SCCR { get; set; }
        public NameplateUvLamp UVLamp { get; set; }
        public UnitClearance Clearances { get; set; }
    }
}
