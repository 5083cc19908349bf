namespace QUANOTO.DataAccess.Repository.DataServices
{
    /// <summary>
    /// Sends signed-in requests to one web service; the URIs are relative to the service's base
    /// URL and the bodies are sent as JSON.
    /// </summary>
    public interface IEcatHttpService
    {
        Task<HttpResponseMessage> Get(string uri, CancellationToken token = default);
        Task<HttpResponseMessage> Post(string uri, object? content, CancellationToken token = default);
        Task<HttpResponseMessage> Put(string uri, object? content, CancellationToken token = default);
        Task<HttpResponseMessage> Delete(string uri, CancellationToken token = default);
    }
}
