/*
 * Fills a PerformanceValues report collection with display values from several sources: a
 * waterside economizer, a DX package or split air-handler cooling coil, heat pump heating
 * performance, a heat pump rating table, and A2L refrigerant coil volumes. Each helper reads one
 * module or output object and adds entries keyed by report-dictionary enums. Capacities are
 * converted from Btu/h to MBH by multiplying by 0.001. Numbered report slots, such as condenser
 * fan FEIs and per-circuit capacities, get their keys by building an enum name at run time and
 * parsing it. The helpers share only the PerformanceValues instance passed in, plus the PrintScfm
 * and PrintAcfm flags read by the package method.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Fluid;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Copies the economizer coil's air-side pressure drop, operating mode, capacities, air and
        /// fluid states, coil geometry and pressure limit into the report.
        /// </summary>
        private static void AddWatersideEconomizerValues(PerformanceValues values, ModuleWatersideEconomizerCoilOutput moduleWse)
        {
            // A null module adds no economizer keys at all, not even the static pressure entry.
            if (moduleWse is null) return;

            // The coil and its four streams are dereferenced without further checks, so a non-null
            // module must carry a populated coil with entering and leaving air and water streams.
            HeatExchangerAirToWaterOutput coilWse = moduleWse.CoilWater;
            AirStreamOutput airEnteringWse = coilWse.AirStreamEnteringIndoorHeatExhanger;
            AirStreamOutput airLeavingWse = coilWse.AirStreamLeavingIndoorHeatExhanger;
            FluidStreamOutput waterEnteringWse = coilWse.WaterEntering;
            FluidStreamOutput waterLeavingWse = coilWse.WaterLeaving;

            // Static pressure
            values.Add(ReportDictionaryStaticPressure.WatersideEconomizerPressureDrop, coilWse.PressureDropAirSide_inwg);

            // Waterside performance
            values.Add(ReportDictionaryWatersideEconomizer.OperatingMode, moduleWse.OperatingMode.ToString());

            // Capacities are reported in MBH: for example, 120,000 Btu/h times 0.001 gives 120.
            values.Add(ReportDictionaryWatersideEconomizer.CapacityTotal, coilWse.CapacityTotalIndoorCoil_btuHOUR * 0.001);
            values.Add(ReportDictionaryWatersideEconomizer.CapacitySensible, coilWse.CapacitySensibleIndoorCoil_btuHOUR * 0.001);
            values.Add(ReportDictionaryWatersideEconomizer.CapacityLatent, coilWse.CapacityLatentIndoorCoil_btuHOUR * 0.001);
            values.Add(ReportDictionaryWatersideEconomizer.EnteringAirDryBulb, airEnteringWse.DryBulb);
            values.Add(ReportDictionaryWatersideEconomizer.EnteringAirWetBulb, airEnteringWse.WetBulb);
            values.Add(ReportDictionaryWatersideEconomizer.LeavingAirDryBulb, airLeavingWse.DryBulb);
            values.Add(ReportDictionaryWatersideEconomizer.LeavingAirWetBulb, airLeavingWse.WetBulb);
            values.Add(ReportDictionaryWatersideEconomizer.EnteringFluidTemperature, waterEnteringWse.Temperature_F);
            values.Add(ReportDictionaryWatersideEconomizer.LeavingFluidTemperature, waterLeavingWse.Temperature_F);
            // Flow is the entering stream's gpm multiplied by the coil quantity, so two coils at
            // 45 gpm report 90 gpm. Pressure drop and velocity below are not multiplied.
            values.Add(ReportDictionaryWatersideEconomizer.FluidFlowRate, waterEnteringWse.VolumetricFlow_gpm * coilWse.CoilQuantity);
            values.Add(ReportDictionaryWatersideEconomizer.FluidPressureDrop, coilWse.PressureDropWaterSide_ft);
            values.Add(ReportDictionaryWatersideEconomizer.FluidVelocity, coilWse.VelocityWaterSide_ftSEC);
            // Fluid type and concentration are both read from the entering water stream.
            values.Add(ReportDictionaryWatersideEconomizer.FluidType, ConvertFluidTypeToString(waterEnteringWse.FluidType));
            values.Add(ReportDictionaryWatersideEconomizer.FluidConcentration, waterEnteringWse.VolumetricConcentration);

            // Coil data
            values.Add(ReportDictionaryWatersideEconomizer.CoilFaceArea, coilWse.FaceAreaCoil_ft2);
            // The cast reports the row count as a whole number.
            values.Add(ReportDictionaryWatersideEconomizer.CoilRows, (int)coilWse.RowsCoil);
            values.Add(ReportDictionaryWatersideEconomizer.CoilFinDensity, coilWse.FinsPerInchCoil);
            values.Add(ReportDictionaryWatersideEconomizer.CoilAirVelocity, coilWse.VelocityAirSide_fpm);

            // Pressure limits
            values.Add(ReportDictionaryWatersideEconomizer.MaxOperatingPressureGauge, coilWse.MaxOperatingPressure_psig);
        }

        /// <summary>
        /// Adds user-presentable values specific to Package (DX) coils.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="moduleDx"></param>
        /// <param name="hasBypassModule"></param>
        private void AddDxPackageValues(PerformanceValues values, ModuleRefrigerationPackageOutput moduleDx, bool hasBypassModule)
        {
            // This is an instance method because it reads the PrintScfm and PrintAcfm flags. A
            // null module adds nothing.
            if (moduleDx is null) return;

            // The package and both indoor air streams are used without null checks once the module
            // exists.
            RefrigerationPackageAirToSomethingOutput package = moduleDx.RefrigerationPackage;
            AirStreamOutput airEntering = package.AirStreamEnteringIndoorHeatExchanger;
            AirStreamOutput airLeaving = package.AirStreamLeavingIndoorHeatExchanger;

            // Static pressure
            values.Add(ReportDictionaryStaticPressure.CoolingCoilPressureDrop, package.PressureDropAirSideIndoor_inwg);

            // User-presentable values
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb, airEntering.DryBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb, airEntering.WetBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb, airLeaving.DryBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb, airLeaving.WetBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea, package.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, (int)package.RowsCoil);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFinsPerInch, package.FinsPerInchCoil);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide, package.VelocityAirSide_fpm);
            // The refrigerant name goes under the job information keys, not the cooling section
            // keys.
            values.Add(ReportDictionaryJobInformation.RefrigerantName, ConvertFluidTypeToString(moduleDx.Refrigerant));

            // Coil airflow is reported only when the caller indicates a bypass module. Standard
            // (scfm) and actual (acfm) flow are each gated by their own flag, so either, both or
            // neither may appear.
            if (hasBypassModule)
            {
                if (this.PrintScfm) values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate, airEntering.StandardVolumetricFlowRate);
                if (this.PrintAcfm) values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilAirFlowRate_acfm, airEntering.ActualVolumetricFlowRate);
            }

            // Reheat Coil
            DxReheatOutput reheat = package.Reheat;
            // A null Reheat adds no reheat keys, not even a zero capacity.
            if (reheat is not null)
            {
                // Target leaving temperature and pressure drop are reported whenever a reheat
                // object exists, whether or not it delivers capacity.
                values.Add(ReportDictionaryReheatCoil.TargetLeavingAirDryBulb, reheat.TargetLeavingAirDryBulb_F);
                values.Add(ReportDictionaryStaticPressure.ReheatPressureDrop, reheat.PressureDropAirSide_inwg);

                // Only add performance values if we have DX reheat
                if (reheat.CapacityTotal_btuHOUR > 0)
                {
                    // Leaving air state and humidity are reported only for a positive reheat
                    // capacity. Zero or negative capacity records 0.0 instead, so the capacity key
                    // is still present.
                    values.Add(ReportDictionaryReheatCoil.ReheatCapacity, reheat.CapacityTotal_btuHOUR * 0.001);
                    values.Add(ReportDictionaryReheatCoil.ReheatLeavingAirDryBulb, reheat.AirStreamLeaving.DryBulb);
                    values.Add(ReportDictionaryReheatCoil.ReheatLeavingAirWetBulb, reheat.AirStreamLeaving.WetBulb);
                    values.Add(ReportDictionaryReheatCoil.ReheatLeavingRelativeHumdityPercent, reheat.AirStreamLeaving.RelativeHumidity);
                }
                else values.Add(ReportDictionaryReheatCoil.ReheatCapacity, 0.0);
            }

            // Condenser fans
            if (package is RefrigerationPackageAirToAirOutput packageA2A)
            {
                // Only air-to-air packages report condenser fan FEIs; other package types skip
                // this step.
                AddDxPackageA2ACondenserFanValues(values, packageA2A);
            }
        }

        /// <summary>
        /// Adds the condenser FEIs from a supplied refrigeration package to a supplied performance value manager.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="package"></param>
        private static void AddDxPackageA2ACondenserFanValues(PerformanceValues values, RefrigerationPackageAirToAirOutput package)
        {
            // Only print unique FEIs - Requirement 3.7.7.L
            int feiCount = package.CondenserFanFanEnergyIndices.Count;

            // There appears to be a hard cap for condenser FEIs of 8.
            if (feiCount > 8)
                throw new System.IndexOutOfRangeException($"Received too many unique condenser fan FEIs ({feiCount}) for {values.GetValue(ReportDictionaryGeneralInformation.FeatureString)}.");

            // feiIdx indexes the list while i is the 1-based slot in the key name. Both advance
            // together, so i always equals feiIdx + 1, and the count check above keeps i between 1
            // and 8.
            int feiIdx = 0;
            for (int i = 1; feiIdx < feiCount; i += 1)
            {
                // Each FEI is added as the string received, without formatting.
                string fei = package.CondenserFanFanEnergyIndices[feiIdx];
                // The key name is built and parsed ignoring case. For example, the third FEI goes
                // to CondenserFan3FanEnergyIndex. An empty list skips the loop and adds no FEI
                // keys.
                ReportDictionaryCoolingSectionAirHandler key = ExEnum.Parse<ReportDictionaryCoolingSectionAirHandler>($"CondenserFan{i}FanEnergyIndex", true, ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross);
                values.Add(key, fei);
                feiIdx += 1;
            }
        }

        /// <summary>
        /// Adds user-presentable values for a DX-AC with heat pump.
        /// Labels are selected specifically for a 60HZ - 208 Volt unit.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="moduleDx"></param>
        /// <param name="heatingMode"></param>
        /// <param name="moduleEr"></param>
        /// <param name="fanTempRise_dF"></param>
        private static void AddHeatPumpValues(PerformanceValues values, ModuleRefrigerationPackageOutput moduleDx, UnitPerformanceModeOutput heatingMode, ModuleEnergyRecoveryOutput moduleEr, double fanTempRise_dF)
        {
            // A null module returns before anything is added, including the outside and return air
            // inputs.
            if (moduleDx is null) return;

            RefrigerationPackageAirToSomethingOutput package = moduleDx.RefrigerationPackage;

            // Heat Pump info
            AirStreamOutput airOutside = heatingMode.OutsideAir.AirStreamPoint;
            // Outside and return air are read from the heating mode before the running check, so
            // the input block after SKIP can use them on both paths. heatingMode and both of its
            // streams must therefore be non-null.
            AirStreamOutput returnAir = heatingMode.ReturnAir.AirStreamPoint;

            // Check if the heat pump is running
            if (package.CapacityTotalIndoorCoil_btuHOUR <= 0)
            {
                // A zero or negative indoor coil capacity is treated as not running. Only this
                // description and the input temperatures after SKIP are added.
                values.Add(ReportDictionaryHeatPump.Description, "Heat pump is not operational at the current conditions.");
                // Jumps past all performance values to the shared input block.
                goto SKIP;
            }

            // Heat pump values
            AirStreamOutput airEntering = package.AirStreamEnteringIndoorHeatExchanger;
            AirStreamOutput airLeaving = package.AirStreamLeavingIndoorHeatExchanger;

            // Reused as a scratch value for each capacity key below.
            double capacity;
            values.Add(ReportDictionaryHeatPump.Description, "Heat Pump");

            // Capacity
            if (moduleEr is not null && moduleEr.EnergyRecovery.CapacityTotal_btuHOUR > 0)
            {
                // Equivalent capacity adds the energy recovery sensible capacity to the heat pump
                // indoor total. For example, (60,000 + 15,000) × 0.001 gives 75 MBH. The condition
                // tests the recovery total capacity, but the sum uses its sensible part.
                capacity = (package.CapacityTotalIndoorCoil_btuHOUR + moduleEr.EnergyRecovery.CapacitySensible_btuHOUR) * 0.001;
                values.Add(ReportDictionaryHeatPump.TotalEquivalentCapacity, capacity);
            }

            // The module's runtime type decides which capacity keys are written. A module of any
            // other type gets no capacity key here beyond the equivalent value above.
            switch (moduleDx)
            {
                case ModuleAirToAirRefrigerationOutput a2a:
                    // Capacity with only the DX Coil without the integrated, or no-defrost adjusted value
                    // Because these aren't really a relevant stat for heat pumps, and are being removed
                    // from other module stats, I'm just going to pass them through the heat pump module.
                    // The Capacity type isn't used, because it would state the unadjusted/additional stat values 
                    // like they are still the only available value for the module. (They are not.)
                    capacity = a2a.RefrigerationPackage.CapacityTotalIndoorCoil_btuHOUR * 0.001;
                    // For air-to-air, the indoor coil total, which includes defrost effects, is
                    // reported as the integrated capacity. The no-defrost value becomes the total
                    // capacity.
                    values.Add(ReportDictionaryHeatPump.CapacityTotalIntegrated, capacity);

                    capacity = a2a.RefrigerationPackage.CapacityTotalIndoorNoDefrost_btuHOUR * 0.001;
                    values.Add(ReportDictionaryHeatPump.TotalCapacity, capacity);
                    break;

                // For air-to-water, only the package indoor coil total is reported, as the total
                // capacity; no integrated figure is written.
                case ModuleAirToWaterRefrigerationOutput a2w:
                    capacity = package.CapacityTotalIndoorCoil_btuHOUR * 0.001;
                    values.Add(ReportDictionaryHeatPump.TotalCapacity, capacity);
                    break;
            }

            values.Add(ReportDictionaryHeatPump.EnteringAirDryBulb, airEntering.DryBulb);
            values.Add(ReportDictionaryHeatPump.EnteringAirWetBulb, airEntering.WetBulb);
            values.Add(ReportDictionaryHeatPump.LeavingAirDryBulb, airLeaving.DryBulb);
            values.Add(ReportDictionaryHeatPump.LeavingAirWetBulb, airLeaving.WetBulb);

            // Heating airflow is the standard flow of the first connection marked Entering. First
            // throws if the module has no such connection.
            double heatingCFM = moduleDx.ModuleConnections.First(c => c.ConnectionCharacteristics == ConnectionCharacteristicEnum.Entering).AirStreamPoint.StandardVolumetricFlowRate;
            values.Add(ReportDictionaryHeatPump.HeatingCFM, heatingCFM);

            // The fan temperature rise supplied by the caller is reported unchanged, in degrees F.
            values.Add(ReportDictionaryHeatPump.FanTempRise, fanTempRise_dF);

            // Both the running and not-running paths reach this point, so outside and return air
            // conditions are reported whenever moduleDx is non-null.
            SKIP:
            // Inputs
            values.Add(ReportDictionaryHeatPump.OutsideAirDryBulb, airOutside.DryBulb);
            values.Add(ReportDictionaryHeatPump.OutsideAirWetBulb, airOutside.WetBulb);
            values.Add(ReportDictionaryHeatPump.ReturnAirDryBulb, returnAir.DryBulb);
            values.Add(ReportDictionaryHeatPump.ReturnAirWetBulb, returnAir.WetBulb);

        }

        /// <summary>
        /// Adds user-presentable table-based values for a DX-AC with heat pump.
        /// </summary>
        /// <param name="values"></param>
        /// <param name="table"></param>
        private static void AddHeatPumpTableValues(PerformanceValues values, List<HeatPumpTableOutput> table, FeatureString fs)
        {
            // A null or empty table adds nothing, not even empty lists.
            if (table is null || table.Count == 0) return;

            // Add list outputs
            List<double?> OADB = new List<double?>(table.Count);
            // Every column list is filled once per row in table order, so index i in each list
            // describes table row i, and the report can lay them out as parallel columns.
            List<double?> OAWB = new List<double?>(table.Count);
            List<double?> MADB = new List<double?>(table.Count);
            List<double?> MAWB = new List<double?>(table.Count);
            List<double?> LADB = new List<double?>(table.Count);
            List<double?> LAWB = new List<double?>(table.Count);
            List<double?> capacity = new List<double?>(table.Count);
            List<double?> capacityIntegrated = new List<double?>(table.Count);
            List<double?> capacityEquivalent = new List<double?>(table.Count);
            List<double?> cop = new List<double?>(table.Count);
            // failures holds one entry per row, using an empty string for rows without a mark, so
            // it stays aligned with the numeric columns.
            List<string> failures = new List<string>(table.Count);
            // Collects the distinct failure reasons across all rows, which decides whether
            // footnotes are added.
            HashSet<HeatPumpTableFailureReason> failureReasons = new HashSet<HeatPumpTableFailureReason>();

            // Always should be 1
            int systemQty = -1;

            // Process table outputs
            bool erUnit = fs.UnitOptions.Has_EnergyRecovery;
            foreach (HeatPumpTableOutput row in table)
            {
                // Overwritten on every row, so the last row's quantity selects the single-system
                // or multi-system wording. The -1 start value cannot survive because an empty
                // table already returned.
                systemQty = row.SystemQuantity;

                OADB.Add(row.OutsideAirDryBulb_F);
                OAWB.Add(row.OutsideAirWetBulb_F);
                MADB.Add(row.MixedAirDryBulb_F);
                MAWB.Add(row.MixedAirWetBulb_F);
                LADB.Add(row.LeavingAirDryBulb_F);
                LAWB.Add(row.LeavingAirWetBulb_F);
                // The no-defrost total fills the gross list and HeatPumpTotal fills the integrated
                // list, both converted to MBH.
                capacity.Add(row.HeatPumpTotalNoDefrost_btuHOUR * 0.001);
                capacityIntegrated.Add(row.HeatPumpTotal_btuHOUR * 0.001);
                // Equivalent capacity is collected only for energy recovery units. For other units
                // the list stays empty and is never added.
                if (erUnit) capacityEquivalent.Add(row.TotalEnergyRecovery_btuHOUR * 0.001);
                cop.Add(row.CoefficientOfPerformance);

                // Only add failure explanation on failure, and when not extrapolated
                if (row.Failed && !row.Interpolated)
                {
                    // A failed row that is not interpolated is marked with its reason's numeric
                    // value; for example, reason 2 shows as "2". Failed interpolated rows get an
                    // empty mark, and their reason is not collected.
                    failures.Add($"{(int)row.FailureReason}");
                    failureReasons.Add(row.FailureReason);
                }
                else failures.Add(string.Empty);
            }

            // Add table values
            values.Add(ReportDictionaryHeatPumpTable.OutsideAirDryBulbList, OADB);
            values.Add(ReportDictionaryHeatPumpTable.OutsideAirWetBulbList, OAWB);
            values.Add(ReportDictionaryHeatPumpTable.MixedAirDryBulbList, MADB);
            values.Add(ReportDictionaryHeatPumpTable.MixedAirWetBulbList, MAWB);
            values.Add(ReportDictionaryHeatPumpTable.SystemLeavingAirDryBulbList, LADB);
            values.Add(ReportDictionaryHeatPumpTable.SystemLeavingAirWetBulbList, LAWB);
            values.Add(ReportDictionaryHeatPumpTable.CapacityTotalGrossList_MBH, capacity);
            values.Add(ReportDictionaryHeatPumpTable.CapacityTotalGrossIntegratedList_MBH, capacityIntegrated);
            // Gated by the same energy recovery flag as the collection loop, so the list is only
            // added when it was filled.
            if (erUnit) values.Add(ReportDictionaryHeatPumpTable.CapacityTotalGrossEquivalentList_MBH, capacityEquivalent);
            values.Add(ReportDictionaryHeatPumpTable.HeatingCOPList, cop);
            values.Add(ReportDictionaryHeatPumpTable.FailureMarks, failures);

            // Include failure reason details if applicable
            failureReasons.Remove(HeatPumpTableFailureReason.NoFailure);
            // NoFailure is removed first, so a set holding only NoFailure counts as empty and no
            // footnotes are added.
            if (failureReasons.Count == 0) return;

            // There should always only be one of these (single-system/multi-system)
            // It would be easier to select them from the dictionaries, but if the translation is not available
            // then it will not add the row, or display some other label. So instead, we're linking directly here.
            System.Collections.ObjectModel.ReadOnlyDictionary<HeatPumpTableFailureReason, string> failureResourceDict;
            // Single-system wording is used only when the quantity is exactly 1; any other value
            // uses the multi-system dictionary.
            if (systemQty == 1) failureResourceDict = Resources.HeatPumpTableFailureReasons_SingleSystem;
            else failureResourceDict = Resources.HeatPumpTableFailureReasons_MultiSystem;

            // The notes list every reason defined in the chosen dictionary except NoFailure,
            // sorted by numeric value, not just the reasons that occurred.
            List<HeatPumpTableFailureReason> failureReasonsList = failureResourceDict.Keys
                .Where(r => r != HeatPumpTableFailureReason.NoFailure)
                .OrderBy(k => (int)k)
                .ToList();
            // Text and bullet lists are filled together, so the same index pairs a note with its
            // bullet.
            List<string> failureReasonsText = new List<string>(failureReasonsList.Count);
            List<string> failureReasonBullets = new List<string>(failureReasonsList.Count);
            foreach (HeatPumpTableFailureReason key in failureReasonsList)
            {
                failureReasonsText.Add(failureResourceDict[key]);
                // Each bullet is the reason's number plus a period, for example "3.", matching the
                // marks written in the table rows.
                failureReasonBullets.Add($"{(int)key}.");
            }

            // Add failure reason lists
            values.Add(ReportDictionaryHeatPumpTable.FailureNotes, failureReasonsText);
            values.Add(ReportDictionaryHeatPumpTable.FailureNoteBullets, failureReasonBullets);
        }

        /// <summary>
        /// Writes the same cooling-coil, static pressure and refrigerant keys as the package
        /// method, reading them from the split air handler's indoor coil. A null module adds
        /// nothing.
        /// </summary>
        private static void AddDxAirHandlerValues(PerformanceValues values, ModuleRefrigerantCoilOutput moduleDx)
        {
            if (moduleDx is null) return;

            HeatExchangerAirToRefrigerantOutput coil = moduleDx.IndoorCoil;
            AirStreamOutput airEntering = coil.AirEntering;
            AirStreamOutput airLeaving = coil.AirLeaving;

            // Static pressure
            values.Add(ReportDictionaryStaticPressure.CoolingCoilPressureDrop, coil.PressureDropAirSide_inwg);

            // User-presentable values
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb, airEntering.DryBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb, airEntering.WetBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb, airLeaving.DryBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb, airLeaving.WetBulb);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceArea, coil.FaceAreaCoil_ft2);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, (int)coil.RowsCoil);
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFinsPerInch, coil.FinsPerInchCoil);
            // Air velocity comes from the coil's ftMIN property, not the package's fpm property.
            values.Add(ReportDictionaryCoolingSectionAirHandler.CoolingCoilVelocityAirSide, coil.VelocityAirSide_ftMIN);
            // Suction temperature is the saturation temperature of the refrigerant entering the
            // first circuit. First throws if the coil lists no circuits.
            values.Add(ReportDictionaryUnitInformation.SuctionTemp, coil.RefrigerationCircuits.First().EnteringRefrigerant.SaturationTemperature_F);
            values.Add(ReportDictionaryJobInformation.RefrigerantName, ConvertFluidTypeToString(moduleDx.Refrigerant));
        }

        /// <summary>
        /// Walks iterations, indoor exchangers and circuits in order to find the first circuit.
        /// </summary>
        private static void AddSplitSuctionTemp(PerformanceValues values, ModuleAirToAirRefrigerationOutput moduleDx)
        {
            if (moduleDx is null) return;

            foreach (RefrigerationPackageAirToAirIterationOutput iter in moduleDx.RefrigerationPackage.RefrigerationPackageIterations)
            {
                foreach (HeatExchangerAirToRefrigerantOutput exchanger in iter.IndoorHeatExchangerOutput)
                {
                    foreach (RefrigerationCircuitOutput circuit in exchanger.RefrigerationCircuits)
                    {
                        // Returns right after the first circuit found, so at most one suction
                        // temperature is added. If every nested collection is empty, nothing is
                        // added.
                        values.Add(ReportDictionaryUnitInformation.SuctionTemp, circuit.EnteringRefrigerant.SaturationTemperature_F);
                        return;
                    }
                }
            }
        }

        private static void AddDxAirHandlerPerCircuitCapacities(PerformanceValues values, ModuleRefrigerantCoilOutput coilDxAh)
        {
            // Skipped for a null coil or a single circuit. With zero circuits the loop below
            // simply does not run.
            if (coilDxAh is null || coilDxAh.CapacitiesPerCircuit_btuHOUR.Count == 1) return;

            // circIdx is the 0-based list index and circPrint the 1-based key number; both advance
            // together.
            int circIdx = 0;
            int circPrint = 1;
            while (circIdx < coilDxAh.CapacitiesPerCircuit_btuHOUR.Count)
            {
                // For example, index 1 builds "Circuit2CapacityTotalGross".
                ReportDictionaryCoolingSectionAirHandler key = ExEnum.Parse<ReportDictionaryCoolingSectionAirHandler>($"Circuit{circPrint}CapacityTotalGross", true, ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross);
                // Each circuit's total capacity is converted to MBH.
                values.Add(key, coilDxAh.CapacitiesPerCircuit_btuHOUR[circIdx].TotalCapacity_btuHR * 0.001);
                circIdx += 1; circPrint += 1;
            }
        }

        /// <summary>
        /// Adds indoor coil and reheat coil refrigerant volumes for R454B units only. A null
        /// cooling coil adds nothing.
        /// </summary>
        private static void AddDxAirHandlerCoilVolumes(PerformanceValues values, FeatureString fs, ModuleRefrigerantCoilOutput coilDxAhCooling)
        {
            // Only A2L units need the charge to determine if the system is 'large', for requirement 3.7.7.E
            // Package-only units will still need this information, so this data shouldn't be restricted to split units?
            // There was an attempt to use it on package units, but EF only had this data for split-system indoors coils.
            // Therefore, the programmer's will need to determine the length with Quote-level acquired data. Not the coil.
            if (!fs.UnitOptions.Has_R454B || coilDxAhCooling is null) return;

            // Add indoor coil refrigerant charges
            IEnumerable<double> circuitVolumes = coilDxAhCooling.VolumesPerCircuit_in3
                .Select(v => v.Volume_in3);
            // The Select above is deferred and holds no values until something enumerates it.
            values.Add(ReportDictionaryJobInformation.AirHandlerIndoorCoilVolume, coilDxAhCooling.IndoorCoil.VolumePerCoil_in3);
            values.Add(ReportDictionaryJobInformation.AirHandlerCoilCircuitVolumes, circuitVolumes);
            values.Add(ReportDictionaryJobInformation.AirHandlerIndoorCoilQuantity, coilDxAhCooling.IndoorCoil.CoilQuantity);

            // Print separate reheat coil, if present
            if (coilDxAhCooling.ReheatCoil is not null)
            {
                // Reheat volume and quantity are added only when the coil output includes a
                // separate reheat coil.
                values.Add(ReportDictionaryJobInformation.AirHandlerReheatCoilVolume, coilDxAhCooling.ReheatCoil.VolumePerCoil_in3);
                values.Add(ReportDictionaryJobInformation.AirHandlerReheatCoilQuantity, coilDxAhCooling.ReheatCoil.CoilQuantity);
            }
        }

        /// <summary>
        /// Split-system version of the coil volumes. It reads module-level volume properties
        /// instead of a coil object, and only the air handler feature string decides the R454B
        /// gate.
        /// </summary>
        private static void AddSplitUnitCoilVolumes(PerformanceValues values, UnitOutput performance, FeatureString fsAH, FeatureString fsCU)
        {
            // Only A2L units need the charge to determine if the system is 'large', for requirement 3.7.7.E
            if (!fsAH.UnitOptions.Has_R454B) return;

            // Find the cooling module
            ModuleAirToAirRefrigerationOutput moduleDx = performance.Modes.First(m => m.IsCooling)
                .Modules
                .OfType<ModuleAirToAirRefrigerationOutput>()
                .FirstOrDefault();
            // Uses the first air-to-air module of the first cooling mode. First throws if no
            // cooling mode exists; a cooling mode without such a module returns here before the
            // disclaimer is added.
            if (moduleDx is null) return;

            // Add footer to differentiate the outdoors from the indoors charge.
            if (!values.ContainsKey(ReportDictionaryJobInformation.A2LRefrigerantChargeDisclaimer))
                values.Add(ReportDictionaryJobInformation.A2LRefrigerantChargeDisclaimer, DisclaimerChargeTableA2L);

            // Add indoor coil refrigerant charges
            IEnumerable<double> circuitVolumes = moduleDx.VolumesPerCircuit_in3
                .Select(c => c.Volume_in3);
            // The disclaimer above is checked with ContainsKey so repeated calls add it only once.
            // The volume keys below are added without that check.
            values.Add(ReportDictionaryJobInformation.AirHandlerIndoorCoilVolume, moduleDx.VolumePerIndoorCoil_in3);
            values.Add(ReportDictionaryJobInformation.AirHandlerCoilCircuitVolumes, circuitVolumes);
            values.Add(ReportDictionaryJobInformation.AirHandlerIndoorCoilQuantity, moduleDx.IndoorCoilQuantity);

            // Print separate reheat coil, if present
            if (moduleDx.ReheatCoilQuantity > 0)
            {
                // Reheat volume and quantity are added only for a positive reheat coil quantity.
                values.Add(ReportDictionaryJobInformation.AirHandlerReheatCoilVolume, moduleDx.VolumePerReheatCoil_in3);
                values.Add(ReportDictionaryJobInformation.AirHandlerReheatCoilQuantity, moduleDx.ReheatCoilQuantity);
            }
        }
    }
}
