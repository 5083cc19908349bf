/*
 * Models cabinet heat exchange for a refrigeration package module by adjusting air passing through
 * the cabinet and keeping before-coil and after-coil totals. The UA method reads a UA value from a
 * per-mode curve at the outdoor dry bulb, scales it by flow, and shifts the air point's enthalpy
 * in place while holding its moisture. The older percent method only runs in heating modes and
 * derates the package's indoor capacities and leaving air using a linear percentage of the
 * indoor-to-outdoor temperature difference. Setting CabinetTemperatureLoss builds the solvers the
 * UA method needs, so it has to be set before either method runs.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Refrigeration;
using QUANOTO.Platform.Calculation.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Math;
using Serilog;

namespace QUANOTO.Platform.Performance.Module
{
    /// <summary>
    /// Owns one entering and one leaving connection; subclasses run the package and call the two
    /// cabinet-loss methods around it.
    /// </summary>
    internal abstract class ModuleRefrigerationPackage : ModuleBase
    {
        /// <summary>
        /// Backing field for CabinetTemperatureLoss; the setter builds the four UA solvers from it.
        /// </summary>
        private CabinetTemperatureLoss mCabinetTemperatureLoss;
        private SolverManager HeatingUaBeforeCoilSolver;
        private SolverManager HeatingUaAfterCoilSolver;
        private SolverManager CoolingUaBeforeCoilSolver;
        private SolverManager CoolingUaAfterCoilSolver;
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }
        /// <summary>
        /// The four totals start as NaN until a subclass resets or computes them. Losses are
        /// written in heating modes and gains in cooling, each split by side of the coil.
        /// </summary>
        internal double CabinetHeatLossPreCoil_btuHOUR { get; private protected set; } = double.NaN;
        internal double CabinetHeatLossPostCoil_btuHOUR { get; private protected set; } = double.NaN;
        internal double CabinetHeatGainPreCoil_btuHOUR { get; private protected set; } = double.NaN;
        internal double CabinetHeatGainPostCoil_btuHOUR { get; private protected set; } = double.NaN;
        internal CabinetTemperatureLoss CabinetTemperatureLoss
        {
            get
            {
                return mCabinetTemperatureLoss;
            }
            set
            {
                mCabinetTemperatureLoss = value;
                // A solver is built only for each curve that has points. A curve with no points
                // gets no solver, and the UA method then treats that side as having zero UA.
                if (mCabinetTemperatureLoss != null)
                {
                    if (mCabinetTemperatureLoss.HeatingUaBeforeCoilPoints != null) { HeatingUaBeforeCoilSolver = new SolverManager(mCabinetTemperatureLoss.HeatingUaBeforeCoilPoints); }
                    if (mCabinetTemperatureLoss.HeatingUaAfterCoilPoints != null) { HeatingUaAfterCoilSolver = new SolverManager(mCabinetTemperatureLoss.HeatingUaAfterCoilPoints); }
                    if (mCabinetTemperatureLoss.CoolingUaBeforeCoilPoints != null) { CoolingUaBeforeCoilSolver = new SolverManager(mCabinetTemperatureLoss.CoolingUaBeforeCoilPoints); }
                    if (mCabinetTemperatureLoss.CoolingUaAfterCoilPoints != null) { CoolingUaAfterCoilSolver = new SolverManager(mCabinetTemperatureLoss.CoolingUaAfterCoilPoints); }
                }
            }
        }
        internal PsychrometricPoint OutsideAirPoint { get; set; }

        protected ModuleRefrigerationPackage(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(Domain.Enum.ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(Domain.Enum.ConnectionCharacteristicEnum.Leaving);
            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };
        }

        /// <summary>
        /// UA is scaled by the square root of standard volumetric flow, then multiplied by the
        /// absolute indoor-to-outdoor dry-bulb difference. For example, ua 2 and flow 400 give 2 ×
        /// 20 = 40; 70 F inside and 30 F outside give 40 × 40 = 1600 btu/h; at 1800 lbm/h that is
        /// about 0.889 btu/lbm. Both outputs are never negative, so the caller chooses the sign.
        /// </summary>
        internal static void CalculateCabinetHeatLoss(double ua, AirStreamPoint enteringAir, PsychrometricPoint outsideAir, out double capacity_btuHOUR, out double delta_btuLBM)
        {
            ua *= Math.Sqrt(enteringAir.StandardVolumetricFlowRate);
            capacity_btuHOUR = ua * Math.Abs(enteringAir.DryBulb_F - outsideAir.DryBulb_F);
            delta_btuLBM = capacity_btuHOUR / enteringAir.MassFlowRate_lbmHOUR;
        }


        /// <summary>
        /// Changes the passed point in place to its leaving state by taking delta off its enthalpy
        /// and keeping its grains. A negative delta raises the enthalpy.
        /// </summary>
        internal static void UpdateCabinetHeatLossLeavingAir(AirStreamPoint enteringAir, double delta_btuLBM, bool isBeforeCoil)
        {
            double leavingGrains = enteringAir.Grains; // Moisture content stays the same
            double leavingEnthalpy = enteringAir.Enthalpy - delta_btuLBM;
            if (isBeforeCoil)
            {
                PsychrometricPoint intersection = new PsychrometricPoint(Domain.Enum.PsychrometricInputOption.GrainsHumidityRatioEnthalpy, leavingGrains, leavingEnthalpy, enteringAir.Altitude);
                // Before the coil, a result whose dry bulb and wet bulb match within the given
                // tolerances is treated as saturated. That point is rebuilt from the enthalpy at
                // 100 percent relative humidity rather than from grains and enthalpy.
                if (Domain.Mathematics.IsClose(intersection.DryBulb, intersection.WetBulb, 1e-09, 0.001))
                {
                    enteringAir.UpdateConditions(Domain.Enum.PsychrometricInputOption.DryBulbRelativeHumidityEnthalpy, leavingEnthalpy, 100, enteringAir.Altitude);
                }
                else
                {
                    enteringAir.UpdateConditions(Domain.Enum.PsychrometricInputOption.GrainsHumidityRatioEnthalpy, leavingGrains, leavingEnthalpy, enteringAir.Altitude);
                }
            }
            else
            {
                enteringAir.UpdateConditions(Domain.Enum.PsychrometricInputOption.GrainsHumidityRatioEnthalpy, leavingGrains, leavingEnthalpy, enteringAir.Altitude);
            }
        }

        protected void UpdateConnectionForCabinetHeatLoss_UAMethod(AirStreamPoint enteringAir, PsychrometricPoint outsideAir, bool isBeforeCoil)
        {
            // Does nothing unless a cabinet loss definition exists and selects the UA method, so
            // callers may call this without checking first.
            if (CabinetTemperatureLoss == null || !CabinetTemperatureLoss.UseUAMethod)
            {
                return; // Hard exit if there are no cabinet losses to calculate.
            }
            // Curves hold UA on X and outdoor dry bulb on Y. A data point within 0.1 of the
            // outdoor dry bulb gives its UA directly. Otherwise the solver's linear guess at that
            // temperature is used.
            double GetUaValue(SolverManager solver)
            {
                foreach (DataPoint dp in solver.DataPoints)
                {
                    if (Domain.Mathematics.IsClose(outsideAir.DryBulb_F, dp.Y, 1e-09, 0.1))
                    {
                        return dp.X;
                    }
                }
                return solver.GetNextGuess(Calculation.Math.SolverMethod.Linear, outsideAir.DryBulb_F);
            }
            // Only cooling and the three heating modes change anything. Every other mode leaves
            // the air and the totals unchanged.
            switch (OperatingMode)
            {
                case Domain.Enum.UnitOperationMode.Cooling:
                    {
                        double ua = 0;
                        if (isBeforeCoil && CoolingUaBeforeCoilSolver != null)
                        {
                            ua = GetUaValue(CoolingUaBeforeCoilSolver);
                        }
                        else if (!isBeforeCoil && CoolingUaAfterCoilSolver != null)
                        {
                            ua = GetUaValue(CoolingUaAfterCoilSolver);
                        }
                        // A zero or negative UA, or a missing curve, clears only the gain for the
                        // side being computed.
                        if (ua <= 0)
                        {
                            if (isBeforeCoil) { CabinetHeatGainPreCoil_btuHOUR = 0; }
                            else { CabinetHeatGainPostCoil_btuHOUR = 0; }
                            return;
                        }
                        CalculateCabinetHeatLoss(ua, enteringAir, outsideAir, out double cap_btu, out double delta_btu);
                        // Delta is negated so the air's enthalpy rises, which makes a cooling-mode
                        // cabinet exchange a gain into the airstream.
                        UpdateCabinetHeatLossLeavingAir(enteringAir, -delta_btu, isBeforeCoil);
                        if (isBeforeCoil)
                        {
                            CabinetHeatGainPreCoil_btuHOUR = cap_btu;
                        }
                        else
                        {
                            CabinetHeatGainPostCoil_btuHOUR = cap_btu;
                        }
                        break;
                    }
                case Domain.Enum.UnitOperationMode.HeatMain:
                case Domain.Enum.UnitOperationMode.HeatStandby:
                case Domain.Enum.UnitOperationMode.HeatSupplemental:
                    {
                        double ua = 0;
                        if (isBeforeCoil && HeatingUaBeforeCoilSolver != null)
                        {
                            ua = GetUaValue(HeatingUaBeforeCoilSolver);
                        }
                        else if (!isBeforeCoil && HeatingUaAfterCoilSolver != null)
                        {
                            ua = GetUaValue(HeatingUaAfterCoilSolver);
                        }
                        // Clears only the heating loss total for the side being computed, as in
                        // the cooling branch.
                        if (ua <= 0)
                        {
                            if (isBeforeCoil) { CabinetHeatLossPreCoil_btuHOUR = 0; }
                            else { CabinetHeatLossPostCoil_btuHOUR = 0; }
                            return;
                        }
                        CalculateCabinetHeatLoss(ua, enteringAir, outsideAir, out double cap_btu, out double delta_btu);
                        // The positive delta lowers the air's enthalpy, so in heating the cabinet
                        // takes heat out of the airstream.
                        UpdateCabinetHeatLossLeavingAir(enteringAir, delta_btu, isBeforeCoil);
                        if (isBeforeCoil)
                        {
                            CabinetHeatLossPreCoil_btuHOUR = cap_btu;
                        }
                        else
                        {
                            CabinetHeatLossPostCoil_btuHOUR = cap_btu;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Holds the sensible capacity removed by the percent method. It stays NaN if that method
        /// never derates.
        /// </summary>
        internal double HeatPumpAmbientAdjustedCapacity_btuHOUR { get; set; } = double.NaN;

        protected void AdjustCapacityForCabinetHeatLosses_OldMethod(RefrigerationPackageAirToAir packageA2A = null, RefrigerationPackageAirToWater packageA2W = null)
        {
            // Runs only when a loss definition exists, the UA method is off, and a package is
            // given. If both packages are given, the air-to-air one is used.
            if (CabinetTemperatureLoss == null || CabinetTemperatureLoss.UseUAMethod || (packageA2A == null && packageA2W == null))
            {
                return; // Hard exit if there are no cabinet losses or using the UA method to calculate
            }
            double mOutsideAirDB;
            double mIndoorCoilLeavingAirDB;
            if (packageA2A != null)
            {
                mOutsideAirDB = packageA2A.OutsideAirPoint.DryBulb;
                // For air-to-air, the leaving dry bulb comes from the first indoor heat exchanger
                // only.
                mIndoorCoilLeavingAirDB = packageA2A.IndoorHeatExchangers.First().AirStreamLeaving.DryBulb;
            }
            else
            {
                mOutsideAirDB = packageA2W.OutsideAirPoint.DryBulb;
                mIndoorCoilLeavingAirDB = packageA2W.AirStreamLeavingIndoorHeatExchanger.DryBulb;
            }
            switch (OperatingMode)
            {
                case Domain.Enum.UnitOperationMode.HeatMain:
                case Domain.Enum.UnitOperationMode.HeatStandby:
                case Domain.Enum.UnitOperationMode.HeatSupplemental:
                    {
                        double deltaTemperature_F = Math.Abs(mIndoorCoilLeavingAirDB - mOutsideAirDB);
                        // Compare Delta T between indoor air and outdoor air.
                        // Percentage based on supply and ambient temperature.
                        double uMinimum = CabinetTemperatureLoss.HeatingMinimumDeltaT;
                        double uMaximum = 0;
                        double tMaximum = CabinetTemperatureLoss.HeatingMaximumDeltaT;
                        double percentHeaderMaximum = CabinetTemperatureLoss.HeatingPercentLoss / 100;
                        // These steps draw a line that is zero loss at the minimum delta T and the
                        // full percentage at the maximum. For example, minimum 20, maximum 100 and
                        // 10 percent give an intercept of -2/80 = -0.025 and a slope of 0.125/100
                        // = 0.00125. A delta T of 60 then gives 0.05, so derate is 0.95; a delta T
                        // of 20 gives 0.
                        double percentHeaderAtZero = (uMaximum * tMaximum - percentHeaderMaximum * uMinimum) / (tMaximum - uMinimum);
                        double uDifference = (percentHeaderMaximum - percentHeaderAtZero) / tMaximum;
                        double percent = (deltaTemperature_F * uDifference) + percentHeaderAtZero;
                        // Constrain the percent between uMaximum and percentHeaderMaximum
                        percent = Math.Max(percent, uMaximum);
                        percent = Math.Min(percent, percentHeaderMaximum);
                        double derate = 1 - percent;

                        if (packageA2A != null)
                        {
                            // Taken from sensible capacity before it is scaled, so this records
                            // the amount lost (sensible × percent), not the capacity left.
                            HeatPumpAmbientAdjustedCapacity_btuHOUR = packageA2A.IndoorCapacitySensible_btuHOUR * (1 - derate);
                            packageA2A.IndoorCapacityTotal_btuHOUR *= derate; // Ambient loss
                            packageA2A.IndoorCapacitySensible_btuHOUR *= derate; // Ambient loss
                            packageA2A.IndoorCapacityLatent_btuHOUR *= derate; // Ambient loss
                            packageA2A.IndoorCapacityTotalNoDefrost_btuHOUR *= derate; // Ambient loss

                            double grains = packageA2A.AirStreamLeavingIndoorHeatExchanger.Grains;
                            // The leaving enthalpy is pulled back toward the entering enthalpy so
                            // that the air rise shrinks by the same derate factor. Grains keep
                            // their leaving value.
                            double enthalpy = packageA2A.AirStreamEnteringIndoorHeatExchanger.Enthalpy + (packageA2A.AirStreamLeavingIndoorHeatExchanger.Enthalpy - packageA2A.AirStreamEnteringIndoorHeatExchanger.Enthalpy) * derate;
                            packageA2A.AirStreamLeavingIndoorHeatExchanger.UpdateConditions(Domain.Enum.PsychrometricInputOption.GrainsHumidityRatioEnthalpy, grains, enthalpy, packageA2A.AirStreamEnteringIndoorHeatExchanger.Altitude);

                        }
                        else
                        {
                            HeatPumpAmbientAdjustedCapacity_btuHOUR = packageA2W.IndoorCapacitySensible_btuHOUR * (1 - derate);
                            // The air-to-water path scales total, sensible and latent capacity
                            // only; it has no no-defrost total.
                            packageA2W.IndoorCapacityTotal_btuHOUR *= derate; // Ambient loss
                            packageA2W.IndoorCapacitySensible_btuHOUR *= derate; // Ambient loss
                            packageA2W.IndoorCapacityLatent_btuHOUR *= derate; // Ambient loss

                            double grains = packageA2W.AirStreamLeavingIndoorHeatExchanger.Grains;
                            double enthalpy = packageA2W.AirStreamEnteringIndoorHeatExchanger.Enthalpy + (packageA2W.AirStreamLeavingIndoorHeatExchanger.Enthalpy - packageA2W.AirStreamEnteringIndoorHeatExchanger.Enthalpy) * derate;
                            packageA2W.AirStreamLeavingIndoorHeatExchanger.UpdateConditions(Domain.Enum.PsychrometricInputOption.GrainsHumidityRatioEnthalpy, grains, enthalpy, packageA2W.AirStreamEnteringIndoorHeatExchanger.Altitude);
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }
}
