using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary>
/// Represents an QUANOTO ePlus calculation that can be skipped.
/// </summary>
[Table(TableName)]
public sealed class PerformanceFeature : BaseEntity
{
	/// <summary>
	/// Each row names one calculation key that can be skipped.
	/// </summary>
	internal const string TableName = "PerformanceFeature";
	#region Properties
	//#################################################
	//########## StringLength(20) ############
	//#################################################

	/// <summary>
	/// Contains the QUANOTO ePlus calculation key. The calculation key correlates to
	/// a calculation that can be skipped when generating Sales Performance Data.
	///
	/// Example SkipPerformanceFeature values: EasyVFD, SFEfficiencyStrength, SALimit
	/// </summary>
	[StringLength(20)]
	public string? SkipPerformanceFeature { get; set; }
	//#################################################
	//########### StringLength(250) ###########
	//#################################################

	/// <summary>
	/// Gets or sets the description.
	/// </summary>
	/// <value>
	/// The description.
	/// </value>
	[StringLength(250)]
	public string? Description { get; set; }
	#endregion
}
