/*
 * Static checks that compare the saturation temperature at each refrigeration circuit's entering
 * point, or the leaving fluid temperature of water-cooled exchangers, against limits taken from
 * the validations list. Only active exchangers are considered: evaporator-side checks exclude
 * condensers and condenser checks take only condensers. The two general suction-temperature checks
 * return one result per circuit, while the other methods return a single result and stop at the
 * first failure. Each method reports Skipped when nothing was examined.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Domain;
using System.Reflection;
using System.Runtime.CompilerServices;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Stateless; each method builds its results from its arguments alone.
    /// </summary>
    internal static class Validation_RefrigerationPackage
    {
        /// <summary>
        /// Adds a FailBlocking result for each circuit whose suction saturation temperature is
        /// above MaximumSaturatedSuctionTemperature and a Pass for every other circuit, each tagged
        /// with its SystemID.
        /// </summary>
        internal static List<ValidationResult> ValidateMaximumSaturatedSuctionTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<QUANOTO.Platform.Entity.Validation> validations)
        {
            // If the constant is missing, temp is null, sst > temp is false, and every circuit
            // passes.
            double? temp = ValidationUtility.GetConstant(validations, "MaximumSaturatedSuctionTemperature");
            List<ValidationResult> returnResults = new List<ValidationResult>();
            // Condensers are excluded; each remaining active exchanger contributes all of its
            // circuits.
            foreach (var heatExchanger in heatExchangers.Where(h => h.IsComponentActive && !h.IsCondenser))
            {
                foreach (var circuit in heatExchanger.RefrigerationCircuits)
                {
                    // The suction saturation temperature comes from the circuit's entering
                    // RefrigerationStreamPoint, the older fluid form.
                    double sst = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
                    if (sst > temp)
                    {
                        returnResults.Add(new ValidationResult
                        {
                            Status = ValidationEnum.FailBlocking,
                            Message =
                                string.Format("The saturated suction temperature of {0:f1} °F exceeds the maximum value of {1:f1} °F.",
                                sst,
                                temp),
                            DebugInfo = new Dictionary<string, object>
                            {
                                {"SystemID", circuit.SystemID}
                            }
                        });
                    }
                    else
                    {
                        // Pass results carry the method name as their message.
                        returnResults.Add(new ValidationResult
                        {
                            Status = ValidationEnum.Pass,
                            Message = MethodBase.GetCurrentMethod().Name,
                            DebugInfo = new Dictionary<string, object>
                            {
                                {"SystemID", circuit.SystemID}
                            }
                        });
                    }
                }
            }

            // No active evaporator circuits leaves the list empty, so a single Skipped result is
            // added and callers always get at least one entry.
            if (!returnResults.Any())
            {
                returnResults.Add(ValidationResult.Skipped(MethodBase.GetCurrentMethod().Name));
            }

            return returnResults;
        }

        /// <summary>
        /// Mirror of the maximum check with the comparison reversed; the failing and passing
        /// results are tagged HardLimit.
        /// </summary>
        internal static List<ValidationResult> ValidateMinimumSaturatedSuctionTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<QUANOTO.Platform.Entity.Validation> validations)
        {
            double? temp = ValidationUtility.GetConstant(validations, "MinimumSaturatedSuctionTemperature");
            List<ValidationResult> returnResults = new List<ValidationResult>();
            foreach (var heatExchanger in heatExchangers.Where(h => h.IsComponentActive && !h.IsCondenser))
            {
                foreach (var circuit in heatExchanger.RefrigerationCircuits)
                {
                    double sst = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
                    if (sst < temp)
                    {
                        returnResults.Add(new ValidationResult
                        {
                            Status = ValidationEnum.FailBlocking,
                            Message =
                                string.Format("The saturated suction temperature of {0:f1} °F is below the minimum value of {1:f1} °F.",
                                sst,
                                temp),
                            ValidationType = ValidationType.HardLimit,
                            DebugInfo = new Dictionary<string, object>
                            {
                                {"SystemID", circuit.SystemID}
                            }
                        });
                    }
                    else
                    {
                        returnResults.Add(new ValidationResult
                        {
                            Status = ValidationEnum.Pass,
                            Message = MethodBase.GetCurrentMethod().Name,
                            ValidationType = ValidationType.HardLimit,
                            DebugInfo = new Dictionary<string, object>
                            {
                                {"SystemID", circuit.SystemID}
                            }
                        });
                    }
                }
            }

            if (!returnResults.Any())
            {
                // Built inline so the Skipped result also carries the HardLimit type.
                returnResults.Add(new ValidationResult
                {
                    Status = ValidationEnum.Skipped,
                    Message = MethodBase.GetCurrentMethod().Name,
                    ValidationType = ValidationType.HardLimit
                });
            }

            return returnResults;
        }

        /// <summary>
        /// Returns at the first circuit above MaximumCondenserTemperature, so later circuits are
        /// not examined; the Fail result carries no SystemID.
        /// </summary>
        internal static ValidationResult ValidateMaximumCondenserTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<QUANOTO.Platform.Entity.Validation> validations)
        {
            double? temp = ValidationUtility.GetConstant(validations, "MaximumCondenserTemperature");
            // Every circuit of every active condenser is checked. A
            // missing constant yields Pass.
            bool anyChecked = false;
            foreach (var heatExchanger in heatExchangers.Where(h => h.IsComponentActive && h.IsCondenser))
            {
                foreach (var circuit in heatExchanger.RefrigerationCircuits)
                {
                    double sct = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
                    if (sct > temp)
                    {
                        return ValidationResult.Fail(string.Format("The condenser temperature of {0:f1} °F exceeds the maximum value of {1:f1} °F.", sct, temp));
                    }
                    // Set only after a circuit passes, so Pass means at least one circuit was
                    // within the limit.
                    anyChecked = true;
                }
            }
            if (anyChecked)
            {
                return ValidationResult.Pass(MethodBase.GetCurrentMethod().Name);
            }
            return ValidationResult.Skipped(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Like the maximum check with the comparison reversed, adding a Title to the Pass and
        /// low-temperature results. With useOptionalPass, a low condensing temperature returns
        /// PassWithWarning asking whether to continue without heat pump performance instead of
        /// FailBlocking.
        /// </summary>
        internal static ValidationResult ValidateMinimumCondenserTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<QUANOTO.Platform.Entity.Validation> validations, bool useOptionalPass = false)
        {
            string title = "MinimumCondenserTemperature";
            double? temp = ValidationUtility.GetConstant(validations, "MinimumCondenserTemperature");
            bool anyChecked = false;
            foreach (var heatExchanger in heatExchangers.Where(h => h.IsComponentActive && h.IsCondenser))
            {
                foreach (var circuit in heatExchanger.RefrigerationCircuits)
                {
                    double sct = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
                    // temp is nullable, so a missing MinimumCondenserTemperature never triggers
                    // the warning or the failure.
                    if (sct < temp)
                    {
                        if (useOptionalPass)
                        {
                            return new ValidationResult
                            {
                                Title = title,
                                Status = ValidationEnum.PassWithWarning,
                                Message = string.Format("The condensing temperature of {0:f1} °F is below the limits of {1:f1} °F.\n\n" +
                                "Would you like to continue without heat pump performance?", sct, temp),
                            };
                        }
                        return new ValidationResult
                        {
                            Title = title,
                            Status = ValidationEnum.FailBlocking,
                            Message = string.Format("The condenser temperature of {0:f1} °F is below the minimum value of {1:f1} °F.", sct, temp)
                        };
                    }
                    anyChecked = true;
                }
            }
            if (anyChecked)
            {
                return new ValidationResult
                {
                    Title = title,
                    Status = ValidationEnum.Pass,
                    Message = MethodBase.GetCurrentMethod().Name,
                };
            }
            return ValidationResult.Skipped(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The minimum is the leaving water's freezing point plus SaturatedEvapFreezeBuffer, 5 when
        /// that constant is missing: freezing at 32 gives 37, so an SST of 35 fails. Every active
        /// exchanger is checked, with no condenser filter, and the first failure returns.
        /// </summary>
        internal static ValidationResult ValidateMinimumSaturatedSuctionTemperatureWaterCooled(List<IHeatExchangerWaterToRefrigerant> heatExchangers,
            List<QUANOTO.Platform.Entity.Validation> validations)
        {
            double freezeBuffer = ValidationUtility.GetConstant(validations, "SaturatedEvapFreezeBuffer") ?? 5;
            bool anyChecked = false;

            foreach (var heatExchanger in heatExchangers.Where(h => h.IsComponentActive))
            {
                foreach (var circuit in heatExchanger.RefrigerationCircuits)
                {
                    double sst = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature;
                    double minimum = heatExchanger.WaterLeaving.FreezingTemperature + freezeBuffer;

                    if (sst < minimum)
                    {
                        return ValidationResult.Fail(string.Format("The saturated suction temperature of {0:f1} °F is below the minimum of {1:f1} °F.", sst, minimum));
                    }
                    anyChecked = true;
                }
            }
            if (anyChecked)
            {
                return ValidationResult.Pass(MethodBase.GetCurrentMethod().Name);
            }
            return ValidationResult.Skipped(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Checks leaving water, not refrigerant, once per active exchanger against its freezing
        /// point plus LeavingFluidFreezeBuffer, 5 by default: 44 °F leaving with freezing at 32
        /// passes the 37 minimum, and the first failure returns.
        /// </summary>
        internal static ValidationResult ValidateMinimumLeavingFluidTemperatureWaterCooled(List<IHeatExchangerWaterToRefrigerant> heatExchangers,
            List<QUANOTO.Platform.Entity.Validation> validations)
        {
            double freezeBuffer = ValidationUtility.GetConstant(validations, "LeavingFluidFreezeBuffer") ?? 5;

            // Every active exchanger is evaluated.
            bool anyChecked = false;
            foreach (var heatExchanger in heatExchangers.Where(h => h.IsComponentActive))
            {
                double temp = heatExchanger.WaterLeaving.Temperature;
                double minimum = heatExchanger.WaterLeaving.FreezingTemperature + freezeBuffer;

                if (temp < minimum)
                {
                    return ValidationResult.Fail(string.Format("The leaving fluid temperature of {0:f1} °F is below the minimum of {1:f1} °F.", temp, minimum));
                }
                anyChecked = true;
            }
            if (anyChecked)
            {
                return ValidationResult.Pass(MethodBase.GetCurrentMethod().Name);
            }
            return ValidationResult.Skipped(MethodBase.GetCurrentMethod().Name);
        }
    }
}
