/*
 * Keeps a heater and fluid info on the coil section base, with equality, hashing, text and copying
 * written out by hand. Its EqualityContract returns its own type, so record equality keeps it
 * apart from other section types that carry the same fields, such as HotWaterCoilSection.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record HotWaterIFBCoilSection: CoilSection, IHotWaterIFBCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHeater? iHeater;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IFluidInfo? iFluidInfo;
    #endregion

    #region Overrides
    protected override Type EqualityContract => typeof(HotWaterIFBCoilSection);

    #endregion

    #region Interface Implementation

    public IHeater? Heater { get => iHeater; set => iHeater = value; }

    public IFluidInfo? FluidInfo { get => iFluidInfo; set => iFluidInfo = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("HotWaterIFBCoilSection");
        b.Append(" { ");
        // With both nested objects present, the result reads "HotWaterIFBCoilSection { <base
        // members>, Heater = <heater text>, FluidInfo = <fluid text> }".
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
        builder.Append(", FluidInfo = ");
        builder.Append(this.FluidInfo);
        return true;
    }

    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<IHeater>.Default.GetHashCode(iHeater)) * -1521134295) + EqualityComparer<IFluidInfo>.Default.GetHashCode(iFluidInfo);

    public virtual bool Equals(HotWaterIFBCoilSection? other) => (object)this == other || (base.Equals((CoilSection?)other) && EqualityComparer<IHeater?>.Default.Equals(iHeater, other.iHeater) && EqualityComparer<IFluidInfo?>.Default.Equals(iFluidInfo, other.iFluidInfo));

    protected HotWaterIFBCoilSection(HotWaterIFBCoilSection original) : base(original)
    {
        this.iHeater = original.iHeater;
        this.iFluidInfo = original.iFluidInfo;
    }

    public HotWaterIFBCoilSection()
    {
        // Each instance builds its own nested objects, so two new instances compare equal only if
        // Heater and FluidInfo compare equal by value; types that compare by reference alone would
        // make them differ.
        this.iHeater = new Heater();
        this.iFluidInfo = new FluidInfo();
    }

    #endregion
}
