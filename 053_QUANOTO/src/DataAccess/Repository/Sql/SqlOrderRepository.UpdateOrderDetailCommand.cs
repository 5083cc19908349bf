/*
 * Turns one OrderDetail object into a ready-to-run UPDATE of its OrderDetail row, matched on Id,
 * which writes 195 columns in one statement. On a first call with a null command, it creates the
 * command on the connection, writes the SQL once and adds 196 parameters named p0 to p195. Every
 * call then walks those parameters by position, copying one property of dtl into each and setting
 * its DbType. Values for indexes 0 to 190 pass through CheckNull first, and the last five go in as
 * dtl holds them. Nothing is executed here, so the caller must run the command before the next
 * refill, because each refill overwrites all 196 values.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Interfaces;
using Microsoft.Data.Sqlite;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlTypes;
using static System.Net.WebRequestMethods;
using QUANOTO.DataAccess.Models;
using Microsoft.Extensions.DependencyInjection;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        /// <summary>
        /// Fills an UPDATE for one OrderDetail row from dtl and returns the command without running
        /// it. The caller executes it and disposes it. Pass the returned command back in as cmd to
        /// reuse it for further rows. The SQL text and the parameter list are then built only once,
        /// and each call overwrites every value and type. conn is used only when cmd is null.
        /// </summary>
        private static DbCommand BuildUpdateOrdDtlCommand(DbConnection conn, OrderDetail dtl, DbCommand cmd = null)
        {
            // Only a null cmd gets its text and parameters built. A passed-in command is assumed
            // to come from an earlier call. It must hold at least 196 parameters in this order, or
            // the indexed assignments below throw or bind values to the wrong columns.
            if (cmd == null)
            {

                // The command is created on conn, so it belongs to that connection. Reuse it only
                // while that connection stays open. Any transaction must be attached by the caller
                // before execution.
                cmd = conn.CreateCommand();

                // The statement is built as one multi-line string. Line breaks between the clauses
                // are harmless to SQLite and keep the column lists readable.
                StringBuilder sb = new StringBuilder();
                // Only the OrderDetail table is touched. There is no join or subquery, so each
                // execution changes only rows whose Id equals the value in p195.
                sb.AppendLine("UPDATE OrderDetail");
                // Every SET line except the last ends in a comma and a space, and AppendLine adds
                // a line break after each piece. The pieces therefore join into one valid list,
                // and each line but the final one needs its trailing comma because the next line
                // continues the list.
                sb.AppendLine("SET ");
                // Placeholders use the :name form, and each number must equal the index at which
                // its value is set below. Keep the SET list and the assignments in the same
                // numeric order when editing either one.
                sb.AppendLine("    JobID=:p0, OrderDetailGUID=:p1, OrderGUID=:p2, OrdQty=:p3, ProductDesc=:p4, Tag=:p5, ListPrice=:p6, SpecialPrice=:p7, SpecialInfo=:p8, CFM=:p9, ");
                // Each SET line holds ten assignments, and this one covers p10 to p19. To find the
                // column for index n, take the line whose first placeholder is n rounded down to a
                // multiple of ten. For example, p143 is the fourth item on the p140 line,
                // HeatPipingShipWeight.
                sb.AppendLine("    MaDB=:p10, MaWB=:p11, HeatMaDB=:p12, HeatMaWB=:p13, OaCFM=:p14, OADB=:p15, OaWb=:p16, HeatOaDB=:p17, HeatOaWB=:p18, RaCFM=:p19, ");
                // This line ends with FLType at p28 and CoolGPM at p29. FLType is one of the few
                // values before index 50 that is bound as String, not Double.
                sb.AppendLine("    RaDB=:p20, RaWB=:p21, HeatRaDB=:p22, HeatRaWB=:p23, EvapBypass=:p24, SupplySP=:p25, ReturnSP=:p26, DirtSP=:p27, FLType=:p28, CoolGPM=:p29, ");
                sb.AppendLine("    GlyPer=:p30, CoolTemp=:p31, PreHeatFLType=:p32, PreHeatGlylPer=:p33, PreHeatTemp=:p34, PreHeatGPM=:p35, PreHeatPSIG=:p36, HeatMinCFM4VAV=:p37, HeatInLADB=:p38, HeatFLType=:p39, ");
                sb.AppendLine("    HeatGlylPer=:p40, HeatTemp=:p41, HeatGPM=:p42, HeatPSIG=:p43, OACFMBypass=:p44, HeatOaCFMBypass=:p45, ExCFM=:p46, ExhByCFM=:p47, HeatExCFM=:p48, HeatExhByCFM=:p49, ");
                // HWType opens this line at p50. ConditionsChanged at p52 is the first value bound
                // as Int32, RFCurbSpecial1 through RLOutputData at p54 to p56 are text, and the
                // rest of the line is Double or String.
                sb.AppendLine("    HWType=:p50, UnitID=:p51, ConditionsChanged=:p52, TotalWeight=:p53, RFCurbSpecial1=:p54, RFCurbSpecial2=:p55, RLOutputData=:p56, BaseLength=:p57, TotalLength=:p58, CoolLWT=:p59, ");
                sb.AppendLine("    SupplyFanData=:p60, ReturnFanData=:p61, HWAlt=:p62, Split1Length=:p63, Split2Length=:p64, ReturnBypass=:p65, ReHeatTemp=:p66, PartNo=:p67, OptExCFM=:p68, CoolGPM2=:p69, ");
                sb.AppendLine("    BuildPD=:p70, InitTemp=:p71, FinalTemp=:p72, ExternalVol=:p73, PipingOpWeight=:p74, PipingShipWeight=:p75, PipingPrice=:p76, Multiplier=:p77, Unit_ShipDate=:p78, Unit_Type=:p79, ");
                sb.AppendLine("    Unit_Size=:p80, AirFlow=:p81, Voltage=:p82, Assembly=:p83, Wiring=:p84, Painting=:p85, Unit_Length=:p86, Unit_Height=:p87, Unit_Width=:p88, Rail=:p89, ");
                sb.AppendLine("    Altitude=:p90, UnitSPA=:p91, Wheel_Model=:p92, TotalModule=:p93, ListpriceM1=:p94, ListpriceM2=:p95, ListpriceM3=:p96, ListpriceM4=:p97, ListpriceM5=:p98, ListpriceM6=:p99, ");
                // The nine module price columns span p94 to p102 across the previous line and this
                // one, with ListTotal following at p103. Their order here must match indexes 94 to
                // 103 below.
                sb.AppendLine("    ListpriceM7=:p100, ListpriceM8=:p101, ListpriceM9=:p102, ListTotal=:p103, TDirtDP=:p104, TFilterDp=:p105, TCoolDp=:p106, THeatDp=:p107, TReheatDp=:p108, TWheelDp=:p109, ");
                sb.AppendLine("    TotalDp1=:p110, TotalDp2=:p111, PreheatFlag=:p112, OADB0=:p113, OAWB0=:p114, OADB1=:p115, OAWB1=:p116, RADB0=:p117, RAWB0=:p118, RADB1=:p119, ");
                sb.AppendLine("    RAWB1=:p120, SACFM=:p121, RABPCFM=:p122, MXBPCFM=:p123, DesireDB0=:p124, RelHM=:p125, Starty=:p126, EntWb1=:p127, LvgWb1=:p128, LvgWbPH1=:p129, ");
                // ReturnFanData_2 at p135 is a different column from ReturnFanData at p61, and
                // each is filled from its own property of dtl.
                sb.AppendLine("    SAESP=:p130, EAESP=:p131, LVGDB0=:p132, LVGWB0=:p133, MotorBtu=:p134, ReturnFanData_2=:p135, PR2_Code=:p136, HeatGPM2=:p137, HeatBuildPD=:p138, HeatInitTemp=:p139, ");
                sb.AppendLine("    HeatFinalTemp=:p140, HeatExternalVol=:p141, HeatPipingOpWeight=:p142, HeatPipingShipWeight=:p143, HeatPipingPrice=:p144, ReducedCFM=:p145, ReducedOACFM=:p146, ReducedMADB=:p147, ReducedMAWB=:p148, V208=:p149, ");
                sb.AppendLine("    OutsideSP=:p150, ExhaustSP=:p151, DraftUnit=:p152, CompCap=:p153, SplitSysID=:p154, HeatSizing=:p155, DischargeLoss=:p156, SuctionLoss=:p157, LiquidLoss=:p158, LineSizeData=:p159, ");
                sb.AppendLine("    FLLeavingTemp=:p160, WSE_Operation=:p161, WSE_FLTemp=:p162, DesireGasDB0=:p163, MinVAVSP=:p164, PreHeatLVTemp=:p165, OptElectricPreheat=:p166, SST=:p167, TotalExhaustDP=:p168, RADamperDP=:p169, ");
                // StockOrderID and ModelID at p177 and p178 are bound as String, while
                // AvailableDate at p179 is bound as Int64 like the other date columns.
                sb.AppendLine("    EXAESP=:p170, EXADamperDP=:p171, OAESP=:p172, OADamperDP=:p173, SupplyFanSPData=:p174, ReturnFanSPData=:p175, ExhaustFanSPData=:p176, StockOrderID=:p177, ModelID=:p178, AvailableDate=:p179, ");
                // The bookkeeping columns from LastUploadedDate to PriorityIndex, p184 to p189,
                // sit on this line. They are overwritten from dtl like any measured value, so a
                // caller that wants them unchanged must load them into dtl first.
                sb.AppendLine("    ReducedMADBHeat=:p180, ReducedMAWBHeat=:p181, SelectedFanSpeed=:p182, SelectedFanSpeedPartialLoad=:p183, LastUploadedDate=:p184, LastModifiedDate=:p185, IsDeleted=:p186, IsRecycled=:p187, ParentGUID=:p188, PriorityIndex=:p189, ");
                // This last SET line has only five assignments, p190 to p194, and must end without
                // a comma because WHERE follows directly. The space before the equals sign in
                // UnitInputSourceId =:p194 is ignored by SQL.
                sb.AppendLine("    OperatingConditions=:p190, JobScenarioId=:p191, WarrantyPrice=:p192, SurchargePrice=:p193, UnitInputSourceId =:p194");
                // The Id in the last parameter limits the update to one row. If no row has that
                // Id, the statement changes nothing and raises no error. The affected-row count
                // the caller gets from executing is the only sign of this.
                sb.AppendLine("WHERE Id=:p195;");

                // The text is assigned only on the creating call, and a reused command keeps it. A
                // change to the SQL therefore affects only commands created after the change.
                cmd.CommandText = sb.ToString();
                // Exactly 196 parameters are made, p0 to p195, one for each placeholder in the SQL
                // above. Each one is added in index order, so Parameters[i] is always the
                // parameter named p{i}. The code below sets values by index, so this order is what
                // links each value to its column. For example, Parameters[57] is p57, which the
                // SET list binds to BaseLength. To add a column, append the next :pN to the SQL,
                // raise this count and add a matching assignment. Otherwise the WHERE parameter
                // stops being the last index.
                for (int i = 0; i < 196; i++)
                {
                    // CreateParameter makes a parameter of the command's provider type but does
                    // not attach it, which is why Add follows. No value or type is set yet,
                    // because the assignments after this block supply both on every call.
                    var p = cmd.CreateParameter();
                    // The name has no colon. Microsoft.Data.Sqlite matches an unprefixed name such
                    // as p12 to the :p12 placeholder by trying its prefix characters, so the
                    // number in each name must equal the number in its SQL placeholder.
                    p.ParameterName = $"p{i}";
                    // Because Add appends, this loop must run before any other parameter is added
                    // to the command, or every offset counted from p0 would shift.
                    cmd.Parameters.Add(p);
                }

            }

            // From here on, each value is passed through CheckNull before binding. Per the stated
            // purpose, missing values are stored as empty instead of being left unset. The DbType
            // is set again on every call, so a reused command never keeps a type from a previous
            // row.
            cmd.Parameters[0].Value = CheckNull(dtl.JobID);
            // Each pair writes Value and then DbType for the same index. Both lines of a pair must
            // name that index, or the type lands on a neighbouring parameter while the value stays
            // put.
            cmd.Parameters[0].DbType = DbType.Int64;

            // OrderDetailGUID and OrderGUID at indexes 1 and 2 match p1 and p2 in the first SET
            // line. The row is found by Id, not by these GUIDs, so whatever dtl holds for them is
            // written onto that row.
            cmd.Parameters[1].Value = CheckNull(dtl.OrderDetailGUID);
            cmd.Parameters[1].DbType = DbType.String;

            cmd.Parameters[2].Value = CheckNull(dtl.OrderGUID);
            cmd.Parameters[2].DbType = DbType.String;

            // OrdQty at index 3 is bound as Int64, the same width as JobID at index 0.
            cmd.Parameters[3].Value = CheckNull(dtl.OrdQty);
            cmd.Parameters[3].DbType = DbType.Int64;

            cmd.Parameters[4].Value = CheckNull(dtl.ProductDesc);
            // ProductDesc and Tag at indexes 4 and 5 are free text bound as String.
            cmd.Parameters[4].DbType = DbType.String;

            cmd.Parameters[5].Value = CheckNull(dtl.Tag);
            cmd.Parameters[5].DbType = DbType.String;

            // Prices are bound as Decimal, while the measurements around them are Double. A
            // column's stored form follows the DbType chosen here, so change a type only together
            // with the readers of that column.
            cmd.Parameters[6].Value = CheckNull(dtl.ListPrice);
            cmd.Parameters[6].DbType = DbType.Decimal;

            cmd.Parameters[7].Value = CheckNull(dtl.SpecialPrice);
            cmd.Parameters[7].DbType = DbType.Decimal;

            cmd.Parameters[8].Value = CheckNull(dtl.SpecialInfo);
            cmd.Parameters[8].DbType = DbType.String;

            cmd.Parameters[9].Value = CheckNull(dtl.CFM);
            // From CFM at index 9, a long run of Double values begins. Before index 50 it is
            // broken only by the text fields FLType at 28, PreHeatFLType at 32 and HeatFLType at
            // 39.
            cmd.Parameters[9].DbType = DbType.Double;

            cmd.Parameters[10].Value = CheckNull(dtl.MaDB);
            cmd.Parameters[10].DbType = DbType.Double;

            cmd.Parameters[11].Value = CheckNull(dtl.MaWB);
            cmd.Parameters[11].DbType = DbType.Double;

            // Indexes 12 and 13 are the heating counterparts of 10 and 11. The same pattern
            // repeats for outdoor air at 17 and 18 after 15 and 16, and for return air at 22 and
            // 23 after 20 and 21.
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

            // EvapBypass, SupplySP, ReturnSP and DirtSP fill indexes 24 to 27, and DirtSP at 27 is
            // the last Double before the text at 28.
            cmd.Parameters[24].Value = CheckNull(dtl.EvapBypass);
            cmd.Parameters[24].DbType = DbType.Double;

            cmd.Parameters[25].Value = CheckNull(dtl.SupplySP);
            cmd.Parameters[25].DbType = DbType.Double;

            cmd.Parameters[26].Value = CheckNull(dtl.ReturnSP);
            cmd.Parameters[26].DbType = DbType.Double;

            cmd.Parameters[27].Value = CheckNull(dtl.DirtSP);
            cmd.Parameters[27].DbType = DbType.Double;

            // Each of the three fluid-type text values has its own glycol percentage bound as
            // Double: GlyPer at 30 for FLType, PreHeatGlylPer at 33 for PreHeatFLType, and
            // HeatGlylPer at 40 for HeatFLType.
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

            // ParentGUID is written as text, like the other GUID columns OrderDetailGUID and
            // OrderGUID. Values are stored exactly as dtl provides them, with no format conversion
            // here.
            cmd.Parameters[41].Value = CheckNull(dtl.HeatTemp);
            cmd.Parameters[41].DbType = DbType.Double;

            // HeatGPM at 42 sits between HeatTemp at 41 and HeatPSIG at 43. These mirror
            // PreHeatTemp, PreHeatGPM and PreHeatPSIG at 34 to 36, and all six are bound as
            // Double.
            cmd.Parameters[42].Value = CheckNull(dtl.HeatGPM);
            cmd.Parameters[42].DbType = DbType.Double;

            // Like every other field, the row's JobScenarioId, WarrantyPrice, SurchargePrice and
            // UnitInputSourceId are overwritten on each call. There is no partial update, so a dtl
            // loaded with only some fields set replaces the rest with whatever those properties
            // hold.
            cmd.Parameters[43].Value = CheckNull(dtl.HeatPSIG);
            cmd.Parameters[43].DbType = DbType.Double;

            // OACFMBypass at 44 and HeatOaCFMBypass at 45 form a pair. ExCFM and ExhByCFM at 46
            // and 47 pair the same way with HeatExCFM and HeatExhByCFM at 48 and 49.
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

            cmd.Parameters[50].Value = CheckNull(dtl.HWType);
            cmd.Parameters[50].DbType = DbType.Double;

            cmd.Parameters[51].Value = CheckNull(dtl.UnitID);
            cmd.Parameters[51].DbType = DbType.String;

            // Flag-like columns such as ConditionsChanged, DraftUnit, IsDeleted, IsRecycled and
            // PriorityIndex are bound as 32-bit integers.
            cmd.Parameters[52].Value = CheckNull(dtl.ConditionsChanged);
            cmd.Parameters[52].DbType = DbType.Int32;

            cmd.Parameters[53].Value = CheckNull(dtl.TotalWeight);
            cmd.Parameters[53].DbType = DbType.Double;

            // RFCurbSpecial1, RFCurbSpecial2 and RLOutputData at 54 to 56 are bound as String. So
            // are the other data columns: SupplyFanData at 60, ReturnFanData at 61, LineSizeData
            // at 159, and the three fan SP data columns at 174 to 176.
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

            // Split1Length and Split2Length at 63 and 64 are Double lengths, like BaseLength at 57
            // and TotalLength at 58.
            cmd.Parameters[63].Value = CheckNull(dtl.Split1Length);
            cmd.Parameters[63].DbType = DbType.Double;

            cmd.Parameters[64].Value = CheckNull(dtl.Split2Length);
            cmd.Parameters[64].DbType = DbType.Double;

            cmd.Parameters[65].Value = CheckNull(dtl.ReturnBypass);
            cmd.Parameters[65].DbType = DbType.Double;

            cmd.Parameters[66].Value = CheckNull(dtl.ReHeatTemp);
            cmd.Parameters[66].DbType = DbType.Double;

            // PartNo at 67 is text, while OptExCFM and CoolGPM2 around it are Double. CoolGPM2 at
            // 69 is a separate column from CoolGPM at 29.
            cmd.Parameters[67].Value = CheckNull(dtl.PartNo);
            cmd.Parameters[67].DbType = DbType.String;

            cmd.Parameters[68].Value = CheckNull(dtl.OptExCFM);
            cmd.Parameters[68].DbType = DbType.Double;

            cmd.Parameters[69].Value = CheckNull(dtl.CoolGPM2);
            cmd.Parameters[69].DbType = DbType.Double;

            // BuildPD through PipingPrice at 70 to 76 form one group, and HeatBuildPD through
            // HeatPipingPrice at 138 to 144 repeat it in the same order. In both groups only the
            // price, at 76 and at 144, is bound as Decimal.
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

            // Dates in this table are bound as 64-bit integers, not as date types. The same
            // applies to AvailableDate, LastUploadedDate and LastModifiedDate further down. The
            // value is stored as the number dtl carries.
            cmd.Parameters[78].Value = CheckNull(dtl.Unit_ShipDate);
            cmd.Parameters[78].DbType = DbType.Int64;

            // Unit_Type, Unit_Size, AirFlow, Voltage, Assembly, Wiring and Painting at 79 to 85
            // are a contiguous block of String values. AirFlow and Voltage are bound as text here,
            // not as numbers.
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

            // Unit_Length, Unit_Height and Unit_Width at 86 to 88 appear in that order in the SQL
            // too. All three share DbType.Double, so swapping two assignments would swap the
            // stored dimensions with no error.
            cmd.Parameters[86].Value = CheckNull(dtl.Unit_Length);
            cmd.Parameters[86].DbType = DbType.Double;

            cmd.Parameters[87].Value = CheckNull(dtl.Unit_Height);
            cmd.Parameters[87].DbType = DbType.Double;

            cmd.Parameters[88].Value = CheckNull(dtl.Unit_Width);
            cmd.Parameters[88].DbType = DbType.Double;

            cmd.Parameters[89].Value = CheckNull(dtl.Rail);
            cmd.Parameters[89].DbType = DbType.String;

            // Altitude at 90 is Double, while UnitSPA and Wheel_Model at 91 and 92 are text.
            cmd.Parameters[90].Value = CheckNull(dtl.Altitude);
            cmd.Parameters[90].DbType = DbType.Double;

            cmd.Parameters[91].Value = CheckNull(dtl.UnitSPA);
            cmd.Parameters[91].DbType = DbType.String;

            cmd.Parameters[92].Value = CheckNull(dtl.Wheel_Model);
            cmd.Parameters[92].DbType = DbType.String;

            cmd.Parameters[93].Value = CheckNull(dtl.TotalModule);
            cmd.Parameters[93].DbType = DbType.Double;

            // ListpriceM1 starts nine module price slots that run to ListpriceM9 at 102, so the
            // suffix N sits at index 93 + N. For example, M5 is at 98.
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

            // The pressure-drop values TDirtDP through TWheelDp occupy 104 to 109, and TotalDp1
            // and TotalDp2 follow at 110 and 111.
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

            cmd.Parameters[112].Value = CheckNull(dtl.PreheatFlag);
            cmd.Parameters[112].DbType = DbType.Double;

            // OADB0, OAWB0, OADB1 and OAWB1 fill 113 to 116, and RADB0 through RAWB1 fill 117 to
            // 120. In each group of four, dry bulb and wet bulb alternate, and the 0 pair comes
            // before the 1 pair.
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

            // ReturnFanData_2 at 135 and PR2_Code at 136 are the only text values between indexes
            // 130 and 139.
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

            // The Reduced values at 145 to 148 have heating counterparts, ReducedMADBHeat and
            // ReducedMAWBHeat at 180 and 181. These come much later in both the SQL and this list.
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

            cmd.Parameters[152].Value = CheckNull(dtl.DraftUnit);
            cmd.Parameters[152].DbType = DbType.Int32;

            cmd.Parameters[153].Value = CheckNull(dtl.CompCap);
            cmd.Parameters[153].DbType = DbType.Double;

            // SplitSysID at 154 is text, unlike CompCap before it and HeatSizing after it, which
            // are both Double.
            cmd.Parameters[154].Value = CheckNull(dtl.SplitSysID);
            cmd.Parameters[154].DbType = DbType.String;

            cmd.Parameters[155].Value = CheckNull(dtl.HeatSizing);
            cmd.Parameters[155].DbType = DbType.Double;

            // DischargeLoss, SuctionLoss and LiquidLoss at 156 to 158 are Double, and LineSizeData
            // at 159 closes the p150 SET line as text.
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

            // TotalExhaustDP through OADamperDP run from 168 to 173 as Double, and the supply,
            // return and exhaust fan SP data texts follow at 174 to 176.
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

            cmd.Parameters[174].Value = CheckNull(dtl.SupplyFanSPData);
            cmd.Parameters[174].DbType = DbType.String;

            cmd.Parameters[175].Value = CheckNull(dtl.ReturnFanSPData);
            cmd.Parameters[175].DbType = DbType.String;

            cmd.Parameters[176].Value = CheckNull(dtl.ExhaustFanSPData);
            cmd.Parameters[176].DbType = DbType.String;

            // StockOrderID and ModelID at 177 and 178 are bound as text, while the row key at 195
            // is bound as a number.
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

            // SelectedFanSpeed and SelectedFanSpeedPartialLoad at 182 and 183 are bound as String,
            // not as numbers.
            cmd.Parameters[182].Value = CheckNull(dtl.SelectedFanSpeed);
            cmd.Parameters[182].DbType = DbType.String;

            cmd.Parameters[183].Value = CheckNull(dtl.SelectedFanSpeedPartialLoad);
            cmd.Parameters[183].DbType = DbType.String;

            // Neither date is stamped here, and the stored values are whatever dtl carries. A
            // caller that wants a fresh modification time must set LastModifiedDate on dtl before
            // this call.
            cmd.Parameters[184].Value = CheckNull(dtl.LastUploadedDate);
            cmd.Parameters[184].DbType = DbType.Int64;

            cmd.Parameters[185].Value = CheckNull(dtl.LastModifiedDate);
            cmd.Parameters[185].DbType = DbType.Int64;

            // The soft-delete and recycle markers are written like any other field. This update
            // never removes the row itself.
            cmd.Parameters[186].Value = CheckNull(dtl.IsDeleted);
            cmd.Parameters[186].DbType = DbType.Int32;

            cmd.Parameters[187].Value = CheckNull(dtl.IsRecycled);
            cmd.Parameters[187].DbType = DbType.Int32;

            // ParentGUID at 188 is the third GUID-named column, after indexes 1 and 2, and like
            // them it is bound as String.
            cmd.Parameters[188].Value = CheckNull(dtl.ParentGUID);
            cmd.Parameters[188].DbType = DbType.String;

            // PriorityIndex at 189 closes the p180 SET line, and OperatingConditions at 190 opens
            // the final, shorter one.
            cmd.Parameters[189].Value = CheckNull(dtl.PriorityIndex);
            cmd.Parameters[189].DbType = DbType.Int32;

            // OperatingConditions at 190 is the last value passed through CheckNull. The change
            // from wrapped to direct assignments falls between indexes 190 and 191.
            cmd.Parameters[190].Value = CheckNull(dtl.OperatingConditions);
            cmd.Parameters[190].DbType = DbType.String;

            // This one and the parameters after it are assigned directly, without CheckNull.
            // Whatever dtl holds, including null, goes straight to the provider.
            cmd.Parameters[191].Value = dtl.JobScenarioId;
            cmd.Parameters[191].DbType = DbType.UInt64;

            // WarrantyPrice at 192 and SurchargePrice at 193 are bound as Decimal, like ListPrice
            // at 6 and the piping prices at 76 and 144.
            cmd.Parameters[192].Value = dtl.WarrantyPrice;
            cmd.Parameters[192].DbType = DbType.Decimal;

            cmd.Parameters[193].Value = dtl.SurchargePrice;
            cmd.Parameters[193].DbType = DbType.Decimal;

            // UnitInputSourceId at 194 binds to p194, the last SET placeholder, and index 195
            // after it belongs to the WHERE clause.
            cmd.Parameters[194].Value = dtl.UnitInputSourceId;
            cmd.Parameters[194].DbType = DbType.UInt64;

            // The key for the WHERE clause is always the last parameter. Changing dtl.Id between
            // calls on a reused command retargets the same statement at a different row.
            cmd.Parameters[195].Value = dtl.Id;

            // Id, JobScenarioId and UnitInputSourceId are all bound as unsigned 64-bit values.
            cmd.Parameters[195].DbType = DbType.UInt64;

            // The method returns either the instance that was passed in or the one created above.
            // A typical loop calls this with cmd null for the first row, executes, then passes the
            // returned command for the next row and executes again. Running it only once after
            // several calls writes just the last row's values.
            return cmd;
        }
    }
}
