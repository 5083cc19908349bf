namespace ZoneLoadsLib
{
    /*This is data specific to soil thermal properties needed
     * to determine the temperature of the ground surface with
     * circa year-round contact with the meanyear-round dry bulb
     * temperature.
     */

    public class soilprops
    {
        public double diffusivity;
        public double conductivity;
        /// <summary>
        /// Indexed [depth, month]: three depths by twelve months, fixed size; callers must not
        /// index past these bounds.
        /// </summary>
        public double[,] meangroundtemps = new double[3, 12];

        public void equatesoilprops(soilprops input)
        {
            diffusivity = input.diffusivity;
            conductivity = input.conductivity;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    // Copies element by element so this instance keeps its own array rather than
                    // sharing input's.
                    this.meangroundtemps[i, j] = input.meangroundtemps[i, j];
                }
            }
            return;
        }
    }
}
