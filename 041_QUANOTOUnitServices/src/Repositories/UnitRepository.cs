/*
 * Builds and maintains configured unit objects for orders. It creates units from feature strings,
 * unit types, split-system records or stored order lines, and fills in dimensions, feature
 * categories and default operating conditions. It also reworks an order line's tags when its
 * quantity or tag prefix changes. Most lookups go through the catalog repository held in
 * _ecatRepo, which SetEcatRepository can replace at any time, while a feature-master repository is
 * fetched from RepositoryFactory each time one is needed. Pricing helpers rebuild a unit from its
 * order line and flatten options, fans, controls and special records into labeled rows; some
 * failures are logged through an optional logger instead of being thrown.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Unit.Services.Enums;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using QUANOTO.UnitControls;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Data;
using System.Runtime.InteropServices;
using Controls = QUANOTO.UnitControls.Controls;
namespace QUANOTO.Unit.Services.Repositories
{
    /// <summary>
    /// Shares _ecatRepo, _serviceProvider and _logger across all methods; no other state is kept
    /// between calls, so each method reads its inputs and the repository afresh.
    /// </summary>
    class UnitRepository : IUnitRepository
    {
        #region Members
        /// <summary>
        /// Catalog repository behind nearly every lookup here (default feature strings, matrices,
        /// codes, adders, support checks); replacing it through SetEcatRepository affects all later
        /// calls on this instance.
        /// </summary>
        IAAONEcatRepository _ecatRepo;
        protected IServiceProvider _serviceProvider;
        protected ILogger _logger;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field null, so a derived type using this constructor must set the
        /// repository (for example via SetEcatRepository) before calling members that read
        /// _ecatRepo.
        /// </summary>
        protected UnitRepository() {}
        public UnitRepository(IServiceProvider serviceProvider, IAAONEcatRepository ecatRepo)
        {
            _serviceProvider = serviceProvider;
            _ecatRepo = ecatRepo;
            // The logger is null when no provider is given or it has no ILoggerFactory; every log
            // call uses ?. so logging is simply skipped in that case.
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<UnitRepository>();
        }
        #endregion

        #region Functions
        #region Unit Creation
        /// <summary>
        /// Returns keyed pairs "ahu" then "cu"; on any failure the error is logged and whatever was
        /// already added is returned, so a caller can receive zero, one or two entries.
        /// </summary>
        public List<KeyValuePair<string, UnitBase>> CreateDefaultSplitUnits(SplitUnitType suType, int altitude, long natAcctId)
        {
            List<KeyValuePair<string, UnitBase>> returnUnits = new List<KeyValuePair<string, UnitBase>>();
            // The lookup must contain entries keyed "ahu" and "cu"; First throws when either is
            // missing, which lands in the catch below and yields an empty list.
            List<KeyValuePair<string, string>> dftFsVals = _ecatRepo.GetDefaultNewSplitUnitFS(suType);
            try
            {
                string airHandler = dftFsVals.First(kv => kv.Key == "ahu").Value;
                string condenser = dftFsVals.First(kv => kv.Key == "cu").Value;
                UnitBase ah = CreateUnit(FeatureString.CreateInstance(airHandler), natAcctId);
                ah.Altitude = altitude;
                // Altitude below 2000 maps to "Low" and 2000 or more to "High", so 1999 gives Low
                // and 2000 gives High; the same rule is applied to the condenser below and in
                // CreateSplitUnits.
                ah.FsValues.FsString.SetFeatureByName("Altitude", altitude < 2000 ? "Low" : "High");
                returnUnits.Add(new KeyValuePair<string, UnitBase>("ahu", ah));
                UnitBase cu = CreateUnit(FeatureString.CreateInstance(condenser), natAcctId);
                cu.Altitude = altitude;
                cu.FsValues.FsString.SetFeatureByName("Altitude", altitude < 2000 ? "Low" : "High");
                returnUnits.Add(new KeyValuePair<string, UnitBase>("cu", cu));
            }
            catch(Exception ex)
            {
                _logger?.LogError(ex, "[UnitServices]");
            }
            return returnUnits;
        }

        /// <summary>
        /// A SplitSysId of 0 means the split system has no stored record yet, so catalog defaults
        /// are built instead of using the record's air handler and condenser.
        /// </summary>
        public List<KeyValuePair<string, UnitBase>> CreateSplitUnits(SplitUnit splitUnit)
        {
            List<KeyValuePair<string, UnitBase>> returnUnits = new List<KeyValuePair<string, UnitBase>>();
            SplitUnitType suType = (SplitUnitType)splitUnit.SplitUnitDetail.SplitUnitTypeId;
            // Falls back to 0 when the scenario or its order header is missing, and that 0 is then
            // passed on to the category lookups.
            long natAcctId = splitUnit.JobScenario?.OrderHeader?.NationalID ?? 0;
            //Determine defaults need to be returned
            if (splitUnit.SplitUnitDetail.SplitSysId == 0)
                returnUnits = CreateDefaultSplitUnits(suType, splitUnit.Altitude, natAcctId);
            else
            {
                // Rebuilds each half from its stored order line, which sets dimensions, categories
                // and conditions from that line, then overrides altitude from the split record;
                // unlike the default path, failures here are not caught.
                UnitBase ah = CreateUnit(splitUnit.AirHandler, natAcctId);
                ah.Altitude = splitUnit.Altitude;
                ah.FsValues.FsString.SetFeatureByName("Altitude", splitUnit.Altitude < 2000 ? "Low" : "High");
                returnUnits.Add(new KeyValuePair<string, UnitBase>("ahu", ah));
                UnitBase cu = CreateUnit(splitUnit.Condenser, natAcctId);
                cu.Altitude = splitUnit.Altitude;
                cu.FsValues.FsString.SetFeatureByName("Altitude", splitUnit.Altitude < 2000 ? "Low" : "High");
                returnUnits.Add(new KeyValuePair<string, UnitBase>("cu", cu));

            }

            return returnUnits;
        }

        /// <summary>
        /// Convenience overload that parses the text first; whatever CreateInstance returns for
        /// unparsable text is passed straight on to the factory.
        /// </summary>
        public UnitBase CreateUnit(string fs, long natAcctId)
        {
            return CreateUnit(FeatureString.CreateInstance(fs), natAcctId);
        }

        /// <summary>
        /// Creates the concrete unit type for the feature string, then fills dimensions, feature
        /// categories and default operating conditions through SetUnitDefaults.
        /// </summary>
        public UnitBase CreateUnit(FeatureString fs, long natAcctId)
        {
            UnitBase returnValue = UnitFactory.CreateUnit(fs);
            SetUnitDefaults(returnValue, fs, natAcctId);
            return returnValue;
        }

        /// <summary>
        /// Picks the starting feature string in two steps: the catalog default for the unit's type
        /// and generation when the query succeeds (ResultCode 1) and returns non-empty text,
        /// otherwise the unit's own built-in default.
        /// </summary>
        public UnitBase CreateUnit(UnitType unitType, long natAcctId)
        {
            UnitBase returnValue = UnitFactory.CreateUnit(unitType);
            string defaultFs = null;
            Tuple<FeatureStringType, string> tGenDetail = UnitFactory.GetFsTypeAndGen(unitType);
            DBResult dbr = _ecatRepo.GetDefaultFeatureString(tGenDetail.Item1.ToString(), tGenDetail.Item2);
            if (dbr.ResultCode == 1)
            {
                defaultFs = (string)dbr.Result;
            }
            if (string.IsNullOrEmpty(defaultFs))
            {
                defaultFs = returnValue.GetDefaultFeatureString();
            }
            FeatureString fs = FeatureString.CreateInstance(defaultFs);
            // Stops here rather than passing a null feature string on to SetUnitDefaults, which
            // reads its dimensions and categories.
            if (fs == null)
                throw new Exception($"Unable to create FS instance for {defaultFs}");
            SetUnitDefaults(returnValue, fs, natAcctId);
            return returnValue;
        }

        /// <summary>
        /// Rebuilds a unit from a stored order line, returning null for a null line. It does not
        /// call SetUnitDefaults: categories come from the line's product description, and
        /// dimensions come from the line itself unless its length is 0.
        /// </summary>
        public UnitBase CreateUnit(OrderDetail orderDetail, long natAcctId)
        {
            UnitBase unit = null;
            if (orderDetail != null)
            {
                IFeatureMasterRepository fmRepo = RepositoryFactory.GetInstance().GetFeatureMasterRepository(_ecatRepo, _serviceProvider);
                FeatureString fs = FeatureString.CreateInstance(orderDetail.ProductDesc);
                unit = UnitFactory.CreateUnit(fs);
                FeatureStringInfo fsi = new FeatureStringInfo(fs, fmRepo.GetCategories(fs, natAcctId));
                unit.FsValues = FeatureStringValues.CreateFromFeatureStringInfo(fsi, fs.FullFeatureString);
                unit.ItemDescription = orderDetail.ProductDesc;
                unit.Id = orderDetail.Id;
                unit.ItemNo = orderDetail.Id;
                unit.JobId = orderDetail.JobID.ToLong();
                unit.ListPrice = orderDetail.ListPrice.ToDecimal();
                // Guid.Parse throws on a malformed GUID, so every stored line must carry a valid
                // OrderDetailGUID; the parent GUID below is parsed only when present and
                // non-empty.
                unit.OrderDetailGuid = Guid.Parse(orderDetail.OrderDetailGUID);
                unit.OrderQty = orderDetail.OrdQty.ToLong();
                if (orderDetail.ParentGUID?.Length > 0)
                    unit.ParentGuid = Guid.Parse(orderDetail.ParentGUID);
                unit.PipingPrice = orderDetail.PipingPrice.ToDecimal();
                unit.SpaPrice = orderDetail.SpecialPrice.ToDecimal();
                unit.SpecialInfo = orderDetail.SpecialInfo;
                unit.Tag = orderDetail.Tag;
                // A stored length of 0 is taken as "no dimensions saved", so all four values are
                // recomputed from the feature string; otherwise the four stored values are used as
                // they are, including BaseLength for the air tunnel.
                if (orderDetail.Unit_Length == 0)
                {
                    UnitDimensions dims = UnitDimensionsService.GetUnitDimensions(fs);
                    unit.AirTunnelLengthIn = dims.LengthAirTunnel_in;
                    unit.UnitHeight = dims.Height_in;
                    unit.UnitLength = dims.Length_in;
                    unit.UnitWidth = dims.Width_in;
                }
                else
                {
                    unit.AirTunnelLengthIn = orderDetail.BaseLength;
                    unit.UnitLength = orderDetail.Unit_Length;
                    unit.UnitHeight = orderDetail.Unit_Height;
                    unit.UnitWidth = orderDetail.Unit_Width;
                }
                unit.UnitShipDate = orderDetail.Unit_ShipDate.ToLong();
                // With no stored conditions the unit keeps whatever operating conditions the
                // factory gave it.
                if (!string.IsNullOrEmpty(orderDetail.OperatingConditions))
                {
                    PerformanceConfiguration performanceConfiguration = new();
                    // Defaults are assigned first so that, if the stored JSON fails to
                    // deserialize, the unit still holds a usable set after the error is logged.
                    unit.OperatingConditions = UnitManager.GetDefaultOperatingConditions(unit.FeatureString, performanceConfiguration);
                    try
                    {
                        unit.OperatingConditions = JsonConvert.DeserializeObject<List<OperatingCondition>>(orderDetail.OperatingConditions);
                        foreach (OperatingCondition operatingCondition in unit.OperatingConditions)
                        {
                            // Each missing airstream point is copied from the first heating
                            // condition in the list; the first one itself therefore keeps its
                            // nulls, and only later heating entries can gain values here.
                            if (operatingCondition.OperatingMode == UnitOperationMode.HeatingConfiguration)
                            {
                                if (operatingCondition.DesignAirStreamPoint == null)
                                {
                                    operatingCondition.DesignAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.HeatingConfiguration)?.DesignAirStreamPoint;
                                }
                                if (operatingCondition.MixedAirStreamPoint == null)
                                {
                                    operatingCondition.MixedAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.HeatingConfiguration)?.MixedAirStreamPoint;
                                }
                                if (operatingCondition.OutsideAirStreamPoint == null)
                                {
                                    operatingCondition.OutsideAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.HeatingConfiguration)?.OutsideAirStreamPoint;
                                }
                                if (operatingCondition.ReturnAirStreamPoint == null)
                                {
                                    operatingCondition.ReturnAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.HeatingConfiguration)?.ReturnAirStreamPoint;
                                }
                            }
                            // Same filling as the heating block above, but taken from the first
                            // economizer condition in the list.
                            if (operatingCondition.OperatingMode == UnitOperationMode.EconomizerConfiguration)
                            {
                                if (operatingCondition.DesignAirStreamPoint == null)
                                {
                                    operatingCondition.DesignAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.EconomizerConfiguration)?.DesignAirStreamPoint;
                                }
                                if (operatingCondition.MixedAirStreamPoint == null)
                                {
                                    operatingCondition.MixedAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.EconomizerConfiguration)?.MixedAirStreamPoint;
                                }
                                if (operatingCondition.OutsideAirStreamPoint == null)
                                {
                                    operatingCondition.OutsideAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.EconomizerConfiguration)?.OutsideAirStreamPoint;
                                }
                                if (operatingCondition.ReturnAirStreamPoint == null)
                                {
                                    operatingCondition.ReturnAirStreamPoint = unit.OperatingConditions.FirstOrDefault(c => c.OperatingMode == UnitOperationMode.EconomizerConfiguration)?.ReturnAirStreamPoint;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogError(ex, "[UnitRepository]");
                    }
                }
                unit.Altitude = orderDetail.Altitude.ToInt32();
                // Sums every special record's add/deduct amount and adds that total to each size
                // price of the matching special/paint options; for example records of 50 and -20
                // raise every affected price by 30.
                if(orderDetail.SpecialInfoRecs.Count > 0)
                {
                    decimal spaTotal = orderDetail.SpecialInfoRecs.Sum(si => si.AddDeduct).ToDecimal();
                    // Finds the category code for special paint options in this unit's type and
                    // generation, used to locate the category whose options get the total.
                    string spaCode = _ecatRepo.GetFsCatOptCode(unit.FeatureString.FsType.ToString(), unit.FeatureString.Gen, (int)OptionTypes.SpecialPaint);
                    // Only options whose condition string the feature string meets and that the
                    // catalog reports as special/paint options (GetIsSpaOption) are adjusted.
                    foreach(FeatureOption spaOpt in unit.FsInfo.FeatureCategories.FirstOrDefault(c => c.Code == spaCode).Options.Where(opt => unit.FeatureString.MeetsCondition(opt.ConditionString) && GetIsSpaOption(opt, fs, _ecatRepo)).ToList())
                    {
                        // Iterates over a copy of the keys so entries of PricesBySize can be
                        // changed inside the loop.
                        foreach(string size in spaOpt.PricesBySize.Keys.ToList())
                        {
                            // Prices equal to 88888 are left as they are; every other size price
                            // gets the total.
                            if (spaOpt.PricesBySize[size].CalculatedPrice != 88888)
                                spaOpt.PricesBySize[size].CalculatedPrice += spaTotal;
                        }
                    }
                }
            }
            return unit;
        }

        /// <summary>
        /// Thin pass-through so callers of this class, including UpdateUnitCategoryPricing, can
        /// read dimensions without using UnitDimensionsService directly.
        /// </summary>
        public UnitDimensions GetUnitDimensions(FeatureString fs)
        {
            return UnitDimensionsService.GetUnitDimensions(fs);
        }
        #endregion
        /// <summary>
        /// A tag without commas is returned unchanged. For a comma list the prefix is the first tag
        /// up to its last dash, with remaining dashes turned into underscores: "AB-1,AB-2" gives
        /// "AB", "X-Y-1,X-Y-2" gives "X_Y", and "1,2" gives an empty string.
        /// </summary>
        public string CheckForTagPrefix(string tag)
        {
            string prefix = string.Empty;
            string[] tagArr = tag.Split(',');
            if (tagArr.Length == 1)
                return tag;
            else
            {
                string firstTag = tagArr[0];
                if (firstTag.Contains('-'))
                {
                    int idx = firstTag.LastIndexOf('-');
                    prefix = firstTag.Substring(0, idx);
                }
            }
            return prefix.Replace('-', '_');
        }
        /// <summary>
        /// Returns the new combined tag text and the adjusted per-item tag records. Example: tag
        /// "AB-1,AB-2" with two records and new quantity 3 keeps both records undeleted, adds
        /// "AB-3", trims them to "1,2,3" and returns "AB-1,2,3".
        /// </summary>
        public Tuple<string, List<OrderDetailTag>> UpdateUnitTags(OrderDetail orderDetail, int newQuantity, string newPrefix = null)
        {
            // Works on copies so the caller's order line is untouched until it applies the
            // returned values.
            List<OrderDetailTag> newTags = orderDetail.OrderDetailTags != null ? orderDetail.OrderDetailTags.Copy() : new List<OrderDetailTag>();
            string newTag = orderDetail.Tag.Copy();

            string prefix = CheckForTagPrefix(newTag);
            // When a single-item line is expanded, its whole tag becomes the prefix for the
            // numbered tags.
            if (orderDetail.OrdQty == 1 && newQuantity > 1)
                prefix = orderDetail.Tag;
            // Without a new prefix the current one is kept, which also skips the renaming step
            // below.
            newPrefix ??= prefix;
            bool hasPrefix = !string.IsNullOrEmpty(prefix);
            // Growing: existing slots are undeleted and reused, and only indexes past the current
            // list get new tags; since adding raises Count, each missing index gets exactly one
            // record.
            if(newTags.Count < newQuantity)
            {
                for (int i = 0; i < newQuantity; i++)
                {
                    if(i < newTags.Count && newTags[i] != null)
                    {
                        newTags[i].IsDeleted = 0;
                        continue;
                    }
                    string tag;
                    // Numbering is 1-based by position, so the third slot gets "-3" whether it
                    // follows a prefix, the single old tag, or nothing.
                    if (hasPrefix) // Has prefix, tag could be the prefix or {Prefix}-{#}
                        tag = $"{prefix}-{i + 1}";
                    else if (!string.IsNullOrEmpty(newTag) && !newTag.Contains(','))
                        tag = $"{newTag}-{i + 1}";
                    else // Tag is empty
                        tag = $"{i + 1}";
                    newTags.Add(new OrderDetailTag()
                    {
                        OrderDetailTagGUID = Guid.NewGuid().ToString(),
                        OrderGUID = orderDetail.OrderGUID,
                        ItemNo = orderDetail.Id,
                        OrderDetailGUID = orderDetail.OrderDetailGUID,
                        Tag = tag,
                        IsDeleted = orderDetail.IsRecycled
                    });
                }
            }
            else if(newTags.Count > newQuantity)
            {
                // Shrinking: records at index newQuantity and beyond are marked deleted, not
                // removed, so the returned list still holds them for the caller to persist.
                foreach(OrderDetailTag dtlTag in newTags)
                {
                    int idx = newTags.IndexOf(dtlTag);
                    if(idx >= newQuantity)
                    {
                        dtlTag.IsDeleted = (int)DBTableState.Deleted;
                    }
                }
            }
            // Renaming swaps the old prefix for the new one in each tag, prepends the new prefix
            // when there was none, or strips surrounding dashes when the new prefix is empty.
            if(newPrefix != prefix)
            {
                foreach(OrderDetailTag detailTag in newTags)
                {
                    if(hasPrefix)
                        detailTag.Tag = detailTag.Tag.Replace(prefix, newPrefix);
                    else if(!string.IsNullOrEmpty(newPrefix))
                        detailTag.Tag = $"{newPrefix}-{detailTag.Tag}";
                    else
                        detailTag.Tag = detailTag.Tag.Trim('-');
                }
            }
            List<string> trimmedTags = new List<string>();
            foreach(OrderDetailTag detailTag in newTags)
            {
                // Everything after the first dash is kept, so "AB-3-X" gives "3-X". A prefix that
                // itself contains a dash would therefore yield the rest of the prefix as well.
                string trimmedTag = (hasPrefix && detailTag.Tag.Contains('-')) ? detailTag.Tag.Substring(detailTag.Tag.IndexOf('-') + 1) : detailTag.Tag;
                // Deleted records are left out of the joined tag text but stay in the returned
                // list.
                if (detailTag.IsDeleted == 0)
                    trimmedTags.Add(trimmedTag);
            }
            string updatedTags = string.Join(',', trimmedTags);
            // A quantity of 1 makes the combined tag the prefix itself, which for a single tag is
            // that whole tag.
            if (newQuantity == 1)
                newTag = prefix;
            else if (hasPrefix && newPrefix != prefix)
                newTag = !string.IsNullOrEmpty(newPrefix) ? newPrefix + newTag.Substring(prefix.Length) : updatedTags;
            else if (hasPrefix)
                newTag = prefix + "-" + updatedTags;
            else if (!hasPrefix && !string.IsNullOrEmpty(newPrefix))
                newTag = newPrefix + "-" + updatedTags;
            else if (!hasPrefix)
                newTag = updatedTags;

            return new Tuple<string, List<OrderDetailTag>>(newTag, newTags);
        }

        /// <summary>
        /// Virtual so a derived repository can decide differently; the base version returns false
        /// for a null option and otherwise asks the given repository with the option's category,
        /// value, generation and type under the "Specials &amp; Paint" description.
        /// </summary>
        protected virtual bool GetIsSpaOption(FeatureOption option, FeatureString fs, IAAONEcatRepository repo)
        {
            bool returnValue = false;
            if(option != null)
            {
                FsCatOptInput filter = new()
                {
                    CategoryCode = option.Category,
                    OptionValue = option.Option,
                    Gen = fs.Gen,
                    FsType = fs.FsType.ToString(),
                    Description = "Specials & Paint"
                };
                returnValue = repo.IsSpaOption(filter);
            }
            return returnValue;
        }
        /// <summary>
        /// Groups the catalog matrix rows for the unit's type and generation by feature code,
        /// keeping codes in first-seen order, and skips rows whose non-blank condition string the
        /// feature string does not meet.
        /// </summary>
        public IEnumerable<FeatureCodeMatrix> GetMatrixForFeatureString(FeatureString fs, string category = null)
        {
            List<FeatureCodeMatrix> fcm = new List<FeatureCodeMatrix>();
            foreach (DataRow fsMatrixRow in _ecatRepo.GetFSMatrixTable(new UnitTypeRec(fs.FsType.ToString(), fs.Gen), category).Rows)
            {
                string conditionString = fsMatrixRow["ConditionString"].ToString();
                // Only parse for matrix codes that have condition strings that pass, or have no condition string at all
                if (string.IsNullOrWhiteSpace(conditionString) || fs.MeetsCondition(conditionString))
                {
                    var code = fsMatrixRow["FeatureCode"].ToString();
                    FeatureValueMatrix fvm = new FeatureValueMatrix()
                    {
                        FeatureValue = fsMatrixRow["FeatureValue"].ToString()
                    };
                    // Components are stored as comma-separated name=value pairs, for example "A=1,
                    // B=2"; names and values are trimmed, and a piece without '=' has no second
                    // part to read.
                    foreach (string comp in fsMatrixRow["Components"].ToString().Split(','))
                    {
                        string[] compVals = comp.Split('=');
                        fvm.Components.Add(compVals[0].Trim(), compVals[1].Trim());
                    }
                    FeatureCodeMatrix fcmIdx = fcm.FirstOrDefault(m => m.FeatureCode == code);
                    if (fcmIdx == null)
                    {
                        fcmIdx = new FeatureCodeMatrix() { FeatureCode = code };
                        fcm.Add(fcmIdx);
                    }
                    fcmIdx.FeatureValues.Add(fvm);
                }

            }
            return fcm;
        }

        /// <summary>
        /// Returns the values of one component for the unit's matrix feature code, limited to
        /// currently valid options and the optional filter; an empty list comes back when the
        /// catalog has no feature code or the component is absent.
        /// </summary>
        public List<string> GetUFMatrixComponentList(UnitBase unit, string category, string component, Dictionary<string, string> filter = null)
        {
            List<string> returnValue = new List<string>();

            UnitTypeRec unitType = new UnitTypeRec(unit.FsType.ToString(), unit.FeatureString.Gen);
            string featureCode = _ecatRepo.GetUFMatrixFeatureCode(unitType, category, component);
            if (!string.IsNullOrEmpty(featureCode))
            {
                // First throws if the matrix has no entry for the catalog's feature code, for
                // example when every row for it failed its condition.
                FeatureCodeMatrix matrix = GetMatrixForFeatureString(unit.FeatureString).ToList().First(f => f.FeatureCode == featureCode);
                Dictionary<string, string> validOptions = FeatureStringValues.GetValidOptionsDescriptionDictionary(unit.FsValues, featureCode);
                // Feature values are narrowed to the valid options only when the counts differ;
                // equal counts are taken to mean the sets already match.
                if (matrix.FeatureValues.Count != validOptions.Count)
                {
                    matrix.FeatureValues = matrix.FeatureValues.Where(fv => validOptions.Keys.Contains(fv.FeatureValue)).ToList();
                }
                if (matrix.FeatureValues.Any())
                {
                    var components = matrix.GetMatrixComponents(filter);
                    if (components.ContainsKey(component))
                    {
                        returnValue = components[component];
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds one list with all air handler rows followed by all condenser rows. Each half is
        /// priced by rebuilding its unit through GetUnitPriceDetail, so the result has the same row
        /// layout twice.
        /// </summary>
        public List<Tuple<string, string, decimal>> GetSplitUnitPriceDetail(OrderDetail ahuDtl, OrderDetail cuDtl, long natAcctId)
        {
            List<Tuple<string, string, decimal>> ahuPriceDetail = GetUnitPriceDetail(ahuDtl, natAcctId);
            List<Tuple<string, string, decimal>> cuPriceDetail = GetUnitPriceDetail(cuDtl, natAcctId);
            List<Tuple<string, string, decimal>> splitPriceDetail = new List<Tuple<string, string, decimal>>(ahuPriceDetail.Count + cuPriceDetail.Count);
            // SetCount makes the list's count equal to the combined length so AsSpan covers every
            // slot; the slots start as null and are filled by the two copies.
            CollectionsMarshal.SetCount(splitPriceDetail, ahuPriceDetail.Count + cuPriceDetail.Count);
            Span<Tuple<string, string, decimal>> splSpan = CollectionsMarshal.AsSpan(splitPriceDetail);
            int pos = 0;

            Span<Tuple<string, string, decimal>> ahuSpan = CollectionsMarshal.AsSpan(ahuPriceDetail);
            // The air handler rows fill positions 0 to n-1 and pos then points at the first free
            // slot for the condenser rows; with 10 and 8 rows the condenser copy lands at 10
            // through 17.
            ahuSpan.CopyTo(splSpan.Slice(pos, ahuSpan.Length));
            pos += ahuSpan.Length;



            Span<Tuple<string, string, decimal>> cuSpan = CollectionsMarshal.AsSpan(cuPriceDetail);
            cuSpan.CopyTo(splSpan.Slice(pos, cuSpan.Length));
            pos += cuSpan.Length;

            return splitPriceDetail;
        }
        public List<UnitFSDefault> GetUnitFSDefaults(UnitType unitType)
        {
            Tuple<FeatureStringType, string> kvp = UnitFactory.GetFsTypeAndGen(unitType);
            return GetUnitFSDefaults(kvp.Item1, kvp.Item2);
        }

        /// <summary>
        /// Returns the catalog defaults with the entry titled "default" (any letter case) moved to
        /// the front. On a failed query the stored exception is rethrown; without one an empty list
        /// is returned.
        /// </summary>
        public List<UnitFSDefault> GetUnitFSDefaults(FeatureStringType fsType, string gen)
        {
            List<UnitFSDefault> returnResult = new List<UnitFSDefault>();
            var dbr = _ecatRepo.GetUnitFeatureStringDefaults(fsType.ToString(), gen);
            if (dbr.ResultCode == 1)
            {
                returnResult = dbr.Result as List<UnitFSDefault>;
                UnitFSDefault defFs = returnResult.FirstOrDefault(x => x.Title.ToLower().Equals("default"));
                if (defFs != null)
                {
                    returnResult.Remove(defFs);
                    returnResult.Insert(0, defFs);
                }
            }
            else
            {
                Exception ex = dbr.Result as Exception;
                if (ex != null)
                    throw ex;
            }
            return returnResult;
        }

        /// <summary>
        /// Reports, per unit type, whether the catalog has non-default feature strings. The query
        /// result is matched by type name, by generation text contained in the row's id list, and
        /// by the row's flag.
        /// </summary>
        public Dictionary<UnitType, bool> GetUnitCustomFSAvailable()
        {
            Dictionary<UnitType, bool> returnResult = new Dictionary<UnitType, bool>();
            string? fsType;
            string? gen;
            var dbr = _ecatRepo.GetHasNonDefaultFeatureString();
            // When the query fails the dictionary comes back empty, not filled with false values.
            if (dbr.ResultCode == 1)
            {
                // The list of tuples is Key-Value={FsType-Alt Gen Ids}, Value=bool for results of the sproc (list of FsTypes that have non-default FS's
                List<Tuple<string, string, bool>> hasNonDefaultFs = dbr.Result as List<Tuple<string, string, bool>>;
                foreach (UnitType unitType in Enum.GetValues(typeof(UnitType)))
                {
                    switch (unitType)
                    {
                        case UnitType.CFUnit:
                            fsType = FeatureStringType.CF.ToString();
                            gen = "CF";
                            // Contains is a substring test, so gen "CF" matches any id list that
                            // includes "CF" anywhere.
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.H3Unit:
                            fsType = FeatureStringType.R3.ToString();
                            gen = "H3";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.V3Unit:
                            fsType = FeatureStringType.R3.ToString();
                            gen = "V3";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        // These three types share one lookup under RLP with "RN", while RNUnit
                        // below looks under R3 with the same generation text.
                        case UnitType.RNAUnit:
                        case UnitType.RNEUnit:
                        case UnitType.RNHorizUnit:
                            fsType = FeatureStringType.RLP.ToString();
                            gen = "RN";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.RNUnit:
                            fsType = FeatureStringType.R3.ToString();
                            gen = "RN";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.RQUnit:
                            fsType = FeatureStringType.R3.ToString();
                            gen = "RQ";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.RZAUnit:
                            fsType = FeatureStringType.RLP.ToString();
                            gen = "RZ";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.SAUnit:
                            fsType = FeatureStringType.R3.ToString();
                            gen = "SA";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        case UnitType.SBUnit:
                            fsType = FeatureStringType.R3.ToString();
                            gen = "SB";
                            returnResult.Add(unitType, hasNonDefaultFs.Any(x => x.Item1 == fsType && x.Item2.Contains(gen) && x.Item3));
                            break;
                        // Split types always report false without consulting the query result.
                        case UnitType.SplitComfortUnit:
                        case UnitType.SplitDOASUnit:
                        case UnitType.SplitServerUnit:
                            returnResult.Add(unitType, false);
                            break;
                        // These types get no entry at all, so callers must check for the key
                        // rather than index the dictionary directly.
                        case UnitType.NotSet:
                        case UnitType.AccMisc:
                        case UnitType.CurbMisc:
                            break;
                        // Any other unit type is added as false.
                        default:
                            returnResult.Add(unitType, false);
                            break;
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Rows whose first item is "-" are section headers, and their decimal is a section number
        /// (0 Options, 1 Fans, 2 Controls, 3 Parts, 4 SPA, 5 Warranty), not a price. Every other
        /// row is a name, code or description, and price.
        /// </summary>
        public List<Tuple<string, string, decimal>> GetUnitPriceDetail(OrderDetail orderDetail, long natAcctId)
        {
            List<Tuple<string, string, decimal>> priceDetail = new List<Tuple<string, string, decimal>>();
            // Rebuilds the unit from the stored line, so option prices reflect the stored feature
            // string and its special adjustments.
            UnitBase unit = this.CreateUnit(orderDetail, natAcctId);
            string warrantyCode = _ecatRepo.GetWarrantyCode(unit.FsType.ToString(), unit.FeatureString.Gen);
            // The warranty category is left out of the option rows.
            List<KeyValuePair<string, FeatureOption>> opts = unit.FsValues.CategoryValues.Where(c => c.Key != warrantyCode).ToList();
            priceDetail.Add(new Tuple<string, string, decimal>("-", "Options", 0));
            foreach (KeyValuePair<string, FeatureOption> option in opts)
            {
                Tuple<string, string, decimal> line = new Tuple<string, string, decimal>(option.Key, option.Value.Option, option.Value.GetCurrentPrice(unit.FeatureString));
                priceDetail.Add(line);
            }
            priceDetail.Add(new Tuple<string, string, decimal>("-", "Fans", 1));
            // Each fan section gets a fan row and a motor row from the stored JSON, or "N/A" rows
            // priced 0 when nothing is stored, so the fan section always holds six rows.
            if (!string.IsNullOrEmpty(orderDetail.SupplyFanSPData))
            {
                SpFanData supplyFanData = JsonConvert.DeserializeObject<SpFanData>(orderDetail.SupplyFanSPData);
                string fanCode = supplyFanData.FanOutputData.FanCode;
                decimal fanPrice = supplyFanData.FanOutputData.FanPrice;
                priceDetail.Add(new Tuple<string, string, decimal>("Supply Fan", fanCode, fanPrice));
                fanCode = supplyFanData.FanOutputData.MotorCode;
                fanPrice = supplyFanData.FanOutputData.MotorPrice;
                priceDetail.Add(new Tuple<string, string, decimal>("Supply Motor", fanCode, fanPrice));
            }
            else
            {
                priceDetail.Add(new Tuple<string, string, decimal>("Supply Fan", "N/A", 0));
                priceDetail.Add(new Tuple<string, string, decimal>("Supply Motor", "N/A", 0));
            }
            if (!string.IsNullOrEmpty(orderDetail.ExhaustFanSPData))
            {
                SpFanData exhaustFanData = JsonConvert.DeserializeObject<SpFanData>(orderDetail.ExhaustFanSPData);
                string fanCode = exhaustFanData.FanOutputData.FanCode;
                decimal fanPrice = exhaustFanData.FanOutputData.FanPrice;
                priceDetail.Add(new Tuple<string, string, decimal>("Exhaust Fan", fanCode, fanPrice));
                fanCode = exhaustFanData.FanOutputData.MotorCode;
                fanPrice = exhaustFanData.FanOutputData.MotorPrice;
                priceDetail.Add(new Tuple<string, string, decimal>("Exhaust Motor", fanCode, fanPrice));
            }
            else
            {
                priceDetail.Add(new Tuple<string, string, decimal>("Exhaust Fan", "N/A", 0));
                priceDetail.Add(new Tuple<string, string, decimal>("Exhaust Motor", "N/A", 0));
            }
            if (!string.IsNullOrEmpty(orderDetail.ReturnFanSPData))
            {
                SpFanData returnFanData = JsonConvert.DeserializeObject<SpFanData>(orderDetail.ReturnFanSPData);
                string fanCode = returnFanData.FanOutputData.FanCode;
                decimal fanPrice = returnFanData.FanOutputData.FanPrice;
                priceDetail.Add(new Tuple<string, string, decimal>("Return Fan", fanCode, fanPrice));
                fanCode = returnFanData.FanOutputData.MotorCode;
                fanPrice = returnFanData.FanOutputData.MotorPrice;
                priceDetail.Add(new Tuple<string, string, decimal>("Return Motor", fanCode, fanPrice));
            }
            else
            {
                priceDetail.Add(new Tuple<string, string, decimal>("Return Fan", "N/A", 0));
                priceDetail.Add(new Tuple<string, string, decimal>("Return Motor", "N/A", 0));
            }
            priceDetail.Add(new Tuple<string, string, decimal>("-", "Controls", 2));
            // Only special records typed "Control" are passed to the controls service, by their
            // SBA value.
            List<string> controlSPAs = orderDetail.SpecialInfoRecs.Where(spa => spa.SpaType == "Control").ToList().Select(p => p.SBA).ToList();
            QUANOTO.UnitControls.Interfaces.IControlService controlSvc = ControlServiceFactory.GetInstance().GetControlService(unit.FeatureString, _ecatRepo);
            try
            {
                // The service is chosen from the unit's feature string. Each board part is
                // followed by its analog and binary input and output rows.
                Controls controls = controlSvc.GetControls(controlSPAs);
                priceDetail.Add(new Tuple<string, string, decimal>("Controls", "Base", controls.BasePackagePrice));
                priceDetail.Add(new Tuple<string, string, decimal>("Controls", "SPA", controls.SpaPrice));
                priceDetail.Add(new Tuple<string, string, decimal>("Controls", "Total", controls.TotalPrice));
                priceDetail.Add(new Tuple<string, string, decimal>("-", "Parts", 3));
                foreach (ControlsPart part in controls.Parts)
                {
                    priceDetail.Add(new Tuple<string, string, decimal>(part.PartNumber, part.PartDescription, part.Price));
                    // Also a board?  Add anlog/binary io connections as well
                    if (part is ControlsBoard board)
                    {
                        board.AnalogInputs.ForEach(i => priceDetail.Add(new Tuple<string, string, decimal>(i.PartNumber, i.PartDescription, i.Price)));
                        board.AnalogOutputs.ForEach(o => priceDetail.Add(new Tuple<string, string, decimal>(o.PartNumber, o.PartDescription, o.Price)));
                        board.BinaryInputs.ForEach(i => priceDetail.Add(new Tuple<string, string, decimal>(i.PartNumber, i.PartDescription, i.Price)));
                        board.BinaryOutputs.ForEach(o => priceDetail.Add(new Tuple<string, string, decimal>(o.PartNumber, o.PartDescription, o.Price)));
                    }
                }
            }
            catch(Exception ex)
            {
                // On any failure the three control rows carry -1 as a marker price and no Parts
                // header is written; part rows added before the failure stay in the list.
                _logger?.LogError(ex, "[GetUnitPriceDetail]");
                priceDetail.Add(new Tuple<string, string, decimal>("Controls", "Base", -1));
                priceDetail.Add(new Tuple<string, string, decimal>("Controls", "SPA", -1));
                priceDetail.Add(new Tuple<string, string, decimal>("Controls", "Total", -1));
            }
            priceDetail.Add(new Tuple<string, string, decimal>("-", "SPA", 4));
            // Lists every special record, whatever its type, with its add/deduct amount.
            orderDetail.SpecialInfoRecs.ForEach(rec => priceDetail.Add(new Tuple<string, string, decimal>(rec.SBA, rec.SpaType, rec.AddDeduct.ToDecimal())));
            // The warranty header is the last row and no warranty rows are added after it here.
            priceDetail.Add(new Tuple<string, string, decimal>("-", "Warranty", 5));
            return priceDetail;
        }

        /// <summary>
        /// Returns the catalog adders for the feature string's type and generation, keeping only
        /// those whose condition string it meets; a null feature string gives an empty list.
        /// </summary>
        public List<UnitLineItemAdder> GetUnitLineItemAdders(FeatureString fs)
        {
            List<UnitLineItemAdder> adders = new List<UnitLineItemAdder>();
            if (fs != null)
            {
                UnitTypeRec unitType = new UnitTypeRec() { FsType = fs.FsType.ToString(), Gen = fs.Gen };
                adders = _ecatRepo.GetUnitLineItemAdders(unitType);
                if (adders != null)
                {
                    // Iterates backward so RemoveAt does not shift entries that are still to be
                    // checked.
                    for (int i = adders.Count - 1; i >= 0; i--)
                    {
                        if (!fs.MeetsCondition(adders[i].ConditionString))
                        {
                            adders.RemoveAt(i);
                        }
                    }
                }
            }
            return adders;
        }

        /// <summary>
        /// A feature string is supported when the catalog lists "ALL" or a size text containing
        /// this unit's SIZE feature. Without a feature string the part number is checked as an
        /// accessory, and with neither the result is false.
        /// </summary>
        public bool IsUnitSupported(FeatureString fs, string partNbr = null)
        {
            bool returnValue = false;
            if (fs != null)
            {
                string supportedUnitSizes = _ecatRepo.GetSupportedUnitSize(fs.FsType.ToString(), fs.Gen);
                if (!string.IsNullOrEmpty(supportedUnitSizes))
                {
                    // Contains is a substring test on the stored size text, not a match against a
                    // parsed list.
                    returnValue = supportedUnitSizes == "ALL" || supportedUnitSizes.Contains(fs.FeatureByName("SIZE", false));
                }
            }
            else if (!string.IsNullOrEmpty(partNbr))
            {
                returnValue = _ecatRepo.GetIsSupportedAccessory(partNbr) > 0;
            }
            return returnValue;
        }

        /// <summary>
        /// Replaces the catalog repository for every later call, including those made by the
        /// feature-master and controls lookups this class creates.
        /// </summary>
        public void SetEcatRepository(IAAONEcatRepository repo)
        {
            _ecatRepo = repo;
        }
        #region Helpers
        /// <summary>
        /// Fills a newly created unit in a set order: dimensions, then categories, then default
        /// operating conditions. The dimensions are handed to the feature-master repository before
        /// categories are requested from it.
        /// </summary>
        private void SetUnitDefaults(UnitBase unit, FeatureString fs, long natAcctId)
        {
            UnitDimensions dims = UnitDimensionsService.GetUnitDimensions(fs);
            unit.AirTunnelLengthIn = dims.LengthAirTunnel_in;
            unit.UnitHeight = dims.Height_in;
            unit.UnitLength = dims.Length_in;
            unit.UnitWidth = dims.Width_in;
            IFeatureMasterRepository fmRepo = RepositoryFactory.GetInstance().GetFeatureMasterRepository(_ecatRepo, _serviceProvider);
            fmRepo.SetUnitDimensions(dims);
            FeatureStringInfo fsi = new FeatureStringInfo(fs, fmRepo.GetCategories(fs, natAcctId));
            unit.FsValues = FeatureStringValues.CreateFromFeatureStringInfo(fsi, fs.FullFeatureString);
            //Performance Starting Data
            PerformanceConfiguration performanceConfiguration = new();
            // Performance starts from a fresh default configuration, so any existing conditions on
            // the unit are replaced.
            unit.OperatingConditions = UnitManager.GetDefaultOperatingConditions(unit.FeatureString, performanceConfiguration);
        }

        /// <summary>
        /// Reprices the options of the shipping/air-curtain weight category using the given
        /// dimensions, or ones computed from the unit's feature string when none are passed.
        /// </summary>
        public void UpdateUnitCategoryPricing(UnitBase unit, UnitDimensions dimensions = null)
        {
            //apply dimension pricing modifiers to share/air curtain weight options
            string catCode = _ecatRepo.GetFsCatOptCode(unit.FeatureString.FsType.ToString(), unit.FeatureString.Gen, (int)OptionTypes.ShippingAirCurtainWt);
            // Looked up by the catalog's code; when no category matches, null is what gets passed
            // to the repricing call.
            FeatureStringCategory catInst = unit.FsInfo.Categories.FirstOrDefault(c => c.Code == catCode);
            if(dimensions == null)
                dimensions = GetUnitDimensions(unit.FeatureString);
            IFeatureMasterRepository fmRepo = RepositoryFactory.GetInstance().GetFeatureMasterRepository(_ecatRepo, _serviceProvider);
            fmRepo.RepriceCategoryOptions(unit.FeatureString, catInst, dimensions);
        }

        /// <summary>
        /// Recomputes dimensions from the current feature string and overwrites all four only when
        /// at least one differs. It returns true only in that case, so callers can tell whether
        /// anything that depends on size needs refreshing; a null unit returns false.
        /// </summary>
        public bool UpdateUnitDimensions(UnitBase unit)
        {
            bool wasDimensionsUpdated = false;
            if(unit != null)
            {
                UnitDimensions dims = UnitDimensionsService.GetUnitDimensions(unit.FeatureString);
                if(unit.AirTunnelLengthIn != dims.LengthAirTunnel_in || 
                    unit.UnitWidth != dims.Width_in || 
                    unit.UnitHeight != dims.Height_in || 
                    unit.UnitLength != dims.Length_in)
                {
                    unit.AirTunnelLengthIn = dims.LengthAirTunnel_in;
                    unit.UnitWidth = dims.Width_in;
                    unit.UnitHeight = dims.Height_in;
                    unit.UnitLength = dims.Length_in;
                    wasDimensionsUpdated = true;
                }
            }
            return wasDimensionsUpdated;
        }
        #endregion
        #endregion

    }
}
