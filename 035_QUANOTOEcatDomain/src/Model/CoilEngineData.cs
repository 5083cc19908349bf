/*
 * Holds coil fluid inputs; FluidType is a string here, not the FluidType enum.
 */
namespace QUANOTO.Ecat.Domain.Model;

public class CoilEngineData
{
	public double EntFluidTemp { get; set; }

	public double GlycolConcentrationPercent { get; set; }

	public double GPM { get; set; }

	public string FluidType { get; set; }

	public string DesiredTemp { get; set; }
}
