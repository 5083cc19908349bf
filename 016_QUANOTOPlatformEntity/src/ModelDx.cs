/*
 * Maps a DX refrigeration system row that ties a compressor, indoor and outdoor heat exchangers, a
 * desuperheater, a fan bank and an injection plate to one system number. The setters for
 * SystemNumber and the three circuit letters validate each value as it is assigned. They also fill
 * unmapped typed ids and throw DatabaseInputValidationException on a bad value. Unmapped data
 * fields hold compressor, heat exchanger and fan bank data on the in-memory object only.
 * Navigation properties link the system balance, compressor speed and compressor staging rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Entity
{
  /// <summary>
  /// Entity model for the <see cref="TableName"/> database table.
  /// </summary>
  [Table(TableName)]
  public class ModelDx : BaseEntityVoltage
  {
    internal const string TableName = "ModelDX";

    private int _systemNumber;
    private string _indoorHeatExchanger1Circuit,
                   _indoorHeatExchanger2Circuit,
                   _outdoorHeatExchangerCircuit;

    #region Properties

    [StringLength(250)]
    public string Description { get; set; }

    [StringLength(100)]
    public string CompressorModel { get; set; }

    /// <summary>
    /// These fields are not persisted. They carry data on the in-memory object and hold their
    /// default value until something assigns them.
    /// </summary>
    [NotMapped]
    internal CompressorData CompressorData;
    [NotMapped]
    internal HeatExchangerData IndoorHeatExchangerData;
    [NotMapped]
    internal HeatExchangerData OutdoorHeatExchangerData;
    [NotMapped]
    internal HeatExchangerData OutdoorDesuperheaterData;
    [NotMapped]
    internal CondenserBankFanDefinition OutdoorFanBank;

    public double? ModulationValueCooling { get; set; }

    public double? ModulationValueHeating { get; set; }

    public int SystemNumber
    {
      get => _systemNumber;
      set
      {
        _systemNumber = value;
        // Values 1 through 8 pass and are cast straight to RefrigerationSystemId, so 3 becomes the
        // member numbered 3. A value such as 0 or 9 throws before SystemId changes.
        if (value is < 1 or > 8)
          throw new DatabaseInputValidationException($"Received invalid {TableName}.{nameof(SystemNumber)} ({value}) {TableName}.{nameof(Id)}# {Id}." +
                                                     $"\nMinimum system number = 1, maximum system number = 8.");

        SystemId = (RefrigerationSystemId)value;
      }
    }

    /// <summary>
    /// By EF naming convention, these ids pair with the SystemBalance, CompressorSpeed and
    /// CompressorStaging navigations below, and null leaves that link empty.
    /// </summary>
    public int? SystemBalanceId { get; set; }

    public int? CompressorSpeedId { get; set; }

    public int? CompressorStagingId { get; set; }

    [StringLength(50)]
    public string IndoorHeatExchangerModel { get; set; }

    [StringLength(1)]
    public string IndoorHeatExchanger1Circuit
    {
      get => _indoorHeatExchanger1Circuit;
      set
      {
        _indoorHeatExchanger1Circuit = value;
        // The letters A through D map to Circuit1 through Circuit4, and the match is
        // case-sensitive. Lowercase, empty or null falls to the default arm and throws, with the
        // table, column, value and row id in the message.
        IndoorHeatExchanger1CircuitId = value switch
                                        {
                                          "A" => HeatExchangerCircuitId.Circuit1,
                                          "B" => HeatExchangerCircuitId.Circuit2,
                                          "C" => HeatExchangerCircuitId.Circuit3,
                                          "D" => HeatExchangerCircuitId.Circuit4,
                                          _   => throw new DatabaseInputValidationException(
                                                   $"Received invalid {TableName}.{nameof(IndoorHeatExchanger1Circuit)} ('{value}') {TableName}.{nameof(Id)}# {Id}." +
                                                   $"\nMinimum heat exchanger circuit = 'A', maximum heat exchanger circuit = 'D'.")
                                        };
      }
    }

    [StringLength(50)]
    public string IndoorHeatExchanger1Code { get; set; }

    [StringLength(1)]
    public string IndoorHeatExchanger2Circuit
    {
      get => _indoorHeatExchanger2Circuit;
      set
      {
        _indoorHeatExchanger2Circuit = value;
        // Unlike the first indoor circuit, this one is optional. Null, empty or whitespace skips
        // the mapping and leaves IndoorHeatExchanger2CircuitId at its previous value, while any
        // other letter outside A to D throws.
        if (!string.IsNullOrWhiteSpace(value))
          IndoorHeatExchanger2CircuitId = value switch
                                          {
                                            "A" => HeatExchangerCircuitId.Circuit1,
                                            "B" => HeatExchangerCircuitId.Circuit2,
                                            "C" => HeatExchangerCircuitId.Circuit3,
                                            "D" => HeatExchangerCircuitId.Circuit4,
                                            _   => throw new DatabaseInputValidationException(
                                                     $"Received invalid {TableName}.{nameof(IndoorHeatExchanger2Circuit)} ('{value}') {TableName}.{nameof(Id)}# {Id}." +
                                                     $"\nMinimum heat exchanger circuit = 'A', maximum heat exchanger circuit = 'D'.")
                                          };
      }
    }

    [StringLength(50)]
    public string IndoorHeatExchanger2Code { get; set; }

    [StringLength(50)]
    public string OutdoorHeatExchangerModel { get; set; }

    public int OutdoorHeatExchangerQuantity { get; set; }

    [StringLength(1)]
    public string OutdoorHeatExchangerCircuit
    {
      get => _outdoorHeatExchangerCircuit;
      set
      {
        _outdoorHeatExchangerCircuit = value;
        // This uses the same case-sensitive A to D mapping as the first indoor circuit, and null
        // or blank is rejected here as well.
        OutdoorHeatExchangerCircuitId = value switch
                                        {
                                          "A" => HeatExchangerCircuitId.Circuit1,
                                          "B" => HeatExchangerCircuitId.Circuit2,
                                          "C" => HeatExchangerCircuitId.Circuit3,
                                          "D" => HeatExchangerCircuitId.Circuit4,
                                          _   => throw new DatabaseInputValidationException(
                                                   $"Received invalid {TableName}.{nameof(OutdoorHeatExchangerCircuit)} ('{value}') {TableName}.{nameof(Id)}: {Id}.\nMinimum heat exchanger circuit = 'A', maximum heat exchanger circuit = 'D'.")
                                        };
      }
    }

    [StringLength(50)]
    public string OutdoorHeatExchangerCode { get; set; }

    [StringLength(50)]
    public string OutdoorDesuperheaterModel { get; set; }

    [StringLength(50)]
    public string OutdoorFanBankCode { get; set; }

    [StringLength(50)]
    public string OutdoorFanBankModel { get; set; }

    [StringLength(50)]
    public string InjectionBrazedPlateModel { get; set; }

    public double ChillerFlowRateMinimumPartLoad { get; set; }

    #endregion

    #region Navigation properties

    /// <summary>
    ///   Navigation property.
    /// </summary>
    public virtual SystemBalance SystemBalance { get; set; }

    /// <summary>
    ///   Navigation property.
    /// </summary>
    public virtual CompressorSpeed CompressorSpeed { get; set; }

    /// <summary>
    ///   Navigation property.
    /// </summary>
    public virtual CompressorStaging CompressorStaging { get; set; }

    #endregion

    #region Behavior

    /// <summary>
    /// These typed ids have private setters and are set only by SystemNumber and the matching
    /// circuit-letter setters. To change one, assign its source property; until then it holds the
    /// enum default.
    /// </summary>
    [NotMapped]
    internal RefrigerationSystemId SystemId { get; private set; }

    [NotMapped]
    internal HeatExchangerCircuitId IndoorHeatExchanger1CircuitId { get; private set; }

    [NotMapped]
    internal HeatExchangerCircuitId IndoorHeatExchanger2CircuitId { get; private set; }

    [NotMapped]
    internal HeatExchangerCircuitId OutdoorHeatExchangerCircuitId { get; private set; }

    #endregion
  }
}
