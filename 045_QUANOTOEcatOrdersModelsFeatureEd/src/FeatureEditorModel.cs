using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.Orders.Models.FeatureEditor
{
    /// <summary>
    /// Model of the Ecat FE tab: the unit whose features are being edited.
    /// </summary>
    public class FeatureEditorModel
    {
        public Unit Unit { get; set; }
    }
}
