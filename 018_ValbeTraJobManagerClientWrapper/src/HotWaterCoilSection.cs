/*
 * Describes a hot water coil as a heater plus fluid info on the coil section base, with record
 * equality, hashing, text and copying written out by hand. Equals and GetHashCode walk the same
 * two fields in the same order, so equal instances get equal hashes as long as the nested objects
 * keep that rule too.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record HotWaterCoilSection: CoilSection, IHotWaterCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHeater? iHeater;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IFluidInfo? iFluidInfo;
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(HotWaterCoilSection);

    #endregion

    #region Interface Implementation

    public IHeater? Heater { get => iHeater; set => iHeater = value; }

    public IFluidInfo? FluidInfo { get => iFluidInfo; set => iFluidInfo = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("HotWaterCoilSection");
        b.Append(" { ");
        if (PrintMembers(b))
            b.Append(' ');
        b.Append('}');
        return b.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " goes in only when the base reports that it printed members, so the list never
        // opens with a stray separator.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Heater = ");
        builder.Append(this.Heater);
        builder.Append(", FluidInfo = ");
        builder.Append(this.FluidInfo);
        return true;
    }

    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<IHeater>.Default.GetHashCode(iHeater)) * -1521134295) + EqualityComparer<IFluidInfo>.Default.GetHashCode(iFluidInfo);

    public virtual bool Equals(HotWaterCoilSection? other) => (object)this == other || (base.Equals((CoilSection?)other) && EqualityComparer<IHeater?>.Default.Equals(iHeater, other.iHeater) && EqualityComparer<IFluidInfo?>.Default.Equals(iFluidInfo, other.iFluidInfo));

    /// <summary>
    /// Shares the heater and fluid info objects rather than cloning them, so a change made to
    /// either nested object shows up in both the copy and the original.
    /// </summary>
    protected HotWaterCoilSection(HotWaterCoilSection original) : base(original)
    {
        this.iHeater = original.iHeater;
        this.iFluidInfo = original.iFluidInfo;
    }

    public HotWaterCoilSection()
    {
        this.iHeater = new Heater();
        this.iFluidInfo = new FluidInfo();
    }

    #endregion
}
