/*
 * Bundles one fan and a list of motors into a candidate assembly for fan selection, along with its
 * drive, scope, sizing mode, module, relief damper pressure drop, belt loss and VFD bypass flag.
 * Each new instance gets a fresh identifier. Clone gives the copy its own fan and motor objects
 * and copies the remaining values by assignment. The copy keeps the source's identifier.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Fan
{

    /// <summary>
    /// Used for Fan selection, has one Fan and one Motor.
    /// </summary>
    internal class FanAssemblyForSelection : IFanAssemblyForSelection
    {
        public FanAssemblyForSelection()
        {
            // Starting with an empty list lets ToString's Count and Clone's Select work on a fresh
            // instance without a null check.
            MotorList = new List<IMotor>();
            FanAssemblyID = Guid.NewGuid();
        }

        public IFanAssemblyForSelection Clone()
        {
            // Fan must hold the concrete Fan type: if it is null or another IFan, the `as` cast
            // yields null and the Clone call throws.
            FanAssemblyForSelection cloneFanAssembly = new FanAssemblyForSelection()
            {
                Fan = (this.Fan as Fan).Clone(),
                MotorList = MotorList.Select(m => m.Clone()).ToList(),
                FanDrive = FanDrive,
                FanScope = FanScope,
                ModeUsedForFanSizing = ModeUsedForFanSizing,
                ModuleID = ModuleID,
                FanAssemblyID = new Guid(FanAssemblyID.ToString()),
                ReliefDamperPressureDrop_inwg = ReliefDamperPressureDrop_inwg,
                BeltLossPower_bhp = BeltLossPower_bhp,
                HasVfdBypass = HasVfdBypass
            };
            return cloneFanAssembly;
        }

        public IFan Fan { get; set; }
        public List<IMotor> MotorList { get; set; }
        public FanDriveType FanDrive { get; set; }
        public FanScopeEnum FanScope { get; set; }
        public UnitOperationMode ModeUsedForFanSizing { get; set; }
        public ModuleID ModuleID { get; set; }
        public Guid FanAssemblyID { get; set; }
        public double ReliefDamperPressureDrop_inwg { get; set; }
        public double BeltLossPower_bhp { get; set; }
        public bool HasVfdBypass { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Reports only the number of motors, not the motors themselves.
            return $"Type: {this.FanScope}, Fan: {this.Fan}, Motors: {this.MotorList.Count}";
        }
    }
}
