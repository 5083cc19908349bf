namespace QUANOTO.DataAccess.Repository.Models.IO
{
    /// <summary>
    /// The split system's air handler and condenser as the controls lookups need them; AHEx and
    /// CUEx carry each exception category with the unit's current option.
    /// </summary>
    public class ControlDataInput
    {
        public string AHUGen { get; set; }
        public string AHFsType { get; set; }
        public string CUGen { get; set; }
        public string CUFsType { get; set; }
        public string CUSize { get; set; }
        public long ValtalixId { get; set; }
        public short IsHeatPump { get; set; }
        public short IsReheat { get; set; }
        public List<KeyValuePair<string, string>> AHEx { get; set; } = new();
        public List<KeyValuePair<string, string>> CUEx { get; set; } = new();
    }
}
