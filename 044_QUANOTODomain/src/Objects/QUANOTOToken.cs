namespace QUANOTO.Domain.Objects
{
    /// <summary>
    /// Holds the QuanotoToken string value and nothing else.
    /// </summary>
    public class QUANOTOToken
    {
        public string QuanotoToken { get; set; }
    }
}
