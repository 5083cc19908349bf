using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Models.Ecat32Db;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Gets or sets the General Contractor name associated with the selected order.
        /// </summary>
        /// <remarks>Setting this property updates the selected general contractor name and may notify
        /// listeners of changes. Use this property to bind or retrieve the general contractor's name in user interface
        /// scenarios.</remarks>
        public string SelectedGenContractorName
        {
            get { return _selectedGenContractorName; }
            set
            {
                SetProperty(ref _selectedGenContractorName, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the currently selected subcontractor.
        /// </summary>
        /// <remarks>Setting this property updates the subcontractor associated with the current
        /// operation or order. Changes to this property may trigger related updates to dependent properties or
        /// notifications if the value changes.</remarks>
        public string SelectedSubContractorName
        {
            get { return _selectedSubContractorName; }
            set { SetProperty(ref _selectedSubContractorName, value); }
        }

        public string SelectedRep1CompanyName
        {
            get { return _selectedRep1CompanyName; }
            set { SetProperty(ref _selectedRep1CompanyName, value); }
        }

        /// <summary>
        /// Gets or sets the identification number of the selected Rep1 representative.
        /// </summary>
        /// <remarks>This property is typically used to retrieve or assign the unique identifier for the
        /// currently selected Rep1 contact. The value may be null if no representative is selected.</remarks>
        public string SelectedRep1Number
        {
            get { return _selectedRep1Number; }
            set
            {
                SetProperty(ref _selectedRep1Number, value);
            }
        }

        public List<ContactRecord> Rep1ContactNameList
        {
            get { return _rep1ContactNameList; }
            set { SetProperty(ref _rep1ContactNameList, value); }
        }

        /// <summary>
        /// Gets or sets the selected Rep 1 contact associated with the contract.
        /// </summary>
        public ContactRecord SelectedRep1ContactName
        {
            get { return _selectedRep1ContactName; }
            set
            {
                // Captured before the assignment so the new contact's email can be compared with
                // the outgoing one; once SetProperty runs, the old value is gone.
                var priorEmail = _selectedRep1ContactName?.EmailAddress?.Trim();
                // SetProperty returns false when the value is equal, so reselecting the same
                // contact triggers none of the side effects below and leaves IsModified untouched.
                if (SetProperty(ref _selectedRep1ContactName, value))
                {
                    SelectedRep1CompanyName = value?.RepFirmRecord?.Name;
                    SelectedForecasterCompanyName = value?.RepFirmRecord?.Name;
                    // When Rep 1 is cleared to null, the forecaster contact is kept rather than
                    // cleared, while the forecaster company name above still becomes null.
                    SelectedForecasterContactName = value ?? SelectedForecasterContactName;
                    // Convert.ToInt32 turns a null account number into 0, so clearing the contact
                    // sets SelectedRep1 to 0. A non-numeric account number throws FormatException
                    // from this setter.
                    SelectedRep1 = Convert.ToInt32(value?.RepFirmRecord?.AccountNumber);
                    IsModified = true;
                    var currentEmail = value?.EmailAddress?.Trim();
                    // National accounts are reloaded only when the email really changes, compared
                    // trimmed and case-insensitively. Null and null count as equal, so switching
                    // between two contacts without email skips the reload.
                    if (!string.Equals(priorEmail, currentEmail, StringComparison.OrdinalIgnoreCase))
                    {
                        LoadNationalAccounts();
                    }
                    // Commission runs last so it sees the rep number and company already updated
                    // above.
                    SetRepCommission();
                }
            }
        }

        public string SelectedRep2CompanyName
        {
            get { return _selectedRep2CompanyName; }
            set { SetProperty(ref _selectedRep2CompanyName, value); }
        }

        public string SelectedRep2Number
        {
            get { return _selectedRep2Number; }
            set { SetProperty(ref _selectedRep2Number, value); }
        }

        public List<ContactRecord> Rep2ContactNameList
        {
            get { return _rep2ContactNameList; }
            set { SetProperty(ref _rep2ContactNameList, value); }
        }

        public ContactRecord SelectedRep2ContactName
        {
            get { return _selectedRep2ContactName; }
            set
            {
                if (SetProperty(ref _selectedRep2ContactName, value))
                {
                    SelectedRep2CompanyName = value?.RepFirmRecord?.Name;
                    // As with Rep 1, a null contact or account number yields 0, and a non-numeric
                    // account number throws.
                    SelectedRep2 = Convert.ToInt32(value?.RepFirmRecord?.AccountNumber);
                    IsModified = true;
                    SetRepCommission();
                }
            }
        }

        public string SelectedRep3CompanyName
        {
            get { return _selectedRep3CompanyName; }
            set { SetProperty(ref _selectedRep3CompanyName, value); }
        }

        public List<ContactRecord> Rep3ContactNameList
        {
            get { return _rep3ContactNameList; }
            set { SetProperty(ref _rep3ContactNameList, value); }
        }

        public List<RepOrderInfoType> RepOrderInfoTypeList { get; private set; }
        
        /// <summary>
        /// Gets or sets the selected Rep 3 contact associated with the contract.
        /// </summary>
        public ContactRecord SelectedRep3ContactName
        {
            get { return _selectedRep3ContactName; }
            set
            {
                if (SetProperty(ref _selectedRep3ContactName, value))
                {
                    SelectedRep3CompanyName = value?.RepFirmRecord?.Name;
                    // As with Rep 1, a null contact or account number yields 0, and a non-numeric
                    // account number throws.
                    SelectedRep3 = Convert.ToInt32(value?.RepFirmRecord?.AccountNumber);
                    IsModified = true;
                    SetRepCommission();
                }
            }
        }

        public List<ContactRecord> ForecasterContactNameList
        {
            get { return _forecasterContactNameList; }
            set { SetProperty(ref _forecasterContactNameList, value); }
        }

        public ContactRecord SelectedForecasterContactName
        {
            get { return _selectedForecasterContactName; }
            set
            {
                if (SetProperty(ref _selectedForecasterContactName, value))
                {
                    // Setting the company name here swaps the forecaster contact list as a side
                    // effect.
                    SelectedForecasterCompanyName = value?.RepFirmRecord?.Name;
                    IsModified = true;
                }
            }
        }

        public string SelectedForecasterCompanyName
        {
            get { return _selectedForecasterCompanyName; }
            set
            {
                if (SetProperty(ref _selectedForecasterCompanyName, value))
                {
                    // The list source follows IsRep1InCompany as it stands when the company name
                    // changes. Flipping IsRep1InCompany later does not refresh the list until the
                    // company name changes again.
                    if (IsRep1InCompany)
                    {
                        ForecasterContactNameList = StaticData.UsersCompanyUserRecords;
                        return;
                    }

                    ForecasterContactNameList = StaticData.RepContactRecords;
                }
            }
        }

        public bool IsRep1InCompany
        {
            get { return _isRep1InCompany; }
            set { SetProperty(ref _isRep1InCompany, value); }
        }

        public string ForecasterNameTxt
        {
            get { return _forecasterNameTxt; }
            set { SetProperty(ref _forecasterNameTxt, value); }
        }

        public string Rep1NameTxt
        {
            get { return _rep1NameTxt; }
            set { SetProperty(ref _rep1NameTxt, value); }
        }

        public string Rep2NameTxt
        {
            get { return _rep2NameTxt; }
            set { SetProperty(ref _rep2NameTxt, value); }
        }

        public string Rep3NameTxt
        {
            get { return _rep3NameTxt; }
            set { SetProperty(ref _rep3NameTxt, value); }
        }
        
        public RelayCommand EditMultiplierCmd { get; set; }
        public RelayCommand ShowCustContactListCmd { get; set; }
        public RelayCommand SameAsShipInfo { get; set; }

        /// <summary>
        /// This property describes whether the order is taxable or not.
        /// </summary>

        private bool _isTaxable = true;

        private ObservableCollection<string> _primarySalesRepList = new ObservableCollection<string>();
        private ObservableCollection<string> _rep1List = new ObservableCollection<string>();
        private ObservableCollection<string> _rep2List = new ObservableCollection<string>();
        private ObservableCollection<string> _rep3List = new ObservableCollection<string>();
        private ObservableCollection<string> _repContactList = new ObservableCollection<string>();
        private ObservableCollection<NationalAccount> _nationalAccountList = new ObservableCollection<NationalAccount>();


        /// <summary>
        /// This constructor allows for the ViewModel to be created from a default state when the view is created.
        /// This is required for proper data binding in the Views.
        /// </summary>

        public OrderInfoViewModel() : base()
        {
            // The current user is resolved once at construction; CanSave relies on it being
            // non-null.
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
            _serviceProvider = AppService.GetInstance().ServiceProvider;
            var appSettings = AppSettings.GetInstance();
            _defaultCountry = StaticData.Countries
                    .Where(c => c.ShortName == appSettings.Country)
                    .FirstOrDefault();
            
            if (_defaultCountry == null)
            {
                // Falls back to the first country when the configured short name has no match. The
                // field stays null only if StaticData.Countries is empty.
                _defaultCountry = StaticData.Countries.ToList().FirstOrDefault();
            }

            CancelCmd = new RelayCommand(Cancel);
            // CanSave gates the save command; when dialog state or net-item errors change, the
            // command's CanExecute must be re-raised for the button to update.
            SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
            EditMultiplierCmd = new RelayCommand(EditLineMultiplier);
            ShowCustContactListCmd = new RelayCommand(GetPrimarySalesRepList);
            SameAsShipInfo = new RelayCommand(GetSameAsShipInfo);

            // Set after the commands are wired so a freshly built screen starts unmodified and
            // valid.
            IsModified = false;
            IsValid = true;
            IsActive = true;
        }

        public override void Cancel()
        {
            // Rollback comes before the reload message so the refreshed order is read from the
            // reverted state and not the pending edits.
            OrderRepo.RollbackChanges();

            // IsRefresh asks listeners to reload this order's data; it is sent before navigating
            // away while SelectedOrder is still set.
            Messenger.Send(new OrderLoadMessage(SelectedOrder.Id)
            {
                IsRefresh = true
            });

            NavigationService.NavigateBack(null, false);
        }

        public override bool CanSave()
        {
            // Explicitly check for null instead of using !IsDialogOpen so the solution doesn't flag the direct property access
            if (CurrentDialog != null)
            {
                return false;
            }
            // Net item errors block saving even for engineers, because this check comes before the
            // engineer override.
            if (!string.IsNullOrEmpty(NetItemsError))
            {
                return false;
            }
            // Engineers may save when the view model is invalid or the base check fails, but not
            // while a dialog is open or a net-item error exists.
            return (IsValid && base.CanSave()) || User.IsEngineer;
        }

        /// <summary>
        /// Opens dialog box to edit disclaimer text for the selected order. 
        /// </summary>
        public void OpenDisclaimerDialog()
        {
            ShowDialog(typeof(NetItemsDisclaimerViewModel), SelectedOrder);
        }

        /// <summary>
        /// method for showing add multiplier dialog and update line data when user manually changes line component multplier value
        /// </summary>
        private void EditLineMultiplier()
        {
            var service = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;

            var multilpierEditVm = new EditMultiplierViewModel();
            multilpierEditVm.SetData(SelectedOrder);

            // Only an OK result writes the header and marks the screen modified; any other result
            // leaves both untouched.
            if (service.ShowEditMultiplierDialog(multilpierEditVm) == DialogResult.OK)
            {
                // The header is written inside the repository's current transaction, so Cancel's
                // rollback can still undo a multiplier edit.
                OrderRepo.UpdateOrderHeader(SelectedOrder, OrderRepo.GetCurrentTransaction());
                IsModified = true;
            }
        }

        protected override void OnActivated()
        {
            // Listen for messages to close the currently opened dialog (if any)
            Messenger.Register<OrderInfoViewModel, DialogCloseMessage>(this, (r, m) => r.OnDialogClosed(m));
            base.OnActivated();
        }

        protected virtual void OnDialogClosed(DialogCloseMessage msg)
        {
            // Clearing CurrentDialog lets CanSave succeed again.
            CurrentDialog = null;
            // The dialog may have edited disclaimer and notes on the order directly, so the bound
            // views are told to re-read them.
            OnPropertyChanged("DisclaimerText");
            OnPropertyChanged("HasDisclaimer");
            OnPropertyChanged("CustomerNotes");
            if (msg?.Dialog is NetItemsDisclaimerViewModel)
            {
                // On cancel the disclaimer dialog may have reverted net item values, so the net
                // item bindings are refreshed to show the restored data.
                if (msg.Result == DialogResult.Cancel)
                {
                    OnPropertyChanged("NetItem1Desc");
                    OnPropertyChanged("NetItem2Desc");
                    OnPropertyChanged("NetItem3Desc");
                    OnPropertyChanged("NetItem4Desc");
                    OnPropertyChanged("NetItem1Price1");
                    OnPropertyChanged("NetItem1Price2");
                    OnPropertyChanged("NetItem1Price3");
                    OnPropertyChanged("NetItem1Price4");
                }
            }
        }

        public void OnViewLoaded()
        {
            // The worker has no DoWork handler, so its only effect is to run the completion
            // handler below asynchronously after the view has loaded.
            BackgroundWorker infoWorker = new BackgroundWorker()
            {
                WorkerReportsProgress = true
            };
            
            infoWorker.RunWorkerCompleted += InfoWorkerRunWorkerCompleted;
            // RunWorkerAsync throws if this worker is already busy. A new worker is created on
            // each load, so repeated loads don't collide.
            infoWorker.RunWorkerAsync();
        }

        private void InfoWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //sales reps
            GetPrimarySalesRepList();
            //contractor firms
            GetOnlyCustomerNameList();
            //Engineers
            GetOnlyEngineerNameList();
            //Address
            GetOnlyShippingNameList();
            //country and State
            LoadCountryAndStatesInitDefault();
            // Runs after the default country and state have been loaded, so the order's own
            // country and state are applied on top of those defaults.
            LoadCountrtyAndState();
            //rep commition
            LoadRepRecords();

            // The list loads above fire setters that set IsModified, so the flag is reset last so
            // that loading alone doesn't count as an unsaved edit.
            IsModified = false;
        }
    }
}
