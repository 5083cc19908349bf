/*
 * Base class for engines that turn a chosen pair of inputs plus an altitude into a full air state.
 * It gives derived classes nullable backing fields, one per quantity, and requires each to supply
 * a non-nullable getter in imperial units for each listed property. UpdateConditions is the single
 * entry for setting the state, and the getters report whatever state it last produced.
 */
namespace QUANOTO.Platform.Psychrometric
{
    internal abstract class PsychrometricProperties
    {
        /// <summary>
        /// All fields start as null, which differs from every number including zero. How and when a
        /// derived class fills them is left to that class.
        /// </summary>
        protected double? mDryBulb_F = null;
        protected double? mWetBulb_F = null;
        protected double? mDewPoint_F = null;
        protected double? mGrains_grainsLBM = null;
        protected double? mAltitude_ft = null;
        protected double? mHumidityRatio_lbmLBM = null;
        protected double? mRelativeHumidity_percent = null;
        /// <summary>
        /// Relative humidity has both a percent and a fraction field, but only the percent form has
        /// an abstract getter here.
        /// </summary>
        protected double? mRelativeHumidity_fraction = null;
        protected double? mEnthalpy_btuLBM = null;
        protected double? mDensity_lbmFT3 = null;
        protected double? mSpecificHeat_btuLBMR = null;
        protected double? mAtmosphericPressure_psia = null;
        protected double? mViscosityDynamic_lbmFTHOUR = null;
        protected double? mConductivityThermal_btuHOURFTR = null;

        internal abstract double DryBulb_F { get; }

        internal abstract double WetBulb_F { get; }

        internal abstract double DewPoint_F { get; }

        internal abstract double Grains_grainsLBM { get; }

        internal abstract double Altitude_ft { get; }

        internal abstract double HumidityRatio_lbmLBM { get; }

        internal abstract double RelativeHumidity_percent { get; }

        internal abstract double Enthalpy_btuLBM { get; }

        internal abstract double Density_lbmFT3 { get; }

        internal abstract double SpecificHeat_btuLBMR { get; }

        internal abstract double AtmosphericPressure_psia { get; }

        internal abstract double ViscosityDynamic_lbmFTHOUR { get; }

        internal abstract double ConductivityThermal_btuHOURFTR { get; }

        /// <summary>
        /// The selectedInputs value tells the implementation which two quantities input1 and input2
        /// stand for.
        /// </summary>
        internal abstract void UpdateConditions(PsychrometricInputs selectedInputs, double input1, double input2, double altitude_ft);
    }
}
