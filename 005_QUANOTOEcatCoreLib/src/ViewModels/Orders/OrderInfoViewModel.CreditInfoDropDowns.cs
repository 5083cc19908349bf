/*
 * Keeps the order view model's credit-info selections in step with the short-name strings stored
 * on CreditInfo, and checks the four net price lines. Each country setter writes the country's
 * ShortName into CreditInfo and rebuilds the matching state list from StaticData.States. Each
 * state getter resolves against that list, so a state can only resolve once its country has filled
 * it. The rep id setters fill company names from StaticData.RepContactRecords, matching by account
 * number, or by company name when the id is 0. ValidateNetItems publishes the first error it
 * finds, sets IsValid and refreshes SaveCmd.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using QUANOTO.Models.Ecat32Db;
using ValbeTra;
using CommunityToolkit.Mvvm.Input;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Presentation;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Serilog;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Credit Info Drop Downs 

        /// <summary>
        /// On every read with a non-empty CreditInfo.ContractorCountry, the getter re-derives the
        /// field from the first AvailableGenCountries entry with that ShortName. An unmatched code
        /// leaves null, which then falls back to _defaultCountry and stores it. An empty code keeps
        /// the last field value, or the default if there is none. The getter raises no change
        /// notification.
        /// </summary>
        public Country? SelectedGenContractorCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.ContractorCountry))
                {
                    _selectedGenContractorCountry = AvailableGenCountries?.Where(s => s.ShortName == CreditInfo?.ContractorCountry).FirstOrDefault();
                }
                return _selectedGenContractorCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedGenContractorCountry, value))
                {
                    if (CreditInfo != null)
                    {
                        // CreditInfo keeps only the ShortName string, and a null selection writes
                        // null.
                        CreditInfo.ContractorCountry = value?.ShortName;
                    }
                    // Replaces the state choices with the StaticData states whose CountryId equals
                    // the new country's Id. A null country filters on a null Id.
                    AvailableGenStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }
        /// <summary>
        /// Uses the same lookup as the country properties, but against AvailableSubStates and with
        /// no default. It returns null until that list holds a state with the stored ShortName, and
        /// the SelectedSubContractorCountry setter is what fills that list.
        /// </summary>
        public State? SelectedSubContractorState
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.SubContractorState))
                {
                    _selectedSubContractorState = AvailableSubStates?.Where(s => s.ShortName == CreditInfo?.SubContractorState).FirstOrDefault();
                }
                return _selectedSubContractorState;
            }
            set
            {
                if (SetProperty(ref _selectedSubContractorState, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.SubContractorState = value?.ShortName;
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as SelectedGenContractorCountry, bound to
        /// CreditInfo.SubContractorCountry and AvailableSubCountries. Its setter feeds
        /// AvailableSubStates.
        /// </summary>
        public Country? SelectedSubContractorCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.SubContractorCountry))
                {
                    _selectedSubContractorCountry = AvailableSubCountries?.Where(s => s.ShortName == CreditInfo?.SubContractorCountry).FirstOrDefault();
                }
                return _selectedSubContractorCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedSubContractorCountry, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.SubContractorCountry = value?.ShortName;
                    }
                    AvailableSubStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }
        /// <summary>
        /// Backs CreditInfo.PrimeContractorState, resolved against AvailableSubSubStates, and
        /// returns null when nothing matches.
        /// </summary>
        public State? SelectedSubSubContractorState
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.PrimeContractorState))
                {
                    _selectedSubSubContractorState = AvailableSubSubStates?.Where(s => s.ShortName == CreditInfo?.PrimeContractorState).FirstOrDefault();
                }
                return _selectedSubSubContractorState;
            }
            set
            {
                if (SetProperty(ref _selectedSubSubContractorState, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.PrimeContractorState = value?.ShortName;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs with SelectedSubSubContractorState: it writes CreditInfo.PrimeContractorCountry
        /// and rebuilds AvailableSubSubStates.
        /// </summary>
        public Country? SelectedSubSubContractorCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.PrimeContractorCountry))
                {
                    _selectedSubSubContractorCountry = AvailableSubSubCountries?.Where(s => s.ShortName == CreditInfo?.PrimeContractorCountry).FirstOrDefault();
                }
                return _selectedSubSubContractorCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedSubSubContractorCountry, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.PrimeContractorCountry = value?.ShortName;
                    }
                    AvailableSubSubStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }
        /// <summary>
        /// Backs CreditInfo.JobLocationState and resolves only against states already loaded into
        /// AvailableJobStates.
        /// </summary>
        public State? SelectedJobLocationState
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.JobLocationState))
                {
                    _selectedJobLocationState = AvailableJobStates?.Where(s => s.ShortName == CreditInfo?.JobLocationState).FirstOrDefault();
                }
                return _selectedJobLocationState;
            }
            set
            {
                if (SetProperty(ref _selectedJobLocationState, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.JobLocationState = value?.ShortName;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the job-location country, falling back to _defaultCountry. Its setter reloads
        /// AvailableJobStates for SelectedJobLocationState.
        /// </summary>
        public Country? SelectedJobLocationCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.JobLocationCountry))
                {
                    _selectedJobLocationCountry = AvailableJobCountries?.Where(s => s.ShortName == CreditInfo?.JobLocationCountry).FirstOrDefault();
                }
                return _selectedJobLocationCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedJobLocationCountry, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.JobLocationCountry = value?.ShortName;
                    }
                    AvailableJobStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }
        /// <summary>
        /// Backs CreditInfo.SuretyState through AvailableSuretyStates, with no default.
        /// </summary>
        public State? SelectedSuretyState
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.SuretyState))
                {
                    _selectedSuretyState = AvailableSuretyStates?.Where(s => s.ShortName == CreditInfo?.SuretyState).FirstOrDefault();
                }
                return _selectedSuretyState;
            }
            set
            {
                if (SetProperty(ref _selectedSuretyState, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.SuretyState = value?.ShortName;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the surety country, falling back to _defaultCountry. Its setter reloads
        /// AvailableSuretyStates.
        /// </summary>
        public Country? SelectedSuretyCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(CreditInfo?.SuretyCountry))
                {
                    _selectedSuretyCountry = AvailableSuretyCountries?.Where(s => s.ShortName == CreditInfo?.SuretyCountry).FirstOrDefault();
                }
                return _selectedSuretyCountry ??= _defaultCountry;
            }
            set
            {
                if (SetProperty(ref _selectedSuretyCountry, value))
                {
                    if (CreditInfo != null)
                    {
                        CreditInfo.SuretyCountry = value?.ShortName;
                    }
                    AvailableSuretyStates = StaticData.States.Where(c => c.CountryId == value?.Id).ToList();
                }
            }
        }

        /// <summary>
        /// The setter acts only when SetProperty reports a change, then branches on the new id:
        /// null, non-zero, or 0.
        /// </summary>
        public int? SelectedRep1 
        {
            get => _selectedRep1;
            set
            {
                if (SetProperty(ref _selectedRep1, value))
                {
                    if(value == null)
                    {
                        // A null id only clears the company name, and SetRepCommission is not
                        // called on this path.
                        SelectedRep1CompanyName = null;
                    }
                    else if (string.IsNullOrEmpty(SelectedRep1CompanyName) && value != 0)
                    {
                        // Fills the name only when none is set yet, so a non-zero id with a name
                        // already present leaves that name as it is. It takes the first contact
                        // whose firm AccountNumber converts to the same integer: an account of
                        // "0042" matches id 42.
                        SelectedRep1CompanyName = StaticData.RepContactRecords.Where(r => (!string.IsNullOrEmpty(r.RepFirmRecord?.AccountNumber) && Convert.ToInt32(r.RepFirmRecord.AccountNumber) == SelectedRep1)).FirstOrDefault()?.RepFirmRecord?.Name;
                    }
                    else if (value.Equals(0))
                    {
                        // With id 0 the lookup runs by Rep1Record.CompanyName instead, compared
                        // case-insensitively. The name is replaced by the static spelling, so
                        // "acme" becomes "ACME", and with no match it becomes null.
                        SelectedRep1CompanyName = StaticData.RepContactRecords.Where(r => (r.RepFirmRecord?.Name != null && r.RepFirmRecord.Name.Equals(Rep1Record?.CompanyName, StringComparison.OrdinalIgnoreCase))).Select(r => r.RepFirmRecord?.Name).FirstOrDefault();
                        // Repeats the same name query to take that firm's AccountNumber. Both
                        // queries take the first match in the same sequence, so the name and the
                        // account come from the same contact.
                        var match = StaticData.RepContactRecords.Where(r => (r.RepFirmRecord?.Name != null && r.RepFirmRecord.Name.Equals(Rep1Record?.CompanyName, StringComparison.OrdinalIgnoreCase)))
                                     .Select(r => r.RepFirmRecord?.AccountNumber)
                                     .FirstOrDefault();

                        if (match != null)
                        {
                            Rep1Record.AccountID = match.ToInt32();
                            // Written straight to the field, so SetProperty does not run again and
                            // no change notification is raised for the resolved id.
                            _selectedRep1 = Rep1Record.AccountID;
                        }
                    }
                }
            }
        }

        public int? SelectedRep2
        {
            get => _selectedRep2;
            set
            {
                if (SetProperty(ref _selectedRep2, value))
                {
                    // Returns early after SetRepCommission when the id is null, or is 0 with no
                    // company name to resolve from.
                    if (value == null || (value == 0 && string.IsNullOrEmpty(Rep2Record?.CompanyName)))
                    {
                        SelectedRep2CompanyName = null;
                        SetRepCommission();
                        return;
                    }
                    if (string.IsNullOrEmpty(SelectedRep2CompanyName) && !value.Equals(0))
                    {
                        // Fills the name only when it is still empty and the id is non-zero,
                        // matching the firm AccountNumber as an integer.
                        SelectedRep2CompanyName = StaticData.RepContactRecords.Where(r => (!string.IsNullOrEmpty(r.RepFirmRecord?.AccountNumber) && Convert.ToInt32(r.RepFirmRecord.AccountNumber) == SelectedRep2)).Select(r => r.RepFirmRecord?.Name).FirstOrDefault();
                    }
                    else if (value.Equals(0) && Rep2Record != null)
                    {
                        // Reached only with id 0 and a non-null Rep2Record whose CompanyName is
                        // set. The name takes the static firm's spelling, or null when no firm
                        // name matches.
                        SelectedRep2CompanyName = StaticData.RepContactRecords.Where(r => (r.RepFirmRecord?.Name != null && r.RepFirmRecord.Name.Equals(Rep2Record?.CompanyName, StringComparison.OrdinalIgnoreCase))).Select(r => r.RepFirmRecord?.Name).FirstOrDefault();
                        var match = StaticData.RepContactRecords.Where(r => (r.RepFirmRecord?.Name != null && r.RepFirmRecord.Name.Equals(Rep2Record?.CompanyName, StringComparison.OrdinalIgnoreCase)))
                                     .Select(r => r.RepFirmRecord?.AccountNumber)
                                     .FirstOrDefault();

                        if (match != null)
                        {
                            Rep2Record.AccountID = match.ToInt32();
                            // A direct field write, which skips the setter logic and raises no
                            // notification for the looked-up id.
                            _selectedRep2 = Rep2Record.AccountID;
                        }
                    }
                }
            }
        }

        public int? SelectedRep3
        {
            get => _selectedRep3;
            set
            {
                if (SetProperty(ref _selectedRep3, value))
                {
                    // Follows the same flow as SelectedRep2, over Rep3Record and
                    // SelectedRep3CompanyName.
                    if (value == null || (value == 0 && string.IsNullOrEmpty(Rep3Record?.CompanyName)))
                    {
                        SelectedRep3CompanyName = null;
                        SetRepCommission();
                        return;
                    }
                    if (string.IsNullOrEmpty(SelectedRep3CompanyName) && !value.Equals(0))
                    {
                        SelectedRep3CompanyName = StaticData.RepContactRecords.Where(r => (!string.IsNullOrEmpty(r.RepFirmRecord?.AccountNumber) && Convert.ToInt32(r.RepFirmRecord.AccountNumber) == SelectedRep3)).Select(r => r.RepFirmRecord?.Name).FirstOrDefault();
                    }
                    else if (value.Equals(0) && Rep3Record != null)
                    {
                        SelectedRep3CompanyName = StaticData.RepContactRecords.Where(r => (r.RepFirmRecord?.Name != null && r.RepFirmRecord.Name.Equals(Rep3Record?.CompanyName, StringComparison.OrdinalIgnoreCase))).Select(r => r.RepFirmRecord?.Name).FirstOrDefault();
                        var match = StaticData.RepContactRecords.Where(r => (r.RepFirmRecord?.Name != null && r.RepFirmRecord.Name.Equals(Rep3Record?.CompanyName, StringComparison.OrdinalIgnoreCase)))
                                     .Select(r => r.RepFirmRecord?.AccountNumber)
                                     .FirstOrDefault();

                        if (match != null)
                        {
                            Rep3Record.AccountID = match.ToInt32();
                            // As with Rep2, the resolved id bypasses SetProperty.
                            _selectedRep3 = Rep3Record.AccountID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commission percentages are held as raw strings; nothing here parses or checks them.
        /// </summary>
        public string? SelectedRepComPer1
        {
            get => _selectedRepComPer1;
            set => SetProperty(ref _selectedRepComPer1, value);
        }
        public string? SelectedRepComPer2
        {
            get => _selectedRepComPer2;
            set => SetProperty(ref _selectedRepComPer2, value);
        }
        public string? SelectedRepComPer3
        {
            get => _selectedRepComPer3;
            set => SetProperty(ref _selectedRepComPer3, value);
        }

        #endregion Credit Info Drop Downs 
        /// <summary>
        /// Only a real change marks the order as modified, so assigning an equal value leaves
        /// IsModified untouched.
        /// </summary>
        public RepOrderInfo ForecasterRecord
        {
            get => _forecasterRecord;
            set
            {
                if (SetProperty(ref _forecasterRecord, value))
                {
                    IsModified = true;
                }
            }
        }


        #region Net Items

        private string _netItemsError = string.Empty;
        public string NetItemsError
        {
            get => _netItemsError;
            set => SetProperty(ref _netItemsError, value);
        }
        /// <summary>
        /// Computed from NetItemsError, so it raises no change of its own; ValidateNetItems raises
        /// it explicitly.
        /// </summary>
        public bool HasNetItemsError => !string.IsNullOrEmpty(NetItemsError);

        /// <summary>
        /// Checks the four fixed net price lines of SelectedOrder and returns whether they pass. As
        /// side effects it sets NetItemsError, IsValid and the save command's state.
        /// </summary>
        private bool ValidateNetItems()
        {
            // Tuples of price, description and 1-based line number, checked in this order.
            var items = new[]
            {
                (SelectedOrder.NetItem1_Price, SelectedOrder.NetItem1_Desc, 1),
                (SelectedOrder.NetItem2_Price, SelectedOrder.NetItem2_Desc, 2),
                (SelectedOrder.NetItem3_Price, SelectedOrder.NetItem3_Desc, 3),
                (SelectedOrder.NetItem4_Price, SelectedOrder.NetItem4_Desc, 4)
            };

            string? error = null;

            foreach (var (price, desc, num) in items)
            {
                // Rule 1: must be non-negative
                if (price < 0m)
                {
                    error = $"Price {num} must be 0 or greater.";
                    break;
                }
                // Rounds to two places and compares. 12.345 rounds to 12.34 and fails, while
                // 12.300 rounds to 12.30, which decimal equality treats as the same value, so
                // trailing zeros pass.
                if (Decimal.Round(price, 2) != price)
                {
                    error = $"Price {num} may only have up to 2 decimal places (nnnn.xx).";
                    break;
                }
                // Rule 2: if price != 0 then description is required
                if (price != 0m && string.IsNullOrWhiteSpace(desc))
                {
                    // A whitespace-only description counts as missing, and a price of exactly 0
                    // needs no description.
                    error = $"Description {num} is required when Price {num} is not zero.";
                    break;
                }
            }

            // Persist the error (UI binds to this)
            NetItemsError = error ?? string.Empty;
            // Notify the UI that the net item error has changed
            base.OnPropertyChanged(nameof(HasNetItemsError));

            // Overall validity
            IsValid = string.IsNullOrEmpty(error);

            // Make sure command states refresh
            SaveCmd?.NotifyCanExecuteChanged();

            // Returns the IsValid just set, which reflects the net-item rules alone and replaces
            // whatever IsValid held before.
            return IsValid;
        }
        #endregion Net Items
        #region IDataErrorInfo implementation

        /// <summary>
        /// Starts true, so the form counts as valid before ValidateNetItems first runs.
        /// </summary>
        private bool _isValid = true;
        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        #endregion

        #region Credit Info Tab

        /// <summary>
        /// A bindable index starting at 0, with no side effects on change.
        /// </summary>
        private int _selectedCreditInfoTab = 0;
        public int SelectedCreditInfoTab
        {
            get => _selectedCreditInfoTab;
            set => SetProperty(ref _selectedCreditInfoTab, value);
        }
        #endregion CreditInfo Tab
    }
}
