/*
 * Resolves the country and state selections for each address block (customer, engineer,
 * contractors, job location, property owner, shipping, surety) by matching stored short-name codes
 * from the selected order and its credit info against lookup lists. It also handles navigation:
 * when the view is entered and left, it sends paired visibility messages for the left navigation
 * and menu bar, with the values swapped between the two hooks so one undoes the other. It stores
 * an opaque view-state object that navigation can save and hand back.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Extensions;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    /// <summary>
    /// ViewModel for order information display
    /// </summary>
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {

        /// <summary>
        /// SelectedOrder must be set before this runs because it is dereferenced directly, while
        /// CreditInfo may be null. If CreditInfo is null, each CreditInfo?. code reads as null and
        /// counts as empty, so those countries fall back to _defaultCountry and those states to a
        /// new State(). The SubSubContractor pair is read from the PrimeContractor fields.
        /// </summary>
        private void LoadCountrtyAndState() { 
            // For countries, an empty code selects _defaultCountry. A non-empty code with no
            // matching ShortName in the list yields null from FirstOrDefault, not the default.
            SelectedCountry = !string.IsNullOrEmpty(SelectedOrder.CustomerCountry) ? AvailableCountries.Where(s => s.ShortName == SelectedOrder.CustomerCountry).FirstOrDefault() : _defaultCountry; 
            SelectedEngCountry = !string.IsNullOrEmpty(SelectedOrder.EngCountry) ? AvailableEngCountries.Where(s => s.ShortName == SelectedOrder.EngCountry).FirstOrDefault() : _defaultCountry;
            SelectedGenContractorCountry = !string.IsNullOrEmpty(CreditInfo?.ContractorCountry) ? AvailableGenCountries.Where(s => s.ShortName == CreditInfo?.ContractorCountry).FirstOrDefault() : _defaultCountry;
            SelectedJobLocationCountry = !string.IsNullOrEmpty(CreditInfo?.JobLocationCountry) ? AvailableJobCountries.Where(s => s.ShortName == CreditInfo?.JobLocationCountry).FirstOrDefault() : _defaultCountry;
            SelectedPropertyCountry = !string.IsNullOrEmpty(CreditInfo?.OwnerCountry) ? AvailablePropCountries.Where(s => s.ShortName == CreditInfo?.OwnerCountry).FirstOrDefault() : _defaultCountry;
            SelectedShipCountry = !string.IsNullOrEmpty(SelectedOrder.ShipCountry) ? AvailableShipCountries.Where(s => s.ShortName == SelectedOrder.ShipCountry).FirstOrDefault() : _defaultCountry;
            SelectedSubContractorCountry = !string.IsNullOrEmpty(CreditInfo?.SubContractorCountry) ? AvailableSubCountries.Where(s => s.ShortName == CreditInfo?.SubContractorCountry).FirstOrDefault() : _defaultCountry;
            SelectedSubSubContractorCountry = !string.IsNullOrEmpty(CreditInfo?.PrimeContractorCountry) ? AvailableSubSubCountries.Where(s => s.ShortName == CreditInfo?.PrimeContractorCountry).FirstOrDefault() : _defaultCountry;
            SelectedSuretyCountry = !string.IsNullOrEmpty(CreditInfo?.SuretyCountry) ? AvailableSuretyCountries.Where(s => s.ShortName == CreditInfo?.SuretyCountry).FirstOrDefault() : _defaultCountry;
            // For states, an empty code selects a fresh State() rather than null. A non-empty code
            // yields the matching entry, or null if there is no match or the Available*States list
            // is null. Matching uses whatever the state lists hold when this method runs.
            SelectedState = string.IsNullOrEmpty(SelectedOrder.CustomerState) ? new State() : AvailableStates?.Where(s => s.ShortName == SelectedOrder.CustomerState).FirstOrDefault();
            SelectedEngState = string.IsNullOrEmpty(SelectedOrder.EngState) ? new State() : AvailableEngStates?.Where(s => s.ShortName == SelectedOrder.EngState).FirstOrDefault();
            SelectedGenContractorState = string.IsNullOrEmpty(CreditInfo?.ContractorState) ? new State() : AvailableGenStates?.Where(s => s.ShortName == CreditInfo?.ContractorState).FirstOrDefault();
            SelectedJobLocationState = string.IsNullOrEmpty(CreditInfo?.JobLocationState) ? new State() : AvailableJobStates?.Where(s => s.ShortName == CreditInfo?.JobLocationState).FirstOrDefault();
            SelectedPropertyState = string.IsNullOrEmpty(CreditInfo?.OwnerState) ? new State() : AvailablePropStates?.Where(s => s.ShortName == CreditInfo?.OwnerState).FirstOrDefault();
            SelectedShipState = string.IsNullOrEmpty(SelectedOrder.ShipState) ? new State() : AvailableShipStates?.Where(s => s.ShortName == SelectedOrder.ShipState).FirstOrDefault();
            SelectedSubContractorState = string.IsNullOrEmpty(CreditInfo?.SubContractorState) ? new State() : AvailableSubStates?.Where(s => s.ShortName == CreditInfo?.SubContractorState).FirstOrDefault();
            SelectedSubSubContractorState = string.IsNullOrEmpty(CreditInfo?.PrimeContractorState) ? new State() : AvailableSubSubStates?.Where(s => s.ShortName == CreditInfo?.PrimeContractorState).FirstOrDefault();
            SelectedSuretyState = string.IsNullOrEmpty(CreditInfo?.SuretyState) ? new State() : AvailableSuretyStates?.Where(s => s.ShortName == CreditInfo?.SuretyState).FirstOrDefault();
        }  


        /// <summary>
        /// Returns whatever object was last passed to SetViewState, or null if it was never called.
        /// </summary>
        public object GetViewState()
        {
            return _viewState;
        }

        /// <summary>
        /// Does nothing when the view is returned to.
        /// </summary>
        public void OnNavigatedBack(object parameter = null)
        {
        }
        /// <summary>
        /// Sends visibility messages for the left navigation and menu bar when this view becomes
        /// active. OnNavigatingFrom sends the same pair with the two Visibility values swapped.
        /// </summary>
        public void OnNavigatedTo(object parameter = null)
        {
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Visible, Visibility.Collapsed));
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", Visibility.Visible, Visibility.Collapsed));
        }
        /// <summary>
        /// Mirrors OnNavigatedTo with the Visibility arguments reversed, so the other views get
        /// their left navigation and menu bar back.
        /// </summary>
        public void OnNavigatingFrom(object parameter = null)
        {
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Collapsed, Visibility.Visible));
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", Visibility.Collapsed, Visibility.Visible));
        }
        /// <summary>
        /// Does nothing before navigation arrives.
        /// </summary>
        public void OnNavigatingTo(object parameter = null)
        {
        }
        /// <summary>
        /// Virtual so derived view models can change how the state is kept. The base version only
        /// stores the reference, without copying or checking it.
        /// </summary>
        public virtual void SetViewState(object viewState) {
            _viewState = viewState;
        }
    }
}
