/*
 * Holds one compressor model row for Entity Framework, where each mapped property is a column of
 * the Compressor table and the data annotation attributes set its required flag and string length.
 * Setting CompressorTypeId also sets the unmapped CompressorType, which IsVariableSpeed reads.
 * NotMapped members stay out of the table, but JsonProperty still lets Newtonsoft.Json carry
 * ParentModel and CompressorUsageType. The MotorData, InjectionCoefficients and Envelopes fields
 * start null and are not assigned in this class.
 */
using QUANOTO.Platform.Domain;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace QUANOTO.Platform.Entity;

[Table(TableName)]
public sealed class CompressorDefinition
{
    /// <summary>
    /// The Table attribute reads this constant, so it alone decides the mapped table name, and
    /// other code in the assembly can reuse it instead of repeating the literal.
    /// </summary>
    internal const string TableName = "Compressor";

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    /// <summary>
    /// The setter keeps CompressorType in step by casting the id to the enum. The cast does no
    /// range check, so 42 becomes (CompressorType)42 even if no member has that value. The -1
    /// initializer writes the backing field without running the setter, so a new instance reports
    /// -1 here while CompressorType keeps the enum's default until the setter runs, for example
    /// when Newtonsoft.Json reads this public id.
    /// </summary>
    public int CompressorTypeId { get => field; set { field = value; CompressorType = (CompressorType)value; } } = -1;

    [Required]
    [StringLength(50)]
    public required string Model { get; set; }

    [StringLength(50)]
    public string? Vendor { get; set; }

    [StringLength(50)]
    public string? Product { get; set; }

    [Required]
    [StringLength(250)]
    public required string EnvelopeGroupName { get; set; }

    /// <summary>
    /// Computed from Model on each read and never stored.
    /// </summary>
    [NotMapped]
    internal string ErrorModel => ExceptionHelper.EscapeEngineeringTerm(Model);

    //Variable Speed
    public double? ModulationValue { get; set; }
    public bool IsContinuousModulation { get; set; }
    /// <summary>
    /// Both bounds are nullable, so a row may leave either end of the range empty.
    /// </summary>
    public double? ModulationValueMinimum { get; set; }
    public double? ModulationValueMaximum { get; set; }
    [StringLength(10)]
    public string? ModulationUnits { get; set; }

    [Required]
    [StringLength(10)]
    public required string Refrigerant { get; set; }

    [StringLength(10)]
    public string? OilType { get; set; }

    /// <summary>
    /// These are not nullable, so every row stores both rated values, and a new instance starts
    /// them at 0.
    /// </summary>
    public double SuperHeatRated { get; set; }
    public double SubCoolRated { get; set; }

    [StringLength(50)]
    public string? Motor { get; set; }

    public double? Weight { get; set; }

    public double? Displacement { get; set; }

    /// <summary>
    /// C0 to C9 are non-nullable and C10 to C29 are nullable, so every row carries the first ten
    /// values and may leave out the later twenty. P0 to P29 follow the same split.
    /// </summary>
    public double C0 { get; set; }
    public double C1 { get; set; }
    public double C2 { get; set; }
    public double C3 { get; set; }
    public double C4 { get; set; }
    public double C5 { get; set; }
    public double C6 { get; set; }
    public double C7 { get; set; }
    public double C8 { get; set; }
    public double C9 { get; set; }
    public double? C10 { get; set; }
    public double? C11 { get; set; }
    public double? C12 { get; set; }
    public double? C13 { get; set; }
    public double? C14 { get; set; }
    public double? C15 { get; set; }
    public double? C16 { get; set; }
    public double? C17 { get; set; }
    public double? C18 { get; set; }
    public double? C19 { get; set; }
    public double? C20 { get; set; }
    public double? C21 { get; set; }
    public double? C22 { get; set; }
    public double? C23 { get; set; }
    public double? C24 { get; set; }
    public double? C25 { get; set; }
    public double? C26 { get; set; }
    public double? C27 { get; set; }
    public double? C28 { get; set; }
    public double? C29 { get; set; }

    public double P0 { get; set; }
    public double P1 { get; set; }
    public double P2 { get; set; }
    public double P3 { get; set; }
    public double P4 { get; set; }
    public double P5 { get; set; }
    public double P6 { get; set; }
    public double P7 { get; set; }
    public double P8 { get; set; }
    public double P9 { get; set; }
    public double? P10 { get; set; }
    public double? P11 { get; set; }
    public double? P12 { get; set; }
    public double? P13 { get; set; }
    public double? P14 { get; set; }
    public double? P15 { get; set; }
    public double? P16 { get; set; }
    public double? P17 { get; set; }
    public double? P18 { get; set; }
    public double? P19 { get; set; }
    public double? P20 { get; set; }
    public double? P21 { get; set; }
    public double? P22 { get; set; }
    public double? P23 { get; set; }
    public double? P24 { get; set; }
    public double? P25 { get; set; }
    public double? P26 { get; set; }
    public double? P27 { get; set; }
    public double? P28 { get; set; }
    public double? P29 { get; set; }

    /// <summary>
    /// Every A and M value is nullable, so a row may store none of these sixty values.
    /// </summary>
    public double? A0 { get; set; }
    public double? A1 { get; set; }
    public double? A2 { get; set; }
    public double? A3 { get; set; }
    public double? A4 { get; set; }
    public double? A5 { get; set; }
    public double? A6 { get; set; }
    public double? A7 { get; set; }
    public double? A8 { get; set; }
    public double? A9 { get; set; }
    public double? A10 { get; set; }
    public double? A11 { get; set; }
    public double? A12 { get; set; }
    public double? A13 { get; set; }
    public double? A14 { get; set; }
    public double? A15 { get; set; }
    public double? A16 { get; set; }
    public double? A17 { get; set; }
    public double? A18 { get; set; }
    public double? A19 { get; set; }
    public double? A20 { get; set; }
    public double? A21 { get; set; }
    public double? A22 { get; set; }
    public double? A23 { get; set; }
    public double? A24 { get; set; }
    public double? A25 { get; set; }
    public double? A26 { get; set; }
    public double? A27 { get; set; }
    public double? A28 { get; set; }
    public double? A29 { get; set; }

    public double? M0 { get; set; }
    public double? M1 { get; set; }
    public double? M2 { get; set; }
    public double? M3 { get; set; }
    public double? M4 { get; set; }
    public double? M5 { get; set; }
    public double? M6 { get; set; }
    public double? M7 { get; set; }
    public double? M8 { get; set; }
    public double? M9 { get; set; }
    public double? M10 { get; set; }
    public double? M11 { get; set; }
    public double? M12 { get; set; }
    public double? M13 { get; set; }
    public double? M14 { get; set; }
    public double? M15 { get; set; }
    public double? M16 { get; set; }
    public double? M17 { get; set; }
    public double? M18 { get; set; }
    public double? M19 { get; set; }
    public double? M20 { get; set; }
    public double? M21 { get; set; }
    public double? M22 { get; set; }
    public double? M23 { get; set; }
    public double? M24 { get; set; }
    public double? M25 { get; set; }
    public double? M26 { get; set; }
    public double? M27 { get; set; }
    public double? M28 { get; set; }
    public double? M29 { get; set; }

    /// <summary>
    /// The default of 1 applies only to instances built in code. A row read from the store brings
    /// its own value.
    /// </summary>
    public double MassFlowCorrection { get; set; } = 1;
    public double PowerCorrection { get; set; } = 1;

    /// <summary>
    /// Newtonsoft.Json skips internal members by default, and JsonProperty opts this one in.
    /// NotMapped keeps it out of the table, so the value exists only in JSON and in memory.
    /// </summary>
    [JsonProperty]
    [NotMapped]
    internal string? ParentModel { get; set; }

    /// <summary>
    /// Handled like ParentModel: it is written to and read from JSON but never stored in the table.
    /// </summary>
    [JsonProperty]
    [NotMapped]
    internal CompressorUsageType CompressorUsageType { get; set; }

    /// <summary>
    /// Only the CompressorTypeId setter assigns this. It has no JsonProperty, so JSON carries just
    /// the id, and the enum is rebuilt through that setter.
    /// </summary>
    [NotMapped]
    internal CompressorType CompressorType { get; private set; }

    /// <summary>
    /// True only for VariableSpeed and VariableSpeed7QS. Any other value, including an undefined
    /// one produced by the cast, gives false.
    /// </summary>
    [NotMapped]
    internal bool IsVariableSpeed { get => CompressorType is CompressorType.VariableSpeed or CompressorType.VariableSpeed7QS; }

    /// <summary>
    /// Returns Model, so any list or log that prints the object shows the model name.
    /// </summary>
    public override string ToString()
    {
        return Model;
    }

    /// <summary>
    /// MotorData, InjectionCoefficients and Envelopes are plain fields that start null and are not
    /// set in this class, so any code that reads them has to handle null.
    /// </summary>
    [NotMapped]
    internal MotorDefinition? MotorData;

    [NotMapped]
    internal CompressorInjectionCoefficients? InjectionCoefficients;

    [NotMapped]
    internal List<ValidationCompressorEnvelope>? Envelopes;
}
