/*
 * Extends a fluid point with a flow rate, keeping mass flow in lbm/h and volumetric flow in gpm as
 * a pair. UpdateFlowRates sets both together from whichever one is given, using the point's
 * density at that moment. The base constructor solves the state first, so density is ready when
 * the flow conversion runs. The constructors and the property setters all route through
 * UpdateFlowRates. MixTwoFluidStreamPoints combines two streams of one fluid at equal pressure
 * into a new point by mass-weighted enthalpy.
 */
namespace QUANOTO.Platform.Fluid
{
    internal sealed class FluidStreamPoint : FluidPoint
    {
        /// <summary>
        /// Setting this runs UpdateFlowRates, which also recalculates the volumetric rate from the
        /// current density.
        /// </summary>
        internal double FlowRateMass_lbmHOUR
        {
            get { return this.mFlowRateMass_lbmHOUR; }
            set { this.UpdateFlowRates(FluidStreamFlowInput.MassFlowRate_lbmHOUR, value); }
        }
        /// <summary>
        /// Derived from the stored lbm/h rate on each read; for example, 7200 lbm/h gives 2 lbm/s.
        /// </summary>
        internal double FlowRateMass_lbmSEC { get { return this.FlowRateMass_lbmHOUR / 3600; } }
        internal double FlowRateMass_kgSEC { get { return this.FlowRateMass_kgHOUR / 3600; } }
        internal double FlowRateMass_kgHOUR { get { return UnitConversions.Convert_LBMHOURtoKGHOUR(this.FlowRateMass_lbmHOUR); } }
        internal double FlowRateVolumetric_gpm
        {
            get { return this.mFlowRateVolumetric_gpm; }
            set { this.UpdateFlowRates(FluidStreamFlowInput.VolumetricFlowRate_gpm, value); }
        }
        internal double FlowRateVolumetric_ft3MIN { get { return UnitConversions.Convert_GPMtoFT3MIN(this.FlowRateVolumetric_gpm); } }
        /// <summary>
        /// Returns the same value as FlowRateVolumetric_ft3MIN under a second name.
        /// </summary>
        internal double FlowRateVolumetric_cfm { get { return UnitConversions.Convert_GPMtoFT3MIN(this.FlowRateVolumetric_gpm); } }
        internal double FlowRateVolumetric_m3SEC { get { return UnitConversions.Convert_GPMtoM3SEC(this.FlowRateVolumetric_gpm); } }

        /// <summary>
        /// InputsFlow and InputFlowRate record the last accepted flow input and value, which CopyOf
        /// uses to rebuild an equal stream.
        /// </summary>
        private FluidStreamFlowInput InputsFlow;

        private double InputFlowRate;
        /// <summary>
        /// NaN until UpdateFlowRates assigns them.
        /// </summary>
        private double mFlowRateMass_lbmHOUR = double.NaN;
        private double mFlowRateVolumetric_gpm = double.NaN;


        /// <summary>
        /// The base constructor runs first and solves the state, so Density_lbmFT3 is valid for the
        /// conversion done in UpdateFlowRates.
        /// </summary>
        internal FluidStreamPoint(FluidStreamFlowInput inputsFlow, double flowRate, FluidType type, FluidStateInputs inputsState, double input1, double input2) : base(type, inputsState, input1, input2)
        {
            this.InputsFlow = inputsFlow;
            this.InputFlowRate = flowRate;

            this.UpdateFlowRates(inputsFlow, flowRate);
        }
        /// <summary>
        /// base(fluid) builds a new engine from the source point's stored inputs, so this stream
        /// does not share the source's engine.
        /// </summary>
        internal FluidStreamPoint(FluidStreamFlowInput inputsFlow, double flowRate, FluidPoint fluid) : base(fluid)
        {
            this.InputsFlow = inputsFlow;
            this.InputFlowRate = flowRate;

            this.UpdateFlowRates(inputsFlow, flowRate);
        }
        /// <summary>
        /// Validates and stores the flow, then fills both rates: the given rate is converted to
        /// lbm/h or gpm, and the other rate follows from the current density. Negative rates throw
        /// FluidInvalidInputException with the unit in the message; a negative rate with an
        /// unlisted input kind throws NotImplementedException instead. The rates are not
        /// recalculated if the state later changes through UpdateConditions.
        /// </summary>
        internal void UpdateFlowRates(FluidStreamFlowInput inputsFlow, double flowRate)
        {
            if (flowRate < 0)
            {
                string reason;

                switch (inputsFlow)
                {
                    case FluidStreamFlowInput.MassFlowRate_lbmHOUR:
                        reason = $"Received invalid flow rate ({flowRate:f1} lbm/h)";
                        break;
                    case FluidStreamFlowInput.MassFlowRate_kgSEC:
                        reason = $"Received invalid flow rate ({flowRate:f1} kg/s)";
                        break;
                    case FluidStreamFlowInput.MassFlowRate_kgHOUR:
                        reason = $"Received invalid flow rate ({flowRate:f1} kg/h)";
                        break;
                    case FluidStreamFlowInput.VolumetricFlowRate_gpm:
                        reason = $"Received invalid flow rate ({flowRate:f1} GPM)";
                        break;
                    case FluidStreamFlowInput.VolumetricFlowRate_ft3MIN:
                        reason = $"Received invalid flow rate ({flowRate:f1} CFM)";
                        break;
                    case FluidStreamFlowInput.VolumetricFlowRate_m3SEC:
                        reason = $"Received invalid flow rate ({flowRate:f1} m³/s)";
                        break;
                    default:
                        throw new System.NotImplementedException($"Received unhandled/invalid {nameof(FluidStreamFlowInput)} ({inputsFlow}).");
                }

                throw new QUANOTO.Platform.Fluid.FluidInvalidInputException(reason);
            }

            // The inputs are recorded only after validation, so a rejected call leaves the
            // previous flow unchanged.
            this.InputsFlow = inputsFlow;
            this.InputFlowRate = flowRate;

            // Zero skips the density-based conversion and sets both rates to exactly zero.
            if (flowRate == 0)
            {
                this.mFlowRateMass_lbmHOUR = 0;
                this.mFlowRateVolumetric_gpm = 0;

                return;
            }

            switch (inputsFlow)
            {
                case FluidStreamFlowInput.MassFlowRate_lbmHOUR:
                    {
                        this.mFlowRateMass_lbmHOUR = flowRate;
                        // For example, 600 lbm/h at 60 lbm/ft³ is 10 ft³/h before conversion to
                        // gpm.
                        this.mFlowRateVolumetric_gpm = Convert_LBMHOURtoGPM(this.mFlowRateMass_lbmHOUR, this.Density_lbmFT3);
                        break;
                    }
                case FluidStreamFlowInput.MassFlowRate_kgSEC:
                    {
                        this.mFlowRateMass_lbmHOUR = UnitConversions.ConvertMassFlowRate(flowRate, Units.kg_sec, Units.lbm_hour);
                        this.mFlowRateVolumetric_gpm = Convert_LBMHOURtoGPM(this.mFlowRateMass_lbmHOUR, this.Density_lbmFT3);
                        break;
                    }
                case FluidStreamFlowInput.MassFlowRate_kgHOUR:
                    {
                        this.mFlowRateMass_lbmHOUR = UnitConversions.ConvertMassFlowRate(flowRate, Units.kg_hour, Units.lbm_hour);
                        this.mFlowRateVolumetric_gpm = Convert_LBMHOURtoGPM(this.mFlowRateMass_lbmHOUR, this.Density_lbmFT3);
                        break;
                    }
                case FluidStreamFlowInput.VolumetricFlowRate_gpm:
                    {
                        this.mFlowRateVolumetric_gpm = flowRate;
                        this.mFlowRateMass_lbmHOUR = Convert_GPMtoLBMHOUR(this.mFlowRateVolumetric_gpm, this.Density_lbmFT3);
                        break;
                    }
                case FluidStreamFlowInput.VolumetricFlowRate_ft3MIN:
                    {
                        this.mFlowRateVolumetric_gpm = UnitConversions.ConvertVolumetricFlowRate(flowRate, Units.ft3_minute, Units.gpm);
                        this.mFlowRateMass_lbmHOUR = Convert_GPMtoLBMHOUR(this.mFlowRateVolumetric_gpm, this.Density_lbmFT3);
                        break;
                    }
                case FluidStreamFlowInput.VolumetricFlowRate_m3SEC:
                    {
                        this.mFlowRateVolumetric_gpm = UnitConversions.ConvertVolumetricFlowRate(flowRate, Units.m3_sec, Units.gpm);
                        this.mFlowRateMass_lbmHOUR = Convert_GPMtoLBMHOUR(this.mFlowRateVolumetric_gpm, this.Density_lbmFT3);
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns a new point and changes neither input. A null argument returns a copy of the
        /// other stream.
        /// </summary>
        public static FluidStreamPoint MixTwoFluidStreamPoints(FluidStreamPoint p1, FluidStreamPoint p2)
        {
            if (p1 == null)
            {
                return p2.CopyOf();
            }
            else if (p2 == null)
            {
                return p1.CopyOf();
            }

            // One stream may have zero flow, but not both, because the total flow is the divisor
            // in the averages below.
            if (p1.FlowRateMass_lbmHOUR <= 0 && p2.FlowRateMass_lbmHOUR <= 0)
            {
                throw new FluidInvalidInputException($"Received invalid mass flow (Point1: {p1.FlowRateMass_lbmHOUR:f5} lbm/h, Point2: {p2.FlowRateMass_lbmHOUR:f5} lbm/h");
            }

            if (p1.Type != p2.Type)
            {
                throw new FluidInvalidInputException($"Fluid type must be the same for mixing (Point1: {p1.Type}, Point2: {p2.Type})");
            }

            // Pressures must agree according to PropertyEngine.IsClose at tolerance 1e-4, and the
            // difference is reported in the message.
            if (!PropertyEngine.IsClose(p1.Pressure_psia, p2.Pressure_psia, 1e-4, out double pressureDiff_psia))
            {
                throw new FluidInvalidInputException($"Fluid pressures must be equal (Point1: {p1.Pressure_psia:f5} psia, Point2: {p2.Pressure_psia:f5} psia,  {pressureDiff_psia:f5} Δpsia");
            }

            double flowRateMass_lbmHOUR = p1.FlowRateMass_lbmHOUR + p2.FlowRateMass_lbmHOUR;

            // Mass-weighted averages: 100 lbm/h at 50 BTU/lbm mixed with 300 lbm/h at 90 BTU/lbm
            // gives 400 lbm/h at (5000 + 27000) / 400 = 80 BTU/lbm. Pressure is averaged the same
            // way, which keeps it between the two nearly equal inputs.
            double enthalpy_btuLBM = (p1.FlowRateMass_lbmHOUR * p1.Enthalpy_btuLBM + p2.FlowRateMass_lbmHOUR * p2.Enthalpy_btuLBM) / flowRateMass_lbmHOUR;
            double pressure_psia = (p1.FlowRateMass_lbmHOUR * p1.Pressure_psia + p2.FlowRateMass_lbmHOUR * p2.Pressure_psia) / flowRateMass_lbmHOUR;

            // The mixed state is solved from pressure and enthalpy, so temperature and phase come
            // from the engine rather than being averaged.
            return new FluidStreamPoint(FluidStreamFlowInput.MassFlowRate_lbmHOUR, flowRateMass_lbmHOUR, p1.Type, FluidStateInputs.PressureAndEnthalpy, pressure_psia, enthalpy_btuLBM);
        }

        /// <summary>
        /// Hides the base CopyOf and builds a new engine. It uses the latest flow input but the
        /// state inputs given at construction.
        /// </summary>
        internal FluidStreamPoint CopyOf()
        {
            return new FluidStreamPoint(this.InputsFlow, this.InputFlowRate, this.Type, this.InputsState, this.Input1, this.Input2);
        }

        /// <summary>
        /// Dividing cubic feet per minute by area gives ft/min, and dividing by 60 gives ft/s: 120
        /// cfm through 2 ft² is 60 ft/min, or 1 ft/s. A zero area gives infinity or NaN from double
        /// division, not an exception.
        /// </summary>
        internal double CalculateVelocity_ftSEC(double areaCrossSection_ft2)
        {
            return this.FlowRateVolumetric_cfm / areaCrossSection_ft2 / 60;
        }
        /// <summary>
        /// Mass flux per square foot based on the lbm/s rate; the next method uses the lbm/h rate
        /// instead.
        /// </summary>
        internal double CalculateMassFlux_lbmFT2SEC(double areaCrossSection_ft2)
        {
            return this.FlowRateMass_lbmSEC / areaCrossSection_ft2;
        }
        internal double CalculateMassFlux_lbmFT2HOUR(double areaCrossSection_ft2)
        {
            return this.FlowRateMass_lbmHOUR / areaCrossSection_ft2;
        }

        /// <summary>
        /// Converts gpm to ft³/min, multiplies by density to get lbm/min, then converts to lbm/h.
        /// </summary>
        private static double Convert_GPMtoLBMHOUR(double volumetricFlowRate_gpm, double density_lbmFT3)
        {
            return UnitConversions.ConvertMassFlowRate(UnitConversions.ConvertVolumetricFlowRate(volumetricFlowRate_gpm, Units.gpm, Units.ft3_minute) * density_lbmFT3, Units.lbm_minute, Units.lbm_hour);
        }
        private static double Convert_LBMHOURtoGPM(double massFlowRate_lbmHOUR, double density_lbmFT3)
        {
            return UnitConversions.ConvertVolumetricFlowRate(massFlowRate_lbmHOUR / density_lbmFT3, Units.ft3_hour, Units.gpm);
        }

        /// <summary>
        /// Appends the mass flow rate to the base description of the state.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, {this.FlowRateMass_lbmHOUR:f1} lbm/h";
        }
    }
}
