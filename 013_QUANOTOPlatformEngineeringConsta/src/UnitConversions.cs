/*
 * Holds named factors between engineering units and converts a double between two units of the
 * same physical quantity. ConvertUnits is the only public method: it returns the value unchanged
 * when no conversion applies, then hands off by UnitType to one private converter. Each converter
 * works in two steps. The first switch turns the input into one base unit for that quantity, such
 * as inches for length, BTU per hour for power or inches of water for pressure, and the second
 * switch turns that base value into the output unit. Every factor is a compile-time const, many
 * built from others, and the methods read only their arguments and these consts.
 */
using System;

namespace QUANOTO.Platform.EngineeringConstants
{
    /// <summary>
    /// Names follow an XtoY pattern: a value in unit X multiplied by the factor gives the value in
    /// unit Y, so 2 in × INtoMM is 50.8 mm. The offsets CtoK and FtoR are added, not multiplied. C#
    /// copies const values into each calling assembly at compile time, so a changed factor reaches
    /// other assemblies only when they are rebuilt.
    /// </summary>
    public static class UnitConversions
    {
        #region Acceleration Constants
        /// <summary>
        /// Standard Acceleration of gravity (m/s^2), Used for calculations based on metric units
        /// </summary>
        public const double g_mSEC2 = 9.80665;
        /// <summary>
        /// Standard Acceleration of gravity (ft/s^2), Used for calculations based on imperial units
        /// </summary>
        public const double g_ftSEC2 = 32.174;
        #endregion
        #region Temperature Constants
        /// <summary>
        /// Added to a Celsius reading to get kelvin: 25 C + 273.15 = 298.15 K. ConvertTemperature
        /// subtracts it for kelvin input and adds it back for kelvin output.
        /// </summary>
        public const double CtoK = 273.15;
        /// <summary>
        /// Added to a Fahrenheit reading to get Rankine: 32 F + 459.67 = 491.67 R.
        /// ConvertTemperature subtracts it for Rankine input and adds it for Rankine output.
        /// </summary>
        public const double FtoR = 459.67;
        /// <summary>
        /// This is a ratio of degree sizes, not an offset: a span of 9 Rankine degrees equals 5
        /// kelvin. It scales temperature differences and the per-degree part of entropy, specific
        /// heat, conductivity and heat transfer coefficients.
        /// </summary>
        public const double RtoK = 5d / 9d;
        /// <summary>
        /// The inverse of RtoK, 1.8 Rankine degrees per kelvin. ConvertTemperature also applies it
        /// to Celsius, since Celsius and kelvin degrees are the same size.
        /// </summary>
        public const double KtoR = 1.8;
        #endregion
        #region Time Constants
        public const double HOURtoSECOND = 3600;
        /// <summary>
        /// Built from HOURtoSECOND, so changing one updates the other; 7200 s times this gives 2
        /// hours.
        /// </summary>
        public const double SECONDtoHOUR = 1 / HOURtoSECOND;
        public const double HOURtoMINUTE = 60;
        /// <summary>
        /// Equals 1/60. ConvertFlowRateMass divides by it, so a pound-per-minute input is
        /// multiplied by 60 to reach pounds per hour.
        /// </summary>
        public const double MINUTEtoHOUR = 1 / HOURtoMINUTE;
        public const double MINUTEtoSECOND = 60;
        /// <summary>
        /// ConvertVelocityLinear divides by this for per-second input, which turns 1 ft/s into 60
        /// ft/min.
        /// </summary>
        public const double SECONDtoMINUTE = 1 / MINUTEtoSECOND;
        #endregion
        #region Length Constants
        // Length in inches
        public const double INtoFT = 1d / 12d;
        /// <summary>
        /// 25.4 mm per inch is the legal definition of the inch. Most metric length, area and
        /// volume factors below are built from it.
        /// </summary>
        public const double INtoMM = 25.4;
        public const double INtoCM = 2.54;
        /// <summary>
        /// Dividing the millimetre factor by 1000 gives 0.0254 m per inch.
        /// </summary>
        public const double INtoM = INtoMM / 1000;
        public const double INtoKM = INtoM / 1000;
        /// <summary>
        /// Goes through feet: (1/12) / 5280 is 1/63360 mile per inch.
        /// </summary>
        public const double INtoMILE = INtoFT / 5280;

        // Length in feet
        public const double FTtoIN = 12d;
        /// <summary>
        /// 12 × 25.4 gives 304.8 mm per foot. It is written out rather than built from INtoMM, and
        /// FT3toMM3 cubes it.
        /// </summary>
        public const double FTtoMM = 12d * 25.4;
        public const double FTtoCM = 12d * 2.54;
        /// <summary>
        /// 0.3048 m per foot. FT2toM2, FT3toM3 and the velocity and water-column conversions all
        /// build on it.
        /// </summary>
        public const double FTtoM = INtoM * 12d;
        public const double FTtoKM = INtoKM * 12d;
        /// <summary>
        /// ConvertVelocityLinear multiplies feet per minute by this and by 60 to get miles per
        /// hour, so 5280 ft/min gives 60 mph.
        /// </summary>
        public const double FTtoMILE = 1d / 5280;

        // Length in miles
        public const double MILEtoIN = 5280d * 12d;
        public const double MILEtoFT = 5280d;

        // Length in millimeters
        public const double MMtoIN = 1 / INtoMM;
        public const double MMtoFT = MMtoIN * INtoFT;
        public const double MMtoCM = 1d / 10d;
        public const double MMtoM = 1d / 1000d;
        public const double MMtoKM = MMtoM / 1000d;

        // Length in centimeters
        public const double CMtoIN = 1 / INtoCM;
        public const double CMtoFT = CMtoIN * INtoFT;
        public const double CMtoMM = 10;
        /// <summary>
        /// Written as 1/100d so the division is done in double and not in integer arithmetic.
        /// </summary>
        public const double CMtoM = 1 / 100d;
        public const double CMtoKM = CMtoM / 1000d;

        // Length in meters
        public const double MtoIN = 1 / INtoM;
        /// <summary>
        /// Inches per metre over 12, about 3.2808 ft per metre. The per-length converters divide by
        /// it to rescale metric quantities.
        /// </summary>
        public const double MtoFT = MtoIN * INtoFT;
        public const double MtoMM = 1000d;
        public const double MtoCM = 100d;
        public const double MtoKM = 1d / 1000d;

        // Length in kilometers
        public const double KMtoIN = MtoIN * 1000d;
        public const double KMtoFT = MtoFT * 1000d;
        public const double KMtoMM = 1000d * 1000d;
        public const double KMtoCM = 1000d * 100d;
        public const double KMtoM = 1000d;
        #endregion
        #region Mass Constants
        // Weight/Mass in pounds mass
        public const double LBMtoGRAINS = 7000d;
        /// <summary>
        /// The exact kilograms in one pound mass. Each metric mass factor in this region is built
        /// from it.
        /// </summary>
        public const double LBMtoKG = 0.45359237;
        public const double LBMtoOZ = 16d;

        // Weight/Mass in grains
        public const double GRAINStoLBM = 1d / LBMtoGRAINS;
        /// <summary>
        /// 16 / 7000, about 0.002286 ounce per grain.
        /// </summary>
        public const double GRAINStoOZ = GRAINStoLBM * LBMtoOZ;
        public const double GRAINStoKG = GRAINStoLBM * LBMtoKG;

        // Weight/Mass in kg
        public const double KGtoGRAINS = 1d / (GRAINStoLBM * LBMtoKG);
        /// <summary>
        /// Taken as the reciprocal of the literal rather than of LBMtoKG, which gives about 2.20462
        /// pounds per kilogram.
        /// </summary>
        public const double KGtoLBM = 1d / 0.45359237;
        public const double KGtoOZ = KGtoLBM * LBMtoOZ;

        // Weight/Mass in ounces
        public const double OZtoLBM = 1d / LBMtoOZ;
        /// <summary>
        /// 7000 grains per pound divided by 16 ounces per pound gives 437.5.
        /// </summary>
        public const double OZtoGRAINS = 437.5;
        /// <summary>
        /// 0.45359237 / 16 is about 0.0283495 kg per ounce.
        /// </summary>
        public const double OZtoKG = OZtoLBM * LBMtoKG;
        #endregion
        #region Mass Flow Constants
        /// <summary>
        /// 0.45359237 / 3600 is about 1.26e-4, so 3600 lbm/h is 0.45359237 kg/s.
        /// </summary>
        public const double LBMHRtoKGSEC = LBMtoKG * SECONDtoHOUR;
        public const double KGSECtoLBMHR = 1 / LBMHRtoKGSEC;
        #endregion
        #region Area Constants
        // Area in inches squared
        public const double IN2toFT2 = 1d / (12d * 12d);
        /// <summary>
        /// 0.0254 squared is 0.00064516 square metre per square inch. PAtoPSI divides it by LBFtoN.
        /// </summary>
        public const double IN2toM2 = INtoM * INtoM;
        /// <summary>
        /// About 645.16 square millimetres per square inch.
        /// </summary>
        public const double IN2toMM2 = IN2toM2 * 1000000;

        // Area in feet squared
        public const double FT2toIN2 = 12d * 12d;
        /// <summary>
        /// 0.3048 squared is 0.09290304 square metre per square foot.
        /// </summary>
        public const double FT2toM2 = FTtoM * FTtoM;
        public const double FT2toMM2 = FT2toM2 * 1000000;

        // Area in meters squared
        public const double M2toIN2 = 1 / IN2toM2;
        /// <summary>
        /// About 10.7639 square feet per square metre. ConvertArea uses it, and so do the
        /// heat-flux, heat transfer coefficient and mass-flux converters to rescale their per-area
        /// part.
        /// </summary>
        public const double M2toFT2 = 1 / FT2toM2;
        public const double M2toMM2 = 1000000;

        // Area in millimeters squared
        public const double MM2toIN2 = 1 / IN2toMM2;
        public const double MM2toFT2 = 1 / FT2toMM2;
        public const double MM2toM2 = 0.000001;
        #endregion
        #region Volume Flow Constants
        // Volume in cubic inches
        public const double IN3toMM3 = 16387.064;
        /// <summary>
        /// 1e9 cubic millimetres make a cubic metre, giving about 1.6387e-5 m³ per cubic inch.
        /// </summary>
        public const double IN3toM3 = IN3toMM3 / 1000000000;
        public const double IN3toFT3 = 1 / 1728d;
        /// <summary>
        /// Refers to GALLONtoIN3, declared below. C# resolves const references in any order, but a
        /// loop of consts that depend on each other will not compile, so each new derived factor
        /// must trace back to literals.
        /// </summary>
        public const double IN3toGALLON = 1 / GALLONtoIN3;
        public const double IN3toLITER = IN3toMM3 / 1000000;

        // Volume in gallon
        public const double GALLONtoIN3 = 231d;
        public const double GALLONtoFT3 = 1 / FT3toGALLON;
        /// <summary>
        /// Matches 231 × 16387.064 mm³ = 3,785,411.784 mm³, written in cubic metres.
        /// </summary>
        public const double GALLONtoM3 = 0.0037854117840; // source: http://en.wikipedia.org/wiki/Gallon
        public const double GALLONtoLITER = GALLONtoM3 * 1000;
        /// <summary>
        /// Multiplying by ten nine times is a factor of 1e9, giving 3,785,411.784 cubic millimetres
        /// per gallon.
        /// </summary>
        public const double GALLONtoMM3 = GALLONtoM3 * 10 * 10 * 10 * 10 * 10 * 10 * 10 * 10 * 10;

        // Volume in cubic feet
        public const double FT3toIN3 = 1728d;
        /// <summary>
        /// 1728 / 231 is about 7.4805 gallons per cubic foot.
        /// </summary>
        public const double FT3toGALLON = FT3toIN3 / GALLONtoIN3;
        public const double FT3toM3 = FTtoM * FTtoM * FTtoM;
        /// <summary>
        /// 0.3048 cubed × 1000 is about 28.3168 litres per cubic foot.
        /// </summary>
        public const double FT3toLITER = FTtoM * FTtoM * FTtoM * 1000;
        /// <summary>
        /// 304.8 cubed is about 28,316,846.6 cubic millimetres per cubic foot.
        /// </summary>
        public const double FT3toMM3 = FTtoMM * FTtoMM * FTtoMM;

        // Volume in cubic millimeters
        public const double MM3toIN3 = 1 / IN3toMM3;
        public const double MM3toFT3 = 1 / FT3toMM3;
        public const double MM3toGALLON = 1 / GALLONtoMM3;
        public const double MM3toLITER = 1d / 1000000d;
        public const double MM3toM3 = 1d / 1000000000d;

        // Volume in liters
        public const double LITERtoM3 = 1d / 1000d;
        public const double LITERtoMM3 = 1000000d;
        /// <summary>
        /// 1e6 mm³ × MM3toIN3 is about 61.0237 cubic inches per litre.
        /// </summary>
        public const double LITERtoIN3 = LITERtoMM3 * MM3toIN3;
        /// <summary>
        /// 0.001 / 0.0037854117840 is about 0.264172 gallon per litre.
        /// </summary>
        public const double LITERtoGALLON = LITERtoM3 / GALLONtoM3;
        public const double LITERtoFT3 = LITERtoM3 / FT3toM3;

        // Volume in cubic meters
        public const double M3toIN3 = 1 / IN3toM3;
        /// <summary>
        /// About 35.3147 cubic feet per cubic metre.
        /// </summary>
        public const double M3toFT3 = 1 / FT3toM3;
        public const double M3toGALLON = 1 / GALLONtoM3;
        public const double M3toLITER = 1000;
        public const double M3toMM3 = 1000000000;
        #endregion
        #region Pressure Constants
        // CFM to L/s
        public const double CFMtoLS = FT3toLITER * SECONDtoMINUTE;
        // CFM to GPM (U.S.)
        public const double CFMtoGPM = 1 / GPMtoCFM;
        // L/s to CFM
        public const double LStoCFM = 1 / CFMtoLS;
        // L/s to GPM
        public const double LStoGPM = CFMtoGPM * LStoCFM;
        // GPM (U.S.) to L/s
        public const double GPMtoLS = 1 / LStoGPM;
        // GPM (U.S.) to CFM
        public const double GPMtoCFM = 1 / FT3toGALLON;

        // Weight divided by volume
        public const double LBMFT3toKGM3 = 16.018463373960140; // source https://amieducation.files.wordpress.com/2008/10/specificweight.pdf
        /// <summary>
        /// About 0.062428 lbm/ft³ per kg/m³.
        /// </summary>
        public const double KGM3toLBMFT3 = 1d / LBMFT3toKGM3;
        /// <summary>
        /// Specific volume is the reciprocal of density, so ft³/lbm to m³/kg equals kg/m³ to
        /// lbm/ft³. ConvertDensity uses these two names for its metric branches, and the result is
        /// the same.
        /// </summary>
        public const double FT3LBMtoM3KG = KGM3toLBMFT3;
        public const double M3KGtoFT3LBM = LBMFT3toKGM3;

        // Inches of water to pascal
        public const double INH2OtoPA = 249.0889;
        public const double INH2OtoKPA = INH2OtoPA * PAtoKPA;
        public const double INH2OtoMPA = INH2OtoPA * PAtoMPA;
        public const double INH2OtoPSI = INH2OtoPA * PAtoPSI;
        /// <summary>
        /// Psi times 144 square inches per square foot gives lbf/ft²: about 0.03613 psi, or about
        /// 5.202 lbf/ft², per inch of water.
        /// </summary>
        public const double INH2OtoLBFFT2 = INH2OtoPA * PAtoPSI * FT2toIN2;
        /// <summary>
        /// Pressure given as a height of water: twelve inches of water column is one foot of water
        /// column, so the factor is the plain length ratio.
        /// </summary>
        public const double INH2OtoFT = INtoFT;
        /// <summary>
        /// Goes through pascals: 249.0889 / 3386.389 is about 0.07356 inch of mercury per inch of
        /// water.
        /// </summary>
        public const double INH2OtoINHG = INH2OtoPA / INHGtoPA;
        /// <summary>
        /// 249.0889 / 133.3224 is about 1.8683 mmHg per inch of water.
        /// </summary>
        public const double INH2OtoMMHG = INH2OtoPA / MMHGtoPA;

        // PSI to other pressure units
        public const double PSItoPA = 1 / PAtoPSI;
        public const double PSItoKPA = PSItoPA * PAtoKPA;
        public const double PSItoMPA = PSItoPA * PAtoMPA;
        /// <summary>
        /// Uses PSItoINH2O from the next line; the order of consts does not matter. 1 psi is about
        /// 27.68 inH2O, which is about 2.307 feet of water.
        /// </summary>
        public const double PSItoFT = PSItoINH2O * INH2OtoFT;
        public const double PSItoINH2O = 1 / INH2OtoPSI;
        public const double PSItoINHG = PSItoINH2O * INH2OtoINHG;
        public const double PSItoMMHG = PSItoINH2O * INH2OtoMMHG;

        // KPA to other pressure units
        public const double KPAtoPA = 1000d;
        public const double KPAtoMPA = 1d / 1000d;
        /// <summary>
        /// 1000 / 249.0889 is about 4.0146 inches of water per kPa.
        /// </summary>
        public const double KPAtoINH2O = KPAtoPA * PAtoINH2O;
        public const double KPAtoINHG = KPAtoINH2O * INH2OtoINHG;
        public const double KPAtoMMHG = KPAtoINH2O * INH2OtoMMHG;
        public const double KPAtoPSI = KPAtoPA * PAtoPSI;
        /// <summary>
        /// Here FT means feet of water column, as in the feet-of-water group below. 1 / FTtoKPA is
        /// about 0.3346 ft of water per kPa.
        /// </summary>
        public const double KPAtoFT = 1 / FTtoKPA;

        // MPA to other pressure units
        public const double MPAtoPA = 1000000d;
        public const double MPAtoKPA = 1000d;
        public const double MPAtoINH2O = MPAtoPA * PAtoINH2O;
        public const double MPAtoINHG = MPAtoINH2O * INH2OtoINHG;
        public const double MPAtoMMHG = MPAtoINH2O * INH2OtoMMHG;
        public const double MPAtoPSI = MPAtoPA * PAtoPSI;
        public const double MPAtoFT = 1 / FTtoMPA;

        // Feet of water to other pressure units
        public const double FTtoPA = FTtoINH2O * INH2OtoPA;
        public const double FTtoKPA = FTtoPA * PAtoKPA;
        public const double FTtoMPA = FTtoPA * PAtoMPA;
        /// <summary>
        /// Dividing by PAtoKPA cancels the kPa step, so this equals FTtoPA × PAtoPSI, about 0.4335
        /// psi per foot of water.
        /// </summary>
        public const double FTtoPSI = FTtoKPA / PAtoKPA * PAtoPSI;
        /// <summary>
        /// The same 12 as the length factor, because both units are heights of a water column.
        /// </summary>
        public const double FTtoINH2O = FTtoIN;
        public const double FTtoINHG = FTtoINH2O * INH2OtoINHG;
        public const double FTtoMMHG = FTtoINH2O * INH2OtoMMHG;

        // Inches of mercury to other pressure units
        public const double INHGtoINH2O = 1 / INH2OtoINHG;
        /// <summary>
        /// The inches of water cancel, leaving 3386.389 / 133.3224, about 25.4 mmHg per inch of
        /// mercury.
        /// </summary>
        public const double INHGtoMMHG = INH2OtoMMHG / INH2OtoINHG;
        public const double INHGtoPSI = INHGtoINH2O * INH2OtoPSI;
        public const double INHGtoPA = 3386.389;
        public const double INHGtoKPA = INHGtoPA * PAtoKPA;
        public const double INHGtoMPA = INHGtoPA * PAtoMPA;
        /// <summary>
        /// 3386.389 / 249.0889 is about 13.595 inH2O per inHg, so about 1.133 ft of water.
        /// </summary>
        public const double INHGtoFT = INHGtoINH2O * INH2OtoFT;

        // Millimeterss of mercury to other pressure units
        public const double MMHGtoINH2O = INH2OtoINHG / INH2OtoMMHG / INH2OtoINHG;
        public const double MMHGtoINHG = 1 / INHGtoMMHG;
        public const double MMHGtoPSI = MMHGtoINH2O * INH2OtoPSI;
        public const double MMHGtoPA = 133.3224;
        public const double MMHGtoKPA = MMHGtoPA * PAtoKPA;
        public const double MMHGtoMPA = MMHGtoPA * PAtoMPA;
        /// <summary>
        /// 0.5352 / 12 is about 0.0446 ft of water per mmHg.
        /// </summary>
        public const double MMHGtoFT = MMHGtoINH2O * INH2OtoFT;

        // Pascals to other pressure units
        public const double PAtoKPA = (1d / 1000d) / 1d;
        public const double PAtoMPA = (1d / 1000000d) / 1d;
        public const double PAtoINH2O = 1d / INH2OtoPA;
        /// <summary>
        /// Goes through kPa, but 0.001 × KPAtoINHG reduces to 1 / INHGtoPA, about 2.953e-4 inHg per
        /// pascal.
        /// </summary>
        public const double PAtoINHG = PAtoKPA * KPAtoINHG;
        public const double PAtoMMHG = PAtoKPA * KPAtoMMHG;
        /// <summary>
        /// A pascal is a newton per square metre. Writing the newton in pound-force and the square
        /// metre in square inches gives 0.00064516 / 4.4482216152605, about 1.450377e-4 psi. Most
        /// psi factors above depend on this line.
        /// </summary>
        public const double PAtoPSI = IN2toM2 / LBFtoN;
        public const double PAtoFT = 1d / FTtoPA;
        #endregion
        #region Force Constants
        // Mass to Force
        public const double KGFtoN = 9.80665;
        // Lb-force to Newton
        public const double LBFtoN = 4.4482216152605;
        /// <summary>
        /// Sixteen ounce-force per pound-force. It reuses the mass ratio because the force units
        /// split the same way.
        /// </summary>
        public const double LBFtoOZ = LBMtoOZ;
        // Oz-force to Newton
        public const double OZtoLBF = OZtoLBM;
        /// <summary>
        /// 4.4482216152605 / 16 is about 0.27801 N per ounce-force.
        /// </summary>
        public const double OZtoN = OZtoLBF * LBFtoN;
        // Newton to other units
        public const double NtoKGF = 1d / KGFtoN;
        /// <summary>
        /// About 0.224809 lbf per newton.
        /// </summary>
        public const double NtoLBF = 1 / LBFtoN;
        /// <summary>
        /// About 3.5969 ounce-force per newton.
        /// </summary>
        public const double NtoOZ = NtoLBF * LBFtoOZ;
        #endregion
        #region Energy Constants
        // Caliry to Joule
        public const double CALtoJ = 4.184;

        // BTU to other energy units
        public const double BTUtoKJ = BTUtoJ / 1000; // source http://www.unitconversion.org/unit_converter/energy-or-work.html
        /// <summary>
        /// BTUtoKJ above divides this by 1000. A const may use one that is declared after it.
        /// </summary>
        public const double BTUtoJ = 1054.350264488889; // source http://www.unitconversion.org/unit_converter/energy-or-work.html

        // Joule to other energy units
        public const double JtoBTU = 1 / BTUtoJ;
        /// <summary>
        /// About 0.94845 BTU per kJ.
        /// </summary>
        public const double KJtoBTU = 1 / BTUtoKJ;
        public const double JtoCAL = 1 / CALtoJ;
        #endregion
        #region Torque Constants
        /// <summary>
        /// One foot-pound-force of work is about 1.3558 J. The power region reuses it as watts per
        /// ft·lbf/s.
        /// </summary>
        public const double FTLBFtoJ = 1.3558179483314; // source http://www.unitconversion.org/unit_converter/energy-or-work.html
        /// <summary>
        /// Torque uses the same number because a newton-metre and a joule have the same dimensions.
        /// </summary>
        public const double FTLBFtoNM = FTLBFtoJ;
        #endregion
        #region Power Constants
        // W to other power units
        public const double WtoNMSEC = 1;
        /// <summary>
        /// HPtoW, declared further down, comes to 550 × 1.3558179483314, about 745.70 W, so this is
        /// about 0.001341 hp per watt.
        /// </summary>
        public const double WtoHP = 1 / HPtoW;
        /// <summary>
        /// 1 / 0.2930711 is about 3.41214 BTU/h per watt.
        /// </summary>
        public const double WtoBTUHR = 1 / BTUHRtoW;
        /// <summary>
        /// MBHtoBTUHR sets one MBH to 1000 BTU/h, so one watt is about 0.003412 MBH.
        /// </summary>
        public const double WtoMBH = WtoBTUHR / 1000d;
        public const double WtoKW = 1d / 1000;
        public const double WtoFTLBFSEC = 1 / FTLBFSECtoW;
        /// <summary>
        /// The same power is 60 times larger as a rate per minute than per second: 1 W is about
        /// 0.7376 ft·lbf/s, or about 44.25 ft·lbf/min.
        /// </summary>
        public const double WtoFTLBFMIN = WtoFTLBFSEC * 60;
        /// <summary>
        /// Watts go to BTU/h, and 12000 BTU/h make one ton: (1/12000) / 0.2930711 is about
        /// 2.8435e-4 tons per watt.
        /// </summary>
        public const double WtoTONS = BTUHRtoTONS / BTUHRtoW;

        // FTLBF per SECOND to other power units
        public const double FTLBFSECtoW = FTLBFtoJ;
        public const double FTLBFSECtoBTUHR = FTLBFSECtoW / BTUHRtoW;
        public const double FTLBFSECtoMBH = FTLBFSECtoW / BTUHRtoW / 1000d;
        public const double FTLBFSECtoKW = FTLBFSECtoW / 1000;
        /// <summary>
        /// 550 ft·lbf/s make one horsepower. HPtoW is built from this 550 and not from a literal
        /// wattage.
        /// </summary>
        public const double FTLBFSECtoHP = 1d / 550;
        public const double FTLBFSECtoFTLBFMIN = 60;
        public const double FTLBFSECtoTONS = FTLBFSECtoBTUHR * BTUHRtoTONS;

        // FTLBF per MIN to other power units
        public const double FTLBFMINtoW = FTLBFSECtoW / 60;
        public const double FTLBFMINtoBTUHR = FTLBFSECtoBTUHR / 60;
        public const double FTLBFMINtoMBH = FTLBFSECtoMBH / 60;
        public const double FTLBFMINtoKW = FTLBFSECtoKW / 60;
        public const double FTLBFMINtoHP = FTLBFSECtoHP / 60;
        public const double FTLBFMINtoFTLBFSEC = 1 / FTLBFSECtoFTLBFMIN;
        public const double FTLBFMINtoTONS = FTLBFSECtoTONS / 60;

        // HP to other power units
        public const double HPtoW = HPtoFTLBFSEC * FTLBFSECtoW;
        /// <summary>
        /// 745.70 / 0.2930711 is about 2544.43 BTU/h per horsepower.
        /// </summary>
        public const double HPtoBTUHR = HPtoW * WtoBTUHR;
        public const double HPtoMBH = HPtoW * WtoMBH;
        public const double HPtoKW = HPtoW / 1000;
        public const double HPtoFTLBFSEC = 550;
        public const double HPtoFTLBFMIN = 550 * 60;
        public const double HPtoTONS = HPtoW * WtoTONS;

        // BTUHR to other power units
        public const double BTUHRtoW = 0.2930711; // source https://en.wikipedia.org/wiki/British_thermal_unit
        /// <summary>
        /// The reciprocal of HPtoBTUHR, about 3.930e-4 hp per BTU/h.
        /// </summary>
        public const double BTUHRtoHP = 1 / HPtoBTUHR;
        public const double BTUHRtoMBH = 1d / 1000;
        public const double BTUHRtoKW = BTUHRtoW / 1000;
        public const double BTUHRtoFTLBFSEC = 1 / FTLBFSECtoBTUHR;
        public const double BTUHRtoFTLBFMIN = BTUHRtoFTLBFSEC * 60;
        /// <summary>
        /// One ton is 12000 BTU/h here. TONStoBTUHR is its reciprocal.
        /// </summary>
        public const double BTUHRtoTONS = 1d / 12000d;

        // MBH to other power units
        public const double MBHtoBTUHR = 1000d;
        public const double MBHtoW = 1 / WtoMBH;
        /// <summary>
        /// 1000 / 2544.43 is about 0.393 hp per MBH.
        /// </summary>
        public const double MBHtoHP = MBHtoBTUHR / HPtoBTUHR;
        public const double MBHtoKW = BTUHRtoKW * MBHtoBTUHR;
        public const double MBHtoFTLBFSEC = MBHtoBTUHR * BTUHRtoFTLBFSEC;
        public const double MBHtoFTLBFMIN = MBHtoBTUHR * BTUHRtoFTLBFMIN;
        /// <summary>
        /// 1000 over 12000 BTU/h: twelve MBH make one ton.
        /// </summary>
        public const double MBHtoTONS = 1d / 12d;

        // KW to other power units
        public const double KWtoMBH = KWtoBTUHR / 1000d;
        public const double KWtoW = 1000;
        public const double KWtoBTUHR = KWtoW * WtoBTUHR;
        public const double KWtoHP = 1 / HPtoKW;
        public const double KWtoFTLBFSEC = 1 / FTLBFSECtoKW;
        public const double KWtoFTLBFMIN = 1 / FTLBFMINtoKW;
        /// <summary>
        /// 3412.14 / 12000 is about 0.28435 ton per kilowatt.
        /// </summary>
        public const double KWtoTONS = KWtoBTUHR * BTUHRtoTONS;

        // TONS to other power units
        public const double TONStoW = TONStoBTUHR * BTUHRtoW;
        public const double TONStoHP = TONStoW * WtoHP;
        public const double TONStoMBH = TONStoBTUHR * BTUHRtoMBH;
        /// <summary>
        /// About 3.5169 kW per ton, close to KWTONtoCOP.
        /// </summary>
        public const double TONStoKW = TONStoBTUHR * BTUHRtoKW;
        public const double TONStoFTLBFSEC = TONStoW * WtoFTLBFSEC;
        public const double TONStoFTLBFMIN = TONStoW * WtoFTLBFMIN;
        public const double TONStoBTUHR = 1d / BTUHRtoTONS;
        #endregion
        #region Density Constants
        /// <summary>
        /// EER counts BTU/h of output per watt of input, and COP is watts per watt, so the ratio is
        /// the BTU/h-to-watt factor: an EER of 12 gives a COP of about 3.517.
        /// </summary>
        public const double EERtoCOP = BTUHRtoW;
        public const double KWTONtoEER = 12d; // BTU per ton hr
        public const double EERtoKWTON = 1 / KWTONtoEER;
        /// <summary>
        /// About 3.412 EER per unit of COP.
        /// </summary>
        public const double COPtoEER = 1 / EERtoCOP;
        public const double COPtoKWTON = 1 / KWTONtoCOP;
        /// <summary>
        /// About 3.5168532 kW of cooling make one ton, so a rating of r kW/ton is a COP of
        /// 3.5168532 / r. The conversion is a reciprocal, not a product, which is why
        /// ConvertEfficiencyEnergy divides by the value.
        /// </summary>
        public const double KWTONtoCOP = 3.5168532; // from Wikipedia, https://en.wikipedia.org/wiki/British_thermal_unit

        // Foot squared Hours Fahrenheit BTU per Meters squared Kilowatts
        public const double HOURFT2FBTUtoM2KW = HOURFT2RBTUtoM2KW;
        public const double M2KWtoHOURFT2FBTU = 1 / HOURFT2FBTUtoM2KW;

        // Foot squared Hours Fahrenheit BTU per Meters squared Kilowatts
        public const double HOURFT2RBTUtoM2KW = 0.17611016575841157;
        /// <summary>
        /// About 5.6783 h·ft²·°R/BTU for each unit of the m2kW resistance.
        /// </summary>
        public const double M2KWtoHOURFT2RBTU = 1 / HOURFT2RBTUtoM2KW;


        #endregion
        #region Percentage Constants
        public const double FractiontoPercentage = 100;
        /// <summary>
        /// 0.01, so 45 percent becomes 0.45.
        /// </summary>
        public const double PercentagetoFraction = 1 / FractiontoPercentage;
        #endregion
        #region Conversion Method
        /// <summary>
        /// Converts the input value (double) with units (input) to a double with value in the output units (output)
        /// </summary>
        /// <param name="value">value of double to be converted, may be left or right side of an equation</param> 
        /// <param name="unitsInput">current Units of input value</param>
        /// <param name="unitsOutput">Units to be converted to</param>
        /// <param name="typeInput">Type of unit of the input value (Length, Density, Mass, Time, etc.)</param>
        public static double ConvertUnits(double value, Units unitsInput, Units unitsOutput, UnitType typeInput)
        {
            // Check to see if conversion is needed.  Conversion is not needed if units off input and out are the same or the unit type is dimensionless
            if (unitsInput == unitsOutput || double.IsNaN(value) || double.IsInfinity(value)) return value;
            // A Dimensionless input unit or type returns the value unchanged even when unitsOutput
            // names a real unit. Because of the check above, NaN or infinite values also come back
            // as they are, before any unit is checked.
            if (unitsInput == Units.Dimensionless || typeInput == UnitType.Dimensionless) return value;

            // The choice of converter depends on typeInput alone, so the caller must pass a type
            // that matches both units. A foreign input unit reaches the converter's first switch,
            // which in most converters throws NotImplementedException. A foreign output unit alone
            // makes the converter return double.NaN.
            switch (typeInput)
            {
                case UnitType.Angle:
                    return ConvertAngle(value, unitsInput, unitsOutput);
                case UnitType.Area: // feet
                    return ConvertArea(value, unitsInput, unitsOutput);
                case UnitType.ConductivityThermal:
                    return ConvertConductivityThermal(value, unitsInput, unitsOutput);
                case UnitType.Density: // Pounds per cubic foot
                    return ConvertDensity(value, unitsInput, unitsOutput);
                case UnitType.DensityFin: // inches
                    return ConvertDensityFin(value, unitsInput, unitsOutput);
                case UnitType.Enthalpy: // BTU per pound
                    return ConvertEnthalpy(value, unitsInput, unitsOutput);
                case UnitType.Entropy: // BTU per pound per fahrenheit
                    return ConvertEntropy(value, unitsInput, unitsOutput);
                case UnitType.EfficiencyEnergy: // KW per Ton, EER, and COP
                    return ConvertEfficiencyEnergy(value, unitsInput, unitsOutput);
                case UnitType.EfficiencyMoistureRemoval: // pound of water
                    return ConvertEffiencyMoistureRemoval(value, unitsInput, unitsOutput);
                case UnitType.FlowRateMass: // pounds per hour
                    return ConvertFlowRateMass(value, unitsInput, unitsOutput);
                case UnitType.FlowRateVolumetric: // cubic feet per minute
                    return ConvertFlowRateVolumetric(value, unitsInput, unitsOutput);
                case UnitType.FoulingFactor: // square feet hours fahrenheit BTU minus one
                    return ConvertFoulingFactor(value, unitsInput, unitsOutput);
                case UnitType.Force: // pounds force
                    return ConvertForce(value, unitsInput, unitsOutput);
                case UnitType.HeatFlux: // BTU per hour square foot
                    return ConvertHeatFlux(value, unitsInput, unitsOutput);
                case UnitType.HeatTransferCoefficient: // BTU per hour square foot fahrenheit
                    return ConvertHeatTransferCoefficient(value, unitsInput, unitsOutput);
                case UnitType.HumidityRatio: // grains of moisture
                    return ConvertHumidityRatio(value, unitsInput, unitsOutput);
                case UnitType.Length: // inches
                    return (ConvertLength(value, unitsInput, unitsOutput));
                // Mass and Weight both go to ConvertWeightOrMass, so the two types accept the same
                // set of units.
                case UnitType.Mass:
                    return ConvertWeightOrMass(value, unitsInput, unitsOutput);
                case UnitType.MassFlux: // pounds per squared foot seconds
                    return ConvertMassFlux(value, unitsInput, unitsOutput);
                case UnitType.Percent:
                    return ConvertPercent(value, unitsInput, unitsOutput);
                case UnitType.Power: // BTU per hour
                    return ConvertPower(value, unitsInput, unitsOutput);
                case UnitType.Pressure: // inches of water gauge
                    return ConvertPressure(value, unitsInput, unitsOutput);
                case UnitType.SpecificHeat: // BTU per pound per rankine
                    return ConvertSpecificHeat(value, unitsInput, unitsOutput);
                case UnitType.SurfaceTension: // pound-force per foot
                    return ConvertSurfaceTension(value, unitsInput, unitsOutput);
                case UnitType.Temperature: // Fahrenheit
                    return ConvertTemperature(value, unitsInput, unitsOutput);
                case UnitType.TemperatureDifferential: // Rankine
                    return ConvertTemperatureDifferential(value, unitsInput, unitsOutput);
                case UnitType.Time: // seconds
                    return ConvertTime(value, unitsInput, unitsOutput);
                case UnitType.ResistanceThermal:
                    return ConvertResistanceThermal(value, unitsInput, unitsOutput);
                case UnitType.ViscosityDynamic: // pounds per foot hour
                    return ConvertViscosityDynamic(value, unitsInput, unitsOutput);
                case UnitType.VelocityLinear: // feet per minute
                    return ConvertVelocityLinear(value, unitsInput, unitsOutput);
                case UnitType.Volume: // cubic inches
                    return ConvertVolume(value, unitsInput, unitsOutput);
                case UnitType.VolumeSpecific: // cubic feet per pound mass
                    return ConvertVolumeSpecific(value, unitsInput, unitsOutput);
                case UnitType.Weight: // pounds
                    return ConvertWeightOrMass(value, unitsInput, unitsOutput);
                // Reached for any UnitType value that has no case above.
                default:
                    throw new NotImplementedException(
                        $"Conversion calculation not found for input units ({unitsInput}) and output units ({unitsOutput})"
                    );

            }
        }
        /// <summary>
        /// Radians are the base: degrees, arcminutes and arcseconds are scaled into radians and
        /// then out again. 90 degrees becomes π/2, about 1.5708 rad, which is 5400 arcminutes.
        /// </summary>
        private static double ConvertAngle(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Angle_rad:
                    base_units = value;
                    break;
                case Units.Angle_degree:
                    base_units = value * Math.PI / 180;
                    break;
                case Units.Angle_arcminute:
                    // 180 * 60 is integer arithmetic giving 10800 before the double division, far
                    // from int overflow.
                    base_units = value * Math.PI / (180 * 60);
                    break;
                case Units.Angle_arcsecond:
                    base_units = value * Math.PI / (180 * 3600);
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Angle_rad:
                    return base_units;
                case Units.Angle_degree:
                    return base_units * 180 / Math.PI;
                case Units.Angle_arcminute:
                    return base_units * 180 * 60 / Math.PI;
                case Units.Angle_arcsecond:
                    return base_units * 180 * 3600 / Math.PI;
                // An output unit outside this family gives NaN rather than an exception, unlike an
                // unknown input unit. The other converters follow the same split.
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Square feet are the base. 1 m² becomes about 10.7639 ft², and then about 1550.0 in² for
        /// square-inch output.
        /// </summary>
        private static double ConvertArea(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Area_ft2:
                    base_units = value;
                    break;
                case Units.Area_in2:
                    base_units = value * IN2toFT2;
                    break;
                case Units.Area_m2:
                    base_units = value * M2toFT2;
                    break;
                case Units.Area_mm2:
                    base_units = value * MM2toFT2;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Area_ft2:
                    return base_units;
                case Units.Area_in2:
                    return base_units * FT2toIN2;
                case Units.Area_m2:
                    return base_units * FT2toM2;
                case Units.Area_mm2:
                    return base_units * FT2toMM2;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is BTU per hour-foot-Rankine. For metric input the watt becomes BTU/h, the
        /// value is divided by MtoFT because a per-metre figure is smaller per foot, and it is
        /// divided by KtoR because a kelvin spans 1.8 Rankine degrees: 1 W/(m·K) is about 3.41214 /
        /// 3.28084 / 1.8, about 0.5778.
        /// </summary>
        private static double ConvertConductivityThermal(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units = 0;
            switch (unitsInput)
            {
                case Units.ConductivityThermal_btuHOURFTR:
                    base_units = value;
                    break;
                case Units.ConductivityThermal_wMK:
                    base_units = value * WtoBTUHR / MtoFT / KtoR;
                    break;
            }
            switch (unitsOutput)
            {
                case Units.ConductivityThermal_btuHOURFTR:
                    return base_units;
                case Units.ConductivityThermal_wMK:
                    // Dividing by FTtoM and RtoK undoes the earlier division by MtoFT and KtoR,
                    // since each pair are reciprocals.
                    return base_units * BTUHRtoW / FTtoM / RtoK;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Pounds mass per cubic foot are the base. 1000 kg/m³ becomes about 62.43 lbm/ft³.
        /// </summary>
        private static double ConvertDensity(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Density_lbmFT3:
                    base_units = value;
                    break;
                case Units.Density_kgM3:
                    base_units = value * FT3LBMtoM3KG;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Density_lbmFT3:
                    return base_units;
                case Units.Density_kgM3:
                    return base_units * M3KGtoFT3LBM;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Fins per inch are the base. A count per length grows as the length unit grows, so the
        /// input branch divides by CMtoIN, which multiplies by 2.54: 4 fins per cm become 10.16
        /// fins per inch, and the output branch divides by 2.54 to get back to 4.
        /// </summary>
        private static double ConvertDensityFin(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.DensityFin_finIN:
                    base_units = value;
                    break;
                case Units.DensityFin_finCM:
                    base_units = value / CMtoIN;
                    break;
                case Units.DensityFin_finM:
                    base_units = value / MtoIN;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.DensityFin_finIN:
                    return base_units;
                case Units.DensityFin_finCM:
                    return base_units / INtoCM;
                case Units.DensityFin_finM:
                    return base_units / INtoM;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// COP is the base, and kwKW is taken as the same number. kW/ton falls as efficiency rises,
        /// so both directions divide KWTONtoCOP by the value: 0.6 kW/ton gives a COP of about
        /// 5.861, and that COP gives an EER of about 5.861 × 3.41214, about 20.0. A zero kW/ton
        /// input, or a zero COP sent to kW/ton, divides by zero and gives infinity rather than
        /// throwing.
        /// </summary>
        private static double ConvertEfficiencyEnergy(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.EfficiencyEnergy_EER:
                    base_units = value * EERtoCOP;
                    break;
                case Units.EfficiencyEnergy_kwTON:
                    base_units = KWTONtoCOP / value;
                    break;

                case Units.EfficiencyEnergy_COP:
                case Units.EfficiencyEnergy_kwKW:
                    base_units = value;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.EfficiencyEnergy_EER:
                    return base_units * COPtoEER;
                case Units.EfficiencyEnergy_kwTON:
                    return KWTONtoCOP / base_units;
                case Units.EfficiencyEnergy_COP:
                case Units.EfficiencyEnergy_kwKW:
                    return base_units;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is lbm per kWh, and only the mass part changes: 1 kg/kWh is about 2.2046
        /// lbm/kWh.
        /// </summary>
        private static double ConvertEffiencyMoistureRemoval(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.EffiencyMoistureRemoval_lbmKWHR:
                    base_units = value;
                    break;
                case Units.EffiencyMoistureRemoval_kgKWHR:
                    base_units = value * KGtoLBM;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.EffiencyMoistureRemoval_lbmKWHR:
                    return base_units;
                case Units.EffiencyMoistureRemoval_kgKWHR:
                    return base_units * LBMtoKG;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is BTU per lbm. For J/kg input the energy becomes BTU, and dividing by KGtoLBM
        /// turns per kilogram into per pound: 1000 J/kg is about 0.94845 / 2.20462, about 0.4302
        /// BTU/lbm.
        /// </summary>
        private static double ConvertEnthalpy(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Enthalpy_btuLBM:
                    base_units = value;
                    break;
                case Units.Enthalpy_jKG:
                    base_units = value * JtoBTU / KGtoLBM;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Enthalpy_btuLBM:
                    return base_units;
                case Units.Enthalpy_jKG:
                    return base_units * BTUtoJ / LBMtoKG;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Works like the enthalpy conversion with an extra per-degree step: dividing by KtoR turns
        /// per kelvin into per Rankine. 1000 J/(kg·K) is about 0.4302 / 1.8, about 0.2390
        /// BTU/(lbm·R).
        /// </summary>
        private static double ConvertEntropy(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Entropy_btuLBMR:
                    base_units = value;
                    break;
                case Units.Entropy_jKGK:
                    base_units = value * JtoBTU / KGtoLBM / KtoR;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Entropy_btuLBMR:
                    return base_units;
                case Units.Entropy_jKGK:
                    return base_units * BTUtoJ / LBMtoKG / RtoK;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is lbm per hour. 1 kg/s is multiplied by 2.20462 and divided by 1/3600, giving
        /// about 7936.6 lbm/h. The output branch multiplies by LBMtoKG and divides by 3600 to
        /// reverse this.
        /// </summary>
        private static double ConvertFlowRateMass(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.FlowRateMass_lbmHOUR:
                    base_units = value;
                    break;
                case Units.FlowRateMass_lbmMIN:
                    base_units = value / MINUTEtoHOUR;
                    break;
                case Units.FlowRateMass_kgSEC:
                    base_units = value * KGtoLBM / SECONDtoHOUR;
                    break;
                case Units.FlowRateMass_kgHOUR:
                    base_units = value * KGtoLBM;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.FlowRateMass_lbmHOUR:
                    return base_units;
                case Units.FlowRateMass_lbmMIN:
                    return base_units / HOURtoMINUTE;
                case Units.FlowRateMass_kgSEC:
                    return base_units * LBMtoKG / HOURtoSECOND;
                case Units.FlowRateMass_kgHOUR:
                    return base_units * LBMtoKG;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is cubic feet per minute. Time parts scale against the volume part: a per-hour
        /// value is 1/60 of the per-minute value (× MINUTEtoHOUR), and a per-second value is 60
        /// times it (× MINUTEtoSECOND). 1 L/s is about 0.0353147 × 60, about 2.1189 CFM.
        /// </summary>
        private static double ConvertFlowRateVolumetric(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.FlowRateVolumetric_ft3MIN:
                    base_units = value;
                    break;
                case Units.FlowRateVolumetric_ft3HOUR:
                    base_units = value * MINUTEtoHOUR;
                    break;
                case Units.FlowRateVolumetric_galMIN:
                    base_units = value * GALLONtoFT3;
                    break;
                case Units.FlowRateVolumetric_lMIN:
                    base_units = value * LITERtoFT3;
                    break;
                case Units.FlowRateVolumetric_lSEC:
                    base_units = value * LITERtoFT3 * MINUTEtoSECOND;
                    break;
                case Units.FlowRateVolumetric_m3HOUR:
                    base_units = value * M3toFT3 * MINUTEtoHOUR;
                    break;
                case Units.FlowRateVolumetric_m3MIN:
                    base_units = value * M3toFT3;
                    break;
                case Units.FlowRateVolumetric_m3SEC:
                    base_units = value * M3toFT3 * MINUTEtoSECOND;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.FlowRateVolumetric_ft3MIN:
                    return base_units;
                case Units.FlowRateVolumetric_ft3HOUR:
                    return base_units * HOURtoMINUTE;
                case Units.FlowRateVolumetric_galMIN:
                    return base_units * FT3toGALLON;
                case Units.FlowRateVolumetric_lMIN:
                    return base_units * FT3toLITER;
                case Units.FlowRateVolumetric_lSEC:
                    return base_units * FT3toLITER * SECONDtoMINUTE;
                case Units.FlowRateVolumetric_m3HOUR:
                    return base_units * FT3toM3 * HOURtoMINUTE;
                case Units.FlowRateVolumetric_m3MIN:
                    return base_units * FT3toM3;
                case Units.FlowRateVolumetric_m3SEC:
                    return base_units * FT3toM3 * SECONDtoMINUTE;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Pound-force is the base. 10 N is about 2.2481 lbf.
        /// </summary>
        private static double ConvertForce(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Force_lbf:
                    base_units = value;
                    break;
                case Units.Force_N:
                    base_units = value * NtoLBF;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Force_lbf:
                    return base_units;
                case Units.Force_N:
                    return base_units * LBFtoN;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is BTU per hour per square foot. Dividing by M2toFT2 spreads the metric flux
        /// over the larger count of square feet: 1 W/m² is about 3.41214 / 10.7639, about 0.3170
        /// BTU/(h·ft²).
        /// </summary>
        private static double ConvertHeatFlux(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.HeatFlux_wM2:
                    base_units = value * WtoBTUHR / M2toFT2;
                    break;
                case Units.HeatFlux_btuHOURFT2:
                    base_units = value;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.HeatFlux_wM2:
                    return base_units * BTUHRtoW / FT2toM2;
                case Units.HeatFlux_btuHOURFT2:
                    return base_units;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// This is heat flux per degree. The extra division by KtoR gives 1 W/(m²·K) as about
        /// 0.3170 / 1.8, about 0.1761 BTU/(h·ft²·R). That is the same number as HOURFT2RBTUtoM2KW,
        /// because a coefficient and a resistance are reciprocals.
        /// </summary>
        private static double ConvertHeatTransferCoefficient(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.HeatTransferCoefficient_btuHOURFT2R:
                    base_units = value;
                    break;
                case Units.HeatTransferCoefficient_wM2K:
                    base_units = value * WtoBTUHR / M2toFT2 / KtoR;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.HeatTransferCoefficient_btuHOURFT2R:
                    return base_units;
                case Units.HeatTransferCoefficient_wM2K:
                    return base_units * BTUHRtoW / FT2toM2 / RtoK;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The HOURFT2F names equal the Rankine-based resistance factors, so this gives the same
        /// numbers as ConvertResistanceThermal: one unit of m2kW is about 5.678 h·ft²·°F/BTU.
        /// </summary>
        private static double ConvertFoulingFactor(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.FoulingFactor_hourft2rBTU:
                    base_units = value;
                    break;
                case Units.FoulingFactor_m2kW:
                    base_units = value * M2KWtoHOURFT2FBTU;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.FoulingFactor_hourft2rBTU:
                    return base_units;
                case Units.FoulingFactor_m2kW:
                    return base_units * HOURFT2FBTUtoM2KW;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Grains per lbm are the base. The mass-ratio inputs lbmLBM and kgKG carry no units, so
        /// both scale by 7000 grains per pound: 0.01 kg/kg becomes 70 grains/lbm, because
        /// KGtoGRAINS × LBMtoKG reduces to 7000. Grains per kg become grains per lbm by dividing by
        /// KGtoLBM, so 100 grains/kg is about 45.36 grains/lbm.
        /// </summary>
        private static double ConvertHumidityRatio(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.HumidityRatio_grainLBM:
                    base_units = value;
                    break;
                case Units.HumidityRatio_grainKG:
                    base_units = value / KGtoLBM;
                    break;
                case Units.HumidityRatio_lbmLBM:
                    base_units = value * LBMtoGRAINS;
                    break;
                case Units.HumidityRatio_kgKG:
                    base_units = value * KGtoGRAINS * LBMtoKG;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.HumidityRatio_grainLBM:
                    return base_units;
                case Units.HumidityRatio_grainKG:
                    return base_units / LBMtoKG;
                case Units.HumidityRatio_lbmLBM:
                    return base_units * GRAINStoLBM;
                case Units.HumidityRatio_kgKG:
                    return base_units * GRAINStoKG * KGtoLBM;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Inches are the base. Kilometre input multiplies the metre factor by 1000, and kilometre
        /// output divides the metre result by 1000: 1 km gives about 39370.1 in, then about 3280.84
        /// ft.
        /// </summary>
        private static double ConvertLength(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Length_in:
                    base_units = value;
                    break;
                case Units.Length_ft:
                    base_units = value * 12;
                    break;
                case Units.Length_km:
                    base_units = value * MtoIN * 1000;
                    break;
                case Units.Length_m:
                    base_units = value * MtoIN;
                    break;
                case Units.Length_cm:
                    base_units = value * CMtoIN;
                    break;
                case Units.Length_mm:
                    base_units = value * MMtoIN;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Length_in:
                    return base_units;
                case Units.Length_ft:
                    return base_units * INtoFT;
                case Units.Length_km:
                    return base_units * INtoM / 1000;
                case Units.Length_m:
                    return base_units * INtoM;
                case Units.Length_cm:
                    return base_units * INtoCM;
                case Units.Length_mm:
                    return base_units * INtoMM;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is lbm per square foot per second. Hourly input divides by 3600, and hourly
        /// output divides by SECONDtoHOUR, which multiplies by 3600. 1 kg/(m²·s) is about 2.20462 /
        /// 10.7639, about 0.2048 lbm/(ft²·s).
        /// </summary>
        private static double ConvertMassFlux(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.MassFlux_lbmFT2SEC:
                    base_units = value;
                    break;
                case Units.MassFlux_lbmFT2HOUR:
                    base_units = value / HOURtoSECOND;
                    break;
                case Units.MassFlux_kgM2SEC:
                    base_units = value * KGtoLBM / M2toFT2;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.MassFlux_lbmFT2SEC:
                    return base_units;
                case Units.MassFlux_lbmFT2HOUR:
                    return base_units / SECONDtoHOUR;
                case Units.MassFlux_kgM2SEC:
                    return base_units * LBMtoKG / FT2toM2;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// A fraction is the base: 45 percent becomes 0.45, and percentage output turns it back
        /// into 45.
        /// </summary>
        private static double ConvertPercent(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Percent_percentage:
                    base_units = value * PercentagetoFraction;
                    break;
                case Units.Percent_fraction:
                    base_units = value;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Percent_percentage:
                    return base_units * FractiontoPercentage;
                case Units.Percent_fraction:
                    return base_units;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// BTU per hour is the base, so a kW to hp request goes from kW to 3412.14 BTU/h and then ×
        /// BTUHRtoHP, about 1.341 hp.
        /// </summary>
        private static double ConvertPower(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Power_btuHOUR:
                    base_units = value;
                    break;
                case Units.Power_W:
                    base_units = value * WtoBTUHR;
                    break;
                case Units.Power_hp:
                    base_units = value * HPtoBTUHR;
                    break;
                case Units.Power_MBH:
                    base_units = value * MBHtoBTUHR;
                    break;
                case Units.Power_kW:
                    base_units = value * KWtoBTUHR;
                    break;
                case Units.Power_ftlbfMIN:
                    base_units = value * FTLBFMINtoBTUHR;
                    break;
                case Units.Power_ftlbfSEC:
                    base_units = value * FTLBFSECtoBTUHR;
                    break;
                case Units.Power_tons:
                    base_units = value * TONStoBTUHR;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Power_btuHOUR:
                    return base_units;
                case Units.Power_W:
                    return base_units * BTUHRtoW;
                case Units.Power_hp:
                    return base_units * BTUHRtoHP;
                case Units.Power_MBH:
                    // Dividing by MBHtoBTUHR gives the same result as multiplying by BTUHRtoMBH:
                    // the base value over 1000.
                    return base_units / MBHtoBTUHR;
                case Units.Power_kW:
                    return base_units * BTUHRtoKW;
                case Units.Power_ftlbfMIN:
                    return base_units * BTUHRtoFTLBFMIN;
                case Units.Power_ftlbfSEC:
                    return base_units * BTUHRtoFTLBFSEC;
                case Units.Power_tons:
                    return base_units * BTUHRtoTONS;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Inches of water are the base. Feet and metre inputs are heights of a water column: feet
        /// × 12, and metres × 3.28084 × 12, about 39.37 inH2O per metre. 1 psi goes through
        /// PSItoINH2O to about 27.68 inH2O and, for kPa output, × INH2OtoKPA to about 6.895 kPa.
        /// </summary>
        private static double ConvertPressure(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Pressure_inwg:
                    base_units = value;
                    break;
                case Units.Pressure_lbfIN2:
                    base_units = value * PSItoINH2O;
                    break;
                case Units.Pressure_ft:
                    base_units = value * 12;
                    break;
                case Units.Pressure_m:
                    base_units = value * MtoFT * 12;
                    break;
                case Units.Pressure_inHg:
                    base_units = value * INHGtoINH2O;
                    break;
                case Units.Pressure_mmHg:
                    base_units = value * MMHGtoINH2O;
                    break;
                case Units.Pressure_Pa:
                    base_units = value * PAtoINH2O;
                    break;
                case Units.Pressure_kPa:
                    base_units = value * KPAtoINH2O;
                    break;
                case Units.Pressure_MPa:
                    base_units = value * MPAtoINH2O;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Pressure_inwg:
                    return base_units;
                case Units.Pressure_lbfIN2:
                    return base_units * INH2OtoPSI;
                case Units.Pressure_ft:
                    return base_units * INH2OtoFT;
                case Units.Pressure_m:
                    // Metre output first turns the base into feet of water, then scales that
                    // height by FTtoM.
                    return base_units * INH2OtoFT * FTtoM;
                case Units.Pressure_inHg:
                    return base_units * INH2OtoINHG;
                case Units.Pressure_mmHg:
                    return base_units * INH2OtoMMHG;
                case Units.Pressure_Pa:
                    return base_units * INH2OtoPA;
                case Units.Pressure_kPa:
                    return base_units * INH2OtoKPA;
                case Units.Pressure_MPa:
                    return base_units * INH2OtoMPA;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is h·ft²·R/BTU. Metric input is multiplied by about 5.678, and metric output by
        /// about 0.17611.
        /// </summary>
        private static double ConvertResistanceThermal(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.ResistanceThermal_hourft2rBTU:
                    base_units = value;
                    break;
                case Units.ResistanceThermal_m2kW:
                    base_units = value * M2KWtoHOURFT2RBTU;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.ResistanceThermal_hourft2rBTU:
                    return base_units;
                case Units.ResistanceThermal_m2kW:
                    return base_units * HOURFT2RBTUtoM2KW;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Uses the same factors and steps as ConvertEntropy, since both quantities are energy per
        /// mass per degree. 4186 J/(kg·K) comes out near 1.0 BTU/(lbm·R).
        /// </summary>
        private static double ConvertSpecificHeat(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.SpecificHeat_btuLBMR:
                    base_units = value;
                    break;
                case Units.SpecificHeat_jKGK:
                    base_units = value * JtoBTU / KGtoLBM / KtoR;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.SpecificHeat_btuLBMR:
                    return base_units;
                case Units.SpecificHeat_jKGK:
                    return base_units * BTUtoJ / LBMtoKG / RtoK;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is lbf per foot. The force goes through NtoLBF, and the per-metre part is
        /// divided by MtoFT: 0.072 N/m is about 0.016187 / 3.28084, about 0.004934 lbf/ft.
        /// </summary>
        private static double ConvertSurfaceTension(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.SurfaceTension_lbfFT:
                    base_units = value;
                    break;
                case Units.SurfaceTension_nM:
                    base_units = value * NtoLBF / MtoFT;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.SurfaceTension_lbfFT:
                    return base_units;
                case Units.SurfaceTension_nM:
                    return base_units * LBFtoN / FTtoM;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Fahrenheit is the base. Readings need an offset as well as a scale, so each branch adds
        /// or subtracts a fixed value around the 1.8 or 5/9 ratio: 100 C → 100 × 1.8 + 32 = 212 F →
        /// (212 − 32) × 5/9 + 273.15 = 373.15 K. Rankine only shifts by 459.67.
        /// </summary>
        private static double ConvertTemperature(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Temperature_F:
                    base_units = value;
                    break;
                case Units.Temperature_R:
                    base_units = value - FtoR;
                    break;
                case Units.Temperature_C:
                    base_units = value * KtoR + 32;
                    break;
                case Units.Temperature_K:
                    // Kelvin is shifted to Celsius before scaling, so 273.15 K gives 32 F.
                    base_units = (value - CtoK) * KtoR + 32;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Temperature_F:
                    return base_units;
                case Units.Temperature_R:
                    return base_units + FtoR;
                case Units.Temperature_C:
                    return (base_units - 32) * RtoK;
                case Units.Temperature_K:
                    return (base_units - 32) * RtoK + CtoK;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// A difference has no offset, so F and R share the base unchanged and C and K share one
        /// scaling: a rise of 10 K becomes 18 R, and 18 F becomes 10 C. 10 C taken as a span gives
        /// 18, but taken as a reading in ConvertTemperature it gives 50 F.
        /// </summary>
        private static double ConvertTemperatureDifferential(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.TemperatureDifferential_F:
                case Units.TemperatureDifferential_R:
                    base_units = value;
                    break;
                case Units.TemperatureDifferential_C:
                case Units.TemperatureDifferential_K:
                    base_units = value * KtoR;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.TemperatureDifferential_F:
                case Units.TemperatureDifferential_R:
                    return base_units;
                case Units.TemperatureDifferential_C:
                case Units.TemperatureDifferential_K:
                    return base_units * RtoK;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Seconds are the base, and a day is taken as 24 × 3600 = 86400 s: 1.5 days gives 129600
        /// s, which is 36 hours.
        /// </summary>
        private static double ConvertTime(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Time_sec:
                    base_units = value;
                    break;
                case Units.Time_min:
                    base_units = value * MINUTEtoSECOND;
                    break;
                case Units.Time_hour:
                    base_units = value * HOURtoSECOND;
                    break;
                case Units.Time_day:
                    base_units = value * 24 * HOURtoSECOND;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Time_sec:
                    return base_units;
                case Units.Time_min:
                    return base_units * SECONDtoMINUTE;
                case Units.Time_hour:
                    return base_units * SECONDtoHOUR;
                case Units.Time_day:
                    return base_units * SECONDtoHOUR / 24;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is feet per minute. Per-second values are divided by SECONDtoMINUTE (× 60) and
        /// per-hour values by HOURtoMINUTE (÷ 60). 60 mph → 60 × 5280 / 60 = 5280 ft/min → 5280 ×
        /// 0.3048 / 60, about 26.82 m/s.
        /// </summary>
        private static double ConvertVelocityLinear(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.VelocityLinear_ftMIN:
                    base_units = value;
                    break;
                case Units.VelocityLinear_ftSEC:
                    base_units = value / SECONDtoMINUTE;
                    break;
                case Units.VelocityLinear_ftHOUR:
                    base_units = value / HOURtoMINUTE;
                    break;
                case Units.VelocityLinear_mSEC:
                    base_units = value * MtoFT / SECONDtoMINUTE;
                    break;
                case Units.VelocityLinear_mileHOUR:
                    base_units = value * MILEtoFT / HOURtoMINUTE;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.VelocityLinear_ftMIN:
                    return base_units;
                case Units.VelocityLinear_ftSEC:
                    return base_units * SECONDtoMINUTE;
                case Units.VelocityLinear_ftHOUR:
                    return base_units * HOURtoMINUTE;
                case Units.VelocityLinear_mSEC:
                    return base_units * FTtoM * SECONDtoMINUTE;
                case Units.VelocityLinear_mileHOUR:
                    return base_units * FTtoMILE * HOURtoMINUTE;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is lbm per foot-hour. A pascal-second, a kilogram per metre-second, is
        /// multiplied by 2.20462, divided by 3.28084 and divided by 1/3600, giving about 2419.1
        /// lbm/(ft·h).
        /// </summary>
        private static double ConvertViscosityDynamic(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.ViscosityDynamic_lbmFTHOUR:
                    base_units = value;
                    break;
                case Units.ViscosityDynamic_lbmFTSEC:
                    base_units = value * HOURtoSECOND;
                    break;
                case Units.ViscosityDynamic_Pas:
                    base_units = value * KGtoLBM / MtoFT / SECONDtoHOUR;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.ViscosityDynamic_lbmFTHOUR:
                    return base_units;
                case Units.ViscosityDynamic_lbmFTSEC:
                    return base_units / HOURtoSECOND;
                case Units.ViscosityDynamic_Pas:
                    return base_units * LBMtoKG / FTtoM / HOURtoSECOND;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Cubic inches are the base. 1 gallon becomes 231 in³, then × IN3toLITER, about 3.7854 L.
        /// </summary>
        private static double ConvertVolume(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.Volume_in3:
                    base_units = value;
                    break;
                case Units.Volume_gal:
                    base_units = value * GALLONtoIN3;
                    break;
                case Units.Volume_ft3:
                    base_units = value * FT3toIN3;
                    break;
                case Units.Volume_mm3:
                    base_units = value * MM3toIN3;
                    break;
                case Units.Volume_liter:
                    base_units = value * LITERtoIN3;
                    break;
                case Units.Volume_m3:
                    base_units = value * M3toIN3;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Volume_in3:
                    return base_units;
                case Units.Volume_gal:
                    return base_units * IN3toGALLON;
                case Units.Volume_ft3:
                    return base_units * IN3toFT3;
                case Units.Volume_mm3:
                    return base_units * IN3toMM3;
                case Units.Volume_liter:
                    return base_units * IN3toLITER;
                case Units.Volume_m3:
                    return base_units * IN3toM3;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// The base is ft³ per lbm. 1 m³/kg is about 16.0185 ft³/lbm; the density factor is reused
        /// because specific volume is the reciprocal of density.
        /// </summary>
        private static double ConvertVolumeSpecific(double value, Units unitsInput, Units unitsOutput)
        {
            double base_units;
            switch (unitsInput)
            {
                case Units.VolumeSpecific_ft3LBM:
                    base_units = value;
                    break;
                case Units.VolumeSpecific_m3KG:
                    base_units = value * LBMFT3toKGM3;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.VolumeSpecific_ft3LBM:
                    return base_units;
                case Units.VolumeSpecific_m3KG:
                    return base_units * KGM3toLBMFT3;
                default:
                    return double.NaN;
            }
        }
        /// <summary>
        /// Pounds are the base, and lbm and lbf share it, as do the two ounce units, so a weight
        /// counts as the mass that weighs it under standard gravity. Newtons to kilograms therefore
        /// goes N → lbf → the same number in lbm → kg, which divides by 4.4482216152605 /
        /// 0.45359237, about 9.80665: 9.80665 N gives 1 kg.
        /// </summary>
        private static double ConvertWeightOrMass(double value, Units unitsInput, Units unitsOutput)
        {
            // Conversion calculation uses: http://www.efunda.com/units/tables/mass_weight.cfm
            double base_units;
            switch (unitsInput)
            {
                case Units.Mass_lbm:
                case Units.Weight_lbf:
                    base_units = value;
                    break;
                case Units.Mass_ozm:
                case Units.Weight_oz:
                    base_units = value * OZtoLBM;
                    break;
                case Units.Weight_N:
                    base_units = value * NtoLBF;
                    break;
                case Units.Mass_kg:
                    base_units = value * KGtoLBM;
                    break;
                default:
                    throw new NotImplementedException();
            }
            switch (unitsOutput)
            {
                case Units.Mass_lbm:
                case Units.Weight_lbf:
                    return base_units;
                case Units.Mass_ozm:
                case Units.Weight_oz:
                    return base_units * LBMtoOZ;
                case Units.Weight_N:
                    return base_units * LBFtoN;
                case Units.Mass_kg:
                    return base_units * LBMtoKG;
                default:
                    return double.NaN;
            }
        }
        #endregion
    }
}
