#pragma warning disable IDE0290, MVVMTK0075
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Sql;
using QUANOTO.Domain.Delegates;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.CoreLib.ViewModels.Misc;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using Serilog;
using Serilog.Extensions.Logging;
using QUANOTO.EcatCloud.Application.Models;
using DbVersion = QUANOTO.Models.Ecat32Db.Version;
using UserMessageSeverity = QUANOTO.Ecat.CoreLib.Messages.Types.UserMessageSeverity;
using static QUANOTO.DataAccess.Repository.Factories.DataRepositoryFactory;
using Result = QUANOTO.Domain.Types.Result;
using NationalAccount = QUANOTO.EcatCloud.Application.Models.NationalAccount;

namespace QUANOTO.Ecat.CoreLib.ViewModels
{
	/// <summary>
	/// This is the MainViewModel aka MainWindow for ECAT 6
	/// </summary>
	public class MainViewModel : ViewModelBase, INavigationController
	{
		/// <summary>
		/// The order repo.
		/// </summary>
		private static IOrderRepository OrderRepo => DataService.OrderRepo;
		/// <summary>
		/// The ecat repo.
		/// </summary>
		private static IAAONEcatRepository EcatRepo => DataService.EcatRepo;
		/// <summary>
		/// The nav service.
		/// </summary>
		private readonly INavigationService _navService;
		/// <summary>
		/// The network state service.
		/// </summary>
		private readonly INetworkStateService _networkStateService;
		/// <summary>
		/// The application service provider.
		/// </summary>
		private readonly IServiceProvider _serviceProvider;
		/// <summary>
		/// The home view model.
		/// </summary>
		private OrderListViewModel? _homeViewModel;
		/// <summary>
		/// Used to synchronize operations dependent upon account summary updates.
		/// </summary>
		private readonly SemaphoreSlim _updateSemaphore = new(0, 1);
		/// <summary>
		/// Counts how many dialogs are open so nested dialogs keep IsDialogOpen true until the last
		/// one closes. It is a short, so it is meant to hold small open-depth counts only.
		/// </summary>
		private short _isDlgOpenCount;
		/// <summary>
		/// Whether or not find is visible.
		/// </summary>
		private bool _isShowFind;
		private readonly IProgress<Action> _uiThread;
		/// <summary>
		/// The order navigation expanded.
		/// </summary>
		private bool _isOrderNavExpanded;
		/// <summary>
		/// The order detail navigation expanded.
		/// </summary>
		private bool _isOrderDtlNavExpanded;
		/// <summary>
		/// The left nav visibility.
		/// </summary>
		private Visibility _leftNavVisibility;
		/// <summary>
		/// The menu bar visibility.
		/// </summary>
		private Visibility _menuBarVisibility;
		/// <summary>
		/// Gets or sets the view model.
		/// </summary>
		/// <value>
		/// The parent view model.
		/// </value>
		private INavigableViewModel _selectedViewModel;

		/// <summary>
		/// The _is ecat update available
		/// </summary>
		private bool _isEcatUpdateAvailable;
		/// <summary>
		/// The update ecat header
		/// </summary>
		private string _updateEcatHeader;
		/// <summary>
		/// The update ECAT BTN style
		/// </summary>
		private Style _updateEcatBtnStyle;
		/// <summary>
		/// The update ECAT BTN TB style
		/// </summary>
		private Style _updateEcatBtnTBStyle;
		/// <summary>
		/// The visibility of the ECat update progress bar.
		/// </summary>
		private Visibility _progressVisibility;
		/// <summary>
		/// The progress value of the ECat update progress bar.
		/// </summary>
		private double _progressValue;
		/// <summary>
		/// The _left MSG
		/// </summary>
		private string _leftMsg;
		/// <summary>
		/// The _center MSG
		/// </summary>
		private string _centerMsg;
		/// <summary>
		/// The _right MSG
		/// </summary>
		private string _rightMsg;
		/// <summary>
		/// The _app message queue
		/// </summary>
		private SnackbarMessageQueue _appMessageQueue;
		/// <summary>
		/// The _is app connected
		/// </summary>
		private bool _isAppConnected;

		/// <summary>
		/// The _is authenticated
		/// </summary>
		public bool _isAuthenticated;
		/// <summary>
		/// Whether or not Forecasting controls are available.
		/// </summary>
		private bool _canShowForecasting;
		/// <summary>
		/// Contains a status display message for a new QUANOTOEcat version
		/// </summary>
		private string _newVersion;
		/// <summary>
		/// Ticks while an ECat session is running offline to enforce offline session expiration.
		/// </summary>
		private readonly DispatcherTimer _offlineSessionWatchdogTimer;
		/// <summary>
		/// The watchdog ticks once per offline access window. Expiry is noticed on the first tick
		/// after it passes, so sign-out can come up to one interval later than the exact expiry
		/// time.
		/// </summary>
		private static readonly TimeSpan OfflineWatchdogInterval = StaticData.OfflineAccessWindow;
		/// <summary>
		/// Prevents repeated forced-signout handling once offline session is expired.
		/// </summary>
		private bool _offlineWindowExpiredHandled;

		/// <summary>
		/// Gets or sets the app title.
		/// </summary>
		/// <value>
		/// The app title.
		/// </value>
		public string AppTitle
		{
			get => _appTitle;
			set => SetProperty(ref _appTitle, value);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance can add units.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can add units; otherwise, <c>false</c>.
		/// </value>
		public bool CanAddUnits
		{
			get => _canAddUnits; set => SetProperty(ref _canAddUnits, value);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance can edit units.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit units; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditUnits
		{
			get => _canEditUnits; set => SetProperty(ref _canEditUnits, value);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is dialog open.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is dialog open; otherwise, <c>false</c>.
		/// </value>
		public bool IsDialogOpen
		{
			get => _isDialogOpen;
			set
			{
				if (value)
				{
					_isDlgOpenCount++;
				}
				else
				{
					// Extra "closed" notifications are clamped at zero. For example, two opens
					// followed by three closes gives 0, not -1, so the next open makes the dialog
					// state true again.
					_isDlgOpenCount = (short)Math.Max(0, _isDlgOpenCount - 1);
				}
				bool isOpen = _isDlgOpenCount > 0;
				// SetProperty returns true only when the derived flag flips, on 0→1 or 1→0.
				// Forecasting availability is therefore re-evaluated only at those edges, not on
				// every nested open or close.
				if (SetProperty(ref _isDialogOpen, isOpen))
				{
					RefreshForecastingAvailability();
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is debug.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is debug; otherwise, <c>false</c>.
		/// </value>
		public bool IsDebug { get => _isDebug; set => SetProperty(ref _isDebug, value); }
		/// <summary>
		/// Gets or sets a value indicating whether this instance is order navigation expanded.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is order navigation expanded; otherwise, <c>false</c>.
		/// </value>
		public bool IsOrderNavExpanded
		{
			get => _isOrderNavExpanded;
			set
			{
				if (SetProperty(ref _isOrderNavExpanded, value))
				{
					// Order nav and order detail nav are kept mutually exclusive. The recursion
					// stops because the echoed assignment sees an unchanged value. For example,
					// setting this to true sets the detail to false, which sets this to true
					// again; that value is unchanged, so SetProperty returns false.
					IsOrderDtlNavExpanded = !_isOrderNavExpanded;
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is order detail navigation expanded.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is order detail navigation expanded; otherwise, <c>false</c>.
		/// </value>
		public bool IsOrderDtlNavExpanded
		{
			get => _isOrderDtlNavExpanded;
			set
			{
				if (SetProperty(ref _isOrderDtlNavExpanded, value))
				{
					// This mirrors IsOrderNavExpanded. The SetProperty guard is what ends the
					// back-and-forth between the two setters.
					IsOrderNavExpanded = !_isOrderDtlNavExpanded;
				}
			}
		}
		/// <summary>
		/// Gets or sets the left nav visibility.
		/// </summary>
		/// <value>
		/// The left nav visibility.
		/// </value>
		public Visibility LeftNavVisibility
		{
			get => _leftNavVisibility; set => SetProperty(ref _leftNavVisibility, value);
		}
		/// <summary>
		/// Gets or sets the menu bar visibility.
		/// </summary>
		/// <value>
		/// The menu bar visibility.
		/// </value>
		public Visibility MenuBarVisibility
		{
			get => _menuBarVisibility; set => SetProperty(ref _menuBarVisibility, value);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is ecat update available.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is ecat update available; otherwise, <c>false</c>.
		/// </value>
		public bool IsEcatUpdateAvailable
		{
			get => _isEcatUpdateAvailable;
			set => SetProperty(ref _isEcatUpdateAvailable, value);
		}
		/// <summary>
		/// Gets or sets the view model.
		/// </summary>
		/// <value>
		/// The parent view model.
		/// </value>
		public INavigableViewModel SelectedViewModel
		{
			get => _selectedViewModel;
			set => SetProperty(ref _selectedViewModel, value);
		}
		/// <summary>
		/// Gets or sets the update ecat header.
		/// </summary>
		/// <value>
		/// The update ecat header.
		/// </value>
		public string UpdateEcatHeader
		{
			get => _updateEcatHeader;
			set => SetProperty(ref _updateEcatHeader, value);
		}
		/// <summary>
		/// Gets or sets the update ecat BTN style.
		/// </summary>
		/// <value>
		/// The update ecat BTN style.
		/// </value>
		public Style UpdateEcatBtnStyle
		{
			get => _updateEcatBtnStyle;
			set => SetProperty(ref _updateEcatBtnStyle, value);
		}
		/// <summary>
		/// Gets or sets the update ecat BTN TB style.
		/// </summary>
		/// <value>
		/// The update ecat BTN TB style.
		/// </value>
		public Style UpdateEcatBtnTBStyle
		{
			get => _updateEcatBtnTBStyle;
			set => SetProperty(ref _updateEcatBtnTBStyle, value);
		}

		/// <summary>
		/// Gets or sets the visibility of the ECat update progress bar.
		/// </summary>
		/// <value>
		/// The progress bar visibility.
		/// </value>
		public Visibility ProgressVisibility
		{
			get => _progressVisibility;
			set => SetProperty(ref _progressVisibility, value);
		}
		/// <summary>
		/// Gets or sets the progress value of the ECat update progress bar.
		/// </summary>
		/// <value>
		/// The progress bar value.
		/// </value>
		public double ProgressValue
		{
			get => _progressValue;
			set => SetProperty(ref _progressValue, value);
		}
		/// <summary>
		/// Gets or sets the left MSG.
		/// </summary>
		/// <value>
		/// The left MSG.
		/// </value>
		public string LeftMsg
		{
			get => _leftMsg;
			set => SetProperty(ref _leftMsg, value);
		}
		/// <summary>
		/// Gets or sets the center MSG.
		/// </summary>
		/// <value>
		/// The center MSG.
		/// </value>
		public string CenterMsg
		{
			get => _centerMsg;
			set => SetProperty(ref _centerMsg, value);
		}
		/// <summary>
		/// Gets or sets the right MSG.
		/// </summary>
		/// <value>
		/// The right MSG.
		/// </value>
		public string RightMsg
		{
			get => _rightMsg;
			set => SetProperty(ref _rightMsg, value);
		}
		/// <summary>
		/// Gets or sets the application message queue.
		/// </summary>
		/// <value>
		/// The application message queue.
		/// </value>
		public SnackbarMessageQueue AppMessageQueue
		{
			get => _appMessageQueue;
			set => SetProperty(ref _appMessageQueue, value);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is application connected.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is application connected; otherwise, <c>false</c>.
		/// </value>
		public bool IsAppConnected
		{
			get => _isAppConnected;
			set
			{
				SetProperty(ref _isAppConnected, value);
				OnPropertyChanged(nameof(UserConnectionText));
				// Status bar connection indicator is distinct from user account connectivity text.
				LeftMsg = value ? "Internet: Online" : "Internet: Offline";
				AppMessageQueue?.Enqueue(value
					? "Internet connection restored."
					: "Internet connection lost. Cloud features are disabled.");
				RefreshForecastingAvailability();
			}
		}
		/// <summary>
		/// Gets or sets the add order command.
		/// </summary>
		/// <value>
		/// The add order command.
		/// </value>
		public IRelayCommand AddOrderCmd { get; }
		/// <summary>
		/// Gets or sets the change order status command.
		/// </summary>
		/// <value>
		/// The change order status command.
		/// </value>
		public IRelayCommand ChangeOrdStatusCmd { get; }
		/// <summary>
		/// Gets or sets the contact support command.
		/// </summary>
		/// <value>
		/// The contact support command.
		/// </value>
		public IRelayCommand ContactSupportCmd { get; }
		/// <summary>
		/// Gets or sets the copy order command.
		/// </summary>
		/// <value>
		/// The copy order command.
		/// </value>
		public IRelayCommand CopyOrderCmd { get; }
		/// <summary>
		/// Gets or sets the copy units command.
		/// </summary>
		/// <value>
		/// The copy units command.
		/// </value>
		public IRelayCommand CopyUnitsCmd { get; }
		/// <summary>
		/// Gets or sets the delete order command.
		/// </summary>
		/// <value>
		/// The delete order command.
		/// </value>
		public IRelayCommand DeleteOrderCmd { get; }
		/// <summary>
		/// Gets or sets the delete unit command.
		/// </summary>
		/// <value>
		/// The delete unit command.
		/// </value>
		public IRelayCommand DeleteUnitCmd { get; }
		/// <summary>
		/// Gets or sets the edit line multiplier command.
		/// </summary>
		/// <value>
		/// The edit line multiplier command.
		/// </value>
		public IRelayCommand EditLineMultiplierCmd { get; set; }
		/// <summary>
		/// Gets or sets the edit order command.
		/// </summary>
		/// <value>
		/// The edit order command.
		/// </value>
		public IRelayCommand EditOrderCmd { get; }
		/// <summary>
		/// Gets or sets the edit unit command.
		/// </summary>
		/// <value>
		/// The edit unit command.
		/// </value>
		public IRelayCommand EditUnitCmd { get; }
		/// <summary>
		/// Gets or sets the export order command.
		/// </summary>
		/// <value>
		/// The export order command.
		/// </value>
		public IRelayCommand ExportOrderCmd { get; }
		/// <summary>
		/// Gets or sets the generate schedule command.
		/// </summary>
		/// <value>
		/// The generate schedule command.
		/// </value>
		public IRelayCommand GenerateScheduleCmd { get; set; }
		/// <summary>
		/// Gets or sets the import order command.
		/// </summary>
		/// <value>
		/// The import order command.
		/// </value>
		public IRelayCommand ImportOrderCmd { get; }
		/// <summary>
		/// Gets or sets the navigate back command.
		/// </summary>
		/// <value>
		/// The navigate back command.
		/// </value>
		public IRelayCommand NavigateBackCmd { get; }
		/// <summary>
		/// Gets or sets the open drawing command.
		/// </summary>
		/// <value>
		/// The open drawing command.
		/// </value>
		public IRelayCommand OpenDrawingCmd { get; set; }
		/// <summary>
		/// Gets or sets the open external EEAP command.
		/// </summary>
		/// <value>
		/// The open external EEAP command.
		/// </value>
		public IRelayCommand OpenExternalEEAPCmd { get; set; }
		/// <summary>
		/// Gets or sets the open external eng toolkit command.
		/// </summary>
		/// <value>
		/// The open external eng toolkit command.
		/// </value>
		public IRelayCommand OpenExternalEngToolkitCmd { get; set; }
		/// <summary>
		/// Gets or sets the open external pool application command.
		/// </summary>
		/// <value>
		/// The open external pool application command.
		/// </value>
		public IRelayCommand OpenExternalPoolAppCmd { get; set; }
		/// <summary>
		/// Gets or sets the open external DEEAP command.
		/// </summary>
		/// <value>
		/// The open external DEEAP command.
		/// </value>
		public IRelayCommand OpenExternalDEEAPCmd { get; set; }
		/// <summary>
		/// Gets or sets the open external ESDSC command.
		/// </summary>
		/// <value>
		/// The open external ESDSC command.
		/// </value>
		public IRelayCommand OpenExternalESDSCCmd { get; set; }
		/// <value>
		/// The open external Forecast command.
		/// </value>
		public IRelayCommand OpenForecastingViewCmd { get; set; }
		/// <summary>
		/// Gets or sets the open external web page command.
		/// </summary>
		/// <value>
		/// The open external web page command.
		/// </value>
		public IRelayCommand OpenBrowserCmd { get; set; }
		/// <summary>
		/// Gets or sets the open mi spec command.
		/// </summary>
		/// <value>
		/// The open mi spec command.
		/// </value>
		public IRelayCommand OpenMISpecCmd { get; set; }
		/// <summary>
		/// Gets or sets the open mi custom spec command.
		/// </summary>
		/// <value>
		/// The open mi custom spec command.
		/// </value>
		public IRelayCommand OpenMICustomSpecCmd { get; set; }
		/// <summary>
		/// Gets or sets the open mi custom sequence command.
		/// </summary>
		/// <value>
		/// The open mi custom sequence command.
		/// </value>
		public IRelayCommand OpenMICustomSeqCmd { get; set; }
		/// <summary>
		/// Gets or sets the open order comments command.
		/// </summary>
		/// <value>
		/// The open order comments command.
		/// </value>
		public IRelayCommand OpenOrderCmntsCmd { get; set; }
		/// <summary>
		/// Gets or sets the open print dialog command.
		/// </summary>
		/// <value>
		/// The open print dialog command.
		/// </value>
		public IRelayCommand OpenPrintDialogCmd { get; }
		/// <summary>
		/// Gets or sets the open settings view command.
		/// </summary>
		/// <value>
		/// The open settings view command.
		/// </value>
		public IRelayCommand OpenSettingsViewCmd { get; }
		/// <summary>
		/// Gets or sets the open spec document command.
		/// </summary>
		/// <value>
		/// The open spec document command.
		/// </value>
		public IRelayCommand OpenSpecDocCmd { get; set; }
		/// <summary>
		/// Gets or sets the print unit command.
		/// </summary>
		/// <value>
		/// The print unit command.
		/// </value>
		public IRelayCommand PrintUnitCmd { get; }
		/// <value>
		/// The process order status command.
		/// </value>
		public IRelayCommand ProcessOrdStatusCmd { get; }
		/// <summary>
		/// Gets or sets the preview rating command.
		/// </summary>
		/// <value>
		/// The preview rating command.
		/// </value>
		public IRelayCommand PreviewRatingCmd { get; }
		/// <value>
		/// The recycle unit command.
		/// </value>
		public IRelayCommand RecycleUnitCmd { get; }
		/// <summary>
		/// Gets or sets the select unit command.
		/// </summary>
		/// <value>
		/// The select unit command.
		/// </value>
		public IRelayCommand SelectUnitCmd { get; }
		/// <summary>
		/// Gets or sets the share order command.
		/// </summary>
		/// <value>
		/// The share order command.
		/// </value>
		public IRelayCommand ShareOrderCmd { get; }
		/// <summary>
		/// Gets or sets the show find command.
		/// </summary>
		/// <value>
		/// The show find command.
		/// </value>
		public IRelayCommand ShowFindCmd { get; }   //find filter
		/// <summary>
		/// Gets or sets the ECat About command.
		/// </summary>
		/// <value>
		/// The about command.
		/// </value>
		public IRelayCommand AboutCmd { get; }
		/// <summary>
		/// Gets or sets the open psychrometrics command.
		/// </summary>
		/// <value>
		/// The open psychrometrics command.
		/// </value>
		public IRelayCommand OpenPsychrometricsCmd { get; set; }
		/// <summary>
		/// Gets or sets the open fluids command.
		/// </summary>
		/// <value>
		/// The open fluids command.
		/// </value>
		public IRelayCommand OpenFluidsCmd { get; set; }
		/// <summary>
		/// Gets or sets the open miscellaneous command.
		/// </summary>
		/// <value>
		/// The open miscellaneous command.
		/// </value>
		public IRelayCommand OpenMiscellaneousCmd { get; set; }
		/// <summary>
		/// OnLoginHandler
		/// </summary>
		public Action OnLoggedInHandler { get; set; }

		/// <summary>
		/// Gets the user connection text.
		/// </summary>
		/// <value>
		/// The user connection text.
		/// </value>
		public string UserConnectionText
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(Username))
				{
					return $"{Username} - {(IsAppConnected ? "Online" : "Offline")}";
				}

				return IsAppConnected ? "Online" : "Offline";
			}
		}

		/// <summary>
		/// The backing for the username.
		/// </summary>
		public string _userName = "Logged Out";
		/// <summary>
		/// Gets or sets the username.
		/// </summary>
		/// <value>
		/// The username.
		/// </value>
		public string Username
		{
			get => _userName;
			set { if (SetProperty(ref _userName, value)) { OnPropertyChanged(nameof(UserConnectionText)); } }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is authenticated.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is authenticated; otherwise, <c>false</c>.
		/// </value>
		public bool IsAuthenticated
		{
			get => _isAuthenticated;
			set => SetProperty(ref _isAuthenticated, value);
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance has Forecasting controls available.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can show Forecasting controls; otherwise, <c>false</c>.
		/// </value>
		public bool CanShowForecasting
		{
			get => _canShowForecasting;
			set
			{
				SetProperty(ref _canShowForecasting, value);
				RefreshForecastingAvailability();
			}
		}
		/// <summary>
		/// Gets a value indicating whether the Forecasting view can be opened right now.
		/// </summary>
		public bool CanOpenForecasting => CanShowForecasting && IsAppConnected && !IsDialogOpen;
		/// <summary>
		/// Gets or sets the new version.
		/// </summary>
		/// <value>
		/// The new version.
		/// </value>
		public string NewVersion
		{
			get => _newVersion;
			set => SetProperty(ref _newVersion, value);
		}
		/// <summary>
		/// Gets the my quanoto tickets link.
		/// </summary>
		/// <value>
		/// The my quanoto tickets link.
		/// </value>
		public static string MyQUANOTOTicketsLink => StaticData.MyQUANOTOTicketsLink;

		/// <summary>
		/// Gets the repository central link.
		/// </summary>
		/// <value>
		/// The repository central link.
		/// </value>
		public static string RepCentralLink => StaticData.RepCentralLink;

		/// <summary>
		/// The can add units.
		/// </summary>
		private bool _canAddUnits = true;

		/// <summary>
		/// The can edit units.
		/// </summary>
		private bool _canEditUnits = true;

		/// <summary>
		/// The app title.
		/// </summary>
		private string _appTitle;
		/// <summary>
		/// The is dialog open.
		/// </summary>
		private bool _isDialogOpen;
		/// <summary>
		/// The _is debug
		/// </summary>
		private bool _isDebug;


		/// <summary>
		/// Initializes a new instance of the <see cref="MainViewModel"/> class.
		/// </summary>
		/// <param name="navService">The navigation service.</param>
		/// <remarks>Called by the IOC container to create the MainViewModel.</remarks>
		public MainViewModel(INavigationService navService)
		{
			try
			{
				_appMessageQueue = new();

				_navService = navService;
				// The navigation service is given this controller before any NavigateTo call
				// below, including the login navigation.
				_navService.NavigationController = this;

				// Progress<T> captures the SynchronizationContext of the constructing thread,
				// which is the UI thread. Actions reported through _uiThread therefore run on the
				// dispatcher.
				_uiThread = new Progress<Action>(x => x());
				// commands
				AddOrderCmd = new RelayCommand(AddOrder);
				ChangeOrdStatusCmd = new RelayCommand(ChangeOrderStatus);
				ContactSupportCmd = new RelayCommand(ContactSupport);
				CopyOrderCmd = new RelayCommand(CopyOrder);
				CopyUnitsCmd = new RelayCommand(CopyUnits);
				DeleteOrderCmd = new AsyncRelayCommand(DeleteOrder);
				DeleteUnitCmd = new RelayCommand(DeleteUnits);
				EditLineMultiplierCmd = new RelayCommand(EditLineMultiplier);
				EditOrderCmd = new RelayCommand(EditOrder);
				EditUnitCmd = new RelayCommand(EditUnit);
				ExportOrderCmd = new RelayCommand(ExportOrder);
				GenerateScheduleCmd = new RelayCommand(OpenGenSchedView);
				ImportOrderCmd = new RelayCommand(ImportOrder);
				NavigateBackCmd = new RelayCommand(NavigateBack);
				OpenDrawingCmd = new RelayCommand(OpenDrawing);
				OpenExternalDEEAPCmd = new RelayCommand(GoToExternalDEEAP);
				OpenExternalEEAPCmd = new RelayCommand(GoToExternalEEAP);
				OpenExternalEngToolkitCmd = new RelayCommand(GoToExternalEngToolkit);
				OpenExternalPoolAppCmd = new RelayCommand(GoToExternalPoolApp);
				OpenForecastingViewCmd = new RelayCommand(OpenForecastingView, () => CanOpenForecasting);
				OpenBrowserCmd = new RelayCommand<string>(OpenInBrowser);
				OpenMISpecCmd = new RelayCommand<string>(OpenMISpec);
				OpenMICustomSpecCmd = new RelayCommand<string>(OpenMICustomSpec);
				OpenMICustomSeqCmd = new RelayCommand<string>(OpenMICustomSeq);
				OpenOrderCmntsCmd = new RelayCommand(OpenOrderCmnts);
				OpenPrintDialogCmd = new RelayCommand(PrintUnits);
				OpenSettingsViewCmd = new RelayCommand(OpenSettingsView);
				OpenSpecDocCmd = new RelayCommand<object>(OpenSpecDocView);
				PrintUnitCmd = new RelayCommand(PrintUnits);
				ProcessOrdStatusCmd = new RelayCommand(ProcessOrderStatus);
				PreviewRatingCmd = new RelayCommand(PreviewRating, CanShowRatingPreview);
				RecycleUnitCmd = new RelayCommand(RecycleUnit);
				SelectUnitCmd = new RelayCommand(SelectUnit);
				ShowFindCmd = new RelayCommand(WhenShowFind);
				AboutCmd = new RelayCommand(AboutEcat6);
				OpenPsychrometricsCmd = new RelayCommand(GoToExternalPsychrometrics);
				OpenFluidsCmd = new RelayCommand(GoToExternalFluids);
				OpenMiscellaneousCmd = new RelayCommand(GoToExternalMiscellaneous);

				UpdateEcatHeader = "Ecat Update Available";
				UpdateEcatBtnStyle = (Style)Application.Current.TryFindResource(
					"MaterialDesignRaisedDarkButton");

				ProgressVisibility = Visibility.Hidden;
				LeftNavVisibility = Visibility.Visible;
				MenuBarVisibility = Visibility.Visible;
				IsOrderNavExpanded = true;

				_serviceProvider = AppService.GetInstance().ServiceProvider;
				_networkStateService = _serviceProvider
					?.GetService(typeof(INetworkStateService)) as INetworkStateService;
				if (_networkStateService != null)
				{
					// The current connectivity state is applied before subscribing, so the status
					// bar and offline-session state are correct even if no change event ever
					// fires. CheckNowAsync is fire-and-forget.
					HandleConnectivityChanged(_networkStateService.IsOnline);
					_networkStateService.ConnectivityChanged += NetworkStateService_ConnectivityChanged;
					_ = _networkStateService.CheckNowAsync();
				}
				// The watchdog starts in the constructor but does nothing until the user is
				// authenticated and offline; the guards are in the tick handler.
				_offlineSessionWatchdogTimer = new DispatcherTimer
				{
					Interval = OfflineWatchdogInterval
				};
				_offlineSessionWatchdogTimer.Tick += OfflineSessionWatchdogTimer_Tick;
				_offlineSessionWatchdogTimer.Start();

				//connection state is updated from INetworkStateService

				IsActive = true;
				CleanupEcatLogs();
				AppTitle = GetAppTitle();

				if (AppSettingValidations.IsValidInstallation())
				{
					DbVersion ecatDbVersion = DataService.EcatRepo.GetDbVersionInfo();
					// Math.Round on decimal uses banker's rounding to three places. For example, a
					// VersionNbr of 6.6512 gives a release of 6.651.
					decimal releaseVersion = Math.Round(ecatDbVersion.VersionNbr, 3);
					decimal patchVersion = default;
					// A patch exists only when VersionNbr is above its rounded value. When
					// rounding went up, the patch stays 0.
					if (ecatDbVersion.VersionNbr > releaseVersion)
					{
						// The fourth decimal place and beyond becomes the patch number. For
						// example, (6.6512 - 6.651) * 10000 = 2, so the text reads "6.651.2-<price
						// version>".
						patchVersion = Math.Round((ecatDbVersion.VersionNbr - releaseVersion) * 10000, 0);
					}
					RightMsg = $"{releaseVersion}.{patchVersion}-{ecatDbVersion.PriceVersionNbr}";

#pragma warning disable S3971
					try
					{
						CacheDb.Initialize(DataService.CacheDataContext, _serviceProvider);
						// The async cache refresh runs on the thread pool and the constructor
						// blocks on it. Because its continuations do not need the UI thread,
						// GetResult does not wait on the dispatcher it is holding.
						Task.Run(() => CacheDatabaseLoader.RefreshCacheAsync(
							DataService.CacheDataContext,
							_serviceProvider,
							StaticData.ApiEnvironmentEnum)).GetAwaiter().GetResult();
					}
					catch (Exception ex)
					{
						Log.Error(ex, "[MainViewModel Contructor] Error refreshing cache.");
						TelemetryService.SendErrorTelemetryAsync(ex, string.Empty, "MainViewModel Contructor", AppSettings, _serviceProvider);
					}
#pragma warning restore S3971
					// The login view is shown only for a valid installation, and only after the
					// cache refresh has finished or failed.
					LoginViewModel loginModal = new(false);
					_ = _navService.NavigateTo(loginModal);
				}
				else
				{
					Result msg = new()
					{
						Title = "Invalid Installation",
						Message = "Please contact Ecat Support",
						IsError = true
					};
					// For an invalid installation there is no login navigation; the only user
					// feedback is this status bar text.
					_ = Messenger.Send(new StatusbarUpdateMessage(new StatusUpdate()
					{
						CenterMsg = $"{msg.Title} {msg.Message}"
					}));
					TelemetryService.SendWarningTelemetryAsync(msg.Message, User?.AuthedInfo?.Email, "MainViewModel - Init", AppSettings, _serviceProvider);
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[MainViewModel] - Init");
				TelemetryService.SendErrorTelemetryAsync(ex, User?.AuthedInfo?.Email, "MainViewModel - Init", AppSettings, _serviceProvider);
			}
		}
		/// <summary>
		/// Called when the ViewModel should dispose all the controls or code
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Deactivating and unregistering messages comes first, so no handler runs while the
			// timer and network subscriptions are being torn down.
			IsActive = false;
			Messenger.UnregisterAll(this);
			if (_offlineSessionWatchdogTimer != null)
			{
				_offlineSessionWatchdogTimer.Stop();
				_offlineSessionWatchdogTimer.Tick -= OfflineSessionWatchdogTimer_Tick;
			}
			if (_networkStateService != null)
			{
				_networkStateService.ConnectivityChanged -= NetworkStateService_ConnectivityChanged;
			}
			try
			{
				// Every process with this name is killed, including ones this instance did not
				// start. Failures are logged and do not stop base disposal.
				var processes = Process.GetProcessesByName("ValbeTra.Service");
				foreach (Process p in processes)
				{
					p.Kill();
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, $"[{nameof(MainViewModel)} RALRITO service stop]");
			}

			base.Dispose(disposing);
		}
		/// <summary>
		/// Determines whether [can show rating preview].
		/// </summary>
		/// <returns></returns>
		private bool CanShowRatingPreview()
		{
			// Preview is allowed only when the order list is the current view and its selected
			// detail row is a QUANOTO unit type.
			bool canShowRatingPreview = false;
			if (SelectedViewModel is OrderListViewModel olv)
			{
				canShowRatingPreview = olv.SelectedDtlRow != null && StaticData.IsQUANOTOUnit(olv.SelectedDtlRow.UnitType);
			}
			return canShowRatingPreview;
		}
		private async void SetNewVersionBanner()
		{
			try
			{
				var cloudApiRepo = DataService.GetEcatCloudApiRepository(_serviceProvider);
				var ecatVersion = await cloudApiRepo.GetEcatVersion();
				var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
				// The local release and patch are read from the first two dot-separated parts of
				// this literal and compared as integers.
				var parts = "372.1".Split('.');
				int releaseVersion = Convert.ToInt32(parts[0]);
				int patchVersion = Convert.ToInt32(parts[1]);

				// The banner shows if either the local release is lower or the local patch is
				// below the minimum order patch reported by the cloud. The patch check is not
				// gated on the releases being equal.
				if (releaseVersion < ecatVersion.Release || patchVersion < ecatVersion.MinOrderPatch)
				{
					// The culture's decimal separator is used between the version segments,
					// matching how GetAppTitle formats its version text.
					NewVersion = $"A new version is available: 6{culture.NumberFormat.NumberDecimalSeparator}{ecatVersion.Release}{culture.NumberFormat.NumberDecimalSeparator}{ecatVersion.Patch}";
				}
				else
				{
					NewVersion = string.Empty;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[SetNewVersionBanner]");
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.SetNewVersionBanner", AppSettings, _serviceProvider);
			}
		}

		private static void CleanupEcatLogs()
		{
			// Logs are looked for under LocalApplicationData\QUANOTO. Directory.GetFiles throws if
			// that folder does not exist, and the constructor's outer catch would take it.
			var logDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\QUANOTO";
			var fileNames = Directory.GetFiles(logDirectory, @"ecat*.log");
			DateTime nowDtm = DateTime.Now;
			foreach (var fileName in fileNames)
			{
				var file = new FileInfo(fileName);
				DateTime fileDtm = file.LastWriteTime;
				var timespan = nowDtm.Subtract(fileDtm);
				// TimeSpan.Days counts whole days, so a file must be at least 8 full days old to
				// be deleted. A file 7 days and 23 hours old is kept.
				if (timespan.Days > 7)
				{
					file.Delete();
					Log.Information(@"Deleted - " + file.FullName);
				}
			}
		}
		/// <summary>
		/// Opens the specified document in the defined Spec Documents folderName
		/// </summary>
		/// <param name="menuItemHeader">Value of the selected menu item.</param>
		private void OpenMISpec(string menuItemHeader)
		{
			// The menu header text must match exactly, including case. Any unlisted header maps to
			// an empty file name, which is still passed to the opener.
			string specNm = menuItemHeader switch
			{
				"F1 Master Spec" => "F1 Master Spec.doc",
				"H3 Master Spec" => "H3 Master Spec.doc",
				"LF Master Spec" => "LF Master Spec.doc",
				"LN Master Spec" => "LN Master Spec.doc",
				"LZ Master Spec" => "LZ Master Spec.doc",
				"M2 Master Spec" => "M2 Master Spec.doc",
				"RN Master Spec" => "RN Master Spec.doc",
				"RQ Master Spec" => "RQ Master Spec.doc",
				"RZ Master Spec" => "RZ Master Spec.doc",
				"SA Master Spec" => "SA Master Spec.doc",
				"SB Master Spec" => "SB_Master_Spec.doc",
				"V3 Master Spec" => "V3 Master Spec.doc",
				"WH/WV Master Spec" => "WSHP_Master Spec.doc",
				"CL Master Spec" => "AIA_Masterspec.CL.doc",
				"CF Master Spec" => "CF Master Spec.doc",
				"CN Master Spec" => "CN Master Spec.doc",
				"M3 Master Spec" => "M3 Master Spec.doc",
				"RL Master Spec" => "AIA_MasterSpec.doc",
				"LC Master Spec" => "LC Master Spec.doc",
				"HB Master Spec" => "HB Master Spec.doc",
				"CC Master Spec" => "CC Master Spec.doc",
				"LL Master Spec" => "AIA Masterspec_LL.doc",
				"RM Master Spec" => "RM Master Spec.doc",
				"MN spec" => "MNspec.doc",
				_ => string.Empty,
			};

			SpecDocumentOpener.OpenDocument(specNm);
		}

		/// <summary>
		/// Opens an external URL in the user's default browser.
		/// </summary>
		/// <param name="url">The URL to be opened.</param>
		private void OpenInBrowser(string url)
		{
			if (Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
			{
				Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true });
			}
		}

		/// <summary>
		/// Gets/creates database records for the specified spec document.
		/// </summary>
		/// <param name="menuItemHeader">Value of the selected menu item.</param>
		private void OpenMICustomSpec(string menuItemHeader)
		{
			// Headers shorter than two characters are ignored, because the spec code is the first
			// two characters. For example, "F1 Master Spec" gives "F1".
			if (string.IsNullOrWhiteSpace(menuItemHeader) || menuItemHeader.Length < 2)
			{
				return;
			}

			var olv = SelectedViewModel as OrderListViewModel;
			// A custom spec needs an order context, so nothing happens unless the order list is
			// current and has a selected order.
			if (olv == null || olv.SelectedOrder == null)
			{
				return;
			}

			var shortSpec = menuItemHeader.Substring(0, 2);
			// The tuple carries (order id, two-character spec code, "spec"); the sequence variant
			// below sends "seq" instead.
			var initialData = new System.Tuple<long, string, string>(olv.SelectedOrder.Id, shortSpec, "spec");
			OpenSpecDocView(initialData);
		}
		/// <summary>
		/// Gets/creates database records for the specified services sequence document.
		/// </summary>
		/// <param name="menuItemHeader">Value of the selected menu item.</param>
		private void OpenMICustomSeq(string menuItemHeader)
		{
			if (string.IsNullOrWhiteSpace(menuItemHeader) || menuItemHeader.Length < 2)
			{
				return;
			}

			var olv = SelectedViewModel as OrderListViewModel;
			if (olv == null || olv.SelectedOrder == null)
			{
				return;
			}

			var shortSpec = menuItemHeader.Substring(0, 2);
			var initialData = new System.Tuple<long, string, string>(olv.SelectedOrder.Id, shortSpec, "seq");
			OpenSpecDocView(initialData);
		}
		/// <summary>
		/// Shows the find.
		/// </summary>
		private void WhenShowFind()
		{
			// The message carries the old and new visibility, so the toggle must happen after the
			// send. Swapping the two lines would report the flipped value as the old one.
			_ = Messenger
				.Send(new ShowFindMessage(this, "IsShowFindFilterVisible", _isShowFind, !_isShowFind));
			_isShowFind = !_isShowFind;
		}
		#region -commands-

		#region -top menu commands-
		/// <summary>
		/// navigates back in the collection.
		/// </summary>
		public void NavigateBack()
		{
			_navService.NavigateBack(null, false);
		}
		/// <summary>
		/// Adds the system.
		/// </summary>
		private void AddOrder()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.AddOrder();
			}
		}
		/// <summary>
		/// Adds the unit to selected system
		/// </summary>
		/// <param name="viewModel">Defines which type of unit to add.</param>
		private void AddUnit(INavigableViewModel viewModel)
		{
			// IsBusy is reset in finally on every path, including the early return for
			// accessories.
			IsBusy = true;
			try
			{
				if (SelectedViewModel is OrderListViewModel model)
				{
					model.CurrentDialog?.Close();
					//pass in the opacity from the DetailPad if it is live
					(viewModel as ViewModelBase).Opacity = Opacity;
					if (viewModel is UnitViewModelBase unitViewModel)
					{
						// A unit tag is generated against the selected scenario before navigation;
						// the returned value is discarded here.
						unitViewModel.GetUnitTag(model.SelectedScenario);
					}

					if (viewModel is SplitUnitViewModel splitUnitVM)
					{
						splitUnitVM.GetUnitTag(model.SelectedScenario);
					}

					// Curb accessories are added straight to the order list and never navigated
					// to.
					if (viewModel is CurbsAccViewModel accVM)
					{
						model.AddAccessory(accVM);
						return;
					}

					// The scenario is handed to the unit editor as its navigation parameter.
					_ = _navService.NavigateTo(viewModel, parameter: model.SelectedScenario);
				}
			}
			finally
			{
				IsBusy = false;
			}
		}
		/// <summary>
		/// Determines whether this instance can close.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance can close; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanClose()
		{
			// returns false when editing and changes are pending for commit
			return _navService.CanClose();
		}

		/// <summary>
		/// Changes the order status
		/// </summary>
		private void ChangeOrderStatus()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.ChangeOrderStatus();
			}
		}
		private void ProcessOrderStatus()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.ProcessOrderStatus();
			}
		}

		private void CheckAndAddPriceVersionError()
		{
			// Databases older than this version are only reported to telemetry; loading continues.
			const decimal expectedDBVersion = 6.651m;
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture; //should always be current

#pragma warning disable S3971
			DbVersion ecatDbVersion = DataService.EcatRepo.GetDbVersionInfo();
#pragma warning restore S3971
			// PriceVersionNbr must have at least three dot-separated parts. The second and third
			// become a decimal, for example "a.12.5" gives 12.5.
			var parts = ecatDbVersion.PriceVersionNbr.Split('.');
			// The current culture's decimal separator is inserted so that decimal.Parse, which
			// uses the current culture, reads the number correctly under locales using a comma.
			string format = parts[1] + culture.NumberFormat.NumberDecimalSeparator + parts[2];
			decimal orderPriceVersion = decimal.Parse(format);
			if (ecatDbVersion.VersionNbr < expectedDBVersion)
			{
				TelemetryService.SendErrorTelemetryAsync(new Exception($"Expecting: {expectedDBVersion} found: {ecatDbVersion.VersionNbr}"), User.AuthedInfo.Email, "aaonecat.db version check", AppSettings, _serviceProvider);
			}
			// check that order price version >= the database price version
			Exception loadResult = DataService.OrderRepo.CheckAndAddPriceVersionError((double)orderPriceVersion).Result as Exception;
			if (loadResult is not null)
			{
				Log.Error(loadResult, "[CheckAndAddPriceVersionError]");
				TelemetryService.SendErrorTelemetryAsync(loadResult, User.AuthedInfo.Email, "MainViewModel.CheckAndAddPriceVersionError", AppSettings, _serviceProvider);
			}
		}

		/// <summary>
		/// Checks the and load completed.
		/// </summary>
		/// <param name="result">The result.</param>
		protected void CheckAndLoadCompleted(Result result)
		{
			// This runs for both success and failure. It clears busy and progress state and wipes
			// the status bar, including the left connectivity text.
			IsBusy = false;//return the cursor arrow
			ProgressVisibility = Visibility.Hidden;
			if (result.IsError)
			{
				ShowErrorMessage(result, true);
			}

			_ = Messenger.Send(new StatusbarUpdateMessage(new StatusUpdate() { ClearAll = true }));
		}

		private void CheckDBAndLoadOrders()
		{
			// Invoke is synchronous, so OnLogin does not continue until the database check and
			// order load have finished on the UI thread.
			Application.Current.Dispatcher.Invoke(DoCheckDBAndLoadOrders);
		}

		private void DoCheckDBAndLoadOrders()
		{
			var result = new Result(false, "ECat 6 Load Orders", null); //init
			bool continueLoad = true;
			var statusMsg = new StatusbarUpdateMessage(new StatusUpdate());
			try
			{
				//check the backward DB verson
				//and if required, backup current DB and perform a table update
				_ = OrderRepo.GetDbVersion();
				try
				{
					statusMsg.Value.CenterMsg = "Checking for database updates";
					_ = Messenger.Send(statusMsg);
					using ProcessUpdatesViewModel processUpdatesViewModel = new();
					if (OrderRepo.RequiresDBUpdate())
					{
						//backup the DB
						var app = (IBackupProvider)Application.Current;
						app.BackUpOrderDB();

						//Get the update methods that require the backup
						var updateMethods = OrderRepo.GetUpdateProcesses();
						foreach (var method in updateMethods)
						{
							processUpdatesViewModel.AddProcessDefinition(new ProcessDefinition(method, OrderRepo));
						}
					}

					// Lead times are recalculated when either lead-time table is empty,
					// independent of whether a schema update was needed.
					if (OrderRepo.IsTableEmpty("JobScenarioLeadTime") || OrderRepo.IsTableEmpty("UnitLeadTime"))
					{
						processUpdatesViewModel.AddProcessDefinition(new ProcessDefinition(LeadTimeCalc.UpdateAllLeadTimesDelegate, OrderRepo));
					}

					// The updates dialog is shown only when at least one process was queued.
					if (processUpdatesViewModel.ProcessDefinitionCount > 0)
					{
						var dlgSvc = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;
						_ = dlgSvc.ShowProcessUpdatesDialog(processUpdatesViewModel);
					}

#pragma warning disable S3971
					var src = OrderRepo.GetEntities<UnitInputSource>();
#pragma warning restore S3971
					// First throws if the enabled source name has no row. The inner catch then
					// stops loading orders and reports the error.
					if (src.Count > 0)
					{
						if (User.IsQuanotoUnitEnabled)
						{
							StaticData.UserUnitInputSources.Add(src.First(u => u.InputSource.Equals("QUANOTO")).Id);
						}

						if (User.IsRalritoUnitEnabled)
						{
							StaticData.UserUnitInputSources.Add(src.First(u => u.InputSource.Equals("RALRITO")).Id);
						}
					}

					{
						// The item-source selector is shown only when the user has more than one
						// unit input source. The list is static and is appended to here.
						_homeViewModel.CanShowItemSource = StaticData.UserUnitInputSources.Count > 1;
					}
				}
				catch (Exception ex)
				{
					// Any failure in the check or update phase skips order loading entirely, and
					// the error result is shown by CheckAndLoadCompleted.
					continueLoad = false;
					Log.Error(ex, "[MainViewModel DoCheckDBAndLoadOrders]");
					result.IsError = true;
					result.Error = ex;
					result.Message = ex.Message;
				}
				if (continueLoad)
				{
					// if we are here then the DB should be updated to current
					// load the Orders
					statusMsg.Value.CenterMsg = "Loading data";
					_ = Messenger.Send(statusMsg);
					// The price version check and the header list must be ready before LoadOrders
					// runs.
					CheckAndAddPriceVersionError();
					//Initialize order and detail orders info
					StaticData.OrderInfoHeaders =
					OrderInfoHelpers.GetOrderHeaderByActivityDate();

					result = _homeViewModel.LoadOrders();
				}
				CheckAndLoadCompleted(result);
			}
#pragma warning disable S2221
			catch (Exception ex)
#pragma warning restore S2221
			{
				// The outer catch is reached only for failures outside the inner try. It shows the
				// error itself, because CheckAndLoadCompleted is skipped.
				result.Error = ex;
				result.Message = ex.Message;
				result.IsError = true;
				Log.Error(ex, "[MainViewModel.DoCheckDBAndLoadOrders]");
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.DoCheckDBAndLoadOrders", AppSettings, _serviceProvider);
				ShowErrorMessage(result, true);
			}
		}

		/// <summary>
		/// Opens a new support email.
		/// </summary>
		public static void ContactSupport()
		{
			ProcessStartInfo psi = new() { FileName = "mailto:support@company.example", UseShellExecute = true, Verb = "open" };
			_ = Process.Start(psi);
		}
		/// <summary>
		/// Copies the order.
		/// </summary>
		private void CopyOrder()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.CopyOrder();
			}
		}

		/// <summary>
		/// Copies the units.
		/// </summary>
		private void CopyUnits()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.CopyUnitsToCurrentScenario();
			}
		}

		/// <summary>
		/// Deletes the order.
		/// </summary>
		/// <returns></returns>
		private async Task DeleteOrder()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				await olv.DeleteOrder();
			}
		}
		/// <summary>
		/// Deletes the units.
		/// </summary>
		private void DeleteUnits()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.DeleteUnits();
			}
		}
		/// <summary>
		/// Recycles the unit.
		/// </summary>
		private void RecycleUnit()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.RecycleUnit();
			}
		}

		/// <summary>
		/// Edits the line multiplier.
		/// </summary>
		private void EditLineMultiplier()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.EditLineMultiplier();
			}
		}

		/// <summary>
		/// Edits the order.
		/// </summary>
		private void EditOrder()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				_ = _navService.NavigateTo("OrderInfoViewModel", olv.SelectedOrder);
			}
		}
		/// <summary>
		/// Edits the unit.
		/// </summary>
		private void EditUnit()
		{
			if (SelectedViewModel is OrderListViewModel model)
			{
				model.EditUnit();
			}
		}

		/// <summary>
		/// Sets initial data and command execution for exporting orders from ECat 6.
		/// </summary>
		public void ExportOrder()
		{
			if (SelectedViewModel is OrderListViewModel model)
			{
				model.ExportOrder();
			}
		}

		/// <summary>
		/// Gets the title for the application form.
		/// </summary>
		/// <param name="accountType">Type of the account.</param>
		/// <returns></returns>
		public string GetAppTitle(string accountType = null)
		{
			var parts = AppSettings.AppVersion.Split('.');
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The major part comes from AppSettings.AppVersion and the remainder is a fixed
			// literal, joined with the culture's decimal separator.
			string title = @"QUANOTO Rating Program - Version " + parts[0] + culture.NumberFormat.NumberDecimalSeparator + "372.1";
			if (!string.IsNullOrEmpty(accountType))
			{
				// Developer users always see "Developer Mode" instead of their role name.
				title += User.IsDeveloper ? " Developer Mode" : $" ({accountType})";
			}
			return title;
		}

		/// <summary>
		/// Sets initial data and command execution for importing orders into ECat 6.
		/// </summary>
		public void ImportOrder()
		{
			if (SelectedViewModel is OrderListViewModel model)
			{
				model.ImportOrder();
			}
		}

		/// <summary>
		/// Goes to external pool application.
		/// </summary>
		private void GoToExternalPoolApp()
		{
			CalculatorOpener.OpenSwimmingPoolCalculator();
		}
		/// <summary>
		/// Goes to external deeap.
		/// </summary>
		private void GoToExternalDEEAP()
			=> CalculatorOpener.OpenDetailedEnergyAndEconomics();

		/// <summary>
		/// Goes to external eeap.
		/// </summary>
		private void GoToExternalEEAP()
			=> CalculatorOpener.OpenEnergyAndEconomics();

		/// <summary>
		/// Goes to external eng toolkit.
		/// </summary>
		private void GoToExternalEngToolkit()
			=> CalculatorOpener.OpenEngineeringToolkit();

		/// <summary>
		/// Goes to external psychrometrics.
		/// </summary>
		private void GoToExternalPsychrometrics()
			=> CalculatorOpener.OpenPsychrometrics();

		/// <summary>
		/// Goes to external fluids.
		/// </summary>
		private void GoToExternalFluids()
			=> CalculatorOpener.OpenFluids();

		/// <summary>
		/// Goes to external miscellaneous.
		/// </summary>
		private void GoToExternalMiscellaneous()
			=> CalculatorOpener.OpenMiscellaneous();

		private static void LoadStaticData()
		{
			try
			{
#pragma warning disable S1481
				// A null from any repository is replaced by an empty list, so StaticData
				// collections are never null after a successful pass.
				StaticData.States = EcatRepo.GetStates() ?? new List<QUANOTO.Models.Ecat32Db.State>();
				StaticData.Countries = (EcatRepo.GetCountries() ?? new List<QUANOTO.Models.Ecat32Db.Country>())
					.Where(c => c?.ShortName != null && (c.ShortName.Equals("US") || c.ShortName.Equals("CA")))
					.ToList();
				StaticData.SplitCatCodeMap = (EcatRepo.GetSplitCatCodeMap() ?? new List<QUANOTO.Models.UnitData.SplitCatCodeMap>()).ToList();
				var cacheRepo = DataService.GetCacheRepository();
				try
				{
					// The cache repository is opened and closed explicitly around this single
					// read. The close runs even if the read throws.
					cacheRepo.Open();
					StaticData.LeadTimes = (cacheRepo.GetEntities<QUANOTO.DataAccess.Repository.Models.EcatCloud.LeadTimeDefinition>() ?? new List<QUANOTO.DataAccess.Repository.Models.EcatCloud.LeadTimeDefinition>()).ToList();
				}
				finally
				{
					cacheRepo.Close();
				}
				//Load static DB values for OrderRepository
				var repo = DataService.GetOrderRepo(null);
				try
				{
					repo.Open();
					StaticData.CustJobRel = repo.GetCustJobRel().Result as List<QUANOTO.DataAccess.Models.Domain.CustomerJobRelation> ?? new List<QUANOTO.DataAccess.Models.Domain.CustomerJobRelation>();
					StaticData.JobType = repo.GetJobType().Result as List<QUANOTO.DataAccess.Models.Domain.JobType> ?? new List<QUANOTO.DataAccess.Models.Domain.JobType>();
					StaticData.MarketingCodes = repo.GetMarketingCodes().Result as List<MarketingCode> ?? new List<MarketingCode>();
					StaticData.Status = repo.GetStatus().Result as List<QUANOTO.DataAccess.Models.Domain.Status> ?? new List<QUANOTO.DataAccess.Models.Domain.Status>();
					// The forecast status list is the full status list minus ids 1, 5 and 6 and
					// any null entries.
					StaticData.ValidForcastStatuses = StaticData.Status
						.Where(s => s is not null &&
							s.Id != 5 &&
							s.Id != 6 &&
							s.Id != 1)
						.ToList();
				}
				finally
				{
					repo.Close();
				}
#pragma warning restore S1481
			}
#pragma warning disable S2221
			catch (Exception ex)
#pragma warning restore S2221
			{
				Log.Error(ex, "[MainViewModel]");
				var configSvc = AppService.GetInstance();
				var settings = configSvc.GetAppSettings();
				TelemetryService.SendErrorTelemetryAsync(ex, settings.LoginName, "LoadStaticData", settings, AppService.GetInstance().ServiceProvider);
			}
		}
		#endregion -top menu commands-
		#endregion  -commands- 
		#region -MVVM methods-
		/// <summary>
		/// Called when this object is activated.
		/// </summary>
		/// <remarks>
		/// This method will be called every time the object is set as the 
		/// CurrentViewModel on a parent workspace/viewmodel conductor
		/// </remarks>
		protected override void OnActivated()
		{
			// Handlers are registered on every activation; Dispose calls UnregisterAll. Each
			// lambda takes the recipient as a parameter, so it does not capture this.
			Messenger.Register<MainViewModel, LoginMessage>(this, (r, m) => r.OnLogin(m.Value));
			Messenger.Register<MainViewModel, UnitAddMessage>(this, (r, m) => r.AddUnit(m.Value as INavigableViewModel));
			Messenger.Register<MainViewModel, IsDialogPropertyChangedMessage>(this,
				(r, m) => r.OnIsDialogChanged(m.PropertyName, (bool)m.NewValue));
			Messenger.Register<MainViewModel, IsExpandedPropertyChangedMessage>(this,
				(r, m) => r.OnIsExpandedChanged(m.PropertyName, (bool)m.NewValue));
			Messenger.Register<MainViewModel, VisiblilityPropertyChangedMessage>(this,
				(r, m) => r.OnVisibilityChanged(m.PropertyName, (Visibility)m.NewValue));
			Messenger.Register<MainViewModel, IsBusyPropertyChangedMessage>(this,
				(r, m) => r.OnIsBusyChanged(m.PropertyName, (bool)m.NewValue));

			Messenger.Register<MainViewModel, CanEditChangedMessage>(this, (r, m) => r.OnCanEditChanged(m.PropertyName, (bool)m.NewValue));
			Messenger.Register<MainViewModel, StatusbarUpdateMessage>(this, (r, m) => r.UpdateStatusbar(m.Value));
			Messenger.Register<MainViewModel, SnackbarUpdateMessage>(this, (r, m) => r.UpdateSnackbar(m.Value));
			Messenger.Register<MainViewModel, AppSettingsUpdMessage>(this, (r, m) => r.UpdateAppSettings(m.Value));
			Messenger.Register<MainViewModel, OutputRptShowMessage>(this, (r, m) => r.OpenOutputRpt(m.Value));
			Messenger.Register<MainViewModel, ShowUserMessage>(this, (r, m) => r.ShowUserMessageBox(m));
			Messenger.Register<MainViewModel, DialogCloseMessage>(this, (r, m) => r.OnDialogClosed(m));
			Messenger.Register<MainViewModel, SelectedUnitChangedMessage>(this, (r, m) => r.OnSelectedUnitChanged());
		}
		/// <summary>
		/// Called when [dialog closed].
		/// </summary>
		/// <param name="msg">The message.</param>
		protected virtual void OnDialogClosed(DialogCloseMessage msg)
		{
			CurrentDialog = null;
		}
		/// <summary>
		/// Called when [is expanded changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="newValue">if set to <c>true</c> [new value].</param>
		public void OnIsExpandedChanged(string propertyName, bool newValue)
		{
			if (propertyName?.Equals("IsOrderNavExpanded") == true)
			{
				IsOrderNavExpanded = newValue;
			}
			else if (propertyName?.Equals("IsOrderDtlNavExpanded") == true)
			{
				IsOrderDtlNavExpanded = newValue;
			}
		}
		/// <summary>
		/// Called when [is busy changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="newValue">if set to <c>true</c> [new value].</param>
		public void OnIsBusyChanged(string propertyName, bool newValue)
		{
			if (propertyName?.Equals(nameof(IsBusy)) == true)
			{
				IsBusy = newValue;
			}
		}

		/// <summary>
		/// Called when [is dialog changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="newValue">if set to <c>true</c> [new value].</param>
		public void OnIsDialogChanged(string propertyName, bool newValue)
		{
			if (propertyName?.Equals("IsDialogOpen") == true)
			{
				IsDialogOpen = newValue;
			}
		}

		/// <summary>
		/// Called when a login completes to set the state of the applications window.
		/// </summary>
		/// <param name="vm">The login ViewModel object.</param>
		private async void OnLogin(LoginViewModel vm)
		{
			if (vm.IsLoginValidated)
			{
#pragma warning disable S3971
				//init our base user
				User ??= (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
#pragma warning restore S3971
				// Pricing display is forced off when the user lacks pricing rights, and it is
				// always off for engineers.
				if (AppSettings.ShowPricing && !User.IsPricingUser)
				{
					AppSettings.ShowPricing = User.IsPricingUser;
				}
				if (User.IsEngineer)
				{
					AppSettings.ShowPricing = false;
				}
				// Engineers and users whose role string equals "Pricing" (case-insensitive) get
				// these engineering features turned off at every login. UpdateAppSettings then
				// saves them.
				if (User.IsEngineer
					|| User.AuthedInfo.Roles.Equals("Pricing", StringComparison.OrdinalIgnoreCase))
				{//set enigneering defaults features off
					AppSettings.OrderSettings.SBR = false;
					AppSettings.ShowInvalidFans = false;
					AppSettings.Weights = false;
					AppSettings.OrderSettings.Internal = false;
					AppSettings.ShowSoundDebugReport = false;
					AppSettings.UseHighDetailCoilModel = false;
					AppSettings.StockUnit = false;
					AppSettings.PartLoadSysbal = "False";
					AppSettings.OrderSettings.CELSBR = false;
				}
				UpdateAppSettings(AppSettings);

				{
					Username = User.Username;
					IsAuthenticated = User.IsAuthenticated;
					{
						// Fresh login resets the expiration gate until a new offline session starts.
						_offlineWindowExpiredHandled = false;
					}

					if (IsAppConnected)
					{
						SetNewVersionBanner();
						UpdateNationalAccountData();
					}
					else
					{
						// When offline there is no national account refresh, so the gate is opened
						// here. Without this release, the WaitAsync below would never complete.
						_updateSemaphore.Release();
					}
					// Order loading must start only after national account data has been refreshed
					// or skipped. This happens because StaticData.NationalAccounts is replaced in
					// UpdateNationalAccountData.
					await _updateSemaphore.WaitAsync();
					try
					{
						// A new home view model is created on every login, replacing the one from
						// the previous session.
						_homeViewModel = new OrderListViewModel
						{
							NavigationService = _navService,
							User = User
						};

						SelectedViewModel = _homeViewModel;
						// Static lookup data must be loaded before orders, which read it during
						// loading.
						LoadStaticData();
						CheckDBAndLoadOrders();
						// Forecasting is enabled only after orders load. Its setter refreshes the
						// command state.
						CanShowForecasting = User.IsForeCaster || User.IsDeveloper;
					}
					catch (Exception ex)
					{
						Log.Error(ex, "[MainViewModel.OnLogin] Failed loading required order data.");
						var message = "Required application files or database content are missing or invalid. Please reinstall ECat.";
						_ = GetMsgBoxSvc()?.ShowErrorMessage(
							title: "ECat Startup Error",
							message: message,
							innerHtml: ex.Message);
						// Failure here closes the application by force, and the return skips the
						// navigation below.
						_ = Messenger.Send(new ApplicationCloseMessage
						{
							ForceClose = true,
							CloseReason = "Critical startup data initialization failure.",
							LogClose = true
						});
						return;
					}

					OnPropertyChanged(nameof(User));
					OnPropertyChanged(nameof(CanShowPricing));
					// Roles is passed as the account type, so the title shows the role in
					// parentheses.
					AppTitle = GetAppTitle(User?.AuthedInfo.Roles);
					OnVisibilityChanged(nameof(LeftNavVisibility), Visibility.Visible);
					OnVisibilityChanged(nameof(MenuBarVisibility), Visibility.Visible);
					_ = _navService.NavigateTo(_homeViewModel);

					DoProcessJobStatusBulkAsync();

					// This drops the open-dialog count by one, balancing the open made when the
					// login view was shown.
					IsDialogOpen = false;

					if (User.IsRalritoUnitEnabled)
					{
						if (Integration.Ralrito.IsValidRalritoInstallation())
						{
							Integration.Ralrito.InitialRalritoService();
						}
						else
						{
							// An invalid RALRITO setup is logged and flagged in the status bar only.
							// Login is not blocked.
							StringBuilder sb = new();
							sb.AppendLine("The RALRITO installation is invalid.");
							sb.AppendLine("Please ensure that RALRITO is installed and up to date. If the problem persists, contact ECat support.");
							sb.AppendLine($"Expected Paths and versions:");
							sb.AppendLine();
							sb.AppendLine($"RALRITO Service: {Integration.Ralrito.GetRalritoServicePath()}");
							sb.AppendLine("RALRITO Service Version: 1.0.0+e669fa8114d164a3c550568eab92a88bdccf65c2");
							sb.AppendLine();
							sb.AppendLine($"Wintads : {Integration.Ralrito.GetWintadsPath()}");
							sb.AppendLine("Wintads Version: 1.1.59.0");
							Log.Warning($"[RALRITO] {sb}");
							_ = Messenger.Send(new StatusbarUpdateMessage(new StatusUpdate()
							{
								CenterMsg = $"RALRITO integration is invalid"
							}));
						}
					}
				}
			}
			else
			{
				_ = Messenger.Send(new StatusbarUpdateMessage(new StatusUpdate()
				{
					CenterMsg = $"Unable to authenticate your ECat account. Please contact support."
				}));
				_ = Messenger.Send(new StatusbarUpdateMessage(new StatusUpdate()
				{
					LeftMsg = "Not Connected"
				}));
				// A failed login re-opens the login view. The dialog count is raised first so
				// forecasting stays blocked while it is shown.
				IsAuthenticated = false;

				IsDialogOpen = true;
				_ = _navService.NavigateTo(new LoginViewModel(false));
			}
		}

		private void OnSelectedUnitChanged()
		{
			// Preview availability depends on the selected row's unit type, so it is re-queried
			// whenever the selection changes.
			PreviewRatingCmd.NotifyCanExecuteChanged();
		}

		private void DoProcessJobStatusBulkAsync()
		{
			try
			{
				var models = BuildJobStatusBulkModels();
				// The bulk status dialog is not shown when no job qualifies. Errors are logged and
				// never block login.
				if (models.Count == 0)
				{
					return;
				}
				var dlgSvc = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;


				var vm = new Dialogs.JobStatusBulkUpdateViewModel(AppService.GetInstance().ServiceProvider);
				vm.SetData(models);
				// The returned task is not awaited.
				dlgSvc?.ShowJobStatusBulkUpdateAsync(vm);

			}
			catch (Exception ex)
			{
				Log.Error(ex, "[DoProcessJobStatusBulk]");
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.DoProcessJobStatusBulk", AppSettings, _serviceProvider);
				return;
			}
		}

		private static List<Models.JobStatusBulkModel> BuildJobStatusBulkModels()
		{
			// Only jobs whose current status has one of these exact names are candidates for the
			// bulk status update.
			var validStatuses = new[] { "Final Selection", "Quote", "Submittal" };
			var statuses = OrderRepo.GetEntities<Status>()?.ToList() ?? new List<Status>();
			if (statuses.Count == 0)
			{
				return new List<Models.JobStatusBulkModel>();
			}
			var forecastableStatusIds = statuses
				.Where(x => validStatuses.Contains(x.StatusName))
				.Select(x => x.Id)
				.ToHashSet();

			var allJobs = OrderRepo.GetEntities<OrderStatus>()?.ToList() ?? new List<OrderStatus>();
			if (allJobs.Count == 0)
			{
				return new List<Models.JobStatusBulkModel>();
			}
			var forecastableJobIds = allJobs
				.Where(x => forecastableStatusIds.Contains((long)x.StatusID))
				.Select(x => x.JobID)
				.ToHashSet();

			var allUpdates = OrderRepo.GetEntities<OrderStatusUpdateTime>()?.ToList() ?? new List<OrderStatusUpdateTime>();
			// A candidate is a forecastable job whose update time is at least 30 days before now.
			var updateCandidates = allUpdates
				.Where(x => x.UpdatedDate <= DateTime.Now.AddDays(-30) && forecastableJobIds.Contains(x.JobId))
				.ToList();
			if (updateCandidates.Count == 0)
			{
				return new List<Models.JobStatusBulkModel>();
			}

			var specTypesById = (OrderRepo.GetEntities<SpecType>() ?? new List<SpecType>())
					.ToDictionary(x => x.Id);
			var statusesById = statuses.ToDictionary(x => x.Id);
			var orderHeadersById = (OrderRepo.GetEntities<OrderHeader>() ?? new List<OrderHeader>())
				.ToDictionary(x => x.Id);
			var probabilities = (OrderRepo.GetEntities<OrderProbabilityPercentage>() ?? new List<OrderProbabilityPercentage>())
				.ToList();
			// Default probabilities are keyed by (status, spec type). If duplicates exist, the
			// first one wins.
			var probabilityLookup = (OrderRepo.GetEntities<ProbabilityPercentage>() ?? new List<ProbabilityPercentage>())
				.GroupBy(p => (p.StatusID, p.SpecTypeID))
				.ToDictionary(g => g.Key, g => g.First());
			// Each job is expected to have exactly one OrderStatus row; a duplicate JobID throws
			// here.
			var allStatusesByJobId = allJobs.ToDictionary(x => x.JobID);

			var results = new List<Models.JobStatusBulkModel>();
			foreach (var update in updateCandidates)
			{
				// An update row whose job has no status row is skipped.
				if (!allStatusesByJobId.TryGetValue(update.JobId, out var orderStatus))
				{
					continue;
				}

				// The header is attached to the tracked status entity itself, not to a copy.
				orderStatus.OrderHeader = orderHeadersById.TryGetValue(update.JobId, out var headerValue) ? headerValue : null;

				var orderProbability = probabilities.FirstOrDefault(x => x.JobID == update.JobId);
				// A missing spec type defaults to id 4, and that default is also used for the
				// probability lookup and the model.
				var specTypeId = orderStatus.SpecTypeID ?? 4;
				var specType = specTypesById.TryGetValue(specTypeId, out var specTypeValue) ? specTypeValue : null;

				var status = statusesById.TryGetValue(orderStatus.StatusID.GetValueOrDefault(), out var statusValue) ? statusValue : null;

				// The probability comes from the job's stored value, else the default for its
				// status and spec type, else 0. The fallback objects are not saved here.
				if (orderProbability == null)
				{
					// The key types must match the grouping key (int, int?) exactly, or
					// TryGetValue will never match.
					if (probabilityLookup.TryGetValue(((int)orderStatus.StatusID.GetValueOrDefault(), (int?)specTypeId), out var defaultProbability))
					{
						orderProbability = new OrderProbabilityPercentage
						{
							JobID = (int)update.JobId,
							Percentage = defaultProbability.Probability
						};
					}
					else
					{
						orderProbability = new OrderProbabilityPercentage
						{
							JobID = (int)update.JobId,
							Percentage = 0
						};
					}
				}

				results.Add(new Models.JobStatusBulkModel
				{
					OrderStatus = orderStatus,
					Probability = orderProbability,
					JobStatus = status?.StatusName,
					SelectedStatus = status,
					SpecType = specType?.SpecName,
					SpecTypeId = (int)specTypeId,
				});
			}
			return results;

		}

		/// <summary>
		/// Called when [visibility changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="newValue">The new value.</param>
		private void OnVisibilityChanged(string propertyName, Visibility newValue)
		{
			if (propertyName == nameof(LeftNavVisibility))
			{
				LeftNavVisibility = newValue;
			}

			if (propertyName == nameof(MenuBarVisibility))
			{
				MenuBarVisibility = newValue;
			}
		}

		/// <summary>
		/// Opens up the selected units' drawings
		/// </summary>
		private void OpenDrawing()
		{
			try
			{
				IsBusy = true;

				var currentVm = SelectedViewModel;
				if (currentVm is OrderListViewModel olv)
				{
					List<UnitModel> selectedRows;
					// With no multi-selection, the focused detail row is used instead. A null row
					// is filtered out below.
					if (olv.UnitsSelected == null || olv.UnitsSelected.Count <= 0)
					{
						selectedRows = [olv.SelectedDtlRow];
					}
					else
					{
						selectedRows = olv.UnitsSelected.ToList();
					}

					var selectedDetails = selectedRows
						.Where(row => row != null)
						.Select(row => olv.SelectedScenario.OrderDetails.FirstOrDefault(x => x.Id == row.Id))
						.Where(dtl => dtl != null)
						.ToList();
					var quanotoDetails = selectedDetails
						.Where(dtl => StaticData.IsQUANOTOUnit(dtl.Unit_Type))
						.ToList();
					var ralritoDetails = selectedDetails
						.Where(dtl => StaticData.IsRalritoUnit(dtl.Unit_Type))
						.ToList();
					// QUANOTO and RALRITO units each get their own drawing dialog. A mixed selection
					// opens both, QUANOTO first.
					if (quanotoDetails.Count > 0)
					{
						var dlgSvc = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;

						dlgSvc?.ShowDrawingDialog(quanotoDetails, olv.SelectedScenario.OrderHeader.JobName);
					}
					if (ralritoDetails.Count > 0)
					{
						var dlgSvc = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;

						dlgSvc?.ShowDrawingDialog(ralritoDetails, olv.SelectedScenario.OrderHeader.JobName);
					}

					return;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[OpenDrawing]");
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.OpenDrawing", AppSettings, _serviceProvider);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Opens up the generate schedule jobs view on the selected order's customer.
		/// </summary>
		private void OpenGenSchedView()
		{
			if (SelectedViewModel is OrderListViewModel vm)
			{
				ShowDialog(new ScheduleGenViewModel(vm.SelectedOrder));
			}
		}
		/// <summary>
		/// Opens the Forecasting view for forecast users.
		/// </summary>
		private void OpenForecastingView()
		{
			// The offline check comes first, so an offline user gets a reason in the status bar.
			// Other blocked states, such as an open dialog, return silently.
			if (!IsAppConnected)
			{
				CenterMsg = "Forecasting requires an internet connection.";
				return;
			}
			if (!CanOpenForecasting)
			{
				return;
			}
			_ = _navService.NavigateTo("ForecastingViewModel");
		}
		/// <summary>
		/// Opens up the protected comments.
		/// </summary>
		private void OpenOrderCmnts()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				//Open the protected comments edit box
				var modalViewModel = new OrderCommentsViewModel();
				modalViewModel.SetData(olv.SelectedDtlRow);
				ShowDialog(modalViewModel);
			}
		}
		/// <summary>
		/// Opens the output report in default viewer
		/// </summary>
		/// <param name="rpt">The report.</param>
		private async void OpenOutputRpt(Platform.Domain.Objects.OutputReport rpt)
		{//so it won't block the UI
			// The file write and viewer launch run on a pool thread, so the UI stays responsive.
			// The async void handler does not surface exceptions thrown outside this try.
			await
			Task.Factory.StartNew(() =>
			{
				try
				{
					string path = AppSettings.ReportLocation;
					path = Path.Combine(path, rpt.Title + ".txt");
					File.WriteAllBytes(path, rpt.Data);
					Process.Start(new ProcessStartInfo(@path) { UseShellExecute = true, Verb = "open" });
				}
				catch (Exception ex)
				{
					// If the configured report folder cannot be written, the report is written
					// under LocalApplicationData plus the root directory and opened from there. A
					// failure here is not caught.
					var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StaticData.RootDirectory;
					var filepath = Path.Combine(path, rpt.Title + ".txt");
					File.WriteAllBytes(filepath, rpt.Data);
					Process.Start(new ProcessStartInfo(filepath) { UseShellExecute = true, Verb = "open" });
					Log.Error(ex, "[MainViewModel.OpenOutputRpt]");

					_ = Messenger.Send(new SnackbarUpdateMessage(
						new SnackbarUpdate(@"Was unable to write report to saved ReportLocation. Run ECat as Admin to do so. Reports were saved to local folder.", TimeSpan.FromSeconds(40))));
					TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.OpenOutputRpt", AppSettings, _serviceProvider);
				}
			});
		}

		/// <summary>
		/// Opens up the settings view on the view model.
		/// </summary>
		private void OpenSettingsView()
		{
			_ = _navService.NavigateTo("SettingsViewModel", parameter: AppSettings);
		}

		/// <summary>
		/// Opens up the Spec Doc input dialog.
		/// </summary>
		private void OpenSpecDocView(object data)
		{
			IsBusy = true;
			try
			{
				var dlgSvc = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;
				dlgSvc?.ShowSpecDocDialog(data);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Opens up a preview of unit data that will be printed on default printer
		/// </summary>
		private void PrintUnits()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.PrintUnits();
			}
		}

		/// <summary>
		/// Opens up a preview of unit data that may be printed on default printer
		/// </summary>
		private void PreviewRating()
		{
			IsBusy = true;
			// notComplete stops the scan at the first QUANOTO unit that has no performance values.
			var notComplete = false;
			int nonQUANOTOUnits = 0;
			try
			{
				if (SelectedViewModel is OrderListViewModel olv)
				{

					List<OrderDetail> orderDetails = [];
					foreach (var um in olv.UnitsSelected)
					{
						if (StaticData.IsQUANOTOUnit(um.UnitType))
						{
							// QUANOTO items that are not units are skipped without being counted
							// or previewed.
							if (StaticData.IsUnit(um.UnitType))
							{
								// First throws if a selected row has no matching order detail in
								// the scenario.
								var orderDetail = olv.SelectedScenario.OrderDetails.First(d => d.Id == um.Id);
								if (orderDetail.UnitPerformanceValues.Count == 0)
								{
									notComplete = true;
									break;
								}

								orderDetails.Add(orderDetail);
							}
						}
						else
						{
							nonQUANOTOUnits++;
						}
					}

					// The non-QUANOTO warning is shown in addition to any preview, not instead of
					// it.
					if (nonQUANOTOUnits > 0)
					{
						_ = GetMsgBoxSvc()?.ShowWarningMessage("ECat 6 Document Preview", "Previews are only available for QUANOTO units." + Environment.NewLine + "Please use the print function for RALRITO unit details.");
					}

					if (!notComplete && orderDetails.Count == 0)
					{
						Log.Warning("[MainViewModel.PreviewRating] No units selected to preview.");
						ShowWarningMessage(title: "ECat 6 Preview", message: "No units selected to preview. Please select at least one unit.");
						return;
					}

					if (!notComplete)
					{
						// Only fully saved QUANOTO units reach the preview; it is scoped to the
						// selected order and scenario.
						var printinfo = new PrintInfo(olv.SelectedOrder,
							olv.SelectedScenario.Id,
							orderDetails);
						PreviewViewModel modalVm = new();
						modalVm.SetData(printinfo);
						var svc = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;
						_ = svc?.ShowPreviewDialog(modalVm);
					}
					else
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("One or more of the selected units has not been saved in ECat 6.");
						sb.AppendLine("Please save all units in E6 prior to running reports");
						ShowWarningMessage(title: "ECat 6 Preview", message: $"{sb}");
						TelemetryService.SendWarningTelemetryAsync(sb.ToString(), User.AuthedInfo.Email, "MainViewModel.PreviewRating", AppSettings, _serviceProvider);
					}
				}
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Selects the unit.
		/// </summary>
		private void SelectUnit()
		{
			if (SelectedViewModel is OrderListViewModel olv)
			{
				olv.AddUnit();
			}
		}

		/// <summary>
		/// Called when can edit changed.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="canEdit">if set to <c>true</c> [can edit].</param>
		private void OnCanEditChanged(string propertyName, bool canEdit)
		{
			switch (propertyName)
			{
				case nameof(CanEditUnits):
					CanEditUnits = canEdit;
					break;
				case nameof(CanAddUnits):
					CanAddUnits = canEdit;
					break;
			}
		}

		/// <summary>
		/// Called from ShowUserMessage Message to concentrate the activity to this view model.
		/// </summary>
		/// <param name="msg">The message.</param>
		public void ShowUserMessageBox(ShowUserMessage msg)
		{
			if (msg?.Value is null)
			{
				return;
			}
			Result result = msg.Value;

			var severity = msg.Severity;
			// A message sent as Error whose result is not marked as an error is shown as
			// information instead.
			if (severity == UserMessageSeverity.Error && !result.IsError)
			{
				severity = UserMessageSeverity.Information;
			}

			// This is marshalled synchronously to the UI thread, so callers on background threads
			// block until the box is closed.
			Application.Current.Dispatcher.Invoke(() =>
			{
				switch (severity)
				{
					case UserMessageSeverity.Information:
						{
							GetMsgBoxSvc().ShowInfoMessage($"{(string.IsNullOrWhiteSpace(result.Title) ? "ECat 6 Information" : result.Title)}", result.Message);
							// Information and warning exit the lambda here; only errors get the
							// detailed debug text built below.
							return;
						}

					case UserMessageSeverity.Warning:
						{
							GetMsgBoxSvc().ShowWarningMessage($"{(string.IsNullOrWhiteSpace(result.Title) ? "ECat 6 Warning" : result.Title)}", result.Message);
							return;
						}
				}

				const string SEPERATOR = "-----------------------------------";
				// An empty title is replaced on the Result object itself, so the caller's instance
				// is changed.
				if (string.IsNullOrEmpty(result.Title))
				{
					result.Title = "ECat 6 Error";
				}
				StringBuilder sb = new();
				sb.AppendLine("Debug Error Message:");
				sb.AppendLine(result.DebugMsg);
				sb.AppendLine(SEPERATOR);

				if (result.FeatureStrings.Count > 0)
				{
					sb.AppendLine("Featurestrings:");
					result.FeatureStrings.ForEach(fs =>
					{
						sb.Append(fs).AppendLine();
					});
				}

				if (result.Codes.Count > 0)
				{
					sb.AppendLine().AppendLine(SEPERATOR);
					sb.AppendLine("Error Codes:");
					result.Codes.ForEach(kv =>
					{
						sb.AppendLine($"Code Type: {kv.Key} - Code Value: {kv.Value}");
					});
				}

				if (result.Error != null)
				{
					sb.AppendLine().AppendLine(SEPERATOR);
					sb.AppendLine("Stack Trace:");
					sb.AppendLine(result.Error.ToString());
				}

				// Operating conditions are appended as indented JSON. Reference loops are ignored,
				// so cyclic object graphs do not throw.
				if (result.Data is not null && result.Data is List<OperatingCondition>)
				{
					sb.AppendLine()
						.AppendLine(SEPERATOR)
						.AppendLine("Operating Conditions:");
					string json = JsonConvert.SerializeObject(result.Data, Formatting.Indented, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
					sb.Append(json);
				}

				GetMsgBoxSvc().ShowErrorMessage(result.Title, result.Message, sb.ToString(), msg.ShowSupportBtn);
			});
		}

		/// <summary>
		/// Updates the application settings object.
		/// </summary>
		/// <param name="appSettings">The app settings.</param>
		public override void UpdateAppSettings(AppSettings appSettings)
		{
			// The current AppSettings are saved before being pushed to the base and to the current
			// child view model.
			AppSettings.SaveAppSettings();
			//update settings in child view model
			base.UpdateAppSettings(appSettings);

			if (SelectedViewModel is ViewModelBase vmBase)
			{
				vmBase.UpdateAppSettings(appSettings);
			}
		}

		private async void UpdateNationalAccountData()
		{
			try
			{
				var dbResult = DataService.GetCacheRepository().GetNationalAccounts();
				// A ResultCode above zero means cache data is present. It is written to the orders
				// database and then re-read into StaticData.
				if (dbResult.ResultCode > 0)
				{
					var list = dbResult.Data<List<NationalAccount>>();
					var natRepo = GetNationalAccountRepository(DataService.OrdersDataContext, AppService.GetInstance().GetServiceProvider());
					natRepo.UpdateNationalAccountData(list);
					StaticData.NationalAccounts = (await natRepo.GetAllNationalAccountsAsync()).Data<List<NationalAccount>>();
					((SqlRepository)natRepo).Close();
					((SqlRepository)natRepo).Dispose();
				}
				else
				if (dbResult.Result is Exception ex)
				{
					Log.Error(ex, "[UpdateNationalAccountData]");
					TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.UpdateNationalAccountData", AppSettings, _serviceProvider);
				}
				else
				{
					Log.Error("[UpdateNationalAccountData] Return code = 0 for GetAllNationalAccountsAsync; using local data");
					TelemetryService.SendWarningTelemetryAsync("Return code = 0 for GetAllNationalAccountsAsync; using local data", User.AuthedInfo.Email, "MainViewModel.UpdateNationalAccountData", AppSettings, _serviceProvider);
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[UpdateNationalAccountData]");
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "MainViewModel.UpdateNationalAccountData", AppSettings, _serviceProvider);
			}
			finally
			{
				// The release is always performed, even on failure, so that OnLogin's WaitAsync
				// can continue.
				_updateSemaphore.Release();
			}
		}

		/// <summary>
		/// Updates the snackbar message.
		/// </summary>
		/// <param name="msg">The message.</param>
		public void UpdateSnackbar(Messages.Types.SnackbarUpdate msg)
		{
			if (msg is not null && msg.Content is not null)
			{
				// Content is required; the remaining options are passed through to the
				// MaterialDesign queue unchanged.
				_ = _appMessageQueue.Enqueue(msg.Content, msg.ActionContent, msg.ActionHandler, msg.ActionArgument, msg.Promote, msg.NeverConsiderToBeDuplicate, msg.DurationOverride);
			}
		}

		/// <summary>
		/// Updates the status bar.
		/// </summary>
		/// <param name="msg">The message.</param>
		public void UpdateStatusbar(Messages.Types.StatusUpdate msg)
		{
			// ClearAll is applied first, so a message can clear the bar and set new text in one
			// step. Null fields leave the current text unchanged, and RightMsg is never touched.
			if (msg.ClearAll)
			{
				LeftMsg = "";
				CenterMsg = "";
			}

			if (msg.LeftMsg != null)
			{
				LeftMsg = msg.LeftMsg;
			}

			if (msg.CenterMsg != null)
			{
				CenterMsg = msg.CenterMsg;
			}
		}

		/// <summary>
		/// The about ECat 6.
		/// </summary>
		private void AboutEcat6() => CurrentDialog = new AboutViewModel();
		/// <summary>
		/// Attempts to update command state for forecasting based on current UI and connectivity state.
		/// </summary>
		private void RefreshForecastingAvailability()
		{
			// This runs directly when already on the UI thread and otherwise uses a synchronous
			// Invoke. It does nothing when there is no application or dispatcher.
			if (Application.Current?.Dispatcher?.CheckAccess() == true)
			{
				OpenForecastingViewCmd?.NotifyCanExecuteChanged();
				OnPropertyChanged(nameof(CanOpenForecasting));
				return;
			}

			Application.Current?.Dispatcher?.Invoke(() =>
			{
				OpenForecastingViewCmd?.NotifyCanExecuteChanged();
				OnPropertyChanged(nameof(CanOpenForecasting));
			});
		}
		/// <summary>
		/// Marshals network state updates to the UI thread.
		/// </summary>
		/// <param name="isOnline">Whether internet connectivity is currently available.</param>
		private void NetworkStateService_ConnectivityChanged(bool isOnline)
		{
			// Connectivity events can arrive on any thread, but the state below updates bound
			// properties, so it is marshalled with a synchronous Invoke.
			Application.Current?.Dispatcher?.Invoke(() =>
			{
				HandleConnectivityChanged(isOnline);
			});
		}
		/// <summary>
		/// Applies connectivity changes to main-window UI state only.
		/// </summary>
		/// <param name="isOnline">Whether internet connectivity is currently available.</param>
		private void HandleConnectivityChanged(bool isOnline)
		{
			// The setter runs even when the value has not changed, so every call re-queues a
			// snackbar and rewrites the left status text.
			IsAppConnected = isOnline;
			try
			{
				if (isOnline)
				{
					// Going online ends any offline session: the expiry flag is re-armed and the
					// saved start time is cleared and persisted.
					_offlineWindowExpiredHandled = false;
					if (AppSettings.OfflineSessionStartedUtc != null)
					{
						AppSettings.OfflineSessionStartedUtc = null;
						AppSettings.SaveAppSettings();
					}
					return;
				}

				// The offline start is recorded once per offline period and only for an
				// authenticated user. It is persisted, so the window keeps running across
				// restarts.
				if (IsAuthenticated && AppSettings.OfflineSessionStartedUtc == null)
				{
					AppSettings.OfflineSessionStartedUtc = DateTimeOffset.UtcNow;
					AppSettings.SaveAppSettings();
				}
			}
			catch (Exception ex)
			{
				Log.Warning(ex, "[Auth][OfflineWindow] ConnectivityStateUpdateFailed");
			}
		}
		/// <summary>
		/// Enforces offline session expiration by forcing sign-out after the configured window elapses.
		/// </summary>
		/// <param name="sender">The timer object that raised this event.</param>
		/// <param name="e">Event details for the timer tick.</param>
		private async void OfflineSessionWatchdogTimer_Tick(object? sender, EventArgs e)
		{
			try
			{
				// Expiry is checked only for an authenticated, offline session that has not
				// already been handled.
				if (_offlineWindowExpiredHandled || !IsAuthenticated || IsAppConnected)
				{
					return;
				}

				if (AppSettings.OfflineSessionStartedUtc == null)
				{
					// With no recorded start, this tick becomes the start and the window is
					// counted from now.
					AppSettings.OfflineSessionStartedUtc = DateTimeOffset.UtcNow;
					AppSettings.SaveAppSettings();
					return;
				}

				// The session is still valid up to and including the expiry instant. For example,
				// with a 24-hour window, a start at 08:00 UTC is still valid at 08:00 UTC the next
				// day and expired just after.
				DateTimeOffset expiresAtUtc = AppSettings.OfflineSessionStartedUtc.Value.Add(StaticData.OfflineAccessWindow);
				if (DateTimeOffset.UtcNow <= expiresAtUtc)
				{
					return;
				}

				// The flag is set before the modal dialog. Ticks that arrive while the dialog
				// pumps messages, or afterwards, return early instead of prompting again.
				_offlineWindowExpiredHandled = true;
				Log.Warning("[Auth][OfflineWindow] Expired. StartedUtc={StartedUtc} ExpiresUtc={ExpiresUtc}", AppSettings.OfflineSessionStartedUtc.Value, expiresAtUtc);
				// The offline token cache is removed before the user is asked anything, so the
				// expired session cannot be resumed offline whatever they choose.
				ClearOfflineTokenCacheOnOfflineSessionExpired();
				var dlgSvc = _serviceProvider?.GetService(typeof(IDialogService)) as IDialogService;
				if (dlgSvc is not null)
				{
					var offlineExpiredVm = new OfflineSessionExpiredViewModel("offline_session_expired");
					var dialogResult = dlgSvc.ShowOfflineSessionExpiredDialog(offlineExpiredVm);
					// Only an Abort result signs the user out; any other result leaves the session
					// as it is.
					if (dialogResult == QUANOTO.Ecat.Types.DialogResult.Abort)
					{
						SignOut();
					}
				}
				else
				{
					// Without a dialog service the user is warned and signed out unconditionally.
					ShowWarningMessage("Session Expired", "Your offline session has expired. Reconnect to the internet and sign in again.");
					SignOut();
				}
			}
			catch (Exception ex)
			{
				Log.Warning(ex, "[Auth][OfflineWindow] WatchdogTickFailed");
			}
		}

		/// <summary>
		/// Clears offline token cache file when the fixed offline session window expires.
		/// </summary>
		private void ClearOfflineTokenCacheOnOfflineSessionExpired()
		{
			try
			{
				// The cache folder is resolved in order: the WEBVIEW2_USER_DATA_FOLDER environment
				// variable, then "<exe name>.WebView2" beside the executable, then
				// LocalApplicationData\QUANOTO\WebView2.
				var e6Webview2FolderPath = Environment.GetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER");
				if (string.IsNullOrWhiteSpace(e6Webview2FolderPath))
				{
					var processPath = Environment.ProcessPath;
					if (!string.IsNullOrWhiteSpace(processPath))
					{
						var processDir = Path.GetDirectoryName(processPath);
						var processName = Path.GetFileName(processPath);
						if (!string.IsNullOrWhiteSpace(processDir) && !string.IsNullOrWhiteSpace(processName))
						{
							e6Webview2FolderPath = Path.Combine(processDir, processName + ".WebView2");
						}
					}
				}
				if (string.IsNullOrWhiteSpace(e6Webview2FolderPath))
				{
					e6Webview2FolderPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUANOTO"), "WebView2");
				}

				var offlineCachePath = Path.Combine(e6Webview2FolderPath, "OfflineCache");
				var offlineTokenCacheFilePath = Path.Combine(offlineCachePath, "token-cache.dat");
				if (File.Exists(offlineTokenCacheFilePath))
				{
					File.Delete(offlineTokenCacheFilePath);
					Log.Information("[Auth][OfflineWindow] Deleted expired offline token cache file. Path={Path}", offlineTokenCacheFilePath);
				}
				// The OfflineCache folder is removed only when it is empty, using a non-recursive
				// delete, so other files placed there are kept.
				if (Directory.Exists(offlineCachePath) && !Directory.EnumerateFileSystemEntries(offlineCachePath).Any())
				{
					Directory.Delete(offlineCachePath, false);
				}
			}
			catch (Exception ex)
			{
				Log.Warning(ex, "[Auth][OfflineWindow] Failed to clear offline token cache file after offline window expiration.");
			}
		}
		/// <summary>
		/// Terminates current login session and returns app UI to the login view.
		/// </summary>
		public void SignOut()
		{
			// The local flag and the shared user object are both cleared, and other view models
			// are told through UserUpdateMessage before the login view opens.
			IsAuthenticated = false;
			Username = "Logged Out";
			User.IsAuthenticated = false;
			_ = Messenger.Send(new UserUpdateMessage(User));
			// The name shown after sign-out is "Logged Off"; the earlier value is overwritten
			// here.
			Username = "Logged Off";
			AppTitle = GetAppTitle();
			// The login view is created with true here, while startup and failed-login paths use
			// false.
			var loginViewModel = new LoginViewModel(true);
			_ = _navService.NavigateTo(loginViewModel);
		}

		#endregion
	}
}
