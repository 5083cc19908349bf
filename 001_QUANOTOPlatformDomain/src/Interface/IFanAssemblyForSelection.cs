/*
 * Bundles a fan with its candidate motor list and the drive, scope, sizing mode, module,
 * elevation, damper drop, belt loss and VFD bypass settings used to select it, all read-only.
 */
using QUANOTO.Platform.Domain.Enum;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IFanAssemblyForSelection
    {
        IFan Fan { get; }
        List<IMotor> MotorList { get; }
        FanDriveType FanDrive { get; }
        FanScopeEnum FanScope { get; }
        UnitOperationMode ModeUsedForFanSizing { get; }
        ModuleID ModuleID { get; }
        Guid FanAssemblyID { get; }
        int SiteElevation_ft { get; }
        double ReliefDamperPressureDrop_inwg { get; }
        double BeltLossPower_bhp { get; }
        bool HasVfdBypass { get; }
    }
}
