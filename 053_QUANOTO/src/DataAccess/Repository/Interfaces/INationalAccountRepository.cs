/*
 * Declares national account reads, asynchronous for all or synchronous by long id, plus a bulk
 * list update.
 */
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.EcatCloud.Application.Models;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface INationalAccountRepository
    {
        Task<DBResult> GetAllNationalAccountsAsync();
        DBResult GetNationalAccount(long id);
        DBResult UpdateNationalAccountData(List<NationalAccount> data);

    }
}
