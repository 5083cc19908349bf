/*
 * Writes credit information for a job to the CreditInfo table and sets the priority of one order
 * line in OrderDetail, all through DataServices over OLE DB. InsertCreditInfo adds a new row with
 * a freshly generated CreditInfoGuid and the caller's order GUID. UpdateCreditInfo rewrites every
 * column of an existing row chosen by its CreditInfoID, and writes CustJobRelID and JobTypeID only
 * when both are positive. UpdateOrderDetailPriority sets one line's PriorityIndex, taking the next
 * index from GetNextPriorityIndex when none is given. Each method builds its parameters with
 * DataServices.CreateOleDbParameter and runs one statement with DataServices.ExecuteNonQuery, so
 * no state is shared between calls and they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using QUANOTO.Connection;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        /// <summary>
        /// Inserts credit info into the database.
        /// </summary>
        public static void InsertCreditInfo(long jobID,
            DateTime completionDate,
            bool shiptolocation,
            string jobLocationAddress,
            string jobLocationCity,
            string jobLocationState,
            string jobLocationZip,
            string ownerName,
            string ownerAddress,
            string ownerCity,
            string ownerState,
            string ownerZip,
            string ownerFax,
            string ownerEmail,
            string ownerPhone,
            string contractorName,
            string contractorAddress,
            string contractorCity,
            string contractorState,
            string contractorZip,
            string contractorEmail,
            string contractorPhone,
            string primeContractorName,
            string primeContractorAddress,
            string primeContractorCity,
            string primeContractorState,
            string primeContractorZip,
            string primeContractorEmail,
            string primeContractorPhone,
            string subContractorName,
            string subContractorAddress,
            string subContractorCity,
            string subContractorState,
            string subContractorZip,
            string subContractorEmail,
            string subContractorPhone,
            string suretyName,
            string suretyAddress,
            string suretyCity,
            string suretyState,
            string suretyZip,
            string suretyFax,
            string suretyPhone,
            string suretyEmail,
            string shippingState,
            int taxStatusID,
            string primecontactorcontactname,
            string contractorcontactname,
            string subcontractorcontactname,
            Guid orderGuid,
            int? custJobRelID,
            int? jobTypeID,
            IDbConnection orderConn = null)
        {
            // A new GUID is made on every call, so two inserts with the same arguments still get
            // different CreditInfoGuid values. It is not returned, so a caller cannot read it back
            // from this method.
            Guid creditInfoGuid = Guid.NewGuid();
            // A zero ID is treated the same as no ID: 0 becomes null before it reaches
            // CreateOleDbParameter, just as a caller-supplied null would.
            if (custJobRelID == 0)
            {
                // For example, custJobRelID = 0 and jobTypeID = 5 give null and 5 here, and the
                // insert still writes both columns. UpdateCreditInfo handles the same input
                // differently, because it skips both columns unless both IDs are positive.
                custJobRelID = null;
            }
            // jobTypeID gets the same zero-to-null rule as custJobRelID, checked on its own, so
            // one can be null while the other keeps its value.
            if (jobTypeID == 0)
            {
                jobTypeID = null;
            }
            #region Parameter creation
            // Entries follow the same order as the column list and VALUES list of the INSERT
            // below. A new column has to be added in all three places. The boolean shiptolocation
            // goes to the SameasShipTo column, under the parameter name @SameasShipTo.
            List<OleDbParameter> parameters = new List<OleDbParameter>()
            {
                DataServices.CreateOleDbParameter("@JobID", jobID, OleDbType.Integer),
                DataServices.CreateOleDbParameter("@EstimatedCompletionDate", completionDate, OleDbType.Date),
                DataServices.CreateOleDbParameter("@SameasShipTo", shiptolocation, OleDbType.Boolean),
                DataServices.CreateOleDbParameter("@JobLocationAddress", jobLocationAddress, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@JobLocationCity", jobLocationCity, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@JobLocationState", jobLocationState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@JobLocationZip", jobLocationZip, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerName", ownerName, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerAddress", ownerAddress, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerCity", ownerCity, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerState", ownerState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerZip", ownerZip, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerFax", ownerFax, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerEmail", ownerEmail, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@OwnerPhone", ownerPhone, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorName", contractorName, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorAddress", contractorAddress, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorCity", contractorCity, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorState", contractorState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorZip", contractorZip, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorEmail", contractorEmail, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ContractorPhone", contractorPhone, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorName", primeContractorName, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorAddress", primeContractorAddress, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorCity", primeContractorCity, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorState", primeContractorState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorZip", primeContractorZip, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorEmail", primeContractorEmail, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@PrimeContractorPhone", primeContractorPhone, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorName", subContractorName, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorAddress", subContractorAddress, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorCity", subContractorCity, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorState", subContractorState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorZip", subContractorZip, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorEmail", subContractorEmail, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SubContractorPhone", subContractorPhone, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyName", suretyName, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyAddress", suretyAddress, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyCity", suretyCity, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyState", suretyState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyZip", suretyZip, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyFax", suretyFax, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyPhone", suretyPhone, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@SuretyEmail", suretyEmail, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@ShippingState", shippingState, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@TaxStatusID", taxStatusID, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@primecontactorcontactname", primecontactorcontactname, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@contractorcontactname", contractorcontactname, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@subcontractorcontactname", subcontractorcontactname, OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OleDbType.Date),
                DataServices.CreateOleDbParameter("@OrderGuid", orderGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@CreditInfoGuid", creditInfoGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@CustJobRelID", custJobRelID, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@JobTypeID", jobTypeID, OleDbType.SmallInt)
            };
            #endregion

            // orderConn lets a caller supply its own connection; when it is null, the class's
            // OrderConnection is used. The statement runs once, and a result above zero is taken
            // as a successful insert. LastModifiedDate is the local DateTime.Now taken while the
            // parameters were built. Both GUIDs are sent as text through ToString(), which gives
            // the 36-character hyphenated form, so the OrderGuid and CreditInfoGuid columns hold
            // strings rather than binary GUIDs.
            if (DataServices.ExecuteNonQuery(@"Insert Into CreditInfo(
                JobID, EstimatedCompletionDate, SameasShipTo,JobLocationAddress, JobLocationCity, JobLocationState, JobLocationZip,
                OwnerName, OwnerAddress, OwnerCity, OwnerState, OwnerZip, OwnerFax, OwnerEmail, OwnerPhone, ContractorName, ContractorAddress, ContractorCity,
                ContractorState, ContractorZip, ContractorEmail, ContractorPhone, PrimeContractorName, PrimeContractorAddress, PrimeContractorCity, PrimeContractorState,
                PrimeContractorZip, PrimeContractorEmail, PrimeContractorPhone, SubContractorName, SubContractorAddress, SubContractorCity, SubContractorState, SubContractorZip, 
                SubContractorEmail, SubContractorPhone, SuretyName, SuretyAddress, SuretyCity, SuretyState, SuretyZip, SuretyFax, SuretyPhone, SuretyEmail, ShippingState, 
                TaxStatusID, PrimeContractorContactName, ContractorContactName, SubContractorContactName, LastModifiedDate, OrderGuid, CreditInfoGuid, CustJobRelID, JobTypeID
            ) 
            Values(
                @JobID, @EstimatedCompletionDate, @SameasShipTo, @JobLocationAddress, @JobLocationCity, @JobLocationState, @JobLocationZip, 
                @OwnerName, @OwnerAddress, @OwnerCity, @OwnerState, @OwnerZip, @OwnerFax, @OwnerEmail, @OwnerPhone, @ContractorName, @ContractorAddress, @ContractorCity, 
                @ContractorState, @ContractorZip, @ContractorEmail, @ContractorPhone, @PrimeContractorName, @PrimeContractorAddress, @PrimeContractorCity, @PrimeContractorState,
                @PrimeContractorZip, @PrimeContractorEmail, @PrimeContractorPhone, @SubContractorName, @SubContractorAddress,@SubContractorCity,@SubContractorState, @SubContractorZip,
                @SubContractorEmail, @SubContractorPhone,  @SuretyName, @SuretyAddress, @SuretyCity, @SuretyState, @SuretyZip, @SuretyFax, @SuretyPhone, @SuretyEmail, @ShippingState,
                @TaxStatusID,@primecontactorcontactname, @contractorcontactname, @subcontractorcontactname, @LastModifiedDate, @OrderGuid, @CreditInfoGuid, @CustJobRelID, @JobTypeID
            );", parameters, orderConn == null ? OrderConnection : orderConn) > 0)
            {
                // The outcome is only written to the console. The method returns nothing and
                // throws nothing of its own for a zero result, so callers learn nothing about
                // success from the call itself.
                Console.WriteLine("CreditInfo was inserted.");
            }
            else
            {
                // This branch also runs when ExecuteNonQuery returns zero or less. Any exception
                // DataServices raises is not caught here and reaches the caller.
                Console.WriteLine("CreditInfo was not inserted.");
            }
        }

        /// <summary>
        /// Overwrites every credit-info column of the row whose CreditInfoID equals creditInfoID
        /// and stamps LastModifiedDate. Unlike the insert, it has no orderGuid or connection
        /// argument. OrderGuid and CreditInfoGuid are never changed, and the statement always runs
        /// on OrderConnection. JobID is among the columns it sets, so a call can move the row to a
        /// different job.
        /// </summary>
        public static void UpdateCreditInfo(
            long creditInfoID,
            long jobID,
            DateTime completionDate,
            bool shiptolocation,
            string jobLocationAddress,
            string jobLocationCity,
            string jobLocationState,
            string jobLocationZip,
            string ownerName,
            string ownerAddress,
            string ownerCity,
            string ownerState,
            string ownerZip,
            string ownerFax,
            string ownerEmail,
            string ownerPhone,
            string contractorName,
            string contractorAddress,
            string contractorCity,
            string contractorState,
            string contractorZip,
            string contractorEmail,
            string contractorPhone,
            string primeContractorName,
            string primeContractorAddress,
            string primeContractorCity,
            string primeContractorState,
            string primeContractorZip,
            string primeContractorEmail,
            string primeContractorPhone,
            string subContractorName,
            string subContractorAddress,
            string subContractorCity,
            string subContractorState,
            string subContractorZip,
            string subContractorEmail,
            string subContractorPhone,
            string suretyName,
            string suretyAddress,
            string suretyCity,
            string suretyState,
            string suretyZip,
            string suretyFax,
            string suretyPhone,
            string suretyEmail,
            string shippingState,
            int taxStatusID,
            string primecontactorcontactname,
            string contractorcontactname,
            string subcontractorcontactname,
            int? custJobRelID,
            int? jobTypeID)
        {
            // {0} marks where the optional CustJobRelID/JobTypeID assignments go, right after
            // LastModifiedDate and before WHERE. Because the text goes through AppendFormat, it
            // must not gain any other literal braces, or formatting will throw a FormatException.
            // The boolean is named @ShipToLocation here, but @SameasShipTo in the insert.
            string updateTemplate = @"Update CreditInfo Set 
                JobID=@JobID,EstimatedCompletionDate=@EstimatedCompletionDate, SameasShipTo = @ShipToLocation,JobLocationAddress=@JobLocationAddress,
                JobLocationCity=@JobLocationCity,JobLocationState=@JobLocationState,JobLocationZip=@JobLocationZip,OwnerName=@OwnerName,
                OwnerAddress=@OwnerAddress,OwnerCity=@OwnerCity,OwnerState=@OwnerState,OwnerZip=@OwnerZip,OwnerFax=@OwnerFax,OwnerEmail=@OwnerEmail,
                OwnerPhone=@OwnerPhone,ContractorName=@ContractorName,ContractorAddress=@ContractorAddress,ContractorCity=@ContractorCity,ContractorState=@ContractorState,
                ContractorZip=@ContractorZip,ContractorEmail=@ContractorEmail,ContractorPhone=@ContractorPhone,PrimeContractorName=@PrimeContractorName,
                PrimeContractorAddress=@PrimeContractorAddress,PrimeContractorCity=@PrimeContractorCity,PrimeContractorState=@PrimeContractorState,
                PrimeContractorZip=@PrimeContractorZip,PrimeContractorEmail=@PrimeContractorEmail,PrimeContractorPhone=@PrimeContractorPhone,
                SubContractorName=@SubContractorName,SubContractorAddress=@SubContractorAddress,SubContractorCity=@SubContractorCity,SubContractorState=@SubContractorState,
                SubContractorZip=@SubContractorZip,SubContractorEmail=@SubContractorEmail,SubContractorPhone=@SubContractorPhone,SuretyName=@SuretyName,SuretyAddress=@SuretyAddress,
                SuretyCity=@SuretyCity,SuretyState=@SuretyState,SuretyZip=@SuretyZip,SuretyFax=@SuretyFax,SuretyPhone=@SuretyPhone,SuretyEmail=@SuretyEmail,
                ShippingState=@ShippingState,TaxStatusID=@TaxStatusID,PrimeContractorContactName=@primecontactorcontactname,ContractorContactName=@contractorcontactname,
                SubContractorContactName=@subcontractorcontactname, LastModifiedDate = @LastModifiedDate {0} 
                where CreditInfoID = @CreditInfoID;";
            // The capacity is the template length plus 100, which leaves room for the longest text
            // ever put into {0}, about 55 characters. The builder is filled only once per call.
            StringBuilder updateString = new StringBuilder(updateTemplate.Length + 100);
            var parameters = new List<OleDbParameter>();
            #region Parameter creation

            // @CreditInfoID is the only value used in the WHERE clause. If no row has that ID,
            // nothing changes and the "not updated" message is printed.
            parameters.Add(DataServices.CreateOleDbParameter("@CreditInfoID", creditInfoID, OleDbType.Integer));
            parameters.Add(DataServices.CreateOleDbParameter("@JobID", jobID, OleDbType.Integer));
            parameters.Add(DataServices.CreateOleDbParameter("@EstimatedCompletionDate", completionDate, OleDbType.Date));
            // The same shiptolocation flag that the insert binds as @SameasShipTo is bound here
            // under the name the update template uses.
            parameters.Add(DataServices.CreateOleDbParameter("@ShipToLocation", shiptolocation, OleDbType.Boolean));
            parameters.Add(DataServices.CreateOleDbParameter("@JobLocationAddress", jobLocationAddress, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@JobLocationCity", jobLocationCity, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@JobLocationState", jobLocationState, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@JobLocationZip", jobLocationZip, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerName", ownerName, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerAddress", ownerAddress, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerCity", ownerCity, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerState", ownerState, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerZip", ownerZip, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerFax", ownerFax, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerEmail", ownerEmail, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@OwnerPhone", ownerPhone, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorName", contractorName, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorAddress", contractorAddress, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorCity", contractorCity, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorState", contractorState, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorZip", contractorZip, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorEmail", contractorEmail, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ContractorPhone", contractorPhone, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorName", primeContractorName, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorAddress", primeContractorAddress, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorCity", primeContractorCity, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorState", primeContractorState, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorZip", primeContractorZip, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorEmail", primeContractorEmail, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@PrimeContractorPhone", primeContractorPhone, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorName", subContractorName, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorAddress", subContractorAddress, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorCity", subContractorCity, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorState", subContractorState, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorZip", subContractorZip, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorEmail", subContractorEmail, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SubContractorPhone", subContractorPhone, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyName", suretyName, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyAddress", suretyAddress, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyCity", suretyCity, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyState", suretyState, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyZip", suretyZip, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyFax", suretyFax, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyPhone", suretyPhone, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@SuretyEmail", suretyEmail, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@ShippingState", shippingState, OleDbType.VarWChar));
            // taxStatusID is sent as SmallInt in both insert and update, so a value outside the
            // 16-bit range would fail when the command runs.
            parameters.Add(DataServices.CreateOleDbParameter("@TaxStatusID", taxStatusID, OleDbType.SmallInt));
            parameters.Add(DataServices.CreateOleDbParameter("@primecontactorcontactname", primecontactorcontactname, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@contractorcontactname", contractorcontactname, OleDbType.VarWChar));
            parameters.Add(DataServices.CreateOleDbParameter("@subcontractorcontactname", subcontractorcontactname, OleDbType.VarWChar));
            // LastModifiedDate is refreshed on every update, even when every other value is
            // unchanged.
            parameters.Add(DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OleDbType.Date));
            #endregion

            // usedSql receives the finished statement from one of the two branches below.
            string usedSql;

            // Both IDs must be positive, and a lifted comparison with null is false. With
            // custJobRelID = 3 and jobTypeID = null, the test is false, both columns keep their
            // stored values, and the 3 is dropped. With 3 and 7, both columns are set. A zero is
            // never written by this method, so a column cannot be cleared through it.
            if (custJobRelID > 0 && jobTypeID > 0)
            {
                // The assignments start with a comma so they continue the SET list after
                // LastModifiedDate.
                usedSql = updateString.AppendFormat(updateTemplate, ", CustJobRelID = @CustJobRelID, JobTypeID = @JobTypeID ").ToString();
                // The two parameters are added only in this branch, so the list matches the
                // placeholders the chosen statement contains.
                parameters.Add(DataServices.CreateOleDbParameter("@CustJobRelID", custJobRelID, OleDbType.SmallInt));
                parameters.Add(DataServices.CreateOleDbParameter("@JobTypeID", jobTypeID, OleDbType.SmallInt));
            }
            else
            {
                // The empty format argument turns {0} into nothing, so the SET list ends at
                // LastModifiedDate.
                usedSql = updateString.AppendFormat(updateTemplate, "").ToString();
            }

            // A result above zero counts as success. As with the insert, the outcome is only
            // printed, not returned.
            if (DataServices.ExecuteNonQuery(usedSql, parameters, OrderConnection) > 0)
            {
                Console.WriteLine("CreditInfo was updated.");
            }
            else
            {
                Console.WriteLine("CreditInfo was not updated.");
            }
        }

        /// <summary>
        /// Sets PriorityIndex on the OrderDetail line identified by jobID and itemNo, and returns
        /// whatever DataServices.ExecuteNonQuery returns. The other methods in this class treat
        /// that value as a success count when it is above zero.
        /// </summary>
        public static int UpdateOrderDetailPriority(long jobID, long itemNo, int priorityIndex = -1)
        {

            // The WHERE clause uses both JobID and ItemNo, so only a line with that item number
            // within that job is updated.
            string query = @"
                update OrderDetail 
                set PriorityIndex = @PriorityIndex
                where JobID = @JobID and ItemNo = @ItemNo;";
            // -1 is the default and means no index was chosen. Any other value, including 0 or
            // other negatives, is written unchanged.
            if (priorityIndex == -1)
            {
                // The index comes from GetNextPriorityIndex for the whole job, looked up before
                // the update runs, so the target line's own current value plays no part in
                // choosing it.
                priorityIndex = GetNextPriorityIndex(jobID);
            }
            // All three values are sent as SmallInt, so jobID and itemNo, which arrive as long,
            // and priorityIndex must fit in 16 bits when the command runs.
            List<OleDbParameter> parameters = new List<OleDbParameter>()
            {
                DataServices.CreateOleDbParameter("@PriorityIndex", priorityIndex, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@JobID", jobID, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@ItemNo", itemNo, OleDbType.SmallInt),
            };

            // Unlike the credit-info methods, nothing is printed. The caller gets the raw result,
            // and can read zero as no matching line.
            return DataServices.ExecuteNonQuery(query, parameters, OrderConnection);
        }
    }
}
