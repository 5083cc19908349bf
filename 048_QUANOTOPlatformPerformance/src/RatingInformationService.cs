/*
 * Builds a unit's rating report from two sources: listed ratings copied from listing data, and
 * operating efficiency figures computed from the unit's performance modes.
 * GetUnitRatingInformation fills the listed values first. It then takes the split or non-split
 * operating path, depending on whether a second feature string was supplied. Both paths pick the
 * cooling and heating modes and pass them to the static CalculateEnergyEfficiency; the non-split
 * path can also call CalculateDxDoasEfficiency. The static calculators sum compressor, condenser,
 * fan, control-circuit and pump power over a mode's modules and divide capacities by that power to
 * get EER, COP, MRE or moisture-removal figures.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Holds the feature strings, data access object and performance modes given to the
    /// constructor; nothing in this class reassigns them afterwards.
    /// </summary>
    internal class RatingInformationService
    {
        /// <summary>
        /// Feature string used for every option check, listing lookup and calculator call in this
        /// class.
        /// </summary>
        private readonly FeatureString Fs1;
        /// <summary>
        /// Read only for the listing lookup and for deciding IsSplit; every calculation uses Fs1.
        /// </summary>
        private readonly FeatureString Fs2;
        private readonly PerformanceDAO Dao;
        /// <summary>
        /// Performance modes from which GetModes picks the cooling and heating modes on each
        /// operating path.
        /// </summary>
        private readonly List<UnitPerformanceMode> Modes;

        #region Private Properties
        /// <summary>
        /// True when a second feature string was given; chooses AddSplitOperatingRatingInformation
        /// over AddOperatingRatingInformation.
        /// </summary>
        private readonly bool IsSplit;
        #endregion

        /// <summary>
        /// Format string whose placeholder receives the module type name (or two names joined by a
        /// slash) when a module's runtime class does not match the type it reports.
        /// </summary>
        private const string UnhandledModule = "Module is not handled for {0} module type";

        #region Constructors
        /// <summary>
        /// fsCU may be null, which selects the non-split path; the modes list is not copied, so the
        /// caller's list is the one later read by GetModes.
        /// </summary>
        internal RatingInformationService(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, List<UnitPerformanceMode> modes)
        {
            Fs1 = fsAH;
            Fs2 = fsCU;
            Dao = dao;
            Modes = modes;

            IsSplit = Fs2 != null;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The listed step writes only Rated*, listing and display properties, and the operating
        /// steps write Operating* properties, so neither step overwrites the other's values.
        /// </summary>
        internal RatingInformationOutput GetUnitRatingInformation()
        {
            var ratings = new RatingInformationOutput();

            AddListedRatingInformation(ratings);

            if (IsSplit)
            {
                AddSplitOperatingRatingInformation(ratings);
            }
            else
            {
                AddOperatingRatingInformation(ratings);
            }

            return ratings;
        }
        /// <summary>
        /// Sums capacities and power over one mode's modules and returns gross and net capacities,
        /// power breakdown, EER and COP. A null mode returns null. The callers in this class read
        /// the result without a null check, so they only pass modes they have already checked for
        /// null. supplyFanHeat_btuHOUR is the fan heat deducted from gross capacity to give net
        /// capacity; for heating-type modes it is added instead.
        /// </summary>
        internal static UnitOperatingModeEnergyOutput CalculateEnergyEfficiency(UnitPerformanceMode mode, FeatureString fs, PerformanceDAO dao, double supplyFanHeat_btuHOUR)
        {
            if (mode == null)
            {
                return null;
            }

            var modules = mode.Modules;

            var results = new UnitOperatingModeEnergyOutput();

            // Accumulators start at zero and stay zero for module types that contribute nothing to
            // them; for example, only air-cooled DX packages add to the NoDefrost capacity.
            var coolingCoilCapacityTotal_btuHOUR = 0.0;
            var coolingCoilCapacityTotalNoDefrost_btuHOUR = 0.0;
            var coolingCapacitySensible_btuHOUR = 0.0;
            var coolingCapacityLatent_btuHOUR = 0.0;
            var compressorPower_W = 0.0;
            var condenserPower_W = 0.0;
            var supplyFanPower_W = 0.0;
            var ervCapacityTotal_btuHOUR = 0.0;
            var ervCapacitySensible_btuHOUR = 0.0;
            var ervCapacityLatent_btuHOUR = 0.0;
            var pumpPenalty_W = 0.0;

            var isCompressorizedCooling = false;
            // Nothing in this method changes this value from zero, so the fan heat deduction
            // equals supplyFanHeat_btuHOUR.
            var isEvaporatorFanHeat_btuHr = 0.0;
            bool isReversingValveForDefrost = false;

            // Heating-type modes set the flag that later negates the fan heat deduction, fills the
            // NoDefrost outputs and bases EER on sensible rather than total net capacity. The
            // listed cooling-side modes keep the defaults, and any other mode throws
            // PlatformException before any module is read.
            switch (mode.OperatingMode)
            {
                case Domain.Enum.UnitOperationMode.Heating:
                case Domain.Enum.UnitOperationMode.HeatPumpTable:
                case Domain.Enum.UnitOperationMode.UnitHeatingMode1:
                case Domain.Enum.UnitOperationMode.UnitHeatingMode2:
                    isReversingValveForDefrost = true;
                    break;
                case Domain.Enum.UnitOperationMode.Cooling:
                case Domain.Enum.UnitOperationMode.ModulatingHeatReclaim:
                case Domain.Enum.UnitOperationMode.Dehumidification:
                case Domain.Enum.UnitOperationMode.Ventilation:
                    break;
                default:
                    throw new PlatformException(fs, $"Unhandled unit operating mode {mode.OperatingMode}");
            }

            // Each module of these two types is tried against five concrete classes in turn, and
            // the first successful cast decides how it is summed. A module of these types whose
            // class matches none of the five throws.
            foreach (var module in modules.Where(m => m.Type == Domain.Enum.ModuleTypeEnum.DxPackageAirToAir || m.Type == Domain.Enum.ModuleTypeEnum.DxCondenserAirToAir))
            {
                var dxcCondenserAc = module as ModuleDxCondenserAc;
                var dxcCondenserWc = module as ModuleDxCondenserWc;
                var dxpPackageAc = module as ModuleDxPackageAc;
                var dxpPackageWc = module as ModuleDxPackageWc;
                var dxaAirHandler = module as ModuleDxAirHandler;

                if (dxcCondenserAc != null)
                {
                    isCompressorizedCooling = true;

                    // The air-cooled condenser adds only its estimated total capacity, not
                    // sensible or latent capacity, so those come only from the other module kinds.
                    coolingCoilCapacityTotal_btuHOUR += dxcCondenserAc.Package.IndoorCapacityTotalEstimated_btuHOUR;

                    compressorPower_W += dxcCondenserAc.Package.Compressors.Sum(c => c.InputPower_W);

                    foreach (var condenser in dxcCondenserAc.Package.CondenserBanks)
                    {
                        // When the condenser fan assembly moves the air, its fan heat in Btu/h is
                        // converted to watts by 0.2930711; for example, 10000 Btu/h adds about
                        // 2930.7 W. Otherwise the bank's own fan input power is used.
                        if (condenser.HasFanAssembly && condenser.UseCondenserFanForAirFlow)
                        {
                            condenserPower_W += condenser.FanAssembly.FanHeat_btuHOUR * 0.2930711;
                        }
                        else
                        {
                            condenserPower_W += condenser.FanInputPower;
                        }
                    }
                }
                else if (dxcCondenserWc != null)
                {
                    isCompressorizedCooling = true;

                    var p = dxcCondenserWc.Package;

                    coolingCoilCapacityTotal_btuHOUR += p.IndoorCapacityTotalEstimated_btuHOUR;

                    compressorPower_W += p.Compressors.Sum(c => c.InputPower_W);

                    // Without the water source heat pump option, the water-cooled condenser
                    // contributes only capacity and compressor power; continue moves to the next
                    // module and leaves pumpPenalty_W unchanged.
                    if (!fs.UnitOptions.Has_WaterSourceHeatPump)
                    {
                        continue;
                    }

                    var inflow = p.FluidStreamEnteringOutdoorHeatExchanger;
                    var outflow = p.FluidStreamLeavingOutdoorHeatExhanger;
                    var vdot_cond = inflow.VolumetricFlowRate_lSEC;
                    // The water-side pressure drop is converted from psi to pascals, and a piping
                    // package adds its pressure drop once per piping loop before conversion.
                    var dp_Pa = UnitConversions.Convert_PSItoPA(p.PressureDropWaterSide_psi);
                    var pc = dxcCondenserWc.PipingPackage;
                    if (pc != null)
                    {
                        dp_Pa += UnitConversions.Convert_PSItoPA(pc.PressureDrop_psi * pc.PipingLoops.Count);
                    }
                    var sg = 300.0;
                    // Flow in l/s times pressure drop in Pa, divided by 300; for example, 2 l/s at
                    // 30000 Pa gives 200 W. The value is assigned rather than added, so when
                    // several water-cooled modules qualify the last one processed sets the
                    // penalty.
                    pumpPenalty_W = vdot_cond * dp_Pa / sg;

                    // Without the pump option the positive penalty is kept and added to input
                    // power; with it, the next step negates the penalty so it is subtracted from
                    // coolingPowerInput_W.
                    if (!fs.UnitOptions.Has_Pump)
                    {
                        continue;
                    }

                    pumpPenalty_W = -pumpPenalty_W;
                }
                else if (dxpPackageAc != null)
                {
                    isCompressorizedCooling = true;

                    // Only this module kind feeds the NoDefrost capacity total, and it adds both
                    // that and the regular indoor total capacity.
                    coolingCoilCapacityTotalNoDefrost_btuHOUR += dxpPackageAc.Package.IndoorCapacityTotalNoDefrost_btuHOUR;
                    coolingCoilCapacityTotal_btuHOUR += dxpPackageAc.Package.IndoorCapacityTotal_btuHOUR;

                    coolingCapacitySensible_btuHOUR += dxpPackageAc.Package.IndoorCapacitySensible_btuHOUR;
                    coolingCapacityLatent_btuHOUR += dxpPackageAc.Package.IndoorCapacityLatent_btuHOUR;

                    compressorPower_W += dxpPackageAc.Package.Compressors.Sum(c => c.InputPower_W);

                    foreach (var condenser in dxpPackageAc.Package.CondenserBanks)
                    {
                        if (condenser.HasFanAssembly && condenser.UseCondenserFanForAirFlow)
                        {
                            // Unlike the air-cooled condenser branch, each bank's pump input power
                            // is added on top of the fan power.
                            condenserPower_W += (condenser.FanAssembly.FanHeat_btuHOUR * 0.2930711) + condenser.PumpTotalInputPower_W;
                        }
                        else
                        {
                            condenserPower_W += condenser.FanInputPower + condenser.PumpTotalInputPower_W;
                        }
                    }
                }
                else if (dxpPackageWc != null)
                {
                    isCompressorizedCooling = true;

                    var pwc = dxpPackageWc.Package;
                    // The water-cooled package reports total, sensible and latent capacity but no
                    // NoDefrost capacity; its pump penalty follows the same rules and formula as
                    // the water-cooled condenser branch.
                    coolingCoilCapacityTotal_btuHOUR += pwc.IndoorCapacityTotal_btuHOUR;

                    coolingCapacitySensible_btuHOUR += pwc.IndoorCapacitySensible_btuHOUR;
                    coolingCapacityLatent_btuHOUR += pwc.IndoorCapacityLatent_btuHOUR;

                    compressorPower_W += pwc.Compressors.Sum(c => c.InputPower_W);

                    if (!fs.UnitOptions.Has_WaterSourceHeatPump)
                    {
                        continue;
                    }

                    var vdot_cond = pwc.FluidStreamEnteringOutdoorHeatExchanger.VolumetricFlowRate_lSEC;
                    var dp_Pa = UnitConversions.Convert_PSItoPA(pwc.PressureDropWaterSide_psi);
                    var pc = dxpPackageWc.PipingPackage;
                    if (pc != null)
                    {
                        dp_Pa += UnitConversions.Convert_PSItoPA(pc.PressureDrop_psi * pc.PipingLoops.Count);
                    }
                    var sg = 300.0;
                    pumpPenalty_W = vdot_cond * dp_Pa / sg;

                    if (!fs.UnitOptions.Has_Pump)
                    {
                        continue;
                    }

                    pumpPenalty_W = -pumpPenalty_W;
                }
                else if (dxaAirHandler != null)
                {
                    // The DX air handler marks the mode as compressorized and adds capacity but
                    // contributes no power of its own.
                    isCompressorizedCooling = true;

                    coolingCoilCapacityTotal_btuHOUR += dxaAirHandler.Package.CapacityTotal_btuHOUR;

                    coolingCapacitySensible_btuHOUR += dxaAirHandler.Package.CapacitySensible_btuHOUR;
                    coolingCapacityLatent_btuHOUR += dxaAirHandler.Package.CapacityLatent_btuHOUR;
                }
                else
                {
                    // The message names both DX types because this loop handles both of them.
                    throw new PlatformException(fs, string.Format(UnhandledModule, $"{Domain.Enum.ModuleTypeEnum.DxPackageAirToAir}/{Domain.Enum.ModuleTypeEnum.DxCondenserAirToAir}"));
                }
            }

            // Water coil capacities are multiplied by the coil quantity; for example, 12000 Btu/h
            // with two coils adds 24000 Btu/h. These coils add no power and do not set
            // isCompressorizedCooling.
            foreach (var module in modules.Where(m => m.Type == Domain.Enum.ModuleTypeEnum.WaterCoil))
            {
                var wc = module as ModuleWaterCoil;
                if (wc != null)
                {
                    coolingCoilCapacityTotal_btuHOUR += wc.Coil.CapacityTotal_btuHOUR * wc.QuantityCoil;
                    coolingCapacitySensible_btuHOUR += wc.Coil.CapacitySensible_btuHOUR * wc.QuantityCoil;
                    coolingCapacityLatent_btuHOUR += wc.Coil.CapacityLatent_btuHOUR * wc.QuantityCoil;
                }
                else
                {
                    throw new PlatformException(fs, string.Format(UnhandledModule, Domain.Enum.ModuleTypeEnum.WaterCoil));
                }
            }

            // Waterside economizer coils are summed the same way as water coils, also without
            // adding power or marking the mode as compressorized.
            foreach (var module in modules.Where(m => m.Type == Domain.Enum.ModuleTypeEnum.WatersideEconomizerCoil))
            {
                var wec = module as ModuleWatersideEconomizerCoil;
                if (wec != null)
                {
                    coolingCoilCapacityTotal_btuHOUR += wec.Coil.CapacityTotal_btuHOUR * wec.QuantityCoil;
                    coolingCapacitySensible_btuHOUR += wec.Coil.CapacitySensible_btuHOUR * wec.QuantityCoil;
                    coolingCapacityLatent_btuHOUR += wec.Coil.CapacityLatent_btuHOUR * wec.QuantityCoil;
                }
                else
                {
                    throw new PlatformException(fs, string.Format(UnhandledModule, Domain.Enum.ModuleTypeEnum.WatersideEconomizerCoil));
                }
            }

            // Supply, return and exhaust fan input power are all added to supplyFanPower_W, which
            // is reported later as both fan and indoor fan power.
            if (mode.SupplyAirFan != null)
            {
                supplyFanPower_W += mode.SupplyAirFan.FanAssembly.FanPowerInput_W;
            }

            if (mode.ReturnAirFan != null)
            {
                supplyFanPower_W += mode.ReturnAirFan.FanAssembly.FanPowerInput_W;
            }

            // ERV capacity is added to the unit totals below but not to the coil totals.
            if (mode.ModuleErv != null)
            {
                ervCapacityTotal_btuHOUR += mode.ModuleErv.EnergyRecovery.CapacityTotal_btuHOUR;
                ervCapacitySensible_btuHOUR += mode.ModuleErv.EnergyRecovery.CapacitySensible_btuHOUR;
                ervCapacityLatent_btuHOUR += mode.ModuleErv.EnergyRecovery.CapacityLatent_btuHOUR;
            }

            if (mode.ExhaustAirFan != null)
            {
                // The exhaust fan's performance is recalculated for this operating mode before its
                // input power is read, so the power reflects this mode rather than whatever state
                // the fan held before.
                mode.ExhaustAirFan.CalculatePerformance(mode.OperatingMode, fs, dao);

                supplyFanPower_W += mode.ExhaustAirFan.FanAssembly.FanPowerInput_W;
            }

            // SingleOrDefault throws if the data access object returns more than one
            // control-circuit accessory; with none, the control circuit contributes 0 W.
            var inputPowerControlCircuit_W = (dao.GetElectricalAccessories(fs, ElectricalAccessoryType.ControlCircuit).SingleOrDefault()?.InputWatts ?? 0.0);

            // Unit capacities are coil capacities plus ERV capacities, and the NoDefrost unit
            // total also includes the full ERV total.
            var coolingCapacityTotal_btuHOUR = coolingCoilCapacityTotal_btuHOUR + ervCapacityTotal_btuHOUR;
            var coolingCapacityTotalNoDefrost_btuHOUR = coolingCoilCapacityTotalNoDefrost_btuHOUR + ervCapacityTotal_btuHOUR;
            var unitCapacitySensible_btuHOUR = coolingCapacitySensible_btuHOUR + ervCapacitySensible_btuHOUR;
            var unitCapacityLatent_btuHOUR = coolingCapacityLatent_btuHOUR + ervCapacityLatent_btuHOUR;
            // pumpPenalty_W may be negative here, in which case it lowers total input power.
            var coolingPowerInput_W = compressorPower_W + condenserPower_W + supplyFanPower_W + inputPowerControlCircuit_W + pumpPenalty_W;

            // For cooling modes, net equals gross minus fan heat; for heating-type modes the sign
            // is flipped so fan heat is added. For example, with 100000 Btu/h gross and 5000 Btu/h
            // fan heat, net is 95000 in cooling and 105000 in heating.
            var fanHeatDeduction_btuHOUR = supplyFanHeat_btuHOUR + isEvaporatorFanHeat_btuHr;
            if (isReversingValveForDefrost)
            {
                fanHeatDeduction_btuHOUR *= -1;
            }

            // When no compressorized module was found or total capacity is not positive, EER and
            // COP are zero and only capacities are filled; the power, NoDefrost and SupplyFanHeat
            // outputs keep their defaults.
            if (coolingCapacityTotal_btuHOUR <= 0 || !isCompressorizedCooling)
            {
                results.EER = 0;
                results.COP = 0;

                results.CapacityCoilTotalGross_btuHR = coolingCoilCapacityTotal_btuHOUR;
                results.CapacityCoilSensibleGross_btuHR = coolingCapacitySensible_btuHOUR;
                results.CapacityCoilLatent_btuHR = coolingCapacityLatent_btuHOUR;
                results.CapacityCoilTotalNet_btuHR = coolingCoilCapacityTotal_btuHOUR - fanHeatDeduction_btuHOUR;
                results.CapacityCoilSensibleNet_btuHR = coolingCapacitySensible_btuHOUR - fanHeatDeduction_btuHOUR;

                results.CapacityUnitTotalGross_btuHR = coolingCapacityTotal_btuHOUR;
                results.CapacityUnitSensibleGross_btuHR = unitCapacitySensible_btuHOUR;
                results.CapacityUnitLatent_btuHR = unitCapacityLatent_btuHOUR;
                results.CapacityUnitTotalNet_btuHR = coolingCapacityTotal_btuHOUR - fanHeatDeduction_btuHOUR;
                results.CapacityUnitSensibleNet_btuHR = unitCapacitySensible_btuHOUR - fanHeatDeduction_btuHOUR;
            }
            else
            {
                // NoDefrost outputs are filled only for heating-type modes; cooling modes set them
                // to zero, which also makes COPNoDefost zero.
                if (isReversingValveForDefrost)
                {
                    results.CapacityCoilTotalGrossNoDefrost_btuHR = coolingCoilCapacityTotalNoDefrost_btuHOUR;
                    results.CapacityCoilTotalNetNoDefrost_btuHR = coolingCoilCapacityTotalNoDefrost_btuHOUR - fanHeatDeduction_btuHOUR;

                    results.CapacityUnitTotalGrossNoDefrost_btuHR = coolingCapacityTotalNoDefrost_btuHOUR;
                    results.CapacityUnitTotalNetNoDefrost_btuHR = coolingCapacityTotalNoDefrost_btuHOUR - fanHeatDeduction_btuHOUR;
                }
                else
                {
                    results.CapacityCoilTotalGrossNoDefrost_btuHR = 0;
                    results.CapacityCoilTotalNetNoDefrost_btuHR = 0;

                    results.CapacityUnitTotalGrossNoDefrost_btuHR = 0;
                    results.CapacityUnitTotalNetNoDefrost_btuHR = 0;
                }

                results.CapacityCoilTotalGross_btuHR = coolingCoilCapacityTotal_btuHOUR;
                results.CapacityCoilSensibleGross_btuHR = coolingCapacitySensible_btuHOUR;
                results.CapacityCoilLatent_btuHR = coolingCapacityLatent_btuHOUR;
                results.CapacityCoilTotalNet_btuHR = coolingCoilCapacityTotal_btuHOUR - fanHeatDeduction_btuHOUR;
                results.CapacityCoilSensibleNet_btuHR = coolingCapacitySensible_btuHOUR - fanHeatDeduction_btuHOUR;

                results.CapacityUnitTotalGross_btuHR = coolingCapacityTotal_btuHOUR;
                results.CapacityUnitSensibleGross_btuHR = unitCapacitySensible_btuHOUR;
                results.CapacityUnitLatent_btuHR = unitCapacityLatent_btuHOUR;
                results.CapacityUnitTotalNet_btuHR = coolingCapacityTotal_btuHOUR - fanHeatDeduction_btuHOUR;
                results.CapacityUnitSensibleNet_btuHR = unitCapacitySensible_btuHOUR - fanHeatDeduction_btuHOUR;

                results.SupplyFanHeat_btuHOUR = supplyFanHeat_btuHOUR;
                results.PowerInput_W = coolingPowerInput_W;
                results.PowerInputFan_W = supplyFanPower_W;

                // Heating-type modes divide sensible net capacity by input power, while the others
                // divide total net capacity. For example, 95000 Btu/h over 8000 W gives an EER of
                // 11.875 and a COP of about 3.48. A zero input power gives infinity or NaN,
                // because this is double division.
                if (isReversingValveForDefrost)
                {
                    results.EER = results.CapacityUnitSensibleNet_btuHR / coolingPowerInput_W;
                }
                else
                {
                    results.EER = results.CapacityUnitTotalNet_btuHR / coolingPowerInput_W;
                }
                // COP is EER multiplied by the Btu/h-to-watt factor, so it is the dimensionless
                // ratio of net capacity to input power.
                results.COP = results.EER * 0.2930711;
                results.COPNoDefost = results.CapacityUnitTotalNetNoDefrost_btuHR * 0.2930711 / coolingPowerInput_W;

                results.PowerCompressor_W = compressorPower_W;
                results.PowerControlCircuit_W = inputPowerControlCircuit_W;
                results.PowerCondenser_W = condenserPower_W;
                results.PowerIndoorFan_W = supplyFanPower_W;
                results.PowerPumpPenalty_W = pumpPenalty_W;
            }

            return results;
        }
        /// <summary>
        /// Computes moisture removal capacity and efficiency figures for a DX mode from its supply,
        /// outside and return air states, its ERV and the given refrigeration package output. A
        /// null package returns null. The mode and its SupplyAir, OutsideAir and ReturnAir points
        /// are read without null checks.
        /// </summary>
        internal static UnitOperatingModeDxDoasOutput CalculateDxDoasEfficiency(UnitPerformanceMode mode, FeatureString fs, PerformanceDAO dao, RefrigerationPackageAirToSomethingOutput refrigerationPackage)
        {
            if (refrigerationPackage == null)
            {
                return null;
            }

            var modules = mode.Modules;

            var results = new UnitOperatingModeDxDoasOutput();

            var compressorPower_W = 0.0;
            var condenserPower_W = 0.0;
            var pumpPenalty_W = 0.0;

            var supplyAirFlow_SCFM = mode.SupplyAir.AirStreamPoint.Airflow_SCFM;
            var supplyAirDewPoint_F = mode.SupplyAir.AirStreamPoint.DewPoint_F;

            var oaHumidityRatio_lbPerLb = mode.OutsideAir.AirStreamPoint.HumidityRatio_lbmLBM;
            var supplyAirHumidityRatio_lbPerLb = mode.SupplyAir.AirStreamPoint.HumidityRatio_lbmLBM;

            var raHumidityRatio_lbPerLb = mode.ReturnAir.AirStreamPoint.HumidityRatio_lbmLBM;

            // Without an ERV, the air leaving the ERV is taken to have outside-air humidity and
            // EATR is zero, so the EATR terms in the MRC formulas drop out.
            var ervsaHumidityRatio_lbPerLb = oaHumidityRatio_lbPerLb;
            var ervEATR = 0.0;

            var e = mode.ModuleErv;
            if (e != null)
            {
                ervsaHumidityRatio_lbPerLb = e.EnergyRecovery.AirStream1Leaving.HumidityRatio_lbmLBM;
                // EATR is divided by 100 before use; for example, 5 becomes 0.05.
                ervEATR = (e.EnergyRecovery.EATR / 100);
            }

            // Driven by the humidity drop from the ERV-leaving air to the supply air; if the
            // supply air is wetter, the result is negative.
            var capacityLatent_W = 4.5 * supplyAirFlow_SCFM * (ervsaHumidityRatio_lbPerLb - supplyAirHumidityRatio_lbPerLb);
            var suppComfortCoolingPenalty_W = 0.0;
            // The cooling penalty applies only when supply dry bulb exceeds 75 °F and grows with
            // the excess. For example, 1000 SCFM at humidity ratio 0.01 and 80 °F gives 4500 ×
            // 0.24444 × 5 / 13 ≈ 423 W.
            if (mode.SupplyAir.AirStreamPoint.DryBulb_F > 75.0)
            {
                suppComfortCoolingPenalty_W = 4.5 * supplyAirFlow_SCFM * (0.240 + 0.444 * supplyAirHumidityRatio_lbPerLb) * (mode.SupplyAir.AirStreamPoint.DryBulb_F - 75.0) / 13;
            }

            // Supply dry bulb minus the dry bulb leaving the package's indoor heat exchanger.
            var reheatDryBulb_F = mode.SupplyAir.AirStreamPoint.DryBulb_F - refrigerationPackage.AirStreamLeavingIndoorHeatExchanger.DryBulb;
            var supplyAirTemperatureChange_F = 0.0;

            // supplyAirTemperatureChange_F stays zero unless the package has a reheat section with
            // a leaving air stream, in which case it takes that stream's dry bulb.
            var reheatLeaving = refrigerationPackage.Reheat?.AirStreamLeaving;
            if (reheatLeaving != null)
            {
                supplyAirTemperatureChange_F = reheatLeaving.DryBulb;
            }

            var suppComfortHeatingPenalty_W = 0.0;
            // With a positive reheat value, the sum of the reheat value and reheatDryBulb_F is
            // compared against 70 °F. Otherwise supply dry bulb alone is compared. Either
            // shortfall becomes a heating penalty, converted to watts by dividing by
            // 3.412141285851795. For example, 1000 SCFM at 0.01 and 65 °F gives about 1612 W.
            if (supplyAirTemperatureChange_F > 0.0)
            {
                if (supplyAirTemperatureChange_F + reheatDryBulb_F < 70)
                {
                    suppComfortHeatingPenalty_W = 4.5 * supplyAirFlow_SCFM * (0.240 + 0.444 * supplyAirHumidityRatio_lbPerLb) * (70 - (supplyAirTemperatureChange_F + reheatDryBulb_F)) / 3.412141285851795;
                }
            }
            else
            {
                if (mode.SupplyAir.AirStreamPoint.DryBulb_F < 70)
                {
                    suppComfortHeatingPenalty_W = 4.5 * supplyAirFlow_SCFM * (0.240 + 0.444 * supplyAirHumidityRatio_lbPerLb) * (70 - mode.SupplyAir.AirStreamPoint.DryBulb_F) / 3.412141285851795;
                }
            }

            // These stay zero unless a water-cooled package is found, which makes the pump energy
            // below zero.
            var flowRate_GPM = 0.0;
            var pressureDrop_psi = 0.0;

            // Only DxPackageAirToAir modules are read here. Air handlers are skipped, and any
            // other class of that type throws. Unlike CalculateEnergyEfficiency, condenser bank
            // pump power is not added.
            foreach (var module in modules.Where(m => m.Type == Domain.Enum.ModuleTypeEnum.DxPackageAirToAir))
            {
                var dxpPackageAc = module as ModuleDxPackageAc;
                var dxpPackageWc = module as ModuleDxPackageWc;

                if (dxpPackageAc != null)
                {
                    compressorPower_W += dxpPackageAc.Package.Compressors.Sum(c => c.InputPower_W);
                    foreach (var condenser in dxpPackageAc.Package.CondenserBanks)
                    {
                        if (condenser.HasFanAssembly && condenser.UseCondenserFanForAirFlow)
                        {
                            condenserPower_W += condenser.FanAssembly.FanHeat_btuHOUR * 0.2930711;
                        }
                        else
                        {
                            condenserPower_W += condenser.FanInputPower;
                        }
                    }
                }
                else if (dxpPackageWc != null)
                {
                    compressorPower_W += dxpPackageWc.Package.Compressors.Sum(c => c.InputPower_W);
                    flowRate_GPM = dxpPackageWc.Package.FluidStreamEnteringOutdoorHeatExchanger.VolumetricFlowRateGallonsPerMinute;
                    pressureDrop_psi = dxpPackageWc.Package.PressureDropWaterSide_psi;

                    // Flow is rounded to one decimal before the table lookup, so 15.96 GPM becomes
                    // 16.0 and selects 2.14. Each water-cooled module overwrites the previous
                    // flow, pressure drop and penalty, so the last one processed sets them.
                    var vdotOut_GPM = Math.Round(flowRate_GPM, 1);
                    if (vdotOut_GPM >= 20)
                    {
                        pumpPenalty_W = 2.02;
                    }
                    else if (vdotOut_GPM >= 16)
                    {
                        pumpPenalty_W = 2.14;
                    }
                    else if (vdotOut_GPM >= 12)
                    {
                        pumpPenalty_W = 2.32;
                    }
                    else if (vdotOut_GPM >= 8)
                    {
                        pumpPenalty_W = 2.69;
                    }
                    else if (vdotOut_GPM >= 4.1)
                    {
                        pumpPenalty_W = 3.88;
                    }
                    else
                    {
                        pumpPenalty_W = 5.0;
                    }
                }
                else if (module is ModuleDxAirHandler)
                {
                    continue;
                }
                else
                {
                    throw new PlatformException(fs, string.Format(UnhandledModule, Domain.Enum.ModuleTypeEnum.DxPackageAirToAir));
                }
            }

            // SingleOrDefault throws if more than one control-circuit accessory is returned; with
            // none, the control circuit contributes 0 W.
            var ie = dao.GetElectricalAccessories(fs, ElectricalAccessoryType.ControlCircuit).SingleOrDefault();
            var inputPower_W = ie?.InputWatts ?? 0.0;

            var totalPower_W = 0.0;
            if (mode.SupplyAirFan != null)
            {
                totalPower_W += mode.SupplyAirFan.FanAssembly.FanPowerInput_W;
            }
            if (mode.ReturnAirFan != null)
            {
                totalPower_W += mode.ReturnAirFan.FanAssembly.FanPowerInput_W;
            }
            if (mode.ExhaustAirFan != null)
            {
                totalPower_W += mode.ExhaustAirFan.FanAssembly.FanPowerInput_W;
            }
            // Total power combines compressor, condenser, fan and control-circuit power; pump
            // energy is kept separate in epump_W.
            totalPower_W = compressorPower_W + condenserPower_W + totalPower_W + inputPower_W;

            var pumpingPower = 25.0;
            // Flow times the sum of penalty times pressure drop plus 25. For example, 10 GPM
            // (penalty 2.69) at 5 psi gives 10 × (13.45 + 25) = 384.5 W.
            var epump_W = flowRate_GPM * (pumpPenalty_W * pressureDrop_psi + pumpingPower);

            // Three MRC variants. 681 takes the outside-to-supply humidity drop minus the
            // EATR-weighted outside-to-return difference. 682 adds capacityLatent_W to the
            // outside-to-ERV-leaving drop with the same EATR term. 683 uses the plain
            // outside-to-supply drop. Without an ERV all three are equal.
            var mrc_681_BTUh = 4.5 * supplyAirFlow_SCFM * (oaHumidityRatio_lbPerLb - supplyAirHumidityRatio_lbPerLb - ervEATR * (oaHumidityRatio_lbPerLb - raHumidityRatio_lbPerLb));
            var mrc_682_BTUh = capacityLatent_W + 4.5 * supplyAirFlow_SCFM * (oaHumidityRatio_lbPerLb - ervsaHumidityRatio_lbPerLb - ervEATR * (oaHumidityRatio_lbPerLb - raHumidityRatio_lbPerLb));
            var mrc_683_BTUh = 4.5 * supplyAirFlow_SCFM * (oaHumidityRatio_lbPerLb - supplyAirHumidityRatio_lbPerLb);

            // Each MRE is 1000 times its MRC divided by total power, pump energy and the cooling
            // penalty; the 70 variants also add the heating penalty to the denominator, so they
            // are never larger when both are positive.
            var mre_681 = 1000.0 * mrc_681_BTUh / (totalPower_W + epump_W + suppComfortCoolingPenalty_W);
            var mre70_681 = 1000.0 * mrc_681_BTUh / (totalPower_W + epump_W + suppComfortHeatingPenalty_W + suppComfortCoolingPenalty_W);

            var mre_682 = 1000.0 * mrc_682_BTUh / (totalPower_W + epump_W + suppComfortCoolingPenalty_W);
            var mre70_682 = 1000.0 * mrc_682_BTUh / (totalPower_W + epump_W + suppComfortHeatingPenalty_W + suppComfortCoolingPenalty_W);

            var mre_683 = 1000.0 * mrc_683_BTUh / (totalPower_W + epump_W + suppComfortCoolingPenalty_W);
            var mre70_683 = 1000.0 * mrc_683_BTUh / (totalPower_W + epump_W + suppComfortHeatingPenalty_W + suppComfortCoolingPenalty_W);

            results.MRC_681 = mrc_681_BTUh;
            results.MRC_682 = mrc_682_BTUh;
            results.MRC_683 = mrc_683_BTUh;

            results.MRE_681 = mre_681;
            results.MRE70_681 = mre70_681;
            results.MRE_682 = mre_682;
            results.MRE70_682 = mre70_682;
            results.MRE_683 = mre_683;
            results.MRE70_683 = mre70_683;

            // The intermediate inputs are returned alongside the results so that each figure can
            // be traced from its terms.
            results.Pt = totalPower_W;
            results.Pe = epump_W;
            results.MRM = capacityLatent_W;

            results.Qsa = supplyAirFlow_SCFM;
            results.EATRdoas = ervEATR;
            results.Woa = oaHumidityRatio_lbPerLb;
            results.Wra = raHumidityRatio_lbPerLb;

            results.Wsa = supplyAirHumidityRatio_lbPerLb;
            results.Wsv = ervsaHumidityRatio_lbPerLb;

            results.Wcoolpenalty = suppComfortCoolingPenalty_W;
            results.Wheatpenalty = suppComfortHeatingPenalty_W;

            results.SupplyAirDewPoint = supplyAirDewPoint_F;

            return results;
        }
        /// <summary>
        /// Computes COP for a mode from DX package capacity and power, pump energy and a heating
        /// penalty for supply air below 70 °F. qhp is the capacity used when no DX package module
        /// is present. Each air- or water-cooled DX package replaces it with its indoor total
        /// capacity, so the last one processed wins.
        /// </summary>
        internal static UnitOperatingModeCOPOutput CalculatePerformanceModeCOPOutput(UnitPerformanceMode mode, FeatureString fs, PerformanceDAO dao, double qhp)
        {
            var modules = mode.Modules;

            var results = new UnitOperatingModeCOPOutput();

            var compressorPower_W = 0.0;
            var condenserPower_W = 0.0;
            var supplyFanPower_W = 0.0;
            var inputPowerControlCircuit_W = 0.0;
            var pumpPenalty_W = 0.0;

            var supplyAirFlow_SCFM = mode.SupplyAir.AirStreamPoint.Airflow_SCFM;
            var supplyAirHumidityRatio_lbPerLb = mode.SupplyAir.AirStreamPoint.HumidityRatio_lbmLBM;
            var suppComfortHeatingPenalty_W = 0.0;
            // Same heating-penalty formula as in CalculateDxDoasEfficiency, but only supply dry
            // bulb is compared against 70 °F, with no reheat case.
            if (mode.SupplyAir.AirStreamPoint.DryBulb_F < 70)
            {
                suppComfortHeatingPenalty_W = 4.5 * supplyAirFlow_SCFM * (0.240 + 0.444 * supplyAirHumidityRatio_lbPerLb) * (70 - mode.SupplyAir.AirStreamPoint.DryBulb_F) / 3.412141285851795;
            }

            // Supply, return and exhaust fan power are all summed; unlike
            // CalculateEnergyEfficiency, the exhaust fan is not recalculated first.
            if (mode.SupplyAirFan != null)
            {
                supplyFanPower_W += mode.SupplyAirFan.FanAssembly.FanPowerInput_W;
            }

            if (mode.ReturnAirFan != null)
            {
                supplyFanPower_W += mode.ReturnAirFan.FanAssembly.FanPowerInput_W;
            }

            if (mode.ExhaustAirFan != null)
            {
                supplyFanPower_W += mode.ExhaustAirFan.FanAssembly.FanPowerInput_W;
            }

            var flowRate_GPM = 0.0;
            var pressureDrop_psi = 0.0;

            foreach (var module in modules.Where(m => m.Type == Domain.Enum.ModuleTypeEnum.DxPackageAirToAir))
            {
                var dxpPackageAc = module as ModuleDxPackageAc;
                var dxpPackageWc = module as ModuleDxPackageWc;

                if (dxpPackageAc != null)
                {
                    qhp = dxpPackageAc.Package.IndoorCapacityTotal_btuHOUR;
                    compressorPower_W += dxpPackageAc.Package.Compressors.Sum(c => c.InputPower_W);
                    foreach (var condenser in dxpPackageAc.Package.CondenserBanks)
                    {
                        if (condenser.HasFanAssembly && condenser.UseCondenserFanForAirFlow)
                        {
                            condenserPower_W += condenser.FanAssembly.FanHeat_btuHOUR * 0.2930711;
                        }
                        else
                        {
                            condenserPower_W += condenser.FanInputPower;
                        }
                    }
                }
                else if (dxpPackageWc != null)
                {
                    qhp = dxpPackageWc.Package.IndoorCapacityTotal_btuHOUR;
                    compressorPower_W += dxpPackageWc.Package.Compressors.Sum(c => c.InputPower_W);
                    flowRate_GPM = dxpPackageWc.Package.FluidStreamEnteringOutdoorHeatExchanger.VolumetricFlowRateGallonsPerMinute;
                    pressureDrop_psi = dxpPackageWc.Package.PressureDropWaterSide_psi;
                    // A continuous curve in flow replaces the stepped table used in
                    // CalculateDxDoasEfficiency; at 0 GPM it is about 4.99, though pump energy is
                    // then zero anyway.
                    pumpPenalty_W = (1295.832052445283 + Math.Pow(1.95263566140485 * flowRate_GPM, 2.82984046597537)) / (259.840097639675 + Math.Pow(flowRate_GPM, 2.82984046597537));
                }
                else if (module is ModuleDxAirHandler)
                {
                    continue;
                }
                else
                {
                    throw new PlatformException(fs, string.Format(UnhandledModule, Domain.Enum.ModuleTypeEnum.DxPackageAirToAir));
                }
            }

            // SingleOrDefault throws if more than one control-circuit accessory is returned; with
            // none, the control circuit contributes 0 W.
            var ie = dao.GetElectricalAccessories(fs, ElectricalAccessoryType.ControlCircuit).SingleOrDefault();
            inputPowerControlCircuit_W = ie?.InputWatts ?? 0.0;

            var totalPower_W = compressorPower_W + condenserPower_W + supplyFanPower_W + inputPowerControlCircuit_W;

            var pumpingPower = 25.0;
            // Same pump energy form as the DOAS calculation: flow times the sum of penalty times
            // pressure drop plus 25.
            var epump_W = flowRate_GPM * (pumpPenalty_W * pressureDrop_psi + pumpingPower);

            results.qhp = qhp;
            results.Qsa = supplyAirFlow_SCFM;
            results.Pt = totalPower_W;
            results.Pe = epump_W;
            results.Wsa = supplyAirHumidityRatio_lbPerLb;
            results.Wheatpenalty = suppComfortHeatingPenalty_W;
            // qhp is converted from Btu/h to watts before dividing by total power; for example,
            // 60000 Btu/h becomes about 17584 W, and over 5000 W that gives a COP of about 3.52.
            results.COP = qhp / 3.412141285851795 / (totalPower_W + epump_W + suppComfortHeatingPenalty_W);

            return results;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The listing lookup receives both feature strings, including a null Fs2 on the non-split
        /// path. Every value is copied one-to-one, except ListedFor, which comes from a method call
        /// on the listing.
        /// </summary>
        private void AddListedRatingInformation(RatingInformationOutput ratings)
        {
            var listing = Dao.GetListingData(Fs1, Fs2);

            ratings.DisplayText = listing.DisplayText;
            ratings.ListingDataLogo = listing.ListingDataLogo;
            ratings.ListedFor = listing.GetListedFor();

            ratings.ListingModel = listing.ListingModel;
            ratings.ListingModel2 = listing.ListingModel2;
            ratings.RatedCoolingCapacity = listing.CoolingCapacity;
            ratings.RatedCoolingCapacity2 = listing.CoolingCapacity2;
            ratings.RatedCoolingEER = listing.CoolingEER;
            ratings.RatedCoolingEER2 = listing.CoolingEER2;
            ratings.RatedCoolingSEER = listing.CoolingSEER;
            ratings.RatedCoolingSEER2 = listing.CoolingSEER2;
            ratings.RatedCoolingIEER = listing.CoolingIEER;

            ratings.RatedHeatingHSPF = listing.HeatingHSPF;
            ratings.RatedHeatingHSPF2 = listing.HeatingHSPF2;
            ratings.RatedHeatingHighTempCapacity = listing.HeatingHighTempCapacity;
            ratings.RatedHeatingHighTempCOP = listing.HeatingHighTempCOP;
            ratings.RatedHeatingHighTempCOP2 = listing.HeatingHighTempCOP2;
            ratings.RatedHeatingLowTempCapacity = listing.HeatingLowTempCapacity;
            ratings.RatedHeatingLowTempCOP = listing.HeatingLowTempCOP;

            ratings.ChillerIPLVIPAHRIConditions = listing.ChillerIPLV;

            ratings.RatedCoolingPartLoadCapacity = listing.CoolingPartLoadCapacity;
            ratings.RatedCoolingPartLoadEER = listing.CoolingPartLoadEER;
            ratings.RatedHeatingPartLoadCapacity = listing.HeatingPartLoadCapacity;
            ratings.RatedHeatingPartLoadCOP = listing.HeatingPartLoadCOP;

            ratings.RatedDOASSupplyAirflow_SCFM = listing.DOASSupplyAirflow_SCFM;
            ratings.RatedCOPDOASConditionE = listing.COPDOASConditionE;
            ratings.RatedCOPDOASConditionF = listing.COPDOASConditionF;

            ratings.RatedEATR = listing.EATR;
            ratings.RatedISCOP2 = listing.ISCOP2;

            ratings.RatedISMRE2 = listing.ISMRE2;
            ratings.RatedISMRE2_70 = listing.ISMRE2_70;

            ratings.RatedMRC = listing.MRC;
            ratings.RatedMRE = listing.MRE;

            ratings.RatedDOASHeatingCapacity = listing.DOASHeatingCapacity;
        }
        /// <summary>
        /// Non-split path. Supply fan heat is read only when the unit has the SA fan option and a
        /// cooling mode exists, and it is then read without null checks on the fan. Cooling figures
        /// need the compressorized cooling option, and heating figures need a cooling mode, a
        /// heating mode and the heat pump option.
        /// </summary>
        private void AddOperatingRatingInformation(RatingInformationOutput ratings)
        {
            UnitPerformanceMode.GetModes(Modes, out UnitPerformanceMode coolingMode, out UnitPerformanceMode heatingMode, out _, out _);

            var supplyFanHeat_btuHOUR = 0.0;
            if (Fs1.UnitOptions.Has_SAFan && coolingMode != null)
            {
                supplyFanHeat_btuHOUR = coolingMode.SupplyAirFan.FanAssembly.FanHeat_btuHOUR;
            }

            if (coolingMode != null && Fs1.UnitOptions.Has_CompressorizedCooling)
            {
                var coolingResult = CalculateEnergyEfficiency(coolingMode, Fs1, Dao, supplyFanHeat_btuHOUR);

                ratings.OperatingCoolingEER = coolingResult.EER;
                // Both scale factors of 0.001 turn Btu/h into MBH and watts into kW.
                ratings.OperatingCoolingNetCapacity_MBH = coolingResult.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingCoolingPower_kW = coolingResult.PowerInput_W * 0.001;

                // SingleOrDefault throws if the cooling mode has more than one DX package module;
                // with none, no MRC is reported.
                var modRef = coolingMode.Modules.SingleOrDefault(m => m.Type == ModuleTypeEnum.DxPackageAirToAir);
                if (modRef != null)
                {
                    // The module's output is cast directly to ModuleRefrigerationPackageOutput,
                    // whose refrigeration package feeds the DOAS calculation.
                    var ae = (ModuleRefrigerationPackageOutput)modRef.GetOutput();
                    var doasCooling = CalculateDxDoasEfficiency(coolingMode, Fs1, Dao, ae.RefrigerationPackage);
                    ratings.OperatingCoolingMRC = doasCooling.MRC;
                }
            }

            if (coolingMode != null && heatingMode != null && Fs1.UnitOptions.Has_HeatPump)
            {
                // Heating efficiency reuses the cooling mode's supply fan heat, which
                // CalculateEnergyEfficiency adds rather than subtracts for heating-type modes.
                var heatingResult = CalculateEnergyEfficiency(heatingMode, Fs1, Dao, supplyFanHeat_btuHOUR);

                ratings.OperatingHeatingCOP = heatingResult.COP;
                ratings.OperatingHeatingNetCapacityNoDefrost_MBH = heatingResult.CapacityUnitTotalNetNoDefrost_btuHR * 0.001;
                ratings.OperatingHeatingNetCapacity_MBH = heatingResult.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingHeatingPower_kW = heatingResult.PowerInput_W * 0.001;
            }
        }
        /// <summary>
        /// Split path. Fan heat is read through null-conditional access with no SA fan option
        /// check, and cooling figures are computed whenever a cooling mode exists, without the
        /// compressorized cooling check. No DOAS MRC or NoDefrost heating capacity is reported
        /// here. All option checks and calculations still use Fs1.
        /// </summary>
        private void AddSplitOperatingRatingInformation(RatingInformationOutput ratings)
        {
            UnitPerformanceMode.GetModes(Modes, out UnitPerformanceMode coolingMode, out UnitPerformanceMode heatingMode, out _, out _);

            var supplyFanHeat_btuHOUR = coolingMode?.SupplyAirFan?.FanAssembly.FanHeat_btuHOUR ?? 0.0;
            if (coolingMode != null)
            {
                var coolingResult = CalculateEnergyEfficiency(coolingMode, Fs1, Dao, supplyFanHeat_btuHOUR);

                ratings.OperatingCoolingEER = coolingResult.EER;
                ratings.OperatingCoolingNetCapacity_MBH = coolingResult.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingCoolingPower_kW = coolingResult.PowerInput_W * 0.001;
            }

            if (coolingMode != null && heatingMode != null && Fs1.UnitOptions.Has_HeatPump)
            {
                var heatingResult = CalculateEnergyEfficiency(heatingMode, Fs1, Dao, supplyFanHeat_btuHOUR);

                ratings.OperatingHeatingCOP = heatingResult.COP;
                ratings.OperatingHeatingNetCapacity_MBH = heatingResult.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingHeatingPower_kW = heatingResult.PowerInput_W * 0.001;
            }
        }
        #endregion
    }
}
