/*
 * Runs a fan assembly between an entering and a leaving connection. CalculatePerformance works on
 * a copy of the entering air and applies the exhaust-fan sizing flow and the extra inside-unit
 * pressure drop before running the assembly. The assembly's leaving air is then written to the
 * leaving connection, with the flow restored under the E4 methodology and the pressure zeroed for
 * a supply fan outside heating mode. LoadModuleOperatingConditions supplies the two extra pressure
 * drops, and GetModuleOutput reports them with the assembly results.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleFan : ModuleBase
    {
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }        

        public FanAssembly FanAssembly { get; set; }
        /// <summary>
        /// Optional. When it is null, GetModuleOutput leaves the matching output list unset.
        /// </summary>
        public List<FanAssembly> FanAssemblyAtDifferentSpeeds { get; set; }

        public double PressureDropExtraInsideUnit { get; set; }
        public double PressureDropExtraOutsideUnit { get; set; }

        /// <summary>
        /// An optional override to calculate the proper fan selection by using a different air flow than the entering connection.
        /// </summary>
        public double? AirFlowForFanSizing { get; set; }

        /// <summary>
        /// Set to Ventilation in the constructor, and GetModuleOutput reports it.
        /// </summary>
        public UnitOperationMode ModeUsedForFanSizing { get; set; }

        /// <summary>
        /// Minimum static pressure to allow sufficient VAV box operation
        /// </summary>
        public double MinimumVavBoxStaticPressure { get; set; }

        public ModuleFan(PerformanceConfiguration config) : base(config)
        {
            this.ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            this.ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            this.ConnectionList = new List<ModuleConnection>(2) { this.ModuleConnectionEntering, this.ModuleConnectionLeaving };
            ModeUsedForFanSizing = UnitOperationMode.Ventilation;

            // A new assembly is built with the same configuration, and the public setter lets
            // callers replace it.
            this.FanAssembly = new FanAssembly(config);
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            AirStreamPoint asp = this.ModuleConnectionEntering.AirStreamPoint.CopyOf();
            if (ModuleTypeIdentifier == ModuleTypeEnum.ExhaustFan)
            {
                // The sizing flow replaces the entering flow only when the module is an exhaust
                // fan. For other fan types AirFlowForFanSizing has no effect here.
                if (AirFlowForFanSizing.HasValue)
                {
                    asp.UpdateFlowRates(Domain.Enum.AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, AirFlowForFanSizing.Value);
                }                
            }
            // The extra inside-unit drop lowers the entering relative pressure the fan sees.
            // Example: -1.2 with a 0.3 drop becomes -1.5.
            asp.RelativePressure -= PressureDropExtraInsideUnit;

            FanAssembly.AirStreamEntering = asp.CopyOf();
            // Need to update the air flow to what the module connection has.  This way the fan will swap WACBs if necessary.
            if (PConfig.UseE4AirFlowMethodology)
            {
                // Under E4 the standard flow figure is entered as the known actual volumetric
                // flow, so the assembly's entering flows are recomputed from that value.
                FanAssembly.AirStreamEntering.UpdateFlowRates(Domain.Enum.AirStreamPointFlowInputOption.ActualVolumetricFlowKnown, asp.StandardVolumetricFlowRate);
            }            
            FanAssembly.CalculatePerformance(operatingMode);


            this.ModuleConnectionLeaving.AirStreamPoint = FanAssembly.AirStreamLeaving.CopyOf();
            // Fan might have increased or decreased the air flow by swapping out a different sized WACB.  Revert back to the original air flow.
            if (PConfig.UseE4AirFlowMethodology)
            {
                // The leaving flow is reset to the flow the fan was fed. For an exhaust fan with a
                // sizing override, that is the override value rather than the entering
                // connection's flow.
                this.ModuleConnectionLeaving.AirStreamPoint.UpdateFlowRates(Domain.Enum.AirStreamPointFlowInputOption.StandardVolumetricFlowKnown, asp.StandardVolumetricFlowRate);
            }

            // In Heating mode, and for other fan types, the assembly's leaving pressure is kept.
            if (ModuleTypeIdentifier == ModuleTypeEnum.SupplyFan && operatingMode != UnitOperationMode.Heating) 
            {
                this.ModuleConnectionLeaving.AirStreamPoint.RelativePressure = 0;
            }
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dAO)
        {
            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleFanOutput moduleFanOutput = ModuleUtility.ConvertToOutput<ModuleFanOutput>(this);
            moduleFanOutput.FanAssembly = FanAssembly.ConvertToOutput();
            moduleFanOutput.ModeUsedForFanSizing = ModeUsedForFanSizing;
            if(FanAssemblyAtDifferentSpeeds != null)
            {
                moduleFanOutput.FanAssemblyAtDifferentSpeeds = FanAssemblyAtDifferentSpeeds.Select(f => f.ConvertToOutput()).ToList();
            }

            // The internal fan pressure drop is rounded to 4 decimals for the output.
            moduleFanOutput.FanPressureDrop = Math.Round(FanAssembly.Fan.PressureDropInternalFan, 4);
            moduleFanOutput.PressureDropExtraInsideUnit = this.PressureDropExtraInsideUnit;
            moduleFanOutput.PressureDropExtraOutsideUnit = this.PressureDropExtraOutsideUnit;

            return moduleFanOutput;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // A null conditions object leaves both pressure drops at their current values.
            if (moduleOperatingConditions != null)
            {
                this.PressureDropExtraInsideUnit = moduleOperatingConditions.GetDouble(ModuleInputs.IAQPressureDropInWg);
                this.PressureDropExtraOutsideUnit = moduleOperatingConditions.GetDouble(ModuleInputs.OAPressureDropInWg);
            }            
        }
    }
}
