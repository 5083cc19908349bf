/*
 * Loads a unit's drawing blocks through the data access object and prepares them for use.
 * GetDrawingBlocks wraps each block record in a DrawingBlock, adds it to a new collection, and
 * then initializes the collection with the feature string and the unit's drawing method. The
 * public entry points add a drawing-specific or sound-specific initialization on top of that.
 * RequiresUnitBlocks decides from the feature string whether a unit uses blocks.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Drawing
{
    internal static class UnitBlocksService
    {
        private static DrawingBlocks GetDrawingBlocks(FeatureString fs, PerformanceDAO dao)
        {
            DrawingBlocks result = new DrawingBlocks();
            IEnumerable<DrawingBlock> blocks = dao.GetUnitBlocks(fs).Select(b => new DrawingBlock(b));
            foreach (var block in blocks)
                result.Add(block);
            // Initialize runs only after every block has been added to the collection.
            result.Initialize(fs, dao.GetUnitDrawingMethod(fs));
            return result;
        }

        internal static DrawingBlocks GetUnitDrawingBlocks(FeatureString fs, PerformanceDAO dao)
        {
            return GetDrawingBlocks(fs, dao);
        }

        internal static DrawingBlocks GetUnitBlocksForDrawings(FeatureString fs, PerformanceDAO dao)
        {
            var result = GetUnitDrawingBlocks(fs, dao);
            // Drawing initialization runs on a collection that GetDrawingBlocks has already
            // initialized.
            result.InitializeForDrawing();
            return result;
        }

        internal static DrawingBlocks GetUnitBlocksForSound(FeatureString fs, PerformanceDAO dao)
        {
            DrawingBlocks result = GetUnitDrawingBlocks(fs, dao);
            result.InitializeForSound();
            return result;
        }

        internal static bool RequiresUnitBlocks(FeatureString fs)
        {
            // True when Gen occurs within the listed codes text, or for a Rooftop2 feature string
            // with Gen RN and series E.
            return "H3;V3;SB;CF;RZ".Contains(fs.Gen)
                || (fs is Rooftop2UnitFeatureString && fs.Gen == "RN" && ((Rooftop2UnitFeatureString)fs).Series == "E");
        }
    }
}
