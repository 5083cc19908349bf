/*
 * Computes and caches the properties of one R454B fluid point from piecewise curve fits.
 * InitialzeFluidPoint clears the cached values and binds the liquid, vapor and saturated
 * sub-engines. It then takes two inputs and solves the phase State, the Quality and whichever of
 * pressure and temperature was not given. Each property getter afterwards computes its value once
 * through the sub-engine that matches State and keeps it in a nullable backing field. Some input
 * options store NaN in fields first, so those getters return NaN without calculating. CopyOf
 * clones the cached state and binds fresh sub-engines.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

/// <summary>
/// One object holds both the solving logic and the resulting property values; callers initialize
/// it, then read properties.
/// </summary>
internal class PiecewiseCurveFitPropertyEngine : IFluidEngine, IFluidProperties
{
    /// <summary>
    /// SetFluidEngine accepts only PiecewiseCurveFit here; the private setter keeps the value fixed
    /// within this class.
    /// </summary>
    public FluidEngineType EngineType { get; private set; } = FluidEngineType.PiecewiseCurveFit; // Must be public scope for external fluid engine assignment
    /// <summary>
    /// Liquid, Vapor and Saturated are bound by SetFluidEngine; the getters dereference them with
    /// "!", so they are only usable after initialization or CopyOf.
    /// </summary>
    internal ILiquidEngine? Liquid { get; set; }
    internal IVaporEngine? Vapor { get; set; }
    internal ISaturatedEngine? Saturated { get; set; }
    public FluidType FluidName { get; set; }
    /// <summary>
    /// Quality is 0 for liquid and 1 for vapor in the options that solve phase from two state
    /// variables; in the saturation-ratio options it is the input ratio as given.
    /// </summary>
    public double Quality { get; private set; }
    public FluidState State { get; private set; }
    public bool IsSaturated { get { return State == FluidState.Saturated; } }
    public double VolumetricConcentration { get; private set; }
    public double MassConcentration { get; private set; }
    #region PropertyDictionary
    // C# "Fields"
    // https://learn.microsoft.com/en-us/dotnet/csharp/programming-guide/classes-and-structs/using-properties#simple-properties
    // Kept private because these are only supposed to be set internally
    // DO NOT USE THESE AS PROPERTY GETS, USE THE PUBLIC PROPERTY EVEN FOR "SIMPLE" PROPERTIES (LIKE Density, Pressure, Temperature, ...)
    private double? mTemperatureActual_F;
    /// <summary>
    /// Null means "not computed yet"; a stored value, including NaN, is returned as-is by its
    /// getter until ResetDependentProperties clears it.
    /// </summary>
    private double? mPressure_psia;
    private double? mConductivityThermal_btuHOURFTR;
    private double? mDensity_lbmFT3;
    private double? mSpecificHeat_btuLBMR;
    private double? mEnthalpy_btuLBM;
    private double? mViscosityDynamic_lbmFTHOUR;
    private double? mEntropy_btuLBMR;
    private double? mTemperatureSaturation_F;
    private double? mTemperatureFreezing_F;
    private double? mPrandtl;
    private double? mPressureCritical_psia;
    private double? mSurfaceTension_lbfFT;

    /// <summary>
    /// Temperature and Pressure are never computed lazily, and every other getter reads them, so a
    /// point missing either makes every dependent getter throw too.
    /// </summary>
    public double Temperature => mTemperatureActual_F ?? throw new Exception("mTemperatureActual_F was not set during initialization.");
    public double Pressure => mPressure_psia ?? throw new Exception("mPressure_psia was not set during initialization.");
    public double Conductivity
    {
        get
        {
            // Cached value wins; the switch below only runs on the first read after
            // initialization.
            if (mConductivityThermal_btuHOURFTR.HasValue)
                return mConductivityThermal_btuHOURFTR.Value;
            double conductivity;

            // Saturated points also pass Quality; single-phase fits need only pressure and
            // temperature. State Unassigned, which ResetDependentProperties sets, reaches default
            // and throws.
            switch (State)
            {
                case FluidState.Saturated:
                    // With the R454B saturated engine this delegate returns NaN, so a two-phase
                    // point reports NaN conductivity.
                    conductivity = Saturated!.CalculateConductivity.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    conductivity = Liquid!.CalculateConductivity.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    conductivity = Vapor!.CalculateConductivity.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            // The field is still null at this point, so the assignment stores the result and the
            // assignment expression's Value is returned.
            return mConductivityThermal_btuHOURFTR ?? (mConductivityThermal_btuHOURFTR = conductivity).Value;
        }
    }
    public double Density
    {
        get
        {
            if (mDensity_lbmFT3.HasValue)
                return mDensity_lbmFT3.Value;
            double density;

            // For a point initialized from pressure/enthalpy, temperature/enthalpy,
            // temperature/entropy or pressure/entropy, the field already holds NaN, and this
            // switch is skipped.
            switch (State)
            {
                case FluidState.Saturated:
                    // The saturated engine mixes the two phases by specific volume rather than by
                    // density directly.
                    density = Saturated!.CalculateDensity.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    density = Liquid!.CalculateDensity.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    density = Vapor!.CalculateDensity.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mDensity_lbmFT3 ?? (mDensity_lbmFT3 = density).Value;
        }
    }
    public double SpecificHeat
    {
        get
        {
            if (mSpecificHeat_btuLBMR.HasValue)
                return mSpecificHeat_btuLBMR.Value;
            double specificHeat;

            switch (State)
            {
                case FluidState.Saturated:
                    // With the R454B saturated engine this yields NaN for two-phase points.
                    specificHeat = Saturated!.CalculateSpecificHeat.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    specificHeat = Liquid!.CalculateSpecificHeat.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    specificHeat = Vapor!.CalculateSpecificHeat.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mSpecificHeat_btuLBMR ?? (mSpecificHeat_btuLBMR = specificHeat).Value;
        }
    }
    public double Enthalpy
    {
        get
        {
            if (mEnthalpy_btuLBM.HasValue)
                return mEnthalpy_btuLBM.Value;
            double enthalpy;

            // Points initialized from pressure/entropy or temperature/entropy have NaN cached
            // here, so no fit is evaluated.
            switch (State)
            {
                case FluidState.Saturated:
                    enthalpy = Saturated!.CalculateEnthalpy.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    enthalpy = Liquid!.CalculateEnthalpy.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    enthalpy = Vapor!.CalculateEnthalpy.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mEnthalpy_btuLBM ?? (mEnthalpy_btuLBM = enthalpy).Value;
        }
    }
    public double Viscosity
    {
        get
        {
            if (mViscosityDynamic_lbmFTHOUR.HasValue)
                return mViscosityDynamic_lbmFTHOUR.Value;
            double viscosity;

            switch (State)
            {
                case FluidState.Saturated:
                    // Two-phase viscosity is NaN with the R454B saturated engine.
                    viscosity = Saturated!.CalculateViscosity.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    viscosity = Liquid!.CalculateViscosity.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    viscosity = Vapor!.CalculateViscosity.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mViscosityDynamic_lbmFTHOUR ?? (mViscosityDynamic_lbmFTHOUR = viscosity).Value;
        }
    }
    public double Entropy
    {
        get
        {
            if (mEntropy_btuLBMR.HasValue)
                return mEntropy_btuLBMR.Value;
            double entropy;

            // Points initialized from pressure/enthalpy or temperature/enthalpy have NaN cached
            // here.
            switch (State)
            {
                case FluidState.Saturated:
                    entropy = Saturated!.CalculateEntropy.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    entropy = Liquid!.CalculateEntropy.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    entropy = Vapor!.CalculateEntropy.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mEntropy_btuLBMR ?? (mEntropy_btuLBMR = entropy).Value;
        }
    }
    public double SaturationTemperature
    {
        get
        {
            // Many initializer paths store the saturation temperature directly, so this switch
            // runs mostly for two-phase points.
            if (mTemperatureSaturation_F.HasValue)
                return mTemperatureSaturation_F.Value;
            double temperatureSaturation;

            switch (State)
            {
                case FluidState.Saturated:
                    // A two-phase point sits between its bubble and dew temperatures, so its own
                    // temperature is used. The pressure/temperature, pressure/enthalpy,
                    // temperature/enthalpy and pressure/entropy saturated branches do not store a
                    // saturation temperature and end up here.
                    temperatureSaturation = Temperature;
                    break;
                case FluidState.Liquid:
                    // The liquid and vapor fits give separate saturation temperatures for one
                    // pressure, so a liquid point reports the liquid-side value and a vapor point
                    // the vapor-side value.
                    temperatureSaturation = Liquid!.CalculateSaturationTemperature.Invoke(Pressure);
                    break;
                case FluidState.Vapor:
                    temperatureSaturation = Vapor!.CalculateSaturationTemperature.Invoke(Pressure);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mTemperatureSaturation_F ?? (mTemperatureSaturation_F = temperatureSaturation).Value;
        }
    }
    public double FreezingTemperature
    {
        get
        {
            if (mTemperatureFreezing_F.HasValue)
                return (double)mTemperatureFreezing_F;
            // Only liquid points evaluate a freezing temperature; other phases cache NaN.
            double temperatureFreezing;
            switch (State)
            {
                case FluidState.Liquid:
                    temperatureFreezing = Liquid!.CalculateFreezingTemperature.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                case FluidState.Saturated:
                    // This fluid does not have a property calculation for freezing temperature and / or is already at a state other than liquid
                    temperatureFreezing = double.NaN;
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            // The assignment stores the result, including NaN, so the switch is not repeated.
            return (double)(mTemperatureFreezing_F = temperatureFreezing);
        }
    }
    public double Prandtl
    {
        get
        {
            if (mPrandtl.HasValue)
                return mPrandtl.Value;
            double prandtl;

            switch (State)
            {
                case FluidState.Saturated:
                    prandtl = Saturated!.CalculatePrandtl.Invoke(Pressure, Temperature, Quality);
                    break;
                case FluidState.Liquid:
                    prandtl = Liquid!.CalculatePrandtl.Invoke(Pressure, Temperature);
                    break;
                case FluidState.Vapor:
                    prandtl = Vapor!.CalculatePrandtl.Invoke(Pressure, Temperature);
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            return mPrandtl ?? (mPrandtl = prandtl).Value;
        }
    }
    public double PressureCritical
    {
        get
        {
            if (mPressureCritical_psia.HasValue)
                return mPressureCritical_psia.Value;
            double pressureCritical;

            // Depends on FluidName, not on State, so it works for any phase; any fluid other than
            // R454B throws.
            if (FluidName == FluidType.R454B)
                pressureCritical = PiecewiseCurveFitSaturatedEngine_R454B.PressureCritical_psia;
            else
                throw new Exception($"Unknown fluid state ({State}).");
            return mPressureCritical_psia ?? (mPressureCritical_psia = pressureCritical).Value;
        }
    }
    public double SurfaceTension
    {
        get
        {
            if (mSurfaceTension_lbfFT.HasValue)
                return mSurfaceTension_lbfFT.Value;
            double surfaceTension;

            // The vapor fit takes no argument; the saturated R454B engine returns NaN.
            switch (State)
            {
                case FluidState.Saturated:
                    surfaceTension = Saturated!.CalculateSurfaceTension(Temperature);
                    break;
                case FluidState.Liquid:
                    surfaceTension = Liquid!.CalculateSurfaceTension(Temperature);
                    break;
                case FluidState.Vapor:
                    surfaceTension = Vapor!.CalculateSurfaceTension();
                    break;
                default:
                    throw new Exception($"Unknown fluid state ({State}).");
            }
            // Caches the result, including a NaN from the saturated engine.
            return (double)(mSurfaceTension_lbfFT = surfaceTension);
        }
    }
    #endregion
    /// <summary>
    /// Called after FluidName is set, both from InitializeCompressibleFluid and from CopyOf. The
    /// saturated engine's GetEngine also refreshes the static liquid and vapor engines that its
    /// two-phase formulas read.
    /// </summary>
    private void SetFluidEngine()
    {
        if (EngineType == FluidEngineType.PiecewiseCurveFit && FluidName == FluidType.R454B)
        {
            Liquid = PiecewiseCurveFitLiquidEngine_R454B.GetEngine();
            Vapor = PiecewiseCurveFitVaporEngine_R454B.GetEngine();
            Saturated = PiecewiseCurveFitSaturatedEngine_R454B.GetEngine();
        }
        else
            throw new NotImplementedException($"Received invalid fluid type ({FluidName}) for piecewise curve fit fluid engine");
    }

    /// <summary>
    /// The concentration argument is not read here; only R454B is accepted, and anything else
    /// throws NotImplementedException.
    /// </summary>
    public void InitialzeFluidPoint(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2)
    {
        // Runs before the fluid type check, so even a rejected call leaves every cache cleared and
        // State Unassigned.
        ResetDependentProperties();
        if (fluidType == FluidType.R454B)
            InitializeCompressibleFluid(fluidType, selectedInputs, input1, input2);
        else
            throw new NotImplementedException($"Received invalid fluid type ({fluidType}) for piecewise curve fit fluid engine");
    }

    private void InitializeCompressibleFluid(FluidType type, FluidPointInputOption options, double input1, double input2)
    {
        FluidName = type;
        // Sub-engines must be bound before the switch, because every option below calls them.
        SetFluidEngine();

        // The meaning of input1 and input2 depends on the option; each case states its own pair.
        switch (options)
        {
            case FluidPointInputOption.PressureAndTemperature:
                mPressure_psia = input1;
                mTemperatureActual_F = input2;
                // The vapor fit gives the dew temperature and the liquid fit the bubble
                // temperature at this pressure; the span between them is the glide.
                double satGasTemp = Vapor!.CalculateSaturationTemperature.Invoke(mPressure_psia.Value);
                double satLiqTemp = Liquid!.CalculateSaturationTemperature.Invoke(mPressure_psia.Value);
                // Throws only when there is almost no glide and the temperature sits on the bubble
                // point. Example: bubble 40.000, dew 40.005, T 40.004 meets both 0.01 tests and
                // throws.
                if (Math.Abs(satLiqTemp - satGasTemp) < 0.01 && Math.Abs(mTemperatureActual_F.Value - satLiqTemp) < 0.01)
                    // This method of solving state cannot work if there is no temperature glide in the refrigerant AND the inputs are somehow creating the exact state the saturation dome is trying to avoid
                    throw new ArgumentException("State cannot be determined with this set of inputs on a refrigerant with no temperature glide.");

                // A temperature exactly at the dew point counts as vapor with Quality 1.
                if (mTemperatureActual_F.Value >= satGasTemp)
                {
                    Quality = 1;
                    State = FluidState.Vapor;
                    mTemperatureSaturation_F = satGasTemp;
                }
                else if (mTemperatureActual_F.Value <= satLiqTemp)
                {
                    State = FluidState.Liquid;
                    mTemperatureSaturation_F = satLiqTemp;
                    Quality = 0;
                }
                else
                {
                    State = FluidState.Saturated;
                    // Quality comes from where T falls between the bubble and dew temperatures. No
                    // saturation temperature is stored, so SaturationTemperature later returns T.
                    Quality = SaturatedEngine.CalculateQuality(satLiqTemp, satGasTemp, mTemperatureActual_F.Value);
                }
                break;
            // Here input1 is the actual temperature and input2 the saturation temperature.
            case FluidPointInputOption.SaturatedTemperatureAndActualTemperature:
                mTemperatureActual_F = input1;
                mTemperatureSaturation_F = input2;
                // Example: actual 70 and saturation 80 gives liquid, with pressure from the liquid
                // fit at 80. Actual 90 gives vapor. Equal values give no phase and throw.
                if (mTemperatureActual_F.Value < mTemperatureSaturation_F)
                {
                    State = FluidState.Liquid;
                    mPressure_psia = Liquid!.CalculatePressure.Invoke(mTemperatureSaturation_F.Value);
                    Quality = 0;
                }
                else if (mTemperatureActual_F.Value > mTemperatureSaturation_F)
                {
                    State = FluidState.Vapor;
                    mPressure_psia = Vapor!.CalculatePressure.Invoke(mTemperatureSaturation_F.Value);
                    Quality = 1;
                }
                else
                    throw new Exception("Not enough information to determine fluid.");
                break;
            case FluidPointInputOption.TemperatureAndEnthalpy:
                // This state determination probably does not work completely. The state determination works well for liquids and vapors because their enthalpy
                // correlations are smooth, if the fidelity for saturated is sufficient this probably works. The problem is it takes more than one state variable
                // to describe the state of a liquid because of the decoupling of pressure and temperature. The problem was if you input a liquid state if there is
                // little correlation between enthalpy and temperature in the liquid region. So you may not know what state you are at without a pressure input.

                mTemperatureActual_F = input1;
                mEnthalpy_btuLBM = input2;
                // Finds the vapor-side saturation pressure at T and the vapor enthalpy there;
                // enthalpy above that marks superheated vapor.
                double vaporPressure = Vapor!.CalculatePressure.Invoke(mTemperatureActual_F.Value);
                double vaporEnthalpyAtSaturation = Vapor!.CalculateEnthalpy.Invoke(vaporPressure, mTemperatureActual_F.Value);

                // Only strictly greater enthalpy counts as vapor; equality falls through to the
                // liquid and two-phase tests.
                if (mEnthalpy_btuLBM > vaporEnthalpyAtSaturation)
                {
                    Quality = 1;
                    State = FluidState.Vapor;
                    // Pressure is solved from T and h, and the dew temperature at that pressure
                    // becomes the saturation temperature.
                    mPressure_psia = Vapor!.CalculatePressureFromTemperatureAndEnthalpy(mTemperatureActual_F.Value, mEnthalpy_btuLBM.Value);
                    mTemperatureSaturation_F = Vapor!.CalculateSaturationTemperature(mPressure_psia.Value);
                }
                else
                {
                    // The same test on the liquid side: liquid-side saturation pressure at T and
                    // the liquid enthalpy there.
                    double liquidPressure = Liquid!.CalculatePressure.Invoke(mTemperatureActual_F.Value);
                    double liquidEnthalpyAtSaturation = Liquid!.CalculateEnthalpy.Invoke(liquidPressure, mTemperatureActual_F.Value);

                    if (mEnthalpy_btuLBM <= liquidEnthalpyAtSaturation)
                    {
                        State = FluidState.Liquid;
                        Quality = 0;
                        // The throw comes after State is set to Liquid, so the object is left
                        // marked liquid.
                        throw new ArgumentException("The requested point is in the liquid phase. The correlation between enthalpy and temperature is nearly constant so the state needs to be defined with pressure and either temperature or enthalpy.");
                    }
                    else
                    {
                        State = FluidState.Saturated;
                        // Quality is the enthalpy's position between the liquid and vapor
                        // saturated enthalpies.
                        Quality = SaturatedEngine.CalculateQuality(liquidEnthalpyAtSaturation, vaporEnthalpyAtSaturation, mEnthalpy_btuLBM.Value);
                        // Pressure is interpolated by Quality between the liquid-side and
                        // vapor-side saturation pressures at T.
                        mPressure_psia = SaturatedEngine.CalculateSaturatedValueLinear(liquidPressure, vaporPressure, Quality);
                    }
                }
                // Entropy and density are cached as NaN so their getters return NaN instead of
                // evaluating fits at this solved point.
                mEntropy_btuLBMR = double.NaN;
                mDensity_lbmFT3 = double.NaN;
                break;
            case FluidPointInputOption.PressureAndEnthalpy:
                {
                    mPressure_psia = input1;
                    mEnthalpy_btuLBM = input2;
                    // Dew temperature and saturated vapor enthalpy at the given pressure set the
                    // vapor boundary.
                    double gasTempTmp = Vapor!.CalculateSaturationTemperature.Invoke(mPressure_psia.Value);
                    double gasEnthalpyAtSat = Vapor!.CalculateEnthalpy.Invoke(mPressure_psia.Value, gasTempTmp);

                    // Enthalpy at or above the saturated vapor value is vapor, with the dew
                    // temperature kept as saturation temperature.
                    if (mEnthalpy_btuLBM.Value >= gasEnthalpyAtSat)
                    {
                        State = FluidState.Vapor;
                        mTemperatureActual_F = Vapor!.CalculateTemperatureFromPressureAndEnthalpy(mPressure_psia.Value, mEnthalpy_btuLBM.Value);
                        mTemperatureSaturation_F = gasTempTmp;
                        Quality = 1;
                    }
                    else
                    {
                        // Bubble temperature and saturated liquid enthalpy at the same pressure
                        // set the liquid boundary.
                        double liqTempTmp = Liquid!.CalculateSaturationTemperature.Invoke(mPressure_psia.Value);
                        double liqEnthalpyAtSat = Liquid!.CalculateEnthalpy.Invoke(mPressure_psia.Value, liqTempTmp);

                        if (mEnthalpy_btuLBM.Value <= liqEnthalpyAtSat)
                        {
                            State = FluidState.Liquid;
                            // Liquid points store no saturation temperature here;
                            // SaturationTemperature later computes it from the liquid fit.
                            mTemperatureActual_F = Liquid!.CalculateTemperatureFromPressureAndEnthalpy(mPressure_psia.Value, mEnthalpy_btuLBM.Value);
                            Quality = 0;
                        }
                        else
                        {
                            State = FluidState.Saturated;
                            // Quality must be known first, because the saturated engine picks the
                            // temperature by interpolating bubble and dew temperatures with it.
                            Quality = SaturatedEngine.CalculateQuality(liqEnthalpyAtSat, gasEnthalpyAtSat, mEnthalpy_btuLBM.Value);
                            mTemperatureActual_F = Saturated!.CalculateTemperatureFromPressureAndEnthalpy(mPressure_psia.Value, mEnthalpy_btuLBM.Value, Quality);
                        }
                    }
                    // Entropy and density are cached as NaN, as in the temperature/enthalpy
                    // option.
                    mEntropy_btuLBMR = double.NaN;
                    mDensity_lbmFT3 = double.NaN;
                    break;
                }
            case FluidPointInputOption.TemperatureAndEntropy:
                {
                    // Here input1 is entropy and input2 is stored as the saturation temperature.
                    mEntropy_btuLBMR = input1;
                    mTemperatureSaturation_F = input2;
                    // Converts the temperature to the vapor-side saturation pressure, then back to
                    // the dew temperature at that pressure, and reads saturated vapor entropy
                    // there.
                    double gasPressureTmp = Vapor!.CalculatePressure.Invoke(mTemperatureSaturation_F.Value);
                    double gasTempTmp = Vapor!.CalculateSaturationTemperature.Invoke(gasPressureTmp);
                    double gasEntropyAtSat = Vapor!.CalculateEntropy.Invoke(gasPressureTmp, gasTempTmp);

                    if (mEntropy_btuLBMR.Value >= gasEntropyAtSat)
                    {
                        State = FluidState.Vapor;
                        mPressure_psia = gasPressureTmp;
                        // Vapor pressure is the saturation pressure found above, and temperature
                        // is solved from that pressure and the entropy.
                        mTemperatureActual_F = Vapor!.CalculateTemperatureFromPressureAndEntropy(gasPressureTmp, mEntropy_btuLBMR.Value);
                        Quality = 1;
                    }
                    else
                    {
                        // The liquid side repeats the same round trip to get the saturated liquid
                        // entropy.
                        double liqPressureTmp = Liquid!.CalculatePressure.Invoke(mTemperatureSaturation_F.Value);
                        double liqTempTmp = Liquid!.CalculateSaturationTemperature.Invoke(liqPressureTmp);
                        double liqEntropyAtSat = Liquid!.CalculateEntropy.Invoke(liqPressureTmp, liqTempTmp);

                        if (mEntropy_btuLBMR.Value <= liqEntropyAtSat)
                        {
                            State = FluidState.Liquid;
                            mPressure_psia = liqPressureTmp;
                            mTemperatureActual_F = Liquid!.CalculateTemperatureFromPressureAndEntropy(liqPressureTmp, mEntropy_btuLBMR.Value);
                            Quality = 0;
                        }
                        else
                        {
                            State = FluidState.Saturated;
                            // Quality from entropy position; pressure is then interpolated between
                            // the two saturation pressures, and temperature follows from that
                            // pressure.
                            Quality = SaturatedEngine.CalculateQuality(liqEntropyAtSat, gasEntropyAtSat, mEntropy_btuLBMR.Value);
                            mPressure_psia = SaturatedEngine.CalculateSaturatedValueLinear(liqPressureTmp, gasPressureTmp, Quality);
                            mTemperatureActual_F = Saturated!.CalculateTemperatureFromPressureAndEntropy(mPressure_psia.Value, mEntropy_btuLBMR.Value, Quality);
                        }
                    }
                    // Enthalpy and density are cached as NaN.
                    mEnthalpy_btuLBM = double.NaN;
                    mDensity_lbmFT3 = double.NaN;
                    break;
                }
            case FluidPointInputOption.PressureAndEntropy:
                {
                    mPressure_psia = input1;
                    mEntropy_btuLBMR = input2;
                    // Dew temperature and saturated vapor entropy at the given pressure bound the
                    // vapor region.
                    double gasTempTmp = Vapor!.CalculateSaturationTemperature.Invoke(mPressure_psia.Value);
                    double gasEntropyAtSat = Vapor!.CalculateEntropy.Invoke(mPressure_psia.Value, gasTempTmp);

                    if (mEntropy_btuLBMR.Value >= gasEntropyAtSat)
                    {
                        State = FluidState.Vapor;
                        mTemperatureActual_F = Vapor!.CalculateTemperatureFromPressureAndEntropy(mPressure_psia.Value, mEntropy_btuLBMR.Value);
                        Quality = 1;
                    }
                    else
                    {
                        // Bubble temperature and saturated liquid entropy bound the liquid region.
                        double liqTempTmp = Liquid!.CalculateSaturationTemperature.Invoke(mPressure_psia.Value);
                        double liqEntropyAtSat = Liquid!.CalculateEntropy.Invoke(mPressure_psia.Value, liqTempTmp);

                        if (mEntropy_btuLBMR.Value <= liqEntropyAtSat)
                        {
                            mTemperatureActual_F = Liquid!.CalculateTemperatureFromPressureAndEntropy(mPressure_psia.Value, mEntropy_btuLBMR.Value);
                            State = FluidState.Liquid;
                            Quality = 0;
                        }
                        else
                        {
                            // Quality is set before the temperature call because that call
                            // interpolates with it.
                            Quality = SaturatedEngine.CalculateQuality(liqEntropyAtSat, gasEntropyAtSat, mEntropy_btuLBMR.Value);
                            mTemperatureActual_F = Saturated!.CalculateTemperatureFromPressureAndEntropy(mPressure_psia.Value, mEntropy_btuLBMR.Value, Quality);
                            State = FluidState.Saturated;
                        }
                    }
                    // Enthalpy and density are cached as NaN.
                    mEnthalpy_btuLBM = double.NaN;
                    mDensity_lbmFT3 = double.NaN;
                    break;
                }
            case FluidPointInputOption.TemperatureAndSaturationRatio:
                {
                    double temp = input1;
                    double satRatio = input2; // unitless [0-1] where 1 is 100% saturated vapor and 0 is 100% saturated liquid

                    // Only exactly 0 or exactly 1 selects a single phase. Any other value,
                    // including one outside 0 to 1 such as 1.5, takes the two-phase branch.
                    if (satRatio == 0)
                    {
                        // Ratio 0 is liquid at the liquid-side saturation pressure for this
                        // temperature.
                        mPressure_psia = Liquid!.CalculatePressure.Invoke(temp);
                        State = FluidState.Liquid;
                    }
                    else if (satRatio == 1)
                    {
                        mPressure_psia = Vapor!.CalculatePressure.Invoke(temp);
                        State = FluidState.Vapor;
                    }
                    else
                    {
                        double liqPressure = Liquid!.CalculatePressure.Invoke(temp);
                        double gasPressure = Vapor!.CalculatePressure.Invoke(temp);
                        // For example, ratio 0.5 lands here and blends the liquid-side and
                        // vapor-side saturation pressures at this temperature.
                        mPressure_psia = SaturatedEngine.CalculateSaturatedValueLinear(liqPressure, gasPressure, satRatio);
                        State = FluidState.Saturated;
                    }

                    // The given temperature is both the actual and the saturation temperature, and
                    // Quality is the ratio itself.
                    mTemperatureActual_F = temp;
                    mTemperatureSaturation_F = temp;
                    Quality = satRatio;
                    break;
                }
            case FluidPointInputOption.PressureAndSaturationRatio:
                {
                    double press = input1;
                    double satRatio = input2; // unitless [0-1] where 1 is 100% saturated vapor and 0 is 100% saturated liquid
                    double temp;

                    // Uses the same exact 0 and 1 tests as the temperature-ratio option.
                    if (satRatio == 0)
                    {
                        State = FluidState.Liquid;
                        temp = Liquid!.CalculateSaturationTemperature.Invoke(press);
                    }
                    else if (satRatio == 1)
                    {
                        State = FluidState.Vapor;
                        temp = Vapor!.CalculateSaturationTemperature.Invoke(press);
                    }
                    else
                    {
                        State = FluidState.Saturated;
                        double gasTemp = Vapor!.CalculateSaturationTemperature.Invoke(press);
                        // The temperature is blended by the ratio between the bubble and dew
                        // temperatures at this pressure.
                        temp = SaturatedEngine.CalculateSaturatedValueLinear(Liquid!.CalculateSaturationTemperature.Invoke(press), gasTemp, satRatio);
                    }
                    mTemperatureSaturation_F = temp;
                    mTemperatureActual_F = temp;
                    mPressure_psia = press;
                    Quality = satRatio;
                    break;
                }
            default:
                // Any option without a case above throws.
                throw new NotImplementedException($"Did not find a method for solving the selected inputs ({options}).");
        }
    }

    /// <summary>
    /// Temperature, pressure and Quality are not cleared here; every option that completes writes
    /// temperature and pressure itself.
    /// </summary>
    private void ResetDependentProperties()
    {
        State = FluidState.Unassigned;
        mConductivityThermal_btuHOURFTR = null;
        mDensity_lbmFT3 = null;
        mSpecificHeat_btuLBMR = null;
        mEnthalpy_btuLBM = null;
        mViscosityDynamic_lbmFTHOUR = null;
        mEntropy_btuLBMR = null;
        mTemperatureSaturation_F = null;
        mPrandtl = null;
        // The critical pressure cache is also cleared, although the getter rebuilds it from the
        // same constant.
        mPressureCritical_psia = null;
        mSurfaceTension_lbfFT = null;
        mTemperatureFreezing_F = null;
    }

    /// <summary>
    /// The copy takes the current cached values, so values computed later on either object do not
    /// appear on the other.
    /// </summary>
    public IFluidEngine CopyOf()
    {
        PiecewiseCurveFitPropertyEngine newInstance = new()
        {
            // Copy properties explicitly
            MassConcentration = MassConcentration,
            VolumetricConcentration = VolumetricConcentration,
            FluidName = FluidName,
            Quality = Quality,
            State = State,
            mConductivityThermal_btuHOURFTR = mConductivityThermal_btuHOURFTR,
            mDensity_lbmFT3 = mDensity_lbmFT3,
            mEnthalpy_btuLBM = mEnthalpy_btuLBM,
            mEntropy_btuLBMR = mEntropy_btuLBMR,
            mPrandtl = mPrandtl,
            mPressure_psia = mPressure_psia,
            mPressureCritical_psia = mPressureCritical_psia,
            mSpecificHeat_btuLBMR = mSpecificHeat_btuLBMR,
            mSurfaceTension_lbfFT = mSurfaceTension_lbfFT,
            mTemperatureActual_F = mTemperatureActual_F,
            mTemperatureFreezing_F = mTemperatureFreezing_F,
            mTemperatureSaturation_F = mTemperatureSaturation_F,
            mViscosityDynamic_lbmFTHOUR = mViscosityDynamic_lbmFTHOUR,
        };
        // Binds new sub-engines on the copy; this throws unless FluidName is R454B.
        newInstance.SetFluidEngine();
        return newInstance;
    }
}
