/*
 * Drives a role-based sales forecast screen. It loads a cloud snapshot of forecast jobs and
 * arranges them into regions, offices and jobs for display, builds per-model summary totals, and
 * saves edits or approval changes back to the cloud. The constructor resolves the user and
 * services, sets the month headers and commands, then starts a background load. That load fetches
 * the snapshot, hands it to the dispatcher, stores it with a hash of the jobs the user may
 * approve, and builds the display tree. Saving fetches the snapshot again and writes only if the
 * hash still matches; otherwise it reloads. Cloud calls are preceded by a connectivity and
 * ID-token check, and the user's role, taken from the User flags, decides which jobs are loaded,
 * shown, edited and approved.
 */
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Forecasting;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Entra.ExternalID.Lib.Interface;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Contracts.Request;
using QUANOTO.EcatCloud.Sdk;
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Application = System.Windows.Application;
using MessageBoxButton = QUANOTO.Ecat.Types.MessageBoxButton;
using MessageBoxResult = QUANOTO.Ecat.Types.MessageBoxResult;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Forecasting
{

	/// <summary>
	/// The INavigableViewModel members near the end hide the left navigation and menu bar on entry,
	/// and restore them and unhook connectivity events on leaving.
	/// </summary>
	public class ForecastingViewModel : ViewModelBase, INavigableViewModel
	{
		/// <summary>
		/// An opaque value kept for the view. SetViewState stores it and GetViewState hands it back
		/// unchanged.
		/// </summary>
		protected object _viewState;

		// Standardized telemetry event codes
		// Do not reuse these for other events.
		private const string EVT_FORECAST_CONNECTIVITY = "FORECAST_CONNECTIVITY";
		/// <summary>
		/// Telemetry code sent when fetching the snapshot from the cloud throws.
		/// </summary>
		private const string EVT_FORECAST_LOAD = "FORECAST_LOAD";
		/// <summary>
		/// Telemetry and log code used when SaveSnapshot fails, just before the exception is
		/// rethrown.
		/// </summary>
		private const string EVT_FORECAST_SAVE = "FORECAST_SAVE";
		/// <summary>
		/// Telemetry code sent when building the display hierarchy in GenerateDisplayData throws.
		/// </summary>
		private const string EVT_FORECAST_RENDER = "FORECAST_RENDER";


		#region Private Fields

		/// <summary>
		/// Starts true so the view shows a loading state until OnReceivedSnapshotData clears it.
		/// SwitchForecastMonth sets it again before each reload.
		/// </summary>
		private bool _isLoading = true;
		private bool _hasJobs = false;
		private bool _hasError = false;
		private bool _showSummary = false;
		private bool _summaryMode = false;
		private bool _canApproveForecast = false;
		private bool _canRevokeForecast = false;
		private bool _canSaveForecast = false;
		private bool _canEditJobDetails = false;
		private bool _dataIsModified = false;
		private bool _isSaveButtonVisible = true;
		/// <summary>
		/// False means the editable window that starts next month. True shifts the window back one
		/// month and, through the approval flags, makes it read-only.
		/// </summary>
		private bool _viewPreviousMonth = false;
		private string _modeButtonText = "Show Summary";
		private string _forecastDateText = "";
		private string _previousForecastTxt = "";
		private string _monthButtonText = "View Previous Forecast";
		/// <summary>
		/// Filled on first read of RegionRepAccountIds and cached for the lifetime of the view
		/// model.
		/// </summary>
		private List<string> _regionRepAccountIds;
		/// <summary>
		/// Filled on first read of ManagedOfficeIds. The constructor may append the user's own
		/// office to this cached list.
		/// </summary>
		public List<string> _managedOfficeIds;

		/// <summary>
		/// Replaced as a whole by SetSnapshot. GenerateDisplayData reads it to place jobs under
		/// offices.
		/// </summary>
		private List<ForecastingSnapshotJob> _snapshot = new List<ForecastingSnapshotJob>();//The data this view first loaded with
		/// <summary>
		/// Created on first use by CloudRepo from _serviceProvider.
		/// </summary>
		private IEcatCloudApi _cloudRepo;
		/// <summary>
		/// Set by ApplyApprovalState and by rollback. SaveSnapshot sends it as the approval flag
		/// for sales directors and regional managers.
		/// </summary>
		private bool _isApproved;
		private readonly IServiceProvider _serviceProvider;

		// Cloud / connectivity guard fields
		private INetworkStateService _networkStateService;
		/// <summary>
		/// Starts true and stays true if no network service is registered. Otherwise it tracks the
		/// online state and gates CanSaveForecast.
		/// </summary>
		private bool _canExecuteCloudActions = true;

		/// <summary>
		/// Built from the approvable subset only, so changes by others to jobs outside the user's
		/// scope do not count as a conflict.
		/// </summary>
		private string _snapShotHash = "";//An identifier of the current data as loaded from the cloud - used to check for submission conflicts
		/// <summary>
		/// Set once by OnNavigatingFrom. SaveAndNavigateBackAsync checks it after each await and
		/// abandons the save once the view is being left.
		/// </summary>
		private bool _isNavigatingFrom;
		private ObservableCollection<ForecastRegion> _forecastRegions = new ObservableCollection<ForecastRegion>();
		/// <summary>
		/// Top-level totals filled by CalculateSummaries. ChangeViewMode shows them through
		/// ShowSummary for sales directors.
		/// </summary>
		private ObservableCollection<ForecastSummary> _summary = new ObservableCollection<ForecastSummary>();//A single collection of summary data to used in the top grid (and used by SalesDirector)

		#endregion Private Fields Private Fields


		#region View Binding Properties

		public bool IsLoading
		{
			get => _isLoading;
			set { SetProperty(ref _isLoading, value); }
		}

		public bool HasJobs
		{
			get => _hasJobs; set
			{
				SetProperty(ref _hasJobs, value);
				// Recomputed on every HasJobs assignment, so the button appears only when jobs
				// were loaded and the user is a forecaster or an office manager.
				IsSaveButtonVisible = value && (ForecastUserType == ForecastUserType.Forecaster || ForecastUserType == ForecastUserType.OfficeManager);
			}
		}

		public bool IsSaveButtonVisible
		{
			get => _isSaveButtonVisible;
			set { SetProperty(ref _isSaveButtonVisible, value); }
		}

		public bool HasError
		{
			get => _hasError;
			set { SetProperty(ref _hasError, value); }
		}
		public bool ShowSummary
		{
			get => _showSummary;
			set { SetProperty(ref _showSummary, value); }
		}

		public bool SummaryMode
		{
			get => _summaryMode;
			set
			{
				SetProperty(ref _summaryMode, value);
				// The button text names the mode the next click switches to, not the current one.
				ModeButtonText = value ? "Show Job Details" : "Show Summary";
			}
		}
		
		public string ModeButtonText
		{
			get => _modeButtonText;
			set { SetProperty(ref _modeButtonText, value); }
		}

		public bool CanShowSummary
		{
			// Relies on the enum's numeric order: office managers, regional managers and sales
			// directors all compare at or above OfficeManager.
			get => ForecastUserType >= ForecastUserType.OfficeManager;
		}
		public string ForecastDateText
		{
			get => _forecastDateText; set { SetProperty(ref _forecastDateText, value); }
		} //The date header message in the view

		public bool CanApproveForecast
		{
			get => _canApproveForecast;
			set
			{
				SetProperty(ref _canApproveForecast, value);
				// Recomputed from both flags whenever either is set. ViewPreviousMonth is read
				// here, so the result follows the month view only when these flags are next
				// assigned, as GenerateDisplayData does after each load.
				CanSaveForecast = (CanRevokeForecast || CanApproveForecast) && !ViewPreviousMonth;
			}
		} //User has not approved jobs in the current approval level, but does have the privileges to do so

		public bool CanRevokeForecast
		{
			get => _canRevokeForecast;
			set
			{
				SetProperty(ref _canRevokeForecast, value);
				CanSaveForecast = (CanRevokeForecast || CanApproveForecast) && !ViewPreviousMonth;
			}
		} //Users has approved this level, and has the privileges to revoke

		public bool CanSaveForecast
		{
			// ANDing with CanExecuteCloudActions disables saving while offline without changing
			// the stored flag. The CanExecuteCloudActions setter raises the change notification
			// for this property.
			get => _canSaveForecast && CanExecuteCloudActions;
			set { SetProperty(ref _canSaveForecast, value); }
		} //Either CanRevokeForecast or CanApproveForecast is true

		public bool CanEditJobDetails
		{
			get => _canEditJobDetails;
			set { SetProperty(ref _canEditJobDetails, value); }
		} //Based on clearance levels

		public bool DataIsModified
		{
			get => _dataIsModified;
			set { SetProperty(ref _dataIsModified, value); }
		} //Has any forecast data been updated based on user input

		public bool ViewPreviousMonth
		{
			get => _viewPreviousMonth;
			set
			{
				SetProperty(ref _viewPreviousMonth, value);
				// Both texts flip together with the flag. SwitchForecastMonth then rebuilds the
				// headers and reloads the data.
				MonthButtonText = ViewPreviousMonth ? "Edit Current Forecast" : "View Previous Forecast";
				PreviousForecastTxt = ViewPreviousMonth ? "Previous Forecast is only viewable." : "";
			}
		}

		public string PreviousForecastTxt
		{ 
			get => _previousForecastTxt; set { SetProperty(ref _previousForecastTxt, value); }
		}

		public string MonthButtonText
		{
			get => _monthButtonText;
			set { SetProperty(ref _monthButtonText, value); }
		}
		public IRelayCommand? MonthButtonCmd { get; set; }
		#endregion View Binding Properties

		public INavigationService NavigationService { get; set; }
		public IRelayCommand? ChangeViewModeCmd { get; set; }
		public IRelayCommand? ApproveForecastCmd { get; set; }
		public IRelayCommand? RevokeForecastCmd { get; set; }
		public IRelayCommand? CheckForecastedCmd { get; set; }
		public IRelayCommand? ExpandOfficeCmd { get; set; }

		/// <summary>
		/// Splits the regional sales manager CSV on commas with no trimming or empty-entry removal,
		/// e.g. "12,34" becomes ["12","34"]. The list is cached after the first read.
		/// </summary>
		public List<string> RegionRepAccountIds
		{
			get
			{
				if (_regionRepAccountIds == null)
				{
					_regionRepAccountIds = StaticData.RegionalSalesManager.AccountIdsCSV.Split(',').ToList() ?? new List<string>() { RepAccountId };
				}
				return _regionRepAccountIds;
			}
		}

		/// <summary>
		/// For regional sales managers, uses the RSM record whose manager email matches the user's
		/// email (case-insensitive) and splits its CSV untrimmed. Otherwise, or when no record
		/// matches, splits the user's ManagedAccountIds, dropping empty entries and trimming each,
		/// so " 12, 34 ," gives ["12","34"]. A missing value gives an empty list. The result is
		/// cached.
		/// </summary>
		public List<string> ManagedOfficeIds
		{
			get
			{
				if (_managedOfficeIds == null)
				{
					if (User.IsRegionalSalesManager)
					{
						var rsm = StaticData.RSMContactRecords.FirstOrDefault(r => r.RegionalManagerEmail.Equals(StaticData.UserContactRecord.EmailAddress, StringComparison.OrdinalIgnoreCase));
						if (rsm != null)
							_managedOfficeIds = rsm.AccountIdsCSV.Split(',').ToList();
					}

					if (_managedOfficeIds == null)
						_managedOfficeIds = StaticData.UserContactRecord?.ManagedAccountIds?.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(id => id.Trim()).ToList() ?? new List<string>();
				}
				return _managedOfficeIds;
			}
		}

		public string RepAccountId
		{
			// Null when the user's contact record or its firm record is missing.
			get => StaticData.UserContactRecord?.RepFirmRecord?.AccountNumber;
		} //The account id of the user's sales office

		/// <summary>
		/// A nested listing of all data being edited.  Contains where in the hierarchy the user has access
		/// </summary>
		public ObservableCollection<ForecastRegion> ForecastRegions
		{
			get { return _forecastRegions; }
			set { SetProperty(ref _forecastRegions, value); }
		}
		/// <summary>
		/// A single collection of summary data to used in the top grid of sales managers and sales directors
		/// </summary>
		public ObservableCollection<ForecastSummary> Summary
		{
			get { return _summary; }
			set { SetProperty(ref _summary, value); }
		}

		/// <summary>
		/// Created lazily so the constructor can set _serviceProvider before any cloud access. The
		/// background load that first uses it starts at the end of the constructor.
		/// </summary>
		public IEcatCloudApi CloudRepo
		{
			get
			{
				if (_cloudRepo == null)
					_cloudRepo = AppServices.DataService.GetEcatCloudApiRepository(_serviceProvider);
				return _cloudRepo;
			}
		}

		/// <summary>
		/// Recomputed from User on each read. The flags are tested from the highest role down, so a
		/// user with several flags gets the highest matching role; with no User or no flag the
		/// result is None.
		/// </summary>
		private ForecastUserType ForecastUserType
		{
			get
			{
				if (User == null)
					return ForecastUserType.None;
				if (User.IsDirectorOfSales)
					return ForecastUserType.SalesDirector;
				if (User.IsRegionalSalesManager)
					return ForecastUserType.RegionalManager;
				if (User.IsSalesOfficeManager)
					return ForecastUserType.OfficeManager;
				if (User.IsForeCaster)
					return ForecastUserType.Forecaster;
				return ForecastUserType.None;
			}
		}

		/// <summary>
		/// Column headers for the three forecast months plus a Total column, rebuilt by
		/// SetMonthLabels.
		/// </summary>
		private readonly ObservableCollection<string> _months = new ObservableCollection<string>();

		public ObservableCollection<string> ForecastMonths { get { return _months; } }

		/// <summary>
		/// Set without raising change notification. It is read by SaveSnapshot and restored on
		/// rollback.
		/// </summary>
		public bool IsApproved
		{
			get => _isApproved;
			private set => _isApproved = value;
		}
		public bool CanExecuteCloudActions
		{
			get => _canExecuteCloudActions;
			private set
			{
				// SetProperty returns true only when the value changes, and only then is
				// CanSaveForecast re-announced, because its getter depends on this flag.
				if (SetProperty(ref _canExecuteCloudActions, value))
				{
					OnPropertyChanged(nameof(CanSaveForecast));
				}
			}
		}
		/// <summary>
		/// Constructor for Forecasting, this loads the job data from ECatCloud for the current and previous two months
		/// where the user is a forecaster or it is submitted by one of their reps.
		///
		/// There are 3 views for a user:
		/// - Forecaster - sees job forecasts he can edit
		/// - Office Manager - forecaster + sees rep's job forecasts he can edit
		/// - Director - Sees regional managers and office's forcast jobs total
		/// - Regional Manager - Director + sees office's forcast jobs he can edit
		/// </summary>
		public ForecastingViewModel()
		{
			// Busy covers only the synchronous setup. The data load runs on a background task that
			// is still running after the finally block clears this flag.
			IsBusy = true;
			try
			{
				// The User must be set first because ForecastUserType, and so every role check
				// below, reads it.
				User = (IQuanotoUser)AppServices.AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
				_serviceProvider = AppServices.AppService.GetInstance().GetServiceProvider();
				_networkStateService = _serviceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
				if (_networkStateService != null)
				{
					// Seeds the online state once. After that the ConnectivityChanged handler
					// keeps it current until OnNavigatingFrom unsubscribes.
					CanExecuteCloudActions = _networkStateService.IsOnline;
					_networkStateService.ConnectivityChanged += OnForecastConnectivityChanged;
				}

				//If this user is an Office Manager, but set up without ManagedAccountIds
				if (ForecastUserType == ForecastUserType.OfficeManager && ManagedOfficeIds.Count == 0)
				{
					// An office manager with no managed accounts gets their own office, so the
					// manager-level filters match at least their own office's jobs. This appends
					// to the cached ManagedOfficeIds list.
					ManagedOfficeIds.Add(RepAccountId);
				}

				// The headers depend on ViewPreviousMonth, which is still false here, so the
				// initial view covers the three months starting next month.
				SetMonthLabels();

				CancelCmd = new RelayCommand(Cancel);
				// CanSave returns true, so the save command is never disabled by its own
				// predicate.
				SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
				ChangeViewModeCmd = new RelayCommand(ChangeViewMode);
				// Approve and revoke share one flow and differ only in the flag passed to
				// SetApprovalStateAsync.
				ApproveForecastCmd = new RelayCommand(async () => await SetApprovalStateAsync(true));
				RevokeForecastCmd = new RelayCommand(async () => await SetApprovalStateAsync(false));
				ExpandOfficeCmd = new RelayCommand<ForecastOffice>(ExpandOffice);
				MonthButtonCmd = new RelayCommand(SwitchForecastMonth);
				// Both flags start false, so CanSaveForecast is false until GenerateDisplayData
				// sets them from the cloud approval level.
				CanApproveForecast = false;
				CanRevokeForecast = false;

				// Fire-and-forget: the worker delivers its result back on the UI thread itself.
				_ = Task.Run(LoadForecastData_WorkerThread);
			}
			finally
			{
				IsBusy = false;
			}

		}

		private void SetMonthLabels()
		{
			// Indexed by the numeric value of ForecastUserType, so the order here must match the
			// enum's order from None up to sales director.
			string[] roleDesc = { "None", "Forecaster", "Office Manager", "Regional Manager", "Sales Director" };

			// The current view starts next month, and the previous view starts this month. Run in
			// month 5, the current view covers months 6 to 8 and the previous view covers months 5
			// to 7.
			DateTime forecastStart = DateTime.Now.AddMonths(!ViewPreviousMonth ? 1 : 0);

			// The header shows the first and third month of the window followed by the role name.
			ForecastDateText = $"{forecastStart:MMMM yyyy} - {forecastStart.AddMonths(2):MMMM yyyy} ({roleDesc[(int)ForecastUserType]})";

			// Three month headers and a Total column, matching the three month intervals
			// CalculateSummaries builds from the same start month.
			ForecastMonths.Clear();
			ForecastMonths.Add($"{forecastStart:MMMM yyyy}");
			ForecastMonths.Add($"{forecastStart.AddMonths(1):MMMM yyyy}");
			ForecastMonths.Add($"{forecastStart.AddMonths(2):MMMM yyyy}");
			ForecastMonths.Add("Total");
		}
		private void SwitchForecastMonth()
		{
			// The flag flips before SetMonthLabels so the headers describe the window that is
			// about to load.
			ViewPreviousMonth = !ViewPreviousMonth;

			SetMonthLabels();

			IsLoading = true;

			// Not awaited. IsLoading stays true until OnReceivedSnapshotData runs on the
			// dispatcher.
			Task.Run(LoadForecastData_WorkerThread);
		}
		/// <summary>
		/// Loads forecasting at the users role
		/// </summary>
		private async void LoadForecastData_WorkerThread()
		{
			List<ForecastingSnapshotJob> snapshot = await GetLastestSnapshot(showUserMessage: false);
			// Marshalled to the dispatcher because OnReceivedSnapshotData mutates observable
			// collections bound to the view.
			await Application.Current.Dispatcher.BeginInvoke(() => OnReceivedSnapshotData(snapshot));
		}

		/// <summary>
		/// Loads forecasting at the users role
		/// </summary>
		private void OnReceivedSnapshotData(List<ForecastingSnapshotJob> snapshot)
		{
			// A null snapshot means the readiness check failed or the load threw. An empty list
			// means no jobs were returned. Only null sets HasError, so an empty result shows the
			// "no jobs" state and not an error.
			HasError = (snapshot == null);

			// Only a non-null, non-empty snapshot builds the hierarchy. Null and empty both fall
			// through to the reset branch, with HasError telling them apart.
			if (!HasError && snapshot.Count > 0)
			{
				// Must come before GenerateDisplayData, which reads _snapshot, and it records the
				// hash that later saves compare against.
				SetSnapshot(snapshot);

				// GenerateDisplayData is async void and returns at its first await. HasJobs and
				// IsLoading below are therefore set before the hierarchy is filled.
				GenerateDisplayData();

				HasJobs = true;
			}
			else
			{
				// Clears everything from an earlier load, such as a previous month view, so stale
				// jobs and approval buttons do not remain.
				_snapshot = new List<ForecastingSnapshotJob>();
				ForecastRegions.Clear();
				Summary.Clear();
				CanApproveForecast = false;
				CanRevokeForecast = false;
				HasJobs = false;
			}

			IsLoading = false;
		}

		private void SetSnapshot(List<ForecastingSnapshotJob> jobs)
		{
			// Hashes only the jobs this role may approve, so edits elsewhere in the snapshot do
			// not block the user's save.
			_snapShotHash = GetSnapshotHash(GetApprovableJobs(jobs));
			_snapshot = jobs;
		}

		/// <summary>
		/// Builds an identifier of the given jobs' state, used to detect submission conflicts
		/// </summary>
		private string GetSnapshotHash(List<ForecastingSnapshotJob> jobs)
		{
			// Each job becomes "id:updated:forecasted:date:total:approvals", with the four
			// approval values concatenated, e.g. approvals 1, 2, 0, 0 give "1200". Jobs are joined
			// with "~". Because the string follows list order, the same jobs returned in a
			// different order compare unequal.
			return string.Join("~", jobs
				.Select(s => $"{s.JobUniqueId}:{s.LastUpdateDateTime}:{s.IsForecasted}:{s.ForecastedOrderDate}:{s.ForecastTotal}:{s.Approval1}{s.Approval2}{s.Approval3}{s.Approval4}")
				.ToList());
		}

		/// <summary>
		/// Always true, so saving is gated only by the bound flags and by the checks inside
		/// SaveAndNavigateBackAsync.
		/// </summary>
		public override bool CanSave()
		{
			return true;
		}

		/// <summary>
		/// Gets all Forecast Jobs that the user can approve
		/// </summary>
		/// <returns>A list of Forecast Jobs</returns>
		private List<ForecastJob> GetApprovableDisplayJobs(ObservableCollection<ForecastRegion> forecastRegions)
		{
			List<ForecastJob> jobs = new List<ForecastJob>();
			switch (ForecastUserType)
			{
				case ForecastUserType.SalesDirector:
					foreach (var region1 in forecastRegions)
					{
						foreach (var office in region1.ForecastOffices)
						{
							jobs.Add(office.ForecastJobs);
						}
					}
					break;
				case ForecastUserType.RegionalManager:
					foreach (var office in forecastRegions.FirstOrDefault().ForecastOffices)
					{
						jobs.Add(office.ForecastJobs);
					}
					break;
				case ForecastUserType.OfficeManager:
					ForecastRegion region = forecastRegions.FirstOrDefault();
					foreach (var office in region?.ForecastOffices.ToList())
					{
						jobs.AddRange(office.ForecastJobs);
					}

					break;
				case ForecastUserType.Forecaster:

					// For forecasters GenerateDisplayData keeps one region and, when found, only
					// their own office, so the first office's jobs are then filtered again by the
					// user's email, case-insensitive.
					var forecastOffices = forecastRegions.FirstOrDefault()?.ForecastOffices.FirstOrDefault()?.ForecastJobs?
						.ToList();
					var thisAndPreviousMonthJobs = forecastOffices
						.Where(j => j.Model.ForecasterEmail.Equals(StaticData.UserContactRecord.EmailAddress, StringComparison.OrdinalIgnoreCase))
						.ToList();
					jobs.AddRange(thisAndPreviousMonthJobs);
					break;
			}

			return jobs;
		}

		private async Task SetApprovalStateAsync(bool isApproved)
		{
			// actionName is used only in readiness logs. stateText comes from the current
			// CanApproveForecast flag, not from the argument, so the prompt reads "Approve this
			// forecast?" whenever approval is currently offered.
			string actionName = isApproved ? "ApproveForecast" : "RevokeForecast";
			string stateText = CanApproveForecast ? "Approve" : "Revoke";

			// A cheap check of the cached online state: when offline, show the notice and leave
			// the screen before asking for confirmation.
			if (_networkStateService != null && !_networkStateService.IsOnline)
			{
				await ShowOfflineThenCloseAsync().ConfigureAwait(false);
				return;
			}

			// Any answer other than Yes cancels without changing anything.
			var confirmResult = _msgBoxSvc.ShowMessageBox(stateText + " this forecast?", "Forecast Approval", MessageBoxButton.YesNo);
			if (confirmResult != MessageBoxResult.Yes)
				return;

			// The full readiness check makes a live connectivity probe and validates the ID token,
			// with messages shown to the user.
			var ready = await EnsureReadyForCloudAsync(actionName, showUserMessage: true);
			if (!ready)
			{
				// If user went offline between confirm and save attempt, close forecast
				if (_networkStateService != null && !_networkStateService.IsOnline)
				{
					// Closing the screen here matches the early offline path, so an approval is
					// not left half-applied on an offline screen.
					await Application.Current.Dispatcher.BeginInvoke(
						() => NavigationService.NavigateBack());
				}
				return;
			}

			// Capture the jobs this approval level will modify so we can roll back if cloud save fails
			var jobBeforeState = GetApprovableDisplayJobs(ForecastRegions);
			var approvalsBeforeChange = jobBeforeState
				.Select(j => (j.Approval1, j.Approval2, j.Approval3, j.Approval4))
				.ToList();
			// These flags are captured so a failed save can restore the buttons and modified state
			// exactly.
			bool canApproveBefore = CanApproveForecast;
			bool canRevokeBefore = CanRevokeForecast;
			bool isApprovedBefore = IsApproved;
			bool dataIsModifiedBefore = DataIsModified;

			// Optimistically apply the state change to UI
			await Application.Current.Dispatcher.BeginInvoke(
				() => ApplyApprovalState(isApproved));

			// Now save and navigate back on success. If save fails, roll back and keep forecast open.
			if (await SaveAndNavigateBackAsync().ConfigureAwait(false))
			{
				return;
			}

			await Application.Current.Dispatcher.BeginInvoke(() =>
			{
				// Index i pairs each captured job with the approval tuple taken from it.
				for (int i = 0; i < jobBeforeState.Count && i < approvalsBeforeChange.Count; i++)
				{
					jobBeforeState[i].Approval1 = approvalsBeforeChange[i].Approval1;
					jobBeforeState[i].Approval2 = approvalsBeforeChange[i].Approval2;
					jobBeforeState[i].Approval3 = approvalsBeforeChange[i].Approval3;
					jobBeforeState[i].Approval4 = approvalsBeforeChange[i].Approval4;
				}

				CanApproveForecast = canApproveBefore;
				CanRevokeForecast = canRevokeBefore;
				IsApproved = isApprovedBefore;
				DataIsModified = dataIsModifiedBefore;
				// Editability is recomputed from the restored approvals, since ApplyApprovalState
				// changed it.
				UpdateJobEditability(jobBeforeState);
			});
		}

		/// <summary>
		/// Writes the user's approval level into the field for their role: the role's numeric level
		/// when approving, 0 when revoking. A regional manager approving sets Approval3 to 3, and
		/// revoking sets it to 0. An office manager also sets Approval1 to 1 or 0 on jobs they
		/// forecast themselves.
		/// </summary>
		private void ApplyApprovalState(bool isApproved)
		{
			List<ForecastJob> jobs = GetApprovableDisplayJobs(ForecastRegions);
			int approvalValue = isApproved ? (int)ForecastUserType : 0;
			for (int i = 0; i < jobs.Count; ++i)
			{
				if (ForecastUserType == ForecastUserType.Forecaster)
				{
					jobs[i].Approval1 = approvalValue;
				}
				if (ForecastUserType == ForecastUserType.OfficeManager)
				{
					jobs[i].Approval2 = approvalValue;
					if (jobs[i].Model.ForecasterEmail.ToUpper() == User.AuthedInfo.Email.ToUpper())
					{
						jobs[i].Approval1 = isApproved ? 1 : 0;
					}
				}
				if (ForecastUserType == ForecastUserType.RegionalManager)
				{
					jobs[i].Approval3 = approvalValue;
				}
				if (ForecastUserType == ForecastUserType.SalesDirector)
				{
					jobs[i].Approval4 = approvalValue;
				}

			}

			// The two flags are set to opposite values, and each setter recomputes
			// CanSaveForecast.
			CanApproveForecast = !isApproved;
			CanRevokeForecast = isApproved;

			UpdateJobEditability(jobs);
			// Marks the data as modified and records the approval flag that SaveSnapshot sends for
			// manager and director roles.
			FlagDataAsModified();
			IsApproved = isApproved;
		}

		private void UpdateJobEditability(List<ForecastJob> jobs)
		{
			foreach (ForecastJob job in jobs)
			{
				// A job is editable only when the user may approve it and their own level is still
				// unapproved: Approval1 is 0 for forecasters, Approval2 is 0 for office managers.
				// Regional managers and sales directors never get editable jobs here.
				job.CanEditJob =
					job.CanApproveJob &&
					((ForecastUserType == ForecastUserType.Forecaster && job.Approval1 == 0) ||
					(ForecastUserType == ForecastUserType.OfficeManager && job.Approval2 == 0));
			}
		}

		private void FlagDataAsModified()
		{
			DataIsModified = true;
		}

		/// <summary>
		/// Does nothing when no regions were built. Summaries are recalculated only on entering
		/// summary mode. Office managers flag only the offices they manage, regional managers flag
		/// their own region and its offices, and sales directors also show the top-level summary.
		/// For forecasters only SummaryMode changes.
		/// </summary>
		private void ChangeViewMode()
		{
			if (ForecastRegions.Count == 0)
				return;

			SummaryMode = !SummaryMode;

			if (SummaryMode)
			{
				CalculateSummaries();
			}

			switch (ForecastUserType)
			{
				case ForecastUserType.OfficeManager:
					ForecastRegions.FirstOrDefault().ForecastOffices
					.Where(f => ManagedOfficeIds.Contains(f.AccountId))
					.ForEach(f => { f.ShowSummary = SummaryMode; });
					break;
				case ForecastUserType.RegionalManager:
					ForecastRegion region = ForecastRegions.FirstOrDefault();
					region.ShowSummary = SummaryMode;
					foreach (ForecastOffice office in region.ForecastOffices)
					{
						office.ShowSummary = SummaryMode;
					}
					break;
				case ForecastUserType.SalesDirector:
					ShowSummary = SummaryMode;
					foreach (var region1 in ForecastRegions)
					{
						region1.ShowSummary = SummaryMode;
						foreach (var office in region1.ForecastOffices)
						{
							office.ShowSummary = SummaryMode;
						}
					}
					break;
			}

		}

		#region cloud guard
		/// <summary>
		/// Returns false when a live probe reports offline, when the ID token fails validation, or
		/// when the check throws. Missing services skip their check, so with neither registered the
		/// result is true. ConfigureAwait(false) continues off the UI thread, which is why every
		/// dialog is sent through the dispatcher.
		/// </summary>
		private async Task<bool> EnsureReadyForCloudAsync(string operation, bool showUserMessage = true)
		{
			try
			{
				// check connectivity
				var net = _serviceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
				if (net != null)
				{
					var online = await net.CheckNowAsync().ConfigureAwait(false);
					if (!online)
					{
						if (showUserMessage)
							await Application.Current.Dispatcher.BeginInvoke(() => _msgBoxSvc.ShowMessageBox("This action requires an internet connection. Please reconnect and try again.", "Internet Required", MessageBoxButton.OK));
						Serilog.Log.Warning("[Forecasting][Connectivity] Blocked operation {EventCode} {Operation} while offline.", EVT_FORECAST_CONNECTIVITY, operation);
						return false;
					}
				}

				var tokenStore = _serviceProvider?.GetService(typeof(ITokenStore)) as ITokenStore;
				if (tokenStore != null)
				{
					var idToken = await tokenStore.LoadIdTokenAsync().ConfigureAwait(false);
					// This branch shows its dialog and sends SessionExpiredMessage regardless of
					// showUserMessage.
					if (!IsIdTokenValid(idToken))
					{
						Serilog.Log.Warning("[Forecasting][Token] {EventCode} Token invalid/expired for {Operation}. UserKey={UserKey}", EVT_FORECAST_CONNECTIVITY, operation, GetUserKey(StaticData.UserContactRecord?.EmailAddress));
						await Application.Current.Dispatcher.BeginInvoke(() =>
						{
							_msgBoxSvc.ShowMessageBox("Your session has expired. Please sign in again to continue.", "Session Expired", MessageBoxButton.OK);
							Messenger.Send(new SessionExpiredMessage("token_expired"));
						});
						return false;
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				Serilog.Log.Warning(ex, "[Forecasting][Connectivity] Failed to evaluate readiness for {EventCode} {Operation}.", EVT_FORECAST_CONNECTIVITY, operation);
				if (showUserMessage)
					await Application.Current.Dispatcher.BeginInvoke(() => _msgBoxSvc.ShowMessageBox("Unable to verify your connection or session. Please try again.", "Connection Error", MessageBoxButton.OK));
				return false;
			}
		}

		/// <summary>
		/// The event may be raised on any thread, so the property change is dispatched to the UI
		/// thread for the bound controls.
		/// </summary>
		private void OnForecastConnectivityChanged(bool isOnline)
		{
			Application.Current.Dispatcher.BeginInvoke(
				() => CanExecuteCloudActions = isOnline);
		}

		/// <summary>
		/// Awaited on the dispatcher so the message is dismissed before navigation back happens.
		/// </summary>
		private async Task ShowOfflineThenCloseAsync()
		{
			await Application.Current.Dispatcher.BeginInvoke(() =>
			{
				_msgBoxSvc.ShowMessageBox("This action requires an internet connection. Please reconnect and try again.", "Internet Required", MessageBoxButton.OK);
				NavigationService.NavigateBack();
			});
		}

		#endregion

		/// <summary>
		/// Gets the latest snapshot from the database
		/// </summary>
		/// <returns>All Ecat Cloud Jobs the user has clearance for</returns>
		private async Task<List<ForecastingSnapshotJob>> GetLastestSnapshot(bool requireOnline = true, bool showUserMessage = true)
		{
			// Returns null when the readiness check fails, or after telemetry when the cloud call
			// throws. An empty list means no jobs were returned.
			if (requireOnline && !await EnsureReadyForCloudAsync("LoadForecastSnapshot", showUserMessage).ConfigureAwait(false))
				return null;

			List<ForecastingSnapshotJob> snapshot = new List<ForecastingSnapshotJob>();
			try
			{
				switch (ForecastUserType)
				{
					case ForecastUserType.RegionalManager:
					case ForecastUserType.OfficeManager:
						// Managed ids ["12","34"] become "12,34" for the query.
						var accountIds = String.Join(",", ManagedOfficeIds);
						snapshot = await CloudRepo.GetSnapshotJobsByRepAccountIdsCSV(accountIds, ViewPreviousMonth);
						break;
					case ForecastUserType.SalesDirector:
						snapshot = await CloudRepo.GetAllSnapshotJobs(ViewPreviousMonth);
						break;
					default:
						snapshot = await CloudRepo.GetSnapshotJobsByForecasterEmail(StaticData.UserContactRecord.EmailAddress, ViewPreviousMonth);
						break;
				}
			}
			catch (Exception ex)
			{
				// Ensure UserKey is populated for telemetry
				TelemetryService.SendErrorTelemetryAsync(ex, GetUserKey(StaticData.UserContactRecord?.EmailAddress), EVT_FORECAST_LOAD, AppSettings, _serviceProvider);
				return null;
			}

			return snapshot;
		}

		/// <summary>
		/// Builds the display hierarchy off of the snapshot loaded
		/// </summary>
		private async void GenerateDisplayData()
		{
			try
			{
				IsBusy = true;
				ForecastRegions.Clear();

				// CanRevokeForecast is set when the recorded level equals the user's role.
				// CanApproveForecast is set when the user's role is above it. An office manager
				// (level 2) with recorded level 1 can approve; with level 2 they can revoke. A
				// failed readiness check returns None, which leaves approve enabled for any role.
				var role = await GetCurrentApprovalLevel();
				CanRevokeForecast = role == ForecastUserType && !ViewPreviousMonth;
				CanApproveForecast = ForecastUserType > role && !ViewPreviousMonth;
				// Job details are editable only for forecasters and office managers, and only
				// while approval is still available.
				CanEditJobDetails = ForecastUserType <= ForecastUserType.OfficeManager && CanApproveForecast && !ViewPreviousMonth;

				// Builds one RegionalManager per RSM record, ordered by region name, with the
				// distinct rep firms whose account numbers appear in its CSV.
				var regionalManagerAccountIdV2 = StaticData.RSMContactRecords.OrderBy(rsm => rsm.RegionName).ToList();
				List<RegionalManager> regionalManagers = new List<RegionalManager>();
				foreach (var r in regionalManagerAccountIdV2)
				{
					RegionalManager region = new RegionalManager()
					{
						RegionName = r.RegionName,
						RegionalManagerEmail = r.RegionalManagerEmail,
						RegionalManagerName = r.RegionalManagerName,
						AccountIds = r.AccountIdsCSV.Split(',').ToList(),
						RepFirmRecords = StaticData.RepContactRecords
						   .Where(rc => rc.RepFirmRecord?.AccountNumber != null
							   && r.AccountIdsCSV.Split(',').Contains(rc.RepFirmRecord.AccountNumber))
						   .Select(rc => rc.RepFirmRecord)
						   .DistinctBy(rf => rf.AccountNumber) //Reps can be in multiple regions - ref # 44294
						   .ToList()
					};

					regionalManagers.Add(region);
				}

				RegionalManager rsm = null;

				// Chooses the user's own region. Roles below regional manager use the region
				// listing their office, regional managers use the region with their email, and
				// sales directors take the first region by name.
				if (ForecastUserType < ForecastUserType.RegionalManager)
				{
					rsm = regionalManagers.FirstOrDefault(r => r.AccountIds.Contains(RepAccountId));
				}
				else if (ForecastUserType == ForecastUserType.RegionalManager)
				{
					rsm = regionalManagers.FirstOrDefault(r =>
						r.RegionalManagerEmail.Equals(StaticData.UserContactRecord.EmailAddress, StringComparison.OrdinalIgnoreCase));
				}
				else
				{
					rsm = regionalManagers.FirstOrDefault();
				}

				if (rsm == null)
				{
					// Used when no region matches. It is added to the list so the lookup result is
					// never null below.
					rsm = new RegionalManager() { RegionalManagerName = "(No Regional Manager)", RegionName = "Region Not Found" };

					regionalManagers.Add(rsm);
				}

				// Non-directors get their own region moved to the front. GetApprovableDisplayJobs
				// and ChangeViewMode rely on it being first.
				if (!User.IsDirectorOfSales)
				{
					regionalManagers.Remove(rsm);
					regionalManagers.Insert(0, rsm);
				}

				// Forecasters see only their own region.
				if (ForecastUserType == ForecastUserType.Forecaster)
				{
					regionalManagers = new List<RegionalManager>(1) { rsm };
				}

				// Rebuilds each region's firm list from its AccountIds, which also covers the
				// placeholder region.
				foreach (var r in regionalManagers)
				{

					var reps = StaticData.RepContactRecords
					   .Where(rc => r.AccountIds.Contains(rc.RepFirmRecord.AccountNumber))
					   .Select(rc => rc.RepFirmRecord)
					   .DistinctBy(rf => rf.AccountNumber) //Reps can be in multiple regions - ref # 44294
					   .ToList();
					r.RepFirmRecords = reps;
				}
				// A flat list of firms across the kept regions, used to resolve rep firm names on
				// each job.
				List<RepFirmRecord> allOffices = new List<RepFirmRecord>();
				regionalManagers.ForEach(mgr => allOffices.AddRange(mgr.RepFirmRecords));

				foreach (var rm in regionalManagers)
				{
					ForecastRegion region = new ForecastRegion()
					{
						RegionName = rm.RegionName,
						RegionalManagerName = rm.RegionalManagerName
					};

					// Offices are listed by name. The user's own office then moves to the front,
					// or becomes the only office for forecasters.
					List<RepFirmRecord> offices = rm.RepFirmRecords.OrderBy(f => f.Name).ToList();

					RepFirmRecord myOffice = offices.FirstOrDefault(f => f.AccountNumber == RepAccountId);

					if (myOffice != null)
					{
						if (ForecastUserType == ForecastUserType.Forecaster)
						{
							offices = new List<RepFirmRecord>(1) { myOffice };
						}
						else
						{
							offices.Remove(myOffice);
							offices.Insert(0, myOffice);
						}
					}

					foreach (var o in offices)
					{

						ForecastOffice office = new ForecastOffice()
						{
							OfficeName = o.Name,
							AccountId = o.AccountNumber,
						};

						// A job belongs to the office of its first rep's account. Jobs are ordered
						// by job name, then by that rep's contact name.
						var officeJobs = _snapshot
							.Where(j => j.Rep1AccountID == office.AccountId)
							.OrderBy(j => j.JobName)
							.ThenBy(j => j.Rep1ContactName)
							.ToList();

						if (ForecastUserType == ForecastUserType.Forecaster)
						{
							// Forecasters keep only jobs they forecast, compared
							// case-insensitively through ToUpper.
							officeJobs = officeJobs.Where(j => j.ForecasterEmail.ToUpper() == StaticData.UserContactRecord.EmailAddress.ToUpper()).ToList();
						}

						foreach (var j in officeJobs)
						{
							bool canApproveJob = GetCanApproveJob(j);

							// skip if forecast is not published to the user.  Directors see all
							if (!canApproveJob && j.IsForecasted != 1)
								continue;

							ForecastJob forecastJob = new ForecastJob()
							{
								Model = j,
								CanEditJob = CanEditJobDetails && canApproveJob,
								SpecType = j.SpecType,
								CanApproveJob = canApproveJob
							};

							//determine firm name for rep
							office.ForecastJobs.Add(forecastJob);
							// Fills each rep contact's firm name from the flat office list,
							// leaving null when the account is not found.
							foreach (ForecastJobRepContact rep in forecastJob.RepContacts)
							{
								rep.FirmName = allOffices.FirstOrDefault(ao => ao.AccountNumber == rep.AccountId)?.Name;
							}
						}
						// Offices with no shown jobs are dropped, and regions with no offices are
						// dropped below, so empty branches never appear.
						if (office.ForecastJobs.Count > 0)
						{
							region.ForecastOffices.Add(office);
						}
					}

					if (region.ForecastOffices.Count > 0)
					{
						ForecastRegions.Add(region);
					}
				}

				//Expand the first office
				ForecastRegion firstRegion = ForecastRegions.FirstOrDefault();
				// Only the first office of the first region starts expanded.
				ForecastOffice firstOffice = firstRegion?.ForecastOffices.FirstOrDefault();
				if (firstOffice != null)
				{
					firstOffice.IsExpanded = true;
				}
			}
			catch (Exception ex)
			{ 
				// Render failures are reported without rethrowing. Whatever part of the hierarchy
				// was built before the failure stays in place.
				TelemetryService.SendErrorTelemetryAsync(ex, GetUserKey(StaticData.UserContactRecord?.EmailAddress), EVT_FORECAST_RENDER, AppSettings, _serviceProvider);
			}
			finally
			{ 
				IsBusy = false;
			}
		}

		/// <summary>
		/// Expands the office summary of a forecast
		/// </summary>
		private void ExpandOffice(ForecastOffice office)
		{
			//Collapse the all offices' summary
			foreach (var region in ForecastRegions)
			{
				foreach (var officeItem in region.ForecastOffices)
				{
					officeItem.IsExpanded = false;
				}
			}

			office.IsExpanded = true;
		}

		/// <summary>
		/// Sees if the user can see forecast data
		/// </summary>
		private bool GetCanApproveJob(ForecastingSnapshotJob job)
		{
			switch (ForecastUserType)
			{
				case ForecastUserType.SalesDirector:
					return true;
				case ForecastUserType.RegionalManager:
				case ForecastUserType.OfficeManager:
					return ManagedOfficeIds.Contains(job.Rep1AccountID);
				case ForecastUserType.Forecaster:
					return (job.ForecasterEmail.ToUpper() == StaticData.UserContactRecord.EmailAddress.ToUpper());
			}

			return false;
		}

		/// <summary>
		/// Calculates the subtotals and totals of all the forecasts for the current job data
		/// </summary>
		private void CalculateSummaries()
		{
			// Forecasters and role None have no summaries, so the method exits before touching any
			// summary collection.
			if (ForecastUserType < ForecastUserType.OfficeManager)
				return;

			List<DateTime> timeSpan = new List<DateTime>();

			DateTime forecastStart = DateTime.Now.AddMonths(!ViewPreviousMonth ? 1 : 0);

			// Four first-of-month boundaries give three half-open month intervals. With a start in
			// month 6 the boundaries are 6/1, 7/1, 8/1 and 9/1, so month 0 is [6/1, 7/1).
			timeSpan.Add(DateTime.Parse($"{forecastStart.Year}-{forecastStart.Month}-1 00:00:00"));
			timeSpan.Add(timeSpan.Last().AddMonths(1));
			timeSpan.Add(timeSpan.Last().AddMonths(1));
			timeSpan.Add(timeSpan.Last().AddMonths(1));


			List<ForecastRegion> regions = ForecastRegions.ToList();

			List<ForecastJob> jobs = new List<ForecastJob>();

			foreach (var region in ForecastRegions)
			{
				foreach (var office in region.ForecastOffices)
				{
					// Collects jobs marked as forecasted whose order date falls before the end of
					// the window.
					jobs.Add(office.ForecastJobs.Where(j => j.ForecastedOrderDate < timeSpan.Last() && j.IsForecasted.Value == true)
						.ToList());
				}
			}

			var lumps = GetModelLumps();
			// Math.Min(1, regions.Count) is 1 when any region exists and 0 otherwise, so
			// non-directors total only their own first region. Sales directors are switched to all
			// regions just below.
			int count = Math.Min(1, regions.Count);

			//Create the Total Column
			InitSummary(Summary, lumps);

			// The top-level Summary has already been reset by InitSummary and receives every
			// counted region's totals.
			if (ForecastUserType == ForecastUserType.SalesDirector)
			{
				count = regions.Count;
			}

			for (int r = 0; r < count; r++)
			{
				ForecastRegion region = regions[r];

				//The data for this region
				InitSummary(region.Summary, lumps);

				// Each office's summary is rebuilt from scratch before its split positions are
				// added up.
				for (int n = region.ForecastOffices.Count, i = 0; i < n; ++i)
				{
					var rep = region.ForecastOffices[i];
					InitSummary(rep.Summary, lumps);

					//Split[0] Totals
					//Split[1] Gross
					//Split[2] Net
					for (int repSplitIndex = 0; repSplitIndex < 3; ++repSplitIndex)
					{
						//This is for this office/forecastRegion
						//Jan, Feb, Mar, Total
						for (int monthIndex = 0; monthIndex < timeSpan.Count - 1; ++monthIndex)
						{
							// A job counts toward this office when the rep at this split position
							// belongs to the office and the order date is in the month's interval.
							// A job whose reps come from two offices therefore adds its split
							// share to each office.
							var repJobsForMonth = jobs.Where(job => job.RepContacts.Count > repSplitIndex && job.RepContacts[repSplitIndex].AccountId == rep.AccountId && job.ForecastedOrderDate >= timeSpan[monthIndex] && job.ForecastedOrderDate < timeSpan[monthIndex + 1]).ToList();
							ProcessRepJobSummary(repJobsForMonth, rep.Summary, repSplitIndex, monthIndex);
						}
					}

					//Total for this forecast
					for (int k = 0; k < rep.Summary.Count; ++k)
					{
						// Adds the office totals into the region cell by cell. Both summaries come
						// from the same lumps, so rows and months line up.
						for (int j = 0; j < region.Summary[k].Months.Count; ++j)
						{
							region.Summary[k].Months[j].Qty += rep.Summary[k].Months[j].Qty;
							region.Summary[k].Months[j].Total += rep.Summary[k].Months[j].Total;
						}
					}
				}

				//Totals for the sales manager summary

				for (int k = 0; k < Summary.Count; ++k)
				{
					// Adds the region totals into the top-level summary, cell by cell.
					for (int j = 0; j < Summary[k].Months.Count; ++j)
					{
						Summary[k].Months[j].Qty += region.Summary[k].Months[j].Qty;
						Summary[k].Months[j].Total += region.Summary[k].Months[j].Total;
					}
				}
			}
		}

		/// <summary>
		/// Handles a jobs summary
		/// </summary>
		/// <param name="jobs">Jobs to process</param>
		/// <param name="summaries">Model breakdown of the job details (i.e. Headers)</param>
		/// <param name="repPosition">The position of the rep (forecaster, or the other reps) being process</param>
		/// <param name="month">Current month being added up</param>
		private void ProcessRepJobSummary(List<ForecastJob> jobs, ObservableCollection<ForecastSummary> summaries, int repPosition, int month)
		{
			// Adds every matching line item of every job into the summary rows for one rep
			// position and one month. The loop stops before the last row because that row is the
			// Total.
			int TotalModelCount = 1;
			foreach (var job in jobs)
			{
				// modelTotal scales line totals by ForecastTotal divided by JobTotal, for example
				// 900 / 1000 = 0.9. When JobTotal is 0 it uses 1.
				var modelTotal = job.JobTotal == 0 ? (decimal?)TotalModelCount : job.Model.ForecastTotal / job.JobTotal;
				for (int i = 0; i < summaries.Count - 1; ++i)
				{
					var summary = summaries[i];
					foreach (var def in summary.ModelLump.Definitions)
					{
						foreach (var li in job.Model.ForecastingLineItems)
						{
							// def.FsType is a semicolon-separated list tested with substring
							// Contains against the upper-cased item type, so "FS45;ROOFTOP2FS"
							// matches an item of type "fs45".
							if (def.FsType.Contains(li.FsType.ToUpper()))
							{
								// An empty Gen list accepts any generation. Otherwise the item's
								// Gen must occur in the list.
								if (def.Gen == "" || def.Gen.Contains(li.Gen))
								{
									bool meetsCondition = true;
									if (def.Condition != "")
									{
										FeatureString fs = FeatureString.CreateInstance(li.Description);
										// A definition with a condition also requires the item's
										// feature string, built from its description, to meet that
										// condition.
										meetsCondition = fs.MeetsCondition(def.Condition);
									}
									if (meetsCondition)
									{
										// Quantities and totals are scaled by the rep's split
										// percent. Quantity 4 with a split of 50 gives 2. A total
										// of 1000 with a split of 50 and modelTotal 0.9 gives 450.
										var repQty = (decimal)li.Quantity.Value * job.RepContacts[repPosition].Split.Value / 100;
										var repTotal = li.Total.Value * job.RepContacts[repPosition].Split.Value * modelTotal.Value / 100;
										// Each match is added to four cells: this row and month,
										// the Total row and month, this row's last Months entry,
										// and the last Months entry of the Total row. A line item
										// matching several definitions is added once per match.
										summary.Months[month].Qty += repQty;
										summary.Months[month].Total += repTotal;

										//Total across all models
										summaries.Last().Months[month].Qty += repQty;
										summaries.Last().Months[month].Total += repTotal;

										//Total across all months
										summary.Months.Last().Qty += repQty;
										summary.Months.Last().Total += repTotal;

										//Super total
										summaries.Last().Months.Last().Qty += repQty;
										summaries.Last().Months.Last().Total += repTotal;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the target and adds one row per lump plus a final Total row. Its "NONE"
		/// definitions are never evaluated, because ProcessRepJobSummary skips the last row and
		/// fills it directly.
		/// </summary>
		private void InitSummary(ObservableCollection<ForecastSummary> summary, List<ForecastModelLump> lumps)
		{
			summary.Clear();
			foreach (var m in lumps)
			{
				summary.Add(new ForecastSummary() { ModelLump = m });
			}
			summary.Add(new ForecastSummary() { ModelLump = new ForecastModelLump() { Name = "Total", Definitions = new List<ForecastModelLumpDefinition>(1) { new ForecastModelLumpDefinition() { Condition = "NONE", FsType = "NONE", Gen = "NONE" } } } });
		}

		/// <summary>
		/// Seven lumps in a fixed order that sets the summary row order. Each definition lists item
		/// types separated by semicolons, with an optional generation list and an optional
		/// feature-string condition.
		/// </summary>
		private List<ForecastModelLump> GetModelLumps()
		{
			return new List<ForecastModelLump>(7) {
				new ForecastModelLump() { Name="H3/V3/M2/SB/F1",Definitions = new List<ForecastModelLumpDefinition>(3) {
					new ForecastModelLumpDefinition() { FsType = "FS45", Gen = "H3;V3;SB" },
					new ForecastModelLumpDefinition() { FsType = "FSM2" },
					new ForecastModelLumpDefinition() { FsType = "FS19" },
				}},
				new ForecastModelLump() { Name="RQ" ,Definitions = new List<ForecastModelLumpDefinition>(1) {
					new ForecastModelLumpDefinition() { FsType = "FS45;ROOFTOP2FS", Gen = "RQ"  }
				}},
				new ForecastModelLump() { Name="SA",Definitions = new List<ForecastModelLumpDefinition>(1) {
					new ForecastModelLumpDefinition() { FsType = "FS45", Gen = "SA"  }
				}},
				new ForecastModelLump() { Name="RZ/RL/CL/CN/FZ", Definitions = new List<ForecastModelLumpDefinition>(4) {
					new ForecastModelLumpDefinition() { FsType = "FS45", Gen = "RL;CL" },
					new ForecastModelLumpDefinition() { FsType = "ROOFTOP2FS", Gen = "RZ" },
					new ForecastModelLumpDefinition() { FsType = "CONDENSINGUNITFS", Gen = "CN" },
					new ForecastModelLumpDefinition() { FsType = "FLUIDCOOLERFEATURESTRING" },
				}},
				new ForecastModelLump() { Name="RN-E" ,Definitions = new List<ForecastModelLumpDefinition>(1)
				{
					new ForecastModelLumpDefinition() { FsType = "ROOFTOP2FS", Gen = "RN", Condition="SERIES-E"  },
				}},
				new ForecastModelLump() { Name="CB/CF" ,Definitions = new List<ForecastModelLumpDefinition>(2)
				{
					new ForecastModelLumpDefinition() { FsType = "FS16", Gen = "CB" },
					new ForecastModelLumpDefinition() { FsType = "CONDENSINGUNITFS", Gen = "CF" },
				}},
				new ForecastModelLump() { Name="RN A-D/HA" ,Definitions = new List<ForecastModelLumpDefinition>(2)
				{
					new ForecastModelLumpDefinition() { FsType = "ROOFTOP2FS", Gen = "RN", Condition="SERIES-ABCD" },
					new ForecastModelLumpDefinition() { FsType = "FS45", Gen = "RN" },
				}},
			};
		}

		/// <summary>
		/// Save the forecasts
		/// </summary>
		private async Task SaveSnapshot(bool showUserMessage = true)
		{
			// An unready check returns without saving and without throwing, so
			// SaveAndNavigateBackAsync still navigates back and reports success.
			var ready = await EnsureReadyForCloudAsync("SaveSnapshot", showUserMessage).ConfigureAwait(false);
			if (!ready)
				return;

			IsBusy = true;
			try
			{
				// Role None sends nothing. Sales directors and regional managers send only the
				// approval flag, regional managers with their region's CSV. Office managers and
				// forecasters send a full update for each approvable displayed job.
				switch (ForecastUserType)
				{
					case ForecastUserType.None:
						break;
					case ForecastUserType.SalesDirector:
						await CloudRepo.DirectorOfSalesApprovalAsync(IsApproved);

						break;
					case ForecastUserType.RegionalManager:
						await CloudRepo.RegionalManagerApprovalAsync(StaticData.RegionalSalesManager.AccountIdsCSV, IsApproved);
						break;
					case ForecastUserType.OfficeManager:

						var jobs = GetApprovableDisplayJobs(ForecastRegions).ToList();

						List<UpdateSnapshotReguest_V2> officeManagerSnapShotList = new List<UpdateSnapshotReguest_V2>();
						foreach (ForecastJob job in jobs)
						{
							var updatedJob = new UpdateSnapshotReguest_V2()
							{
								JobUniqueId = job.Model.JobUniqueId,
								IsForecasted = job.Model.IsForecasted.Value,
								ForecastDate = DateTime.Parse(job.Model.ForecastedOrderDate),
								ForecastTotal = job.Model.ForecastTotal,
								Approval1 = job.Model.Approval1.Value,
								Approval1ClientID = job.Model.ForecasterClientID,
								Approval2 = job.Model.Approval2.Value,
								Approval2ClientID = StaticData.UserContactRecord.ContactId,
								ForecastedRequestedShipDate = DateTime.Parse(job.Model.ForecastedRequestedShipDate),
								Probability = job.Model.Probability,
							};

							foreach (var lineItem in job.ForecastLineItems)
							{
								updatedJob.ForecastingLineItems.Add(new ForecastingSnapshotLineItem()
								{
									Id = lineItem.Id.Value,
									Description = lineItem.Description,
									Quantity = lineItem.Qty,
									Total = lineItem.Total,
									ForecastTotal = lineItem.ForecastTotal,
									FsType = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).FsType,
									Gen = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).Gen,
									Multiplier = lineItem.Multiplier,
									ModelLumpDefinitionId = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).ModelLumpDefinitionId,
									SnapshotJobId = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).SnapshotJobId,
									Tag = lineItem.Tag
								});
							}

							officeManagerSnapShotList.Add(updatedJob);
						}

						await CloudRepo.UpdateSnapshotJob(officeManagerSnapShotList);

						break;
					case ForecastUserType.Forecaster:
						var approvableJobs = GetApprovableDisplayJobs(ForecastRegions).ToList();

						List<UpdateSnapshotReguest_V2> forecasterSnapShotList = new List<UpdateSnapshotReguest_V2>();
						foreach (ForecastJob job in approvableJobs)
						{
							var updatedJob = new UpdateSnapshotReguest_V2()
							{
								JobUniqueId = job.Model.JobUniqueId,
								IsForecasted = job.Model.IsForecasted.Value,
								ForecastDate = DateTime.Parse(job.Model.ForecastedOrderDate),
								ForecastTotal = job.Model.ForecastTotal,
								Approval1 = job.Model.Approval1.Value,
								Approval1ClientID = StaticData.UserContactRecord.ContactId,
								Approval2 = job.Model.Approval2.Value,
								Approval2ClientID = job.Model.Approval2ClientID,
								ForecastedRequestedShipDate = DateTime.Parse(job.Model.ForecastedRequestedShipDate),
								Probability = job.Model.Probability,
							};

							foreach (var lineItem in job.ForecastLineItems)
							{
								updatedJob.ForecastingLineItems.Add(new ForecastingSnapshotLineItem()
								{
									Id = lineItem.Id.Value,
									Description = lineItem.Description,
									Quantity = lineItem.Qty,
									Total = lineItem.Total,
									ForecastTotal = lineItem.ForecastTotal,
									FsType = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).FsType,
									Gen = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).Gen,
									Multiplier = lineItem.Multiplier,
									ModelLumpDefinitionId = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).ModelLumpDefinitionId,
									SnapshotJobId = job.Model.ForecastingLineItems.FirstOrDefault(l => l.Id == lineItem.Id).SnapshotJobId,
									Tag = lineItem.Tag
								});
							}

							forecasterSnapShotList.Add(updatedJob);
						}

						await CloudRepo.UpdateSnapshotJob(forecasterSnapShotList);
						break;
				}
			}
			catch (Exception ex)
			{
				// The error is logged and sent to telemetry, then rethrown so
				// SaveAndNavigateBackAsync shows its failure message and returns false.
				Serilog.Log.Error(ex, "[Forecasting][Save] {EventCode} Snapshot save failed for UserKey {UserKey}.", EVT_FORECAST_SAVE, GetUserKey(StaticData.UserContactRecord?.EmailAddress));
				TelemetryService.SendErrorTelemetryAsync(ex, GetUserKey(StaticData.UserContactRecord?.EmailAddress), EVT_FORECAST_SAVE, AppSettings, _serviceProvider);
				throw;
			}
			finally
			{
				IsBusy = false;
			}
		}

		public override void Cancel()
		{
			// Leaves without saving and without any modified-data prompt.
			NavigationService.NavigateBack();
		}

		public virtual object GetViewState()
		{
			return _viewState;
		}

		public void OnNavigatedBack(object parameter = null)
		{

		}

		public virtual void OnNavigatedTo(object parameter = null)
		{
			// Hides the left navigation and the menu bar while the forecast screen is open.
			// OnNavigatingFrom restores them.
			Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Visible, Visibility.Collapsed));
			Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", Visibility.Visible, Visibility.Collapsed));
		}

		public virtual void OnNavigatingFrom(object parameter = null)
		{
			// Set before anything else so in-flight saves stop at their next check and leave
			// IsBusy alone.
			_isNavigatingFrom = true;
			if (_networkStateService != null)
			{
				// Unsubscribing keeps the network service from raising connectivity changes on a
				// view model that is no longer shown.
				_networkStateService.ConnectivityChanged -= OnForecastConnectivityChanged;
			}
			Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Collapsed, Visibility.Visible));

			Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", Visibility.Collapsed, Visibility.Visible));
		}

		public void OnNavigatingTo(object parameter = null)
		{

		}

		/// <summary>
		/// async void wrapper for the Save command. The success result is discarded.
		/// </summary>
		public async void SaveAndNavigateBack()
		{
			await SaveAndNavigateBackAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Returns true if saved successfully, false otherwise.
		/// </summary>
		public async Task<bool> SaveAndNavigateBackAsync()
		{
			if (_isNavigatingFrom)
				return false;

			IsBusy = true;
			try
			{
				var ready = await EnsureReadyForCloudAsync("SaveForecast", showUserMessage: true);
				if (!ready)
					return false;

				if (_isNavigatingFrom)
					return false;

				var snapshot = await GetLastestSnapshot(showUserMessage: true);

				if (_isNavigatingFrom)
					return false;

				if (snapshot == null)
				{
					// A null snapshot means readiness failed or the fetch threw. Readiness dialogs
					// may already have appeared, and this message follows them.
					_msgBoxSvc.ShowMessageBox(
						"There was an error in saving this data to the cloud.  ECat could not verify the snapshot.  Please try again.",
						"Service Error", MessageBoxButton.OK);
					return false;
				}

				// A matching hash means none of the user's approvable jobs changed in the cloud
				// since this view loaded.
				if (_snapShotHash == GetSnapshotHash(GetApprovableJobs(snapshot)))
				{
					await SaveSnapshot(showUserMessage: true);
					NavigationService.NavigateBack();
					return true;
				}
				else
				{
					_msgBoxSvc.ShowMessageBox(
						"The forecast data has been revised by another user while this window was open.  Press OK to review the latest data.",
						"Forecast Data Expired", MessageBoxButton.OK);
					SetSnapshot(snapshot);
					GenerateDisplayData();
					return false;
				}
			}
			catch (Exception)
			{
				// Errors from SaveSnapshot and from the fetch end here as one generic message, and
				// the caller sees false.
				_msgBoxSvc.ShowMessageBox("There was an unidentified error in saving this data.", "ECAT Error", MessageBoxButton.OK);
				return false;
			}
			finally
			{
				// IsBusy is left unchanged when the view is being left.
				if (!_isNavigatingFrom)
					IsBusy = false;
			}
		}

		/// <summary>
		/// Gets the jobs for the current user
		/// </summary>
		private List<ForecastingSnapshotJob> GetApprovableJobs(List<ForecastingSnapshotJob> snapshot)
		{
			List<ForecastingSnapshotJob> jobs = null;
			switch (this.ForecastUserType)
			{
				case ForecastUserType.SalesDirector:
					jobs = snapshot;
					break;
				case ForecastUserType.OfficeManager:
				case ForecastUserType.RegionalManager:
					jobs = snapshot.Where(job => ManagedOfficeIds.Contains(job.Rep1AccountID)).ToList();
					break;
				case ForecastUserType.Forecaster:
					jobs = snapshot.Where(job => job.ForecasterEmail.ToUpper() == StaticData.UserContactRecord.EmailAddress.ToUpper()).ToList();
					break;
			}
			return jobs;
		}

		/// <summary>
		/// Gets the user's approval level
		/// </summary>
		private async Task<ForecastUserType> GetCurrentApprovalLevel()
		{
			var ready = await EnsureReadyForCloudAsync("GetCurrentApprovalLevel", showUserMessage: true).ConfigureAwait(false);
			if (!ready)
				return ForecastUserType.None;
			var userEmail = StaticData.UserContactRecord.EmailAddress;
			var managedOfficeIds = String.Join(",", ManagedOfficeIds);
			var regionRepAccountIds = String.Join(",", RegionRepAccountIds);
			// An empty list joins to "", which is replaced by a single space, so the request never
			// carries an empty CSV.
			managedOfficeIds = string.IsNullOrEmpty(managedOfficeIds) ? " " : managedOfficeIds;
			regionRepAccountIds = string.IsNullOrEmpty(regionRepAccountIds) ? " " : regionRepAccountIds;

			switch (ForecastUserType)
			{
				case ForecastUserType.Forecaster:

					return (ForecastUserType)await CloudRepo.GetCurrentApprovalLevel(userEmail, managedOfficeIds, regionRepAccountIds, 1);
				case ForecastUserType.OfficeManager:
					return (ForecastUserType)await CloudRepo.GetCurrentApprovalLevel(userEmail, managedOfficeIds, regionRepAccountIds, 2);
				case ForecastUserType.RegionalManager:
					return (ForecastUserType)await CloudRepo.GetCurrentApprovalLevel(userEmail, managedOfficeIds, regionRepAccountIds, 3);
				case ForecastUserType.SalesDirector:
					return (ForecastUserType)await CloudRepo.GetCurrentApprovalLevel(userEmail, managedOfficeIds, regionRepAccountIds, 4);
			}
			return ForecastUserType.None;
		}

		/// <summary>
		/// Accepts data and ignores it. This view model takes no navigation data.
		/// </summary>
		public void SetData(object data)
		{
		}

		/// <summary>
		/// Stores the view's state object so GetViewState can return it later.
		/// </summary>
		public void SetViewState(object viewState)
		{
			_viewState = viewState;
		}
	}
}
