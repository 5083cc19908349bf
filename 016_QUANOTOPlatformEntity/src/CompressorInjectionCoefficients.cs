/*
 * Maps one row of CompressorInjectionCoefficients: a required model name plus two twenty-slot
 * numeric series, MassFlow and Temp. In each series slots 00 to 09 are non-nullable and slots 10
 * to 19 are nullable, so every row stores at least twenty numbers and may store up to forty.
 * ToString returns Model, so lists and logs show the model name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class CompressorInjectionCoefficients
{
    /// <summary>
    /// The Table attribute reads this constant for the mapped table name.
    /// </summary>
    internal const string TableName = "CompressorInjectionCoefficients";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Required]
    [StringLength(50)]
    public required string Model { get; set; }

    /// <summary>
    /// Slots 00 to 09 are non-nullable, so a new instance holds 0 in each of them until set, while
    /// slots 10 to 19 start null.
    /// </summary>
    public double MassFlow00_lbmHOUR { get; set; }
    public double MassFlow01_lbmHOUR { get; set; }
    public double MassFlow02_lbmHOUR { get; set; }
    public double MassFlow03_lbmHOUR { get; set; }
    public double MassFlow04_lbmHOUR { get; set; }
    public double MassFlow05_lbmHOUR { get; set; }
    public double MassFlow06_lbmHOUR { get; set; }
    public double MassFlow07_lbmHOUR { get; set; }
    public double MassFlow08_lbmHOUR { get; set; }
    public double MassFlow09_lbmHOUR { get; set; }
    public double? MassFlow10_lbmHOUR { get; set; }
    public double? MassFlow11_lbmHOUR { get; set; }
    public double? MassFlow12_lbmHOUR { get; set; }
    public double? MassFlow13_lbmHOUR { get; set; }
    public double? MassFlow14_lbmHOUR { get; set; }
    public double? MassFlow15_lbmHOUR { get; set; }
    public double? MassFlow16_lbmHOUR { get; set; }
    public double? MassFlow17_lbmHOUR { get; set; }
    public double? MassFlow18_lbmHOUR { get; set; }
    public double? MassFlow19_lbmHOUR { get; set; }

    /// <summary>
    /// Same split as the MassFlow series: 00 to 09 are required and 10 to 19 may be null.
    /// </summary>
    public double Temp00_F { get; set; }
    public double Temp01_F { get; set; }
    public double Temp02_F { get; set; }
    public double Temp03_F { get; set; }
    public double Temp04_F { get; set; }
    public double Temp05_F { get; set; }
    public double Temp06_F { get; set; }
    public double Temp07_F { get; set; }
    public double Temp08_F { get; set; }
    public double Temp09_F { get; set; }
    public double? Temp10_F { get; set; }
    public double? Temp11_F { get; set; }
    public double? Temp12_F { get; set; }
    public double? Temp13_F { get; set; }
    public double? Temp14_F { get; set; }
    public double? Temp15_F { get; set; }
    public double? Temp16_F { get; set; }
    public double? Temp17_F { get; set; }
    public double? Temp18_F { get; set; }
    public double? Temp19_F { get; set; }

    public override string ToString()
    {
        return Model;
    }
}
