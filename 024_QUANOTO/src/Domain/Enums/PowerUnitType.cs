using System.ComponentModel;

namespace QUANOTO.Domain.Enums
{
	/// <summary>
	/// Enumeration containing all known power units 
	/// of measure.
	/// </summary>
	public enum PowerUnitType
	{
		/// <summary>
		/// Imperial horsepower.
		/// </summary>
		[Description("hp")]
		HorsePower = 0,
		
		/// <summary>
		/// Watts.
		/// </summary>
		[Description("W")]
		Watt,

		/// <summary>
		/// BTU / hour.
		/// </summary>
		[Description("BTU/Hourr")]
		BritishThermalUnitsPerHour,

		/// <summary>
		/// One thousand BTU.
		/// </summary>
		[Description("10³ BTU")]
		OneThousandBritishThermalUnits,

		/// <summary>
		/// Kilowatt.
		/// </summary>
		[Description("kW")]
		Kilowatts,

		/// <summary>
		/// Foot pounds per second.
		/// </summary>
		[Description("ft-lb/s")]
		FootPoundsPerSecond,

		/// <summary>
		/// Foot pounds per minute.
		/// </summary>
		[Description("ft-lb/m")]
		FootPoundsPerMinute,
		
		/// <summary>
		/// Ton of refrigeration.
		/// </summary>
		[Description("TONS")]
		TONSofRefrigeration
	}
}
