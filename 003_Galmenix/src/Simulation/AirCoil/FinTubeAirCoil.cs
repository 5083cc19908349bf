/*
 * Air coil model whose constructor creates a TubeGrid, so the property starts non-null.
 */
using System.Runtime.Serialization;

namespace Galmenix.Simulation.AirCoil
{
    [DataContract]
    public sealed class FinTubeAirCoil
    {

        public TubeGrid TubeGrid { get; set; }
        
		public FinTubeAirCoil()
		{
			TubeGrid = new TubeGrid();
		}
    }
}
