using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single model record of an indoor DX air handler.
/// </summary>
/// <remarks>
/// Table Creation Script
/// <code>
/// CREATE TABLE ModelDXAirHandler
/// (
///   Id                      INTEGER NOT NULL,
///   Description             VARCHAR(250),
///   SystemNumber            INTEGER NOT NULL,
///   IndoorHeatExchangerModel         VARCHAR(50),
///   IndoorHeatExchanger1Circuit      VARCHAR(50),
///   IndoorHeatExchanger1Code         VARCHAR(50),
///   IndoorHeatExchanger2Circuit      VARCHAR(50),
///   IndoorHeatExchanger2Code         VARCHAR(50),
///   PRIMARY KEY (Id));
/// </code>
/// </remarks>
[Table(TableName)]
public sealed class ModelDxAirHandler : BaseEntity
{
	/// <summary>
	/// Table name used by the Table attribute and in every validation message, so error text always
	/// names the table the bad row came from.
	/// </summary>
	internal const string TableName = "ModelDXAirHandler";
	#region Property Backing Fields
	/// <summary>
	/// Raw column values live in these backing fields, and the setters derive the typed ids from
	/// them.
	/// </summary>
	private int _SystemNumber;
	private string _IndoorHeatExchanger1Circuit;
	private string _IndoorHeatExchanger2Circuit;
	#endregion
    //##########################################
    //########## StringLength(250) #############
    //##########################################

	/// <summary>
    /// Description of the indoor air handler.
    /// </summary>
    [StringLength(250)]
    public string? Description { get; set; }
    //#######################################
	//########## int NOT NULL ############
    //#######################################

	/// <summary>
    /// Refrigeration system number for the air handler.
    /// 1-8, Must correspond to one of the system numbers on the ModelDXCondensingUnit 
    /// </summary>
    public int SystemNumber
	{
		// Returns the raw stored number, even one the setter rejected.
		get => _SystemNumber;
		set
		{
			// The raw value is stored before the range check. When the check throws, the getter
			// still returns the rejected number, but SystemId keeps its previous value.
			_SystemNumber = value;
			// Only 1 through 8 are accepted. The bounds are read from the enum, so
			// RefrigerationSystemId.System1 must equal 1 and System8 must equal 8 for the cast
			// below to line up.
			if (value is < (int)RefrigerationSystemId.System1
						or > (int)RefrigerationSystemId.System8)
			{
				// Reports the bad value with the row Id. Id is only correct if it was set before
				// this column.
				throw new DatabaseInputValidationException($"Received invalid {TableName}.{nameof(SystemNumber)} ({value}) {TableName}.{nameof(Id)}# {Id}.\nMinimum system number = 1, maximum system number = 8.");
			}
			// Safe only after the range check. For example, a 3 becomes RefrigerationSystemId of
			// value 3.
			SystemId = (RefrigerationSystemId)value;
		}
	}
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// Part number of the OEM indoor DX coil that is mounted with the DX air handler.
    /// </summary>
    [StringLength(50)]
    public string? IndoorHeatExchangerModel { get; set; }
    //##########################################
    //########## StringLength(1)  #############
    //##########################################

	/// <summary>
    /// Circuit 1 letter code if the DX coil supports single circuiting. 
	/// A = Active, B = Left, C = Middle, D = Right)
    /// </summary>
    [StringLength(1)]
	public string? IndoorHeatExchanger1Circuit
	{
		// Returns the stored letter as set, including a letter the setter rejected.
		get => _IndoorHeatExchanger1Circuit;
		set
		{
			// Stored before the switch, so a rejected letter is still readable afterward.
			_IndoorHeatExchanger1Circuit = value;
			// The match is exact and case sensitive. "a", " A" and null all fall to the default
			// branch and throw, so circuit 1 is required.
			switch (value)
			{
				case "A":
					IndoorHeatExchanger1CircuitId = HeatExchangerCircuitId.Active;
					break;
				case "B":
					IndoorHeatExchanger1CircuitId = HeatExchangerCircuitId.Left;
					break;
				case "C":
					IndoorHeatExchanger1CircuitId = HeatExchangerCircuitId.Middle;
					break;
				case "D":
					IndoorHeatExchanger1CircuitId = HeatExchangerCircuitId.Right;
					break;
				default:
					// Any letter outside A to D, or a missing value, stops the load of this row.
					throw new DatabaseInputValidationException($"Received invalid {TableName}.{nameof(IndoorHeatExchanger1Circuit)} ('{value}') {TableName}.{nameof(Id)}# {Id}.\nMinimum heat exchanger circuit = 'A', maximum heat exchanger circuit = 'D'.");
			}
		}
	}
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// Part number of the OEM indoor DX coil that is mounted with the DX air handler.
    /// </summary>
    [StringLength(50)]
    public string? IndoorHeatExchanger1Code { get; set; }
    //##########################################
    //########## StringLength(1)  #############
    //##########################################

	/// <summary>
    /// Circuit 2 letter code if the DX coil supports double circuiting. 
	/// A = Active, B = Left, C = Middle, D = Right)
    /// </summary>
    [StringLength(1)]
	public string? IndoorHeatExchanger2Circuit
	{
		// Returns the stored value; this may be null or blank.
		get => _IndoorHeatExchanger2Circuit;
		set
		{
			// Stored before the check, the same way as circuit 1.
			_IndoorHeatExchanger2Circuit = value;
			// Circuit 2 is optional. When it is null or whitespace, nothing throws and
			// IndoorHeatExchanger2CircuitId keeps its previous value, which is the enum default on
			// a new object.
			if (!string.IsNullOrWhiteSpace(value))
			{
                // Non-blank values follow the same exact, case-sensitive A to D rule as circuit 1.
                switch (value)
                {
                    case "A":
                        IndoorHeatExchanger2CircuitId = HeatExchangerCircuitId.Active;
                        break;
                    case "B":
                        IndoorHeatExchanger2CircuitId = HeatExchangerCircuitId.Left;
                        break;
                    case "C":
                        IndoorHeatExchanger2CircuitId = HeatExchangerCircuitId.Middle;
                        break;
                    case "D":
                        IndoorHeatExchanger2CircuitId = HeatExchangerCircuitId.Right;
                        break;
                    default:
                        throw new DatabaseInputValidationException($"Received invalid{TableName}.{nameof(IndoorHeatExchanger2Circuit)} ('{value}') {TableName}.{nameof(Id)}# {Id}.\nMinimum heat exchanger circuit = 'A', maximum heat exchanger circuit = 'D'.");
                }
			}
		}
	}
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// Part number of the OEM indoor DX coil that is mounted with the DX air handler.
    /// </summary>
    [StringLength(50)]
    public string? IndoorHeatExchanger2Code { get; set; }
	#region mapped
	/// <summary>
	/// The NotMapped members are derived or attached at run time and are not read from the table.
	/// </summary>
	[NotMapped]
	internal RefrigerationSystemId SystemId { get; private set; }

	/// <summary>
	/// Set only by the IndoorHeatExchanger1Circuit setter.
	/// </summary>
	[NotMapped]
	internal HeatExchangerCircuitId IndoorHeatExchanger1CircuitId { get; private set; }

	/// <summary>
	/// Meaningful only when IndoorHeatExchanger2Circuit is non-blank.
	/// </summary>
	[NotMapped]
	internal HeatExchangerCircuitId IndoorHeatExchanger2CircuitId { get; private set; }
    /// <summary>
    /// A field rather than a property, filled by other code after loading.
    /// </summary>
    [NotMapped]
    internal HeatExchangerData? IndoorHeatExchangerData;
	#endregion
    /// <inheritdoc/>
	public override string ToString() => $"{Description}, System: {SystemId}";
}
