/*
 * Holds fixed lookup tables that turn domain enum values into display text, descriptions and
 * failure messages, plus read-only lists of enum values and a table of known fan model codes.
 * Every member is static readonly and built once on first use, so all callers share the same
 * tables and cannot change them through the read-only wrappers. Private tables are reached only
 * through the GetEnumString overloads: dictionary-backed overloads throw KeyNotFoundException for
 * a value with no entry, while switch-based ones throw NotImplementedException for an unlisted
 * value.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Extension;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Domain {
	internal static partial class Resources {
		/// <summary>
		/// Both collections hold whatever ExEnum.GetValues returns for the enum, in that order, and
		/// their Count presizes the display tables below.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyCollection<AirFilterType> AirFilterTypes = new(QUANOTO.Platform.Extension.ExEnum.GetValues<AirFilterType>());
		internal static readonly System.Collections.ObjectModel.ReadOnlyCollection<AirFilterRating> AirFilterRatings = new(QUANOTO.Platform.Extension.ExEnum.GetValues<AirFilterRating>());

		/// <summary>
		/// Collection initializers call Add, so a repeated key would throw while the class
		/// initializes; a filter type without an entry throws KeyNotFoundException when looked up.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<AirFilterType, string> AirFilterDisplayTypes = new(new Dictionary<AirFilterType, string>(AirFilterTypes.Count) {
			{ AirFilterType.FrameOnly, "Frame Only" },
			{ AirFilterType.Pleated, "Pleated" },
			{ AirFilterType.Cartridge, "Cartridge" },
			{ AirFilterType.Bag, "Bag" },
			{ AirFilterType.ReplaceableMedia, "Replaceable Media" },
			{ AirFilterType.MetalMesh, "Metal Mesh" },
			{ AirFilterType.LintScreen, "Lint Screen" },
		});

		/// <summary>
		/// Ratings map to text with a space before the number, for example MERV13 to "MERV 13";
		/// HEPA stays as is.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<AirFilterRating, string> AirFilterDisplayRatings = new(new Dictionary<AirFilterRating, string>(AirFilterRatings.Count) {
			{ AirFilterRating.MERV8, "MERV 8" },
			{ AirFilterRating.MERV11, "MERV 11" },
			{ AirFilterRating.MERV13, "MERV 13" },
			{ AirFilterRating.MERV14, "MERV 14" },
			{ AirFilterRating.HEPA, "HEPA" },
		});

		/// <summary>
		/// Descriptions are lower case, for example ChilledWater to "chilled water".
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<CoilType, string> CoilTypeDescriptions = new(new Dictionary<CoilType, string>() {
			{ CoilType.Evaporator, "evaporator" },
			{ CoilType.Condenser, "condenser" },
			{ CoilType.ChilledWater, "chilled water" },
			{ CoilType.HotWater, "hot water" },
			{ CoilType.Reheat, "reheat" },
			{ CoilType.Steam, "steam" },
		});

		/// <summary>
		/// Same keys as the single-system table but with "One or more systems" wording; pick this
		/// table when several refrigeration systems are reported together. NoFailure maps to an
		/// empty string, so a successful result yields no message text.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<HeatPumpTableFailureReason, string> HeatPumpTableFailureReasons_MultiSystem = new(new Dictionary<HeatPumpTableFailureReason, string>(4) {
			{ HeatPumpTableFailureReason.NoFailure, string.Empty },
			{ HeatPumpTableFailureReason.Other, "One or more systems unable to operate" },
			{ HeatPumpTableFailureReason.CompressorEnvelopeValidation, "One or more systems balanced with the compressor outside of its operating envelope" },
			{ HeatPumpTableFailureReason.DidNotBalance, "One or more systems unable to balance within the required number of iterations" },
		});

		/// <summary>
		/// Single-system wording for the same four reasons; a reason outside these four throws on
		/// lookup.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<HeatPumpTableFailureReason, string> HeatPumpTableFailureReasons_SingleSystem = new(new Dictionary<HeatPumpTableFailureReason, string>(4) {
			{ HeatPumpTableFailureReason.NoFailure, string.Empty },
			{ HeatPumpTableFailureReason.Other, "System unable to operate" },
			{ HeatPumpTableFailureReason.CompressorEnvelopeValidation, "System balanced with the compressor outside of its operating envelope" },
			{ HeatPumpTableFailureReason.DidNotBalance, "System unable to balance within the required number of iterations" },
		});

		/// <summary>
		/// Every OperatingConditionName value as returned by ExEnum.GetValues.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyCollection<OperatingConditionName> OperatingConditionNames = new(QUANOTO.Platform.Extension.ExEnum.GetValues<OperatingConditionName>());

		/// <summary>
		/// Eight ids, SystemA through SystemH, in that fixed order, so index 0 is SystemA and index
		/// 7 is SystemH.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyCollection<RefrigerationSystemId> RefrigerationSystemIds = new([RefrigerationSystemId.SystemA, RefrigerationSystemId.SystemB, RefrigerationSystemId.SystemC, RefrigerationSystemId.SystemD, RefrigerationSystemId.SystemE, RefrigerationSystemId.SystemF, RefrigerationSystemId.SystemG, RefrigerationSystemId.SystemH,]);
	}

	#region Known Model values for testing and historical comparisons

	internal static partial class Resources {
		/// <summary>
		/// Maps model code strings to an integer that equals the code's leading three digits, so
		/// "355AV" and "355AY" both give 355. Keys use the default case-sensitive string
		/// comparison, and an unknown code throws on indexer lookup.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<string, int> EbmFans = new(new Dictionary<string, int>(8) {
			{ "250AY", 250 },
			{ "310AJ", 310 },
			{ "310AX", 310 },
			{ "355AV", 355 },
			{ "355AY", 355 },
			{ "450AQ", 450 },
			{ "450AZ", 450 },
		});
	}

	#endregion

	#region Enumerated display strings

	internal static partial class Resources {
		/// <summary>
		/// Plenum and ForwardCurve both read as plenum styles and differ only in curve direction;
		/// NotSet gives an empty string.
		/// </summary>
		internal static readonly System.Collections.ObjectModel.ReadOnlyDictionary<FanStyle, string> FanStyles = new(new Dictionary<FanStyle, string>(4) {
			{ FanStyle.NotSet, string.Empty },
			{ FanStyle.Plenum, "Backward-curved plenum" },
			{ FanStyle.Axial, "Axial" },
			{ FanStyle.ForwardCurve, "Forward-curved plenum" },
		});

		/// <summary>
		/// Text equals each enum member's name except NotSet, which maps to an empty string; the
		/// number passed to the constructor only presizes the dictionary.
		/// </summary>
		private static readonly System.Collections.ObjectModel.ReadOnlyDictionary<WeightType, string> WeightTypes = new(new Dictionary<WeightType, string>(18) {
			{ WeightType.NotSet, string.Empty },
			{ WeightType.SupplyFanMotor, "SupplyFanMotor" },
			{ WeightType.SupplyFanVFD, "SupplyFanVFD" },
			{ WeightType.SupplyFanBlower, "SupplyFanBlower" },
			{ WeightType.Compressor, "Compressor" },
			{ WeightType.ReturnFanMotor, "ReturnFanMotor" },
			{ WeightType.ReturnFanVFD, "ReturnFanVFD" },
			{ WeightType.ReturnFanBlower, "ReturnFanBlower" },
			{ WeightType.ExhaustFanMotor, "ExhaustFanMotor" },
			{ WeightType.ExhaustFanVFD, "ExhaustFanVFD" },
			{ WeightType.ExhaustFanBlower, "ExhaustFanBlower" },
			{ WeightType.IndoorHX, "IndoorHX" },
			{ WeightType.IndoorHXWater, "IndoorHXWater" },
			{ WeightType.Piping, "Piping" },
			{ WeightType.PipingWater, "PipingWater" },
			{ WeightType.BuildingPump, "BuildingPump" },
			{ WeightType.RecirculatingPump, "RecirculatingPump" },
		});

		/// <summary>
		/// A null type returns an empty string without touching the table; a non-null value missing
		/// from WeightTypes throws KeyNotFoundException.
		/// </summary>
		internal static string GetEnumString(WeightType? type) => type is { } a ? WeightTypes[a] : string.Empty;

		/// <summary>
		/// This field shares its name with the enum, so each entry spells out the enum's full
		/// namespace to name the enum and not the field. Every value except NotSet maps to its own
		/// member name, for example Curb to "Curb".
		/// </summary>
		private static readonly System.Collections.ObjectModel.ReadOnlyDictionary<DrawingTypes, string> DrawingTypes = new(new Dictionary<DrawingTypes, string>(16) {
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.NotSet, string.Empty },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.Unit, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.Unit) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.Piping, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.Piping) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.Curb, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.Curb) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.Aux, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.Aux) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.CornerWeights, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.CornerWeights) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.Accessory, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.Accessory) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.UnitConnections, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.UnitConnections) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.UnitBlockDimensions, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.UnitBlockDimensions) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.A2LSafetyRequirementsChart, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.A2LSafetyRequirementsChart) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.WindRatingCertificate, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.WindRatingCertificate) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.LiveLoadRatingCertificate, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.LiveLoadRatingCertificate) },
			{ QUANOTO.Platform.Domain.Enum.DrawingTypes.AllDrawings, nameof(QUANOTO.Platform.Domain.Enum.DrawingTypes.AllDrawings) },
		});

		/// <summary>
		/// Unlike the WeightType overload, this one takes a non-nullable value and has no guard, so
		/// an unlisted value throws.
		/// </summary>
		internal static string GetEnumString(DrawingTypes type) => DrawingTypes[type];

		/// <summary>
		/// Values are the member names, with NotSet giving an empty string.
		/// </summary>
		private static readonly System.Collections.ObjectModel.ReadOnlyDictionary<OpeningType, string> OpeningTypes = new(new Dictionary<OpeningType, string>(12) {
			{ OpeningType.NotSet, string.Empty },
			{ OpeningType.SupplyAir, nameof(OpeningType.SupplyAir) },
			{ OpeningType.OutsideAir, nameof(OpeningType.OutsideAir) },
			{ OpeningType.ReturnAir, nameof(OpeningType.ReturnAir) },
			{ OpeningType.ReturnAirBypass, nameof(OpeningType.ReturnAirBypass) },
			{ OpeningType.ExhaustAir, nameof(OpeningType.ExhaustAir) },
			{ OpeningType.EconOA, nameof(OpeningType.EconOA) },
			{ OpeningType.EconRA, nameof(OpeningType.EconRA) },
			{ OpeningType.AirTunnel, nameof(OpeningType.AirTunnel) }
		});

		/// <summary>
		/// Throws KeyNotFoundException for an opening type not listed in OpeningTypes.
		/// </summary>
		internal static string GetEnumString(OpeningType type) => OpeningTypes[type];

		/// <summary>
		/// Unlike the other tables, NotSet maps to the text "NotSet" rather than an empty string,
		/// so callers always get a visible mode name.
		/// </summary>
		private static readonly System.Collections.ObjectModel.ReadOnlyDictionary<UnitOperationMode, string> OperatingModes = new(new Dictionary<UnitOperationMode, string>(8) {
			{ UnitOperationMode.NotSet, "NotSet" },
			{ UnitOperationMode.Off, "Off" },
			{ UnitOperationMode.Heating, "Heating" },
			{ UnitOperationMode.Cooling, "Cooling" },
			{ UnitOperationMode.EmergencyHeat, "EmergencyHeat" },
			{ UnitOperationMode.HeatPumpTable, "HeatPumpTable" },
			{ UnitOperationMode.WatersideEconomizer, "WatersideEconomizer" },
			{ UnitOperationMode.MixedAirPreheat, "MixedAirPreheat" },
		});

		internal static string GetEnumString(UnitOperationMode mode) => OperatingModes[mode];

		/// <summary>
		/// There is no NotSet or default text, so any value other than Supply, Return or Exhaust
		/// throws NotImplementedException.
		/// </summary>
		internal static string GetEnumString(FanScopeEnum application) => application switch {
			FanScopeEnum.Supply => "Supply",
			FanScopeEnum.Return => "Return",
			FanScopeEnum.Exhaust => "Exhaust",
			_ => throw new NotImplementedException($"Received unknown/invalid FanApplication ({application}).")
		};

		/// <summary>
		/// Only Electric and Gas have text; every other value throws.
		/// </summary>
		internal static string GetEnumString(HeaterType type) => type switch {
			HeaterType.Electric => "Electric",
			HeaterType.Gas => "Gas",
			_ => throw new NotImplementedException($"Received unknown/invalid {nameof(HeaterType)} ({type})."),
		};

		/// <summary>
		/// NotSet gives an empty string instead of throwing; only values outside the four listed
		/// arms throw.
		/// </summary>
		internal static string GetEnumString(MotorEnclosureType enclosure) => enclosure switch {
			MotorEnclosureType.ODP => "ODP",
			MotorEnclosureType.TEFC => "TEFC",
			MotorEnclosureType.TEAO => "TEAO",
			MotorEnclosureType.NotSet => string.Empty,
			_ => throw new NotImplementedException($"Received unknown/invalid {nameof(MotorEnclosureType)} ({enclosure})."),
		};

	}

	#endregion
}
