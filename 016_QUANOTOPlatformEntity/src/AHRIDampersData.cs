/*
 * Maps two lookup tables through data annotations. A Damper row holds a damper's width and height
 * in inches, a relief damper flag and optional blade dimensions. It points through
 * DamperPressureDropId to one DamperPressureDrop row, which holds a description and six
 * coefficients, C0 to C5.
 */
using QUANOTO.Platform.Domain;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
[Table(TableName)]
public class DamperDefinition
{
    internal const string TableName = "Damper";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    public double Width_in { get; set; }
    public double Height_in { get; set; }
    public bool IsReliefDamper { get; set; }
    public double? BladeWidth_in { get; set; }
    public double? BladeLength_in { get; set; }
    public double? BladeThickness_in { get; set; }
    /// <summary>
    /// Holds the Id of the DamperPressureDrop row that the navigation property below refers to; the
    /// integer and the navigation property describe the same link.
    /// </summary>
    public int DamperPressureDropId { get; set; }
    public virtual DamperPressureDrop DamperPressureDrop { get; set; }
}

[Table(TableName)]
public sealed class DamperPressureDrop
{
    internal const string TableName = "DamperPressureDrop";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    [StringLength(250)]
    public string Description { get; set; }
    public double C0 { get; set; }
    public double C1 { get; set; }
    public double C2 { get; set; }
    public double C3 { get; set; }
    public double C4 { get; set; }
    public double C5 { get; set; }
}
#endregion
