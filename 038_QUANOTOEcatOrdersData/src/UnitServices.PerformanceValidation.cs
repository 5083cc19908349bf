/*
 * Validates a unit's conditions before and after a performance run, and loads catalog lookup data
 * that these checks and other selections use. PrePerformanceValidation and
 * PostPerformanceValidation dispatch on the unit's feature-string type. Chiller units go to the
 * chiller-specific checks, water-source heat pump units to the checks written inline, and other
 * types pass with an empty string. Validators return a message describing a failure, or an empty
 * string when the unit passes. Range limits come from the Models_InputLimits row matching the
 * feature string's generation, and freeze margins come from the Constants table. The post-run
 * checks can also rewrite disconnect options in the feature string, refresh it and show the user a
 * notice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Connection;
using QUANOTO.Domain.Dtos;
using QUANOTO.Domain.Enums;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using FanType = QUANOTO.Ecat.Domain.Enums.FanType;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Dal.Repositories;
using QUANOTO.FeatureStrings;
using QUANOTO.RefrigerantProperties;
using QUANOTO.UnitRatings;
using QUANOTO.Utility.Data;
using QUANOTO.Utility.Objects.Methods;
using System.Windows.Forms;

namespace QUANOTO.Ecat.Orders.Data
{
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;
    public partial class UnitServices
    {
        #region Get Performance Constraints 

        /// <summary>
        /// Loads the Models_DefaultInputs rows whose Generation contains the feature string's
        /// generation code and passes them through Parsers.FilterOldFeatureConditions with the
        /// feature string. The first remaining row is projected through the caller's selector; when
        /// no row is left the result is null.
        /// </summary>
        public static dynamic GetDefaultInputs(FeatureString fsString, Func<DataRow, dynamic> select)
        {
            // Call To Default Inputs
            var query = ConnectionGroup.Ecat5Connection.CreateDataTable(
                "Select * From Models_DefaultInputs Where Generation like @gen",
                DataServices.CreateOleDbParameter("@gen", $"%{fsString.Gen}%"));

            // Return Default Input
            return Parsers.FilterOldFeatureConditions(fsString, query).Select(select).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as the overload above, but returns the first remaining DataRow itself, or
        /// null when none is left.
        /// </summary>
        public static DataRow GetDefaultInputs(FeatureString fsString)
        {
            // Call To Default Inputs
            var query = ConnectionGroup.Ecat5Connection.CreateDataTable(
                "Select * From Models_DefaultInputs Where Generation like @gen",
                DataServices.CreateOleDbParameter("@gen", $"%{fsString.Gen}%"));

            // Return Default Input
            return Parsers.FilterOldFeatureConditions(fsString, query).FirstOrDefault();
        }

        /// <summary>
        /// Reads the range limits for the unit's generation from Models_InputLimits; both
        /// validators convert this row to InputRules, so its MIN and MAX columns bound the
        /// condition checks.
        /// </summary>
        private static DataRow GetInputRules(FeatureString fsString)
        {
            // Call To Input Rules
            var query = ConnectionGroup.Ecat5Connection.CreateDataTable(
                "Select * From Models_InputLimits Where Generation like @gen",
                DataServices.CreateOleDbParameter("@gen", $"%{fsString.Gen}%"));

            // Return Input Rules
            return Parsers.FilterOldFeatureConditions(fsString, query).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first Constants row whose Keystring contains the given key. The LIKE pattern
        /// is a substring match, so a key that is part of a longer key string can match several
        /// rows, and the first row returned wins; with no match at all, Rows[0] throws.
        /// </summary>
        private static DataRow GetChillerConstants(string KeyString)
        {
            // Call To Constants
            var query = ConnectionGroup.Ecat5Connection.CreateDataTable(
                "Select * From Constants Where Keystring like @keystring",
                DataServices.CreateOleDbParameter("@keystring", $"%{KeyString}%"));

            // Return Constant
            return query.Rows[0];
        }

        #endregion

        #region Performance Validation

        /// <summary>
        /// Checks a chiller's entered conditions before performance runs. The else-if chain keeps
        /// only the first range failure, in this order: fluid concentration, flow rate, outside-air
        /// dry bulb, entering water temperature against its maximum and then against the freeze
        /// point, then water concentration. The fluid-versus-accessory check after the chain runs
        /// regardless and, on a mismatch, replaces that message.
        /// </summary>
        private static string CheckchillerPreperformanceValidations(Unit unit)
        {
            //Initialize variables
            var errorMessage = "";

            var model = GetInputRules(unit.FsString).To<InputRules>();
            var unitConditions = unit.UnitConditions;
            // Builds a fluid state from the entered fluid type, glycol percent, flow and leaving
            // temperature, so that FluidProperties can supply the freezing temperature used in the
            // EWT check.
            var coolantFluid = new WaterStreamPoint(unitConditions.ClWaterTemp.FluidType,
                unitConditions.ClWaterTemp.Glycol,
                unitConditions.ClWaterTemp.Gpm, unitConditions.ClWaterTemp.LWT);
            // The freeze margin from Constants is added to the fluid's freezing temperature for
            // the EWT floor; Convert.ToInt32 turns the stored value into a whole number.
            var LWTBuffer = Convert.ToInt32(GetChillerConstants("ChillerLWTBuffer")["NumberValue"]);
            // Glycol concentration must lie between 10 and 40 percent inclusive: 8% fails here,
            // 45% fails at the next branch, and both 10% and 40% pass.
            if (coolantFluid.FluidType != WaterType.DI_Water && coolantFluid.FluidConcentration<10)
            {
                errorMessage =
                    $"Percent concentration must be at least 10% for {coolantFluid.FluidType} fluid.";
            }
            else if (coolantFluid.FluidType != WaterType.DI_Water && coolantFluid.FluidConcentration > 40)
            {
                errorMessage =
                    $"Percent concentration must be less than 40% for {coolantFluid.FluidType} fluid.";
            }
            else if (unitConditions.ClWaterTemp.Gpm < model.Chiller_FlowRate_MIN)
            {
                // Flow limits are inclusive, so a GPM equal to Chiller_FlowRate_MIN or
                // Chiller_FlowRate_MAX passes.
                errorMessage = $"GPM is below the minimum value of {model.Chiller_FlowRate_MIN}.";
            }
            else if (unitConditions.ClWaterTemp.Gpm > model.Chiller_FlowRate_MAX)
            {
                errorMessage = $"GPM is above the maximum value of {model.Chiller_FlowRate_MAX}.";
            }
            else if (unitConditions.OutsideAir.CoolingBulbs.DryBulb < model.Chiller_DesignOA_Min)
            {
                errorMessage =
                    $"Outside air dry bulb is below the minimum value of {model.Chiller_DesignOA_Min}°F.";
            }
            else if (unitConditions.OutsideAir.CoolingBulbs.DryBulb > model.Chiller_DesignOA_Max)
            {
                errorMessage =
                    $"Outside air dry bulb is above the maximum value of {model.Chiller_DesignOA_Max}°F.";
            }
            else if (unitConditions.ClWaterTemp.WaterTemp > model.Chiller_EWT_Max)
            {
                errorMessage =
                    $"Entering water temperature is above the maximum value of {model.Chiller_EWT_Max}°F.";
            }
            else if (unitConditions.ClWaterTemp.WaterTemp < coolantFluid.FluidProperties.FreezingTemperature + LWTBuffer)
            {
                // Example: with a freezing temperature of 32°F and a buffer of 4, the floor is
                // 36°F, so an EWT of 35°F lands here while 36°F passes.
                errorMessage =
                    $"EWT must be greater than {coolantFluid.FluidProperties.FreezingTemperature + LWTBuffer}";
            }
            else if (coolantFluid.FluidType == WaterType.DI_Water && coolantFluid.FluidConcentration != 0 )
            {
                // Plain water must report a 0% concentration; the {0} in the message is a literal
                // zero.
                errorMessage =
                    $"Percent concentration must be {0}% for water fluid.";
            }

            // The glycol accessory flag from feature 24 must agree with the fluid type. Only plain
            // water and ethylene glycol are handled, and any other fluid type throws
            // NotImplementedException even when a range message was already set above.
            switch (unit.UnitConditions.ClWaterTemp.FluidType)
            {
                case WaterType.DI_Water:
                    if (unit.FsString.UnitOptions.Has_GlycolAccessories)
                    {
                        errorMessage =
                            "Chiller fluid and accessories do not match." +
                            "Units with water must not have a \"Glycol Chiller\" option selected on feature 24.  Either update feature " +
                            "24 with a valid option" +
                            "or go to conditions and change the fluid type.";
                    }

                    break;
                case WaterType.Ethylene_Glycol:
                    if (!unit.FsString.UnitOptions.Has_GlycolAccessories)
                    {
                        errorMessage =
                            "Chiller fluid and accessories do not match." +
                            "Units with glycol must have a \"Glycol Chiller\" option selected on feature 24.  Either update feature " +
                            "24 with a valid option" +
                            "or go to conditions and change the fluid type.";
                    }

                    break;
                default:
                    throw new NotImplementedException("Validation of F24 is not set up for this fluid.");
            };

            return errorMessage;
        }

        /// <summary>
        /// Checks a chiller after performance has run, using its computed rating. The freeze limits
        /// on the leaving fluid and on the coldest evaporator saturated temperature, and the
        /// 1200-amp MOP cap, come first. Then the cooling and heat pump compressor envelopes are
        /// checked, then the piping package. Each stage returns its message as soon as it finds
        /// one.
        /// </summary>
        private static string CheckchillerPostPerformanceValidations(Unit unit)
        {
            //Initialize variables
            var errorMessage = "";
            var unitRating = unit.UnitRating;
            var inputRules = GetInputRules(unit.FsString).To<InputRules>();
            var unitConditions = unit.UnitConditions;
            var coolantFluid = new WaterStreamPoint(unitConditions.ClWaterTemp.FluidType,
                unitConditions.ClWaterTemp.Glycol,
                unitConditions.ClWaterTemp.Gpm, unitConditions.ClWaterTemp.LWT);

            // A missing rating throws instead of returning a message, so performance must have
            // produced a rating before this runs.
            if (unit.UnitRating == null)
            {
                throw new NotImplementedException();
            }
            // If any selection is not valid or empty performance will not go through and will display the error message
            var ErrorMessage = string.Empty;
            var LWTBuffer = Convert.ToInt32(GetChillerConstants("ChillerLWTBuffer")["NumberValue"]);
            // Two separate margins above freezing: LWTBuffer for the leaving fluid and SSTBuffer
            // for the evaporators' saturated refrigerant temperature.
            var SSTBuffer = Convert.ToInt32(GetChillerConstants("ChillerSSTBuffer")["NumberValue"]);
            // With no evaporators listed, the value stays at -1000 and is compared as is in the
            // SET check. Otherwise it becomes the lowest saturated temperature among the
            // evaporators, rounded to 2 decimals.
            var compSSTmin = -1000.00;
            if (unitRating.UnitComponents.DXPackage_Cooling.EvapHXIDList.Count > 0)
            {
                compSSTmin = Math.Round(unitRating.UnitComponents.DXPackage_Cooling.EvapHXIDList.Min(x => x.SaturatedRefrigerantTemp), 2);
            }
            // Rounded to one decimal before the comparison, so 35.96°F counts as 36.0°F and passes
            // against a 36°F floor.
            double LWT = Math.Round(unitRating.UnitPerformanceNumbers.CoolingMode.UnitLeavingWater.FluidTemperature, 1);

            if (LWT < coolantFluid.FluidProperties.FreezingTemperature + LWTBuffer)
            {
                ErrorMessage =
                    $"Leaving fluid temperature of {LWT}°F is below the minimum of {(coolantFluid.FluidProperties.FreezingTemperature + LWTBuffer)}°F for this fluid.";
            }
            else if (compSSTmin < coolantFluid.FluidProperties.FreezingTemperature + SSTBuffer)
            {
                ErrorMessage =
                    $"Saturated evaporator temperature (SET) of {compSSTmin}°F is below the minimum value for these conditions.";
            }
            else if (unitRating.Nameplate.CalculationValues.MOP > 1200)
            {
                // An MOP above 1200 amps blocks the order outright; exactly 1200 passes.
                ErrorMessage =
                    $"The unit MOP of {unitRating.Nameplate.CalculationValues.MOP} amps exceeds the 1200 amp limit.  Please contact factory for assistance with this order.";
            }

            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return ErrorMessage;
            }

            // Cooling compressors are checked before heat pump compressors, and only the first
            // invalid compressor in each list is reported.
            ErrorMessage = CheckCompressorList(unitRating.UnitComponents.DXPackage_Cooling.CompressorList);
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return ErrorMessage;
            }

            ErrorMessage = CheckCompressorList(unitRating.UnitComponents.DXPackage_HeatPump.CompressorList);
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return ErrorMessage;
            }

            // Fails only when neither piping loop has any parallel or series components.
            ErrorMessage = CheckHasPipingPackage(unitRating.UnitComponents.PipingPackageChiller);
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                return ErrorMessage;
            }

            //This method to check if we have a disconnect capable of handling the MOP, and reset Feaure 8 A and B to none if we exceed the max disconnect value
            if(unit.FsString.UnitOptions.Has_DisconnectSwitch && unitRating.Nameplate.CalculationValues.MOP > unit.MaxAvailableDisconnectValue)
            {
                // An MOP above the largest available disconnect is not a validation failure here:
                // features 8A and 8B are cleared to "0", the feature string is refreshed, and the
                // user is only notified.
                unit.FsValues.CategoryValues["F8A"].Option = "0";
                unit.FsValues.CategoryValues["F8B"].Option = "0";
                unit.RefreshingFeatureString();
                ErrorHandler.PresentMessage("The unit MOP exceeds the largest available disconnect size, Feature 8A has been set to 0 (No Disconnect).", "Notice", MessageBoxIcon.Exclamation);
            }

            return errorMessage;
        }

        /// <summary>
        /// Checks entered conditions before performance runs. A tilde in the tag is rejected first,
        /// for every unit type. Chillers then get their own checks, water-source heat pump units go
        /// on to the range checks below, and any other type passes with an empty string.
        /// </summary>
        public static string PrePerformanceValidation(Unit unit)
        {
            //Tilde char is not allowed and would error performacne
            if (unit.Tag.Contains("~"))
            {
                return $"*** The Tilde character (~) is not allowed in the Tag field ***";
            }

            switch (unit.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                    return CheckchillerPreperformanceValidations(unit);
                case FeatureStringType.WSHPFeatureString:
                    break;
                default:
                    return string.Empty;
            }

            // Each check returns at once, so only the first out-of-range value is reported. The
            // order is return airflow, then supply, return and dirty-filter static pressure, then
            // condenser flow, glycol percent, return dry bulbs, condenser fluid temperatures and
            // waterside economizer temperature. Bounds are inclusive: a value equal to MIN or MAX
            // passes.
            var model = GetInputRules(unit.FsString).To<InputRules>();
            var unitConditions = unit.UnitConditions;

            if (unitConditions.CoolingRa.Cfm > model.RA_CFM_MAX)
                return $"Cooling return CFM is above the maximum value of {model.RA_CFM_MAX}";
            if (unitConditions.CoolingRa.Cfm < model.RA_CFM_MIN)
                return $"Cooling return CFM is below the minimum value of {model.RA_CFM_MIN}";
            if (unitConditions.HeatingRa.Cfm > model.RA_CFM_MAX)
                return $"Heating return CFM is above the maximum value of {model.RA_CFM_MAX}";
            if (unitConditions.HeatingRa.Cfm < model.RA_CFM_MIN)
                return $"Heating return CFM is below the minimum value of {model.RA_CFM_MIN}";
            if (unitConditions.SupplyStaticPressure > model.SP_SupplyExternal_MAX)
                return $"Supply SP is above the maximum value of {model.SP_SupplyExternal_MAX}";
            if (unitConditions.SupplyStaticPressure < model.SP_SupplyExternal_MIN)
                return $"Supply SP is below the minimum value of {model.SP_SupplyExternal_MIN}";
            if (unitConditions.RaEaStaticPressure > model.SP_ReturnExternal_MAX)
                return $"Return SP is above the maximum value of {model.SP_ReturnExternal_MAX}";
            if (unitConditions.RaEaStaticPressure < model.SP_ReturnExternal_MIN)
                return $"Return SP is below the minimum value of {model.SP_ReturnExternal_MIN}";

            if (unitConditions.DirtyFilterStaticPressure > model.SP_DirtyFilter_MAX)
                return $"Dirty SP is above the maximum value of {model.SP_DirtyFilter_MAX}";
            if (unitConditions.DirtyFilterStaticPressure < model.SP_DirtyFilter_MIN)
                return $"Dirty SP is below the minimum value of {model.SP_DirtyFilter_MIN}";

            if (unitConditions.Condenser.Cooling.Gpm > model.Cond_GPM_MAX)
                return $"Cooling condenser GPM is above the maximum value of {model.Cond_GPM_MAX}";
            if (unitConditions.Condenser.Cooling.Gpm < model.Cond_GPM_MIN)
                return $"Cooling condenser GPM is below the minimum value of {model.Cond_GPM_MIN}";
            if (unitConditions.Condenser.Heating.Gpm > model.Cond_GPM_MAX)
                return $"Heating condenser GPM is above the maximum value of {model.Cond_GPM_MAX}";
            if (unitConditions.Condenser.Heating.Gpm < model.Cond_GPM_MIN)
                return $"Heating condenser GPM is below the minimum value of {model.Cond_GPM_MIN}";

            // Only the cooling condenser stream is checked against the 10% glycol minimum, and no
            // upper limit is applied here.
            if (unitConditions.Condenser.Cooling.FluidType != WaterType.DI_Water &&  unitConditions.Condenser.Cooling.GlycolPercent < 10)
                return $"The glycol percent is below the minimum value of {10}";

            if (unitConditions.CoolingRa.CoolingBulbs.DryBulb > model.RA_CoolingDryBulb_MAX)
                return $"Cooling return DB is above the maximum value of {model.RA_CoolingDryBulb_MAX}";
            if (unitConditions.CoolingRa.CoolingBulbs.DryBulb < model.RA_CoolingDryBulb_MIN)
                return $"Cooling return DB is below the minimum value of {model.RA_CoolingDryBulb_MIN}";
            if (unitConditions.HeatingRa.HeatingBulbs.DryBulb > model.RA_HeatingDryBulb_MAX)
                return $"Heating return DB is above the maximum value of {model.RA_HeatingDryBulb_MAX}";
            if (unitConditions.HeatingRa.HeatingBulbs.DryBulb < model.RA_HeatingDryBulb_MIN)
                return $"Heating return DB is below the minimum value of {model.RA_HeatingDryBulb_MIN}";

            if (unitConditions.Condenser.Cooling.FluidTemp > model.Cond_CoolingEWT_MAX)
                return $"Cooling Fluid Temp is above the maximum value of {model.Cond_CoolingEWT_MAX}";
            if (unitConditions.Condenser.Cooling.FluidTemp < model.Cond_CoolingEWT_MIN)
                return $"Cooling Fluid Temp is below the minimum value of {model.Cond_CoolingEWT_MIN}";
            if (unitConditions.Condenser.Heating.FluidTemp > model.Cond_HeatingEWT_MAX)
                return $"Heating Fluid Temp is above the maximum value of {model.Cond_HeatingEWT_MAX}";
            if (unitConditions.Condenser.Heating.FluidTemp < model.Cond_HeatingEWT_MIN)
                return $"Heating Fluid Temp is below the minimum value of {model.Cond_HeatingEWT_MIN}";

            // The waterside economizer fluid temperature has only a lower bound.
            if (unitConditions.WatersideEconomizer.Cooling.FluidTemp < model.WSE_EWT_Min)
                return $"Waterside Economizer Fluid Temp is below the minimum value of {model.WSE_EWT_Min}";

            return string.Empty;
        }

        /// <summary>
        /// Checks the computed rating after performance runs. Chillers use
        /// CheckchillerPostPerformanceValidations. For water-source heat pumps, a missing rating
        /// passes with an empty string; otherwise compressor envelopes, fan availability and the
        /// heat pump's leaving water freeze point are checked in turn, and finally the Feature 5
        /// disconnect is sized to the MOP.
        /// </summary>
        public static string PostPerformanceValidation(Unit unit)
        {
            //Performance Post Validations
            var validationResult = string.Empty;
            // Any FsType other than ChillerFeatureString or WSHPFeatureString falls through and returns an
            // empty string, meaning valid.
            switch (unit.FsType)
            {
                case FeatureStringType.ChillerFeatureString:
                    validationResult = CheckchillerPostPerformanceValidations(unit);
                    break;
                case FeatureStringType.WSHPFeatureString:
                    var unitRating = unit.UnitRating;
                    if (unitRating == null)
                    {
                        return validationResult;
                    }

                    // The return inside the lambda only ends that compressor's callback; the
                    // message is kept in validationResult and tested after the loop.
                    unitRating.UnitComponents.DXPackage_Cooling.CompressorList.ForEach(comp =>
                    {
                        if (!comp.IsCompOpEnvValid)
                        {
                            validationResult = $"Compressor: {comp.Name}\r\n Operation envelope is not valid";
                            return;
                        }
                    });
                    if (validationResult != string.Empty)
                    {
                        return validationResult;
                    }

                    // The heat pump package is optional, so its compressors are checked only when
                    // it exists.
                    if (unitRating.UnitComponents.DXPackage_HeatPump != null)
                    {
                        unitRating.UnitComponents.DXPackage_HeatPump.CompressorList.ForEach(comp =>
                        {
                            if (!comp.IsCompOpEnvValid)
                            {
                                validationResult =
                                    $"Compressor: {comp.Name}\r\n Operation envelope is not valid";
                                return;
                            }
                        });
                        if (validationResult != string.Empty)
                        {
                            return validationResult;
                        }
                    }

                    // At least one fan must be valid at the requested airflow.
                    var fanFound = false;

                    foreach (var fan in unitRating.FanList)
                    {
                        if (fan.IsValid)
                        {
                            fanFound = true;
                            break;
                        }
                    }

                    // If no fans found matching CFM requirement, return not available
                    if (!fanFound)
                    {
                        validationResult =
                            $"There are no fans that can operate at the desired CFM.  Please adjust the operating conditions to continue.";
                        return validationResult;
                    }

                    // If Fan Speed Dehumidification in Feature String, there must be a Variable Speed Fan
                    if (unit.FsString.UnitOptions.Has_FanSpeedDehumidification)
                    {
                        // With fan-speed dehumidification, a valid fan must also not be single
                        // speed; both Variable_Speed and Variable_Speed_Max qualify.
                        fanFound = false;
                        foreach (var fan in unitRating.FanList)
                        {
                            if ((fan.IsValid) && (fan.SpeedType != FanSpeed.Single_Speed))
                            {
                                fanFound = true;
                                break;
                            }
                        }

                        // If no fans found matching CFM and SpeedType requirements,
                        // return not available
                        if (!fanFound)
                        {
                            validationResult =
                                $"There are no fans that can operate at the desired CFM.  Please adjust the operating conditions to continue.";
                            return validationResult;
                        }
                    }

                    // If leaving water temperature below the fluid freeze point, return error
                    if (string.IsNullOrWhiteSpace(validationResult))
                    {
                        // Uses <=, so leaving water exactly at the freezing temperature also
                        // fails, and no buffer is added here, unlike in the chiller checks.
                        if (unitRating.UnitComponents.DXPackage_HeatPump != null
                            && unitRating.UnitComponents.DXPackage_HeatPump.OutdoorHXList.LeavingWaterTemperatures.FluidTemperature <= unitRating.UnitComponents.DXPackage_HeatPump.OutdoorHXList.LeavingWaterTemperatures.FluidProperties.FreezingTemperature)
                        {
                            return $"The leaving water temperature is below the freeze point of ({unitRating.UnitComponents.DXPackage_HeatPump.OutdoorHXList.LeavingWaterTemperatures.FluidProperties.FreezingTemperature} °F)";
                        }
                    }

                    //This method to check if we have a disconnect capable of handling the MOP, and change Feaure 5 to correct disconnect size
                    if (unit.FsValues.CategoryValues["F5"].Option != "0")
                    {
                        // A Feature 5 option other than "0" means a disconnect is selected. An MOP
                        // above the largest available disconnect clears it to "0" and notifies the
                        // user.
                        if (unitRating.Nameplate.CalculationValues.MOP > unit.MaxAvailableDisconnectValue)
                        {
                            unit.FsValues.CategoryValues["F5"].Option = "0";
                            unit.RefreshingFeatureString();
                            ErrorHandler.PresentMessage("The unit MOP of " + unitRating.Nameplate.CalculationValues.MOP.ToString() + " exceeds the largest available disconnect size, Feature 5 (Disconnect) has been set to 0 (No Disconnect).", "Notice", MessageBoxIcon.Exclamation);
                        }

                        // Fused disconnects have two sizes: an MOP up to 30 amps maps to "F", up
                        // to 60 amps to "G", and anything larger clears the option with a notice.
                        // For example, an MOP of 45 selects "G".
                        if (unit.FsString.UnitOptions.Has_FusedDisconnectSwitch)
                        {
                            if (unitRating.Nameplate.CalculationValues.MOP <= 30)
                            {
                                // RefreshingFeatureString is called only when the option actually
                                // changes.
                                if (unit.FsValues.CategoryValues["F5"].Option != "F")
                                {
                                    unit.FsValues.CategoryValues["F5"].Option = "F";
                                    unit.RefreshingFeatureString();
                                }
                            }
                            else if (unitRating.Nameplate.CalculationValues.MOP <= 60)
                            {
                                if (unit.FsValues.CategoryValues["F5"].Option != "G")
                                {
                                    unit.FsValues.CategoryValues["F5"].Option = "G";
                                    unit.RefreshingFeatureString();
                                }
                            }
                            else
                            {
                                unit.FsValues.CategoryValues["F5"].Option = "0";
                                unit.RefreshingFeatureString();
                                ErrorHandler.PresentMessage("The unit MOP of " + unitRating.Nameplate.CalculationValues.MOP.ToString() + " exceeds the largest available disconnect size, Feature 5 has been set to 0 (No Disconnect).", "Notice", MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            // Non-fused disconnects have three sizes: up to 30 amps "A", up to 60
                            // amps "B", up to 100 amps "C". For example, an MOP of 75 selects "C",
                            // and an MOP of 110 clears the option with a notice.
                            if (unitRating.Nameplate.CalculationValues.MOP <= 30)
                            {
                                if (unit.FsValues.CategoryValues["F5"].Option != "A")
                                {
                                    unit.FsValues.CategoryValues["F5"].Option = "A";
                                    unit.RefreshingFeatureString();
                                }
                            }
                            else if (unitRating.Nameplate.CalculationValues.MOP <= 60)
                            {
                                if (unit.FsValues.CategoryValues["F5"].Option != "B")
                                {
                                    unit.FsValues.CategoryValues["F5"].Option = "B";
                                    unit.RefreshingFeatureString();
                                }
                            }
                            else if (unitRating.Nameplate.CalculationValues.MOP <= 100)
                            {
                                if (unit.FsValues.CategoryValues["F5"].Option != "C")
                                {
                                    unit.FsValues.CategoryValues["F5"].Option = "C";
                                    unit.RefreshingFeatureString();
                                }
                            }
                            else
                            {
                                unit.FsValues.CategoryValues["F5"].Option = "0";
                                unit.RefreshingFeatureString();
                                ErrorHandler.PresentMessage("The unit MOP of " + unitRating.Nameplate.CalculationValues.MOP.ToString() + " exceeds the largest available disconnect size, Feature 5 (Disconnect) has been set to 0 (No Disconnect).", "Notice", MessageBoxIcon.Exclamation);
                            }
                        }

                    }
                    break;
            }


            // Chillers get whatever their check returned; passing heat pump units and all other
            // types get the empty string.
            return validationResult;
        }

        /// <summary>
        /// Returns a message naming the first compressor whose operating envelope is invalid, or an
        /// empty string when all are valid or the list is empty.
        /// </summary>
        private static string CheckCompressorList(ICompressorList compressorList)
        {
            var invalidCompressor = compressorList.FirstOrDefault(comp => !comp.IsCompOpEnvValid);
            if (invalidCompressor != null)
            {
                return $"Compressor: {invalidCompressor.Name}\r\n Operation envelope is not valid";
            }

            return string.Empty;
        }

        /// <summary>
        /// Counts parallel and series piping components on both loops; the package counts as
        /// missing only when the primary and secondary totals are both zero.
        /// </summary>
        private static string CheckHasPipingPackage(PipingPackage package)
        {
            
            //Second loop will be packaged second therefore Loop A is always loop A
            var count = package.PrimaryLoop.PipingComponents_Parallel.Count() +
                        package.PrimaryLoop.PipingComponents_Series.Count();
            var count2 = package.SecondaryLoop.PipingComponents_Parallel.Count() +
                         package.SecondaryLoop.PipingComponents_Series.Count();
            if (count == 0 && count2 == 0)
            {
                return $"The piping package for this unit was not found.  Please contact EcatSupport@manufacturer.example for assistance.";
            }

            return string.Empty;
        }

        #endregion

        #region Get Lists

        /// <summary>
        /// Finds the chiller model row for a chiller feature string. Each of Gen, Size, Voltage and
        /// A1 to A5 must contain the feature-string value or be the literal 'ALL', so a catch-all
        /// row can match any value. The first row returned wins, and null comes back when none
        /// match.
        /// </summary>
        private static dynamic GetChillerModel(ChillerUnitFeatureString chillerFs)
        {
            // Call to Unit Chiller Model
            var query = ConnectionGroup.EcatConnection.CreateDataTable(@"Select * From UnifiedChillerModel Where
(Gen Like @gen or Gen = 'ALL') And (Size Like @size or Size = 'ALL')
And (Voltage Like @voltage or Voltage = 'ALL') And (A1 Like @a1 or A1 = 'ALL')
And (A2 Like @a2 or A2 = 'ALL') And (A3 Like @a3 or A3 = 'ALL')
And (A4 Like @a4 or A4 = 'ALL') And (A5 Like @a5 or A5 = 'ALL')",
                    DataServices.CreateOleDbParameter("@gen", $"%{chillerFs.Gen}%"),
                    DataServices.CreateOleDbParameter("@size", $"%{chillerFs.Size}%"),
                    DataServices.CreateOleDbParameter("@voltage", $"%{chillerFs.Voltage}%"),
                    DataServices.CreateOleDbParameter("@a1", $"%{chillerFs.A1}%"),
                    DataServices.CreateOleDbParameter("@a2", $"%{chillerFs.A2}%"),
                    DataServices.CreateOleDbParameter("@a3", $"%{chillerFs.A3}%"),
                    DataServices.CreateOleDbParameter("@a4", $"%{chillerFs.A4}%"),
                    DataServices.CreateOleDbParameter("@a5", $"%{chillerFs.A5}%"))
                .Rows.Cast<DataRow>().FirstOrDefault();

            // Return Result
            return query;
        }

        /// <summary>
        /// Picks the compression tank with the smallest AcceptanceVol strictly greater than the
        /// external volume. For tanks of 5, 10 and 20 and an external volume of 10, the 10 tank is
        /// excluded and 20 is returned; with no larger tank the result is null.
        /// </summary>
        public static ClCompressorTankDto GetChillerCompressionTank(double ExternalVolume)
        {
            var compressorTankQuery =
                @"
                SELECT
                    *
                FROM
                    LCCompressionTank
                Where [AcceptanceVol] > @model";

            var compressorTank = ConnectionGroup.EcatConnection.CreateDataTable(
                    compressorTankQuery,
                    DataServices.CreateOleDbParameter("@model", ExternalVolume))
                .ToWith<List<ClCompressorTankDto>>()
                .OrderBy(x => x.AcceptanceVol)
                .FirstOrDefault();


            return compressorTank;
        }

        /// <summary>
        /// Returns the condition strings whose Status is true for a feature-string type and a
        /// condition category. The type is matched by its enum name against FsType.EnumKey, and the
        /// category by its integer value against FsCondTypeId.
        /// </summary>
        public static IEnumerable<string> GetConditionedCategory(FeatureStringType fsType, ConditionedCategoryType fsCondType)
        {
            // Build SQL
            var fsTypeSQL = fsType.ToString();
            var fsCondTypeSQL = ((int)fsCondType).ToString(); //This uses the FsCondType and not the Id

            var conditionQuery = @"SELECT cd.Condition" +
                                 " FROM (FsConditions AS cd LEFT JOIN FsCondType AS ct ON cd.FsCondTypeId = ct.FsCondTypeId) LEFT JOIN FsType AS fs ON cd.FsTypeId = fs.FsTypeId" +
                                 $" WHERE fs.EnumKey = '{fsTypeSQL}' and ct.FsCondTypeId = {fsCondTypeSQL} and cd.Status = true";

            return ConnectionGroup.EcatConnection.CreateDataTable(conditionQuery).Rows.Cast<DataRow>().Select(r => r["Condition"].ToString()).ToArray();
        }

        #endregion


        #region Fan Selection

        /// <summary>
        /// Loads the supply fans for the unit and maps each to a FanDTO, looking up FanData for
        /// each fan by generation and fan ID. SpeedType is ranked within the returned set: the
        /// lowest RPM gives Single_Speed, the highest gives Variable_Speed_Max, and anything
        /// between gives Variable_Speed. RPMs of 900, 1200 and 1500 rank as single, variable and
        /// variable-max. A single fan, or fans all at one RPM, are all Single_Speed because the
        /// minimum test comes first.
        /// </summary>
        public static List<FanDTO> GetFanList(Unit unit)
        {
            
            var fanRepository = FanRepository.Create();
            var fans = fanRepository.Get(FanType.Supply, unit);
            return fans.Select(f => new FanDTO
            {
                BhpAtSeaLevel = f.Bhp,
                Model = f.Model,
                SpAtSeaLevel = f.Sp,
                Description = f.Description,
                Type = f.Type,
                Cfm = f.Cfm,
                CfmMax = f.CfmMax,
                CfmMin = f.CfmMin,
                Damper = f.HasDamper,
                Efficiency = f.Efficiency,
                FieldInstaledVfDs = f.FieldInstaledVFDs,
                MinVavSp = f.MinVavSp,
                Price = f.Price,
                Qty = f.Qty,
                Rpm = f.Rpm,
                MotorID = f.MotorID,
                Output = f.Output,
                FanCurveDataPointsAtSeaLevel = f.FanChartDataPointsAtSeaLevel,
                SPBaseMax = f.Output.SPBaseMax,
                SpeedType = f.Rpm <= fans.Min(r => r.Rpm) ? FanSpeed.Single_Speed : f.Rpm >= fans.Max(r => r.Rpm) ? FanSpeed.Variable_Speed_Max : FanSpeed.Variable_Speed,
                FanData = GetFanData(unit.FsString.Gen, f.Output.FanID),
                SoundInformation = f.SoundInformation,
                VfdQty = f.VfdQty,
                Width = f.Width,
                WidthPercent = f.WidthPercent
            }).ToList();
        }
        #endregion
    }
}
