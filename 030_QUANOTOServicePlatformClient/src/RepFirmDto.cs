/*
 * Maps the rep number and firm name to the JSON keys "Rep_Number" and "Firm_Name".
 */
using Newtonsoft.Json;
namespace QUANOTO.Service.PlatformClient
{
    public class RepFirmDto
    {
        [JsonProperty("Rep_Number")]
        public string RepNo { get; set; }

        [JsonProperty("Firm_Name")]
        public string FirmName { get; set; }
    }
}
