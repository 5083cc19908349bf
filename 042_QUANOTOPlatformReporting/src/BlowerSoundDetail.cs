namespace QUANOTO.Platform.Reporting
{
	/// <summary>
	/// A blower's octave-band sound row: the cabinet sound row's bands 63 to 8000 by band number,
	/// with the overall A-weighted sound power.
	/// </summary>
	public class BlowerSoundDetail : CabinetSoundDetail
	{
		public string Band1 { get => Value63; set => Value63 = value; }
		public string Band2 { get => Value125; set => Value125 = value; }
		public string Band3 { get => Value250; set => Value250 = value; }
		public string Band4 { get => Value500; set => Value500 = value; }
		public string Band5 { get => Value1000; set => Value1000 = value; }
		public string Band6 { get => Value2000; set => Value2000 = value; }
		public string Band7 { get => Value4000; set => Value4000 = value; }
		public string Band8 { get => Value8000; set => Value8000 = value; }
		public string SoundPowerAWeighted { get; set; }
	}
}
