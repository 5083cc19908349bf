/*
 * Maps one row of the CompressorInjection table: a model and envelope group name, an optional
 * mode, rated superheat and subcool with three correction factors, and then seven ten-slot numeric
 * series named by unit suffix. In each series the leading slots are non-nullable and the trailing
 * slots are nullable, and where that split falls differs from series to series. The unmapped
 * Envelopes field starts null and is not assigned here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class CompressorInjection
{
    /// <summary>
    /// The Table attribute reads this name, so changing it changes the mapped table.
    /// </summary>
    internal const string TableName = "CompressorInjection";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    //Properties

    [Required]
    [StringLength(50)]
    public required string Model { get; set; }

    [Required]
    [StringLength(250)]
    public required string EnvelopeGroupName { get; set; }

    /// <summary>
    /// Mode is the only optional text column. Model and EnvelopeGroupName are required and capped
    /// at 50 and 250 characters.
    /// </summary>
    [StringLength(50)]
    public string? Mode { get; set; }
    public double Superheat { get; set; }
    /// <summary>
    /// These factors have no initializer, so a new instance starts them at 0, unlike
    /// CompressorDefinition, whose corrections default to 1.
    /// </summary>
    public double MassFlowSuctionCorrection { get; set; }
    public double MassFlowInjectionCorrection { get; set; }
    public double PowerCorrection { get; set; }
    public double Subcool { get; set; }

    /// <summary>
    /// P0_psia to P5_psia are required and P6_psia to P9_psia may be null, so every row holds at
    /// least six values in this series.
    /// </summary>
    public double P0_psia { get; set; }
    public double P1_psia { get; set; }
    public double P2_psia { get; set; }
    public double P3_psia { get; set; }
    public double P4_psia { get; set; }
    public double P5_psia { get; set; }

    public double? P6_psia { get; set; }
    public double? P7_psia { get; set; }
    public double? P8_psia { get; set; }
    public double? P9_psia { get; set; }

    /// <summary>
    /// Slots 0 to 4 are required and 5 to 9 are optional.
    /// </summary>
    public double Msuct0_lbmHR { get; set; }
    public double Msuct1_lbmHR { get; set; }
    public double Msuct2_lbmHR { get; set; }
    public double Msuct3_lbmHR { get; set; }
    public double Msuct4_lbmHR { get; set; }
    public double? Msuct5_lbmHR { get; set; }
    public double? Msuct6_lbmHR { get; set; }
    public double? Msuct7_lbmHR { get; set; }
    public double? Msuct8_lbmHR { get; set; }
    public double? Msuct9_lbmHR { get; set; }

    /// <summary>
    /// Only Minj0 to Minj2 are required, which is the shortest required run of any series here.
    /// </summary>
    public double Minj0_lbmHR { get; set; }
    public double Minj1_lbmHR { get; set; }
    public double Minj2_lbmHR { get; set; }
    public double? Minj3_lbmHR { get; set; }
    public double? Minj4_lbmHR { get; set; }
    public double? Minj5_lbmHR { get; set; }
    public double? Minj6_lbmHR { get; set; }
    public double? Minj7_lbmHR { get; set; }
    public double? Minj8_lbmHR { get; set; }
    public double? Minj9_lbmHR { get; set; }

    /// <summary>
    /// Slots 0 to 5 are required and 6 to 9 may be null.
    /// </summary>
    public double Power0_W { get; set; }
    public double Power1_W { get; set; }
    public double Power2_W { get; set; }
    public double Power3_W { get; set; }
    public double Power4_W { get; set; }
    public double Power5_W { get; set; }
    public double? Power6_W { get; set; }
    public double? Power7_W { get; set; }
    public double? Power8_W { get; set; }
    public double? Power9_W { get; set; }

    /// <summary>
    /// Slots 0 to 4 are required and 5 to 9 may be null.
    /// </summary>
    public double Tdis0_F { get; set; }
    public double Tdis1_F { get; set; }
    public double Tdis2_F { get; set; }
    public double Tdis3_F { get; set; }
    public double Tdis4_F { get; set; }
    public double? Tdis5_F { get; set; }
    public double? Tdis6_F { get; set; }
    public double? Tdis7_F { get; set; }
    public double? Tdis8_F { get; set; }
    public double? Tdis9_F { get; set; }

    /// <summary>
    /// Slots 0 to 6 are required, the longest required run of any series here.
    /// </summary>
    public double Qindoor0_btuHR { get; set; }
    public double Qindoor1_btuHR { get; set; }
    public double Qindoor2_btuHR { get; set; }
    public double Qindoor3_btuHR { get; set; }
    public double Qindoor4_btuHR { get; set; }
    public double Qindoor5_btuHR { get; set; }
    public double Qindoor6_btuHR { get; set; }
    public double? Qindoor7_btuHR { get; set; }
    public double? Qindoor8_btuHR { get; set; }
    public double? Qindoor9_btuHR { get; set; }

    /// <summary>
    /// Slots 0 to 5 are required and 6 to 9 may be null.
    /// </summary>
    public double Qoutdoor0_btuHR { get; set; }
    public double Qoutdoor1_btuHR { get; set; }
    public double Qoutdoor2_btuHR { get; set; }
    public double Qoutdoor3_btuHR { get; set; }
    public double Qoutdoor4_btuHR { get; set; }
    public double Qoutdoor5_btuHR { get; set; }
    public double? Qoutdoor6_btuHR { get; set; }
    public double? Qoutdoor7_btuHR { get; set; }
    public double? Qoutdoor8_btuHR { get; set; }
    public double? Qoutdoor9_btuHR { get; set; }

    // Interface
    [NotMapped]
    internal List<ValidationCompressorEnvelope>? Envelopes;
}
