/*
 * Captures one fan of a unit: its type and SpFanData, plus the fan and motor codes and prices
 * taken from that data's FanOutputData when the object is built.
 */
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Platform.Reporting
{
	internal class UnitFanDetail
	{
		internal readonly FanType Type;
		internal readonly string Option;
		internal readonly string MotorOption;
		internal readonly decimal Price;
		internal readonly decimal MotorPrice;
		internal readonly SpFanData Data;

		/// <summary>
		/// A null data or FanOutputData throws when the codes are read, so no UnitFanDetail is
		/// produced.
		/// </summary>
		internal UnitFanDetail(FanType type, SpFanData data)
		{
			Type = type;
			Data = data;

			// -- Calculate the fan option.
			Option = data.FanOutputData.FanCode;
			Price = data.FanOutputData.FanPrice;

			// -- Calculate the motor option.
			MotorOption = data.FanOutputData.MotorCode;
			MotorPrice = data.FanOutputData.MotorPrice;
		}
	}
}
