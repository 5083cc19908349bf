/*
 * Sizes one circuit's refrigerant lines by testing every nominal pipe size and keeping each size
 * whose flow meets the velocity, pressure-drop and oil-return limits for that line.
 * CalculateRefrigerantPipes first adds trap elbows for vertical lift. For each size it then sends
 * the suction and discharge (reheat or hot gas bypass) lines through LineSize and the liquid line
 * through LiquidLineSize. Both chain the same steps: InsideDiameter gives bore, equivalent length
 * and area; MFR gives mass flow and fluid properties; ReynoldNumber gives velocity; a
 * friction-factor iteration and Darcy give pressure and temperature loss; and, for vapor lines,
 * MinTonsOil solves back for the smallest load that still returns oil. Fluid properties come from
 * polynomial curve fits in saturation and actual temperature, and accepted sizes are collected
 * smallest first into a RefrigerationPipingPackage and rounded unless the caller opts out.
 */
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Calculations related to piping for refrigeration
    /// </summary>
    internal sealed class RefrigerationPiping
    {

        private const bool FixE4Bugs = false;

        private const bool UseNewRefrigerantEngine = false;

        /// <summary>
        /// Assigned on each CalculateRefrigerantPipes call with a FluidPoint for the input
        /// refrigerant at SET; inside that method a string local named Refrigerant shadows this
        /// field, which is why the assignment is written this.Refrigerant.
        /// </summary>
        private FluidPoint Refrigerant;

        /// <summary>
        /// Calculates refrigerant piping sizes based on line sizing data.
        /// </summary>
        /// <param name="data">Line sizing input data containing refrigerant, capacity,
        /// temperatures, and pipe lengths/elbows</param>
        /// <param name="skipRounding">If true, skips rounding of values (for testing purposes)</param>
        /// <returns>A package containing all calculated refrigerant pipe sizes and their
        /// characteristics</returns>
        public RefrigerationPipingPackage CalculateRefrigerantPipes(LineSizingData data, bool skipRounding = false)
        {
            // Suction and liquid lists are always required, while reheat and HGB are flagged from
            // the input; every list starts empty and is filled only with sizes that pass their
            // checks in the loop below.
            RefrigerationPipingPackage returnPackage = new RefrigerationPipingPackage { SuctionLineRequired = true, LiquidLineRequired = true, ReheatLineRequired = data.IsReheat, HgbLineRequired = data.IsHGB, VerticalLift = data.VerticalRise, IsSuctionFlowUp = data.IsSuctionFlowUp, };

            double Capacity_Tons = data.CapacityCircuit_Tons;
            double SET = data.SET;
            double SCT = data.SCT;
            double Superheat = data.Superheat;
            double Subcooling = data.Subcooling;
            // HGB sizing is chosen only when the unit has hot gas bypass and no reheat; with both,
            // or with neither, the discharge-gas branch is used, e.g. IsHGB true and IsReheat true
            // gives Discharge.
            string DischargeType = (data.IsHGB && !data.IsReheat) ? "HGB" : "Discharge"; // default to discharge if not HGB
            string Refrigerant = data.Refrigerant.ToString();
            this.Refrigerant = new FluidPoint(data.Refrigerant, FluidPointInputOption.SatCondensingTempF, data.SET, 1);

            double VerticalLift = data.VerticalRise;

            int SuctionLineElbowQty = data.SuctionLineElbowQty;
            int DischargeLineElbowQty = data.DischargeLineElbowQty;
            int LiquidLineElbowQty = data.LiquidLineElbowQty;

            double DischargeLineLength = data.DischargeLineLength;
            double SuctionLineLength = data.SuctionLineLength;
            double LiquidLineLength = data.LiquidLineLength;

            // Error if Vertical Lift > Line Length
            if (VerticalLift > DischargeLineLength || VerticalLift > SuctionLineLength || VerticalLift > LiquidLineLength)
            {
                // Runs before any sizing: a rise greater than any one of the three lengths aborts
                // the call, while a rise equal to a length is allowed, e.g. a 30 ft rise with a 25
                // ft liquid line throws.
                throw new NotImplementedException("Vertical Lift must not exceed line length.");
            }

            /////////////////// S S  L I N E S  V E R T I C A L - L I F T I N G ///////////////////
            // Number of Suction-Line P-Traps to Calculate
            int SuctionLineTrapQty = 0;
            int DischargeLineTrapQty = 0;
            // The with-traps counts start equal to the entered elbows, so a line that no trap
            // branch touches is sized on its own fittings only; each trap below adds three elbows.
            int SuctionLineElbowQtyWithTraps = SuctionLineElbowQty;
            int DischargeLineElbowQtyWithTraps = DischargeLineElbowQty;

            // Vertical Lift Settings
            double TrapVerticalLiftDistance = 20;
            // Rise per trap in feet: 20 for the flow-up suction line, 12 for heat-pump lines (the
            // discharge line in flow-up, the suction line otherwise) and 10 for the non-flow-up
            // discharge line.
            double TrapVerticalLiftDistanceSuctionFlowup = 12;
            double TrapVerticalLiftDistanceDischargeFlowup = 10;

            // Suction Line Calculations: Deterimne If Trap is Required and Add Extra Elbows to Calculation
            if (data.IsSuctionFlowUp)
            {
                // Truncating 1 + rise/20 gives 1 trap for a rise from 0 up to just under 20 ft; 25
                // ft gives 2.25, so 2 traps and 6 extra elbows.
                SuctionLineTrapQty = (int)Math.Truncate(1 + VerticalLift / TrapVerticalLiftDistance);
                SuctionLineElbowQtyWithTraps = SuctionLineElbowQty + 3 * SuctionLineTrapQty;

                if (data.IsHeatPump)
                {
                    // Heat pumps in flow-up also trap the discharge line, one per 12 ft plus one,
                    // e.g. 25 ft gives trunc(3.08) = 3 traps and 9 extra elbows.
                    DischargeLineTrapQty = (int)Math.Truncate(1 + VerticalLift / TrapVerticalLiftDistanceSuctionFlowup);
                    DischargeLineElbowQtyWithTraps = DischargeLineElbowQty + 3 * DischargeLineTrapQty;
                }
            }
            else if (!data.IsSuctionFlowUp && data.IsHeatPump)
            {
                // Without flow-up, a heat pump traps the suction line at the 12 ft spacing instead
                // of 20, e.g. 25 ft gives 3 traps rather than 2.
                SuctionLineTrapQty = (int)Math.Truncate(1 + VerticalLift / TrapVerticalLiftDistanceSuctionFlowup);
                SuctionLineElbowQtyWithTraps = SuctionLineElbowQty + 3 * SuctionLineTrapQty;
            }

            // Add Discharge Line Traps
            if (DischargeType == "Discharge" && !data.IsSuctionFlowUp)
            {
                // Applies only when the line carries discharge gas and suction does not flow up,
                // so an HGB-only unit gets no discharge traps here; 25 ft gives trunc(3.5) = 3
                // traps.
                DischargeLineTrapQty = (int)Math.Truncate(1 + VerticalLift / TrapVerticalLiftDistanceDischargeFlowup);
                DischargeLineElbowQtyWithTraps = DischargeLineElbowQty + 3 * DischargeLineTrapQty;
            }

            // Flip vertical lift direction for suction flowup
            if (data.IsSuctionFlowUp)
            {
                // The sign flip comes after the trap counts, so traps always use the entered rise;
                // only LiquidLineSize and the liquid pipes' MinimumVelocity_fpm see the negative
                // value, where it makes the liquid head term subtract instead of add.
                VerticalLift = -VerticalLift;
            }

            /////////////////// I T E R A T I O N   L O O P I N G  S T A R T   ///////////////////
            // LOOP Over All Piping Sizes; Check Every Nominal Diameter Against the Criteria
            int Loop = 0;
            // Each nominal size is tested on its own for every line type, smallest first, so one
            // size can land in several result lists and each list keeps every passing size rather
            // than a single choice.
            foreach (var Size in GetNominalPipeSizes())
            {
                Loop++;

                string dm_d = Size.Name;
                string dm_s = Size.Name;
                string dm_l = Size.Name;

                double Nominal_d = Size.NominalOuterDiameter_in;
                double Nominal_s = Size.NominalOuterDiameter_in;
                double Nominal_l = Size.NominalOuterDiameter_in;

                string Label1 = string.Empty;
                string Label2 = string.Empty;
                string Label3 = string.Empty;
                string Label4 = string.Empty;
                string Label5 = string.Empty;

                // Calculate HGB Data
                double Tons_HGB;
                double SST_HGB;
                double SCT_HGB;
                double SSP_HGB;
                double SCP_HGB;
                // These inputs do not depend on Size, so each pass yields the same Tons_HGB,
                // SST_HGB and SCT_HGB; when DischargeType is Discharge they simply echo the design
                // capacity, SET and SCT.
                this.HGBdata(DischargeType, Refrigerant, Capacity_Tons, SET, SCT, Subcooling, Superheat,
                             data.CompressorStyle, out Tons_HGB, out SST_HGB, out SCT_HGB,
                             Label1, Label2, Label3, out SSP_HGB, out SCP_HGB, Label4, Label5);

                //////////////////// D I S C H A R G E   L I N E S **************
                // Reheat & HGB Lines
                double Id_d;
                double MPoilR_d;
                double d_i_d;
                double Le_d;
                double Area_x_d;
                double m_ref_d;
                double m_ref_perMin_d;
                double Pd_d;
                double Pd_psia_d;
                double dt_d;

                // Discharge, reheat and HGB lines share this sizing and use the trap-adjusted
                // discharge elbow count; with HGB the line is sized on the bypass tonnage and
                // saturation temperatures instead of the design ones.
                this.ssLines_Discharge(Size, DischargeLineElbowQtyWithTraps, DischargeLineLength, Refrigerant,
                                       DischargeType, Capacity_Tons, SET, SCT, Subcooling, Superheat, Tons_HGB,
                                       SST_HGB, SCT_HGB, out Id_d, out MPoilR_d, out d_i_d, out Le_d, out Area_x_d,
                                       out m_ref_d, out m_ref_perMin_d, out Pd_d, out Pd_psia_d, out dt_d,
                                       out double MinTonsOilReturn_d, out double vel_fpmMin_d, out double Vel_fpm_d,
                                       out double lbs_ref_d);

                ////////////////// S U C T I O N   L I N E S ***************
                double Id_s;
                double MPoilR_s;
                double d_i_s;
                double Le_s;
                double Area_x_s;
                double m_ref_s;
                double m_ref_perMin_s;
                double Pd_psia_s;
                double Pd_s;
                double dt_s;
                double MinTonsOilReturn_s;
                double MinVelocity;
                double Vel_fpm_s;
                double lbs_ref_s;

                // Suction is sized at design capacity with the trap-adjusted elbow count; the
                // oil-return minimum it returns is compared with MinCapacity_Tons below.
                this.LineSize(Size, SuctionLineElbowQtyWithTraps, SuctionLineLength, Refrigerant, "Suction",
                              Capacity_Tons, SET, SCT, Subcooling, Superheat, out Id_s, out MPoilR_s, out d_i_s, out Le_s,
                              out Area_x_s, out m_ref_s, out m_ref_perMin_s, out Pd_s, out Pd_psia_s, out dt_s,
                              out MinTonsOilReturn_s, out MinVelocity, out Vel_fpm_s, out lbs_ref_s);

                ////////////////// L I Q U I D   L I N E S ***************
                double Id_l;
                double d_i_l;
                double Le_l;
                double Area_x_l;
                double m_ref_l;
                double m_ref_perMin_l;
                double PD_l;
                double Pd_psia_l;
                double DT_l;
                double SubCoolPerFoot_l;
                double SubCoolings_for_Liquid_Line_Sizing_l;
                double lbs_ref_l;
                double vel_fpmL;

                // The liquid line uses the entered elbow count without trap elbows, plus the
                // signed lift, which feeds the subcooling-for-lift result.
                this.LiquidLineSize(Size, LiquidLineElbowQty, LiquidLineLength, Refrigerant, "Liquid", Capacity_Tons, SET, SCT,
                                    Subcooling, Superheat, VerticalLift, out Id_l, out d_i_l, out Le_l, out Area_x_l, out m_ref_l,
                                    out m_ref_perMin_l, out PD_l, out Pd_psia_l, out DT_l, out vel_fpmL, out SubCoolPerFoot_l,
                                    out SubCoolings_for_Liquid_Line_Sizing_l, out lbs_ref_l);

                // Loop Designation
                double MaxVelocityCompressor = 1000;
                double MinCapacity_Tons;

                // With flow-up, the capacity checked against the oil-return minimum is scaled by
                // compressor style, e.g. a 10 ton three-stage scroll is checked at 5 tons and a
                // single-stage at 6.7 tons; any unlisted style throws.
                if (data.IsSuctionFlowUp)
                {
                    switch (data.CompressorStyle)
                    {
                        case CompressorStyle.NonStageScroll:
                            MinCapacity_Tons = Capacity_Tons;
                            break;
                        case CompressorStyle.DCSingleScrollStage:
                            MinCapacity_Tons = 0.67 * Capacity_Tons;
                            break;
                        case CompressorStyle.DCThreeStageScroll:
                            MinCapacity_Tons = 0.50 * Capacity_Tons;
                            break;
                        case CompressorStyle.DCTwoStageScroll:
                            MinCapacity_Tons = Capacity_Tons;
                            MaxVelocityCompressor = 1500.0;
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
                else
                {
                    MinCapacity_Tons = Capacity_Tons;
                    // Without flow-up the full capacity is used for every style; this switch only
                    // makes unlisted compressor styles throw, as the flow-up branch does.
                    switch (data.CompressorStyle)
                    {
                        case CompressorStyle.NonStageScroll:
                        case CompressorStyle.DCSingleScrollStage:
                        case CompressorStyle.DCThreeStageScroll:
                        case CompressorStyle.DCTwoStageScroll:
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }

                // S U C T I O N   L I N E   P I P I N G

                if (Vel_fpm_s < 4000 && (Vel_fpm_s > MaxVelocityCompressor) && MinCapacity_Tons > MinTonsOilReturn_s
                    && dt_s <= 6)
                {
                    // A size is kept for suction only when velocity lies strictly between
                    // MaxVelocityCompressor and 4000 fpm, the checked capacity exceeds the
                    // oil-return minimum and the temperature loss is at most 6 °F; e.g. 3720 fpm
                    // with a 1.5 °F loss passes if the checked tons exceed MinTonsOilReturn_s.
                    var refPipe = new RefrigerationPipe
                    {
                        PipeOutsideDiameter = Nominal_s,
                        DesignCapacity = Math.Round(Capacity_Tons, 2),
                        SaturatedEvaporatorTemperature = SET,
                        SaturatedCondenserTemperature = SCT,
                        Superheat = Superheat,
                        Subcool = Subcooling,
                        PipeLength = SuctionLineLength,
                        ElbowQuantity = SuctionLineElbowQty,
                        PipeInsideDiameter = Id_s,
                        EquivalentLength = Le_s,
                        RefrigerantVelocity_fpm = Vel_fpm_s,
                        TemperatureLoss = dt_s,
                        PressureLoss_psi = Pd_psia_s,
                        MinimumPdForOilReturn = MPoilR_s,
                        MinimumCapcityForOilReturn = MinTonsOilReturn_s,
                        MinimumVelocity_fpm = MinVelocity,
                        SuctionLineTrapQuantity = SuctionLineTrapQty
                    };
                    returnPackage.SuctionLinePipes.Add(refPipe);
                }

                // L I Q U I D   L I N E   P I P I N G
                // Liquid Line (No Traps Normally)
                if (data.IsSuctionFlowUp)
                {
                    // In flow-up the liquid line is kept when its temperature loss is above 0.1
                    // and below 8 °F and its velocity is 100 to 500 fpm inclusive; the
                    // subcooling-for-lift limit is not applied here.
                    if (DT_l < 8 && (DT_l > 0.1) && vel_fpmL <= 500 && vel_fpmL >= 100)
                    {
                        var Pipe = new RefrigerationPipe
                        {
                            PipeOutsideDiameter = Nominal_l,
                            DesignCapacity = Math.Round(Capacity_Tons, 2),
                            SaturatedEvaporatorTemperature = SET,
                            SaturatedCondenserTemperature = SCT,
                            Superheat = Superheat,
                            Subcool = Subcooling,
                            PipeLength = LiquidLineLength,
                            ElbowQuantity = LiquidLineElbowQty,
                            PipeInsideDiameter = Id_l,
                            EquivalentLength = Le_l,
                            RefrigerantVelocity_fpm = vel_fpmL,
                            TemperatureLoss = DT_l,
                            PressureLoss_psi = Pd_psia_l,
                            MinimumPdForOilReturn = SubCoolings_for_Liquid_Line_Sizing_l,
                            MinimumCapcityForOilReturn = SubCoolPerFoot_l,
                            MinimumVelocity_fpm = VerticalLift,
                            SuctionLineTrapQuantity = 0
                        };
                        returnPackage.LiquidLinePipes.Add(Pipe);
                    }
                }
                else
                {
                    // Without flow-up the liquid line must also need less than 8 °F of subcooling
                    // for rise plus friction, e.g. 20 ft at 0.15 °F/ft plus 1 °F of friction gives
                    // 4 °F and passes.
                    if (DT_l < 8 && (DT_l > 0.1) && vel_fpmL <= 500 && vel_fpmL >= 100 && SubCoolings_for_Liquid_Line_Sizing_l < 8)
                    {
                        var Pipe = new RefrigerationPipe
                        {
                            PipeOutsideDiameter = Nominal_l,
                            DesignCapacity = Math.Round(Capacity_Tons, 2),
                            SaturatedEvaporatorTemperature = SET,
                            SaturatedCondenserTemperature = SCT,
                            Superheat = Superheat,
                            Subcool = Subcooling,
                            PipeLength = LiquidLineLength,
                            ElbowQuantity = LiquidLineElbowQty,
                            PipeInsideDiameter = Id_l,
                            EquivalentLength = Le_l,
                            RefrigerantVelocity_fpm = vel_fpmL,
                            TemperatureLoss = DT_l,
                            PressureLoss_psi = Pd_psia_l,
                            MinimumPdForOilReturn = SubCoolings_for_Liquid_Line_Sizing_l,
                            MinimumCapcityForOilReturn = SubCoolPerFoot_l,
                            MinimumVelocity_fpm = VerticalLift,
                            SuctionLineTrapQuantity = 0
                        };
                        returnPackage.LiquidLinePipes.Add(Pipe);
                    }
                }

                // R E H E A T   L I N E   P I P I N G   (also define default min)
                double VelocityMin_d = 700;
                // The discharge velocity floor is 700 fpm, raised to 900 fpm for a two-stage
                // scroll with flow-up, in step with the raised suction bound above.
                if (data.IsSuctionFlowUp && data.CompressorStyle == CompressorStyle.DCTwoStageScroll)
                {
                    VelocityMin_d = 900.0;
                }

                // Kept when temperature loss is under 10 °F, velocity is strictly between the
                // floor and 3500 fpm, and the stage-scaled capacity exceeds the discharge
                // oil-return minimum; MinCapacity_Tons is design-based even when the line was
                // sized on HGB tons.
                if (dt_d < 10 && Vel_fpm_d < 3500 && (Vel_fpm_d > VelocityMin_d) && MinCapacity_Tons > MinTonsOilReturn_d)
                {
                    var Pipe = new RefrigerationPipe
                    {
                        PipeOutsideDiameter = Nominal_d
                    };
                    // DischargeType holds only Discharge or HGB, so one of these branches always
                    // fills capacity and saturation temperatures; HGB pipes report the bypass
                    // values they were sized on.
                    if (DischargeType == "Discharge")
                    {
                        Pipe.DesignCapacity = Capacity_Tons;
                        Pipe.SaturatedEvaporatorTemperature = SET;
                        Pipe.SaturatedCondenserTemperature = SCT;
                    }
                    else if (DischargeType == "HGB")
                    {
                        Pipe.DesignCapacity = Tons_HGB;
                        Pipe.SaturatedEvaporatorTemperature = SST_HGB;
                        Pipe.SaturatedCondenserTemperature = SCT_HGB;
                    }
                    Pipe.Superheat = Superheat;
                    Pipe.Subcool = Subcooling;
                    Pipe.PipeLength = DischargeLineLength;
                    Pipe.ElbowQuantity = DischargeLineElbowQty;
                    Pipe.PipeInsideDiameter = Id_d;
                    Pipe.EquivalentLength = Le_d;
                    Pipe.RefrigerantVelocity_fpm = Vel_fpm_d;
                    Pipe.TemperatureLoss = dt_d;
                    Pipe.PressureLoss_psi = Pd_psia_d;
                    Pipe.MinimumPdForOilReturn = MPoilR_d;
                    Pipe.MinimumCapcityForOilReturn = MinTonsOilReturn_d;
                    Pipe.MinimumVelocity_fpm = vel_fpmMin_d;

                    // When reheat and HGB are both required, the one pipe built here is added to
                    // both lists; it was sized as Discharge, because DischargeType is then
                    // Discharge.
                    if (returnPackage.ReheatLineRequired)
                    {
                        returnPackage.ReheatLinePipes.Add(Pipe);
                    }
                    if (returnPackage.HgbLineRequired)
                    {
                        returnPackage.HgbLinePipes.Add(Pipe);
                    }
                }
            }
            /////////////////// I T E R A T I O N   L O O P I N G  E N D   ///////////////////

            if (!skipRounding)
            {
                // Rounding happens after all sizing and acceptance checks, so the limits above are
                // applied to unrounded values; skipRounding leaves the stored values exact.
                returnPackage.SuctionLinePipes.ForEach(p => p.RoundValues());
                returnPackage.LiquidLinePipes.ForEach(p => p.RoundValues());
                returnPackage.ReheatLinePipes.ForEach(p => p.RoundValues());
                returnPackage.HgbLinePipes.ForEach(p => p.RoundValues());
            }

            // Any list may be empty when no nominal size meets its limits; non-empty lists are in
            // ascending size order.
            return returnPackage;
        }

        /// <summary>
        /// HGBData() calculates the HGB capacity and saturation conditions for the refrigerant
        /// discharge line.
        /// </summary>
	    private void HGBdata(
	        string DischargeType, 
	        string Refrigerant,
	        double Tons, 
	        double SST, 
	        double SCT,
	        double SubCool,
	        double SH, 
	        CompressorStyle CircuitType,
            out double Tons_HGB, 
            out double SST_HGB, 
            out double SCT_HGB, 
            string Label1, 
            string Label2, 
            string Label3,
            out double SSP_HGB, 
            out double SCP_HGB, 
            string Label4, 
            string Label5
        )
	    {
            // Initialize outputs to default values.
	        Tons_HGB = Tons;
	        SST_HGB = SST;
	        SCT_HGB = SCT;

            // Hot Gas Bypass (HGB) Calculations
            if (DischargeType.ToUpper() == "HGB")
            {
                // The match ignores case; when it fails, the design capacity, SST and SCT set
                // above pass through unchanged.
                Hgb(Refrigerant, Tons, SST, SCT, SubCool, SH, CircuitType, out Tons_HGB, out SST_HGB, out SCT_HGB);
            }

            // Vapor Pressure Calcs
            SSP_HGB = R410A_Psat_Vapor(SST_HGB) - 14.696;
            // Both pressures are curve-fit absolute pressures minus the 14.696 psi standard
            // atmosphere, giving gauge values at the chosen suction and condensing saturation
            // temperatures.
            SCP_HGB = R410A_Psat_Vapor(SCT_HGB) - 14.696;
        }

        /// <summary>
        /// Hgb() calculates the refrigerant capacity and saturation temperatures (SST, SCT)
        /// under Hot Gas Bypass (HGB) operating conditions.
        /// </summary>
        private void Hgb(string refrigerant, double capacity_tons, double sst_F, double sct_F, double subcooling,
            double superheat, CompressorStyle typeCompressor, out double Tons_HGB, out double sstHgb_F, out double sctHgb_F)
        {
            // HGB saturation temperatures are fixed at 32 °F suction and 90 °F condensing whatever
            // the design SST and SCT, and these become the outputs.
            sstHgb_F = 32;
            sctHgb_F = 90;

            // EER Calcs S2-S3 pg. 78
            double EER = SSLines_GetEER(sstHgb_F, sctHgb_F);
            // Dividing EER by 3.413 Btu/h per watt turns it into a dimensionless COP, e.g. an EER
            // of 10.24 gives a COP of 3.0.
            double eerCOP = EER / 3.413;

            // Calcs S5-S6 pg. 78
            R410A_Psat_Vapor(sst_F);
            // Suction gas temperature is saturation plus superheat; the density fit at that state
            // gives specific volume as its reciprocal, and the same is done at 32 °F for the
            // bypass state.
            double rhg1_SST = sst_F + superheat;
            // This is specific volume (1/density) at the design suction state.
            double refSpecificVolumeSST = 1.0 / R410A_Vapor_Density(sst_F, rhg1_SST);          // 1 / r1_RefLine

            R410A_Psat_Vapor(sstHgb_F);
            double rhg2 = sstHgb_F + superheat; // Equivalent Superheated Temperature during HGB
            double refSpecificVolumeHGB = 1.0 / R410A_Vapor_Density(sstHgb_F, rhg2); // Equivalent Volume during HGB (1 /r2_RefLine)

            // The stage multiplier scales capacity: 0.5 for three-stage, 0.67 for single-stage and
            // 1.0 for every other style, two-stage and non-staged included.
            double typeCompressorMult = 1.0;

            if (typeCompressor == CompressorStyle.DCThreeStageScroll)
            {
                typeCompressorMult = 0.5;
            }

            if (typeCompressor == CompressorStyle.DCSingleScrollStage)
            {
                typeCompressorMult = 0.67;
            }

            // Calculate New Tonnage
            double hgbCapacityFactor = 1.0 / (1 + 1 / eerCOP);
            // The factor is COP/(COP+1), so a COP of 3 gives 0.75; a 10 ton single-stage unit with
            // a volume ratio of 0.8 then gives 0.8 × 10 × 0.67 × 0.75 = 4.02 tons.
            Tons_HGB = (refSpecificVolumeSST / refSpecificVolumeHGB) * capacity_tons * typeCompressorMult * hgbCapacityFactor;
        }

        /// <summary>
        /// SSLines_GetEER() calculates the Energy Efficiency Ratio (EER) based on evaporator and condenser temperatures
        /// </summary>
        private static double SSLines_GetEER(double n_ET, double n_CT)
        {
            // Default at Standard Condition
            double standard_ET = 10; // F
            // These reference temperatures enter only the EER_standard correction; the twenty
            // coefficients below form two ten-term cubic fits in evaporating and condensing
            // temperature.
            double standard_CT = 15; // F

            // EER Coefficients
            List<double> a = new(20)
            {
                64581.05, 1524.24, -16.37931526, 16.21082094, -2.65650195,
                -1.500758615, 0.044383118, -0.065578327, -0.003306646, 0.000893345,
                272.1434881, 10.25834062, 75.94020717, 0.202274604, 0.002643793,
                -0.454295665, 0.00236269, -0.003353738, 0.000337876, 0.002841115
            };

            // Default at Standard Condition
            double EER_actual = a[0] + a[1] * n_ET + a[2] * n_CT + a[3] * n_ET * n_ET +
                                a[4] * n_CT * n_ET + a[5] * n_CT * n_CT + a[6] * n_ET * n_ET * n_ET +
                                a[7] * n_CT * n_ET * n_ET + a[8] * n_ET * n_CT * n_CT + a[9] * n_CT * n_CT * n_CT;

            // With standard_ET 10 and standard_CT 15 the corrections are 0.001 × (−10) = −0.01 and
            // 0.005 × 0 = 0, so EER_standard is always 0.99 × EER_actual.
            double EER_standard = EER_actual + 0.001 * (standard_ET - 20) * EER_actual + 0.005 * (standard_CT - 15) * EER_actual;

            // Calc Next Set of Temperature Cap
            var n_start_NextCap = 10;
            // The same cubic terms are evaluated with a[10] through a[19], the second fit's block
            // starting at index 10.
            double EER_Next_actual = a[n_start_NextCap] + a[n_start_NextCap + 1] * n_ET +
                                     a[n_start_NextCap + 2] * n_CT + a[n_start_NextCap + 3] * n_ET * n_ET +
                                     a[n_start_NextCap + 4] * n_CT * n_ET + a[n_start_NextCap + 5] * n_CT * n_CT +
                                     a[n_start_NextCap + 6] * n_ET * n_ET * n_ET + a[n_start_NextCap + 7] * n_CT * n_ET * n_ET +
                                     a[n_start_NextCap + 8] * n_ET * n_CT * n_CT + a[n_start_NextCap + 9] * n_CT * n_CT * n_CT;

            // Returns the ratio of the two fits at the given temperatures, which Hgb then treats
            // as an EER and divides by 3.413.
            return (EER_standard / EER_Next_actual);
        }

        /// <summary>
        /// GetNominalPipeSizes() returns nominal sizing data for refrigerant lines
        /// </summary>
        private static List<RefrigerationPipeSize> GetNominalPipeSizes()
        {
            // A new list is built on every call, from smallest to largest nominal size, and that
            // order sets the order of the sizing loop and of every result list.
            var ss = new List<RefrigerationPipeSize>(13);
            ss.Add(new RefrigerationPipeSize("3/8 od", 0.375, 0.311, 0.8));
            ss.Add(new RefrigerationPipeSize("1/2 od", 0.5, 0.436, 0.9));
            ss.Add(new RefrigerationPipeSize("5/8 od", 0.625, 0.555, 1));
            ss.Add(new RefrigerationPipeSize("3/4 od", 0.75, 0.666, 1.2));
            ss.Add(new RefrigerationPipeSize("7/8 od", 0.875, 0.785, 1.4));
            ss.Add(new RefrigerationPipeSize("1-1/8 od", 1.125, 1.025, 1.7));
            ss.Add(new RefrigerationPipeSize("1-3/8 od", 1.375, 1.245, 2.3));
            ss.Add(new RefrigerationPipeSize("1-5/8 od", 1.625, 1.481, 2.6));
            ss.Add(new RefrigerationPipeSize("2-1/8 od", 2.125, 1.985, 3.3));
            ss.Add(new RefrigerationPipeSize("2-5/8 od", 2.625, 2.435, 4.1));
            ss.Add(new RefrigerationPipeSize("3-1/8 od", 3.125, 2.945, 5));
            ss.Add(new RefrigerationPipeSize("4-1/8 od", 4.125, 3.905, 6.7));
            ss.Add(new RefrigerationPipeSize("5-1/8 od", 5.125, 4.875, 8.2));

            return ss;
        }

        /// <summary>
        /// ssLines_Discharge() calculates the refrigerant lines for different types of 
        /// discharge lines, reheat and HGB.
        /// </summary>
	    private void ssLines_Discharge(
	        RefrigerationPipeSize Nominal_d,
	        int Quantity_d,
	        double Length_d,
	        string Refrigerant,
	        string DischargeType,
	        double Tons,
	        double SST,
	        double SCT,
	        double SubCool,
	        double SH,
	        double Tons_HGB,
	        double SST_HGB,
	        double SCT_HGB,
            out double id_d, 
            out double MinPDoilReturn_d, 
            out double d_i_d, 
            out double Le_d, 
            out double Area_x_d, 
            out double m_ref_d, 
            out double m_ref_per_min_d,
	        out double Pd_d,
	        out double Pd_psia_d,
	        out double dt_d,
	        out double MinTonsOilReturn_d,
	        out double vel_fpmMin_d,
	        out double vel_fpm_d,
	        out double lbs_ref_d
        )
	    {
	        // CalculateRefrigerantPipes passes DischargeType only as Discharge or HGB, so this
	        // branch receives Discharge and the design conditions apply.
	        if (DischargeType != "HGB")
            {
                LineSize(Nominal_d, Quantity_d, Length_d, Refrigerant, DischargeType, Tons, SST, SCT, SubCool, SH,
                         out id_d, out MinPDoilReturn_d, out d_i_d, out Le_d, out Area_x_d, out m_ref_d, out m_ref_per_min_d,
                         out Pd_d, out Pd_psia_d, out dt_d, out MinTonsOilReturn_d, out vel_fpmMin_d, out vel_fpm_d, out lbs_ref_d);
            }
            else
            {
                // The values passed here have already been through Hgb, so LineSize sizes the
                // line on them as discharge gas.
                LineSize(Nominal_d, Quantity_d, Length_d, Refrigerant, "Discharge", Tons_HGB, SST_HGB, SCT_HGB, SubCool, SH,
                         out id_d, out MinPDoilReturn_d, out d_i_d, out Le_d, out Area_x_d, out m_ref_d, out m_ref_per_min_d,
                         out Pd_d, out Pd_psia_d, out dt_d, out MinTonsOilReturn_d, out vel_fpmMin_d, out vel_fpm_d, out lbs_ref_d);
            }
        }
       
        /// <summary>
        /// LiquidLineSize() calculates the refrigerant lines for the liquid lines.
        /// </summary>
        private void LiquidLineSize(
            RefrigerationPipeSize Nominal, 
            int Quantity, 
            double Length, 
            string Refrigerant,
            string LineType, 
            double Tons, 
            double SST, 
            double SCT, 
            double SubCool,
            double SH, 
            double VerticalLift,
            out double ID, 
            out double d_i, 
            out double Le, 
            out double Area_x, 
            out double m_ref,
            out double m_ref_per_min, 
            out double PD, 
            out double Pd_psia, 
            out double DT, 
            out double vel_fpm, 
            out double SubcoolPerFoot, 
            out double SubcoolForVerticalLift, 
            out double lbs_ref
        )
        {
            // Liquid Line Sizing Code
            InsideDiameter(Nominal, Quantity, Length, LineType, out ID, out double MinPDoilReturn, out d_i, out Le,
                           out Area_x);
            // LineType is Liquid here, so MFR returns liquid specific volume, viscosity and dP/dT
            // at the subcooled temperature SCT − SubCool; the oil-return value from InsideDiameter
            // is 0 for liquid and is not passed on.
            MFR(Refrigerant, LineType, Tons, SST, SCT, SubCool, SH,
                out double dh, out double V, out m_ref, out m_ref_per_min,
                out double mu, out double rho, out double dpdt);
            // Converts mass flow, specific volume and bore area into velocity in fpm, plus the
            // Reynolds number for the friction iteration.
            ReynoldNumber(m_ref, V, Area_x, rho, d_i, mu, out double v_ref, out double Vel, out vel_fpm, out double N_Re);
            // The liquid friction iteration starts at 0.015 and runs at most 30 passes, against
            // 0.02 and 100 passes for vapor.
            LiquidFrictionFactor(N_Re, m_ref, V, d_i, out double F, out double check);
            // Pd_psia is the friction drop over the equivalent length, and DT is the matching drop
            // in saturation temperature.
            Darcy(F, Le, d_i, m_ref, V, dpdt, out PD, out Pd_psia, out DT);
            // Density in lbm/ft³ divided by 144 in²/ft² gives psi of head per foot of rise, e.g.
            // 64 lbm/ft³ gives 0.444 psi/ft.
            double Pressure_40F_Drop_psid = rho / 144; // liquid head [psi/ft]
            // Dividing by dP/dT turns head per foot into °F of subcooling per foot, e.g. 0.444
            // psi/ft over 3 psi/°F gives 0.148 °F/ft.
            SubcoolPerFoot = Pressure_40F_Drop_psid / dpdt;
            // Subcooling needed is lift head plus friction, both in °F, e.g. 20 ft × 0.148 + 1.5
            // psi / 3 = 2.96 + 0.5 = 3.46 °F; a negated flow-up lift makes the first term
            // subtract.
            SubcoolForVerticalLift = (VerticalLift * SubcoolPerFoot) + (Pd_psia / dpdt);
            // Charge is the actual length, not the equivalent length, times bore area over
            // specific volume, e.g. 50 ft × 0.003361 ft² at 0.0156 ft³/lbm is about 10.8 lbm.
            lbs_ref = ((Length * Area_x) / V); // conservative high side charge
        }

        /// <summary>
        /// LiquidFrictionFactor() determines the friction factor of the liquid
        /// refrigerant based on Reynolds number and pipe diameter.
        /// </summary>
        private static void LiquidFrictionFactor(double N_Re, double m_ref, double V, double d_i, out double F, out double x)
        {
            // Default Piping
            double delta = 0.000005; // Roughness of Tube (in) from R-410A_Load_FluidDynamics.xla
            // Starting guess for the friction factor; the loop refines it until x is within 1e-7
            // of 1 or 30 passes have run, and F is returned in either case.
            F = 0.015;

            int count = 0;
            do
            {
                count += 1;

                // x is √F times the Colebrook-form value of 1/√F, 1.74 − 2 log10(2δ/d +
                // 18.7/(Re√F)), so x equals 1 exactly when F satisfies that equation.
                x = (1.74 - 2 * Math.Log10(((2 * delta) / (d_i)) + (18.7 / (N_Re * Math.Sqrt(F))))) * Math.Sqrt(F); // Calc x
                double correction = ((2 - x) * (2 - x));

                // Multiplying by (2 − x)² raises F when x is below 1 and lowers it when x is above
                // 1, e.g. x = 0.98 scales F by 1.0404.
                F = F * correction; // Recalc New F x^2
            } while (count < 30 && Math.Abs(1 - x) > 0.0000001);
        }

        /// <summary>
        /// LineSize() calculates the refrigerant lines for the different types
        /// for suction and discharge lines.
        /// </summary>
	    private void LineSize(
	        RefrigerationPipeSize Nominal,
	        int Quantity,
	        double Length,
	        string Refrigerant,
	        string LineType,
	        double Tons,
	        double SST,
	        double SCT,
	        double SubCool,
	        double SH,
	        out double ID,
	        out double MinPDoilReturn,
	        out double d_i,
	        out double Le,
	        out double Area_x,
	        out double m_ref,
	        out double m_ref_per_min,
	        out double PD,
	        out double Pd_psia,
	        out double DT,
	        out double MinTonsOilReturn,
	        out double vel_fpmMin,
	        out double vel_fpm,
	        out double lbs_ref
        )
	    {
            // Setup Calt Tons
            // Convert HGB to Adjusted Calc Tons and Corresponding Sat Gas Temperatures
            if (LineType.ToUpper() == "HGB")
            {
                // Only a LineType of HGB (the test ignores case) takes this path; it converts to
                // bypass conditions with the non-staged multiplier of 1, and LineType stays HGB,
                // which InsideDiameter and, for the exact string HGB, MFR treat as discharge gas.
                CompressorStyle CircuitType = CompressorStyle.NonStageScroll;

                Hgb(Refrigerant, Tons, SST, SCT, SubCool, SH, CircuitType, out double hgb_Tons, out double hgb_Et,
                    out double hgb_Ct);
                Tons = hgb_Tons;
                SST = hgb_Et;
                SCT = hgb_Ct;
            }

            // Suction & Discharge Sizing
            InsideDiameter(Nominal, Quantity, Length, LineType, out ID, out MinPDoilReturn, out d_i, out Le,
                           out Area_x);
            // LineType selects the state for the properties: suction vapor at SST + SH, or
            // discharge vapor at SCT and the computed compressor discharge temperature.
            MFR(Refrigerant, LineType, Tons, SST, SCT, SubCool, SH,
                out double dh, out double V, out m_ref, out m_ref_per_min,
                out double mu, out double rho, out double dpdt);
            ReynoldNumber(m_ref, V, Area_x, rho, d_i, mu, out double v_ref, out double Vel, out vel_fpm, out double N_Re);
            GasFrictionFactor(N_Re, m_ref, V, d_i, out double F, out double check);
            Darcy(F, Le, d_i, m_ref, V, dpdt, out PD, out Pd_psia, out DT);
            // Works back from the minimum oil-return pressure drop to the smallest mass flow,
            // tonnage and velocity that still produce it; suction uses 0.35 or 0.2 psi, discharge
            // a value based on the inside diameter.
            MinTonsOil(MinPDoilReturn, d_i, V, dh, Area_x, rho, mu, out double MinM_REF, out MinTonsOilReturn,
                       out vel_fpmMin);
            // Charge uses the actual length and the line's vapor specific volume, e.g. 50 ft ×
            // 0.003361 ft² at 0.5 ft³/lbm is about 0.34 lbm.
            lbs_ref = ((Length * Area_x) / V); // known to be LINES ONLY, not entire circuit
        }

        /// <summary>
        /// MFR() calculates mass flow rate of refrigerant
        /// </summary>
        private void MFR(string Refrigerant, string LineType, double Tons, double SST, double SCT, double SubCool, 
            double SH, out double dh, out double V, out double m_ref, out double m_ref_per_min, out double mu,
            out double rho, out double dpdt)
        {
            // Liquid leaving the condenser is at SCT − SubCool and suction gas at SST + SH, e.g.
            // SCT 115 and SubCool 10 put the liquid at 105 °F.
            double Tl1 = SCT - SubCool;
            double h1 = R410A_Liquid_Enthalpy(SCT, Tl1);
            double Ts1 = SST + SH;
            double hg1 = R410A_Vapor_Enthalpy(SST, Ts1);

            // Refrigeration effect per pound; it turns tons into mass flow below and turns the
            // oil-return flow back into tons in MinTonsOil.
            dh = hg1 - h1; // BTU/lbm

            double s1 = R410A_Vapor_Entropy(SST, Ts1);

            double Effsuc = .75; // Piston Displacement Efficiency (nv=0.75)
            // Isentropic compression to SCT gives h2, and dividing the ideal rise by 0.75 gives
            // the actual discharge enthalpy, e.g. hg1 120 and h2 135 give 120 + 15/0.75 = 140
            // Btu/lbm.
            double h2 = R410A_VaporEnthalpyFromEntropy(SCT, s1); // Entropy is Constant Through Compressor                                   
            double he2a = hg1 + (h2 - hg1) / Effsuc; // Actual Percent Real PSIA @ Actual Condestate
            // The discharge gas temperature is read back from SCT and that enthalpy and sets the
            // state of HGB and Discharge lines.
            double Ta2 = R410A_Vapor_TempFromTsatandH(SCT, he2a); // Vapor Temperature   

            // HGB and Discharge take identical properties at SCT and Ta2, so either label gives
            // the same specific volume, viscosity and dP/dT.
            if (LineType == "HGB")
            {
                V = 1 / R410A_Vapor_Density(SCT, Ta2); // Specific Volume of Vapor at Temperature
                mu = R410A_MuVapor(SCT, Ta2) / 3600; // lbm/ft-s (given ft/hr)
                dpdt = R410A_Vapor_DPDT(SCT); // dP/dT [psi/F]
            }
            else if (LineType == "Discharge")
            {
                V = 1 / R410A_Vapor_Density(SCT, Ta2); // Specific Volume of Vapor at Temperature
                mu = R410A_MuVapor(SCT, Ta2) / 3600; // lbm/ft-s (given ft/hr)
                dpdt = R410A_Vapor_DPDT(SCT); // dP/dT [psi/F]
            }
            else if (LineType == "Suction")
            {
                // Suction properties use saturated suction temperature plus superheat, and dP/dT
                // is taken at SST, so suction pressure loss converts to °F at evaporator
                // conditions.
                V = 1 / R410A_Vapor_Density(SST, Ts1); // Specific Volume of Vapor at Temperature
                mu = R410A_MuVapor(SST, Ts1) / 3600; // lbm/ft-s (given ft/hr)
                dpdt = R410A_Vapor_DPDT(SST); // dP/dT [psi/F]
            }
            else if (LineType == "Liquid")
            {
                // Liquid uses the subcooled state, and its dP/dT is evaluated at Tl1 rather than
                // at SCT.
                V = 1 / R410A_Liquid_Density(SCT, Tl1); // Specific Volume of Liquid at Temperature
                mu = R410A_MuLiquid(SCT, Tl1) / 3600; // lbm/ft-s (given ft/hr)
                dpdt = R410A_Liquid_DPDT(Tl1); // dP/dT [psi/F]
            }
            else
            {
                // Any other LineType leaves V at 0, so rho below becomes positive infinity rather
                // than throwing, and velocities derived from V come out 0.
                V = 0;
                mu = 0;
                dpdt = 0;
            }

            rho = 1 / V;

            // Tons × 12000 Btu/h per ton over dh gives lbm/h, and /3600 gives lbm/s, e.g. 10 tons
            // at dh 80 Btu/lbm is 1500 lbm/h, 0.4167 lbm/s, 25 lbm/min.
            m_ref = (Tons * 12000) / dh / 3600; // lbm/s
            m_ref_per_min = m_ref * 60;
        }

        /// <summary>
        /// Calculates vapor enthalpy using polynomial coefficients.
        /// </summary>
        private double R410A_VaporEnthalpyFromEntropy(double Tsat, double Entropy_Vapor)
        {
            // Saturated Conditions
            if (Tsat > 155)
            {
                // Saturation temperature is capped at 155 °F in this and most other property fits,
                // so a 160 °F SCT is evaluated as 155 °F; none of the fits caps the second
                // temperature argument.
                Tsat = 155;
            }

            // Quadratic fit in Tsat and entropy; MFR calls it at SCT with the suction entropy to
            // get the isentropic discharge enthalpy.
            return 148.562612 - 0.390506294 * Tsat - 0.000258758154 * Math.Pow(Tsat, 2) - 332.690424 * Entropy_Vapor + 907.426703 * Math.Pow(Entropy_Vapor, 2) + 1.40603796 * Tsat * Entropy_Vapor;
        }

        /// <summary>
        /// Maps saturation temperature and vapor enthalpy back to vapor temperature in °F through a
        /// mixed polynomial; MFR calls it with SCT and the actual discharge enthalpy to find Ta2.
        /// </summary>
        private double R410A_Vapor_TempFromTsatandH(double Tsat, double Enthalpy_Vapor)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double t2 = Math.Pow(Tsat, 2);
            double t3 = Math.Pow(Tsat, 3);
            double t4 = Math.Pow(Tsat, 4);
            
            double h2 = Math.Pow(Enthalpy_Vapor, 2);
            double h3 = Math.Pow(Enthalpy_Vapor, 3);
            double h4 = Math.Pow(Enthalpy_Vapor, 4);

            return 5166.89064
                          + 7.02084955 * Tsat
	                      + 0.160462417 * t2
                          - 0.00141652967 * t3
	                      - 2.38970019E-08 * t4

	                      - 96.3288363 * Enthalpy_Vapor
	                      + 0.603901054 * h2
	                      - 0.00146462359 * h3
	                      + 1.09952073E-06 * h4

	                      - 0.00889462432 * Tsat * Enthalpy_Vapor
	                      - 0.000387602394 * Tsat * h2
	                      + 1.3189641E-06 * Tsat * h3

	                      - 0.00241227134 * t2 * Enthalpy_Vapor
	                      + 1.26410817E-05 * t2 * h2
	                      - 2.27434375E-08 * t2 * h3

	                      + 2.0806546E-05 * t3 * Enthalpy_Vapor
	                      - 1.02347133E-07 * t3 * h2
	                      + 1.69614208E-10 * t3 * h3;
        }

        /// <summary>
        /// Liquid enthalpy from saturation temperature and actual liquid temperature; MFR evaluates
        /// it at SCT and SCT − SubCool to get the enthalpy entering the evaporator.
        /// </summary>
        private double R410A_Liquid_Enthalpy(double Tsat, double Tactual)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double Ts2 = Math.Pow(Tsat, 2);
            double Ts3 = Math.Pow(Tsat, 3);
            double Ts4 = Math.Pow(Tsat, 4);
            double Ta2 = Math.Pow(Tactual, 2);
            double Ta3 = Math.Pow(Tactual, 3);
            double Ta4 = Math.Pow(Tactual, 4);

            return 74.771644
                          -0.0062116273 * Tsat
	                      -0.000181988285 * Ts2
	                      + 5.61257551E-06 * Ts3
                          -3.13903414E-08 * Ts4
                      
                          + 0.356854332 * Tactual
                          + 0.000215172953 * Ta2
                          -4.71184088E-06 * Ta3
                          + 4.6357422E-08 * Ta4;
        }

        /// <summary>
        /// R-410A_Psat() function to calc vapor pressure at 100% liquid. 
        /// </summary>
        private double R410A_Psat_Liquid(double Tsat)
        {
            // Returns an absolute pressure from a sixth-order fit in Tsat and, unlike the property
            // fits with two temperatures, applies no 155 °F cap.
            return 63.1284235
                        + 1.29514905 * Tsat
	                    + 1.01607415E-02 * Math.Pow(Tsat, 2)
	                    + 3.26482181E-05 * Math.Pow(Tsat, 3)
	                    + 9.93654348E-08 * Math.Pow(Tsat, 4)
	                    - 6.08404595E-10 * Math.Pow(Tsat, 5)
	                    + 2.48355351E-12 * Math.Pow(Tsat, 6);
        }

        /// <summary>
        /// Calculates vapor enthalpy using polynomial coefficients.
        /// </summary>
        private double R410A_Vapor_Enthalpy(double Tsat, double Tactual)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double Ts2 = Math.Pow(Tsat, 2);
	        double Ts3 = Math.Pow(Tsat, 3);
	        double Ts4 = Math.Pow(Tsat, 4);
	        double Ts5 = Math.Pow(Tsat, 5);
	        double Ta2 = Math.Pow(Tactual, 2);
	        double Ta3 = Math.Pow(Tactual, 3);
	        double Ta4 = Math.Pow(Tactual, 4);
	        double Ta5 = Math.Pow(Tactual, 5);

            // Fifth-order fit in both temperatures with cross terms; MFR uses it at SST and SST +
            // SH for the suction vapor enthalpy hg1.
            return 178.465722
	                      - 0.143145363 * Tsat
	                      - 0.00320015842 * Ts2

	                      - 9.22559614E-05 * Ts3
	                      - 1.22148935E-06 * Ts4

	                      - 1.12931497E-08 * Ts5

	                      + 0.237989408 * Tactual
	                      - 0.00130476434 * Ta2
	                      + 4.31980083E-05 * Ta3
	                      - 6.086719E-07 * Ta4

	                      + 2.85359913E-09 * Ta5

	                      + 0.00419355443 * Tsat * Tactual
	                      - 0.00017302518 * Tsat * Ta2
	                      + 3.21310472E-06 * Tsat * Ta3

	                      - 1.87969433E-08 * Tsat * Ta4
	                      + 0.000222000618 * Ts2 * Tactual

	                      - 6.07633913E-06 * Ts2 * Ta2
	                      + 4.72274207E-08 * Ts2 * Ta3
	                      + 5.27512983E-12 * Ts2 * Ta4

	                      + 4.62490905E-06 * Ts3 * Tactual
	                      - 5.50975207E-08 * Ts3 * Ta2
	                      - 3.26567792E-11 * Ts3 * Ta3
	                      + 2.68874759E-14 * Ts3 * Ta4

	                      + 3.66711172E-08 * Ts4 * Tactual

	                      + 1.1123227E-11 * Ts4 * Ta2
	                      + 3.95557171E-14 * Ts4 * Ta3
	                      - 9.24819048E-17 * Ts4 * Ta4;
        }

        /// <summary>
        /// Calculates vapor Entropy using polynomial coefficients.
        /// </summary>
        private double R410A_Vapor_Entropy(double Tsat, double Tactual)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double Ts2 = Math.Pow(Tsat, 2);
	        double Ts3 = Math.Pow(Tsat, 3);
	        double Ts4 = Math.Pow(Tsat, 4);
	        double Ts5 = Math.Pow(Tsat, 5);
	        double Ta2 = Math.Pow(Tactual, 2);
	        double Ta3 = Math.Pow(Tactual, 3);
	        double Ta4 = Math.Pow(Tactual, 4);
	        double Ta5 = Math.Pow(Tactual, 5);
            // Entropy of the suction vapor; MFR holds this value constant through compression when
            // it calls R410A_VaporEnthalpyFromEntropy.
            return 0.441126575
                          - 0.000808907826 * Tsat
	                      - 4.25213593E-06 * Ts2
	                      - 1.6075184E-07 * Ts3
	                      - 2.07354332E-09 * Ts4
	                      - 1.84012053E-11 * Ts5

                          + 0.000518344829 * Tactual
                          - 3.0437026E-06 * Ta2
                          + 7.75472063E-08 * Ta3
                          - 1.04471843E-09 * Ta4
                          + 4.818288E-12 * Ta5

                          + 8.00373324E-06 * Tsat * Tactual
                          - 3.0375736E-07 * Tsat * Ta2
                          + 5.45321931E-09 * Tsat * Ta3
                          - 3.14729126E-11 * Tsat * Ta4

                          + 3.83777317E-07 * Ts2 * Tactual
                          - 1.02376878E-08 * Ts2 * Ta2
                          + 7.86597796E-11 * Ts2 * Ta3
                          + 8.33083688E-15 * Ts2 * Ta4

                          + 7.8111294E-09 * Ts3 * Tactual
                          - 9.19222017E-11 * Ts3 * Ta2
                          - 5.04671362E-14 * Ts3 * Ta3
                          + 4.11320667E-17 * Ts3 * Ta4

                          + 6.06312111E-11 * Ts4 * Tactual
                          + 1.77281618E-14 * Ts4 * Ta2
                          + 5.91042862E-17 * Ts4 * Ta3
                          - 1.39940974E-19 * Ts4 * Ta4;
        }

        /// <summary>
        /// Calculates vapor viscosity using polynomial coefficients.
        /// </summary>
        private double R410A_MuVapor(double Tsat, double Tactual)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double Ts2 = Math.Pow(Tsat, 2);
	        double Ts3 = Math.Pow(Tsat, 3);
	        double Ts4 = Math.Pow(Tsat, 4);
	        double Ts5 = Math.Pow(Tsat, 5);
	        double Ts6 = Math.Pow(Tsat, 6);
	        double Ta2 = Math.Pow(Tactual, 2);
	        double Ta3 = Math.Pow(Tactual, 3);
	        double Ta4 = Math.Pow(Tactual, 4);
	        double Ta5 = Math.Pow(Tactual, 5);
	        double Ta6 = Math.Pow(Tactual, 6);

            // The fit gives viscosity on a per-hour basis, and MFR divides it by 3600 before it
            // reaches the Reynolds number.
            return 0.0251621141
	                      + 3.58590997E-06 * Tsat
	                      + 1.07606296E-06 * Ts2
	                      + 8.27313404E-08 * Ts3
	                      + 2.05202424E-09 * Ts4

	                      + 2.88306098E-11 * Ts5
	                      + 2.55289013E-13 * Ts6

	                      + 5.96816099E-05 * Tactual + 4.33276185E-07 * Ta2
	                      - 3.89164724E-08 * Ta3

	                      + 1.11698779E-09 * Ta4
	                      - 1.28345403E-11 * Ta5
	                      + 5.09740283E-14 * Ta6

	                      - 1.17831123E-06 * Tsat * Tactual

	                      + 1.50165666E-07 * Tsat * Ta2
	                      - 5.66919843E-09 * Tsat * Ta3
	                      + 8.19986631E-11 * Tsat * Ta4

	                      - 3.94331098E-13 * Tsat * Ta5
	                      - 1.94761402E-07 * Ts2 * Tactual

	                      + 1.0505842E-08 * Ts2 * Ta2
	                      - 2.03556603E-10 * Ts2 * Ta3
	                      + 1.22863287E-12 * Ts2 * Ta4
	                      + 1.102228E-16 * Ts2 * Ta5
	                      - 8.35616954E-09 * Ts3 * Tactual

	                      + 2.37454578E-10 * Ts3 * Ta2
	                      - 1.88999314E-12 * Ts3 * Ta3
	                      - 1.12130911E-15 * Ts3 * Ta4

	                      + 1.07296212E-18 * Ts3 * Ta5
	                      - 1.19174919E-10 * Ts4 * Tactual

	                      + 1.60920384E-12 * Ts4 * Ta2

	                      + 1.6801592E-15 * Ts4 * Ta3

	                      + 4.38924383E-19 * Ts4 * Ta4
	                      - 4.99580142E-21 * Ts4 * Ta5
	                      - 1.04315308E-12 * Ts5 * Tactual

	                      + 6.61605262E-16 * Ts5 * Ta2
	                      - 6.30255718E-18 * Ts5 * Ta3
	                      + 1.24002294E-20 * Ts5 * Ta4

	                      - 2.57628599E-24 * Ts5 * Ta5;
        }

        /// <summary>
        /// Calculates the change in pressure with respect to temperature (dP/dT) of refrigerant.
        /// </summary>
        private static double R410A_Vapor_DPDT(double Tsat)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double Ts2 = Math.Pow(Tsat, 2);
            double Ts3 = Math.Pow(Tsat, 3);
            double Ts4 = Math.Pow(Tsat, 4);

            // dP/dT in psi per °F converts friction pressure drop into saturation temperature loss
            // in Darcy and liquid head into subcooling in LiquidLineSize; vapor lines call it at
            // SCT or SST.
            return 1.28453169
                          + 0.0201190507 * Tsat
                          + 0.000131211857 * Ts2
                          - 3.89211499E-07 * Ts3
                          + 3.12881753E-09 * Ts4;
        }

        /// <summary>
        /// Calculates the density of refrigerant using polynomial coefficients.
        /// </summary>
        private double R410A_Liquid_Density(double Tsat, double Tactual)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            double Ts2 = Math.Pow(Tsat, 2);
            double Ts3 = Math.Pow(Tsat, 3);
            double Ts4 = Math.Pow(Tsat, 4);

            double Ta2 = Math.Pow(Tactual, 2);
            double Ta3 = Math.Pow(Tactual, 3);
            double Ta4 = Math.Pow(Tactual, 4);

            // Liquid density in lbm/ft³; MFR takes its reciprocal as the liquid specific volume,
            // and LiquidLineSize divides it by 144 for liquid head.
            return 77.3336489
	                    - 0.00285617669 * Tsat
	                    - 0.00202722672 * Ts2
	                    + 0.000157627334 * Ts3
	                    - 0.00000303411726 * Ts4

	                    - 0.120540737 * Tactual
	                    - 0.00176698713 * Ta2
	                    - 0.000182234065 * Ta3
	                    - 0.00000470266218 * Ta4

	                    + 0.00329816555 * Tsat * Tactual + 0.000491370499 * Tsat * Ta2
	                    + 0.0000167628371 * Tsat * Ta3

	                    - 0.000456958897 * Ts2 * Tactual - 0.0000222210399 * Ts2 * Ta2
	                    - 0.00000000160948776 * Ts2 * Ta3
	                    + 0.0000130358296 * Ts3 * Tactual + 0.00000000272014852 * Ts3 * Ta2
	                    - 3.36164758E-12 * Ts3 * Ta3;
        }

        /// <summary>
        /// Calculates viscosity of refrigerant using polynomial coefficients.
        /// </summary>
        private double R410A_MuLiquid(double Tsat, double Tactual)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            // Liquid viscosity on a per-hour basis, which MFR divides by 3600.
            return 0.500717924
                          + 0.000100657057 * Tsat
                          - 0.00000802190485 * Math.Pow(Tsat, 2)
                          + 0.000000223469449 * Math.Pow(Tsat, 3)
                          - 0.0035352736 * Tactual
                          + 0.00000369292754 * Math.Pow(Tactual, 2)
                          - 0.000000400017014 * Math.Pow(Tactual, 3)
                          + 0.0000157677883 * Tsat * Tactual
                          + 9.1331542E-07 * Tsat * Math.Pow(Tactual, 2)
                          - 0.000000751917121 * Math.Pow(Tsat, 2) * Tactual
                          - 7.83908638E-11 * Math.Pow(Tsat, 2) * Math.Pow(Tactual, 2);
        }

        /// <summary>
        /// Calculates liquid d(P)/d(T) based on the given saturation temperature.
        /// </summary>
        private static double R410A_Liquid_DPDT(double Tsat)
        {
            // saturated conditions
            if (Tsat > 155)
            {
                Tsat = 155;
            }

            // Equation from 4th-order Polynomial Curve Fit
            return 1.2906682
                + (0.02023137 * Tsat)
                + (0.000122146441 * Math.Pow(Tsat, 2))
                - (2.11714687E-07 * Math.Pow(Tsat, 3))
                + (2.21798542E-09 * Math.Pow(Tsat, 4));
        }

        /// <summary>
        /// Darcy() calculates the pressure drop and equivalent temperature loss using the Darcy equation
        /// </summary>
        private static void Darcy(double F, double Le, double d_i, double m_ref, double V, double dpdt, out double PD,
            out double Pd_psia, out double DT)
        {
            // kpf makes the result a drop per 100 ft of pipe; PD is then scaled by Le/100.
            double kpf = 100; // Reference length [100 ft]
            double gc = 32.17; // Constant [lbm-ft/lbf-s^2]
            double pi = 3.14159; // Pi (dimensionless) [to 5 decimal places]

            // Darcy–Weisbach written for mass flow: velocity 4mV/(πd²) makes ρv²/2 equal
            // 16m²V/(2π²d⁴); this is multiplied by F·L/d with L = 100 ft, gc converts to lbf, and
            // /144 gives psi.
            PD = F * (kpf / Math.Pow(d_i, 5)) * (((16 * Math.Pow(m_ref, 2)) * V) / ((2 * gc) * (Math.Pow(pi, 2)))) / 144;
            // Scales to the equivalent length, e.g. PD of 2 psi per 100 ft over an Le of 55.6 ft
            // gives 1.112 psi.
            Pd_psia = (Le / kpf) * PD;
            // Temperature loss in °F, e.g. 1.112 psi at 3.0 psi/°F is about 0.37 °F.
            DT = Pd_psia / dpdt;
        }

        /// <summary>
        /// InsideDiameter() computes the diameter of the inside of a line
        /// </summary>
        private static void InsideDiameter(RefrigerationPipeSize Nominal, int Quantity, double Length, string LineType,
            out double ID, out double MinPDoilReturn, out double d_i, out double Le,
            out double Area_x)
        {
            ID = Nominal.InnerDiameter_in; // [inch]
            // The table gives the bore in inches; the flow formulas here work in feet, e.g. 0.785
            // in becomes 0.0654 ft and an area of about 0.003361 ft².
            d_i = ID / 12; // [ft]

            // Determine Equivalent Lengths
            double LeOneLRElbow = SSLines_leLRElbows(Nominal);
            // Each elbow adds the size's equivalent length, e.g. 4 elbows at 1.4 ft on a 50 ft
            // line gives an Le of 55.6 ft.
            double Lequivalent = Quantity * LeOneLRElbow;
            Le = Length + Lequivalent; // [ft]

            // Calculate Cross Sectional Area of Piping
            Area_x = ((Math.PI * (Math.Pow(d_i, 2))) / 4); // [A=(pi*DiameterInsideFootNumeric^2)/4]

            // Minimum Pressure Drop for Oil Return
            MinPDoilReturn = 0;
            // Discharge and HGB lines get a minimum oil-return drop that falls as the bore grows,
            // e.g. an ID of 1.0 in gives 0.2458 × 1.05 ≈ 0.258 psi; liquid and any other type keep
            // 0.
            if (LineType.ToUpper() == "DISCHARGE" || LineType.ToUpper() == "HGB")
            {
                double inhg2psi_conv = 0.05;
                MinPDoilReturn = 0.245798122 * Math.Pow(ID, -0.399635773) * (1 + inhg2psi_conv);
            }
            else if (LineType.ToUpper() == "SUCTION")
            {
                // Suction uses 0.35 psi below a 2 in inside diameter and 0.2 psi at or above it,
                // so a bore just under 2 in uses 0.35 and a 2.0 in bore uses 0.2.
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
        /// SSLines_leLRElbows() function used to find the equivalent length feet for the pipe based on individual nominal refil sheet
        /// </summary>
        private static double SSLines_leLRElbows(RefrigerationPipeSize pipe)
        {
            // Per-elbow equivalent length in feet from the size entry; InsideDiameter multiplies
            // it by the elbow count.
            return pipe.ElbowEquivalentLength_ft;
        }

        /// <summary>
        /// MinTonsOil() case to determine what flow is needed to return oil to the
        /// compressor
        /// </summary>
	    private static void MinTonsOil(
	        double MinPDoilReturn,
	        double d_i,
	        double V,
	        double dh,
	        double Area_x,
	        double rho,
	        double mu,
	        out double MinM_REF,
            out double MinTonsOilReturn,
            out double vel_fpmMin
        )
	    {
            // Hardcoded Constants
            double F = 0.05; // Friction Factor Estimate [Initial Value for Iteration]
            // Same gc and 100 ft reference as Darcy, so this inverted equation matches the forward
            // pressure-drop calculation.
            double gc = 32.17;
            double kpf = 100;

            // Determine Minimum Velocity with Flow Iteration
            int count = 0;
            // Holds the friction factor of the previous pass; the loop ends once successive values
            // differ by at most 1e-7, or after 100 passes.
            double F_previous = F;
            double Check;
            do
            {
                count += 1;

                // Darcy solved for mass flow: the flow that would produce MinPDoilReturn per 100
                // ft at the current F.
                MinM_REF = Math.Sqrt(MinPDoilReturn * 144 / (F * (kpf / (Math.Pow(d_i, 5))))
                    * ((2 * gc) * (Math.Pow(Math.PI, 2))) / (16 * V));

                // Converts that flow back to tons with the same dh that MFR used, e.g. 0.2 lbm/s
                // at 80 Btu/lbm is 0.2 × 3600 × 80 / 12000 = 4.8 tons.
                MinTonsOilReturn = (MinM_REF * 3600 * dh) / 12000; // Q est. From NonLinearModelModule

                // The velocity at the minimum flow becomes vel_fpmMin, and its Reynolds number
                // gives a fresh F for the next pass.
                ReynoldNumber(MinM_REF, V, Area_x, rho, d_i, mu,
                              out double v_ref, out double Vel, out vel_fpmMin, out double N_Re);
                GasFrictionFactor(N_Re, MinM_REF, V, d_i, out F, out double X);
                Check = 1 + (F_previous - F); // Look AT- the Difference
                F_previous = F; // Reset Estimate
                // Check is 1 plus the drop in F, so multiplying nudges the fresh F by that
                // difference, and Check reaching 1 within 1e-7 stops the loop; the outputs keep
                // the last pass's values, which used the F from before this update.
                F *= Check; // Increment F Based Upon Percent Difference
            } while (count < 100 && Math.Abs(1 - Check) > 0.0000001);
        }

        /// <summary>
        /// ReynoldsNumber() calculates the Reynold's number for the vapor refrigerant passing through the line
        /// </summary>
	    private static void ReynoldNumber(
	        double m_ref,
	        double V,
	        double Area_x,
	        double rho,
	        double d_i,
	        double mu,
	        out double v_ref,
            out double vel,
            out double vel_fpm,
            out double N_Re
        )
	    {
	        v_ref = m_ref * V; // Volumetric Flow (Velocity x Area) [> 0 Flow Moving]
            // Mass flow times specific volume gives ft³/s, and over the bore area this is ft/s,
            // e.g. 0.2083 ft³/s in 0.003361 ft² is 62 ft/s, or 3720 fpm.
            vel = v_ref / Area_x;
            vel_fpm = vel * 60;
            // Density, velocity in ft/s, bore in ft and viscosity in lbm/ft·s are all per-second
            // quantities, so the Reynolds number comes out dimensionless.
            N_Re = (rho * vel * d_i) / mu;
        }

        /// <summary>
        /// GasFrictionFactor() determines the friction factor of the vapor
        /// refrigerant based on Reynolds number and pipe diameter.
        /// </summary>
	    private static void GasFrictionFactor(
	        double N_Re,
	        double m_ref,
	        double V,
	        double d_i,
	        out double F,
	        out double x
        )
	    {
            // Default Piping
            double delta = 0.000005; // Roughness of Tube (in) From R-410A_Load_FluidDynamics.xla
            // Vapor starts at 0.02 and allows up to 100 passes; the stop test compares the (2 −
            // x)² correction with x, and both equal 1 when F satisfies the equation.
            F = 0.02;

            int count = 0;
            double correction;
            do
            {
                count += 1;
                // Same Colebrook-form ratio as in LiquidFrictionFactor, with δ as the tube
                // roughness.
                x = (1.74 - 2 * Math.Log10(((2 * delta) / d_i) + (18.7 / (N_Re * Math.Sqrt(F))))) * Math.Sqrt(F);

                correction = ((2 - x) * (2 - x));

                F *= correction; // Recalc New F x^2
            } while (count < 100 && Math.Abs(correction - x) > 0.0000001);
        }

        /// <summary>
        /// R-410A_Vapor_Density() function to calc vapor density based on Tsat and Tactual 
        /// </summary>
        private double R410A_Vapor_Density(double Tsat, double Tactual)
        {
            // Unlike most fits here, this one applies no 155 °F cap, so a high SCT is evaluated as
            // given; MFR and Hgb take its reciprocal as specific volume.
            double Ts2 = Math.Pow(Tsat, 2);
	        double Ts3 = Math.Pow(Tsat, 3);
	        double Ts4 = Math.Pow(Tsat, 4);
	        double Ts5 = Math.Pow(Tsat, 5);
	        double Ts6 = Math.Pow(Tsat, 6);

	        double Ta2 = Math.Pow(Tactual, 2);
	        double Ta3 = Math.Pow(Tactual, 3);
	        double Ta4 = Math.Pow(Tactual, 4);
	        double Ta5 = Math.Pow(Tactual, 5);
	        double Ta6 = Math.Pow(Tactual, 6); 

            return 1.03138091
                        + 0.0233204799 * Tsat
	                    + 0.000756715872 * Ts2
	                    + 4.54161088E-05 * Ts3
	                    + 1.12530743E-06 * Ts4
	                    + 1.52827935E-08 * Ts5
	                    + 1.33349786E-10 * Ts6

	                    - 0.00295606363 * Tactual
	                    + 0.000246626746 * Ta2
	                    - 2.06863004E-05 * Ta3
	                    + 5.91645964E-07 * Ta4
	                    - 6.78844648E-09 * Ta5
	                    + 2.69380055E-11 * Ta6

	                    - 0.000718408225 * Tsat * Tactual
	                    + 8.06558552E-05 * Tsat * Ta2
	                    - 3.01815809E-06 * Tsat * Ta3
	                    + 4.34777372E-08 * Tsat * Ta4
	                    - 2.08535338E-10 * Tsat * Ta5
	                    - 0.000105646248 * Ts2 * Tactual
	                    + 5.61726986E-06 * Ts2 * Ta2
	                    - 1.08117898E-07 * Ts2 * Ta3
	                    + 6.49879575E-10 * Ts2 * Ta4
	                    + 5.67715034E-14 * Ts2 * Ta5
	                    - 4.49429617E-06 * Ts3 * Tactual
	                    + 1.2664133E-07 * Ts3 * Ta2
	                    - 1.00241223E-09 * Ts3 * Ta3
	                    - 5.73882395E-13 * Ts3 * Ta4
	                    + 5.51757069E-16 * Ts3 * Ta5
	                    - 6.40384292E-08 * Ts4 * Tactual
	                    + 8.50140213E-10 * Ts4 * Ta2
	                    + 9.02492463E-13 * Ts4 * Ta3
	                    + 7.70554354E-17 * Ts4 * Ta4
	                    - 2.39101506E-18 * Ts4 * Ta5
	                    - 5.43415219E-10 * Ts5 * Tactual
	                    + 3.05525553E-13 * Ts5 * Ta2
	                    - 3.16432842E-15 * Ts5 * Ta3
	                    + 6.47115113E-18 * Ts5 * Ta4
	                    - 1.68081033E-21 * Ts5 * Ta5;
        }

        /// <summary>
        /// Calculates the vapor pressure of refrigerant using polynomial coefficients.
        /// </summary>
        private double R410A_Psat_Vapor(double Tsat)
        {
            // From Polynomial Curvefit Coeff, Psat_Temp Data
            return 62.7989952
	                      + 1.28792558 * Tsat
	                      + 0.010664462 * Math.Pow(Tsat, 2)
	                      + 0.0000236028054 * Math.Pow(Tsat, 3)
	                      + 0.000000102800647 * Math.Pow(Tsat, 4);
        }
    }
}
