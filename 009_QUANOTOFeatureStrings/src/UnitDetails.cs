/*
 * Derives equipment attributes from a parsed feature string: fan, heater and VFD counts, motor
 * speeds and horsepower, electrical data, refrigerant, coil and model strings. Each internal typed
 * property stores its feature-string object in its own field and also in the shared _FS reference,
 * so the last typed setter called decides which branch the getters take. Most public getters
 * switch on _FS.FsType or _FS.Gen, read single-character option codes from the matching typed
 * view, and map them through switch tables or through code lists declared here or inherited from
 * UnitDetailsConstants. Several getters build on others: VfdQuantity sums four VFD counts, the
 * Rooftop2 VFD counts divide fan counts, and the FS45 horsepower getters read the position named
 * by a motor size code getter. Unsupported inputs either yield a neutral value such as 0, "0",
 * "N/A" or an empty string, or throw, depending on the property.
 */
using System;
using System.Xml.Serialization;

namespace QUANOTO.FeatureStrings {
    /// <summary>Provides extended properties for a feature string.</summary>
    [Serializable()]
    public class UnitDetails : UnitDetailsConstants {
        /// <summary>
        /// Backing stores for the typed feature-string views. Outside the constructor, each is
        /// written only by its matching internal property, which also repoints _FS. A field whose
        /// setter was never called holds null, so a getter that dispatches to that view fails with
        /// NullReferenceException as soon as it reads a member.
        /// </summary>
        private FeatureString45 __FS45;
        private RooftopUnitFeatureString __RooftopFS;
        private Rooftop2UnitFeatureString __Rooftop2FS;
        private FeatureString16 __FS16;
        private FeatureString19 __FS19;
        private CondensingUnitFeatureString __CondUnitFS;
        private ChillerUnitFeatureString __ChillerFS;
        private FluidCoolerFeatureString __FluidCoolerFeatureString;
        private WSHPFeatureString __WSHPFS;
        private FeatureStringM2 __M2FS;
        private FeatureStringM2Module __M2FSModule;
        private FeatureStringDataCenter __DataCenterFS;

        /// <summary>
        /// RQ code lists. Size lists hold semicolon-separated three-digit sizes. The other
        /// constants are sets of single-character option codes for the position named by their
        /// prefix. Getters test them with string.Contains, which is a substring test: a
        /// one-character code matches when it appears anywhere in the list, a null code throws
        /// ArgumentNullException, and an empty code matches every list, so the first list tested
        /// wins.
        /// </summary>
        private const string Size_RQ_ABox = "001;002;003;004;005;006";
        /// <summary>
        /// RQ wheel kinds: total "FG", sensible "HJ" and none "0AB". The low-CFM list below is
        /// exactly the total and sensible codes together, so every RQ wheel code is also a low-CFM
        /// code.
        /// </summary>
        private const string F1A_RQ_TotalHeatwheel = "FG";
        private const string F1A_RQ_SensibleHeatwheel = "HJ";
        private const string F1A_RQ_NoHeatwheel = "0AB";
        private const string F1A_RQ_LowCFMHeatwheel = "FGHJ";
        private const string F1A_RQ_HighCFMHeatwheel = "";
        /// <summary>
        /// RQ F1B codes combine fan count and efficiency. Every non-zero code is a one-fan code,
        /// split into standard "AHJ" and premium "CEK", and ExhaustFanQty and ReturnFanQty return 0
        /// for "0".
        /// </summary>
        private const string F1B_RQ_OneExhaustFan = "ACEHJK";
        private const string F1B_RQ_PowerExhaustStandardEfficiency = "AHJ";
        private const string F1B_RQ_PowerExhaustPremiumEfficiency = "CEK";
        private const string F1B_RQ_NoPowerExhaust = "0";
        /// <summary>
        /// RQ F1D codes feed ExhaustMotorRPM and ReturnMotorRPM: "Z" → "825", "A" → "850", "B" or
        /// "N" → "1075", "C", "D", "U" or "W" → "1760", and "0" → "0". The groups share no letters,
        /// so the order of the tests does not change a one-character result.
        /// </summary>
        private const string F1D_RQ_RPM825 = "Z";
        private const string F1D_RQ_RPM850 = "A";
        private const string F1D_RQ_RPM1075 = "BN";
        private const string F1D_RQ_RPM1760 = "CDUW";
        private const string F1D_RQ_TwoExhaustFan = "";
        private const string F1D_RQ_None = "0";
        /// <summary>
        /// RQ supply codes: "P" and "R" are standard and "Q" and "S" premium. SupplyVfdQuantity
        /// follows the same split, giving 0 VFDs for P and R and 1 VFD for Q and S.
        /// </summary>
        private const string F5A_RQ_SupplyStandardEfficiency = "PR";
        private const string F5A_RQ_SupplyPremiumEfficiency = "QS";
        /// <summary>
        /// RQ supply speed groups used by SupplyMotorRPM, with the 1760 list tested first. An RQ
        /// F5C code in neither list makes that getter throw ArgumentException.
        /// </summary>
        private const string F5C_RQ_RPM1170 = "ABZ";
        private const string F5C_RQ_RPM1760 = "CDUWY";
        /// <summary>
        /// SupplyFanQty accepts only these four RQ codes. The RQ branch has no multi-fan list, so
        /// any other F5A code throws.
        /// </summary>
        private const string F5A_RQ_OneSupplyFan = "PQRS";
        private const string F5A_RQ_TwoSupplyFan = "";
        /// <summary>
        /// The box-size lists for RM and RN are public, unlike most lists here, so they are visible
        /// outside the class. BoxSize tests an RN size against the RN lists from A to E and returns
        /// the letter of the first list containing it, e.g. size "050" is absent from A, B and C
        /// but present in D, giving "D".
        /// </summary>
        public const string Size_RM_ABox = "001;002;003;004;005;A01;A02;A03;A04;A05";
        public const string Size_RN_ABox = "006;007;008;010";
        public const string Size_RN_BBox = "009;011;013;015";
        public const string Size_RN_CBox = "014;016;018;020;025;030";
        public const string Size_RN_DBox = "026;031;040;050;060;070";
        public const string Size_RN_EBox = "055;065;075;090;105;120;130;140";
        /// <summary>
        /// RN wheel codes are classified two ways: by airflow (low, high, and the single D-box code
        /// "4") for the Heatwheel designation, and by kind (total, sensible, none) for
        /// HeatwheelType. One code can fall in both schemes, e.g. "G" is both low-CFM and total.
        /// </summary>
        private const string F1A_RN_LowCFMHeatwheel = "FGHJQRST";
        private const string F1A_RN_HighCFMHeatwheel = "UVWYZ123";
        /// <summary>
        /// Tested only in the D-box branch of Heatwheel, after the low- and high-CFM lists, neither
        /// of which contains it. "4" is also in the RN total list, so HeatwheelType reports it as
        /// "Total".
        /// </summary>
        private const string F1A_RN_DBoxSingleWheelTotalLowCFMwithBypass = "4";
        private const string F1A_RN_TotalHeatwheel = "FGQRUVZ14";
        private const string F1A_RN_SensibleHeatwheel = "HJSTWY23";
        /// <summary>
        /// RN no-wheel codes. In Heatwheel they give "None" for boxes C, D and E, while
        /// HeatwheelType maps them to "N/A". "N" and "P" also appear in the empty-section list
        /// below.
        /// </summary>
        private const string F1A_RN_NoHeatwheel = "0ABCDEKLMNP5";
        private const string F1A_RN_EmptyHeatwheelSection = "NP";
        /// <summary>
        /// RN F1B codes carry both the exhaust motor efficiency and the exhaust fan count, e.g. "B"
        /// is a standard-efficiency two-fan code. ExhaustFanQty returns 0 for "0".
        /// </summary>
        private const string F1B_RN_PowerExhaustStandardEfficiency = "AB";
        private const string F1B_RN_PowerExhaustPremiumEfficiency = "CDEFGHJKLMNPQRST";
        private const string F1B_RN_NoPowerExhaust = "0";
        /// <summary>
        /// RN exhaust fan counts. The one-fan and two-fan lists together hold the same 18 letters
        /// as the standard and premium efficiency lists, so ExhaustFanQty and
        /// PowerExhaustMotorEfficiency accept the same non-zero RN codes.
        /// </summary>
        private const string F1B_RN_OneExhaustFan = "ACEHKNR";
        private const string F1B_RN_TwoExhaustFans = "BDFGJLMPQST";
        private const string F1B_RN_NoExhaustFans = "0";
        private const string F1C_RN_AxialFan = "EGHPQ";
        private const string F1D_RN_RPM1170 = "NPQRSTUVWY";
        private const string F1D_RN_RPM1760 = "CDEFGHLM3456";
        private const string F1D_RN_None = "0";
        /// <summary>
        /// RN supply codes. The efficiency and fan-count lists classify the same codes along two
        /// axes, e.g. "0" is standard efficiency with one supply fan and "A" is standard with two.
        /// </summary>
        private const string F5A_RN_SupplyStandardEfficiency = "0A";
        private const string F5A_RN_SupplyPremiumEfficiency = "BCDDFGHJKLMNPQRST";
        /// <summary>
        /// Example: F5A "G" is a two-fan code here and gets two VFDs in SupplyVfdQuantity, while
        /// "D" is one fan with one VFD. SupplyFanQty throws for an RN code in neither fan-count
        /// list.
        /// </summary>
        private const string F5A_RN_OneSupplyFan = "0BDHKNR";
        private const string F5A_RN_TwoSupplyFan = "ACFGJLMPQST";
        /// <summary>
        /// RN supply speed lists; SupplyMotorRPM tests literal strings with these same letters for
        /// RN and RM.
        /// </summary>
        private const string F5C_RN_RPM1170 = "NPQRSTUVWY";
        private const string F5C_RN_RPM1760 = "CDEFGHLM3456";
        /// <summary>
        /// RL box lists, tested by BoxSize in order A to E. A size outside all five throws, e.g.
        /// "125" is found in the C list and gives "C".
        /// </summary>
        private const string Size_RL_ABox = "045;060;070";
        private const string Size_RL_BBox = "075;095";
        private const string Size_RL_CBox = "100;110;125;135";
        private const string Size_RL_DBox = "134;155;170";
        private const string Size_RL_EBox = "190;210;230";
        /// <summary>
        /// RL wheel codes are split by wheel size (small, medium, large) for Heatwheel and by kind
        /// (total, sensible) for HeatwheelType, e.g. "Q" is a small total wheel. No RL no-wheel
        /// code is listed, so an RL F1A outside these lists makes HeatwheelType throw.
        /// </summary>
        private const string F1A_RL_SmallHeatwheel = "DHQU";
        private const string F1A_RL_MediumHeatwheel = "EJRV";
        private const string F1A_RL_LargeHeatwheel = "FKSW";
        private const string F1A_RL_TotalHeatwheel = "DEFGQRST";
        private const string F1A_RL_SensibleHeatwheel = "HJKLUVWY";
        /// <summary>
        /// RL power exhaust efficiency: "A" and "B" are standard and "C" to "N" premium. With no
        /// "0" entry, PowerExhaustMotorEfficiency throws for an RL F1B of "0".
        /// </summary>
        private const string F1B_RL_PowerExhaustStandardEfficiency = "AB";
        private const string F1B_RL_PowerExhaustPremiumEfficiency = "CDEFGHJKLMN";
        /// <summary>
        /// RL F1D codes split into a 1170 list and a 1760 list that share no letters. The fan-count
        /// lists that follow are used by ReturnFanQty.
        /// </summary>
        private const string F1D_RL_RPM1170 = "ABCDEFGHJKLMNP";
        private const string F1D_RL_RPM1760 = "QRSTUVWYZ12345";
        private const string F1D_RL_OneExhaustFan = "ACEHL";
        private const string F1D_RL_TwoExhaustFan = "BDFGJKMN";
        private const string F1D_RL_NoExhaustFans = "0";
        /// <summary>
        /// RL supply codes are split by efficiency and by fan count from one to four. E.g. "K" is
        /// premium and falls in the two-fan list.
        /// </summary>
        private const string F5A_RL_SupplyStandardEfficiency = "0ABC";
        private const string F5A_RL_SupplyPremiumEfficiency = "DEFGHJKLMNQRSTUVWYZ123456789";
        private const string F5C_RL_RPM1170 = "ABCDEFGHJKLMNP";
        private const string F5C_RL_RPM1760 = "QRSTUVWYZ12345";
        /// <summary>
        /// The RL fan-count lists share no codes, so the order SupplyFanQty tests them in does not
        /// change the result. E.g. "0" → 1 fan and "9" → 4 fans, and a code in none of them throws.
        /// </summary>
        private const string F5A_RL_OneSupplyFan = "0DHS2";
        private const string F5A_RL_TwoSupplyFan = "AEJKTU34";
        private const string F5A_RL_ThreeSupplyFan = "BFLMVW56";
        private const string F5A_RL_FourSupplyFan = "CGNQRYZ1789";
        private const string Size_LL_ABox = "";
        private const string Size_LL_BBox = "";
        private const string Size_LL_CBox = "";
        private const string Size_LL_DBox = "";
        private const string Size_LL_EBox = "";
        private const string F1B_LL_PowerExhaustStandardEfficiency = "";
        private const string F1B_LL_PowerExhaustPremiumEfficiency = "";
        private const string F1D_LL_RPM1170 = "";
        private const string F1D_LL_RPM1760 = "";
        private const string F1A_LL_SmallHeatwheel = "";
        private const string F1A_LL_MediumHeatwheel = "";
        private const string F1A_LL_LargeHeatwheel = "";
        private const string F1D_LL_OneExhaustFan = "";
        private const string F1D_LL_TwoExhaustFan = "";
        private const string F5A_LL_SupplyStandardEfficiency = "";
        private const string F5A_LL_SupplyPremiumEfficiency = "";
        private const string F5C_LL_RPM1170 = "";
        private const string F5C_LL_RPM1760 = "";
        private const string F5A_LL_OneSupplyFan = "";
        private const string F5A_LL_TwoSupplyFan = "";
        private const string F5A_LL_ThreeSupplyFan = "";
        private const string F5A_LL_FourSupplyFan = "";
        /// <summary>
        /// SA sizes map to the box names "B1" and "B2" rather than single letters. A size in
        /// neither list leaves BoxSize at string.Empty.
        /// </summary>
        private const string Size_SA_B1Box = "023;028;030;035";
        private const string Size_SA_B2Box = "045;050;055;058;060;065;070";
        /// <summary>
        /// SA supply efficiency groups, premium tested first by SupplyMotorEfficiency, e.g. "E" is
        /// premium.
        /// </summary>
        private const string F5A_SA_SupplyStandardEfficiency = "0AH";
        private const string F5A_SA_SupplyPremiumEfficiency = "BCDEFGJK";
        /// <summary>
        /// SA speed lists for SupplyMotorRPM. An SA F5C code in neither list throws
        /// ArgumentException.
        /// </summary>
        private const string F5C_SA_RPM1170 = "NPQRS";
        private const string F5C_SA_RPM1760 = "CDEFGH";
        /// <summary>
        /// SA fan-count lists give one, two or four fans, with no three-fan list. E.g. "H" → 1 fan
        /// and 0 VFDs, and "G" → 4 fans and 4 VFDs.
        /// </summary>
        private const string F5A_SA_OneSupplyFan = "HJK";
        private const string F5A_SA_TwoSupplyFan = "0BDE";
        private const string F5A_SA_FourSupplyFan = "ACFG";
        /// <summary>
        /// SB box lists for BoxSize, tested B, C, D in order. A size in none of them falls through
        /// to string.Empty rather than throwing.
        /// </summary>
        private const string Size_SB_BBox = "003;004;005";
        private const string Size_SB_CBox = "006;007;009;010";
        private const string Size_SB_DBox = "014;016;018";
        /// <summary>
        /// Each constant here names one single-character code for positions A1 to A4 of H3 and V3
        /// strings, rather than a list of codes.
        /// </summary>
        private const string A1_H3V3_ChilledWater = "2";
        private const string A1_H3V3_R22 = "3";
        private const string A2_H3V3_NoRows = "0";
        private const string A2_H3V3_2Rows = "2";
        private const string A2_H3V3_3Rows = "3";
        private const string A2_H3V3_4Rows = "4";
        private const string A2_H3V3_6Rows = "6";
        private const string A2_H3V3_8Rows = "8";
        private const string A3_H3V3_NoCircuiting = "0";
        private const string A3_H3V3_SingleCircuit = "1";
        private const string A3_H3V3_2Circuit = "2";
        private const string A4_H3V3_NoFPI = "0";
        private const string A4_H3V3_10FPI = "A";
        private const string A4_H3V3_8FPI = "B";
        private const string A4_H3V3_12FPI = "C";

        /// <summary>
        /// Public, mutable sentinel returned by Heatwheel for FS45 generations without a case and
        /// for chiller strings. Changing it at run time changes what those branches return.
        /// </summary>
        public string _skipMe = "N/A";

        /// <summary>Constructs empty unit details with no feature string assigned.</summary>
        public UnitDetails() {
            // The constructor does not assign _FS, so it stays null until a typed setter runs, and
            // any property getter reached before then throws NullReferenceException. Views not
            // reset here start null by default anyway.
            __FS45 = null;
            __RooftopFS = null;
            __Rooftop2FS = null;
            __FS16 = null;
            __CondUnitFS = null;
            __ChillerFS = null;
            __FluidCoolerFeatureString = null;
            __WSHPFS = null;
            __DataCenterFS = null;
        }

        // To allow for handling the unit details in functions that should be general for any unit,
        // we need to store the base class here. Later, we can change it by setting the other
        // features strings and maintaining the underlying FS field in sync.
        internal FeatureString _FS { get; set; }

        /// <summary>
        /// Each typed property follows one pattern: the setter points _FS at the same object before
        /// storing it, so the last typed setter called decides FsType dispatch. Other typed fields
        /// are not cleared. After setting _FS45 and then _RooftopFS, _FS45 still returns the old
        /// object while the getters dispatch on the rooftop string.
        /// </summary>
        internal FeatureString45 _FS45 {
            get {
                return __FS45;
            }
            set {
                _FS = value;
                __FS45 = value;
            }
        }
        /// <summary>
        /// Rooftop getters read this view for RooftopFS dispatch, except HeatwheelType, which reads
        /// the backing field directly; both give the same object.
        /// </summary>
        internal RooftopUnitFeatureString _RooftopFS {
            get {
                return __RooftopFS;
            }
            set {
                _FS = value;
                __RooftopFS = value;
            }
        }
        /// <summary>
        /// Read by the Rooftop2FS branches, which derive fan counts, VFD groupings and motor
        /// horsepower from F3, F5 and F6 positions.
        /// </summary>
        internal Rooftop2UnitFeatureString _Rooftop2FS {
            get {
                return __Rooftop2FS;
            }
            set {
                _FS = value;
                __Rooftop2FS = value;
            }
        }
        /// <summary>
        /// FS16 branches read Gen, Voltage, Size, Revision, A1 and A2 through this view. Gen-based
        /// getters such as UnitPhaseString reach it for the CB and CC generations.
        /// </summary>
        internal FeatureString16 _FS16 {
            get {
                return __FS16;
            }
            set {
                _FS = value;
                __FS16 = value;
            }
        }
        /// <summary>
        /// FS19 branches mostly return fixed values. Only UnitVoltage, UnitPhase, UnitFrequency and
        /// SmallModel read this view.
        /// </summary>
        internal FeatureString19 _FS19 {
            get {
                return __FS19;
            }
            set {
                _FS = value;
                __FS19 = value;
            }
        }
        /// <summary>
        /// Condensing-unit strings are handled by the electrical getters, by BoxSize through
        /// Series, and by RefrigerantTypeDB through UnitOptions. ExhaustVfdQuantity and
        /// ReturnVfdQuantity return 0 for them without reading a code.
        /// </summary>
        internal CondensingUnitFeatureString _CondUnitFS {
            get {
                return __CondUnitFS;
            }
            set {
                _FS = value;
                __CondUnitFS = value;
            }
        }
        /// <summary>
        /// Chiller strings use this view for voltage, phase, frequency, Series and refrigerant
        /// flags. Heatwheel returns _skipMe for them.
        /// </summary>
        internal ChillerUnitFeatureString _ChillerFS {
            get {
                return __ChillerFS;
            }
            set {
                _FS = value;
                __ChillerFS = value;
            }
        }
        internal FluidCoolerFeatureString _FluidCoolerFeatureString {
            get {
                return __FluidCoolerFeatureString;
            }
            set {
                _FS = value;
                __FluidCoolerFeatureString = value;
            }
        }
        /// <summary>
        /// WSHP strings use their own voltage code set, including the letters A to D, in
        /// UnitVoltage, UnitPhase and UnitFrequency.
        /// </summary>
        internal WSHPFeatureString _WSHPFS {
            get {
                return __WSHPFS;
            }
            set {
                _FS = value;
                __WSHPFS = value;
            }
        }
        /// <summary>
        /// M2 strings accept only voltage codes 1 to 4, 8 and 9. Codes 5, 6 and 7 throw in
        /// UnitVoltage, UnitPhase and UnitFrequency.
        /// </summary>
        internal FeatureStringM2 _M2FS {
            get {
                return __M2FS;
            }
            set {
                _FS = value;
                __M2FS = value;
            }
        }
        internal FeatureStringM2Module _M2FSModule {
            get {
                return __M2FSModule;
            }
            set {
                _FS = value;
                __M2FSModule = value;
            }
        }
        internal FeatureStringDataCenter _DataCenterFS {
            get {
                return __DataCenterFS;
            }
            set {
                _FS = value;
                __DataCenterFS = value;
            }
        }

        /// <summary>
        /// Looks up a heat capacity by the B2 code for RQ and RN strings only. Other generations,
        /// other string types and unlisted codes all return 0, so a 0 result does not tell a listed
        /// zero entry from an unhandled case. Example: RN with B2 "5" → 351.
        /// </summary>
        public double GasHeatCapacity {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        // Only Gen and B2 are consulted; the size plays no part, so two RN units
                        // with the same B2 report the same capacity.
                        switch (_FS45.Gen) {
                            case "RQ":
                                switch (_FS45.B2) {
                                    case "1":
                                        return 60.0;
                                    case "2":
                                        return 0;
                                    case "3":
                                        return 100;
                                    case "4":
                                        return 0;
                                    case "5":
                                        return 140;
                                    case "7":
                                        return 160;
                                    default:
                                        break;
                                }
                                break;
                            // Example: RN B2 "G" → 292.5, while "9" → 0, the same result an
                            // unlisted code gets after the break.
                            case "RN":
                                switch (_FS45.B2) {
                                    case "1":
                                        return 69;
                                    case "2":
                                        return 90;
                                    case "3":
                                        return 180;
                                    case "4":
                                        return 270;
                                    case "5":
                                        return 351;
                                    case "6":
                                        return 390;
                                    case "7":
                                        return 480;
                                    case "8":
                                        return 405;
                                    case "9":
                                        return 0;
                                    case "A":
                                        return 540;
                                    case "B":
                                        return 780;
                                    case "C":
                                        return 540;
                                    case "D":
                                        return 810;
                                    case "E":
                                        return 1080;
                                    case "F":
                                        return 195;
                                    case "G":
                                        return 292.5;
                                    case "K":
                                        return 150;
                                    case "L":
                                        return 210;
                                    case "M":
                                        return 800;
                                    case "N":
                                        return 1600;
                                    case "P":
                                        return 2400;
                                    default:
                                        break;
                                }
                                break;
                        }
                        return 0;
                    // FS16, FS19 and all other types report 0 without reading any code.
                    case FeatureStringType.FS16:
                        return 0;
                    case FeatureStringType.FS19:
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Uses the same B2 keys as GasHeatCapacity, but returns double.NaN for some listed codes
        /// and 0 for unlisted ones. NaN compares unequal to every value, itself included, so
        /// callers must test it with double.IsNaN. Example: RQ B2 "3" → 35.10, RQ "2" → NaN.
        /// </summary>
        public double GasHeatTime {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // For RQ, NaN is returned for "2" and "4", the same codes for
                                // which GasHeatCapacity and GasHeaterQuantity return 0.
                                switch (_FS45.B2) {
                                    case "1":
                                        return 58.5;
                                    case "2":
                                        return double.NaN;
                                    case "3":
                                        return 35.10;
                                    case "4":
                                        return double.NaN;
                                    case "5":
                                        return 25.07;
                                    case "7":
                                        return 21.94;
                                    default:
                                        break;
                                }
                                break;
                            case "RN":
                                // RN codes "8", "C", "D" and "E" all give 13 here, while
                                // GasHeatCapacity gives them 405, 540, 810 and 1080.
                                switch (_FS45.B2) {
                                    case "1":
                                        return double.NaN;
                                    case "2":
                                        return 39;
                                    case "3":
                                        return double.NaN;
                                    case "4":
                                        return 13;
                                    case "5":
                                        return double.NaN;
                                    case "6":
                                        return 9;
                                    case "7":
                                        return double.NaN;
                                    case "8":
                                        return 13;
                                    case "9":
                                        return double.NaN;
                                    case "A":
                                        return double.NaN;
                                    case "B":
                                        return double.NaN;
                                    case "C":
                                        return 13;
                                    case "D":
                                        return 13;
                                    case "E":
                                        return 13;
                                    case "F":
                                        return 18;
                                    case "G":
                                        return 12;
                                    case "K":
                                        return 23.4;
                                    case "L":
                                        return 16.71;
                                    case "M":
                                        return 8.78;
                                    case "N":
                                        return 8.78;
                                    case "P":
                                        return 8.78;
                                    default:
                                        break;
                                }
                                break;
                        }
                        return 0;
                    case FeatureStringType.FS16:
                        return 0;
                    case FeatureStringType.FS19:
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Counts gas heaters from B2 for RQ and RN. The keys match GasHeatCapacity, e.g. RN "D" →
        /// 3 heaters alongside capacity 810 and RN "P" → 6 alongside 2400. Anything unlisted, and
        /// every non-FS45 type, returns 0.
        /// </summary>
        public int GasHeaterQuantity {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                switch (_FS45.B2) {
                                    case "1":
                                        return 1;
                                    case "2":
                                        return 0;
                                    case "3":
                                        return 1;
                                    case "4":
                                        return 0;
                                    case "5":
                                        return 1;
                                    case "7":
                                        return 1;
                                    default:
                                        break;
                                }
                                break;
                            case "RN":
                                // RN counts run from 0 to 6. "C", "D" and "E" step through 2, 3
                                // and 4 heaters as their capacities step through 540, 810 and
                                // 1080.
                                switch (_FS45.B2) {
                                    case "1":
                                        return 0;
                                    case "2":
                                        return 1;
                                    case "3":
                                        return 0;
                                    case "4":
                                        return 1;
                                    case "5":
                                        return 0;
                                    case "6":
                                        return 1;
                                    case "7":
                                        return 0;
                                    case "8":
                                        return 2;
                                    case "9":
                                        return 0;
                                    case "A":
                                        return 0;
                                    case "B":
                                        return 0;
                                    case "C":
                                        return 2;
                                    case "D":
                                        return 3;
                                    case "E":
                                        return 4;
                                    case "F":
                                        return 1;
                                    case "G":
                                        return 1;
                                    case "K":
                                        return 1;
                                    case "L":
                                        return 1;
                                    case "M":
                                        return 2;
                                    case "N":
                                        return 4;
                                    case "P":
                                        return 6;
                                    default:
                                        break;
                                }
                                break;
                        }
                        return 0;
                    case FeatureStringType.FS16:
                        return 0;
                    case FeatureStringType.FS19:
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Returns 1 for every RQ string and, for RN, derives the count from the box size. Every
        /// other generation or type returns 0, which CompressorVfdQuantity then carries into its
        /// own result.
        /// </summary>
        public int CompressorQuantity {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS.Gen) {
                            case "RQ":
                                return 1;
                            case "RN":
                                // The box size is read through the feature string's own
                                // UnitDetails rather than this instance's BoxSize. For RN it comes
                                // from the size lists, e.g. size "040" → box D → 4 compressors.
                                switch (_FS.UnitDetails.BoxSize) {
                                    case "A":
                                        return 1;
                                    case "B":
                                        return 2;
                                    case "C":
                                        return 2;
                                    case "D":
                                        return 4;
                                    case "E":
                                        // E boxes span two compressor counts, so the size decides:
                                        // "055" to "105" give 2 and "120" to "140" give 4.
                                        switch (_FS45.Size) {
                                            case "055":
                                            case "065":
                                            case "075":
                                            case "090":
                                            case "105":
                                                return 2;
                                            case "120":
                                            case "130":
                                            case "140":
                                                return 4;
                                            default:
                                                break;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                return 0;
            }
        }

        /// <summary>
        /// Counts supply-fan VFDs. FS45 maps the F5A code per generation (F1A for H3 and V3),
        /// Rooftop2 divides the supply fan count by fans per VFD, and Rooftop maps F3A through
        /// lists. Any combination left unmatched throws NotImplementedException carrying the full
        /// feature string, which also aborts VfdQuantity.
        /// </summary>
        public int SupplyVfdQuantity {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ: the standard-efficiency codes "P" and "R" get no VFD, and
                                // the premium "Q" and "S" get one.
                                switch (_FS45.F5A) {
                                    case "P":
                                    case "R":
                                        return 0;
                                    case "Q":
                                    case "S":
                                        return 1;
                                    default:
                                        break;
                                }
                                break;
                            case "RN":
                                // RN: "0", "A", "B", "C", "H" and "J" have no supply VFD; "G",
                                // "M", "Q" and "T" have two. An RN code outside all three groups
                                // breaks out to the final throw.
                                switch (_FS45.F5A) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "H":
                                    case "J":
                                        return 0;
                                    case "D":
                                    case "F":
                                    case "K":
                                    case "L":
                                    case "N":
                                    case "P":
                                    case "R":
                                    case "S":
                                        return 1;
                                    case "G":
                                    case "M":
                                    case "Q":
                                    case "T":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                            case "SA":
                                // SA: "G" is the only four-VFD code, and it is also in the SA
                                // four-fan list "ACFG".
                                switch (_FS45.F5A) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "H":
                                    case "J":
                                        return 0;
                                    case "D":
                                    case "K":
                                        return 1;
                                    case "E":
                                    case "F":
                                        return 2;
                                    case "G":
                                        return 4;
                                    default:
                                        break;
                                }
                                break;
                            case "SB":
                                // SB: "E" and "G" give one VFD and "F" and "H" two; any SB code
                                // not listed reaches the throw.
                                switch (_FS45.F5A) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                        return 0;
                                    case "E":
                                    case "G":
                                        return 1;
                                    case "F":
                                    case "H":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                            case "H3":
                            case "V3":
                                // H3 and V3 read F1A instead of F5A and, unlike the other
                                // generations, return 0 for any unlisted code instead of throwing.
                                switch (_FS45.F1A) {
                                    case "1":
                                    case "E":
                                        return 1;
                                    case "F":
                                        return 2;
                                    default:
                                        return 0;
                                }
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        // The Rooftop2 VFD count is the fan count divided by fans per VFD, rounded
                        // up. The four ifs are not chained, so if a code appeared in more than one
                        // list the last match would win. Example: SupplyFanQty 5 (F3A "D") with
                        // F3B "G" → 2 per VFD → ceiling(5/2) = 3.
                        int suppVfds;
                        suppVfds = SupplyFanQty;
                        int suppVfdsPerUnit = 0;
                        // The one-fan-per-VFD list is inherited from UnitDetailsConstants; the
                        // other three groups are literals here.
                        if (F3B_Rooftop2_SA_1FanPerVfd.Contains(_Rooftop2FS.F3B)) {
                            suppVfdsPerUnit = 1;
                        }
                        if ("BGMS".Contains(_Rooftop2FS.F3B)) {
                            suppVfdsPerUnit = 2;
                        }
                        if ("CHNT".Contains(_Rooftop2FS.F3B)) {
                            suppVfdsPerUnit = 3;
                        }
                        if ("DJPU".Contains(_Rooftop2FS.F3B)) {
                            suppVfdsPerUnit = 4;
                        }
                        // A code in no list leaves the divisor at 0, and the result is then 0
                        // instead of a division by zero. The decimal cast keeps the fraction so
                        // Math.Ceiling rounds up, e.g. 7 fans at 4 per VFD → 1.75 → 2.
                        return suppVfdsPerUnit == 0 ? 0 : (int)Math.Ceiling((decimal)suppVfds / suppVfdsPerUnit);
                    case FeatureStringType.RooftopFS:
                        // The literal "0ABC" group is checked first, so those codes give 0 even if
                        // an inherited list also held them. The inherited lists are then tried in
                        // order from 1 to 4 VFDs.
                        if ("0ABC".Contains(_RooftopFS.F3A)) {
                            return 0;
                        }
                        if (F3A_Rooftop_SA_1VFD.Contains(_RooftopFS.F3A)) {
                            return 1;
                        }
                        if (F3A_Rooftop_SA_2VFDs.Contains(_RooftopFS.F3A)) {
                            return 2;
                        }
                        if (F3A_Rooftop_SA_3VFDs.Contains(_RooftopFS.F3A)) {
                            return 3;
                        }
                        if (F3A_Rooftop_SA_4VFDs.Contains(_RooftopFS.F3A)) {
                            return 4;
                        }
                        break;
                    default:
                        break;
                }
                // Reached by FS45 generations or codes outside the tables, by RooftopFS codes in
                // no list, and by every other string type, such as FS16 or FS19.
                throw new NotImplementedException($"SupplyVfdQuantity is unable to determine a value for this FeatureString: {_FS.FullFeatureString}");
            }
        }

        /// <summary>
        /// Returns the number of exhaust VFDs for the current feature string.
        /// </summary>
        public int ExhaustVfdQuantity {
            // Counts exhaust-fan VFDs. FS45 reads F1B through per-generation tables, FS16 CB and
            // CC give 0, FS19 throws at once, Rooftop2 divides ExhaustFanQty by fans per VFD,
            // Rooftop reads F6A, and condensing and chiller strings give 0. Anything unmatched
            // reaches the NotImplementedException at the end.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ gives 1 only for "E" and "K". Other listed codes give 0, and
                                // unlisted codes break out to the final throw.
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "C":
                                    case "H":
                                    case "J":
                                        return 0;
                                    case "E":
                                    case "K":
                                        return 1;
                                    default:
                                        break;
                                }
                                break;
                            // SA, SB, H3 and V3 return 0 without reading F1B, as BL does below.
                            case "SA":
                            case "SB":
                            case "H3":
                            case "V3":
                                return 0;
                            case "RL":
                                // RL: "G", "K" and "N" give two VFDs. Every RL code that gives a
                                // VFD lies in the RL premium efficiency list "CDEFGHJKLMN".
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                        return 0;
                                    case "E":
                                    case "F":
                                    case "H":
                                    case "J":
                                    case "L":
                                    case "M":
                                        return 1;
                                    case "G":
                                    case "K":
                                    case "N":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                            case "BL":
                                return 0;
                            case "LL":
                                // LL lists its codes explicitly for 0, 1 and 2 VFDs; an LL code
                                // not listed breaks out and throws.
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                    case "E":
                                    case "F":
                                    case "K":
                                    case "L":
                                    case "M":
                                    case "N":
                                    case "P":
                                    case "Q":
                                    case "U":
                                    case "V":
                                    case "W":
                                    case "Y":
                                    case "Z":
                                    case "1":
                                        return 0;
                                    case "G":
                                    case "R":
                                    case "2":
                                        return 1;
                                    case "H":
                                    case "J":
                                    case "S":
                                    case "T":
                                    case "3":
                                    case "4":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                            case "RN":
                                // RN: "G" is a two-fan code with two VFDs, while "F" is a two-fan
                                // code with one VFD, so fan count and VFD count are independent
                                // lookups on the same F1B code.
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                    case "H":
                                    case "J":
                                        return 0;
                                    case "E":
                                    case "F":
                                    case "K":
                                    case "L":
                                    case "N":
                                    case "P":
                                    case "R":
                                    case "S":
                                        return 1;
                                    case "G":
                                    case "M":
                                    case "Q":
                                    case "T":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                        }
                        break;
                    case FeatureStringType.FS16:
                        // Only CB and CC are handled; any other FS16 generation breaks out of the
                        // switch and reaches the throw at the end.
                        switch (_FS16.Gen) {
                            case "CB":
                                return 0;
                            case "CC":
                                return 0;
                        }
                        break;
                    case FeatureStringType.FS19:
                        // FS19 throws here at once instead of falling to the shared throw, with
                        // the same message.
                        throw new NotImplementedException($"ExhaustVfdQuantity is unable to determine a value for this FeatureString: {_FS.FullFeatureString}");
                    case FeatureStringType.Rooftop2FS:
                        // This uses the same rounding as the supply case, but the per-VFD groups
                        // come from F6B and shift: "BGMS" means 1 fan per VFD here, not 2.
                        // Example: ExhaustFanQty 5 (F6A "E") with F6B "H" → 2 per VFD →
                        // ceiling(2.5) = 3.
                        int exhVfds, exhVfdsPerUnit;
                        exhVfds = ExhaustFanQty;
                        exhVfdsPerUnit = 0;
                        if ("BGMS".Contains(_Rooftop2FS.F6B)) {
                            exhVfdsPerUnit = 1;
                        }
                        if ("CHNT".Contains(_Rooftop2FS.F6B)) {
                            exhVfdsPerUnit = 2;
                        }
                        if ("DJPU".Contains(_Rooftop2FS.F6B)) {
                            exhVfdsPerUnit = 3;
                        }
                        if ("EKQV".Contains(_Rooftop2FS.F6B)) {
                            exhVfdsPerUnit = 4;
                        }
                        // This division is done in double, where the supply and return versions
                        // use decimal. For whole-number fan counts divided by 1 to 4, both give
                        // the same rounded result.
                        return exhVfdsPerUnit == 0 ? 0 : (int)Math.Ceiling((double)exhVfds / exhVfdsPerUnit);
                    case FeatureStringType.RooftopFS:
                        // Rooftop exhaust VFDs come from F6A, the same position ExhaustFanQty
                        // reads. E.g. "E" is a two-fan code here and gets 2 VFDs, while "D" is a
                        // two-fan code with 1 VFD.
                        switch (_RooftopFS.F6A) {
                            case "0":
                            case "A":
                            case "B":
                                return 0;
                            case "C":
                            case "D":
                            case "G":
                            case "H":
                            case "K":
                            case "L":
                                return 1;
                            case "E":
                            case "J":
                            case "M":
                                return 2;
                            default:
                                break;
                        }
                        break;
                    // Condensing-unit and chiller strings return 0 without reading any code.
                    case FeatureStringType.CondensingUnitFS:
                        return 0;
                    case FeatureStringType.ChillerFeatureString:
                        return 0;
                    default:
                        break;
                }

                throw new NotImplementedException($"ExhaustVfdQuantity is unable to determine a value for this FeatureString: {_FS.FullFeatureString}");
            }
        }

        /// <summary>
        /// Returns the number of return VFDs for the current feature string.
        /// </summary>
        public int ReturnVfdQuantity {
            // Mirrors ExhaustVfdQuantity: the FS45, FS16 and FS19 branches are identical and read
            // F1B. The rooftop branches switch to the return positions (F5A, F5B) and
            // ReturnFanQty.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "C":
                                    case "H":
                                    case "J":
                                        return 0;
                                    case "E":
                                    case "K":
                                        return 1;
                                    default:
                                        break;
                                }
                                break;
                            case "SA":
                            case "SB":
                            case "H3":
                            case "V3":
                                return 0;
                            case "RL":
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                        return 0;
                                    case "E":
                                    case "F":
                                    case "H":
                                    case "J":
                                    case "L":
                                    case "M":
                                        return 1;
                                    case "G":
                                    case "K":
                                    case "N":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                            case "BL":
                                return 0;
                            case "LL":
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                    case "E":
                                    case "F":
                                    case "K":
                                    case "L":
                                    case "M":
                                    case "N":
                                    case "P":
                                    case "Q":
                                    case "U":
                                    case "V":
                                    case "W":
                                    case "Y":
                                    case "Z":
                                    case "1":
                                        return 0;
                                    case "G":
                                    case "R":
                                    case "2":
                                        return 1;
                                    case "H":
                                    case "J":
                                    case "S":
                                    case "T":
                                    case "3":
                                    case "4":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                            case "RN":
                                switch (_FS45.F1B) {
                                    case "0":
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                    case "H":
                                    case "J":
                                        return 0;
                                    case "E":
                                    case "F":
                                    case "K":
                                    case "L":
                                    case "N":
                                    case "P":
                                    case "R":
                                    case "S":
                                        return 1;
                                    case "G":
                                    case "M":
                                    case "Q":
                                    case "T":
                                        return 2;
                                    default:
                                        break;
                                }
                                break;
                        }
                        break;
                    case FeatureStringType.FS16:
                        switch (_FS16.Gen) {
                            case "CB":
                                return 0;
                            case "CC":
                                return 0;
                        }
                        break;
                    case FeatureStringType.FS19:
                        throw new NotImplementedException($"ReturnVfdQuantity is unable to determine a value for this FeatureString: {_FS.FullFeatureString}");
                    case FeatureStringType.Rooftop2FS:
                        int retVfds, retVfdsPerUnit;
                        // Example: ReturnFanQty 4 (F5A "D") with F5B "J" → 3 per VFD →
                        // ceiling(4/3) = 2. A code in no group gives 0.
                        retVfds = ReturnFanQty;
                        retVfdsPerUnit = 0;
                        if ("BGMS".Contains(_Rooftop2FS.F5B)) {
                            retVfdsPerUnit = 1;
                        }
                        if ("CHNT".Contains(_Rooftop2FS.F5B)) {
                            retVfdsPerUnit = 2;
                        }
                        if ("DJPU".Contains(_Rooftop2FS.F5B)) {
                            retVfdsPerUnit = 3;
                        }
                        if ("EKQV".Contains(_Rooftop2FS.F5B)) {
                            retVfdsPerUnit = 4;
                        }
                        return retVfdsPerUnit == 0 ? 0 : (int)Math.Ceiling((decimal)retVfds / retVfdsPerUnit);
                    case FeatureStringType.RooftopFS:
                        // Rooftop return VFD codes use the same letter grouping as the rooftop
                        // exhaust table, applied to F5A.
                        switch (_RooftopFS.F5A) {
                            case "0":
                            case "A":
                            case "B":
                                return 0;
                            case "C":
                            case "D":
                            case "G":
                            case "H":
                            case "K":
                            case "L":
                                return 1;
                            case "E":
                            case "J":
                            case "M":
                                return 2;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.CondensingUnitFS:
                        return 0;
                    case FeatureStringType.ChillerFeatureString:
                        return 0;
                    default:
                        break;
                }
                throw new NotImplementedException($"ReturnVfdQuantity is unable to determine a value for this FeatureString: {_FS.FullFeatureString}");
            }
        }

     
        /// <summary>
        /// Returns the supply fan motor size code from the current feature string.
        /// </summary>
        public string SupplyFanMotorSizeCode {
            // Returns the name of the feature position that holds the supply motor size code, not
            // the code itself; SupplyMotorHorsepower passes that name to FeatureByName.
            // Generations or types not listed, including Rooftop strings, throw
            // NotImplementedException naming FsType and Gen.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS.Gen) {
                            case "RN":
                            case "RQ":
                            case "SA":
                            case "SB":
                                return "F5C";
                            case "H3":
                            case "V3":
                                return "F1C";
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        return "F3E";
                }
                throw new NotImplementedException($"SupplyFanMotorSizeCode not implented for {_FS.FsType} with Gen {_FS.Gen}");
            }
        }

        /// <summary>
        /// Returns the exhaust fan motor size code from the current feature string.
        /// </summary>
        public string ExhaustFanMotorSizeCode {
            // Same role for the exhaust motor. RN and RQ share "F1D" with ReturnFanMotorSizeCode,
            // so exhaust and return horsepower read the same position for those generations.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS.Gen) {
                            case "RN":
                            case "RQ":
                                return "F1D";
                            case "H3":
                            case "V3":
                                return "F19";
                            case "SB":
                                return "F1B";
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        return "F6E";
                }
                throw new NotImplementedException($"ExhaustFanMotorSizeCode not implented for {_FS.FsType} with Gen {_FS.Gen}");
            }
        }

        /// <summary>
        /// Returns the return fan motor size code from the current feature string.
        /// </summary>
        public string ReturnFanMotorSizeCode {
            // Only RN and RQ among FS45 generations have a return position. Others, such as H3 or
            // SB, throw here, which also makes ReturnMotorHorsepower throw for them.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS.Gen) {
                            case "RN":
                            case "RQ":
                                return "F1D";
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        return "F5E";
                }
                throw new NotImplementedException($"ReturnFanMotorSizeCode not implented for {_FS.FsType} with Gen {_FS.Gen}");
            }
        }

        /// <summary>
        /// The head pressure VFD option gates everything: without it the count is 0 for every
        /// string type, before FsType is read. With it, RQ has one VFD and RN scales with box, e.g.
        /// box D → 2 and box E with size "130" → 4. Other generations and non-FS45 types fall to 0.
        /// </summary>
        public int CondenserFanVfdQuantity {
            get {
                if (!_FS.UnitOptions.Has_VFDHeadPressureControl) {
                    return 0;
                }
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                return 1;
                            case "RN":
                                // Box D has two condenser fan VFDs where box C has one. The E-box
                                // size split matches the one in CompressorQuantity, so E units get
                                // as many condenser fan VFDs as compressors.
                                switch (_FS.UnitDetails.BoxSize) {
                                    case "A":
                                    case "B":
                                    case "C":
                                        return 1;
                                    case "D":
                                        return 2;
                                    case "E":
                                        switch (_FS45.Size) {
                                            case "055":
                                            case "065":
                                            case "075":
                                            case "090":
                                            case "105":
                                                return 2;
                                            case "120":
                                            case "130":
                                            case "140":
                                                return 4;
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                }
                return 0;
            }
        }

        /// <summary>
        /// The all-variable flag is checked first, so it wins if both flags are set. The half case
        /// uses integer division: 4 compressors → 2 VFDs, 1 compressor → 0.
        /// </summary>
        public int CompressorVfdQuantity {
            get {
                if (_FS.UnitOptions.Has_AllVariableBitzerCompressors) {
                    return CompressorQuantity;
                }
                else if (_FS.UnitOptions.Has_HalfVariableBitzerCompressors) {
                    return CompressorQuantity / 2;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The one-pump flag is checked before the two-pump flag, so a string with both reports 1.
        /// </summary>
        public int PumpVfdQuantity {
            get {
                if (_FS.UnitOptions.Has_1_Pump_VFD) {
                    return 1;
                }
                else if (_FS.UnitOptions.Has_2_Pump_VFD) {
                    return 2;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Sums the compressor, condenser fan, supply and exhaust VFD counts; return and pump VFD
        /// counts are not added. SupplyVfdQuantity and ExhaustVfdQuantity can throw
        /// NotImplementedException, so the total throws for any string either cannot resolve, for
        /// instance every FS19 string.
        /// </summary>
        public int VfdQuantity {
            get {
                return CompressorVfdQuantity + CondenserFanVfdQuantity + SupplyVfdQuantity + ExhaustVfdQuantity;
            }
        }

        /// <summary>
        /// Returns the exhaust/return fan motor RPM from the current feature string.
        /// </summary>
        public string ExhaustMotorRPM {
            // FS45 returns "1760", "1170", "1075", "850", "825" or "0" from F1D. It throws
            // ArgumentException for codes outside a generation's lists and a plain Exception for
            // unlisted generations. RooftopFS reads F6C, FS16 and FS19 return "0", and all other
            // types fall to the final "0".
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ checks the 1760 and 1075 lists before the single-code tests.
                                // With a one-character F1D the order does not matter, since the
                                // groups share no letters.
                                if (F1D_RQ_RPM1760.Contains(_FS45.F1D)) {
                                    return "1760";
                                }
                                else if (F1D_RQ_RPM1075.Contains(_FS45.F1D)) {
                                    return "1075";
                                }
                                else if ("Z".Contains(_FS45.F1D)) {
                                    return "825";
                                }
                                else if ("A".Contains(_FS45.F1D)) {
                                    return "850";
                                }
                                else if ("0".Contains(_FS45.F1D)) {
                                    return "0";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return motor configuration.");
                                }
                            case "RN":
                            case "RM":
                                // RN and RM use literal code lists: "CDEFGHLM3456" → "1760",
                                // "NPQRSTUVWY" → "1170" and "0" → "0"; e.g. F1D "Q" → "1170".
                                if ("CDEFGHLM3456".Contains(_FS45.F1D)) {
                                    return "1760";
                                }
                                else if ("NPQRSTUVWY".Contains(_FS45.F1D)) {
                                    return "1170";
                                }
                                else if ("0".Contains(_FS45.F1D)) {
                                    return "0";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return motor configuration.");
                                }
                            case "RL":
                                // RL has no "0" entry, so an RL F1D code in neither list, "0"
                                // included, throws ArgumentException.
                                if ("QRSTUVWYZ12345".Contains(_FS45.F1D)) {
                                    return "1760";
                                }
                                else if ("ABCDEFGHJKLMNP".Contains(_FS45.F1D)) {
                                    return "1170";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return motor configuration.");
                                }
                            case "H3":
                            case "V3":
                                // H3, V3 and SB report "0" without reading F1D.
                                return "0";
                            case "SB":
                                return "0";
                            default:
                                throw new Exception("Case not found in ExhaustMotorRPM");
                        }
                    case FeatureStringType.FS16:
                        return "0";
                    case FeatureStringType.FS19:
                        return "0";
                    case FeatureStringType.RooftopFS:
                        // Rooftop F6C: "ACLNQS" → "1170" and "BDMPRT" → "1760". Anything else,
                        // unknown codes included, returns "0" without throwing.
                        if ("ACLNQS".Contains(_RooftopFS.F6C)) {
                            return "1170";
                        }
                        if ("BDMPRT".Contains(_RooftopFS.F6C)) {
                            return "1760";
                        }
                        return "0";
                }
                return "0";
            }
        }

        /// <summary>
        /// Returns the return fan motor RPM from the current feature string.
        /// </summary>
        public string ReturnMotorRPM {
            // The FS45 tables are the same as in ExhaustMotorRPM and read the same F1D position,
            // so for FS45 both properties agree. Only the RooftopFS branch differs, reading F5C
            // instead of F6C.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                if (F1D_RQ_RPM1760.Contains(_FS45.F1D)) {
                                    return "1760";
                                }
                                else if (F1D_RQ_RPM1075.Contains(_FS45.F1D)) {
                                    return "1075";
                                }
                                else if ("Z".Contains(_FS45.F1D)) {
                                    return "825";
                                }
                                else if ("A".Contains(_FS45.F1D)) {
                                    return "850";
                                }
                                else if ("0".Contains(_FS45.F1D)) {
                                    return "0";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return motor configuration.");
                                }
                            case "RN":
                            case "RM":
                                if ("CDEFGHLM3456".Contains(_FS45.F1D)) {
                                    return "1760";
                                }
                                else if ("NPQRSTUVWY".Contains(_FS45.F1D)) {
                                    return "1170";
                                }
                                else if ("0".Contains(_FS45.F1D)) {
                                    return "0";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return motor configuration.");
                                }
                            case "RL":
                                if ("QRSTUVWYZ12345".Contains(_FS45.F1D)) {
                                    return "1760";
                                }
                                else if ("ABCDEFGHJKLMNP".Contains(_FS45.F1D)) {
                                    return "1170";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return motor configuration.");
                                }
                            case "H3":
                            case "V3":
                                return "0";
                            case "SB":
                                return "0";
                            default:
                                throw new Exception("Case not found in ExhaustMotorRPM");
                        }
                    case FeatureStringType.FS16:
                        return "0";
                    case FeatureStringType.FS19:
                        return "0";
                    case FeatureStringType.RooftopFS:
                        // Rooftop return speed reads F5C with the same letter groups the exhaust
                        // branch uses on F6C.
                        if ("ACLNQS".Contains(_RooftopFS.F5C)) {
                            return "1170";
                        }
                        if ("BDMPRT".Contains(_RooftopFS.F5C)) {
                            return "1760";
                        }
                        return "0";
                }
                return "0";
            }
        }




        /// <summary>
        /// Returns the supply fan motor RPM from the current feature string.
        /// </summary>
        public string SupplyMotorRPM {
            // FS45 maps F5C per generation. SB and H3/V3 return fixed speeds without reading F5C,
            // LC returns "0", and unlisted generations throw. RooftopFS uses inherited F3C lists
            // with "0" as fallback, and Rooftop2FS and other types fall to the final "0".
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ: the two constant lists share no letters, and an RQ code in
                                // neither throws ArgumentException with a message naming
                                // SupplyMotorRPM.
                                if (F5C_RQ_RPM1760.Contains(_FS45.F5C)) {
                                    return "1760";
                                }
                                else if (F5C_RQ_RPM1170.Contains(_FS45.F5C)) {
                                    return "1170";
                                }
                                else {
                                    throw new ArgumentException("SupplyMotorRPM: Invalid supply motor configuration.");
                                }
                            case "RN":
                            case "RM":
                                if ("CDEFGHLM3456".Contains(_FS45.F5C)) {
                                    return "1760";
                                }
                                else if ("NPQRSTUVWY".Contains(_FS45.F5C)) {
                                    return "1170";
                                }
                                else if (_FS45.F5C.Contains("A")) {
                                    return "900";
                                }
                                else if (_FS45.F5C.Contains("B")) {
                                    return "1170";
                                }
                                else {
                                    throw new ArgumentException("SupplyMotorRPM: Invalid supply motor configuration.");
                                }
                            case "RL":
                                if ("QRSTUVWYZ12345".Contains(_FS45.F5C)) {
                                    return "1760";
                                }
                                else if ("ABCDEFGHJKLMNP".Contains(_FS45.F5C)) {
                                    return "1170";
                                }
                                else if (_FS45.F5C.Contains("A")) {
                                    return "900";
                                }
                                else if (_FS45.F5C.Contains("B")) {
                                    return "1170";
                                }
                                else {
                                    throw new ArgumentException("SupplyMotorRPM: Invalid supply motor configuration.");
                                }
                            case "SA":
                                // SA uses its own speed constants, 1760 first; a code in neither
                                // throws.
                                if (F5C_SA_RPM1760.Contains(_FS45.F5C)) {
                                    return "1760";
                                }
                                else if (F5C_SA_RPM1170.Contains(_FS45.F5C)) {
                                    return "1170";
                                }
                                else {
                                    throw new ArgumentException("SupplyMotorRPM: Invalid supply motor configuration.");
                                }
                            case "SB":
                                // SB and H3/V3 speeds are fixed per generation, whatever F5C
                                // holds.
                                return "2750";
                            case "H3":
                            case "V3":
                                return "2600";
                            case "LC":
                                return "0";
                            default:
                                throw new Exception("Case not found in SupplyMotorRPM");
                        }
                    case FeatureStringType.FS16:
                        return "0";
                    case FeatureStringType.FS19:
                        return "0";
                    case FeatureStringType.RooftopFS:
                        // Rooftop F3C lists are inherited. The 1760 list is tested first, and a
                        // code in neither yields "0".
                        if (F3C_Rooftop_SA_1760RPM.Contains(_RooftopFS.F3C)) {
                            return "1760";
                        }
                        if (F3C_Rooftop_SA_1170RPM.Contains(_RooftopFS.F3C)) {
                            return "1170";
                        }
                        return "0";
                }
                return "0";
            }
        }

        /// <summary>
        /// Returns the supply fan motor efficiency from the current feature string.
        /// </summary>
        public string SupplyMotorEfficiency {
            // Classifies the F5A supply code by testing a generation's premium list before its
            // standard list; codes in neither throw ArgumentException. SB, H3 and V3 return
            // without reading F5A. FS16, FS19 and all other types return "0".
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                if (F5A_RQ_SupplyPremiumEfficiency.Contains(_FS45.F5A)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if (F5A_RQ_SupplyStandardEfficiency.Contains(_FS45.F5A)) {
                                    return "ST";
                                }
                                else {
                                    throw new ArgumentException("Invalid supply blower configuration.");
                                }
                            case "RN":
                            case "RM":
                                if (F5A_RN_SupplyPremiumEfficiency.Contains(_FS45.F5A)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if (F5A_RN_SupplyStandardEfficiency.Contains(_FS45.F5A)) {
                                    return "ST";
                                }
                                else {
                                    throw new ArgumentException("Invalid supply blower configuration.");
                                }
                            case "RL":
                                if (F5A_RL_SupplyPremiumEfficiency.Contains(_FS45.F5A)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if ("0ABC".Contains(_FS45.F5A)) {
                                    return "ST";
                                }
                                else {
                                    throw new ArgumentException("Invalid supply blower configuration.");
                                }
                            case "SA":
                                if (F5A_SA_SupplyPremiumEfficiency.Contains(_FS45.F5A)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if (F5A_SA_SupplyStandardEfficiency.Contains(_FS45.F5A)) {
                                    return "ST";
                                }
                                else {
                                    throw new ArgumentException("Invalid supply blower configuration.");
                                }
                            case "SB":
                                return F5A_RQ_SupplyStandardEfficiency;
                            case "H3":
                            case "V3":
                                return F5A_RQ_SupplyStandardEfficiency;
                            case "LC":
                                if (F5A_LC_SupplyPremiumEfficiency.Contains(_FS45.F5A)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if (F5A_LC_SupplyPremiumEfficiency.Contains(_FS45.F5A)) {
                                    return "ST";
                                }
                                else if ("0".Contains(_FS45.F5A)) {
                                    return "N/A";
                                }
                                else {
                                    throw new ArgumentException("Invalid supply blower configuration.");
                                }
                            default:
                                throw new Exception("Case not found in SupplyMotorEfficiency");
                        }
                    // FS16, FS19 and other types return "0" here, not "N/A".
                    case FeatureStringType.FS16:
                        return "0";
                    case FeatureStringType.FS19:
                        return "0";
                    default:
                        return "0";
                }
            }
        }

        /// <summary>
        /// Returns the exhaust fan motor efficiency from the current feature string.
        /// </summary>
        public string PowerExhaustMotorEfficiency {
            // Applies the same premium-then-standard order to F1B. "0" yields "N/A" for RQ, RN/RM
            // and LC; RL has no "0" entry and throws for it. SB, H3 and V3 return "N/A" without
            // reading F1B, and non-FS45 types give "0".
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                if (F1B_RQ_PowerExhaustPremiumEfficiency.Contains(_FS45.F1B)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if (F1B_RQ_PowerExhaustStandardEfficiency.Contains(_FS45.F1B)) {
                                    return "ST";
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return "N/A";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return blower configuration.");
                                }
                            case "RN":
                            case "RM":
                                if (F1B_RN_PowerExhaustPremiumEfficiency.Contains(_FS45.F1B)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if ("AB".Contains(_FS45.F1B)) {
                                    return "ST";
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return "N/A";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return blower configuration.");
                                }
                            case "RL":
                                if (F1B_RL_PowerExhaustPremiumEfficiency.Contains(_FS45.F1B)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if ("AB".Contains(_FS45.F1B)) {
                                    return "ST";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return blower configuration.");
                                }
                            case "SA":
                                // SA has no exhaust efficiency entry, so every SA string throws
                                // ArgumentException here.
                                throw new ArgumentException("Invalid exhaust/return blower configuration.");
                            case "SB":
                                return "N/A";
                            case "H3":
                            case "V3":
                                return "N/A";
                            case "LC":
                                if (F1B_LC_PowerExhaustPremiumEfficiency.Contains(_FS45.F1B)) {
                                    return F5A_RQ_SupplyStandardEfficiency;
                                }
                                else if (F1B_LC_PowerExhaustPremiumEfficiency.Contains(_FS45.F1B)) {
                                    return "ST";
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return "N/A";
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust/return blower configuration.");
                                }
                            default:
                                throw new Exception("Case not found in PowerExhaustMotorEfficiency");
                        }
                    case FeatureStringType.FS16:
                        return "0";
                    case FeatureStringType.FS19:
                        return "0";
                    default:
                        return "0";
                }
            }
        }

        /// <summary>
        /// Returns the heat wheel type from the current feature string.
        /// </summary>
        public string HeatwheelType {
            // Classifies the F1A code as "Total", "Sensible" or "N/A" for RQ and RN/RM. For RL it
            // classifies only total or sensible, and an RL code outside both throws. Example: RN
            // F1A "W" → "Sensible". FS16 and FS19 give "N/A", and an unlisted FS45 generation
            // throws Exception.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                if (F1A_RQ_TotalHeatwheel.Contains(_FS45.F1A)) {
                                    return "Total";
                                }
                                else if (F1A_RQ_SensibleHeatwheel.Contains(_FS45.F1A)) {
                                    return "Sensible";
                                }
                                else if (F1A_RQ_NoHeatwheel.Contains(_FS45.F1A)) {
                                    return "N/A";
                                }
                                else {
                                    throw new ArgumentException("Heatwheel type not found in UnitDetails HeatwheelType for RQ unit.");
                                }
                            case "RM":
                            case "RN":
                                if (F1A_RN_TotalHeatwheel.Contains(_FS45.F1A)) {
                                    return "Total";
                                }
                                else if (F1A_RN_SensibleHeatwheel.Contains(_FS45.F1A)) {
                                    return "Sensible";
                                }
                                else if (F1A_RN_NoHeatwheel.Contains(_FS45.F1A)) {
                                    return "N/A";
                                }
                                else {
                                    throw new ArgumentException("Heatwheel type not found in UnitDetails HeatwheelType for RN unit.");
                                }
                            case "RL":
                                if (F1A_RL_TotalHeatwheel.Contains(_FS45.F1A)) {
                                    return "Total";
                                }
                                else if (F1A_RL_SensibleHeatwheel.Contains(_FS45.F1A)) {
                                    return "Sensible";
                                }
                                else {
                                    throw new ArgumentException("Heatwheel type not found in UnitDetails HeatwheelType for RL unit.");
                                }
                            case "H3":
                            case "V3":
                                return "N/A";
                            case "SB":
                                return "N/A";
                            default:
                                throw new Exception("Case not found in HeatwheelType");
                        }
                    case FeatureStringType.FS16:
                        return "N/A";
                    case FeatureStringType.FS19:
                        return "N/A";
                    case FeatureStringType.RooftopFS:
                        // The rooftop branch reads F4C through the backing field against inherited
                        // lists. A code in neither list throws instead of returning "N/A".
                        if (F4C_Rooftop_EnthalpyHeatwheel.Contains(__RooftopFS.F4C)) {
                            return "Total";
                        }
                        else if (F4C_Rooftop_SensibleHeatwheel.Contains(__RooftopFS.F4C)) {
                            return "Sensible";
                        }
                        else {
                            throw new ArgumentException("Heatwheel type not found in UnitDetails HeatwheelType for RooftopFS unit.");
                        }
                    default:
                        return "N/A";
                }
            }
        }

        /// <summary>
        /// Switches on Gen alone, for any string type. Only RL computes a value: B2 parsed as an
        /// integer and doubled, e.g. B2 "3" → 6, while a non-numeric B2 makes Int32.Parse throw
        /// FormatException. Other listed generations return fixed values, and an unlisted one
        /// throws Exception with the accessor name get_HeatQty in its message.
        /// </summary>
        public int HeatQty {
            get {
                switch (_FS.Gen) {
                    case "RN":
                        return -1;
                    case "RQ":
                        return -1;
                    case "SA":
                        return -1;
                    case "RL":
                        return Int32.Parse(_FS45.B2) * 2;
                    case "LL":
                        return 0;
                    case "CL":
                        return 0;
                    case "BL":
                        return 0;
                    case "CB":
                        return 0;
                    case "CC":
                        return 0;
                    case "H3":
                        return 999;
                    case "V3":
                        return 999;
                    case "SB":
                        return 999;
                    case "M2":
                        return 0;
                    case "M3":
                        return 0;
                    case "LC":
                        return 0;
                    case "RZ":
                        return 0;
                    case "LZ":
                        return 0;
                    case "CZ":
                        return 0;
                    case "BZ":
                        return 0;
                    default:
                        throw new Exception("Case not found in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Returns the voltage from the current feature string.
        /// </summary>

        public string UnitVoltage {
            // Translates the single-character voltage code into a voltage string, one table per
            // string type. Code "7" gives "415" for FS45, FS16, FS19 and Rooftop strings but "380"
            // for condensing, chiller and WSHP strings. Unknown codes and unhandled types throw
            // ArgumentException.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        // Codes "1" and "2" both map to "230", and "8" and "9" both map to "208";
                        // UnitPhase tells them apart, e.g. "9" → 208 single phase and "8" → 208
                        // three phase.
                        switch (_FS45.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "5":
                                return "400";
                            case "6":
                                return "380";
                            case "7":
                                return "415";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.FS16:
                        // The FS16 and FS19 tables are identical to the FS45 one.
                        switch (_FS16.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "5":
                                return "400";
                            case "6":
                                return "380";
                            case "7":
                                return "415";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.FS19:
                        switch (_FS19.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "5":
                                return "400";
                            case "6":
                                return "380";
                            case "7":
                                return "415";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.RooftopFS:
                    case FeatureStringType.Rooftop2FS:
                        // Rooftop and Rooftop2 read the voltage through the base reference _FS, so
                        // one table serves both.
                        switch (_FS.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "5":
                                return "400";
                            case "6":
                                return "380";
                            case "7":
                                return "415";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.M2FS:
                        // M2 has no entries for 5, 6 or 7, so those codes throw here, as they do
                        // in UnitPhase and UnitFrequency.
                        switch (_M2FS.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.CondensingUnitFS:
                        // The condensing-unit and chiller tables match FS45 except that "7" gives
                        // "380".
                        switch (_CondUnitFS.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "5":
                                return "400";
                            case "6":
                                return "380";
                            case "7":
                                return "380";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.ChillerFeatureString:
                        switch (_ChillerFS.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "5":
                                return "400";
                            case "6":
                                return "380";
                            case "7":
                                return "380";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    case FeatureStringType.WSHPFeatureString:
                        // WSHP extends the code set with letters: "A" → "265", "B" → "115", "C"
                        // and "D" → "208". It has no "5" entry.
                        switch (_WSHPFS.Voltage) {
                            case "1":
                                return "230";
                            case "2":
                                return "230";
                            case "3":
                                return "460";
                            case "4":
                                return "575";
                            case "6":
                                return "380";
                            case "7":
                                return "380";
                            case "8":
                                return "208";
                            case "9":
                                return "208";
                            case "A":
                                return "265";
                            case "B":
                                return "115";
                            case "C":
                                return "208";
                            case "D":
                                return "208";
                            default:
                                throw new ArgumentException("UnitDetails.UnitVoltage: Invalid unit voltage code.");
                        }
                    default:
                        throw new ArgumentException("UnitDetails.UnitVoltage: Unhandled FS type code.");
                }
            }
        }

        /// <summary>
        /// Returns the voltage phase from the current feature string.
        /// </summary>

        public string UnitPhase {
            // Returns "1" or "3" from the same voltage codes as UnitVoltage. Outside WSHP, only
            // codes "1" and "9" are single phase. Unknown codes throw Exception rather than
            // ArgumentException, and unhandled types throw ArgumentException.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "5":
                                return "3";
                            case "6":
                                return "3";
                            case "7":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.FS16:
                        switch (_FS16.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "5":
                                return "3";
                            case "6":
                                return "3";
                            case "7":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.FS19:
                        switch (_FS19.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "5":
                                return "3";
                            case "6":
                                return "3";
                            case "7":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.RooftopFS:
                    case FeatureStringType.Rooftop2FS:
                        switch (_FS.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "5":
                                return "3";
                            case "6":
                                return "3";
                            case "7":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.M2FS:
                        switch (_M2FS.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.CondensingUnitFS:
                        switch (_CondUnitFS.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "5":
                                return "3";
                            case "6":
                                return "3";
                            case "7":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.ChillerFeatureString:
                        switch (_ChillerFS.Voltage) {
                            case "1":
                                return "1";
                            case "2":
                                return "3";
                            case "3":
                                return "3";
                            case "4":
                                return "3";
                            case "5":
                                return "3";
                            case "6":
                                return "3";
                            case "7":
                                return "3";
                            case "8":
                                return "3";
                            case "9":
                                return "1";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    case FeatureStringType.WSHPFeatureString:
                        switch (_WSHPFS.Voltage) {
                            // WSHP phase is keyed differently: 1, 9, A, B and C are single phase.
                            case "1":
                            case "9":
                            case "A":
                            case "B":
                            case "C":
                                return "1";
                            case "2":
                            case "3":
                            case "4":
                            case "6":
                            case "7":
                            case "8":
                            case "D":
                                return "3";
                            default:
                                throw new Exception("UnitDetails: Cannot find Voltage Option in UnitPhase Property of UnitDetails of Feature.");
                        }
                    default:
                        throw new ArgumentException("UnitDetails.UnitPhase: Unhandled FS type code.");
                }
            }
        }

        /// <summary>
        /// Returns the voltage phase string from the current feature string.
        /// </summary>
        public string UnitPhaseString {
            // Switches on Gen, not FsType, and returns "SP" for codes "1" and "9" and an empty
            // string for the other listed codes. CB and CC read the FS16 view and every other
            // listed generation reads the FS45 view, so that view must be the one set; an unlisted
            // generation throws Exception.
            get {
                switch (_FS.Gen) {
                    case "RQ":
                        switch (_FS45.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "RM":
                    case "RN":
                        switch (_FS45.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "SA":
                        // SA and SB have no "1" or "9" entries, so a single-phase code throws
                        // ArgumentException for them.
                        switch (_FS45.Voltage) {
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "SB":
                        switch (_FS45.Voltage) {
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "H3":
                    case "V3":
                        switch (_FS45.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "RL":
                        switch (_FS45.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "LL":
                        switch (_FS45.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "CB":
                        // CB and CC read the FS16 view; if the current string is not FS16, that
                        // view may still be null.
                        switch (_FS16.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    case "CC":
                        switch (_FS16.Voltage) {
                            case "1":
                                return "SP";
                            case "9":
                                return "SP";
                            case "2":
                                return "";
                            case "3":
                                return "";
                            case "4":
                                return "";
                            case "5":
                                return "";
                            case "6":
                                return "";
                            case "7":
                                return "";
                            case "8":
                                return "";
                            default:
                                throw new ArgumentException("Invalid unit voltage code.");
                        }
                    default:
                        throw new Exception("Generation not found in UnitPhaseString Property of UnitDetails.");
                }
            }
        }

        /// <summary>
        /// Returns the gen code from the current feature string.
        /// </summary>
        public string DBGen {
            // Returns Gen unchanged for most listed generations. RN is reported as "RM" and RL as
            // an empty string, and any other generation throws Exception.
            get {
                switch (_FS.Gen) {
                    case "RQ":
                        return _FS.Gen;
                    case "RM":
                        return _FS.Gen;
                    case "RN":
                        return "RM";
                    case "RL":
                        return "";
                    case "LL":
                        return _FS.Gen;
                    case "LC":
                        return _FS.Gen;
                    case "SA":
                        return _FS.Gen;
                    case "SB":
                        return _FS.Gen;
                    case "CB":
                        return _FS.Gen;
                    case "CC":
                        return _FS.Gen;
                    case "H3":
                        return _FS.Gen;
                    case "V3":
                        return _FS.Gen;
                    default:
                        throw new Exception("Generation not found in DBGen");
                }
            }
        }

        /// <summary>
        /// Returns the box size from the current feature string.
        /// </summary>
        public string BoxSize {
            // RQ is always "A", SA gives "B1" or "B2", LL maps exact sizes to letters J to T, and
            // H3/V3 return Size1 directly. The rooftop, chiller, condensing and WSHP types return
            // their Series. RN and RL throw when no list matches; other FS45 gaps and FS16 fall
            // through to string.Empty.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS.Gen) {
                            case "RN":
                                // Example: RN size "105" is not in the A, B, C or D lists but is
                                // in the E list, so the box is "E", which CompressorQuantity turns
                                // into 2 compressors.
                                if (Size_RN_ABox.Contains(_FS45.Size)) {
                                    return "A";
                                }
                                else if (Size_RN_BBox.Contains(_FS45.Size)) {
                                    return "B";
                                }
                                else if (Size_RN_CBox.Contains(_FS45.Size)) {
                                    return "C";
                                }
                                else if (Size_RN_DBox.Contains(_FS45.Size)) {
                                    return "D";
                                }
                                else if (Size_RN_EBox.Contains(_FS45.Size)) {
                                    return "E";
                                }
                                else {
                                    throw new Exception("Box Size for RN not found.");
                                }
                            // RQ returns "A" without checking the size.
                            case "RQ":
                                return "A";
                            case "RL":
                                if (Size_RL_ABox.Contains(_FS45.Size)) {
                                    return "A";
                                }
                                else if (Size_RL_BBox.Contains(_FS45.Size)) {
                                    return "B";
                                }
                                else if (Size_RL_CBox.Contains(_FS45.Size)) {
                                    return "C";
                                }
                                else if (Size_RL_DBox.Contains(_FS45.Size)) {
                                    return "D";
                                }
                                else if (Size_RL_EBox.Contains(_FS45.Size)) {
                                    return "E";
                                }
                                else {
                                    throw new Exception("Box Size for RL not found.");
                                }
                            case "SA":
                                // SA tests B1 before B2; a size in neither breaks out to
                                // string.Empty rather than throwing.
                                if (Size_SA_B1Box.Contains(_FS45.Size)) {
                                    return "B1";
                                }
                                else if (Size_SA_B2Box.Contains(_FS45.Size)) {
                                    return "B2";
                                }
                                break;
                            case "LL":
                                // LL compares sizes for equality instead of using a list. "180"
                                // and "181" map to different letters, and any other size breaks to
                                // string.Empty.
                                if (_FS45.Size == "090") {
                                    return "J";
                                }
                                else if (_FS45.Size == "120") {
                                    return "K";
                                }
                                else if (_FS45.Size == "150") {
                                    return "L";
                                }
                                else if (_FS45.Size == "180") {
                                    return "M";
                                }
                                else if (_FS45.Size == "181") {
                                    return "N";
                                }
                                else if (_FS45.Size == "240") {
                                    return "P";
                                }
                                else if (_FS45.Size == "300") {
                                    return "Q";
                                }
                                else if (_FS45.Size == "360") {
                                    return "R";
                                }
                                else if (_FS45.Size == "450") {
                                    return "S";
                                }
                                else if (_FS45.Size == "540") {
                                    return "T";
                                }
                                break;
                            case "CL":
                                // CL, BL and LC have no box mapping and fall through to
                                // string.Empty.
                                break;
                            case "BL":
                                break;
                            case "H3":
                            case "V3":
                                // H3 and V3 take the box straight from the Size1 field of the FS45
                                // view, with no size list involved.
                                return _FS45.Size1;
                            case "SB":
                                // SB tests B, C and D in order; an unlisted size breaks to
                                // string.Empty.
                                if (Size_SB_BBox.Contains(_FS45.Size)) {
                                    return "B";
                                }
                                else if (Size_SB_CBox.Contains(_FS45.Size)) {
                                    return "C";
                                }
                                else if (Size_SB_DBox.Contains(_FS45.Size)) {
                                    return "D";
                                }
                                break;
                            case "LC":
                                break;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.FS16:
                        break;
                    case FeatureStringType.RooftopFS:
                        // For the rooftop, chiller, condensing and WSHP types the box is the
                        // Series value of the typed view, returned unchanged.
                        return _RooftopFS.Series;
                    case FeatureStringType.Rooftop2FS:
                        return _Rooftop2FS.Series;
                    case FeatureStringType.ChillerFeatureString:
                        return _ChillerFS.Series;
                    case FeatureStringType.CondensingUnitFS:
                        return _CondUnitFS.Series;
                    case FeatureStringType.WSHPFeatureString:
                        return _WSHPFS.Series;
                    default:
                        // Unhandled types such as FS19 or M2 throw ArgumentException naming the
                        // type and the accessor get_BoxSize.
                        throw new ArgumentException("Feature string type [" + _FS.FsType.ToString() + "] not valid for case in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the supply fan motor horsepower from the current feature string.
        /// </summary>
        public double SupplyMotorHorsepower {
            // The FS45 branch reads the generation's supply motor size code (F5C, or F1C on H3 and
            // V3).
            get {
                // FS45 looks up the code at the position named by SupplyFanMotorSizeCode, so a
                // generation that getter rejects throws NotImplementedException before the table
                // is read. The table pairs two codes per size, e.g. "H" and "T" both give 10.0,
                // and unmatched codes break out to the ArgumentException at the end.
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.FeatureByName(SupplyFanMotorSizeCode)) {
                            case "A":
                                return 0.33;
                            case "B":
                                return 0.5;
                            case "C":
                            case "N":
                                return 1.0;
                            case "D":
                            case "P":
                                return 2.0;
                            case "E":
                            case "Q":
                                return 3.0;
                            case "F":
                            case "R":
                                return 5.0;
                            case "G":
                            case "S":
                                return 7.5;
                            case "H":
                            case "T":
                                return 10.0;
                            case "L":
                            case "U":
                                return 15.0;
                            case "M":
                            case "V":
                                return 20.0;
                            case "3":
                            case "W":
                                return 25.0;
                            case "4":
                            case "Y":
                                return 30.0;
                            case "5":
                                return 40.0;
                            case "6":
                                return 50.0;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.RooftopFS:
                        switch (_RooftopFS.F3D) {
                            case "A":
                                return 0.25;
                            case "B":
                                return 0.33;
                            case "C":
                                return 0.5;
                            case "D":
                                return 0.75;
                            case "E":
                                return 1.0;
                            case "F":
                                return 1.5;
                            case "G":
                                return 2.0;
                            case "H":
                                return 3.0;
                            case "J":
                                return 5.0;
                            case "K":
                                return 7.5;
                            case "L":
                                return 10.0;
                            case "M":
                                return 15.0;
                            case "N":
                                return 20.0;
                            case "P":
                                return 25.0;
                            case "Q":
                                return 30.0;
                            case "R":
                                return 40.0;
                            case "S":
                                return 50.0;
                            case "T":
                                return 60.0;
                            case "U":
                                return 75.0;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        // Rooftop2 F3E starts at "0" = 0.25 and runs "A" to "T", one step ahead of
                        // the rooftop ladder: Rooftop2 "A" gives 0.33, the value of rooftop "B".
                        // An unmatched code returns 0 instead of throwing.
                        if ("0".Contains(_Rooftop2FS.F3E)) {
                            return 0.25;
                        }
                        if ("A".Contains(_Rooftop2FS.F3E)) {
                            return 0.33;
                        }
                        if ("B".Contains(_Rooftop2FS.F3E)) {
                            return 0.5;
                        }
                        if ("C".Contains(_Rooftop2FS.F3E)) {
                            return 0.75;
                        }
                        if ("D".Contains(_Rooftop2FS.F3E)) {
                            return 1.0;
                        }
                        if ("E".Contains(_Rooftop2FS.F3E)) {
                            return 1.5;
                        }
                        if ("F".Contains(_Rooftop2FS.F3E)) {
                            return 2.0;
                        }
                        if ("G".Contains(_Rooftop2FS.F3E)) {
                            return 3.0;
                        }
                        if ("H".Contains(_Rooftop2FS.F3E)) {
                            return 5.0;
                        }
                        if ("J".Contains(_Rooftop2FS.F3E)) {
                            return 7.5;
                        }
                        if ("K".Contains(_Rooftop2FS.F3E)) {
                            return 10.0;
                        }
                        if ("L".Contains(_Rooftop2FS.F3E)) {
                            return 15.0;
                        }
                        if ("M".Contains(_Rooftop2FS.F3E)) {
                            return 20.0;
                        }
                        if ("N".Contains(_Rooftop2FS.F3E)) {
                            return 25.0;
                        }
                        if ("P".Contains(_Rooftop2FS.F3E)) {
                            return 30.0;
                        }
                        if ("Q".Contains(_Rooftop2FS.F3E)) {
                            return 40.0;
                        }
                        if ("R".Contains(_Rooftop2FS.F3E)) {
                            return 50.0;
                        }
                        if ("S".Contains(_Rooftop2FS.F3E)) {
                            return 60.0;
                        }
                        if ("T".Contains(_Rooftop2FS.F3E)) {
                            return 75.0;
                        }
                        return 0;                        
                    default:
                        break;
                }
                throw new ArgumentException(_FS.FsType.ToString() + " not valid for case in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns the exhaust/return fan motor horsepower from the current feature string.
        /// </summary>
        public double ReturnMotorHorsepower {
            // The FS45 branch reuses the supply table and reads the return motor size code (F1D).
            get {
                // FS45 reads the position named by ReturnFanMotorSizeCode against the supply table
                // without its "A" and "B" entries; codes outside it, including "0", break out to
                // the ArgumentException. RooftopFS F5D maps "0" to 0.0 and then "A" to "U" like
                // the supply F3D table.
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.FeatureByName(ReturnFanMotorSizeCode)) {
                            case "C":
                            case "N":
                                return 1.0;
                            case "D":
                            case "P":
                                return 2.0;
                            case "E":
                            case "Q":
                                return 3.0;
                            case "F":
                            case "R":
                                return 5.0;
                            case "G":
                            case "S":
                                return 7.5;
                            case "H":
                            case "T":
                                return 10.0;
                            case "L":
                            case "U":
                                return 15.0;
                            case "M":
                            case "V":
                                return 20.0;
                            case "3":
                            case "W":
                                return 25.0;
                            case "4":
                            case "Y":
                                return 30.0;
                            case "5":
                                return 40.0;
                            case "6":
                                return 50.0;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.RooftopFS:
                        // Because "0" has an entry here, a rooftop string without a return motor
                        // code of "0" gets 0.0, while other unlisted codes still throw.
                        switch (_RooftopFS.F5D) {
                            case "0":
                                return 0.0;
                            case "A":
                                return 0.25;
                            case "B":
                                return 0.33;
                            case "C":
                                return 0.5;
                            case "D":
                                return 0.75;
                            case "E":
                                return 1.0;
                            case "F":
                                return 1.5;
                            case "G":
                                return 2.0;
                            case "H":
                                return 3.0;
                            case "J":
                                return 5.0;
                            case "K":
                                return 7.5;
                            case "L":
                                return 10.0;
                            case "M":
                                return 15.0;
                            case "N":
                                return 20.0;
                            case "P":
                                return 25.0;
                            case "Q":
                                return 30.0;
                            case "R":
                                return 40.0;
                            case "S":
                                return 50.0;
                            case "T":
                                return 60.0;
                            case "U":
                                return 75.0;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        // Unlike F3E in SupplyMotorHorsepower, F5E has no "0" entry and its
                        // letters line up with the rooftop table: "A" → 0.25. Anything unmatched
                        // returns 0.0.
                        if ("A".Contains(_Rooftop2FS.F5E)) {
                            return 0.25;
                        }
                        if ("B".Contains(_Rooftop2FS.F5E)) {
                            return 0.33;
                        }
                        if ("C".Contains(_Rooftop2FS.F5E)) {
                            return 0.5;
                        }
                        if ("D".Contains(_Rooftop2FS.F5E)) {
                            return 0.75;
                        }
                        if ("E".Contains(_Rooftop2FS.F5E)) {
                            return 1.0;
                        }
                        if ("F".Contains(_Rooftop2FS.F5E)) {
                            return 1.5;
                        }
                        if ("G".Contains(_Rooftop2FS.F5E)) {
                            return 2.0;
                        }
                        if ("H".Contains(_Rooftop2FS.F5E)) {
                            return 3.0;
                        }
                        if ("J".Contains(_Rooftop2FS.F5E)) {
                            return 5.0;
                        }
                        if ("K".Contains(_Rooftop2FS.F5E)) {
                            return 7.5;
                        }
                        if ("L".Contains(_Rooftop2FS.F5E)) {
                            return 10.0;
                        }
                        if ("M".Contains(_Rooftop2FS.F5E)) {
                            return 15.0;
                        }
                        if ("N".Contains(_Rooftop2FS.F5E)) {
                            return 20.0;
                        }
                        if ("P".Contains(_Rooftop2FS.F5E)) {
                            return 25.0;
                        }
                        if ("Q".Contains(_Rooftop2FS.F5E)) {
                            return 30.0;
                        }
                        if ("R".Contains(_Rooftop2FS.F5E)) {
                            return 40.0;
                        }
                        if ("S".Contains(_Rooftop2FS.F5E)) {
                            return 50.0;
                        }
                        if ("T".Contains(_Rooftop2FS.F5E)) {
                            return 60.0;
                        }
                        if ("U".Contains(_Rooftop2FS.F5E)) {
                            return 75.0;
                        }
                        return 0.0;
                    default:
                        break;
                }
                throw new ArgumentException(_FS.FsType.ToString() + " not valid for case in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns the exhaust fan motor horsepower from the current feature string.
        /// </summary>
        public double ExhaustMotorHorsepower {
            // Rooftop strings read F6D and Rooftop2 strings F6E, with the same values as the
            // return tables for F5D and F5E. Other types throw ArgumentException naming
            // get_ExhaustMotorHorsepower.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        // Same as for return horsepower: the FS45 branch reads the exhaust motor
                        // size code (F1D, F19 on H3 and V3, F1B on SB) with the supply table.
                        switch (_FS45.FeatureByName(ExhaustFanMotorSizeCode)) {
                            case "C":
                            case "N":
                                return 1.0;
                            case "D":
                            case "P":
                                return 2.0;
                            case "E":
                            case "Q":
                                return 3.0;
                            case "F":
                            case "R":
                                return 5.0;
                            case "G":
                            case "S":
                                return 7.5;
                            case "H":
                            case "T":
                                return 10.0;
                            case "L":
                            case "U":
                                return 15.0;
                            case "M":
                            case "V":
                                return 20.0;
                            case "3":
                            case "W":
                                return 25.0;
                            case "4":
                            case "Y":
                                return 30.0;
                            case "5":
                                return 40.0;
                            case "6":
                                return 50.0;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.RooftopFS:
                        switch (_RooftopFS.F6D) {
                            case "0":
                                return 0.0;
                            case "A":
                                return 0.25;
                            case "B":
                                return 0.33;
                            case "C":
                                return 0.5;
                            case "D":
                                return 0.75;
                            case "E":
                                return 1.0;
                            case "F":
                                return 1.5;
                            case "G":
                                return 2.0;
                            case "H":
                                return 3.0;
                            case "J":
                                return 5.0;
                            case "K":
                                return 7.5;
                            case "L":
                                return 10.0;
                            case "M":
                                return 15.0;
                            case "N":
                                return 20.0;
                            case "P":
                                return 25.0;
                            case "Q":
                                return 30.0;
                            case "R":
                                return 40.0;
                            case "S":
                                return 50.0;
                            case "T":
                                return 60.0;
                            case "U":
                                return 75.0;
                            default:
                                break;
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        // A Rooftop2 F6E code outside "A" to "U", such as "0", falls through every
                        // test and gives 0.0.
                        if ("A".Contains(_Rooftop2FS.F6E)) {
                            return 0.25;
                        }
                        if ("B".Contains(_Rooftop2FS.F6E)) {
                            return 0.33;
                        }
                        if ("C".Contains(_Rooftop2FS.F6E)) {
                            return 0.5;
                        }
                        if ("D".Contains(_Rooftop2FS.F6E)) {
                            return 0.75;
                        }
                        if ("E".Contains(_Rooftop2FS.F6E)) {
                            return 1.0;
                        }
                        if ("F".Contains(_Rooftop2FS.F6E)) {
                            return 1.5;
                        }
                        if ("G".Contains(_Rooftop2FS.F6E)) {
                            return 2.0;
                        }
                        if ("H".Contains(_Rooftop2FS.F6E)) {
                            return 3.0;
                        }
                        if ("J".Contains(_Rooftop2FS.F6E)) {
                            return 5.0;
                        }
                        if ("K".Contains(_Rooftop2FS.F6E)) {
                            return 7.5;
                        }
                        if ("L".Contains(_Rooftop2FS.F6E)) {
                            return 10.0;
                        }
                        if ("M".Contains(_Rooftop2FS.F6E)) {
                            return 15.0;
                        }
                        if ("N".Contains(_Rooftop2FS.F6E)) {
                            return 20.0;
                        }
                        if ("P".Contains(_Rooftop2FS.F6E)) {
                            return 25.0;
                        }
                        if ("Q".Contains(_Rooftop2FS.F6E)) {
                            return 30.0;
                        }
                        if ("R".Contains(_Rooftop2FS.F6E)) {
                            return 40.0;
                        }
                        if ("S".Contains(_Rooftop2FS.F6E)) {
                            return 50.0;
                        }
                        if ("T".Contains(_Rooftop2FS.F6E)) {
                            return 60.0;
                        }
                        if ("U".Contains(_Rooftop2FS.F6E)) {
                            return 75.0;
                        }
                        return 0.0;
                    default:
                        break;
                }
                throw new ArgumentException(_FS.FsType.ToString() + " not valid for case in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Returns the Model from the current feature string.
        /// </summary>
        public string Model {
            // Builds a model string from Gen, Size and the A1 and A2 codes, with a fixed "-3-" in
            // the middle. Example: RN, size "026", A1 "A", A2 "B" → "RN-026-3-0B", because RN/RM
            // replace A1 "A" with "0". FS16 CB/CC join more fields with hyphens; anything else
            // gives string.Empty, and an unlisted FS45 generation throws.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                return _FS45.Gen + "-" + _FS45.Size + "-3-" + _FS45.A1 + _FS45.A2;
                            case "RM":
                            case "RN":
                                if (_FS45.A1 == "A") {
                                    return _FS45.Gen + "-" + _FS45.Size + "-3-0" + _FS45.A2;
                                }
                                else {
                                    return _FS45.Gen + "-" + _FS45.Size + "-3-" + _FS45.A1 + _FS45.A2;
                                }
                            case "RL":
                                // RL ignores A1: size "125" with A2 "B" gives "RL-125-3-0B0".
                                return _FS45.Gen + "-" + _FS45.Size + "-3-0" + _FS45.A2 + "0";
                            case "SA":
                                return _FS45.Gen + "-" + _FS45.Size + "-3-" + _FS45.A1 + _FS45.A2;
                            case "SB":
                                return _FS45.Gen + "-" + _FS45.Size + "-3-" + _FS45.A1 + _FS45.A2;
                            case "H3":
                            case "V3":
                                return _FS45.Gen + "-" + _FS45.Size + "-3-" + _FS45.A1 + _FS45.A2;
                            case "LC":
                                return _FS45.Gen + "-" + _FS45.Size + "-3-" + _FS45.A1 + _FS45.A2;
                            default:
                                throw new Exception("Case not found in Model");
                        }
                    case FeatureStringType.FS16:
                        switch (_FS16.Gen) {
                            case "CB":
                            case "CC":
                                // Example: CB with Revision "A", Size "024", Voltage "3", A1 "B",
                                // A2 "C" → "CB-A-024-3-B-C"; other FS16 generations break out to
                                // string.Empty.
                                return _FS16.Gen + "-" + _FS16.Revision + "-" + _FS16.Size + "-" + _FS16.Voltage + "-" + _FS16.A1 + "-" + _FS16.A2;
                        }
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the exhaust fan quantity from the current feature string.
        /// </summary>
        public int ExhaustFanQty {
            // FS45 reads F1B for RQ, RN/RM, RL and SB, reads F19 for H3 and V3, and returns 0 for
            // SA. Unknown codes throw ArgumentException except for SB, which defaults to 0, and an
            // unlisted generation throws Exception. Rooftop strings read F6A; FS16, FS19 and
            // unmatched Rooftop2 codes give 0.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ has no two-fan list: a code in the one-fan list gives 1, "0"
                                // gives 0 and anything else throws. Example: "H" → 1.
                                if (F1B_RQ_OneExhaustFan.Contains(_FS45.F1B)) {
                                    return 1;
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return 0;
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust motor configuration.");
                                }
                            case "RN":
                            case "RM":
                                // RN/RM: the one-fan, two-fan and "0" groups together cover every
                                // RN F1B code, e.g. "Q" → 2 and "N" → 1.
                                if (F1B_RN_OneExhaustFan.Contains(_FS45.F1B)) {
                                    return 1;
                                }
                                else if (F1B_RN_TwoExhaustFans.Contains(_FS45.F1B)) {
                                    return 2;
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return 0;
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust motor configuration.");
                                }
                            case "RL":
                                if (F1D_RL_OneExhaustFan.Contains(_FS45.F1B)) {
                                    return 1;
                                }
                                else if (F1D_RL_TwoExhaustFan.Contains(_FS45.F1B)) {
                                    return 2;
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust motor configuration.");
                                }
                            case "SA":
                                return 0;
                            case "SB":
                                // SB uses an inline table and defaults to 0 for any code not
                                // listed, "0" included.
                                switch (_FS45.F1B) {
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                    case "E":
                                    case "F":
                                    case "M":
                                    case "N":
                                    case "P":
                                    case "Q":
                                    case "R":
                                    case "S":
                                        return 1;
                                    case "G":
                                    case "H":
                                    case "J":
                                    case "K":
                                    case "L":
                                    case "T":
                                    case "U":
                                    case "V":
                                    case "W":
                                    case "Y":
                                        return 2;
                                    default:
                                        return 0;
                                }
                            case "H3":
                            case "V3":
                                // H3 and V3 read F19. Its one-fan and two-fan letter groups are
                                // the same as the SB F1B table above, but an unknown code throws
                                // ArgumentException instead of defaulting to 0.
                                if ("0".Contains(_FS45.F19)) {
                                    return 0;
                                }
                                else if ("ABCDEFMNPQRS".Contains(_FS45.F19)) {
                                    return 1;
                                }
                                else if ("GHJKLTUVWY".Contains(_FS45.F19)) {
                                    return 2;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            default:
                                throw new Exception("Case not found in ExhaustFanQty");
                        }
                    case FeatureStringType.FS16:
                        switch (_FS16.Gen) {
                            case "CB":
                                return 0;
                            case "CC":
                                return 0;
                        }
                        break;
                    case FeatureStringType.FS19:
                        return 0;
                    case FeatureStringType.RooftopFS:
                        // Rooftop F6A: "ACGK" → 1 fan, "BDEHJLM" → 2 fans, anything else 0.
                        if ("ACGK".Contains(_RooftopFS.F6A)) {
                            return 1;
                        }
                        else if ("BDEHJLM".Contains(_RooftopFS.F6A)) {
                            return 2;
                        }
                        else {
                            return 0;
                        }
                    case FeatureStringType.Rooftop2FS:
                        // Rooftop2 F6A encodes the count directly: "0" → 0, "A" to "H" → 1 to 8,
                        // "J" to "N" → 9 to 13, "P" to "W" → 14 to 21, "Y" → 22, "Z" → 23, "1" →
                        // 24, "2" → 25, with I, O and X skipped. ReturnFanQty uses the same ladder
                        // on F5A.
                        if ("0".Contains(_Rooftop2FS.F6A)) {
                            return 0;
                        }
                        else if ("A".Contains(_Rooftop2FS.F6A)) {
                            return 1;
                        }
                        else if ("B".Contains(_Rooftop2FS.F6A)) {
                            return 2;
                        }
                        else if ("C".Contains(_Rooftop2FS.F6A)) {
                            return 3;
                        }
                        else if ("D".Contains(_Rooftop2FS.F6A)) {
                            return 4;
                        }
                        else if ("E".Contains(_Rooftop2FS.F6A)) {
                            return 5;
                        }
                        else if ("F".Contains(_Rooftop2FS.F6A)) {
                            return 6;
                        }
                        else if ("G".Contains(_Rooftop2FS.F6A)) {
                            return 7;
                        }
                        else if ("H".Contains(_Rooftop2FS.F6A)) {
                            return 8;
                        }
                        else if ("J".Contains(_Rooftop2FS.F6A)) {
                            return 9;
                        }
                        else if ("K".Contains(_Rooftop2FS.F6A)) {
                            return 10;
                        }
                        else if ("L".Contains(_Rooftop2FS.F6A)) {
                            return 11;
                        }
                        else if ("M".Contains(_Rooftop2FS.F6A)) {
                            return 12;
                        }
                        else if ("N".Contains(_Rooftop2FS.F6A)) {
                            return 13;
                        }
                        else if ("P".Contains(_Rooftop2FS.F6A)) {
                            return 14;
                        }
                        else if ("Q".Contains(_Rooftop2FS.F6A)) {
                            return 15;
                        }
                        else if ("R".Contains(_Rooftop2FS.F6A)) {
                            return 16;
                        }
                        else if ("S".Contains(_Rooftop2FS.F6A)) {
                            return 17;
                        }
                        else if ("T".Contains(_Rooftop2FS.F6A)) {
                            return 18;
                        }
                        else if ("U".Contains(_Rooftop2FS.F6A)) {
                            return 19;
                        }
                        else if ("V".Contains(_Rooftop2FS.F6A)) {
                            return 20;
                        }
                        else if ("W".Contains(_Rooftop2FS.F6A)) {
                            return 21;
                        }
                        else if ("Y".Contains(_Rooftop2FS.F6A)) {
                            return 22;
                        }
                        else if ("Z".Contains(_Rooftop2FS.F6A)) {
                            return 23;
                        }
                        else if ("1".Contains(_Rooftop2FS.F6A)) {
                            return 24;
                        }
                        else if ("2".Contains(_Rooftop2FS.F6A)) {
                            return 25;
                        }
                        break;
                    default:
                        break;
                }
                return 0;
            }
        }

        /// <summary>
        /// Joins Gen and Size with a hyphen, e.g. "RN-050". FS45 generations not listed, such as SA
        /// or LC, throw Exception. FS16 and FS19 use their own views, and other types return an
        /// empty string.
        /// </summary>
        public string SmallModel {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                return _FS45.Gen + "-" + _FS45.Size;
                            case "RM":
                            case "RN":
                                return _FS45.Gen + "-" + _FS45.Size;
                            case "RL":
                                return _FS45.Gen + "-" + _FS45.Size;
                            case "SB":
                                return _FS45.Gen + "-" + _FS45.Size;
                            case "H3":
                            case "V3":
                                return _FS45.Gen + "-" + _FS45.Size;
                            default:
                                throw new Exception("Case not found in SmallModel");
                        }
                    case FeatureStringType.FS16:
                        return _FS16.Gen + "-" + _FS16.Size;
                    case FeatureStringType.FS19:
                        return _FS19.Gen + "-" + _FS19.Size;
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Returns a wheel designation string chosen by generation, box size and the F1A airflow
        /// lists; no-wheel codes give "None". For RN/RM it calls this instance's BoxSize, so an RN
        /// size in no box list throws from there. Example: RN size "030" is box C, and F1A "G" is
        /// in the low-CFM list, so the first C-box designation is returned.
        /// </summary>
        public string Heatwheel {
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ returns a single designation without reading F1A.
                                return "ERC-2108";
                            case "RM":
                            case "RN":
                                switch (BoxSize) {
                                    case "A":
                                        return "ERC-3019C";
                                    // Box B checks only the high-CFM list; any other code gets the
                                    // second designation.
                                    case "B":
                                        if (F1A_RN_HighCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-3628C";
                                        }
                                        else {
                                            return "ERC-3623";
                                        }
                                    case "C":
                                        // Boxes C, D and E test the low-CFM list before the high
                                        // one; the RN low and high lists share no codes, so the
                                        // order does not change the result.
                                        if (F1A_RN_LowCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-5245";
                                        }
                                        else if (F1A_RN_HighCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-5262";
                                        }
                                        else if (F1A_RN_NoHeatwheel.Contains(_FS45.F1A)) {
                                            return "None";
                                        }
                                        else {
                                            throw new ArgumentException("Unhandled outside air configuration for heatwheel.");
                                        }
                                    case "D":
                                        if (F1A_RN_LowCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-5245";
                                        }
                                        else if (F1A_RN_HighCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-5262";
                                        }
                                        else if ("4".Contains(_FS45.F1A)) {
                                            return "ERC-6488";
                                        }
                                        else if (F1A_RN_NoHeatwheel.Contains(_FS45.F1A)) {
                                            return "None";
                                        }
                                        else {
                                            throw new ArgumentException("Unhandled outside air configuration for heatwheel.");
                                        }
                                    case "E":
                                        if (F1A_RN_LowCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-81146C";
                                        }
                                        else if (F1A_RN_HighCFMHeatwheel.Contains(_FS45.F1A)) {
                                            return "ERC-6488C";
                                        }
                                        else if (F1A_RN_NoHeatwheel.Contains(_FS45.F1A)) {
                                            return "None";
                                        }
                                        else {
                                            // An E-box code in no list returns an empty string
                                            // instead of throwing as boxes C and D do.
                                            return "";
                                        }
                                    default:
                                        break;
                                }
                                break;
                            case "RL":
                                // RL picks by wheel size; a code in none of the three lists breaks
                                // out to the empty string after the switch.
                                if (F1A_RL_SmallHeatwheel.Contains(_FS45.F1A)) {
                                    return "ERC-74122";
                                }
                                else if (F1A_RL_MediumHeatwheel.Contains(_FS45.F1A)) {
                                    return "ERC-81146";
                                }
                                else if (F1A_RL_LargeHeatwheel.Contains(_FS45.F1A)) {
                                    return "ERC-74122";
                                }
                                break;
                            case "SB":
                                return "None";
                            case "H3":
                            case "V3":
                                return "None";
                            default:
                                // FS45 generations without a case return the _skipMe sentinel.
                                return _skipMe;
                        }
                        // Reached when the RN/RM box switch or the RL lists find no match.
                        return "";
                    // FS16 and FS19 give an empty string, chillers get the _skipMe sentinel, and
                    // any other type gets "None".
                    case FeatureStringType.FS16:
                        return "";
                    case FeatureStringType.FS19:
                        return "";
                    case FeatureStringType.ChillerFeatureString:
                        return _skipMe;
                    default:
                        return "None";
                }
            }
        }

        /// <summary>
        /// Returns the supply fan quantity from the current feature string.
        /// </summary>
        public int SupplyFanQty {
            // FS45 tests F5A lists per generation (F1A for H3 and V3) and throws for unknown
            // codes. FS16 gives 0 and FS19 gives 1 without reading any code. Rooftop uses
            // inherited F3A lists, and Rooftop2 encodes the count in F3A. For Rooftop2 strings the
            // result feeds SupplyVfdQuantity.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                // RQ knows only one-fan codes, so any other F5A code throws
                                // ArgumentException.
                                if (F5A_RQ_OneSupplyFan.Contains(_FS45.F5A)) {
                                    return 1;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            case "RN":
                            case "RM":
                                if (F5A_RN_OneSupplyFan.Contains(_FS45.F5A)) {
                                    return 1;
                                }
                                else if (F5A_RN_TwoSupplyFan.Contains(_FS45.F5A)) {
                                    return 2;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            case "RL":
                                if (F5A_RL_OneSupplyFan.Contains(_FS45.F5A)) {
                                    return 1;
                                }
                                else if (F5A_RL_TwoSupplyFan.Contains(_FS45.F5A)) {
                                    return 2;
                                }
                                else if (F5A_RL_ThreeSupplyFan.Contains(_FS45.F5A)) {
                                    return 3;
                                }
                                else if (F5A_RL_FourSupplyFan.Contains(_FS45.F5A)) {
                                    return 4;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            case "SA":
                                // SA tests one, two and then four fans; a code in none of the
                                // three lists throws.
                                if (F5A_SA_OneSupplyFan.Contains(_FS45.F5A)) {
                                    return 1;
                                }
                                else if (F5A_SA_TwoSupplyFan.Contains(_FS45.F5A)) {
                                    return 2;
                                }
                                else if (F5A_SA_FourSupplyFan.Contains(_FS45.F5A)) {
                                    return 4;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            case "SB":
                                // SB checks an inherited one-fan list first, then "BDFH" → 2, "A"
                                // → 4 and "0" → 0; anything else throws.
                                if (F5A_SB_OneSupplyFan.Contains(_FS45.F5A)) {
                                    return 1;
                                }
                                else if ("BDFH".Contains(_FS45.F5A)) {
                                    return 2;
                                }
                                else if ("A".Contains(_FS45.F5A)) {
                                    return 4;
                                }
                                else if ("0".Contains(_FS45.F5A)) {
                                    return 0;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            case "H3":
                            case "V3":
                                // H3 and V3 count supply fans from F1A: the inherited one-fan list
                                // first, then "BDFH" for two; other codes throw.
                                if (F1A_H3V3_OneSupplyFan.Contains(_FS45.F1A)) {
                                    return 1;
                                }
                                else if ("BDFH".Contains(_FS45.F1A)) {
                                    return 2;
                                }
                                else {
                                    throw new ArgumentException("Invalid supply motor configuration.");
                                }
                            default:
                                throw new Exception("Case not found in SupplyFanQty");
                        }
                    case FeatureStringType.FS16:
                        // FS16 returns 0 and FS19 returns 1 without reading any position.
                        return 0;
                    case FeatureStringType.FS19:
                        return 1;
                    case FeatureStringType.RooftopFS:
                        // The rooftop lists are tried from one fan to four; a code in none of them
                        // breaks out to the final 0.
                        if (F3A_Rooftop_SA_1Fan.Contains(_RooftopFS.F3A)) {
                            return 1;
                        }
                        else if (F3A_Rooftop_SA_2Fans.Contains(_RooftopFS.F3A)) {
                            return 2;
                        }
                        else if (F3A_Rooftop_SA_3Fans.Contains(_RooftopFS.F3A)) {
                            return 3;
                        }
                        else if (F3A_Rooftop_SA_4Fans.Contains(_RooftopFS.F3A)) {
                            return 4;
                        }
                        break;
                    case FeatureStringType.Rooftop2FS:
                        // Rooftop2 F3A counts from one, not zero: "0" → 1, "A" → 2 and so on to
                        // "4" → 28, skipping I, O and X. This is one higher than the F6A and F5A
                        // ladders in the exhaust and return counts, so "C" means 4 supply fans but
                        // 3 exhaust fans.
                        if ("0".Contains(_Rooftop2FS.F3A)) {
                            return 1;
                        }
                        else if ("A".Contains(_Rooftop2FS.F3A)) {
                            return 2;
                        }
                        else if ("B".Contains(_Rooftop2FS.F3A)) {
                            return 3;
                        }
                        else if ("C".Contains(_Rooftop2FS.F3A)) {
                            return 4;
                        }
                        else if ("D".Contains(_Rooftop2FS.F3A)) {
                            return 5;
                        }
                        else if ("E".Contains(_Rooftop2FS.F3A)) {
                            return 6;
                        }
                        else if ("F".Contains(_Rooftop2FS.F3A)) {
                            return 7;
                        }
                        else if ("G".Contains(_Rooftop2FS.F3A)) {
                            return 8;
                        }
                        else if ("H".Contains(_Rooftop2FS.F3A)) {
                            return 9;
                        }
                        else if ("J".Contains(_Rooftop2FS.F3A)) {
                            return 10;
                        }
                        else if ("K".Contains(_Rooftop2FS.F3A)) {
                            return 11;
                        }
                        else if ("L".Contains(_Rooftop2FS.F3A)) {
                            return 12;
                        }
                        else if ("M".Contains(_Rooftop2FS.F3A)) {
                            return 13;
                        }
                        else if ("N".Contains(_Rooftop2FS.F3A)) {
                            return 14;
                        }
                        else if ("P".Contains(_Rooftop2FS.F3A)) {
                            return 15;
                        }
                        else if ("Q".Contains(_Rooftop2FS.F3A)) {
                            return 16;
                        }
                        else if ("R".Contains(_Rooftop2FS.F3A)) {
                            return 17;
                        }
                        else if ("S".Contains(_Rooftop2FS.F3A)) {
                            return 18;
                        }
                        else if ("T".Contains(_Rooftop2FS.F3A)) {
                            return 19;
                        }
                        else if ("U".Contains(_Rooftop2FS.F3A)) {
                            return 20;
                        }
                        else if ("V".Contains(_Rooftop2FS.F3A)) {
                            return 21;
                        }
                        else if ("W".Contains(_Rooftop2FS.F3A)) {
                            return 22;
                        }
                        else if ("Y".Contains(_Rooftop2FS.F3A)) {
                            return 23;
                        }
                        else if ("Z".Contains(_Rooftop2FS.F3A)) {
                            return 24;
                        }
                        else if ("1".Contains(_Rooftop2FS.F3A)) {
                            return 25;
                        }
                        else if ("2".Contains(_Rooftop2FS.F3A)) {
                            return 26;
                        }
                        else if ("3".Contains(_Rooftop2FS.F3A)) {
                            return 27;
                        }
                        else if ("4".Contains(_Rooftop2FS.F3A)) {
                            return 28;
                        }
                        break;
                    default:
                        break;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the return fan quantity from the current feature string.
        /// </summary>
        public int ReturnFanQty {
            // RQ and RN/RM use the same F1B fan lists as ExhaustFanQty, so those generations
            // report equal exhaust and return counts; RL reads F1D instead, and SA, SB, H3 and V3
            // return 0. Rooftop reads F5A with the exhaust grouping, Rooftop2 reads F5A with the
            // exhaust ladder, and other types give 0.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                if (F1B_RQ_OneExhaustFan.Contains(_FS45.F1B)) {
                                    return 1;
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return 0;
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust motor configuration.");
                                }
                            case "RN":
                            case "RM":
                                if (F1B_RN_OneExhaustFan.Contains(_FS45.F1B)) {
                                    return 1;
                                }
                                else if (F1B_RN_TwoExhaustFans.Contains(_FS45.F1B)) {
                                    return 2;
                                }
                                else if ("0".Contains(_FS45.F1B)) {
                                    return 0;
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust motor configuration.");
                                }
                            case "RL":
                                // RL reads the fan count from F1D here, and "0" gives 0. Any other
                                // RL code outside the one- and two-fan lists throws.
                                if (F1D_RL_OneExhaustFan.Contains(_FS45.F1D)) {
                                    return 1;
                                }
                                else if (F1D_RL_TwoExhaustFan.Contains(_FS45.F1D)) {
                                    return 2;
                                }
                                else if ("0".Contains(_FS45.F1D)) {
                                    return 0;
                                }
                                else {
                                    throw new ArgumentException("Invalid exhaust motor configuration.");
                                }
                            case "SA":
                                return 0;
                            case "SB":
                                return 0;
                            case "H3":
                            case "V3":
                                return 0;
                            default:
                                throw new Exception("Case not found in ExhaustFanQty");
                        }
                    case FeatureStringType.RooftopFS:
                        // Rooftop return fans apply the exhaust letter groups to F5A: "ACGK" → 1,
                        // "BDEHJLM" → 2, anything else 0.
                        if ("ACGK".Contains(_RooftopFS.F5A)) {
                            return 1;
                        }
                        else if ("BDEHJLM".Contains(_RooftopFS.F5A)) {
                            return 2;
                        }
                        else {
                            return 0;
                        }
                    case FeatureStringType.Rooftop2FS:
                        if ("0".Contains(_Rooftop2FS.F5A)) {
                            return 0;
                        }
                        else if ("A".Contains(_Rooftop2FS.F5A)) {
                            return 1;
                        }
                        else if ("B".Contains(_Rooftop2FS.F5A)) {
                            return 2;
                        }
                        else if ("C".Contains(_Rooftop2FS.F5A)) {
                            return 3;
                        }
                        else if ("D".Contains(_Rooftop2FS.F5A)) {
                            return 4;
                        }
                        else if ("E".Contains(_Rooftop2FS.F5A)) {
                            return 5;
                        }
                        else if ("F".Contains(_Rooftop2FS.F5A)) {
                            return 6;
                        }
                        else if ("G".Contains(_Rooftop2FS.F5A)) {
                            return 7;
                        }
                        else if ("H".Contains(_Rooftop2FS.F5A)) {
                            return 8;
                        }
                        else if ("J".Contains(_Rooftop2FS.F5A)) {
                            return 9;
                        }
                        else if ("K".Contains(_Rooftop2FS.F5A)) {
                            return 10;
                        }
                        else if ("L".Contains(_Rooftop2FS.F5A)) {
                            return 11;
                        }
                        else if ("M".Contains(_Rooftop2FS.F5A)) {
                            return 12;
                        }
                        else if ("N".Contains(_Rooftop2FS.F5A)) {
                            return 13;
                        }
                        else if ("P".Contains(_Rooftop2FS.F5A)) {
                            return 14;
                        }
                        else if ("Q".Contains(_Rooftop2FS.F5A)) {
                            return 15;
                        }
                        else if ("R".Contains(_Rooftop2FS.F5A)) {
                            return 16;
                        }
                        else if ("S".Contains(_Rooftop2FS.F5A)) {
                            return 17;
                        }
                        else if ("T".Contains(_Rooftop2FS.F5A)) {
                            return 18;
                        }
                        else if ("U".Contains(_Rooftop2FS.F5A)) {
                            return 19;
                        }
                        else if ("V".Contains(_Rooftop2FS.F5A)) {
                            return 20;
                        }
                        else if ("W".Contains(_Rooftop2FS.F5A)) {
                            return 21;
                        }
                        else if ("Y".Contains(_Rooftop2FS.F5A)) {
                            return 22;
                        }
                        else if ("Z".Contains(_Rooftop2FS.F5A)) {
                            return 23;
                        }
                        else if ("1".Contains(_Rooftop2FS.F5A)) {
                            return 24;
                        }
                        else if ("2".Contains(_Rooftop2FS.F5A)) {
                            return 25;
                        }
                        break;
                    default:
                        break;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the refrigerant type from the current feature string.
        /// </summary>
        public string RefrigerantType {
            // Reads refrigerant flags from the unit options rather than parsing positions,
            // checking R22, R410A, R134a and R454B in that order, so the first set flag wins; with
            // none set the result is "N/A". The spellings differ from RefrigerantTypeDB, e.g.
            // "R-410A" here and "R410A" there.
            get {
                if (_FS.UnitOptions.Has_R22) {
                    return "R22";
                }
                else if (_FS.UnitOptions.Has_R410A) {
                    return "R-410A";
                }
                else if (_FS.UnitOptions.Has_R134a) {
                    return "R134a";
                }
                else if (_FS.UnitOptions.Has_R454B) {
                    return "R-454B";
                }
                else {
                    return "N/A";
                }
            }
        }

        /// <summary>
        /// Returns the refrigerant type from the current feature string.
        /// </summary>
        [Obsolete("This is a legacy method for E4 and should not be used anymore.")]
        public string RefrigerantTypeDB {
            // Marked Obsolete, so code that reads it gets a compiler warning. FS45 maps A1 per
            // generation: SB and H3/V3 use the R410A flag, and LC returns a fixed value. FS16
            // CB/CC map every listed A1 code to "R410A", condensing, chiller and rooftop types
            // check option flags, and WSHP tests A1 against an inherited list. Anything unmatched
            // throws.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS.Gen) {
                            case "RQ":
                                // RQ: "0" gives "N/A", six letters give "R410A", and anything else
                                // throws Exception.
                                switch (_FS45.A1) {
                                    case "0":
                                        return "N/A";
                                    case "B":
                                    case "C":
                                    case "E":
                                    case "F":
                                    case "G":
                                    case "H":
                                        return "R410A";
                                    default:
                                        throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                                }
                            case "RM":
                            case "RN":
                                // RN/RM: "A" and "D" give "R22" and eight other letters give
                                // "R410A".
                                switch (_FS45.A1) {
                                    case "0":
                                        return "N/A";
                                    case "A":
                                    case "D":
                                        return "R22";
                                    case "B":
                                    case "C":
                                    case "E":
                                    case "F":
                                    case "J":
                                    case "K":
                                    case "L":
                                    case "M":
                                        return "R410A";
                                    default:
                                        throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                                }
                            case "SA":
                                switch (_FS45.A1) {
                                    case "0":
                                        return "N/A";
                                    case "B":
                                    case "E":
                                        return "R410A";
                                    default:
                                        throw new Exception("Refrigerant not found in FindRefrigerantType Property.");
                                }
                            case "SB":
                                // SB, H3 and V3 do not parse A1; they return "R410A" only when the
                                // R410A option flag is set, read through the FS45 backing field,
                                // and throw otherwise.
                                if (__FS45.UnitOptions.Has_R410A) {
                                    return "R410A";
                                }
                                else {
                                    throw new Exception("Refrigerant not found in FindRefrigerantType Property.");
                                }
                            case "H3":
                            case "V3":
                                if (__FS45.UnitOptions.Has_R410A) {
                                    return "R410A";
                                }
                                else {
                                    throw new Exception("Refrigerant not found in FindRefrigerantType Property.");
                                }
                            case "LC":
                                return "R410A";
                            case "RL":
                                // RL A1 covers three refrigerants, e.g. "T" → "R22", "Y" →
                                // "R134a", "3" → "R410A".
                                switch (_FS45.A1) {
                                    case "0":
                                        return "N/A";
                                    case "A":
                                    case "P":
                                    case "Q":
                                    case "T":
                                    case "U":
                                    case "V":
                                    case "W":
                                        return "R22";
                                    case "D":
                                    case "E":
                                    case "Y":
                                    case "Z":
                                    case "1":
                                    case "2":
                                        return "R134a";
                                    case "B":
                                    case "C":
                                    case "R":
                                    case "S":
                                    case "3":
                                    case "4":
                                    case "5":
                                    case "6":
                                        return "R410A";
                                    default:
                                        throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                                }
                            default:
                                throw new Exception("Refrigerant not found in FindRefrigerantType Property.");
                        }
                    case FeatureStringType.FS16:
                        switch (_FS.Gen) {
                            case "CB":
                            case "CC":
                                // FS16 maps all listed A1 codes, in both groups, to the same
                                // refrigerant; an unlisted A1 or a generation other than CB/CC
                                // throws.
                                switch (_FS16.A1) {
                                    case "A":
                                    case "B":
                                    case "C":
                                    case "D":
                                    case "0":
                                    case "9":
                                        return "R410A";
                                    case "W":
                                    case "Y":
                                    case "Z":
                                        return "R410A";
                                    default:
                                        throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                                }
                            default:
                                throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                        }
                    case FeatureStringType.RooftopFS:
                        // The rooftop flags are checked in the same order as RefrigerantType but
                        // stop at R134a.
                        if (_RooftopFS.UnitOptions.Has_R22) {
                            return "R22";
                        }
                        else if (_RooftopFS.UnitOptions.Has_R410A) {
                            return "R410A";
                        }
                        else if (_RooftopFS.UnitOptions.Has_R134a) {
                            return "R134a";
                        }
                        else if (!_RooftopFS.UnitOptions.Has_EvapCooledCond) {
                            return "N/A";
                        }
                        else {
                            throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                        }
                    case FeatureStringType.CondensingUnitFS:
                        if (_CondUnitFS.UnitOptions.Has_R22) {
                            return "R22";
                        }
                        else if (_CondUnitFS.UnitOptions.Has_R410A) {
                            return "R410A";
                        }
                        else if (_CondUnitFS.UnitOptions.Has_R134a) {
                            return "R134a";
                        }
                        else {
                            throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                        }
                    case FeatureStringType.ChillerFeatureString:
                        if (_ChillerFS.UnitOptions.Has_R22) {
                            return "R22";
                        }
                        else if (_ChillerFS.UnitOptions.Has_R410A) {
                            return "R410A";
                        }
                        else if (_ChillerFS.UnitOptions.Has_R134a) {
                            return "R134a";
                        }
                        else {
                            throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                        }
                    case FeatureStringType.WSHPFeatureString:
                        // WSHP tests A1 against an inherited list and throws for any other code.
                        if (A1_WSHP_R410A.Contains(_WSHPFS.A1)) {
                            return "R410A";
                        }
                        else {
                            throw new Exception("Refrigerant not found in FindRefrigerantType Property of UnitDetails.");
                        }
                    default:
                        throw new ArgumentException("Feature string type [" + _FS.FsType.ToString() + "] not valid for case in " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Returns the condenser fan motor RPM from the current feature string.
        /// </summary>
        public string CondFanMtrRPM {
            // Returns a condenser fan speed string from generation and size. RQ sizes "001" to
            // "006" give "1100" when F9 is "D" or "E" and "825" otherwise, and larger RQ sizes
            // give "1075". RN/RM sizes "001" to "003" give "825", others "1075". RL and unlisted
            // generations throw, FS16 gives "1075", and other types "0".
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RQ":
                                switch (_FS45.Size) {
                                    case "001":
                                    case "002":
                                    case "003":
                                    case "004":
                                    case "005":
                                    case "006":
                                        if ("DE".Contains(_FS45.F9)) {
                                            return "1100";
                                        }
                                        else {
                                            return "825";
                                        }
                                    default:
                                        return "1075";
                                }
                            case "RM":
                            case "RN":
                                switch (_FS45.Size) {
                                    case "001":
                                    case "002":
                                    case "003":
                                        return "825";
                                    default:
                                        return "1075";
                                }
                            case "SB":
                                return "999";
                            case "H3":
                            case "V3":
                                return "999";
                            case "RL":
                                throw new Exception("Valid Generation not found in CondFanMtrRPM in UnitDetails of Feature.");
                            default:
                            throw new Exception("Valid Generation not found in CondFanMtrRPM in UnitDetails of Feature.");
                        }
                    case FeatureStringType.FS16:
                        return "1075";
                    default:
                        return "0";
                }
            }
        }

        /// <summary>
        /// Natural gas is checked before propane, so it wins if both option flags are set; with
        /// neither, the result is "N/A".
        /// </summary>
        public string GasType {
            get {
                if (_FS.UnitOptions.Has_NaturalGas)
                    return "NAT";
                else if (_FS.UnitOptions.Has_Propane)
                    return "LP";
                else
                    return "N/A";
            }
            // The setter has an empty body, so assignments are accepted and discarded, and the
            // getter keeps deriving from the option flags.
            set {
            }
        }

        /// <summary>
        /// Returns the unit frequency from the current feature string.
        /// </summary>
        public int UnitFrequency {
            // Returns 50 or 60 from the voltage code per string type. FS45, FS16 and FS19 give 50
            // for "5", "6" and "7"; Rooftop, chiller and condensing strings give 50 only for "5"
            // and "6", and WSHP only for "6"; M2 gives 60 for every accepted code. Unknown codes
            // and types throw Exception.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        // FS45: codes "5", "6" and "7" give 50, the rest 60; UnitVoltage reports
                        // these three codes as "400", "380" and "415".
                        switch (_FS45.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "5":
                                return 50;
                            case "6":
                                return 50;
                            case "7":
                                return 50;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.FS16:
                        switch (_FS16.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "5":
                                return 50;
                            case "6":
                                return 50;
                            case "7":
                                return 50;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.FS19:
                        switch (_FS19.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "5":
                                return 50;
                            case "6":
                                return 50;
                            case "7":
                                return 50;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.RooftopFS:
                    case FeatureStringType.Rooftop2FS:
                        // Rooftop and Rooftop2 share one table read through _FS; here "7" gives
                        // 60.
                        switch (_FS.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "5":
                                return 50;
                            case "6":
                                return 50;
                            case "7":
                                return 60;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.M2FS:
                        // M2 accepts the same six codes as in UnitVoltage and gives 60 for each.
                        switch (_M2FS.Voltage) {
                            case "1":
                            case "2":
                            case "3":
                            case "4":
                            case "8":
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.ChillerFeatureString:
                        switch (_ChillerFS.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "5":
                                return 50;
                            case "6":
                                return 50;
                            case "7":
                                return 60;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.CondensingUnitFS:
                        switch (_CondUnitFS.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "5":
                                return 50;
                            case "6":
                                return 50;
                            case "7":
                                return 60;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    case FeatureStringType.WSHPFeatureString:
                        // WSHP: only "6" gives 50; the letter codes "A" to "D" all give 60, and
                        // "5" throws.
                        switch (_WSHPFS.Voltage) {
                            case "1":
                                return 60;
                            case "2":
                                return 60;
                            case "3":
                                return 60;
                            case "4":
                                return 60;
                            case "7":
                                return 60;
                            case "8":
                                return 60;
                            case "9":
                                return 60;
                            case "A":
                                return 60;
                            case "B":
                                return 60;
                            case "C":
                                return 60;
                            case "D":
                                return 60;
                            case "6":
                                return 50;
                            default:
                                throw new Exception("Valid Voltage Code not found in Frequency in UnitDetails of Feature.");
                        }
                    default:
                        throw new Exception("Valid FeatureString Type not found in Frequency in UnitDetails of Feature.");
                }
            }
        }

        /// <summary>
        /// Returns the staging from the current feature string.
        /// </summary>
        public string Staging {
            // Reduces the A4 code to a staging code. For most FS45 generations each four-code
            // group maps to one result, e.g. "Q" → "2" and "S" → "9"; RL uses three-code groups,
            // e.g. "J" → "3". Codes in no group throw Exception. FS16 returns "4" when A1 is "C"
            // or "B" and "2" otherwise.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.Gen) {
                            case "RN":
                            case "RM":
                            case "RQ":
                            case "SA":
                            case "SB":
                            case "H3":
                            case "V3":
                                if ("0".Contains(_FS45.A4)) {
                                    return "0";
                                }
                                else if ("1BPU".Contains(_FS45.A4)) {
                                    return "1";
                                }
                                else if ("2CQV".Contains(_FS45.A4)) {
                                    return "2";
                                }
                                else if ("4DRW".Contains(_FS45.A4)) {
                                    return "4";
                                }
                                else if ("9ESY".Contains(_FS45.A4)) {
                                    return "9";
                                }
                                else if ("AFTZ".Contains(_FS45.A4)) {
                                    return "A";
                                }
                                else {
                                    throw new Exception("RQ/RM/RN/SA Cooling Staging option not found.");
                                }
                            case "RL":
                                // The RL groups give "2", "3", "4", "6" and "8"; a code from the
                                // four-code groups above, such as "1", throws here.
                                if ("0".Contains(_FS45.A4)) {
                                    return "0";
                                }
                                else if ("2CH".Contains(_FS45.A4)) {
                                    return "2";
                                }
                                else if ("3DJ".Contains(_FS45.A4)) {
                                    return "3";
                                }
                                else if ("4EK".Contains(_FS45.A4)) {
                                    return "4";
                                }
                                else if ("6FL".Contains(_FS45.A4)) {
                                    return "6";
                                }
                                else if ("8GM".Contains(_FS45.A4)) {
                                    return "8";
                                }
                                else {
                                    throw new Exception("RL Cooling Staging option not found.");
                                }
                            default:
                                throw new Exception("RL Cooling Staging option not found.");
                        }
                    case FeatureStringType.FS16:
                        // FS16 reads A1 rather than A4 and never throws here; FS19 and other types
                        // give "0".
                        if ("CB".Contains(_FS16.A1)) {
                            return "4";
                        }
                        return "2";
                    case FeatureStringType.FS19:
                        return "0";
                    default:
                        return "0";
                }
            }
        }

        /// <summary>
        /// Returns the refrigeration options from the current feature string.
        /// </summary>
        public string RefrigerationOptions {
            // Groups F8 codes into four labels for every FS45 string regardless of generation,
            // e.g. "G" → "Reheat" and "J" → "Mod Reheat". Unknown codes throw ArgumentException;
            // other types return an empty string.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.F8) {
                            case "0":
                            case "A":
                            case "B":
                                return "Standard";
                            case "C":
                            case "F":
                            case "G":
                                return "Reheat";
                            case "D":
                            case "H":
                            case "J":
                                return "Mod Reheat";
                            case "E":
                            case "K":
                            case "L":
                                return "Low Ambient";
                            default:
                                throw new ArgumentException("Invalid Refrigeration Options value.");
                        }
                    case FeatureStringType.FS16:
                        return "";
                    case FeatureStringType.FS19:
                        return "";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Returns the preheat from the current feature string.
        /// </summary>
        public double ElectricPreheatKW {
            // Voltage code "8" or "9" selects a table starting at "J" = 15; any other voltage uses
            // a table starting at "G" = 10. Example: F14B "K" gives 22.5 at voltage "8" but 30 at
            // voltage "3". Unlisted codes, and every non-FS45 type, give 0.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        if ("89".Contains(_FS45.Voltage)) {
                            // For "8" and "9", the two codes UnitVoltage reports as "208", values
                            // rise by about 7.5 per letter from "J" = 15 to "U" = 90.1.
                            switch (_FS45.F14B) {
                                case "J":
                                    return 15;
                                case "K":
                                    return 22.5;
                                case "L":
                                    return 30;
                                case "M":
                                    return 37.6;
                                case "N":
                                    return 45.1;
                                case "P":
                                    return 52.6;
                                case "Q":
                                    return 60.1;
                                case "R":
                                    return 67.6;
                                case "S":
                                    return 75.1;
                                case "T":
                                    return 82.6;
                                case "U":
                                    return 90.1;
                                default:
                                    return 0;
                            }
                        }
                        else {
                            // For other voltages, "G" = 10, "H" = 15 and "J" = 20, then values
                            // rise by 10 per letter up to "U" = 120.
                            switch (_FS45.F14B) {
                                case "G":
                                    return 10;
                                case "H":
                                    return 15;
                                case "J":
                                    return 20;
                                case "K":
                                    return 30;
                                case "L":
                                    return 40;
                                case "M":
                                    return 50;
                                case "N":
                                    return 60;
                                case "P":
                                    return 70;
                                case "Q":
                                    return 80;
                                case "R":
                                    return 90;
                                case "S":
                                    return 100;
                                case "T":
                                    return 110;
                                case "U":
                                    return 120;
                                default:
                                    return 0;
                            }
                        }    
                    default:
                        return 0;
                }
            }
            // Empty setter: assigned values are dropped. Because a public setter exists,
            // XmlSerializer treats this as a read/write property and writes the derived value, but
            // a value read back is discarded.
            set {
            }
        } // ElectricPreheatKW

        /// <summary>
        /// Returns the preheat sizing from the current feature string.
        /// </summary>
        public string PreHeatSizeing {
            // Returns the raw F14B code that ElectricPreheatKW translates into a number; non-FS45
            // types give "0". The setter ignores its value.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        return _FS45.F14B;
                    default:
                        return "0";
                }
            }
            set {
            }
        } // PreHeatSizeing

        /// <summary>
        /// Returns the heating designation from the current feature string.
        /// </summary>
        public string HeatingDesigantion {
            // Returns the raw B2 code used as the key by GasHeatCapacity, GasHeatTime,
            // GasHeaterQuantity and, for RL, HeatQty; non-FS45 types give "0".
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        return _FS45.B2;
                    default:
                        return "0";
                }
            }
        }

        /// <summary>
        /// Returns the heating staging from the current feature string.
        /// </summary>
        public string HeatingStaging {
            // FS45 returns the B3 code and RooftopFS its B4 code; other types give "0". The setter
            // ignores its value.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        return _FS45.B3;
                    case FeatureStringType.RooftopFS:
                        return _RooftopFS.B4;
                    default:
                        return "0";
                }
            }
            set {
            }
        }

        /// <summary>
        /// Returns the coil rows from the current feature string.
        /// </summary>
        public int CoilRows {
            // FS45 A2 codes "B", "K", "P", "Q", "R", "T", "W" and "4" give 6 rows and "U" gives 4;
            // Rooftop A3 "E" → 4 and "F" → 6. Everything else is 0, so 0 covers both unknown codes
            // and other string types.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.A2) {
                            case "B":
                            case "K":
                            case "P":
                            case "Q":
                            case "R":
                            case "T":
                            case "W":
                            case "4":
                                return 6;
                            case "U":
                                return 4;
                            default:
                                return 0;
                        }
                    case FeatureStringType.RooftopFS:
                        switch (_RooftopFS.A3) {
                            case "E":
                                return 4;
                            case "F":
                                return 6;
                            default:
                                return 0;
                        }
                    default:
                        return 0;
                }
            }
            set {
            }
        }

        /// <summary>
        /// Returns the fins per inch from the current feature string.
        /// </summary>
        public int FinsPerInch {
            // FS45 A4 and Rooftop A5 both encode fin density in letter pairs. CoilCircuit reads
            // the same position and splits each pair into full and half circuit, e.g. FS45 "K" is
            // 10 fins per inch with full circuit and "L" is 10 with half.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.A4) {
                            case "H":
                            case "J":
                                return 8;
                            case "K":
                            case "L":
                                return 10;
                            case "M":
                            case "N":
                                return 12;
                            default:
                                return 0;
                        }
                    case FeatureStringType.RooftopFS:
                        switch (_RooftopFS.A5) {
                            case "F":
                            case "G":
                                return 8;
                            case "H":
                            case "J":
                                return 10;
                            case "K":
                            case "L":
                                return 12;
                            default:
                                return 0;
                        }
                    default:
                        return 0;
                }
            }
            set {
            }
        }

        /// <summary>
        /// Returns the coil circuit from the current feature string.
        /// </summary>
        public string CoilCircuit {
            // Rooftop defaults to "Full" for any A5 code outside "F" to "L", while FS45 defaults
            // to an empty string for A4 codes outside "H" to "N". The setter ignores its value.
            get {
                switch (_FS.FsType) {
                    case FeatureStringType.FS45:
                        switch (_FS45.A4) {
                            case "L":
                            case "J":
                            case "N":
                                return "Half";
                            case "K":
                            case "H":
                            case "M":
                                return "Full";
                            default:
                                return "";
                        }
                    case FeatureStringType.RooftopFS:
                        switch (_RooftopFS.A5) {
                            case "F":
                                return "Full";
                            case "G":
                                return "Half";
                            case "H":
                                return "Full";
                            case "J":
                                return "Half";
                            case "K":
                                return "Full";
                            case "L":
                                return "Half";
                            default:
                                return "Full";
                        }
                    default:
                        return "";
                }
            }
            set {
            }
        }
    } // UnitDetails
} // QUANOTO.FeatureStrings
