/*
 * Describes a national account by number, name, rep and active flag. The account number is a
 * string here.
 */
namespace QUANOTO.Service.PlatformClient
{
    public class NationalAccountDto
    {


        public string AccountNo { get; set; }

        public string AccountName { get; set; }

        public string RepNo { get; set; }

        public bool IsActive { get; set; }
    }
}
