/*
 * Wraps one fluid property engine, chosen when the point is built, and exposes one fluid state
 * point both in the engine's own units and in converted units. Each public constructor first picks
 * the engine through SetFluidEngine. It then has the engine compute the point from a fluid type, a
 * concentration and two inputs whose meaning is set by a FluidPointInputOption. UpdateConditions
 * runs that computation again on the same engine. Every property except EngineType reads straight
 * from the engine, so values reflect the last initialization. CopyOf builds a new point around the
 * engine's own copy and recalculates nothing.
 */
namespace QUANOTO.Platform.Calculation.Fluid
{
    public class FluidPoint
    {
        /// <summary>
        /// Stays Unassigned until SetFluidEngine runs; CopyOf sets it directly from the source
        /// point instead.
        /// </summary>
        private FluidEngineType _engineType = FluidEngineType.Unassigned;
        /// <summary>
        /// Engine used by every constructor that takes no FluidEngineType argument.
        /// </summary>
        private readonly FluidEngineType _defaultFluidEngineType = FluidEngineType.Ees;
        /// <summary>
        /// Used only by CopyOf, which fills in engine and _engineType through its object
        /// initializer; on its own this constructor leaves engine null and any property read would
        /// fail.
        /// </summary>
        private FluidPoint()
        {

        }
        /// <summary>
        /// Uses the default engine and a concentration of 0.
        /// </summary>
        public FluidPoint(Domain.Enum.FluidType fluidType, Domain.FluidPointInputOption selectedInputs, double input1, double input2)
        {
            // Has to come first: engine is null until SetFluidEngine assigns it, so the
            // initialization call below depends on it.
            SetFluidEngine(_defaultFluidEngineType);

            engine.InitialzeFluidPoint(fluidType, 0, selectedInputs, input1, input2);
        }
        /// <summary>
        /// Same as the constructor above, but the concentration is handed to the engine as given.
        /// </summary>
        public FluidPoint(Domain.Enum.FluidType fluidType, double concentration, Domain.FluidPointInputOption selectedInputs, double input1, double input2)
        {
            SetFluidEngine(_defaultFluidEngineType);

            engine.InitialzeFluidPoint(fluidType, concentration, selectedInputs, input1, input2);
        }
        /// <summary>
        /// Lets the caller pick the engine, with a concentration of 0.
        /// </summary>
        public FluidPoint(Domain.Enum.FluidType fluidType, Domain.FluidPointInputOption selectedInputs, double input1, double input2, FluidEngineType engineType)
        {
            // For Unassigned or Ecat this throws NotImplementedException before any engine call is
            // made.
            SetFluidEngine(engineType);

            engine.InitialzeFluidPoint(fluidType, 0, selectedInputs, input1, input2);
        }
        public FluidPoint(Domain.Enum.FluidType fluidType, double concentration, Domain.FluidPointInputOption selectedInputs, double input1, double input2, FluidEngineType engineType)
        {
            SetFluidEngine(engineType);

            engine.InitialzeFluidPoint(fluidType, concentration, selectedInputs, input1, input2);
        }
        /// <summary>
        /// Builds the point from a FluidPointInput with the default engine, always treating its
        /// values as a TemperatureAndPressure pair.
        /// </summary>
        public FluidPoint(Domain.Objects.FluidPointInput input)
        {
            SetFluidEngine(_defaultFluidEngineType);

            // Pressure goes in as input1 and temperature as input2, the same order
            // FluidStreamPoint uses for its TemperatureAndPressure points; the input's volumetric
            // concentration becomes the concentration.
            engine.InitialzeFluidPoint(input.FluidType, input.VolumetricConcentration, Domain.FluidPointInputOption.TemperatureAndPressure, input.Pressure, input.Temperature);
        }

        /// <summary>
        /// Records the requested type and creates a fresh engine of that kind, replacing any engine
        /// already held.
        /// </summary>
        private void SetFluidEngine(FluidEngineType engineType)
        {
            _engineType = engineType;
            // Only Ees and PiecewiseCurveFit map to an engine here; Unassigned, Ecat and any other
            // value fall to the default arm and throw.
            engine = engineType switch
            {
                FluidEngineType.Ees => new EesPropertyEngine(),
                FluidEngineType.PiecewiseCurveFit => new PiecewiseCurveFitPropertyEngine(),
                _ => throw new NotImplementedException($"Received unknown/invalid fluid engine type ({engineType})."),
            };
        }

        /// <summary>
        /// Re-initializes the existing engine using its current FluidName and
        /// VolumetricConcentration, so only the two state inputs change; the engine type and fluid
        /// stay as they were.
        /// </summary>
        public void UpdateConditions(Domain.FluidPointInputOption selectedInputs, double input1, double input2)
        {
            engine.InitialzeFluidPoint(FluidName, VolumetricConcentration, selectedInputs, input1, input2);
        }        
        /// <summary>
        /// The copy gets the object returned by the engine's CopyOf plus the same engine type; no
        /// property is recalculated.
        /// </summary>
        public FluidPoint CopyOf()
        {
            var newFluidPoint = new FluidPoint()
            {
                engine = this.engine.CopyOf(),
                _engineType = this._engineType
            };

            return newFluidPoint;
        }

        #region IFluidProperties

        /// <summary>
        /// Reports the type chosen at construction or copied by CopyOf; it is not read from the
        /// engine.
        /// </summary>
        public FluidEngineType EngineType
        {
            get
            {
                return _engineType;
            }
        }
        /// <summary>
        /// Backs every property below; assigned only in SetFluidEngine and CopyOf.
        /// </summary>
        private IFluidEngine engine { get; set; }
        public Domain.Enum.FluidType FluidName
        {
            get
            {
                return engine.FluidName;
            }
        }
        #region Temperature
        /// <summary>
        /// Returns the engine value unconverted; the conversions below treat it as Fahrenheit, so
        /// it always equals Temperature_F.
        /// </summary>
        public double Temperature
        {
            get
            {
                return engine.Temperature;
            }
        }
        public double Temperature_F
        {
            get
            {
                return engine.Temperature;
            }
        }
        public double Temperature_C
        {
            get
            {
                return UnitConversions.Convert_FtoC(engine.Temperature);
            }
        }
        public double Temperature_K
        {
            get
            {
                return UnitConversions.Convert_FtoK(engine.Temperature);
            }
        }
        public double Temperature_R
        {
            get
            {
                return UnitConversions.Convert_FtoR(engine.Temperature);
            }
        }
        #endregion

        #region Pressure
        /// <summary>
        /// Engine pressure, which the conversions below treat as psia; equals Pressure_psia.
        /// </summary>
        public double Pressure
        {
            get
            {
                return engine.Pressure;
            }
        }
        public double Pressure_psia
        {
            get
            {
                return engine.Pressure;
            }
        }
        public double Pressure_Pa
        {
            get
            {
                return UnitConversions.Convert_PSItoPA(engine.Pressure);
            }
        }
        public double Pressure_kPa
        {
            get
            {
                return UnitConversions.Convert_PSItoKPA(engine.Pressure);
            }
        }
        public double Pressure_MPa
        {
            get
            {
                return UnitConversions.Convert_PSItoMPA(engine.Pressure);
            }
        }
        #endregion
        
        /// <summary>
        /// Quality, concentrations, state and the saturation flag pass through without unit
        /// variants.
        /// </summary>
        public double Quality
        {
            get
            {
                return engine.Quality;
            }
        }
        public double VolumetricConcentration
        {
            get
            {
                return engine.VolumetricConcentration;
            }
        }
        public FluidState State
        {
            get
            {
                return engine.State;
            }
        }
        public bool Saturated
        {
            get
            {
                return engine.IsSaturated;
            }
        }

        #region Conductivity
        /// <summary>
        /// Engine conductivity, which the conversion below treats as Btu/(h·ft·R); equals
        /// ConductivityThermal_btuHOURFTR.
        /// </summary>
        public double Conductivity
        {
            get
            {
                return engine.Conductivity;
            }
        }
        public double ConductivityThermal_btuHOURFTR
        {
            get
            {
                return engine.Conductivity ;
            }
        }
        public double ConductivityThermal_wMK
        {
            get
            {
                return UnitConversions.Convert_BTUHOURFTRtoWMK(engine.Conductivity);
            }
        }
        #endregion

        #region Density
        /// <summary>
        /// Engine density, treated below as lbm/ft3; equals Density_lbmFT3.
        /// </summary>
        public double Density
        {
            get
            {
                return engine.Density;
            }
        }
        public double Density_lbmFT3
        {
            get
            {
                return engine.Density;
            }
        }
        public double Density_kgM3
        {
            get
            {
                return UnitConversions.Convert_LBMFT3toKGM3(engine.Density);
            }
        }
        #endregion

        #region Specific Heat
        /// <summary>
        /// Engine specific heat, treated below as Btu/(lbm·R).
        /// </summary>
        public double SpecificHeat
        {
            get
            {
                return engine.SpecificHeat;
            }
        }
        public double SpecificHeat_btuLBMR
        {
            get
            {
                return engine.SpecificHeat;
            }
        }
        public double SpecificHeat_jKGK
        {
            get
            {
                return UnitConversions.Convert_BTULBMRtoJKGK(engine.SpecificHeat);
            }
        }
        #endregion

        #region Enthalpy
        /// <summary>
        /// Engine enthalpy, treated below as Btu/lbm.
        /// </summary>
        public double Enthalpy
        {
            get
            {
                return engine.Enthalpy;
            }
        }
        public double Enthalpy_btuLBM
        {
            get
            {
                return engine.Enthalpy;
            }
        }
        public double Enthalpy_jKG
        {
            get
            {
                return UnitConversions.Convert_BTULBMtoJKG(engine.Enthalpy);
            }
        }
        #endregion

        #region Viscosity
        /// <summary>
        /// Engine dynamic viscosity, treated below as lbm/(ft·h).
        /// </summary>
        public double Viscosity
        {
            get
            {
                return engine.Viscosity;
            }
        }
        public double ViscosityDynamic_lbmFTHOUR
        {
            get
            {
                return engine.Viscosity;
            }
        }
        public double ViscosityDynamic_Pas
        {
            get
            {
                return UnitConversions.Convert_LBMFTHOURtoPAS(engine.Viscosity);
            }
        }
        #endregion

        #region Entropy
        public double Entropy
        {
            get
            {
                return engine.Entropy;
            }
        }
        public double Entropy_btuLBMR
        {
            get
            {
                return engine.Entropy;
            }
        }
        /// <summary>
        /// Reuses the specific-heat conversion, since entropy here is also in Btu per lbm per
        /// degree Rankine.
        /// </summary>
        public double Entropy_jKGK
        {
            get
            {
                return UnitConversions.Convert_BTULBMRtoJKGK(engine.Entropy);
            }
        }
        #endregion

        #region Saturation Temperature
        /// <summary>
        /// Engine saturation temperature in the same Fahrenheit basis as Temperature, converted by
        /// the same functions.
        /// </summary>
        public double SaturationTemperature
        {
            get
            {
                return engine.SaturationTemperature;
            }
        }
        public double SaturationTemperature_F
        {
            get
            {
                return engine.SaturationTemperature;
            }
        }
        public double SaturationTemperature_C
        {
            get
            {
                return UnitConversions.Convert_FtoC(engine.SaturationTemperature);
            }
        }
        public double SaturationTemperature_K
        {
            get
            {
                return UnitConversions.Convert_FtoK(engine.SaturationTemperature);
            }
        }
        public double SaturationTemperature_R
        {
            get
            {
                return UnitConversions.Convert_FtoR(engine.SaturationTemperature);
            }
        }
        #endregion
        #region Freezing Temperature
        /// <summary>
        /// Freezing temperature follows the same Fahrenheit basis and conversions as Temperature.
        /// </summary>
        public double FreezingTemperature
        {
            get
            {
                return engine.FreezingTemperature;
            }
        }
        public double FreezingTemperature_F
        {
            get
            {
                return engine.FreezingTemperature;
            }
        }
        public double FreezingTemperature_C
        {
            get
            {
                return UnitConversions.Convert_FtoC(engine.FreezingTemperature);
            }
        }
        public double FreezingTemperature_K
        {
            get
            {
                return UnitConversions.Convert_FtoK(engine.FreezingTemperature);
            }
        }
        public double FreezingTemperature_R
        {
            get
            {
                return UnitConversions.Convert_FtoR(engine.FreezingTemperature);
            }
        }
        /// <summary>
        /// Passed through as is, with no unit variants.
        /// </summary>
        public double Prandtl
        {
            get
            {
                return engine.Prandtl;
            }
        }
        /// <summary>
        /// Engine surface tension, treated as lbf/ft and equal to SurfaceTension_lbfFT; the variant
        /// below converts it with Convert_LBFFTtoNM.
        /// </summary>
        public double SurfaceTension
        {
            get
            {
                return engine.SurfaceTension;
            }
        }
        public double SurfaceTension_lbfFT
        {
            get
            {
                return engine.SurfaceTension;
            }
        }
        public double SurfaceTension_nM
        {
            get
            {
                return UnitConversions.Convert_LBFFTtoNM(engine.SurfaceTension);
            }
        }
        /// <summary>
        /// Mass concentration and critical pressure are exposed only as the engine reports them.
        /// </summary>
        public double MassConcentration 
        {
            get 
            { 
                return engine.MassConcentration; 
            }
        }
        public double PressureCritical
        {
            get
            {
                return engine.PressureCritical;
            }
        }
        #endregion
        #endregion IFluidProperties
    }
}
