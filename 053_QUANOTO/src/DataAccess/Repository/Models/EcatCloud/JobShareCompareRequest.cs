namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    /// <summary>
    /// Request to compare two job share versions
    /// </summary>
    public class JobShareCompareRequest {
        public int CurrentVersion { get; set; }
        public int CompareVersion { get; set; }
    }
}
