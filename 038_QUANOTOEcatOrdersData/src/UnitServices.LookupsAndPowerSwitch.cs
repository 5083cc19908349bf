/*
 * Static helpers for unit ordering: they check a chiller feature string against a display-master
 * table, read job data from the order database, find where a VAV system curve crosses a fan curve,
 * and pick a rooftop power disconnect size from a MOP value. The methods keep no shared state, and
 * each one runs its own query or calculation. For the disconnect, RoofTop2_CheckPowerSwitch
 * fetches candidate rows through GetPowerDisconnectRows and maps each row's selection code to an
 * amp rating through Rooftop2Fuses or Rooftop2CircuitBreakers. FindAlternateAirflow builds its
 * result on FindSystemAndFanIntersection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using QUANOTO.Calculations.Domain.Objects.Maths.Objects;
using QUANOTO.Connection;
using QUANOTO.Domain.Dtos;
using QUANOTO.Domain.Enums;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects.Maths;
using QUANOTO.Ecat.Domain.Model;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Utility.Objects.Methods;
using OrderDetailDto = QUANOTO.Service.PlatformClient.OrderDetailDto;

namespace QUANOTO.Ecat.Orders.Data
{
using QUANOTO.UnitRatings;
    public partial class UnitServices
    {
        /// <summary>
        /// Counts the enabled display-master rows whose selection code matches the unit's chosen
        /// feature, and returns true only when there are at least 69 of them. Each matching row
        /// whose OnOff is false is appended to lstErrors as "CatID-SelectionCode", whatever the
        /// final result, so the caller gets the list even when the method returns true.
        /// </summary>
        public static bool CheckchillerFeaturestring(Unit unit, ref List<string> lstErrors)
        {
            ChillerUnitFeatureString fs;
            // A feature string of any other type returns false at once, and nothing is added to
            // lstErrors.
            if (unit.FsString.GetFSType == FeatureStringType.ChillerFeatureString)
            {
                fs = unit.FsString as ChillerUnitFeatureString;
            }
            else
            {
                return false;
            }

            // The whole table is read on every call, and the filtering happens row by row below.
            var dtValues = DataServices
                .CreateDataTable("Select * from DisplayMaster_UnifiedChiller",
                    ConnectionGroup.EcatConnection);

            var lstCount = 0;

            foreach (DataRow rVal in dtValues.Rows)
            {
                if (string.IsNullOrEmpty(rVal["OnOff"].ToString())) continue;
                if (string.IsNullOrEmpty(rVal["Gen"].ToString())) continue;
                // The column name is built by joining the feature string's Gen, Size and Series
                // values, so a row counts only if it has a value for this exact model. If no
                // column has that name, the DataRow indexer throws.
                if (string.IsNullOrEmpty(rVal[fs.Gen + fs.Size + fs.Series].ToString())) continue;
                var CatId = rVal["CatID"].ToString();
                var SelectionCode = rVal["SelectionCode"].ToString();
                // This is a substring test, so a Gen cell that holds several generation codes
                // still matches.
                if (!rVal["Gen"].ToString().Contains(fs.Gen)) continue;
                // The row applies only when the unit's value for the feature named by CatID equals
                // the row's SelectionCode. Rows for other option choices are ignored.
                if (!unit.FsString.FeatureByName(CatId).Equals(SelectionCode)) continue;

                if (Convert.ToBoolean(rVal["OnOff"]))
                {
                    lstCount++;
                }
                else
                {
                    lstErrors.Add(CatId + "-" + SelectionCode);
                }
            }

            // A count below the threshold gives false even when lstErrors is empty.
            if (lstCount < 69) return false;
            return true;
        }

        /// <summary>
        /// To get the version for the selected job
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static string GetVersion(string jobID)
        {
            long jobNumber;
            // A jobID that is not a whole number returns null without querying. Only the parsed
            // number is placed into the SQL text.
            if (!long.TryParse(jobID, out jobNumber))
            {
                return null;
            }

            var dtVal =
                DataServices.CreateDataTable("Select * from OrderHeader where jobID = " + jobNumber,
                    ConnectionGroup.OrderConnection);
            if (dtVal.Rows.Count > 0)
            {
                // Only the first matching row is read. A DBNull versioncheck comes back as an
                // empty string, not null.
                return Convert.ToString(dtVal.Rows[0]["versioncheck"]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Find the static pressure and CFM designation point on the fan curve.
        /// </summary>
        /// <param name="cfm"></param>
        /// <param name="staticPressure"></param>
        /// <param name="fanData"></param>
        /// <returns></returns>
        public static double FindSystemAndFanIntersection(double CFM, double staticPressure,double VAVMinSP,
            List<FanDataPoint> fanData)
        {
            // Sorting by descending CFM makes each pair (p, p2) a segment that runs from higher to
            // lower airflow. The range check below depends on this order.
            var fanDatPnts = fanData.OrderByDescending(f => f.CFM).ToList();
            // The system curve runs through (0, VAVMinSP) and the design point (CFM,
            // staticPressure).
            var c = Arithmetic.GetSecondOrderCoefficients(0, VAVMinSP, CFM, staticPressure);

            for (var i = 0; i < fanDatPnts.Count() - 1; i++)
            {
                var p = fanDatPnts[i];
                var p2 = fanDatPnts[i + 1];

                var c2 = Arithmetic.GetFirstOrderCoefficients(p.CFM, p.SP, p2.CFM, p2.SP);

                // Only the squared and constant terms of the system curve are used, so it is
                // treated as SP = a·CFM² + c0. Setting it equal to the segment line SP = m·CFM + k
                // gives a·x² − m·x + (c0 − k) = 0. For example, with a = 1e-6, c0 = 0.5 and a
                // segment from (1200, 1.0) to (800, 2.0), where m = −0.0025 and k = 4.0, the roots
                // are 1000 and −3500.
                var a = c.GetCoefficient(2);
                var b = -c2.GetCoefficient(1);
                var c3 = c.GetCoefficient(0) - c2.GetCoefficient(0);

                var qSolns = Arithmetic.GetQuadraticSolutions(a, b, c3);

                foreach (var qSoln in qSolns)
                {
                    // A root is accepted only if it lies within the segment's CFM span, ends
                    // included. In the example, 1000 lies between 800 and 1200 and is returned.
                    // The first such segment in descending order wins.
                    if ((qSoln <= p.CFM) && (qSoln >= p2.CFM))
                    {
                        return qSoln;
                    }
                }
            }

            // This is also reached when fanData has fewer than two points, because the loop then
            // never runs.
            throw new Exception("Did not find a valid solution.");
        }
        /// <summary>
        /// Finds the operating point of the part-load fan on the full-load fan's VAV system curve.
        /// Single() throws unless exactly one fan in fanList has each requested speed type. When
        /// the full-load fan is not valid, the result is CFM 0 and SP 0, and the part-load fan is
        /// never looked up.
        /// </summary>
        public static FanDataPoint FindAlternateAirflow(List<FanDTO> fanList, FanSpeed fullLoadFanSpeed,
            FanSpeed partLoadFanSpeed)
        {
            // Full Load Fan Select and Get VAV Min CFM and SP
            var highSpeedFan = fanList.Where(f => f.SpeedType == fullLoadFanSpeed).Single();
            double CFM = 0;
            double SP = 0;
            if (highSpeedFan.IsValid)
            {
                var fullLoadCFM = highSpeedFan.Cfm;
                var fullLoadSP = highSpeedFan.SpAtSeaLevel;
                var lowSpeedFan = fanList.Where(f => f.SpeedType == partLoadFanSpeed).Single();
                // The system curve comes from the full-load fan's design point and minimum VAV
                // static pressure. The curve it is intersected with is the part-load fan's
                // sea-level curve.
                CFM = FindSystemAndFanIntersection(fullLoadCFM, fullLoadSP, highSpeedFan.MinVavSp, lowSpeedFan.FanCurveDataPointsAtSeaLevel.To<List<FanDataPoint>>());
                // The static pressure is read off the same system curve at the intersection CFM,
                // so the returned point lies on the system curve.
                SP = Arithmetic.GetSecondOrderCoefficients(0, highSpeedFan.MinVavSp, fullLoadCFM, fullLoadSP).SolveY(CFM);
            } return new FanDataPoint() { CFM = CFM, SP = SP };
        }
        /// <summary>
        /// To get the units of the selected job for the grid.
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static DataTable GetUnitsByJobIdForGrid(int jobID)
        {
            var query = new System.Text.StringBuilder();

            query.Append("SELECT [ItemNo], [OrdQty], [ProductDesc], [Tag], [ListPrice], [RepMult], [Markup] ");
            query.Append("FROM OrderDetail ");
            query.Append("INNER JOIN OrderHeader ON OrderDetail.JobID = OrderHeader.JobID ");
            // The int jobID is formatted directly into the WHERE clause. The join returns one row
            // per OrderDetail line of the job.
            query.AppendFormat("WHERE OrderHeader.JobID = {0}", jobID);

            return DataServices.CreateDataTable(query.ToString(), ConnectionGroup.OrderConnection);
        }

        /// <summary>
        /// To check if user has write permission for the selected job.
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static bool HasWritePermission(long jobID)
        {
            // Only permission ID 1 counts as write access, and any other value returns false.
            if (GetOrderPermission(jobID) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// To get user permission for the select job.
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static int GetOrderPermission(long jobId)
        {
            // The scalar from OrderHeader is converted with To<int> and is compared by
            // HasWritePermission.
            return DataServices.ExecuteScalar(string.Format("Select OrderPermissionID from OrderHeader where JobId = {0}", jobId), ConnectionGroup.OrderConnection).To<int>();
        }

        /// <summary>
        /// To get the repTools.
        /// </summary>
        /// <returns></returns>
        public static List<RepTool> GetRepTools()
        {
            var query = new System.Text.StringBuilder();

            query.Append("SELECT [ToolName], [IsPricingVersion], [OrderStatus], [IsEnabled] ");
            query.Append("FROM RepToolsOrderStatusMatrix ");
            // The ShowPricing setting is appended as text, so only rows for the current pricing
            // mode are returned.
            query.Append("WHERE IsPricingVersion = " + Setting.SettingHelper.ShowPricing);

            DataTable dt = DataServices.CreateDataTable(query.ToString(), ConnectionGroup.EcatConnection);

            List<RepTool> lstRepTool = new List<RepTool>();

            foreach (DataRow dr in dt.Rows)
            {
                // Each row is handed to the RepTool constructor, which reads the columns it needs.
                lstRepTool.Add(new RepTool(dr));
            }

            return lstRepTool;
        }

        /// <summary>
        /// To get the recent by added unit.
        /// </summary>
        /// <returns></returns>
        public static OrderDetailDto GetMostRecentlyAddedUnit()
        {
            // The highest ItemNo is taken across the whole OrderDetail table, not within a single
            // job.
            string sqlstmt = String.Format("SELECT * FROM OrderDetail " +
                    "WHERE ItemNo IN (SELECT Max(ItemNo) FROM OrderDetail)");
            DataTable dt = DataServices.CreateDataTable(sqlstmt, ConnectionGroup.OrderConnection);

            return dt.ToWith<OrderDetailDto>();
        }

        /// <summary>
        /// To get the itemNumber from GUID.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static int ItemNumberForOrderDetailGuid(Guid guid)
        {
            // The Guid is written in its default hyphenated form inside quotes. TOP 1 limits the
            // result to a single ItemNo.
            return DataServices
                       .ExecuteScalar(
                           $"SELECT TOP 1 ItemNo FROM OrderDetail WHERE OrderDetailGUID = '{guid}'",
                           ConnectionGroup.OrderConnection)
                       .To<int>();
        }


        /// <summary>
        /// Gets the parameters used for RZ2.0 power disconnect switch.
        /// </summary>
        public static List<DataRow> GetPowerDisconnectRows(FeatureString FS, double MOP)
        {
            var newDisplayMasterTableName = "DisplayMaster_UnifiedRooftop2";

            // Reads rows from the local SQLite copy whose Index begins with 548, that are switched
            // on, and whose Gen contains the feature string's Gen. Single quotes are doubled so
            // the Gen text stays a literal. A null Gen becomes empty, and the pattern '%%' then
            // matches every non-null Gen. Rows come back ordered by Index, which sets the order
            // the caller tries them in.
            var getDisplayValues = DataServices.ReadSqliteData($"Select * From [{newDisplayMasterTableName}] Where [Index] like '548%' and OnOff = True and Gen like '%" + (FS.Gen ?? string.Empty).Replace("'", "''") + "%' order by [Index];", null);

            // The caller receives only the rows that survive FilterOldFeatureConditions for this
            // feature string.
            return Parsers.FilterOldFeatureConditions(FS, getDisplayValues);
        }

        /// <summary>
        /// Checks if the pending power disconnect switch will provide enough current protection based on the given MOP.  If not, a larger switch is selected.
        /// </summary>
        public static string RoofTop2_CheckPowerSwitch(FeatureString FS, double MOP)
        {
            // F13A picks the disconnect type: "A" or "D" means fuse and "B" or "E" means circuit
            // breaker. "0" and "C" skip the check and return "0". Any other code runs the loop but
            // can never select a row.
            var QuickBuildSW = FS.FeatureByName("F13A", false);
            var Selection = "0";

            if (QuickBuildSW != "0" && QuickBuildSW != "C")
            {
                var PowerSWRows = GetPowerDisconnectRows(FS, MOP);
                // With no candidate rows, "0" is returned and no message is shown.
                if (PowerSWRows.Count > 0)//If there is power switching pending.
                {
                    // The first row in Index order whose rating is at least MOP is chosen. For
                    // example, with MOP 47 and rows G, H, J in that order, G rates 45 and is
                    // skipped, and H rates 50 and is returned.
                    foreach (DataRow powerSwitchRow in PowerSWRows)
                    {
                        //Fuse or Circuit Breaker?
                        if (QuickBuildSW == "A" || QuickBuildSW == "D")
                        {
                            //Fuse
                            if (MOP <= Rooftop2Fuses(powerSwitchRow["SelectionCode"].ToString()))
                            {
                                Selection = powerSwitchRow["SelectionCode"].ToString();
                                break;
                            }
                        }
                        else if (QuickBuildSW == "B" || QuickBuildSW == "E")
                        {
                            //Circuit Breaker
                            if (MOP <= Rooftop2CircuitBreakers(powerSwitchRow["SelectionCode"].ToString()))
                            {
                                Selection = powerSwitchRow["SelectionCode"].ToString();
                                break;
                            }
                        }
                    }

                    // Still "0" means no row rated high enough. The user is told by a modal
                    // message box, and "0" is returned.
                    if (Selection == "0")
                    {
                        MessageBox.Show("The calculated MOP (" + MOP.ToString() + ") is greater than the largest available circuit breaker size; a standard power block has been selected instead. If a circuit breaker is still required, contact applications.", "Unit Disconnect Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return Selection;
        }
        /// <summary>
        /// Converts the associated feature code into the appropriate fuse value.  The Selection Codes are maintained solely within DisplayMaster_UnifiedRooftop by Cal.Engineering.  Look at that table for their values, embedded within a 
        /// case, switch here.
        /// </summary>
        private static int Rooftop2Fuses(string FuseCode)
        {
            // The codes skip the letters I, O and X and go on with digits 1 to 7. Any unlisted
            // code maps to 999999, which passes the MOP test for any MOP up to that value, so an
            // unrecognised selection code is selected as soon as the loop reaches it.
            var FuseSize = 0;
            switch (FuseCode)
            {
                case "A":
                    FuseSize = 15;
                    break;
                case "B":
                    FuseSize = 20;
                    break;
                case "C":
                    FuseSize = 25;
                    break;
                case "D":
                    FuseSize = 30;
                    break;
                case "E":
                    FuseSize = 35;
                    break;
                case "F":
                    FuseSize = 40;
                    break;
                case "G":
                    FuseSize = 45;
                    break;
                case "H":
                    FuseSize = 50;
                    break;
                case "J":
                    FuseSize = 60;
                    break;
                case "K":
                    FuseSize = 70;
                    break;
                case "L":
                    FuseSize = 80;
                    break;
                case "M":
                    FuseSize = 90;
                    break;
                case "N":
                    FuseSize = 100;
                    break;
                case "P":
                    FuseSize = 110;
                    break;
                case "Q":
                    FuseSize = 125;
                    break;
                case "R":
                    FuseSize = 150;
                    break;
                case "S":
                    FuseSize = 175;
                    break;
                case "T":
                    FuseSize = 200;
                    break;
                case "U":
                    FuseSize = 225;
                    break;
                case "V":
                    FuseSize = 250;
                    break;
                case "W":
                    FuseSize = 300;
                    break;
                case "Y":
                    FuseSize = 350;
                    break;
                case "Z":
                    FuseSize = 400;
                    break;
                case "1":
                    FuseSize = 450;
                    break;
                case "2":
                    FuseSize = 500;
                    break;
                case "3":
                    FuseSize = 600;
                    break;
                case "4":
                    FuseSize = 700;
                    break;
                case "5":
                    FuseSize = 800;
                    break;
                case "6":
                    FuseSize = 1000;
                    break;
                case "7":
                    FuseSize = 1200;
                    break;
                default:
                    FuseSize = 999999;
                    break;
            }
            return FuseSize;
        }

        /// <summary>
        /// Uses the same code-to-amps table as Rooftop2Fuses, including the 999999 result for
        /// unlisted codes. A change to one table does not carry over to the other.
        /// </summary>
        private static int Rooftop2CircuitBreakers(string BreakerCode)
        {
            var BreakerSize = 0;
            switch (BreakerCode)
            {
                case "A":
                    BreakerSize = 15;
                    break;
                case "B":
                    BreakerSize = 20;
                    break;
                case "C":
                    BreakerSize = 25;
                    break;
                case "D":
                    BreakerSize = 30;
                    break;
                case "E":
                    BreakerSize = 35;
                    break;
                case "F":
                    BreakerSize = 40;
                    break;
                case "G":
                    BreakerSize = 45;
                    break;
                case "H":
                    BreakerSize = 50;
                    break;
                case "J":
                    BreakerSize = 60;
                    break;
                case "K":
                    BreakerSize = 70;
                    break;
                case "L":
                    BreakerSize = 80;
                    break;
                case "M":
                    BreakerSize = 90;
                    break;
                case "N":
                    BreakerSize = 100;
                    break;
                case "P":
                    BreakerSize = 110;
                    break;
                case "Q":
                    BreakerSize = 125;
                    break;
                case "R":
                    BreakerSize = 150;
                    break;
                case "S":
                    BreakerSize = 175;
                    break;
                case "T":
                    BreakerSize = 200;
                    break;
                case "U":
                    BreakerSize = 225;
                    break;
                case "V":
                    BreakerSize = 250;
                    break;
                case "W":
                    BreakerSize = 300;
                    break;
                case "Y":
                    BreakerSize = 350;
                    break;
                case "Z":
                    BreakerSize = 400;
                    break;
                case "1":
                    BreakerSize = 450;
                    break;
                case "2":
                    BreakerSize = 500;
                    break;
                case "3":
                    BreakerSize = 600;
                    break;
                case "4":
                    BreakerSize = 700;
                    break;
                case "5":
                    BreakerSize = 800;
                    break;
                case "6":
                    BreakerSize = 1000;
                    break;
                case "7":
                    BreakerSize = 1200;
                    break;
                default:
                    BreakerSize = 999999;
                    break;
            }
            return BreakerSize;
        }
    }
}
