/*
 * Models a variable-speed compressor whose capacity, power and mass flow are thirty-coefficient
 * polynomials in saturated suction temperature, saturated discharge temperature and modulation
 * value. The constructor reads and validates the modulation limits from the definition, sets the
 * starting modulation and packs four thirty-entry coefficient lists, turning missing terms into
 * zero. CalculatePerformance checks the mode and runs the private calculation. That calculation
 * builds the inlet refrigerant points and evaluates the polynomials at the internally limited
 * modulation value when the compressor is on. It then builds the outlet points, writes the mass
 * flow into the inlet stream and derives the compression ratio.
 */
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using static QUANOTO.Platform.Domain.Constants;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Performance;

/// <summary>
/// Represents the performance model and configuration state for a compressor operating within the configured HVAC model.
/// </summary>
/// <remarks>CompressorThirtyTerm encapsulates the performance characteristics, design parameters, and operational
/// status of a compressor used in QUANOTO Platform. It inherits from Compressor and is intended to be served by the 
/// <see cref="PerformanceEngine"/> specifically. This class is typically instantiated and managed by higher-level 
/// components that provide a PerformanceConfiguration - such as the <see cref="PerformanceEngine"/>.</remarks>
internal class CompressorThirtyTerm : Compressor
{
    #region Properties - 30Term Compressors Specific
    /// <summary>
    /// Each list holds exactly thirty values, in the index order that CalculateCoefficientProperty
    /// reads. Capacity and power entries 0–9 come directly from the definition; every other entry
    /// in these lists is zero when the definition leaves it null.
    /// </summary>
    internal readonly List<double> CoefficientsCapacity_btuHOUR;
    internal readonly List<double> CoefficientsPower_W;
    internal readonly List<double> CoefficientsMassFlow_lbmHOUR;
    internal readonly List<double> CoefficientsAmperage_A;
    internal override bool IsVariableSpeed => true;
    #endregion

    #region Constructors
    internal CompressorThirtyTerm(
        CompressorDefinition data,
        PerformanceConfiguration config)
        : base(config)
    {
        // These defaults are set before LoadCommonProperties. IsStaged and IsModulating are
        // assigned again after that call, so their final values are false and true whatever it
        // does.
        IsStaged = false;
        StageNumberMaximum = 1;
        StageNumberMinimum = 1;
        StageNumberOperating = 1;
        IsModulating = true;
        IsOn = true;
        // Limits of 1.0 hold only until the definition's limits are read a few lines below.
        ModulationValueInitial = 1.0;
        ModulationValueMaximum = 1.0;
        ModulationValueMinimum = 1.0;
        MotorData = data.MotorData;
        Envelopes = data.Envelopes;
        SetModulationFraction(1);
        LoadCommonProperties(data);
        IsStaged = false;
        IsModulating = true;
        // Construction fails if either the maximum or the minimum modulation value is missing.
        if (!data.ModulationValueMaximum.HasValue || !data.ModulationValueMinimum.HasValue)
        {
            throw new Exception($"Cannot create 30-term compressor with unknown/invalid min/max modulation values ({data.ModulationValueMaximum}/{data.ModulationValueMinimum}).");
        }
        // The initial modulation value is the maximum.
        ModulationValueInitial = data.ModulationValueMaximum.Value;
        ModulationValueMaximum = data.ModulationValueMaximum.Value;
        ModulationValueMinimum = data.ModulationValueMinimum.Value;
        // Uses the definition's modulation value when it has one, and otherwise the maximum.
        SetModulationValue(data.ModulationValue ?? ModulationValueMaximum);

        // With entries 10–29 all zero, the polynomial reduces to c0 + c1·sst + c2·sdt + c3·sst² +
        // c4·sdt² + sst·sdt·(m²·(c5 + c6·sst + c7·sdt) + (c8 + c9·sst)·m).
        CoefficientsCapacity_btuHOUR = new List<double>()
        {
            data.C0,
            data.C1,
            data.C2,
            data.C3,
            data.C4,
            data.C5,
            data.C6,
            data.C7,
            data.C8,
            data.C9,
            data.C10 ?? 0,
            data.C11 ?? 0,
            data.C12 ?? 0,
            data.C13 ?? 0,
            data.C14 ?? 0,
            data.C15 ?? 0,
            data.C16 ?? 0,
            data.C17 ?? 0,
            data.C18 ?? 0,
            data.C19 ?? 0,
            data.C20 ?? 0,
            data.C21 ?? 0,
            data.C22 ?? 0,
            data.C23 ?? 0,
            data.C24 ?? 0,
            data.C25 ?? 0,
            data.C26 ?? 0,
            data.C27 ?? 0,
            data.C28 ?? 0,
            data.C29 ?? 0
        };

        CoefficientsPower_W = new List<double>()
        {
            data.P0,
            data.P1,
            data.P2,
            data.P3,
            data.P4,
            data.P5,
            data.P6,
            data.P7,
            data.P8,
            data.P9,
            data.P10 ?? 0,
            data.P11 ?? 0,
            data.P12 ?? 0,
            data.P13 ?? 0,
            data.P14 ?? 0,
            data.P15 ?? 0,
            data.P16 ?? 0,
            data.P17 ?? 0,
            data.P18 ?? 0,
            data.P19 ?? 0,
            data.P20 ?? 0,
            data.P21 ?? 0,
            data.P22 ?? 0,
            data.P23 ?? 0,
            data.P24 ?? 0,
            data.P25 ?? 0,
            data.P26 ?? 0,
            data.P27 ?? 0,
            data.P28 ?? 0,
            data.P29 ?? 0
        };

        // All thirty amperage entries are optional and default to zero.
        CoefficientsAmperage_A = new List<double>()
        {
            data.A0 ?? 0,
            data.A1 ?? 0,
            data.A2 ?? 0,
            data.A3 ?? 0,
            data.A4 ?? 0,
            data.A5 ?? 0,
            data.A6 ?? 0,
            data.A7 ?? 0,
            data.A8 ?? 0,
            data.A9 ?? 0,
            data.A10 ?? 0,
            data.A11 ?? 0,
            data.A12 ?? 0,
            data.A13 ?? 0,
            data.A14 ?? 0,
            data.A15 ?? 0,
            data.A16 ?? 0,
            data.A17 ?? 0,
            data.A18 ?? 0,
            data.A19 ?? 0,
            data.A20 ?? 0,
            data.A21 ?? 0,
            data.A22 ?? 0,
            data.A23 ?? 0,
            data.A24 ?? 0,
            data.A25 ?? 0,
            data.A26 ?? 0,
            data.A27 ?? 0,
            data.A28 ?? 0,
            data.A29 ?? 0
        };

        // All thirty mass-flow entries are optional and default to zero.
        CoefficientsMassFlow_lbmHOUR = new List<double>()
        {
            data.M0 ?? 0,
            data.M1 ?? 0,
            data.M2 ?? 0,
            data.M3 ?? 0,
            data.M4 ?? 0,
            data.M5 ?? 0,
            data.M6 ?? 0,
            data.M7 ?? 0,
            data.M8 ?? 0,
            data.M9 ?? 0,
            data.M10 ?? 0,
            data.M11 ?? 0,
            data.M12 ?? 0,
            data.M13 ?? 0,
            data.M14 ?? 0,
            data.M15 ?? 0,
            data.M16 ?? 0,
            data.M17 ?? 0,
            data.M18 ?? 0,
            data.M19 ?? 0,
            data.M20 ?? 0,
            data.M21 ?? 0,
            data.M22 ?? 0,
            data.M23 ?? 0,
            data.M24 ?? 0,
            data.M25 ?? 0,
            data.M26 ?? 0,
            data.M27 ?? 0,
            data.M28 ?? 0,
            data.M29 ?? 0
        };
    }
    #endregion

    #region Methods
    public override void CalculatePerformance(UnitOperationMode operatingMode)
    {
        OperatingMode = operatingMode;

        // HasFlag passes only when every bit of the requested mode is active, and a zero mode
        // always passes. OperatingMode is already set when the exception is thrown.
        if (!ActiveModesOfOperation.HasFlag(operatingMode))
        {
            throw new Exception(Error_InactiveCompressor);
        }

        CalculatePerformanceComponentOn();
    }

    /// <summary>
    /// Calculates the performance of the compressor and updates its operating parameters.
    /// </summary>
    /// <remarks>This method determines the current performance metrics of the compressor based on its 
    /// operating conditions and mode. If the compressor is not on, performance metrics such as capacity,  input power,
    /// and refrigerant mass flow are set to zero. Otherwise, it calculates  these metrics using polynomial formulas 
    /// and internal refrigeration stream properties. Additionally,  it updates the refrigeration stream points and 
    /// calculates the compression ratio.</remarks>
    private void CalculatePerformanceComponentOn()
    {
        // Shared internal sub-method for these calculations
        double CalculateInputPower_W()
        {
            // This local function reads ModulationValueOperatingInternalLimit when it is invoked,
            // not when it is created. Every call, including calls made through CheckAmpLimit,
            // therefore uses the limit as it is at that moment.
            return CalculateCoefficientProperty(CoefficientsPower_W, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
        }

        // The inlet points are rebuilt on every run, whether the compressor is on or off.
        Entering.RefrigerationStreamPoint = CalculateInletRefrigerantPoint();

        if (UseNewFluidEngine)
        {
            Entering.RefrigerationStreamPointNew = CalculateInletRefrigerantPointNew();
        }

        // The internal limit restarts at ModulationValueOperating on each run. Every polynomial
        // below is evaluated at this field, not at ModulationValueOperating.
        ModulationValueOperatingInternalLimit = ModulationValueOperating;

        if (IsOn)
        {
            // Runs before capacity, power and mass flow are calculated, so all three use the
            // internal limit as CheckAmpLimit leaves it.
            CheckAmpLimit(CalculateInputPower_W);
            Capacity_btuHOUR = CalculateCoefficientProperty(CoefficientsCapacity_btuHOUR, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
            // Corrects the polynomial capacity for the difference between the actual subcooling
            // and the rated subcooling.
            Capacity_btuHOUR = SubcoolingAdjustment(Capacity_btuHOUR, Subcool_dF, RatedSubcool_dF);
            InputPower_W = CalculateInputPower_W();

            var massFlow = CalculateCoefficientProperty(CoefficientsMassFlow_lbmHOUR, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);

            if (UseNewFluidEngine)
            {
                // The null-forgiving operator relies on the new inlet point having been set
                // earlier under the same UseNewFluidEngine condition. The correction compares that
                // inlet point against the rated superheat.
                massFlow *= CalculateMassFlowCorrection(Entering.RefrigerationStreamPointNew!, RatedSuperheat_dF);
            }
            else
            {
                massFlow *= CalculateMassFlowCorrection(Entering.RefrigerationStreamPoint, RatedSuperheat_dF);
            }

            MassFlow_lbmHOUR = massFlow;
            // Scales nominal displacement by modulation relative to the maximum. For example, a
            // nominal of 10, an internal limit of 60 and a maximum of 120 give 10·60/120 = 5.
            DisplacementOperating = DisplacementNominal * ModulationValueOperatingInternalLimit / ModulationValueMaximum;
            // Calculated last in the on branch, after capacity, power and mass flow are set.
            HeatOfRejection_btuHOUR = CalculateTotalHeatOfRejection();

        }
        else
        {
            // The off branch also zeros Current_A, which the on branch does not assign here.
            Capacity_btuHOUR = 0;
            InputPower_W = 0;
            Current_A = 0;
            MassFlow_lbmHOUR = 0;
            DisplacementOperating = 0;
            HeatOfRejection_btuHOUR = 0;
        }

        // The outlet point is built after the results are set, in both branches.
        Leaving.RefrigerationStreamPoint = CalculateOutletRefrigerantPoint();
        // Passes the final mass flow into the inlet stream, which is zero when the compressor is
        // off.
        Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.NoFlowInput, MassFlow_lbmHOUR);

        if (UseNewFluidEngine)
        {
            Leaving.RefrigerationStreamPointNew = CalculateOutletRefrigerantPointNew();
            Entering.RefrigerationStreamPointNew!.UpdateFlowRates(QUANOTO.Platform.Fluid.FluidStreamFlowInput.NoInput, MassFlow_lbmHOUR);
        }

        // Always taken from the legacy points, even when the new fluid engine is in use. An inlet
        // pressure of zero gives infinity or NaN in double arithmetic.
        CompressionRatio_fraction = Leaving.RefrigerationStreamPoint.Pressure / Entering.RefrigerationStreamPoint.Pressure;
    }

    public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
    {
        return ValidationService.PostComponentPerformanceValidateCompressor(this, dao, OperatingMode);
    }

    /// <summary>
    /// Evaluates a cubic in sst and sdt whose cross term sst·sdt, and several additional groups,
    /// are scaled by m and m². For example, with every coefficient zero except c0 = 1000 and c16 =
    /// 200, and m = 0.5, the result is 1000 + 200·0.5 = 1100. The list needs at least thirty
    /// entries, or indexing throws; any entries beyond index 29 are ignored.
    /// </summary>
    internal static double CalculateCoefficientProperty(List<double> coefficients, double sst_F, double sdt_F, double modulationValue)
    {
        var sst2_F = Math.Pow(sst_F, 2);
        var sst3_F = Math.Pow(sst_F, 3);
        var sdt2_F = Math.Pow(sdt_F, 2);
        var sdt3_F = Math.Pow(sdt_F, 3);
        var modulation2 = Math.Pow(modulationValue, 2);
        var coefResult = coefficients[0] +
            coefficients[1] * sst_F +
            coefficients[2] * sdt_F +
            coefficients[3] * sst2_F +
            coefficients[4] * sdt2_F +
            sst_F * sdt_F * (
                modulation2 * (coefficients[5] + coefficients[6] * sst_F + coefficients[7] * sdt_F) +
                (coefficients[8] + coefficients[9] * sst_F + coefficients[10] * sdt_F) * modulationValue +
                coefficients[11] + coefficients[12] * sst_F + coefficients[13] * sdt_F) +
            coefficients[14] * sst3_F +
            coefficients[15] * sdt3_F +
            (coefficients[16] +
             coefficients[17] * sst_F +
             coefficients[18] * sdt_F +
             coefficients[19] * sst2_F +
             coefficients[20] * sdt2_F +
             coefficients[21] * sst3_F +
             coefficients[22] * sdt3_F) * modulationValue +
            (coefficients[23] +
             coefficients[24] * sst_F +
             coefficients[25] * sdt_F +
             coefficients[26] * sst2_F +
             coefficients[27] * sdt2_F +
             coefficients[28] * sst3_F +
             coefficients[29] * sdt3_F) * modulation2;

        return coefResult;
    }
    #endregion
}
