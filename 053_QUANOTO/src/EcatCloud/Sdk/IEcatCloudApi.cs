using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Contracts.Request;
using System.Net.Http;
using System.Threading;

namespace QUANOTO.EcatCloud.Sdk;

/// <summary>
/// Client contract for the cloud service. Job-sharing calls return the raw HttpResponseMessage and
/// leave status checks and disposal to the caller. The other calls return typed results.
/// </summary>
public interface IEcatCloudApi
{
    /// <summary>
    /// Asynchronously retrieves a list of all forecasting working jobs.
    /// </summary>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of ForecastingWorkingJob
    /// objects representing all working jobs available.</returns>
    Task<List<ForecastingWorkingJob>> GetAllWorkingJobs(CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a forecasting working job by its unique job identifier.
    /// </summary>
    /// <remarks>Use this method to obtain details about a specific forecasting working job when you know
    /// its unique identifier. The method does not throw an exception if the job is not found; instead, it returns null. 
    /// Cancellation is supported via the token parameter.</remarks>
    /// <param name="jobUniqueId">The unique identifier of the job to retrieve. Cannot be null, empty, or consist only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the ForecastingWorkingJob
    /// instance corresponding to the specified job identifier, or null if no matching job is found.</returns>
    Task<ForecastingWorkingJob> GetWorkingJobByJobUniqueId(string jobUniqueId, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves all forecasting working jobs associated with the specified forecaster email address.
    /// </summary>
    /// <param name="forecasterEmail">The email address of the forecaster whose working jobs are to be retrieved. Cannot be null, empty, or consist
    /// only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of ForecastingWorkingJob
    /// objects associated with the specified forecaster email. The list is empty if no working jobs are found.</returns>
    Task<List<ForecastingWorkingJob>> GetWorkingJobsByForecasterEmail(string forecasterEmail, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of forecasting working jobs associated with the specified representative
    /// account IDs.
    /// </summary>
    /// <param name="repNumbers">A comma-separated string of account IDs representing the accounts to filter by. Cannot be null, empty, or
    /// consist only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of ForecastingWorkingJob
    /// instances for the specified account IDs. The list is empty if no jobs are found.</returns>
    Task<List<ForecastingWorkingJob>> GetWorkingJobsByRepAccountIdsCSV(string repNumbers, CancellationToken token = default);

    /// <summary>
    /// Asynchronously creates a new working job in the system.
    /// </summary>
    /// <param name="workingJob">The working job to be created. Cannot be null. Must contain all required properties populated.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous create operation. The task result contains no value.</returns>
    Task CreateWorkingJob(ForecastingWorkingJob workingJob, CancellationToken token = default);

    /// <summary>
    /// Asynchronously deletes the specified working job from the system.
    /// </summary>
    /// <remarks>If the specified job identifier does not exist, the method completes successfully without
    /// throwing an exception.</remarks>
    /// <param name="jobUniqueId">The unique identifier of the working job to delete. This value must not be null, empty, or consist only of
    /// whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous delete operation.</returns>
    Task DeleteWorkingJob(string jobUniqueId, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves all available snapshot jobs.
    /// </summary>
    /// <param name="usePreviousMonthsForecasting">true to include forecasting data from the previous month; otherwise, false to use only current month forecasting  data.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of ForecastingSnapshotJob
    /// objects representing all available snapshot jobs. The list is empty if no jobs are found.</returns>
    Task<List<ForecastingSnapshotJob>> GetAllSnapshotJobs(bool usePreviousMonthsForecasting = false, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a snapshot job by its unique job identifier.
    /// </summary>
    /// <remarks>This method is typically used to obtain information about a specific snapshot job,
    /// including its status and associated data. If the job is not found, the returned value is null rather than
    /// throwing an exception.</remarks>
    /// <param name="jobUniqueId">The unique identifier of the snapshot job to retrieve. Cannot be null, empty, or consist only of whitespace.</param>
    /// <param name="usePreviousMonthsForecasting">true to include forecasting data from the previous month; otherwise, false to use only current month forecasting data.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the ForecastingSnapshotJob
    /// instance corresponding to the specified job identifier, or null if no matching job is found.</returns>
    Task<ForecastingSnapshotJob> GetSnapshotJobByJobUniqueId(string jobUniqueId, bool usePreviousMonthsForecasting = false, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves all snapshot jobs associated with the specified forecaster's email address.
    /// </summary>
    /// <param name="forecasterEmail">The email address of the forecaster whose snapshot jobs are to be retrieved. Cannot be null, empty, or consist
    /// only of whitespace.</param>
    /// <param name="usePreviousMonthsForecasting">true to include forecasting data from the previous month; otherwise, false to use only current month forecasting  data.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of ForecastingSnapshotJob
    /// objects for the specified forecaster. The list is empty if no snapshot jobs are found.</returns>
    Task<List<ForecastingSnapshotJob>> GetSnapshotJobsByForecasterEmail(string forecasterEmail, bool usePreviousMonthsForecasting = false, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of forecasting snapshot jobs that match the specified representative numbers.
    /// </summary>
    /// <param name="repNumbers">A comma-separated string of representative numbers to filter the snapshot jobs. Cannot be null, empty, or
    /// consist only of whitespace.</param>
    /// <param name="usePreviousMonthsForecasting">true to include forecasting data from the previous month; otherwise, false to use only current month forecasting data.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of ForecastingSnapshotJob
    /// instances that match the provided representative numbers. The list is empty if no matching jobs are found.</returns>
    Task<List<ForecastingSnapshotJob>> GetSnapshotJobsByRepAccountIdsCSV(string repNumbers, bool usePreviousMonthsForecasting = false, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves the current approval level for a forecaster based on the specified email and
    /// associated identifiers.
    /// </summary>
    /// <param name="forecasterEmail">The email address of the forecaster for whom to determine the approval level. Cannot be null, empty, or consist
    /// only of white-space characters.</param>
    /// <param name="managedOfficeIdsCSV">A comma-separated list of office identifiers that the forecaster manages. Cannot be null, empty, or consist
    /// only of white-space characters.</param>
    /// <param name="regionAccountIdsCSV">A comma-separated list of region account identifiers associated with the forecaster. Cannot be null, empty,
    /// or consist only of white-space characters.</param>
    /// <param name="UserLevel">The user level to assess for approval. Represents the roles or permissions to be considered in the approval
    /// determination.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an integer value representing the
    /// current approval level for the forecaster.</returns>
    Task<int> GetCurrentApprovalLevel(string forecasterEmail, string managedOfficeIdsCSV, string regionAccountIdsCSV, int UserLevel, CancellationToken token = default);

    /// <summary>
    /// Asynchronously creates a new forecasting snapshot job.
    /// </summary>
    /// <param name="snapshotJob">The snapshot job to create. Cannot be null. Must contain valid values for all required properties.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous create operation.</returns>
    Task CreateSnapshotJob(ForecastingSnapshotJob snapshotJob, CancellationToken token = default);

    /// <summary>
    /// Asynchronously deletes the snapshot job identified by the specified unique identifier.
    /// </summary>
    /// <param name="jobUniqueId">The unique identifier of the snapshot job to delete. Cannot be null, empty, or consist only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task DeleteSnapshotJob(string jobUniqueId, CancellationToken token = default);

    /// <summary>
    /// Asynchronously updates one or more snapshot jobs with the specified update requests.
    /// </summary>
    /// <param name="requests">A collection of update requests, each specifying the details of a snapshot job to be updated. Cannot be null or
    /// empty.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous update operation.</returns>
    Task UpdateSnapshotJob(IEnumerable<UpdateSnapshotReguest_V2> requests, CancellationToken token = default);

    /// <summary>
    /// Asynchronously creates a new telemetry record.
    /// </summary>
    /// <param name="telemetryRecord">The telemetry record to create. Cannot be null and must contain all required properties set.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous create operation.</returns>
    Task CreateTelemetryRecordAsync(TelemetryRecords telemetryRecord, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves telemetry records associated with the specified email address.
    /// </summary>
    /// <remarks>This method does not enforce any limit on the number of records returned. If no records
    /// are found for the specified email address, the returned list will be empty.</remarks>
    /// <param name="emailAddress">The email address used to filter telemetry records. Cannot be null, empty, or consist only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of telemetry records
    /// matching the specified email address. The list will be empty if no matching records are found.</returns>
    Task<List<TelemetryRecords>> GetTelemetryRecordsByEmailAddressAsync(string emailAddress, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of telemetry records filtered by the specified event type.
    /// </summary>
    /// <param name="eventType">The event type used to filter telemetry records. Cannot be null, empty, or consist only of white-space
    /// characters.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of telemetry records
    /// matching the specified event type. The list is empty if no matching records are found.</returns>
    Task<List<TelemetryRecords>> GetTelemetryRecordsByEventTypeAsync(string eventType, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves telemetry records that occurred on the specified date and time.
    /// </summary>
    /// <remarks>If no records are found for the specified date and time, the returned list will be
    /// empty.</remarks>
    /// <param name="eventDateTime">The date and time of the telemetry event for which to retrieve records. Only records with an event time
    /// matching this value will be included.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of telemetry records that
    /// occurred at the specified date and time. The list is empty if no matching records are found.</returns>
    Task<List<TelemetryRecords>> GetTelemetryRecordsByEventDateTimeAsync(DateTime eventDateTime, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves telemetry records for a specified event type within a given date range.
    /// </summary>
    /// <remarks>If no telemetry records match the specified criteria, the returned list will be
    /// empty.</remarks>
    /// <param name="eventType">The type of event to filter telemetry records by. Cannot be null, empty, or consist only of whitespace.</param>
    /// <param name="startDate">The inclusive start date of the range for which to retrieve telemetry records.</param>
    /// <param name="endDate">The inclusive end date of the range for which to retrieve telemetry records. Must be on or after the start
    /// date.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of telemetry records
    /// that match the specified event type and date range. The list is empty if no matching records are found.</returns>
    Task<List<TelemetryRecords>> GetTelemetryByDateRangeAndEventType(string eventType, DateTime startDate, DateTime endDate, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves all telemetry records.
    /// </summary>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of TelemetryRecords objects
    /// representing all retrieved telemetry data. The list may be empty if no telemetry records are found.</returns>
    Task<List<TelemetryRecords>> GetAllTelemetryRecordsAsync(CancellationToken token = default);

    /// <summary>
    /// Asynchronously archives telemetry records that fall within the specified date range.
    /// </summary>
    /// <remarks>If no telemetry records exist within the specified date range, the method will return a
    /// response indicating that no records were archived.</remarks>
    /// <param name="startDate">The inclusive start date of the range for which telemetry records will be archived.</param>
    /// <param name="endDate">The inclusive end date of the range for which telemetry records will be archived. Must be on or after the
    /// start date.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous archive operation. The task result contains an HTTP response message
    /// indicating the outcome of the archive request.</returns>
    Task<HttpResponseMessage> ArchiveTelemetryRecordsByDateRange(DateTime startDate, DateTime endDate, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves the current ECAT version.
    /// </summary>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the current EcatVersion instance.</returns>
    Task<EcatVersion> GetEcatVersion(CancellationToken token = default);

    /// <summary>
    /// Asynchronously inserts a new version record with the specified release, patch, and minimum order patch numbers.
    /// </summary>
    /// <param name="release">The release number to insert. Must be a non-negative integer.</param>
    /// <param name="patch">The patch number to insert. Must be a non-negative integer.</param>
    /// <param name="minOrderPatch">The minimum order patch number to insert. Must be a non-negative integer.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous insert operation. The task result is true if the version record was
    /// inserted successfully; otherwise, false.</returns>
    Task<bool> InsertEcatVersion(int release, int patch, int minOrderPatch, CancellationToken token = default);

    /// <summary>
    /// Asynchronously updates the ECAT version information with the specified release, patch, and minimum order patch
    /// values.
    /// </summary>
    /// <param name="release">The release number to set for the ECAT version. Must be a non-negative integer.</param>
    /// <param name="patch">The patch number to set for the ECAT version. Must be a non-negative integer.</param>
    /// <param name="minOrderPatch">The minimum order patch number to set for the ECAT version. Must be a non-negative integer.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous update operation. The task result is true if the version was updated
    /// successfully; otherwise, false.</returns>
    Task<bool> UpdateEcatVersion(int release, int patch, int minOrderPatch, CancellationToken token = default);

    /// <summary>
    /// Asynchronously creates new regional manager account ID records using the specified collection.
    /// </summary>
    /// <param name="regionalManagerAccountIds">A list of RegionalManagerAccountId objects representing the accounts to create. Each item must contain valid
    /// account information. Cannot be null or empty.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result is true if the account IDs are created
    /// successfully; otherwise, false.</returns>
    Task<bool> CreateRegionalManagerAccountIds(List<RegionalManagerAccountId> regionalManagerAccountIds, CancellationToken token = default);

    /// <summary>
    /// Retrieves the regional manager account information that matches the specified account identifier.
    /// </summary>
    /// <param name="accountId">The unique identifier of the account for which to retrieve regional manager information. Cannot be null or empty.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a <see
    /// cref="RegionalManagerAccountIdV2"/> object with the regional manager details for the specified account, or null if no
    /// matching account is found.</returns>
    Task<RegionalManagerAccountIdV2> GetRegionManagerByAccountId(string accountId, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves regional manager account information associated with the specified email address.
    /// </summary>
    /// <param name="email">The email address of the regional manager whose account information is to be retrieved. Cannot be null, empty,
    /// or consist only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a RegionalManagerAccountIdV2
    /// object with the regional manager's account details, or null if no account is found for the specified email.</returns>
    Task<RegionalManagerAccountIdV2> GetRegionManagerByEmail(string email, CancellationToken token = default);
    /// <summary>
    /// Has no documentation of its own. Like CreateRegionalManagerAccountIds it takes the full list
    /// of account ids and reports success as a bool.
    /// </summary>
    Task<bool> UpdateRegionalManagerAccountIds(List<RegionalManagerAccountId> regionalManagerAccountIds, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves all regional manager accounts by account ID from EcatCloud.
    /// </summary>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of RegionalManagerAccountIdV2 objects representing all regional manager accounts by account ID. The list is empty if no accounts are found.</returns>
    Task<List<RegionalManagerAccountIdV2>> GetAllRegionManagerByAccountId(CancellationToken token = default);

    /// <summary>
    /// Asynchronously sends a director of sales approval decision.
    /// </summary>
    /// <param name="isApproved">True if the director of sales approves, false if rejected.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains true if the approval was successfully sent; otherwise, false.</returns>
    Task<bool> DirectorOfSalesApprovalAsync(bool isApproved, CancellationToken token = default);

    /// <summary>
    /// Asynchronously sends a regional manager approval decision for the specified account.
    /// </summary>
    /// <param name="isApproved">A value indicating whether the regional manager approves the account. <see langword="true"/> if the account is approved; otherwise,
    /// <see langword="false"/>.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains <see langword="true"/> if the approval
    /// request was successfully processed; otherwise, <see langword="false"/>.</returns>
    Task<bool> RegionalManagerApprovalAsync(string accountIds,bool isApproved, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of national accounts associated with the specified representative email address.
    /// </summary>
    /// <remarks>If no national accounts are found for the specified email address, the returned list will
    /// be empty.</remarks>
    /// <param name="repEmail">The email address of the representative whose national accounts are to be retrieved. Cannot be null, empty, or
    /// consist only of whitespace.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of NationalAccount
    /// objects associated with the specified email address. The list is empty if no national accounts are found.</returns>
    Task<List<NationalAccount>> GetNaionalAccountsByRepEmail(string repEmail, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of all national accounts.
    /// </summary>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of NationalAccount objects
    /// representing all national accounts available.</returns>
    Task<List<NationalAccount>> GetAllNationalAccounts(CancellationToken token = default);

    /// <summary>
    /// Checks whether the underlying data has changed based on the specified description.
    /// </summary>
    /// <param name="description">The description of the data to check.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a DataChangedResult object with the results of the data change check.</returns>
    Task<DataChangedResult> IsDataChanged(string description, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of jobs associated with a specified client.
    /// </summary>
    /// <param name="clientId">The unique identifier for the client whose jobs will be retrieved. This value can be null or empty to
    /// retrieve all available jobs.</param>
    /// <param name="activeOnly">A boolean value that determines whether to include only active jobs in the result. If true, only active jobs
    /// are returned.Otherwise, all jobs are retrieved.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage with the list of jobs. The HTTP status code indicates success or failure.</returns>
    Task<HttpResponseMessage> GetJobs(string clientId, bool activeOnly, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves job details by job ID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to retrieve.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage with the job details. The HTTP status code indicates success or failure.</returns>
    Task<HttpResponseMessage> GetJobById(string jobGuid, CancellationToken token = default);

    /// <summary>
    /// Asynchronously creates a new job shares.
    /// </summary>
    /// <param name="addJobShareRequest">The job shares object containing the job details to create.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> CreateJobShare(AddJobRequest addJobShareRequest, CancellationToken token = default);

    /// <summary>
    /// Assigns a member to an existing job by its GUID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to which the member will be assigned.</param>
    /// <param name="request">An object containing details of the member and the assignment role.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that resolves to the HTTP response message containing the result of the assignment operation.</returns>
    Task<HttpResponseMessage> CreateJobShareAssignment(string jobGuid, JobAssignmentRequest request, CancellationToken token = default);

    /// <summary>
    /// Creates a new job assignment by assigning one or more members to an existing job.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to which members will be assigned.</param>
    /// <param name="request">A request object containing the list of assignments for the job.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that resolves to the HTTP response message containing the result of the assignment operation.</returns>
    Task<HttpResponseMessage> CreateJobShareAssignments(string jobGuid, AddJobAssignmentsRequest request, CancellationToken token = default);

    /// <summary>
    /// Asynchronously updates job shares for an existing job using the specified GUID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to update. The job GUID inside the job object will be enforced to match this value.</param>
    /// <param name="job">The job shares object containing the updated data. The job GUID inside the job object will be overridden by the
    /// parameter value.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> UpdateJobShare(string jobGuid, JobShare job, CancellationToken token = default);

    /// <summary>
    /// Asynchronously deletes a job by its GUID and user ID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to delete.</param>
    /// <param name="userId">The user id to delete alongside the job.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> DeleteJobById(string jobGuid, string userId, CancellationToken token = default);

    /// <summary>
    /// Asynchronously deletes a job member (team member) by their ID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job.</param>
    /// <param name="memberId">The unique identifier of the team member to delete.</param>
    /// <param name="userId">The user id for the user making the call.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> DeleteJobMemberById(string jobGuid, string memberId, string userId, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves job history by job ID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage with the job shares  history. The HTTP status code indicates success or failure..</returns>
    Task<HttpResponseMessage> GetJobHistoryById(string jobGuid, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves job team members by job ID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage with the list of job members. The HTTP status code indicates success or failure.</returns>
    Task<HttpResponseMessage> GetJobMembersById(string jobGuid, CancellationToken token = default);

    /// <summary>
    /// Asynchronously updates the job history.
    /// </summary>
    /// <param name="jobGuid">The job GUID used to identify the job to rollback.</param>
    /// <param name="rollback">The job share rollback request which contains the job shares UID, the version and the user guid.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> RollbackJobShare(string jobGuid, JobShareRollback rollback, CancellationToken token = default);

    /// <summary>
    /// Asynchronously compares job history.
    /// </summary>
    /// <param name="jobGuid">The job GUID used to identify the job to compare.</param>
    /// <param name="compareRequest">The job share compare request which contains the job shares versions to compare.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> CompareJobShare(string jobGuid, JobShareCompareRequest compareRequest, CancellationToken token = default);

    /// <summary>
    /// Asynchronously updates job shares for an existing job using the specified GUID.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to update. The job GUID inside the job object will be enforced to match this value.</param>
    /// <param name="reason">The reason for the users email.</param>
    /// <param name="job">The job shares object containing the updated data. The job GUID inside the job object will be overridden by the
    /// parameter value.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> UpdateJobShareAsSupport(string jobGuid, string reason, JobShare job, CancellationToken token = default);

    /// <summary>
    /// Asynchronously retrieves a list of jobs associated with a specified repfirm ID.
    /// </summary>
    /// <param name="repFirmId">The unique identifier for the client whose jobs will be retrieved. This value can be null or empty to
    /// retrieve all available jobs.</param>
    /// <param name="isActive">A boolean value that determines whether to include only active jobs in the result. If true, only active jobs
    /// are returned.Otherwise, all jobs are retrieved.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage with the list of jobs. The HTTP status code indicates success or failure.</returns>
    Task<HttpResponseMessage> GetJobsByRepfirm(string repFirmId, bool isActive = true, CancellationToken token = default);

    /// <summary>
    /// Assigns a member to an existing job by its GUID as support.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job to which the member will be assigned.</param>
    /// <param name="request">An object containing details of the member and the assignment role.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that resolves to the HTTP response message containing the result of the assignment operation.</returns>
    Task<HttpResponseMessage> CreateJobShareAssignmentAsSupport(string jobGuid, JobAssignmentRequest request, CancellationToken token = default);

    /// <summary>
    /// Updates a job assignment by assigning one member to an existing job as support.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the member that will be assigned.</param>
    /// <param name="request">A request object containing the assignments for the member.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that resolves to the HTTP response message containing the result of the assignment operation.</returns>
    Task<HttpResponseMessage> UpdateJobShareAssignmentAsSupport(string jobGuid, JobAssignmentMemberRequest request, CancellationToken token = default);

    /// <summary>
    /// Asynchronously deletes a job member (team member) by their ID as support.
    /// </summary>
    /// <param name="jobGuid">The unique identifier (GUID) of the job.</param>
    /// <param name="memberId">The unique identifier of the team member to delete.</param>
    /// <param name="userId">The user id for the user making the call.</param>
    /// <param name="token">A cancellation token that can be used to cancel the operation before completion.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains an HttpResponseMessage indicating the success or failure of the operation.</returns>
    Task<HttpResponseMessage> DeleteJobMemberByIdAsSupport(string jobGuid, string memberId, string userId, CancellationToken token = default);
}
