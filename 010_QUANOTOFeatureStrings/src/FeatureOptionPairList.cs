using System.Collections.Generic;

namespace QUANOTO.FeatureStrings;

/// <summary>
/// Feature name and option pairs, such as the motor features a catalog motor carries.
/// </summary>
public class FeatureOptionPairList : List<KeyValuePair<string, string>> {
}
