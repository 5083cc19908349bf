/*
 * Sizes refrigerant lines for a split system: for every candidate pipe size, cooling mode computes
 * suction and liquid line results, plus hot-gas-bypass and reheat discharge lines when the input
 * asks for them, and keeps only the sizes that pass fixed velocity, temperature-loss, oil-return
 * and lift limits. Heating mode then takes the package cooling mode returned and re-checks each
 * kept suction and liquid pipe at the heating inputs, overwriting its IsValid flag and attaching a
 * Heating result. Every line goes through the same chain: fluid properties and mass flow,
 * equivalent length, velocity, Reynolds number, Colebrook friction and Darcy pressure drop, and
 * for gas lines a solved minimum flow for oil return. Properties come either from a shared
 * FluidPoint that each lookup overwrites or from fixed polynomial fits, and the mode methods set
 * that point and the optional compressor before any of this runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Fluid;


namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Refrigerant piping is also known as line sizing.
    /// </summary>
    internal sealed class RefrigerationPipingService
    {
        #region Fields

        /// <summary>
        /// When true, results keep full precision; otherwise RoundValues is applied to every pipe
        /// in the lists each mode returns or updates, as that mode's last step.
        /// </summary>
        private readonly bool SkipRounding;
        /// <summary>
        /// Chooses the property source for every R410A_ helper: true routes lookups through the
        /// shared Refrigerant point, so the refrigerant parsed from the input is used; false uses
        /// fixed polynomial fits that do not read that point at all.
        /// </summary>
        private readonly bool UseRefrigerantEngine;
        private readonly bool FixE4Bugs;
        /// <summary>
        /// Not readonly because each mode ANDs it with whether the input carries a compressor; once
        /// an input without one turns it off, it stays off for every later call on this instance.
        /// While true, mass flow and the bypass EER come from Compressor instead of from capacity.
        /// </summary>
        private bool UseCompressor;
        /// <summary>
        /// Shared, mutable property point created by each mode method; every Calculate...From...
        /// helper overwrites its state before reading one property, so a read must follow its own
        /// update with no other lookup in between.
        /// </summary>
        private FluidPoint Refrigerant;
        /// <summary>
        /// Assigned only when UseCompressor holds and otherwise keeps whatever an earlier call set,
        /// so it is read only under the UseCompressor check.
        /// </summary>
        private Compressor Compressor;
        
        #endregion // Fields

        #region Constructor
        /// <summary>
        /// Options are fixed for the instance's life except UseCompressor, which the mode methods
        /// can only narrow. No refrigerant point is made here, so the private property helpers need
        /// a mode method to have run first.
        /// </summary>
        internal RefrigerationPipingService
        (
            bool skipRounding = false,
            bool useRefrigerantEngine = true,
            bool fixEcat4Bugs = true,
            bool useCompressor = true
        )
        {
            SkipRounding = skipRounding;
            UseRefrigerantEngine = useRefrigerantEngine;
            FixE4Bugs = fixEcat4Bugs;
            UseCompressor = useCompressor;
        }
        #endregion // Constructor

        #region Public Methods

        /// <summary>
        /// Re-checks the suction and liquid pipes of a package from CalculateCoolingMode at the
        /// heating inputs. Each pipe keeps its size, its IsValid is overwritten with the heating
        /// verdict, and a new Heating pipe holds the heating figures; nothing is added to or
        /// removed from the lists, so a size that failed cooling is never tried here.
        /// </summary>
        internal void CalculateHeatingMode
        (
            SplitSystemRefrigerantLineServiceInput input,
            RefrigerationPipingPackage cooling
        )
        {
            // Narrows the instance-wide flag: with no heating compressor it becomes false and
            // stays false, and mass flow falls back to capacity divided by refrigerating effect.
            UseCompressor = UseCompressor && input.Compressor_Heating != null;
            if (UseCompressor)
            {
                Compressor = input.Compressor_Heating;
            }

            // Working copies of the design point; every suction and liquid pipe below is sized
            // with these same five values.
            double capacity_tons = input.CapacityFirstCircuit_tons;
            double sst_F = input.SET_F;
            double sct_F = input.SCT_F;
            double sh_dF = input.Superheat_dF;
            double sc_dF = input.Subcooling_dF;

            // Maps the input refrigerant to a FluidType by its name, ignoring case; a name with no
            // FluidType match stops the calculation with NotImplementedException before any
            // sizing.
            if (!Enum.TryParse(input.Refrigerant.ToString(), true, out FluidType refrigerant))
            {
                throw new NotImplementedException($"Received invalid refrigerant type '{input.Refrigerant}'");
            }

            // Must exist before any property lookup, since the Calculate...From... helpers update
            // and read this point; it starts from the saturation input at the evaporating
            // temperature.
            Refrigerant = new FluidPoint
            (
                refrigerant,
                FluidStateInputs.SATURATION_PRESSURE,
                input.SET_F,
                1
            );

            // Liquid-line lift is the positive rise when suction flows up and negative otherwise,
            // the reverse of cooling mode's sign for the same flag. Example: a 20 ft rise with
            // IsSuctionFlowUp true gives +20 here and -20 in cooling.
            double lift_ft = input.IsSuctionFlowUp ? input.VerticalRise_ft : -input.VerticalRise_ft;

            // Only sizes that passed cooling are in this list, so heating can only confirm or
            // reject them.
            foreach (RefrigerationPipe pipe in cooling.Suction)
            {
                double length_ft = pipe.PipeLength;
                // Rebuilds the elbow count cooling sized with: cooling stored the plain elbows and
                // the trap count separately, and each trap counts as three elbows. Example: 4
                // elbows and 2 traps give 4 + 2 × 3 = 10.
                int elbows = (int)pipe.ElbowQuantity + (pipe.SuctionLineTrapQuantity * 3);

                // Sizes the suction line at the heating design point; the equivalent length and
                // both mass-flow outputs are discarded, and the Heating record reuses the cooling
                // pipe's EquivalentLength instead.
                LineSize(pipe.Size, elbows, length_ft, "Suction", capacity_tons, sst_F, sct_F, sc_dF, sh_dF, out double minPdOilReturn_psi, out _, out _, out _, out double dP_psi, out double dT_F, out double minCapacityOilReturn_tons, out double min_fpm, out double velocity_fpm);

                // In heating, a 900 fpm floor replaces the computed oil-return velocity only for a
                // step-controlled screw with suction not flowing up; cooling mode applies its own
                // 1500 fpm floor to the flow-up case instead.
                double constrainedMinVelocity_fpm = min_fpm;
                if (!input.IsSuctionFlowUp)
                {
                    if (input.CompressorStyle == CompressorStyle.STEP_CONTROLLED_SCREW)
                    {
                        constrainedMinVelocity_fpm = 900d;
                    }
                }

                // Reduced capacity that the oil-return check is measured against: 0.67 of design
                // for scroll, 0.5 for reciprocating, full design for both screw styles, and any
                // other style throws. Example: 10 tons with a scroll gives 6.7 tons.
                double compressorCapacity_tons;
                switch (input.CompressorStyle)
                {
                    case CompressorStyle.SCROLL:
                        compressorCapacity_tons = 0.67 * capacity_tons;
                        break;
                    case CompressorStyle.RECIPROCATING:
                        compressorCapacity_tons = 0.5 * capacity_tons;
                        break;
                    case CompressorStyle.UNLOADING_SCREW:
                    case CompressorStyle.STEP_CONTROLLED_SCREW:
                        compressorCapacity_tons = capacity_tons;
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(input.CompressorStyle)} ({input.CompressorStyle})");
                }

                const double maxVelocity_fpm = 4000d;
                const double maxDeltaT_F = 6d;
                double maxMinimumCapacityOilReturn_tons = compressorCapacity_tons;
                // A size passes when velocity lies strictly between the floor and 4000 fpm, the
                // solved minimum capacity for oil return is below the reduced compressor capacity,
                // and the temperature loss is at most 6 °F. Example: 10 tons scroll gives a 6.7
                // ton limit, so a size needing 7 tons for oil return fails.
                bool isValid = velocity_fpm < maxVelocity_fpm && velocity_fpm > constrainedMinVelocity_fpm && maxMinimumCapacityOilReturn_tons > minCapacityOilReturn_tons && dT_F <= maxDeltaT_F;
                // Overwrites the cooling verdict on the shared pipe object, so after this call the
                // package reports heating validity.
                pipe.IsValid = isValid;
                // The Heating record takes its length and elbow count from the input rather than
                // from the pipe, and DesignCapacity is rounded to two decimals here whatever
                // SkipRounding says.
                pipe.Heating = new RefrigerationPipe()
                {
                    Size = pipe.Size,
                    PipeOutsideDiameter = pipe.Size.NominalOuterDiameter_in,
                    PipeInsideDiameter = pipe.Size.InnerDiameter_in,
                    PipeLength = input.LineLength_ft,
                    ElbowQuantity = input.ElbowQuantity,
                    Superheat = input.Superheat_dF,
                    Subcool = input.Subcooling_dF,
                    IsValid = pipe.IsValid,
                    DesignCapacity = Math.Round(capacity_tons, 2),
                    SaturatedEvaporatorTemperature = sst_F,
                    SaturatedCondenserTemperature = sct_F,
                    EquivalentLength = pipe.EquivalentLength,
                    RefrigerantVelocity_fpm = velocity_fpm,
                    TemperatureLoss = dT_F,
                    PressureLoss_psi = dP_psi,
                    MinimumPdForOilReturn = minPdOilReturn_psi,
                    MinimumCapcityForOilReturn = minCapacityOilReturn_tons,
                    MinimumVelocity_fpm = min_fpm,
                    SuctionLineTrapQuantity = pipe.SuctionLineTrapQuantity
                };
            }

            // Liquid pipes are sized with the input's plain elbow count; trap elbows are only ever
            // added on the suction side.
            foreach (RefrigerationPipe pipe in cooling.Liquid)
            {
                // Returns the pressure drop, its temperature equivalent, the velocity, and the
                // subcooling needed per foot of lift and for the whole lift plus friction.
                LiquidLineSize(pipe.Size, input.ElbowQuantity, input.LineLength_ft, "Liquid", capacity_tons, sst_F, sct_F, sc_dF, sh_dF, lift_ft, out _, out _, out _, out double dP_psi, out double dT_F, out double velocity_fpm, out double subcoolingPerFoot, out double subcoolingForVerticalLift);

                // The subcooling-for-lift limit applies only in this branch, where lift_ft is the
                // positive rise; cooling mode applies it in its non-flow-up branch, which is also
                // where its lift is positive.
                if (input.IsSuctionFlowUp)
                {
                    const double maxVelocity_fpm = 8d;
                    const double minVelocity_fpm = 0.1;
                    const double minVelocitySucFlowUp_fpm = 100d;
                    const double maxVelocitySucFlowUp_fpm = 500d;
                    const double maxDeltaT_F = 8d;

                    // Passes when the temperature loss is strictly between 0.1 and 8 °F, velocity
                    // is from 100 to 500 fpm inclusive, and the subcooling needed for lift plus
                    // friction is below 8 °F. Example: 4 °F loss, 300 fpm and 6 °F subcooling
                    // passes; 9 °F subcooling fails.
                    pipe.IsValid = dT_F < maxVelocity_fpm && dT_F > minVelocity_fpm && velocity_fpm <= maxVelocitySucFlowUp_fpm && velocity_fpm >= minVelocitySucFlowUp_fpm && subcoolingForVerticalLift < maxDeltaT_F;
                    // For liquid pipes, MinimumCapcityForOilReturn carries the subcooling per foot
                    // and MinimumVelocity_fpm carries the signed lift in feet, matching what
                    // cooling mode stores.
                    pipe.Heating = new RefrigerationPipe()
                    {
                        Size = pipe.Size,
                        PipeOutsideDiameter = pipe.Size.NominalOuterDiameter_in,
                        PipeInsideDiameter = pipe.Size.InnerDiameter_in,
                        PipeLength = input.LineLength_ft,
                        ElbowQuantity = input.ElbowQuantity,
                        Superheat = input.Superheat_dF,
                        Subcool = input.Subcooling_dF,
                        IsValid = pipe.IsValid,
                        DesignCapacity = Math.Round(capacity_tons, 2),
                        SaturatedEvaporatorTemperature = sst_F,
                        SaturatedCondenserTemperature = sct_F,
                        EquivalentLength = pipe.EquivalentLength,
                        RefrigerantVelocity_fpm = velocity_fpm,
                        TemperatureLoss = dT_F,
                        PressureLoss_psi = dP_psi,
                        MinimumSubcoolingForVerticalLift = subcoolingForVerticalLift,
                        MinimumCapcityForOilReturn = subcoolingPerFoot,
                        MinimumVelocity_fpm = lift_ft
                    };
                }
                else
                {
                    const double maxVelocity_fpm = 8d;
                    const double minVelocity_fpm = 0.1;
                    const double minVelocitySucFlowUp_fpm = 100d;
                    const double maxVelocitySucFlowUp_fpm = 500d;

                    // Same temperature-loss and velocity window as the flow-up branch but with no
                    // subcooling-for-lift limit; here lift_ft is the negative rise.
                    pipe.IsValid = dT_F < maxVelocity_fpm && dT_F > minVelocity_fpm && velocity_fpm <= maxVelocitySucFlowUp_fpm && velocity_fpm >= minVelocitySucFlowUp_fpm;
                    pipe.Heating = new RefrigerationPipe()
                    {
                        Size = pipe.Size,
                        PipeOutsideDiameter = pipe.Size.NominalOuterDiameter_in,
                        PipeInsideDiameter = pipe.Size.InnerDiameter_in,
                        PipeLength = input.LineLength_ft,
                        ElbowQuantity = input.ElbowQuantity,
                        Superheat = input.Superheat_dF,
                        Subcool = input.Subcooling_dF,
                        IsValid = pipe.IsValid,
                        DesignCapacity = Math.Round(capacity_tons, 2),
                        SaturatedEvaporatorTemperature = sst_F,
                        SaturatedCondenserTemperature = sct_F,
                        EquivalentLength = pipe.EquivalentLength,
                        RefrigerantVelocity_fpm = velocity_fpm,
                        TemperatureLoss = dT_F,
                        PressureLoss_psi = dP_psi,
                        MinimumSubcoolingForVerticalLift = subcoolingForVerticalLift,
                        MinimumCapcityForOilReturn = subcoolingPerFoot,
                        MinimumVelocity_fpm = lift_ft
                    };
                }
            }

            // Rounds the cooling pipe objects in place; if cooling mode also ran with SkipRounding
            // false, they were already rounded once there.
            if (!SkipRounding)
            {
                cooling.Suction.ForEach((p) => p.RoundValues());
                cooling.Liquid.ForEach((p) => p.RoundValues());
            }
        }

        /// <summary>
        /// Builds a new package by trying each entry of SplitSystemRefrigerantLineService.LineSizes
        /// in list order for every line type and keeping, per type, only the sizes that pass that
        /// type's limits, each marked valid. Lists follow the order of LineSizes, any list is empty
        /// if no size passes, and the bypass and reheat lists stay empty unless the input requests
        /// those lines.
        /// </summary>
        internal RefrigerationPipingPackage CalculateCoolingMode(SplitSystemRefrigerantLineServiceInput input)
        {
            // Same narrowing as in heating mode but with the cooling compressor; a missing one
            // switches mass flow to capacity divided by refrigerating effect for this call and all
            // later ones.
            UseCompressor = UseCompressor && input.Compressor_Cooling != null;
            if (UseCompressor)
            {
                Compressor = input.Compressor_Cooling;
            }

            double capacity_tons = input.CapacityFirstCircuit_tons;
            double sst_F = input.SET_F;
            double sct_F = input.SCT_F;
            double sh_dF = input.Superheat_dF;
            double sc_dF = input.Subcooling_dF;
            input.Refrigerant.ToString();
            if (!Enum.TryParse(input.Refrigerant.ToString(), true, out FluidType refrigerant))
            {
                throw new NotImplementedException($"Received invalid refrigerant type '{input.Refrigerant}'");
            }

            // Recreated on every call, so a point left from an earlier heating or cooling call is
            // replaced before any lookup.
            Refrigerant = new FluidPoint
            (
                refrigerant,
                FluidStateInputs.SATURATION_PRESSURE,
                input.SET_F,
                1
            );

            // Trap count is one plus one per full 12 ft of rise for a heat pump or for suction not
            // flowing up, and one per full 20 ft when suction flows up; the cast truncates, and
            // zero rise still gives one trap. Each trap adds three elbows, for the gas lines only.
            // Example: a 30 ft rise gives 1 + 2.5 → 3 traps (9 extra elbows) at 12 ft, or 1 + 1.5
            // → 2 traps at 20 ft.
            int elbows, trapQuantity;
            if (input.IsHeatPump)
            {
                trapQuantity = (int)(1d + (input.VerticalRise_ft / 12d));
                elbows = input.ElbowQuantity + (trapQuantity * 3);
            }
            else if (input.IsSuctionFlowUp)
            {
                trapQuantity = (int)(1d + (input.VerticalRise_ft / 20d));
                elbows = input.ElbowQuantity + (trapQuantity * 3);
            }
            else
            {
                trapQuantity = (int)(1d + (input.VerticalRise_ft / 12d));
                elbows = input.ElbowQuantity + (trapQuantity * 3);
            }

            // Liquid-line lift is the negative rise when suction flows up and positive otherwise,
            // so the subcooling-for-lift check below only binds in the positive case.
            double lift_ft = input.IsSuctionFlowUp ? -input.VerticalRise_ft : input.VerticalRise_ft;

            // Computed once before the size loop, because the bypass point depends only on the
            // design values and compressor style, not on pipe size; it gives the bypass capacity
            // and fixes 32 °F and 90 °F saturated temperatures.
            CalculateHotGasBypass(capacity_tons, sst_F, sct_F, sh_dF, input.CompressorStyle, out double hgb_tons, out double hgb_sst_F, out double hgb_sct_F);
            // These are capacity hints only; each list grows just by the sizes that pass, and the
            // bypass and reheat lists start at zero capacity when not requested.
            List<RefrigerationPipe> postHeatSuction = new List<RefrigerationPipe>(SplitSystemRefrigerantLineService.LineSizes.Count);
            List<RefrigerationPipe> postHeatLiquid = new List<RefrigerationPipe>(SplitSystemRefrigerantLineService.LineSizes.Count);
            List<RefrigerationPipe> postHeatHgb = new List<RefrigerationPipe>(input.HasHotGasBypass ? SplitSystemRefrigerantLineService.LineSizes.Count : 0);
            List<RefrigerationPipe> postHeatReheat = new List<RefrigerationPipe>(input.HasReheat ? SplitSystemRefrigerantLineService.LineSizes.Count : 0);
            foreach (RefrigerationPipeSize size in SplitSystemRefrigerantLineService.LineSizes)
            {
                // Zero defaults keep these outputs defined when no bypass line is requested; they
                // are then never checked, because the bypass block below is gated by the same
                // HasHotGasBypass flag.
                double minDpOilReturnHgb_psi = 0d;
                double Le_Hgb_ft = 0d;
                double mdot_Hgb_lbmSEC = 0d;
                double mdot_Hgb_lbmMIN = 0d;
                double dP_Hgb_psi = 0d;
                double dT_Hgb_F = 0d;
                double minCapacityHgb_tons = 0d;
                double minHgb_fpm = 0d;
                double velocityHgb_fpm = 0d;
                if (input.HasHotGasBypass)
                {
                    // Sized at the bypass capacity and temperatures from CalculateHotGasBypass,
                    // with the same trap-inflated elbow count as suction.
                    CalculateDischarge(size, elbows, input.LineLength_ft, "HGB", capacity_tons, sst_F, sct_F, sc_dF, sh_dF, hgb_tons, hgb_sst_F, hgb_sct_F, out minDpOilReturnHgb_psi, out Le_Hgb_ft, out mdot_Hgb_lbmSEC, out mdot_Hgb_lbmMIN, out dP_Hgb_psi, out dT_Hgb_F, out minCapacityHgb_tons, out minHgb_fpm, out velocityHgb_fpm);
                }

                double minDpOilReturnReheat_psi = 0d;
                double Le_Reheat_ft = 0d;
                double mdot_Reheat_lbmSEC = 0d;
                double mdot_Reheat_lbmMIN = 0d;
                double dP_Reheat_psi = 0d;
                double dT_Reheat_F = 0d;
                double minCapacityReheat_tons = 0d;
                double minReheat_fpm = 0d;
                double velocityReheat_fpm = 0d;
                if (input.HasReheat)
                {
                    // Reheat is a discharge line at the design capacity and temperatures; the
                    // design values also fill the bypass arguments, and the Reheat path of
                    // CalculateDischarge reads only the first set.
                    CalculateDischarge(size, elbows, input.LineLength_ft, "Reheat", capacity_tons, sst_F, sct_F, sc_dF, sh_dF, capacity_tons, sst_F, sct_F, out minDpOilReturnReheat_psi, out Le_Reheat_ft, out mdot_Reheat_lbmSEC, out mdot_Reheat_lbmMIN, out dP_Reheat_psi, out dT_Reheat_F, out minCapacityReheat_tons, out minReheat_fpm, out velocityReheat_fpm);
                }

                // Suction uses the trap-inflated elbow count; both mass-flow outputs are
                // discarded.
                LineSize(size, elbows, input.LineLength_ft, "Suction", capacity_tons, sst_F, sct_F, sc_dF, sh_dF, out double minPdOilReturn_psi, out double Le_ft, out _, out _, out double dP_psi, out double dT_F, out double minCapacityOilReturn_tons, out double min_fpm, out double velocity_fpm);
                // Liquid uses the input's plain elbow count and the signed lift; its outputs feed
                // both branches of the liquid check below.
                LiquidLineSize(size, input.ElbowQuantity, input.LineLength_ft, "Liquid", capacity_tons, sst_F, sct_F, sc_dF, sh_dF, lift_ft, out double Le_LiqFlowUp_ft, out double mdot_Liq_lbmSEC, out double mdot_Liq_lbmMIN, out double dP_LiqFlowUp_psi, out double dT_LiqFlowUp_F, out double velocityLiqFlowUp_fpm, out double subcoolingPerFootLiqFlowUp, out double subcoolingForVerticalLiftLiqFlowUp);

                // In cooling, a 1500 fpm floor replaces the computed oil-return velocity only for
                // a step-controlled screw with suction flowing up.
                double min_fpmSuction = min_fpm;
                if (input.IsSuctionFlowUp)
                {
                    if (input.CompressorStyle == CompressorStyle.STEP_CONTROLLED_SCREW)
                    {
                        min_fpmSuction = 1500d;
                    }
                }

                // Same reduced-capacity table as heating mode; the result also caps the bypass and
                // reheat oil-return checks further down.
                double compressorCapacity_tons;
                switch (input.CompressorStyle)
                {
                    case CompressorStyle.SCROLL:
                        compressorCapacity_tons = 0.67 * capacity_tons;
                        break;
                    case CompressorStyle.RECIPROCATING:
                        compressorCapacity_tons = 0.5 * capacity_tons;
                        break;
                    case CompressorStyle.UNLOADING_SCREW:
                    case CompressorStyle.STEP_CONTROLLED_SCREW:
                        compressorCapacity_tons = capacity_tons;
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(input.CompressorStyle)} ({input.CompressorStyle}) for {nameof(RefrigerationPipingService)}.{nameof(CalculateCoolingMode)}()");
                }

                // Suction Line Validation
                const double maxVelocity_fpm = 4000d;
                const double maxDeltaT_F = 6d;
                double maxMinimumCapacityOilReturn_tons = compressorCapacity_tons;
                // A suction size is kept when velocity lies strictly between min_fpmSuction and
                // 4000 fpm, the minimum oil-return capacity is below the reduced compressor
                // capacity, and the temperature loss is at most 6 °F; a failing size is simply not
                // added. Example: 10 tons scroll, 2500 fpm, 3 °F loss and a 5 ton oil-return
                // minimum is kept.
                if (velocity_fpm < maxVelocity_fpm && velocity_fpm > min_fpmSuction && maxMinimumCapacityOilReturn_tons > minCapacityOilReturn_tons && dT_F <= maxDeltaT_F)
                {
                    // SuctionLineTrapQuantity and the plain ElbowQuantity are stored separately;
                    // heating mode recombines them to recover the elbow count used here.
                    RefrigerationPipe item = new RefrigerationPipe()
                    {
                        Size = size,
                        PipeOutsideDiameter = size.NominalOuterDiameter_in,
                        PipeInsideDiameter = size.InnerDiameter_in,
                        PipeLength = input.LineLength_ft,
                        ElbowQuantity = input.ElbowQuantity,
                        Superheat = input.Superheat_dF,
                        Subcool = input.Subcooling_dF,
                        IsValid = true,
                        DesignCapacity = Math.Round(capacity_tons, 2),
                        SaturatedEvaporatorTemperature = sst_F,
                        SaturatedCondenserTemperature = sct_F,
                        EquivalentLength = Le_ft,
                        RefrigerantVelocity_fpm = velocity_fpm,
                        TemperatureLoss = dT_F,
                        PressureLoss_psi = dP_psi,
                        MinimumPdForOilReturn = minPdOilReturn_psi,
                        MinimumCapcityForOilReturn = minCapacityOilReturn_tons,
                        MinimumVelocity_fpm = min_fpm,
                        SuctionLineTrapQuantity = trapQuantity
                    };
                    postHeatSuction.Add(item);
                }

                // Liquid Line Validation
                const double maxLiquidDeltaT_F = 8d;
                const double minLiquidDeltaT_F = 0.1;
                const double minLiquidVelocity_fpm = 100d;
                const double maxLiquidVelocity_fpm = 500d;
                const double maxSubcoolingForVerticalLift_dF = 8d;

                // The two branches differ only in the subcooling-for-lift limit: with suction
                // flowing up, lift_ft is negative and that limit is not checked.
                if (input.IsSuctionFlowUp)
                {
                    // Kept when the temperature loss is strictly between 0.1 and 8 °F and velocity
                    // is from 100 to 500 fpm inclusive.
                    if (dT_LiqFlowUp_F < maxLiquidDeltaT_F && dT_LiqFlowUp_F > minLiquidDeltaT_F && velocityLiqFlowUp_fpm <= maxLiquidVelocity_fpm && velocityLiqFlowUp_fpm >= minLiquidVelocity_fpm)
                    {
                        // Liquid pipes reuse the oil-return capacity and minimum-velocity
                        // properties to carry the subcooling per foot and the signed lift.
                        RefrigerationPipe item = new RefrigerationPipe()
                        {
                            Size = size,
                            PipeOutsideDiameter = size.NominalOuterDiameter_in,
                            PipeInsideDiameter = size.InnerDiameter_in,
                            PipeLength = input.LineLength_ft,
                            ElbowQuantity = input.ElbowQuantity,
                            Superheat = input.Superheat_dF,
                            Subcool = input.Subcooling_dF,
                            IsValid = true,
                            DesignCapacity = Math.Round(capacity_tons, 2),
                            SaturatedEvaporatorTemperature = sst_F,
                            SaturatedCondenserTemperature = sct_F,
                            EquivalentLength = Le_LiqFlowUp_ft,
                            RefrigerantVelocity_fpm = velocityLiqFlowUp_fpm,
                            TemperatureLoss = dT_LiqFlowUp_F,
                            PressureLoss_psi = dP_LiqFlowUp_psi,
                            MinimumSubcoolingForVerticalLift = subcoolingForVerticalLiftLiqFlowUp,
                            MinimumCapcityForOilReturn = subcoolingPerFootLiqFlowUp,
                            MinimumVelocity_fpm = lift_ft
                        };
                        postHeatLiquid.Add(item);
                    }
                }
                else if (dT_LiqFlowUp_F < maxLiquidDeltaT_F && dT_LiqFlowUp_F > minLiquidDeltaT_F && velocityLiqFlowUp_fpm <= maxLiquidVelocity_fpm && velocityLiqFlowUp_fpm >= minLiquidVelocity_fpm && subcoolingForVerticalLiftLiqFlowUp < maxSubcoolingForVerticalLift_dF)
                {
                    // Reached only with lift_ft positive; besides the same loss and velocity
                    // window, the subcooling needed for lift plus friction must stay below 8 °F.
                    // Example: a 20 ft lift at 0.15 °F/ft needs 3 °F plus the friction loss.
                    RefrigerationPipe item = new RefrigerationPipe()
                    {
                        Size = size,
                        PipeOutsideDiameter = size.NominalOuterDiameter_in,
                        PipeInsideDiameter = size.InnerDiameter_in,
                        PipeLength = input.LineLength_ft,
                        ElbowQuantity = input.ElbowQuantity,
                        Superheat = input.Superheat_dF,
                        Subcool = input.Subcooling_dF,
                        IsValid = true,
                        DesignCapacity = Math.Round(capacity_tons, 2),
                        SaturatedEvaporatorTemperature = sst_F,
                        SaturatedCondenserTemperature = sct_F,
                        EquivalentLength = Le_LiqFlowUp_ft,
                        RefrigerantVelocity_fpm = velocityLiqFlowUp_fpm,
                        TemperatureLoss = dT_LiqFlowUp_F,
                        PressureLoss_psi = dP_LiqFlowUp_psi,
                        MinimumSubcoolingForVerticalLift = subcoolingForVerticalLiftLiqFlowUp,
                        MinimumCapcityForOilReturn = subcoolingPerFootLiqFlowUp,
                        MinimumVelocity_fpm = lift_ft
                    };
                    postHeatLiquid.Add(item);
                }

                // Bypass and reheat velocity floor is 900 fpm only when suction does not flow up
                // and the compressor is not a step-controlled screw; every other case keeps 2000
                // fpm.
                double min_fpmHgb = 2000d;
                if (!input.IsSuctionFlowUp)
                {
                    if (input.CompressorStyle != CompressorStyle.STEP_CONTROLLED_SCREW)
                    {
                        min_fpmHgb = 900d;
                    }
                }

                // A bypass size is kept when its temperature loss is under 10 °F, its velocity
                // lies strictly between the floor and 3500 fpm, and its oil-return minimum is
                // below the same reduced compressor capacity used for suction.
                if (input.HasHotGasBypass)
                {
                    // Hot Gas Bypass
                    if (dT_Hgb_F < 10d && velocityHgb_fpm < 3500d && velocityHgb_fpm > min_fpmHgb && maxMinimumCapacityOilReturn_tons > minCapacityHgb_tons)
                    {
                        // Unlike suction and liquid, DesignCapacity here is the unrounded bypass
                        // capacity, and the saturated temperatures are the fixed bypass values.
                        RefrigerationPipe item = new RefrigerationPipe()
                        {
                            Size = size,
                            PipeOutsideDiameter = size.NominalOuterDiameter_in,
                            PipeInsideDiameter = size.InnerDiameter_in,
                            PipeLength = input.LineLength_ft,
                            ElbowQuantity = input.ElbowQuantity,
                            Superheat = input.Superheat_dF,
                            Subcool = input.Subcooling_dF,
                            IsValid = true,
                            EquivalentLength = Le_Hgb_ft,
                            RefrigerantVelocity_fpm = velocityHgb_fpm,
                            TemperatureLoss = dT_Hgb_F,
                            PressureLoss_psi = dP_Hgb_psi,
                            MinimumPdForOilReturn = minDpOilReturnHgb_psi,
                            MinimumCapcityForOilReturn = minCapacityHgb_tons,
                            MinimumVelocity_fpm = minHgb_fpm,
                            DesignCapacity = hgb_tons,
                            SaturatedEvaporatorTemperature = hgb_sst_F,
                            SaturatedCondenserTemperature = hgb_sct_F
                        };
                        postHeatHgb.Add(item);
                    }
                }

                // Reheat uses the same 10 °F, 3500 fpm, floor and capacity limits as the bypass
                // line, applied to the discharge figures at the design point.
                if (input.HasReheat)
                {
                    // Discharge Bypass (Reheat)
                    if (dT_Reheat_F < 10d && velocityReheat_fpm < 3500d && velocityReheat_fpm > min_fpmHgb && maxMinimumCapacityOilReturn_tons > minCapacityReheat_tons)
                    {
                        // DesignCapacity is stored without the two-decimal rounding that the
                        // suction and liquid records get.
                        RefrigerationPipe item = new RefrigerationPipe()
                        {
                            Size = size,
                            PipeOutsideDiameter = size.NominalOuterDiameter_in,
                            PipeInsideDiameter = size.InnerDiameter_in,
                            PipeLength = input.LineLength_ft,
                            ElbowQuantity = input.ElbowQuantity,
                            Superheat = input.Superheat_dF,
                            Subcool = input.Subcooling_dF,
                            IsValid = true,
                            EquivalentLength = Le_Reheat_ft,
                            RefrigerantVelocity_fpm = velocityReheat_fpm,
                            TemperatureLoss = dT_Reheat_F,
                            PressureLoss_psi = dP_Reheat_psi,
                            MinimumPdForOilReturn = minDpOilReturnReheat_psi,
                            MinimumCapcityForOilReturn = minCapacityReheat_tons,
                            MinimumVelocity_fpm = minReheat_fpm,
                            DesignCapacity = capacity_tons,
                            SaturatedEvaporatorTemperature = sst_F,
                            SaturatedCondenserTemperature = sct_F
                        };
                        postHeatReheat.Add(item);
                    }
                }
            }

            // Rounding happens after every size has been judged, so the limits above always see
            // full-precision values.
            if (!SkipRounding)
            {
                postHeatSuction.ForEach((p) => p.RoundValues());
                postHeatLiquid.ForEach((p) => p.RoundValues());
                postHeatHgb.ForEach((p) => p.RoundValues());
                postHeatReheat.ForEach((p) => p.RoundValues());
            }

            // The flags and rise are copied from the input so callers can tell which optional
            // lists were requested and how the lift was set.
            return new RefrigerationPipingPackage()
            {
                ReheatLineRequired = input.HasReheat,
                HgbLineRequired = input.HasHotGasBypass,
                VerticalLift = input.VerticalRise_ft,
                IsSuctionFlowUp = input.IsSuctionFlowUp,
                Suction = postHeatSuction,
                Liquid = postHeatLiquid,
                HotGasBypass = postHeatHgb,
                Reheat = postHeatReheat
            };
        }

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// The outputs first get the design values and then all three are overwritten by Hgb, so
        /// the result is Hgb's bypass point.
        /// </summary>
        private void CalculateHotGasBypass(double capacity_tons, double sst_F, double sct_F, double sh_dF, CompressorStyle compressor, out double capacityHgb_tons, out double sstHgb_F, out double sctHgb_F)
        {
            capacityHgb_tons = capacity_tons;
            sstHgb_F = sst_F;
            sctHgb_F = sct_F;

            Hgb(capacity_tons, sst_F, sh_dF, compressor, out capacityHgb_tons, out sstHgb_F, out sctHgb_F);
        }

        /// <summary>
        /// Scales the design capacity to a bypass capacity at fixed 32 °F evaporating and 90 °F
        /// condensing saturation: the ratio of suction vapor densities at the bypass and design
        /// evaporating points, times the design capacity reduced by the compressor-style fraction,
        /// times COP/(COP+1).
        /// </summary>
        private void Hgb(double capacity_tons, double sst_F, double sh_dF, CompressorStyle compressor, out double capacityHgb_tons, out double sstHgb_F, out double sctHgb_F)
        {
            sstHgb_F = 32d;
            sctHgb_F = 90d;

            // EER in Btu/h per watt, taken from the compressor's capacity over its input power
            // when one is in use, otherwise from the fixed EER fit below at the bypass
            // temperatures.
            double EER;
            if (UseCompressor)
            {
                EER = Compressor.Capacity_btuHOUR / Compressor.InputPower_W;
            }
            else
            {
                EER = ZR108KC_CompressorEER(sstHgb_F, sctHgb_F);
            }

            // Btu/h per watt, so dividing an EER by it gives a dimensionless COP. Example: EER
            // 10.24 gives a COP of about 3.0.
            const double btu_hW = 3.412141285851795d;
            double COP = EER / btu_hW;

            // Both densities put the same superheat on top of their own saturation temperature, so
            // the ratio reflects only the change in evaporating point.
            double ps_lbmFT3 = R410A_VaporDensity_lbmFT3(sst_F, sst_F + sh_dF);
            double vs_ft3LBM = 1d / ps_lbmFT3;
            double psHgb_lbmFT3 = R410A_VaporDensity_lbmFT3(sstHgb_F, sstHgb_F + sh_dF);
            double vsHgb_ft3LBM = 1d / psHgb_lbmFT3;
            // COP/(COP+1) written as a reciprocal. Example: COP 3 gives 1 / (1 + 0.333) = 0.75.
            double rE = 1d / (1d + (1d / COP));
            double compressorMultiplier;
            // Same fractions as in the mode methods, but any unknown style falls to the default of
            // 1 instead of throwing.
            switch (compressor)
            {
                case CompressorStyle.SCROLL: compressorMultiplier = 0.67d; break;
                case CompressorStyle.RECIPROCATING: compressorMultiplier = 0.5d; break;
                case CompressorStyle.UNLOADING_SCREW:
                case CompressorStyle.STEP_CONTROLLED_SCREW:
                default: compressorMultiplier = 1d; break;
            }
            // Example: design density 2.0 lbm/ft³ and bypass density 2.4 give vs/vsHgb = 0.5 /
            // 0.4167 = 1.2; with 10 tons scroll (6.7 tons) and rE 0.75, the bypass capacity is 1.2
            // × 6.7 × 0.75 = 6.03 tons.
            capacityHgb_tons = (vs_ft3LBM / vsHgb_ft3LBM) * (capacity_tons * compressorMultiplier) * rE;
        }

        /// <summary>
        /// "HGB" sizes a discharge-gas line at the bypass capacity and temperatures, which have
        /// already been through Hgb; any other type uses the design values.
        /// </summary>
        private void CalculateDischarge(RefrigerationPipeSize size, int elbows, double length_ft, string type, double capacity_tons, double sst_F, double sct_F, double sc_dF, double sh_dF, double capacityHgb_tons, double sstHgb_F, double sctHgb_F, out double minPressureDropOilReturn_psi, out double Le_ft, out double mdot_lbmSEC, out double mdot_lbmMIN, out double dP_psi, out double dT_dF, out double minCapacityOilReturn_tons, out double min_fpm, out double velocity_fpm)
        {
            // The HGB branch passes the "Reheat" type to LineSize, so bypass lines get
            // discharge-vapor properties and the discharge oil-return curve at the values they
            // were given, without LineSize's own HGB conversion; any other type goes through
            // unchanged.
            switch (type)
            {
                case "HGB":
                    LineSize(size, elbows, length_ft, "Reheat", capacityHgb_tons, sstHgb_F, sctHgb_F, sc_dF, sh_dF, out minPressureDropOilReturn_psi, out Le_ft, out mdot_lbmSEC, out mdot_lbmMIN, out dP_psi, out dT_dF, out minCapacityOilReturn_tons, out min_fpm, out velocity_fpm);
                    break;
                default:
                    LineSize(size, elbows, length_ft, type, capacity_tons, sst_F, sct_F, sc_dF, sh_dF, out minPressureDropOilReturn_psi, out Le_ft, out mdot_lbmSEC, out mdot_lbmMIN, out dP_psi, out dT_dF, out minCapacityOilReturn_tons, out min_fpm, out velocity_fpm);
                    break;
            }
        }

        /// <summary>
        /// Liquid counterpart of LineSize: the same equivalent-length, property, velocity, friction
        /// and pressure-drop steps, but no oil-return solve; instead it turns the static head of
        /// the liquid column into the subcooling needed for the lift.
        /// </summary>
        private void LiquidLineSize(RefrigerationPipeSize size, int elbows, double length_ft, string type, double capacity_tons, double sst_F, double sct_F, double sc_dF, double sh_dF, double lift_ft, out double Le_ft, out double mdot_lbmSEC, out double mdot_lbmMIN, out double dP_psi, out double dT_dF, out double velocity_fpm, out double subcoolingPerFoot, out double subcoolingForVerticalLift)
        {
            // Equivalent length adds each elbow's equivalent length to the straight run. Example:
            // 50 ft with 10 elbows at 2.5 ft each gives 75 ft.
            Le_ft = length_ft + (elbows * size.ElbowEquivalentLength_ft);

            CalculateFluidProperties(type, capacity_tons, sst_F, sct_F, sc_dF, sh_dF, out double dh_btuLBM, out double v_ft3LBM, out mdot_lbmSEC, out mdot_lbmMIN, out double mu_lbmFTSEC, out double rho_lbmFT3, out double dPdT);

            double velocity_fps = FluidVelocity_fps(mdot_lbmSEC, v_ft3LBM, size.InnerCrossSectionArea_ft2);
            // Dividing by 1/60 multiplies by 60, so 5 ft/s becomes 300 fpm.
            velocity_fpm = velocity_fps / (1d / 60d);
            // Reynolds number and the Darcy friction factor use the size's inner diameter and the
            // same 0.000005 roughness argument as every other line in this class.
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rho_lbmFT3, velocity_fps, size.InnerDiameter_ft, mu_lbmFTSEC);
            double friction = FluidDynamics.CalculateDarcyFrictionFactor_ColebrookWhite(0.000005, size.InnerDiameter_ft, Re);
            PressureDrop(friction, Le_ft, size.InnerDiameter_ft, mdot_lbmSEC, v_ft3LBM, dPdT, out dP_psi, out dT_dF);

            // Density over 144 square inches per square foot gives the static pressure of one foot
            // of liquid column in psi, taking lbm as lbf. Example: 70 lbm/ft³ gives 0.486 psi per
            // foot.
            double hl_ftLBM = rho_lbmFT3 / 144d;
            // Psi per foot over psi per °F gives °F of subcooling per foot of lift. Example: 0.486
            // psi/ft with a dPdT of 4.55 psi/°F gives about 0.107 °F/ft.
            subcoolingPerFoot = hl_ftLBM / dPdT;
            // Signed lift times that rate, plus the friction drop expressed as °F. Example: 20 ft
            // × 0.107 °F/ft + 2.0 psi / 4.55 psi/°F ≈ 2.14 + 0.44 = 2.58 °F; a negative lift
            // subtracts head.
            subcoolingForVerticalLift = lift_ft * subcoolingPerFoot + dP_psi / dPdT;
        }

        /// <summary>
        /// Sizes one gas line at one pipe size: optional bypass conversion, equivalent length,
        /// minimum pressure drop for oil return, properties and mass flow, velocity, Reynolds
        /// number, friction and pressure drop, and finally the mass flow, capacity and velocity at
        /// which the drop just reaches the oil-return minimum.
        /// </summary>
        private void LineSize(RefrigerationPipeSize size, int elbows, double length_ft, string type, double capacity_tons, double sst_F, double sct_F, double sc_dF, double sh_dF, out double minimumPressureDropOilReturn_psi, out double Le_ft, out double mdot_lbmSEC, out double mdot_lbmMIN, out double dP_psi, out double dT_dF, out double MinTonsOilReturn, out double minimum_fpm, out double velocity_fpm)
        {
            // With type "HGB" the design point is first replaced by Hgb's bypass point using the
            // screw fraction of 1, and the type stays "HGB" for the property and oil-return
            // lookups.
            if (type == "HGB")
            {
                Hgb(capacity_tons, sst_F, sh_dF, CompressorStyle.UNLOADING_SCREW, out double capacityHgb_tons, out double sstHgb_F, out double sctHgb_F);
                capacity_tons = capacityHgb_tons;
                sst_F = sstHgb_F;
                sct_F = sctHgb_F;
            }

            Le_ft = length_ft + (elbows * size.ElbowEquivalentLength_ft);
            // Depends only on size and type; a type with no entry in
            // MinimumPressureDropForOilReturn gets 0 here.
            minimumPressureDropOilReturn_psi = MinimumPressureDropForOilReturn(size, type);

            // The type selects which state the density, viscosity and dPdT describe; mass flow
            // comes from the compressor or from capacity, as CalculateFluidProperties decides.
            CalculateFluidProperties(type, capacity_tons, sst_F, sct_F, sc_dF, sh_dF, out double dh_btuLBM, out double v_ft3LBM, out mdot_lbmSEC, out mdot_lbmMIN, out double mu_lbmFTSEC, out double rho_lbmFT3, out double dPdT);

            double velocity_fps = FluidVelocity_fps(mdot_lbmSEC, v_ft3LBM, size.InnerCrossSectionArea_ft2);
            velocity_fpm = velocity_fps / (1d / 60d);
            double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rho_lbmFT3, velocity_fps, size.InnerDiameter_ft, mu_lbmFTSEC);
            double friction = FluidDynamics.CalculateDarcyFrictionFactor_ColebrookWhite(0.000005, size.InnerDiameter_ft, Re);
            // Pressure drop over the full equivalent length, plus its saturation-temperature
            // equivalent.
            PressureDrop(friction, Le_ft, size.InnerDiameter_ft, mdot_lbmSEC, v_ft3LBM, dPdT, out dP_psi, out dT_dF);
            // Solves, for this size, the mass flow whose drop per 100 ft equals the oil-return
            // minimum and reports it as tons and fpm; the mode methods compare these with the
            // reduced compressor capacity and use the fpm as the velocity floor.
            MinimumCapacityForOilReturn_tons(minimumPressureDropOilReturn_psi, size.InnerDiameter_ft, v_ft3LBM, dh_btuLBM, size.InnerCrossSectionArea_ft2, rho_lbmFT3, mu_lbmFTSEC, out _, out MinTonsOilReturn, out minimum_fpm);
        }

        /// <summary>
        /// Builds one refrigeration cycle from the design point and returns the refrigerating
        /// effect plus the density, viscosity and dPdT for the requested line type. The liquid
        /// leaves at sct_F minus subcooling, the suction vapor is at sst_F plus superheat, and the
        /// discharge state comes from an isentropic compression to the condensing pressure
        /// corrected by a 0.75 efficiency.
        /// </summary>
        private void CalculateFluidProperties(string type, double capacity_tons, double sst_F, double sct_F, double sc_dF, double sh_dF, out double dh_btuLBM, out double v_ft3LBM, out double mdot_lbmSEC, out double mdot_lbmMIN, out double mu_lbmFTSEC, out double rho_lbmFT3, out double dPdT)
        {
            // Example: SCT 100 °F with 10 °F subcooling gives 90 °F liquid; SST 40 °F with 10 °F
            // superheat gives 50 °F suction vapor.
            double sc_F = sct_F - sc_dF;
            double hl_btuLBM = R410A_LiquidEnthalpy_btuLBM(sct_F, sc_F);
            double sh_F = sst_F + sh_dF;
            double evap_h_btuLBM = R410A_VaporEnthalpy_btuLBM(sst_F, sh_F);
            double evap_s_btuLBMR = R410A_VaporEntropy_btuLBMR(sst_F, sh_F);
            // Refrigerating effect per pound is evaporator-outlet vapor enthalpy minus
            // condenser-outlet liquid enthalpy; mass flow divides by it and the oil-return tonnage
            // multiplies by it.
            dh_btuLBM = evap_h_btuLBM - hl_btuLBM;

            const double compressedVaporEfficiency = 0.75d;
            double idealCompressedVapor_h_btuLBM = R410A_VaporEnthalpyFromEntropy_btuLBM(sct_F, evap_s_btuLBMR);
            // The actual enthalpy rise is the isentropic rise divided by 0.75. Example: 120
            // Btu/lbm suction and 132 Btu/lbm ideal discharge give 120 + 12 / 0.75 = 136 Btu/lbm.
            double actualCompressedVapor_h_btuLBM = evap_h_btuLBM + ((idealCompressedVapor_h_btuLBM - evap_h_btuLBM) / compressedVaporEfficiency);

            // Discharge temperature at condensing pressure that has that enthalpy; only HGB and
            // Reheat lines use it.
            double actualCompressedVapor_F = R410A_VaporTemperature_F(sct_F, actualCompressedVapor_h_btuLBM);

            // HGB and Reheat use discharge vapor, Suction uses superheated suction vapor, and
            // Liquid uses subcooled liquid; dPdT is taken at the condensing, evaporating or liquid
            // temperature respectively, and any other type throws.
            switch (type)
            {
                case "HGB":
                case "Reheat":
                    rho_lbmFT3 = R410A_VaporDensity_lbmFT3(sct_F, actualCompressedVapor_F);
                    mu_lbmFTSEC = R410A_VaporViscosity_lbmFTSEC(sct_F, actualCompressedVapor_F);
                    dPdT = R410A_Vapor_dPdT(sct_F);
                    break;
                case "Suction":
                    rho_lbmFT3 = R410A_VaporDensity_lbmFT3(sst_F, sh_F);
                    mu_lbmFTSEC = R410A_VaporViscosity_lbmFTSEC(sst_F, sh_F);
                    dPdT = R410A_Vapor_dPdT(sst_F);
                    break;
                case "Liquid":
                    rho_lbmFT3 = R410A_LiquidDensity_lbmFT3(sct_F, sc_F);
                    mu_lbmFTSEC = R410A_LiquidViscosity_lbmFTSEC(sct_F, sc_F);
                    dPdT = R410A_Liquid_dPdT(sc_F);
                    break;
                default: throw new NotImplementedException(type);
            }
            // Specific volume is derived from the selected density, so every velocity and pressure
            // drop downstream follows the type's state.
            v_ft3LBM = 1d / rho_lbmFT3;
            
            // With a compressor its mass flow is used as is, so capacity_tons then has no effect
            // on flow and every line type, bypass included, sees the same mass flow.
            if (UseCompressor)
            {
                double mdot_lbmHOUR = Compressor.MassFlow_lbmHOUR;
                mdot_lbmMIN = mdot_lbmHOUR / 60d;
                mdot_lbmSEC = mdot_lbmHOUR / 3600d;
            }
            else
            {
                // Capacity in tons times 12000 Btu/h per ton, over the refrigerating effect, over
                // 3600 s/h. Example: 10 tons and 80 Btu/lbm give 120000 / 80 = 1500 lbm/h, or
                // 0.417 lbm/s.
                mdot_lbmSEC = capacity_tons * 12000.0 / dh_btuLBM / 3600.0;
                mdot_lbmMIN = mdot_lbmSEC * (1d / 60d);
            }
        }

        /// <summary>
        /// Minimum pressure drop per 100 ft for oil return, by line type. Discharge lines use a
        /// power curve in inner diameter times 1.05, suction uses a step at 2 in, and any other
        /// type, Liquid included, gets 0. Example: a 1 in discharge line needs 0.2458 × 1.05 ≈
        /// 0.258 psi; a 1.5 in suction line needs 0.35 psi.
        /// </summary>
        private static double MinimumPressureDropForOilReturn(RefrigerationPipeSize size, string type)
        {
            double minDP = 0;
            switch (type)
            {
                case "HGB":
                case "Reheat":
                    minDP = 0.245798122 * Math.Pow(size.InnerDiameter_in, -0.399635773) * 1.05;
                    break;
                case "Suction":
                    if (size.InnerDiameter_in < 2d)
                    {
                        minDP = 0.35;
                    }
                    else
                    {
                        minDP = 0.2;
                    }
                    break;
                default: break;
            }
            return minDP;
        }

        /// <summary>
        /// Inverts PressureDrop: finds the mass flow whose drop per 100 ft equals the oil-return
        /// minimum, then expresses it as tons and fpm. Because the friction factor depends on the
        /// flow through the Reynolds number, it iterates from a 0.05 starting guess until two
        /// successive Colebrook results agree.
        /// </summary>
        private static void MinimumCapacityForOilReturn_tons(double minimumPressureDropForOilReturn_psi, double id_ft, double v_ft3LBM, double dh_btuLBM, double area_ft2, double rho_lbmFT3, double mu_lbmFTSEC, out double min_lbmSEC, out double min_tons, out double min_fpm)
        {
            double friction = 0.05d;
            double change;
            int iterations = 0;
            double old_both = friction;
            // The loop stops after 100 passes or once successive Colebrook factors differ by at
            // most 1e-7; the outputs are those of the last pass, computed with the friction that
            // pass started with.
            do
            {
                // Same Darcy form as PressureDrop, solved for mass flow: mdot = sqrt(minDP·144 /
                // (f·100/D⁵) · 2·32.174·π² / (16·v)), using the friction from the previous pass.
                min_lbmSEC = Math.Sqrt
                (
                    (minimumPressureDropForOilReturn_psi * 144d) / (friction * (100d / Math.Pow(id_ft, 5d))) * ((64.348 * Math.Pow(Math.PI, 2d)) / (16d * v_ft3LBM))
                );

                // Mass flow times 3600 s/h times refrigerating effect, over 12000 Btu/h per ton.
                // Example: 0.1 lbm/s at 80 Btu/lbm gives 0.1 × 3600 × 80 / 12000 = 2.4 tons.
                min_tons = min_lbmSEC * 3600d * dh_btuLBM / 12000d;

                double velocity_fps = FluidVelocity_fps(min_lbmSEC, v_ft3LBM, area_ft2);
                min_fpm = velocity_fps / (1d / 60d);
                double Re = FluidDynamics.CalculateReynoldsNumberSinglePhase(rho_lbmFT3, velocity_fps, id_ft, mu_lbmFTSEC);

                // New friction factor from the Reynolds number of the flow just solved.
                friction = FluidDynamics.CalculateDarcyFrictionFactor_ColebrookWhite(0.000005, id_ft, Re);
                // change is 1 plus the old friction minus the new one, and the next pass uses the
                // new friction scaled by it. Example: old 0.05 and new 0.03 give change 1.02 and a
                // next friction of 0.0306.
                change = 1d + (old_both - friction);
                old_both = friction;
                friction *= change;
            }
            while (++iterations < 100 && Math.Abs(1d - change) > 0.0000001);
        }

        /// <summary>
        /// Darcy–Weisbach drop written in mass flow: with velocity 4·mdot·v/(π·D²), the drop per
        /// 100 ft is f·100/D⁵ × 16·mdot²·v/(2·32.174·π²) in lbf/ft², divided by 144 for psi. The
        /// temperature loss is that drop over dPdT.
        /// </summary>
        private static void PressureDrop(double f, double Le_ft, double Dh_ft, double mdot_lbmSEC, double v_ft3LBM, double dPdT, out double dP_psi, out double dT_dF)
        {
            double dpPart1 = f * (100d / Math.Pow(Dh_ft, 5d));
            double dpPart2 = 16d * Math.Pow(mdot_lbmSEC, 2d) * v_ft3LBM / (64.348 * Math.Pow(Math.PI, 2d));
            double dP_psiFOOT = dpPart1 * dpPart2 / 144d;
            // The product above is a drop per 100 ft, so Le/100 scales it to the whole equivalent
            // length. Example: 1.2 psi per 100 ft over 75 ft gives 0.9 psi.
            dP_psi = Le_ft / 100d * dP_psiFOOT;
            // Example: 0.9 psi with a dPdT of 3 psi/°F gives a 0.3 °F loss.
            dT_dF = dP_psi / dPdT;
        }

        /// <summary>
        /// Mass flow times specific volume is volume flow, and dividing by the inner area gives
        /// ft/s. Example: 0.1 lbm/s × 2 ft³/lbm / 0.01 ft² = 20 ft/s, which callers turn into 1200
        /// fpm.
        /// </summary>
        private static double FluidVelocity_fps(double mdot_lbmSEC, double v_ft3LBM, double area_ft2)
        {
            return mdot_lbmSEC * v_ft3LBM / area_ft2;
        }
        
        /// <summary>
        /// Two updates in this order: the first sets the point on saturation at saturation_F to
        /// obtain its pressure, the second fixes that pressure with the entropy and yields the
        /// enthalpy. Reading Pressure_psia between them ties the second state to the first.
        /// </summary>
        private double CalculateEnthalpyFromSaturationTemperatureEntropy_btuLBM(double saturation_F, double s_btuLBMR)
        {
            Refrigerant.UpdateConditions(FluidStateInputs.SATURATION_PRESSURE, saturation_F, 1);
            Refrigerant.UpdateConditions(FluidStateInputs.PRESSURE_ENTROPY, Refrigerant.Pressure_psia, s_btuLBMR);
            return Refrigerant.Enthalpy_btuLBM;
        }
        
        /// <summary>
        /// Same two-step pattern with enthalpy instead of entropy; the returned temperature is the
        /// one at that saturation pressure with the given enthalpy.
        /// </summary>
        private double CalculateTemperatureFromSaturationTemperatureAndEnthalpy_F(double saturation_F, double h_btuLBM)
        {
            Refrigerant.UpdateConditions(FluidStateInputs.SATURATION_PRESSURE, saturation_F, 1);
            Refrigerant.UpdateConditions(FluidStateInputs.PRESSURE_ENTHALPY, Refrigerant.Pressure_psia, h_btuLBM);
            return Refrigerant.Temperature_F;
        }

        /// <summary>
        /// A single update with actual_F passed before saturation_F; the helpers below use the same
        /// order and each reads one property, so the point holds whatever the last helper set.
        /// </summary>
        private double CalculateEnthalpyFromSaturationTemperatureAndActualTemperature_btuLBM(double saturation_F, double actual_F)
        {
            Refrigerant.UpdateConditions(FluidStateInputs.PRESSURE_TEMPERATURE, actual_F, saturation_F);
            return Refrigerant.Enthalpy_btuLBM;
        }

        private double CalculateViscosityFromSaturationTemperatureAndActualTemperature_lbmFTSEC(double saturation_F, double actual_F)
        {
            Refrigerant.UpdateConditions(FluidStateInputs.PRESSURE_TEMPERATURE, actual_F, saturation_F);
            return Refrigerant.ViscosityDynamic_lbmFTSEC;
        }

        /// <summary>
        /// Density feeds the line calculations and, through Hgb, the bypass capacity ratio.
        /// </summary>
        private double CalculateDensityFromSaturationTemperatureAndActualTemperature_lbmFT3(double saturation_F, double actual_F)
        {
            Refrigerant.UpdateConditions(FluidStateInputs.PRESSURE_TEMPERATURE, actual_F, saturation_F);
            return Refrigerant.Density_lbmFT3;
        }

        private double CalculateEntropyFromSaturationTemperatureAndActualTemperature_btuLBMR(double saturation_F, double actual_F)
        {
            Refrigerant.UpdateConditions(FluidStateInputs.PRESSURE_TEMPERATURE, actual_F, saturation_F);
            return Refrigerant.Entropy_btuLBMR;
        }

        /// <summary>
        /// Vapor saturation-pressure slope in psi per °F as a quartic in the saturation
        /// temperature, capped at 155 °F so larger inputs get the 155 °F value; it is a polynomial
        /// whichever property source is chosen.
        /// </summary>
        private static double R410A_Vapor_dPdT(double saturation_F)
        {
            saturation_F = Math.Min(saturation_F, 155d);

            return 1.28453169
                + (0.0201190507 * saturation_F)
                + (0.000131211857 * Math.Pow(saturation_F, 2d))
                + (-0.000000389211499 * Math.Pow(saturation_F, 3d))
                + (0.00000000312881753 * Math.Pow(saturation_F, 4d));
        }

        /// <summary>
        /// Liquid counterpart, which CalculateFluidProperties feeds the liquid temperature rather
        /// than the condensing temperature. Example: 100 °F gives 1.291 + 2.023 + 1.221 − 0.212 +
        /// 0.222 ≈ 4.55 psi/°F.
        /// </summary>
        private static double R410A_Liquid_dPdT(double saturation_F)
        {
            saturation_F = Math.Min(saturation_F, 155d);

            return 1.2906682
                + (0.02023137 * saturation_F)
                + (0.000122146441 * Math.Pow(saturation_F, 2d))
                + (-0.000000211714687 * Math.Pow(saturation_F, 3d))
                + (0.00000000221798542 * Math.Pow(saturation_F, 4d));
        }

        /// <summary>
        /// Q over W, each a ten-term cubic in the two temperatures: a constant, two linear, three
        /// quadratic and four cubic terms. Hgb uses the result as an EER and calls it only at 32 °F
        /// and 90 °F.
        /// </summary>
        private static double ZR108KC_CompressorEER(double set_F, double sct_F)
        {
            List<double> num = new List<double>()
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
                     0.000893345
            };
            List<double> denom = new List<double>()
            {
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

            double Q = num[0]
                + (num[1] * set_F)
                + (num[2] * sct_F)

                + (num[3] * set_F * set_F)
                + (num[4] * sct_F * set_F)
                + (num[5] * sct_F * sct_F)

                + (num[6] * set_F * set_F * set_F)
                + (num[7] * sct_F * set_F * set_F)
                + (num[8] * set_F * sct_F * sct_F)
                + (num[9] * sct_F * sct_F * sct_F);

            // Lowers Q by 1 percent before the division. Example: a Q of 60000 becomes 59400.
            Q += -0.01 * Q + 0 * Q;

            double W = denom[0]
                + (denom[1] * set_F)
                + (denom[2] * sct_F)

                + (denom[3] * set_F * set_F)
                + (denom[4] * sct_F * set_F)
                + (denom[5] * sct_F * sct_F)

                + (denom[6] * set_F * set_F * set_F)
                + (denom[7] * sct_F * set_F * set_F)
                + (denom[8] * set_F * sct_F * sct_F)
                + (denom[9] * sct_F * sct_F * sct_F);

            return Q / W;
        }

        /// <summary>
        /// With the engine, the two-step saturation-then-entropy lookup; otherwise a quadratic fit
        /// in saturation temperature and entropy, with the temperature capped at 155 °F.
        /// </summary>
        private double R410A_VaporEnthalpyFromEntropy_btuLBM(double saturation_F, double s_btuLBMR)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateEnthalpyFromSaturationTemperatureEntropy_btuLBM(saturation_F, s_btuLBMR);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                return 1.48562612e+02
                     + -3.90506294e-01 * saturation_F
                     + -2.58758154e-04 * Math.Pow(saturation_F, 2)
                     + -3.32690424e+02 * s_btuLBMR
                     + 9.07426703e+02 * Math.Pow(s_btuLBMR, 2)
                     + 1.40603796e+00 * saturation_F * s_btuLBMR;
            }
        }

        /// <summary>
        /// Either the engine's saturation-then-enthalpy lookup or a fit up to fourth order in
        /// saturation temperature and enthalpy with mixed terms; the 155 °F cap applies to the fit
        /// only.
        /// </summary>
        private double R410A_VaporTemperature_F(double saturation_F, double h_btuLBM)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateTemperatureFromSaturationTemperatureAndEnthalpy_F(saturation_F, h_btuLBM);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                double saturation_F2 = Math.Pow(saturation_F, 2d);
                double saturation_F3 = Math.Pow(saturation_F, 3d);
                double saturation_F4 = Math.Pow(saturation_F, 4d);
                double h_btuLBM2 = Math.Pow(h_btuLBM, 2d);
                double h_btuLBM3 = Math.Pow(h_btuLBM, 3d);
                double h_btuLBM4 = Math.Pow(h_btuLBM, 4d);
                return 5.16689064e+03
                     + 7.02084955e+00 * saturation_F
                     + 1.60462417e-01 * saturation_F2
                     + -1.41652967e-03 * saturation_F3
                     + -2.38970019e-08 * saturation_F4
                     + -9.63288363e+01 * h_btuLBM
                     + 6.03901054e-01 * h_btuLBM2
                     + -1.46462359e-03 * h_btuLBM3
                     + 1.09952073e-06 * h_btuLBM4
                     + -8.89462432e-03 * saturation_F * h_btuLBM
                     + -3.87602394e-04 * saturation_F * h_btuLBM2
                     + 1.31896410e-06 * saturation_F * h_btuLBM3
                     + -2.41227134e-03 * saturation_F2 * h_btuLBM
                     + 1.26410817e-05 * saturation_F2 * h_btuLBM2
                     + -2.27434375e-08 * saturation_F2 * h_btuLBM3
                     + 2.08065460e-05 * saturation_F3 * h_btuLBM
                     + -1.02347133e-07 * saturation_F3 * h_btuLBM2
                     + 1.69614208e-10 * saturation_F3 * h_btuLBM3;
            }
        }

        /// <summary>
        /// Liquid enthalpy from the engine, or from a fit with separate quartics in saturation and
        /// actual temperature and no cross terms.
        /// </summary>
        private double R410A_LiquidEnthalpy_btuLBM(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateEnthalpyFromSaturationTemperatureAndActualTemperature_btuLBM(saturation_F, actual_F);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                return 7.47716440e+01
                     + -6.21162730e-03 * saturation_F
                     + -1.81988285e-04 * Math.Pow(saturation_F, 2)
                     + 5.61257551e-06 * Math.Pow(saturation_F, 3)
                     + -3.13903414e-08 * Math.Pow(saturation_F, 4)
                     + 3.56854332e-01 * actual_F
                     + 2.15172953e-04 * Math.Pow(actual_F, 2)
                     + -4.71184088e-06 * Math.Pow(actual_F, 3)
                     + 4.63574220e-08 * Math.Pow(actual_F, 4);
            }
        }

        /// <summary>
        /// Vapor enthalpy; the fallback fit runs to fifth order in each temperature alone, with
        /// cross terms up to fourth order in each.
        /// </summary>
        private double R410A_VaporEnthalpy_btuLBM(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateEnthalpyFromSaturationTemperatureAndActualTemperature_btuLBM(saturation_F, actual_F);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                return 1.78465722e+02
                     + -1.43145363e-01 * saturation_F
                     + -3.20015842e-03 * Math.Pow(saturation_F, 2)
                     + -9.22559614e-05 * Math.Pow(saturation_F, 3)
                     + -1.22148935e-06 * Math.Pow(saturation_F, 4)
                     + -1.12931497e-08 * Math.Pow(saturation_F, 5)
                     + 2.37989408e-01 * actual_F
                     + -1.30476434e-03 * Math.Pow(actual_F, 2)
                     + 4.31980083e-05 * Math.Pow(actual_F, 3)
                     + -6.08671900e-07 * Math.Pow(actual_F, 4)
                     + 2.85359913e-09 * Math.Pow(actual_F, 5)
                     + 4.19355443e-03 * saturation_F * actual_F
                     + -1.73025180e-04 * saturation_F * Math.Pow(actual_F, 2)
                     + 3.21310472e-06 * saturation_F * Math.Pow(actual_F, 3)
                     + -1.87969433e-08 * saturation_F * Math.Pow(actual_F, 4)
                     + 2.22000618e-04 * Math.Pow(saturation_F, 2) * actual_F
                     + -6.07633913e-06 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 2)
                     + 4.72274207e-08 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 3)
                     + 5.27512983e-12 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 4)
                     + 4.62490905e-06 * Math.Pow(saturation_F, 3) * actual_F
                     + -5.50975207e-08 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 2)
                     + -3.26567792e-11 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 3)
                     + 2.68874759e-14 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 4)
                     + 3.66711172e-08 * Math.Pow(saturation_F, 4) * actual_F
                     + 1.11232270e-11 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 2)
                     + 3.95557171e-14 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 3)
                     + -9.24819048e-17 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 4);
            }
        }

        /// <summary>
        /// Vapor entropy, which fixes the isentropic compression in CalculateFluidProperties; the
        /// fallback has the same term layout as the vapor enthalpy fit.
        /// </summary>
        private double R410A_VaporEntropy_btuLBMR(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateEntropyFromSaturationTemperatureAndActualTemperature_btuLBMR(saturation_F, actual_F);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                var end = 4.41126575e-01
                    + -8.08907826e-04 * saturation_F
                    + -4.25213593e-06 * Math.Pow(saturation_F, 2)
                    + -1.60751840e-07 * Math.Pow(saturation_F, 3)
                    + -2.07354332e-09 * Math.Pow(saturation_F, 4)
                    + -1.84012053e-11 * Math.Pow(saturation_F, 5)
                    + 5.18344829e-04 * actual_F
                    + -3.04370260e-06 * Math.Pow(actual_F, 2)
                    + 7.75472063e-08 * Math.Pow(actual_F, 3)
                    + -1.04471843e-09 * Math.Pow(actual_F, 4)
                    + 4.81828800e-12 * Math.Pow(actual_F, 5)
                    + 8.00373324e-06 * saturation_F * actual_F
                    + -3.03757360e-07 * saturation_F * Math.Pow(actual_F, 2)
                    + 5.45321931e-09 * saturation_F * Math.Pow(actual_F, 3)
                    + -3.14729126e-11 * saturation_F * Math.Pow(actual_F, 4)
                    + 3.83777317e-07 * Math.Pow(saturation_F, 2) * actual_F
                    + -1.02376878e-08 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 2)
                    + 7.86597796e-11 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 3)
                    + 8.33083688e-15 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 4)
                    + 7.81112940e-09 * Math.Pow(saturation_F, 3) * actual_F
                    + -9.19222017e-11 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 2)
                    + -5.04671362e-14 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 3)
                    + 4.11320667e-17 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 4)
                    + 6.06312111e-11 * Math.Pow(saturation_F, 4) * actual_F
                    + 1.77281618e-14 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 2)
                    + 5.91042862e-17 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 3)
                    + -1.39940974e-19 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 4);
                return end;
            }
        }

        /// <summary>
        /// The fallback sums terms up to sixth order in each temperature alone and fifth order in
        /// each variable of the cross terms, then divides by 3600 to give the per-second value the
        /// method returns.
        /// </summary>
        private double R410A_VaporViscosity_lbmFTSEC(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateViscosityFromSaturationTemperatureAndActualTemperature_lbmFTSEC(saturation_F, actual_F);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                return (2.51621141e-02
                     + 3.58590997e-06 * saturation_F
                     + 1.07606296e-06 * Math.Pow(saturation_F, 2)
                     + 8.27313404e-08 * Math.Pow(saturation_F, 3)
                     + 2.05202424e-09 * Math.Pow(saturation_F, 4)
                     + 2.88306098e-11 * Math.Pow(saturation_F, 5)
                     + 2.55289013e-13 * Math.Pow(saturation_F, 6)
                     + 5.96816099e-05 * actual_F
                     + 4.33276185e-07 * Math.Pow(actual_F, 2)
                     + -3.89164724e-08 * Math.Pow(actual_F, 3)
                     + 1.11698779e-09 * Math.Pow(actual_F, 4)
                     + -1.28345403e-11 * Math.Pow(actual_F, 5)
                     + 5.09740283e-14 * Math.Pow(actual_F, 6)
                     + -1.17831123e-06 * saturation_F * actual_F
                     + 1.50165666e-07 * saturation_F * Math.Pow(actual_F, 2)
                     + -5.66919843e-09 * saturation_F * Math.Pow(actual_F, 3)
                     + 8.19986631e-11 * saturation_F * Math.Pow(actual_F, 4)
                     + -3.94331098e-13 * saturation_F * Math.Pow(actual_F, 5)
                     + -1.94761402e-07 * Math.Pow(saturation_F, 2) * actual_F
                     + 1.05058420e-08 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 2)
                     + -2.03556603e-10 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 3)
                     + 1.22863287e-12 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 4)
                     + 1.10222800e-16 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 5)
                     + -8.35616954e-09 * Math.Pow(saturation_F, 3) * actual_F
                     + 2.37454578e-10 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 2)
                     + -1.88999314e-12 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 3)
                     + -1.12130911e-15 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 4)
                     + 1.07296212e-18 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 5)
                     + -1.19174919e-10 * Math.Pow(saturation_F, 4) * actual_F
                     + 1.60920384e-12 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 2)
                     + 1.68015920e-15 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 3)
                     + 4.38924383e-19 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 4)
                     + -4.99580142e-21 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 5)
                     + -1.04315308e-12 * Math.Pow(saturation_F, 5) * actual_F
                     + 6.61605262e-16 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 2)
                     + -6.30255718e-18 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 3)
                     + 1.24002294e-20 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 4)
                     + -2.57628599e-24 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 5)) / 3600d;
            }
        }

        /// <summary>
        /// Liquid viscosity; the fallback fit is cubic and is also divided by 3600.
        /// </summary>
        private double R410A_LiquidViscosity_lbmFTSEC(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateViscosityFromSaturationTemperatureAndActualTemperature_lbmFTSEC(saturation_F, actual_F);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                return (5.00717924e-01
                     + 1.00657057e-04 * saturation_F
                     + -8.02190485e-06 * Math.Pow(saturation_F, 2)
                     + 2.23469449e-07 * Math.Pow(saturation_F, 3)
                     + -3.53527360e-03 * actual_F
                     + 3.69292754e-06 * Math.Pow(actual_F, 2)
                     + -4.00017014e-07 * Math.Pow(actual_F, 3)
                     + 1.57677883e-05 * saturation_F * actual_F
                     + 9.13315420e-07 * saturation_F * Math.Pow(actual_F, 2)
                     + -7.51917121e-07 * Math.Pow(saturation_F, 2) * actual_F
                     + -7.83908638e-11 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 2)) / 3600d;
            }
        }

        /// <summary>
        /// Unlike the other fallbacks, this fit does not cap saturation_F at 155 °F. Hgb also calls
        /// it for the bypass density ratio, so the choice of property source changes the bypass
        /// capacity too.
        /// </summary>
        private double R410A_VaporDensity_lbmFT3(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateDensityFromSaturationTemperatureAndActualTemperature_lbmFT3(saturation_F, actual_F);
            }
            else
            {
                return 1.03138091
                     + 2.33204799e-02 * saturation_F
                     + 7.56715872e-04 * Math.Pow(saturation_F, 2)
                     + 4.54161088e-05 * Math.Pow(saturation_F, 3)
                     + 1.12530743e-06 * Math.Pow(saturation_F, 4)
                     + 1.52827935e-08 * Math.Pow(saturation_F, 5)
                     + 1.33349786e-10 * Math.Pow(saturation_F, 6)
                     + -2.95606363e-03 * actual_F
                     + 2.46626746e-04 * Math.Pow(actual_F, 2)
                     + -2.06863004e-05 * Math.Pow(actual_F, 3)
                     + 5.91645964e-07 * Math.Pow(actual_F, 4)
                     + -6.78844648e-09 * Math.Pow(actual_F, 5)
                     + 2.69380055e-11 * Math.Pow(actual_F, 6)
                     + -7.18408225e-04 * saturation_F * actual_F
                     + 8.06558552e-05 * saturation_F * Math.Pow(actual_F, 2)
                     + -3.01815809e-06 * saturation_F * Math.Pow(actual_F, 3)
                     + 4.34777372e-08 * saturation_F * Math.Pow(actual_F, 4)
                     + -2.08535338e-10 * saturation_F * Math.Pow(actual_F, 5)
                     + -1.05646248e-04 * Math.Pow(saturation_F, 2) * actual_F
                     + 5.61726986e-06 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 2)
                     + -1.08117898e-07 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 3)
                     + 6.49879575e-10 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 4)
                     + 5.67715034e-14 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 5)
                     + -4.49429617e-06 * Math.Pow(saturation_F, 3) * actual_F
                     + 1.26641330e-07 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 2)
                     + -1.00241223e-09 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 3)
                     + -5.73882395e-13 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 4)
                     + 5.51757069e-16 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 5)
                     + -6.40384292e-08 * Math.Pow(saturation_F, 4) * actual_F
                     + 8.50140213e-10 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 2)
                     + 9.02492463e-13 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 3)
                     + 7.70554354e-17 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 4)
                     + -2.39101506e-18 * Math.Pow(saturation_F, 4) * Math.Pow(actual_F, 5)
                     + -5.43415219e-10 * Math.Pow(saturation_F, 5) * actual_F
                     + 3.05525553e-13 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 2)
                     + -3.16432842e-15 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 3)
                     + 6.47115113e-18 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 4)
                     + -1.68081033e-21 * Math.Pow(saturation_F, 5) * Math.Pow(actual_F, 5);
            }
        }

        /// <summary>
        /// Liquid density, used both for velocity and for the static head in LiquidLineSize; the
        /// fallback caps saturation at 155 °F.
        /// </summary>
        private double R410A_LiquidDensity_lbmFT3(double saturation_F, double actual_F)
        {
            if (UseRefrigerantEngine)
            {
                return CalculateDensityFromSaturationTemperatureAndActualTemperature_lbmFT3(saturation_F, actual_F);
            }
            else
            {
                saturation_F = Math.Min(saturation_F, 155d);

                return 7.73336489e+01
                    + -2.85617669e-03 * saturation_F
                    + -2.02722672e-03 * Math.Pow(saturation_F, 2)
                    + 1.57627334e-04 * Math.Pow(saturation_F, 3)
                    + -3.03411726e-06 * Math.Pow(saturation_F, 4)
                    + -1.20540737e-01 * actual_F
                    + -1.76698713e-03 * Math.Pow(actual_F, 2)
                    + -1.82234065e-04 * Math.Pow(actual_F, 3)
                    + -4.70266218e-06 * Math.Pow(actual_F, 4)
                    + 3.29816555e-03 * saturation_F * actual_F
                    + 4.91370499e-04 * saturation_F * Math.Pow(actual_F, 2)
                    + 1.67628371e-05 * saturation_F * Math.Pow(actual_F, 3)
                    + -4.56958897e-04 * Math.Pow(saturation_F, 2) * actual_F
                    + -2.22210399e-05 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 2)
                    + -1.60948776e-09 * Math.Pow(saturation_F, 2) * Math.Pow(actual_F, 3)
                    + 1.30358296e-05 * Math.Pow(saturation_F, 3) * actual_F
                    + 2.72014852e-09 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 2)
                    + -3.36164758e-12 * Math.Pow(saturation_F, 3) * Math.Pow(actual_F, 3);
            }
        }
        #endregion // Private Methods
    }
}
