/*
 * Keeps each category's selected FeatureOption in step with a FeatureString object, with FsInfo
 * supplying the categories, options and unit-option data. A change made here goes into
 * CategoryValues first. With validation it is then written to the FeatureString without events,
 * and other categories whose option conditions no longer hold are replaced. A final write uses the
 * caller's event choice. A change event from the FeatureString copies differing codes back into
 * CategoryValues, and _ignoreNextFSUpdate skips one such callback. Assigning or first reading
 * FsString also rebuilds each category's AffectedUnitOptions from FsInfo, so FsInfo must be set by
 * then. The static factories build a populated instance from FsInfo data and a feature string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;

namespace QUANOTO.FeatureStrings;

public class FeatureStringValues {
  public FeatureStringInfo FsInfo {
    get => _featureStringInfo;
    set => _featureStringInfo = value;
  }

  /// <summary>
  /// A fresh list on each call, so callers can keep it while the dictionary changes.
  /// </summary>
  public List<string> CategoryValueKeys => CategoryValues.Keys.ToList();

  /// <summary>
  /// Raised by InvokeOnFsUpdated, both after a SetCategoryValue call with triggerEvents and after a
  /// change from the FeatureString has been copied back.
  /// </summary>
  public event EventHandler<FeatureStringUpdateEventArgs> OnFsChanged;

  public Dictionary<string, FeatureOption> CategoryValues {
    get => _categoryValues;
    // Before replacing the dictionary, the setter snapshots every current category's option code
    // into _prevCatOptions. This way PreviousCategoryOptionCodes describes the dictionary being
    // replaced.
    set {
      _prevCatOptions.Clear();
      foreach (var pair in CategoryValues) {
        _prevCatOptions.Add(pair.Key, pair.Value.Option);
      }

      _categoryValues = value;
    }
  }

  /// <summary>
  /// An immutable copy, so callers cannot alter the recorded previous codes.
  /// </summary>
  public ImmutableDictionary<
    string,
    string
  > PreviousCategoryOptionCodes => _prevCatOptions
    .ToImmutableDictionary(pair => pair.Key, pair => pair.Value);

  /// <summary>Gets the selected option for every feature.</summary>
  /// <returns>Dictionary(key = featureCode, value = selected optionCode)</returns>
  public Dictionary<
    string,
    string
  > Serialized {
    // Builds a new dictionary on every read, so changes to it do not reach CategoryValues.
    get {
      var serializedCategoryValues = new Dictionary<string, string>();
      foreach (var categoryValue in CategoryValues)
        serializedCategoryValues
          .Add(categoryValue.Key, categoryValue.Value.Option);
      return serializedCategoryValues;
    }
  }

  private FeatureString _fsString;

  public FeatureString FsString {
    // The first read builds the FeatureString from the concatenated option codes, subscribes the
    // copy-back handler and computes affected unit options, which needs FsInfo.
    get {
      if (_fsString == null) {
        _fsString = FeatureString.CreateInstance(GetFeatureStringOnly());
        _fsString.OnFsChanged += (sender, args) => UpdateCategoryValuesFromFeatureString();
        UpdateAffectedUnitOptionsPerCategory();
      }

      return _fsString;
    }
    // Assigning subscribes the copy-back handler to the new instance and recomputes affected unit
    // options from FsInfo.
    set {
      _fsString = value;
      _fsString.OnFsChanged += (sender, args) => UpdateCategoryValuesFromFeatureString();
      UpdateAffectedUnitOptionsPerCategory();
    }
  }

  public FeatureStringType FsType => FsString.FsType;

  private FeatureStringInfo _featureStringInfo = null;
  /// <summary>
  /// True between a write asked to trigger events and the next copy-back callback, which then only
  /// clears it.
  /// </summary>
  private bool _ignoreNextFSUpdate = false;
  private Dictionary<string, FeatureOption> _categoryValues = new Dictionary<string, FeatureOption>();
  /// <summary>
  /// Per category, the option code held before its most recent change of code.
  /// </summary>
  private readonly Dictionary<string, string> _prevCatOptions = new Dictionary<string, string>();

  /// <summary>
  /// fsi may be null, but FsInfo must be assigned before FsString is first used.
  /// </summary>
  public FeatureStringValues(FeatureStringInfo? fsi = null) => _featureStringInfo = fsi;

  /// <summary>
  /// Empties every category's AffectedUnitOptions and gives each category code its own bucket. A
  /// repeated code would make Add throw.
  /// </summary>
  private void UpdateAffectedUnitOptionsPerCategory() {
    var aufPerCategory = new Dictionary<string, List<UnitOption>>();

    foreach (var category in FsInfo.Categories) {
      category.AffectedUnitOptions.Clear();
      aufPerCategory.Add(category.Code, new List<UnitOption>());
    }

    // Keeps conditions for Generic or this string's type, whose Gen is blank or contains this
    // string's Gen, and whose condition text is not blank.
    var unitOptionConditions = _fsString.UnitOptions.UnitOptionConditions
      .Where(uo => (uo.FsType == FeatureStringType.Generic || uo.FsType == _fsString.FsType) &&
                   (string.IsNullOrWhiteSpace(uo.Gen) || uo.Gen.Contains(_fsString.Gen)) &&
                   !string.IsNullOrWhiteSpace(uo.Condition)
      )
      .ToList();

    // Replace all condition substrings with normalized version to avoid multiple iterations through NormalizeConditionStringFormat()
    var newSubstringCondition = new List<UnitOptionCondition>();
    foreach (var condition in unitOptionConditions)
      newSubstringCondition.Add(
        new UnitOptionCondition(
          condition.FsType,
          condition.Gen,
          condition.Has,
          _fsString.NormalizeConditionStringFormat(condition.Condition)
        )
      );

    // Each condition adds its Has to every category its text mentions, following HAS_ references
    // recursively.
    foreach (var unitOptionCondition in newSubstringCondition)
      ApplyFeaturesAffectingUnitOptionsToResult(
        unitOptionCondition,
        newSubstringCondition,
        aufPerCategory
      );

    // Distinct removes the repeats that references to the same condition produce.
    foreach (var category in FsInfo.Categories)
      category.AffectedUnitOptions = aufPerCategory[category.Code].Distinct().ToList();
  }

  /// <summary>
  /// Strips parentheses and turns "!" into "-" before splitting on spaces. For example, "(!AB-1
  /// HAS_X)" becomes the tokens "-AB-1" and "HAS_X". Tokens with neither HAS_ nor "-" are skipped.
  /// </summary>
  private void ApplyFeaturesAffectingUnitOptionsToResult(UnitOptionCondition thisCondition, List<UnitOptionCondition> unitOptionConditions, Dictionary<string, List<UnitOption>> result) {
    var split = thisCondition.Condition
      .Replace("(", "")
      .Replace(")", "")
      .Replace("!", "-")
      .Split(' ');

    var key = "";
    foreach(var item in split) {
      // Checked before "-" because a negated reference such as "-HAS_X" also contains "-". The
      // label after HAS_ selects every condition whose Has has that text, and each is processed
      // with its own Has.
      if (item.Contains("HAS_")) {
        var index = item.IndexOf("HAS_");
        var hasLabel = item.Substring(index, item.Length - index);
        var conditions = unitOptionConditions
          .Where(uoc => uoc.Has.ToString() == hasLabel.Replace("HAS_", ""))
          .ToList()
        ;

        foreach (var condition in conditions)
          ApplyFeaturesAffectingUnitOptionsToResult(condition, unitOptionConditions, result);
      } else if (item.Contains('-')) {
        var categoryCode = item.Split('-');
        // Taking the second-to-last segment handles both "AB-1" giving "AB" and the negated
        // "-AB-1" giving "AB".
        key = categoryCode[categoryCode.Length - 2]; // Ensures first element in split is the valid feature code
        key = FsString.GetKey(key);

        // A category code that has no bucket stops the whole update with an exception naming the
        // key and the condition.
        if (result.ContainsKey(key))
          result[key].Add(thisCondition.Has);
        else {
          var builder = new StringBuilder();
          builder.AppendLine($"Feature: '{key}' is empty or missing from the dictionary data");
          builder.AppendLine("condition:");
          builder.AppendLine($"{thisCondition.Has}, {thisCondition.Condition}");
          throw new Exception(builder.ToString());
        }
      }
    }
  }

  private void UpdateCategoryValuesFromFeatureString() {
    // Consumes the skip flag set by an event-triggering write from this class, so that write is
    // not copied back.
    if (_ignoreNextFSUpdate) _ignoreNextFSUpdate = false;
    else {
      foreach (var categoryCode in FsString.CategoryCodes) {
        try {
          // Only categories whose code differs are rewritten, without validation or events. The
          // single event is raised after the loop.
          if (CategoryValues[categoryCode].Option != FsString.FeatureByName(categoryCode))
            SetCategoryValue(categoryCode, FsString.FeatureByName(categoryCode), false, false);
        }
        // CategoryValues[categoryCode] cannot be assigned for validation purposes because the dictionary will
        // reflect data based on FsString.FullFeatureString and the current default before validation occurs.
        catch {
          // A missing category key or any failure in SetCategoryValue is rethrown with the
          // category code.
          throw new Exception("FSV.UpdateCategoryValuesFromString: Could not update category " + categoryCode);
        }
      }

      InvokeOnFsUpdated();
    }
  }

  private void InvokeOnFsUpdated() => OnFsChanged?.Invoke(this, new FeatureStringUpdateEventArgs());

  public FeatureOption GetCategoryValue(string categoryCode) {
    // Upper-cases the code and returns null when the category is not in CategoryValues.
    categoryCode = categoryCode.ToUpper();
    FeatureOption result = null;
    if (CategoryValues.ContainsKey(categoryCode)) result = CategoryValues[categoryCode];
    return result;
  }

  /// <summary>
  /// The index follows the dictionary's enumeration order. ElementAt throws for an index outside
  /// the dictionary.
  /// </summary>
  public void SetCategoryValue(int index, FeatureOption option, bool doValidation = true, bool triggerEvents = true) =>
    SetCategoryValue(CategoryValues.ElementAt(index).Key, option, doValidation, triggerEvents);

  public void SetCategoryValue(string categoryCode, string optionCode, bool doValidation = true, bool triggerEvents = true) {
    // Among FsInfo options with this code, the first whose condition holds wins, and otherwise the
    // first with the code is used. A null FsInfo or an unknown code ends in the exception below.
    categoryCode = FsString.GetKey(categoryCode);
    var availableOptions = _featureStringInfo
      ?.Categories.FirstOrDefault(c => c.Code == categoryCode)
      ?.Options.Where(opt => opt.Option == optionCode).ToList();

    var availableOption = availableOptions?.FirstOrDefault(opt => FsString.MeetsCondition(opt.ConditionString)) ??
                          availableOptions?.FirstOrDefault();

    if (availableOption == null)
    {
      throw new Exception($"FSV.SetCategoryValue: No available option object found for Category {categoryCode}, Option {optionCode}");
    }

    var option = availableOption;

    SetCategoryValue(categoryCode, option, doValidation, triggerEvents);
  }

  public void SetCategoryValue(string categoryCode, FeatureOption option, bool doValidation = true, bool triggerEvents = true) {
    try {
      // The dictionary is updated first, so a category-code check failure stops before FsString is
      // touched.
      ApplyOptionToCategoryDictionary(categoryCode, option);

      if (doValidation) {
        // Two-step define and correct approach smooths transition from invalid to invalid
        FsString.SetFeatureByName(categoryCode, option.Option, false);
        // Runs after the silent write so that conditions are evaluated against the string that
        // already holds the new option.
        CorrectInvalidatedOptions(categoryCode);
      }

      // True exactly when this write is asked to trigger events, so one following copy-back
      // callback is ignored.
      _ignoreNextFSUpdate = triggerEvents;
      FsString.SetFeatureByName(categoryCode, option.Option, triggerEvents);

      if (triggerEvents) InvokeOnFsUpdated();
    }
    catch(Exception e) {
      // Wraps any failure with the attempted category-option pair and the current full feature
      // string.
      throw new Exception(
        $"FSV.SetCategoryValue: Could not apply feature change \"{categoryCode}-{option.Option}\" to FeatureString {FsString.FullFeatureString}.  Error: {e.Message}");
    }
  }

  private void ApplyOptionToCategoryDictionary(string categoryCode, FeatureOption option) {
    // The category code must appear in FsString's feature name list. A category seen for the first
    // time records its own new code as previous. A change from "1" to "2" records "1", while
    // setting the same code only replaces the option object.
    categoryCode = categoryCode.ToUpper();

    if (!FsString.GetFeatureNameList().Contains(categoryCode))
      throw new Exception("FSV.ApplyOptionToCategoryDictionary: Category Code " + categoryCode + " is invalid.");


    if (!_prevCatOptions.ContainsKey(categoryCode)) _prevCatOptions.Add(categoryCode, option.Option);
    if (!CategoryValues.ContainsKey(categoryCode)) CategoryValues.Add(categoryCode, option);
    if (CategoryValues[categoryCode].Option != option.Option) _prevCatOptions[categoryCode] = CategoryValues[categoryCode].Option;
    CategoryValues[categoryCode] = option;
  }

  /// <summary>
  /// A worklist: each pass corrects one queued category, then queues the categories left invalid.
  /// changeHistory records, per category, which correction flagged it, and a category is not queued
  /// again by the same corrector. Since there are finitely many category and corrector pairs, the
  /// loop ends. Example: changing A invalidates B, which is queued with history B:[A]. Correcting B
  /// then flags C as C:[B]. The loop stops once a pass queues nothing new.
  /// </summary>
  private void CorrectInvalidatedOptions(string firstChangedCategory) {
    var changeHistory = new Dictionary<string, List<string>>();

    var previousCorrectedCategory = firstChangedCategory;
    var invalidCategories = new List<string>();

    do {
      // The first pass corrects nothing. It only collects what the first change invalidated,
      // including that category itself if its new option's condition fails.
      if (invalidCategories.Count > 0) {
        previousCorrectedCategory = invalidCategories.First();
        invalidCategories.Remove(previousCorrectedCategory);
        CorrectCategoryOption(previousCorrectedCategory);
      }

      var foundCategories = GetInvalidOptions()
        .Select(opt => opt.Category).ToList()
        .Where(cat =>
          !invalidCategories.Contains(cat) &&
          (!changeHistory.ContainsKey(cat) ||
           !changeHistory[cat].Contains(previousCorrectedCategory))
        )
        .ToList()
      ;

      foreach (var category in foundCategories)
        if (changeHistory.ContainsKey(category))
          changeHistory[category].Add(previousCorrectedCategory);
        else changeHistory.Add(category, [previousCorrectedCategory]);

      invalidCategories.AddRange(foundCategories);
    } while (invalidCategories.Count > 0);
  }

  /// <summary>
  /// The replacement is chosen in this order: a valid option with the current code, then a
  /// fallback, then the first valid option, then the category's first option, then the current
  /// option unchanged. The result is written silently to both stores.
  /// </summary>
  private void CorrectCategoryOption(string categoryCode) {
    var cat = _featureStringInfo.Categories.FirstOrDefault(c => c.Code == categoryCode);
    var currentOption = CategoryValues[categoryCode];
    var validOptions = cat.Options.Where(opt => FsString.MeetsCondition(opt.ConditionString)).ToList();

    FeatureOption replacedOption = null;
    // Each fallback key is a condition and its value a comma-separated code list. Only the first
    // entry whose condition holds is used, and its codes are tried in order. For example, with
    // "B,C" and valid options [C, D], C is chosen. If none of its codes are valid, later entries
    // are not tried.
    foreach (var fallbackOption in currentOption.FallbackOptions) {
      if (!FsString.MeetsCondition(fallbackOption.Key)) continue; // Only choose valid condition options
      var fallbackCodes = fallbackOption.Value.Split(',');

      // Select next best option in order of availability in fallbackCodes
      for (var i = 0; i < fallbackCodes.Length && replacedOption == null; i++)
        replacedOption = validOptions.FirstOrDefault(opt => opt.Option == fallbackCodes[i]);
      break;
    }

    var substituteOption = validOptions.FirstOrDefault(opt => opt.Option == currentOption.Option);
    var firstValidOptionFound = validOptions.FirstOrDefault();
    var firstOptionFound = cat.Options.FirstOrDefault();

    var option = substituteOption ??
                 replacedOption ??
                 firstValidOptionFound ??
                 firstOptionFound ??
                 currentOption;

    ApplyOptionToCategoryDictionary(cat.Code, option);
    FsString.SetFeatureByName(cat.Code, option.Option, false);
  }

  /// <summary>
  /// The selected options whose condition fails against the current FsString.
  /// </summary>
  public List<FeatureOption> GetInvalidOptions() => CategoryValues
    .Where(kvp => !FsString.MeetsCondition(kvp.Value.ConditionString))
    .Select(kvp => kvp.Value)
    .ToList();

  public List<FeatureOption> GetValidOptions(string categoryCode) => _featureStringInfo
    .Categories.FirstOrDefault(c => c.Code == categoryCode)
    .Options.Where(opt => FsString.MeetsCondition(opt.ConditionString))
    .ToList();

  /// <summary>
  /// Returns null when the category has no option with this code whose condition holds.
  /// </summary>
  public FeatureOption GetValidOption(string categoryCode, string optionCode) => _featureStringInfo
    .Categories.FirstOrDefault(c => c.Code == categoryCode)
    .Options.FirstOrDefault(opt => opt.Option == optionCode && FsString.MeetsCondition(opt.ConditionString));

  #region Feature String Stuff

  /// <summary>
  /// Uppercase letters, digits and the period.
  /// </summary>
  private const string ALLOWABLE_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890.";

  /// <summary>
  /// Keeps only allowed characters in their original order, so "ab-C1.2" becomes "C1.2". Lowercase
  /// letters are dropped rather than converted.
  /// </summary>
  public static string CleanFeatureString(string featureString) => featureString
    .Where(c => ALLOWABLE_CHARACTERS.Contains(c))
    .Aggregate(string.Empty, (current, c) => current + c)
  ;

  /// <summary>
  /// Joins the option codes with no separator, so options "12" and "X" give "12X".
  /// </summary>
  public string GetFeatureStringOnly() {
    var splitFeatureString
      = CategoryValues.Select(c => c.Value.Option).ToArray();
    var featureString = string.Join("", splitFeatureString);
    return featureString;
  }

  /// <summary>
  /// Create a FeatureStringValues instance populated by a feature string and it's associated info.
  /// </summary>
  public static FeatureStringValues CreateFromFeatureStringInfo(FeatureStringInfo info, string featureString) {
    // FsInfo is assigned before FsString in the initializer because the FsString setter reads
    // FsInfo.Categories.
    var fsv = new FeatureStringValues() {
      FsInfo = info,
      FsString = FeatureString.CreateInstance(featureString)
    };

    try {
      foreach (var category in info.Categories) {
        var optionCode = fsv.FsString.FeatureByName(category.Code);

        // Prefers an option with the parsed code whose condition holds, then any option with that
        // code, then the category's first option. An empty category throws.
        var option = category.Options.FirstOrDefault(opt =>
                       opt.Option == optionCode && fsv.FsString.MeetsCondition(opt.ConditionString)) ??
                     category.Options.FirstOrDefault(opt => opt.Option == optionCode) ??
                     category.Options.FirstOrDefault();

        if (option == null) {
          throw new Exception(
            $"No valid options available for {fsv.FsType}->{fsv.FsString.Gen}->{category.Code}");
        }

        // Set without validation or events, so the input combination is kept even if some
        // conditions fail.
        fsv.SetCategoryValue(category.Code, option, false, false);
      }
    }
    catch (Exception ex) {
      // Any failure, including the one above, is rethrown with this prefix and the inner message.
      throw new Exception("FSV.CreateFromFeatureStringInfo: " + ex.Message);
    }

    return fsv;
  }

  /// <summary>
  /// Values of a feature string with its generation's categories from the feature master (and
  /// the options' conditions when a condition repository is given).
  /// </summary>
  public static FeatureStringValues GetFeatureStringValuesForFeatureString(string featureString, IFeatureStringRepository repository, IConditionRepository conditions = null) =>
    CreateFromFeatureStringInfo(new FeatureStringInfo(FeatureString.CreateInstance(featureString).Gen, repository, conditions), featureString);
  #endregion

  /// <summary>
  /// Returns an empty dictionary for an unknown category. For repeated valid codes, the first
  /// option's description is kept.
  /// </summary>
  public static Dictionary<string, string> GetValidOptionsDescriptionDictionary(FeatureStringValues fsv, string catId) {
    var result = new Dictionary<string, string>();
    var category = fsv.FsInfo.Categories.FirstOrDefault(c => c.Code == catId);

    if (category is null)
      return result;

    var options = category
      .Options
      .Where(opt =>
        fsv.FsString.MeetsCondition(opt.ConditionString)
      )
      .ToList()
    ;

    options.ForEach(opt => {
      if (!result.ContainsKey(opt.Option))
        result.Add(opt.Option, opt.Description);
    });

    return result;
  }
}
