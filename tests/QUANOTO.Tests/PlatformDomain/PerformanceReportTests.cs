/*
 * Checks that hand-built unit outputs go through PerformanceValuesManager into a PerformanceValues
 * report dictionary, where each key is read back as formatted text. The tests also check which
 * keys are absent, and that a Serialize/CreateInstance round trip gives the same text in both
 * English and Metric. Build supplies a cooling-mode condensing unit and an operating condition
 * that several tests reuse. Rooftop builds a separate rooftop unit with a direct-fired preheater
 * and an exhaust fan. The second class covers ValidationGroup ranking, SoundPoint comparisons when
 * A-weights differ, and CopyCat deep copies.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using Xunit;

namespace QUANOTO.Tests.PlatformDomain;

/// <summary>The report dictionary of a hand-built condensing unit (legacy SB code, A2 = 0).</summary>
public class PerformanceReportTests
{
    /// <summary>
    /// Capacity is split 60/40 between systems A and B, so Point(42, 70) gives 42.0 and 28.0 MBH.
    /// IsValid follows capacity &gt; 0, so a zero-capacity point is an invalid one.
    /// </summary>
    private static CondensingUnitAirCooledOutput Point(double sst, double capacity) => new()
    {
        SaturatedEvaporatorTemperature_F = sst, IndoorCapacityTotalEstimated_MBH = capacity, IsValid = capacity > 0, Refrigerant = FluidType.R410A,
        SystemIndoorCapacity_MBH = { [RefrigerationSystemId.SystemA] = capacity * 0.6, [RefrigerationSystemId.SystemB] = capacity * 0.4 },
    };

    private static (UnitOutput, OperatingCondition) Build()
    {
        var cooling = new UnitPerformanceModeOutput { OperatingMode = UnitOperationMode.Cooling, ReturnAir = new ModuleConnectionOutput { AirStreamPoint = new AirStreamOutput { DryBulb = 80, WetBulb = 67 } } };
        // The off-design points are listed out of temperature order (50, 35, 40, 45). The
        // assertions expect each capacity to be found by its evaporator temperature, not by list
        // position: 35 gives "60.0" and 50 gives "80.0". The 45 °F point has zero capacity and is
        // therefore invalid.
        cooling.ModuleOutputList.Add(new ModuleCondensingUnitAirCooledOutput { CondensingUnit = Point(42, 70), CondensingUnitOffDesign = [Point(50, 80), Point(35, 60), Point(40, 66), Point(45, 0)] });
        // The over-charge flag and the 400 oz limit drive the disclaimer text checked below. The
        // separate maximum-charge key is still expected to be absent.
        var uo = new UnitOutput { UnitWidth_in = 50, WeightOperating = 900, HasOverMaximumPerCircuitRefrigerantCharge = true, MaximumPerCircuitRefrigerantCharge_oz = 400 };
        uo.UnitPerformanceModeOutputList.Add(cooling);
        // Only system 1 gets piping sizes, and they feed the SuctionLine1 key sampled in Keys.
        uo.ConnectionSizesRefrigerationPiping.Add(new ConnectionSizesRefrigerationPiping { SystemNumber = 1, SuctionConnectionSize_in = 1.125, LiquidConnectionSize_in = 0.5 });
        // Altitude 1000 and outside air at 95/75 with 2000 airflow are the values the Clone test
        // asserts on its copy.
        var oc = new OperatingCondition(UnitOperationMode.Cooling) { Altitude = 1000, OutsideAirStreamPoint = new AirStreamPointInput(95, 75, 2000) };
        return (uo, oc);
    }

    /// <summary>
    /// These keys are compared between the original and the deserialized dictionary.
    /// CapacityAt50Degrees_MBH is asserted directly but is not among them.
    /// </summary>
    private static readonly object[] Keys =
    [
        ReportDictionaryGeneralInformation.AppVersion, ReportDictionaryGeneralInformation.UnitTag, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH,
        ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit2_MBH,
        ReportDictionaryJobInformation.RefrigerantName, ReportDictionarySplitSystemConnectionSizes.SuctionLine1, ReportDictionaryUnitInformation.OutsideAirDryBulb,
        ReportDictionaryJobInformation.OverPerCircuitMaximumRefrigerantChargeDisclaimer,
    ];

    private static string Text(PerformanceValues values, object key)
    {
        // This sets the flag on the caller's instance and leaves it off, so every later read of
        // that object is label-free too.
        values.IncludeUnitLabels = false;
        // The key's text becomes the failure message, so a missing key is named in the test
        // output.
        Assert.True(values.TryGetValue(key, out string text), key.ToString());
        return text;
    }

    [Fact]
    public void GetPerformanceValues_FillsTheCondensingUnitReport_AndReadsBackEqual()
    {
        var (uo, oc) = Build();
        // The feature string is used as given; it is accepted here, unlike the one in
        // UnknownFeatureStringFamily_IsRejected.
        var fs = FeatureString.CreateInstance("SB-007-3-0-L00A-000:0000-000-E42-0A0-000000Z-J0-00E00B0VB");
        // The tag "CU-1" and version "7.1" come back unchanged under UnitTag and AppVersion.
        var values = new PerformanceValuesManager().GetPerformanceValues(uo, fs, [oc], "CU-1", "7.1");

        Assert.Equal("7.1", Text(values, ReportDictionaryGeneralInformation.AppVersion));
        Assert.Equal("CU-1", Text(values, ReportDictionaryGeneralInformation.UnitTag));
        Assert.Equal("60.0", Text(values, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH));
        // The 45 °F off-design point has capacity 0, so IsValid is false and the report shows "*"
        // instead of a number.
        Assert.Equal("*", Text(values, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH));
        Assert.Equal("80.0", Text(values, ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH));
        // Circuit 2 is system B of the design point: 70 × 0.4 = 28.0.
        Assert.Equal("28.0", Text(values, ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit2_MBH));
        Assert.Equal("R-410A", Text(values, ReportDictionaryJobInformation.RefrigerantName));
        Assert.StartsWith("The unit's nominal refrigerant charge has one or more circuits equal to or exceeding a charge of (400 ", Text(values, ReportDictionaryJobInformation.OverPerCircuitMaximumRefrigerantChargeDisclaimer));
        Assert.False(values.ContainsKey(ReportDictionaryJobInformation.MaximumPerCircuitRefrigerantCharge));
        // Only systems A and B carry capacity, and no circuit 3 key is expected.
        Assert.False(values.ContainsKey(ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesignCircuit3_MBH));

        // The copy is rebuilt purely from the serialized string, so anything Serialize omits would
        // show up as a count or text mismatch.
        var back = PerformanceValues.CreateInstance(values.Serialize());
        Assert.Equal(values.Count, back.Count);
        foreach (var system in new[] { PerformanceValuesOutputUnitSystem.English, PerformanceValuesOutputUnitSystem.Metric })
        {
            // Both dictionaries are switched to the same unit system before comparing, so
            // converted values are checked as well as stored ones.
            values.OutputUnitSystem = back.OutputUnitSystem = system;
            foreach (var key in Keys) Assert.Equal(Text(values, key), Text(back, key));
        }
    }

    [Fact]
    public void OperatingConditionClone_TakesTheSystemTextJsonPath_AndReadsBackEqual()
    {
        var (_, oc) = Build();
        // ESPReturn is set after Build, so the copy must carry a value that construction alone
        // would not produce.
        oc.ESPReturn = 0.75;
        var copy = oc.Clone();
        // A different instance for the nested stream point shows the copy is deep rather than
        // sharing references.
        Assert.NotSame(oc.OutsideAirStreamPoint, copy.OutsideAirStreamPoint);
        Assert.Equal((1000, 95.0, 75.0, 2000.0, 0.75), (copy.Altitude, copy.OutsideAirStreamPoint.DryBulb, copy.OutsideAirStreamPoint.WetBulb, copy.OutsideAirStreamPoint.Airflow_scfm, copy.ESPReturn));
        // Equal JSON for both objects covers every serialized property, not just the few asserted
        // on the line above.
        Assert.Equal(JsonSerialization.Serialize(oc), JsonSerialization.Serialize(copy));
    }

    [Fact]
    public void OperatingConditionDifferences_NameAStreamPointSetOnOneSideOnly()
    {
        var (_, oc) = Build();
        // A freshly constructed condition has no outside air stream point set, so the difference
        // list must name that flag.
        Assert.Contains("OutsideAirStreamPoint.IsSet", oc.GetDifferencesInValues(new OperatingCondition(UnitOperationMode.Cooling)));
    }

    [Fact]
    public void UnknownFeatureStringFamily_IsRejected()
    {
        var (uo, oc) = Build();
        // This feature string belongs to a family the manager does not handle, so it throws
        // PlatformException before producing values.
        var fs = FeatureString.CreateInstance("CB-A-012-3-AB:0000000");
        Assert.Throws<QUANOTO.Platform.Domain.Exceptions.PlatformException>(() => new PerformanceValuesManager().GetPerformanceValues(uo, fs, [oc], "CU-1"));
    }

    // A rooftop with natural-gas direct-fired M/A preheat (F17A = P) and an exhaust fan, run through the rooftop report.
    private static PerformanceValues Rooftop()
    {
        var air = new ModuleConnectionOutput { AirStreamPoint = new AirStreamOutput { DryBulb = 40, WetBulb = 35 } };
        // Input, output and operating capacities (500, 460, 300) are given in MBH units. Entering
        // and leaving air share one point.
        var heater = new HeaterDirectFireOutput { Application = DirectFireHeaterApplication.Preheat100PercentOutsideAir, CapacityInput = 500, CapacityOutput = 460, CapacityOperating = 300, CapacityUnits = QUANOTO.Platform.Units.Power_MBH, AirEntering = air.AirStreamPoint, AirLeaving = air.AirStreamPoint, MaxTurndown = "30:1" };
        // The exhaust and supply fan modules share this point and the same fan assembly. The
        // standard-air and operating-air data sets differ only in blocked-duct pressure (4 vs
        // 3.2), so the report shows which one it used.
        var point = new FanPointOutput();
        var fan = new FanOutput
        {
            Name = "X", Description = "X", FanStyle = FanStyle.Axial, OperatingPointActualAir = point, OperatingPointActualAirSingleFan = point, SoundInlet = new([], 0), SoundOutlet = new([], 0),
            PerformanceDataAtStandardAirSingleFan = new FanDataSetOutput { DataPoints = [], BlockedDuctMaxStaticPressure_inwg = 4 },
            PerformanceDataAtOperatingAirSingleFan = new FanDataSetOutput { DataPoints = [], BlockedDuctMaxStaticPressure_inwg = 3.2 },
        };
        var fa = new FanAssemblyOutput { Fan = fan, Motor = new MotorOutput() };
        // Cooling mode lists a mixing module on the return air path, then the exhaust fan, then
        // the draw-through supply fan.
        var cooling = new UnitPerformanceModeOutput { OperatingMode = UnitOperationMode.Cooling, EnergyEfficiency = new(), ReturnAir = air, SupplyAir = air, ModuleOutputList =
            [new ModuleMixingAirOutput { ModuleTypeIdentifier = ModuleTypeEnum.EconomizerFake, UseReturnAirPath = true, AirStreamLeaving = air.AirStreamPoint }, new ModuleFanOutput { ModuleTypeIdentifier = ModuleTypeEnum.ExhaustAirFan, FanAssembly = fa }, new ModuleFanOutput { ModuleTypeIdentifier = ModuleTypeEnum.DrawThroughSupplyFan, FanAssembly = fa }] };
        var heating = new UnitPerformanceModeOutput { OperatingMode = UnitOperationMode.Heating, MixedAir = air, SupplyAir = air, ModuleOutputList =
            [new ModuleHeaterOutputDirectFire { ModuleTypeIdentifier = ModuleTypeEnum.MixedAirPreheat, Heater = heater }] };
        // Both mode properties and the mode list are set, so each can be used to reach the modes.
        var uo = new UnitOutput { ModeCooling = cooling, ModeHeating = heating, UnitPerformanceModeOutputList = [cooling, heating] };
        // Only the operating condition is borrowed from Build; the unit output here is the rooftop
        // one.
        var (_, oc) = Build();
        var fs = FeatureString.CreateInstance("RNA-016-C-0-3-FAA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-P0-000-A00000-C00000-000000B");
        return new PerformanceValuesManager().GetPerformanceValues(uo, fs, [oc], "RTU-1", "7.1");
    }

    [Fact]
    public void DirectFiredPreheat_FilesItsCapacitiesInMbh()
    {
        var values = Rooftop();

        Assert.Equal("500.0", Text(values, ReportDictionaryDirectFirePreHeat.CapacityInput_MBH));
        Assert.Equal("460.0", Text(values, ReportDictionaryDirectFirePreHeat.CapacityOutput_MBH));
        // The operating-capacity key has no _MBH suffix, yet it is still expected in MBH with one
        // decimal.
        Assert.Equal("300.0", Text(values, ReportDictionaryDirectFirePreHeat.CapacityOperating));
    }

    [Fact]
    public void ExhaustFanBlockedDuctPressure_IsTakenAtOperatingAir()
    {
        // "3.20" matches the operating-air data set (3.2), not the standard-air 4, formatted with
        // two decimals.
        Assert.Equal("3.20", Text(Rooftop(), ReportDictionaryBlowerRatingExhaust.StaticPressureMaxDuctBlockedAirway));
    }
}

/// <summary>Jobs 2, 3 and 5: validation groups, the A-weight guard of sound points, CopyCat.</summary>
public class ValidationSoundCopyTests
{
    [Fact]
    public void ValidationGroup_RanksFailOverOptionalOverWarning_AndListsMessagesOnce()
    {
        var group = new ValidationGroup();
        // Pass, Warning and Skipped together rank as Warning.
        group.AddValidationResults([ValidationResult.Pass("ok"), ValidationResult.Warning("w-1"), ValidationResult.Skipped("s")]);
        Assert.Equal(ValidationEnum.Warning, group.HighestValidationResult);
        // OptionalPass outranks Warning, and at this point only "opt" is listed as a message.
        group.AddValidationResults(ValidationResult.OptionalPass("opt"));
        Assert.Equal((ValidationEnum.OptionalPass, "opt"), (group.HighestValidationResult, group.ValidationMessages));
        // Two identical Maximum failures and a Minimum with a null limit are added.
        group.AddValidationResults([ValidationResult.Maximum("m", 10, 12, "too high"), ValidationResult.Maximum("m", 10, 12, "too high"), ValidationResult.Minimum("n", null, 1, "no min")]);
        Assert.Equal(ValidationEnum.Fail, group.HighestValidationResult);
        // After the Fail, the messages hold the warning, the optional pass and a single "too
        // high". The hyphen in "w-1" comes back as a non-breaking hyphen, and "no min" does not
        // appear.
        Assert.Equal(string.Join(Environment.NewLine, "w\u20111", "opt", "too high"), group.ValidationMessages);
        // A default key with the Skipped rank is still found among the added results.
        Assert.True(group.Contains(default, ValidationEnum.Skipped));
    }

    [Fact]
    public void SoundPoints_WithDifferentAWeights_AreNeitherEqualNorOrdered()
    {
        var a = new SoundPoint(60, 60, 60, 60, 60, 60, 60, 60);
        var b = new SoundPoint(70, 60, 60, 60, 60, 60, 60, 60);
        // The points differ only in the first band (70 vs 60), so b compares greater.
        Assert.True(b > a);
        // Once the A-weights differ, every comparison and equality is false, and the sum's
        // A-weight is 0.
        b.AWeight = 5;
        Assert.False(b > a || b < a || b.Equals(a));
        Assert.Equal(0, (a + b).AWeight);
    }

    [Fact]
    public void CopyCat_DeepCopiesAndDropsOverridableVirtuals()
    {
        var source = new CopySample { Name = "x", Points = [1, 2], Hidden = "h", Shown = "s" };
        // Only "Shown" is named, so the virtual property Hidden is not copied and stays null.
        var copy = CopyCat.Copy(source, ["Shown"]);
        Assert.NotSame(source.Points, copy.Points);
        Assert.Equal([1.0, 2.0], copy.Points);
        Assert.Equal(("x", null, "s"), (copy.Name, copy.Hidden, copy.Shown));
    }

    /// <summary>
    /// Has two plain and two virtual properties, so Copy's handling of virtual members can be seen
    /// side by side.
    /// </summary>
    public class CopySample
    {
        public string Name { get; set; }
        public List<double> Points { get; set; }
        public virtual string Hidden { get; set; }
        public virtual string Shown { get; set; }
    }
}
