using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

/// <summary> Declares entity framework access to the UnitBlockDetail database table. </summary>
[Table(TableName)] public class UnitBlockDetail
{
  /// <summary>
  /// Table name the [Table] attribute maps this entity to.
  /// </summary>
  internal const string TableName = "UnitBlockDetail";


  #region Columns

  /// <summary> Gets or sets the integer key value of this entity. </summary>
  [Key]
  [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
  public int Id { get; set; }
  /// <summary> Gets or sets the name. </summary>
  [StringLength(250)]
  public string Name { get; set; }
  /// <summary> Gets or sets the description. </summary>
  [StringLength(250)]
  public string Description { get; set; }
  /// <summary> Gets or sets a value indicating whether this is an air tunnel. </summary>
  public bool IsAirTunnel { get; set; }
  /// <summary> Gets or sets a value indicating whether this we allow units to be mirrored. </summary>
  public bool CanBeMirrored { get; set; }
  /// <summary> Gets or sets the length value in inches. </summary>
  public double? Length_in { get; set; }
  /// <summary> Gets or sets the height value in inches. </summary>
  public double? Height_in { get; set; }
  /// <summary> Gets or sets the width value in inches. </summary>
  public double? Width_in { get; set; }
  /// <summary> Gets or sets the plan shift value. </summary>
  public double PlanShiftY_in { get; set; }
  /// <summary> Gets or sets the elevation shift value. </summary>
  public double ElevShiftY_in { get; set; }
  /// <summary> Gets or sets the dimension1. </summary>
  [StringLength(100)] public string Dimension1 { get; set; }
  /// <summary> Gets or sets the dimension2. </summary>
  [StringLength(100)] public string Dimension2 { get; set; }
  /// <summary> Gets or sets the text. </summary>
  [StringLength(100)] public string Text { get; set; }
  /// <summary> Gets or sets the location of the text. </summary>
  [StringLength(100)] public string TextLocation { get; set; }
  /// <summary> Gets or sets the inlet flange length value in inches. </summary>
  public double? InletFlangeLength_in { get; set; }
  /// <summary> Gets or sets the outlet flange length value in inches. </summary>
  public double? OutletFlangeLength_in { get; set; }
  /// <summary> Gets or sets the inlet opening dim1 value in inches. </summary>
  [StringLength(100)] public string InletOpeningDim1 { get; set; }
  /// <summary> Gets or sets the inlet opening dim2 value in inches. </summary>
  [StringLength(100)] public string InletOpeningDim2 { get; set; }
  /// <summary> Gets or sets the inlet opening dim3 value in inches. </summary>
  [StringLength(100)] public string InletOpeningDim3 { get; set; }
  /// <summary> Gets or sets the inlet opening dim4 value in inches. </summary>
  [StringLength(100)] public string InletOpeningDim4 { get; set; }
  /// <summary> Gets or sets the outlet opening dim1 value in inches. </summary>
  [StringLength(100)] public string OutletOpeningDim1 { get; set; }
  /// <summary> Gets or sets the outlet opening dim2 value in inches. </summary>
  [StringLength(100)] public string OutletOpeningDim2 { get; set; }
  /// <summary> Gets or sets the center of gravity X. </summary>
  public double? CgX_in { get; set; }
  /// <summary> Gets or sets the center of gravity Y. </summary>
  public double? CgY_in { get; set; }
  /// <summary> Gets or sets the center of gravity Z. </summary>
  public double? CgZ_in { get; set; }
  /// <summary> Gets or sets the weight base. </summary>
  public int? WeightBase { get; set; }
  /// <summary> Gets or sets the weight fudge. </summary>
  public int? WeightFudge { get; set; }
  /// <summary> Gets or sets the weight operating addition factor. </summary>
  public int? WeightOperatingAdd { get; set; }
  /// <summary> Gets a reference to the opening1 definition. </summary>
  public int? Opening1DefinitionId { get; set; }
  /// <summary> Gets or sets the opening1 center point. </summary>
  [StringLength(100)] public string Opening1CenterPoint { get; set; }
  /// <summary> Gets or sets the type of the opening1. </summary>
  [StringLength(50)] public string Opening1Type { get; set; }
  /// <summary> Gets a reference to the opening2 definition. </summary>
  public int? Opening2DefinitionId { get; set; }
  /// <summary> Gets or sets the opening2 center point. </summary>
  [StringLength(100)] public string Opening2CenterPoint { get; set; }
  /// <summary> Gets or sets the type of the opening2. </summary>
  [StringLength(50)] public string Opening2Type { get; set; }
  /// <summary> Gets or sets the Fan type. </summary>
  [StringLength(50)] public string FanType { get; set; }
  /// <summary> Gets or sets the component type. </summary>
  [StringLength(100)] public string ComponentType { get; set; }
  /// <summary> Gets or sets the area of the perforated liner. Used for component drawings. </summary>
  public double? PerfLinerArea { get; set; }
  #endregion
  #region Redirect Properties
  /// <summary> Gets a reference to the opening1 definition. </summary>
  public virtual OpeningDefinition Opening1Definition { get; set; }
  /// <summary> Gets a reference to the opening2 definition. </summary>
  public virtual OpeningDefinition Opening2Definition { get; set; }
  #endregion
}
