/*
 * Backs an order list screen: a filterable list of orders, the scenarios of the chosen order, and
 * the unit lines of the chosen scenario. Selection flows downward through the setters. Picking an
 * order row loads that order, picking a scenario loads its lines, and picking a unit line
 * recomputes per-unit flags and broadcasts the selection. Filter setters either refresh the order
 * list at once or restart a shared timer so that typing is batched. Edit permissions travel as
 * CanEditChangedMessage instances over the messenger rather than being set directly, and the
 * remembered order and unit row ids are reset whenever a higher-level selection changes.
 */
using QUANOTO.DataAccess;
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Sdk;
using QUANOTO.Platform.Drawing;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Services;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using ValbeTra.Interface;
using ValbeTra.JobManagerClientWrapper;
using Microsoft.Win32;
using Newtonsoft.Json;
using Serilog;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json;
using System.Timers;
using System.Windows;
using System.Windows.Documents;
using Timer = System.Timers.Timer;
using NationalAccount = QUANOTO.EcatCloud.Application.Models.NationalAccount;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders;

public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
{
    #region private class variables

    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// One timer shared by all four text filters; every non-empty keystroke restarts it, so rapid
    /// typing postpones its elapse.
    /// </summary>
    private readonly Timer _filterTimer;
    private bool _disposed = false;
    private object? _viewState;
    UnitViewModelBase? _unitViewModel;
    private bool _isSplitSys;
    private SplitUnit? _splitUnit;
    private List<SpecType>? _specTypes;
    private long _copyScenarioId;
    private IEcatCloudApi? _cloudRepo;
    protected IUnitRepository? _unitRepo;
    private bool _isAccessory;

    private NationalAccount? _selectedNationalAccount;
    private JobScenario? _selectedScenario;
    private OrderHeader? _selectedOrder;
    private bool _isShowFindFilterVisible;
    private bool _isDebugMode;
    private JobModel? _selectedOrderRow;
    private bool _canEditUnits;
    private bool _canPasteUnit;
    private UnitModel? _selectedDtlRow;
    private bool _isEngineer;
    private decimal _scenarioTotal;
    private string? _scenarioLeadTime;
    private string? _scenarioLTAvailAfter;
    private string? _scenarioLTAvailUntil;

    private bool _canShowPriceDetail;
    private bool _isShowScenarioRecycled;
    private bool _canShowItemSource;
    private bool _isUnitRecycled;
    private bool _isShowTulsaProduct;
    private bool _isShowLongviewProduct;

    // Filters variables
    private List<Status> _statusFilterList;
    private Status? _selectedStatusFilter;
    private bool _isUnitRecycledFilter;

    /// <summary>
    /// Read from AppServices.DataService on every access rather than cached, so it follows whatever
    /// repository the data service currently holds.
    /// </summary>
    protected static IOrderRepository? OrderRepo => AppServices.DataService.OrderRepo;
    #endregion

    #region properties
    public IEcatCloudApi CloudRepo
    {
        // Built on first read from this view model's own service provider and cached in _cloudRepo
        // afterwards.
        get => _cloudRepo ??= AppServices.DataService.GetEcatCloudApiRepository(_serviceProvider);
    }

    protected IUnitRepository? UnitRepo
    {
        // Lazily created once through the factory singleton. Unlike CloudRepo, it uses the
        // application-wide service provider and the data service's Ecat repository.
        get => _unitRepo ??= QUANOTO.Unit.Services.Factories.RepositoryFactory.GetInstance().GetUnitRepository(AppServices.AppService.GetInstance().ServiceProvider, AppServices.DataService.EcatRepo);
    }

    public bool IsAccessory
    {
        get => _isAccessory;
        set => SetProperty(ref _isAccessory, value);
    }

    public bool IsDataRefresh { get; set; }

    /// <summary>
    /// Scenarios for the Order.  
    /// </summary>
    public ObservableCollection<JobScenario> Scenarios
    {
        get => _scenarios;
        set => SetProperty(ref _scenarios!, value);
    }

    /// <summary>
    /// List of national accounts for the filter selection
    /// </summary>
    public ObservableCollection<NationalAccount> NationalAccountList
    {
        get => _nationalAccountList;
        set => SetProperty(ref _nationalAccountList!, value);
    }

    /// <summary>
    /// Gets or sets the currently selected national account.
    /// </summary>
    public NationalAccount? SelectedNationalAccount
    {
        get => _selectedNationalAccount;
        set
        {
            // Only an actual change of account triggers a refresh; reassigning the same account
            // does nothing.
            if (SetProperty(ref _selectedNationalAccount, value))
            {
                RefreshOrdersAfterFilter();
            }
        }
    }

    public ICollectionView OrdersCollectionView { get; private set; }


    public JobScenario? SelectedScenario
    {
        get => _selectedScenario;
        set
        {
            // Captured before SetProperty overwrites the field; it is 0 when nothing was selected
            // before.
            long prevScenarioId = _selectedScenario == null ? 0 : _selectedScenario.Id;
            if (value != null)
            {
                if (SetProperty(ref _selectedScenario, value))
                {
                    // The flag is true when a different instance with the same Id replaces the
                    // current scenario. For example, if the old scenario has Id 7 and the new
                    // object also has Id 7, it passes true; going from Id 7 to Id 9 passes false.
                    LoadSelectedScenario(prevScenarioId == _selectedScenario.Id);

                    // A scenario is editable only while IsRecycled is exactly 0. The message
                    // carries the old _canAddUnits value alongside the new one, instead of
                    // assigning CanAddUnits here.
                    bool _canEdit = _selectedScenario.IsRecycled == 0;
                    Messenger.Send(new CanEditChangedMessage(this, nameof(CanAddUnits), _canAddUnits, _canEdit));
                    // Unit editing additionally needs at least one order detail and reads
                    // CanAddUnits as it stands at this moment.
                    bool _canEditU = _selectedScenario.OrderDetails.Count > 0 && CanAddUnits;
                    Messenger.Send(new CanEditChangedMessage(this, nameof(CanEditUnits), _canEditUnits, _canEditU));
                }
            }
            else
            {
                // Assigning the field directly raises no change notification for the clear. It
                // also drops the remembered unit row and empties both the selection and the line
                // list.
                _selectedScenario = null;
                _prevSelectedUnitRowId = 0;
                UnitsSelected.Clear();
                Lines.Clear();
            }

            // Runs on every assignment, including null and unchanged values, so the four scenario
            // navigation commands always re-query whether they can execute.
            MoveScenarioFirstCmd.NotifyCanExecuteChanged();
            MoveScenarioLastCmd.NotifyCanExecuteChanged();
            MoveScenarioLeftCmd.NotifyCanExecuteChanged();
            MoveScenarioRightCmd.NotifyCanExecuteChanged();
        }
    }

    public OrderHeader? SelectedOrder
    {
        get => _selectedOrder;
        set => SetProperty(ref _selectedOrder, value);
    }

    public bool IsShowFindFilterVisible
    {
        get => _isShowFindFilterVisible;
        set => SetProperty(ref _isShowFindFilterVisible, value);
    }

    public bool IsDebugMode
    {
        get => _isDebugMode;
        set => SetProperty(ref _isDebugMode, value);
    }

    public INavigationService NavigationService { get; set; }

    /// <summary>
    /// Currently selected JobModel
    /// </summary>
    public JobModel? SelectedOrderRow
    {
        get => _selectedOrderRow;
        set
        {
            // Work happens only when the row actually changes; any exception while loading is
            // logged under this property's name and not rethrown.
            if (SetProperty(ref _selectedOrderRow, value))
            {
                try
                {
                    if (_selectedOrderRow != null)
                    {
                        // Runs before the remembered order id is updated, so during the load that
                        // field still holds the previous order's id.
                        LoadSelectedOrder(_selectedOrderRow.Id);

                        // Only switching to a different order forgets the selected unit row.
                        // Reloading the same order keeps it so the same unit can be reselected.
                        if (_prevSelctedOrderRowId != _selectedOrderRow.Id)
                        {
                            _prevSelctedOrderRowId = _selectedOrderRow.Id;
                            _prevSelectedUnitRowId = 0;
                        }
                    }
                    else
                    {
                        // With no order row, both the scenario list and the line list are emptied.
                        Scenarios.Clear();
                        Lines.Clear();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, $"[{nameof(SelectedOrderRow)}]");
                }
            }
        }
    }

    public bool CanAddUnits
    {
        get => _canAddUnits;
        set
        {
            SetProperty(ref _canAddUnits, value);
        }
    }

    /// <summary>
    /// False whenever no detail row is selected, because a null OrdQty compared with 1 is false. It
    /// needs a quantity of 2 or more as well as unit edit rights.
    /// </summary>
    public bool CanEditTags => CanEditUnits && SelectedDtlRow?.OrdQty > 1;

    public bool CanEditUnits
    {
        get => _canEditUnits;
        set => SetProperty(ref _canEditUnits, value);
    }

    public bool CanPasteUnit
    {
        get => _canPasteUnit;
        set => SetProperty(ref _canPasteUnit, value);
    }

    public bool CanShowArchiveOrder
    {
        get => _canShowArchiveOrder;
        set
        {
            // Engineers can never see the archive option; any value assigned for them is replaced
            // with false before being stored.
            if (User.IsEngineer)
            {
                value = false;
            }
            SetProperty(ref _canShowArchiveOrder, value);
        }
    }

    public UnitModel? SelectedDtlRow
    {
        get => _selectedDtlRow;
        set
        {
            if (SetProperty(ref _selectedDtlRow, value))
            {
                // A null selection leaves IsAccessory, CanShowPriceDetail and the other derived
                // state as they were.
                if (SelectedDtlRow != null)
                {
                    if (_prevSelectedUnitRowId != _selectedDtlRow.Id)
                    {
                        _prevSelectedUnitRowId = _selectedDtlRow.Id;
                    }

                    // The match is case-sensitive: "Accessory", "Curb" or "Custom" anywhere in
                    // UnitType marks the row. A null UnitType is never an accessory.
                    IsAccessory = SelectedDtlRow.UnitType != null && (SelectedDtlRow.UnitType.Contains("Accessory") || SelectedDtlRow.UnitType.Contains("Curb") || SelectedDtlRow.UnitType.Contains("Custom"));
                    // All three conditions must hold: an internal user, the unit feature flag
                    // enabled, and a row whose input source is the QUANOTO enum value.
                    CanShowPriceDetail = User.IsInternal && User.IsQuanotoUnitEnabled && SelectedDtlRow.UnitInputSourceId == (int)Types.UnitInputSource.QUANOTO;
                    // CanEditTags depends on the selected row's quantity, so its binding is
                    // refreshed by hand.
                    OnPropertyChanged(nameof(CanEditTags));
                    // Listeners receive a UnitModel constructed from the selected row rather than
                    // the bound row object itself.
                    Messenger.Send(new SelectedUnitChangedMessage(new UnitModel(SelectedDtlRow)));

                }
            }
        }
    }

    public bool IsEngineer
    {
        get => _isEngineer;
        set => SetProperty(ref _isEngineer, value);
    }

    public decimal ScenarioTotal
    {
        get => _scenarioTotal;
        set => SetProperty(ref _scenarioTotal, value);
    }

    public string? ScenarioLeadTime
    {
        get => _scenarioLeadTime;
        set => SetProperty(ref _scenarioLeadTime, value);
    }

    public string? ScenarioLTAfter
    {
        get => _scenarioLTAvailAfter;
        set => SetProperty(ref _scenarioLTAvailAfter, value);
    }

    public string? ScenarioLTUntil
    {
        get => _scenarioLTAvailUntil;
        set => SetProperty(ref _scenarioLTAvailUntil, value);
    }

    public bool CanEditData
    {
        get => _canEditData;
        set
        {
            SetProperty(ref _canEditData, value);
        }
    }

    public bool CanShowPriceDetail
    {
        get => _canShowPriceDetail;
        set => SetProperty(ref _canShowPriceDetail, value);
    }

    public bool IsShowScenarioRecycled
    {
        get => _isShowScenarioRecycled;
        set
        {
            if (SetProperty(ref _isShowScenarioRecycled, value))
            {
                // Toggling the recycled-scenario view reloads the current order so the scenario
                // list is rebuilt. With no order selected it loads Id 0.
                LoadSelectedOrder(SelectedOrder?.Id ?? 0);
            }
        }
    }

    public bool CanShowItemSource
    {
        get => _canShowItemSource;
        set => SetProperty(ref _canShowItemSource, value);
    }

    public bool IsUnitRecycled
    {
        get => _isUnitRecycled;
        set => SetProperty(ref _isUnitRecycled, value);
    }

    public bool IsShowAll
    {
        get => _isShowAll;
        set => SetProperty(ref _isShowAll, value);
    }
    public bool IsShowTulsaProduct
    {
        get => _isShowTulsaProduct;
        set => SetProperty(ref _isShowTulsaProduct, value);
    }

    public bool IsShowLongviewProduct
    {
        get => _isShowLongviewProduct;
        set => SetProperty(ref _isShowLongviewProduct, value);
    }

    public string JobNameFilter
    {
        get => _jobNameFilter;
        set
        {
            if (SetProperty(ref _jobNameFilter, value))
            {

                // Clearing a filter refreshes immediately instead of waiting for the timer.
                if (string.IsNullOrEmpty(value))
                {
                    RefreshOrdersAfterFilter();
                    return;
                }

                // Disabling then re-enabling a System.Timers.Timer restarts its interval, so the
                // countdown begins again from this keystroke.
                _filterTimer.Enabled = false;
                _filterTimer.Enabled = true;
            }
        }
    }

    public string JobNumberFilter
    {
        get => _jobNumberFilter;
        set
        {
            if (SetProperty(ref _jobNumberFilter, value))
            {

                // Same pattern as JobNameFilter: an empty value refreshes now, anything else
                // restarts the shared timer.
                if (string.IsNullOrEmpty(value))
                {
                    RefreshOrdersAfterFilter();
                    return;
                }
                _filterTimer.Enabled = false;
                _filterTimer.Enabled = true;

            }
        }
    }

    public string DescriptionFilter
    {
        get => _descriptionFilter;
        set
        {
            if (SetProperty(ref _descriptionFilter, value))
            {
                // Same pattern as JobNameFilter: an empty value refreshes now, anything else
                // restarts the shared timer.
                if (string.IsNullOrEmpty(value))
                {
                    RefreshOrdersAfterFilter();
                    return;
                }
                _filterTimer.Enabled = false;
                _filterTimer.Enabled = true;
            }
        }
    }

    public string CustomerNameFilter
    {
        get => _customerNameFilter;
        set
        {
            if (SetProperty(ref _customerNameFilter, value))
            {
                // Same pattern as JobNameFilter: an empty value refreshes now, anything else
                // restarts the shared timer.
                if (string.IsNullOrEmpty(value))
                {
                    RefreshOrdersAfterFilter();
                    return;
                }

                _filterTimer.Enabled = false;
                _filterTimer.Enabled = true;
            }
        }
    }

    /* FILTER BINDINGS */
    public List<Status> StatusFilterList
    {
        get => _statusFilterList;
        set => SetProperty(ref _statusFilterList, value);
    }

    public Status? SelectedStatusFilter
    {
        get => _selectedStatusFilter;
        set
        {
            if (SetProperty(ref _selectedStatusFilter, value))
            {
                RefreshOrdersAfterFilter();
                // The archive action is offered only when a status is chosen and its name is not
                // "Archive" in any casing. It still passes through the CanShowArchiveOrder setter,
                // which hides it for engineers.
                CanShowArchiveOrder = (_selectedStatusFilter != null && !_selectedStatusFilter.StatusName.Equals("Archive", StringComparison.OrdinalIgnoreCase));
            }
        }
    }

    public bool IsUnitRecycledFilter
    {
        get => _isUnitRecycledFilter;
        set
        {
            // The refresh happens only when the flag turns on and AllOrders already holds at least
            // one order. Turning the flag off triggers no refresh.
            if (SetProperty(ref _isUnitRecycledFilter, value) && AllOrders.Count > 0)
            {
                if (_isUnitRecycledFilter)
                {
                    RefreshOrdersAfterFilter();
                }
            }
        }
    }
    #endregion

    #region Commands
    /// <summary>
    /// Exposed as settable properties so the view can bind to them. Of these, only the four
    /// MoveScenario commands are re-evaluated from within this file, on every SelectedScenario
    /// assignment.
    /// </summary>
    public IRelayCommand AddAccessoryCmd { get; set; }
    public IRelayCommand AddScenarioCmd { get; set; }
    public IRelayCommand AddScenarioQuickCmd { get; set; }
    public IRelayCommand AddOrderCmd { get; set; }
    public IRelayCommand AddUnitCmd { get; set; }
    public IRelayCommand ChangeRecycledViewCmd { get; set; }
    public IRelayCommand CopyFSCmd { get; set; }
    public IRelayCommand CopyGuidsCmd { get; set; }
    public IRelayCommand CopyOrderCmd { get; set; }
    public IRelayCommand CopyScenarioCmd { get; set; }
    public IRelayCommand CopyUnitsCmd { get; set; }
    public IRelayCommand ChangeOrdStatusCmd { get; set; }
    public IRelayCommand DeleteOrderCmd { get; set; }
    public IRelayCommand DeleteScenarioCmd { get; set; }
    public IRelayCommand DeleteUnitsCmd { get; set; }
    public IRelayCommand EditScenarioCmd { get; set; }
    public IRelayCommand EditLineMultiplierCmd { get; set; }
    public IRelayCommand EditOrderCmd { get; set; }
    public IRelayCommand EditUnitCmd { get; set; }
    public IRelayCommand EditUnitTagsCmd { get; set; }
    public IRelayCommand ExportOrderCmd { get; set; }
    public IRelayCommand ShowRecycledScenariosCmd { get; set; }
    public IRelayCommand ImportOrderCmd { get; set; }
    public IRelayCommand MoveBottomCmd { get; set; }
    public IRelayCommand MoveDownCmd { get; set; }
    public IRelayCommand MoveScenarioFirstCmd { get; set; }
    public IRelayCommand MoveScenarioLastCmd { get; set; }
    public IRelayCommand MoveScenarioLeftCmd { get; set; }
    public IRelayCommand MoveScenarioRightCmd { get; set; }
    public IRelayCommand MoveTopCmd { get; set; }
    public IRelayCommand MoveUpCmd { get; set; }
    public IRelayCommand NavigateBackCmd { get; set; }
    public IRelayCommand OpenSettingsViewCmd { get; set; }
    public IRelayCommand PasteScenarioCmd { get; set; }
    public IRelayCommand PasteUnitsCmd { get; set; }
    public IRelayCommand RestoreScenarioCmd { get; set; }
    public IRelayCommand RecycleScenarioCmd { get; set; }
    public IRelayCommand RecycleUnitCmd { get; set; }
    public IRelayCommand ShowAllUnitsCmd { get; set; }
    public IRelayCommand ShowLongviewProductsCmd { get; set; }
    public IRelayCommand ShowMoveDlgCmd { get; set; }
    public IRelayCommand ShowPriceDetailCmd { get; set; }
    public IRelayCommand ShowRecycledUnitsCmd { get; set; }
    public IRelayCommand ShowTulsaProductsCmd { get; set; }
    public IRelayCommand UpdatePricingCmd { get; set; }
    public IRelayCommand UpdatePrimaryScenarioCmd { get; set; }
    public IRelayCommand UpdateScenarioRecycledCmd { get; set; }
    public IRelayCommand UpdateLeadTimeCmd { get; set; }
    public IRelayCommand ClearShowFindFilterCmd { get; set; }
    public IRelayCommand ArchiveOrderCmd { get; set; }

    public IRelayCommand ViewArchivedJobsCmd { get; set; }

    #endregion
}
