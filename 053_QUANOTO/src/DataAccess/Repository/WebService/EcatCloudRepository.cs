/*
 * Wraps an injected IEcatHttpService as the IEcatCloudApi implementation for forecasting jobs,
 * telemetry, version records, CRM regional-manager data, national accounts, settings, change
 * checks, secrets and job shares. Creating, deleting and updating forecasting jobs, and creating
 * telemetry, send no request here. Each of these builds a command with a new GUID, a UTC timestamp
 * and a relative URI, wraps it in a PostTask tagged with a PostTaskEnum, passes it to
 * FileHelper.CreateFile and returns an already completed task. Every other method sends a relative
 * path, built by placing its arguments into path segments or a query string, through the HTTP
 * service. On a non-success status a method may return null, an empty list, zero, a default
 * object, false or an empty string, may throw, or may hand back the raw response. The only state
 * is the HTTP service reference, and no call order is required.
 */
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Contracts.Request;
using QUANOTO.EcatCloud.Sdk;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Json;

namespace QUANOTO.DataAccess.Repository.WebService;

/// <summary>
/// Provides methods to interact with the EcatCloud API for managing forecasting jobs, snapshots, and regional manager account IDs.
/// </summary>
public class EcatCloudRepository : IEcatCloudApi
{
    /// <summary>
    /// Every direct GET, POST, PUT and DELETE in this class goes through this one dependency, and
    /// the queued write methods never use it. The constructor is the only place it is assigned; the
    /// null-forgiving initializer only silences the nullable warning until then.
    /// </summary>
    private readonly IEcatHttpService _ecatHttpService = null!;

    /// <summary>
    /// Initializes a new instance of the EcatCloudRepository class using the specified EcatHttpService for
    /// communication.
    /// </summary>
    /// <param name="ecatHttpService">The HTTP service used to send requests and receive responses from the eCAT Cloud API. Cannot be null.</param>
    public EcatCloudRepository(IEcatHttpService ecatHttpService)
    {
        // The reference is stored as given. The class keeps no other fields, so an instance holds
        // nothing between calls except this service.
        _ecatHttpService = ecatHttpService;
    }


    #region Forcasting Methods

    #region Create Methods

    /// <inheritdoc />
    public Task CreateSnapshotJob(ForecastingSnapshotJob snapshotJob, CancellationToken token = default)
    {
        // This queues a command instead of posting it. Each call gets its own CommandId. The
        // relative URI, which asks for api-version=3, is stored in the command for whatever
        // processes the queued task later. This method never reads the cancellation token.
        var submitSnapShotJob = new SubmitSnapShotJob
        {
            CommandId = Guid.NewGuid(),
            TimeStamp = DateTime.UtcNow,
            URI = "api/snapshotjobs?api-version=3",
            SnapshotJob = snapshotJob
        };

        // Logging Post Task for later processing
        var postTask = new PostTask
        {
            PostTaskEnum = PostTaskEnum.SubmitSnapShotJob,
            PayLoad = submitSnapShotJob,
            TimeStamp = DateTime.UtcNow
        };

        // Because the method is not async, any exception from CreateFile reaches the caller
        // directly rather than inside a task. A completed task only means the envelope was handed
        // to FileHelper, not that the service accepted the job.
        FileHelper.CreateFile(postTask);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task CreateWorkingJob(ForecastingWorkingJob workingJob, CancellationToken token = default)
    {
        // This follows the same queuing pattern as CreateSnapshotJob, with the working-job route
        // at api-version=3 and the SubmitWorkingJob tag on the envelope.
        var submitWorkingJob = new SubmitWorkingJob
        {
            CommandId = Guid.NewGuid(),
            TimeStamp = DateTime.UtcNow,
            URI = "api/workingjobs?api-version=3",
            WorkingJob = workingJob
        };

        // Logging Post Task for later processing
        var postTask = new PostTask
        {
            PostTaskEnum = PostTaskEnum.SubmitWorkingJob,
            PayLoad = submitWorkingJob,
            TimeStamp = DateTime.UtcNow
        };

        FileHelper.CreateFile(postTask);
        return Task.CompletedTask;
    }

    #endregion Create Methods

    #region Delete Methods

    /// <inheritdoc />
    public Task DeleteSnapshotJob(string jobUniqueId, CancellationToken token = default)
    {
        // A delete reuses the submit command type with an empty ForecastingSnapshotJob as its
        // body. The target comes only from the URI: id abc gives api/snapshotjobs/abc, with no
        // api-version query. The DeleteSnapShotJob tag is what marks it as a delete rather than a
        // create.
        var submitSnapShotJob = new SubmitSnapShotJob
        {
            CommandId = Guid.NewGuid(),
            TimeStamp = DateTime.UtcNow,
            URI = "api/snapshotjobs/" + jobUniqueId,
            SnapshotJob = new ForecastingSnapshotJob()
        };

        // Logging Post Task for later processing
        var postTask = new PostTask
        {
            PostTaskEnum = PostTaskEnum.DeleteSnapShotJob,
            PayLoad = submitSnapShotJob,
            TimeStamp = DateTime.UtcNow
        };

        FileHelper.CreateFile(postTask);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task DeleteWorkingJob(string jobUniqueId, CancellationToken token = default)
    {
        // This mirrors DeleteSnapshotJob. An empty ForecastingWorkingJob is the body, the id is
        // appended to api/workingjobs/, and the DeleteWorkingJob tag marks the envelope.
        var submitWorkingJob = new SubmitWorkingJob
        {
            CommandId = Guid.NewGuid(),
            TimeStamp = DateTime.UtcNow,
            URI = "api/workingjobs/" + jobUniqueId,
            WorkingJob = new ForecastingWorkingJob()
        };

        // Logging Post Task for later processing
        var postTask = new PostTask
        {
            PostTaskEnum = PostTaskEnum.DeleteWorkingJob,
            PayLoad = submitWorkingJob,
            TimeStamp = DateTime.UtcNow
        };

        FileHelper.CreateFile(postTask);
        return Task.CompletedTask;
    }

    #endregion Delete Methods

    #region Get Methods

    /// <inheritdoc />
    public async Task<List<ForecastingWorkingJob>?> GetAllWorkingJobs(CancellationToken token = default)
    {
        // The body is read as a JSON list only when the status is a success; any other status
        // returns null. Callers must therefore tell null (the request did not succeed) apart from
        // an empty list (no jobs).
        var result = await _ecatHttpService.Get("api/workingjobs", token);
        List<ForecastingWorkingJob>? results = null;
        if (result.IsSuccessStatusCode)
        {
            results = await result.Content.ReadFromJsonAsync<List<ForecastingWorkingJob>>();
        }
        return results;
    }

    /// <inheritdoc />
    public async Task<List<ForecastingSnapshotJob>?> GetAllSnapshotJobs(bool usePreviousMonthsForecasting = false, CancellationToken token = default)
    {
        // The interpolated constant is just api/snapshotjobs. The bool becomes a path segment
        // through its ToString, so false gives api/snapshotjobs/False?api-version=2.0. Snapshot
        // reads use api-version 2.0, while the queued snapshot writes use 3.
        var result = await _ecatHttpService.Get($"{"api/snapshotjobs"}/{usePreviousMonthsForecasting}?api-version=2.0", token);

        List<ForecastingSnapshotJob>? results = null;
        if (result.IsSuccessStatusCode)
        {
            results = await result.Content.ReadFromJsonAsync<List<ForecastingSnapshotJob>>();
        }
        return results;
    }

    /// <inheritdoc />
    public async Task<ForecastingSnapshotJob?> GetSnapshotJobByJobUniqueId(string jobUniqueId, bool usePreviousMonthsForecasting = false, CancellationToken token = default)
    {
        // The id and the flag are two consecutive segments after JobUniqueId/. For example, id abc
        // with true gives api/snapshotjobs/JobUniqueId/abc/True?api-version=2.0. A non-success
        // status returns null.
        var result = await _ecatHttpService.Get($"{"api/snapshotjobs/JobUniqueId/"}{jobUniqueId}/{usePreviousMonthsForecasting}?api-version=2.0", token);

        ForecastingSnapshotJob? returned = null;
        if (result.IsSuccessStatusCode)
        {
            returned = await result.Content.ReadFromJsonAsync<ForecastingSnapshotJob>();
        }
        return returned;
    }

    /// <inheritdoc />
    public async Task<List<ForecastingSnapshotJob>?> GetSnapshotJobsByForecasterEmail(string forecasterEmail, bool usePreviousMonthsForecasting = false, CancellationToken token = default)
    {
        // The email is inserted into the path as given and followed by the flag segment. A
        // non-success status returns null, as in the other snapshot reads.
        var result = await _ecatHttpService.Get($"{"api/snapshotjobs/ForecasterEmail/"}{forecasterEmail}/{usePreviousMonthsForecasting}?api-version=2.0", token);

        List<ForecastingSnapshotJob>? results = null;
        if (result.IsSuccessStatusCode)
        {
            results = await result.Content.ReadFromJsonAsync<List<ForecastingSnapshotJob>>();
        }
        return results;
    }

    /// <inheritdoc />
    public async Task<List<ForecastingSnapshotJob>?> GetSnapshotJobsByRepAccountIdsCSV(string repNumbers, bool usePreviousMonthsForecasting = false, CancellationToken token = default)
    {
        // repNumbers goes into the path unchanged as one segment. This method neither splits it
        // nor joins it, so any comma-separated form must already be built by the caller.
        var result = await _ecatHttpService.Get($"{"api/snapshotjobs/RepNumberList/"}{repNumbers}/{usePreviousMonthsForecasting}?api-version=2.0", token);

        List<ForecastingSnapshotJob>? results = null;
        if (result.IsSuccessStatusCode)
        {
            results = await result.Content.ReadFromJsonAsync<List<ForecastingSnapshotJob>>();
        }
        return results;
    }

    /// <inheritdoc />
    public async Task<ForecastingWorkingJob?> GetWorkingJobByJobUniqueId(string jobUniqueId, CancellationToken token = default)
    {
        // Working-job reads carry no api-version and no previous-months flag, unlike the snapshot
        // reads. A non-success status returns null.
        var result = await _ecatHttpService.Get("api/workingjobs/JobUniqueId/" + jobUniqueId, token);
        ForecastingWorkingJob? resturned = null;
        if (result.IsSuccessStatusCode)
        {
            resturned = await result.Content.ReadFromJsonAsync<ForecastingWorkingJob>();
        }
        return resturned;
    }

    /// <inheritdoc />
    public async Task<List<ForecastingWorkingJob>?> GetWorkingJobsByForecasterEmail(string forecasterEmail, CancellationToken token = default)
    {
        // The email is appended as given. The null-on-failure behaviour matches the other
        // working-job reads.
        var result = await _ecatHttpService.Get("api/workingjobs/ForecasterEmail/" + forecasterEmail, token);
        List<ForecastingWorkingJob>? results = null;
        if (result.IsSuccessStatusCode)
        {
            results = await result.Content.ReadFromJsonAsync<List<ForecastingWorkingJob>>();
        }
        return results;
    }

    /// <inheritdoc />
    public async Task<List<ForecastingWorkingJob>?> GetWorkingJobsByRepAccountIdsCSV(string repNumbers, CancellationToken token = default)
    {
        // The rep number string is passed through as one path segment, exactly as in the snapshot
        // variant but without the flag or version.
        var result = await _ecatHttpService.Get("api/workingjobs/RepNumberList/" + repNumbers, token);
        List<ForecastingWorkingJob>? results = null;
        if (result.IsSuccessStatusCode)
        {
            results = await result.Content.ReadFromJsonAsync<List<ForecastingWorkingJob>>();
        }
        return results;
    }

    #endregion Get Methods

    #region Update Methods

    /// <inheritdoc />
    public Task UpdateSnapshotJob(IEnumerable<UpdateSnapshotReguest_V2> requests, CancellationToken token = default)
    {
        // The whole batch becomes one command with one CommandId, so all requests are queued
        // together in a single envelope rather than one envelope per request. The target route is
        // the version 3.0 update endpoint.
        var submitUpdateSnapshotReguest = new SubmitUpdateSnapshotReguest
        {
            CommandId = Guid.NewGuid(),
            TimeStamp = DateTime.UtcNow,
            URI = "api/snapshotjobs/UpdateSnapshotJobV3?api-version=3.0",
            UpdateSnapshotJobs = requests
        };

        // Logging Post Task for later processing
        var postTask = new PostTask
        {
            PostTaskEnum = PostTaskEnum.SubmitUpdateSnapshotReguest,
            PayLoad = submitUpdateSnapshotReguest,
            TimeStamp = DateTime.UtcNow
        };

        // As with the other queued writes, the returned completed task only means FileHelper
        // received the envelope.
        FileHelper.CreateFile(postTask);
        return Task.CompletedTask;
    }

    #endregion Put Methods

    #endregion Forcasting Methods

    /// <inheritdoc />
    public async Task<int> GetCurrentApprovalLevel(string forecasterEmail, string managedOfficeIdsCSV, string regionAccountIdsCSV, int userLevel, CancellationToken token = default)
    {
        // Four values fill consecutive path segments in a fixed order: email, office ids, region
        // ids, then level. For example, userLevel 2 ends the path with /2?api-version=2.0. Both
        // CSV arguments are inserted unchanged.
        var result = await _ecatHttpService.Get($"{"api/snapshotjobs/CurrentApprovalLevel/"}{forecasterEmail}/{managedOfficeIdsCSV}/{regionAccountIdsCSV}/{userLevel}?api-version=2.0", token);

        if (result.IsSuccessStatusCode)
        {
            // ReadAsAsync with a runtime Type returns object, which is why the cast to int is
            // needed. A non-success status maps to 0, so the caller cannot tell a level of 0 from
            // a failed call.
            return (int)await result.Content.ReadAsAsync(typeof(int));
        }
        else
        {
            return 0;
        }
    }

    #region Telemetry Records delegated methods

    /// <inheritdoc />
    public Task CreateTelemetryRecordAsync(TelemetryRecords telemetryRecord, CancellationToken token = default)
    {
        // Telemetry creation is queued in the same way as the forecasting writes, under the
        // SubmitTelemetry tag, and its URI has no api-version.
        var submitTelemetry = new SubmitTelemetry
        {
            CommandId = Guid.NewGuid(),
            TimeStamp = DateTime.UtcNow,
            URI = "api/telemetryrecords",
            Telemetry = telemetryRecord
        };
        
        //Logging Post Task for later processing
        var postTask = new PostTask
        {
            PostTaskEnum = PostTaskEnum.SubmitTelemetry,
            PayLoad = submitTelemetry,
            TimeStamp = DateTime.UtcNow
        };
        
        FileHelper.CreateFile(postTask);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public async Task<List<TelemetryRecords>> GetTelemetryRecordsByEmailAddressAsync(string emailAddress, CancellationToken token = default)
    {
        // Telemetry reads return a new empty list on a non-success status instead of null, unlike
        // the forecasting reads above.
        var response = await _ecatHttpService.Get("api/telemetryrecords/GetTelemetryRecordsByEmailAddress/" + emailAddress, token);
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadFromJsonAsync<List<TelemetryRecords>>();
        }
        else
        {
            return new List<TelemetryRecords>();
        }
    }

    /// <inheritdoc />
    public async Task<List<TelemetryRecords>> GetTelemetryRecordsByEventTypeAsync(string eventType, CancellationToken token = default)
    {
        // The event type is appended as given as the final path segment, and the same empty-list
        // fallback applies.
        var response = await _ecatHttpService.Get("api/telemetryrecords/GetTelemetryRecordsByEventType/" + eventType, token);
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadFromJsonAsync<List<TelemetryRecords>>();
        }
        else
        {
            return new List<TelemetryRecords>();
        }
    }

    /// <inheritdoc />
    public async Task<List<TelemetryRecords>> GetTelemetryRecordsByEventDateTimeAsync(DateTime eventDateTime, CancellationToken token = default)
    {
        // The DateTime is formatted as a sortable invariant-culture value when it is interpolated,
        // so the path segment does not depend on the machine's culture settings.
        var response = await _ecatHttpService.Get($"{"api/telemetryrecords/GetTelemetryRecordsByEventDateTime/"}{eventDateTime.ToString("s", CultureInfo.InvariantCulture)}", token);
        // A non-success status again yields an empty list rather than an exception.
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadFromJsonAsync<List<TelemetryRecords>>();
        }
        else
        {
            return new List<TelemetryRecords>();
        }
    }

    /// <inheritdoc />
    public async Task<List<TelemetryRecords>> GetTelemetryByDateRangeAndEventType(string eventType, DateTime startDate, DateTime endDate, CancellationToken token = default)
    {
        // Both dates use the same invariant formatting as above, placed after the event
        // type in the path.
        var response = await _ecatHttpService.Get($"{"api/telemetryrecords/GetByDateRangeAndEventType/"}{eventType}/{startDate.ToString("s", CultureInfo.InvariantCulture)}/{endDate.ToString("s", CultureInfo.InvariantCulture)}", token);
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadFromJsonAsync<List<TelemetryRecords>>();
        }
        else
        {
            return new List<TelemetryRecords>();
        }
    }

    /// <inheritdoc />
    public async Task<List<TelemetryRecords>> GetAllTelemetryRecordsAsync(CancellationToken token = default)
    {
        // This read has no filter and returns every telemetry record, with the same empty-list
        // fallback.
        var response = await _ecatHttpService.Get("api/telemetryrecords", token);
        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadFromJsonAsync<List<TelemetryRecords>>();
        }
        else
        {
            return new List<TelemetryRecords>();
        }
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> ArchiveTelemetryRecordsByDateRange(DateTime startDate, DateTime endDate, CancellationToken token = default)
    {
        // Although it archives, this call is sent as a GET. The response is returned unread, so
        // checking the status and disposing of the message are left to the caller. Both dates use
        // the sortable yyyy-MM-ddTHH:mm:ss pattern.
        var response = await _ecatHttpService.Get($"{"api/telemetryrecords/ArchiveTelemetryRecords/"}{startDate.ToString("s", CultureInfo.InvariantCulture)}/{endDate.ToString("s", CultureInfo.InvariantCulture)}", token);
        return response;
    }

    #endregion

    #region ForecastingGetControllerMethods

    /// <inheritdoc />
    public async Task<EcatVersion> GetEcatVersion(CancellationToken token = default)
    {
        // The version is read with ReadAsAsync on success.
        var response = await _ecatHttpService.Get("api/ecatversion", token);
        if (response.IsSuccessStatusCode)
        {
            var ecatver = await response.Content.ReadAsAsync<EcatVersion>();
            return ecatver;
        }
        // On a non-success status a default-constructed EcatVersion is returned instead of null. A
        // failure shows up only as that object's default values.
        return new EcatVersion();
    }

    #endregion

    #region Ecat Version

    /// <inheritdoc />
    public async Task<bool> InsertEcatVersion(int release, int patch, int minOrderPatch, CancellationToken token = default)
    {
        // The three numbers travel only in the path, with a null body; for example, 5, 2, 1 posts
        // to api/ecatversion/5/2/1. The result reports only whether the status was a success, and
        // the response content is ignored.
        var response = await _ecatHttpService.Post($"{"api/ecatversion/"}{release}/{patch}/{minOrderPatch}", null, token);
        if (response.IsSuccessStatusCode)
        {
            return true;
        }
        else { return false; }
    }

    /// <inheritdoc />
    public async Task<bool> UpdateEcatVersion(int release, int patch, int minOrderPatch, CancellationToken token = default)
    {
        // This has the same shape as InsertEcatVersion, but the path is under
        // api/ecatversion/update/.
        var response = await _ecatHttpService.Post($"{"api/ecatversion/update/"}{release}/{patch}/{minOrderPatch}", null, token);
        if (response.IsSuccessStatusCode)
        {
            return true;
        }
        else { return false; }
    }

    #endregion

    #region CRM Data

    /// <inheritdoc />
    public async Task<bool> CreateRegionalManagerAccountIds(List<RegionalManagerAccountId> regionalManagerAccountIds, CancellationToken token = default)
    {
        // The list is passed as the POST body and serialized by the HTTP service. Only the success
        // of the status is reported back.
        var response = await _ecatHttpService.Post("api/crmdata/CreateRegionalManagerAccountIds", regionalManagerAccountIds, token);
        if (response.IsSuccessStatusCode)
        {
            return true;
        }
        else { return false; }
    }

    /// <inheritdoc />
    public async Task<RegionalManagerAccountIdV2?> GetRegionManagerByAccountId(string accountId, CancellationToken token = default)
    {
        // A non-success status yields an empty RegionalManagerAccountIdV2 rather than null, even
        // though the return type allows null. Callers must inspect its contents to tell a failure
        // from a found record.
        var response = await _ecatHttpService.Get("api/crmdata/GetRegionalManagerByAccountId/" + accountId + "?api-version=2", token);

        if (response.IsSuccessStatusCode)
        {
            var returned = await response.Content.ReadAsAsync<RegionalManagerAccountIdV2>();
            return returned;
        }
        else { return new RegionalManagerAccountIdV2(); }
    }

    /// <inheritdoc />
    public async Task<RegionalManagerAccountIdV2?> GetRegionManagerByEmail(string email, CancellationToken token = default)
    {
        // This is the email-keyed twin of GetRegionManagerByAccountId: the email is appended as
        // given, with the same api-version=2 query and the same empty-object fallback.
        var response = await _ecatHttpService.Get("api/crmdata/GetRegionalManagerByEmail/" + email + "?api-version=2", token);

        if (response.IsSuccessStatusCode)
        {
            var returned = await response.Content.ReadAsAsync<RegionalManagerAccountIdV2>();
            return returned;
        }
        else { return new RegionalManagerAccountIdV2(); }
    }

    /// <inheritdoc />
    public async Task<bool> UpdateRegionalManagerAccountIds(List<RegionalManagerAccountId> regionalManagerAccountIds, CancellationToken token = default)
    {
        // The update sends the same list type as the create. The route keeps its trailing slash
        // exactly as written.
        var response = await _ecatHttpService.Post("api/crmdata/update/", regionalManagerAccountIds, token);
        if (response.IsSuccessStatusCode)
        {
            return true;
        }
        else { return false; }
    }

    /// <inheritdoc />
    public async Task<List<RegionalManagerAccountIdV2>> GetAllRegionManagerByAccountId(CancellationToken token = default)
    {
        // This returns every regional-manager record, or a new empty list when the status is not a
        // success.
        var response = await _ecatHttpService.Get("api/crmdata/GetAllRegionalManagerByAccountIds?api-version=2", token);

        if (response.IsSuccessStatusCode)
        {
            var returned = await response.Content.ReadAsAsync<List<RegionalManagerAccountIdV2>>();
            return returned;
        }
        else { return new List<RegionalManagerAccountIdV2>(); }
    }

    #endregion

    #region Director Approval

    /// <inheritdoc />
    public async Task<bool> DirectorOfSalesApprovalAsync(bool isApproved, CancellationToken token = default)
    {
        // The flag is sent as True or False in the path with no body; for example, false posts to
        // api/snapshotjobs/DirectorOfSalesApproval/False?api-version=2. The bool result only
        // mirrors the status.
        var response = await _ecatHttpService.Post($"{"api/snapshotjobs/DirectorOfSalesApproval/"}{isApproved}?api-version=2", null, token);
        if (response.IsSuccessStatusCode)
        {
            return true;
        }
        return false;
    }

    /// <inheritdoc />
    public async Task<bool> RegionalManagerApprovalAsync(string accountIds, bool isApproved, CancellationToken token = default)
    {
        // accountIds is inserted unchanged as one path segment before the flag, so true with ids
        // 7,9 posts to RegionalManagerApproval/7,9/True?api-version=2.
        var response = await _ecatHttpService.Post($"{"api/snapshotjobs/RegionalManagerApproval/"}{accountIds}/{isApproved}?api-version=2", null, token);
        if (response.IsSuccessStatusCode)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region National Account

    /// <inheritdoc />
    public async Task<List<NationalAccount>> GetNaionalAccountsByRepEmail(string repEmail, CancellationToken token = default)
    {
        // repNumber holds the request path, built by appending the email to api/NationalAccounts/.
        var repNumber = "api/NationalAccounts/" + repEmail;
        var response = await _ecatHttpService.Get(repNumber, token);
        if (response.IsSuccessStatusCode)
        {
            var nationalAccounts = await response.Content.ReadAsAsync<List<NationalAccount>>();
            // A non-empty result is returned as read, and an empty one is swapped for a fresh
            // empty list. A non-success status also returns an empty list.
            return nationalAccounts.Count > 0 ? nationalAccounts : new List<NationalAccount>();
        }
        return new List<NationalAccount>();
    }
    /// <inheritdoc />
    public async Task<List<NationalAccount>> GetAllNationalAccounts(CancellationToken token = default)
    {
        var response = await _ecatHttpService.Get("api/NationalAccounts/GetAllNationalAccountsAsync", token);
        if (response.IsSuccessStatusCode)
        {
            var nationalAccounts = await response.Content.ReadAsAsync<List<NationalAccount>>();
            // This applies the same empty-result and non-success handling as
            // GetNaionalAccountsByRepEmail, for the unfiltered national account list.
            return nationalAccounts.Count > 0 ? nationalAccounts : new List<NationalAccount>();
        }
        return new List<NationalAccount>();
    }
    #endregion
    #region Authentication Service

    /// <inheritdoc />
    public async Task<List<AuthenticationService>> GetAuthenticationSettings(CancellationToken token = default)
    {
        // Authentication settings come from the KeyVaultService route and fall back to an empty
        // list like the national-account reads.
        var response = await _ecatHttpService.Get("api/KeyVaultService/GetAuthServicesAsync", token);
        if (response.IsSuccessStatusCode)
        {
            var authentications = await response.Content.ReadAsAsync<List<AuthenticationService>>();

            return authentications.Count > 0 ? authentications : new List<AuthenticationService>();
        }
        return new List<AuthenticationService>();
    }

    #endregion

    #region Environment

    /// <inheritdoc />
    public async Task<List<Models.EcatCloud.Environment>> GetEnvironmentSettings(CancellationToken token = default)
    {
        // The model type is written as Models.EcatCloud.Environment so that it cannot resolve to
        // System.Environment, which the System-based usings would otherwise make ambiguous.
        var response = await _ecatHttpService.Get("api/KeyVaultService/GetEnvServicesAsync", token);
        if (response.IsSuccessStatusCode)
        {
            var environments = await response.Content.ReadAsAsync<List<Models.EcatCloud.Environment>>();

            return environments.Count > 0 ? environments : new List<Models.EcatCloud.Environment>();
        }
        return new List<Models.EcatCloud.Environment>();
    }

    #endregion

    #region LeadTimeDefinition

    /// <inheritdoc />
    public async Task<List<LeadTimeDefinition>> GetLeadTimeDefinitions(CancellationToken token = default)
    {
        // Lead time definitions follow the same pattern: read on success, otherwise a new empty
        // list.
        var response = await _ecatHttpService.Get("api/LeadTimeDefinitions/GetLeadTimeDefinitionAsync", token);
        if (response.IsSuccessStatusCode)
        {
            var leadTimes = await response.Content.ReadAsAsync<List<LeadTimeDefinition>>();

            return leadTimes.Count > 0 ? leadTimes : new List<LeadTimeDefinition>();
        }
        return new List<LeadTimeDefinition>();
    }

    #endregion
    #region CheckDataForChanges

    /// <inheritdoc />
    public async Task<DataChangedResult> IsDataChanged(string description, CancellationToken token = default)
    {
        // The dataset name is mapped to its change-check endpoint. Matching is exact and
        // case-sensitive, so nationalaccounts would not match NationalAccounts. An unknown name
        // throws ArgumentException before any request is sent. Some endpoints end in a slash and
        // some do not, and each is sent as written.
        var endpoint = description switch
        {
            "NationalAccounts" => "api/NationalAccounts/IsNationalAccountsDataChangedAsync/",
            "RegionalManagerAccountIds" => "api/crmdata/IsRegionalManagerDataChangedAsync/",
            "Contacts" => "api/crmdata/IsContactDataChangedAsync/",
            "LeadTimeDefinition" => "api/LeadTimeDefinitions/IsLeadTimeDataChanged",
            "AuthenticationService" => "api/KeyVaultService/IsAuthServicesDataChanged",
            "Environment" => "api/KeyVaultService/IsEnvServicesDataChanged",
            _ => throw new ArgumentException($"Unknown dataset description: {description}")
        };

        var response = await _ecatHttpService.Get(endpoint, token);

        if (response.IsSuccessStatusCode)
        {
            // Here the cancellation token is passed to the JSON read as well as to the request.
            var content = await response.Content.ReadFromJsonAsync<DataChangedResult>(token);
            return content;
        }

        // Unlike every other read in this class, a non-success status here throws
        // HttpRequestException carrying the dataset name and status code. For example, a 404 for
        // Contacts reports NotFound.
        throw new HttpRequestException($"Failed to retrieve data change status for {description}: {response.StatusCode}");
    }

    #endregion

    #region Key Vault Service

    /// <inheritdoc />
    public async Task<string> GetSecretByName(string secretName, CancellationToken token = default)
    {
        // The secret name is appended to the path as given.
        var response = await _ecatHttpService.Get("api/KeyVaultService/GetSecretByName/" + secretName, token);
        if (response.IsSuccessStatusCode)
        {
            // The body is returned as raw text with no JSON decoding. On a non-success status the
            // method returns string.Empty instead.
            return await response.Content.ReadAsStringAsync();
        }
        return string.Empty;
    }

    #endregion
    #region Methods related to job share
    /// <inheritdoc />
    public async Task<HttpResponseMessage> GetJobs(string clientId, bool activeOnly, CancellationToken token = default)
    {
        // The job share methods below return the raw response, so checking the status, reading the
        // content and disposing of the message fall to the caller. Here the flag is rendered by
        // ToString, so false gives isActiveOnly=False, and clientId is inserted as given.
        var getJobsQs = $"api/jobs?clientId={clientId}&isActiveOnly={activeOnly}";
        return await _ecatHttpService.Get(getJobsQs, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> GetJobById(string jobGuid, CancellationToken token = default)
    {
        // The job GUID string is appended as one path segment.
        return await _ecatHttpService.Get("api/jobs/" + jobGuid, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> CreateJobShare(AddJobRequest addJobShareRequest, CancellationToken token = default)
    {
        // The request object becomes the POST body for creating a job share.
        return await _ecatHttpService.Post("api/jobs", addJobShareRequest, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> CreateJobShareAssignment(string jobGuid, JobAssignmentRequest request, CancellationToken token = default)
    {
        // This posts one assignment to /assign, while CreateJobShareAssignments posts its request
        // to /assignments.
        return await _ecatHttpService.Post("api/jobs/" + jobGuid + "/assign", request, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> CreateJobShareAssignments(string jobGuid, AddJobAssignmentsRequest request, CancellationToken token = default)
    {
        // The batch request goes to the plural /assignments route under the job.
        return await _ecatHttpService.Post("api/jobs/" + jobGuid + "/assignments", request, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> UpdateJobShare(string jobGuid, JobShare job, CancellationToken token = default)
    {
        // The whole JobShare is sent as the PUT body, with the job GUID in the path.
        return await _ecatHttpService.Put("api/jobs/" + jobGuid, job, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> DeleteJobById(string jobGuid, string userId, CancellationToken token = default)
    {
        var deleteJobByIdQs = $"api/jobs/{jobGuid}?userId={userId}";
        // The acting user's id goes in the query string of the DELETE, and the job id goes in the
        // path.
        return await _ecatHttpService.Delete(deleteJobByIdQs, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> DeleteJobMemberById(string jobGuid, string memberId, string userId, CancellationToken token = default)
    {
        var deleteJobMemberByIdQs = $"api/jobs/{jobGuid}/members/{memberId}?userId={userId}";
        // Both the job id and the member id are path segments, and the user id again travels in
        // the query.
        return await _ecatHttpService.Delete(deleteJobMemberByIdQs, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> GetJobHistoryById(string jobGuid, CancellationToken token = default)
    {
        // The job's history is read from the /history sub-route.
        return await _ecatHttpService.Get("api/jobs/" + jobGuid + "/history", token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> GetJobMembersById(string jobGuid, CancellationToken token = default)
    {
        // The members are read from the /members sub-route, and the raw response is returned.
        return await _ecatHttpService.Get("api/jobs/" + jobGuid + "/members", token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> RollbackJobShare(string jobGuid, JobShareRollback rollback, CancellationToken token = default)
    {
        // The rollback object is the POST body for the job's /rollback route.
        return await _ecatHttpService.Post("api/jobs/" + jobGuid + "/rollback", rollback, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> CompareJobShare(string jobGuid, JobShareCompareRequest compareRequest, CancellationToken token = default)
    {
        // The compare request is posted to the job's /compare route.
        return await _ecatHttpService.Post("api/jobs/" + jobGuid + "/compare", compareRequest, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> UpdateJobShareAsSupport(string jobGuid, string reason, JobShare job, CancellationToken token = default)
    {
        // This support variant of UpdateJobShare sends the same JobShare body but adds /support to
        // the path.
        return await _ecatHttpService.Put("api/jobs/" + jobGuid + "/support", job, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> GetJobsByRepfirm(string repFirmId, bool isActive = true, CancellationToken token = default)
    {
        var getJobsByRepfirmQs = $"api/jobs/support/repfirms/{repFirmId}?isActiveOnly={isActive}";
        // isActive defaults to true, so a call without it requests isActiveOnly=True for that rep
        // firm through the support route.
        return await _ecatHttpService.Get(getJobsByRepfirmQs, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> CreateJobShareAssignmentAsSupport(string jobGuid, JobAssignmentRequest request, CancellationToken token = default)
    {
        // NOTE Support Only feature!
        return await _ecatHttpService.Post("api/jobs/" + jobGuid + "/support/assignments", request, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> UpdateJobShareAssignmentAsSupport(string jobGuid, JobAssignmentMemberRequest request, CancellationToken token = default)
    {
        // NOTE Support Only feature!
        return await _ecatHttpService.Put("api/jobs/" + jobGuid + "/support/assignments", request, token);
    }

    /// <inheritdoc />
    public async Task<HttpResponseMessage> DeleteJobMemberByIdAsSupport(string jobGuid, string memberId, string userId, CancellationToken token = default)
    {
        // NOTE Support Only feature!
        var deleteJobMemberByIdQs = $"api/jobs/{jobGuid}/support/assignments/{memberId}?userId={userId}";
        // This support deletion targets the member under /support/assignments rather than
        // /members, and keeps the user id in the query.
        return await _ecatHttpService.Delete(deleteJobMemberByIdQs, token);
    }
    #endregion
}
