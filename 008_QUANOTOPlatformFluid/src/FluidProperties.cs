/*
 * Base class for a fluid's state properties. Derived classes supply each value in English units
 * through the abstract getters, and they set pressure, actual temperature and quality. The SI and
 * alternate-unit properties are computed from those English-unit values on every read through
 * UnitConversions, so only the English-unit values need implementing. State and Type are plain
 * fields, and classification properties such as IsLiquid read State directly.
 */
namespace QUANOTO.Platform.Fluid
{
    internal abstract class FluidProperties
    {
        /// <summary>
        /// Plain fields with no logic in this class; they hold zero until assigned.
        /// </summary>
        internal double ConcentrationMass_percent;
        internal double ConcentrationVolumetric_percent;

        /// <summary>
        /// Nullable fields for derived classes to hold values; this class never reads or writes
        /// them.
        /// </summary>
        protected double? mConductivityThermal_btuHOURFTR;
        protected double? mDensity_lbmFT3;
        protected double? mEnthalpy_btuLBM;
        protected double? mEntropy_btuLBMR;
        protected double? mPrandtl;
        protected double? mSpecificHeat_btuLBMR;
        protected double? mSurfaceTension_lbfFT;
        protected double? mTemperatureSaturation_F;
        protected double? mViscosityDynamic_lbmFTSEC;

        internal double ConductivityThermal_wMK { get { return UnitConversions.Convert_BTUHOURFTRtoWMK(this.ConductivityThermal_btuHOURFTR); } }
        internal abstract double ConductivityThermal_btuHOURFTR { get; }
        internal double Density_kgM3 { get { return UnitConversions.Convert_LBMFT3toKGM3(this.Density_lbmFT3); } }
        internal abstract double Density_lbmFT3 { get; }
        internal abstract double Enthalpy_btuLBM { get; }
        internal double Enthalpy_jKG { get { return UnitConversions.Convert_BTULBMtoJKG(this.Enthalpy_btuLBM); } }
        internal abstract double Entropy_btuLBMR { get; }
        internal double Entropy_jKGK { get { return UnitConversions.Convert_BTULBMRtoJKGK(this.Entropy_btuLBMR); } }
        internal bool IsLiquid { get { return this.State == FluidState.Liquid; } }
        internal bool IsVapor { get { return this.State == FluidState.Vapor; } }
        internal bool IsTwoPhase { get { return this.State == FluidState.TwoPhase; } }
        internal double Pressure_Pa { get { return UnitConversions.Convert_PSItoPA(this.Pressure_psia); } }
        internal abstract double Prandtl { get; }
        internal double SpecificHeat_jKGK { get { return UnitConversions.Convert_BTULBMRtoJKGK(this.SpecificHeat_btuLBMR); } }
        internal abstract double SpecificHeat_btuLBMR { get; }
        /// <summary>
        /// Reciprocal of density, so a zero density gives infinity from double division rather than
        /// an exception.
        /// </summary>
        internal double SpecificVolume_ft3LBM { get { return 1 / this.Density_lbmFT3; } }
        internal double SpecificVolume_m3KG { get { return 1 / this.Density_kgM3; } }
        /// <summary>
        /// Holds the enum's zero value until something assigns it; IsLiquid, IsVapor and IsTwoPhase
        /// compare against it.
        /// </summary>
        internal FluidState State;
        internal double SurfaceTension_nM { get { return UnitConversions.Convert_LBFFTtoNM(this.SurfaceTension_lbfFT); } }
        internal abstract double SurfaceTension_lbfFT { get; }
        internal double TemperatureActual_C { get { return UnitConversions.Convert_FtoC(this.TemperatureActual_F); } }
        internal double TemperatureActual_K { get { return UnitConversions.Convert_FtoK(this.TemperatureActual_F); } }
        internal double TemperatureActual_R { get { return UnitConversions.Convert_FtoR(this.TemperatureActual_F); } }
        internal double TemperatureSaturation_C { get { return UnitConversions.Convert_FtoC(this.TemperatureSaturation_F); } }
        internal double TemperatureSaturation_K { get { return UnitConversions.Convert_FtoK(this.TemperatureSaturation_F); } }
        internal double TemperatureSaturation_R { get { return UnitConversions.Convert_FtoR(this.TemperatureSaturation_F); } }
        internal abstract double TemperatureSaturation_F { get; }
        internal FluidType Type;
        internal double ViscosityDynamic_Pas { get { return UnitConversions.Convert_LBMFTSECtoPAS(this.ViscosityDynamic_lbmFTSEC); } }
        internal abstract double ViscosityDynamic_lbmFTSEC { get; }

        /// <summary>
        /// These start as NaN, and only derived classes in this assembly can set them. Reading them
        /// before any state has been set returns NaN rather than throwing.
        /// </summary>
        internal double Quality_fraction { get; private protected set; } = System.Double.NaN;
        internal double Pressure_psia { get; private protected set; } = System.Double.NaN;
        internal double TemperatureActual_F { get; private protected set; } = System.Double.NaN;

        protected FluidProperties() { }
    }
}
