using System.Data.Common;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Sql;
using QUANOTO.DataAccess.Repository.WebService;
using QUANOTO.DBKrypto.Lib.Helpers;
using QUANOTO.EcatCloud.Sdk;

namespace QUANOTO.DataAccess.Repository.Factories
{
    /// <summary>
    /// Hands out the repositories over a data context: the SQLite ones over the file in its URI
    /// (opened with the database password when the file is encrypted), the web ones over the HTTP
    /// service given.
    /// </summary>
    public static class DataRepositoryFactory
    {
        private static DbConnection CreateConnection(IDataContext ctx) => KryptoNiteHelper.CreateSqliteConnection(ctx.URI);

        /// <summary>
        /// The catalogue and orders repositories read through a connection that stays open until
        /// Close.
        /// </summary>
        private static T Opened<T>(T repository) where T : SqlRepository
        {
            repository.Open();
            return repository;
        }

        public static IAAONEcatRepository GetQUANOTOEcatRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => Opened(new SqlQUANOTOEcatRepository(CreateConnection(ctx), ctx.URI, serviceProvider));

        public static IAAONCacheRepository GetQUANOTOCacheRepository(IDataContext ctx, IServiceProvider serviceProvider = null, ApiEnvironmentEnum apiEnvironment = ApiEnvironmentEnum.Prod)
            => new SqlQUANOTOCacheRepository(CreateConnection(ctx), ctx.URI, serviceProvider, apiEnvironment);

        /// <summary>
        /// The context's Data is the application user id that the order changes are recorded
        /// under.
        /// </summary>
        public static IOrderRepository GetOrderRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => Opened(new SqlOrderRepository(CreateConnection(ctx), ctx.URI, serviceProvider, ctx.Data?.ToString()));

        public static IPumpRepository GetPumpRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => new SqlPumpRepository(CreateConnection(ctx), ctx.URI, serviceProvider);

        public static IFanRepository GetFanRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => new SqlFanRepository(CreateConnection(ctx), ctx.URI, serviceProvider);

        public static IControlsRepository GetControlsRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => new SqlControlsRepository(CreateConnection(ctx), ctx.URI, serviceProvider);

        public static IAccessoryRepository GetAccessoryRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => new SqlAccessoryRepository(CreateConnection(ctx), ctx.URI, serviceProvider);

        /// <summary>
        /// A service context reads the national accounts from the eCat cloud (its Data is the
        /// ApiEnvironmentEnum); any other reads them from the database file.
        /// </summary>
        public static INationalAccountRepository GetNationalAccountRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => ctx.DataContextType == DataContextTypes.Service
                ? new RESTNationalAccountRepository(ctx, serviceProvider)
                : new SqlNationalAccountRepository(CreateConnection(ctx), ctx.URI, serviceProvider);

        public static IKryptoRepository GetKryptoRepository(IDataContext ctx, IServiceProvider serviceProvider = null)
            => new KryptoRepository(ctx);

        public static IEcatCloudApi GetEcatCloudApi(IDataContext ctx, IEcatHttpService httpService)
            => new EcatCloudRepository(httpService);

        public static IDataHubRepository GetDataHubApi(IDataContext ctx, IDataHubHttpService httpService)
            => new DataHubRepository(httpService, ctx.Data is ApiEnvironmentEnum env ? env : ApiEnvironmentEnum.Prod);

        public static ICRMRepository GetCRMRepository(IDataContext ctx, IEcatHttpService httpService)
            => new CRMRepository(httpService, ctx.Data is ApiEnvironmentEnum env ? env : ApiEnvironmentEnum.Prod);

        public static IUpdateFileVersionRepository GetUpdateFileVersionRepository(IDataContext ctx, IEcatHttpService httpService)
            => new UpdateFileVersionRepository(httpService);
    }
}
