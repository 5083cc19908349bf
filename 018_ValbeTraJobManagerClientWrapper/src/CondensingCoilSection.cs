/*
 * Keeps a heater and condensing info on top of the coil section base, with value equality,
 * hashing, printing and copying spelled out over the two private fields. A new instance starts
 * with a fresh Heater and CondensingInfo, and the copy constructor hands the same two objects to
 * the copy instead of cloning them.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record CondensingCoilSection: CoilSection, ICondensingCoilSection
{
    #region Private Fields
    /// <summary>
    /// Hiding the backing fields in the debugger leaves only the public properties on view, so each
    /// value shows once.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHeater? iHeater;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICondensingInfo? iCondensingInfo;
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(CondensingCoilSection);

    #endregion

    #region Interface Implementation

    public IHeater? Heater { get => iHeater; set => iHeater = value; }

    public ICondensingInfo? CondensingInfo { get => iCondensingInfo; set => iCondensingInfo = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("CondensingCoilSection");
        b.Append(" { ");
        // Produces "CondensingCoilSection { <base members>, Heater = ..., CondensingInfo = ... }",
        // where the nested objects supply their own text.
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
        builder.Append(", CondensingInfo = ");
        builder.Append(this.CondensingInfo);
        return true;
    }

    /// <summary>
    /// If both fields are null, each adds 0, so the result is the base hash multiplied by
    /// -1521134295 twice.
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<IHeater>.Default.GetHashCode(iHeater)) * -1521134295) + EqualityComparer<ICondensingInfo>.Default.GetHashCode(iCondensingInfo);

    public virtual bool Equals(CondensingCoilSection? other) => (object)this == other || (base.Equals((CoilSection?)other) && EqualityComparer<IHeater?>.Default.Equals(iHeater, other.iHeater) && EqualityComparer<ICondensingInfo?>.Default.Equals(iCondensingInfo, other.iCondensingInfo));

    protected CondensingCoilSection(CondensingCoilSection original) : base(original)
    {
        this.iHeater = original.iHeater;
        this.iCondensingInfo = original.iCondensingInfo;
    }

    public CondensingCoilSection()
    {
        this.iHeater = new Heater();
        this.iCondensingInfo = new CondensingInfo();
    }

    #endregion
}
