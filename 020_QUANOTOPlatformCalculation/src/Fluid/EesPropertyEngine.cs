/*
 * Holds one thermodynamic state point of a refrigerant, water or water-based liquid mixture and
 * serves its properties. InitialzeFluidPoint clears cached results and routes to one of three
 * initializers. Each one sets FluidName, picks the per-phase engines through SetFluidEngine, and
 * fixes temperature, pressure, quality and phase from the chosen pair of inputs. Each property
 * getter then dispatches on State to the liquid, vapor, saturated or mixture engine, stores the
 * result in its nullable backing field and returns that cached value on later reads. CopyOf
 * duplicates the point and its caches and rebuilds the engine references.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal class EesPropertyEngine : IFluidEngine, IFluidProperties
    {
        #region Internal Fields
        /// <summary>
        /// Engine for single-phase liquid points. SetFluidEngine assigns it per fluid and sets it
        /// to null for the mixture types and unsupported fluids, so liquid-state getters and the
        /// Initialize paths that call it depend on that selection having run first.
        /// </summary>
        internal ILiquidEngine LiquidEngine { get; set; }
        /// <summary>
        /// Engine for single-phase vapor points. It is null for water, and no water Initialize path
        /// assigns the Vapor state, so water getters never reach a vapor branch.
        /// </summary>
        internal IVaporEngine VaporEngine { get; set; }
        /// <summary>
        /// Engine for two-phase points. For water SetFluidEngine assigns a saturated steam engine,
        /// which three of the water Initialize paths use for saturation pressure and temperature.
        /// </summary>
        internal ISaturatedEngine SaturatedEngine { get; set; }
        /// <summary>
        /// Engine for glycol and methanol mixtures. Unlike the other three, no SetFluidEngine
        /// branch clears it, so after a mixture point it keeps its last engine. FreezingTemperature
        /// and MassConcentration fall back to the propylene engine when it is null.
        /// </summary>
        internal ILiquidMixtureEngine LiquidMixtureEngine { get; set; }
        #endregion Internal Fields


        #region Public Properties
        /// <summary>
        /// Set by each initializer before SetFluidEngine reads it. For the 60/40 preset it ends up
        /// as PropyleneGlycol_Water, because that path re-enters with the base type.
        /// PressureCritical keys on this value rather than on State.
        /// </summary>
        public FluidType FluidName { get; set; }
        /// <summary>
        /// Throws until an Initialize path has assigned the value. Every path that returns normally
        /// sets it.
        /// </summary>
        public double Temperature => _temperature.HasValue ? _temperature.Value : throw new Exception("_temperature was not set during initialization.");
        public double Pressure => _pressure.HasValue ? _pressure.Value : throw new Exception("_pressure was not set during initialization.");
        /// <summary>
        /// Returns the stored quality when an Initialize path set one, and every refrigerant and
        /// water path that returns normally sets one. Otherwise it infers 0 for liquid and mixture
        /// states and 1 for vapor. A Saturated or Unassigned state without a stored quality throws.
        /// </summary>
        public double Quality
        {
            get
            {
                if (!_quality.HasValue)
                {
                    // Reading _state.Value throws InvalidOperationException while _state is still
                    // null, that is, before the first initialization.
                    if (_state.Value == FluidState.Liquid || _state.Value == FluidState.LiquidMixture)
                        return 0;
                    else if (_state == FluidState.Vapor)
                        return 1;
                    else
                        throw new NotImplementedException($"{nameof(_state)} is invalid for {nameof(Quality)} (must be liquid or vapor state, not {_state}).");
                }
                return _quality.Value;
            }
        }
        /// <summary>
        /// Null reads as 0. Water stores 0 explicitly, mixtures store their positive input, and the
        /// refrigerant paths do not touch the field.
        /// </summary>
        public double VolumetricConcentration => _volumetricConcentration == null ? 0 : _volumetricConcentration.Value;
        /// <summary>
        /// Null only before the first InitialzeFluidPoint call. ResetDependentProperties sets it to
        /// Unassigned, so after a failed initialization the getters reach their Unassigned arm
        /// instead of the null check.
        /// </summary>
        private FluidState? _state { get; set; }
        /// <summary>
        /// Throws only while _state is null. An Unassigned value is returned, and each property's
        /// switch is left to reject it.
        /// </summary>
        public FluidState State => _state.HasValue ? _state.Value : throw new Exception("_state was not set during initialization.");
        public bool IsSaturated => _saturated.HasValue ? _saturated.Value : throw new Exception("_saturated was not set during initialization.");
        /// <summary>
        /// Lazily computed: the first read dispatches on State to the matching engine and caches
        /// the result until ResetDependentProperties clears it. Saturated points also pass Quality.
        /// Mixture points pass MassConcentration, which may itself compute and cache during this
        /// read.
        /// </summary>
        public double Conductivity
        {
            get
            {
                if (_conductivity.HasValue)
                    return _conductivity.Value;

                _conductivity = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateConductivity(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculateConductivity(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculateConductivity(Pressure, Temperature),
                    FluidState.LiquidMixture => LiquidMixtureEngine.CalculateConductivity(Pressure, Temperature, MassConcentration),
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _conductivity.Value;
            }
        }
        /// <summary>
        /// Same cache-then-dispatch pattern as Conductivity, with the same argument sets per state.
        /// </summary>
        public double Density
        {
            get
            {
                if (_density.HasValue)
                    return _density.Value;

                _density = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateDensity(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculateDensity(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculateDensity(Pressure, Temperature),
                    FluidState.LiquidMixture => LiquidMixtureEngine.CalculateDensity(Pressure, Temperature, MassConcentration),
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _density.Value;
            }
        }
        public double SpecificHeat
        {
            get
            {
                if (_specificHeat.HasValue)
                    return _specificHeat.Value;

                _specificHeat = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateSpecificHeat(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculateSpecificHeat(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculateSpecificHeat(Pressure, Temperature),
                    FluidState.LiquidMixture => LiquidMixtureEngine.CalculateSpecificHeat(Pressure, Temperature, MassConcentration),
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _specificHeat.Value;
            }
        }
        /// <summary>
        /// Several Initialize paths store the input enthalpy directly. For those points this
        /// returns the given value without calling any engine.
        /// </summary>
        public double Enthalpy
        {
            get
            {
                if (_enthalpy.HasValue)
                    return _enthalpy.Value;

                _enthalpy = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateEnthalpy(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculateEnthalpy(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculateEnthalpy(Pressure, Temperature),
                    FluidState.LiquidMixture => LiquidMixtureEngine.CalculateEnthalpy(Pressure, Temperature, MassConcentration),
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _enthalpy.Value;
            }
        }
        public double Viscosity
        {
            get
            {
                if (_viscosity.HasValue)
                    return _viscosity.Value;

                _viscosity = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateViscosity(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculateViscosity(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculateViscosity(Pressure, Temperature),
                    FluidState.LiquidMixture => LiquidMixtureEngine.CalculateViscosity(Pressure, Temperature, MassConcentration),
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _viscosity.Value;
            }
        }
        /// <summary>
        /// Mixture points get NaN instead of an exception, so callers must check for NaN. Points
        /// initialized from an entropy input return that input unchanged.
        /// </summary>
        public double Entropy
        {
            get
            {
                if (_entropy.HasValue)
                    return _entropy.Value;

                _entropy = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateEntropy(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculateEntropy(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculateEntropy(Pressure, Temperature),
                    FluidState.LiquidMixture => double.NaN,
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _entropy.Value;
            }
        }
        /// <summary>
        /// For a Saturated point this is the point's own temperature. Liquid and vapor points ask
        /// their engine at the current pressure, unless an Initialize path already stored a value.
        /// Mixtures yield NaN.
        /// </summary>
        public double SaturationTemperature
        {
            get
            {
                if (_saturationTemperature.HasValue)
                    return _saturationTemperature.Value;

                _saturationTemperature = State switch
                {
                    FluidState.Saturated => Temperature,
                    FluidState.Liquid => LiquidEngine.CalculateSaturationTemperature(Pressure),
                    FluidState.Vapor => VaporEngine.CalculateSaturationTemperature(Pressure),
                    FluidState.LiquidMixture => double.NaN,
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _saturationTemperature.Value;
            }
        }
        /// <summary>
        /// Only liquid and mixture points get a real value; saturated and vapor points cache NaN.
        /// </summary>
        public double FreezingTemperature
        {
            get
            {
                if (_freezingTemperature.HasValue)
                    return _freezingTemperature.Value;

                switch (State)
                {
                    case FluidState.Saturated:
                        //Not valid for Saturated
                        _freezingTemperature = double.NaN;
                        break;
                    case FluidState.Liquid:
                        _freezingTemperature = LiquidEngine.CalculateFreezingTemperature(Pressure, Temperature);
                        break;
                    case FluidState.Vapor:
                        //Not valid for Vapor
                        _freezingTemperature = double.NaN;
                        break;
                    case FluidState.LiquidMixture:
                        //In the odd case that the FluidType has not been set because 
                        //of an exception or if this is a copy of the property engine,
                        //set it like it should to be.
                        LiquidMixtureEngine ??= EesPropyleneEngine.GetEngine();

                        // MassConcentration is read before this call and may compute through the
                        // same engine that was just assigned above.
                        _freezingTemperature = LiquidMixtureEngine.CalculateFreezingTemperature(Pressure, Temperature, MassConcentration);
                        break;
                    case FluidState.Unassigned:
                        throw new Exception("Fluid state was not assigned during initialization");
                    default:
                        throw new NotImplementedException($"Unknown fluid state ({State}).");
                }

                return _freezingTemperature.Value;
            }
        }
        /// <summary>
        /// Taken directly from the engine rather than formed from Viscosity, SpecificHeat and
        /// Conductivity, so reading it does not fill those caches.
        /// </summary>
        public double Prandtl
        {
            get
            {
                if (_prandtl.HasValue)
                    return _prandtl.Value;

                _prandtl = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculatePrandtl(Pressure, Temperature, Quality),
                    FluidState.Liquid => LiquidEngine.CalculatePrandtl(Pressure, Temperature),
                    FluidState.Vapor => VaporEngine.CalculatePrandtl(Pressure, Temperature),
                    FluidState.LiquidMixture => LiquidMixtureEngine.CalculatePrandtl(Pressure, Temperature, MassConcentration),
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _prandtl.Value;
            }
        }
        /// <summary>
        /// Chosen by FluidName, not by phase, and cached until the next reset. Water and its three
        /// mixtures share the water value. R134a and every other unlisted type reach the default
        /// arm and throw NullReferenceException.
        /// </summary>
        public double PressureCritical
        {
            get
            {
                if (_pressureCritical.HasValue)
                    return _pressureCritical.Value;

                _pressureCritical = FluidName switch
                {
                    FluidType.R410A => EesR410AVaporEngine.PressureCritical_psia,
                    FluidType.Water or FluidType.PropyleneGlycol_Water or FluidType.EthyleneGlycol_Water or FluidType.Methanol_Water => EesWaterLiquidEngine.PressureCritical_psia,
                    FluidType.R454B => EesR454BVaporEngine.PressureCritical_psia,
                    _ => throw new NullReferenceException($"Received unknown fluid type ({FluidName}).")
                };

                return _pressureCritical.Value;
            }
        }
        /// <summary>
        /// Depends on temperature only. The vapor engine takes no arguments, and mixtures return
        /// NaN.
        /// </summary>
        public double SurfaceTension
        {
            get
            {
                if (_surfaceTension.HasValue)
                    return _surfaceTension.Value;

                _surfaceTension = State switch
                {
                    FluidState.Saturated => SaturatedEngine.CalculateSurfaceTension(Temperature),
                    FluidState.Liquid => LiquidEngine.CalculateSurfaceTension(Temperature),
                    FluidState.Vapor => VaporEngine.CalculateSurfaceTension(),
                    FluidState.LiquidMixture => double.NaN,
                    FluidState.Unassigned => throw new Exception("Fluid state was not assigned during initialization"),
                    _ => throw new NotImplementedException($"Unknown fluid state ({State})."),
                };

                return _surfaceTension.Value;
            }
        }
        /// <summary>
        /// Single fluids report 0. For mixtures the engine converts VolumetricConcentration at the
        /// current pressure and temperature, and a null volumetric concentration reads as 0 here.
        /// </summary>
        public double MassConcentration
        {
            get
            {
                if (_massConcentration.HasValue)
                    return _massConcentration.Value;

                switch (State)
                {
                    case FluidState.Saturated:
                    case FluidState.Liquid:
                    case FluidState.Vapor:
                        _massConcentration = 0;
                        break;
                    case FluidState.LiquidMixture:
                        //In the odd case that the FluidType has not been set because 
                        //of an exception or if this is a copy of the property engine,
                        //set it like it should to be.
                        LiquidMixtureEngine ??= EesPropyleneEngine.GetEngine();

                        _massConcentration = LiquidMixtureEngine.CalculateMassConcentration(Pressure, Temperature, VolumetricConcentration);
                        break;
                    case FluidState.Unassigned:
                        throw new Exception("Fluid state was not assigned during initialization");
                    default:
                        throw new NotImplementedException($"Unknown fluid state ({State}).");
                }

                return _massConcentration.Value;
            }
        }
        #endregion Public Properties


        #region Private Backing Fields
        /// <summary>
        /// Inputs and primary state of the point. ResetDependentProperties leaves these four
        /// untouched, so their values come only from the Initialize path assignments.
        /// </summary>
        private double? _temperature = null;
        private double? _pressure = null;
        private double? _quality = null;
        private double? _volumetricConcentration = null;
        private bool? _saturated = null;
        /// <summary>
        /// Lazy caches: null means the property has not yet been computed for the current point.
        /// </summary>
        private double? _conductivity = null;
        private double? _density = null;
        private double? _specificHeat = null;
        private double? _entropy = null;
        private double? _enthalpy = null;
        private double? _viscosity = null;
        private double? _saturationTemperature = null;
        private double? _freezingTemperature = null;
        private double? _prandtl = null;
        private double? _pressureCritical = null;
        private double? _surfaceTension = null;
        private double? _massConcentration = null;
        #endregion Private Backing Fields


        #region Private Methods
        /// <summary>
        /// Picks the liquid, vapor and saturated engines from EngineType and FluidName through each
        /// engine's GetEngine. Every branch assigns those three, using null where a fluid has no
        /// such engine, so references from a previous fluid do not survive a switch. The mixture
        /// engine is assigned only in the three mixture cases.
        /// </summary>
        private void SetFluidEngine()
        {
            switch (EngineType)
            {
                // The Ecat family provides engines only for R410A here; every other fluid gets
                // none.
                case FluidEngineType.Ecat:
                    if (FluidName == FluidType.R410A)
                    {
                        LiquidEngine = EcatR410ALiquidEngine.GetEngine();
                        VaporEngine = EcatR410AVaporEngine.GetEngine();
                        SaturatedEngine = EcatR410ASaturatedEngine.GetEngine();
                    }
                    else
                    {
                        LiquidEngine = null;
                        VaporEngine = null;
                        SaturatedEngine = null;
                    }
                    break;
                case FluidEngineType.Ees:
                    switch (FluidName)
                    {
                        case FluidType.R410A:
                            LiquidEngine = EesR410ALiquidEngine.GetEngine();
                            VaporEngine = EesR410AVaporEngine.GetEngine();
                            SaturatedEngine = EesR410ASaturatedEngine.GetEngine();
                            break;
                        case FluidType.R454B:
                            LiquidEngine = EesR454BLiquidEngine.GetEngine();
                            VaporEngine = EesR454BVaporEngine.GetEngine();
                            SaturatedEngine = EesR454BSaturatedEngine.GetEngine();
                            break;
                        case FluidType.R134a:
                            LiquidEngine = EesR134ALiquidEngine.GetEngine();
                            VaporEngine = EesR134AVaporEngine.GetEngine();
                            SaturatedEngine = EesR134ASaturatedEngine.GetEngine();
                            break;
                        case FluidType.Water:
                            LiquidEngine = EesWaterLiquidEngine.GetEngine();
                            // Water has no vapor engine. Its two-phase side uses the saturated
                            // steam engine from the Ecat family even under the Ees setting.
                            VaporEngine = null;
                            SaturatedEngine = EcatSaturatedSteamEngine.GetEngine();
                            break;
                        case FluidType.PropyleneGlycol_Water:
                            LiquidMixtureEngine = EesPropyleneEngine.GetEngine();
                            LiquidEngine = null;
                            VaporEngine = null;
                            SaturatedEngine = null;
                            break;
                        case FluidType.EthyleneGlycol_Water:
                            LiquidMixtureEngine = EesEthyleneEngine.GetEngine();
                            LiquidEngine = null;
                            VaporEngine = null;
                            SaturatedEngine = null;
                            break;
                        case FluidType.Methanol_Water:
                            LiquidMixtureEngine = EesMethanolEngine.GetEngine(true);
                            LiquidEngine = null;
                            VaporEngine = null;
                            SaturatedEngine = null;
                            break;
                        default:
                            LiquidEngine = null;
                            VaporEngine = null;
                            SaturatedEngine = null;
                            break;
                    }
                    break;
                case FluidEngineType.Unassigned:
                    LiquidEngine = null;
                    VaporEngine = null;
                    SaturatedEngine = null;
                    break;
                default:
                    LiquidEngine = null;
                    VaporEngine = null;
                    SaturatedEngine = null;
                    break;
            }
        }
        /// <summary>
        /// Routes a point to the initializer for its fluid family. The meaning of input1 and input2
        /// depends on selectedInputs, as listed per case in the initializers. concentration is used
        /// only by mixtures, and the 60/40 preset ignores the argument and uses 40. Air, nitrogen
        /// and CO2 are rejected here.
        /// </summary>
        public void InitialzeFluidPoint(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2)
        {
            //The reset MUST be done first since the set methods will then set any values needed.
            ResetDependentProperties();

            switch (fluidType)
            {
                case FluidType.Unassigned or FluidType.Air or FluidType.Nitrogen or FluidType.CO2:
                    throw new Exception("Fluid type engine not created.");
                case FluidType.R410A or FluidType.R134a or FluidType.R454B:
                    InitializeCompressibleFluid(fluidType, selectedInputs, input1, input2);
                    break;
                case FluidType.Water:
                    InitializeWaterBasedFluid(fluidType, selectedInputs, input1, input2);
                    break;
                case FluidType.PropyleneGlycol_Water or FluidType.EthyleneGlycol_Water or FluidType.Methanol_Water:
                    InitializeLiquidMixtureFluid(fluidType, concentration, selectedInputs, input1, input2);
                    break;
                // 60 % water, 40 % propylene glycol: the name carries the concentration.
                case FluidType.WaterPropyleneGlycol60_40:
                    InitializeLiquidMixtureFluid(FluidType.PropyleneGlycol_Water, 40, selectedInputs, input1, input2);
                    break;
                case FluidType.None:
                    throw new ArgumentOutOfRangeException(nameof(fluidType));
                default:
                    throw new NotImplementedException("Unknown fluid type.");
            }
        }
        /// <summary>
        /// Resolves a refrigerant point from one of eight input pairs. Most cases store the given
        /// pair and take the vapor engine's saturation values as the upper bound and the liquid
        /// engine's as the lower bound. They class the point as Vapor above, Liquid below or
        /// Saturated between, then fill in the missing temperature or pressure and a quality. The
        /// two quality-based cases go straight to Saturated.
        /// </summary>
        private void InitializeCompressibleFluid(FluidType fluidType, FluidPointInputOption selectedInputs, double input1, double input2)
        {
            FluidName = fluidType;
            SetFluidEngine();
            double saturationTemperature, liquidPressure, minLiquidEnthalpy,
                maxVaporEnthalpy, maxSatPressure, vaporSatPressure, minSatPressure, minLiquidSatTemp, vaporSatEnthalpy,
                liquidSatEnthalpy, vaporSatEntropy, vaporEntropy, liquidSatEntropy, liquidSatTemp;

            switch (selectedInputs)
            {
                case FluidPointInputOption.PressureTemperature: //Input 1 = Pressure, Input 2 = Temperature
                    _pressure = input1;
                    _temperature = input2;

                    //Could get saturation pressure and compare it to the provided pressure,
                    //but calling these engine functions should be better cached than EES
                    //call (if it even doesn't currently have enough information to do so).
                    saturationTemperature = VaporEngine.CalculateSaturationTemperature(_pressure.Value);
                    // At this pressure the liquid engine gives the lower saturation temperature
                    // and the vapor engine the upper one; their gap is the temperature glide.
                    var liquidSaturationTemperature = LiquidEngine.CalculateSaturationTemperature(_pressure.Value);

                    // When both saturation temperatures lie within 0.01 of each other and of the
                    // input temperature, temperature and pressure cannot separate liquid, vapor
                    // and two-phase, so the point is rejected rather than guessed.
                    if (Math.Abs(liquidSaturationTemperature - saturationTemperature) < 0.01 && Math.Abs(_temperature.Value - liquidSaturationTemperature) < 0.01)
                        throw new ArgumentException("State cannot be determined with this set of inputs on a refrigerant with no temperature glide.");

                    // Because of this order, a temperature equal to the vapor saturation
                    // temperature counts as vapor, and one equal to the liquid saturation
                    // temperature counts as liquid.
                    if (_temperature.Value >= saturationTemperature)
                    {
                        _quality = 1;
                        _saturated = false;
                        _state = FluidState.Vapor;
                        _saturationTemperature = saturationTemperature;
                    }
                    else if (_temperature.Value <= liquidSaturationTemperature)
                    {
                        _saturated = false;
                        _state = FluidState.Liquid;
                        _saturationTemperature = liquidSaturationTemperature;
                        _quality = 0;
                    }
                    else
                    {
                        _saturated = true;
                        _state = FluidState.Saturated;
                        // Quality is the position of T between the two saturation temperatures:
                        // with liquid 10, vapor 16 and T 13 it is 0.5. No saturation temperature
                        // is stored here, so that getter returns Temperature.
                        _quality = Solvers.LinearInterpolation(liquidSaturationTemperature, 0, saturationTemperature, 1, _temperature.Value);
                    }
                    break;
                // input2 is a saturation temperature, and comparing it with T selects the phase.
                // Liquid takes its pressure from the liquid engine and vapor from the vapor
                // engine, both at that saturation temperature.
                case FluidPointInputOption.TemperatureUnknownSaturationTemperature: //Input 1 = Temperature, Input 2 = Unknown Saturation Temperature
                    _temperature = input1;
                    _saturationTemperature = input2;

                    if (_temperature < _saturationTemperature)
                    {
                        _saturated = false;
                        _state = FluidState.Liquid;
                        _pressure = LiquidEngine.CalculatePressure(_saturationTemperature.Value);
                        _quality = 0;
                    }
                    else if (_temperature > _saturationTemperature)
                    {
                        _saturated = false;
                        _state = FluidState.Vapor;
                        _pressure = VaporEngine.CalculatePressure(_saturationTemperature.Value);
                        _quality = 1;
                    }
                    else
                    {
                        // Equal temperatures cannot fix a quality. The exception is thrown after
                        // _state and _saturated are set, so the object keeps a Saturated state
                        // until the next initialization.
                        _saturated = true;
                        _state = FluidState.Saturated;

                        //Assert
                        throw new ArgumentException("Not enough information to determine fluid _");
                    }
                    break;
                // The given temperature is stored as both the temperature and the saturation
                // temperature.
                case FluidPointInputOption.TemperatureQuality: //Input 1 = Temperature, Input 2 = Quality
                    _temperature = input1;
                    _saturationTemperature = input1;
                    _quality = input2;
                    _saturated = true;
                    _state = FluidState.Saturated;

                    // liquidPressure is the liquid-side pressure at T, and vaporSatPressure
                    // receives the vapor saturation temperature at that pressure. Their difference
                    // is the glide, and the pressure is taken from the liquid engine at T minus
                    // quality times glide. With T 40, a vapor-side 45 and quality 0.4, that
                    // temperature is 40 − 2 = 38.
                    liquidPressure = LiquidEngine.CalculatePressure(_saturationTemperature.Value);
                    vaporSatPressure = VaporEngine.CalculateSaturationTemperature(liquidPressure);
                    var satTemperatureDelta = vaporSatPressure - _saturationTemperature.Value;
                    var pressureAdjustment = _saturationTemperature.Value - (_quality.Value * satTemperatureDelta);
                    _pressure = LiquidEngine.CalculatePressure(pressureAdjustment);
                    break;
                // The vapor engine supplies a pressure at T and the vapor enthalpy at that
                // pressure and T. Enthalpy above it is vapor, and its pressure is solved from T
                // and enthalpy.
                case FluidPointInputOption.TemperatureEnthalpy: //Input 1 = Temperature, Input 2 = Enthalpy
                    _temperature = input1;
                    _enthalpy = input2;
                    vaporSatPressure = VaporEngine.CalculatePressure(_temperature.Value);
                    vaporSatEnthalpy = VaporEngine.CalculateEnthalpy(vaporSatPressure, _temperature.Value);

                    if (_enthalpy.Value > vaporSatEnthalpy)
                    {
                        _quality = 1;
                        _saturated = false;
                        _state = FluidState.Vapor;

                        _pressure = VaporEngine.CalculatePressureFromTemperatureAndEnthalpy(_temperature.Value, _enthalpy.Value);
                        _saturationTemperature = VaporEngine.CalculateSaturationTemperature(_pressure.Value);
                    }
                    else
                    {
                        // For lower enthalpy the liquid engine supplies its pressure and enthalpy
                        // at T. Enthalpy at or below that liquid value is rejected, since liquid
                        // enthalpy hardly changes with pressure at fixed temperature.
                        liquidPressure = LiquidEngine.CalculatePressure(_temperature.Value);
                        minLiquidEnthalpy = LiquidEngine.CalculateEnthalpy(liquidPressure, _temperature.Value);

                        if (_enthalpy.Value <= minLiquidEnthalpy)
                            throw new ArgumentException("The requested point is in the liquid phase. The correlation between enthalpy and temperature is nearly constant so the state needs to be defined with pressure and either temperature or enthalpy.");
                        else
                        {
                            _saturated = true;
                            _state = FluidState.Saturated;

                            // Between the two enthalpies, quality is linear in enthalpy, and
                            // pressure is linear in quality between the liquid and vapor
                            // pressures. Enthalpies 100 and 300 with input 250 give quality 0.75,
                            // and pressures 200 and 180 then give 185.
                            _quality = Solvers.LinearInterpolation(minLiquidEnthalpy, 0, vaporSatEnthalpy, 1, _enthalpy.Value);
                            _pressure = Solvers.LinearInterpolation(0, liquidPressure, 1, vaporSatPressure, _quality.Value);
                        }
                    }
                    break;
                // maxSatPressure receives the vapor saturation temperature at p, and
                // maxVaporEnthalpy the enthalpy at p and that temperature. Input enthalpy at or
                // above it is vapor, solved for temperature.
                case FluidPointInputOption.PressureEnthalpy: //Input 1 = Pressure, Input 2 = Enthalpy
                    _pressure = input1;
                    _enthalpy = input2;
                    maxSatPressure = VaporEngine.CalculateSaturationTemperature(_pressure.Value);
                    maxVaporEnthalpy = VaporEngine.CalculateEnthalpy(_pressure.Value, maxSatPressure);

                    if (_enthalpy.Value >= maxVaporEnthalpy)
                    {
                        _state = FluidState.Vapor;
                        _temperature = VaporEngine.CalculateTemperatureFromPressureAndEnthalpy(_pressure.Value, _enthalpy.Value);
                        _saturationTemperature = maxSatPressure;
                        _quality = 1;
                        _saturated = false;
                    }
                    else
                    {
                        // Below that bound, minSatPressure receives the liquid saturation
                        // temperature and minLiquidSatTemp the liquid enthalpy at p and that
                        // temperature. Enthalpy at or below this is liquid, and its saturation
                        // temperature is left for the getter.
                        minSatPressure = LiquidEngine.CalculateSaturationTemperature(_pressure.Value);
                        minLiquidSatTemp = LiquidEngine.CalculateEnthalpy(_pressure.Value, minSatPressure);

                        if (_enthalpy.Value <= minLiquidSatTemp)
                        {
                            _state = FluidState.Liquid;
                            _temperature = LiquidEngine.CalculateTemperatureFromPressureAndEnthalpy(_pressure.Value, _enthalpy.Value);
                            _quality = 0;
                            _saturated = false;
                        }
                        else
                        {
                            _saturated = true;
                            _state = FluidState.Saturated;
                            // Two-phase quality is the enthalpy's position between the liquid and
                            // vapor bounds. The saturated engine then finds temperature from
                            // pressure, enthalpy and that quality, so quality must be computed
                            // first.
                            _quality = Solvers.LinearInterpolation(minLiquidSatTemp, 0, maxVaporEnthalpy, 1, _enthalpy.Value);
                            _temperature = SaturatedEngine.CalculateTemperatureFromPressureAndEnthalpy(_pressure.Value, _enthalpy.Value, _quality.Value);
                        }
                    }
                    break;
                // The vapor engine gives the pressure at the given saturation temperature.
                // vaporSatEntropy receives the saturation temperature back from that pressure, and
                // vaporEntropy the vapor entropy there. Entropy at or above it is vapor at that
                // pressure.
                case FluidPointInputOption.Entropy_SatTemp: //Input 1 = Entropy, Input 2 = Saturation Temperature
                    _entropy = input1;
                    _saturationTemperature = input2;
                    vaporSatPressure = VaporEngine.CalculatePressure(_saturationTemperature.Value);
                    vaporSatEntropy = VaporEngine.CalculateSaturationTemperature(vaporSatPressure);
                    vaporEntropy = VaporEngine.CalculateEntropy(vaporSatPressure, vaporSatEntropy);

                    if (_entropy.Value >= vaporEntropy)
                    {
                        _state = FluidState.Vapor;
                        _pressure = vaporSatPressure;
                        _temperature = VaporEngine.CalculateTemperatureFromPressureAndEntropy(vaporSatPressure, _entropy.Value);
                        _quality = 1.0;
                        _saturated = false;
                    }
                    else
                    {
                        // The liquid side repeats the same three steps with the liquid engine,
                        // giving a liquid pressure and entropy. Entropy at or below that value is
                        // liquid at the liquid pressure.
                        var liquidSatPressure = LiquidEngine.CalculatePressure(_saturationTemperature.Value);
                        liquidSatTemp = LiquidEngine.CalculateSaturationTemperature(liquidSatPressure);
                        liquidSatEntropy = LiquidEngine.CalculateEntropy(liquidSatPressure, liquidSatTemp);

                        if (_entropy.Value <= liquidSatEntropy)
                        {
                            _state = FluidState.Liquid;
                            _pressure = liquidSatPressure;
                            _temperature = LiquidEngine.CalculateTemperatureFromPressureAndEntropy(liquidSatPressure, _entropy.Value);
                            _quality = 0;
                            _saturated = false;
                        }
                        else
                        {
                            _saturated = true;
                            _state = FluidState.Saturated;
                            // As in the enthalpy case, quality follows entropy between the two
                            // bounds and pressure follows quality between the liquid and vapor
                            // pressures. Temperature then comes from the saturated engine using
                            // that pressure, so the order of these three lines matters.
                            _quality = Solvers.LinearInterpolation(liquidSatEntropy, 0, vaporEntropy, 1, _entropy.Value);
                            _pressure = Solvers.LinearInterpolation(0, liquidSatPressure, 1, vaporSatPressure, _quality.Value);
                            _temperature = SaturatedEngine.CalculateTemperatureFromPressureAndEntropy(_pressure.Value, _entropy.Value, _quality.Value);
                        }
                    }
                    break;
                // vaporSatPressure receives the vapor saturation temperature at p, and
                // vaporSatEntropy the vapor entropy there. The vapor branch stores no saturation
                // temperature, so the getter computes it from pressure.
                case FluidPointInputOption.PressureEntropy: //Input 1 = Pressure, Input 2 = Entropy
                    _pressure = input1;
                    _entropy = input2;
                    vaporSatPressure = VaporEngine.CalculateSaturationTemperature(_pressure.Value);
                    vaporSatEntropy = VaporEngine.CalculateEntropy(_pressure.Value, vaporSatPressure);

                    if (_entropy.Value >= vaporSatEntropy)
                    {
                        _state = FluidState.Vapor;
                        _temperature = VaporEngine.CalculateTemperatureFromPressureAndEntropy(_pressure.Value, _entropy.Value);
                        _quality = 1;
                        _saturated = false;
                    }
                    else
                    {
                        // minSatPressure receives the liquid saturation temperature at p, and
                        // minLiquidSatTemp the liquid entropy at p and that temperature.
                        minSatPressure = LiquidEngine.CalculateSaturationTemperature(_pressure.Value);
                        minLiquidSatTemp = LiquidEngine.CalculateEntropy(_pressure.Value, minSatPressure);

                        // The liquid branch stores quality 0 and no saturation temperature. The
                        // saturation temperature is computed on demand by its getter.
                        if (_entropy.Value <= minLiquidSatTemp)
                        {
                            _temperature = LiquidEngine.CalculateTemperatureFromPressureAndEntropy(_pressure.Value, _entropy.Value);
                            _quality = 0;
                            _saturated = false;
                            _state = FluidState.Liquid;
                        }
                        else
                        {
                            // Quality must be found before the saturated engine can give the
                            // temperature.
                            _quality = Solvers.LinearInterpolation(minLiquidSatTemp, 0, vaporSatEntropy, 1, _entropy.Value);
                            _temperature = SaturatedEngine.CalculateTemperatureFromPressureAndEntropy(_pressure.Value, _entropy.Value, _quality.Value);
                            _saturated = true;
                            _state = FluidState.Saturated;
                        }
                    }
                    break;
                // The saturated engine gives the saturation temperature at p and the given
                // quality, and that value is used as the temperature too.
                case FluidPointInputOption.PressureQuality: //Input 1 = Pressure, Input 2 = Quality
                    _pressure = input1;
                    _quality = input2;
                    _saturationTemperature = SaturatedEngine.CalculateSaturationTemperature(_pressure.Value, _quality.Value);
                    _temperature = _saturationTemperature;
                    _saturated = true;
                    _state = FluidState.Saturated;
                    break;
                default:
                    throw new Exception($"Did not find a method for solving the selected inputs ({selectedInputs}).");
            }
        }
        /// <summary>
        /// Resolves a pure water point from four input pairs. Water has no vapor engine, so only
        /// Liquid and Saturated states are produced. Volumetric concentration is stored as 0, so
        /// VolumetricConcentration reads 0 even after a mixture point.
        /// </summary>
        private void InitializeWaterBasedFluid(FluidType fluidType, FluidPointInputOption selectedInputs, double input1, double input2)
        {
            FluidName = fluidType;
            SetFluidEngine();
            _volumetricConcentration = 0;

            switch (selectedInputs)
            {
                case FluidPointInputOption.PressureTemperature: //Input 1 = Pressure, Input 2 = Temperature
                    _pressure = input1;
                    _temperature = input2;

                    // The saturated engine's pressure at T with quality 1 is the boundary.
                    // Pressure below it is classed Saturated with quality 1, since no Vapor state
                    // is used for water; at or above it the point is Liquid.
                    var saturationPressure = SaturatedEngine.CalculatePressure(_temperature.Value, 1);

                    if (_pressure < saturationPressure)
                    {
                        _saturated = true;
                        _state = FluidState.Saturated;
                        _quality = 1;
                    }
                    else
                    {
                        _saturated = false;
                        _state = FluidState.Liquid;
                        _quality = 0;
                    }
                    break;
                case FluidPointInputOption.PressureQuality: //Input 1 = Pressure, Input 2 = Quality
                    _saturated = true;
                    _state = FluidState.Saturated;
                    _pressure = input1;
                    _quality = input2;
                    // Quality reads back the _quality just stored, so these assignments must come
                    // before this call; the TemperatureQuality case relies on the same order.
                    _temperature = SaturatedEngine.CalculateSaturationTemperature(_pressure.Value, Quality);
                    break;
                case FluidPointInputOption.TemperatureQuality: //Input 1 = Temperature, Input 2 = Quality
                    _saturated = true;
                    _state = FluidState.Saturated;
                    _temperature = input1;
                    _quality = input2;
                    _pressure = SaturatedEngine.CalculatePressure(_temperature.Value, Quality);
                    break;
                case FluidPointInputOption.PressureEnthalpy:
                    _pressure = input1;
                    _enthalpy = input2;
                    // minSatPressure receives the liquid saturation temperature at p, and
                    // minLiquidSatTemp the saturated-liquid enthalpy there.
                    var minSatPressure = LiquidEngine.CalculateSaturationTemperature(_pressure.Value);
                    var minLiquidSatTemp = LiquidEngine.CalculateEnthalpy(_pressure.Value, minSatPressure);

                    // Only enthalpy below saturated liquid is resolved, as liquid. Any other
                    // enthalpy is rejected with an exception.
                    if (input2 < minLiquidSatTemp)
                    {
                        _temperature = LiquidEngine.CalculateTemperatureFromPressureAndEnthalpy(_pressure.Value, _enthalpy.Value);
                        _state = FluidState.Liquid;
                        _saturated = false;
                        _quality = 0;
                    }
                    else
                        throw new ArgumentException("Water defined by pressure and enthalpy is only supported in the liquid phase.");
                    break;
                default:
                    throw new Exception($"Did not find a method for solving the selected inputs ({selectedInputs}).");
            }
        }
        /// <summary>
        /// Resolves a glycol or methanol mixture, which this method treats as single-phase liquid,
        /// and it accepts only pressure and temperature as inputs. The concentration check runs
        /// after FluidName and the engines are set, so a rejected concentration still leaves them
        /// switched to the new fluid.
        /// </summary>
        private void InitializeLiquidMixtureFluid(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2)
        {
            FluidName = fluidType;
            SetFluidEngine();

            if (concentration <= 0)
                throw new ArgumentOutOfRangeException($"Volumetric Concentration must be greater than zero for {fluidType}");

            // Stored as a volumetric value; MassConcentration converts it on first read.
            _volumetricConcentration = concentration;
            _saturated = false;
            _state = FluidState.LiquidMixture;

            switch (selectedInputs)
            {
                case FluidPointInputOption.PressureTemperature: //Input 1 = Pressure, Input 2 = Temperature
                    _pressure = input1;
                    _temperature = input2;
                    break;
                default:
                    throw new Exception($"Did not find a method for solving the selected inputs ({selectedInputs}).");
            }
        }
        /// <summary>
        /// Clears the phase and every lazily computed property so the next getter call recomputes
        /// it. Temperature, pressure, quality and volumetric concentration are
        /// left as they were. The Initialize paths assign the ones they need after this call.
        /// </summary>
        private void ResetDependentProperties()
        {
            // Set to Unassigned rather than null, so most getters read after a failed
            // initialization hit their Unassigned arm and report that initialization did not
            // finish.
            _state = FluidState.Unassigned;
            _saturated = null;
            _conductivity = null;
            _density = null;
            _specificHeat = null;
            _enthalpy = null;
            _viscosity = null;
            _entropy = null;
            _saturationTemperature = null;
            _prandtl = null;
            // Cleared too because the next point may be a different fluid, and this value depends
            // on FluidName.
            _pressureCritical = null;
            _surfaceTension = null;
            _freezingTemperature = null;
            _massConcentration = null;
        }
        #endregion Private Methods


        /// <summary>
        /// Returns an independent point with the same inputs, phase and cached results. The
        /// nullable fields are value types, so later resets on either object do not affect the
        /// other. Engine references are not copied but rebuilt by SetFluidEngine from the copied
        /// FluidName.
        /// </summary>
        public IFluidEngine CopyOf()
        {
            EesPropertyEngine engine = new()
            {
                _conductivity = _conductivity,
                _density = _density,
                _enthalpy = _enthalpy,
                _entropy = _entropy,
                _freezingTemperature = _freezingTemperature,
                _massConcentration = _massConcentration,
                _prandtl = _prandtl,
                _pressureCritical = _pressureCritical,
                _pressure = _pressure,
                _quality = _quality,
                _saturated = _saturated,
                _saturationTemperature = _saturationTemperature,
                _specificHeat = _specificHeat,
                _state = _state,
                _surfaceTension = _surfaceTension,
                _temperature = _temperature,
                _viscosity = _viscosity,
                _volumetricConcentration = _volumetricConcentration,
                FluidName = FluidName
            };
            // Needed because the initializer copies no engine properties; without it, the copy's
            // getters would call null engines for any property not already cached. EngineType on
            // the new object is Ees through its initializer.
            engine.SetFluidEngine();
            return engine;
        }

        /// <summary>
        /// Only its initializer assigns it within this class, so SetFluidEngine takes the Ees
        /// branch for every point.
        /// </summary>
        public FluidEngineType EngineType { get; private set; } = FluidEngineType.Ees;
    }
}
