/*
 * Adds no state to its component section base, so equality, the hash and the printed members all
 * come from the base; only the type name in ToString and the exact-type EqualityContract are its
 * own.
 */
using System.Text;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record DamperSection: ComponentSection, IDamperSection
{
    #region Private Fields
    #endregion

    #region Overrides

    protected override Type EqualityContract => typeof(DamperSection);

    #endregion

    #region Interface Implementation

    public override string ToString()
    {
        var b = new StringBuilder();
        b.Append("DamperSection");
        b.Append(" { ");
        // When the base prints no members and returns false, no extra space is added and the
        // output is "DamperSection { }".
        if (PrintMembers(b))
            b.Append(' ');
        b.Append('}');
        return b.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
    public override int GetHashCode() => base.GetHashCode();
    public virtual bool Equals(DamperSection? other) => (object)this == other || (base.Equals((ComponentSection?)other));

    protected DamperSection(DamperSection original) : base(original)
    {

    }

    public DamperSection()
    {

    }
    #endregion
}
