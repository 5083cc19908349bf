/*
 * Resolves the fan and motor for one fan application (supply, return or exhaust) from a feature
 * string and packs them into a FanAssemblyData, together with the fan's curve points, sound points
 * and fan energy index settings. GetFanAssemblyData_Single is the entry point. When
 * HasCombinedFanMotorFeature is true, it hands off to the combined-feature path, where one
 * FanQuantityCombinedFeature row carries the fan, quantity and motor name. Otherwise it chains
 * lookups: size-matrix rows yield candidate fan ids, quantity rows narrow them by fan count, and
 * the motor matrix plus the Motor table yield one motor. Missing or ambiguous data is reported
 * through ExceptionService, each check with its own PlatformExceptionCode.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.DataAccess
{
    public sealed partial class PerformanceDAO
    {
        internal FanAssemblyData GetFanAssemblyDataCombinedFeature_Single(
            FeatureString fs,
            FanScopeEnum application)
        {
            // Only the first code of the pair is used here, while the separate path uses the
            // second; the same code and its option value later fill both the motor size and motor
            // type fields.
            var (code, _) = GetFanCodes(fs, application);
            var option = fs.FeatureByName(code);

            // Feature, type and voltage filters run in the query, and ModelMatches then runs in
            // memory on the rows that ToList materialized.
            var availableQuantities = Ctx.FanQuantityCombinedFeature
                .Where(e => e.FanType == application)
                .Where(e => e.FeatureCode == code)
                .Where(e => e.FeatureValue == option)
                .WhereBaseEntityVoltageMatches(fs)
                .AsSplitQuery()
                .ToList()
                .Where(query => query.ModelMatches(fs))
                .ToList();

            // Exactly one row must remain; the two messages cover the empty case and the
            // more-than-one case under one error code.
            ExceptionService.CheckDataIsSingle(
                availableQuantities,
                $"No {application} {nameof(FanQuantityCombinedFeature)} records found for '{fs.FullFeatureString}'",
                $"Too many {application} {nameof(FanQuantityCombinedFeature)} records found for '{fs.FullFeatureString}'",
                fs,
                PlatformExceptionCode._104);

            var quantity = availableQuantities.First();

            var motor = GetMotorDefinitionByMotorNameAndFs(quantity.MotorName, fs);
            // There is no separate motor feature on this path, so the combined code and option
            // stand in for both motor size and motor type.
            motor.MotorSizeFeatureCode = code;
            motor.MotorSizeFeatureValue = option;
            motor.MotorTypeFeatureCode = code;
            motor.MotorTypeFeatureValue = option;

            // Curve points are sorted ascending by CFM; the sound query below matches on fan name
            // rather than id, and inside its lambda fs is a FanSound row, not the feature string.
            quantity.Fan.Curve = Ctx.FanData
                .Where(p => p.FanId == quantity.Fan.Id)
                .OrderBy(p => p.CFM)
                .ToList();

            quantity.Fan.Sound = Ctx.FanSound
                .Where(fs => fs.FanName == quantity.Fan.Name)
                .OrderBy(p => p.DirectionCode)
                .ThenBy(p => p.CFM)
                .ToList();

            var energyIndex = GetFanEnergyIndex(fs);

            // Fan, quantity, type and size details are copied field by field from the single
            // combined row, so SizeFeatureMatrix is built from that row's own code, value and
            // full-width flag rather than loaded from FanSizeFeatureMatrix.
            return new FanAssemblyData
            {
                Quantity = new FanQuantity // Trim Excess.
                {
                    FanId = quantity.FanId,
                    Fan = quantity.Fan,
                    Quantity = quantity.Quantity,
                    FanType = quantity.FanType,
                    DriveType = quantity.DriveType,
                    HasInletScreen = quantity.HasInletScreen
                },
                Motors = new List<MotorDefinition> { motor },
                MotorNames = new List<String?> { quantity.MotorName },
                SizeFeatureMatrix = new FanSizeFeatureMatrix // Trim Excess.
                {
                    FanId = quantity.FanId,
                    FanType = quantity.FanType,
                    FeatureCode = quantity.FeatureCode,
                    FeatureValue = quantity.FeatureValue,
                    IsFullWidthFan = quantity.IsFullWidthFan
                },
                FanEnergyIndexCalculationStandard = energyIndex.CalculationStandard,
                FanEnergyIndexMotorEfficiencyCalculation = energyIndex.MotorEfficiency,
            };
        }

        internal FanAssemblyData GetFanAssemblyData_Single(
            FeatureString fs,
            FanScopeEnum application)
        {
            if (HasCombinedFanMotorFeature(fs, application))
            {
                return GetFanAssemblyDataCombinedFeature_Single(fs, application);
            }

            // The second code of the pair is the fan size feature.
            var (_, codeFanSize) = GetFanCodes(fs, application);
            var optionFanSize = fs.FeatureByName(codeFanSize);

            var (codeMotorSize, codeMotorType) = GetFanMotorCodes(fs, application);
            var optionMotorSize = fs.FeatureByName(codeMotorSize);
            var optionMotorType = fs.FeatureByName(codeMotorType);

            // The fan count and full-width flag come from the unit settings for the chosen
            // application; any other enum value throws.
            var (quantityFans, isFullWidth) = application switch
            {
                FanScopeEnum.Supply => (fs.UnitDetails.SupplyFanQty, fs.UnitOptions.Has_FullWidthSupplyFan),
                FanScopeEnum.Return => (fs.UnitDetails.ReturnFanQty, fs.UnitOptions.Has_FullWidthReturnFan),
                FanScopeEnum.Exhaust => (fs.UnitDetails.ExhaustFanQty, fs.UnitOptions.Has_FullWidthExhaustFan),
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(FanScopeEnum)} ({application}).")
            };

            // A matrix row matches when its FeatureValue contains the selected size option, not
            // only when it equals it.
            var optionsSizeMatrixDefinitions = Ctx.FanSizeFeatureMatrix
                .Where(m => m.FanType == application)
                .Where(m => m.IsFullWidthFan == isFullWidth)
                .Where(m => m.FeatureCode == codeFanSize)
                .Where(m => m.FeatureValue.Contains(optionFanSize))
                .WhereBaseEntityMatches(fs, inverseRules: true)
                .ToList()
                .Where(m => m.ModelMatches(fs, inverseRules: true))
                .ToList();

            // The set removes repeated fan ids, for example matrix rows with FanIds 7, 7 and 12
            // give {7, 12}, and feeds the Contains filter in the next query.
            var ids = new HashSet<Int32>();
            foreach (var id in optionsSizeMatrixDefinitions.Select(m => m.FanId))
            {
                ids.Add(id);
            }

            // Fan and FanMotorGroup are loaded with each row, and only rows whose Quantity equals
            // the unit's fan count for this application are kept.
            var availableQuantities = Ctx.FanQuantity
                .Include(e => e.Fan)
                .Include(m => m.FanMotorGroup)
                .Where(m => m.FanType == application)
                .Where(m => m.Quantity == quantityFans)
                .Where(m => ids.Contains(m.FanId))
                .WhereBaseEntityVoltageMatches(fs, inverseRules: true)
                .AsSplitQuery()
                .ToList()
                .Where(query => query.ModelMatches(fs))
                .ToList();

            // Only an empty result is an error here; several rows are allowed and the first one is
            // used.
            ExceptionService.CheckDataIsAny(
                availableQuantities,
                $"No {application} {nameof(FanQuantity)} records found for '{fs.FullFeatureString}'",
                fs,
                PlatformExceptionCode._98);

            var quantity = availableQuantities.First();
            // The chosen FanId came from these matrix rows through ids, so this predicate finds a
            // match.
            var sizeMatrix = optionsSizeMatrixDefinitions.First(m => m.FanId == quantity.FanId);

            // Motor size must match exactly, while the motor type value only has to contain the
            // selected option.
            var optionsMotorMatrixDefinitions = Ctx.FanMotorFeatureMatrix
                .Where(m => m.MotorSizeFeatureCode == codeMotorSize)
                .Where(m => m.MotorTypeFeatureCode == codeMotorType)
                .Where(m => m.MotorSizeFeatureValue == optionMotorSize)
                .Where(m => m.MotorTypeFeatureValue.Contains(optionMotorType))
                .WhereBaseEntityMatches(fs, inverseRules: true)
                .ToList()
                .Where(m => m.ModelMatches(fs, inverseRules: true))
                .ToList();

            ExceptionService.CheckDataIsAny(
                optionsMotorMatrixDefinitions,
                $"No {application} {nameof(FanMotorFeatureMatrix)} records found for '{fs.FullFeatureString}'",
                fs,
                PlatformExceptionCode._99);

            var matrixMotor = optionsMotorMatrixDefinitions.First();

            // The motor name from the first matrix row is narrowed by voltage in the query, then
            // by ModelMatches in memory.
            var motorsAvailable = Ctx.Motor
                .Where(m => m.MotorName == matrixMotor.MotorName)
                .WhereBaseEntityVoltageMatches(fs)
                .ToList()
                .Where(m => m.ModelMatches(fs))
                .ToList();

            // Exactly one motor row must remain; the too-many message reports how many were found.
            ExceptionService.CheckDataIsSingle(
                motorsAvailable,
                $"No {application} {nameof(Ctx.Motor)} records found for '{fs.FullFeatureString}'",
                $"Found too many {application} {nameof(Ctx.Motor)} records ({motorsAvailable.Count}) for '{fs.FullFeatureString}'",
                fs,
                PlatformExceptionCode._100);

            var motor = motorsAvailable.First();
            // The matrix row's feature codes and values are copied onto the motor, so the result
            // records which features selected it.
            motor.MotorSizeFeatureCode = matrixMotor.MotorSizeFeatureCode;
            motor.MotorSizeFeatureValue = matrixMotor.MotorSizeFeatureValue;
            motor.MotorTypeFeatureCode = matrixMotor.MotorTypeFeatureCode;
            motor.MotorTypeFeatureValue = matrixMotor.MotorTypeFeatureValue;

            quantity.Fan.Curve = Ctx.FanData
                .Where(p => p.FanId == quantity.Fan.Id)
                .OrderBy(p => p.CFM)
                .ToList();

            quantity.Fan.Sound = Ctx.FanSound
                .Where(fs => fs.FanName == quantity.Fan.Name)
                .OrderBy(p => p.DirectionCode)
                .ThenBy(p => p.CFM)
                .ToList();

            var energyIndex = GetFanEnergyIndex(fs);

            // Unlike the combined path, Quantity and SizeFeatureMatrix are the loaded entities
            // themselves.
            return new FanAssemblyData
            {
                MotorNames = new List<String?> { motor.MotorName },
                Quantity = quantity,
                SizeFeatureMatrix = sizeMatrix,
                Motors = new List<MotorDefinition> { motor },
                FanEnergyIndexCalculationStandard = energyIndex.CalculationStandard,
                FanEnergyIndexMotorEfficiencyCalculation = energyIndex.MotorEfficiency,
            };
        }

        /// <summary>
        /// Returns the fan's curve points sorted ascending by CFM, the same order used for
        /// Fan.Curve above.
        /// </summary>
        private List<FanDataDefinition> GetFanCurveDataPoints(Int32 id) => Ctx.FanData
            .Where(d => d.FanId == id)
            .OrderBy(p => p.CFM)
            .ToList();

        /// <summary>
        /// SingleOrDefault throws if filtering leaves more than one definition; when none remains,
        /// a new default FanEnergyIndexDefinition is returned instead of null.
        /// </summary>
        internal FanEnergyIndexDefinition GetFanEnergyIndex(FeatureString fs) => FilterResults(GetFanEnergyIndicesPrivate(), fs)
            .ToList()
            .SingleOrDefault()
            ?? new FanEnergyIndexDefinition();

        private Double GetFanMinimumOperatingEfficiency(
            FeatureString fs,
            FanScopeEnum application)
        {
            // Maps the fan application to its validation component; other enum values throw.
            var validationComponent = application switch
            {
                FanScopeEnum.Supply => ValidationComponent.FanSupply,
                FanScopeEnum.Return => ValidationComponent.FanReturn,
                FanScopeEnum.Exhaust => ValidationComponent.FanExhaust,
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(FanScopeEnum)} ({application}).")
            };

            var validation = GetValidation(fs, ValidationStage.Selection, validationComponent, ValidationCode.FAN_MIN_EFFICIENCY);

            // Returns 0.00 when no FAN_MIN_EFFICIENCY validation is found for the selection stage
            // or its Value is null.
            return validation?.Value ?? 0.00;
        }
    }
}
