using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Drawing
{
    /// <summary>
    /// UnitCatalogViewDrawingInfo stores the meta data of a drawing in the Unit Catalog: the
    /// Drawing Number, its revision, the description and whether it is an alpha class drawing
    /// and has iso views.
    /// </summary>
    internal class UnitCatalogViewDrawingInfo
    {
        /// <summary>
        /// These are plain metadata fields with no validation.
        /// </summary>
        internal string DrawingNumber;
        internal string DrawingRevision;
        internal string DrawingDescription;
        internal bool IsAlphaClass;
        internal bool HasIsoViews;
    }
}
