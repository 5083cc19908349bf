/*
 * Holds the barrel dimensions and counts that Load fills from catalog data and
 * InitializeChillerBarrel copies into the CoilMain inputs, where lengths and diameters go to
 * inch-based fields.
 */
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance
{
    internal class ChillerBarrelDetailedModelGeometry
    {
        public string ModelName { get; set; }

        public double BarrelID { get; set; }

        public int NumberOfBaffles { get; set; }

        public double BaffleCutPercent { get; set; }

        public int NumberOfCircuits { get; set; }

        public int NumberOfPasses { get; set; }

        /// <summary>
        /// Only three tube counts exist, one for each of the three NTubes slots filled in
        /// InitializeChillerBarrel.
        /// </summary>
        public int NumberOfTubes_Cir1 { get; set; }

        public int NumberOfTubes_Cir2 { get; set; }

        public int NumberOfTubes_Cir3 { get; set; }

        public double TubeLength { get; set; }

        public double TubeOD { get; set; }

        public double TubeDiameterRatio { get; set; }

        public double PitchRatio { get; set; }
    }
}
