#nullable enable

using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.DataAccess;

public sealed partial class PerformanceDAO
{
    //--------------
    // Table Queries

    // HeatExchangerChillerBarrel

    internal List<HeatExchangerChillerBarrel> GetHeatExchangerChillerBarrel(string model) => 
        Ctx.HeatExchangerChillerBarrel.Where(hx => hx.Model == model).ToList();


    // HeatExchangerCoaxial

    internal List<HeatExchangerCoaxial> GetHeatExchangerCoaxialByModel(string model) => 
        Ctx.HeatExchangerCoaxial.Where(hx => hx.Model == model).ToList();


    // HeatExchangerFinTubeCoil

    /// <summary>
    /// Used when the Model must return only 1 row.
    /// </summary>
    internal HeatExchangerFinTubeCoil GetHeatExchangerFinTubeCoil(FeatureString fs, string model)
    {
        // FirstOrDefault takes the first row when several share the model. Only a missing row is
        // reported; duplicates pass silently. Use GetHeatExchangerFinTubeCoilByModel when more
        // than one row is expected.
        var coil = Ctx.HeatExchangerFinTubeCoil.FirstOrDefault(hx => hx.Model == model);
        ExceptionService.CheckDataIsAny(
            coil, 
            GetErrorMessageModel(Model_None, "HeatExchangerFinTubeCoil", "Model", model), 
            fs, 
            PlatformExceptionCode.DataNoRecordsByModel);
        // The null-forgiving operator relies on CheckDataIsAny throwing when coil is null.
        return coil!;
    }

    /// <summary>
    /// Used when the Model may return more than 1 row.
    /// </summary>
    internal List<HeatExchangerFinTubeCoil> GetHeatExchangerFinTubeCoilByModel(string model) => 
        Ctx.HeatExchangerFinTubeCoil.Where(hx => hx.Model == model).ToList();


    // HeatExchangerFloodedBarrel
    internal List<HeatExchangerFloodedBarrel> GetHeatExchangerFloodedBarrel(string model) => 
        Ctx.HeatExchangerFloodedBarrel.Where(hx => hx.Model == model).ToList();


    // HeatExchangerMicrochannel
    internal List<HeatExchangerMicrochannelDefinition> GetHeatExchangerMicrochannel(string model) => 
        Ctx.HeatExchangerMicrochannel.Where(hx => hx.Model == model).ToList();


    // HeatExchangerResistance
    internal HeatExchangerResistance? GetHeatExchangerResistance(FeatureString fsAH, FeatureString? fsCU = null)
    {
        // Without a condensing unit only rows without a secondary type apply. SingleOrDefault then
        // returns null on zero rows and throws InvalidOperationException on two or more.
        List<HeatExchangerResistance> resultExact = GetResults(Ctx.HeatExchangerResistance, fsAH);
        if (fsCU == null)
            return resultExact.SingleOrDefault(r => string.IsNullOrEmpty(r.FsType2));
        // With a condensing unit, each row must also match the condensing unit's type and
        // secondary condition string. That narrows the candidates before the single-row rule
        // applies.
        string fsType = GetFsTypeString(fsCU);
        return resultExact
            .SingleOrDefault(r => r.FsType2 == fsType && fsCU.MeetsCondition(r.ConditionString2));
    }


    // HeatExchangerResistanceCorrection
    internal HeatExchangerResistanceCorrection? GetHeatExchangerResistanceCorrection(FeatureString fs)
    {
        // Rows here must carry a condition string that the feature string meets. Zero rows is
        // allowed and yields null.
        List<HeatExchangerResistanceCorrection> table = GetResultsRequiredConditionString(Ctx.HeatExchangerResistanceCorrection, fs);
        // Two or more matching rows raise DataRecordsTooManyByFs.
        ExceptionService.CheckDataIsSingleOrNull(table, string.Format(Fs_TooMany, "HeatExchangerResistanceCorrection", fs.FullFeatureString), fs, PlatformExceptionCode.DataRecordsTooManyByFs);
        return table.FirstOrDefault();
    }


    // HeaterSelectionMaster

    /// <summary>
    /// Returns all heaters, regardless of availability.
    /// </summary>
    private List<HeaterSelectionMaster> GetHeaterSelectionMastersPrivate(FeatureString fs, HeaterApplication application)
    {
        // Get everything with a matching voltage.
        List<HeaterSelectionMaster> master = GetResultsVoltage(
            Ctx.HeaterSelectionMaster.Where(h => h.ApplicationId == (int)application), 
            fs);

        // Auxiliary heat on Micro-Tech RN and RQ units require additional information to fill outputs properly.
        if (fs.FsType == FeatureStringType.PlatformFsUnit && "RN;RQ".Contains(fs.Gen))
        {
            // Every heater row gets the same staging matrices, looked up from the unit's A4
            // feature value.
            foreach (var item in master)
                item.AuxStagingMatrices = GetAllWithSameCompressorStaging(fs.FeatureByName("A4"));
        }

        // This flag decides whether HeaterDirectFire or Heater is filled. The sort below keys on
        // the same flag, so the null-forgiving dereferences hold only while both use one value.
        bool directFire = fs.UnitOptions.Has_DirectFirePreheat;
        // Get the IFC or IOB data for each unique model.
        foreach (HeaterSelectionMaster row in master)
        {
            if (directFire)
                row.HeaterDirectFire = GetHeaterDirectFire(fs, row.Model);
            else
                row.Heater = GetHeater(fs, row.Model);
        }

        // Ascending by input capacity, so the smallest heater comes first. The Where filters in
        // the callers keep this order.
        master = directFire 
            ? master.OrderBy(m => m.HeaterDirectFire!.MaxCapacityInput_MBH).ToList()
            : master.OrderBy(m => m.Heater!.Input).ToList();

        // The list includes unavailable heaters; callers filter on IsAvailable when needed.
        return master;
    }

    /// <summary>
    /// Returns all available heaters.
    /// </summary>
    internal List<HeaterSelectionMaster> GetHeaterSelectionMasters(FeatureString fs, HeaterApplication application)
    {
        // Get available heaters.
        return GetHeaterSelectionMastersPrivate(fs, application)
            .Where(m => m.IsAvailable)
            .ToList();
    }

    /// <summary>
    /// Returns heaters of a certain type, like "FilterProtectionHeat" or "Summer/WinterCoolingHeat".
    /// </summary>
    internal List<HeaterSelectionMaster> GetHeaterSpecificSelectionMaster(
        FeatureString fs, 
        HeaterApplication application, 
        bool isMainHeater)
    {
        // Get available heaters.
        List<HeaterSelectionMaster> specificHeaters = GetHeaterSelectionMastersPrivate(fs, application);

        // For a main heater, an empty feature code means no constraint for that slot. Otherwise
        // the feature value must equal the unit's value exactly. Rows marked auxiliary-only are
        // always dropped.
        if (isMainHeater)
        {
            specificHeaters = specificHeaters.Where
                    (h => (string.IsNullOrEmpty(h.FeatureCode1) || h.FeatureValue1 == fs.FeatureByName(h.FeatureCode1))
                       && (string.IsNullOrEmpty(h.FeatureCode2) || h.FeatureValue2 == fs.FeatureByName(h.FeatureCode2))
                       && (string.IsNullOrEmpty(h.FeatureCode3) || h.FeatureValue3 == fs.FeatureByName(h.FeatureCode3))
                       && (string.IsNullOrEmpty(h.FeatureCodeHeatStage) || h.FeatureValueHeatStage == fs.FeatureByName(h.FeatureCodeHeatStage))
                       && !h.IsAuxiliaryHeaterOnly)
                    .ToList();
        }
        else
        {
            // For an auxiliary heater, the unit's feature value only has to appear as a
            // case-insensitive substring of the row's value. One row can therefore list several
            // accepted values. Rows with neither auxiliary feature never match.
            specificHeaters = specificHeaters.Where
                    (
                        h =>
                        {
                            if (h.HasFeatureAuxiliaryHeat1 && h.HasFeatureAuxiliaryHeat2)
                                return h.FeatureValueAuxiliaryHeat1.Contains(fs.FeatureByName(h.FeatureCodeAuxiliaryHeat1), StringComparison.InvariantCultureIgnoreCase) && 
                                       h.FeatureValueAuxiliaryHeat2.Contains(fs.FeatureByName(h.FeatureCodeAuxiliaryHeat2), StringComparison.InvariantCultureIgnoreCase);
                            else if (h.HasFeatureAuxiliaryHeat1)
                                return h.FeatureValueAuxiliaryHeat1.Contains(fs.FeatureByName(h.FeatureCodeAuxiliaryHeat1), StringComparison.InvariantCultureIgnoreCase);
                            else if (h.HasFeatureAuxiliaryHeat2)
                                return h.FeatureValueAuxiliaryHeat2.Contains(fs.FeatureByName(h.FeatureCodeAuxiliaryHeat2), StringComparison.InvariantCultureIgnoreCase);
                            else
                                return false;
                        }
                    )
                    .ToList();
        }

        // The heater details are looked up again per row, using the same direct-fire flag as the
        // private method.
        foreach (HeaterSelectionMaster row in specificHeaters)
        {
            if (fs.UnitOptions.Has_DirectFirePreheat)
                row.HeaterDirectFire = GetHeaterDirectFire(fs, row.Model);
            else
                row.Heater = GetHeater(fs, row.Model);
        }

        return specificHeaters;
    }


    // HeatingCoilSelectionMaster
    internal HeatingCoilSelectionMaster GetHeatingCoilSelectionMaster(FeatureString fs, HeaterApplication application, HeatingCoilType type)
    {
        // Get the text for exception messaging.
        string coilType = type == HeatingCoilType.Steam ? "steam" : "hot water";
        // Only Preheat reads "preheating" in messages; every other application reads "heating".
        string heaterType = application == HeaterApplication.Preheat ? "preheating" : "heating";
        const string tableName = nameof(HeatingCoilSelectionMaster);

        // Get all CoilSelectionMaster rows that have the correct ApplicationId.
        // The enum Preheat=2 and Reheat=3 (and whatever else) align with the value in the data, so just use cast it.
        List<HeatingCoilSelectionMaster> coils = GetResults(
            Ctx.HeatingCoilSelectionMaster.Where(h => h.ApplicationId == (int)application), 
            fs);
        // Throws on both zero and multiple rows, so First below always has exactly one row to
        // take.
        ExceptionService.CheckDataIsSingle(
            coils,
            $"No {tableName} records found for {coilType} {heaterType} coil module.",
            $"Too many {tableName} records found for {coilType} {heaterType} coil module.",
            fs,
            PlatformExceptionCode.DataHeatingCoilSelectionTooMany);

        // There can only be one of these, so just return the first.
        HeatingCoilSelectionMaster data = coils.First();
        // The fin-tube lookup throws if no coil record exists for this model.
        data.Data = new(data.Model)
        {
            FinTube = GetHeatExchangerFinTubeCoil(fs, data.Model),
        };
        return data;
    }


    // ListingData
    internal ListingData? GetListingData(FeatureString fsAH, FeatureString? fsCU = null)
    {
        // If a A/H and C/U are provided, look up by the C/U and verify the A/H against the secondary conditions.
        // If a condensing unit isn't provided, use the A/H and return the first row.
        FeatureString? fs2;
        FeatureString fs1;
        IQueryable<ListingData> query;
        string message;
        // Single feature string: only rows without a secondary type apply, matched against the air
        // handler.
        if (fsCU == null)
        {
            fs1 = fsAH;
            fs2 = null;
            query = Ctx.ListingData.Where(ld => ld.FsType2 == null);
            message = string.Format(Fs_TooMany, "ListingData", fsAH.FullFeatureString);
        }
        else
        {
            // Paired units: voltage matching runs on the condensing unit, and the air handler is
            // checked afterward as the secondary string.
            fs1 = fsCU;
            fs2 = fsAH;
            query = Ctx.ListingData.Where(ld => ld.FsType2 != null);
            message = $"Too many {"ListingData"} records found for {fsAH.FullFeatureString} and {fsCU.FullFeatureString}.";
        }

        List<ListingData> table = GetResultsVoltage(query, fs1);

        // If we've got a second feature string, verify its type and conditions match.
        if (fs2 != null)
        {   
            string fsType = GetFsTypeString(fs2);
            table = table.Where(
                    ld => fsType == ld.FsType2 && fs2.MeetsCondition(ld.ConditionString2)
                )
                .ToList();
        }

        // Zero rows is accepted; more than one throws DataListingDataTooMany.
        ExceptionService.CheckDataIsSingleOrNull(table, message, fsAH, fsCU, PlatformExceptionCode.DataListingDataTooMany);
        ListingData? ld = table.FirstOrDefault();
        // Never returns null. When nothing matches, callers get a placeholder flagged IsBlank.
        return ld ?? new ListingData { IsBlank = true };
    }


    // ModelChilledWater
    internal ModelChilledWater GetModelChilledWater(FeatureString fs)
    {
        List<ModelChilledWater> table = GetResults(Ctx.ModelChilledWater, fs);
        // Throws on zero or multiple rows, so a single row is guaranteed before First.
        ExceptionService.CheckDataIsSingle(table, string.Format(Fs_None, "ModelChilledWater", fs.FullFeatureString), string.Format(Fs_TooMany, "ModelChilledWater", fs.FullFeatureString), fs, PlatformExceptionCode.DataRecordsNotFoundByFs);
        ModelChilledWater mcw = table.First();
        // The fin-tube lookup throws when the model has no coil record.
        mcw.Data = new(mcw.Model)
        {
            FinTube = GetHeatExchangerFinTubeCoil(fs, mcw.Model),
        };
        return table.First();
    }


    // ModelDefaultInput
    internal List<ModelDefaultInput> GetModelDefaultInputs(FeatureString fs)
    {
        List<ModelDefaultInput> table = GetResults(Ctx.ModelDefaultInput, fs);
        // Throws unless exactly one row matched, so the returned list always holds one element.
        ExceptionService.CheckDataIsSingle(table, string.Format(Fs_None, "ModelDefaultInput", fs.FullFeatureString), string.Format(Fs_TooMany, "ModelDefaultInput", fs.FullFeatureString), fs, PlatformExceptionCode.DataModelDefaultInputNotFound);
        return table;
    }


    // ModelDX
    /// <summary>
    /// For DX Air Handlers CxC units and Condensing Units.
    /// </summary>
    /// <param name="fs">The FeatureString</param>
    /// <returns>The data from the ModelDX table.</returns>
    internal List<ModelDx> GetModelDx(FeatureString fs)
    {
        // Matching includes voltage. The digit and blank attributes are filled in place before
        // returning.
        List<ModelDx> table = GetResultsVoltage(Ctx.ModelDX, fs);
        UpdateModelDx(fs, null, table);
        return table;
    }

    /// <summary>
    /// For DX CxC units with two Feature Strings.
    /// </summary>
    /// <param name="fs1">The FeatureString of the air handler.</param>
    /// <param name="fs2">The FeatureString of the condensing unit.</param>
    /// <returns>The data from the Model DX tables.</returns>
    /// <exception cref="NullReferenceException">Thrown if fsAH is null</exception>
    /// <exception cref="PlatformException">Thrown if the Air Handler FeatureString is CxC, or if the Condensing Unit FeatureString isn't.</exception>
    /// <exception cref="DataExcessException">Thrown if the refrigeration system numbers are excessive or put together incorrectly.</exception>
    /// <exception cref="DataNullException">Thrown if the Air Handler does not have a matching Condensing Unit.</exception>
    internal List<ModelDx> GetModelDx(FeatureString? fs1, FeatureString? fs2)
    {
        // Verify the data.
        if (fs1 == null)
            throw new NullReferenceException("Missing the air handler feature string to look up data from ModelDX.");
        // A missing condensing unit falls back to the single-string lookup, so only the air
        // handler type checks below are skipped.
        if (fs2 == null)
            return GetModelDx(fs1);

        FeatureString fsAH = fs1, fsCU = fs2;
        // The argument order matters: the first string must be a DX air handler and the second a
        // condensing-unit-only string.
        if (!fsAH.UnitOptions.Has_DXAirHandler)
            throw new PlatformException($"Received non-DX air handler as `{"fsAH"}` ({fsAH.FullFeatureString})");
        if (!fsCU.UnitOptions.Has_CondensingUnitOnly)
            throw new PlatformException($"Received non-condensing unit as `{"fsCU"}` ({fsCU.FullFeatureString})");

        // Warm up the data from the Air Handler and Condensing Units.
        var dxAH = GetModelDxAirHandler(fsAH);
        var dxCU = GetModelDxCondensingUnit(fsCU);

        // The systems must be equal to combine them. E.g. 3 A/H systems must equal 3 C/U systems.
        List<ModelDx> data = [];
        // Counts are compared before pairing. For example, 2 air handler systems against 3
        // condensing unit systems throws here, with both system lists attached to the exception
        // for diagnosis.
        if (dxAH.Count != dxCU.Count)
        {
            var ahData = string.Join("\n", dxAH.Select(m => $"A/H ModelDx Desc: {ExceptionHelper.EscapeEngineeringTerm(m.Description)} (System #{m.SystemNumber})"));
            var cuData = string.Join("\n", dxCU.Select(m => $"C/U ModelDx Desc: {ExceptionHelper.EscapeEngineeringTerm(m.Description)} (System #{m.SystemNumber})"));
            DataExcessException e = new($"The number of air handler refrigeration systems ({dxAH.Count}) does not equal the number of condensing unit refrigeration systems ({dxCU.Count}).")
            {
                FeatureString = fsAH,
                FeatureStringCondensingUnit = fsCU,
                Information = ahData + cuData
            };
            throw e;
        }

        // Piece together the individual systems.
        // Each pairing must have the same system number.
        foreach (ModelDxAirHandler systemAh in dxAH)
        {
            // Find the matching CU system.
            ModelDxCondensingUnit? systemCu = dxCU.SingleOrDefault(m => m.SystemNumber == systemAh.SystemNumber);
            // SingleOrDefault throws InvalidOperationException if the condensing unit has two rows
            // with this system number. A missing number throws DataNullException with both lists.
            if (systemCu == null)
            {
                var ahData = string.Join("\n", dxAH.Select(m => $"A/H ModelDx Desc: {ExceptionHelper.EscapeEngineeringTerm(m.Description)} (System #{m.SystemNumber})"));
                var cuData = string.Join("\n", dxCU.Select(m => $"C/U ModelDx Desc: {ExceptionHelper.EscapeEngineeringTerm(m.Description)} (System #{m.SystemNumber})"));
                DataNullException e = new($"Could not find a matching condensing unit system number of {systemAh.SystemNumber}.")
                {
                    FeatureString = fsAH,
                    FeatureStringCondensingUnit = fsCU,
                    Information = ahData + cuData
                };
                throw e;
            }

            // Found a good pairing.
            var dx = new ModelDx()
            {
                // Main stuff.
                ConditionString = $"AH: {systemAh.ConditionString} |||||  CU: {systemCu.ConditionString}",
                FsType  = $"AH: {systemAh.FsType } |||||  CU: {systemCu.FsType }",
                Id = -1,

                // From AH/C/U.
                Description = systemAh.Description,
                IndoorHeatExchanger1Circuit = systemAh.IndoorHeatExchanger1Circuit,
                IndoorHeatExchanger1Code = systemAh.IndoorHeatExchanger1Code,
                IndoorHeatExchanger2Circuit = systemAh.IndoorHeatExchanger2Circuit,
                IndoorHeatExchanger2Code = systemAh.IndoorHeatExchanger2Code,
                IndoorHeatExchangerModel = systemAh.IndoorHeatExchangerModel,
                SystemNumber = systemAh.SystemNumber,

                // From C/U.
                CompressorModel = systemCu.CompressorModel,
                OutdoorDesuperheaterModel = systemCu.OutdoorDesuperheaterModel,
                OutdoorFanBankCode = systemCu.OutdoorFanBankCode,
                OutdoorFanBankModel = systemCu.OutdoorFanBankModel,
                OutdoorHeatExchangerCircuit = systemCu.OutdoorHeatExchangerCircuit,
                OutdoorHeatExchangerCode = systemCu.OutdoorHeatExchangerCode,
                OutdoorHeatExchangerModel = systemCu.OutdoorHeatExchangerModel,
                OutdoorHeatExchangerQuantity = systemCu.OutdoorHeatExchangerQuantity,
                SystemBalance = systemCu.SystemBalance,
                CompressorSpeed = systemCu.CompressorSpeed,
                CompressorStaging = systemCu.CompressorStaging,
            };
            // The combined rows follow the air handler order, which is ascending system number.
            // Each row takes its indoor fields from the air handler and its outdoor and compressor
            // fields from the condensing unit.
            data.Add(dx);
        }

        // Update the digit and blank attributes.
        UpdateModelDx(fsAH, fsCU, data);

        // And we're done.
        // - If the counts don't match, an exception is thrown.
        // - If one pairing doesn't match on systems, an exception is generated.
        // - If the counts match, and all the systems match, it's correct.
        return data;
    }

    /// <summary>
    /// The air handler rows are matched without voltage, unlike the condensing unit rows. Ordering
    /// by system number fixes the order of the combined output.
    /// </summary>
    internal List<ModelDxAirHandler> GetModelDxAirHandler(FeatureString fs)
    {
        return GetResults(
                Ctx.ModelDXAirHandler.OrderBy(m => m.SystemNumber),
                fs
               );
    }

    /// <summary>
    /// Condensing unit rows are matched including voltage and ordered by system number.
    /// </summary>
    internal List<ModelDxCondensingUnit> GetModelDxCondensingUnit(FeatureString fs)
    {
        return GetResultsVoltage(
                Ctx.ModelDXCondensingUnit.OrderBy(m => m.SystemNumber),
                fs
               );
    }
}
