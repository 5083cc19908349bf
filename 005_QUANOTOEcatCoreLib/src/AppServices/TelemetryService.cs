/*
 * Posts telemetry events to the cloud API through four static methods that share one pattern: get
 * an IEcatCloudApi from DataService with the given service provider, fill an event model,
 * serialize it to JSON with Newtonsoft as the EventDetail of a TelemetryRecords, tag it with the
 * event type name, a UTC timestamp and an email, and send it with CreateTelemetryRecordAsync. Each
 * method is async void, so the caller continues once the first await is reached and cannot observe
 * when or whether the post finished. Any exception inside the try, including a failed post, is
 * logged through Serilog and not rethrown.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.EcatCloud.Sdk;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace QUANOTO.Ecat.CoreLib.AppServices;
public static class TelemetryService
{
    /// <summary>
    /// Login events read Email, Roles and Device from user.AuthedInfo, so a null user or AuthedInfo
    /// throws inside the try and is only logged; the record's type is EventTypeEnum.PostDev rather
    /// than a login-specific value.
    /// </summary>
    public static async void SendLoginTelemetryAsync(IQuanotoUser user, IAppSettings appSettings, IServiceProvider serviceProvider)
    {
        try
        {
            IEcatCloudApi ecatCloudApiRepository = DataService.GetEcatCloudApiRepository(serviceProvider);

            LoginEventModel loginEvent = new()
            {
                IsAuthenticated = user.IsAuthenticated,
                Status = user.Status,
                ExpireDate = user.ExpireDate,
                UserName = user.AuthedInfo.Email,
                Role = user.AuthedInfo.Roles,
                Device = user.AuthedInfo.Device,
                EventDateTime = DateTime.Now,
                PriceVersion = "372.1",
                BuildVersion = appSettings.AppVersion,
            };

            // The model holds local time from DateTime.Now while the record carries
            // DateTime.UtcNow, so the two timestamps differ by the machine's UTC offset.
            TelemetryRecords telemetryRecords = new()
            {
                EventDetail = JsonConvert.SerializeObject(loginEvent),
                EventType = (EventTypeEnum.PostDev).ToString(),
                EventDateTime = DateTime.UtcNow,
                EmailAddress = user.AuthedInfo.Email
            };
            // Awaiting here means a failed post surfaces as an exception in this try and is logged
            // rather than lost.
            await ecatCloudApiRepository.CreateTelemetryRecordAsync(telemetryRecords);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[TelemetryService] Error when posting the telemetry.");
        }
    }

    /// <summary>
    /// Captures the message, stack trace and inner exception's message; the ?. leaves
    /// InnerErrorMessage null when there is no inner exception, and fs and oc default to null and
    /// are serialized as such.
    /// </summary>
    public static async void SendErrorTelemetryAsync(Exception exception, string email, string classMethodName, IAppSettings appSettings, IServiceProvider serviceProvider, string fs = null, string oc = null)
    {
        try
        {
            IEcatCloudApi ecatCloudApiRepository = DataService.GetEcatCloudApiRepository(serviceProvider);

            ErrorEventModel errorEvent = new()
            {
                ErrorMessage = exception.Message,
                ErrorStackTrace = exception.StackTrace,
                InnerErrorMessage = exception.InnerException?.Message,
                BuildVersion = appSettings.AppVersion,
                PriceVersion = "372.1",
                ClassMethodName = classMethodName,
                EventDateTime = DateTime.Now,
                FeatureString = fs,
                OperatingConditions = oc
            };

            TelemetryRecords telemetryRecords = new()
            {
                EventDetail = JsonConvert.SerializeObject(errorEvent),
                EventType = (EventTypeEnum.Error).ToString(),
                EventDateTime = DateTime.UtcNow,
                EmailAddress = email
            };
            await ecatCloudApiRepository.CreateTelemetryRecordAsync(telemetryRecords);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[TelemetryService] Error when posting the telemetry.");
        }
    }

    public static async void SendWarningTelemetryAsync(string message, string email, string classMethodName, IAppSettings appSettings, IServiceProvider serviceProvider, string fs = null, string oc = null)
    {
        try
        {
            IEcatCloudApi ecatCloudApiRepository = DataService.GetEcatCloudApiRepository(serviceProvider);

            // Unlike the login and error models, the warning model gets no EventDateTime, so the
            // record's UTC time is the only timestamp.
            WarningEventModel warningEvent = new()
            {
                WarningMessage = message,
                BuildVersion = appSettings.AppVersion,
                PriceVersion = "372.1",
                ClassMethodName = classMethodName,
                FeatureString = fs,
                OperatingConditions = oc
            };

            TelemetryRecords telemetryRecords = new()
            {
                EventDetail = JsonConvert.SerializeObject(warningEvent),
                EventType = (EventTypeEnum.Warning).ToString(),
                EventDateTime = DateTime.UtcNow,
                EmailAddress = email
            };

            await ecatCloudApiRepository.CreateTelemetryRecordAsync(telemetryRecords);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[TelemetryService] Error when posting the telemetry.");
        }
    }

    public static async void SendInfoTelemetryAsync(string message, string email, string classMethodName, IAppSettings appSettings, IServiceProvider serviceProvider, string fs = null, string oc = null)
    {
        try
        {
            IEcatCloudApi ecatCloudApiRepository = DataService.GetEcatCloudApiRepository(serviceProvider);

            // Builds the same fields as the warning model, with InfoMessage instead; the record
            // below is tagged EventTypeEnum.Info.
            InfoEventModel warningEvent = new()
            {
                InfoMessage = message,
                BuildVersion = appSettings.AppVersion,
                PriceVersion = "372.1",
                ClassMethodName = classMethodName,
                FeatureString = fs,
                OperatingConditions = oc
            };

            TelemetryRecords telemetryRecords = new()
            {
                EventDetail = JsonConvert.SerializeObject(warningEvent),
                EventType = (EventTypeEnum.Info).ToString(),
                EventDateTime = DateTime.UtcNow,
                EmailAddress = email
            };

            await ecatCloudApiRepository.CreateTelemetryRecordAsync(telemetryRecords);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[TelemetryService] Error when posting the telemetry.");
        }
    }

}
