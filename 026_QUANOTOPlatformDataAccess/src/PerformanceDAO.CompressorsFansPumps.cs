/*
 * Loads the compressor, staging, fan-motor, piping and pump rows the performance engine asks for
 * from the database context Ctx. Most lookups query by model, id or name, then use
 * ExceptionService.CheckDataIsSingle to require exactly one row, and compressor rows get their
 * envelopes from GetValidationCompressorEnvelopes. The fan and pump motor lookups filter motor
 * rows by voltage and feature-string conditions, then copy onto each motor the feature codes from
 * a per-scope matrix row keyed by motor name. Pump assembly data joins quantity, pump, motor-group
 * and size-matrix rows into one record per matching quantity row.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using Microsoft.EntityFrameworkCore;

namespace QUANOTO.Platform.DataAccess;

/// <summary>
/// The lookups the performance engine calls by model, id or name: compressors, staging, fans,
/// piping parts and pumps.
/// </summary>
public sealed partial class PerformanceDAO
{
    #region Compressor

    /// <summary>
    /// The standard compressor rows for a model, or null when the model has none.
    /// </summary>
    internal List<CompressorDefinition>? GetCompressorByModel(string model)
    {
        var results = Ctx.Compressor.Where(c => c.Model == model).ToList();
        if (results.Count == 0)
            return null;
        // Envelopes are attached to the first row only; any further rows of the model are returned
        // as the query loaded them.
        results[0].Envelopes = GetValidationCompressorEnvelopes(null!, results[0].EnvelopeGroupName);
        return results;
    }

    /// <summary>
    /// The vapor/wet injection set named by its combined model, or null when the model is no
    /// injection set.
    /// </summary>
    internal ComplexCompressorInjection? GetComplexCompressorInjection(string model)
    {
        var sets = Ctx.CompressorInjectionModel.Where(c => c.CombinedModel == model).ToList();
        if (sets.Count == 0)
            return null;
        // Sets is non-empty at this point, so this check can fail only when the combined model
        // appears more than once.
        ExceptionService.CheckDataIsSingle(sets, GetErrorMessageModel(Model_None, nameof(CompressorInjectionModels), nameof(CompressorInjectionModels.CombinedModel), model),
                                                 GetErrorMessageModel(Model_TooMany, nameof(CompressorInjectionModels), nameof(CompressorInjectionModels.CombinedModel), model),
                                                 null!, PlatformExceptionCode.Warning_Data_GetCompVapInjModelsNone);
        var set = sets.First();
        // Unlike GetCompressorVaporInjection, each cooling and heating part here must resolve to
        // exactly one compressor row, and both injection modes are read from the same
        // WetAndVaporInjectionModels name.
        return new ComplexCompressorInjection
        {
            Models = set,
            Cooling = GetInjectionPart(set.Cooling, PlatformExceptionCode.Warning_Data_CompCooling),
            HeatingInjectionOff = GetInjectionPart(set.HeatingInjectionOff, PlatformExceptionCode.Warning_Data_CompHeatNoInj),
            HeatingInjectionOn = GetInjectionPart(set.HeatingInjectionOn, PlatformExceptionCode.Warning_Data_CompHeatInjTooMany),
            VaporInjection = GetCompressorInjectionMode(null!, set.WetAndVaporInjectionModels, CompressorInjectionState.Vapor),
            WetInjection = GetCompressorInjectionMode(null!, set.WetAndVaporInjectionModels, CompressorInjectionState.Wet),
        };
    }

    /// <summary>
    /// Requires exactly one compressor row for the model and reports a failure under the given
    /// exception code, then attaches that row's envelopes.
    /// </summary>
    private CompressorDefinition GetInjectionPart(string model, PlatformExceptionCode code)
    {
        var results = Ctx.Compressor.Where(c => c.Model == model).ToList();
        ExceptionService.CheckDataIsSingle(results, GetErrorMessageModel(Model_None, "Compressor", nameof(CompressorDefinition.Model), model),
                                                    GetErrorMessageModel(Model_TooMany, "Compressor", nameof(CompressorDefinition.Model), model),
                                                    null!, code);
        var c = results.First();
        c.Envelopes = GetValidationCompressorEnvelopes(null!, c.EnvelopeGroupName);
        return c;
    }

    /// <summary>
    /// The staging sequence a system names, or null when it names none (the engine then stages
    /// by each compressor's maximum stage).
    /// </summary>
    internal CompressorStaging? GetCompressorStagingSequence(ModelDx system) => GetCompressorStagingPrivate(system.CompressorStagingId);

    /// <summary>
    /// Same lookup for condensing units, which carry the staging id in CompressorStagingID.
    /// </summary>
    internal CompressorStaging? GetCompressorStagingSequence(ModelDxCondensingUnit system) => GetCompressorStagingPrivate(system.CompressorStagingID);

    /// <summary>
    /// A null id returns null without querying; an id with no row also gives null, while two rows
    /// with the same id make SingleOrDefault throw.
    /// </summary>
    private CompressorStaging? GetCompressorStagingPrivate(int? id) =>
        id is null ? null : Ctx.Set<CompressorStaging>().SingleOrDefault(s => s.Id == id);

    #endregion

    #region Fan

    /// <summary>
    /// The fan rows with this id (at most one; the caller requires exactly one).
    /// </summary>
    internal List<FanDefinition> GetFanByID(int id) => [.. Ctx.Set<FanDefinition>().Where(f => f.Id == id)];

    /// <summary>
    /// The named motors that match the feature string's voltage and conditions, each with the
    /// feature values that select it for the fan scope, ordered by RPM then HP.
    /// </summary>
    internal List<MotorDefinition> GetFanMotors(FeatureString fs, string fanScope, IEnumerable<string> motorNames)
    {
        // Enum.Parse throws ArgumentException when the text names no FanScopeEnum member.
        var scope = Enum.Parse<FanScopeEnum>(fanScope);
        // The set removes duplicate names, and its Contains is translated by EF Core into an IN
        // filter on the database side.
        var names = motorNames.ToHashSet();
        var motors = GetResultsVoltage(Ctx.Motor.Where(m => names.Contains(m.MotorName)), fs);
        // ToDictionary throws if two matrix rows for one motor name survive the scope and
        // condition filters, so each motor may have at most one row per fan scope.
        var matrix = GetResults(Ctx.FanMotorFeatureMatrix.Where(m => names.Contains(m.MotorName) && m.FanType == scope), fs)
            .ToDictionary(m => m.MotorName, m => m);
        foreach (var motor in motors)
        {
            // Every motor returned must have a matrix row; matrix rows with no matching motor are
            // ignored.
            if (!matrix.TryGetValue(motor.MotorName, out var m))
                throw new DataNullException(fs, $"Missing the {nameof(FanMotorFeatureMatrix)} {scope} record for motor '{ExceptionHelper.EscapeEngineeringTerm(motor.MotorName)}'.");
            motor.MotorSizeFeatureCode = m.MotorSizeFeatureCode;
            motor.MotorSizeFeatureValue = m.MotorSizeFeatureValue;
            motor.MotorTypeFeatureCode = m.MotorTypeFeatureCode;
            motor.MotorTypeFeatureValue = m.MotorTypeFeatureValue;
        }
        // For example, motors at (1800 RPM, 5 HP), (1200 RPM, 10 HP) and (1800 RPM, 3 HP) come
        // back as 1200/10, 1800/3, 1800/5.
        return [.. motors.OrderBy(m => m.RPM).ThenBy(m => m.HP)];
    }

    #endregion

    #region Piping

    internal PipingComponentDefinition GetPipingComponent(string name, FeatureString fs)
    {
        var results = Ctx.PipingComponent.Where(c => c.Name == name).ToList();
        // The feature string is passed so that a missing or duplicate component name is reported
        // against it.
        ExceptionService.CheckDataIsSingle(results, GetErrorMessageModel(Model_None, "PipingComponent", nameof(PipingComponentDefinition.Name), name),
                                                    GetErrorMessageModel(Model_TooMany, "PipingComponent", nameof(PipingComponentDefinition.Name), name),
                                                    fs);
        return results.First();
    }

    #endregion

    #region Pump

    /// <summary>
    /// One row per available pump of this type and scope whose condition the feature string
    /// meets, with the pump, its size features and its motor names.
    /// </summary>
    internal List<PumpAssemblyData> GetPumpAssemblyData(FeatureString fs, PumpConfigurationEnum pumpType, PumpScopeEnum pumpScope)
    {
        // Quantity rows whose FsType is null or empty match any feature string type.
        var fsType = GetFsTypeString(fs);
        // Enum names are compared as text, so the stored PumpType and PumpScope values must spell
        // the enum member exactly.
        string type = pumpType.ToString(), scope = pumpScope.ToString();
        // The column filters run in the database; the condition string can only be checked in
        // memory, after the rows are loaded.
        var quantities = Ctx.PumpQuantity
            .Where(q => q.PumpType == type && q.PumpScope == scope && (q.FsType == null || q.FsType == "" || q.FsType == fsType))
            .ToList()
            .Where(q => fs.MeetsCondition(q.ConditionString))
            .ToList();

        var data = new List<PumpAssemblyData>(quantities.Count);
        foreach (var q in quantities)
        {
            // Each quantity row must point to an existing pump and motor group; a missing one
            // throws DataNullException naming the id.
            var pump = Ctx.Pump.SingleOrDefault(p => p.Id == q.PumpId)
                ?? throw new DataNullException(fs, GetErrorMessageModel(Model_None, nameof(PerformanceDbContext.Pump), nameof(Pump.Id), q.PumpId.ToString()));
            var group = Ctx.PumpMotorGroup.SingleOrDefault(g => g.Id == q.PumpMotorGroupID)
                ?? throw new DataNullException(fs, GetErrorMessageModel(Model_None, nameof(PerformanceDbContext.PumpMotorGroup), nameof(PumpMotorGroup.Id), q.PumpMotorGroupID.ToString()));
            // The size matrix uses the same FsType wildcard but no condition string, and must have
            // exactly one row per pump and scope.
            var matrices = Ctx.PumpSizeFeatureMatrix
                .Where(m => m.PumpId == q.PumpId && m.PumpScope == scope && (m.FsType == null || m.FsType == "" || m.FsType == fsType)).ToList();
            ExceptionService.CheckDataIsSingle(matrices, string.Format(Fs_None, nameof(PumpSizeFeatureMatrix), fs.FullFeatureString),
                                                         string.Format(Fs_TooMany, nameof(PumpSizeFeatureMatrix), fs.FullFeatureString), fs);
            var matrix = matrices.First();

            // PumpMotorList example: "M1; M2;;M3 " splits, trims and drops the empty entry to give
            // ["M1", "M2", "M3"].
            data.Add(new PumpAssemblyData
            {
                PumpQuantityID = q.Id,
                PumpQuantity = q.PumpQuantity1,
                PumpType = pumpType,
                PumpScope = pumpScope,
                ConditionString = q.ConditionString,
                FsType = q.FsType,
                PumpID = pump.Id,
                PumpName = pump.PumpName,
                Description = pump.Description,
                RPMMax = pump.RPMMax,
                RPMTest = pump.RPMTest,
                Weight = pump.Weight,
                PumpSizeFeatureMatrixID = matrix.Id,
                PumpSeriesFeatureCode = matrix.PumpSeriesFeatureCode,
                PumpSeriesFeatureValue = matrix.PumpSeriesFeatureValue,
                PumpSizeFeatureCode = matrix.PumpSizeFeatureCode,
                PumpSizeFeatureValue = matrix.PumpSizeFeatureValue,
                PumpMotorGroupID = group.Id,
                PumpMotorList = [.. group.MotorNameList.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)],
            });
        }
        // Empty when no quantity row matches the type, scope, FsType and condition.
        return data;
    }

    /// <summary>
    /// The named motors that match the feature string's voltage and conditions, each with the
    /// feature values that select it for the pump scope.
    /// </summary>
    internal List<MotorDefinition> GetPumpMotors(FeatureString fs, PumpScopeEnum pumpScope, IEnumerable<string> motorNames)
    {
        var fsType = GetFsTypeString(fs);
        var scope = pumpScope.ToString();
        var names = motorNames.ToHashSet();
        var motors = GetResultsVoltage(Ctx.Motor.Where(m => names.Contains(m.MotorName)), fs);
        // Unlike the fan lookup, the FsType wildcard and the condition string are applied before
        // ToDictionary, so duplicate rows for a motor throw only when both pass the conditions.
        var matrix = Ctx.PumpMotorFeatureMatrix
            .Where(m => names.Contains(m.MotorName) && m.PumpScope == scope && (m.FsType == null || m.FsType == "" || m.FsType == fsType))
            .ToList()
            .Where(m => fs.MeetsCondition(m.ConditionString))
            .ToDictionary(m => m.MotorName, m => m);
        foreach (var motor in motors)
        {
            // Every voltage-matched motor needs a pump matrix row for this scope, or the lookup
            // fails here.
            if (!matrix.TryGetValue(motor.MotorName, out var m))
                throw new DataNullException(fs, $"Missing the {nameof(PumpMotorFeatureMatrix)} {scope} record for motor '{ExceptionHelper.EscapeEngineeringTerm(motor.MotorName)}'.");
            motor.MotorSizeFeatureCode = m.MotorSizeFeatureCode;
            motor.MotorSizeFeatureValue = m.MotorSizeFeatureValue;
            motor.MotorTypeFeatureCode = m.MotorTypeFeatureCode;
            motor.MotorTypeFeatureValue = m.MotorTypeFeatureValue;
        }
        // Ordered by RPM, then HP, the same as the fan motors.
        return [.. motors.OrderBy(m => m.RPM).ThenBy(m => m.HP)];
    }

    /// <summary>
    /// The pump's curve points in ascending flow; an unknown id gives an empty list.
    /// </summary>
    internal List<PumpData> GetPumpDataByPumpID(int pumpId) =>
        [.. Ctx.PumpData.Where(p => p.PumpId == pumpId).OrderBy(p => p.GPM)];

    #endregion
}
