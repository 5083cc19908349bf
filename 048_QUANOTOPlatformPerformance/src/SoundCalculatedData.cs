using QUANOTO.Platform.Domain;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Class holds values that flow through the sound engine for both lower section and higher section of the unit
    /// </summary>
    internal class SoundCalculatedData
    {
        /// <summary>
        /// This is null when the parameterless constructor is used, until it is set.
        /// </summary>
        internal SoundPoint SoundPowerCalculated { get; set; }//each band is the total of all sources combined. After we get this, individual sources reference it to subtract contribution from individual source
        /// <summary>
        /// The ID ties per-source values back to their source as they pass between blocks.
        /// </summary>
        internal int SourceID { get; set; }//individual source calculations

        internal SoundCalculatedData() { }
        internal SoundCalculatedData(SoundPoint calculatedSoundPower, int sourceID)
        {
            SoundPowerCalculated = calculatedSoundPower;
            SourceID = sourceID;
        }

        public override string ToString()
        {
            return $"Id: {SourceID}, Data: {SoundPowerCalculated}";
        }
    }
}
