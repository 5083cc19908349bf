/*
 * Holds the credit details of one order: the job location, and the owner, contractor, prime
 * contractor, subcontractor and surety contact data, plus tax, job type and relation ids. Most
 * properties pass assignment through EntityBase.Set, which stores the value and raises
 * PropertyChanged only when the new value differs from the old one. The members CreditInfoGUID,
 * JobID, OrderHeader, OrderGUID, LastModifiedDate and IsDeleted are plain auto-properties and
 * raise nothing. Every constructor first stamps LastModifiedDate with the current Unix time in
 * seconds. The two overloads that take an order GUID also assign a fresh CreditInfoGUID and zero
 * the flags.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    /// <summary>
    /// Inherits a long Id from DomainObject alongside CreditInfoGUID, so a record has both a
    /// numeric key and a string GUID, and the code keeps them independently.
    /// </summary>
    public class CreditInfo : DomainObject
    {
        #region Properties 

        /// <summary>
        /// Left null by the parameterless constructor; only the overloads that take an order GUID
        /// fill it.
        /// </summary>
        public string CreditInfoGUID { get; set; }
        public long? JobID { get; set; }
        /// <summary>
        /// NotMapped keeps the header out of the database mapping; it starts null, and nothing here
        /// loads it from OrderGUID or JobID.
        /// </summary>
        [NotMapped]
        public OrderHeader OrderHeader { get; set; }
        /// <summary>
        /// The order link is held as text, so an order GUID passed as a Guid and one passed as a
        /// string are both compared as strings afterwards; see the constructors for the formats
        /// each one produces.
        /// </summary>
        public string OrderGUID { get; set; }

        /// <summary>
        /// Each backing field is what Set compares against, so writing to the field directly skips
        /// both the equality check and the notification.
        /// </summary>
        private long? _estimatedCompletionDate;
        /// <summary>
        /// A nullable long with no range or format imposed by the class.
        /// </summary>
        public long? EstimatedCompletionDate
        {
            get => _estimatedCompletionDate;
            set => Set(ref _estimatedCompletionDate, value);
        }

        /// <summary>
        /// An int flag rather than a bool; the GUID constructors assign 0, which equals the
        /// default, so that assignment raises no event.
        /// </summary>
        private int _sameasShipTo;
        public int SameasShipTo
        {
            get => _sameasShipTo;
            set => Set(ref _sameasShipTo, value);
        }

        /// <summary>
        /// The job location strings are independent values; nothing in this class copies them to or
        /// from the shipping or owner fields, whatever SameasShipTo holds.
        /// </summary>
        private string _jobLocationAddress;
        public string JobLocationAddress
        {
            get => _jobLocationAddress;
            set => Set(ref _jobLocationAddress, value);
        }

        private string _jobLocationCity;
        public string JobLocationCity
        {
            get => _jobLocationCity;
            set => Set(ref _jobLocationCity, value);
        }

        private string _jobLocationState;
        public string JobLocationState
        {
            get => _jobLocationState;
            set => Set(ref _jobLocationState, value);
        }

        private string _jobLocationZip;
        public string JobLocationZip
        {
            get => _jobLocationZip;
            set => Set(ref _jobLocationZip, value);
        }

        private string _jobLocationCountry;
        public string JobLocationCountry
        {
            get => _jobLocationCountry;
            set => Set(ref _jobLocationCountry, value);
        }

        /// <summary>
        /// The owner, contractor, prime contractor, subcontractor and surety blocks each repeat
        /// name, address and contact strings through Set. Assigning an equal string, or null over
        /// null, returns early and raises nothing, because string equality is by value.
        /// </summary>
        private string _ownerName;
        public string OwnerName
        {
            get => _ownerName;
            set => Set(ref _ownerName, value);
        }

        private string _ownerAddress;
        public string OwnerAddress
        {
            get => _ownerAddress;
            set => Set(ref _ownerAddress, value);
        }

        private string _ownerCity;
        public string OwnerCity
        {
            get => _ownerCity;
            set => Set(ref _ownerCity, value);
        }

        private string _ownerState;
        public string OwnerState
        {
            get => _ownerState;
            set => Set(ref _ownerState, value);
        }

        private string _ownerCountry;
        public string OwnerCountry
        {
            get => _ownerCountry;
            set => Set(ref _ownerCountry, value);
        }

        private string _ownerZip;
        public string OwnerZip
        {
            get => _ownerZip;
            set => Set(ref _ownerZip, value);
        }

        private string _ownerFax;
        public string OwnerFax
        {
            get => _ownerFax;
            set => Set(ref _ownerFax, value);
        }

        private string _ownerEmail;
        public string OwnerEmail
        {
            get => _ownerEmail;
            set => Set(ref _ownerEmail, value);
        }

        private string _ownerPhone;
        public string OwnerPhone
        {
            get => _ownerPhone;
            set => Set(ref _ownerPhone, value);
        }

        private string _contractorName;
        public string ContractorName
        {
            get => _contractorName;
            set => Set(ref _contractorName, value);
        }

        private string _contractorAddress;
        public string ContractorAddress
        {
            get => _contractorAddress;
            set => Set(ref _contractorAddress, value);
        }

        private string _contractorCity;
        public string ContractorCity
        {
            get => _contractorCity;
            set => Set(ref _contractorCity, value);
        }

        private string _contractorState;
        public string ContractorState
        {
            get => _contractorState;
            set => Set(ref _contractorState, value);
        }

        private string _contractorCountry;
        public string ContractorCountry
        {
            get => _contractorCountry;
            set => Set(ref _contractorCountry, value);
        }

        private string _contractorZip;
        public string ContractorZip
        {
            get => _contractorZip;
            set => Set(ref _contractorZip, value);
        }

        /// <summary>
        /// Unlike the owner and surety blocks, the contractor, prime contractor and subcontractor
        /// blocks each carry a separate contact name.
        /// </summary>
        private string _contractorContactName;
        public string ContractorContactName
        {
            get => _contractorContactName;
            set => Set(ref _contractorContactName, value);
        }

        private string _contractorEmail;
        public string ContractorEmail
        {
            get => _contractorEmail;
            set => Set(ref _contractorEmail, value);
        }

        private string _contractorPhone;
        public string ContractorPhone
        {
            get => _contractorPhone;
            set => Set(ref _contractorPhone, value);
        }

        private string _contractorFax;
        public string ContractorFax
        {
            get => _contractorFax;
            set => Set(ref _contractorFax, value);
        }

        private string _primeContractorName;
        public string PrimeContractorName
        {
            get => _primeContractorName;
            set => Set(ref _primeContractorName, value);
        }

        private string _primeContractorAddress;
        public string PrimeContractorAddress
        {
            get => _primeContractorAddress;
            set => Set(ref _primeContractorAddress, value);
        }

        private string _primeContractorCity;
        public string PrimeContractorCity
        {
            get => _primeContractorCity;
            set => Set(ref _primeContractorCity, value);
        }

        private string _primeContractorState;
        public string PrimeContractorState
        {
            get => _primeContractorState;
            set => Set(ref _primeContractorState, value);
        }

        private string _primeContractorCountry;
        public string PrimeContractorCountry
        {
            get => _primeContractorCountry;
            set => Set(ref _primeContractorCountry, value);
        }

        private string _primeContractorZip;
        public string PrimeContractorZip
        {
            get => _primeContractorZip;
            set => Set(ref _primeContractorZip, value);
        }

        private string _primeContractorContactName;
        public string PrimeContractorContactName
        {
            get => _primeContractorContactName;
            set => Set(ref _primeContractorContactName, value);
        }

        private string _primeContractorEmail;
        public string PrimeContractorEmail
        {
            get => _primeContractorEmail;
            set => Set(ref _primeContractorEmail, value);
        }

        private string _primeContractorPhone;
        public string PrimeContractorPhone
        {
            get => _primeContractorPhone;
            set => Set(ref _primeContractorPhone, value);
        }

        private string _primeContractorFax;
        public string PrimeContractorFax
        {
            get => _primeContractorFax;
            set => Set(ref _primeContractorFax, value);
        }

        private string _subContractorName;
        public string SubContractorName
        {
            get => _subContractorName;
            set => Set(ref _subContractorName, value);
        }

        private string _subContractorAddress;
        public string SubContractorAddress
        {
            get => _subContractorAddress;
            set => Set(ref _subContractorAddress, value);
        }

        private string _subContractorCity;
        public string SubContractorCity
        {
            get => _subContractorCity;
            set => Set(ref _subContractorCity, value);
        }

        private string subContractorState;
        public string SubContractorState
        {
            get => subContractorState;
            set => Set(ref subContractorState, value);
        }

        private string _subContractorCountry;
        public string SubContractorCountry
        {
            get => _subContractorCountry;
            set => Set(ref _subContractorCountry, value);
        }

        private string _subContractorZip;
        public string SubContractorZip
        {
            get => _subContractorZip;
            set => Set(ref _subContractorZip, value);
        }

        private string _subContractorContactName;
        public string SubContractorContactName
        {
            get => _subContractorContactName;
            set => Set(ref _subContractorContactName, value);
        }

        private string _subContractorEmail;
        public string SubContractorEmail
        {
            get => _subContractorEmail;
            set => Set(ref _subContractorEmail, value);
        }

        private string _subContractorPhone;
        public string SubContractorPhone
        {
            get => _subContractorPhone;
            set => Set(ref _subContractorPhone, value);
        }

        private string _subContractorFax;
        public string SubContractorFax
        {
            get => _subContractorFax;
            set => Set(ref _subContractorFax, value);
        }

        /// <summary>
        /// The surety block has no contact name, so only the party's own name is kept.
        /// </summary>
        private string _suretyName;
        public string SuretyName
        {
            get => _suretyName;
            set => Set(ref _suretyName, value);
        }

        private string _suretyAddress;
        public string SuretyAddress
        {
            get => _suretyAddress;
            set => Set(ref _suretyAddress, value);
        }

        private string _suretyCity;
        public string SuretyCity
        {
            get => _suretyCity;
            set => Set(ref _suretyCity, value);
        }

        private string _suretyState;
        public string SuretyState
        {
            get => _suretyState;
            set => Set(ref _suretyState, value);
        }

        private string _suretyCountry;
        public string SuretyCountry
        {
            get => _suretyCountry;
            set => Set(ref _suretyCountry, value);
        }

        private string _suretyZip;
        public string SuretyZip
        {
            get => _suretyZip;
            set => Set(ref _suretyZip, value);
        }

        private string _suretyFax;
        public string SuretyFax
        {
            get => _suretyFax;
            set => Set(ref _suretyFax, value);
        }

        private string _suretyPhone;
        public string SuretyPhone
        {
            get => _suretyPhone;
            set => Set(ref _suretyPhone, value);
        }

        private string _suretyEmail;
        public string SuretyEmail
        {
            get => _suretyEmail;
            set => Set(ref _suretyEmail, value);
        }

        /// <summary>
        /// The only shipping value held here; no other ship-to address fields are part of this
        /// entity.
        /// </summary>
        private string _shippingState;
        public string ShippingState
        {
            get => _shippingState;
            set => Set(ref _shippingState, value);
        }

        /// <summary>
        /// A nullable long id that starts null and stays so until assigned; nothing checks it
        /// against a list of valid statuses.
        /// </summary>
        private long? _taxStatusID;
        public long? TaxStatusID
        {
            get => _taxStatusID;
            set => Set(ref _taxStatusID, value);
        }

        /// <summary>
        /// Raises PropertyChanged through Set, while LastModifiedDate below does not.
        /// </summary>
        private long? _lastUploadedDate;
        public long? LastUploadedDate
        {
            get => _lastUploadedDate;
            set => Set(ref _lastUploadedDate, value);
        }

        /// <summary>
        /// An auto-property, so changing it raises no event. It is stamped once in the constructor
        /// and is not refreshed when other properties change.
        /// </summary>
        public long? LastModifiedDate { get; set; }

        /// <summary>
        /// Also an auto-property without notification. It is a plain int here, whereas the module
        /// detail classes use nullable numbers for the same flag.
        /// </summary>
        public int IsDeleted { get; set; }

        /// <summary>
        /// CustJobRelId and JobTypeId are kept as plain nullable numbers, and no object reference
        /// is attached to either.
        /// </summary>
        private long? _custJobRelId;
        public long? CustJobRelId
        {
            get => _custJobRelId;
            set => Set(ref _custJobRelId, value);
        }

        private long? _jobTypeId;
        public long? JobTypeId
        {
            get => _jobTypeId;
            set => Set(ref _jobTypeId, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Runs before each overload body through : this(), so every instance, including one
        /// created with no arguments, starts with a timestamp.
        /// </summary>
        public CreditInfo()
        {
            // ToUnixTimeSeconds counts whole seconds since the Unix epoch in UTC, so the local
            // time zone does not change the result; for example, an instance made 90 seconds after
            // the epoch gets 90.
            LastModifiedDate = DateTimeOffset.Now.ToUnixTimeSeconds();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so LastModifiedDate is set before the GUIDs.
        /// </summary>
        public CreditInfo(Guid orderGuid) : this()
        {
            // A new GUID is generated on every call, so two CreditInfo objects built for the same
            // order still get different CreditInfoGUID values.
            CreditInfoGUID = Guid.NewGuid().ToString();
            // Guid.ToString() yields the default 36-character lowercase form with hyphens, so
            // OrderGUID will match only strings stored in that form.
            OrderGUID = orderGuid.ToString();
            // Both fields already default to 0, so these lines change nothing; SameasShipTo goes
            // through Set, which finds the values equal and raises no event.
            SameasShipTo = 0;
            IsDeleted = 0;
        }
        /// <summary>
        /// Stores the given text unchanged, with no parsing, casing or format check, so null or an
        /// uppercase value is kept as passed.
        /// </summary>
        public CreditInfo(string orderGuid) : this()
        {
            CreditInfoGUID = Guid.NewGuid().ToString();
            OrderGUID = orderGuid;
            SameasShipTo = 0;
            IsDeleted = 0;
        }

        #endregion
    }
}
