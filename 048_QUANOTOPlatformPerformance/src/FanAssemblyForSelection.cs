using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace QUANOTO.Platform.Performance {
	/// <summary>
	/// Attaches a fan and the motor to be used with it to narrow down the search space of fans for
	/// the replacement feature.
	/// </summary>
	internal sealed class FanAssemblyForSelection :
		IFanAssemblyForSelection {
		/// <summary>
		/// Unique identifier of the fan within the given search space.
		/// </summary>
		internal Guid FanAssemblyId = Guid.NewGuid();

		/// <summary>
		/// Selected fan by the user for this selection.
		/// </summary>
		internal Fan Fan;

		/// <summary>
		/// List of motors applicable for this selection.
		/// </summary>
		internal List<Motor> Motors;

		/// <summary>
		/// List of <c>IMotor</c> motors that match the motor list that got compiled. Needed for
		/// InternalFanLists in unit selection output.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal List<IMotor> IMotors;

		/// <summary>
		/// Fan drive of the fan assembly.
		/// </summary>
		internal FanDriveType FanDrive;

		/// <summary>
		/// Fan scope (or fan type) of the fan assembly.
		/// </summary>
		internal FanScopeEnum FanScope;

		/// <summary>
		/// Mode for the fan sizing whether it is cooling, dehumidification, or heating.
		/// </summary>
		internal UnitOperationMode ModeUsedForFanSizing;

		/// <summary>
		/// Designating module ID, used for fan selection.
		/// </summary>
		internal ModuleID ModuleId;

		/// <summary>
		/// Pressure drop for a relief in. wg.
		/// </summary>
		internal double ReliefDamperPressureDrop_inwg;

		/// <summary>
		/// Site elevation used for calculations.
		/// </summary>
		internal double SiteElevation_ft = double.NaN;

		/// <summary>
		/// Loss of power from belt drive.
		/// </summary>
		internal double BeltLossPower_bhp;

		/// <summary>
		/// Designates whether there is no VFD in the FanAssembly or if a VFD exists and is bypassed.
		/// </summary>
		internal bool HasVfdBypass;

		/// <summary>
		/// Fan energy index of the fan assembly.
		/// </summary>
		internal double FanEnergyIndex = double.NaN;

		#region CALC_MODES_6

		/// <summary>
		/// Calculation mode of the fan related to FEI.
		/// </summary>
		internal FanEnergyIndexCalculationStandard FanEnergyIndexCalculationStandard;

		/// <summary>
		/// Method used to calculate the motor efficiency for FEI.
		/// </summary>
		internal FanEnergyIndexMotorEfficiencyCalculation FanEnergyIndexMotorEfficiencyCalculation;

		#endregion CALC_MODES_6

		/// <summary>
		/// For selection, we want memory to be easily allocated on the list, so to do that we need
		/// to set our selection list size to a fixed number of bytes to work with. We do calculate a
		/// best a priori estimate for what that would be to avoid copying list references when
		/// needed.
		/// </summary>
		internal FanAssemblyForSelection(
			int capacity
		) {
			// Both lists are sized together because AddMotor always appends to both, keeping them
			// index-aligned.
			Motors = new List<Motor>(capacity);
			IMotors = new List<IMotor>(capacity);
		}

		/// <summary>
		/// Clone a new fan assembly for use in a fan selection.
		/// </summary>
		/// <remarks>
		/// Scenario: motor could get refined, but since each motor refinement could yield a
		/// different motor, we need to have each individual cloned for each solution we get back
		/// from selection.
		/// </remarks>
		internal FanAssemblyForSelection Clone() {
			// MemberwiseClone keeps the same FanAssemblyId and all value settings. The fan and
			// both lists are replaced below, so the clone shares no mutable fan or motor with the
			// source.
			FanAssemblyForSelection clone = (FanAssemblyForSelection)this.MemberwiseClone();

			clone.Fan = this.Fan.Clone();

			clone.Motors = new List<Motor>(this.Motors.Count);
			clone.IMotors = new List<IMotor>(this.Motors.Count);
			// Each motor is copied and added through AddMotor, so Motors and IMotors in the clone
			// hold the same new instances in the same order.
			foreach(Motor motor in this.Motors)
				clone.AddMotor(new Motor(motor));

			return clone;
		}

		/// <summary>
		/// This is the only path that keeps IMotors aligned with Motors. Adding directly to either
		/// list breaks that pairing.
		/// </summary>
		internal void AddMotor(
			Motor motor
		) {
			Motors.Add(motor);
			IMotors.Add(motor);
		}

		public override string ToString()
			=> $"Type: {FanScope}, Fan: {Fan}, Motors: {Motors.Count}";

		#region IFanAssemblyForSelection

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		IFan IFanAssemblyForSelection.Fan => Fan;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		List<IMotor> IFanAssemblyForSelection.MotorList => IMotors;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		FanDriveType IFanAssemblyForSelection.FanDrive => FanDrive;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		FanScopeEnum IFanAssemblyForSelection.FanScope => FanScope;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		UnitOperationMode IFanAssemblyForSelection.ModeUsedForFanSizing => ModeUsedForFanSizing;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		ModuleID IFanAssemblyForSelection.ModuleID => ModuleId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		Guid IFanAssemblyForSelection.FanAssemblyID => FanAssemblyId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int IFanAssemblyForSelection.SiteElevation_ft => (int)SiteElevation_ft;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		double IFanAssemblyForSelection.ReliefDamperPressureDrop_inwg => ReliefDamperPressureDrop_inwg;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		double IFanAssemblyForSelection.BeltLossPower_bhp => BeltLossPower_bhp;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		bool IFanAssemblyForSelection.HasVfdBypass => HasVfdBypass;

		#endregion IFanAssemblyForSelection
	}
}
