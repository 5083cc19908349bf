/*
 * Exposes a unit's order data and its cooling and heating operating-condition inputs to the view
 * as bindable properties. Most airflow and temperature properties wrap values held in
 * Unit.OCCooling and Unit.OCHeating. Their getters read and round the model value. Their setters
 * write to the model only when the value differs, raise change notifications and send
 * RunFanPerfomanceMessage or RunCondenserPerformanceMessage through Messenger, so performance runs
 * are triggered from here rather than computed here. Cooling return-air and outside-air flows
 * always overwrite their heating twins, while mixed-air flows follow cooling only while
 * IsHeatAirflowSynced is on. Tag and Qty keep Unit and OrderDetail in step, and a quantity change
 * rebuilds the detail's tag list through the unit repository.
 */
using System.Collections.Generic;
using QUANOTO.Domain.Extension;
using QUANOTO.DataAccess.Models.Domain;
using CommunityToolkit.Mvvm.Messaging;
using QUANOTO.FeatureStrings;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using System; 
using System.Collections.ObjectModel; 
using System.ComponentModel; 
using System.Windows; 
using Serilog; 
using CommunityToolkit.Mvvm.Input; 
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Extensions;
using QUANOTO.Unit.Services;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm;
using CommunityToolkit.Mvvm.ComponentModel;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Interfaces;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Properties
        /// <summary>
        /// Cache for UnitRepo; it stays null until UnitRepo is first read.
        /// </summary>
        protected IUnitRepository _unitRepo;
        /// <summary>
        /// Built on first use from the repository factory, using the app's service provider and the
        /// shared ecat repository, then reused. Because of the ?? assignment, later reads skip the
        /// factory, so assigning _unitRepo directly is the only way to replace it.
        /// </summary>
        protected IUnitRepository UnitRepo => _unitRepo ?? (_unitRepo = QUANOTO.Unit.Services.Factories.RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo));
        /// <summary>
        /// Static pass-through to DataService with no caching, so each read returns whatever order
        /// repository DataService holds at that moment.
        /// </summary>
        protected static IOrderRepository OrderRepo => DataService.OrderRepo;
        protected static IAAONEcatRepository EcatRepo => DataService.EcatRepo;

        protected FeatureString _originalFS;
        protected decimal _preWarrantyUnitPrice;
        protected decimal _warrantyPrice;
        protected decimal _surchargePrice;
        /// <summary>
        /// Backing store for OrderDetail; Tag, Qty, UpdateUnitTags and DetailGuid all read and
        /// write this same object.
        /// </summary>
        protected OrderDetail _orderDetail;
        /// <summary>
        /// The setter raises no change notification, so bindings on OrderDetail or DetailGuid are
        /// not refreshed when a different detail is assigned.
        /// </summary>
        public OrderDetail OrderDetail
        {
            get { return _orderDetail; }
            set
            { _orderDetail = value; }
        }
        public bool IsNewUnit { get; set; }
        public bool IsSplitUnit { get; set; }
        /// <summary>
        /// Yields null while no order detail is attached.
        /// </summary>
        public string DetailGuid => _orderDetail?.OrderDetailGUID;
        protected object _viewState;
        protected string _pageTitle;
        public string PageTitle
        {
            get { return _pageTitle; }
            set { SetProperty(ref _pageTitle, value); }
        }
        protected string _tag;
        /// <summary>
        /// The pushes into Unit and OrderDetail run only when SetProperty reports a real change, so
        /// assigning the same text again leaves both objects untouched. A null Unit or OrderDetail
        /// is skipped rather than failing.
        /// </summary>
        public string Tag
        {
            get { return _tag; }
            set
            {
                if (SetProperty(ref _tag, value))
                {
                    if (Unit != null)
                    {
                        Unit.Tag = _tag;
                    }
                    if (OrderDetail != null)
                    {
                        OrderDetail.Tag = _tag;
                    }
                }
            }
        }
        protected int _qty;
        /// <summary>
        /// Quantity edits drive tag regeneration, so setting Qty can also rewrite Tag and the
        /// detail's tag list through UpdateUnitTags.
        /// </summary>
        public int Qty
        {
            get { return _qty; }
            set
            {
                if (SetProperty(ref _qty, value))
                {
                    // Recomputed on every change, even when no order detail is attached: 3 sets it
                    // true, while 1 or 0 sets it false.
                    IsQuantityGreaterThanOne = _qty > 1;
                    // Tags are rebuilt only when the detail's stored quantity actually differs, so
                    // reloading a detail whose OrdQty already equals the new value does not
                    // regenerate them. Tag is copied into the detail first so the repository works
                    // from the current name.
                    if (OrderDetail != null && OrderDetail.OrdQty != _qty)
                    {
                        OrderDetail.OrdQty = _qty;
                        OrderDetail.Tag = Tag;
                        UpdateUnitTags();
                    }
                }
            }
        }
        /// <summary>
        /// Asks the repository for the prefix of the current tag, then for a tag string and a tag
        /// list sized to _qty. Item1 becomes the tag and Item2 the detail's per-unit tag list. If
        /// either repository call throws, nothing is written back and the error is only logged,
        /// while OrdQty already holds the new quantity set by Qty.
        /// </summary>
        private void UpdateUnitTags()
        {
            try
            {
                string prefix = UnitRepo.CheckForTagPrefix(Tag);
                var tagListInfo = UnitRepo.UpdateUnitTags(_orderDetail, _qty, prefix);
                // Going through the Tag property also pushes the new text into Unit and
                // OrderDetail when it differs from the current tag.
                Tag = tagListInfo.Item1;
                // Also written directly, because the Tag setter skips its pushes when the returned
                // text equals the current one.
                OrderDetail.Tag = tagListInfo.Item1;
                OrderDetail.OrderDetailTags = tagListInfo.Item2;
            }
            catch (Exception ex)
            {
                Log.Error(ex, ex.Message);
            }
        }
        protected bool _isQuantityGreaterThanOne;
        public bool IsQuantityGreaterThanOne
        {
            get { return _isQuantityGreaterThanOne; }
            set { SetProperty(ref _isQuantityGreaterThanOne, value); }
        }

        private decimal _pricePerUnit;
        public decimal PricePerUnit
        {
            get { return _pricePerUnit; }
            set { SetProperty(ref _pricePerUnit, value); }
        }

        protected ComponentViewModelBase _selectedComponent;
        /// <summary>
        /// This property and IsViewingFeatureCategories share the single _viewingModelCategories
        /// flag, each being the negation of the other. Setting this to true reloads FSCategories
        /// with model categories on every assignment, even when the flag was already true. Setting
        /// it to false only flips the flag and loads nothing here.
        /// </summary>
        public bool IsViewingModelCategories
        {
            get { return _viewingModelCategories; }
            set
            {
                SetProperty(ref _viewingModelCategories, value);
                if (_viewingModelCategories)
                {
                    FSCategories = GetModelCategories();
                }
            }
        }
        /// <summary>
        /// Setting this to true stores false in the shared flag and reloads FSCategories with
        /// feature categories. Setting it to false switches to model-category mode without loading
        /// model categories.
        /// </summary>
        public bool IsViewingFeatureCategories
        {
            get { return !_viewingModelCategories; }
            set
            {
                SetProperty(ref _viewingModelCategories, !value);
                if (!_viewingModelCategories)
                {
                    FSCategories = GetFeatureCategories();
                }
            }
        }
        protected ObservableCollection<FeatureStringCategory> _fsCategories;

        protected FeatureStringCategory _fsCategory;
        protected FeatureOption _fsOption;
        protected ObservableCollection<FeatureOption> _displayedOptions;

        protected FeatureOption _prevVal;
        private Dictionary<string, string> _prevFsValues;

        private bool _ignoreNextReguest;
        /// <summary>
        /// Plain flag with no change notification, so assigning it updates no binding.
        /// </summary>
        public bool IgnoreNextReguest
        {
            get
            {
                return _ignoreNextReguest;
            }
            set
            {
                _ignoreNextReguest = value;
            }
        }

        private bool _isMixedAirOverride;
        /// <summary>
        /// The getter rewrites the backing field on every read. With EnableSCFM_ACFM on, it mirrors
        /// the cooling condition's user-supplied mixed-air flag. With it off, it reports true and
        /// also forces the standard-air backing field to true, without touching the model.
        /// </summary>
        public bool IsMixedAirOverride
        {
            get
            {
                if (AppSettings.EnableSCFM_ACFM)
                {
                    return _isMixedAirOverride = Unit.OCCooling.IsUserSuppliedMixedAirTemperatures;
                }
                else
                {
                    _isStandardAirInput = true;
                    return _isMixedAirOverride = true;
                }
            }
            // Because the getter rewrites _isMixedAirOverride, SetProperty compares against the
            // value last read. A change is written to both the cooling and heating conditions so
            // the two agree.
            set
            {
                if (SetProperty(ref _isMixedAirOverride, value))
                {
                    Unit.OCCooling.IsUserSuppliedMixedAirTemperatures = value;
                    Unit.OCHeating.IsUserSuppliedMixedAirTemperatures = value;
                }
            }
        }

        private bool _isHeatAirflowSynced;
        /// <summary>
        /// Only an actual change marks the unit modified, but the copy below runs on every
        /// assignment of true, including a repeated one.
        /// </summary>
        public bool IsHeatAirflowSynced
        {
            get
            {
                return _isHeatAirflowSynced;
            }
            set
            {
                if (SetProperty(ref _isHeatAirflowSynced, value))
                {
                    IsModified = true;
                }
                // Each copy goes through a heating property setter, so a heating value that
                // already matches is skipped. Each value that differs is written, raises its
                // notification and sends its own RunFanPerfomanceMessage, so one sync can send up
                // to eight messages. Values come through the cooling getters and so arrive
                // rounded: 1200.4 SCFM is copied as 1200.
                if (_isHeatAirflowSynced)
                {
                    MixedAirHeatingSCFM = MixedAirCoolingSCFM;
                    MixedAirHeatingACFM = MixedAirCoolingACFM;
                    ReturnAirHeatingSCFM = ReturnAirCoolingSCFM;
                    ReturnAirHeatingACFM = ReturnAirCoolingACFM;
                    OutsideAirHeatingSCFM = OutsideAirCoolingSCFM;
                    OutsideAirHeatingACFM = OutsideAirCoolingACFM;
                    DesignAirHeatingSCFM = DesignAirCoolingSCFM;
                    DesignAirHeatingACFM = DesignAirCoolingACFM;
                }
            }
        }

        private double _suctionTemp;
        public double SuctionTemp
        {
            // Reads the saturated suction temperature from the cooling condition on each access
            // and caches it, so the setter compares against the current model value.
            get { return _suctionTemp = Unit.OCCooling.SaturatedSuctionEvaporatorTemperature; }
            set
            {
                // On a change, the value goes to the cooling model, a condenser performance run is
                // requested through the messenger and the unit is flagged modified. An equal value
                // does none of this.
                if (SetProperty(ref _suctionTemp, value))
                {
                    Unit.OCCooling.SaturatedSuctionEvaporatorTemperature = value;
                    OnPropertyChanged(nameof(SuctionTemp));
                    Messenger.Send(new RunCondenserPerformanceMessage(true));
                    IsModified = true;
                }
            }
        }

        public bool IsStandardAirInput
        {
            get
            {
                // Reads from the cooling condition only, although the setter writes both cooling
                // and heating. The two stay equal as long as changes come through this setter.
                return _isStandardAirInput = Unit.OCCooling.IsStandardAirInputs;
            }
            set
            {
                if (SetProperty(ref _isStandardAirInput, value))
                {
                    Unit.OCCooling.IsStandardAirInputs = value;
                    Unit.OCHeating.IsStandardAirInputs = value;
                }

            }

        }

        public bool IsAirFlowCold
        {
            get { return _isAirFlowCold; }
            set { SetProperty(ref _isAirFlowCold, value); }
        }

        /// <summary>
        /// Returns NaN when there is no cooling condition. Otherwise it rounds to a whole number
        /// using Math.Round's default to-even rule, so 1200.5 shows as 1200 and 1201.5 as 1202.
        /// </summary>
        public double MixedAirCoolingSCFM
        {
            get
            {
                if (Unit.OCCooling != null)
                {
                    return Math.Round(Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCCooling != null)
                {
                    // The check compares the unrounded model value, not the displayed one. With
                    // 1200.4 stored and 1200 shown, writing 1200 still counts as a change: it
                    // stores 1200 and sends a fan run.
                    if (Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate != value)
                    {
                        Unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(MixedAirCoolingSCFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        // Mixed-air heating flow follows cooling only while syncing is on. It goes
                        // through the heating setter, so that setter's own change check and fan
                        // message apply.
                        if (IsHeatAirflowSynced)
                        {
                            MixedAirHeatingSCFM = value;
                        }
                    }
                }
            }
        }

        public double MixedAirCoolingACFM
        {
            get
            {
                if (Unit.OCCooling != null)
                {
                    return Math.Round(Unit.OCCooling.MixedAirStreamPoint.ActualVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.MixedAirStreamPoint.ActualVolumetricFlowRate != value)
                    {
                        Unit.OCCooling.MixedAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(MixedAirCoolingACFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        if (IsHeatAirflowSynced)
                        {
                            MixedAirHeatingACFM = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Temperatures round to one decimal, so a stored 75.26 shows as 75.3. Unlike the airflow
        /// getters, this getter has no NaN fallback, so reading it needs Unit.OCCooling to exist.
        /// </summary>
        public double MixedAirCoolingDryBulb
        {
            get { return Math.Round(Unit.OCCooling.MixedAirStreamPoint.DryBulb, 1); }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.MixedAirStreamPoint.DryBulb != value)
                    {
                        Unit.OCCooling.MixedAirStreamPoint.DryBulb = value;
                        OnPropertyChanged(nameof(MixedAirCoolingDryBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        // Also raises the wet-bulb notification so bindings re-read the wet bulb
                        // after a dry-bulb edit. The wet-bulb setter does not do the reverse.
                        OnPropertyChanged(nameof(MixedAirCoolingWetBulb));
                    }
                }
            }
        }

        public double MixedAirCoolingWetBulb
        {
            get { return Math.Round(Unit.OCCooling.MixedAirStreamPoint.WetBulb, 1); }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.MixedAirStreamPoint.WetBulb != value)
                    {
                        Unit.OCCooling.MixedAirStreamPoint.WetBulb = value;
                        OnPropertyChanged(nameof(MixedAirCoolingWetBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        /// <summary>
        /// Heating mixed-air flow is set by the user or by the cooling setter while syncing is on,
        /// and it never copies back into cooling.
        /// </summary>
        public double MixedAirHeatingSCFM
        {
            get { return Math.Round(Unit.OCHeating.MixedAirStreamPoint.StandardVolumetricFlowRate); }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.MixedAirStreamPoint.StandardVolumetricFlowRate != value)
                    {
                        Unit.OCHeating.MixedAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(MixedAirHeatingSCFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        public double MixedAirHeatingACFM
        {
            get { return Math.Round(Unit.OCHeating.MixedAirStreamPoint.ActualVolumetricFlowRate); }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.MixedAirStreamPoint.ActualVolumetricFlowRate != value)
                    {
                        Unit.OCHeating.MixedAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(MixedAirHeatingACFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        public double MixedAirHeatingDryBulb
        {
            get { return Math.Round(Unit.OCHeating.MixedAirStreamPoint.DryBulb, 1); }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.MixedAirStreamPoint.DryBulb != value)
                    {
                        Unit.OCHeating.MixedAirStreamPoint.DryBulb = value;
                        OnPropertyChanged(nameof(MixedAirHeatingDryBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        OnPropertyChanged(nameof(MixedAirHeatingWetBulb));
                    }
                }
            }
        }

        public double MixedAirHeatingWetBulb
        {
            get { return Math.Round(Unit.OCHeating.MixedAirStreamPoint.WetBulb, 1); }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.MixedAirStreamPoint.WetBulb != value)
                    {
                        Unit.OCHeating.MixedAirStreamPoint.WetBulb = value;
                        OnPropertyChanged(nameof(MixedAirHeatingWetBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        public double ReturnAirCoolingSCFM
        {
            get
            {
                if (Unit.OCCooling != null)
                {
                    return Math.Round(Unit.OCCooling.ReturnAirStreamPoint.StandardVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.ReturnAirStreamPoint.StandardVolumetricFlowRate != value)
                    {
                        Unit.OCCooling.ReturnAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(ReturnAirCoolingSCFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        // Heating return-air flow is overwritten directly on the model, whatever
                        // IsHeatAirflowSynced says, so it always tracks cooling. Because this
                        // bypasses the heating property, no second fan message is sent, and only
                        // the notification below updates bindings.
                        Unit.OCHeating.ReturnAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(ReturnAirHeatingSCFM));
                    }
                }
            }
        }

        public double ReturnAirCoolingACFM
        {
            get
            {
                if (Unit.OCCooling != null)
                {
                    return Math.Round(Unit.OCCooling.ReturnAirStreamPoint.ActualVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.ReturnAirStreamPoint.ActualVolumetricFlowRate != value)
                    {
                        Unit.OCCooling.ReturnAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(ReturnAirCoolingACFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        Unit.OCHeating.ReturnAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(ReturnAirHeatingACFM));
                    }
                }
            }
        }

        public double ReturnAirCoolingDryBulb
        {
            get { return Math.Round(Unit.OCCooling.ReturnAirStreamPoint.DryBulb, 1); }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.ReturnAirStreamPoint.DryBulb != value)
                    {
                        Unit.OCCooling.ReturnAirStreamPoint.DryBulb = value;
                        OnPropertyChanged(nameof(ReturnAirCoolingDryBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        OnPropertyChanged(nameof(ReturnAirCoolingWetBulb));
                    }
                }
            }
        }
        public double ReturnAirCoolingWetBulb
        {
            get { return Math.Round(Unit.OCCooling.ReturnAirStreamPoint.WetBulb, 1); }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.ReturnAirStreamPoint.WetBulb != value)
                    {
                        Unit.OCCooling.ReturnAirStreamPoint.WetBulb = value;
                        OnPropertyChanged(nameof(ReturnAirCoolingWetBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        /// <summary>
        /// An edit here changes heating alone, and the next cooling return-air edit overwrites it.
        /// </summary>
        public double ReturnAirHeatingSCFM
        {
            get
            {
                if (Unit.OCHeating != null)
                {
                    return Math.Round(Unit.OCHeating.ReturnAirStreamPoint.StandardVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.ReturnAirStreamPoint.StandardVolumetricFlowRate != value)
                    {
                        Unit.OCHeating.ReturnAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(ReturnAirHeatingSCFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        public double ReturnAirHeatingACFM
        {
            get
            {
                if (Unit.OCHeating != null)
                {
                    return Math.Round(Unit.OCHeating.ReturnAirStreamPoint.ActualVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.ReturnAirStreamPoint.ActualVolumetricFlowRate != value)
                    {
                        Unit.OCHeating.ReturnAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(ReturnAirHeatingACFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        public double ReturnAirHeatingDryBulb
        {
            get { return Math.Round(Unit.OCHeating.ReturnAirStreamPoint.DryBulb, 1); }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.ReturnAirStreamPoint.DryBulb != value)
                    {
                        Unit.OCHeating.ReturnAirStreamPoint.DryBulb = value;
                        OnPropertyChanged(nameof(ReturnAirHeatingDryBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        OnPropertyChanged(nameof(ReturnAirHeatingWetBulb));
                    }
                }
            }
        }

        public double ReturnAirHeatingWetBulb
        {
            get { return Math.Round(Unit.OCHeating.ReturnAirStreamPoint.WetBulb, 1); }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.ReturnAirStreamPoint.WetBulb != value)
                    {
                        Unit.OCHeating.ReturnAirStreamPoint.WetBulb = value;
                        OnPropertyChanged(nameof(ReturnAirHeatingWetBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                    }
                }
            }
        }

        public double OutsideAirCoolingSCFM
        {
            get
            {
                if (Unit.OCCooling != null)
                {
                    return Math.Round(Unit.OCCooling.OutsideAirStreamPoint.StandardVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.OutsideAirStreamPoint.StandardVolumetricFlowRate != value)
                    {
                        Unit.OCCooling.OutsideAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(OutsideAirCoolingSCFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        // As with return air, heating outside-air flow is overwritten directly to
                        // match cooling, whatever the sync flag says.
                        Unit.OCHeating.OutsideAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(OutsideAirHeatingSCFM));
                        // Each component is then refreshed with the unit's operating conditions,
                        // and its view model, looked up by component Id in _compDict, rebuilds its
                        // displayed properties. This walks the whole list once per actual change,
                        // and the cast requires every looked-up entry to be a
                        // ComponentViewModelBase.
                        ComponentList.ForEach(x =>
                        {
                            x.Refresh(Unit.OperatingConditions);
                            ((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps(null, null);
                        });
                    }
                }
            }
        }

        public double OutsideAirCoolingACFM
        {
            get
            {
                if (Unit.OCCooling != null)
                {
                    return Math.Round(Unit.OCCooling.OutsideAirStreamPoint.ActualVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.OutsideAirStreamPoint.ActualVolumetricFlowRate != value)
                    {
                        Unit.OCCooling.OutsideAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(OutsideAirCoolingACFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        Unit.OCHeating.OutsideAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(OutsideAirHeatingACFM));
                        ComponentList.ForEach(x =>
                        {
                            x.Refresh(Unit.OperatingConditions);
                            ((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps(null, null);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Outside-air temperatures feed both the fan and condenser runs, so a change sends both
        /// messages, fan first.
        /// </summary>
        public double OutsideAirCoolingDryBulb
        {
            get { return Math.Round(Unit.OCCooling.OutsideAirStreamPoint.DryBulb, 1); }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.OutsideAirStreamPoint.DryBulb != value)
                    {
                        Unit.OCCooling.OutsideAirStreamPoint.DryBulb = value;
                        OnPropertyChanged(nameof(OutsideAirCoolingDryBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        Messenger.Send(new RunCondenserPerformanceMessage(true));
                        OnPropertyChanged(nameof(OutsideAirCoolingWetBulb));
                    }
                }
            }
        }

        public double OutsideAirCoolingWetBulb
        {
            get { return Math.Round(Unit.OCCooling.OutsideAirStreamPoint.WetBulb, 1); }
            set
            {
                if (Unit.OCCooling != null)
                {
                    if (Unit.OCCooling.OutsideAirStreamPoint.WetBulb != value)
                    {
                        Unit.OCCooling.OutsideAirStreamPoint.WetBulb = value;
                        OnPropertyChanged(nameof(OutsideAirCoolingWetBulb));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        Messenger.Send(new RunCondenserPerformanceMessage(true));
                    }
                }
            }
        }

        /// <summary>
        /// Heating outside-air edits refresh every component just like the cooling ones, but they
        /// send only the fan message and leave cooling untouched.
        /// </summary>
        public double OutsideAirHeatingSCFM
        {
            get
            {
                if (Unit.OCHeating != null)
                {
                    return Math.Round(Unit.OCHeating.OutsideAirStreamPoint.StandardVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.OutsideAirStreamPoint.StandardVolumetricFlowRate != value)
                    {
                        Unit.OCHeating.OutsideAirStreamPoint.StandardVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(OutsideAirHeatingSCFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        ComponentList.ForEach(x =>
                        {
                            x.Refresh(Unit.OperatingConditions);
                            ((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps(null, null);
                        });
                    }
                }
            }
        }

        public double OutsideAirHeatingACFM
        {
            get
            {
                if (Unit.OCHeating != null)
                {
                    return Math.Round(Unit.OCHeating.OutsideAirStreamPoint.ActualVolumetricFlowRate);
                }
                return double.NaN;
            }
            set
            {
                if (Unit.OCHeating != null)
                {
                    if (Unit.OCHeating.OutsideAirStreamPoint.ActualVolumetricFlowRate != value)
                    {
                        Unit.OCHeating.OutsideAirStreamPoint.ActualVolumetricFlowRate = value;
                        OnPropertyChanged(nameof(OutsideAirHeatingACFM));
                        Messenger.Send(new RunFanPerfomanceMessage(true));
                        ComponentList.ForEach(x =>
                        {
                            x.Refresh(Unit.OperatingConditions);
                            ((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps(null, null);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Only a getter is exposed, so bindings can read and observe the dictionary but cannot
        /// replace it.
        /// </summary>
        public ObservableDictionary<string, string> OCErrors
        {
            get { return _ocErrors; }
        }
        public bool IsOCDataValid
        {
            get { return _isOCDataValid; }
            set { SetProperty(ref _isOCDataValid, value); }
        }

        private readonly IServiceProvider _serviceProvider;
        private int _selectedTabIndex;

        /// <summary>
        /// Recomputed by GetIsSpaOption(null) on every read with no backing field, so a binding
        /// sees a new value only when something raises a notification under this name.
        /// </summary>
        public bool IsSpaOption
        {
            get
            {
                return GetIsSpaOption(null);
            }
        }

        private bool _unitHasHeat;
        #endregion
    }
}
