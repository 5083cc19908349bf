/*
 * Maps one heater selection row. It ties a heater Model to up to three feature code/value pairs,
 * plus a heat-stage pair and two auxiliary-heat pairs, and adds availability, application type and
 * notes. Every feature setter turns empty or whitespace text into null, so each HasFeature check
 * only has to test that both halves of its pair are non-null. Setting ApplicationId also sets the
 * unmapped Application enum. Unmapped fields hold a HeaterDefinition, a HeaterDirectFireDefinition
 * and staging options, none of which this class assigns.
 */
namespace QUANOTO.Platform.Entity;

using QUANOTO.Platform.Domain;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Table(TableName)]
public sealed class HeaterSelectionMaster : BaseEntityVoltage
{
    internal const string TableName = "HeaterSelectionMaster";

    private string? _featureCode1;

    /// <summary>
    /// Codes are limited to 20 characters and values to 10, the same limits HeaterAltitudeOptions
    /// uses; blank input is stored as null.
    /// </summary>
    [StringLength(20)]
    public string? FeatureCode1
    {
        get => _featureCode1;
        set => _featureCode1 = string.IsNullOrWhiteSpace(value) ? null : value;
    }  

    private string? _featureValue1;

    [StringLength(10)]
    public string? FeatureValue1
    {
        get => _featureValue1;
        set => _featureValue1 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureCode2;

    [StringLength(20)]
    public string? FeatureCode2
    {
        get => _featureCode2;
        set => _featureCode2 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureValue2;

    [StringLength(10)]
    public string? FeatureValue2
    {
        get => _featureValue2;
        set => _featureValue2 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureCode3;

    [StringLength(20)]
    public string? FeatureCode3
    {
        get => _featureCode3;
        set => _featureCode3 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureValue3;

    [StringLength(10)]
    public string? FeatureValue3
    {
        get => _featureValue3;
        set => _featureValue3 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureCodeHeatStage;

    [StringLength(20)]
    public string? FeatureCodeHeatStage
    {
        get => _featureCodeHeatStage;
        set => _featureCodeHeatStage = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureValueHeatStage;

    [StringLength(10)]
    public string? FeatureValueHeatStage
    {
        get => _featureValueHeatStage;
        set => _featureValueHeatStage = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureCodeAuxiliaryHeat1;

    [StringLength(20)]
    public string? FeatureCodeAuxiliaryHeat1
    {
        get => _featureCodeAuxiliaryHeat1;
        set => _featureCodeAuxiliaryHeat1 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureValueAuxiliaryHeat1;

    [StringLength(10)]
    public string? FeatureValueAuxiliaryHeat1
    {
        get => _featureValueAuxiliaryHeat1;
        set => _featureValueAuxiliaryHeat1 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureCodeAuxiliaryHeat2;

    [StringLength(20)]
    public string? FeatureCodeAuxiliaryHeat2
    {
        get => _featureCodeAuxiliaryHeat2;
        set => _featureCodeAuxiliaryHeat2 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    private string? _featureValueAuxiliaryHeat2;

    [StringLength(10)]
    public string? FeatureValueAuxiliaryHeat2
    {
        get => _featureValueAuxiliaryHeat2;
        set => _featureValueAuxiliaryHeat2 = string.IsNullOrWhiteSpace(value) ? null : value;
    }

    public bool IsAuxiliaryHeaterOnly { get; set; }

    public bool IsAvailable { get; set; }

    [Required, StringLength(50)]
    public string Model { get; set; } = null!;

    /// <summary>
    /// Starts at 1, but Application stays Unknown until ApplicationId is assigned through its
    /// setter.
    /// </summary>
    private int _applicationId = 1;

    [NotMapped]
    internal HeaterApplication Application { get; private set; } = HeaterApplication.Unknown;

    /// <summary>
    /// The cast accepts any int, so a number outside HeaterApplication's named values still becomes
    /// an enum value without error.
    /// </summary>
    [Column("HeaterApplicationTypeId")]
    public int ApplicationId
    {
        get => _applicationId;
        set
        {
            _applicationId = value;
            Application = (HeaterApplication)value;
        }
    }

    [StringLength(250)]
    public string? Notes { get; set; }

    /// <summary>
    /// Computed on each read by passing Model through ExceptionHelper.EscapeEngineeringTerm; not
    /// stored.
    /// </summary>
    [NotMapped]
    internal string ErrorModel => ExceptionHelper.EscapeEngineeringTerm(Model);

    /// <summary>
    /// True only when both halves of the pair are set; a code without a value, or a value without a
    /// code, counts as absent.
    /// </summary>
    [NotMapped]
    internal bool HasFeature1 => FeatureCode1 != null && FeatureValue1 != null;

    [NotMapped]
    internal bool HasFeature2 => FeatureCode2 != null && FeatureValue2 != null;

    [NotMapped]
    internal bool HasFeature3 => FeatureCode3 != null && FeatureValue3 != null;

    [NotMapped]
    internal bool HasFeatureHeatStage => FeatureCodeHeatStage != null && FeatureValueHeatStage != null;

    [NotMapped]
    internal bool HasFeatureAuxiliaryHeat1 => FeatureCodeAuxiliaryHeat1 != null && FeatureValueAuxiliaryHeat1 != null;

    [NotMapped]
    internal bool HasFeatureAuxiliaryHeat2 => FeatureCodeAuxiliaryHeat2 != null && FeatureValueAuxiliaryHeat2 != null;

    /// <summary>
    /// Not persisted and never assigned in this class, so it stays null until other code attaches
    /// the staging options.
    /// </summary>
    [NotMapped]
    internal List<Fs45AuxiliaryHeatStaging>? AuxStagingMatrices;

    /// <summary>
    /// Unmapped links to this row's heater definitions, likewise null until they are attached
    /// elsewhere.
    /// </summary>
    [NotMapped]
    internal HeaterDefinition? Heater;

    [NotMapped]
    internal HeaterDirectFireDefinition? HeaterDirectFire;
}
