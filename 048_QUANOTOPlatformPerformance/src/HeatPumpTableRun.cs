/*
 * Runs one point of a heat pump table for a given outdoor dry bulb and wet bulb.
 * CalculatePerformance passes each chapter of the manual, in order, through the mode, then gathers
 * validations and computes ratings. Any exception is stored on the object instead of being thrown.
 * GetOutput must be called after CalculatePerformance, because it reads the Exception,
 * FailureReason and Ratings that call leaves behind. It builds either a failed output carrying
 * only air temperatures or a full output with capacities, energy recovery and COP.
 */
namespace QUANOTO.Platform.Performance;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;

internal sealed class HeatPumpTableRun {
    internal readonly UnitPerformanceMode Mode;
    internal readonly ModuleDxPackageAc? ModuleDxPackage;
    internal readonly OperatingCondition Oc;
    internal readonly OperationManual Manual;
    internal readonly double DryBulb_F;
    internal readonly double WetBulb_F;

    internal List<Module> Modules => Mode.Modules;
    internal ValidationGroup Validations { get; private set; }
    internal Exception Exception { get; private set; }
    internal UnitOperatingModeEnergyOutput Ratings { get; private set; }
    internal HeatPumpTableFailureReason FailureReason { get; private set; }
    internal bool HasException => Exception != null;

    internal HeatPumpTableRun(UnitPerformanceMode mode, OperatingCondition oc, OperationManual manual, double db_F, double wb_F) {
        Oc = oc;
        Mode = mode;
        Manual = manual;

        DryBulb_F = db_F;
        WetBulb_F = wb_F;

        // First throws when no module is a ModuleDxPackageAc, so a mode without a DX package fails
        // here at construction; otherwise the cast always succeeds.
        ModuleDxPackage = Mode.Modules.First(m => m is ModuleDxPackageAc) as ModuleDxPackageAc;
    }

    internal void CalculatePerformance() {
        try {

            foreach (OperationChapter chapter in Manual.Chapters) {
                Mode.CalculateChapterPerformance(chapter);
            }

            Validations = new ValidationGroup(Mode.ValidationResults);

            // A failed result only yields FailsValidations when at least one failing result is of
            // SubSystem type; other failures leave FailureReason as it was.
            if (Validations.HighestValidationResult == ValidationEnum.Failed) {
                if (Validations.ValidationResults.Any(v => v.IsFail && v.ValidationType == ValidationType.SubSystem)) {
                    FailureReason = HeatPumpTableFailureReason.FailsValidations;
                }
            }

            Ratings = RatingInformationService.CalculateEnergyEfficiency(Mode, Mode.Fs1, Mode.Dao, Mode.SupplyAirFan.FanAssembly.FanHeat_btuHOUR);

        } catch (Exception e) {

            // The aggregate is replaced by its first inner exception, so the log and the stored
            // Exception show the underlying error instead of the wrapper.
            if (e is AggregateException ae) {
                e = ae.InnerExceptions.First();
            }

            RefrigerationHelper.Logger?.Error("Heat pump table failed @ {DryBulb:f1}/{WetBulb:f1} °F DB/WB: {Exception}", DryBulb_F, WetBulb_F, e);
            Exception = e;
            FailureReason = HeatPumpTableFailureReason.GeneralError;

            // This overrides the GeneralError set just above, so iteration-limit failures can be
            // told apart from other errors.
            if (Exception is ExceedsIterationLimitsException) {
                FailureReason = HeatPumpTableFailureReason.IterationLimitsExceeded;
            }
        }
    }

    /// <summary>
    /// The defrost total replaces the plain total only when it is positive. For example, a total of
    /// 50000 with a defrost total of 42000 returns 42000, and a defrost total of 0 returns 50000.
    /// The caller must make sure ModuleErv is not null.
    /// </summary>
    private double? GetEnergyRecoveryCapacity_btuHOUR() {

        double totalERV = Mode.ModuleErv!.EnergyRecovery.CapacityTotal_btuHOUR;

        if (Mode.ModuleErv.EnergyRecovery.CapacityTotalDefrost_btuHOUR > 0) {
            totalERV = Mode.ModuleErv.EnergyRecovery.CapacityTotalDefrost_btuHOUR;
        }

        return totalERV;
    }

    internal HeatPumpTableOutput GetOutput() {

        if (HasException) {

            // Finds the module whose first leaving connection is the one the DX package's entering
            // side is connected to. It then takes that module's single leaving connection, whose
            // air state is reported as mixed air. Single throws unless exactly one leaving
            // connection exists.
            ModuleConnection exhaustAirModuleForDUctTemp = Modules.First(m => m.LeavingConnections.First().Id == ModuleDxPackage!.Entering.ConnectedTo).Connections.Single(c => c.IsLeaving);

            // Outside air here comes from the mode's outside air stream, while the success path
            // reports the DryBulb_F and WetBulb_F given to the constructor.
            HeatPumpTableOutput output = new() {
                SystemQuantity = ModuleDxPackage!.Package.SystemQuantity,
                OutsideAirDryBulb_F = Mode.OutsideAir.AirStreamPoint.DryBulb_F,
                OutsideAirWetBulb_F = Mode.OutsideAir.AirStreamPoint.WetBulb_F,
                MixedAirDryBulb_F = exhaustAirModuleForDUctTemp.AirStreamPoint.DryBulb_F,
                MixedAirWetBulb_F = exhaustAirModuleForDUctTemp.AirStreamPoint.WetBulb_F,
                LeavingAirDryBulb_F = null,
                LeavingAirWetBulb_F = null,
                HeatPumpTotal_btuHOUR = null,
                HeatPumpTotalNoDefrost_btuHOUR = null,
                CoefficientOfPerformance = null,
                TotalEnergyRecovery_btuHOUR = null,
                Exception = Exception,
                Failed = true,
                FailureReason = FailureReason,
            };

            return output;
        }

        // Energy recovery is null when the mode has no ERV module.
        double? erv_btuHOUR = Mode.ModuleErv != null ? GetEnergyRecoveryCapacity_btuHOUR() : null;
        DxPackageAc dxPackage = ModuleDxPackage!.Package;

        // Failed is true only for FailsValidations. A run that finished with other failed
        // validations still reports Failed as false.
        return new HeatPumpTableOutput() {
            SystemQuantity = dxPackage.SystemQuantity,
            OutsideAirDryBulb_F = DryBulb_F,
            OutsideAirWetBulb_F = WetBulb_F,
            MixedAirDryBulb_F = dxPackage.AirStreamEnteringIndoorHeatExchanger.DryBulb_F,
            MixedAirWetBulb_F = dxPackage.AirStreamEnteringIndoorHeatExchanger.WetBulb_F,
            LeavingAirDryBulb_F = dxPackage.AirStreamLeavingIndoorHeatExchanger.DryBulb_F,
            LeavingAirWetBulb_F = dxPackage.AirStreamLeavingIndoorHeatExchanger.WetBulb_F,
            HeatPumpTotal_btuHOUR = dxPackage.IndoorCapacityTotal_btuHOUR,
            HeatPumpTotalNoDefrost_btuHOUR = dxPackage.IndoorCapacityTotalNoDefrost_btuHOUR,
            TotalEnergyRecovery_btuHOUR = erv_btuHOUR,
            CoefficientOfPerformance = Ratings.COP,
            Failed = FailureReason == HeatPumpTableFailureReason.FailsValidations,
            FailureReason = FailureReason,
        };
    }

    public override string ToString() {
        return $"{DryBulb_F:f1}/{WetBulb_F:f1} °F DB/WB";
    }
}
