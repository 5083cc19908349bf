/*
 * Selects fans by matching catalog fan rows against a required airflow and static pressure. The
 * Get overloads load candidate rows through UnitServices.SelectFans and hand each one to
 * CalculateFan or CalculateMultiStepFan. Those methods read the fan's curve table, try fan
 * quantities and wheel widths, solve the operating RPM by fan laws, score efficiency, and pass the
 * survivors to a SaveFan overload that builds Fan and FanOutputData objects. State flows through
 * the shared SystemProperties: Get writes FanSelectionProperties.BoxSize before CalculateFan reads
 * it, and CalculateFan writes LV.u_ReturnFan.nReliefDSp before SaveFan copies it. Static helpers
 * map codes and drive types and build the tilde-separated AllData record.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Interfaces;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain;
using System.Data;
using QUANOTO.FeatureStrings;
using QUANOTO.Utility.Objects.Methods;
namespace QUANOTO.Ecat.Dal.Repositories
{
    /// <summary>
    /// Implements IFanRepository. The constructor is protected, so code outside the class and its
    /// subclasses gets an instance through Create. The class has no fields, and most of the work is
    /// done in static methods.
    /// </summary>
    public class FanRepository : IFanRepository
    {
        /// <summary>
        /// Takes no arguments and sets nothing, since the class has no fields; Create is the public
        /// way to get an instance.
        /// </summary>
        protected FanRepository() { }

        #region Calculations
        /// <summary>
        /// Returns every fan selection that CalculateFan accepts for each catalog row of the
        /// requested fan type, across wheel widths from minWidth to maxWidth in whole percent. vfd
        /// is passed straight through to each saved Fan. The list is made distinct by Fan's
        /// equality and sorted by Fan's default comparer, so those definitions decide what counts
        /// as a duplicate and what the final order is.
        /// </summary>
        public List<Fan> Get(FanType fanType, int minWidth, int maxWidth, bool isConstant, SystemProperties sp, int vfd) {
            string tmpGen = sp.FeatureString.Gen;
            // True when a single width was asked for. The widening below is then skipped, so a
            // request such as Get(type, 80, ...) stays at exactly 80 percent.
            bool singleWidth = minWidth == maxWidth;
            string cabSize = sp.FeatureString.UnitDetails.BoxSize;
            // Side effect on the shared SystemProperties: CalculateFan later passes
            // FanSelectionProperties.BoxSize to GetFanDriveType, so this assignment has to happen
            // before the loops below.
            sp.FanSelectionProperties.BoxSize = cabSize;
            if (!isConstant)
            {
                // For these four generations a non-constant range is stretched up to full width.
                // Example: gen "RL" with minWidth 70 and maxWidth 90 becomes 70 to 100, so
                // CalculateFan evaluates 31 width steps instead of 21.
                if (tmpGen == "RN" || tmpGen == "RL" || tmpGen == "SA" || tmpGen == "M3")
                    if (!singleWidth)
                        maxWidth = 100;
            }
            bool useFaiForType = false;
            // Only an RN unit with a heat wheel sets the fifth SelectFans argument to true; every
            // other generation passes false.
            if (tmpGen == "RN")
            {
                if (sp.FeatureString.UnitOptions.Has_HeatWheel)
                {
                    useFaiForType = true;
                }
            }
            // Passes an empty second argument and the enum name of fanType, such as "Supply", as
            // the third. The returned rows must carry the FanID, FanType, Width, Diameter and
            // base-limit columns that CalculateFan reads.
            DataTable fanList = UnitServices.SelectFans(
                tmpGen, "", fanType.ToString(), true, useFaiForType, false);
            List<Fan> fans = new List<Fan>();
            if (!isConstant)
            {
                // Each row starts CalculateFan with quantity 1, single false and housed true.
                // CalculateFan itself then walks fan quantities up to the limit from
                // UnitServices.GetFanQty.
                foreach (DataRow r in fanList.Rows)
                {
                    // Any exception from a row, such as a failed column cast or a curve table with
                    // too few rows, drops only that row. The remaining rows are still evaluated
                    // and nothing is reported.
                    try
                    {
                        var tmpFans = CalculateFan((string)r["FanID"],
                            1, sp, fanType, cabSize, tmpGen, r,
                            minWidth, maxWidth, false, true,
                            vfd);
                        // CalculateFan returns null for rows it rules out (heat-wheel mismatch,
                        // excluded IDs, an axial heat-wheel quantity of zero), so null is skipped
                        // rather than added.
                        if (tmpFans != null)
                            fans.AddRange(tmpFans);

                    }
                    catch (Exception) { }
                }
            }
            else
            {
                // This branch makes the same CalculateFan call as the one above; isConstant
                // changes the result only through the width widening earlier in the method.
                foreach (DataRow r in fanList.Rows)
                {
                    try
                    {
                        var tmpFans = CalculateFan((string)r["FanID"],
                            1, sp, fanType, cabSize, tmpGen, r,
                            minWidth, maxWidth, false, true, vfd);
                        if (tmpFans != null)
                            fans.AddRange(tmpFans);
                    }
                    catch (Exception) { }
                }
            }
            // Distinct removes more than identical references only if Fan overrides Equals and
            // GetHashCode. Sort uses Fan's IComparable implementation and throws
            // InvalidOperationException if Fan has none.
            fans = fans.Distinct().ToList();
            fans.Sort();
            return fans;
        }
        /// <summary>
        /// Single-width form. The same width is passed as both bounds, so the min-equals-max path
        /// in the main overload keeps it unchanged.
        /// </summary>
        public List<Fan> Get(FanType fanType, int width, bool isConstant, SystemProperties systemProperties, int vfd) {
            return Get(fanType, width, width, isConstant, systemProperties, vfd);
        }

        /// <summary>
        /// Unit-based selection. It looks up the fan IDs whose code equals the unit's F2 feature,
        /// keeps only catalog rows with one of those IDs, and sizes each with
        /// CalculateMultiStepFan. Unlike the width overloads, the result is neither deduplicated
        /// nor sorted, and per-row failures are skipped silently.
        /// </summary>
        public List<Fan> Get(FanType fanType, Unit unit)
        {
            FeatureString fs = unit.FsString;
            List<Fan> Fans = new List<Fan>();

            DataTable fanList = UnitServices.SelectFans(fs.Gen, "", fanType.ToString(), true, false, false);

            // The list holds every FanID that shares this fan code within the generation. An empty
            // list means no row passes the filter below, and the method returns an empty list.
            List<string> fanID = GetFanByCode(fs.Gen, fs.FeatureByName("F2", false), fs.GetFSType, "0");
            foreach (DataRow r in fanList.Rows)
            {
                try
                {
                    if (fanID.Contains(r["FanID"].ToString()))
                    {
                        // The ID comes from ToString rather than a string cast, so a FanID column
                        // of any stored type still compares against the strings from GetFanByCode.
                        var tmpFans = CalculateMultiStepFan(r["FanID"].ToString(), unit, r, fanType);
                        if (tmpFans != null)
                            Fans.AddRange(tmpFans);
                    }
                }
                catch (Exception) { }
            }
            return Fans;
        }

        /// <summary>
        /// Returns lists built from literal values: four supply fans when isConstant is false, two
        /// when it is true. Each design-point list is empty because the helpers receive a null
        /// table, so the 0/0 ratio they compute multiplies no points.
        /// </summary>
        private List<Fan> Get(bool isConstant)
        {

            List<Fan> Fans = new List<Fan>();
            if (!isConstant)
            {
                // Arguments follow Fan.Create's order as SaveFan uses it: type, width, width
                // percent, fan ID, damper, quantity, VFD quantity, RPM, BHP, efficiency, nine
                // sound values, price, CFM/SP/BHP design points, then CFM, minimum VAV SP and SP.
                Fans.Add(Fan.Create(FanType.Supply, 4.92, 100, "220", false, 1, 1, 1141, 1.52, 67.25, new int[] { 84, 84, 84, 79, 75, 73, 68, 62, 85 }, 1734.77m, GetCfmDesignPoints(0, 0, null), GetSpDesignPoints(0, 0, null), GetBhpDesignPoints(0, 0, 0, null), 0, 0));
                Fans.Add(Fan.Create(FanType.Supply, 3.45, 100, "220D70", false, 1, 1, 1386, 1.76, 57.93, new int[] { 89, 87, 91, 84, 79, 77, 74, 68, 90 }, 1735.39m, GetCfmDesignPoints(0, 0, null), GetSpDesignPoints(0, 0, null), GetBhpDesignPoints(0, 0, 0, null), 0, 0));
                Fans.Add(Fan.Create(FanType.Supply, 4.14, 100, "RN185", false, 1, 1, 1654, 1.96, 52.05, new int[] { 87, 85, 90, 87, 80, 78, 75, 68, 89 }, 1328.28m, GetCfmDesignPoints(0, 0, null), GetSpDesignPoints(0, 0, null), GetBhpDesignPoints(0, 0, 0, null), 0, 0));
                Fans.Add(Fan.Create(FanType.Supply, 2.9, 100, "RN185D70", false, 1, 1, 2138, 2.7, 37.7, new int[] { 88, 88, 92, 92, 85, 82, 79, 73, 92 }, 1261.87m, GetCfmDesignPoints(0, 0, null), GetSpDesignPoints(0, 0, null), GetBhpDesignPoints(0, 0, 0, null), 0, 0));
            }
            else
            {

                // This set uses VFD quantity 0 and widths below 100 percent, while the other set
                // uses VFD quantity 1 at 100 percent.
                Fans.Add(Fan.Create(FanType.Supply, 4.43, 90, "220", false, 1, 0, 1170, 1.64, 62.31, new int[] { 84, 84, 85, 79, 75, 73, 69, 63, 85 }, 1734.77m, GetCfmDesignPoints(0, 0, null), GetSpDesignPoints(0, 0, null), GetBhpDesignPoints(0, 0, 0, null), 0, 0));
                Fans.Add(Fan.Create(FanType.Supply, 3.51, 85, "RN185", false, 1, 0, 1760, 2.33, 43.73, new int[] { 87, 84, 89, 87, 79, 78, 75, 69, 89 }, 1328.28m, GetCfmDesignPoints(0, 0, null), GetSpDesignPoints(0, 0, null), GetBhpDesignPoints(0, 0, 0, null), 0, 0));

            }

            return Fans;
        }
        #endregion

        /// <summary>
        /// Factory for the protected constructor; each call returns a new instance.
        /// </summary>
        public static FanRepository Create() {
            return new FanRepository();
        }

        /// <summary>
        /// Takes length characters of fs starting at locatioon and reports whether check contains
        /// that text. Example: fs starting "RN" with check "RN;SA;RQ", 0, 2 gives "RN" and true.
        /// Substring throws ArgumentOutOfRangeException if fs is shorter than locatioon plus
        /// length.
        /// </summary>
        private static bool checkFS(string fs, string check, int locatioon, int length) {
            string _s = fs.Substring(locatioon, length);
            return (check.Contains(_s));
        }

        /// <summary>
        /// Sizes one catalog fan for a Unit with no width or quantity search. The quantity comes
        /// from UnitServices.GetFanQty, the per-fan airflow is the summer MA ACFM split across that
        /// quantity, and RPM, BHP and SP are read off the fan's curve table at that airflow. The
        /// figures go straight to the Unit overload of SaveFan, with the sound arrays left at zero
        /// and the width percent set to 100.
        /// </summary>
        private static List<Fan> CalculateMultiStepFan(string fanID, Unit unit, DataRow fanRecord, FanType fanType)
        {
            List<Fan> fans = new List<Fan>();
            bool hasHW = unit.FsString.UnitOptions.Has_HeatWheel;
            int fanQty = UnitServices.GetFanQty(fanID, GetFanType(fanType, hasHW).ToString()??"", unit.FsString.Gen, unit.FsString.FeatureByName("Size", false));
            // A zero quantity returns an empty list, which also keeps the division below from
            // running with a zero divisor.
            if (fanQty == 0) { return fans; }

            // Example: 12,000 ACFM over a quantity of 2 gives 6,000 per fan.
            double cfm = unit.OperatingConditions.Summer.MA.ACFM / fanQty;
            DataTable fanData = UnitServices.GetFanData(unit.FsString.Gen, fanID, false);
            bool isHousedFan = false;


            double widthPct = (double)fanRecord["Width"];
            double fullWidth = widthPct;
            double newWidthPct = 100;

            double newRpm = 0; double bhp = 0; double sp = 0;
            double newBHP = 0;
            // Airflow below the first row's CFM takes that row's RPM, and airflow above the last
            // row's CFM takes the last row's RPM. In both cases bhp, sp and newBHP stay 0; only
            // in-range airflow is interpolated.
            if (cfm < Convert.ToDouble(fanData.Rows[0]["CFM"]))
            {
                newRpm = Convert.ToDouble(fanData.Rows[0]["RPM"]);
            }
            else if (cfm > Convert.ToDouble(fanData.Rows[fanData.Rows.Count - 1]["CFM"]))
            {
                newRpm = Convert.ToDouble(fanData.Rows[fanData.Rows.Count - 1]["RPM"]);
            }
            else
            {
                newRpm = gLI(fanData, cfm, "CFM", "RPM");
                bhp = gLI(fanData, cfm, "CFM", "BHP");
                sp = gLI(fanData, cfm, "CFM", "SP");
                // Efficiency in percent from airflow, pressure and power. Example: cfm 6,000, sp
                // 2.0 and bhp 3.0 give 12,000 / 19,038 × 100 ≈ 63.0.
                newBHP = cfm * sp / (bhp * 6346) * 100;
            }

            double tsp = sp;
            double fanCfm = cfm;
            double fanDiam = (double)fanRecord["Diameter"];

            float[] lwci = new float[9];
            float[] lwco = new float[9];

            double bHPBaseMax = (double)fanRecord["BHPBaseMax"];
            double sPBaseMax = (double)fanRecord["SPBaseMax"];
            int cFMBaseMax = (int)fanRecord["CFMBaseMax"];
            int rPMMax = Convert.ToInt32(fanRecord["RPMMax"]);
            int rPMBase = Convert.ToInt32(fanRecord["RPMTest"]);
            string fanDescriptor = fanRecord["FanType"].ToString();
            int vfdQty = 0;
            string MotorCode = String.Empty;
            // Interpolates the curve backwards to find the CFM at which SP equals the row's
            // SPBaseMax. gLI returns -9999 if that SP lies outside the table's SP span.
            double MinCFM = gLI(fanData, sPBaseMax, "SP", "CFM");
            // Reads row 9 directly, so the curve table needs at least ten rows; otherwise this
            // throws and the caller's catch drops the row.
            double highestCFM = Convert.ToDouble(fanData.Rows[9]["CFM"]);//CFM of the peak of the curve.
            double minSP = 0;
            double airDensityRatio = DenRatio(unit.OperatingConditions.Altitude);

            // Positional mapping into the Unit overload: fullWidth lands in newWidth, 100 in
            // newWidthPct, bhp in newFanBPH, newBHP in the efficiency slot, cfm × fanQty in cfm,
            // the empty MotorCode in description, highestCFM in cfmMax, MinCFM in cfmMin, minSP
            // (0) in minVavSp and widthPct in fullWidth. Keep this order in step with the
            // signature.
            var retFans = SaveFan(unit, unit.FsString.Gen, fanRecord, fanType, hasHW, isHousedFan,
                fanID, fullWidth, newWidthPct, newRpm, bhp, newBHP, tsp, fanCfm,
                fanDiam, fanQty, lwci, lwco, bHPBaseMax, sPBaseMax, cFMBaseMax,
                rPMMax,
                rPMBase,
                fanDescriptor,
                vfdQty,
                fanData, cfm * fanQty, sp, MotorCode, highestCFM, MinCFM, minSP, widthPct);


            fans.AddRange(retFans);
            return fans;
        }

        /// <summary>
        /// Sizes one catalog row for the airflow and pressure in SystemProperties. For each
        /// quantity from beltCheck to fanQtyMax it computes per-fan CFM and a density-corrected
        /// total SP. For each width step it then solves base CFM and RPM iteratively on the curve,
        /// scores BHP and efficiency, and records steps that pass Test and FanCheckStability. The
        /// best recorded step per quantity is saved if the drive RPM limits allow it, so at most
        /// one fan per quantity is returned. Excluded rows return null.
        /// </summary>
        private static List<Fan> CalculateFan(string fanID, int fanQty,
            SystemProperties systemProperties, FanType type, string tmpCab, string tmpGen, DataRow r,
            int wMin, int wMax, bool single, bool housed, int vfd)
        {
            List<Fan> fans = new List<Fan>();
            #region Values
            // Exhaust fans start at full width. With wMax 100 that leaves a single step; a wMax
            // below 100 makes numberOfSteps negative, the array allocations below throw, and the
            // caller's catch drops the row.
            if (type.Equals(FanType.Exhaust))
                wMin = 100;
            // RPM ceiling used as DriveCheck further down for is2Hz units whose drive type is "D".
            int MaxMotorRPM = (int)UnitServices.SelectFanConstant("MaxMotorRPM_50hz_1760");
            string fs_string = systemProperties.FeatureString.FullFeatureString;

            // True unless DamperListIndex is 1. It is passed to SaveFan as the damper flag of
            // every fan saved here.
            bool dmpGreaterThan1500 = !(systemProperties.FanSelectionProperties.DamperListIndex == 1);
            DataTable fanData;

            // The ninth character of the full feature string decides is2Hz; Substring throws if
            // the string has fewer than nine characters.
            bool is2Hz = fs_string.Substring(8, 1) == "6";
            int beltCheck = 1;
            // When the stored constant is 1, Band returns the width fraction itself as both the
            // CFM and the BHP multiplier instead of evaluating its polynomial.
            bool useOldCalcs = (int)UnitServices.SelectFanConstant("UseOldCalcs") == 1;

            double minEff = 0;
            // Minimum efficiency percent by generation. F1 shares the HB constant, and any
            // generation not listed uses the RL constant. The (int) cast drops any fractional part
            // of the stored value.
            switch (tmpGen)
            {
                case "RM":
                case "RN":
                    minEff = (int)UnitServices.SelectFanConstant("RMMinEff");
                    break;
                case "HB":
                    minEff = (int)UnitServices.SelectFanConstant("HBMinEff");
                    break;
                case "F1":
                    minEff = (int)UnitServices.SelectFanConstant("HBMinEff");
                    break;
                case "AH":
                    minEff = (int)UnitServices.SelectFanConstant("AHMinEff");
                    break;
                default:
                    minEff = (int)UnitServices.SelectFanConstant("RLMinEff");
                    break;
            }

            // For RM, RN and RQ, return and exhaust fans accept any efficiency of at least 1
            // percent, overriding the value chosen above.
            if (tmpGen == "RM" || tmpGen == "RN" || tmpGen == "RQ")
            {
                if (type == FanType.Return || type == FanType.Exhaust)
                {
                    minEff = 1;
                }
            }

            // Axial rows are evaluated only at full width and use the axial efficiency constant,
            // without the int truncation applied above. An RL unit with a heat wheel starts the
            // quantity loop at the heat-wheel minimum taken from the 22nd feature character; a
            // minimum of 0 rules the fan out.
            if ((string)r["FanType"] == "A")
            {
                wMin = 100;
                wMax = 100;
                minEff = UnitServices.SelectFanConstant("RLAxialMinEff");
                if (tmpGen == "RL" && systemProperties.FeatureString.UnitOptions.Has_HeatWheel)
                {
                    beltCheck = UnitServices.GetHWMinFanQty(fs_string.Substring(21, 1), fanID, tmpGen, tmpCab);
                    if (beltCheck == 0) { return null; }
                }
            }

            // Only RN, RM and RQ count the heat wheel here. For other generations, GetFanType and
            // the SelectFans calls below see hasHW as false even when the unit has a heat wheel.
            bool hasHW = systemProperties.FeatureString.UnitOptions.Has_HeatWheel
                && (tmpGen == "RN" || tmpGen == "RM" || tmpGen == "RQ");

            // With a heat wheel on RM, RN or RQ, return and exhaust rows whose HW column is false
            // are rejected. The (bool) cast throws if that column is DBNull.
            if (tmpGen == "RM" || tmpGen == "RN" || tmpGen == "RQ")
            {
                if (systemProperties.FeatureString.UnitOptions.Has_HeatWheel)
                {
                    if (type == FanType.Exhaust || type == FanType.Return)
                    {
                        if (!(bool)r["HW"])
                        {
                            return null;
                        }
                    }
                }

            }
            // HB rows whose ID contains "hp-MT" are never sized, and neither is the FC1010 row
            // below.
            if (tmpGen == "HB" && fanID.Contains("hp-MT")) { return null; }


            // One step per whole percent, counting both ends. Example: wMin 70 and wMax 100 give
            // 30, so the arrays below hold 31 entries for 70 through 100 percent.
            int numberOfSteps = wMax - wMin;
            //Get Fan data
            string currFanId = fanID;

            if (fanID == "FC1010") 
            {
                return null;
            }

            double previousWidth = 0;
            double fullWidth = 0;
            double iBHPBaseMax = 0;
            double iSPBaseMax = 0;
            long iCFMBaseMax = 0;
            int iRPMMAX = 0;
            int iRPMTest = 0;
            string iFanType = "";
            // The housed variant is used when more than five fans are requested at entry. "H" is
            // appended to the ID, and the curve table and limits come from that housed row instead
            // of r. With the quantity of 1 that Get passes, the values from r are used.
            if (fanQty > 5 & housed && (string)r["FanType"] != "A")
            {
                currFanId += "H";
                fanData = UnitServices.GetFanData(tmpGen, currFanId, false);
                var housedFanData = UnitServices.SelectFans(tmpGen, currFanId, type.ToString(),
                    false, hasHW, false);
                iBHPBaseMax = (double)housedFanData.Rows[0]["BHPBaseMax"];
                iSPBaseMax = (double)housedFanData.Rows[0]["SPBaseMax"];
                iCFMBaseMax = (int)housedFanData.Rows[0]["CFMBaseMax"];
                iRPMMAX = Convert.ToInt32(housedFanData.Rows[0]["RPMMAX"]);
                iRPMTest = Convert.ToInt32(housedFanData.Rows[0]["RPMTest"]);
                previousWidth = (double)housedFanData.Rows[0]["Diameter"];
                fullWidth = (double)housedFanData.Rows[0]["Width"];
                iFanType = housedFanData.Rows[0]["FanType"].ToString();
            }
            else
            {
                fanData = UnitServices.GetFanData(tmpGen, currFanId, false);
                iBHPBaseMax = (double)r["BHPBaseMax"];
                iSPBaseMax = (double)r["SPBaseMax"];
                iCFMBaseMax = (int)r["CFMBaseMax"];
                iRPMMAX = Convert.ToInt32(r["RPMMAX"]);
                iRPMTest = Convert.ToInt32(r["RPMTest"]);
                previousWidth = (double)r["Diameter"];
                fullWidth = (double)r["Width"];
                iFanType = r["FanType"].ToString();
            }

            // Captured before the quantity loop, which can replace fullWidth with the housed row's
            // width. SaveFan therefore receives the width chosen at entry even after the loop
            // switches to housed data.
            double originalFullWidth = fullWidth;

            //Use systemProperties.RLCond
            double dens = DenRatio(systemProperties.RLCond.iAltitude);

            double[] wsFanDia = new double[numberOfSteps + 1];
            double[] wsFanFS = new double[numberOfSteps + 1];
            double[] wsFanWidth = new double[numberOfSteps + 1];
            double[] wsFanWidthPct = new double[numberOfSteps + 1];

            // Fills one slot per width step. Example with wMin 70: x = 1 gives percent 70 and
            // width fullWidth × 0.70, and x = 31 gives percent 100 and width fullWidth × 1.00.
            // Every slot's diameter is previousWidth, which holds the row's Diameter column.
            for (int x = 1; x < numberOfSteps + 2; x++)
            {
                wsFanDia[x - 1] = previousWidth;
                wsFanFS[x - 1] = 100;
                wsFanWidth[x - 1] = fullWidth * ((Convert.ToDouble(wMin - 1) / 100) + Convert.ToDouble(x) / 100);
                wsFanWidthPct[x - 1] = (wMin - 1) + x;
            }

            #endregion

            //Band for H housed fans.
            double[] Bcfm = new double[19]; double[] Bbhp = new double[19];
            // Fills the 19-element coefficient arrays that Band reads as a[0] to a[17] and b[0] to
            // b[17]; the 0.7 argument is the same on every call.
            UnitServices.CFMandBHPpctCoefficients(fanID, 0.7, (string)r["FanType"], ref Bcfm, ref Bbhp);

            // single caps the quantity loop at one fan; when beltCheck is above 1, the loop then
            // does not run at all.
            int fanQtyMax = UnitServices.GetFanQty(fanID, GetFanType(type, hasHW).ToString() ?? "", tmpGen, tmpCab);
            if (single)
                fanQtyMax = 1;

            // Integer division: a maximum of 4 starts the quantity loop at 2, and so does a
            // maximum of 5.
            if (tmpGen == "SA")
                beltCheck = fanQtyMax / 2;

            //This is a hack to account for the fan drive types.
            string _boxSize;
            // The box size comes from the feature string's type, or is "000" when it is neither
            // type. RM_GetBoxSize receives it by reference, and a result of "E" for an RN supply
            // fan starts the quantity loop at 2.
            if (systemProperties.FeatureString is FeatureString45)
                _boxSize = (systemProperties.FeatureString as FeatureString45).Size;
            else if (systemProperties.FeatureString is RooftopUnitFeatureString)
                _boxSize = (systemProperties.FeatureString as RooftopUnitFeatureString).Size;
            else
                _boxSize = "000";
            string drive = "";
            if (tmpGen == "RN")
                if (SystemPerformance.mdlRM.RM_GetBoxSize(ref _boxSize, ref drive) == "E")
                    if (type == FanType.Supply)
                        beltCheck = 2;

            // pldp, scrndp and reliefdp stay 0 in this method, so a supply fan's total SP is just
            // TotalStaticPressure. cfmMax, nMinVavSp and dpcalcnote also keep these defaults into
            // SaveFan, where a zero nMinVavSp is replaced by RLCond.nMinVAVSP.
            double dsp = 0;
            long rTot1 = 0;
            long rOut1 = 0;
            double pldp = 0;
            double scrndp = 0;
            double reliefdp = 0;
            string dampersp = "";
            double nMinVavSp = 0;
            double cfmMax = 0;
            string dpcalcnote = "";
            //retrieve up to the wide fan coefficients for CFM and BHP
            double[] WFcfm = new double[numberOfSteps + 1];
            // Per-step working arrays, all indexed by width step: WFcfm is the base CFM, WFss the
            // RPM estimate, WFts the base SP, WFcc the previous base CFM, RPMbase the solved RPM,
            // hpts the base BHP, wswFanBHP the actual BHP and etaPerA the efficiency percent.
            // saveFanID is non-null only for steps that passed every check.
            double[] WFss = new double[numberOfSteps + 1];
            double[] WFts = new double[numberOfSteps + 1];
            double[] WFcc = new double[numberOfSteps + 1];
            double[] RPMbase = new double[numberOfSteps + 1];
            double[] teffwidthForAdj = new double[numberOfSteps + 1];
            double[] hpts = new double[numberOfSteps + 1];
            double[] wswFanBHP = new double[numberOfSteps + 1];
            double[] newFanBPHA = new double[numberOfSteps + 1];
            double[] etaPerA = new double[numberOfSteps + 1];
            string[] saveFanID = new string[numberOfSteps + 1];
            int[] saveQty = new int[numberOfSteps + 1];
            float[][] savelwci = new float[numberOfSteps + 1][];
            float[][] savelwco = new float[numberOfSteps + 1][];
            double totalSP = 0;
            double minSP = 0;

            //Saving Fans
            for (int z = beltCheck; z < fanQtyMax + 1; z++)
            {
                // SA units skip a quantity of 3. The loop increment then takes z from 4 to 5.
                if (tmpGen == "SA" && z == 3)
                {
                    z = 4;
                }
                double maxminpct = 0;
                if (!single)
                {
                    currFanId = fanID;
                    // Outside single mode, the fanQty parameter is overwritten by the loop
                    // quantity, so the value Get passed in matters only for the housed check
                    // before the loop.
                    fanQty = z;
                    // At exactly five fans, the housed "H" data replaces the curve and the limits.
                    // Only currFanId is reset at the top of each pass, so the housed curve and
                    // limits loaded here stay in use for six fans and more.
                    if (fanQty == 5 & housed && (string)r["FanType"] != "A")
                    {
                        currFanId += "H";
                        fanData = UnitServices.GetFanData(tmpGen, currFanId, false);
                        var housedFanData = UnitServices.SelectFans(tmpGen, currFanId, type.ToString(), false, hasHW, false);
                        iBHPBaseMax = (double)housedFanData.Rows[0]["BHPBaseMax"];
                        iSPBaseMax = (double)housedFanData.Rows[0]["SPBaseMax"];
                        iCFMBaseMax = (int)housedFanData.Rows[0]["CFMBaseMax"];
                        iRPMMAX = Convert.ToInt32(housedFanData.Rows[0]["RPMMAX"]);
                        iRPMTest = Convert.ToInt32(housedFanData.Rows[0]["RPMTest"]);
                        previousWidth = (double)housedFanData.Rows[0]["Diameter"];
                        fullWidth = (double)housedFanData.Rows[0]["Width"];
                        iFanType = housedFanData.Rows[0]["FanType"].ToString();
                    }
                }
                // Example: 20,000 total CFM over 4 fans gives 5,000 per fan.
                double TotalCFM = systemProperties.FanSelectionProperties.TotalCfm;
                double cfm = TotalCFM / fanQty;
                // Non-axial supply fans take the unit's total SP. Return, exhaust and axial fans
                // take the return ISP plus a relief-damper drop from Sysbal_DPReliefDamperPD.
                if ((string)r["FanType"] != "A" && type == FanType.Supply)
                {
                    UnitServices.GetInOutVel(tmpGen, fanID, cfm, ref rTot1, ref rOut1);

                    rTot1 = (long)(rTot1);

                    totalSP = systemProperties.FanSelectionProperties.TotalStaticPressure + pldp + scrndp + reliefdp;
                }

                else if (systemProperties.FeatureString is FeatureString45)
                {
                    // The arguments are copied into locals because Sysbal_DPReliefDamperPD takes
                    // them by reference; whatever it writes lands in the copies, not in the
                    // properties they were read from.
                    var _fsStr = systemProperties.FeatureString as FeatureString45;
                    // dampersp is declared outside the quantity loop, so quantities above 2 keep
                    // the "B" set on the previous pass.
                    if (z == 1)
                    {
                        dampersp = "A";
                    }
                    else if (z == 2)
                    {
                        dampersp = "B";
                    }
                    string genArg = tmpGen;
                    double cfmArg = systemProperties.FanSelectionProperties.TotalCfm;
                    string cabArg = tmpCab;
                    string f1aArg = _fsStr.F1A;
                    string damperArg = dampersp;
                    string fanCodeArg = r["FanCode"].ToString();
                    string f4Arg = _fsStr.F4;
                    string typeArg = type.ToString();
                    dsp = RooftopSysbal.Sysbal_DPReliefDamperPD(systemProperties, ref genArg, ref cfmArg,
                        ref cabArg, ref f1aArg, ref damperArg, ref fanCodeArg, ref f4Arg, ref typeArg);

                    totalSP = systemProperties.EC.n_ISPReturn + dsp;
                    // The drop is stored on shared state. Both SaveFan overloads that take
                    // SystemProperties copy it into ReliefDSP, so fans saved later report the last
                    // value written here, supply fans included.
                    systemProperties.LV.u_ReturnFan.nReliefDSp = (float)dsp;
                }
                else
                {
                    // In this branch the damper argument is empty for every quantity.
                    if (z == 1) { dampersp = ""; }
                    else if (z == 2) { dampersp = ""; }

                    string genArg = tmpGen;
                    double cfmArg = systemProperties.FanSelectionProperties.TotalCfm;
                    string cabArg = tmpCab;
                    string f1aArg = string.Empty;
                    string damperArg = dampersp;
                    string fanCodeArg = r["FanCode"].ToString();
                    string f4Arg = string.Empty;
                    string typeArg = type.ToString();
                    dsp = RooftopSysbal.Sysbal_DPReliefDamperPD(systemProperties, ref genArg, ref cfmArg,
                        ref cabArg, ref f1aArg, ref damperArg, ref fanCodeArg, ref f4Arg, ref typeArg);

                    totalSP = systemProperties.EC.n_ISPReturn + dsp;
                    systemProperties.LV.u_ReturnFan.nReliefDSp = (float)dsp;
                }

                // A zero pressure becomes 1 so the solve loop never targets zero pressure.
                // Example: 2.0 at a density ratio of 0.8316 becomes a totalSP of about 2.405,
                // while workingSptotal keeps 2.0 for SaveFan's newsp.
                if (totalSP == 0)
                {
                    totalSP = 1;
                }
                double workingSptotal = 0;
                workingSptotal = totalSP;
                totalSP = totalSP / dens;

                float[] lwci = new float[9];
                float[] lwco = new float[9];
                int lastIndex = 0;
                // Cleared for each quantity so that a step that passed with an earlier quantity
                // cannot be picked for this one. The selection below looks only at saveFanID and
                // etaPerA, and saving also checks savelwci.
                Array.Clear(etaPerA, 0, etaPerA.Length);
                Array.Clear(saveFanID, 0, saveFanID.Length);
                Array.Clear(savelwci, 0, savelwci.Length);
                Array.Clear(savelwco, 0, savelwco.Length);

                //Figure first guess
                for (int y = 0; y < numberOfSteps + 1; y++)
                {
                    // attempts counts only converged passes that fail Test, while kk counts every
                    // iteration.
                    int attempts = 0;
                    int kk = 0;

                    double tcfmebase = 0; double trpmeProp = 0;
                    // FistGuess seeds the base CFM and RPM for this width percent from the last
                    // two curve rows.
                    FistGuess(cfm, totalSP, wsFanWidthPct[y], iRPMTest, out tcfmebase, out trpmeProp, fanData);

                    WFcfm[y] = tcfmebase;
                    WFss[y] = trpmeProp;
                    WFts[y] = 1;
                    double wsFanWidthPoints = 1;
                    // Fan-law scaling: the per-fan CFM divided by the RPM ratio gives the CFM at
                    // test speed, clamped between 1 and the row's maximum. Example: 5,000 CFM at
                    // 1,200 RPM with RPMTest 1,000 gives 4,166.7.
                    WFcc[y] = Math.Max(1, Math.Min(iCFMBaseMax, (cfm / (WFss[y] / iRPMTest * wsFanWidthPoints))));

                    double Eta2 = 1;
                    // Iterative solve. Each pass averages the new base CFM with the previous one
                    // and reads the base SP at that CFM. It then finds the RPM at which the base
                    // SP scales up to totalSP, since SP grows with the square of speed, and
                    // averages that RPM with the previous estimate. Band refreshes the width
                    // multipliers on each pass. The loop converges when the relative RPM change
                    // Eta2 is within 0.00001.
                    while (true)
                    {
                        WFcfm[y] = Math.Max(1, Math.Min(iCFMBaseMax, (cfm / (WFss[y] / iRPMTest * wsFanWidthPoints))));
                        WFcfm[y] = (WFcfm[y] + WFcc[y]) / 2;

                        // The floor of 0.001 keeps the ratio below from dividing by zero when the
                        // curve lookup returns 0, for example on an exact match with row 0's CFM.
                        WFts[y] = Math.Max(0.001, (gLIsp(fanData, WFcfm[y])));
                        // Example: totalSP 2.4, base SP 1.5 and RPMTest 1,000 give √1.6 × 1,000 ≈
                        // 1,265 RPM.
                        RPMbase[y] = Math.Pow((totalSP / WFts[y]), 0.5) * iRPMTest;

                        Eta2 = (WFss[y] - RPMbase[y]) / WFss[y];
                        teffwidthForAdj[y] = WFss[y];

                        WFcc[y] = WFcfm[y];

                        WFss[y] = (RPMbase[y] + teffwidthForAdj[y]) / 2;
                        kk++;
                        // minSP receives Band's BHP multiplier and wsFanWidthPoints its CFM
                        // multiplier; both feed the next pass and the BHP calculation below.
                        Band(fanID, systemProperties.FanSelectionProperties.TotalStaticPressure,
                            (string)r["FanType"],
                            wsFanWidthPct[y] / 100,
                            WFss[y], previousWidth, Bcfm, Bbhp, useOldCalcs, out wsFanWidthPoints, out minSP);
                        // Unconverged passes loop again without reaching the attempts counter, for
                        // up to 1,000 passes in total.
                        if (kk < 1000)
                        {
                            if (!(Math.Abs(Eta2) <= 0.00001))
                            {
                                continue;
                            }
                        }

                        // A step that is still unconverged after 1,000 passes, or has a negative
                        // base CFM, is abandoned with no saved ID and efficiency 0.
                        if (Math.Abs(Eta2) > 0.00001 || WFcfm[y] < 0)
                        {
                            break;
                        }
                        // gLIBHP returns -9999 when the base CFM is outside the CFM span of curve
                        // rows 0 to 9, which also abandons the step.
                        hpts[y] = gLIBHP(fanData, WFcfm[y]);
                        if (hpts[y] == -9999)
                        {
                            break;
                        }
                        // BHP scales with the cube of speed, and then by Band's BHP multiplier and
                        // the density ratio.
                        wswFanBHP[y] = hpts[y] * Math.Pow(RPMbase[y] / iRPMTest, 3) * minSP * dens;
                        // Efficiency in percent. totalSP was divided by dens earlier, so
                        // multiplying by dens restores the working pressure. Example: 5,000 CFM at
                        // 2.0 working SP and 2.5 BHP give 10,000 / 15,865 ≈ 0.630, which is 63.0
                        // percent.
                        newFanBPHA[y] = cfm * totalSP * dens / (6346 * wswFanBHP[y]);
                        etaPerA[y] = newFanBPHA[y] * 100;

                        // An efficiency of 100 or more, or one below the generation's minimum,
                        // ends this step without saving it.
                        if (etaPerA[y] >= 100 || etaPerA[y] < minEff) { break; }
                        var testPassed = Test(WFcfm[y],
                            iCFMBaseMax, WFts[y],
                            iSPBaseMax, RPMbase[y], 0, iRPMMAX,
                            etaPerA[y], wsFanWidthPct[y], wMin, wMax);
                        // FanCheckStability can reject only axial rows; every other type passes
                        // it.
                        if (testPassed
                            && FanCheckStability((string)r["FanType"], WFts[y], systemProperties.FanSelectionProperties.TotalStaticPressure, iCFMBaseMax, iSPBaseMax, fanData))
                        {
                            // LWCC writes into lwci and lwco, which are shared by all steps of
                            // this quantity, so each passing step keeps its own clone. LWCC can
                            // return early without writing, which leaves the previous step's
                            // values in place.
                            LWCC(tmpGen, fanID, "I", cfm, RPMbase[y], wsFanWidthPct[y], z, lwci);
                            LWCC(tmpGen, fanID, "O", cfm, RPMbase[y], wsFanWidthPct[y], z, lwco);
                            saveFanID[y] = fanID;
                            saveQty[y] = fanQty;
                            savelwci[y] = (float[])lwci.Clone();
                            savelwco[y] = (float[])lwco.Clone();
                        }

                        attempts++;
                        // A converged step that fails Test goes round the loop again and is given
                        // up after ten such failures.
                        if (testPassed || attempts == 10)
                            break;
                    }
                }

                // Picks the highest efficiency among the saved steps; the strict comparison keeps
                // the earliest step on ties. With no saved step, lastIndex stays 0 and the
                // savelwci check below blocks saving.
                maxminpct = 0;
                // The CFM at which the curve SP equals the row's SPBaseMax, passed to SaveFan as
                // CfmMin; it is -9999 if that SP lies outside the table.
                double MinCFM = gLI(fanData, iSPBaseMax, "SP", "CFM");

                for (int y = 0; y < numberOfSteps + 1; y++)
                {
                    if (maxminpct < etaPerA[y])
                    {
                        if (saveFanID[y] != null)
                        {
                            maxminpct = etaPerA[y];
                            lastIndex = y;
                        }
                    }
                }

                // RPM ceiling for the chosen step. RN, SA and RQ allow MaxMotorRPM for is2Hz units
                // with drive type "D" and 2,200 otherwise; all other generations allow 1,760.
                int DriveCheck;

                if (checkFS(fs_string, "RN;SA;RQ", 0, 2))
                {
                    if (is2Hz && (GetFanDriveType(tmpGen, systemProperties.FanSelectionProperties.BoxSize, type.ToString(), systemProperties) == "D"))
                    {
                        DriveCheck = MaxMotorRPM;
                    }
                    else
                    {
                        DriveCheck = 2200;
                    }
                }
                else
                {
                    DriveCheck = 1760;
                }
                // Saves the chosen step only if its width is in range, it has sound data and a
                // positive efficiency, and its RPM does not exceed DriveCheck for a direct-drive
                // fan or an is2Hz unit. The call passes the base SP and CFM as spBase and cFMBase,
                // the total CFM as cfm, the density-corrected totalSP as spx and the undivided
                // workingSptotal as newsp.
                if (!(wsFanWidthPct[lastIndex] < wMin)
                    && !(wsFanWidthPct[lastIndex] > wMax)
                    && savelwci[lastIndex] != null
                    && etaPerA[lastIndex] > 0)
                    if (!(GetFanDriveType(tmpGen, systemProperties.FanSelectionProperties.BoxSize, type.ToString(), systemProperties) == "D"
                        && RPMbase[lastIndex] > DriveCheck)) //1760
                        if (!(is2Hz && RPMbase[lastIndex] > DriveCheck)) //2200
                            fans.AddRange(SaveFan(systemProperties, tmpGen, r, type, hasHW, dmpGreaterThan1500, saveFanID[lastIndex], wsFanWidth[lastIndex], wsFanWidthPct[lastIndex], RPMbase[lastIndex], wswFanBHP[lastIndex], etaPerA[lastIndex],
                                                    WFts[lastIndex], WFcfm[lastIndex], wsFanDia[lastIndex], saveQty[lastIndex], savelwci[lastIndex], savelwco[lastIndex],
                                                    iBHPBaseMax, iSPBaseMax, iCFMBaseMax,
                                                    iRPMMAX,
                                                    iRPMTest,
                                                    iFanType, vfd, fanData, TotalCFM, totalSP, dpcalcnote, cfmMax, nMinVavSp, originalFullWidth, MinCFM, workingSptotal));
            }
            return fans;
        }

        /// <summary>
        /// Packages a selection for a SystemProperties caller into a FanOutputData and a Fan. It
        /// looks up the fan code and blower price, rounds the sound values for Fan.Create, scales
        /// the curve table into design points at the new RPM, and copies the plenum and screen
        /// losses computed by Fan back into the output record. It differs from the next overload
        /// only in not setting CfmMin, Newsp and FullFS.
        /// </summary>
        private static List<Fan> SaveFan(SystemProperties sp, string tmpGen, DataRow r, FanType type, bool hw, bool damper, string newFanID, double newWidth, double newWidthPct, double newRpm, double newFanBPH, double eTANewFan, double spBase, double cFMBase, double newDiameter, int newFanQty, float[] newlwc, float[] newlwco, double bHPBaseMax, double sPBaseMax, long cFMBaseMax, int rPMMax, int rPMBase, string fanType, int vfdQty, DataTable dt, double cfm, double spx, string description, double cfmMax, double minVavSp, double fullWidth)
        {
            List<Fan> fans = new List<Fan>();

            FanOutputData nfan = new FanOutputData();
            nfan.FanID = newFanID;
            nfan.NewWidth = newWidth;
            nfan.NewWidthPct = newWidthPct;
            nfan.NewRPM = newRpm;
            nfan.NewBHP = newFanBPH;
            nfan.NewFanEff = eTANewFan;
            nfan.TSP = spBase;
            // Rounded to an integer with Math.Round's default banker's rounding, so 4,500.5
            // becomes 4,500.
            nfan.CFM = (int)Math.Round(cFMBase);
            nfan.FanDia = newDiameter;
            nfan.FanQty = newFanQty;
            // ConvertAll throws ArgumentNullException on a null array; CalculateFan saves only
            // steps whose sound arrays were set.
            nfan.LWCI = Array.ConvertAll(newlwc, v => (double)v);
            nfan.LWCO = Array.ConvertAll(newlwco, v => (double)v);

            nfan.BHPBaseMax = bHPBaseMax;
            nfan.SPBaseMax = sPBaseMax;
            nfan.CFMBaseMax = cFMBaseMax;
            nfan.RPMMAX = rPMMax;
            nfan.RPMTest = rPMBase;
            nfan.FanType = fanType;
            // Copies the relief-damper drop that CalculateFan last stored on this
            // SystemProperties, rounded to two places.
            nfan.ReliefDSP = Math.Round(sp.LV.u_ReturnFan.nReliefDSp, 2);
            // Passing the type name makes GetFanCode strip any "-" suffix from the ID of a return
            // fan before the lookup.
            string tmpCode = GetFanCode(tmpGen, nfan.FanID, sp.FeatureString.GetFSType, type.ToString());
            nfan.FanCode = tmpCode;
            int[] sndLwci = new int[nfan.LWCI.Length];
            // The price is keyed on the fan code and on the numeric code from GetFanType, which
            // throws for any FanType other than Supply, Return and Exhaust.
            decimal price = sp.EcatRepo.EngineeringDataRepository.GetBlowerPrice(tmpCode, GetFanType(type, hw).ToString());
            nfan.FanPrice = price;
            // Zero means no minimum was supplied, so the unit's RLCond value is used instead.
            if (minVavSp == 0) { minVavSp = sp.RLCond.nMinVAVSP; }


            for (int x = 0; x < nfan.LWCI.Length; x++)
            {
                sndLwci[x] = (int)Math.Round(nfan.LWCI[x]);
            }

            // The design points scale the curve by fan laws: CFM by the RPM ratio, SP by its
            // square, and BHP by its cube times the density ratio. Fan.Create receives the RPM
            // truncated to int, while the design points use the full value.
            Fan i = Fan.Create(type, newWidth, (int)Math.Round(newWidthPct), newFanID, damper, newFanQty, vfdQty, (int)newRpm, newFanBPH, eTANewFan, sndLwci, price,
                GetCfmDesignPoints(newRpm, rPMBase, dt),
                GetSpDesignPoints(newRpm, rPMBase, dt),
                GetBhpDesignPoints(newRpm, rPMBase, sp.RLCond.iAltitude, dt),
                cfm, minVavSp, spx);
            i.Description = description;
            i.MinVavSp = minVavSp;
            i.CfmMax = cfmMax;
            // PlenumLoss and InletScreenLoss are read from the Fan after it is created, so
            // Fan.Create must already have computed them.
            nfan.PlenumDP = i.PlenumLoss;
            nfan.ScreenDP = i.InletScreenLoss;
            nfan.FullWidth = fullWidth;
            i.Output = nfan;
            fans.Add(i);
            return fans;
        }

        /// <summary>
        /// Same packaging as the previous overload, plus the minimum CFM, the undivided working SP
        /// and the full feature string on the Fan. CalculateFan calls this overload.
        /// </summary>
        private static List<Fan> SaveFan(SystemProperties sp, string tmpGen, DataRow r, FanType type, bool hw, bool damper, string newFanID, double newWidth, double newWidthPct, double newRpm, double newFanBPH, double eTANewFan, double spBase, double cFMBase, double newDiameter, int newFanQty, float[] newlwc, float[] newlwco, double bHPBaseMax, double sPBaseMax, long cFMBaseMax, int rPMMax, int rPMBase, string fanType, int vfdQty, DataTable dt, double cfm, double spx, string description, double cfmMax, double minVavSp, double fullWidth, double MinCFM, double newsp)
        {
            List<Fan> fans = new List<Fan>();

            FanOutputData nfan = new FanOutputData();
            nfan.FanID = newFanID;
            nfan.NewWidth = newWidth;
            nfan.NewWidthPct = newWidthPct;
            nfan.NewRPM = newRpm;
            nfan.NewBHP = newFanBPH;
            nfan.NewFanEff = eTANewFan;
            nfan.TSP = spBase;
            nfan.CFM = (int)Math.Round(cFMBase);
            nfan.FanDia = newDiameter;
            nfan.FanQty = newFanQty;
            nfan.LWCI = Array.ConvertAll(newlwc, v => (double)v);
            nfan.LWCO = Array.ConvertAll(newlwco, v => (double)v);

            nfan.BHPBaseMax = bHPBaseMax;
            nfan.SPBaseMax = sPBaseMax;
            nfan.CFMBaseMax = cFMBaseMax;
            nfan.RPMMAX = rPMMax;
            nfan.RPMTest = rPMBase;
            nfan.FanType = fanType;
            nfan.ReliefDSP = Math.Round(sp.LV.u_ReturnFan.nReliefDSp, 2);
            string tmpCode = GetFanCode(tmpGen, nfan.FanID, sp.FeatureString.GetFSType, type.ToString());
            nfan.FanCode = tmpCode;
            int[] sndLwci = new int[nfan.LWCI.Length];
            decimal price = sp.EcatRepo.EngineeringDataRepository.GetBlowerPrice(tmpCode, GetFanType(type, hw).ToString());
            nfan.FanPrice = price;
            if (minVavSp == 0) { minVavSp = sp.RLCond.nMinVAVSP; }


            for (int x = 0; x < nfan.LWCI.Length; x++)
            {
                sndLwci[x] = (int)Math.Round(nfan.LWCI[x]);
            }

            Fan i = Fan.Create(type, newWidth, (int)Math.Round(newWidthPct), newFanID, damper, newFanQty, vfdQty, (int)newRpm, newFanBPH, eTANewFan, sndLwci, price,
                GetCfmDesignPoints(newRpm, rPMBase, dt),
                GetSpDesignPoints(newRpm, rPMBase, dt),
                GetBhpDesignPoints(newRpm, rPMBase, sp.RLCond.iAltitude, dt),
                cfm, minVavSp, spx);
            i.Description = description;
            i.MinVavSp = minVavSp;
            i.CfmMax = cfmMax;
            i.CfmMin = MinCFM;
            // newsp holds the working SP before density correction, while spx holds the corrected
            // value.
            i.Newsp = newsp;
            nfan.PlenumDP = i.PlenumLoss;
            nfan.ScreenDP = i.InletScreenLoss;
            nfan.FullWidth = fullWidth;
            i.Output = nfan;
            i.FullFS = sp.FeatureString.FullFeatureString;
            fans.Add(i);
            return fans;
        }

        /// <summary>
        /// Unit variant of the packaging. Price and relief drop are 0, the motor name comes from
        /// the row's E5MotorName column, and FullFS takes the unit's ItemDescription instead of a
        /// feature string.
        /// </summary>
        private static List<Fan> SaveFan(Unit unit, string tmpGen, DataRow r, FanType type, bool hw, bool damper, string newFanID, double newWidth, double newWidthPct, double newRpm, double newFanBPH, double eTANewFan, double spBase, double cFMBase, double newDiameter, int newFanQty, float[] newlwc, float[] newlwco, double bHPBaseMax, double sPBaseMax, long cFMBaseMax, int rPMMax, int rPMBase, string fanType, int vfdQty, DataTable fanData, double cfm, double spx, string description, double cfmMax, double cfmMin, double minVavSp, double fullWidth)
        {
            List<Fan> fans = new List<Fan>();
            object fanTypeStr = GetFanType(type, hw);

            FanOutputData nfan = new FanOutputData();
            nfan.FanID = newFanID;
            nfan.NewWidth = newWidth;
            nfan.NewWidthPct = newWidthPct;
            nfan.NewRPM = newRpm;
            nfan.NewBHP = newFanBPH;
            nfan.NewFanEff = eTANewFan;
            nfan.TSP = spBase;
            nfan.CFM = (int)Math.Round(cFMBase);
            nfan.FanDia = newDiameter;
            nfan.FanQty = newFanQty;
            nfan.LWCI = Array.ConvertAll(newlwc, v => (double)v);
            nfan.LWCO = Array.ConvertAll(newlwco, v => (double)v);

            nfan.BHPBaseMax = bHPBaseMax;
            nfan.SPBaseMax = sPBaseMax;
            nfan.CFMBaseMax = cFMBaseMax;
            nfan.RPMMAX = rPMMax;
            nfan.RPMTest = rPMBase;
            nfan.FanType = fanType;
            nfan.ReliefDSP = 0;
            string tmpCode = GetFanCode(tmpGen, nfan.FanID, unit.FsString.GetFSType, type.ToString());
            nfan.FanCode = tmpCode;
            int[] sndLwci = new int[nfan.LWCI.Length];
            int price = 0;
            nfan.FanPrice = price;


            for (int x = 0; x < nfan.LWCI.Length; x++)
            {
                sndLwci[x] = (int)Math.Round(nfan.LWCI[x]);
            }

            // An RPM and base RPM of 1 give a ratio of 1, so the CFM and SP design points are the
            // curve as stored, and BHP is scaled only by the altitude-0 density ratio of about
            // 0.9995.
            Fan i = Fan.Create(type, newWidth, (int)Math.Round(newWidthPct), newFanID, damper, newFanQty, vfdQty, (int)newRpm, newFanBPH, eTANewFan, sndLwci, price,
                GetCfmDesignPoints(1, 1, fanData),
                GetSpDesignPoints(1, 1, fanData),
                GetBhpDesignPoints(1, 1, 0, fanData),
                cfm, minVavSp, spx);
            i.Description = description;
            i.MinVavSp = minVavSp;
            i.CfmMax = cfmMax;
            i.MotorID = r["E5MotorName"].ToString();
            i.CfmMin = cfmMin;
            i.FullFS = unit.ItemDescription;

            nfan.PlenumDP = i.PlenumLoss;
            nfan.ScreenDP = i.InletScreenLoss;
            nfan.FullWidth = fullWidth;

            i.Output = nfan;
            fans.Add(i);
            return fans;

        }

        //Public methods
        #region Methods
        public static double DenRatio(double altitude)
        {
            // Atmospheric Pressure neccessary for rating Fan BHP correction factor.
            // when non-standard fan ratings take place. Must use fan inlet conditions.

            //PATM () — Atmospheric Pressure (pounds/sq.in.absolute) - for non-standard BHP ratings, 
            //  use inlet conditions. Indicate in notes that there is no motor remaining capacity available.
            double PATM = 14.696 * Math.Pow((1 - (altitude * 6.8753E-6)), 5.2559) * 144; // 28.231411 inches of mercury
            double MairVDa = 28231.411000000004; //Inches of mercury
            double RHOad = 0.075;
            // Example at altitude 0: PATM = 14.696 × 144 = 2,116.2, which divided by 28,231.411
            // gives 0.07496 and divided by 0.075 gives about 0.9995. At altitude 5,000 the
            // pressure term falls to about 0.832 of its altitude-0 value, giving a ratio of about
            // 0.832.
            double DENRATIO = (PATM / MairVDa) / RHOad;
            return DENRATIO;
        }

        /// <summary>
        /// Numeric fan-type code used for quantity and price lookups: Supply 0, Return 1, Exhaust
        /// 2, or 3 when Hw is true. Any other FanType value throws.
        /// </summary>
        private static int GetFanType(FanType fanType, bool Hw)
        {
            switch (fanType)
            {
                case FanType.Supply:
                    return (0); //Supply
                case FanType.Return:
                    return (1); //Return
                case FanType.Exhaust:
                    {
                        if (Hw) return (3);//Exhaust_HW
                        else return (2); //Exhaust
                    }
            }
            throw new NullReferenceException("FanType was null");

        }

        /// <summary>
        /// Estimates where the design point's fan-law curve crosses the straight line through curve
        /// rows 8 and 9 at base speed. Scaling a base point (Qb, SPb) to design gives SPb =
        /// sPdesighn × (Qb / cfmDesign)². Equating that with slope × Qb + yInt leaves a quadratic
        /// whose positive root is the base CFM. Example: rows (8,000, 2.0) and (10,000, 0) at 100
        /// percent, with a design of 5,000 CFM at 2.5, give Qb ≈ 6,180.
        /// </summary>
        private static void FistGuess(double cfmDesign, double sPdesighn, double widthPct, int rPMBase, out double cfmBase, out double rpm, DataTable data)
        {
            double x1 = Convert.ToInt64(data.Rows[8]["CFM"]) * widthPct / 100;//cfm at 100% width
            double y1 = (double)data.Rows[8]["SP"];//sp at 100% width
            double x2 = Convert.ToDouble(data.Rows[9]["CFM"]) * widthPct / 100;//cfm at 0% width
            double y2 = (double)data.Rows[9]["SP"];//sp at 0% width
            double slope = (y2 - y1) / (x2 - x1);
            double yInt = y2 - slope * x2;
            //cfm = -(p1*p1*Q1*Q1/p2) + Sqrt(p1*p1*(p1*p1 * Q1*Q1*Q1*Q1/p2*p2- 4 p1*p1*Q1*Q1/p2+4))/(2/p1)
            double AMulti = -((slope * Math.Pow(cfmDesign, 2)) / sPdesighn);
            double BMulti = -(yInt * Math.Pow(cfmDesign, 2)) / sPdesighn;
            double answer = (-AMulti + Math.Sqrt(Math.Pow(AMulti, 2) - 4 * BMulti)) / 2;
            cfmBase = answer;
            // Base-speed CFM scales linearly with RPM, so rpm is the speed that raises Qb to
            // cfmDesign; in the example above it is about 0.809 × rPMBase.
            rpm = rPMBase * (cfmDesign / cfmBase);

        }
        /// <summary>
        /// The ratio is rpm over rpmBase. Example: 1,200 over 1,000 scales every CFM point by 1.2.
        /// </summary>
        public static List<double> GetCfmDesignPoints(double rpm, double rpmBase, DataTable dataTable)
        {

            double cfmPct = rpm / (double)rpmBase;
            return GetDesignPoints("CFM", cfmPct, dataTable);
        }
        /// <summary>
        /// Example: 1,200 over 1,000 scales every SP point by 1.44.
        /// </summary>
        public static List<double> GetSpDesignPoints(double rpm, double rpmBase, DataTable dataTable)
        {
            double spPct = Math.Pow(rpm / (double)rpmBase, 2);
            return GetDesignPoints("SP", spPct, dataTable);
        }
        /// <summary>
        /// Example: 1,200 over 1,000 at altitude 0 scales every BHP point by 1.728 × 0.9995 ≈
        /// 1.727.
        /// </summary>
        public static List<double> GetBhpDesignPoints(double rpm, double rpmBase, double altitude, DataTable dataTable)
        {
            double bhpPct = Math.Pow(rpm / (double)rpmBase, 3) * DenRatio(altitude);
            return GetDesignPoints("BHP", bhpPct, dataTable);
        }
        /// <summary>
        /// Reads the named column from every row, taking 0 for any value Parsers.Parser cannot
        /// convert. A null table gives an empty list.
        /// </summary>
        static List<double> GetDesignPoints(string columnName, double ratio, DataTable dataTable)
        {
            List<double> basePoints = new List<double>();
            if (dataTable != null)
                for (int index = 0; index < dataTable.Rows.Count; index++)
                    basePoints.Add(Parsers.Parser(dataTable.Rows[index][columnName], 0d));

            return GetDesignPoints(ratio, basePoints);
        }
        /// <summary>
        /// Multiplies each base point by the same ratio and keeps the row order.
        /// </summary>
        static List<double> GetDesignPoints(double ratio, List<double> basePoints)
        {
            return basePoints.Select(basePoint => ratio * basePoint).ToList();
        }
        #endregion
        #region Calcs
        /// <summary>
        /// Linear SP lookup at CFM xx over exactly ten curve rows in rising CFM order. It
        /// extrapolates from rows 0 and 1 below the table and from rows 8 and 9 above it. The CFM
        /// column is unboxed as int, so any other stored type throws InvalidCastException. When xx
        /// equals row 0's CFM exactly, the outer test is false and 0 is returned, which the caller
        /// then floors at 0.001.
        /// </summary>
        private static double gLIsp(DataTable data, double xx)
        {
            double z = 0;
            if ((xx > (int)data.Rows[0]["CFM"]) || (xx < (int)data.Rows[0]["CFM"]))
            {
                int I = 0;
                for (; I < 10; ++I)
                {
                    if ((int)data.Rows[I]["CFM"] == xx)
                    {
                        return (double)data.Rows[I]["SP"];
                    }
                    else if ((int)data.Rows[I]["CFM"] > xx)
                        break;
                }
                // Example: rows (4,000, 3.0) and (5,000, 2.5) with xx 4,400 give 2.5 + (−600 × 0.5
                // / −1,000) = 2.8.
                if (I >= 1 && I <= 9)
                {
                    double x1 = (int)data.Rows[I - 1]["CFM"];
                    double y1 = (double)data.Rows[I - 1]["SP"];

                    double x2 = (int)data.Rows[I]["CFM"];
                    double y2 = (double)data.Rows[I]["SP"];

                    double px = xx;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else if (I == 0)
                {
                    double x1 = (int)data.Rows[0]["CFM"];
                    double y1 = (double)data.Rows[0]["SP"];

                    double x2 = (int)data.Rows[1]["CFM"];
                    double y2 = (double)data.Rows[1]["SP"];

                    double px = xx;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else
                {
                    //I = 10
                    double x1 = (int)data.Rows[9]["CFM"];
                    double y1 = (double)data.Rows[9]["SP"];

                    double x2 = (int)data.Rows[8]["CFM"];
                    double y2 = (double)data.Rows[8]["SP"];

                    double px = xx;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));

                }
            }
            return z;

        }

        /// <summary>
        /// Width correction multipliers for CFM (cfmPer) and BHP (bhpPer). At exactly full width
        /// both are 1. Otherwise a pressure index dps is formed from the design SP normalised by
        /// (rpm / 1,000)² and (dia / 27.4)², capped at 2. Each multiplier is then an 18-term
        /// polynomial in widthPer and dps built from the coefficient arrays. Example: spDesign 2,
        /// rpm 1,000 and dia 27.4 give dps 2.
        /// </summary>
        private static void Band(string model, double spDesign, string typeCode, double widthPer, double rpm, double dia, double[] a, double[] b, bool useOld, out double cfmPer, out double bhpPer)
        {
            if (widthPer == 1)
            {
                cfmPer = 1;
                bhpPer = 1;
            }
            else
            {
                double n = 1000; //rpmBase.data
                double l = 27.4;
                // Example: doubling rpm to 2,000 with the same spDesign and dia cuts dps to a
                // quarter, from 2 to 0.5.
                double dps = Math.Min((spDesign / ((Math.Pow((rpm / n), 2.0)) * (Math.Pow((dia / l), 2.0)))), 2.0);
                if (useOld) { cfmPer = widthPer; bhpPer = widthPer; }
                else
                {
                    cfmPer = a[0] + a[1] * widthPer + a[2] * Math.Pow(widthPer, 2.0) + a[3] * Math.Pow(widthPer, 3.0) + a[4] * Math.Pow(widthPer, 4.0) + a[5] * dps + a[6] * Math.Pow(dps, 2.0) + a[7] * Math.Pow(dps, 3.0) + a[8] * Math.Pow(dps, 4.0) + a[9] * widthPer * dps + a[10] * widthPer * Math.Pow(dps, 2.0) + a[11] * widthPer * Math.Pow(dps, 3.0) + a[12] * Math.Pow(widthPer, 2.0) * dps + a[13] * Math.Pow(widthPer, 2.0) * Math.Pow(dps, 2.0) + a[14] * Math.Pow(widthPer, 2.0) * Math.Pow(dps, 3.0) + a[15] * Math.Pow(widthPer, 3.0) * dps + a[16] * Math.Pow(widthPer, 3.0) * Math.Pow(dps, 2.0) + a[17] * Math.Pow(widthPer, 3.0) * Math.Pow(dps, 3.0);
                    bhpPer = b[0] + b[1] * widthPer + b[2] * Math.Pow(widthPer, 2.0) + b[3] * Math.Pow(widthPer, 3.0) + b[4] * Math.Pow(widthPer, 4.0) + b[5] * dps + b[6] * Math.Pow(dps, 2.0) + b[7] * Math.Pow(dps, 3.0) + b[8] * Math.Pow(dps, 4.0) + b[9] * widthPer * dps + b[10] * widthPer * Math.Pow(dps, 2.0) + b[11] * widthPer * Math.Pow(dps, 3.0) + b[12] * Math.Pow(widthPer, 2.0) * dps + b[13] * Math.Pow(widthPer, 2.0) * Math.Pow(dps, 2.0) + b[14] * Math.Pow(widthPer, 2.0) * Math.Pow(dps, 3.0) + b[15] * Math.Pow(widthPer, 3.0) * dps + b[16] * Math.Pow(widthPer, 3.0) * Math.Pow(dps, 2.0) + b[17] * Math.Pow(widthPer, 3.0) * Math.Pow(dps, 3.0);
                }
            }
        }

        private static double gLIBHP(DataTable data, double xx)
        {
            double z = -9999;
            if (!(xx < (int)data.Rows[0]["CFM"]) && !(xx > (int)data.Rows[9]["CFM"]))
            { 
                int I = 9;
                for (; I > -1; --I)
                {
                    if ((int)data.Rows[I]["CFM"] == xx)
                    {
                        return (double)data.Rows[I]["BHP"];
                    }
                    else if ((int)data.Rows[I]["CFM"] < xx)
                    {
                        I++;
                        break;
                    }
                }
                if (I >= 1 && I <= 9)
                {
                    double x1 = (int)data.Rows[I - 1]["CFM"];
                    double y1 = (double)data.Rows[I - 1]["BHP"];

                    double x2 = (int)data.Rows[I]["CFM"];
                    double y2 = (double)data.Rows[I]["BHP"];

                    double px = xx;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else if (I == 0)
                {
                    double x1 = (int)data.Rows[0]["CFM"];
                    double y1 = (double)data.Rows[0]["BHP"];

                    double x2 = (int)data.Rows[1]["CFM"];
                    double y2 = (double)data.Rows[1]["BHP"];

                    double px = xx;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else
                {
                    //I = 10
                    double x1 = (int)data.Rows[9]["CFM"];
                    double y1 = (double)data.Rows[9]["BHP"];

                    double x2 = (int)data.Rows[8]["CFM"];
                    double y2 = (double)data.Rows[8]["BHP"];

                    double px = xx;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));

                }
            }
            return z;
        }

        /// <summary>
        /// General linear lookup of yProperty at xValue, for tables whose x column either rises
        /// from the first row to the last or falls from row 0 to row 9. An exact match returns the
        /// row's value, and anything outside the span returns -9999. Example on rising CFM: rows
        /// (4,000 CFM, 900 RPM) and (5,000, 1,000) give 950 at 4,500.
        /// </summary>
        private static double gLI(DataTable data, double xValue, string xProperty, string yProperty)
        {
            double z = -9999;
            int limiter = data.Rows.Count - 1 ;
            if ((xValue >= Convert.ToDouble(data.Rows[0][xProperty])) && (xValue <= Convert.ToDouble(data.Rows[limiter][xProperty])))
            {
                int I = limiter;
                for (; I > -1; --I)
                {
                    double rowX = Convert.ToDouble(data.Rows[I][xProperty]);
                    double rowY = Convert.ToDouble(data.Rows[I][yProperty]);

                    if (rowX == xValue)
                    {
                        return rowY;
                    }
                    else if (rowX < xValue)
                    {
                        I++;
                        break;
                    }
                }
                if (I >= 1 && I <= limiter)
                {
                    double x1 = Convert.ToDouble(data.Rows[I - 1][xProperty]);
                    double y1 = Convert.ToDouble(data.Rows[I - 1][yProperty]);

                    double x2 = Convert.ToDouble(data.Rows[I][xProperty]);
                    double y2 = Convert.ToDouble(data.Rows[I][yProperty]);

                    double px = xValue;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else if (I == 0)
                {
                    double x1 = Convert.ToDouble(data.Rows[0][xProperty]);
                    double y1 = Convert.ToDouble(data.Rows[0][yProperty]);

                    double x2 = Convert.ToDouble(data.Rows[1][xProperty]);
                    double y2 = Convert.ToDouble(data.Rows[1][yProperty]);

                    double px = xValue;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else
                {
                    //I = 10
                    double x1 = Convert.ToDouble(data.Rows[limiter][xProperty]);
                    double y1 = Convert.ToDouble(data.Rows[limiter][yProperty]);

                    double x2 = Convert.ToDouble(data.Rows[limiter-1][xProperty]);
                    double y2 = Convert.ToDouble(data.Rows[limiter-1][yProperty]);

                    double px = xValue;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));

                }
            }
            else if ((xValue >= Convert.ToDouble(data.Rows[9][xProperty])) && (xValue <= Convert.ToDouble(data.Rows[0][xProperty])))
            {
                // Falling case, used when the x column is SP, which drops as CFM rises. The scan
                // stops at the first row from the bottom whose x exceeds xValue. This branch reads
                // row 9 in its range test, so it assumes a ten-row table.
                int I = limiter;
                for (; I > -1; --I)
                {
                    double rowX = Convert.ToDouble(data.Rows[I][xProperty]);
                    double rowY = Convert.ToDouble(data.Rows[I][yProperty]);

                    if (rowX == xValue)
                    {
                        return rowY;
                    }
                    else if (rowX > xValue)
                    {
                        I++;
                        break;
                    }
                }
                if (I >= 1 && I <= limiter)
                {
                    double x1 = Convert.ToDouble(data.Rows[I - 1][xProperty]);
                    double y1 = Convert.ToDouble(data.Rows[I - 1][yProperty]);

                    double x2 = Convert.ToDouble(data.Rows[I][xProperty]);
                    double y2 = Convert.ToDouble(data.Rows[I][yProperty]);

                    double px = xValue;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else if (I == 0)
                {
                    double x1 = Convert.ToDouble(data.Rows[0][xProperty]);
                    double y1 = Convert.ToDouble(data.Rows[0][yProperty]);

                    double x2 = Convert.ToDouble(data.Rows[1][xProperty]);
                    double y2 = Convert.ToDouble(data.Rows[1][yProperty]);

                    double px = xValue;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));
                }
                else
                {
                    //I = 10
                    double x1 = Convert.ToDouble(data.Rows[limiter][xProperty]);
                    double y1 = Convert.ToDouble(data.Rows[limiter][yProperty]);

                    double x2 = Convert.ToDouble(data.Rows[limiter-1][xProperty]);
                    double y2 = Convert.ToDouble(data.Rows[limiter-1][yProperty]);

                    double px = xValue;
                    z = y2 + (((px - x2) * (y1 - y2)) / (x1 - x2));

                }
            }
            return z;

        }

        #region Save Fan Calcs
        /// <summary>
        /// Passes only when base CFM and base SP are strictly below their maxima, RPM is within
        /// rpmMin to rpmMax inclusive, efficiency is below 100 and the width percent is within wmin
        /// to wmax. A value equal to either maximum fails.
        /// </summary>
        private static bool Test(double cfmBase, double cfmBaseMax, double spBase, double spBaseMax, double newRpm, double rpmMin, double rpmMax, double eff, double pwidth, double wmin, double wmax)
        {
            if (cfmBase >= cfmBaseMax || spBase >= spBaseMax || newRpm < rpmMin || newRpm > rpmMax || eff >= 100 || pwidth < wmin || pwidth > wmax) 
                return false;
            else
                return true;
        }

        /// <summary>
        /// Stability check for axial rows ("A"); every other type counts as stable. It scans from
        /// row 0 for the first curve row whose SP is not above spBase and takes the SP-over-CFM
        /// slope between that row's neighbours. The slope is normalised by cfmBaseMax / spBaseMax,
        /// and a result above −0.27 is unstable. Example: a normalised slope of −0.1 is unstable,
        /// −0.5 stable.
        /// </summary>
        private static bool FanCheckStability(string t, double spBase, double sp, double cfmBaseMax, double spBaseMax, DataTable data)
        {
            bool isStable = true;
            if (t == "A")
            {
                int previndex = 0, nextindex = 0;
                for (int i = 0; i < 10; ++i)
                {
                    if (spBase == (double)data.Rows[i]["SP"])
                    {
                        previndex = i - 1;
                        nextindex = i + 1;
                        break;
                    }
                    else if (spBase > (double)data.Rows[i]["SP"])
                    {
                        previndex = i - 1;
                        nextindex = i;
                        break;
                    }
                }
                // Skipped when the next index would pass row 9, which keeps the lookups within a
                // ten-row table.
                if (nextindex <= 9)
                {
                    double tPrevCFM = double.Parse(data.Rows[previndex]["CFM"].ToString());
                    double tNextCFM = double.Parse(data.Rows[nextindex]["CFM"].ToString());
                    double tPrevSP = double.Parse(data.Rows[previndex]["SP"].ToString());
                    double tNextSP = double.Parse(data.Rows[nextindex]["SP"].ToString());
                    double tpar = (tNextSP - tPrevSP) / (tNextCFM - tPrevCFM) * (cfmBaseMax / spBaseMax);//2-point derivative
                    double tangAng = Math.Atan(tpar);
                    if (tpar > -0.27)
                    {
                        isStable = false;
                    }
                }
            }
            return isStable;
        }

        /// <summary>
        /// Computes sound levels for eight bands into lwc[0] to lwc[7] and an overall level into
        /// lwc[8], from the table returned by GetFanLWCCDData. Rows 0 to 7 hold band data, with
        /// values in columns 10 and 11. Rows 8 and 9 hold six test-point values in columns 4 to 9,
        /// and row 10 holds test values in columns 4 and 5. The levels are normalised per test
        /// point, adjusted within each band, bracketed by tnewFanCfm against testrpm, rescaled to
        /// newRPM and summed over fan count and width.
        /// </summary>
        private static void LWCC(string gen, string fanId, string direction, double tnewFanCfm, double newRPM, double widthpct, int numFan, float[] lwc)
        {
            DataTable dt = UnitServices.GetFanLWCCDData(gen, fanId, direction);
            // When the overall level is formed, corr[o + 1] is added to band o.
            double[] corr = new double[9] { 0, -25.5, -15.5, -8.5, -3, 0, 1, 1, 1 }; //LWCOcorr/LWCIcorr.data

            double rpmtest = Convert.ToDouble(dt.Rows[10][4]);
            double rpmtesti = rpmtest;
            double rpmtestotest = Convert.ToDouble(dt.Rows[10][5]);
            double rpmtestout= rpmtestotest;
            long[] nominalrpm = new long[10];
            double[] fanbhpmax = new double[10];
            long[] testrpm = new long[10];
            double[] adjbhpmax = new double[10];
            int[] WBand = new int[10];
            int[] lpp = new int[10];
            double[] pls = new double[10];
            double[] splwco = new double[10];
            double[] spladjlwco = new double[10];
            int[] AdjNC = new int[10];
            double[][] spalblco = new double[6][];
            double[][] spalbldifco = new double[6][];
            int ii;
            double corrsum;

            for (int s = 0; s < 6; ++s)
            {
                spalblco[s] = new double[10];
                spalbldifco[s] = new double[10];
            }

            // If any of the six values in row 8 or row 9 is DBNull, the method returns without
            // touching lwc, so the caller keeps whatever lwc already held.
            for (int n = 0; n < 6; ++n)
            {
                if (System.DBNull.Value != dt.Rows[8][n + 4])
                { nominalrpm[n] = Convert.ToInt64(dt.Rows[8][n + 4]); }
                else { return; }

                if (System.DBNull.Value != dt.Rows[9][n + 4])
                { fanbhpmax[n] = Convert.ToDouble(dt.Rows[9][n + 4]); }
                else { return; }

                // The test speeds and maximum BHP are scaled to the new RPM; here BHP uses the
                // square of the speed ratio.
                testrpm[n] = Convert.ToInt64(nominalrpm[n] * (newRPM / rpmtest));
                adjbhpmax[n] = fanbhpmax[n] * Math.Pow(newRPM / rpmtest, 2);

                // The band loop refills WBand, lpp, pls and splwco for every test point; only
                // spalblco differs per n.
                for (int r = 0; r < 8; ++r)
                {
                    WBand[r] = Convert.ToInt32(dt.Rows[r][10]);
                    lpp[r] = Convert.ToInt32(dt.Rows[r][11]);
                    // pls places each band at the new RPM and splwco places it at the test RPM on
                    // the same 10·log10 + 20 scale; the loop below looks up each pls position on
                    // the splwco grid.
                    pls[r] = 10 * Math.Log10((WBand[r] + 0d) / (long)Math.Round(newRPM)) + 20;
                    splwco[r] = 10 * Math.Log10(WBand[r] / rpmtesti) + 20;  
                    // Removes the speed and lpp terms from the stored level; spladjlwco below adds
                    // them back at newRPM.
                    spalblco[n][r] = Convert.ToDouble(dt.Rows[r][n + 4]) - 40 * Math.Log10(rpmtesti / 1000) - 70 * Math.Log10(rpmtestotest / 20) - 10 * Math.Log10(lpp[r]);
                }
            }

            for (int p = 0; p < 6; ++p)
            {
                for (int l = 0; l < 8; ++l)//Correct for Lp effects
                {
                    // An exact match keeps the level, and positions below the first grid point
                    // take point 0. Positions above the last point extrapolate along points 6 to
                    // 7, and all others interpolate between the grid points that bracket them.
                    if (pls[l] == splwco[l])
                    {
                        spalbldifco[p][l] = spalblco[p][l];
                    }
                    else if (pls[l] < splwco[0])
                    {
                        spalbldifco[p][l] = spalblco[p][0];
                    }
                    else if (pls[l] > splwco[7])
                    {
                        spalbldifco[p][l] = ((spalblco[p][7] - spalblco[p][6]) / (splwco[7] - splwco[6])) * pls[l] + spalblco[p][7] - ((spalblco[p][7] - spalblco[p][6]) / (splwco[7] - splwco[6])) * splwco[7];
                    }
                    else
                    {
                        int hh = 0;
                        for (int h = 0; h < 7; ++h)
                        {
                            if (pls[l] > splwco[h] && pls[l] < splwco[h + 1])
                            {
                                hh = h;
                            }
                        }
                        spalbldifco[p][l] = spalblco[p][hh] - (spalblco[p][hh] - spalblco[p][hh + 1]) * (splwco[hh] - pls[l]) / (splwco[hh] - splwco[hh + 1]);
                    }
                }
            }
            ii = 0;
            for (int n = 0; n < 6; ++n)
            {
                for (int w = 0; w < 8; ++w)
                {
                    // tnewFanCfm is compared with testrpm to pick the bracket ii among the six
                    // test points; values at or beyond either end take that end point.
                    if (tnewFanCfm <= testrpm[0])
                    {
                        ii = 0;
                    }
                    else if (tnewFanCfm >= testrpm[5])
                    {
                        ii = 5;
                    }
                    else
                    {
                        for (int z = 0; z < 5; ++z)
                        {
                            if (tnewFanCfm >= testrpm[z] - 1 && tnewFanCfm < testrpm[z + 1])
                            {
                                ii = z;
                            }
                        }
                    }
                    if (ii == 0 || ii == 5)
                    {
                        AdjNC[w] = (int)spalbldifco[ii][w];
                    }

                    // This line overwrites the end-bracket value set just above it when ii is 0. It
                    // reads ii + 1, so it is skipped when ii is 5.
                    if (ii < 5)
                        AdjNC[w] = (int)(spalbldifco[ii][w] + ((spalbldifco[ii][w] - spalbldifco[ii + 1][w]) * (tnewFanCfm - testrpm[ii]) / (testrpm[ii] - testrpm[ii + 1])));
                    // Restores the speed and lpp terms at newRPM.
                    spladjlwco[w] = AdjNC[w] + 40 * Math.Log10(newRPM / 1000) + 70 * Math.Log10(rpmtestout / 20) + 10 * Math.Log10(lpp[w]); //used for UDV summary
                }
            }

            for (int a = 0; a < 8; ++a)
            {
                // Adds 10·log10 of fan count times width fraction to each band. Example: two fans
                // at 100 percent raise every band by about 3.01, and one fan at 50 percent lowers
                // it by about 3.01.
                lwc[a] = (float)(10 * Math.Log10(numFan * (widthpct / 100) * (Math.Pow(10, (spladjlwco[a] / 10)))));
            }

            corrsum = 0;
            for (int o = 0; o < 8; ++o)
            {
                corrsum += Math.Pow(10, ((lwc[o] + corr[o + 1]) / 10));
            }

            // The overall level is the logarithmic sum of the eight bands after corr is added.
            lwc[8] = (float)(10 * Math.Log10(corrsum));
        }

        /// <summary>
        /// True only when GetFanDriveType returns "B".
        /// </summary>
        public bool IsBeltDriven(string gen, string box, string fanType, SystemProperties sp)
        {
            return GetFanDriveType(gen, box, fanType, sp) == "B";
        }

        /// <summary>
        /// Drive-type code from UnitServices.GetDriveType. HB always returns "D" without a lookup.
        /// The names Supply and Return pass through unchanged. Any other name becomes "HWExh" with
        /// a heat wheel and "Exhaust" without one; the RL and non-RL branches give the same result.
        /// </summary>
        public static string GetFanDriveType(string gen, string box, string fanType, SystemProperties sp)
        {
            if (gen == "HB") { return "D"; }

            string eType;

            switch (fanType)
            {
                case "Supply":
                    eType = "Supply";
                    break;
                case "Return":
                    eType = "Return";
                    break;
                default:
                    if (gen == "RL")
                    {
                        if (sp.FeatureString.UnitOptions.Has_HeatWheel)
                        {
                            eType = "HWExh";
                        } else { eType = "Exhaust"; }
                    }

                    else
                    {
                        if (sp.FeatureString.UnitOptions.Has_HeatWheel)
                        {
                            eType = "HWExh";
                        }
                        else { eType = "Exhaust"; }
                    }
                    break;
            }

            return UnitServices.GetDriveType(gen, eType, box);
        }

        /// <summary>
        /// Looks up a fan's code in the FanModel table by FanID and generation. For return fans,
        /// everything from the first "-" is removed first. Rooftop and ModularRaw strings read
        /// UR_FanCode and all others read FanCode. No match gives an empty string.
        /// </summary>
        public static string GetFanCode(string gen, string fanID, FeatureStringType t, string fanType = null)
        {
            if (fanType != null)
                if (fanType.Equals(FanType.Return.ToString()))
                    fanID = CorrectFanId(fanID);
            string MySqlQuery;
            // Values are quoted with EscapeSql, which doubles single quotes. Example: an ID of
            // ab'c is written as 'ab''c'.
            if (t == FeatureStringType.Rooftop || t == FeatureStringType.ModularRaw)
                MySqlQuery = "Select [UR_FanCode] from [FanModel] Where " + "[FanID] = '" + EscapeSql(fanID) + "' and " + "[Generation] = '" + EscapeSql(gen) + "'";
            else
                MySqlQuery = "Select [FanCode] from [FanModel] Where " + "[FanID] = '" + EscapeSql(fanID) + "' and " + "[Generation] = '" + EscapeSql(gen) + "'";
            object fanCode = UnitServices.GetScalarFromFans(MySqlQuery);
            return Parsers.Parser(fanCode, "");
        }
        /// <summary>
        /// Reverse of GetFanCode: returns every FanID in FanModel with the given code and
        /// generation, in table order. Here only Rooftop reads UR_FanCode, so ModularRaw uses
        /// FanCode, unlike in GetFanCode. An empty table gives an empty list.
        /// </summary>
        public static List<string> GetFanByCode(string gen, string fanCode, FeatureStringType t, string fanType = null)
        {
            string fieldName = string.Empty;
            if (FeatureStringType.Rooftop != t)
                fieldName = "FanCode";
            else
                fieldName = "UR_FanCode";//AKA 45 colum name
            string MySqlQuery = "Select [FanID] from [FanModel] Where " + "[" + fieldName + "] = '" + EscapeSql(fanCode) + "' and " + "[Generation] = '" + EscapeSql(gen) + "'";
            List<string> fanid = new List<string>();
            DataTable results = UnitServices.GetTableFromFans(MySqlQuery);
            foreach (DataRow row in results.Rows)
            {
                fanid.Add(row[0].ToString());
            }
            return fanid;
        }

        /// <summary>
        /// Doubles each single quote; null comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Keeps the text before the first "-". Example: "FC12-3" becomes "FC12", and an ID with no
        /// dash is returned whole.
        /// </summary>
        private static string CorrectFanId(string fanId)
        {
            return (fanId.Split(new string[1] { "-" }, StringSplitOptions.None)[0] ?? string.Empty);
        }

        /// <summary>
        /// Configuration letter for supply fans only; any other type throws NotSupportedException.
        /// When sMtrEff contains "ST" in any case, the letter depends only on quantity. Otherwise
        /// it depends on quantity and VFD quantity: one fan gives D or B, two fans F, G or C, and
        /// any other quantity E at four VFDs, else X. A null sMtrEff throws NullReferenceException.
        /// </summary>
        public static string GetFanConfigA(FanType t, FanOutputData output)
        {
            if (t == FanType.Supply)
            {
                if (output.sMtrEff.ToUpper().Contains("ST"))
                {
                    if (output.FanQty == 1)
                    {
                        return "0";
                    }
                    else
                    {
                        return "A"; //Ultra Station fan is always paired.
                    }
                }
                else
                {
                    if (output.FanQty == 1)
                    {
                        if (output.VFDQty == 0)
                        {
                            return "D";
                        }
                        else
                        {
                            return "B";
                        }
                    }
                    else if (output.FanQty == 2)
                    {
                        if (output.VFDQty == 1)
                        {
                            return "F"; //Dual Motor Paired
                        }
                        else if (output.VFDQty == 2)
                        {
                            return "G"; //Dual MOtor-dual Drive
                        }
                        else
                        {
                            return "C"; //Paired
                        }
                    }
                    else
                    {
                        if (output.VFDQty == 4)
                        {
                            return "E"; //QTE Paired
                        }
                        else
                        {
                            return "X"; //Paired
                        }
                    }
                }
            }
            else
            {
                throw new NotSupportedException("Fan configuration A is only defined for supply fans.");
            }

        }

        /// <summary>
        /// Builds fod.AllData as "~"-separated fields in a set order. The overload at the end reads
        /// the altitude back from field index 2, so the leading fields must stay in place. An empty
        /// field separates the base data from the selection data, and the string ends with
        /// FanDamper with no trailing "~".
        /// </summary>
        public static void SetAllData(FanOutputData fod, int altitude, FanType t, SystemProperties sp, double avhp)
        {
            fod.AllData = fod.CFM.ToString() + "~";
            fod.AllData += Math.Round(fod.TotalSP, 2).ToString() + "~";
            fod.AllData += altitude.ToString() + "~";
            fod.AllData += fod.PlenumDP.ToString() + "~";
            // Fields 4 and 6 are always 0 and field 7 is always -1.
            fod.AllData += 0 + "~";
            fod.AllData += fod.ScreenDP.ToString() + "~";
            fod.AllData += 0 + "~";
            fod.AllData += -1 + "~";
            fod.AllData += fod.ReliefDSP.ToString() + "~";
            fod.AllData += t.ToString() + "~";
            fod.AllData += fod.FanID + "~";
            fod.AllData += fod.FanQty.ToString() + "~";
            fod.AllData += fod.VFDQty.ToString() + "~";
            fod.AllData += sp.FeatureString.Gen + "~";
            fod.AllData += sp.FeatureString.UnitDetails.BoxSize + "~";
            fod.AllData += fod.FanDia.ToString() + "~";
            fod.AllData += fod.FullWidth.ToString() + "~";
            fod.AllData += fod.RPMTest.ToString() + "~";
            fod.AllData += fod.RPMMAX.ToString() + "~";
            fod.AllData += fod.SPBaseMax.ToString() + "~";
            fod.AllData += fod.CFMBaseMax.ToString() + "~";
            fod.AllData += fod.BHPBaseMax.ToString() + "~";
            fod.AllData += fod.FanType + "~";
            fod.AllData += fod.MotorCode + "~";

            fod.AllData += "~";
            fod.AllData += fod.FanID + "~";
            fod.AllData += fod.FanQty.ToString() + "~";
            fod.AllData += fod.NewWidth.ToString() + "~";
            fod.AllData += fod.NewWidthPct.ToString() + "~";
            fod.AllData += Math.Round(fod.NewRPM, 0).ToString() + "~";
            fod.AllData += Math.Round(fod.NewBHP, 6).ToString() + "~";
            fod.AllData += Math.Round(fod.NewFanEff, 5).ToString() + "~";

            // The foreach converts each double in LWCI to float before formatting, so the text
            // shows float precision.
            foreach (float d in fod.LWCI)
            {
                fod.AllData += d.ToString() + "~";
            }

            foreach (float d in fod.LWCO)
            {
                fod.AllData += d.ToString() + "~";
            }

            fod.AllData += fod.FanPrice.ToString() + "~";
            fod.AllData += fod.MtrRPM.ToString() + "~";
            fod.AllData += fod.MtrVolt + "~";
            fod.AllData += fod.MtrCasing + "~";
            fod.AllData += fod.sMtrEff + "~";
            fod.AllData += fod.MtrBypass + "~";
            fod.AllData += fod.MtrHP.ToString() + "~";
            fod.AllData += Math.Round(fod.nMtrEff, 3).ToString() + "~";
            fod.AllData += fod.MtrFrame + "~";
            fod.AllData += fod.MtrWR2 + "~";
            fod.AllData += fod.MtrFLA + "~";
            fod.AllData += fod.FanCode + "~";
            fod.AllData += "W%" + "~";
            fod.AllData += "~";
            fod.AllData += Math.Round(avhp, 1).ToString() + "~";
            fod.AllData += fod.FIVFD.ToString() + "~";
            fod.AllData += fod.VFDinstall + "~";
            fod.AllData += fod.FanDamper;
        }
        #endregion

        /// <summary>
        /// Same field layout as SetAllData, filled from the Unit's altitude, generation and box
        /// size and from fod.AvHP. Field 9 is fod.FanType rather than a FanType argument. It
        /// returns the same object it was given.
        /// </summary>
        public static FanOutputData SetFanAllData(FanOutputData fod, Unit unit)
        {
            fod.AllData = fod.CFM.ToString() + "~";
            fod.AllData += Math.Round(fod.TotalSP, 2).ToString() + "~";
            fod.AllData += unit.Altitude.ToString() + "~";
            fod.AllData += fod.PlenumDP.ToString() + "~";
            fod.AllData += 0 + "~";
            fod.AllData += fod.ScreenDP.ToString() + "~";
            fod.AllData += 0 + "~";
            fod.AllData += -1 + "~";
            fod.AllData += fod.ReliefDSP.ToString() + "~";
            fod.AllData += fod.FanType.ToString() + "~";
            fod.AllData += fod.FanID + "~";
            fod.AllData += fod.FanQty.ToString() + "~";
            fod.AllData += fod.VFDQty.ToString() + "~";
            fod.AllData += unit.FsString.Gen + "~";
            fod.AllData += unit.FsString.UnitDetails.BoxSize + "~";
            fod.AllData += fod.FanDia.ToString() + "~";
            fod.AllData += fod.FullWidth.ToString() + "~";
            fod.AllData += fod.RPMTest.ToString() + "~";
            fod.AllData += fod.RPMMAX.ToString() + "~";
            fod.AllData += fod.SPBaseMax.ToString() + "~";
            fod.AllData += fod.CFMBaseMax.ToString() + "~";
            fod.AllData += fod.BHPBaseMax.ToString() + "~";
            fod.AllData += fod.FanType + "~";
            fod.AllData += fod.MotorCode + "~";

            fod.AllData += "~";
            fod.AllData += fod.FanID + "~";
            fod.AllData += fod.FanQty.ToString() + "~";
            fod.AllData += fod.NewWidth.ToString() + "~";
            fod.AllData += fod.NewWidthPct.ToString() + "~";
            fod.AllData += Math.Round(fod.NewRPM, 0).ToString() + "~";
            fod.AllData += Math.Round(fod.NewBHP, 6).ToString() + "~";
            fod.AllData += Math.Round(fod.NewFanEff, 5).ToString() + "~";

            foreach (float d in fod.LWCI)
            {
                fod.AllData += d.ToString() + "~";
            }

            foreach (float d in fod.LWCO)
            {
                fod.AllData += d.ToString() + "~";
            }

            fod.AllData += fod.FanPrice.ToString() + "~";
            fod.AllData += fod.MtrRPM.ToString() + "~";
            fod.AllData += fod.MtrVolt + "~";
            fod.AllData += fod.MtrCasing + "~";
            fod.AllData += fod.sMtrEff + "~";
            fod.AllData += fod.MtrBypass + "~";
            fod.AllData += fod.MtrHP.ToString() + "~";
            fod.AllData += Math.Round(fod.nMtrEff, 3).ToString() + "~";
            fod.AllData += fod.MtrFrame + "~";
            fod.AllData += fod.MtrWR2 + "~";
            fod.AllData += fod.MtrFLA + "~";
            fod.AllData += fod.FanCode + "~";
            fod.AllData += "W%" + "~";
            fod.AllData += "~";
            fod.AllData += Math.Round(fod.AvHP, 1).ToString() + "~";
            fod.AllData += fod.FIVFD.ToString() + "~";
            fod.AllData += fod.VFDinstall + "~";
            fod.AllData += fod.FanDamper;
            return fod;
        }

        /// <summary>
        /// Rebuilds AllData from scratch using the altitude already in field index 2, parsed with 0
        /// as the fallback. AllData must already hold at least three fields: a null AllData throws
        /// NullReferenceException and a shorter one throws IndexOutOfRangeException.
        /// </summary>
        public static void SetAllData(FanOutputData fod, FanType t, double avhp, SystemProperties sp)
        {
            string[] holder = fod.AllData.Split('~');
            SetAllData(fod, Parsers.Parser(holder[2], 0), t, sp, avhp);
        }
        #endregion
    }
}
