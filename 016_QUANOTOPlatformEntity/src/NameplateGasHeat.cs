using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Nameplate Gas Heat.
/// </summary>
/// <remarks>
///<code>
/// CREATE TABLE [NameplateGasHeat] ( 
///	[Id] INTEGER NOT NULL,
///	[MinimumPressureInlet_inwg] REAL NOT NULL, 
///	[MaximumPressureInlet_inwg] REAL NOT NULL, 
///	[ManifoldPressure_inwg] REAL NOT NULL, 
///	[HeatIn_MBH] REAL NOT NULL, 
///	[HeatOut_MBH] REAL NOT NULL, 
///	[GasType] VARCHAR(10) NOT NULL, 
///	[Condition] VARCHAR(100) NOT NULL, 
///	[ConditionCode] INTEGER NOT NULL, 
///  PRIMARY KEY([Id])
/// );
/// </code>
/// </remarks>
[Table(TableName)]
public sealed class NameplateGasHeat : BaseEntityRequiredConditionString
{
	/// <summary>
	/// The Condition and ConditionCode columns come from the BaseEntityRequiredConditionString base
	/// class.
	/// </summary>
	internal const string TableName = "NameplateGasHeat";
	#region Public Properties
	/// <summary>
	/// Gets or sets the minimum pressure Inlet = water inches gauge.
	/// </summary>
	/// <value>
	/// The minimum pressure Inlet = water inches gauge.
	/// </value>
	public double MinimumPressureInlet_inwg { get; set; }

	/// <summary>
	/// Gets or sets the maximum pressure Inlet = water inches gauge.
	/// </summary>
	/// <value>
	/// The maximum pressure Inlet = water inches gauge.
	/// </value>
	public double MaximumPressureInlet_inwg { get; set; }

	/// <summary>
	/// Gets or sets the manifold pressure = water inches gauge.
	/// </summary>
	/// <value>
	/// The manifold pressure = water inches gauge.
	/// </value>
	public double ManifoldPressure_inwg { get; set; }

	/// <summary>
	/// Gets or sets the heat in MBH.
	/// </summary>
	/// <value>
	/// The heat in MBH.
	/// </value>
	public double HeatIn_MBH { get; set; }

	/// <summary>
	/// Gets or sets the heat out MBH.
	/// </summary>
	/// <value>
	/// The heat out MBH.
	/// </value>
	public double HeatOut_MBH { get; set; }

	/// <summary>
	/// Gets or sets the type of the gas.
	/// </summary>
	/// <value>
	/// The type of the gas.
	/// </value>
	[Required]
	[StringLength(10)]
	public string GasType { get; set; } = null!;
	#endregion
}
