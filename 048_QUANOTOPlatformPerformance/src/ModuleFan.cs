/*
 * Works out a fan module's performance. CalculatePerformance takes the air on the Entering
 * connection and, for a SupplyFan with a sizing airflow, resets its standard airflow. It lowers
 * the relative pressure by the extra inside-unit drop, sets the motor options from the feature
 * string by fan scope, runs FanAssembly and puts the result on Leaving. The pressure drops come
 * from LoadOperatingConditions or UpdateOperatingConditions, so one of these must run before
 * CalculatePerformance to affect it. GetOutput reports the assembly and the stored drops.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleFan : Module
    {
        /// <summary>
        /// The constructor puts both connections in Connections. CalculatePerformance reads
        /// Entering and replaces Leaving's point.
        /// </summary>
        internal ModuleConnection Entering = new(ConnectionCharacteristicEnum.Entering, AirStreamLocation.Outdoor);
        internal ModuleConnection Leaving = new(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.Outdoor);

        internal FanAssembly FanAssembly;
        /// <summary>
        /// Nothing here fills this list. GetOutput reports it only when it is not null.
        /// </summary>
        internal List<FanAssembly> FanAssemblyAtDifferentSpeeds;

        /// <summary>
        /// Subtracted from the entering relative pressure before the fan sees it. For example, 0.0
        /// inwg minus a 0.5 inwg dirty filter allowance gives -0.5 inwg at the fan.
        /// </summary>
        internal double PressureDropExtraInsideUnit_inwg;
        internal double PressureDropExtraOutsideUnit_inwg;
        internal double PressureDropMinimumVav_inwg;

        /// <summary>
        /// Used only when the module type is SupplyFan. It then replaces the entering airflow in
        /// standard cfm.
        /// </summary>
        internal double? AirflowForFanSizing_scfm;

        internal UnitOperationMode ModeUsedForFanSizing = UnitOperationMode.Cooling;

        internal ModuleFan(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type,
            string name)
            : base(mode, id, type, name)
        {
            Connections = [Entering, Leaving];
            FanAssembly = new FanAssembly(Config);
        }

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;

            // Adjustments are made on a new AirStreamPoint built from Entering's point, not on
            // Entering's own object.
            var entering = new AirStreamPoint(Entering.AirStreamPoint);

            if (Type == ModuleTypeEnum.SupplyFan && AirflowForFanSizing_scfm.HasValue)
            {
                entering.UpdateFlowRates(AirStreamPointFlowInput.Airflow_SCFM, AirflowForFanSizing_scfm.Value);
            }

            entering.RelativePressure_inwg -= PressureDropExtraInsideUnit_inwg;
            FanAssembly.AirStreamEntering = new AirStreamPoint(entering);


            // Under E4 methodology, the assembly's entering point takes its OactCfm flow input
            // from the standard airflow of the adjusted point.
            if (Config.UseE4AirFlowMethodology)
                FanAssembly.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.OactCfm, entering.Airflow_SCFM);

            // Any scope other than supply, return or exhaust throws before the fan is calculated.
            switch (FanAssembly.FanScope)
            {
                case FanScopeEnum.SupplyFan:
                    FanAssembly.HasEcMotor = fs.UnitOptions.Has_SupplyECM;
                    FanAssembly.HasMotorVfd = fs.UnitOptions.Has_SupplyVFD;
                    break;
                case FanScopeEnum.ReturnFan:
                    FanAssembly.HasEcMotor = fs.UnitOptions.Has_ReturnECM;
                    FanAssembly.HasMotorVfd = fs.UnitOptions.Has_ReturnVFD;
                    break;

                case FanScopeEnum.ExhaustFan:
                    FanAssembly.HasEcMotor = fs.UnitOptions.Has_ExhaustECM;
                    FanAssembly.HasMotorVfd = fs.UnitOptions.Has_ExhaustVFD;
                    break;
                default:
                    throw new NotImplementedException($"Received unhandled/invalid {nameof(FanAssembly.FanScope)} ({FanAssembly.FanScope}).");
            }

            FanAssembly.CalculatePerformance(mode);

            Leaving.AirStreamPoint = new AirStreamPoint(FanAssembly.AirStreamLeaving);

            // Under E4 methodology, the leaving standard airflow is reset to the entering value.
            // For example, 2000 scfm in gives 2000 scfm out, whatever FanAssembly computed.
            if (Config.UseE4AirFlowMethodology)
                Leaving.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.Airflow_SCFM, entering.Airflow_SCFM);

            // A heat-recovery module run in any other mode passes on zero relative pressure.
            if (Type == ModuleTypeEnum.HeatRecovery && mode != UnitOperationMode.HeatRecovery)
            {
                Leaving.AirStreamPoint.RelativePressure_inwg = 0;
            }
        }

        /// <summary>
        /// A null argument keeps the drops already stored.
        /// </summary>
        internal override void LoadOperatingConditions(ModuleOperatingConditions? oc)
        {
            if (oc != null)
            {
                PressureDropExtraInsideUnit_inwg = oc.GetDouble(ModuleInputs.PressureDropInsideUnit_inwg);
                PressureDropExtraOutsideUnit_inwg = oc.GetDouble(ModuleInputs.PressureDropOutsideUnit_inwg);
            }
        }

        /// <summary>
        /// Covers SupplyFan, DrawThroughSupplyFan, BlowThroughSupplyFan and ReturnFan. Other module
        /// types keep their current drops.
        /// </summary>
        internal override void UpdateOperatingConditions(Domain.Objects.OperatingCondition oc)
        {
            // these property are for E4 compatibility
            if (Type is ModuleTypeEnum.SupplyFan or ModuleTypeEnum.DrawThroughSupplyFan or ModuleTypeEnum.BlowThroughSupplyFan
                || Type == ModuleTypeEnum.ReturnFan)
            {
                PressureDropExtraInsideUnit_inwg = oc.DirtyFilterAllowance;
                PressureDropExtraOutsideUnit_inwg = oc.ESPSupply;
                PressureDropMinimumVav_inwg = oc.ESPMinVAVSystem;
            }
        }

        internal override ModuleOutput GetOutput()
        {
            var output = ConvertToOutput<ModuleFanOutput>();

            output.FanAssembly = FanAssembly.ConvertToOutput();

            output.ModeUsedForFanSizing = ModeUsedForFanSizing;

            if (FanAssemblyAtDifferentSpeeds != null)
                output.FanAssemblyAtDifferentSpeeds = FanAssemblyAtDifferentSpeeds.Select(f => f.ConvertToOutput()).ToList();

            // Rounded to four places, so 0.123456 becomes 0.1235. The two extra drops are reported
            // unrounded.
            output.FanPressureDrop_inwg = Math.Round(FanAssembly.Fan.PressureDropInternalFan_inwg, 4);
            output.PressureDropExtraInsideUnit_inwg = PressureDropExtraInsideUnit_inwg;
            output.PressureDropExtraOutsideUnit_inwg = PressureDropExtraOutsideUnit_inwg;

            return output;
        }
    }
}
