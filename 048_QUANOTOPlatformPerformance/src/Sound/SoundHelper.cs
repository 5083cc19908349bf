/*
 * Calculates fan sound and combines sound spectra. FanSoundCalculate scales a reference fan sound
 * curve to a new RPM and airflow. It normalizes each point's eight octave-band levels,
 * interpolates them onto the new speed's frequency axis and then across airflow. It then undoes
 * the normalization at the new speed, applies fan count and width percentage, and sums the
 * A-weighted bands into an overall level. AddSoundPoints combines two spectra band by band using
 * the logarithmic sum in AddDecibel.
 */
using System;

namespace QUANOTO.Platform.Performance.Sound
{
    internal class SoundHelper
    {
        /// <summary>
        /// 072-015-508
        /// </summary>
        internal static SoundPoint FanSoundCalculate(FanSoundCurve input, double tnewFanCfm, double staticPressure, double newRPM, double widthpct, int numFan)
        {
            // A null or empty curve returns a SoundPoint with default band values instead of
            // throwing.
            if (input == null || input.Data.Count == 0)
            {
                return new SoundPoint();
            }
            // Eight octave bands, 63 Hz to 8000 Hz.
            int nocto = 8;
            int ndata = input.Data.Count;

            // The A-weighting correction starts one entry after the bands: band j uses
            // DBA_Corr[j + 1], so 63 Hz gets -25.5.
            double[] DBA_Corr = { 0.0, -25.5, -15.5, -8.5, -3.0, 0.0, 1.0, 1.0, 1.0 };

            // The sp_fancfm family of arrays is sized to hold every curve point.
            double[] sp_dba = new double[10];
            double refRPM = input.RPM;
            double sp_fannewrpm = refRPM;
            double refWheel = input.WheelDiameter;
            double sp_wheeldiameter = refWheel;

            long[] sp_fancfm = new long[ndata];
            double[] sp_fanpres = new double[ndata];
            long[] sp_ftarcfm = new long[ndata];
            double[] sp_ftarpres = new double[ndata];

            int[] sp_octfreq;
            // One value per band, used in the 10·log10 term both when normalizing levels and when
            // restoring them.
            int[] octave = { 45, 90, 175, 355, 690, 1400, 2800, 5600 };
            double[] sp_arefrpm = new double[10];
            double[] sp_arpmnewrpm = new double[10];
            double[] sp_tnc = new double[10];

            int[] sp_tnc2 = new int[10];
            double tempdba;
            double[,] sp_Lst = new double[ndata, 10];
            double[,] sp_tnc1 = new double[ndata, 10];

            for (int i = 0; i < ndata; i++)
            {
                sp_fancfm[i] = (long)input.Data[i].FanPoint.Airflow;
                sp_fanpres[i] = (long)input.Data[i].FanPoint.StaticPressure;
                // Airflow scales linearly with the speed ratio. Example: 5000 cfm measured at 1000
                // rpm becomes 6000 cfm at 1200 rpm.
                sp_ftarcfm[i] = (long)((double)sp_fancfm[i] * (newRPM / refRPM));
                sp_ftarpres[i] = sp_fanpres[i] * Math.Pow(newRPM / refRPM, 2);
                sp_octfreq = new int[] { 63, 125, 250, 500, 1000, 2000, 4000, 8000 };
                octave = new int[] { 45, 90, 175, 355, 690, 1400, 2800, 5600 };
                for (int j = 0; j < nocto; j++)
                {
                    // The frequency axis at the new speed uses newRPM rounded to a whole number.
                    // The next line builds the reference-speed axis from the unrounded curve RPM.
                    // When the two match, the check at the next stage copies levels straight
                    // across. Example: 1000 Hz at 1000 rpm gives 10·log10(1) + 20 = 20.
                    sp_arefrpm[j] = 10.0 * Math.Log10((double)sp_octfreq[j] / (long)Math.Round(newRPM)) + 20.0;
                    sp_arpmnewrpm[j] = 10.0 * Math.Log10(sp_octfreq[j] / sp_fannewrpm) + 20.0;
                    // Normalizes the measured level by removing the speed, wheel-diameter and band
                    // terms. Example: 2000 rpm removes 40·log10(2) ≈ 12.04 dB.
                    sp_Lst[i, j] = input.Data[i].SoundLevels[j] - 40.0 * Math.Log10(sp_fannewrpm / 1000.0) - 70.0 * Math.Log10(sp_wheeldiameter / 20.0) - 10.0 * Math.Log10((double)octave[j]);
                }
            }

            // Maps each point's normalized spectrum from the reference-speed axis onto the
            // new-speed axis. Below the axis it takes band 0. Above the axis it extrapolates along
            // the line through the last two bands. Otherwise it interpolates linearly between
            // bracketing bands.
            for (int i = 0; i < ndata; i++)
            {
                for (int j = 0; j < nocto; j++)
                {
                    if (sp_arefrpm[j] == sp_arpmnewrpm[j])
                    {
                        sp_tnc1[i, j] = sp_Lst[i, j];
                    }
                    else if (sp_arefrpm[j] < sp_arpmnewrpm[0])
                    {
                        sp_tnc1[i, j] = sp_Lst[i, 0];
                    }
                    else if (sp_arefrpm[j] > sp_arpmnewrpm[nocto - 1])
                    {
                        sp_tnc1[i, j] = (sp_Lst[i, nocto - 1] - sp_Lst[i, nocto - 2]) / (sp_arpmnewrpm[nocto - 1] - sp_arpmnewrpm[nocto - 2]) * sp_arefrpm[j] + sp_Lst[i, nocto - 1] - (sp_Lst[i, nocto - 1] - sp_Lst[i, nocto - 2]) / (sp_arpmnewrpm[nocto - 1] - sp_arpmnewrpm[nocto - 2]) * sp_arpmnewrpm[nocto - 1];
                    }
                    else
                    {
                        // Stays 0 unless a bracket is found. When two brackets match, the later
                        // one wins.
                        int x = 0;
                        for (int k = 0; k < nocto - 1; k++)
                        {
                            if (sp_arefrpm[j] >= sp_arpmnewrpm[k] && sp_arefrpm[j] <= sp_arpmnewrpm[k + 1])
                            {
                                x = k;
                            }
                        }
                        sp_tnc1[i, j] = sp_Lst[i, x] - (sp_Lst[i, x] - sp_Lst[i, x + 1]) * (sp_arpmnewrpm[x] - sp_arefrpm[j]) / (sp_arpmnewrpm[x] - sp_arpmnewrpm[x + 1]);
                    }
                }
            }

            // Interpolates across airflow using the speed-scaled airflows, clamping to the first
            // or last point outside their range. The result is truncated to an int.
            for (int i = 0; i < ndata; i++)
            {
                for (int j = 0; j < nocto; j++)
                {
                    if (tnewFanCfm <= sp_ftarcfm[0])
                    {
                        sp_tnc2[j] = (int)(sp_tnc1[0, j]);
                    }
                    else if (tnewFanCfm >= sp_ftarcfm[ndata - 1])
                    {
                        sp_tnc2[j] = (int)(sp_tnc1[ndata - 1, j]);
                    }
                    else
                    {
                        int y = 0;
                        for (int k = 0; k < ndata - 1; k++)
                        {
                            // The lower bound allows tnewFanCfm to sit one cfm below a point. The
                            // last matching segment wins.
                            if (tnewFanCfm >= sp_ftarcfm[k] - 1 && tnewFanCfm < sp_ftarcfm[k + 1])
                            {
                                y = k;
                            }
                        }
                        // Example: scaled points at 6000 and 8000 cfm with levels 50 and 54. At
                        // 7000 cfm this gives 50 + (−4)(1000)/(−2000) = 52.
                        sp_tnc2[j] = (int)(sp_tnc1[y, j] + (sp_tnc1[y, j] - sp_tnc1[y + 1, j]) * (tnewFanCfm - sp_ftarcfm[y]) / (sp_ftarcfm[y] - sp_ftarcfm[y + 1]));
                    }

                    // Restores the speed, diameter and band terms, now using the new RPM.
                    sp_tnc[j] = sp_tnc2[j] + 40.0 * Math.Log10(newRPM / 1000.0) + 70.0 * Math.Log10(sp_wheeldiameter / 20.0) + 10.0 * Math.Log10(octave[j]);
                }
            }

            tempdba = 0;
            for (int j = 0; j < nocto; j++)
            {
                // Scales each band's energy by fan count × width fraction. Example: two fans at
                // 100 % add 10·log10(2) ≈ 3.01 dB. A zero count or width makes the log negative
                // infinity.
                sp_dba[j] = 10.0 * Math.Log10(numFan * (widthpct / 100.0) * Math.Pow(10.0, sp_tnc[j] / 10.0));
                // Adds the A-weighting correction for this band before summing energies.
                tempdba += Math.Pow(10.0, (sp_dba[j] + DBA_Corr[j + 1]) / 10.0);
            }
            // The overall A-weighted level goes in slot 8, after the eight bands.
            sp_dba[8] = 10.0 * Math.Log10(tempdba);

            return new SoundPoint()
            {
                Octave1 = sp_dba[0],
                Octave2 = sp_dba[1],
                Octave3 = sp_dba[2],
                Octave4 = sp_dba[3],
                Octave5 = sp_dba[4],
                Octave6 = sp_dba[5],
                Octave7 = sp_dba[6],
                Octave8 = sp_dba[7],
                AWeight = sp_dba[8]
            };
        }

        /// <summary>
        /// If one input is null, the other is returned as the same object. If both are null, null
        /// is returned. Only indexes 0 to 7 are combined; any other value on the new point keeps
        /// its default.
        /// </summary>
        internal static SoundPoint AddSoundPoints(SoundPoint point1, SoundPoint point2)
        {
            if (point1 != null && point2 == null)
            {
                return point1;
            }
            if (point1 == null && point2 != null)
            {
                return point2;
            }
            if (point1 == null && point2 == null)
            {
                return null;
            }

            SoundPoint newPoint = new SoundPoint();
            for (int i = 0; i < 8; i++)
            {
                newPoint[i] = AddDecibel(point1[i], point2[i]);
            }
            return newPoint;
        }

        /// <summary>
        /// Example: 60 and 60 dB give about 63.01 dB; 60 and 50 dB give about 60.41 dB.
        /// </summary>
        internal static double AddDecibel(double value1, double value2)
        {
            // value = 10*log(10^(level1/10) + 10^(level2/10) + .....10^(leveln/10))
            return 10.0 * Math.Log10(Math.Pow(10.0, value1 / 10.0) + Math.Pow(10.0, value2 / 10.0));
        }
    }
}
