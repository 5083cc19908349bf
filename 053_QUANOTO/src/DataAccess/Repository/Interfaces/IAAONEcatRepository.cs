using System.Data;
using Microsoft.Data.Sqlite;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Models.UnitData;
using QUANOTO.DataAccess.Models.Controls;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using Version = QUANOTO.Models.Ecat32Db.Version;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    /// <summary>
    /// The catalogue database's lookups, as SqlQUANOTOEcatRepository implements them.
    /// </summary>
    public interface IAAONEcatRepository : IRepository
    {
        List<Country> GetCountries();
        Dictionary<string, string> GetNationalAccountOptions(long naId, UnitTypeRec unitType);
        int GetIsSupportedAccessory(string partNbr);
        string GetSupportedUnitSize(string fsType, string gen);
        List<ScheduleGen> GetScheduleGen();
        List<State> GetStates();
        string? GetUFMatrixFeatureCode(UnitTypeRec unitType, string category, string component);
        Version GetDbVersionInfo();
        Dictionary<string, decimal> GetMaxVfdHpConditions(UnitTypeRec unitType);
        decimal GetFanHorsepower(UnitTypeRec unitType, string fanType, string sizeCode);
        Dictionary<string, decimal> GetFanPrices(UnitTypeRec unitType, string fanType);
        List<(string, string, decimal)> GetFanMotorPricing(UnitTypeRec unitType, string motorSizeCode, string fanType);
        decimal GetMinVFDHorsepower(UnitTypeRec unitType, decimal vfdReqHP);
        List<(string, decimal, decimal)> GetVFDPricing(UnitTypeRec unitType, decimal vfdMaxHP);
        List<VFDType> GetVFDType(string fsType);
        List<DataRow> GetFallbackOptions(string fsType, string gen);
        List<DataRow> GetWaterfallOptions(string fsType, string gen);
        DataTable GetFeatureMasterDataTable(string tableName, string gen);
        DataTable GetDbDataTable(SqliteCommand cmd);
        DataTable GetDbDataTable(string qry);
        DataTable GetDbDataTable(string qry, string tableName);
        DataTable GetFSMatrixTable(UnitTypeRec input);
        DataTable GetFSMatrixTable(UnitTypeRec input, string category);
        Dictionary<string, string> GetFeaturesRequirePerformance(string fsType, string gen);
        Dictionary<string, string> GetFeatureSelectionPrevention(string fsType, string gen);
        string GetFsCatOptCode(FsCatOptInput input);
        string GetFsCatOptCode(string fsType, string gen, long typeId);
        FsCatOptInput GetFsCatOptInput(string fsType, string gen, long typeId);
        FsCatOptInput GetFsCatOptInput(string fsType, string gen, string typeDesc);
        List<FsCategoryMap> GetFsCategoryMap();
        List<FsCategoryMap> GetFsCategoryMap(string gen, string fsType);
        int GetFsCategoryType(FsCatOptInput value);
        bool FeatureAffectsUnitLength(string fsType, string gen, string catCode);
        List<PriceModAdder> GetOptionPriceModifiersForCategory(FsCatOptInput input);
        List<ValueTuple<long, string, double>> GetPaintAdders(FsCatOptInput input);
        DataTable GetPaintAdderData(string fsType, string gen);
        List<string> GetSpaOptions(FsCatOptInput input);
        bool IsCategorySpa(FsCatOptInput input);
        bool IsSpaOption(FsCatOptInput input);
        string GetWarrantyCode(string fsType, string gen);
        FsCatOptInput GetWarrantyFsOptionInput(string fsType, string gen);
        double GetWarrantyMarkupPercent(FsCatOptInput input);
        bool IsCategoryWarranty(FsCatOptInput input);
        bool IsWarrantyOption(FsCatOptInput input);
        DBResult GetAirHandlers(SplitUnitType suType, bool includeInternal);
        DBResult GetSplitHotGasBypassSettings(string cuOption, string cuCode);
        List<SplitUnitOptionStatus> GetAirHandlerOptions(string gen);
        DBResult GetAirHandlerCondensers(long ahId, string cuGen, SplitUnitType suType, bool includeInternal);
        DBResult GetCondenserSizes(string gen, long ahId, SplitUnitType unitType, bool includeInternal);
        string? GetCondenserVoltageOptions(string? ahuGen, string? ahuSize, string cuGen, string cuSize);
        string? GetCondenserVoltageOptions(long pairingId);
        ValtalixAHUMatrix? GetControlAHMatrix(ControlDataInput cdi);
        ValtalixCUMatrix? GetControlCUMatrix(ControlDataInput cdi);
        long GetControlMatrixId(Valtalix wm);
        DBResult GetControlData(ControlDataInput cdi);
        Task<DataTable> GetControlDataAsync(ControlDataInput cdi);
        List<string> GetControlExceptionCatCode(string gen, string fsType);
        List<SplitCatCodeMap> GetSplitCatCodeMap();
        DBResult GetDefaultCondenserGenSize(SplitUnitType suType);
        string? GetDefaultSplitFS(string gen, string fsType, SplitUnitType suType, string? size = null);
        List<KeyValuePair<string, string>> GetDefaultNewSplitUnitFS(SplitUnitType suType);
        SplitCatCodeXRef? GetSplitCatCodeXref(SplitCatCodeXRef xref);
        string GetSplitCategoryRestrictions(string fsType, string gen);
        bool IsSplitCategoryRestricted(string fsType, string gen, string category);
        DataTable GetControlSequenceData(string gen);
        DataTable GetSpecData(string gen);
        List<UnitLineItemAdder> GetUnitLineItemAdders();
        List<UnitLineItemAdder> GetUnitLineItemAdders(UnitTypeRec input);
        DBResult GetDefaultFeatureString(string fsType, string gen);
        DBResult GetUnitFeatureStringDefaults(string fsType, string gen);
        DBResult GetHasNonDefaultFeatureString();
        DataTable GetQUANOTOControlsBoards(int seriesId);
        DataTable GetQUANOTOControlsBoards(string fsType, string gen);
        DataTable GetQUANOTOControlsConfigurations(int seriesId);
        DataTable GetQUANOTOControlsConfigurations(string fsType, string gen);
        DataTable GetQUANOTOControlsParts();
        DataTable GetQUANOTOControlsParts(int seriesId);
        DataTable GetQUANOTOControlsSeries(int id);
        DataTable GetQUANOTOControlsSeries(string? name = null);
        int GetQUANOTOControlsSeriesID(string name);
        DataTable GetQUANOTOControlsBoardsMk2();
        DataTable GetQUANOTOControlsChannelsMk2();
        DataTable GetQUANOTOControlsConfigurationsMk2();
        DataTable GetTerminalBlockConfig(string gen, string fsType);
        VccxSpas GetVccxSpa(string gen, string fsType, string spa);
        List<VccxSpas> GetVccxSpas(string gen, string fsType);
        DBResult GetAccessoryData(string category);
        DBResult GetAccessory(string partNbr);
        DBResult GetCategoryList();
        DBResult GetAccessoryDrawingId(string partNumber);
    }
}
