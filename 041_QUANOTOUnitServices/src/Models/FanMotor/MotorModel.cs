using QUANOTO.Ecat.Domain.Objects;
using System;

namespace QUANOTO.Unit.Services.Models.FanMotor
{
	/// <summary>
	/// MotorModel extends the Ecat.Motor Domain model minus the motor latch
	/// </summary>
	public class MotorModel
	{
		/// <summary>
		/// Rpm
		/// </summary>
		public double Rpm { get; set; }
		/// <summary>
		/// IsOdpCasing
		/// </summary>
		public bool IsOdpCasing { get; set; }
		/// <summary>
		/// IsStandardEfficiency
		/// </summary>
		public bool IsStandardEfficiency { get; set; }
		/// <summary>
		/// HasBypass
		/// </summary>
		public bool HasBypass { get; set; }
		/// <summary>
		/// Hp
		/// </summary>
		public double Hp { get; set; }
		/// <summary>
		/// AverageHp
		/// </summary>
		public double AverageHp { get; set; }
		/// <summary>
		/// AvailablePower
		/// </summary>
		public double AvailablePower { get; set; }
		/// <summary>
		/// Frequency
		/// </summary>
		public double Frequency { get; set; }
		/// <summary>
		/// Efficiency
		/// </summary>
		public double Efficiency { get; set; }
		/// <summary>
		/// RevolutionsPerMinute
		/// </summary>
		public double RevolutionsPerMinute { get; set; }
		/// <summary>
		/// Weight
		/// </summary>
		public double Weight { get; set; }
		/// <summary>
		/// FrameSize
		/// </summary>
		public string FrameSize { get; set; }
		/// <summary>
		/// Frm
		/// </summary>
		public string Frm { get; set; }
		/// <summary>
		/// Wr
		/// </summary>
		public int Wr { get; set; }
		/// <summary>
		/// Fla
		/// </summary>
		public double Fla { get; set; }
		/// <summary>
		/// Price
		/// </summary>
		public decimal Price { get; set; }
		/// <summary>
		/// MotorModel
		/// </summary>
		public MotorModel()
		{

		}
		/// <summary>
		/// MotorModel
		/// </summary>
		/// <param name="motor"></param>
		public MotorModel(Motor motor)
		{
			// Only the fields below are copied; RevolutionsPerMinute, AvailablePower, Frequency,
			// Weight and FrameSize keep their defaults (0 or null) when built from a Motor.
			Rpm = motor.Rpm;
			IsOdpCasing = motor.IsOdpCasing;
			IsStandardEfficiency = motor.IsStandardEfficiency;
			HasBypass = motor.HasBypass;
			// Hp, AverageHp and Fla are rounded to one decimal and Efficiency to three, so 7.46
			// becomes 7.5 and 0.91749 becomes 0.917; Math.Round uses banker's rounding at exact
			// midpoints.
			Hp = Math.Round(motor.Hp, 1);
			AverageHp = Math.Round(motor.AverageHp, 1);
			Efficiency = Math.Round(motor.Efficiency, 3);
			Frm = motor.Frm;
			Wr = motor.Wr;
			Fla = Math.Round(motor.Fla, 1);
			// Price is copied unrounded.
			Price = motor.Price;
        }
	}
}
