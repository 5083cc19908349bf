/*
 * Checks how Bootstrapper.Configure picks and binds the settings file, and that a freshly written
 * user configuration plus the built databases pass the installation check. Both tests run in a
 * temporary data home and reset the AppSettings singleton before each Configure call and again at
 * the end. AppSettings, AppService and DataService hold process-wide state that the other tests in
 * the same collection read, so none of it may be left behind.
 */
using InitialConfiguration;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.Ecat.Conversion;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.Interfaces;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Infrastructure;

/// <summary>
/// Tests in one xUnit collection never run in parallel, so these static singletons are never
/// changed by two tests at once.
/// </summary>
[Collection("CoreLibProcessState")]
public class BootstrapperTests
{
    [Fact]
    public void Configure_binds_the_users_appsettings_json_else_the_one_beside_the_program()
    {
        using var home = new TempDataHome();

        // No per-user file: the settings shipped beside the program are read.
        AppSettings.UpdateInstance(new AppSettings());
        // A fresh instance is installed before each call, so the asserted Path and values come
        // only from this Configure run.
        Bootstrapper.Configure();
        // With no per-user file, the bound path is appsettings.json in AppContext.BaseDirectory,
        // and ProgramName "eCat" comes from that shipped file.
        Assert.Equal(Path.Combine(AppContext.BaseDirectory, "appsettings.json"), AppSettings.GetInstance().Path);
        Assert.Equal("eCat", AppSettings.GetInstance().ProgramName);

        // When this per-user file exists under the home's QUANOTO folder, it is bound instead of
        // the program's copy.
        string userFile = Path.Combine(home.Dir, "QUANOTO", "appsettings.json");
        Directory.CreateDirectory(Path.GetDirectoryName(userFile)!);
        File.WriteAllText(userFile, """
            {
              "Altitude": 1200, "Country": "CAN", "LoginName": "ann@rep.test", "RunOrderRecovery": true,
              "OrderSettings": { "SBR": true, "DCStartDate": 30 },
              "PrintSettings": { "Worksheet": true, "PrintToPdf": false },
              "WindowSettings": { "Width": 1600, "ErrorColor": "ErrorColor2" },
              "SortSettings": { "JobSortOrder": "JobName desc", "KeepSelectedUnit": true }
            }
            """);
        AppSettings.UpdateInstance(new AppSettings());
        // Configure returns the service collection; building it and giving it to AppService lets
        // GetAppSettings resolve through the container, as the app does.
        using var provider = Bootstrapper.Configure().BuildServiceProvider();
        AppService.GetInstance().ServiceProvider = provider;

        var settings = AppService.GetInstance().GetAppSettings();
        // The static instance, AppService's answer and the container's IAppSettings are one
        // object, and each section interface resolves to that object's nested section, so a change
        // made through any of them is seen by all.
        Assert.Same(AppSettings.GetInstance(), settings);
        Assert.Same(settings, provider.GetRequiredService<IAppSettings>());
        Assert.Equal(userFile, settings.Path);
        Assert.Equal((1200, "CAN", "ann@rep.test"), (settings.Altitude, settings.Country, settings.LoginName));
        // The file says true, yet the asserted value is false: RunOrderRecovery is not taken from
        // the per-user file.
        Assert.False(settings.RunOrderRecovery);
        Assert.Same(settings.OrderSettings, provider.GetRequiredService<IOrderSettings>());
        Assert.Equal((true, 30), (settings.OrderSettings.SBR, settings.OrderSettings.DCStartDate));
        Assert.Same(settings.PrintSettings, provider.GetRequiredService<IPrintSettings>());
        Assert.Equal((true, false), (settings.PrintSettings.Worksheet, settings.PrintSettings.PrintToPdf));
        Assert.Equal((1600d, "ErrorColor2"), (provider.GetRequiredService<IWindowSettings>().Width, settings.WindowSettings.ErrorColor));
        Assert.Equal(("JobName desc", true), (settings.SortSettings.JobSortOrder, settings.SortSettings.KeepSelectedUnit));
        // Clearing the provider and the instance hands the next test in the collection a clean
        // state.
        AppService.GetInstance().ServiceProvider = null;
        AppSettings.UpdateInstance(new AppSettings());
    }

    [Fact]
    public void A_fresh_install_finds_the_built_databases_where_the_first_start_points_the_settings()
    {
        using var home = new TempDataHome();
        // RootDirectory points at the same folder that the per-user settings live in, so the
        // converter writes into the temporary home.
        StaticConfigData.RootDirectory = Path.Combine(home.Dir, "QUANOTO");

        // The first start writes the user's settings; the install step copies the built databases
        // beside them, under the names the build gives them.
        new UserConfigConverter().Execute().Wait();
        // File.Copy without overwrite throws if a file already has the name, so the home must
        // start without these databases.
        foreach (var db in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data"), "*.db"))
            File.Copy(db, Path.Combine(home.Dir, "QUANOTO", Path.GetFileName(db)));
        AppSettings.UpdateInstance(new AppSettings());
        Bootstrapper.Configure();
        // The contexts that Configure left are disposed and cleared before the check, and cleared
        // again after it, so neither open connections nor this home's files carry into the next
        // test.
        DataService.Dispose();
        DataService.EcatDataContext = DataService.OrdersDataContext = DataService.CacheDataContext = null;

        // Passes only if the settings written by the converter name the databases that were copied
        // beside them.
        Assert.True(AppSettingValidations.IsValidInstallation());
        DataService.EcatDataContext = DataService.OrdersDataContext = DataService.CacheDataContext = null;
        AppSettings.UpdateInstance(new AppSettings());
    }
}
