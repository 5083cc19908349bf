/*
 * Builds, or reuses, one parameterised SQLite command that inserts an order header row and then
 * selects the new row's rowid. On the first call, with no command passed in, it writes the INSERT
 * text, creates 99 positional parameters and sets most of their DbTypes. On every call it copies
 * the fields of the given OrderHeader into those parameters by index. A caller can keep the
 * returned command and pass it back for the next header, so the SQL and parameter setup happen
 * once and later calls only rebind values. Column order in the SQL, placeholder number and
 * parameter index must all stay in step.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using Newtonsoft.Json;
using System.Data.Common;
using static QUANOTO.DataAccess.Repository.Sql.SqlRepository;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        /// <summary>
        /// Static and stateless: the returned command is either a new one created on conn or the
        /// same cmd instance passed in, now holding oh's values. A passed-in cmd must be one this
        /// method built earlier, because the value block indexes Parameters[0] through
        /// Parameters[98] directly and expects that order. When cmd is supplied, conn is not
        /// touched at all. The caller owns the returned command, including executing and disposing
        /// it.
        /// </summary>
        static private DbCommand BuildInsertOrdHdrCommand(DbConnection conn, OrderHeader oh, DbCommand? cmd = null)
        {
            // Setup runs only for a fresh command. On reuse the CommandText, parameter list and
            // DbTypes stay as they were, and only the values below are overwritten, so all headers
            // inserted through one command share the same schema mapping.
            if (cmd == null)
            {
                // The command is tied to conn from here on, so a reused command keeps targeting
                // that connection even if a different conn is passed later.
                cmd = conn.CreateCommand();
                //Ord hdr
                var sql = new System.Text.StringBuilder();
                // Columns are listed in a fixed order that the placeholders and parameter indexes
                // mirror one for one. For example, the 18th column, Collect, pairs with :p17 and
                // Parameters[17], which is bound to oh.Collect.
                sql.AppendLine("INSERT INTO OrderHeader");
                sql.AppendLine("(");
                // The eleven columns on this line are positions 0 to 10, OrderGUID through Rep2.
                // Every following line holds ten columns except the last, which holds eight, for
                // 99 columns in total.
                sql.AppendLine("    OrderGUID, JobName, JobNumber, JobDescription, SpecialNotes, CustomerContact, QUANOTOContact, CustomerPO, ShopOrderNo, Rep1, Rep2, ");
                // Collect is written as a double-quoted identifier, which SQL treats as a column
                // name rather than a string literal; the inline note at its DbType spells it
                // [Collect].
                sql.AppendLine("    ReqShipDate, HFA, RTP, ShipVia, Allowed, PPDAdd, \"Collect\", NotifyName, NotifyHours, NotifyPhone, ");
                sql.AppendLine("    BTU, CustomerID, CustomerName, CustomerAddress1, CustomerAddress2, CustomerCity, CustomerState, CustomerCountry, CustomerZip, CustomerContactName, ");
                sql.AppendLine("    CustomerEmail, CustomerTel, CustomerFax, ShipName, ShipAddress1, ShipAddress2, ShipCity, ShipState, ShipCountry, ShipZip, ");
                sql.AppendLine("    RepMult, MarkUp, ShipZone, SiteAltitude, ActivityDate, RepContact, OrderedBy, PriceVer, TotalListPrice, ShippingCharge, ");
                sql.AppendLine("    SalesTax, TaxID, NetItem1_Desc, NetItem1_Price, NetItem2_Desc, NetItem2_Price, NetItem3_Desc, NetItem3_Price, NetItem4_Desc, NetItem4_Price, ");
                sql.AppendLine("    RepCommission, RepTotalOrderPrice, Rep3, Rep4, Rep1ComPer, Rep2ComPer, Rep3ComPer, Rep4ComPer, VersionCheck, OrigSerial, ");
                sql.AppendLine("    EngName, EngAddress1, EngAddress2, EngCity, EngState, EngCountry, EngZip, ThirdParty, MarketingCode, StockOrderID, ");
                sql.AppendLine("    ReserveStatus, DirectSell, Buy_Resell, NewConstruction, Renovation, IsDeleted, LastUploadedDate, LastModifiedDate, Owner, OrderPermissionID, ");
                sql.AppendLine("    IsDirty, IsCratingOff, NationalID, TulsaFreightCharges, LongviewFreightCharges, WHWVFreightCharges, IsPrePay, SurchargePct");
                sql.AppendLine(")");
                sql.AppendLine("VALUES");
                sql.AppendLine("(");
                // Named placeholders use the colon prefix and run :p0 to :p98, ten to a line,
                // matching the ten-to-a-line column grouping above so that column n and :pn sit in
                // the same row and slot.
                sql.AppendLine("    :p0, :p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8, :p9, ");
                sql.AppendLine("    :p10, :p11, :p12, :p13, :p14, :p15, :p16, :p17, :p18, :p19, ");
                sql.AppendLine("    :p20, :p21, :p22, :p23, :p24, :p25, :p26, :p27, :p28, :p29, ");
                sql.AppendLine("    :p30, :p31, :p32, :p33, :p34, :p35, :p36, :p37, :p38, :p39, ");
                sql.AppendLine("    :p40, :p41, :p42, :p43, :p44, :p45, :p46, :p47, :p48, :p49, ");
                sql.AppendLine("    :p50, :p51, :p52, :p53, :p54, :p55, :p56, :p57, :p58, :p59, ");
                sql.AppendLine("    :p60, :p61, :p62, :p63, :p64, :p65, :p66, :p67, :p68, :p69, ");
                sql.AppendLine("    :p70, :p71, :p72, :p73, :p74, :p75, :p76, :p77, :p78, :p79, ");
                sql.AppendLine("    :p80, :p81, :p82, :p83, :p84, :p85, :p86, :p87, :p88, :p89, ");
                // The last row ends at :p98 with no trailing comma, as does SurchargePct in the
                // column list. Adding a column therefore means appending both a name and a
                // placeholder, the comma before each, a matching parameter, and a value line at
                // the new index.
                sql.AppendLine("    :p90, :p91, :p92, :p93, :p94, :p95, :p96, :p97, :p98 ");
                sql.AppendLine(");");
                // The second statement runs after the INSERT in the same command. SQLite's
                // last_insert_rowid() returns the rowid of the most recent successful insert on
                // this connection, so the command yields the new header's row id as its result.
                sql.Append("select last_insert_rowid();");
                // The text is fixed and holds no order data; every value reaches the database
                // through parameters, so quotes or other special characters in names and notes are
                // bound, not spliced into the SQL.
                cmd.CommandText = sql.ToString();

                // The bound of 99 must equal the number of columns and placeholders. If it is too
                // small, the value block below throws on the first missing index; if it is too
                // large, the extra parameters match no placeholder.
                for (int i = 0; i < 99; i++)
                {
                    var param = cmd.CreateParameter();
                    // The name omits the colon used in the SQL text; p{i} is the name paired with
                    // placeholder :p{i}, so parameter i lands in column i.
                    param.ParameterName = $"p{i}";
                    cmd.Parameters.Add(param);
                }
                // Each DbType below is chosen per column. The trailing comments give the column
                // name each index maps to and must be kept aligned with the SQL list when columns
                // move.
                cmd.Parameters[0].DbType = System.Data.DbType.String; //OrderGUID
                cmd.Parameters[1].DbType = System.Data.DbType.String; //JobName
                cmd.Parameters[2].DbType = System.Data.DbType.String; //JobNumber
                cmd.Parameters[3].DbType = System.Data.DbType.String; //JobDescription
                cmd.Parameters[4].DbType = System.Data.DbType.String; //SpecialNotes
                cmd.Parameters[5].DbType = System.Data.DbType.String; //CustomerContact
                cmd.Parameters[6].DbType = System.Data.DbType.String; //QUANOTOContact
                cmd.Parameters[7].DbType = System.Data.DbType.String; //CustomerPO
                cmd.Parameters[8].DbType = System.Data.DbType.String; //ShopOrderNo
                cmd.Parameters[9].DbType = System.Data.DbType.String; //Rep1
                cmd.Parameters[10].DbType = System.Data.DbType.String; //Rep2
                // Date columns such as ReqShipDate are typed Int64, so each date is stored as an
                // integer, not as text; the value lines carry the same Unnix note for these
                // columns.
                cmd.Parameters[11].DbType = System.Data.DbType.Int64; //ReqShipDate
                cmd.Parameters[12].DbType = System.Data.DbType.Int32; //HFA
                cmd.Parameters[13].DbType = System.Data.DbType.Int32; //RTP
                cmd.Parameters[14].DbType = System.Data.DbType.String; //ShipVia
                cmd.Parameters[15].DbType = System.Data.DbType.Int32; //Allowed
                cmd.Parameters[16].DbType = System.Data.DbType.Int32; //PPDAdd
                cmd.Parameters[17].DbType = System.Data.DbType.Int32; //[Collect]
                cmd.Parameters[18].DbType = System.Data.DbType.String; //NotifyName
                cmd.Parameters[19].DbType = System.Data.DbType.Int32; //NotifyHours
                cmd.Parameters[20].DbType = System.Data.DbType.String; //NotifyPhone
                // Measurement and rate fields like BTU, RepMult, PriceVer and the commission
                // percentages use Double, while money fields such as MarkUp, TotalListPrice,
                // SalesTax and the NetItem prices use Decimal. ShippingCharge and the three
                // freight-charge columns are Double, so a change to their precision must start
                // from their model properties.
                cmd.Parameters[21].DbType = System.Data.DbType.Double; //BTU
                cmd.Parameters[22].DbType = System.Data.DbType.String; //CustomerID
                cmd.Parameters[23].DbType = System.Data.DbType.String; //CustomerName
                cmd.Parameters[24].DbType = System.Data.DbType.String; //CustomerAddress1
                cmd.Parameters[25].DbType = System.Data.DbType.String; //CustomerAddress2
                cmd.Parameters[26].DbType = System.Data.DbType.String; //CustomerCity
                cmd.Parameters[27].DbType = System.Data.DbType.String; //CustomerState
                cmd.Parameters[28].DbType = System.Data.DbType.String; //CustomerCountry
                cmd.Parameters[29].DbType = System.Data.DbType.String; //CustomerZip
                cmd.Parameters[30].DbType = System.Data.DbType.String; //CustomerContactName
                cmd.Parameters[31].DbType = System.Data.DbType.String; //CustomerEmail
                cmd.Parameters[32].DbType = System.Data.DbType.String; //CustomerTel
                cmd.Parameters[33].DbType = System.Data.DbType.String; //CustomerFax
                cmd.Parameters[34].DbType = System.Data.DbType.String; //ShipName
                cmd.Parameters[35].DbType = System.Data.DbType.String; //ShipAddress1
                cmd.Parameters[36].DbType = System.Data.DbType.String; //ShipAddress2
                cmd.Parameters[37].DbType = System.Data.DbType.String; //ShipCity
                cmd.Parameters[38].DbType = System.Data.DbType.String; //ShipState
                cmd.Parameters[39].DbType = System.Data.DbType.String; //ShipCountry
                cmd.Parameters[40].DbType = System.Data.DbType.String; //ShipZip
                cmd.Parameters[41].DbType = System.Data.DbType.Double; //RepMult
                cmd.Parameters[42].DbType = System.Data.DbType.Decimal; //MarkUp
                cmd.Parameters[43].DbType = System.Data.DbType.String; //ShipZone
                cmd.Parameters[44].DbType = System.Data.DbType.Int64; //SiteAltitude
                cmd.Parameters[45].DbType = System.Data.DbType.Int64; //ActivityDate
                cmd.Parameters[46].DbType = System.Data.DbType.String; //RepContact
                cmd.Parameters[47].DbType = System.Data.DbType.String; //OrderedBy
                cmd.Parameters[48].DbType = System.Data.DbType.Double; //PriceVer
                cmd.Parameters[49].DbType = System.Data.DbType.Decimal; //TotalListPrice
                cmd.Parameters[50].DbType = System.Data.DbType.Double; //ShippingCharge
                cmd.Parameters[51].DbType = System.Data.DbType.Decimal; //SalesTax
                cmd.Parameters[52].DbType = System.Data.DbType.String; //TaxID
                cmd.Parameters[53].DbType = System.Data.DbType.String; //NetItem1_Desc
                cmd.Parameters[54].DbType = System.Data.DbType.Decimal; //NetItem1_Price
                cmd.Parameters[55].DbType = System.Data.DbType.String; //NetItem2_Desc
                cmd.Parameters[56].DbType = System.Data.DbType.Decimal; //NetItem2_Price
                cmd.Parameters[57].DbType = System.Data.DbType.String; //NetItem3_Desc
                cmd.Parameters[58].DbType = System.Data.DbType.Decimal; //NetItem3_Price
                cmd.Parameters[59].DbType = System.Data.DbType.String; //NetItem4_Desc
                cmd.Parameters[60].DbType = System.Data.DbType.Decimal; //NetItem4_Price
                cmd.Parameters[61].DbType = System.Data.DbType.Decimal; //RepCommission
                cmd.Parameters[62].DbType = System.Data.DbType.Decimal; //RepTotalOrderPrice
                cmd.Parameters[63].DbType = System.Data.DbType.String; //Rep3
                cmd.Parameters[64].DbType = System.Data.DbType.String; //Rep4
                cmd.Parameters[65].DbType = System.Data.DbType.Double; //Rep1ComPer
                cmd.Parameters[66].DbType = System.Data.DbType.Double; //Rep2ComPer
                cmd.Parameters[67].DbType = System.Data.DbType.Double; //Rep3ComPer
                cmd.Parameters[68].DbType = System.Data.DbType.Double; //Rep4ComPer
                cmd.Parameters[69].DbType = System.Data.DbType.String; //VersionCheck
                cmd.Parameters[70].DbType = System.Data.DbType.String; //OrigSerial
                cmd.Parameters[71].DbType = System.Data.DbType.String; //EngName
                cmd.Parameters[72].DbType = System.Data.DbType.String; //EngAddress1
                cmd.Parameters[73].DbType = System.Data.DbType.String; //EngAddress2
                cmd.Parameters[74].DbType = System.Data.DbType.String; //EngCity
                cmd.Parameters[75].DbType = System.Data.DbType.String; //EngState
                cmd.Parameters[76].DbType = System.Data.DbType.String; //EngCountry
                cmd.Parameters[77].DbType = System.Data.DbType.String; //EngZip
                cmd.Parameters[78].DbType = System.Data.DbType.Int32; //ThirdParty
                cmd.Parameters[79].DbType = System.Data.DbType.String; //MarketingCode
                cmd.Parameters[80].DbType = System.Data.DbType.String; //StockOrderID
                cmd.Parameters[81].DbType = System.Data.DbType.String; //ReserveStatus
                cmd.Parameters[82].DbType = System.Data.DbType.Int32; //DirectSell
                cmd.Parameters[83].DbType = System.Data.DbType.Int32; //Buy_Resell
                cmd.Parameters[84].DbType = System.Data.DbType.Int32; //NewConstruction
                cmd.Parameters[85].DbType = System.Data.DbType.Int32; //Renovation
                cmd.Parameters[86].DbType = System.Data.DbType.Int32; //IsDeleted
                // LastUploadedDate and LastModifiedDate follow the same Int64 date convention as
                // ReqShipDate and ActivityDate.
                cmd.Parameters[87].DbType = System.Data.DbType.Int64; //LastUploadedDate
                cmd.Parameters[88].DbType = System.Data.DbType.Int64; //LastModifiedDate
                cmd.Parameters[89].DbType = System.Data.DbType.String; //Owner
                cmd.Parameters[90].DbType = System.Data.DbType.Int64; //OrderPermissionID
                cmd.Parameters[91].DbType = System.Data.DbType.Int32; //IsDirty
                cmd.Parameters[92].DbType = System.Data.DbType.Int32; //IsCratingOff
                cmd.Parameters[93].DbType = System.Data.DbType.Int64; //NationalID
                cmd.Parameters[94].DbType = System.Data.DbType.Double; //TulsaFreightCharges
                cmd.Parameters[95].DbType = System.Data.DbType.Double; //LongviewFreightCharges
                cmd.Parameters[96].DbType = System.Data.DbType.Double; //WHWVFreightCharges
                cmd.Parameters[97].DbType = System.Data.DbType.Int32; //IsPrePay
            }
            // Binding happens on every call, including reuse, and fully overwrites the previous
            // header's values. Most fields pass through CheckNull from SqlRepository before
            // assignment.
            cmd.Parameters[0].Value = CheckNull(oh.OrderGUID);
            cmd.Parameters[1].Value = CheckNull(oh.JobName);
            cmd.Parameters[2].Value = CheckNull(oh.JobNumber);
            cmd.Parameters[3].Value = CheckNull(oh.JobDescription);
            cmd.Parameters[4].Value = CheckNull(oh.SpecialNotes);
            cmd.Parameters[5].Value = CheckNull(oh.CustomerContact);
            cmd.Parameters[6].Value = CheckNull(oh.QUANOTOContact);
            cmd.Parameters[7].Value = CheckNull(oh.CustomerPO);
            cmd.Parameters[8].Value = CheckNull(oh.ShopOrderNo);
            cmd.Parameters[9].Value = CheckNull(oh.Rep1);
            cmd.Parameters[10].Value = CheckNull(oh.Rep2);
            // The date value goes through CheckNull like the text fields, then is bound to the
            // Int64-typed parameter set up above.
            cmd.Parameters[11].Value = CheckNull(oh.ReqShipDate); //Unnix
            // HFA, RTP, Allowed, PPDAdd and Collect are assigned directly rather than through
            // CheckNull, as are the other Int32 flag columns further down such as ThirdParty,
            // DirectSell and IsDirty.
            cmd.Parameters[12].Value = oh.HFA;
            cmd.Parameters[13].Value = oh.RTP;
            cmd.Parameters[14].Value = CheckNull(oh.ShipVia);
            cmd.Parameters[15].Value = oh.Allowed;
            cmd.Parameters[16].Value = oh.PPDAdd;
            cmd.Parameters[17].Value = oh.Collect;
            cmd.Parameters[18].Value = CheckNull(oh.NotifyName);
            // NotifyHours goes through CheckNull even though its parameter is Int32, unlike the
            // directly assigned flag columns around it.
            cmd.Parameters[19].Value = CheckNull(oh.NotifyHours);
            cmd.Parameters[20].Value = CheckNull(oh.NotifyPhone);
            cmd.Parameters[21].Value = CheckNull(oh.BTU);
            cmd.Parameters[22].Value = CheckNull(oh.CustomerID);
            cmd.Parameters[23].Value = CheckNull(oh.CustomerName);
            cmd.Parameters[24].Value = CheckNull(oh.CustomerAddress1);
            cmd.Parameters[25].Value = CheckNull(oh.CustomerAddress2);
            cmd.Parameters[26].Value = CheckNull(oh.CustomerCity);
            cmd.Parameters[27].Value = CheckNull(oh.CustomerState);
            cmd.Parameters[28].Value = CheckNull(oh.CustomerCountry);
            cmd.Parameters[29].Value = CheckNull(oh.CustomerZip);
            cmd.Parameters[30].Value = CheckNull(oh.CustomerContactName);
            cmd.Parameters[31].Value = CheckNull(oh.CustomerEmail);
            cmd.Parameters[32].Value = CheckNull(oh.CustomerTel);
            cmd.Parameters[33].Value = CheckNull(oh.CustomerFax);
            cmd.Parameters[34].Value = CheckNull(oh.ShipName);
            cmd.Parameters[35].Value = CheckNull(oh.ShipAddress1);
            cmd.Parameters[36].Value = CheckNull(oh.ShipAddress2);
            cmd.Parameters[37].Value = CheckNull(oh.ShipCity);
            cmd.Parameters[38].Value = CheckNull(oh.ShipState);
            cmd.Parameters[39].Value = CheckNull(oh.ShipCountry);
            cmd.Parameters[40].Value = CheckNull(oh.ShipZip);
            cmd.Parameters[41].Value = CheckNull(oh.RepMult);
            cmd.Parameters[42].Value = CheckNull(oh.MarkUp);
            cmd.Parameters[43].Value = CheckNull(oh.ShipZone);
            cmd.Parameters[44].Value = CheckNull(oh.SiteAltitude);
            cmd.Parameters[45].Value = CheckNull(oh.ActivityDate); //Unnix
            cmd.Parameters[46].Value = CheckNull(oh.RepContact);
            cmd.Parameters[47].Value = CheckNull(oh.OrderedBy);
            cmd.Parameters[48].Value = CheckNull(oh.PriceVer);
            cmd.Parameters[49].Value = CheckNull(oh.TotalListPrice);
            cmd.Parameters[50].Value = CheckNull(oh.ShippingCharge);
            cmd.Parameters[51].Value = CheckNull(oh.SalesTax);
            cmd.Parameters[52].Value = CheckNull(oh.TaxID);
            cmd.Parameters[53].Value = CheckNull(oh.NetItem1_Desc);
            cmd.Parameters[54].Value = CheckNull(oh.NetItem1_Price);
            cmd.Parameters[55].Value = CheckNull(oh.NetItem2_Desc);
            cmd.Parameters[56].Value = CheckNull(oh.NetItem2_Price);
            cmd.Parameters[57].Value = CheckNull(oh.NetItem3_Desc);
            cmd.Parameters[58].Value = CheckNull(oh.NetItem3_Price);
            cmd.Parameters[59].Value = CheckNull(oh.NetItem4_Desc);
            cmd.Parameters[60].Value = CheckNull(oh.NetItem4_Price);
            cmd.Parameters[61].Value = CheckNull(oh.RepCommission);
            cmd.Parameters[62].Value = CheckNull(oh.RepTotalOrderPrice);
            cmd.Parameters[63].Value = CheckNull(oh.Rep3);
            cmd.Parameters[64].Value = CheckNull(oh.Rep4);
            cmd.Parameters[65].Value = CheckNull(oh.Rep1ComPer);
            cmd.Parameters[66].Value = CheckNull(oh.Rep2ComPer);
            cmd.Parameters[67].Value = CheckNull(oh.Rep3ComPer);
            cmd.Parameters[68].Value = CheckNull(oh.Rep4ComPer);
            cmd.Parameters[69].Value = CheckNull(oh.VersionCheck);
            cmd.Parameters[70].Value = CheckNull(oh.OrigSerial);
            cmd.Parameters[71].Value = CheckNull(oh.EngName);
            cmd.Parameters[72].Value = CheckNull(oh.EngAddress1);
            cmd.Parameters[73].Value = CheckNull(oh.EngAddress2);
            cmd.Parameters[74].Value = CheckNull(oh.EngCity);
            cmd.Parameters[75].Value = CheckNull(oh.EngState);
            cmd.Parameters[76].Value = CheckNull(oh.EngCountry);
            cmd.Parameters[77].Value = CheckNull(oh.EngZip);
            // ThirdParty is the only direct assignment in the engineer and marketing block; the
            // address and code fields around it all use CheckNull.
            cmd.Parameters[78].Value = oh.ThirdParty;
            cmd.Parameters[79].Value = CheckNull(oh.MarketingCode);
            cmd.Parameters[80].Value = CheckNull(oh.StockOrderID);
            cmd.Parameters[81].Value = CheckNull(oh.ReserveStatus);
            cmd.Parameters[82].Value = oh.DirectSell;
            cmd.Parameters[83].Value = oh.Buy_Resell;
            cmd.Parameters[84].Value = oh.NewConstruction;
            cmd.Parameters[85].Value = oh.Renovation;
            // IsDeleted is written from the model at insert time, so a header that is already
            // flagged deleted is stored that way.
            cmd.Parameters[86].Value = oh.IsDeleted;
            cmd.Parameters[87].Value = CheckNull(oh.LastUploadedDate); //Unnix
            cmd.Parameters[88].Value = CheckNull(oh.LastModifiedDate); //Unnix
            cmd.Parameters[89].Value = CheckNull(oh.Owner);
            cmd.Parameters[90].Value = CheckNull(oh.OrderPermissionID);
            // IsDirty and IsCratingOff are bound straight from the model, like the other Int32
            // flag columns.
            cmd.Parameters[91].Value = oh.IsDirty;
            cmd.Parameters[92].Value = oh.IsCratingOff;
            cmd.Parameters[93].Value = CheckNull(oh.NationalID);
            cmd.Parameters[94].Value = CheckNull(oh.TulsaFreightCharges);
            cmd.Parameters[95].Value = CheckNull(oh.LongviewFreightCharges);
            cmd.Parameters[96].Value = CheckNull(oh.WHWVFreightCharges);
            cmd.Parameters[97].Value = oh.IsPrePay;
            // SurchargePct is the 99th value, index 98 and placeholder :p98, and is assigned
            // directly from the model.
            cmd.Parameters[98].Value = oh.SurchargePct;
            // Returns the same command whether new or reused, so the caller can execute it now and
            // pass it back into this method for the next header.
            return cmd;
        }
    }
}
