namespace QUANOTO.DataAccess.Models.Domain
{
    public class MarketingCode : DomainObject
    {
        #region Properties 

        public string Code { get; set; }

        #endregion
    }
}
