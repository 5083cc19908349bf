/*
 * Groups a DX coil section, a cold water coil section and a hot water coil section with two flags,
 * in a record whose equality, hashing, text and copying are written out over the private fields. A
 * new instance fills all three section slots with fresh objects, and the properties read and write
 * those fields directly. ToString hands off to PrintMembers, which lets the base print first and
 * then appends each nested section's own text. A copy made through the copy constructor shares the
 * nested section objects with its original.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record ComboCoilSection: ComponentSection, IComboCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IDXCoilSection? iDXCoilSection;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IColdWaterCoilSection? iColdWaterCoilSection;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHotWaterCoilSection? iHotWaterCoilSection;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool iUseChilled;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool iUsePreheat;
    #endregion

    #region Overrides

    /// <summary>
    /// Returns the exact type that record equality checks, so a section of another record type with
    /// the same base fields does not compare equal to this one.
    /// </summary>
    protected override Type EqualityContract => typeof(ComboCoilSection);

    #endregion

    #region Interface Implementation

    public IDXCoilSection? DxCoilSection { get => iDXCoilSection; set => iDXCoilSection = value; }

    public IColdWaterCoilSection? ColdWaterCoilSection { get => iColdWaterCoilSection; set => iColdWaterCoilSection = value; }

    public IHotWaterCoilSection? HotWaterCoilSection { get => iHotWaterCoilSection; set => iHotWaterCoilSection = value; }

    public bool UseChilled { get => iUseChilled; set => iUseChilled = value; }

    public bool UsePreheat { get => iUsePreheat; set => iUsePreheat = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("ComboCoilSection");
        b.Append(" { ");
        // PrintMembers here returns true unconditionally, so a space always comes before the
        // closing brace; with both flags left false the text ends "UseChilled = False, UsePreheat
        // = False }".
        if (PrintMembers(b))
            b.Append(' ');
        b.Append('}');
        return b.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("DxCoilSection = ");
        // StringBuilder.Append adds nothing for a null object, so a cleared slot prints as
        // "DxCoilSection = , ColdWaterCoilSection = ...".
        builder.Append(DxCoilSection);
        builder.Append(", ColdWaterCoilSection = ");
        builder.Append(this.ColdWaterCoilSection);
        builder.Append(", HotWaterCoilSection = ");
        builder.Append(this.HotWaterCoilSection);
        builder.Append(", UseChilled = ");
        builder.Append(UseChilled.ToString());
        builder.Append(", UsePreheat = ");
        builder.Append(UsePreheat.ToString());
        return true;
    }

    /// <summary>
    /// Starts from the base hash and, for each field in Equals order, multiplies the running value
    /// by -1521134295 and adds that field's hash; a null section adds 0. The setters change fields
    /// that feed this value, so keep an instance unchanged while it serves as a dictionary key or
    /// set member.
    /// </summary>
    public override int GetHashCode() => ((((((((base.GetHashCode() * -1521134295) + EqualityComparer<IDXCoilSection>.Default.GetHashCode(iDXCoilSection)) * -1521134295) + EqualityComparer<IColdWaterCoilSection?>.Default.GetHashCode(iColdWaterCoilSection)) * -1521134295) + EqualityComparer<IHotWaterCoilSection?>.Default.GetHashCode(iHotWaterCoilSection)) * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(iUseChilled)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(iUsePreheat);

    /// <summary>
    /// Checks reference identity first, then the base fields, then each own field; the field reads
    /// on other happen only after the base comparison has succeeded.
    /// </summary>
    public virtual bool Equals(ComboCoilSection? other) => (object)this == other || (base.Equals((ComponentSection?)other) && EqualityComparer<IDXCoilSection?>.Default.Equals(iDXCoilSection, other.iDXCoilSection) && EqualityComparer<IColdWaterCoilSection?>.Default.Equals(iColdWaterCoilSection, other.iColdWaterCoilSection) && EqualityComparer<IHotWaterCoilSection?>.Default.Equals(iHotWaterCoilSection, other.iHotWaterCoilSection) && EqualityComparer<bool>.Default.Equals(iUseChilled, other.iUseChilled) && EqualityComparer<bool>.Default.Equals(iUsePreheat, other.iUsePreheat));

    protected ComboCoilSection(ComboCoilSection original) : base(original)
    {
        this.iDXCoilSection = original.iDXCoilSection;
        this.iColdWaterCoilSection = original.iColdWaterCoilSection;
        this.iHotWaterCoilSection = original.iHotWaterCoilSection;
        this.iUseChilled = original.iUseChilled;
        this.iUsePreheat = original.iUsePreheat;
    }

    public ComboCoilSection()
    {
        this.iDXCoilSection = new DXCoilSection();
        this.iColdWaterCoilSection = new ColdWaterCoilSection();
        this.iHotWaterCoilSection = new HotWaterCoilSection();
    }

    #endregion
}
