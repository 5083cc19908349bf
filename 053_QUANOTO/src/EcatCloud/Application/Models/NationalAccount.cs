/*
 * Plain model for a national account: a name, an int id, an int active flag, and a
 * representative's name and email, with no base class or change notification.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
    public class NationalAccount
    {
        #region Constructors

        public NationalAccount()
        {
        }

        #endregion

        #region Properties

        public string AccountName { get; set; }
        public int NationalAccountId { get; set; }
        public int IsActive { get; set; }
        public string RepName { get; set; }
        public string RepEmail { get; set; }

        #endregion
    }
}
