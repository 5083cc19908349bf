/*
 * Estimates octave-band sound power levels at a unit's discharge opening and return opening. It
 * extends the shared sound engine base class with E4 behaviour. CalculateSound is the entry point:
 * it reads fan inlet and outlet sound from the unit's modules, then uses the feature-string
 * generation to pick a discharge-plenum or duct-length helper, which fills a transmission-loss
 * SoundPoint through out parameters. Coil and filter insertion losses come from the cooling and
 * filter module outputs. The outlet and return-opening helpers merge these results by logarithmic
 * addition. The helpers index bands 0 to 7 by position, matching the eight centre frequencies in
 * their OCT points, so every SoundPoint they touch must have at least that many entries.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Performance.Module;
using System;
using System.Collections.Generic;
using System.Linq;
using OpeningType = QUANOTO.Platform.Domain.OpeningType;

namespace QUANOTO.Platform.Performance.Sound.E4
{
    /// <summary>
    /// E4 Sound Engine
    /// </summary>
    internal class SoundEngine : Sound.SoundEngine
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundEngine"/> class.
        /// </summary>
        /// <param name="fs">FeatureString</param>
        /// <param name="dao">The data access object.</param>
        /// <param name="units">List of Units</param>
        /// <param name="config">Configuration</param>
        internal SoundEngine(FeatureString fs, PerformanceDAO dao, List<UnitPerformanceMode> units, PerformanceConfiguration config) : base(fs, dao, units, config)
        {
        }

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Calculates the sound.
        /// </summary>
        /// <returns>SoundServicesResult</returns>
        internal override SoundServiceResult CalculateSound()
        {
            // The result is built up in place; when the unit has no supply fan it is returned just
            // as constructed, without any opening sound assigned.
            SoundServiceResult result = new SoundServiceResult();

            if (Fs.UnitOptions.Has_SupplyFan == false)
            {
                return result;
            }

            // These empty points are what the caller receives when Gen matches none of the cases
            // in the switch below, because no branch then replaces them.
            result.OpeningSoundDischarge = new SoundPoint();
            result.OpeningSoundReturn = new SoundPoint();

            // Every loss and level starts as a freshly constructed point. In the SA, SB, H3 and V3
            // paths TL_Return_Plenum and TL_Return_Entrance are never recomputed, so they reach
            // the outlet and return helpers exactly as constructed here.
            SoundPoint TL_Coil = new SoundPoint(),
                TL_Filter = new SoundPoint(),
                TL_Filter_Coil = new SoundPoint(),
                TL_Return_Plenum = new SoundPoint(),
                Lw_SF_discharge = new SoundPoint(),
                TL_Return_Entrance = new SoundPoint(),
                Lw_RF = new SoundPoint(),
                Lw_SF = new SoundPoint(),
                Lw_SF_inlet = new SoundPoint();

            // FirstOrDefault takes the first matching module in Unit.Modules order and yields null
            // when none matches, which the null checks below rely on.
            var exhaustModule = Unit.Modules.FirstOrDefault(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Exhaust);
            var exhaustModule2 = Unit.Modules.FirstOrDefault(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Exhaust2);
            var supplyFan = Unit.Modules.FirstOrDefault(m => m.ModuleTypeIdentifier == ModuleTypeEnum.E4SupplyFan ||
                                                             m.ModuleTypeIdentifier == ModuleTypeEnum.E4EconomizerModule);

            // An Exhaust module takes precedence over Exhaust2. With neither present, Lw_RF stays
            // an empty point, and the return-fan contribution is whatever that constructed point
            // holds.
            if (exhaustModule != null)
            {
                Lw_RF = (exhaustModule as ModuleFan).FanAssembly.Fan.SoundOutlet;
            }
            else if (exhaustModule2 != null)
            {
                Lw_RF = (exhaustModule2 as ModuleFan).FanAssembly.Fan.SoundOutlet;
            }

            // Inlet and outlet sound come from the same fan record. The first module that is
            // either E4SupplyFan or E4EconomizerModule supplies them.
            if (supplyFan != null)
            {
                Lw_SF_inlet = (supplyFan as ModuleFan).FanAssembly.Fan.SoundInlet;
                Lw_SF = (supplyFan as ModuleFan).FanAssembly.Fan.SoundOutlet;
            }

            // Only rooftop and SkyKit feature strings are evaluated; any other type ends with both
            // openings set to null.
            if (Fs.FsType == FeatureStringType.Rooftop || Fs.FsType == FeatureStringType.SkyKit)
            {
                switch (Fs.Gen)
                {
                    case "SA":
                        // SA uses a discharge plenum whose size and open sides come from the F1B
                        // and F1C features.
                        Sysbal_SADischargeSound(out Lw_SF_discharge);

                        // Discharge sound is the supply outlet level, log-summed with the return
                        // fan level and reduced by the plenum loss. It is floored at 0 dB in each
                        // band.
                        result.OpeningSoundDischarge = Sysbal_OutletSound(Lw_RF, Lw_SF, Lw_SF_discharge, TL_Filter, TL_Coil, TL_Return_Plenum);

                        // The insertion losses computed here are the ones passed into the return
                        // opening calculation on the next line.
                        Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);

                        // Return opening sound combines the supply fan inlet level with the return
                        // fan level, after subtracting the plenum, filter, coil and entrance
                        // losses.
                        result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Lw_RF, Lw_SF_inlet, TL_Filter, TL_Filter_Coil, TL_Return_Plenum, TL_Return_Entrance);

                        // Both openings are floored at 45 dB per band: a computed 41.2 becomes 45,
                        // while 52.7 is kept. The loop count comes from the return list, so both
                        // lists must have the same length.
                        for (int j = 0; j < result.OpeningSoundReturn.OctaveValues.Count; j++)
                        {
                            result.OpeningSoundDischarge.OctaveValues[j] = Math.Max(45, result.OpeningSoundDischarge.OctaveValues[j]);
                            result.OpeningSoundReturn.OctaveValues[j] = Math.Max(45, result.OpeningSoundReturn.OctaveValues[j]);
                        }
                        break;

                    case "SB":
                        // SB follows the same sequence as SA. The only difference is that the
                        // plenum dimensions come from the size code and the plenum always
                        // discharges from the top.
                        Sysbal_SBDischargeSound(out Lw_SF_discharge);

                        result.OpeningSoundDischarge = Sysbal_OutletSound(Lw_RF, Lw_SF, Lw_SF_discharge, TL_Filter, TL_Coil, TL_Return_Plenum);

                        Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);

                        result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Lw_RF, Lw_SF_inlet, TL_Filter, TL_Filter_Coil, TL_Return_Plenum, TL_Return_Entrance);

                        for (int j = 0; j < result.OpeningSoundReturn.OctaveValues.Count; j++)
                        {
                            result.OpeningSoundDischarge.OctaveValues[j] = Math.Max(45, result.OpeningSoundDischarge.OctaveValues[j]);
                            result.OpeningSoundReturn.OctaveValues[j] = Math.Max(45, result.OpeningSoundReturn.OctaveValues[j]);
                        }
                        break;

                    case "H3":
                    case "V3":
                        // H3 and V3 share one plenum routine, which itself tells the two apart by
                        // Gen.
                        Sysbal_AH3DischargeSound(out Lw_SF_discharge);

                        result.OpeningSoundDischarge = Sysbal_OutletSound(Lw_RF, Lw_SF, Lw_SF_discharge, TL_Filter, TL_Coil, TL_Return_Plenum);

                        Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);

                        result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Lw_RF, Lw_SF_inlet, TL_Filter, TL_Filter_Coil, TL_Return_Plenum, TL_Return_Entrance);

                        for (int j = 0; j < result.OpeningSoundReturn.OctaveValues.Count; j++)
                        {
                            result.OpeningSoundDischarge.OctaveValues[j] = Math.Max(45, result.OpeningSoundDischarge.OctaveValues[j]);
                            result.OpeningSoundReturn.OctaveValues[j] = Math.Max(45, result.OpeningSoundReturn.OctaveValues[j]);
                        }
                        break;

                    case "RN":
                    case "RQ":
                    case "RL":
                        // The first pair of lengths describes the discharge duct section and the
                        // second pair describes the return section. All four values are in inches.
                        double length1_unlined, length1_lined, length2_unlined, length2_lined;
                        // RQ takes its lengths from the opening height and a fixed bypass length.
                        // RN and RL take them from the opening width and a series table.
                        if (Fs.Gen == "RQ")
                        {
                            RQ_UnitLength(out length1_unlined, out length1_lined, out length2_unlined, out length2_lined);
                        }
                        else
                        {
                            RM_UnitLength(out length1_unlined, out length1_lined, out length2_unlined, out length2_lined);
                        }
                        // Only the first pair of lengths is passed in. The resulting TmpTL becomes
                        // Lw_SF_discharge.
                        Sysbal_DischargeSound(length1_unlined, length1_lined, out Lw_SF_discharge);
                        // On this path the coil and filter losses are computed before the outlet
                        // calculation, so they also enter the discharge sum on the next line.
                        Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);
                        result.OpeningSoundDischarge = Sysbal_OutletSound(Lw_RF, Lw_SF, Lw_SF_discharge, TL_Filter, TL_Coil, TL_Return_Plenum);
                        // Units without return air report no return opening at all (null), rather
                        // than an empty point.
                        if (Fs.UnitOptions.Has_ReturnAir)
                        {
                            // The return plenum loss is the only TL_Return_Plenum that differs
                            // from its constructed value, and it is used only on this path.
                            Sysbal_ReturnSound(length2_unlined, length2_lined, out TL_Return_Plenum);

                            // Both unit-length helpers set the lined lengths to zero, so on this
                            // path bLined is false and the unlined entrance table is chosen.
                            bool bLined = length2_lined > 0;
                            Sysbal_ReturnEntrance(bLined, out TL_Return_Entrance);

                            result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Lw_RF, Lw_SF_inlet, TL_Filter, TL_Filter_Coil, TL_Return_Plenum, TL_Return_Entrance);
                        }
                        else
                        {
                            result.OpeningSoundReturn = null;
                        }
                        break;
                }
            }
            else
            {
                // Null on both openings tells callers that this feature-string type has no sound
                // model here.
                result.OpeningSoundDischarge = null;
                result.OpeningSoundReturn = null;
            }
            return result;
        }

        /// <summary>
        /// Gets the length of the 45 unit.
        /// </summary>
        /// <param name="Length_unlined">The length unlined.</param>
        /// <param name="Length_lined">The length lined.</param>
        /// <param name="Length2_unlined">The length2 unlined.</param>
        /// <param name="Length2_lined">The length2 lined.</param>
        private void RM_UnitLength(out double Length_unlined, out double Length_lined, out double Length2_unlined, out double Length2_lined)
        {
            // Both lined lengths are fixed at zero; only the unlined lengths carry values.
            Length_lined = 0;
            Length2_lined = 0;
            // Single throws InvalidOperationException unless exactly one ReliefOpening2 record
            // exists for the feature string.
            OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();
            Length_unlined = openingDefinition.Width_in;

            double length2 = 0;
            string series = null;
            // FeatureString45 takes the series from its box size; Rooftop2UnitFeatureString reads
            // a feature named Series. Any other type leaves series null.
            if (Fs is FeatureString45)
            {
                series = Fs.UnitDetails.BoxSize;
            }
            else if (Fs is Rooftop2UnitFeatureString)
            {
                series = Fs.FeatureByName("Series", false);
            }

            // A null or blank series leaves the second length at 0 rather than failing.
            if (!string.IsNullOrWhiteSpace(series))
            {
                // Each series letter maps to a fixed second length in inches. For example, series
                // C gives 57, which Sysbal_ReturnSound later divides by 12 to get 4.75 ft.
                switch (series)
                {
                    case "A":
                        length2 = 68.6;
                        break;

                    case "B":
                        length2 = 49.2745;
                        break;

                    case "C":
                        length2 = 57;
                        break;

                    case "D":
                        length2 = 84;
                        break;

                    case "E":
                        length2 = 145;
                        break;

                    default:
                        // Any series letter outside A to E stops the calculation with
                        // NotImplementedException.
                        throw new NotImplementedException();
                }
            }

            Length2_unlined = length2;
        }

        /// <summary>
        /// Supplies the RQ duct lengths. The discharge length is the relief opening's height
        /// instead of its width, and the second length is always 68.6 inches, whatever the series.
        /// </summary>
        private void RQ_UnitLength(out double Length_unlined, out double Length_lined, out double Length2_unlined, out double Length2_lined)
        {
            Length_lined = 0;
            Length2_lined = 0;
            // As in RM_UnitLength, Single requires exactly one ReliefOpening2 record.
            OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();
            Length_unlined = openingDefinition.Height_in;
            double bypassLength = 68.6;
            Length2_unlined = bypassLength;
        }

        /// <summary>
        /// Computes the discharge duct transmission loss per octave band. Bands at or above the
        /// cut-on frequency f1 use an energy formula with a direct and a reverberant term. Bands
        /// below it use a cosh/sinh expression in the area ratio S0 and the per-band exponents
        /// lambda_2. The result goes out through TmpTL.
        /// </summary>
        private void Sysbal_DischargeSound(double Length_unlined, double Length_lined, out SoundPoint TmpTL)
        {
            // bLined is set locally and picks between the paired formulas for fan area, surface
            // factor and distance below.
            bool bLined = true;
            OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReturnFanOrReliefFan, Fs).Single();
            // Opening dimensions are stored in inches; multiplying by 1/12 gives feet, so areas
            // below are in square feet.
            double H1 = openingDefinition.Height_in * (1d / 12);

            double W1 = openingDefinition.Width_in * (1d / 12);

            // Single throws unless exactly one supply-fan or economizer module exists, and the
            // cast throws if that module is not a ModuleFan.
            ModuleFan StupplyFan = (ModuleFan)Unit.Modules.Single(m => m.ModuleTypeIdentifier == ModuleTypeEnum.E4SupplyFan ||
                                                        m.ModuleTypeIdentifier == ModuleTypeEnum.E4EconomizerModule);

            double A4 = 0;
            if (bLined)
            {
                // In the lined form, the fan area is quantity times wheel diameter times 6,
                // divided by 144. For example, 2 fans of 20 give 2*20*6/144 = 1.667 ft².
                A4 = StupplyFan.FanAssembly.Fan.Quantity * StupplyFan.FanAssembly.Fan.WheelDiameter * 6 / 144;
            }
            else
            {
                // In the unlined form, π·D²/576 equals π·(D/2)²/144, the circular wheel area: a 20
                // wheel gives about 2.18 ft² per fan.
                A4 = StupplyFan.FanAssembly.Fan.Quantity * (Math.PI * Math.Pow(StupplyFan.FanAssembly.Fan.WheelDiameter, 2)) / 576;
            }

            // The ReliefOpening2 record gives the outlet area A3. The same Single rule applies
            // here.
            OpeningDefinition openingDefinition1 = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();
            double W2 = openingDefinition1.Width_in * (1d / 12);

            double H2 = openingDefinition1.Height_in * (1d / 12);

            double A3 = W2 * H2;

            // C scales both surface areas: 0.5 in the lined form, 1 otherwise.
            double C = 1;
            if (bLined)
            {
                C = 0.5;
            }

            // S1 is the lined surface: two sides and one width over the lined length in feet, plus
            // one end face. With a lined length of 0 only the end face H1·W1 remains.
            double S1 = C * ((2 * H1 + W1) * (Length_lined / 12) + H1 * W1);

            // S2 is the unlined surface: the full perimeter over the unlined length, plus one end
            // face, minus the outlet and fan areas. Example: H1=3, W1=4, 60 inches, A3=6,
            // A4=1.667, C=0.5 gives 0.5*(70+12-6-1.667) ≈ 37.17.
            double S2 = C * (2 * (H1 + W1) * (Length_unlined / 12) + H1 * W1 - A3 - A4);

            double S = S1 + S2;

            // OCT holds the band centre frequencies. alpha_1 and alpha_2 are the per-band
            // absorption coefficients for the S2 and S1 surfaces respectively.
            SoundPoint OCT = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);
            SoundPoint alpha_1 = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
            SoundPoint alpha_2 = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);
            double K1 = 1;

            SoundPoint alpha_12 = new SoundPoint();
            // alpha_12 is the area-weighted absorption. With S1=6 and S2=37.17, the 1000 Hz band
            // gives (0.91*6 + 0.05*37.17)/43.17 ≈ 0.17.
            for (int i = 0; i < alpha_2.OctaveValues.Count; i++)
            {
                alpha_12.OctaveValues[i] = (alpha_2.OctaveValues[i] * S1 + alpha_1.OctaveValues[i] * S2) / S;
            }

            double d = 0;
            double f1 = 0;
            double lambda = 0;
            // c0 = 1125 is the speed of sound in feet per second, matching the feet used for the
            // dimensions.
            double c0 = 1125;
            double S0 = 0;

            if (bLined)
            {
                double d1 = H1 / 4;

                double d11 = 0;

                d = d1;
                lambda = d11 / d;

                // f1 = c0 / (2 × the largest outlet dimension). A 3 ft outlet gives 1125/6 = 187.5
                // Hz.
                f1 = c0 / (2 * Math.Max(H2, W2));
                S0 = A4 / A3;
            }
            else
            {
                // The unlined distance is the hypotenuse of half the duct height and the length
                // offset. lambda is its cosine against the length axis.
                double d1 = H1 / 2;

                double d2 = (Length_lined + Length_unlined) / 12;
                double d21 = Math.Max(H2, d2) - H2 / 2;
                double d3 = d1;
                double d4 = d21;

                d = Math.Sqrt(Math.Pow(d3, 2) + Math.Pow(d4, 2));

                lambda = d4 / d;

                f1 = c0 / (2 * Math.Max(H1, W1));
                S0 = A4 / (H1 * W1);
            }

            double S_ = 4;

            int octave;
            // This finds the first band whose centre frequency is at least f1. For 187.5 Hz it
            // stops at index 2 (250 Hz), so Limit is 2. If f1 is 63 Hz or less, Limit is 0.
            for (octave = 0; OCT.OctaveValues[octave] < f1; octave++)
            { }

            int Limit = octave;

            TmpTL = new SoundPoint();
            if (bLined)
            {
                // For bands from Limit upward: TL = -10·log10(A3·(S_·lambda/(4π d²) +
                // (1-α)/(S·α))), with S_=4 as the directivity factor. The inner Max(0.1) caps the
                // result at 10 dB and the outer Max floors it at 0.
                for (int i = Limit; i < OCT.OctaveValues.Count; i++)
                {
                    TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, A3 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[i]) / (S * alpha_12.OctaveValues[i])))));
                }
            }
            else
            {
                // This unlined variant applies the same formula without the 0 dB floor or the 10
                // dB cap.
                for (int i = Limit; i < OCT.OctaveValues.Count; i++)
                {
                    TmpTL.OctaveValues[i] = -10 * Math.Log10(A3 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[i]) / (S * alpha_12.OctaveValues[i])));
                }
            }

            //* Calculation of empty channel IL: J.Existing curent details - equation JO - JT
            double[] lambda_2 = {0.00306 * Math.Pow(2 * (W1 + H1) / A4, 1.959) * Math.Pow(K1, 0.917) * (Length_lined / 12),
                                  0.01323 * Math.Pow(2 * (W1 + H1) / A4, 1.41) * Math.Pow(K1, 0.941) * (Length_lined / 12),
                                  0.06244 * Math.Pow(2 * (W1 + H1) / A4, 0.824) * Math.Pow(K1, 1.079) * (Length_lined / 12),
                                  0.23338 * Math.Pow(2 * (W1 + H1) / A4, 0.5) * Math.Pow(K1, 1.087) * (Length_lined / 12)};
            // lambda_2 has four entries, so this loop stays in range only while Limit is at most
            // 5, that is, f1 at or below 1000 Hz. It writes bands 0 to Limit-2; with Limit 2 that
            // is only 63 Hz. With a lined length of 0 every lambda_2 term and the cos/sin argument
            // are 0, so the band comes out 10·log10(1) = 0 dB.
            for (int i = 0; i < Limit - 1; i++)
            {
                TmpTL.OctaveValues[i] = 10 * Math.Log10(Math.Pow(
                    Math.Cosh(lambda_2[i] / 2) + 0.5 * (S0 + 1 / S0) * Math.Sinh(lambda_2[i]), 2) * Math.Pow(
                    Math.Cos(2 * Math.PI * OCT.OctaveValues[i] * Length_lined / c0 * Math.PI / 180), 2) + Math.Pow(
                    Math.Sinh(lambda_2[i] / 2) + 0.5 * (S0 + 1 / S0) * Math.Cosh(lambda_2[i] / 2), 2) * Math.Pow(
                    Math.Sin(2 * Math.PI * OCT.OctaveValues[i] * Length_lined / c0 * Math.PI / 180), 2));
            }
        }

        /// <summary>
        /// Builds the coil, filter and combined insertion-loss points from two fixed base tables.
        /// The tables are scaled by the coil and filter volumes relative to the return/relief fan
        /// opening area. Either scale stays 0 when its module is absent.
        /// </summary>
        private void Sysbal_InsertionLossCoilFilter(out SoundPoint TL_Coil, out SoundPoint TL_Filter, out SoundPoint TL_Filter_Coil)
        {
            TL_Coil = new SoundPoint();
            TL_Filter = new SoundPoint();
            TL_Filter_Coil = new SoundPoint();

            // A is the return/relief fan opening area in ft². It divides both the coil and the
            // filter volumes, so a larger opening gives smaller losses.
            OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReturnFanOrReliefFan, Fs).Single();

            double H = openingDefinition.Height_in * (1d / 12);

            double W = openingDefinition.Width_in * (1d / 12);

            double A = H * W;

            double A3 = 0;

            double W2 = 0;

            // V = 60.1 appears in the denominator of both reference values below.
            double V = 60.1;

            // Both cooling module types are collected, but only the first one found contributes
            // coil data.
            List<ModuleBase> coilModules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Cooling2 ||
                                                                m.ModuleTypeIdentifier == ModuleTypeEnum.Cooling).ToList();

            if (coilModules.Any())
            {
                double rowsCoil = 0,
                    finsPerInchCoil = 0,
                    faceAreaCoil = 0;

                var moduleOutput = coilModules.First().GetModuleOutput();
                // The coil figures come from whichever of the three output types the module
                // returns. Any other output type throws NotImplementedException.
                if (moduleOutput is ModuleRefrigerationPackageOutput moduleCompressorCoolingOutput)
                {
                    rowsCoil = moduleCompressorCoolingOutput.RefrigerationPackage.RowsCoil;
                    finsPerInchCoil = moduleCompressorCoolingOutput.RefrigerationPackage.FinsPerInchCoil;
                    faceAreaCoil = moduleCompressorCoolingOutput.RefrigerationPackage.FaceAreaCoil_ft2;
                }
                else if (moduleOutput is ModuleWaterCoilOutput moduleWaterCoilOutput)
                {
                    rowsCoil = moduleWaterCoilOutput.CoilWater.RowsCoil;
                    finsPerInchCoil = moduleWaterCoilOutput.CoilWater.FinsPerInchCoil;
                    faceAreaCoil = moduleWaterCoilOutput.CoilWater.FaceAreaCoil_ft2;
                }
                else if (moduleOutput is ModuleRefrigerantCoilOutput moduleRefrigerantCoilOutput)
                {
                    rowsCoil = moduleRefrigerantCoilOutput.IndoorCoil.RowsCoil;
                    finsPerInchCoil = moduleRefrigerantCoilOutput.IndoorCoil.FinsPerInchCoil;
                    faceAreaCoil = moduleRefrigerantCoilOutput.IndoorCoil.FaceAreaCoil_ft2;
                }
                else
                {
                    throw new NotImplementedException();
                }

                // V1 combines coil face area, rows and fin density per unit of opening area. For
                // example, 20 ft², 4 rows and 12 fins over A=12 gives 80.
                double V1 = faceAreaCoil * rowsCoil * finsPerInchCoil / A;

                double x = 4;

                double y = 12;

                // V2 = 50*4*12/60.1 ≈ 199.7, so the example above scales the coil table by W2 =
                // 80/199.7 ≈ 0.40.
                double V2 = 50 * x * y / V;

                W2 = V1 / V2;
            }

            List<ModuleBase> filterModules = Unit.Modules.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Filter).ToList();
            if (filterModules.Any())
            {
                // The direct cast throws InvalidCastException if the first filter module's output
                // is not a ModuleFilterOutput.
                ModuleFilterOutput Filter = (ModuleFilterOutput)filterModules.First().GetModuleOutput();

                double preFilterVolume = 0;
                if (Filter.PreFilter != null)
                {
                    // Filter volume is the sum of quantity × length × height × depth over the
                    // pre-filter set. A null set contributes 0.
                    Filter.PreFilter.Filters.ToList().ForEach(f =>
                    {
                        preFilterVolume += (f.Quantity * f.Length * f.Height * f.Depth);
                    });
                }
                // Dividing by 12³ = 1728 turns cubic inches into cubic feet before dividing by the
                // opening area.
                double V1_1 = preFilterVolume / (Math.Pow(12, 3)) / A;

                double finalFilterVolume = 0;
                if (Filter.MainFilter != null)
                {
                    Filter.MainFilter.Filters.ToList().ForEach(f =>
                    {
                        finalFilterVolume += (f.Quantity * f.Length * f.Height * f.Depth);
                    });
                }

                double V2_1 = finalFilterVolume / (Math.Pow(12, 3)) / A;

                double h = 2;

                // V3 = 50*(2/12)/60.1 ≈ 0.139 is the reference that the combined pre-filter and
                // main-filter ratio is divided by to give A3.
                double V3 = 50 * (h / 12) / V;

                A3 = (V1_1 + V2_1) / V3;
            }

            SoundPoint TL1 = new SoundPoint(8.95, 9.35, 5.8, 5.03, 6.98, 5.8, 4.68, 7.88);
            SoundPoint TL2 = new SoundPoint(-3.13, -4.78, -2.9, -1.63, -2.23, 1.08, 3.88, 4.2);

            for (int i = 0; i < 8; i++)
            {
                // The coil loss is TL1 plus only the negative part of TL2, scaled by W2. At 63 Hz
                // this is (8.95-3.13)·W2 = 5.82·W2; at 2000 Hz TL2 is positive, so it is 5.8·W2.
                TL_Coil.OctaveValues[i] = ((double)(TL1.OctaveValues[i] + Math.Min(0, TL2.OctaveValues[i]))) * W2;

                // The filter loss uses only the positive part of TL2. It is therefore nonzero only
                // at 2000, 4000 and 8000 Hz, scaled by A3.
                TL_Filter.OctaveValues[i] = Math.Max(0, TL2.OctaveValues[i]) * A3;

                // The combined value is the plain dB sum of the two losses and feeds the return
                // opening calculation.
                TL_Filter_Coil.OctaveValues[i] = TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i];
            }
        }

        /// <summary>
        /// Forms the discharge opening level. The supply fan outlet power is log-added to the
        /// return fan power after that power's path losses, and TL is then subtracted. The value
        /// named Lw_SF_inlet is what CalculateSound stores as OpeningSoundDischarge.
        /// </summary>
        private static SoundPoint Sysbal_OutletSound(SoundPoint Lw_RF, SoundPoint Lw_SF, SoundPoint TL, SoundPoint TL_Filter, SoundPoint TL_Coil, SoundPoint TL_Return_Plenum)
        {
            SoundPoint Lw_SF_wall = new SoundPoint();
            SoundPoint Lw_SF_inlet = new SoundPoint();
            // Barrier and Has_ERV are local values; they decide in which of the four loops below
            // the coil and filter losses are applied.
            int Barrier = 0;
            bool Has_ERV = false;

            if (Barrier == 0)
            {
                if (Has_ERV)
                {
                    // In this form the return fan term loses only the plenum loss before the sum.
                    // Coil plus filter loss is then taken from the total along with TL.
                    // Math.Pow(10, Math.Log10(x)) returns x, so the term is 10^((Lw_RF -
                    // plenum)/10).
                    for (int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                    {
                        //' Sound Radiated through the Walls
                        Lw_SF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF.OctaveValues[i] / 10)) + Math.Pow(10, Math.Log10(Math.Pow(10, ((Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10)))));

                        // The subtraction is floored at 0 dB. Two equal 80 dB sources sum to about
                        // 83.0 dB before the losses are taken off.
                        Lw_SF_inlet.OctaveValues[i] = (double)Math.Max(0, Lw_SF_wall.OctaveValues[i] - TL.OctaveValues[i] - (TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i]));
                    }
                }
                else
                {
                    // Here coil and filter losses reduce only the return fan contribution before
                    // it is summed with the supply outlet power.
                    for (int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                    {
                        //' Sound Radiated through the Walls
                        Lw_SF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF.OctaveValues[i] / 10)) + Math.Pow(10, Math.Log10(Math.Pow(10, ((Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - (TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i])) / 10)))));

                        // Only the duct or plenum transmission loss TL is subtracted from the
                        // summed level, floored at 0.
                        Lw_SF_inlet.OctaveValues[i] = Math.Max(0, Lw_SF_wall.OctaveValues[i] - TL.OctaveValues[i]);
                    }
                }
            }
            else
            {
                if (Has_ERV)
                {
                    // This variant subtracts the coil loss after the sum but leaves the filter
                    // loss out entirely.
                    for (int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                    {
                        //''Sound Radiated through the Walls
                        Lw_SF_wall.OctaveValues[i] = (10 * Math.Log10(Math.Pow(10, (Lw_SF.OctaveValues[i] / 10)) + Math.Pow(10, Math.Log10(Math.Pow(10, ((Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10))))));
                        Lw_SF_inlet.OctaveValues[i] = (Math.Max(0, Lw_SF_wall.OctaveValues[i] - TL.OctaveValues[i] - TL_Coil.OctaveValues[i]));
                    }
                }
                else
                {
                    // This variant applies the same per-band formulas as the loop at 499.
                    for (int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                    {
                        //''Sound Radiated through the Walls
                        Lw_SF_wall.OctaveValues[i] = (10 * Math.Log10(Math.Pow(10, (Lw_SF.OctaveValues[i] / 10)) + Math.Pow(10, Math.Log10(Math.Pow(10, ((Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - (TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i])) / 10))))));

                        Lw_SF_inlet.OctaveValues[i] = (Math.Max(0, Lw_SF_wall.OctaveValues[i] - TL.OctaveValues[i]));
                    }
                }
            }

            // The returned point has one entry for each band in Lw_SF.
            return Lw_SF_inlet;
        }

        /// <summary>
        /// Computes the return plenum transmission loss between the return/relief fan opening and
        /// the ReturnAir54 opening. It uses the same two-regime scheme as Sysbal_DischargeSound,
        /// with the return air opening as the area ratio in the low bands.
        /// </summary>
        private void Sysbal_ReturnSound(double Length_unlined, double Length_lined, out SoundPoint TmpTL)
        {
            bool bLined = true;

            OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReturnFanOrReliefFan, Fs).Single();

            double H1 = openingDefinition.Height_in * (1d / 12);

            double W1 = openingDefinition.Width_in * (1d / 12);

            ModuleFan StupplyFan = (ModuleFan)Unit.Modules.Single(m => m.ModuleTypeIdentifier == ModuleTypeEnum.E4SupplyFan ||
                                                        m.ModuleTypeIdentifier == ModuleTypeEnum.E4EconomizerModule);
            // A4 is always the circular wheel area here: quantity × π·D²/576.
            double A4 = StupplyFan.FanAssembly.Fan.Quantity * (Math.PI * Math.Pow(StupplyFan.FanAssembly.Fan.WheelDiameter, 2)) / 576;

            double A3 = 0;
            // Single requires exactly one ReturnAir54 record; its area A3 is both subtracted from
            // the surface and used for S0.
            OpeningDefinition openingDefinition1 = Dao.GetOpenings(OpeningType.ReturnAir54, Fs).Single();
            double H2 = openingDefinition1.Height_in * (1d / 12);

            double W2 = openingDefinition1.Width_in * (1d / 12);

            A3 = H2 * W2;

            // S1 is the lined side area. S2 is the full perimeter over the total length, plus both
            // end faces, minus the openings and S1. With a lined length of 0, S1 is 0 and alpha_12
            // equals alpha_1 in every band.
            double S1 = (2 * H1 + W1) * (Length_lined / 12);

            double S2 = 2 * (H1 + W1) * ((Length_lined + Length_unlined) / 12) + 2 * (W1 * H1) - A3 - A4 - S1;

            double S = S1 + S2;

            SoundPoint OCT = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);
            SoundPoint alpha_1 = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
            SoundPoint alpha_2 = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);
            double K1 = 1;

            SoundPoint alpha_12 = new SoundPoint();
            for (int i = 0; i < alpha_2.OctaveValues.Count; i++)
            {
                alpha_12.OctaveValues[i] = (alpha_2.OctaveValues[i] * S1 + alpha_1.OctaveValues[i] * S2) / S;
            }

            // d3 is the offset between half the duct height and half the opening width, and d2 is
            // the total length in feet. lambda = d2/d is the cosine of the path angle.
            double d3 = H1 / 2 - (W2 / 2);

            double d2 = (Length_lined + Length_unlined) / 12;

            double d = Math.Sqrt(Math.Pow(d3, 2) + Math.Pow(d2, 2));
            double lambda = d2 / d;

            double c0 = 1125;
            // f1 and S0 are taken from the duct cross-section. S0 is the return opening area
            // divided by H1·W1.
            double f1 = c0 / (2 * Math.Max(H1, W1));
            double S0 = A3 / (H1 * W1);

            double S_ = 4;
            int octave;
            for (octave = 0; OCT.OctaveValues[octave] < f1; octave++)
            { }
            int Limit = octave;

            TmpTL = new SoundPoint();

            if (bLined)
            {
                // For the bands from Limit upward the fan area A4 multiplies the bracket. The
                // result is clamped between 0 and 10 dB as in the discharge version.
                for (int i = Limit; i < OCT.OctaveValues.Count; i++)
                {
                    TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, A4 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[i]) / (S * alpha_12.OctaveValues[i])))));
                }
            }
            else
            {
                for (int i = Limit; i < OCT.OctaveValues.Count; i++)
                {
                    TmpTL.OctaveValues[i] = (-10 * Math.Log10(A4 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[i]) / (S * alpha_12.OctaveValues[i]))));
                }
            }

            //* Calculation of empty channel IL: J.Existing curent details - equation JO - JT
            double[] lambda_2 = {0.00306 * Math.Pow(2 * (W1 + H1) / A3, 1.959) * Math.Pow(K1, 0.917) * (Length_lined / 12),
                                  0.01323 * Math.Pow(2 * (W1 + H1) / A3, 1.41) * Math.Pow(K1, 0.941) * (Length_lined / 12),
                                  0.06244 * Math.Pow(2 * (W1 + H1) / A3, 0.824) * Math.Pow(K1, 1.079) * (Length_lined / 12),
                                  0.23338 * Math.Pow(2 * (W1 + H1) / A3, 0.5) * Math.Pow(K1, 1.087) * (Length_lined / 12)};
            // These low bands follow the same rules as in Sysbal_DischargeSound: at most Limit-1
            // bands and four lambda_2 entries. With a lined length of 0 the loss is 0 dB.
            for (int i = 0; i < Limit - 1; i++)
            {
                TmpTL.OctaveValues[i] = (10 * Math.Log10(Math.Pow(
                    Math.Cosh(lambda_2[i] / 2) + 0.5 * (S0 + 1 / S0) * Math.Sinh(lambda_2[i]), 2) * Math.Pow(
                    Math.Cos(2 * Math.PI * OCT.OctaveValues[i] * Length_lined / c0 * Math.PI / 180), 2) + Math.Pow(
                    Math.Sinh(lambda_2[i] / 2) + 0.5 * (S0 + 1 / S0) * Math.Cosh(lambda_2[i] / 2), 2) * Math.Pow(
                    Math.Sin(2 * Math.PI * OCT.OctaveValues[i] * Length_lined / c0 * Math.PI / 180), 2)));
            }
        }

        /// <summary>
        /// Picks a fixed per-band return entrance loss. Lined entries are higher from 250 Hz up;
        /// for example, 11 versus 8 dB at 500 Hz. The RL tables differ from the others only in the
        /// 63 Hz band, 1 dB instead of 0.
        /// </summary>
        private void Sysbal_ReturnEntrance(bool bLined, out SoundPoint TL_Return_Entrance)
        {
            TL_Return_Entrance = new SoundPoint();
            if (Fs.Gen != "RL")
            {
                if (bLined == true)
                {
                    // Assigning a new list replaces the constructed bands entirely, so this point
                    // always has exactly eight values.
                    TL_Return_Entrance.OctaveValues = new List<double> { 0, 1, 6, 11, 10, 10, 10, 10 };
                }
                else
                {
                    TL_Return_Entrance.OctaveValues = new List<double> { 0, 1, 5, 8, 4, 3, 3, 3 };
                }
            }
            else
            {
                if (bLined == true)
                {
                    TL_Return_Entrance.OctaveValues = new List<double> { 1, 1, 6, 11, 10, 10, 10, 10 };
                }
                else
                {
                    TL_Return_Entrance.OctaveValues = new List<double> { 1, 1, 5, 8, 4, 3, 3, 3 };
                }
            }
        }

        /// <summary>
        /// Forms the return opening level. The supply fan inlet sound, after its path losses, is
        /// log-added to the return fan sound and then reduced by the entrance loss. Generations
        /// other than RL always use the first formula; for RL the local Has_ERV and Has_Filter
        /// values decide whether the filter loss is skipped or applied after the sum.
        /// </summary>
        private SoundPoint Sysbal_ReturnOpeningSound(
            SoundPoint Lw_RF,
            SoundPoint Lw_SF_inlet,
            SoundPoint TL_Filter,
            SoundPoint TL_Filter_Coil,
            SoundPoint TL_Return_Plenum,
            SoundPoint TL_Return_Entrance)
        {
            SoundPoint Lw_RF_wall = new SoundPoint(),
                Lw_RF_towalls = new SoundPoint();

            bool Has_ERV = false;
            bool Has_Filter = false;

            // Example: inlet 85 dB, plenum 10 dB and filter+coil 5 dB give 70 dB. Log-adding a 75
            // dB return fan gives 10·log10(10^7+10^7.5) ≈ 76.2, and a 6 dB entrance loss leaves
            // about 70.2, floored at 0.
            if (Fs.Gen != "RL")
            {
                for (int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                {
                    Lw_RF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - TL_Filter_Coil.OctaveValues[i]) / 10) + Math.Pow(10, Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] / 10)))));
                    Lw_RF_towalls.OctaveValues[i] = Math.Max(0, Lw_RF_wall.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                }
            }
            else if (!Has_ERV)
            {
                // With a filter in this branch, only the plenum loss is taken from the inlet path;
                // the combined filter and coil loss is not applied.
                if (Has_Filter)
                {
                    for (int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                    {
                        Lw_RF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10) + Math.Pow(10, Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] / 10)))));
                        Lw_RF_towalls.OctaveValues[i] = Math.Max(0, Lw_RF_wall.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                    {
                        Lw_RF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - TL_Filter_Coil.OctaveValues[i]) / 10) + Math.Pow(10, Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] / 10)))));
                        Lw_RF_towalls.OctaveValues[i] = Math.Max(0, Lw_RF_wall.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                    }
                }
            }
            else if (Has_Filter)
            {
                // This branch moves the filter loss to after the sum, subtracting it together with
                // the entrance loss.
                for (int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                {
                    Lw_RF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10) + Math.Pow(10, Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] / 10)))));
                    Lw_RF_towalls.OctaveValues[i] = Math.Max(0, Lw_RF_wall.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i] - TL_Filter.OctaveValues[i]);
                }
            }
            else
            {
                for (int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                {
                    Lw_RF_wall.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - TL_Filter_Coil.OctaveValues[i]) / 10) + Math.Pow(10, Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] / 10)))));
                    Lw_RF_towalls.OctaveValues[i] = Math.Max(0, Lw_RF_wall.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                }
            }
            // The result has one entry for each band in Lw_SF_inlet, and those bands are later
            // floored at 45 dB for SA, SB, H3 and V3.
            return Lw_RF_towalls;
        }

        /// <summary>
        /// Computes the SA discharge plenum loss. The plenum size and open sides come from the
        /// feature string. Each open side's opening is looked up on a copy of the feature string
        /// whose F1C feature names just that side. One side is handled alone; two or more are
        /// merged into a single equivalent opening.
        /// </summary>
        private void Sysbal_SADischargeSound(out SoundPoint TmpTL)
        {
            // Dimensions arrive in inches. TopClearance and SideClearance are returned but not
            // used below.
            SA_PlenumDimensions(out bool IsTopDischarge,
                out bool IsRightDischarge,
                out bool IsLeftDischarge,
                out bool IsBackDischarge,
                out double PlenumHeight,
                out double PlenumWidth,
                out double PlenumDepth,
                out double TopClearance,
                out double SideClearance,
                out bool SoundAttenuation);

            // Inches become feet: the fixed 45 and 79 inch width and depth become 3.75 and about
            // 6.58 ft.
            PlenumHeight = PlenumHeight * (1d / 12);

            PlenumWidth = PlenumWidth * (1d / 12);

            PlenumDepth = PlenumDepth * (1d / 12);

            // W1 doubles when the unit has both left and right intakes. It is used only in the
            // lambda_2 terms.
            double A3,
                W1 = PlenumWidth * ((Fs.UnitOptions.Has_LeftAndRightIntake) ? 2 : 1),
                d1 = PlenumDepth;
            ModuleFan StupplyFan = (ModuleFan)Unit.Modules.Single(m => m.ModuleTypeIdentifier == ModuleTypeEnum.E4SupplyFan ||
                                                                                m.ModuleTypeIdentifier == ModuleTypeEnum.E4EconomizerModule);
            // The fan area uses the quantity × diameter × 6/144 form, as in the lined duct case.
            double AFan = StupplyFan.FanAssembly.Fan.Quantity * StupplyFan.FanAssembly.Fan.WheelDiameter * 6 / 144;
            // s1__ (25/30 ≈ 0.833 ft) and s2__ (0.625 ft) are subtracted from the plenum height to
            // place the opening centres for the offsets below.
            double s1__ = (25d / 30d);
            double s2__ = 0.625;
            double H2 = 0,
                W2 = 0,
                VerticalOffset = 0,
                HorizontalOffset = 0,
                Limit = 0;

            TmpTL = new SoundPoint();
            // Index 0 is back, 1 right, 2 left and 3 top. A side that is not enabled adds 1 to i,
            // so a single-side plenum moves on within the same pass to the first enabled side.
            for (int i = 0; i < 4; i++)
            {
                // Limit first counts the enabled sides. With more than one, i is forced to 4,
                // which makes every side block below run in one pass; after that pass i++ gives 5
                // and the loop ends.
                if (IsBackDischarge)
                {
                    Limit++;
                }

                if (IsLeftDischarge)
                {
                    Limit++;
                }

                if (IsRightDischarge)
                {
                    Limit++;
                }

                if (IsTopDischarge)
                {
                    Limit++;
                }

                if (Limit > 1)
                {
                    i = 4;
                }

                if (i == 0 || i == 4)
                {
                    // The copy with F1C "B" makes GetOpenings return the back opening. "B" appears
                    // only in the back letter set, and likewise "0", "A" and "C" appear only in
                    // the right, left and top sets.
                    if (IsBackDischarge)
                    {
                        var fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "B");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);
                        W2 = openingDefinition.Width_in * (1d / 12);
                        VerticalOffset = PlenumHeight - s1__ - s2__ - W2 / 2;
                        HorizontalOffset = PlenumDepth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                // From here on Limit holds an accumulated area in ft², and W1_1 tracks the largest
                // single opening dimension.
                Limit = 0;
                double W1_1 = 0;

                // In the combined pass, the current H2×W2 is added after each side block, and W1_1
                // keeps the larger of the running value and the opening's larger side.
                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 1 || i == 4)
                {
                    if (IsRightDischarge)
                    {
                        var fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "0");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);
                        W2 = openingDefinition.Width_in * (1d / 12);
                        VerticalOffset = PlenumHeight - s1__ - s2__ - W2 / 2;
                        HorizontalOffset = PlenumWidth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 2 || i == 4)
                {
                    if (IsLeftDischarge)
                    {
                        var fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "A");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);
                        W2 = openingDefinition.Width_in * (1d / 12);
                        VerticalOffset = PlenumHeight - s1__ - s2__ - W2 / 2;
                        HorizontalOffset = PlenumWidth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 3 || i == 4)
                {
                    if (IsTopDischarge)
                    {
                        var fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "C");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);
                        W2 = openingDefinition.Width_in * (1d / 12);
                        // The top opening has only a vertical offset, so lambda = VerticalOffset/d
                        // becomes 1.
                        VerticalOffset = PlenumHeight - s1__;
                        HorizontalOffset = 0;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                double A2, W2_1, H1_1;
                // The combined pass treats the summed area as one opening with width W1_1 and
                // height area/W1_1. For example, 10 ft² with W1_1 = 4 gives an effective height of
                // 2.5 ft.
                if (i == 4)
                {
                    A2 = Limit;
                    H1_1 = Limit / W1_1;
                    W2_1 = W1_1;
                }
                else
                {
                    A2 = H2 * W2;
                    W2_1 = W2;
                    H1_1 = H2;
                }

                double A1, A4;
                // With sound attenuation, five faces, less the openings and the fan, are lined
                // (A4); the remaining width × depth face is unlined (A3). A1, the height less
                // s1__, becomes the length used in the low-band terms.
                if (SoundAttenuation == true)
                {
                    A3 = PlenumWidth * PlenumDepth;
                    A4 = (2 * (PlenumHeight * PlenumWidth)) + (PlenumWidth * PlenumDepth) + (2 * (PlenumHeight * PlenumDepth)) - A2 - AFan;
                    A1 = PlenumHeight - s1__;
                }
                else
                {
                    // Without attenuation all six faces are unlined and A4 and A1 are 0. alpha_12
                    // then equals alpha_1, and every low band evaluates to 10·log10(1) = 0 dB.
                    A3 = 2 * (PlenumHeight * PlenumWidth) + 2 * (PlenumWidth * PlenumDepth) + 2 * (PlenumHeight * PlenumDepth) - A2 - AFan;
                    A4 = 0;
                    A1 = 0;
                }

                double S2 = A4 + A3;

                SoundPoint OCT = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

                SoundPoint alpha_1 = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
                SoundPoint alpha_2 = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);
                double s = 1;

                SoundPoint alpha_12 = new SoundPoint();
                for (int j = 0; j < alpha_2.OctaveValues.Count; j++)
                {
                    alpha_12.OctaveValues[j] = (alpha_2.OctaveValues[j] * A4 + alpha_1.OctaveValues[j] * A3) / S2;
                }

                // d is the straight distance from the fan to the opening centre, and lambda is its
                // vertical cosine.
                double d = Math.Pow(Math.Pow(VerticalOffset, 2) + Math.Pow(HorizontalOffset, 2), 0.5);
                double lambda = VerticalOffset / d;

                double c0 = 1125;
                // The cut-on frequency uses the larger of the opening width and height, combined
                // or single.
                double f1 = c0 / (2 * Math.Max(W2_1, H1_1));
                // S0 is the fan area divided by the opening area, so A2 must be nonzero.
                double S0 = AFan / A2;
                double S_ = 4;

                int m;
                // The first band at or above f1 sets Limit1. Higher bands get the energy formula,
                // clamped between 0 and 10 dB.
                for (m = 0; OCT.OctaveValues[m] < f1; m++)
                { }
                int Limit1 = m;

                for (int j = Limit1; j < OCT.OctaveValues.Count; j++)
                {
                    TmpTL.OctaveValues[j] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, A2 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[j]) / (S2 * alpha_12.OctaveValues[j])))));
                }

                // The four low-band exponents use the plenum perimeter term 2·(depth + W1) over
                // the fan area and are scaled by A1/12.
                double[] lambda_2 = {0.00306 * Math.Pow(2 * (d1 + W1) / AFan, 1.959) * Math.Pow(s, 0.917) * (A1 / 12),
                                       0.01323 * Math.Pow(2 * (d1 + W1) / AFan, 1.41) * Math.Pow(s, 0.941) * (A1 / 12),
                                       0.06244 * Math.Pow(2 * (d1 + W1) / AFan, 0.824) * Math.Pow(s, 1.079) * (A1 / 12),
                                       0.23338 * Math.Pow(2 * (d1 + W1) / AFan, 0.5) * Math.Pow(s, 1.087) * (A1 / 12)};
                // This loop writes bands 0 to Limit1-2 and, like the others, needs Limit1 to be at
                // most 5.
                for (int k = 0; k < Limit1 - 1; k++)
                {
                    TmpTL.OctaveValues[k] = (10 * Math.Log10(Math.Pow(
                        Math.Cosh(lambda_2[k] / 2) + 0.5 * (S0 + 1 / S0) * Math.Sinh(lambda_2[k]), 2) * Math.Pow(
                        Math.Cos(2 * Math.PI * OCT.OctaveValues[k] * A1 / c0 * Math.PI / 180), 2) + Math.Pow(
                        Math.Sinh(lambda_2[k] / 2) + 0.5 * (S0 + 1 / S0) * Math.Cosh(lambda_2[k] / 2), 2) *
                        Math.Pow(Math.Sin(2 * Math.PI * OCT.OctaveValues[k] * A1 / c0 * Math.PI / 180), 2)));
                }
            }
        }

        /// <summary>
        /// Decodes the SA plenum from the feature string. F1C gives the open discharge sides and
        /// F1B gives the height, clearance and attenuation option. Width, depth and side clearance
        /// are fixed.
        /// </summary>
        private void SA_PlenumDimensions(out bool IsTopDischarge,
            out bool IsRightDischarge,
            out bool IsLeftDischarge,
            out bool IsBackDischarge,
            out double PlenumHeight,
            out double PlenumWidth,
            out double PlenumDepth,
            out double TopClearance,
            out double SideClearance,
            out bool SoundAttenuation)
        {
            // Both codes are read from the FeatureString45 view of Fs.
            FeatureString45 FSClone = Fs as FeatureString45;

            // One F1C code can open several sides: "K" is in the right, left and back sets, and
            // "P" is in all four.
            IsTopDischarge = "CFHJLMNP".Contains(FSClone.F1C);
            IsRightDischarge = "0DEFKLMP".Contains(FSClone.F1C);
            IsLeftDischarge = "ADGHKLNP".Contains(FSClone.F1C);
            IsBackDischarge = "BEGJKMNP".Contains(FSClone.F1C);
            SoundAttenuation = false;
            // F1B codes 0 and A to F give heights from 33 to 57 inches in steps of 4, without
            // attenuation. G to M repeat the A to F heights with clearance 4 inches lower and
            // attenuation on. Any other code throws.
            switch (FSClone.F1B)
            {
                case "0":
                    PlenumHeight = 33;
                    TopClearance = 6;
                    break;
                case "A":
                    PlenumHeight = 37;
                    TopClearance = 10;
                    break;
                case "B":
                    PlenumHeight = 41;
                    TopClearance = 14;
                    break;
                case "C":
                    PlenumHeight = 45;
                    TopClearance = 18;
                    break;
                case "D":
                    PlenumHeight = 49;
                    TopClearance = 22;
                    break;
                case "E":
                    PlenumHeight = 53;
                    TopClearance = 26;
                    break;
                case "F":
                    PlenumHeight = 57;
                    TopClearance = 30;
                    break;
                case "G":
                    PlenumHeight = 37;
                    TopClearance = 6;
                    SoundAttenuation = true;
                    break;
                case "H":
                    PlenumHeight = 41;
                    TopClearance = 10;
                    SoundAttenuation = true;
                    break;
                case "J":
                    PlenumHeight = 45;
                    TopClearance = 14;
                    SoundAttenuation = true;
                    break;
                case "K":
                    PlenumHeight = 49;
                    TopClearance = 18;
                    SoundAttenuation = true;
                    break;
                case "L":
                    PlenumHeight = 53;
                    TopClearance = 22;
                    SoundAttenuation = true;
                    break;
                case "M":
                    PlenumHeight = 57;
                    TopClearance = 26;
                    SoundAttenuation = true;
                    break;

                default:
                    throw new NotImplementedException();
            }

            // These three dimensions are the same for every F1B code.
            SideClearance = 8;
            PlenumWidth = 45;
            PlenumDepth = 79;
        }

        /// <summary>
        /// Computes the SB discharge plenum loss with the same side-by-side scheme as the SA
        /// routine. The plenum size comes from the unit size code and the discharge is fixed to the
        /// top, without floor mounting.
        /// </summary>
        private void Sysbal_SBDischargeSound(out SoundPoint TmpTL)
        {
            // With only the top enabled, the first pass steps i from 0 through 1 and 2 to 3,
            // computes the top opening, and the loop then ends.
            bool IsTopDischarge = true,
                IsRightDischarge = false,
                IsLeftDischarge = false,
                IsBackDischarge = false,
                IsFloorMount = false;

            string size = (Fs as FeatureString45).Size;
            double PlenumHeight, PlenumWidth, PlenumDepth;
            // Each group of size codes shares one set of plenum dimensions in inches. Any size
            // code not listed throws NotImplementedException.
            switch (size)
            {
                case "002":
                case "003":
                case "004":
                case "005":
                    PlenumHeight = 21;
                    PlenumWidth = 30;
                    PlenumDepth = 30;
                    break;

                case "006":
                case "007":
                case "009":
                case "010":
                    PlenumHeight = 30;
                    PlenumWidth = 40;
                    PlenumDepth = 30;
                    break;

                case "014":
                case "016":
                case "020":
                case "018":
                    PlenumHeight = 30;
                    PlenumWidth = 52;
                    PlenumDepth = 30;
                    break;

                default:
                    throw new NotImplementedException();
            }

            PlenumHeight = PlenumHeight * (1d / 12);

            PlenumWidth = PlenumWidth * (1d / 12);

            PlenumDepth = PlenumDepth * (1d / 12);

            double A3,
                W1 = PlenumWidth,
                d1 = PlenumDepth;
            ModuleFan StupplyFan = (ModuleFan)Unit.Modules.Single(m => m.ModuleTypeIdentifier == ModuleTypeEnum.E4SupplyFan ||
                                                                                m.ModuleTypeIdentifier == ModuleTypeEnum.E4EconomizerModule);
            double AFan = StupplyFan.FanAssembly.Fan.Quantity * StupplyFan.FanAssembly.Fan.WheelDiameter * 6 / 144;
            double s1__ = (25d / 30d);
            double s2__ = 0.625;
            double H2 = 0,
                W2 = 0,
                VerticalOffset = 0,
                HorizontalOffset = 0,
                Limit = 0;

            TmpTL = new SoundPoint();
            for (int i = 0; i < 4; i++)
            {
                if (IsBackDischarge)
                {
                    Limit++;
                }

                if (IsLeftDischarge)
                {
                    Limit++;
                }

                if (IsRightDischarge)
                {
                    Limit++;
                }

                if (IsTopDischarge)
                {
                    Limit++;
                }

                if (Limit > 1)
                {
                    i = 4;
                }

                if (i == 0 || i == 4)
                {
                    if (IsBackDischarge)
                    {
                        // These lookups use Fs unchanged, not a copy with F1C rewritten, so every
                        // side reads the same ReliefOpening2 record.
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = PlenumHeight - s1__ - s2__ - W2 / 2;

                        HorizontalOffset = PlenumWidth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                Limit = 0;
                double W1_1 = 0;

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 1 || i == 4)
                {
                    if (IsRightDischarge)
                    {
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = PlenumHeight - s1__ - s2__ - W2 / 2;

                        HorizontalOffset = PlenumDepth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 2 || i == 4)
                {
                    if (IsLeftDischarge)
                    {
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = PlenumHeight - s1__ - s2__ - W2 / 2;

                        HorizontalOffset = PlenumDepth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 3 || i == 4)
                {
                    if (IsTopDischarge)
                    {
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, Fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = PlenumHeight - s1__;

                        HorizontalOffset = 0;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                double A2, W2_1, H1_1;
                if (i == 4)
                {
                    A2 = Limit;
                    H1_1 = Limit / W1_1;
                    W2_1 = W1_1;
                }
                else
                {
                    A2 = H2 * W2;
                    W2_1 = W2;
                    H1_1 = H2;
                }

                double A1, A4;
                // IsFloorMount is set locally; in the six-face branch below A4 and A1 are 0, so
                // the low bands come out 0 dB, as in the SA routine without attenuation.
                if (IsFloorMount == true)
                {
                    // The floor-mount form lines five faces and leaves the depth × width face as
                    // A3.
                    A3 = PlenumDepth * PlenumWidth;
                    A4 = (2 * (PlenumHeight * PlenumDepth)) + (PlenumDepth * PlenumWidth) + (2 * (PlenumHeight * PlenumWidth)) - A2 - AFan;
                    A1 = PlenumHeight - s1__;
                }
                else
                {
                    A3 = 2 * (PlenumHeight * PlenumDepth) + 2 * (PlenumDepth * PlenumWidth) + 2 * (PlenumHeight * PlenumWidth) - A2 - AFan;
                    A4 = 0;
                    A1 = 0;
                }

                double S2 = A4 + A3;

                SoundPoint OCT = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

                SoundPoint alpha_1 = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
                SoundPoint alpha_2 = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);
                double s = 1;

                SoundPoint alpha_12 = new SoundPoint();
                for (int j = 0; j < alpha_2.OctaveValues.Count; j++)
                {
                    alpha_12.OctaveValues[j] = (alpha_2.OctaveValues[j] * A4 + alpha_1.OctaveValues[j] * A3) / S2;
                }

                // d and lambda are computed the same way as in the SA routine, here from the top
                // opening's offsets.
                double d = Math.Pow(Math.Pow(VerticalOffset, 2) + Math.Pow(HorizontalOffset, 2), 0.5);
                double lambda = VerticalOffset / d;

                double c0 = 1125;
                double f1 = c0 / (2 * Math.Max(W2_1, H1_1));
                double S0 = AFan / A2;
                double S_ = 4;

                int m;
                for (m = 0; OCT.OctaveValues[m] < f1; m++)
                { }
                int Limit1 = m;

                for (int j = Limit1; j < OCT.OctaveValues.Count; j++)
                {
                    TmpTL.OctaveValues[j] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, A2 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[j]) / (S2 * alpha_12.OctaveValues[j])))));
                }

                // The low-band exponents use the plenum depth plus width over the fan area and are
                // scaled by A1/12.
                double[] lambda_2 = {0.00306 * Math.Pow(2 * (d1 + W1) / AFan, 1.959) * Math.Pow(s, 0.917) * (A1 / 12),
                                       0.01323 * Math.Pow(2 * (d1 + W1) / AFan, 1.41) * Math.Pow(s, 0.941) * (A1 / 12),
                                       0.06244 * Math.Pow(2 * (d1 + W1) / AFan, 0.824) * Math.Pow(s, 1.079) * (A1 / 12),
                                       0.23338 * Math.Pow(2 * (d1 + W1) / AFan, 0.5) * Math.Pow(s, 1.087) * (A1 / 12)};
                for (int k = 0; k < Limit1 - 1; k++)
                {
                    TmpTL.OctaveValues[k] = (10 * Math.Log10(Math.Pow(
                        Math.Cosh(lambda_2[k] / 2) + 0.5 * (S0 + 1 / S0) * Math.Sinh(lambda_2[k]), 2) * Math.Pow(
                        Math.Cos(2 * Math.PI * OCT.OctaveValues[k] * A1 / c0 * Math.PI / 180), 2) + Math.Pow(
                        Math.Sinh(lambda_2[k] / 2) + 0.5 * (S0 + 1 / S0) * Math.Cosh(lambda_2[k] / 2), 2) *
                        Math.Pow(Math.Sin(2 * Math.PI * OCT.OctaveValues[k] * A1 / c0 * Math.PI / 180), 2)));
                }
            }
        }

        /// <summary>
        /// Computes the discharge plenum loss for the H3 and V3 generations. It uses the same
        /// side-by-side scheme, with TopClearance and SideClearance taking the place of plenum
        /// height and width in the offsets and surface areas.
        /// </summary>
        private void Sysbal_AH3DischargeSound(out SoundPoint TmpTL)
        {
            bool IsTopDischarge = true,
                IsRightDischarge = false,
                IsLeftDischarge = false,
                IsBackDischarge = false,
                IsFloorMount = false;

            // H3 also enables the right side alongside the top, so Limit counts 2 and both
            // openings are merged in one combined pass. V3 keeps only the top.
            if (Fs.Gen == "H3")
            {
                IsRightDischarge = true;
            }
            else
            {
                IsTopDischarge = true;
            }

            double PlenumHeight = 0;
            double PlenumWidth = 0;

            // TopClearance and SideClearance are each derived as the corresponding plenum
            // dimension minus 2.
            double TopClearance = PlenumHeight - 2;

            double SideClearance = PlenumWidth - 2;

            double PlenumDepth = 0;

            double A3,
                W1 = PlenumWidth;

            ModuleFan StupplyFan = (ModuleFan)Unit.Modules.Single(m => m.ModuleTypeIdentifier == ModuleTypeEnum.E4SupplyFan ||
                                                                              m.ModuleTypeIdentifier == ModuleTypeEnum.E4EconomizerModule);
            double AFan = StupplyFan.FanAssembly.Fan.Quantity * StupplyFan.FanAssembly.Fan.WheelDiameter * 6 / 144;
            double s1__ = (25d / 30d);
            double s2__ = 0.625;
            double H2 = 0,
                W2 = 0,
                VerticalOffset = 0,
                HorizontalOffset = 0,
                Limit = 0;

            TmpTL = new SoundPoint();
            for (int i = 0; i < 4; i++)
            {
                if (IsBackDischarge)
                {
                    Limit++;
                }

                if (IsLeftDischarge)
                {
                    Limit++;
                }

                if (IsRightDischarge)
                {
                    Limit++;
                }

                if (IsTopDischarge)
                {
                    Limit++;
                }

                if (Limit > 1)
                {
                    i = 4;
                }

                if (i == 0 || i == 4)
                {
                    if (IsBackDischarge)
                    {
                        // Each side again reads its opening from a copy of the feature string
                        // whose F1C is set to that side's code.
                        var fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "B");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = TopClearance - s1__ - s2__ - W2 / 2;

                        HorizontalOffset = PlenumDepth / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                Limit = 0;
                double W1_1 = 0;

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 1 || i == 4)
                {
                    if (IsRightDischarge)
                    {
                        FeatureString fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "0");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        // The right and left offsets use half the side clearance as their
                        // horizontal component.
                        VerticalOffset = TopClearance - s1__ - s2__ - W2 / 2;

                        HorizontalOffset = SideClearance / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 2 || i == 4)
                {
                    if (IsLeftDischarge)
                    {
                        FeatureString fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "A");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = TopClearance - s1__ - s2__ - W2 / 2;

                        HorizontalOffset = SideClearance / 2;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                if (i == 3 || i == 4)
                {
                    if (IsTopDischarge)
                    {
                        FeatureString fs = FeatureString.CreateInstance(Fs.FullFeatureString);
                        fs.SetFeatureByName("F1C", "C");
                        OpeningDefinition openingDefinition = Dao.GetOpenings(OpeningType.ReliefOpening2, fs).Single();

                        H2 = openingDefinition.Height_in * (1d / 12);

                        W2 = openingDefinition.Width_in * (1d / 12);

                        VerticalOffset = TopClearance - s1__;

                        HorizontalOffset = 0;
                    }
                    else if (i != 4)
                    {
                        i += 1;
                    }
                }

                if (i == 4)
                {
                    Limit = Limit + (H2 * W2);
                    W1_1 = Math.Max(W1_1, Math.Max(W2, H2));
                }

                double A2, W2_1, H1_1;
                if (i == 4)
                {
                    A2 = Limit;
                    H1_1 = Limit / W1_1;
                    W2_1 = W1_1;
                }
                else
                {
                    A2 = H2 * W2;
                    W2_1 = W2;
                    H1_1 = H2;
                }

                double A1, A4;
                // IsFloorMount is set locally. The floor-mount form would take its lined and
                // unlined areas from the two clearances and the depth.
                if (IsFloorMount == true)
                {
                    A3 = SideClearance * PlenumDepth;
                    A4 = (2 * (TopClearance * SideClearance)) + (SideClearance * PlenumDepth) + (2 * (TopClearance * PlenumDepth)) - A2 - AFan;
                    A1 = TopClearance - s1__;
                }
                else
                {
                    // In the six-face form A4 and A1 are 0, so alpha_12 equals alpha_1 and the low
                    // bands come out 0 dB.
                    A3 = 2 * (TopClearance * SideClearance) + 2 * (SideClearance * PlenumDepth) + 2 * (TopClearance * PlenumDepth) - A2 - AFan;
                    A4 = 0;
                    A1 = 0;
                }

                double S2 = A4 + A3;

                SoundPoint OCT = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

                SoundPoint alpha_1 = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
                SoundPoint alpha_2 = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);
                double s = 1;

                SoundPoint alpha_12 = new SoundPoint();
                for (int j = 0; j < alpha_2.OctaveValues.Count; j++)
                {
                    alpha_12.OctaveValues[j] = (alpha_2.OctaveValues[j] * A4 + alpha_1.OctaveValues[j] * A3) / S2;
                }

                double d = Math.Pow(Math.Pow(VerticalOffset, 2) + Math.Pow(HorizontalOffset, 2), 0.5);
                double lambda = VerticalOffset / d;

                double c0 = 1125;
                double f1 = c0 / (2 * Math.Max(W2_1, H1_1));
                double S0 = AFan / A2;
                double S_ = 4;

                int m;
                for (m = 0; OCT.OctaveValues[m] < f1; m++)
                { }
                int Limit1 = m;

                for (int j = Limit1; j < OCT.OctaveValues.Count; j++)
                {
                    TmpTL.OctaveValues[j] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, A2 * (S_ * lambda / (4 * Math.PI * Math.Pow(d, 2)) + (1 - alpha_12.OctaveValues[j]) / (S2 * alpha_12.OctaveValues[j])))));
                }

                // Unlike the SA and SB routines, the perimeter term here uses W1 plus PlenumHeight
                // over the fan area.
                double[] lambda_2 = {0.00306 * Math.Pow(2 * (W1 + PlenumHeight) / AFan, 1.959) * Math.Pow(s, 0.917) * (A1 / 12),
                                       0.01323 * Math.Pow(2 * (W1 + PlenumHeight) / AFan, 1.41) * Math.Pow(s, 0.941) * (A1 / 12),
                                       0.06244 * Math.Pow(2 * (W1 + PlenumHeight) / AFan, 0.824) * Math.Pow(s, 1.079) * (A1 / 12),
                                       0.23338 * Math.Pow(2 * (W1 + PlenumHeight) / AFan, 0.5) * Math.Pow(s, 1.087) * (A1 / 12)};
                // The same band rules apply: bands 0 to Limit1-2 are written, and Limit1 must be
                // at most 5 for lambda_2 to stay in range.
                for (int k = 0; k < Limit1 - 1; k++)
                {
                    TmpTL.OctaveValues[k] = (10 * Math.Log10(Math.Pow(
                        Math.Cosh(lambda_2[k] / 2) + 0.5 * (S0 + 1 / S0) * Math.Sinh(lambda_2[k]), 2) * Math.Pow(
                        Math.Cos(2 * Math.PI * OCT.OctaveValues[k] * A1 / c0 * Math.PI / 180), 2) + Math.Pow(
                        Math.Sinh(lambda_2[k] / 2) + 0.5 * (S0 + 1 / S0) * Math.Cosh(lambda_2[k] / 2), 2) *
                        Math.Pow(Math.Sin(2 * Math.PI * OCT.OctaveValues[k] * A1 / c0 * Math.PI / 180), 2)));
                }
            }
        }

        #endregion Internal Methods
    }
}
