/*
 * Pairs a FluidPoint with a mass flow in lbm/h and a volumetric flow in gpm, and exposes the
 * point's properties unchanged along with both flows in several units. UpdateFlowRates takes one
 * flow and derives the other from the point's current density, so the two rates match the density
 * at the moment of that call. UpdateConditions changes the point but leaves both rates alone.
 * MixTwoFluidStreamPoints combines two streams into a new one by mass-weighted averaging, and
 * ConvertToOutput copies a subset of the values into a Domain.FluidStreamOutput.
 */
namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    public class FluidStreamPoint
    {
        /// <summary>
        /// Every fluid property below reads through this object; CopyOf swaps in a new one so a
        /// copy does not share it.
        /// </summary>
        private FluidPoint fluidPoint;

        /// <summary>
        /// This property and the ones after it, down to PressureCritical, return the wrapped
        /// FluidPoint's values unchanged.
        /// </summary>
        public FluidState State
        {
            get
            {
                return fluidPoint.State;
            }
        }

        public double Temperature
        {
            get
            {
                return fluidPoint.Temperature;
            }
        }
        public double Temperature_F
        {
            get
            {
                return fluidPoint.Temperature_F;
            }
        }
        public double Temperature_C
        {
            get
            {
                return fluidPoint.Temperature_C;
            }
        }
        public double Temperature_K
        {
            get
            {
                return fluidPoint.Temperature_K;
            }
        }
        public double Temperature_R
        {
            get
            {
                return fluidPoint.Temperature_R;
            }
        }

        public double Pressure
        {
            get
            {
                return fluidPoint.Pressure;
            }
        }
        public double Pressure_psia
        {
            get
            {
                return fluidPoint.Pressure_psia;
            }
        }
        public double Pressure_Pa
        {
            get
            {
                return fluidPoint.Pressure_Pa;
            }
        }
        public double Pressure_kPa
        {
            get
            {
                return fluidPoint.Pressure_kPa;
            }
        }
        public double Pressure_MPa
        {
            get
            {
                return fluidPoint.Pressure_MPa;
            }
        }

        public double Quality
        {
            get
            {
                return fluidPoint.Quality;
            }
        }

        public double Conductivity
        {
            get
            {
                return fluidPoint.Conductivity;
            }
        }
        public double ConductivityThermal_btuHOURFTR
        {
            get
            {
                return fluidPoint.ConductivityThermal_btuHOURFTR;
            }
        }
        public double ConductivityThermal_wMK
        {
            get
            {
                return fluidPoint.ConductivityThermal_wMK;
            }
        }

        public double Density
        {
            get
            {
                return fluidPoint.Density;
            }
        }
        public double Density_lbmFT3
        {
            get
            {
                return fluidPoint.Density_lbmFT3;
            }
        }

        public double Density_kgM3
        {
            get
            {
                return fluidPoint.Density_kgM3;
            }
        }

        public double SpecificHeat
        {
            get
            {
                return fluidPoint.SpecificHeat;
            }
        }
        public double SpecificHeat_btuLBMR
        {
            get
            {
                return fluidPoint.SpecificHeat_btuLBMR;
            }
        }
        public double SpecificHeat_jKGK
        {
            get
            {
                return fluidPoint.SpecificHeat_jKGK;
            }
        }

        public double Enthalpy
        {
            get
            {
                return fluidPoint.Enthalpy;
            }
        }
        public double Enthalpy_btuLBM
        {
            get
            {
                return fluidPoint.Enthalpy_btuLBM;
            }
        }
        public double Enthalpy_jKG
        {
            get
            {
                return fluidPoint.Enthalpy_jKG;
            }
        }

        public double Viscosity
        {
            get
            {
                return fluidPoint.Viscosity;
            }
        }
        public double ViscosityDynamic_lbmFTHOUR
        {
            get
            {
                return fluidPoint.ViscosityDynamic_lbmFTHOUR;
            }
        }
        public double ViscosityDynamic_Pas
        {
            get
            {
                return fluidPoint.ViscosityDynamic_Pas;
            }
        }

        public double Entropy
        {
            get
            {
                return fluidPoint.Entropy;
            }
        }
        public double Entropy_btuLBMR
        {
            get
            {
                return fluidPoint.Entropy_btuLBMR;
            }
        }
        public double Entropy_jKGK
        {
            get
            {
                return fluidPoint.Entropy_jKGK;
            }
        }

        public double SaturationTemperature
        {
            get
            {
                return fluidPoint.SaturationTemperature;
            }
        }
        public double SaturationTemperature_F
        {
            get
            {
                return fluidPoint.SaturationTemperature_F;
            }
        }
        public double SaturationTemperature_C
        {
            get
            {
                return fluidPoint.SaturationTemperature_C;
            }
        }
        public double SaturationTemperature_K
        {
            get
            {
                return fluidPoint.SaturationTemperature_K;
            }
        }
        public double SaturationTemperature_R
        {
            get
            {
                return fluidPoint.SaturationTemperature_R;
            }
        }
        public double Prandtl
        {
            get
            {
                return fluidPoint.Prandtl;
            }
        }
        public Domain.Enum.FluidType FluidName
        {
            get
            {
                return fluidPoint.FluidName;
            }
        }
        public double MassConcentration
        {
            get
            {
                return fluidPoint.MassConcentration;
            }
        }
        public double VolumetricConcentration
        {
            get
            {
                return fluidPoint.VolumetricConcentration;
            }
        }
        public bool Saturated 
        {
            get 
            {
                return fluidPoint.Saturated;
            }
        }
        public double SurfaceTension
        {
            get
            {
                return fluidPoint.SurfaceTension;
            }
        }
        public double FreezingTemperature
        {
            get
            {
                return fluidPoint.FreezingTemperature;
            }
        }
        public double FreezingTemperature_F
        {
            get
            {
                return fluidPoint.FreezingTemperature_F;
            }
        }
        public double FreezingTemperature_C
        {
            get
            {
                return fluidPoint.FreezingTemperature_C;
            }
        }
        public double FreezingTemperature_K
        {
            get
            {
                return fluidPoint.FreezingTemperature_K;
            }
        }
        public double FreezingTemperature_R
        {
            get
            {
                return fluidPoint.FreezingTemperature_R;
            }
        }
        public double PressureCritical
        {
            get
            {
                return fluidPoint.PressureCritical;
            }
        }
        /// <summary>
        /// Set only by UpdateFlowRates; the mass-flow unit variants below are derived from it.
        /// </summary>
        public double MassFlowRatePoundsPerHour { get; private set; }
        public double FlowRateMass_lbmHOUR
        {
            get
            {
                return MassFlowRatePoundsPerHour;
            }
        }
        /// <summary>
        /// Converted on each read, so it follows every UpdateFlowRates call without being stored.
        /// </summary>
        public double FlowRateMass_kgSEC
        {
            get
            {
                return UnitConversions.Convert_LBMHOURtoKGSEC(MassFlowRatePoundsPerHour);
            }
        }
        public double FlowRateMass_kgHOUR
        {
            get
            {
                return UnitConversions.Convert_LBMHOURtoKGHOUR(MassFlowRatePoundsPerHour);
            }
        }
        /// <summary>
        /// Set only by UpdateFlowRates; VolumetricFlowRate_gpm and VolumetricFlowRate_galMIN both
        /// return it unchanged.
        /// </summary>
        public double VolumetricFlowRateGallonsPerMinute { get; private set; }
        public double VolumetricFlowRate_gpm
        {
            get
            {
                return VolumetricFlowRateGallonsPerMinute;
            }
        }
        public double VolumetricFlowRate_galMIN
        {
            get
            {
                return VolumetricFlowRateGallonsPerMinute;
            }
        }
        /// <summary>
        /// These variants are converted from the stored gpm value on each read.
        /// </summary>
        public double VolumetricFlowRate_ft3MIN
        {
            get
            {
                return UnitConversions.Convert_GPMtoFT3MIN(VolumetricFlowRateGallonsPerMinute);
            }
        }
        public double VolumetricFlowRate_m3SEC
        {
            get
            {
                return UnitConversions.Convert_GPMtoM3SEC(VolumetricFlowRateGallonsPerMinute);
            }
        }
        public double VolumetricFlowRate_lSEC
        {
            get
            {
                return UnitConversions.Convert_GPMtoLSEC(VolumetricFlowRateGallonsPerMinute);
            }
        }

        /// <summary>
        /// The default point is WaterPropyleneGlycol60_40 (40 % glycol) at pressure 14 and
        /// temperature 55. Its flow is zero, which makes both rates 0.
        /// </summary>
        public FluidStreamPoint()
        {
            // Must exist before UpdateFlowRates runs, because that call reads Density from this
            // point; no engine type is passed, so the default engine is used.
            fluidPoint = new FluidPoint(Domain.Enum.FluidType.WaterPropyleneGlycol60_40, Domain.FluidPointInputOption.TemperatureAndPressure, 14, 55);

            UpdateFlowRates(Domain.FluidStreamFlowInputOption.MassFlow, 0);
        }
        /// <summary>
        /// Builds the point first and sets the flows second, since deriving the second flow needs
        /// the point's density.
        /// </summary>
        public FluidStreamPoint(Domain.FluidStreamFlowInputOption selectedFlowInputs, double flowInput, Domain.Enum.FluidType fluidType, double concentration, Domain.FluidPointInputOption selectedInputs, double input1, double input2)
        {
            fluidPoint = new FluidPoint(fluidType, concentration, selectedInputs, input1, input2);

            UpdateFlowRates(selectedFlowInputs, flowInput);
        }
        /// <summary>
        /// Delegates to the constructor above with a concentration of 0.
        /// </summary>
        public FluidStreamPoint(Domain.FluidStreamFlowInputOption selectedFlowInputs, double flowInput, Domain.Enum.FluidType fluidType, Domain.FluidPointInputOption selectedInputs, double input1, double input2)
            : this(selectedFlowInputs, flowInput, fluidType, 0, selectedInputs, input1, input2)
        {

        }

        /// <summary>
        /// Changes only the fluid point; both stored flow rates keep their values, so call
        /// UpdateFlowRates afterwards if the derived rate should follow the new density.
        /// </summary>
        public void UpdateConditions(Domain.FluidPointInputOption selectedInputs, double input1, double input2)
        {
            fluidPoint.UpdateConditions(selectedInputs, input1, input2);
        }

        /// <summary>
        /// Stores the given flow and derives the other from the current Density in lbm/ft3. Any
        /// FluidStreamFlowInputOption value other than the two handled leaves both rates unchanged.
        /// </summary>
        public void UpdateFlowRates(Domain.FluidStreamFlowInputOption selectedFlowInputs, double flowInput)
        {
            switch (selectedFlowInputs)
            {
                case Domain.FluidStreamFlowInputOption.MassFlow:
                    MassFlowRatePoundsPerHour = flowInput;
                    // lbm/h ÷ lbm/ft3 gives ft3/h; multiplying by gallons per cubic foot gives
                    // gal/h, and dividing by 60 gives gpm. Example: 500 lbm/h at 62.4 lbm/ft3 is
                    // 8.013 ft3/h, 59.94 gal/h, about 0.999 gpm. A zero density yields infinity or
                    // NaN rather than an exception.
                    VolumetricFlowRateGallonsPerMinute = flowInput / Density * 7.48051948051948 / 60.0;

                    break;
                case Domain.FluidStreamFlowInputOption.VolumetricFlow:
                    VolumetricFlowRateGallonsPerMinute = flowInput;
                    // Inverse of the mass case: gpm × lbm/ft3 × cubic feet per gallon gives
                    // lbm/min, and dividing by 1/60 multiplies by 60 to give lbm/h. Example: 1 gpm
                    // at 62.4 lbm/ft3 is 8.342 lbm/min, about 500.5 lbm/h.
                    MassFlowRatePoundsPerHour = flowInput * Density * 0.13368055555555555 / 0.016666666666666666;
                    break;
            }
        }

        public FluidStreamPoint CopyOf()
        {
            // The shallow copy carries both flow rates; the next line gives the copy its own
            // FluidPoint object so the two streams do not hold the same one.
            FluidStreamPoint copy = (FluidStreamPoint)this.MemberwiseClone();
            copy.fluidPoint = fluidPoint.CopyOf();

            return copy;
        }
        /// <summary>
        /// Returns a new FluidPoint built by FluidPoint.CopyOf rather than the wrapped object
        /// itself.
        /// </summary>
        public FluidPoint CopyOfFluidPoint()
        {
            return fluidPoint.CopyOf();
        }

        /// <summary>
        /// Mixes two streams by mass-weighted averaging; a null on either side returns a copy of
        /// the other stream instead. The mixed stream takes input1's fluid type and volumetric
        /// concentration, and input2's fluid is not compared with it.
        /// </summary>
        public static FluidStreamPoint MixTwoFluidStreamPoints(FluidStreamPoint? input1, FluidStreamPoint? input2)
        {
            if (input1 == null)
            {
                return input2.CopyOf();
            }
            else if (input2 == null)
            {
                return input1.CopyOf();
            }
            // The mix is rejected only when neither stream has a positive mass flow.
            if (input1.MassFlowRatePoundsPerHour <= 0 && input2.MassFlowRatePoundsPerHour <= 0)
            {
                throw new Exception($"Received invalid mass flow for mixing fluid stream points (at least one mass flow rate value must be positive). Point 1: {ExceptionHelper.FormatValue_lbmHOUR(input1.MassFlowRatePoundsPerHour)}, Point 2: {ExceptionHelper.FormatValue_lbmHOUR(input2.MassFlowRatePoundsPerHour)}");
            }
            else
            {
                double regainedMassFlowRate;
                double regainedEnthalpy;
                double regainedTemperature;
                double regainedPressure;

                // Each average below weights a stream by its mass flow. Example: 100 lbm/h at 50
                // °F and 300 lbm/h at 70 °F give 400 lbm/h and (5000 + 21000) / 400 = 65 °F;
                // enthalpy and pressure average the same way.
                regainedMassFlowRate = input1.MassFlowRatePoundsPerHour + input2.MassFlowRatePoundsPerHour;
                regainedEnthalpy = (input1.MassFlowRatePoundsPerHour * input1.Enthalpy + input2.MassFlowRatePoundsPerHour * input2.Enthalpy) / regainedMassFlowRate;
                regainedTemperature = (input1.MassFlowRatePoundsPerHour * input1.Temperature + input2.MassFlowRatePoundsPerHour * input2.Temperature) / regainedMassFlowRate;
                regainedPressure = (input1.MassFlowRatePoundsPerHour * input1.Pressure + input2.MassFlowRatePoundsPerHour * input2.Pressure) / regainedMassFlowRate;

                // Runs after the averages are computed. Pressures that round to the same value at
                // 4 decimals pass; for example, 14.69601 and 14.69604 both round to 14.696, and
                // the averaged pressure lies between them.
                if (Math.Round(input1.Pressure, 4) != Math.Round(input2.Pressure, 4))
                {
                    throw new Exception($"Received invalid pressures for mixing fluid stream points (pressures must be approximately the same to 4 decimal places). Point 1: {ExceptionHelper.FormatValue_psia(input1.Pressure)}, Point 2: {ExceptionHelper.FormatValue_psia(input2.Pressure)}");
                }
                FluidStreamPoint regainedFluidPoint;
                // The result is fixed by averaged temperature and pressure only when both inputs
                // are Liquid or LiquidMixture. If either input is Vapor, Saturated or Unassigned,
                // enthalpy and pressure fix it instead. Aliases such as SubCooled equal Liquid, so
                // they take the liquid path.
                if (input1.State == FluidState.Liquid || input1.State == FluidState.LiquidMixture)
                {
                    if (input2.State == FluidState.Liquid || input2.State == FluidState.LiquidMixture)
                    {
                        // Pressure is input1 and temperature is input2, the order used for
                        // TemperatureAndPressure points throughout.
                        regainedFluidPoint = new FluidStreamPoint(Domain.FluidStreamFlowInputOption.MassFlow, regainedMassFlowRate, input1.FluidName, input1.VolumetricConcentration, Domain.FluidPointInputOption.TemperatureAndPressure, regainedPressure, regainedTemperature);
                    }
                    else
                    {
                        // input2 is not a liquid here, so the averaged enthalpy is used in place
                        // of temperature.
                        regainedFluidPoint = new FluidStreamPoint(Domain.FluidStreamFlowInputOption.MassFlow, regainedMassFlowRate, input1.FluidName, input1.VolumetricConcentration, Domain.FluidPointInputOption.EnthalpyAndPressure, regainedPressure, regainedEnthalpy);
                    }
                }
                else
                {
                    regainedFluidPoint = new FluidStreamPoint(Domain.FluidStreamFlowInputOption.MassFlow, regainedMassFlowRate, input1.FluidName, input1.VolumetricConcentration, Domain.FluidPointInputOption.EnthalpyAndPressure, regainedPressure, regainedEnthalpy);
                }

                return regainedFluidPoint;
            }
        }


        #region Flow

        /// <summary>
        /// Copies values in the point's base units (°F, psia, lbm/h, gpm and the engine's property
        /// units) into a new FluidStreamOutput. Viscosity, entropy, Prandtl number, surface
        /// tension, state and the saturation flag are not carried over.
        /// </summary>
        internal Domain.FluidStreamOutput ConvertToOutput()
        {
            Domain.FluidStreamOutput fluidStreamOutput = new Domain.FluidStreamOutput();

            fluidStreamOutput.Conductivity_btuHOURFTR = this.Conductivity;
            fluidStreamOutput.Density_lbmFT3 = this.Density;
            fluidStreamOutput.Enthalpy_btuLBM = this.Enthalpy;
            fluidStreamOutput.FluidType = this.FluidName;
            fluidStreamOutput.MassConcentration = this.MassConcentration;
            fluidStreamOutput.MassFlow_lbmHOUR = this.MassFlowRatePoundsPerHour;
            fluidStreamOutput.Pressure_psia = this.Pressure;
            fluidStreamOutput.Quality = this.Quality;
            fluidStreamOutput.SaturationTemperature_F = this.SaturationTemperature;
            fluidStreamOutput.SpecificHeat_btuLBMR = this.SpecificHeat;
            fluidStreamOutput.Temperature_F = this.Temperature;
            fluidStreamOutput.VolumetricConcentration = this.VolumetricConcentration;
            fluidStreamOutput.VolumetricFlow_gpm = this.VolumetricFlowRateGallonsPerMinute;
            fluidStreamOutput.FluidFreezingTemperature_F = this.FreezingTemperature;
            fluidStreamOutput.PressureCritical_psia = this.PressureCritical;
            return fluidStreamOutput;
        }

        #endregion
    }
}
