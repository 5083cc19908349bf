/*
 * Pairs a cold water coil section with a hot water coil section on the component section base, as
 * a record with equality, hashing, printing and copying written against the two private fields. A
 * new instance builds both nested sections itself, and the setters can replace either one or clear
 * it to null. Printing recurses into the nested sections, so the text of a new instance contains
 * the HotWaterCoilSection text with its heater and fluid info.
 */
using System.Diagnostics;
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record RunaroundCoilSection: ComponentSection, IRunaroundCoilSection
{
    #region Private Fields
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IColdWaterCoilSection? iColdWaterCoilSection;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IHotWaterCoilSection? iHotWaterCoilSection;
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(RunaroundCoilSection);

    #endregion

    #region Interface Implementation

    public IColdWaterCoilSection? ColdWaterCoilSection { get => iColdWaterCoilSection; set => iColdWaterCoilSection = value; }

    public IHotWaterCoilSection? HotWaterCoilSection { get => iHotWaterCoilSection; set => iHotWaterCoilSection = value; }

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("RunaroundCoilSection");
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
        builder.Append("ColdWaterCoilSection = ");
        builder.Append(this.ColdWaterCoilSection);
        builder.Append(", HotWaterCoilSection = ");
        builder.Append(this.HotWaterCoilSection);
        return true;
    }

    /// <summary>
    /// Chains the two field hashes after the base hash, multiplying by -1521134295 before each
    /// addition; a null slot adds 0.
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295) + EqualityComparer<IColdWaterCoilSection>.Default.GetHashCode(iColdWaterCoilSection)) * -1521134295) + EqualityComparer<IHotWaterCoilSection?>.Default.GetHashCode(iHotWaterCoilSection);

    /// <summary>
    /// Nested sections are compared through their own Equals, so separately created sections with
    /// equal values count as equal only if those types compare by value.
    /// </summary>
    public virtual bool Equals(RunaroundCoilSection? other) => (object)this == other || (base.Equals((ComponentSection?)other) && EqualityComparer<IColdWaterCoilSection?>.Default.Equals(iColdWaterCoilSection, other.iColdWaterCoilSection) && EqualityComparer<IHotWaterCoilSection?>.Default.Equals(iHotWaterCoilSection, other.iHotWaterCoilSection));

    protected RunaroundCoilSection(RunaroundCoilSection original) : base(original)
    {
        this.iColdWaterCoilSection = original.iColdWaterCoilSection;
        this.iHotWaterCoilSection = original.iHotWaterCoilSection;
    }

    public RunaroundCoilSection()
    {
        this.iColdWaterCoilSection = new ColdWaterCoilSection();
        this.iHotWaterCoilSection = new HotWaterCoilSection();
    }

    #endregion
}
