/*
 * Converts numbers between a stored source unit and a display output unit, and rounds them to a
 * digit count. That count is fixed by the caller, turned off, or chosen from per-category tables
 * keyed by the output unit. RoundMethod steers every rounding path: the RoundDigits getter reads
 * it, and the rounding and printing methods skip Math.Round when it is None. The Auto path needs
 * DesiredUnitType, which only the internal constructors set, plus an OutputUnits value listed in
 * that category's table, or the lookup throws. Both conversion directions go through the
 * ConvertUnits extension and are skipped whenever the two units are equal.
 */
using QUANOTO.Ecat.Performance.Utilities.EngineeringConstants;
using System;
using System.Globalization;
using System.Reflection;
using QUANOTO.Calculations.Domain.Objects;

namespace QUANOTO.Calculations.Domain
{
    public class PrintFormatting
    {
        /// <summary>
        /// Backing store for caller-chosen digits; read only while RoundMethod is UserInput, and -1
        /// until a value is assigned.
        /// </summary>
        short _RoundDigits = -1;

        /// <summary>
        /// Used for table entries: it carries the category so Auto rounding can find its digit
        /// table, and leaves RoundMethod at its enum default.
        /// </summary>
        internal PrintFormatting(Units SourceUnits, Units OutputUnits, DesiredUnitTypes DesiredUnitType)
        {
            this.SourceUnits = SourceUnits;
            this.OutputUnits = OutputUnits;
            this.DesiredUnitType = DesiredUnitType;
        }

        /// <summary>
        /// Same as above, but the output unit equals the source, so conversions pass values through
        /// unchanged and only rounding applies.
        /// </summary>
        internal PrintFormatting(Units SourceUnits, DesiredUnitTypes DesiredUnitType)
        {
            this.SourceUnits = SourceUnits;
            this.OutputUnits = SourceUnits;
            this.DesiredUnitType = DesiredUnitType;
        }

        /// <summary>
        /// The public constructors do not set DesiredUnitType, so if RoundMethod is Auto the lookup
        /// uses the enum's default category.
        /// </summary>
        public PrintFormatting(Units SourceUnits)
        {
            this.SourceUnits = SourceUnits;
            this.OutputUnits = SourceUnits;
        }

        /// <summary>
        /// Assigning through the RoundDigits property also switches RoundMethod to UserInput, so
        /// the given digits take effect at once.
        /// </summary>
        public PrintFormatting(Units SourceUnits, short RoundDigits)
        {
            this.SourceUnits = SourceUnits;
            this.OutputUnits = SourceUnits;
            this.RoundDigits = RoundDigits;
        }

        public PrintFormatting(Units SourceUnits, Units OutputUnits)
        {
            this.SourceUnits = SourceUnits;
            this.OutputUnits = OutputUnits;
        }

        /// <summary>
        /// As in the other digit-taking constructor, the property setter fixes RoundMethod to
        /// UserInput here.
        /// </summary>
        public PrintFormatting(Units SourceUnits, Units OutputUnits, short RoundDigits)
        {
            this.SourceUnits = SourceUnits;
            this.OutputUnits = OutputUnits;
            this.RoundDigits = RoundDigits;
        }

        internal Units SourceUnits { get; set; }
        internal DesiredUnitTypes DesiredUnitType { get; set; }
        public Units OutputUnits { get; set; }
        public RoundingMethod RoundMethod { get; set; }
        /// <summary>
        /// Digit count used by Math.Round and by the "N" print format. Auto derives it from
        /// category and output unit. None reports -1, which never reaches Math.Round because
        /// rounding is skipped for None. UserInput returns the stored value, and any other
        /// RoundMethod throws ArgumentOutOfRangeException.
        /// </summary>
        public short RoundDigits
        {
            get
            {
                switch (RoundMethod)
                {
                    case RoundingMethod.Auto:
                        return SelectRoundingValue();
                    case RoundingMethod.None:
                        return -1;
                    case RoundingMethod.UserInput:
                        return _RoundDigits ;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            // Any assignment selects UserInput, overriding an earlier Auto or None choice. Setting
            // RoundMethod later can switch away again, and the stored digits are kept.
            set
            {
                RoundMethod = RoundingMethod.UserInput;
                _RoundDigits = value;
            }
        }

        public string PrintOutputUnits()
        {
           return "";
        }

        public string PrintSourceUnits()
        {
           return "";
        }

        /// <summary>
        /// Dispatches on category to a table keyed by OutputUnits; for example, WaterPressureDrop
        /// with psi output gives 2 digits. ComponentPower shares the motor-power table, and a
        /// category with no case throws ArgumentOutOfRangeException.
        /// </summary>
        short SelectRoundingValue()
        {
            switch (DesiredUnitType)
            {
               case DesiredUnitTypes.AirDensity:
                    return RoundAirDensity();
                case DesiredUnitTypes.AirFlowRate:
                    return RoundAirFlowRate();
                case DesiredUnitTypes.AirPressureDrop:
                    return RoundAirPressureDrop();
                case DesiredUnitTypes.AirTemperature:
                    return RoundAirTemperature();
                case DesiredUnitTypes.AirVelocity:
                    return RoundAirVelocity();
                case DesiredUnitTypes.Altitude:
                    return RoundAltitude();
                case DesiredUnitTypes.CoolingCapacity:
                    return RoundCoolingCapacity();
                case DesiredUnitTypes.FaceArea:
                    return RoundFaceArea();
                case DesiredUnitTypes.FanWidth:
                    return RoundFanWidth();
                case DesiredUnitTypes.FluidConcentration:
                    return RoundFluidConcentration();  
                case DesiredUnitTypes.UnitDimensions:
                    return RoundUnitDimensions();  
                case DesiredUnitTypes.WaterFlowRate:
                    return RoundWaterFlowRate();
                case DesiredUnitTypes.WaterPressureDrop:
                    return RoundWaterPressureDrop();
                case DesiredUnitTypes.WaterTemperature:
                    return RoundWaterTemperature();
                case DesiredUnitTypes.WaterVelocity:
                    return RoundWaterVelocity();
                case DesiredUnitTypes.Weight:
                    return RoundWeight();
                case DesiredUnitTypes.SaturatedRefrigerantTemperature:
                    return RoundSatRefTemperature();
                case DesiredUnitTypes.SteamPressure:
                    return RoundSteamPressure();
                case DesiredUnitTypes.MotorPower:
                    return RoundMotorPower();
                case DesiredUnitTypes.ComponentPower:
                    return RoundMotorPower();
                default:
                    throw new ArgumentOutOfRangeException("Conversion calc not found");
            }
        }

        /// <summary>
        /// Each table below maps an output unit to a digit count. Any unit it does not list throws
        /// ArgumentException, whose message names the method through reflection.
        /// </summary>
        short RoundAirDensity()
        {
            switch (OutputUnits)
            {
                case Units.density_kgM3:
                    return 3;
                case Units.density_lbmFT3:
                    return 3;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }

        }

        short RoundAirFlowRate()
        {
            switch (OutputUnits)
            {
                case Units.flow_ft3MIN:
                    return 0;
                case Units.flow_galMIN:
                    return 1;
                case Units.flow_literSEC:
                    return 1;
                case Units.flow_m3HOUR:
                    return 0;
                case Units.flow_CFM:
                    return 0;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }

        }

        short RoundAirPressureDrop()
        {
            switch (OutputUnits)
            {
                case Units.pres_ft:
                    return 1;
                case Units.pres_inwg:
                    return 2;
                case Units.pres_kPa:
                    return 3;
                case Units.pres_psi:
                    return 4;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundAirTemperature()
        {
            switch (OutputUnits)
            {
                case Units.temp_C:
                    return 2;
                case Units.temp_F:
                    return 2;
                case Units.temp_K:
                    return 1;
                case Units.temp_R:
                    return 1;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundAirVelocity()
        {
            switch (OutputUnits)
            {
                case Units.vel_ftMIN:
                    return 0;
                case Units.vel_ftSEC:
                    return 1;
                case Units.vel_mSEC:
                    return 1;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundAltitude()
        {
            switch (OutputUnits)
            {
                case Units.length_ft:
                    return 0;
                case Units.length_in:
                    return 0;
                case Units.length_meter:
                    return 0;
                case Units.length_mm:
                    return 0;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundCoolingCapacity()
        {
            switch (OutputUnits)
            {
                case Units.power_BtuHR:
                    return 0;
                case Units.power_HP:
                    return 1;
                case Units.power_MBH:
                    return 2;
                case Units.power_Watt:
                    return 0;
                case Units.power_kW:
                    return 2;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundFaceArea()
        {
            switch (OutputUnits)
            {
                case Units.area_ft2:
                    return 2;
                case Units.area_in2:
                    return 1;
                case Units.area_m2:
                    return 2;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundFanWidth()
        {
            switch (OutputUnits)
            {
                case Units.length_ft:
                    // Feet and meters keep 4 digits here, so a width of 2.0416666 ft becomes
                    // 2.0417; inches and millimeters keep 2.
                    return 4;
                case Units.length_in:
                    return 2;
                case Units.length_meter:
                    return 4;
                case Units.length_mm:
                    return 2;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundFluidConcentration()
        {
            switch (OutputUnits)
            {
                // A fraction such as 0.354 keeps 2 digits (0.35), while the same concentration as
                // a percentage, 35.4, rounds to a whole 35.
                case Units.percent_fraction:
                    return 2;
                case Units.percent_percentage:
                    return 0;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundUnitDimensions()
        {
            switch (OutputUnits)
            {
                case Units.length_ft:
                    return 3;
                case Units.length_in:
                    return 3;
                case Units.length_meter:
                    return 3;
                case Units.length_mm:
                    return 3;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundWaterFlowRate()
        {
            switch (OutputUnits)
            {
                case Units.flow_ft3MIN:
                    return 1;
                case Units.flow_galMIN:
                    return 1;
                case Units.flow_literSEC:
                    return 2;
                case Units.flow_m3HOUR:
                    return 1;
                case Units.flow_CFM:
                    return 1;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }

        }

        short RoundWaterPressureDrop()
        {
            switch (OutputUnits)
            {
                case Units.pres_ft:
                    return 2;
                case Units.pres_inwg:
                    return 3;
                case Units.pres_kPa:
                    return 2;
                case Units.pres_psi:
                    return 2;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundWaterTemperature()
        {
            switch (OutputUnits)
            {
                case Units.temp_C:
                    return 1;
                case Units.temp_F:
                    return 1;
                case Units.temp_K:
                    return 1;
                case Units.temp_R:
                    return 1;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundWaterVelocity()
        {
            switch (OutputUnits)
            {
                case Units.vel_ftMIN:
                    return 1;
                case Units.vel_ftSEC:
                    return 2;
                case Units.vel_mSEC:
                    return 2;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundWeight()
        {
            switch (OutputUnits)
            {
                case Units.weight_kg:
                    return 0;
                case Units.weight_lb:
                    return 0;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundMotorPower()
        {
            switch (OutputUnits)
            {
                case Units.power_HP:
                    return 1;
                case Units.power_kW:
                    return 1;
                case Units.power_Watt:
                    return 0;
                // MBH and Btu/hr keep 4 digits in this table, while the cooling-capacity table
                // gives them 2 and 0.
                case Units.power_MBH:
                    return 4;
                case Units.power_BtuHR:
                    return 4;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        short RoundSatRefTemperature()
        {
            switch (OutputUnits)
            {
                case Units.temp_C:
                    return 1;
                case Units.temp_F:
                    return 1;
                case Units.temp_K:
                    return 1;
                case Units.temp_R:
                    return 1;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Uses the same unit-to-digit mapping as RoundAirPressureDrop.
        /// </summary>
        short RoundSteamPressure()
        {
            switch (OutputUnits)
            {
                case Units.pres_ft:
                    return 1;
                case Units.pres_inwg:
                    return 2;
                case Units.pres_kPa:
                    return 3;
                case Units.pres_psi:
                    return 4;
                default:
                    throw new ArgumentException("Rounding value not found in " + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Reverses Convert_toDesired by converting from OutputUnits back to SourceUnits, with no
        /// rounding.
        /// </summary>
        public double Convert_ToSource(double myValue)
        {
            double calcValue = myValue;

            if (SourceUnits != OutputUnits)
            {
                calcValue = calcValue.ConvertUnits(OutputUnits, SourceUnits);
            }

            return calcValue;
        }

        public double Convert_ToSource(string myValue)
        {
            return Convert_ToSource(Convert.ToDouble(myValue));
        }

        /// <summary>
        /// Converts and rounds, then formats. Outside None the "N" format follows the current
        /// culture, adding group separators and padding to exactly RoundDigits decimals: with 2
        /// digits, 1234.5 becomes "1,234.50" under en-US.
        /// </summary>
        public string Convert_toDesired_Round_PrintUnits(double myValue)
        {
            string rtn;
            double uf = Convert_toDesired_Round(myValue);
            // With RoundMethod None the value prints in full, without rounding or group separators.
            rtn = RoundMethod == RoundingMethod.None ? uf.ToString() : uf.ToString("N" + RoundDigits);
            return rtn;
        }

        /// <summary>
        /// Math.Round uses its default midpoint rule, which rounds halves to even, so 0.125 with 2
        /// digits gives 0.12. It accepts only 0 to 15 digits, so a UserInput value outside that
        /// range throws ArgumentOutOfRangeException here.
        /// </summary>
        public double Convert_toDesired_Round(double myValue)
        {
            double rtn = myValue;
            rtn = Convert_toDesired(myValue);

            if (RoundMethod != RoundingMethod.None)
            {
                rtn = Math.Round(rtn, RoundDigits);
            }
            return rtn;
        }

        /// <summary>
        /// Forward conversion from SourceUnits to OutputUnits with no rounding; equal units return
        /// the input unchanged.
        /// </summary>
        public double Convert_toDesired(double myValue)
        {
            double calcValue = myValue;

            if (SourceUnits != OutputUnits)
            {
                calcValue = calcValue.ConvertUnits(SourceUnits, OutputUnits);
            }

            return calcValue;
        }

        public string Convert_toDesired_Round_PrintUnits(string myValue)
        {
            if (myValue == string.Empty)
            {
                return myValue;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The empty string yields NaN. Any other text goes through the string Convert_toDesired
        /// overload and is then rounded the same way as in the double overload.
        /// </summary>
        public double Convert_toDesired_Round(string myValue)
        {
            if (myValue == string.Empty)
            {
                return Double.NaN;
            }
            else
            {
                double rtn = 0;

                rtn = Convert_toDesired(myValue);

                if (RoundMethod != RoundingMethod.None)
                {
                    rtn = Math.Round(rtn, RoundDigits);
                }
                return rtn;

            }
        }

        /// <summary>
        /// Only the exact empty string yields NaN. Null or unparseable text is not treated as
        /// empty: TryParse fails, the value becomes 0, and that 0 is converted like any other
        /// number.
        /// </summary>
        public double Convert_toDesired(string myValue)
        {
            if (myValue == string.Empty)
            {
                return Double.NaN;
            }
            else
            {
                double calcValue = 0;
                // NumberStyles.Any with the current culture accepts group separators, currency
                // symbols, parentheses and exponents, so "1,234.5" parses to 1234.5 under en-US.
                if (!double.TryParse(myValue, NumberStyles.Any, CultureInfo.CurrentCulture, out calcValue))
                {
                    calcValue = 0;
                }

                if (SourceUnits != OutputUnits)
                {
                    calcValue = calcValue.ConvertUnits(SourceUnits, OutputUnits);
                }

                return calcValue;
            }
        }
    }
}
