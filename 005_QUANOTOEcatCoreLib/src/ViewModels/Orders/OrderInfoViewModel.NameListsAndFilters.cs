/*
 * Builds the option lists and default picks that the order-information screen binds to, and checks
 * the rep and forecaster name fields. Each GetOnly…NameList method loads one list through
 * OrderInfoHelpers into an observable collection. The customer, shipping and engineer lists also
 * get a blank first row, and the property, contractor and subcontractor lists are matched against
 * the first CreditInfo entry of SelectedOrder. The same catch pattern runs in each loader: it
 * logs, shows a message box and sends error telemetry, so a failed load never reaches the caller.
 * The IDataErrorInfo indexer sends the rep and forecaster fields to two checks that set the shared
 * IsValid, IsModified and Error state as a side effect. The predicate region holds the matching
 * rules used when filtering rep records and contact records.
 */
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Extensions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using System.ComponentModel;
using System;
using System.Linq;
using System.Text;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Replaces CustNames with a fresh list and puts a blank entry with Id 0 in front of it,
        /// which gives the picker an empty choice.
        /// </summary>
        public void GetOnlyCustomerNameList()
        {
            try
            {
                var cust = OrderInfoHelpers.GetCustomerInfoList();
                CustNames = cust.ToObservableCollection();
                // The blank row is inserted after the collection is built, so it always sits at
                // index 0 whatever order the helper returns.
                CustNames.Insert(0, new CustomerNameInformation
                {
                    Id = 0,
                    CustomerName = string.Empty,
                    CustomerAddress1 = string.Empty,
                    CustomerAddress2 = string.Empty,
                    CustomerCity = string.Empty,
                    CustomerContactName = string.Empty,
                    CustomerCountry = string.Empty,
                    CustomerEmail = string.Empty,
                    CustomerFax = string.Empty,
                    CustomerPhoneNumber = string.Empty,
                    CustomerState = string.Empty,
                    CustomerZip = string.Empty
                });
                // New orders, and orders with no customer name yet, start on the blank row.
                // Existing orders keep whatever CustomerInformation already holds.
                if (IsNewOrder || string.IsNullOrEmpty(SelectedOrder.CustomerName))
                {
                    // SingleOrDefault throws if the helper's list also holds an entry with Id 0.
                    // The catch block below would then report it as a failed customer load.
                    CustomerInformation = CustNames.Where(s => s.Id == 0)
                                                  .SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                // The message box gets a short text and a detailed text built from the exception
                // message. The error is also logged and sent as telemetry with the signed-in
                // user's email and the method name.
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetOnlyCustomerNameList]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Customer Name cannot be selected");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Customer Name cannot be selected.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetOnlyCustomerNameList), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Works like the customer loader: it rebuilds ShipNames with a blank Id 0 row at index 0.
        /// It sets no default selection.
        /// </summary>
        public void GetOnlyShippingNameList()
        {
            try
            {
                // Any exception thrown by the helper, including one from the collection
                // conversion, lands in the catch block. ShipNames is then left as it was before
                // the call.
                var ship = OrderInfoHelpers.GetShippingInfoList();
                ShipNames = ship.ToObservableCollection();
                ShipNames.Insert(0, new CustomerNameInformation
                {
                    Id = 0,
                    CustomerName = string.Empty,
                    CustomerAddress1 = string.Empty,
                    CustomerAddress2 = string.Empty,
                    CustomerCity = string.Empty,
                    CustomerContactName = string.Empty,
                    CustomerCountry = string.Empty,
                    CustomerEmail = string.Empty,
                    CustomerFax = string.Empty,
                    CustomerPhoneNumber = string.Empty,
                    CustomerState = string.Empty,
                    CustomerZip = string.Empty
                });
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetOnlyShippingNameList]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Ship Name cannot be selected");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Ship Name cannot be selected.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetOnlyShippingNameList), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Same pattern again: EngNames is rebuilt with a blank Id 0 row first. The engineer
        /// selection is not touched.
        /// </summary>
        public void GetOnlyEngineerNameList()
        {
            try
            {
                var eng = OrderInfoHelpers.GetEngineerInfoList();
                EngNames = eng.ToObservableCollection();
                EngNames.Insert(0, new CustomerNameInformation
                {
                    Id = 0,
                    CustomerName = string.Empty,
                    CustomerAddress1 = string.Empty,
                    CustomerAddress2 = string.Empty,
                    CustomerCity = string.Empty,
                    CustomerContactName = string.Empty,
                    CustomerCountry = string.Empty,
                    CustomerEmail = string.Empty,
                    CustomerFax = string.Empty,
                    CustomerPhoneNumber = string.Empty,
                    CustomerState = string.Empty,
                    CustomerZip = string.Empty
                });
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetOnlyEngineerNameList]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Engineer Name cannot be selected");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Engineer Name cannot be selected.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetOnlyEngineerNameList), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Loads PropertyNames with no blank row. It preselects an entry only when the order has at
        /// least one CreditInfo record.
        /// </summary>
        public void GetOnlyPropertyNameList()
        {
            try
            {
                var prop = OrderInfoHelpers.GetPropertyInfoList();
                PropertyNames = prop.ToObservableCollection();
                // The null and count checks keep CreditInfo[0] from throwing on orders that have
                // no credit records. In that case PropertyInformation keeps its previous value.
                if (SelectedOrder.CreditInfo != null && SelectedOrder.CreditInfo.Count > 0)
                {
                    // Only the first credit record's Id is used. If no property has that Id,
                    // FirstOrDefault sets PropertyInformation to null.
                    var creditInfoId = SelectedOrder.CreditInfo[0].Id;
                    PropertyInformation = PropertyNames.Where(p => p.Id == creditInfoId)
                                                       .FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetOnlyPropertyNameList]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Property Owner Name cannot be selected");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Property Owner Name cannot be selected.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetOnlyPropertyNameList), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Loads GenContractorNames and preselects the contractor whose Id equals the first
        /// CreditInfo record's Id, or null when none matches.
        /// </summary>
        public void GetOnlyContractorNameList()
        {
            try
            {
                var gencon = OrderInfoHelpers.GetContractorInfoList();
                GenContractorNames = gencon.ToObservableCollection();
                // Uses the same CreditInfo[0].Id as the property and subcontractor loaders. One
                // credit record therefore drives all three default selections.
                if (SelectedOrder.CreditInfo != null && SelectedOrder.CreditInfo.Count > 0)
                {
                    var creditInfoId = SelectedOrder.CreditInfo[0].Id;
                    GenContractorInformation = GenContractorNames.Where(c => c.Id == creditInfoId)
                                                                .FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetOnlyContractorNameList]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Contractor Name cannot be selected");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Contractor Name cannot be selected.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetOnlyContractorNameList), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Loads SubContractorNames and, when credit records exist, preselects the entry matching
        /// the first one's Id. A missing match sets SubContractorInformation to null.
        /// </summary>
        public void GetOnlySubContractorNameList()
        {
            try
            {
                var subcon = OrderInfoHelpers.GetSubContractorInfoList();
                SubContractorNames = subcon.ToObservableCollection();
                if (SelectedOrder.CreditInfo != null && SelectedOrder.CreditInfo.Count > 0)
                {
                    var creditInfoId = SelectedOrder.CreditInfo[0].Id;
                    SubContractorInformation = SubContractorNames.Where(sub => sub.Id == creditInfoId)
                                                                .FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetOnlySubContractorNameList]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Subcontractor Name cannot be selected");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Subcontractor Name cannot be selected.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetOnlySubContractorNameList), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Copies or clears the job location fields based on the SameasShipTo flag of CreditInfo.
        /// </summary>
        private void GetSameAsShipInfo()
        {
            try
            {
                // Only the value 1 copies the ship-to address. Any other value, such as 0, clears
                // the job location fields.
                if (CreditInfo.SameasShipTo == 1)
                {
                    CreditInfo.JobLocationAddress = SelectedOrder.ShipAddress1;
                    CreditInfo.JobLocationCity = SelectedOrder.ShipCity;
                    // The state is copied through the SelectedJobLocationState property rather
                    // than a CreditInfo field. It comes from the currently selected ship state,
                    // not from SelectedOrder.
                    SelectedJobLocationState = SelectedShipState;
                    CreditInfo.JobLocationZip = SelectedOrder.ShipZip;
                }
                else
                {
                    // Clearing sets the fields to null, not to empty strings.
                    CreditInfo.JobLocationAddress = null;
                    CreditInfo.JobLocationCity = null;
                    SelectedJobLocationState = null;
                    CreditInfo.JobLocationZip = null;
                }
                // The order is marked modified in both branches, so simply toggling the flag
                // counts as an edit.
                IsModified = true;
            }
            catch (Exception ex)
            {
                var msg = new StringBuilder();
                Log.Error(ex, "[OrderInfoViewModel.GetSameAsShipInfo]");
                msg.Append("[OrderInfo] ").Append(ex.Message).Append(System.Environment.NewLine).Append("Shipping, Job Location Information did not load");
                _msgBoxSvc.ShowErrorMessage("Order Info Error", "Shipping, Job Location Information did not load.", msg.ToString(), true);
                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress, nameof(OrderInfoViewModel) + "." + nameof(GetSameAsShipInfo), AppSettings, _serviceProvider);
            }
        }
        /// <summary>
        /// Fills PrimarySalesRepList with each distinct, non-empty CustomerContact value found in
        /// the cached order headers, sorted.
        /// </summary>
        private void GetPrimarySalesRepList()
        {
            // If the header cache is null, the method returns without clearing the list, so the
            // previous contents stay.
            if (StaticData.OrderInfoHeaders is not null)
            {
                // For example, the contacts "B", "", "A", "B" reduce to "A" and "B". Empty and
                // null values are dropped before Distinct runs.
                var salesRepList = StaticData.OrderInfoHeaders
                                             .Where(o => !string.IsNullOrEmpty(o.CustomerContact))
                                             .Select(o => o.CustomerContact)
                                             .Distinct()
                                             .ToList();

                // List<string>.Sort uses the default string comparer, so the order is
                // culture-sensitive.
                salesRepList.Sort();
                PrimarySalesRepList.Clear();
                PrimarySalesRepList.Add(salesRepList);
            }
        }
        /// <summary>
        /// Rebuilds NationalAccountList from the accounts whose RepEmail matches Rep 1's email,
        /// then restores the selection that matches the order's NationalID.
        /// </summary>
        private void LoadNationalAccounts()
        {
            // The list is cleared first, so every exit path below leaves it either empty or
            // holding only the current rep's accounts.
            NationalAccountList.Clear();

            // The email is trimmed before use. A missing contact, a missing email or a
            // whitespace-only email takes the early return.
            string? repEmail = SelectedRep1ContactName?.EmailAddress?.Trim();
            if (string.IsNullOrEmpty(repEmail))
            {
                SelectedNationalAccount = null;
                return;
            }

            var filtered = (StaticData.NationalAccounts ?? new System.Collections.Generic.List<QUANOTO.EcatCloud.Application.Models.NationalAccount>())
                .Where(na => string.Equals(na?.RepEmail?.Trim(), repEmail, StringComparison.OrdinalIgnoreCase))
                .OrderBy(na => na?.AccountName)
                .ToList();

            // IsRep1InCompany is set to true only here. When no accounts match, it keeps whatever
            // value it already had.
            if (filtered.Count > 0)
            {
                NationalAccountList.Add(filtered);
                // If the order has no NationalID, or that ID is not among the rep's accounts,
                // SelectedNationalAccount becomes null.
                SelectedNationalAccount = NationalAccountList.FirstOrDefault(na => na?.NationalAccountId == SelectedOrder?.NationalID);
                IsRep1InCompany = true;
            }
            else
            {
                SelectedNationalAccount = null;
            }
        }

        /// <summary>
        /// Splits commission percentages, stored as strings, across the reps whose company name is
        /// filled in. Rep 1 must be present for any split to apply.
        /// </summary>
        public void SetRepCommission()
        {
            // The conditions are checked from most reps to fewest. All three reps take the
            // 34/33/33 split before any two-rep case is tested.
            bool is3RepsNotEmpty = !string.IsNullOrEmpty(SelectedRep1CompanyName) &&
                                   !string.IsNullOrEmpty(SelectedRep2CompanyName) &&
                                   !string.IsNullOrEmpty(SelectedRep3CompanyName);

            bool is2RepsNotEmpty = !string.IsNullOrEmpty(SelectedRep1CompanyName) &&
                                   !string.IsNullOrEmpty(SelectedRep2CompanyName);

            bool is2RepsNotEmpty13 = !string.IsNullOrEmpty(SelectedRep1CompanyName) &&
                                     !string.IsNullOrEmpty(SelectedRep3CompanyName);

            bool is1RepNotEmpty = !string.IsNullOrEmpty(SelectedRep1CompanyName);

            if (is3RepsNotEmpty)
            {
                // 34 + 33 + 33 = 100. Rep 1 takes the extra point that an even three-way split
                // cannot divide.
                SelectedRepComPer1 = "34";
                SelectedRepComPer2 = "33";
                SelectedRepComPer3 = "33";
            }
            else if (is2RepsNotEmpty)
            {
                SelectedRepComPer1 = "50";
                SelectedRepComPer2 = "50";
                SelectedRepComPer3 = string.Empty;
            }
            else if (is2RepsNotEmpty13)
            {
                SelectedRepComPer1 = "50";
                SelectedRepComPer2 = string.Empty;
                SelectedRepComPer3 = "50";
            }
            else if (is1RepNotEmpty)
            {
                SelectedRepComPer1 = "100";
                SelectedRepComPer2 = string.Empty;
                SelectedRepComPer3 = string.Empty;
            }
            else
            {
                SelectedRepComPer1 = string.Empty;
                SelectedRepComPer2 = string.Empty;
                SelectedRepComPer3 = string.Empty;
            }
        }

        /// <summary>
        /// Holds the latest message set by the name checks. It is reset to null when a check
        /// passes, and it is raised through SetProperty so bindings refresh.
        /// </summary>
        public string? Error { get => _error; set => SetProperty(ref _error, value); }
        /// <summary>
        /// This is the IDataErrorInfo per-property lookup. Rep 1 and the forecaster use the Rep 1
        /// rule, Rep 2 and Rep 3 use the contact-list rule, and any other property name returns an
        /// empty string, meaning no error.
        /// </summary>
        public string? this[string propName]
        {
            get
            {
                string msgText = string.Empty;

                switch (propName)
                {
                    case nameof(Rep1NameTxt):
                        msgText = IsValidNameRep1(Rep1NameTxt);
                        break;
                    case nameof(Rep2NameTxt):
                        msgText = IsValidName(Rep2NameTxt);
                        break;
                    case nameof(Rep3NameTxt):
                        msgText = IsValidName(Rep3NameTxt);
                        break;
                    case nameof(ForecasterNameTxt):
                        msgText = IsValidNameRep1(ForecasterNameTxt);
                        break;
                    default:
                        break;
                }

                return msgText;
            }
        }
        /// <summary>
        /// Checks Rep 1 or the forecaster text for users who are not engineers, developers or
        /// internal. The outcome depends on IsRep1InCompany, which LoadNationalAccounts sets.
        /// </summary>
        private string IsValidNameRep1(string? text)
        {
            string msgText = string.Empty;
            // Engineers, developers and internal users skip the check entirely: they are valid and
            // modified, and Error is left unchanged.
            if (!User.IsEngineer && !User.IsDeveloper && !User.IsInternal)
            {
                // With IsRep1InCompany true, non-empty text passes and empty text fails with the
                // selection message. With IsRep1InCompany false, IsValid keeps its value from the
                // previous check.
                if (!string.IsNullOrEmpty(text) && IsRep1InCompany)
                {
                    IsValid = true;
                }
                else if (string.IsNullOrEmpty(text) && IsRep1InCompany)
                {
                    IsValid = false;
                    msgText = "Rep 1 and Forecaster must be selected.";
                }
                else if (!string.IsNullOrEmpty(text) && IsRep1InCompany)
                {
                    IsValid = false;
                    msgText = "Contact is not valid.";
                }

                // IsModified follows IsValid here. A failed check both records the message in
                // Error and clears the modified flag.
                if (IsValid)
                {
                    IsModified = true;
                    Error = null;
                }
                else
                {
                    IsModified = false;
                    Error = msgText;
                }
            }
            else
            {
                IsValid = true;
                IsModified = true;
            }
            return msgText;
        }
        /// <summary>
        /// Checks that a Rep 2 or Rep 3 name is one of the cached rep contact names, using an
        /// exact, case-sensitive match.
        /// </summary>
        public string IsValidName(string? text)
        {
            string msgText = string.Empty;
            if (!User.IsEngineer && !User.IsDeveloper && !User.IsInternal)
            {
                // The name list is rebuilt from StaticData on every call, so each binding
                // validation rereads the current cache.
                var repNames = StaticData.RepContactRecords.Select(r => r.Name).ToList();
                // Empty text sets no result here, so an empty optional rep keeps the previous
                // IsValid value and returns an empty message.
                if (!string.IsNullOrEmpty(text) && repNames.Contains(text))
                {
                    IsValid = true;
                }
                else if (!string.IsNullOrEmpty(text))
                {
                    IsValid = false;
                    msgText = "Contact is not valid.";
                }

                // This is the same follow-up as the Rep 1 check: Error and IsModified are set from
                // the shared IsValid flag.
                if (IsValid)
                {
                    IsModified = true;
                    Error = null;
                }
                else
                {
                    IsModified = false;
                    Error = msgText;
                }
            }
            else
            {
                IsValid = true;
                IsModified = true;
            }
            return msgText;
        }

        #region predicate
        /// <summary>
        /// Matches a rep order row to the "Rep1" type by comparing its type Id with the Id of the
        /// first type described exactly "Rep1". If no such type exists, the Id's default value is
        /// compared.
        /// </summary>
        private bool HasRep1(RepOrderInfo r)
        {
            return r.RepOrderInfoTypeId == RepOrderInfoTypeList
                                               .Where(a => a.Description == "Rep1")
                                               .Select(c => c.Id)
                                               .FirstOrDefault();
        }
        /// <summary>
        /// Same rule as HasRep1, using the "Rep2" description.
        /// </summary>
        private bool HasRep2(RepOrderInfo r)
        {
            return r.RepOrderInfoTypeId == RepOrderInfoTypeList
                                               .Where(a => a.Description == "Rep2")
                                               .Select(c => c.Id)
                                               .FirstOrDefault();
        }
        /// <summary>
        /// Same rule as HasRep1, using the "Rep3" description.
        /// </summary>
        private bool HasRep3(RepOrderInfo r)
        {
            return r.RepOrderInfoTypeId == RepOrderInfoTypeList
                                               .Where(a => a.Description == "Rep3")
                                               .Select(c => c.Id)
                                               .FirstOrDefault();
        }
        /// <summary>
        /// Same rule as HasRep1, using the "Forecaster" description.
        /// </summary>
        private bool HasForecaster(RepOrderInfo r)
        {
            return r.RepOrderInfoTypeId == RepOrderInfoTypeList
                                               .Where(a => a.Description == "Forecaster")
                                               .Select(c => c.Id)
                                               .FirstOrDefault();
        }
        /// <summary>
        /// Matches a contact by email against Rep1Record, ignoring case but not trimming. A null
        /// contact compares as a null email.
        /// </summary>
        private bool Rep1NameTxtFilter(ContactRecord r)
        {
            return string.Equals(r?.EmailAddress, Rep1Record.ContactEmail, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Matches a contact whose ContactId equals Rep 1's ClientID. Rep1Record must not be null
        /// here.
        /// </summary>
        private bool Rep1DataCompanyFilter(ContactRecord r)
        {
            return r.ContactId == Rep1Record.ClientID;
        }
        /// <summary>
        /// Same as the Rep 1 company match, but against Rep2Record's ClientID.
        /// </summary>
        private bool Rep2DataCompanyFilter(ContactRecord r)
        {
            return r.ContactId == Rep2Record.ClientID;
        }
        /// <summary>
        /// Same as the Rep 1 company match, but against Rep3Record's ClientID.
        /// </summary>
        private bool Rep3DataCompanyFilter(ContactRecord r)
        {
            return r.ContactId == Rep3Record.ClientID;
        }
        /// <summary>
        /// Exact, case-sensitive name match against Rep1Record's ContactName. When both sides are
        /// null the result is true.
        /// </summary>
        private bool Rep1DataNameFilter(ContactRecord r)
        {
            return r?.Name == Rep1Record?.ContactName;
        }
        /// <summary>
        /// Same name rule as Rep 1, against Rep2Record.
        /// </summary>
        private bool Rep2DataNameFilter(ContactRecord r)
        {
            return r?.Name == Rep2Record?.ContactName;
        }
        /// <summary>
        /// Same name rule as Rep 1, against Rep3Record.
        /// </summary>
        private bool Rep3DataNameFilter(ContactRecord r)
        {
            return r?.Name == Rep3Record?.ContactName;
        }
        /// <summary>
        /// Unlike the Rep 1 email match, this one trims both emails and tolerates a null
        /// ForecasterRecord. Two null emails count as equal.
        /// </summary>
        private bool ForecasterNameTxtFilter(ContactRecord r)
        {
            return string.Equals(r?.EmailAddress?.Trim(), ForecasterRecord?.ContactEmail?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
