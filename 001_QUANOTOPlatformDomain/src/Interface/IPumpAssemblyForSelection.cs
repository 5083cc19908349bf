/*
 * Settable bundle of a pump, its candidate motors, configuration, scope and assembly id, used for
 * pump selection.
 */
using QUANOTO.Platform.Domain.Enum;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IPumpAssemblyForSelection
    {
        IPump Pump { get; set; }
        List<IMotor> MotorList { get; set; }
        PumpConfigurationEnum PumpConfiguration { get; set; }
        PumpScopeEnum PumpScope { get; set; }
        Guid PumpAssemblyID { get; set; }
    }
}
