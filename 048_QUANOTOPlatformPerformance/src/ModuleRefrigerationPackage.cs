/*
 * Models the refrigeration package modules, which move air from an entering connection to a
 * leaving connection and account for heat lost or gained through the unit cabinet. Two schemes are
 * supported, selected by CabinetTemperatureLoss.UseUAMethod. The UA method looks up a UA value
 * against outdoor dry bulb from point sets turned into solvers when CabinetTemperatureLoss is
 * assigned. It then shifts an air stream's enthalpy at constant grains, before or after the coil.
 * The older method scales a package's indoor capacities and leaving enthalpy by a percent loss
 * that rises linearly with the cabinet-to-ambient temperature difference, and applies only in
 * heating modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance
{
	/// <summary>
	/// Subclasses call UpdateConnectionForCabinetHeatLoss_UAMethod or
	/// AdjustCapacityForCabinetHeatLosses_OldMethod after setting OperatingMode, because both
	/// methods branch on it.
	/// </summary>
	internal abstract class ModuleRefrigerationPackage : ModuleBase
	{
		internal ModuleConnection Entering;
		internal ModuleConnection Leaving;
		/// <summary>
		/// The four cabinet values stay NaN until a subclass assigns them, so NaN means not yet
		/// calculated. A stored value of 0 means no loss or gain applied.
		/// </summary>
		internal double CabinetHeatLossPreCoil_btuHOUR { get; private protected set; } = double.NaN;
		internal double CabinetHeatLossPostCoil_btuHOUR { get; private protected set; } = double.NaN;
		internal double CabinetHeatGainPreCoil_btuHOUR { get; private protected set; } = double.NaN;
		internal double CabinetHeatGainPostCoil_btuHOUR { get; private protected set; } = double.NaN;
		/// <summary>
		/// Holds the part of indoor sensible capacity removed by the older percent-loss method in
		/// heating, measured before the capacities are scaled down.
		/// </summary>
		internal double HeatPumpAmbientAdjustedCapacity_btuHOUR { get; set; } = double.NaN;

		internal CabinetTemperatureLoss CabinetTemperatureLoss
		{
			get => mCabinetTemperatureLoss;
			// A solver is rebuilt only for point lists that are non-null, so a null list keeps any
			// solver built from an earlier assignment. Assigning null changes no solver.
			set
			{
				mCabinetTemperatureLoss = value;
				if (mCabinetTemperatureLoss is not null)
				{
					if (mCabinetTemperatureLoss.HeatingUaBeforeCoilPoints is not null)
						HeatingUaBeforeCoilSolver = new SolverManager(mCabinetTemperatureLoss.HeatingUaBeforeCoilPoints);
					if (mCabinetTemperatureLoss.HeatingUaAfterCoilPoints is not null)
						HeatingUaAfterCoilSolver = new SolverManager(mCabinetTemperatureLoss.HeatingUaAfterCoilPoints);
					if (mCabinetTemperatureLoss.CoolingUaBeforeCoilPoints is not null)
						CoolingUaBeforeCoilSolver = new SolverManager(mCabinetTemperatureLoss.CoolingUaBeforeCoilPoints);
					if (mCabinetTemperatureLoss.CoolingUaAfterCoilPoints is not null)
						CoolingUaAfterCoilSolver = new SolverManager(mCabinetTemperatureLoss.CoolingUaAfterCoilPoints);
				}
			}
		}
		CabinetTemperatureLoss mCabinetTemperatureLoss;
		internal PsychrometricPoint OutsideAirPoint { get; set; }
		SolverManager HeatingUaBeforeCoilSolver;
		SolverManager HeatingUaAfterCoilSolver;
		SolverManager CoolingUaBeforeCoilSolver;
		SolverManager CoolingUaAfterCoilSolver;

		/// <summary>
		/// Both connections are created here and listed in Connections, entering first, so the base
		/// class sees exactly these two ports.
		/// </summary>
		protected ModuleRefrigerationPackage(PerformanceConfiguration config) : base(config)
		{
			Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
			Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
			Connections = new List<ModuleConnection> { Entering, Leaving };
		}

		/// <summary>
		/// The UA is scaled by the square root of standard volumetric flow before use. Example: ua
		/// 2 at flow 400 gives 40; a 30 °F gap to outside gives 1200 Btu/h, and at 1800 lbm/h that
		/// is about 0.667 Btu/lbm. Math.Abs keeps capacity non-negative whichever side is warmer,
		/// so the caller picks the sign.
		/// </summary>
		internal static void CalculateCabinetHeatLoss(double ua, AirStreamPoint enteringAir, PsychrometricPoint outsideAir, out double capacity_btuHOUR, out double delta_btuLBM)
		{
			ua *= Math.Sqrt(enteringAir.StandardVolumetricFlowRate);
			capacity_btuHOUR = ua * Math.Abs(enteringAir.DryBulb_F - outsideAir.DryBulb_F);
			delta_btuLBM = capacity_btuHOUR / enteringAir.MassFlowRate_lbmHOUR;
		}

		/// <summary>
		/// Subtracts delta from enthalpy while holding grains, so a negative delta adds heat. The
		/// air stream passed in is changed in place.
		/// </summary>
		internal static void UpdateCabinetHeatLossLeavingAir(AirStreamPoint enteringAir, double delta_btuLBM, bool isBeforeCoil)
		{
			double grains = enteringAir.Grains;
			double enthalpy = enteringAir.Enthalpy - delta_btuLBM;
			if (isBeforeCoil)
			{
				var calcPoint = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndGrains, grains, enthalpy, enteringAir.Altitude);
				// When the trial point comes out with dry bulb and wet bulb nearly equal, the air
				// is treated as saturated. It is then set from enthalpy at 100 % relative humidity
				// instead of from grains. This check is made only before the coil.
				if (Mathematics.IsClose(calcPoint.DryBulb, calcPoint.WetBulb, 0.000000001, 0.001))
					enteringAir.UpdateConditions(PsychrometricInputOption.EnthalpyAndRelativeHumidity, enthalpy, 100, enteringAir.Altitude);
				else
					enteringAir.UpdateConditions(PsychrometricInputOption.EnthalpyAndGrains, grains, enthalpy, enteringAir.Altitude);
			}
			else
				enteringAir.UpdateConditions(PsychrometricInputOption.EnthalpyAndGrains, grains, enthalpy, enteringAir.Altitude);
		}

		protected void UpdateConnectionForCabinetHeatLoss_UAMethod(AirStreamPoint enteringAir, PsychrometricPoint outsideAir, bool isBeforeCoil)
		{
			// Data points pair UA (X) with outdoor dry bulb (Y). A point whose dry bulb is close
			// to the current outdoor value is returned directly. Otherwise the solver is asked for
			// a linear estimate at that dry bulb.
			double GetUaValue(SolverManager solver)
			{
				foreach (var dp in solver.DataPoints)
					 if (Mathematics.IsClose(outsideAir.DryBulb_F, dp.Y, 0.000000001, 0.1))
						return dp.X;
				return solver.GetNextGuess(SolverMethod.Linear, outsideAir.DryBulb_F);
			}

			// Does nothing unless a loss configuration exists and selects the UA method, so
			// callers may call this unconditionally.
			if (CabinetTemperatureLoss is null || !CabinetTemperatureLoss.UseUAMethod)
				return;

			switch (OperatingMode)
			{
				case UnitOperationMode.CoolingStage1:
					double coolingUa = 0;
					if (isBeforeCoil && CoolingUaBeforeCoilSolver is not null)
						coolingUa = GetUaValue(CoolingUaBeforeCoilSolver);
					else if (!isBeforeCoil && CoolingUaAfterCoilSolver is not null)
						coolingUa = GetUaValue(CoolingUaAfterCoilSolver);
					// A missing solver or a UA of zero or less records zero gain and leaves the
					// air untouched.
					if (coolingUa <= 0) {
						if (isBeforeCoil)
							CabinetHeatGainPreCoil_btuHOUR = 0;
						else
							CabinetHeatGainPostCoil_btuHOUR = 0;
					} else {
						CalculateCabinetHeatLoss(coolingUa, enteringAir, outsideAir, out double capacity, out double delta);
						// Delta is negated so the cabinet adds heat to the air in cooling, where
						// the air is colder than outside.
						UpdateCabinetHeatLossLeavingAir(enteringAir, -delta, isBeforeCoil);
						if (isBeforeCoil)
							CabinetHeatGainPreCoil_btuHOUR = capacity;
						else
							CabinetHeatGainPostCoil_btuHOUR = capacity;
					}
					break;
				case UnitOperationMode.HeatingStage1:
				case UnitOperationMode.HeatingStage1_GR36_AuxHeat:
				case UnitOperationMode.HeatingStage1_EBK_HO:
					double heatingUa = 0;
					if (isBeforeCoil && HeatingUaBeforeCoilSolver is not null)
						heatingUa = GetUaValue(HeatingUaBeforeCoilSolver);
					else if (!isBeforeCoil && HeatingUaAfterCoilSolver is not null)
						heatingUa = GetUaValue(HeatingUaAfterCoilSolver);
					if (heatingUa <= 0)
					{
						if (isBeforeCoil)
							CabinetHeatLossPreCoil_btuHOUR = 0;
						else
							CabinetHeatLossPostCoil_btuHOUR = 0;
					}
					else
					{
						CalculateCabinetHeatLoss(heatingUa, enteringAir, outsideAir, out double capacity, out double delta);
						UpdateCabinetHeatLossLeavingAir(enteringAir, delta, isBeforeCoil);
						if (isBeforeCoil)
							CabinetHeatLossPreCoil_btuHOUR = capacity;
						else
							CabinetHeatLossPostCoil_btuHOUR = capacity;
					}
					break;
			}
		}

		/// <summary>
		/// Runs only when a loss configuration exists, the UA method is off, and at least one
		/// package is given. The air-to-air package takes precedence, using its first indoor heat
		/// exchanger's leaving dry bulb as the cabinet temperature. Modes other than the heating
		/// ones fall through the switch unchanged.
		/// </summary>
		protected void AdjustCapacityForCabinetHeatLosses_OldMethod(DxPackageAc? packageA2A = null, DxPackageWc? packageA2W = null)
		{
			if (this.CabinetTemperatureLoss is null || this.CabinetTemperatureLoss.UseUAMethod ||
				(packageA2A == null && packageA2W == null))
				return;
			double ambient, cabinetAir;
			if (packageA2A != null)
			{
				ambient = packageA2A.OutsideAirPoint.DryBulb;
				cabinetAir = packageA2A.IndoorHeatExchangers.First().AirStreamLeaving.DryBulb;
			}
			else
			{
				ambient = packageA2W.OutsideAirPoint.DryBulb;
				cabinetAir = packageA2W.AirStreamLeavingIndoorHeatExchanger.DryBulb;
			}

			switch (OperatingMode)
			{
				case UnitOperationMode.HeatingStage1:
				case UnitOperationMode.HeatingStage1_GR36_AuxHeat:
				case UnitOperationMode.HeatingStage1_EBK_HO:
					double deltaT = Math.Abs(cabinetAir - ambient); 

					double minDelta, minLoss, maxDelta, maxLoss;
					minDelta = this.CabinetTemperatureLoss.HeatingMinimumDeltaT;
					minLoss = 0.0;
					maxDelta = this.CabinetTemperatureLoss.HeatingMaximumDeltaT;
					maxLoss = this.CabinetTemperatureLoss.HeatingPercentLoss / 100.0;

					double b, m;
					// Builds a line through (minDelta, 0) and (maxDelta, maxLoss), so the two ΔT
					// limits must differ. Example: minDelta 20, maxDelta 60, 10 % gives b = -0.05
					// and m = 0.0025. A ΔT of 40 then yields a loss of 0.05 and an adjustment of
					// 0.95.
					b = ((minLoss * maxDelta) - (maxLoss * minDelta)) / (maxDelta - minDelta);
					m = (maxLoss - b) / maxDelta;

					double percentLoss;
					percentLoss = (deltaT * m) + b;
					// Clamping keeps the loss at 0 below minDelta and at the configured maximum
					// above maxDelta.
					percentLoss = Math.Max(percentLoss, minLoss);
					percentLoss = Math.Min(percentLoss, maxLoss);

					var adjustment = 1 - percentLoss;

					double calcHumidityRatio, calcEnthalpy;
					if (packageA2A != null)
					{
						// Computed before scaling, so it equals sensible capacity times
						// percentLoss. For example, 100000 Btu/h at 5 % gives 5000.
						this.HeatPumpAmbientAdjustedCapacity_btuHOUR = packageA2A.IndoorCapacitySensible_btuHOUR * (1.0 - adjustment);
						packageA2A.IndoorCapacityTotal_btuHOUR *= adjustment;
						packageA2A.IndoorCapacitySensible_btuHOUR *= adjustment;
						packageA2A.IndoorCapacityLatent_btuHOUR *= adjustment;
						packageA2A.IndoorCapacityTotalNoDefrost_btuHOUR *= adjustment;
						calcHumidityRatio = packageA2A.AirStreamLeavingIndoorHeatExchanger.Grains;
						// Leaving enthalpy moves toward entering enthalpy by the same fraction as
						// capacity, at the leaving grains.
						calcEnthalpy = packageA2A.AirStreamEnteringIndoorHeatExchanger.Enthalpy + ((packageA2A.AirStreamLeavingIndoorHeatExchanger.Enthalpy - packageA2A.AirStreamEnteringIndoorHeatExchanger.Enthalpy) * adjustment);
						packageA2A.AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputOption.EnthalpyAndGrains, calcHumidityRatio, calcEnthalpy, packageA2A.AirStreamEnteringIndoorHeatExchanger.Altitude);
					}
					else
					{
						// The water-cooled branch scales the same capacities except the no-defrost
						// total.
						this.HeatPumpAmbientAdjustedCapacity_btuHOUR = packageA2W.IndoorCapacitySensible_btuHOUR * (1.0 - adjustment);
						packageA2W.IndoorCapacityTotal_btuHOUR *= adjustment;
						packageA2W.IndoorCapacitySensible_btuHOUR *= adjustment;
						packageA2W.IndoorCapacityLatent_btuHOUR *= adjustment;

						calcHumidityRatio = packageA2W.AirStreamLeavingIndoorHeatExchanger.Grains;
						calcEnthalpy = packageA2W.AirStreamEnteringIndoorHeatExchanger.Enthalpy + ((packageA2W.AirStreamLeavingIndoorHeatExchanger.Enthalpy - packageA2W.AirStreamEnteringIndoorHeatExchanger.Enthalpy) * adjustment);
						packageA2W.AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputOption.EnthalpyAndGrains, calcHumidityRatio, calcEnthalpy, packageA2W.AirStreamEnteringIndoorHeatExchanger.Altitude);
					}
					break;
			}
		}
	}
}
