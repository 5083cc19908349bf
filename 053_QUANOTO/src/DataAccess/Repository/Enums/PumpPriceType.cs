namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// Which pump prices a lookup returns.
    /// </summary>
    public enum PumpPriceType
    {
        All,
        Base,
        Adder
    }
}
