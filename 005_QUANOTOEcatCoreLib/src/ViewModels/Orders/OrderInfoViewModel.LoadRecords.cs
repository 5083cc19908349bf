/*
 * Loads an order's rep assignments into the view model's bindable state and fills the
 * address-section country and state pickers. LoadRepRecords first repairs zero account IDs through
 * FixAccountID, because both methods change the same SelectedOrder.RepOrderInfos entries and the
 * selections read afterwards should see the repaired IDs. It then picks the Rep1, Rep2, Rep3 and
 * Forecaster records by type description and builds the Rep1 contact list. It also sets the
 * selected percentage, account, company and contact values from those records.
 * LoadCountryAndStatesInitDefault is independent of that flow and reads only StaticData and
 * _defaultCountry.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.Input;
using DocumentFormat.OpenXml.Bibliography;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    // ══════════════════════════════════════════════════════════════════════════
    //  OrderInfoViewModel.cs
    // ══════════════════════════════════════════════════════════════════════════
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Methods
        private void LoadRepRecords()
        {
           
            // Only runs the repair when at least one rep entry still has AccountID 0, so orders
            // with complete IDs skip the StaticData scan.
            if (SelectedOrder?.RepOrderInfos != null && SelectedOrder.RepOrderInfos.Any(r => r.AccountID == 0))
            {
                FixAccountID();
            }

            // The type list and both contact sources fall back to empty collections, so the
            // lookups and Any calls below run on empty data instead of null.
            RepOrderInfoTypeList = OrderRepo.GetEntities<RepOrderInfoType>() ?? [];
            var contacts = StaticData.RepContactRecords ?? [];
            var userCompanyContacts = StaticData.UsersCompanyUserRecords ?? [];
            // The inner query turns the description "Rep1" into its type Id, and the outer query
            // takes the first rep entry with that Id. If no type has that description, the inner
            // query yields the default Id and the outer one compares against that value.
            Rep1Record = SelectedOrder.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == RepOrderInfoTypeList.Where(a => a.Description == "Rep1").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();
            Rep2Record = SelectedOrder.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == RepOrderInfoTypeList.Where(a => a.Description == "Rep2").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();
            Rep3Record = SelectedOrder.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == RepOrderInfoTypeList.Where(a => a.Description == "Rep3").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();
            ForecasterRecord = SelectedOrder.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == RepOrderInfoTypeList.Where(a => a.Description == "Forecaster").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();
            Rep2ContactNameList = contacts;
            Rep3ContactNameList = contacts;


            // IsRep1InCompany is only reassigned when Rep1 has an email, so without one it keeps
            // whatever value it already held.
            if (!string.IsNullOrEmpty(Rep1Record?.ContactEmail))
            {
                IsRep1InCompany =
                    userCompanyContacts.Any(r => string.Equals(r?.EmailAddress, Rep1Record.ContactEmail, StringComparison.OrdinalIgnoreCase)) ||
                    string.Equals(StaticData.UserContactRecord?.EmailAddress, Rep1Record.ContactEmail, StringComparison.OrdinalIgnoreCase);
            }

            // ✅ If they ARE in the company, show only company user contacts
            if (IsRep1InCompany && userCompanyContacts.Count > 0)
            {
                // GroupBy keeps the first entry in source order for each ContactId before sorting
                // by name. For example, two company entries with ContactId 7 collapse to the one
                // listed earlier.
                Rep1ContactNameList = userCompanyContacts
                    .Where(c => c != null)
                    .GroupBy(c => c.ContactId)
                    .Select(g => g.First())                          // 🔑 Keep ONE entry per contact
                    .OrderBy(c => c.Name)
                    .ToList() ?? [];
            }
            else
            {
                // ❌ NOT in company — build combined username/contact list
                Rep1ContactNameList = [];

                // Always add all company user contacts first
                foreach (var uc in userCompanyContacts)
                {
                    // Company contacts are added first, so the later GroupBy keeps these entries
                    // over order or forecaster contacts that share a ContactId.
                    Rep1ContactNameList.Add(uc);
                }

                // Add the order's assigned contact
                if (Rep1Record != null && !string.IsNullOrEmpty(Rep1Record.ContactEmail))
                {
                    // The order's contact is found by matching Rep1Record.ClientID to ContactId,
                    // even though the surrounding check only tests the email.
                    var repContact = contacts.FirstOrDefault(r => r.ContactId == Rep1Record.ClientID);
                    if (repContact != null)
                    {
                        Rep1ContactNameList.Add(repContact);
                    }
                }

                // Add the forecaster's contact if not already present
                if (ForecasterRecord != null && !Rep1ContactNameList.Any(r => r.ContactId == ForecasterRecord.ClientID))
                {
                    // The forecaster is looked up by ClientID here, unlike
                    // SelectedForecasterContactName below, which matches by email.
                    var forecasterContact = contacts.FirstOrDefault(r => r.ContactId == ForecasterRecord.ClientID);
                    if (forecasterContact != null)
                    {
                        Rep1ContactNameList.Add(forecasterContact);
                    }
                }

                // Deduplicate by ContactId and sort final list by name
                Rep1ContactNameList = Rep1ContactNameList
                    .Where(c => c != null)
                    .GroupBy(c => c.ContactId)
                    .Select(g => g.First())
                    .OrderBy(c => c.Name)
                    .ToList() ?? [];
            }

            // Final safety net: never leave the list empty, but don't overwrite valid data
            if (Rep1ContactNameList == null || Rep1ContactNameList.Count == 0)
            {
                // The fallback uses every rep contact, deduplicated and sorted the same way as the
                // branches above.
                Rep1ContactNameList = contacts
                    .Where(c => c != null)
                    .GroupBy(c => c.ContactId)
                    .Select(g => g.First())
                    .OrderBy(c => c.Name)
                    .ToList() ?? [];
            }

            // ── Percentages ──
            SelectedRepComPer1 = Rep1Record?.RepComPer.ToString();
            // The null-conditional operator yields null when the record is missing, so the
            // percentage field is cleared rather than set to "0".
            SelectedRepComPer2 = Rep2Record?.RepComPer.ToString();
            SelectedRepComPer3 = Rep3Record?.RepComPer.ToString();

            // ── Account IDs ──
            SelectedRep1 = Rep1Record?.AccountID;
            // Account IDs are read after FixAccountID, so an entry repaired above shows its firm's
            // account number here.
            SelectedRep2 = Rep2Record?.AccountID;
            SelectedRep3 = Rep3Record?.AccountID;

            // ── Company names ──
            SelectedRep1CompanyName = Rep1Record?.CompanyName;
            SelectedRep2CompanyName = Rep2Record?.CompanyName;
            SelectedRep3CompanyName = Rep3Record?.CompanyName;

            // ── Contact names (match by name) ──
            SelectedRep1ContactName = contacts.FirstOrDefault(r => r?.Name == Rep1Record?.ContactName);
            SelectedRep2ContactName = contacts.FirstOrDefault(r => r?.Name == Rep2Record?.ContactName);
            SelectedRep3ContactName = contacts.FirstOrDefault(r => r?.Name == Rep3Record?.ContactName);
            // Runs after the rep account and company selections above are assigned.
            LoadNationalAccounts();

            // ── Forecaster ──
            // Match by email instead of ContactId because ForecasterRecord.ClientID can be stale
            // (it reflects the previously selected contact, not the currently loaded one).
            SelectedForecasterContactName = contacts.FirstOrDefault(r =>
                !string.IsNullOrWhiteSpace(ForecasterRecord?.ContactEmail) &&
                string.Equals(
                    r?.EmailAddress?.Trim(),
                    ForecasterRecord?.ContactEmail?.Trim(),
                    StringComparison.OrdinalIgnoreCase));

            // The company name comes straight from the record. It is not looked up in the contact
            // list.
            SelectedForecasterCompanyName = ForecasterRecord?.CompanyName;

        }

        /// <summary>
        /// Changes the order's rep entries in place. Each entry with AccountID 0 takes the account
        /// number of the first rep contact whose firm Name exactly equals the entry's CompanyName.
        /// Entries with no matching firm or a null account number keep 0.
        /// </summary>
        private void FixAccountID()
        {
            foreach (var repInfo in SelectedOrder.RepOrderInfos)
            {
                if (repInfo.AccountID == 0)
                {
                    // Reads StaticData.RepContactRecords directly, without the empty fallback that
                    // LoadRepRecords uses.
                    var repFirm = StaticData.RepContactRecords.Where(r => r.RepFirmRecord?.Name== repInfo.CompanyName).FirstOrDefault();
                    if (repFirm != null)
                    {
                        if (repFirm.RepFirmRecord?.AccountNumber != null)
                            repInfo.AccountID = repFirm.RepFirmRecord.AccountNumber.ToInt32();
                    }
                }
            }
        }
        private void LoadCountryAndStatesInitDefault()
        {
            // Each ToList call builds a separate list, so the sections do not share one list
            // instance, although they hold the same country objects.
            AvailableCountries = StaticData.Countries.ToList();

            AvailableEngCountries = StaticData.Countries.ToList();
            AvailableGenCountries = StaticData.Countries.ToList();
            AvailableJobCountries = StaticData.Countries.ToList();
            AvailablePropCountries = StaticData.Countries.ToList();
            AvailableShipCountries = StaticData.Countries.ToList();
            AvailableSubCountries = StaticData.Countries.ToList();
            AvailableSubSubCountries = StaticData.Countries.ToList();
            AvailableSuretyCountries = StaticData.Countries.ToList();

            // Every state list starts filtered to _defaultCountry.Id, which must be set before
            // this runs. For example, if the default country's Id is 1, each section lists only
            // states whose CountryId is 1.
            AvailableStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableEngStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableGenStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableJobStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailablePropStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableShipStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableSubStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableSubSubStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();
            AvailableSuretyStates = StaticData.States.Where(c => c.CountryId == _defaultCountry.Id).ToList();

        }

        #endregion

    }
}
