namespace QUANOTO.DataAccess.Repository.DataServices
{
    /// <summary>
    /// Sends signed-in GET requests to the DataHub service.
    /// </summary>
    public interface IDataHubHttpService
    {
        Task<HttpResponseMessage> Get(string uri, CancellationToken token = default);
    }
}
