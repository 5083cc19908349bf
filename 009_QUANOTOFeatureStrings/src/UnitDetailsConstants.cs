/*
 * Holds compile-time string constants, grouped by product (Rooftop, Gen2 Rooftop, Low Cost, Split
 * B and Y, Packed H3V3 and WSHP). Each constant is a set of single-character codes for one option
 * of a lettered feature string field. A string with several characters lists every code that
 * carries that option. The same code can therefore appear in constants from different groups: 'G'
 * is in both the two-fan and the two-VFD field 3A strings. The class has no methods or state.
 * Because the members are internal const, each value is copied into the code that uses it at
 * compile time, so a change takes effect only once that code is rebuilt.
 */
namespace QUANOTO.FeatureStrings
{
    /// <summary>
    /// Voltaire string defining the options that do not have any dependancy on any other part of the feature string
    /// </summary>
    public class UnitDetailsConstants
    {
        /// <summary>
        /// The four fan-count strings are disjoint and together cover the same 28 characters as the
        /// five VFD-count strings. Each code therefore falls in exactly one fan count and exactly
        /// one VFD count: '0' is one fan with no VFD, and 'G' is two fans with two VFDs.
        /// </summary>
        internal const string F3A_Rooftop_SA_1Fan = "0DNW";
        internal const string F3A_Rooftop_SA_2Fans = "AEGPQYZ";
        internal const string F3A_Rooftop_SA_3Fans = "BHJRS12";
        internal const string F3A_Rooftop_SA_4Fans = "CKLMTUV345";
        /// <summary>
        /// For every code, the VFD count in these strings is no greater than its fan count. For
        /// example, each one-fan code is either '0', which is no VFD, or a member of the one-VFD
        /// string.
        /// </summary>
        internal const string F3A_Rooftop_SA_1VFD = "DEHKNPRTWY13";
        internal const string F3A_Rooftop_SA_2VFDs = "GMQVZ5";
        internal const string F3A_Rooftop_SA_3VFDs = "JS2";
        internal const string F3A_Rooftop_SA_4VFDs = "LU4";
        internal const string F3A_Rooftop_SA_NoVFDs = "0ABC";
        /// <summary>
        /// The two speed strings are disjoint and hold 12 codes each. A code found in neither, such
        /// as 'D', matches no speed constant.
        /// </summary>
        internal const string F3C_Rooftop_SA_1760RPM = "ACFJLNQSUWZ2";
        internal const string F3C_Rooftop_SA_1170RPM = "0BEHKMPRTVY1";
        internal const string F4C_Rooftop_EnthalpyHeatwheel = "ABCDJKLM";
        internal const string F4C_Rooftop_SensibleHeatwheel = "EFGHNPQR";
        /// <summary>
        /// The return and exhaust fan strings are identical, as are the field 5C and 6C speed
        /// strings. Only the exhaust field has a '0' constant for no fans.
        /// </summary>
        internal const string F5A_Rooftop_RA_1Fan = "ACGK";
        internal const string F5A_Rooftop_RA_2Fans = "BDEHJLM";
        internal const string F5C_Rooftop_RA_1170RPM = "ACLNQS";
        internal const string F5C_Rooftop_RA_1760RPM = "BDMPRT";
        internal const string F6A_Rooftop_EA_NoFans = "0";
        internal const string F6A_Rooftop_EA_1Fan = "ACGK";
        internal const string F6A_Rooftop_EA_2Fans = "BDEHJLM";
        /// <summary>
        /// These are separate constants from the return speed strings, so editing one pair leaves
        /// the other unchanged.
        /// </summary>
        internal const string F6C_Rooftop_EA_1170RPM = "ACLNQS";
        internal const string F6C_Rooftop_EA_1760RPM = "BDMPRT";

        // Gen2 Rooftop Unit Detail constants
        internal const string F3A_Rooftop2_SA_1Fan = "0";
        /// <summary>
        /// Gen2 counts use one code per value in the order 0, A–H, J–N, P–W, Y, Z, 1–4, skipping I,
        /// O and X. A supply count of n maps to the nth code: 1 fan is '0', 2 fans 'A', 10 fans 'J'
        /// and 28 fans '4'.
        /// </summary>
        internal const string F3A_Rooftop2_SA_2Fans = "A";
        internal const string F3A_Rooftop2_SA_3Fans = "B";
        internal const string F3A_Rooftop2_SA_4Fans = "C";
        internal const string F3A_Rooftop2_SA_5Fans = "D";
        internal const string F3A_Rooftop2_SA_6Fans = "E";
        internal const string F3A_Rooftop2_SA_7Fans = "F";
        internal const string F3A_Rooftop2_SA_8Fans = "G";
        internal const string F3A_Rooftop2_SA_9Fans = "H";
        internal const string F3A_Rooftop2_SA_10Fans = "J";
        internal const string F3A_Rooftop2_SA_11Fans = "K";
        internal const string F3A_Rooftop2_SA_12Fans = "L";
        internal const string F3A_Rooftop2_SA_13Fans = "M";
        internal const string F3A_Rooftop2_SA_14Fans = "N";
        internal const string F3A_Rooftop2_SA_15Fans = "P";
        internal const string F3A_Rooftop2_SA_16Fans = "Q";
        internal const string F3A_Rooftop2_SA_17Fans = "R";
        internal const string F3A_Rooftop2_SA_18Fans = "S";
        internal const string F3A_Rooftop2_SA_19Fans = "T";
        internal const string F3A_Rooftop2_SA_20Fans = "U";
        internal const string F3A_Rooftop2_SA_21Fans = "V";
        internal const string F3A_Rooftop2_SA_22Fans = "W";
        internal const string F3A_Rooftop2_SA_23Fans = "Y";
        internal const string F3A_Rooftop2_SA_24Fans = "Z";
        internal const string F3A_Rooftop2_SA_25Fans = "1";
        internal const string F3A_Rooftop2_SA_26Fans = "2";
        internal const string F3A_Rooftop2_SA_27Fans = "3";
        internal const string F3A_Rooftop2_SA_28Fans = "4";

        /// <summary>
        /// Supply VFD codes form four blocks of five in that same order: 0–D, E–J, K–P and Q–U.
        /// Each block opens with a no-VFD code, followed by one to four fans per VFD. So 'H', the
        /// fourth code of the second block, means three fans per VFD.
        /// </summary>
        internal const string F3B_Rooftop2_SA_NoVFDs = "0EKQ";
        internal const string F3B_Rooftop2_SA_1FanPerVfd = "AFLR";
        internal const string F3B_Rooftop2_SA_2FansPerVfd = "BGMS";
        internal const string F3B_Rooftop2_SA_3FansPerVfd = "CHNT";
        internal const string F3B_Rooftop2_SA_4FansPerVfd = "DJPU";
        /// <summary>
        /// This string overlaps the fans-per-VFD strings. A single code such as 'B' matches both
        /// this constant and the two-fans-per-VFD one.
        /// </summary>
        internal const string F3B_Rooftop2_SA_StandardVFDs = "ABCDGHJKLMNPRSTU";

        /// <summary>
        /// Supply horsepower codes follow the same order starting at '0' for 0.25 Hp. The 19 steps
        /// end at 'T' for 75 Hp.
        /// </summary>
        internal const string F3E_Rooftop2_SA_025Hp = "0";
        internal const string F3E_Rooftop2_SA_033Hp = "A";
        internal const string F3E_Rooftop2_SA_050Hp = "B";
        internal const string F3E_Rooftop2_SA_075Hp = "C";
        internal const string F3E_Rooftop2_SA_1Hp = "D";
        internal const string F3E_Rooftop2_SA_1AndHalfHp = "E";
        internal const string F3E_Rooftop2_SA_2Hp = "F";
        internal const string F3E_Rooftop2_SA_3Hp = "G";
        internal const string F3E_Rooftop2_SA_5Hp = "H";
        internal const string F3E_Rooftop2_SA_7AndHalfHp = "J";
        internal const string F3E_Rooftop2_SA_10Hp = "K";
        internal const string F3E_Rooftop2_SA_15Hp = "L";
        internal const string F3E_Rooftop2_SA_20Hp = "M";
        internal const string F3E_Rooftop2_SA_25Hp = "N";
        internal const string F3E_Rooftop2_SA_30Hp = "P";
        internal const string F3E_Rooftop2_SA_40Hp = "Q";
        internal const string F3E_Rooftop2_SA_50Hp = "R";
        internal const string F3E_Rooftop2_SA_60Hp = "S";
        internal const string F3E_Rooftop2_SA_75Hp = "T";

        /// <summary>
        /// Return counts start at 0 fans, so n fans is the code at position n+1: 0 fans is '0', 1
        /// fan 'A' and 25 fans '2'. Codes '3' and '4' do not appear.
        /// </summary>
        internal const string F5A_Rooftop2_RA_0Fans = "0";
        internal const string F5A_Rooftop2_RA_1Fan = "A";
        internal const string F5A_Rooftop2_RA_2Fans = "B";
        internal const string F5A_Rooftop2_RA_3Fans = "C";
        internal const string F5A_Rooftop2_RA_4Fans = "D";
        internal const string F5A_Rooftop2_RA_5Fans = "E";
        internal const string F5A_Rooftop2_RA_6Fans = "F";
        internal const string F5A_Rooftop2_RA_7Fans = "G";
        internal const string F5A_Rooftop2_RA_8Fans = "H";
        internal const string F5A_Rooftop2_RA_9Fans = "J";
        internal const string F5A_Rooftop2_RA_10Fans = "K";
        internal const string F5A_Rooftop2_RA_11Fans = "L";
        internal const string F5A_Rooftop2_RA_12Fans = "M";
        internal const string F5A_Rooftop2_RA_13Fans = "N";
        internal const string F5A_Rooftop2_RA_14Fans = "P";
        internal const string F5A_Rooftop2_RA_15Fans = "Q";
        internal const string F5A_Rooftop2_RA_16Fans = "R";
        internal const string F5A_Rooftop2_RA_17Fans = "S";
        internal const string F5A_Rooftop2_RA_18Fans = "T";
        internal const string F5A_Rooftop2_RA_19Fans = "U";
        internal const string F5A_Rooftop2_RA_20Fans = "V";
        internal const string F5A_Rooftop2_RA_21Fans = "W";
        internal const string F5A_Rooftop2_RA_22Fans = "Y";
        internal const string F5A_Rooftop2_RA_23Fans = "Z";
        internal const string F5A_Rooftop2_RA_24Fans = "1";
        internal const string F5A_Rooftop2_RA_25Fans = "2";
        
        /// <summary>
        /// Return VFD codes start with '0' alone, then four blocks of five (A–E, F–K, L–Q, R–V),
        /// each opening with a no-VFD code. The blocks are shifted against the supply ones, so 'E'
        /// means no VFD in field 3B but four fans per VFD here.
        /// </summary>
        internal const string F5B_Rooftop2_RA_NoVFDs = "0AFLR";
        internal const string F5B_Rooftop2_RA_1FanPerVfd = "BGMS";
        internal const string F5B_Rooftop2_RA_2FansPerVfd = "CHNT";
        internal const string F5B_Rooftop2_RA_3FansPerVfd = "DJPU";
        internal const string F5B_Rooftop2_RA_4FansPerVfd = "EKQV";

        /// <summary>
        /// Return horsepower starts at 'A' instead of '0', one code later than supply. So 1 Hp is
        /// 'E' here but 'D' in field 3E, and 75 Hp ends at 'U'.
        /// </summary>
        internal const string F5E_Rooftop2_RA_025Hp = "A";
        internal const string F5E_Rooftop2_RA_033Hp = "B";
        internal const string F5E_Rooftop2_RA_050Hp = "C";
        internal const string F5E_Rooftop2_RA_075Hp = "D";
        internal const string F5E_Rooftop2_RA_1Hp = "E";
        internal const string F5E_Rooftop2_RA_1AndHalfHp = "F";
        internal const string F5E_Rooftop2_RA_2Hp = "G";
        internal const string F5E_Rooftop2_RA_3Hp = "H";
        internal const string F5E_Rooftop2_RA_5Hp = "J";
        internal const string F5E_Rooftop2_RA_7AndHalfHp = "K";
        internal const string F5E_Rooftop2_RA_10Hp = "L";
        internal const string F5E_Rooftop2_RA_15Hp = "M";
        internal const string F5E_Rooftop2_RA_20Hp = "N";
        internal const string F5E_Rooftop2_RA_25Hp = "P";
        internal const string F5E_Rooftop2_RA_30Hp = "Q";
        internal const string F5E_Rooftop2_RA_40Hp = "R";
        internal const string F5E_Rooftop2_RA_50Hp = "S";
        internal const string F5E_Rooftop2_RA_60Hp = "T";
        internal const string F5E_Rooftop2_RA_75Hp = "U";

        /// <summary>
        /// These exhaust count codes repeat the return count strings value for value, as separate
        /// constants.
        /// </summary>
        internal const string F6A_Rooftop2_EA_0Fans = "0";
        internal const string F6A_Rooftop2_EA_1Fan = "A";
        internal const string F6A_Rooftop2_EA_2Fans = "B";
        internal const string F6A_Rooftop2_EA_3Fans = "C";
        internal const string F6A_Rooftop2_EA_4Fans = "D";
        internal const string F6A_Rooftop2_EA_5Fans = "E";
        internal const string F6A_Rooftop2_EA_6Fans = "F";
        internal const string F6A_Rooftop2_EA_7Fans = "G";
        internal const string F6A_Rooftop2_EA_8Fans = "H";
        internal const string F6A_Rooftop2_EA_9Fans = "J";
        internal const string F6A_Rooftop2_EA_10Fans = "K";
        internal const string F6A_Rooftop2_EA_11Fans = "L";
        internal const string F6A_Rooftop2_EA_12Fans = "M";
        internal const string F6A_Rooftop2_EA_13Fans = "N";
        internal const string F6A_Rooftop2_EA_14Fans = "P";
        internal const string F6A_Rooftop2_EA_15Fans = "Q";
        internal const string F6A_Rooftop2_EA_16Fans = "R";
        internal const string F6A_Rooftop2_EA_17Fans = "S";
        internal const string F6A_Rooftop2_EA_18Fans = "T";
        internal const string F6A_Rooftop2_EA_19Fans = "U";
        internal const string F6A_Rooftop2_EA_20Fans = "V";
        internal const string F6A_Rooftop2_EA_21Fans = "W";
        internal const string F6A_Rooftop2_EA_22Fans = "Y";
        internal const string F6A_Rooftop2_EA_23Fans = "Z";
        internal const string F6A_Rooftop2_EA_24Fans = "1";
        internal const string F6A_Rooftop2_EA_25Fans = "2";

        /// <summary>
        /// Same blocks as the return VFD strings: 'K' is four fans per VFD and 'F' is no VFD.
        /// </summary>
        internal const string F6B_Rooftop2_EA_NoVFDs = "0AFLR";
        internal const string F6B_Rooftop2_EA_1FanPerVfd = "BGMS";
        internal const string F6B_Rooftop2_EA_2FansPerVfd = "CHNT";
        internal const string F6B_Rooftop2_EA_3FansPerVfd = "DJPU";
        internal const string F6B_Rooftop2_EA_4FansPerVfd = "EKQV";

        /// <summary>
        /// Exhaust horsepower uses the return mapping, so 1 Hp is 'E' and 75 Hp is 'U'.
        /// </summary>
        internal const string F6E_Rooftop2_EA_025Hp = "A";
        internal const string F6E_Rooftop2_EA_033Hp = "B";
        internal const string F6E_Rooftop2_EA_050Hp = "C";
        internal const string F6E_Rooftop2_EA_075Hp = "D";
        internal const string F6E_Rooftop2_EA_1Hp = "E";
        internal const string F6E_Rooftop2_EA_1AndHalfHp = "F";
        internal const string F6E_Rooftop2_EA_2Hp = "G";
        internal const string F6E_Rooftop2_EA_3Hp = "H";
        internal const string F6E_Rooftop2_EA_5Hp = "J";
        internal const string F6E_Rooftop2_EA_7AndHalfHp = "K";
        internal const string F6E_Rooftop2_EA_10Hp = "L";
        internal const string F6E_Rooftop2_EA_15Hp = "M";
        internal const string F6E_Rooftop2_EA_20Hp = "N";
        internal const string F6E_Rooftop2_EA_25Hp = "P";
        internal const string F6E_Rooftop2_EA_30Hp = "Q";
        internal const string F6E_Rooftop2_EA_40Hp = "R";
        internal const string F6E_Rooftop2_EA_50Hp = "S";
        internal const string F6E_Rooftop2_EA_60Hp = "T";
        internal const string F6E_Rooftop2_EA_75Hp = "U";

        /// <summary>
        /// Field 1B: Power Exhaust option constants for Low Cost product.
        /// </summary>
        internal const string F1B_LC_PowerExhaustPremiumEfficiency = "";
        internal const string F1B_LC_PowerExhaustStandardEfficiency = "";
        internal const string F1B_LC_NoPowerExhaust = "0";

        /// <summary>
        /// Field 5A: Unit Supply Fan constants for Low Cost product.
        /// </summary>
        internal const string F5A_LC_ThreePhaseSupplyMotor = "";
        internal const string F5A_LC_SupplyPremiumEfficiency = "";
        internal const string F5A_LC_SupplyStandardEfficiency = "";
        internal const string F5A_LC_NoSupplyBlower = "0";

        // Split B and Y unit details constants
        /// <summary>
        /// Field 5A: Unit Supply Fan constants for Split B and Y unit.
        /// </summary>
        internal const string F5A_SB_NoSupplyFan = "0";
        /// <summary>
        /// One-fan and two-fan codes alternate: A, C, E and G mean one supply fan, and B, D, F and
        /// H mean two.
        /// </summary>
        internal const string F5A_SB_OneSupplyFan = "ACEG";
        internal const string F5A_SB_TwoSupplyFan = "BDFH";
        internal const string F5A_SB_FourSupplyFan = "";

        /// <summary>
        /// Field 1B: Unit Exhaust Fan constants for Split B and Y unit.
        /// </summary>
        internal const string F1B_SB_OneExhaustFan = "ABCDEFMNPQRS";
        /// <summary>
        /// Two-fan codes G–L and T–Y fill the gaps between the one-fan runs A–F and M–S, with I, O
        /// and X unused. The same two strings reappear as the H3V3 field 19 exhaust constants.
        /// </summary>
        internal const string F1B_SB_TwoExhaustFan = "GHJKLTUVWY";

        // Packed H3V3 unit details constants
        /// <summary>
        /// Field 1A and 19: Unit Supply/Exhaust Fan (Option 1) constants for Packed H3V3 unit.
        /// </summary>
        internal const string F1A_H3V3_OneSupplyFan = "01ACEG";
        /// <summary>
        /// The two-fan set matches the Split B and Y one. The one-fan set here adds '0' and '1' to
        /// that product's one-fan codes A, C, E and G.
        /// </summary>
        internal const string F1A_H3V3_TwoSupplyFan = "BDFH";
        /// <summary>
        /// Here '0' has its own no-exhaust constant. The Split B and Y field 1B has none, so '0'
        /// matches neither of its exhaust strings.
        /// </summary>
        internal const string F19_H3V3_NoExhaustFan = "0";
        internal const string F19_H3V3_OneExhaustFan = "ABCDEFMNPQRS";
        internal const string F19_H3V3_TwoExhaustFan = "GHJKLTUVWY";

        // WSHP unit details constants
        /// <summary>
        /// Field A1: WSHP Refrigerant constants.
        /// </summary>
        internal const string A1_WSHP_R410A = "0ABCDE";
    }
}
