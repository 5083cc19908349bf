
/*
 * Plain data record pairing two string identifiers with two version counters and two date strings;
 * it holds no logic beyond defaults.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud
{
    public class JobShareOrderMapping
    {
        public int Id { get; set; }
        public string JobGuid { get; set; } = string.Empty;
        public string OrderGuid { get; set; } = string.Empty;
        /// <summary>
        /// Both counters start at 1, so a new mapping begins with equal current and local versions.
        /// </summary>
        public int CurrentVersionNumber { get; set; } = 1;
        public int LocalVersionNumber { get; set; } = 1;

        public string CreatedDate { get; set; } = string.Empty;
        public string ModifiedDate { get; set; } = string.Empty;

        public JobShareOrderMapping()
        {

        }
    }
}
