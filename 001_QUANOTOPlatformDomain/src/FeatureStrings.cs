/*
 * Holds feature string conversion data: a named bucket with a description, and one conversion
 * record made of input and output types, a condition, category, option and its mask, match type
 * and notes.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain;

internal class FeatureStringConversionBucket
{
    internal string Name;
    internal string Description;

    public FeatureStringConversionBucket(string name, string description)
    {
        Name = name;
        Description = description;
    }

    public override string ToString()
    {
        return Name + ": " + Description;
    }
}

internal class FeatureStringConversionOutput
{
    internal string FsTypeInput;
    internal string FsTypeOutput;
    internal string Gen;
    internal string ConditionString;
    internal string Category;
    internal string Option;
    internal string OptionMask;
    internal string MatchType;
    internal string Notes;

    public override string ToString()
    {
        // A null, empty or whitespace-only condition is left out of the text. For example,
        // Category "A", Option "B" and Notes "n" give "A-B (n)", and a condition "c" appends ",
        // ConditionString: c".
        if (string.IsNullOrWhiteSpace(ConditionString))
        {
            return $"{Category}-{Option} ({Notes})";
        }
        return $"{Category}-{Option} ({Notes}), ConditionString: {ConditionString}";
    }
}
