/*
 * Converts values between units of the same family through a linear base-unit scheme. Each enum
 * family has a private constructor that fills a name, abbreviation, scale and shift. The unit with
 * scale 1 and shift 0 is the family's base, and any other unit reads base × scale + shift. Each
 * public Convert overload builds one instance per side and calls the internal Convert, which maps
 * into the base unit and back out. UnitOperatingConditions and Vfd are plain holders declared
 * alongside it.
 */
namespace QUANOTO.Domain.Objects
{
    /// <summary>
    /// Instances are created only by the private constructors below, so callers reach conversion
    /// through the static Convert overloads.
    /// </summary>
    public class UnitOfMeasurement
    {
        /// <summary>
        /// Name and Abbreviation feed only ToString, while Scale and Shift drive Convert.
        /// </summary>
        private string Name;
        private string Abbreviation;
        private double Scale;
        private double Shift;


        /// <summary>
        /// Base is Celsius. Fahrenheit uses 1.8 and 32, so 100 °C gives 212; Rankine uses 1.8 and
        /// 491.67, so 0 °C gives 491.67; Kelvin keeps scale 1 with shift 273.15. No constructor has
        /// a default branch: an unlisted value leaves Name and Abbreviation null and Scale and
        /// Shift zero, so converting from it divides by zero.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.TemperatureUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.TemperatureUnitType.Celsius:
                    SetUnitValues("Degrees Celsius", "°C", 1, 0);
                    break;
                case Domain.Enums.TemperatureUnitType.Fahrenheit:
                    SetUnitValues("Degrees Fahrenheit", "°F", 1.8, 32);
                    break;
                case Domain.Enums.TemperatureUnitType.Kelvin:
                    SetUnitValues("Degrees Kelvin", "°K", 1, 273.15);
                    break;
                case Domain.Enums.TemperatureUnitType.Rankine:
                    SetUnitValues("Degrees Rankine", "°R", 1.8, 491.67);
                    break;
            }
        }

        /// <summary>
        /// Scale is units per second, so 120 s gives 120 × 0.0166667 = 2.000004 minutes; the
        /// rounded factors make results slightly inexact.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.TimeUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.TimeUnitType.Second:
                    SetUnitValues("Second", "S", 1, 0);
                    break;
                case Domain.Enums.TimeUnitType.Minute:
                    SetUnitValues("Minute", "M", 0.0166667, 0);
                    break;
                case Domain.Enums.TimeUnitType.Hour:
                    SetUnitValues("Hour", "H", 0.000277778, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the kilogram, so 2 kg gives 2 × 2.20462 = 4.40924 lb.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.MassUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.MassUnitType.Kilogram:
                    SetUnitValues("Kilogram", "kg", 1, 0);
                    break;
                case Domain.Enums.MassUnitType.Pound:
                    SetUnitValues("Pound", "lb", 2.20462, 0);
                    break;
                case Domain.Enums.MassUnitType.Grain:
                    SetUnitValues("Grain", "grain", 15432.3584, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the foot, so 3 ft gives 36 in and 0.9144 m, and 1 yd gives 1 /
        /// 0.3333333333333333 = 3 ft.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.LengthUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.LengthUnitType.Feet:
                    SetUnitValues("Feet", "ft", 1, 0);
                    break;
                case Domain.Enums.LengthUnitType.Yards:
                    SetUnitValues("Yards", "yd", 0.3333333333333333, 0);
                    break;
                case Domain.Enums.LengthUnitType.Meters:
                    SetUnitValues("Meters", "m", 0.3048, 0);
                    break;
                case Domain.Enums.LengthUnitType.Kilometers:
                    SetUnitValues("Kilometer", "km", 0.0003048, 0);
                    break;
                case Domain.Enums.LengthUnitType.Inches:
                    SetUnitValues("Inches", "in", 12, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the square inch; 144 in² gives 0.99999936 ft² with the rounded factor
        /// 0.00694444.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.AreaUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.AreaUnitType.InchesSquared:
                    SetUnitValues("InchesSquared", "IN2", 1, 0);
                    break;
                case Domain.Enums.AreaUnitType.MetersSquared:
                    SetUnitValues("MetersSquared", "M2", 0.00064516, 0);
                    break;
                case Domain.Enums.AreaUnitType.FeetSquared:
                    SetUnitValues("FeetSquared", "FT2", 0.00694444, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the gallon, so 2 gal gives 7.57082 L and 462 in³.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.VolumeUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.VolumeUnitType.Gallon:
                    SetUnitValues("Gallon", "gal", 1, 0);
                    break;
                case Domain.Enums.VolumeUnitType.Liter:
                    SetUnitValues("Liter", "L", 3.78541, 0);
                    break;
                case Domain.Enums.VolumeUnitType.CubicMeter:
                    SetUnitValues("Cubic Meter", "CM3", 0.00378541, 0);
                    break;
                case Domain.Enums.VolumeUnitType.CubicInch:
                    SetUnitValues("Cubic Inch", "CI3", 231, 0);
                    break;
                case Domain.Enums.VolumeUnitType.CubicFoot:
                    SetUnitValues("Cubic Foot", "CF3", 0.133681, 0);
                    break;
                case Domain.Enums.VolumeUnitType.CubicMillimeter:
                    SetUnitValues("Cubic Millimeter", "CMM3", 3785411.78, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the inch of water. Converting between two non-base units divides by one scale
        /// and multiplies by the other: 1 psi gives 1 / 0.036126291 ≈ 27.68 inH2O, and from there
        /// about 6895 Pa. Each factor's rounding carries into the result.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.PressureUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.PressureUnitType.InchesOfWater:
                    SetUnitValues("Inches Of Water", "INH20", 1, 0);
                    break;
                case Domain.Enums.PressureUnitType.Pascal:
                    SetUnitValues("Pascal", "PA", 249.088908333, 0);
                    break;
                case Domain.Enums.PressureUnitType.KiloPascal:
                    SetUnitValues("KiloPascal", "kPA", 0.249082, 0);
                    break;
                case Domain.Enums.PressureUnitType.MegaPascal:
                    SetUnitValues("MegaPascal", "mPA", 0.000249088908333, 0);
                    break;
                case Domain.Enums.PressureUnitType.PoundsSquareInch:
                    SetUnitValues("Pounds Square Inch", "PSI", 0.036126291, 0);
                    break;
                case Domain.Enums.PressureUnitType.InchOfMercury:
                    SetUnitValues("Inch of Mercury", "INHG", 0.073553865, 0);
                    break;

            }
        }

        /// <summary>
        /// Base is the newton, so 10 N gives 2.24808943 lbf.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.ForceUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.ForceUnitType.Newton:
                    SetUnitValues("Newton", "N", 1, 0);
                    break;
                case Domain.Enums.ForceUnitType.KilogramForce:
                    SetUnitValues("KilogramForce", "KGF", 0.101971621, 0);
                    break;
                case Domain.Enums.ForceUnitType.PoundsForce:
                    SetUnitValues("PoundsForce", "LBF", .224808943, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the calorie, so 1 J gives 1 / 4.184 ≈ 0.239 cal and 1000 cal gives 3.96566683
        /// BTU.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.EnergyUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.EnergyUnitType.Calorie:
                    SetUnitValues("Calorie", "Cal", 1, 0);
                    break;
                case Domain.Enums.EnergyUnitType.Joule:
                    SetUnitValues("Joule", "J", 4.184, 0);
                    break;
                case Domain.Enums.EnergyUnitType.KiloJoule:
                    SetUnitValues("KiloJoule", "KJ", 0.004184, 0);
                    break;
                case Domain.Enums.EnergyUnitType.BritishThermalUnit:
                    SetUnitValues("British Thermal Unit", "BTU", 0.00396566683, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the foot-pound. Joule and NewtonMeter share one scale, so converting between
        /// them returns the value unchanged.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.WorkUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.WorkUnitType.FootPound:
                    SetUnitValues("FootPound", "FTLB", 1, 0);
                    break;
                case Domain.Enums.WorkUnitType.Joule:
                    SetUnitValues("Joule", "J", 1.35581795, 0);
                    break;
                case Domain.Enums.WorkUnitType.NewtonMeter:
                    SetUnitValues("NewtonMeter", "NM", 1.35581795, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is the watt, so 1000 W gives 1 kW and 3412.1 BTU/h.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.PowerUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.PowerUnitType.Watt:
                    SetUnitValues("Watt", "W", 1, 0);
                    break;
                case Domain.Enums.PowerUnitType.HorsePower:
                    SetUnitValues("HorsePower", "HP", 0.00134102209, 0);
                    break;
                case Domain.Enums.PowerUnitType.BritishThermalUnitsPerHour:
                    SetUnitValues("BritishThermalUnitsPerHour", "BTUHR", 3.4121, 0);
                    break;
                case Domain.Enums.PowerUnitType.FootPoundsPerMinute:
                    SetUnitValues("FootPoundsPerMinute", "FTLBMIN", 44.253729, 0);
                    break;
                case Domain.Enums.PowerUnitType.FootPoundsPerSecond:
                    SetUnitValues("FootPoundsPerSecond", "FTLBSEC", 0.737562149, 0);
                    break;
                case Domain.Enums.PowerUnitType.Kilowatts:
                    SetUnitValues("Kilowatts", "kW", 0.001, 0);
                    break;
                case Domain.Enums.PowerUnitType.OneThousandBritishThermalUnits:
                    SetUnitValues("OneThousandBritishThermalUnits", "MBH", 0.003412141633128, 0);
                    break;
                case Domain.Enums.PowerUnitType.TONSofRefrigeration:
                    SetUnitValues("TONSofRefirgeration", "TONS", 0.000284345, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is cubic feet per minute, so 100 CFM gives 47.1947443 L/s.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.VolumeFlowUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.VolumeFlowUnitType.CubicFeetMinute:
                    SetUnitValues("CubicFeetMinute", "CFM", 1, 0);
                    break;
                case Domain.Enums.VolumeFlowUnitType.LiterPerSecond:
                    SetUnitValues("LiterPerSecond", "L/s", 0.471947443, 0);
                    break;
            }
        }

        /// <summary>
        /// Base is pounds per cubic foot, so 1 lb/ft³ gives 16.0184634 kg/m³.
        /// </summary>
        private UnitOfMeasurement(Domain.Enums.DensityUnitType unitType)
        {
            switch (unitType)
            {
                case Domain.Enums.DensityUnitType.PoundPerFootCubed:
                    SetUnitValues("PoundPerFootCubed", "lb/ft3", 1, 0);
                    break;
                case Domain.Enums.DensityUnitType.KilogramPerMeterCubed:
                    SetUnitValues("LiterPerSecond", "kg/m3", 16.0184634, 0);
                    break;
            }
        }

        /// <summary>
        /// Every constructor case goes through this one call, so all four fields are set together.
        /// </summary>
        private void SetUnitValues(string name, string abbreviation, double scale, double shift)
        {
            this.Name = name;
            this.Abbreviation = abbreviation;
            this.Scale = scale;
            this.Shift = shift;
        }

        /// <summary>
        /// Yields text such as "Degrees Celsius (°C)", built from the name and the abbreviation.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", this.Name, this.Abbreviation);
        }

        /// <summary>
        /// Both units are expected to belong to one family. The public overloads ensure this by
        /// taking both units from the same enum type.
        /// </summary>
        internal static double Convert(UnitOfMeasurement from, UnitOfMeasurement to, double value)
        {
            // Undoes the source unit's shift and then its scale to reach the base unit: 212 °F
            // gives (212 − 32) / 1.8 = 100.
            double baseUnitValue = ((value - from.Shift) / from.Scale);

            // Applies the target unit's scale and then its shift: 100 in base Celsius gives 100 ×
            // 1 + 273.15 = 373.15 K.
            return baseUnitValue * to.Scale + to.Shift;

        }

        /// <summary>
        /// This and each overload below build two fresh instances per call, and taking both units
        /// from one enum type means a call cannot mix families.
        /// </summary>
        public static double Convert(Domain.Enums.TemperatureUnitType from, Domain.Enums.TemperatureUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.LengthUnitType from, Domain.Enums.LengthUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.TimeUnitType from, Domain.Enums.TimeUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.MassUnitType from, Domain.Enums.MassUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.VolumeUnitType from, Domain.Enums.VolumeUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.EnergyUnitType from, Domain.Enums.EnergyUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.AreaUnitType from, Domain.Enums.AreaUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.PressureUnitType from, Domain.Enums.PressureUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.ForceUnitType from, Domain.Enums.ForceUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.WorkUnitType from, Domain.Enums.WorkUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.PowerUnitType from, Domain.Enums.PowerUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.VolumeFlowUnitType from, Domain.Enums.VolumeFlowUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }

        public static double Convert(Domain.Enums.DensityUnitType from, Domain.Enums.DensityUnitType to, double value)
        {
            var result = Convert(new UnitOfMeasurement(from), new UnitOfMeasurement(to), value);

            return result;
        }
    }

    /// <summary>
    /// Groups the mixed, outside and return air points with two further numeric values; all
    /// properties start null or zero until assigned.
    /// </summary>
    public class UnitOperatingConditions
    {
        public UnitOperatingConditions()
        {
        }

        #region Properties  ********************************************************************
        /// <summary>
        /// The three points are independent objects, and nothing here links the mixed air to the
        /// outside or return air.
        /// </summary>
        public Domain.Objects.Psychrometrics.AirflowPoint MixedAir { get; set; }
        public Domain.Objects.Psychrometrics.AirflowPoint OutsideAir { get; set; }
        public Domain.Objects.Psychrometrics.AirflowPoint ReturnAir { get; set; }

        /// <summary>
        /// External and DirtAllowance are plain auto-properties with no units or checks attached
        /// here.
        /// </summary>
        public double External { get; set; }
        public double DirtAllowance { get; set; }
        #endregion
    }

    /// <summary>
    /// Declares only an empty constructor and carries no state.
    /// </summary>
    public class Vfd
    {
        public Vfd()
        {
        }
    }
}
