/*
 * Plain field record of the defaults for one unit: cabinet size and dimensions, the Cond, Cond2
 * and Comb motors, EvapCond pumps, per-voltage FLA and LRA values, airflow and static-pressure
 * limits, fluid temperature, velocity and glycol limits, and efficiency ratings. SystemProperties
 * creates one in its constructor and holds it in ud. Until something fills it, every number is
 * zero and every string null.
 */
using QUANOTO.FeatureStrings;
using System.Security.Cryptography;

namespace QUANOTO.Ecat.SystemPerformance;

public class UnitDefaults
{
    //RTU DEFAULTS
    public string sUnitSize;
    public string sDescription;
    public string sCabinetSize;
    public string sCabinetFlow;
    public float nCabWidth;
    public float nCabHeight;
    public float nCabLength;

    public int lCondDefaultCFM;
    public int lCondDefaultCFMLow;
    public float nCondHP;
    public float nCond2HP;
    public float nCombHP;
    public short iNumCondMotors;
    public short iNumCond2Motors;
    public short iNumCombMotors;

    public float nEvapCondInArea;
    public float nEvapGPM;
    public float nCondGPM;

    public float nWSHPCoolingEWT;
    public float nWSHPHeatingEWT;

    public float nEvapCondPmpHp;
    public short nEvapCondPmpQty;
    public float nEvapCondPmpWatts;
    public float nEvapCondPmpGPM;

    /// <summary>
    /// The fields ending in 2 mirror the first pump set field for field, including the short
    /// quantity.
    /// </summary>
    public float nEvapCondPmpHp2;
    public short nEvapCondPmpQty2;
    public float nEvapCondPmpWatts2;
    public float nEvapCondPmpGPM2;

    public float nLowCombHP;
    public float nHighCombHP;
    public float nExHighCombHP;
    public float nMedCombHP;
    public short iNumCombMtrExHi;
    public short iNumCombMtrHi;
    public short iNumCombMtrLo;
    public short iNumCombMtrMed;

    /// <summary>
    /// The Cond and Cond2 amp groups have one field for each of 208, 230, 380, 460 and 575.
    /// </summary>
    public float nCondFLA208;
    public float nCondFLA230;
    public float nCondFLA380;
    public float nCondFLA460;
    public float nCondFLA575;
    public float nCond2FLA208;
    public float nCond2FLA230;
    public float nCond2FLA380;
    public float nCond2FLA460;
    public float nCond2FLA575;

    public float nCondPFLA208;
    public float nCondPFLA230;
    public float nCondPFLA380;
    public float nCondPFLA460;
    public float nCondPFLA575;

    /// <summary>
    /// The Comb amp groups use 230, 380, 480 and 575 instead: there is no 208 field, and 480 stands
    /// where the others have 460, so code that switches on voltage has to treat these groups
    /// separately.
    /// </summary>
    public float nLowCombFLA230;
    public float nLowCombFLA380;
    public float nLowCombFLA480;
    public float nLowCombFLA575;
    public float nMedCombFLA230;
    public float nMedCombFLA380;
    public float nMedCombFLA480;
    public float nMedCombFLA575;
    public float nHighCombFLA230;
    public float nHighCombFLA380;
    public float nHighCombFLA480;
    public float nHighCombFLA575;

    /// <summary>
    /// The LRA fields give Comp1 and Comp2 each the same five voltage suffixes as the Cond groups.
    /// </summary>
    public float nComp1LRA208;
    public float nComp1LRA230;
    public float nComp1LRA380;
    public float nComp1LRA460;
    public float nComp1LRA575;
    public float nComp2LRA208;
    public float nComp2LRA230;
    public float nComp2LRA380;
    public float nComp2LRA460;
    public float nComp2LRA575;

    public float nStdESP;
    public float nReturnSP;
    public float nMaxESP;
    public float nMaxTSP;
    public int lEvapDefaultCFM;
    public int lEvapMaxCFM;
    public int lEvapMinCFM;
    public float nEvapFaceArea;
    public short iEvapRows;
    public float nMinCoolWaterTemp;
    public float nMaxCoolWaterTemp;
    public float nMinHeatWaterTemp;
    public float nMaxHeatWaterTemp;
    public float nCondWatts;
    public float nCondWattsLow;
    public float nMiscWatts;
    public float nMinSuctionTemp;
    public float nMaxSuctionTemp;
    public float nGasLowHeatMBH;
    public float nMinGlyCoolTemp;
    public float nMaxGlyCoolTemp;
    public float nMinGlyHeatTemp;
    public float nMaxGlyHeatTemp;
    public float nHGBPSuction;
    public float nMaxHeatTemp;
    public float nMaxHeat_LDB;
    public float nMinflFPS;
    public float nMaxflFPS;
    public float nGlyMinflFPS;
    public float nGlyMaxflFPS;
    public float nGlyMinPercent;
    public float nGlyMaxPercent;
    public float nARIEER;
    public float nCompARIEER;
    public float nARIEER_Bitzer1;
    public float nCompARIEER_Bitzer1;
    public float nARIEER_Bitzer2;
    public float nCompARIEER_Bitzer2;
    public float nCompEER_1;
    public float nCompEER_234;
    public float nHSPF_1;
    public float nHSPF_234;
    public float nMaxAmps;
    /// <summary>
    /// The sEER_ fields are float despite the s prefix, so they hold numbers, not strings.
    /// </summary>
    public float sEER_19;
    public float sEER_234;
    public float sEER_1;
    public float sEER_2;
    public float sEER_3;
    public float sEER_4;
    public float sEER_8;
    public float sEER_9;
    public float sEER_A;
    public float sEER_C;
    public float nHSPF_A;
    public float nHSPF_C;
}
