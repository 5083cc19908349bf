using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Calculation.Psychrometric
{
    /// <summary>
    /// Moist-air state defined by two inputs plus altitude. All properties come from a per-instance
    /// PsychroLib engine, in IP units, with conversions to SI.
    /// </summary>
    public class PsychrometricPoint
    {
        /// <summary>
        /// Gets the dry bulb temperature in degrees Fahrenheit (°F).
        /// </summary>
        public double DryBulb_F => Engine.DryBulb_F;

        /// <summary>
        /// Gets the dry bulb temperature in degrees Celsius (°C).
        /// </summary>
        public double DryBulb_C => UnitConversions.Convert_FtoC(Engine.DryBulb_F);

        /// <summary>
        /// Gets the dry bulb temperature in kelvin (K).
        /// </summary>
        public double DryBulb_K => UnitConversions.Convert_FtoK(Engine.DryBulb_F);

        /// <summary>
        /// Gets the dry bulb temperature in rankine (R).
        /// </summary>
        public double DryBulb_R => UnitConversions.Convert_FtoR(Engine.DryBulb_F);

        /// <summary>
        /// Gets the wet bulb temperature in degrees Fahrenheit (°F).
        /// </summary>
        public double WetBulb_F => Engine.WetBulb_F;

        /// <summary>
        /// Gets the wet bulb temperature in degrees Celsius (°C).
        /// </summary>
        public double WetBulb_C => UnitConversions.Convert_FtoC(Engine.WetBulb_F);

        /// <summary>
        /// Gets the wet bulb temperature in kelvin (K).
        /// </summary>
        public double WetBulb_K => UnitConversions.Convert_FtoK(Engine.WetBulb_F);

        /// <summary>
        /// Gets the wet bulb temperature in rankine (R).
        /// </summary>
        public double WetBulb_R => UnitConversions.Convert_FtoR(Engine.WetBulb_F);

        /// <summary>
        /// Gets the dew point temperature in degrees Fahrenheit (°F).
        /// </summary>
        public double DewPoint_F => Engine.DewPoint_F;

        /// <summary>
        /// Gets the dew point temperature in degrees Celsius (°C).
        /// </summary>
        public double DewPoint_C => UnitConversions.Convert_FtoC(Engine.DewPoint_F);

        /// <summary>
        /// Gets the dew point temperature in kelvin (K).
        /// </summary>
        public double DewPoint_K => UnitConversions.Convert_FtoK(Engine.DewPoint_F);

        /// <summary>
        /// Gets the dew point temperature in rankine (R).
        /// </summary>
        public double DewPoint_R => UnitConversions.Convert_FtoR(Engine.DewPoint_F);

        /// <summary>
        /// Gets the moisture content in grains (grainsLBM).
        /// </summary>
        public double Grains_grainsLBM => Engine.Grains_grainsLBM;

        /// <summary>
        /// Gets the altitude in feet (ft).
        /// </summary>
        public double Altitude_ft => Engine.Altitude_ft;

        /// <summary>
        /// Gets the altitude in meters (m).
        /// </summary>
        public double Altitude_m => UnitConversions.Convert_FTtoM(Engine.Altitude_ft);

        /// <summary>
        /// Gets the psychrometric humidity ratio (the mass of water vapor per mass of dry air) in lbm/lbm.
        /// </summary>
        public double HumidityRatio_lbmLBM => Engine.HumidityRatio_lbmLBM;

        /// <summary>
        /// Gets the relative humidity in percent (%).
        /// </summary>
        public double RelativeHumidity_percent => Engine.RelativeHumidity_percent;

        /// <summary>
        /// Gets the enthalpy in BTU/lbm.
        /// </summary>
        public double Enthalpy_btuLBM => Engine.Enthalpy_btuLBM;

        /// <summary>
        /// Gets the enthalpy in J/kg (JKG).
        /// </summary>
        public double Enthalpy_jKG => UnitConversions.Convert_BTULBMtoJKG(Engine.Enthalpy_btuLBM);

        /// <summary>
        /// Gets the air density in lb/ft³
        /// </summary>
        public double Density_lbmFT3 => Engine.Density_lbmFT3;

        /// <summary>
        /// Gets the air mass density in kg/m³.
        /// </summary>
        public double Density_kgM3 => UnitConversions.Convert_LBMFT3toKGM3(Engine.Density_lbmFT3);

        /// <summary>
        /// Gets the psychrometric specific heat (at constant pressure) in BTU/(lbm-R).
        /// </summary>
        public double SpecificHeat_btuLBMR => Engine.SpecificHeat_btuLBMR;

        /// <summary>
        /// Gets the psychrometric specific heat (at constant pressure) in J/(kgm-K).
        /// </summary>
        public double SpecificHeat_jKGK => UnitConversions.Convert_BTULBMRtoJKGK(Engine.SpecificHeat_btuLBMR);

        /// <summary>
        /// Gets the psychrometric atmospheric pressure in pounds per square inch (psia).
        /// </summary>
        public double AtmosphericPressure_psia => Engine.AtmosphericPressure_psia;

        /// <summary>
        /// Gets the psychrometric atmospheric pressure in Pascal (Pa).
        /// </summary>
        public double AtmosphericPressure_Pa => UnitConversions.Convert_PSItoPA(Engine.AtmosphericPressure_psia);

        /// <summary>
        /// Gets the psychrometric atmospheric pressure in kilo Pascal (kPa).
        /// </summary>
        public double AtmosphericPressure_kPa => UnitConversions.Convert_PSItoKPA(Engine.AtmosphericPressure_psia);

        /// <summary>
        /// Gets the psychrometric atmospheric pressure in Mega Pascal (MPa).
        /// </summary>
        public double AtmosphericPressure_MPa => UnitConversions.Convert_PSItoMPA(Engine.AtmosphericPressure_psia);

        /// <summary>
        /// Gets the psychrometric dynamic viscosity in lb/(ft-hr).
        /// </summary>
        public double ViscosityDynamic_lbmFTHOUR => Engine.ViscosityDynamic_lbmFTHOUR;

        /// <summary>
        /// Gets the psychrometric dynamic viscosity in Pa-s.
        /// </summary>
        public double ViscosityDynamic_Pas => UnitConversions.Convert_LBMFTHOURtoPAS(Engine.ViscosityDynamic_lbmFTHOUR);

        /// <summary>
        /// Gets the psychrometric thermal conductivity in Btu/(h-ft-R).
        /// </summary>
        public double ConductivityThermal_btuHOURFTR => Engine.ConductivityThermal_btuHOURFTR;

        /// <summary>
        /// Gets the psychrometric thermal conductivity in W/(m-K).
        /// </summary>
        public double ConductivityThermal_wMK => UnitConversions.Convert_BTUHOURFTRtoWMK(Engine.ConductivityThermal_btuHOURFTR);

        /// <summary>
        /// Returns the standard air atmospheric pressure ratio to the sea level atmospheric pressure (e.g., SCFM to SCFMa).
        /// </summary>
        public double AltitudeAdjustmentRatio => AtmosphericPressure_psia / AtmosphericPressureAtSeaLevel_psia;

        #region Default Values

        /// <summary>
        /// Gets the mass density of standard air at 70 °F and 14.696 psia in lb/ft³.
        /// </summary>
        public const double DensityStandardAir_lbmFT3 = 0.075;

        /// <summary>
        /// Gets the atmospheric pressure at sea level in psia. Does not include cold weather stratification.
        /// </summary>
        public const double AtmosphericPressureAtSeaLevel_psia = 14.696;

        #endregion

        // Internal objects
        private readonly PropertyEngine_PsychroLib Engine = new PropertyEngine_PsychroLib();

        // Internal values
        private PsychrometricInputOption InputOption; // initialized in the constructor
        /// <summary>
        /// The raw inputs are kept so a copy can rebuild the same state by recalculating from them
        /// instead of copying the engine.
        /// </summary>
        private double Input1 = double.NaN; // initialized in the constructor
        private double Input2 = double.NaN; // initialized in the constructor
        private double InputAltitude = double.NaN; // initialized in the constructor

        #region Constructors

        /// <summary>
        /// The copy recalculates from the stored inputs, and the call is virtual. In a derived
        /// class the override runs before the derived constructor body.
        /// </summary>
        internal PsychrometricPoint(PsychrometricPoint other)
        {
            UpdateConditions(other.InputOption, other.Input1, other.Input2, other.InputAltitude);

        }
        public PsychrometricPoint(PsychrometricInputOption selectedInputs, double input1, double input2, double altitude_ft)
        {
            // This calls the virtual UpdateConditions from the constructor. The AirStreamPoint
            // override then runs once with mass flow still 0, before the derived body sets the
            // flows.
            UpdateConditions(selectedInputs, input1, input2, altitude_ft);
        }

        #endregion

        #region Update Conditions Methods

        /// <summary>
        /// Stores the inputs and then recalculates. Inputs are stored before the option mapping, so
        /// an unmapped option throws after they have already been saved.
        /// </summary>
        public virtual void UpdateConditions(PsychrometricInputOption inputs, double input1, double input2, double altitude_ft)
        {
            InputOption = inputs;
            Input1 = input1;
            Input2 = input2;
            InputAltitude = altitude_ft;

            // Maps one-to-one onto the engine's input enum. Any option not listed throws.
            PsychrometricInputs psyInput = inputs switch
            {
                PsychrometricInputOption.DryBulb_WetBulb => PsychrometricInputs.DryBulb_WetBulb,
                PsychrometricInputOption.DryBulb_RelativeHumidity => PsychrometricInputs.DryBulb_RelativeHumidity,
                PsychrometricInputOption.DryBulb_HumidityRatio => PsychrometricInputs.DryBulb_HumidityRatio,
                PsychrometricInputOption.HumidityRatio_Altitude => PsychrometricInputs.HumidityRatio_Altitude,
                PsychrometricInputOption.Enthalpy_Altitude => PsychrometricInputs.Enthalpy_Altitude,
                PsychrometricInputOption.DryBulb_Altitude => PsychrometricInputs.DryBulb_Altitude,
                PsychrometricInputOption.RelativeHumidity_Altitude => PsychrometricInputs.RelativeHumidity_Altitude,
                PsychrometricInputOption.WetBulb_RelativeHumidity => PsychrometricInputs.WetBulb_RelativeHumidity,
                PsychrometricInputOption.Enthalpy_HumidityRatio => PsychrometricInputs.Enthalpy_HumidityRatio,
                PsychrometricInputOption.WetBulb_HumidityRatio => PsychrometricInputs.WetBulb_HumidityRatio,
                PsychrometricInputOption.DryBulb_Grains => PsychrometricInputs.DryBulb_Grains,
                PsychrometricInputOption.WetBulb_Grains => PsychrometricInputs.WetBulb_Grains,
                PsychrometricInputOption.Enthalpy_Grains => PsychrometricInputs.Enthalpy_Grains,
                PsychrometricInputOption.Grains_Altitude => PsychrometricInputs.Grains_Altitude,
                PsychrometricInputOption.Enthalpy_RelativeHumidity => PsychrometricInputs.Enthalpy_RelativeHumidity,
                PsychrometricInputOption.HumidityRatio_RelativeHumidity => PsychrometricInputs.HumidityRatio_RelativeHumidity,
                PsychrometricInputOption.WetBulb_Altitude => PsychrometricInputs.WetBulb_Altitude,
                PsychrometricInputOption.DryBulb_DewPoint => PsychrometricInputs.DryBulb_DewPoint,
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(PsychrometricInputOption)} ({inputs})")
            };

            // Input ranges are not checked here. Any validation depends on the engine call.
            Engine.UpdateConditions(psyInput, input1, input2, altitude_ft);
        }

        #endregion

        #region Copy

        /// <summary>
        /// Returns a deep copy of this <see cref="PsychrometricPoint"/> object.
        /// </summary>
        public PsychrometricPoint CopyOf()
        {
            return new PsychrometricPoint(this);
        }

        #endregion

        #region Conversions

        internal PsychrometricPointOutput ConvertToOutput()
        {
            // Altitude is truncated to int, and transport properties such as viscosity and
            // conductivity are not included.
            return new PsychrometricPointOutput { 
                Altitude_ft = (int)Altitude_ft, 
                AtmosphericPressure_psia = AtmosphericPressure_psia, 
                Density_lbmFT3 = Density_lbmFT3, 
                DewPoint_F = DewPoint_F, 
                DryBulb_F = DryBulb_F, 
                Enthalpy_btuLBM = Enthalpy_btuLBM, 
                Grains_grainsLBM = Grains_grainsLBM, 
                HumidityRatio_lbmLBM = HumidityRatio_lbmLBM, 
                RelativeHumidity_percent = RelativeHumidity_percent,
                SpecificHeat_btuLBMR = SpecificHeat_btuLBMR,
                WetBulb_F = WetBulb_F
            };
        }

        #endregion

        #region ToString
        public override string ToString()
        {
            // Shows two decimals. Flow details are appended by AirStreamPoint's override.
            return $"Dry Bulb: {DryBulb_F:f2} °F, Wet Bulb {WetBulb_F:f2} °F";
        }
        #endregion
    }
}
