/*
 * Gathers engineering data for one unit feature string, or for a split pair of two, from a
 * PerformanceDAO and packages it for A2L refrigerant charts, feature-string conversion, nameplates
 * and the unit builder. Nameplate work happens in two stages. GetNameplateData first loads DX
 * systems, condensing-unit systems and electrical accessories into instance fields. The line-item
 * methods then read those fields and turn compressors, condenser fans, pumps, fans, heaters and
 * accessories into NameplateLineItem entries. Several methods trace exceptions and return them
 * inside their result objects, while the line-item helpers throw DataNullException or
 * DataExcessException when required data is missing or duplicated.
 */
#nullable enable
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace QUANOTO.Platform.Services;

/// <summary>
/// Holds the feature strings and DAO for one request. Systems, SystemsCu and ElectricalAccessories
/// are per-instance state set by GetNameplateData, so the nameplate line-item methods depend on
/// that call having run first.
/// </summary>
internal class PerformanceDataService
{
    /// <summary>
    /// Primary feature string, used by every lookup; the constructor rejects null.
    /// </summary>
    private readonly FeatureString Fs1;
    /// <summary>
    /// Second feature string of a split pair; null for a single unit.
    /// </summary>
    private readonly FeatureString? Fs2;

    /// <summary>
    /// Source for every query; the constructors store it without a null check.
    /// </summary>
    private readonly PerformanceDAO Dao;

    /// <summary>
    /// True only when the three-argument constructor received a non-null second feature string; the
    /// two-argument constructor leaves it false.
    /// </summary>
    private readonly bool IsSplit;

    /// <summary>
    /// Set by GetNameplateData when the unit has compressorized cooling and is not
    /// condensing-unit-only; read with the null-forgiving operator by the compressor and condenser
    /// line-item methods.
    /// </summary>
    private List<ModelDx>? Systems;
    /// <summary>
    /// Set by GetNameplateData for condensing-unit-only units and read by the same line-item
    /// methods on their condensing-unit branches.
    /// </summary>
    private List<ModelDxCondensingUnit>? SystemsCu;
    /// <summary>
    /// Set by GetNameplateData for every unit; the control circuit, sump heater and vestibule
    /// heater methods filter it by accessory type.
    /// </summary>
    private List<ElectricalAccessory>? ElectricalAccessories;

    /// <summary>
    /// Single-unit constructor; Fs2 stays null and IsSplit stays false.
    /// </summary>
    internal PerformanceDataService(FeatureString fs, PerformanceDAO dao)
    {
        if (fs is null)
        {
            throw new ArgumentNullException(nameof(fs));
        }

        Fs1 = fs;
        Dao = dao;
    }

    /// <summary>
    /// Split constructor; chaining to the single-unit constructor runs the null check on fs1 first,
    /// then fs2 is stored and IsSplit is derived from it.
    /// </summary>
    internal PerformanceDataService(FeatureString fs1, FeatureString? fs2, PerformanceDAO dao) : this(fs1, dao)
    {
        Fs2 = fs2;
        IsSplit = Fs2 != null;
    }

    /// <summary>
    /// Returns chart data only when the first feature string has the R454B option; otherwise both
    /// parts of the tuple are null. For the first unit it combines the adjusted refrigerant
    /// charges, the A2L safety requirements and, with gas or electric heat, a minimum airflow taken
    /// from the main heater's opening area. The second unit of a split pair gets requirements and
    /// charges but no airflow values. Missing safety requirements for either unit throw
    /// DataNullException, while missing charge data only leaves Charges null.
    /// </summary>
    internal (A2LRequirementsChartData? Fs1, A2LRequirementsChartData? Fs2) GetA2LRequirementsChartData()
    {
        (A2LRequirementsChartData? Fs1, A2LRequirementsChartData? Fs2) retval = (null, null);

        if (Fs1.UnitOptions.Has_R454B)
        {
            ComplexRefrigerationChargeCircuits? chargeInfoFs1 = Dao.GetRefrigerationChargeCircuits(Fs1);

            RefrigerationChargeCircuits? charge = null;
            // With no charge record the chart is still built, just with null Charges.
            if (chargeInfoFs1 != null)
            {
                charge = chargeInfoFs1.Adjusted;
            }

            A2LSafetyRequirements? a2lFs1 = Dao.GetA2LSafetyRequirements(Fs1);
            if (a2lFs1 is null)
            {
                // Unlike the charge data, the safety requirements are mandatory, so their absence
                // stops the whole call.
                throw new DataNullException(Fs1, "Unable to find A2L safety requirements for " + Fs1.FullFeatureString);
            }

            // Both airflow values stay null for units without gas or electric heat.
            double? minAirflow_cfm = null, minAirflow_m3HOUR = null;
            if (Fs1.UnitOptions.Has_GasHeat || Fs1.UnitOptions.Has_ElectricHeat)
            {
                HeaterApplication main = HeaterApplication.Main;
                // The heater is reached in two steps: the selection master for the feature string
                // names a heater model, and that model gives the heater definition.
                // CheckDataIsSingle receives separate messages and exception codes for the
                // no-match and many-match cases, and Single() afterwards also requires exactly one
                // entry.
                List<HeaterSelectionMaster> masters = Dao.GetHeaterSpecificSelectionMaster(Fs1, main, true);

                ExceptionService.CheckDataIsSingle(
                    masters,
                    $"No {main} heater selection master could be found for {Fs1.FullFeatureString}",
                    $"Too many {main} heater selection masters found for {Fs1.FullFeatureString}",
                    Fs1,
                    PlatformExceptionCode.No_A2L_Heater_Selection_Master
                    );
                HeaterSelectionMaster master = masters.Single();

                List<HeaterDefinition> heaters = Dao.GetHeaters(master.Model);

                ExceptionService.CheckDataIsSingle(
                    heaters,
                    $"No heater definition could be found for heater model '{master.ErrorModel}' and {Fs1.FullFeatureString}",
                    $"Too many {main} heater selection masters found for {Fs1.FullFeatureString}",
                    Fs1,
                    PlatformExceptionCode.No_A2L_Heater_Definition
                    );
                HeaterDefinition heater = heaters.Single();

                const double HOUR_SEC = 3600; // 1 hour = 3600 seconds
                // This works out to 1 / (1 / 3600) = 3600, the seconds in an hour.
                const double HR_UNIT = 1 / (1 / HOUR_SEC);

                // The opening area is converted to square metres and multiplied by 3600. For an
                // area that converts to 0.5 m², the result is 1800, which is stored as the m³/h
                // minimum and converted to cfm for the other field.
                double m3HOUR = heater.OpeningArea_ft2 * UnitConversions.Ft2ToM2 * HR_UNIT;
                minAirflow_m3HOUR = m3HOUR;
                minAirflow_cfm = UnitConversions.Convert_M3HOURtoCFM(m3HOUR);
            }

            retval.Fs1 = new A2LRequirementsChartData()
            {
                Requirements = a2lFs1,
                Charges = charge,
                MinimumAirflow_cfm = minAirflow_cfm,
                MinimumAirflow_m3HOUR = minAirflow_m3HOUR
            };

            // Fs2 is non-null whenever IsSplit is true, which the null-forgiving operators below
            // rely on.
            if (IsSplit)
            {
                ComplexRefrigerationChargeCircuits? chargeInfoFs2 = Dao.GetRefrigerationChargeCircuits(Fs2!);
                RefrigerationChargeCircuits? chargeFs2 = null;
                if (chargeInfoFs2 != null)
                {
                    chargeFs2 = chargeInfoFs2.Adjusted;
                }

                A2LSafetyRequirements? a2lFs2 = Dao.GetA2LSafetyRequirements(Fs2!);
                if (a2lFs2 is null)
                {
                    throw new DataNullException(Fs2!, "Unable to find A2L safety requirements for " + Fs2!.FullFeatureString);
                }

                retval.Fs2 = new A2LRequirementsChartData()
                {
                    Requirements = a2lFs2,
                    Charges = chargeFs2
                };
            }
        }

        return retval;
    }

    /// <summary>
    /// Fetches conversion data from Fs1 to the requested feature string type. Any exception is
    /// traced and stored on the result rather than thrown, so callers must check its Exception.
    /// </summary>
    internal FeatureStringConversionDataResult GetFeatureStringConversionData(FeatureStringType outputType)
    {
        FeatureStringConversionDataResult dataResult = new();

        try
        {
            dataResult.Conversions = Dao.GetFeatureStringConversion(Fs1, outputType);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve feature string conversion information. Exception: {ex}");
            dataResult.Exception = ex;
        }

        return dataResult;
    }

    /// <summary>
    /// Entry point for nameplate data. It loads the systems and accessories into the instance
    /// fields, then builds header data through GetNameplateDataNonLineItem and line items through
    /// GetNameplateLineItems. A loading failure returns a result holding only the exception. A
    /// header failure returns that partial result without building line items. A line-item failure
    /// is stored on a result whose header fields are already filled.
    /// </summary>
    internal NameplateDataResult GetNameplateData()
    {
        try
        {
            // Condensing-unit-only takes precedence over compressorized cooling; a unit with
            // neither leaves both system fields unset.
            if (Fs1.UnitOptions.Has_CondensingUnitOnly)
            {
                SystemsCu = Dao.GetModelDxCondensingUnit(Fs1);
            }
            else if (Fs1.UnitOptions.Has_CompressorizedCooling)
            {
                Systems = Dao.GetModelDx(Fs1);
            }
            ElectricalAccessories = Dao.GetElectricalAccessories(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve nameplate data.{Environment.NewLine}{ex}");
            return new NameplateDataResult { Exception = ex };
        }

        // Exceptions from GetVersion inside this call are not caught here and reach the caller.
        var result = GetNameplateDataNonLineItem();

        if (result.HasException)
        {
            return result;
        }

        try
        {
            // The line-item methods read the fields loaded at the top of this method, so this step
            // must come after that loading.
            result.LineItems = GetNameplateLineItems();
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve nameplate line items.{Environment.NewLine}{ex}");
            result.Exception = ex;
        }

        return result;
    }

    /// <summary>
    /// Builds the header part of the nameplate: the feature string, the database version, listing
    /// data, charges, dual power points, constants, gas heat, heater limit, SCCR, UV lamp and
    /// clearances. The lookups are tried in that order. The first failure is traced, stored on the
    /// result and returned at once, so every field after the failing one stays unset. GetVersion
    /// runs outside any try block.
    /// </summary>
    internal NameplateDataResult GetNameplateDataNonLineItem()
    {
        VersionDefinition version = Dao.GetVersion();
        // The version is formatted as "major.minor"; for example, MajorVersion 3 and MinorVersion
        // 12 give "3.12".
        NameplateDataResult dataResult = new()
        {
            FeatureString = Fs1.FullFeatureString,
            DatabaseVersion = $"{version.MajorVersion}.{version.MinorVersion}"
        };

        try
        {
            dataResult.ListingData = Dao.GetListingData(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve listing data for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.RefrigerationCharges = Dao.GetRefrigerationChargeCircuits(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve refrigeration charges for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.DualPointPowerPoints = Dao.GetDualPointPowerPoints(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve dual power point information for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.Constants = Dao.GetNameplateConstants(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve constants for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.GasHeat = Dao.GetNameplateGasHeat(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve gas heat information for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.HeaterLimit = Dao.GetNameplateHeaterLimit(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve heater limit information for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.SCCR = Dao.GetNameplateSCCR(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve SCCR information for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            dataResult.UVLamp = Dao.GetNameplateUVLamp(Fs1);
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve UV lamp information for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        try
        {
            // A missing clearance record becomes a default UnitClearance, so Clearances is
            // non-null whenever this step succeeds.
            dataResult.Clearances = Dao.GetUnitClearance(Fs1) ?? new UnitClearance();
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to retrieve unit clearances for nameplates.{Environment.NewLine}{ex}");
            dataResult.Exception = ex;
            return dataResult;
        }

        return dataResult;
    }

    /// <summary>
    /// Concatenates line items in a fixed order: compressors; condenser fans and pumps; supply,
    /// exhaust and return fans; main heater; supplemental heater with compressors; preheater;
    /// control circuit; sump heater; vestibule heater; energy recovery. Each helper returns an
    /// empty list when its component is absent. Exceptions from any helper propagate to the caller.
    /// </summary>
    internal List<NameplateLineItem> GetNameplateLineItems()
    {
        // The capacity of 16 only presizes the list; more items can still be added.
        var lineItems = new List<NameplateLineItem>(16);

        lineItems.AddRange(GetCompressorNameplateLineItems());
        lineItems.AddRange(GetCondenserFanAndPumpNameplateLineItems());
        lineItems.AddRange(GetFanNameplateLineItems(FanScopeEnum.SupplyFan));
        lineItems.AddRange(GetFanNameplateLineItems(FanScopeEnum.ExhaustFan));
        lineItems.AddRange(GetFanNameplateLineItems(FanScopeEnum.ReturnFan));
        lineItems.AddRange(GetHeaterNameplateLineItems(HeaterApplication.Main));
        lineItems.AddRange(GetHeaterWithCompressorsNameplateLineItems());
        lineItems.AddRange(GetHeaterNameplateLineItems(HeaterApplication.Preheat));
        lineItems.AddRange(GetControlCircuitNameplateLineItems());
        lineItems.AddRange(GetSumpHeaterNameplateLineItems());
        lineItems.AddRange(GetVestibuleHeaterNameplateLineItems());
        lineItems.AddRange(GetEnergyRecoveryNameplateLineItems());

        return lineItems;
    }

    /// <summary>
    /// For each compressorized system, picks compressor definitions in priority order: vapor
    /// injection (first cooling entry), tandem (first of each of its two compressors), staged
    /// (first entry), then a single compressor. Each definition becomes a CompressorRLA item of
    /// quantity 1, carrying its motor data and variable-speed flag. A system matching none of these
    /// throws DataNullException.
    /// </summary>
    internal List<NameplateLineItem> GetCompressorNameplateLineItems()
    {
        var lineItems = new List<NameplateLineItem>();

        if (Fs1.UnitOptions.Has_CompressorizedCooling)
        {
            if (Fs1.UnitOptions.Has_CondensingUnitOnly)
            {
                // Condensing units that are not compressorized are skipped and add no items.
                var cus = SystemsCu!.Where(m => m.IsCompressorized);

                foreach (ModelDxCondensingUnit cu in cus)
                {
                    CompressorData compData = Dao.GetCompressorData(Fs1, cu.CompressorModel!);
                    List<CompressorDefinition> compressors = new(2);
                    if (compData.HasVaporInjection)
                    {
                        compressors.Add(compData.VaporInjection!.Cooling.First());
                    }
                    else if (compData.HasTandem)
                    {
                        compressors.Add(compData.Tandem!.Compressor1.First());
                        compressors.Add(compData.Tandem!.Compressor2.First());
                    }
                    else if (compData.HasStaged)
                    {
                        compressors.Add(compData.Staged!.First());
                    }
                    else if (compData.HasCompressor)
                    {
                        compressors.Add(compData.Compressor!);
                    }

                    if (compressors.Count == 0)
                    {
                        // The compressor model is passed through EscapeEngineeringTerm before it
                        // goes into the message.
                        throw new DataNullException(Fs1, "Could not find compressor definition(s) for " + ExceptionHelper.EscapeEngineeringTerm(cu.CompressorModel) + " and FeatureString " + Fs1.FullFeatureString);
                    }

                    foreach (CompressorDefinition compressor in compressors)
                    {
                        lineItems.Add(NameplateHelper.CreateNameplateLineItem(
                            NameplateLineItemType.CompressorRLA,
                            1,
                            compressor.MotorData,
                            null,
                            null,
                            compressor.IsVariableSpeed
                            ));
                    }
                }
            }
            else
            {
                // Every entry in Systems is processed here; this branch has no IsCompressorized
                // filter.
                foreach (ModelDx system in Systems!)
                {
                    CompressorData compData = Dao.GetCompressorData(Fs1, system.CompressorModel);
                    List<CompressorDefinition> compressors = new(2);
                    if (compData.HasVaporInjection)
                    {
                        compressors.Add(compData.VaporInjection!.Cooling.First());
                    }
                    else if (compData.HasTandem)
                    {
                        compressors.Add(compData.Tandem!.Compressor1.First());
                        compressors.Add(compData.Tandem!.Compressor2.First());
                    }
                    else if (compData.HasStaged)
                    {
                        compressors.Add(compData.Staged!.First());
                    }
                    else if (compData.HasCompressor)
                    {
                        compressors.Add(compData.Compressor!);
                    }

                    if (compressors.Count == 0)
                    {
                        throw new DataNullException(Fs1, $"Could not find compressor definition(s) for '{ExceptionHelper.EscapeEngineeringTerm(system.CompressorModel)}' and {Fs1.FullFeatureString}");
                    }

                    foreach (CompressorDefinition compressor in compressors)
                    {
                        lineItems.Add(NameplateHelper.CreateNameplateLineItem(
                            NameplateLineItemType.CompressorRLA,
                            1,
                            compressor.MotorData,
                            null,
                            null,
                            compressor.IsVariableSpeed
                            ));
                    }
                }
            }
        }

        // Numbering happens after combining. When two or more items remain, each Name and
        // Name_French gets a 1-based suffix, so names "X" and "Y" become "X1" and "Y2". A single
        // item keeps its plain name.
        lineItems = NameplateHelper.CombineLikeItems(lineItems);

        if (lineItems.Count > 1)
        {
            for (int i = 0, count = 1; i < lineItems.Count; i++, count++)
            {
                lineItems[i].Name = $"{lineItems[i].Name}{count}";
                lineItems[i].Name_French = $"{lineItems[i].Name_French}{count}";
            }
        }

        return lineItems;
    }

    /// <summary>
    /// Builds condenser fan and evaporative pump items for units with an air-cooled or
    /// evaporative-cooled condenser; other units get an empty list. Fans and pumps are combined and
    /// numbered separately, and fans are listed before pumps.
    /// </summary>
    internal List<NameplateLineItem> GetCondenserFanAndPumpNameplateLineItems()
    {
        var lineItems = new List<NameplateLineItem>();

        // We assume that if has_EvapCooledCond == true that the unit has an Evap Cooled Condenser regardless of if it has a pump and air cooled condenser.
        // We also rename the condenser fans accordingly.

        bool hasEvapCondenser = Fs1.UnitOptions.Has_EvapCooledCond;

        string? fanName, fanName_French;

        // Fan display names come from the evaporative-condenser tables when that option is set,
        // otherwise from the standard tables; both are keyed by CondenserFan.
        if (hasEvapCondenser)
        {
            fanName = NameplateHelper.ComponentNamesEvcd[NameplateLineItemType.CondenserFan];
            fanName_French = NameplateHelper.ComponentNamesEvcd_French[NameplateLineItemType.CondenserFan];
        }
        else
        {
            fanName = NameplateHelper.ComponentNames[NameplateLineItemType.CondenserFan];
            fanName_French = NameplateHelper.ComponentNames_French[NameplateLineItemType.CondenserFan];
        }

        if (Fs1.UnitOptions.Has_AirCooledCond || hasEvapCondenser)
        {
            // The condenser-fan VFD flag applies to every fan item built below.
            bool isCondFanVfd = Fs1.UnitOptions.Has_CondenserFanVFD;
            var fans = new List<NameplateLineItem>();
            var pumps = new List<NameplateLineItem>();

            if (Fs1.UnitOptions.Has_CondensingUnitOnly)
            {
                // Only units with both an outdoor fan bank code and a model are considered; the
                // rest add no fan or pump.
                var cus = SystemsCu!.Where(m =>
                    !string.IsNullOrWhiteSpace(m.OutdoorFanBankCode)
                    && !string.IsNullOrWhiteSpace(m.OutdoorFanBankModel)
                    );

                foreach (ModelDxCondensingUnit cu in cus)
                {
                    CondenserBankFanDefinition? fanFs1 = Dao.GetCondenserBankFan(cu.OutdoorFanBankModel!, Fs1);

                    if (fanFs1 is null)
                    {
                        throw new DataNullException(Fs1,
                            "No condenser bank fan definition could be found for outdoor fan bank model '" +
                            ExceptionHelper.EscapeEngineeringTerm(cu.OutdoorFanBankModel) +
                            "' and FeatureString " + Fs1.FullFeatureString
                            );
                    }

                    MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(fanFs1.OutdoorFanMotorModel!, Fs1);
                    // On this branch a missing fan quantity becomes 0 and the item is still added.
                    // The ModelDx branch below skips items whose quantity is missing or not
                    // positive.
                    fans.Add(NameplateHelper.CreateNameplateLineItem(
                        NameplateLineItemType.CondenserFan,
                        fanFs1.OutdoorFanQty ?? 0,
                        motor,
                        fanName,
                        fanName_French,
                        isCondFanVfd
                        ));

                    if (hasEvapCondenser)
                    {
                        // Pump 1 is always looked up for an evaporative condenser; pump 2 is
                        // looked up only when its motor model is non-blank.
                        MotorDefinition pump1 = Dao.GetMotorDefinitionByMotorNameAndFs(fanFs1.Pump1FanMotorModel!, Fs1);
                        pumps.Add(NameplateHelper.CreateNameplateLineItem(
                            NameplateLineItemType.EvapPump,
                            fanFs1.Pump1Qty ?? 0,
                            pump1
                            ));

                        if (fanFs1.Pump2FanMotorModel != null && !string.IsNullOrWhiteSpace(fanFs1.Pump2FanMotorModel))
                        {
                            MotorDefinition pump2 = Dao.GetMotorDefinitionByMotorNameAndFs(fanFs1.Pump2FanMotorModel, Fs1);
                            pumps.Add(NameplateHelper.CreateNameplateLineItem(
                                NameplateLineItemType.EvapPump,
                                fanFs1.Pump2Qty ?? 0,
                                pump2
                                ));
                        }
                    }
                }
            }
            else
            {
                var systems = Systems!.Where(m =>
                    !string.IsNullOrWhiteSpace(m.OutdoorFanBankCode)
                    && !string.IsNullOrWhiteSpace(m.OutdoorFanBankModel)
                    );

                foreach (ModelDx system in systems)
                {
                    CondenserBankFanDefinition? fanFs1 = Dao.GetCondenserBankFan(system.OutdoorFanBankModel!, Fs1);

                    if (fanFs1 is null)
                    {
                        throw new DataNullException(Fs1, "No condenser bank fan definition could be found for outdoor fan bank model " +
                            ExceptionHelper.EscapeEngineeringTerm(system.OutdoorFanBankModel) +
                            " and FeatureString " + Fs1.FullFeatureString
                            );
                    }

                    MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(fanFs1.OutdoorFanMotorModel!, Fs1);

                    // The pattern match skips both a null quantity and a quantity of 0 or less.
                    if (fanFs1.OutdoorFanQty is int outdoorFanQty && outdoorFanQty > 0)
                    {
                        fans.Add(NameplateHelper.CreateNameplateLineItem(
                            NameplateLineItemType.CondenserFan,
                            outdoorFanQty,
                            motor,
                            fanName,
                            fanName_French,
                            isCondFanVfd
                            ));
                    }

                    if (hasEvapCondenser)
                    {
                        MotorDefinition pump1 = Dao.GetMotorDefinitionByMotorNameAndFs(fanFs1.Pump1FanMotorModel!, Fs1);
                        // Pump quantities follow the same rule, although each pump motor is looked
                        // up before its quantity is checked.
                        if (fanFs1.Pump1Qty is int pump1Qty && pump1Qty > 0)
                        {
                            pumps.Add(NameplateHelper.CreateNameplateLineItem(
                                NameplateLineItemType.EvapPump,
                                pump1Qty,
                                pump1
                                ));
                        }

                        if (!string.IsNullOrWhiteSpace(fanFs1.Pump2FanMotorModel))
                        {
                            MotorDefinition pump2 = Dao.GetMotorDefinitionByMotorNameAndFs(fanFs1.Pump2FanMotorModel, Fs1);
                            if (fanFs1.Pump2Qty is int pump2Qty && pump2Qty > 0)
                            {
                                pumps.Add(NameplateHelper.CreateNameplateLineItem(
                                    NameplateLineItemType.EvapPump,
                                    pump2Qty,
                                    pump2
                                    ));
                            }
                        }
                    }
                }
            }

            // For example, if combining leaves three fans, they are renamed with suffixes 1, 2 and
            // 3; pumps are numbered from 1 on their own.
            fans = NameplateHelper.CombineLikeItems(fans);

            if (fans.Count > 1)
            {
                for (int i = 0, count = 1; i < fans.Count; i++, count++)
                {
                    fans[i].Name = $"{fans[i].Name}{count}";
                    fans[i].Name_French = $"{fans[i].Name_French}{count}";
                }
            }

            pumps = NameplateHelper.CombineLikeItems(pumps);

            if (pumps.Count > 1)
            {
                for (int i = 0, count = 1; i < pumps.Count; i++, count++)
                {
                    pumps[i].Name = $"{pumps[i].Name}{count}";
                    pumps[i].Name_French = $"{pumps[i].Name_French}{count}";
                }
            }

            lineItems.AddRange(fans);
            lineItems.AddRange(pumps);
        }

        return lineItems;
    }

    /// <summary>
    /// Forwards to the non-paired fan motor method for the same scope.
    /// </summary>
    internal List<NameplateLineItem> GetFanNameplateLineItems(FanScopeEnum fanScope)
    {
        return GetFanNameplateLineItem_NonPairedFanMotors(fanScope);
    }

    /// <summary>
    /// Returns one fan motor item for the scope when its option (supply, return or exhaust fan) is
    /// set; otherwise it returns an empty list. The quantity and VFD flag come from the unit
    /// details and options for that scope. The motor is queried with a feature string rebuilt from
    /// Fs1's full string, with reverse/piezo features set for the scope. For a VFD with UnitPhase
    /// "1", a substituted voltage code is also applied.
    /// </summary>
    internal List<NameplateLineItem> GetFanNameplateLineItem_NonPairedFanMotors(FanScopeEnum fanScope)
    {
        var lineItems = new List<NameplateLineItem>();

        if ((Fs1.UnitOptions.Has_SAFan && fanScope == FanScopeEnum.SupplyFan)
            || (Fs1.UnitOptions.Has_RAFan && fanScope == FanScopeEnum.ReturnFan)
            || (Fs1.UnitOptions.Has_EAFan && fanScope == FanScopeEnum.ExhaustFan)
            )
        {
            NameplateLineItemType lineItemType;
            int qty;
            bool vfd;

            switch (fanScope)
            {
                case FanScopeEnum.SupplyFan:
                    lineItemType = NameplateLineItemType.SupplyFanMotor;
                    qty = Fs1.UnitDetails.SupplyFanQty;
                    vfd = Fs1.UnitOptions.Has_SupplyVFD;
                    break;

                case FanScopeEnum.ReturnFan:
                    lineItemType = NameplateLineItemType.ReturnFanMotor;
                    qty = Fs1.UnitDetails.ReturnFanQty;
                    vfd = Fs1.UnitOptions.Has_ReturnVFD;
                    break;

                case FanScopeEnum.ExhaustFan:
                    lineItemType = NameplateLineItemType.ExhaustFanMotor;
                    qty = Fs1.UnitDetails.ExhaustFanQty;
                    vfd = Fs1.UnitOptions.Has_ExhaustVFD;
                    break;

                // The outer condition only admits the three scopes above, so this branch is not
                // reached through it.
                default:
                    throw new DataNullException(Fs1, $"No motor type and quantity could be found for fan scope '{fanScope}' and {Fs1.FullFeatureString}");
            }

            // The motor query below uses this instance, built from Fs1's full string, and not Fs1
            // itself.
            FeatureString fs = FeatureString.CreateInstance(Fs1.FullFeatureString);

            if (vfd && Fs1.UnitDetails.UnitPhase == "1")
            {
                // This is a hack to solve an issue with how the motors form is written to the database.
                // We can't rely on strictly serializing the feature string, because: 
                // 1. There are public statics (in this repo) that rely on specific, consistent voltage values, (not just the serialization of the feature string).
                // 2. There is other business logic that cannot be modified that depends on these voltages (specifically control panel sizing).
                // As a result, we need to override the voltage lookup for VFDs to handle the serialization issue (which is only for single-phase).

                FeatureString fsClone = fs;

                // Voltage codes "1" and "9" map to "2" and "8"; any other code throws
                // DataNullException.
                string newVoltage = Fs1.Voltage switch
                {
                    "1" => "2",
                    "9" => "8",
                    _ => throw new DataNullException(Fs1, "Could not find single-phase feature for motor VFD.")
                };

                fsClone.Voltage = newVoltage;
            }

            // Necessary to flip reverse + piezing before querying the motor. 
            // Otherwise, if you have reverse+piezing the serialization to the database will fail.
            foreach ((string feature, string value) in PerformanceDAO.GetReversePiezoMapping(Fs1, fanScope))
            {
                // Each pair from GetReversePiezoMapping overwrites one named feature on fs before
                // the query.
                fs.SetFeatureByName(feature, value);
            }

            MotorDefinition? motor = Dao.GetFanMotor(fs, fanScope);
            if (motor is null)
            {
                throw new DataNullException(Fs1, $"No motor group could be found for fan scope '{fanScope}' and {Fs1.FullFeatureString}");
            }

            lineItems = new(1)
            {
                NameplateHelper.CreateNameplateLineItem(
                    lineItemType,
                    qty,
                    motor,
                    null,
                    null,
                    vfd
                    )
            };
        }

        return lineItems;
    }

    /// <summary>
    /// Handles the main heater when the unit has gas or electric heat, and the preheater when it
    /// has electric preheat; any other combination returns an empty list. The heater definition is
    /// reached through its selection master, and First() is taken after CheckDataIsSingle. Gas heat
    /// on the main application gives up to two GasHeater items from the primary and secondary
    /// motors. Otherwise it gives one item, typed FLA for the main heater or Preheater for preheat.
    /// </summary>
    internal List<NameplateLineItem> GetHeaterNameplateLineItems(HeaterApplication application)
    {
        bool ElectricalCondition = ((Fs1.UnitOptions.Has_ElectricHeat || Fs1.UnitOptions.Has_GasHeat) && application == HeaterApplication.Main);
        bool PreheatCondition = Fs1.UnitOptions.Has_ElectricPreheat && application == HeaterApplication.Preheat;

        if (!ElectricalCondition && !PreheatCondition)
        {
            return new List<NameplateLineItem>(0);
        }

        List<HeaterSelectionMaster> masters = Dao.GetHeaterSpecificSelectionMaster(Fs1, application, true);

        ExceptionService.CheckDataIsSingle(
            masters,
            $"No heater selection master could be found for heater application '{application}' and {Fs1.FullFeatureString}",
            $"Too many heater selection masters found for heater application '{application}' and {Fs1.FullFeatureString}",
            Fs1,
            PlatformExceptionCode.No_Heater_Selection_Master
            );
        HeaterSelectionMaster master = masters.First();

        List<HeaterDefinition> heaters = Dao.GetHeaters(master.Model);

        ExceptionService.CheckDataIsSingle(
            heaters,
            $"No heaters could be found for model '{master.ErrorModel}' and {Fs1.FullFeatureString}",
            $"Too many heaters found for heater application '{application}' and {Fs1.FullFeatureString}",
            Fs1,
            PlatformExceptionCode.Too_Many_Heaters
            );
        HeaterDefinition heater = heaters.First();

        // Gas heat wins over electric heat when both are set, because this branch returns first.
        if (Fs1.UnitOptions.Has_GasHeat && application == HeaterApplication.Main)
        {
            var gasLineItems = new List<NameplateLineItem>(2);

            MotorDefinition motor1 = Dao.GetMotorDefinitionByMotorNameAndFs(heater.MotorName!, Fs1);
            gasLineItems.Add(NameplateHelper.CreateNameplateLineItem(
                NameplateLineItemType.GasHeater,
                heater.MotorQuantity,
                motor1
                ));

            // The secondary motor is added only when its name is non-blank and its quantity is a
            // positive number.
            if (!string.IsNullOrWhiteSpace(heater.MotorNameSecondary) &&
                (heater.MotorQuantitySecondary is int motorSecondaryQty && motorSecondaryQty > 0))
            {
                MotorDefinition motor2 = Dao.GetMotorDefinitionByMotorNameAndFs(heater.MotorNameSecondary, Fs1);
                gasLineItems.Add(NameplateHelper.CreateNameplateLineItem(
                    NameplateLineItemType.GasHeater,
                    motorSecondaryQty,
                    motor2
                    ));
            }

            // Combined gas items are numbered the same way as compressors: with two left, the
            // suffixes are 1 and 2.
            gasLineItems = NameplateHelper.CombineLikeItems(gasLineItems);

            if (gasLineItems.Count > 1)
            {
                for (int i = 0, count = 1; i < gasLineItems.Count; i++, count++)
                {
                    gasLineItems[i].Name = $"{gasLineItems[i].Name}{count}";
                    gasLineItems[i].Name_French = $"{gasLineItems[i].Name_French}{count}";
                }
            }

            return gasLineItems;
        }

        {
            // ElectricalCondition can only be true here through electric heat, because the gas
            // case has already returned.
            NameplateLineItemType heaterType = ElectricalCondition ? NameplateLineItemType.FLA : NameplateLineItemType.Preheater;
            MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(heater.MotorName!, Fs1);

            return new List<NameplateLineItem>(1)
            {
                NameplateHelper.CreateNameplateLineItem(
                    heaterType,
                    heater.MotorQuantity,
                    motor
                    )
            };
        }
    }

    /// <summary>
    /// Adds one ElectricHeaterCompressor item when the unit has both electric heat and simultaneous
    /// heating and cooling. Unlike the main heater method, it queries masters with the last
    /// argument false and accepts several masters through CheckDataIsAny, using the first. The
    /// heater under that master must still be single.
    /// </summary>
    internal List<NameplateLineItem> GetHeaterWithCompressorsNameplateLineItems()
    {
        List<NameplateLineItem> lineItems = new();

        if (Fs1.UnitOptions.Has_ElectricHeat && Fs1.UnitOptions.Has_SimultaneousHeatCool)
        {
            List<HeaterSelectionMaster> masters = Dao.GetHeaterSpecificSelectionMaster(Fs1, HeaterApplication.Main, false);

            ExceptionService.CheckDataIsAny(masters,
                "No heater selection masters could be found for supplemental heat and " + Fs1.FullFeatureString, Fs1,
                PlatformExceptionCode.No_Supplemental_Heater_Selection_Master
            );
            HeaterSelectionMaster master = masters.First();

            List<HeaterDefinition> heaters = Dao.GetHeaters(master.Model);

            ExceptionService.CheckDataIsSingle(
                heaters,
                "No heater for supplemental heat could be found for heater model '" + master.ErrorModel + "' and " + Fs1.FullFeatureString,
                $"Too many heaters found for heater model '{master.ErrorModel}' and {Fs1.FullFeatureString}",
                Fs1,
                PlatformExceptionCode.No_Supplemental_Heater_Definition
                );
            HeaterDefinition heater = heaters.First();

            MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(heater.MotorName!, Fs1);

            lineItems = new(1)
            {
                NameplateHelper.CreateNameplateLineItem(
                NameplateLineItemType.ElectricHeaterCompressor,
                heater.MotorQuantity,
                motor
                )
            };
        }

        return lineItems;
    }

    /// <summary>
    /// Returns at most one TransformerMotor item, built from the ControlPanel accessory. More than
    /// one such accessory throws DataExcessException. No accessory, or one with a blank motor name,
    /// gives an empty list.
    /// </summary>
    internal List<NameplateLineItem> GetControlCircuitNameplateLineItems()
    {
        List<NameplateLineItem> lineItems = new();

        List<ElectricalAccessory> controlCircuits = ElectricalAccessories!.Where(a => a.Type == ElectricalAccessoryType.ControlPanel).ToList();

        if (controlCircuits.Count > 1)
        {
            throw new DataExcessException(Fs1, "Found too many control circuits for " + Fs1.FullFeatureString);
        }

        ElectricalAccessory? controlCircuit = controlCircuits.FirstOrDefault();
        if (controlCircuit is not null && !string.IsNullOrWhiteSpace(controlCircuit.Motor!))
        {
            MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(controlCircuit.Motor, Fs1);
            NameplateLineItem lineItem = NameplateHelper.CreateNameplateLineItem(
                NameplateLineItemType.TransformerMotor,
                controlCircuit.Quantity,
                motor
                );

            // Example of the fallback below: InputWatts 240 and Voltage_VAC 120 give 2 amps.
            if (motor.AmpsFullLoad is double amps)
            {
                lineItem.FullLoadAmperage = amps;
            }
            else
            {
                // This is an assumption, if these ControlCircuit components didn't give amps, we assume PF=1
                // So P=IV, where P is in watts, I is in amps, and V is in volts.
                // amperage = wattage/voltage.

                lineItem.FullLoadAmperage = controlCircuit.InputWatts / motor.Voltage_VAC;
            }

            lineItems = new(1)
            {
                lineItem
            };
        }

        return lineItems;
    }

    /// <summary>
    /// Returns one SumpHeater item from the single SumpHeater accessory, an empty list when there
    /// is none, and throws DataExcessException when there are several. Unlike the control circuit,
    /// there is no blank-motor check before the motor lookup.
    /// </summary>
    internal List<NameplateLineItem> GetSumpHeaterNameplateLineItems()
    {
        List<NameplateLineItem> lineItems = new();

        List<ElectricalAccessory> sumpHeaters = ElectricalAccessories!.Where(a => a.Type == ElectricalAccessoryType.SumpHeater).ToList();

        if (sumpHeaters.Count > 1)
        {
            throw new DataExcessException(Fs1, "Found too many sump heaters for " + Fs1.FullFeatureString);
        }

        ElectricalAccessory? sumpHeater = sumpHeaters.FirstOrDefault();
        if (sumpHeater is not null)
        {
            MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(sumpHeater.Motor!, Fs1);
            lineItems = new(1)
            {
                NameplateHelper.CreateNameplateLineItem(
                NameplateLineItemType.SumpHeater,
                sumpHeater.Quantity,
                motor
                )
            };
        }

        return lineItems;
    }

    /// <summary>
    /// Follows the sump heater pattern for the VestibuleHeater accessory type: none gives an empty
    /// list, one gives an item, several throw.
    /// </summary>
    internal List<NameplateLineItem> GetVestibuleHeaterNameplateLineItems()
    {
        List<NameplateLineItem> lineItems = new();

        List<ElectricalAccessory> vestibuleHeaters = ElectricalAccessories!.Where(a => a.Type == ElectricalAccessoryType.VestibuleHeater).ToList();

        if (vestibuleHeaters.Count > 1)
        {
            throw new DataExcessException(Fs1, "Found too many vestibule heaters for " + Fs1.FullFeatureString);
        }

        ElectricalAccessory? vestibuleHeater = vestibuleHeaters.FirstOrDefault();
        if (vestibuleHeater is not null)
        {
            MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(vestibuleHeater.Motor!, Fs1);
            lineItems = new(1)
            {
                NameplateHelper.CreateNameplateLineItem(
                NameplateLineItemType.VestibuleHeater,
                vestibuleHeater.Quantity,
                motor
                )
            };
        }

        return lineItems;
    }

    /// <summary>
    /// Adds one HeatWheelMotor item when the heat wheel option is set; the energy recovery
    /// definition supplies the motor name and quantity.
    /// </summary>
    internal List<NameplateLineItem> GetEnergyRecoveryNameplateLineItems()
    {
        var lineItems = new List<NameplateLineItem>();

        if (Fs1.UnitOptions.Has_HeatWheel)
        {
            EnergyRecoveryDefinition energyRecovery = Dao.GetEnergyRecovery(Fs1);
            MotorDefinition motor = Dao.GetMotorDefinitionByMotorNameAndFs(energyRecovery.Motor, Fs1);
            lineItems = new(1)
            {
                NameplateHelper.CreateNameplateLineItem(
                NameplateLineItemType.HeatWheelMotor,
                energyRecovery.Quantity,
                motor
                )
            };
        }

        return lineItems;
    }

    /// <summary>
    /// Convenience entry for a single unit; null is passed for fs2, so IsSplit is false. Without a
    /// dao, a new PerformanceDAO is created.
    /// </summary>
    internal static UnitBuilderData GetUnitBuilderData(FeatureString fs1, PerformanceDAO? dao = null)
    {
        PerformanceDataService service = new(fs1, null, dao ?? new());
        return service.GetUnitBuilderData();
    }

    /// <summary>
    /// Same as the single-unit entry, but for a possible split pair; a null fs2 still gives a
    /// single-unit build.
    /// </summary>
    internal static UnitBuilderData GetUnitBuilderData(FeatureString fs1, FeatureString? fs2, PerformanceDAO? dao = null)
    {
        PerformanceDataService service = new(fs1, fs2, dao ?? new());
        return service.GetUnitBuilderData();
    }

    /// <summary>
    /// Collects everything the unit builder needs into one UnitBuilderData. It first picks one
    /// system source, then loads indoor-section data unless the unit is condensing-unit-only, then
    /// loads piping packages, validations and constants. Fields for options that are not set stay
    /// null.
    /// </summary>
    internal UnitBuilderData GetUnitBuilderData()
    {
        List<ModelDxAirHandler>? systemsAh = null;
        List<ModelDxCondensingUnit>? systemsCu = null;
        List<ModelDx>? systems = null;
        CabinetTemperatureLoss? cabTempLoss = null;
        HeatExchangerResistance? heatExchangerResistance = null;
        HeatExchangerResistanceCorrection? heatExchangerResistanceCorrection = null;
        ModelReheat? reheat = null;
        ModelChilledWater? chilledWater = null;
        ModelWatersideEconomizer? watersideEcon = null;
        List<OpeningDamperMatrix>? odMatrices = null;
        List<FilterDefinition>? filters = null;
        FanEnergyIndexDefinition? fei = null;
        EnergyRecoveryDefinition? energyRecovery = null;
        List<HeaterSelectionMaster>? heatersMaster_Main = null;
        List<HeaterSelectionMaster>? heatersMaster_Preheat = null;
        HeaterDirectFireRecirculatingLimits? directFireLimits = null;
        HeatingCoilSelectionMaster? heatingCoilMaster_Main = null;
        HeatingCoilSelectionMaster? heatingCoilMaster_Preheat = null;
        AirMixerDefinition? airMixer = null;
        List<SoundAttenuatorDefinition>? soundAttenuators = null;
        List<PipingPackageDefinition>? pipingPackages = null;
        ReadOnlyCollection<ValidationDefinition> valDefsPreFs1;
        ReadOnlyCollection<ValidationDefinition> valDefs;
        ReadOnlyCollection<ValidationDefinition>? valDefsPreFs2 = null;
        ReadOnlyCollection<ValidationDefinition>? valDefsPostFs2 = null;

        bool SkipReheatValidation = false;

        // System source priority: split pair, then DX air handler, then condensing unit only, then
        // compressorized cooling. Only the first matching branch runs, and a unit matching none
        // loads no systems.
        if (IsSplit)
        {
            systems = Dao.GetDxSystem(Fs1, Fs2);

            // A whitelist entry for the pair turns on SkipReheatValidation; without one it stays
            // false.
            SkipReheatValidation = Dao.GetWhiteListSplitPair(Fs1, Fs2!) != null;
        }
        else if (Fs1.UnitOptions.Has_DXAirHandler)
        {
            systemsAh = Dao.GetDxSystemAirHandler(Fs1);
        }
        else if (Fs1.UnitOptions.Has_CondensingUnitOnly)
        {
            systemsCu = Dao.GetDxSystemCondensingUnit(Fs1);
        }
        else if (Fs1.UnitOptions.Has_CompressorizedCooling)
        {
            systems = Dao.GetDxSystem(Fs1);
        }

        // Cabinet loss and heat-exchanger resistance are loaded only when ModelDx systems were
        // loaded, that is, for split pairs and plain compressorized units, not for air handlers or
        // condensing units.
        if (systems != null)
        {
            cabTempLoss = Dao.GetCabinetTemperatureLoss(Fs1, Fs2);
            heatExchangerResistance = Dao.GetHeatExchangerResistance(Fs1, Fs2);
            heatExchangerResistanceCorrection = Dao.GetHeatExchangerResistanceCorrection(Fs1);
        }

        if (!Fs1.UnitOptions.Has_CondensingUnitOnly)
        {
            if (Fs1.UnitOptions.Has_HGReheat || Fs1.UnitOptions.Has_ModulatingHotGasReheat)
            {
                reheat = Dao.GetDxReheat(Fs1);
            }

            if (Fs1.UnitOptions.Has_ChilledWaterCoil)
            {
                chilledWater = Dao.GetModelChilledWater(Fs1);
            }

            if (Fs1.UnitOptions.Has_WatersideEconomizer)
            {
                watersideEcon = Dao.GetModelWatersideEconomizer(Fs1);
            }

            // For main heat, gas or electric heater masters take precedence over a steam or
            // hot-water coil; when both steam and hot water are set, steam is chosen.
            if (Fs1.UnitOptions.Has_GasHeat || Fs1.UnitOptions.Has_ElectricHeat)
            {
                heatersMaster_Main = Dao.GetHeaterSelectionMasters(Fs1, HeaterApplication.Main);
            }
            else if (Fs1.UnitOptions.Has_SteamHeat || Fs1.UnitOptions.Has_HotWaterHeat)
            {
                HeatingCoilType type = Fs1.UnitOptions.Has_SteamHeat ? HeatingCoilType.Steam : HeatingCoilType.HotWater;
                heatingCoilMaster_Main = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Main, type);
            }

            // Preheat follows the same precedence, with direct-fire preheat grouped with electric
            // preheat.
            if (Fs1.UnitOptions.Has_ElectricPreheat || Fs1.UnitOptions.Has_DirectFirePreheat)
            {
                heatersMaster_Preheat = Dao.GetHeaterSelectionMasters(Fs1, HeaterApplication.Preheat);
            }
            else if (Fs1.UnitOptions.Has_SteamPreheat || Fs1.UnitOptions.Has_HotWaterPreheat)
            {
                HeatingCoilType type = Fs1.UnitOptions.Has_SteamPreheat ? HeatingCoilType.Steam : HeatingCoilType.HotWater;
                heatingCoilMaster_Preheat = Dao.GetHeatingCoilSelectionMaster(Fs1, HeaterApplication.Preheat, type);
            }

            // Checked independently of the preheat branch above, so these limits can load
            // alongside preheat masters.
            if (Fs1.UnitOptions.Has_RecirculatingDirectFirePreheat)
            {
                directFireLimits = Dao.GetHeaterDirectFireRecirculatingLimits(Fs1);
            }

            // Damper matrices, filters and the fan energy index are loaded for every unit that is
            // not condensing-unit-only.
            odMatrices = Dao.GetOpeningDamperMatrices(Fs1);

            filters = Dao.GetFilters(Fs1);

            fei = Dao.GetFanEnergyIndex(Fs1);

            if (Fs1.UnitOptions.Has_EnergyRecovery)
            {
                energyRecovery = Dao.GetEnergyRecovery(Fs1);
            }

            if (Fs1.UnitOptions.Has_AirMixer)
            {
                airMixer = Dao.GetAirMixer(Fs1);
            }

            if (Fs1.UnitOptions.Has_SoundAttenuator)
            {
                soundAttenuators = Dao.GetSoundAttenuators(Fs1);
            }
        }

        // Piping packages come from Fs1 for a single unit and from Fs2 for a split pair; for a
        // split pair, Fs1's water-cooled option is not consulted.
        if (!IsSplit && Fs1.UnitOptions.Has_WaterCooledCond)
        {
            pipingPackages = Dao.GetPipingPackage(Fs1);
        }
        else if (IsSplit && Fs2!.UnitOptions.Has_WaterCooledCond)
        {
            pipingPackages = Dao.GetPipingPackage(Fs2);
        }

        // Pre and post validations are always loaded for Fs1 and wrapped in read-only collections;
        // the Fs2 pair stays null unless the unit is split.
        valDefsPreFs1 = new(Dao.GetValidations(Fs1, ValidationStage.Pre));
        valDefs = new(Dao.GetValidations(Fs1, ValidationStage.Post));
        if (IsSplit)
        {
            valDefsPreFs2 = new(Dao.GetValidations(Fs2!, ValidationStage.Pre));
            valDefsPostFs2 = new(Dao.GetValidations(Fs2!, ValidationStage.Post));
        }

        // Constants are fetched here, when the result is built, regardless of unit options.
        var result = new UnitBuilderData()
        {
            Systems = systems,
            SystemsAh = systemsAh,
            SystemsCu = systemsCu,
            CabinetTemperatureLoss = cabTempLoss,
            HeatExchangerResistance = heatExchangerResistance,
            HeatExchangerResistanceCorrection = heatExchangerResistanceCorrection,
            Reheat = reheat,
            ChilledWater = chilledWater,
            WatersideEconomizer = watersideEcon,
            OpeningDamperMatrices = odMatrices,
            Filters = filters,
            Fei = fei,
            HeaterMasters_Main = heatersMaster_Main,
            HeaterMasters_Preheat = heatersMaster_Preheat,
            HeaterDirectFireLimits = directFireLimits,
            HeatingCoilMaster_Main = heatingCoilMaster_Main,
            HeatingCoilMaster_Preheat = heatingCoilMaster_Preheat,
            EnergyRecovery = energyRecovery,
            PipingPackages = pipingPackages,
            AirMixer = airMixer,
            SoundAttenuators = soundAttenuators,
            Constants = Dao.GetConstants(),
            ValidationsPreFs1 = valDefsPreFs1,
            ValidationsPostFs1 = valDefs,
            ValidationsPreFs2 = valDefsPreFs2,
            ValidationsPostFs2 = valDefsPostFs2,
            SkipReheatValidation = SkipReheatValidation
        };

        return result;
    }
}
