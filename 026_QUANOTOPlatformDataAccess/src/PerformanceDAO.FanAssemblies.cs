/*
 * Reads performance data through Ctx and builds fan selections. GetFanAssemblyData picks one of
 * two paths. With a combined fan/motor feature, each matching quantity row is paired with its one
 * motor. Otherwise, fan quantities, motor groups, size matrices and motor feature matrices are
 * each loaded in one batch and joined in memory. Both paths filter by voltage inside the query and
 * by fs.MeetsCondition after loading. They then fetch curve and sound points once per distinct fan
 * id or wheel name and attach them to the fan entities before building one FanAssemblyData per
 * quantity row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using Microsoft.EntityFrameworkCore;

namespace QUANOTO.Platform.DataAccess;

public sealed partial class PerformanceDAO
{
    /// <summary>
    /// Looks up one motor by exact name under the feature string's voltage. The two messages passed
    /// to CheckDataIsSingle cover the zero-match and many-match cases, with MotorNotFound as the
    /// code.
    /// </summary>
    private MotorDefinition GetMotorPrivate(FeatureString fs, string model)
    {
        var results = GetResultsVoltage(Ctx.Motor.Where(m => m.MotorName == model), fs);

        results.CheckDataIsSingle(GetErrorMessageModel(Model_None, "Motor", "MotorName", model),
            GetErrorMessageModel(Model_TooMany, "Motor", "MotorName", model),
            fs, exceptionCode: PlatformExceptionCode.MotorNotFound);
        return results.First();
    }

    /// <summary>
    /// Returns every envelope row in the named group, with no voltage or condition filter. An empty
    /// result goes to CheckDataIsAny with ValidationCompressorEnvelopeNotFound.
    /// </summary>
    public List<ValidationCompressorEnvelope> GetValidationCompressorEnvelopes(FeatureString fs, string envelope)
    {
        var results = Ctx.ValidationCompressorEnvelope
            .Where(v => v.EnvelopeGroupName == envelope).ToList();

        results.CheckDataIsAny(GetErrorMessageModel(Model_None, "ValidationCompressorEnvelope", "EnvelopeGroupName", envelope),
            fs, exceptionCode: PlatformExceptionCode.ValidationCompressorEnvelopeNotFound);
        return results;
    }

    /// <summary>
    /// Batched fan curve lookup. One IN query loads the curve points for all ids, and the result
    /// is partitioned by id in memory.
    /// </summary>
    private Dictionary<int, List<FanDataDefinition>> GetFanCurveData(HashSet<int> ids)
    {
        var all = Ctx.FanData.Where(f => ids.Contains(f.FanId)).ToList();

        // Every requested id gets an entry, and it is an empty list when no points exist, so
        // callers can index by any id in the set. Each id rescans all loaded rows, so the cost
        // grows with ids times points.
        var curveByFanId = new Dictionary<int, List<FanDataDefinition>>(ids.Count);
        foreach (var id in ids)
            curveByFanId[id] = all.Where(p => p.FanId == id).OrderBy(p => p.CFM).ToList();

        return curveByFanId;
    }

    /// <summary>
    /// Batched fan sound lookup, same partition-by-key-in-memory shape as the curve data.
    /// </summary>
    private Dictionary<string, List<FanSoundDefinition>> GetFanSoundData(HashSet<string> wheels)
    {
        var all = Ctx.FanSound.Where(s => wheels.Contains(s.FanName)).ToList();

        var soundByWheelName = new Dictionary<string, List<FanSoundDefinition>>(wheels.Count);
        foreach (var wheel in wheels)
            soundByWheelName[wheel] = all.Where(fs => fs.FanName == wheel).OrderBy(p => p.DirectionCode).ThenBy(p => p.CFM).ToList();

        return soundByWheelName;
    }

    /// <summary>
    /// Fan-dropdown path for a combined fan/motor feature. No motor is known up front, so this
    /// resolves every matching (fan quantity, motor) row the feature pairs and emits one
    /// FanAssemblyData per row whose motor resolves.
    /// </summary>
    private List<FanAssemblyData> GetFanAssemblyData_CombinedFeature(FeatureString fs, FanScopeEnum application)
    {
        // The voltage filter runs in the query. MeetsCondition is a C# call on the feature string,
        // so it can only be applied after ToList has loaded the rows.
        var quantities = Ctx.FanQuantityCombinedFeature
            .Where(e => e.FanType == application && e.IsAvailable).WhereBaseEntityVoltageMatches(fs, asSplitQuery: false)
            .AsSplitQuery()
            .ToList()
            .Where(e => fs.MeetsCondition(e.ConditionString)).ToList();

        // Batch the fan curve/sound lookups by the set of distinct fan ids/names this assembly
        // actually hit, rather than issuing a separate FanData/FanSound query per quantity row.
        var namesMotor = new HashSet<string>(quantities.Count);
        var namesFanWheel = new HashSet<string>(quantities.Count);
        var fanIds = new HashSet<int>(quantities.Count);
        foreach (var e in quantities)
        {
            fanIds.Add(e.FanId);
            namesFanWheel.Add(e.Fan.Name);
            namesMotor.Add(e.MotorName);
        }

        // ToDictionary throws if two surviving motors share a name. Motors that fail the voltage
        // or condition check simply drop out of the dictionary.
        var motors = Ctx.Motor.Where(m => namesMotor.Contains(m.MotorName)).WhereBaseEntityVoltageMatches(fs, asSplitQuery: false).ToList()
            .Where(m => fs.MeetsCondition(m.ConditionString))
            .ToDictionary(m => m.MotorName, m => m);

        var curveByFanId = GetFanCurveData(fanIds);
        var soundByWheelName = GetFanSoundData(namesFanWheel);

        var energyIndex = GetFanEnergyIndex(fs);
        var minOperatingEfficiency = GetFanMinimumOperatingEfficiency(fs, application);

        var data = new List<FanAssemblyData>(quantities.Count);

        foreach (var q in quantities)
        {
            // Rows whose motor was filtered out are skipped silently, whereas the non-combined
            // path throws on missing curve, sound or matrix data.
            if (!motors.TryGetValue(q.MotorName, out var m))
                continue;

            // This assigns onto the fan entity itself, so rows that share a fan object also share
            // the same curve and sound lists.
            q.Fan.Curve = curveByFanId[q.Fan.Id];
            q.Fan.Sound = soundByWheelName[q.Fan.Name];

            // Each row gets its own copy of the motor. Both the size and the type codes take the
            // row's single feature code and value, because here the combined row is the only
            // source of a feature assignment.
            var motor = new MotorDefinition(m)
            {
                MotorSizeFeatureCode = q.FeatureCode,
                MotorSizeFeatureValue = q.FeatureValue,
                MotorTypeFeatureCode = q.FeatureCode,
                MotorTypeFeatureValue = q.FeatureValue
            };

            // Each row yields one assembly with exactly one motor, so a fan paired with three
            // motors appears as three assemblies.
            var assembly = new FanAssemblyData
            {
                Quantity = new FanQuantity
                {
                    FanId = q.FanId,
                    Fan = q.Fan,
                    Quantity = q.Quantity,
                    FanType = q.FanType,
                    DriveType = q.DriveType,
                    HasInletScreen = q.HasInletScreen
                },
                Motors = [motor],
                MotorNames = [q.MotorName],
                SizeFeatureMatrix = new FanSizeFeatureMatrix
                {
                    FanId = q.FanId,
                    FanType = q.FanType,
                    FeatureCode = q.FeatureCode,
                    FeatureValue = q.FeatureValue,
                    IsFullWidthFan = q.IsFullWidthFan
                },
                FanEnergyIndexCalculationStandard = energyIndex.CalculationStandard,
                FanEnergyIndexMotorEfficiencyCalculation = energyIndex.MotorEfficiency,
                MinimumOperatingFanEfficiency = minOperatingEfficiency
            };

            data.Add(assembly);
        }

        return data;
    }

    internal List<FanAssemblyData> GetFanAssemblyData(FeatureString fs, FanScopeEnum application)
    {
        // With a combined fan/motor feature, the separate size and motor feature matrices are
        // never consulted.
        if (HasCombinedFanMotorFeature(fs, application))
            return GetFanAssemblyData_CombinedFeature(fs, application);

        //Get FanQuantity data
        var fansingle = Ctx.FanQuantity
            .Where(e => e.FanType == application && e.IsAvailable).WhereBaseEntityVoltageMatches(fs, asSplitQuery: true)
            .Include(e => e.Fan)
            .Include(e => e.FanMotorGroup)
            .AsSplitQuery()
            .ToList();

        var fanMatches = fansingle.Where(e => fs.MeetsCondition(e.ConditionString)).ToList();

        //Batch the Fans for Curve Data.
        var namesFanWheel = new HashSet<string>(fanMatches.Count);
        var ids = new HashSet<int>(fanMatches.Count);
        foreach (var f in fanMatches)
        {
            ids.Add(f.FanId);
            namesFanWheel.Add(f.Fan.Name);
        }

        // Keyed by FanId, so a fan with two surviving size matrices makes ToDictionary throw. A
        // fan with none is caught later in the assembly loop.
        var fanMatrices = Ctx.FanSizeFeatureMatrix
            .Where(m => ids.Contains(m.FanId)).Where(m => m.FanType == application).WhereBaseEntityMatches(fs, asSplitQuery: true).ToList()
            .Where(e => fs.MeetsCondition(e.ConditionString))
            .ToDictionary(m => m.FanId, m => m);

        //Collect the motor names the fan set actually references, then batch the full motor
        //records once rather than one entity per referenced motor.
        var namesMotor = new HashSet<string>();
        namesMotor.UnionWith(fanMatches.SelectMany(q => q.FanMotorGroup.MotorNames));

        var motors = Ctx.Motor
            .Where(m => namesMotor.Contains(m.MotorName)).WhereBaseEntityVoltageMatches(fs, asSplitQuery: false).ToList()
            .Where(m => fs.MeetsCondition(m.ConditionString))
            .ToDictionary(m => m.MotorName, m => m);

        // Rebuilt from the motors that survived voltage and condition filtering, so the feature
        // matrix query below asks only for usable motors.
        namesMotor = [];
        namesMotor.UnionWith(motors.Values.Select(m => m.MotorName));

        var featureMatrix = Ctx.FanMotorFeatureMatrix
            .Where(m => namesMotor.Contains(m.MotorName)).Where(m => m.FanType == application).WhereBaseEntityMatches(fs, asSplitQuery: true).ToList()
            .Where(e => fs.MeetsCondition(e.ConditionString))
            .ToDictionary(m => m.MotorName, m => m);

        if (featureMatrix.Count == 0)
            throw new DataNullException($"Could not find any motor <-> feature value relationships.");

        // The matrix query is limited to names in motors and its keys are unique, so equal counts
        // mean each resolved motor has exactly one feature assignment. For example, 5 motors with
        // 4 matrices throws here.
        if (featureMatrix.Count != motors.Count)
            throw new DataNullException($"Missing some feature assignments for some fan motors.");

        foreach (var (motorName, m) in featureMatrix)
        {
            // This changes the shared motor entity, so every assembly that references this motor
            // sees the same feature codes.
            var motor = motors[motorName];
            motor.MotorSizeFeatureCode = m.MotorSizeFeatureCode;
            motor.MotorSizeFeatureValue = m.MotorSizeFeatureValue;
            motor.MotorTypeFeatureCode = m.MotorTypeFeatureCode;
            motor.MotorTypeFeatureValue = m.MotorTypeFeatureValue;
        }

        // One batched curve lookup for every distinct fan this assembly references, rather than
        // a separate FanData query per quantity row.
        var curveByFanId = GetFanCurveData(ids);
        var soundByWheelName = GetFanSoundData(namesFanWheel);

        // Fetched once and copied onto every assembly.
        var energyIndex = GetFanEnergyIndex(fs);
        var minOperatingEfficiency = GetFanMinimumOperatingEfficiency(fs, application);

        var data = new List<FanAssemblyData>(fanMatches.Count);

        foreach (var q in fanMatches)
        {
            // A missing curve, sound or size matrix for any row stops the whole call with a
            // PlatformException naming the fan.
            if (!curveByFanId.TryGetValue(q.Fan.Id, out var curve))
                throw new PlatformException(fs, $"Did not find matching {nameof(PerformanceDbContext.FanData)} record for {nameof(FanQuantity.Fan)}.{nameof(FanDefinition.Id)} {q.Fan.Id}");

            if (!soundByWheelName.TryGetValue(q.Fan.Name, out var sound))
                throw new PlatformException(fs, $"Did not find matching {nameof(PerformanceDbContext.FanSound)} record for {nameof(FanQuantity.Fan)}.{nameof(FanDefinition.Name)} {q.Fan.ErrorName}");

            if (!fanMatrices.TryGetValue(q.Fan.Id, out var assemblyMatrix))
                throw new PlatformException(fs, $"Did not find matching {nameof(FanSizeFeatureMatrix)} record for {nameof(FanQuantity.Fan)}.{nameof(FanDefinition.Id)} {q.Fan.Id}");

            q.Fan.Curve = curve;
            q.Fan.Sound = sound;

            // Keeps only the group motors that resolved, in the group's own order. An assembly can
            // end up with no motors here without any error.
            var motorsForAssembly = q.FanMotorGroup.MotorNames
                .Where(motors.ContainsKey)
                .ToList();

            // Motors is sorted by RPM then HP, while MotorNames keeps group order, so the two
            // lists need not line up by index. A group [A, B, C] with B dropped, A at 1800 RPM and
            // C at 1200 RPM gives MotorNames [A, C] and Motors [C, A].
            var motorDefs = motorsForAssembly
                .Select(m => motors[m])
                .OrderBy(m => m.RPM)
                .ThenBy(m => m.HP)
                .ToList();

            // Unlike the combined path, the loaded quantity entity and size matrix are used
            // directly rather than copied into new objects.
            var assembly = new FanAssemblyData
            {
                Quantity = q,
                Motors = motorDefs,
                MotorNames = motorsForAssembly,
                SizeFeatureMatrix = assemblyMatrix,
                FanEnergyIndexCalculationStandard = energyIndex.CalculationStandard,
                FanEnergyIndexMotorEfficiencyCalculation = energyIndex.MotorEfficiency,
                MinimumOperatingFanEfficiency = minOperatingEfficiency
            };

            data.Add(assembly);
        }

        return data;
    }
}
