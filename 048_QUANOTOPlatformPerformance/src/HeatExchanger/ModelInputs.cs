/*
 * Gathers the geometry, operating conditions and correction factors fed into the heat exchanger
 * model as plain mutable fields. It is sized for at most three circuits and MaxPasses passes, and
 * it turns the circuit count, where -1 means unused, into the numbers the calculation works with
 * through the two NCircuits helpers.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class ModelInputs
    {
        /// <summary>
        /// Sets the length of Tubesperpass, so pass indexes 0 to 19 are valid and any pass index of
        /// 20 or above falls outside that array.
        /// </summary>
        internal const int MaxPasses = 20; //Maximum passes on a coil.

        internal int InputScheme = 1;  //Expects Full Rating.

        internal double PressureCorrection1;

        internal double ConvectionCorrection1 = 1.0;

        internal double ConvectionCorrection2 = 1.0;

        /// <summary>
        /// Per-circuit arrays such as this one, FinalTemp_guess, Superheat_F, Subcool_F and NTubes
        /// hold three entries, matching the three circuits NCircuits_int reports when NCircuits is
        /// -1.
        /// </summary>
        internal double[] MassFlowRef_LBMhour = new double[3];

        internal FluidPoint[] RefrigerantInlet;

        internal FluidPoint FluidInlet;

        internal PsychrometricPoint AirInlet;

        internal double FluidFlowVolumetric;

        internal string PlateMaterial;

        internal string TubeMaterial;

        internal int NPasses;

        internal int NSegments = 20; //Fixed Value.

        internal double TubeLength_inch;

        internal double Angle;

        internal int NCircuits; //-1 if not used.

        internal double InsideShellDiameter_inch;

        internal HeatExchangerType Type = HeatExchangerType.MicroChannel;

        internal double PitchRatio;

        internal double DiameterOutsideTube_inch;

        internal double TubeDiameterRatio;

        internal double FluidLeaving_F;

        internal int PitchType;

        internal double plate_length_inch;

        internal double plate_width_inch;

        internal double plate_thickness_inch;

        internal double plate_pitch_inch;

        internal int n_plates;

        internal double Area_heatTransfer_in2;

        internal int TubeType;

        internal double Channel_dim1;

        internal double Channel_dim2;

        internal double Phi { get; set; }

        internal int NChannelsPerTube;

        internal double[] FinalTemp_guess = new double[3]; //Stores final guess for each circuit.

        internal double[] Superheat_F = new double[3];

        internal double[] Subcool_F = new double[3];

        internal int[] NTubes = new int[3];

        internal int[] Tubesperpass = new int[MaxPasses];

        internal double TubeWidth_in;

        internal double TubeHeight_in;

        internal double FinsPerInch;

        internal double FinHeight_in;

        internal double FinThickness_in;

        internal double LouverPitch_in;

        internal double LouverHeight_in;

        internal double BaffleCut;

        internal int NBaffles;

        internal double BaffleDiameter;

        internal int TubeOrientation;

        internal double R_fi_IP;

        internal double R_fo_IP;

        /// <summary>
        /// Gives the circuit count as a double. When NCircuits is -1 it returns 2.5 rather than the
        /// 3 that NCircuits_int returns, so the two helpers disagree in that case and callers must
        /// pick the one their formula expects.
        /// </summary>
        internal double NCircuits_double()
        {
            if (NCircuits != -1)
            {
                return System.Convert.ToDouble(NCircuits);
            }
            else
            {
                //for some cases with one circuit where the both ends (extremes) of refrigerant tube has no heat exchange 
                return 2 + 0.5;
            }
        }

        internal int NCircuits_int()
        {
            // Any value other than -1, including 0, is passed through unchanged.
            if (NCircuits != -1)
            {
                return NCircuits;
            }
            else
            {
                //for some cases with one circuit where the both ends (extremes) of refrigerant tube has no heat exchange
                //we need 3 circuits for the calculation
                return 3;
            }
        }
    }
}
