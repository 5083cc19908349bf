namespace QUANOTO.Platform.Performance.Sound
{
    internal class SoundCalculatedData
    {
        internal SoundPoint SoundPowerCalculated { get; set; }
        internal int SourceID { get; set; }

        internal SoundCalculatedData()
        {
        }

        internal SoundCalculatedData(SoundPoint calculatedSoundPower, int sourceID)
        {
            SoundPowerCalculated = calculatedSoundPower;
            SourceID = sourceID;
        }

        public override string ToString()
        {
            //NOTE: this string formatting is used for debugging purposes, so the current culture is fine.
            return string.Format("Id: {0}, Data: {1}", SourceID, SoundPowerCalculated);
        }
    }
}
