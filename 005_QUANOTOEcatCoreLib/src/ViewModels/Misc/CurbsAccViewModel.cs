using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using DBAccessories = QUANOTO.DataAccess.Models.Misc.Accessory;
using Version = QUANOTO.Models.Ecat32Db.Version;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Misc
{
    /// <summary>
    /// Provides the view model logic for the Curbs and Accessories page. This class manages two lists of accessories: available
    /// accessories and accessories that have been applied to the current job. It enables selecting accessories, applying or removing
    /// them, adjusting quantities, and saving changes to the job configuration. The view model also supports custom line items and
    /// category filtering, allowing users to customize the contents of the job based on available product options.
    /// </summary>
    /// <remarks>CurbsAccViewModel is intended for use in scenarios where users need to configure job contents by
    /// managing available and applied accessories. It synchronizes state with the underlying data repositories. All UI commands
    /// and data bindings are designed to support responsive, interactive management of accessory selection and job configuration.</remarks>
    public class CurbsAccViewModel : ViewModelBase, INavigableViewModel
    {
        protected IAAONEcatRepository EcatRepo => DataService.EcatRepo;
        protected IOrderRepository OrderRepo => DataService.OrderRepo;

        #region Fields
        private readonly CultureInfo CurrentCulture = Thread.CurrentThread.CurrentCulture;
        protected List<OrderDetail> _dtlList = new List<OrderDetail>();

        private readonly Version _version;
        protected bool _applyConditions;
        protected int _initCount;

        protected FeatureString _fs;
        protected object _viewState;

        bool _isLineItemSelected;
        bool _isNewLineItem;
        protected string _pageTitle;
        protected int _qty;

        readonly ObservableCollection<DBAccessories> _availableAccList = new ObservableCollection<DBAccessories>();
        readonly ObservableCollection<AccListItem> _appliedAccList = new ObservableCollection<AccListItem>();

        DBAccessories? _selAvailableAccessory;
        AccListItem? _selAppliedAccessory;

        List<string> _categoryList;

        string _selectedCategory;

        readonly IServiceProvider _serviceProvider;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets a value indicating whether a line item is currently selected.
        /// </summary>
        public bool IsLineItemSelected
        {
            get => _isLineItemSelected;
            set => SetProperty(ref _isLineItemSelected, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a new line item is being created.
        /// </summary>
        public bool IsNewLineItem
        {
            get => _isNewLineItem;
            set => SetProperty(ref _isNewLineItem, value);
        }

        /// <summary>
        /// Gets or sets the title displayed on the page.
        /// </summary>
        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }

        /// <summary>
        /// Gets or sets the quantity of the selected item.
        /// </summary>
        public int Qty
        {
            get => _qty;
            set
            {
                if (SetProperty(ref _qty, value))
                {
                    AdjustQtyDownCmd?.NotifyCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the currently selected accessory from the available accessories list.
        /// </summary>
        public DBAccessories? SelAvailableAccessory
        {
            get => _selAvailableAccessory;
            set
            {
                if (SetProperty(ref _selAvailableAccessory, value))
                {
                    AddAccessoryCmd?.NotifyCanExecuteChanged();
                }
            }
        }
        /// <summary>
        /// Gets the list of available accessories.
        /// </summary>
        public ObservableCollection<DBAccessories> AvailableAccList => _availableAccList;
        /// <summary>
        /// Gets the collection of accessories that have been applied to the configuration.
        /// </summary>
        public ObservableCollection<AccListItem> AppliedAccList => _appliedAccList;

        /// <summary>
        /// Gets or sets the currently selected accessory from the applied accessories list.
        /// </summary>
        public AccListItem? SelAppliedAccessory
        {
            get => _selAppliedAccessory;
            set
            {
                if (SetProperty(ref _selAppliedAccessory, value))
                {
                    // Choosing an applied item also switches the category filter to that item's
                    // category, which reloads the available list through SelectedCategory.
                    IsLineItemSelected = _selAppliedAccessory?.Category == "Custom Line Item";
                    SelectedCategory = _selAppliedAccessory?.Category;
                    RemoveAccessoryCmd?.NotifyCanExecuteChanged();
                    AdjustQtyDownCmd?.NotifyCanExecuteChanged();
                    AdjustQtyUpCmd?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of available accessory categories.
        /// </summary>
        public List<string> CategoryList
        {
            get => _categoryList;
            set => SetProperty(ref _categoryList, value);
        }


        /// <summary>
        /// Gets or sets the currently selected category.
        /// </summary>
        public string SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (SetProperty(ref _selectedCategory, value))
                {
                    // The available list is rebuilt on every category change; the custom line
                    // category has no catalog entries, so it selects an existing custom line item
                    // instead of loading any.
                    AvailableAccList.Clear();

                    if (SelectedCategory == "Custom Line Item")
                    {
                        if (SelAppliedAccessory == null || SelAppliedAccessory.Category != "Custom Line Item")
                        {
                            // This assignment goes back through SelAppliedAccessory's setter,
                            // which sets SelectedCategory again; that does nothing because the
                            // value has not changed.
                            SelAppliedAccessory = AppliedAccList.FirstOrDefault(x => x.Category == "Custom Line Item");
                        }
                    }
                    else
                    {
                        List<DBAccessories> list = GetAccessoryList();
                        list.ForEach(acc =>
                        {
                            AvailableAccList.Add(acc);
                        });
                    }
                }
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Gets or sets the command to add an accessory to the selected items.
        /// </summary>
        public IRelayCommand<object?> AddAccessoryCmd { get; set; }
        /// <summary>
        /// Gets or sets the command to decrease the quantity of the selected accessory.
        /// </summary>
        public IRelayCommand AdjustQtyDownCmd { get; set; }
        /// <summary>
        /// Gets or sets the command to increase the quantity of the selected accessory.
        /// </summary>
        public IRelayCommand AdjustQtyUpCmd { get; set; }
        /// <summary>
        /// Gets or sets the command to create a new line item.
        /// </summary>
        public IRelayCommand NewLineItemCmd { get; set; }

        /// <summary>
        /// Gets or sets the command to remove an accessory from the selected items.
        /// </summary>
        public IRelayCommand<object?> RemoveAccessoryCmd { get; set; }

        /// <summary>
        /// Gets or sets the command to remove all selected accessories.
        /// </summary>
        public IRelayCommand RemoveAllCmd { get; set; }
        #endregion

        /// <summary>
        /// Gets or sets the navigation service used for page navigation.
        /// </summary>
        public INavigationService NavigationService { get; set; }


        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CurbsAccViewModel"/> class.
        /// </summary>
        /// <remarks>All commands are initialized with their appropriate logic, and the view model is set
        /// to a non-modified state with default quantity of one.</remarks>
        public CurbsAccViewModel()
        {
            CancelCmd = new RelayCommand(Cancel);
            SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
            AddAccessoryCmd = new RelayCommand<object?>(AddAccessory, CanAdd);
            AdjustQtyDownCmd = new RelayCommand(AdjustQtyDown, CanAdjustDown);
            AdjustQtyUpCmd = new RelayCommand(AdjustQtyUp, CanAdjustUp);
            NewLineItemCmd = new RelayCommand(NewLineItem);
            RemoveAccessoryCmd = new RelayCommand<object>(RemoveAccessory, CanRemove);
            RemoveAllCmd = new RelayCommand(RemoveAll);

            IsModified = false;
            Qty = 1;
            IsInitializing = false;

            if (User is null)
            {
                User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
            }
            _serviceProvider = AppService.GetInstance().ServiceProvider;

            _version = EcatRepo.GetDbVersionInfo();
        }
        #endregion

        /// <summary>
        /// Adds the selected accessory, custom line item, or specified new line item to the accessory list and updates UI
        /// state accordingly.
        /// </summary>
        /// <param name="val">An optional value indicating the quantity to add for the item to add to the list. Can be an integer in int or string format; defaults to 1 if not specified.</param>
        public void AddAccessory(object? val)
        {
            int qty = 1;
            if (val != null)
            {
                if (val is string)
                {
                    // Convert.ToInt32 throws FormatException on a string that is not a number; a
                    // value of any other type than string or int keeps the default quantity of 1.
                    qty = Convert.ToInt32(val);
                }
                else if (val is int v)
                {
                    qty = v;
                }
            }
            if (SelAvailableAccessory != null)
            {
                // An accessory already in the list has its quantity increased rather than being
                // added twice, so each AccessoryID appears at most once among catalog items.
                if (AppliedAccList.Any(acc => acc.Category != "Custom Line Item" && acc.AccessoryID == SelAvailableAccessory.AccessoryID))
                {
                    AppliedAccList.First(acc => acc.Category != "Custom Line Item" && acc.AccessoryID == SelAvailableAccessory.AccessoryID).Qty += qty;

                    // Changing Qty on an item does not raise a change on the collection itself, so
                    // the property is raised by hand.
                    OnPropertyChanged(nameof(AppliedAccList));
                }
                else
                {
                    AccListItem newItem = new AccListItem(SelAvailableAccessory) { Qty = qty };

                    AppliedAccList.Add(newItem);
                }
                //Need to refresh the view
                SelAvailableAccessory = null;
                IsModified = true;
            }
            else
            {
                // With nothing chosen from the catalog, the selected applied item is taken to be a
                // new custom line item from NewLineItem; CanAdd allows this only when
                // IsNewLineItem is set in the custom category.
                AppliedAccList.Add(SelAppliedAccessory);
                IsModified = true;
                IsNewLineItem = false;
                AddAccessoryCmd?.NotifyCanExecuteChanged();
            }

        }

        /// <summary>
        /// Decreases the quantity of the currently selected applied accessory by the specified amount, updating related
        /// commands and modification state.
        /// </summary>
        /// <remarks>If the quantity specified is zero or is not less than the quantity of the selected
        /// accessory, no adjustment is made. This method updates the state of related commands and marks the view model
        /// as modified.</remarks>
        protected void AdjustQtyDown()
        {
            // Down never goes to zero or below: the step must be nonzero and strictly smaller than
            // the current quantity, so 5 with a step of 5 is left as it is. Removing an item is
            // done through RemoveAccessory.
            if (Qty != 0 && Qty < SelAppliedAccessory.Qty)
            {
                SelAppliedAccessory.Qty -= Qty;
            }
            AdjustQtyUpCmd?.NotifyCanExecuteChanged();
            AdjustQtyDownCmd?.NotifyCanExecuteChanged();
            IsModified = true;
        }

        /// <summary>
        /// Increases the quantity of the selected accessory by the current quantity value.
        /// </summary>
        /// <remarks>This method updates the state of related commands and marks the view model as
        /// modified. If the quantity to adjust is zero, no change is made to the selected accessory.</remarks>
        protected void AdjustQtyUp()
        {
            if (Qty != 0)
            {
                SelAppliedAccessory.Qty += Qty;
            }
            AdjustQtyUpCmd?.NotifyCanExecuteChanged();
            AdjustQtyDownCmd?.NotifyCanExecuteChanged();
            IsModified = true;
        }

        /// <summary>
        /// Determines whether an item can be added to the selection.
        /// </summary>
        /// <param name="param">The command parameter; not used in the evaluation.</param>
        /// <returns>true if the item can be added; otherwise, false.</returns>
        public bool CanAdd(object? param)
        {
            return SelAvailableAccessory is not null || (SelectedCategory == "Custom Line Item" && IsNewLineItem);
        }

        /// <summary>
        /// Determines whether the currently selected accessory can be decremented by the current quantity.
        /// </summary>
        /// <returns>true if the selected accessory can be decremented by the current quantity; otherwise, false.</returns>
        public bool CanAdjustDown()
        {
            // Matches the rule in AdjustQtyDown: allowed only while the item's quantity is greater
            // than the step.
            return SelAppliedAccessory != null && SelAppliedAccessory.Qty > Qty;
        }

        /// <summary>
        /// Determines whether the quantity of the applied accessory can be increased.
        /// </summary>
        /// <returns>true if an applied accessory is selected; otherwise, false.</returns>
        public bool CanAdjustUp()
        {
            return SelAppliedAccessory != null;
        }

        /// <summary>
        /// Cancels the current operation and navigates back to the previous page.
        /// </summary>
        public override void Cancel()
        {
            OrderRepo.RollbackChanges();

            NavigationService.NavigateBack();
        }

        /// <summary>
        /// Determines whether the specified accessory can be removed from the collection.
        /// </summary>
        /// <param name="val">The accessory to be evaluated for removal. Can be null.</param>
        /// <returns>true if the accessory can be removed; otherwise, false.</returns>
        public bool CanRemove(object? val)
        {
            return SelAppliedAccessory != null;
        }

        /// <summary>
        /// Determines whether the current state is valid for saving or persisting changes.
        /// </summary>
        /// <returns>true if changes are present and the current state is valid for saving; otherwise, false.</returns>
        public override bool CanSave()
        {
            bool canSave = base.CanSave();
            if (canSave)
            {
                // Saving is enabled when there are edits, or when the available list no longer has
                // the size recorded in _initCount.
                canSave = IsModified || _initCount != AvailableAccList.Count;
            }

            return canSave;
        }

        /// <summary>
        /// Creates a new custom line item with the current quantity.
        /// </summary>
        /// <returns>An <see cref="AccListItem"/> instance representing a custom line item with the current quantity.</returns>
        private AccListItem CreateCustomLineItem()
        {
            return new AccListItem { Category = "Custom Line Item", Qty = Qty, AccessoryID = GetNextCustomLineItemId() };
        }

        /// <summary>
        /// Deletes one or more order details from the current order within the given transaction.
        /// </summary>
        /// <remarks>This method removes the specified order details from both the current order and the
        /// local detail list, then deletes them through the order repository using the supplied transaction.</remarks>
        /// <param name="delDtlIds">A list of order detail IDs to delete from the current order. Identifiers for order details
        /// that do not exist in the order are ignored.</param>
        /// <param name="transaction">The database transaction to use for the deletion operation.</param>
        protected void DeleteOrderDetails(List<long> delDtlIds, DbTransaction transaction)
        {
            if (delDtlIds.Any())
            {

                List<OrderDetailAdderPair> pairs = new List<OrderDetailAdderPair>();

                foreach (long id in delDtlIds)
                {
                    // IDs not found in the job's details are skipped, so they are neither sent to
                    // the repository nor removed locally.
                    OrderDetail od = _jobScenario.OrderDetails.FirstOrDefault(dtl => dtl.Id == id);
                    if (od != null)
                    {
                        pairs.Add(new OrderDetailAdderPair(od, null, null));
                        // Each detail is removed from both the local list and the job scenario, so
                        // the save loop that follows does not find and update a detail that is
                        // being deleted.
                        _dtlList.RemoveAll(dtl => dtl.Id == id);
                        _jobScenario.OrderDetails.RemoveAll(dtl => dtl.Id == id);
                    }
                }
                OrderRepo.DeleteOrderDetails(pairs, transaction);
            }
        }

        /// <summary>
        /// Creates an accessory list item based on the specified order detail.
        /// </summary>
        /// <remarks>If the order detail represents a Custom Line Item, the returned item contains order
        /// detail information only. For other unit types, the method retrieves additional accessory details and
        /// populates the list item accordingly. This method assumes the existence of a data repository and may
        /// dereference null if the required data is not found.</remarks>
        /// <param name="dtl">The order detail used to initialize the accessory list item. If <paramref name="dtl"/> specifies a Custom Line
        /// Item, the resulting item will contain order detail information. Otherwise, the method retrieves and populates
        /// the item with accessory details.</param>
        /// <returns>An <see cref="AccListItem"/> instance containing category, quantity, accessory ID, part number, description,
        /// and price based on the provided order detail.</returns>
        private AccListItem GetAccessoryItem(OrderDetail dtl)
        {
            AccListItem item = new AccListItem();

            if (dtl.Unit_Type == "Custom Line Item")
            {
                item.Category = "Custom Line Item";
                item.Qty = dtl.OrdQty;
                // Custom line items get an ID local to this page, counted from those already
                // applied, not a catalog ID.
                item.AccessoryID = GetNextCustomLineItemId();
                item.PartNumber = dtl.PartNo;
                item.Description = dtl.ProductDesc;
                item.Price = dtl.ListPrice;
            }
            else
            {
                // Curbs keep their catalog code in ProductDesc and other accessories keep it in
                // PartNo, which mirrors how SaveAndNavigateBack writes them.
                string accessoryCode = dtl.Unit_Type == "Curb" ? dtl.ProductDesc : dtl.PartNo;
                DBAccessories accessory = EcatRepo.GetAccessory(accessoryCode).Data<DBAccessories>();
                item.Category = accessory.Category;
                item.Qty = dtl.OrdQty;
                item.AccessoryID = accessory.AccessoryID;
                item.PartNumber = accessory.PartNumber;
                item.Description = accessory.Description;
                item.Price = accessory.Price;
            }


            return item;
        }


        /// <summary>
        /// Retrieves a list of accessories, optionally filtering them based on the current category and feature string
        /// conditions.
        /// </summary>
        /// <remarks>If <see cref="_applyConditions"/> is <c>true</c>, the returned list includes only
        /// accessories that match the current feature string conditions. Otherwise, all accessories in the selected
        /// category are returned.</remarks>
        /// <returns>A list of accessories that match the selected category and, if applicable, the current feature string
        /// conditions. The list will be empty if no accessories meet the criteria.</returns>
        private List<DBAccessories> GetAccessoryList()
        {
            List<DBAccessories> accessories;

            if (_applyConditions)
            {
                List<DBAccessories> allAcc = EcatRepo.GetAccessoryData(SelectedCategory).Data<List<DBAccessories>>();
                accessories = new List<DBAccessories>();
                foreach (DBAccessories acc in allAcc)
                {
                    // Accessories with no conditions always pass. Accessories with conditions pass
                    // for each condition matching the feature string's Gen, FsType and condition
                    // string, so one matching several conditions is added more than once.
                    if (acc.Conditions.Any())
                    {
                        acc.Conditions.ForEach(ac =>
                        {
                            if (ac.Gen == _fs.Gen)
                            {
                                if (ac.FsType == _fs.FsType.ToString() && _fs.MeetsCondition(ac.ConditionString))
                                {
                                    accessories.Add(acc);
                                }
                            }
                        });

                    }
                    else
                    {
                        accessories.Add(acc);
                    }
                }
            }
            else
            {
                accessories = EcatRepo.GetAccessoryData(SelectedCategory).Data<List<DBAccessories>>();
            }
            return accessories;
        }

        /// <summary>
        /// Initializes the category list and sets the default selected category from the repository.
        /// </summary>
        /// <remarks>This method must be called before using the category-related properties of the view
        /// model. The category list is retrieved from the repository, the custom line item category is appended, and the
        /// first category in the list is selected by default.</remarks>
        private void GetCategoryList()
        {
            CategoryList = EcatRepo.GetCategoryList().Data<List<string>>();
            // The custom line category is never supplied by the repository; it is appended here so
            // it can be picked in the filter.
            CategoryList.Add("Custom Line Item");
            // Selecting the first category fills the available list through the SelectedCategory
            // setter; an empty repository list still holds the appended entry, so First never
            // throws.
            SelectedCategory = CategoryList.First();
        }

        /// <summary>
        /// Gets the next available identifier for a custom line item based on existing items.
        /// </summary>
        /// <remarks>The identifier returned is always greater than any existing custom line item identifier.
        /// If no custom line items exist, the method returns 1.</remarks>
        /// <returns>The next unique identifier to assign to a new custom line item. Returns 1 if no custom line items currently exist; otherwise, returns one greater than the highest existing custom line item identifier.</returns>
        private long GetNextCustomLineItemId()
        {
            long id = 0;

            // IDs are counted only among custom line items in the applied list: none gives 1, and
            // existing IDs 1 and 4 give 5.
            if (AppliedAccList.Where(x => x.Category == "Custom Line Item").Any())
            {
                id = AppliedAccList.Where(x => x.Category == "Custom Line Item").Max(a => a.AccessoryID);
            }
            return ++id;
        }
        /// <summary>
        /// Retrieves the current view state object associated with the page.
        /// </summary>
        /// <returns>The current view state object, or null if no view state is set.</returns>
        public virtual object GetViewState()
        {
            return _viewState;
        }

        /// <summary>
        /// Creates a new custom line item and initializes the accessory selection to it.
        /// </summary>
        /// <remarks>The method also updates the command state to reflect that an item can now be added.</remarks>
        private void NewLineItem()
        {
            // The new item is selected but not yet in the applied list; AddAccessory adds it, and
            // until then IsNewLineItem enables the add command.
            SelAppliedAccessory = CreateCustomLineItem();
            IsNewLineItem = true;
            AddAccessoryCmd?.NotifyCanExecuteChanged();
        }
        /// <summary>
        /// Handles navigation back to this view model with an optional parameter.
        /// </summary>
        /// <param name="parameter">An optional parameter provided during navigation.</param>
        public void OnNavigatedBack(object? parameter = null)
        {
            //Do nothing
        }

        /// <summary>
        /// Called when navigation to this page is completed.
        /// </summary>
        /// <param name="parameter">The navigation parameter.</param>
        public virtual void OnNavigatedTo(object? parameter = null)
        {
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", System.Windows.Visibility.Visible, System.Windows.Visibility.Collapsed));
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", System.Windows.Visibility.Visible, System.Windows.Visibility.Collapsed));
        }

        /// <summary>
        /// Called before navigating away from this page.
        /// </summary>
        /// <param name="parameter">The navigation parameter.</param>
        public virtual void OnNavigatingFrom(object? parameter = null)
        {
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", System.Windows.Visibility.Collapsed, System.Windows.Visibility.Visible));
            Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", System.Windows.Visibility.Collapsed, System.Windows.Visibility.Visible));
        }

        /// <summary>
        /// Called to signal that the current view is about to navigate to another view.
        /// </summary>
        /// <param name="parameter">Optional parameter to be passed to the navigation handler.</param>
        public void OnNavigatingTo(object? parameter = null)
        {
            //Do nothing
        }
        /// <summary>
        /// Removes accessories from the list of applied accessories, optionally reducing the quantity for standard
        /// items.
        /// </summary>
        /// <remarks>If the selected accessory is categorized as a custom line item, it is removed
        /// regardless of the quantity. For standard accessories, the quantity can be reduced without removing the item
        /// unless the quantity reaches zero. The method updates command state and marks the view model as modified after
        /// processing the removal.</remarks>
        /// <param name="val">An optional value specifying the quantity to remove. Can be an integer or string
        /// representing the number of items to remove; defaults to 1 if not specified.</param>
        public void RemoveAccessory(object? val)
        {
            int qty = 1;
            if (val != null)
            {
                if (val is string)
                {
                    qty = Convert.ToInt32(val);
                }
                else if (val is int v)
                {
                    qty = v;
                }
            }
            if (SelAppliedAccessory != null)
            {
                // Custom line items are removed whole whatever quantity is passed. Other items
                // lose the given amount, and an amount out of range (zero, negative or above the
                // current quantity) clears them entirely.
                if (SelAppliedAccessory.Category == "Custom Line Item")
                {
                    AppliedAccList.Remove(SelAppliedAccessory);
                    IsNewLineItem = false;

                }
                else
                {
                    if (qty > 0 && qty <= SelAppliedAccessory.Qty)
                    {
                        SelAppliedAccessory.Qty -= qty;
                    }
                    else
                    {
                        SelAppliedAccessory.Qty = 0;
                    }
                    if (SelAppliedAccessory.Qty == 0)
                    {
                        AppliedAccList.Remove(SelAppliedAccessory);
                    }
                }
                // The first remaining item, or null when the list is empty, is selected, and the
                // setter refreshes the command states.
                SelAppliedAccessory = AppliedAccList.FirstOrDefault();

                RemoveAccessoryCmd?.NotifyCanExecuteChanged();
                AddAccessoryCmd?.NotifyCanExecuteChanged();

                IsModified = true;
            }
        }

        /// <summary>
        /// Removes all accessories from the applied accessory list and marks the view model as modified.
        /// </summary>
        /// <remarks>Call this method to clear all currently applied accessories and indicate that changes
        /// have been made. The IsModified property will be set to true after calling this method.</remarks>
        public void RemoveAll()
        {
            AppliedAccList.Clear();
            IsModified = true;
        }

        /// <summary>
        /// Saves the current accessory and curb configuration to the database and navigates back to the previous view.
        /// </summary>
        /// <remarks>This method wraps all updates in a database transaction to ensure data consistency. If
        /// an error occurs during saving, the changes are rolled back, a message is written to the log and error
        /// telemetry is sent to help identify the problem. On success or failure, the method navigates back to the previous
        /// view.</remarks>
        public void SaveAndNavigateBack()
        {
            try
            {
                //Get the latest version info from the database in the event it was updated.
                Version version = EcatRepo.GetDbVersionInfo();
                // With no job scenario nothing is written, but the finally block still navigates
                // back.
                if (_jobScenario != null)
                {
                    OrderRepo.BeginTransaction();
                    List<long> delDtlIds = new List<long>();
                    // When every item has been removed, all loaded details are deleted and the
                    // local list is emptied. Otherwise only details with no matching applied item
                    // are deleted.
                    if (!AppliedAccList.Any() && _dtlList.Any())
                    {
                        foreach (OrderDetail dtl in _dtlList)
                        {
                            delDtlIds.Add(dtl.Id);
                        }
                        _dtlList.Clear();
                    }
                    else
                    {
                        foreach (OrderDetail detail in _dtlList)
                        {
                            // A stored detail is kept only while some applied item carries its
                            // OrderDetailGUID as DtlGuid.
                            if (!AppliedAccList.Any(acc => acc.DtlGuid == detail.OrderDetailGUID))
                            {
                                delDtlIds.Add(detail.Id);
                            }
                        }
                    }
                    // Deletions run before the next priority index is read and new details are
                    // added, all inside the transaction begun above, so a later failure undoes
                    // them as well.
                    DeleteOrderDetails(delDtlIds, OrderRepo.GetCurrentTransaction());
                    // New details take consecutive priority indexes starting from the value the
                    // repository returns; existing details keep theirs.
                    int priorityIndex = OrderRepo.GetNextPriorityIndex(_jobScenario.Id);
                    foreach (AccListItem acc in AppliedAccList)
                    {
                        // Items are matched to stored details by DtlGuid, which is set only for
                        // items loaded from existing details; items added on this page have no
                        // matching GUID and become new details.
                        OrderDetail detail = _jobScenario.OrderDetails.Find(od => od.OrderDetailGUID == acc.DtlGuid);
                        if (detail == null)
                        {
                            detail = new OrderDetail
                            {
                                JobScenarioId = _jobScenario.Id,
                                JobScenario = _jobScenario,
                                UnitID = acc.AccessoryID.ToString(),
                                PriorityIndex = priorityIndex++,
                                Unit_ShipDate = _jobScenario.OrderHeader.ReqShipDate
                            };
                            if (acc.Category == "Curbs")
                            {
                                detail.ProductDesc = acc.PartNumber;
                                detail.Unit_Type = "Curb";
                            }
                            else
                            {
                                detail.PartNo = acc.PartNumber;
                                detail.ProductDesc = acc.Description;
                                if (acc.Category == "Custom Line Item")
                                {
                                    detail.Unit_Type = "Custom Line Item";
                                }
                                else
                                {
                                    detail.Unit_Type = "Accessory";
                                }
                            }
                            _jobScenario.OrderDetails.Add(detail);
                        }
                        else
                        {
                            if (acc.Category != "Curbs")
                            {
                                detail.PartNo = acc.PartNumber;
                                detail.ProductDesc = acc.Description;
                            }
                        }
                        detail.ListPrice = acc.Price;
                        detail.ListTotal = acc.Price * acc.Qty;
                        // Only the first header config row is read; an empty UserOrdHdrConfig
                        // throws here and the save is rolled back.
                        if (_jobScenario.OrderHeader.UserOrdHdrConfig[0].IsMultiplierPerJob == 1)
                        {
                            detail.Multiplier = _jobScenario.OrderHeader.RepMult;
                        }
                        else
                        {
                            detail.Multiplier = 1;
                        }

                        detail.OrdQty = acc.Qty;
                        // The whole item is stored as JSON in SpecialInfo, and SetInitialSelection
                        // prefers it over a repository lookup when the page reopens, so changes to
                        // AccListItem's shape affect how older details load.
                        detail.SpecialInfo = JsonConvert.SerializeObject(acc, Newtonsoft.Json.Formatting.None);

                        string[] segments = version.PriceVersionNbr.Split('.');
                        // PriceVersionNbr is split on '.' and segments 1 and 2 are rejoined with
                        // the current culture's decimal separator so decimal.Parse reads them
                        // under that culture; for "3.12.5" the value is 12.5. A version string
                        // with fewer than three segments throws IndexOutOfRangeException, which
                        // the catch turns into a rolled-back save.
                        decimal priceVersion = decimal.Parse(segments[1] + CurrentCulture.NumberFormat.NumberDecimalSeparator + segments[2]);
                        // Each detail must already carry at least one UserOrdDtlConfig row; the
                        // price version is written to the first one.
                        detail.UserOrdDtlConfig[0].PriceVersion = priceVersion;

                        if (detail.Id == 0)
                        {
                            DBResult dbResult = OrderRepo.AddOrderDetail(new OrderDetailAdderPair(detail, null, null), true, OrderRepo.GetCurrentTransaction());
                            // Repository failures come back as an Exception inside the result
                            // rather than being thrown, so they are rethrown here to reach the
                            // rollback in the catch block.
                            if (dbResult.Result is Exception)
                            {
                                throw (Exception)dbResult.Result;
                            }
                        }
                        else
                        {
                            DBResult dbResult = OrderRepo.UpdateOrderDetail(detail, true, OrderRepo.GetCurrentTransaction());
                            if (dbResult.Result is Exception)
                            {
                                throw (Exception)dbResult.Result;
                            }
                        }

                    }
                    // SaveChanges commits only after every detail has been added or updated; the
                    // message afterwards tells other views that the job scenario changed.
                    OrderRepo.SaveChanges();
                    Messenger.Send(new JobScenarioUpdateMessage(_jobScenario));
                }
            }
            catch (Exception ex)
            {
                // Changes are rolled back before the error is logged and shown, so the repository
                // does not keep a half-applied set of order lines.
                OrderRepo.RollbackChanges();
                Log.Error(ex, "[CurbsAccViewModel]");
                StringBuilder msg = new StringBuilder();
                msg.AppendLine("There was an error when saving the Accessory data; contact ECat support.");
                msg.AppendLine(ex.Message);
                Result result = new Result(true, $"Unable to save accessory data", msg.ToString()) { Error = ex };

                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "CurbaAccViewModel.SaveAndNavigateBack",
                    AppSettings, _serviceProvider);

                ShowErrorMessage(result, true);
            }
            finally
            {
                //Go back to product config view
                NavigationService.NavigateBack();
            }


        }

        /// <summary>
        /// Initializes the view model with the specified data.
        /// </summary>
        /// <remarks>IsInitializing is set to true during the call and reset to false when initialization
        /// completes. The <paramref name="data"/> parameter determines how the view model is initialized: if it is a
        /// JobScenario, it is used as the current job scenario; if it is a list of OrderDetail objects, they are added
        /// and their job scenario is used; if it is a single OrderDetail, its job scenario and feature string are used,
        /// and conditions are applied. After initialization, category and accessory selections are populated.</remarks>
        /// <param name="data">An object containing the data to initialize the view model. Can be a JobScenario, a list of OrderDetail objects,
        /// or a single OrderDetail. This parameter determines how the view model is initialized.</param>
        /// <exception cref="Exception">Thrown if <paramref name="data"/> is not a recognized type for initializing the view model.</exception>
        public virtual void SetData(object data)
        {
            IsInitializing = true;
            try
            {
                if (data is JobScenario)
                {
                    _jobScenario = data as JobScenario;
                }
                else if (data is List<OrderDetail> dtlList)
                {
                    // Loaded details are appended, not replacing what is already there, and the
                    // job scenario is taken from the first one; an empty list makes First throw.
                    _dtlList.AddRange(dtlList);
                    _jobScenario = _dtlList.First().JobScenario;
                }
                else if (data is OrderDetail dtl)
                {
                    _jobScenario = dtl.JobScenario;
                    // Only a single detail sets a feature string and turns on condition filtering;
                    // the other two forms show the full category list.
                    _fs = FeatureString.CreateInstance(dtl.ProductDesc);
                    _applyConditions = true;
                }
                else
                {
                    throw new Exception("Invalid parent object for unit");
                }

                GetCategoryList();

                // Categories are loaded first, so the available list is filled before the applied
                // items are restored.
                SetInitialSelection();
            }
            finally
            {
                IsInitializing = false;
            }
        }
        /// <summary>
        /// Initializes the selection of the accessory list based on existing order details or optional serialized data.
        /// </summary>
        /// <remarks>If both order details and serialized data are provided, order details take
        /// precedence. This method is typically used to pre-populate the accessory list when initializing or updating the
        /// job configuration. If the _jobScenario is null, no accessories are added.</remarks>
        /// <param name="jsonData">An optional JSON string representing a single accessory to add to the selection if no order details are present.</param>
        protected virtual void SetInitialSelection(string? jsonData = null)
        {
            if (_jobScenario != null)
            {
                if (_dtlList?.Count > 0)
                {
                    foreach (OrderDetail dtl in _dtlList)
                    {
                        AccListItem item;
                        if (!string.IsNullOrEmpty(dtl.SpecialInfo))
                        {
                            // A detail saved by this page restores from its stored JSON; older
                            // details without it are rebuilt from the catalog through
                            // GetAccessoryItem.
                            item = JsonConvert.DeserializeObject<AccListItem>(dtl.SpecialInfo);
                        }
                        else
                        {
                            item = GetAccessoryItem(dtl);
                        }

                        if (item != null)
                        {
                            item.DtlGuid = dtl.OrderDetailGUID;
                            AppliedAccList.Add(item);
                        }
                        else
                        {
                            Log.Warning("[CurbsAccViewModel] Unable to retrieve Accessory data for " + dtl.ProductDesc);
                            TelemetryService.SendWarningTelemetryAsync("Unable to retrieve Accessory data for " +
                                dtl.ProductDesc, User.AuthedInfo.Email, "CurbsAccViewModel.SetInitialSelection", AppSettings, _serviceProvider);
                        }
                    }
                }
                else if (jsonData != null)
                {
                    AppliedAccList.Add(JsonConvert.DeserializeObject<AccListItem>(jsonData));
                }
            }
            //Dont' set page to IsInitializing false.  This was set to true in SetData however this is called by SetData
            //(e.g. CurbsAccConfig page -> ProductConfigViewModel->SetData()).
        }
        /// <summary>
        /// Sets the current view state to the specified value.
        /// </summary>
        /// <param name="viewState">The view state object to assign.</param>
        public virtual void SetViewState(object viewState)
        {
            _viewState = viewState;
        }

        /// <summary>
        /// Determines whether the current sequence or value is considered valid based on application-defined rules.
        /// </summary>
        /// <returns>true if the current sequence or value is valid; otherwise, false.</returns>
        virtual public bool Valid()
        {
            return true;
        }
    }
}
