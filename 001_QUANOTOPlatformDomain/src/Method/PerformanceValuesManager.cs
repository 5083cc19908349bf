/*
 * Builds a PerformanceValues report dictionary from a unit's computed output, choosing a path by
 * whether the unit is split and by the feature string's type and generation. A split unit first
 * gets the single-package report for its air handler, and condensing-unit general information,
 * nameplate data, weights, piping and coil volumes are then appended to it. The condensing-unit
 * path reads the first cooling operating condition and the first cooling mode, and sets the
 * airflow print flags on the instance. It then adds disclaimers, basic information, nameplate,
 * efficiency, weight, module, piping and default suction-temperature values, in that order.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using static QUANOTO.Platform.Domain.Objects.PerformanceValues;

namespace QUANOTO.Platform.Domain.Method;

public partial class PerformanceValuesManager
	{
		#region Instance Variables

		/// <summary>
		/// Written only by SetAirflowOptions, so they hold the choice made for the last operating
		/// condition this instance processed.
		/// </summary>
		private bool PrintAcfm;
		private bool PrintScfm;

		#endregion Instance Variables

		#region Constants

		internal const string DisclaimerChargeTableA2L = "***Refer to the IOM for more information about A2L safety requirements";
		/// <summary>
		/// Composite format string whose {0} placeholder takes the charge value in the sentence.
		/// </summary>
		internal const string DisclaimerOverMaxChargeFmt = "The unit's nominal refrigerant charge has one or more circuits equal to or exceeding a charge of {0}. Before installing the unit, ensure compliance with all local codes and regulations.";
		internal const string DisclaimerCondensateDrainTrap = "The condensate trap configuration shown is the recommended P-trap configuration based on the unit's design conditions. If field conditions differ from the design conditions, the trap dimensions may require adjustment. Refer to the unit's Installation, Operation, and Maintenance (IOM) manual for additional guidance.";

		#endregion Constants

		#region Methods

		/// <summary>
		/// When the unit is not split, fsCondensingUnit and unitTagCondensingUnit are not used.
		/// </summary>
		public PerformanceValues GetPerformanceValues(UnitOutput performanceOutput, FeatureString fsAirHandler, FeatureString fsCondensingUnit, List<OperatingCondition> operatingConditions, string unitTagAirHandler, string unitTagCondensingUnit, string versionNumber = null)
		{
			if (performanceOutput.UnitIsSplit)
			{
				return GetPerformanceValuesSplitUnit(performanceOutput, fsAirHandler, fsCondensingUnit, operatingConditions, unitTagAirHandler, unitTagCondensingUnit, versionNumber);
			}
			else
			{
				return GetPerformanceValues(performanceOutput, fsAirHandler, operatingConditions, unitTagAirHandler, versionNumber);
			}
		}

		/// <summary>
		/// Picks the report builder from FsType, and for Legacy and FS45 strings from the
		/// generation code as well.
		/// </summary>
		public PerformanceValues GetPerformanceValues(UnitOutput performanceOutput, FeatureString fs, List<OperatingCondition> operatingConditions, string unitTag, string versionNumber = null)
		{
			// A null, empty or whitespace version is replaced with Static.Version. The split path
			// passes its version through this overload too, so both paths get the same default.
			if (string.IsNullOrWhiteSpace(versionNumber))
			{
				versionNumber = Static.Version;
			}

			switch (fs.FsType)
			{
				case FeatureStringType.RQ:
				case FeatureStringType.RN:
				case FeatureStringType.CondensingUnitFS:
					return GetPerformanceValuesCondensingUnit(performanceOutput, fs, operatingConditions, unitTag, versionNumber);
				case FeatureStringType.DV:
				case FeatureStringType.CVan:
				case FeatureStringType.Rooftop2FS:
					return GetPerformanceValuesRooftop(performanceOutput, fs, operatingConditions, unitTag, versionNumber);
				case FeatureStringType.Legacy:
				case FeatureStringType.FS45:
					// Legacy and FS45 strings are told apart by Gen. SB covers both rooftops and
					// condensing units, so it has to look at the unit options.
					switch (fs.Gen)
					{
						// Rooftops
						case "RN":
						case "RQ":
						case "SA":
						case "H3":
						case "V3":
							return GetPerformanceValuesRooftop(performanceOutput, fs, operatingConditions, unitTag, versionNumber);
						// Rooftops and Condensing Units (need to look inside featurestring)
						case "SB":
							if (fs.UnitOptions.Has_CondensingUnitOnly)
							{
								return GetPerformanceValuesCondensingUnit(performanceOutput, fs, operatingConditions, unitTag, versionNumber);
							}
							else
							{
								return GetPerformanceValuesRooftop(performanceOutput, fs, operatingConditions, unitTag, versionNumber);
							}
						default:
							// Any generation not listed here, and below any FsType not listed,
							// ends in a PlatformException that carries the feature string.
							throw new PlatformException(fs, "Unhandled FeatureString in GetPerformanceValues");
					}
				default:
					throw new PlatformException(fs, "Unhandled FeatureString type in GetPerformanceValues");
			}
		}

		/// <summary>
		/// Chooses between a Single-Package and Split System report method based on the UnitOutput data.
		/// </summary>
		internal static PerformanceValues GetPerformanceValues(UnitOutput uo, List<OperatingCondition> oc, FeatureString fsAH, FeatureString fsCU, string tagAH, string tagCU, string version = null)
		{
			// Each call builds a new manager, so the airflow flags set while making this report
			// stay with that instance. The operating conditions come second here, unlike in the
			// instance overloads.
			var handler = new PerformanceValuesManager();
			if (uo.UnitIsSplit)
			{
				return handler.GetPerformanceValuesSplitUnit(uo, fsAH, fsCU, oc, tagAH, tagCU, version);
			}
			else
			{
				return handler.GetPerformanceValues(uo, fsAH, oc, tagAH, version);
			}
		}

		/// <summary>
		/// Most fluids map to a hyphenated or spaced display name. Air, Water and Propane use the
		/// enum name as it stands, and any other value throws NotImplementedException.
		/// </summary>
		private static string ConvertFluidTypeToString(FluidType type)
		{
			switch (type)
			{
				case FluidType.R12:
					return "R-12";
				case FluidType.R22:
					return "R-22";
				case FluidType.R134a:
					return "R-134a";
				case FluidType.R404A:
					return "R-404A";
				case FluidType.R407C:
					return "R-407C";
				case FluidType.R410A:
					return "R-410A";
				case FluidType.R454B:
					return "R-454B";
				case FluidType.EthyleneGlycol_Water:
					return "Ethylene Glycol + Water";
				case FluidType.Methanol_Water:
					return "Methanol + Water";
				case FluidType.PropyleneGlycol_Water:
					return "Propylene Glycol + Water";
				case FluidType.NaturalGas:
					return "Natural Gas";
				case FluidType.Air:
				case FluidType.Water:
				case FluidType.Propane:
					return type.ToString();
				default:
					throw new NotImplementedException($"Received unknown/invalid {nameof(FluidType)} ({type}).");
			}
		}

		/// <summary>
		/// Unlike the fluid mapping, an unlisted drive type gives an empty string instead of
		/// throwing.
		/// </summary>
		private static string FanDriveTypeToString(FanDriveType type)
		{
			switch (type)
			{
				case FanDriveType.DirectDrive:
					return "Direct Drive";
				case FanDriveType.Belt:
					return "Belt Drive";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Determines what air flow variables should be printed based on the unit output's
		/// ACFM/SCFM options.
		/// </summary>
		private void SetAirflowOptions(UnitOutput uo, OperatingCondition oc)
		{
			// Exactly one flag ends up true. Without ACFM/SCFM inputs, or with standard-air
			// inputs, SCFM is printed. Only ACFM/SCFM inputs that are not standard-air turn on
			// ACFM.
			PrintScfm = (!uo.UseAcfmScfmInputs || (uo.UseAcfmScfmInputs && oc.IsStandardAirInputs));
			PrintAcfm = (uo.UseAcfmScfmInputs && !oc.IsStandardAirInputs);
		}

		/// <summary>
		/// The checks run in order, so a unit without ACFM/SCFM inputs returns "E4" whatever the
		/// operating condition says. SCFMa is returned only for standard-air inputs when the
		/// altitude option is set.
		/// </summary>
		private static string GetAirflowType(UnitOutput performance, OperatingCondition oc)
		{
			if (!performance.UseAcfmScfmInputs)
			{
				return "E4";
			}
			else if (!oc.IsStandardAirInputs)
			{
				return "ACFM";
			}
			else if (performance.UseScfmInputAtAltitude)
			{
				return "SCFMa";
			}
			else
			{
				return "SCFM";
			}
		}

		#region Condensing Unit

		/// <summary>
		/// Runs only when a saturated suction temperature is present. It then fills the four fixed
		/// reference points of 35, 40, 45 and 50, skipping any key that is already present so that
		/// earlier entries keep their values.
		/// </summary>
		internal static void EnsureCondensingUnitTemperatureValues(PerformanceValues values)
		{
			if (values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F))
			{
				if (!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt35Degrees))
				{
					values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt35Degrees, 35.0);
				}
				if (!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt40Degrees))
				{
					values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt40Degrees, 40.0);
				}
				if (!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt45Degrees))
				{
					values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt45Degrees, 45.0);
				}
				if (!values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt50Degrees))
				{
					values.Add(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperatureAt50Degrees, 50.0);
				}
			}
		}

		/// <summary>
		/// Null, empty or whitespace text gives null. Any other text goes to double.Parse, which
		/// throws on non-numeric input and follows the current culture's number format.
		/// </summary>
		private static double? ParseNameplateDoubleValue(string value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				return double.Parse(value);
			}
			return null;
		}

		#endregion Condensing Unit

		#region Split System

		private PerformanceValues GetPerformanceValuesSplitUnit(UnitOutput uo, FeatureString fsAH, FeatureString fsCU, List<OperatingCondition> oc, string tagAirHandler, string tagCondensingUnit, string version)
		{
			// The air-handler report is built first, and every condensing-unit value below is
			// added to that same dictionary.
			var values = GetPerformanceValues(uo, fsAH, oc, tagAirHandler, version);
			AddSplitUnitCondensingUnitGeneralInformation(values, fsCU, tagCondensingUnit);
			// Secondary point 1 is passed without a null check, while point 2 is added only when
			// present. The last argument, 1 or 2, tells the two points apart.
			AddSplitUnitCondensingUnitNameplateValues(values, fsCU, uo.NameplateSecondaryPoint1, 1);
			if (uo.NameplateSecondaryPoint2 != null)
			{
				AddSplitUnitCondensingUnitNameplateValues(values, fsCU, uo.NameplateSecondaryPoint2, 2);
			}
			AddSplitUnitCondensingUnitWeights(values, uo);
			AddSplitUnitCondensingUnitPiping(values, uo, fsCU);
			// Both feature strings are passed, so coil volumes can draw on the air handler and the
			// condensing unit together.
			AddSplitUnitCoilVolumes(values, uo, fsAH, fsCU);
			return values;
		}

		private static void AddSplitUnitCondensingUnitGeneralInformation(PerformanceValues values, FeatureString fs, string tag)
		{
			values.Add(ReportDictionaryGeneralInformation.SplitCUFeatureString, fs.FullFeatureString);
			values.Add(ReportDictionaryGeneralInformation.SplitCUUnitTag, tag);
		}

		private static void AddSplitUnitCondensingUnitPiping(PerformanceValues values, UnitOutput output, FeatureString fs)
		{
			AddPipingConnectionValues(values, output.ConnectionSizesRefrigerationPiping, fs);
		}

		private static void AddSplitUnitCondensingUnitWeights(PerformanceValues values, UnitOutput output)
		{
			values.Add(ReportDictionaryUnitInformation.WeightOperatingCondensingUnit, output.WeightOperatingCondensingUnit);
			values.Add(ReportDictionaryUnitInformation.WeightShippingCondensingUnit, output.WeightShippingCondensingUnit);
			values.Add(ReportDictionaryUnitInformation.UnitLengthCondensingUnit, output.UnitLengthCondensingUnit_in);
			values.Add(ReportDictionaryUnitInformation.UnitWidthCondensingUnit, output.UnitWidthCondensingUnit_in);
			values.Add(ReportDictionaryUnitInformation.UnitHeightCondensingUnit, output.UnitHeightCondensingUnit_in);
		}

		#endregion Split System

		#region Condensing Unit

		private PerformanceValues GetPerformanceValuesCondensingUnit(UnitOutput uo, FeatureString fs, List<OperatingCondition> oc, string unitTag, string versionNumber)
		{
			var values = PerformanceValues.CreateInstance();
			values.Add(ReportDictionaryGeneralInformation.AppVersion, versionNumber);
			// First throws InvalidOperationException if there is no cooling operating condition or
			// no cooling mode. A condensing-unit report therefore needs both.
			var operatingCondition = oc.First(c => c.IsCooling);
			var performanceMode = uo.Modes.First(m => m.IsCooling);
			// Sets PrintAcfm and PrintScfm before any values are added, so the steps below see the
			// flags for this cooling condition.
			SetAirflowOptions(uo, operatingCondition);

			AddRefrigerantChargeDisclaimers(fs, uo, values);
			AddBasicInfo(values, performanceMode, operatingCondition, fs, unitTag);
			AddNameplateValues(values, uo.NameplatePrimaryPoint1, fs, NameplatePowerPoint.PowerPoint1);
			// Power point 2 is optional and is added only when the output provides it.
			if (uo.NameplatePrimaryPoint2 != null)
			{
				AddNameplateValues(values, uo.NameplatePrimaryPoint2, fs, NameplatePowerPoint.PowerPoint2);
			}

			AddEnergyEfficiencyValues(values, uo.RatingInformation);
			AddWeightAndDimensionValues(values, uo);

			foreach (var module in performanceMode.Modules)
			{
				// Air-cooled modules add only performance values, while water-cooled modules add
				// condenser values as well. Modules of any other type add nothing.
				switch (module)
				{
					case ModuleCondensingUnitAirCooledOutput acModule:
						AddAcCondensingUnitPerformanceValues(values, acModule);
						break;

					case ModuleCondensingUnitWaterCooledOutput wcModule:
						AddWcCondensingUnitPerformanceValues(values, wcModule);
						AddWaterCooledCondenserValues(values, wcModule);
						break;
				}
			}

			AddPipingConnectionValues(values, uo.ConnectionSizesRefrigerationPiping, fs);
			// Called last so the suction-temperature check sees every value added above.
			EnsureCondensingUnitTemperatureValues(values);
			return values;
		}

		#endregion Condensing Unit

		#endregion Methods
	}
