using Newtonsoft.Json;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents a single record from the Motors worksheet tab found in
/// ProductLibrary.xlsx.
/// </summary>
[Table(TableName)]
public class MotorDefinition : BaseEntityVoltage
{
	/// <summary>
	/// The class maps to the table named Motor, not MotorDefinition.
	/// </summary>
	internal const string TableName = "Motor";
	#region Property Backing Fields
	/// <summary>
	/// -1 marks a type id that was never set. MotorType is not derived from this default and stays
	/// at the MotorTypes default until MotorTypeId is assigned.
	/// </summary>
	private int _MotorTypeId = -1; // Default to unset/null
	#endregion
	#region Required Public Properties
	/// <summary>
	/// Gets or sets the name of the motor.
	/// </summary>
	/// <value>
	/// The name of the motor.
	/// </value>
	[Required]
	[StringLength(50)]
	[Column("Name")]
	public string MotorName { get; set; } = null!;
	#endregion
	#region Public Properties
	/// <summary>
	/// Gets or sets the hp.
	/// </summary>
	/// <value>
	/// The hp.
	/// </value>
	public double? HP { get; set; }
	/// <summary>
	/// Gets or sets the kw.
	/// </summary>
	/// <value>
	/// The kw.
	/// </value>
	public double? kW { get; set; }
	/// <summary>
	/// Gets or sets the voltage vac.
	/// </summary>
	/// <value>
	/// The voltage vac.
	/// </value>
	public int? Voltage_VAC { get; set; }
	/// <summary>
	/// Gets or sets the phase.
	/// </summary>
	/// <value>
	/// The phase.
	/// </value>
	public int? Phase { get; set; }
	/// <summary>
	/// Gets or sets the frequency.
	/// </summary>
	/// <value>
	/// The frequency.
	/// </value>
	public int? Frequency { get; set; }
	/// <summary>
	/// Gets or sets the rpm.
	/// </summary>
	/// <value>
	/// The rpm.
	/// </value>
	public int? RPM { get; set; }
	/// <summary>
	/// Gets or sets the rp m60 hz.
	/// </summary>
	/// <value>
	/// The rp m60 hz.
	/// </value>
	public int? RPMNominal60Hz { get; set; }
	/// <summary>
	/// Gets or sets the amps full load.
	/// </summary>
	/// <value>
	/// The amps full load.
	/// </value>
	public double? AmpsFullLoad { get; set; }
	/// <summary>
	/// Gets or sets the amps run load.
	/// </summary>
	/// <value>
	/// The amps run load.
	/// </value>
	public double? AmpsRunLoad { get; set; }
	/// <summary>
	/// Gets or sets the amps locked rotor.
	/// </summary>
	/// <value>
	/// The amps locked rotor.
	/// </value>
	public double? AmpsLockedRotor { get; set; }
	/// <summary>
	/// Gets or sets the efficiency.
	/// </summary>
	/// <value>
	/// The efficiency.
	/// </value>
	public double? Efficiency { get; set; }
	/// <summary>
	/// Gets or sets the transformer efficiency.
	/// </summary>
	/// <value>
	/// The transformer efficiency.
	/// </value>
	public double TransformerEfficiency { get; set; }
	/// <summary>
	/// Gets or sets the rp m design minimum.
	/// </summary>
	/// <value>
	/// The rp m design minimum.
	/// </value>
	public int? RPMDesignMinimum { get; set; }
	/// <summary>
	/// Gets or sets the rp m design maximum.
	/// </summary>
	/// <value>
	/// The rp m design maximum.
	/// </value>
	public int? RPMDesignMaximum { get; set; }
	/// <summary>
	/// Gets or sets the weight.
	/// </summary>
	/// <value>
	/// The weight.
	/// </value>
	public double? Weight { get; set; }
	/// <summary>
	/// Gets or sets the icap.
	/// </summary>
	/// <value>
	/// The icap.
	/// </value>
	public double? ICAP { get; set; }
	/// <summary>
	/// Gets or sets the size of the frame.
	/// </summary>
	/// <value>
	/// The size of the frame.
	/// </value>
	[StringLength(50)]
	public string? FrameSize { get; set; }
	/// <summary>
	/// Gets or sets the motor type identifier; setting it also sets
	/// <see cref="MotorType"/>.
	/// </summary>
	/// <value>
	/// The motor type identifier.
	/// </value>
	public int MotorTypeId
	{
		// Returns the raw id.
		get => _MotorTypeId;
		set
		{
			// Both the id and the enum are updated on every set.
			_MotorTypeId = value;
			// The cast does not check the value. An id with no matching MotorTypes member still
			// produces an enum holding that number.
			MotorType = (MotorTypes)value;
		}
	}
	#endregion
	#region ER Motor Efficiency for Fans 
	/// <summary>
	/// Gets or sets the fei eff c0.
	/// </summary>
	public double? FEIEfficiencyC0 { get; set; }

	/// <summary>
	/// Gets or sets the fei eff c1.
	/// </summary>
	public double? FEIEfficiencyC1 { get; set; }

	/// <summary>
	/// Gets or sets the fei eff c2.
	/// </summary>
	public double? FEIEfficiencyC2 { get; set; }

	/// <summary>
	/// Gets or sets the fei eff c3.
	/// </summary>
	public double? FEIEfficiencyC3 { get; set; }

	/// <summary>
	/// Gets or sets the fei eff c4.
	/// </summary>
	public double? FEIEfficiencyC4 { get; set; }
	#endregion
	#region Mapped Properties
	//##########################################################
	//########## Mapped property name for ePlus exceptions ##########
	//##########################################################

	[NotMapped]
	internal string ErrorName => ExceptionHelper.EscapeEngineeringTerm(MotorName);
	//################################################
	//########## {Get;Set;}  motor type #############
	//################################################

	/// <summary>
	/// Gets or sets the type of the motor.
	/// As of April 2025 the values are single phase or 3 phase
	/// </summary>
	/// <value>
	/// The type of the motor.
	/// </value>
	[NotMapped]
	public MotorTypes MotorType { get; set; }
	//#######################################################
	//########## Motors.Id (PK) ############
	//#######################################################

	/// <summary>
	/// Gets or sets the motor identifier.
	/// </summary>
	/// <value>
	/// The motor identifier.
	/// </value>
	[NotMapped]
	public int MotorID { get; set; }
	//#####################################################
	//########## Property for motor size Feature Code ############
	//#####################################################

	[NotMapped]
	public string? MotorSizeFeatureCode { get; set; }
	//#####################################################
	//########## Property for motor size Feature Value ############
	//#####################################################

	[NotMapped]
	public string? MotorSizeFeatureValue { get; set; }
	//#####################################################
	//########## Property for motor type Feature Code ############
	//#####################################################

	[NotMapped]
	public string? MotorTypeFeatureCode { get; set; }
	//#####################################################
	//########## Property for motor type Feature Value ############
	//#####################################################

	[NotMapped]
	public string? MotorTypeFeatureValue { get; set; }
	//#####################################################
	//########## Property for motor conditions ############
	//#####################################################

	[NotMapped]
	public string? MotorConditions { get; set; }

	/// <summary>
	/// The members from here on are NotMapped and are filled after the row is loaded.
	/// </summary>
	[NotMapped]
	public string? MotorDefinitionConditions { get; set; }
	#endregion
	#region Derived Values
	/// <summary>
	/// Derived values, not read from the table.
	/// </summary>
	[NotMapped]
	public string? MotorFsType { get; set; }
	[NotMapped]
	public string? MotorDefinitionFsType { get; set; }
	#endregion
	/// <summary>
	/// Attached at run time and not copied by the copy constructor.
	/// </summary>
	[NotMapped]
	public MotorCharacteristics? MotorCharacteristics { get; set; }

	/// <summary>
	/// Initializes a new instance of the <see cref="MotorDefinition"/> class.
	/// </summary>
	public MotorDefinition() { }

	/// <summary>
	/// Copy constructor
	/// </summary>
	public MotorDefinition(MotorDefinition other) : base(other)
	{
		// Only the persisted columns are copied. The NotMapped feature codes, conditions, FS types
		// and MotorCharacteristics stay at their defaults in the copy.
		MotorName = other.MotorName;
		HP = other.HP;
		kW = other.kW;
		Voltage_VAC = other.Voltage_VAC;
		Phase = other.Phase;
		Frequency = other.Frequency;
		RPM = other.RPM;
		RPMNominal60Hz = other.RPMNominal60Hz;
		AmpsFullLoad = other.AmpsFullLoad;
		AmpsRunLoad = other.AmpsRunLoad;
		AmpsLockedRotor = other.AmpsLockedRotor;
		Efficiency = other.Efficiency;
		TransformerEfficiency = other.TransformerEfficiency;
		RPMDesignMinimum = other.RPMDesignMinimum;
		RPMDesignMaximum = other.RPMDesignMaximum;
		Weight = other.Weight;
		ICAP = other.ICAP;
		FrameSize = other.FrameSize;
		// Assigned through the property setter, so the copy's MotorType is recomputed from the id.
		MotorTypeId = other.MotorTypeId;
		FEIEfficiencyC0 = other.FEIEfficiencyC0;
		FEIEfficiencyC1 = other.FEIEfficiencyC1;
		FEIEfficiencyC2 = other.FEIEfficiencyC2;
		FEIEfficiencyC3 = other.FEIEfficiencyC3;
		FEIEfficiencyC4 = other.FEIEfficiencyC4;
	}

	/// <inheritdoc/>
	public override string ToString()
	{
		// Example output: "Id: 5, M1, 460V/3φ". Null voltage or phase prints as empty text.
		string s = $"Id: {Id}, {MotorName}, {Voltage_VAC}V/{Phase}φ";
		// The feature pairs are added only when a size feature code exists. The type feature pair
		// is appended with it even when that pair is null.
		if (!string.IsNullOrWhiteSpace(MotorSizeFeatureCode))
		{
			s += $", {MotorSizeFeatureCode}={MotorSizeFeatureValue}, {MotorTypeFeatureCode}={MotorTypeFeatureValue}";
		}
		return s;
	}
}
