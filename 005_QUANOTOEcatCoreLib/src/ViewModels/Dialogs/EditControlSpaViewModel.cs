/*
 * Dialog view model that lets the user choose which control SPAs apply to one order detail, moving
 * entries between an available grid and a selected grid and saving the result as "Control" special
 * info records. The constructor fills both lists from the repository and from the order detail's
 * existing records, then stores the starting SPA total before any edit. Adding an SPA must pass a
 * duplicate check, an exclusion check and a feature-condition check, and each failed check shows a
 * message box. OK saves by reconciling the records with the selected list, recomputing the total
 * and shifting the affected option prices by the change.
 */
using QUANOTO.DataAccess.Models.Controls;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Unit.Services.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static QUANOTO.Extensions.Extensions;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class EditControlSpaViewModel : DialogViewModelBase
    {
        #region Member variables

        /// <summary>
        /// Backing lists for the left (available) and right (selected) grids; the get-only
        /// properties expose these same instances, and only Dispose replaces them.
        /// </summary>
        private ObservableCollection<VccxSpas> _availableSpaList = [];
        private ObservableCollection<VccxSpas> _selSpaList = [];
        private VccxSpas _selectedAvailSpa;
        private VccxSpas _selectedSpa;
        private OrderDetail _orderDetail;
        private UnitBase _unit;
        private bool _isEngineer;
        private double _columnWidth;
        private readonly IServiceProvider _serviceProvider;
        protected IOrderRepository? _orderRepo;

        /// <summary>
        /// Sum of AddDeduct over every special info record of the order detail, of any SpaType,
        /// captured once in the constructor as the baseline that RepriceOptions subtracts.
        /// </summary>
        private decimal OriginalSpaTotal { get; set; }
        private decimal TotalSpaPrice { get; set; }

        #endregion

        #region Bound Properties

        // Left side grid
        public ObservableCollection<VccxSpas> AvailableSpaList
        {
            get => _availableSpaList;
        }

        public VccxSpas SelectedAvailSpa
        {
            get => _selectedAvailSpa;
            set
            {
                // SetProperty returns true only on a real change; bound controls then re-query
                // CanSelect, so its checks and any message boxes they raise run whenever the
                // highlighted available row changes.
                if (SetProperty(ref _selectedAvailSpa, value))
                    SelectSpaCmd?.NotifyCanExecuteChanged();
            }
        }

        // Right side grid
        public ObservableCollection<VccxSpas> SelectedSpaList
        {
            get => _selSpaList;
        }

        public VccxSpas SelectedSpa
        {
            get => _selectedSpa;
            set
            {
                if (SetProperty(ref _selectedSpa, value))
                {
                    // Both the Remove and Full Description buttons are enabled only while a
                    // right-side row is selected.
                    RemoveSpaCmd?.NotifyCanExecuteChanged();
                    FullDescCmd?.NotifyCanExecuteChanged();
                }
            }
        }

        #endregion

        #region Specific Properties

        public bool IsEngineer
        {
            get => _isEngineer;
            set
            {
                if (SetProperty(ref _isEngineer, value))
                {
                    // Engineers get a zero-width column, while non-engineers keep whatever width
                    // was set before.
                    if (value)
                        ColumnWidth = 0;
                }
            }
        }

        public double ColumnWidth
        {
            get => _columnWidth;
            set => SetProperty(ref _columnWidth, value);
        }

        #endregion

        #region Commands

        public IRelayCommand ClearCmd { get; set; }
        public IRelayCommand FullDescCmd { get; set; }
        public IRelayCommand RemoveSpaCmd { get; set; }
        public IRelayCommand SelectSpaCmd { get; set; }

        #endregion


        #region Constructor

        /// <summary>
        /// Create a EditControlSpaViewModel instance.
        /// </summary>
        public EditControlSpaViewModel(OrderDetail orderDetail, UnitBase unit)
        {
            // Set flags.
            IsBusy = true;
            IsActive = true;

            // Populate command properties.
            CancelCmd = new RelayCommand(Cancel);
            // Commands exist before the data load, so the property setters can notify them.
            ClearCmd = new RelayCommand(Clear);
            SaveCmd = new RelayCommand(OK, CanSave);
            FullDescCmd = new RelayCommand(ShowDescription, CanShowFullDescription);
            RemoveSpaCmd = new RelayCommand(RemoveSpa, CanRemove);
            SelectSpaCmd = new RelayCommand(SelectSpa, CanSelect);

            // Initialize application state.
            _orderDetail = orderDetail;
            _unit = unit;
            // The total is computed after loading and before any user edit, so OriginalSpaTotal is
            // the baseline for repricing; for example, records summing 150 stay at 150 here even
            // if the user later changes the selection.
            GetSpaData();
            UpdateSpaTotalPrice();
            OriginalSpaTotal = TotalSpaPrice;
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
            _serviceProvider = AppService.GetInstance().GetServiceProvider();
            // The width is set before IsEngineer so that the engineer case can override it to 0.
            ColumnWidth = 125;

            // A case-sensitive comparison; any other account type leaves the column at 125.
            IsEngineer = User.AccountType.Equals("Engineer");

            IsBusy = false;
            // The flag is cleared after setup so the dialog opens as unmodified.
            IsModified = false;

            // ??= keeps a message box service that is already assigned and only fetches one when
            // the field is null.
            _msgBoxSvc ??= (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
        }

        ~EditControlSpaViewModel()
        {
            // The finalizer only logs and releases nothing.
            Serilog.Log.Debug("[EditControlSpaViewModel] Destructor");
        }

        #endregion

        #region Base Class Override Methods

        /// <summary>
        /// Dispose of this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                IsActive = false;

                // The instance was activated in the constructor, so all messenger registrations
                // are dropped here.
                Messenger.UnregisterAll(this);

                // Nullify commands.
                ClearCmd = null;
                SaveCmd = null;
                FullDescCmd = null;
                RemoveSpaCmd = null;
                SelectSpaCmd = null;

                // Nullify properties.
                SelectedSpa = null;
                _selSpaList = null;
                _selectedAvailSpa = null;
                _availableSpaList = null;
                _orderDetail = null;
                _unit = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Close the dialog and sets dialog result.
        /// </summary>
        public override void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            // The awaiting caller receives Cancel; TrySetResult ignores the call if the task is
            // already complete.
            _tcs?.TrySetResult(DialogResult);
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// This is used to determine if the RemoveSpaCmd can be executed.
        /// If true the Remove button is enabled, otherwise it is disabled.
        /// </summary>
        /// <returns></returns>
        private bool CanRemove() => SelectedSpa is not null;

        /// <summary>
        /// This is used to determine if the SelectSpaCmd can be executed.
        /// If true the Select button is enabled, otherwise it is disabled.
        /// </summary>
        /// <returns></returns>
        private bool CanSelect()
        {
            // Each check runs only if the previous one passed, so at most one message box appears
            // per evaluation.
            var canSelect = SelectedAvailSpa is not null;

            // Is duplicated option?
            if (canSelect)
                canSelect = !IsDuplicateSpa();

            // Spa is being removed by another in the list using InstanceOverride.
            if (canSelect)
                canSelect = !IsSpaExcluded();

            // Those condition do not meet the required conditions.
            if (canSelect)
                canSelect = ValidConditions();

            return canSelect;
        }

        /// <summary>
        /// This is used to determine if the Full Description button can be used.
        /// </summary>
        /// <returns></returns>
        private bool CanShowFullDescription() => SelectedSpa is not null;

        /// <summary>
        /// This is used to handle the clear button event.
        /// It clears any SPAs the user has selected.
        /// </summary>
        private void Clear()
        {
            SelectedSpaList.Clear();
            // Marked as modified even when the list was already empty.
            IsModified = true;
        }

        private SpecialInfo ConvertSpaToSpecialInfo(VccxSpas spa)
        {
            // A single timestamp is used for both creation and last modification.
            var unixDate = DateTime.Now.ToUnixDateNull();
            // SBA holds the SPA code, which GetSpaData and Save use to match records to SPAs; the
            // list price is stored as a double in AddDeduct.
            return new()
            {
                OrderGUID = _orderDetail.OrderGUID,
                OrderDetailGUID = _orderDetail.OrderDetailGUID,
                SpecialInfoGUID = Guid.NewGuid().ToString(),
                UnitID = _orderDetail.Id,
                JobID = _orderDetail.JobID,
                Desc = spa.Desc_Brief,
                AddDeduct = (double)spa.SPAListPrice,
                SBA = spa.SPA,
                SpaType = "Control",
                CreatedOn = unixDate,
                LastModifiedDate = unixDate,
                IsDeleted = 0,
            };
        }

        private void GetSpaData()
        {
            AvailableSpaList.Clear();
            SelectedSpaList.Clear();
            // Available SPAs are fetched for the unit's generation and FsType.
            EcatRepo.GetVccxSpas(_unit.FeatureString.Gen, _unit.FsType.ToString()).ForEach(spa => AvailableSpaList.Add(spa));

            // Existing control records are matched to available SPAs by SBA; a record whose code
            // is not in the available list is not shown, and Save then removes it because it is
            // absent from the selected list.
            var spaList = _orderDetail.SpecialInfoRecs.Where(s => s.SpaType == "Control").ToList();
            foreach (var si in spaList)
            {
                // If several available SPAs share a code, the first one is used.
                var spa = AvailableSpaList.FirstOrDefault(spa => spa.SPA == si.SBA);
                if (spa is not null)
                    SelectedSpaList.Add(spa);
            }
        }

        private bool IsDuplicateSpa()
        {
            // Duplicates are detected by Id rather than by SPA code.
            var isDuplicate = SelectedSpaList.Any(spa => spa.Id == SelectedAvailSpa.Id);
            if (isDuplicate)
                _msgBoxSvc.ShowMessageBox("This SPA has already been added to the selected SPAs list", "Edit Control SPAs");
            return isDuplicate;
        }

        private bool IsSpaExcluded()
        {
            List<string> spas = [];
            foreach (var spa in SelectedSpaList)
            {
                // Only the exclusion lists of the SPAs already selected are checked against the
                // candidate.
                if (spa.ExcludedSPAs is not null && spa.ExcludedSPAs.Contains(SelectedAvailSpa.SPA))
                    spas.Add(spa.SPA);
            }
            var isExcluded = spas.Count != 0;
            if (isExcluded)
            {
                var join = string.Join(",", spas);
                _msgBoxSvc.ShowMessageBox($"SPA {SelectedAvailSpa.SPA} can't be combined with the following SPAs:\r\n{join}", "Edit Control SPAs");
            }
            return isExcluded;
        }

        /// <summary>
        /// This is used to handle the OK button event.
        /// </summary>
        public override void OK()
        {
            // CanSave is checked again, so invoking OK directly cannot bypass the save guard.
            if (CanSave())
            {
                Save();
                DialogResult = DialogResult.OK;
                // The dialog still completes with OK if Save caught an exception, because Save
                // reports no failure to this method.
                _tcs?.TrySetResult(DialogResult);
            }
        }

        /// <summary>
        /// This is used to handle the remove event.
        /// It removes the currently selected SPA.
        /// </summary>
        private void RemoveSpa()
        {
            SelectedSpaList.Remove(SelectedSpa);
            // The first remaining row becomes selected, or null when the list is empty, which
            // disables Remove.
            SelectedSpa = SelectedSpaList.FirstOrDefault();
            IsModified = true;
        }

        private void RepriceOptions()
        {
            var controlCat = _unit.FeatureString.FsType.ToString();
            var gen = _unit.FeatureString.Gen;
            var catCode = EcatRepo.GetFsCatOptCode(controlCat, gen, 2);
            var optIn = new FsCatOptInput(controlCat, gen, catCode);
            var spaOptions = EcatRepo.GetSpaOptions(optIn);
            // Only options in the matching category that the repository lists as SPA options are
            // repriced.
            var opts = _unit.FsInfo.Categories.FirstOrDefault(c => c.Code == catCode).Options
                .Where(o => spaOptions.Contains(o.Option)).ToList();

            foreach (var opt in opts)
            {
                foreach (var key in opt.PricesBySize.Keys.ToList())
                {
                    // Prices equal to 88888 are skipped and keep that exact value.
                    if (opt.PricesBySize[key].CalculatedPrice != 88888)
                    {
                        // The old SPA total is swapped for the new one; for example, with a
                        // baseline of 150 and a new total of 180, a price of 1000 becomes 1030.
                        opt.PricesBySize[key].CalculatedPrice -= OriginalSpaTotal;
                        opt.PricesBySize[key].CalculatedPrice += TotalSpaPrice;
                    }
                }
            }
        }

        /// <summary>
        /// Save the model with any changes made.
        /// </summary>
        public override void Save()
        {
            IsBusy = true;
            try
            {
                // Remove any records not in list.
                for (var i = _orderDetail.SpecialInfoRecs.Count - 1; i >= 0; i--)
                {
                    var si = _orderDetail.SpecialInfoRecs[i];
                    if (si.SpaType == "Control" && !SelectedSpaList.Any(spa => spa.SPA == si.SBA))
                        _orderDetail.SpecialInfoRecs.RemoveAt(i);
                }

                // Add new records not in _orderDetail.
                foreach (var spa in SelectedSpaList)
                {
                    // The existence test compares SBA across all records of any SpaType, so an
                    // existing record with the same code blocks the add.
                    if (!_orderDetail.SpecialInfoRecs.Any(s => s.SBA == spa.SPA))
                        _orderDetail.SpecialInfoRecs.Add(ConvertSpaToSpecialInfo(spa));
                }

                // The total must be recomputed after the records change and before repricing,
                // since RepriceOptions reads TotalSpaPrice.
                UpdateSpaTotalPrice();
                RepriceOptions();
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex, "[EditControlSpaViewModel]");
                // Errors are logged and sent as telemetry without being rethrown; the finally
                // block always clears the busy flag.
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email,
                    "EditControlSpaViewModel.Save", AppSettings, _serviceProvider, null, null);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// This is used to handle the select spa event.
        /// </summary>
        private void SelectSpa()
        {
            if (SelectedAvailSpa is not null)
            {
                SelectedSpaList.Add(SelectedAvailSpa);
                // The newly added SPA becomes the highlighted row on the right, which enables
                // Remove and Full Description.
                SelectedSpa = SelectedSpaList.FirstOrDefault(spa => spa.Id == SelectedAvailSpa.Id);
                IsModified = true;
            }
        }

        public void SetOrderRepository(IOrderRepository repo)
            => _orderRepo = repo;

        /// <summary>
        /// This is used to handle the Description button event.
        /// It displays a report showing all the information available about
        /// the currently selected SPA.
        /// </summary>
        private void ShowDescription()
        {
            if (SelectedSpa is not null)
            {
                try
                {
                    IsBusy = true;
                    var reportSvc = new ReportService();
                    reportSvc.ShowVccxSpaReport();
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        private void UpdateSpaTotalPrice()
            => TotalSpaPrice = (decimal)_orderDetail.SpecialInfoRecs.Sum(rec => rec.AddDeduct);

        private bool ValidConditions()
        {
            List<string> conditions = [];
            // All five conditions are evaluated rather than stopping at the first failure, so the
            // message lists every unmet condition.
            if (!_unit.FeatureString.MeetsCondition(SelectedAvailSpa.Condition1))
                conditions.Add(SelectedAvailSpa.Condition1);
            if (!_unit.FeatureString.MeetsCondition(SelectedAvailSpa.Condition2))
                conditions.Add(SelectedAvailSpa.Condition2);
            if (!_unit.FeatureString.MeetsCondition(SelectedAvailSpa.Condition3))
                conditions.Add(SelectedAvailSpa.Condition3);
            if (!_unit.FeatureString.MeetsCondition(SelectedAvailSpa.Condition4))
                conditions.Add(SelectedAvailSpa.Condition4);
            if (!_unit.FeatureString.MeetsCondition(SelectedAvailSpa.Condition5))
                conditions.Add(SelectedAvailSpa.Condition5);

            var conditionsMet = conditions.Count == 0;
            if (!conditionsMet)
            {
                // With two failed conditions A and B, the message reads "Feature - A", a line
                // break, then "Feature - B".
                var join = string.Join("\r\nFeature - ", conditions);
                _msgBoxSvc.ShowMessageBox($"Required conditions for this selection:\r\nFeature - {join}", "Edit Control SPAs");
            }
            return conditionsMet;
        }

        #endregion
    }
}
