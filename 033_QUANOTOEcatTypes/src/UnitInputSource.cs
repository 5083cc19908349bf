namespace QUANOTO.Ecat.Types
{
    /// <summary>
    /// Where an order detail's unit came from; the value is its UnitInputSourceId.
    /// </summary>
    public enum UnitInputSource
    {
        QUANOTO = 1,
        RALRITO,
        CustomLineItem
    }
}
