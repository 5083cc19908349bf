/*
 * Builds a fixed table that pairs each quantity category with a PrintFormatting giving the unit
 * values are held in and the unit they are shown in. It also exposes a separate set of settable
 * per-category PrintFormatting properties. The constructor fills only the private table, so the
 * public properties are not set from it and each starts as null until a caller assigns it. The
 * table entries come from the internal PrintFormatting constructors, so each carries its category,
 * which PrintFormatting's Auto rounding needs to pick a digit count.
 */
using System.Collections.Generic;
using QUANOTO.Calculations.Domain.Objects;
using QUANOTO.Ecat.Performance.Utilities.EngineeringConstants;

namespace QUANOTO.Calculations.Domain
{
    public class DesiredUnits
    {
        /// <summary>
        /// Keyed by category, so each category can appear only once; a second Add with the same key
        /// throws ArgumentException. Only the constructor writes to it.
        /// </summary>
        Dictionary<DesiredUnitTypes, PrintFormatting> myItems = new Dictionary<DesiredUnitTypes, PrintFormatting>();

        /// <summary>
        /// Registers 20 categories. Entries built with one unit keep source and output equal, so
        /// conversion is skipped and only rounding applies. The three two-unit entries convert a
        /// value as it is displayed.
        /// </summary>
        public DesiredUnits()
        {
            myItems.Add(DesiredUnitTypes.Altitude, new PrintFormatting(Units.length_ft, DesiredUnitTypes.Altitude));
            myItems.Add(DesiredUnitTypes.AirTemperature, new PrintFormatting(Units.temp_F, DesiredUnitTypes.AirTemperature));
            myItems.Add(DesiredUnitTypes.AirDensity, new PrintFormatting(Units.density_lbmFT3, DesiredUnitTypes.AirDensity));
            // Held in cubic feet per minute but shown as CFM; when RoundMethod is Auto, the air
            // flow table gives CFM 0 digits.
            myItems.Add(DesiredUnitTypes.AirFlowRate, new PrintFormatting(Units.flow_ft3MIN, Units.flow_CFM, DesiredUnitTypes.AirFlowRate));
            myItems.Add(DesiredUnitTypes.AirPressureDrop, new PrintFormatting(Units.pres_inwg, DesiredUnitTypes.AirPressureDrop));
            myItems.Add(DesiredUnitTypes.AirVelocity, new PrintFormatting(Units.vel_ftMIN, DesiredUnitTypes.AirVelocity));
            myItems.Add(DesiredUnitTypes.WaterTemperature, new PrintFormatting(Units.temp_F, DesiredUnitTypes.WaterTemperature));
            myItems.Add(DesiredUnitTypes.WaterFlowRate, new PrintFormatting(Units.flow_galMIN, DesiredUnitTypes.WaterFlowRate));
            myItems.Add(DesiredUnitTypes.WaterPressureDrop, new PrintFormatting(Units.pres_psi, DesiredUnitTypes.WaterPressureDrop));
            myItems.Add(DesiredUnitTypes.WaterVelocity, new PrintFormatting(Units.vel_ftSEC, DesiredUnitTypes.WaterVelocity));
            myItems.Add(DesiredUnitTypes.FaceArea, new PrintFormatting(Units.area_ft2, DesiredUnitTypes.FaceArea));
            // Held in Btu/hr and shown in MBH. When RoundMethod is Auto the cooling-capacity table
            // picks 2 digits, so a converted 36.4567 prints as 36.46.
            myItems.Add(DesiredUnitTypes.CoolingCapacity, new PrintFormatting(Units.power_BtuHR, Units.power_MBH, DesiredUnitTypes.CoolingCapacity));
            myItems.Add(DesiredUnitTypes.FanWidth, new PrintFormatting(Units.length_in, DesiredUnitTypes.FanWidth));
            myItems.Add(DesiredUnitTypes.UnitDimensions, new PrintFormatting(Units.length_in, DesiredUnitTypes.UnitDimensions));
            myItems.Add(DesiredUnitTypes.Weight, new PrintFormatting(Units.weight_lb, DesiredUnitTypes.Weight));
            myItems.Add(DesiredUnitTypes.FluidConcentration, new PrintFormatting(Units.percent_percentage, DesiredUnitTypes.FluidConcentration));
            myItems.Add(DesiredUnitTypes.MotorPower, new PrintFormatting(Units.power_HP, DesiredUnitTypes.MotorPower));
            myItems.Add(DesiredUnitTypes.SteamPressure, new PrintFormatting(Units.pres_psi, DesiredUnitTypes.SteamPressure));
            myItems.Add(DesiredUnitTypes.SaturatedRefrigerantTemperature, new PrintFormatting(Units.temp_F, DesiredUnitTypes.SaturatedRefrigerantTemperature));
            // Held in watts and shown in kilowatts. The ComponentPower category reuses the
            // motor-power digit table, which gives kW one digit.
            myItems.Add(DesiredUnitTypes.ComponentPower, new PrintFormatting(Units.power_Watt, Units.power_kW, DesiredUnitTypes.ComponentPower));
        }

        /// <summary>
        /// myType, Item and the per-category properties below are plain settable values,
        /// independent of myItems and untouched by the constructor.
        /// </summary>
        public DesiredUnitTypes myType { get; set; }
        public PrintFormatting Item { get; set; }
        public PrintFormatting Altitude { get; set; }
        public PrintFormatting AirTemperature { get; set; }
        public PrintFormatting AirDensity { get; set; }
        public PrintFormatting AirFlowRate { get; set; }
        public PrintFormatting AirPressureDrop { get; set; }
        public PrintFormatting AirVelocity { get; set; }
        public PrintFormatting WaterTemperature { get; set; }
        public PrintFormatting WaterFlowRate { get; set; }
        public PrintFormatting WaterPressureDrop { get; set; }
        public PrintFormatting WaterVelocity { get; set; }
        public PrintFormatting FaceArea { get; set; }
        public PrintFormatting CoolingCapacity { get; set; }
        public PrintFormatting FanWidth { get; set; }
        public PrintFormatting UnitDimensions { get; set; }
        public PrintFormatting Weights { get; set; }
        public PrintFormatting FluidConcentration { get; set; }
        public PrintFormatting MotorPower { get; set; }
        public AirDensityType AirFlowDensityType { get; set; }
        public PrintFormatting SaturatedRefrigerantTemperature { get; set; }
        public PrintFormatting SteamPressure { get; set; }
        public PrintFormatting ComponentPower { get; set; }
    }
}
