using System.Net.Http;
using System.Reflection;
using QUANOTO.DataAccess.Repository.CloudMessaging;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Sql;
using QUANOTO.DBKrypto.Lib.Helpers;
using QUANOTO.Ecat.Conversion;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.DataContexts;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.CoreLib.ViewModels.Forecasting;
using QUANOTO.Ecat.CoreLib.ViewModels.Misc;
using QUANOTO.Ecat.CoreLib.ViewModels.Orders;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.WPFApp.Helpers;
using QUANOTO.Ecat.WPFApp.Navigation;
using QUANOTO.Ecat.WPFApp.Themes;
using QUANOTO.Krypto.LibNetStandard.Extensions;
using QUANOTO.Platform.Domain;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Polly;
using Polly.Extensions.Http;
using Serilog;
using QUANOTO.Domain.Extension;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp
{
    public partial class App : Application, IBackupProvider
    {
        private static MessagingWorker? _messagingWorker;
        private static readonly SemaphoreSlim _messagingLifecycleLock = new(1, 1);
        private static bool _isMessagingRunning;
        private static INetworkStateService? _networkStateService;
        static IServiceProvider? _serviceProvider;
        private static CancellationTokenSource? _connectivityDebounce;

        public App()
        {
            try
            {
                RunUserConverter().ConfigureAwait(false).GetAwaiter().GetResult();

                ApiEnvironmentEnum environment;
                // set the API environment.
#if DEBUG
                environment = ApiEnvironmentEnum.dev;
#else
            environment = ApiEnvironmentEnum.prod;
#endif

                // Get local app data path.
                var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\QUANOTO";

                // Default to Warning level (less verbose than Information)
                var logLevel = LogEventLevel.Warning;

                ServiceCollection serviceCollection = QUANOTO.Ecat.CoreLib.Bootstrapper.Configure();
                ConfigureServices(serviceCollection);

                var serviceProvider = serviceCollection.BuildServiceProvider();
                CacheDb.Initialize(DataService.CacheDataContext, serviceProvider);

                KryptoSetup.Initialize();

                MassTransitConfig.ConfigureMassTransit(serviceCollection, environment);
                serviceProvider = serviceCollection.BuildServiceProvider();
                AppService.GetInstance().ServiceProvider = serviceProvider;
                _serviceProvider = serviceProvider;
                _networkStateService = serviceProvider.GetService<INetworkStateService>();

                // Create the logger configuration
                Log.Logger = new LoggerConfiguration()
                    .WriteTo.File(localAppData + "\\ecat60.log", logLevel,
                        "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        null,
                        5000000,
                        null, false, false, null, RollingInterval.Infinite, true, 10)
                    // Performance logger for DataService timing, rolled daily and kept for 7 days
                    .WriteTo.File(localAppData + "\\performance.log", LogEventLevel.Verbose,
                        "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        null,
                        1073741824,
                        null, false, false, null, RollingInterval.Day, false, 7)
                    .MinimumLevel.Debug()
                    .CreateLogger();

                // Get application version Major.Minor.Build.Revision and save it to the NonPersistentData.
                System.Version v = System.Reflection.Assembly.GetEntryAssembly()!.GetName().Version!;
                string v_string = $"{v.Major}.{v.Minor}.{v.Build}.{v.Revision}";
                AppService.GetInstance().GetAppSettings().AppVersion = v_string;
                
                // Locations for the performance database and the drawing files
                Static.PerformanceDbFileLocation = Path.Combine(localAppData, "QUANOTO.PerformanceData.sqlite");
                Static.DrawingFilesDirectoryLocation = Path.Combine(localAppData, "DrawingFiles");

                //Turn off the buy button on the ribbon.
                Environment.SetEnvironmentVariable("No_SEE_PurchaseUri", "1");
                
                // Start whatever IsOnline says, right now.
                if (_networkStateService != null)
                {
                    _networkStateService.ConnectivityChanged += OnConnectivityChanged;
                    Task.Run(async () =>
                    {
                        var online = await _networkStateService.CheckNowAsync().ConfigureAwait(false);
                        await HandleMessagingConnectivityAsync(online).ConfigureAwait(false);
                    });
                }
                else
                {
                    Log.Warning("[Messaging] INetworkStateService unavailable. Messaging remains disabled.");
                    Task.Run(() => HandleMessagingConnectivityAsync(false));
                }

            }
            catch (FileLoadException ex)
            {
                Log.Error(ex, "[App.Initialization] - " + ex.FileName + " may have caused exception.");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[App.Initialization]");
            }
        }

        private static async void OnConnectivityChanged(bool online)
        {
            try
            {
                _connectivityDebounce?.Cancel();
                _connectivityDebounce = new CancellationTokenSource();
                var ct = _connectivityDebounce.Token;

                await Task.Delay(TimeSpan.FromSeconds(2), ct).ConfigureAwait(false);
                await HandleMessagingConnectivityAsync(online).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // debounce cancelled by newer event, intentional
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[Messaging] OnConnectivityChanged faulted — online={Online}", online);
            }
        }


        private static async Task HandleMessagingConnectivityAsync(bool online)
        {
            await _messagingLifecycleLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (online)
                {
                    if (_messagingWorker != null)
                    {
                        await StopMessagingWorkerSafeAsync();
                        Log.Information("[Messaging] Cleared worker before restart (online transition).");
                    }

                    await RunMessagingService(_serviceProvider).ConfigureAwait(false);
                    _isMessagingRunning = true;
                    Log.Information("[Messaging] Started (online).");
                    return;
                }

                if (_isMessagingRunning && _messagingWorker != null)
                {
                    await StopMessagingWorkerSafeAsync();
                    Log.Information("[Messaging] Stopped (offline).");
                }
            }
            finally
            {
                _messagingLifecycleLock.Release();
            }
        }

        private static async Task StopMessagingWorkerSafeAsync()
        {
            try
            {
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                await _messagingWorker!.StopAsync(cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Log.Warning("[Messaging] StopAsync timed out — forcing worker release.");
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Messaging] StopAsync threw — forcing worker release.");
            }
            finally
            {
                _messagingWorker = null;
                _isMessagingRunning = false;
            }
        }

        private static async Task RunUserConverter()
        {
            var converter = new UserConfigConverter();
            await converter.Execute();
        }

        private static async Task RunMessagingService(IServiceProvider? serviceProvider)
        {
            _messagingWorker = new MessagingWorker(serviceProvider!.GetService<IBus>()!);

            await _messagingWorker.StartAsync(CancellationToken.None).ConfigureAwait(false);
        }

        static void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton(serviceProvider =>
            {
                var navigationService =
                    new NavigationService(serviceProvider);
                navigationService.Configure(nameof(OrderListViewModel),
                    typeof(
                        OrderListViewModel));
                navigationService.Configure(nameof(OrderInfoViewModel),
                    typeof(OrderInfoViewModel));
                navigationService.Configure(nameof(SettingsViewModel),
                    typeof(QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.
                        SettingsViewModel));
                navigationService.Configure(nameof(LoginViewModel),
                    typeof(QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.
                        LoginViewModel));
                navigationService.Configure(nameof(OrderCommentsViewModel),
                    typeof(QUANOTO.Ecat.CoreLib.ViewModels.Dialogs.OrderCommentsViewModel));
                navigationService.Configure(
                    nameof(CurbsAccViewModel),
                    typeof(QUANOTO.Ecat.CoreLib.ViewModels.Misc.CurbsAccViewModel));                
                navigationService.Configure(
                    nameof(ForecastingViewModel),
                    typeof(QUANOTO.Ecat.CoreLib.ViewModels.Forecasting.ForecastingViewModel));

                return navigationService;
            });

            services.AddTransient<SettingsViewModel>();
            services.AddTransient<OrderListViewModel>();
            services.AddTransient<OrderInfoViewModel>();
            services.AddTransient<ScheduleGenViewModel>();
            services.AddTransient<OrderCommentsViewModel>();
            services.AddTransient<SpecDocViewModel>();
            services.AddTransient<CurbsAccViewModel>();
            services.AddTransient<NetItemsDisclaimerViewModel>();
            services.AddTransient<PumpChartPreviewViewModel>();
            services.AddTransient<ForecastingViewModel>();

            // Register all services that consume them as INetworkStateService.
            services.AddSingleton<INetworkStateService, NetworkStateService>();

            // Dialog service to use when displaying exceptions.
            services.AddSingleton<IMessageBoxService>(MessageBoxService.GetInstance());
            services.AddSingleton<IFileSystemService>(FileSystemService.GetInstance());

            services.AddSingleton<IQuanotoUser>(QuanotoUser.GetInstance());
            services.AddSingleton<IDialogService>(DialogService.GetInstance());
            services.AddSingleton<IThemeService>(EcatThemeService.GetInstance());

            var retryPolicy = HttpPolicyExtensions
                                .HandleTransientHttpError()
                                .WaitAndRetryAsync(3, retryAttempts => TimeSpan.FromMilliseconds(500));

            services.AddHttpClient<IEcatHttpService, EcatHttpService>(nameof(EcatHttpService), (serviceProvider, httpClient) =>
            {
                // 2 minutes
                httpClient.Timeout = new TimeSpan(TimeSpan.TicksPerMinute * 2);
            })
                    .SetHandlerLifetime(TimeSpan.FromMinutes(5))
                    .AddPolicyHandler(retryPolicy)
                    ;

            services.AddHttpClient<CrmHttpService>(nameof(CrmHttpService), (serviceProvider, httpClient) =>
            {
                httpClient.Timeout = new TimeSpan(0, 0, 5);
            })
                    .SetHandlerLifetime(TimeSpan.FromMinutes(2))
                    .AddPolicyHandler(retryPolicy)
                    ;

            services.AddHttpClient<IDataHubHttpService, DataHubHttpService>(nameof(DataHubHttpService), (serviceProvider, httpClient) =>
            {
                // 2 minutes
                httpClient.Timeout = new TimeSpan(TimeSpan.TicksPerMinute * 2);
            })
                    .SetHandlerLifetime(TimeSpan.FromMinutes(5))
                    .AddPolicyHandler(retryPolicy)
                    ;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Get Application Settings.
            AppSettings appSettings = AppService.GetInstance().GetAppSettings();

            // Back up Orders.db based upon user selected frequency.
            if (appSettings.JobDatabaseBackupFrequencyType == "Sessions")
            {
                if (appSettings.JobDatabaseBackupFrequency == appSettings.TimesOpenedSinceLastJobDatabaseBackup)
                {
                    BackUpOrderDB();

                }
                else
                {
                    appSettings.TimesOpenedSinceLastJobDatabaseBackup++;
                    appSettings.SaveAppSettings();
                }
            }

            else if (appSettings.JobDatabaseBackupFrequencyType == "Days")
            {
                if (appSettings.LastJobDatabaseBackupDate.AddDays(appSettings.JobDatabaseBackupFrequency) <= DateTime.Now)
                {
                    BackUpOrderDB();
                }
            }

            // No connectivity change restarts messaging once the app is exiting.
            if (_networkStateService != null)
            {
                _networkStateService.ConnectivityChanged -= OnConnectivityChanged;
            }

            // Stop the messaging service
            _messagingWorker?.StopAsync(default);

            DataService.Dispose();

            base.OnExit(e);
        }

        public void BackUpOrderDB()
        {
            // Get Application Settings.
            AppSettings appSettings = AppService.GetInstance().GetAppSettings();

            // Save Current DB File Location.
            string currentDirectory = System.IO.Directory.GetCurrentDirectory();
            
            try
            {
                // Check File Location Folder Path for Database Back.
                string order_db_backuplocation;
                bool isPathRooted = System.IO.Path.IsPathRooted(appSettings.JobDatabaseBackupFileLocation);
                if (isPathRooted)
                {
                    order_db_backuplocation = appSettings.JobDatabaseBackupFileLocation;
                }
                else
                {
                    order_db_backuplocation = System.IO.Path.Combine(StaticData.LocalDataPath, appSettings.JobDatabaseBackupFileLocation);
                }

                //Check Exists Folder Path
                if (!System.IO.Directory.Exists(order_db_backuplocation))
                {
                    order_db_backuplocation = StaticData.DefaultJobDatabaseBackupFileLocation;
                }

                // Back up Orders.db
                System.IO.Directory.SetCurrentDirectory(order_db_backuplocation);
                DateTime date = DateTime.Now;
                string fileDate = $"{date.Year}{date.Month:D2}{date.Day:D2}";
                string fileHour = $"{date.Hour:D2}{date.Minute:D2}";
                int copy = 0;
                string orderDBbackup = $"aaonorders-{fileDate}{fileHour}.db";

                while (System.IO.File.Exists(orderDBbackup))
                {
                    orderDBbackup = $"aaonorders-{fileDate}{fileHour}({++copy}).db";
                }

                System.IO.File.Copy(appSettings.OrderDataDBPath, orderDBbackup);

                appSettings.JobDatabaseBackupFileLocation = order_db_backuplocation;
                appSettings.TimesOpenedSinceLastJobDatabaseBackup = 1;
                appSettings.LastJobDatabaseBackupDate = date;
                appSettings.SaveAppSettings();

                //Back is complete. Check and Remove database backups over 10.
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(order_db_backuplocation);

                // Order database backup copies
                List<System.IO.FileInfo> files_AAONorders = di.EnumerateFiles()
                                                                                                                .Where(f => f.Name.Contains("aaonorders-"))
                                                                                                                .OrderBy(f => f.CreationTime)
                                                                                                                .ToList();
                var numberFilesQUANOTOOrders = files_AAONorders.Count;
                if (numberFilesQUANOTOOrders > 10)
                {
                    for (int i = 0; i < (numberFilesQUANOTOOrders - 10); i++)
                    {
                        files_AAONorders[i].Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[BackUpOrderDB]");
                TelemetryService.SendErrorTelemetryAsync(ex, appSettings.LoginName, "BackUpOrderDB", appSettings, AppService.GetInstance().ServiceProvider);
            }
            finally
            {
                System.IO.Directory.SetCurrentDirectory(currentDirectory);
            }
        }

        // Direct call to QUANOTO.DBKrypto.Lib.Helpers
        // Encrypt / Decrypt aaonorders.db depending on user choice
        private static void CheckEncryption(string basePath) 
        {
            Log.Information("Starting database decryption process. BasePath: {BasePath}", basePath);

            // check encryption status of aaonorders.db
            var aaonordersDbPath = basePath + @"\aaonorders.db";            
            var aaonordersIsEncrypted = KryptoNiteHelper.IsEncrypted(aaonordersDbPath);
            Log.Information("aaonorders.db encryption status: {IsEncrypted}", aaonordersIsEncrypted);

            // proceed with password change/decryption
            var user = AppService.GetInstance().ServiceProvider.GetService<IQuanotoUser>();
            if (!aaonordersIsEncrypted && !user!.NoEncryption)
            {
                SqlRepository.Encrypt(aaonordersDbPath, false);
                Log.Information("Password change/encryption completed successfully for database: {DatabaseName}", aaonordersDbPath);
            } else if (aaonordersIsEncrypted && user!.NoEncryption)
            {
                SqlRepository.Decrypt(aaonordersDbPath, false);
                Log.Information("Password change/decryption completed successfully for database: {DatabaseName}", aaonordersDbPath);
            }
            else
            {
                Log.Information("aaonorders.db is already encrypted, skipping.");
            }

            Log.Information("Database encryption check process completed");
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                base.OnStartup(e);

                // Register class-level handlers for all TextBox controls
                EventManager.RegisterClassHandler(typeof(TextBox),
                    TextBox.PreviewMouseLeftButtonDownEvent,
                    new MouseButtonEventHandler(SelectivelyIgnoreMouseButton));
                EventManager.RegisterClassHandler(typeof(TextBox),
                    TextBox.GotKeyboardFocusEvent,
                    new RoutedEventHandler(SelectAllText));
                EventManager.RegisterClassHandler(typeof(TextBox),
                    TextBox.MouseDoubleClickEvent,
                    new RoutedEventHandler(SelectAllText));

                ProcessCommandLine();

                // Ensure required directories exist based on application settings.
                ValidateDirectories();

                try
                {
                    // call the function to check for encryption on the databases
                    var basePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\QUANOTO";

                    CheckEncryption(basePath);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "[App.Initialization]");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[App.OnStartup]");
                var appSettings = AppService.GetInstance().GetAppSettings();
                TelemetryService.SendErrorTelemetryAsync(ex, appSettings.LoginName, "App.OnStartup", appSettings, AppService.GetInstance().ServiceProvider);
            }
        }

        private static void ProcessCommandLine()
        {
            var args = Environment.GetCommandLineArgs();
            var cmdArgDict = new Dictionary<string, string>();

            if ((args.Length >= 3) && args.Length % 2 != 0)
            {
                for (int i = 1; i < args.Length; i = i + 2)
                {
                    var key = args[i];
                    if (key.StartsWith('-'))
                    {
                        key = args[i].Replace("-", "");
                        cmdArgDict.Add(key, args[i + 1]);
                    }
                }

                // Update the location of the catalog database.
                if (cmdArgDict.ContainsKey("ecatdb"))
                {
                    var arg = cmdArgDict.GetValue("ecatdb");

                    DataService.EcatDataContext = new QUANOTODataContext()
                    {
                        DataContextType = DataAccess.Repository.Enums.DataContextTypes.ecatDb,
                        URI = arg
                    };
                }

                // Update the location of the orders database.
                if (cmdArgDict.ContainsKey("orderdb"))
                {
                    var arg = cmdArgDict.GetValue("orderdb");

                    DataService.OrdersDataContext = new QUANOTODataContext()
                    {
                        DataContextType = DataAccess.Repository.Enums.DataContextTypes.File,
                        URI = arg
                    };
                }
                
                if (cmdArgDict.ContainsKey("performancedb"))
                {
                    Static.PerformanceDbFileLocation = cmdArgDict.GetValue("performancedb");
                }

                if (cmdArgDict.ContainsKey("noexpire"))
                {
                    var quanotoUser = AppService.GetInstance().ServiceProvider.GetService<IQuanotoUser>();
                    quanotoUser!.NoTokenExpire = cmdArgDict.GetValue("noexpire") == "true";
                }

                if (cmdArgDict.ContainsKey("userrole"))
                {
                    var quanotoUser = AppService.GetInstance().ServiceProvider.GetService<IQuanotoUser>();
                    quanotoUser!.AccountTypeOverride = cmdArgDict.GetValue("userrole");
                }

                if (cmdArgDict.ContainsKey("noencryption"))
                {
                    var quanotoUser = AppService.GetInstance().ServiceProvider.GetService<IQuanotoUser>();
                    quanotoUser!.NoEncryption = cmdArgDict.GetValue("noencryption") == "true";
                }
            }
        }

        private static void ValidateDirectories()
        {
            List<string> folders = new List<string>();
            AppSettings appSettings = AppService.GetInstance().GetAppSettings();

            folders.Add(StaticData.DefaultAEFLocation);
            folders.Add(StaticData.DefaultJobDatabaseBackupFileLocation);

            // Handling AEFLocation
            if (System.IO.Path.IsPathRooted(appSettings.AEFLocation))
            {
                folders.Add(appSettings.AEFLocation);
            }
            else if (!System.IO.Path.IsPathRooted(appSettings.AEFLocation))
            {
                folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appSettings.AEFLocation));
            }

            // Handling JobDatabaseBackupFileLocation
            if (System.IO.Path.IsPathRooted(appSettings.JobDatabaseBackupFileLocation))
            {
                folders.Add(appSettings.JobDatabaseBackupFileLocation);
            }
            else if (!System.IO.Path.IsPathRooted(appSettings.JobDatabaseBackupFileLocation))
            {
                folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appSettings.JobDatabaseBackupFileLocation));
            }

            // Handling BrowseDatabaseLocation
            if (System.IO.Path.IsPathRooted(appSettings.BrowseDatabaseLocation))
            {
                folders.Add(appSettings.BrowseDatabaseLocation);
            }
            else if (!System.IO.Path.IsPathRooted(appSettings.BrowseDatabaseLocation))
            {
                folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appSettings.BrowseDatabaseLocation));
            }

            // Handling ReportLocation
            if (System.IO.Path.IsPathRooted(appSettings.ReportLocation))
            {
                folders.Add(appSettings.ReportLocation);
            }
            else if (!System.IO.Path.IsPathRooted(appSettings.ReportLocation))
            {
                folders.Add(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appSettings.ReportLocation));
            }

            // ensure directories exist
            foreach (var folder in folders)
            {
                if (!string.IsNullOrWhiteSpace(folder))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(folder);
                    }
                    catch
                    {
                        // If creation fails, leave the setting as recorded.
                    }
                }
            }
        }

        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TextBox textBox)
                textBox.SelectAll();
        }
    }
}
