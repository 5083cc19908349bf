/*
 * Builds electrical nameplate calculations for a unit from one of two sources: a
 * NameplateDataResult read through PerformanceDAO, or a caller-supplied NameplatesInput. A
 * NameplateService instance holds the unit tag, unit details, nameplate display values and line
 * items, and all of these are fixed by the constructor before any nameplate is computed. Line
 * items are split into groups by power point, and each group becomes one nameplate: up to two from
 * data, up to three from input. For each group, GetNameplateFromNameplateLineItems works out
 * cooling, heating and optional simultaneous amperages and keeps the largest of each.
 * AddValuesToNameplate then copies the shared English and metric display values onto that
 * nameplate.
 */
using System.Collections.Frozen;
using System.Text;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using static QUANOTO.Platform.Services.NameplateHelper;

namespace QUANOTO.Platform.Services;

/// <summary>
/// Service class for providing nameplate data for a given <see cref="PerformanceDAO"/>.
/// </summary>
internal class NameplateService
{
    /// <summary>
    /// Read once for the type from the executing assembly, then stamped onto every nameplate that
    /// is built, by both GetNameplateFromNameplateLineItems and the GetNameplatesFrom* methods.
    /// </summary>
    private static readonly string ServiceVersion = Static.GetAssemblyVersion(System.Reflection.Assembly.GetExecutingAssembly());

    // Constructor
    internal NameplateService(FeatureString fs, NameplateDataResult data)
    {
        Fs = fs;
        // Unit tag, altitude and airflow come from the data's UnitInformation, so whichever
        // GetNameplateData overload built the data must have set UnitInformation.
        UnitTag = data.UnitInformation.UnitTag;
        Altitude_ft = data.UnitInformation.Altitude_ft;
        SupplyAirAirflow_CFM = data.UnitInformation.SupplyAirAirflow_CFM;
        Data = data;
        // Details here are built from the feature string alone. The input constructor passes the
        // input as well.
        Details = new NameplateUnitDetails(Fs);
        // Must be assigned before Values, because CreateValues below reads Constants.
        Constants = CreateConstantsDictionary(Data.Constants);
        // Maps line item type names to power point numbers. SortComponents uses it in
        // GetNameplatesFromData to decide which nameplate each item belongs to.
        PowerPoints = GetPowerPoints(Data.DualPointPowerPoints);
        Values = NameplateValuesService.CreateValues(Fs, Constants, Data, Details);
        // Same list object as data.LineItems, so the PowerPoint and operating-state flags written
        // later by SortComponents and GetNameplateFromNameplateLineItems also show up on the
        // caller's items.
        LineItems = data.LineItems;
    }

    // Constructor
    internal NameplateService(FeatureString fs, NameplatesInput input)
    {
        // Data, Constants and PowerPoints stay null on this path, so only GetNameplatesFromInput
        // may be called on an instance built here.
        Fs = fs;
        UnitTag = input.UnitTag;
        Altitude_ft = input.Altitude_ft;
        SupplyAirAirflow_CFM = input.SupplyAirAirflow_CFM;
        Details = new NameplateUnitDetails(Fs, input);
        Values = NameplateValuesService.CreateValues(Fs, input);
        // Items with Quantity 0 or less are dropped before conversion. ValidateLineItemsInput
        // skips those same items, so no unchecked item reaches the calculation.
        LineItems = input.LineItems
            .Where(i => i.Quantity > 0)
            .Select(CreateNameplateLineItem)
            .ToList();
    }

    /// <summary>
    /// Set through an object initializer in GetNameplatesForWeb. The static GetNameplates(fs, data)
    /// leaves the default, so those nameplates always use LargestCompressorPlusOthers.
    /// </summary>
    internal MopCalculationMethod MopCalculationMethod { get; init; } = MopCalculationMethod.LargestCompressorPlusOthers;

    internal readonly FeatureString Fs;
    internal readonly string UnitTag;
    /// <summary>
    /// Null when the instance was built from NameplatesInput. GetNameplatesFromData dereferences it
    /// without a check.
    /// </summary>
    internal readonly NameplateDataResult? Data;
    internal readonly NameplateConstants? Constants;
    /// <summary>
    /// Keys are line item type names as produced by ToString. A value of 2 means the second power
    /// point, and any other value means the first.
    /// </summary>
    internal readonly Dictionary<string, int>? PowerPoints;
    /// <summary>
    /// Built once per service, so every nameplate the instance produces receives the same display
    /// values through AddValuesToNameplate.
    /// </summary>
    internal readonly NameplateValues Values;
    internal readonly NameplateUnitDetails Details;

    /// <summary>
    /// Not readonly, unlike the fields around it. It holds either the data's list or a new filtered
    /// list from the input.
    /// </summary>
    internal List<NameplateLineItem> LineItems;
    internal readonly double Altitude_ft;
    internal readonly double? SupplyAirAirflow_CFM;

    private bool FromInput => Details.FromInput;

    /// <summary>
    /// Entry point for the data path that reports failures through the returned result instead of
    /// throwing. Calculation errors end up in result.Exception with Calculations set to null.
    /// </summary>
    internal static NameplateServiceResult GetNameplatesForWeb(FeatureString fs, NameplateDataResult data, MopCalculationMethod method = MopCalculationMethod.LargestCompressorPlusOthers)
    {
        NameplateService service;
        NameplateServiceResult result = new();

        // Both null checks run before the early return. When fs and data are both null, the data
        // exception overwrites the fs one, so only the data failure is reported.
        if (fs == null)
        {
            result.Exception = new ArgumentNullException(nameof(fs), "Received null FeatureString");
        }

        if (data == null)
        {
            result.Exception = new ArgumentNullException(nameof(data), "Received null NameplateDataResult");
        }

        if (result.HasException)
        {
            return result;
        }

        // The constructor runs outside the try block below, so only the exceptions thrown by
        // GetNameplatesFromData are captured in the result.
        service = new NameplateService(fs, data) { MopCalculationMethod = method };

        try
        {
            result.Calculations = service.GetNameplatesFromData();
        }
        catch (Exception e)
        {
            result.Calculations = null;
            result.Exception = e;
        }
        return result;
    }

    /// <summary>
    /// Input-path entry point. Each check returns at the first failure, in this order: null fs,
    /// null input, null line item list, empty list, then per-item validation. Calculation errors
    /// are captured in the result rather than thrown.
    /// </summary>
    internal static NameplateServiceResult GetNameplatesForWeb(FeatureString fs, NameplatesInput input, MopCalculationMethod method = MopCalculationMethod.LargestCompressorPlusOthers)
    {
        NameplateServiceResult result = new();

        if (fs == null)
        {
            result.Exception = new ArgumentNullException(nameof(fs), "Received null FeatureString");
            return result;
        }

        if (input == null)
        {
            result.Exception = new ArgumentNullException(nameof(input), "Received null NameplatesInput");
            return result;
        }

        if (input.LineItems == null)
        {
            result.Exception = new DataNullException($"Received null {nameof(NameplatesInput)}.{nameof(NameplatesInput.LineItems)}");
            return result;
        }

        // The count includes items with Quantity 0. A list holding only such items passes here and
        // passes validation, then the constructor filters it to nothing, which yields a single
        // Point1 nameplate with no components.
        if (input.LineItems.Count == 0)
        {
            result.Exception = new DataNullException($"Received {nameof(NameplatesInput)} with no {nameof(NameplatesInput)}.{nameof(NameplatesInput.LineItems)}");
            return result;
        }

        // Every item's errors are collected before anything is returned, so the caller sees all
        // problems at once rather than only the first.
        List<NameplateLineItemInputError> errors = ValidateLineItemsInput(input.LineItems);
        if (errors.Count > 0)
        {
            // Messages are joined one per line into a single InvalidInputException. For example,
            // two failing items give a message of two lines.
            StringBuilder builder = new();
            foreach (var error in errors)
            {
                builder.AppendLine(error.Message);
            }
            result.Exception = new InvalidInputException(builder.ToString());
            return result;
        }

        var service = new NameplateService(fs, input) { MopCalculationMethod = method };

        try
        {
            result.Calculations = service.GetNameplatesFromInput();
        }
        catch (Exception e)
        {
            result.Calculations = null;
            result.Exception = e;
        }

        return result;
    }

    /// <summary>
    /// Returns an empty list when every item is acceptable. A single item can add several errors,
    /// for example an ELH item with no FLA and no operating state adds FLA_Missing and
    /// NoOperatingStateSelected.
    /// </summary>
    internal static List<NameplateLineItemInputError> ValidateLineItemsInput(List<NameplateLineItemInput> items)
    {
        List<NameplateLineItemInputError> errors = [];

        foreach (NameplateLineItemInput item in items)
        {
            // Items with Quantity 0 or less are not checked at all, matching the input
            // constructor, which drops them.
            if (item.Quantity > 0)
            {
                // Only these three types must carry a full-load amperage. For other types FLA is
                // optional, but it is still range-checked below when present.
                if (item.Type is NameplateLineItemType.ELH or NameplateLineItemType.PRE or NameplateLineItemType.ELH_O)
                {
                    if (item.FullLoadAmperage is null)
                    {
                        errors.Add(new NameplateLineItemInputError(item, NameplateLineItemInputErrorType.FLA_Missing));
                    }
                }

                // The test is fla <= 0, so 0.5 is accepted and 0 or any negative value is
                // rejected. The RLA and LRA checks below use the same bound.
                if (item.FullLoadAmperage is double fla)
                {
                    if (fla <= 0)
                    {
                        errors.Add(new NameplateLineItemInputError(item, NameplateLineItemInputErrorType.FLA_LessThanOne));
                    }
                }

                if (item.RunLoadAmperage is double rla)
                {
                    if (rla <= 0)
                    {
                        errors.Add(new NameplateLineItemInputError(item, NameplateLineItemInputErrorType.RLA_LessThanOne));
                    }
                }

                if (item.LockedRotorAmperage is double lra)
                {
                    if (lra <= 0)
                    {
                        errors.Add(new NameplateLineItemInputError(item, NameplateLineItemInputErrorType.LRA_LessThanOne));
                    }
                }

                // An item must take part in at least one of cooling, heating or simultaneous
                // operation. On the input path these flags alone decide which mode calculations
                // include its type.
                if (!item.IsCooling && !item.IsHeating && !item.IsSimultaneous)
                {
                    errors.Add(new NameplateLineItemInputError(item, NameplateLineItemInputErrorType.NoOperatingStateSelected));
                }
            }
        }

        return errors;
    }

    /// <summary>
    /// Throws on calculation errors rather than capturing them, and always uses the default MOP
    /// calculation method.
    /// </summary>
    internal static List<NameplateCalculation> GetNameplates(FeatureString fs, NameplateDataResult data)
    {
        NameplateService service = new(fs, data);

        return service.GetNameplatesFromData();
    }

    /// <summary>
    /// Returns an empty list instead of throwing when no data is produced, which happens for
    /// FeatureStringM2.
    /// </summary>
    internal static List<NameplateCalculation> GetNameplates(FeatureString fs, PerformanceDAO dao)
    {
        NameplateDataResult? data = GetNameplateData(fs, dao);
        return data is null ? [] : GetNameplates(fs, data);
    }

    internal static List<NameplateCalculation> GetNameplates(FeatureString fs, NameplateUnitInformationInput info, PerformanceDAO dao)
    {
        NameplateDataResult? data = GetNameplateData(fs, info, dao);
        return data is null ? [] : GetNameplates(fs, data);
    }

    /// <summary>
    /// FeatureStringM2 yields null, and every other feature string is read from the data service.
    /// An exception reported by the service is rethrown, and unit information is filled with model
    /// defaults.
    /// </summary>
    internal static NameplateDataResult? GetNameplateData(FeatureString fs, PerformanceDAO dao)
    {
        if (fs is FeatureStringM2)
        {
            return null;
        }

        PerformanceDataService dataService = new(fs, dao);
        NameplateDataResult result = dataService.GetNameplateData();

        if (result.HasException)
        {
            // The exception carried in the service result is thrown as is, so callers see the data
            // service's own exception type.
            throw result.Exception;
        }

        result.UnitInformation = GetDefaultUnitInformation(fs, dao);

        return result;
    }

    /// <summary>
    /// Unlike the sibling overloads, this one has no FeatureStringM2 check and never returns null.
    /// Unit information comes from the operating conditions.
    /// </summary>
    internal static NameplateDataResult GetNameplateData(FeatureString fs, List<OperatingCondition> oc, PerformanceDAO dao)
    {
        PerformanceDataService dataService = new(fs, dao);
        NameplateDataResult result = dataService.GetNameplateData();

        if (result.HasException)
        {
            throw result.Exception;
        }

        result.UnitInformation = GetUnitInformation(fs, oc, null);

        return result;
    }

    /// <summary>
    /// Same as the PerformanceDAO-only overload except that the caller's unit information is stored
    /// as given instead of the model defaults.
    /// </summary>
    internal static NameplateDataResult? GetNameplateData(FeatureString fs, NameplateUnitInformationInput info, PerformanceDAO dao)
    {
        if (fs is FeatureStringM2)
        {
            return null;
        }

        PerformanceDataService dataService = new(fs, dao);
        NameplateDataResult result = dataService.GetNameplateData();

        if (result.HasException)
        {
            throw result.Exception;
        }

        result.UnitInformation = info;

        return result;
    }

    /// <summary>
    /// Uses the non-line-item query and then attaches the caller's items. No UnitInformation is set
    /// here, which the data constructor later reads.
    /// </summary>
    internal static NameplateDataResult? GetNameplateData(FeatureString fs, List<NameplateLineItem> items, PerformanceDAO dao)
    {
        if (fs is FeatureStringM2)
        {
            return null;
        }

        PerformanceDataService dataService = new(fs, dao);
        NameplateDataResult result = dataService.GetNameplateDataNonLineItem();

        if (result.HasException)
        {
            throw result.Exception;
        }

        result.LineItems = items;

        return result;
    }

    /// <summary>
    /// Data-path result. The Point1 nameplate is always produced, even with no components, and a
    /// Point2 nameplate is added only when at least one item maps to point 2.
    /// </summary>
    internal List<NameplateCalculation> GetNameplatesFromData()
    {
        List<NameplateLineItem> components = [];
        List<NameplateLineItem> components2 = [];

        // Items whose type name is not a key in PowerPoints land in neither list, so they appear
        // on no nameplate.
        SortComponents(LineItems, PowerPoints, components, components2);

        List<NameplateCalculation> nameplates =
        [
            CreateNameplate(components, NameplatePowerPoint.Point1)
        ];

        if (components2.Count > 0)
        {
            nameplates.Add(CreateNameplate(components2, NameplatePowerPoint.Point2));
        }

        // UnitTag is applied here after calculation because GetNameplateFromNameplateLineItems is
        // static and has no access to it.
        foreach (NameplateCalculation calculation in nameplates)
        {
            calculation.Nameplate.UnitTag = UnitTag;
            calculation.Nameplate.ServiceVersion = ServiceVersion;
            calculation.Nameplate.DatabaseVersion = Data!.DatabaseVersion;
        }

        return nameplates;
    }

    /// <summary>
    /// Input-path result. Grouping follows the PowerPoint already set on each item, with up to
    /// three nameplates. No DatabaseVersion is set because there is no Data.
    /// </summary>
    internal List<NameplateCalculation> GetNameplatesFromInput()
    {
        List<NameplateLineItem> components1 = [];
        List<NameplateLineItem> components2 = [];
        List<NameplateLineItem> components3 = [];

        SortComponents(LineItems, components1, components2, components3);

        List<NameplateCalculation> nameplates =
        [
            CreateNameplate(components1, NameplatePowerPoint.Point1)
        ];

        if (components2.Count > 0)
        {
            nameplates.Add(CreateNameplate(components2, NameplatePowerPoint.Point2));
        }

        // A third nameplate exists only on this path. The data path sorts into two groups at most.
        if (components3.Count > 0)
        {
            nameplates.Add(CreateNameplate(components3, NameplatePowerPoint.Point3));
        }

        foreach (NameplateCalculation calculation in nameplates)
        {
            calculation.Nameplate.UnitTag = UnitTag;
            calculation.Nameplate.ServiceVersion = ServiceVersion;
        }

        return nameplates;
    }

    /// <summary>
    /// Order matters: the amperage calculation builds the Nameplate object, then the instance's
    /// shared display values are written onto it.
    /// </summary>
    internal NameplateCalculation CreateNameplate(List<NameplateLineItem> components, NameplatePowerPoint point)
    {
        NameplateCalculation calculation = GetNameplateFromNameplateLineItems(Details, components, point, MopCalculationMethod);

        AddValuesToNameplate(calculation.Nameplate);

        return calculation;
    }

    /// <summary>
    /// Builds unit information from the model's default inputs. Altitude is fixed at 0, and the
    /// water temperature is the lowest minimum among the water circuits the unit options enable.
    /// </summary>
    internal static NameplateUnitInformationInput GetDefaultUnitInformation(FeatureString fs, PerformanceDAO dao)
    {
        // Single() throws unless the DAO returns exactly one default row for the feature string.
        ModelDefaultInput defaults = dao.GetModelDefaultInputs(fs).Single();
        FrozenDictionary<ConstantName, double> constants = dao.GetConstants();

        // Each enabled water option adds its minimum temperature constant. The indexer throws
        // KeyNotFoundException if a needed constant is missing from the dictionary.
        List<double> waters = [];

        if (fs.UnitOptions.Has_ChilledWaterCoil)
        {
            waters.Add(constants[ConstantName.C080_MIN_CCWT_F]);
        }

        if (fs.UnitOptions.Has_WatersideEconomizer)
        {
            waters.Add(constants[ConstantName.C090_MIN_ECON_WT_F]);
        }

        if (fs.UnitOptions.Has_HotWaterHeat)
        {
            waters.Add(constants[ConstantName.C160_MIN_HOT_WATER_F]);
        }

        if (fs.UnitOptions.Has_HotWaterPreheat)
        {
            waters.Add(constants[ConstantName.C170_MIN_PRE_WATER_F]);
        }

        if (fs.UnitOptions.Has_WaterCooledCond)
        {
            waters.Add(constants[ConstantName.C250_MIN_COND_WT_F]);
            // The metering water constant applies only to a water-cooled condenser on a heat pump.
            // A heat pump without a water-cooled condenser adds nothing.
            if (fs.UnitOptions.Has_HeatPump)
            {
                waters.Add(constants[ConstantName.C260_MIN_METERING_WT_F]);
            }
        }

        // A null mixed-air airflow becomes 0 CFM rather than being left unset.
        NameplateUnitInformationInput information = new()
        {
            FeatureString = fs,
            Altitude_ft = 0,
            SupplyAirAirflow_CFM = defaults.MixedAirCFM == null ? 0 : defaults.MixedAirCFM.Value,
            SupplyAirESP_inwg = defaults.SupplyStaticPressureExternal,
        };

        // With no water options, WaterTemperature_F keeps its initializer default. Otherwise the
        // smallest value wins; for example, constants of 40 and 60 give 40.
        if (waters.Count > 0)
        {
            information.WaterTemperature_F = waters.Min();
        }

        return information;
    }

    /// <summary>
    /// Assigns each item's PowerPoint from the dictionary and adds it to the matching list. Items
    /// are both mutated and shared with the caller's lists.
    /// </summary>
    internal static void SortComponents(List<NameplateLineItem> components, Dictionary<string, int> powerPoints, List<NameplateLineItem> components1, List<NameplateLineItem> components2)
    {
        foreach (NameplateLineItem item in components)
        {
            foreach (KeyValuePair<string, int> kvp in powerPoints)
            {
                // Matching is by the enum's name string, so keys must spell type names exactly.
                // For example, with {"ELH": 2, "PRE": 1}, an ELH item goes to components2, a PRE
                // item to components1, and a CHG item to neither.
                if (item.Type.ToString() == kvp.Key)
                {
                    // Only the value 2 selects the second point. Values such as 0, 1 or 3 all fall
                    // through to Point1.
                    if (kvp.Value == 2)
                    {
                        item.PowerPoint = NameplatePowerPoint.Point2;
                        components2.Add(item);
                    }
                    else
                    {
                        item.PowerPoint = NameplatePowerPoint.Point1;
                        components1.Add(item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Groups by the PowerPoint each item already has and keeps the input order within each group.
    /// Any value other than Point2 or Point3, including the enum default, falls to the first group.
    /// </summary>
    internal static void SortComponents(List<NameplateLineItem> components, List<NameplateLineItem> components1, List<NameplateLineItem> components2, List<NameplateLineItem> components3)
    {
        foreach (NameplateLineItem item in components)
        {
            if (item.PowerPoint == NameplatePowerPoint.Point3)
            {
                components3.Add(item);
            }
            else if (item.PowerPoint == NameplatePowerPoint.Point2)
            {
                components2.Add(item);
            }
            else
            {
                components1.Add(item);
            }
        }
    }

    // Internal for testing method, should normally not be called externally.
    internal static NameplateCalculation GetNameplateFromNameplateLineItems(NameplateUnitDetails details, List<NameplateLineItem> components, NameplatePowerPoint point, MopCalculationMethod method = MopCalculationMethod.LargestCompressorPlusOthers)
    {
        // Runs first, using the unit's voltage and phase, on the same item list that every mode
        // calculation below receives.
        CalculateLineItemsLineSideAmps(details.Fs, components, details.Voltage, details.Phase);

        ISet<NameplateLineItemType> coolingComponents; ISet<NameplateLineItemType> heatingComponents; HashSet<NameplateLineItemType> simultaneousComponents;
        bool hasSimultaneousHeatCool;

        // On the input path, the items' own flags decide which types count for each mode. A type
        // joins a set if any item of that type has the flag, and simultaneous operation exists if
        // any item is flagged.
        if (details.FromInput)
        {
            coolingComponents = new HashSet<NameplateLineItemType>();
            heatingComponents = new HashSet<NameplateLineItemType>();
            simultaneousComponents = new HashSet<NameplateLineItemType>();

            foreach (NameplateLineItem component in components)
            {
                if (component.IsCooling)
                {
                    coolingComponents.Add(component.Type);
                }
                if (component.IsHeating)
                {
                    heatingComponents.Add(component.Type);
                }
                if (component.IsSimultaneous)
                {
                    simultaneousComponents.Add(component.Type);
                }
            }
            hasSimultaneousHeatCool = simultaneousComponents.Count > 0;
        }
        else
        {
            // On the data path, fixed type sets are used and the result is written back onto the
            // items as flags. Flags are only ever set to true here, never cleared.
            coolingComponents = ActiveComponentsCooling;
            heatingComponents = ActiveComponentsHeating;
            // A fresh set is created so that the Remove calls below never change the shared
            // ActiveComponentsSimultaneousCompressorAndHeating set.
            simultaneousComponents = new HashSet<NameplateLineItemType>();
            hasSimultaneousHeatCool = details.HasSimultaneousHeatCool;

            if (hasSimultaneousHeatCool)
            {
                simultaneousComponents.UnionWith(ActiveComponentsSimultaneousCompressorAndHeating);
                // Without a pool package or auxiliary heat, the ELH_O and CHG types do not run
                // during simultaneous operation, so their loads are left out of that mode.
                if (!IncludeMainHeat(details.Fs))
                {
                    simultaneousComponents.Remove(NameplateLineItemType.ELH_O);
                    simultaneousComponents.Remove(NameplateLineItemType.CHG);
                }
            }

            foreach (NameplateLineItem component in components)
            {
                if (coolingComponents.Contains(component.Type))
                {
                    component.IsCooling = true;
                }
                if (heatingComponents.Contains(component.Type))
                {
                    component.IsHeating = true;
                }
                if (simultaneousComponents.Contains(component.Type))
                {
                    component.IsSimultaneous = true;
                }
            }
        }

        NameplateCalculationDetails cooling; NameplateCalculationDetails heating;
        // The method chooses between the two calculation routines. Each mode call receives the
        // whole item list along with that mode's type set.
        if (method == MopCalculationMethod.LargestCompressorPlusOthers)
        {
            cooling = CalculateNameplate(NameplateUnitOperationMode.Cooling, coolingComponents, components);
            heating = CalculateNameplate(NameplateUnitOperationMode.Heating, heatingComponents, components);
        }
        else
        {
            cooling = CalculateNameplateAlternate(NameplateUnitOperationMode.Cooling, coolingComponents, components);
            heating = CalculateNameplateAlternate(NameplateUnitOperationMode.Heating, heatingComponents, components);
        }

        // Each figure is the larger of the two modes, taken field by field, so the results can mix
        // modes. For example, cooling MCA 40 and MOP 50 with heating MCA 45 and MOP 45 give MCA 45
        // and MOP 50.
        double fla_computed = Math.Max(cooling.FLA_computed, heating.FLA_computed);
        double mca_computed = Math.Max(cooling.MCA_computed, heating.MCA_computed);
        double mop_computed = Math.Max(cooling.MOP_computed, heating.MOP_computed);

        double fla = Math.Max(cooling.FLA, heating.FLA);
        double mca = Math.Max(cooling.MCA, heating.MCA);
        double mop = Math.Max(cooling.MOP, heating.MOP);

        NameplateCalculationDetails? simultaneous = null;
        // The simultaneous mode is calculated and counted in the maxima only when present.
        // Otherwise Simultaneous stays null in the returned calculation.
        if (hasSimultaneousHeatCool)
        {
            if (method == MopCalculationMethod.LargestCompressorPlusOthers)
            {
                simultaneous = CalculateNameplate(NameplateUnitOperationMode.Simultaneous, simultaneousComponents, components);
            }
            else
            {
                simultaneous = CalculateNameplateAlternate(NameplateUnitOperationMode.Simultaneous, simultaneousComponents, components);
            }

            fla_computed = Math.Max(fla_computed, simultaneous.FLA_computed);
            mca_computed = Math.Max(mca_computed, simultaneous.MCA_computed);
            mop_computed = Math.Max(mop_computed, simultaneous.MOP_computed);

            fla = Math.Max(fla, simultaneous.FLA);
            mca = Math.Max(mca, simultaneous.MCA);
            mop = Math.Max(mop, simultaneous.MOP);
        }

        // LineItems refers to the same list passed in, so the items as flagged above are what the
        // nameplate carries.
        Nameplate nameplate = new()
        {
            FeatureString = details.Fs.FullFeatureString,
            ServiceVersion = ServiceVersion,
            FLA_computed = fla_computed,
            MCA_computed = mca_computed,
            MOP_computed = mop_computed,
            FullLoadAmperage = fla,
            MinimumCircuitAmpacity = mca,
            MaximumOvercurrentProtection = mop,
            Phase = details.Phase,
            Voltage = details.Voltage,
            Frequency = details.Frequency,
            PowerPoint = point,

            HasChilledWater = details.HasChilledWater,
            HasHotWater = details.HasHotWater,
            HasSteam = details.HasSteam,
            HasCompressorizedCooling = details.HasCompressorizedCooling,
            HasAirCooledCondenser = details.HasAirCooledCondenser,
            HasWaterCooledCondenser = details.HasWaterCooledCondenser,
            HasEvaporativeCooledCondenser = details.HasEvaporativeCooledCondenser,
            HasElectricPreheat = details.HasElectricPreheat,
            HasElectricHeat = details.HasElectricHeat,
            HasGasHeat = details.HasGasHeat,
            HasSimultaneousHeatCool = details.HasSimultaneousHeatCool,

            MopCalculationMethod = method,

            LineItems = components
        };

        // These run after the nameplate is built because they search its LineItems for the ELH and
        // PRE items.
        AddElectricHeatData(nameplate);
        AddElectricPreheatData(nameplate);

        // The per-mode details are returned next to the combined nameplate so each mode's figures
        // stay available.
        return new NameplateCalculation
        {
            Nameplate = nameplate,
            Cooling = cooling,
            Heating = heating,
            Simultaneous = simultaneous
        };
    }

    // Calculates the nameplate for the FeatureString and LineItems. The data used to calculate the nameplate data is generated using the 
    // matching unit configuration and default input.
    internal static NameplateCalculation GetNameplateFromNameplateLineItems(FeatureString fs, List<NameplateLineItem> components, NameplatePowerPoint point, MopCalculationMethod method = MopCalculationMethod.LargestCompressorPlusOthers)
    {
        // Details are built from the feature string alone, so the data-path constructor of
        // NameplateUnitDetails decides which branch applies.
        NameplateUnitDetails details = new(fs);

        return GetNameplateFromNameplateLineItems(details, components, point, method);
    }

    /// <summary>
    /// Fills the electric heat output and amperage from the first ELH item only. ELH_O items are
    /// not considered, and without an ELH item both fields keep their prior values.
    /// </summary>
    internal static void AddElectricHeatData(Nameplate nameplate)
    {
        string FmtValue(double val, int digits) => NameplateValue.Format(val, digits);

        NameplateLineItem? elh = nameplate.LineItems.FirstOrDefault(i => i.Type == NameplateLineItemType.ELH);

        if (elh != null)
        {
            // Output is formatted with 0 digits and amperage with 1 digit. A missing value on the
            // item sets the field to null.
            nameplate.ElectricHeat_MaximumHeatOutput_kW = elh.Power_kW is double power_kW ? FmtValue(power_kW, 0) : null;
            nameplate.ElectricHeat_MaximumLineAmperage_A = elh.FullLoadAmperage is double amperage_A ? FmtValue(amperage_A, 1) : null;
        }
    }

    /// <summary>
    /// Same pattern as AddElectricHeatData, applied to the first PRE item.
    /// </summary>
    internal static void AddElectricPreheatData(Nameplate nameplate)
    {
        string FmtValue(double val, int digits) => NameplateValue.Format(val, digits);

        NameplateLineItem? preheat = nameplate.LineItems.FirstOrDefault(i => i.Type == NameplateLineItemType.PRE);

        if (preheat != null)
        {
            nameplate.ElectricPreheat_MaximumHeatOutput_kW = preheat.Power_kW is double power_kW ? FmtValue(power_kW, 0) : null;
            nameplate.ElectricPreheat_MaximumLineAmperage_A = preheat.FullLoadAmperage is double amperage_A ? FmtValue(amperage_A, 1) : null;
        }
    }

    /// <summary>
    /// Copies the shared display values onto one nameplate. Most properties come as an English and
    /// metric pair from the same NameplateProperty, and text and integer properties are read with
    /// GetValue.
    /// </summary>
    internal void AddValuesToNameplate(Nameplate nameplate)
    {
        nameplate.ListingModel = Values.GetValue<string>(NameplateProperty.ListingModel);
        // Only instances built from data have a database version. Input-built nameplates leave
        // DatabaseVersion untouched.
        if (Data is not null)
        {
            nameplate.DatabaseVersion = Data.DatabaseVersion;
        }
        nameplate.TypeCode = Values.GetValue<string>(NameplateProperty.TypeCode);

        nameplate.Altitude_ft = Values.GetEnglishValue(NameplateProperty.Altitude);
        nameplate.Altitude_m = Values.GetMetricValue(NameplateProperty.Altitude);

        nameplate.Airflow_CFM = Values.GetEnglishValue(NameplateProperty.Airflow);
        nameplate.Airflow_m3HR = Values.GetMetricValue(NameplateProperty.Airflow);

        nameplate.MinimumRoomArea_ft2 = Values.GetEnglishValue(NameplateProperty.MinimumRoomArea);
        nameplate.MinimumRoomArea_m2 = Values.GetMetricValue(NameplateProperty.MinimumRoomArea);

        nameplate.MinimumCeilingHeight_ft = Values.GetEnglishValue(NameplateProperty.MinimumCeilingHeight);
        nameplate.MinimumCeilingHeight_m = Values.GetMetricValue(NameplateProperty.MinimumCeilingHeight);

        nameplate.MinimumCirculationAirFlow_CFM = Values.GetEnglishValue(NameplateProperty.MinimumCirculationAirflow);
        nameplate.MinimumCirculationAirFlow_m3HOUR = Values.GetMetricValue(NameplateProperty.MinimumCirculationAirflow);

        nameplate.MinimumRoomAreaAdjustedCharge_ft2 = Values.GetEnglishValue(NameplateProperty.MinimumRoomArea_AdjustedCharge);
        // These two adjusted-charge figures are copied in English units only. There are no metric
        // counterparts.
        nameplate.MinimumCirculationAirflowAdjustedCharge_CFM = Values.GetEnglishValue(NameplateProperty.MinimumCirculationAirflow_AdjustedCharge);

        // oz
        nameplate.Refrigerant_ChargeC1_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC1);
        nameplate.Refrigerant_ChargeC2_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC2);
        nameplate.Refrigerant_ChargeC3_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC3);
        nameplate.Refrigerant_ChargeC4_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC4);
        nameplate.Refrigerant_ChargeC5_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC5);
        nameplate.Refrigerant_ChargeC6_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC6);
        nameplate.Refrigerant_ChargeC7_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC7);
        nameplate.Refrigerant_ChargeC8_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_ChargeC8);

        nameplate.Refrigerant_OilChargeC1_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC1);
        nameplate.Refrigerant_OilChargeC2_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC2);
        nameplate.Refrigerant_OilChargeC3_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC3);
        nameplate.Refrigerant_OilChargeC4_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC4);
        nameplate.Refrigerant_OilChargeC5_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC5);
        nameplate.Refrigerant_OilChargeC6_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC6);
        nameplate.Refrigerant_OilChargeC7_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC7);
        nameplate.Refrigerant_OilChargeC8_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_OilChargeC8);

        nameplate.RefrigerantAdjusted_ChargeC1_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC1);
        nameplate.RefrigerantAdjusted_ChargeC2_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC2);
        nameplate.RefrigerantAdjusted_ChargeC3_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC3);
        nameplate.RefrigerantAdjusted_ChargeC4_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC4);
        nameplate.RefrigerantAdjusted_ChargeC5_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC5);
        nameplate.RefrigerantAdjusted_ChargeC6_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC6);
        nameplate.RefrigerantAdjusted_ChargeC7_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC7);
        nameplate.RefrigerantAdjusted_ChargeC8_oz = Values.GetEnglishValue(NameplateProperty.Refrigerant_AdjustedChargeC8);

        // kg
        nameplate.Refrigerant_ChargeC1_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC1);
        nameplate.Refrigerant_ChargeC2_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC2);
        nameplate.Refrigerant_ChargeC3_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC3);
        nameplate.Refrigerant_ChargeC4_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC4);
        nameplate.Refrigerant_ChargeC5_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC5);
        nameplate.Refrigerant_ChargeC6_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC6);
        nameplate.Refrigerant_ChargeC7_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC7);
        nameplate.Refrigerant_ChargeC8_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_ChargeC8);

        nameplate.Refrigerant_OilChargeC1_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC1);
        nameplate.Refrigerant_OilChargeC2_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC2);
        nameplate.Refrigerant_OilChargeC3_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC3);
        nameplate.Refrigerant_OilChargeC4_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC4);
        nameplate.Refrigerant_OilChargeC5_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC5);
        nameplate.Refrigerant_OilChargeC6_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC6);
        nameplate.Refrigerant_OilChargeC7_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC7);
        nameplate.Refrigerant_OilChargeC8_kg = Values.GetMetricValue(NameplateProperty.Refrigerant_OilChargeC8);

        nameplate.Refrigerant_Name = Values.GetValue<string>(NameplateProperty.Refrigerant_Name);
        nameplate.Refrigerant_OilType = Values.GetValue<string>(NameplateProperty.Refrigerant_OilType);

        nameplate.Refrigerant_MaximumPressureLowSide_psig = Values.GetEnglishValue(NameplateProperty.Refrigerant_MaximumPressureLowSide);
        nameplate.Refrigerant_MaximumPressureLowSide_kPa = Values.GetMetricValue(NameplateProperty.Refrigerant_MaximumPressureLowSide);

        nameplate.Refrigerant_MaximumPressureHighSide_psig = Values.GetEnglishValue(NameplateProperty.Refrigerant_MaximumPressureHighSide);
        nameplate.Refrigerant_MaximumPressureHighSide_kPa = Values.GetMetricValue(NameplateProperty.Refrigerant_MaximumPressureHighSide);

        nameplate.Unit_MaximumTemperatureOutletAir_F = Values.GetEnglishValue(NameplateProperty.Unit_MaximumTemperatureOutletAir);
        nameplate.Unit_MaximumTemperatureOutletAir_C = Values.GetMetricValue(NameplateProperty.Unit_MaximumTemperatureOutletAir);

        nameplate.Unit_MaximumExternalStaticPressureTested_inwg = Values.GetEnglishValue(NameplateProperty.Unit_MaximumExternalStaticPressureTested);
        nameplate.Unit_MaximumExternalStaticPressureTested_mmHg = Values.GetMetricValue(NameplateProperty.Unit_MaximumExternalStaticPressureTested);

        // Clearance may not be a single value
        if (Values.ContainsConvertedValue(NameplateProperty.Unit_ClearanceFront))
        {
            nameplate.Unit_ClearanceFront_in = Values.GetEnglishValue(NameplateProperty.Unit_ClearanceFront);
            nameplate.Unit_ClearanceFront_cm = Values.GetMetricValue(NameplateProperty.Unit_ClearanceFront);
        }
        else
        {
            if (Values.TryGetValue(NameplateProperty.Unit_ClearanceFront, out string? clearance))
            {
                nameplate.Unit_ClearanceFront_in = clearance;
                nameplate.Unit_ClearanceFront_cm = clearance;
            }
        }

        if (Values.ContainsConvertedValue(NameplateProperty.Unit_ClearanceBack))
        {
            nameplate.Unit_ClearanceBack_in = Values.GetEnglishValue(NameplateProperty.Unit_ClearanceBack);
            nameplate.Unit_ClearanceBack_cm = Values.GetMetricValue(NameplateProperty.Unit_ClearanceBack);
        }
        else
        {
            if (Values.TryGetValue(NameplateProperty.Unit_ClearanceBack, out string? clearance))
            {
                nameplate.Unit_ClearanceBack_in = clearance;
                nameplate.Unit_ClearanceBack_cm = clearance;
            }
        }

        if (Values.ContainsConvertedValue(NameplateProperty.Unit_ClearanceLeft))
        {
            nameplate.Unit_ClearanceLeft_in = Values.GetEnglishValue(NameplateProperty.Unit_ClearanceLeft);
            nameplate.Unit_ClearanceLeft_cm = Values.GetMetricValue(NameplateProperty.Unit_ClearanceLeft);
        }
        else
        {
            if (Values.TryGetValue(NameplateProperty.Unit_ClearanceLeft, out string? clearance))
            {
                nameplate.Unit_ClearanceLeft_in = clearance;
                nameplate.Unit_ClearanceLeft_cm = clearance;
            }
        }

        if (Values.ContainsConvertedValue(NameplateProperty.Unit_ClearanceRight))
        {
            nameplate.Unit_ClearanceRight_in = Values.GetEnglishValue(NameplateProperty.Unit_ClearanceRight);
            nameplate.Unit_ClearanceRight_cm = Values.GetMetricValue(NameplateProperty.Unit_ClearanceRight);
        }
        else
        {
            if (Values.TryGetValue(NameplateProperty.Unit_ClearanceRight, out string? clearance))
            {
                nameplate.Unit_ClearanceRight_in = clearance;
                nameplate.Unit_ClearanceRight_cm = clearance;
            }
        }

        if (Values.ContainsConvertedValue(NameplateProperty.Unit_ClearanceTop))
        {
            nameplate.Unit_ClearanceTop_in = Values.GetEnglishValue(NameplateProperty.Unit_ClearanceTop);
            nameplate.Unit_ClearanceTop_cm = Values.GetMetricValue(NameplateProperty.Unit_ClearanceTop);
        }
        else
        {
            if (Values.TryGetValue(NameplateProperty.Unit_ClearanceTop, out string? clearance))
            {
                nameplate.Unit_ClearanceTop_in = clearance;
                nameplate.Unit_ClearanceTop_cm = clearance;
            }
        }

        if (Values.ContainsConvertedValue(NameplateProperty.Unit_ClearanceBottom))
        {
            nameplate.Unit_ClearanceBottom_in = Values.GetEnglishValue(NameplateProperty.Unit_ClearanceBottom);
            nameplate.Unit_ClearanceBottom_cm = Values.GetMetricValue(NameplateProperty.Unit_ClearanceBottom);
        }
        else
        {
            if (Values.TryGetValue(NameplateProperty.Unit_ClearanceBottom, out string? clearance))
            {
                nameplate.Unit_ClearanceBottom_in = clearance;
                nameplate.Unit_ClearanceBottom_cm = clearance;
            }
        }

        nameplate.Water_MaximumPressure_psig = Values.GetEnglishValue(NameplateProperty.Water_MaximumPressure);
        nameplate.Water_MaximumPressure_kPa = Values.GetMetricValue(NameplateProperty.Water_MaximumPressure);

        nameplate.Water_MaximumTemperature_F = Values.GetEnglishValue(NameplateProperty.Water_MaximumTemperature);
        nameplate.Water_MaximumTemperature_C = Values.GetMetricValue(NameplateProperty.Water_MaximumTemperature);

        nameplate.Steam_MaximumPressureInlet_psig = Values.GetEnglishValue(NameplateProperty.Steam_MaximumPressureInlet);
        nameplate.Steam_MaximumPressureInlet_kPa = Values.GetMetricValue(NameplateProperty.Steam_MaximumPressureInlet);

        nameplate.GasHeat_Type = Values.GetValue<string>(NameplateProperty.GasHeat_Type);

        nameplate.GasHeat_MinimumPressureInlet_inwg = Values.GetEnglishValue(NameplateProperty.GasHeat_MinimumPressureInlet);
        nameplate.GasHeat_MinimumPressureInlet_mmHg = Values.GetMetricValue(NameplateProperty.GasHeat_MinimumPressureInlet);

        nameplate.GasHeat_MaximumPressureInlet_inwg = Values.GetEnglishValue(NameplateProperty.GasHeat_MaximumPressureInlet);
        nameplate.GasHeat_MaximumPressureInlet_mmHg = Values.GetMetricValue(NameplateProperty.GasHeat_MaximumPressureInlet);

        nameplate.GasHeat_PressureManifold_inwg = Values.GetEnglishValue(NameplateProperty.GasHeat_PressureManifold);
        nameplate.GasHeat_PressureManifold_mmHg = Values.GetMetricValue(NameplateProperty.GasHeat_PressureManifold);

        nameplate.GasHeat_MinimumTemperatureAmbient_F = Values.GetEnglishValue(NameplateProperty.GasHeat_MinimumTemperatureAmbient);
        nameplate.GasHeat_MinimumTemperatureAmbient_C = Values.GetMetricValue(NameplateProperty.GasHeat_MinimumTemperatureAmbient);

        nameplate.GasHeat_HeatIn_MBH = Values.GetEnglishValue(NameplateProperty.GasHeat_HeatIn);
        nameplate.GasHeat_HeatIn_kW = Values.GetMetricValue(NameplateProperty.GasHeat_HeatIn);

        nameplate.GasHeat_HeatOut_MBH = Values.GetEnglishValue(NameplateProperty.GasHeat_HeatOut);
        nameplate.GasHeat_HeatOut_kW = Values.GetMetricValue(NameplateProperty.GasHeat_HeatOut);

        nameplate.GasHeat_TemperatureRise_F = Values.GetEnglishValue(NameplateProperty.GasHeat_TemperatureRise);
        nameplate.GasHeat_TemperatureRise_C = Values.GetMetricValue(NameplateProperty.GasHeat_TemperatureRise);

        nameplate.GasHeat_MinimumTemperatureRise_deltaF = Values.GetEnglishValue(NameplateProperty.GasHeat_MinimumTemperatureRise);
        nameplate.GasHeat_MinimumTemperatureRise_deltaC = Values.GetMetricValue(NameplateProperty.GasHeat_MinimumTemperatureRise);

        nameplate.GasHeat_MaximumTemperatureRise_deltaF = Values.GetEnglishValue(NameplateProperty.GasHeat_MaximumTemperatureRise);
        nameplate.GasHeat_MaximumTemperatureRise_deltaC = Values.GetMetricValue(NameplateProperty.GasHeat_MaximumTemperatureRise);

        nameplate.Heat_MaximumTemperatureSetting_F = Values.GetEnglishValue(NameplateProperty.Heat_MaximumTemperatureSetting);
        nameplate.Heat_MaximumTemperatureSetting_C = Values.GetMetricValue(NameplateProperty.Heat_MaximumTemperatureSetting);

        // Stored as nullable integers, so a missing entry reads as null instead of 0.
        nameplate.UVLamp_Wattage_W = Values.GetValue<int?>(NameplateProperty.UVLamp_Wattage_W);
        nameplate.UVLamp_Voltage = Values.GetValue<int?>(NameplateProperty.UVLamp_Voltage);

        nameplate.SafetyMessageA2L = Values.GetValue<string>(NameplateProperty.SafetyMessageA2L);

        nameplate.SafetyMessageSimultaneousHeatCool = Values.GetValue<string>(NameplateProperty.SafetyMessageSimultaneousHeatCool);

        // SCCR
        if (Values.TryGetValue(NameplateProperty.SCCR_kA, out int sccr_kA) && Values.TryGetValue(NameplateProperty.SCCR_Vmax, out int sccr_Vmax))
        {
            nameplate.SCCR_kA = $"{sccr_kA} kA rms symmetrical {sccr_Vmax}V max";
            nameplate.SCCR_KAIC = $"{sccr_kA} KAIC";
        }
    }

    /// <summary>
    /// Main heat counts in simultaneous operation only when the unit has a pool package or
    /// auxiliary heat.
    /// </summary>
    internal static bool IncludeMainHeat(FeatureString fs)
    {
        return fs.UnitOptions.Has_PoolPackage || fs.UnitOptions.Has_AuxiliaryHeat;
    }

    /// <summary>
    /// Maps a property to the unit information used for display. In the five-argument form, the
    /// first number pairs with the English unit and the second with the metric unit. The
    /// two-argument form gives a single unit.
    /// </summary>
    internal static NameplateValueInformation? GetNameplateValueInformation(NameplateProperty property)
    {
        // Properties with no arm throw NotImplementedException. That includes ListingModel,
        // Refrigerant_Name, Refrigerant_OilType and GasHeat_Type. TypeCode and the two safety
        // messages return null instead. Refrigerant, water and steam pressures use psi and kPa,
        // while static and gas inlet pressures use inwg and mmHg.
        return property switch
        {
            NameplateProperty.Altitude or
            NameplateProperty.MinimumCeilingHeight =>
                new NameplateValueInformation(0, Units.U1001_ft, 2, Units.U1005_m, UnitType.Length),

            NameplateProperty.Airflow or
            NameplateProperty.MinimumCirculationAirflow or
            NameplateProperty.MinimumCirculationAirflow_AdjustedCharge =>
               new NameplateValueInformation(0, Units.U0600_cfm, 0, Units.U0605_m3hr, UnitType.Airflow),

            NameplateProperty.MinimumRoomArea or
            NameplateProperty.MinimumRoomArea_AdjustedCharge =>
                new NameplateValueInformation(0, Units.U0100_sqft, 1, Units.U0102_sqm, UnitType.Area),

            NameplateProperty.Refrigerant_ChargeC1 or
            NameplateProperty.Refrigerant_ChargeC2 or
            NameplateProperty.Refrigerant_ChargeC3 or
            NameplateProperty.Refrigerant_ChargeC4 or
            NameplateProperty.Refrigerant_ChargeC5 or
            NameplateProperty.Refrigerant_ChargeC6 or
            NameplateProperty.Refrigerant_ChargeC7 or
            NameplateProperty.Refrigerant_ChargeC8 or
            NameplateProperty.Refrigerant_AdjustedChargeC1 or
            NameplateProperty.Refrigerant_AdjustedChargeC2 or
            NameplateProperty.Refrigerant_AdjustedChargeC3 or
            NameplateProperty.Refrigerant_AdjustedChargeC4 or
            NameplateProperty.Refrigerant_AdjustedChargeC5 or
            NameplateProperty.Refrigerant_AdjustedChargeC6 or
            NameplateProperty.Refrigerant_AdjustedChargeC7 or
            NameplateProperty.Refrigerant_AdjustedChargeC8 or
            NameplateProperty.Refrigerant_OilChargeC1 or
            NameplateProperty.Refrigerant_OilChargeC2 or
            NameplateProperty.Refrigerant_OilChargeC3 or
            NameplateProperty.Refrigerant_OilChargeC4 or
            NameplateProperty.Refrigerant_OilChargeC5 or
            NameplateProperty.Refrigerant_OilChargeC6 or
            NameplateProperty.Refrigerant_OilChargeC7 or
            NameplateProperty.Refrigerant_OilChargeC8 =>
                new NameplateValueInformation(0, Units.U1051_oz, 2, Units.U1052_kg, UnitType.Mass),

            NameplateProperty.Refrigerant_MaximumPressureLowSide or
            NameplateProperty.Refrigerant_MaximumPressureHighSide or
            NameplateProperty.Water_MaximumPressure or
            NameplateProperty.Steam_MaximumPressureInlet =>
                new NameplateValueInformation(0, Units.U1354_psi, 0, Units.U1357_kpa, UnitType.Pressure),

            NameplateProperty.Unit_MaximumTemperatureOutletAir or
            NameplateProperty.Water_MaximumTemperature or
            NameplateProperty.GasHeat_MinimumTemperatureAmbient or
            NameplateProperty.Heat_MaximumTemperatureSetting =>
                new NameplateValueInformation(0, Units.U1600_F, 1, Units.U1602_C, UnitType.Temperature),

            NameplateProperty.GasHeat_TemperatureRise or
            NameplateProperty.GasHeat_MinimumTemperatureRise or
            NameplateProperty.GasHeat_MaximumTemperatureRise =>
                new NameplateValueInformation(0, Units.U1650_deltaF, 1, Units.U1652_deltaC, UnitType.TemperatureChange),

            NameplateProperty.Unit_MaximumExternalStaticPressureTested or
            NameplateProperty.GasHeat_MinimumPressureInlet or
            NameplateProperty.GasHeat_MaximumPressureInlet or
            NameplateProperty.GasHeat_PressureManifold =>
                new NameplateValueInformation(1, Units.U1350_inwg, 1, Units.U1352_mmhg, UnitType.Pressure),

            NameplateProperty.Unit_ClearanceFront or
            NameplateProperty.Unit_ClearanceBack or
            NameplateProperty.Unit_ClearanceLeft or
            NameplateProperty.Unit_ClearanceRight or
            NameplateProperty.Unit_ClearanceTop or
            NameplateProperty.Unit_ClearanceBottom =>
                new NameplateValueInformation(0, Units.U1000_in, 0, Units.U1004_cm, UnitType.Length),

            NameplateProperty.ElectricHeat_MaximumHeatOutput or
            NameplateProperty.ElectricPreheat_MaximumHeatOutput =>
                new NameplateValueInformation(Units.U1307_kw, UnitType.Power),

            NameplateProperty.GasHeat_HeatIn or
            NameplateProperty.GasHeat_HeatOut =>
                new NameplateValueInformation(0, Units.U1301_kbtuhr, 2, Units.U1307_kw, UnitType.Power),

            NameplateProperty.UVLamp_Wattage_W =>
                new NameplateValueInformation(Units.U1306_w, UnitType.Power),

            NameplateProperty.UVLamp_Voltage or
            NameplateProperty.SCCR_Vmax =>
                new NameplateValueInformation(Units.U1950_V, UnitType.Volts),

            NameplateProperty.SCCR_kA =>
                new NameplateValueInformation(Units.U0001_, UnitType.Number),

            // Not used
            NameplateProperty.TypeCode or
            NameplateProperty.SafetyMessageA2L or
            NameplateProperty.SafetyMessageSimultaneousHeatCool =>
                null,

            _ =>
                throw new NotImplementedException($"Received unknown/invalid {nameof(NameplateProperty)} ({property}).")
        };
    }
}
