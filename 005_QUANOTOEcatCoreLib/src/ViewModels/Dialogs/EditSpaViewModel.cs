/*
 * Lets a dialog edit the SpecialInfo records of one OrderDetail through SpaDataRec wrappers, keeps
 * a running total of their Amount values, and on save writes the edits back to the OrderDetail and
 * reprices options. SpaDataRec setters flag IsModified and send messages through the Messenger;
 * once the view model is active it receives them, adding Amount deltas to TotalSpaPrice and
 * marking itself modified. Save walks SpaData: modified records update their matching SpecialInfo,
 * new ones create one with a fresh GUID, and removed ids are dropped, each change being logged in
 * DataUpdates. SetOrderRepository must run before Save, which dereferences _orderRepo.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class EditSpaViewModel : DialogViewModelBase
    {
        #region Fields
        private bool _canEdit;
        private OrderDetail _orderDetail;
        private UnitBase _unit;
        private readonly string _jobName;
        private readonly string _tag;

        /// <summary>
        /// This field is used to help reprice the unit
        /// </summary>
        private readonly decimal _originalSpaTotal;

        protected IOrderRepository _orderRepo;
        private decimal _totalSpaPrice;
        /// <summary>
        /// Working copies shown in the dialog; the SpecialInfo entities on _orderDetail are only
        /// changed by Save.
        /// </summary>
        private ObservableCollection<SpaDataRec> _spaData = new ObservableCollection<SpaDataRec>();
        private SpaDataRec _selectedSpa;
        #endregion

        #region Properties
        public bool CanEdit
        {
            get
            { return _canEdit; }

            set
            { SetProperty(ref _canEdit, value); }
        }

        /// <summary>
        /// Computed on each read and not raised automatically, so AddSpa and RemoveSpa raise its
        /// change notification themselves.
        /// </summary>
        public bool HasSpas
        {
            get
            { return SpaData.Any(); }
        }

        public string JobName
        {
            get
            { return _jobName; }
        }

        public string Tag
        {
            get
            { return _tag; }
        }

        public decimal TotalSpaPrice
        {
            get
            { return _totalSpaPrice; }

            set
            { SetProperty(ref _totalSpaPrice, value); }
        }
        #endregion

        #region ObservableProperties
        public ObservableCollection<SpaDataRec> SpaData
        {
            get
            { return _spaData; }

            set
            { SetProperty(ref _spaData, value); }
        }

        /// <summary>
        /// CanEdit follows the selection: it is true only while a record is selected.
        /// </summary>
        public SpaDataRec SelectedSpa
        {
            get { return _selectedSpa; }
            set
            {
                if (SetProperty(ref _selectedSpa, value))
                {
                    CanEdit = _selectedSpa is not null;
                }
            }
        }

        #endregion

        #region Properties/Commands
        public IRelayCommand AddSpaCmd { get; set; }

        public IRelayCommand RemoveSpaCmd { get; set; }

        /// <summary>
        /// A list of easy to update Spa Data
        /// Handles DMLON statements separately instead of directly passing to repository
        /// </summary>
        public List<KeyValuePair<object, DMLType>> DataUpdates { get; set; } = [];

        /// <summary>
        /// Holds the Id of each removed record until Save; for loaded records this is a long or a
        /// GUID string.
        /// </summary>
        private List<object> _deletedSpas = [];
        #endregion

        #region Constructors
        private EditSpaViewModel() { }

        /// <summary>
        /// IsBusy stays true while records are loaded and the total computed, and IsModified is
        /// reset at the end so loading itself does not count as an edit.
        /// </summary>
        public EditSpaViewModel(OrderDetail orderDetail, UnitBase unit)
        {
            IsBusy = true;
            AddSpaCmd = new RelayCommand(AddSpa);
            RemoveSpaCmd = new RelayCommand(RemoveSpa);
            CancelCmd = new RelayCommand(Cancel);
            SaveCmd = new RelayCommand(OK, CanSave);

            _orderDetail = orderDetail;
            _unit = unit;
            _jobName = _orderDetail.JobScenario.OrderHeader.JobName;
            _tag = _unit.Tag;

            _orderDetail.SpecialInfoRecs.ForEach(rec =>
            {
                SpaData.Add(new SpaDataRec(rec));
            });

            // The total is summed here rather than built from messages, because the records'
            // Amount messages are sent before the view model is active and so are not received.
            UpdateSpaTotalPrice();

            SelectedSpa = SpaData.FirstOrDefault();

            // Captured after the first sum so RepriceOptions can back it out of option prices
            // later.
            _originalSpaTotal = _totalSpaPrice;
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));

            // Setting IsActive runs OnActivated, which registers the message handlers; from here
            // on Amount and IsModified changes in the records reach this view model.
            IsActive = true;
            IsBusy = false;
            IsModified = false;
        }
        #endregion

        #region Destructors
        ~EditSpaViewModel()
        {
            Log.Debug("[EditSpaViewModel destructor]");
        }

        /// <summary>
        /// Unregisters from the Messenger and drops references to the order detail, unit, commands
        /// and pending changes so they are not kept alive by this dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);

                AddSpaCmd = null;
                RemoveSpaCmd = null;
                SaveCmd = null;

                _deletedSpas = null;
                _orderDetail = null;
                _selectedSpa = null;
                _unit = null;
                DataUpdates = null;

            }

            base.Dispose(disposing);
        }
        #endregion

        #region Events
        #region PropertyChanged
        /// <summary>
        /// Applies only the change instead of re-summing. Example: total 300, a record's Amount
        /// goes from 100 to 150, so the total becomes 300 - 100 + 150 = 450.
        /// </summary>
        private void OnPricePropertyChanged(object sender, string property, decimal oldVal, decimal newVal)
        {
            if (sender is SpaDataRec)
            {
                switch (property)
                {
                    case nameof(SpaDataRec.Amount):
                        TotalSpaPrice = TotalSpaPrice - oldVal + newVal;
                        break;
                }
            }
        }

        /// <summary>
        /// Any IsModified message from a SpaDataRec marks the dialog modified, whatever value it
        /// carries.
        /// </summary>
        private void OnSpaRecPropertyChanged(object sender, string property)
        {
            if (sender is SpaDataRec rec)
            {
                if (property == nameof(rec.IsModified))
                {
                    IsModified = true;
                }
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// A new record has Amount 0, so the total needs no update; it is selected so the user can
        /// fill it in at once.
        /// </summary>
        public void AddSpa()
        {
            SpaDataRec newRec = new();
            SpaData.Add(newRec);
            SelectedSpa = newRec;
            OnPropertyChanged(nameof(HasSpas));
            IsModified = true;
        }

        public override void Cancel()
        {
            DialogResult = DialogResult.CANCEL;
        }

        /// <summary>
        /// The static lambdas receive the recipient as r, so the handlers capture nothing and call
        /// back through the registered instance.
        /// </summary>
        protected override void OnActivated()
        {
            Messenger.Register<EditSpaViewModel, PricePropertyChangedMessage>(this,
                    static (r, m) =>
                    {
                        r.OnPricePropertyChanged(m.Sender, m.PropertyName, m.OldValue, m.NewValue);
                    });

            Messenger.Register<EditSpaViewModel, PropertyChangedMessage<bool>>(this,
                static (r, m) =>
                { r.OnSpaRecPropertyChanged(m.Sender, m.PropertyName); });
        }

        /// <summary>
        /// DialogResult is set to OK even when CanSave fails, in which case nothing is saved.
        /// </summary>
        public override void OK()
        {
            DialogResult = DialogResult.OK;
            if (CanSave())
            {
                Save();
            }
        }

        /// <summary>
        /// Requires a selected record, since its Id is read first. The total is re-summed from the
        /// remaining records rather than adjusted by a delta.
        /// </summary>
        public void RemoveSpa()
        {
            _deletedSpas.Add(SelectedSpa.Id);
            SpaData.Remove(SelectedSpa);
            SelectedSpa = SpaData.FirstOrDefault();
            UpdateSpaTotalPrice();
            OnPropertyChanged(nameof(HasSpas));
            IsModified = true;
        }

        /// <summary>
        /// Modified records are written first, then new ones inserted, then removed ids deleted
        /// from the OrderDetail and the store, and finally option prices are shifted by the new
        /// total.
        /// </summary>
        public override void Save()
        {
            foreach (var rec in SpaData)
            {
                if (rec.IsModified)
                {
                    SpecialInfo item;
                    // Loaded records carry the database id as a long when it was positive,
                    // otherwise their SpecialInfoGUID string.
                    if (rec.Id is long id)
                    {
                        item = _orderDetail.SpecialInfoRecs.Find(si => si.Id == id);
                    }
                    else
                    {
                        item = _orderDetail.SpecialInfoRecs.Find(si => si.SpecialInfoGUID == (string)rec.Id);
                    }

                    // Stamped before copying so the entity gets today's date as its last-modified
                    // value.
                    rec.LastModifiedDate = DateTime.Today;
                    UpdateSpecialInfoEntity(item, rec);
                    DataUpdates.Add(new(item.SpecialInfoGUID, DMLType.UPDATE));
                }
                else if (rec.IsNew)
                {
                    // Records created by AddSpa keep IsModified false, because every setter guards
                    // with !IsNew, so they always reach this branch. They are linked to the order
                    // by GUIDs and get a new SpecialInfoGUID of their own.
                    SpecialInfo item = new()
                    {
                        OrderGUID = _orderDetail.OrderGUID,
                        OrderDetailGUID = _orderDetail.OrderDetailGUID,
                        SpecialInfoGUID = Guid.NewGuid().ToString(),
                        UnitID = _orderDetail.Id,
                        JobID = _orderDetail.JobID
                    };
                    UpdateSpecialInfoEntity(item, rec);
                    _orderDetail.SpecialInfoRecs.Add(item);
                    DataUpdates.Add(new(item.SpecialInfoGUID, DMLType.INSERT));
                }
            }

            // Only numeric ids are sent to the repository; records known only by GUID are removed
            // from the in-memory list alone, though both kinds are logged as DELETE in
            // DataUpdates.
            List<long> idList = new();
            _deletedSpas.ForEach(id =>
            {
                DataUpdates.Add(new(id, DMLType.DELETE));
                if (id is long spaId)
                {
                    idList.Add(spaId);
                    _orderDetail.SpecialInfoRecs.RemoveAll(si => si.Id == spaId);
                }
                else
                {
                    _orderDetail.SpecialInfoRecs.RemoveAll(si => si.SpecialInfoGUID == (string)id);
                }
            });
            // Runs inside the repository's current transaction, and is called even when idList is
            // empty.
            _orderRepo.DeleteSpecialInfo(idList, _orderRepo.GetCurrentTransaction());
            RepriceOptions();
        }

        public void SetOrderRepository(IOrderRepository repo)
        {
            _orderRepo = repo;
        }

        /// <summary>
        /// Looks up which option codes are SPA options for the unit's feature-string type, Gen and
        /// category code, then moves each of their size prices from the old total to the new one.
        /// Example: price 1000, original total 100, current total 150 gives 1000 - 100 + 150 =
        /// 1050. Prices equal to 88888 are left as they are.
        /// </summary>
        private void RepriceOptions()
        {
            List<string> spaOptions = EcatRepo.GetSpaOptions(new FsCatOptInput(_unit.FeatureString.FsType.ToString(), _unit.FeatureString.Gen, (_data as FeatureStringCategory).Code, null, null, 0));

            foreach (var option in (_data as FeatureStringCategory).Options.Where(o => spaOptions.Contains(o.Option)).ToList())
            {
                foreach (var key in option.PricesBySize.Keys.ToList())
                {
                    if (option.PricesBySize[key].CalculatedPrice != 88888)
                    {
                        option.PricesBySize[key].CalculatedPrice -= _originalSpaTotal;
                        option.PricesBySize[key].CalculatedPrice += TotalSpaPrice;
                    }
                }
            }
        }

        /// <summary>
        /// Copies every editable field onto the entity, converting Amount to double and dates to
        /// Unix form, clearing IsDeleted, and using "Custom" when SpaType is null or empty.
        /// </summary>
        private static void UpdateSpecialInfoEntity(SpecialInfo item, SpaDataRec rec)
        {
            item.SBA = rec.SpaNumber;
            item.Model = rec.Model;
            item.AddDeduct = (double)rec.Amount;
            item.Features = rec.Features;
            item.Desc = rec.Desc;
            item.Disclaimer = rec.Disclaimer;
            item.CreatedOn = rec.CreatedOn.ToUnixDateNull();
            item.ExpiresOn = rec.ExpiresOn.ToUnixDateNull();
            item.LastModifiedDate = rec.LastModifiedDate.ToUnixDateNull();
            item.IsDeleted = 0;
            item.SpaType = string.IsNullOrEmpty(rec.SpaType) ? "Custom" : rec.SpaType;
            item.LeadTime = rec.LeadTime;
        }

        private void UpdateSpaTotalPrice()
        {
            TotalSpaPrice = SpaData.Sum(rec => rec.Amount);
        }
        #endregion
    }

    /// <summary>
    /// Editable wrapper around one SpecialInfo. IsModified tracks edits only on records that were
    /// loaded; records from the parameterless constructor are marked by IsNew instead.
    /// </summary>
    public class SpaDataRec : ObservableRecipient
    {
        #region Fields
        private bool _isModified;
        protected string _spaNumber;
        protected string _model;
        protected decimal _amount;
        protected DateTime? _createdOn;
        protected DateTime? _expiresOn;
        protected string _desc;
        private int _LeadTime;
        protected string _features;
        protected string _disclaimer;
        protected string _spaType;
        protected bool _isReadOnly;
        #endregion

        #region Properties

        /// <summary>
        /// A long database id or a GUID string for loaded records; left null by the parameterless
        /// constructor.
        /// </summary>
        public object Id { get; set; }

        /// <summary>
        /// Each change sends a PropertyChangedMessage&lt;bool&gt; whose old value is always given
        /// as false.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
            set
            {
                if (SetProperty(ref _isModified, value))
                {
                    Messenger.Send(new PropertyChangedMessage<bool>(this, nameof(IsModified), false, _isModified));
                }
            }
        }

        public bool IsNew { get; set; }

        /// <summary>
        /// This used to display the "last modified date" in the view without creating a rule where the last modified date == date modified (when opened in the view)
        /// </summary>
        public DateTime LastModifiedDate { get; set; }
        #endregion
        #region ObservableProperties
        public string SpaNumber
        {
            get
            { return _spaNumber; }

            set
            {
                // Once IsModified is true it stays true; a change only sets it when the record is
                // not new. Example: a loaded record with IsModified false whose SpaNumber changes
                // becomes true, while a new record stays false.
                IsModified = (SetProperty(ref _spaNumber, value) && !IsNew) || IsModified;
            }
        }

        public string Model
        {
            get
            { return _model; }

            set
            {
                IsModified = (SetProperty(ref _model, value) && !IsNew) || IsModified;
            }

        }

        public decimal Amount
        {
            get
            {
                return _amount;
            }

            set
            {
                // Unlike the other setters, any change writes IsModified = !IsNew. The old and new
                // values are sent so the dialog can adjust its total by the difference.
                var oldValue = _amount;
                if (SetProperty(ref _amount, value))
                {
                    IsModified = !IsNew;
                    Messenger.Send(new PricePropertyChangedMessage(this, nameof(Amount), oldValue, _amount));
                }
            }
        }

        public DateTime? CreatedOn
        {
            get
            { return _createdOn; }

            set
            {
                IsModified = (SetProperty(ref _createdOn, value) && !IsNew) || IsModified;
            }
        }

        public DateTime? ExpiresOn
        {
            get
            { return _expiresOn; }

            set
            {
                IsModified = (SetProperty(ref _expiresOn, value) && !IsNew) || IsModified;
            }
        }

        public string Desc
        {
            get
            { return _desc; }

            set
            {
                IsModified = (SetProperty(ref _desc, value) && !IsNew) || IsModified;
            }
        }

        public int LeadTime
        {
            get
            { return _LeadTime; }

            set
            {
                // Values outside 0 to 999 are ignored and the old value is kept. Example: setting
                // 1200 when LeadTime is 5 leaves it at 5.
                int LeadTimeV = value >= 0 && value <= 999 ? value : _LeadTime;

                if (SetProperty(ref _LeadTime, LeadTimeV) && !IsNew)
                {
                    IsModified = true;
                }
            }
        }

        public string Features
        {
            get
            { return _features; }

            set
            {
                IsModified = (SetProperty(ref _features, value) && !IsNew) || IsModified;
            }
        }

        public string Disclaimer
        {
            get
            { return _disclaimer; }

            set
            {
                IsModified = (SetProperty(ref _disclaimer, value) && !IsNew) || IsModified;
            }
        }

        public string SpaType
        {
            get
            { return _spaType; }

            set
            {
                IsModified = (SetProperty(ref _spaType, value) && !IsNew) || IsModified;
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            { SetProperty(ref _isReadOnly, value); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Fills defaults for a record the user adds: today's dates, SpaType "Custom", editable,
        /// and marked new rather than modified.
        /// </summary>
        public SpaDataRec()
        {
            CreatedOn = DateTime.Today;
            LastModifiedDate = DateTime.Today;
            SpaType = "Custom";
            IsNew = true;
            IsModified = false;
            IsReadOnly = false;
        }

        /// <summary>
        /// IsNew is still false while the properties are assigned, so the setters flag IsModified
        /// and send messages; the final lines mark the record as loaded and clear that flag.
        /// AddDeduct must have a value, since .Value is read. Records whose SpaType is "Control"
        /// are read-only.
        /// </summary>
        public SpaDataRec(SpecialInfo rec)
        {
            Id = rec.Id > 0 ? rec.Id : rec.SpecialInfoGUID;
            SpaNumber = rec.SBA;
            Model = rec.Model;
            Amount = (decimal)rec.AddDeduct.Value;
            CreatedOn = Auxiliary.ConvertLongToDateTime(rec.CreatedOn);
            LastModifiedDate = Auxiliary.ConvertLongToDateTime(rec.LastModifiedDate);
            ExpiresOn = Auxiliary.ConvertLongToDateTime(rec.ExpiresOn);
            Features = rec.Features;
            Desc = rec.Desc;
            Disclaimer = rec.Disclaimer;
            SpaType = rec.SpaType;
            IsReadOnly = rec.SpaType == "Control" ? true : false;
            LeadTime = rec.LeadTime;
            IsNew = false;
            IsModified = false;
        }
        #endregion
    }
}
