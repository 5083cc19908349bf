using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Platform.Drawing;
using QUANOTO.Unit.Services.Enums;
using QUANOTO.Unit.Services.Models;
using System;
using System.Collections.Generic;

namespace QUANOTO.Unit.Services.Interfaces;

/// <summary>
/// Creates units and reads defaults, pricing, matrices, dimensions and tags from the catalog data.
/// </summary>
public interface IUnitRepository {
    /// <summary>
    /// Each split unit is returned as a keyed pair, not a single unit.
    /// </summary>
    List<KeyValuePair<string, UnitBase>> CreateSplitUnits(SplitUnit unit);
    List<KeyValuePair<string, UnitBase>> CreateDefaultSplitUnits(SplitUnitType suType, int altitude, long natAcctId);
    /// <summary>
    /// Overloads accept a raw code, a parsed feature string, an order line or a unit kind.
    /// </summary>
    UnitBase CreateUnit(string fs, long natAcctId);
    UnitBase CreateUnit(FeatureString fs, long natAcctId);
    UnitBase CreateUnit(OrderDetail orderDetail, long natAcctId);
    UnitBase CreateUnit(UnitType unitType, long natAcctId);
    List<UnitFSDefault> GetUnitFSDefaults(UnitType unitType);

    /// <summary>
    /// This may return more then one result, for example (RNE, RN)
    /// </summary>
    /// <param name="fsType"></param>
    /// <param name="gen"></param>
    /// <returns></returns>
    List<UnitFSDefault> GetUnitFSDefaults(FeatureStringType fsType, string gen);
    /// <summary>
    /// Tells, for each unit kind, whether a custom feature string can be used.
    /// </summary>
    Dictionary<UnitType, bool> GetUnitCustomFSAvailable();
    List<Tuple<string, string, decimal>> GetSplitUnitPriceDetail(OrderDetail ahuDtl, OrderDetail cuDtl, long natAcctId);
    List<Tuple<string, string, decimal>> GetUnitPriceDetail(OrderDetail orderDetail, long natAcctId);
    /// <summary>
    /// Returns the list of matrix codes for a particular Feature String.
    /// </summary>
    /// <param name="category">If no category is passed in then all codes are returned</param>
    /// <returns></returns>
    IEnumerable<FeatureCodeMatrix> GetMatrixForFeatureString(FeatureString featureString, string category = null);
    /// <summary>
    /// Create a list of matrix component lists that are based on specific rules (this function handles an override for DX Coil)
    /// </summary>
    /// <param name="unit"></param>
    /// <param name="category"></param>
    /// <param name="component"></param>
    /// <param name="filter"></param>
    /// <returns></returns>
    List<string> GetUFMatrixComponentList(UnitBase unit, string category, string component, Dictionary<string, string> filter = null);
    UnitDimensions GetUnitDimensions(FeatureString fs);
    /// <summary>
    /// Returns a string together with the updated tag list for the new quantity; with no new prefix
    /// given, the current one is kept.
    /// </summary>
    Tuple<string, List<OrderDetailTag>> UpdateUnitTags(OrderDetail orderDetail, int newQuantity, string newPrefix = null);
    string CheckForTagPrefix(string tag);
    List<UnitLineItemAdder> GetUnitLineItemAdders(FeatureString fs);
    bool IsUnitSupported(FeatureString fs, string partNbr = null);
    /// <summary>
    /// Swaps the catalog source used by later calls.
    /// </summary>
    void SetEcatRepository(IAAONEcatRepository repo);
    void UpdateUnitCategoryPricing(UnitBase unit, UnitDimensions dimensions = null);
    /// <summary>
    /// Returns a flag for the outcome of updating the unit's dimensions.
    /// </summary>
    bool UpdateUnitDimensions(UnitBase unit);

}
