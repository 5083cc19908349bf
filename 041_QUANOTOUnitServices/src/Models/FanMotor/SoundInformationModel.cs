/*
 * Copies a fan's nine sound values into named integer properties and tags them with the fan's
 * FanAssemblyId. The whichSound flag chooses between the fan's sound power array and its outlet
 * array.
 */
using System;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
	/// <summary>
	/// SoundInformationModel
	/// </summary>
	public class SoundInformationModel
	{
		/// <summary>
		/// One through Eight take elements 0 to 7 of the chosen array in order, and A takes element
		/// 8.
		/// </summary>
		public int One { get; set; }
		public int Two { get; set; }
		public int Three { get; set; }
		public int Four { get; set; }
		public int Five { get; set; }
		public int Six { get; set; }
		public int Seven { get; set; }
		public int Eight { get; set; }
		public int A { get; set; }
		/// <summary>FanId</summary>
		public Guid FanId { get; set; }
		/// <summary>
		/// All values stay zero here, and FanId is Guid.Empty.
		/// </summary>
		public SoundInformationModel()
		{

		}
		/// <summary>
		/// SoundInformationModel
		/// </summary>
		/// <param name="fan"></param>
		/// <param name="whichSound">0 for Sound Power and 1 for Sound Power Outlet</param>
		public SoundInformationModel(Fan fan, int whichSound)
		{
			FanId = fan.FanAssemblyId;
			// Only 0 selects SoundInformation. Any other value, such as 1, 2 or -1, selects
			// SoundOutletInformation.
			if (whichSound == 0)
			{
				// The chosen sequence must hold at least nine entries, because indexes 0 through 8
				// are read.
				One = fan.SoundInformation[0];
				Two = fan.SoundInformation[1];
				Three = fan.SoundInformation[2];
				Four = fan.SoundInformation[3];
				Five = fan.SoundInformation[4];
				Six = fan.SoundInformation[5];
				Seven = fan.SoundInformation[6];
				Eight = fan.SoundInformation[7];
				A = fan.SoundInformation[8];
			}
			else
			{
				One = fan.SoundOutletInformation[0];
				Two = fan.SoundOutletInformation[1];
				Three = fan.SoundOutletInformation[2];
				Four = fan.SoundOutletInformation[3];
				Five = fan.SoundOutletInformation[4];
				Six = fan.SoundOutletInformation[5];
				Seven = fan.SoundOutletInformation[6];
				Eight = fan.SoundOutletInformation[7];
				A = fan.SoundOutletInformation[8];
			}
		}
	}
}
