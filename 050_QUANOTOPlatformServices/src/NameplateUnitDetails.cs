/*
 * Holds one unit's electrical ratings (voltage, phase, frequency) and its cooling, heating and
 * condenser flags. The values are copied as given from a NameplatesInput, or derived from a
 * FeatureString's unit details and options. The FeatureString is kept in both cases, and FromInput
 * records which constructor filled the object.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using System;

namespace QUANOTO.Platform.Services
{
    internal class NameplateUnitDetails
    {
        /// <summary>
        /// Unlike the other fields this one is not readonly, so it can be replaced after
        /// construction.
        /// </summary>
        internal FeatureString Fs;
        internal readonly double Phase;
        internal readonly double Voltage;
        internal readonly double Frequency;

        internal readonly bool HasChilledWater;
        internal readonly bool HasHotWater;
        internal readonly bool HasSteam;
        internal readonly bool HasCompressorizedCooling;
        internal readonly bool HasAirCooledCondenser;
        internal readonly bool HasWaterCooledCondenser;
        internal readonly bool HasEvaporativeCooledCondenser;
        internal readonly bool HasElectricPreheat;
        internal readonly bool HasElectricHeat;
        internal readonly bool HasGasHeat;
        internal readonly bool HasSimultaneousHeatCool;
        /// <summary>
        /// True only when the values came from the NameplatesInput constructor; the FeatureString
        /// constructor sets it false.
        /// </summary>
        internal readonly bool FromInput;

        /// <summary>
        /// Each value is taken from the input as is, with no parsing or merging of options, so the
        /// input must not be null.
        /// </summary>
        internal NameplateUnitDetails(FeatureString fs, NameplatesInput input)
        {
            Fs = fs;

            Voltage = input.Voltage;
            Frequency = input.Frequency;
            Phase = input.Phase;

            HasChilledWater = input.HasChilledWater;
            HasHotWater = input.HasHotWater;
            HasSteam = input.HasSteam;

            HasCompressorizedCooling = input.HasCompressorizedCooling;
            HasAirCooledCondenser = input.HasAirCooledCondenser;
            HasWaterCooledCondenser = input.HasWaterCooledCondenser;
            HasEvaporativeCooledCondenser = input.HasEvaporativeCooledCondenser;

            HasElectricPreheat = input.HasElectricPreheat;
            HasElectricHeat = input.HasElectricHeat;
            HasGasHeat = input.HasGasHeat;
            HasSimultaneousHeatCool = input.HasSimultaneousHeatCool;

            FromInput = true;
        }

        internal NameplateUnitDetails(FeatureString fs)
        {
            Fs = fs;

            // Voltage and phase are parsed from text using the current culture, so a value that is
            // not a number makes Double.Parse throw and the constructor fails.
            Voltage = Double.Parse(fs.UnitDetails.UnitVoltage);
            Phase = Double.Parse(fs.UnitDetails.UnitPhase);
            Frequency = fs.UnitDetails.UnitFrequency;

            // Several options fold into one flag: a unit with only a waterside economizer still
            // reports HasChilledWater true, and likewise either heat or preheat coil sets the hot
            // water or steam flag.
            HasChilledWater = fs.UnitOptions.Has_ChilledWaterCoil || fs.UnitOptions.Has_WatersideEconomizer;
            HasHotWater = fs.UnitOptions.Has_HotWaterHeat || fs.UnitOptions.Has_HotWaterPreheat;
            HasSteam = fs.UnitOptions.Has_SteamHeat || fs.UnitOptions.Has_SteamPreheat;
            HasCompressorizedCooling = fs.UnitOptions.Has_CompressorizedCooling;
            HasAirCooledCondenser = fs.UnitOptions.Has_AirCooledCond;
            HasWaterCooledCondenser = fs.UnitOptions.Has_WaterCooledCond;
            HasEvaporativeCooledCondenser = fs.UnitOptions.Has_EvapCooledCond;
            HasElectricPreheat = fs.UnitOptions.Has_ElectricPreheat;
            HasElectricHeat = fs.UnitOptions.Has_ElectricHeat;
            // Gas heat is judged by the helper from the whole feature string, not read from a
            // single option flag.
            HasGasHeat = NameplateHelper.HasGasHeat(fs);
            HasSimultaneousHeatCool = fs.UnitOptions.Has_SimultaneousHeatCool;

            FromInput = false;
        }
    }
}
