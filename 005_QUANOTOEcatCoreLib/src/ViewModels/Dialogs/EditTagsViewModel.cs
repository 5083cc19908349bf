/*
 * Backs a dialog that edits the tag of an OrderDetail and, when its quantity exceeds one, its
 * per-item OrderDetailTags. SetData takes an OrderDetail, directly or from a UnitViewModelBase,
 * through Copy(), seeds UnitTag and Qty, and calls UpdateTags. UpdateTags asks the unit repository
 * for a tag prefix and regenerated tags, strips the prefix for display and separates deleted tags
 * from live ones. OK puts the prefix back, stores the tags, including deleted ones, and UnitTag on
 * _orderDetail, and sets the dialog result.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Extensions;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class EditTagsViewModel : DialogViewModelBase
    {
        #region Fields
        private int _qty;
        protected bool _isQuantityGreaterThanOne = false;
        private bool _showTags = false;
        private string _tagPrefix = "";
        private bool _hasPrefix = false;
        private bool _hasValidationErrors = false;
        private string _unitTag;
        private OrderDetail _orderDetail;
        private OrderDetailTag _selectedTag;
        private ObservableCollection<OrderDetailTag> _orderDetailTags;
        /// <summary>
        /// Tags the repository returned with IsDeleted 1; they are not shown but are kept so OK can
        /// pass them back with the live ones.
        /// </summary>
        private List<OrderDetailTag> _deletedTags;

        protected IUnitRepository _unitRepo;
        #endregion
        #region Properties
        public int Qty
        {
            get { return _qty; }
            set
            {
                if (SetProperty(ref _qty, value))
                {
                    IsQuantityGreaterThanOne = _qty > 1;
                }
            }
        }

        public bool IsQuantityGreaterThanOne
        {
            get { return _isQuantityGreaterThanOne; }
            set { SetProperty(ref _isQuantityGreaterThanOne, value); }
        }

        public bool ShowTags
        {
            get { return _showTags; }
            set { SetProperty(ref _showTags, value); }
        }

        public bool UsingPrefix
        {
            get { return _hasPrefix; }
            set { SetProperty(ref _hasPrefix, value); }
        }

        /// <summary>
        /// Keeps IsSaveEnabled as the inverse of the error flag on every assignment.
        /// </summary>
        public bool HasValidationErrors
        {
            get { return _hasValidationErrors; }
            set
            {
                SetProperty(ref _hasValidationErrors, value);
                if (value)
                {
                    IsSaveEnabled = false;
                }
                else
                {
                    IsSaveEnabled = true;
                }
            }
        }

        public string UnitTag
        {
            get { return _unitTag; }

            set { SetProperty(ref _unitTag, value); }
        }

        public string TagPrefix
        {
            get { return _tagPrefix; }
            set { SetProperty(ref _tagPrefix, value); }
        }
        #endregion
        #region ObservableProperties
        public OrderDetail OrderDetail
        {
            get { return _orderDetail; }

            set
            {
                SetProperty(ref _orderDetail, value);
            }
        }

        public OrderDetailTag SelectedTag
        {
            get { return _selectedTag; }
            set { SetProperty(ref _selectedTag, value); }
        }

        public ObservableCollection<OrderDetailTag> OrderDetailTags
        {
            get { return _orderDetailTags; }

            set
            {
                SetProperty(ref _orderDetailTags, value);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Created from the factory on first access and reused afterwards.
        /// </summary>
        public IUnitRepository UnitRepo
        {
            get
            {
                return _unitRepo ?? (_unitRepo = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo));
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Saving stays disabled until HasValidationErrors is set false.
        /// </summary>
        public EditTagsViewModel()
        {
            CancelCmd = new RelayCommand(Cancel);
            OkCmd = new RelayCommand(OK, CanSave);
            IsModified = false;
            IsSaveEnabled = false;
        }
        #endregion

        #region Destructors
        ~EditTagsViewModel()
        {
            Log.Debug("[EditTagsViewModel destructor]");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);

                _orderDetail = null;
                OrderDetailTags = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Saving needs an order detail from SetData, no validation errors and the base class's own
        /// checks.
        /// </summary>
        public override bool CanSave()
        {
            return (_orderDetail is not null && !HasValidationErrors && base.CanSave());
        }
        public override void OK()
        {

            if (CanSave())
            {


                // Puts back the prefix UpdateTags stripped. Example: prefix "AB" and tag "3" give
                // "AB-3".
                if (!string.IsNullOrEmpty(TagPrefix) && OrderDetailTags is not null)
                {
                    foreach (var item in OrderDetailTags)
                    {
                        item.Tag = TagPrefix + "-" + item.Tag;
                    }
                }
                _orderDetail.Tag = UnitTag;
                if (OrderDetailTags is not null)
                {
                    // Deleted tags are appended after the live ones so they stay in the order
                    // detail's list.
                    _orderDetail.OrderDetailTags = [.. OrderDetailTags, .. _deletedTags ?? []];
                }
                DialogResult = Types.DialogResult.OK;
            }
        }

        public override void Cancel()
        {
            // Completes the pending task with CANCEL when one exists, so an awaiting caller is
            // released.
            _tcs?.SetResult(Types.DialogResult.CANCEL);
            DialogResult = Types.DialogResult.CANCEL;
        }

        /// <summary>
        /// Only runs for quantities above one. Any exception is logged and swallowed, leaving the
        /// tag properties as they were.
        /// </summary>
        public void UpdateTags()
        {
            try
            {
                if (ShowTags)
                {
                    TagPrefix = UnitRepo.CheckForTagPrefix(UnitTag);
                    UsingPrefix = !string.IsNullOrEmpty(TagPrefix);
                    // The result pairs the unit tag with the regenerated per-item tags, and a null
                    // tag list is treated as empty.
                    var updatedTags = UnitRepo.UpdateUnitTags(_orderDetail, _qty, _tagPrefix);
                    UnitTag = updatedTags.Item1;

                    List<OrderDetailTag> tags = updatedTags.Item2 == null ? new List<OrderDetailTag>() : updatedTags.Item2;

                    if (UsingPrefix)
                    {
                        foreach (var item in tags)
                        {
                            if (item.Tag.Contains('-'))
                            {
                                // Keeps only the part after the first dash. For example, "AB-3"
                                // becomes "3", and "AB-3-X" becomes "3-X".
                                item.Tag = item.Tag.Substring(item.Tag.IndexOf('-') + 1);
                            }
                        }
                    }

                    // IsDeleted 0 marks tags that are shown and 1 marks tags kept only for OK.
                    OrderDetailTags = tags is null ? null : tags.Where(t => t.IsDeleted == 0).ToObservableCollection();
                    _deletedTags = tags is null ? null : tags.Where(t => t.IsDeleted == 1).ToList() ?? new();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Parameters other than OrderDetail or UnitViewModelBase are logged and ignored. The OK
        /// command's state is refreshed in both cases, since CanSave depends on _orderDetail.
        /// </summary>
        public override void SetData(object parameter = null)
        {

            if (parameter is OrderDetail ||
                parameter is UnitViewModelBase)
            {

                if (parameter is OrderDetail detail)
                {
                    _orderDetail = detail.Copy();
                }

                if (parameter is UnitViewModelBase viewModelBase)
                {
                    _orderDetail = viewModelBase.OrderDetail.Copy();
                }

                UnitTag = _orderDetail.Tag;
                Qty = _orderDetail.OrdQty;
                ShowTags = Qty > 1;
                UpdateTags();
            }
            else
            {
                Log.Error("[EditTags] SetData parameter is invalid");
            }
            OkCmd.NotifyCanExecuteChanged();
        }
        #endregion
    }
}
