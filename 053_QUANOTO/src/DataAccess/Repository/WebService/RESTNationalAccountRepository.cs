/*
 * Serves national accounts from the ecat cloud API, and only the list method does remote work.
 * That method builds an HttpClient, wraps it with the context's Data as the API environment in an
 * EcatHttpService, asks DataRepositoryFactory for the API, and copies each returned account into a
 * NationalAccount. Failures come back as a DBResult with code -1 instead of an exception. The
 * single lookup always reports failure, and updates are refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.WebService
{
    public class RESTNationalAccountRepository : INationalAccountRepository
    {
        /// <summary>
        /// May be null; CreateHttpClient then builds a client directly instead of using a factory.
        /// </summary>
        protected IServiceProvider _serviceProvider;
        protected IDataContext _ctx;
        public RESTNationalAccountRepository(IDataContext ctx, IServiceProvider serviceProvider)
        {
               _ctx = ctx;
            _serviceProvider = serviceProvider;
        }

        protected HttpClient CreateHttpClient()
        {
            HttpClient httpClient;
            if (_serviceProvider != null)
            {
                // The named client is keyed by the context URI, so its base address and handlers
                // come from whatever was registered under that name.
                var factory = _serviceProvider.GetService<IHttpClientFactory>();
                httpClient = factory.CreateClient(_ctx.URI);
            }
            else
            {
                // Fallback client: the URI must be absolute, otherwise the Uri constructor throws;
                // inside GetAllNationalAccountsAsync that becomes a -1 result.
                httpClient = new HttpClient
                {
                    BaseAddress = new Uri(_ctx.URI),
                    Timeout = TimeSpan.FromMinutes(1)
                };
            }
            return httpClient;
        }
        public DBResult GetNationalAccount(long id)
        {
            // Message is left unset here; the failure is signalled only by code -1 and the
            // NotImplementedException in Result.
            return new DBResult { ResultCode = -1, Result = new NotImplementedException() };
        }

        public async Task<DBResult> GetAllNationalAccountsAsync()
        {
            // If the API returns null, this initial state is returned as is: code 0, "success",
            // and a null Result.
            var dbRes = new DBResult(0, "success", null);
            var naList = new List<NationalAccount>();

            try
            {
                // This runs before CreateHttpClient and the Data cast, both of which dereference
                // _ctx.
                if (_ctx == null)
                {
                    throw new Exception("Missing service provider or data context");
                }

                // If _ctx.Data does not hold a value of the enum type, the cast throws, and the
                // catch below turns that into code -1.
                var eCatHttpService = new EcatHttpService(CreateHttpClient(), (ApiEnvironmentEnum)_ctx.Data);
                var eNatAcctList = await DataRepositoryFactory.GetEcatCloudApi(_ctx, eCatHttpService).GetAllNationalAccounts();
                if (eNatAcctList != null)
                {
                    foreach (var account in eNatAcctList)
                    {
                        // Only these five fields are copied from each remote account into the
                        // repository model.
                        naList.Add(new NationalAccount
                        {
                            NationalAccountId = account.NationalAccountId,
                            AccountName = account.AccountName,
                            IsActive = account.IsActive,
                            RepName = account.RepName,
                            RepEmail = account.RepEmail
                        });
                    }
                    dbRes.Result = naList;
                    // ResultCode holds the number of accounts, for example 3 accounts give a
                    // 3-item list and code 3; an empty list gives 0, the same code as a null
                    // response.
                    dbRes.ResultCode = naList.LongCount();
                }
            }
            catch (Exception e)
            {
                // Any failure, including HTTP or cast errors, ends up here with code -1 and the
                // exception as Result.
                dbRes.Message = e.Message;
                dbRes.ResultCode = -1;
                dbRes.Result = e;
            }
            return dbRes;
        }

        public DBResult UpdateNationalAccountData(List<NationalAccount> data)
        {
            // The refusal comes with code 0, so callers that check only for a negative code see no
            // error.
            return new DBResult(0, "update of the master crm data is not allowed");
        }
    }
}
