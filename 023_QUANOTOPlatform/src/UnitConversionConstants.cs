/*
 * Holds multiplicative factors between engineering units, named source-to-target: a value in the
 * source unit times the factor gives the target unit, as in 10 ft × FTtoM = 3.048 m. The two
 * temperature offsets are the exception and are added instead. Many factors are built from others,
 * including ones declared further down. C# folds constants at compile time in any declaration
 * order, so moving a line is harmless, but a circular reference does not compile. Several related
 * values, such as HPtoW and HPtoKW, are separate literals, so changing one does not change the
 * other.
 */
namespace QUANOTO.Platform;

internal static class UnitConversionConstants
{
    // Dimensionless

    internal const double CtoK = 273.15;
    /// <summary>
    /// 459.67 is the offset between the Fahrenheit and Rankine scales, so it is added, not
    /// multiplied: 32 °F becomes 491.67 °R.
    /// </summary>
    internal const double FtoR = 459.67;
    /// <summary>
    /// Scales an absolute Rankine temperature, or any temperature difference, to kelvin: 491.67 °R
    /// × 5/9 = 273.15 K.
    /// </summary>
    internal const double RtoK = 5.0 / 9.0;
    internal const double KtoR = 1.8;
    internal const double HOURtoSECOND = 3600.0;
    /// <summary>
    /// Taken as the reciprocal of HOURtoSECOND, so editing that value moves both; 7200 s ×
    /// SECONDtoHOUR gives 2 h.
    /// </summary>
    internal const double SECONDtoHOUR = 1.0 / HOURtoSECOND;
    internal const double HOURtoMINUTE = 60.0;
    internal const double MINUTEtoHOUR = 1.0 / HOURtoMINUTE;
    internal const double MINUTEtoSECOND = 60.0;
    internal const double SECONDtoMINUTE = 1.0 / MINUTEtoSECOND;


    // Length Units

    internal const double INtoFT = 1.0 / 12.0;
    /// <summary>
    /// Metric lengths are built on exactly 25.4 mm per inch and 0.3048 m per foot; the mile factors
    /// use 5280 ft, which is 63360 in.
    /// </summary>
    internal const double INtoMM = 25.4;
    internal const double INtoCM = 2.54;
    internal const double INtoM = 0.0254;
    internal const double INtoKM = 0.0254 / 1000.0;
    internal const double INtoMILE = 1.0 / 63360.0;
    internal const double FTtoIN = 12.0;
    internal const double FTtoMM = 304.8;
    internal const double FTtoCM = 30.48;
    internal const double FTtoM = 0.3048;
    internal const double FTtoKM = 0.3048 / 1000.0;
    internal const double FTtoMILE = 1.0 / 5280.0;
    internal const double MILEtoIN = 63360.0;
    internal const double MILEtoFT = 5280.0;
    internal const double MMtoIN = 1.0 / 25.4;
    internal const double MMtoFT = 1.0 / 304.8;
    internal const double MMtoCM = 1.0 / 10.0;
    internal const double MMtoM = 1.0 / 1000.0;
    internal const double MMtoKM = 1.0 / 1000000.0;
    internal const double CMtoIN = 1.0 / 2.54;
    internal const double CMtoFT = 1.0 / 30.48;
    internal const double CMtoMM = 10.0;
    internal const double CMtoM = 1.0 / 100.0;
    internal const double CMtoKM = 1.0 / 100000.0;
    internal const double MtoIN = 1.0 / 0.0254;
    internal const double MtoFT = 1.0 / 0.3048;
    internal const double MtoMM = 1000.0;
    internal const double MtoCM = 100.0;
    internal const double MtoKM = 1.0 / 1000.0;
    internal const double KMtoIN = 1000.0 / 0.0254;
    internal const double KMtoFT = 1000.0 / 0.3048;
    internal const double KMtoMM = 1000000.0;
    internal const double KMtoCM = 100000.0;
    internal const double KMtoM = 1000.0;


    // Mass Units

    internal const double LBMtoGRAINS = 7000.0;
    internal const double LBMtoKG = 0.45359237;
    internal const double LBMtoOZ = 16.0;
    internal const double GRAINStoLBM = 1.0 / LBMtoGRAINS;


    
    /// <summary>
    /// The remaining mass factors chain through pounds-mass, so 1 gr is 1/7000 lbm ≈ 6.48e-5 kg,
    /// and 1 kg ≈ 35.27 oz.
    /// </summary>
    internal const double GRAINStoOZ = GRAINStoLBM * LBMtoOZ;
    internal const double GRAINStoKG = GRAINStoLBM * LBMtoKG;
    internal const double KGtoGRAINS = 1.0 / GRAINStoKG;
    internal const double KGtoLBM = 1.0 / LBMtoKG;
    internal const double KGtoOZ = LBMtoOZ / LBMtoKG;
    internal const double OZtoLBM = 1.0 / LBMtoOZ;
    internal const double OZtoGRAINS = LBMtoGRAINS * OZtoLBM;
    internal const double OZtoKG = LBMtoKG * OZtoLBM;


    /// <summary>
    /// Mass-flow factors combine a mass factor with the 3600 seconds in an hour: 3600 lbm/h ×
    /// LBMHRtoKGSEC = 0.45359237 kg/s.
    /// </summary>
    internal const double LBMHRtoKGSEC = LBMtoKG / HOURtoSECOND;
    internal const double KGSECtoLBMHR = KGtoLBM * HOURtoSECOND;


    // Area Units

    internal const double IN2toFT2 = INtoFT * INtoFT;
    /// <summary>
    /// Area factors are the square of the length factor and volume factors its cube, so 1 ft² is
    /// 144 in² and 1 ft³ is 1728 in³.
    /// </summary>
    internal const double IN2toM2 = INtoM * INtoM;
    internal const double IN2toMM2 = INtoMM * INtoMM;
    internal const double FT2toIN2 = FTtoIN * FTtoIN;
    internal const double FT2toM2 = FTtoM * FTtoM;
    internal const double FT2toMM2 = FTtoMM * FTtoMM;
    internal const double M2toIN2 = MtoIN * MtoIN;
    internal const double M2toFT2 = MtoFT * MtoFT;
    internal const double M2toMM2 = MtoMM * MtoMM;
    internal const double MM2toIN2 = MMtoIN * MMtoIN;
    internal const double MM2toFT2 = MMtoFT * MMtoFT;
    internal const double MM2toM2 = MMtoM * MMtoM;


    // Volume Units

    internal const double IN3toMM3 = INtoMM * INtoMM * INtoMM;
    internal const double IN3toM3 = INtoM * INtoM * INtoM;
    internal const double IN3toFT3 = INtoFT * INtoFT * INtoFT;
    /// <summary>
    /// A US gallon is 231 in³, so this literal is 1/231; GALLONtoIN3 below states the same relation
    /// as an exact value.
    /// </summary>
    internal const double IN3toGALLON = 0.00432900432900432900433;
    internal const double IN3toLITER = INtoCM * INtoCM * INtoCM / 1000.0;

    internal const double GALLONtoIN3 = 231.0;
    /// <summary>
    /// FT3toIN3 is declared below and is still resolved, giving 231/1728 ≈ 0.13368 ft³ per gallon.
    /// </summary>
    internal const double GALLONtoFT3 = GALLONtoIN3 / FT3toIN3;
    internal const double GALLONtoM3 = GALLONtoFT3 * FT3toM3;
    /// <summary>
    /// With IN3toLITER = 2.54³/1000 = 0.016387064, one gallon is 231 × 0.016387064 = 3.785411784 L.
    /// </summary>
    internal const double GALLONtoLITER = GALLONtoIN3 * IN3toLITER;
    internal const double GALLONtoMM3 = GALLONtoIN3 * IN3toMM3;
    internal const double FT3toIN3 = FTtoIN * FTtoIN * FTtoIN;
    internal const double FT3toGALLON = 1.0 / GALLONtoFT3;
    internal const double FT3toM3 = FTtoM * FTtoM * FTtoM;
    internal const double FT3toLITER = FTtoCM * FTtoCM * FTtoCM / 1000.0;
    internal const double FT3toMM3 = FTtoMM * FTtoMM * FTtoMM;
    internal const double MM3toIN3 = MMtoIN * MMtoIN * MMtoIN;
    internal const double MM3toFT3 = MMtoFT * MMtoFT * MMtoFT;
    internal const double MM3toGALLON = MM3toIN3 * IN3toGALLON;
    internal const double MM3toLITER = MMtoCM * MMtoCM * MMtoCM / 1000.0;
    internal const double MM3toM3 = MMtoM * MMtoM * MMtoM;
    internal const double LITERtoM3 = MMtoCM * MMtoCM * MMtoCM;
    internal const double LITERtoMM3 = 1.0 / MM3toLITER;
    internal const double LITERtoIN3 = CMtoIN * CMtoIN * CMtoIN * 1000.0;
    internal const double LITERtoGALLON = 1.0 / (GALLONtoIN3 * IN3toLITER);
    internal const double LITERtoFT3 = CMtoFT * CMtoFT * CMtoFT * 1000.0;
    internal const double M3toIN3 = MtoIN * MtoIN * MtoIN;
    internal const double M3toFT3 = MtoFT * MtoFT * MtoFT;
    internal const double M3toGALLON = 1.0 / GALLONtoM3;
    internal const double M3toLITER = MtoCM * MtoCM * MtoCM / 1000.0;
    internal const double M3toMM3 = MtoMM * MtoMM * MtoMM;


    // Pressure Units

    internal const double INH2OtoPA = 249.0889;
    internal const double INH2OtoKPA = 0.2490889;
    internal const double INH2OtoMPA = 0.0002490889;
    internal const double INH2OtoPSI = 0.03612729054970631450616587876098;
    internal const double INH2OtoLBFFT2 = 5.2023298391577086885798264633612;
    internal const double INH2OtoFT = 0.08333333333333333;
    internal const double INH2OtoINHG = 0.07355590276250012;
    internal const double INH2OtoMMHG = 1.868319930167503;
    internal const double PSItoPA = 6894.75729316836135628;
    internal const double PSItoKPA = 6.89475729316836135628;
    internal const double PSItoMPA = 0.00689475729316836135628;
    internal const double PSItoFT = 2.306658818454094400396;
    internal const double PSItoINH2O = 27.67990582144913280475;
    internal const double PSItoINHG = 2.0360204610776730408;
    internal const double PSItoMMHG = 51.71491971137288880356;
    internal const double KPAtoPA = 1000.0;
    internal const double KPAtoMPA = 1.0 / 1000.0;
    /// <summary>
    /// Kilopascal factors scale the pascal ones by 1000, and megapascal factors scale those by
    /// another 1000: 1 kPa ≈ 4.0146 inH2O and 1 MPa ≈ 4014.6 inH2O.
    /// </summary>
    internal const double KPAtoINH2O = PAtoINH2O * KPAtoPA;
    internal const double KPAtoINHG = PAtoINHG * KPAtoPA;
    internal const double KPAtoMMHG = PAtoMMHG * KPAtoPA;
    internal const double KPAtoPSI = PAtoPSI * KPAtoPA;
    internal const double KPAtoFT = PAtoFT * KPAtoPA;
    internal const double MPAtoPA = 1000000.0;
    internal const double MPAtoKPA = 1000.0;
    internal const double MPAtoINH2O = KPAtoINH2O * MPAtoKPA;
    internal const double MPAtoINHG = KPAtoINHG * MPAtoKPA;
    internal const double MPAtoMMHG = KPAtoMMHG * MPAtoKPA;
    internal const double MPAtoPSI = KPAtoPSI * MPAtoKPA;
    internal const double MPAtoFT = KPAtoFT * MPAtoKPA;
    /// <summary>
    /// In this section FT means feet of water, not length: 12 inH2O per foot, and 12 × 249.0889 =
    /// 2989.0668 Pa.
    /// </summary>
    internal const double FTtoPA = 2989.0668;
    internal const double FTtoKPA = 2.9890668;
    internal const double FTtoMPA = 0.0029890668;
    internal const double FTtoPSI = 0.4335274865964758;
    internal const double FTtoINH2O = 12.0;
    internal const double FTtoINHG = 0.8826708331500014;
    internal const double FTtoMMHG = 22.419839162010035;
    internal const double INHGtoINH2O = 1.0 / INH2OtoINHG;
    /// <summary>
    /// One inch of mercury is 25.4 mm of mercury, the same ratio as inches to millimetres.
    /// </summary>
    internal const double INHGtoMMHG = 25.4;
    internal const double INHGtoPSI = 1.0 / PSItoINHG;
    internal const double INHGtoPA = 3386.389;
    internal const double INHGtoKPA = 3.386389;
    internal const double INHGtoMPA = 0.003386389;
    internal const double INHGtoFT = 1.1329251658076025;
    internal const double MMHGtoINH2O = 1.0 / INH2OtoMMHG;
    internal const double MMHGtoINHG = 0.03937007874015748;
    internal const double MMHGtoPSI = 1.0 / PSItoMMHG;
    internal const double MMHGtoPA = 133.3224;
    internal const double MMHGtoKPA = MMHGtoPA * PAtoKPA;
    internal const double MMHGtoMPA = MMHGtoPA * PAtoMPA;
    internal const double MMHGtoFT = 0.04460335298455128;
    internal const double PAtoKPA = 1.0 / 1000.0;
    internal const double PAtoMPA = 1.0 / 1000000.0;
    /// <summary>
    /// Left-to-right evaluation makes this (1 / PSItoPA) × PSItoINH2O, a pascal-to-psi step
    /// followed by psi-to-inH2O: 1 Pa ≈ 0.0040146 inH2O.
    /// </summary>
    internal const double PAtoINH2O = 1.0 / PSItoPA * PSItoINH2O;
    internal const double PAtoINHG = 1.0 / PSItoPA * PSItoINHG;
    internal const double PAtoMMHG = 1.0 / PSItoPA * PSItoMMHG;
    internal const double PAtoPSI = 1.0 / PSItoPA;
    internal const double PAtoFT = PAtoPSI * PSItoFT;


    // Force Units

    internal const double KGFtoN = 9.80665;
    internal const double LBFtoN = 4.4482216152605;
    internal const double LBFtoOZ = 16.0;
    internal const double OZtoLBF = 1.0 / LBFtoOZ;
    /// <summary>
    /// Ounce-force factors go through pounds-force at 16 oz per lbf: 1 ozf ≈ 4.4482216 / 16 ≈
    /// 0.27801 N.
    /// </summary>
    internal const double OZtoN = OZtoLBF * LBFtoN;
    /// <summary>
    /// Inverts standard gravity, since one kilogram-force is 9.80665 N.
    /// </summary>
    internal const double NtoKGF = 1.0 / KGFtoN;
    internal const double NtoLBF = 1.0 / LBFtoN;
    internal const double NtoOZ = NtoLBF * LBFtoOZ;


    // Energy Units

    internal const double CALtoJ = 4.184;
    internal const double BTUtoKJ = 1.0543502644888888888888888888889;
    internal const double BTUtoJ = BTUtoKJ * 1000.0;
    /// <summary>
    /// Relies on KJtoBTU, which is declared on the next line; 1 J ≈ 9.4845e-4 BTU.
    /// </summary>
    internal const double JtoBTU = KJtoBTU / 1000.0;
    internal const double KJtoBTU = 1.0 / BTUtoKJ;
    internal const double JtoCAL = 1.0 / CALtoJ;
    /// <summary>
    /// A foot-pound-force per second is a power of 1.3558179483314004 W, and a watt is a joule per
    /// second, so the energy factor reuses that power value.
    /// </summary>
    internal const double FTLBFtoJ = FTLBFSECtoW;
    internal const double FTLBFtoNM = FTLBFtoJ;
    internal const double WtoNMSEC = 1.0;
    internal const double WtoHP = 1.0 / HPtoW;
    internal const double WtoBTUHR = 1.0 / BTUHRtoW;
    internal const double WtoMBH = 1.0 / MBHtoW;
    internal const double WtoKW = 1.0 / KWtoW;
    internal const double WtoFTLBFSEC = 0.73756214927726543010629258509138;
    internal const double WtoFTLBFMIN = 44.25372895663592585190614344497;
    /// <summary>
    /// Watts reach tons through horsepower: (1/745.6998716) × 2544.4333 / 12000 ≈ 2.8435e-4 tons
    /// per watt, about 1/3516.85.
    /// </summary>
    internal const double WtoTONS = WtoHP * HPtoTONS;


    // Power Units

    internal const double FTLBFSECtoW = 1.3558179483314004;
    internal const double FTLBFSECtoBTUHR = FTLBFSECtoW * WtoBTUHR;
    internal const double FTLBFSECtoMBH = FTLBFSECtoW * WtoMBH;
    internal const double FTLBFSECtoKW = FTLBFSECtoW * WtoKW;
    internal const double FTLBFSECtoHP = FTLBFSECtoW * WtoHP;
    internal const double FTLBFSECtoFTLBFMIN = FTLBFSECtoW * WtoFTLBFMIN;
    internal const double FTLBFSECtoTONS = FTLBFSECtoHP * HPtoTONS;
    internal const double FTLBFMINtoW = 1.0 / 44.25372895663592585190614344497;
    internal const double FTLBFMINtoBTUHR = FTLBFMINtoW * WtoBTUHR;
    internal const double FTLBFMINtoMBH = FTLBFMINtoW * WtoMBH;
    internal const double FTLBFMINtoKW = FTLBFMINtoW * WtoKW;
    internal const double FTLBFMINtoHP = FTLBFMINtoW * WtoHP;
    internal const double FTLBFMINtoFTLBFSEC = 1.0 / 60.0;
    internal const double FTLBFMINtoTONS = FTLBFMINtoHP * HPtoTONS;
    internal const double HPtoW = 745.6998715822701;
    internal const double HPtoBTUHR = 2544.43331868024615777;
    internal const double HPtoMBH = HPtoW * WtoMBH;
    internal const double HPtoKW = 0.7456998715822701;
    /// <summary>
    /// 1/0.0018181818… is 550 ft·lbf/s per horsepower; times 60 gives the 33000 ft·lbf/min below.
    /// </summary>
    internal const double HPtoFTLBFSEC = 1.0 / 0.0018181818181818181818181818181818 * 1.0;
    internal const double HPtoFTLBFMIN = 60.0 * HPtoFTLBFSEC;
    internal const double HPtoTONS = HPtoBTUHR * BTUHRtoTONS;
    internal const double BTUHRtoW = 0.29307110;
    internal const double BTUHRtoHP = WtoHP * BTUHRtoW;
    internal const double BTUHRtoMBH = 1.0 / 1000.0;
    internal const double BTUHRtoKW = WtoKW * BTUHRtoW;
    internal const double BTUHRtoFTLBFSEC = BTUHRtoW * WtoFTLBFSEC;
    internal const double BTUHRtoFTLBFMIN = FTLBFSECtoFTLBFMIN * BTUHRtoFTLBFSEC;
    /// <summary>
    /// A ton of refrigeration is 12000 BTU/h, which also makes TONStoMBH 12 and MBHtoTONS
    /// 1000/12000 = 1/12.
    /// </summary>
    internal const double BTUHRtoTONS = 1.0 / 12000.0;
    internal const double MBHtoBTUHR = 1000.0;
    /// <summary>
    /// MBH is thousands of BTU/h, so 1 MBH = 1000 × 0.2930711 = 293.0711 W, matching the separate
    /// MBHtoKW literal 0.2930711.
    /// </summary>
    internal const double MBHtoW = 1000.0 * BTUHRtoW;
    internal const double MBHtoHP = MBHtoW * WtoHP;
    internal const double MBHtoKW = 0.2930711;
    internal const double MBHtoFTLBFSEC = MBHtoW * WtoFTLBFSEC;
    internal const double MBHtoFTLBFMIN = MBHtoW * WtoFTLBFMIN;
    internal const double MBHtoTONS = MBHtoBTUHR * BTUHRtoTONS;
    internal const double KWtoMBH = 1.0 / MBHtoKW;
    internal const double KWtoW = 1000.0;
    internal const double KWtoBTUHR = KWtoW * WtoBTUHR;
    internal const double KWtoHP = 1.0 / HPtoKW;
    /// <summary>
    /// Evaluated as (1 / 1.3558179483314004) × 1000, about 737.56 ft·lbf/s per kW.
    /// </summary>
    internal const double KWtoFTLBFSEC = 1.0 / 1.3558179483314004 * KWtoW;
    internal const double KWtoFTLBFMIN = WtoFTLBFMIN * KWtoW;
    internal const double KWtoTONS = KWtoBTUHR * BTUHRtoTONS;
    internal const double TONStoW = 3516.8531999999995914383787869573;
    internal const double TONStoHP = 4.71617782706296075229560940723196;
    internal const double TONStoMBH = 12.0;
    internal const double TONStoKW = TONStoW * WtoKW;
    internal const double TONStoFTLBFSEC = 2593.8978048846284011950881254466;
    internal const double TONStoFTLBFMIN = 155633.8682930777040717052875268;
    /// <summary>
    /// Tons reach BTU/h through horsepower: 4.7161778 × 2544.4333 ≈ 12000.
    /// </summary>
    internal const double TONStoBTUHR = 4.71617782706296075229560940723196 * HPtoBTUHR;

    /// <summary>
    /// Inverts LStoCFM, which is 1/0.4719474432, so 1 CFM = 0.4719474432 L/s: the 28.316846592 L in
    /// a cubic foot spread over 60 s.
    /// </summary>
    internal const double CFMtoLS = 1.0 / LStoCFM;
    /// <summary>
    /// This literal is the number of gallons in a cubic foot, 1728/231 ≈ 7.4805, the same ratio as
    /// FT3toGALLON.
    /// </summary>
    internal const double CFMtoGPM = 7.48051948051948;
    internal const double LStoCFM = 1.0 / 0.4719474432;
    /// <summary>
    /// Litres per second become gallons per minute through LITERtoGALLON ≈ 0.264172 and 60 s per
    /// minute: 1 L/s ≈ 15.85 GPM.
    /// </summary>
    internal const double LStoGPM = LITERtoGALLON * MINUTEtoSECOND;
    internal const double GPMtoLS = 1.0 / LStoGPM;
    internal const double GPMtoCFM = 1.0 / CFMtoGPM;


    /// <summary>
    /// Density factors divide a mass factor by a cubed length: 1 lbm/ft³ = 0.45359237 / 0.3048³ ≈
    /// 16.018 kg/m³.
    /// </summary>
    internal const double LBMFT3toKGM3 = LBMtoKG / (FTtoM * FTtoM * FTtoM);
    internal const double KGM3toLBMFT3 = KGtoLBM * (FTtoM * FTtoM * FTtoM);
    /// <summary>
    /// Specific volume is the reciprocal of density, so its ft³/lbm-to-m³/kg factor is the inverse
    /// density factor: 1 ft³/lbm ≈ 0.062428 m³/kg.
    /// </summary>
    internal const double FT3LBMtoM3KG = KGM3toLBMFT3;
    internal const double M3KGtoFT3LBM = LBMFT3toKGM3;


    /// <summary>
    /// EER in BTU/h per watt becomes COP through the BTUHRtoW value: EER 12 × 0.2930711 ≈ 3.517.
    /// </summary>
    internal const double EERtoCOP = 0.29307110;
    internal const double KWTONtoEER = 12.0;
    internal const double EERtoKWTON = 1.0 / 12.0;
    internal const double COPtoEER = 3.412141285851795490884480695848190268504239880418;
    internal const double COPtoKWTON = 0.28434510715431627424070672465401668904201998960683;
    internal const double KWTONtoCOP = 3.5168532;
    internal const double HOURFT2FBTUtoM2KW = 0.1761101657584115703025;
    internal const double M2KWtoHOURFT2FBTU = 1.0 / HOURFT2FBTUtoM2KW;
    /// <summary>
    /// A Rankine degree is the same size as a Fahrenheit degree, so resistances per degree convert
    /// with the same factor.
    /// </summary>
    internal const double HOURFT2RBTUtoM2KW = HOURFT2FBTUtoM2KW;
    internal const double M2KWtoHOURFT2RBTU = M2KWtoHOURFT2FBTU;

    /// <summary>
    /// Percent and fraction differ by a factor of 100: 0.25 × FRACTIONtoPERCENT = 25.
    /// </summary>
    internal const double FRACTIONtoPERCENT = 100.0;
    internal const double PERCENTtoFRACTION = 1.0 / FRACTIONtoPERCENT;
}
