/*
 * Maps one heater model: type, input and output capacities, stage data, velocity and
 * temperature-rise limits, motors and pressure-drop coefficients. Input, Output and each stage
 * capacity are rounded to two decimals when set. Assigning the StageCapacities column text parses
 * it into an unmapped list of doubles.
 */
namespace QUANOTO.Platform.Entity;

using QUANOTO.Platform.Domain;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

[Table(TableName)]
public sealed class HeaterDefinition
{
    internal const string TableName = "Heater";

    [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }

    [Required, StringLength(50)]
    public string Model { get; set; } = null!;

    public HeaterType Type { get; set; }

    private double _input = 0;

    /// <summary>
    /// Rounded on assignment, so 12.3456 is stored as 12.35.
    /// </summary>
    public double Input
    {
        get => _input;
        set => _input = GetHeaterCapacity(value);
    }

    private double _output = 0;

    public double Output
    {
        get => _output;
        set => _output = GetHeaterCapacity(value);
    }

    public int NumberOfStages { get; set; }

    private string? _stageCapacitiesString;

    [StringLength(50)]
    [Column("StageCapacities")]
    public string? StageCapacitiesString
    {
        get => _stageCapacitiesString;
        // Parses on every assignment. Blank or whitespace stores null and an empty list. Text with
        // a semicolon is split, trimmed and cleared of empty pieces, so "20; ;40;;60" gives [20,
        // 40, 60]. Anything else is parsed as one value, so "20" gives [20]. Each number goes
        // through double.Parse, which uses the current culture, and is rounded to two decimals.
        set
        {
            _stageCapacitiesString = value;
            try
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _stageCapacitiesString = null;
                    StageCapacities = [];
                }
                else if (value.Contains(';'))
                {
                    StageCapacities = [.. value
                        .Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                        .Select(GetHeaterCapacity)];
                }
                else
                {
                    StageCapacities = [GetHeaterCapacity(value)];
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException($"Unable to parse '{value}' as a valid {TableName}.{nameof(StageCapacities)}. Valid values are NULL, a single capacity (e.g. '20'), or multiple capacities joined by one or more semicolons (e.g. '20;40;60')", ex);
            }                
        }
    }

    /// <summary>
    /// Not persisted; only the StageCapacitiesString setter replaces it.
    /// </summary>
    [NotMapped]
    internal List<double> StageCapacities { get; private set; } = [];

    [StringLength(50)]
    public string? MaxTurnDown { get; set; }

    [Column("OpeningArea")]
    public double OpeningArea_ft2 { get; set; }

    [Column("MinVelocity")]
    public double MinVelocity_fpm { get; set; }

    [Column("MaxVelocity")]
    public double MaxVelocity_fpm { get; set; }

    [Column("MinTempRise")]
    public double MinTempRise_dF { get; set; }

    [Column("MaxTempRise")]
    public double MaxTempRise_dF { get; set; }

    [StringLength(50)]
    public string? MotorName { get; set; }

    [StringLength(50)]
    public string? MotorNameSecondary {  get; set; }

    public int MotorQuantity { get; set; }

    public int? MotorQuantitySecondary { get; set; }

    public double? PD0 { get; set; }

    public double? PD1 { get; set; }

    public double? PD2 { get; set; }

    private static double GetHeaterCapacity(string value)
    {
        return GetHeaterCapacity(double.Parse(value));
    }

    private static double GetHeaterCapacity(double value)
    {
        return Math.Round(value, 2);
    }

    public override string ToString()
    {
        return $"{Model}, Type: {Type}, Input: {Input:f1}, Output: {Output:f1}";
    }
}
