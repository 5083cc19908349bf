/*
 * Looks up engineering records for a unit through an EF Core context, selecting rows by a feature
 * string, a model name, a part number or a constant code. Most getters pass a query and the
 * feature string to a shared helper, then either return the whole list or use ExceptionService to
 * check for exactly one row or at most one row, attaching a message and a platform error code.
 * Constants and drawing method matrices are read through private loader methods rather than
 * straight from the context. The static collections are shared by every instance, and each has a
 * Lock object beside it.
 */
using Microsoft.EntityFrameworkCore;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using P = QUANOTO.Platform.Domain.Exceptions.PlatformExceptionCode;
using F = QUANOTO.FeatureStrings.FeatureString;
using FS = QUANOTO.FeatureStrings.FeatureStringType;
using System.Collections.Immutable;
using System.Collections.Frozen;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Exceptions;
using System.Linq.Expressions;

namespace QUANOTO.Platform.DataAccess;
public sealed partial class PerformanceDAO
{
    /// <summary>
    /// The context every getter in this class queries; it is set once by a constructor and never
    /// reassigned here.
    /// </summary>
    internal readonly PerformanceDbContext Ctx;

    /// <summary>
    /// These fields are static, so all instances share them whatever context they were built with.
    /// Each collection has its own Lock, except the pre and post validation lists, which share
    /// ValidationsLock.
    /// </summary>
    private static FrozenDictionary<ConstantName, double> Constants;
    private static readonly Lock ConstantsLock;
    private static ImmutableList<FanEnergyIndexDefinition> FanEnergyIndices;
    private static readonly Lock FanEnergyIndicesLock;
    private static ImmutableList<DrawingMethodMatrix> DrawingMethodMatrices;
    private static readonly Lock DrawingMethodMatricesLock;
    private static ImmutableList<ValidationDefinition> ValidationsPre;
    private static ImmutableList<ValidationDefinition> ValidationsPost;
    private static readonly Lock ValidationsLock;

    /// <summary>
    /// Index {0} takes a table name and {1} the full feature string; for example, Fs_None with
    /// "AirMixer" reads "No AirMixer records found for '&lt;feature string&gt;'."
    /// </summary>
    private const string Fs_None = "No {0} records found for '{1}'.";
    private const string Fs_TooMany = "Too many {0} records found for '{1}'.";
    /// <summary>
    /// Index {0} takes a table name, {1} a column name and {2} that column's value; these are
    /// filled through GetErrorMessageModel.
    /// </summary>
    private const string Model_None = "No {0} records found for {1} '{2}'.";
    private const string Model_TooMany = "Too many {0} records found for {1} '{2}'.";

    private static readonly FrozenDictionary<FS, string> FsTypes;
    private static readonly ImmutableList<Fs45AuxiliaryHeatStaging> Fs45AuxiliaryHeatStagings;
    private static readonly ImmutableList<FanPiezoMappingDefinition> FanPiezoMapping;
    private static readonly ImmutableList<SplitTonnageMapping> FeaturesToUpdate;

    /// <summary>
    /// Uses the supplied context for every query instead of building one.
    /// </summary>
    internal PerformanceDAO(PerformanceDbContext ctx)
    {
        Ctx = ctx;
    }

    /// <summary>
    /// Always binds to the production database type.
    /// </summary>
    public PerformanceDAO()
    {
        Ctx = PerformanceDbContext.CreateContext(PerformanceDbType.Production);
    }

    // Data Getters

    internal A2LSafetyRequirements? GetA2LSafetyRequirements(F fs) =>
        GetResultsRequiredConditionString(Ctx.A2LSafetyRequirements, fs)
            .SingleOrDefault();

    /// <summary>
    /// If several drawings share a part number, the first row the database returns is used, with no
    /// ordering applied; null when none match.
    /// </summary>
    internal AccessoryDrawing? GetAccessoryDrawing(string partNumber) =>
        Ctx.AccessoryDrawing.FirstOrDefault(d => d.PartNumber == partNumber);

    /// <summary>
    /// The rows are sorted by MinSelectionCFM, largest first, before the feature string filter, and
    /// the list comes back in that order.
    /// </summary>
    internal List<AirflowStation> GetAirflowStations(F fs) =>
        GetResultsRequiredConditionString(Ctx.AirflowStation.OrderByDescending(s => s.MinSelectionCFM), fs);

    internal AirMixerDefinition GetAirMixer(F fs)
    {
        // The helper's required-condition variant is used here; exactly one record is then
        // demanded.
        var data = GetResultsRequiredConditionString(Ctx.AirMixer, fs);
        ExceptionService.CheckDataIsSingle(data,
            string.Format(Fs_None, nameof(Ctx.AirMixer), fs.FullFeatureString),
            string.Format(Fs_TooMany, nameof(Ctx.AirMixer), fs.FullFeatureString),
            fs, P.NoOrMultipleAirMixerRecords);
        return data.First();
    }

    internal CabinetTemperatureLoss? GetCabinetTemperatureLoss(F fsAH, F? fsCU = null)
    {
        // Rows are first matched against the air handler feature string alone; the second feature
        // string narrows them further below.
        var data = GetResults(Ctx.CabinetTemperatureLoss, fsAH);

        if (fsCU != null)
        {
            var fsType = GetFsTypeString(fsCU);
            // When a second feature string is supplied, rows must also match its type name and its
            // second condition string. With no second feature string, only rows without a second
            // type apply.
            data = [.. data.Where(l => l.FsType2 == fsType && fsCU.MeetsCondition(l.ConditionString2))];
        }
        else
            data = [.. data.Where(l => string.IsNullOrEmpty(l.FsType2))];

        // SingleOrDefault gives null when no row is left and throws InvalidOperationException when
        // two or more are.
        return data.SingleOrDefault();
    }

    internal CertificateDefinition? GetCertificate(F fs, CertificateType type)
    {
        // The certificate type is filtered inside the database query before the feature string
        // matching. Zero rows is allowed and yields null.
        var data = GetResults(Ctx.Certificate.Where(d => d.Type == type), fs);
        ExceptionService.CheckDataIsSingleOrNull(data,
            string.Format(Fs_TooMany, nameof(Ctx.Certificate), fs.FullFeatureString),
            fs, P.MultipleCertificateRecords);
        return data.FirstOrDefault();
    }

    internal CondensateDrainConnection? GetCondensateDrainConnection(F fs)
    {
        var data = GetResultsRequiredConditionString(Ctx.CondensateDrainConnection, fs);
        ExceptionService.CheckDataIsSingleOrNull(data,
            string.Format(Fs_TooMany, nameof(CondensateDrainConnection), fs.FullFeatureString),
            fs, P.NoOrMultipleCondensateDrainConn);
        return data.SingleOrDefault();
    }

    internal CondenserBankFanDefinition GetCondenserBankFan(string model, F fsAH, F? fsCU = null)
    {
        // The condensing unit feature string wins when given, so it drives both the voltage match
        // and the motor lookup; otherwise the air handler's is used.
        var fs = fsCU ?? fsAH;
        var data = GetResultsVoltage(Ctx.CondenserBankFan.Where(d => d.Model == model), fs);
        ExceptionService.CheckDataIsSingle(data,
            GetErrorMessageModel(Model_None, nameof(Ctx.CondenserBankFan), nameof(CondenserBankFanDefinition.Model), model),
            GetErrorMessageModel(Model_TooMany, nameof(Ctx.CondenserBankFan), nameof(CondenserBankFanDefinition.Model), model),
            fs, P.CondenserBankFanDefinitionNoOrMultipleRecords);
        var condenserBankFan = data.First();

        // The fan curve, fan sound and motor are filled in only when OutdoorFanId has a value;
        // otherwise those properties stay as loaded.
        if (condenserBankFan.OutdoorFanId is int fan)
        {
            condenserBankFan.OutdoorFanData = GetFanCurveDataPoints(fan);
            condenserBankFan.OutdoorFanSound = GetFanSoundByFanName(condenserBankFan.OutdoorFan!.Name);
            condenserBankFan.OutdoorFanMotor = GetMotorDefinitionByMotorNameAndFs(condenserBankFan.OutdoorFanMotorModel, fs);
        }
        return condenserBankFan;
    }

    internal List<CondenserBankPressureDropDefinition> GetCondenserBankPressureDrop(F fs) =>
        GetResults(Ctx.CondenserBankPressureDrop, fs);

    internal List<ConnectionSizeRefrigerantPiping> GetConnectionSizeRefrigerantPiping(F fs) =>
        GetResults(Ctx.ConnectionSizeRefrigerantPiping, fs);

    internal double GetConstant(ConstantName code)
    {
        // Called first for its side effect, with its result ignored; the lookup below then reads
        // the static Constants field directly.
        GetConstantsPrivate();
        if (Constants.TryGetValue(code, out var val))
        {
            return val;
        }

        // A code missing from the dictionary ends in DataNullException, for example "No Constant
        // records found for Constant.Code 'X'."
        throw new DataNullException($"No {nameof(Constant)} records found for {nameof(Constant)}.{nameof(Constant.Code)} '{code}'.");
    }

    internal FrozenDictionary<ConstantName, double> GetConstants() => GetConstantsPrivate();

    /// <summary>
    /// Exactly one drawing master must match; the same single-record pattern repeats in the getters
    /// below for dual point power points, energy recovery and recirculating limits.
    /// </summary>
    internal DrawingMaster GetDrawingMaster(F fs)
    {
        var data = GetResults(Ctx.DrawingMaster, fs);
        ExceptionService.CheckDataIsSingle(data,
            string.Format(Fs_None, nameof(DrawingMaster), fs.FullFeatureString),
            string.Format(Fs_TooMany, nameof(DrawingMaster), fs.FullFeatureString),
            fs, P.NoOrMultipleDrawingMaster);
        return data.First();
    }

    /// <summary>
    /// Matrices come from GetDrawingMethodMatricesPrivate instead of Ctx, and FilterResults applies
    /// the feature string to them.
    /// </summary>
    internal List<DrawingMethodMatrix> GetDrawingMethodMatrices(F fs) =>
        FilterResults(GetDrawingMethodMatricesPrivate(), fs).ToList();

    internal DrawingMethod GetUnitDrawingMethod(F fs)
    {
        // Only matrix rows flagged Unit are considered, and exactly one must remain; the caller
        // gets just its Method.
        var data = FilterResults(GetDrawingMethodMatricesPrivate().Where(m => m.Unit), fs)
            .ToList();
        ExceptionService.CheckDataIsSingle(data,
            "Missing drawing method record.",
            "Multiple drawing method records found.",
            fs, P.NoOrMultipleUnitSpecificDrawingMethods);
        var drawingMethod = data.First();

        return drawingMethod.Method;
    }

    internal DrawingViewMaster? GetDrawingViewMaster(F fs)
    {
        var data = GetResultsRequiredConditionString(Ctx.DrawingViewMaster, fs);
        // Too many matches is reported, but no match returns null.
        ExceptionService.CheckDataIsSingleOrNull(data,
            string.Format(Fs_TooMany, nameof(DrawingViewMaster), fs.FullFeatureString),
            fs, P.NoOrMultipleDrawingViewMaster);
        return data.FirstOrDefault();
    }

    internal DualPointPowerPoints GetDualPointPowerPoints(F fs)
    {
        var data = GetResults(Ctx.DualPointPowerPoints, fs);
        ExceptionService.CheckDataIsSingle(data,
            string.Format(Fs_None, nameof(DualPointPowerPoints), fs.FullFeatureString),
            string.Format(Fs_TooMany, nameof(DualPointPowerPoints), fs.FullFeatureString),
            fs, P.NoOrMultipleDualPointPowerPoints);
        return data.First();
    }

    internal List<ElectricalAccessory> GetElectricalAccessories(F fs) =>
        GetResults(Ctx.ElectricalAccessory, fs);

    internal List<ElectricalAccessory> GetElectricalAccessories(F fs, ElectricalAccessoryType type) =>
        GetResults(Ctx.ElectricalAccessory.Where(a => a.Type == type), fs);

    internal List<ElectricalDisconnectMatrix> GetElectricalDisconnectMatrix(F fs) =>
        GetResultsVoltage(Ctx.ElectricalDisconnectMatrix, fs);

    internal EnergyRecoveryDefinition GetEnergyRecovery(F fs)
    {
        var data = GetResults(Ctx.EnergyRecovery, fs);
        ExceptionService.CheckDataIsSingle(data,
            string.Format(Fs_None, nameof(Ctx.EnergyRecovery), fs.FullFeatureString),
            string.Format(Fs_TooMany, nameof(Ctx.EnergyRecovery), fs.FullFeatureString),
            fs, P.NoOrMultipleEnergyRecoveryRecords);
        return data.First();
    }

    internal List<EnergyRecoveryBypassOption> GetEnergyRecoveryBypassOptions(F fs) =>
        GetResults(Ctx.EnergyRecoveryBypassOption, fs);

    internal List<FeatureStringConversion> GetFeatureStringConversion(F fs, FS outputFsType)
    {
        // Types are compared as strings: the input type comes from GetFsTypeString and the output
        // from the enum's name.
        var typeInput = GetFsTypeString(fs);
        var typeOutput = outputFsType.ToString();
        // The type and Gen tests run in the database; a row with a blank or whitespace condition
        // then applies to any feature string, while the rest must satisfy fs.MeetsCondition.
        return [.. Ctx.FeatureStringConversion
            .Where(c => c.FsTypeInput == typeInput && c.FsTypeOutput == typeOutput && c.Gen.Contains(fs.Gen))
            .ToList() // Switch to linq-to-object to support MeetsCondition
            .Where(c => string.IsNullOrWhiteSpace(c.ConditionString) || fs.MeetsCondition(c.ConditionString))];
    }

    internal List<FilterDefinition> GetFilters(F fs) => GetResults(Ctx.Filter, fs);

    internal FilterDefinition? GetFilter(F fs, AirFilterLocation location)
    {
        IQueryable<FilterDefinition> query;
        // Each filter location selects one boolean column; an unlisted location throws
        // NotImplementedException before any query runs.
        switch (location)
        {
            case AirFilterLocation.OutdoorAirFilter:
                query = Ctx.Filter.Where(f => f.IsOutsideAirFilter);
                break;
            case AirFilterLocation.OutdoorAirHeatWheelFilter:
                query = Ctx.Filter.Where(f => f.IsOutsideAirHeatWheelFilter);
                break;
            case AirFilterLocation.ExhaustAirHeatWheelFilter:
                query = Ctx.Filter.Where(f => f.IsExhaustAirHeatWheelFilter);
                break;
            case AirFilterLocation.CoilPreFilter:
                query = Ctx.Filter.Where(f => f.IsCoilPreFilter);
                break;
            case AirFilterLocation.CoilFilter:
                query = Ctx.Filter.Where(f => f.IsCoilFilter);
                break;
            case AirFilterLocation.FinalPreFilter:
                query = Ctx.Filter.Where(f => f.IsFinalPreFilter);
                break;
            case AirFilterLocation.FinalFilter:
                query = Ctx.Filter.Where(f => f.IsFinalFilter);
                break;
            default:
                throw new NotImplementedException($"Received unknown/invalid {nameof(AirFilterLocation)} ({location}).");
        }

        // No count check here: null when nothing matches, otherwise the first of the matching
        // rows.
        return GetResults(query, fs).ToList().FirstOrDefault();
    }

    internal List<HeaterAltitudeOptions> GetHeaterAltitudeOptions(F fs) =>
        GetResults(Ctx.HeaterAltitudeOption, fs);

    /// <summary>
    /// Filtering is by model only, with no feature string; an unknown model gives an empty list.
    /// </summary>
    internal List<HeaterDefinition> GetHeaters(string model) =>
        [.. Ctx.Heater.Where(h => h.Model == model)];

    internal HeaterDefinition GetHeater(F fs, string model)
    {
        // The feature string does not narrow this query; it is passed only to the error check, and
        // the model is escaped before it goes into the messages.
        var data = Ctx.Heater.Where(h => h.Model == model).ToList();
        ExceptionService.CheckDataIsSingle(data,
            $"Could not find heater definition for '{ExceptionHelper.EscapeEngineeringTerm(model)}'.",
            $"Found too many heater definitions for '{ExceptionHelper.EscapeEngineeringTerm(model)}'.",
            fs, P.HeaterGetValidHeaterOrHeaters);
        return data.First();
    }

    internal HeaterDirectFireRecirculatingLimits GetHeaterDirectFireRecirculatingLimits(F fs)
    {
        var data = GetResults(Ctx.HeaterDirectFireRecirculatingLimit, fs);
        ExceptionService.CheckDataIsSingle(data,
            string.Format(Fs_None, nameof(HeaterDirectFireRecirculatingLimits), fs.FullFeatureString),
            string.Format(Fs_TooMany, nameof(HeaterDirectFireRecirculatingLimits), fs.FullFeatureString),
            fs, P.NoOrMultipleDirectFireRecirculationLimits);
        return data.First();
    }

    internal HeaterDirectFireDefinition GetHeaterDirectFire(F fs, string model)
    {
        // As with GetHeater, only the model selects rows and the feature string serves error
        // reporting.
        var data = Ctx.HeaterDirectFire.Where(h => h.Model == model).ToList();
        ExceptionService.CheckDataIsSingle(data,
            GetErrorMessageModel(Model_None, nameof(Ctx.HeaterDirectFire), nameof(HeaterDirectFireDefinition.Model), model),
            GetErrorMessageModel(Model_TooMany, nameof(Ctx.HeaterDirectFire), nameof(HeaterDirectFireDefinition.Model), model),
            fs, P.DirectFireHeaterDataErrors1);
        return data.First();
    }

    /// <summary>
    /// Both brazed plate lookups return every row for the model, an empty list when none exist,
    /// with no count check.
    /// </summary>
    internal List<HeatExchangerBrazedPlateDefinition> GetHeatExchangerBrazedPlate(string model) =>
        [.. Ctx.HeatExchangerBrazedPlate.Where(hx => hx.Model == model)];

    internal List<HeatExchangerBrazedPlateE4CurveFit> GetHeatExchangerBrazedPlateE4CurveFitByModel(string model) =>
        [.. Ctx.HeatExchangerBrazedPlateE4CurveFit.Where(hx => hx.Model == model)];
}
