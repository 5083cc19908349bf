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
}
