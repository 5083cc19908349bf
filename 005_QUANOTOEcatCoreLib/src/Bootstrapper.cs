/*
 * Sets up the application's dependency injection at startup. Configure finds the folder that holds
 * appsettings.json, loads that file into a configuration and binds it onto the shared AppSettings
 * instance. It then registers that object and its order, print and window sections as singletons,
 * alongside logging. The loaded configuration is kept in a static field, so Configuration stays
 * null until Configure has run.
 */
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.IO;
using System.Reflection;
using Serilog;

namespace QUANOTO.Ecat.CoreLib;

public class Bootstrapper
{
	private static IConfiguration _configuration;

	public static IConfiguration Configuration => _configuration;

    private static IConfiguration AddConfiguration(string path, string settingsFile)
	{
		// AddJsonFile is not marked optional here, so Build throws if the settings file is
		// missing.
		var builder = new ConfigurationBuilder()
			.SetBasePath(path)
			.AddJsonFile(settingsFile);
		var config = builder.Build();

		return config;
	}

    /// <summary>
    /// Builds the same kind of configuration as AddConfiguration but only returns it; nothing is
    /// stored or registered.
    /// </summary>
    public static IConfiguration ConfigureLogger(string path, string settingsFile)
    {
        var builder = new ConfigurationBuilder()
            .SetBasePath(path)
            .AddJsonFile(settingsFile);
        
        var config = builder.Build();

        return config;
    }

    public static ServiceCollection Configure()
	{
		var settingsFile = "appsettings.json";
		var path = GetSettingsPath(settingsFile);

		var instance = AppService.GetInstance();
		// Each call replaces the service collection held by the AppService instance.
		instance.ServiceCollection = new ServiceCollection();

        instance.ServiceCollection.AddSingleton<ILoggerFactory>
        (
            LoggerFactory.Create
            (
                builder => builder.AddSerilog(dispose: true)
            )
        );

        _configuration = AddConfiguration(path, settingsFile);
		var appSettings = QUANOTO.Ecat.CoreLib.Configuration.AppSettings.GetInstance();
		_configuration.Bind(appSettings);

		// AddLogging registers its factory with TryAdd, so the Serilog-backed factory added above
		// stays the one that is resolved.
		instance.ServiceCollection.AddLogging();
		instance.ServiceCollection.AddSingleton<IConfiguration>(_configuration);
		instance.ServiceCollection.AddSingleton<IAppSettings>(appSettings);
		instance.ServiceCollection.AddSingleton<IOrderSettings>(appSettings.OrderSettings);
		instance.ServiceCollection.AddSingleton<IPrintSettings>(appSettings.PrintSettings);
		instance.ServiceCollection.AddSingleton<IWindowSettings>(appSettings.WindowSettings);

		// Example: if the file was found under the local application data root, an empty Path
		// becomes that folder combined with appsettings.json.
		if (appSettings.Path == null || appSettings.Path.Length == 0)
		{
			appSettings.Path = Path.Combine(path, settingsFile);
		}

		return instance.ServiceCollection;
	}

	private static string GetSettingsPath(string settingsFile)
	{
		string settingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StaticData.RootDirectory;
		if (!File.Exists(Path.Combine(settingsFolder, settingsFile)))
		{
			settingsFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}
		return settingsFolder;
	}
}
