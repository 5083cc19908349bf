using QUANOTO.Platform.Domain;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;


namespace QUANOTO.Platform.Entity;

#region ETLOOKUP
/// <summary>
/// Defines the model for feature string input conversions
/// </summary>
/// <remarks>Strings are limited to what the asset management system (NavisionFeed.IA as of 2025) accepts - these will create errors there if length exceeds the AMS' limit (something like 250 chars for Notes)</remarks>
[Table(TableName)]
public sealed class FeatureStringConversion
{
    /// <summary>
    /// Every column is nullable, so a conversion row may leave out any field.
    /// </summary>
    internal const string TableName = "FeatureStringConversion";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    /// <summary>
    /// The original target file type 
    /// </summary>
    [StringLength(50)]
    public string? FsTypeInput { get; set; }
    /// <summary>
    /// The alternate conversion file type 
    /// </summary>
    [StringLength(50)]
    public string? FsTypeOutput { get; set; }
    /// <summary>
    /// Generation filter, up to 10 characters.
    /// </summary>
    [StringLength(10)]
    public string? Gen { get; set; }
    /// <summary>
    /// Comma-delimited conditions that must be met for the transform to be performed, delimited with ";" - example Electric=1;HeatWheelFS=Blank
    /// </summary>
    [StringLength(500)]
    public string? ConditionString { get; set; }
    /// <summary>
    /// The 3-character Category code being modified, such as "AF", "AD", "AE", "PV", "PQ", "AG", etc.
    /// </summary>
    /// <remarks>"Feature string"</remarks>
    [StringLength(50)]
    public string? Category { get; set; }
    /// <summary>
    /// The 1-character Option code being modified by the conversion
    /// </summary>
    /// <remarks>"FS One Character Conversion", "Option Code", "Option Index"</remarks>
    [StringLength(10)]
    public string? Option { get; set; }
    // "OptionMask" may be distinct from Option - Option[FsTypeInput] sets the value/code for Option[FsTypeOutput], whereas OptionMask is used when FsTypeInput == 'All' and FsTypeOutput != All, to define a value used to check each other FsType being changed, for broad changes like setting RackMFS=1
    /// <summary>
    /// 'How the original option mapping will determine the new output type option's mask' - it seems to expect a single option code and an optional "=" value coming in: "#=Blank".. the exisitng methodology parses that by "="
    /// </summary>
    [StringLength(10)]
    public string? OptionMask { get; set; }
    /// <summary>
    /// Match type, up to 50 characters.
    /// </summary>
    [StringLength(50)]
    public string? MatchType { get; set; }
    [StringLength(500)]
    public string? Notes { get; set; }

    /// <summary>
    /// Converts database read for application output
    /// FSCONERSION
    /// </summary>
    internal FeatureStringConversionOutput ToOutput() => new()
    {
        FsTypeInput = FsTypeInput,
        FsTypeOutput = FsTypeOutput,
        Gen = Gen,
        ConditionString = ConditionString,
        Category = Category,
        Option = Option,
        OptionMask = OptionMask,
        MatchType = MatchType,
        Notes = Notes,
    };
}

#endregion
