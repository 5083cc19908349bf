/*
 * Links the order-editing view model to its pickers. The selected customer-job relationship, the
 * picked contact entries and the state and country choices are all copied into the current order
 * (SelectedOrder) or its credit record (CreditInfo). SelectedCJR must run first: it makes sure
 * CreditInfo exists and is attached to the order. The credit-side setters (property, contractors,
 * job location, surety) write nothing while CreditInfo is null. Each address state getter looks up
 * the order's stored short code in a list that the matching country setter rebuilds, and every
 * setter that changes data sets IsModified.
 */
using QUANOTO.DataAccess;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Platform.Performance;
using Microsoft.Extensions.Logging;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {


        #region Order Selection Properties

        /// <summary>
        /// Takes one of four display strings and maps it to a relationship id on the credit record.
        /// It also sets the enabled flags, picks the credit tab and loads the name lists. A string
        /// outside the four only stores the value, after the credit record has been set up.
        /// </summary>
        public string SelectedCJR
        {
            get => _selectedCJR;
            set
            {
                if (_selectedCJR != value)
                {
                    // The setter body runs only when SetProperty reports a change, so choosing the
                    // same relationship again does not reset the flags or reload the lists.
                    if (SetProperty(ref _selectedCJR, value))
                    {

                        // An order with no credit records gets one: the current CreditInfo if
                        // there is one, or else a new one. Either way CreditInfo and the order's
                        // first record then refer to the same object, so the edits below land in
                        // the order.
                        if (SelectedOrder.CreditInfo.Count == 0)
                        {

                            if (CreditInfo == null)
                            {
                                // The order's GUID is stored as a string and parsed here.
                                // Guid.Parse throws a FormatException if the string is not a valid
                                // GUID.
                                CreditInfo = new CreditInfo(Guid.Parse(SelectedOrder.OrderGUID));
                            }


                            SelectedOrder.CreditInfo.Add(CreditInfo);
                        }
                        else if (CreditInfo == null)
                        {
                            // If the order already has credit records and no CreditInfo is held,
                            // the first record is used. A CreditInfo that is already held is kept
                            // even if the order's first record is a different object.
                            CreditInfo = SelectedOrder.CreditInfo.FirstOrDefault();
                        }

                        // The four branches stack up. Owner enables only the owner action. General
                        // Contractor adds the general action, Subcontractor adds the sub action,
                        // and Sub-subcontractor enables all four. The name lists load in the same
                        // stacked way, and the property list is loaded in every branch.
                        if (value.Equals("Owner"))
                        {
                            CreditInfo.CustJobRelId = (long)Enums.CustJobRelationship.Owner;
                            GetOnlyPropertyNameList();
                            CustJobRelEnabled = true;
                            ActionOwnerEnabled = true;
                            // The tab index is the relationship's enum value minus one, so the tab
                            // order has to follow the enum order, with the first enum member at
                            // tab zero.
                            SelectedCreditInfoTab = (int)Enums.CustJobRelationship.Owner - 1;
                            ActionGenEnabled = false;
                            ActionSubEnabled = false;
                            ActionSubSubEnabled = false;
                        }
                        else if (value.Equals("General Contractor"))
                        {
                            CreditInfo.CustJobRelId = (long)Enums.CustJobRelationship.GenericContractor;
                            GetOnlyPropertyNameList();
                            GetOnlyContractorNameList();
                            ActionGenEnabled = true;
                            CustJobRelEnabled = true;
                            SelectedCreditInfoTab = (int)Enums.CustJobRelationship.GenericContractor - 1;
                            ActionOwnerEnabled = true;
                            ActionSubEnabled = false;
                            ActionSubSubEnabled = false;
                        }
                        else if (value.Equals("Subcontractor"))
                        {
                            CreditInfo.CustJobRelId = (long)Enums.CustJobRelationship.Subcontractor;
                            GetOnlyPropertyNameList();
                            GetOnlyContractorNameList();
                            GetOnlySubContractorNameList();
                            CustJobRelEnabled = true;
                            ActionSubEnabled = true;
                            SelectedCreditInfoTab = (int)Enums.CustJobRelationship.Subcontractor - 1;
                            ActionOwnerEnabled = true;
                            ActionGenEnabled = true;
                            ActionSubSubEnabled = false;
                        }
                        else if (value.Equals("Sub-subcontractor"))
                        {
                            // The sub-subcontractor choice is stored under the PrimeContractor
                            // relationship. Its tab index comes from that same member, and the
                            // data it edits goes to the PrimeContractor fields (see
                            // SubSubContractorInformation).
                            CreditInfo.CustJobRelId = (long)Enums.CustJobRelationship.PrimeContractor;
                            GetOnlyPropertyNameList();
                            GetOnlyContractorNameList();
                            GetOnlySubContractorNameList();
                            CustJobRelEnabled = true;
                            ActionSubSubEnabled = true;
                            SelectedCreditInfoTab = (int)Enums.CustJobRelationship.PrimeContractor - 1;
                            ActionOwnerEnabled = true;
                            ActionGenEnabled = true;
                            ActionSubEnabled = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// CustJobRelEnabled and the four Action flags are plain notifying booleans. Their values
        /// are set together by SelectedCJR.
        /// </summary>
        private bool _custJobRelEnabled;
        public bool CustJobRelEnabled
        {
            get => _custJobRelEnabled;
            set
            {
                SetProperty(ref _custJobRelEnabled, value);
            }
        }
        private bool _actionOwnerEnabled;
        public bool ActionOwnerEnabled
        {
            get => _actionOwnerEnabled;
            set
            {
                SetProperty(ref _actionOwnerEnabled, value);
            }
        }
        private bool _actionGenEnabled;
        public bool ActionGenEnabled
        {
            get => _actionGenEnabled;
            set
            {
                SetProperty(ref _actionGenEnabled, value);
            }
        }
        private bool _actionSubEnabled;
        public bool ActionSubEnabled
        {
            get => _actionSubEnabled;
            set
            {
                SetProperty(ref _actionSubEnabled, value);
            }
        }
        private bool _actionSubSubEnabled;
        public bool ActionSubSubEnabled
        {
            get => _actionSubSubEnabled;
            set
            {
                SetProperty(ref _actionSubSubEnabled, value);
            }
        }

        /// <summary>
        /// The name collections are the sources for the contact pickers. Assigning a new collection
        /// raises change notification for the whole list, but changes made inside an existing
        /// collection do not go through these setters.
        /// </summary>
        private ObservableCollection<CustomerNameInformation> _custNames;
        public ObservableCollection<CustomerNameInformation> CustNames
        {
            get => _custNames;
            set
            {
                SetProperty(ref _custNames, value);
            }
        }
        private ObservableCollection<CustomerNameInformation> _shipNames;
        public ObservableCollection<CustomerNameInformation> ShipNames
        {
            get => _shipNames;
            set
            {
                SetProperty(ref _shipNames, value);
            }
        }
        private ObservableCollection<CustomerNameInformation> _engNames;
        public ObservableCollection<CustomerNameInformation> EngNames
        {
            get => _engNames;
            set
            {
                SetProperty(ref _engNames, value);
            }
        }

        private ObservableCollection<CustomerNameInformation> _propertyNames;
        public ObservableCollection<CustomerNameInformation> PropertyNames
        {
            get => _propertyNames;
            set
            {
                SetProperty(ref _propertyNames, value);
            }
        }

        private ObservableCollection<CustomerNameInformation> _genContractorNames;
        public ObservableCollection<CustomerNameInformation> GenContractorNames
        {
            get => _genContractorNames;
            set
            {
                SetProperty(ref _genContractorNames, value);
            }
        }

        private ObservableCollection<CustomerNameInformation> _subContractorNames;
        public ObservableCollection<CustomerNameInformation> SubContractorNames
        {
            get => _subContractorNames;
            set
            {
                SetProperty(ref _subContractorNames, value);
            }
        }

        private ObservableCollection<CustomerNameInformation> _subSubContractorNames;
        public ObservableCollection<CustomerNameInformation> SubSubContractorNames
        {
            get => _subSubContractorNames;
            set
            {
                SetProperty(ref _subSubContractorNames, value);
            }
        }


        /// <summary>
        /// Picking a customer entry copies its name, address, city, country, email, fax, phone and
        /// zip into the order's customer fields. No state is copied here:
        /// SelectedOrder.CustomerState is written only through SelectedState. A null selection
        /// clears nothing and leaves the order as it was.
        /// </summary>
        private CustomerNameInformation _customerInformation;
        public CustomerNameInformation CustomerInformation
        {
            get => _customerInformation;
            set
            {
                if (SetProperty(ref _customerInformation, value))
                {
                    if (_customerInformation != null)
                    {
                        // Names longer than 50 characters are cut on the entry object itself, so
                        // the picker item also shows the shortened name. For example, a
                        // 62-character name keeps its first 50 characters, and characters 51 to 62
                        // are dropped.
                        if (_customerInformation.CustomerName.Length > 50)
                        {
                            _customerInformation.CustomerName = _customerInformation.CustomerName.Substring(0, 50);

                        }
                        SelectedOrder.CustomerName = _customerInformation.CustomerName;


                        SelectedOrder.CustomerCity = _customerInformation.CustomerCity;
                        SelectedOrder.CustomerAddress1 = _customerInformation.CustomerAddress1;
                        SelectedOrder.CustomerAddress2 = _customerInformation.CustomerAddress2;
                        // The contact field gets the customer's name, not a separate contact name.
                        SelectedOrder.CustomerContact = _customerInformation.CustomerName;
                        SelectedOrder.CustomerEmail = _customerInformation.CustomerEmail;
                        SelectedOrder.CustomerCountry = _customerInformation.CustomerCountry;
                        SelectedOrder.CustomerFax = _customerInformation.CustomerFax;
                        SelectedOrder.CustomerTel = _customerInformation.CustomerPhoneNumber;
                        SelectedOrder.CustomerZip = _customerInformation.CustomerZip;
                        IsModified = true;
                    }
                }
            }
        }


        /// <summary>
        /// Copies name, both address lines, city, country, state and zip into the order's ship
        /// fields. Email, fax and phone from the entry are not carried over. A null selection
        /// leaves the ship fields unchanged.
        /// </summary>
        private CustomerNameInformation _shippingInformation;
        public CustomerNameInformation ShippingInformation
        {
            get => _shippingInformation;
            set
            {
                if (SetProperty(ref _shippingInformation, value))
                {
                    if (_shippingInformation != null)
                    {
                        SelectedOrder.ShipName = _shippingInformation.CustomerName;
                        SelectedOrder.ShipAddress1 = _shippingInformation.CustomerAddress1;
                        SelectedOrder.ShipAddress2 = _shippingInformation.CustomerAddress2;
                        SelectedOrder.ShipCity = _shippingInformation.CustomerCity;
                        SelectedOrder.ShipCountry = _shippingInformation.CustomerCountry;
                        SelectedOrder.ShipState = _shippingInformation.CustomerState;
                        SelectedOrder.ShipZip = _shippingInformation.CustomerZip;
                        IsModified = true;
                    }
                }
            }
        }


        /// <summary>
        /// Copies the same set of address fields as shipping into the order's engineer fields. A
        /// null selection leaves them unchanged.
        /// </summary>
        private CustomerNameInformation _engineerInformation;
        public CustomerNameInformation EngineerInformation
        {
            get => _engineerInformation;
            set
            {
                if (SetProperty(ref _engineerInformation, value))
                {
                    if (_engineerInformation != null)
                    {
                        SelectedOrder.EngName = _engineerInformation.CustomerName;
                        SelectedOrder.EngCity = _engineerInformation.CustomerCity;
                        SelectedOrder.EngAddress1 = _engineerInformation.CustomerAddress1;
                        SelectedOrder.EngAddress2 = _engineerInformation.CustomerAddress2;
                        SelectedOrder.EngCountry = _engineerInformation.CustomerCountry;
                        SelectedOrder.EngState = _engineerInformation.CustomerState;
                        SelectedOrder.EngZip = _engineerInformation.CustomerZip;
                        IsModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the picked entry into the owner fields of the credit record. Only the first
        /// address line is used, because the record has a single OwnerAddress field.
        /// </summary>
        private CustomerNameInformation _propertyInformation;
        public CustomerNameInformation PropertyInformation
        {
            get => _propertyInformation;
            set
            {
                if (SetProperty(ref _propertyInformation, value))
                {
                    // If CreditInfo is still null, SelectedCJR has not yet run for this order. The
                    // selection is then remembered but not applied, and IsModified is not set.
                    // Choosing it again afterwards does nothing, because SetProperty sees no
                    // change.
                    if (CreditInfo != null)
                        if (_propertyInformation != null)
                        {
                            CreditInfo.OwnerName = _propertyInformation.CustomerName;
                            CreditInfo.OwnerCity = _propertyInformation.CustomerCity;
                            CreditInfo.OwnerAddress = _propertyInformation.CustomerAddress1;
                            CreditInfo.OwnerCountry = _propertyInformation.CustomerCountry;
                            CreditInfo.OwnerEmail = _propertyInformation.CustomerEmail;
                            CreditInfo.OwnerFax = _propertyInformation.CustomerFax;
                            CreditInfo.OwnerPhone = _propertyInformation.CustomerPhoneNumber;
                            CreditInfo.OwnerState = _propertyInformation.CustomerState;
                            CreditInfo.OwnerZip = _propertyInformation.CustomerZip;
                            IsModified = true;
                        }
                }
            }
        }


        /// <summary>
        /// Fills the general contractor fields of the credit record. Unlike the owner fields, this
        /// includes the entry's CustomerContactName. The same CreditInfo guard applies.
        /// </summary>
        private CustomerNameInformation _genContractorInformation;
        public CustomerNameInformation GenContractorInformation
        {
            get => _genContractorInformation;
            set
            {
                if (SetProperty(ref _genContractorInformation, value))
                {
                    if (CreditInfo != null)
                        if (_genContractorInformation != null)
                        {
                            CreditInfo.ContractorName = _genContractorInformation.CustomerName;
                            CreditInfo.ContractorContactName = _genContractorInformation.CustomerContactName;
                            CreditInfo.ContractorAddress = _genContractorInformation.CustomerAddress1;
                            CreditInfo.ContractorCity = _genContractorInformation.CustomerCity;
                            CreditInfo.ContractorCountry = _genContractorInformation.CustomerCountry;
                            CreditInfo.ContractorEmail = _genContractorInformation.CustomerEmail;
                            CreditInfo.ContractorFax = _genContractorInformation.CustomerFax;
                            CreditInfo.ContractorPhone = _genContractorInformation.CustomerPhoneNumber;
                            CreditInfo.ContractorState = _genContractorInformation.CustomerState;
                            CreditInfo.ContractorZip = _genContractorInformation.CustomerZip;
                            IsModified = true;
                        }
                }
            }
        }

        /// <summary>
        /// Fills the subcontractor fields of the credit record, including the contact name, with
        /// the same null guards as the other credit setters.
        /// </summary>
        private CustomerNameInformation _subContractorInformation;
        public CustomerNameInformation SubContractorInformation
        {
            get => _subContractorInformation;
            set
            {
                if (SetProperty(ref _subContractorInformation, value))
                {
                    if (CreditInfo != null)
                        if (_subContractorInformation != null)
                        {
                            CreditInfo.SubContractorAddress = _subContractorInformation.CustomerAddress1;
                            CreditInfo.SubContractorCity = _subContractorInformation.CustomerCity;
                            CreditInfo.SubContractorContactName = _subContractorInformation.CustomerContactName;
                            CreditInfo.SubContractorCountry = _subContractorInformation.CustomerCountry;
                            CreditInfo.SubContractorEmail = _subContractorInformation.CustomerEmail;
                            CreditInfo.SubContractorFax = _subContractorInformation.CustomerFax;
                            CreditInfo.SubContractorName = _subContractorInformation.CustomerName;
                            CreditInfo.SubContractorPhone = _subContractorInformation.CustomerPhoneNumber;
                            CreditInfo.SubContractorState = _subContractorInformation.CustomerState;
                            CreditInfo.SubContractorZip = _subContractorInformation.CustomerZip;
                            IsModified = true;
                        }
                }
            }
        }

        /// <summary>
        /// The sub-subcontractor pick is written into the PrimeContractor fields of the credit
        /// record. This matches the PrimeContractor id that SelectedCJR stores for the
        /// Sub-subcontractor choice.
        /// </summary>
        private CustomerNameInformation _subSubContractorInformation;
        public CustomerNameInformation SubSubContractorInformation
        {
            get => _subSubContractorInformation;
            set
            {
                if (SetProperty(ref _subSubContractorInformation, value))
                {
                    if (CreditInfo != null)
                        if (_subSubContractorInformation != null)
                        {
                            CreditInfo.PrimeContractorAddress = _subSubContractorInformation.CustomerAddress1;
                            CreditInfo.PrimeContractorCity = _subSubContractorInformation.CustomerCity;
                            CreditInfo.PrimeContractorContactName = _subSubContractorInformation.CustomerContactName;
                            CreditInfo.PrimeContractorCountry = _subSubContractorInformation.CustomerCountry;
                            CreditInfo.PrimeContractorEmail = _subSubContractorInformation.CustomerEmail;
                            CreditInfo.PrimeContractorFax = _subSubContractorInformation.CustomerFax;
                            CreditInfo.PrimeContractorName = _subSubContractorInformation.CustomerName;
                            CreditInfo.PrimeContractorPhone = _subSubContractorInformation.CustomerPhoneNumber;
                            CreditInfo.PrimeContractorState = _subSubContractorInformation.CustomerState;
                            CreditInfo.PrimeContractorZip = _subSubContractorInformation.CustomerZip;
                            IsModified = true;
                        }
                }
            }
        }

        /// <summary>
        /// Copies only the location parts (state, first address line, city, country, zip) into the
        /// job location fields. Name and contact data from the entry are ignored.
        /// </summary>
        private CustomerNameInformation _jobLocationInformation;
        public CustomerNameInformation JobLocationInformation
        {
            get => _jobLocationInformation;
            set
            {
                if (SetProperty(ref _jobLocationInformation, value))
                {
                    if (CreditInfo != null)
                        if (_jobLocationInformation != null)
                        {
                            CreditInfo.JobLocationState = _jobLocationInformation.CustomerState;
                            CreditInfo.JobLocationAddress = _jobLocationInformation.CustomerAddress1;
                            CreditInfo.JobLocationCity = _jobLocationInformation.CustomerCity;
                            CreditInfo.JobLocationCountry = _jobLocationInformation.CustomerCountry;
                            CreditInfo.JobLocationZip = _jobLocationInformation.CustomerZip;
                            IsModified = true;
                        }
                }
            }
        }

        /// <summary>
        /// Fills the surety fields of the credit record from the picked entry, using only the first
        /// address line.
        /// </summary>
        private CustomerNameInformation _suretyInformation;
        public CustomerNameInformation SuretyInformation
        {
            get => _suretyInformation;
            set
            {
                if (SetProperty(ref _suretyInformation, value))
                {
                    if (CreditInfo != null)
                        if (_suretyInformation != null)
                        {

                            CreditInfo.SuretyName = _suretyInformation.CustomerName;
                            CreditInfo.SuretyCity = _suretyInformation.CustomerCity;
                            CreditInfo.SuretyCountry = _suretyInformation.CustomerCountry;
                            CreditInfo.SuretyAddress = _suretyInformation.CustomerAddress1;
                            CreditInfo.SuretyEmail = _suretyInformation.CustomerEmail;
                            CreditInfo.SuretyFax = _suretyInformation.CustomerFax;
                            CreditInfo.SuretyPhone = _suretyInformation.CustomerPhoneNumber;
                            CreditInfo.SuretyZip = _suretyInformation.CustomerZip;
                            CreditInfo.SuretyState = _suretyInformation.CustomerState;
                            IsModified = true;
                        }
                }
            }

        }

        /// <summary>
        /// Backing field that the getter below overwrites with the order's current altitude on
        /// every read.
        /// </summary>
        private long _siteAltitude;

        public long SiteAltitude
        {
            // Reading refreshes the backing field from SelectedOrder. A later set therefore
            // compares against the order's current altitude rather than an old cached one, so an
            // edit made directly on the order is not lost.
            get => _siteAltitude = SelectedOrder.SiteAltitude;

            set
            {
                if (SetProperty(ref _siteAltitude, value))
                {
                    SelectedOrder.SiteAltitude = value;
                    // Set to true on every real change. Setting the same altitude again leaves it
                    // as it is.
                    _altitudeIsDiff = true;
                }
            }
        }


        /// <summary>
        /// The getter resolves the order's stored state code to a State object from
        /// AvailableStates. If the code has no match, the result is null. If the order has no code,
        /// the last cached state is returned.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.State _selectedState;
        public QUANOTO.Models.Ecat32Db.State SelectedState
        {
            get
            {
                // The lookup needs AvailableStates to already hold the states of the order's
                // country. That list is filled by the SelectedCountry setter, so the country has
                // to be set before the state can be found.
                if (!string.IsNullOrEmpty(SelectedOrder?.CustomerState))
                    _selectedState = AvailableStates?.Where(s => s.ShortName == SelectedOrder.CustomerState).FirstOrDefault();
                return _selectedState;
            }
            set
            {
                if (SetProperty(ref _selectedState, value))
                {
                    SelectedOrder.CustomerState = value?.ShortName;
                }
            }
        }
        /// <summary>
        /// Resolves the order's country code in AvailableCountries. The setter writes the short
        /// code back to the order and narrows the state choices to that country.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.Country _selectedCountry;
        public QUANOTO.Models.Ecat32Db.Country SelectedCountry
        {
            get
            {
                if (!String.IsNullOrEmpty(SelectedOrder.CustomerCountry))

                    _selectedCountry = AvailableCountries?.Where(s => s.ShortName == SelectedOrder.CustomerCountry).FirstOrDefault();
                // If there is no code or no match, the default country is cached and returned.
                // This is not written to SelectedOrder, and AvailableStates is not rebuilt for it.
                return _selectedCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedCountry, value))
                {
                    SelectedOrder.CustomerCountry = value?.ShortName;
                    // The list is rebuilt from the static state table on each country change, so a
                    // state chosen under the old country is no longer offered.
                    AvailableStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }

        /// <summary>
        /// Same lookup as SelectedState but for the ship address, matched against
        /// AvailableShipStates.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.State _selectedShipState;
        public QUANOTO.Models.Ecat32Db.State SelectedShipState
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedOrder.ShipState))
                    _selectedShipState = AvailableShipStates?.Where(s => s.ShortName == SelectedOrder.ShipState).FirstOrDefault();
                return _selectedShipState;
            }
            set
            {
                if (SetProperty(ref _selectedShipState, value))
                {
                    SelectedOrder.ShipState = value?.ShortName;
                }
            }
        }
        /// <summary>
        /// Ship counterpart of SelectedCountry. It falls back to the default country when there is
        /// no match, and on a change it rebuilds AvailableShipStates.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.Country _selectedShipCountry;
        public QUANOTO.Models.Ecat32Db.Country SelectedShipCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedOrder.ShipCountry))

                    _selectedShipCountry = AvailableShipCountries?.Where(s => s.ShortName == SelectedOrder.ShipCountry).FirstOrDefault();
                return _selectedShipCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedShipCountry, value))
                {
                    SelectedOrder.ShipCountry = value?.ShortName;
                    AvailableShipStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }

        /// <summary>
        /// Engineer state lookup against AvailableEngStates. Those states are filled by
        /// SelectedEngCountry.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.State _selectedEngState;
        public QUANOTO.Models.Ecat32Db.State SelectedEngState
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedOrder.EngState))
                    _selectedEngState = AvailableEngStates?.Where(s => s.ShortName == SelectedOrder.EngState).FirstOrDefault();
                return _selectedEngState;
            }
            set
            {
                if (SetProperty(ref _selectedEngState, value))
                {
                    SelectedOrder.EngState = value?.ShortName;
                }
            }
        }
        /// <summary>
        /// Engineer counterpart of SelectedCountry. A change writes EngCountry and rebuilds
        /// AvailableEngStates.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.Country _selectedEngCountry;
        public QUANOTO.Models.Ecat32Db.Country SelectedEngCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedOrder.EngCountry))

                    _selectedEngCountry = AvailableEngCountries?.Where(s => s.ShortName == SelectedOrder.EngCountry).FirstOrDefault();
                return _selectedEngCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedEngCountry, value))
                {
                    SelectedOrder.EngCountry = value?.ShortName;
                    AvailableEngStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }

        /// <summary>
        /// Reads and writes the owner state on the credit record. With no CreditInfo the getter
        /// returns the cached value, and the setter only stores the selection.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.State _selectedPropertyState;
        public QUANOTO.Models.Ecat32Db.State SelectedPropertyState
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.OwnerState))
                    _selectedPropertyState = AvailablePropStates?.Where(s => s.ShortName == CreditInfo?.OwnerState).FirstOrDefault();
                return _selectedPropertyState;
            }
            set
            {
                if (SetProperty(ref _selectedPropertyState, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.OwnerState = value?.ShortName;
                    }
                }
            }
        }

        /// <summary>
        /// Owner country on the credit record, with the same default-country fallback as the other
        /// country pickers.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.Country _selectedPropertyCountry;
        public QUANOTO.Models.Ecat32Db.Country SelectedPropertyCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.OwnerCountry))
                    _selectedPropertyCountry = AvailablePropCountries?.Where(s => s.ShortName == CreditInfo?.OwnerCountry).FirstOrDefault();
                return _selectedPropertyCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedPropertyCountry, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.OwnerCountry = value?.ShortName;
                    }
                    // The property state list is rebuilt even when CreditInfo is null, so the
                    // state picker follows the chosen country before a credit record exists.
                    AvailablePropStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }

        /// <summary>
        /// Resolves and stores the general contractor's state on the credit record. It matches
        /// against AvailableGenStates and does nothing to the record while CreditInfo is null.
        /// </summary>
        private QUANOTO.Models.Ecat32Db.State _selectedGenContractorState;
        public QUANOTO.Models.Ecat32Db.State SelectedGenContractorState
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.ContractorState))
                    _selectedGenContractorState = AvailableGenStates?.Where(s => s.ShortName == CreditInfo?.ContractorState).FirstOrDefault();
                return _selectedGenContractorState;
            }
            set
            {
                if (SetProperty(ref _selectedGenContractorState, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.ContractorState = value?.ShortName;
                    }
                }
            }
        }
        #endregion

    }
}
