/*
 * Builds the unit rating report model from a keyed value store and one or two feature strings,
 * turning each value into a labelled row grouped by report section. The constructor copies the
 * values, feature strings and split flag from the parent ReportModelService, and
 * GetUnitRatingModel then calls one builder per section and packs the results into a
 * UnitRatingModel. Most builders add a row only when its gating key or value is present, and
 * sections that do not apply come back as empty lists or null. The two disclaimer flags are the
 * only fields written during a build: GetUnitRatingModel sets them before GetJobInformation reads
 * HasA2LDisclaimer to mark its charge and volume headings, so that order must hold.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using System.Linq;

namespace QUANOTO.Platform.Reporting;

internal partial class UnitRatingModelService
{
    /// <summary>
    /// Parent report service. Here it is read only through UnitModel, which supplies the job name
    /// and number and the supply fan and condensing unit flags that gate whole sections in
    /// GetUnitRatingModel.
    /// </summary>
    private readonly ReportModelService Parent;
    /// <summary>
    /// Keyed value store that every lookup helper reads from. Apart from the job name and number,
    /// every cell in the report comes from this store, either with its unit label or without it.
    /// </summary>
    private readonly QUANOTO.Platform.Domain.Objects.PerformanceValues Values;
    /// <summary>
    /// Primary feature string. Its unit options decide which sections, branches and rows appear,
    /// its Gen code selects generation-specific rows and notes, and its FsType gates the condensing
    /// unit EER row.
    /// </summary>
    private readonly FeatureString Fs1;
    /// <summary>
    /// Second feature string, set for split systems. The split branch of GetUnitRatingModel
    /// dereferences it with the null-forgiving operator, so it must be non-null whenever IsSplit is
    /// true.
    /// </summary>
    private readonly FeatureString? Fs2;
    /// <summary>
    /// True for a split system. It switches weight, charge, volume and power point titles to air
    /// handler and condensing unit wording, adds the condensing unit power points and removes the
    /// H3/V3 rating note.
    /// </summary>
    private readonly bool IsSplit;
    /// <summary>
    /// Heat pump option, taken from Fs2 when present and from Fs1 otherwise. Only
    /// GetWaterCooledCondensing reads this field; GetHeating checks Fs1's option directly, so the
    /// two can disagree for a split system.
    /// </summary>
    private readonly bool HasHeatPump;
    /// <summary>
    /// Water-cooled condenser option, resolved the same way as HasHeatPump. When it is false,
    /// GetWaterCooledCondensing returns an empty list and no other water-cooled rows are built.
    /// </summary>
    private readonly bool HasWaterCooledCondenser;
    /// <summary>
    /// Set inside GetUnitRatingModel from the presence of the A2L disclaimer value, before any
    /// section is built. GetJobInformation reads it to add the *** marker and the CU or AHU prefix
    /// to the charge and volume headings, so a builder called before that assignment would see
    /// false.
    /// </summary>
    private bool HasA2LDisclaimer;
    /// <summary>
    /// Set together with HasA2LDisclaimer in GetUnitRatingModel and records whether the per-circuit
    /// over-maximum charge disclaimer value was found for this build.
    /// </summary>
    private bool HasOverMaxPerCircuitChargeDisclaimer;

    /// <summary>
    /// Takes the shared inputs from the parent service once, so every builder reads the same values
    /// and feature strings for the whole build. Fs1 is dereferenced here whenever Fs2 is null, so
    /// the parent must already hold a primary feature string.
    /// </summary>
    internal UnitRatingModelService(ReportModelService svc)
    {
        Parent = svc;
        Values = svc.Values;
        Fs1 = svc.Fs1;
        Fs2 = svc.Fs2;
        IsSplit = svc.IsSplit;
        // For a split system the option on the second feature string decides, so a heat pump there
        // counts even if Fs1 does not have one. With no second string, the primary string decides
        // both flags.
        HasHeatPump = Fs2 != null ? Fs2.UnitOptions.Has_HeatPump : Fs1.UnitOptions.Has_HeatPump;
        HasWaterCooledCondenser = Fs2 != null ? Fs2.UnitOptions.Has_WaterCooledCond : Fs1.UnitOptions.Has_WaterCooledCond;
    }

    #region Helper Methods

    /// <summary>
    /// Formats a dry and wet bulb pair as one cell. Both values are read without labels and the
    /// unit label of the dry-bulb key is appended once. With 95 and 78 and label L, the cell reads
    /// "95 / 78 L DB/WB". The wet-bulb key's label is never read.
    /// </summary>
    private string GetDryBulbWetBulb(Enum keyDb, Enum keyWb)
    {
        var dryBulb = GetValueWithoutLabel(keyDb);
        var wetBulb = GetValueWithoutLabel(keyWb);
        return $"{dryBulb} / {wetBulb} {GetUnitLabel(keyDb)} DB/WB";
    }

    /// <summary>
    /// Joins two weights without labels by " / " and appends the first key's unit label and a fixed
    /// ±5% tolerance. For example, 1200 and 1450 with label L give "1200 / 1450 L (±5%)".
    /// GetUnitInformation uses it for the operating/shipping pair and the air handler/condensing
    /// unit pair.
    /// </summary>
    private string GetWeights(Enum keyA, Enum keyB)
    {
        const string separator = " / ";
        var weights = new[] { GetValueWithoutLabel(keyA), GetValueWithoutLabel(keyB) };
        return $"{string.Join(separator, weights)} {GetUnitLabel(keyA)} (±5%)";
    }

    /// <summary>
    /// Builds the compact size string used in filter rows, with no spaces around the x. Values 20,
    /// 24 and 2 with label L give "20x24x2 L". Only the first key's unit label is read, and empty
    /// values still take a slot between separators.
    /// </summary>
    private string GetFilterDimensions(Enum keyA, Enum keyB, Enum keyC)
    {
        const string separator = "x";
        var sizes = new[] { GetValueWithoutLabel(keyA), GetValueWithoutLabel(keyB), GetValueWithoutLabel(keyC) };
        return $"{string.Join(separator, sizes)} {GetUnitLabel(keyA)}";
    }

    /// <summary>
    /// Works like GetFilterDimensions but uses spaced separators, giving for example "90 x 60 x 50
    /// L". It is used only for the base dimensions row in GetUnitInformation.
    /// </summary>
    private string GetDimensions(Enum keyA, Enum keyB, Enum keyC)
    {
        const string separator = " x ";
        var dimensions = new[] { GetValueWithoutLabel(keyA), GetValueWithoutLabel(keyB), GetValueWithoutLabel(keyC) };
        return $"{string.Join(separator, dimensions)} {GetUnitLabel(keyA)}";
    }

    /// <summary>
    /// The wrappers from here down forward their arguments to Values unchanged, so the section
    /// builders can call lookups without repeating the field. The unit label returned here is
    /// appended once after a group of labelless values.
    /// </summary>
    private string GetUnitLabel(Enum key)
        => Values.GetUnitLabel(key);

    /// <summary>
    /// Row-gating lookup. Most optional rows below are added only when this returns true, and the
    /// out value then becomes the row's cell as-is, with its label.
    /// </summary>
    private bool TryGetValue(Enum key, out string value)
        => Values.TryGetValue(key, out value);

    /// <summary>
    /// Labelless gate. It is used only for the 63 Hz discharge sound value, which decides whether
    /// the cabinet sound section exists at all.
    /// </summary>
    private bool TryGetValueWithoutLabel(Enum key, out string value)
        => Values.TryGetValueWithoutLabel(key, out value);

    /// <summary>
    /// List-valued gate. It is used for the Listed For entries in the rating information, which are
    /// joined into one cell.
    /// </summary>
    private bool TryGetListValue(Enum key, out List<string> value)
        => Values.TryGetListValue(key, out value);

    /// <summary>
    /// Value with its unit label, used for most cells. Many unconditional rows call it without
    /// checking that the key exists, so what such a cell shows for a missing key depends on Values.
    /// </summary>
    private string GetValue(Enum key)
        => Values.GetValue(key);

    /// <summary>
    /// Format overload. It fills the numbered placeholders with the listed keys' values in order.
    /// For example, "{0} x {1} @ {2} Ea." with 2, T and 5 kW gives "2 x T @ 5 kW Ea." for a fan
    /// summary.
    /// </summary>
    private string GetValue(string format, params Enum[] keys)
        => Values.GetValue(format, keys);

    /// <summary>
    /// Value without its unit label. It is used where one label is added for a whole group, or
    /// where the column heading carries the unit, as in the electrical tables and sound bands.
    /// </summary>
    private string GetValueWithoutLabel(Enum key)
        => Values.GetValueWithoutLabel(key);

    /// <summary>
    /// Labelless list lookup, used for the system volumes row, whose heading carries the unit label
    /// taken separately from the same key.
    /// </summary>
    private List<string> GetListValueWithoutLabel(Enum key)
        => Values.GetListValueWithoutLabel(key);

    /// <summary>
    /// Presence check, used where a row should appear because of one key but its cell comes from
    /// other keys or from a formatted pair.
    /// </summary>
    private bool ContainsKey(Enum key)
        => Values.ContainsKey(key);

    /// <summary>
    /// Joins the present values of several keys into one cell, e.g. "24 x 36" or "460/3/60";
    /// missing values are left out. Without a separator the values are joined by " / ".
    /// </summary>
    private string GetValues(string separator, params Enum[] keys)
        => string.Join(separator, keys.Select(GetValue).Where(v => !string.IsNullOrEmpty(v)));

    /// <summary>
    /// Default overload used throughout the heating and cooling sections. For example, values
    /// "12.5", "4", "" and "450" give "12.5 / 4 / 450": the empty part and its separator both
    /// disappear.
    /// </summary>
    private string GetValues(params Enum[] keys)
        => GetValues(" / ", keys);

    /// <summary>
    /// Joins labelless values with a bare slash and drops null or empty ones, giving the compact
    /// electrical rating. Voltage 208, phase 3 and 60 Hz give "208/3/60"; if the phase value is
    /// empty the cell becomes "208/60".
    /// </summary>
    private string GetValuesWithoutLabel(params Enum[] keys)
        => string.Join("/", keys.Select(GetValueWithoutLabel).Where(v => !string.IsNullOrEmpty(v)));

    #endregion

    #region Model

    /// <summary>
    /// Builds the whole report model in one pass. The two disclaimer lookups run first because they
    /// set the fields that GetJobInformation reads; moving them below the section calls would drop
    /// the *** markers. The other sections do not depend on each other. Each is built into a local
    /// and assigned in the final object initializer. The split-specific power point titles are
    /// applied after the circuits are built.
    /// </summary>
    internal UnitRatingModel GetUnitRatingModel()
    {
        // A2L Disclaimers
        string? overMaxPerCircuitChargeDisclaimer = null;
        // The assignment inside the condition stores the lookup result in the field and branches
        // on it in one step. The disclaimer text is kept only when found, otherwise the local
        // stays null.
        if (HasOverMaxPerCircuitChargeDisclaimer = TryGetValue(ReportDictionaryJobInformation.OverMaxPerCircuitChargeDisclaimer, out string overMaxPerCircuitChargeDisclaimerString))
        {
            overMaxPerCircuitChargeDisclaimer = overMaxPerCircuitChargeDisclaimerString;
        }

        string? a2lDisclaimer = null;
        // Same pattern for the A2L disclaimer. This flag decides the *** suffix in the charge and
        // volume headings and, together with IsSplit, their CU and AHU prefixes.
        if (HasA2LDisclaimer = TryGetValue(ReportDictionaryJobInformation.A2LDisclaimer, out string a2lDisclaimerString))
        {
            a2lDisclaimer = a2lDisclaimerString;
        }

        // Sections
        var jobSection = GetJobInformation();
        // The unit information rows are built after the job rows. Their filter, exhaust and A2L
        // insertions depend only on keys and options, not on the job section.
        var unitInformationSection = GetUnitInformation();

        // Both static pressure columns stay null, not empty, when the unit model reports no supply
        // fan; when it does, the tuple from GetStaticPressureInformation fills both at once.
        List<ReportGenericDetail1>? staticPressureInformationLeftSection = null;
        List<ReportGenericDetail1>? staticPressureInformationRightSection = null;
        if (Parent.UnitModel.HasSupplyFan)
        {
            (staticPressureInformationLeftSection, staticPressureInformationRightSection) = GetStaticPressureInformation();
        }

        UnitRatingCondensingUnit? condensingUnitCoolingSectionTable = null;
        List<UnitRatingCondensingUnit>? condensingUnitCoolingSectionTable2 = null;
        // The condensing unit capacity table is built only for condensing units. Otherwise both
        // the header row and the suction temperature rows are left null.
        if (Parent.UnitModel.IsCondensingUnit)
        {
            (condensingUnitCoolingSectionTable, condensingUnitCoolingSectionTable2) = GetCondensingUnitCoolingSection();
        }

        // The cooling, heating, coil, reheat, filter, rating, sound, drain and connection builders
        // are called for every unit. Each decides from options or value presence whether it
        // returns rows, an empty list or null.
        var coolingSectionTable = GetCoolingSection1();

        var cooling2Details = GetCoolingSection2();

        var cooling3Details = GetCoolingSection3();

        var heatingSectionDetails = GetHeating();

        var waterCooledCondensingDetails = GetWaterCooledCondensing();
        // Each maximum pressure is read whether or not its section has rows, because it is looked
        // up separately from the section builder.
        var maxWaterCooledCondensingPressure = GetValue(ReportDictionaryWaterCooledCondenser.MaximumPressure);

        var chilledWaterCoilDetails = GetChilledWaterCoil();
        var maxChilledWaterPressure = GetValue(ReportDictionaryChilledWaterCoil.MaximumPressure);

        var watersideEconomizerDetails = GetWatersideEconomizer();
        var maxWatersideEconomizerPressure = GetValue(ReportDictionaryWatersideEconomizer.MaximumPressure);

        var reheatDetails = GetReheat();

        var filterDetails = GetFilters();

        var ratingInformationDetails = GetRatingInformation();

        var electricalRatingModel = GetElectricalCircuit1();

        ElectricalRatingModel? electricalRatingModel2 = null;
        // The second power point exists only when the primary feature string has dual point power.
        // Otherwise ElectricalCircuit2 stays null.
        if (Fs1.UnitOptions.Has_DualPointPower)
        {
            electricalRatingModel2 = GetElectricalCircuit2();
        }

        ElectricalRatingModel? electricalRatingModelCU1 = null;
        ElectricalRatingModel? electricalRatingModelCU2 = null;
        if (IsSplit)
        {
            // For a split system the air handler titles replace the default "Power Point 1/2"
            // titles set by the circuit builders. The second title changes only when that circuit
            // was built.
            electricalRatingModel.Title = "Air Handler Power Point 1";
            if (electricalRatingModel2 != null)
            {
                electricalRatingModel2.Title = "Air Handler Power Point 2";
            }

            // The condensing unit's first power point is built from the secondary nameplate keys
            // and exists only for split systems.
            electricalRatingModelCU1 = GetElectricalCircuit1_CondensingUnit();

            // Dual point power for the condensing unit is decided by the second feature string,
            // which is dereferenced here without a null check.
            if (Fs2!.UnitOptions.Has_DualPointPower)
            {
                electricalRatingModelCU2 = GetElectricalCircuit2_CondensingUnit();
            }
        }

        var cabinetSound = GetCabinetSound();

        // Both safety messages are copied through only when their values exist. Absent keys leave
        // the properties null rather than empty.
        string? safetyMessage = null;
        if (TryGetValue(ReportDictionaryNameplate.SafetyMessage, out string safetyMessageString))
        {
            safetyMessage = safetyMessageString;
        }

        string? safetyMessageSimultaneousHeatCool = null;
        if (TryGetValue(ReportDictionaryNameplate.SafetyMessageSimultaneousHeatCool, out string safetyMessageSimultaneousHeatCoolString))
        {
            safetyMessageSimultaneousHeatCool = safetyMessageSimultaneousHeatCoolString;
        }

        string? serviceExistingOnlyMessage = null;
        // Adds the servicing note when Fs1.Gen occurs as a substring of the literal "H3;V3" and
        // the primary feature string has the R410A option.
        if ("H3;V3".Contains(Fs1.Gen) && Fs1.UnitOptions.Has_R410A)
        {
            serviceExistingOnlyMessage = $"For Servicing Existing Equipment Only";
        }

        // Connection sizes and drain requirements may each come back null when their gating values
        // are absent; the model takes them as they are.
        var connectionSizes = GetConnectionSizes();

        var condensateDrainTrapHeightRequirementDetails = GetCondensateDrainRequirements();

        // The report title depends only on the split flag: "Split System Rating" for split
        // systems, "Unit Rating" otherwise.
        string unitRatingName = IsSplit ? "Split System Rating" : "Unit Rating";

        // Cooling4 is always set to an empty list here. Every other property comes from a local
        // built above, and nullable locals stay null when their section was skipped.
        return new UnitRatingModel(unitRatingName, Fs1, Fs2)
        {
            Job = jobSection,
            Unit = unitInformationSection,
            StaticPressureLeft = staticPressureInformationLeftSection,
            StaticPressureRight = staticPressureInformationRightSection,
            CondensingUnit = condensingUnitCoolingSectionTable,
            CondensingUnitCooling = condensingUnitCoolingSectionTable2,
            Cooling1 = coolingSectionTable,
            Cooling2 = cooling2Details,
            Cooling3 = cooling3Details,
            Cooling4 = [],
            Heating = heatingSectionDetails,
            WaterCooledCondensingMaxPressure = maxWaterCooledCondensingPressure,
            WaterCooledCondensing = waterCooledCondensingDetails,
            ChilledWaterMaxPressure = maxChilledWaterPressure,
            ChilledWaterCoil = chilledWaterCoilDetails,
            WatersideEconomizerMaxPressure = maxWatersideEconomizerPressure,
            WatersideEconomizer = watersideEconomizerDetails,
            Reheat = reheatDetails,
            Filter = filterDetails,
            Ratings = ratingInformationDetails,
            ElectricalCircuit1 = electricalRatingModel,
            ElectricalCircuit2 = electricalRatingModel2,
            ElectricalCircuitCondensingUnit1 = electricalRatingModelCU1,
            ElectricalCircuitCondensingUnit2 = electricalRatingModelCU2,
            Sound = cabinetSound,
            OverMaxPerCircuitChargeDisclaimer = overMaxPerCircuitChargeDisclaimer,
            A2LDisclaimer = a2lDisclaimer,
            SafetyMessage = safetyMessage,
            SafetyMessageSimultaneousHeatCool = safetyMessageSimultaneousHeatCool,
            R410AServiceExistingOnlyMessage = serviceExistingOnlyMessage,
            CondensateDrainTrapHeightRequirements = condensateDrainTrapHeightRequirementDetails,
            ConnectionSizes = connectionSizes
        };
    }
    #endregion

    #region 1st Column

    // Job Information
    private List<ReportGenericDetail1> GetJobInformation()
    {
        // Job name and number come from the parent unit model, not from Values, and elevation is
        // read for every unit. The capacity of three is only the starting size; optional
        // refrigerant, charge and volume rows are appended after these.
        var section = new List<ReportGenericDetail1>(3)
        {
            new ()
            {
                Category = "Job Name",
                Value = Parent.UnitModel.JobName
            },
            new ()
            {
                Category = "Job Number",
                Value = Parent.UnitModel.JobNumber
            },
            new ()
            {
                Category = "Elevation",
                Value = GetValue(ReportDictionaryJobInformation.Elevation)
            }
        };

        // The refrigerant row is added only when its value exists, and it always comes before any
        // charge or volume row.
        if (TryGetValue(ReportDictionaryJobInformation.Refrigerant, out string refrigerantString))
        {
            section.Add(new ReportGenericDetail1
            {
                Category = "Refrigerant",
                Value = refrigerantString
            });
        }

        // Collects up to eight nameplate charges, four primary circuits followed by four secondary
        // ones, all without unit labels so the heading can carry the unit once.
        var designSystemChargeList = new List<string>(8)
        {
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantCharge),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeCircuit2),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeCircuit3),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeCircuit4),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeSecondary),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit2),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit3),
            GetValueWithoutLabel(ReportDictionaryNameplate.RefrigerantChargeSecondaryCircuit4),
        };
        // Null or empty charges are dropped. A single-circuit unit therefore shows one value, and
        // when all eight are empty no charge row is added at all.
        designSystemChargeList = designSystemChargeList.Where(v => !string.IsNullOrEmpty(v)).ToList();
        if (designSystemChargeList.Count > 0)
        {
            // The unit label always comes from the first charge key, even when only later circuits
            // or the secondary charges have values.
            string unitLabel = GetUnitLabel(ReportDictionaryNameplate.RefrigerantCharge);
            string category;
            // Heading choice: the A2L disclaimer adds the *** marker, and a split system with it
            // also gets the CU prefix. For example, A2L and split with label L give "CU Design
            // System Charge*** (L)". Without the disclaimer the plain heading is used whether
            // split or not.
            if (HasA2LDisclaimer && IsSplit)
            {
                category = $"CU Design System Charge*** ({unitLabel})";
            }
            else if (HasA2LDisclaimer)
            {
                category = $"Design System Charge*** ({unitLabel})";
            }
            else
            {
                category = $"Design System Charge ({unitLabel})";
            }
            section.Add(new ReportGenericDetail1
            {
                Category = category,
                Value = ReportModelService.JoinValues(designSystemChargeList)
            });
        }

        // The indoor coil capacity value gates three rows: indoor coil volume, the nested reheat
        // coil volume and system volumes. Without it none of them appears, even if reheat or
        // system volume values exist.
        if (TryGetValue(ReportDictionaryJobInformation.AirHandlerEvCoilCapacity, out string coolCapacityCoilVolumeString))
        {
            string coolCapacityCoilVolumeUnitLabel = GetValue(ReportDictionaryJobInformation.AirHandlerEvCoilCapacityLabel);
            // The cell puts the label key's value first, then "@", then the capacity value, then
            // "Ea.". With A in the label key and B in the capacity key it reads "A @ B Ea.".
            section.Add(new ReportGenericDetail1
            {
                Category = "Indoor Coil Volume***",
                Value = $"{coolCapacityCoilVolumeUnitLabel} @ {coolCapacityCoilVolumeString} Ea."
            });

            // The reheat coil volume row needs both the indoor coil row above and a reheat
            // capacity value, and it uses the same "A @ B Ea." layout.
            if (TryGetValue(ReportDictionaryJobInformation.ReheatCapacity, out string reheatCoilVolumeString))
            {
                string reheatCoilVolumeUnitLabel = GetValue(ReportDictionaryJobInformation.ReheatCapacityLabel);
                section.Add(new ReportGenericDetail1
                {
                    Category = "Reheat Coil Volume***",
                    Value = $"{reheatCoilVolumeUnitLabel} @ {reheatCoilVolumeString} Ea."
                });
            }

            // System volumes are read as a labelless list and joined into one cell. The heading
            // follows the same A2L and split rule as the charge row, but uses the AHU prefix
            // instead of CU.
            string systemVolumesUnitLabel = GetUnitLabel(ReportDictionaryJobInformation.SystemVolumes);
            var systemVolumesList = GetListValueWithoutLabel(ReportDictionaryJobInformation.SystemVolumes);
            string category;
            if (HasA2LDisclaimer && IsSplit)
            {
                category = $"AHU System Volumes*** ({systemVolumesUnitLabel})";
            }
            else if (HasA2LDisclaimer)
            {
                category = $"System Volumes*** ({systemVolumesUnitLabel})";
            }
            else
            {
                category = $"System Volumes ({systemVolumesUnitLabel})";
            }
            section.Add(new ReportGenericDetail1
            {
                Category = category,
                Value = ReportModelService.JoinValues(systemVolumesList)
            });
        }

        return section;
    }

    // Unit Information
    private List<ReportGenericDetail1> GetUnitInformation()
    {
        // Rows are appended in display order, then the filter, exhaust and A2L rows are inserted
        // at fixed indexes, so each insert's position depends on how many rows exist by then. The
        // weight and ambient rows are always added before the first Insert(2), which keeps that
        // index in range.
        var section = new List<ReportGenericDetail1>(16);

        // A split system shows the air handler and condensing unit operating weights. A packaged
        // unit shows operating and shipping weight, and only packaged units can get the base
        // dimensions row.
        if (IsSplit)
        {
            section.Add(new ReportGenericDetail1
            {
                Category = "Approx. Weights (AHU/CU)",
                Value = GetWeights(ReportDictionaryUnitInformation.WeightOperating, ReportDictionaryUnitInformation.WeightOperatingCondensingUnit)
            });
        }
        else
        {
            section.Add(new ReportGenericDetail1
            {
                Category = "Approx. Weight (Op./Ship)",
                Value = GetWeights(ReportDictionaryUnitInformation.WeightOperating, ReportDictionaryUnitInformation.WeightShipping)
            });

            // Base dimensions are shown for packaged units whose Gen occurs as a substring of the
            // literal "RN;RQ;RZ". When shown, this row sits at index 1 and the ambient row moves
            // to index 2.
            if ("RN;RQ;RZ".Contains(Fs1.Gen))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = "Base Dimensions (LxWxH)",
                    Value = GetDimensions(ReportDictionaryUnitInformation.Length, ReportDictionaryUnitInformation.Width, ReportDictionaryUnitInformation.Height)
                });
            }
        }

        section.Add(new ReportGenericDetail1
        {
            Category = "Ambient Temperature",
            Value = GetDryBulbWetBulb(ReportDictionaryUnitInformation.AmbientTempDryBulb, ReportDictionaryUnitInformation.AmbientTempWetBulb)
        });

        // Supply fan rows: airflow with ESP always, return airflow with ESP when a return ESP
        // value exists, return temperatures when the return dry-bulb key exists, and outside
        // airflow when its value exists.
        if (Fs1.UnitOptions.Has_SAFan)
        {
            section.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Supply Airflow", "ESP"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryUnitInformation.SupplyAirFlowValue), GetValue(ReportDictionaryUnitInformation.SupplyAirFlowEsp))
            });

            // The return ESP value both gates the row and becomes its second part. The return
            // airflow value inside it is read without its own check.
            if (TryGetValue(ReportDictionaryUnitInformation.ReturnAirFlowEsp, out string returnAirFlowEsp))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("Return Airflow", "ESP"),
                    Value = ReportModelService.JoinValues(GetValue(ReportDictionaryUnitInformation.ReturnAirFlowValue), returnAirFlowEsp)
                });
            }

            // Only the dry-bulb key is checked. The wet-bulb half is formatted by
            // GetDryBulbWetBulb whatever its presence.
            if (ContainsKey(ReportDictionaryUnitInformation.ReturnTempDryBulb))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = $"Return Temperature",
                    Value = GetDryBulbWetBulb(ReportDictionaryUnitInformation.ReturnTempDryBulb, ReportDictionaryUnitInformation.ReturnTempWetBulb)
                });
            }

            if (TryGetValue(ReportDictionaryUnitInformation.OutsideAirFlowValue, out string oaValue))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = "Outside Airflow",
                    Value = oaValue
                });
            }
        }

        // Each filter row goes in at index 2, so each later insert pushes the earlier ones down.
        // With all three present, the order from index 2 is coil filter, final filter, outside air
        // prefilter, all placed right after the first two rows.
        if (TryGetValue(ReportDictionaryUnitInformation.OutsideAirPreFilterQuantity, out string oaPreQty))
        {
            section.Insert(2, new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Outside Air Prefilter FV", "Qty"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryUnitInformation.OutsideAirPreFilterType), oaPreQty)
            });
        }

        // The final filter row, when present, goes in ahead of the outside air prefilter row added
        // just above.
        if (TryGetValue(ReportDictionaryUnitInformation.FinalFilterQuantity, out string finalQty))
        {
            section.Insert(2, new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Final Filter FV", "Qty"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryUnitInformation.FinalFilterType), finalQty)
            });
        }

        // The coil filter row is inserted last, so it ends up first among the filter rows, at
        // index 2.
        if (TryGetValue(ReportDictionaryUnitInformation.CoilFilterQuantity, out string coilQty))
        {
            section.Insert(2, new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Coil Filter FV", "Qty"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryUnitInformation.CoilFilterType), coilQty)
            });
        }

        // Exhaust airflow goes to index 3, right after the first inserted filter row, or after the
        // supply airflow row when no filter row was added. InsertRange at 3 needs at least three
        // rows, which needs either base dimensions, supply fan rows or a filter insert. With only
        // the weight and ambient rows present, the row goes to the end instead.
        if (Fs1.UnitOptions.Has_EAFan)
        {
            section.InsertRange(Math.Min(3, section.Count), [
            new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("Exhaust Airflow", "ESP "),
                    Value = ReportModelService.JoinValues(GetValue(ReportDictionaryUnitInformation.ExhaustAirFlowValue), GetValue(ReportDictionaryUnitInformation.ExhaustAirFlowEsp))
                }
            ]);
        }

        // The A2L room row appears when any of its three keys exists. All three values are still
        // passed to JoinValues, so a missing one contributes whatever GetValue returns.
        if (ContainsKey(ReportDictionaryNameplate.SquareFootageUnitOccupancy) || ContainsKey(ReportDictionaryNameplate.ReactiveChargeMitigationCriteriaRoomDimensions) || ContainsKey(ReportDictionaryNameplate.ReactiveChargeMitigationCriteriaRoomHeight))
        {
            var a2l = new ReportGenericDetail1
            {
                Category = "Min. Room Area/Height/Airflow**",
                Value = ReportModelService.JoinValues([
                    GetValue(ReportDictionaryNameplate.SquareFootageUnitOccupancy),
                    GetValue(ReportDictionaryNameplate.ReactiveChargeMitigationCriteriaRoomDimensions),
                    GetValue(ReportDictionaryNameplate.ReactiveChargeMitigationCriteriaRoomHeight)
                ])
            };
            // The row goes in at index 3 only when more than three rows exist, otherwise it is
            // appended. With four rows it lands before the last row; with three or fewer it
            // becomes the last row.
            if (section.Count > 3)
            {
                section.Insert(3, a2l);
            }
            else
            {
                section.Add(a2l);
            }
        }

        return section;
    }
    #endregion

    #region SUP STATIC PRESSURE & TOTAL
    // SUP STATIC PRESSURE & TOTAL
    private (List<ReportGenericDetail1>, List<ReportGenericDetail1>) GetStaticPressureInformation()
    {
        // Builds the supply static pressure breakdown. The external ESP row always comes first,
        // then each component drop in a fixed order, but only when its value exists. The list is
        // then split into two display columns and the total is appended to the right column.
        var list = new List<ReportGenericDetail1>(24)
        {
            new ()
            {
                Category = "External",
                Value = GetValue(ReportDictionaryUnitInformation.SupplyAirFlowEsp)
            }
        };
        // Every component block below follows the same rule: TryGetValue gates the row and the
        // found value, with its label, is the cell. The order of the blocks is the order shown on
        // the report.
        if (TryGetValue(ReportDictionaryStaticPressure.CoolingCoil, out string coolingCoilPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Cooling Coil",
                Value = coolingCoilPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.Filter, out string filterPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Filters (Clean)",
                Value = filterPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.FinalFltr, out string finalFltrPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Final Filters",
                Value = finalFltrPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.DirtAllowance, out string dirtAllowancePressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Dirt Allowance",
                Value = dirtAllowancePressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.WatersideEconomizer, out string watersideEconomizerPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Waterside Econ",
                Value = watersideEconomizerPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.ReheatCoil, out string reheatCoilPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Reheat Coil",
                Value = reheatCoilPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.Economizer, out string economizerPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Economizer",
                Value = economizerPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.Preheat, out string preheatPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat",
                Value = preheatPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.Heater, out string heaterPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Heater",
                Value = heaterPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.Cabinet, out string cabinetPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Cabinet",
                Value = cabinetPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.SoundAttenuator, out string soundAttenuatorPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Sound Attenuator",
                Value = soundAttenuatorPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.EnergyRecovery, out string energyRecoveryPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Energy Recovery",
                Value = energyRecoveryPressure
            });
        }

        if (TryGetValue(ReportDictionaryStaticPressure.AirMixer, out string airMixerPressure))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Air Mixer",
                Value = airMixerPressure
            });
        }

        // Evenly Split the Static Pressure Values
        int count = list.Count;
        // Integer halving. Five rows give halfPoint 2 and splitPoint 3, so the left column holds
        // three rows and the right two plus Total. Four rows give two and two plus Total. A lone
        // External row stays left and the right column holds only Total.
        int halfPoint = count / 2;
        // Capacity halfPoint + 2 covers the larger left half, at most halfPoint + 1, and the right
        // half plus the Total row.
        var leftHalf = new List<ReportGenericDetail1>(halfPoint + 2);
        var rightHalf = new List<ReportGenericDetail1>(halfPoint + 2);

        // Determine the split point:
        // - For even counts, it's a simple division.
        // - For odd counts, the first list gets the extra element.
        int splitPoint = count % 2 == 0 ? halfPoint : halfPoint + 1;

        // Reuse a reference to the current destination list.
        var currentList = leftHalf;
        // Copies the rows in order and switches destination once at splitPoint. The left column
        // keeps the earlier entries and is never shorter than the right column before Total is
        // added.
        for (int i = 0; i < count; i++)
        {
            // Switch to the second list when reaching the split point.
            if (i == splitPoint)
            {
                currentList = rightHalf;
            }

            currentList.Add(list[i]);
        }

        // Total is read for every unit and always ends the right column, so for an even count the
        // right column is one row longer than the left.
        rightHalf.Add(new ReportGenericDetail1
        {
            Category = "Total",
            Value = GetValue(ReportDictionaryStaticPressure.Total)
        });

        return (leftHalf, rightHalf);
    }
    #endregion

    #region UNIT RATING: CONDENSING CAPACITIES
    /// <summary>
    /// Returns the cooling capacity rows, with SI values in Value1 and IP values in Value2 where
    /// both exist. When the primary feature string has no cooling, it returns one placeholder row
    /// and skips everything else.
    /// </summary>
    private List<UnitRatingCooling> GetCoolingSection1()
    {
        var list = new List<UnitRatingCooling>();
        if (Fs1.UnitOptions.Has_NoCooling)
        {
            list.Add(new UnitRatingCooling
            {
                Category = "No Cooling is Selected",
            });
            return list;
        }

        // Equivalent capacity appears only when both the SI and the IP value exist. The &&
        // short-circuits, so the IP lookup is skipped when the SI value is missing.
        if (TryGetValue(ReportDictionaryCoolingSectionAirHandler.EquivalentTotalCapacitySI, out string equivalentTotalCapacitySI) && TryGetValue(ReportDictionaryCoolingSectionAirHandler.EquivalentTotalCapacityIP, out string equivalentTotalCapacityIP))
        {
            list.Add(new UnitRatingCooling
            {
                Category = "Equivalent Total Capacity",
                Value1 = equivalentTotalCapacitySI,
                Value2 = equivalentTotalCapacityIP
            });
        }

        // Total and sensible capacity rows are added for every cooling unit. The latent row sets
        // only Value1, from the BTUH key, and no Value2.
        list.Add(new UnitRatingCooling
        {
            Category = "Total Capacity",
            Value1 = GetValue(ReportDictionaryCoolingSectionAirHandler.TotalCapacityKW),
            Value2 = GetValue(ReportDictionaryCoolingSectionAirHandler.TotalCapacityBTUH)
        });

        list.Add(new UnitRatingCooling
        {
            Category = "Sensible Capacity",
            Value1 = GetValue(ReportDictionaryCoolingSectionAirHandler.SensibleCapacityKW),
            Value2 = GetValue(ReportDictionaryCoolingSectionAirHandler.SensibleCapacityBTUH)
        });

        list.Add(new UnitRatingCooling
        {
            Category = "Latent Capacity",
            Value1 = GetValue(ReportDictionaryCoolingSectionAirHandler.LatentCapacityBTUH)
        });

        // The energy recovery capacity row follows the primary feature string's option, not the
        // presence of the value.
        if (Fs1.UnitOptions.Has_EnergyRecovery)
        {
            list.Add(new UnitRatingCooling
            {
                Category = "Energy Recovery Total Capacity",
                Value1 = GetValue(ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryTotalCapacity)
            });
        }

        return list;
    }

    /// <summary>
    /// Builds the condensing unit capacity table: one header row, whose circuit 2 to 4 cells are
    /// blank when no design capacity exists for them, then five data rows. Without a TotalUnit
    /// value, both parts come back as an empty header object and an empty list, not null.
    /// </summary>
    private (UnitRatingCondensingUnit, List<UnitRatingCondensingUnit>) GetCondensingUnitCoolingSection()
    {
        if (!ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.TotalUnit))
        {
            return (new UnitRatingCondensingUnit
            {
            }, []);

        }
        var table = new UnitRatingCondensingUnit
        {
            SuctionTemp = $"Suction Temp",
            TotalUnit = "Total Unit",
            Circuit1 = "Circuit 1",
        };
        // Header cells for circuits 2 to 4 are emptied when their design capacity key is absent.
        // The data rows below read those circuits for every unit.
        table.Circuit2 = ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit2) ? "Circuit 2" : string.Empty;
        table.Circuit3 = ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit3) ? "Circuit 3" : string.Empty;
        table.Circuit4 = ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit4) ? "Circuit 4" : string.Empty;

        var suctionTempRows = new List<UnitRatingCondensingUnit>(5)
        {
            new  ()
            {
                // The design row's first cell embeds the evaporator suction temperature. If that
                // value were "45 L", the cell would read "Design (45 L)". The following four rows
                // use the Temp1 to Temp4 values as their first cell.
                SuctionTemp = $"Design ({GetValue(ReportDictionaryCoolingSectionCondensingUnit.EvaporatorSuctionTemp)})",
                TotalUnit = GetValue(ReportDictionaryCoolingSectionCondensingUnit.TotalUnit),
                Circuit1 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit1),
                Circuit2 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit2),
                Circuit3 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit3),
                Circuit4 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit4)
            },
            new  ()
            {
                SuctionTemp = GetValue(ReportDictionaryCoolingSectionCondensingUnit.Temp1),
                TotalUnit = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityTotal1),
                Circuit1 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit1At1),
                Circuit2 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit2At1),
                Circuit3 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit3At1),
                Circuit4 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit4At1)
            },
            new  ()
            {
                SuctionTemp = GetValue(ReportDictionaryCoolingSectionCondensingUnit.Temp2),
                TotalUnit = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityTotal2),
                Circuit1 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit1At2),
                Circuit2 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit2At2),
                Circuit3 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit3At2),
                Circuit4 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit4At2)
            },
            new  ()
            {
                SuctionTemp = GetValue(ReportDictionaryCoolingSectionCondensingUnit.Temp3),
                TotalUnit = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityTotal3),
                Circuit1 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit1At3),
                Circuit2 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit2At3),
                Circuit3 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit3At3),
                Circuit4 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit4At3)
            },
            new  ()
            {
                SuctionTemp = GetValue(ReportDictionaryCoolingSectionCondensingUnit.Temp4),
                TotalUnit = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityTotal4),
                Circuit1 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit1At4),
                Circuit2 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit2At4),
                Circuit3 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit3At4),
                Circuit4 = GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityCircuit4At4)
            },
        };

        return (table, suctionTempRows);
    }

    #endregion

    #region Unit Rating: Cooling Section

    /// <summary>
    /// Builds the air-side cooling conditions: circuit gross capacities, mixed, entering and
    /// leaving air, and the evaporator suction temperature. The mixed air row and exactly one unit
    /// leaving row are always added; the rest depend on their gating values.
    /// </summary>
    private List<ReportGenericDetail1> GetCoolingSection2()
    {
        var list = new List<ReportGenericDetail1>();
        // The first circuit capacity gates the row. Circuits 2 to 6 are read into the same list,
        // then blank or whitespace-only entries are removed before the values are joined into one
        // cell.
        if (TryGetValue(ReportDictionaryCoolingSectionAirHandler.CircuitTotalGrossCapacities, out string circuitTotalGrossCapacities))
        {
            var values = new List<string>(6)
            {
                circuitTotalGrossCapacities,
                GetValue(ReportDictionaryCoolingSectionAirHandler.CircuitTotalGrossCapacities2),
                GetValue(ReportDictionaryCoolingSectionAirHandler.CircuitTotalGrossCapacities3),
                GetValue(ReportDictionaryCoolingSectionAirHandler.CircuitTotalGrossCapacities4),
                GetValue(ReportDictionaryCoolingSectionAirHandler.CircuitTotalGrossCapacities5),
                GetValue(ReportDictionaryCoolingSectionAirHandler.CircuitTotalGrossCapacities6),
            }.Where(c => !string.IsNullOrWhiteSpace(c)).ToList();
            list.Add(new ReportGenericDetail1
            {
                Category = $"Circuit Total Gross Capacities",
                Value = ReportModelService.JoinValues(values)
            });
        }
        
        // The mixed air row has no gate, so it appears even when the mixed air keys are absent.
        list.Add(new ReportGenericDetail1
        {
            Category = "Mixed Air Temp",
            Value = GetDryBulbWetBulb(ReportDictionaryCoolingSectionAirHandler.MixedAirTemperatureDryBulbF, ReportDictionaryCoolingSectionAirHandler.MixedAirTemperatureWetBulbF)
        });

        // The entering air row and the coil leaving air row share one gate, the entering dry-bulb
        // key. The coil leaving keys are not checked on their own.
        if (ContainsKey(ReportDictionaryCoolingSectionAirHandler.EnteringAirTemperatureDryBulbF))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Ent Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryCoolingSectionAirHandler.EnteringAirTemperatureDryBulbF, ReportDictionaryCoolingSectionAirHandler.EnteringAirTemperatureWetBulbF)
            });

            list.Add(new ReportGenericDetail1
            {
                Category = "Lvg Air Temp (Coil)",
                Value = GetDryBulbWetBulb(ReportDictionaryCoolingSectionAirHandler.LeavingDbCoilF, ReportDictionaryCoolingSectionAirHandler.LeavingWbCoilF)
            });
        }

        // When a relative humidity value exists, it is joined after the unit leaving temperatures
        // and the heading gains "/RH". Otherwise the plain row is used.
        if (TryGetValue(ReportDictionaryCoolingSectionAirHandler.CoilRelativeHumidity, out string coilRelativeHumidity))
        {
            var value = GetDryBulbWetBulb(ReportDictionaryCoolingSectionAirHandler.LeavingDbUnitF, ReportDictionaryCoolingSectionAirHandler.LeavingWbUnitF);

            list.Add(new ReportGenericDetail1
            {
                Category = "Lvg Air Temp (Unit) (DB/WB/RH)",
                Value = ReportModelService.JoinValues(value, coilRelativeHumidity)
            });
        }
        else
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Lvg Air Temp (Unit)",
                Value = GetDryBulbWetBulb(ReportDictionaryCoolingSectionAirHandler.LeavingDbUnitF, ReportDictionaryCoolingSectionAirHandler.LeavingWbUnitF)
            });
        }

        // This suction temperature comes from the condensing unit key group. GetCoolingSection3
        // reads a separate unit information key for its own suction row.
        if (TryGetValue(ReportDictionaryCoolingSectionCondensingUnit.EvaporatorSuctionTemp, out string evaporatorSuctionTemp1))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Evap Suction Temp",
                Value = evaporatorSuctionTemp1
            });
        }

        return list;
    }

    private List<ReportGenericDetail1> GetCoolingSection3()
    {
        // The list starts with one blank row, so the "list.Count > 1" tests below mean at least
        // one row or separator followed it. Blank rows separate three groups: bypasses and
        // condenser fan FEI, the fans, and the coils.
        var list = new List<ReportGenericDetail1>(24)
        {
            new ()
        };

        // The bypass rows are added only when their values exist and form the start of the first
        // group.
        if (TryGetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirBypass, out string mixedAirBypass))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Mixed Air Bypass",
                Value = mixedAirBypass
            });
        }

        if (TryGetValue(ReportDictionaryCoolingSectionAirHandler.ReturnAirBypass, out string returnAirBypass))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Return Air Bypass",
                Value = returnAirBypass
            });
        }

        // When the first FEI value exists, rows for indexes 1 to 6 are added, with indexes 2 to 6
        // added whatever their values. The index becomes the fan number in the heading, e.g.
        // "Condenser Fan 3 FEI".
        if (TryGetValue(ReportDictionaryCoolingSectionAirHandler.ComponentEerEer, out string componentEerEer))
        {
            var componentEerData = new List<(int Index, string Value)>(6)
            {
                (1, componentEerEer),
                (2, GetValue(ReportDictionaryCoolingSectionAirHandler.ComponentEerEer2)),
                (3, GetValue(ReportDictionaryCoolingSectionAirHandler.ComponentEerEer3)),
                (4, GetValue(ReportDictionaryCoolingSectionAirHandler.ComponentEerEer4)),
                (5, GetValue(ReportDictionaryCoolingSectionAirHandler.ComponentEerEer5)),
                (6, GetValue(ReportDictionaryCoolingSectionAirHandler.ComponentEerEer6))
            };
            foreach (var (condenserFan, eer) in componentEerData)
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = $"Condenser Fan {condenserFan} FEI",
                    Value = eer
                });
            }
        }

        // Separator after the bypass and FEI group, added only when that group produced rows.
        if (list.Count > 1)
        {
            list.Add(new ReportGenericDetail1());
        }


        // Each fan group adds three rows: a summary formatted as "qty x type @ capacity Ea.", RPM
        // with width (or pitch for an axial return fan), and FEI. Each group depends only on its
        // fan option in the primary feature string.
        if (Fs1.UnitOptions.Has_SAFan)
        {
            list.Add(new ReportGenericDetail1()
            {
                Category = "Supply Air Fan",
                Value = GetValue("{0} x {1} @ {2} Ea.", ReportDictionaryCoolingSectionAirHandler.SAFQty, ReportDictionaryCoolingSectionAirHandler.SAFType, ReportDictionaryCoolingSectionAirHandler.SAFCap)
            });
            list.Add(new ReportGenericDetail1()
            {
                Category = ReportModelService.JoinValues("SA Fan RPM", "Width"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryCoolingSectionAirHandler.SAFRpm), GetValue(ReportDictionaryCoolingSectionAirHandler.SAFWidth))
            });
            list.Add(new ReportGenericDetail1()
            {
                Category = "SA Fan FEI",
                Value = GetValue(ReportDictionaryCoolingSectionAirHandler.EI)
            });
        }
        if (Fs1.UnitOptions.Has_EAFan)
        {
            list.Add(new ReportGenericDetail1()
            {
                Category = "Exhaust Air Fan",
                Value = GetValue("{0} x {1} @ {2} Ea.", ReportDictionaryCoolingSectionAirHandler.EAFQty, ReportDictionaryCoolingSectionAirHandler.EAFType, ReportDictionaryCoolingSectionAirHandler.EAFCap)
            });
            list.Add(new ReportGenericDetail1()
            {
                Category = ReportModelService.JoinValues("EA Fan RPM", "Width"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryCoolingSectionAirHandler.EAFRpm), GetValue(ReportDictionaryCoolingSectionAirHandler.EAFWidth))
            });
            list.Add(new ReportGenericDetail1()
            {
                Category = "EA Fan FEI",
                Value = GetValue(ReportDictionaryCoolingSectionAirHandler.EIEA)
            });
        }
        if (Fs1.UnitOptions.Has_RAFan)
        {
            list.Add(new ReportGenericDetail1()
            {
                Category = "Return Air Fan",
                Value = GetValue("{0} x {1} @ {2} Ea.", ReportDictionaryCoolingSectionAirHandler.RAFQty, ReportDictionaryCoolingSectionAirHandler.RAFType, ReportDictionaryCoolingSectionAirHandler.RAFCap)
            });
            // An axial return fan shows pitch instead of width. The comparison ignores case, so
            // "axial" and "AXIAL" also match.
            if (GetValue(ReportDictionaryCoolingSectionAirHandler.ReturnFanType).Equals("Axial", StringComparison.InvariantCultureIgnoreCase))
            {
                list.Add(new ReportGenericDetail1()
                {
                    Category = ReportModelService.JoinValues("RA Fan RPM", "Pitch"),
                    Value = ReportModelService.JoinValues(GetValue(ReportDictionaryCoolingSectionAirHandler.RAFRpm), GetValue(ReportDictionaryCoolingSectionAirHandler.RAFPitch))
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1()
                {
                    Category = ReportModelService.JoinValues("RA Fan RPM", "Width"),
                    Value = ReportModelService.JoinValues(GetValue(ReportDictionaryCoolingSectionAirHandler.RAFRpm), GetValue(ReportDictionaryCoolingSectionAirHandler.RAFWidth))
                });
            }

            list.Add(new ReportGenericDetail1()
            {
                Category = "RA Fan FEI",
                Value = GetValue(ReportDictionaryCoolingSectionAirHandler.EIRA)
            });
        }

        // Separator before the coil rows. The count includes the leading blank row and any
        // separator added above.
        if (list.Count > 1)
        {
            list.Add(new ReportGenericDetail1());
        }

        // A chilled water coil takes precedence over a DX cooling coil. Both use the same face
        // area, rows, FPI and face velocity keys; only the headings differ.
        if (Fs1.UnitOptions.Has_ChilledWaterCoil)
        {
            list.Add(new ReportGenericDetail1()
            {
                Category = "CW Coil",
                Value = GetValue("{0} / {1} Rows / {2}", ReportDictionaryCoolingSectionAirHandler.CoolingCoilFA, ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, ReportDictionaryCoolingSectionAirHandler.CoolingCoilFPI)
            });
            list.Add(new ReportGenericDetail1()
            {
                Category = "CW Face Velocity",
                Value = GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceVelocity)
            });
        }
        else if (Fs1.UnitOptions.Has_CoolingCoil)
        {
            list.Add(new ReportGenericDetail1()
            {
                Category = "Evaporator Coil",
                Value = GetValue("{0} / {1} Rows / {2}", ReportDictionaryCoolingSectionAirHandler.CoolingCoilFA, ReportDictionaryCoolingSectionAirHandler.CoolingCoilRows, ReportDictionaryCoolingSectionAirHandler.CoolingCoilFPI)
            });
            list.Add(new ReportGenericDetail1()
            {
                Category = "Evaporator Face Velocity",
                Value = GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilFaceVelocity)
            });
        }

        // The energy recovery size joins width and height with " x ", dropping whichever one comes
        // back null or empty.
        if (Fs1.UnitOptions.Has_EnergyRecovery)
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Energy Recovery",
                Value = GetValues(" x ", ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryW, ReportDictionaryCoolingSectionAirHandler.EnergyRecoveryH)
            });
        }

        // Added last, only when the unit information suction temperature exists.
        if (TryGetValue(ReportDictionaryUnitInformation.EvaporatorSuctionTemp, out string evaporatorSuctionTemp2))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Evaporator Suction Temp",
                Value = evaporatorSuctionTemp2
            });
        }

        return list;
    }

    #endregion

    #region Unit Rating: Heating Section
    private List<ReportGenericDetail1> GetHeating()
    {
        // Builds three groups in order: one preheat block, the heat pump rows, then the auxiliary
        // heat block, with blank separator rows between them. Preheat and auxiliary heat are each
        // chosen by an else-if chain checked in a fixed priority, so at most one branch of each
        // runs.
        var list = new List<ReportGenericDetail1>(32);
        // Preheat
        if (!Fs1.UnitOptions.Has_PreHeat)
        {
            // Without preheat only the type row is added. The list then has a single row, and the
            // separator test after the chain adds nothing.
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Type",
                Value = GetValue(ReportDictionaryPreHeatSectionNoPreheat.PreheatType)
            });
        }
        // STEAM
        else if (Fs1.UnitOptions.Has_SteamPreheat)
        {
            // Steam preheat has priority over electric, hot water and direct fire when more than
            // one preheat option is set.
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Type",
                Value = GetValue(ReportDictionaryPreHeatSectionSteam.PreheatType)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Total Capacity",
                Value = GetValue(ReportDictionaryPreHeatSectionSteam.TotalCapacity)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Return Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionSteam.ReturnAirTempDB, ReportDictionaryPreHeatSectionSteam.ReturnAirTempWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Entering Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionSteam.EnteringAirDB, ReportDictionaryPreHeatSectionSteam.EnteringAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Leaving Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionSteam.LeavingAirDB, ReportDictionaryPreHeatSectionSteam.LeavingAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Entering Steam",
                Value = GetValue(ReportDictionaryPreHeatSectionSteam.EnteringSteam)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Condensate",
                Value = GetValue(ReportDictionaryPreHeatSectionSteam.Condensate)
            });
            // The coil geometry cell joins face area, rows, FPI and face velocity with " / " under
            // a heading built from the same four parts. Missing values are dropped.
            list.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("FA", "RD", "FPI", "FV"),
                Value = GetValues(ReportDictionaryPreHeatSectionSteam.FA, ReportDictionaryPreHeatSectionSteam.RD, ReportDictionaryPreHeatSectionSteam.FPI, ReportDictionaryPreHeatSectionSteam.FaceVelocity)
            });
        }
        // ELECTRIC
        else if (Fs1.UnitOptions.Has_ElectricPreheat)
        {
            // Electric preheat shows capacity used and the electrical FLA next to the
            // temperatures, plus the two maximum temperature rows.
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Type",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.PreheatType)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Total Capacity",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.TotalCapacity)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Capacity Used",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.CapacityUsed)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "OA Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionElectric.EnteringAirDB, ReportDictionaryPreHeatSectionElectric.EnteringAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Leaving Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionElectric.LeavingAirDB, ReportDictionaryPreHeatSectionElectric.LeavingAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Input",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.Input)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Electric Preheat FLA",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.FLA)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Max Discharge Temp (DB)",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.MaxDischargeTemp)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Max Ambient Temp (DB)",
                Value = GetValue(ReportDictionaryPreHeatSectionElectric.MaximumAmbientTemperature)
            });
        }
        // HOT WATER
        else if (Fs1.UnitOptions.Has_HotWaterPreheat)
        {
            // The hot water preheat flow and head pair, and the glycol and velocity pair, each
            // share one cell joined by " / ".
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Type",
                Value = GetValue(ReportDictionaryPreHeatSectionHotWater.PreheatType)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Total Capacity",
                Value = GetValue(ReportDictionaryPreHeatSectionHotWater.TotalCapacity)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "RA Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionHotWater.ReturnAirTempDB, ReportDictionaryPreHeatSectionHotWater.ReturnAirTempWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Entering Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionHotWater.EnteringAirDB, ReportDictionaryPreHeatSectionHotWater.EnteringAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Leaving Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryPreHeatSectionHotWater.LeavingAirDB, ReportDictionaryPreHeatSectionHotWater.LeavingAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Entering Fluid",
                Value = GetValue(ReportDictionaryPreHeatSectionHotWater.EnteringFluid)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Leaving Fluid",
                Value = GetValue(ReportDictionaryPreHeatSectionHotWater.LeavingFluid)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Fluid Flow Rate", "Head"),
                Value = GetValues(ReportDictionaryPreHeatSectionHotWater.FFR, ReportDictionaryPreHeatSectionHotWater.Head)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Glycol %", "Velocity"),
                Value = GetValues(ReportDictionaryPreHeatSectionHotWater.GlycolPercent, ReportDictionaryPreHeatSectionHotWater.Velocity)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("FA", "RD", "FPI", "FV"),
                Value = GetValues(ReportDictionaryPreHeatSectionHotWater.FA, ReportDictionaryPreHeatSectionHotWater.RD, ReportDictionaryPreHeatSectionHotWater.FPI, ReportDictionaryPreHeatSectionHotWater.FVValue)
            });
        }
        // DIRECT FIRE
        else if (Fs1.UnitOptions.Has_DirectFirePreheat)
        {
            // Direct fire preheat adds its own Heating Airflow row. This is one of the conditions
            // that suppresses the heat pump airflow row below.
            list.Add(new ReportGenericDetail1
            {
                Category = "Preheat Type",
                Value = GetValue(ReportDictionaryDirectFirePreHeat.PreheatType)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Heating Airflow",
                Value = GetValue(ReportDictionaryDirectFirePreHeat.HeatingAirflow)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Input/Output Capacity",
                Value = GetValues(ReportDictionaryDirectFirePreHeat.Input, ReportDictionaryDirectFirePreHeat.Output)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Operating Capacity",
                Value = GetValue(ReportDictionaryDirectFirePreHeat.OperatingCapacity)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Entering Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryDirectFirePreHeat.EnteringAirDB, ReportDictionaryDirectFirePreHeat.EnteringAirWB)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Burner Leaving Air Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryDirectFirePreHeat.LeavingAirDB, ReportDictionaryDirectFirePreHeat.LeavingAirWB)
            });
            // The burner profile joins length, width and height with " x ", dropping any value
            // that comes back null or empty.
            list.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Burner", "Profile Size (LxWxH)"),
                Value = GetValues(" x ", ReportDictionaryDirectFirePreHeat.DimensionLength, ReportDictionaryDirectFirePreHeat.DimensionWidth, ReportDictionaryDirectFirePreHeat.DimensionHeight)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Modulation",
                Value = GetValue(ReportDictionaryDirectFirePreHeat.Modulation)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Operation",
                Value = GetValue(ReportDictionaryDirectFirePreHeat.Operation)
            });
            list.Add(new ReportGenericDetail1
            {
                Category = "Min/Max Inlet Gas Pressure",
                Value = GetValues(ReportDictionaryDirectFirePreHeat.MinimumInletGasPressure, ReportDictionaryDirectFirePreHeat.MaximumInletGasPressure)
            });
        }

        // Separator after the preheat block. It needs more than one row and a non-blank last
        // heading, so the single no-preheat row gets no separator and a blank row never follows
        // another blank row.
        if (list.Count > 1 && !string.IsNullOrWhiteSpace(list.Last().Category))
        {
            list.Add(new ReportGenericDetail1());
        }

        // Heat Pump
        if (Fs1.UnitOptions.Has_HeatPump)
        {
            // The integrated heat capacity row needs an air-cooled condenser option and the value
            // itself.
            if (Fs1.UnitOptions.Has_AirCooledCond)
            {
                if (TryGetValue(ReportDictionaryHeatPump.TotalHeatCapacity, out string totalHeatCapacity))
                {
                    list.Add(new ReportGenericDetail1
                    {
                        Category = "Integrated Heat Capacity",
                        Value = totalHeatCapacity
                    });
                }
            }

            // The primary heat type row is added for every heat pump, without a gate.
            list.Add(new ReportGenericDetail1
            {
                Category = "Primary Heat Type",
                Value = GetValue(ReportDictionaryHeatPump.PrimaryHeatType)
            });

            if (TryGetValue(ReportDictionaryHeatPump.HeatCapacity, out string heatCapacity))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Total Capacity",
                    Value = heatCapacity
                });
            }

            // Heat pump airflow is shown only when no other heating source is configured, because
            // direct fire preheat and each auxiliary heat branch below add their own Heating
            // Airflow row.
            if (!Fs1.UnitOptions.Has_DirectFirePreheat && !Fs1.UnitOptions.Has_GasHeat && !Fs1.UnitOptions.Has_ElectricHeat && !Fs1.UnitOptions.Has_SteamHeat && !Fs1.UnitOptions.Has_HotWaterHeat)
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Heating Airflow",
                    Value = GetValue(ReportDictionaryHeatPump.HeatingAirflow)
                });
            }

            // The outdoor and return air rows are added for every heat pump. Entering and leaving
            // rows follow only when their dry-bulb keys exist.
            list.Add(new ReportGenericDetail1
            {
                Category = "OA Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryHeatPump.OaTemperatureDryBulbF, ReportDictionaryHeatPump.OaTemperatureWetBulbF)
            });

            list.Add(new ReportGenericDetail1
            {
                Category = "RA Temp",
                Value = GetDryBulbWetBulb(ReportDictionaryHeatPump.RaTemperatureDryBulbF, ReportDictionaryHeatPump.RaTemperatureWetBulbF)
            });

            if (ContainsKey(ReportDictionaryHeatPump.EnteringAirTemperatureDryBulbF))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Entering Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatPump.EnteringAirTemperatureDryBulbF, ReportDictionaryHeatPump.EnteringAirTemperatureWetBulbF)
                });
            }

            if (ContainsKey(ReportDictionaryHeatPump.LeavingAirTemperatureDryBulbF))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Leaving Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatPump.LeavingAirTemperatureDryBulbF, ReportDictionaryHeatPump.LeavingAirTemperatureWetBulbF)
                });
            }

            // Emergency and auxiliary electric input is shown in the heat pump group when the
            // electric heat input key exists, joining both inputs with " / ".
            if (ContainsKey(ReportDictionaryHeatingSectionElectricHeat.InputHeat))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Input (Emergency/Aux)",
                    Value = GetValues(ReportDictionaryHeatingSectionElectricHeat.InputHeat, ReportDictionaryHeatingSectionElectricHeat.InputHeatAux)
                });
            }

            if (TryGetValue(ReportDictionaryHeatPump.FanTemperatureRise, out string fanTemperatureRise))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Fan Temp Rise",
                    Value = fanTemperatureRise
                });
            }
        }

        // Same separator rule before the auxiliary group. With no preheat and no heat pump the
        // list has one row, so no separator is added.
        if(list.Count > 1 && !string.IsNullOrWhiteSpace(list.Last().Category))
        {
            list.Add(new ReportGenericDetail1());
        }


        // The auxiliary heating type row is always added, even when none of the auxiliary branches
        // below matches.
        list.Add(new ReportGenericDetail1
        {
            Category = "Auxiliary Heating Type",
            Value = GetValue(ReportDictionaryHeatingGeneral.AuxiliaryHeatingType)
        });
        // ELECTRIC
        if (Fs1.UnitOptions.Has_ElectricHeat)
        {
            // Electric heat has priority over gas, hot water and steam heat in this chain.
            list.Add(new ReportGenericDetail1
            {
                Category = "Heating Airflow",
                Value = GetValue(ReportDictionaryHeatingGeneral.HeatingAirflow)
            });

            // When an auxiliary input value exists, the capacity is split into an emergency row,
            // read from the main input key, and an auxiliary row holding that value. Otherwise a
            // single total capacity row is used.
            if (TryGetValue(ReportDictionaryHeatingSectionElectricHeat.InputHeatAux, out string emergencyCapacity))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Emergency Capacity",
                    Value = GetValue(ReportDictionaryHeatingSectionElectricHeat.InputHeat)
                });
                list.Add(new ReportGenericDetail1
                {
                    Category = "Auxiliary Capacity",
                    Value = emergencyCapacity
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Total Capacity",
                    Value = GetValue(ReportDictionaryHeatingSectionElectricHeat.TotalCapacity)
                });
            }

            // When separate auxiliary entering temperatures exist, the main entering row is titled
            // as emergency and an auxiliary row follows further down. Both titles read the same
            // EnteringAir keys.
            if (ContainsKey(ReportDictionaryHeatingSectionElectricHeat.EntAirTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Emergency Ent Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionElectricHeat.EnteringAirDB, ReportDictionaryHeatingSectionElectricHeat.EnteringAirWB)
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Entering Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionElectricHeat.EnteringAirDB, ReportDictionaryHeatingSectionElectricHeat.EnteringAirWB)
                });
            }

            // Same renaming for leaving temperatures, keyed on the separate auxiliary leaving
            // dry-bulb key.
            if (ContainsKey(ReportDictionaryHeatingSectionElectricHeat.LeavingTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Emergency Lvg Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionElectricHeat.LeavingAirDB, ReportDictionaryHeatingSectionElectricHeat.LeavingAirWB)
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Leaving Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionElectricHeat.LeavingAirDB, ReportDictionaryHeatingSectionElectricHeat.LeavingAirWB)
                });
            }

            // The auxiliary temperature rows read their own keys and come after both main rows, so
            // the order is emergency entering, emergency leaving, auxiliary entering, auxiliary
            // leaving.
            if (ContainsKey(ReportDictionaryHeatingSectionElectricHeat.EntAirTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Auxiliary Ent Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionElectricHeat.EntAirTempDB, ReportDictionaryHeatingSectionElectricHeat.EntAirTempWB)
                });
            }

            if (ContainsKey(ReportDictionaryHeatingSectionElectricHeat.LeavingTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Auxiliary Lvg Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionElectricHeat.LeavingTempDB, ReportDictionaryHeatingSectionElectricHeat.LeavingTempWB)
                });
            }

            // The electric heat FLA row is added for every electric heat configuration and closes
            // the branch.
            list.Add(new ReportGenericDetail1
            {
                Category = "Electric Heat FLA",
                Value = GetValue(ReportDictionaryHeatingSectionElectricHeat.FLA)
            });
        }
        // GAS
        else if (Fs1.UnitOptions.Has_GasHeat)
        {
            list.Add(new ReportGenericDetail1
            {
                Category = "Heating Airflow",
                Value = GetValue(ReportDictionaryHeatingGeneral.HeatingAirflow)
            });

            // Gas heat follows the same emergency and auxiliary layout, gated on its emergency
            // capacity value. TotalCapacity2 fills the emergency row; TotalCapacity1 fills the
            // single total row used otherwise.
            if (TryGetValue(ReportDictionaryHeatingSectionGasHeat.EmergencyCapacity, out string emergencyCapacity))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Emergency Capacity",
                    Value = GetValue(ReportDictionaryHeatingSectionGasHeat.TotalCapacity2)
                });
                list.Add(new ReportGenericDetail1
                {
                    Category = "Auxiliary Capacity",
                    Value = emergencyCapacity
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Total Capacity",
                    Value = GetValue(ReportDictionaryHeatingSectionGasHeat.TotalCapacity1)
                });
            }

            // The entering and leaving renaming mirrors the electric branch, using the gas heat
            // auxiliary temperature keys as gates.
            if (ContainsKey(ReportDictionaryHeatingSectionGasHeat.EntAirTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Emergency Ent Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionGasHeat.EnteringAirDB, ReportDictionaryHeatingSectionGasHeat.EnteringAirWB)
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Entering Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionGasHeat.EnteringAirDB, ReportDictionaryHeatingSectionGasHeat.EnteringAirWB)
                });
            }

            if (ContainsKey(ReportDictionaryHeatingSectionGasHeat.LeavingTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Emergency Lvg Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionGasHeat.LeavingAirDB, ReportDictionaryHeatingSectionGasHeat.LeavingAirWB)
                });
            }
            else
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Leaving Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionGasHeat.LeavingAirDB, ReportDictionaryHeatingSectionGasHeat.LeavingAirWB)
                });
            }

            if (ContainsKey(ReportDictionaryHeatingSectionGasHeat.EntAirTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Auxiliary Ent Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionGasHeat.EntAirTempDB, ReportDictionaryHeatingSectionGasHeat.EntAirTempWB)
                });
            }

            if (ContainsKey(ReportDictionaryHeatingSectionGasHeat.LeavingTempDB))
            {
                list.Add(new ReportGenericDetail1
                {
                    Category = "Auxiliary Lvg Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionGasHeat.LeavingTempDB, ReportDictionaryHeatingSectionGasHeat.LeavingTempWB)
                });
            }

            // Consumption and total turndown rows are added for every gas heat configuration.
            list.Add(new ReportGenericDetail1
            {
                Category = "Consumption",
                Value = GetValue(ReportDictionaryHeatingSectionGasHeat.Consumption)
            });

            list.Add(new ReportGenericDetail1
            {
                Category = "Total Turndown Ratio",
                Value = GetValue(ReportDictionaryHeatingSectionGasHeat.TotalTurndownRatio)
            });
        }
        // HOT WATER
        else if (Fs1.UnitOptions.Has_HotWaterHeat)
        {
            // Hot water heat adds a fixed block of nine rows whatever values are present. Only the
            // joined cells drop missing parts.
            list.AddRange([
                new ReportGenericDetail1
                {
                    Category = "Heating Airflow",
                    Value = GetValue(ReportDictionaryHeatingGeneral.HeatingAirflow)
                },
                new ReportGenericDetail1
                {
                    Category = "Total Capacity",
                    Value = GetValue(ReportDictionaryHeatingSectionHotWaterHeat.TotalCapacity)
                },
                new ReportGenericDetail1
                {
                    Category = "Entering Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirDB, ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirWB)
                },
                new ReportGenericDetail1
                {
                    Category = "Leaving Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirDB, ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirWB)
                },
                new ReportGenericDetail1
                {
                    Category = "Entering Fluid",
                    Value = GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringFluid)
                },
                new ReportGenericDetail1
                {
                    Category = "Leaving Fluid",
                    Value = GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingFluid)
                },
                new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("GPM", "Head"),
                    Value = GetValues(ReportDictionaryHeatingSectionHotWaterHeat.GPM, ReportDictionaryHeatingSectionHotWaterHeat.Head)
                },
                new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("Glycol %", "Velocity"),
                    Value = GetValues(ReportDictionaryHeatingSectionHotWaterHeat.GlycolPercent, ReportDictionaryHeatingSectionHotWaterHeat.Velocity)
                },
                new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("FA", "RD", "FPI", "FV"),
                    Value = GetValues(ReportDictionaryHeatingSectionHotWaterHeat.FA, ReportDictionaryHeatingSectionHotWaterHeat.RD, ReportDictionaryHeatingSectionHotWaterHeat.FPI, ReportDictionaryHeatingSectionHotWaterHeat.FVValue)
                }
            ]);
        }
        // STEAM
        else if (Fs1.UnitOptions.Has_SteamHeat)
        {
            // Steam heat adds a fixed block of seven rows and is checked last in the auxiliary
            // chain.
            list.AddRange([
                new ReportGenericDetail1
                {
                    Category = "Heating Airflow",
                    Value = GetValue(ReportDictionaryHeatingGeneral.HeatingAirflow)
                },
                new ReportGenericDetail1
                {
                    Category = "Total Capacity",
                    Value = GetValue(ReportDictionaryHeatingSectionSteamHeat.TotalCapacity)
                },
                new ReportGenericDetail1
                {
                    Category = "Entering Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionSteamHeat.EnteringAirDB, ReportDictionaryHeatingSectionSteamHeat.EnteringAirWB)
                },
                new ReportGenericDetail1
                {
                    Category = "Leaving Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryHeatingSectionSteamHeat.LeavingAirDB, ReportDictionaryHeatingSectionSteamHeat.LeavingAirWB)
                },
                new ReportGenericDetail1
                {
                    Category = "Entering Steam",
                    Value = GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringSteam)
                },
                new ReportGenericDetail1
                {
                    Category = "Condensate",
                    Value = GetValue(ReportDictionaryHeatingSectionSteamHeat.Condensate)
                },
                new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("FA", "RD", "FPI", "FV"),
                    Value = GetValues(ReportDictionaryHeatingSectionSteamHeat.FA, ReportDictionaryHeatingSectionSteamHeat.RD, ReportDictionaryHeatingSectionSteamHeat.FPI, ReportDictionaryHeatingSectionSteamHeat.FaceVelocity)
                }
            ]);
        }

        return list;
    }

    #endregion

    #region Unit Rating: Water Cooled Condensing

    /// <summary>
    /// Builds the water-cooled condenser rows from the split-aware flags: an empty list without a
    /// water-cooled condenser, cooling and optional heating mode rows for a heat pump, and three
    /// rows otherwise.
    /// </summary>
    private List<ReportGenericDetail1> GetWaterCooledCondensing()
    {
        if (!HasWaterCooledCondenser)
        {
            return [];
        }

        List<ReportGenericDetail1> section;
        if (HasHeatPump)
        {
            section = new List<ReportGenericDetail1>(2)
            {
                new ()
                {
                    // The entering temperature is read without its label and the leaving
                    // temperature with it, so the unit label appears once at the end of the joined
                    // cell.
                    Category = ReportModelService.JoinValues("Cooling Fluid Flow Rate", "PD"),
                    Value = ReportModelService.JoinValues(GetValue(ReportDictionaryWaterCooledCondenser.FluidFlowCoolingMode), GetValue(ReportDictionaryWaterCooledCondenser.PressureDropCoolingMode))
                },
                new ()
                {
                    Category = ReportModelService.JoinValues("Cooling Fluid Ent", "Lvg Temp"),
                    Value = ReportModelService.JoinValues(GetValueWithoutLabel(ReportDictionaryWaterCooledCondenser.EnteringTemperatureCoolingMode), GetValue(ReportDictionaryWaterCooledCondenser.LeavingTemperatureCoolingMode))
                }
            };

            // Heating mode rows appear only when a heating fluid flow value exists. The glycol row
            // is added last in either case.
            if (TryGetValue(ReportDictionaryWaterCooledCondenser.FluidFlowHeatingMode, out string fluidRate))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("Heating Fluid Flow Rate", "PD"),
                    Value = ReportModelService.JoinValues(fluidRate, GetValue(ReportDictionaryWaterCooledCondenser.PressureDropHeatingMode))
                });
                section.Add(new ReportGenericDetail1
                {
                    Category = ReportModelService.JoinValues("Heating Fluid Ent", "Lvg Temp"),
                    Value = ReportModelService.JoinValues(GetValueWithoutLabel(ReportDictionaryWaterCooledCondenser.EnteringTemperatureHeatingModel), GetValue(ReportDictionaryWaterCooledCondenser.LeavingTemperatureHeatingMode))
                });
            }

            section.Add(new ReportGenericDetail1
            {
                Category = "Glycol %",
                Value = GetValue(ReportDictionaryWaterCooledCondenser.GlycolPercent)
            });
        }
        else
        {
            section =
            [
                new ()
                {
                    // Without a heat pump, the pressure drop comes from the condenser pressure
                    // drop key rather than the cooling mode key.
                    Category = ReportModelService.JoinValues("Fluid Flow Rate", "PD (HXC only)"),
                    Value = ReportModelService.JoinValues(GetValue(ReportDictionaryWaterCooledCondenser.FluidFlowCoolingMode), GetValue(ReportDictionaryWaterCooledCondenser.CondenserPressureDrop))
                },
                new ()
                {
                    Category = ReportModelService.JoinValues("Fluid Ent", "Lvg Temp"),
                    Value = ReportModelService.JoinValues(GetValueWithoutLabel(ReportDictionaryWaterCooledCondenser.EnteringTemperatureCoolingMode), GetValue(ReportDictionaryWaterCooledCondenser.LeavingTemperatureCoolingMode))
                },
                new ()
                {
                    Category = "Glycol %",
                    Value = GetValue(ReportDictionaryWaterCooledCondenser.GlycolPercent)
                }
            ];
        }

        return section;
    }

    #endregion

    #region Unit Rating: Chilled Water Coil

    private List<ReportGenericDetail1> GetChilledWaterCoil()
    {
        // Returns three chilled water coil rows when the primary feature string has a chilled
        // water coil, otherwise an empty list. The matching maximum pressure is read separately in
        // GetUnitRatingModel.
        if (!Fs1.UnitOptions.Has_ChilledWaterCoil)
        {
            return [];
        }

        var section = new List<ReportGenericDetail1>(3)
        {
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Fluid Flow Rate", "PD (HXC only)"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryChilledWaterCoil.FluidFlowRate), GetValue(ReportDictionaryChilledWaterCoil.PressureDrop))
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Fluid Ent", "Lvg Temp"),
                Value = ReportModelService.JoinValues(GetValueWithoutLabel(ReportDictionaryChilledWaterCoil.EntTemp), GetValue(ReportDictionaryChilledWaterCoil.LvgTemp))
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Glycol %", "Velocity"),
                Value = ReportModelService.JoinValues(GetValue(ReportDictionaryChilledWaterCoil.GlycolPercent), GetValue(ReportDictionaryChilledWaterCoil.Velocity))
            },
        };
        return section;
    }
    #endregion

    #region Unit Rating: Waterside Economizer

    private List<ReportGenericDetail1> GetWatersideEconomizer()
    {
        // Returns eight waterside economizer rows when that option is set, otherwise an empty
        // list. The GPM/PD and glycol/velocity cells use the format overload, which fills both
        // placeholders from the keys in order.
        if (!Fs1.UnitOptions.Has_WatersideEconomizer)
        {
            return [];
        }

        var section = new List<ReportGenericDetail1>(8)
        {
            new ReportGenericDetail1
            {
                Category = "Operation Mode",
                Value = GetValue(ReportDictionaryWatersideEconomizer.OperationMode)
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Capacity Total", "Sensible"),
                Value = ReportModelService.JoinValues(GetValueWithoutLabel(ReportDictionaryWatersideEconomizer.Total), GetValue(ReportDictionaryWatersideEconomizer.Sensible))
            },
            new ReportGenericDetail1
            {
                Category = "Entering Air",
                Value = GetDryBulbWetBulb(ReportDictionaryWatersideEconomizer.EnteringAirDB, ReportDictionaryWatersideEconomizer.EnteringAirWB)
            },
            new ReportGenericDetail1
            {
                Category = "Leaving Air",
                Value = GetDryBulbWetBulb(ReportDictionaryWatersideEconomizer.LeavingAirDB, ReportDictionaryWatersideEconomizer.LeavingAirWB)
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Ent", "Lvg Fluid Temp"),
                Value = ReportModelService.JoinValues(GetValueWithoutLabel(ReportDictionaryWatersideEconomizer.EnteringFluid), GetValue(ReportDictionaryWatersideEconomizer.LeavingFluid))
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("GPM", "Fluid PD"),
                Value = GetValue("{0} / {1}", ReportDictionaryWatersideEconomizer.GPM, ReportDictionaryWatersideEconomizer.FluidPressureDrop)
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("Glycol %", "Velocity"),
                Value = GetValue("{0} / {1}", ReportDictionaryWatersideEconomizer.GlycolPercent, ReportDictionaryWatersideEconomizer.Velocity)
            },
            new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues("FA", "RD", "FPI", "FV"),
                Value = ReportModelService.JoinValues([GetValue(ReportDictionaryWatersideEconomizer.FA), GetValue(ReportDictionaryWatersideEconomizer.RD), GetValue(ReportDictionaryWatersideEconomizer.FPI), GetValue(ReportDictionaryWatersideEconomizer.FVValue)])
            }
        };

        return section;
    }
    #endregion

    #region Unit Rating: Reheat
    private List<ReportGenericDetail1> GetReheat()
    {
        // Reheat rows depend on the capacity value; without it the section is empty. A setpoint
        // row, when present, comes before capacity, and the leaving temperature and humidity rows
        // share the leaving dry-bulb gate.
        var section = new List<ReportGenericDetail1>();

        if (TryGetValue(ReportDictionaryReheatCoil.Capacity, out string capacity))
        {
            if (TryGetValue(ReportDictionaryReheatCoil.ReheatSetpointDB, out string setpoint))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = "Leaving Air Setpoint",
                    Value = setpoint
                });
            }
            section.Add(new ReportGenericDetail1
            {
                Category = "Capacity",
                Value = capacity
            });

            if (ContainsKey(ReportDictionaryReheatCoil.ReheatLeavingAirTemperatureDB))
            {
                section.Add(new ReportGenericDetail1
                {
                    Category = "Leaving Air Temp",
                    Value = GetDryBulbWetBulb(ReportDictionaryReheatCoil.ReheatLeavingAirTemperatureDB, ReportDictionaryReheatCoil.ReheatLeavingAirTemperatureWB)
                });

                section.Add(new ReportGenericDetail1
                {
                    Category = "Relative Humidity",
                    Value = GetValue(ReportDictionaryReheatCoil.ReheatRelativeHumidity)
                });
            }
        }
        return section;
    }
    #endregion

    #region Unit Rating: Filter

    /// <summary>
    /// Builds up to two rows for one filter location: a combined type and efficiency row, and a
    /// size (qty) row. Headings and values are collected in parallel lists, so a missing type or
    /// efficiency drops its heading and its value together.
    /// </summary>
    private List<ReportGenericDetail1> GetFilterItems(ReportDictionaryUnitInformation type, ReportDictionaryUnitInformation efficiency, ReportDictionaryUnitInformation depth, ReportDictionaryUnitInformation width1, ReportDictionaryUnitInformation height1, ReportDictionaryUnitInformation qty1, ReportDictionaryUnitInformation width2, ReportDictionaryUnitInformation height2, ReportDictionaryUnitInformation qty2)
    {
        // Returns an empty string when the width key is missing. Otherwise it returns the compact
        // size with the quantity in parentheses: 20, 24, 2 and quantity 4 give "20x24x2 L (4)",
        // with L the width's unit label and the quantity shown as GetValue returns it.
        string GetFilterDimensionsAndQuantity(ReportDictionaryUnitInformation width, ReportDictionaryUnitInformation height, ReportDictionaryUnitInformation depth, ReportDictionaryUnitInformation quantity)
        {
            if (!ContainsKey(width))
            {
                return string.Empty;
            }
            return $"{GetFilterDimensions(width, height, depth)} ({GetValue(quantity)})";
        }

        var hasType = ContainsKey(type);
        var hasEffRating = ContainsKey(efficiency);

        var leftData = new List<string>();
        var rightData = new List<string>();
        if (hasType)
        {
            leftData.Add("Type");
            rightData.Add(GetValue(type));
        }
        if (hasEffRating)
        {
            leftData.Add("Efficiency Rating");
            rightData.Add(GetValue(efficiency));
        }

        var sizeQuantityTitle = "Size (Qty)";

        string sizeQuantityMain = GetFilterDimensionsAndQuantity(width1, height1, depth, qty1);

        // A second size is joined on only when its quantity key exists. If the first width is
        // missing, the first part passed to JoinValues is an empty string.
        if (ContainsKey(qty2))
        {
            string sizeQuantity2 = GetFilterDimensionsAndQuantity(width2, height2, depth, qty2);
            sizeQuantityMain = ReportModelService.JoinValues(sizeQuantityMain, sizeQuantity2);
        }

        var list = new List<ReportGenericDetail1>();
        // Both lists grow together, so a non-zero count in either means the type and efficiency
        // row has content.
        if (leftData.Count > 0 || rightData.Count > 0)
        {
            list.Add(new ReportGenericDetail1
            {
                Category = ReportModelService.JoinValues(leftData),
                Value = ReportModelService.JoinValues(rightData)
            });
        }

        // The size row is skipped when no size string was produced, for example when the first
        // width is missing and no second quantity exists.
        if (!string.IsNullOrWhiteSpace(sizeQuantityMain))
        {
            list.Add(new ReportGenericDetail1
            {
                Category = sizeQuantityTitle,
                Value = sizeQuantityMain
            });
        }

        return list;
    }

    /// <summary>
    /// Returns null for condensing-unit-only configurations, when the main mixed air face velocity
    /// is missing, or when none of the seven filter locations has a first quantity. Otherwise each
    /// present location gets its rows and absent ones stay empty lists.
    /// </summary>
    private UnitAirFilterDetails? GetFilters()
    {
        if (Fs1.UnitOptions.Has_CondensingUnitOnly || !ContainsKey(ReportDictionaryUnitInformation.FaceVelocityMixedAirMain))
        {
            return null;
        }

        // The presence of each location's first quantity key decides whether that location is
        // built at all.
        var hasOutsideAir = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirQty1);
        var hasEnergyRecoveryOutsideAir = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirQty1);
        var hasEnergyRecoveryExhaustAir = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirQty1);
        var hasMixedAirPre = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreQty1);
        var hasMixedAirMain = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainQty1);
        var hasFinalPre = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreQty1);
        var hasFinalMain = ContainsKey(ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainQty1);

        if (!hasOutsideAir && !hasEnergyRecoveryOutsideAir && !hasEnergyRecoveryExhaustAir && !hasMixedAirPre && !hasMixedAirMain && !hasFinalPre && !hasFinalMain)
        {
            return null;
        }

        List<ReportGenericDetail1> OutsideAir = [];
        List<ReportGenericDetail1> EnergyRecoveryOutsideAir = [];
        List<ReportGenericDetail1> EnergyRecoveryExhaustAir = [];
        List<ReportGenericDetail1> MixedAirMain = [];
        List<ReportGenericDetail1> MixedAirPre = [];
        List<ReportGenericDetail1> FinalMain = [];
        List<ReportGenericDetail1> FinalPre = [];

        if (hasOutsideAir)
        {
            // The arguments follow GetFilterItems' parameter order: the location's face velocity
            // key, efficiency, depth, then width, height and quantity for the first size, then the
            // same for the second.
            OutsideAir = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityOutsideAir,
                ReportDictionaryUnitInformation.FilterOutsideAirOutsideAirEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeOutsideAirQty2
            );
        }

        if (hasEnergyRecoveryOutsideAir)
        {
            EnergyRecoveryOutsideAir = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityEnergyRecoveryOutsideAir,
                ReportDictionaryUnitInformation.FilterEnergyRecoveryOutsideAirEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryOutsideAirQty2
            );
        }

        if (hasEnergyRecoveryExhaustAir)
        {
            EnergyRecoveryExhaustAir = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityEnergyRecoveryExhaustAir,
                ReportDictionaryUnitInformation.FilterEnergyRecoveryExhaustAirEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeEnergyRecoveryExhaustAirQty2
            );
        }

        if (hasMixedAirPre)
        {
            MixedAirPre = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityMixedAirPre,
                ReportDictionaryUnitInformation.FilterMixedAirPreMixedAirPreEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirPreQty2
            );
        }

        if (hasMixedAirMain)
        {
            MixedAirMain = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityMixedAirMain,
                ReportDictionaryUnitInformation.FilterMixedAirMainMixedAirEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeMixedAirMainQty2
            );
        }

        if (hasFinalPre)
        {
            FinalPre = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityFinalPre,
                ReportDictionaryUnitInformation.FilterFinalPreFinalPreEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalPreQty2
            );
        }

        if (hasFinalMain)
        {
            FinalMain = GetFilterItems(
                ReportDictionaryUnitInformation.FaceVelocityFinalMain,
                ReportDictionaryUnitInformation.FilterFinalMainFinalMainEfficiency,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainDepth,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainWidth1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainHeight1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainQty1,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainWidth2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainHeight2,
                ReportDictionaryUnitInformation.FilterPreVelFilterPreTypeFinalMainQty2
            );
        }

        // Locations that were not present are returned as empty lists, never null, so the result
        // has all seven groups.
        return new UnitAirFilterDetails
        {
            OutsideAir = OutsideAir,
            EnergyRecoveryOutsideAir = EnergyRecoveryOutsideAir,
            EnergyRecoveryExhaustAir = EnergyRecoveryExhaustAir,
            MixedAirPre = MixedAirPre,
            MixedAirMain = MixedAirMain,
            FinalPre = FinalPre,
            FinalMain = FinalMain,
        };
    }
    #endregion

    #region Unit Rating: Rating Information

    /// <summary>
    /// Sorts efficiency values into three lists: cooling listing, heating listing and application
    /// ratings. Each row is added only when its value exists, so the order of the blocks below is
    /// the display order within each list.
    /// </summary>
    private RatingInformationDetails GetRatingInformation()
    {
        var coolingListing = new List<ReportGenericDetail1>(8);
        var heatingListing = new List<ReportGenericDetail1>(8);

        var applicationRatings = new List<ReportGenericDetail1>(8);

        // The Listed For entries are joined into one cell. This row, the listing model rows and
        // the separator form the top of the cooling list.
        if (TryGetListValue(ReportDictionaryEnergyEfficiency.ListedFor, out var listingInformationParameters))
        {
            coolingListing.Add(new ReportGenericDetail1
            {
                Category = "Listed For",
                Value = ReportModelService.JoinValues(listingInformationParameters)
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.ListedModel, out var listingModelParameter))
        {
            coolingListing.Add(new ReportGenericDetail1
            {
                Category = "Listing Model",
                Value = listingModelParameter
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.ListingModel2, out var listingModel2Parameter))
        {
            coolingListing.Add(new ReportGenericDetail1
            {
                Category = "Listing Model 2",
                Value = listingModel2Parameter
            });
        }

        // A separator follows the listing rows only when more than one exists; a single listing
        // row gets none.
        if (coolingListing.Count > 1)
        {
            coolingListing.Add(new ReportGenericDetail1());
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CoolingCapacity, out var coolingCapacity))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Cooling Capacity",
                Value = coolingCapacity
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CoolingEer, out var coolingEer))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Cooling EER",
                Value = coolingEer
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CoolingEer2, out var coolingEer2))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Cooling EER2",
                Value = coolingEer2
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CoolingSeer, out var coolingSeer))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Cooling SEER",
                Value = coolingSeer
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CoolingSeer2, out var coolingSeer2))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Cooling SEER2",
                Value = coolingSeer2
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CoolingIeer, out var coolingIeer))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Cooling IEER",
                Value = coolingIeer
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.PartLoad_CoolingCapacity, out var partLoadCoolingCapacity))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Part Load Cooling Capacity",
                Value = partLoadCoolingCapacity
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.PartLoad_CoolingEer, out var partLoadCoolingEer))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Part Load Cooling EER",
                Value = partLoadCoolingEer
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.LowerHalfBoundaryISPLsup, out var ratedSupplyAirflow))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "Rated Supply Airflow",
                Value = ratedSupplyAirflow
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CopDoasConditionE, out var copDoasConditionE))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "COP DOAS Condition E",
                Value = copDoasConditionE
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.CopDoasConditionF, out var copDoasConditionF))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "COP DOAS Condition F",
                Value = copDoasConditionF
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Eatr, out var eatr))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "EATR",
                Value = eatr
            });
        }

        // The heating listing starts here and receives only heating capacity, HSPF, COP and ISCOP2
        // values, plus the final heating capacity row added further down.
        if (TryGetValue(ReportDictionaryEnergyEfficiency.HighTempCap, out var heatingHighTempCapacity))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating High Temp Capacity",
                Value = heatingHighTempCapacity
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Hspf, out var heatingHspf))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating HSPF",
                Value = heatingHspf
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Hspf2, out var heatingHspf2))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating HSPF2",
                Value = heatingHspf2
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.HighTempCop, out var heatingHighTempCop))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating High Temp COP",
                Value = heatingHighTempCop
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.HighTempCop2, out var heatingHighTempCop2))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating High Temp COP2",
                Value = heatingHighTempCop2
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.PartLoad_HighTempCapacity, out var partLoadHeatingCapacity))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Part Load Heating Capacity",
                Value = partLoadHeatingCapacity
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.PartLoad_HighTempCop, out var partLoadHeatingCop))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Part Load Heating COP",
                Value = partLoadHeatingCop
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.LowTempCap, out var heatingLowTempCapacity))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating Low Temp Capacity",
                Value = heatingLowTempCapacity
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.LowTempCop, out var heatingLowTempCop))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating Low Temp COP",
                Value = heatingLowTempCop
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Iscop2, out var iscop2))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "ISCOP2",
                Value = iscop2
            });
        }

        // The ISMRE and MRC/MRE values go into the cooling list after the heating values are read,
        // so they appear after EATR in the cooling column.
        if (TryGetValue(ReportDictionaryEnergyEfficiency.Ismre2, out var ismre2))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "ISMRE2",
                Value = ismre2
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Ismre270, out var ismre270))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "ISMRE2-70",
                Value = ismre270
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Mrc, out var mrc))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "MRC",
                Value = mrc
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.Mre, out var mre))
        {
            coolingListing.Add(new ReportGenericDetail1()
            {
                Category = "MRE",
                Value = mre
            });
        }

        // This heating capacity row comes after all other heating rows, so it ends the heating
        // list whenever it is present.
        if (TryGetValue(ReportDictionaryEnergyEfficiency.Id57, out var heatingCapacity))
        {
            heatingListing.Add(new ReportGenericDetail1()
            {
                Category = "Heating Capacity",
                Value = heatingCapacity
            });
        }

        // Application values at operating conditions go into the third list. Each one is again
        // gated on its own value.
        if (TryGetValue(ReportDictionaryEnergyEfficiency.ISCOP2_2, out var applicationMrc))
        {
            applicationRatings.Add(new ReportGenericDetail1()
            {
                Category = "Application MRC @ Op. Conditions",
                Value = applicationMrc
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.ApplicationEervalue, out var applicationEer))
        {
            applicationRatings.Add(new ReportGenericDetail1()
            {
                Category = "Application EER @ Op. Conditions",
                Value = applicationEer
            });
        }

        if (TryGetValue(ReportDictionaryEnergyEfficiency.ApplicationCopvalue, out var applicationCop))
        {
            applicationRatings.Add(new ReportGenericDetail1()
            {
                Category = "Application COP @ Op. Conditions",
                Value = applicationCop
            });
        }

        // Condensing unit EER is added only when the primary feature string is of condensing unit
        // type and the value exists.
        if (Fs1.FsType == FeatureStringType.CondensingUnit && TryGetValue(ReportDictionaryEnergyEfficiency.CondensingUnitEervalue, out var condensingUnitEer))
        {
            applicationRatings.Add(new ReportGenericDetail1()
            {
                Category = "Condensing Unit EER @ Op. Conditions",
                Value = condensingUnitEer
            });
        }

        return new RatingInformationDetails
        {
            ListingInformation_Cooling = coolingListing,
            ListingInformation_Heating = heatingListing,
            RatingInformation = applicationRatings,
            ListingInformationNote = GetValue(ReportDictionaryEnergyEfficiency.ListingInformationNote),
            RatingInformationNote = GetRatingInformationNote()
        };
    }

    /// <summary>
    /// Returns a fixed two-line note, joined with ReportingStatic.NewLine, for non-split units
    /// whose Gen occurs as a substring of "H3;V3". All other units get an empty string.
    /// </summary>
    private string GetRatingInformationNote()
    {
        if (!IsSplit && "H3;V3".Contains(Fs1.Gen))
        {
            return $"No AHRI Rating Program exists for non-compressorized units{ReportingStatic.NewLine}All QUANOTO units are tested in accordance with AHRI Standards";
        }

        return string.Empty;
    }

    #endregion

    #region Unit Rating: Electrical Circuit NP Section

    private ElectricalRatingModel GetElectricalCircuit1()
    {
        // Primary power point: the compact voltage/phase/hertz rating plus labelless FLA, MCA and
        // MOP, while SCCR keeps its label. For split systems GetUnitRatingModel overwrites the
        // title after this returns.
        var electricalRating = new ElectricalRatingModel
        {
            Title = "Power Point 1",
            Rating = GetValuesWithoutLabel(ReportDictionaryNameplate.UnitVoltageValue, ReportDictionaryNameplate.UnitPhaseValue, ReportDictionaryNameplate.Hertz),
            FLA = GetValueWithoutLabel(ReportDictionaryNameplate.UnitFla),
            MCA = GetValueWithoutLabel(ReportDictionaryNameplate.MinimumCircuitAmpacity),
            MOP = GetValueWithoutLabel(ReportDictionaryNameplate.MaximumOvercurrentProtection),
            SCCR = GetValue(ReportDictionaryNameplate.ShortCircuitRating),
            LineItems = GetElectricalLineItemsPowerPoint1(),
        };

        return electricalRating;
    }

    private ElectricalRatingModel GetElectricalCircuit2()
    {
        // Same layout built from the power point 2 keys. It is built only when the primary feature
        // string has dual point power.
        var electricalRating = new ElectricalRatingModel
        {
            Title = "Power Point 2",
            Rating = GetValuesWithoutLabel(ReportDictionaryNameplate.UnitVoltageValuePh2, ReportDictionaryNameplate.UnitPhaseValuePh2, ReportDictionaryNameplate.HertzPh2),
            FLA = GetValueWithoutLabel(ReportDictionaryNameplate.UnitFlaPh2),
            MCA = GetValueWithoutLabel(ReportDictionaryNameplate.MinimumCircuitAmpacityPh2),
            MOP = GetValueWithoutLabel(ReportDictionaryNameplate.MaximumOvercurrentProtectionPh2),
            SCCR = GetValue(ReportDictionaryNameplate.ShortCircuitRatingPh2),
            LineItems = GetElectricalLineItemsPowerPoint2(),
        };
        return electricalRating;
    }

    private ElectricalRatingModel GetElectricalCircuit1_CondensingUnit()
    {

        // Condensing unit power point built from the secondary nameplate keys. GetUnitRatingModel
        // calls it only for split systems.
        var electricalRating = new ElectricalRatingModel
        {
            Title = "Condensing Unit Power Point 1",
            Rating = GetValuesWithoutLabel(ReportDictionaryNameplateSecondary.UnitVoltageValue, ReportDictionaryNameplateSecondary.UnitPhaseValue, ReportDictionaryNameplateSecondary.HertzValue),
            FLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.UnitFla),
            MCA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.MinimumCircuitAmpacity),
            MOP = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.MaximumOvercurrentProtection),
            SCCR = GetValue(ReportDictionaryNameplateSecondary.ShortCircuitRating),
            LineItems = GetElectricalLineItemsPowerPoint1_CondensingUnit(),
        };
        return electricalRating;
    }

    private ElectricalRatingModel GetElectricalCircuit2_CondensingUnit()
    {

        // Second condensing unit power point. It is built only when the second feature string has
        // dual point power.
        var electricalRating = new ElectricalRatingModel
        {
            Title = "Condensing Unit Power Point 2",
            Rating = GetValuesWithoutLabel(ReportDictionaryNameplateSecondary.UnitVoltageValuePh2, ReportDictionaryNameplateSecondary.UnitPhaseValuePh2, ReportDictionaryNameplateSecondary.HertzValuePh2),
            FLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.UnitFlaPh2),
            MCA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.MinimumCircuitAmpacityPh2),
            MOP = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.MaximumOvercurrentProtectionPh2),
            SCCR = GetValue(ReportDictionaryNameplateSecondary.ShortCircuitRatingPh2),
            LineItems = GetElectricalLineItemsPowerPoint2_CondensingUnit(),
        };
        return electricalRating;
    }

    private List<ElectricalLineItemDetail> GetElectricalLineItemsPowerPoint1()
    {
        // Line items for power point 1, each added only when its quantity value exists, in the
        // order listed. Heaters fill FLA and leave RLA blank, compressors leave FLA blank and fill
        // RLA, and fans, pumps and the rest fill FLA.
        var list = new List<ElectricalLineItemDetail>(8);

        if (TryGetValue(ReportDictionaryNameplate.ElectricHeaterQuantity, out string electricHeaterQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Electric Heat",
                Quantity = electricHeaterQuantity,
                Power = GetValue(ReportDictionaryNameplate.ElectricHeaterPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ElectricHeaterVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ElectricHeaterPhase),
                RPM = string.Empty,
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ElectricHeaterFullLoadAmp),
                RLA = string.Empty,
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.PreheatQuantity, out string preheatQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Electric Preheat",
                Quantity = preheatQuantity,
                Power = GetValue(ReportDictionaryNameplate.PreheaterPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.PreheaterVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.PreheaterUnitPhase),
                RPM = string.Empty,
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.PreheaterFla),
                RLA = string.Empty,
            });
        }

        // The four compressor rows follow the same pattern with numbered keys, and each is gated
        // independently, so compressor 3 can appear without compressor 2.
        if (TryGetValue(ReportDictionaryNameplate.CompressorQuantity, out string compressor1Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 1",
                Quantity = compressor1Quantity,
                Power = GetValue(ReportDictionaryNameplate.CompressorPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorCfm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorRla)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Compressor2Quantity, out string compressor2Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 2",
                Quantity = compressor2Quantity,
                Power = GetValue(ReportDictionaryNameplate.Compressor2Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2Cfm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2Rla)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Compressor3Quantity, out string compressor3Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 3",
                Quantity = compressor3Quantity,
                Power = GetValue(ReportDictionaryNameplate.Compressor3Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Cfm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Rla)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Compressor4Quantity, out string compressor4Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 4",
                Quantity = compressor4Quantity,
                Power = GetValue(ReportDictionaryNameplate.Compressor4Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4Cfm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4Rla)
            });
        }
        // The condenser fan row is gated on either the quantity key or the fan CFM key, so it can
        // appear with a quantity cell read from an absent key.
        if (ContainsKey(ReportDictionaryNameplate.CondenserQuantity) || ContainsKey(ReportDictionaryNameplate.CondenserFanCfm))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Fan",
                Quantity = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserQuantity),
                Power = GetValue(ReportDictionaryNameplate.CondenserFanPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFanFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.PumpQuantity, out string pumpQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Pump",
                Quantity = pumpQuantity,
                Power = GetValue(ReportDictionaryNameplate.PumpPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.PumpVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.PumpPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.PumpCfm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.PumpFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Pump2Quantity, out string pump2Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Pump 2",
                Quantity = pump2Quantity,
                Power = GetValue(ReportDictionaryNameplate.Pump2Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2Rpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2Fla),
                RLA = string.Empty
            });
        }

        // The supply, exhaust and return fan rows each depend only on their own quantity value,
        // not on the fan options checked elsewhere in this class.
        if (TryGetValue(ReportDictionaryNameplate.SupplyFanQuantity, out string supplyFanQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Supply Fan",
                Quantity = supplyFanQuantity,
                Power = GetValue(ReportDictionaryNameplate.SupplyFanPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.ExhaustFanQuantity, out string exhaustFanQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Exhaust Fan",
                Quantity = exhaustFanQuantity,
                Power = GetValue(ReportDictionaryNameplate.ExhaustFanPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.ReturnFanQuantity, out string returnFanQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Return Fan",
                Quantity = returnFanQuantity,
                Power = GetValue(ReportDictionaryNameplate.ReturnFanPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.PowerSupplyFanQuantity, out string powerSupplyFanQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Combustion",
                Quantity = powerSupplyFanQuantity,
                Power = GetValue(ReportDictionaryNameplate.PowerSupplyFanPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.AirSupplyFanQuantity, out string airSupplyFanQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Combustion Secondary",
                Quantity = airSupplyFanQuantity,
                Power = GetValue(ReportDictionaryNameplate.AirSupplyFanPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.EnergyRecoveryQuantity, out string energyRecoveryQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Energy Recovery",
                Quantity = energyRecoveryQuantity,
                Power = GetValue(ReportDictionaryNameplate.EnergyRecoveryPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.VestibuleHeaterQuantity, out string vestibuleHeaterQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Vestibule Heater",
                Quantity = vestibuleHeaterQuantity,
                Power = GetValue(ReportDictionaryNameplate.VestibuleHeaterPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterFla),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.SumpHeaterQuantity, out string sumpHeaterQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Sump Heater",
                Quantity = sumpHeaterQuantity,
                Power = GetValue(ReportDictionaryNameplate.SumpHeaterPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterFla),
                RLA = string.Empty
            });
        }

        // The control circuit row closes the list whenever present.
        if (TryGetValue(ReportDictionaryNameplate.ControlCircuitQuantity, out string controlsQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Control Circuit",
                Quantity = controlsQuantity,
                Power = GetValue(ReportDictionaryNameplate.ControlCircuitPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ControlCircuitVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ControlCircuitPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.ControlCircuitRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ControlCircuitFla),
                RLA = string.Empty
            });
        }
        return list;
    }

    private List<ElectricalLineItemDetail> GetElectricalLineItemsPowerPoint2()
    {
        // Power point 2 line items, mirroring power point 1 with the Ph2 keys. Each row is gated
        // on its own quantity value.
        var list = new List<ElectricalLineItemDetail>();

        if (TryGetValue(ReportDictionaryNameplate.ElectricHeaterQuantityPh2, out string electricHeaterQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Electric Heat",
                Quantity = electricHeaterQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.ElectricHeaterPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ElectricHeaterVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ElectricHeaterPhasePh2),
                RPM = string.Empty,
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ElectricHeaterFullLoadAmpPh2),
                RLA = string.Empty,
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.PreheatQuantityPh2, out string preheatQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Electric Preheat",
                Quantity = preheatQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.PreheaterPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.PreheaterVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.PreheaterUnitPhasePh2),
                RPM = string.Empty,
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.PreheaterFlaPh2),
                RLA = string.Empty,
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.CompressorQuantityPh2, out string compressorQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 1",
                Quantity = compressorQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.CompressorPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorCfmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.CompressorRlaPh2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Compressor2QuantityPh2, out string compressorQuantity2Ph2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 2",
                Quantity = compressorQuantity2Ph2,
                Power = GetValue(ReportDictionaryNameplate.Compressor2PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2CfmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor2RlaPh2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Compressor3QuantityPh2, out string compressorQuantity3Ph2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 3",
                Quantity = compressorQuantity3Ph2,
                Power = GetValue(ReportDictionaryNameplate.Compressor3PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3CfmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor3Rlaph2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Compressor4QuantityPh2, out string compressorQuantity4Ph2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 4",
                Quantity = compressorQuantity4Ph2,
                Power = GetValue(ReportDictionaryNameplate.Compressor4PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4cfmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplate.Compressor4RlaPh2)
            });
        }

        // Unlike power point 1, the condenser fan row here is gated only on its quantity value.
        if (TryGetValue(ReportDictionaryNameplate.CondenserQuantityPh2, out string condenserQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Fan",
                Quantity = condenserQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.CondenserPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserCfmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.CondenserPumpQuantity2, out string condenserPumpQuantity2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Pump",
                Quantity = condenserPumpQuantity2,
                Power = GetValue(ReportDictionaryNameplate.CondenserPumpPower2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpVoltage2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpPhase2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpRpm2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.CondenserPumpFla2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.Pump2QuantityPh2, out string pump2QuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Pump 2",
                Quantity = pump2QuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.Pump2PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2RpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.Pump2FlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.SupplyFanQuantityPh2, out string supplyFanQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Supply Fan",
                Quantity = supplyFanQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.SupplyFanPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.SupplyFanFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.ExhaustFanQuantityPh2, out string exhaustFanQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Exhaust Fan",
                Quantity = exhaustFanQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.ExhaustFanPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ExhaustFanFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.ReturnFanQuantityPh2, out string returnFanQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Return Fan",
                Quantity = returnFanQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.ReturnFanPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ReturnFanFlaPh2),
                RLA = string.Empty
            });
        }



        if (TryGetValue(ReportDictionaryNameplate.AirSupplyFanQuantityPh2, out string airSupplyFanQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Combustion Secondary",
                Quantity = airSupplyFanQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.AirSupplyFanPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.AirSupplyFanFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.PowerSupplyFanQuantityPh2, out string powerSupplyFanQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Combustion",
                Quantity = powerSupplyFanQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.PowerSupplyFanPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.PowerSupplyFanFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.EnergyRecoveryQuantityPh2, out string energyRecoveryQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Energy Recovery",
                Quantity = energyRecoveryQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.EnergyRecoveryPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.EnergyRecoveryFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.VestibuleHeaterQuantityPh2, out string vestibuleHeaterQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Vestibule Heater",
                Quantity = vestibuleHeaterQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.VestibuleHeaterPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.VestibuleHeaterFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.SumpHeaterQuantityPh2, out string sumpHeaterQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Sump Heater",
                Quantity = sumpHeaterQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.SumpHeaterPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.SumpHeaterFlaPh2),
                RLA = string.Empty
            });
        }

        if (TryGetValue(ReportDictionaryNameplate.ControlsQuantityPh2, out string controlsQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Control Circuit",
                Quantity = controlsQuantityPh2,
                Power = GetValue(ReportDictionaryNameplate.ControlsPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplate.ControlsVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplate.ControlsPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplate.ControlsRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplate.ControlsFlaPh2),
                RLA = string.Empty
            });
        }

        return list;
    }


    private List<ElectricalLineItemDetail> GetElectricalLineItemsPowerPoint1_CondensingUnit()
    {
        // Condensing unit power point 1 lists compressors 1 to 4 and the condenser fan from the
        // secondary nameplate keys. There are no heater, pump or air-side fan rows here.
        var list = new List<ElectricalLineItemDetail>(8);

        if (TryGetValue(ReportDictionaryNameplateSecondary.CompressorQuantity, out string compressorQuantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 1",
                Quantity = compressorQuantity,
                Power = GetValue(ReportDictionaryNameplateSecondary.CompressorPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorRpm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorRla)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.Compressor2Quantity, out string compressor2Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 2",
                Quantity = compressor2Quantity,
                Power = GetValue(ReportDictionaryNameplateSecondary.Compressor2Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Rpm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Rla)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.Compressor3Quantity, out string compressor3Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 3",
                Quantity = compressor3Quantity,
                Power = GetValue(ReportDictionaryNameplateSecondary.Compressor3Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Rpm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Rla)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.Compressor4Quantity, out string compressor4Quantity))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 4",
                Quantity = compressor4Quantity,
                Power = GetValue(ReportDictionaryNameplateSecondary.Compressor4Power),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Voltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Phase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Rpm),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Rla)
            });
        }

        // Same either-key gate as the air handler list, so the fan row can appear when only the
        // CFM key exists.
        if (ContainsKey(ReportDictionaryNameplateSecondary.CondenserQuantity) || ContainsKey(ReportDictionaryNameplateSecondary.CondenserFanCfm))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Fan",
                Quantity = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserQuantity),
                Power = GetValue(ReportDictionaryNameplateSecondary.CondenserPower),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserVoltage),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserPhase),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserRpm),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFla),
                RLA = string.Empty
            });
        }

        return list;
    }

    private List<ElectricalLineItemDetail> GetElectricalLineItemsPowerPoint2_CondensingUnit()
    {
        // Condensing unit power point 2 mirrors the list above with the Ph2 keys. The condenser
        // fan row is gated on its quantity alone.
        var list = new List<ElectricalLineItemDetail>();

        if (TryGetValue(ReportDictionaryNameplateSecondary.CompressorQuantityPh2, out string compressorQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 1",
                Quantity = compressorQuantityPh2,
                Power = GetValue(ReportDictionaryNameplateSecondary.CompressorPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CompressorRpmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor1Rla2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.Compressor2QuantityPh2, out string compressor2QuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 2",
                Quantity = compressor2QuantityPh2,
                Power = GetValue(ReportDictionaryNameplateSecondary.Compressor2PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2RpmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor2Rla2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.Compressor3QuantityPh2, out string compressor3QuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 3",
                Quantity = compressor3QuantityPh2,
                Power = GetValue(ReportDictionaryNameplateSecondary.Compressor3PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3RpmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor3Rla2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.Compressor4QuantityPh2, out string compressor4QuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Compressor 4",
                Quantity = compressor4QuantityPh2,
                Power = GetValue(ReportDictionaryNameplateSecondary.Compressor4PowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4VoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4PhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4RpmPh2),
                FLA = string.Empty,
                RLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.Compressor4Rla2)
            });
        }

        if (TryGetValue(ReportDictionaryNameplateSecondary.CondenserQuantityPh2, out string condenserQuantityPh2))
        {
            list.Add(new ElectricalLineItemDetail
            {
                Name = "Condenser Fan",
                Quantity = condenserQuantityPh2,
                Power = GetValue(ReportDictionaryNameplateSecondary.CondenserPowerPh2),
                Voltage = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserVoltagePh2),
                Phase = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserPhasePh2),
                RPM = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserRpmPh2),
                FLA = GetValueWithoutLabel(ReportDictionaryNameplateSecondary.CondenserFlaPh2),
                RLA = string.Empty
            });
        }

        return list;
    }
    #endregion

    #region Unit Rating: Cabinet Sound Section

    private List<CabinetSoundDetail>? GetCabinetSound()
    {
        // Returns discharge and return sound power rows for the octave bands from 63 Hz to 8 kHz
        // when the 63 Hz discharge value exists, otherwise null. The return bands are read
        // whatever their presence.
        if (TryGetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw63, out string db63))
        {
            // Both row names take their unit label from the 63 Hz discharge key, since band cells
            // are labelless.
            var unitLabel = GetUnitLabel(ReportDictionarySoundInformation.CabinetDischargeLw63);

            var list = new List<CabinetSoundDetail>(2)
            {
                new ()
                {
                    Name = $"Discharge LW ({unitLabel})",
                    Value63 = db63,
                    Value125 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw125),
                    Value250 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw250),
                    Value500 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw500),
                    Value1000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw1000),
                    Value2000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw2000),
                    Value4000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw4000),
                    Value8000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetDischargeLw8000),
                },
                new ()
                {
                    Name = $"Return LW ({unitLabel})",
                    Value63 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw63),
                    Value125 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw125),
                    Value250 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw250),
                    Value500 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw500),
                    Value1000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw1000),
                    Value2000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw2000),
                    Value4000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw4000),
                    Value8000 = GetValueWithoutLabel(ReportDictionarySoundInformation.CabinetReturnLw8000)
                }
            };
            return list;
        }
        return null;
    }
    #endregion

    #region Unit Rating: Condensate Drain Requirements

    private CondensateDrainTrapHeightRequirementDetails? GetCondensateDrainRequirements()
    {
        // Returns null without a static pressure value. Otherwise it returns size (qty), static
        // pressure, then either the X and X/2 minimums or the Y minimum alone, plus the
        // disclaimer.
        if (!Values.TryGetValue(ReportDictionaryCondensateDrain.Static_Pressure, out string staticPressure))
        {
            return null;
        }

        var details = new List<ReportGenericDetail1>(4)
        {
            new ()
            {
                // Size and quantity are concatenated as GetValue returns them, with their labels:
                // S and Q give "S (Q)".
                Category = "Size (Qty)",
                Value = GetValue(ReportDictionaryCondensateDrain.Size) + " (" + GetValue(ReportDictionaryCondensateDrain.CondensateDrainConnectionsQuantity) + ")"
            },
            new ()
            {
                Category = "Static Pressure",
                Value = staticPressure
            }
        };

        // An X value selects the X and X/2 rows, and X/2 is read without a check of its own.
        // Without X, only the Y row is added.
        if (TryGetValue(ReportDictionaryCondensateDrain.X, out string x))
        {
            details.Add(new ReportGenericDetail1 { Category = "X (minimum)", Value = x });
            details.Add(new ReportGenericDetail1 { Category = "X/2 (minimum)", Value = GetValue(ReportDictionaryCondensateDrain.XDiv2) });
        }
        else
        {
            details.Add(new ReportGenericDetail1 { Category = "Y (minimum)", Value = GetValue(ReportDictionaryCondensateDrain.Y) });
        }

        return new CondensateDrainTrapHeightRequirementDetails
        {
            Details = details,
            Disclaimer = GetValue(ReportDictionaryCondensateDrain.Disclaimer),
        };
    }
    #endregion

    #region Unit Rating: Connection Sizes

    private UnitConnectionDetails? GetConnectionSizes()
    {
        // Collects up to four refrigerant connection rows, each gated on its suction line value,
        // then returns null when none exist. Liquid line and hot gas values are read only for
        // systems that have a suction line.
        var details = new List<UnitConnectionSize>();

        if (TryGetValue(ReportDictionarySplitSystemConnectionSizes.SuctionLine1, out string suctionLine1))
        {
            details.Add(new UnitConnectionSize
            {
                System = "1",
                SuctionLine = suctionLine1,
                LiquidLine = GetValue(ReportDictionarySplitSystemConnectionSizes.LiquidLine1),
                HotGasBypass = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasBypass1),
                HotGasReheat = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasReheat1)
            });
        }

        if (TryGetValue(ReportDictionarySplitSystemConnectionSizes.SuctionLine2, out string suctionLine2))
        {
            details.Add(new UnitConnectionSize
            {
                System = "2",
                SuctionLine = suctionLine2,
                LiquidLine = GetValue(ReportDictionarySplitSystemConnectionSizes.LiquidLine2),
                HotGasBypass = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasBypass2),
                HotGasReheat = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasReheat2)
            });
        }

        if (TryGetValue(ReportDictionarySplitSystemConnectionSizes.SuctionLine3, out string suctionLine3))
        {
            details.Add(new UnitConnectionSize
            {
                System = "3",
                SuctionLine = suctionLine3,
                LiquidLine = GetValue(ReportDictionarySplitSystemConnectionSizes.LiquidLine3),
                HotGasBypass = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasBypass3),
                HotGasReheat = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasReheat3)
            });
        }

        if (TryGetValue(ReportDictionarySplitSystemConnectionSizes.SuctionLine4, out string suctionLine4))
        {
            details.Add(new UnitConnectionSize
            {
                System = "4",
                SuctionLine = suctionLine4,
                LiquidLine = GetValue(ReportDictionarySplitSystemConnectionSizes.LiquidLine4),
                HotGasBypass = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasBypass4),
                HotGasReheat = GetValue(ReportDictionarySplitSystemConnectionSizes.HotGasReheat4)
            });
        }

        // With no suction line in any system the whole connection table is omitted rather than
        // returned empty.
        if (details.Count == 0)
        {
            return null;
        }

        bool hasHotGasBypass = false;
        bool hasHotGasReheat = false;

        // A hot gas column heading is set only when at least one system has a non-blank value for
        // it; otherwise that heading is set to an empty string.
        foreach (var detail in details)
        {
            if (!string.IsNullOrWhiteSpace(detail.HotGasBypass))
            {
                hasHotGasBypass = true;
            }

            if (!string.IsNullOrWhiteSpace(detail.HotGasReheat))
            {
                hasHotGasReheat = true;
            }
        }

        return new UnitConnectionDetails
        {
            Connections = details,
            System = "System",
            SuctionLine = "Suction Line",
            LiquidLine = "Liquid Line",
            HotGasBypass = hasHotGasBypass ? "Hot Gas Bypass" : string.Empty,
            HotGasReheat = hasHotGasReheat ? "Hot Gas Reheat" : string.Empty
        };
    }
    #endregion
}
