/*
 * Models a catalogue of feature-string options grouped into categories and uses it to check and
 * price the choices in a feature string. FeatureOption holds one option's codes, condition string
 * and per-size prices. FeatureStringCategory groups options under a category code.
 * FeatureStringInfo holds the categories and splits them into model and feature parts at the ":"
 * position of a feature string. It reports which chosen options fail to match a catalogue option
 * whose condition the string meets, and it classifies a raw string by how many letters and digits
 * it contains.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;

namespace QUANOTO.FeatureStrings
{
    #region Feature String Option

    /// <summary>
    /// Class containing a single option of an QUANOTO feature string category.
    /// </summary>
    public class FeatureOption
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FeatureOption() { }

        /// <summary>
        /// When these are not passed, prices, fallback and waterfall options become empty
        /// collections, but combined, excluded and included code lists stay null. isForSplit
        /// defaults to false here, whereas the parameterless constructor keeps the property's
        /// initializer value of true.
        /// </summary>
        public FeatureOption(
            string displayMasterIndex,
            string gen,
            string category,
            string option,
            string description,
            string attributeNum,
            FsGroup fsOptionGroup = null,
            List<KeyValuePair<string, string>> combinedOptions = null,
            List<KeyValuePair<string, string>> excludedCodes = null,
            List<KeyValuePair<string, string>> includedCodes = null,
            string conditionString = "",
            Dictionary<string, OptionPrice> pricesBySize = null,
            string displayOptionCombination = null,
            bool isForSplit = false,
            bool isForSplitsOnly = false,
            decimal setupCharge = 0,
            List<KeyValuePair<string, string>> fallbackOptions = null,
            List<KeyValuePair<string, string>> waterfallOptions = null)
        {
            this.DisplayMasterIndex = displayMasterIndex;
            this.Gen = gen;
            this.Category = category;
            this.Option = option;
            this.Description = description;
            this.AttributeNum = attributeNum;
            this.FsOptionGroup = fsOptionGroup;
            this.CombinedOptions = combinedOptions;
            this.ExcludedCodes = excludedCodes;
            this.IncludedCodes = includedCodes;
            this.ConditionString = conditionString;
            this.PricesBySize = pricesBySize ?? new Dictionary<string, OptionPrice>();
            this.DisplayOptionCombination = displayOptionCombination;
            this.IsFeatureSelectableForSplits = isForSplit;
            this.IsFeatureForSplitsOnly = isForSplitsOnly;
            this.SetupCharge = setupCharge;
            this.FallbackOptions = fallbackOptions ?? new List<KeyValuePair<string, string>>();
            this.WaterfallOptions = waterfallOptions ?? new List<KeyValuePair<string, string>>();
        }

        public string DisplayMasterIndex { get; set; }

        public string Gen { get; set; }

        public string Category { get; set; } 

        public string Option { get; set; }

        public string Description { get; set; }

        public string AttributeNum { get; set; }

        public string ConditionString { get; set; }

        public FsGroup FsOptionGroup { get; set; }

        public List<KeyValuePair<string,string>> CombinedOptions { get; set; }

        public List<KeyValuePair<string, string>> ExcludedCodes { get; set; }

        public List<KeyValuePair<string, string>> IncludedCodes { get; set; }

        /// <summary>
        /// The constructor sets this to an empty dictionary when no prices are passed, so
        /// GetCurrentPrice can always look up a key.
        /// </summary>
        public Dictionary<string, OptionPrice> PricesBySize { get; set; } = new Dictionary<string, OptionPrice>();

        public string DisplayOptionCombination { get; set; } = null;

        /// <summary>
        /// This default of true only survives the parameterless constructor, because the full
        /// constructor always assigns isForSplit.
        /// </summary>
        public bool IsFeatureSelectableForSplits { get; set; } = true;

        public bool IsFeatureForSplitsOnly { get; set; } = false;

        /// <summary>
        /// The backing field is hidden from the debugger's variable view, so only SetupCharge shows
        /// there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal setupCharge = 0;

        public decimal SetupCharge
        {
            get
            {
                return setupCharge;
            }
            set
            {
                setupCharge = value;
            }
        }

        public List<KeyValuePair<string, string>> FallbackOptions { get; set; } = new List<KeyValuePair<string, string>>();

        public List<KeyValuePair<string, string>> WaterfallOptions { get; set; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// The option's fixed price per unit size code, from the feature master's size columns.
        /// </summary>
        public Dictionary<string, decimal> FixedPricesBySize { get; set; } = new Dictionary<string, decimal>();

        /// <summary>
        /// An option that only names its code, for a category of a unit-option rule.
        /// </summary>
        public static FeatureOption CreateFeatureOptionForUseInCondition(string option)
        {
            // Only Option is set; every other member keeps its initializer, so ConditionString is
            // null and the price dictionaries are empty.
            return new FeatureOption { Option = option };
        }

        /// <summary>
        /// Whether the feature string of the values meets this option's condition string.
        /// </summary>
        public bool MeetsConditions(FeatureStringValues fsv)
        {
            // The check is made on the whole feature string held by the values, not on the option
            // chosen for this category.
            return fsv.FsString.MeetsCondition(ConditionString);
        }

        /// <summary>
        /// Gets current price.
        /// </summary>
        public decimal GetCurrentPrice(FeatureString fs, int qty = 1)
        {
            // This starting value is returned unchanged whenever PricesBySize has no entry for the
            // feature string's size key.
            decimal price = 888888;
            string key = fs.GetKeyForPriceBySize();
            OptionPrice optionPrice;

            if (this.PricesBySize.TryGetValue(key, out optionPrice))
            {
                price = optionPrice.CalculatedPrice;

                // The setup charge is spread over the quantity. For example, a calculated price of
                // 100 with a setup charge of 20 and qty 4 gives 100 - 20 + 5 = 85, and qty 1
                // leaves 100. A qty of 0 throws DivideByZeroException, since this is decimal
                // division.
                price = price - SetupCharge + SetupCharge / qty;
            }
            return price;
        }

    }
    #endregion

    #region Feature String Category
    /// <summary>
    /// Class containing list of categories with attributes (gen, code, description, options)
    /// </summary>
    public class FeatureStringCategory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FeatureStringCategory() { }

        public string Gen { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Unlike Options, this has no initializer and stays null until it is assigned.
        /// </summary>
        public List<FeatureOption> DisplayOptions { get; set; }
        
        public List<FeatureOption> Options { get; set; } = new List<FeatureOption>();

        public FsGroup FsGroup { get; set; }

        public FsGroup FsSubGroup { get; set; }

        public bool IsFeatureSelectorEditable { get; set; } = true;

        public string FeatureSelectorNote { get; set; } = "";

        public bool ChangesRequireFanSelection { get; set; } = false;

        public bool ChangesRequirePerformanceCalculation { get; set; } = false;

        public bool ChangeRequiresHeaterData { get; set; } = false;

        public List<UnitOption> AffectedUnitOptions { get; set; } = new List<UnitOption>();

        public bool FeatureAffectsUnitLength { get; set; } = false;

        /// <summary>
        /// A category that only names its code and the options a unit-option rule accepts.
        /// </summary>
        public static FeatureStringCategory CreateFeatureCategoryForUseInCondition(string code, List<FeatureOption> options = null)
        {
            // A null options argument becomes an empty list, so callers can enumerate Options
            // without a null check.
            return new FeatureStringCategory { Code = code, Options = options ?? new List<FeatureOption>() };
        }
    }
    #endregion

    #region Feature String Info

    /// <summary>
    /// Class containing feature string category information.
    /// The properties are:
    /// List&lt;FeatureStringCategory&gt; Categories - list of all feature categories in the QUANOTO feature string.
    /// List&lt;FeatureStringCategory&gt; ModelCategories - list of all model categories in the QUANOTO feature string.
    /// List&lt;FeatureStringCategory&gt; FeatureCategories - list of all feature categories in the QUANOTO feature string.
    /// </summary>
    public class FeatureStringInfo
    {
        #region Fields

        /// <summary>
        /// Only uppercase letters and digits are counted by DetermineFeatureStringType. Separators
        /// such as "-", ":" and ".", and lowercase letters, are ignored.
        /// </summary>
        private const string ALLOWABLE_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
        private const string WILD_CARD_CHARACTERS = ".";
        /// <summary>
        /// These are the counts of allowed characters that identify each feature-string type. FSM2
        /// and FSM3 module lengths are also compared against the raw text before a colon.
        /// </summary>
        private const int FS16_LENGTH = 16;
        private const int FS19_LENGTH = 19;
        private const int FS45_LENGTH = 45;
        private const int FSM2_MODULE_LENGTH = 13;
        private const int FSM3_MODULE_LENGTH = 20;
        private const int ROOFTOP_LENGTH = 80;
        private const int ROOFTOP2_LENGTH = 83;
        private const int WSHP_LENGTH = 33;
        private const int CONDENSING_LENGTH = 43;
        private const int CHILLER_LENGTH = 72;
        private const int FLUID_COOLOR_LENGTH = 44;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Although these are get-only, the constructors replace them. The loading constructor
        /// leaves ModelCategories and FeatureCategories as the empty lists set here.
        /// </summary>
        public List<FeatureStringCategory> Categories { get; } = new List<FeatureStringCategory>();
        public List<FeatureStringCategory> ModelCategories { get; } = new List<FeatureStringCategory>();
        public List<FeatureStringCategory> FeatureCategories { get; } = new List<FeatureStringCategory>();

        #endregion Properties

        #region Constructors

        public FeatureStringInfo()
        {

        }

        /// <summary>
        /// Load the FeatureString information
        /// </summary>
        /// <param name="featureString">FeatureString</param>
        /// <param name="categories">List of Feature Categories</param>
        public FeatureStringInfo(FeatureString featureString, List<FeatureStringCategory> categories)
        {
            // The list passed in is stored itself, so later changes to it are seen here.
            // ModelCategories and FeatureCategories are new lists produced by GetRange.
            this.Categories = categories;

            // The ":" is located after "-" entries are dropped, so its index counts the elements
            // before it. This assumes each of those elements matches one category, in order. For
            // example, ["A","-","B",":","C"] filters to ["A","B",":","C"] and gives index 2. If
            // there is no ":", the index is -1 and GetRange throws ArgumentOutOfRangeException.
            int colonIndex = featureString.GetStringListConstructor().Where(c => c != "-").ToList().IndexOf(":");

            this.ModelCategories = Categories.GetRange(0, colonIndex);
            // The feature part starts at the colon's index and runs to the end of the category
            // list.
            this.FeatureCategories = Categories.GetRange(colonIndex, categories.Count - colonIndex);
        }

        /// <summary>
        /// Load a generation's categories from the feature master, each option with its condition
        /// string when a condition repository is given. Model and feature categories stay empty,
        /// since the generation alone does not tell where the ":" falls.
        /// </summary>
        public FeatureStringInfo(string gen, IFeatureStringRepository fsRepository, IConditionRepository conditionRepository)
        {
            this.Categories = fsRepository.GetCategories(gen);

            // Without a condition repository, each option keeps whatever ConditionString the
            // feature-string repository gave it.
            if (conditionRepository != null)
                foreach (var category in Categories)
                    foreach (var option in category.Options)
                        option.ConditionString = conditionRepository.GetConditionString(gen, category.Code, option.Option);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Each chosen option is checked with GetValidOption using its own code. It is reported as
        /// invalid when no catalogue option in that category both matches the code and has its
        /// condition met by the feature string. The keys are copied with ToList before the loop. A
        /// key that is not a category code makes GetValidOption throw.
        /// </summary>
        public List<FeatureOption> DetermineInvalidOptions(FeatureStringValues fsv)
        {
            List<FeatureOption> invalidOptions = new List<FeatureOption>();

            foreach (string key in fsv.CategoryValues.Keys.ToList())
            {
                FeatureOption option = fsv.CategoryValues[key];
                FeatureOption validOption = GetValidOption(fsv, key, option.Option);

                if (validOption == null)
                {
                    invalidOptions.Add(option);
                }
            }

            return invalidOptions;
        }


        /// <summary>
        /// Determine the valid feature code option
        /// </summary>
        /// <param name="fsv">FeatureString values</param>
        /// <param name="categoryCode">Feature category code</param>
        /// <param name="optionCode">feature option code</param>
        public FeatureOption GetValidOption(FeatureStringValues fsv,
            string categoryCode,
            string optionCode)
        {
            // First throws InvalidOperationException when no category has this code, rather than
            // returning null.
            FeatureStringCategory category = Categories.First(cat => cat.Code == categoryCode);

            // An option matches when its code equals optionCode, or when it has a non-empty
            // CombinedOptions list and either optionCode is "?" or some combined value equals
            // optionCode. For example, "?" matches every option that has combined options, but no
            // plain option unless one is coded "?".
            IEnumerable<FeatureOption> validOptions = category.Options.Where(opt => opt.Option == optionCode ||
                    (opt.CombinedOptions != null && opt.CombinedOptions.Count > 0 && (optionCode == "?" || opt.CombinedOptions.Any(c => c.Value == optionCode))));

            // Candidates are tried in the category's option order, and the first whose condition
            // string the feature string meets wins. The result is null when none qualifies.
            FeatureOption validOption = validOptions.FirstOrDefault(opt => fsv.FsString.MeetsCondition(opt.ConditionString));

            return validOption;
        }

        public static FeatureStringType DetermineFeatureStringType(string featureString)
        {
            // Characters outside ALLOWABLE_CHARACTERS are not counted. For example, "AB-12:C"
            // counts 5.
            int numValidChars = featureString.Count(data => ALLOWABLE_CHARACTERS.Contains(data));

            switch (numValidChars)
            {

                case FS16_LENGTH:
                    return FeatureStringType.CoolingSystemFsm;
                case FS19_LENGTH:
                    return FeatureStringType.HeatRecovery;
                case FS45_LENGTH:
                    return FeatureStringType.Combined;
                case FSM2_MODULE_LENGTH:
                    return FeatureStringType.ClimateModule;
                case FSM3_MODULE_LENGTH:
                    return FeatureStringType.OsaModule;
                case ROOFTOP_LENGTH:
                    return FeatureStringType.OuPackaged;
                case ROOFTOP2_LENGTH:
                    return FeatureStringType.OuEquipment;
                case CONDENSING_LENGTH:
                    return FeatureStringType.OuCondensing;
                case CHILLER_LENGTH:
                    return FeatureStringType.OuChiller;
                case FLUID_COOLOR_LENGTH:
                    return FeatureStringType.FluidCooler;
                case WSHP_LENGTH:
                    return FeatureStringType.OuWshp;
            }

            // This is reached only when the count matches no known length. The string is then
            // split at its colons, and the length of the text before the first one decides the
            // type: 13 gives ClimateModuleWithFeatures, 20 gives OsaModule, and any other length
            // gives None. That prefix length counts every character, including separators.
            if (featureString.Contains(':'))
            {
                return featureString.Split(':')[0].Length == FSM2_MODULE_LENGTH ?
                    FeatureStringType.ClimateModuleWithFeatures : featureString.Split(':')[0].Length == FSM3_MODULE_LENGTH ?
                    FeatureStringType.OsaModule : FeatureStringType.None;
            }

            // A string with no colon whose count matched no case is classified as None.
            return FeatureStringType.None;
        }

        #endregion Methods
    }
    #endregion
}
