/*
 * Builds one Keys record from the feature string per call, then applies the same column rules in
 * two ways: as LINQ expressions that Entity Framework Core turns into SQL, and in memory through
 * Matches for ModelMatches. The two paths must be changed together, or a row can pass the query
 * and then fail ModelMatches. FsType is always compared by equality, never by Contains, in both
 * paths.
 */
using Microsoft.EntityFrameworkCore;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.DataAccess;

/// <summary>
/// Matches catalogue rows to a feature string on their FsType, Gen, BoxSize, Size (and Voltage)
/// columns, in the database. A blank column matches every unit; a filled one matches when it holds
/// the unit's value, so one row can list several ("RN;RQ"). With inverseRules a filled column also
/// matches when the unit's value holds it (a row "0" for size "016"). The condition string is
/// tested in memory (ModelMatches, or the DAO's GetResults).
/// </summary>
internal static class BaseEntityMatchExtensions
{
    /// <summary>
    /// Taken once before the query is built, so each lambda compares columns against fixed values
    /// rather than recomputing them per row.
    /// </summary>
    private sealed record Keys(string FsType, string Gen, string BoxSize, string Size, string Voltage);

    /// <summary>
    /// Null Gen, BoxSize and Voltage become "", and "" is contained in every string, so in Matches
    /// a unit without, say, a BoxSize matches any filled BoxSize column.
    /// </summary>
    private static Keys GetKeys(FeatureString fs) => new(
        PerformanceDAO.GetFsTypeString(fs),
        fs.Gen ?? "",
        fs.UnitDetails.BoxSize ?? "",
        fs.FeatureByName("SIZE", false),
        fs.Voltage ?? "");

    internal static IQueryable<T> WhereBaseEntityMatches<T>(this IQueryable<T> query, FeatureString fs, bool asSplitQuery = false, bool inverseRules = false) where T : BaseEntity
    {
        var k = GetKeys(fs);
        // Contains tests substrings, not list items: a row Size "016;020" also matches a unit size
        // "16". WhereBaseEntityMatches never looks at Voltage, even for entities that have it.
        query = inverseRules
            ? query.Where(e => (e.FsType == null || e.FsType == "" || e.FsType == k.FsType)
                && (e.Gen == null || e.Gen == "" || e.Gen.Contains(k.Gen) || k.Gen.Contains(e.Gen))
                && (e.BoxSize == null || e.BoxSize == "" || e.BoxSize.Contains(k.BoxSize) || k.BoxSize.Contains(e.BoxSize))
                && (e.Size == null || e.Size == "" || e.Size.Contains(k.Size) || k.Size.Contains(e.Size)))
            : query.Where(e => (e.FsType == null || e.FsType == "" || e.FsType == k.FsType)
                && (e.Gen == null || e.Gen == "" || e.Gen.Contains(k.Gen))
                && (e.BoxSize == null || e.BoxSize == "" || e.BoxSize.Contains(k.BoxSize))
                && (e.Size == null || e.Size == "" || e.Size.Contains(k.Size)));
        // AsSplitQuery is applied after the filter; it makes EF Core load included collections
        // through separate SQL queries.
        return asSplitQuery ? query.AsSplitQuery() : query;
    }

    internal static IQueryable<T> WhereBaseEntityRequiredConditionStringMatches<T>(this IQueryable<T> query, FeatureString fs) where T : BaseEntityRequiredConditionString
    {
        var k = GetKeys(fs);
        // Stricter than the other filters: FsType must equal the unit's and Gen must contain it,
        // so a blank FsType or Gen is not a wildcard here. This filter has no inverse form and no
        // Voltage test.
        return query.Where(e => e.FsType == k.FsType
            && e.Gen.Contains(k.Gen)
            && (e.BoxSize == null || e.BoxSize == "" || e.BoxSize.Contains(k.BoxSize))
            && (e.Size == null || e.Size == "" || e.Size.Contains(k.Size)));
    }

    internal static IQueryable<T> WhereBaseEntityVoltageMatches<T>(this IQueryable<T> query, FeatureString fs, bool asSplitQuery = false, bool inverseRules = false) where T : BaseEntityVoltage
    {
        var k = GetKeys(fs);
        query = inverseRules
            ? query.Where(e => (e.FsType == null || e.FsType == "" || e.FsType == k.FsType)
                && (e.Gen == null || e.Gen == "" || e.Gen.Contains(k.Gen) || k.Gen.Contains(e.Gen))
                && (e.BoxSize == null || e.BoxSize == "" || e.BoxSize.Contains(k.BoxSize) || k.BoxSize.Contains(e.BoxSize))
                && (e.Size == null || e.Size == "" || e.Size.Contains(k.Size) || k.Size.Contains(e.Size))
                && (e.Voltage == null || e.Voltage == "" || e.Voltage.Contains(k.Voltage) || k.Voltage.Contains(e.Voltage)))
            : query.Where(e => (e.FsType == null || e.FsType == "" || e.FsType == k.FsType)
                && (e.Gen == null || e.Gen == "" || e.Gen.Contains(k.Gen))
                && (e.BoxSize == null || e.BoxSize == "" || e.BoxSize.Contains(k.BoxSize))
                && (e.Size == null || e.Size == "" || e.Size.Contains(k.Size))
                && (e.Voltage == null || e.Voltage == "" || e.Voltage.Contains(k.Voltage)));
        return asSplitQuery ? query.AsSplitQuery() : query;
    }

    /// <summary>
    /// The same match for a row already in memory, condition string included.
    /// </summary>
    internal static bool ModelMatches(this BaseEntity e, FeatureString fs, bool inverseRules = false) =>
        Matches([e.FsType, e.Gen, e.BoxSize, e.Size], GetKeys(fs), null, inverseRules) && fs.MeetsCondition(e.ConditionString);

    /// <summary>
    /// On a BaseEntityVoltage-typed value this overload also checks Voltage; the BaseEntity
    /// overload passes null, which Column counts as blank. MeetsCondition runs only when the
    /// columns already match.
    /// </summary>
    internal static bool ModelMatches(this BaseEntityVoltage e, FeatureString fs, bool inverseRules = false) =>
        Matches([e.FsType, e.Gen, e.BoxSize, e.Size], GetKeys(fs), e.Voltage, inverseRules) && fs.MeetsCondition(e.ConditionString);

    private static bool Matches(string[] row, Keys k, string? voltage, bool inverseRules)
    {
        // A blank value matches any key; with inverse set, a row value found inside the key also
        // matches.
        static bool Column(string? value, string key, bool inverse) =>
            string.IsNullOrEmpty(value) || value.Contains(key) || (inverse && key.Contains(value));
        return (string.IsNullOrEmpty(row[0]) || row[0] == k.FsType)
            && Column(row[1], k.Gen, inverseRules)
            && Column(row[2], k.BoxSize, inverseRules)
            && Column(row[3], k.Size, inverseRules)
            && Column(voltage, k.Voltage, inverseRules);
    }
}
