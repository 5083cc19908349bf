/*
 * Computes per-octave sound power at a unit's discharge, return and outdoor openings for one
 * operating mode. CalculateSound picks a path from the unit options, the feature string type and
 * the generation code in Fs.Gen. On each path it takes the fan sound levels, a transmission loss
 * through the discharge plenum or air tunnel, and a coil and filter insertion loss, and merges
 * them by decibel addition. Opening sizes come from Dao.GetOpenings, either for Fs or for a copy
 * with the F1C discharge code forced, and most geometry is turned from inches into feet by
 * multiplying by 1/12. Spectra hold eight octave bands from 63 Hz to 8000 Hz, and several helpers
 * return spectra through out parameters, so the order of calls in CalculateSound decides which
 * losses each opening sees.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Passes its constructor arguments unchanged to the SoundEngine base; the Fs, Dao and Mode members
/// read throughout come from that base. CalculateSound is the entry point, and the private helpers
/// below build the transmission-loss and insertion-loss spectra it combines.
/// </summary>
internal class SoundEngine_E4(
    FeatureString fs, PerformanceDAO dao, List<UnitPerformanceMode> modes, PerformanceConfiguration config
  ) : SoundEngine(fs, dao, modes, config)
{
    /// <summary>
    /// Builds the result for the current mode. Condensing-only units get outdoor sound alone, and
    /// units without a supply fan get the result as constructed. DX, AH and Rooftop2FS feature
    /// strings branch on Fs.Gen to a discharge model (SA, SB, H3/V3 or RN/RQ/RL), and any other
    /// type sets both opening spectra to null. A Gen value that matches no case keeps the fresh
    /// SoundPoints assigned before the switch.
    /// </summary>
    internal override SoundServiceResult CalculateSound()
    {
        SoundServiceResult result = new();

        // A condensing unit has no air tunnel: its sound is that of its condenser fans, outdoors.
        if(Fs.UnitOptions.Has_CondensingUnitOnly)
        {
            // Folds the outlet sound of each condenser bank that has a fan assembly with
            // SoundPoint.Add, starting from a null seed. If no bank has a fan, Aggregate returns
            // that null seed. If the condenser module is not a ModuleDxCondenserAc, the
            // null-conditional access yields null as well.
            result.OpeningSoundOutside = (Mode.ModuleDxCondenser as ModuleDxCondenserAc)?.Package.CondenserBanks
                .Where(b => b.FanAssembly != null).Select(b => b.FanAssembly.Fan.SoundOutlet).Aggregate((SoundPoint?)null, SoundPoint.Add);
            return result;
        }

        // Without a supply fan nothing is computed, and the result goes back with the values it
        // was constructed with.
        if(!Fs.UnitOptions.Has_SupplyFan)
        {
            return result;
        }

        // Both spectra start as fresh SoundPoints, which survive unchanged only when Fs.Gen
        // matches none of the switch cases below.
        result.OpeningSoundDischarge = new SoundPoint();
        result.OpeningSoundReturn = new SoundPoint();

        // These hold the coil and filter insertion losses as created until
        // Sysbal_InsertionLossCoilFilter overwrites them, so any call made before that receives
        // these initial points.
        SoundPoint TL_Filter = new();
        SoundPoint TL_Coil = new();
        SoundPoint TL_Filter_Coil = new();

        // Return-entrance loss, filled through Sysbal_ReturnEntrance on the RN/RQ/RL path only;
        // the other paths pass it as created.
        SoundPoint TL_Return_Entrance = new();

        // Air-path lengths in inches, filled by RM_UnitLength or RQ_UnitLength. The first pair
        // feeds the discharge model and the second pair the return model.
        double Length_unlined;
        double Length_lined;
        double Length2_unlined;

        double Length2_lined;
        // Discharge and return path transmission losses. Sound_ReturnFar1 is filled only by
        // Sysbal_ReturnSound; everywhere else it is passed as created, and that includes every
        // Sysbal_OutletSound call.
        SoundPoint Sound_DischargeFar1 = new();
        SoundPoint Sound_ReturnFar1 = new();

        // Fan sound power per octave; each stays as created when its fan is absent.
        SoundPoint Mode_Lw_Discharge_inlet1 = new();
        SoundPoint Mode_Lw_Discharge_outlet1 = new();
        SoundPoint Mode_Lw_Return_inlet1 = new();
        SoundPoint Mode_Lw_Return_outlet1 = new();

        // The return fan takes precedence. Exhaust fan levels stand in for the return side only
        // when there is no return fan.
        if(Mode.ReturnAirFan != null)
        {
            Mode_Lw_Return_inlet1 = Mode.ReturnAirFan.FanAssembly.Fan.SoundInlet;
            Mode_Lw_Return_outlet1 = Mode.ReturnAirFan.FanAssembly.Fan.SoundOutlet;
        }
        else if(Mode.ExhaustAirFan != null)
        {
            Mode_Lw_Return_inlet1 = Mode.ExhaustAirFan.FanAssembly.Fan.SoundInlet;
            Mode_Lw_Return_outlet1 = Mode.ExhaustAirFan.FanAssembly.Fan.SoundOutlet;
        }

        // The supply fan inlet level feeds the return-opening model and its outlet level feeds the
        // discharge model.
        if(Mode.SupplyAirFan != null)
        {
            Mode_Lw_Discharge_inlet1 = Mode.SupplyAirFan.FanAssembly.Fan.SoundInlet;
            Mode_Lw_Discharge_outlet1 = Mode.SupplyAirFan.FanAssembly.Fan.SoundOutlet;
        }

        // Only these three feature string types get opening spectra; the else branch below sets
        // both to null.
        if(Fs.FsType == FeatureStringType.DX || Fs.FsType == FeatureStringType.AH || Fs.FsType == FeatureStringType.Rooftop2FS)
        {
            switch(Fs.Gen)
            {
                case "SA":
                {
                    // Sysbal_OutletSound runs before Sysbal_InsertionLossCoilFilter, so the
                    // discharge is computed with TL_Filter and TL_Coil as created, while the
                    // return opening below sees the computed losses. Moving the insertion-loss
                    // call above the outlet call would change the discharge result.
                    Sysbal_SADischargeSound(out Sound_DischargeFar1);
                    result.OpeningSoundDischarge = Sysbal_OutletSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_outlet1, Sound_DischargeFar1, TL_Filter, TL_Coil, Sound_ReturnFar1);

                    Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);
                    result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_inlet1, TL_Filter, TL_Filter_Coil, Sound_ReturnFar1, TL_Return_Entrance);

                    // Floors each octave of both spectra at 45. The loop takes its count from the
                    // return spectrum and indexes the discharge spectrum with the same index, so
                    // both must hold the same number of bands. Example: 38.2 becomes 45, and 61.0
                    // stays 61.0.
                    for(int i = 0; i < result.OpeningSoundReturn.OctaveValues.Count; i++)
                    {
                        result.OpeningSoundDischarge.OctaveValues[i] = Math.Max(45, result.OpeningSoundDischarge.OctaveValues[i]);
                        result.OpeningSoundReturn.OctaveValues[i] = Math.Max(45, result.OpeningSoundReturn.OctaveValues[i]);
                    }
                    break;
                }
                case "SB":
                {
                    // SB repeats the SA sequence with its own plenum model, keeping the same call
                    // order and the same floor of 45.
                    Sysbal_SBDischargeSound(out Sound_DischargeFar1);
                    result.OpeningSoundDischarge = Sysbal_OutletSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_outlet1, Sound_DischargeFar1, TL_Filter, TL_Coil, Sound_ReturnFar1);

                    Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);
                    result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_inlet1, TL_Filter, TL_Filter_Coil, Sound_ReturnFar1, TL_Return_Entrance);

                    for(int i = 0; i < result.OpeningSoundReturn.OctaveValues.Count; i++)
                    {
                        result.OpeningSoundDischarge.OctaveValues[i] = Math.Max(45, result.OpeningSoundDischarge.OctaveValues[i]);
                        result.OpeningSoundReturn.OctaveValues[i] = Math.Max(45, result.OpeningSoundReturn.OctaveValues[i]);
                    }
                    break;
                }
                case "H3":
                case "V3":
                {
                    // H3 and V3 share one case; Sysbal_AH3DischargeSound reads Fs.Gen itself and
                    // opens the right-side discharge only for H3.
                    Sysbal_AH3DischargeSound(out Sound_DischargeFar1);
                    result.OpeningSoundDischarge = Sysbal_OutletSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_outlet1, Sound_DischargeFar1, TL_Filter, TL_Coil, Sound_ReturnFar1);

                    Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);
                    result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_inlet1, TL_Filter, TL_Filter_Coil, Sound_ReturnFar1, TL_Return_Entrance);

                    for(int i = 0; i < result.OpeningSoundReturn.OctaveValues.Count; i++)
                    {
                        result.OpeningSoundDischarge.OctaveValues[i] = Math.Max(45, result.OpeningSoundDischarge.OctaveValues[i]);
                        result.OpeningSoundReturn.OctaveValues[i] = Math.Max(45, result.OpeningSoundReturn.OctaveValues[i]);
                    }
                    break;
                }
                case "RN":
                case "RQ":
                case "RL":
                {
                    // RQ takes the discharge opening height and a fixed return length. RN and RL
                    // take the discharge opening width and a return length from the box size. Both
                    // helpers set the two lined lengths to 0.
                    if(Fs.Gen == "RQ")
                    {
                        RQ_UnitLength(out Length_unlined, out Length_lined, out Length2_unlined, out Length2_lined);
                    }
                    else
                    {
                        RM_UnitLength(out Length_unlined, out Length_lined, out Length2_unlined, out Length2_lined);
                    }

                    // Unlike SA, SB and H3/V3, this path computes the coil and filter losses
                    // before Sysbal_OutletSound, so the discharge includes them in its return-fan
                    // term. The return transmission loss is not yet computed here, so
                    // Sysbal_OutletSound receives Sound_ReturnFar1 as created.
                    Sysbal_DischargeSound(Length_unlined, Length_lined, out Sound_DischargeFar1);
                    Sysbal_InsertionLossCoilFilter(out TL_Coil, out TL_Filter, out TL_Filter_Coil);
                    result.OpeningSoundDischarge = Sysbal_OutletSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_outlet1, Sound_DischargeFar1, TL_Filter, TL_Coil, Sound_ReturnFar1);

                    // The return chain runs in order. First the return transmission loss, then the
                    // entrance loss chosen by lining, then the merge of supply inlet and return
                    // fan levels.
                    if(Fs.UnitOptions.Has_ReturnAir)
                    {
                        Sysbal_ReturnSound(Length2_unlined, Length2_lined, out Sound_ReturnFar1);
                        // Both length helpers set Length2_lined to 0, so LinedTop is false here
                        // and the unlined entrance spectrum is chosen.
                        bool LinedTop = (Length2_lined > 0);
                        Sysbal_ReturnEntrance(LinedTop, out TL_Return_Entrance);
                        result.OpeningSoundReturn = Sysbal_ReturnOpeningSound(Mode_Lw_Return_outlet1, Mode_Lw_Discharge_inlet1, TL_Filter, TL_Filter_Coil, Sound_ReturnFar1, TL_Return_Entrance);
                    }
                    else
                    {
                        // A unit without return air reports no return opening spectrum.
                        result.OpeningSoundReturn = null;
                    }
                    break;
                }
            }
        }
        else
        {
            result.OpeningSoundDischarge = null;
            result.OpeningSoundReturn = null;
        }

        return result;
    }

    /// <summary>
    /// Supplies path lengths in inches for RN and RL. The discharge length is the width of the
    /// single discharge opening; Single throws when GetOpenings returns zero or several. The return
    /// length is a height picked by Fs.UnitDetails.BoxSize, so box B gives 49.2745. A blank or
    /// whitespace box size leaves it at 0, and any other unlisted size throws
    /// NotImplementedException. The lined lengths are set to 0.
    /// </summary>
    private void RM_UnitLength(out double Length_unlined, out double Length_lined, out double Length2_unlined, out double Length2_lined)
    {
        Length_lined = 0;
        Length2_lined = 0;
        OpeningDefinition Air = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
        Length_unlined = Air.Width_in;

        double Height = 0;
		if (!string.IsNullOrWhiteSpace(Fs.UnitDetails.BoxSize))
		{
			switch (Fs.UnitDetails.BoxSize)
			{
				case "A":
					Height = 68.6;
					break;

				case "B":
					Height = 49.2745;
					break;
				case "C":
					Height = 57;
					break;
				case "D":
					Height = 84;
					break;
				case "E":
					Height = 145;
					break;
				default:
					throw new NotImplementedException("Received unknown/invalid box size (" + Fs.UnitDetails.BoxSize + ").");
			}
		}
		Length2_unlined = Height;
    }
    /// <summary>
    /// RQ counterpart of RM_UnitLength. The discharge length is the discharge opening height, and
    /// the return length is a fixed 68.6, the same figure box A gives in RM_UnitLength. Both lined
    /// lengths are 0.
    /// </summary>
    private void RQ_UnitLength(out double Length_unlined, out double Length_lined, out double Length2_unlined, out double Length2_lined)
    {
        Length_lined = 0;
        Length2_lined = 0;
        OpeningDefinition Air = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
        Length_unlined = Air.Height_in;

        double Height = 68.6;
        Length2_unlined = Height;
    }

    /// <summary>
    /// Computes the discharge-path transmission loss per octave for RN, RQ and RL from the Outlet1
    /// and Discharge opening sizes, the supply fan size, and lined and unlined lengths in inches.
    /// Bands at and above a cutoff frequency use an absorption-based formula held to 0–10 dB; bands
    /// below it use a lined-section formula with four attenuation coefficients. Mode.SupplyAirFan
    /// is dereferenced without a check, so it must be set. TmpTL becomes the TL argument of
    /// Sysbal_OutletSound.
    /// </summary>
    private void Sysbal_DischargeSound(double Length_unlined, double Length_lined, out SoundPoint TmpTL)
    {
        bool Fan_DefineTotalArea = true;

        OpeningDefinition Air;
        double UnitMinimumOutletAreaWidth;
        double UnitMinimumOutletAreaHeight;


        Air = Dao.GetOpenings(OpeningType.Outlet1,Fs).Single();
        // Multiplying by 0.0833… turns inches into feet. A 36 in edge becomes 3 ft.
        UnitMinimumOutletAreaHeight = Air.Height_in * 0.08333333333333333;
        UnitMinimumOutletAreaWidth = Air.Width_in * 0.08333333333333333;

        ModuleFan Fan = Mode.SupplyAirFan;
        double Fan_TotalArea;
        if(Fan_DefineTotalArea)
        {
            // Fan area in square feet is quantity times diameter times 6 in, over 144. Example:
            // two 20 in fans give 2*20*6/144 = 1.667 ft².
            Fan_TotalArea = Fan.FanAssembly.Fan.Quantity * Fan.FanAssembly.Fan.Diameter_in * 6 / 144;
        }
        else
        {
            // Circular face area per fan is π d²/576, the same as π (d/2)²/144. Example: one 24 in
            // fan gives 3.14 ft².
            Fan_TotalArea = Fan.FanAssembly.Fan.Quantity * (Math.PI * Math.Pow(Fan.FanAssembly.Fan.Diameter_in, 2)) / 576;
        }

        // The discharge opening supplies Air_Area, which is subtracted from the unlined surface
        // and scales the high-band loss.
        Air = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
        double AirWidth = Air.Width_in * 0.08333333333333333;
        double AirHeight = Air.Height_in * 0.08333333333333333;
        double Air_Area = AirWidth * AirHeight;

        double Directivity = 1;

        if(Fan_DefineTotalArea)
        {
            // A Directivity of 0.5 halves both surface areas computed next.
            Directivity = 0.5;
        }
        // Surfaces in ft². The lined part covers three faces along Length_lined, two of outlet
        // height and one of outlet width, plus the end face. The unlined part covers all four
        // faces along Length_unlined plus the end face, minus the discharge opening and fan areas.
        // Lengths are in inches, hence the /12. With Length_lined 0, as the length helpers pass,
        // Area_Lined is half the Outlet1 face area.
        double Area_Lined = Directivity * ((2 * UnitMinimumOutletAreaHeight + UnitMinimumOutletAreaWidth) * (Length_lined / 12) + UnitMinimumOutletAreaHeight * UnitMinimumOutletAreaWidth);
        double Area_Unlined = Directivity * (2 * (UnitMinimumOutletAreaHeight + UnitMinimumOutletAreaWidth) * (Length_unlined / 12) + UnitMinimumOutletAreaHeight * UnitMinimumOutletAreaWidth - Air_Area - Fan_TotalArea);
        double Tmp_S_Out = Area_Lined + Area_Unlined;

        // Octave band centre frequencies; the cutoff scan compares f_cutoff against them.
        SoundPoint Qd = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

        SoundPoint a_unlined = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
        SoundPoint a_lined = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);

        double N = 1; //Page 63 - number of layers of the same liner

        // Area-weighted mean absorption per octave. Example at 1000 Hz with Area_Lined 4 and
        // Area_Unlined 36: (0.91*4 + 0.05*36)/40 = 0.136. A Tmp_S_Out of 0 gives infinite or NaN
        // values.
        SoundPoint a_mean = new SoundPoint();
        for(int i = 0; i < a_lined.OctaveValues.Count; i++)
        {
            a_mean.OctaveValues[i] = (a_lined.OctaveValues[i] * Area_Lined + a_unlined.OctaveValues[i] * Area_Unlined) / Tmp_S_Out;
        }

        double Lambda_return;

        double R1;

        double f_cutoff;
        double R2;

        if(Fan_DefineTotalArea)
        {
            // Here the direct-path distance is a quarter of the Outlet1 height. R1 comes out as 0
            // because the width offset is 0, which removes the direct term from the high-band
            // formula. R2 compares fan area with discharge area.
            double inHeightReturn = UnitMinimumOutletAreaHeight / 4;

            double inWidthReturn = 0;

            Lambda_return = inHeightReturn;
            R1 = inWidthReturn / Lambda_return;

            // f_cutoff is in Hz and is set by the larger discharge edge. Example: a 3 ft edge
            // gives 1125/6 = 187.5 Hz.
            f_cutoff = 1125 / (2 * Math.Max(AirHeight, AirWidth)); // Result [Hz]
            R2 = Fan_TotalArea / Air_Area;
        }
        else
        {
            double inHeightReturn = UnitMinimumOutletAreaHeight / 2;

            // Here the direct path runs diagonally, from half the Outlet1 height across the larger
            // of the discharge height and the tunnel length less half that height. R1 is the
            // cosine of that path.
            double length_ft = (Length_lined + Length_unlined) / 12;

            double directPathLeg_ft = (Math.Max(AirHeight, length_ft) - AirHeight / 2);

            Lambda_return = Math.Sqrt(Math.Pow(inHeightReturn, 2) + Math.Pow(directPathLeg_ft, 2));
            R1 = directPathLeg_ft / Lambda_return;

            f_cutoff = 1125 / (2 * Math.Max(UnitMinimumOutletAreaHeight, UnitMinimumOutletAreaWidth)); // Result [Hz]
            R2 = Fan_TotalArea / (UnitMinimumOutletAreaHeight * UnitMinimumOutletAreaWidth);
        }
        double S1 = 4; //this is to estimate the visible area of the outlet which may vary

        // Finds the first band whose centre frequency reaches f_cutoff. Example: 187.5 Hz stops at
        // index 2 (250 Hz), so 250 Hz and up use the high-band formula. The scan needs f_cutoff no
        // higher than 8000 Hz, the last band.
        int tmp_counter = 0;
        while(Qd.OctaveValues[tmp_counter] < f_cutoff)
        {
            tmp_counter++;
        }
        int f_i_cutoff = tmp_counter;

        TmpTL = new SoundPoint();
        if(Fan_DefineTotalArea)
        {
            for(int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                // The high-band loss is -10 log10 of Air_Area times a direct term plus a
                // reverberant term (1 − a)/(S a). Holding the argument at 0.1 or more caps the
                // loss at 10 dB, and the outer Max keeps it non-negative. Example: an argument of
                // 0.5 gives 3.01 dB, and 2.0 gives −3.01, which is raised to 0.
                TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, Air_Area * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_return, 2)) + (1 - a_mean.OctaveValues[i]) / (Tmp_S_Out * a_mean.OctaveValues[i])))));
            }
        }
        else
        {
            for(int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                TmpTL.OctaveValues[i] = -10 * Math.Log10(Air_Area * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_return, 2)) + (1 - a_mean.OctaveValues[i]) / (Tmp_S_Out * a_mean.OctaveValues[i])));
            }
        }

        // Attenuation coefficients for the four lowest bands. Each grows with the ratio of outlet
        // perimeter to fan area and is linear in Length_lined/12. With Length_lined 0 all four are
        // 0.
        double[] bw = new double[4];

        bw[0] = 0.00306 * Math.Pow(2 * (UnitMinimumOutletAreaWidth + UnitMinimumOutletAreaHeight) / Fan_TotalArea, 1.959) * Math.Pow(N, 0.917) * (Length_lined / 12);
        bw[1] = 0.01323 * Math.Pow(2 * (UnitMinimumOutletAreaWidth + UnitMinimumOutletAreaHeight) / Fan_TotalArea, 1.41) * Math.Pow(N, 0.941) * (Length_lined / 12);
        bw[2] = 0.06244 * Math.Pow(2 * (UnitMinimumOutletAreaWidth + UnitMinimumOutletAreaHeight) / Fan_TotalArea, 0.824) * Math.Pow(N, 1.079) * (Length_lined / 12);
        bw[3] = 0.23338 * Math.Pow(2 * (UnitMinimumOutletAreaWidth + UnitMinimumOutletAreaHeight) / Fan_TotalArea, 0.5) * Math.Pow(N, 1.087) * (Length_lined / 12);

        // Low-band loss for bands below the cutoff. bw has four entries, so this loop needs
        // f_i_cutoff of at most 5. With bw all 0, cosh is 1, sinh is 0 and the phase is 0, so each
        // band evaluates to 10 log10(1) = 0 dB whatever the value of R2.
        for(int i = 0; i < f_i_cutoff - 1; i++)
        {
            TmpTL.OctaveValues[i] = 10 * Math.Log10(Math.Pow(Math.Cosh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Sinh(bw[i]), 2) * Math.Pow(Math.Cos(2 * Math.PI * Qd.OctaveValues[i] * Length_lined / 1125 * Math.PI / 180), 2) + Math.Pow(Math.Sinh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Cosh(bw[i] / 2), 2) * Math.Pow(Math.Sin(2 * Math.PI * Qd.OctaveValues[i] * Length_lined / 1125 * Math.PI / 180), 2));
        }
    }

    /// <summary>
    /// Scales two fixed reference spectra by how much coil and filter material the unit carries
    /// relative to the Outlet1 face area. TL_Coil uses the rows, fins per inch and face area of the
    /// first coil-carrying module. TL_Filter uses the pre-filter and main-filter volumes of the
    /// first filter module. TL_Filter_Coil is their sum per band. With neither module present, both
    /// factors stay 0 and all three spectra are 0 in every band.
    /// </summary>
    private void Sysbal_InsertionLossCoilFilter(out SoundPoint TL_Coil, out SoundPoint TL_Filter, out SoundPoint TL_Filter_Coil)
    {
        TL_Coil = new SoundPoint();
        TL_Filter = new SoundPoint();
        TL_Filter_Coil = new SoundPoint();
        // Outlet1 face area in ft² is the common divisor for the coil and filter quantities below.
        OpeningDefinition Air = Dao.GetOpenings(OpeningType.Outlet1, Fs).Single();
        double Tmp_Height = Air.Height_in * 0.08333333333333333;
        double Tmp_Width = Air.Width_in * 0.08333333333333333;
        double AirArea = Tmp_Height * Tmp_Width;

        double HatArea = 60.1;

        double S_f_factor = 0;
        double S_c_factor = 0;

        // The module is found among the coil-carrying module classes read below.
        Module FilterMod = Mode.Modules.FirstOrDefault(m => m is ModuleDxPackageAc || m is ModuleDxPackageWc || m is ModuleWaterCoil || m is ModuleDxAirHandler);
        if(FilterMod != null) // COIL
        {
            double rows = 0;
            double fins = 0;
            double area = 0;
            switch(FilterMod)
            {
                // Each case reads the first indoor heat exchanger or coil of its module; First
                // throws if that collection is empty.
                case ModuleDxPackageAc mod:
                    IHeatExchangerAirToRefrigerant coil = mod.Package.IndoorHeatExchangers.First();
                    rows = coil.RowsCoil;
                    fins = coil.FinsPerInchCoil;
                    area = coil.FaceAreaCoil_ft2;
                    break;
                case ModuleDxPackageWc mod:
                    IHeatExchangerAirToRefrigerant coil2 = mod.Package.IndoorHeatExchangers.First();
                    rows = coil2.RowsCoil;
                    fins = coil2.FinsPerInchCoil;
                    area = coil2.FaceAreaCoil_ft2;
                    break;
                case ModuleWaterCoil mod:
                    rows = mod.Coil.RowsCoil;
                    fins = mod.Coil.FinsPerInchCoil;
                    area = mod.Coil.FaceAreaCoil_ft2;
                    break;
                case ModuleDxAirHandler mod:
                    IHeatExchangerAirToRefrigerant coil3 = mod.Package.IndoorCoils.First();
                    rows = coil3.RowsCoil;
                    fins = coil3.FinsPerInchCoil;
                    area = coil3.FaceAreaCoil_ft2;
                    break;
                default:
                    throw new NotImplementedException("Received unknown/invalid module (" + FilterMod.GetType().FullName + ").");
            }
            // T_Coil is face area times rows times fins per inch, over the outlet face area.
            // ClearAreaCoil is 50*4*12/60.1 ≈ 39.93. Example: 20 ft², 4 rows, 12 fins and a 10 ft²
            // outlet give T_Coil 96 and S_c_factor ≈ 2.40.
            double T_Coil = area * rows * fins / AirArea;

            double X = 4;
            double Y = 12;
            double ClearAreaCoil = 50 * X * Y / HatArea; // sq.ft.
            S_c_factor = T_Coil / ClearAreaCoil;
        }

        if(Mode.Modules.FirstOrDefault(m => m.Type == ModuleTypeEnum.Filter) is ModuleFilter FilterBank) //FILTER
        {
            double preFilterVolume_in3 = 0;
            // Filter volume is quantity × length × height × depth in cubic inches, divided by 12³
            // = 1728 for cubic feet; a missing bank adds nothing. Example: four 24×24×2 in filters
            // give 4608 in³ = 2.667 ft³.
            FilterBank.PreFilterBank?.FilterSets.ForEach(f => preFilterVolume_in3 += f.Quantity * f.Length_in * f.Height_in * f.Depth_in);
            double preFilterVolume_ft3 = preFilterVolume_in3 / Math.Pow(12, 3);
            double T_Filter = preFilterVolume_ft3 / AirArea;

            double mainFilterVolume_in3 = 0;
            FilterBank.MainFilterBank?.FilterSets.ForEach(f => mainFilterVolume_in3 += f.Quantity * f.Length_in * f.Height_in * f.Depth_in);
            double mainFilterVolume_ft3 = mainFilterVolume_in3 / Math.Pow(12, 3);
            double T_Filter2 = mainFilterVolume_ft3 / AirArea;

            double X = 2;
            // ClearAreaFilter is 50*(2/12)/60.1 ≈ 0.1387. With the 2.667 ft³ above and a 10 ft²
            // outlet, T_Filter is 0.2667 and S_f_factor ≈ 1.92.
            double ClearAreaFilter = 50 * (X / 12) / HatArea; //X = 2 in.
            S_f_factor = (T_Filter + T_Filter2) / ClearAreaFilter;
        }

        // The coil loss takes the coil values plus any negative filter value, and the filter loss
        // keeps only the positive filter values, so each filter band feeds exactly one of the two.
        // Example: 63 Hz gives (8.95 − 3.13) × S_c_factor and 0; 2000 Hz gives 5.8 × S_c_factor
        // and 1.08 × S_f_factor.
        SoundPoint Coil_no1Disc1in_HD320_rows8_FPI144_noPur = new SoundPoint(8.95, 9.35, 5.8, 5.03, 6.98, 5.8, 4.68, 7.88);
        SoundPoint Filter_noPur_30pc_noPerf = new SoundPoint(-3.13, -4.78, -2.9, -1.63, -2.23, 1.08, 3.88, 4.2);

        for(int i = 0; i < 8; i++) //hard-wired octave count
        {
            TL_Coil.OctaveValues[i] = (Coil_no1Disc1in_HD320_rows8_FPI144_noPur.OctaveValues[i] + Math.Min(0, Filter_noPur_30pc_noPerf.OctaveValues[i])) * S_c_factor;
            TL_Filter.OctaveValues[i] = Math.Max(0, Filter_noPur_30pc_noPerf.OctaveValues[i]) * S_f_factor;

            TL_Filter_Coil.OctaveValues[i] = TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i];
        }
    }

    /// <summary>
    /// Builds the discharge opening spectrum by adding the supply fan level to the return fan level
    /// less its losses, then subtracting the path loss TL and flooring at 0. HydrocassetteType and
    /// Unit_RF_Presence are local values that decide which losses sit on the return-fan term and
    /// which in the final subtraction. As set, the plenum, coil and filter losses are all taken off
    /// the return-fan term.
    /// </summary>
    private static SoundPoint Sysbal_OutletSound(SoundPoint Lw_RF, SoundPoint Lw_SF, SoundPoint TL, SoundPoint TL_Filter, SoundPoint TL_Coil, SoundPoint TL_Return_Plenum)
    {
        SoundPoint Lw_FCU_RF = new SoundPoint();
        SoundPoint Lw_Far_Discharge = new SoundPoint();

        int HydrocassetteType = 0; //hydrocassettes with no ducting
        bool Unit_RF_Presence = false;

        if(HydrocassetteType == 0)
        {
            if(Unit_RF_Presence)
            {
                for(int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                {
                    Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, Lw_SF.OctaveValues[i] / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10)))));
                    Lw_Far_Discharge.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL.OctaveValues[i] - (TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i]));
                }
            }
            else
            {
                for(int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                {
                    // Math.Pow(10, Math.Log10(Math.Pow(10, x/10))) equals 10^(x/10), so the line
                    // is the decibel sum 10 log10(10^(a/10) + 10^(b/10)). Example: 80 and 80 give
                    // 83.01, and 80 and 70 give 80.41.
                    Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, Lw_SF.OctaveValues[i] / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - (TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i])) / 10)))));
                    // Example: 83.01 less a TL of 5 gives 78.01; a negative difference becomes 0.
                    Lw_Far_Discharge.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL.OctaveValues[i]);
                }
            }
        }
        else
        {
            if(Unit_RF_Presence)
            {
                for(int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                {
                    Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, Lw_SF.OctaveValues[i] / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10)))));
                    Lw_Far_Discharge.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL.OctaveValues[i] - TL_Coil.OctaveValues[i]);
                }
            }
            else
            {
                for(int i = 0; i < Lw_SF.OctaveValues.Count; i++)
                {
                    Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, Lw_SF.OctaveValues[i] / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, (Lw_RF.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - (TL_Coil.OctaveValues[i] + TL_Filter.OctaveValues[i])) / 10)))));
                    Lw_Far_Discharge.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL.OctaveValues[i]);
                }
            }
        }

        return Lw_Far_Discharge;
    }

    /// <summary>
    /// Return-path counterpart of Sysbal_DischargeSound for RN, RQ and RL, with the same band split
    /// at a cutoff and the same two formulas. Here the surfaces come from the Outlet1 section over
    /// the lined plus unlined length, the fan area uses the circular formula, and the inlet opening
    /// takes the place of the discharge opening. The high-band term is scaled by the fan area.
    /// TmpTL becomes Sound_ReturnFar1, the plenum loss passed to Sysbal_ReturnOpeningSound.
    /// </summary>
    private void Sysbal_ReturnSound(double Length_unlined, double Length_lined, out SoundPoint TmpTL)
    {
        bool Fan_DefineTotalArea = true;

        OpeningDefinition Air = Dao.GetOpenings(OpeningType.Outlet1,Fs).Single();
        double AirHeight = Air.Height_in * 0.08333333333333333;
        double AirWidth = Air.Width_in * 0.08333333333333333;

        ModuleFan Fan = Mode.SupplyAirFan;
        double Fan_TotalArea = Fan.FanAssembly.Fan.Quantity * (Math.PI * Math.Pow(Fan.FanAssembly.Fan.Diameter_in, 2)) / 576;

        // The Inlet1 opening gives inArea, which is subtracted from the unlined surface and sets
        // R2 and the bw perimeter ratio.
        Air = Dao.GetOpenings(OpeningType.Inlet1, Fs).Single();

        double Tmp_Height = Air.Height_in * 0.08333333333333333;
        double inWidth = Air.Width_in * 0.08333333333333333;
        double inArea = Tmp_Height * inWidth;

        double Area_Lined = (2 * AirHeight + AirWidth) * (Length_lined / 12);
        // The unlined area is the full four-faced tube over both lengths plus both end faces,
        // minus the inlet, the fan and the lined part, so the two areas add up to the whole
        // surface less openings. With Length_lined 0, Area_Lined is 0 and a_mean equals a_unlined,
        // for example 0.05 at 500 Hz.
        double Area_Unlined = 2 * (AirHeight + AirWidth) * ((Length_lined + Length_unlined) / 12) + 2 * (AirWidth * AirHeight) - inArea - Fan_TotalArea - Area_Lined;
        double Tmp_S_In = Area_Lined + Area_Unlined;

        SoundPoint Qd = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

        SoundPoint a_unlined = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
        SoundPoint a_lined = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);

        double N = 1; //Page 63 - number of layers of the same liner

        SoundPoint a_mean = new SoundPoint();
        for(int i = 0; i < a_lined.OctaveValues.Count; i++)
        {
            a_mean.OctaveValues[i] = (a_lined.OctaveValues[i] * Area_Lined + a_unlined.OctaveValues[i] * Area_Unlined) / Tmp_S_In;
        }

        // The direct path starts from an offset of half the Outlet1 height less half the inlet
        // width and runs the tunnel length; R1 is its cosine. Example: an offset of 0.5 ft and box
        // A's 68.6 in (5.717 ft) give Lambda_return ≈ 5.74 and R1 ≈ 0.996.
        double inWidthReturn = AirHeight / 2 - inWidth / 2;

        double length_ft = (Length_lined + Length_unlined) / 12;

        double Lambda_return = Math.Sqrt(Math.Pow(inWidthReturn, 2) + Math.Pow(length_ft, 2));
        double R1 = length_ft / Lambda_return;

        double f_cutoff = 1125 / (2 * Math.Max(AirWidth, AirHeight)); // Result [Hz]
        // R2 is the inlet area over the Outlet1 section area. The low-band formula uses R2 + 1/R2,
        // so a zero inlet area makes it infinite.
        double R2 = inArea / (AirHeight * AirWidth);
        double S1 = 4; //this is to estimate the visible area of the outlet which may vary

        int tmp_counter = 0;
        while(Qd.OctaveValues[tmp_counter] < f_cutoff)
        {
            tmp_counter++;
        }
        int f_i_cutoff = tmp_counter;
        TmpTL = new SoundPoint();

        if(Fan_DefineTotalArea)
        {
            for(int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                // Same 0–10 dB hold as the discharge model, but the argument is scaled by the fan
                // area instead of the opening area.
                TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, Fan_TotalArea * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_return, 2)) + (1 - a_mean.OctaveValues[i]) / (Tmp_S_In * a_mean.OctaveValues[i])))));
            }
        }
        else
        {
            for(int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                TmpTL.OctaveValues[i] = -10 * Math.Log10(Fan_TotalArea * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_return, 2)) + (1 - a_mean.OctaveValues[i]) / (Tmp_S_In * a_mean.OctaveValues[i])));
            }
        }

        double[] bw = new double[4];

        // The coefficients match the discharge model, with the perimeter divided by the inlet
        // area. The RN/RQ/RL path passes Length2_lined as 0, so they are 0 and the low bands below
        // come out at 0 dB.
        bw[0] = 0.00306 * Math.Pow(2 * (AirWidth + AirHeight) / inArea, 1.959) * Math.Pow(N, 0.917) * (Length_lined / 12);
        bw[1] = 0.01323 * Math.Pow(2 * (AirWidth + AirHeight) / inArea, 1.41) * Math.Pow(N, 0.941) * (Length_lined / 12);
        bw[2] = 0.06244 * Math.Pow(2 * (AirWidth + AirHeight) / inArea, 0.824) * Math.Pow(N, 1.079) * (Length_lined / 12);
        bw[3] = 0.23338 * Math.Pow(2 * (AirWidth + AirHeight) / inArea, 0.5) * Math.Pow(N, 1.087) * (Length_lined / 12);

        for(int i = 0; i < f_i_cutoff - 1; i++)
        {
            TmpTL.OctaveValues[i] = 10 * Math.Log10(Math.Pow(Math.Cosh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Sinh(bw[i]), 2) * Math.Pow(Math.Cos(2 * Math.PI * Qd.OctaveValues[i] * Length_lined / 1125 * Math.PI / 180), 2) + Math.Pow(Math.Sinh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Cosh(bw[i] / 2), 2) * Math.Pow(Math.Sin(2 * Math.PI * Qd.OctaveValues[i] * Length_lined / 1125 * Math.PI / 180), 2));
        }
    }

    /// <summary>
    /// Picks a fixed return-entrance loss spectrum by generation and lining. RL differs from the
    /// other generations only at 63 Hz, with 1 instead of 0. The lined spectrum is higher from 250
    /// Hz up, for example 10 instead of 4 at 1000 Hz.
    /// </summary>
    private void Sysbal_ReturnEntrance(bool bLined, out SoundPoint TL_Return_Entrance)
    {
        TL_Return_Entrance = new SoundPoint();
        if(Fs.Gen == "RL")
        {
            if(bLined)
            {
                TL_Return_Entrance.OctaveValues = [1, 1, 6, 11, 10, 10, 10, 10];
            }
            else
            {
                TL_Return_Entrance.OctaveValues = [1, 1, 5, 8, 4, 3, 3, 3];
            }
        }
        else
        {
            if(bLined)
            {
                TL_Return_Entrance.OctaveValues = [0, 1, 6, 11, 10, 10, 10, 10];
            }
            else
            {
                TL_Return_Entrance.OctaveValues = [0, 1, 5, 8, 4, 3, 3, 3];
            }
        }
    }

    /// <summary>
    /// Builds the return opening spectrum. The supply fan inlet level, less the return plenum loss
    /// and the filter-plus-coil loss, is added by decibels to the return fan outlet level; the
    /// entrance loss is then subtracted and the result floored at 0. For RL, the local
    /// Hydrocassette and isRL flags pick one of four loops; as set, the chosen loop applies the
    /// same losses as the non-RL path.
    /// </summary>
    private SoundPoint Sysbal_ReturnOpeningSound(SoundPoint Lw_RF, SoundPoint Lw_SF_inlet, SoundPoint TL_Filter, SoundPoint TL_Filter_Coil, SoundPoint TL_Return_Plenum, SoundPoint TL_Return_Entrance)
    {
        SoundPoint Lw_FCU_RF = new SoundPoint();
        SoundPoint Lw_Far_RF = new SoundPoint();

        bool Hydrocassette = false;
        bool isRL = false;
        if(Fs.Gen != "RL")
        {
            for(int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
            {
                // Example: an inlet of 85 with a 4 dB plenum loss and a 6 dB filter-coil loss
                // gives 75. Adding a return fan at 75 gives 78.01, and a 3 dB entrance loss leaves
                // 75.01.
                Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, ((Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - TL_Filter_Coil.OctaveValues[i]) / 10)) + Math.Pow(10, (Math.Log10(Math.Pow(10, Lw_RF.OctaveValues[i] / 10)))));
                Lw_Far_RF.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
            }
        }
        else
        {
            if(!Hydrocassette)
            {
                if(isRL)
                {
                    for(int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                    {
                        Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, Lw_RF.OctaveValues[i] / 10)))));
                        Lw_Far_RF.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                    }
                }
                else
                {
                    for(int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                    {
                        Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - TL_Filter_Coil.OctaveValues[i]) / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, Lw_RF.OctaveValues[i] / 10)))));
                        Lw_Far_RF.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                    }
                }
            }
            else
            {
                if(isRL)
                {
                    for(int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                    {
                        Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i]) / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, Lw_RF.OctaveValues[i] / 10)))));
                        Lw_Far_RF.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i] - TL_Filter.OctaveValues[i]);
                    }
                }
                else
                {
                    for(int i = 0; i < Lw_SF_inlet.OctaveValues.Count; i++)
                    {
                        Lw_FCU_RF.OctaveValues[i] = 10 * Math.Log10(Math.Pow(10, (Lw_SF_inlet.OctaveValues[i] - TL_Return_Plenum.OctaveValues[i] - TL_Filter_Coil.OctaveValues[i]) / 10) + Math.Pow(10, (Math.Log10(Math.Pow(10, Lw_RF.OctaveValues[i] / 10)))));
                        Lw_Far_RF.OctaveValues[i] = Math.Max(0, Lw_FCU_RF.OctaveValues[i] - TL_Return_Entrance.OctaveValues[i]);
                    }
                }
            }
        }

        return Lw_Far_RF;
    }

    /// <summary>
    /// Transmission loss of the SA discharge plenum. SA_PlenumDimensions supplies the plenum size
    /// and which sides discharge. Each open side's opening is fetched from a copy of the feature
    /// string with F1C forced to that side's code: B for back, 0 right, A left, C top. Each pass
    /// through the loop reaches the formulas and overwrites TmpTL, so the last pass sets the
    /// result.
    /// </summary>
    private void Sysbal_SADischargeSound(out SoundPoint TmpTL)
    {
        SA_PlenumDimensions(out bool ClearanceDischargeTop, out bool ClearanceDischargeRight,
            out bool ClearanceDischargeLeft, out bool ClearanceDischargeBack,
            out double PlenumHeight, out double PlenumWidth, out double PlenumDepth,
            out double TopClearance, out double SideClearance, out bool SoundAttenuation);

        // Plenum dimensions arrive in inches and are turned into feet; TopClearance and
        // SideClearance are not read after this call.
        double Height = PlenumHeight * 0.08333333333333333;
        double Width = PlenumWidth * 0.08333333333333333;
        double Depth = PlenumDepth * 0.08333333333333333;

        double dst_lined;
        // The plenum base doubles when the unit has left and right intakes. Base and height feed
        // only the bw perimeter ratio.
        double areaPlenumBase = Width * ((Fs.UnitOptions.Has_LeftAndRightIntake)?2:1);
        double areaPlenumHeight = Depth;

        ModuleFan Fan = Mode.SupplyAirFan;
        // Strip-style fan area as in the discharge model. Example: one 18 in fan gives 18*6/144 =
        // 0.75 ft².
        double Fan_TotalArea = Fan.FanAssembly.Fan.Quantity * Fan.FanAssembly.Fan.Diameter_in * 6 / 144;

        // These are 10 in and 7.5 in written in feet, and set where the opening centre sits for
        // the direct-path distance.
        double dstTopAirDuctToPlenumTop = 0.8333333333333333;
        double dstBackAirDuctToPlenumFront = 0.625;

        double AirHeight = 0;
        double AirWidth = 0;
        double dstToAirDuctHeight = 0;
        double dstToAirDuctWidth = 0;

        double Tmp_Dev = 0;

        OpeningDefinition Air;

        TmpTL = new SoundPoint();

        // Tmp_Dev counts open sides at the start of each pass. More than one open side sets iDir
        // to 4, so every side block runs and areas accumulate, and the loop increment then ends
        // the loop. With one open side, each closed side's else raises iDir so the pass moves on
        // to the open side. Tmp_Dev is reset to 0 inside the pass.
        for (int iDir = 0; iDir < 4; iDir++)
        {
            if(ClearanceDischargeBack)
            {
                Tmp_Dev = Tmp_Dev + 1;
            }
            if(ClearanceDischargeTop)
            {
                Tmp_Dev = Tmp_Dev + 1;
            }
            if(ClearanceDischargeLeft)
            {
                Tmp_Dev = Tmp_Dev + 1;
            }
            if(ClearanceDischargeRight)
            {
                Tmp_Dev = Tmp_Dev + 1;
            }
            if(Tmp_Dev > 1)
            {
                iDir = 4;
            }
            if((iDir == 0) || (iDir == 4))
            {
                if(ClearanceDischargeBack)
                {
                    FeatureString F1_Config_Param0_BackDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);

                    F1_Config_Param0_BackDischarge.SetFeatureByName("F1C", "B");
                    Air = Dao.GetOpenings(OpeningType.Discharge,F1_Config_Param0_BackDischarge).Single();
                    AirHeight = Air.Height_in * 0.08333333333333333;
                    AirWidth = Air.Width_in * 0.08333333333333333;
                    // For a side opening, the vertical distance is the plenum height less both
                    // offsets and half the opening width; the horizontal offset is half the plenum
                    // depth for back and half the width for left and right.
                    dstToAirDuctHeight = Height - dstTopAirDuctToPlenumTop - dstBackAirDuctToPlenumFront - AirWidth / 2;
                    dstToAirDuctWidth = Depth / 2;
                }
                else
                {
                    if(iDir != 4)
                    {
                        iDir++;
                    }
                }
            }
            Tmp_Dev = 0;
            double tmp_Area = 0;
            double tmp_maxEdge = 0;
            // When accumulating, the area and longest edge of the opening currently held in
            // AirHeight and AirWidth are added after each side block.
            if(iDir == 4)
            {
                tmp_Area = tmp_Area + AirHeight * AirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(AirWidth, AirHeight));
            }

            if ((iDir == 1) || (iDir == 4))
            {
                if (ClearanceDischargeRight)
                {
                    FeatureString F1_Config_Param0_RightDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);

                    F1_Config_Param0_RightDischarge.SetFeatureByName("F1C", "0");
                    Air = Dao.GetOpenings(OpeningType.Discharge, F1_Config_Param0_RightDischarge).Single();
                    AirHeight = Air.Height_in * 0.08333333333333333;
                    AirWidth = Air.Width_in * 0.08333333333333333;
                    dstToAirDuctHeight = Height - dstTopAirDuctToPlenumTop - dstBackAirDuctToPlenumFront - AirWidth / 2;
                    dstToAirDuctWidth = Width / 2;
                }
                else
                {
                    if(iDir != 4)
                    {
                        iDir++;
                    }
                }
            }
            if(iDir == 4)
            {
                tmp_Area = tmp_Area + AirHeight * AirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(AirWidth, AirHeight));
            }
            if((iDir == 2) || (iDir == 4))
            {
                if(ClearanceDischargeLeft)
                {
                    FeatureString F1_Config_Param0_LeftDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);

                    F1_Config_Param0_LeftDischarge.SetFeatureByName("F1C", "A");
                    Air = Dao.GetOpenings(OpeningType.Discharge,F1_Config_Param0_LeftDischarge).Single();
                    AirHeight = Air.Height_in * 0.08333333333333333;
                    AirWidth = Air.Width_in * 0.08333333333333333;
                    dstToAirDuctHeight = Height - dstTopAirDuctToPlenumTop - dstBackAirDuctToPlenumFront - AirWidth / 2;
                    dstToAirDuctWidth = Width / 2;
                }
                else
                {
                    if(iDir != 4)
                    {
                        iDir++;
                    }
                }
            }
            if(iDir == 4)
            {
                tmp_Area = tmp_Area + AirHeight * AirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(AirWidth, AirHeight));
            }
            if((iDir == 3) || (iDir == 4))
            {
                if(ClearanceDischargeTop)
                {
                    FeatureString F1_Config_Param0_TopDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);

                    F1_Config_Param0_TopDischarge.SetFeatureByName("F1C", "C");
                    Air = Dao.GetOpenings(OpeningType.Discharge,F1_Config_Param0_TopDischarge).Single();
                    AirHeight = Air.Height_in * 0.08333333333333333;
                    AirWidth = Air.Width_in * 0.08333333333333333;
                    // A top opening has no horizontal offset, so Lambda_discharge equals the
                    // vertical distance and R1 is 1.
                    dstToAirDuctHeight = Height - dstTopAirDuctToPlenumTop;
                    dstToAirDuctWidth = 0;
                }
                else
                {
                    if(iDir != 4)
                    {
                        iDir++;
                    }
                }
            }
            if(iDir == 4)
            {
                tmp_Area = tmp_Area + AirHeight * AirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(AirWidth, AirHeight));
            }
            double Lambda_discharge;

            double R1;

            double Air_Area;
            double Air_maxEdge;
            double Air_mAspectRatio;
            // An accumulated pass takes the summed area, the longest edge and area over that edge;
            // a single side takes the opening's own width and height. Example: a single 2×3 ft
            // opening gives Air_Area 6 and f_cutoff = 1125/(2*3) = 187.5 Hz.
            if(iDir == 4)
            {
                Air_Area = tmp_Area;
                Air_maxEdge = tmp_maxEdge;
                Air_mAspectRatio = tmp_Area / tmp_maxEdge;
            }
            else
            {
                Air_Area = AirHeight * AirWidth;
                Air_mAspectRatio = AirWidth; //in the case of iDir == 0 is not the 90 degree rotation
                Air_maxEdge = AirHeight;
            }
            bool lined = SoundAttenuation;

            double S_box_unlined;
            double S_box_lined;
            double S_box;
            // A lined plenum lines all faces except one Width×Depth face, less openings; that face
            // stays unlined, and dst_lined is the height less the top offset. An unlined plenum
            // counts all six faces less openings. Example: F1B 0 gives a 33×45×79 in
            // (2.75×3.75×6.583 ft) plenum with 106.21 ft² before openings are subtracted.
            if(lined)
            {
                S_box_lined = 2 * (Height * Width) + Width * Depth + 2 * (Height * Depth) - Air_Area - Fan_TotalArea;
                S_box_unlined = Width * Depth;
                dst_lined = Height - dstTopAirDuctToPlenumTop;
            }
            else
            {
                S_box_unlined = 2 * (Height * Width) + 2 * (Width * Depth) + 2 * (Height * Depth) - Air_Area - Fan_TotalArea;
                S_box_lined = 0;
                dst_lined = 0;
            }
            S_box = S_box_lined + S_box_unlined;

            SoundPoint Qd = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

            SoundPoint a_unlined = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
            SoundPoint a_lined = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);

            double N = 1; //Page 63 - number of layers of the same liner

            // For an unlined plenum S_box_lined is 0, so a_mean equals a_unlined, for example 0.05
            // at 1000 Hz.
            SoundPoint a_mean = new SoundPoint();
            for (int i = 0; i < a_lined.OctaveValues.Count; i++)
            {
                a_mean.OctaveValues[i] = (a_lined.OctaveValues[i] * S_box_lined + a_unlined.OctaveValues[i] * S_box_unlined) / S_box;
            }

            double dstCenterFanToPlenumBottom = dstToAirDuctHeight;
            double dstCenterFanToPlenumLeftSide = dstToAirDuctWidth;
            // Lambda_discharge is the distance from the plenum bottom to the opening centre, and
            // R1 its vertical cosine. Example: a top opening in the 33 in plenum gives 2.75 −
            // 0.833 = 1.917 ft and R1 = 1.
            Lambda_discharge = Math.Pow(Math.Pow(dstCenterFanToPlenumBottom, 2) + Math.Pow(dstCenterFanToPlenumLeftSide, 2), 0.5);
            R1 = dstCenterFanToPlenumBottom / Lambda_discharge;

            double f_cutoff = 1125 / (2 * Math.Max(Air_maxEdge, Air_mAspectRatio));
            // R2 is the fan area over the opening area; the low-band formula uses R2 + 1/R2.
            double R2 = Fan_TotalArea / Air_Area;
            double S1 = 4; //this is to estimate the visible area of the outlet which may vary

            int tmp_counter = 0;
            while (Qd.OctaveValues[tmp_counter] < f_cutoff)
            {
                tmp_counter++;
            }
            int f_i_cutoff = tmp_counter;

            for (int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, Air_Area * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_discharge, 2)) + (1 - a_mean.OctaveValues[i]) / (S_box * a_mean.OctaveValues[i])))));
            }

            double[] bw = new double[4];

            // bw scales with dst_lined, which is 0 for an unlined plenum, and then the low bands
            // evaluate to 0 dB.
            bw[0] = 0.00306 * Math.Pow(2 * (areaPlenumHeight + areaPlenumBase) / Fan_TotalArea, 1.959) * Math.Pow(N, 0.917) * (dst_lined / 12);
            bw[1] = 0.01323 * Math.Pow(2 * (areaPlenumHeight + areaPlenumBase) / Fan_TotalArea, 1.41) * Math.Pow(N, 0.941) * (dst_lined / 12);
            bw[2] = 0.06244 * Math.Pow(2 * (areaPlenumHeight + areaPlenumBase) / Fan_TotalArea, 0.824) * Math.Pow(N, 1.079) * (dst_lined / 12);
            bw[3] = 0.23338 * Math.Pow(2 * (areaPlenumHeight + areaPlenumBase) / Fan_TotalArea, 0.5) * Math.Pow(N, 1.087) * (dst_lined / 12);

            for (int i = 0; i < f_i_cutoff - 1; i++)
            {
                TmpTL.OctaveValues[i] = 10 * Math.Log10(Math.Pow(Math.Cosh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Sinh(bw[i]), 2) * Math.Pow(Math.Cos(2 * Math.PI * Qd.OctaveValues[i] * dst_lined / 1125 * Math.PI / 180), 2) + Math.Pow(Math.Sinh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Cosh(bw[i] / 2), 2) * Math.Pow(Math.Sin(2 * Math.PI * Qd.OctaveValues[i] * dst_lined / 1125 * Math.PI / 180), 2));
            }
        }
    }

    /// <summary>
    /// Reads the SA plenum geometry from the F1C and F1B codes. Fs must be a FeatureString45,
    /// because the result of the as-cast is dereferenced. A side's flag is set when F1C appears in
    /// that side's code list, so one code can open several sides: L opens top, right and left, and
    /// P opens all four. F1B sets height and top clearance in 4 in steps. G to M repeat the heights
    /// of A to F with a top clearance 4 in smaller and sound attenuation on. An unlisted F1B
    /// throws.
    /// </summary>
    private void SA_PlenumDimensions(out bool IsTopDischarge, out bool IsRightDischarge, out bool IsLeftDischarge, out bool IsBackDischarge, out double PlenumHeight, out double PlenumWidth, out double PlenumDepth, out double TopClearance, out double SideClearance, out bool SoundAttenuation)
    {
        FeatureString45 fs = Fs as FeatureString45;
        IsTopDischarge = "CFHJLMNP".Contains(fs.F1C);
        IsRightDischarge = "0DEFKLMP".Contains(fs.F1C);
        IsLeftDischarge = "ADGHKLNP".Contains(fs.F1C);
        IsBackDischarge = "BEGJKMNP".Contains(fs.F1C);
        SoundAttenuation = false;
        switch(fs.F1B)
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
                throw new NotImplementedException("Received unknown/invalid SA F1B feature (" + fs.F1B + ").");
        }
        // Width, depth and side clearance are fixed for every F1B code.
        SideClearance = 8;
        PlenumWidth = 45;
        PlenumDepth = 79;
    }

    /// <summary>
    /// SB plenum transmission loss with the loop and formulas of the SA version. The plenum is
    /// sized from the unit size code, and only the top side is open, fetched with Fs unchanged.
    /// With that single open side the first pass skips back, right and left, raising iDischarge to
    /// 3, computes once, and the loop increment ends it. SoundAttenuation is false, so the plenum
    /// is unlined, dst_lined is 0 and the low bands come out at 0 dB.
    /// </summary>
    private void Sysbal_SBDischargeSound(out SoundPoint TmpTL)
    {
        ModuleFan Fan = Mode.SupplyAirFan;
        double Fan_TotalArea = Fan.FanAssembly.Fan.Quantity * Fan.FanAssembly.Fan.Diameter_in * 6 / 144;

        double Height;
        double Width;
        double Depth;
        double dst_lined;

        // Size codes map to plenum height, width and depth in inches; Fs must be a
        // FeatureString45, and an unlisted size throws. Example: 006 gives 30×40×30 in, which is
        // 2.5×3.333×2.5 ft.
        switch((Fs as FeatureString45).Size)
        {
            case "002":
            case "003":
            case "004":
            case "005":
                Height = 21;
                Width = 30;
                Depth = 30;
                break;
            case "006":
            case "007":
            case "009":
            case "010":
                Height = 30;
                Width = 40;
                Depth = 30;
                break;
            case "014":
            case "016":
            case "020":
            case "018":
                Height = 30;
                Width = 52;
                Depth = 30;
                break;
            default:
                throw new NotImplementedException("Received unknown/invalid unit size (" + (Fs as FeatureString45).Size + ").");
        }

        Height = Height * 0.08333333333333333;
        Depth = Depth * 0.08333333333333333;
        Width = Width * 0.08333333333333333;

        double area_plenum_base = Width;

        double area_plenum_height = Depth;

        bool SoundAttenuation;

        bool ClearanceDischargeTop = true;
        bool ClearanceDischargeRight = false;
        bool ClearanceDischargeLeft = false;
        bool ClearanceDischargeBack = false;
        SoundAttenuation = false;

        double dst_Top_AirDuct = 0.8333333333333333;
        double dst_Back_AirDuct = 0.625;

        double CenterAirHeight = 0;
        double CenterAirWidth = 0;

        double dst_CenterAirHeight = 0;
        double dst_CenterAirWidth = 0;

        double Tmp_Counter = 0;

        TmpTL = new SoundPoint();

        for(int iDischarge = 0; iDischarge < 4; iDischarge++)
        {
            if(ClearanceDischargeBack)
            {
                Tmp_Counter++;
            }
            if(ClearanceDischargeTop)
            {
                Tmp_Counter++;
            }
            if(ClearanceDischargeLeft)
            {
                Tmp_Counter++;
            }
            if(ClearanceDischargeRight)
            {
                Tmp_Counter++;
            }

            if(Tmp_Counter > 1)
            {
                iDischarge = 4; //exit from the cycle
            }
            if((iDischarge == 0) || (iDischarge == 4))
            {
                if(ClearanceDischargeBack)
                {
                    OpeningDefinition Air_Backside = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
                    CenterAirHeight = Air_Backside.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_Backside.Width_in * 0.08333333333333333;
                    dst_CenterAirHeight = Height - dst_Top_AirDuct - dst_Back_AirDuct - CenterAirWidth / 2;
                    dst_CenterAirWidth = Width / 2;
                }
                else
                {
                    if(iDischarge != 4) //for going to safe behavior - in case I selected top, back, right and left in feature strings - BDCE
                    {
                        iDischarge++;
                    }
                }
            }
            Tmp_Counter = 0;
            double tmp_Area = 0;
            double tmp_MaxSide = 0;

            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_MaxSide = Math.Max(tmp_MaxSide, Math.Max(CenterAirWidth, CenterAirHeight));
            }

            if((iDischarge == 1) || (iDischarge == 4))
            {
                if(ClearanceDischargeRight)
                {
                    OpeningDefinition Air_Rightside = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
                    CenterAirHeight = Air_Rightside.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_Rightside.Width_in * 0.08333333333333333;
                    dst_CenterAirHeight = Height - dst_Top_AirDuct - dst_Back_AirDuct - CenterAirWidth / 2;
                    dst_CenterAirWidth = Depth / 2;
                }
                else
                {
                    if(iDischarge != 4)
                    {
                        iDischarge++;
                    }
                }
            }
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_MaxSide = Math.Max(tmp_MaxSide, Math.Max(CenterAirWidth, CenterAirHeight));
            }

            if((iDischarge == 2) || (iDischarge == 4))
            {
                if(ClearanceDischargeLeft)
                {
                    OpeningDefinition Air_Leftside = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
                    CenterAirHeight = Air_Leftside.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_Leftside.Width_in * 0.08333333333333333;
                    dst_CenterAirHeight = Height - dst_Top_AirDuct - dst_Back_AirDuct - CenterAirWidth / 2;
                    dst_CenterAirWidth = Depth / 2;
                }
                else
                {
                    if(iDischarge != 4)
                    {
                        iDischarge++;
                    }
                }
            }
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_MaxSide = Math.Max(tmp_MaxSide, Math.Max(CenterAirWidth, CenterAirHeight));
            }

            if((iDischarge == 3) || (iDischarge == 4))
            {
                if(ClearanceDischargeTop)
                {
                    OpeningDefinition Air_TopSide = Dao.GetOpenings(OpeningType.Discharge, Fs).Single();
                    CenterAirHeight = Air_TopSide.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_TopSide.Width_in * 0.08333333333333333;
                    // The vertical distance is the plenum height less 10 in, with no horizontal
                    // offset, so R1 is 1. Example: size 002 gives 21 in (1.75 ft) and a distance
                    // of 0.917 ft.
                    dst_CenterAirHeight = Height - dst_Top_AirDuct;
                    dst_CenterAirWidth = 0;
                }
                else
                {
                    if(iDischarge != 4)
                    {
                        iDischarge++;
                    }
                }
            }
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_MaxSide = Math.Max(tmp_MaxSide, Math.Max(CenterAirWidth, CenterAirHeight));
            }

            double dst_CenterFan_PlenumBottom;
            double dst_CenterFan_PlenumLeftSide;

            double Lambda_Discharge;

            double R1;
            double Air_Area;
            double Air_maxEdge;
            double Air_mAspectRatio;
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                Air_Area = tmp_Area;
                Air_maxEdge = tmp_MaxSide;
                Air_mAspectRatio = tmp_Area / tmp_MaxSide;
            }
            else
            {
                Air_Area = CenterAirHeight * CenterAirWidth;
                Air_mAspectRatio = CenterAirWidth; //in the case of iDischarge=0 is not the 90 degree rotation
                Air_maxEdge = CenterAirHeight;
            }

            bool lined = SoundAttenuation;

            double S_box_lined1;
            double S_box_unlined1;
            double S_box;
            if(lined)
            {
                S_box_lined1 = 2 * (Height * Depth) + Depth * Width + 2 * (Height * Width) - Air_Area - Fan_TotalArea;
                S_box_unlined1 = Depth * Width;

                dst_lined = Height - dst_Top_AirDuct;
            }
            else
            {
                // Example for size 002 (1.75×2.5×2.5 ft): 8.75 + 12.5 + 8.75 = 30 ft² before the
                // opening and fan areas are subtracted.
                S_box_unlined1 = 2 * (Height * Depth) + 2 * (Depth * Width) + 2 * (Height * Width) - Air_Area - Fan_TotalArea;
                S_box_lined1 = 0;

                dst_lined = 0;
            }
            S_box = S_box_lined1 + S_box_unlined1;

            SoundPoint Qd = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

            SoundPoint a_unlined = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
            SoundPoint a_lined = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);

            double N = 1; //Page 63 - number of layers of the same liner

            SoundPoint a_mean = new SoundPoint();
            for(int i = 0; i < a_lined.OctaveValues.Count; i++)
            {
                a_mean.OctaveValues[i] = (a_lined.OctaveValues[i] * S_box_lined1 + a_unlined.OctaveValues[i] * S_box_unlined1) / S_box;
            }

            dst_CenterFan_PlenumBottom = dst_CenterAirHeight;
            dst_CenterFan_PlenumLeftSide = dst_CenterAirWidth;
            Lambda_Discharge = Math.Pow(Math.Pow(dst_CenterFan_PlenumBottom, 2) + Math.Pow(dst_CenterFan_PlenumLeftSide, 2), 0.5);
            R1 = dst_CenterFan_PlenumBottom / Lambda_Discharge;

            // A single top opening uses its width and height here, so the cutoff follows its
            // longer edge; f_cutoff must stay at or below 8000 Hz for the band scan.
            double f_cutoff = 1125 / (2 * Math.Max(Air_maxEdge, Air_mAspectRatio));
            double R2 = Fan_TotalArea / Air_Area;
            double S1 = 4; //this is to estimate the visible area of the outlet which may vary

            int tmp_counter = 0;
            while(Qd.OctaveValues[tmp_counter] < f_cutoff)
            {
                tmp_counter++;
            }
            int f_i_cutoff = tmp_counter;

            for(int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, Air_Area * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_Discharge, 2)) + (1 - a_mean.OctaveValues[i]) / (S_box * a_mean.OctaveValues[i])))));
            }

            double[] bw = new double[4];

            bw[0] = 0.00306 * Math.Pow(2 * (area_plenum_base + area_plenum_height) / Fan_TotalArea, 1.959) * Math.Pow(N, 0.917) * (dst_lined / 12);
            bw[1] = 0.01323 * Math.Pow(2 * (area_plenum_base + area_plenum_height) / Fan_TotalArea, 1.41) * Math.Pow(N, 0.941) * (dst_lined / 12);
            bw[2] = 0.06244 * Math.Pow(2 * (area_plenum_base + area_plenum_height) / Fan_TotalArea, 0.824) * Math.Pow(N, 1.079) * (dst_lined / 12);
            bw[3] = 0.23338 * Math.Pow(2 * (area_plenum_base + area_plenum_height) / Fan_TotalArea, 0.5) * Math.Pow(N, 1.087) * (dst_lined / 12);

            for(int i = 0; i < f_i_cutoff - 1; i++)
            {
                TmpTL.OctaveValues[i] = 10 * Math.Log10(Math.Pow(Math.Cosh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Sinh(bw[i]), 2) * Math.Pow(Math.Cos(2 * Math.PI * Qd.OctaveValues[i] * dst_lined / 1125 * Math.PI / 180), 2) + Math.Pow(Math.Sinh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Cosh(bw[i] / 2), 2) * Math.Pow(Math.Sin(2 * Math.PI * Qd.OctaveValues[i] * dst_lined / 1125 * Math.PI / 180), 2));
            }
        }
    }

    /// <summary>
    /// H3/V3 plenum transmission loss following the SA pattern, with side openings fetched by
    /// forcing F1C as in the SA version. The top side is open and H3 also opens the right side,
    /// making two open sides, so for H3 one pass runs with iDischarge at 4 and accumulates
    /// openings. V3 steps to the top side at iDischarge 3. Plenum geometry comes from the locals
    /// Width, Depth, L1 and the maxH and maxW derived from them, not from unit data.
    /// </summary>
    private void Sysbal_AH3DischargeSound(out SoundPoint TmpTL)
    {
        bool ClearanceDischargeTop = true;
        bool ClearanceDischargeRight = false;
        bool ClearanceDischargeLeft = false;
        bool ClearanceDischargeBack = false;

        if(Fs.Gen == "H3") //adjusting the clearances of the plenum
        {
            ClearanceDischargeRight = true;
        }
        else
        {
            ClearanceDischargeTop = true;
        }

        double dst_lined;
        double Width = 0;
        double Depth = 0;

        double maxH = Width - 2; //the shortest side for H3 with no foot
        double maxW = Depth - 2;

        double L1 = 0;

        // Strip-style fan area read straight from Mode.SupplyAirFan, which must be set.
        double Fan_TotalArea = Mode.SupplyAirFan.FanAssembly.Fan.Quantity * Mode.SupplyAirFan.FanAssembly.Fan.Diameter_in * 6 / 144;

        bool SoundAttenuation;

        SoundAttenuation = false;

        double Top_AirDuct_Distance = 0.8333333333333333;
        double Back_AirDuct_Distance = 0.625;

        double CenterAirHeight = 0;
        double CenterAirWidth = 0;

        double Dst_CenterAirHeight = 0;
        double Dst_CenterAirWidth = 0;

        double Tmp_Counter = 0;
        TmpTL = new SoundPoint();

        for(int iDischarge = 0; iDischarge < 4; iDischarge++)
        {
            if(ClearanceDischargeBack)
            {
                Tmp_Counter++;
            }
            if(ClearanceDischargeTop)
            {
                Tmp_Counter++;
            }
            if(ClearanceDischargeLeft)
            {
                Tmp_Counter++;
            }
            if(ClearanceDischargeRight)
            {
                Tmp_Counter++;
            }
            if(Tmp_Counter > 1)
            {
                iDischarge = 4; //exit from the cycle
            }

            if((iDischarge == 0) || (iDischarge == 4))
            {
                if(ClearanceDischargeBack)
                {
                    FeatureString F1_Config_Param0_BackDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);
                    F1_Config_Param0_BackDischarge.SetFeatureByName("F1C", "B");
                    OpeningDefinition Air_Backside = Dao.GetOpenings(OpeningType.Discharge, F1_Config_Param0_BackDischarge).Single();
                    CenterAirHeight = Air_Backside.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_Backside.Width_in * 0.08333333333333333;
                    Dst_CenterAirHeight = maxH - Top_AirDuct_Distance - Back_AirDuct_Distance - CenterAirWidth / 2;
                    Dst_CenterAirWidth = L1 / 2;
                }
                else
                {
                    if(iDischarge != 4) //for going to safe behavior - in case I selected top, back, right and left in feature strings - BDCE
                    {
                        iDischarge++;
                    }
                }
            }
            Tmp_Counter = 0;
            double tmp_Area = 0;
            double tmp_maxEdge = 0;
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(CenterAirWidth, CenterAirHeight));
            }
            if((iDischarge == 1) || (iDischarge == 4))
            {
                if(ClearanceDischargeRight)
                {
                    FeatureString F1_Config_Param0_RightDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);
                    F1_Config_Param0_RightDischarge.SetFeatureByName("F1C", "0");
                    OpeningDefinition Air_Rightside = Dao.GetOpenings(OpeningType.Discharge, F1_Config_Param0_RightDischarge).Single();
                    CenterAirHeight = Air_Rightside.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_Rightside.Width_in * 0.08333333333333333;
                    Dst_CenterAirHeight = maxH - Top_AirDuct_Distance - Back_AirDuct_Distance - CenterAirWidth / 2;
                    Dst_CenterAirWidth = maxW / 2;
                }
                else
                {
                    if(iDischarge != 4)
                    {
                        iDischarge++;
                    }
                }
            }
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(CenterAirWidth, CenterAirHeight));
            }
            if((iDischarge == 2) || (iDischarge == 4))
            {
                if(ClearanceDischargeLeft)
                {
                    FeatureString F1_Config_Param0_LeftDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);
                    F1_Config_Param0_LeftDischarge.SetFeatureByName("F1C", "A");
                    OpeningDefinition Air_Leftside = Dao.GetOpenings(OpeningType.Discharge, F1_Config_Param0_LeftDischarge).Single();
                    CenterAirHeight = Air_Leftside.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_Leftside.Width_in * 0.08333333333333333;
                    Dst_CenterAirHeight = maxH - Top_AirDuct_Distance - Back_AirDuct_Distance - CenterAirWidth / 2;
                    Dst_CenterAirWidth = maxW / 2;
                }
                else
                {
                    if(iDischarge != 4)
                    {
                        iDischarge++;
                    }
                }
            }
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(CenterAirWidth, CenterAirHeight));
            }
            if((iDischarge == 3) || (iDischarge == 4))
            {
                if(ClearanceDischargeTop)
                {
                    FeatureString F1_Config_Param0_TopDischarge = FeatureString.CreateInstance(Fs.FullFeatureString);
                    F1_Config_Param0_TopDischarge.SetFeatureByName("F1C", "C");
                    OpeningDefinition Air_TopSide = Dao.GetOpenings(OpeningType.Discharge, F1_Config_Param0_TopDischarge).Single();
                    CenterAirHeight = Air_TopSide.Height_in * 0.08333333333333333;
                    CenterAirWidth = Air_TopSide.Width_in * 0.08333333333333333;
                    // A top opening has no horizontal offset, so Lambda_Discharge is the vertical
                    // distance and R1 is 1.
                    Dst_CenterAirHeight = maxH - Top_AirDuct_Distance;
                    Dst_CenterAirWidth = 0;
                }
                else
                {
                    if(iDischarge != 4)
                    {
                        iDischarge++;
                    }
                }
            }
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                tmp_Area = tmp_Area + CenterAirHeight * CenterAirWidth;
                tmp_maxEdge = Math.Max(tmp_maxEdge, Math.Max(CenterAirWidth, CenterAirHeight));
            }

            double dst_CenterFan_PlenumBottom;
            double dst_CenterFan_PlenumLeftSide;

            double Lambda_Discharge;

            double R1;
            double Air_Area;
            double Air_maxEdge;
            double Air_mAspectRatio;
            if(iDischarge == 4) //accumulation of 4 discharge to get the sound power in the plenum
            {
                Air_Area = tmp_Area;
                Air_maxEdge = tmp_maxEdge;
                Air_mAspectRatio = tmp_Area / tmp_maxEdge;
            }
            else
            {
                Air_Area = CenterAirHeight * CenterAirWidth;
                Air_mAspectRatio = CenterAirWidth; //in the case of iDischarge=0 is not the 90 degree rotation
                Air_maxEdge = CenterAirHeight;
            }
            bool lined = SoundAttenuation;

            double S_box_unlined;
            double S_box_lined;
            double S_box;

            // Uses the same lined and unlined split as the SA version, with maxH, maxW and L1 as
            // the three plenum dimensions. SoundAttenuation is false here, so the unlined branch
            // runs and dst_lined is 0.
            if(lined)
            {
                S_box_lined = 2 * (maxH * maxW) + maxW * L1 + 2 * (maxH * L1) - Air_Area - Fan_TotalArea;
                S_box_unlined = maxW * L1;

                dst_lined = maxH - Top_AirDuct_Distance;
            }
            else
            {
                S_box_unlined = 2 * (maxH * maxW) + 2 * (maxW * L1) + 2 * (maxH * L1) - Air_Area - Fan_TotalArea;
                S_box_lined = 0;

                dst_lined = 0;
            }
            S_box = S_box_lined + S_box_unlined;

            SoundPoint Qd = new SoundPoint(63, 125, 250, 500, 1000, 2000, 4000, 8000);

            SoundPoint a_unlined = new SoundPoint(0.04, 0.04, 0.04, 0.05, 0.05, 0.05, 0.07, 0.07);
            SoundPoint a_lined = new SoundPoint(0.02, 0.03, 0.22, 0.69, 0.91, 0.96, 0.99, 0.99);

            double N = 1; //Page 63 - number of layers of the same liner

            SoundPoint a_mean = new SoundPoint();
            for(int i = 0; i < a_lined.OctaveValues.Count; i++)
            {
                a_mean.OctaveValues[i] = (a_lined.OctaveValues[i] * S_box_lined + a_unlined.OctaveValues[i] * S_box_unlined) / S_box;
            }

            dst_CenterFan_PlenumBottom = Dst_CenterAirHeight;
            dst_CenterFan_PlenumLeftSide = Dst_CenterAirWidth;
            Lambda_Discharge = Math.Pow(Math.Pow(dst_CenterFan_PlenumBottom, 2) + Math.Pow(dst_CenterFan_PlenumLeftSide, 2), 0.5);
            R1 = dst_CenterFan_PlenumBottom / Lambda_Discharge;

            double S1 = 4; //this is to estimate the visible area of the outlet which may vary

            double f_cutoff = 1125 / (2 * Math.Max(Air_maxEdge, Air_mAspectRatio));
            double R2 = Fan_TotalArea / Air_Area;

            int tmp_counter = 0;
            while(Qd.OctaveValues[tmp_counter] < f_cutoff)
            {
                tmp_counter++;
            }
            int f_i_cutoff = tmp_counter;

            for(int i = f_i_cutoff; i < Qd.OctaveValues.Count; i++)
            {
                TmpTL.OctaveValues[i] = Math.Max(0, -10 * Math.Log10(Math.Max(0.1, Air_Area * (S1 * R1 / (4 * Math.PI * Math.Pow(Lambda_Discharge, 2)) + (1 - a_mean.OctaveValues[i]) / (S_box * a_mean.OctaveValues[i])))));
            }

            double[] bw = new double[4];

            // The perimeter ratio here uses Width and Depth rather than maxH and maxW. With
            // dst_lined 0, all four coefficients are 0 and the low bands come out at 0 dB.
            bw[0] = 0.00306 * Math.Pow(2 * (Width + Depth) / Fan_TotalArea, 1.959) * Math.Pow(N, 0.917) * (dst_lined / 12);
            bw[1] = 0.01323 * Math.Pow(2 * (Width + Depth) / Fan_TotalArea, 1.41) * Math.Pow(N, 0.941) * (dst_lined / 12);
            bw[2] = 0.06244 * Math.Pow(2 * (Width + Depth) / Fan_TotalArea, 0.824) * Math.Pow(N, 1.079) * (dst_lined / 12);
            bw[3] = 0.23338 * Math.Pow(2 * (Width + Depth) / Fan_TotalArea, 0.5) * Math.Pow(N, 1.087) * (dst_lined / 12);

            for(int i = 0; i < f_i_cutoff - 1; i++)
            {
                TmpTL.OctaveValues[i] = 10 * Math.Log10(Math.Pow(Math.Cosh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Sinh(bw[i]), 2) * Math.Pow(Math.Cos(2 * Math.PI * Qd.OctaveValues[i] * dst_lined / 1125 * Math.PI / 180), 2) + Math.Pow(Math.Sinh(bw[i] / 2) + 0.5 * (R2 + 1 / R2) * Math.Cosh(bw[i] / 2), 2) * Math.Pow(Math.Sin(2 * Math.PI * Qd.OctaveValues[i] * dst_lined / 1125 * Math.PI / 180), 2));
            }
        }
    }
}
