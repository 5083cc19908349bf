/*
 * Estimates fan sound power per octave band, plus an overall level, from a rated sound curve.
 * CalculateFanSound turns each rated point's band levels into a specific sound level by removing
 * speed, wheel diameter and bandwidth terms. It then shifts those levels along a band position
 * axis built from frequency over speed, interpolates them at the requested airflow and adds the
 * terms back at the requested speed. Band levels are scaled by fan quantity and width percent,
 * then summed with per-band offsets into the overall. SoundFakeOpening only holds a center point
 * and a size.
 */
using QUANOTO.Platform.Domain;
using System;
using System.Collections.Immutable;

namespace QUANOTO.Platform.Performance
{
	internal class SoundHelper
	{
		/// <summary>
		/// Offsets added to each band level before summing the overall level; band i takes entry
		/// i + 1, so the 63 Hz band gets -25.5.
		/// </summary>
		private static readonly double[] LWAC = [0.0, -25.5, -15.5, -8.5, -3.0, 0.0, 1.0, 1.0, 1.0];
		/// <summary>
		/// These are the octave band centers in hertz, and bw holds the matching bandwidths used in
		/// the bandwidth term, e.g. 10·log10(45) ≈ 16.5 dB for the 63 Hz band.
		/// </summary>
		private static readonly double[] Frequencies = [63.0, 125.0, 250.0, 500.0, 1000.0, 2000.0, 4000.0, 8000.0];
		private static readonly double[] bw = [45, 90, 175, 355, 690, 1400, 2800, 5600];

		/// <summary>
		/// Returns an empty SoundPoint when the curve is null or has no points. Fan laws scale rated points
		/// to the requested speed: airflow by the speed ratio and pressure by its square, e.g. 2000
		/// cfm rated at 1000 rpm becomes 2400 cfm at 1200 rpm.
		/// </summary>
		internal static SoundPoint CalculateFanSound(FanSoundCurve input, double airflow_cfm, double rpm, double width_percent, int quantity)
		{
			if (input == null || input.Data.Count == 0)
			{
				return new SoundPoint();
			}

			const int bandCount = 8;
			int points = input.Data.Count;
			double ratedRPM = input.RPM;
			double inputSpeed = ratedRPM;
			double wheelDiameter = input.WheelDiameter_in;
			double inputWheelDiameter = wheelDiameter;

			Span<int> ratedAirflow = stackalloc int[points];
			Span<double> ratedStaticPressure = stackalloc double[points];
			Span<int> scaledAirflow = stackalloc int[points];
			Span<double> scaledStaticPressure = stackalloc double[points];
			Span<double> targetBandPosition = stackalloc double[10];
			Span<double> ratedBandPosition = stackalloc double[10];
			Span<double> soundPower = stackalloc double[10];
			Span<int> specificSoundAtAirflow = stackalloc int[10];

			double[,] specificSound = new double[points, 10];
			double[,] shiftedSpecificSound = new double[points, 10];

			for (int point = 0; point < points; point++)
			{
				ratedAirflow[point] = (int)input.Data[point].Fan.Airflow_cfm;
				ratedStaticPressure[point] = (int)input.Data[point].Fan.StaticPressure_inwg;
				scaledAirflow[point] = (int)(ratedAirflow[point] * (rpm / ratedRPM));
				scaledStaticPressure[point] = ratedStaticPressure[point] * Math.Pow(rpm / ratedRPM, 2);
				for (int band = 0; band < bandCount; band++)
				{
					// Band position is 10·log10(frequency / rpm) + 20, so at 1000 rpm the 63 Hz
					// band sits at about 8.0. The target uses the requested rpm, rounded, and the
					// rated position uses the curve's rpm.
					targetBandPosition[band] = 10 * Math.Log10((Frequencies[band] + 0) / (long)Math.Round(rpm)) + 20;
					ratedBandPosition[band] = 10 * Math.Log10(Frequencies[band] / inputSpeed) + 20;
					// Specific sound removes the rated speed, wheel and bandwidth terms. With 1000
					// rpm and a 20 in wheel only 10·log10(bw) remains, so 80 dB at 63 Hz becomes
					// about 63.5.
					specificSound[point, band] = input.Data[point].Sound[band] - 40 * Math.Log10(inputSpeed / 1000) - 70 * Math.Log10(inputWheelDiameter / 20) - 10 * Math.Log10(bw[band]);
				}
			}
			for (int point = 0; point < points; point++)
			{
				for (int band = 0; band < bandCount; band++)
				{
					// The positions are equal when the rounded requested rpm equals the rated rpm,
					// and the rated band levels are then kept unchanged.
					if (targetBandPosition[band] == ratedBandPosition[band])
					{
						shiftedSpecificSound[point, band] = specificSound[point, band];
					}
					// If the interpolated frequency is below the lowest input frequency
					else if (targetBandPosition[band] < ratedBandPosition[0])
					{
						shiftedSpecificSound[point, band] = specificSound[point, 0];
					}
					// If the interpolated frequency is above the highest input frequency
					else if (targetBandPosition[band] > ratedBandPosition[bandCount - 1])
					{
						// Above the top band, the line through the two highest bands is extended
						// to the target position.
						shiftedSpecificSound[point, band] = (specificSound[point, bandCount - 1] - specificSound[point, bandCount - 2]) / (ratedBandPosition[bandCount - 1] - ratedBandPosition[bandCount - 2]) * targetBandPosition[band] + specificSound[point, bandCount - 1] - (specificSound[point, bandCount - 1] - specificSound[point, bandCount - 2]) / (ratedBandPosition[bandCount - 1] - ratedBandPosition[bandCount - 2]) * ratedBandPosition[bandCount - 1];
					}
					else
					{
						int lower = 0;
						for (int candidate = 0; candidate < bandCount - 1; candidate++)
						{
							if (targetBandPosition[band] >= ratedBandPosition[candidate] && targetBandPosition[band] <= ratedBandPosition[candidate + 1])
							{
								lower = candidate;
							}
						}
						shiftedSpecificSound[point, band] = specificSound[point, lower] - (specificSound[point, lower] - specificSound[point, lower + 1]) * (ratedBandPosition[lower] - targetBandPosition[band]) / (ratedBandPosition[lower] - ratedBandPosition[lower + 1]);
					}
				}
			}
			for (int point = 0; point < points; point++)
			{
				for (int band = 0; band < bandCount; band++)
				{
					// If the airflow to interpolate is below the lowest input airflow
					if (airflow_cfm <= scaledAirflow[0])
					{
						specificSoundAtAirflow[band] = (int)shiftedSpecificSound[0, band];
					}
					// If the airflow to interpolate is above the highest input airflow
					else if (airflow_cfm >= scaledAirflow[points - 1])
					{
						specificSoundAtAirflow[band] = (int)shiftedSpecificSound[points - 1, band];
					}
					else
					{
						int lowerPoint = 0;
						for (int candidate = 0; candidate < points - 1; candidate++)
						{
							if (airflow_cfm >= scaledAirflow[candidate] - 1 && airflow_cfm < scaledAirflow[candidate + 1])
							{
								lowerPoint = candidate;
							}
						}
						// This is linear interpolation between neighbouring points, truncated
						// toward zero to an int. For example, levels 60 and 64 at 1000 and 2000
						// cfm give 62 at 1500 cfm.
						specificSoundAtAirflow[band] = (int)(shiftedSpecificSound[lowerPoint, band] + (shiftedSpecificSound[lowerPoint, band] - shiftedSpecificSound[lowerPoint + 1, band]) * (airflow_cfm - scaledAirflow[lowerPoint]) / (scaledAirflow[lowerPoint] - scaledAirflow[lowerPoint + 1]));
					}
					// The removed terms are added back at the requested rpm and the curve's wheel
					// diameter.
					soundPower[band] = specificSoundAtAirflow[band] + 40 * Math.Log10((rpm + 0) / 1000) + 70 * Math.Log10(wheelDiameter / 20) + 10 * Math.Log10(bw[band]);
				}
			}

			Span<double> lw = stackalloc double[10];
			double sum = 0;

			for (int band = 0; band < bandCount; band++)
			{
				// This equals the band power plus 10·log10(quantity × width_percent / 100). Two
				// fans at 100 percent add about 3.0 dB, and a zero quantity or width gives
				// negative infinity.
				lw[band] = 10 * Math.Log10(quantity * (width_percent / 100) * Math.Pow(10, soundPower[band] / 10));
				sum += Math.Pow(10, (lw[band] + LWAC[band + 1]) / 10);
			}

			lw[bandCount] = 10 * Math.Log10(sum);
			SoundPoint sp = new SoundPoint(lw.Slice(0, 8), lw[bandCount]);

			return sp;
		}
	}

	internal class SoundFakeOpening
	{
		internal Point3D CenterPoint;
		internal Size3D Size;
		public override string ToString()
		{
			return $"CenterPoint: {CenterPoint}, Size: {Size}";
		}
	}
}
