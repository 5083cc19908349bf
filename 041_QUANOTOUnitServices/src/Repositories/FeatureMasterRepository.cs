/*
 * Builds feature-string categories and their priced options from a feature master data table that
 * the ecat repository loads. The public GetCategories picks the table name from the gen and loads
 * the table. CU feature strings then go through a coil grouping path. Every other type goes
 * through row filtering, national-account availability, condition strings, WSHP grouping and
 * per-size pricing. Pricing applies category price modifiers through ApplyPaintAndSpecialAdders,
 * which reads the UnitDimensions property when no dimensions are passed, so dimensions must be set
 * before prices are built. RepriceCategoryOptions reruns only the pricing step on categories
 * already built.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Platform.Drawing;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PriceModifierType = QUANOTO.DataAccess.Repository.Enums.PriceModifierType;

namespace QUANOTO.Unit.Services.Repositories
{
    internal class FeatureMasterRepository : IFeatureMasterRepository
    {
        /// <summary>
        /// Category codes with special handling. GEN prices are zeroed and GEN gets no added gen
        /// condition. GEN and SERIES coil options carry no condition string.
        /// </summary>
        private const string GEN = "GEN";
        private const string SERIES = "SERIES";

        private readonly IAAONEcatRepository _ecatRepo;
        private readonly IServiceProvider _serviceProvider;
        private readonly ILogger _logger;

        /// <summary>
        /// Default dimensions for dimension-based adders when none are passed. GetCategories fills
        /// it once while it is null, and SetUnitDimensions copies values into it.
        /// </summary>
        public UnitDimensions UnitDimensions { get; set; }

        public FeatureMasterRepository(
            IAAONEcatRepository ecatRepo, 
            IServiceProvider serviceProvider = null
            )
        {
            _ecatRepo = ecatRepo;
            _serviceProvider = serviceProvider;
            // The logger stays null when no service provider is given or the provider has no
            // ILoggerFactory.
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<FeatureMasterRepository>();
        }

        /// <summary>
        /// Applies adder costs to a single price for a specific feature option. 
        /// <para>NOTE: Expects the price as a deciaml (to prevent raising exceptions and return nonsense prices, such as 0.333333333333.):</para>
        /// </summary>
        /// <param name="price">A price for a specific option/size from the feature master</param>
        /// <param name="adders">List of price modifiers that should be applied to the price</param>
        /// <returns>Returns the the price modified by adders with a mathematical rounding of 2 decimal points.</returns> 
        public decimal ApplyPaintAndSpecialAdders(decimal price, string option, List<PriceModAdder> adders, UnitDimensions dimensions = null)
        {
            // Returned as given, without rounding, unless the matching adders sum to more than
            // zero.
            var finalPrice = price;

            if(dimensions == null)
            {
                dimensions = this.UnitDimensions;
            }

            if (adders.Count > 0)
            {
                // Sum all adders and use the multiplier to tack on an additional charge based on an adders. 
                decimal totalRowAdder = default,
                        specialPrice = default;

                // Only adders whose Option equals the given option exactly count. Adders for other
                // options in the same category list are skipped.
                foreach (var adder in adders)
                {
                    if (adder.Option == option)
                    {
                        // Set special price below to adder multiplier so center statement below isn't changed
                        if (adder.PriceModType == PriceModifierType.Special)
                        {
                            // A later matching Special adder overwrites an earlier one, so only
                            // the last Special multiplier is used. It is added once after the
                            // loop, whether or not dimensions are available.
                            specialPrice = adder.Multiplier;
                            continue;
                        }

                        decimal extendedAdder = default;

                        if (dimensions != null)
                        {
                            switch (adder.PriceModType)
                            {
                                case PriceModifierType.Ductwork:
                                    // Ductwork and SupplyToeKick scale by the air tunnel length in
                                    // feet, while both Pricing types use the overall length. For
                                    // example, LengthAirTunnel_in 120 gives ft 10, so a multiplier
                                    // of 5 yields 50, and a zero multiplier on a price of 30
                                    // yields 300.
                                    var ft = dimensions.LengthAirTunnel_in / 12;
                                    if (adder.Multiplier == decimal.Zero)
                                    {
                                        extendedAdder = price * (decimal)ft;
                                    }
                                    else if (adder.Multiplier > decimal.Zero)
                                    {
                                        extendedAdder = adder.Multiplier * (decimal)ft;
                                    }
                                    break;
                                case PriceModifierType.Pricing:
                                case PriceModifierType.PricingPerFT:
                                    ft = dimensions.Length_in / 12;
                                    // Zero multiplier means the option's own price is a per-foot
                                    // rate: 100 at 48 inches of air tunnel gives 100 * 4 = 400. A
                                    // negative multiplier adds nothing for this adder.
                                    if (adder.Multiplier == decimal.Zero)
                                    {
                                        extendedAdder = price * (decimal)ft;
                                    }
                                    else if (adder.Multiplier > decimal.Zero)
                                    {
                                        extendedAdder = adder.Multiplier * (decimal)ft;
                                    }
                                    break;
                                case PriceModifierType.SupplyToeKick:
                                    ft = dimensions.LengthAirTunnel_in / 12;
                                    if (adder.Multiplier == decimal.Zero)
                                    {
                                        extendedAdder = price * (decimal)ft;
                                    }
                                    else if (adder.Multiplier > decimal.Zero)
                                    {
                                        extendedAdder = adder.Multiplier * (decimal)ft;
                                    }
                                    break;
                            }
                        }

                        // extendedAdder is reset for each adder, so a matching adder with no
                        // dimensions or an unhandled type adds nothing.
                        totalRowAdder += extendedAdder;
                    }
                }

                // Example: a Ductwork adder of 50 plus a Special of 25 gives 75, and 75.00 is
                // returned in place of the incoming price.
                totalRowAdder += specialPrice;

                // Use the adder total as the price when one applies
                if (totalRowAdder > decimal.Zero)
                {
                    finalPrice = Math.Round(totalRowAdder, 2);
                }
            }

            return finalPrice;
        }

        /// <summary>
        /// Returns a deferred query over the table's rows, so the filters run only when the caller
        /// enumerates it. A null table yields an empty sequence.
        /// </summary>
        public static IEnumerable<DataRow> FilterDataRows(DataTable dt, FeatureStringType fsType, string gen = "", string attrNo = null)
        {
            // Start with all rows in the FM
            if (dt == null) return System.Array.Empty<DataRow>();

            // Enumerable cast
            var query = dt.Rows.Cast<DataRow>();

            switch (fsType)
            {
                // Damper / Fan
                case FeatureStringType.Damper:
                case FeatureStringType.Fan:
                    // Add filters based on fs type
                    query = query.OrderBy(r => r["Index"]);
                    // Damper and Fan rows are only ordered by Index and otherwise pass unfiltered.
                    goto default;
                case FeatureStringType.V3:
                case FeatureStringType.H3:
                // For these types, a gen longer than two characters loses its last character
                // before matching, e.g. "V3A" becomes "V3". The Gen filter applies only when the
                // table has a Gen column.
                case FeatureStringType.RZ:
                    // Add filters based on fs type
                    if (gen.Length > 2) gen = gen.Substring(0, gen.Length - 1);
                    if (dt.Columns.Contains("Gen"))
                        query = query.Where(r => r["Gen"].ToString().Like(gen));
                    if (!string.IsNullOrWhiteSpace(attrNo))
                    {
                        // The attribute number is compared with AttribNum, or with Index when that
                        // column is absent, after both are converted through To<int>.
                        string priColumn = dt.Columns.Contains("AttribNum") ? "AttribNum" : "Index";
                        query = query.Where(r => r[priColumn].To<int>() == attrNo.To<int>());
                    }
                    break;
                // WSHP starts again from all rows and drops rows with a blank SelectionCode.
                // GetOptionCombined still reads those blank rows because it receives the
                // unfiltered collection.
                case FeatureStringType.WSHP:
                    // Get rid of rows that don't show a selection code to fix error: UC-9544 of weird policing data showing as options against user's wishes, she only chooses option_1 in the DB! 
                    query = dt.Rows.Cast<DataRow>().Where(r => !string.IsNullOrWhiteSpace(r["SelectionCode"].ToString()));
                    break;
                default:
                    break;
            }
            
            return query;
        }

        /// <summary>
        /// Gets the features for the selected unit's "Gen". 
        /// </summary>
        private List<FeatureStringCategory> GetCategories(DataTable dt, FeatureString fs, long natAcctId)
        {
            // True only for the RN type with gen exactly "RN" or "RQ". For these, the GEN category
            // gets an empty condition string further down.
            bool isRNG = fs.FsType == FeatureStringType.RN && (fs.Gen == "RN" || fs.Gen == "RQ");
            string priCatCode = null, CatOption = null;

            bool isWshP = fs.FsType == FeatureStringType.WSHP;

            var rows = dt.Rows;

            // No attribute number is given, so only the type-specific filter narrows the rows.
            var filteredRows = FilterDataRows(dt, fs.FsType, fs.Gen).ToList();

            // Maps a category code to the option the national account allows. A matching option
            // escapes the unavailable marker even when the row is not available for the gen.
            var upAllowedOpts = _ecatRepo.GetNationalAccountOptions(natAcctId, new UnitTypeRec(fs.FsType.ToString(), fs.Gen));

            if (filteredRows.Count > 0)
            {
                // These per-type lookups run once per table, and only when at least one row passed
                // the filter.
                var requirePerformanceRows = _ecatRepo.GetFeaturesRequirePerformance(fs.FsType.ToString(), fs.Gen);
                var editableRowsBool = _ecatRepo.GetFeatureSelectionPrevention(fs.FsType.ToString(), fs.Gen);

                var fallbackRows = _ecatRepo.GetFallbackOptions(fs.FsType.ToString(), fs.Gen);
                var waterfallRows = _ecatRepo.GetWaterfallOptions(fs.FsType.ToString(), fs.Gen);

                var sizePriceColumns = FeatureMasterDataTableMap.GetSizePriceColumnNames(dt, fs.Gen, fs.FsType).ToList();
                var paintModMaps = _ecatRepo.GetFsCategoryMap(fs.Gen, fs.FsType.ToString());

                // Default column names. For WSHP, priCatCode is chosen again per row.
                priCatCode = dt.Columns.Contains("AttribNum") ? "AttribNum" : "Index";

                // The option code comes from AttribOption when that column exists and the type is
                // not WSHP. Otherwise it comes from Option for Damper and from SelectionCode for
                // every other type.
                CatOption = (dt.Columns.Contains("AttribOption") && !isWshP) ? "AttribOption" : fs.FsType == FeatureStringType.Damper ? "Option" : "SelectionCode";

                string lastCatID = string.Empty;
                var fsCats = new Dictionary<string, FeatureStringCategory>();

                List<PriceModAdder> paintMods = new List<PriceModAdder>();

                foreach (var row in filteredRows)
                {
                    // Rows are expected grouped by CatID, because price modifiers are reloaded
                    // only when the CatID differs from the previous row.
                    string catID = row["CatID"].ToString().ToUpper();
                    bool newCatFound = false;

                    // Track category change
                    if (!lastCatID.Equals(catID))
                    {
                        // The next row compares its raw uppercased CatID with this value after
                        // GetKey has replaced it.
                        lastCatID = catID;
                        newCatFound = true;
                    }

                    // Codes shorter than two characters skip the row before any category or option
                    // is made.
                    if (lastCatID.Length < 2) continue;

                    lastCatID = fs.GetKey(lastCatID);

                    var option = row[CatOption].ToString();
                    var desc = row["Description"].ToString();
                    var fsCat = new FeatureStringCategory();

                    if (fs.FsType == FeatureStringType.WSHP)
                    {
                        if (string.IsNullOrWhiteSpace(row["AttribNum"].ToString()))
                        {
                            priCatCode = "Index";
                        }
                        else
                        {
                            priCatCode = "AttribNum";
                        }
                    }

                    if (!fsCats.ContainsKey(lastCatID))
                    {
                        // Each flag is true when the category code appears in the list stored
                        // under "Fan", "Performance" or "Heater" in the required-performance
                        // lookup.
                        var fanRowBool = requirePerformanceRows?.Count != 0
                            && requirePerformanceRows["Fan"]
                                .Contains(lastCatID);
                        var perfRowBool = requirePerformanceRows?.Count != 0
                                && requirePerformanceRows["Performance"]
                                    .Contains(lastCatID);
                        var heaterRowBool = requirePerformanceRows?.Count != 0
                                && requirePerformanceRows["Heater"]
                                    .Contains(lastCatID);
                        // A category is editable unless the prevention map contains its code. The
                        // map's value for that code becomes the selector note.
                        var editableBool = editableRowsBool == null || editableRowsBool.Count == 0 || !editableRowsBool.ContainsKey(lastCatID) ;
                        var featureEditableNote = editableBool ? "" : editableRowsBool[lastCatID];

                        var fAffectsUnitLength = _ecatRepo.FeatureAffectsUnitLength(fs.FsType.ToString(), fs.Gen, lastCatID);

                        // Gen is cut to its first two characters, e.g. "RNB" becomes "RN".
                        fsCat = new FeatureStringCategory
                        {
                            Gen = fs.Gen.Length > 2 ? fs.Gen.Substring(0, 2) : fs.Gen,
                            Code = lastCatID,
                            Description = row["Category"].ToString(),
                            FsGroup = GetGroupingInfo(isWshP, row, 1),
                            FsSubGroup = GetGroupingInfo(isWshP, row, 2),
                            ChangesRequireFanSelection = fanRowBool,
                            ChangesRequirePerformanceCalculation = perfRowBool,
                            ChangeRequiresHeaterData = heaterRowBool,
                            IsFeatureSelectorEditable = editableBool,
                            FeatureSelectorNote = featureEditableNote,
                            FeatureAffectsUnitLength = fAffectsUnitLength
                        };

                        fsCats.Add(lastCatID, fsCat);
                    }

                    if (newCatFound)
                    {
                        var currentCat = fsCats[lastCatID];
                        // Cleared on each category change. This way a category without a MapTypeId
                        // 2 map gets no modifiers rather than inheriting the previous category's.
                        paintMods.Clear();

                        if (paintModMaps.Any(m => m.CategoryCode == currentCat.Code && m.MapTypeId == 2))
                        {

                            // A modifier is kept only when the feature string meets both its
                            // category-option conditions and its price-modifier conditions.
                            paintMods = _ecatRepo.GetOptionPriceModifiersForCategory(new FsCatOptInput(fs.FsType.ToString(), fs.Gen, lastCatID, null, null, 2))
                                                 .Where(pm => fs.MeetsCondition(pm.CatOptConditions) &&
                                                              fs.MeetsCondition(pm.PriceModConditions)
                                                 ).ToList();
                        }
                    }

                    // Tables without an Index column give every option the index "000000".
                    var index = dt.Columns.Contains("Index") ? row["Index"].ToString() : "000000";
                    var displayDesc = desc;
                    var isSelectableForSplit = row.Table.Columns.Contains("IsSelectableForSplit") && row["IsSelectableForSplit"].ToString().Equals("1");
                    var isOnlyForSplits = row.Table.Columns.Contains("IsForSplitsOnly") && row["IsForSplitsOnly"].ToString().Equals("1");
                    var condString = row.ConditionString();

                    // Add additional conditions to support GEN differences
                    var genConString = "";
                    // Example: condString "(A-1)" with row Gen "RNB" becomes "(A-1) AND
                    // (GEN-RNB)". No gen condition is added for the GEN category, for a blank Gen,
                    // or when the string already names a GEN- term.
                    if (row.Table.Columns.Contains("Gen") && !condString.Contains("GEN-") && lastCatID != GEN && !string.IsNullOrWhiteSpace(row["Gen"].ToString()))
                    {
                        genConString = $"(GEN-{row["Gen"].ToString()})";
                    }
                    if (genConString != "")
                    {
                        condString += string.IsNullOrEmpty(condString) ? genConString : " AND " + genConString;
                    }

                    condString = isRNG && lastCatID == GEN ? "" : condString;

                    var isAvailableForGen = row["IsAvailable"].ToString() == "1";

                    // When the option is not the account's allowed option and IsAvailable is not
                    // "1", GEN-XX is appended. An empty string becomes "GEN-XX", and "(GEN-RNB)"
                    // becomes "(GEN-RNB) AND GEN-XX".
                    if (!(upAllowedOpts.ContainsKey(lastCatID) && upAllowedOpts[lastCatID] == option) && !isAvailableForGen)
                    {
                        condString = condString + (condString != "" ? " AND " : "") + "GEN-XX";
                    }

                    // A blank or unparseable setup charge leaves setupCharge at 0.
                    decimal.TryParse(row["Setup_Charge"].ToString(), out decimal setupCharge);

                    // Combined options are read from the raw rows, while excluded and included
                    // codes use the filtered rows. Prices here use the UnitDimensions property,
                    // because GetPricesBySize passes no dimensions.
                    var newOption = new FeatureOption(index, fs.Gen, lastCatID, option, displayDesc, row[priCatCode].ToString(), GetGroupingInfo(isWshP, row, 3), GetOptionCombined(isWshP, lastCatID, rows),
                                                      GetExcludedCode(isWshP, lastCatID, filteredRows), GetIncludedCode(isWshP, lastCatID, filteredRows), condString,
                                                      GetPricesBySize(row, lastCatID, option, sizePriceColumns, paintMods), null, isSelectableForSplit, isOnlyForSplits, setupCharge
                                                      , GetFallbackOptions(lastCatID, option, fallbackRows), GetWaterfallOptions(lastCatID, option, waterfallRows));

                    fsCats[lastCatID].Options.Add(newOption);
                }

                // Options are de-duplicated through FeatureOption equality and sorted numerically
                // by AttributeNum. int.Parse throws FormatException if any attribute number is
                // blank or not an integer.
                foreach (var catKey in fsCats.Keys.ToList()) fsCats[catKey].Options = fsCats[catKey].Options.Distinct().OrderBy(opt => int.Parse(opt.AttributeNum)).ToList();

                return fsCats.Values.ToList();
            }

            return new List<FeatureStringCategory>();
        }

        private static List<KeyValuePair<string, string>> GetFallbackOptions(string catId, string option, List<DataRow> rows)
        {
            return GetFilteredKeyValuePairs(catId, option, rows, "Fallback");
        }

        private static List<KeyValuePair<string, string>> GetWaterfallOptions(string catId, string option, List<DataRow> rows)
        {
            return GetFilteredKeyValuePairs(catId, option, rows, "Waterfall");
        }

        /// <summary>
        /// Pairs each row that matches both catId and option, exactly, as ConditionString to the
        /// named column's value. When nothing matches, the result is an empty list.
        /// </summary>
        private static List<KeyValuePair<string, string>> GetFilteredKeyValuePairs(string catId, string option, List<DataRow> rows, string columnName)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            rows
                .Where(r => r["CatId"].ToString() == catId && r["Option"].ToString() == option)
                .ToList()
                .ForEach(r => result.Add(new KeyValuePair<string, string>(r["ConditionString"].ToString(), r[columnName].ToString())));

            return result;
        }

        /// <summary>
        /// Dimensions are computed only while the property is null. With getUnitDimensions false
        /// and no dimensions set, dimension-based adders add nothing, but Special adders still
        /// apply.
        /// </summary>
        public List<FeatureStringCategory> GetCategories(FeatureString fs, long natAcctId, bool getUnitDimensions = true)
        {
            if (getUnitDimensions && UnitDimensions == null)
                UnitDimensions = UnitDimensionsService.GetUnitDimensions(fs);

            // GetFMTable throws InvalidOperationException for an unsupported gen before any data
            // is loaded.
            var table = GetFMTable(fs.Gen, fs.FsType);

            var dt = _ecatRepo.GetFeatureMasterDataTable(table, fs.Gen);

            List<FeatureStringCategory> cats;

            // The coil path ignores natAcctId and builds options without prices.
            if (fs.FsType == FeatureStringType.CU)
            {
                cats = GetCoilCategories(dt, fs.Gen);
            }
            else
            {
                cats = GetCategories(dt, fs, natAcctId);
            }

            return cats;
        }



        /// <summary>
        /// Coil categories are keyed by CatID plus the trimmed Category text, so one CatID can
        /// yield several categories. Every option gets index "000000" and an uppercased code.
        /// </summary>
        private static List<FeatureStringCategory> GetCoilCategories(DataTable dt, string gen)
        {
            string priCatCode = string.Empty, CatOption = string.Empty;
            var fsCatOptions = new List<FeatureOption>();
            var lastParentCatId = new Dictionary<string, int>();

            var rows = dt.Rows.Cast<DataRow>();

            if (rows.Any())
            {
                priCatCode = "AttribNum";
                CatOption = "Code";
                string parentCatId = string.Empty;

                string catID = string.Empty, description = string.Empty, displayDesc = string.Empty;

                var fsCats = new Dictionary<string, FeatureStringCategory>();

                foreach (var row in rows)
                {
                    catID = row["CatID"].ToString().ToUpper();
                    description = row["Category"].ToString().Trim();
                    displayDesc = catID + description;

                    FeatureStringCategory fsCat;
                    var option = row[CatOption].ToString();
                    var desc = row["Description"].ToString();

                    // A new category starts only for a non-blank CatID with an unseen key. Any
                    // other row joins the most recently created category through parentCatId.
                    if (!string.IsNullOrEmpty(catID) && !fsCats.ContainsKey(displayDesc))
                    {
                        fsCatOptions.Clear();

                        fsCat = new FeatureStringCategory
                        {
                            Gen = gen,
                            Code = catID,
                            Description = row["Category"].ToString()
                        };

                        // Example: CatID "CN" arriving with descriptions A, B and C gives codes
                        // CN1, CN2 and CN3. The first category is renamed from "CN" to "CN1" when
                        // the second arrives.
                        if (!lastParentCatId.ContainsKey(catID))
                        {
                            lastParentCatId.Add(catID, 1);
                        }
                        else
                        {
                            // If there is more than 1 connection type and they all happen to have the same CatID, we'll run into build keys 
                            // that use that CatId that don't exist because each cat won't have an id ending in a number until the 2nd one comes along.
                            if (lastParentCatId[catID] == 1)
                            {
                                // Find the 1st one with the same catId as the one that just came in and add '1' to the CatId to make the others syncronize
                                var firstCoilCat = fsCats.First(item => item.Value.Code == catID).Value;
                                firstCoilCat.Code = $"{catID}1";
                            }

                            lastParentCatId[catID]++;

                            fsCat.Code = $"{catID}{lastParentCatId[catID]}";
                        }

                        fsCats.Add(catID + description, fsCat);
                        parentCatId = displayDesc;
                    }
                    else
                        displayDesc = parentCatId;

                    fsCats[displayDesc].Options.AddRange(fsCatOptions);

                    var attribNo = row[priCatCode].ToString();

                    var fsCatOption = new FeatureOption(
                                                        "000000", gen, fsCats[displayDesc].Code, option.ToUpper(), desc, attribNo
                                                        );

                    // The GEN and SERIES check uses the category's current code, which may already
                    // carry a number suffix.
                    if (fsCats[displayDesc].Code != GEN && fsCats[displayDesc].Code != SERIES)
                    {
                        fsCatOption.ConditionString = row.ConditionString();
                    }

                    fsCats[displayDesc].Options.Add(fsCatOption);
                }

                return fsCats.Values.ToList();
            }

            return new List<FeatureStringCategory>();
        }

        private static string GetFMTable(string gen, FeatureStringType fsType)
        {
            // An RZ feature string returns the unified rooftop table before any gen check.
            if (fsType == FeatureStringType.RZ)
                return "DisplayMaster_UnifiedRooftop2";
            else if (gen.Length == 3 && gen.StartsWith("RQ"))
                gen = "RQA";
            else if (gen.Length == 3 && gen.StartsWith("RZ"))
                gen = "RZA";
            else if (gen.Length == 3 && gen.StartsWith("LF"))
                gen = "LFA";
            else if (gen.Length == 3 && gen.StartsWith("LN"))
                gen = "LNA";
            else if (gen.Length == 3 && gen.StartsWith("LZ"))
                gen = "LZA";
            else if (gen.Length == 3 && gen.StartsWith("CF"))
                gen = "CFA";
            else if (gen.Length == 3 && gen.StartsWith("CN"))
                gen = "CNA";
            else if (gen.Length == 3 && gen.StartsWith("CZ"))
                gen = "CZA";
            else if (gen.Length == 3 && gen.StartsWith("FZ"))
                gen = "FZA";
            else if (gen.Length == 3 && gen.StartsWith("WH"))
                gen = "WHA";
            else if (gen.Length == 3 && gen.StartsWith("WV"))
                gen = "WVA";

            // Prefix mapping above runs before upper-casing, so only upper-case three-letter gens
            // map to their A variant, e.g. "LNB" to "LNA". A lower-case "lnb" becomes "LNB" here,
            // matches no case and throws.
            gen = gen.ToUpper();

            // An immediately invoked lambda maps the normalized gen to a table name. Any gen not
            // listed throws InvalidOperationException.
            return ((Func<string>)(() =>
            {
                switch (gen)
                {
                    case "DC": return "FeatureMaster_DC";
                    case "H3":
                    case "V3": return "AH3FeatureMaster";
                    case "RN":
                    case "RQ":
                    case "RM": return "RNFeatureMaster";
                    case "LC":
                    case "M3":
                    case "SA":
                    case "SB":
                    case "CB":
                    case "RL":
                    case "LL":
                    case "CL":
                    case "BL":
                    // The table name is built from the gen, e.g. "SA" gives "SAFeatureMaster".
                    case "F1": return gen + "FeatureMaster";
                    case "CC": return "CBFeatureMaster";
                    case "RQA":
                    case "RNA": return "DisplayMaster_UnifiedRooftop2";
                    case "RZ":
                    case "RNE":
                    case "RZA": return "DisplayMaster_UnifiedRooftop2";
                    case "LN":
                    case "LZ":
                    case "LF":
                    case "LNA":
                    case "LZA":
                    case "LFA": return "DisplayMaster_UnifiedChiller";
                    case "CN":
                    case "CZ":
                    case "CF":
                    case "CNA":
                    case "CZA":
                    case "CFA": return "DisplayMaster_UnifiedCU";
                    case "WH":
                    case "WV":
                    case "WHA":
                    case "WVA": return "DisplayMaster_WSHP";
                    case "FZ":
                    case "FZA": return "FZFeatureMaster";
                    case "M3M":
                    case "M3MODULE":
                    case "M3MODULES": return "()=>M3";
                    case "M2": return "()=>M2";
                    default: throw new InvalidOperationException($"Gen, {gen} is not supported!");
                }
            }))();
        }

        /// <summary>
        /// Only WSHP gets combined options; other types get null. The rows used have a blank
        /// SelectionCode and an FmCatId equal to the category. Each yields CombinedOption paired
        /// with "AttribNum|AttribOption|fmDescription", ordered by attribute number. Any exception,
        /// such as a missing column, returns an empty list.
        /// </summary>
        private static List<KeyValuePair<string, string>> GetOptionCombined(bool isWshp, string catId, DataRowCollection rawRows)
        {
            if (!isWshp) return null;
            try
            {
                return rawRows.Cast<DataRow>()
                        .Where(r => string.IsNullOrWhiteSpace(r["SelectionCode"].ToString()))
                        .Where(r => r["FmCatId"].ToString() == catId)
                        .OrderBy(r => r["AttribNum"].To<int>(0))
                        .Select(r => new KeyValuePair<string, string>(r["CombinedOption"].ToString(), $"{r["AttribNum"]}|{r["AttribOption"]}|{r["fmDescription"]}"))
                        .ToList();
            }
            catch
            {
                return new List<KeyValuePair<string, string>>();
            }
        }

        /// <summary>
        /// WSHP only; other types get null, not an empty list. Pairs each category row's
        /// SelectionCode with its non-blank AutoInclude value. Any exception returns an empty list.
        /// </summary>
        private static List<KeyValuePair<string, string>> GetIncludedCode(bool isWshP, string catId, IEnumerable<DataRow> rows)
        {
            if (!isWshP) return null;
            try
            {
                return rows.Where(r => r["CatID"].ToString() == catId && !string.IsNullOrWhiteSpace(r["AutoInclude"].ToString()))
                           .Select(r => new KeyValuePair<string, string>(r["SelectionCode"].ToString(), r["AutoInclude"].ToString())).ToList();
            }
            catch
            {
                return new List<KeyValuePair<string, string>>();
            }
        }

        /// <summary>
        /// WSHP only; other types get null. Pairs each category row's SelectionCode with its
        /// non-blank AutoExclude value. Any exception returns an empty list.
        /// </summary>
        private static List<KeyValuePair<string, string>> GetExcludedCode(bool isWshp, string catId, IEnumerable<DataRow> rows)
        {
            if (!isWshp) return null;
            try
            {
                return rows.Where(r => r["CatID"].ToString() == catId && !string.IsNullOrWhiteSpace(r["AutoExclude"].ToString()))
                           .Select(r => new KeyValuePair<string, string>(r["SelectionCode"].ToString(), r["AutoExclude"].ToString())).ToList();
            }
            catch
            {
                return new List<KeyValuePair<string, string>>();
            }
        }

        /// <summary>
        /// Builds one OptionPrice per size column, keyed by that column name. CalculatedPrice
        /// starts equal to FixedPrice and changes only when modifiers exist.
        /// </summary>
        private Dictionary<string, OptionPrice> GetPricesBySize(DataRow dr, string catId, string option, List<string> sizePriceColumns, List<PriceModAdder> priceModifiers)
        {
            var pricesBySize = new Dictionary<string, OptionPrice>();

            foreach (var sizeCol in sizePriceColumns)
            {
                // A null price cell becomes 888888. That value skips adders both here and in
                // RepriceCategoryOptions.
                var op = new OptionPrice
                {
                    FixedPrice = dr.IsNull(sizeCol) ? 888888 : Convert.ToDecimal(dr[sizeCol])
                };

                // GEN category options are always zero-priced, whatever the cells hold.
                if (catId == GEN)
                {
                    op.FixedPrice = decimal.Zero;
                    op.CalculatedPrice = decimal.Zero;
                }
                else
                {
                    op.CalculatedPrice = op.FixedPrice;

                    if (op.FixedPrice != 888888 && priceModifiers.Count > 0)
                    {
                        // No dimensions are passed, so dimension-based adders read the
                        // UnitDimensions property.
                        op.CalculatedPrice = ApplyPaintAndSpecialAdders(op.FixedPrice, option, priceModifiers);
                    }
                }

                pricesBySize.Add(sizeCol, op);
            }

            return pricesBySize;
        }

        /// <summary>
        /// Applies price modifiers to option prices based on provided unit dimensions. 
        /// </summary>
        /// <remarks>
        /// This method is intended to be used when price modifiers need to be recalculated based on updated unit dimensions without
        /// re-getting the categories and options from the repository. 
        /// </remarks>
        /// <param name="fs">The feature string the category belongs to</param>
        /// <param name="fsCat">The category whose option prices are recalculated</param>
        /// <param name="dimensions">The unit dimensions used for dimension based adders</param>
        public void RepriceCategoryOptions(FeatureString fs, FeatureStringCategory fsCat, UnitDimensions dimensions)
        {
            // Modifiers are looked up the same way as in category building, so repricing matches
            // the original rules with new dimensions.
            var paintModMaps = _ecatRepo.GetFsCategoryMap(fs.Gen, fs.FsType.ToString());
            List<PriceModAdder> paintMods = new();

            if (paintModMaps.Any(m => m.CategoryCode == fsCat.Code && m.MapTypeId == 2))
            {

                paintMods = _ecatRepo.GetOptionPriceModifiersForCategory(new FsCatOptInput(fs.FsType.ToString(), fs.Gen, fsCat.Code, null, null, 2))
                                     .Where(pm => fs.MeetsCondition(pm.CatOptConditions) &&
                                                  fs.MeetsCondition(pm.PriceModConditions)
                                     ).ToList();
            }

            foreach (var opt in fsCat.Options)
            {
                foreach (var optSize in opt.PricesBySize.Keys.ToList())
                {
                    var price = opt.PricesBySize[optSize];

                    // Resetting from FixedPrice first means repeated repricing never stacks
                    // adders. Options without modifiers fall back to their fixed price.
                    price.CalculatedPrice = price.FixedPrice;

                    if (price.FixedPrice != 888888 && paintMods.Count > 0)
                    {
                        // A null dimensions argument falls back to the UnitDimensions property.
                        price.CalculatedPrice = ApplyPaintAndSpecialAdders(price.FixedPrice, opt.Option, paintMods, dimensions);
                    }
                }
            }
        }

        /// <summary>
        /// Only WSHP rows carry grouping. groupType 1 reads the group, 2 the subgroup with its
        /// position, and 3 the option group with its control type. Other types get null.
        /// </summary>
        private static FsGroup GetGroupingInfo(bool isWshP, DataRow dr, int groupType = 1)
        {
            if (!isWshP) return null;
            string limitId = "-1", limitName = string.Empty, limitType = string.Empty, positionColName = string.Empty;
            int limitIdInt;

            switch (groupType)
            {
                case 1:
                    limitId = "GroupId";
                    limitName = "GroupName";
                    break;
                case 2:
                    limitId = "SubGroupId";
                    limitName = "SubGroup";
                    positionColName = "OptGroupIndex";
                    break;
                case 3:
                    limitId = "OptionGroupId";
                    limitName = "OptionGroup";
                    limitType = "ControlId";
                    break;
            }

            // A blank id gives 0 and therefore a null result. A non-numeric id throws
            // FormatException from int.Parse.
            limitIdInt = string.IsNullOrEmpty(dr[limitId].ToString()) ? 0 : int.Parse(dr[limitId].ToString());

            if (limitIdInt > 0)
            {
                var fsGroup = new FsGroup { Id = limitIdInt, Name = dr[limitName].ToString() };

                if (!string.IsNullOrWhiteSpace(limitType))
                {
                    // The ControlId column holds an integer that is cast straight to the
                    // ControlType enum.
                    fsGroup.ControlType = (ControlType)int.Parse(dr[limitType].ToString());
                }

                if (!string.IsNullOrWhiteSpace(positionColName))
                {
                    fsGroup.Position = string.IsNullOrWhiteSpace(dr[positionColName].ToString()) ? 0 : int.Parse(dr[positionColName].ToString());
                }

                return fsGroup;
            }

            return null;
        }

        /// <summary>
        /// Should only be used when user updates feature string dimensions.
        /// </summary>
        /// <param name="dimensions">The updated unit dimensions</param>
        public void SetUnitDimensions(UnitDimensions dimensions)
        {
            // Values are copied field by field into the existing or a new instance instead of
            // storing the caller's reference. Later pricing calls without explicit dimensions read
            // these values.
            if (UnitDimensions == null)
                UnitDimensions = new();

            UnitDimensions.Length_in = dimensions.Length_in;
            UnitDimensions.Width_in = dimensions.Width_in;
            UnitDimensions.Height_in = dimensions.Height_in;
            UnitDimensions.LengthAirTunnel_in = dimensions.LengthAirTunnel_in;
        }
    }
}
