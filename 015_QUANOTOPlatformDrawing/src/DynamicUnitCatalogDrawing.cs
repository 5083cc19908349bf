/*
 * Builds one e-catalog PDF for a unit catalog from a single master block. CreateDrawings runs a
 * fixed order of steps: set up the engine, paper-space layout and label layer, insert the block,
 * rewrite the corner-weight placeholder texts, optionally write weight debug text, then render and
 * collect the file. The DebugText flag in the package's dimension types decides both what the
 * placeholders become and whether debug text is drawn. The steps share state through the base
 * class's Engine, Weights and Package.
 */
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Platform.Domain.Enum;
using Color = WW.Cad.Model.Color;
using static QUANOTO.Platform.DataAccess.PerformanceDAO;
using System.Collections.Generic;
using QUANOTO.Platform.Drawing.Enum;
using System;
using System.Linq;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Model;
using WW.Collections.Generic;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.DataAccess;
using WW.Math;
using WW.Cad.Drawing;

namespace QUANOTO.Platform.Drawing
{
    internal sealed class DynamicUnitCatalogDrawing : DynamicDrawing
    {
        /// <summary>
        /// Taken from the package once at construction and read twice: by AddCornerWeights and by
        /// AddDebugText.
        /// </summary>
        private readonly DimensionTypes DimensionTypes;

        internal DynamicUnitCatalogDrawing(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao) : base(engine, package, dao, DrawingTypes.Ecatalog, DrawingMethod.UnitCatalog)
        {
            DimensionTypes = package.DimensionTypes;
        }

        internal override List<DrawingFile> CreateDrawings()
        {
            // Capacity is one because Finalize adds exactly one file.
            List<DrawingFile> output = new List<DrawingFile>(1);

            // The order matters: the layout and the ecat_labels layer must exist before blocks are
            // inserted and labels are drawn, and Finalize must come last.
            Initialize();
            AddDrawingBlock();
            AddCornerWeights();
            AddAnnotations();
            Finalize(output);

            return output;
        }

        protected override void Initialize()
        {
            Engine.Initialize(null);
            Engine.DimensionRounding = GetDimensionRounding();
            Engine.AddPaperSpaceLayout("LayoutStandard", GetTemplateName());

            Engine.AddLayer("ecat_labels");

            AddTitleBlockInfo();

            // Turns on layer CF after the title block is filled in, so its content shows in the
            // output.
            Engine.Model.Layers["CF"].Enabled = true;
        }

        protected override void Finalize(List<DrawingFile> output)
        {
            // Use the drawing area to position the model.
            SetViewPortBounds((double?)null);

            // The PDF is created before Engine.Finalize, which returns the file added to the
            // output.
            Engine.CreatePdfDrawing(Type);
            output.Add(Engine.Finalize(Type));
        }

        #region Drawing
        private void AddDrawingBlock()
        {
            // Single throws unless Blocks holds exactly one block, so an empty or multi-block
            // package fails here.
            DrawingBlock block = Blocks.Single();

            Engine.AddBlockFromMaster(block.Name);
        }

        private void AddCornerWeights()
        {
            List<(string Search, string Replace)> strings;
            // With DebugText on, each corner gets its whole-number weight, for example
            // Corner2Weight 812.4 becomes "812 lbs"; otherwise the placeholders are blanked so
            // they never print.
            if (DimensionTypes.HasFlag(DimensionTypes.DebugText))
            {
                strings = new List<(string Search, string Replace)>(4)
                {
                    (Search: "FRONTRIGHT", Replace: $"{Weights.Corner1Weight:f0} lbs"),
                    (Search: "FRONTLEFT", Replace: $"{Weights.Corner2Weight:f0} lbs"),
                    (Search: "BACKRIGHT", Replace: $"{Weights.Corner3Weight:f0} lbs"),
                    (Search: "BACKLEFT", Replace: $"{Weights.Corner4Weight:f0} lbs")
                };
            }
            else
            {
                strings = new List<(string Search, string Replace)>(4)
                {
                    (Search: "FRONTRIGHT", Replace: string.Empty),
                    (Search: "FRONTLEFT", Replace: string.Empty),
                    (Search: "BACKRIGHT", Replace: string.Empty),
                    (Search: "BACKLEFT", Replace: string.Empty),
                };
            }

            // Walks every block in the model and replaces only texts whose whole value equals a
            // placeholder; text that merely contains a placeholder is left unchanged.
            foreach(DxfBlock block in Engine.Model.Blocks)
            {
                foreach(DxfEntity entity in block.Entities)
                {
                    if(entity is DxfText text)
                    {
                        foreach ((string Search, string Replace) in strings)
                        {
                            if (text.Text == Search)
                            {
                                text.Text = Replace;
                            }
                        }
                    }
                    else if(entity is DxfMText mtext)
                    {
                        foreach ((string Search, string Replace) in strings)
                        {
                            if (mtext.Text == Search)
                            {
                                mtext.Text = Replace;
                            }
                        }
                    }
                }
            }
        }

        private void AddAnnotations()
        {
            // The layer is made active first so the debug text drawn next lands on ecat_labels.
            Engine.SetActiveLayer("ecat_labels");

            AddDebugText();
        }

        private void AddDebugText()
        {
            // Nothing is drawn unless the DebugText flag is set and the weights carry a non-blank
            // debug string.
            if (!DimensionTypes.HasFlag(DimensionTypes.DebugText) || string.IsNullOrWhiteSpace(Weights.DebugString))
            {
                return;
            }

            Point3D insert = new Point3D(4.5, 199.0, 0);

            List<string> section1 = new List<string>(1) { "Weight Debug:" };
            // Splits on the platform newline and drops empty lines, so blank lines in the debug
            // string do not produce gaps.
            section1.AddRange(Weights.DebugString.Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries));
            List<string> section2 = DrawingFactory.CreateUnitBlocksDrawingDebugText(Package);

            // If the combined line count is under 78, for example 30 + 40 = 70, one column is
            // drawn at the insert point: package lines, a blank line, then the weight lines.
            // Otherwise the weight lines start at x 4.5 and the package lines at x 218, at the
            // same y and text height.
            if (section1.Count + section2.Count < 78)
            {
                section2.Add(" ");
                section2.AddRange(section1);

                Engine.DrawPaperSpaceMultilineText(section2, insert, 1.2);
            }
            else
            {
                Engine.DrawPaperSpaceMultilineText(section1, insert, 1.2);

                Engine.DrawPaperSpaceMultilineText(section2, new Point3D(218, 199, 0), 1.2);
            }
        }
        #endregion Drawing
    }
}
