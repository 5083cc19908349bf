/*
 * Builds a rating summary for one unit from its listed ratings and from the modules of its
 * calculated standard operating modes. GetUnitRatingInformation fills a single
 * RatingInformationOutput in two steps. First it copies the figures the data access object lists
 * for the feature strings. Then it adds operating figures from the standard cooling and heating
 * modes, taking a separate path when a child feature string is given. The operating figures come
 * from CalculatePerformanceModeEEROutput, which walks a mode's module list by module type, sums
 * capacities, heats and power inputs, and derives net capacities, EER and COP; the single-string
 * cooling path also calls CalculatePerformanceModeMREOutput for a moisture removal capacity.
 * CalculatePerformanceModeCOPOutput is a further calculator for a heating coefficient with pump
 * and supply-air temperature penalties, and all three calculators add the control circuit
 * transformer watts fetched through the data access object.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Performance.Refrigeration;
using System;

namespace QUANOTO.Platform.Performance.RatingInformation
{
    /// <summary>
    /// Every member is static and the class holds no fields, so each result depends only on the
    /// arguments, the module objects and what the data access object returns.
    /// </summary>
    internal class RatingInformationService
    {
        /// <summary>
        /// Gets the unit rating information based on the calculated performance surmized from multiple operating modes
        /// </summary>
        /// <param name="units">The post performance calculation data set of the unit's operating modes.</param>
        /// <param name="fsAH">Parent featurestring used for IP</param>
        /// <param name="fsCU">Child featurestring used for SI</param>
        /// <param name="dao">Data Access Object variable</param>
        /// <returns>Rating Information data set.</returns>
        internal static RatingInformationOutput GetUnitRatingInformation(List<UnitPerformanceMode> units, FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao)
        {

            // One output object is shared by both steps below. The listed step writes only the
            // Rated, listing and display properties, and the operating step writes only the
            // Operating ones, so neither step overwrites the other.
            var ratings = new RatingInformationOutput();

            // Listed figures are copied whichever operating path follows; on the single-string
            // path the child string passed here is null.
            GetListedRatingInformation(fsAH, fsCU, dao, ratings);
            // With no child string the parent's options alone decide which figures are computed.
            // With one, the split path runs instead, which skips the compressorized-cooling check,
            // computes no MRC, fills no no-defrost heating capacity and reports fan errors with
            // both strings.
            if (fsCU == null)
            {
                GetOperatingRatingInformation(units, fsAH, dao, ratings);
            }
            else
            {
                GetSplitOperatingRatingInformation(units, fsAH, fsCU, dao, ratings);
            }

            return ratings;
        }

        /// <summary>
        /// Copies the listing for the parent and child strings onto the output field by field, with
        /// no unit conversion or rounding. Most targets gain a Rated prefix over the listing's
        /// field name, and the chiller IPLV value lands in ChillerIPLVIPAHRIConditions.
        /// </summary>
        private static void GetListedRatingInformation(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, RatingInformationOutput ratings)
        {
            // A single data access call supplies every listed value used below.
            var listedData = dao.GetListingData(fsAH, fsCU);

            ratings.DisplayText = listedData.DisplayText;
            ratings.ListingDataLogo = listedData.ListingDataLogo;
            ratings.ListingModel = listedData.ListingModel;
            ratings.ListingModel2 = listedData.ListingModel2;
            ratings.RatedCoolingCapacity = listedData.CoolingCapacity;
            ratings.RatedCoolingCapacity2 = listedData.CoolingCapacity2;
            ratings.RatedCoolingEER = listedData.CoolingEER;
            ratings.RatedCoolingEER2 = listedData.CoolingEER2;
            ratings.RatedCoolingSEER = listedData.CoolingSEER;
            ratings.RatedCoolingSEER2 = listedData.CoolingSEER2;
            ratings.RatedCoolingIEER = listedData.CoolingIEER;
            ratings.RatedHeatingHSPF = listedData.HeatingHSPF;
            ratings.RatedHeatingHSPF2 = listedData.HeatingHSPF2;
            ratings.RatedHeatingHighTempCapacity = listedData.HeatingHighTempCapacity;
            ratings.RatedHeatingHighTempCOP = listedData.HeatingHighTempCOP;
            ratings.RatedHeatingHighTempCOP2 = listedData.HeatingHighTempCOP2;
            ratings.RatedHeatingLowTempCapacity = listedData.HeatingLowTempCapacity;
            ratings.RatedHeatingLowTempCOP = listedData.HeatingLowTempCOP;
            ratings.ChillerIPLVIPAHRIConditions = listedData.ChillerIPLV;
            ratings.RatedCoolingPartLoadCapacity = listedData.CoolingPartLoadCapacity;
            ratings.RatedCoolingPartLoadEER = listedData.CoolingPartLoadEER;
            ratings.RatedHeatingPartLoadCapacity = listedData.HeatingPartLoadCapacity;
            ratings.RatedHeatingPartLoadCOP = listedData.HeatingPartLoadCOP;
            ratings.RatedDOASSupplyAirflow_SCFM = listedData.DOASSupplyAirflow_SCFM;
            ratings.RatedCOPDOASConditionE = listedData.COPDOASConditionE;
            ratings.RatedCOPDOASConditionF = listedData.COPDOASConditionF;
            ratings.RatedEATR = listedData.EATR;
            ratings.RatedISCOP2 = listedData.ISCOP2;
            ratings.RatedISMRE2 = listedData.ISMRE2;
            ratings.RatedISMRE2_70 = listedData.ISMRE2_70;
            ratings.RatedMRC = listedData.MRC;
            ratings.RatedMRE = listedData.MRE;
            ratings.RatedDOASHeatingCapacity = listedData.DOASHeatingCapacity;
        }

        /// <summary>
        /// Fills the operating figures when only the parent string is present. Each standard mode
        /// is looked up once; SingleOrDefault returns null when a mode is absent and throws
        /// InvalidOperationException if the list holds two modes of the same kind, so at most one
        /// standard cooling and one standard heating mode may be supplied.
        /// </summary>
        private static void GetOperatingRatingInformation(List<UnitPerformanceMode> units, FeatureString fs, PerformanceDAO dao, RatingInformationOutput ratings)
        {
            var coolMode = units.SingleOrDefault(u => u.OperatingMode == UnitOperationMode.StandardAHRICooling);
            var heatMode = units.SingleOrDefault(u => u.OperatingMode == UnitOperationMode.StandardAHRIHeating);

            // Cooling figures need both the cooling mode and the compressorized cooling option;
            // otherwise the Operating cooling properties are not assigned at all.
            if (coolMode != null && fs.UnitOptions.Has_CompressorizedCooling)
            {
                // Zero starting fan heat is passed because the EER calculation sums the supply and
                // indoor fan heat from the mode's own modules.
                double nonInputFanHeat = 0;
                var coolModeCalcResults = CalculatePerformanceModeEEROutput(coolMode, fs, dao, nonInputFanHeat);

                ratings.OperatingCoolingEER = coolModeCalcResults.EER;
                // Btu/h and W are scaled by 0.001 to MBH and kW, e.g. 60000 Btu/h becomes 60 MBH
                // and 5200 W becomes 5.2 kW. When the calculation takes its zero-capacity branch,
                // EER is 0 and PowerInput_W is never assigned there.
                ratings.OperatingCoolingNetCapacity_MBH = coolModeCalcResults.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingCoolingPower_kW = coolModeCalcResults.PowerInput_W * 0.001;

                // Only the air-cooled refrigeration package supplies an MRC. SingleOrDefault
                // throws if the cooling mode holds two such modules, and a mode without one leaves
                // OperatingCoolingMRC unassigned.
                var module = coolMode.ModuleList.SingleOrDefault(m => m.ModuleTypeIdentifier == ModuleTypeEnum.RefrigerationPackageAirCooled);
                if (module != null)
                {
                    // The cast requires GetModuleOutput to return a
                    // ModuleRefrigerationPackageOutput for this module type; any other output type
                    // raises InvalidCastException.
                    var moduleOutput = (ModuleRefrigerationPackageOutput)module.GetModuleOutput();
                    // The package output supplies the coil-leaving and reheat air streams that the
                    // MRE calculation needs for its temperature penalties; of its results only MRC
                    // is copied to the ratings.
                    var mreModeOutput = CalculatePerformanceModeMREOutput(coolMode, fs, dao, moduleOutput.RefrigerationPackage);
                    ratings.OperatingCoolingMRC = mreModeOutput.MRC;
                }
            }

            // Heating figures need both the standard heating mode and the heat-pump option.
            if (heatMode != null && fs.UnitOptions.Has_HeatPump)
            {
                double powerFanInput = 0;
                // Supply and indoor fan modules are checked here. CalculatePerformanceModeEEROutput
                // adds the same fans' heat on its own, so no starting fan heat is passed in.
                foreach (var fanModule in heatMode.ModuleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.SupplyFan || m.ModuleTypeIdentifier == ModuleTypeEnum.IndoorFan))
                {
                    // Every module under the supply or indoor fan identifiers must be a ModuleFan.
                    // Any other class stops the whole rating with a PlatformException carrying the
                    // parent string.
                    var fm = fanModule as ModuleFan;
                    if (fm != null)
                    {
                        powerFanInput += fm.FanAssembly.FanPowerInput;
                    }
                    else
                    {
                        throw new PlatformException(fs, string.Format("Module is not handled for {0}/{1} module types", ModuleTypeEnum.SupplyFan, ModuleTypeEnum.IndoorFan));
                    }
                }
                // A heating mode takes the defrost branch inside the EER calculation. There the
                // fan heat is added to capacity instead of being subtracted, and EER is based on
                // sensible rather than total net capacity.
                var heatModeCalcResults = CalculatePerformanceModeEEROutput(heatMode, fs, dao, 0);

                // COP is the EER scaled by 0.2930711, so an EER of 10.0 yields a COP of about
                // 2.93.
                ratings.OperatingHeatingCOP = heatModeCalcResults.COP;
                // The no-defrost figure is the net unit capacity without defrost derate, as the
                // property name shows, while the figure below is net with defrost applied.
                ratings.OperatingHeatingNetCapacityNoDefrost_MBH = heatModeCalcResults.CapacityUnitTotalNetNoDefrost_btuHR * 0.001;
                ratings.OperatingHeatingNetCapacity_MBH = heatModeCalcResults.CapacityUnitTotalNet_btuHR * 0.001;
                // This is the same total power used as the EER divisor: compressor, condenser, fan
                // and control circuit watts.
                ratings.OperatingHeatingPower_kW = heatModeCalcResults.PowerInput_W * 0.001;
            }
        }

        /// <summary>
        /// Operating figures for the case with a child string. Options and all calculations still
        /// use the parent string. Cooling needs only the mode to exist, no MRC is computed, and the
        /// no-defrost heating capacity is not copied.
        /// </summary>
        private static void GetSplitOperatingRatingInformation(List<UnitPerformanceMode> units, FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, RatingInformationOutput ratings)
        {
            // As on the single-string path, more than one mode of either standard kind makes
            // SingleOrDefault throw.
            var coolMode = units.SingleOrDefault(m => m.OperatingMode == UnitOperationMode.StandardAHRICooling);
            var heatMode = units.SingleOrDefault(m => m.OperatingMode == UnitOperationMode.StandardAHRIHeating);

            // With no option check here, a cooling mode whose modules set no refrigeration
            // capacity still reaches the EER calculation, which then returns EER 0.
            if (coolMode != null)
            {
                double nonInputFanHeat = 0;
                // Module errors raised inside the calculation carry only the parent string, since
                // that is the string passed in.
                var coolModeCalcResults = CalculatePerformanceModeEEROutput(coolMode, fsAH, dao, nonInputFanHeat);

                ratings.OperatingCoolingEER = coolModeCalcResults.EER;
                ratings.OperatingCoolingNetCapacity_MBH = coolModeCalcResults.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingCoolingPower_kW = coolModeCalcResults.PowerInput_W * 0.001;
            }

            if (heatMode != null && fsAH.UnitOptions.Has_HeatPump)
            {
                double powerFanInput = 0;
                foreach (var fanModule in heatMode.ModuleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.SupplyFan || m.ModuleTypeIdentifier == ModuleTypeEnum.IndoorFan))
                {
                    var fm = fanModule as ModuleFan;
                    if (fm != null)
                    {
                        powerFanInput += fm.FanAssembly.FanPowerInput;
                    }
                    else
                    {
                        // Unlike the calculations it calls, this exception carries both the parent
                        // and the child string.
                        throw new PlatformException(fsAH, fsCU, string.Format("Module is not handled for {0}/{1} module types", ModuleTypeEnum.SupplyFan, ModuleTypeEnum.IndoorFan));
                    }
                }
                // The heating capacity copied here is net with defrost and with fan heat added
                // back; the no-defrost capacity is left unassigned on this path.
                var heatModeCalcResults = CalculatePerformanceModeEEROutput(heatMode, fsAH, dao, 0);

                ratings.OperatingHeatingCOP = heatModeCalcResults.COP;
                ratings.OperatingHeatingNetCapacity_MBH = heatModeCalcResults.CapacityUnitTotalNet_btuHR * 0.001;
                ratings.OperatingHeatingPower_kW = heatModeCalcResults.PowerInput_W * 0.001;
            }
        }

        /// <summary>
        /// Calculates the capacity and powers for the OFLH table
        /// </summary>
        /// <param name="unit">The performance mode calculation data set.</param>
        /// <param name="dao">Data Access Object variable</param>
        /// <returns>OFLH Capacity and Power data set</returns>
        internal static UnitOperatingModeEnergyOutput CalculatePerformanceModeEEROutput(UnitPerformanceMode unit, FeatureString fs, PerformanceDAO dao, double fanHeat = 0.0d) //fanHeat is the non-SCFM dependant fan heat
        {
            // The accumulators below all start at zero and are filled by one pass per module kind.
            // postEER_HeatFan starts from the caller's fanHeat, so any value passed in is counted
            // on top of the supply and indoor fan heat summed later.
            var moduleList = unit.ModuleList;
            var retVal = new UnitOperatingModeEnergyOutput();

            // The no-defrost total is fed only by air-cooled refrigeration packages, so it stays 0
            // for every other module kind.
            double postEvapCoolingTotalCapacity_btuHR = 0;
            double postEvapCoolingSensibleCapacity_btuHR = 0;
            double postEvapCoolingLatentCapacity_btuHR = 0;
            double preEvapCoolingTotalCapacity_btuHR = 0;
            // The postEvapHeating totals are fed only by energy recovery modules. They enter the
            // unit totals but never the coil totals.
            double postEvapHeatingTotalCapacity_btuHR = 0;
            double postEvapHeatingSensibleCapacity_btuHR = 0;
            double postEvapHeatingLatentCapacity_btuHR = 0;
            double postEER_PowerCompressor_W = 0;
            double postEER_PowerCondenser_W = 0;
            double postEER_PowerInputFan_W = 0;
            double postEER_PowerPump_W = 0;
            double postEER_HeatFan = fanHeat;
            double postEER_HeatPump = 0;
            // isCooling turns true only when a module under a refrigeration or chiller identifier
            // matches one of the six classes below. Water coils and economizers add capacity
            // without setting it, so a mode with only those reports EER 0.
            bool isCooling = false;
            bool isDefrost = false;

            // Heating modes set the defrost flag and then share the cooling body. Every mode
            // listed here is summed the same way, and any other mode reaches default and throws.
            switch (unit.OperatingMode)
            {
                case UnitOperationMode.StandardAHRIHeating:
                case UnitOperationMode.StandardIIHRHeating:
                case UnitOperationMode.StandardIIIHeating:
                    //Apply De-Rate on Defrost 
                    isDefrost = true;
                    // C# forbids implicit fall-through out of a non-empty case section, so this
                    // jump is what lets the heating modes reach the shared body after setting the
                    // flag.
                    goto case UnitOperationMode.StandardAHRICooling;
                case UnitOperationMode.StandardAHRICooling:
                case UnitOperationMode.StandardEERCooling:
                case UnitOperationMode.StandardISMRECooling:
                case UnitOperationMode.All:
                    //find modules affecting unit performance and get capacity/postion/etc
                    var modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.RefrigerationPackageAirCooled
                                                    || m.ModuleTypeIdentifier == ModuleTypeEnum.ChillerPackage
                                                    || m.ModuleTypeIdentifier == ModuleTypeEnum.RefrigerationPackageWaterCooled);
                    // One type identifier can map to several module classes, so each module is
                    // tried against six classes in turn. The first match decides which capacities
                    // and powers are read, and a module matching none throws.
                    foreach (var module in modules)
                    {
                        var condUnitAir = module as ModuleCondensingUnitAirCooled;
                        var condUnitWater = module as ModuleCondensingUnitWaterCooled;
                        var refPackChill = module as ModuleRefrigerationPackageChiller;
                        var refPackAir = module as ModuleRefrigerationPackageAirCooled;
                        var refPackWater = module as ModuleRefrigerationPackageWaterCooled;
                        var refrigAirHandler = module as ModuleRefrigerantAirHandler;
                        if (condUnitAir != null)
                        {
                            isCooling = true;
                            // Air-cooled condensing units add an estimated total capacity but no
                            // sensible or latent split, so the unit's sensible figures leave them
                            // out.
                            postEvapCoolingTotalCapacity_btuHR += condUnitAir.Package.IndoorCapacityTotalEstimated_btuHR;
                            postEER_PowerCompressor_W += condUnitAir.Package.Compressors.Sum(c => c.Power);
                            foreach (var coil in condUnitAir.Package.CondenserBankList)
                            {
                                // When a condenser fan provides the coil's airflow, the fan heat
                                // is converted from Btu/h to W by 0.2930711, e.g. 3412 Btu/h gives
                                // about 1000 W. The null check keeps coils without a fan assembly
                                // on the else branch, which adds the coil's own fan input power
                                // directly.
                                if (coil.FanAssembly != null && coil.UseCondenserFanForAirFlow)
                                {
                                    postEER_PowerCondenser_W += coil.FanAssembly.FanHeat * 0.2930711d;
                                }
                                else
                                {
                                    postEER_PowerCondenser_W += coil.FanInputPower;
                                }
                            }
                        }
                        else if (condUnitWater != null)
                        {
                            isCooling = true;
                            // Water-cooled condensing units add only estimated total capacity and
                            // compressor power; no condenser fan power is counted for them.
                            postEvapCoolingTotalCapacity_btuHR += condUnitWater.Package.IndoorCapacityTotalEstimated_btuHR;
                            postEER_PowerCompressor_W += condUnitWater.Package.Compressors.Sum(c => c.Power);

                        }
                        else if (refPackChill != null)
                        {

                            isCooling = true;
                            // Chiller packages report total, sensible and latent capacity, and
                            // their condenser banks are charged the same way as for condensing
                            // units.
                            postEvapCoolingTotalCapacity_btuHR += refPackChill.RefrigerationPackage.IndoorCapacityTotal_btuHR;
                            postEvapCoolingSensibleCapacity_btuHR += refPackChill.RefrigerationPackage.IndoorCapacitySensible_btuHR;
                            postEvapCoolingLatentCapacity_btuHR += refPackChill.RefrigerationPackage.IndoorCapacityLatent_btuHR;
                            postEER_PowerCompressor_W += refPackChill.RefrigerationPackage.Compressors.Sum(c => c.Power);

                            foreach (var coil in refPackChill.RefrigerationPackage.CondenserBankList)
                            {
                                if (coil.FanAssembly != null && coil.UseCondenserFanForAirFlow)
                                {
                                    postEER_PowerCondenser_W += coil.FanAssembly.FanHeat * 0.2930711d;
                                }
                                else
                                {
                                    postEER_PowerCondenser_W += coil.FanInputPower;
                                }
                            }
                            // Pump heat joins the fan heat in totalInputHeat, which is taken off
                            // every net capacity below (or added back in heating).
                            postEER_HeatPump += refPackChill.PumpAssembly.PumpHeat;
                            postEER_PowerPump_W += refPackChill.PumpAssembly.PumpPowerInput;

                        }
                        else if (refPackAir != null)
                        {
                            isCooling = true;
                            // Air-cooled packages add capacity both without defrost and with it,
                            // each net of the cabinet heat losses before and after the coil. The
                            // sensible figure loses the same losses, while the latent figure keeps
                            // its full value; e.g. 60000 Btu/h with 500 plus 300 Btu/h of losses
                            // adds 59200.
                            preEvapCoolingTotalCapacity_btuHR += refPackAir.RefrigerationPackage.IndoorCapacityTotalNoDefrost - refPackAir.CabinetHeatLossPostCoil_btuH - refPackAir.CabinetHeatLossPreCoil_btuH;
                            postEvapCoolingTotalCapacity_btuHR += refPackAir.RefrigerationPackage.IndoorCapacityTotal_btuHR - refPackAir.CabinetHeatLossPostCoil_btuH - refPackAir.CabinetHeatLossPreCoil_btuH;
                            postEvapCoolingSensibleCapacity_btuHR += refPackAir.RefrigerationPackage.IndoorCapacitySensible_btuHR - refPackAir.CabinetHeatLossPostCoil_btuH - refPackAir.CabinetHeatLossPreCoil_btuH;
                            postEvapCoolingLatentCapacity_btuHR += refPackAir.RefrigerationPackage.IndoorCapacityLatent_btuHR;
                            postEER_PowerCompressor_W += refPackAir.RefrigerationPackage.Compressors.Sum(c => c.Power);
                            foreach (var coil in refPackAir.RefrigerationPackage.CondenserBankList)
                            {
                                if (coil.FanAssembly != null && coil.UseCondenserFanForAirFlow)
                                {
                                    // Only these packages also charge the evaporative-cooled pump
                                    // power, and they charge it on both condenser paths.
                                    postEER_PowerCondenser_W += coil.FanAssembly.FanHeat * 0.2930711d + coil.EvapCooledPumpPower;
                                }
                                else
                                {
                                    postEER_PowerCondenser_W += coil.FanInputPower + coil.EvapCooledPumpPower;
                                }
                            }

                        }
                        else if (refPackWater != null)
                        {
                            isCooling = true;
                            // Water-cooled packages add capacity and compressor power but no
                            // condenser power.
                            postEvapCoolingTotalCapacity_btuHR += refPackWater.RefrigerationPackage.IndoorCapacityTotal_btuHR;
                            postEvapCoolingSensibleCapacity_btuHR += refPackWater.RefrigerationPackage.IndoorCapacitySensible_btuHR;
                            postEvapCoolingLatentCapacity_btuHR += refPackWater.RefrigerationPackage.IndoorCapacityLatent_btuHR;
                            postEER_PowerCompressor_W += refPackWater.RefrigerationPackage.Compressors.Sum(c => c.Power);

                        }
                        else if (refrigAirHandler != null)
                        {
                            isCooling = true;
                            // A refrigerant air handler adds the heat exchanger's capacities but
                            // no power of any kind.
                            postEvapCoolingTotalCapacity_btuHR += refrigAirHandler.HeatExchangerBundle.CapacityTotal_btuHR;
                            postEvapCoolingSensibleCapacity_btuHR += refrigAirHandler.HeatExchangerBundle.CapacitySensible_btuHR;
                            postEvapCoolingLatentCapacity_btuHR += refrigAirHandler.HeatExchangerBundle.CapacityLatent_btuHR;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0}/{1}/{2} module types", ModuleTypeEnum.RefrigerationPackageAirCooled, ModuleTypeEnum.ChillerPackage, ModuleTypeEnum.RefrigerationPackageWaterCooled));
                        }
                    }
                    // Water coil capacities are multiplied by the coil quantity, e.g. two coils of
                    // 30000 Btu/h add 60000. They do not set isCooling.
                    modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.WaterCoil);
                    foreach (var module in modules)
                    {
                        var waterCoil = module as ModuleWaterCoil;
                        if (waterCoil != null)
                        {
                            postEvapCoolingTotalCapacity_btuHR += waterCoil.WaterCoil.CapacityTotal_btuHR * waterCoil.QuantityWaterCoil;
                            postEvapCoolingSensibleCapacity_btuHR += waterCoil.WaterCoil.CapacitySensible_btuHR * waterCoil.QuantityWaterCoil;
                            postEvapCoolingLatentCapacity_btuHR += waterCoil.WaterCoil.CapacityLatent_btuHR * waterCoil.QuantityWaterCoil;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.WaterCoil));
                        }
                    }

                    // Waterside economizer capacity is counted the same way, by coil quantity, and
                    // also leaves isCooling unchanged.
                    modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.WatersideEconomizer);
                    foreach (var module in modules)
                    {
                        var watersidEcon = module as ModuleWatersideEconomizerCoil;
                        if (watersidEcon != null)
                        {
                            postEvapCoolingTotalCapacity_btuHR += watersidEcon.WaterCoil.CapacityTotal_btuHR * watersidEcon.QuantityWaterCoil;
                            postEvapCoolingSensibleCapacity_btuHR += watersidEcon.WaterCoil.CapacitySensible_btuHR * watersidEcon.QuantityWaterCoil;
                            postEvapCoolingLatentCapacity_btuHR += watersidEcon.WaterCoil.CapacityLatent_btuHR * watersidEcon.QuantityWaterCoil;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.WatersideEconomizer));
                        }
                    }

                    // Supply and indoor fans add both heat, which later reduces net capacity, and
                    // input power, which enters the EER divisor.
                    modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.SupplyFan || m.ModuleTypeIdentifier == ModuleTypeEnum.IndoorFan); //non-SCFM dependent fan input/heat values
                    foreach (var module in modules)
                    {
                        var fm = module as ModuleFan;
                        if (fm != null)
                        {
                            postEER_HeatFan += fm.FanAssembly.FanHeat;
                            postEER_PowerInputFan_W += fm.FanAssembly.FanPowerInput;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0}/{1} module types", ModuleTypeEnum.SupplyFan, ModuleTypeEnum.IndoorFan));
                        }
                    }
                    // Outdoor fans add only input power; none of their heat reaches the indoor
                    // capacity.
                    modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.OutdoorFan); //never in MRE/Heating
                    foreach (var module in modules)
                    {
                        var fm = module as ModuleFan;
                        if (fm != null)
                        {
                            postEER_PowerInputFan_W += fm.FanAssembly.FanPowerInput;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.OutdoorFan));
                        }
                    }


                    // Energy recovery capacity goes into the separate heating totals, so it raises
                    // the unit figures but not the coil figures.
                    modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.EnergyRecovery);
                    foreach (var module in modules)
                    {
                        var eRecMod = module as ModuleEnergyRecovery;
                        if (eRecMod != null)
                        {
                            postEvapHeatingTotalCapacity_btuHR += eRecMod.EnergyRecovery.CapacityTotal_btuHR;
                            postEvapHeatingSensibleCapacity_btuHR += eRecMod.EnergyRecovery.CapacitySensible_btuHR;
                            postEvapHeatingLatentCapacity_btuHR += eRecMod.EnergyRecovery.CapacityLatent_btuHR;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.EnergyRecovery));
                        }
                    }

                    modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Blower);

                    foreach (var module in modules)
                    {
                        // Blowers are the only modules recalculated here, for this mode's
                        // operating mode. Only their input power is added afterwards; their heat
                        // is not counted.
                        module.CalculatePerformance(unit.OperatingMode, fs, dao);
                        var mf = module as ModuleFan;
                        if (mf != null)
                        {
                            postEER_PowerInputFan_W += mf.FanAssembly.FanPowerInput;
                        }
                        else
                        {
                            throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.Blower));
                        }

                    }
                    // The control circuit transformer's input watts join the power total. No
                    // accessory or a null InputWatts gives 0, and more than one accessory makes
                    // SingleOrDefault throw.
                    var controlCircuitModuleList = dao.GetElectricalAccessories(fs, ElectricalAccessoryType.ControlCircuitTransformer);
                    var eacGeneral = controlCircuitModuleList.SingleOrDefault();

                    double controlCircuitInputWatts = eacGeneral == null ? 0 : eacGeneral.InputWatts.GetValueOrDefault(0);

                    // Unit gross totals add energy recovery capacity to the coil capacity, e.g.
                    // 58000 Btu/h from the coils plus 4000 from recovery gives 62000.
                    var totalCoolingCapacityBtuhrGross = postEvapCoolingTotalCapacity_btuHR + postEvapHeatingTotalCapacity_btuHR;
                    // The no-defrost gross is nonzero only when air-cooled packages or energy
                    // recovery are present.
                    var totalCoolingCapacityBtuhrGrossNoDefrost = preEvapCoolingTotalCapacity_btuHR + postEvapHeatingTotalCapacity_btuHR;
                    var sensibleNetTotalCapacityBtuhr = postEvapCoolingSensibleCapacity_btuHR + postEvapHeatingSensibleCapacity_btuHR;
                    var latentNetTotalCapacityBtuhr = postEvapCoolingLatentCapacity_btuHR + postEvapHeatingLatentCapacity_btuHR;
                    // The EER divisor: compressor, condenser, all fan and blower watts, and the
                    // control circuit.
                    var totalInputPower = postEER_PowerCompressor_W + postEER_PowerCondenser_W + postEER_PowerInputFan_W + controlCircuitInputWatts;
                    var totalInputHeat = postEER_HeatFan + postEER_HeatPump; //Anything that needs removed from the capacity
                    // In heating, fan and pump heat adds to the delivered capacity, so the sign
                    // flips and the subtractions below add it. With 68000 Btu/h gross and 3000
                    // Btu/h of heat, net is 71000 in heating and 65000 in cooling.
                    if (isDefrost)
                    {
                        totalInputHeat *= -1;
                    }
                    // With no positive gross capacity or no refrigeration module, EER and COP are
                    // set to 0 rather than divided out. Capacities are still filled, but the power
                    // fields and the no-defrost capacities are not assigned in this branch.
                    if (totalCoolingCapacityBtuhrGross <= 0 || !isCooling)
                    {
                        retVal.EER = 0;
                        retVal.COP = 0;
                        retVal.CapacityCoilTotalGross_btuHR = postEvapCoolingTotalCapacity_btuHR;
                        retVal.CapacityCoilSensibleGross_btuHR = postEvapCoolingSensibleCapacity_btuHR;
                        retVal.CapacityCoilLatent_btuHR = postEvapCoolingLatentCapacity_btuHR;
                        retVal.CapacityCoilTotalNet_btuHR = postEvapCoolingTotalCapacity_btuHR - totalInputHeat;
                        retVal.CapacityCoilSensibleNet_btuHR = postEvapCoolingSensibleCapacity_btuHR - totalInputHeat;
                        retVal.CapacityUnitTotalGross_btuHR = totalCoolingCapacityBtuhrGross;
                        retVal.CapacityUnitSensibleGross_btuHR = sensibleNetTotalCapacityBtuhr;
                        retVal.CapacityUnitLatent_btuHR = latentNetTotalCapacityBtuhr;
                        retVal.CapacityUnitTotalNet_btuHR = totalCoolingCapacityBtuhrGross - totalInputHeat;
                        retVal.CapacityUnitSensibleNet_btuHR = sensibleNetTotalCapacityBtuhr - totalInputHeat;
                    }
                    else
                    {
                        // The no-defrost values are filled only for heating modes. Cooling modes
                        // set the coil no-defrost values to 0 and leave the unit no-defrost values
                        // unassigned.
                        if (isDefrost)
                        {
                            retVal.CapacityCoilTotalGrossNoDefrost_btuHR = preEvapCoolingTotalCapacity_btuHR;
                            retVal.CapacityCoilTotalNetNoDefrost_btuHR = preEvapCoolingTotalCapacity_btuHR - totalInputHeat;
                            retVal.CapacityUnitTotalGrossNoDefrost_btuHR = totalCoolingCapacityBtuhrGrossNoDefrost;
                            retVal.CapacityUnitTotalNetNoDefrost_btuHR = totalCoolingCapacityBtuhrGrossNoDefrost - totalInputHeat;
                        }
                        else
                        {
                            retVal.CapacityCoilTotalGrossNoDefrost_btuHR = 0;
                            retVal.CapacityCoilTotalNetNoDefrost_btuHR = 0;
                        }
                        retVal.CapacityCoilTotalGross_btuHR = postEvapCoolingTotalCapacity_btuHR;
                        retVal.CapacityCoilSensibleGross_btuHR = postEvapCoolingSensibleCapacity_btuHR;
                        retVal.CapacityCoilLatent_btuHR = postEvapCoolingLatentCapacity_btuHR;
                        retVal.CapacityCoilTotalNet_btuHR = postEvapCoolingTotalCapacity_btuHR - totalInputHeat;
                        retVal.CapacityCoilSensibleNet_btuHR = postEvapCoolingSensibleCapacity_btuHR - totalInputHeat;
                        retVal.CapacityUnitTotalGross_btuHR = totalCoolingCapacityBtuhrGross;
                        retVal.CapacityUnitSensibleGross_btuHR = sensibleNetTotalCapacityBtuhr;
                        retVal.CapacityUnitLatent_btuHR = latentNetTotalCapacityBtuhr;
                        retVal.CapacityUnitTotalNet_btuHR = totalCoolingCapacityBtuhrGross - totalInputHeat;
                        retVal.CapacityUnitSensibleNet_btuHR = sensibleNetTotalCapacityBtuhr - totalInputHeat;
                        retVal.PowerInput_W = totalInputPower;
                        retVal.PowerInputFan_W = postEER_PowerInputFan_W;

                        // Heating EER divides sensible net capacity, and cooling EER divides total
                        // net capacity, by total input power; e.g. 62000 Btu/h over 5000 W gives
                        // 12.4. A zero power total with positive capacity yields infinity in
                        // double arithmetic.
                        retVal.EER = ((isDefrost ? retVal.CapacityUnitSensibleNet_btuHR : retVal.CapacityUnitTotalNet_btuHR) / totalInputPower);

                        // The factor turns Btu/h per W into W per W, so 12.4 becomes about 3.63.
                        retVal.COP = retVal.EER * 0.2930711d;
                        retVal.PowerCompressor_W = postEER_PowerCompressor_W;
                        retVal.PowerControlCircuit_W = controlCircuitInputWatts;
                        retVal.PowerCondenser_W = postEER_PowerCondenser_W;
                        retVal.PowerIndoorFan_W = postEER_PowerInputFan_W;
                    }

                    return retVal;
                default:
                    // Any operating mode not named in the cases above throws, with the mode's name
                    // in the message.
                    throw new PlatformException(fs, string.Format("Unhandled unit operating mode {0}", unit.OperatingMode));
            }
        }

        /// <summary>
        /// Computes moisture removal capacity and efficiency for a mode. It reads the supply,
        /// outside and return air points, an optional energy recovery module and the given
        /// refrigeration package output, and derives three capacity variants from humidity ratio
        /// differences. It then sums module and control circuit power, adds a water pump estimate
        /// and temperature penalties, and divides each capacity by that power, with and without the
        /// heating penalty.
        /// </summary>
        internal static UnitOperatingModeMREOutput CalculatePerformanceModeMREOutput(UnitPerformanceMode unit, FeatureString fs, PerformanceDAO dao, RefrigerationPackageAirToSomethingOutput refrigerationPackage)
        {
            var moduleList = unit.ModuleList;
            var retVal = new UnitOperatingModeMREOutput();

            double P_Compressor_Watts = 0;
            double P_FanCondenser_Watts = 0;
            double P_FanPower_Watts = 0;
            double gpm = 0;
            double psi = 0;
            double modifierFlowPenalty = 0;

            // The supply, outside and return air points are read unconditionally, so the mode must
            // carry all three.
            var Qsa = unit.SupplyAir.AirStreamPoint.StandardVolumetricFlowRate;
            var supplyAirDewPoint = unit.SupplyAir.AirStreamPoint.DewPoint;
            var Woa = unit.OutsideAir.AirStreamPoint.HumidityRatio;
            var Wsa = unit.SupplyAir.AirStreamPoint.HumidityRatio;
            var Wra = unit.ReturnAir.AirStreamPoint.HumidityRatio;

            // Energy recovery is optional. The null-conditional access leaves the output null when
            // the mode has none, and SingleOrDefault throws if it has more than one.
            var energyRecoveryModule = (ModuleEnergyRecoveryOutput)moduleList.SingleOrDefault(m => m.ModuleTypeIdentifier == ModuleTypeEnum.EnergyRecovery)?.GetModuleOutput();

            // Without energy recovery, Wsa_Mod1 falls back to Woa and EATR_ENV to 0. Tracing the
            // formulas below, MRM, TCc, TCa and TCw then all equal 4.5·Qsa·(Woa−Wsa).
            var Wsa_Mod1 = energyRecoveryModule?.EnergyRecovery.AirStream1Leaving.HumidityRatio ?? Woa;
            // EATR is divided by 100 before use, so a value of 5 becomes 0.05.
            var EATR_ENV = energyRecoveryModule?.EnergyRecovery.EATR / 100 ?? 0;
            // Example: Qsa 1000, a recovery-leaving ratio of 0.012 and a supply ratio of 0.009
            // give 4.5·1000·0.003 = 13.5.
            var MRM = 4.5 * Qsa * (Wsa_Mod1 - Wsa);
            // The cooling penalty applies only when supply dry bulb exceeds 75 and grows with the
            // excess. With Qsa 1000, Wsa 0.01 and 78, it is 4500·0.24444·3/13 ≈ 253.8.
            var P_COOLPEN_Watts = unit.SupplyAir.AirStreamPoint.DryBulb > 75 ? 4.5 * Qsa * (0.24 + 0.444 * Wsa) * (unit.SupplyAir.AirStreamPoint.DryBulb - 75) / 13 : 0;
            // The rise from the indoor coil's leaving air to the supply point is added to the
            // reheat temperature below.
            var diffTemp = unit.SupplyAir.AirStreamPoint.DryBulb - refrigerationPackage.AirStreamLeavingIndoorHeatExchanger.DryBulb;
            var heatCoil = 0d;
            // Without a reheat stream heatCoil stays 0, which selects the supply-temperature form
            // of the heating penalty.
            if (refrigerationPackage.AirStreamLeavingReheatHeatExchanger != null)
            {
                heatCoil = refrigerationPackage.AirStreamLeavingReheatHeatExchanger.DryBulb;
            }
            // With a positive reheat temperature the penalty uses reheat plus rise, otherwise the
            // supply dry bulb; either way it applies only below 70. With no reheat, Qsa 1000, Wsa
            // 0.01 and supply at 65, it is 4500·0.24444·5/3.412 ≈ 1611.9.
            var P_HEATPEN_Watts = heatCoil > 0 ? (heatCoil + diffTemp < 70 ? 4.5 * Qsa * (0.24 + 0.444 * Wsa) * (70 - (heatCoil + diffTemp)) / 3.412 : 0)
                : unit.SupplyAir.AirStreamPoint.DryBulb < 70 ? 4.5 * Qsa * (0.24 + 0.444 * Wsa) * (70 - unit.SupplyAir.AirStreamPoint.DryBulb) / 3.412 : 0;
            // TCc takes EATR_ENV times the outside-to-return difference off the outside-to-supply
            // difference. TCa applies the same form to the recovery-leaving ratio and adds MRM,
            // and TCw uses the plain outside-to-supply difference.
            var TCc_Watts = 4.5 * Qsa * (Woa - Wsa - EATR_ENV * (Woa - Wra));
            var TCa_Watts = MRM + 4.5 * Qsa * (Woa - Wsa_Mod1 - EATR_ENV * (Woa - Wra));
            var TCw_Watts = 4.5 * Qsa * (Woa - Wsa);

            // Create totals from modules
            var modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.SupplyFan || m.ModuleTypeIdentifier == ModuleTypeEnum.IndoorFan); //non-SCFM dependent fan input/heat values
            // Supply, indoor, outdoor and blower fans all add input power to one fan total; no fan
            // heat enters this calculation.
            foreach (var module in modules)
            {
                var fm = module as ModuleFan;
                if (fm != null)
                {
                    P_FanPower_Watts += fm.FanAssembly.FanPowerInput;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0}/{1} module types", ModuleTypeEnum.SupplyFan, ModuleTypeEnum.IndoorFan));
                }
            }
            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.OutdoorFan);
            foreach (var module in modules)
            {
                var fm = module as ModuleFan;
                if (fm != null)
                {
                    P_FanPower_Watts += fm.FanAssembly.FanPowerInput;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.OutdoorFan));
                }
            }
            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.EnergyRecovery);
            foreach (var module in modules)
            {
                if (((ModuleEnergyRecovery)module).EnergyRecovery.CapacityTotal_btuHR > 0 && !(module is ModuleEnergyRecovery))
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.EnergyRecovery));
                }
            }

            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Blower);

            foreach (var module in modules)
            {
                var mf = module as ModuleFan;
                if (mf != null)
                {
                    P_FanPower_Watts += mf.FanAssembly.FanPowerInput;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.Blower));
                }

            }

            // Modules under the air-cooled refrigeration identifier are tried against three
            // classes. Only air-cooled and water-cooled packages add compressor power.
            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.RefrigerationPackageAirCooled);
            foreach (var module in modules)
            {
                var refrigRPAir = module as ModuleRefrigerationPackageAirCooled;
                var refrigPackWater = module as ModuleRefrigerationPackageWaterCooled;
                var refrigAirHandler = module as ModuleRefrigerantAirHandler;

                if (refrigRPAir != null)
                {
                    P_Compressor_Watts += refrigRPAir.RefrigerationPackage.Compressors.Sum(c => c.Power);
                    foreach (var coil in refrigRPAir.RefrigerationPackage.CondenserBankList)
                    {
                        if (coil.FanAssembly != null && coil.UseCondenserFanForAirFlow)
                        {
                            // As in the EER calculation, fan heat in Btu/h is converted to watts
                            // when the condenser fan provides the airflow.
                            P_FanCondenser_Watts += coil.FanAssembly.FanHeat * 0.2930711d;
                        }
                        else
                        {
                            P_FanCondenser_Watts += coil.FanInputPower;
                        }
                    }
                }
                else if (refrigPackWater != null)
                {
                    P_Compressor_Watts += refrigPackWater.RefrigerationPackage.Compressors.Sum(c => c.Power);
                    // Flow and pressure drop are assigned rather than summed, so with several
                    // water-cooled packages the last one's values feed the pump estimate.
                    gpm = refrigPackWater.RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger.VolumetricFlowRateGallonsPerMinute;
                    psi = refrigPackWater.RefrigerationPackage.PressureDropWaterSide_psi;

                    // Flow is rounded to one decimal before the step table is read: 7.96 gpm
                    // rounds to 8.0 and takes 2.69, and 12.04 takes 2.32. Exactly 4.0 is not above
                    // 4 and falls through to 5.0.
                    if (Math.Round(gpm, 1) > 19.9)
                    {
                        modifierFlowPenalty = 2.02;
                    }
                    else if (Math.Round(gpm, 1) > 15.9)
                    {
                        modifierFlowPenalty = 2.14;
                    }
                    else if (Math.Round(gpm, 1) > 11.9)
                    {
                        modifierFlowPenalty = 2.32;
                    }
                    else if (Math.Round(gpm, 1) > 7.9)
                    {
                        modifierFlowPenalty = 2.69;
                    }
                    else if (Math.Round(gpm, 1) > 4)
                    {
                        modifierFlowPenalty = 3.88;
                    }
                    else
                    {
                        modifierFlowPenalty = 5.0;
                    }
                }
                else if (refrigAirHandler != null)
                {
                    // Refrigerant air handlers and water coils add no power; their branches exist
                    // so that any other class still throws.
                    P_Compressor_Watts += 0;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.RefrigerationPackageAirCooled));
                }
            }

            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.WaterCoil);
            foreach (var module in modules)
            {
                var waterCoil = module as ModuleWaterCoil;
                if (waterCoil != null)
                {
                    P_Compressor_Watts += 0;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.WaterCoil));
                }
            }

            // The transformer watts come from the same lookup as in the EER calculation, with the
            // same zero and duplicate behavior.
            var controlCircuitModuleList = dao.GetElectricalAccessories(fs, ElectricalAccessoryType.ControlCircuitTransformer);
            var eacGeneral = controlCircuitModuleList.SingleOrDefault();

            double controlCircuitInputWatts = eacGeneral == null ? 0 : eacGeneral.InputWatts.GetValueOrDefault(0);

            var P_Total_Watts = P_Compressor_Watts + P_FanCondenser_Watts + P_FanPower_Watts + controlCircuitInputWatts;

            var pumpPowerConstant = 25d;
            // Pump watts are flow times (modifier·pressure drop + 25); 12 gpm at 10 psi gives
            // 12·(2.32·10+25) = 578.4. Without a water-cooled package, gpm stays 0 and so does the
            // estimate.
            var P_Pump_Watts = gpm * (modifierFlowPenalty * psi + pumpPowerConstant);

            // Each efficiency is 1000 times a capacity over total, pump and penalty watts, and the
            // 70-suffixed variants also include the heating penalty. TCc 13.5 over 5000 W with no
            // pump or penalty gives 2.7.
            var MRE681 = 1000 * TCc_Watts / (P_Total_Watts + P_Pump_Watts + P_COOLPEN_Watts);
            var MRE70681 = 1000 * TCc_Watts / (P_Total_Watts + P_Pump_Watts + P_HEATPEN_Watts + P_COOLPEN_Watts);
            var MRE682 = 1000 * TCa_Watts / (P_Total_Watts + P_Pump_Watts + P_COOLPEN_Watts);
            var MRE70682 = 1000 * TCa_Watts / (P_Total_Watts + P_Pump_Watts + P_HEATPEN_Watts + P_COOLPEN_Watts);
            var MRE683 = 1000 * TCw_Watts / (P_Total_Watts + P_Pump_Watts + P_COOLPEN_Watts);
            var MRE70683 = 1000 * TCw_Watts / (P_Total_Watts + P_Pump_Watts + P_HEATPEN_Watts + P_COOLPEN_Watts);

            // The capacities, efficiencies and every intermediate term are all returned together
            // on one output.
            retVal.MRC_681 = TCc_Watts;
            retVal.MRC_682 = TCa_Watts;
            retVal.MRC_683 = TCw_Watts;
            retVal.MRE_681 = MRE681;
            retVal.MRE70_681 = MRE70681;
            retVal.MRE_682 = MRE682;
            retVal.MRE70_682 = MRE70682;
            retVal.MRE_683 = MRE683;
            retVal.MRE70_683 = MRE70683;
            retVal.Pt = P_Total_Watts;
            retVal.Pe = P_Pump_Watts;
            retVal.MRM = MRM;
            retVal.Qsa = Qsa;
            retVal.EATRdoas = EATR_ENV;
            retVal.Woa = Woa;
            retVal.Wra = Wra;
            retVal.Wsa = Wsa;
            // Wsv carries the humidity ratio leaving the energy recovery module, or the outside
            // ratio when there is none.
            retVal.Wsv = Wsa_Mod1;
            retVal.Wcoolpenalty = P_COOLPEN_Watts;
            retVal.Wheatpenalty = P_HEATPEN_Watts;
            retVal.SupplyAirDewPoint = supplyAirDewPoint;

            return retVal;
        }

        /// <summary>
        /// Computes a heating COP for a mode. qhp starts from the caller's value and is changed by
        /// the refrigeration modules, and power is summed from fans, compressors, condensers,
        /// chiller pumps and the control circuit. A separate pump estimate is built for
        /// water-cooled packages, and a penalty applies when supply dry bulb is below 70.
        /// </summary>
        internal static UnitOperatingModeCOPOutput CalculatePerformanceModeCOPOutput(UnitPerformanceMode unit, FeatureString fs,
            PerformanceDAO dao, double qhp)
        {
            var moduleList = unit.ModuleList;
            var retVal = new UnitOperatingModeCOPOutput();

            double P_Compressor_Watts = 0;
            double P_FanCondenser_Watts = 0;
            double P_NonSCFMFan_Watts = 0;
            double P_Pump_Watts_Evap = 0;
            double apftGpm = 0;
            double apftPsi = 0;
            double apftFlowMod = 0;

            var Qsa = unit.SupplyAir.AirStreamPoint.StandardVolumetricFlowRate;
            var Wsa = unit.SupplyAir.AirStreamPoint.HumidityRatio;
            // Same supply-temperature penalty as in the MRE calculation; at a supply of 65 with
            // Qsa 1000 and Wsa 0.01 it is about 1611.9.
            var P_PDF_HeatingPenalty = unit.SupplyAir.AirStreamPoint.DryBulb < 70 ? 4.5 * Qsa * (0.24 + 0.444 * Wsa) * (70 - unit.SupplyAir.AirStreamPoint.DryBulb) / 3.412 : 0;

            // Create totals from modules
            var modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.SupplyFan || m.ModuleTypeIdentifier == ModuleTypeEnum.IndoorFan); //non-SCFM dependent fan input/heat values
            foreach (var module in modules)
            {
                var fm = module as ModuleFan;
                if (fm != null)
                {
                    P_NonSCFMFan_Watts += fm.FanAssembly.FanPowerInput;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0}/{1} module types", ModuleTypeEnum.SupplyFan, ModuleTypeEnum.IndoorFan));
                }
            }
            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.OutdoorFan);
            foreach (var module in modules)
            {
                var fm = module as ModuleFan;
                if (fm != null)
                {
                    P_NonSCFMFan_Watts += fm.FanAssembly.FanPowerInput;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.OutdoorFan));
                }
            }
            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.EnergyRecovery);
            foreach (var module in modules)
            {
                var eRecMod = module as ModuleEnergyRecovery;
                if (eRecMod == null)
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.EnergyRecovery));
                }
            }

            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.Blower);

            foreach (var module in modules)
            {
                var mf = module as ModuleFan;
                if (mf != null)
                {
                    P_NonSCFMFan_Watts += mf.FanAssembly.FanPowerInput;
                }
                else
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.Blower));
                }

            }

            // Chillers add their capacity to qhp, while air- and water-cooled packages assign it.
            // An assignment replaces the caller's value and any capacity added before it.
            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.RefrigerationPackageAirCooled || m.ModuleTypeIdentifier == ModuleTypeEnum.ChillerPackage);
            foreach (var module in modules)
            {
                var chillerPackage = module as ModuleRefrigerationPackageChiller;
                var refrigRPAir = module as ModuleRefrigerationPackageAirCooled;
                var refrigPackWater = module as ModuleRefrigerationPackageWaterCooled;
                var refrigAirHandler = module as ModuleRefrigerantAirHandler;

                if (chillerPackage != null)
                {
                    qhp += chillerPackage.RefrigerationPackage.IndoorCapacityTotal_btuHR;

                    P_Compressor_Watts += chillerPackage.RefrigerationPackage.Compressors.Sum(c => c.Power);
                    foreach (var coil in chillerPackage.RefrigerationPackage.CondenserBankList)
                    {
                        if (coil.FanAssembly != null && coil.UseCondenserFanForAirFlow)
                        {
                            P_FanCondenser_Watts += coil.FanAssembly.FanHeat * 0.2930711d;
                        }
                        else
                        {
                            P_FanCondenser_Watts += coil.FanInputPower;
                        }
                    }
                    // Chiller pump power goes into the total power directly, unlike the
                    // water-cooled estimate, which is kept separate as Pe.
                    P_Pump_Watts_Evap += chillerPackage.PumpAssembly.PumpPowerInput;
                }
                else if (refrigRPAir != null)
                {
                    qhp = refrigRPAir.RefrigerationPackage.IndoorCapacityTotal_btuHR;

                    P_Compressor_Watts += refrigRPAir.RefrigerationPackage.Compressors.Sum(c => c.Power);
                    foreach (var coil in refrigRPAir.RefrigerationPackage.CondenserBankList)
                    {
                        if (coil.FanAssembly != null && coil.UseCondenserFanForAirFlow)
                        {
                            P_FanCondenser_Watts += coil.FanAssembly.FanHeat * 0.2930711d;
                        }
                        else
                        {
                            P_FanCondenser_Watts += coil.FanInputPower;
                        }
                    }
                }
                else if (refrigPackWater != null)
                {
                    qhp = refrigPackWater.RefrigerationPackage.IndoorCapacityTotal_btuHR;

                    P_Compressor_Watts += refrigPackWater.RefrigerationPackage.Compressors.Sum(c => c.Power);
                    apftGpm = refrigPackWater.RefrigerationPackage.FluidStreamEnteringOutdoorHeatExchanger.VolumetricFlowRateGallonsPerMinute;
                    apftPsi = refrigPackWater.RefrigerationPackage.PressureDropWaterSide_psi;
                    // This modifier is a continuous function of flow instead of the MRE step
                    // table; at 0 gpm it is 1295.83/259.84 ≈ 4.99.
                    apftFlowMod = (1295.832052445283d + Math.Pow(1.95263566140485d * apftGpm, 2.82984046597537d)) /
                                  (259.840097639675d + Math.Pow(apftGpm, 2.82984046597537d));
                }
                else if (refrigAirHandler == null)
                {
                    // A refrigerant air handler matches no branch above and is passed over; only a
                    // module of none of the four classes reaches this throw.
                    throw new PlatformException(fs, string.Format("Module is not handled for {0}/{1} module types", ModuleTypeEnum.RefrigerationPackageAirCooled, ModuleTypeEnum.ChillerPackage));
                }
            }

            modules = moduleList.Where(m => m.ModuleTypeIdentifier == ModuleTypeEnum.WaterCoil);
            foreach (var module in modules)
            {
                var waterCoil = module as ModuleWaterCoil;
                if (waterCoil == null)
                {
                    throw new PlatformException(fs, string.Format("Module is not handled for {0} module type", ModuleTypeEnum.WaterCoil));
                }
            }

            var controlCircuitModuleList = dao.GetElectricalAccessories(fs, ElectricalAccessoryType.ControlCircuitTransformer);
            var eacGeneral = controlCircuitModuleList.SingleOrDefault();

            double controlCircuitInputWatts = eacGeneral == null ? 0 : eacGeneral.InputWatts.GetValueOrDefault(0);

            var P_Total_Watts = P_Compressor_Watts + P_FanCondenser_Watts + P_NonSCFMFan_Watts + P_Pump_Watts_Evap + controlCircuitInputWatts;

            var pumpPowerConstant = 25d;
            // Same form as the MRE pump estimate but with the fitted modifier. It stays 0 without
            // a water-cooled package.
            var P_PFT_Watts = apftGpm * (apftFlowMod * apftPsi + pumpPowerConstant);

            // The qhp returned is the value left after the module pass, not necessarily the one
            // passed in.
            retVal.qhp = qhp;
            retVal.Qsa = Qsa;
            retVal.Pt = P_Total_Watts;
            retVal.Pe = P_PFT_Watts;
            retVal.Wsa = Wsa;
            retVal.Wheatpenalty = P_PDF_HeatingPenalty;
            // Example: qhp 34120 Btu/h with 2500 W total and no pump or penalty gives 10000 W over
            // 2500 W, a COP of 4.0.
            retVal.COP = qhp / 3.412 / (P_Total_Watts + P_PFT_Watts + P_PDF_HeatingPenalty); // 3.412 BTU = 1 W

            return retVal;
        }

    }
}
