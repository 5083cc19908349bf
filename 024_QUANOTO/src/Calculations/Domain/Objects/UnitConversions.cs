/*
 * Converts engineering quantities from one unit to another and supplies display symbols for units.
 * Each kind of quantity is converted in two steps through one base unit: °F, Btu/hr, inches,
 * ft³/min, in w.g., ft², ft/min, lb, in³, lbm/ft³ or fraction, or a compound unit for the thermal
 * and fluid properties. The factors come from the table at the top of the class. The public
 * ConvertUnits overloads turn text into a double and into Units values, and the core overload asks
 * GetUnitType for each unit's kind. It rejects mismatched kinds, then hands off to the private
 * converter for that kind. Units_ToString and GetListOfUnitStrings map units to symbols for
 * display.
 */
using QUANOTO.Ecat.Performance.Utilities;
using System;
using System.Collections.Generic;

namespace QUANOTO.Calculations.Domain.Objects
{
    public partial class UnitConversions
    {
        public const double Gc = 32.2;
        /// <summary>
        /// Offset between Celsius and kelvin: 0 °C becomes 273.15 K. ConvertTemperature subtracts
        /// it on the way in and adds it on the way out.
        /// </summary>
        public const double CtoK = 273.15;
        /// <summary>
        /// Offset between Fahrenheit and Rankine: 32 °F becomes 32 + 459.67 = 491.67 °R.
        /// </summary>
        public const double FtoR = 459.67;
        /// <summary>
        /// RtoK is 1 / 1.8, about 0.5556. A const may use KtoR even though KtoR is declared on the
        /// next line, because the compiler evaluates const expressions regardless of their textual
        /// order.
        /// </summary>
        public const double RtoK = 1 / KtoR;
        /// <summary>
        /// Ratio of degree sizes: one kelvin step equals 1.8 Rankine or Fahrenheit steps. It is
        /// used for temperature and also for the per-degree units of conductivity, specific heat
        /// and thermal resistance.
        /// </summary>
        public const double KtoR = 1.8;
        //area
        public static double IN2toM2 = Math.Pow(INtoM, 2);
        /// <summary>
        /// These area and volume factors are static fields, not consts, because Math.Pow cannot
        /// appear in a const. They run once, in textual order, when the class is first used. Each
        /// one may read consts freely, but it may only read static fields declared above it; one
        /// declared below would still read 0. Area factors are squares of the length factors, for
        /// example IN2toM2 = 0.0254² = 0.00064516.
        /// </summary>
        public static double M2toIN2 = Math.Pow(MtoIN, 2);
        public static double FT2toM2 = Math.Pow(FTtoM, 2);
        public static double M2toFT2 = Math.Pow(MtoFT, 2);
        public static double FT2toIN2 = Math.Pow(FTtoIN, 2);
        public static double IN2toFT2 = Math.Pow(INtoFT, 2);
        //volume
        public static double IN3toM3 = Math.Pow(INtoM, 3);
        /// <summary>
        /// Cubes of the length factors. IN3toFT3 = (1/12)³ = 1/1728.
        /// </summary>
        public static double IN3toFT3 = Math.Pow(INtoFT, 3);
        /// <summary>
        /// Goes from in³ to m³ to litres: 0.0254³ × 1000 ≈ 0.016387 L per in³.
        /// </summary>
        public static double IN3toLITER = IN3toM3 * M3toLITER;
        //
        public static double M3toIN3 = Math.Pow(MtoIN, 3);
        public static double M3toFT3 = Math.Pow(MtoFT, 3);
        /// <summary>
        /// Gallons per m³ via cubic inches: 61023.7 in³ × (1/231) ≈ 264.17. It depends on M3toIN3,
        /// which is declared just above it.
        /// </summary>
        public static double M3toGALLON = M3toIN3 * IN3toGALLON;
        /// <summary>
        /// Millimetre cube factors are 1000³ = 1e9 and its inverse, 1e-9. ConvertVolume uses them
        /// for the mm³ unit.
        /// </summary>
        public static double M3toMM3 = Math.Pow(MtoMM, 3);
        public static double MM3toM3 = Math.Pow(MMtoM, 3);
        //
        public static double FT3toM3 = Math.Pow(FTtoM, 3);
        public static double FT3toIN3 = Math.Pow(FTtoIN, 3);
        /// <summary>
        /// Gallons per ft³ is gallons per m³ times m³ per ft³: 264.17 × 0.0283168 ≈ 7.4805.
        /// ConvertFlowRate uses it when the output is gal/min.
        /// </summary>
        public static double FT3toGALLON = M3toGALLON * FT3toM3;
        public static double FT3toLITER = FT3toM3 * M3toLITER;
        //
        public static double GALLONtoM3 = IN3toM3 * GALLONtoIN3;
        public static double GALLONtoFT3 = GALLONtoM3 * M3toFT3;
        public static double GALLONtoLITER = GALLONtoM3 * M3toLITER;
        //
        public static double LITERtoIN3 = 1 / IN3toLITER;
        public static double LITERtoGALLON = 1 / GALLONtoLITER;
        public static double LITERtoft3 = 1 / FT3toLITER;
        //air flow
        public static double CFMtoLS = FT3toM3 * M3toLITER / MINUTEtoSECOND;
        /// <summary>
        /// Inverse of the line above: 35.3147 ft³ × 0.001 × 60 ≈ 2.1189 cfm per L/s.
        /// </summary>
        public static double LStoCFM = M3toFT3 * LITERtoM3 / SECONDtoMINUTE;
        /// <summary>
        /// Density factor: 0.45359237 kg / 0.0283168 m³ ≈ 16.018 kg/m³ per lbm/ft³. ConvertDensity
        /// uses it when the output is kg/m³.
        /// </summary>
        public static double LBMFT3toKGM3 = LBMtoKG / FT3toM3;
        public static double KGM3toLBMFT3 = 1 / LBMFT3toKGM3;

        //constants
        public const double HOURtoSECOND = 3600;
        /// <summary>
        /// From here on every factor is a const, so it is folded at compile time and the order of
        /// these lines does not matter.
        /// </summary>
        public const double SECONDtoHOUR = 1 / HOURtoSECOND;
        public const double HOURtoMINUTE = 60;
        public const double MINUTEtoHOUR = 1 / HOURtoMINUTE;
        public const double MINUTEtoSECOND = 60;
        public const double SECONDtoMINUTE = 1 / MINUTEtoSECOND;
        /// <summary>
        /// Kilograms per pound mass. KGtoLBM below is its reciprocal, about 2.20462.
        /// </summary>
        public const double LBMtoKG = 0.45359237;
        public const double KGtoLBM = 1 / LBMtoKG;
        public const double LBMtoGRAINS = 7000;
        public const double GRAINStoLBM = 1 / LBMtoGRAINS;
        /// <summary>
        /// Grains per kilogram is 2.20462 × 7000 ≈ 15432.4.
        /// </summary>
        public const double KGtoGRAINS = KGtoLBM * LBMtoGRAINS;
        public const double GRAINStoKG = 1 / KGtoGRAINS;
        /// <summary>
        /// Metres per inch. MtoIN is about 39.3701, and MMtoIN is 0.001 of that, about 0.03937.
        /// </summary>
        public const double INtoM = 0.0254;
        public const double MtoIN = 1 / INtoM;//in
        public const double MMtoIN = 0.001 * MtoIN;//in
        public const double INtoMM = 1 / MMtoIN;// mm
        /// <summary>
        /// Metres per foot: 0.0254 × 12 = 0.3048. MtoFT is about 3.28084.
        /// </summary>
        public const double FTtoM = INtoM * 12;// M/FT
        public const double MtoFT = 1 / FTtoM;//ft
        public const double FTtoIN = 12;//in/FT
        public const double INtoFT = 1 / FTtoIN;
        public const double MtoMM = 1 / MMtoM;// mm
        public const double MMtoM = 0.001;
        /// <summary>
        /// The literal equals 1/231, the inverse of GALLONtoIN3 below.
        /// </summary>
        public const double IN3toGALLON = 0.004329004329004329;
        public const double M3toLITER = 1000;// 1L = 0.001 m3
        public const double GALLONtoIN3 = 231;
        public const double LITERtoM3 = 0.001;
        public const double INH20toMPA = 0.000249082;
        /// <summary>
        /// Divides the MPa factor by 0.001 to get 0.249082 kPa per inch of water. Dividing that by
        /// 6.894757 kPa per psi gives INH20toPSI ≈ 0.036126, so PSItoINH20 ≈ 27.68.
        /// </summary>
        public const double INH20tokPA = INH20toMPA / kPAtoMPA;
        public const double INH20toPSI = INH20tokPA / PSItokPA;// 27.69 in H2O = 1 psi ASHRAE HOF 22.8
        /// <summary>
        /// Twelve inches of water column make one foot of head, so ConvertPressure divides by 12
        /// for the "ft of head" unit.
        /// </summary>
        public const double INH20toFT = 1 / FTtoIN;//ft
        public const double INH20toINHG = 1 / INHGtoINH20;
        public const double INH20toPA = INH20tokPA * kPAtoPA;
        public const double PSItoMPA = PSItokPA * kPAtoMPA;
        /// <summary>
        /// kPa per psi. PSItoMPA and PSItoPA scale it by 0.001 and by 1000.
        /// </summary>
        public const double PSItokPA = 6.894757293168362;//kPa
        public const double PSItoINH20 = 1 / INH20toPSI;
        public const double PSItoFT = INH20toFT * PSItoINH20;
        public const double PSItoINHG = PSItoINH20 * INH20toINHG;
        public const double PSItoPA = PSItokPA * kPAtoPA;
        /// <summary>
        /// Inches of water per kPa, written out as a literal. It agrees with 1 / INH20tokPA = 1 /
        /// 0.249082 to the digits shown, so the kPa input and output of ConvertPressure are
        /// inverses of each other.
        /// </summary>
        public const double kPAtoINH20 = 4.01474213311279;
        public const double kPAtoPSI = 1 / PSItokPA;//psi
        public const double kPAtoMPA = 0.001;
        public const double kPAtoFT = kPAtoINH20 * INH20toFT;//ft
        public const double kPAtoINHG = kPAtoINH20 * INH20toINHG;
        public const double kPAtoPA = 1000;//Pa
        public const double MPAtoINH20 = 1 / INH20toMPA;
        /// <summary>
        /// psi per MPa: 0.145038 / 0.001 ≈ 145.04.
        /// </summary>
        public const double MPAtoPSI = kPAtoPSI / kPAtoMPA;
        public const double MPAtokPA = 1 / kPAtoMPA;//kPa
        public const double MPAtoFT = MPAtoINH20 * INH20toFT;
        public const double MPAtoINHG = kPAtoINHG / MPAtokPA;
        public const double MPAtoPA = 1 / PAtoMPA;// Pa
        public const double FTtoPSI = FTtoINH20 * INH20toPSI;
        public const double FTtoINH20 = 1 / INH20toFT;
        public const double FTtoMPA = 1 / MPAtoFT;
        public const double FTtokPA = MPAtokPA * FTtoMPA;
        public const double FTtoINHG = FTtoPSI * PSItoINHG;
        public const double FTtoPA = kPAtoPA * FTtokPA;
        /// <summary>
        /// Inches of water per inch of mercury: 3.3864 kPa × 4.01474 ≈ 13.595. This is the input
        /// factor ConvertPressure uses for inHg.
        /// </summary>
        public const double INHGtoINH20 = INHGtokPA * kPAtoINH20;
        public const double INHGtoPSI = INHGtoINH20 * INH20toPSI;
        public const double INHGtokPA = 3.3864;
        public const double INHGtoMPA = 3386.4;
        public const double INHGtoFT = INHGtoPSI * PSItoFT;
        public const double INHGtoPA = 3386.4;
        /// <summary>
        /// Pascal factors written out as literals. PAtoINH20 is kPAtoINH20 / 1000 and PAtoPSI is
        /// kPAtoPSI / 1000.
        /// </summary>
        public const double PAtoINH20 = 0.004014742133112790;
        public const double PAtoPSI = 0.0001450377377302092;
        public const double PAtoMPA = 1e-6;
        public const double PAtoFT = PAtoPSI * PSItoFT;
        public const double PAtoINHG = PAtoPSI * PSItoINHG;
        public const double PAtoKPA = 1 / kPAtoPA;
        /// <summary>
        /// Newtons per kilogram-force and per pound-force. The reciprocals below are used by the
        /// surface tension conversion.
        /// </summary>
        public const double KGFtoN = 9.80665;//N = kg * m/s^2
        public const double LBFtoN = 4.4482216152605;//N = kg * m/s^2
        public const double NtoKGF = 1 / KGFtoN; //(1/9.80665) kgf = N = kg * m/s^2
        public const double NtoLBF = 1 / LBFtoN; // (1/4.4482216152605) lbf = N = kg * m/s^2
        public const double CALtoJ = 4.184;
        /// <summary>
        /// Kilojoules per Btu. BTUtoJ ≈ 1054.35 is what the enthalpy and specific heat converters
        /// use.
        /// </summary>
        public const double BTUtoKJ = 1.0543502644888891;
        public const double BTUtoJ = BTUtoKJ * 1000;
        public const double JtoBTU = 1 / BTUtoJ;
        public const double KJtoBTU = 1 / BTUtoKJ;
        public const double JtoCAL = 1 / CALtoJ;
        /// <summary>
        /// 1 / 0.7375621 ≈ 1.3558 J per ft·lbf. This is the same number as watts per ft·lbf/s.
        /// </summary>
        public const double FTLBFtoJ = 1 / WtoFTLBSEC;
        /// <summary>
        /// Newtons per lbf divided by metres per foot: 4.44822 / 0.3048 ≈ 14.594.
        /// </summary>
        public const double LBFTtoNM = LBFtoN / FTtoM;
        //power
        public const double HPtoW = 745.69987158227;
        /// <summary>
        /// ConvertPower goes through Btu/hr, so each unit needs a factor "XtoBTUHR" for input and
        /// "BTUHRtoX" for output. One horsepower is about 2544.43 Btu/hr.
        /// </summary>
        public const double HPtoBTUHR = 2544.4333186802455;
        public const double HPtoMBH = HPtoBTUHR * BTUHRtoMBH;
        public const double HPtoKW = HPtoW * WtoKW;
        public const double HPtoFTLBSEC = 1d / 550;
        public const double HPtoFTLBMIN = HPtoFTLBSEC * FTLBSECtoFTLBMIN;
        /// <summary>
        /// Tons per horsepower: 2544.43 / 12000 ≈ 0.212.
        /// </summary>
        public const double HPtoTONS = HPtoBTUHR * BTUHRtoTONS;
        /// <summary>
        /// Watts per Btu/hr: 1 / 3.41214 ≈ 0.29307.
        /// </summary>
        public const double BTUHRtoW = 1 / WtoBTUHR;
        public const double BTUHRtoHP = 1 / HPtoBTUHR;
        public const double BTUHRtoMBH = 1 / MBHtoBTUHR;
        public const double BTUHRtoKW = 1 / KWtoBTUHR;
        /// <summary>
        /// Btu/hr to ft·lbf/s goes through watts: 0.29307 × 0.73756 ≈ 0.21616. The per-minute
        /// factor is 0.29307 × 44.254 ≈ 12.97.
        /// </summary>
        public const double BTUHRtoFTLBSEC = BTUHRtoW * WtoFTLBSEC;
        public const double BTUHRtoFTLBMIN = BTUHRtoW * WtoFTLBMIN;
        /// <summary>
        /// Tons per Btu/hr is 1 / 12000.
        /// </summary>
        public const double BTUHRtoTONS = 1 / TONStoBTUHR;
        public const double WtoHP = 1 / HPtoW;
        /// <summary>
        /// Btu/hr per watt. Many of the power factors are derived from this value and WtoFTLBSEC.
        /// </summary>
        public const double WtoBTUHR = 3.412141285851795;
        public const double WtoMBH = WtoBTUHR * BTUHRtoMBH;
        public const double WtoKW = 0.001;
        public const double WtoFTLBSEC = 0.7375621492772655;
        /// <summary>
        /// ft·lbf/min per watt: 0.73756 × 60 ≈ 44.254.
        /// </summary>
        public const double WtoFTLBMIN = WtoFTLBSEC * FTLBSECtoFTLBMIN;
        /// <summary>
        /// Tons per watt: 3.41214 / 12000 ≈ 0.000284.
        /// </summary>
        public const double WtoTONS = BTUHRtoTONS * WtoBTUHR;
        public const double MBHtoBTUHR = 1000;
        public const double MBHtoW = BTUHRtoW * MBHtoBTUHR;
        public const double MBHtoHP = BTUHRtoHP * MBHtoBTUHR;
        /// <summary>
        /// kW per MBH: 0.001 × 293.07 ≈ 0.293.
        /// </summary>
        public const double MBHtoKW = WtoKW * MBHtoW;
        public const double MBHtoFTLBSEC = BTUHRtoFTLBSEC / MBHtoBTUHR;
        public const double MBHtoFTLBMIN = MBHtoFTLBSEC * FTLBSECtoFTLBMIN;
        /// <summary>
        /// Tons per MBH: 1000 / 12000 ≈ 0.0833.
        /// </summary>
        public const double MBHtoTONS = BTUHRtoTONS * MBHtoBTUHR;
        /// <summary>
        /// MBH per kW: 0.0034121 / 0.001 ≈ 3.412.
        /// </summary>
        public const double KWtoMBH = WtoMBH / WtoKW;
        public const double KWtoW = 1000;
        /// <summary>
        /// Btu/hr per kW: 3.41214 × 1000 ≈ 3412.14. For example, ConvertPower turns 1 kW into
        /// 3412.14 Btu/hr, and then into 0.2843 tons.
        /// </summary>
        public const double KWtoBTUHR = WtoBTUHR * KWtoW;
        public const double KWtoHP = WtoHP * KWtoW;
        public const double KWtoFTLBSEC = KWtoW * WtoFTLBSEC;
        public const double KWtoFTLBMIN = KWtoW * WtoFTLBMIN;
        public const double KWtoTONS = WtoTONS * KWtoW;
        public const double FTLBSECtoW = 1 / WtoFTLBSEC;
        /// <summary>
        /// Btu/hr per ft·lbf/s: 3.41214 × 1.35582 ≈ 4.6262. This is the input factor ConvertPower
        /// uses.
        /// </summary>
        public const double FTLBSECtoBTUHR = WtoBTUHR * FTLBSECtoW;
        public const double FTLBSECtoMBH = FTLBSECtoBTUHR * MBHtoBTUHR;
        public const double FTLBSECtoKW = FTLBSECtoW * WtoKW;
        public const double FTLBSECtoHP = 550;
        public const double FTLBSECtoFTLBMIN = 60;
        public const double FTLBSECtoTONS = 1 / TONStoFTLBSEC;
        public const double FTLBMINtoW = 1 / WtoFTLBMIN;
        /// <summary>
        /// Btu/hr per ft·lbf/min: 3.41214 / 44.254 ≈ 0.0771. This is the input factor ConvertPower
        /// uses.
        /// </summary>
        public const double FTLBMINtoBTUHR = WtoBTUHR * FTLBMINtoW;
        public const double FTLBMINtoMBH = FTLBMINtoBTUHR * MBHtoBTUHR;
        public const double FTLBMINtoKW = FTLBMINtoW * WtoKW;
        public const double FTLBMINtoHP = 33000;
        public const double FTLBMINtoFTLBSEC = 60;
        public const double FTLBMINtoTONS = 1 / TONStoFTLBMIN;
        /// <summary>
        /// Watts per ton: 0.29307 × 12000 ≈ 3516.85. TONStoFTLBSEC is then about 2593.8.
        /// </summary>
        public const double TONStoW = BTUHRtoW * TONStoBTUHR;
        public const double TONStoHP = BTUHRtoHP * TONStoBTUHR;
        public const double TONStoMBH = BTUHRtoMBH * TONStoBTUHR;
        public const double TONStoKW = WtoKW * TONStoW;
        public const double TONStoFTLBSEC = WtoFTLBSEC * TONStoW;
        public const double TONStoFTLBMIN = TONStoFTLBSEC * FTLBSECtoFTLBMIN;
        /// <summary>
        /// A ton is 12000 Btu/hr. The reciprocal BTUHRtoTONS and the other ton factors derive from
        /// this value.
        /// </summary>
        public const double TONStoBTUHR = 12000;
        //percent
        public const double PercentagetoFraction = 1d / 100;
        public const double FractiontoPercentage = 100;

        public static double ConvertUnits(string Value1, string InputUnits, string OutputUnits)
        {
            return ConvertUnits(Convert.ToDouble(Value1), Units_FromString(InputUnits), Units_FromString(OutputUnits));
        }
        public static double ConvertUnits(string Value1, EngineeringConstants.Units InputUnits, string OutputUnits)
        {
            return ConvertUnits(Convert.ToDouble(Value1), InputUnits, Units_FromString(OutputUnits));
        }
        public static double ConvertUnits(string Value1, string InputUnits, EngineeringConstants.Units OutputUnits)
        {
            return ConvertUnits(Convert.ToDouble(Value1), Units_FromString(InputUnits), OutputUnits);
        }
        /// <summary>
        /// The text-value overloads have no NaN check. A parsed NaN goes on to the core overload,
        /// where the arithmetic carries it through.
        /// </summary>
        public static double ConvertUnits(string Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            return ConvertUnits(Convert.ToDouble(Value1), InputUnits, OutputUnits);
        }
        public static double ConvertUnits(double Value1, string InputUnits, string OutputUnits)
        {
            // A NaN input returns double.MinValue here, the same value the core overload returns
            // for mismatched unit kinds. A caller cannot tell the two cases apart.
            if (double.IsNaN(Value1)) return double.MinValue;
            return ConvertUnits(Convert.ToDouble(Value1), Units_FromString(InputUnits), Units_FromString(OutputUnits));
        }
        public static double ConvertUnits(double Value1, EngineeringConstants.Units InputUnits, string OutputUnits)
        {
            if (double.IsNaN(Value1)) return double.MinValue;
            return ConvertUnits(Convert.ToDouble(Value1), InputUnits, Units_FromString(OutputUnits));
        }
        public static double ConvertUnits(double Value1, string InputUnits, EngineeringConstants.Units OutputUnits)
        {
            if (double.IsNaN(Value1)) return double.MinValue;
            return ConvertUnits(Convert.ToDouble(Value1), Units_FromString(InputUnits), OutputUnits);
        }
        /// <summary>
        /// Core overload that the others feed into. It classifies both units, checks that they
        /// match, short-circuits when they are identical, and otherwise dispatches on the shared
        /// kind.
        /// </summary>
        public static double ConvertUnits(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // GetUnitType works purely from the enum's numeric value, so the kind depends on where
            // the unit sits in the Units numbering.
            EngineeringConstants.UnitTypes unitType1 = GetUnitType(InputUnits);
            EngineeringConstants.UnitTypes unitType2 = GetUnitType(OutputUnits);
            // Converting between different kinds, such as psi to °F, returns the sentinel
            // double.MinValue rather than throwing.
            if (unitType1 != unitType2) return double.MinValue;
            // Identical units return the input unchanged before any converter runs. NaN and units
            // missing from a converter's switches therefore pass through here untouched.
            if (InputUnits == OutputUnits) return Value1;
            // Each converter has the same shape: the first switch scales the input into the base
            // unit, and the second scales it out. A unit missing from the first switch leaves the
            // base value at 0, and a unit missing from the second returns NaN.
            switch (unitType1)
            {
                case EngineeringConstants.UnitTypes.Temperature:
                    return ConvertTemperature(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Power:
                    return ConvertPower(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Length:
                    return ConvertLength(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.FlowRate:
                    return ConvertFlowRate(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Pressure:
                    return ConvertPressure(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Area:
                    return ConvertArea(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Velocity:
                    return ConvertVelocity(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Weight:
                    return ConvertWeight(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Volume:
                    return ConvertVolume(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Density:
                    return ConvertDensity(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Percent:
                    return ConvertPercent(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Viscosity:
                    return ConvertViscosity(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Conductivity:
                    return ConvertConductivity(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.Enthalpy:
                    return ConvertEnthalpy(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.SurfaceTension:
                    return ConvertSurfaceTension(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.SpecificHeat:
                    return ConvertSpecificHeat(Value1, InputUnits, OutputUnits);
                case EngineeringConstants.UnitTypes.ThermalResistance:
                    return ConvertThermalResistance(Value1, InputUnits, OutputUnits);
                // A kind with no converter, including any kind GetUnitType computes that has no
                // case here, throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException("Conversion calc not found");
            }
        }

        private static double ConvertTemperature(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is °F. Inputs convert to Fahrenheit and outputs convert back from it.
            // The offset must be applied before or after the 1.8 scaling, never mixed.
            double TF = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.temp_F:
                    TF = Value1;
                    break;
                case EngineeringConstants.Units.temp_R:
                    TF = Value1 - FtoR;
                    break;
                case EngineeringConstants.Units.temp_C:
                    // Celsius to Fahrenheit: 100 °C × 1.8 + 32 = 212 °F.
                    TF = ((Value1) * KtoR) + 32;
                    break;
                case EngineeringConstants.Units.temp_K:
                    // Kelvin removes the 273.15 offset before scaling: 373.15 K gives (100 × 1.8)
                    // + 32 = 212 °F.
                    TF = ((Value1 - CtoK) * KtoR) + 32;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.temp_F:
                    return TF;
                case EngineeringConstants.Units.temp_R:
                    return TF + FtoR;
                case EngineeringConstants.Units.temp_C:
                    // Fahrenheit to Celsius: (212 − 32) × 0.5556 = 100 °C. Kelvin adds 273.15 to
                    // that result, giving 373.15.
                    return (TF - 32) * RtoK;
                case EngineeringConstants.Units.temp_K:
                    return ((TF - 32) * RtoK) + CtoK;
            }
            // Reached only when OutputUnits is not one of the four temperature units.
            return double.NaN;
        }


        private static double ConvertPower(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is Btu/hr. For example, 2 hp becomes 2 × 2544.43 = 5088.87 Btu/hr,
            // which then becomes 5088.87 × 0.29307 ≈ 1491.4 W.
            double BTUHR = 0;
            switch (InputUnits)
            {

                case EngineeringConstants.Units.power_BtuHR:
                    BTUHR = Value1;
                    break;
                case EngineeringConstants.Units.power_Watt:
                    BTUHR = Value1 * WtoBTUHR;
                    break;
                case EngineeringConstants.Units.power_HP:
                    BTUHR = Value1 * HPtoBTUHR;
                    break;
                case EngineeringConstants.Units.power_MBH:
                    BTUHR = Value1 * MBHtoBTUHR;
                    break;
                case EngineeringConstants.Units.power_kW:
                    BTUHR = Value1 * KWtoBTUHR;
                    break;
                case EngineeringConstants.Units.power_ftlbMIN:
                    BTUHR = Value1 * FTLBMINtoBTUHR;
                    break;
                case EngineeringConstants.Units.power_ftlbSEC:
                    BTUHR = Value1 * FTLBSECtoBTUHR;
                    break;
                case EngineeringConstants.Units.power_tons:
                    BTUHR = Value1 * TONStoBTUHR;
                    break;
            }
            switch (OutputUnits)
            {

                case EngineeringConstants.Units.power_BtuHR:
                    return BTUHR;
                case EngineeringConstants.Units.power_Watt:
                    return BTUHR * BTUHRtoW;
                case EngineeringConstants.Units.power_HP:
                    return BTUHR * BTUHRtoHP;
                case EngineeringConstants.Units.power_MBH:
                    return BTUHR * BTUHRtoMBH;
                case EngineeringConstants.Units.power_kW:
                    return BTUHR * BTUHRtoKW;
                case EngineeringConstants.Units.power_ftlbMIN:
                    return BTUHR * BTUHRtoFTLBMIN;
                case EngineeringConstants.Units.power_ftlbSEC:
                    return BTUHR * BTUHRtoFTLBSEC;
                case EngineeringConstants.Units.power_tons:
                    return BTUHR * BTUHRtoTONS;
            }
            return double.NaN;
        }

        private static double ConvertLength(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is the inch. For example, 1 ft becomes 12 in, which then becomes 12 ×
            // 0.0254 = 0.3048 m.
            double INCH = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.length_in:
                    INCH = Value1;
                    break;
                case EngineeringConstants.Units.length_ft:
                    INCH = Value1 * FTtoIN;
                    break;
                case EngineeringConstants.Units.length_meter:
                    INCH = Value1 * MtoIN;
                    break;
                case EngineeringConstants.Units.length_mm:
                    // Millimetres go through metres: 25.4 mm × 39.3701 / 1000 = 1 in.
                    INCH = (Value1 * MtoIN) / 1000;
                    break;
            }

            switch (OutputUnits)
            {
                case EngineeringConstants.Units.length_in:
                    return INCH;
                case EngineeringConstants.Units.length_ft:
                    return INCH * INtoFT;
                case EngineeringConstants.Units.length_meter:
                    return INCH * INtoM;
                case EngineeringConstants.Units.length_mm:
                    // Inches to millimetres: 0.0254 × 1000 = 25.4 mm per inch.
                    return (INCH) * (INtoM * 1000);
            }
            return double.NaN;
        }

        private static double ConvertFlowRate(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is ft³/min. The flow_ft3MIN and flow_CFM units both pass through
            // unchanged, so converting between those two returns the same number.
            double DefaultUnits = 0;

            switch (InputUnits)
            {
                case EngineeringConstants.Units.flow_ft3MIN:
                    DefaultUnits = Value1;
                    break;
                case EngineeringConstants.Units.flow_galMIN:
                    DefaultUnits = Value1 * GALLONtoFT3;
                    break;
                case EngineeringConstants.Units.flow_literSEC:
                    // Litres per second to cubic feet per minute: the volume is scaled by 0.035315
                    // and seconds become minutes by × 60. So 1 L/s ≈ 2.1189 ft³/min.
                    DefaultUnits = Value1 * LITERtoft3 * MINUTEtoSECOND;
                    break;
                case EngineeringConstants.Units.flow_m3HOUR:
                    // m³/h to ft³/min: 35.3147 / 60 ≈ 0.5886 ft³/min per m³/h.
                    DefaultUnits = Value1 * M3toFT3 * MINUTEtoHOUR;
                    break;
                case EngineeringConstants.Units.flow_CFM:
                    DefaultUnits = Value1;
                    break;
                default:
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.flow_ft3MIN:
                    return DefaultUnits;
                case EngineeringConstants.Units.flow_galMIN:
                    return DefaultUnits * FT3toGALLON;
                case EngineeringConstants.Units.flow_literSEC:
                    // The inverse of the L/s input: multiply by 28.3168 L per ft³, then divide by
                    // 60.
                    return DefaultUnits * FT3toLITER * SECONDtoMINUTE;
                case EngineeringConstants.Units.flow_m3HOUR:
                    // ft³/min to m³/h: × 0.0283168 × 60 ≈ 1.699 m³/h per ft³/min.
                    return DefaultUnits * FT3toM3 * HOURtoMINUTE;
                case EngineeringConstants.Units.flow_CFM:
                    return DefaultUnits;
            }
            return double.NaN;
        }

        private static double ConvertPressure(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is inches of water gauge. For example, 1 psi becomes about 27.68 in
            // w.g., which then becomes 27.68 × 0.249082 ≈ 6.8948 kPa.
            double INH2O = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.pres_inwg:
                    INH2O = Value1;
                    break;
                case EngineeringConstants.Units.pres_psi:
                    INH2O = Value1 * PSItoINH20;
                    break;
                case EngineeringConstants.Units.pres_ft:
                    INH2O = Value1 * FTtoINH20;
                    break;
                case EngineeringConstants.Units.pres_kPa:
                    INH2O = Value1 * kPAtoINH20;
                    break;
                case EngineeringConstants.Units.pres_inHg:
                    INH2O = Value1 * INHGtoINH20;
                    break;
                case EngineeringConstants.Units.pres_MPa:
                    INH2O = Value1 * MPAtoINH20;
                    break;
                case EngineeringConstants.Units.pres_Pa:
                    INH2O = Value1 * PAtoINH20;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.pres_inwg:
                    return INH2O;
                case EngineeringConstants.Units.pres_psi:
                    return INH2O * INH20toPSI;
                case EngineeringConstants.Units.pres_ft:
                    return INH2O * INH20toFT;
                case EngineeringConstants.Units.pres_kPa:
                    return INH2O * INH20tokPA;
                case EngineeringConstants.Units.pres_inHg:
                    return INH2O * INH20toINHG;
                case EngineeringConstants.Units.pres_MPa:
                    return INH2O * INH20toMPA;
                case EngineeringConstants.Units.pres_Pa:
                    return INH2O * INH20toPA;
            }
            return double.NaN;
        }

        private static double ConvertArea(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is ft². For example, 1 m² × 10.7639 = 10.7639 ft², which then becomes
            // 10.7639 × 144 = 1550 in².
            double FT2 = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.area_ft2:
                    FT2 = Value1;
                    break;
                case EngineeringConstants.Units.area_in2:
                    FT2 = Value1 * IN2toFT2;
                    break;
                case EngineeringConstants.Units.area_m2:
                    FT2 = Value1 * M2toFT2;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.area_in2:
                    return FT2 * FT2toIN2;
                case EngineeringConstants.Units.area_ft2:
                    return FT2;
                case EngineeringConstants.Units.area_m2:
                    return FT2 * FT2toM2;
            }
            return double.NaN;
        }

        private static double ConvertVelocity(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is ft/min. For example, 1 m/s × 3.28084 × 60 ≈ 196.85 ft/min.
            double FT2fpm = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.vel_ftMIN:
                    FT2fpm = Value1;
                    break;
                case EngineeringConstants.Units.vel_ftSEC:
                    FT2fpm = Value1 * MINUTEtoSECOND;
                    break;
                case EngineeringConstants.Units.vel_mSEC:
                    FT2fpm = Value1 * MtoFT * MINUTEtoSECOND;
                    break;

            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.vel_ftMIN:
                    return FT2fpm;
                case EngineeringConstants.Units.vel_ftSEC:
                    return FT2fpm * SECONDtoMINUTE;
                case EngineeringConstants.Units.vel_mSEC:
                    // ft/min to m/s: × 0.3048 / 60. So 196.85 ft/min gives 1 m/s.
                    return FT2fpm * FTtoM * SECONDtoMINUTE;
            }
            return double.NaN;
        }

        private static double ConvertWeight(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is the pound. A kilogram becomes 2.20462 lb, and the pound is scaled
            // back by 0.45359237.
            double LB = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.weight_lb:
                    LB = Value1;
                    break;
                case EngineeringConstants.Units.weight_kg:
                    LB = Value1 * KGtoLBM;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.weight_lb:
                    return LB;
                case EngineeringConstants.Units.weight_kg:
                    return LB * LBMtoKG;
            }
            return double.NaN;
        }

        private static double ConvertVolume(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is in³. For example, 1 ft³ becomes 1728 in³, which then becomes 1728 ×
            // 0.0254³ ≈ 0.028317 m³.
            double IN3 = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.volume_in3:
                    IN3 = Value1;
                    break;
                case EngineeringConstants.Units.volume_ft3:
                    IN3 = Value1 * FT3toIN3;
                    break;
                case EngineeringConstants.Units.volume_meter3:
                    IN3 = Value1 * M3toIN3;
                    break;
                case EngineeringConstants.Units.volume_mm3:
                    // mm³ goes to m³ first (× 1e-9), then to in³. The output case reverses this
                    // path.
                    IN3 = Value1 * MM3toM3 * M3toIN3;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.volume_in3:
                    return IN3;
                case EngineeringConstants.Units.volume_ft3:
                    return IN3 * IN3toFT3;
                case EngineeringConstants.Units.volume_meter3:
                    return IN3 * IN3toM3;
                case EngineeringConstants.Units.volume_mm3:
                    return IN3 * IN3toM3 * M3toMM3;
            }
            return double.NaN;
        }

        private static double ConvertDensity(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is lbm/ft³. For example, 1000 kg/m³ × (1 / 16.018) ≈ 62.43 lbm/ft³.
            double LB = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.density_lbmFT3:
                    LB = Value1;
                    break;
                case EngineeringConstants.Units.density_kgM3:
                    LB = Value1 * KGM3toLBMFT3;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.density_lbmFT3:
                    return LB;
                case EngineeringConstants.Units.density_kgM3:
                    return LB * LBMFT3toKGM3;
            }
            return double.NaN;
        }

        private static double ConvertPercent(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is the fraction. For example, 25 % × 0.01 = 0.25, and 0.25 × 100
            // returns 25.
            double P = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.percent_fraction:
                    P = Value1;
                    break;
                case EngineeringConstants.Units.percent_percentage:
                    P = Value1 * PercentagetoFraction;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.percent_fraction:
                    return P;
                case EngineeringConstants.Units.percent_percentage:
                    return P * FractiontoPercentage;
            }
            return double.NaN;
        }

        private static double ConvertViscosity(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is lbm/(ft·hr).
            double LBfthr = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.viscosity_lbmFTHR:
                    LBfthr = Value1;
                    break;
                case EngineeringConstants.Units.viscosity_paS:
                    // Pa·s input: kg becomes lbm (× 2.20462), per metre becomes per foot (×
                    // 0.3048), and per second becomes per hour (× 3600). So 1 Pa·s ≈ 2419.1
                    // lbm/(ft·hr).
                    LBfthr = Value1 * KGtoLBM / MtoFT / SECONDtoHOUR;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.viscosity_lbmFTHR:
                    return LBfthr;
                case EngineeringConstants.Units.viscosity_paS:
                    return LBfthr = Value1 * LBMtoKG / FTtoM / HOURtoSECOND;
            }
            return double.NaN;
        }

        private static double ConvertConductivity(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is Btu/(hr·ft·°R).
            double BTUHRfR = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.conductivity_btuHRFTR:
                    BTUHRfR = Value1;
                    break;
                case EngineeringConstants.Units.conductivity_wMK:
                    // W/(m·K) input: × 3.41214 Btu/hr per W, ÷ 3.28084 ft per m, ÷ 1.8 °R per K.
                    // So 1 W/(m·K) ≈ 0.5778 in the base unit.
                    BTUHRfR = Value1 * WtoBTUHR / MtoFT / KtoR;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.conductivity_btuHRFTR:
                    return BTUHRfR;
                case EngineeringConstants.Units.conductivity_wMK:
                    // The reverse of the input path: × 0.29307 ÷ 0.3048 × 1.8. So 1 base unit ≈
                    // 1.7307 W/(m·K).
                    return BTUHRfR * BTUHRtoW / FTtoM / RtoK;
            }
            return double.NaN;
        }

        private static double ConvertEnthalpy(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is Btu/lb. For example, 1000 J/kg × (1 / 1054.35) / 2.20462 ≈ 0.430
            // Btu/lb.
            double LBMtoBTU = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.enthalpy_btuLB:
                    LBMtoBTU = Value1;
                    break;
                case EngineeringConstants.Units.enthalpy_jKG:
                    LBMtoBTU = Value1 * JtoBTU / KGtoLBM;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.enthalpy_btuLB:
                    return LBMtoBTU;
                case EngineeringConstants.Units.enthalpy_jKG:
                    // Btu/lb to J/kg: × 1054.35 / 0.45359237 ≈ 2324.4 J/kg per Btu/lb.
                    return LBMtoBTU * BTUtoJ / LBMtoKG;
            }
            return double.NaN;
        }

        private static double ConvertSurfaceTension(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is lbf/ft. For example, 1 N/m × 0.224809 × 0.3048 ≈ 0.06852 lbf/ft.
            // The output case multiplies by 4.44822 / 0.3048 ≈ 14.594.
            double lbf_FT = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.surfaceTension_lbfFT:
                    lbf_FT = Value1;
                    break;
                case EngineeringConstants.Units.surfaceTension_nM:
                    lbf_FT = Value1 * NtoLBF / MtoFT;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.surfaceTension_lbfFT:
                    return lbf_FT;
                case EngineeringConstants.Units.surfaceTension_nM:
                    return lbf_FT * LBFtoN / FTtoM;
            }
            return double.NaN;
        }

        private static double ConvertSpecificHeat(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is Btu/(lbm·°R).
            double LBMtoBTU_CELSIUS = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.specificHeat_btuLBMR:
                    LBMtoBTU_CELSIUS = Value1;
                    break;
                case EngineeringConstants.Units.specificHeat_jKGK:
                    // J/(kg·K) input: for example, 4186 / 1054.35 / 2.20462 / 1.8 ≈ 1.0005
                    // Btu/(lbm·°R).
                    LBMtoBTU_CELSIUS = Value1 * JtoBTU / KGtoLBM / KtoR;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.specificHeat_btuLBMR:
                    return LBMtoBTU_CELSIUS;
                case EngineeringConstants.Units.specificHeat_jKGK:
                    // Back to J/(kg·K): × 1054.35 / 0.45359 × 1.8 ≈ 4184 per Btu/(lbm·°R).
                    return LBMtoBTU_CELSIUS * BTUtoJ / LBMtoKG / RtoK;
            }
            return double.NaN;
        }

        private static double ConvertThermalResistance(double Value1, EngineeringConstants.Units InputUnits, EngineeringConstants.Units OutputUnits)
        {
            // The base unit is hr·ft²·°R/Btu.
            double HR_FT_R_BTU = 0;
            switch (InputUnits)
            {
                case EngineeringConstants.Units.thermalResistance_hrft2rBTU:
                    HR_FT_R_BTU = Value1;
                    break;
                case EngineeringConstants.Units.thermalResistance_m2kW:
                    // m²·K/W input: × 10.7639 ft² × 1.8 °R ÷ 3.41214 Btu/hr per W. So 1 m²·K/W ≈
                    // 5.678 in the base unit.
                    HR_FT_R_BTU = Value1 * M2toFT2 * KtoR / WtoBTUHR;
                    break;
            }
            switch (OutputUnits)
            {
                case EngineeringConstants.Units.thermalResistance_hrft2rBTU:
                    return HR_FT_R_BTU;
                case EngineeringConstants.Units.thermalResistance_m2kW:
                    // The reverse of the input path: × 0.092903 ÷ 1.8 ÷ 0.29307. So 1 base unit ≈
                    // 0.17611 m²·K/W.
                    return HR_FT_R_BTU * FT2toM2 * RtoK / BTUHRtoW;
            }
            return double.NaN;
        }



        /// <summary>
        /// Display label for each air density type. A value other than the three listed throws
        /// NotImplementedException.
        /// </summary>
        public static string Units_ToString(EngineeringConstants.AirDensityType Unit1)
        {
            switch (Unit1)
            {
                case EngineeringConstants.AirDensityType.ActualDensity:
                    return "Actual Density";
                case EngineeringConstants.AirDensityType.StandardAltitudeDensity:
                    return "Standard Altitude Density";
                case EngineeringConstants.AirDensityType.StandardDensity:
                    return "Standard Sea Level Density";
            }
            throw new NotImplementedException();
        }


        /// <summary>
        /// Symbol for each unit, for display. Only temperature, power, length, flow, pressure,
        /// area, velocity, volume, weight, density and percent units have a case here.
        /// </summary>
        public static string Units_ToString(EngineeringConstants.Units Unit1)
        {
            switch (Unit1)
            {
                case EngineeringConstants.Units.temp_F:
                    return "°F";
                case EngineeringConstants.Units.temp_C:
                    return "°C";
                case EngineeringConstants.Units.temp_K:
                    return "K";
                case EngineeringConstants.Units.temp_R:
                    return "°R";

                case EngineeringConstants.Units.power_BtuHR:
                    return "Btu/hr";
                case EngineeringConstants.Units.power_Watt:
                    return "W";
                case EngineeringConstants.Units.power_HP:
                    return "hp";
                case EngineeringConstants.Units.power_MBH:
                    return "MBH";
                case EngineeringConstants.Units.power_kW:
                    return "kW";
                case EngineeringConstants.Units.power_ftlbMIN:
                    return "(ft-lb)/min";
                case EngineeringConstants.Units.power_ftlbSEC:
                    return "(ft-lb)/sec";
                case EngineeringConstants.Units.power_tons:
                    return "tons";




                case EngineeringConstants.Units.length_ft:
                    return "ft";
                case EngineeringConstants.Units.length_in:
                    return "in";
                case EngineeringConstants.Units.length_meter:
                    return "m";
                case EngineeringConstants.Units.length_mm:
                    return "mm";



                case EngineeringConstants.Units.flow_ft3MIN:
                    return "ft³/min";
                case EngineeringConstants.Units.flow_galMIN:
                    return "gal/min";
                case EngineeringConstants.Units.flow_m3HOUR:
                    return "m³/hr";
                case EngineeringConstants.Units.flow_literSEC:
                    return "L/s";
                case EngineeringConstants.Units.flow_CFM:
                    return "cfm";

                case EngineeringConstants.Units.pres_inwg:
                    return "in w.g.";
                case EngineeringConstants.Units.pres_psi:
                    return "psi";
                case EngineeringConstants.Units.pres_ft:
                    return "ft of head";
                case EngineeringConstants.Units.pres_kPa:
                    return "kPa";
                case EngineeringConstants.Units.pres_inHg:
                    return "in Hg";
                case EngineeringConstants.Units.pres_MPa:
                    return "MPa";
                case EngineeringConstants.Units.pres_Pa:
                    return "Pa";
                case EngineeringConstants.Units.area_ft2:
                    return "ft²";
                case EngineeringConstants.Units.area_in2:
                    return "in²";
                case EngineeringConstants.Units.area_m2:
                    return "m²";

                case EngineeringConstants.Units.vel_ftSEC:
                    return "ft/s";
                case EngineeringConstants.Units.vel_ftMIN:
                    return "ft/min";
                case EngineeringConstants.Units.vel_mSEC:
                    return "m/s";

                case EngineeringConstants.Units.volume_ft3:
                    return "ft³";
                case EngineeringConstants.Units.volume_in3:
                    return "in³";
                case EngineeringConstants.Units.volume_meter3:
                    return "m³";
                case EngineeringConstants.Units.volume_mm3:
                    return "mm³";

                case EngineeringConstants.Units.weight_lb:
                    return "lb";
                case EngineeringConstants.Units.weight_kg:
                    return "kg";

                case EngineeringConstants.Units.density_lbmFT3:
                    return "lbm/ft³";
                case EngineeringConstants.Units.density_kgM3:
                    return "kg/m³";

                case EngineeringConstants.Units.percent_percentage:
                    return "%";
                case EngineeringConstants.Units.percent_fraction:
                    // A plain fraction has no unit, so it is shown as a dash.
                    return "-";
            }
            // Units with no symbol case, such as the viscosity, conductivity, enthalpy, surface
            // tension, specific heat and thermal resistance units, throw
            // ArgumentOutOfRangeException.
            throw new ArgumentOutOfRangeException("Unit symbol not found.");
        }

        /// <summary>
        /// Maps each unit returned by GetListOfUnits to its symbol, in the same order. If any unit
        /// in the list lacks a symbol, Units_ToString throws and the whole call fails with no
        /// partial list.
        /// </summary>
        public static List<string> GetListOfUnitStrings(EngineeringConstants.UnitTypes UnitType)
        {
            List<EngineeringConstants.Units> units = GetListOfUnits(UnitType);
            List<string> strings = new List<string>();
            foreach (EngineeringConstants.Units unit in units)
            {
                strings.Add(Units_ToString(unit));
            }
            return strings;

        }
        /// <summary>
        /// Finds a unit's kind by integer-dividing its numeric enum value by 50. This relies on
        /// each kind's units being numbered within their own block of 50.
        /// </summary>
        public static EngineeringConstants.UnitTypes GetUnitType(EngineeringConstants.Units Unit)
        {
            double value = Convert.ToDouble(Unit) / Convert.ToDouble(50);
            int i = Convert.ToInt32(Math.Floor(value));
            // The cast does not check that the result names a UnitTypes member. An out-of-range
            // number yields an unnamed value, which ConvertUnits then rejects in its default case.
            EngineeringConstants.UnitTypes unitType = (EngineeringConstants.UnitTypes)i;
            return unitType;
        }

    }
}
