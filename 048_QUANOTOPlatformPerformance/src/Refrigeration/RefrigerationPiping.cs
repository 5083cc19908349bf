/*
 * Sizes the suction, liquid and discharge-side (reheat or hot-gas bypass) refrigerant lines of one
 * circuit by trying every nominal pipe size and keeping each size that meets that line's velocity,
 * temperature-loss and oil-return limits. CalculateRefrigerantPipes first derives trap and fitting
 * counts from the vertical rise. It then runs HGBdata, ssLines_Discharge, LineSize and
 * LiquidLineSize for each entry of GetNominalPipeSizes. These share one chain: InsideDiameter for
 * geometry and equivalent length, MFR for mass flow and properties from the R410A_ polynomial
 * fits, ReynoldNumber plus a friction-factor iteration, then Darcy for pressure and
 * saturated-temperature loss. For gas lines, MinTonsOil inverts that chain to find the smallest
 * capacity that still reaches the oil-return pressure drop. Accepted sizes go into the returned
 * package smallest first, rounded unless skipRounding is set.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using Serilog;
using System;
using System.Collections.Generic;
using static QUANOTO.Platform.Domain.FeatureDefinitions.DataFieldConstants;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    /// <summary>
    /// The helpers pass every intermediate result through out parameters instead of fields. Each
    /// sizing step therefore depends only on its arguments, and the Refrigerant field is the only
    /// state kept between calls.
    /// </summary>
    internal class RefrigerationPiping
    {
        #region Configuration Constants
        private const bool FixE4Bugs = false;
        private const bool UseNewRefrigerantEngine = false;
        #endregion

        /// <summary>
        /// Replaced by a new FluidPoint at the start of every CalculateRefrigerantPipes call, built
        /// from the request's refrigerant and SET. The line-sizing helpers do not read it: where
        /// they use the name Refrigerant it is their own string parameter.
        /// </summary>
        private QUANOTO.Platform.Calculation.Fluid.FluidPoint Refrigerant;

        /// <summary>
        /// Returns every acceptable nominal size per line, not a single choice. Each size is
        /// checked on its own and appended when it passes, so any list can end up empty. Throws
        /// NotImplementedException when the vertical rise exceeds any line length, or when the
        /// compressor style is not one of the four handled ones.
        /// </summary>
        public QUANOTO.Platform.Domain.Objects.RefrigerationPipingPackage CalculateRefrigerantPipes(LineSizingData data, bool skipRounding = false)
        {
            // Suction and liquid lines are always flagged as required. The reheat and HGB flags
            // follow the request, and they later decide which list, if any, receives the
            // discharge-side pipe.
            var package = new QUANOTO.Platform.Domain.Objects.RefrigerationPipingPackage();
            package.SuctionLineRequired = true;
            package.LiquidLineRequired = true;
            package.ReheatLineRequired = data.IsReheat;
            package.HgbLineRequired = data.IsHGB;
            package.VerticalLift = data.VerticalRise;
            package.IsSuctionFlowUp = data.IsSuctionFlowUp;

            
            #region Variable Declaration
            // Per-size results written by the helpers through out parameters: _d is the
            // discharge/HGB line, _ss suction, _ll liquid and _HGB_int the bypass-adjusted values.
            // Every pass of the size loop overwrites them.
            double Tons_HGB_int = 0;
            double SST_HGB_int = 0;
            double SCT_HGB_int = 0;
            double SSP_HGB_int = 0;
            double SCP_HGB_int = 0;
            double ID_d = 0;
            double MinPDoilReturn_d = 0;
            double d_i_d = 0;
            double Le_d_d = 0;
            double Area_x_d = 0;
            double m_ref_d = 0;
            double m_ref_per_min_d = 0;
            double PD_d_d = 0;
            double Pd_psia_d = 0;
            double DT_d = 0;
            double MinTonsOilReturn_d = 0;
            double vel_fpmMin_d = 0;
            double vel_fpm_d = 0;
            double lbs_ref_d = 0;
            double ID_ss = 0;
            double MinPDoilReturn_ss = 0;
            double d_i_ss = 0;
            double Le_ss = 0;
            double Area_x_ss = 0;
            double m_ref_ss = 0;
            double m_ref_per_min_ss = 0;
            double PD_ss = 0;
            double Pd_psia_ss = 0;
            double DT_ss = 0;
            double MinTonsOilReturn_ss = 0;
            double vel_fpmMin_ss = 0;
            double vel_fpm_ss = 0;
            double lbs_ref_ss = 0;
            double SubC_FT = 0;
            double SubC_llret_d_ss = 0;
            double ID_ll = 0;
            double d_i_ll = 0;
            double Le_ll = 0;
            double Area_x_ll = 0;
            double m_ref_ll = 0;
            double m_ref_per_min_ll = 0;
            double PD_ll = 0;
            double Pd_psia_ll = 0;
            double DT_ll = 0;
            double vel_fpm_ll = 0;
            double lbs_ref_ll = 0;
            #endregion
            #region Single Point Data

            //Specified Fields
            double Tons = data.CapacityCircuit_Tons;
            double SST = data.SET;
            double SCT = data.SCT;
            double SH = data.Superheat;
            double SubCool = data.Subcooling;
            // HGB is chosen only when the circuit has hot-gas bypass without reheat. With both
            // flags set, the discharge-side line is sized on design conditions as plain discharge
            // gas, yet it still goes into both the reheat and the HGB lists below.
            string DischargeType = data.IsHGB && !data.IsReheat ? "HGB" : "Discharge";
            string Refrigerant_ = data.Refrigerant.ToString();
            Refrigerant = new Calculation.Fluid.FluidPoint(data.Refrigerant, Domain.FluidPointInputOption.Pressure2, data.SET, 1);
            double VerticalLift = data.VerticalRise;

            double Length_d = data.DischargeLineLength;
            double Length_ss = data.SuctionLineLength;
            double Length_ll = data.LiquidLineLength;

            // The lift is one vertical run shared by all three lines, so it must fit within each
            // of them. A lift equal to a line length passes.
            if (VerticalLift > Length_d || VerticalLift > Length_ss || VerticalLift > Length_ll)
            {
                throw new NotImplementedException("Vertical Lift must not exceed line length.");
            }

            // S17 is the lift, later given a sign for the liquid column term. S19, S20 and S21 are
            // the entered elbow counts for suction, discharge and liquid; the results report these
            // unchanged even when traps add fittings to the sizing.
            double S17 = VerticalLift;
            int S19 = data.SuctionLineElbowQty;
            int S20 = data.DischargeLineElbowQty;
            int S21 = data.LiquidLineElbowQty;
            #region Trap defaults
         
            // Trap counts start at zero and fitting counts start at the entered elbows. Only the
            // branches below add traps, and each trap counts as three extra fittings in the
            // equivalent length.
            int Num_TrapsAddedTo_ss_Lines_For_HPVert = 0;
            int Num_TrapsAddedTo_d_Lines_For_AC_Vert = 0;

            int Num_FittingsInc_ss = S19;
            int Num_FittingsInc_d = S20;

            // Feet of vertical rise per trap in each case. The trap count is trunc(1 + lift /
            // spacing): a 25 ft lift at 20 ft spacing gives trunc(2.25) = 2 traps and 6 added
            // fittings. A zero lift still gives one trap wherever a branch applies.
            var mSuctionTrapSpacing = 20;
            var mReheatTrapSpacing = 12;
            var mDischargeTrapSpacing = 10;

            // When suction flows up, the suction line is trapped at 20 ft spacing and, for a heat
            // pump, the discharge line at 12 ft.
            if (data.IsSuctionFlowUp)
            {
                Num_TrapsAddedTo_ss_Lines_For_HPVert = (int)Math.Truncate(1 + (S17 / mSuctionTrapSpacing));
                Num_FittingsInc_ss = S19 + (3 * Num_TrapsAddedTo_ss_Lines_For_HPVert);
                if (data.IsHeatPump)
                {
                    Num_TrapsAddedTo_d_Lines_For_AC_Vert = (int)Math.Truncate(1 + (S17 / mReheatTrapSpacing));
                    Num_FittingsInc_d = S20 + (3 * Num_TrapsAddedTo_d_Lines_For_AC_Vert);
                }
            }
            else if (!data.IsSuctionFlowUp && data.IsHeatPump)
            {
                // When suction flows down on a heat pump, the suction line takes the 12 ft spacing
                // instead.
                Num_TrapsAddedTo_ss_Lines_For_HPVert = (int)Math.Truncate(1 + (S17 / mReheatTrapSpacing));
                Num_FittingsInc_ss = S19 + (3 * Num_TrapsAddedTo_ss_Lines_For_HPVert);
            }

            // With suction flowing down, a plain discharge line is trapped every 10 ft. The branch
            // above sets discharge traps only when suction flows up, so the two never both apply.
            if (DischargeType == "Discharge" && !data.IsSuctionFlowUp)
            {
                Num_TrapsAddedTo_d_Lines_For_AC_Vert = (int)Math.Truncate(1 + (S17 / mDischargeTrapSpacing));
                Num_FittingsInc_d = S20 + (3 * Num_TrapsAddedTo_d_Lines_For_AC_Vert);
            }
            #endregion

            // The sign is flipped only after the trap counts, which used the positive lift. A
            // negative lift makes the liquid column term in LiquidLineSize subtract; otherwise it
            // adds.
            if (data.IsSuctionFlowUp)
            {
                S17 = -S17;
            }

            #endregion

            #region Nominal Pipe Sizes
            int rowcounter = 0;
            //Declare Nominal OD's
            foreach (var nominal in GetNominalPipeSizes())
            {
                rowcounter++;

                string Nominal_d_name = nominal.Name;
                string Nominal_ss_name = nominal.Name;
                string Nominal_ll_name = nominal.Name;

                // All three lines take the same candidate size in a pass but are judged
                // separately, so a size can be accepted for one line and rejected for another.
                double Nominal_d_OD = nominal.NominalPipeOD_in;
                double Nominal_ss_OD = nominal.NominalPipeOD_in;
                double Nominal_ll_OD = nominal.NominalPipeOD_in;
                #endregion

                #region HGB    

                //Discharge Type HGB
                string Label1 = string.Empty;
                string Label2 = string.Empty;
                string Label3 = string.Empty;
                string Label4 = string.Empty;
                string Label5 = string.Empty;

                // Called on every pass with the same inputs, so the HGB values are the same for
                // each size. For a plain discharge type it hands back the design tons and
                // temperatures unchanged.
                HGBdata(DischargeType, Refrigerant_, Tons, SST, SCT, SubCool, SH, data.CompressorStyle, out Tons_HGB_int, out SST_HGB_int, out SCT_HGB_int, Label1, Label2, Label3, out SSP_HGB_int, out SCP_HGB_int, Label4, Label5);

                #endregion
                #region Discharge/HGB Line Size
                // When DischargeType is HGB, this receives the bypass-adjusted tons and
                // temperatures from HGBdata. LineSize then sizes the line on those values as
                // discharge gas.
                ssLines_Discharge(nominal, Num_FittingsInc_d, Length_d, Refrigerant_, DischargeType, Tons, SST, SCT, SubCool, SH, Tons_HGB_int, SST_HGB_int, SCT_HGB_int, out ID_d, out MinPDoilReturn_d, out d_i_d, out Le_d_d, out Area_x_d, out m_ref_d, out m_ref_per_min_d, out PD_d_d, out Pd_psia_d, out DT_d, out MinTonsOilReturn_d, out vel_fpmMin_d, out vel_fpm_d, out lbs_ref_d);
                #endregion
                #region Suction Line Size
                // Suction uses the fitting count that includes traps, so each trap raises its
                // equivalent length and pressure loss.
                LineSize(nominal, Num_FittingsInc_ss, Length_ss, Refrigerant_, "Suction", Tons, SST, SCT, SubCool, SH, out ID_ss, out MinPDoilReturn_ss, out d_i_ss, out Le_ss, out Area_x_ss, out m_ref_ss, out m_ref_per_min_ss, out PD_ss, out Pd_psia_ss, out DT_ss, out MinTonsOilReturn_ss, out vel_fpmMin_ss, out vel_fpm_ss, out lbs_ref_ss);
                #endregion
                #region Liquid Line Size
                // The liquid line uses the raw elbow count with no traps, plus the signed lift
                // S17. SubC_FT comes back as subcooling per foot of lift, and SubC_llret_d_ss as
                // the subcooling needed for lift plus friction.
                LiquidLineSize(nominal, S21, Length_ll, Refrigerant_, "Liquid", Tons, SST, SCT, SubCool, SH, S17, out ID_ll, out d_i_ll, out Le_ll, out Area_x_ll, out m_ref_ll, out m_ref_per_min_ll, out PD_ll, out Pd_psia_ll, out DT_ll, out vel_fpm_ll, out SubC_FT, out SubC_llret_d_ss, out lbs_ref_ll);
                #endregion
                #region Maximum Rate of Change
                R410A_Psat_Vapor(SST);
                R410A_Psat_Vapor(SCT);
                #endregion
                #region Suction Line Working Vales 

                // Oil return is judged against a reduced capacity when suction flows up. For
                // example, 10 tons on a tandem gives 5 tons, which must exceed the minimum
                // oil-return capacity from LineSize. Variable keeps full tons but raises the
                // velocity floor from 1000 to 1500 fpm.
                double MinSuctionVelocity_fpm = 1000;
                double MinCapacityForOilRet = 0;

                if (data.IsSuctionFlowUp)
                {
                    switch (data.CompressorStyle)
                    {
                        case CompressorStyle.Single:
                            MinCapacityForOilRet = Tons;
                            break;
                        case CompressorStyle.TwoStep:
                            MinCapacityForOilRet = 0.67 * Tons;
                            break;
                        case CompressorStyle.Tandem:
                            MinCapacityForOilRet = 0.5 * Tons;
                            break;
                        case CompressorStyle.Variable:
                            MinCapacityForOilRet = Tons;
                            MinSuctionVelocity_fpm = 1500;
                            break;
                        default:
                            // Any other style, NotSet included, stops the whole calculation here
                            // with NotImplementedException.
                            throw new NotImplementedException();
                    }
                }
                else
                {
                    MinCapacityForOilRet = Tons;
                }

                // With suction flowing down, this switch only rejects styles outside the four
                // handled ones. It leaves the working values at full tons and 1000 fpm.
                if (!data.IsSuctionFlowUp)
                {
                    switch (data.CompressorStyle)
                    {
                        case CompressorStyle.Single:
                        case CompressorStyle.TwoStep:
                        case CompressorStyle.Tandem:
                        case CompressorStyle.Variable:
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }

                // A suction size passes only when its velocity is strictly between the floor and
                // 4000 fpm, the chosen capacity strictly exceeds the oil-return minimum, and the
                // saturated temperature loss is at most 6 °F.
                bool suctionSizeAllowed = false;
                if (vel_fpm_ss < 4000 && vel_fpm_ss > MinSuctionVelocity_fpm && MinCapacityForOilRet > MinTonsOilReturn_ss && DT_ss <= 6)
                {
                    suctionSizeAllowed = true;
                }
                #endregion
                #region Create Suction Pipe
                if (suctionSizeAllowed)
                {
                    // DesignCapacity is rounded to two places here; every other value stays raw
                    // until the RoundValues pass at the end. ElbowQuantity reports the entered
                    // elbows, while EquivalentLength includes the trap fittings.
                    var suctionResult = new RefrigerationPipe
                    {
                        PipeOutsideDiameter = Nominal_ss_OD,
                        DesignCapacity = Math.Round(Tons, 2),
                        SaturatedEvaporatorTemperature = SST,
                        SaturatedCondenserTemperature = SCT,
                        Superheat = SH,
                        Subcool = SubCool,
                        PipeLength = Length_ss,
                        ElbowQuantity = S19,
                        PipeInsideDiameter = ID_ss,
                        EquivalentLength = Le_ss,
                        RefrigerantVelocity_fpm = vel_fpm_ss,
                        TemperatureLoss = DT_ss,
                        PressureLoss_psi = Pd_psia_ss,
                        MinimumPdForOilReturn = MinPDoilReturn_ss,
                        MinimumCapcityForOilReturn = MinTonsOilReturn_ss,
                        MinimumVelocity_fpm = vel_fpmMin_ss,
                        SuctionLineTrapQuantity = Num_TrapsAddedTo_ss_Lines_For_HPVert
                    };
                    package.SuctionLinePipes.Add(suctionResult);
                }
                #endregion
                #region Liquid Line Sizing Criteria
                // Liquid limits are a temperature loss strictly between 0.1 and 8 °F and a
                // velocity from 100 to 500 fpm inclusive. With suction flowing up, no subcooling
                // check applies.
                if (data.IsSuctionFlowUp)
                {
                    if (DT_ll < 8
                     && DT_ll > 0.1
                     && vel_fpm_ll <= 500
                     && vel_fpm_ll >= 100)
                    {
                        // The liquid result reuses the oil-return and velocity slots.
                        // MinimumPdForOilReturn holds the subcooling needed for lift and friction,
                        // MinimumCapcityForOilReturn the subcooling per foot, and
                        // MinimumVelocity_fpm the signed lift S17.
                        var liquidResult = new RefrigerationPipe
                        {
                            PipeOutsideDiameter = Nominal_ll_OD,
                            DesignCapacity = Math.Round(Tons, 2),
                            SaturatedEvaporatorTemperature = SST,
                            SaturatedCondenserTemperature = SCT,
                            Superheat = SH,
                            Subcool = SubCool,
                            PipeLength = Length_ll,
                            ElbowQuantity = S21,
                            PipeInsideDiameter = ID_ll,
                            EquivalentLength = Le_ll,
                            RefrigerantVelocity_fpm = vel_fpm_ll,
                            TemperatureLoss = DT_ll,
                            PressureLoss_psi = Pd_psia_ll,
                            MinimumPdForOilReturn = SubC_llret_d_ss,
                            MinimumCapcityForOilReturn = SubC_FT,
                            MinimumVelocity_fpm = S17,
                            SuctionLineTrapQuantity = 0
                        };
                        package.LiquidLinePipes.Add(liquidResult);
                    }
                }
                else if (DT_ll < 8
                       && DT_ll > 0.1
                       && vel_fpm_ll <= 500
                       && vel_fpm_ll >= 100)
                {
                    // When suction flows down, S17 is positive, so the needed subcooling includes
                    // the full liquid column. It must stay below 8 °F for the size to be kept.
                    if (SubC_llret_d_ss < 8)
                    {
                        var liquidResult = new RefrigerationPipe
                        {
                            PipeOutsideDiameter = Nominal_ll_OD,
                            DesignCapacity = Math.Round(Tons, 2),
                            SaturatedEvaporatorTemperature = SST,
                            SaturatedCondenserTemperature = SCT,
                            Superheat = SH,
                            Subcool = SubCool,
                            PipeLength = Length_ll,
                            ElbowQuantity = S21,
                            PipeInsideDiameter = ID_ll,
                            EquivalentLength = Le_ll,
                            RefrigerantVelocity_fpm = vel_fpm_ll,
                            TemperatureLoss = DT_ll,
                            PressureLoss_psi = Pd_psia_ll,
                            MinimumPdForOilReturn = SubC_llret_d_ss,
                            MinimumCapcityForOilReturn = SubC_FT,
                            MinimumVelocity_fpm = S17,
                            SuctionLineTrapQuantity = 0
                        };
                        package.LiquidLinePipes.Add(liquidResult);
                    };
                }

                #endregion
                #region Working Values

                // The discharge velocity floor is 900 fpm only for a variable compressor with
                // suction flowing up. The second test covers exactly the remaining cases, so the
                // floor is 700 fpm otherwise.
                double MinDischargeVelocity_fpm = 700;

                if (data.IsSuctionFlowUp && data.CompressorStyle == CompressorStyle.Variable)
                {
                    MinDischargeVelocity_fpm = 900;
                }
                if (!data.IsSuctionFlowUp || data.CompressorStyle != CompressorStyle.Variable)
                {
                    MinDischargeVelocity_fpm = 700;
                }

                bool dischargeWorks = false;
                // A discharge size passes when its temperature loss is under 10 °F and its
                // velocity is strictly between the floor and 3500 fpm. MinCapacityForOilRet, set
                // by the suction rules above, must also exceed the discharge minimum for oil
                // return.
                if (DT_d < 10
                    && vel_fpm_d < 3500
                    && vel_fpm_d > MinDischargeVelocity_fpm
                    && MinCapacityForOilRet > MinTonsOilReturn_d)
                {
                    dischargeWorks = true;
                }
                #endregion

                #region Create Discharge Pipe
                if (dischargeWorks)
                {
                    // The discharge size is checked on every pass, but the pipe is stored only
                    // when reheat or HGB is required. A circuit with neither yields no discharge
                    // entries.
                    var dischargeResult = new RefrigerationPipe
                    {
                        PipeOutsideDiameter = Nominal_d_OD,
                    };

                    // HGB results report the bypass tons and the fixed 32 °F and 90 °F
                    // temperatures from Hgb rather than the design temperatures.
                    if (DischargeType == "Discharge")
                    {
                        dischargeResult.DesignCapacity = Tons;
                        dischargeResult.SaturatedEvaporatorTemperature = SST;
                        dischargeResult.SaturatedCondenserTemperature = SCT;
                    }
                    else if (DischargeType == "HGB")
                    {
                        dischargeResult.DesignCapacity = Tons_HGB_int;
                        dischargeResult.SaturatedEvaporatorTemperature = SST_HGB_int;
                        dischargeResult.SaturatedCondenserTemperature = SCT_HGB_int;
                    }

                    dischargeResult.Superheat = SH;
                    dischargeResult.Subcool = SubCool;
                    dischargeResult.PipeLength = Length_d;
                    dischargeResult.ElbowQuantity = S20;
                    dischargeResult.PipeInsideDiameter = ID_d;
                    dischargeResult.EquivalentLength = Le_d_d;
                    dischargeResult.RefrigerantVelocity_fpm = vel_fpm_d;
                    dischargeResult.TemperatureLoss = DT_d;
                    dischargeResult.PressureLoss_psi = Pd_psia_d;
                    dischargeResult.MinimumPdForOilReturn = MinPDoilReturn_d;
                    dischargeResult.MinimumCapcityForOilReturn = MinTonsOilReturn_d;
                    dischargeResult.MinimumVelocity_fpm = vel_fpmMin_d;

                    // When both reheat and HGB are required, the same instance goes into both
                    // lists. A change to one entry then shows in the other, and the rounding pass
                    // below reaches it once per list.
                    if (package.ReheatLineRequired)
                    {
                        package.ReheatLinePipes.Add(dischargeResult);
                    }
                    if (package.HgbLineRequired)
                    {
                        package.HgbLinePipes.Add(dischargeResult);
                    }
                }
                #endregion
            }

            // RoundValues runs on every stored pipe unless the caller asks for raw values.
            if (!skipRounding)
            {
                package.SuctionLinePipes.ForEach(x => x.RoundValues());
                package.LiquidLinePipes.ForEach(x => x.RoundValues());
                package.ReheatLinePipes.ForEach(x => x.RoundValues());
                package.HgbLinePipes.ForEach(x => x.RoundValues());
            }

            return package;
        }

        private void HGBdata(string DischargeType, string Refrigerant, double Tons, double SST, double SCT, double SubCool, double SH, CompressorStyle CircuitType, out double Tons_HGB, out double SST_HGB, out double SCT_HGB, string Label1, string Label2, string Label3, out double SSP_HGB, out double SCP_HGB, string Label4, string Label5)
        {
            // The outputs default to the design values, so a non-HGB discharge type passes them
            // through unchanged. The HGB test ignores case.
            Tons_HGB = Tons;
            SST_HGB = SST;
            SCT_HGB = SCT;

            if (DischargeType.ToUpper() == "HGB")
            {
                Hgb(Refrigerant, Tons, SST, SCT, SubCool, SH, CircuitType, out Tons_HGB, out SST_HGB, out SCT_HGB);
            }

            // Gauge pressures are the polynomial saturation pressure minus 14.696 psi atmospheric.
            // They are computed for both discharge types.
            SSP_HGB = R410A_Psat_Vapor(SST_HGB) - 14.696;
            SCP_HGB = R410A_Psat_Vapor(SCT_HGB) - 14.696;
        }

        //This creates a data set of Tons_HGB_int, SST_HGB_int, and SCT_HGB_int
        private void Hgb(string refrigerant, double capacity_tons, double sst_F, double sct_F, double subcooling, double superheat, CompressorStyle typeCompressor, out double Tons_HGB, out double sstHgb_F, out double sctHgb_F)
        {
            // The bypass point is fixed at 32 °F evaporating and 90 °F condensing whatever the
            // design temperatures are. The caller also reports these as the HGB pipe's
            // temperatures.
            sstHgb_F = 32;
            sctHgb_F = 90;

            // Dividing the SSLines_GetEER ratio by 3.413 converts Btu per watt-hour into a
            // dimensionless ratio.
            double nEer = SSLines_GetEER(sstHgb_F, sctHgb_F) / 3.413;

            R410A_Psat_Vapor(sst_F);
            double SH_or_SC_for_density = sst_F + superheat;
            // These are the specific volumes at the design suction state and at the 32 °F bypass
            // state, each with the same superheat. Their ratio scales the design tons.
            double volumeLT = 1 / R410A_Vapor_Density(sst_F, SH_or_SC_for_density);

            R410A_Psat_Vapor(sstHgb_F);
            double sstHgbSuperheated = sstHgb_F + superheat;
            double volumeET = 1 / R410A_Vapor_Density(sstHgb_F, sstHgbSuperheated);

            double bypass_capacity_multi = 1.0;
            // eerFactor equals nEer / (nEer + 1); for example, an nEer of 3 gives 0.75.
            double eerFactor = 1 / (1 + 1 / nEer);
            // NotSet and unlisted styles keep the multiplier at 1.0 here instead of throwing.
            switch (typeCompressor)
            {
                case CompressorStyle.NotSet:
                    break;
                case CompressorStyle.Single:
                    bypass_capacity_multi = 1;
                    break;
                case CompressorStyle.TwoStep:
                    bypass_capacity_multi = .67;
                    break;
                case CompressorStyle.Tandem:
                    bypass_capacity_multi = .5;
                    break;
                case CompressorStyle.Variable:
                    bypass_capacity_multi = 1;
                    break;
                default:
                    break;
            }

            // Example: volumes of 0.5 and 0.4, 10 tons, tandem 0.5 and an eerFactor of 0.75 give
            // 1.25 × 10 × 0.5 × 0.75 = 4.69 tons.
            Tons_HGB = volumeLT / volumeET * capacity_tons * bypass_capacity_multi * eerFactor;
        }

        //Calculate SSLines_GetEER()
        private double SSLines_GetEER(double n_ET, double n_CT)//This is EER (C81)
        {
            // r_Temp1 and r_Temp2 drive fixed corrections. With 10 and 15, the first scales num2
            // by 1 + 0.001 × (10 − 20) = 0.99 and the second adds nothing.
            double r_Temp1 = 10;
            double r_Temp2 = 15;
            // Twenty coefficients form two ten-term cubics in n_ET and n_CT: entries 0–9 give the
            // numerator num2 and entries 10–19 the denominator num5. The order of terms below must
            // match the order of the coefficients.
            var f = new List<double>()
            {
                64581.05,
                1524.24,
                -16.37931526,
                16.21082094,
                -2.65650195,
                -1.500758615,
                0.044383118,
                -0.065578327,
                -0.003306646,
                0.000893345,
                272.1434881,
                10.25834062,
                75.94020717,
                0.202274604,
                0.002643793,
                -0.454295665,
                0.00236269,
                -0.003353738,
                0.000337876,
                0.002841115
            };
            double num2 = f[0 + 0] +
                f[0 + 1] * n_ET +
                f[0 + 2] * n_CT +
                f[0 + 3] * n_ET * n_ET +
                f[0 + 4] * n_CT * n_ET +
                f[0 + 5] * n_CT * n_CT +
                f[0 + 6] * n_ET * n_ET * n_ET +
                f[0 + 7] * n_CT * n_ET * n_ET +
                f[0 + 8] * n_ET * n_CT * n_CT +
                f[0 + 9] * n_CT * n_CT * n_CT;
            double num3 = num2 + 0.001 * (r_Temp1 - 20) * num2 + 0.005 * (r_Temp2 - 15) * num2;
            int num4 = 10;
            double num5 = f[num4 + 0] +
                f[num4 + 1] * n_ET +
                f[num4 + 2] * n_CT +
                f[num4 + 3] * n_ET * n_ET +
                f[num4 + 4] * n_CT * n_ET +
                f[num4 + 5] * n_CT * n_CT +
                f[num4 + 6] * n_ET * n_ET * n_ET +
                f[num4 + 7] * n_CT * n_ET * n_ET +
                f[num4 + 8] * n_ET * n_CT * n_CT +
                f[num4 + 9] * n_CT * n_CT * n_CT;
            // The result is the corrected numerator over the denominator. Its only caller here,
            // Hgb, evaluates it at 32 °F and 90 °F.
            return num3 / num5;
        }

        private static List<PipeSize> GetNominalPipeSizes()
        {
            // Builds a fresh list on each call, ordered from the smallest to the largest outside
            // diameter. The sizing loop visits sizes in this order, so each result list comes out
            // smallest first. PipeID_in drives the hydraulics, and ElbowEquivalentLength_ft gives
            // the feet added per fitting.
            return new List<PipeSize>
            {
                new PipeSize
                {
                    Name = "3/8 od",
                    NominalPipeOD_in = 0.375,
                    PipeID_in = 0.311,
                    ElbowEquivalentLength_ft = 0.8
                },
                new PipeSize
                {
                    Name = "1/2 od",
                    NominalPipeOD_in = 0.5,
                    PipeID_in = 0.436,
                    ElbowEquivalentLength_ft = 0.9
                },
                new PipeSize
                {
                    Name = "5/8 od",
                    NominalPipeOD_in = 0.625,
                    PipeID_in = 0.555,
                    ElbowEquivalentLength_ft = 1
                },
                new PipeSize
                {
                    Name = "3/4 od",
                    NominalPipeOD_in = 0.75,
                    PipeID_in = 0.666,
                    ElbowEquivalentLength_ft = 1.2
                },
                new PipeSize
                {
                    Name = "7/8 od",
                    NominalPipeOD_in = 0.875,
                    PipeID_in = 0.785,
                    ElbowEquivalentLength_ft = 1.4
                },
                new PipeSize
                {
                    Name = "1-1/8 od",
                    NominalPipeOD_in = 1.125,
                    PipeID_in = 1.025,
                    ElbowEquivalentLength_ft = 1.7
                },
                new PipeSize
                {
                    Name = "1-3/8 od",
                    NominalPipeOD_in = 1.375,
                    PipeID_in = 1.245,
                    ElbowEquivalentLength_ft = 2.3
                },
                new PipeSize
                {
                    Name = "1-5/8 od",
                    NominalPipeOD_in = 1.625,
                    PipeID_in = 1.481,
                    ElbowEquivalentLength_ft = 2.6
                },
                new PipeSize
                {
                    Name = "2-1/8 od",
                    NominalPipeOD_in = 2.125,
                    PipeID_in = 1.985,
                    ElbowEquivalentLength_ft = 3.3
                },
                new PipeSize
                {
                    Name = "2-5/8 od",
                    NominalPipeOD_in = 2.625,
                    PipeID_in = 2.435,
                    ElbowEquivalentLength_ft = 4.1
                },
                new PipeSize
                {
                    Name = "3-1/8 od",
                    NominalPipeOD_in = 3.125,
                    PipeID_in = 2.945,
                    ElbowEquivalentLength_ft = 5
                },
                new PipeSize
                {
                    Name = "4-1/8 od",
                    NominalPipeOD_in = 4.125,
                    PipeID_in = 3.905,
                    ElbowEquivalentLength_ft = 6.7
                },
                new PipeSize
                {
                    Name = "5-1/8 od",
                    NominalPipeOD_in = 5.125,
                    PipeID_in = 4.875,
                    ElbowEquivalentLength_ft = 8.2
                }
            };
        }

        private void ssLines_Discharge(PipeSize Nominal_d, int Quantity_d, double Length_d, string Refrigerant, string DischargeType, double Tons, double SST, double SCT, double SubCool, double SH, double Tons_HGB, double SST_HGB, double SCT_HGB, out double id_d, out double MinPDoilReturn_d, out double d_i_d, out double Le_d, out double Area_x_d, out double m_ref_d, out double m_ref_per_min_d, out double Pd_d, out double Pd_psia_d, out double dt_d, out double MinTonsOilReturn_d, out double vel_fpmMin_d, out double vel_fpm_d, out double lbs_ref_d)
        {
            // Anything other than HGB is sized as the given type on design conditions. HGB is
            // sized with the bypass tons and temperatures but passed as "Discharge", so MFR uses
            // discharge-gas properties and InsideDiameter applies the discharge oil-return rule.
            if (DischargeType != "HGB")
            {
                LineSize(Nominal_d, Quantity_d, Length_d, Refrigerant, DischargeType, Tons, SST, SCT, SubCool, SH, out id_d, out MinPDoilReturn_d, out d_i_d, out Le_d, out Area_x_d, out m_ref_d, out m_ref_per_min_d, out Pd_d, out Pd_psia_d, out dt_d, out MinTonsOilReturn_d, out vel_fpmMin_d, out vel_fpm_d, out lbs_ref_d);
            }
            else
            {
                LineSize(Nominal_d, Quantity_d, Length_d, Refrigerant, "Discharge", Tons_HGB, SST_HGB, SCT_HGB, SubCool, SH, out id_d, out MinPDoilReturn_d, out d_i_d, out Le_d, out Area_x_d, out m_ref_d, out m_ref_per_min_d, out Pd_d, out Pd_psia_d, out dt_d, out MinTonsOilReturn_d, out vel_fpmMin_d, out vel_fpm_d, out lbs_ref_d);
            }
        }

        private void LiquidLineSize(PipeSize Nominal, int Quantity, double Length, string Refrigerant, string LineType, double Tons, double SST, double SCT, double SubCool, double SH, double VerticalLift, out double ID, out double d_i, out double Le, out double Area_x, out double m_ref, out double m_ref_per_min, out double PD, out double Pd_psia, out double DT, out double vel_fpm, out double SubcoolPerFoot, out double SubcoolForVerticalLift, out double lbs_ref)
        {
            // The oil-return pressure from InsideDiameter stays local; for the Liquid type it is
            // zero.
            InsideDiameter(Nominal, Quantity, Length, LineType, out ID, out double MinPDoilReturn, out d_i, out Le, out Area_x);
            double dh_ll, V_ll, mu_ll, rho_ll, dpdt_ll;
            MFR(Refrigerant, LineType, Tons, SST, SCT, SubCool, SH, out dh_ll, out V_ll, out m_ref, out m_ref_per_min, out mu_ll, out rho_ll, out dpdt_ll);
            double N_Re_ll, vel_ll, v_ref_ll;
            double _;
            // This is the same velocity and Reynolds chain as the gas lines, but it uses liquid
            // properties from MFR and the liquid friction iteration.
            ReynoldNumber(m_ref, V_ll, Area_x, rho_ll, d_i, mu_ll, out v_ref_ll, out vel_ll, out vel_fpm, out N_Re_ll);
            double F_ll;
            LiquidFrictionFactor(N_Re_ll, m_ref, V_ll, d_i, out F_ll, out _);
            Darcy(F_ll, Le, d_i, m_ref, V_ll, dpdt_ll, out PD, out Pd_psia, out DT);
            // rho / 144 turns liquid density into pressure per foot of vertical column, from
            // pounds per square foot to psi. Dividing by the liquid dp/dT turns that into
            // subcooling per foot.
            double SubCool_psia_per_foot = rho_ll / 144;
            SubcoolPerFoot = SubCool_psia_per_foot / dpdt_ll;
            // Example: 0.16 °F/ft × 20 ft of lift, plus 1.5 psi of friction ÷ 3 psi/°F, gives 3.2
            // + 0.5 = 3.7 °F. A negative lift subtracts the column term.
            SubcoolForVerticalLift = VerticalLift * SubcoolPerFoot + Pd_psia / dpdt_ll;
            // The refrigerant charge covers the physical length rather than the equivalent length:
            // cross-section × length ÷ specific volume.
            lbs_ref = Length * Area_x / V_ll;
        }

        private void LiquidFrictionFactor(double N_Re, double m_ref, double V, double d_i, out double F, out double x)
        {
            // Iterates a Colebrook-type relation. x is the right-hand side times √F, so x = 1 at
            // the solution, and multiplying F by (2 − x)² moves it toward that point. eD is a
            // roughness length compared with d_i in feet.
            double eD = 0.000005;
            F = 0.015;
            int num = 0;
            while (true)
            {
                num++;
                x = (1.74 - 2 * (Math.Log10((2 * eD) / d_i + 18.7 / (N_Re * Math.Sqrt(F))))) * Math.Sqrt(F);
                var _2y = Math.Pow(2 - x, 2);
                F *= _2y;
                // The loop stops after 30 passes or once x is within 1E-07 of 1. F then holds its
                // last update, and x the value that ended the loop.
                if (num >= 30)
                {
                    break;
                }
                if (Math.Abs(1 - x) <= 1E-07)
                {
                    return;
                }
            }
        }

        private void LineSize(PipeSize Nominal, int Quantity, double Length, string Refrigerant, string LineType, double Tons, double SST, double SCT, double SubCool, double SH, out double ID, out double MinPDoilReturn, out double d_i, out double Le, out double Area_x, out double m_ref, out double m_ref_per_min, out double PD, out double Pd_psia, out double DT, out double MinTonsOilReturn, out double vel_fpmMin, out double vel_fpm, out double lbs_ref)
        {
            // An HGB line type re-derives the bypass tons and temperatures here with a single-step
            // compressor, regardless of the circuit's style. This test ignores case, but MFR below
            // compares line types exactly.
            if (LineType.ToUpper() == "HGB")
            {
                var ct = CompressorStyle.Single;
                Hgb(Refrigerant, Tons, SST, SCT, SubCool, SH, ct, out double tons, out double sst, out double sct);
                Tons = tons;
                SST = sst;
                SCT = sct;
            }

            // The order is fixed because each step consumes the previous one's outputs: geometry,
            // then mass flow and properties, velocity and Reynolds number, friction factor, and
            // finally the Darcy loss.
            InsideDiameter(Nominal, Quantity, Length, LineType, out ID, out MinPDoilReturn, out d_i, out Le, out Area_x);
            double dh;
            double V;
            double mu;
            double rho;
            double dpdt;
            MFR(Refrigerant, LineType, Tons, SST, SCT, SubCool, SH, out dh, out V, out m_ref, out m_ref_per_min, out mu, out rho, out dpdt);
            double N_Re, vel;
            ReynoldNumber(m_ref, V, Area_x, rho, d_i, mu, out double v_ref, out vel, out vel_fpm, out N_Re);
            double F;
            double num;

            GasFrictionFactor(N_Re, m_ref, V, d_i, out F, out num);
            Darcy(F, Le, d_i, m_ref, V, dpdt, out PD, out Pd_psia, out DT);
            // Reuses the same geometry and properties to find the smallest flow that still reaches
            // MinPDoilReturn per 100 ft. That flow also gives the minimum capacity and velocity
            // for oil return.
            MinTonsOil(MinPDoilReturn, d_i, V, dh, Area_x, rho, mu, out double MinM_REF, out MinTonsOilReturn, out vel_fpmMin);
            // The charge uses the physical length, not the equivalent length.
            lbs_ref = (Length * Area_x) / V;
        }

        private void MFR(string Refrigerant, string LineType, double Tons, double SST, double SCT, double SubCool, double SH, out double dh, out double V, out double m_ref, out double m_ref_per_min, out double mu, out double rho, out double dpdt)
        {
            double _;
            _ = R410A_Psat_Vapor(SST);
            _ = R410A_Psat_Liquid(SCT);
            _ = R410A_Psat_Liquid(SCT);

            // The refrigerating effect dh is the suction vapor enthalpy at SST plus superheat,
            // minus the liquid enthalpy at SCT less subcooling. It sets the mass flow for every
            // line type.
            double CT2 = SCT - SubCool;
            double _hq = R410A_Liquid_Enthalpy(SCT, CT2);
            double CT5 = SST + SH;
            double _hb = R410A_Vapor_Enthalpy(SST, CT5);
            dh = _hb - _hq;
            // The suction entropy, held in enthalpyCT7, is carried to SCT to get the isentropic
            // enthalpy, and the 75 % efficiency enlarges the rise. For example, 120 and 135 give
            // 120 + 15 / 0.75 = 140.
            double enthalpyCT7 = R410A_Vapor_Entropy(SST, CT5);
            double isentropicEfficiency = .75;
            double isentropicEnthalpy = R410A_VaporEnthalpyFromEntropy(SCT, enthalpyCT7);
            double dischargeEnthalpy = _hb + (isentropicEnthalpy - _hb) / isentropicEfficiency;
            // rho_CT31 holds the value returned for SCT and the discharge enthalpy. It is passed
            // as the actual temperature to the discharge density and viscosity fits.
            double rho_CT31 = R410A_Vapor_TempFromTsatandH(SCT, dischargeEnthalpy);

            // HGB and Discharge share the superheated discharge state at SCT. Suction uses SST
            // with superheat, and Liquid uses SCT with the subcooled temperature. These
            // comparisons are case-sensitive.
            if (LineType == "HGB")
            {
                V = 1 / R410A_Vapor_Density(SCT, rho_CT31);
                mu = (R410A_MuVapor(SCT, rho_CT31) / 3600);
                dpdt = R410A_Vapor_DPDT(SCT);
            }
            else if (LineType == "Discharge")
            {
                V = 1 / R410A_Vapor_Density(SCT, rho_CT31);
                mu = (R410A_MuVapor(SCT, rho_CT31) / 3600);
                dpdt = R410A_Vapor_DPDT(SCT);
            }
            else if (LineType == "Suction")
            {
                V = 1 / R410A_Vapor_Density(SST, CT5);
                mu = (R410A_MuVapor(SST, CT5) / 3600);
                dpdt = R410A_Vapor_DPDT(SST);
            }
            else if (LineType == "Liquid")
            {
                V = 1 / R410A_Liquid_Density(SCT, CT2);
                mu = (R410A_MuLiquid(SCT, CT2) / 3600);
                dpdt = R410A_Liquid_DPDT(CT2);
            }
            else
            {
                // Any other line type gives zero volume, viscosity and slope. rho = 1 / 0 then
                // evaluates to positive infinity in double arithmetic rather than throwing.
                V = 0;
                mu = 0;
                dpdt = 0;
            }
            rho = 1 / V;
            // Tons × 12000 Btu/h per ton ÷ dh ÷ 3600 gives mass flow per second. For example, 10
            // tons with a dh of 80 gives 120000 / 80 = 1500 per hour, which is 0.417 per second or
            // 25 per minute.
            m_ref = Tons * 12000 / dh / 3600;
            m_ref_per_min = m_ref * 60;
        }

        private double R410A_VaporEnthalpyFromEntropy(double Tsat, double Entropy_Vapor)
        {
            // The property fits that follow are polynomials in saturated temperature and, where
            // taken, a second state value. Most cap Tsat at 155, so larger inputs evaluate at 155;
            // the second argument is never capped.
            if (Tsat > 155) Tsat = 155;
            return 148.562612 - (0.390506294 * Tsat) - (0.000258758154 * Math.Pow(Tsat, 2)) - (332.690424 * Entropy_Vapor) + (907.426703 * Math.Pow(Entropy_Vapor, 2)) + (1.40603796 * Tsat * Entropy_Vapor);
        }

        /// <summary>
        /// Gives the value MFR stores in rho_CT31 from saturated temperature and discharge
        /// enthalpy. It uses a fourth-order polynomial in each input with cross terms.
        /// </summary>
        private double R410A_Vapor_TempFromTsatandH(double Tsat, double Enthalpy_Vapor)
        {
            if (Tsat > 155) Tsat = 155;
            return 5166.89064 + (7.02084955 * Tsat) + (0.160462417 * Math.Pow(Tsat, 2)) - (0.00141652967 * Math.Pow(Tsat, 3)) - (0.0000000238970019 * Math.Pow(Tsat, 4)) - (96.3288363 * Enthalpy_Vapor) + (0.603901054 * Math.Pow(Enthalpy_Vapor, 2)) - (0.00146462359 * Math.Pow(Enthalpy_Vapor, 3)) + (0.00000109952073 * Math.Pow(Enthalpy_Vapor, 4)) - (0.00889462432 * Tsat * Enthalpy_Vapor) - (0.000387602394 * Tsat * Math.Pow(Enthalpy_Vapor, 2)) + (0.0000013189641 * Tsat * Math.Pow(Enthalpy_Vapor, 3)) - (0.00241227134 * Math.Pow(Tsat, 2) * Enthalpy_Vapor) + (0.0000126410817 * Math.Pow(Tsat, 2) * Math.Pow(Enthalpy_Vapor, 2)) - (0.0000000227434375 * Math.Pow(Tsat, 2) * Math.Pow(Enthalpy_Vapor, 3)) + (0.0000208065460 * Math.Pow(Tsat, 3) * Enthalpy_Vapor) - (0.000000102347133 * Math.Pow(Tsat, 3) * Math.Pow(Enthalpy_Vapor, 2)) + (0.000000000169614208 * Math.Pow(Tsat, 3) * Math.Pow(Enthalpy_Vapor, 3));
        }

        /// <summary>
        /// Liquid enthalpy at the subcooled temperature; MFR subtracts it from the suction vapor
        /// enthalpy to get dh.
        /// </summary>
        private double R410A_Liquid_Enthalpy(double Tsat, double Tactual)
        {
            if (Tsat > 155) Tsat = 155;
            return 74.771644 - (0.0062116273 * Tsat) - (0.000181988285 * Math.Pow(Tsat, 2)) + (0.00000561257551 * Math.Pow(Tsat, 3)) - (0.0000000313903414 * Math.Pow(Tsat, 4)) + (0.356854332 * Tactual) + (0.000215172953 * Math.Pow(Tactual, 2)) - (0.00000471184088 * Math.Pow(Tactual, 3)) + (0.000000046357422 * Math.Pow(Tactual, 4));
        }

        /// <summary>
        /// Unlike the enthalpy and transport fits, this one has no 155 cap.
        /// </summary>
        private double R410A_Psat_Liquid(double Tsat)
        {
            return 63.1284235 + (1.29514905 * Tsat) + (0.0101607415 * Math.Pow(Tsat, 2)) + (0.0000326482181 * Math.Pow(Tsat, 3)) + (0.0000000993654348 * Math.Pow(Tsat, 4)) - (0.000000000608404595 * Math.Pow(Tsat, 5)) + (0.00000000000248355351 * Math.Pow(Tsat, 6));
        }

        /// <summary>
        /// Vapor enthalpy at the superheated suction state; MFR uses it both for dh and as the
        /// starting point of the compression step.
        /// </summary>
        private double R410A_Vapor_Enthalpy(double Tsat, double Tactual)
        {
            if (Tsat > 155) Tsat = 155;
            return 178.465722 - (0.143145363 * Tsat) - (0.00320015842 * Math.Pow(Tsat, 2)) - (9.22559614E-05 * Math.Pow(Tsat, 3)) - (1.22148935E-06 * Math.Pow(Tsat, 4)) - (1.12931497E-08 * Math.Pow(Tsat, 5)) + (0.237989408 * Tactual) - (0.00130476434 * Math.Pow(Tactual, 2)) + (4.31980083E-05 * Math.Pow(Tactual, 3)) - (6.086719E-07 * Math.Pow(Tactual, 4)) + (2.85359913E-09 * Math.Pow(Tactual, 5)) + (0.00419355443 * Tsat * Tactual) - (0.00017302518 * Tsat * Math.Pow(Tactual, 2)) + (3.21310472E-06 * Tsat * Math.Pow(Tactual, 3)) - (1.87969433E-08 * Tsat * Math.Pow(Tactual, 4)) + (0.000222000618 * Math.Pow(Tsat, 2) * Tactual) - (6.07633913E-06 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2)) + (4.72274207E-08 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 3)) + (5.27512983E-12 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 4)) + (4.62490905E-06 * Math.Pow(Tsat, 3) * Tactual) - (5.50975207E-08 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 2)) - (3.26567792E-11 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 3)) + (2.68874759E-14 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 4)) + (3.66711172E-08 * Math.Pow(Tsat, 4) * Tactual) + (1.1123227E-11 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 2)) + (3.95557171E-14 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 3)) - (9.24819048E-17 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 4));
        }

        /// <summary>
        /// Vapor entropy at the suction state. MFR carries this value to SCT through
        /// R410A_VaporEnthalpyFromEntropy.
        /// </summary>
        private double R410A_Vapor_Entropy(double Tsat, double Tactual)
        {
            if (Tsat > 155) Tsat = 155;
            return 0.441126575 - (0.000808907826 * Tsat) - (4.25213593E-06 * Math.Pow(Tsat, 2)) - (1.6075184E-07 * Math.Pow(Tsat, 3)) - (2.07354332E-09 * Math.Pow(Tsat, 4)) - (1.84012053E-11 * Math.Pow(Tsat, 5)) + (0.000518344829 * Tactual) - (3.0437026E-06 * Math.Pow(Tactual, 2)) + (7.75472063E-08 * Math.Pow(Tactual, 3)) - (1.04471843E-09 * Math.Pow(Tactual, 4)) + (4.818288E-12 * Math.Pow(Tactual, 5)) + (8.00373324E-06 * Tsat * Tactual) - (3.0375736E-07 * Tsat * Math.Pow(Tactual, 2)) + (5.45321931E-09 * Tsat * Math.Pow(Tactual, 3)) - (3.14729126E-11 * Tsat * Math.Pow(Tactual, 4)) + (3.83777317E-07 * Math.Pow(Tsat, 2) * Tactual) - (1.02376878E-08 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2)) + (7.86597796E-11 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 3)) + (8.33083688E-15 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 4)) + (7.8111294E-09 * Math.Pow(Tsat, 3) * Tactual) - (9.19222017E-11 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 2)) - (5.04671362E-14 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 3)) + (4.11320667E-17 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 4)) + (6.06312111E-11 * Math.Pow(Tsat, 4) * Tactual) + (1.77281618E-14 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 2)) + (5.91042862E-17 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 3)) - (1.39940974E-19 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 4));
        }

        /// <summary>
        /// The raw viscosity fit; callers divide it by 3600 before forming the Reynolds number.
        /// </summary>
        private double R410A_MuVapor(double Tsat, double Tactual)
        {
            if (Tsat > 155) Tsat = 155;
            return 0.0251621141 + (3.58590997E-06 * Tsat) + (1.07606296E-06 * Math.Pow(Tsat, 2)) + (8.27313404E-08 * Math.Pow(Tsat, 3)) + (2.05202424E-09 * Math.Pow(Tsat, 4)) + (2.88306098E-11 * Math.Pow(Tsat, 5)) + (2.55289013E-13 * Math.Pow(Tsat, 6)) + (5.96816099E-05 * Tactual) + (4.33276185E-07 * Math.Pow(Tactual, 2)) - (3.89164724E-08 * Math.Pow(Tactual, 3)) + (1.11698779E-09 * Math.Pow(Tactual, 4)) - (1.28345403E-11 * Math.Pow(Tactual, 5)) + (5.09740283E-14 * Math.Pow(Tactual, 6)) - (1.17831123E-06 * Tsat * Tactual) + (1.50165666E-07 * Tsat * Math.Pow(Tactual, 2)) - (5.66919843E-09 * Tsat * Math.Pow(Tactual, 3)) + (8.19986631E-11 * Tsat * Math.Pow(Tactual, 4)) - (3.94331098E-13 * Tsat * Math.Pow(Tactual, 5)) - (1.94761402E-07 * Math.Pow(Tsat, 2) * Tactual) + (1.0505842E-08 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2)) - (2.03556603E-10 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 3)) + (1.22863287E-12 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 4)) + (1.102228E-16 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 5)) - (8.35616954E-09 * Math.Pow(Tsat, 3) * Tactual) + (2.37454578E-10 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 2)) - (1.88999314E-12 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 3)) - (1.12130911E-15 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 4)) + (1.07296212E-18 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 5)) - (1.19174919E-10 * Math.Pow(Tsat, 4) * Tactual) + (1.60920384E-12 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 2)) + (1.6801592E-15 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 3)) + (4.38924383E-19 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 4)) - (4.99580142E-21 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 5)) - (1.04315308E-12 * Math.Pow(Tsat, 5) * Tactual) + (6.61605262E-16 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 2)) - (6.30255718E-18 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 3)) + (1.24002294E-20 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 4)) - (2.57628599E-24 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 5));
        }

        /// <summary>
        /// Saturation pressure slope for vapor. Darcy divides the pressure loss by it to express
        /// the loss as saturated temperature drop.
        /// </summary>
        private double R410A_Vapor_DPDT(double Tsat)
        {
            if (Tsat > 155) Tsat = 155;
            return 1.28453169 + (0.0201190507 * Tsat) + (0.000131211857 * Math.Pow(Tsat, 2)) - (0.000000389211499 * Math.Pow(Tsat, 3)) + (0.00000000312881753 * Math.Pow(Tsat, 4));
        }

        /// <summary>
        /// Liquid density at the subcooled state. MFR takes its reciprocal as the liquid specific
        /// volume, and LiquidLineSize uses the density for the column term.
        /// </summary>
        private double R410A_Liquid_Density(double Tsat, double Tactual)
        {
            if (Tsat > 155) Tsat = 155;
            return 77.3336489 - (0.00285617669 * Tsat) - (0.00202722672 * Math.Pow(Tsat, 2)) + (0.000157627334 * Math.Pow(Tsat, 3)) - (3.03411726E-06 * Math.Pow(Tsat, 4)) - (0.120540737 * Tactual) - (0.00176698713 * Math.Pow(Tactual, 2)) - (0.000182234065 * Math.Pow(Tactual, 3)) - (4.70266218E-06 * Math.Pow(Tactual, 4)) + (0.00329816555 * Tsat * Tactual) + (0.000491370499 * Tsat * Math.Pow(Tactual, 2)) + (1.67628371E-05 * Tsat * Math.Pow(Tactual, 3)) - (0.000456958897 * Math.Pow(Tsat, 2) * Tactual) - (2.22210399E-05 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2)) - (1.60948776E-09 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 3)) + (1.30358296E-05 * Math.Pow(Tsat, 3) * Tactual) + (2.72014852E-09 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 2)) - (3.36164758E-12 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 3));
        }

        /// <summary>
        /// The raw liquid viscosity fit, divided by 3600 in MFR like the vapor one.
        /// </summary>
        private double R410A_MuLiquid(double Tsat, double Tactual)
        {
            if (Tsat > 155) Tsat = 155;
            return 0.500717924 + (0.000100657057 * Tsat) - (8.02190485E-06 * Math.Pow(Tsat, 2)) + (2.23469449E-07 * Math.Pow(Tsat, 3)) - (0.0035352736 * Tactual) + (3.69292754E-06 * Math.Pow(Tactual, 2)) - (4.00017014E-07 * Math.Pow(Tactual, 3)) + (1.57677883E-05 * Tsat * Tactual) + (9.1331542E-07 * Tsat * Math.Pow(Tactual, 2)) - (7.51917121E-07 * Math.Pow(Tsat, 2) * Tactual) - (7.83908638E-11 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2));
        }

        /// <summary>
        /// The liquid slope is evaluated at the subcooled temperature. It turns the liquid friction
        /// loss and column pressure into degrees of subcooling.
        /// </summary>
        private double R410A_Liquid_DPDT(double Tsat)
        {
            if (Tsat > 155) Tsat = 155;
            return 1.2906682 + (0.02023137 * Tsat) + (0.000122146441 * Math.Pow(Tsat, 2)) - (0.000000211714687 * Math.Pow(Tsat, 3)) + (0.00000000221798542 * Math.Pow(Tsat, 4));
        }

        private void Darcy(double F, double Le, double d_i, double m_ref, double V, double dpdt, out double PD, out double Pd_psia, out double DT)
        {
            // Here eD is a 100 ft reference length, not roughness. PD is the loss per 100 ft of
            // equivalent length in psi, with the / 144 turning pounds per square foot into psi.
            // The bracket is Darcy–Weisbach with velocity written as 4·m·V / (π·d²).
            double eD = 100;
            double g = 32.17;
            double pi = 3.14159;
            PD = F * ((eD / Math.Pow(d_i, 5)) * ((16 * Math.Pow(m_ref, 2) * V) / (2 * g * Math.Pow(pi, 2)))) / 144;
            // Scales the loss to the actual equivalent length and then converts it to saturated
            // temperature loss. For example, PD 0.5 with Le 60 gives 0.3 psi, and a slope of 3
            // psi/°F gives 0.1 °F.
            Pd_psia = (Le / eD) * PD;
            DT = Pd_psia / dpdt;
        }

        private void InsideDiameter(PipeSize Nominal, int Quantity, double Length, string LineType, out double ID, out double MinPDoilReturn, out double d_i, out double Le, out double Area_x)
        {
            // ID stays in inches for the oil-return rules, while d_i and Area_x are in feet for
            // the flow math.
            ID = Nominal.PipeID_in;
            d_i = ID / 12;
            double LeLRElbows = SSLines_leLRElbows(Nominal);
            double LeElbows = Quantity * LeLRElbows;
            // The equivalent length adds each fitting's elbow allowance. For example, 50 ft of
            // 1-1/8 pipe with 4 fittings gives 50 + 4 × 1.7 = 56.8 ft.
            Le = Length + LeElbows;
            Area_x = Math.PI * Math.Pow(d_i, 2) / 4;
            MinPDoilReturn = 0;

            // Discharge and HGB take a power law in ID plus 5 %, and suction takes a step at 2
            // inches of ID. Any other type, such as Liquid, keeps zero.
            if (LineType.ToUpper() == "DISCHARGE"
             || LineType.ToUpper() == "HGB")
            {
                double eRe = 0.05;
                MinPDoilReturn = 0.245798122 * Math.Pow(ID, -0.399635773) * (1 + eRe);
            }
            else if (LineType.ToUpper() == "SUCTION")
            {
                if (ID < 2)
                {
                    MinPDoilReturn = 0.35;
                }
                else
                {
                    MinPDoilReturn = 0.2;
                }
            }
        }

        /// <summary>
        /// Returns the per-fitting equivalent feet straight from the size table.
        /// </summary>
        double SSLines_leLRElbows(PipeSize pipe)
        {
            return pipe.ElbowEquivalentLength_ft;
        }

        private void MinTonsOil(double MinPDoilReturn, double d_i, double V, double dh, double Area_x, double rho, double mu, out double MinM_REF, out double MinTonsOilReturn, out double vel_fpmMin)
        {
            // Inverts Darcy for mass flow with the target loss per 100 ft fixed: m =
            // √(PD·144·d⁵·2gπ² / (F·100·16·V)). Tons then follow as m·3600·dh / 12000, the reverse
            // of MFR.
            double F = 0.05;
            double g = 32.17;
            double eLD = 100;

            int num = 0;
            double lastF = F;
            double ratio;
            while (true)
            {
                num = num + 1;
                MinM_REF = Math.Sqrt(MinPDoilReturn * 144 / (F * (eLD / Math.Pow(d_i, 5))) * (2 * g * Math.Pow(Math.PI, 2)) / (16 * V));
                MinTonsOilReturn = (MinM_REF * 3600 * dh) / 12000;

                // The friction factor at the new flow replaces F, and F is then scaled by 1 +
                // (previous F − new F). The loop ends when that ratio is within 1E-07 of 1 or
                // after 100 passes, and the outputs come from the last pass. vel_fpmMin is the
                // velocity at that minimum flow.
                ReynoldNumber(MinM_REF, V, Area_x, rho, d_i, mu, out double v_ref, out double vel, out vel_fpmMin, out double N_Re);
                GasFrictionFactor(N_Re, MinM_REF, V, d_i, out F, out double x);
                ratio = 1 + (lastF - F);
                lastF = F;
                F = F * ratio;

                if (num >= 100)
                {
                    break;
                }

                if (Math.Abs(1 - ratio) <= 1E-07)
                {
                    break;
                }
            }
        }

        private void ReynoldNumber(
            double m_ref,
            double V,
            double Area_x,
            double rho,
            double d_i,
            double mu,
            out double v_ref,
            out double vel,
            out double vel_fpm,
            out double N_Re)
        {
            // v_ref is the volumetric flow, mass × specific volume. vel divides it by the
            // cross-section, and vel_fpm scales per-second to per-minute. N_Re = ρ·vel·d / μ needs
            // μ on the same per-second basis, which MFR supplies by dividing by 3600.
            v_ref = m_ref * V;
            vel = v_ref / Area_x;
            vel_fpm = vel * 60;
            N_Re = (rho * vel * d_i) / mu;
        }

        private void GasFrictionFactor(double N_Re, double m_ref, double V, double d_i, out double F, out double x)
        {
            // Uses the same Colebrook-type update as the liquid version, but it is seeded at 0.02
            // and allowed 100 passes. It stops when (2 − x)² and x agree within 1E-07, since both
            // approach 1 at the solution.
            double eD = 0.000005;
            F = .02;    //D15

            int num = 0;

            while (true)
            {
                num = num + 1;
                x = (1.74 - 2 * (Math.Log10(2 * eD / d_i + 18.7 / (N_Re * Math.Sqrt(F))))) * Math.Sqrt(F);
                double _2y = Math.Pow(2 - x, 2);
                F = F * _2y;

                if (num >= 100)
                {
                    break;
                }

                if (Math.Abs(_2y - x) <= 1E-07)
                {
                    break;
                }
            }
        }

        private double R410A_Vapor_Density(double Tsat, double Tactual)
        {
            // Has no Tsat cap. Callers take the reciprocal of this value as specific volume.
            return 1.03138091 + 0.0233204799 * Tsat
                + 0.000756715872 * Math.Pow(Tsat, 2)
                + 4.54161088E-05 * Math.Pow(Tsat, 3)
                + 1.12530743E-06 * Math.Pow(Tsat, 4)
                + 1.52827935E-08 * Math.Pow(Tsat, 5)
                + 1.33349786E-10 * Math.Pow(Tsat, 6)
                - 0.00295606363 * Tactual + 0.000246626746 * Math.Pow(Tactual, 2)
                - 2.06863004E-05 * Math.Pow(Tactual, 3) + 5.91645964E-07 * Math.Pow(Tactual, 4)
                - 6.78844648E-09 * Math.Pow(Tactual, 5) + 2.69380055E-11 * Math.Pow(Tactual, 6)
                - 0.000718408225 * Tsat * Tactual + 8.06558552E-05 * Tsat * Math.Pow(Tactual, 2)
                - 3.01815809E-06 * Tsat * Math.Pow(Tactual, 3) + 4.34777372E-08 * Tsat * Math.Pow(Tactual, 4)
                - 2.08535338E-10 * Tsat * Math.Pow(Tactual, 5) - 0.000105646248 * Math.Pow(Tsat, 2) * Tactual
                + 5.61726986E-06 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2)
                - 1.08117898E-07 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 3)
                + 6.49879575E-10 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 4)
                + 5.67715034E-14 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 5)
                - 4.49429617E-06 * Math.Pow(Tsat, 3) * Tactual + 1.2664133E-07 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 2)
                - 1.00241223E-09 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 3) - 5.73882395E-13 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 4)
                + 5.51757069E-16 * Math.Pow(Tsat, 3) * Math.Pow(Tactual, 5)
                - 6.40384292E-08 * Math.Pow(Tsat, 4) * Tactual + 8.50140213E-10 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 2)
                + 9.02492463E-13 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 3)
                + 7.70554354E-17 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 4)
                - 2.39101506E-18 * Math.Pow(Tsat, 4) * Math.Pow(Tactual, 5)
                - 5.43415219E-10 * Math.Pow(Tsat, 5) * Tactual + 3.05525553E-13 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 2)
                - 3.16432842E-15 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 3)
                + 6.47115113E-18 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 4)
                - 1.68081033E-21 * Math.Pow(Tsat, 5) * Math.Pow(Tactual, 5);
        }

        private double R410A_Psat_Vapor(double Tsat)
        {
            // Has no Tsat cap; HGBdata subtracts 14.696 from this result to get gauge pressure.
            return 62.7989952 + (1.28792558 * Tsat) + (0.010664462 * Math.Pow(Tsat, 2)) + (0.0000236028054 * Math.Pow(Tsat, 3)) + (0.000000102800647 * Math.Pow(Tsat, 4));
        }
    }
}
