using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single model record of an outdoor DX condensing unit.
/// </summary>
/// <remarks>
///<code>
/// CREATE TABLE [ModelDXCondensingUnit] ( 
///	[Id] INTEGER NOT NULL,
///	[CompressorModel] VARCHAR(50) NOT NULL,
/// [Description] VARCHAR(250) NOT NULL, 
///	[SystemBalanceID] INTEGER NULL,
///	[CompressorSpeedID] INTEGER NULL,
///	[CompressorStagingID] INTEGER NULL,
///	[ModulationValueCooling] REAL,
///	[ModulationValueHeating] REAL,
///	[SystemNumber] INTEGER NOT NULL, 
///	[OutdoorHeatExchangerModel] VARCHAR(50) NOT NULL, 
///	[OutdoorHeatExchangerQuantity] INTEGER NOT NULL, 
///	[OutdoorHeatExchangerCircuit] VARCHAR(1), 
///	[OutdoorHeatExchangerCode] VARCHAR(50), 
///	[OutdoorDesuperheaterModel] VARCHAR(50), 
///	[OutdoorFanBankCode] VARCHAR(50), 
///	[OutdoorFanBankModel] VARCHAR(50), 
///	[Voltage_VAC] INTEGER NULL,
///	[Phase] INTEGER NULL,
///	[IsCompressorized] BOOLEAN NOT NULL, 
///	PRIMARY KEY([Id])
///);
/// </code>
/// </remarks>
[Table(TableName)]
public class ModelDxCondensingUnit : BaseEntityVoltage
{
	/// <summary>
	/// Table name used by the Table attribute and in the validation messages.
	/// </summary>
	internal const string TableName = "ModelDXCondensingUnit";
	#region Property Backing Fields
	/// <summary>
	/// Backing fields hold raw column values. The setters derive SystemId and
	/// OutdoorHeatExchangerCircuitId from them.
	/// </summary>
	private int _SystemNumber;
	private string _OutdoorHeatExchangerCircuit;
	#endregion
	//#################################################
    //########## Required, StringLength(250) ##########
    //#################################################

	/// <summary>
    /// Description of the outdoor condensing unit.
    /// </summary>
    [Required]
    [StringLength(250)]
	public string Description { get; set; } = null!;
	//######################################
	//########## Required, StringLength(50) ##########
	//######################################

	/// <summary>
    /// Part number of the compressor used in the outdoor condensing unit.
    /// </summary>
    [Required]
    [StringLength(50)]
	public string CompressorModel { get; set; } = null!;

    //################################################
    //########## double?  #############
    //################################################

	/// <summary>
    /// Modulation setting for proportional integral logic controller (PID) cooling.
    /// </summary>
    public double? ModulationValueCooling { get; set; }

    //################################################
    //########## double?  #############
    //################################################

	/// <summary>
    /// Modulation setting for proportional integral logic controller (PID) heating.
    /// </summary>
    public double? ModulationValueHeating { get; set; }

    //######################################
    //########## int #######################
    //######################################

	/// <summary>
    /// Refrigeration system number for the condensing unit.
    /// 1-8, Must correspond to one of the system numbers on the AirHandlerDXTags page 
    /// </summary>
    public int SystemNumber
	{
		// May return a value the setter rejected, because the value is stored before it is
		// checked.
		get => _SystemNumber;
		set
		{
			// Stored before validation. On a throw, SystemId keeps its earlier value.
			_SystemNumber = value;
			// The valid range is 1 to 8, read from the RefrigerationSystemId bounds. A matching
			// air handler row has to use the same numbering.
			if (value is < (int)RefrigerationSystemId.System1
						or > (int)RefrigerationSystemId.System8)
			{
				// Unlike the air handler message, this one puts the Id value itself after the
				// table name, without the word Id.
				throw new DatabaseInputValidationException($"Received invalid {TableName}.{nameof(SystemNumber)} ({value}) {TableName}.{Id}.\nMinimum system number = 1, maximum system number = 8.");
			}
			// Reached only when the number is in range. For example, 8 maps to System8.
			SystemId = (RefrigerationSystemId)value;
		}
	}

    //################################################
    //########## int?  #############
    //################################################

	/// <summary>
    /// Foreign Key SystemBalance Id (BE specific)
    /// </summary>
    public int? SystemBalanceID { get; set; }

    //################################################
    //########## int?  #############
    //################################################

	/// <summary>
    /// Foreign Key CompressorSpeed Id (BE specific)
    /// </summary>
    public int? CompressorSpeedID { get; set; }

    //################################################
    //########## int?  #############
    //################################################

	/// <summary>
    /// Foreign Key CompressorStaging Id (BE specific)
    /// </summary>
    public int? CompressorStagingID { get; set; }

    //##################################################
    //########## Required, StringLength(50) ############
    //##################################################

	/// <summary>
    /// Part number of the DX coil that is mounted in the DX condensing unit.
    /// </summary>
    [Required]
    [StringLength(50)]
	public string OutdoorHeatExchangerModel { get; set; } = null!;

    //################################################
    //########## int #################################
    //################################################

	/// <summary>
    /// Number of DX coils mounted in the DX condensing unit.
    /// </summary>
    public int OutdoorHeatExchangerQuantity { get; set; }

    //##########################################
    //########## StringLength(1)  #############
    //##########################################

	/// <summary>
    /// Circuit letter code if the DX coil supports circuiting
    /// A = Active, B = Left, C = Middle, D = Right)
    /// </summary>
    [StringLength(1)]
	public string OutdoorHeatExchangerCircuit
	{
		// Returns the stored letter, including a rejected one.
		get => _OutdoorHeatExchangerCircuit;
		set
		{
			// Stored before the switch, so after a throw the raw value still reads back while the
			// circuit id does not change.
			_OutdoorHeatExchangerCircuit = value;
			// The outdoor circuit is required. Null, blank, lowercase or any letter outside A to D
			// throws.
			switch (value)
			{
				case "A":
					OutdoorHeatExchangerCircuitId = HeatExchangerCircuitId.Active;
					break;
				case "B":
					OutdoorHeatExchangerCircuitId = HeatExchangerCircuitId.Left;
					break;
				case "C":
					OutdoorHeatExchangerCircuitId = HeatExchangerCircuitId.Middle;
					break;
				case "D":
					OutdoorHeatExchangerCircuitId = HeatExchangerCircuitId.Right;
					break;
				default:
					// This aborts loading of the row, and the message carries the row Id value.
					throw new DatabaseInputValidationException($"Received invalid {TableName}.{nameof(OutdoorHeatExchangerCircuit)} ('{value}') {TableName}.{Id}.\nMinimum heat exchanger circuit = 'A', maximum heat exchanger circuit = 'D'.");
			}
		}
	}
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// OEM customer code of the part number of the DX condensing coil that is mounted in the DX condensing unit.
    /// </summary>
    [StringLength(50)]
    public string? OutdoorHeatExchangerCode { get; set; }
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// Part number of the DX Desuperheater coil that is mounted in the DX condensing unit.
    /// </summary>
    [StringLength(50)]
    public string? OutdoorDesuperheaterModel { get; set; }
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// Part number of the fan bank that is mounted in the DX condensing unit.
    /// </summary>
    [StringLength(50)]
    public string? OutdoorFanBankCode { get; set; }
    //##########################################
    //########## StringLength(50)  #############
    //##########################################

	/// <summary>
    /// Part number of the fan bank that is mounted in the DX condensing unit.
    /// </summary>
    [StringLength(50)]
    public string? OutdoorFanBankModel { get; set; }
    //#######################################
	//########## bool  ############
    //#######################################

	/// <summary>
    /// Flag to indicate the availability/supportability of compresssor staging/speeding on the given system.
    /// </summary>
    public bool IsCompressorized { get; set; }

	#region Relationships - Navigation Properties
    /// <summary>
    /// Gets or sets the system balance.
    /// </summary>
    /// <value>
    /// The system balance.
    /// </value>
    public virtual SystemBalance? SystemBalance { get; set; }
    /// <summary>
    /// Gets or sets the compressor speed.
    /// </summary>
    /// 
    /// <value>
    /// The compressor speed.
    /// </value>
    public virtual CompressorSpeed? CompressorSpeed { get; set; }
    /// <summary>
    /// Gets or sets the compressor staging.
    /// </summary>
    /// 
    /// <value>
    /// The compressor staging.
    /// </value>
    public virtual CompressorStaging? CompressorStaging { get; set; }
	#endregion
	#region mapped
	/// <summary>
	/// The NotMapped members are derived from columns or attached after loading, and are never
	/// persisted.
	/// </summary>
	[NotMapped]
	internal RefrigerationSystemId SystemId { get; private set; }

	/// <summary>
	/// Kept in step with OutdoorHeatExchangerCircuit by its setter.
	/// </summary>
	[NotMapped]
	internal HeatExchangerCircuitId OutdoorHeatExchangerCircuitId { get; private set; }

	/// <summary>
	/// These fields start null and are filled by other code after the row is read.
	/// </summary>
	[NotMapped]
	internal CompressorData? CompressorData;
	[NotMapped]
	internal HeatExchangerData? OutdoorHeatExchangerData;
	[NotMapped]
	internal HeatExchangerData?
		OutdoorDesuperheaterData;
	[NotMapped]
	internal CondenserBankFanDefinition? OutdoorFanBank;
	#endregion
}
