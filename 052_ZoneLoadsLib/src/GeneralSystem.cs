/*
 * Defines named array positions and matching length constants for system parameter arrays, plus
 * two plain selector enums for flow type and cooling type. Each index enum names the slots of one
 * fixed-length array in declaration order. Its paired n-constant gives that length, or for heat
 * pumps the length of each run of ten. The copy code in equateclassforzll indexes these arrays
 * with plain integers, so inserting or reordering enum members changes which stored value a name
 * refers to.
 */
namespace ZoneLoadsLib
{
    /// <summary>
    /// Has no instance members; it serves only as an outer scope for the nested enums and
    /// constants.
    /// </summary>
    public class GeneralSystem
    {
        // Flow types
        public enum FlowTypes
        {
            /// <summary>
            /// Members take implicit values in declaration order, so inserting a member before
            /// VariableFlowID would change its value from 1.
            /// </summary>
            ConstantFlowID,                                     //	0
            VariableFlowID                          //	1
        }
        
        /// <summary>
        /// Members take the implicit values 0 through 4 in the order written.
        /// </summary>
        public enum CoolingTypes
        {
            CTChilledWater,  // cooling system is chilled water fed air handling unit
            CTAirCooled,  // cooling system is an air-cooled condensing unit
            CTWaterCooled,  // cooling system is a water-cooled condensing unit
            CTWellWater,  // cooling system is well water temperature fed air handling unit
            CTEvapCooled  // cooling system is an evaporative-cooled condensing unit
        } 
        /// <summary>
        /// Equals the five members of SPS2Indices and the value of nSPS2Values.
        /// </summary>
        public const int nConstantFlow = 5;

	public enum SPS2Indices                                     // system parameters part 2
	{
		XSysDesignSupCFM,                                       // 0
		XVAVMinFrac,                                            // 1
		XSysOutsideAirCFM,                                      // 2
		XPrimVAVCCMinTemp,                                      // 3
        XPrimVAVMinSupCFM                                       // 4
	}

	public const int nVariableFlow = 7;

	/// <summary>
	/// Four blocks of three slots, each block ordered supply, return, exhaust, so slot = 3 × block
	/// + fan position; for example XRetFanMtrEff is 3 × 3 + 1 = 10.
	/// </summary>
	public enum SFDIndices                                      // system for fan design
	{
		XSupFanTotalPres,                                       // 0
		XRetFanTotalPres,                                       // 1
		XExhFanTotalPres,                                       // 2
		XSupFanMinStatic,                                       // 3
		XRetFanMinStatic,                                       // 4
		XExhFanMinStatic,                                       // 5
		XSupFanEff,                                             // 6
		XRetFanEff,                                             // 7
		XExhFanEff,                                             // 8
		XSupFanMtrEff,                                          // 9
		XRetFanMtrEff,                                          // 10
		XExhFanMtrEff                                           // 11
	}

	/// <summary>
	/// Matches the twelve SFDIndices members; equatesystemsexceptzones copies exactly this many
	/// fanSpec.Value entries.
	/// </summary>
	public const int nSFDValues = 12;                               // # of SFD parameters

	/// <summary>
	/// Matches the five SPS2Indices members.
	/// </summary>
	public const int nSPS2Values = 5;

	public enum SSATIndices                                     // system supply air temperature
	{
		XSatFirstStage,                                         // 0
		XSatHeatExch,                                           // 1
		XSatSecondStage                                         // 2
	}

	/// <summary>
	/// Matches the three SSATIndices members.
	/// </summary>
	public const int nSSATValues = 3;                               // # of SSAT parameters

	public enum SHXIndices                                      // system heat exchangers
	{
		XSenHXEff,                                              // 0
		XLatHXEff                                               // 1
	}

	/// <summary>
	/// Matches the two SHXIndices members.
	/// </summary>
	public const int nSHXValues = 2;                                // # of system heat exchange parameters

	/// <summary>
	/// Seventeen slots: eleven single values, then two runs of three curve values at 11 to 13 and
	/// 14 to 16. Slot 0, XDXDesignCap, is the entry splitforzones rescales for each zone by that
	/// zone's share of supply airflow.
	/// </summary>
	public enum SDXIndices                                      // system direct expansion coils
	{
		XDXDesignCap,                                           // 0
		XDXDesignSST,                                           // 1
		XDXDesignSCT,                                           // 2
		XDXDesignOADBTemp,                                      // 3
		XDXDesignOAWBTemp,                                      // 4
		XDXDesignFullLoadEff,                                   // 5
		XDXUnloadThrRange,                                      // 6
		XDXSatCondRange,                                        // 7
		XDXMinSatCondTemp,                                      // 8
		XDXDesignCondEWT,                                       // 9
		XDXDesignCondLWT,                                       // 10
		XDXCapCurve1,                                           // 11
		XDXCapCurve2,                                           // 12
		XDXCapCurve3,                                           // 13
		XDXPowerCurve1,                                         // 14
		XDXPowerCurve2,                                         // 15
		XDXPowerCurve3                                          // 16
	}

	/// <summary>
	/// Matches the SDXIndices count; equatesystemsexceptzones copies DirectX.Value with a loop
	/// bound of the same 17.
	/// </summary>
	public const int nSDXValues = 17;                               // # of SDX parameters

	/// <summary>
	/// Thirty members in three runs of ten (the Temp, Cap and Pow names), so a member's value is 10
	/// × run + number − 1; XHPCap4 is 10 × 1 + 4 − 1 = 13.
	/// </summary>
	public enum SHPIndices                                      // system heat pump coils
	{
		XHPTemp1,                                               // 0
		XHPTemp2,                                               // 1
		XHPTemp3,                                               // 2
		XHPTemp4,                                               // 3
		XHPTemp5,                                               // 4
		XHPTemp6,                                               // 5
		XHPTemp7,                                               // 6
		XHPTemp8,                                               // 7
		XHPTemp9,                                               // 8
		XHPTemp10,                                              // 9
		XHPCap1,                                                // 10
		XHPCap2,                                                // 11
		XHPCap3,                                                // 12
		XHPCap4,                                                // 13
		XHPCap5,                                                // 14
		XHPCap6,                                                // 15
		XHPCap7,                                                // 16
		XHPCap8,                                                // 17
		XHPCap9,                                                // 18
		XHPCap10,                                               // 19
		XHPPow1,                                                // 20
		XHPPow2,                                                // 21
		XHPPow3,                                                // 22
		XHPPow4,                                                // 23
		XHPPow5,                                                // 24
		XHPPow6,                                                // 25
		XHPPow7,                                                // 26
		XHPPow8,                                                // 27
		XHPPow9,                                                // 28
		XHPPow10                                                // 29

	}

	/// <summary>
	/// Is 10, the length of one run of SHPIndices rather than its thirty members;
	/// equatesystemsexceptzones copies the heat-pump Value table as 3 rows by 10 columns, which
	/// holds the same thirty entries.
	/// </summary>
	public const int nSHPValues = 10;                               // # of SHP parameters

	/// <summary>
	/// Its two members match the two columns of BoosterFan that the zone copy code transfers for
	/// each zone slot.
	/// </summary>
	public enum BoosterFanVals
	{
		XPressure,                                              // 0
		XEfficiency                                             // 1
	}

    }
}
