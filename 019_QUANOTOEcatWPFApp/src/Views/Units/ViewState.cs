/*
 * Holds a tab index and an optional, nullable control name as settable properties.
 */
namespace QUANOTO.Ecat.WPFApp.Views.Units
{
    internal class ViewState
    {
        public int TabIndex { get; set; }
        public string? ActiveControl { get; set; }
    }
}
