/*
 * Shared base for DX package modules. It holds the supply-side entering and leaving connections
 * and models heat passing through the cabinet to or from outdoor air in one of two ways. Assigning
 * CabinetTemperatureLoss builds one solver per UA curve it carries.
 * UpdateConnectionForCabinetHeatLoss_UAMethod reads a UA at the outdoor dry bulb, turns it into a
 * capacity and an enthalpy change with CalculateCabinetHeatLoss, and shifts the given air point in
 * place through UpdateCabinetHeatLossLeavingAir. AdjustCapacityForCabinetHeatLosses_OldMethod runs
 * after a package's own performance and scales its indoor capacities and leaving air. Each path
 * checks UseUAMethod, so only one acts for a given loss setting.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Linq;

namespace QUANOTO.Platform.Performance;

internal abstract class ModuleDxPackage : Module
{
    #region Fields & Properties
    private CabinetTemperatureLoss cabinetTemperatureLoss;
    /// <summary>
    /// One solver per UA curve: heating or cooling, before or after the coil. Each stays null until
    /// a loss object supplying that curve is assigned.
    /// </summary>
    private SolverManager HeatingUaBeforeCoilSolver, HeatingUaAfterCoilSolver, CoolingUaBeforeCoilSolver, CoolingUaAfterCoilSolver;

    internal CabinetTemperatureLoss CabinetTemperatureLoss
    {
        get => cabinetTemperatureLoss;
        // A null value, or a curve left null, builds no solver, so a solver from an earlier
        // assignment stays in place.
        set
        {
            cabinetTemperatureLoss = value;
            if (value is not null)
            {
                if (cabinetTemperatureLoss.HeatingUaBeforeCoilPoints is not null)
                    HeatingUaBeforeCoilSolver = new SolverManager(cabinetTemperatureLoss.HeatingUaBeforeCoilPoints);

                if (cabinetTemperatureLoss.HeatingUaAfterCoilPoints is not null)
                    HeatingUaAfterCoilSolver = new SolverManager(cabinetTemperatureLoss.HeatingUaAfterCoilPoints);

                if (cabinetTemperatureLoss.CoolingUaBeforeCoilPoints is not null)
                    CoolingUaBeforeCoilSolver = new SolverManager(cabinetTemperatureLoss.CoolingUaBeforeCoilPoints);

                if (cabinetTemperatureLoss.CoolingUaAfterCoilPoints is not null)
                    CoolingUaAfterCoilSolver = new SolverManager(cabinetTemperatureLoss.CoolingUaAfterCoilPoints);
            }
        }
    }

    internal ModuleConnection Entering = new(ConnectionCharacteristicEnum.Entering, AirStreamLocation.Supply);
    internal ModuleConnection Leaving = new(ConnectionCharacteristicEnum.Leaving, AirStreamLocation.Supply);

    /// <summary>
    /// NaN until a run sets them; derived modules zero all four at the start of each calculation.
    /// </summary>
    internal double CabinetHeatLossPreCoil_btuHOUR { get; private protected set; } = double.NaN;
    internal double CabinetHeatLossPostCoil_btuHOUR { get; private protected set; } = double.NaN;
    internal double CabinetHeatGainPreCoil_btuHOUR { get; private protected set; } = double.NaN;
    internal double CabinetHeatGainPostCoil_btuHOUR { get; private protected set; } = double.NaN;
    internal PsychrometricPoint OutsideAirPoint;
    internal ComplexRefrigerationChargeCircuits RefrigerationCharges;
    /// <summary>
    /// Set only by the percent-loss path, as the sensible capacity removed by the cabinet.
    /// </summary>
    internal double HeatPumpAmbientAdjustedCapacity_btuHOUR { get; set; } = double.NaN;

    #endregion
    #region Constructors
    protected ModuleDxPackage(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
    {
        Connections = [Entering, Leaving];
    }

    #endregion
    #region Static Methods
    /// <summary>
    /// Worked example: a ua of 2 at 400 SCFM becomes 2 × 20 = 40; a 30 F gap to outdoors gives 1200
    /// btu/h; at 1800 lbm/h that is about 0.667 btu/lbm. The absolute difference means the result
    /// is never negative, so the caller picks the sign.
    /// </summary>
    internal static void CalculateCabinetHeatLoss(double ua, AirStreamPoint enteringAir, PsychrometricPoint outsideAir, out double capacity_btuHOUR, out double delta_btuLBM)
    {
        // Scales the curve's UA by the square root of standard airflow. The parameter is a local
        // copy, so the caller's value is unchanged.
        ua *= Math.Sqrt(enteringAir.Airflow_SCFM);
        capacity_btuHOUR = ua * Math.Abs(enteringAir.DryBulb_F - outsideAir.DryBulb_F);
        delta_btuLBM = capacity_btuHOUR / enteringAir.MassFlow_lbmHOUR;
    }

    /// <summary>
    /// Moves the given point in place rather than returning a new one. A positive delta removes
    /// heat and a negative one adds it.
    /// </summary>
    internal static void UpdateCabinetHeatLossLeavingAir(AirStreamPoint entering, double delta_btuLBM, bool isBeforeCoil)
    {
        var grains = entering.Grains_grainsLBM;
        // Moisture is held constant, and only the enthalpy changes.
        var enthalpy = entering.Enthalpy_btuLBM - delta_btuLBM;
        if (isBeforeCoil)
        {
            PsychrometricPoint pointAtNewEnthalpy = new(PsychrometricInputs.Enthalpy, grains, enthalpy, entering.Altitude_ft);
            // Before the coil, if cooling at constant moisture drives the air to saturation (dry
            // bulb matching wet bulb within the tolerances), the point is set at 100% RH with the
            // new enthalpy instead, letting moisture fall.
            if (Mathematics.IsClose(pointAtNewEnthalpy.DryBulb_F, pointAtNewEnthalpy.WetBulb_F, 1e-9, .001))
                entering.UpdateConditions(PsychrometricInputs.RelativeHumidity, enthalpy, 100, entering.Altitude_ft);
            else
                entering.UpdateConditions(PsychrometricInputs.Enthalpy, grains, enthalpy, entering.Altitude_ft);
        }
        else
            entering.UpdateConditions(PsychrometricInputs.Enthalpy, grains, enthalpy, entering.Altitude_ft);
    }
    #endregion
    #region Methods
    /// <summary>
    /// Applies the cabinet effect for the current mode to one side of the coil: a gain in Cooling,
    /// a loss in the heating modes. It records the capacity in the matching property. Any other
    /// mode leaves both the air and the properties untouched.
    /// </summary>
    protected void UpdateConnectionForCabinetHeatLoss_UAMethod(AirStreamPoint enteringAir, PsychrometricPoint outsideAir, bool isBeforeCoil)
    {
        if (CabinetTemperatureLoss is null || !CabinetTemperatureLoss.UseUAMethod)
            return;

        // Curve points hold UA in X and outdoor dry bulb in Y. A point within 0.1 of the current
        // outdoor temperature is used directly; otherwise the solver's linear estimate at that
        // temperature is used.
        double GetUaValue(SolverManager solver)
        {
            var points = solver.DataPoints;
            foreach (var point in points)
                if (Mathematics.IsClose(outsideAir.DryBulb_F, point.Y, 1e-9, .1))
                    return point.X;

            return solver.GetNextGuess(SolverMethod.Linear, outsideAir.DryBulb_F);
        }
        switch (OperatingMode)
        {
            case UnitOperationMode.Cooling:
                {
                    var ua = 0.0;
                    if (isBeforeCoil && CoolingUaBeforeCoilSolver is not null)
                        ua = GetUaValue(CoolingUaBeforeCoilSolver);
                    else if (!isBeforeCoil && CoolingUaAfterCoilSolver is not null)
                        ua = GetUaValue(CoolingUaAfterCoilSolver);

                    // A zero or negative UA, or no curve for this side, zeroes only this side's
                    // figure for the mode.
                    if (ua <= 0)
                    {
                        if (isBeforeCoil) CabinetHeatGainPreCoil_btuHOUR = 0;
                        else CabinetHeatGainPostCoil_btuHOUR = 0;
                        break;
                    }
                    CalculateCabinetHeatLoss(ua, enteringAir, outsideAir, out var capacity, out var delta);
                    // The delta is negated so the enthalpy rises, adding the cabinet gain to the
                    // air.
                    UpdateCabinetHeatLossLeavingAir(enteringAir, -delta, isBeforeCoil);
                    if (isBeforeCoil) CabinetHeatGainPreCoil_btuHOUR = capacity;
                    else CabinetHeatGainPostCoil_btuHOUR = capacity;
                    break;
                }
            case UnitOperationMode.Heating:
            case UnitOperationMode.AhuDefrost:
            case UnitOperationMode.RheatHeating:
                {
                    var ua = 0.0;
                    if (isBeforeCoil && HeatingUaBeforeCoilSolver is not null)
                        ua = GetUaValue(HeatingUaBeforeCoilSolver);
                    else if (!isBeforeCoil && HeatingUaAfterCoilSolver is not null)
                        ua = GetUaValue(HeatingUaAfterCoilSolver);

                    if (ua <= 0)
                    {
                        if (isBeforeCoil) CabinetHeatLossPreCoil_btuHOUR = 0;
                        else CabinetHeatLossPostCoil_btuHOUR = 0;
                        break;
                    }
                    CalculateCabinetHeatLoss(ua, enteringAir, outsideAir, out var capacity, out var delta);
                    // A positive delta lowers the enthalpy, removing the cabinet loss from the
                    // air.
                    UpdateCabinetHeatLossLeavingAir(enteringAir, delta, isBeforeCoil);
                    if (isBeforeCoil) CabinetHeatLossPreCoil_btuHOUR = capacity;
                    else CabinetHeatLossPostCoil_btuHOUR = capacity;
                    break;
                }
        }
    }

    /// <summary>
    /// Percent-loss path. It needs a loss object with UseUAMethod false and exactly one package
    /// argument; the air-to-air package is used when both are given. Only the heating modes change
    /// anything.
    /// </summary>
    protected void AdjustCapacityForCabinetHeatLosses_OldMethod(DxPackageAc packageA2A = null, DxPackageWc packageA2W = null)
    {
        if (CabinetTemperatureLoss is null || CabinetTemperatureLoss.UseUAMethod
            || packageA2A is null && packageA2W is null)
            return;

        double returnTemp, supplyTemp;
        if (packageA2A is not null)
        {
            // The outdoor dry bulb serves as the reference temperature; the indoor coil's leaving
            // dry bulb is compared against it.
            returnTemp = packageA2A.OutsideAirPoint.DryBulb_F;
            supplyTemp = packageA2A.IndoorHeatExchangers.First().AirStreamLeaving.DryBulb_F;
        }
        else
        {
            returnTemp = packageA2W.OutsideAirPoint.DryBulb_F;
            supplyTemp = packageA2W.AirStreamLeavingIndoorHeatExchanger.DryBulb_F;
        }
        double capacityAdjustment;
        switch (OperatingMode)
        {
            case UnitOperationMode.Heating:
            case UnitOperationMode.AhuDefrost:
            case UnitOperationMode.RheatHeating:
                var deltaT = Math.Abs(supplyTemp - returnTemp);
                var deltaTMin = CabinetTemperatureLoss.HeatingMinimumDeltaT;
                var percentCapacityLossMin = 0.0;
                var deltaTMax = CabinetTemperatureLoss.HeatingMaximumDeltaT;
                var percentCapacityLossMax = CabinetTemperatureLoss.HeatingPercentLoss / 100.0;
                // The intercept and slope reduce to loss = percentMax × (deltaT − deltaTMin) /
                // (deltaTMax − deltaTMin). With limits of 10 and 60 F and 20% loss, a 35 F
                // difference gives 0.2 × 25 / 50 = 0.10.
                var b = (percentCapacityLossMin * deltaTMax - percentCapacityLossMax * deltaTMin) / (deltaTMax - deltaTMin);
                var m = (percentCapacityLossMax - b) / deltaTMax;
                var percentCapacityLoss = ((deltaT * m) + b);
                // Clamping keeps the loss between 0 at or below deltaTMin and the full percentage
                // at or above deltaTMax. In the example above, capacityAdjustment becomes 0.90.
                percentCapacityLoss = Math.Max(percentCapacityLoss, percentCapacityLossMin);
                percentCapacityLoss = Math.Min(percentCapacityLoss, percentCapacityLossMax);
                capacityAdjustment = 1.0 - percentCapacityLoss;
                break;
            default:
                return;
        }
        if (packageA2A is not null)
        {
            // This is computed before sensible capacity is scaled, so it records the sensible
            // amount removed: 10% of it in the example.
            HeatPumpAmbientAdjustedCapacity_btuHOUR = packageA2A.IndoorCapacitySensible_btuHOUR * (1.0 - capacityAdjustment);
            packageA2A.IndoorCapacityTotal_btuHOUR *= capacityAdjustment;
            packageA2A.IndoorCapacitySensible_btuHOUR *= capacityAdjustment;
            packageA2A.IndoorCapacityLatent_btuHOUR *= capacityAdjustment;
            // Only the air-to-air package has a no-defrost total, so the water-cooled branch
            // scales three capacities.
            packageA2A.IndoorCapacityTotalNoDefrost_btuHOUR *= capacityAdjustment;
            var grains = packageA2A.AirStreamLeavingIndoorHeatExchanger.Grains_grainsLBM;
            // The leaving enthalpy moves back toward the entering enthalpy by the same factor,
            // keeping the leaving moisture. For example, 20 → 30 btu/lbm at 0.9 becomes 29.
            var enthalpy = packageA2A.AirStreamEnteringIndoorHeatExchanger.Enthalpy_btuLBM + (packageA2A.AirStreamLeavingIndoorHeatExchanger.Enthalpy_btuLBM - packageA2A.AirStreamEnteringIndoorHeatExchanger.Enthalpy_btuLBM) * capacityAdjustment;
            packageA2A.AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputs.Enthalpy, grains, enthalpy, packageA2A.AirStreamEnteringIndoorHeatExchanger.Altitude_ft);
        }
        else
        {
            HeatPumpAmbientAdjustedCapacity_btuHOUR = packageA2W.IndoorCapacitySensible_btuHOUR * (1.0 - capacityAdjustment);
            packageA2W.IndoorCapacityTotal_btuHOUR *= capacityAdjustment;
            packageA2W.IndoorCapacitySensible_btuHOUR *= capacityAdjustment;
            packageA2W.IndoorCapacityLatent_btuHOUR *= capacityAdjustment;
            var grains = packageA2W.AirStreamLeavingIndoorHeatExchanger.Grains_grainsLBM;
            var enthalpy = packageA2W.AirStreamEnteringIndoorHeatExchanger.Enthalpy_btuLBM + (packageA2W.AirStreamLeavingIndoorHeatExchanger.Enthalpy_btuLBM - packageA2W.AirStreamEnteringIndoorHeatExchanger.Enthalpy_btuLBM) * capacityAdjustment;
            packageA2W.AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputs.Enthalpy, grains, enthalpy, packageA2W.AirStreamEnteringIndoorHeatExchanger.Altitude_ft);
        }
    }
    #endregion
}
