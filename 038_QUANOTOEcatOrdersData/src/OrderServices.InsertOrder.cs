/*
 * Inserts one order header row and updates the ship date on order detail rows, using OleDb
 * parameters and plain SQL statements. InsertOrder takes every header field as its own argument
 * and replaces a few blank text fields with a space. It builds one parameter per value, adds
 * several values of its own, and passes the list with a fixed INSERT statement to
 * DataServices.ExecuteNonQuery. UpdateUnitShipDate sets Unit_ShipDate on the detail rows of one
 * job and reports whether any row changed. The two methods share only the class's OrderConnection
 * and can be called in either order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using QUANOTO.Connection;


namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        #region Methods

        /// <summary>
        /// Writes a single OrderHeader row from the arguments, with each argument bound to its own
        /// named parameter. The caller gets no return value. Success or failure is only written to
        /// the console, so a caller that needs to know the outcome has to check the table itself.
        /// orderConnection is optional: when a caller passes one, the insert runs on that
        /// connection instead of the class's OrderConnection. stockOrderID is also optional and
        /// defaults to null.
        /// </summary>
        public static void InsertOrder(string originalSerialNumber, string jobNumber, string customerPO, string jobName, 
                                       string customerID, string shopOrderNo, string rep1, string quanotoContact, string customerContact, string rep2, 
                                       string marketingCode, string rep3, string rep4, int siteAltitude, string repContact, string orderBy, 
                                       string customerName, string customerAddress, string customerAddress2, string customerCity, string customerState, 
                                       string customerCountry, string customerZip, string shipzone, string shipVia, string notifyName, string notifyPhone, 
                                       string shipName, string shipAddress1, string shipAddress2, string tulsaFreightCharges, string longViewFreightCharges, string whwvFreightCharges, string shipCity,
                                       string shipState, string shipCountry, string shipZip, string engName, string engAddress1, string engAddress2, 
                                       string engCity, string engState, string engCountry, string engZip, DateTime activityDate, string jobDescription, 
                                       string specialNotes, bool hfa, bool rtp, bool allowed, bool ppdAdd, bool collect, bool thirdParty, int notifyHours,
                                       DateTime reqShipDate, int salesTax, string taxID, double repMult, string netItem1_Desc, double netItem1_Price, 
                                       string netItem2_Desc, double netItem2_Price, string netItem3_Desc, double netItem3_Price, string netItem4_Desc, 
                                       double netItem4_Price, double markUp, double repCommision, double repTotalOrderPrice, double rep1ComPer, double rep2ComPer, 
                                       double rep3ComPer, double rep4ComPer, string versionCheck, decimal totalListPrice, bool directsell, bool buyresell, bool newconstruction, 
                                       bool renovation, string customercontactname, string customeremail, string customertel, bool isdeleted,  
                                       Guid ownerGuid, Guid orderGuid, bool TurnOffCarting, int nationalID, bool isPrepay, string stockOrderID = null, 
                                       IDbConnection orderConnection = null)
        {
            // A null, empty or whitespace-only job description becomes a single space. For
            // example, null or "\t" is stored as " ", so this column always gets a non-empty
            // string. Any other text, such as "Boiler room", is passed unchanged.
            if (string.IsNullOrWhiteSpace(jobDescription)) jobDescription = " ";
            // Same rule as the job description: a blank contact name is stored as one space rather
            // than as null or an empty string.
            if (string.IsNullOrWhiteSpace(quanotoContact)) quanotoContact = " ";
            // Same rule again for the customer name. Every other text argument is passed to its
            // parameter exactly as the caller supplied it.
            if (string.IsNullOrWhiteSpace(customerName)) customerName = " ";
            // The parameter names match the @ placeholders in the INSERT text below. Most values
            // come straight from the arguments, but some are set here. LastModifiedDate is
            // DateTime.Now, the local clock at the moment the list is built. OrderPermissionID is
            // always 1 and IsDirty is always true. Both Guids are stored as text through
            // Guid.ToString(), which gives the 36-character hyphenated form. StockOrderID becomes
            // string.Empty when the argument is null or whitespace, so " " is stored as "" while
            // "SO-12" is stored as "SO-12". The remaining parameters follow the argument order,
            // and each one declares its own OleDbType.
            List<OleDbParameter> orderParams = new List<OleDbParameter>()
            {
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@OrigSerial", originalSerialNumber, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@JobNumber", jobNumber, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerPO", customerPO, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@JobName", jobName, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerID", customerID, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShopOrderNo", shopOrderNo, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep1", rep1, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@QUANOTOContact", quanotoContact, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerContact", customerContact, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep2", rep2, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@MarketingCode", marketingCode, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep3", rep3, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep4", rep4, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@SiteAltitude", siteAltitude, OleDbType.SmallInt),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@RepContact", repContact, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@OrderedBy", orderBy, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerName", customerName, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerAddress1", customerAddress, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerAddress2", customerAddress2, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerCity", customerCity, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerState", customerState, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerCountry", customerCountry, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@CustomerZip", customerZip, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Shipzone", shipzone, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipVia", shipVia, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NotifyName", notifyName, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Notifyphone", notifyPhone, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipName", shipName, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipAddress1", shipAddress1, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipAddress2", shipAddress2, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipCity", shipCity, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShippingCharge", tulsaFreightCharges, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipState", shipState, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipCountry", shipCountry, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ShipZip", shipZip, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngName", engName, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngAddress1", engAddress1, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngAddress2", engAddress2, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngCity", engCity, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngState", engState, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngCountry", engCountry, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@EngZip", engZip, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ActivityDate", activityDate, OleDbType.Date),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@JobDescription", jobDescription, OleDbType.LongVarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@SpecialNotes", specialNotes, OleDbType.LongVarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@HFA", hfa, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@RTP", rtp, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Allowed", allowed, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@PPDAdd", ppdAdd, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Collect", collect, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ThirdParty", thirdParty, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NotifyHours", notifyHours, OleDbType.SmallInt),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@ReqShipDate", reqShipDate, OleDbType.Date),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@SalesTax", salesTax, OleDbType.SmallInt),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@TaxID", taxID, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@RepMult", repMult, OleDbType.Single),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem1_Desc", netItem1_Desc, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem1_Price", netItem1_Price, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem2_Desc", netItem2_Desc, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem2_Price", netItem2_Price, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem3_Desc", netItem3_Desc, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem3_Price", netItem3_Price, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem4_Desc", netItem4_Desc, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NetItem4_Price", netItem4_Price, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@MarkUp", markUp, OleDbType.Single),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@RepCommission", repCommision, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@RepTotalOrderPrice", repTotalOrderPrice, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep1ComPer",  rep1ComPer, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep2ComPer", rep2ComPer, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep3ComPer", rep3ComPer, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Rep4ComPer", rep4ComPer, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@VersionCheck", versionCheck, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@TotalListPrice", totalListPrice, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NewConstruction", newconstruction, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Renovation", renovation, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Directsell", directsell, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@buySell", buyresell, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@customerContactName", customercontactname, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@custEmail", customeremail, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@customerTel", customertel, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@IsDeleted", isdeleted, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OleDbType.Date),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@Owner", ownerGuid.ToString(), OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@OrderGuid", orderGuid.ToString(), OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@StockOrderID", string.IsNullOrWhiteSpace(stockOrderID) ? string.Empty : stockOrderID, OleDbType.VarWChar),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@OrderPermissionID", 1, OleDbType.SmallInt),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@IsCratingOff", TurnOffCarting, OleDbType.Boolean),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@NationalID", nationalID, OleDbType.Integer), // NationalID
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@IsDirty", true, OleDbType.Boolean), // IsDirty
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@TulsaFreightCharges", tulsaFreightCharges, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@LongviewFreightCharges", longViewFreightCharges, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@WHWVFreightCharges", whwvFreightCharges, OleDbType.Numeric),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@IsPrepay", isPrepay, OleDbType.Boolean)
            };

            // Column list and VALUES list pair up one to one, so a column added to one list needs
            // a matching entry in the other and a parameter in the list above. A few placeholder
            // names differ from their columns: @buySell fills Buy_resell, @custEmail fills
            // CustomerEmail, and @customerContactName and @customerTel use a different case from
            // their columns. @ShippingCharge and @TulsaFreightCharges are both built from the
            // tulsaFreightCharges argument, so those two columns receive the same input. The
            // statement returns nothing about the new row, such as a generated key.
            var sql = @"
                Insert Into OrderHeader (
                    OrigSerial, JobNumber, CustomerPO, JobName, CustomerID, ShopOrderNo, Rep1, QUANOTOContact, CustomerContact, Rep2,
                    MarketingCode, Rep3, Rep4, SiteAltitude, RepContact, OrderedBy, CustomerName, CustomerAddress1, CustomerAddress2, 
                    CustomerCity, CustomerState, CustomerCountry, CustomerZip, Shipzone, ShipVia, NotifyName, Notifyphone, ShipName, 
                    ShipAddress1, ShipAddress2, ShipCity, ShipState, ShippingCharge, TulsaFreightCharges, LongviewFreightCharges, WHWVFreightCharges, 
                    ShipCountry, ShipZip, EngName, EngAddress1, EngAddress2, EngCity, EngState, EngCountry, EngZip, ActivityDate, JobDescription, 
                    SpecialNotes, HFA, RTP, Allowed, PPDAdd, Collect, ThirdParty, NotifyHours, ReqShipDate, SalesTax, TaxID, RepMult, NetItem1_Desc, 
                    NetItem1_Price, NetItem2_Desc, NetItem2_Price, NetItem3_Desc, NetItem3_Price, NetItem4_Desc, NetItem4_Price, MarkUp, 
                    RepCommission, RepTotalOrderPrice, Rep1ComPer, Rep2ComPer, Rep3ComPer, Rep4ComPer, VersionCheck, TotalListPrice,
                    NewConstruction, Renovation, Directsell, Buy_resell, CustomerContactName, CustomerEmail, CustomerTel, 
                    IsDeleted, LastModifiedDate, Owner, OrderGuid, StockOrderID, OrderPermissionID, IsCratingOff, NationalID, IsDirty, IsPrepay
                ) 
                Values (
                    @OrigSerial, @JobNumber, @CustomerPO, @JobName, @CustomerID, @ShopOrderNo, @Rep1, @QUANOTOContact, @CustomerContact, @Rep2, 
                    @MarketingCode, @Rep3, @Rep4, @SiteAltitude, @RepContact, @OrderedBy, @CustomerName, @CustomerAddress1, @CustomerAddress2, 
                    @CustomerCity, @CustomerState, @CustomerCountry, @CustomerZip, @Shipzone, @ShipVia, @NotifyName, @Notifyphone, @ShipName, 
                    @ShipAddress1, @ShipAddress2,  @ShipCity, @ShipState, @ShippingCharge, @TulsaFreightCharges, @LongviewFreightCharges, @WHWVFreightCharges, 
                    @ShipCountry, @ShipZip, @EngName, @EngAddress1, @EngAddress2, @EngCity, @EngState, @EngCountry, @EngZip, @ActivityDate, @JobDescription, 
                    @SpecialNotes, @HFA, @RTP, @Allowed, @PPDAdd, @Collect, @ThirdParty, @NotifyHours, @ReqShipDate, @SalesTax, @TaxID, @RepMult, @NetItem1_Desc, 
                    @NetItem1_Price, @NetItem2_Desc, @NetItem2_Price, @NetItem3_Desc, @NetItem3_Price, @NetItem4_Desc, @NetItem4_Price, @MarkUp, 
                    @RepCommission, @RepTotalOrderPrice, @Rep1ComPer, @Rep2ComPer, @Rep3ComPer, @Rep4ComPer, @VersionCheck, @TotalListPrice,
                    @NewConstruction, @Renovation, @Directsell, @buySell, @customerContactName, @custEmail, @customerTel, 
                    @IsDeleted, @LastModifiedDate, @Owner, @OrderGuid, @StockOrderID, @OrderPermissionID, @IsCratingOff, @NationalID, @IsDirty, @IsPrepay
                );";

            // Runs the insert with the parameter list. The ?? operator picks the caller's
            // connection when one was given and otherwise falls back to the shared
            // OrderConnection. The return value is the number of affected rows that
            // DataServices.ExecuteNonQuery reports.
            int rowsAfftected = DataServices.ExecuteNonQuery(sql, orderParams, orderConnection ?? OrderConnection);
            // A single-row INSERT with a VALUES list adds at most one row, so the expected count
            // here is 1. The test accepts any count above zero as success.
            if (rowsAfftected > 0)
            {
                // The console line is the method's only report of success.
                Console.WriteLine("Order was inserted.");
            }
            else
            {
                // The method reaches this branch when the reported count is zero or less. It still
                // returns normally, so the caller is not told that the insert failed.
                Console.WriteLine("Order was not inserted.");
            }

        }

        /// <summary>
        /// Sets Unit_ShipDate to shipDate on every OrderDetail row whose JobID equals jobId. If a
        /// job has three detail rows, all three get the same date. The method returns true when at
        /// least one row changed and false when no row matched. Unlike InsertOrder, it takes no
        /// connection argument and always runs on OrderConnection.
        /// </summary>
        public static bool UpdateUnitShipDate(int jobId, DateTime shipDate)
        {
            // The date is bound as OleDbType.Date and the job ID as OleDbType.SmallInt. Both names
            // match the placeholders in the query below.
            List<OleDbParameter> parameters = new List<OleDbParameter>()
            {
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@usd", shipDate, OleDbType.Date),
                QUANOTO.Connection.DataServices.CreateOleDbParameter("@jid", jobId, OleDbType.SmallInt)
            };

            // There is no other filter in the WHERE clause, so the update covers every detail row
            // of the job rather than one unit.
            var query = "Update OrderDetail Set Unit_ShipDate = @usd Where JobID = @jid";

            // The comparison turns the affected-row count into a bool. For example, a count of 2
            // gives true and a count of 0 gives false. The ternary returns the same result the
            // comparison alone would give.
            return DataServices.ExecuteNonQuery(query, parameters, OrderConnection) > 0 ? true : false;

        }

        #endregion

    }
}
