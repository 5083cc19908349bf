/*
 * Collects the inputs for a heat exchanger performance run: segment count and exchanger type,
 * correction factors, per-circuit refrigerant flows and targets, inlet states for refrigerant,
 * fluid and air, and geometry fields for tube, plate, shell, baffle, fin and microchannel layouts.
 * Most fields are plain values with no validation, so callers fill only those their exchanger type
 * uses.
 */
using System;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Fluid;
using FluidPoint = QUANOTO.Platform.Calculation.Fluid.FluidPoint;
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
	internal class ModelInputs
	{
		/// <summary>
		/// With NCircuits at -1 this gives 2.5 while NCircuits_int gives 3; any other value passes
		/// through unchanged, including the field's default of 0, since nothing here sets it to -1.
		/// </summary>
		internal double NCircuits_double() {
			if (NCircuits != -1)
				return NCircuits;
			return 2.5;
		}
		internal int NCircuits_int() {
			if (NCircuits != -1)
				return NCircuits;
			return 3;
		}

		internal int NSegments = 20;
		internal HeatExchangerType Type = HeatExchangerType.MicroChannel;
		internal int InputScheme = 1;

		internal double ConvectionCorrection1 = 1;
		internal double ConvectionCorrection2 = 1;
		/// <summary>
		/// Three entries, one per circuit, matching the three-element per-circuit arrays in
		/// CoilOutputs.
		/// </summary>
		internal double[] MassFlowRef_LBMhour = new double[3] { 0, 0, 0 };

		internal double PressureCorrection1;

		internal double[] FinalTemp_guess = new double[3];
		internal double[] Superheat_F = new double[3];
		internal double[] Subcool_F = new double[3];
		internal FluidPoint[] RefrigerantInlet;
		internal FluidPoint FluidInlet;
		internal PsychrometricPoint AirInlet;
		internal double FluidFlowVolumetric;

		internal string PlateMaterial, TubeMaterial;
		internal int NPasses, NCircuits, PitchType;
		internal double TubeLength_inch, Angle, InsideShellDiameter_inch, plate_length_inch, plate_width_inch, plate_thickness_inch, plate_pitch_inch;
		internal int n_plates;
		internal int TubeType;
		internal double Area_heatTransfer_in2;
		internal int[] NTubes = new int[3];
		/// <summary>
		/// Sized by the constant MaxPasses, so it holds up to 20 pass counts whatever NPasses is.
		/// </summary>
		internal int[] Tubesperpass = new int[MaxPasses];
		internal int NChannelsPerTube;
		internal const int MaxPasses = 20;
		internal double PitchRatio;
		internal double TubeWidth_in, TubeHeight_in, TubeDiameterRatio;
		internal double Channel_dim1, Channel_dim2;
		internal double DiameterOutsideTube_inch;
		internal double FinsPerInch, FinHeight_in, FinThickness_in, LouverPitch_in, LouverHeight_in;
		internal double BaffleCut, BaffleDiameter;
		internal int NBaffles;
		internal double FluidLeaving_F;
		internal int TubeOrientation;

		internal double Phi { get; set; } // Incidence angle of air flowing perpendicular to the tubes/channels
		internal double R_fi_IP, R_fo_IP;
	}
}
