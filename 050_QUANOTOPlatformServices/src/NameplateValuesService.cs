/*
 * Builds a NameplateValues collection of nameplate properties for one unit through one of two
 * parallel pipelines. The CreateValues overload that takes constants, computed data and unit
 * details builds an instance whose constructor reads the largest refrigerant charges and the R454B
 * flag, then runs the FromData steps. The overload that takes a NameplatesInput takes the charges
 * and refrigerant type from that input, then runs the FromInput steps. Both pipelines fill one
 * collection in the same five stages: default details, listing model, charges, SCCR, then safety
 * information. The data path skips sections that are null or excluded by feature options, while
 * the input path copies most input fields directly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using System;

namespace QUANOTO.Platform.Services;

internal class NameplateValuesService
{
    /// <summary>
    /// Feature string read by both paths for unit options such as condensing-unit-only and main
    /// heat as reheat; the data path also takes the R454B flag and chooses which constants to read
    /// from it.
    /// </summary>
    internal FeatureString Fs;
    /// <summary>
    /// Constants, Data and Details are set only by the data constructor, so on an instance built
    /// from a NameplatesInput they stay null and any FromData method would throw a
    /// NullReferenceException.
    /// </summary>
    internal NameplateConstants Constants;
    internal NameplateDataResult Data;
    internal NameplateUnitDetails Details;
    /// <summary>
    /// Set only by the input constructor; null on instances built from computed data.
    /// </summary>
    internal NameplatesInput Input;

    /// <summary>
    /// Largest single-circuit charge in ounces, or NaN when no charge is available; the NaN check
    /// in both safety methods uses it to decide whether the A2L block runs.
    /// </summary>
    internal double MaxCharge_oz;
    /// <summary>
    /// Assigned only by the data constructor; the input constructor leaves it at the default 0.0,
    /// and the input path never reads it.
    /// </summary>
    internal double MaxChargeAdjusted_oz;

    /// <summary>
    /// Gates the A2L safety block together with MaxCharge_oz; the two constructors derive it from
    /// different sources.
    /// </summary>
    internal bool HasR454B;

    /// <summary>
    /// Clearance strings from data are tested with string.Contains, a case-sensitive substring
    /// search over this joined text, so "DUCT" or "OPEN" matches and a numeric value such as "36"
    /// does not.
    /// </summary>
    private const string ClearanceStringValues = "UNOBSTRUCTED;DUCT;OPEN";

    /// <summary>
    /// Constructor for the data pipeline; it takes the largest charges already computed in the data
    /// instead of scanning the circuits itself.
    /// </summary>
    internal NameplateValuesService(FeatureString fs, NameplateConstants constants, NameplateDataResult data, NameplateUnitDetails details)
    {
        Fs = fs;
        Constants = constants;
        Data = data;
        Details = details;

        // Refrigerant Charges
        if (Data.RefrigerationCharges is not null)
        {
            MaxCharge_oz = Data.RefrigerationCharges.Unadjusted.LargestCharge_oz;
            MaxChargeAdjusted_oz = Data.RefrigerationCharges.Adjusted.LargestCharge_oz;
        }
        else
        {
            // Without refrigeration charges both maxima are NaN, so AddSafetyInformationFromData
            // skips the A2L block.
            MaxCharge_oz = double.NaN;
            MaxChargeAdjusted_oz = double.NaN;
        }

        // In this path the R454B flag comes from the feature string, not from the refrigerant
        // constants.
        HasR454B = Fs.UnitOptions.Has_R454B;
    }

    /// <summary>
    /// Constructor for the input pipeline; it derives the R454B flag and the largest charge from
    /// the input's refrigerant section.
    /// </summary>
    internal NameplateValuesService(FeatureString fs, NameplatesInput input)
    {
        Fs = fs;
        Input = input;

        HasR454B = Input.Refrigerant.Type == NameplateRefrigerantType.R454B;

        // Refrigerant Charges
        double charge_oz = 0.0;
        // Running maximum that starts at 0.0: null circuits are skipped and a negative value never
        // wins. Example: C1 = 40, C2 null, C3 = 55, rest null gives 40, then max(40, 55) = 55.
        if (Input.Refrigerant.ChargeC1_oz is double c1) { charge_oz = c1; }
        if (Input.Refrigerant.ChargeC2_oz is double c2) { charge_oz = Math.Max(charge_oz, c2); }
        if (Input.Refrigerant.ChargeC3_oz is double c3) { charge_oz = Math.Max(charge_oz, c3); }
        if (Input.Refrigerant.ChargeC4_oz is double c4) { charge_oz = Math.Max(charge_oz, c4); }
        if (Input.Refrigerant.ChargeC5_oz is double c5) { charge_oz = Math.Max(charge_oz, c5); }
        if (Input.Refrigerant.ChargeC6_oz is double c6) { charge_oz = Math.Max(charge_oz, c6); }
        if (Input.Refrigerant.ChargeC7_oz is double c7) { charge_oz = Math.Max(charge_oz, c7); }
        if (Input.Refrigerant.ChargeC8_oz is double c8) { charge_oz = Math.Max(charge_oz, c8); }

        // If no charge is positive, MaxCharge_oz is set to NaN. The IsNaN check in
        // AddSafetyInformationFromInput therefore skips the A2L block on that path.
        if (charge_oz > 0.0)
        {
            MaxCharge_oz = charge_oz;
        }
        else
        {
            MaxCharge_oz = double.NaN;
        }
    }

    /// <summary>
    /// Pairs the data constructor with the data pipeline, so every field the FromData steps read
    /// has been set.
    /// </summary>
    internal static NameplateValues CreateValues(FeatureString fs, NameplateConstants constants, NameplateDataResult data, NameplateUnitDetails details)
    {
        NameplateValuesService service = new NameplateValuesService(fs, constants, data, details);
        return service.CreateNameplateValuesFromData();
    }

    /// <summary>
    /// Pairs the input constructor with the input pipeline, so the FromInput steps find Input and
    /// MaxCharge_oz set.
    /// </summary>
    internal static NameplateValues CreateValues(FeatureString fs, NameplatesInput input)
    {
        NameplateValuesService service = new NameplateValuesService(fs, input);
        return service.CreateNameplateValuesFromInput();
    }

    internal NameplateValues CreateNameplateValuesFromData()
    {
        NameplateValues values = new NameplateValues(64);

        // Charges are written before safety information; the safety step reads only the fields set
        // in the constructor, not the charges added here.
        AddDefaultDetailsFromData(values);
        AddListingDataFromData(values);
        AddRefrigerationAndOilChargesFromData(values);
        AddSccrFromData(values);
        AddSafetyInformationFromData(values);

        return values;
    }

    internal NameplateValues CreateNameplateValuesFromInput()
    {
        NameplateValues values = new NameplateValues(64);

        // Same stage order as the data pipeline, so both paths produce properties in matching
        // groups.
        AddDefaultDetailsFromInput(values);
        AddListingDataFromInput(values);
        AddRefrigerationAndOilChargesFromInput(values);
        AddSccrFromInput(values);
        AddSafetyInformationFromInput(values);

        return values;
    }

    /// <summary>
    /// Runs nine independent steps, each adding its own properties and skipping anything the data
    /// lacks.
    /// </summary>
    internal void AddDefaultDetailsFromData(NameplateValues values)
    {
        AddTypeCodeFromData(values);
        AddAltitudeFromData(values);
        AddAirflowFromData(values);
        AddConstantsFromData(values);
        AddClearancesFromData(values);
        AddGasHeatFromData(values);
        AddGasHeatTemperatureRiseFromData(values);
        AddHeaterLimitFromData(values);
        AddUvLampFromData(values);
    }

    internal void AddDefaultDetailsFromInput(NameplateValues values)
    {
        AddTypeCodeFromInput(values);
        AddAltitudeFromInput(values);
        AddAirflowFromInput(values);
        AddConstantsFromInput(values);
        AddClearancesFromInput(values);
        AddGasHeatFromInput(values);
        AddGasHeatTemperatureRiseFromInput(values);
        AddHeaterLimitFromInput(values);
        AddUvLampFromInput(values);
    }

    internal void AddTypeCodeFromData(NameplateValues values)
    {
        // Type code W when NameplateHelper reports gas heat for the feature string, otherwise S.
        NameplateTypeCode typeCode = NameplateHelper.HasGasHeat(Fs) ? NameplateTypeCode.W : NameplateTypeCode.S;
        values.Add(NameplateProperty.TypeCode, typeCode.ToString());
    }

    internal void AddTypeCodeFromInput(NameplateValues values)
    {
        // Writes the input's type code enum by its name.
        values.Add(NameplateProperty.TypeCode, Input.TypeCode.ToString());
    }

    internal void AddAltitudeFromData(NameplateValues values)
    {
        // The cast stores the altitude as a double, matching the type used by the input path.
        values.Add(NameplateProperty.Altitude, (double)Data.UnitInformation.Altitude_ft);
    }

    internal void AddAltitudeFromInput(NameplateValues values)
    {
        values.Add(NameplateProperty.Altitude, Input.Altitude_ft);
    }

    internal void AddAirflowFromData(NameplateValues values)
    {
        // Added only when airflow has a value; the gas heat temperature rise in this path also
        // needs it.
        if (Data.UnitInformation.SupplyAirAirflow_CFM is double airflow_CFM)
        {
            values.Add(NameplateProperty.Airflow, airflow_CFM);
        }
    }

    internal void AddAirflowFromInput(NameplateValues values)
    {
        // The input path adds airflow without a null check.
        values.Add(NameplateProperty.Airflow, Input.SupplyAirAirflow_CFM);
    }

    /// <summary>
    /// Reads refrigerant, water, gas heat, fan and heat limits from the constants, each group only
    /// when the feature string includes a matching option. Keys read with the indexer are required
    /// once their option is present; keys read with TryGetValue are optional.
    /// </summary>
    internal void AddConstantsFromData(NameplateValues values)
    {
        if (Fs.UnitOptions.Has_Refrigerant)
        {
            // The (double) casts unbox an object, so each stored constant must be a boxed double;
            // a boxed int would throw InvalidCastException.
            values.Add(NameplateProperty.Refrigerant_Name, (string)Constants["Refrigerant-Name"]);

            double refPressureSuction_psig = (double)Constants["Refrigerant-MaximumPressureLowSide_psig"];
            values.Add(NameplateProperty.Refrigerant_MaximumPressureLowSide, refPressureSuction_psig);

            double refPressureDischarge_psig = (double)Constants["Refrigerant-MaximumPressureHighSide_psig"];
            values.Add(NameplateProperty.Refrigerant_MaximumPressureHighSide, refPressureDischarge_psig);
        }

        // Any one of these five water options is enough to add both the water pressure and
        // temperature limits.
        if (Fs.UnitOptions.Has_WaterCooledCond || Fs.UnitOptions.Has_ChilledWaterCoil || Fs.UnitOptions.Has_WatersideEconomizer || Fs.UnitOptions.Has_HotWaterHeat || Fs.UnitOptions.Has_HotWaterPreheat)
        {
            double maxPressure_psig = (double)Constants["Water-MaximumPressure_psig"];
            values.Add(NameplateProperty.Water_MaximumPressure, maxPressure_psig);

            double maxTemperature_F = (double)Constants["Water-MaximumTemperature_F"];
            values.Add(NameplateProperty.Water_MaximumTemperature, maxTemperature_F);
        }

        // Steam inlet pressure is added whenever the key exists, with no feature option check.
        if (Constants.TryGetValue("Steam-MaximumPressureInlet_psig", out object? steamMaxPressureInlet_psigObj))
        {
            double steamMaxPressureInlet_psig = (double)steamMaxPressureInlet_psigObj;
            values.Add(NameplateProperty.Steam_MaximumPressureInlet, steamMaxPressureInlet_psig);
        }

        if (Fs.UnitOptions.Has_GasHeat || Fs.UnitOptions.Has_DirectFirePreheat)
        {
            double minAmbientTemperature_F = (double)Constants["GasHeat-MinimumTemperatureAmbient_F"];
            values.Add(NameplateProperty.GasHeat_MinimumTemperatureAmbient, minAmbientTemperature_F);
        }

        // Needs both a supply fan and the constant; if either is missing the property is not
        // written.
        if (Fs.UnitOptions.Has_SAFan && Constants.TryGetValue("Unit-MaximumExternalStaticPressureTested_inwg", out object? maxExternalStatic_inwgObj))
        {
            double maxExternalStatic_inwg = (double)maxExternalStatic_inwgObj;
            values.Add(NameplateProperty.Unit_MaximumExternalStaticPressureTested, maxExternalStatic_inwg);
        }

        // Heat pump, heat or preheat selects the outlet-air limit, and the key is still optional
        // within that case.
        if (Fs.UnitOptions.Has_HeatPump || Fs.UnitOptions.Has_Heat || Fs.UnitOptions.Has_PreHeat)
        {
            if (Constants.TryGetValue("Unit-MaximumTemperatureOutletAir_F", out object? maxOutletTemperature_FObj))
            {
                double maxOutletTemperature_F = (double)maxOutletTemperature_FObj;
                values.Add(NameplateProperty.Unit_MaximumTemperatureOutletAir, maxOutletTemperature_F);
            }
        }
    }

    /// <summary>
    /// Adds every limit from the input without option checks; only the refrigerant name depends on
    /// a value.
    /// </summary>
    internal void AddConstantsFromInput(NameplateValues values)
    {
        if (Input.Refrigerant.Type != NameplateRefrigerantType.None)
        {
            // The name is "HFC-" plus the enum name, so type R454B becomes "HFC-R454B"; type None
            // adds no name but the pressure limits are still added.
            values.Add(NameplateProperty.Refrigerant_Name, $"HFC-{Input.Refrigerant.Type}");
        }
        values.Add(NameplateProperty.Refrigerant_MaximumPressureLowSide, Input.Refrigerant.MaximumPressureLowSide_psig);
        values.Add(NameplateProperty.Refrigerant_MaximumPressureHighSide, Input.Refrigerant.MaximumPressureHighSide_psig);
        values.Add(NameplateProperty.Water_MaximumPressure, Input.Water.MaximumPressure_psig);
        values.Add(NameplateProperty.Water_MaximumTemperature, Input.Water.MaximumTemperature_F);
        values.Add(NameplateProperty.GasHeat_MinimumTemperatureAmbient, Input.GasHeat.MinimumTemperatureAmbient_F);
        values.Add(NameplateProperty.Unit_MaximumExternalStaticPressureTested, Input.Unit.MaximumExternalStaticPressureTested_inwg);
        values.Add(NameplateProperty.Unit_MaximumTemperatureOutletAir, Input.Unit.MaximumTemperatureOutletAir_F);
    }

    /// <summary>
    /// Each of six sides is handled alike: blank values are skipped, a value found in
    /// ClearanceStringValues is stored as text, otherwise it is parsed as a number of inches.
    /// </summary>
    internal void AddClearancesFromData(NameplateValues values)
    {
        if (Data.Clearances is null)
        {
            return;
        }

        if (!string.IsNullOrWhiteSpace(Data.Clearances.Front_in))
        {
            // The keyword test runs before parsing; a value that is neither a keyword match nor a
            // number, such as "12 in", is dropped silently.
            if (ClearanceStringValues.Contains(Data.Clearances.Front_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceFront, Data.Clearances.Front_in);
            }
            else if (double.TryParse(Data.Clearances.Front_in, out double clearanceFront_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceFront, clearanceFront_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Data.Clearances.Back_in))
        {
            if (ClearanceStringValues.Contains(Data.Clearances.Back_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceBack, Data.Clearances.Back_in);
            }
            else if (double.TryParse(Data.Clearances.Back_in, out double clearanceBack_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceBack, clearanceBack_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Data.Clearances.Left_in))
        {
            if (ClearanceStringValues.Contains(Data.Clearances.Left_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceLeft, Data.Clearances.Left_in);
            }
            else if (double.TryParse(Data.Clearances.Left_in, out double clearanceLeft_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceLeft, clearanceLeft_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Data.Clearances.Right_in))
        {
            if (ClearanceStringValues.Contains(Data.Clearances.Right_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceRight, Data.Clearances.Right_in);
            }
            else if (double.TryParse(Data.Clearances.Right_in, out double clearanceRight_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceRight, clearanceRight_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Data.Clearances.Top_in))
        {
            if (ClearanceStringValues.Contains(Data.Clearances.Top_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceTop, Data.Clearances.Top_in);
            }
            else if (double.TryParse(Data.Clearances.Top_in, out double clearanceTop_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceTop, clearanceTop_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Data.Clearances.Bottom_in))
        {
            if (ClearanceStringValues.Contains(Data.Clearances.Bottom_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceBottom, Data.Clearances.Bottom_in);
            }
            else if (double.TryParse(Data.Clearances.Bottom_in, out double clearanceBottom_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceBottom, clearanceBottom_in);
            }
        }
    }

    internal void AddClearancesFromInput(NameplateValues values)
    {
        // The input path reverses the data path's order: a numeric value is stored as a double,
        // and any other non-blank text is stored as given, keyword or not.
        if (!string.IsNullOrWhiteSpace(Input.Unit.ClearanceFront_in))
        {
            if (double.TryParse(Input.Unit.ClearanceFront_in, out double clearanceFront_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceFront, clearanceFront_in);
            }
            else
            {
                values.Add(NameplateProperty.Unit_ClearanceFront, Input.Unit.ClearanceFront_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Input.Unit.ClearanceBack_in))
        {
            if (double.TryParse(Input.Unit.ClearanceBack_in, out double clearanceBack_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceBack, clearanceBack_in);
            }
            else
            {
                values.Add(NameplateProperty.Unit_ClearanceBack, Input.Unit.ClearanceBack_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Input.Unit.ClearanceLeft_in))
        {
            if (double.TryParse(Input.Unit.ClearanceLeft_in, out double clearanceLeft_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceLeft, clearanceLeft_in);
            }
            else
            {
                values.Add(NameplateProperty.Unit_ClearanceLeft, Input.Unit.ClearanceLeft_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Input.Unit.ClearanceRight_in))
        {
            if (double.TryParse(Input.Unit.ClearanceRight_in, out double clearanceRight_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceRight, clearanceRight_in);
            }
            else
            {
                values.Add(NameplateProperty.Unit_ClearanceRight, Input.Unit.ClearanceRight_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Input.Unit.ClearanceTop_in))
        {
            if (double.TryParse(Input.Unit.ClearanceTop_in, out double clearanceTop_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceTop, clearanceTop_in);
            }
            else
            {
                values.Add(NameplateProperty.Unit_ClearanceTop, Input.Unit.ClearanceTop_in);
            }
        }

        if (!string.IsNullOrWhiteSpace(Input.Unit.ClearanceBottom_in))
        {
            if (double.TryParse(Input.Unit.ClearanceBottom_in, out double clearanceBottom_in))
            {
                values.Add(NameplateProperty.Unit_ClearanceBottom, clearanceBottom_in);
            }
            else
            {
                values.Add(NameplateProperty.Unit_ClearanceBottom, Input.Unit.ClearanceBottom_in);
            }
        }
    }

    /// <summary>
    /// Without gas heat data no gas heat properties are added; the temperature rise step also
    /// requires gas heat data.
    /// </summary>
    internal void AddGasHeatFromData(NameplateValues values)
    {
        if (Data.GasHeat is null)
        {
            return;
        }

        // Type, inlet pressures, manifold pressure and heat in and out are copied as given, with
        // no range checks.
        values.Add(NameplateProperty.GasHeat_Type, Data.GasHeat.GasType);
        values.Add(NameplateProperty.GasHeat_MinimumPressureInlet, Data.GasHeat.MinimumPressureInlet_inwg);
        values.Add(NameplateProperty.GasHeat_MaximumPressureInlet, Data.GasHeat.MaximumPressureInlet_inwg);
        values.Add(NameplateProperty.GasHeat_PressureManifold, Data.GasHeat.ManifoldPressure_inwg);
        values.Add(NameplateProperty.GasHeat_HeatIn, Data.GasHeat.HeatIn_MBH);
        values.Add(NameplateProperty.GasHeat_HeatOut, Data.GasHeat.HeatOut_MBH);
    }

    internal void AddGasHeatFromInput(NameplateValues values)
    {
        // The input path adds gas heat properties unconditionally, even for units without gas
        // heat.
        values.Add(NameplateProperty.GasHeat_Type, Input.GasHeat.Type);
        values.Add(NameplateProperty.GasHeat_MinimumPressureInlet, Input.GasHeat.MinimumPressureInlet_inwg);
        values.Add(NameplateProperty.GasHeat_MaximumPressureInlet, Input.GasHeat.MaximumPressureInlet_inwg);
        values.Add(NameplateProperty.GasHeat_PressureManifold, Input.GasHeat.PressureManifold_inwg);
        values.Add(NameplateProperty.GasHeat_HeatIn, Input.GasHeat.HeatIn_MBH);
        values.Add(NameplateProperty.GasHeat_HeatOut, Input.GasHeat.HeatOut_MBH);
    }

    /// <summary>
    /// Computes a nominal rise from altitude, supply airflow and heat output, then adds it with a
    /// band of 15 below and 15 above; when any input is missing nothing is written.
    /// </summary>
    internal void AddGasHeatTemperatureRiseFromData(NameplateValues values)
    {
        void SetTemperatureRises(double tempRise_F)
        {
            if (!double.IsNaN(tempRise_F))
            {
                // The rise is limited before rounding, so the rounded value comes from the bounded
                // one.
                tempRise_F = NameplateHelper.BoundsCheckGasHeatTemperatureRise(tempRise_F);
                tempRise_F = NameplateHelper.RoundGasHeatTemperatureRise(tempRise_F);

                // Example: a rounded rise of 52 gives a minimum of 37 and a maximum of 37 + 30 =
                // 67, i.e. 52 ± 15.
                double minTempRise_F = tempRise_F - 15; // 15 delta_F is CSA tolerance for type II gas furnace
                double maxTempRise_F = minTempRise_F + 30; // 30 delta_F is tolerance range (±15 delta_F yields 30 delta_F)

                values.Add(NameplateProperty.GasHeat_TemperatureRise, tempRise_F);
                values.Add(NameplateProperty.GasHeat_MinimumTemperatureRise, minTempRise_F);
                values.Add(NameplateProperty.GasHeat_MaximumTemperatureRise, maxTempRise_F);
            }
        }

        double tempRise_F = double.NaN;
        // Both the unit details flag and the gas heat data must be present; otherwise the rise
        // stays NaN and SetTemperatureRises adds nothing.
        if (Details.HasGasHeat && Data.GasHeat is not null)
        {
            if (Data.UnitInformation.SupplyAirAirflow_CFM.HasValue)
            {
                tempRise_F = NameplateHelper.CalculateNominalGasHeatTemperatureRise(Data.UnitInformation.Altitude_ft, Data.UnitInformation.SupplyAirAirflow_CFM.Value, Data.GasHeat.HeatOut_MBH);
            }
        }

        // Called on every path so the NaN check in one place decides whether anything is written.
        SetTemperatureRises(tempRise_F);
    }

    internal void AddGasHeatTemperatureRiseFromInput(NameplateValues values)
    {
        // The input supplies rise, minimum and maximum directly; no bounding, rounding or ±15 band
        // is applied here.
        values.Add(NameplateProperty.GasHeat_TemperatureRise, Input.GasHeat.TemperatureRise_F);
        values.Add(NameplateProperty.GasHeat_MinimumTemperatureRise, Input.GasHeat.MinimumTemperatureRise_deltaF);
        values.Add(NameplateProperty.GasHeat_MaximumTemperatureRise, Input.GasHeat.MaximumTemperatureRise_deltaF);
    }

    internal void AddHeaterLimitFromData(NameplateValues values)
    {
        if (Data.HeaterLimit is null)
        {
            return;
        }

        // The maximum temperature setting comes from Limit2Temperature_F of the heater limit data.
        values.Add(NameplateProperty.Heat_MaximumTemperatureSetting, Data.HeaterLimit.Limit2Temperature_F);
    }

    internal void AddHeaterLimitFromInput(NameplateValues values)
    {
        values.Add(NameplateProperty.Heat_MaximumTemperatureSetting, Input.Heat.MaximumTemperatureSetting_F);
    }

    /// <summary>
    /// Both lamp properties are added only when UV lamp data exists.
    /// </summary>
    internal void AddUvLampFromData(NameplateValues values)
    {
        if (Data.UVLamp is null)
        {
            return;
        }

        values.Add(NameplateProperty.UVLamp_Wattage_W, Data.UVLamp.Wattage_W);
        values.Add(NameplateProperty.UVLamp_Voltage, Data.UVLamp.Voltage);
    }

    internal void AddUvLampFromInput(NameplateValues values)
    {
        values.Add(NameplateProperty.UVLamp_Wattage_W, Input.UvLamp.Wattage_W);
        values.Add(NameplateProperty.UVLamp_Voltage, Input.UvLamp.Voltage);
    }

    /// <summary>
    /// Adds the A2L block only for R454B with a known charge, then, independently, the simultaneous
    /// heating and cooling message when main heat is used as reheat.
    /// </summary>
    internal void AddSafetyInformationFromData(NameplateValues values)
    {
        if (HasR454B && !double.IsNaN(MaxCharge_oz))
        {
            // A fixed ceiling height value is added whenever the A2L block runs, whatever the
            // charge.
            values.Add(NameplateProperty.MinimumCeilingHeight, 7.217847769028872);

            // Room area is computed twice, once from the largest unadjusted charge and once from
            // the largest adjusted charge, and stored under separate properties.
            double minRoomArea_ft2 = NameplateHelper.CalculateMinimumRoomArea_ft2(MaxCharge_oz);
            values.Add(NameplateProperty.MinimumRoomArea, minRoomArea_ft2);

            minRoomArea_ft2 = NameplateHelper.CalculateMinimumRoomArea_ft2(MaxChargeAdjusted_oz);
            values.Add(NameplateProperty.MinimumRoomArea_AdjustedCharge, minRoomArea_ft2);

            // Circulation airflow values are left out for condensing-unit-only units; room area
            // and the message are still added.
            if (!Fs.UnitOptions.Has_CondensingUnitOnly)
            {
                double minCirculationAirflow_cfm = NameplateHelper.CalculateMinimumCirculationAirflow_cfm(MaxCharge_oz);
                values.Add(NameplateProperty.MinimumCirculationAirflow, minCirculationAirflow_cfm);

                minCirculationAirflow_cfm = NameplateHelper.CalculateMinimumCirculationAirflow_cfm(MaxChargeAdjusted_oz);
                values.Add(NameplateProperty.MinimumCirculationAirflow_AdjustedCharge, minCirculationAirflow_cfm);
            }

            string message = "The minimum floor area is based on the Lower Flammability Limit (LFL) and " +
                                 "calculated in accordance with UL60335-2-40 4th ed. (operating or storage). For " +
                                 "UL60335-2-40 3rd ed. double the airflow and minimum floor area listed.\n" +
                                 "The minimum airflow (Qmin) is the minimum allowable airflow for any " +
                                 "operating condition.";
            // The same A2L text is used in the input path.
            values.Add(NameplateProperty.SafetyMessageA2L, message);
        }

        // Depends only on the feature option, so it can appear without any refrigerant data.
        if (Fs.UnitOptions.Has_MainHeatAsReheat)
        {
            string message = "ASHRAE 90.1 does not permit this type of simultaneous heating and cooling. Verify that " +
                             "this system meets requirements outlined by ASHRAE 90.1 and all local codes and " +
                             "regulations.";
            values.Add(NameplateProperty.SafetyMessageSimultaneousHeatCool, message);
        }
    }

    /// <summary>
    /// Same rules as the data path, but only the unadjusted charge is used, so no adjusted room
    /// area or adjusted airflow is added.
    /// </summary>
    internal void AddSafetyInformationFromInput(NameplateValues values)
    {
        if (HasR454B && !double.IsNaN(MaxCharge_oz))
        {
            values.Add(NameplateProperty.MinimumCeilingHeight, 7.217847769028872);

            double minRoomArea_ft2 = NameplateHelper.CalculateMinimumRoomArea_ft2(MaxCharge_oz);
            values.Add(NameplateProperty.MinimumRoomArea, minRoomArea_ft2);

            if (!Fs.UnitOptions.Has_CondensingUnitOnly)
            {
                double minCirculationAirflow_cfm = NameplateHelper.CalculateMinimumCirculationAirflow_cfm(MaxCharge_oz);
                values.Add(NameplateProperty.MinimumCirculationAirflow, minCirculationAirflow_cfm);
            }

            string message = "The minimum floor area is based on the Lower Flammability Limit (LFL) and " +
                                 "calculated in accordance with UL60335-2-40 4th ed. (operating or storage). For " +
                                 "UL60335-2-40 3rd ed. double the airflow and minimum floor area listed.\n" +
                                 "The minimum airflow (Qmin) is the minimum allowable airflow for any " +
                                 "operating condition.";
            values.Add(NameplateProperty.SafetyMessageA2L, message);
        }

        if (Fs.UnitOptions.Has_MainHeatAsReheat)
        {
            string message = "ASHRAE 90.1 does not permit this type of simultaneous heating and cooling. Verify that " +
                             "this system meets requirements outlined by ASHRAE 90.1 and all local codes and " +
                             "regulations.";
            values.Add(NameplateProperty.SafetyMessageSimultaneousHeatCool, message);
        }
    }

    /// <summary>
    /// The listing model is added only when listing data exists.
    /// </summary>
    private void AddListingDataFromData(NameplateValues values)
    {
        if (Data.ListingData is null)
        {
            return;
        }

        values.Add(NameplateProperty.ListingModel, Data.ListingData.ListingModel);
    }

    private void AddListingDataFromInput(NameplateValues values)
    {
        // The input path adds the listing model without a null check.
        values.Add(NameplateProperty.ListingModel, Input.ListingModel);
    }

    /// <summary>
    /// Copies all eight circuits of unadjusted and adjusted charges, then oil charges and oil type,
    /// with no filtering of empty circuits.
    /// </summary>
    private void AddRefrigerationAndOilChargesFromData(NameplateValues values)
    {
        if (Data.RefrigerationCharges is null)
        {
            return;
        }

        RefrigerationChargeCircuits unadjustedCharge = Data.RefrigerationCharges.Unadjusted;
        RefrigerationChargeCircuits adjustedCharge = Data.RefrigerationCharges.Adjusted;

        values.Add(NameplateProperty.Refrigerant_ChargeC1, unadjustedCharge.ChargeC1_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC2, unadjustedCharge.ChargeC2_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC3, unadjustedCharge.ChargeC3_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC4, unadjustedCharge.ChargeC4_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC5, unadjustedCharge.ChargeC5_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC6, unadjustedCharge.ChargeC6_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC7, unadjustedCharge.ChargeC7_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC8, unadjustedCharge.ChargeC8_oz);

        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC1, adjustedCharge.ChargeC1_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC2, adjustedCharge.ChargeC2_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC3, adjustedCharge.ChargeC3_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC4, adjustedCharge.ChargeC4_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC5, adjustedCharge.ChargeC5_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC6, adjustedCharge.ChargeC6_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC7, adjustedCharge.ChargeC7_oz);
        values.Add(NameplateProperty.Refrigerant_AdjustedChargeC8, adjustedCharge.ChargeC8_oz);

        // Oil charges and oil type come only from the unadjusted circuits; the adjusted set's oil
        // fields are not read.
        values.Add(NameplateProperty.Refrigerant_OilChargeC1, unadjustedCharge.OilChargeC1_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC2, unadjustedCharge.OilChargeC2_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC3, unadjustedCharge.OilChargeC3_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC4, unadjustedCharge.OilChargeC4_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC5, unadjustedCharge.OilChargeC5_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC6, unadjustedCharge.OilChargeC6_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC7, unadjustedCharge.OilChargeC7_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC8, unadjustedCharge.OilChargeC8_oz);

        values.Add(NameplateProperty.Refrigerant_OilType, unadjustedCharge.OilType);
    }

    /// <summary>
    /// Copies eight refrigerant charges, eight oil charges and the oil type from the input; the
    /// input has no adjusted charge set.
    /// </summary>
    private void AddRefrigerationAndOilChargesFromInput(NameplateValues values)
    {
        values.Add(NameplateProperty.Refrigerant_ChargeC1, Input.Refrigerant.ChargeC1_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC2, Input.Refrigerant.ChargeC2_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC3, Input.Refrigerant.ChargeC3_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC4, Input.Refrigerant.ChargeC4_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC5, Input.Refrigerant.ChargeC5_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC6, Input.Refrigerant.ChargeC6_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC7, Input.Refrigerant.ChargeC7_oz);
        values.Add(NameplateProperty.Refrigerant_ChargeC8, Input.Refrigerant.ChargeC8_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC1, Input.Refrigerant.OilChargeC1_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC2, Input.Refrigerant.OilChargeC2_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC3, Input.Refrigerant.OilChargeC3_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC4, Input.Refrigerant.OilChargeC4_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC5, Input.Refrigerant.OilChargeC5_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC6, Input.Refrigerant.OilChargeC6_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC7, Input.Refrigerant.OilChargeC7_oz);
        values.Add(NameplateProperty.Refrigerant_OilChargeC8, Input.Refrigerant.OilChargeC8_oz);
        values.Add(NameplateProperty.Refrigerant_OilType, Input.Refrigerant.OilType);
    }

    /// <summary>
    /// SCCR current and maximum voltage are added only when SCCR data exists.
    /// </summary>
    internal void AddSccrFromData(NameplateValues values)
    {
        if (Data.SCCR is null)
        {
            return;
        }

        values.Add(NameplateProperty.SCCR_kA, Data.SCCR.SCCR_kA);
        values.Add(NameplateProperty.SCCR_Vmax, Data.SCCR.SCCR_Vmax);
    }

    internal void AddSccrFromInput(NameplateValues values)
    {
        // Input names differ from the property names: Amperage_kA fills SCCR_kA and Voltage fills
        // SCCR_Vmax.
        values.Add(NameplateProperty.SCCR_kA, Input.Sccr.Amperage_kA);
        values.Add(NameplateProperty.SCCR_Vmax, Input.Sccr.Voltage);
    }
}
