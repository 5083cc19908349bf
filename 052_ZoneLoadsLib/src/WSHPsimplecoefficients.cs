/*
 * Holds heat pump curve coefficients (five per curve, six for sensible capacity), design loads,
 * reference air and water flows, design input powers and a pump type. equatetowshpcoeff copies
 * another instance's values into this one's existing arrays.
 */
namespace ZoneLoadsLib
{
    public class WSHPsimplecoefficients // StartClass WSHPsimplecoefficients
    {
        public double[] Capacitycool = new double[5];
        public double[] Capacitysensible = new double[6];
        public double[] Powercool = new double[5];
        public double[] Capacityheat = new double[5];
        public double[] Powerheat = new double[5];
        public double Qdesigncool;
        public double Qdesignheat;
        public double Vairrefcool;
        public double Vwaterrefcool;
        public double Qdesignsensible;
        public double Vairrefheat;
        public double Vwaterrefheat;
        public double PowerIndesignheat;
        public double PowerIndesigncool;
        public int pumptype;

        /// <summary>
        /// Copies values rather than array references, so the two instances stay independent
        /// afterward; inputs must be non-null.
        /// </summary>
        public void equatetowshpcoeff(WSHPsimplecoefficients inputs)
        {
            // The loop covers the five indices that all the arrays share.
            for (int i1 = 0; i1 < 5; i1++)
            {
                Capacitycool[i1] = inputs.Capacitycool[i1];
                Capacitysensible[i1] = inputs.Capacitysensible[i1];
                Powercool[i1] = inputs.Powercool[i1];
                Capacityheat[i1] = inputs.Capacityheat[i1];
                Powerheat[i1] = inputs.Powerheat[i1];
            }
            // Capacitysensible has a sixth entry, which the loop does not reach.
            Capacitysensible[5] = inputs.Capacitysensible[5];
            Qdesigncool = inputs.Qdesigncool;
            Qdesignheat = inputs.Qdesignheat;
            Vairrefcool = inputs.Vairrefcool;
            Vwaterrefcool = inputs.Vwaterrefcool;
            Qdesignsensible = inputs.Qdesignsensible;
            Vairrefheat = inputs.Vairrefheat;
            Vwaterrefheat = inputs.Vwaterrefheat;
            PowerIndesignheat = inputs.PowerIndesignheat;
            PowerIndesigncool = inputs.PowerIndesigncool;
            pumptype = inputs.pumptype;
        }
    }
} // EndClass WSHPsimplecoefficients
