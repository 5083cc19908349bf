using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// A reheat coil that can be model and warrantied with its associated
/// refrigeration system.
/// </summary>
[Table(TableName)]
public sealed class ModelReheat : BaseEntity
{
	/// <summary>
	/// Table name used by the Table attribute and in the validation messages.
	/// </summary>
	internal const string TableName = "ModelReheat";
	#region Property Backing Fields
	/// <summary>
	/// Holds the raw semicolon list. SystemIds is rebuilt from it on every set.
	/// </summary>
	private string _SystemNumbers;
	#endregion
	//#######################################
	//########## Required, StringLength(250) ############
	//#######################################

	/// <summary>
	/// Gets or sets the description.
	/// </summary>
	/// <value>
	/// The description.
	/// </value>
	[Required]
	[StringLength(250)]
	public string Description { get; set; } = null!;
    //#################################################
    //########## Required, StringLength(50) ###########
    //#################################################

	/// <summary>
    /// Reheat coil model number.
    /// </summary>
    [Required]
    [StringLength(50)]
    public string? Model { get; set; }
    //#######################################
	//########## int ############
    //#######################################

	/// <summary>
	/// The quantity of this reheat coil configuration.
	/// </summary>
	public int Quantity { get; set; }

	//#######################################
	//########## Required, StringLength(50) ############
	//#######################################

	/// <summary>
	/// Refrigeration systems associated with the reheat coil's normal
	/// operation and warranty.
	/// </summary>
	[Required]
	[StringLength(50)]
	public string SystemNumbers
    {
        // Returns the raw text exactly as set.
        get => _SystemNumbers;
        set
        {
			// Stored before parsing. A throw leaves SystemIds partly filled with the entries
			// parsed before the bad one.
			_SystemNumbers = value;
			// Value must not be null. Entries are split on ';', trimmed, and blank entries
			// dropped. For example, "1; 3;;8" gives the entries "1", "3" and "8".
			string[] systemNumbers = value.Split(';',
				StringSplitOptions.RemoveEmptyEntries
				| StringSplitOptions.TrimEntries);
			// A new list replaces the old one on each set. An empty or all-blank string gives an
			// empty list without throwing.
			SystemIds = new(systemNumbers.Length);
			foreach (string s in systemNumbers)
			{
				// Any non-numeric entry, such as "A" or "1,2", throws in the else branch.
				if (int.TryParse(s, out int number))
				{
					// Each number must be from 1 to 8, the same range the DX unit tables enforce.
					if(number < 1 || number > 8)
					{
						throw new DatabaseInputValidationException($"Received invalid {TableName}.{nameof(SystemNumbers)} ({value}) {TableName}.{nameof(Id)}# {Id}.\nMinimum system number = 1, maximum system number = 8.");
					}
					// Order and duplicates are kept as listed, so "2;2" yields two System2
					// entries.
					SystemIds.Add((RefrigerationSystemId) number);
				}
				else
				{
					throw new DatabaseInputValidationException($"Encountered an invalid {TableName}.{nameof(SystemNumbers)} '{value}' (unable to parse {s} as a valid {nameof(RefrigerationSystemId)}, {TableName}.{nameof(Id)}# {Id})");
				}
			}
        }
    }
	//#################################################
	//########## double #############
	//#################################################

	/// <summary>
	/// It is the maximum reheat that is possible (when 100% of the air is being 
	/// reheated) expressed as a factor of the normal maximum cooling capacity of the unit 
	/// by ignoring the reheat factor and sensible heat ratio.
	///
	/// Its value will be zero if the unit is not currently dehumidify cooled.
	///
	/// The intent is to indicate a path towards the maximum possible reheat. When 
	/// producing dehumidifying cool and reheat in a unit, the amount of cooling 
	/// required to maintain the desired space temperature needs to increase; however, 
	/// there is a maximum limit that cannot be exceeded safely.
	/// </summary>
	public double MaxReheatCapacityFactor { get; set; }
	//#################################################
	//########## double used for calulation #############
	//#################################################

	/// <summary>
	/// The interior width of the air-handler's air tunnel measure in inches.
	///
	/// It is used for performing high temperature reheat air side static
	/// determination.
	/// </summary>
	public double AirTunnelWidth_in { get; set; }
	//#################################################
	//########## double used for calulation #############
	//#################################################

	/// <summary>
	/// The interior height of the air-handler's air tunnel measure in inches.
	///
	/// It is used for performing high temperature reheat air side static
	/// determination.
	/// </summary>
	public double AirTunnelHeight_in { get; set; }


	#region mapped
	/// <summary>
	/// Derived from SystemNumbers and not persisted. It stays null until SystemNumbers has been
	/// set.
	/// </summary>
	[NotMapped]
	internal List<RefrigerationSystemId> SystemIds;
	/// <summary>
	/// Filled after loading by other code. It is not a column.
	/// </summary>
	[NotMapped]
	internal HeatExchangerData? HeatExchangerData;
	#endregion
    /// <inheritdoc/>
	public override string ToString()=> $"Id: {Id}, {Description}";
}
