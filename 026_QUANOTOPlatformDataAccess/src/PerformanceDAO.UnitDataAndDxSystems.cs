/*
 * Data-access methods for unit drawings, dimensions, validations and DX systems. Each one reads a
 * table on Ctx and narrows it to the given feature string through GetResults, GetResultsVoltage or
 * FilterResults. Where a fixed count of rows is expected, the rows are passed to ExceptionService
 * with a message and a PlatformExceptionCode. Some results are then filled in with related data
 * from other lookups: condenser fan banks get fan curves, sound, motors and pressure drops, and DX
 * units get compressor and heat-exchanger data.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using Microsoft.EntityFrameworkCore;

namespace QUANOTO.Platform.DataAccess;
public sealed partial class PerformanceDAO
{
    // Retrieval Methods

    internal List<SoundAttenuatorDefinition> GetSoundAttenuators(FeatureString fs)
    {
        // The caller must pass a Rooftop2UnitFeatureString. Any other type leaves fs2 null, and
        // the F18B reads below then throw.
        Rooftop2UnitFeatureString fs2 = (fs as Rooftop2UnitFeatureString)!;
        // The four code sets overlap: H is in both supply and exhaust/relief, and J, N and P also
        // each appear in two sets. So one code can set two fan flags at once.
        bool supplyFans = "GHJK".Contains(fs2.F18B);
        bool returnFans = "MNPQ".Contains(fs2.F18B);
        bool exhaustFansRelief = "CHNT".Contains(fs2.F18B);
        bool exhaustFansReliefRec = "DJPU".Contains(fs2.F18B);
        // hasRecex is set by "M" and by either exhaust/relief set, so each combined flag pairs
        // that with one fan set.
        bool hasRecex = fs2.F18B == "M" || exhaustFansRelief || exhaustFansReliefRec;
        // Worked case: with F18B "J", supplyFans and exhaustFansReliefRec are true, so hasRecex,
        // has36in and hasRecex60in are true, and the result below becomes the 36 in record
        // followed by the 60 in record.
        bool has36in = hasRecex is true && supplyFans is true;
        bool has60in = hasRecex is true && returnFans is true;
        bool hasRecex36in = hasRecex is true && exhaustFansRelief is true;
        bool hasRecex60in = hasRecex is true && exhaustFansReliefRec is true;

        // One or two rows are accepted. When no combined flag is set, as for codes G, K or Q, the
        // fetched rows are returned unchanged.
        List<SoundAttenuatorDefinition> result = GetResults(Ctx.SoundAttenuator, fs);
        if (result.Count is 0)
            throw new DataNullException(fs, $"No SoundAttenuator records found for {fs.FullFeatureString}.");
        else if (result.Count > 2)
            throw new DataExcessException(fs, $"Too many SoundAttenuator records ({result.Count}) found for {fs.FullFeatureString}.");
        else if (has36in is true && hasRecex60in is true)
            result = [result.First(a => (int)a.Thickness_in is 36), result.First(a => (int)a.Thickness_in is 60)];
        else if (has60in is true && hasRecex36in is true)
            result = [result.First(a => (int)a.Thickness_in is 60), result.First(a => (int)a.Thickness_in is 36)];
        else if (has36in is true)
            result = [result.First(a => (int)a.Thickness_in is 36)];
        else if (has60in is true)
            result = [result.First(a => (int)a.Thickness_in is 60)];

        return result ?? [];
    }

    internal List<SplitPipingSchematic> GetSplitPipingSchematics(FeatureString fsAH, FeatureString fsCU, SplitSystemSuctionLineFlow flow)
    {
        // A null fsCU, or one that is not a CondensingUnitFeatureString, throws before any lookup.
        if (fsCU is not CondensingUnitFeatureString fscu)
            throw new NotImplementedException("Received null fsCU.");
        bool hp = fsCU.UnitOptions.Has_HeatPump;
        bool mhgr = fsCU.UnitOptions.Has_ModulatingHotGasReheat;
        bool hgb = fsCU.UnitOptions.Has_HGB;
        // Low-ambient control only counts on units without a heat pump.
        bool lac = !hp && fsCU.UnitOptions.Has_LowAmbient;

        // Every flow value other than Down maps to "Up".
        string direction = flow == SplitSystemSuctionLineFlow.Down ? "Down" : "Up";
        int dxCount = GetModelDxCount(fsAH, fsCU);
        // Schematics are loaded once for this heat-pump and direction pair, and the circuit flags
        // below are matched against this in-memory list.
        List<SplitPipingSchematic> schematics = [.. Ctx.SplitPipingSchematic.Where(s => s.HeatPump == hp && s.SuctionDirection == direction)];

        List<SplitPipingSchematic> results = new(2);
        SplitPipingSchematic? result1 = null;
        SplitPipingSchematic? result2 = null;

        if (dxCount is 1)
        {
            // A single-DX system needs one schematic matching all three flags. SingleOrDefault
            // throws if more than one matches.
            result1 = schematics.SingleOrDefault(s => s.LAC == lac && s.MHGR == mhgr && s.HGB == hgb);
        }
        else
        {
            // With two DX circuits, modulating hot gas reheat is applied only to the first
            // circuit. Hot gas bypass and low ambient are assigned per circuit by the feature
            // conditions.
            bool mhgr1 = mhgr;
            bool mhgr2 = false;

            bool hgb1 = hgb && fsCU.MeetsCondition("F3A-ABHJ");
            bool hgb2 = hgb && fsCU.MeetsCondition("F3A-BDJL");

            bool lac1 = lac && fsCU.MeetsCondition("F4-DEFGHJKL");
            bool lac2 = lac && fsCU.MeetsCondition("F4-HJKL");

            result1 = schematics.SingleOrDefault(s => s.LAC == lac1 && s.MHGR == mhgr1 && s.HGB == hgb1);
            result2 = schematics.SingleOrDefault(s => s.LAC == lac2 && s.MHGR == mhgr2 && s.HGB == hgb2);
        }

        // When both circuits resolve to the same drawing file, only one entry is returned. If the
        // first circuit finds nothing, the second is dropped as well and the list is empty.
        if (result1 is not null && result2 is not null)
        {
            results.Add(result1);
            if (result1.Filename != result2.Filename)
                results.Add(result2);
        }
        else if (result1 is not null)
            results.Add(result1);

        return results;
    }

    internal List<UnitBlockLayerMatrix> GetUnitBlockLayers(FeatureString fs)
    {
        return GetResults(Ctx.UnitBlockLayerMatrix, fs);
    }

    internal List<UnitBlockDefinition> GetUnitBlocks(FeatureString fs)
    {
        // Blocks and locations are joined on BlockType. A block with no location is left out, and
        // a block with several locations appears once for each. SetUnitBlockLocation builds each
        // joined item, and the items are sorted by location.
        List<UnitBlockDefinition> blocks = GetResults(Ctx.UnitBlock, fs);
        List<UnitBlockLocation> locations = GetResults(Ctx.UnitBlockLocation, fs);

        return [.. blocks.Join(locations,
            b => b.BlockType,
            l => l.BlockType,
            SetUnitBlockLocation)
            .OrderBy(b => b.UnitBlockLocation.Location)];
    }

    internal UnitCatalogDrawing? GetUnitCatalogDrawing(int id)
    {
        // SingleOrDefault throws if two drawings share the id. The filename overload below does
        // the same for a shared name.
        return Ctx.UnitCatalogDrawing.SingleOrDefault(d => d.Id == id);
    }

    internal UnitCatalogDrawing? GetUnitCatalogDrawing(string filename)
    {
        return Ctx.UnitCatalogDrawing.SingleOrDefault(d => d.FileName == filename);
    }

    internal UnitCatalogDrawing? GetUnitCatalogDrawing(FeatureString fs, DrawingTypes type)
    {
        // The drawing type is filtered before the feature-string match, and the first surviving
        // row is returned, or null.
        return GetResults(Ctx.UnitCatalogDrawing.Where(d => d.DrawingType == type), fs)
            .FirstOrDefault();
    }

    internal List<UnitCatalogDrawing> GetUnitCatalogDrawings(FeatureString fs, HashSet<DrawingTypes> types)
    {
        // The result is ordered by the DrawingTypes enum value, not by the order of the requested
        // set.
        return [.. GetResults(Ctx.UnitCatalogDrawing.Where(d => types.Contains(d.DrawingType)), fs)
            .OrderBy(d => d.DrawingType)];
    }

    internal UnitClearance? GetUnitClearance(FeatureString fs)
    {
        List<UnitClearance> result = GetResults(Ctx.UnitClearance, fs);
        // A clearance record is optional. The check is given only a too-many message and code
        // PE94, so an empty result returns null.
        ExceptionService.CheckDataIsSingleOrNull(result, string.Format(Fs_TooMany, nameof(UnitClearance), fs.FullFeatureString), fs, PlatformExceptionCode.PE94);

        return result.FirstOrDefault();
    }

    internal UnitDimension GetUnitDimensions(FeatureString fs)
    {
        List<UnitDimension> result = GetResults(Ctx.UnitDimension, fs);
        // Dimensions are required, so both a none message and a too-many message go to the check
        // under PE34. First throws on an empty list if the check lets it through.
        ExceptionService.CheckDataIsSingle(result, string.Format(Fs_None, nameof(UnitDimension), fs.FullFeatureString), string.Format(Fs_TooMany, nameof(UnitDimension), fs.FullFeatureString), fs, PlatformExceptionCode.PE34);

        return result.First();
    }

    internal List<ComplexUnitDrawingCoil> GetUnitDrawingCoil(FeatureString fs)
    {
        List<UnitDrawingCoil> coils = GetResults(Ctx.UnitDrawingCoil, fs);
        List<UnitDrawingCoilConnection> connections = GetResults(Ctx.UnitDrawingCoilConnection, fs);

        List<ComplexUnitDrawingCoil> complexCoils = new(coils.Count);
        foreach (UnitDrawingCoil coil in coils)
        {
            // Each coil is paired with the connection for its type. Coils without a connection are
            // skipped, and two connections for one type make SingleOrDefault throw.
            UnitDrawingCoilConnection? connection = connections.SingleOrDefault(c => c.CoilType == coil.Type);
            if (connection is not null)
                complexCoils.Add(new ComplexUnitDrawingCoil(coil, connection));
        }

        return complexCoils;
    }

    internal List<ValidationDefinition> GetValidation(FeatureString fs, ValidationStage stage, ValidationComponent component)
    {
        // Validations for the stage are narrowed by component first, then matched to the feature
        // string.
        return [.. FilterResults(GetValidationsPrivate(stage).Where(v => v.ComponentType == component), fs)];
    }

    internal ValidationDefinition? GetValidation(FeatureString fs, ValidationStage stage, ValidationComponent component, ValidationCode code)
    {
        // Adding the code filter should leave at most one row. More than one goes to the check
        // under PE66.
        List<ValidationDefinition> result = [.. FilterResults(GetValidationsPrivate(stage).Where(v => v.ComponentType == component).Where(v => v.Code == code), fs)];
        ExceptionService.CheckDataIsSingleOrNull(result, string.Format(Fs_TooMany, "Validation", fs.FullFeatureString), fs, PlatformExceptionCode.PE66);

        return result.FirstOrDefault();
    }

    internal List<ValidationDefinition> GetValidations(FeatureString fs, ValidationStage stage)
    {
        return [.. FilterResults(GetValidationsPrivate(stage), fs)];
    }

    internal VersionDefinition GetVersion()
    {
        // First throws if the Version table is empty.
        return Ctx.Version.First();
    }

    internal List<VfdDefinition> GetVfds(FeatureString fs)
    {
        return GetResultsVoltage(Ctx.VFD, fs);
    }

    internal List<WeightDefinition> GetWeights(FeatureString fs)
    {
        return GetResults(Ctx.Weight, fs);
    }

    internal SplitReheatValidationBypass? GetWhiteListSplitPair(FeatureString fsAH, FeatureString fsCU)
    {
        // Type strings must match exactly. Generation, box size and size are tested with Contains
        // against the stored pair fields.
        string fsType1 = GetFsTypeString(fsAH);
        string boxSize1 = fsAH.UnitDetails.BoxSize;
        string fsType2 = GetFsTypeString(fsCU);
        // The null-forgiving operator assumes the condensing unit always defines a SIZE feature.
        string size2 = fsCU.FeatureByName("SIZE")!;
        List<SplitReheatValidationBypass> result = [.. Ctx.WhiteListPair
            .Where(p=> p.FsType1 == fsType1 && p.Gen1.Contains(fsAH.Gen) && p.BoxSize1.Contains(boxSize1) &&
                   p.FsType2 == fsType2 && p.Gen2.Contains(fsCU.Gen) && p.Size2.Contains(size2))];
        ExceptionService.CheckDataIsSingleOrNull(result, $"Too many {typeof(SplitReheatValidationBypass).Name} records found for {fsAH.FullFeatureString} and {fsCU.FullFeatureString}.", fsAH, PlatformExceptionCode.PE27);

        return result.FirstOrDefault();
    }

    private CondenserBankFanDefinition? GetCondenserBankFanPrivate(FeatureString? fs1, FeatureString? fs2, string model)
    {
        // A blank model means no fan bank, so null is returned before any query.
        if (string.IsNullOrWhiteSpace(model))
            return null;
        // The second feature string is preferred. Only a call with both null would pass null on.
        FeatureString fs = fs2 ?? fs1!;

        List<CondenserBankFanDefinition> tempCB = GetResultsVoltage(Ctx.CondenserBankFan.Where(d => d.Model == model), fs);
        ExceptionService.CheckDataIsSingle(tempCB,
            GetErrorMessageModel(Model_None, "CondenserBankFan", nameof(CondenserBankFanDefinition.Model), model),
            GetErrorMessageModel(Model_TooMany, "CondenserBankFan", nameof(CondenserBankFanDefinition.Model), model),
            fs, PlatformExceptionCode.PE3);
        CondenserBankFanDefinition condBankFan = tempCB.First();

        // Fan curve, sound and motor data are loaded only when an outdoor fan id is set, and
        // OutdoorFan is then assumed to be present.
        if (condBankFan.OutdoorFanId is int id)
        {
            condBankFan.OutdoorFanData = GetFanCurveDataPoints(id);
            condBankFan.OutdoorFanSound = GetFanSoundByFanName(condBankFan.OutdoorFan!.Name);
            condBankFan.OutdoorFanMotor = GetMotorPrivate(fs, condBankFan.OutdoorFanMotorModel);
        }
        // Pressure-drop data is attached whether or not a fan id exists.
        condBankFan.PressureDropData = GetCondenserBankPressureDropPrivate(fs);

        return condBankFan;
    }

    private List<CondenserBankPressureDropDefinition> GetCondenserBankPressureDropPrivate(FeatureString? fs)
    {
        return GetResults(Ctx.CondenserBankPressureDrop, fs);
    }

    internal List<ModelDx> GetDxSystem(FeatureString fs1, FeatureString? fs2 = null)
    {
        // A second feature string selects the paired overload of GetModelDx.
        if (fs2 is not null)
            return GetModelDx(fs1, fs2);
        return GetModelDx(fs1);
    }

    internal List<ModelDxAirHandler> GetDxSystemAirHandler(FeatureString fs)
    {
        List<ModelDxAirHandler> result = GetModelDxAirHandler(fs);
        // At least one air-handler row is expected, with the message reported under PE39.
        ExceptionService.CheckDataIsAny(result, string.Format(Fs_None, "ModelDXAirHandler", fs.FullFeatureString), fs, PlatformExceptionCode.PE39);

        foreach (ModelDxAirHandler ah in result)
            ah.IndoorHeatExchangerData = GetHeatExchangerData_Indoor(fs, ah.IndoorHeatExchangerModel);

        return result;
    }

    internal List<ModelDxCondensingUnit> GetDxSystemCondensingUnit(FeatureString fs)
    {
        List<ModelDxCondensingUnit> result = GetModelDxCondensingUnit(fs);
        ExceptionService.CheckDataIsAny(result, string.Format(Fs_None, "ModelDXCondensingUnit", fs.FullFeatureString), fs, PlatformExceptionCode.PE39);

        foreach (ModelDxCondensingUnit cu in result)
        {
            // The compressor and outdoor heat exchanger are always loaded. The desuperheater and
            // fan bank below are loaded only when their model names are not blank.
            cu.CompressorData = GetCompressorData(fs, cu.CompressorModel);

            cu.OutdoorHeatExchangerData = GetHeatExchangerData_Outdoor(fs, cu.OutdoorHeatExchangerModel);

            if (!string.IsNullOrWhiteSpace(cu.OutdoorDesuperheaterModel))
                cu.OutdoorDesuperheaterData = GetHeatExchangerData_Outdoor(fs, cu.OutdoorDesuperheaterModel);

            if (!string.IsNullOrWhiteSpace(cu.OutdoorFanBankModel))
            {
                // The unit's feature string is passed as fs1 with a null fs2, so it is the one
                // used for lookups. The model was already checked as not blank, so the helper does
                // not return null here and the null-forgiving access holds.
                cu.OutdoorFanBank = GetCondenserBankFanPrivate(fs, null, cu.OutdoorFanBankModel);
                cu.OutdoorFanBank!.PressureDropData = GetCondenserBankPressureDropPrivate(fs);
            }
        }

        return result;
    }
}
