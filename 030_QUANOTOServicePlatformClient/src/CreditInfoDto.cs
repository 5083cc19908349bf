/*
 * Holds one order's credit and job-site details: the job location, role and project-type flags,
 * and contact blocks for the owner, contractor, prime contractor, subcontractor and surety.
 * OrderGUID ties it to its order. It has no logic, so any rule about which fields belong together
 * lives with the code that fills it. CrudType and DownloadQueueID also appear on the header and
 * detail-tag DTOs.
 */
using System;

namespace QUANOTO.Service.PlatformClient
{
    public class CreditInfoDto
    {
        public int CreditInfoID { get; set; }

        public Guid CreditInfoGUID { get; set; }

        public int JobID { get; set; }

        public DateTime? EstimatedCompletionDate { get; set; }

        /// <summary>
        /// Owner, GeneralContractor, Subcontractor and Supplier are independent flags. Nothing here
        /// stops several of them being true, or all of them false.
        /// </summary>
        public bool Owner { get; set; }

        public bool GeneralContractor { get; set; }

        public bool Subcontractor { get; set; }

        public bool Supplier { get; set; }

        /// <summary>
        /// PublicType and PrivateType are also separate, so both or neither can be set.
        /// </summary>
        public bool PublicType { get; set; }

        public bool PrivateType { get; set; }

        /// <summary>
        /// This is only a flag. No code here copies the shipping address into the JobLocation
        /// fields when it is true.
        /// </summary>
        public bool SameasShipTo { get; set; }

        public string JobLocationAddress { get; set; }

        public string JobLocationCity { get; set; }

        public string JobLocationState { get; set; }

        /// <summary>
        /// Zip codes are strings, so leading zeros and extended formats are kept.
        /// </summary>
        public string JobLocationZip { get; set; }

        public string OwnerName { get; set; }

        public string OwnerAddress { get; set; }

        public string OwnerCity { get; set; }

        public string OwnerState { get; set; }

        public string OwnerZip { get; set; }

        /// <summary>
        /// The owner and surety blocks carry a fax number, while the contractor blocks carry a
        /// contact name instead.
        /// </summary>
        public string OwnerFax { get; set; }

        public string OwnerEmail { get; set; }

        public string OwnerPhone { get; set; }

        public string ContractorName { get; set; }

        public string ContractorAddress { get; set; }

        public string ContractorCity { get; set; }

        public string ContractorState { get; set; }

        public string ContractorZip { get; set; }

        public string ContractorContactName { get; set; }

        public string ContractorEmail { get; set; }

        public string ContractorPhone { get; set; }

        public string PrimeContractorName { get; set; }

        public string PrimeContractorAddress { get; set; }

        public string PrimeContractorCity { get; set; }

        public string PrimeContractorState { get; set; }

        public string PrimeContractorZip { get; set; }

        public string PrimeContractorContactName { get; set; }

        public string PrimeContractorEmail { get; set; }

        public string PrimeContractorPhone { get; set; }

        public string SubContractorName { get; set; }

        public string SubContractorAddress { get; set; }

        public string SubContractorCity { get; set; }

        public string SubContractorState { get; set; }

        public string SubContractorZip { get; set; }

        public string SubContractorContactName { get; set; }

        public string SubContractorEmail { get; set; }

        public string SubContractorPhone { get; set; }

        public string SuretyName { get; set; }

        public string SuretyAddress { get; set; }

        public string SuretyCity { get; set; }

        public string SuretyState { get; set; }

        public string SuretyZip { get; set; }

        public string SuretyFax { get; set; }

        public string SuretyPhone { get; set; }

        public string SuretyEmail { get; set; }

        public string ShippingState { get; set; }

        /// <summary>
        /// Nullable, so an absent tax status reads as null rather than 0.
        /// </summary>
        public int? TaxStatusID { get; set; }

        /// <summary>
        /// Not nullable, so if it is never set it holds DateTime.MinValue, which is not a real edit
        /// time.
        /// </summary>
        public DateTime LastModifiedDate { get; set; }

        public Guid LastModifiedBy { get; set; }

        /// <summary>
        /// Links this record to its order. It is a separate value from the OrderGuid of the
        /// EcatOrderDto that holds it, and nothing keeps the two equal.
        /// </summary>
        public Guid OrderGUID { get; set; }

        public bool IsDeleted { get; set; }

        public int? CustJobRelID { get; set; }

        public int? JobTypeID { get; set; }
        /// <summary>
        /// Free text; no set of allowed values is enforced here.
        /// </summary>
        public string CrudType { get; set; }
        public int DownloadQueueID { get; set; }
    }
}
