/*
 * Loads performance data for DX systems, reheat coils and compressors from the Entity Framework
 * context, checks it, and filters rows against a feature string. To resolve a compressor model,
 * GetCompressorData tries a vapor-injection set first, then a tandem pair, then plain or
 * multi-stage compressor rows. Each of these paths goes through GetCompressorPrivate, which checks
 * that multi-stage rows are consistent and that injection coefficients are complete, and attaches
 * motor and envelope data. Reference tables (constants, drawing matrices, fan energy indices,
 * validations) are read once into fields on first use, each behind its own lock, and the same
 * instance is returned on later calls. UpdateModelDx fills in the compressor, heat exchanger and
 * fan data of each ModelDx and rejects operating modes other than the expected ones.
 */
using Microsoft.EntityFrameworkCore;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace QUANOTO.Platform.DataAccess
{
	public sealed partial class PerformanceDAO
	{
		/// <summary>
		/// Returns the reheat record for the feature string, or throws when there is none. When the
		/// coil serves several systems, the coil quantity must split evenly across them. For
		/// example, Quantity 4 over 2 systems gives 2.0 coils per system and passes, while Quantity
		/// 3 over 2 systems gives 1.5 and throws. With one system the split is not checked.
		/// </summary>
		internal ModelReheat GetDxReheat(FeatureString fs)
		{
			var result = GetModelReheat(fs);

			ExceptionService.CheckDataIsAny(result, string.Format(Fs_None, nameof(ModelReheat), fs.FullFeatureString), fs, PlatformExceptionCode.Error_Data_DxReheatNone);
			if (result.SystemIds.Count > 1)
			{
				var coilsPerSystem = (double)result.Quantity / result.SystemIds.Count;
				if (!Mathematics.IsClose(0, coilsPerSystem % 1))
					throw new PlatformException(fs, $"Found invalid reheat coil quantity and system designations ({nameof(ModelReheat)}{nameof(ModelReheat.Id)}: {result.Id})");
			}
			// Heat exchanger data is attached only after the record has passed the checks above.
			result.HeatExchangerData = GetHeatExchangerData_Reheat(fs, result.Model);

			return result;
		}
		private void UpdateModelDx(FeatureString fs1, FeatureString fs2, List<ModelDx> systems)
		{
			// The second feature string, when given, is used for the compressor, outdoor coil and
			// desuperheater. The indoor coil and the fan-bank pressure drop always use the first
			// feature string.
			var fsGeneric = fs2 ?? fs1;
			foreach (var s in systems)
			{
				s.CompressorData = GetCompressorData(fsGeneric, s.CompressorModel);
				s.IndoorHeatExchangerData = GetHeatExchangerData_Indoor(fs1, s.IndoorHeatExchangerModel);
				s.OutdoorHeatExchangerData = GetHeatExchangerData_Outdoor(fsGeneric, s.OutdoorHeatExchangerModel);
				if (!string.IsNullOrWhiteSpace(s.OutdoorDesuperheaterModel))
					s.OutdoorDesuperheaterData = GetHeatExchangerData_Outdoor(fsGeneric, s.OutdoorDesuperheaterModel);
				if (!string.IsNullOrWhiteSpace(s.OutdoorFanBankModel))
				{
					s.OutdoorFanBank = GetCondenserBankFanPrivate(fs1, fs2, s.OutdoorFanBankModel);
					// Pressure drop is stored on the fan bank object, so it can only be set after
					// that object has been assigned.
					s.OutdoorFanBank.PressureDropData = GetCondenserBankPressureDropPrivate(fs1);
				}

				// A compressor speed record gets the system's id, and must use suction temperature
				// for cooling and liquid temperature for heating. Units with compressor injection
				// also need both the vapor and wet heating temperatures.
				if (s.CompressorSpeedId is not null)
				{
					var cs = s.CompressorSpeed;
					cs.SystemId = s.SystemId;
					if (cs.Cooling.OperatingMode != UnitOperationMode.SuctionTemperature)
						throw new PlatformException(fs1, $"Encountered invalid operating mode for cooling: {cs.Cooling.OperatingMode}");
					if (cs.Heating.OperatingMode != UnitOperationMode.LiquidTemperature)
						throw new PlatformException(fs1, $"Encountered invalid operating mode for heating: {cs.Heating.OperatingMode}");
					if (fs1.UnitOptions.Has_CompressorInjection)
					{
						if (!cs.Heating.TemperatureVaporOn_F.HasValue)
							throw new DataNullException(fs1, "Encountered missing vapor mode temperature");
						if (!cs.Heating.TemperatureWetOn_F.HasValue)
							throw new DataNullException(fs1, "Encountered missing wet mode temperature");
					}
				}
				// The system balance follows the same mode rules. Its vapor and wet injection
				// parts are optional, but when present they must use liquid temperature. They
				// become required when the unit has compressor injection.
				if (s.SystemBalanceId is not null)
				{
					var sb = s.SystemBalance!;
					sb.SystemId = s.SystemId;
					if (sb.Cooling.OperatingMode != UnitOperationMode.SuctionTemperature)
						throw new PlatformException(fs1, $"Encountered invalid operating mode for cooling: {sb.Cooling.OperatingMode}");
					if (sb.Heating.OperatingMode != UnitOperationMode.LiquidTemperature)
						throw new PlatformException(fs1, $"Encountered invalid operating mode for heating: {sb.Heating.OperatingMode}");
					if (sb.VaporInjection is not null && sb.VaporInjection.OperatingMode != UnitOperationMode.LiquidTemperature)
						throw new PlatformException(fs1, $"Encountered invalid operating mode for heating: {sb.VaporInjection.OperatingMode}");
					if (sb.WetInjection is not null && sb.WetInjection.OperatingMode != UnitOperationMode.LiquidTemperature)
						throw new PlatformException(fs1, $"Encountered invalid operating mode for heating: {sb.WetInjection.OperatingMode}");
					if (fs1.UnitOptions.Has_CompressorInjection)
					{
						if (sb.VaporInjection == null)
							throw new DataNullException(fs1, "Encountered missing vapor mode system balance data");
						if (sb.WetInjection == null)
							throw new DataNullException(fs1, "Encountered missing wet mode system balance data");
					}
				}
			}
		}

		/// <summary>
		/// Filtering happens in memory and is deferred until the result is enumerated. An empty
		/// FsType, Gen, BoxSize or Size on a record acts as a wildcard. FsType must match exactly,
		/// while Gen, BoxSize and Size only need to contain the feature string's value, so a record
		/// Gen of "AB" matches gen "A". The record's condition string is evaluated last.
		/// </summary>
		private static IEnumerable<EntityT> FilterResults<EntityT>(IEnumerable<EntityT> records, FeatureString fs) where EntityT : BaseEntity
		{
			var fsType = GetFsTypeString(fs);
			var gen = fs.Gen;
			var size = fs.FeatureByName("SIZE", false);
			var box = fs.UnitDetails.BoxSize;
			
			return records.Where(e => (string.IsNullOrEmpty(e.FsType) || e.FsType == fsType)
									&& (string.IsNullOrEmpty(e.Gen) || e.Gen.Contains(gen))
									&& (string.IsNullOrEmpty(e.BoxSize) || e.BoxSize.Contains(box))
									&& (string.IsNullOrEmpty(e.Size) || e.Size.Contains(size))
									&& fs.MeetsCondition(e.ConditionString));
		}

		/// <summary>
		/// The base-entity filter is applied to the query first. The rows are then loaded with
		/// ToList, and MeetsCondition is checked against each loaded row in memory. The two methods
		/// below follow the same two steps, using the filter for their own base type.
		/// </summary>
		private static List<EntityT> GetResults<EntityT>(IQueryable<EntityT> query, FeatureString fs) where EntityT : BaseEntity
		{
			query = query.WhereBaseEntityMatches(fs);
			return query.ToList().Where(e => fs.MeetsCondition(e.ConditionString)).ToList();
		}
		private static List<EntityT> GetResultsRequiredConditionString<EntityT>(IQueryable<EntityT> query, FeatureString fs) where EntityT : BaseEntityRequiredConditionString
		{
			query = query.WhereBaseEntityRequiredConditionStringMatches(fs);
			return query.ToList().Where(e => fs.MeetsCondition(e.ConditionString)).ToList();
		}
		private static List<EntityT> GetResultsVoltage<EntityT>(IQueryable<EntityT> query, FeatureString fs) where EntityT : BaseEntityVoltage
		{
			query = query.WhereBaseEntityVoltageMatches(fs);
			return query.ToList().Where(e => fs.MeetsCondition(e.ConditionString)).ToList();
		}

		/// <summary>
		/// On the first call the whole Constant table is loaded under the lock; later calls return
		/// the cached frozen dictionary. Two rows with the same Code would make ToDictionary throw.
		/// </summary>
		private FrozenDictionary<ConstantName, double> GetConstantsPrivate()
		{
			lock (ConstantsLock)
				if (Constants is null)
					Constants = Ctx.Constant.ToDictionary(c => c.Code, c => c.Value).ToFrozenDictionary();
			return Constants;
		}
		/// <summary>
		/// Loaded once under its own lock and then served from the cached immutable list.
		/// </summary>
		private ImmutableList<DrawingMethodMatrix> GetDrawingMethodMatricesPrivate()
		{
			lock (DrawingMethodMatricesLock)
				if (DrawingMethodMatrices is null)
					DrawingMethodMatrices = Ctx.DrawingMethodMatrix.ToArray().ToImmutableList();
			return DrawingMethodMatrices;
		}
		private ImmutableList<FanEnergyIndexDefinition> GetFanEnergyIndicesPrivate()
		{
			lock (FanEnergyIndicesLock)
				if (FanEnergyIndices is null)
					FanEnergyIndices = Ctx.FanEnergyIndex.ToArray().ToImmutableList();
			return FanEnergyIndices;
		}
		/// <summary>
		/// Both stage lists are built from a single query, so they are filled together. Any stage
		/// other than Pre returns the Post list.
		/// </summary>
		private ImmutableList<ValidationDefinition> GetValidationsPrivate(ValidationStage stage)
		{
			lock (ValidationsLock)
				if (ValidationsPre is null || ValidationsPost is null)
				{
					var validations = Ctx.Validation.ToList();
					ValidationsPre = validations.Where(v => v.ValidationStage == ValidationStage.Pre).ToArray().ToImmutableList();
					ValidationsPost = validations.Where(v => v.ValidationStage == ValidationStage.Post).ToArray().ToImmutableList();
				}

			return stage == ValidationStage.Pre ? ValidationsPre : ValidationsPost;
		}

		/// <summary>
		/// Records the property name when its value is missing, so every gap can be reported in one
		/// exception.
		/// </summary>
		private static void AddIfNull(List<string> nulls, string property, double? value) { if (value is null) nulls.Add(property); }

		/// <summary>
		/// Loads every compressor row for the model; when there are none, an empty list is
		/// returned. More than one row is allowed only when every row is a multi-stage compressor,
		/// and a mix of types throws DataExcessException.
		/// </summary>
		private List<CompressorDefinition> GetCompressorPrivate(FeatureString fs, string model)
		{
			var results = Ctx.Compressor.Where(c => c.Model == model).ToList();
			if (results.Count > 1)
			{
				if (!results.Any(c => c.CompressorType == CompressorType.MultiStageComp))
					throw new DataExcessException(fs, $"Received multiple Compressor records for '{ExceptionHelper.EscapeEngineeringTerm(model)}' (found {results.Count}) but none are marked as a multi-stage compressor ({nameof(CompressorDefinition.CompressorType)} #{(int)CompressorType.MultiStageComp}).");
				if (!results.All(c => c.CompressorType == CompressorType.MultiStageComp))
					throw new DataExcessException(fs, $"Received multiple Compressor records for '{ExceptionHelper.EscapeEngineeringTerm(model)}' (found {results.Count}) but not all are marked as a multi-stage compressor ({nameof(CompressorDefinition.CompressorType)} #{(int)CompressorType.MultiStageComp}).");
			}

			for (var i = 0; i < results.Count; i++)
			{
				var c = results[i];
				// Both half-stage and multi-stage-without-injection compressors get injection
				// coefficients attached. Only half-stage compressors require all twenty
				// coefficient values.
				if (results[i].CompressorType is CompressorType.HalfStageComp or CompressorType.MultiStageNoInj)
				{
					var injCoeff = GetCompressorInjectionCoefficients(fs, c.Model);
					c.InjectionCoefficients = injCoeff;
					if (injCoeff is not null && c.CompressorType == CompressorType.HalfStageComp)
					{
						// Validate the injection coefficients: all fields should be non-null
						var nulls = new List<string>();
						AddIfNull(nulls, "MassFlow10_lbmHOUR", c.InjectionCoefficients.MassFlow10_lbmHOUR);
						AddIfNull(nulls, "MassFlow11_lbmHOUR", c.InjectionCoefficients.MassFlow11_lbmHOUR);
						AddIfNull(nulls, "MassFlow12_lbmHOUR", c.InjectionCoefficients.MassFlow12_lbmHOUR);
						AddIfNull(nulls, "MassFlow13_lbmHOUR", c.InjectionCoefficients.MassFlow13_lbmHOUR);
						AddIfNull(nulls, "MassFlow14_lbmHOUR", c.InjectionCoefficients.MassFlow14_lbmHOUR);
						AddIfNull(nulls, "MassFlow15_lbmHOUR", c.InjectionCoefficients.MassFlow15_lbmHOUR);
						AddIfNull(nulls, "MassFlow16_lbmHOUR", c.InjectionCoefficients.MassFlow16_lbmHOUR);
						AddIfNull(nulls, "MassFlow17_lbmHOUR", c.InjectionCoefficients.MassFlow17_lbmHOUR);
						AddIfNull(nulls, "MassFlow18_lbmHOUR", c.InjectionCoefficients.MassFlow18_lbmHOUR);
						AddIfNull(nulls, "MassFlow19_lbmHOUR", c.InjectionCoefficients.MassFlow19_lbmHOUR);
						AddIfNull(nulls, "Temp10_F", c.InjectionCoefficients.Temp10_F);
						AddIfNull(nulls, "Temp11_F", c.InjectionCoefficients.Temp11_F);
						AddIfNull(nulls, "Temp12_F", c.InjectionCoefficients.Temp12_F);
						AddIfNull(nulls, "Temp13_F", c.InjectionCoefficients.Temp13_F);
						AddIfNull(nulls, "Temp14_F", c.InjectionCoefficients.Temp14_F);
						AddIfNull(nulls, "Temp15_F", c.InjectionCoefficients.Temp15_F);
						AddIfNull(nulls, "Temp16_F", c.InjectionCoefficients.Temp16_F);
						AddIfNull(nulls, "Temp17_F", c.InjectionCoefficients.Temp17_F);
						AddIfNull(nulls, "Temp18_F", c.InjectionCoefficients.Temp18_F);
						AddIfNull(nulls, "Temp19_F", c.InjectionCoefficients.Temp19_F);

						// The summary line is put in front of the missing names, so the message
						// reads as a header followed by one missing field per line.
						if (nulls.Count > 0)
						{
							nulls.Insert(0, $"Compressor '{c.ErrorModel}' requires 20 non-null values ({nulls.Count} null values were found). The following fields can be set to non-null values or Compressor.{nameof(CompressorDefinition.CompressorType)} can be set to {(int)CompressorType.MultiStageNoInj} (10-term injection compressor)");
							throw new DataNullException(string.Join(Environment.NewLine, nulls));
						}
					}
				}
				// Motor and envelope data are loaded only for the first row. For a multi-stage
				// compressor, the other rows are left without them.
				if (i == 0)
				{
					c.MotorData = GetMotorPrivate(fs, c.Motor);
					c.Envelopes = GetValidationCompressorEnvelopes(fs, c.EnvelopeGroupName);
				}
			}
			return results;
		}

		/// <summary>
		/// A model may have no coefficient row, in which case this returns null. Finding more than
		/// one row raises the too-many condition.
		/// </summary>
		private CompressorInjectionCoefficients? GetCompressorInjectionCoefficients(FeatureString fs, string model)
		{
			var results = Ctx.CompressorInjectionCoefficients.Where(c => c.Model == model).ToList();
			ExceptionService.CheckDataIsSingleOrNull(results, GetErrorMessageModel(Model_TooMany, nameof(CompressorInjectionCoefficients), nameof(CompressorInjectionCoefficients.Model), model), fs, PlatformExceptionCode.Warning_Data_CompInjCoeffTooMany);
			return results.FirstOrDefault();
		}
		/// <summary>
		/// Resolution order: vapor-injection set, then tandem, then compressor rows. At most one of
		/// VaporInjection, Tandem, Staged or Compressor is filled. A single compressor row goes to
		/// Compressor, and several rows go to Staged. For example, three multi-stage rows give a
		/// Staged list of three with Compressor null. A model found in none of the sources throws
		/// DataNullException.
		/// </summary>
		internal CompressorData GetCompressorData(FeatureString fs, string model)
		{
			var vi = GetCompressorVaporInjection(fs, model);
			CompressorTandemData? dt = null;
			// If the model contains the names of two unique compressors, it is a tandem compressor and will not be found as a compressor or injection model
			if (vi is null)
				dt = GetCompressorTandemPrivate(fs, model);
			List<CompressorDefinition>? ds = null;
			if (vi is null && dt is null)
			{
				ds = GetCompressorPrivate(fs, model);
				if (ds.Count == 0)
					ds = null;
			}
			CompressorDefinition? d1 = null;
			if (ds is not null && ds.Count == 1)
			{
				d1 = ds.First();
				ds = null;
			}
			if (vi is null && dt is null && ds is null && d1 is null)
				throw new DataNullException(fs, $"No records found for compressor model '{ExceptionHelper.EscapeEngineeringTerm(model)}'");
			return new CompressorData(model) { VaporInjection = vi, Tandem = dt, Staged = ds, Compressor = d1 };
		}
		/// <summary>
		/// Returns null when no tandem matches the combined model name. Both member compressors are
		/// loaded and tagged with their position and the parent model. The refrigerant of the first
		/// row of each member is compared, and a mismatch throws.
		/// </summary>
		internal CompressorTandemData? GetCompressorTandemPrivate(FeatureString fs, string model)
		{
			var tandems = Ctx.CompressorTandem.Where(t => t.CombinedModels == model).ToList();
			if (tandems.Count == 0)
				return null;
			
			ExceptionService.CheckDataIsSingleOrNull(tandems, GetErrorMessageModel(Model_TooMany, nameof(CompressorTandem), nameof(CompressorTandem.CombinedModels), model), fs, PlatformExceptionCode.Warning_Data_CompInjCoeffTooMany);
			var tandem = tandems.First();
			var c1 = GetCompressorPrivate(fs, tandem.Compressor1Model);
			var c2 = GetCompressorPrivate(fs, tandem.Compressor2Model);
			var data = new CompressorTandemData(tandem, c1, c2);

			foreach (var c in c1)
			{
				c.CompressorUsageType = CompressorUsageType.TandemCompressor1;
				c.ParentModel = tandem.CombinedModels;
			}
			foreach (var c in c2)
			{
				c.CompressorUsageType = CompressorUsageType.TandemCompressor2;
				c.ParentModel = tandem.CombinedModels;
			}

			var refrigerant1 = c1.First().Refrigerant;
			var refrigerant2 = c2.First().Refrigerant;
			if (refrigerant1 != refrigerant2)
				throw new PlatformException(fs, $"Refrigerant for tandem compressor 1 and 2 do not match: {refrigerant1} (Compressor 1), {refrigerant2} (Compressor2)\nTandem: {tandem.ErrorCombinedModels}\nCompressor1: {tandem.ErrorCompressor1Model}\nCompressor2: {tandem.ErrorCompressor2Model}");
			return data;
		}
		/// <summary>
		/// Exactly one row must match the model and mode; the mode is compared by its enum name.
		/// Compressor envelopes are attached to the result.
		/// </summary>
		internal CompressorInjection GetCompressorInjectionMode(FeatureString fs, string model, CompressorInjectionState mode)
		{
			var results = Ctx.CompressorInjection.Where(c => c.Model == model && c.Mode == mode.ToString()).ToList();
			ExceptionService.CheckDataIsSingle(results, $"No {nameof(CompressorInjection)} records found for {nameof(CompressorInjection.Model)} '{ExceptionHelper.EscapeEngineeringTerm(model)}' ({nameof(CompressorInjection.Mode)}: {mode}).", $"Too many {nameof(CompressorInjection)} records found for {nameof(CompressorInjection.Model)} '{ExceptionHelper.EscapeEngineeringTerm(model)}' ({nameof(CompressorInjection.Mode)}: {mode}).", fs, PlatformExceptionCode.Warning_Data_GetCompInjModeMany);
			var result = results.First();
			result.Envelopes = GetValidationCompressorEnvelopes(fs, result.EnvelopeGroupName);
			return result;
		}
		/// <summary>
		/// Returns null when the model is not a vapor-injection set. Otherwise the cooling and
		/// heating-without-injection compressors must both have rows, and heating with injection
		/// may have at most one. Vapor and wet injection modes are both read from the set's
		/// combined injection model.
		/// </summary>
		private CompressorVaporInjectionData? GetCompressorVaporInjection(FeatureString fs, string model)
		{
			var sets = Ctx.CompressorInjectionModel.Where(c => c.CombinedModel == model).ToList();
			if (sets.Count == 0)
				return null;
			ExceptionService.CheckDataIsSingle(sets, GetErrorMessageModel(Model_None, nameof(Entity.CompressorInjectionModels), nameof(Entity.CompressorInjectionModels.CombinedModel), model), null, fs, PlatformExceptionCode.Warning_Data_GetCompVapInjModelsNone);
			var set = sets.First();
			var dc = GetCompressorPrivate(fs, set.Cooling);
			var dhoff = GetCompressorPrivate(fs, set.HeatingInjectionOff);
			var dhon = GetCompressorPrivate(fs, set.HeatingInjectionOn);
			ExceptionService.CheckDataIsAny(dc, GetErrorMessageModel(Model_None, "Compressor", nameof(CompressorDefinition.Model), set.Cooling), fs, PlatformExceptionCode.Warning_Data_CompCooling);
			ExceptionService.CheckDataIsAny(dhoff, GetErrorMessageModel(Model_None, "Compressor", nameof(CompressorDefinition.Model), set.HeatingInjectionOff), fs, PlatformExceptionCode.Warning_Data_CompHeatNoInj);
			// Heating with injection may have at most one record, and is read with FirstOrDefault below.
			ExceptionService.CheckDataIsSingleOrNull(dhon, GetErrorMessageModel(Model_TooMany, "Compressor", nameof(CompressorDefinition.Model), set.HeatingInjectionOn), fs, PlatformExceptionCode.Warning_Data_CompHeatInjTooMany);
			var injv = GetCompressorInjectionMode(fs, set.WetAndVaporInjectionModels, CompressorInjectionState.Vapor);
			var injw = GetCompressorInjectionMode(fs, set.WetAndVaporInjectionModels, CompressorInjectionState.Wet);
			return new CompressorVaporInjectionData()
			{
				Models = set,
				VaporInjection = injv,
				WetInjection = injw,
				Heating = dhoff,
				HeatingInjection = dhon.FirstOrDefault(),
				Cooling = dc
			};
		}
	}
}
