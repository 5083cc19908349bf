/*
 * Holds a heater and steam info for a steam coil on the coil section base, with record equality,
 * hashing, printing and copying written out over the private fields. The properties read and write
 * those fields with no checks, so null is accepted; it then prints as an empty value and hashes as
 * 0.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record SteamCoilSection : CoilSection, ISteamCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHeater? iHeater;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ISteamInfo? iSteamInfo;
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(SteamCoilSection);

    #endregion

    #region Interface Implementation

    public IHeater? Heater { get => iHeater; set => iHeater = value; }

    public ISteamInfo? SteamInfo { get => iSteamInfo; set => iSteamInfo = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("SteamCoilSection");
        b.Append(" { ");
        if (PrintMembers(b))
            b.Append(' ');
        b.Append('}');
        return b.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Heater = ");
        builder.Append(this.Heater);
        builder.Append(", SteamInfo = ");
        builder.Append(this.SteamInfo);
        return true;
    }

    /// <summary>
    /// For example, with a heater hash of 7 and null steam info, the result is (base * -1521134295
    /// + 7) * -1521134295 + 0.
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<IHeater>.Default.GetHashCode(iHeater)) * -1521134295) + EqualityComparer<ISteamInfo>.Default.GetHashCode(iSteamInfo);

    public virtual bool Equals(SteamCoilSection? other) => (object)this == other || (base.Equals((CoilSection?)other) && EqualityComparer<IHeater?>.Default.Equals(iHeater, other.iHeater) && EqualityComparer<ISteamInfo?>.Default.Equals(iSteamInfo, other.iSteamInfo));

    /// <summary>
    /// Record copying, such as a with expression, runs through here; the copy starts with the same
    /// heater and steam info objects as the original.
    /// </summary>
    protected SteamCoilSection(SteamCoilSection original) : base(original)
    {
        this.iHeater = original.iHeater;
        this.iSteamInfo = original.iSteamInfo;
    }

    public SteamCoilSection()
    {
        this.iHeater = new Heater();
        this.iSteamInfo = new SteamInfo();
    }
    #endregion
}
