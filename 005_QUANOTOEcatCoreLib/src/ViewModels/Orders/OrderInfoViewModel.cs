/*
 * A view model for editing one order header. Most order fields are exposed as bindable properties
 * that read straight from SelectedOrder and write back to it. Along the way it converts the
 * order's integer flags to bools and its string shipping charge to a decimal. Most setters go
 * through SetProperty, and many set IsModified only when the value actually changed, so edits can
 * be tracked. Assigning SelectedOrder normalizes its SpecialNotes and re-announces the disclaimer
 * and customer-notes views derived from them. Net item price and description edits all go through
 * HandleNetItemsChanged, which drops the disclaimer or opens the disclaimer dialog. The remaining
 * members hold per-address country and state lists, rep and contact selections, and picker
 * collections.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models;
using ValbeTra.JobManagerClientWrapper;
using QUANOTO.Extensions;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using Country = QUANOTO.Models.Ecat32Db.Country;
using NationalAccount = QUANOTO.EcatCloud.Application.Models.NationalAccount;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
	public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
	{
		public INavigationService NavigationService { get; set; }

		private readonly IServiceProvider _serviceProvider;

		/// <summary>
		/// Resolved from the static DataService on every access, so it always follows whatever
		/// repository DataService holds at that moment rather than one captured when the view model
		/// was built.
		/// </summary>
		private static IOrderRepository OrderRepo => DataService.OrderRepo;
		/// <summary>
		/// Plain auto-property with no change notification, so bindings only see the value present
		/// when they first read it.
		/// </summary>
		public bool IsNewOrder { get; set; }

		#region Rep Record Mgmt

		private RepOrderInfo _rep1Record;
		/// <summary>
		/// The three rep record setters share one pattern: SetProperty returns true only when the
		/// reference changes, and only then is IsModified raised, so re-assigning the same record
		/// leaves the order unmodified.
		/// </summary>
		public RepOrderInfo Rep1Record
		{
			get { return _rep1Record; }
			set
			{
				if (SetProperty(ref _rep1Record, value))
				{
					IsModified = true;
				}
			}
		}

		private RepOrderInfo _rep2Record;
		public RepOrderInfo Rep2Record
		{
			get { return _rep2Record; }
			set
			{
				if (SetProperty(ref _rep2Record, value))
				{
					IsModified = true;
				}
			}
		}

		private RepOrderInfo _rep3Record;
		public RepOrderInfo Rep3Record
		{
			get { return _rep3Record; }
			set
			{
				if (SetProperty(ref _rep3Record, value))
				{
					IsModified = true;
				}
			}
		}
		#endregion Rep Record Mgmt

		#region Credit Info
		private object _viewState;
		private CreditInfo _creditInfo;
		/// <summary>
		/// Unlike the rep records, replacing CreditInfo never sets IsModified, so swapping it does
		/// not count as an edit to the order.
		/// </summary>
		public CreditInfo CreditInfo
		{
			get { return _creditInfo; }
			set
			{
				SetProperty(ref _creditInfo, value);
			}
		}

		/// <summary>
		/// Static pass-throughs read from StaticData on each access; being static, they raise no
		/// change notifications of their own.
		/// </summary>
		public static string CreditInfoMsg1 => StaticData.CreditInfoMsg1;

		public static string CreditInfoMsg2 => StaticData.CreditInfoMsg2;

		#endregion Credit Info

		private OrderHeader _selectedOrder;
		/// <summary>
		/// The out flag from NormalizeLegacy reports whether anything changed. Only then is the
		/// text written back and IsModified set, so loading an already-normalized order leaves it
		/// unmodified.
		/// </summary>
		public OrderHeader SelectedOrder
		{
			get { return _selectedOrder; }
			set
			{
				if (SetProperty(ref _selectedOrder, value))
				{
					// Normalize legacy SpecialNotes and write back once if anything changed.
					if (_selectedOrder != null)
					{
						var normalized = Ecat.CoreLib.Helpers.SpecialNotesHelper.NormalizeLegacy(
							_selectedOrder.SpecialNotes, out var applyNormalization);
						if (applyNormalization)
						{
							_selectedOrder.SpecialNotes = normalized;
							this.IsModified = true;
						}
					}

					// DisclaimerText, HasDisclaimer and CustomerNotes are all computed from
					// SelectedOrder.SpecialNotes. They must be re-announced whenever the order is
					// replaced, and this runs after normalization so bindings read the normalized
					// text.
					OnPropertyChanged(nameof(DisclaimerText));
					OnPropertyChanged(nameof(HasDisclaimer));
					OnPropertyChanged(nameof(CustomerNotes));
				}
			}
		}

		/// <summary>
		/// Null-conditional access passes null to the helper when no order is selected.
		/// </summary>
		public string DisclaimerText
			=> Ecat.CoreLib.Helpers.SpecialNotesHelper.GetDisclaimer(SelectedOrder?.SpecialNotes);

		/// <summary>
		/// Recomputed on every read, so it depends on the notifications raised alongside
		/// DisclaimerText to refresh bindings.
		/// </summary>
		public bool HasDisclaimer
			=> !string.IsNullOrEmpty(DisclaimerText);

		public string CustomerNotes
		{
			get => Ecat.CoreLib.Helpers.SpecialNotesHelper.GetCustomerNotes(SelectedOrder?.SpecialNotes);
			// Rebuilds SpecialNotes by combining the current disclaimer with the new notes, so
			// editing customer notes keeps the disclaimer part. When the combined text equals the
			// stored text, nothing is written and IsModified is left alone. Does nothing while no
			// order is selected.
			set
			{
				if (SelectedOrder == null) return;
				var newValue = Ecat.CoreLib.Helpers.SpecialNotesHelper.Combine(
					Ecat.CoreLib.Helpers.SpecialNotesHelper.GetDisclaimer(SelectedOrder.SpecialNotes),
					value);
				if (newValue != SelectedOrder.SpecialNotes)
				{
					SelectedOrder.SpecialNotes = newValue;
					IsModified = true;
				}
			}
		}

		/// <summary>
		/// The price getters copy the order's value into the backing field on every read. The field
		/// therefore mirrors the model, and SetProperty compares new input against the current
		/// model value. Reading these properties requires a non-null SelectedOrder.
		/// </summary>
		private decimal _netItem1Price1;
		
		public decimal NetItem1Price1
		{

			get => _netItem1Price1 = SelectedOrder.NetItem1_Price;

			set
			{
				// Adding 0.00M raises the decimal's scale to at least two places without changing
				// its value, e.g. 5M becomes 5.00M while 5.125M stays 5.125M. Since 5.00M equals
				// 5M, re-entering the same amount at a different scale is not a change. The price
				// setters do not set IsModified themselves.
				if(SetProperty(ref _netItem1Price1, value+0.00M))
				{
					SelectedOrder.NetItem1_Price = value + 0.00M;
					// Runs after the model is updated so the net item checks see the new price.
					HandleNetItemsChanged();
				}
			}
		}
		
		private decimal _netItem1Price2;
		
		public decimal NetItem1Price2
		{

			get => _netItem1Price2 = SelectedOrder.NetItem2_Price;

			set
			{
				if (SetProperty(ref _netItem1Price2, value+0.00M))
				{
					SelectedOrder.NetItem2_Price = value + 0.00M;
					HandleNetItemsChanged();
				}
			}
		}

		private decimal _netItemPrice3;
		
		public decimal NetItem1Price3
		{

			get => _netItemPrice3 = SelectedOrder.NetItem3_Price;

			set
			{
				if (SetProperty(ref _netItemPrice3, value+0.00M))
				{
					SelectedOrder.NetItem3_Price = value + 0.00M;
					HandleNetItemsChanged();
				}
			}
		}

		private decimal _netItem1Price4;
		
		public decimal NetItem1Price4
		{

			get => _netItem1Price4 = SelectedOrder.NetItem4_Price;

			set
			{
				if (SetProperty(ref _netItem1Price4, value+0.00M))
				{
					SelectedOrder.NetItem4_Price = value + 0.00M;
					HandleNetItemsChanged();
				}
			}
		}

		private string _netItem1Desc;

		/// <summary>
		/// The description setters match the price setters, except that they set IsModified
		/// directly before calling HandleNetItemsChanged.
		/// </summary>
		public string NetItem1Desc
		{
			get => _netItem1Desc = SelectedOrder.NetItem1_Desc;

			set
			{
				if (SetProperty(ref _netItem1Desc, value))
				{
					SelectedOrder.NetItem1_Desc = value;
					this.IsModified = true;
					HandleNetItemsChanged();
				}
			}
		}

		private string _netItem2Desc;
		
		public string NetItem2Desc
		{
			get => _netItem2Desc = SelectedOrder.NetItem2_Desc;

			set
			{
				if (SetProperty(ref _netItem2Desc, value))
				{
					SelectedOrder.NetItem2_Desc = value;
					this.IsModified = true;
					HandleNetItemsChanged();
				}
			}
		}

		private string _netItem3Desc;
		
		public string NetItem3Desc
		{
			get => _netItem3Desc = SelectedOrder.NetItem3_Desc;

			set
			{
				if (SetProperty(ref _netItem3Desc, value))
				{
					SelectedOrder.NetItem3_Desc = value;
					this.IsModified = true;
					HandleNetItemsChanged();
				}
			}
		}

		private string _netItem4Desc;
		
		public string NetItem4Desc
		{
			get => _netItem4Desc = SelectedOrder.NetItem4_Desc;

			set
			{
				if (SetProperty(ref _netItem4Desc, value))
				{
					SelectedOrder.NetItem4_Desc = value;
					this.IsModified = true;
					HandleNetItemsChanged();
				}
			}
		}

		private decimal _shippingCharge;
		
		public decimal ShippingCharge
		{

			// The order keeps the shipping charge as a string. The getter converts it with the
			// ToDecimal extension, and the setter stores the decimal's ToString form, which
			// follows the current culture. Changing it does not set IsModified.
			get => _shippingCharge = SelectedOrder.ShippingCharge.ToDecimal();

			set
			{
				if (SetProperty(ref _shippingCharge, value))
				{
					SelectedOrder.ShippingCharge = _shippingCharge.ToString();
				}
			}
		}
		
		private bool _buy_Resell;
		
		/// <summary>
		/// The order stores these flags as integers and only 1 reads as true, so a stored 2 shows
		/// as unchecked. The setters write back 1 or 0 and mark the order modified.
		/// </summary>
		public bool Buy_Resell
		{
			get => _buy_Resell = SelectedOrder.Buy_Resell == 1;

			set
			{
				if (SetProperty(ref _buy_Resell, value))
				{
					SelectedOrder.Buy_Resell = value ? 1 : 0;
					this.IsModified = true;
				}
			}
		}
		
		private bool _directSell;
		
		public bool DirectSell
		{
			get => _directSell = SelectedOrder.DirectSell == 1;

			set
			{
				if (SetProperty(ref _directSell, value))
				{
					SelectedOrder.DirectSell = value ? 1 : 0;
					this.IsModified = true;
				}
			}
		}

		private string _marketingCode;
		
		public string MarketingCode
		{
			get => _marketingCode = SelectedOrder.MarketingCode;

			set
			{
				if (SetProperty(ref _marketingCode, value))
				{
					SelectedOrder.MarketingCode = value?.ToString();
					this.IsModified = true;
				}
			}
		}
		
		private bool _newConstruction ;
		
		public bool NewConstruction
		{
			get => _newConstruction = SelectedOrder.NewConstruction == 1;

			set
			{
				if (SetProperty(ref _newConstruction, value))
				{
					SelectedOrder.NewConstruction = value ? 1 : 0;
					this.IsModified = true;
				}
			}
		}
		private bool _renovation;
		public bool Renovation
		{
			get => _renovation = SelectedOrder.Renovation == 1;

			set
			{
				if (SetProperty(ref _renovation, value))
				{
					SelectedOrder.Renovation = value ? 1 : 0;
					this.IsModified = true;
				}
			}
		}
		
		private bool _isPrePay;
		
		public bool IsPrePay
		{
			get => _isPrePay = SelectedOrder.IsPrePay == 1;

			set
			{
				if (SetProperty(ref _isPrePay, value))
				{
					SelectedOrder.IsPrePay = value ? 1 : 0;
					this.IsModified = true;
				}
			}
		}

		private string _surchargePct;

		private bool _requiresUnitPriceUpdate;
		/// <summary>
		/// Held as text in the view model; the getter returns the last entered string, not the
		/// order's numeric SurchargePct.
		/// </summary>
		public string SurchargePct
		{
			get => _surchargePct;
			set
			{
				if (SetProperty(ref _surchargePct, value))
				{
					// Parsing follows the current culture. When the text does not parse (for
					// example "abc" or an empty string), the order keeps its previous
					// SurchargePct, yet IsModified and the unit-price flag are still set.
					if (double.TryParse(value, out var surchargePct))
						_selectedOrder.SurchargePct = surchargePct;
					this.IsModified = true;

					// Mark for a later unit price update instead of recalculating here.
					_requiresUnitPriceUpdate = true;
				}
			}
		}

		#region validators

		/// <summary>
		/// Counts only descriptions, not prices: an order with a price of 10 but all descriptions
		/// blank returns false here.
		/// </summary>
		private bool ShowNetItemsDisclaimer()
		{
			// Trigger if at least one non-empty desc exists AND there is no
			// existing disclaimer body to extend.
			bool hasDesc =
				!string.IsNullOrWhiteSpace(SelectedOrder.NetItem1_Desc)
				|| !string.IsNullOrWhiteSpace(SelectedOrder.NetItem2_Desc)
				|| !string.IsNullOrWhiteSpace(SelectedOrder.NetItem3_Desc)
				|| !string.IsNullOrWhiteSpace(SelectedOrder.NetItem4_Desc);

			bool hasExistingDisclaimer =
				!string.IsNullOrEmpty(Ecat.CoreLib.Helpers.SpecialNotesHelper.GetDisclaimer(SelectedOrder.SpecialNotes));

			return hasDesc && !hasExistingDisclaimer;
		}

		/// <summary>
		/// Shared entry point for every net item setter. Stale disclaimers are removed first. The
		/// dialog opens only when ValidateNetItems passes and ShowNetItemsDisclaimer finds a
		/// description with no disclaimer yet, so an order that already carries one is not prompted
		/// again.
		/// </summary>
		private void HandleNetItemsChanged()
		{
			RemoveDisclaimerIfNoNetItems();

			if (ValidateNetItems() && ShowNetItemsDisclaimer())
			{
				OpenDisclaimerDialog();
			}
		}

		/// <summary>
		/// Unlike ShowNetItemsDisclaimer, this also treats any non-zero price as a net item. The
		/// disclaimer is dropped only when all four descriptions are blank or whitespace and all
		/// four prices are zero.
		/// </summary>
		private void RemoveDisclaimerIfNoNetItems()
		{
			if (SelectedOrder == null)
			{
				return;
			}

			bool hasAnyNetItem =
				!string.IsNullOrWhiteSpace(SelectedOrder.NetItem1_Desc) ||
				!string.IsNullOrWhiteSpace(SelectedOrder.NetItem2_Desc) ||
				!string.IsNullOrWhiteSpace(SelectedOrder.NetItem3_Desc) ||
				!string.IsNullOrWhiteSpace(SelectedOrder.NetItem4_Desc) ||
				SelectedOrder.NetItem1_Price != 0 ||
				SelectedOrder.NetItem2_Price != 0 ||
				SelectedOrder.NetItem3_Price != 0 ||
				SelectedOrder.NetItem4_Price != 0;

			if (hasAnyNetItem)
			{
				return;
			}

			if (string.IsNullOrEmpty(Ecat.CoreLib.Helpers.SpecialNotesHelper.GetDisclaimer(SelectedOrder.SpecialNotes)))
			{
				return;
			}

			// Net items were empty but a disclaimer was present —
			// drop the disclaimer.
			var customerNotes = Ecat.CoreLib.Helpers.SpecialNotesHelper.GetCustomerNotes(SelectedOrder.SpecialNotes);
			// Combining an empty disclaimer with the existing customer notes rebuilds SpecialNotes
			// without its disclaimer part.
			var cleaned = Ecat.CoreLib.Helpers.SpecialNotesHelper.Combine(string.Empty, customerNotes);

			// SpecialNotes is changed on the model rather than through a bound property, so the
			// derived properties are re-announced by hand.
			if (cleaned != SelectedOrder.SpecialNotes)
			{
				SelectedOrder.SpecialNotes = cleaned;
				IsModified = true;
				OnPropertyChanged(nameof(DisclaimerText));
				OnPropertyChanged(nameof(HasDisclaimer));
				OnPropertyChanged(nameof(CustomerNotes));
			}
		}
		#endregion validators

		#region country

		/// <summary>
		/// Each address role below has a Country list and a State list. These setters only replace
		/// and announce the list and never mark the order modified.
		/// </summary>
		private List<Country> _availableCountries;
		public List<Country> AvailableCountries
		{
			get { return _availableCountries; }
			set
			{
				SetProperty(ref _availableCountries, value);
			}
		}

		private List<State> _availableStates;
		public List<State> AvailableStates
		{
			get { return _availableStates; }
			set
			{
				SetProperty(ref _availableStates, value);
			}
		}

		/// <summary>
		/// readonly, so it can only be assigned during construction and stays fixed for the life of
		/// the instance.
		/// </summary>
		private readonly Country _defaultCountry;

		private List<Country> _availableShipCountries;
		public List<Country> AvailableShipCountries
		{
			get { return _availableShipCountries; }
			set
			{
				SetProperty(ref _availableShipCountries, value);
			}
		}

		private List<State> _availableShipStates;
		public List<State> AvailableShipStates
		{
			get { return _availableShipStates; }
			set
			{
				SetProperty(ref _availableShipStates, value);
			}
		}

		private List<Country> _availableEngCountries;
		public List<Country> AvailableEngCountries
		{
			get { return _availableEngCountries; }
			set
			{
				SetProperty(ref _availableEngCountries, value);
			}
		}

		private List<State> _availableEngStates;
		public List<State> AvailableEngStates
		{
			get { return _availableEngStates; }
			set
			{
				SetProperty(ref _availableEngStates, value);
			}
		}

		private List<Country> _availablePropCountries;
		public List<Country> AvailablePropCountries
		{
			get { return _availablePropCountries; }
			set
			{
				SetProperty(ref _availablePropCountries, value);
			}
		}

		private List<State> _availablePropStates;
		public List<State> AvailablePropStates
		{
			get { return _availablePropStates; }
			set
			{
				SetProperty(ref _availablePropStates, value);
			}
		}

		private List<Country> _availableGenCountries;
		public List<Country> AvailableGenCountries
		{
			get { return _availableGenCountries; }
			set
			{
				SetProperty(ref _availableGenCountries, value);
			}
		}

		private List<State> _availableGenStates;
		public List<State> AvailableGenStates
		{
			get { return _availableGenStates; }
			set
			{
				SetProperty(ref _availableGenStates, value);
			}
		}

		private List<Country> _availableSubCountries;
		public List<Country> AvailableSubCountries
		{
			get { return _availableSubCountries; }
			set
			{
				SetProperty(ref _availableSubCountries, value);
			}
		}

		private List<State> _availableSubStates;
		public List<State> AvailableSubStates
		{
			get { return _availableSubStates; }
			set
			{
				SetProperty(ref _availableSubStates, value);
			}
		}

		private List<Country> _availableSubSubCountries;
		public List<Country> AvailableSubSubCountries
		{
			get { return _availableSubSubCountries; }
			set
			{
				SetProperty(ref _availableSubSubCountries, value);
			}
		}

		private List<State> _availableSubSubStates;
		public List<State> AvailableSubSubStates
		{
			get { return _availableSubSubStates; }
			set
			{
				SetProperty(ref _availableSubSubStates, value);
			}
		}

		private List<Country> _availableJobCountries;
		public List<Country> AvailableJobCountries
		{
			get { return _availableJobCountries; }
			set
			{
				SetProperty(ref _availableJobCountries, value);
			}
		}

		private List<State> _availableJobStates;
		public List<State> AvailableJobStates
		{
			get { return _availableJobStates; }
			set
			{
				SetProperty(ref _availableJobStates, value);
			}
		}

		private List<Country> _availableSuretyCountries;
		public List<Country> AvailableSuretyCountries
		{
			get { return _availableSuretyCountries;}
			set
			{
				SetProperty(ref _availableSuretyCountries , value) ;
			}
		}

		private List<State> _availableSuretyStates;
		public List<State> AvailableSuretyStates
		{
			get { return _availableSuretyStates; }
			set
			{
				SetProperty(ref _availableSuretyStates, value);
			}
		}

		#endregion country

		#region Other Various Prop
		private bool _isMultiplierPerLine;
		/// <summary>
		/// These option flags only store and announce their value; they do not touch SelectedOrder
		/// or IsModified.
		/// </summary>
		public bool IsMultiplierPerLine
		{
			get { return _isMultiplierPerLine; }
			set
			{
				SetProperty(ref _isMultiplierPerLine, value);
			}
		}

		private bool _isShipDatePerJob;
		public bool IsShipDatePerJob
		{
			get { return _isShipDatePerJob; }
			set
			{
				SetProperty(ref _isShipDatePerJob, value);
			}
		}

		private bool _isShipDatePerLine;
		public bool IsShipDatePerLine
		{
			get { return _isShipDatePerLine; }
			set
			{
				SetProperty(ref _isShipDatePerLine, value);
			}
		}

		private bool _isMultiplierPerJob;
		public bool IsMultiplierPerJob
		{
			get { return _isMultiplierPerJob; }
			set
			{
				SetProperty(ref _isMultiplierPerJob, value);
			}
		}

		private bool _isNonTaxable;
		public bool IsNonTaxable
		{
			get { return _isNonTaxable; }
			set
			{
				SetProperty(ref _isNonTaxable, value);
			}
		}

		public bool IsTaxable
		{
			get { return _isTaxable; }
			set
			{
				SetProperty(ref _isTaxable, value);
			}
		}

		private ObservableCollection<string> _orderedByList;
		/// <summary>
		/// Assigning replaces the whole collection instance and notifies bindings; items added to
		/// the existing ObservableCollection notify through the collection itself instead.
		/// </summary>
		public ObservableCollection<string> OrderedByList
		{
			get { return _orderedByList; }
			set { SetProperty(ref _orderedByList, value); }
		}

		private NationalAccount _selectedNationalAccount;
		/// <summary>
		/// Changing the selected national account marks the order modified, unlike replacing
		/// NationalAccountList.
		/// </summary>
		public NationalAccount SelectedNationalAccount
		{
			get { return _selectedNationalAccount; }
			set
			{
				if (SetProperty(ref _selectedNationalAccount, value))
				{
					IsModified = true;
				}
			}
		}

		private string _selectedCJR;

		#endregion Other Various Prop

		#region customer contacts details
		public ObservableCollection<NationalAccount> NationalAccountList
		{
			get { return _nationalAccountList; }
			set { SetProperty(ref _nationalAccountList, value); }
		}
		#endregion customer contacts details

		private bool _altitudeIsDiff;

		#region state
		private Country _selectedGenContractorCountry;

		private State _selectedSubContractorState;
		private Country _selectedSubContractorCountry;

		private State _selectedSubSubContractorState;
		private Country _selectedSubSubContractorCountry;

		private State _selectedJobLocationState;
		private Country _selectedJobLocationCountry;

		private State _selectedSuretyState;
		private Country _selectedSuretyCountry;
		#endregion state

		#region Rep

		/// <summary>
		/// Nullable, so each rep slot can hold no id.
		/// </summary>
		private int? _selectedRep1;

		private int? _selectedRep2;

		private int? _selectedRep3;

		private string _selectedRepComPer1;

		string _selectedRepComPer2;

		string _selectedRepComPer3;

		#endregion Rep

		#region  forecast

		private RepOrderInfo _forecasterRecord;

		#endregion forecast

		#region dialog

		private string _selectedGenContractorName;

		private string _selectedSubContractorName;

		private string _selectedRep1CompanyName;

		private string _selectedRep1Number;

		private List<ContactRecord> _rep1ContactNameList;

		private ContactRecord _selectedRep1ContactName;

		private string _selectedRep2CompanyName;

		private string _selectedRep2Number;

		private List<ContactRecord> _rep2ContactNameList;

		private ContactRecord _selectedRep2ContactName;

		private string _selectedRep3CompanyName;

		private List<ContactRecord> _rep3ContactNameList;

		private ContactRecord _selectedRep3ContactName;

		private List<ContactRecord> _forecasterContactNameList;

		private ContactRecord _selectedForecasterContactName;

		private string _selectedForecasterCompanyName;

		private bool _isRep1InCompany;

		private string _forecasterNameTxt;

		private string _rep1NameTxt;

		private string _rep2NameTxt;

		private string _rep3NameTxt;

		#endregion dialog

		#region third party error handling

		private string _error;
		
		#endregion third party error handling

		#region RepsList

		/// <summary>
		/// Each picker list uses the same replace-and-notify pattern as OrderedByList and never
		/// marks the order modified.
		/// </summary>
		public ObservableCollection<string> PrimarySalesRepList
		{
			get { return _primarySalesRepList; }
			set { SetProperty(ref _primarySalesRepList, value); }
		}

		public ObservableCollection<string> Rep1List
		{
			get { return _rep1List; }
			set { SetProperty(ref _rep1List, value); }
		}

		public ObservableCollection<string> Rep2List
		{
			get { return _rep2List; }
			set { SetProperty(ref _rep2List, value); }
		}

		public ObservableCollection<string> Rep3List
		{
			get { return _rep3List; }
			set { SetProperty(ref _rep3List, value); }
		}

		public ObservableCollection<string> RepContactList
		{
			get { return _repContactList; }
			set { SetProperty(ref _repContactList, value); }
		}

		#endregion RepsList
	}
}
