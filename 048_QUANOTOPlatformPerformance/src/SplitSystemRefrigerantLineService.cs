/*
 * Sizes split-system refrigerant lines by testing every copper pipe size in LineSizes against one
 * operating mode. The constructor chooses the cooling or heating package and compressor, derives
 * the design capacity and refrigerant mass flow, and builds the suction, liquid and discharge
 * fluid states once. Calculate then goes through the sizes in order and asks the per-line methods
 * for a result for each size. Each of those methods gets velocity, pressure drop and temperature
 * loss from CalculatePressureDropAndTemperatureLoss and marks the size valid through IsValid.
 * Every list in the result follows LineSizes order, so an index in one list refers to the same
 * pipe size in another.
 */
using System.Collections.Immutable;
using System.Linq;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// All fields are set in the constructor and never change afterwards, so Calculate can be
    /// called more than once and returns the same results each time.
    /// </summary>
    internal sealed class SplitSystemRefrigerantLineService
    {
        private readonly SplitSystemRefrigerantLineServiceInput Input;
        private readonly DxPackageAc Package;
        private readonly Compressor Compressor;

        private readonly FluidStreamPoint Suction;
        private readonly FluidStreamPoint Liquid;
        private readonly FluidStreamPoint Discharge;

        private readonly QUANOTO.Platform.Fluid.FluidType Refrigerant;
        private readonly CompressorStyle CompressorStyle;
        private readonly UnitOperationMode Mode;
        private readonly SplitSystemSuctionLineFlow SuctionFlowDirection;

        /// <summary>
        /// Total capacity of the first refrigeration system's circuits across all indoor heat
        /// exchangers of the selected package.
        /// </summary>
        private readonly double Capacity_btuHOUR;
        private readonly double Capacity_tons;
        /// <summary>
        /// Refrigerant mass flow derived from capacity in the constructor; the suction, liquid and
        /// discharge stream points carry this flow.
        /// </summary>
        private readonly double MassFlow_lbmHOUR;
        private readonly double MassFlowReheat_lbmHOUR;
        /// <summary>
        /// Two thirds of MassFlow_lbmHOUR, for example 400 lbm/h gives about 266.7 lbm/h.
        /// </summary>
        private readonly double MassFlowHotGasBypass_lbmHOUR;

        private readonly double SET_F;
        private readonly double SCT_F;
        private readonly double Subcooling_dF;
        private readonly double Superheat_dF;
        private readonly double LineLength_ft;
        /// <summary>
        /// Negated when suction flows up; this signed value is only copied into the result, while
        /// the trap count reads the unsigned input value.
        /// </summary>
        private readonly double VerticalRise_ft;
        /// <summary>
        /// Lower velocity bound checked by IsValid for every line type.
        /// </summary>
        private readonly double MinVelocity_fpm;
        private readonly double MinDischargeVelocity_fpm;
        private readonly int ElbowQuantity;
        private readonly bool IsSuctionFlowUp;
        private readonly bool IsHeatPump;
        private readonly bool HasReheat;
        private readonly bool HasHotGasBypass;

        /// <summary>
        /// Digital scroll compressors raise the minimum velocities when suction flows up.
        /// </summary>
        private bool IsDigitalCompressor => CompressorStyle == CompressorStyle.DigitalScroll;
        private bool IsTandemCompressor => CompressorStyle == CompressorStyle.Tandem;

        internal const string SuctionType = "Suction";
        internal const string LiquidType = "Liquid";
        internal const string HotGasBypassType = "HGB";
        internal const string ReheatType = "Reheat";

        /// <summary>
        /// Feet of vertical rise for each added trap; Calculate chooses which of these three to use
        /// from the heat pump and suction direction flags.
        /// </summary>
        internal const double MinimumFeetPerTrapSuctionUp = 20;
        internal const double MinimumFeetPerTrapHeatPump = 12;
        internal const double MinimumFeetPerTrapOther = 12;
        /// <summary>
        /// Upper velocity bound: CalculatePressureDropAndTemperatureLoss stops early at or above
        /// it, and IsValid rejects it.
        /// </summary>
        internal const double MaxVelocity_fpm = 4000;
        /// <summary>
        /// A size is valid only when its temperature loss stays strictly below this value.
        /// </summary>
        internal const double MaxTemperatureLoss_dF = 6;

        /// <summary>
        /// Candidate pipe sizes from smallest to largest, each built from a label, a nominal outer
        /// diameter, an inner diameter and the equivalent length of one elbow in feet. This order
        /// sets the order of every list in the result.
        /// </summary>
        internal static readonly ImmutableList<RefrigerationPipeSize> LineSizes =
        [
            new("3/8 OD",  0.375, 0.311, 0.8),
            new("1/2 OD",  0.500, 0.436, 0.9),
            new("5/8 OD",  0.625, 0.555, 1.0),
            new("3/4 OD",  0.750, 0.666, 1.2),
            new("7/8 OD",  0.875, 0.785, 1.4),
            new("1-1/8 OD", 1.125, 1.025, 1.7),
            new("1-3/8 OD", 1.375, 1.245, 2.3),
            new("1-5/8 OD", 1.625, 1.481, 2.6),
            new("2-1/8 OD", 2.125, 1.985, 3.3),
            new("2-5/8 OD", 2.625, 2.435, 4.1),
            new("3-1/8 OD", 3.125, 2.945, 5.0),
        ];

        /// <summary>
        /// The mode passed in picks which package and compressor are read; the mode's package and
        /// compressor must be set on the input, because a null one throws when it is dereferenced
        /// below.
        /// </summary>
        internal SplitSystemRefrigerantLineService(SplitSystemRefrigerantLineServiceInput input, UnitOperationMode mode)
        {
            Input                = input;
            Mode                 = mode;
            SuctionFlowDirection = Input.SuctionFlowDirection;
            IsSuctionFlowUp      = Input.IsSuctionFlowUp;
            IsHeatPump           = Input.IsHeatPump;
            HasReheat            = Input.HasReheat;
            HasHotGasBypass      = Input.HasHotGasBypass;

            if (Mode == UnitOperationMode.Cooling)
            {
                Package    = Input.DxPackage_Cooling;
                Compressor = Input.Compressor_Cooling;
            }
            else
            {
                Package    = Input.DxPackage_Heating;
                Compressor = Input.Compressor_Heating;
            }

            // Adds CapacityTotal_btuHOUR for every circuit whose SystemId is First, across all
            // indoor heat exchangers; with no matching circuits the sum is 0.
            Capacity_btuHOUR = Package.IndoorHeatExchangers
                .SelectMany(hx => hx.RefrigerationCircuits)
                .Where(c => c.SystemId == RefrigerationSystemId.First)
                .Sum(c => c.CapacityTotal_btuHOUR);
            // One ton is 12000 btu/h, so 36000 btu/h gives 3 tons.
            Capacity_tons    = Capacity_btuHOUR * (1.0 / 12000.0);

            MassFlow_lbmHOUR            = Compressor.MassFlow_lbmHOUR;
            MassFlowReheat_lbmHOUR      = MassFlow_lbmHOUR;
            MassFlowHotGasBypass_lbmHOUR = MassFlow_lbmHOUR * (2.0 / 3.0);

            // The compressor leaving state, rebuilt from its pressure and enthalpy so that its
            // enthalpy can be compared with the liquid state.
            FluidPoint leaving = new(Compressor.RefrigerantNew, FluidStateInputs.PressureEnthalpy, Compressor.Leaving.RefrigerationStreamPoint.Pressure_psia, Compressor.Leaving.RefrigerationStreamPoint.Enthalpy_btuLBM);
            FluidPoint liquid = new(Compressor.RefrigerantNew, FluidStateInputs.TemperaturePressure,  Input.SCT_F - Input.Subcooling_dF, Input.SCT_F);

            // Each pound of refrigerant carries the enthalpy difference between the leaving and
            // liquid states, so mass flow is capacity divided by that difference: 3 tons is 36000
            // btu/h, and with a 90 btu/lbm difference the flow is 400 lbm/h. A difference of zero
            // gives an infinite or NaN flow.
            double enthalpyDifference = leaving.Enthalpy_btuLBM - liquid.Enthalpy_btuLBM;
            double massFlow_lbmHOUR = Capacity_tons * 12000.0 / enthalpyDifference;

            // These replace the compressor-based values set above, so every stream point built
            // below uses the capacity-derived flow.
            MassFlow_lbmHOUR            = massFlow_lbmHOUR;
            MassFlowReheat_lbmHOUR      = MassFlow_lbmHOUR;
            MassFlowHotGasBypass_lbmHOUR = MassFlow_lbmHOUR * (2.0 / 3.0);

            Refrigerant      = this.Compressor.RefrigerantNew;
            CompressorStyle = Input.CompressorStyle;
            SET_F           = Input.SET_F;
            SCT_F           = Input.SCT_F;
            Subcooling_dF   = Input.Subcooling_dF;
            Superheat_dF    = Input.Superheat_dF;
            LineLength_ft   = Input.LineLength_ft;
            VerticalRise_ft = Input.IsSuctionFlowUp ? -Input.VerticalRise_ft : Input.VerticalRise_ft;
            ElbowQuantity   = Input.ElbowQuantity;

            // With suction flowing up, a digital scroll compressor needs 1500 fpm in the suction
            // line, and other styles need 1000 fpm; in all other cases the minimum is 1000 fpm.
            if (IsSuctionFlowUp)
            {
                MinDischargeVelocity_fpm = IsDigitalCompressor ? 900.0 : 700.0;
                MinVelocity_fpm          = IsDigitalCompressor ? 1500.0 : 1000.0;
            }
            else
            {
                MinDischargeVelocity_fpm = 700.0;
                MinVelocity_fpm          = 1000.0;
            }

            // Suction is built from SET_F plus superheat and SET_F, and liquid from SCT_F minus
            // subcooling and SCT_F, both carrying the capacity-derived mass flow.
            Suction   = new(FluidStreamFlowInput.MassFlow_lbmHOUR, MassFlow_lbmHOUR, Refrigerant, FluidStateInputs.TemperaturePressure, SET_F + Superheat_dF, SET_F);
            Liquid    = new(FluidStreamFlowInput.MassFlow_lbmHOUR, MassFlow_lbmHOUR, Refrigerant, FluidStateInputs.TemperaturePressure, SCT_F - Subcooling_dF, SCT_F);
            QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint calcDischarge = this.Compressor.Leaving.RefrigerationStreamPoint;
            // Discharge takes the compressor leaving pressure and enthalpy, so the hot gas bypass
            // and reheat lines, which start from this point, see compressor outlet conditions.
            Discharge = new(FluidStreamFlowInput.MassFlow_lbmHOUR, MassFlow_lbmHOUR, Refrigerant, FluidStateInputs.PressureEnthalpy, calcDischarge.Pressure_psia, calcDischarge.Enthalpy_btuLBM);
        }

        /// <summary>
        /// Builds one result object for the mode that was given to the constructor, with one entry
        /// per pipe size in each list that applies to that mode.
        /// </summary>
        internal SplitSystemRefrigerantLines Calculate()
        {
            // The result is given the number of pipe sizes, and the input flags and geometry are
            // copied onto it so the report can show them next to the sized lines.
            SplitSystemRefrigerantLines result = new(LineSizes.Count)
            {
                ReheatLineRequired     = HasReheat,
                HotGasBypassLineRequired = HasHotGasBypass,
                IsHeatPump               = IsHeatPump,
                LineLength_ft            = LineLength_ft,
                LineElbowQuantity        = ElbowQuantity,
                VerticalRise_ft          = VerticalRise_ft,
                SuctionFlowDirection     = SuctionFlowDirection,
            };

            // actualTraps is one trap plus one for each full step of vertical rise, truncated by
            // the int cast. tempTraps counts each trap as three elbows' worth of fittings. For a
            // heat pump with a 30 ft rise, 1 + 30 / 12 = 3.5 gives 3 traps, and with 4 elbows
            // tempTraps is 4 + 9 = 13. The heat pump check comes before the suction direction
            // check.
            int tempTraps, actualTraps;
            if (Input.IsHeatPump)
            {
                actualTraps = (int)(1 + Input.VerticalRise_ft / MinimumFeetPerTrapHeatPump);
                tempTraps   = Input.ElbowQuantity + (3 * actualTraps);
            }
            else if (Input.IsSuctionFlowUp)
            {
                actualTraps = (int)(1 + Input.VerticalRise_ft / MinimumFeetPerTrapSuctionUp);
                tempTraps   = Input.ElbowQuantity + (3 * actualTraps);
            }
            else
            {
                actualTraps = (int)(1 + Input.VerticalRise_ft / MinimumFeetPerTrapOther);
                tempTraps   = Input.ElbowQuantity + (3 * actualTraps);
            }

            // Each size adds one entry to every list that applies, so all lists keep the same
            // length and order as LineSizes.
            foreach (RefrigerationPipeSize size in LineSizes)
            {
                SplitSystemRefrigerantLine suctionLine = CalculateSuctionLine(size, tempTraps, actualTraps);
                result.SuctionLines.Add(suctionLine);

                // Discharge lines are sized only in heating mode.
                if (Mode == UnitOperationMode.Heating)
                {
                    SplitSystemRefrigerantLine dischargeLine = CalculateDischargeLine(size, tempTraps, actualTraps);
                    result.DischargeLines.Add(dischargeLine);
                }

                SplitSystemRefrigerantLine liquidLine = CalculateLiquidLine(size);
                // Liquid lines go to the heating list only for a heat pump in heating mode; every
                // other case, heating without a heat pump included, goes to the cooling list.
                if (IsHeatPump && Mode == UnitOperationMode.Heating)
                {
                    result.LiquidHeatingLines.Add(liquidLine);
                }
                else
                {
                    result.LiquidCoolingLines.Add(liquidLine);
                }

                // Hot gas bypass and reheat lines are sized only in cooling mode and only when
                // their flag is set, so in other cases those lists stay empty.
                if (Mode == UnitOperationMode.Cooling)
                {
                    if (HasHotGasBypass)
                    {
                        SplitSystemRefrigerantLine hotGasBypassLine = CalculateHotGasBypassLine(size);
                        result.HotGasBypassLines.Add(hotGasBypassLine);
                    }
                    if (HasReheat)
                    {
                        SplitSystemRefrigerantLine reheatLine = CalculateReheatLine(size);
                        result.ReheatLines.Add(reheatLine);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Receives tempTraps as elbows, so the fitting allowance in the equivalent length includes
        /// the traps, while TrapQuantity reports the trap count passed in.
        /// </summary>
        private SplitSystemRefrigerantLine CalculateSuctionLine(RefrigerationPipeSize size, int elbows, int traps)
        {
            double equivalentLength_ft = CalculateTotalEquivalentLength_ft(size, elbows);
            FluidStreamPoint point     = Suction;

            CalculatePressureDropAndTemperatureLoss(size, point, equivalentLength_ft,
                out double velocity_fpm, out double pressureDrop_psi, out double dT_dF);

            return new SplitSystemRefrigerantLine
            {
                OperatingMode            = UnitOperationMode.Cooling,
                Type                     = SplitSystemRefrigerantLineType.Suction,
                IsValid                  = IsValid(dT_dF, velocity_fpm),
                NominalOuterDiameter_in  = size.NominalOuterDiameter_in,
                InnerDiameter_in         = size.InnerDiameter_in,
                Length_ft                = LineLength_ft,
                EquivalentLength_ft      = equivalentLength_ft,
                TemperatureLoss_dF       = dT_dF,
                PressureLoss_psi         = pressureDrop_psi,
                SET_F                    = SET_F,
                SCT_F                    = SCT_F,
                Superheat_dF             = Superheat_dF,
                Subcooling_dF            = Subcooling_dF,
                Velocity_fpm             = velocity_fpm,
                DesignCapacity_tons      = Capacity_tons,
                ElbowQuantity            = ElbowQuantity,
                TrapQuantity             = traps,
            };
        }

        /// <summary>
        /// Uses the same trap-weighted fitting count for equivalent length as the suction line, but
        /// sizes with the compressor discharge state.
        /// </summary>
        private SplitSystemRefrigerantLine CalculateDischargeLine(RefrigerationPipeSize size, int elbows, int traps)
        {
            double equivalentLength_ft = CalculateTotalEquivalentLength_ft(size, elbows);
            FluidStreamPoint point     = Discharge;

            CalculatePressureDropAndTemperatureLoss(size, point, equivalentLength_ft,
                out double velocity_fpm, out double pressureDrop_psi, out double dT_dF);

            return new SplitSystemRefrigerantLine
            {
                OperatingMode            = Mode,
                Type                     = SplitSystemRefrigerantLineType.Discharge,
                IsValid                  = IsValid(dT_dF, velocity_fpm),
                NominalOuterDiameter_in  = size.NominalOuterDiameter_in,
                InnerDiameter_in         = size.InnerDiameter_in,
                Length_ft                = LineLength_ft,
                EquivalentLength_ft      = equivalentLength_ft,
                TemperatureLoss_dF       = dT_dF,
                PressureLoss_psi         = pressureDrop_psi,
                SET_F                    = SET_F,
                SCT_F                    = SCT_F,
                Superheat_dF             = Superheat_dF,
                Subcooling_dF            = Subcooling_dF,
                Velocity_fpm             = velocity_fpm,
                DesignCapacity_tons      = Capacity_tons,
                ElbowQuantity            = ElbowQuantity,
                TrapQuantity             = 0,
            };
        }

        /// <summary>
        /// Liquid line sizing uses the Liquid state and the straight line length, with no elbow
        /// allowance.
        /// </summary>
        private SplitSystemRefrigerantLine CalculateLiquidLine(RefrigerationPipeSize size)
        {
            // Liquid sizing runs over the straight line length only, with no fitting allowance.
            FluidStreamPoint point = Liquid;

            CalculatePressureDropAndTemperatureLoss(size, point, LineLength_ft,
                out double velocity_fpm, out double pressureDrop_psi, out double dT_dF);

            return new SplitSystemRefrigerantLine
            {
                OperatingMode            = Mode,
                Type                     = SplitSystemRefrigerantLineType.Liquid,
                IsValid                  = IsValid(dT_dF, velocity_fpm),
                NominalOuterDiameter_in  = size.NominalOuterDiameter_in,
                InnerDiameter_in         = size.InnerDiameter_in,
                Length_ft                = LineLength_ft,
                EquivalentLength_ft      = LineLength_ft,
                TemperatureLoss_dF       = dT_dF,
                PressureLoss_psi         = pressureDrop_psi,
                SET_F                    = SET_F,
                SCT_F                    = SCT_F,
                Superheat_dF             = Superheat_dF,
                Subcooling_dF            = Subcooling_dF,
                Velocity_fpm             = velocity_fpm,
                DesignCapacity_tons      = Capacity_tons,
                ElbowQuantity            = Input.ElbowQuantity,
                TrapQuantity             = 0,
            };
        }

        /// <summary>
        /// Uses the plain elbow count from the input, with no traps, for equivalent length.
        /// </summary>
        private SplitSystemRefrigerantLine CalculateHotGasBypassLine(RefrigerationPipeSize size)
        {
            double equivalentLength_ft = CalculateTotalEquivalentLength_ft(size, Input.ElbowQuantity);
            // Copies the discharge state but sets two thirds of the main mass flow, which lowers
            // velocity and pressure drop compared with the full flow.
            FluidStreamPoint point     = new(FluidStreamFlowInput.MassFlow_lbmHOUR, MassFlowHotGasBypass_lbmHOUR, Discharge);

            CalculatePressureDropAndTemperatureLoss(size, point, equivalentLength_ft,
                out double velocity_fpm, out double pressureDrop_psi, out double dT_dF);

            return new SplitSystemRefrigerantLine
            {
                OperatingMode            = UnitOperationMode.Cooling,
                Type                     = SplitSystemRefrigerantLineType.HotGasBypass,
                IsValid                  = IsValid(dT_dF, velocity_fpm),
                NominalOuterDiameter_in  = size.NominalOuterDiameter_in,
                InnerDiameter_in         = size.InnerDiameter_in,
                Length_ft                = LineLength_ft,
                EquivalentLength_ft      = equivalentLength_ft,
                TemperatureLoss_dF       = dT_dF,
                PressureLoss_psi         = pressureDrop_psi,
                SET_F                    = SET_F,
                SCT_F                    = SCT_F,
                Superheat_dF             = Superheat_dF,
                Subcooling_dF            = Subcooling_dF,
                Velocity_fpm             = velocity_fpm,
                DesignCapacity_tons      = Capacity_tons,
                ElbowQuantity            = Input.ElbowQuantity,
                TrapQuantity             = 0,
            };
        }

        /// <summary>
        /// Runs at the full main mass flow with the discharge state, over straight length plus the
        /// plain elbow count.
        /// </summary>
        private SplitSystemRefrigerantLine CalculateReheatLine(RefrigerationPipeSize size)
        {
            double equivalentLength_ft = CalculateTotalEquivalentLength_ft(size, Input.ElbowQuantity);
            FluidStreamPoint point     = new(FluidStreamFlowInput.MassFlow_lbmHOUR, MassFlowReheat_lbmHOUR, Discharge);

            CalculatePressureDropAndTemperatureLoss(size, point, equivalentLength_ft,
                out double velocity_fpm, out double pressureDrop_psi, out double dT_dF);

            return new SplitSystemRefrigerantLine
            {
                OperatingMode            = UnitOperationMode.Cooling,
                Type                     = SplitSystemRefrigerantLineType.Reheat,
                IsValid                  = IsValid(dT_dF, velocity_fpm),
                NominalOuterDiameter_in  = size.NominalOuterDiameter_in,
                InnerDiameter_in         = size.InnerDiameter_in,
                Length_ft                = LineLength_ft,
                EquivalentLength_ft      = LineLength_ft,
                TemperatureLoss_dF       = dT_dF,
                PressureLoss_psi         = pressureDrop_psi,
                SET_F                    = SET_F,
                SCT_F                    = SCT_F,
                Superheat_dF             = Superheat_dF,
                Subcooling_dF            = Subcooling_dF,
                Velocity_fpm             = velocity_fpm,
                DesignCapacity_tons      = Capacity_tons,
                ElbowQuantity            = Input.ElbowQuantity,
                TrapQuantity             = 0,
            };
        }

        /// <summary>
        /// A NaN temperature loss, which CalculatePressureDropAndTemperatureLoss returns when it
        /// stops early, always makes the size invalid. All bounds are strict, so a velocity of
        /// exactly 1000 fpm fails when the minimum is 1000.
        /// </summary>
        private bool IsValid(double dT_dF, double velocity_fpm) =>
            !double.IsNaN(dT_dF) &&
             dT_dF < MaxTemperatureLoss_dF &&
             velocity_fpm > MinVelocity_fpm &&
             velocity_fpm < MaxVelocity_fpm;

        /// <summary>
        /// Straight length plus each fitting times this size's elbow equivalent length: 50 ft with
        /// 13 fittings on 7/8 OD (1.4 ft) gives 50 + 18.2 = 68.2 ft.
        /// </summary>
        private double CalculateTotalEquivalentLength_ft(RefrigerationPipeSize size, int elbows) =>
            LineLength_ft + elbows * size.ElbowEquivalentLength_ft;

        /// <summary>
        /// Both states keep the same enthalpy, so the result is the change in temperature that the
        /// pressure drop alone causes, taken by Mathematics.Difference from the two state
        /// temperatures.
        /// </summary>
        private double CalculateTemperatureLoss_dF(double h_btuLBM, double p0_psia, double p1_psia)
        {
            FluidPoint point0 = new(Refrigerant, FluidStateInputs.PressureEnthalpy, p0_psia, h_btuLBM);
            FluidPoint point1 = new(Refrigerant, FluidStateInputs.PressureEnthalpy, p1_psia, h_btuLBM);
            return Mathematics.Difference(point0.Temperature_F, point1.Temperature_F);
        }

        /// <summary>
        /// Works out outputs in order and stops at the first limit that is exceeded, leaving the
        /// later outputs as NaN so that IsValid rejects the size.
        /// </summary>
        private void CalculatePressureDropAndTemperatureLoss(
            RefrigerationPipeSize size,
            FluidStreamPoint point,
            double length_ft,
            out double velocity_fpm,
            out double dP_psi,
            out double dT_dF)
        {
            // NaN is the sign of an early stop; callers store these values as they come back.
            dP_psi = double.NaN;
            dT_dF  = double.NaN;

            // Volumetric flow in ft3/min divided by the inner area in ft2 gives velocity in
            // ft/min, for example 10 / 0.005 = 2000 fpm.
            velocity_fpm = point.FlowRateVolumetric_ft3MIN / size.InnerCrossSectionArea_ft2;
            // At 4000 fpm or more, pressure drop and temperature loss are not computed.
            if (velocity_fpm >= MaxVelocity_fpm) return;

            // The correlation takes velocity in feet per second.
            double velocity_fps = velocity_fpm / 60.0;

            PressureDropFluidOutput dpoutput = FinAndTubeCorrelations.CalculatePressureDropSinglePhaseHorizontal_DarcyWeisbach(point, size.InnerDiameter_ft, length_ft, velocity_fps, 0.000005);
            dP_psi = dpoutput.PressureDrop_psi;
            // A drop of 30 psi or more keeps dP but leaves the temperature loss as NaN.
            if (dP_psi >= 30) return;

            // If the outlet pressure would fall to 5 psia or lower, the temperature loss is not
            // computed at that low pressure.
            if (point.Pressure_psia - dP_psi <= 5) return;

            // Runs only after all three limits have passed; the outlet state is at the inlet
            // pressure minus the drop.
            dT_dF = CalculateTemperatureLoss_dF(point.Enthalpy_btuLBM, point.Pressure_psia, point.Pressure_psia - dP_psi);
        }
    }
}
