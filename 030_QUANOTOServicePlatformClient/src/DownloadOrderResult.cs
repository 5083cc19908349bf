/*
 * Reply to an order download: the base result fields plus the order, which is null until it is
 * assigned.
 */
namespace QUANOTO.Service.PlatformClient
{
    public class DownloadOrderResult : BasedResult
    {
        #region public properties

        public EcatOrderDto Order { get; set; }

        #endregion
    }
}
