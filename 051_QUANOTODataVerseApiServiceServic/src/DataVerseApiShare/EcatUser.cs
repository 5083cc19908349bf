namespace QUANOTO.DataVerseApiShare.Models
{
    /// <summary>
    /// One eCat role assignment as the CRM lists it.
    /// </summary>
    public class EcatUser
    {
        public string UserName { get; set; }
        public string EmailAddress { get; set; }
        public string AppName { get; set; }
        public string RoleName { get; set; }
    }
}
