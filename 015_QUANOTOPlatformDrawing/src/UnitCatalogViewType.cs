/*
 * Kinds of catalog view; DrawingFile keeps one of these as its optional ViewType.
 */
namespace QUANOTO.Platform.Drawing;

enum UnitCatalogViewType
{
    PlanElevation,
    PlanElevationDetails,
    Iso,
    CornerWeights,
    Clearances,
}
