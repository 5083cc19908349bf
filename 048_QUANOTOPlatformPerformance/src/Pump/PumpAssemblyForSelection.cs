/*
 * Carries one pump selection candidate: the pump, its configuration and scope, a ModuleID set only
 * inside this assembly, a motor list that starts empty, and a new Guid for each instance.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Pump
{
    internal class PumpAssemblyForSelection:IPumpAssemblyForSelection
    {
        public IPump Pump { get; set; }
        public PumpConfigurationEnum PumpConfiguration { get; set; }
        public PumpScopeEnum PumpScope { get; set; }
        public ModuleID ModuleID { get; internal set; }
        public List<IMotor> MotorList { get; set; } = new List<IMotor>();
        public Guid PumpAssemblyID { get; set; } = Guid.NewGuid();


    }
}
