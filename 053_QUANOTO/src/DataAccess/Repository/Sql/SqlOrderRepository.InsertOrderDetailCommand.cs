/*
 * Builds, or refills, a parameterized SQL insert that writes one OrderDetail into the OrderDetail
 * table and then selects the SQLite rowid of the new row. When no command is passed in, it creates
 * one on the given connection, writes the 195-column insert text and adds 195 empty parameters
 * named p0 through p194. On every call it then copies the detail's properties into those
 * parameters by position and sets each parameter's DbType. A caller inserting several details can
 * pass the returned command back in, so the text and parameter collection are built once and only
 * the values change. The column list, the :pN placeholders, the loop bound and the index
 * assignments must all keep the same order, because nothing matches them by name once the command
 * is built.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql;

public partial class SqlOrderRepository : SqlRepository, IOrderRepository
{
	#region Input Sources

	/// <summary>
	/// Returns the given command when one is passed, or else a new one created from conn. conn is
	/// read only when cmd is null, so a reused command keeps the connection it was first created
	/// on, whatever conn the caller passes this time.
	/// </summary>
	private static DbCommand BuildInsertOrdDtlCommand(DbConnection conn, OrderDetail dtl, DbCommand? cmd = null)
	{
		// Text and parameters are built only for a fresh command. A reused command must come from
		// an earlier call to this method, because the assignments below index Parameters[0] to
		// Parameters[194], and a command with fewer parameters would throw there.
		if (cmd == null)
		{
			// CreateCommand ties the new command to conn. This method never disposes it and hands
			// it back to the caller.
			cmd = conn.CreateCommand();

			// The statement is built as separate lines, ten columns to a line. Each column line
			// then lines up with the placeholder line that holds the same ten indexes, which makes
			// a position easy to check by eye.
			StringBuilder sb = new();
			// Table and column names are fixed text and only values travel as parameters, so no
			// property content is ever written into the SQL itself.
			sb.AppendLine("insert into OrderDetail");
			sb.AppendLine("(");
			// Column positions start at 0: JobID is p0, and Tag, the sixth name, is p5. That is
			// why Parameters[5] below receives dtl.Tag.
			sb.AppendLine("    JobID, OrderDetailGUID, OrderGUID, OrdQty, ProductDesc, Tag, ListPrice, SpecialPrice, SpecialInfo, CFM,");
			sb.AppendLine("    MaDB, MaWB, HeatMaDB, HeatMaWB, OaCFM, OADB, OaWb, HeatOaDB, HeatOaWB, RaCFM,");
			sb.AppendLine("    RaDB, RaWB, HeatRaDB, HeatRaWB, EvapBypass, SupplySP, ReturnSP, DirtSP, FLType, CoolGPM,");
			sb.AppendLine("    GlyPer, CoolTemp, PreHeatFLType, PreHeatGlylPer, PreHeatTemp, PreHeatGPM, PreHeatPSIG, HeatMinCFM4VAV, HeatInLADB, HeatFLType,");
			sb.AppendLine("    HeatGlylPer, HeatTemp, HeatGPM, HeatPSIG, OACFMBypass, HeatOaCFMBypass, ExCFM, ExhByCFM, HeatExCFM, HeatExhByCFM,");
			sb.AppendLine("    HWType, UnitID, ConditionsChanged, TotalWeight, RFCurbSpecial1, RFCurbSpecial2, RLOutputData, BaseLength, TotalLength, CoolLWT,");
			sb.AppendLine("    SupplyFanData, ReturnFanData, HWAlt, Split1Length, Split2Length, ReturnBypass, ReHeatTemp, PartNo, OptExCFM, CoolGPM2,");
			sb.AppendLine("    BuildPD, InitTemp, FinalTemp, ExternalVol, PipingOpWeight, PipingShipWeight, PipingPrice, Multiplier, Unit_ShipDate, Unit_Type,");
			sb.AppendLine("    Unit_Size, AirFlow, Voltage, Assembly, Wiring, Painting, Unit_Length, Unit_Height, Unit_Width, Rail,");
			sb.AppendLine("    Altitude, UnitSPA, Wheel_Model, TotalModule, ListpriceM1, ListpriceM2, ListpriceM3, ListpriceM4, ListpriceM5, ListpriceM6,");
			sb.AppendLine("    ListpriceM7, ListpriceM8, ListpriceM9, ListTotal, TDirtDP, TFilterDp, TCoolDp, THeatDp, TReheatDp, TWheelDp,");
			sb.AppendLine("    TotalDp1, TotalDp2, PreheatFlag, OADB0, OAWB0, OADB1, OAWB1, RADB0, RAWB0, RADB1,");
			sb.AppendLine("    RAWB1, SACFM, RABPCFM, MXBPCFM, DesireDB0, RelHM, Starty, EntWb1, LvgWb1, LvgWbPH1,");
			sb.AppendLine("    SAESP, EAESP, LVGDB0, LVGWB0, MotorBtu, ReturnFanData_2, PR2_Code, HeatGPM2, HeatBuildPD, HeatInitTemp,");
			sb.AppendLine("    HeatFinalTemp, HeatExternalVol, HeatPipingOpWeight, HeatPipingShipWeight, HeatPipingPrice, ReducedCFM, ReducedOACFM, ReducedMADB, ReducedMAWB, V208,");
			sb.AppendLine("    OutsideSP, ExhaustSP, DraftUnit, CompCap, SplitSysID, HeatSizing, DischargeLoss, SuctionLoss, LiquidLoss, LineSizeData,");
			sb.AppendLine("    FLLeavingTemp, WSE_Operation, WSE_FLTemp, DesireGasDB0, MinVAVSP, PreHeatLVTemp, OptElectricPreheat, SST, TotalExhaustDP, RADamperDP,");
			sb.AppendLine("    EXAESP, EXADamperDP, OAESP, OADamperDP, SupplyFanSPData, ReturnFanSPData, ExhaustFanSPData, StockOrderID, ModelID, AvailableDate,");
			sb.AppendLine("    ReducedMADBHeat, ReducedMAWBHeat, SelectedFanSpeed, SelectedFanSpeedPartialLoad, LastUploadedDate, LastModifiedDate, IsDeleted, IsRecycled, ParentGUID, PriorityIndex,");
			// This line holds the five columns at positions 190 to 194, giving 195 columns in all.
			// JobScenarioId is 191, and WarrantyPrice, SurchargePrice and UnitInputSourceId are
			// 192, 193 and 194.
			sb.AppendLine("    OperatingConditions, JobScenarioId, WarrantyPrice, SurchargePrice, UnitInputSourceId");
			sb.AppendLine(")");
			sb.AppendLine("values");
			sb.AppendLine("(");
			// Each :pN placeholder takes the value of the parameter named pN. The Nth placeholder
			// sits in the same position as the Nth column, so values pair with columns purely by
			// order.
			sb.AppendLine("    :p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9,");
			sb.AppendLine("    :p10, :p11, :p12, :p13, :p14, :p15, :p16, :p17, :p18, :p19,");
			sb.AppendLine("    :p20, :p21, :p22, :p23, :p24, :p25, :p26, :p27, :p28, :p29,");
			sb.AppendLine("    :p30, :p31, :p32, :p33, :p34, :p35, :p36, :p37, :p38, :p39,");
			sb.AppendLine("    :p40, :p41, :p42, :p43, :p44, :p45, :p46, :p47, :p48, :p49,");
			sb.AppendLine("    :p50, :p51, :p52, :p53, :p54, :p55, :p56, :p57, :p58, :p59,");
			sb.AppendLine("    :p60, :p61, :p62, :p63, :p64, :p65, :p66, :p67, :p68, :p69,");
			sb.AppendLine("    :p70, :p71, :p72, :p73, :p74, :p75, :p76, :p77, :p78, :p79,");
			sb.AppendLine("    :p80, :p81, :p82, :p83, :p84, :p85, :p86, :p87, :p88, :p89,");
			sb.AppendLine("    :p90, :p91, :p92, :p93, :p94, :p95, :p96, :p97, :p98, :p99,");
			sb.AppendLine("    :p100, :p101, :p102, :p103, :p104, :p105, :p106, :p107, :p108, :p109,");
			sb.AppendLine("    :p110, :p111, :p112, :p113, :p114, :p115, :p116, :p117, :p118, :p119,");
			sb.AppendLine("    :p120, :p121, :p122, :p123, :p124, :p125, :p126, :p127, :p128, :p129,");
			sb.AppendLine("    :p130, :p131, :p132, :p133, :p134, :p135, :p136, :p137, :p138, :p139,");
			sb.AppendLine("    :p140, :p141, :p142, :p143, :p144, :p145, :p146, :p147, :p148, :p149,");
			sb.AppendLine("    :p150, :p151, :p152, :p153, :p154, :p155, :p156, :p157, :p158, :p159,");
			sb.AppendLine("    :p160, :p161, :p162, :p163, :p164, :p165, :p166, :p167, :p168, :p169,");
			sb.AppendLine("    :p170, :p171, :p172, :p173, :p174, :p175, :p176, :p177, :p178, :p179,");
			sb.AppendLine("    :p180, :p181, :p182, :p183, :p184, :p185, :p186, :p187, :p188, :p189,");
			// The list ends at :p194, matching the five names on the last column line. A column
			// added to the list needs its placeholder here too, or SQLite rejects the insert
			// because the value count differs from the column count.
			sb.AppendLine("    :p190, :p191, :p192, :p193, :p194");
			sb.AppendLine(");");
			// last_insert_rowid() is the SQLite function that returns the rowid of the most recent
			// successful insert on the same connection. Running it in the same command as the
			// insert gives back the new row's rowid in one round trip. Append rather than
			// AppendLine leaves no trailing newline after the final statement.
			sb.Append("select last_insert_rowid();");

			// The text is set once per command; a reused command runs this same text with the new
			// values written below.
			cmd.CommandText = sb.ToString();

			// The bound is inclusive, so the loop creates 195 parameters, p0 to p194, one for each
			// placeholder. It must be raised together with the column and placeholder lists when a
			// column is added.
			for (int i = 0; i <= 194; i++)
			{
				// Parameters start with no value and no type. Both are filled in below on every
				// call, the first one included.
				var param = cmd.CreateParameter();
				// The name p{i} is the placeholder :p{i} without its colon, which is what pairs
				// this parameter with its position in the text.
				param.ParameterName = $"p{i}";
				// Parameters are added in index order, so Parameters[i] is always the one named
				// p{i}. Every positional assignment below depends on that.
				cmd.Parameters.Add(param);
			}
		}

		// From here on, every call overwrites all 195 values and types, so nothing from a previous
		// detail survives on a reused command. Values pass through CheckNull before they are
		// stored, except for the last three.
		cmd.Parameters[0].Value = CheckNull(dtl.JobID);
		cmd.Parameters[0].DbType = DbType.Int64;
		// OrderDetailGUID and OrderGUID are both bound as String, as is ParentGUID at index 188.
		cmd.Parameters[1].Value = CheckNull(dtl.OrderDetailGUID);
		cmd.Parameters[1].DbType = DbType.String;
		cmd.Parameters[2].Value = CheckNull(dtl.OrderGUID);
		cmd.Parameters[2].DbType = DbType.String;
		// OrdQty is cast to long before CheckNull and bound as Int64, matching JobID at index 0.
		cmd.Parameters[3].Value = CheckNull((long)dtl.OrdQty);
		cmd.Parameters[3].DbType = DbType.Int64;
		cmd.Parameters[4].Value = CheckNull(dtl.ProductDesc);
		cmd.Parameters[4].DbType = DbType.String;
		cmd.Parameters[5].Value = CheckNull(dtl.Tag);
		cmd.Parameters[5].DbType = DbType.String;
		// ListPrice and SpecialPrice are bound as Decimal, while most of the measurement fields
		// that follow use Double.
		cmd.Parameters[6].Value = CheckNull(dtl.ListPrice);
		cmd.Parameters[6].DbType = DbType.Decimal;
		cmd.Parameters[7].Value = CheckNull(dtl.SpecialPrice);
		cmd.Parameters[7].DbType = DbType.Decimal;
		cmd.Parameters[8].Value = CheckNull(dtl.SpecialInfo);
		cmd.Parameters[8].DbType = DbType.String;
		cmd.Parameters[9].Value = CheckNull(dtl.CFM);
		cmd.Parameters[9].DbType = DbType.Double;
		cmd.Parameters[10].Value = CheckNull(dtl.MaDB);
		cmd.Parameters[10].DbType = DbType.Double;
		cmd.Parameters[11].Value = CheckNull(dtl.MaWB);
		cmd.Parameters[11].DbType = DbType.Double;
		cmd.Parameters[12].Value = CheckNull(dtl.HeatMaDB);
		cmd.Parameters[12].DbType = DbType.Double;
		cmd.Parameters[13].Value = CheckNull(dtl.HeatMaWB);
		cmd.Parameters[13].DbType = DbType.Double;
		cmd.Parameters[14].Value = CheckNull(dtl.OaCFM);
		cmd.Parameters[14].DbType = DbType.Double;
		cmd.Parameters[15].Value = CheckNull(dtl.OADB);
		cmd.Parameters[15].DbType = DbType.Double;
		cmd.Parameters[16].Value = CheckNull(dtl.OaWb);
		cmd.Parameters[16].DbType = DbType.Double;
		cmd.Parameters[17].Value = CheckNull(dtl.HeatOaDB);
		cmd.Parameters[17].DbType = DbType.Double;
		cmd.Parameters[18].Value = CheckNull(dtl.HeatOaWB);
		cmd.Parameters[18].DbType = DbType.Double;
		cmd.Parameters[19].Value = CheckNull(dtl.RaCFM);
		cmd.Parameters[19].DbType = DbType.Double;
		cmd.Parameters[20].Value = CheckNull(dtl.RaDB);
		cmd.Parameters[20].DbType = DbType.Double;
		cmd.Parameters[21].Value = CheckNull(dtl.RaWB);
		cmd.Parameters[21].DbType = DbType.Double;
		cmd.Parameters[22].Value = CheckNull(dtl.HeatRaDB);
		cmd.Parameters[22].DbType = DbType.Double;
		cmd.Parameters[23].Value = CheckNull(dtl.HeatRaWB);
		cmd.Parameters[23].DbType = DbType.Double;
		cmd.Parameters[24].Value = CheckNull(dtl.EvapBypass);
		cmd.Parameters[24].DbType = DbType.Double;
		cmd.Parameters[25].Value = CheckNull(dtl.SupplySP);
		cmd.Parameters[25].DbType = DbType.Double;
		cmd.Parameters[26].Value = CheckNull(dtl.ReturnSP);
		cmd.Parameters[26].DbType = DbType.Double;
		cmd.Parameters[27].Value = CheckNull(dtl.DirtSP);
		cmd.Parameters[27].DbType = DbType.Double;
		// FLType at p28 is the first String slot after the run of Double values. Each field keeps
		// the type set at its own index, so the type for a slot is changed only at that index.
		cmd.Parameters[28].Value = CheckNull(dtl.FLType);
		cmd.Parameters[28].DbType = DbType.String;
		cmd.Parameters[29].Value = CheckNull(dtl.CoolGPM);
		cmd.Parameters[29].DbType = DbType.Double;
		cmd.Parameters[30].Value = CheckNull(dtl.GlyPer);
		cmd.Parameters[30].DbType = DbType.Double;
		cmd.Parameters[31].Value = CheckNull(dtl.CoolTemp);
		cmd.Parameters[31].DbType = DbType.Double;
		cmd.Parameters[32].Value = CheckNull(dtl.PreHeatFLType);
		cmd.Parameters[32].DbType = DbType.String;
		cmd.Parameters[33].Value = CheckNull(dtl.PreHeatGlylPer);
		cmd.Parameters[33].DbType = DbType.Double;
		cmd.Parameters[34].Value = CheckNull(dtl.PreHeatTemp);
		cmd.Parameters[34].DbType = DbType.Double;
		cmd.Parameters[35].Value = CheckNull(dtl.PreHeatGPM);
		cmd.Parameters[35].DbType = DbType.Double;
		cmd.Parameters[36].Value = CheckNull(dtl.PreHeatPSIG);
		cmd.Parameters[36].DbType = DbType.Double;
		cmd.Parameters[37].Value = CheckNull(dtl.HeatMinCFM4VAV);
		cmd.Parameters[37].DbType = DbType.Double;
		cmd.Parameters[38].Value = CheckNull(dtl.HeatInLADB);
		cmd.Parameters[38].DbType = DbType.Double;
		cmd.Parameters[39].Value = CheckNull(dtl.HeatFLType);
		cmd.Parameters[39].DbType = DbType.String;
		cmd.Parameters[40].Value = CheckNull(dtl.HeatGlylPer);
		cmd.Parameters[40].DbType = DbType.Double;
		cmd.Parameters[41].Value = CheckNull(dtl.HeatTemp);
		cmd.Parameters[41].DbType = DbType.Double;
		cmd.Parameters[42].Value = CheckNull(dtl.HeatGPM);
		cmd.Parameters[42].DbType = DbType.Double;
		cmd.Parameters[43].Value = CheckNull(dtl.HeatPSIG);
		cmd.Parameters[43].DbType = DbType.Double;
		cmd.Parameters[44].Value = CheckNull(dtl.OACFMBypass);
		cmd.Parameters[44].DbType = DbType.Double;
		cmd.Parameters[45].Value = CheckNull(dtl.HeatOaCFMBypass);
		cmd.Parameters[45].DbType = DbType.Double;
		cmd.Parameters[46].Value = CheckNull(dtl.ExCFM);
		cmd.Parameters[46].DbType = DbType.Double;
		cmd.Parameters[47].Value = CheckNull(dtl.ExhByCFM);
		cmd.Parameters[47].DbType = DbType.Double;
		cmd.Parameters[48].Value = CheckNull(dtl.HeatExCFM);
		cmd.Parameters[48].DbType = DbType.Double;
		cmd.Parameters[49].Value = CheckNull(dtl.HeatExhByCFM);
		cmd.Parameters[49].DbType = DbType.Double;
		// HWType is bound as Double, so the value CheckNull returns for it is sent with that type.
		cmd.Parameters[50].Value = CheckNull(dtl.HWType);
		cmd.Parameters[50].DbType = DbType.Double;
		cmd.Parameters[51].Value = CheckNull(dtl.UnitID);
		cmd.Parameters[51].DbType = DbType.String;
		// ConditionsChanged is cast to long and bound as Int32. DraftUnit, IsDeleted and
		// IsRecycled further down take the same cast and the same DbType.
		cmd.Parameters[52].Value = CheckNull((long)dtl.ConditionsChanged);
		cmd.Parameters[52].DbType = DbType.Int32;
		cmd.Parameters[53].Value = CheckNull(dtl.TotalWeight);
		cmd.Parameters[53].DbType = DbType.Double;
		cmd.Parameters[54].Value = CheckNull(dtl.RFCurbSpecial1);
		cmd.Parameters[54].DbType = DbType.String;
		cmd.Parameters[55].Value = CheckNull(dtl.RFCurbSpecial2);
		cmd.Parameters[55].DbType = DbType.String;
		cmd.Parameters[56].Value = CheckNull(dtl.RLOutputData);
		cmd.Parameters[56].DbType = DbType.String;
		cmd.Parameters[57].Value = CheckNull(dtl.BaseLength);
		cmd.Parameters[57].DbType = DbType.Double;
		cmd.Parameters[58].Value = CheckNull(dtl.TotalLength);
		cmd.Parameters[58].DbType = DbType.Double;
		cmd.Parameters[59].Value = CheckNull(dtl.CoolLWT);
		cmd.Parameters[59].DbType = DbType.Double;
		cmd.Parameters[60].Value = CheckNull(dtl.SupplyFanData);
		cmd.Parameters[60].DbType = DbType.String;
		cmd.Parameters[61].Value = CheckNull(dtl.ReturnFanData);
		cmd.Parameters[61].DbType = DbType.String;
		cmd.Parameters[62].Value = CheckNull(dtl.HWAlt);
		cmd.Parameters[62].DbType = DbType.String;
		cmd.Parameters[63].Value = CheckNull(dtl.Split1Length);
		cmd.Parameters[63].DbType = DbType.Double;
		cmd.Parameters[64].Value = CheckNull(dtl.Split2Length);
		cmd.Parameters[64].DbType = DbType.Double;
		cmd.Parameters[65].Value = CheckNull(dtl.ReturnBypass);
		cmd.Parameters[65].DbType = DbType.Double;
		cmd.Parameters[66].Value = CheckNull(dtl.ReHeatTemp);
		cmd.Parameters[66].DbType = DbType.Double;
		cmd.Parameters[67].Value = CheckNull(dtl.PartNo);
		cmd.Parameters[67].DbType = DbType.String;
		cmd.Parameters[68].Value = CheckNull(dtl.OptExCFM);
		cmd.Parameters[68].DbType = DbType.Double;
		cmd.Parameters[69].Value = CheckNull(dtl.CoolGPM2);
		cmd.Parameters[69].DbType = DbType.Double;
		cmd.Parameters[70].Value = CheckNull(dtl.BuildPD);
		cmd.Parameters[70].DbType = DbType.Double;
		cmd.Parameters[71].Value = CheckNull(dtl.InitTemp);
		cmd.Parameters[71].DbType = DbType.Double;
		cmd.Parameters[72].Value = CheckNull(dtl.FinalTemp);
		cmd.Parameters[72].DbType = DbType.Double;
		cmd.Parameters[73].Value = CheckNull(dtl.ExternalVol);
		cmd.Parameters[73].DbType = DbType.Double;
		cmd.Parameters[74].Value = CheckNull(dtl.PipingOpWeight);
		cmd.Parameters[74].DbType = DbType.Double;
		cmd.Parameters[75].Value = CheckNull(dtl.PipingShipWeight);
		cmd.Parameters[75].DbType = DbType.Double;
		cmd.Parameters[76].Value = CheckNull(dtl.PipingPrice);
		cmd.Parameters[76].DbType = DbType.Decimal;
		cmd.Parameters[77].Value = CheckNull(dtl.Multiplier);
		cmd.Parameters[77].DbType = DbType.Double;
		// Unit_ShipDate is bound as Int64, as are AvailableDate, LastUploadedDate and
		// LastModifiedDate. These values therefore reach the table as integers, in whatever form
		// the model holds them.
		cmd.Parameters[78].Value = CheckNull(dtl.Unit_ShipDate);
		cmd.Parameters[78].DbType = DbType.Int64;
		cmd.Parameters[79].Value = CheckNull(dtl.Unit_Type);
		cmd.Parameters[79].DbType = DbType.String;
		cmd.Parameters[80].Value = CheckNull(dtl.Unit_Size);
		cmd.Parameters[80].DbType = DbType.String;
		cmd.Parameters[81].Value = CheckNull(dtl.AirFlow);
		cmd.Parameters[81].DbType = DbType.String;
		cmd.Parameters[82].Value = CheckNull(dtl.Voltage);
		cmd.Parameters[82].DbType = DbType.String;
		cmd.Parameters[83].Value = CheckNull(dtl.Assembly);
		cmd.Parameters[83].DbType = DbType.String;
		cmd.Parameters[84].Value = CheckNull(dtl.Wiring);
		cmd.Parameters[84].DbType = DbType.String;
		cmd.Parameters[85].Value = CheckNull(dtl.Painting);
		cmd.Parameters[85].DbType = DbType.String;
		cmd.Parameters[86].Value = CheckNull(dtl.Unit_Length);
		cmd.Parameters[86].DbType = DbType.Double;
		cmd.Parameters[87].Value = CheckNull(dtl.Unit_Height);
		cmd.Parameters[87].DbType = DbType.Double;
		cmd.Parameters[88].Value = CheckNull(dtl.Unit_Width);
		cmd.Parameters[88].DbType = DbType.Double;
		cmd.Parameters[89].Value = CheckNull(dtl.Rail);
		cmd.Parameters[89].DbType = DbType.String;
		cmd.Parameters[90].Value = CheckNull(dtl.Altitude);
		cmd.Parameters[90].DbType = DbType.Double;
		cmd.Parameters[91].Value = CheckNull(dtl.UnitSPA);
		cmd.Parameters[91].DbType = DbType.String;
		cmd.Parameters[92].Value = CheckNull(dtl.Wheel_Model);
		cmd.Parameters[92].DbType = DbType.String;
		cmd.Parameters[93].Value = CheckNull(dtl.TotalModule);
		cmd.Parameters[93].DbType = DbType.Double;
		// ListpriceM1 to ListpriceM6 are bound as Decimal and ListpriceM7 to ListpriceM9 as
		// Double, so a type change for one of these slots has to be made at its own index.
		cmd.Parameters[94].Value = CheckNull(dtl.ListpriceM1);
		cmd.Parameters[94].DbType = DbType.Decimal;
		cmd.Parameters[95].Value = CheckNull(dtl.ListpriceM2);
		cmd.Parameters[95].DbType = DbType.Decimal;
		cmd.Parameters[96].Value = CheckNull(dtl.ListpriceM3);
		cmd.Parameters[96].DbType = DbType.Decimal;
		cmd.Parameters[97].Value = CheckNull(dtl.ListpriceM4);
		cmd.Parameters[97].DbType = DbType.Decimal;
		cmd.Parameters[98].Value = CheckNull(dtl.ListpriceM5);
		cmd.Parameters[98].DbType = DbType.Decimal;
		cmd.Parameters[99].Value = CheckNull(dtl.ListpriceM6);
		cmd.Parameters[99].DbType = DbType.Decimal;
		cmd.Parameters[100].Value = CheckNull(dtl.ListpriceM7);
		cmd.Parameters[100].DbType = DbType.Double;
		cmd.Parameters[101].Value = CheckNull(dtl.ListpriceM8);
		cmd.Parameters[101].DbType = DbType.Double;
		cmd.Parameters[102].Value = CheckNull(dtl.ListpriceM9);
		cmd.Parameters[102].DbType = DbType.Double;
		cmd.Parameters[103].Value = CheckNull(dtl.ListTotal);
		cmd.Parameters[103].DbType = DbType.Double;
		cmd.Parameters[104].Value = CheckNull(dtl.TDirtDP);
		cmd.Parameters[104].DbType = DbType.Double;
		cmd.Parameters[105].Value = CheckNull(dtl.TFilterDp);
		cmd.Parameters[105].DbType = DbType.Double;
		cmd.Parameters[106].Value = CheckNull(dtl.TCoolDp);
		cmd.Parameters[106].DbType = DbType.Double;
		cmd.Parameters[107].Value = CheckNull(dtl.THeatDp);
		cmd.Parameters[107].DbType = DbType.Double;
		cmd.Parameters[108].Value = CheckNull(dtl.TReheatDp);
		cmd.Parameters[108].DbType = DbType.Double;
		cmd.Parameters[109].Value = CheckNull(dtl.TWheelDp);
		cmd.Parameters[109].DbType = DbType.Double;
		cmd.Parameters[110].Value = CheckNull(dtl.TotalDp1);
		cmd.Parameters[110].DbType = DbType.Double;
		cmd.Parameters[111].Value = CheckNull(dtl.TotalDp2);
		cmd.Parameters[111].DbType = DbType.Double;
		// PreheatFlag is bound as Double, like OptElectricPreheat at index 166.
		cmd.Parameters[112].Value = CheckNull(dtl.PreheatFlag);
		cmd.Parameters[112].DbType = DbType.Double;
		cmd.Parameters[113].Value = CheckNull(dtl.OADB0);
		cmd.Parameters[113].DbType = DbType.Double;
		cmd.Parameters[114].Value = CheckNull(dtl.OAWB0);
		cmd.Parameters[114].DbType = DbType.Double;
		cmd.Parameters[115].Value = CheckNull(dtl.OADB1);
		cmd.Parameters[115].DbType = DbType.Double;
		cmd.Parameters[116].Value = CheckNull(dtl.OAWB1);
		cmd.Parameters[116].DbType = DbType.Double;
		cmd.Parameters[117].Value = CheckNull(dtl.RADB0);
		cmd.Parameters[117].DbType = DbType.Double;
		cmd.Parameters[118].Value = CheckNull(dtl.RAWB0);
		cmd.Parameters[118].DbType = DbType.Double;
		cmd.Parameters[119].Value = CheckNull(dtl.RADB1);
		cmd.Parameters[119].DbType = DbType.Double;
		cmd.Parameters[120].Value = CheckNull(dtl.RAWB1);
		cmd.Parameters[120].DbType = DbType.Double;
		cmd.Parameters[121].Value = CheckNull(dtl.SACFM);
		cmd.Parameters[121].DbType = DbType.Double;
		cmd.Parameters[122].Value = CheckNull(dtl.RABPCFM);
		cmd.Parameters[122].DbType = DbType.Double;
		cmd.Parameters[123].Value = CheckNull(dtl.MXBPCFM);
		cmd.Parameters[123].DbType = DbType.Double;
		cmd.Parameters[124].Value = CheckNull(dtl.DesireDB0);
		cmd.Parameters[124].DbType = DbType.Double;
		cmd.Parameters[125].Value = CheckNull(dtl.RelHM);
		cmd.Parameters[125].DbType = DbType.Double;
		cmd.Parameters[126].Value = CheckNull(dtl.Starty);
		cmd.Parameters[126].DbType = DbType.Double;
		cmd.Parameters[127].Value = CheckNull(dtl.EntWb1);
		cmd.Parameters[127].DbType = DbType.Double;
		cmd.Parameters[128].Value = CheckNull(dtl.LvgWb1);
		cmd.Parameters[128].DbType = DbType.Double;
		cmd.Parameters[129].Value = CheckNull(dtl.LvgWbPH1);
		cmd.Parameters[129].DbType = DbType.Double;
		cmd.Parameters[130].Value = CheckNull(dtl.SAESP);
		cmd.Parameters[130].DbType = DbType.Double;
		cmd.Parameters[131].Value = CheckNull(dtl.EAESP);
		cmd.Parameters[131].DbType = DbType.Double;
		cmd.Parameters[132].Value = CheckNull(dtl.LVGDB0);
		cmd.Parameters[132].DbType = DbType.Double;
		cmd.Parameters[133].Value = CheckNull(dtl.LVGWB0);
		cmd.Parameters[133].DbType = DbType.Double;
		cmd.Parameters[134].Value = CheckNull(dtl.MotorBtu);
		cmd.Parameters[134].DbType = DbType.Double;
		cmd.Parameters[135].Value = CheckNull(dtl.ReturnFanData_2);
		cmd.Parameters[135].DbType = DbType.String;
		cmd.Parameters[136].Value = CheckNull(dtl.PR2_Code);
		cmd.Parameters[136].DbType = DbType.String;
		cmd.Parameters[137].Value = CheckNull(dtl.HeatGPM2);
		cmd.Parameters[137].DbType = DbType.Double;
		cmd.Parameters[138].Value = CheckNull(dtl.HeatBuildPD);
		cmd.Parameters[138].DbType = DbType.Double;
		cmd.Parameters[139].Value = CheckNull(dtl.HeatInitTemp);
		cmd.Parameters[139].DbType = DbType.Double;
		cmd.Parameters[140].Value = CheckNull(dtl.HeatFinalTemp);
		cmd.Parameters[140].DbType = DbType.Double;
		cmd.Parameters[141].Value = CheckNull(dtl.HeatExternalVol);
		cmd.Parameters[141].DbType = DbType.Double;
		cmd.Parameters[142].Value = CheckNull(dtl.HeatPipingOpWeight);
		cmd.Parameters[142].DbType = DbType.Double;
		cmd.Parameters[143].Value = CheckNull(dtl.HeatPipingShipWeight);
		cmd.Parameters[143].DbType = DbType.Double;
		cmd.Parameters[144].Value = CheckNull(dtl.HeatPipingPrice);
		cmd.Parameters[144].DbType = DbType.Decimal;
		cmd.Parameters[145].Value = CheckNull(dtl.ReducedCFM);
		cmd.Parameters[145].DbType = DbType.Double;
		cmd.Parameters[146].Value = CheckNull(dtl.ReducedOACFM);
		cmd.Parameters[146].DbType = DbType.Double;
		cmd.Parameters[147].Value = CheckNull(dtl.ReducedMADB);
		cmd.Parameters[147].DbType = DbType.Double;
		cmd.Parameters[148].Value = CheckNull(dtl.ReducedMAWB);
		cmd.Parameters[148].DbType = DbType.Double;
		cmd.Parameters[149].Value = CheckNull(dtl.V208);
		cmd.Parameters[149].DbType = DbType.Double;
		cmd.Parameters[150].Value = CheckNull(dtl.OutsideSP);
		cmd.Parameters[150].DbType = DbType.Double;
		cmd.Parameters[151].Value = CheckNull(dtl.ExhaustSP);
		cmd.Parameters[151].DbType = DbType.Double;
		cmd.Parameters[152].Value = CheckNull((long)dtl.DraftUnit);
		cmd.Parameters[152].DbType = DbType.Int32;
		cmd.Parameters[153].Value = CheckNull(dtl.CompCap);
		cmd.Parameters[153].DbType = DbType.Double;
		// SplitSysID is bound as String, like StockOrderID and ModelID at indexes 177 and 178.
		cmd.Parameters[154].Value = CheckNull(dtl.SplitSysID);
		cmd.Parameters[154].DbType = DbType.String;
		cmd.Parameters[155].Value = CheckNull(dtl.HeatSizing);
		cmd.Parameters[155].DbType = DbType.Double;
		cmd.Parameters[156].Value = CheckNull(dtl.DischargeLoss);
		cmd.Parameters[156].DbType = DbType.Double;
		cmd.Parameters[157].Value = CheckNull(dtl.SuctionLoss);
		cmd.Parameters[157].DbType = DbType.Double;
		cmd.Parameters[158].Value = CheckNull(dtl.LiquidLoss);
		cmd.Parameters[158].DbType = DbType.Double;
		cmd.Parameters[159].Value = CheckNull(dtl.LineSizeData);
		cmd.Parameters[159].DbType = DbType.String;
		cmd.Parameters[160].Value = CheckNull(dtl.FLLeavingTemp);
		cmd.Parameters[160].DbType = DbType.Double;
		cmd.Parameters[161].Value = CheckNull(dtl.WSE_Operation);
		cmd.Parameters[161].DbType = DbType.Double;
		cmd.Parameters[162].Value = CheckNull(dtl.WSE_FLTemp);
		cmd.Parameters[162].DbType = DbType.Double;
		cmd.Parameters[163].Value = CheckNull(dtl.DesireGasDB0);
		cmd.Parameters[163].DbType = DbType.Double;
		cmd.Parameters[164].Value = CheckNull(dtl.MinVAVSP);
		cmd.Parameters[164].DbType = DbType.Double;
		cmd.Parameters[165].Value = CheckNull(dtl.PreHeatLVTemp);
		cmd.Parameters[165].DbType = DbType.Double;
		cmd.Parameters[166].Value = CheckNull(dtl.OptElectricPreheat);
		cmd.Parameters[166].DbType = DbType.Double;
		cmd.Parameters[167].Value = CheckNull(dtl.SST);
		cmd.Parameters[167].DbType = DbType.Double;
		cmd.Parameters[168].Value = CheckNull(dtl.TotalExhaustDP);
		cmd.Parameters[168].DbType = DbType.Double;
		cmd.Parameters[169].Value = CheckNull(dtl.RADamperDP);
		cmd.Parameters[169].DbType = DbType.Double;
		cmd.Parameters[170].Value = CheckNull(dtl.EXAESP);
		cmd.Parameters[170].DbType = DbType.Double;
		cmd.Parameters[171].Value = CheckNull(dtl.EXADamperDP);
		cmd.Parameters[171].DbType = DbType.Double;
		cmd.Parameters[172].Value = CheckNull(dtl.OAESP);
		cmd.Parameters[172].DbType = DbType.Double;
		cmd.Parameters[173].Value = CheckNull(dtl.OADamperDP);
		cmd.Parameters[173].DbType = DbType.Double;
		// The three fan data fields at 174 to 176 are bound as String.
		cmd.Parameters[174].Value = CheckNull(dtl.SupplyFanSPData);
		cmd.Parameters[174].DbType = DbType.String;
		cmd.Parameters[175].Value = CheckNull(dtl.ReturnFanSPData);
		cmd.Parameters[175].DbType = DbType.String;
		cmd.Parameters[176].Value = CheckNull(dtl.ExhaustFanSPData);
		cmd.Parameters[176].DbType = DbType.String;
		cmd.Parameters[177].Value = CheckNull(dtl.StockOrderID);
		cmd.Parameters[177].DbType = DbType.String;
		cmd.Parameters[178].Value = CheckNull(dtl.ModelID);
		cmd.Parameters[178].DbType = DbType.String;
		cmd.Parameters[179].Value = CheckNull(dtl.AvailableDate);
		cmd.Parameters[179].DbType = DbType.Int64;
		cmd.Parameters[180].Value = CheckNull(dtl.ReducedMADBHeat);
		cmd.Parameters[180].DbType = DbType.Double;
		cmd.Parameters[181].Value = CheckNull(dtl.ReducedMAWBHeat);
		cmd.Parameters[181].DbType = DbType.Double;
		cmd.Parameters[182].Value = CheckNull(dtl.SelectedFanSpeed);
		cmd.Parameters[182].DbType = DbType.String;
		cmd.Parameters[183].Value = CheckNull(dtl.SelectedFanSpeedPartialLoad);
		cmd.Parameters[183].DbType = DbType.String;
		cmd.Parameters[184].Value = CheckNull(dtl.LastUploadedDate);
		cmd.Parameters[184].DbType = DbType.Int64;
		cmd.Parameters[185].Value = CheckNull(dtl.LastModifiedDate);
		cmd.Parameters[185].DbType = DbType.Int64;
		// IsDeleted and IsRecycled use the same long cast and Int32 type as ConditionsChanged.
		cmd.Parameters[186].Value = CheckNull((long)dtl.IsDeleted);
		cmd.Parameters[186].DbType = DbType.Int32;
		cmd.Parameters[187].Value = CheckNull((long)dtl.IsRecycled);
		cmd.Parameters[187].DbType = DbType.Int32;
		cmd.Parameters[188].Value = CheckNull(dtl.ParentGUID);
		cmd.Parameters[188].DbType = DbType.String;
		// Unlike the long casts above, this cast is to long?, so when PriorityIndex is nullable a
		// null value reaches CheckNull as null instead of failing in the cast.
		cmd.Parameters[189].Value = CheckNull((long?)dtl.PriorityIndex);
		cmd.Parameters[189].DbType = DbType.Int32;
		cmd.Parameters[190].Value = CheckNull(dtl.OperatingConditions);
		cmd.Parameters[190].DbType = DbType.String;
		cmd.Parameters[191].Value = CheckNull(dtl.JobScenarioId);
		cmd.Parameters[191].DbType = DbType.String;
		// The last three parameters take their property values directly, without passing through
		// CheckNull, and all three are bound as Decimal.
		cmd.Parameters[192].Value = dtl.WarrantyPrice;
		cmd.Parameters[192].DbType = DbType.Decimal;
		cmd.Parameters[193].Value = dtl.SurchargePrice;
		cmd.Parameters[193].DbType = DbType.Decimal;
		// UnitInputSourceId fills p194, the last placeholder, which closes the positional mapping
		// that starts with JobID at p0.
		cmd.Parameters[194].Value = dtl.UnitInputSourceId;
		cmd.Parameters[194].DbType = DbType.Decimal;

		// Returns the filled command without executing it. The caller decides when to run it and
		// can pass it back in as cmd with the next detail.
		return cmd;
	}

	#endregion
}
