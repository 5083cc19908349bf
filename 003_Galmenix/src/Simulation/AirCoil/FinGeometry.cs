/*
 * Fin shapes for an air coil: an abstract base holding thickness, a plain plate variant, and a
 * louvered variant adding louver pitch and height.
 */
namespace Galmenix.Simulation.AirCoil
{
	public abstract class FinGeometry
	{
		public double Thickness { get; set; }

		protected FinGeometry()
		{
		}
	}

	public sealed class PlateFinGeometry : FinGeometry
	{
		public PlateFinGeometry()
		{
		}
	}

	public sealed class LouverFinGeometry : FinGeometry
	{
		public double LouverPitch { get; set; }
		public double LouverHeight { get; set; }

		public LouverFinGeometry()
		{
		}
	}
}
