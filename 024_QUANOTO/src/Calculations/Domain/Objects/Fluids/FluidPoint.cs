/*
 * Models one thermodynamic state point of a refrigerant or a water-based fluid. The factory
 * methods and the constructor pass two inputs to InitialzeFluidPoint. It routes them to the
 * compressible or the water-based initializer, which picks engines through SetEngine, sets State
 * to liquid, vapor, saturated or glycol, and stores whatever pressure, temperature, quality,
 * saturation temperature, enthalpy or entropy it can derive. Other properties are computed on
 * first read by the engine that matches State and are cached in nullable fields. Changing an input
 * through a setter, or calling ResetDependentProperties, clears that cache and sets State to
 * Unassigned. Derived reads then throw until UpdateConditions resolves the point again.
 */
using QUANOTO.Calculations.Domain.Interfaces;
using QUANOTO.Calculations.Domain.Objects.Fluids.Engines;
using QUANOTO.Domain.Interfaces;
using QUANOTO.Domain.Objects;
using QUANOTO.Domain.Objects.Maths;
using QUANOTO.Platform;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
	/// <summary>
	/// A point is resolved once at construction. Later reads of derived properties reuse cached
	/// values until an input changes.
	/// </summary>
	public class FluidPoint : IFluidPoint
	{		
		/// <summary>
		/// Static, so one engine family is shared by every FluidPoint. Changing it affects only the
		/// engines chosen by later SetEngine calls. Existing points keep their engines until one of
		/// their setters or initializers runs again.
		/// </summary>
		private static FluidEngineType _engineType = FluidEngineType.Ees;
		#region Public Properties
		public FluidType FluidType { get; private set; }

		public static FluidEngineType EngineType
		{
			get { return _engineType; }
			set { _engineType = value; }
		}
		private bool Validate { get; set; }
		private double _temperature;
		/// <summary>
		/// Assigning Temperature, Pressure, Quality or VolumetricConcentration through its setter
		/// reselects the engines and wipes State and every cached property. The other inputs are
		/// not recomputed, so a derived read throws until UpdateConditions resolves the point
		/// again.
		/// </summary>
		public double Temperature
		{
			get { return _temperature; }
			set
			{
				_temperature = value;
				SetEngine();
				ResetDependentProperties();
			}
		}
		
		private double _pressure;
		public double Pressure
		{
			get { return _pressure; }
			set
			{
				_pressure = value;
				SetEngine();
				ResetDependentProperties();
			}
		}
		private double _quality;
		public double Quality
		{
			get { return _quality; }
			set
			{
				_quality = value;
				SetEngine();
				ResetDependentProperties();
			}
		}
		private double _volumetricConcentration;
		public double VolumetricConcentration
		{
			get { return _volumetricConcentration; }
			set
			{
				_volumetricConcentration = value; 
				SetEngine();
				ResetDependentProperties();
			}
		}

        /// <summary>
        /// Engine references come from each engine class's static GetEngine. A reference is null
        /// when the current EngineType and FluidType have no engine for that phase. The getters
        /// call whichever engine State selects.
        /// </summary>
        private ILiquidEngine LiquidEngine { get; set; }
        private IVaporEngine VaporEngine { get; set; }
		private ISaturatedEngine SaturatedEngine { get; set; }
		private IGlycolEngine GlycolEngine { get; set; }
		#endregion
		/// <summary>
		/// Chooses engines first by the static EngineType and then by FluidType. The null branches
		/// and the refrigerant branches leave GlycolEngine as it was; only the glycol and methanol
		/// cases assign it.
		/// </summary>
		private void SetEngine()
		{
			switch (EngineType)
			{
				case FluidEngineType.Unassigned:
					{
						LiquidEngine = null;
						VaporEngine = null;
						SaturatedEngine = null;
						break;
					}
				case FluidEngineType.Ees:
					{
						// Under Ees, R410A and R134A get liquid, vapor and saturated engines.
						// Water gets only a liquid engine. The glycols and methanol get only a
						// GlycolEngine.
						switch (FluidType)
						{
							case FluidType.R410A:
								{
									LiquidEngine = EesR410ALiquidEngine.GetEngine();
									VaporEngine = EesR410AVaporEngine.GetEngine();
									SaturatedEngine = EesR410ASaturatedEngine.GetEngine();
									break;
								}
							case FluidType.R134A:
								{
									LiquidEngine = EesR134ALiquidEngine.GetEngine();
									VaporEngine = EesR134AVaporEngine.GetEngine();
									SaturatedEngine = EesR134ASaturatedEngine.GetEngine();
									break;
								}
							case FluidType.Water:
								{
									LiquidEngine = EesWaterLiquidEngine.GetEngine();
									VaporEngine = null;
									SaturatedEngine = null;
									break;
								}
							case FluidType.PropyleneGlycol:
								{
									GlycolEngine = EesPropyleneEngine.GetEngine();
									LiquidEngine = null;
									VaporEngine = null;
									SaturatedEngine = null;
									break;
								}
							case FluidType.EthyleneGlycol:
								{
									GlycolEngine = EesEthyleneEngine.GetEngine();
									LiquidEngine = null;
									VaporEngine = null;
									SaturatedEngine = null;
									break;
								}
							case FluidType.Methanol:
								{
									GlycolEngine = EesMethanolEngine.GetEngine(true);
									LiquidEngine = null;
									VaporEngine = null;
									SaturatedEngine = null;
									break;
								}
							default:
								{
									LiquidEngine = null;
									VaporEngine = null;
									SaturatedEngine = null;
									break;
								}
						}
						break;
					}
				case FluidEngineType.Ecat:
					{
						// Ecat supplies engines for R410A only. Every other fluid type gets null
						// refrigerant engines here.
						switch (FluidType)
						{
							case FluidType.R410A:
								{
									LiquidEngine = EcatR410ALiquidEngine.GetEngine();
									VaporEngine = EcatR410AVaporEngine.GetEngine();
									SaturatedEngine = EcatR410ASaturatedEngine.GetEngine();
									break;
								}
							default:
								{
									LiquidEngine = null;
									VaporEngine = null;
									SaturatedEngine = null;
									break;
								}
						}
						break;
					}
				default:
					{
						LiquidEngine = null;
						VaporEngine = null;
						SaturatedEngine = null;
						break;
					}
			}
		}

		/// <summary>
		/// The cast depends on CompressibleFluidType values matching FluidType values.
		/// Concentration is fixed at 0 for refrigerants.
		/// </summary>
		public static FluidPoint Create(CompressibleFluidType compressibleFluidType, FluidPointInputOption selectedInputs, double input1, double input2)
		{
			return new FluidPoint((FluidType)compressibleFluidType, 0, selectedInputs, input1, input2);
		}
		/// <summary>
		/// The cast depends on WaterType values matching FluidType values. Concentration is taken
		/// as volumetric; it is stored in VolumetricConcentration.
		/// </summary>
		public static FluidPoint Create(WaterType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2)
		{
			return new FluidPoint((FluidType)fluidType, concentration, selectedInputs, input1, input2);
		}
		public static FluidPoint CreateWater(FluidPointInputOption selectInputs, double input1, double input2)
		{
			return Create(WaterType.Water, 0, selectInputs, input1, input2);
		}
		public static FluidPoint CreatePropyleneGlycol(double concentration, FluidPointInputOption selectInputs, double input1, double input2)
		{
			return Create(WaterType.PropyleneGlycol, concentration, selectInputs, input1, input2);
		}
		public static FluidPoint CreateEthyleneGlycol(double concentration, FluidPointInputOption selectInputs, double input1, double input2)
		{
			return Create(WaterType.EthyleneGlycol, concentration, selectInputs, input1, input2);
		}
		public static FluidPoint CreateMethanolGlycol(double concentration, FluidPointInputOption selectInputs, double input1, double input2)
		{
			return Create(WaterType.Methanol, concentration, selectInputs, input1, input2);
		}
		/// <summary>
		/// Every factory method ends here, so each new point is resolved right away. A bad input
		/// combination throws from the constructor.
		/// </summary>
		protected internal FluidPoint(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2)
		{
			InitialzeFluidPoint(fluidType, concentration, selectedInputs, input1, input2);
		}

		/// <summary>
		/// Keeps the current FluidType and VolumetricConcentration and re-solves the point from a
		/// new pair of inputs. The reset first clears any cached values left from the previous
		/// state.
		/// </summary>
		public void UpdateConditions(FluidPointInputOption selectedInputs, double input1, double input2)
		{
			ResetDependentProperties();
			InitialzeFluidPoint(FluidType, VolumetricConcentration, selectedInputs, input1, input2);
		}

		/// <summary>
		/// R22, R12, R404A and R407C are recognised but rejected. Any other unmatched value is also
		/// rejected, so only six fluid types can be constructed.
		/// </summary>
		private void InitialzeFluidPoint(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, double input2)
		{
			switch (fluidType)
			{
				case FluidType.R22:
				case FluidType.R12:
				case FluidType.R404A:
				case FluidType.R407C:
					throw new Exception("Fluid type engine not created.");
				case FluidType.R410A:
				case FluidType.R134A:
					InitializeCompressibleFluid(fluidType, selectedInputs, input1, input2);
					break;
				case FluidType.Water:
				case FluidType.PropyleneGlycol:
				case FluidType.EthyleneGlycol:
				case FluidType.Methanol:
					InitializeWaterBasedFluid(fluidType, concentration, selectedInputs, input1, input2);
					break;
				default:
					throw new Exception("Unknown fluid type.");
			}
		}

		/// <summary>
		/// FluidType and the engines are set before any engine call. Each case writes backing
		/// fields directly because the public setters would reset State and the cache. Values a
		/// case leaves unset, such as SaturationTemperature in several two-phase branches, are
		/// computed lazily by the getters later.
		/// </summary>
		private void InitializeCompressibleFluid(FluidType fluidType, FluidPointInputOption selectedInputs, double input1, double input2)
		{
			FluidType = fluidType;
			SetEngine();
			switch (selectedInputs)
			{
				case FluidPointInputOption.PressureAndTemperature:
				{						
					_pressure = input1;
					_temperature = input2;
					// The vapor engine gives the saturation temperature on the vapor side at this
					// pressure and the liquid engine gives it on the liquid side. Any gap between
					// the two is the glide the classification below uses.
					double saturationVapor = VaporEngine.CalculateSaturationTemperature(Pressure);
					double saturationLiquid = LiquidEngine.CalculateSaturationTemperature(Pressure);
					// With no glide, pressure and temperature near saturation cannot fix quality.
					// Example: liquid side 10.00, vapor side 10.02, temperature 10.03 makes both
					// differences under 0.05, so it throws.
					if (Math.Abs(saturationLiquid - saturationVapor) < .05 && Math.Abs(Temperature - saturationLiquid) < .05)
					{
						throw new ArgumentException("State cannot be determined with this set of inputs on a refrigerant with no temperature glide.");
					}
					
					// At or above the vapor-side temperature the point is vapor. At or below the
					// liquid-side temperature it is liquid. Anything in between lies inside the
					// glide.
					if (Temperature >= saturationVapor)
					{
						_quality = 1.0;
						_saturated = false;
						State = FluidState.Vapor;
						_saturationTemperature = saturationVapor;
					}
					else if (Temperature <= saturationLiquid)
					{
						_saturated = false;
						State = FluidState.Liquid;
						_saturationTemperature = saturationLiquid;
						_quality = 0.0;
					}
					else
					{
						_saturated = true;
						State = FluidState.Saturated;
						// Quality runs from 0 at the liquid-side temperature to 1 at the
						// vapor-side temperature. With linear interpolation, a liquid side of 5, a
						// vapor side of 7 and a temperature of 6 give a quality of 0.5.
						_quality = Solvers.LinearInterpolation(saturationLiquid, y1: 0, saturationVapor, y2: 1.0, _temperature);
					}
				}
					break;
				case FluidPointInputOption.TemperatureAndSaturationTemperature:
					_temperature = input1;
					_saturationTemperature = input2;

					// Below saturation the point is treated as liquid, and its pressure is the
					// liquid-side pressure at the saturation temperature. Above saturation it is
					// vapor, and its pressure comes from the vapor engine.
					if (Temperature < SaturationTemperature)
					{
						_saturated = false;
						State = FluidState.Liquid;
						_pressure = LiquidEngine.CalculatePressure(SaturationTemperature);
						_quality = 0;
					}
					else if (Temperature > SaturationTemperature)
					{
						_saturated = false;
						State = FluidState.Vapor;
						_pressure = VaporEngine.CalculatePressure(SaturationTemperature);
						_quality = 1;
					}
					else
					{
						_saturated = true;
						State = FluidState.Saturated;
						// Equal temperatures leave quality undetermined. State and _saturated are
						// set before the throw, so a caller that catches the exception holds a
						// partly filled point.
						throw new ArgumentException("Not enough information to determine fluid properties.");
					}
					break;
				// The input temperature is taken as the liquid-side saturation temperature. The
				// width of the glide at that pressure scales the pressure guess. Example:
				// temperature 10, vapor side 12 at that pressure, range 2, quality 0.5 gives a
				// guess of 10 - 0.5 × 2 = 9, and the pressure is the liquid-side pressure at 9.
				// With no glide the range is 0 and the pressure stays at the liquid-side pressure
				// at 10.
				case FluidPointInputOption.TemperatureAndQuality:
					_temperature = input1;
					_saturationTemperature = input1;
					_quality = input2;
					_saturated = true;
					State = FluidState.Saturated;
					double pressureLowerBound = LiquidEngine.CalculatePressure(SaturationTemperature);
					double saturationTemperatureUpperBound = VaporEngine.CalculateSaturationTemperature(pressureLowerBound);
					double saturationTemperatureRange = saturationTemperatureUpperBound - SaturationTemperature;
					double guessSaturationTemperature = SaturationTemperature - _quality * saturationTemperatureRange;
					_pressure = LiquidEngine.CalculatePressure(guessSaturationTemperature);
					break;
				// This case uses the Temperature setter, which resets State and the cache, so
				// _enthalpy must be assigned after it or it would be cleared. Only the vapor side
				// is resolved here.
				case FluidPointInputOption.TemperatureAndEnthalpy:
					Temperature = input1;
					_enthalpy = input2;
					double validateVaporPressure = VaporEngine.CalculatePressureFromTemperatureAndEnthalpy(Temperature, Enthalpy);
					double validateVaporSaturationTemperature = VaporEngine.CalculateSaturationTemperature(validateVaporPressure);
					if (Temperature >= validateVaporSaturationTemperature)
					{
						_quality = 1;
						_saturated = false;
						State = FluidState.Vapor;
						_pressure = validateVaporPressure;
						_saturationTemperature = validateVaporSaturationTemperature;
					}
					else
					{
						throw new NotImplementedException("Missing engine calculations to determine state.");
					}
					break;
				case FluidPointInputOption.PressureAndEnthalpy:
					_pressure = input1;
					_enthalpy = input2;
					// The saturated vapor enthalpy at this pressure is the upper boundary. Any
					// enthalpy at or above it is vapor, and its temperature comes from the vapor
					// engine.
					double pressureSaturationTemperature = VaporEngine.CalculateSaturationTemperature(Pressure);
					double pressureEnthalpyVapor = VaporEngine.CalculateEnthalpy(Pressure, pressureSaturationTemperature);
					if (Enthalpy >= pressureEnthalpyVapor)
					{
						_saturated = false;
						State = FluidState.Vapor;
						_temperature = VaporEngine.CalculateTemperatureFromPressureAndEnthalpy(Pressure, Enthalpy);
						_saturationTemperature = pressureSaturationTemperature;
						_quality = 1.0;
					}
					else
					{
						//First get values at saturated liquid
						double pressureSaturatedLiquidSaturationTemperature = 
							LiquidEngine.CalculateSaturationTemperature(Pressure);
						double pressureEnthalpySaturatedLiquidSaturatedLiquid = 
							LiquidEngine.CalculateEnthalpy(Pressure, pressureSaturatedLiquidSaturationTemperature);
						//if current enthalpy is less than saturated liquid, then it must be liquid.
						if (Enthalpy <= pressureEnthalpySaturatedLiquidSaturatedLiquid)
						{
							_saturated = false;
							State = FluidState.Liquid;
							_temperature = LiquidEngine.CalculateTemperatureFromPressureAndEnthalpy(Pressure, Enthalpy);
							_quality = 0.0;
						}
						else
						{
							//it is saturated.
							_saturated = true;
							State = FluidState.Saturated;
							// Quality runs from 0 at the saturated liquid enthalpy to 1 at the
							// saturated vapor enthalpy. Example, with linear interpolation: 250
							// and 420 as bounds and an enthalpy of 335 give a quality of 0.5. The
							// saturated engine then takes that quality to find the temperature.
							_quality = Solvers.LinearInterpolation(pressureEnthalpySaturatedLiquidSaturatedLiquid, y1: 0, pressureEnthalpyVapor, y2: 1.0, Enthalpy);
							_temperature = SaturatedEngine.CalculateTemperatureFromPressureAndEnthalpy(Pressure, Enthalpy, Quality);
						}
					}
					break;
				case FluidPointInputOption.EntropyAndSaturationTemperature:
					_entropy = input1;
					_saturationTemperature = input2;
					// The vapor pressure is found at the given saturation temperature and
					// converted back to a saturation temperature before the vapor-side boundary
					// entropy is evaluated. The liquid side below follows the same steps with the
					// liquid engine.
					double saturationEntropyVaporPressure = VaporEngine.CalculatePressure(SaturationTemperature);
					double saturationEntropyVaporSaturationTemperature = VaporEngine.CalculateSaturationTemperature(saturationEntropyVaporPressure);
					double saturationEntropyVaporEntropy =
						VaporEngine.CalculateEntropy(saturationEntropyVaporPressure, saturationEntropyVaporSaturationTemperature);
					if (Entropy >= saturationEntropyVaporEntropy)
					{
						_saturated = false;
						State = FluidState.Vapor;
						_pressure = saturationEntropyVaporPressure;
						_temperature = VaporEngine.CalculateTemperatureFromPressureAndEntropy(saturationEntropyVaporPressure, Entropy);
						_quality = 1.0;
					}
					else
					{
						double saturationEntropyLiquidPressure = LiquidEngine.CalculatePressure(SaturationTemperature);
						double saturationEntropyLiquidSaturationTemperature = LiquidEngine.CalculateSaturationTemperature(saturationEntropyLiquidPressure);
						double saturationEntropyLiquidEntropy = 
							LiquidEngine.CalculateEntropy(saturationEntropyLiquidPressure, saturationEntropyLiquidSaturationTemperature);
						if (Entropy <= saturationEntropyLiquidEntropy)
						{
							_saturated = false;
							State = FluidState.Liquid;
							_pressure = saturationEntropyLiquidPressure;
							_temperature = LiquidEngine.CalculateTemperatureFromPressureAndEntropy(saturationEntropyLiquidPressure, Entropy);
							_quality = 0.0;
						}
						else
						{
							_saturated = true;
							State = FluidState.Saturated;
							// Quality comes from entropy between the liquid and vapor boundaries.
							// Pressure is then interpolated against quality between the two
							// boundary pressures. Example: pressures 1000 and 980 at quality 0.25
							// give 995 under linear interpolation.
							_quality = Solvers.LinearInterpolation(saturationEntropyLiquidEntropy, y1: 0.0, saturationEntropyVaporEntropy, y2: 1.0, Entropy);
							_pressure = Solvers.LinearInterpolation(x1: 0.0, saturationEntropyLiquidPressure, x2: 1.0, saturationEntropyVaporPressure, _quality);
							_temperature = SaturatedEngine.CalculateTemperatureFromPressureAndEntropy(Pressure, Entropy, Quality);
						}
					}
					break;
				// Works like PressureAndEnthalpy but uses entropy as the second coordinate. No
				// branch stores SaturationTemperature, so it is computed on first read from the
				// resolved State.
				case FluidPointInputOption.PressureAndEntropy:
					_pressure = input1;
					_entropy = input2;
					double pressureEntropyVaporSaturationTemperature = VaporEngine.CalculateSaturationTemperature(Pressure);
					double pressureEntropyVaporEntropy = VaporEngine.CalculateEntropy(Pressure, pressureEntropyVaporSaturationTemperature);
					if (Entropy >= pressureEntropyVaporEntropy)
					{
						_saturated = false;
						State = FluidState.Vapor;
						_temperature = VaporEngine.CalculateTemperatureFromPressureAndEntropy(Pressure, Entropy);
						_quality = 1.0;
					}
					else
					{
						double pressureEntropyLiquidSaturationTemperature = LiquidEngine.CalculateSaturationTemperature(Pressure);
						double pressureEntropyLiquidEntropy = LiquidEngine.CalculateEntropy(Pressure, pressureEntropyLiquidSaturationTemperature);
						if (Entropy <= pressureEntropyLiquidEntropy)
						{							
							_saturated = false;
							State = FluidState.Liquid;
							_temperature = LiquidEngine.CalculateTemperatureFromPressureAndEntropy(Pressure, Entropy);
							_quality = 0.0;
						}
						else
						{							
							State = FluidState.Saturated;
							_quality = Solvers.LinearInterpolation(pressureEntropyLiquidEntropy, y1: 0.0, pressureEntropyVaporEntropy, y2: 1.0, Entropy);							
							_temperature = SaturatedEngine.CalculateTemperatureFromPressureAndEntropy(Pressure, Entropy, Quality);
							_saturated = true;
						}
					}
					break;
				// The saturated engine gives the saturation temperature for this pressure and
				// quality, and that value is also used as the point's temperature.
				case FluidPointInputOption.PressureAndQuality:
					_pressure = input1;
					_quality = input2;
					_saturationTemperature = SaturatedEngine.CalculateSaturationTemperature(Pressure, Quality);					
					_temperature = SaturationTemperature;
					_saturated = true;
					State = FluidState.Saturated;
					break;
				default:
					throw new ArgumentException("Did not find a method for solving the selected inputs.");
			}
		}

		
		/// <summary>
		/// Concentration is written to the backing field, not through the setter, which would reset
		/// State. Quality and the refrigerant-only values stay unset.
		/// </summary>
		private void InitializeWaterBasedFluid(FluidType fluidType, double concentration, FluidPointInputOption selectedInputs, double input1, 
			double input2)
		{
			FluidType = fluidType;
			SetEngine();
			_volumetricConcentration = concentration;
			_saturated = false;
			// Glycol fluids, and any positive concentration, route properties through
			// GlycolEngine. Water at zero concentration is treated as plain liquid, so it uses
			// LiquidEngine, which SetEngine provides only for Water.
			State = concentration > 0 || fluidType != FluidType.Water ? FluidState.Glycol : FluidState.Liquid;
			// Pressure and temperature are the only supported inputs for water-based fluids. All
			// other options throw after the fluid type, engines and State have already been
			// assigned.
			switch (selectedInputs)
			{
				case FluidPointInputOption.PressureAndTemperature:
				{					
					_pressure = input1;
					_temperature = input2;
				}
					break;
				default:
					throw new ArgumentException("Selected inputs not handled by engine.");
			}
		}		

		/// <summary>
		/// Every derived getter branches on State. Unassigned, the value after a reset, makes them
		/// throw.
		/// </summary>
		public FluidState State { get; private set; }

		/// <summary>
		/// Null means no initializer has classified the point yet, and reading Saturated then
		/// throws.
		/// </summary>
		private bool? _saturated;
		public bool Saturated
		{
			get
			{
				if (!_saturated.HasValue)
				{
					throw new ArgumentException("This property should have been set.");
				}
				return _saturated.Value;
			}
		}

		private double? _conductivity;
		public double Conductivity
		{
			get {
				// Lazy cache: the first read computes the value with the engine for the current
				// State and stores it, and later reads return the stored value. The same pattern
				// is used by every derived property below.
				if (_conductivity.HasValue)
					return _conductivity.Value;
				switch (State)
				{
					case FluidState.Saturated:
						_conductivity = SaturatedEngine.CalculateConductivity(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_conductivity = LiquidEngine.CalculateConductivity(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_conductivity = VaporEngine.CalculateConductivity(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						// The glycol branch needs MassConcentration, so reading this property can
						// also compute and cache the mass concentration first.
						_conductivity = GlycolEngine.CalculateConductivity(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid state.");
				}
				return _conductivity.Value;
			}
		}
		private double? _density;
		public double Density
		{
			get	{
				if (_density.HasValue)
					return _density.Value;
				switch (State)
				{
					case FluidState.Saturated:
						_density = SaturatedEngine.CalculateDensity(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_density = LiquidEngine.CalculateDensity(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_density = VaporEngine.CalculateDensity(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						_density = GlycolEngine.CalculateDensity(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid type.");
				}
				return _density.Value;
			}
		}
		private double? _specificHeat;
		public double SpecificHeat
		{
			get
			{
				if (_specificHeat.HasValue)
					return _specificHeat.Value;
				switch (State)
				{
					case FluidState.Saturated:
						_specificHeat = SaturatedEngine.CalculateSpecificHeat(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_specificHeat = LiquidEngine.CalculateSpecificHeat(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_specificHeat = VaporEngine.CalculateSpecificHeat(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						_specificHeat = GlycolEngine.CalculateSpecificHeat(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid type.");
				}
				return _specificHeat.Value;
			}
		}		
		private double? _enthalpy;
		public double Enthalpy
		{
			get	{
				// After a PressureAndEnthalpy or TemperatureAndEnthalpy initialization this cache
				// already holds the input enthalpy. The engine is then not consulted.
				if (_enthalpy.HasValue)
					return _enthalpy.Value;
				switch (State)
				{
					case FluidState.Saturated:
						_enthalpy = SaturatedEngine.CalculateEnthalpy(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_enthalpy = LiquidEngine.CalculateEnthalpy(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_enthalpy = VaporEngine.CalculateEnthalpy(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						_enthalpy = GlycolEngine.CalculateEnthalpy(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid type.");
				}
				return _enthalpy.Value;
			}
		}
		private double? _viscosity;
		public double Viscosity
		{
			get
			{
				if (_viscosity.HasValue)
					return _viscosity.Value;
				switch (State)
				{
					case FluidState.Saturated:
						_viscosity = SaturatedEngine.CalculateViscosity(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_viscosity = LiquidEngine.CalculateViscosity(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_viscosity = VaporEngine.CalculateViscosity(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						_viscosity = GlycolEngine.CalculateViscosity(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid type.");
				}
				return _viscosity.Value;
			}
		}		

		private double? _entropy;
		public double Entropy
		{
			get
			{
				if (_entropy.HasValue)
					return _entropy.Value;
				// Entropy is available only for saturated, liquid and vapor points. Glycol points
				// throw. An entropy input from initialization is returned straight from the cache.
				switch (State)
				{
					case FluidState.Saturated:
						_entropy = SaturatedEngine.CalculateEntropy(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_entropy = LiquidEngine.CalculateEntropy(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_entropy = VaporEngine.CalculateEntropy(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
				}
				return _entropy.Value;
			}
		}
		
		private double? _saturationTemperature;
		public double SaturationTemperature
		{
			get
			{
				if (_saturationTemperature.HasValue)
					return _saturationTemperature.Value;
				// In two-phase branches that leave this unset, the saturated engine computes it
				// from pressure and quality on first read.
				switch (State)
				{
					case FluidState.Saturated:
						_saturationTemperature = SaturatedEngine.CalculateSaturationTemperature(Pressure, Quality);
						break;
					case FluidState.Liquid:
						_saturationTemperature = LiquidEngine.CalculateSaturationTemperature(Pressure);
						break;
					case FluidState.Vapor:
						_saturationTemperature = VaporEngine.CalculateSaturationTemperature(Pressure);
						break;
					case FluidState.Glycol:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid state.");
				}
				return _saturationTemperature.Value;
			}
		}
		
		private double? _freezingTemperature;
		public double FreezingTemperature
		{
			get
			{
				if (_freezingTemperature.HasValue)
					return _freezingTemperature.Value;
				// Freezing temperature is defined only for plain liquid and glycol states.
				// Refrigerant states throw.
				switch (State)
				{
					case FluidState.Saturated:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Liquid:
						_freezingTemperature = LiquidEngine.CalculateFreezingTemperature(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Glycol:
						// If no glycol engine was assigned, the propylene glycol engine is used
						// and kept for later reads.
						GlycolEngine = GlycolEngine ?? EesPropyleneEngine.GetEngine();
						_freezingTemperature = GlycolEngine.CalculateFreezingTemperature(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid state.");
				}
				return _freezingTemperature.Value;
			}
		}
		
		private double? _prandtl;
		public double Prandtl
		{
			get
			{
				if (_prandtl.HasValue)
					return _prandtl.Value;
				switch (State)
				{
					case FluidState.Saturated:
						_prandtl = SaturatedEngine.CalculatePrandtl(Pressure, Temperature, Quality);
						break;
					case FluidState.Liquid:
						_prandtl = LiquidEngine.CalculatePrandtl(Pressure, Temperature);
						break;
					case FluidState.Vapor:
						_prandtl = VaporEngine.CalculatePrandtl(Pressure, Temperature);
						break;
					case FluidState.Glycol:
						_prandtl = GlycolEngine.CalculatePrandtl(Pressure, Temperature, MassConcentration);
						break;
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid state.");
				}
				return _prandtl.Value;
			}
		}		
		
		private double? _surfaceTension;
		public double SurfaceTension
		{
			get
			{
				if (_surfaceTension.HasValue)
					return _surfaceTension.Value;
				switch (State)
				{
					case FluidState.Saturated:
						// Surface tension depends only on temperature for liquid and saturated
						// points. The vapor engine takes no arguments.
						_surfaceTension = SaturatedEngine.CalculateSurfaceTension(Temperature);
						break;
					case FluidState.Liquid:
						_surfaceTension = LiquidEngine.CalculateSurfaceTension(Temperature);
						break;
					case FluidState.Vapor:
						_surfaceTension = VaporEngine.CalculateSurfaceTension();
						break;
					case FluidState.Glycol:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid state.");
				}
				return _surfaceTension.Value;
			}
		}
		
		private double? _massConcentration;
		public double MassConcentration
		{
			get
			{
				if (_massConcentration.HasValue)
					return _massConcentration.Value;
				// Plain liquid water, as resolved by the water-based initializer at zero
				// concentration, has a mass concentration of 0. Glycol points convert the
				// volumetric concentration through the glycol engine, falling back to the
				// propylene engine when none is assigned.
				switch (State)
				{
					case FluidState.Saturated:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Liquid:
						_massConcentration = 0;
						break;
					case FluidState.Glycol:
						GlycolEngine = GlycolEngine ?? EesPropyleneEngine.GetEngine();
						_massConcentration = GlycolEngine.CalculateMassConcentration(Pressure, Temperature, VolumetricConcentration);
						break;
					case FluidState.Vapor:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					case FluidState.Unassigned:
						throw new NullReferenceException("Calculation engine not set for fluid state and property.");
					default:
						throw new NullReferenceException("Unknown fluid state.");
				}
				return _massConcentration.Value;
			}
		}
		
		#region Shallow Copy
		#region Resets
		/// <summary>
		/// Clears State, _saturated and every cached derived value. The inputs and the engine
		/// references are left as they are. Until an initializer runs again, reading Saturated or
		/// any derived property throws.
		/// </summary>
		public void ResetDependentProperties()
		{
			State = FluidState.Unassigned;
			_saturated = null;
			_conductivity = null;
			_density = null;
			_specificHeat = null;
			_enthalpy = null;
			_viscosity = null;
			_entropy = null;
			_saturationTemperature = null;
			_prandtl = null;
			_surfaceTension = null;
			_freezingTemperature = null;
			_massConcentration = null;
		}
		#endregion
		/// <summary>
		/// MemberwiseClone copies the input fields, State, the cached nullable values and the
		/// engine references, so the copy starts with the same resolved point. Later changes to one
		/// point's fields do not affect the other.
		/// </summary>
		public FluidPoint ShallowCopy()
		{
			return (FluidPoint)MemberwiseClone();
		}
		#endregion
	}
}
