/*
 * Writes the editable fields of one order header back to the database in a single parameterized
 * UPDATE statement. UpdateOrder first normalizes the job description. It then builds the SQL text
 * and a matching list of OleDb parameters through DataServices.CreateOleDbParameter, and hands
 * both to DataServices.ExecuteNonQuery on the class's OrderConnection. The row is chosen by the
 * pair of job ID and order GUID. Every column in the SET list is overwritten, so callers must pass
 * the whole current state of the order, not just the values that changed. The outcome is only
 * written to the console and nothing is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

using QUANOTO.Connection;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        /// <summary>
        /// Takes one argument per OrderHeader column rather than an order object, so the caller
        /// supplies every value, including LastModifiedDate, which is not computed here. Argument
        /// names don't always match their columns: customerAddress feeds CustomerAddress1, orderBy
        /// feeds OrderedBy, repCommision feeds RepCommission, buyresell feeds Buy_resell, and
        /// whhvFreightCharges feeds WHWVFreightCharges. Many neighbouring arguments share a type,
        /// so a caller that swaps two adjacent strings or bools still compiles and writes the
        /// values into the wrong columns.
        /// </summary>
        public static void UpdateOrder(long jobID, string jobNumber, string customerPO, string jobName, string customerID,
        string shopOrderNo, string rep1, string quanotoContact, string customerContact, string rep2, string marketingCode,
        string rep3, string rep4, Int32 siteAltitude, string repContact, string orderBy, string customerName,
        string customerAddress, string customerAddress2, string customerCity, string customerState, string customerCountry,
        string customerZip, string shipzone, string shipVia, string notifyName, string notifyPhone, string shipName,
        string shipAddress1, string shipAddress2, string tulsaFreightCharges, string longViewFreightCharges, string whhvFreightCharges,
        string shipCity, string shipState, string shipCountry, string shipZip, string engName, string engAddress1, string engAddress2,
        string engCity, string engState, string engCountry, string engZip, DateTime activityDate, string jobDescription,
        string specialNotes, bool hfa, bool rtp, bool allowed, bool ppdAdd, bool collect, bool thirdParty, Int32 notifyHours,
        DateTime reqShipDate, Int32 salesTax, string taxID, Double repMult, string netItem1_Desc, Double netItem1_Price, string netItem2_Desc,
        Double netItem2_Price, string netItem3_Desc, Double netItem3_Price, string netItem4_Desc, Double netItem4_Price, Double markUp,
        Double repCommision, Double repTotalOrderPrice, Double rep1ComPer, Double rep2ComPer, Double rep3ComPer, Double rep4ComPer,
        string versionCheck, decimal totalListPrice, bool directsell, bool buyresell, bool newconstruction, bool renovation, 
        string customercontactname, string customeremail, string customertel, Guid ownerGuid, Guid orderGuid, bool isdeleted,
        DateTime lastModifiedDate, bool IsCratingOff, int nationalID, bool isDirty, bool isPrepay)
        {
            // Null, empty and whitespace-only descriptions are all replaced before binding, so
            // this method never sends null or an empty string for JobDescription. For example,
            // null or "   " is stored as a single space, while "Pump skid" passes through
            // unchanged. SpecialNotes gets no such treatment and is bound exactly as passed.
            if (string.IsNullOrWhiteSpace(jobDescription))
            {
                // A read-back of an order saved with no description will therefore hold a
                // one-character string rather than an empty one, so code that tests for a blank
                // description should trim the value first.
                jobDescription = " "; // This is required for it to update well?
            }

            // The WHERE clause needs both JobID and OrderGuid to match, so a row with the right
            // job ID but a different GUID is left alone. For example, jobID 42 paired with the
            // GUID of job 43 updates nothing. OrderGuid is both set and matched from the single
            // @OrderGuid placeholder name. JobID is not in the SET list and keeps its stored
            // value. Column and placeholder names differ in places, such as Buy_resell with
            // @buySell and CustomerEmail with @custEmail.
            string query = @"Update OrderHeader
                Set 
                    JobNumber = @JobNumber, CustomerPO = @CustomerPO, JobName = @JobName, CustomerID = @CustomerID, 
                    ShopOrderNo = @ShopOrderNo, Rep1 = @Rep1, QUANOTOContact = @QUANOTOContact, CustomerContact = @CustomerContact, 
                    Rep2 = @Rep2, MarketingCode = @MarketingCode, Rep3 = @Rep3, Rep4 = @Rep4, SiteAltitude = @SiteAltitude, 
                    RepContact = @RepContact, OrderedBy = @OrderedBy, CustomerName = @CustomerName, CustomerAddress1 = @CustomerAddress1,
                    CustomerAddress2 = @CustomerAddress2, CustomerCity = @CustomerCity, CustomerState = @CustomerState, 
                    CustomerCountry = @CustomerCountry, CustomerZip = @CustomerZip, Shipzone = @Shipzone, ShipVia = @ShipVia, 
                    NotifyName = @NotifyName, Notifyphone = @Notifyphone, ShipName = @ShipName, ShipAddress1 = @ShipAddress1, 
                    ShipAddress2 = @ShipAddress2, ShipCity = @ShipCity, ShipState = @ShipState,
                    ShipCountry = @ShipCountry, ShipZip = @ShipZip, EngName = @EngName, EngAddress1 = @EngAddress1, 
                    EngAddress2 = @EngAddress2, EngCity = @EngCity, EngState = @EngState, EngCountry = @EngCountry, EngZip = @EngZip, 
                    ActivityDate = @ActivityDate, JobDescription = @JobDescription, SpecialNotes = @SpecialNotes, HFA = @HFA, RTP = @RTP, 
                    Allowed = @Allowed, PPDAdd = @PPDAdd, Collect = @Collect, ThirdParty = @ThirdParty, NotifyHours = @NotifyHours, 
                    ReqShipDate = @ReqShipDate, SalesTax = @SalesTax, TaxID = @TaxID, RepMult = @RepMult, NetItem1_Desc = @NetItem1_Desc, 
                    NetItem1_Price = @NetItem1_Price, NetItem2_Desc = @NetItem2_Desc, NetItem2_Price = @NetItem2_Price, 
                    NetItem3_Desc = @NetItem3_Desc, NetItem3_Price = @NetItem3_Price, NetItem4_Desc = @NetItem4_Desc, 
                    NetItem4_Price = @NetItem4_Price, MarkUp = @MarkUp, RepCommission = @RepCommission, RepTotalOrderPrice = @RepTotalOrderPrice, 
                    Rep1ComPer = @Rep1ComPer, Rep2ComPer = @Rep2ComPer, Rep3ComPer = @Rep3ComPer, Rep4ComPer = @Rep4ComPer,
                    VersionCheck = @VersionCheck,  TotalListPrice = @TotalListPrice, Directsell = @Directsell, Buy_resell = @buySell, 
                    CustomerContactName= @customerContactName, CustomerEmail = @custEmail, CustomerTel = @customerTel,
                    LastModifiedDate = @lastModifiedDate, Owner = @Owner, OrderGuid = @OrderGuid, IsDeleted = @isdeleted, IsCratingOff = @IsCratingOff,
				    NationalID = @NationalID, IsDirty = @isDirty, TulsaFreightCharges = @TulsaFreightCharges, 
                    LongviewFreightCharges = @LongviewFreightCharges, WHWVFreightCharges = @WHWVFreightCharges, NewConstruction = @NewConstruction, 
                    Renovation = @Renovation, ShippingCharge = @shippingCharge, IsPrepay = @isPrepay 
                WHERE JobID = @JobID AND OrderGuid = @OrderGuid;";

            // Entries follow the order in which their placeholders first appear in the SET clause,
            // with @JobID added last for the WHERE clause. When a column is added or removed,
            // change the query and this list together and at the same position. The OleDbType
            // given with each value controls how it is sent: the two long text fields use
            // LongVarWChar, the three dates use Date, prices use Numeric, and most flags use
            // Boolean. orderGuid goes in as its 36-character hyphenated text from ToString().
            // ownerGuid is passed as a Guid with no OleDbType, which leaves the type choice to
            // CreateOleDbParameter.
            List<OleDbParameter> parameters = new List<OleDbParameter>
                {
                    DataServices.CreateOleDbParameter("@JobNumber", jobNumber, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerPO", customerPO, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@JobName", jobName, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerID", customerID, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShopOrderNo", shopOrderNo, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep1", rep1, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@QUANOTOContact", quanotoContact, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerContact", customerContact, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep2", rep2, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@MarketingCode", marketingCode, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep3", rep3, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep4", rep4, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@SiteAltitude", siteAltitude, OleDbType.SmallInt),
                    DataServices.CreateOleDbParameter("@RepContact", repContact, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@OrderedBy", orderBy, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerName", customerName, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerAddress1", customerAddress, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerAddress2", customerAddress2, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerCity", customerCity, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerState", customerState, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerCountry", customerCountry, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@CustomerZip", customerZip, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Shipzone", shipzone, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipVia", shipVia, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@NotifyName", notifyName, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Notifyphone", notifyPhone, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipName", shipName, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipAddress1", shipAddress1, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipAddress2", shipAddress2, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipCity", shipCity, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipState", shipState, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipCountry", shipCountry, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ShipZip", shipZip, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngName", engName, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngAddress1", engAddress1, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngAddress2", engAddress2, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngCity", engCity, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngState", engState, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngCountry", engCountry, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@EngZip", engZip, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@ActivityDate", activityDate, OleDbType.Date),
                    DataServices.CreateOleDbParameter("@JobDescription", jobDescription, OleDbType.LongVarWChar),
                    DataServices.CreateOleDbParameter("@SpecialNotes", specialNotes, OleDbType.LongVarWChar),
                    DataServices.CreateOleDbParameter("@HFA", hfa, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@RTP", rtp, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@Allowed", allowed, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@PPDAdd", ppdAdd, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@Collect", collect, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@ThirdParty", thirdParty, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@NotifyHours", notifyHours, OleDbType.SmallInt),
                    DataServices.CreateOleDbParameter("@ReqShipDate", reqShipDate, OleDbType.Date),
                    DataServices.CreateOleDbParameter("@SalesTax", salesTax, OleDbType.SmallInt),
                    DataServices.CreateOleDbParameter("@TaxID", taxID, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@RepMult", repMult, OleDbType.Single),
                    DataServices.CreateOleDbParameter("@NetItem1_Desc", netItem1_Desc, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@NetItem1_Price", netItem1_Price, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@NetItem2_Desc", netItem2_Desc, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@NetItem2_Price", netItem2_Price, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@NetItem3_Desc", netItem3_Desc, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@NetItem3_Price", netItem3_Price, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@NetItem4_Desc", netItem4_Desc, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@NetItem4_Price", netItem4_Price, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@MarkUp", markUp, OleDbType.Single),
                    DataServices.CreateOleDbParameter("@RepCommission", repCommision, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@RepTotalOrderPrice", repTotalOrderPrice, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@Rep1ComPer", rep1ComPer, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep2ComPer", rep2ComPer, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep3ComPer", rep3ComPer, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@Rep4ComPer", rep4ComPer, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@VersionCheck", versionCheck, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@TotalListPrice", totalListPrice, OleDbType.Numeric),
                    DataServices.CreateOleDbParameter("@Directsell", directsell, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@buySell", buyresell, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@customerContactName", customercontactname, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@custEmail", customeremail, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@customerTel", customertel, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@lastModifiedDate", lastModifiedDate, OleDbType.Date),
                    DataServices.CreateOleDbParameter("@Owner", ownerGuid),
                    DataServices.CreateOleDbParameter("@OrderGuid", orderGuid.ToString()),
                    DataServices.CreateOleDbParameter("@isdeleted", isdeleted, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@IsCratingOff", IsCratingOff, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@NationalID", nationalID, OleDbType.Integer),
                    DataServices.CreateOleDbParameter("@isDirty", isDirty, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@TulsaFreightCharges", tulsaFreightCharges, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@LongviewFreightCharges", longViewFreightCharges, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@WHWVFreightCharges", whhvFreightCharges, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@NewConstruction", newconstruction, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@Renovation", renovation, OleDbType.Boolean),
                    DataServices.CreateOleDbParameter("@shippingCharge", tulsaFreightCharges, OleDbType.VarWChar),
                    DataServices.CreateOleDbParameter("@isPrepay", isPrepay, OleDbType.SmallInt),
                    DataServices.CreateOleDbParameter("@JobID", jobID, OleDbType.SmallInt)

                };

            // The query, the parameter list and the partial class's OrderConnection are passed
            // together. The integer returned decides which message is printed below. Nothing in
            // this method catches an exception raised during the call, so any such exception
            // reaches the caller and neither message is written.
            int result = QUANOTO.Connection.DataServices.ExecuteNonQuery(query, parameters, OrderConnection);

            // Any positive count is treated as success, and zero or a negative value falls to the
            // else branch. Because the method returns void, this check is the only place the
            // outcome is seen, and callers cannot learn from the call itself whether a row
            // changed.
            if(result > 0)
            {
                // The message goes to standard output only, not to a log or a return value, so a
                // caller that needs confirmation must read the order back itself.
                Console.WriteLine("Order was updated.");
            }
            else
            {
                // Reached whenever the returned count is not positive, for example when no row
                // matches both jobID and orderGuid. The method still returns normally in this
                // case, so a failed match looks the same to the caller as a successful update.
                Console.WriteLine("Order was not updated.");
            }

        }
    }
}
