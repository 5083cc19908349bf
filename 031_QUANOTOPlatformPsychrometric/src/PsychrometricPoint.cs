/*
 * Wraps one PropertyEngine_PsychroLib instance as a single air state at a given altitude. Every
 * getter reads the engine when it is called, and the converted forms pass that value through
 * UnitConversions, so nothing is cached here. UpdateConditions keeps the last input pair, the two
 * values and the altitude alongside the engine. The copy constructor relies on those stored inputs
 * to rebuild an equal state in a fresh engine, rather than copying computed results.
 */
using QUANOTO.Platform.FluidProperties;

namespace QUANOTO.Platform.Psychrometric
{
    internal class PsychrometricPoint
    {
        /// <summary>
        /// Each constructor creates its own engine, so two points never share computed state and
        /// updating one leaves the other as it was.
        /// </summary>
        private readonly PropertyEngine_PsychroLib Properties;

        /// <summary>
        /// Standard air density in lbm/ft³.
        /// </summary>
        internal const double DensityStandardAir_lbmFT3 = 0.075;

        internal double DryBulb_F => Properties.DryBulb_F;
        internal double DryBulb_C => UnitConversions.Convert_FtoC(Properties.DryBulb_F);
        internal double DryBulb_K => UnitConversions.Convert_FtoK(Properties.DryBulb_F);
        internal double DryBulb_R => UnitConversions.Convert_FtoR(Properties.DryBulb_F);

        internal double WetBulb_F => Properties.WetBulb_F;
        internal double WetBulb_C => UnitConversions.Convert_FtoC(Properties.WetBulb_F);
        internal double WetBulb_K => UnitConversions.Convert_FtoK(Properties.WetBulb_F);
        internal double WetBulb_R => UnitConversions.Convert_FtoR(Properties.WetBulb_F);

        internal double DewPoint_F => Properties.DewPoint_F;
        internal double DewPoint_C => UnitConversions.Convert_FtoC(Properties.DewPoint_F);
        internal double DewPoint_K => UnitConversions.Convert_FtoK(Properties.DewPoint_F);
        internal double DewPoint_R => UnitConversions.Convert_FtoR(Properties.DewPoint_F);

        internal double Grains_grainsLBM => Properties.Grains_grainsLBM;

        internal double Altitude_ft => Properties.Altitude_ft;
        internal double Altitude_m => UnitConversions.Convert_FTtoM(Properties.Altitude_ft);

        internal double HumidityRatio_lbmLBM => Properties.HumidityRatio_lbmLBM;

        internal double RelativeHumidity_percent => Properties.RelativeHumidity_percent;

        internal double Enthalpy_btuLBM => Properties.Enthalpy_btuLBM;
        internal double Enthalpy_jKG => UnitConversions.Convert_BTULBMtoJKG(Properties.Enthalpy_btuLBM);

        internal double Density_lbmFT3 => Properties.Density_lbmFT3;
        internal double Density_kgM3 => UnitConversions.Convert_LBMFT3toKGM3(Properties.Density_lbmFT3);

        internal double SpecificHeat_btuLBMR => Properties.SpecificHeat_btuLBMR;
        internal double SpecificHeat_jKGK => UnitConversions.Convert_BTULBMRtoJKGK(Properties.SpecificHeat_btuLBMR);

        internal double AtmosphericPressure_psia => Properties.AtmosphericPressure_psia;
        internal double AtmosphericPressure_Pa => UnitConversions.Convert_PSItoPA(Properties.AtmosphericPressure_psia);
        internal double AtmosphericPressure_kPa => UnitConversions.Convert_PSItoKPA(Properties.AtmosphericPressure_psia);
        internal double AtmosphericPressure_MPa => UnitConversions.Convert_PSItoMPA(Properties.AtmosphericPressure_psia);

        internal double ViscosityDynamic_lbmFTHOUR => Properties.ViscosityDynamic_lbmFTHOUR;
        internal double ViscosityDynamic_Pas => UnitConversions.Convert_LBMFTHOURtoPAS(Properties.ViscosityDynamic_lbmFTHOUR);

        internal double ConductivityThermal_btuHOURFTR => Properties.ConductivityThermal_btuHOURFTR;
        internal double ConductivityThermal_wMK => UnitConversions.Convert_BTUHOURFTRtoWMK(Properties.ConductivityThermal_btuHOURFTR);

        /// <summary>
        /// Current pressure over sea-level pressure. At 14.696 psia it is 1.0, and at 12.0 psia it
        /// is 12.0 / 14.696 ≈ 0.8165.
        /// </summary>
        internal double AltitudeAdjustmentRatio => AtmosphericPressure_psia / PsychrometricPoint.AtmosphericPressureAtSeaLevel_psia;

        /// <summary>
        /// These fields hold the exact inputs of the last update, which are what the copy
        /// constructor reads back.
        /// </summary>
        private PsychrometricInputs Inputs;
        private double Input1;
        private double Input2;
        private double InputAltitude;

        /// <summary>
        /// Re-solves from the source point's stored inputs in a new engine, so the copy is
        /// independent of the original. A null argument throws NullReferenceException on the first
        /// field read.
        /// </summary>
        internal PsychrometricPoint(PsychrometricPoint other)
        {
            Properties = new PropertyEngine_PsychroLib();

            UpdateConditions(other.Inputs, other.Input1, other.Input2, other.InputAltitude);
        }

        internal PsychrometricPoint(PsychrometricInputs inputs, double input1, double input2, double altitude_ft)
        {
            Properties = new PropertyEngine_PsychroLib();

            UpdateConditions(inputs, input1, input2, altitude_ft);
        }

        /// <summary>
        /// The inputs are stored before the engine runs, so if the engine throws, these fields
        /// already hold the new values. An override that skips the base call leaves both the engine
        /// and the stored inputs unchanged.
        /// </summary>
        internal virtual void UpdateConditions(PsychrometricInputs inputs, double input1, double input2, double altitude_ft)
        {
            Inputs = inputs;
            Input1 = input1;
            Input2 = input2;
            InputAltitude = altitude_ft;

            Properties.UpdateConditions(inputs, input1, input2, altitude_ft);
        }

        public override string ToString()
        {
            // Uses two decimals in °F, formatted with the current culture.
            return $"Dry Bulb: {DryBulb_F:f2} °F, Wet Bulb {WetBulb_F:f2} °F";
        }

        /// <summary>
        /// Denominator of AltitudeAdjustmentRatio.
        /// </summary>
        internal const double AtmosphericPressureAtSeaLevel_psia = 14.696;//[psia] Sea Level Atmospheric Pressure at 0 ft Altitude
    }
}
