/*
 * Produces one landscape drawing of the unit elevation that shows where the coil piping
 * connections are. The unit's elevation blocks are placed first, then the overall dimensions, coil
 * outlines, connection circles, per-connection dimensions and labels, and a connection table in
 * paper space. CreateDrawings fixes the order. Block bounds and offsets go into the shared
 * DimensionManager before Initialize runs. Dimensions queued through Dm.Add are drawn together
 * only at the end of AddConnections. Finalize then takes the model bounds from
 * Dm.BoundsDimensionsElev.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Model;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;

namespace QUANOTO.Platform.Drawing
{
  /// <summary>
  /// Elevation-only drawing: the plan bounds and plan offsets are set to zero, and every entity is
  /// placed in elevation coordinates.
  /// </summary>
  internal sealed class DynamicUnitConnectionsDrawing : DynamicDrawing
  {
    #region Private Members
    /// <summary>
    /// Air handler block from the package; when V3 is set, its far edge becomes the reference line
    /// for the vertical connection dimensions.
    /// </summary>
    readonly DrawingBlock             BlockAH;
    /// <summary>
    /// Shared across all steps: it holds the block bounds and offsets from GetBlockBounds and
    /// collects the dimensions that are drawn in AddConnections.
    /// </summary>
    readonly DimensionManager         Dm;
    readonly DrawingCoils             Coils;
    /// <summary>
    /// Colour used for every coil outline, connection circle and label drawn here.
    /// </summary>
    const int RedCAD = DrawingEngine.Red;
    #endregion
    #region Constructor
    internal DynamicUnitConnectionsDrawing(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao, DrawingCoils coils) : base(engine, package, dao, DrawingTypes.DynamicUnitConnections, DrawingMethod.UnitBlocks)
    {
      Coils           = coils;
      BlockAH         = package.DrawingBlocks.AirHandler;
      Dm              = new DimensionManager(Fs, engine, Blocks);
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// The returned list holds the single file that Finalize appends.
    /// </summary>
    internal override List<DrawingFile> CreateDrawings()
    {
      List<DrawingFile> output = new List<DrawingFile>(1);
      GetBlockBounds();
      Initialize();
      // Both layers must exist before AddAnnotations and AddConnections make them active by name.
      Engine.AddLayer("ecat_annotations", true);
      Engine.AddLayer("ecat_connections", true);
      AddBlocks();
      AddAnnotations();
      AddConnections();
      Finalize(output);
      return output;
    }
    #endregion
    #region Inherited Members
    protected override void Initialize()
    {
      Engine.IsLandscape            = true;
      Engine.CloneBlockDimensions   = true;
      // Expected model bounds size the engine here; UpdateModelBounds replaces them in Finalize
      // once the dimension extents are known.
      Engine.Initialize(GetDrawingExpectedModelBounds());
      Engine.LayersToImport.UnionWith(LayersToImport);
      Engine.DimensionRounding      = GetDimensionRounding();
      Engine.AddPaperSpaceLayout("LayoutStandard", GetTemplateName());
      AddTitleBlockInfo();
    }
    protected override void Finalize(List<DrawingFile> output)
    {
      // Model bounds must be updated before the viewport is sized from them, and the PDF is
      // created before Engine.Finalize yields the file.
      UpdateModelBounds();
      SetViewPortBounds(0.3);
      Engine.CreatePdfDrawing(Type);
      output.Add(Engine.Finalize(Type));
    }
    #endregion
    #region Hanlders
    void UpdateModelBounds()
    {
      // A 15-unit margin is added on the left only when no block is mirrored, and 15 is always
      // added on top. For example, a dimension extent starting at X = -40 gives xMin = -55 without
      // mirrored blocks and -40 with them.
      double xMin = (Dm.BoundsDimensionsElev.Min.X + (Blocks.HasMirroredBlocks ? 0 : -15));
      double xMax = Dm.BoundsDimensionsElev.Max.X;
      double yMin = Dm.BoundsDimensionsElev.Min.Y;
      double yMax = Dm.BoundsDimensionsElev.Max.Y + 15;
      Engine.ModelBounds = new WW.Math.Bounds3D(new WW.Math.Point3D(xMin, yMin, 0), new WW.Math.Point3D(xMax, yMax, 0));
    }
    /// <summary>
    /// The loop finds the tallest block top (bounds max Y plus placement Y), starting from the unit
    /// height. With a unit height of 80 and a block whose top is 70 placed at Y = 15, yMax becomes
    /// 85 and the top offset becomes 85 minus Blocks.UnitHeight_in. The left, right and bottom
    /// offsets work out to zero.
    /// </summary>
    void GetBlockBounds()
    {
      double yMin = 0;
      double yMax = UnitHeight_in;
      foreach(DrawingBlock dBlock in Blocks)
      {
        yMin  = System.Math.Min(yMin, dBlock.ElevBounds.Min.Y);
        yMax  = System.Math.Max(yMax, dBlock.ElevBounds.Max.Y + dBlock.ElevPlacement.Y);
      }
      double xMin = 0;
      double xMax = Blocks.UnitLength_in;
      yMin        = 0;
      // Round to the third decimal place to avoid edges that fall slightly outside the unit bounds
      // because of floating-point error.
      yMax        = System.Math.Round(yMax, 3);   // Round to the third decimal place to avoid edges that are slightly outside the unit bounds due to floating point errors
      Dm.BoundsBlocksElev = new Bounds2D(new Point2D(xMin, yMin), new Point2D(xMax, yMax));
      Dm.BoundsBlocksPlan = new Bounds2D(new Point2D(0, 0), new Point2D(0, 0));
      
      Dm.OffsetElevLeft_in    =  System.Math.Abs(xMin);
      Dm.OffsetElevRight_in   =  System.Math.Abs(xMax) - Blocks.UnitLength_in;
      Dm.OffsetElevTop_in     =  System.Math.Abs(yMax) - Blocks.UnitHeight_in;
      Dm.OffsetElevBottom_in  =  System.Math.Abs(yMin);
      Dm.OffsetPlanLeft_in    = 0;
      Dm.OffsetPlanRight_in   = 0;
      Dm.OffsetPlanTop_in     = 0;
      Dm.OffsetPlanBottom_in  = 0;
    }
    /// <summary>
    /// After insertion, each model layer stays enabled only if its name is in LayersToImport.
    /// </summary>
    void AddBlocks()
    {
      Engine.SetActiveLayer(Engine.ModelLayerZero);
      AddDrawingBlocks();
      foreach(DxfLayer layer in Engine.Model.Layers)
      {
        layer.Enabled   = LayersToImport.Contains(layer.Name);
      }
    }
    void AddAnnotations()
    {
      Engine.SetActiveLayer("ecat_annotations");
      AddOverallDimensions();
    }
    /// <summary>
    /// Geometry goes on the connections layer, dimensions and labels on the annotations layer, and
    /// the table is added with layer zero active. DrawDimensions comes last so that the overall
    /// dimensions queued earlier are drawn in the same pass.
    /// </summary>
    void AddConnections()
    {
      Engine.SetActiveLayer("ecat_connections");
      AddCoilsAndCoilConnections();
      Engine.SetActiveLayer("ecat_annotations");
      AddCoilConnectionDimensions();
      AddCoilConnectionLabels();
      Engine.ActiveModelLayer = Engine.ModelLayerZero;
      AddCoilConnectionTable();
      Dm.DrawDimensions(false);
    }
    void AddDrawingBlocks()
    {
      Point3D p1 = Point3D.One;
      // A scale of -1 in X mirrors a block about its insertion point, so mirrored blocks extend
      // toward negative X.
      Point3D p2 = new Point3D(-1, 1, 1);
      foreach(DrawingBlock dBlock in Blocks)
      {
        Engine.AddBlockFromMaster(dBlock.ElevPlacement, dBlock.ElevName, dBlock.IsMirrored ? p2 : p1);
      }
    }
    /// <summary>
    /// The base length is always dimensioned along the bottom, starting at the Y of the
    /// dimension-origin block. The height dimensions depend on the unit's shape.
    /// </summary>
    void AddOverallDimensions()
    {
      double unitHeight = UnitHeight_in;
      double baseLength = BaseLength_in;
      DrawingBlock dBlockOrigin = Blocks.DimensionOrigin;
      double x0 = 0;
      double y0 = dBlockOrigin.ElevPlacement.Y;
      Point3D p1 = new Point3D(x0, y0, 0);
      Point3D p2 = new Point3D(x0 + baseLength, y0, 0);
      Dm.Add(new LinearDimension(p1, p2, -Dm.OffsetElevBottom_in, false, false, DimensionPosition.Bottom));
      // For an L-shaped unit whose first block is shorter than the unit, the first block's height
      // is dimensioned on one side and the full height baseLength away on the other. The sides
      // swap when blocks are mirrored.
      if(Blocks.IsLShaped && Blocks.HasMirroredBlocks && unitHeight != Blocks.First.Height_in)
      {
        p1 = new Point3D(Blocks.First.ElevPlacement);
        p2 = new Point3D(p1.X, p1.Y + Blocks.First.Height_in, 0);
        Dm.Add(new LinearDimension(p1, p2, 0, true, false, DimensionPosition.Right));
        p1 = new Point3D(p1.X - baseLength, p1.Y, 0);
        p2 = new Point3D(p1.X, p1.Y + unitHeight, 0);
        Dm.Add(new LinearDimension(p1, p2, 0, true, false, DimensionPosition.Left));
        // The last block's height is added only if it is not the last air handler and is more than
        // 1.5 shorter than the unit. A unit height of 90 with a last block of 88 qualifies,
        // because the difference of 2 exceeds 1.5.
        if(!Blocks.Last.IsLastAH && (unitHeight - Blocks.Last.Height_in) > 1.5)
        {
          p2 = new Point3D(p1.X, p1.Y + Blocks.Last.Height_in, 0);
          Dm.Add(new LinearDimension(p1, p2, 0, true, false, DimensionPosition.Left));
        }
      }
      else if(Blocks.IsLShaped && unitHeight != Blocks.First.Height_in)
      {
        p1 = new Point3D(Blocks.First.ElevPlacement);
        p2 = new Point3D(p1.X, p1.Y + Blocks.First.Height_in, 0);
        Dm.Add(new LinearDimension(p1, p2, -Dm.OffsetSpacingV_in, true, false, DimensionPosition.Left));
        p1 = new Point3D(p1.X + baseLength, p1.Y, 0);
        p2 = new Point3D(p1.X, p1.Y + unitHeight, 0);
        Dm.Add(new LinearDimension(p1, p2, Dm.OffsetSpacingV_in, true, false, DimensionPosition.Right));
        if(!Blocks.Last.IsLastAH && (unitHeight - Blocks.Last.Height_in) > 1.5)
        {
          p2 = new Point3D(p1.X, p1.Y + Blocks.Last.Height_in, 0);
          Dm.Add(new LinearDimension(p1, p2, 0, true, false, DimensionPosition.Right));
        }
      }
      else
      {
        p1 = new Point3D(x0, y0, 0);
        p2 = new Point3D(x0, y0 + unitHeight, 0);
        Dm.Add(new LinearDimension(p1, p2, -Dm.OffsetElevLeft_in, true, false, DimensionPosition.Left));
      }
      // When the last block is the air handler and its length differs from Blocks.AirHandler by
      // more than 2, the run to the air handler's far edge and the last block's height are
      // dimensioned.
      if(V3 && Blocks.Last.IsLastAH && System.Math.Abs(Blocks.Last.Length_in - Blocks.AirHandler.Length_in) > 2)
      {
        p1 = new Point3D(x0, y0, 0);
        p2 = new Point3D(Blocks.AirHandler.ElevPlacement.X, y0, 0);
        if(Blocks.HasMirroredBlocks)
        {
          // Mirrored blocks extend in negative X, so the far edge is placement X minus length.
          p2.X -= Blocks.AirHandler.Length_in;
          Dm.Add(new LinearDimension(p1, p2, 0, false, false, DimensionPosition.Bottom));
          p2 = new Point3D(Blocks.Last.ElevPlacement.X - Blocks.Last.Length_in, Blocks.Last.ElevPlacement.Y, 0);
          Dm.Add(new LinearDimension(p1, p2, 0, true, false, DimensionPosition.Left));
        }
        else
        {
          p2.X += Blocks.AirHandler.Length_in;
          Dm.Add(new LinearDimension(p1, p2, 0, false, false, DimensionPosition.Bottom));
          p1 = new Point3D(x0 + baseLength, y0, 0);
          p2 = new Point3D(Blocks.Last.ElevPlacement.X + Blocks.Last.Length_in, Blocks.Last.ElevPlacement.Y, 0);
          Dm.Add(new LinearDimension(p1, p2, 0, true, false, DimensionPosition.Right));
        }
      }
    }
    /// <summary>
    /// An outline is drawn only if the coil has both a non-zero height and a non-zero width. Circle
    /// radii are half the stored diameters.
    /// </summary>
    void AddCoilsAndCoilConnections()
    {
      DxfLineType ltHidden = Engine.Model.LineTypes["HIDDEN_H3V3SB"];
      foreach(DrawingCoil dCoil in Coils)
      {
        if(dCoil.Height != 0 && dCoil.Width != 0)
        {
          Engine.DrawRectangle(dCoil.RectangleCorner1, dCoil.RectangleCorner2, RedCAD, ltHidden);
        }
        foreach(DrawingCoilConnection dConnection in dCoil.Connections)
        {
          Engine.DrawCircle(dConnection.Inlet.Position_in, dConnection.InletDiameter / 2.0, RedCAD);
          if(dConnection.HasOutlet)
          {
            Engine.DrawCircle(dConnection.Outlet.Position_in, dConnection.OutletDiameter / 2.0, RedCAD);
          }
        }
      }
    }
    /// <summary>
    /// X positions are dimensioned from the origin p1 along the bottom, and Y positions are
    /// measured from the vertical reference line at p2.X.
    /// </summary>
    void AddCoilConnectionDimensions()
    {
      Point3D p1 = new Point3D();
      Point3D p2;
      DimensionPosition dimPosition = DimensionPosition.Bottom;
      DimensionPosition horPosition;
      if(Blocks.HasMirroredBlocks && V3)
      {
        // With V3 and mirrored blocks, the reference is the air handler's left edge. For example,
        // a placement X of 100 and a length of 30 give 70; without mirroring, the same numbers
        // give 130.
        p2 = new Point3D(BlockAH.ElevPlacement.X - BlockAH.Length_in, 0, 0);
        horPosition = DimensionPosition.Left;
      }
      else if(Blocks.HasMirroredBlocks)
      {
        p2 = new Point3D(p1);
        horPosition = DimensionPosition.Left;
      }
      else if(V3)
      {
        p2 = new Point3D(BlockAH.ElevPlacement.X + BlockAH.Length_in, 0, 0);
        horPosition = DimensionPosition.Right;
      }
      else
      {
        p2 = new Point3D(Blocks.UnitLength_in, 0, 0);
        horPosition = DimensionPosition.Right;
      }
      // Each connection adds one horizontal and one vertical dimension for its inlet, plus two
      // more when it has an outlet.
      foreach(DrawingCoil dCoil in Coils)
      {
        foreach(DrawingCoilConnection dConnection in dCoil.Connections)
        {
          Point3D pinner = new Point3D(dConnection.Inlet.Position_in.X, p1.Y, 0);
          Dm.Add(new LinearDimension(p1, pinner, 0, false, false, dimPosition));
          pinner = new Point3D(p2.X, dConnection.Inlet.Position_in.Y, 0);
          Dm.Add(new LinearDimension(p2, pinner, 0, true, false, horPosition));
          if(dConnection.HasOutlet)
          {
            pinner = new Point3D(dConnection.Outlet.Position_in.X, p1.Y, 0);
            Dm.Add(new LinearDimension(p1, pinner, 0, false, false, dimPosition));      
            pinner = new Point3D(p2.X, dConnection.Outlet.Position_in.Y, 0);
            Dm.Add(new LinearDimension(p2, pinner, 0, true, false, horPosition));
          }
        }
      }
    }
    void AddCoilConnectionLabels()
    {
      foreach(DrawingCoil dCoil in Coils)
      {
        foreach(DrawingCoilConnection dConnection in dCoil.Connections)
        {
          // each label
          Point3D p       = dConnection.InletTextPosition_in;
          var (ha, va)    = dConnection.InletTextAlignment;
          // Labels use a text height of 1.1, with the position and alignment supplied by each
          // connection.
          Engine.DrawText(dConnection.InletKey, p, 1.1, RedCAD, ha, va);
          if(dConnection.HasOutlet)
          {
            p       = dConnection.OutletTextPosition_in;
            (ha, va) = dConnection.OutletTextAlignment;
            Engine.DrawText(dConnection.OutletKey, p, 1.1, RedCAD, ha, va);
          }
        }
      }
    }
    /// <summary>
    /// Builds the connection table inside a block and inserts that block into paper space at 0.04
    /// scale.
    /// </summary>
    void AddCoilConnectionTable()
    {
      // A fixed culture makes title-casing independent of the machine's current culture.
      System.Globalization.TextInfo textInfo = new System.Globalization.CultureInfo("en-US", false).TextInfo;
      double rowHeight  = 4.0;
      double scaleFactor  = 0.04;
      List<double> columnWidth =
      [
        6,
        20,
        6,
        8,
        8
      ];
      // Row zero of this list becomes the column header, and one row follows for each inlet or
      // outlet.
      List<List<string>> tableRange =
      [
        ["Key", "Description", "%%c", "X", "Y"]
      ];
      foreach(DrawingCoil dCoil in Coils)
      {
        foreach(DrawingCoilConnection dConnection in dCoil.Connections)
        {
          // Title-casing turns the abbreviation into "Hgbp", so it is switched back to upper case.
          // Numbers are rounded and shown with two decimals.
          tableRange.Add([dConnection.InletKey, ToTitleCase(dConnection.Inlet.Label).Replace("Hgbp", "HGBP"),
                          $"{System.Math.Round(dConnection.InletDiameter, 2):f2}",
                          $"{System.Math.Round(dConnection.Inlet.Position_in.X, 2):f2}",
                          $"{System.Math.Round(dConnection.Inlet.Position_in.Y, 2):f2}"]);
          if(dConnection.HasOutlet)
          {
            tableRange.Add([dConnection.OutletKey, ToTitleCase(dConnection.Outlet.Label).Replace("Hgbp", "HGBP"),
                            $"{System.Math.Round(dConnection.OutletDiameter, 2):f2}",
                            $"{System.Math.Round(dConnection.Outlet.Position_in.X, 2):f2}",
                            $"{System.Math.Round(dConnection.Outlet.Position_in.Y, 2):f2}"]);
          }
        }
      }
      DxfTable table = new DxfTable(Engine.Model.DefaultTableStyle)
      {
        InsertionPoint = WW.Math.Point3D.Zero,
        RowCount       = tableRange.Count + 1,
        ColumnCount    = 5
      };
      table.TableStyle.DataCellStyle.TextStyle   = Engine.Model.TextStyles["TitleBlockStandard"];
      table.TableStyle.HeaderCellStyle.TextStyle = Engine.Model.TextStyles["TitleBlockStandard"];
      table.TableStyle.TableCellStyle.TextStyle  = Engine.Model.TextStyles["TitleBlockStandard"];
      table.TableStyle.TitleCellStyle.TextStyle  = Engine.Model.TextStyles["TitleBlockStandard"];
      for(int c = 0; c < 5; c++)
      {
        table.Columns[c].Width = columnWidth[c];
      }
      table.Rows[0].Cells[0].Contents.Add(new DxfValueFormat.String(), $"Connections");
      
      for(int r = 0; r < tableRange.Count; r++)
      {
        for (int c = 0; c < tableRange[r].Count; c++)
        {
          // The list is offset by one row because table row 0 holds the title.
          table.Rows[r+ 1].Cells[c].Contents.Add(new DxfValueFormat.String(), tableRange[r][c]);
        }
      }
      for(int r = 0; r < table.RowCount; r++)
      {
        table.Rows[r].Height = rowHeight;
      }
      
      // Merges the five cells of row 0 into one title cell.
      table.MergedCellRanges.Add(new DxfTableCellRange(0, 0, 0, 4));
      
      WW.Math.Point3D insertionPoint = new (0.2, 7.8, 0);
      if(Blocks.HasMirroredBlocks)
      {
        // With mirrored blocks, the table is right-aligned to X = 10.3. The column widths sum to
        // 48, which at 0.04 scale is 1.92, so X becomes 8.38.
        insertionPoint.X = 10.3 - columnWidth.Sum() * scaleFactor;
      }
      
      DxfBlock ecatConnectionBlock = new ("ECatConnections");
      Engine.Model.Blocks.Add(ecatConnectionBlock);
      ecatConnectionBlock.Entities.Add(table);
      
      Engine.AddPaperSpaceEntity(new DxfInsert(ecatConnectionBlock)
      {
        InsertionPoint = insertionPoint,
        ScaleFactor    = new Vector3D(scaleFactor, scaleFactor, scaleFactor)
      });

      // The string is lowered first because ToTitleCase leaves words that are entirely upper case
      // unchanged.
      string ToTitleCase(string str) => textInfo.ToTitleCase(str.ToLower());
    }
    #endregion
  }
}
