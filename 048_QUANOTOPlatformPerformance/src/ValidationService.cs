/*
 * Checks an air-handling unit's inputs and computed component results against limits and returns
 * lists of ValidationResult. For the per-input path, ValidateOcInputs walks the operating
 * condition names. For each name, GetValue reads the matching number from the cooling or heating
 * OperatingCondition, and ValidateSpecificInput compares it with model input limits or constants
 * fetched through the PerformanceDAO. The other methods run before or after performance
 * calculation on the unit, heaters, coils, refrigerant circuits and compressors, mostly looking up
 * limits by code in ValidationDefinition lists through GetConstant. The class holds no fields, so
 * every call gets its limits from the DAO or definition list passed in. A few checks throw instead
 * of returning a failure.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static QUANOTO.Platform.Domain.Resources;
using DataPoint = QUANOTO.Platform.Calculation.Math.DataPoint;

namespace QUANOTO.Platform.Performance
{
	internal static class ValidationService
	{
		/// <summary>
		/// Returns the Value of the first definition whose Code matches, or null when none matches.
		/// If the list holds two definitions with the same code, the earlier one wins. Many callers
		/// compare against this nullable limit directly; a lifted comparison with null is false, so
		/// a missing limit never takes the failing branch of those comparisons.
		/// </summary>
		internal static double? GetConstant(List<ValidationDefinition> validations, ValidationCode code) => validations.FirstOrDefault(v => v.Code == code)?.Value;

		/// <summary>
		/// Rounds the fluid's freezing point up to the next whole degree, so minimums built on it
		/// sit at or above the true freeze point. For example, 26.3 becomes 27 and -3.7 becomes -3.
		/// Each call builds a new FluidPoint from the input.
		/// </summary>
		internal static double GetFreezingTemperature_F(FluidPointInput input) => Math.Ceiling(new FluidPoint(input).FreezingTemperature_F);

		/// <summary>
		/// Maps one operating condition name to the single number it refers to. The name's
		/// OperatingModeAttribute selects the cooling or heating condition, and the switch then
		/// picks the property. A null result means the stream point holding that property is
		/// absent, and ValidateSpecificInput then skips the name. Every name that ValidateOcInputs
		/// iterates must have a case here; otherwise the default throws.
		/// </summary>
		internal static double? GetValue(OperatingConditionName name, List<OperatingCondition> operatingConditions)
		{
			var mode = name.GetAttribute<OperatingModeAttribute>().Mode;

			// Single throws unless the list holds exactly one condition for the mode, so both a
			// missing condition and a duplicate one stop validation here rather than returning
			// null.
			var operatingCondition = operatingConditions.Single(c => c.OperatingMode == mode);

			switch (name)
			{
				// Paired Cooling and Heating names share one case. The condition they read was
				// already chosen by the mode above, so the same property is taken from different
				// objects.
				case OperatingConditionName.CoolingOASCFM:
				case OperatingConditionName.HeatingOASCFM:
					return operatingCondition.OutsideAirStreamPoint?.StandardVolumetricFlowRate;
				case OperatingConditionName.CoolingOADB:
				case OperatingConditionName.HeatingOADB:
					return operatingCondition.OutsideAirStreamPoint?.DryBulb;
				case OperatingConditionName.CoolingOAWB:
				case OperatingConditionName.HeatingOAWB:
					return operatingCondition.OutsideAirStreamPoint?.WetBulb;
				case OperatingConditionName.CoolingRASCFM:
				case OperatingConditionName.HeatingRASCFM:
					return operatingCondition.ReturnAirStreamPoint?.StandardVolumetricFlowRate;
				case OperatingConditionName.CoolingRADB:
				case OperatingConditionName.HeatingRADB:
					return operatingCondition.ReturnAirStreamPoint?.DryBulb;
				case OperatingConditionName.CoolingRAWB:
				case OperatingConditionName.HeatingRAWB:
					return operatingCondition.ReturnAirStreamPoint?.WetBulb;
				case OperatingConditionName.CoolingMATSCFM:
				case OperatingConditionName.HeatingMATSCFM:
					return operatingCondition.MixedAirStreamPoint?.StandardVolumetricFlowRate;
				case OperatingConditionName.CoolingMixedDb:
				case OperatingConditionName.HeatingMixedDb:
					return operatingCondition.MixedAirStreamPoint?.DryBulb;
				case OperatingConditionName.CoolingMixedWb:
				case OperatingConditionName.HeatingMixedWb:
					return operatingCondition.MixedAirStreamPoint?.WetBulb;
				case OperatingConditionName.CoolingDesignCfm:
				case OperatingConditionName.HeatingDesignCfm:
					return operatingCondition.DesignAirStreamPoint?.StandardVolumetricFlowRate;
				case OperatingConditionName.CoolingDesignDb:
				case OperatingConditionName.HeatingDesignDb:
					return operatingCondition.DesignAirStreamPoint?.DryBulb;
				case OperatingConditionName.CoolingDesignWb:
				case OperatingConditionName.HeatingDesignWb:
					return operatingCondition.DesignAirStreamPoint?.WetBulb;
				case OperatingConditionName.CoolingSP:
				case OperatingConditionName.HeatingSP:
					return operatingCondition.ESPSupply;
				case OperatingConditionName.CoolingRP:
				case OperatingConditionName.HeatingRP:
					return operatingCondition.ESPReturn;
				case OperatingConditionName.CoolingDirty:
				case OperatingConditionName.HeatingDirty:
					return operatingCondition.DirtyFilterAllowance;
				case OperatingConditionName.CoolingChwACFM:
					// The null-conditional chain short-circuits when the stream point is null and
					// yields null for the whole expression. A non-null stream point with a null
					// FluidPoint in the fluid cases below would throw instead.
					return operatingCondition.ChilledWaterCoilFluidStreamPoint?.VolumetricFlowRate;
				case OperatingConditionName.CoolingChwEWT:
					return operatingCondition.ChilledWaterCoilFluidStreamPoint?.FluidPoint.Temperature;
				case OperatingConditionName.CoolingChwPctGC:
					return operatingCondition.ChilledWaterCoilFluidStreamPoint?.FluidPoint.VolumetricConcentration;
				case OperatingConditionName.CoolingWses:
					return operatingCondition.WatersideEconomizerFluidStreamPoint?.VolumetricFlowRate;
				case OperatingConditionName.CoolingWsEWT:
					return operatingCondition.WatersideEconomizerFluidStreamPoint?.FluidPoint.Temperature;
				case OperatingConditionName.CoolingWsPctGC:
					return operatingCondition.WatersideEconomizerFluidStreamPoint?.FluidPoint.VolumetricConcentration;
				case OperatingConditionName.CoolingSST:
					return operatingCondition.SaturatedSuctionEvaporatorTemperature;
				case OperatingConditionName.CoolingSuctionLineLoss:
					return operatingCondition.SuctionLineLossSplitSystem;
				// Both condenser flow names read the same property; they differ only in which
				// mode's condition was selected above.
				case OperatingConditionName.CoolingCWes:
					return operatingCondition.WaterCondenserFluidStreamPoint?.VolumetricFlowRate;
				case OperatingConditionName.HeatingCWes:
					return operatingCondition.WaterCondenserFluidStreamPoint?.VolumetricFlowRate;
				case OperatingConditionName.HeatingCWEWT:
					return operatingCondition.WaterCondenserFluidStreamPoint?.FluidPoint.Temperature;
				case OperatingConditionName.CoolingCWEWT:
					return operatingCondition.WaterCondenserFluidStreamPoint?.FluidPoint.Temperature;
				// This case dereferences the stream point without a null check, so a missing point
				// throws rather than returning null.
				case OperatingConditionName.HeatingWSHPOADB:
					return operatingCondition.MixedAirStreamPoint.DryBulb;
				case OperatingConditionName.CoolingSpPressGage:
					return operatingCondition.SteamCoilPressureGauge_psi;
				case OperatingConditionName.HeatingSpPressGage:
					return operatingCondition.SteamPreheatCoilPressureGauge_psi;
				case OperatingConditionName.HeatingCWPctGC:
					return operatingCondition.WaterCondenserFluidStreamPoint?.FluidPoint.VolumetricConcentration;
				case OperatingConditionName.CoolingHwPctGC:
					return operatingCondition.HotWaterCoilFluidStreamPoint?.FluidPoint.VolumetricConcentration;
				case OperatingConditionName.HeatingHwPctGC:
					return operatingCondition.HotWaterPreheatCoilFluidStreamPoint?.FluidPoint.VolumetricConcentration;
				case OperatingConditionName.CoolingHwEWT:
					return operatingCondition.HotWaterCoilFluidStreamPoint?.FluidPoint.Temperature;
				case OperatingConditionName.HeatingHwEWT:
					return operatingCondition.HotWaterPreheatCoilFluidStreamPoint?.FluidPoint.Temperature;
				case OperatingConditionName.CoolingPreHeatDesTemp:
					return operatingCondition.PreheatDesiredTemperature;
				case OperatingConditionName.CoolingHeatDesTemp:
				// These four desired-temperature names all read HeatDesiredTemperature.
				// ValidateSpecificInput lists them under the no-test cases, so their values are
				// fetched but produce no results.
				case OperatingConditionName.CoolingElecReheatDesTemp:
				case OperatingConditionName.CoolingHwrDesTemp:
				case OperatingConditionName.CoolingBhwrDesTemp:
					return operatingCondition.HeatDesiredTemperature;
				case OperatingConditionName.CoolingRABypassPercent:
					return operatingCondition.ReturnAirBypassPercent;
				case OperatingConditionName.CoolingMABypassPercent:
					return operatingCondition.MixedAirBypassPercent;
				case OperatingConditionName.CoolingChillerLoopFlowRate:
					return operatingCondition.ChillerFluidStreamPoint?.VolumetricFlowRate;
				case OperatingConditionName.CoolingChillerEWT:
					return operatingCondition.ChillerFluidStreamPoint?.FluidPoint.Temperature;
				// The ACFM names read ActualVolumetricFlowRate, while the matching SCFM names
				// above read StandardVolumetricFlowRate. ValidateSpecificInput checks only one of
				// each pair, depending on its useActual flag.
				case OperatingConditionName.CoolingOAACFM:
				case OperatingConditionName.HeatingOAACFM:
					return operatingCondition.OutsideAirStreamPoint?.ActualVolumetricFlowRate;
				case OperatingConditionName.CoolingRAACFM:
				case OperatingConditionName.HeatingRAACFM:
					return operatingCondition.ReturnAirStreamPoint?.ActualVolumetricFlowRate;
				case OperatingConditionName.CoolingMATACFM:
				case OperatingConditionName.HeatingMATACFM:
					return operatingCondition.MixedAirStreamPoint?.ActualVolumetricFlowRate;
				case OperatingConditionName.CoolingDesignAcfm:
				case OperatingConditionName.HeatingDesignAcfm:
					return operatingCondition.DesignAirStreamPoint?.ActualVolumetricFlowRate;

				default:
					// Reached for any name without a case, including None. ValidateOcInputs skips
					// None before calling, so this only fires for names added to the enum but not
					// mapped here.
					throw new NotImplementedException($"Case missing ({name}) from {nameof(GetValue)}");
			}
		}

		/// <summary>
		/// Always returns exactly two results, a minimum and a maximum check, both under the id
		/// "ValidateGlycolPercents-{name}". They are tagged OperatingConditionName.None rather than
		/// the input name. Callers pass 0 and 0 for plain water, so any positive glycol percentage,
		/// for example 20, lies above the maximum of zero. Both messages are built up front even
		/// though only one limit can be crossed.
		/// </summary>
		internal static List<ValidationResult> ValidateGlycolPercents(OperatingConditionName name, double value, double min_percent, double max_percent)
		{
			string b = $"{nameof(ValidateGlycolPercents)}";
			string b2 = $"The glycol percentage of {value.FormatValue_percent()} is below the minimum of {min_percent.FormatValue_percent()}.";
			string b3 = $"The glycol percentage of {value.FormatValue_percent()} is above the maximum of {max_percent.FormatValue_percent()}.";
			return [
				ValidationResult.Minimum($"{b}-{name}", min_percent, value, b2, OperatingConditionName.None),
				ValidationResult.Maximum($"{b}-{name}", max_percent, value, b3, OperatingConditionName.None)
			];
		}

		/// <summary>
		/// Runs ValidateSpecificInput for every operating condition name and concatenates the
		/// results in the collection's order. The list is pre-sized for about four results per
		/// name. A name whose value is null adds nothing, and GetValue throws before any result is
		/// returned if the condition list lacks a mode.
		/// </summary>
		internal static List<ValidationResult> ValidateOcInputs(List<OperatingCondition> oc, FeatureString fs, PerformanceDAO dao, PerformanceConfiguration config)
		{
			var validationResults = new List<ValidationResult>(OperatingConditionNames.Count * 4);

			foreach (var name in OperatingConditionNames)
			{
				// None has no case in GetValue and would throw there, so it must be skipped before
				// the lookup.
				if (name == OperatingConditionName.None)
					continue;

				var value = GetValue(name, oc);

				var results = ValidateSpecificInput(value, name, oc, fs, dao, config);

				validationResults.AddRange(results);
			}

			return validationResults;
		}

		/// <summary>
		/// Validates one input value under the rules for its name and returns zero or more results.
		/// A null value is logged and yields an empty list. Otherwise the method splits the
		/// conditions into cooling and heating, picks the one matching the name's mode, fetches the
		/// model input limits, and in the switch adds minimum, maximum or equality checks. Most
		/// checks are gated on unit options in the feature string. Some cases read the other mode's
		/// condition, for example to find fluid freezing points.
		/// </summary>
		internal static List<ValidationResult> ValidateSpecificInput(double? valueToValidate, OperatingConditionName name, List<OperatingCondition> oc, FeatureString fs, PerformanceDAO dao, PerformanceConfiguration config)
		{
			double value;

			// A missing value returns an empty list, so callers cannot tell a skipped input from
			// one that has no checks; only the information log records the skip.
			if (!valueToValidate.HasValue)
			{
				LoggingHelper.LogInformation(config.Logger, $"{name} has was null. Validation was skipped for this operating condition.");

				return [];
			}
			else
			{
				value = valueToValidate.Value;
			}

			var b = $"{nameof(ValidateSpecificInput)}";

			OperatingCondition coolingOC;
			OperatingCondition heatingOC;

			// Both conditions are extracted because several cases read a specific mode regardless
			// of the name's own mode. The useActual flag below and most fluid freezing points come
			// from the cooling condition, and the hot water checks come from the heating one.
			OperatingCondition.GetConditions(oc, out coolingOC, out heatingOC);

			string modeName;
			OperatingCondition primaryOC;

			var mode = name.GetAttribute<OperatingModeAttribute>().Mode;

			// modeName only feeds message text; primaryOC is the condition whose air stream
			// temperatures and altitude the airflow conversions below use.
			switch (mode)
			{
				case UnitOperationMode.Cooling:
					primaryOC = coolingOC;
					modeName = "cooling";
					break;
				case UnitOperationMode.Heating:
					primaryOC = heatingOC;
					modeName = "heating";
					break;
				default:
					// Only Cooling and Heating are handled, so a name whose attribute carries any
					// other mode throws here before any limit is fetched.
					throw new NotImplementedException($"Received invalid operating mode ({name.GetAttribute<OperatingModeAttribute>().Mode}) (expected {UnitOperationMode.Cooling} or {UnitOperationMode.Heating})");
			}

			var results = new List<ValidationResult>(8);

			// The limits are fetched on every call, once per name when driven by ValidateOcInputs.
			// A null limit from l is passed straight into the ValidationResult builders.
			var l = dao.GetModelInputLimits(fs);

			// Decides whether airflows were entered as actual or standard flows. It is true only
			// when the configuration allows both kinds of input and the cooling condition is not
			// marked as standard air. The flag is read from the cooling condition even for heating
			// names. Each ACFM/SCFM pair then checks exactly one member: for example, with
			// UseAcfmScfmInputs on and cooling IsStandardAirInputs off, OAACFM is checked and
			// OASCFM is skipped.
			var useActual = config.UseAcfmScfmInputs && !coolingOC.IsStandardAirInputs;

			switch (name)
			{
				#region OASCFM & OAACFM

				// Both modes use the outside air cooling CFM limits. These are converted to actual
				// flow at the selected condition's outside air dry bulb, wet bulb and altitude
				// before being compared with the entered actual flow.
				case OperatingConditionName.CoolingOAACFM:
				case OperatingConditionName.HeatingOAACFM:

					if (!useActual || !fs.UnitOptions.Has_OutsideAir)
						break;

					var min = l.OutsideAirCoolingCFMMin;
					var max = l.OutsideAirCoolingCFMMax;

					// The test point starts at zero flow; it exists only to convert the limits
					// below, and UpdateFlowRates resets its flow for each limit in turn.
					var oaTest = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, 0, PsychrometricInputs.PressureAndDryAndWetBulb, primaryOC.OutsideAirStreamPoint.DryBulb, primaryOC.OutsideAirStreamPoint.WetBulb, primaryOC.Altitude);

					// Each limit is fed in as a standard flow and read back as Airflow_ACFM. The
					// minimum rounds up and the maximum rounds down, so rounding never widens the
					// allowed range; for example 1200.3 becomes 1201 and 7999.8 becomes 7999.
					if (min.HasValue)
					{
						oaTest.UpdateFlowRates(AirStreamPointFlowInput.ActualAt, min.Value);
						min = Math.Ceiling(oaTest.Airflow_ACFM);
					}
					if (max.HasValue)
					{
						oaTest.UpdateFlowRates(AirStreamPointFlowInput.ActualAt, max.Value);
						max = Math.Floor(oaTest.Airflow_ACFM);
					}

					// Both checks are added even when a limit is null, in which case the converted
					// value stays null.
					results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode outside air airflow of {value.FormatValue_ACFM()} is below the minimum value of {min.FormatValue_ACFM()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode outside air airflow of {value.FormatValue_ACFM()} is above the maximum value of {max.FormatValue_ACFM()}.", name));

					break;

				case OperatingConditionName.CoolingOASCFM:
				case OperatingConditionName.HeatingOASCFM:

					// The SCFM check is the complement of the ACFM case above: it runs only when
					// the unit has outside air and inputs are standard flows.
					if (!fs.UnitOptions.Has_OutsideAir || useActual)
						break;

					min = l.OutsideAirCoolingCFMMin;
					max = l.OutsideAirCoolingCFMMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode outside air airflow of {value.FormatValue_CFM()} is below the minimum value of {min.FormatValue_CFM()}.", name));

					// With outside air preheat, the minimum is raised to at least 1 CFM, so zero
					// outside air fails even when the model minimum is zero. A model minimum that
					// is null is treated as zero here.
					if (fs.UnitOptions.Has_OAPreHeat)
					{
						min = Math.Max(min.GetValueOrDefault(), 1);

						results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The current outside air airflow value of {value.FormatValue_CFM()} in {modeName} mode does not meet the minimum of {min.FormatValue_CFM()} for preheat.", name));
					}

					// The maximum is added after the preheat minimum, so with preheat a low flow
					// can produce two minimum results, one against the model limit and one against
					// the raised limit.
					results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode outside air airflow of {value.FormatValue_CFM()} is above the maximum value of {max.FormatValue_CFM()}.", name));

					// This could only be a concern with ERs, no Econ
					if (fs.UnitOptions.Has_EnergyRecovery && !fs.UnitOptions.Has_Economizer)
					{
						// Requires outside air flow to equal mixed air flow. The MATSCFM case adds
						// the same equality with the operands swapped, so one mismatch yields a
						// result from each case. The mixed air stream point is dereferenced
						// without a null check.
						var eq1 = value;
						var eq2 = primaryOC.MixedAirStreamPoint.StandardVolumetricFlowRate;
						results.Add(ValidationResult.Equal($"{b}.{name}", eq1, eq2, $"The {modeName} mode outside air airflow of {eq1.FormatValue_CFM()} must match the mixed airflow of {eq2.FormatValue_CFM()} or the unit can be reconfigured to utilize an economizer.", name));
					}

					break;

				#endregion OASCFM & OAACFM

				#region CoolingOADB

				// Cooling and heating outside air dry bulb use separate limit pairs from l, unlike
				// the outside air airflow cases, which share the cooling limits.
				case OperatingConditionName.CoolingOADB:

					min = l.OutsideAirCoolingDryBulbMin;
					max = l.OutsideAirCoolingDryBulbMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode outside air dry bulb of {value.FormatValue_F()} is below the minimum value of {min.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode outside air dry bulb of {value.FormatValue_F()} is above the maximum value of {max.FormatValue_F()}.", name));

					break;

				#endregion CoolingOADB

				#region HeatingOADB

				case OperatingConditionName.HeatingOADB:

					min = l.OutsideAirHeatingDryBulbMin;
					max = l.OutsideAirHeatingDryBulbMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode outside air dry bulb of {value.FormatValue_F()} is below the minimum value of {min.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode outside air dry bulb of {value.FormatValue_F()} is above the maximum value of {max.FormatValue_F()}.", name));

					break;

				#endregion HeatingOADB

				#region CoolingOAWB & HeatingOAWB

				case OperatingConditionName.CoolingOAWB:
				case OperatingConditionName.HeatingOAWB:

					// Uses the dry bulb as the upper limit and the wet bulb as the value under
					// test, so a wet bulb above the dry bulb is reported; for example, a dry bulb
					// of 95 and a wet bulb of 96.
					results.Add(ValidationResult.Maximum($"{b}.{name}", primaryOC.OutsideAirStreamPoint.DryBulb, value, $"The {modeName} mode outside air dry bulb of {primaryOC.OutsideAirStreamPoint.DryBulb.FormatValue_F()} needs to be greater than the wet bulb value of {value.FormatValue_F()}.", name));

					break;

				#endregion

				#region RASCFM & RAACFM

				// With actual inputs and a return air section, the limits are converted as in the
				// outside air case but at the return air state. With actual inputs and no return
				// air, any positive return flow exceeds the fixed maximum of zero. With standard
				// inputs, neither branch runs and no result is added.
				case OperatingConditionName.CoolingRAACFM:
				case OperatingConditionName.HeatingRAACFM:

					if (useActual && fs.UnitOptions.Has_ReturnAir)
					{
						min = l.ReturnAirCoolingCFMMin;
						max = l.ReturnAirCoolingCFMMax;

						var raTest = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, 0, PsychrometricInputs.PressureAndDryAndWetBulb, primaryOC.ReturnAirStreamPoint.DryBulb, primaryOC.ReturnAirStreamPoint.WetBulb, primaryOC.Altitude);

						if (min.HasValue)
						{
							raTest.UpdateFlowRates(AirStreamPointFlowInput.ActualAt, min.Value);
							min = Math.Ceiling(raTest.Airflow_ACFM);
						}
						if (max.HasValue)
						{
							raTest.UpdateFlowRates(AirStreamPointFlowInput.ActualAt, max.Value);
							max = Math.Floor(raTest.Airflow_ACFM);
						}

						results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode return air airflow of {value.FormatValue_ACFM()} is below the minimum value of {min.FormatValue_ACFM()}.", name));
						results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode return air airflow of {value.FormatValue_ACFM()} is above the maximum value of {max.FormatValue_ACFM()}.", name));
					}
					else if (useActual && !fs.UnitOptions.Has_ReturnAir)
					{
						results.Add(ValidationResult.Maximum($"{b}.{name}", 0, value, $"The {modeName} mode return air airflow of {value.FormatValue_ACFM()} is above the maximum value of {0d.FormatValue_ACFM()} for a unit configured as 100% outside air.", name));
					}
					break;

				case OperatingConditionName.CoolingRASCFM:
				case OperatingConditionName.HeatingRASCFM:

					// This mirrors the ACFM case for standard inputs: limits are used unconverted,
					// and a unit without return air gets the same fixed maximum of zero.
					if (!useActual && fs.UnitOptions.Has_ReturnAir)
					{
						results.Add(ValidationResult.Minimum($"{b}.{name}", l.ReturnAirCoolingCFMMin, value, $"The {modeName} mode return air airflow of {value.FormatValue_CFM()} is below the minimum value of {l.ReturnAirCoolingCFMMin.FormatValue_CFM()}.", name));
						results.Add(ValidationResult.Maximum($"{b}.{name}", l.ReturnAirCoolingCFMMax, value, $"The {modeName} mode return air airflow of {value.FormatValue_CFM()} is above the maximum value of {l.ReturnAirCoolingCFMMax.FormatValue_CFM()}.", name));
					}
					else if (!useActual && !fs.UnitOptions.Has_ReturnAir)
					{
						results.Add(ValidationResult.Maximum($"{b}.{name}", 0, value, $"The {modeName} mode return air airflow of {value.FormatValue_CFM()} is above the maximum value of {0d.FormatValue_CFM()} for a unit configured as 100% outside air.", name));
					}
					break;

				#endregion RASCFM & RAACFM

				#region CoolingRADB & HeatingRADB

				// Both modes use the cooling return air dry bulb limits.
				case OperatingConditionName.CoolingRADB:
				case OperatingConditionName.HeatingRADB:

					min = l.ReturnAirCoolingDryBulbMin;
					max = l.ReturnAirCoolingDryBulbMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode return air dry bulb of {value.FormatValue_F()} is below the minimum value of {min.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode return air dry bulb of {value.FormatValue_F()} is above the maximum value of {max.FormatValue_F()}.", name));

					break;

				#endregion CoolingRADB & HeatingRADB

				#region CoolingRAWB & HeatingRAWB

				case OperatingConditionName.CoolingRAWB:
				case OperatingConditionName.HeatingRAWB:
					// The same wet-bulb-versus-dry-bulb test as for outside air, applied to the
					// return air stream of the selected condition.
					results.Add(ValidationResult.Maximum($"{b}.{name}", primaryOC.ReturnAirStreamPoint.DryBulb, value, $"The {modeName} mode return air dry bulb of {primaryOC.ReturnAirStreamPoint.DryBulb.FormatValue_F()} needs to be greater than the wet bulb value of {value.FormatValue_F()}.", name));

					break;

				#endregion

				#region CoolingMATSCFM & HeatingMATSCFM

				case OperatingConditionName.CoolingMATSCFM:
				case OperatingConditionName.HeatingMATSCFM:

					// Mixed air flow is range-checked only for standard inputs; MATACFM is in the
					// no-test list, and with actual inputs the design ACFM case applies the mixed
					// air limits instead.
					if (!useActual)
					{
						var min2 = l.MixedAirCoolingCFMMin;
						var max2 = l.MixedAirCoolingCFMMax;

						results.Add(ValidationResult.Minimum($"{b}.{name}", min2, value, $"The mixed air airflow of {value.FormatValue_CFM()} is below the minimum of {min2.FormatValue_CFM()}. Please raise the mixed air airflow.", name));
						results.Add(ValidationResult.Maximum($"{b}.{name}", max2, value, $"The mixed air airflow of {value.FormatValue_CFM()} is above the maximum of {max2.FormatValue_CFM()}. Please lower the mixed air airflow.", name));

						// The same outside-equals-mixed rule as in the OASCFM case, with the
						// operands reversed, so the message names the mixed flow first.
						if (fs.UnitOptions.Has_EnergyRecovery && !fs.UnitOptions.Has_Economizer)
						{
							var eq1 = primaryOC.OutsideAirStreamPoint.StandardVolumetricFlowRate;
							var eq2 = value;
							results.Add(ValidationResult.Equal($"{b}.{name}", eq1, eq2, $"The {modeName} mode mixed air airflow of {eq2.FormatValue_SCFM()} must match the outside air flow rate of {eq1.FormatValue_SCFM()} or the unit can be reconfigured to utilize an economizer.", name));
						}

						// The charge circuits are fetched whenever this case runs with standard
						// inputs, before the option test. A null return skips the circulation
						// airflow check.
						var refrigerationChargeCircuits = dao.GetRefrigerationChargeCircuits(fs);
						if(fs.UnitOptions.Has_R454B && !fs.UnitOptions.Has_CondensingUnitOnly && refrigerationChargeCircuits != null)
						{
							var largestCharge = refrigerationChargeCircuits.Adjusted.LargestCharge_oz;

							// The minimum circulation airflow is derived from the largest adjusted
							// per-circuit charge; a zero or negative largest charge adds no check.
							if (largestCharge > 0)
							{
								var minCirculationAirflow = NameplateHelper.CalculateMinimumCirculationAirflow_cfm(largestCharge);

								results.Add(ValidationResult.Minimum($"{b}.{name}", minCirculationAirflow, value, $"The mixed air airflow of {value.FormatValue_CFM()} is below the minimum of {minCirculationAirflow.FormatValue_CFM()} for a unit with A2L refrigerant. Please raise the mixed air above the minimum of {minCirculationAirflow.FormatValue_CFM()}.", name));
							}
						}
					}

					break;

				#endregion CoolingMATSCFM & HeatingMATSCFM

				#region CoolingMixedWb & HeatingMixedWb

				case OperatingConditionName.CoolingMixedWb:
				case OperatingConditionName.HeatingMixedWb:

					// The mixed wet bulb is checked only when the user entered the mixed air
					// temperatures. Otherwise they are not inputs, and the wet bulb is not
					// compared here.
					if (primaryOC.IsUserSuppliedMixedAirTemperatures)
					{
						results.Add(ValidationResult.Maximum($"{b}.{name}", primaryOC.MixedAirStreamPoint.DryBulb, value, $"The {modeName} mode mixed air dry bulb of {primaryOC.MixedAirStreamPoint.DryBulb.FormatValue_F()} needs to be greater than the wet bulb value of {value.FormatValue_F()}.", name));
					}

					break;

				#endregion CoolingMixedWb & HeatingMixedWb

				#region DesignAcfm & DesignCfm

				case OperatingConditionName.CoolingDesignAcfm:
				case OperatingConditionName.HeatingDesignAcfm:

					// useActual already requires UseAcfmScfmInputs, so the extra test does not
					// change the outcome. The mixed air CFM limits are converted at the design air
					// state, with the same rounding as the outside air case.
					if (useActual && fs.UnitOptions.Has_SAFan && config.UseAcfmScfmInputs)
					{
						var min2 = l.MixedAirCoolingCFMMin;
						var max2 = l.MixedAirCoolingCFMMax;

						var mat2Test = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, 0, PsychrometricInputs.PressureAndDryAndWetBulb, primaryOC.DesignAirStreamPoint.DryBulb, primaryOC.DesignAirStreamPoint.WetBulb, primaryOC.Altitude);

						if (min2.HasValue)
						{
							mat2Test.UpdateFlowRates(AirStreamPointFlowInput.ActualAt, min2.Value);
							min2 = Math.Ceiling(mat2Test.Airflow_ACFM);
						}
						if (max2.HasValue)
						{
							mat2Test.UpdateFlowRates(AirStreamPointFlowInput.ActualAt, max2.Value);
							max2 = Math.Floor(mat2Test.Airflow_ACFM);
						}

						results.Add(ValidationResult.Minimum($"{b}.{name}", min2, value, $"The {modeName} mode design air airflow rate of {value.FormatValue_ACFM()} is below the minimum value of {min2.FormatValue_ACFM()}.", name));
						results.Add(ValidationResult.Maximum($"{b}.{name}", max2, value, $"The {modeName} mode design air airflow rate of {value.FormatValue_ACFM()} is above the maximum value of {max2.FormatValue_ACFM()}.", name));
					}
					break;

				case OperatingConditionName.CoolingDesignCfm:
				case OperatingConditionName.HeatingDesignCfm:

					// This needs standard inputs while the configuration still allows ACFM/SCFM
					// inputs. When UseAcfmScfmInputs is off, neither design airflow name adds a
					// check.
					if (!useActual && fs.UnitOptions.Has_SAFan && config.UseAcfmScfmInputs)
					{
						var min2 = l.MixedAirCoolingCFMMin;
						var max2 = l.MixedAirCoolingCFMMax;

						results.Add(ValidationResult.Minimum($"{b}.{name}", min2, value, $"The {modeName} mode design air airflow rate of {value.FormatValue_CFM()} is below the minimum value of {min2.FormatValue_CFM()}.", name));
						results.Add(ValidationResult.Maximum($"{b}.{name}", max2, value, $"The {modeName} mode design air airflow rate of {value.FormatValue_CFM()} is above the maximum value of {max2.FormatValue_CFM()}.", name));
					}
					break;

				#endregion DesignCfm & DesignAcfm

				#region CoolingDesignDb & HeatingDesignDb

				case OperatingConditionName.CoolingDesignDb:
				case OperatingConditionName.HeatingDesignDb:

					// Skipped when the selected condition itself is standard air. Unlike
					// useActual, this reads the heating condition for heating names. The design
					// dry bulb uses the mixed air dry bulb limits.
					if (primaryOC.IsStandardAirInputs || !config.UseAcfmScfmInputs)
						break;

					min = l.MixedAirCoolingDryBulbMin;
					max = l.MixedAirCoolingDryBulbMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min, value, $"The {modeName} mode design air dry bulb of {value.FormatValue_F()} is below the minimum value of {min.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max, value, $"The {modeName} mode design air dry bulb of {value.FormatValue_F()} is above the maximum value of {max.FormatValue_F()}.", name));

					break;

				#endregion CoolingDesignDb & HeatingDesignDb

				#region CoolingDesignWb & HeatingDesignWb

				case OperatingConditionName.CoolingDesignWb:
				case OperatingConditionName.HeatingDesignWb:

					if (primaryOC.IsStandardAirInputs || !config.UseAcfmScfmInputs)
						break;

					// The design air wet bulb is capped by the design dry bulb under the same gate
					// as the dry bulb check above.
					results.Add(ValidationResult.Maximum($"{b}.{name}", primaryOC.DesignAirStreamPoint.DryBulb, value, $"The {modeName} mode space air dry bulb of {primaryOC.DesignAirStreamPoint.DryBulb.FormatValue_F()} needs to be greater than the wet bulb value of {value.FormatValue_F()}.", name));

					break;

				#endregion CoolingDesignWb & HeatingDesignWb

				#region CoolingSP & HeatingSP

				case OperatingConditionName.CoolingSP:
				case OperatingConditionName.HeatingSP:

					// Supply static pressure uses one limit pair for both modes and is not gated
					// on any unit option.
					var min3 = l.SupplyStaticPressureExternalMin;
					var max3 = l.SupplyStaticPressureExternalMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min3, value, $"The supply static pressure of {value.FormatValue_inwg()} is below the minimum value of {min3.FormatValue_inwg()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max3, value, $"The supply static pressure of {value.FormatValue_inwg()} is above the maximum value of {max3.FormatValue_inwg()}.", name));

					break;

				#endregion CoolingSP & HeatingSP

				#region CoolingRP & HeatingRP

				case OperatingConditionName.CoolingRP:
				case OperatingConditionName.HeatingRP:

					var min4 = l.ReturnStaticPressureExternalMin;
					var max4 = l.ReturnStaticPressureExternalMax;

					// The return static pressure limits are read first but used only when the unit
					// has a return air section.
					if (fs.UnitOptions.Has_ReturnAir)
					{
						results.Add(ValidationResult.Minimum($"{b}.{name}", min4, value, $"The return static pressure of {value.FormatValue_inwg()} is below the minimum value of {min4.FormatValue_inwg()}.", name));
						results.Add(ValidationResult.Maximum($"{b}.{name}", max4, value, $"The return static pressure of {value.FormatValue_inwg()} is above the maximum value of {max4.FormatValue_inwg()}.", name));
					}
					break;

				#endregion CoolingRP & HeatingRP

				#region CoolingDirty & HeatingDirty

				case OperatingConditionName.CoolingDirty:
				case OperatingConditionName.HeatingDirty:

					var min5 = l.DirtyFilterStaticPressureMin;
					var max5 = l.DirtyFilterStaticPressureMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min5, value, $"The dirty filter static pressure of {value.FormatValue_inwg()} is below the minimum value of {min5.FormatValue_inwg()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max5, value, $"The dirty filter static pressure of {value.FormatValue_inwg()} is above the maximum value of {max5.FormatValue_inwg()}.", name));

					break;

				#endregion CoolingDirty & HeatingDirty

				#region CoolingChwACFM

				case OperatingConditionName.CoolingChwACFM:

					if (!fs.UnitOptions.Has_ChilledWaterCoil)
						break;

					// The flow limits for the chilled water coil are in gpm from l.
					var min6 = l.ChilledWaterGPMMin;
					var max6 = l.ChilledWaterGPMMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min6, value, $"The chilled water fluid flow rate of {value.FormatValue_gpm()} is below the minimum of {min6.FormatValue_gpm()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max6, value, $"The chilled water fluid flow rate of {value.FormatValue_gpm()} is above the maximum of {max6.FormatValue_gpm()}.", name));

					break;
				#endregion CoolingChwACFM

				#region CoolingChwEWT

				case OperatingConditionName.CoolingChwEWT:

					if (!fs.UnitOptions.Has_ChilledWaterCoil)
						break;

					// The minimum entering temperature is the rounded-up freezing point of the
					// cooling chilled water fluid plus a constant differential. For example, a
					// freeze point of 26.3 and a differential of 5 give 27 + 5 = 32. The maximum
					// is a separate constant.
					var min7_offset = dao.GetConstant(ConstantName.ChilledFluidToFreezeDifferential_dF);
					var freeze = GetFreezingTemperature_F(coolingOC.ChilledWaterCoilFluidStreamPoint.FluidPoint) + min7_offset;
					var max7 = dao.GetConstant(ConstantName.ChilledWaterEWTMax_F);

					results.Add(ValidationResult.Minimum($"{b}.{name}", freeze, value, $"The entering chilled water temperature of {value.FormatValue_F()} is below the minimum of {freeze.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max7, value, $"The entering chilled water temperature of {value.FormatValue_F()} is above the maximum of {max7.FormatValue_F()}.", name));

					break;

				#endregion CoolingChwEWT

				#region CoolingChwPctGC

				case OperatingConditionName.CoolingChwPctGC:

					if (!fs.UnitOptions.Has_ChilledWaterCoil)
						break;

					// The fluid type is read from the cooling condition; plain water must have
					// zero glycol, and other fluids use the shared glycol range constants.
					if (coolingOC.ChilledWaterCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.Water)
					{
						results.AddRange(ValidateGlycolPercents(name, value, 0, 0));
						break;
					}

					results.AddRange(ValidateGlycolPercents(name, value, dao.GetConstant(ConstantName.WaterLoopGlycolMinimumAllowed_percent), dao.GetConstant(ConstantName.WaterLoopGlycolMaximumAllowed_percent)));

					break;

				#endregion CoolingChwPctGC

				#region CoolingWses

				case OperatingConditionName.CoolingWses:

					if (!fs.UnitOptions.Has_WatersideEconomizer)
						break;

					// The waterside economizer flow limits come from l; the messages reuse the
					// chilled water wording.
					var min8 = l.WatersideEconomizerGPMMin;
					var max8 = l.WatersideEconomizerGPMMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min8, value, $"The chilled water fluid flow rate of {value.FormatValue_gpm()} is below the minimum of {min8.FormatValue_gpm()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max8, value, $"The chilled water fluid flow rate of {value.FormatValue_gpm()} is above the maximum of {max8.FormatValue_gpm()}.", name));

					break;
				#endregion CoolingWses

				#region CoolingWsEWT

				case OperatingConditionName.CoolingWsEWT:

					if (!fs.UnitOptions.Has_WatersideEconomizer)
						break;

					// As for chilled water, the minimum is the rounded-up freezing point of the
					// economizer fluid in the cooling condition plus a constant offset.
					var min9 = dao.GetConstant(ConstantName.Waterside_MinEWTOffset_dF);
					var freeze2 = GetFreezingTemperature_F(coolingOC.WatersideEconomizerFluidStreamPoint.FluidPoint) + min9;
					var max9 = dao.GetConstant(ConstantName.Waterside_MaxEWT_F);

					results.Add(ValidationResult.Minimum($"{b}.{name}", freeze2, value, $"The entering waterside economizer fluid temperature of {value.FormatValue_F()} is below the minimum of {freeze2.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max9, value, $"The entering waterside economizer fluid temperature of {value.FormatValue_F()} is above the maximum of {max9.FormatValue_F()}.", name));

					break;
				#endregion CoolingWsEWT

				#region CoolingWsPctGC

				case OperatingConditionName.CoolingWsPctGC:

					if (!fs.UnitOptions.Has_WatersideEconomizer)
						break;

					// The same water-means-zero-glycol rule, applied to the waterside economizer
					// fluid of the cooling condition.
					if (coolingOC.WatersideEconomizerFluidStreamPoint.FluidPoint.FluidType == FluidType.Water)
					{
						results.AddRange(ValidateGlycolPercents(name, value, 0, 0));
						break;
					}

					results.AddRange(ValidateGlycolPercents(name, value, dao.GetConstant(ConstantName.WaterLoopGlycolMinimumAllowed_percent), dao.GetConstant(ConstantName.WaterLoopGlycolMaximumAllowed_percent)));

					break;

				#endregion CoolingWsPctGC

				#region CoolingHwPctGC

				case OperatingConditionName.CoolingHwPctGC:

					if (!fs.UnitOptions.Has_HotWaterHeat)
						break;

					// The value came from the cooling condition's hot water coil, but the fluid
					// type deciding the range is read from the heating condition's hot water coil.
					if (heatingOC.HotWaterCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.Water)
					{
						results.AddRange(ValidateGlycolPercents(name, value, 0, 0));
						break;
					}

					results.AddRange(ValidateGlycolPercents(name, value, dao.GetConstant(ConstantName.WaterLoopGlycolMinimumAllowed_percent), dao.GetConstant(ConstantName.WaterLoopGlycolMaximumAllowed_percent)));

					break;

				#endregion CoolingHwPctGC

				#region CoolingHwEWT

				case OperatingConditionName.CoolingHwEWT:

					if (!fs.UnitOptions.Has_HotWaterHeat)
						break;

					// The minimum is the rounded-up freezing point of the heating condition's hot
					// water coil fluid plus a constant, even though the value under test is the
					// cooling mode entering temperature.
					var min10 = dao.GetConstant(ConstantName.HotWaterHeatEWTMin_dF);
					var freeze3 = GetFreezingTemperature_F(heatingOC.HotWaterCoilFluidStreamPoint.FluidPoint) + min10;
					var max10 = dao.GetConstant(ConstantName.HotWaterEWTMax_F);

					results.Add(ValidationResult.Minimum($"{b}.{name}", freeze3, value, $"The entering water temperature of {value.FormatValue_F()} is below the minimum of {freeze3.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max10, value, $"The entering water temperature of {value.FormatValue_F()} is above the maximum of {max10.FormatValue_F()}.", name));

					break;

				#endregion CoolingHwEWT

				#region HeatingHwEWT

				case OperatingConditionName.HeatingHwEWT:

					if (!fs.UnitOptions.Has_HotWaterPreheat)
						break;

					// The same rule applied to the hot water preheat coil of the heating
					// condition, with the same constants as the hot water coil.
					var minr10 = dao.GetConstant(ConstantName.HotWaterHeatEWTMin_dF);
					var freeze4 = GetFreezingTemperature_F(heatingOC.HotWaterPreheatCoilFluidStreamPoint.FluidPoint);
					var angle = minr10 + freeze4;
					var maxr10 = dao.GetConstant(ConstantName.HotWaterEWTMax_F);

					results.Add(ValidationResult.Minimum($"{b}.{name}", angle, value, $"The entering water temperature of {value.FormatValue_F()} is below the minimum of {angle.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", maxr10, value, $"The entering water temperature of {value.FormatValue_F()} is above the maximum of {maxr10.FormatValue_F()}.", name));

					break;

				#endregion HeatingHwEWT

				#region HeatingHwPctGC

				case OperatingConditionName.HeatingHwPctGC:

					if (!fs.UnitOptions.Has_HotWaterPreheat)
						break;

					if (heatingOC.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.FluidType == FluidType.Water)
					{
						results.AddRange(ValidateGlycolPercents(name, value, 0, 0));
						break;
					}

					results.AddRange(ValidateGlycolPercents(name, value, dao.GetConstant(ConstantName.WaterLoopGlycolMinimumAllowed_percent), dao.GetConstant(ConstantName.WaterLoopGlycolMaximumAllowed_percent)));

					break;

				#endregion HeatingHwPctGC

				#region CoolingPreHeatDesTemp

				case OperatingConditionName.CoolingPreHeatDesTemp:

					if (!fs.UnitOptions.Has_ElectricPreheat)
						break;

					// The desired preheat leaving temperature must be at least the heating outside
					// air dry bulb, and it must not exceed a fixed constant. It is gated on
					// electric preheat only.
					var min11 = heatingOC.OutsideAirStreamPoint.DryBulb;
					var max11 = dao.GetConstant(ConstantName.ElectricPreheatDesiredLAT_Maximum_F);

					results.Add(ValidationResult.Minimum($"{b}.{name}", min11, value, $"The desired preheat leaving air temperature of {value.FormatValue_F()} is below the outside air value of {min11.FormatValue_F()}.\n\nPlease raise your desired preheat leaving temperature or lower your outside air temperatures.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max11, value, $"The desired preheat leaving air temperature of {value.FormatValue_F()} is above the maximum of {max11.FormatValue_F()}.\n\nPlease lower your desired preheat leaving air temperature.", name));

					break;

				#endregion CoolingPreHeatDesTemp

				#region CoolingSST

				case OperatingConditionName.CoolingSST:

					// The suction temperature range applies only to condensing-unit-only or DX air
					// handler units.
					if (!fs.UnitOptions.Has_CondensingUnitOnly && !fs.UnitOptions.Has_DXAirHandler)
						break;

					var min12 = l.SuctionTemperatureMin;
					var max12 = l.SuctionTemperatureMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min12, value, $"The suction temperature of {value.FormatValue_F()} is below the minimum of {min12.FormatValue_F()}", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max12, value, $"The suction temperature of {value.FormatValue_F()} is above the maximum of {max12.FormatValue_F()}.", name));

					break;

				#endregion CoolingSST

				#region CoolingCWes & HeatingCWes

				// The cooling condenser flow is gated on the water source heat pump option, the
				// heating one on the water-cooled condenser option. Both use the same gpm limit
				// pair.
				case OperatingConditionName.CoolingCWes:

					if (!fs.UnitOptions.Has_WaterSourceHeatPump)
						break;

					var min13 = l.WaterHXGPMMin;
					var max13 = l.WaterHXGPMMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min13, value, $"The water cooled condenser fluid flow rate of {value.FormatValue_gpm()} is below the minimum of {min13.FormatValue_gpm()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max13, value, $"The water cooled condenser fluid flow rate of {value.FormatValue_gpm()} is above the maximum of {max13.FormatValue_gpm()}.", name));

					break;

				case OperatingConditionName.HeatingCWes:

					if (!fs.UnitOptions.Has_WaterCooledCond)
						break;

					var min14 = l.WaterHXGPMMin;
					var max14 = l.WaterHXGPMMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min14, value, $"The water cooled condenser fluid flow rate of {value.FormatValue_gpm()} is below the minimum of {min14.FormatValue_gpm()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max14, value, $"The water cooled condenser fluid flow rate of {value.FormatValue_gpm()} is above the maximum of {max14.FormatValue_gpm()}.", name));

					break;
				#endregion CoolingCWes & HeatingCWes

				#region CoolingCWEWT

				case OperatingConditionName.CoolingCWEWT:

					if (!fs.UnitOptions.Has_WaterCooledCond)
						break;

					// The cooling condenser entering water temperature is gated on the
					// water-cooled condenser option and uses the cooling limit pair from l.
					var min15 = l.WaterHXCoolingEWTMin;

					var max15 = l.WaterHXCoolingEWTMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min15, value, $"The condenser entering water temperature of {value.FormatValue_F()} is below the minimum of {min15.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max15, value, $"The condenser entering water temperature of {value.FormatValue_F()} is above the maximum of {max15.FormatValue_F()}.", name));

					break;

				#endregion CoolingCWEWT

				#region HeatingCWEWT

				case OperatingConditionName.HeatingCWEWT:

					if (!fs.UnitOptions.Has_WaterSourceHeatPump)
						break;

					// Adds two minimum checks, one against the model heating limit and one against
					// the rounded-up freezing point of the cooling condenser fluid plus a
					// differential. A low value can fail both. min16 is reused for the second
					// limit after the first pair is added.
					var min16 = l.WaterHXHeatingEWTMin;
					var max16 = l.WaterHXHeatingEWTMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min16, value, $"The condenser entering water temperature of {value.FormatValue_F()} in heating is below the minimum of {min16.FormatValue_F()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max16, value, $"The condenser entering water temperature of {value.FormatValue_F()} in heating is above the maximum of {max16.FormatValue_F()}.", name));

					var min16_a = dao.GetConstant(ConstantName.WaterLoopFreezeDifferential_dF);
					var freeze5 = GetFreezingTemperature_F(coolingOC.WaterCondenserFluidStreamPoint.FluidPoint);

					min16 = freeze5 + min16_a;
					results.Add(ValidationResult.Minimum($"{b}.{name}", min16.Value, value, $"The condenser entering water temperature of {value.FormatValue_F()} in heating is below the minimum of {min16.FormatValue_F()}.", name));

					break;

				#endregion HeatingCWEWT

				#region HeatingWSHPOADB

				case OperatingConditionName.HeatingWSHPOADB:

					if (!fs.UnitOptions.Has_WaterSourceHeatPump)
						break;

					// The minimum mixed air dry bulb in heating is a constant plus the rounded-up
					// freezing point of the cooling condenser fluid. For example, 5 + 27 gives 32.
					// The value is the heating mixed air dry bulb from GetValue.
					var min17 = dao.GetConstant(ConstantName.WaterSource_MinimumOAT_F);
					var min17_a = GetFreezingTemperature_F(coolingOC.WaterCondenserFluidStreamPoint.FluidPoint);

					var freeze6 = min17 + min17_a;

					results.Add(ValidationResult.Minimum($"{b}.{name}", freeze6, value, $"When selecting a water source heat pump unit, " +
						$"the fluid freeze point must be at least {min17.FormatValue_dF()} below the air dry bulb temperature entering the indoor " +
						$"coil in heating mode. The mixed air temperature of {value.FormatValue_F()} is below the minimum of {freeze6.FormatValue_F()}. Adjust the unit " +
						$"by either changing the operating conditions, adding anti-freeze, and/or adding options such as energy recovery or electric preheat to raise the air dry bulb " +
						$"temperature entering the indoor coil.", name));

					break;

				#endregion HeatingWSHPOADB

				#region HeatingCWPctGC

				case OperatingConditionName.HeatingCWPctGC:

					if (!fs.UnitOptions.Has_WaterCooledCond)
						break;

					// The condenser glycol check reads the fluid type from the cooling condition,
					// even though the name is a heating one.
					if (coolingOC.WaterCondenserFluidStreamPoint.FluidPoint.FluidType == FluidType.Water)
					{
						results.AddRange(ValidateGlycolPercents(name, value, 0, 0));
						break;
					}

					results.AddRange(ValidateGlycolPercents(name, value, dao.GetConstant(ConstantName.WaterLoopGlycolMinimumAllowed_percent), dao.GetConstant(ConstantName.WaterLoopGlycolMaximumAllowed_percent)));

					break;

				#endregion HeatingCWPctGC

				#region CoolingSpPressGage & HeatingSpPressGage

				case OperatingConditionName.CoolingSpPressGage:

					if (!fs.UnitOptions.Has_SteamHeat)
						break;

					// Cooling and heating steam pressures share one min/max constant pair but are
					// gated on different options, steam heat and steam preheat.
					var min18 = dao.GetConstant(ConstantName.Steam_Minimum_psi);
					var max18 = dao.GetConstant(ConstantName.Steam_Maxmimum_psi);

					results.Add(ValidationResult.Minimum($"{b}.{name}", min18, value, $"The steam heat pressure of {value.FormatValue_psi()} is below the minimum of {min18.FormatValue_psi()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max18, value, $"The steam heat pressure of {value.FormatValue_psi()} is above the maximum of {max18.FormatValue_psi()}.", name));

					break;

				case OperatingConditionName.HeatingSpPressGage:

					if (!fs.UnitOptions.Has_SteamPreheat)
						break;

					var min19 = dao.GetConstant(ConstantName.Steam_Minimum_psi);
					var max19 = dao.GetConstant(ConstantName.Steam_Maxmimum_psi);

					results.Add(ValidationResult.Minimum($"{b}.{name}", min19, value, $"The steam heat pressure of {value.FormatValue_psi()} is below the minimum of {min19.FormatValue_psi()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max19, value, $"The steam heat pressure of {value.FormatValue_psi()} is above the maximum of {max19.FormatValue_psi()}.", name));

					break;

				#endregion CoolingSpPressGage & HeatingSpPressGage

				#region CoolingRABypassPercent & CoolingMABypassPercent

				case OperatingConditionName.CoolingRABypassPercent:	// AKA returnAirBypassPercent

					if (!fs.UnitOptions.Has_RABypass)
						break;

					// The return air bypass percent must lie between a fixed zero and a constant
					// maximum.
					var max20 = dao.GetConstant(ConstantName.ReturnAirBypassMax_percent);

					results.Add(ValidationResult.Minimum($"{b}.{name}", 0, value, $"The return air bypass percent of {value.FormatValue_percent()} is below the minimum of {0d.FormatValue_percent()}.", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max20, value, $"The return air bypass percent of {value.FormatValue_percent()} is above the maximum of {max20.FormatValue_percent()}.", name));

					break;

				case OperatingConditionName.CoolingMABypassPercent:	// AKA mixedAirBypassPercent

					// A null mixed air point skips the check, because the first test below
					// multiplies by its flow.
					if (!fs.UnitOptions.Has_MABypass || coolingOC.MixedAirStreamPoint == null)
						break;

					var min21 = l.MixedAirCoolingCFMMin;

					// The first test checks the flow that still reaches the coil rather than the
					// percent: (100 - percent) / 100 times the cooling mixed standard flow. For
					// example, 25% of 4000 leaves 0.75 × 4000 = 3000, which is compared with the
					// model minimum. The second test only keeps the percent non-negative; no
					// maximum percent is applied.
					results.Add(ValidationResult.Minimum($"{b}.{name}", min21, (100 - value) / 100 * coolingOC.MixedAirStreamPoint.StandardVolumetricFlowRate, $"The mixed air bypass percent of {value.FormatValue_percent()} does not allow for enough mixed air to enter the cooling coil. The minimum airflow for this unit is {min21.FormatValue_CFM()}.", name));
					results.Add(ValidationResult.Minimum($"{b}.{name}", 0, value, $"The mixed air bypass percent of {value.FormatValue_percent()} is below the minimum of {0d.FormatValue_percent()}.", name));

					break;

				#endregion CoolingRABypassPercent & CoolingMABypassPercent

				#region CoolingChillerLoopFlowRate & CoolingChillerEWT

				case OperatingConditionName.CoolingChillerLoopFlowRate:

					if (!fs.UnitOptions.Has_Chiller)
						break;

					// The chiller checks are tagged None rather than with their input name, like
					// the glycol checks.
					var min22 = l.ChillerFlowRateMin;
					var max22 = l.ChillerFlowRateMax;

					results.Add(ValidationResult.Minimum($"{b}.{name}", min22, value, $"The chiller fluid flow rate of {value.FormatValue_gpm()} is below the minimum of {min22.FormatValue_gpm()}.", OperatingConditionName.None));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max22, value, $"The chiller fluid flow rate of {value.FormatValue_gpm()} is above the maximum of {max22.FormatValue_gpm()}.", OperatingConditionName.None));

					break;

				case OperatingConditionName.CoolingChillerEWT:

					if (!fs.UnitOptions.Has_Chiller)
						break;

					// The minimum chiller entering temperature is a differential plus the
					// rounded-up freezing point of the cooling chiller fluid; the maximum is a
					// constant.
					var min23_a = dao.GetConstant(ConstantName.ChillerFreezeDifferential_dF);
					var freeze7 = GetFreezingTemperature_F(coolingOC.ChillerFluidStreamPoint.FluidPoint);
					var min23 = min23_a + freeze7;
					var max23 = dao.GetConstant(ConstantName.ChillerEWTMax_F);

					results.Add(ValidationResult.Minimum($"{b}.{name}", min23, value, $"The chiller entering water temperature of {value.FormatValue_F()} is below the minimum of {min23.FormatValue_F()}", OperatingConditionName.None));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max23, value, $"The chiller entering water temperature of {value.FormatValue_F()} is above the maximum of {max23.FormatValue_F()}", OperatingConditionName.None));

					break;

				#endregion CoolingChillerLoopFlowRate & CoolingChillerEWT

				#region SuctionLineLoss

				case OperatingConditionName.CoolingSuctionLineLoss:

					// The suction line loss range is checked for every unit, with no option gate,
					// using two constants read as plain doubles.
					double min25 = dao.GetConstant(ConstantName.SuctionLineTemperatureLossMin_dF);
					double max25 = dao.GetConstant(ConstantName.SuctionLineTemperatureLossMax_dF);
					results.Add(ValidationResult.Minimum($"{b}.{name}", min25, value, $"The line loss temperature value of {value.FormatValue_dF()} is below the minimum of {min25.FormatValue_dF()}", name));
					results.Add(ValidationResult.Maximum($"{b}.{name}", max25, value, $"The line loss temperature value of {value.FormatValue_dF()} is above the maximum of {max25.FormatValue_dF()}.", name));

					break;
				#endregion SuctionLineLoss

				#region NoTest

				// These names are recognised but add no results; they must stay listed so the
				// default case does not throw for them.
				case OperatingConditionName.CoolingMATACFM:
				case OperatingConditionName.HeatingMATACFM:
				case OperatingConditionName.CoolingMixedDb:
				case OperatingConditionName.HeatingMixedDb:
				case OperatingConditionName.CoolingHeatDesTemp:
				case OperatingConditionName.CoolingElecReheatDesTemp:
				case OperatingConditionName.CoolingHwrDesTemp:
				case OperatingConditionName.CoolingBhwrDesTemp:
					break;

				#endregion NoTest

				default:
					// Names handled by GetValue but missing here reach this case, so the two
					// switches must be kept in step.
					throw new NotImplementedException($"Missing {nameof(OperatingConditionName)} case ({name}) in {b}");
			}

			// Results whose status is Skipped are logged as warnings but still returned with the
			// others.
			foreach (var r in results.Where(r => r.Status == ValidationEnum.Skipped))
			{
				LoggingHelper.LogWarning(config.Logger, r.Message);
			}

			return results;
		}

		/// <summary>
		/// Looks up the pre-stage definitions for the refrigerant-to-water exchanger and returns a
		/// one-element list with the maximum flow check.
		/// </summary>
		internal static List<ValidationResult> ValidateRefrigerantToWaterHeatExchangerPrePerformance(IHeatExchangerWaterToRefrigerant hx, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Pre, ValidationComponent.RefrigerantToWaterHeatExchanger);
			results.Add(ValidateMaximumFlowRateRefrigerantToWaterHeatExchanger(hx, validations));

			return results;
		}
		/// <summary>
		/// Runs only for heat pumps: the outside air dry bulb is compared with the HeatingOADB_Min
		/// definition. The result is recast as a Configuration check. A failure is downgraded to a
		/// Warning when a limit was found, so it does not block.
		/// </summary>
		internal static List<ValidationResult> ValidateRefrigerantPackageAirToAirPrePerformance(DxPackageAc packageAirToAir, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();

			if (fs.UnitOptions.Has_HeatPump)
			{
				var validations = dao.GetValidation(fs, ValidationStage.Pre, ValidationComponent.RefrigerantPackageAirToAir);
				var heatingOACheck = GetConstant(validations, ValidationCode.HeatingOADB_Min);
				var test = ValidationResult.Minimum(
					nameof(ValidateRefrigerantPackageAirToAirPrePerformance),
					heatingOACheck,
					packageAirToAir.OutsideAirPoint.DryBulb_F,
					$"The ambient temperature ({packageAirToAir.OutsideAirPoint.DryBulb_F.FormatValue_F()}) is below the minimum of {heatingOACheck.FormatValue_F()} for heat pump operation.",
					OperatingConditionName.None);
				test.ValidationType = ValidationType.Configuration;
				if (test.IsFail && heatingOACheck != null)
					test.Status = ValidationEnum.Warning;
				results.Add(test);
			}

			return results;
		}

		/// <summary>
		/// The heating-versus-cooling airflow comparison runs only under the E4 methodology. The
		/// total airflow checks always run, and their results follow it.
		/// </summary>
		internal static List<ValidationResult> CompareOperatingConditionModes(FeatureString fs, OperatingCondition heating, OperatingCondition cooling, PerformanceDAO dao, PerformanceConfiguration config)
		{
			var validationResults = new List<ValidationResult>();

			if (config.UseE4AirFlowMethodology)
				validationResults.Add(ValidateHeatingAirflows(cooling, heating, fs));

			validationResults.AddRange(ValidateTotalAirflow(cooling, heating, fs, config));

			return validationResults;
		}

		/// <summary>
		/// Collects the pre-performance unit checks in a fixed order, each gated on a unit option.
		/// Return air bypass comes first, then the direct-fire preheat group, outside air
		/// psychrometrics, cooling coil entering temperature, supply fan airflow limits with mixed
		/// air psychrometrics, and return air psychrometrics. The outside air point is checked when
		/// the unit has outside air or an air-cooled condenser, since either one exposes it.
		/// </summary>
		internal static List<ValidationResult> ValidateUnitPrePerformance(FeatureString fs, OperatingCondition oc, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();

			var validations = dao.GetValidation(fs, ValidationStage.Pre, ValidationComponent.Unit);

			if (fs.UnitOptions.Has_RABypass)
				results.Add(ValidateReturnAirBypassCFM(oc, fs));

			if (fs.UnitOptions.Has_RecirculatingDirectFirePreheat)
			{
				results.Add(ValidateMinimumOutsideAirPercentageDirectFirePreheat(oc, validations, fs));
				results.Add(ValidateMinimumReturnAirTemperatureDirectFirePreheat(oc, validations, fs));
				results.Add(ValidateMaximumReturnAirTemperatureDirectFirePreheat(oc, validations, fs));
			}

			if (fs.UnitOptions.Has_OutsideAir || fs.UnitOptions.Has_AirCooledCond)
			{

				results.Add(ValidatePsychrometricPoint(oc.OutsideAirStreamPoint, oc.Altitude, "outside air"));
			}

			if (fs.UnitOptions.Has_CoolingCoil)
			{
				results.Add(ValidateUnitMaximumEnteringAirTemperature(oc, validations));
			}

			if (fs.UnitOptions.Has_SAFan)
			{
				results.Add(ValidateUnitMaximumAirflow(oc, validations, fs));
				results.Add(ValidateUnitMinimumAirflow(oc, validations, fs));
				results.Add(ValidatePsychrometricPoint(oc.MixedAirStreamPoint, oc.Altitude, "mixed air"));
			}

			if (fs.UnitOptions.Has_ReturnAir)
			{
				results.Add(ValidatePsychrometricPoint(oc.ReturnAirStreamPoint, oc.Altitude, "return air"));
			}

			return results;
		}
		/// <summary>
		/// The temperature rise bounds are checked only when the heater runs at positive capacity.
		/// The discharge temperature is always checked. The air velocity check needs the Has_R454B
		/// option and a heater that is not an electric outside air preheater. An OptionalPass
		/// notice is added when main heat serves as reheat.
		/// </summary>
		internal static List<ValidationResult> ValidateHeaterPostPerformance(Heater heater, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.Heater);

			if (heater.CapacityOperating > 0)
			{
				results.Add(ValidationResult.Minimum("Heater minimum temperature rise",
					heater.TemperatureRiseLimitMinimum_dF,
					heater.TemperatureRise_dF,
					$"The heater temperature rise of {heater.TemperatureRise_dF.FormatValue_dF()} is below the minimum value of " 
					+ $"{heater.TemperatureRiseLimitMinimum_dF.FormatValue_dF()}."));

				results.Add(ValidationResult.Maximum("Heater maximum temperature rise",
					heater.TemperatureRiseLimitMaximum_dF,
					heater.TemperatureRise_dF,
					$"The heater temperature rise of {heater.TemperatureRise_dF.FormatValue_dF()} exceeds the maximum value of "
					+ $"{heater.TemperatureRiseLimitMaximum_dF.FormatValue_dF()}."));
			}
			results.Add(ValidateMaximumDischargeTemperature(heater, validations));
			// Exempt the electric module from the velocity check if it's an outside air preheater
			var isExemptFromVelocityCheck = heater is HeaterElectric && heater.IsOutsideAirPreheater;

			if (fs.UnitOptions.Has_R454B && !isExemptFromVelocityCheck)
			{
				var openingArea = heater.OpeningArea_ft2;

				// If the heater is a direct fired gas heater, calculate the opening area based on the burner profile area
				if (heater is HeaterGasDirectMaxon heaterGasDirectMaxon)
				{
					// Convert from in2 to ft2
					openingArea = heaterGasDirectMaxon.BurnerProfileArea_in2 * 0.006944444444444444;
				}
				else
				{
					// If the opening area is unset (99999), use the outside air opening
					if (openingArea == 99999)
					{
						// Get the outside air opening height and width
						var opening = dao.GetOpenings(OpeningType.OutsideAir, fs).First();
						// First throws if no outside-air opening is returned. Height times width
						// in square inches is converted to square feet, so a 24 by 36 inch opening
						// gives 864 in², which is 6 ft².
						openingArea = UnitConversions.ConvertUnits(opening.Height_in * opening.Width_in, Units.SQ_IN, Units.SQ_FT, UnitType.Area);
					}
				}

				var velocityMin_fpm = dao.GetConstant(ConstantName.HeatExchangerAirVelocityMin_fpm);

				// The velocity is the entering airflow divided by the opening area, compared with
				// a constant minimum.
				results.Add(ValidateMinimumHeaterAirVelocity(heater, openingArea, velocityMin_fpm));
			}

			if (fs.UnitOptions.Has_MainHeatAsReheat)
			{
				string message = "ASHRAE 90.1 does not permit this type of simultaneous heating and cooling. Verify the unit configuration meets requirements outlined by ASHRAE 90.1 and all local codes and regulations.";
				// This is an OptionalPass carrying a notice, not a failure, so it does not stop
				// the selection.
				results.Add(ValidationResult.OptionalPass(message));
			}

			return results;
		}
		/// <summary>
		/// Returns one result: an OptionalPass notice when the user's heater had to be replaced by
		/// a default, otherwise a Pass.
		/// </summary>
		internal static List<ValidationResult> ValidateHeaterModulePostPerformance(bool didUserSelectedHeaterChange)
		{
			var results = new List<ValidationResult>();

			if (didUserSelectedHeaterChange)
			{
				results.Add(ValidationResult.OptionalPass("User selected heater is no longer valid due to feature option or unit condition changes.\r\n" +
					"A valid default heater has been selected. Verify heater meets design conditions."));
			}
			else
			{
				results.Add(ValidationResult.Pass("User selected heater did not change and is still valid."));
			}

			return results;
		}

		/// <summary>
		/// Wraps the single energy recovery temperature check in a list for callers that expect
		/// lists.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateEnergyRecovery(EnergyRecoveryVentilator erc)
		{
			var results = new List<ValidationResult>(1)
			{
				EnergyRecoveryTemperatureCheck(erc)
			};

			return results;
		}

		/// <summary>
		/// Selects every envelope whose speed range contains the compressor's operating modulation.
		/// Each range edge is inclusive within Mathematics.IsClose, so at 45 both a 30–60 and a
		/// 45–90 envelope apply. Each selected envelope is tested, and the single result with the
		/// lowest Status value in the enum's order is returned. It throws when no envelopes are
		/// given or none covers the operating speed.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateCompressor(Compressor compressor, List<ValidationCompressorEnvelope> envelopes, UnitOperationMode operatingMode)
		{
			if (envelopes == null || envelopes.Count == 0)
				throw new DataNullException($"Compressor validation envelope group contained no valid envelopes for compressor {compressor.ErrorModel}.");

			var validations = new List<ValidationResult>(envelopes.Count);

			foreach (var envelope in envelopes)
			{
				// The point list is deserialized from the envelope's JSON text on first use and
				// stored back on the envelope, so later calls with the same object skip the parse.
				if (envelope.DataPoints == null)
					envelope.DataPoints = JsonConvert.DeserializeObject<List<Point2D>>(envelope.Dataset);

				if ((envelope.MinSpeed <= compressor.ModulationValueOperating || Mathematics.IsClose(envelope.MinSpeed, compressor.ModulationValueOperating))
					&& (envelope.MaxSpeed >= compressor.ModulationValueOperating || Mathematics.IsClose(envelope.MaxSpeed, compressor.ModulationValueOperating)))
				{
					validations.Add(IsCompressorTemperaturesWithinOperatingEnvelope(compressor, envelope.DataPoints, operatingMode));
				}
			}

			if (validations.Count == 0)
				throw new DataNullException($"Compressor validation envelope group contained no valid envelopes for compressor {compressor.ErrorModel} operating at {compressor.ModulationValueOperating} {compressor.ModulationUnits}");

			// OrderBy is stable, so among results with equal Status the one from the earliest
			// matching envelope is kept.
			var firstValidation = validations.OrderBy(r => r.Status).First();
			var results = new List<ValidationResult>(1)
			{
				firstValidation
			};

			return results;
		}

		/// <summary>
		/// Both overloads forward to the envelope-list version using the envelopes carried by the
		/// compressor itself.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateCompressor(Compressor compressor, PerformanceDAO dao, UnitOperationMode mode) => PostComponentPerformanceValidateCompressor(compressor, compressor.Envelopes, mode);

		internal static List<ValidationResult> PostComponentPerformanceValidateInjectionCompressor(CompressorVaporInjectionMode compressor, PerformanceDAO dao, UnitOperationMode mode, CompressorInjectionState state) => PostComponentPerformanceValidateCompressor(compressor, compressor.Envelopes, mode);

		/// <summary>
		/// Compares the compressor's leaving refrigerant temperature with a fixed limit of 220. A
		/// value at or above the limit fails, so exactly 220 fails. A null temperature compares
		/// false and takes the pass branch.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateDischargeTemperature(CompressorVaporInjection compressor, UnitOperationMode mode)
		{
			var results = new List<ValidationResult>();
			double? temp_f = compressor.Leaving.RefrigerationStreamPointNew.Temperature_F;
			double maxValue = 220;

			if (temp_f >= maxValue)
			{
				results.Add(new ValidationResult()
				{
					Status = ValidationEnum.Fail,
					OperatingMode = mode,
					Message = $"Compressor discharge temperature " +
					$"{temp_f.FormatValue_F()} is above the max value of {maxValue.FormatValue_F()} in {mode} mode.",
				});
			}
			else
			{
				results.Add(new ValidationResult()
				{
					Status = ValidationEnum.Pass,
					OperatingMode = mode,
					Message = $"Compressor discharge temperature " +
					$"{temp_f.FormatValue_F()} is below the max value of {maxValue.FormatValue_F()} in {mode} mode.",
				});
			}
			return results;
		}

		/// <summary>
		/// Looks up the post-stage definitions for refrigerant-to-air exchangers and returns the
		/// maximum and then minimum face velocity checks, labelled with the given coil type.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(IHeatExchangerAirToRefrigerant hx, FeatureString fs, PerformanceDAO dao, CoilType type)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.RefrigerantToAirHeatExchanger);

			results.Add(ValidateMaximumAirVelocity(hx, validations, type));
			results.Add(ValidateMinimumAirVelocity(hx, validations, type));

			return results;
		}

		/// <summary>
		/// The hot water coil gets air and fluid velocity checks plus a leaving fluid temperature
		/// check. The chilled water version below omits the temperature check.
		/// </summary>
		internal static List<ValidationResult> ValidateAirToHotWaterHeatExchangerPostPerformance(IHeatExchangerAirToWater hx, FeatureString fs, PerformanceDAO dao, CoilType type)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.AirToHotWaterHeatExchanger);
			results.Add(ValidateMaximumAirVelocity(hx, validations, type));
			results.Add(ValidateMinimumAirVelocity(hx, validations, type));
			results.Add(ValidateMaximumFluidVelocity(hx, validations, type));
			results.Add(ValidateMinimumFluidVelocity(hx, validations, type));
			results.Add(ValidateMinimumFluidTemperature(hx, validations, fs, dao));

			return results;
		}
		internal static List<ValidationResult> ValidateAirToChilledWaterHeatExchangerPostPerformance(IHeatExchangerAirToWater hx, FeatureString fs, PerformanceDAO dao, CoilType type)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.AirToChilledWaterHeatExchanger);
			results.Add(ValidateMaximumAirVelocity(hx, validations, type));
			results.Add(ValidateMinimumAirVelocity(hx, validations, type));
			results.Add(ValidateMaximumFluidVelocity(hx, validations, type));
			results.Add(ValidateMinimumFluidVelocity(hx, validations, type));

			return results;
		}
		internal static List<ValidationResult> ValidateAirToSteamHeatExchangerPostPerformance(IHeatExchangerAirToWater hx, FeatureString fs, PerformanceDAO dao, CoilType type)
		{
			var results = new List<ValidationResult>();
			// The steam coil reads the hot water exchanger's definitions and checks only air face
			// velocity.
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.AirToHotWaterHeatExchanger);
			results.Add(ValidateMaximumAirVelocity(hx, validations, type));
			results.Add(ValidateMinimumAirVelocity(hx, validations, type));

			return results;
		}

		/// <summary>
		/// Whether the first indoor exchanger is a condenser decides how the whole indoor list is
		/// checked. As a condenser, the face velocity of the first exchanger is checked along with
		/// condenser temperature bounds, where the minimum is only an OptionalPass. Otherwise,
		/// evaporator velocity and suction temperature bounds are checked. The outdoor list is
		/// handled the same way by its first element, and compressor checks come last. Indexing [0]
		/// throws on an empty exchanger list.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateRefrigerationPackageAirToAir(DxPackageAc package, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.RefrigerantPackageAirToAir);

			var indoorHeatExchangers = package.IndoorHeatExchangers.ConvertAll(x => (IHeatExchangerRefrigerant)x);

			if (package.IndoorHeatExchangers[0].IsCondenser)
			{
				results.AddRange(PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(package.IndoorHeatExchangers.First(), fs, dao, CoilType.Condenser));
				results.Add(ValidateMaximumCondenserTemperature(indoorHeatExchangers, validations));
				results.Add(ValidateMinimumCondenserTemperature(indoorHeatExchangers, validations, true));
			}
			else
			{
				results.AddRange(PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(package.IndoorHeatExchangers.First(), fs, dao, CoilType.Evaporator));
				results.AddRange(ValidateMaximumSaturatedSuctionTemperature(indoorHeatExchangers, validations));
				results.AddRange(ValidateMinimumSaturatedSuctionTemperature(indoorHeatExchangers, validations));
			}
			var outdoorHeatExchangers = package.OutdoorHeatExchangers.ConvertAll(x => (IHeatExchangerRefrigerant)x);

			if (package.OutdoorHeatExchangers[0].IsCondenser)
			{
				results.Add(ValidateMaximumCondenserTemperature(outdoorHeatExchangers, validations));
				results.Add(ValidateMinimumCondenserTemperature(outdoorHeatExchangers, validations));
			}
			else
			{
				results.AddRange(ValidateMaximumSaturatedSuctionTemperature(outdoorHeatExchangers, validations));
			}

			results.AddRange(RunCompressorPostPerformanceValidation(fs, dao, package.Compressors));

			return results;
		}

		/// <summary>
		/// The air-cooled condensing unit checks only the outdoor exchangers, chosen as condenser
		/// or evaporator by the first one, followed by its compressors.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateCondensingUnitAirCooled(DxCondenserAc package, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.RefrigerantPackageAirToAir);

			var outdoorHeatExchangers = package.OutdoorHeatExchangers.ConvertAll(x => (IHeatExchangerRefrigerant)x);

			if (package.OutdoorHeatExchangers[0].IsCondenser)
			{
				results.Add(ValidateMaximumCondenserTemperature(outdoorHeatExchangers, validations));
				results.Add(ValidateMinimumCondenserTemperature(outdoorHeatExchangers, validations));
			}
			else
			{
				results.AddRange(ValidateMaximumSaturatedSuctionTemperature(outdoorHeatExchangers, validations));
			}

			results.AddRange(RunCompressorPostPerformanceValidation(fs, dao, package.Compressors));

			return results;
		}

		/// <summary>
		/// Like the air-cooled unit, but it also checks the minimum suction and leaving fluid
		/// temperatures against each water-cooled exchanger's fluid freezing point.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateCondensingUnitWaterCooled(DxCondenserWc package, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.RefrigerantPackageAirToAir);

			var outdoorHeatExchangers = package.OutdoorHeatExchangers.ConvertAll(hx => (IHeatExchangerRefrigerant)hx);

			if (package.OutdoorHeatExchangers[0].IsCondenser)
			{
				results.Add(ValidateMaximumCondenserTemperature(outdoorHeatExchangers, validations));
				results.Add(ValidateMinimumCondenserTemperature(outdoorHeatExchangers, validations));
			}
			else
			{
				results.AddRange(ValidateMaximumSaturatedSuctionTemperature(outdoorHeatExchangers, validations));
			}

			var heatExchangers = package.OutdoorHeatExchangers;
			results.Add(ValidateMinimumSaturatedSuctionTemperatureWaterCooled(heatExchangers, validations));
			results.Add(ValidateMinimumLeavingFluidTemperatureWaterCooled(heatExchangers, validations));

			results.AddRange(RunCompressorPostPerformanceValidation(fs, dao, package.Compressors));

			return results;
		}

		/// <summary>
		/// The compressor checks run first here, so their results precede the exchanger results,
		/// unlike the other package methods.
		/// </summary>
		internal static List<ValidationResult> PostComponentPerformanceValidateRefrigerationPackageAirToWater(IRefrigerationPackageAirToWater package, FeatureString fs, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();
			var validations = dao.GetValidation(fs, ValidationStage.Post, ValidationComponent.RefrigerantPackageAirToAir);
			results.AddRange(RunCompressorPostPerformanceValidation(fs, dao, package.Compressors));

			var indoorHeatExchangers = package.IndoorHeatExchangers.ConvertAll(hx => (IHeatExchangerRefrigerant)hx);

			if (package.IndoorHeatExchangers[0].IsCondenser)
			{
				results.Add(ValidateMaximumCondenserTemperature(indoorHeatExchangers, validations));
				results.Add(ValidateMinimumCondenserTemperature(indoorHeatExchangers, validations, true));
			}
			else
			{
				results.AddRange(ValidateMaximumSaturatedSuctionTemperature(indoorHeatExchangers, validations));
				results.AddRange(ValidateMinimumSaturatedSuctionTemperature(indoorHeatExchangers, validations));
			}

			var outdoorHeatExchangers = package.OutdoorHeatExchangers.ConvertAll(hx => (IHeatExchangerRefrigerant)hx);

			if (package.OutdoorHeatExchangers[0].IsCondenser)
			{
				results.Add(ValidateMaximumCondenserTemperature(outdoorHeatExchangers, validations));
				results.Add(ValidateMinimumCondenserTemperature(outdoorHeatExchangers, validations));
			}
			else
			{
				results.AddRange(ValidateMaximumSaturatedSuctionTemperature(outdoorHeatExchangers, validations));
			}

			var heatExchangers = package.OutdoorHeatExchangers;
			results.Add(ValidateMinimumSaturatedSuctionTemperatureWaterCooled(heatExchangers, validations));
			results.Add(ValidateMinimumLeavingFluidTemperatureWaterCooled(heatExchangers, validations));

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateDamper()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateChillerBarrel()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateOpening()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateFloodedBarrelDetailedModel()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateFinAndTubeWaterHeatExchanger(IHeatExchangerAirToWater hx, PerformanceDAO dao)
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateSoundAttenuatorBank()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateRefrigerantToWaterHeatExchanger(IHeatExchangerWaterToRefrigerant hx, FeatureString fs)
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateFanAssembly()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		internal static List<ValidationResult> PostComponentPerformanceValidateFan()
		{
			var results = new List<ValidationResult>();

			return results;
		}

		/// <summary>
		/// Compares the entering water flow with a fixed zero through MinimumOrEqual. The message
		/// states that a flow at or below zero is reported, so a zero flow is flagged as well as a
		/// negative one. The result is tagged None.
		/// </summary>
		internal static List<ValidationResult> PreComponentPerformanceValidateFinAndTubeWaterHeatExchanger(IHeatExchangerAirToWater hx, PerformanceDAO dao)
		{
			double min25 = 0;
			double max25 = hx.WaterEntering.VolumetricFlowRateGallonsPerMinute;
			string b = nameof(PreComponentPerformanceValidateFinAndTubeWaterHeatExchanger);
			string b2 = $"The fluid volumetric flow rate of {max25.FormatValue_gpm()} is at or below the minimum of {0d.FormatValue_gpm()}.";
			return
			[
				ValidationResult.MinimumOrEqual(b, min25, max25, b2, OperatingConditionName.None)
			];
		}

		/// <summary>
		/// Each compressor runs its own post-performance validation, and the results are
		/// concatenated in list order.
		/// </summary>
		internal static List<ValidationResult> RunCompressorPostPerformanceValidation(FeatureString fs, PerformanceDAO dao, List<Compressor> compressors)
		{
			List<ValidationResult> results = [];
			foreach (var co in compressors)
			{
				results.AddRange(co.RunPostComponentPerformanceValidation(fs, dao));
			}

			return results;
		}

		/// <summary>
		/// Tests the operating point, with saturated suction on the x axis and saturated discharge
		/// on the y axis, against the envelope polygon. This overload takes calculation DataPoints;
		/// the next takes Point2D.
		/// </summary>
		internal static ValidationResult IsCompressorTemperaturesWithinOperatingEnvelope(Compressor compressor, List<Calculation.Math.DataPoint> envelope, UnitOperationMode operatingMode)
		{
			var inside = Calculation.Math.MathFunctions.IsPointWithinBoundaries(
				new DataPoint(compressor.SaturatedSuctionTemp_F, compressor.SaturatedDischargeTemp_F), envelope
			);

			return CreateCompressorEnvelopeValidation(compressor, inside, operatingMode);
		}

		internal static ValidationResult IsCompressorTemperaturesWithinOperatingEnvelope(Compressor compressor, List<Point2D> envelope, UnitOperationMode operatingMode)
		{
			var inside = Calculation.Math.MathFunctions.IsPointWithinBoundaries(
				new Point2D(compressor.SaturatedSuctionTemp_F, compressor.SaturatedDischargeTemp_F), envelope
			);

			return CreateCompressorEnvelopeValidation(compressor, inside, operatingMode);
		}

		/// <summary>
		/// Inside the envelope is a Pass. Outside it is a Warning in heating mode and a Fail in any
		/// other mode, with the failure message asking the user to adjust the operating point.
		/// </summary>
		internal static ValidationResult CreateCompressorEnvelopeValidation(Compressor compressor, bool isWithinEnvelope, UnitOperationMode operatingMode)
		{
			var result = new ValidationResult()
			{
				Title = "Compressor operating envelope",
				ValidationType = ValidationType.Performance
			};

			if (isWithinEnvelope)
			{
				result.Status = ValidationEnum.Pass;
				result.Message = $"Compressor operating point is within the operating envelope in {operatingMode} mode.";
			}
			else if (operatingMode == UnitOperationMode.Heating)
			{
				result.Status = ValidationEnum.Warning;
				result.Message = $"The operating point (SST = {compressor.SaturatedSuctionTemp_F.FormatValue_F()}, "
					+ $"SDT = {compressor.SaturatedDischargeTemp_F.FormatValue_F()}) for compressor {compressor.ErrorModel} is outside acceptable limits in {operatingMode} mode.";
			}
			else
			{
				result.Status = ValidationEnum.Fail;
				result.Message = $"The operating point (SST = {compressor.SaturatedSuctionTemp_F.FormatValue_F()}, "
					+ $"SDT = {compressor.SaturatedDischargeTemp_F.FormatValue_F()}) for compressor {compressor.ErrorModel} is outside acceptable limits in {operatingMode} mode. "
					+ $"Please adjust the unit operating point to continue.";
			}

			return result;
		}

		/// <summary>
		/// Fails if any of the four dry bulbs, entering or leaving on either air stream, is
		/// strictly above 125. For example, 126 fails and 125 passes.
		/// </summary>
		internal static ValidationResult EnergyRecoveryTemperatureCheck(EnergyRecoveryVentilator erv)
		{
			var temperatures = new[] {
					erv.AirStream1Entering.DryBulb_F,
					erv.AirStream1Leaving.DryBulb_F,
					erv.AirStream2Entering.DryBulb_F,
					erv.AirStream2Leaving.DryBulb_F
				};

			var max_F = 125;

			if (temperatures.Any(t => t > max_F))
				return ValidationResult.Fail($"Be sure the energy recovery ventilator is not exposed to temperatures above {((double)max_F).FormatValue_F()}.");
			else
				return ValidationResult.Pass(nameof(EnergyRecoveryTemperatureCheck));
		}

		/// <summary>
		/// A null limit compares false, so a heater without a discharge limit passes.
		/// </summary>
		internal static ValidationResult ValidateMaximumDischargeTemperature(Heater heater, List<ValidationDefinition> validationConstants)
		{
			var maxValue = GetConstant(validationConstants, ValidationCode.Heater_Discharge_Temp_Air_Max);

			if (heater.AirStreamLeaving.DryBulb_F > maxValue)
				return ValidationResult.Fail($"The heater discharge temperature of {heater.AirStreamLeaving.DryBulb_F.FormatValue_F()} " +
					$"exceeds the maximum value of {maxValue.FormatValue_F()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumDischargeTemperature));
		}

		/// <summary>
		/// Divides entering SCFM by the opening area in square feet to get feet per minute. For
		/// example, 3000 CFM through 6 ft² gives 500 fpm, which is compared with the minimum.
		/// </summary>
		internal static ValidationResult ValidateMinimumHeaterAirVelocity(Heater heater, double openingArea_ft2, double velocityMin_fpm)
		{
			var velocity = heater.AirStreamEntering.Airflow_SCFMa / openingArea_ft2;

			if (velocity < velocityMin_fpm)
				return ValidationResult.Fail($"The heater velocity of {velocity.FormatValue_fpm()} is below the minimum value of {velocityMin_fpm.FormatValue_fpm()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumHeaterAirVelocity));
		}

		/// <summary>
		/// nameof(heatExchanger) yields the literal parameter name, so the message always reads
		/// "heatExchanger heat exchanger". A null limit passes.
		/// </summary>
		internal static ValidationResult ValidateMaximumFlowRateRefrigerantToWaterHeatExchanger(IHeatExchangerWaterToRefrigerant heatExchanger, List<ValidationDefinition> validations)
		{
			var maxValue = GetConstant(validations, ValidationCode.WaterToRefrigerantHeatExchanger_MaxFR);

			var component = heatExchanger;
			var flowRate = component.WaterEntering.VolumetricFlowRateGallonsPerMinute;

			if (flowRate > maxValue)
				return ValidationResult.Fail($"The fluid flow rate for the {nameof(heatExchanger)} heat exchanger {flowRate.FormatValue_gpm()} is above the maximum value of {maxValue.FormatValue_gpm()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumFlowRateRefrigerantToWaterHeatExchanger) + " validation has passed");
		}

		internal static ValidationResult ValidateMinimumRefrigerantToWaterHeatExchangerFlowRate(IHeatExchangerWaterToRefrigerant heatExchanger, List<ValidationDefinition> validations)
		{
			var minValue = GetConstant(validations, ValidationCode.WaterToRefrigerantHeatExchanger_MinFR);

			var component = heatExchanger;
			var flowRate = component.WaterEntering.VolumetricFlowRateGallonsPerMinute;

			// The failure branch is reached only when the lifted comparison was true, which
			// requires a non-null limit, so reading minValue.Value there cannot throw.
			if (flowRate < minValue)
				return ValidationResult.Fail($"The fluid flow rate for the {nameof(heatExchanger)} heat exchanger {flowRate.FormatValue_gpm()} is below the minimum value of {minValue.Value.FormatValue_gpm()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumRefrigerantToWaterHeatExchangerFlowRate) + " validation has passed");
		}

		/// <summary>
		/// The coil type is cast to the platform's CoilType to look up its description. A missing
		/// minimum is itself a Fail typed as a face velocity minimum check, rather than a pass.
		/// </summary>
		internal static ValidationResult ValidateMinimumAirVelocity(IHeatExchangerAir refrigerantToAirHeatExchanger, List<ValidationDefinition> validations, CoilType coilType)
		{
			var minValue = GetConstant(validations, ValidationCode.AirToRefrigerantHeatExchanger_MinVel);
			var velocityAirSide = refrigerantToAirHeatExchanger.VelocityAirSide_ftMIN;
			var type = CoilTypeDescriptions[(QUANOTO.Platform.CoilType)coilType];

			double result;
			if (minValue.HasValue)
				result = minValue.Value;
			else
				return new ValidationResult()
				{
					Status = ValidationEnum.Fail,
					Message = $"Could not find the minimum limit for the {type} coil air velocity.",
					ValidationType = ValidationType.HeatExchangerCoilFaceVelocityMinimum
				};

			if (velocityAirSide < result)
				return new ValidationResult()
				{
					Status = ValidationEnum.Fail,
					Message = $"The {type} coil face velocity of {velocityAirSide.FormatValue_fpm()} is below the minimum value of {result.FormatValue_fpm()}.",
					ValidationType = ValidationType.HeatExchangerCoilFaceVelocityMinimum
				};

			return ValidationResult.Pass(nameof(ValidateMinimumAirVelocity) + " validation has passed");
		}

		/// <summary>
		/// Same shape as the minimum check: a missing maximum is a Fail, and a face velocity
		/// strictly above it fails.
		/// </summary>
		internal static ValidationResult ValidateMaximumAirVelocity(IHeatExchangerAir refrigerantToAirHeatExchanger, List<ValidationDefinition> validations, CoilType coilType)
		{
			var maxValue = GetConstant(validations, ValidationCode.AirToRefrigerantHeatExchanger_MaxVel);
			var velocityAirSide = refrigerantToAirHeatExchanger.VelocityAirSide_ftMIN;
			var type = CoilTypeDescriptions[(QUANOTO.Platform.CoilType)coilType];

			double result;
			if (maxValue.HasValue)
				result = maxValue.Value;
			else
				return new ValidationResult()
				{
					Status = ValidationEnum.Fail,
					Message = $"Could not find the maximum limit for the {type} coil air velocity.",
					ValidationType = ValidationType.HeatExchangerCoilFaceVelocityMaximum
				};

			if (velocityAirSide > result)
				return new ValidationResult()
				{
					Status = ValidationEnum.Fail,
					Message = $"The {type} coil face velocity of {velocityAirSide.FormatValue_fpm()} exceeds the maximum value of {result.FormatValue_fpm()}.",
					ValidationType = ValidationType.HeatExchangerCoilFaceVelocityMaximum
				};

			return ValidationResult.Pass(nameof(ValidateMaximumAirVelocity) + " validation has passed");
		}

		/// <summary>
		/// The fluid-side velocity in feet per second is compared with the liquid exchanger
		/// minimum; a missing limit fails.
		/// </summary>
		internal static ValidationResult ValidateMinimumFluidVelocity(IHeatExchangerAirToWater heatExchanger, List<ValidationDefinition> validations, CoilType coilType)
		{
			var minValue = GetConstant(validations, ValidationCode.AirToLiquidHeatExchanger_MinVel);
			var velocityFluidSide = heatExchanger.VelocityWaterSide_ftSEC;
			var type = CoilTypeDescriptions[(QUANOTO.Platform.CoilType)coilType];

			double result;
			if (minValue.HasValue)
				result = minValue.Value;
			else
				return ValidationResult.Fail($"Could not find the minimum limit for the {type} coil fluid velocity.");

			if (velocityFluidSide < result)
				return ValidationResult.Fail($"The {type} heat exchanger fluid velocity of {velocityFluidSide.FormatValue_fps()} is below the minimum value of {result.FormatValue_fps()}.");

			return ValidationResult.Pass(nameof(ValidateMinimumFluidVelocity) + " validation has passed");
		}

		/// <summary>
		/// The leaving fluid temperature must stay above its own freezing point plus the hot water
		/// differential constant. A value equal to the limit fails; for example, a freeze point of
		/// 20 and a differential of 10 reject a leaving temperature of 30.
		/// </summary>
		internal static ValidationResult ValidateMinimumFluidTemperature(IHeatExchangerAirToWater coil, List<ValidationDefinition> validations, FeatureString fs, PerformanceDAO dao)
		{
			var freeze = coil.WaterLeaving.FreezingTemperature;
			var wlt = coil.WaterLeaving.Temperature;

			var diff = dao.GetConstant(ConstantName.HotWaterHeatEWTMin_dF);

			var min27 = freeze + diff;

			if (wlt <= min27)
				return ValidationResult.Fail($"The leaving fluid temperature of {wlt.FormatValue_F()} is below the limit of {min27.FormatValue_F()}. Please raise the entering fluid temperature or adjust the airflow to the heat exchanger.");

			return ValidationResult.Pass(nameof(ValidateMinimumFluidTemperature) + " validation has passed");
		}

		/// <summary>
		/// The fluid-side counterpart of the maximum air velocity check; a missing limit fails.
		/// </summary>
		internal static ValidationResult ValidateMaximumFluidVelocity(IHeatExchangerAirToWater heatExchanger, List<ValidationDefinition> validations, CoilType coilType)
		{
			var maxValue = GetConstant(validations, ValidationCode.AirToLiquidHeatExchanger_MaxVel);
			var velocityFluidSide = heatExchanger.VelocityWaterSide_ftSEC;
			var type = CoilTypeDescriptions[(QUANOTO.Platform.CoilType)coilType];

			double result;
			if (maxValue.HasValue)
				result = maxValue.Value;
			else
				return ValidationResult.Fail($"Could not find the maximum limit for the {type} coil fluid velocity.");

			if (velocityFluidSide > result)
				return ValidationResult.Fail($"The {type} heat exchanger fluid velocity of {velocityFluidSide.FormatValue_fps()} is above the maximum value of {result.FormatValue_fps()}.");

			return ValidationResult.Pass(nameof(ValidateMaximumFluidVelocity) + " validation has passed");
		}

		/// <summary>
		/// Adds one result per refrigerant circuit that is on, in each active non-condensing
		/// exchanger, each tagged with its system id so failures can be traced to a circuit. With
		/// no such circuit, a single Skipped result is returned. A null maximum compares false and
		/// passes every circuit.
		/// </summary>
		internal static List<ValidationResult> ValidateMaximumSaturatedSuctionTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<ValidationDefinition> validations)
		{
			var maxValue = GetConstant(validations, ValidationCode.SaturatedSuctionTemperature_Maximum);

			var results = new List<ValidationResult>();

			foreach (var component in heatExchangers.Where(hx => hx.IsComponentActive && !hx.IsCondenser))
			{
				foreach (var refrigerationCircuit in component.RefrigerationCircuits)
				{
					if (refrigerationCircuit.IsSystemOn)
					{
						var sat = refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature;

						if (sat > maxValue)
							results.Add(new ValidationResult()
							{
								Status = ValidationEnum.Fail,
								Message = $"The saturated suction temperature of {sat.FormatValue_F()} exceeds the maximum value of {maxValue.FormatValue_F()}.",
								DebugInfo = new() { { LoggingHelper.LogKeys.SystemID.ToString(), refrigerationCircuit.SystemId } }
							});
						else
							results.Add(new ValidationResult()
							{
								Status = ValidationEnum.Pass,
								Message = nameof(ValidateMaximumSaturatedSuctionTemperature),
								DebugInfo = new() { { LoggingHelper.LogKeys.SystemID.ToString(), refrigerationCircuit.SystemId } }
							});
					}
				}
			}

			if (results.Count == 0)
				results.Add(ValidationResult.Skipped(nameof(ValidateMaximumSaturatedSuctionTemperature)));

			return results;
		}

		/// <summary>
		/// The minimum counterpart of the method above, with every result typed as
		/// SaturatedSuctionTemperatureMin so callers can find it.
		/// </summary>
		internal static List<ValidationResult> ValidateMinimumSaturatedSuctionTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<ValidationDefinition> validations)
		{
			var minValue = GetConstant(validations, ValidationCode.SaturatedSuctionTemperature_Minimum);

			var results = new List<ValidationResult>();

			foreach (var component in heatExchangers.Where(hx => hx.IsComponentActive && !hx.IsCondenser))
			{
				foreach (var refrigerationCircuit in component.RefrigerationCircuits)
				{
					if (refrigerationCircuit.IsSystemOn)
					{
						var sat = refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature;

						if (sat < minValue)
							results.Add(new ValidationResult()
							{
								Status = ValidationEnum.Fail,
								Message = $"The saturated suction temperature of {sat.FormatValue_F()} is below the minimum value of {minValue.FormatValue_F()}.",
								ValidationType = ValidationType.SaturatedSuctionTemperatureMin,
								DebugInfo = new() { { LoggingHelper.LogKeys.SystemID.ToString(), refrigerationCircuit.SystemId } }
							});
						else
							results.Add(new ValidationResult()
							{
								Status = ValidationEnum.Pass,
								Message = nameof(ValidateMinimumSaturatedSuctionTemperature),
								ValidationType = ValidationType.SaturatedSuctionTemperatureMin,
								DebugInfo = new() { { LoggingHelper.LogKeys.SystemID.ToString(), refrigerationCircuit.SystemId } }
							});
					}
				}
			}

			if (results.Count == 0)
				results.Add(new ValidationResult()
				{
					Status = ValidationEnum.Skipped,
					Message = nameof(ValidateMinimumSaturatedSuctionTemperature),
					ValidationType = ValidationType.SaturatedSuctionTemperatureMin
				});

			return results;
		}

		/// <summary>
		/// Returns at the first circuit above the maximum, so only one failure is reported. Unlike
		/// the suction checks, circuits are not filtered on IsSystemOn. Skipped is returned when no
		/// active condenser has circuits.
		/// </summary>
		internal static ValidationResult ValidateMaximumCondenserTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<ValidationDefinition> validations)
		{
			var maxValue = GetConstant(validations, ValidationCode.CondenserTemperature_Maximum);

			// Every circuit of every active condenser is checked.
			var anyChecked = false;
			foreach (var component in heatExchangers.Where(hx => hx.IsComponentActive && hx.IsCondenser))
			{
				foreach (var refrigerationCircuit in component.RefrigerationCircuits)
				{
					var lat = refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature;

					if (lat > maxValue)
						return ValidationResult.Fail($"The condenser temperature of {lat.FormatValue_F()} exceeds the maximum value of {maxValue.FormatValue_F()}.");
					anyChecked = true;
				}
			}

			if (anyChecked)
				return ValidationResult.Pass(nameof(ValidateMaximumCondenserTemperature) + " validation has passed");

			return ValidationResult.Skipped(nameof(ValidateMaximumCondenserTemperature) + " validation was skipped");
		}

		/// <summary>
		/// Stops at the first circuit below the minimum. With useOptionalPass, it reports an
		/// OptionalPass instead of a Fail, which the indoor package checks use. Every result
		/// carries the validation code as its title.
		/// </summary>
		internal static ValidationResult ValidateMinimumCondenserTemperature(List<IHeatExchangerRefrigerant> heatExchangers, List<ValidationDefinition> validations, bool useOptionalPass = false)
		{
			var cec = ValidationCode.CondenserTemperature_Minimum;
			var minValue = GetConstant(validations, cec);
			var anyChecked = false;

			foreach (var component in heatExchangers.Where(hx => hx.IsComponentActive && hx.IsCondenser))
			{
				foreach (var refrigerationCircuit in component.RefrigerationCircuits)
				{
					var sat = refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature;

					if (sat < minValue)
					{
						if (useOptionalPass)
							return ValidationResult.OptionalPass($"The condensing temperature of {sat.FormatValue_F()} is below the limits of {minValue.FormatValue_F()}.", cec.ToString());
						else
							return ValidationResult.Fail($"The condenser temperature of {sat.FormatValue_F()} is below the minimum value of {minValue.FormatValue_F()}.", cec.ToString());
					}
					anyChecked = true;
				}
			}

			if (anyChecked)
				return ValidationResult.Pass(nameof(ValidateMinimumCondenserTemperature) + " validation has passed", cec.ToString());

			return ValidationResult.Skipped(nameof(ValidateMinimumCondenserTemperature) + " validation was skipped", cec.ToString());
		}

		internal static ValidationResult ValidateMinimumSaturatedSuctionTemperatureWaterCooled(List<IHeatExchangerWaterToRefrigerant> heatExchangers, List<ValidationDefinition> validations)
		{
			var cec = ValidationCode.Cooling_Default_SST_Minimum_WaterCooled_dF;
			// The offset defaults to 5 °F above the leaving fluid freezing point when the constant
			// is missing; every circuit is checked.
			var sstOffset = GetConstant(validations, cec).GetValueOrDefault(5);
			var anyChecked = false;

			foreach (var component in heatExchangers.Where(hx => hx.IsComponentActive))
			{
				foreach (var refrigerationCircuit in component.RefrigerationCircuits)
				{
					// The saturation temperature of each circuit's entering refrigerant is
					// compared with that exchanger's leaving fluid freeze point plus the offset.
					// For example, 20 + 5 = 25, so a saturation temperature of 24 fails.
					var sat = refrigerationCircuit.Entering.RefrigerationStreamPoint.SaturationTemperature;

					var minValue = component.WaterLeaving.FreezingTemperature + sstOffset;

					if (sat < minValue)
						return ValidationResult.Fail($"The saturated suction temperature of {sat.FormatValue_F()} is below the minimum of {minValue.FormatValue_F()}.");
					anyChecked = true;
				}
			}

			if (anyChecked)
				return ValidationResult.Pass(nameof(ValidateMinimumSaturatedSuctionTemperatureWaterCooled) + " validation has passed");

			return ValidationResult.Skipped(nameof(ValidateMinimumSaturatedSuctionTemperatureWaterCooled) + " validation was skipped");
		}

		internal static ValidationResult ValidateMinimumLeavingFluidTemperatureWaterCooled(List<IHeatExchangerWaterToRefrigerant> heatExchangers, List<ValidationDefinition> validations)
		{
			var cec = ValidationCode.Cooling_LAT_Minimum_WaterCooled_dF;
			// The same default offset of 5 is used when the leaving-temperature constant is
			// missing, added to each exchanger's own leaving fluid freezing point.
			var sstOffset = GetConstant(validations, cec).GetValueOrDefault(5);

			// Every active exchanger is checked.
			var anyChecked = false;
			foreach (var component in heatExchangers.Where(hx => hx.IsComponentActive))
			{
				var temp = component.WaterLeaving.Temperature;

				var minValue = component.WaterLeaving.FreezingTemperature + sstOffset;

				if (temp < minValue)
					return ValidationResult.Fail($"The leaving fluid temperature of {temp.FormatValue_F()} is below the minimum of {minValue.FormatValue_F()}.");
				anyChecked = true;
			}

			if (anyChecked)
				return ValidationResult.Pass(nameof(ValidateMinimumLeavingFluidTemperatureWaterCooled) + " validation has passed");

			return ValidationResult.Skipped(nameof(ValidateMinimumLeavingFluidTemperatureWaterCooled) + " validation was skipped");
		}

		/// <summary>
		/// Builds three minimum checks against a fixed zero: vertical rise, line length and elbow
		/// count. The elbow count is passed to the same builder as the lengths, and all three share
		/// one id.
		/// </summary>
		internal static List<ValidationResult> ValidateSplitSystemMinimums(RefrigerationPipingInput input)
		{
			var b = nameof(ValidateSplitSystemMinimums);

			const int min = 0;

			var min1_a = input.VerticalRise_ft;
			var min1_b = $"The vertical lift of {min1_a.FormatValue_ft()} is below the minimum vertical lift of {((double)min).FormatValue_ft()}. " +
				$"Vertical lift must be above {((double)min).FormatValue_ft()}.";

			var result1 = ValidationResult.Minimum(b, min, min1_a, min1_b);

			var min2_a = input.LineLength_ft;
			var min2_b = $"The line length of {min2_a.FormatValue_ft()} is below the minimum line length of {((double)min).FormatValue_ft()}. " +
				$"Line length must be above {((double)min).FormatValue_ft()}.";

			var result2 = ValidationResult.Minimum(b, min, min2_a, min2_b);


			var min3_a = input.LineElbowQty;
			var min3_b = $"The elbow quantity of {min3_a} is below the minimum elbow quantity of {min}. Elbow quantity must be above {min}.";

			var result3 = ValidationResult.Minimum(b, min, min3_a, min3_b);

			return [result1, result2, result3];
		}

		internal static ValidationResult ValidateMaximumSplitSystemLineLength(FeatureString fsAH, PerformanceDAO dao, RefrigerationPipingInput input)
		{
			var b = nameof(ValidateMaximumSplitSystemLineLength);

			// Heat pump and hot gas reheat units replace the general maximum line length with a
			// separate constant.
			var max2_a = dao.GetConstant(ConstantName.LineLengthRefrigerantPiping_Maximum_ft);

			if (fsAH.UnitOptions.Has_HeatPump || fsAH.UnitOptions.Has_HGReheat)
				max2_a = dao.GetConstant(ConstantName.LineLengthRefrigerantPiping_Maximum_HeatPump_ft);

			var max2_b = input.LineLength_ft;
			var max2_c = $"The line length of {max2_b.FormatValue_ft()} is above the maximum value of {max2_a.FormatValue_ft()}. Line length must be below {max2_a.FormatValue_ft()}.";

			return ValidationResult.Maximum(b, max2_a, max2_b, max2_c);
		}

		internal static ValidationResult ValidateMaximumSplitSystemVerticalLift(PerformanceDAO dao, RefrigerationPipingInput input)
		{
			var b = nameof(ValidateMaximumSplitSystemVerticalLift);

			var max2_a = dao.GetConstant(ConstantName.VerticalTube_Maximum_ft);
			var max2_b = input.VerticalRise_ft;
			var max2_c = $"The line length of {max2_b.FormatValue_ft()} is above the maximum value of {max2_a.FormatValue_ft()}. Line length must be below {max2_a.FormatValue_ft()}.";

			// The vertical rise is capped by a constant maximum for vertical tubing.
			return ValidationResult.Maximum(b, max2_a, max2_b, max2_c);
		}

		internal static ValidationResult ValidateSplitSystemVerticalLift(RefrigerationPipingInput input)
		{
			var b = nameof(ValidateSplitSystemVerticalLift);
			var max3_a = input.LineLength_ft;
			var max3_b = input.VerticalRise_ft;
			var max3_c = $"The vertical lift of {max3_b.FormatValue_ft()} is above the line length of {max3_a.FormatValue_ft()}. " +
				$"Vertical lift must be less than line length.";

			// The line length is the limit and the vertical rise is the value, so a 30 ft rise on
			// a 20 ft line is reported.
			return ValidationResult.Maximum(b, max3_a, max3_b, max3_c);
		}

		/// <summary>
		/// Always returns six results in a fixed order: the three minimums, then maximum length,
		/// maximum lift and lift against length. The indexing assumes ValidateSplitSystemMinimums
		/// returns at least three entries. The condensing unit feature string is not read; only the
		/// air handler one chooses the length limit.
		/// </summary>
		internal static List<ValidationResult> ValidateSplitSystemRefrigerantLineInputs(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, RefrigerationPipingInput input)
		{
			var results0 = ValidateSplitSystemMinimums(input);

			var results = new List<ValidationResult>(3 + results0.Count)
			{
				results0[0],
				results0[1],
				results0[2],
				ValidateMaximumSplitSystemLineLength(fsAH, dao, input),
				ValidateMaximumSplitSystemVerticalLift(dao, input),
				ValidateSplitSystemVerticalLift(input)
			};

			return results;
		}

		internal static ValidationResult ValidateMaximumEnteringTemperatureWaterCondenserCoolingMode(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			// The water condenser entering temperature in cooling must not exceed this definition;
			// a missing limit passes.
			var maxValue = GetConstant(validationConstants, ValidationCode.MaxEnteringWatercondenserTemperature_forCoolingMode_FA);

			if (oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature > maxValue)
				return ValidationResult.Fail($"The water cooled condenser entering temp of {oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature.FormatValue_F()} is above the maximum of {maxValue.FormatValue_F()}. Please modify the entering fluid temperature.");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumEnteringTemperatureWaterCondenserCoolingMode) + " validation passed");
		}

		internal static ValidationResult ValidateMinimumEnteringTemperatureWaterCondenserCoolingMode(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			var minValue = GetConstant(validationConstants, ValidationCode.MinEnteringWatercondenserTemperature_forCoolingMode_FA);

			if (oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature < minValue)
				return ValidationResult.Fail($"The water cooled condenser entering temp of {oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature.FormatValue_F()} is below the minimum of {minValue.FormatValue_F()}. Please modify the entering fluid temperature.");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumEnteringTemperatureWaterCondenserCoolingMode) + " validation passed");
		}

		internal static ValidationResult ValidateMinimumEnteringTemperatureCWCoil(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			var b = "Chilled Water Coil - Minimum Fluid Temperature";
			var c = ValidationCode.Chilled_Minimum_FluidTemp_Coil_dF;
			// A missing chilled water coil minimum falls back to 40. The check name string is
			// passed as the title of both outcomes.
			var min28 = GetConstant(validationConstants, c).GetValueOrDefault(40);
			var in28 = oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature;

			if (in28 < min28)
				return ValidationResult.Fail($"The water coil entering fluid temperature of {in28.FormatValue_F()} is below the minimum of {min28.FormatValue_F()}. Please modify the entering fluid temperature.", b);
			else
				return ValidationResult.Pass($"{nameof(ValidateMinimumEnteringTemperatureCWCoil)} validation passed", b);
		}

		internal static ValidationResult ValidateMinimumEnteringTemperatureWSECoil(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			var b = "Waterside Economizer Coil - Minimum Fluid Temperature";
			var c = ValidationCode.Chilled_Minimum_FluidTemp_Economizer_dF;
			// The waterside economizer coil uses its own code but the same fallback of 40 as the
			// chilled water coil.
			var min29 = GetConstant(validationConstants, c).GetValueOrDefault(40);
			var in29 = oc.WatersideEconomizerFluidStreamPoint.FluidPoint.Temperature;

			if (in29 < min29)
				return ValidationResult.Fail($"The waterside economizer coil entering fluid temperature of {in29.FormatValue_F()} is below the minimum of {min29.FormatValue_F()}. Please modify the entering fluid temperature.", b);
			else
				return ValidationResult.Pass($"{nameof(ValidateMinimumEnteringTemperatureWSECoil)} validation passed", b);
		}

		internal static ValidationResult ValidateMinimumEnteringTemperatureWaterCondenserHeatingMode(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			// The FluidPoint is rebuilt from fluid type and concentration only to read its
			// freezing point; the inline comment marks the 30 as ignored.
			var dau = new FluidPoint(
				oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType,
				oc.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration,
				FluidPointInputOption.VolumetricConcentrationAndGlycolType,
				30, // Temp is ignored 
				oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature
			);

			var freeze = dau.FreezingTemperature;
			// Nullable Value throws InvalidOperationException when the definition is missing, so
			// this check needs the constant. The minimum entering temperature is freeze plus that
			// offset.
			var minValue = GetConstant(validationConstants, ValidationCode.Cooling_LAT_Minimum_WaterCooled_dF).Value;

			if (oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature < (minValue + freeze))
				return ValidationResult.Fail($"The entering water temperature {oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature.FormatValue_F()} is less than the minimum of {(minValue + freeze).FormatValue_F()}. Please add glycol, increase the entering water temperature, or increase the water flow.");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumEnteringTemperatureWaterCondenserHeatingMode) + " validation passed");
		}

		internal static ValidationResult ValidateUnitMaximumEnteringAirTemperature(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			var maxValue = GetConstant(validationConstants, ValidationCode.MaxEnteringAirTemperature_forUnit);
			var name = "ValidateUnitMaximumEnteringAirTemperature";

			// A missing mixed air point or missing limit returns Skipped rather than a pass or a
			// failure.
			if (oc.MixedAirStreamPoint == null || !maxValue.HasValue)
				return ValidationResult.Skipped(name + " validation skipped");

			if (oc.MixedAirStreamPoint.DryBulb > maxValue)
				return ValidationResult.Fail($"The unit entering air temperature of {oc.MixedAirStreamPoint.DryBulb.FormatValue_F()} exceeds the maximum value of {maxValue.FormatValue_F()}.");
			else
				return ValidationResult.Pass(name + " validation passed");
		}

		internal static ValidationResult ValidateMinimumAmbientTemperature(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var c = ValidationCode.MinimumUnitAmbientTemperature_dF;

			var minValue = GetConstant(validationConstants, c);

			// A missing ambient limit is reported through OperatingConditionFailOrSkip with the
			// Fail option rather than silently passing.
			if (!minValue.HasValue)
				return ValidationResult.OperatingConditionFailOrSkip($"Constant '{c}' was not found.", OperatingConditionName.None, ValidationFailOrSkip.Fail);

			if (oc.OutsideAirStreamPoint.DryBulb < minValue)
				return ValidationResult.Fail($"The outdoor temperature {oc.OutsideAirStreamPoint.DryBulb.FormatValue_F()} is below the minimum ambient temperature of {minValue.FormatValue_F()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumAmbientTemperature) + " validation passed");
		}

		internal static ValidationResult ValidateMaximumAmbientTemperature(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var c = ValidationCode.MaximumUnitAmbientTemperature_dF;

			var maxValue = GetConstant(validationConstants, c);

			if (!maxValue.HasValue)
				return ValidationResult.OperatingConditionFailOrSkip($"Constant '{c}' was not found.", OperatingConditionName.None, ValidationFailOrSkip.Fail);

			if (oc.OutsideAirStreamPoint.DryBulb > maxValue)
				return ValidationResult.Fail($"The outdoor temperature {oc.OutsideAirStreamPoint.DryBulb.FormatValue_F()} is above the maximum ambient temperature of {maxValue.FormatValue_F()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumAmbientTemperature) + " validation passed");
		}

		internal static ValidationResult ValidateMinimumOutsideAirPercentageDirectFirePreheat(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var minValue = GetConstant(validationConstants, ValidationCode.MinOutsideAirPercent_dF_Direct_Preheat);

			// percentActual is outside air as a share of mixed air, and percentExpectedB is the
			// outside flow that share would need. For example, 1000 of 4000 SCFM is 25%; with a
			// 30% minimum, the message shows 1200 SCFM.
			var percentActual = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate / oc.MixedAirStreamPoint.StandardVolumetricFlowRate * 100d;
			var percentExpectedB = minValue / 100d * oc.MixedAirStreamPoint.StandardVolumetricFlowRate;

			if (percentActual < minValue)
				return ValidationResult.Fail($"The outside airflow percentage of {percentActual.FormatValue_percent()} is below the minimum outside airflow percentage of {minValue.FormatValue_percent()} (minimum outside airflow is {percentExpectedB.FormatValue_SCFM()}.)");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumOutsideAirPercentageDirectFirePreheat) + " validation passed");
		}

		internal static ValidationResult ValidateMinimumReturnAirTemperatureDirectFirePreheat(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var minValue = GetConstant(validationConstants, ValidationCode.Minimum_Return_Air_Temperature_dF);

			// The return air dry bulb lower bound for direct-fire preheat; a null limit passes.
			if (oc.ReturnAirStreamPoint.DryBulb < minValue)
				return ValidationResult.Fail($"The return air temperature {oc.ReturnAirStreamPoint.DryBulb.FormatValue_F()} is below the minimum return air temperature of {minValue.FormatValue_F()}");
			else
				return ValidationResult.Pass(nameof(ValidateMinimumReturnAirTemperatureDirectFirePreheat) + " validation passed");
		}

		internal static ValidationResult ValidateMaximumReturnAirTemperatureDirectFirePreheat(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var maxValue = GetConstant(validationConstants, ValidationCode.Maximum_Return_Air_Temperature_dF);

			if (oc.ReturnAirStreamPoint.DryBulb > maxValue)
				return ValidationResult.Fail($"The return air temperature {oc.ReturnAirStreamPoint.DryBulb.FormatValue_F()} is above the maximum return air temperature of {maxValue.FormatValue_F()}");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumReturnAirTemperatureDirectFirePreheat) + " validation passed");
		}

		internal static ValidationResult ValidateUnitMaximumAirflow(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var dc = ValidationCode.MaximumAirflowForUnit_SCFM;

			var maxValue = GetConstant(validationConstants, dc);

			// A missing unit maximum is reported as a failure. An exceeding mixed flow builds its
			// Fail result directly, giving only the limit in the message.
			if (!maxValue.HasValue)
				return ValidationResult.OperatingConditionFailOrSkip($"Constant '{dc}' was not found.", OperatingConditionName.None, ValidationFailOrSkip.Fail);

			if (oc.MixedAirStreamPoint.StandardVolumetricFlowRate > maxValue)
				return new()
				{
					Status = ValidationEnum.Fail,
					Message = $"The maximum airflow for this unit is {maxValue.FormatValue_SCFM()}. Please modify the entering airflow."
				};
			else
				return ValidationResult.Pass(nameof(ValidateUnitMaximumAirflow) + " validation passed");
		}

		internal static ValidationResult ValidateUnitMinimumAirflow(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var ec = ValidationCode.MinimumAirflowForUnit_SCFM;

			var minValue = GetConstant(validationConstants, ec);

			// The minimum counterpart: a missing limit fails, and a mixed standard flow below the
			// limit fails.
			if (!minValue.HasValue)
				return ValidationResult.OperatingConditionFailOrSkip($"Constant '{ec}' was not found.", OperatingConditionName.None, ValidationFailOrSkip.Fail);

			if (oc.MixedAirStreamPoint.StandardVolumetricFlowRate < minValue)
				return ValidationResult.Fail($"The minimum airflow for this unit is {minValue.FormatValue_SCFM()}. Please modify the entering airflow.");
			else
				return ValidationResult.Pass(nameof(ValidateUnitMinimumAirflow) + " validation passed");
		}

		/// <summary>
		/// Heating outside, mixed and return flows must each not exceed the cooling flow. Both
		/// sides are floored first, so 4000.7 against 4000.2 compares as 4000 against 4000 and
		/// passes. All three comparisons run, and their messages are joined into a single Fail.
		/// </summary>
		internal static ValidationResult ValidateHeatingAirflows(OperatingCondition coolingOC, OperatingCondition heatingOC, FeatureString fs)
		{
			bool isOaSafe = true, isRaSafe = true, isMatSafe = true;

			var sb = new StringBuilder();

			var hoaFlow = Math.Floor(heatingOC.OutsideAirStreamPoint.StandardVolumetricFlowRate);
			var coaFlow = Math.Floor(coolingOC.OutsideAirStreamPoint.StandardVolumetricFlowRate);

			if (hoaFlow > coaFlow)
			{
				isOaSafe = false;
				sb.AppendLine($"The heating mode outside air airflow ({hoaFlow.FormatValue_SCFM()}) cannot be greater than the cooling mode airflow ({coaFlow.FormatValue_SCFM()}).");
			}

			hoaFlow = Math.Floor(heatingOC.MixedAirStreamPoint.StandardVolumetricFlowRate);
			coaFlow = Math.Floor(coolingOC.MixedAirStreamPoint.StandardVolumetricFlowRate);

			if (hoaFlow > coaFlow)
			{
				isMatSafe = false;
				sb.AppendLine($"The heating mode mixed air airflow ({hoaFlow.FormatValue_SCFM()}) cannot be greater than the cooling mode airflow ({coaFlow.FormatValue_SCFM()}).");
			}

			hoaFlow = Math.Floor(heatingOC.ReturnAirStreamPoint.StandardVolumetricFlowRate);
			coaFlow = Math.Floor(coolingOC.ReturnAirStreamPoint.StandardVolumetricFlowRate);

			if (hoaFlow > coaFlow)
			{
				isRaSafe = false;
				sb.AppendLine($"The heating mode return air airflow ({hoaFlow.FormatValue_SCFM()}) cannot be greater than the cooling mode airflow ({coaFlow.FormatValue_SCFM()}).");
			}

			if (!isOaSafe || !isRaSafe || !isMatSafe)
			{
				sb.AppendLine("Please adjust the airflows accordingly.");

				return ValidationResult.Fail(sb.ToString(), "Validate heating airflows");
			}
			else
				return ValidationResult.Pass(nameof(ValidateHeatingAirflows) + " validation passed");
		}

		/// <summary>
		/// Compares the module's entering air dry bulb with the pre-stage unit definition. A
		/// failure throws ExceedsOperatingLimitsException carrying the message instead of being
		/// returned. A missing definition returns a Pass. The two overloads below repeat this for
		/// the other module types.
		/// </summary>
		internal static ValidationResult ValidateMaximumEnteringAirTemperatureIndoorCoil(ModuleDxPackageAc module, FeatureString fs, PerformanceDAO dao)
		{
			var validationCode = ValidationCode.MaxEnteringAirTemperature_for_IndoorCoil_FA;

			var funcName = nameof(ValidateMaximumEnteringAirTemperatureIndoorCoil);
			var validation = dao.GetValidation(fs, ValidationStage.Pre, ValidationComponent.Unit, validationCode);

			if (validation is not null)
			{
				var maxValue = validation.Value;
				var enteringDryBulb = module.Entering.AirStreamPoint.DryBulb_F;
				var message = $"The entering indoor coil temperature of {enteringDryBulb.FormatValue_F()} is above the maximum value of {maxValue.FormatValue_F()}.";

				var result = ValidationResult.Maximum(funcName, maxValue, enteringDryBulb, message);

				if (result.Status == ValidationEnum.Fail)
					throw new ExceedsOperatingLimitsException(fs, result.Message);

				return result;
			}
			else
				return ValidationResult.Pass(funcName + " validation passed");
		}

		internal static ValidationResult ValidateMaximumEnteringAirTemperatureIndoorCoil(ModuleDxPackageWc module, FeatureString fs, PerformanceDAO dao)
		{
			var validationCode = ValidationCode.MaxEnteringAirTemperature_for_IndoorCoil_FA;

			var funcName = nameof(ValidateMaximumEnteringAirTemperatureIndoorCoil);
			var validation = dao.GetValidation(fs, ValidationStage.Pre, ValidationComponent.Unit, validationCode);

			if (validation is not null)
			{
				var maxValue = validation.Value;
				var enteringDryBulb = module.Entering.AirStreamPoint.DryBulb_F;
				var message = $"The entering indoor coil temperature of {enteringDryBulb.FormatValue_F()} is above the maximum value of {maxValue.FormatValue_F()}.";

				var result = ValidationResult.Maximum(funcName, maxValue, enteringDryBulb, message);

				if (result.Status == ValidationEnum.Fail)
					throw new ExceedsOperatingLimitsException(fs, result.Message);

				return result;
			}
			else
				return ValidationResult.Pass(funcName + " validation passed");
		}

		internal static ValidationResult ValidateMaximumEnteringAirTemperatureIndoorCoil(ModuleWaterCoil module, FeatureString fs, PerformanceDAO dao)
		{
			var validationCode = ValidationCode.MaxEnteringAirTemperature_for_IndoorCoil_FA;

			var funcName = nameof(ValidateMaximumEnteringAirTemperatureIndoorCoil);
			var validation = dao.GetValidation(fs, ValidationStage.Pre, ValidationComponent.Unit, validationCode);

			if (validation is not null)
			{
				var maxValue = validation.Value;
				var enteringDryBulb = module.Entering.AirStreamPoint.DryBulb_F;
				var message = $"The entering indoor coil temperature of {enteringDryBulb.FormatValue_F()} is above the maximum value of {maxValue.FormatValue_F()}.";

				var result = ValidationResult.Maximum(funcName, maxValue, enteringDryBulb, message);

				if (result.Status == ValidationEnum.Fail)
					throw new ExceedsOperatingLimitsException(fs, result.Message);

				return result;
			}
			else
				return ValidationResult.Pass(funcName + " validation passed");
		}

		/// <summary>
		/// The mixed air dry bulb in heating must be above the condenser fluid's freezing point
		/// plus a fixed margin of 5. A value equal to freeze plus 5 fails. When the check is met,
		/// it still returns a Warning carrying guidance text, never a Pass.
		/// </summary>
		internal static ValidationResult ValidateWaterSourceHeatPumpMinimumEnteringAirTemperature(OperatingCondition oc, List<ValidationDefinition> validationConstants)
		{
			// Add freezing point of the fluid to the water temperature
			var dau = new FluidPoint(
				oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType,
				oc.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration,
				FluidPointInputOption.VolumetricConcentrationAndGlycolType,
				30, // Temp is ignored 
				oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature
			);

			var freeze = dau.FreezingTemperature;
			var freezeDiff = 5;

			if (oc.MixedAirStreamPoint.DryBulb <= (freeze + freezeDiff))
				return ValidationResult.Fail($"When selecting a water source heat pump unit, " +
					$"the dry bulb air temperature entering the indoor coil {oc.MixedAirStreamPoint.DryBulb.FormatValue_F()}, in heating mode, " +
					$"must be at least {(freeze + freezeDiff).FormatValue_F()} to prevent difficulties in operating the unit. Adjust the unit " +
					$"by changing the operating conditions " +
					$"or adding options such as energy recovery and/or electric preheat to raise the dry bulb air temperature entering the indoor " +
					$"coil.");
			else
				return ValidationResult.Warning($"The minimum temperature to the indoor coil in heating mode is {(freeze + freezeDiff).FormatValue_F()}. This temperature is " +
					$"based on the outdoor dry bulb temperature, indoor airflow, water to refrigerant heat exchanger entering water " +
					$"temperature, and water to refrigerant heat exchanger water flow rate. If actual operating conditions are more extreme than those shown " +
					$"on the rating sheet, the unit may have difficulty operating." +
					$"\n\nQUANOTO strongly recommends that any equipment installed outdoors with water in any piping or heat exchangers be treated with sufficient " +
					$"propylene glycol to prevent any damage from freezing.");
		}

		/// <summary>
		/// Returns Skipped for a null point and fails a negative flow. If either temperature is
		/// NaN, the psychrometric tests are skipped and the point passes. Otherwise it fails a wet
		/// bulb above the dry bulb, then one below the wet bulb of a point at the same dry bulb
		/// with the relative humidity input at zero. Rounding both to three decimals keeps tiny
		/// floating-point differences from failing a point at that bound.
		/// </summary>
		internal static ValidationResult ValidatePsychrometricPoint(AirStreamPointInput air, int altitude, string airStreamName)
		{
			var name = $"{airStreamName} psychrometric check";

			if (air == null)
				return ValidationResult.Skipped($"The {airStreamName} psychrometric point is null.", name);

			if (air.StandardVolumetricFlowRate < 0)
				return ValidationResult.Fail($"The airflow for {airStreamName} cannot be a negative number ({air.StandardVolumetricFlowRate.FormatValue_CFM()})", name);

			if (!double.IsNaN(air.WetBulb) && !double.IsNaN(air.DryBulb))
			{
				if (air.WetBulb > air.DryBulb)
					return ValidationResult.Fail($"The {airStreamName} wet bulb ({air.WetBulb.FormatValue_F()}) cannot be higher than the dry bulb ({air.DryBulb.FormatValue_F()}).", name);

				var a = new PsychrometricPoint(PsychrometricInputs.RelativeHumidityAndDryBulb, air.DryBulb, 0, altitude);

				if (Math.Round(air.WetBulb, 3) < Math.Round(a.WetBulb_F, 3))
					return ValidationResult.Fail($"The {airStreamName} dry bulb ({air.DryBulb.FormatValue_F()}) and wet bulb ({air.WetBulb.FormatValue_F()}) is not a valid psychrometric point.", name);
			}

			return ValidationResult.Pass(nameof(ValidatePsychrometricPoint) + " validation passed", name);
		}

		internal static ValidationResult ValidateMinimumSteamPressure(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var minValue = GetConstant(validationConstants, ValidationCode.SelectedSteamHeatingCoilPressure_psi_Minimum);

			var functionName = "ValidateMinimumSteamPressure";
			var test = oc.SteamCoilPressureGauge_psi;
			// The steam pressure is checked against a minimum definition through the generic
			// Minimum builder, formatted as gauge pressure.
			var message = $"The steam pressure of {test.FormatValue_psig()} is below the minimum value of {minValue.FormatValue_psig()}.";

			return ValidationResult.Minimum(functionName, minValue, test, message);
		}

		internal static ValidationResult ValidateMaximumSteamPressure(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var maxValue = GetConstant(validationConstants, ValidationCode.SelectedSteamHeatingCoilPressure_psi_Maximum);

			var functionName = "ValidateMaximumSteamPressure";
			var test = oc.SteamCoilPressureGauge_psi;
			// The maximum counterpart, also reading SteamCoilPressureGauge_psi.
			var message = $"The steam pressure of {test.FormatValue_psig()} is above the maximum value of {maxValue.FormatValue_psig()}.";

			return ValidationResult.Maximum(functionName, maxValue, test, message);
		}

		internal static ValidationResult ValidateMinimumSuctionTemperature(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var vcode = ValidationCode.SaturatedSuctionTemperature_Minimum;

			var functionName = nameof(ValidateMinimumSuctionTemperature);
			var maxValue = GetConstant(validationConstants, vcode);

			// A missing minimum suction definition fails through OperatingConditionFailOrSkip; the
			// evaporator temperature is compared strictly below it.
			if (!maxValue.HasValue)
				return ValidationResult.OperatingConditionFailOrSkip($"Constant '{vcode}' was not found", OperatingConditionName.None, ValidationFailOrSkip.Fail);

			if (oc.SaturatedSuctionEvaporatorTemperature < maxValue)
				return ValidationResult.Fail($"The saturated evaporator temperature {oc.SaturatedSuctionEvaporatorTemperature.FormatValue_F()} is below the minimum value of {maxValue.FormatValue_F()}.");
			else
				return ValidationResult.Pass(functionName + " validation passed");
		}

		internal static ValidationResult ValidateMaximumSuctionTemperature(OperatingCondition oc, List<ValidationDefinition> validationConstants, FeatureString fs)
		{
			var vcode = ValidationCode.SaturatedSuctionTemperature_Maximum;

			var maxValue = GetConstant(validationConstants, vcode);

			// A missing maximum suction definition likewise fails; the evaporator temperature
			// fails strictly above it.
			if (!maxValue.HasValue)
				return ValidationResult.OperatingConditionFailOrSkip($"Constant '{vcode}' was not found", OperatingConditionName.None, ValidationFailOrSkip.Fail);

			if (oc.SaturatedSuctionEvaporatorTemperature > maxValue)
				return ValidationResult.Fail($"The saturated evaporator temperature {oc.SaturatedSuctionEvaporatorTemperature.FormatValue_F()} is above the maximum value of {maxValue.FormatValue_F()}.");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumSuctionTemperature) + " validation passed");
		}

		internal static ValidationResult ValidateMaximumPerCircuitRefrigerantCharge(ComplexRefrigerationChargeCircuits charges)
		{
			// A largest adjusted circuit charge at or above the allowable per-circuit charge
			// returns an OptionalPass asking for compliance, not a Fail. Null charges pass.
			if (charges != null && charges.Adjusted.LargestCharge_oz >= charges.MaxAllowablePerCircuitCharge_oz)
				return ValidationResult.OptionalPass($"The unit's nominal refrigerant charge has one or more circuits equal to or exceeding a charge of {charges.MaxAllowablePerCircuitCharge_oz.FormatValue_oz()}." +
					$"{Environment.NewLine}{Environment.NewLine}By proceeding, you agree to ensure the unit complies with all local codes and regulations prior to installation.");
			else
				return ValidationResult.Pass(nameof(ValidateMaximumPerCircuitRefrigerantCharge) + " check passed");
		}

		internal static ValidationResult ValidateReturnAirBypassCFM(OperatingCondition oc, FeatureString fs)
		{
			// Bypassed return flow is the return standard flow times the bypass fraction; bypass
			// plus outside air must not exceed the mixed flow. For example, 3000 × 0.2 = 600 plus
			// 1000 outside air is 1600, which passes against 4000 mixed.
			var rabypassCFM = oc.ReturnAirStreamPoint.StandardVolumetricFlowRate * oc.ReturnAirBypassFraction;
			var oaCFM = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate;
			var matCFM = oc.MixedAirStreamPoint.StandardVolumetricFlowRate;

			if ((rabypassCFM + oaCFM) > matCFM)
				return ValidationResult.Fail($"The return air bypass airflow of {rabypassCFM.FormatValue_CFM()} combined with the outside air airflow of {oaCFM.FormatValue_CFM()} is greater than mixed air airflow of {matCFM.FormatValue_CFM()}. Please adjust your unit conditions.");
			else
				return ValidationResult.Pass(nameof(ValidateReturnAirBypassCFM) + " validation passed");
		}

		internal static List<ValidationResult> ValidateTotalAirflow(OperatingCondition coolingOC, OperatingCondition heatingOC, FeatureString fs, PerformanceConfiguration config)
		{
			var validations = new List<ValidationResult>();

			AirStreamPoint
				mat_clg,
				oa_clg,
				ra_clg,
				mat_htg,
				oa_htg,
				ra_htg;

			// The E4 path feeds the standard flows in as standard flows, each at its stream's own state.
			if (config.UseE4AirFlowMethodology)
			{
				mat_clg = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, coolingOC.MixedAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, coolingOC.MixedAirStreamPoint.DryBulb, coolingOC.MixedAirStreamPoint.WetBulb, coolingOC.Altitude);
				oa_clg = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, coolingOC.OutsideAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, coolingOC.OutsideAirStreamPoint.DryBulb, coolingOC.OutsideAirStreamPoint.WetBulb, coolingOC.Altitude);
				ra_clg = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, coolingOC.ReturnAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, coolingOC.ReturnAirStreamPoint.DryBulb, coolingOC.ReturnAirStreamPoint.WetBulb, coolingOC.Altitude);

				mat_htg = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, heatingOC.MixedAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, heatingOC.MixedAirStreamPoint.DryBulb, heatingOC.MixedAirStreamPoint.WetBulb, heatingOC.Altitude);
				oa_htg = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, heatingOC.OutsideAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, heatingOC.OutsideAirStreamPoint.DryBulb, heatingOC.OutsideAirStreamPoint.WetBulb, heatingOC.Altitude);
				ra_htg = new AirStreamPoint(AirStreamPointFlowInput.ActualAt, heatingOC.ReturnAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, heatingOC.ReturnAirStreamPoint.DryBulb, heatingOC.ReturnAirStreamPoint.WetBulb, heatingOC.Altitude);

			}
			else
			{
				// Standard-at input is used only when the cooling condition is standard air and
				// the configuration asks for SCFM input at altitude. The heating expression below
				// reaches the same choice through a different path, so both modes use the same
				// flow input kind.
				var cDefaultFlow = (coolingOC.IsStandardAirInputs && config.UseScfmInputAtAltitude) ? AirStreamPointFlowInput.StandardAt : AirStreamPointFlowInput.ActualAt;

				// For mixed air, the non-E4 path uses the design air point. A NaN dry bulb or wet
				// bulb falls back to the fixed 80 and 67 here, and 10 and 9 for heating, so the
				// point can still be built.
				mat_clg = new AirStreamPoint(cDefaultFlow, coolingOC.DesignAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, double.IsNaN(coolingOC.DesignAirStreamPoint.DryBulb) ? 80 : coolingOC.DesignAirStreamPoint.DryBulb, double.IsNaN(coolingOC.DesignAirStreamPoint.WetBulb) ? 67 : coolingOC.DesignAirStreamPoint.WetBulb, coolingOC.Altitude);
				oa_clg = new AirStreamPoint(cDefaultFlow, coolingOC.OutsideAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, coolingOC.OutsideAirStreamPoint.DryBulb, coolingOC.OutsideAirStreamPoint.WetBulb, coolingOC.Altitude);
				ra_clg = new AirStreamPoint(cDefaultFlow, coolingOC.ReturnAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, coolingOC.ReturnAirStreamPoint.DryBulb, coolingOC.ReturnAirStreamPoint.WetBulb, coolingOC.Altitude);

				var hDefaultFlow = (!coolingOC.IsStandardAirInputs) ? AirStreamPointFlowInput.ActualAt : config.UseScfmInputAtAltitude ? AirStreamPointFlowInput.StandardAt : AirStreamPointFlowInput.ActualAt;

				mat_htg = new AirStreamPoint(hDefaultFlow, heatingOC.DesignAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, double.IsNaN(heatingOC.DesignAirStreamPoint.DryBulb) ? 10 : heatingOC.DesignAirStreamPoint.DryBulb, double.IsNaN(heatingOC.DesignAirStreamPoint.WetBulb) ? 9 : heatingOC.DesignAirStreamPoint.WetBulb, heatingOC.Altitude);
				oa_htg = new AirStreamPoint(hDefaultFlow, heatingOC.OutsideAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, heatingOC.OutsideAirStreamPoint.DryBulb, heatingOC.OutsideAirStreamPoint.WetBulb, heatingOC.Altitude);
				ra_htg = new AirStreamPoint(hDefaultFlow, heatingOC.ReturnAirStreamPoint.StandardVolumetricFlowRate, PsychrometricInputs.PressureAndDryAndWetBulb, heatingOC.ReturnAirStreamPoint.DryBulb, heatingOC.ReturnAirStreamPoint.WetBulb, heatingOC.Altitude);
			}

			// The cooling airflow results come first, then the heating ones. Each call gets its
			// mode's exhaust fan sizing option and standard-air flag.
			validations.AddRange(RooftopUnitBuilder.ValidateAirflows(mat_clg, oa_clg, ra_clg, coolingOC.OperatingMode, coolingOC.ExhaustFanSizingOption, coolingOC.IsStandardAirInputs, fs));
			validations.AddRange(RooftopUnitBuilder.ValidateAirflows(mat_htg, oa_htg, ra_htg, heatingOC.OperatingMode, heatingOC.ExhaustFanSizingOption, heatingOC.IsStandardAirInputs, fs));

			return validations;
		}
	}
}
