/*
 * Models a DX coil section as a record holding a cooler and DX info over the coil section base,
 * with hand-written equality, hashing, printing and copying. The DxInfo property reads and writes
 * the field iDXState, and that field is what Equals, GetHashCode and the copy constructor use.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record DXCoilSection: CoilSection, IDXCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ICooler? iCooler;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IDXInfo? iDXState;
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(DXCoilSection);

    #endregion

    #region Interface Implementation

    public ICooler? Cooler { get => iCooler; set => iCooler = value; }

    public IDXInfo? DxInfo { get => iDXState; set => iDXState = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("DXCoilSection");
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
        builder.Append("Cooler = ");
        builder.Append(this.Cooler);
        builder.Append(", DxInfo = ");
        builder.Append(this.DxInfo);
        return true;
    }

    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<ICooler>.Default.GetHashCode(iCooler)) * -1521134295) + EqualityComparer<IDXInfo>.Default.GetHashCode(iDXState);

    /// <summary>
    /// Two instances are equal only when the base coil fields match and the cooler and the DX info
    /// each compare equal through their own Equals.
    /// </summary>
    public virtual bool Equals(DXCoilSection? other) => (object)this == other || (base.Equals((CoilSection?)other) && EqualityComparer<ICooler?>.Default.Equals(iCooler, other.iCooler) && EqualityComparer<IDXInfo?>.Default.Equals(iDXState, other.iDXState));

    protected DXCoilSection(DXCoilSection original) : base(original)
    {
        this.iCooler = original.iCooler;
        this.iDXState = original.iDXState;
    }

    public DXCoilSection()
    {
        // New instances get their own Cooler and DXInfo, so neither property is null until a
        // caller sets it so.
        this.iCooler = new Cooler();
        this.iDXState = new DXInfo();
    }

    #endregion
}
