/*
 * Fills a PerformanceValues collection with report entries for water-cooled condenser heat
 * exchangers and for supply and return fans. Each helper reads one module output and writes its
 * figures under report-dictionary keys. Condenser entries combine a refrigeration package with its
 * piping package, and cooling and heating modes write under separate keys. Both modes share one
 * maximum-operating-pressure key, which is kept by whichever mode is written first. The fan
 * helpers read the fan and motor of a fan assembly, report single-wheel and combined operating
 * points, and then build chart series: a stall line, a parabolic system curve, and the performance
 * points at operating and at standard air density. A null module output makes its helper write
 * nothing.
 */
using System;
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Method;

public partial class PerformanceValuesManager
{
    /// <summary>
    /// Writes cooling-mode condenser values when a cooling module is present. Heating-mode values
    /// are written only when a heating module is present and the unit options include a
    /// water-source heat pump. Cooling runs first, so when both run, the shared maximum-pressure
    /// key holds the cooling package's value. fs is read only for a non-null heating module,
    /// because &amp;&amp; short-circuits.
    /// </summary>
    private static void AddWaterCooledCondenserValues(
        PerformanceValues values,
        ModuleAirToWaterRefrigerationOutput moduleWcCooling,
        ModuleAirToWaterRefrigerationOutput moduleWcHeating,
        FeatureString fs
    )
    {
        if (moduleWcCooling != null)
        {
            AddCoolingWcCondenserValues(values, moduleWcCooling.RefrigerationPackage, moduleWcCooling.PipingPackage);
        }
        if (moduleWcHeating != null && fs.UnitOptions.Has_WaterSourceHeatPump)
        {
            AddHeatingWcCondenserValues(values, moduleWcHeating.RefrigerationPackage, moduleWcHeating.PipingPackage);
        }
    }

    /// <summary>
    /// Overload for a water-cooled condensing unit. Its CondensingUnit is passed as the
    /// refrigeration package, so only cooling-mode keys are written and no heat-pump option is
    /// checked.
    /// </summary>
    private static void AddWaterCooledCondenserValues(
        PerformanceValues values,
        ModuleCondensingUnitWaterCooledOutput moduleWcCooling
    )
    {
        // With no condensing-unit module, nothing is written for the condenser.
        if (moduleWcCooling == null)
        {
            return;
        }
        AddCoolingWcCondenserValues(values, moduleWcCooling.CondensingUnit, moduleWcCooling.PipingPackage);
    }

    /// <summary>
    /// Writes cooling-mode water-side figures from any package implementing
    /// IRefrigerationPackageSomethingToWaterOutput. Both the package and the piping are
    /// dereferenced without checks, so callers must pass non-null objects, as the two callers do by
    /// reading them from a non-null module.
    /// </summary>
    private static void AddCoolingWcCondenserValues(
        PerformanceValues values,
        IRefrigerationPackageSomethingToWaterOutput condenserWc,
        PipingPackageOutput piping
    )
    {
        // The total water-side drop is the heat-exchanger drop plus the piping drop, both in feet
        // of head. For example, 8.5 ft through the exchanger and 3.0 ft in the piping give 11.5
        // ft. The exchanger-only drop is also reported on its own.
        double totalPressureDropWaterSide_ft = condenserWc.PressureDropWaterSide_ft + piping.PressureDrop_ft;
        FluidStreamOutput enteringGlycol = condenserWc.OutdoorEnteringFluid;
        FluidStreamOutput leavingGlycol = condenserWc.OutdoorLeavingFluid;

        // Flow rate and glycol concentration come from the entering stream. The leaving stream
        // supplies only the leaving temperature.
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateCoolingMode, enteringGlycol.VolumetricFlow_gpm);
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropCoolingMode, condenserWc.PressureDropWaterSide_ft);
        values.Add(ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropCoolingMode, totalPressureDropWaterSide_ft);
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureCoolingMode, enteringGlycol.Temperature_F);
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureCoolingMode, leavingGlycol.Temperature_F);
        // Glycol concentration is written only by this cooling helper; the heating helper has no
        // matching entry.
        values.Add(ReportDictionaryWaterCooledCondenser.FluidGlycolConcentrationPercent, enteringGlycol.VolumetricConcentration);
        // The first value written under this key is kept. A later call for the other mode, or any
        // earlier writer, leaves it unchanged.
        if (!values.ContainsKey(ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge))
        {
            values.Add(ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge, condenserWc.MaximumOperatingPressure_psig);
        }
    }

    /// <summary>
    /// Heating-mode counterpart of the cooling helper, taking the concrete air-to-water package
    /// type. It writes the same water-side figures under heating-mode keys, except glycol
    /// concentration.
    /// </summary>
    private static void AddHeatingWcCondenserValues(
        PerformanceValues values,
        RefrigerationPackageAirToWaterOutput condenserWc,
        PipingPackageOutput piping
    )
    {
        // Same sum as in cooling mode, taken from the heating module's own exchanger and piping
        // drops.
        double totalPressureDropWaterSide_ft = condenserWc.PressureDropWaterSide_ft + piping.PressureDrop_ft;
        FluidStreamOutput enteringGlycol = condenserWc.OutdoorEnteringFluid;
        FluidStreamOutput leavingGlycol = condenserWc.OutdoorLeavingFluid;

        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerFlowRateHeatingMode, enteringGlycol.VolumetricFlow_gpm);
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerPressureDropHeatingMode, condenserWc.PressureDropWaterSide_ft);
        values.Add(ReportDictionaryWaterCooledCondenser.WaterSideTotalPressureDropHeatingMode, totalPressureDropWaterSide_ft);
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerEnteringTemperatureHeatingMode, enteringGlycol.Temperature_F);
        values.Add(ReportDictionaryWaterCooledCondenser.HeatExchangerLeavingTemperatureHeatingMode, leavingGlycol.Temperature_F);
        // Adds the heating package's pressure only when no earlier call has set the key, such as
        // the cooling helper in the same pass.
        if (!values.ContainsKey(ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge))
        {
            values.Add(ReportDictionaryWaterCooledCondenser.MaxOperatingPressureGauge, condenserWc.MaximumOperatingPressure_psig);
        }
    }

    /// <summary>
    /// Writes supply-fan entries to three report groups in turn: static pressure, cooling-section
    /// air handler, and blower rating. It then adds chart markers and series for the fan curve.
    /// Unit options from fs decide the back-draft damper flag, the VFD bypass flag and whether the
    /// blower-rating VFD frequency appears.
    /// </summary>
    private static void AddSupplyFanValues(
        PerformanceValues values,
        FeatureString fs,
        ModuleFanOutput moduleSupplyFan
    )
    {
        if (moduleSupplyFan == null)
        {
            return;
        }
        FanAssemblyOutput fanAssembly = moduleSupplyFan.FanAssembly;
        // The fan assembly, its Fan and its Motor are dereferenced without checks, so a non-null
        // module must carry all three.
        FanOutput fan = fanAssembly.Fan;
        MotorOutput motor = fanAssembly.Motor;

        // Two operating points are used. The single-fan point feeds per-wheel figures: static
        // pressure, brake power, blower-rating RPM and wheel airflow. The combined point feeds the
        // unit airflow and the cooling-section RPM.
        FanPointOutput operatingPoint = fan.OperatingPointActualAirSingleFan;
        FanPointOutput operatingPointMultipleFans = fan.OperatingPointActualAir;

        // The standard-air data set gives the chart point count and the standard-density series.
        // The operating-air set gives the blocked-duct pressure, the stall data and the
        // operating-density series.
        FanDataSetOutput performanceDataAtStandardAirSingleFan = fan.PerformanceDataAtStandardAirSingleFan;
        FanDataSetOutput performanceDataSingleFan = fan.PerformanceDataAtOperatingAirSingleFan;

        // The dirt allowance reported is the module's extra pressure drop inside the unit.
        values.Add(ReportDictionaryStaticPressure.PressureDropDirtAllowance, moduleSupplyFan.PressureDropExtraInsideUnit_inwg);
        values.Add(ReportDictionaryStaticPressure.SupplyFanTotalStaticPressure, operatingPoint.StaticPressure_inwg);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanQuantity, fan.Quantity);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanBladeQuantity, fan.BladeQuantity);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanDiameter, fan.WheelDiameter_in);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanName, fan.Description);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingBHPSingleFan, operatingPoint.Power_bhp);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingRPM, operatingPointMultipleFans.RPM);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanFanEnergyIndex, fanAssembly.FanEnergyIndex);
        // The cooling-section style is the enum name, while the blower rating below uses a display
        // string looked up in Resources.FanStyles.
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanStyle, fan.FanStyle.ToString());
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanWheelWidth, fan.WheelWidth_in);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanBandSize, fan.BandWidth_in);
        // The cooling-section copy of the operating frequency is always written. The blower-rating
        // copy further down needs the supply VFD option.
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanOperatingVFDFrequency, motor.Frequency_operating);
        values.Add(ReportDictionaryCoolingSectionAirHandler.SupplyFanDriveType, FanDriveTypeToString(fanAssembly.FanDrive));

        values.Add(ReportDictionaryBlowerRatingSupply.Title, GetBlowerRatingTitle(fan));
        values.Add(ReportDictionaryBlowerRatingSupply.Quantity, fan.Quantity);
        values.Add(ReportDictionaryBlowerRatingSupply.DriveType, FanDriveTypeToString(fanAssembly.FanDrive));
        values.Add(ReportDictionaryBlowerRatingSupply.HasBackDraftDampers, fs.UnitOptions.Has_SupplyFanBackDraftDampers);
        values.Add(ReportDictionaryBlowerRatingSupply.StaticPressureTotal, operatingPoint.StaticPressure_inwg);
        values.Add(ReportDictionaryBlowerRatingSupply.StaticPressureMaxDuctBlockedAirway, performanceDataSingleFan.BlockedDuctMaxStaticPressure_inwg);
        values.Add(ReportDictionaryBlowerRatingSupply.StaticPressureMinimumVav, fan.MinimumVavBoxStaticPressure_inwg);
        values.Add(ReportDictionaryBlowerRatingSupply.Airflow, operatingPointMultipleFans.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingSupply.BrakePower, operatingPoint.Power_bhp);
        values.Add(ReportDictionaryBlowerRatingSupply.Rpm, operatingPoint.RPM);
        // Efficiency is scaled by 100 for reporting, so 0.68 is written as 68.
        values.Add(ReportDictionaryBlowerRatingSupply.Efficiency, operatingPoint.Efficiency * 100);
        values.Add(ReportDictionaryBlowerRatingSupply.FanEnergyIndex, fanAssembly.FanEnergyIndex);

        double bandWidth = fan.BandWidth_in;
        double wheelWidth = fan.WheelWidth_in;
        // Share of the wheel width not covered by the band. A 20 in wheel with a 5 in band gives
        // (20 - 5) / 20 * 100 = 75. Because this is floating-point division, a zero wheel width
        // yields a non-finite double instead of throwing.
        double bandPercentage = (wheelWidth - bandWidth) / wheelWidth * 100;
        values.Add(ReportDictionaryBlowerRatingSupply.WheelModel, fan.Description);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelType, Resources.FanStyles[fan.FanStyle]);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelAirflow, operatingPoint.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelBandSize, bandWidth);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelWidth, wheelWidth);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelWidthPercentage, bandPercentage);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelDiameter, fan.WheelDiameter_in);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelRpmMax, fan.RPMMax);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelInertia, fan.WR2);
        values.Add(ReportDictionaryBlowerRatingSupply.WheelBladeQuantity, fan.BladeQuantity);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorHasVfdBypass, fs.UnitOptions.Has_SupplyVFDBypass);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorEnclosureType, Resources.GetEnumString(motor.Enclosure));
        values.Add(ReportDictionaryBlowerRatingSupply.MotorFrameSize, motor.FrameSize);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorOperatingRpm, motor.RPM_operating);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorNameplatePower, motor.HP_nominal);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorNameplateRpm, motor.RPM_nominal);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorNameplateVoltage, motor.Voltage);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorNameplateVoltageFrequency, motor.Frequency_nominal);
        values.Add(ReportDictionaryBlowerRatingSupply.MotorNameplateVoltagePhase, motor.Phase);
        // The blower-rating VFD operating frequency appears only when the unit options include a
        // supply VFD.
        if (fs.UnitOptions.Has_SupplyVFD)
        {
            values.Add(ReportDictionaryBlowerRatingSupply.MotorVfdOperatingFrequency, motor.Frequency_operating);
        }
        // Inlet and outlet sound are each reported as octave-band values plus one A-weighted
        // figure.
        values.Add(ReportDictionaryBlowerRatingSupply.SoundInlet, fan.SoundInlet.OctaveValues);
        values.Add(ReportDictionaryBlowerRatingSupply.SoundInletAWeight, fan.SoundInlet.AWeight);
        values.Add(ReportDictionaryBlowerRatingSupply.SoundOutlet, fan.SoundOutlet.OctaveValues);
        values.Add(ReportDictionaryBlowerRatingSupply.SoundOutletAWeight, fan.SoundOutlet.AWeight);

        // DataPoints that are sorted by airflow
        int count = performanceDataAtStandardAirSingleFan.DataPoints.Count;
        // The count comes from the standard-air data set. When it is zero, the method returns
        // before any chart entry is written, including the operating marker and the stall line.
        // The operating-air loop below indexes the same count, so that set needs at least as many
        // points.
        if (count == 0)
        {
            return;
        }
        // Four lists, each sized to the point count, hold the chart series. The airflow and
        // static-pressure lists serve the stall line, the system curve and both performance series
        // in turn.
        List<double> charts_Airflows = new(count);
        List<double> charts_StaticPressures = new(count);
        List<double> charts_Powers = new(count);
        List<double> charts_Efficiencies = new(count);

        // These operating-point markers use the single-wheel point, the same one reported as the
        // blower-rating airflow and static pressure above.
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointOperatingAirflow, operatingPoint.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointOperatingStaticPressure, operatingPoint.StaticPressure_inwg);

        // The minimum-airflow-before-stall marker comes from the operating-air data set, as do the
        // stall line and blocked-duct pressure.
        FanPointOutput minimumAirflowBeforeStall = performanceDataSingleFan.MinimumAirflowBeforeStall;
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointMinimumAirflowBeforeStall, minimumAirflowBeforeStall.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointMinimumStaticPressureBeforeStall, minimumAirflowBeforeStall.StaticPressure_inwg);

        // Copies the stall line point by point into paired airflow and static-pressure series.
        foreach (FanPointOutput point in performanceDataSingleFan.StallLine)
        {
            charts_Airflows.Add(point.Airflow_cfm);
            charts_StaticPressures.Add(point.StaticPressure_inwg);
        }
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsStallAirflow, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsStallStaticPressure, charts_StaticPressures);
        charts_Airflows.Clear();
        charts_StaticPressures.Clear();

        double minimumVavBoxStaticPressure_inwg = fan.MinimumVavBoxStaticPressure_inwg;
        // Fits the parabola SP = c * Q² + SPmin through (0, SPmin) and the operating point. With
        // 4000 cfm at 2.0 inwg and a 0.5 inwg minimum, c = 1.5 / 16,000,000 = 9.375e-8. At 2000
        // cfm this gives 9.375e-8 * 4,000,000 + 0.5 = 0.875 inwg.
        double coefficient = (operatingPoint.StaticPressure_inwg - minimumVavBoxStaticPressure_inwg) / Math.Pow(operatingPoint.Airflow_cfm, 2);
        int steps = 10;
        // Eleven points (i from 0 to 10 inclusive) step the airflow from zero to the operating
        // airflow in tenths. The first point sits at the minimum VAV pressure and the last at the
        // operating static pressure.
        for (int i = 0; i <= steps; i++)
        {
            double airflow = operatingPoint.Airflow_cfm / steps * i;
            double staticPressure = coefficient * Math.Pow(airflow, 2) + minimumVavBoxStaticPressure_inwg;
            charts_Airflows.Add(airflow);
            charts_StaticPressures.Add(staticPressure);
        }
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsSystemAirflow, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsSystemStaticPressure, charts_StaticPressures);
        charts_Airflows.Clear();
        charts_StaticPressures.Clear();

        charts_Powers.Clear();
        charts_Efficiencies.Clear();
        // Builds the performance series at operating air density, with efficiency scaled to
        // percent as for the single values above.
        for (int i = 0; i < count; i++)
        {
            FanPointOutput point = performanceDataSingleFan.DataPoints[i];
            charts_Airflows.Add(point.Airflow_cfm);
            charts_StaticPressures.Add(point.StaticPressure_inwg);
            charts_Powers.Add(point.Power_bhp);
            charts_Efficiencies.Add(point.Efficiency * 100);
        }
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsAirflow, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsStaticPressure, charts_StaticPressures);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsPower, charts_Powers);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsEfficiency, charts_Efficiencies);

        // The same DataPoints but with airflow converted to standard air density
        charts_Airflows.Clear();
        charts_StaticPressures.Clear();
        charts_Powers.Clear();
        charts_Efficiencies.Clear();
        // Same loop over the standard-air data set, filling the standard-density keys.
        for (int i = 0; i < count; i++)
        {
            FanPointOutput point = performanceDataAtStandardAirSingleFan.DataPoints[i];
            charts_Airflows.Add(point.Airflow_cfm);
            charts_StaticPressures.Add(point.StaticPressure_inwg);
            charts_Powers.Add(point.Power_bhp);
            charts_Efficiencies.Add(point.Efficiency * 100);
        }
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsAirflowStandardAirDensity, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsStaticPressureStandardAirDensity, charts_StaticPressures);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsPowerStandardAirDensity, charts_Powers);
        values.Add(ReportDictionaryBlowerRatingSupply.ChartPointsEfficiencyStandardAirDensity, charts_Efficiencies);
    }

    /// <summary>
    /// Return-fan counterpart of AddSupplyFanValues, writing unit-information, cooling-section and
    /// blower-rating entries, then the same chart series under return-fan keys. The caller's
    /// external static pressure is reported exactly as passed. Unlike the supply helper, it reports
    /// fan.Name in the cooling section. It writes width, band and blade-pitch figures only for the
    /// fan styles that use them, and it can add a relief-damper drop.
    /// </summary>
    private static void AddReturnFanValues(
        PerformanceValues values,
        FeatureString fs,
        ModuleFanOutput moduleReturnFan,
        double espReturnFan_inwg
    )
    {
        // With no return-fan module, nothing is written, and espReturnFan_inwg goes unused.
        if (moduleReturnFan == null)
        {
            return;
        }
        // As for the supply fan, the assembly, fan and motor must all be non-null once the module
        // is present.
        FanAssemblyOutput fanAssembly = moduleReturnFan.FanAssembly;
        FanOutput fan = fanAssembly.Fan;
        MotorOutput motor = fanAssembly.Motor;

        FanPointOutput operatingPoint = fan.OperatingPointActualAirSingleFan;
        FanPointOutput operatingPointMultipleFans = fan.OperatingPointActualAir;

        FanDataSetOutput performanceDataAtStandardAirSingleFan = fan.PerformanceDataAtStandardAirSingleFan;
        FanDataSetOutput performanceDataSingleFan = fan.PerformanceDataAtOperatingAirSingleFan;

        // The unit-information airflow and total static pressure come from the combined point. The
        // blower-rating static pressure below uses the single-wheel point.
        values.Add(ReportDictionaryUnitInformation.ReturnFanAirFlow, operatingPointMultipleFans.Airflow_cfm);
        values.Add(ReportDictionaryUnitInformation.ReturnFanExternalStaticPressure, espReturnFan_inwg);
        values.Add(ReportDictionaryUnitInformation.ReturnFanTotalStaticPressure, operatingPointMultipleFans.StaticPressure_inwg);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanQuantity, fan.Quantity);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanBladeQuantity, fan.BladeQuantity);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanDiameter, fan.WheelDiameter_in);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanName, fan.Name);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingBHPSingleFan, operatingPoint.Power_bhp);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingRPM, operatingPointMultipleFans.RPM);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanFanEnergyIndex, fanAssembly.FanEnergyIndex);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanOperatingVFDFrequency, motor.Frequency_operating);
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanStyle, fan.FanStyle.ToString());
        values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanDriveType, FanDriveTypeToString(fanAssembly.FanDrive));
        // Plenum fans report wheel width and band size, and axial fans report blade pitch. Any
        // other style adds neither entry here.
        switch (fan.FanStyle)
        {
            case FanStyle.Plenum:
                values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanWheelWidth, fan.WheelWidth_in);
                values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanBandSize, fan.BandWidth_in);
                break;
            case FanStyle.Axial:
                values.Add(ReportDictionaryCoolingSectionAirHandler.ReturnFanBladePitch, fan.BladePitch_degree);
                break;
        }

        values.Add(ReportDictionaryBlowerRatingReturn.Title, GetBlowerRatingTitle(fan));
        values.Add(ReportDictionaryBlowerRatingReturn.Quantity, fan.Quantity);
        values.Add(ReportDictionaryBlowerRatingReturn.DriveType, FanDriveTypeToString(fanAssembly.FanDrive));
        values.Add(ReportDictionaryBlowerRatingReturn.HasBackDraftDampers, fs.UnitOptions.Has_ReturnFanBackDraftDampers);
        values.Add(ReportDictionaryBlowerRatingReturn.StaticPressureTotal, operatingPoint.StaticPressure_inwg);
        values.Add(ReportDictionaryBlowerRatingReturn.StaticPressureMaxDuctBlockedAirway, performanceDataSingleFan.BlockedDuctMaxStaticPressure_inwg);
        values.Add(ReportDictionaryBlowerRatingReturn.StaticPressureMinimumVav, fan.MinimumVavBoxStaticPressure_inwg);
        // The drop is written only when it is a non-null double greater than zero. For null, zero
        // or a negative value, the key stays absent.
        if (fanAssembly.ReliefDamperPressureDrop_inwg is double reliefDamperPressureDrop_inwg && reliefDamperPressureDrop_inwg > 0)
        {
            values.Add(ReportDictionaryBlowerRatingReturn.PressureDropReliefDampers, reliefDamperPressureDrop_inwg);
        }
        values.Add(ReportDictionaryBlowerRatingReturn.Airflow, operatingPointMultipleFans.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingReturn.BrakePower, operatingPoint.Power_bhp);
        values.Add(ReportDictionaryBlowerRatingReturn.Rpm, operatingPoint.RPM);
        values.Add(ReportDictionaryBlowerRatingReturn.Efficiency, operatingPoint.Efficiency * 100);
        values.Add(ReportDictionaryBlowerRatingReturn.FanEnergyIndex, fanAssembly.FanEnergyIndex);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelModel, fan.Description);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelType, Resources.FanStyles[fan.FanStyle]);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelAirflow, operatingPoint.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelDiameter, fan.WheelDiameter_in);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelRpmMax, fan.RPMMax);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelInertia, fan.WR2);
        values.Add(ReportDictionaryBlowerRatingReturn.WheelBladeQuantity, fan.BladeQuantity);
        // Width figures depend on style. Plenum fans get band size, width and the open-width
        // percentage (a 20 in wheel with a 5 in band gives 75). Forward-curve fans get only the
        // width, axial fans get blade pitch, and other styles get none of these.
        switch (fan.FanStyle)
        {
            case FanStyle.Plenum:
                double bandWidth = fan.BandWidth_in;
                double wheelWidth = fan.WheelWidth_in;
                double bandPercentage = (wheelWidth - bandWidth) / wheelWidth * 100;
                values.Add(ReportDictionaryBlowerRatingReturn.WheelBandSize, bandWidth);
                values.Add(ReportDictionaryBlowerRatingReturn.WheelWidth, wheelWidth);
                values.Add(ReportDictionaryBlowerRatingReturn.WheelWidthPercentage, bandPercentage);
                break;
            case FanStyle.ForwardCurve:
                values.Add(ReportDictionaryBlowerRatingReturn.WheelWidth, fan.WheelWidth_in);
                break;
            case FanStyle.Axial:
                values.Add(ReportDictionaryBlowerRatingReturn.WheelBladePitch, fan.BladePitch_degree);
                break;
        }
        values.Add(ReportDictionaryBlowerRatingReturn.MotorHasVfdBypass, fs.UnitOptions.Has_ReturnVFDBypass);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorEnclosureType, Resources.GetEnumString(motor.Enclosure));
        values.Add(ReportDictionaryBlowerRatingReturn.MotorFrameSize, motor.FrameSize);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorOperatingRpm, motor.RPM_operating);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorNameplatePower, motor.HP_nominal);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorNameplateRpm, motor.RPM_nominal);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorNameplateVoltage, motor.Voltage);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorNameplateVoltageFrequency, motor.Frequency_nominal);
        values.Add(ReportDictionaryBlowerRatingReturn.MotorNameplateVoltagePhase, motor.Phase);
        // The blower-rating VFD frequency needs the return VFD option, while the cooling-section
        // frequency above is always written.
        if (fs.UnitOptions.Has_ReturnVFD)
        {
            values.Add(ReportDictionaryBlowerRatingReturn.MotorVfdOperatingFrequency, motor.Frequency_operating);
        }
        values.Add(ReportDictionaryBlowerRatingReturn.SoundInlet, fan.SoundInlet.OctaveValues);
        values.Add(ReportDictionaryBlowerRatingReturn.SoundInletAWeight, fan.SoundInlet.AWeight);
        values.Add(ReportDictionaryBlowerRatingReturn.SoundOutlet, fan.SoundOutlet.OctaveValues);
        values.Add(ReportDictionaryBlowerRatingReturn.SoundOutletAWeight, fan.SoundOutlet.AWeight);

        // DataPoints that are sorted by airflow
        int count = performanceDataAtStandardAirSingleFan.DataPoints.Count;
        // The chart section mirrors the supply fan's. Zero standard-air points end the method
        // before any chart key is written, and the operating-air set must hold at least count
        // points.
        if (count == 0)
        {
            return;
        }
        List<double> charts_Airflows = new(count);
        List<double> charts_StaticPressures = new(count);
        List<double> charts_Powers = new(count);
        List<double> charts_Efficiencies = new(count);

        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointOperatingAirflow, operatingPoint.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointOperatingStaticPressure, operatingPoint.StaticPressure_inwg);

        // The stall marker and stall line are read from the operating-air data set, not the
        // standard-air one.
        FanPointOutput minimumAirflowBeforeStall = performanceDataSingleFan.MinimumAirflowBeforeStall;
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointMinimumAirflowBeforeStall, minimumAirflowBeforeStall.Airflow_cfm);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointMinimumStaticPressureBeforeStall, minimumAirflowBeforeStall.StaticPressure_inwg);

        foreach (FanPointOutput point in performanceDataSingleFan.StallLine)
        {
            charts_Airflows.Add(point.Airflow_cfm);
            charts_StaticPressures.Add(point.StaticPressure_inwg);
        }
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsStallAirflow, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsStallStaticPressure, charts_StaticPressures);
        charts_Airflows.Clear();
        charts_StaticPressures.Clear();

        double minimumVavBoxStaticPressure_inwg = fan.MinimumVavBoxStaticPressure_inwg;
        // Same system curve as for the supply fan. For example, 6000 cfm at 1.5 inwg with a 0.3
        // inwg minimum gives c = 1.2 / 36,000,000 ≈ 3.33e-8. The 3000 cfm point is then 0.3 + 0.3
        // = 0.6 inwg.
        double coefficient = (operatingPoint.StaticPressure_inwg - minimumVavBoxStaticPressure_inwg) / Math.Pow(operatingPoint.Airflow_cfm, 2);
        int steps = 10;
        for (int i = 0; i <= steps; i++)
        {
            double airflow = operatingPoint.Airflow_cfm / steps * i;
            double staticPressure = coefficient * Math.Pow(airflow, 2) + minimumVavBoxStaticPressure_inwg;
            charts_Airflows.Add(airflow);
            charts_StaticPressures.Add(staticPressure);
        }
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsSystemAirflow, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsSystemStaticPressure, charts_StaticPressures);
        charts_Airflows.Clear();
        charts_StaticPressures.Clear();

        charts_Powers.Clear();
        charts_Efficiencies.Clear();
        // Builds the operating-density performance series, with efficiency as a percentage, e.g.
        // 0.71 becomes 71.
        for (int i = 0; i < count; i++)
        {
            FanPointOutput point = performanceDataSingleFan.DataPoints[i];
            charts_Airflows.Add(point.Airflow_cfm);
            charts_StaticPressures.Add(point.StaticPressure_inwg);
            charts_Powers.Add(point.Power_bhp);
            charts_Efficiencies.Add(point.Efficiency * 100);
        }
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsAirflow, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsStaticPressure, charts_StaticPressures);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsPower, charts_Powers);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsEfficiency, charts_Efficiencies);

        // The same DataPoints but with airflow converted to standard air density
        charts_Airflows.Clear();
        charts_StaticPressures.Clear();
        charts_Powers.Clear();
        charts_Efficiencies.Clear();
        // Repeats the series from the standard-air data set for the standard-density keys.
        for (int i = 0; i < count; i++)
        {
            FanPointOutput point = performanceDataAtStandardAirSingleFan.DataPoints[i];
            charts_Airflows.Add(point.Airflow_cfm);
            charts_StaticPressures.Add(point.StaticPressure_inwg);
            charts_Powers.Add(point.Power_bhp);
            charts_Efficiencies.Add(point.Efficiency * 100);
        }
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsAirflowStandardAirDensity, charts_Airflows);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsStaticPressureStandardAirDensity, charts_StaticPressures);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsPowerStandardAirDensity, charts_Powers);
        values.Add(ReportDictionaryBlowerRatingReturn.ChartPointsEfficiencyStandardAirDensity, charts_Efficiencies);
    }
}
