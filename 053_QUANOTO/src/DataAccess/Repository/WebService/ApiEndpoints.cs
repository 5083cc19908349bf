/*
 * Holds relative web API routes, grouped by resource into nested static classes, so a caller
 * writes ApiEndpoints.SnapshotJobs.Create and similar. Each route is a compile-time constant built
 * by interpolating ApiBase, so with ApiBase = "api" the value of WorkingJobs.Delete is
 * "api/workingjobs/". No route starts with a slash. Several groups also carry a CacheTag string
 * beside their routes.
 */
namespace QUANOTO.DataAccess.Repository.WebService
{
    public static class ApiEndpoints
    {
        /// <summary>
        /// Prefix of every route below; because each constant interpolates it at compile time,
        /// changing it moves all routes at once.
        /// </summary>
        private const string ApiBase = "api";
        /// <summary>
        /// Routes for shared jobs; repfirms and teammembers are sub-paths under the same jobs root.
        /// </summary>
        public static class JobSharing
        {
            private const string Base = $"{ApiBase}/jobs";
            public const string Jobs = $"{ApiBase}/jobs";
            public const string JobRepFirms = $"{ApiBase}/jobs/repfirms";
            public const string JobTeamMembers = $"{ApiBase}/jobs/teammembers";
        }
        public static class NationalAccounts
        {
            public const string Create = $"{ApiBase}/NationalAccounts";
            /// <summary>
            /// With the trailing slash, plain concatenation of a value yields a full path, e.g.
            /// appending ABC gives api/NationalAccounts/ABC. The same holds for each constant here
            /// that ends in '/'.
            /// </summary>
            public const string GetByRepEmail = $"{ApiBase}/NationalAccounts/";
            public const string GetAllNationalAccounts = $"{ApiBase}/NationalAccounts/GetAllNationalAccountsAsync";
            public const string IsNationalAccountsDataChanged = $"{ApiBase}/NationalAccounts/IsNationalAccountsDataChangedAsync/";
            /// <summary>
            /// Same string as CRMData.CacheTag and UpdateFileVersioning.CacheTag, so these three
            /// groups cannot be told apart by tag.
            /// </summary>
            public const string CacheTag = "GeneralCacheTag";
        }

        public static class SnapshotJobs
        {
            private const string Base = $"{ApiBase}/snapshotjobs";
            /// <summary>
            /// Create, GetAll and Update all hold the identical string api/snapshotjobs, so the
            /// value alone does not distinguish the operations.
            /// </summary>
            public const string Create = $"{ApiBase}/snapshotjobs";
            public const string GetWithJobUniqueId = $"{ApiBase}/snapshotjobs/JobUniqueId/";
            public const string GetByForecasterEmail = $"{ApiBase}/snapshotjobs/ForecasterEmail/";
            public const string GetWithRepNumberList = $"{ApiBase}/snapshotjobs/RepNumberList/";
            public const string GetCurrentApprovalLevel = $"{ApiBase}/snapshotjobs/CurrentApprovalLevel/";
            public const string GetAll = $"{ApiBase}/snapshotjobs";
            public const string Update = $"{ApiBase}/snapshotjobs";
            /// <summary>
            /// Resolves to api/snapshotjobs/UpdateSnapshotJobV3.
            /// </summary>
            public const string Update_V2 = $"{ApiBase}/snapshotjobs/UpdateSnapshotJobV3";
            public const string Delete = $"{ApiBase}/snapshotjobs/";
            public const string CacheTag = "SnapshotJobCache";
            public const string CreateNewSnapshotsMonthly = $"{ApiBase}/snapshotjobs/CreateNewSnapshotsMonthly";
            /// <summary>
            /// Both approval routes end in '/' like the Get lookups, leaving a final segment to be
            /// appended.
            /// </summary>
            public const string DirectorOfSalesApproval = $"{ApiBase}/snapshotjobs/DirectorOfSalesApproval/";
            public const string RegionalManagerApproval = $"{ApiBase}/snapshotjobs/RegionalManagerApproval/";
        }

        /// <summary>
        /// Covers the same routes as SnapshotJobs for working jobs, but has no Update, approval or
        /// approval-level routes; Create and GetAll share one value.
        /// </summary>
        public static class WorkingJobs
        {
            private const string Base = $"{ApiBase}/workingjobs";
            public const string Create = $"{ApiBase}/workingjobs";
            public const string GetWithJobUniqueId = $"{ApiBase}/workingjobs/JobUniqueId/";
            public const string GetByForecasterEmail = $"{ApiBase}/workingjobs/ForecasterEmail/";
            public const string GetWithRepNumberList = $"{ApiBase}/workingjobs/RepNumberList/";
            public const string GetAll = $"{ApiBase}/workingjobs";
            public const string Delete = $"{ApiBase}/workingjobs/";
            public const string CacheTag = "WorkingJobCache";
        }

        public static class TelemetryRecordsEndpoints
        {
            private const string Base = $"{ApiBase}/telemetryrecords";
            public const string Create = $"{ApiBase}/telemetryrecords";
            public const string GetAll = $"{ApiBase}/telemetryrecords";
            /// <summary>
            /// Archive and the four lookup routes end in '/', while Create, GetAll and
            /// DeleteOlderThanFourMonths do not.
            /// </summary>
            public const string Archive = $"{ApiBase}/telemetryrecords/ArchiveTelemetryRecords/";
            public const string GetByDateRangeAndEventType = $"{ApiBase}/telemetryrecords/GetByDateRangeAndEventType/";
            public const string GetTelemetryRecordsByEmailAddress = $"{ApiBase}/telemetryrecords/GetTelemetryRecordsByEmailAddress/";
            public const string GetTelemetryRecordsByEventDateTime = $"{ApiBase}/telemetryrecords/GetTelemetryRecordsByEventDateTime/";
            public const string GetTelemetryRecordsByEventType = $"{ApiBase}/telemetryrecords/GetTelemetryRecordsByEventType/";
            public const string DeleteOlderThanFourMonths = $"{ApiBase}/telemetryrecords/DeleteOlderThanFourMonths";
            public const string CacheTag = "TelemetryRecordsCache";
        }

        /// <summary>
        /// Get has no trailing slash while Insert and Update do, so only those two take an appended
        /// segment by plain concatenation.
        /// </summary>
        public static class EcatVersionEndpoints
        {
            public const string Get = $"{ApiBase}/ecatversion";
            public const string Insert = $"{ApiBase}/ecatversion/";
            public const string Update = $"{ApiBase}/ecatversion/update/";
            public const string CacheTag = "EcatVersion";
        }

        public static class CRMData
        {
            public const string Get = $"{ApiBase}/crmdata";
            public const string GetRegionalManagerByEmail = $"{ApiBase}/crmdata/GetRegionalManagerByEmail/";
            public const string GetRegionalManagerByAccountId = $"{ApiBase}/crmdata/GetRegionalManagerByAccountId/";
            public const string Create = $"{ApiBase}/crmdata/CreateRegionalManagerAccountIds";
            public const string Update = $"{ApiBase}/crmdata/update/";
            /// <summary>
            /// This constant already contains a query string, so further parameters must be joined
            /// with '&amp;', e.g. ...?api-version=2&amp;x=1; appending a path segment or a second
            /// '?' would land inside the query.
            /// </summary>
            public const string GetAllRegionalManagerByAccountIds = $"{ApiBase}/crmdata/GetAllRegionalManagerByAccountIds?api-version=2";
            public const string IsRegionalManagerDataChanged = $"{ApiBase}/crmdata/IsRegionalManagerDataChangedAsync/";
            public const string IsContactDataChanged = $"{ApiBase}/crmdata/IsContactDataChangedAsync/";
            public const string CacheTag = "GeneralCacheTag";
        }

        /// <summary>
        /// None of these routes ends in '/', and this group defines no CacheTag.
        /// </summary>
        public static class KeyVaultProviderEndPoints
        {
            public const string GetAuthServicesAsync = $"{ApiBase}/KeyVaultService/GetAuthServicesAsync";
            public const string GetEnvServicesAsync = $"{ApiBase}/KeyVaultService/GetEnvServicesAsync";
            public const string IsAuthServicesDataChanged = $"{ApiBase}/KeyVaultService/IsAuthServicesDataChanged";
            public const string IsEnvServicesDataChanged = $"{ApiBase}/KeyVaultService/IsEnvServicesDataChanged";
            public const string GetSecretByName = $"{ApiBase}/KeyVaultService/GetSecretByName";
        }

        public static class LeadTimesEndPoints
        {
            /// <summary>
            /// The doubled braces escape to literal braces, so the stored text ends in
            /// /{featureString}. That token must be replaced with a real feature string before use,
            /// e.g. giving .../GetLeadTimeDefinitionByFeatureStringAsync/ABC.
            /// </summary>
            public const string GetLeadTimeDefinitionByFeatureStringAsync = $"{ApiBase}/LeadTimeDefinitions/GetLeadTimeDefinitionByFeatureStringAsync/{{featureString}}";
            public const string GetLeadTimeDefinitionAsync = $"{ApiBase}/LeadTimeDefinitions/GetLeadTimeDefinitionAsync";
            public const string IsLeadTimeDataChanged = $"{ApiBase}/LeadTimeDefinitions/IsLeadTimeDataChanged";
        }
        public static class Health
        {
            /// <summary>
            /// Resolves to api/_health.
            /// </summary>
            public const string Get = $"{ApiBase}/_health";
        }
        /// <summary>
        /// Route names match the IUpdateFileVersionRepository methods, such as AddPatch and
        /// GetPatchByVersions, plus two Delete routes. None ends in '/'.
        /// </summary>
        public static class UpdateFileVersioning
        {
            private const string Base = $"{ApiBase}/updatefileversioning";

            public const string AddFileDefinitions = $"{ApiBase}/updatefileversioning/AddFileDefinitions";
            public const string GetFileDefinitions = $"{ApiBase}/updatefileversioning/GetFileDefinitions";
            public const string DeleteFileDefinition = $"{ApiBase}/updatefileversioning/DeleteFileDefinition";
            public const string AddPatchFiles = $"{ApiBase}/updatefileversioning/AddPatchFiles";
            public const string GetPatchFiles = $"{ApiBase}/updatefileversioning/GetPatchFiles";
            public const string GetPatchFileByFileDefinitionId = $"{ApiBase}/updatefileversioning/GetPatchFileByFileDefinitionId";
            public const string DeletePatchFile = $"{ApiBase}/updatefileversioning/DeletePatchFile";
            public const string AddPatch = $"{ApiBase}/updatefileversioning/AddPatch";
            public const string GetPatchFilesByPatchId = $"{ApiBase}/updatefileversioning/GetPatchFilesByPatchId";
            public const string GetPatchByVersions = $"{ApiBase}/updatefileversioning/GetPatchByVersions";
            public const string CacheTag = "GeneralCacheTag";
        }
    }
}
