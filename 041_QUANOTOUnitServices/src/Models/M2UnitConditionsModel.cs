using QUANOTO.Ecat.Domain.Model;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Unit.Services.Models;

/// <summary>
/// Design conditions of an M2 unit or of one of its modules: airflows, air temperatures, static
/// pressures, the coil fluid and the coil engine data.
/// </summary>
public class M2UnitConditionsModel
{
    public double SACFM { get; set; }
    public double OutsideAirCfm { get; set; }
    public double ReturnAirCfm { get; set; }
    public double OADB { get; set; }
    public double OAWB { get; set; }
    public double RADB { get; set; }
    public double RAWB { get; set; }
    public double SupplyStaticPressure { get; set; }
    public double RaEaStaticPressure { get; set; }
    public double DirtyFilterStaticPressure { get; set; }
    public double VavSpMin { get; set; }
    public FluidType FluidType { get; set; }
    public double GlycolConcentrationPercent { get; set; }
    public double EntFluidTemp { get; set; }
    public double GPM { get; set; }
    public CoilEngineData ChilledWaterCoilEngineData { get; set; }
    public CoilEngineData HotWaterCoilEngineData { get; set; }
    /// <summary>
    /// Heating-mode outside and return air (OADB, OAWB, RADB and RAWB are the cooling values).
    /// </summary>
    public double OADB1 { get; set; }
    public double OAWB1 { get; set; }
    public double RADB1 { get; set; }
    public double RAWB1 { get; set; }
    /// <summary>
    /// Read back from an engine run: mixed air, return, exhaust and the outside and exhaust
    /// external static pressures.
    /// </summary>
    public int MixedAirCFM { get; set; }
    public int MaDB { get; set; }
    public int MaWB { get; set; }
    public string HeatMixedAirDryBulb { get; set; }
    public string HeatMixedAirWetBulb { get; set; }
    public double OAESP { get; set; }
    public int RaCFM { get; set; }
    public int ExCFM { get; set; }
    public double EXAESP { get; set; }
}
