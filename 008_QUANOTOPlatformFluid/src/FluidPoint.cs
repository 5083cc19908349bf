/*
 * Holds one thermodynamic state of a single fluid by pairing a PropertyEngine with the two state
 * inputs used to fix that state. The many read-only properties all forward to the engine, so every
 * value reflects the engine's latest UpdateState call. Constructors store the inputs, pick or
 * receive an engine, then solve it. CreatePropertyEngine maps a FluidType to its engine class.
 * CopyOf rebuilds an independent point from the stored inputs rather than sharing the engine.
 */
namespace QUANOTO.Platform.Fluid
{
    internal class FluidPoint
    {
        /// <summary>
        /// Each property below reads the engine at call time and nothing is cached here. Values
        /// therefore change whenever the engine's state is updated, including by another holder of
        /// a shared engine.
        /// </summary>
        internal double ConcentrationMass_percent { get { return this.Properties.ConcentrationMass_percent; } }
        internal double ConcentrationVolumetric_percent { get { return this.Properties.ConcentrationVolumetric_percent; } }
        internal double ConductivityThermal_btuHOURFTR { get { return this.Properties.ConductivityThermal_btuHOURFTR; } }
        internal double ConductivityThermal_wMK { get { return this.Properties.ConductivityThermal_wMK; } }
        internal double Density_kgM3 { get { return this.Properties.Density_kgM3; } }
        internal double Density_lbmFT3 { get { return this.Properties.Density_lbmFT3; } }
        internal double Enthalpy_btuLBM { get { return this.Properties.Enthalpy_btuLBM; } }
        internal double Enthalpy_jKG { get { return this.Properties.Enthalpy_jKG; } }
        internal double Entropy_btuLBMR { get { return this.Properties.Entropy_btuLBMR; } }
        internal double Entropy_jKGK { get { return this.Properties.Entropy_jKGK; } }
        internal bool IsLiquid { get { return this.Properties.IsLiquid; } }
        internal bool IsVapor { get { return this.Properties.IsVapor; } }
        internal bool IsTwoPhase { get { return this.Properties.IsTwoPhase; } }
        internal double Pressure_psia { get { return this.Properties.Pressure_psia; } }
        internal double Pressure_Pa { get { return this.Properties.Pressure_Pa; } }
        internal double PressureCritical_psia { get { return this.Properties.PressureCritical_psia; } }
        internal double PressureCritical_MPa { get { return this.Properties.PressureCritical_MPa; } }
        internal double Prandtl { get { return this.Properties.Prandtl; } }
        internal double Quality_fraction { get { return this.Properties.Quality_fraction; } }
        internal double SpecificHeat_btuLBMR { get { return this.Properties.SpecificHeat_btuLBMR; } }
        internal double SpecificHeat_jKGK { get { return this.Properties.SpecificHeat_jKGK; } }
        internal double SpecificVolume_ft3LBM { get { return this.Properties.SpecificVolume_ft3LBM; } }
        internal double SpecificVolume_m3KG { get { return this.Properties.SpecificVolume_m3KG; } }
        internal FluidState State { get { return this.Properties.State; } }
        internal double SurfaceTension_lbfFT { get { return this.Properties.SurfaceTension_lbfFT; } }
        internal double SurfaceTension_nM { get { return this.Properties.SurfaceTension_nM; } }
        /// <summary>
        /// The Temperature_* names map to the engine's TemperatureActual_* values, as distinct from
        /// the saturation and freezing temperatures below.
        /// </summary>
        internal double Temperature_F { get { return this.Properties.TemperatureActual_F; } }
        internal double Temperature_C { get { return this.Properties.TemperatureActual_C; } }
        internal double Temperature_K { get { return this.Properties.TemperatureActual_K; } }
        internal double Temperature_R { get { return this.Properties.TemperatureActual_R; } }
        internal double TemperatureSaturation_F { get { return this.Properties.TemperatureSaturation_F; } }
        internal double TemperatureSaturation_C { get { return this.Properties.TemperatureSaturation_C; } }
        internal double TemperatureSaturation_K { get { return this.Properties.TemperatureSaturation_K; } }
        internal double TemperatureSaturation_R { get { return this.Properties.TemperatureSaturation_R; } }
        internal double TemperatureFreezing_F { get { return this.Properties.TemperatureFreezing_F; } }
        internal double TemperatureFreezing_C { get { return this.Properties.TemperatureFreezing_C; } }
        internal double TemperatureFreezing_K { get { return this.Properties.TemperatureFreezing_K; } }
        internal double TemperatureFreezing_R { get { return this.Properties.TemperatureFreezing_R; } }
        internal FluidType Type { get { return this.Properties.Type; } }
        internal double ViscosityDynamic_lbmFTSEC { get { return this.Properties.ViscosityDynamic_lbmFTSEC; } }
        internal double ViscosityDynamic_Pas { get { return this.Properties.ViscosityDynamic_Pas; } }

        /// <summary>
        /// Set once in a constructor. With the engine-taking constructor it is the caller's
        /// instance, held by reference rather than copied.
        /// </summary>
        internal readonly PropertyEngine Properties;

        /// <summary>
        /// InputsState, Input1 and Input2 record the inputs given at construction and are readonly.
        /// CopyOf and the copy constructor therefore always rebuild from these values, not from
        /// inputs passed to later UpdateConditions calls.
        /// </summary>
        protected readonly FluidStateInputs InputsState;

        /// <summary>
        /// NaN marks a single-component fluid, and CopyOf tests for it to choose which constructor
        /// to call.
        /// </summary>
        protected readonly double Concentration = System.Double.NaN;
        protected readonly double Input1;
        protected readonly double Input2;


        /// <summary>
        /// Shared by all the other constructors to record the inputs before an engine exists. It
        /// leaves Properties unset, so each caller must assign an engine and solve it.
        /// </summary>
        private FluidPoint(FluidStateInputs inputOption, double input1, double input2)
        {
            this.InputsState = inputOption;
            this.Input1 = input1;
            this.Input2 = input2;
        }
        /// <summary>
        /// Builds a fresh engine of the same fluid type and re-solves it from the source's stored
        /// inputs. The copy does not share the source's engine, and it ignores any UpdateConditions
        /// applied to the source after construction.
        /// </summary>
        protected FluidPoint(FluidPoint fluid) : this(fluid.InputsState, fluid.Input1, fluid.Input2)
        {
            this.Properties = CreatePropertyEngine(fluid.Type);

            this.Properties.UpdateState(0, fluid.InputsState, fluid.Input1, fluid.Input2);
        }
        internal FluidPoint(FluidType type, FluidStateInputs inputOption, double input1, double input2) : this(inputOption, input1, input2)
        {
            this.Properties = CreatePropertyEngine(type);

            this.Properties.UpdateState(0, inputOption, input1, input2);
        }
        /// <summary>
        /// Uses the supplied engine as is and solves it to the given inputs, which also changes the
        /// state seen by any other holder of that engine.
        /// </summary>
        internal FluidPoint(PropertyEngine engine, FluidStateInputs inputOption, double input1, double input2) : this(inputOption, input1, input2)
        {
            this.Properties = engine;

            this.Properties.UpdateState(0, inputOption, input1, input2);
        }
        internal FluidPoint(FluidType type, double concentration, FluidStateInputs inputOption, double input1, double input2) : this(inputOption, input1, input2)
        {
            this.Properties = CreatePropertyEngine(type);
            this.Concentration = concentration;

            throw new System.NotImplementedException("Fluid mixtures have not been implemented.");
        }

        /// <summary>
        /// Re-solves the engine in place. The stored inputs keep their construction-time values.
        /// </summary>
        internal void UpdateConditions(FluidStateInputs inputOption, double input1, double input2)
        {
            this.Properties.UpdateState(0, inputOption, input1, input2);
        }

        /// <summary>
        /// This method is not virtual, so a FluidStreamPoint reached through a FluidPoint reference
        /// is copied here as a plain FluidPoint, without its flow data.
        /// </summary>
        internal FluidPoint CopyOf()
        {
            FluidPoint fluid;

            if (System.Double.IsNaN(this.Concentration))
            {
                fluid = new FluidPoint(this.Type, this.InputsState, this.Input1, this.Input2);
            }
            else
            {
                fluid = new FluidPoint(this.Type, this.Concentration, this.InputsState, this.Input1, this.Input2);
            }

            return fluid;
        }
        /// <summary>
        /// Maps R410A, R454B and Water to their engine classes, and any other FluidType throws
        /// NotImplementedException. Each call returns a new engine.
        /// </summary>
        internal static PropertyEngine CreatePropertyEngine(FluidType type)
        {
            PropertyEngine engine;

            switch (type)
            {
                case FluidType.R410A:
                    engine = new PropertyEngine_R410A();
                    break;
                case FluidType.R454B:
                    engine = new PropertyEngine_R454B();
                    break;
                case FluidType.Water:
                    engine = new PropertyEngine_Water();
                    break;
                default:
                    throw new System.NotImplementedException($"Received invalid {nameof(FluidType)} ({type}) for fluid property engine.");
            }

            return engine;
        }

        /// <summary>
        /// Refrigerant engines add a figure that depends on the state: superheat for vapor,
        /// subcooling for liquid and quality for two-phase. Other states, and non-refrigerant
        /// engines, show only temperature, pressure and enthalpy.
        /// </summary>
        public override string ToString()
        {
            if (this.Properties is PropertyEngineRefrigerant refrigerant)
            {
                if (this.State == FluidState.Vapor)
                {
                    return $"{this.Type} (Vapor) Temperature: {this.Temperature_F:f2} °F, {this.Pressure_psia:f1} psia, {this.Enthalpy_btuLBM:f1} BTU/lbm, SH: {refrigerant.Superheat_deltaF:f1} d°F";
                }
                else if (this.State == FluidState.Liquid)
                {
                    return $"{this.Type} (Liquid) Temperature: {this.Temperature_F:f2} °F, {this.Pressure_psia:f1} psia, {this.Enthalpy_btuLBM:f1} BTU/lbm, SC: {refrigerant.Subcooling_deltaF:f1} d°F";
                }
                else if (this.State == FluidState.TwoPhase)
                {
                    return $"{this.Type} (TwoPhase) Temperature: {this.Temperature_F:f2} °F, {this.Pressure_psia:f1} psia, {this.Enthalpy_btuLBM:f1} BTU/lbm, x: {this.Quality_fraction:f2}";
                }
                else
                {
                    return $"{this.Type} ({this.State}) Temperature: {this.Temperature_F:f2} °F, {this.Pressure_psia:f1} psia, h: {this.Enthalpy_btuLBM:f1} BTU/lbm";
                }
            }

            return $"{this.Type} ({this.State}) Temperature: {this.Temperature_F:f2} °F, {this.Pressure_psia:f1} psia, h: {this.Enthalpy_btuLBM:f1} BTU/lbm";
        }
    }
}
