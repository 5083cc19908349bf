/*
 * Reads fan motor, fan sound and heat-exchanger records from the EF Core context for a feature
 * string, and holds static helpers that turn a fan scope and feature-string generation into the
 * feature codes those lookups need. GetFanMotor chooses between a combined fan/motor feature table
 * and a motor size/type matrix; both paths end by resolving a motor definition from the matched
 * row's motor name. The heat-exchanger methods wrap a model name in HeatExchangerData and fill one
 * or more geometry slots from per-type tables, and the outdoor variant walks a fixed table order
 * until HasData turns true. The remaining static helpers filter class-level collections (FsTypes,
 * FanPiezoMapping, FeaturesToUpdate, Fs45AuxiliaryHeatStagings) rather than the database.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using Microsoft.EntityFrameworkCore;

namespace QUANOTO.Platform.DataAccess
{
    public sealed partial class PerformanceDAO
    {
        #region Private attributes and methods

        /// <summary>
        /// Only the first code from GetFanCodes is used; its option value, the fan scope and the
        /// voltage filter narrow the database query. The condition strings are then tested on the
        /// materialised rows, because MeetsCondition is a FeatureString method run per record.
        /// Exactly one row must survive; the two messages cover the none and too-many cases.
        /// </summary>
        private MotorDefinition GetFanMotorCombinedFeature(FeatureString fs, FanScopeEnum application)
        {
            // Get the codes of consideration:
            var (code, _) = GetFanCodes(fs, application);

            // Get the option feature value:
            string option = fs.FeatureByName(code, false);

            // Get all that could possibly apply:
            List<FanQuantityCombinedFeature> listFilteredOnly = [.. Ctx.FanQuantityCombinedFeature
                                                  .Where(e => e.FanType == application)
                                                  .Where(e => e.FeatureCode == code)
                                                  .Where(e => e.FeatureValue == option)
                                                  .WhereBaseEntityVoltageMatches(fs)
                                                  .AsSplitQuery()];

            // Then, filter those on conditionals:
            List<FanQuantityCombinedFeature> list = [.. listFilteredOnly.Where(e => fs.MeetsCondition(e.ConditionString))];

            // Check that there is one record:
            ExceptionService.CheckDataIsSingle(
                    list,
                    $"No {application} {nameof(FanQuantityCombinedFeature)} records found for '{fs.FullFeatureString}'",
                    $"Too many {application} {nameof(FanQuantityCombinedFeature)} records found for '{fs.FullFeatureString}'",
                    fs);

            // After the single-record check, the one remaining row supplies the motor name that is
            // resolved into a full definition.
            FanQuantityCombinedFeature record = list.First();
            return GetMotorDefinitionByMotorNameAndFs(record.MotorName, fs);
        }

        /// <summary>
        /// Exhaust fans on generations matched by HasCombinedFanMotorFeature go through the
        /// combined table, which insists on exactly one row. Every other case uses the motor
        /// matrix, where no match gives null instead of an error. Callers must therefore handle a
        /// null motor on this path.
        /// </summary>
        internal MotorDefinition? GetFanMotor(FeatureString fs, FanScopeEnum application)
        {
            if (HasCombinedFanMotorFeature(fs, application))
            {
                return GetFanMotorCombinedFeature(fs, application);
            }

            // Get the codes of consideration:
            var (motorSizeCode, motorTypeCode) = GetFanMotorCodes(fs, application);

            // Get the option feature value:
            string motorSizeOption = fs.FeatureByName(motorSizeCode, false);
            // For generations whose size and type codes are the same (for example RN, where both
            // are F5C), both options hold the same value.
            string motorTypeOption = fs.FeatureByName(motorTypeCode, false);

            // Get all that could possibly apply:
            List<FanMotorFeatureMatrix> records = GetResults(Ctx.FanMotorFeatureMatrix
                .Where(m => m.FanType == application)
                .Where(m => m.MotorSizeFeatureCode == motorSizeCode)
                .Where(m => m.MotorTypeFeatureCode == motorTypeCode)
                .Where(m => m.MotorSizeFeatureValue == motorSizeOption)
                .Where(m => m.MotorTypeFeatureValue.Contains(motorTypeOption)), fs);

            // If there are no records, return null.
            if (records.Count == 0)
            {
                // A missing matrix row means the unit has no such fan motor; this is not treated
                // as a data error.
                return null;
            }
            // Check that there is one record:
            else if (records.Count > 1)
            {
                // More than one matching row is ambiguous, so it is rejected instead of picking
                // one.
                throw new DataExcessException(
                    fs,
                    message: $"Too many {nameof(FanMotorFeatureMatrix)} {application} records for {fs.FullFeatureString}");
            }
            else
            {

                FanMotorFeatureMatrix record = records.First();
                return GetMotorDefinitionByMotorNameAndFs(record.MotorName, fs);
            }
        }

        /// <summary>
        /// Returns every sound row for the fan, sorted by direction code and then by CFM. A fan
        /// with no rows gives an empty list.
        /// </summary>
        internal List<FanSoundDefinition> GetFanSoundByFanName(string fanName)
        {
            return [..Ctx.FanSound
                .Where(fs => fs.FanName == fanName)
                .OrderBy(p => p.DirectionCode)
                .ThenBy(p => p.CFM)];
        }

        #region Heat Exchanger

        /// <summary>
        /// Indoor coil data comes from the fin-tube table only, and FinTube stays null when the
        /// model has no row there.
        /// </summary>
        internal HeatExchangerData GetHeatExchangerData_Indoor(FeatureString fs, string model)
        {
            // Null, empty and whitespace-only models are all rejected here, each with
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(model))
            {
                throw new ArgumentNullException(nameof(model), $"'{nameof(model)}' is a required input");
            }

            // Consult each table, until data is found or all tables exhausted
            HeatExchangerData returnValue = new(model)
            {
                FinTube = GetHeatExchangerFinTubeCoilPrivate(model),
            };

            return returnValue;
        }

        /// <summary>
        /// The condenser type picks the chain of tables. Air-cooled and evaporative condensers try
        /// fin-tube and then microchannel. Water-cooled condensers try E4 curve fit, brazed plate,
        /// coaxial, flooded barrel and then chiller barrel.
        /// </summary>
        internal HeatExchangerData GetHeatExchangerData_Outdoor(FeatureString fs, string model)
        {
            if (string.IsNullOrWhiteSpace(model))
            {
                throw new ArgumentNullException(nameof(model), $"'{nameof(model)}' is a required input");
            }

            // Consult each table, until data is found or all tables exhausted
            HeatExchangerData returnValue = new(model);
            // Air and evaporative flags are tested before the water flag, so a feature string with
            // both kinds set never reaches the water-cooled tables.
            if (fs.UnitOptions.Has_AirCooledCond || fs.UnitOptions.Has_EvapCooledCond)
            {
                returnValue.FinTube = GetHeatExchangerFinTubeCoilPrivate(model);
                // Each later table is queried only while HasData is still false, so the order of
                // these blocks sets which table wins when a model appears in more than one.
                if (!returnValue.HasData)
                {
                    returnValue.Microchannel = GetHeatExchangerMicrochannelPrivate(model);
                }
            }
            else if (fs.UnitOptions.Has_WaterCooledCond)
            {
                returnValue.BrazedPlateE4CurveFit = GetHeatExchangerBrazedPlateE4CurveFitPrivate(model);
                if (!returnValue.HasData)
                {
                    returnValue.BrazedPlate = GetHeatExchangerBrazedPlatePrivate(model);
                }
                if (!returnValue.HasData)
                {
                    returnValue.Coaxial = GetHeatExchangerCoaxialPrivate(model);
                }
                if (!returnValue.HasData)
                {
                    returnValue.FloodedBarrel = GetHeatExchangerFloodedBarrelPrivate(model);
                }
                if (!returnValue.HasData)
                {
                    returnValue.ChillerBarrel = GetHeatExchangerChillerBarrelPrivate(model);
                }
            }
            else
            {
                // A unit with none of the three condenser flags cannot be matched to any table
                // family.
                throw new NotImplementedException("Received unknown unit condensing section type (expected air, water, or evaporative cooled condenser).");
            }

            return returnValue;
        }

        /// <summary>
        /// Unlike the outdoor lookup, reheat always queries both the fin-tube and microchannel
        /// tables, so both slots may be filled for one model.
        /// </summary>
        internal HeatExchangerData GetHeatExchangerData_Reheat(FeatureString fs, string model)
        {
            if (string.IsNullOrWhiteSpace(model))
            {
                throw new ArgumentNullException(nameof(model), $"'{nameof(model)}' is a required input");
            }

            // Consult each table, until data is found or all tables exhausted
            HeatExchangerData returnValue = new(model)
            {
                FinTube = GetHeatExchangerFinTubeCoilPrivate(model),
                Microchannel = GetHeatExchangerMicrochannelPrivate(model),
            };

            return returnValue;
        }

        /// <summary>
        /// Steam coils, like indoor and water coils, are looked up in the fin-tube table only.
        /// </summary>
        internal HeatExchangerData GetHeatExchangerData_Steam(FeatureString fs, string model)
        {
            if (string.IsNullOrWhiteSpace(model))
            {
                throw new ArgumentNullException(nameof(model), $"'{nameof(model)}' is a required input");
            }

            // Consult each table, until data is found or all tables exhausted
            HeatExchangerData returnValue = new(model)
            {
                FinTube = GetHeatExchangerFinTubeCoilPrivate(model),
            };

            return returnValue;
        }

        /// <summary>
        /// Water coil data comes from the fin-tube table alone, and the result keeps a null FinTube
        /// when the model is absent.
        /// </summary>
        internal HeatExchangerData GetHeatExchangerData_Water(FeatureString fs, string model)
        {
            if (string.IsNullOrWhiteSpace(model))
            {
                throw new ArgumentNullException(nameof(model), $"'{nameof(model)}' is a required input");
            }

            // Consult each table, until data is found or all tables exhausted
            HeatExchangerData returnValue = new(model)
            {
                FinTube = GetHeatExchangerFinTubeCoilPrivate(model),
            };

            return returnValue;
        }

        /// <summary>
        /// Each per-type lookup returns the first row whose Model equals the argument, or null when
        /// there is none. If several rows share a model, which one is returned is left to the
        /// provider.
        /// </summary>
        private HeatExchangerBrazedPlateDefinition? GetHeatExchangerBrazedPlatePrivate(string model)
        {
            return Ctx.HeatExchangerBrazedPlate.FirstOrDefault(hx => hx.Model == model);
        }

        private HeatExchangerBrazedPlateE4CurveFit? GetHeatExchangerBrazedPlateE4CurveFitPrivate(string model)
        {
            return Ctx.HeatExchangerBrazedPlateE4CurveFit.FirstOrDefault(hx => hx.Model == model);
        }

        private HeatExchangerChillerBarrel? GetHeatExchangerChillerBarrelPrivate(string model)
        {
            return Ctx.HeatExchangerChillerBarrel.FirstOrDefault(hx => hx.Model == model);
        }

        private HeatExchangerCoaxial? GetHeatExchangerCoaxialPrivate(string model)
        {
            return Ctx.HeatExchangerCoaxial.FirstOrDefault(hx => hx.Model == model);
        }

        /// <summary>
        /// The found coil has its internal volumes computed before it is returned, so callers
        /// receive derived values as well as stored ones. The null-conditional call skips this when
        /// no row exists.
        /// </summary>
        private HeatExchangerFinTubeCoil? GetHeatExchangerFinTubeCoilPrivate(string model)
        {
            HeatExchangerFinTubeCoil? returnValue = Ctx.HeatExchangerFinTubeCoil.FirstOrDefault(hx => hx.Model == model);
            returnValue?.CalculateInternalVolumes();
            return returnValue;
        }

        private HeatExchangerFloodedBarrel? GetHeatExchangerFloodedBarrelPrivate(string model)
        {
            return Ctx.HeatExchangerFloodedBarrel.FirstOrDefault(hx => hx.Model == model);
        }

        /// <summary>
        /// The same pattern as the fin-tube lookup: the internal volume is calculated on the entity
        /// only when a row is found.
        /// </summary>
        private HeatExchangerMicrochannelDefinition? GetHeatExchangerMicrochannelPrivate(string model)
        {
            HeatExchangerMicrochannelDefinition? returnValue = Ctx.HeatExchangerMicrochannel.FirstOrDefault(hx => hx.Model == model);
            returnValue?.CalculateInternalVolume();
            return returnValue;
        }

        #endregion
        #endregion
        #region Protected attributes and methods

        /// <summary>
        /// fmt receives table as {0}, column as {1} and the escaped model as {2}. For example, "No
        /// {0}.{1} row for {2}" with table "T", column "Model" and model "X" yields "No T.Model row
        /// for X" once escaping leaves X unchanged.
        /// </summary>
        internal static string GetErrorMessageModel(string fmt, string table, string column, string model) =>
            string.Format(fmt, table, column, ExceptionHelper.EscapeEngineeringTerm(model));

        /// <summary>
        /// Maps the feature string's type to its stored string. A type missing from FsTypes raises
        /// DataNullException, whose message lists every known value so the gap is visible.
        /// </summary>
        internal static string GetFsTypeString(FeatureString fs)
        {
            if (FsTypes.TryGetValue(fs.FsType, out string? fsTypeString))
            {
                return fsTypeString;
            }
            else
            {
                throw new DataNullException(fs, $"Encountered unexpected FsType: {fs.FsType}. Current FsTypes include '{string.Join("', '", FsTypes.Values)}'");
            }
        }

        #region Fan feature family helpers

        /// <summary>
        /// The generation test is a substring check on the semicolon-joined list, so "H3", "V3" and
        /// "SB" all match. Only exhaust fans qualify, and the result decides both the GetFanMotor
        /// path and whether GetReversePiezoMapping returns anything.
        /// </summary>
        internal static bool HasCombinedFanMotorFeature(FeatureString fs, FanScopeEnum application) =>
            "H3;V3;SB".Contains(fs.Gen)
            && application == FanScopeEnum.ExhaustFan;

        /// <summary>
        /// Condensing-unit-only strings and any type other than Rooftop2FS or FS45 are rejected
        /// first. Rooftop2FS then maps by fan scope alone, while FS45 also branches on Gen. For
        /// example, FS45 with Gen "RQ" and ReturnFan gives ("F1B", "F1C"). Scopes a generation does
        /// not list throw, such as ReturnFan on H3.
        /// </summary>
        internal static (string Code1, string Code2) GetFanCodes(FeatureString fs, FanScopeEnum application)
        {
            // Fans may appear on all supported types of FsType.
            if (fs.UnitOptions.Has_CondensingUnitOnly || (fs.FsType != FeatureStringType.Rooftop2FS && fs.FsType != FeatureStringType.FS45))
            {
                throw new NotImplementedException($"Received unhandled {nameof(fs.FsType)} ({fs.FsType}).");
            }
            else if (fs.FsType == FeatureStringType.Rooftop2FS)
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F3A", "F3C"),
                    FanScopeEnum.ReturnFan => ("F5A", "F5C"),
                    FanScopeEnum.ExhaustFan => ("F6A", "F6C"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if ("RN;RQ".Contains(fs.Gen))
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5A", "F5B"),
                    FanScopeEnum.ReturnFan => ("F1B", "F1C"),
                    FanScopeEnum.ExhaustFan => ("F1B", "F1C"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if ("H3;V3".Contains(fs.Gen))
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F1A", "F1B"),
                    FanScopeEnum.ExhaustFan => ("F19", "F19"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if (fs.Gen == "SA")
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5A", "F5B"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if (fs.Gen == "SB")
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5A", "F5B"),
                    FanScopeEnum.ExhaustFan => ("F1B", "F1B"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else
            {
                throw new NotImplementedException($"Received unhandled {nameof(fs.FsType)} ({fs.FsType}) and {nameof(fs.Gen)} ({fs.Gen}).");
            }
        }

        /// <summary>
        /// Returns (size code, type code) in the order GetFanMotor destructures them. For example,
        /// FS45 with Gen "RQ" and SupplyFan gives size F5C and type F5A, whereas RN uses F5C for
        /// both. The same type and scope checks as GetFanCodes apply.
        /// </summary>
        internal static (string Code1, string Code2) GetFanMotorCodes(FeatureString fs, FanScopeEnum application)
        {
            // Fan motor may appear on all supported types of FsType.
            if (fs.UnitOptions.Has_CondensingUnitOnly || (fs.FsType != FeatureStringType.Rooftop2FS && fs.FsType != FeatureStringType.FS45))
            {
                throw new NotImplementedException($"Received unhandled {nameof(fs.FsType)} ({fs.FsType}).");
            }
            else if (fs.FsType == FeatureStringType.Rooftop2FS)
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F3E", "F3D"),
                    FanScopeEnum.ReturnFan => ("F5E", "F5D"),
                    FanScopeEnum.ExhaustFan => ("F6E", "F6D"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if (fs.Gen == "RN")
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5C", "F5C"),
                    FanScopeEnum.ReturnFan => ("F1D", "F1D"),
                    FanScopeEnum.ExhaustFan => ("F1D", "F1D"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if (fs.Gen == "RQ")
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5C", "F5A"),
                    FanScopeEnum.ReturnFan => ("F1D", "F1B"),
                    FanScopeEnum.ExhaustFan => ("F1D", "F1B"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if ("H3;V3".Contains(fs.Gen))
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F1C", "F1C"),
                    FanScopeEnum.ExhaustFan => ("F19", "F19"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if (fs.Gen == "SA")
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5C", "F5C"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else if (fs.Gen == "SB")
            {
                return application switch
                {
                    FanScopeEnum.SupplyFan => ("F5C", "F5C"),
                    FanScopeEnum.ExhaustFan => ("F1B", "F1B"),
                    _ => throw new NotImplementedException($"Received unhandled FanApplication ({application})."),
                };
            }
            else
            {
                throw new NotImplementedException($"Received unhandled {nameof(fs.FsType)} ({fs.FsType}) and {nameof(fs.Gen)} ({fs.Gen}).");
            }
        }

        #endregion

        /// <summary>
        /// Finds the key of the first staging whose feature value matches, then returns every
        /// staging sharing that key, including the matching one. When no row has the value, the key
        /// is null and the filter keeps only rows whose key is also null.
        /// </summary>
        internal static List<Fs45AuxiliaryHeatStaging> GetAllWithSameCompressorStaging(string compressorStagingFeatureValue)
        {
            string? key = Fs45AuxiliaryHeatStagings
                .FirstOrDefault(s => s.CompressorStagingFeatureValue == compressorStagingFeatureValue)?
                .CompressorStagingKey;
            return [.. Fs45AuxiliaryHeatStagings.Where(s => s.CompressorStagingKey == key)];
        }

        /// <summary>
        /// Returns an empty dictionary unless the combined fan/motor feature applies. Otherwise it
        /// keeps mapping rows whose Gen contains the string's generation and whose piezo value
        /// equals the string's current value for that row's feature code. It then maps each feature
        /// code to its feature value, and ToDictionary throws if two kept rows share a feature
        /// code.
        /// </summary>
        internal static Dictionary<string, string> GetReversePiezoMapping(
            FeatureString fs,
            FanScopeEnum application)
        {
            if (!HasCombinedFanMotorFeature(fs, application))
            {
                return [];
            }

            return FanPiezoMapping
                .Where(d => d.Gen.Contains(fs.Gen))
                .Where(d => d.PiezoValue == fs.FeatureByName(d.FeatureCode, false))
                .ToDictionary(f => f.FeatureCode, f => f.FeatureValue);
        }

        internal static SplitTonnageMapping? GetSplitTonnageMapping(FeatureString fsAH, FeatureString fsCU)
        {
            // The indexer throws KeyNotFoundException if FsTypes has no Split entry, unlike
            // GetFsTypeString, which raises a domain exception.
            string fsType = FsTypes[FeatureStringType.Split];
            string gen = fsCU.Gen;
            string box = fsCU.UnitDetails.BoxSize;
            string size = fsCU.FeatureByName("SIZE", false);

            // Generation, box size, size and conditions all come from the condensing-unit string.
            // An empty BoxSize or Size on a mapping row acts as a wildcard, while a filled one
            // matches by substring containment.
            List<SplitTonnageMapping> list =
            [.. FeaturesToUpdate
                .Where(d => d.FsType == fsType)
                .Where(d => d.Gen == gen)
                .Where(d => string.IsNullOrEmpty(d.BoxSize) || d.BoxSize.Contains(box))
                .Where(d => string.IsNullOrEmpty(d.Size) || d.Size.Contains(size))
                .Where(d => fsCU.MeetsCondition(d.ConditionString))
            ];

            // Zero matches are allowed here, and only more than one row is reported as an error.
            ExceptionService.CheckDataIsSingleOrNull(
                list,
                $"Too many records found for adjusting the air handler tonnage feature.",
                fsCU);

            // FirstOrDefault turns the zero-match case into a null result, which callers read as
            // no tonnage adjustment.
            return list.FirstOrDefault();
        }

        #endregion
    }
}
