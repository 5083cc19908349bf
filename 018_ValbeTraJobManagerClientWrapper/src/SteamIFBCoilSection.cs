/*
 * Stores a heater and steam info on the coil section base as a record type of its own, so record
 * equality can tell it apart from other sections with the same fields through EqualityContract.
 * Equality, hashing, text and copying are written out over the two private fields, and a new
 * instance starts with fresh Heater and SteamInfo objects.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record SteamIFBCoilSection: CoilSection, ISteamIFBCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHeater? iHeater;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ISteamInfo? iSteamInfo;
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(SteamIFBCoilSection);

    #endregion

    #region Interface Implementation

    public IHeater? Heater { get => iHeater; set => iHeater = value; }

    public ISteamInfo? SteamInfo { get => iSteamInfo; set => iSteamInfo = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("SteamIFBCoilSection");
        b.Append(" { ");
        if (PrintMembers(b))
            b.Append(' ');
        b.Append('}');
        return b.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, followed by ", " only when the base printed something, then
        // Heater and SteamInfo in that order.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Heater = ");
        builder.Append(this.Heater);
        builder.Append(", SteamInfo = ");
        builder.Append(this.SteamInfo);
        return true;
    }

    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<IHeater>.Default.GetHashCode(iHeater)) * -1521134295) + EqualityComparer<ISteamInfo>.Default.GetHashCode(iSteamInfo);

    /// <summary>
    /// When other is the same instance, the reference check returns true at once and skips the base
    /// and field comparisons.
    /// </summary>
    public virtual bool Equals(SteamIFBCoilSection? other) => (object)this == other || (base.Equals((CoilSection?)other) && EqualityComparer<IHeater?>.Default.Equals(iHeater, other.iHeater) && EqualityComparer<ISteamInfo?>.Default.Equals(iSteamInfo, other.iSteamInfo));

    protected SteamIFBCoilSection(SteamIFBCoilSection original) : base(original)
    {
        this.iHeater = original.iHeater;
        this.iSteamInfo = original.iSteamInfo;
    }
    public SteamIFBCoilSection()
    {
        this.iHeater = new Heater();
        this.iSteamInfo = new SteamInfo();
    }
    #endregion
}
