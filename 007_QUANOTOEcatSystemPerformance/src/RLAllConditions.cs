/*
 * Carries one unit's selection inputs and results as a single mutable struct: job and item
 * identity, prices and quantity, air states for cooling and heating, outdoor and return air,
 * static pressures, the cooling, preheat, heat, WSHP and WSE fluid inputs, piping data, and the
 * weights, lengths, fan data, messages and drawing names a run writes back. SystemProperties keeps
 * one in RLCond and creates it with the default constructor. Every number therefore starts at
 * zero, every bool at false, and every string and array at null. Being a struct, each assignment
 * copies all of its fields.
 */
namespace QUANOTO.Ecat.SystemPerformance;

public struct RLAllConditions
{
    public short iProductID;
    public bool bEdit;
    public int iJobId;
    public int iItemNo;
    public int iUnitID;
    public string sTag;
    public string sPartNo;
    public string sSplitConfigAH;
    public string sSplitConfigAHTag;
    public string sSplitConfigCU;
    public string sSplitConfigCUTag;
    /// <summary>
    /// Prices are decimal while the engineering values are float, so arithmetic that mixes them
    /// needs an explicit cast; C# has no implicit conversion between the two types.
    /// </summary>
    public decimal cListPrice;
    public decimal cSpecialPrice;
    public decimal cSpecialPriceAHU;
    public decimal cSpecialPriceCU;
    public short iQty;
    // L1 Conditions
    public short iAltitude;
    public short iUnitAltitude;
    public int iCFM;
    public float nGrains;
    public float ndensity;
    public float nMADB;
    public float nMAWB;
    public float nHeatMaDB;
    public float nHeatMaWB;
    public float nHeatEntDB;
    public float nHeatEntWB;
    // Outdoor Air
    public int iOACFM;
    public float nOADB;
    public float nOAWB;
    public float nCondInletFA;
    public float nHeatOaDB;
    public float nHeatOaWB;

    // Return Air
    public int iRACfm;
    public float nRADB;
    public float nRAWB;
    public float nHeatRaDB;
    public float nHeatRaWB;

    public float nEvapBypass;
    public float nReturnBypass;
    // Static Pressure
    public float nSupplySP;
    public float nReturnSP;
    public float nDirtSp;
    public float nOutsideSP;
    public float nExhaustSp;
    public float nMinVAVSP;

    // Cooling Fluid Temp
    public string sFLType;
    public float nGlyPer;
    public float nFLTemp;
    public float nFLLeavingTemp;
    public float nFLGPM;
    public float nFLGPM2;
    public float nHeatFLGPM2;
    public float nSuction;
    // PreHeat Fluid Temp
    public string sPreHeatFLType;
    public float nPreHeatGlyPer;
    public float nPreHeatFLTemp;
    public float nPreHeatLVTemp;
    public float nPreHeatGPM;
    public float nPreHeatPSIG;
    public float nPreHeatLVTempDB;
    public float nPreHeatLVTempWB;

    // Heat
    public int iHeatMinCFMVAV;
    public string sHeatFLType;
    public float nHeatFLTemp;
    public float nHeatInLADB;
    public float nHeatGlyPer;
    public float nHeatGpm;

    public float nWSHPFLTemp;
    public float nWSHPGpm;
    public float nWSHPCoolingEWT;
    public float nWSHPHeatingEWT;
    public float nHeatPSIG;
    public short iHWType;
    public string sHWAlt;
    public string sHWVendor;
    // Output
    public bool bCondChanged;
    /// <summary>
    /// Several outputs are declared together on one line, but each is still a separate field with
    /// its own zero default.
    /// </summary>
    public float nTotalWeight, nShipWeight;
    public float nUnitBaseLength, nUnitTotalLength, nUnitSplit1Length, nUnitSplit2Length, nSAPlenumLength, nSAUnlinedLength, nRALinedLength,
        nRAPlenumLength;
    public string sUnitID;
    public float nReheatTemp;
    /// <summary>
    /// These are typed as object, so they can hold any value the run stores; readers must cast, and
    /// a cast to the wrong type throws InvalidCastException.
    /// </summary>
    public object vOutputData;
    public object vFanOutPut;
    public string sSupplyFanData;
    public string sReturnFanData;
    public string sReturnFanData_2;
    public string sMessage;
    /// <summary>
    /// Arrays are reference fields inside the struct, so a copy of the struct shares the same
    /// array, and a write to an element shows through both copies.
    /// </summary>
    public string[] s_IPLVOut;
    public string DwgSubmittal, DwgFront, DwgTop, DWGSide, CurbAdSB, CurbSB, CurbKD;
    public string[] AuxDWG;
    //Options
    public short iOptExFan;
    public short iOptHeatSizing;
    public short iOptElectricPreheat;
    public float nBuildingPD;
    public float nHeatBuildingPD;
    //Pipings
    public float nInitialFLTmp;
    public float nFinalFLTmp;
    public float nExternalFLVol;

    public float nHeatInitialFLTmp;
    public float nHeatFinalFLTmp;
    public float nHeatExternalFLVol;

    public float nPipingOpWeight;
    public float nPipingShipWeight;
    public decimal nPipingPrice;

    //Pipings2
    public float nHeatPipingOpWeight;
    public float nHeatPipingShipWeight;
    public decimal nHeatPipingPrice;

    public bool bRunFP;
    public string sPR2_Code;
    public int iRedCFM;
    public int iRedOACFM;
    public float nRedMADB;
    public float nRedMAWB;
    public short i208;
    public bool bCalcPiping;
    public short iSplitCount;
    public bool bDraftUnit;
    public float nCompCap;
    public string sSplitSysID;
    public bool bRNUnit;
    public string sEheatStageCode;
    public string sSuppEheatStageCode;
    public int lSplitID;
    public float nDischargeDT;
    public float nSuctionDT;
    public float nLiquidDT;
    public string[] sLineInfo; //liquid type,discharge type,suction type

    public short iWSE_Operation;
    public string sWSE_FLType;
    public float nWSE_GlyPer;
    public float nWSE_nFLTemp;
    /// <summary>
    /// nWSE_FLGPM is a string, unlike the other flow fields, so numeric use needs parsing.
    /// </summary>
    public string nWSE_FLGPM;
    public int nCompressorRPMHeatingMode;
    public int nCompressorRPMCoolingMode;
}
