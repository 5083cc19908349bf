using System.Collections.Generic;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;

namespace QUANOTO.Platform.Drawing
{
	/// <summary>
	/// data class for dynamic unit catalog view Iso
	/// </summary>
	internal sealed class DynamicUnitCatalogViewDrawing_Iso : DynamicUnitCatalogViewDrawing
	{
		/// <summary>
		/// top block that contains drawn objects
		/// </summary>
		private readonly DrawingBlock Left;
		private readonly DrawingBlock Right;

		/// <summary>
		/// Places two isometric blocks side by side, with the second centred vertically on the
		/// first.
		/// </summary>
		internal DynamicUnitCatalogViewDrawing_Iso(DrawingEngine engine, DrawingPackage package, PerformanceDAO dao, UnitCatalogViewDrawingInfo info) : base(engine, package, dao, info, UnitCatalogViewType.Iso)
		{
			LayoutTemplate.ShrinkFactor = 0.05;

			Left = new DrawingBlock("UNIT_ISO_A")
			{
				Width_in = BaseWidth_in,
				Length_in = BaseLength_in,
				Height_in = UnitHeight_in,
				ElevPlacement = new(0, 0, 0),
				PlanPlacement = new(0, 0, 0)
			};
			Blocks.Add(Left);
			Right = new DrawingBlock("UNIT_ISO_B")
			{
				Width_in = BaseWidth_in,
				Length_in = BaseLength_in,
				Height_in = UnitHeight_in,
				ElevPlacement = new(0, 0, 0),
				PlanPlacement = new(0, 0, 0)
			};
			Blocks.Add(Right);

			CheckBlocks();
		}

		internal override List<DrawingFile> CreateDrawings()
		{
			List<DrawingFile> drawings = new(1);

			GetBlockBounds();

			Initialize();

			AddBlocks();

			Finalize(drawings);
			return drawings;
		}

		/// <summary>
		/// handle adding block to drawing
		/// elevation view. Block origin = elevation view placement point.
		/// </summary>
		protected override void AddDrawingBlocks()
		{
			Engine.AddBlockFromMaster(Left.ElevPlacement, Left.Name);
			Engine.AddBlockFromMaster(Right.ElevPlacement, Right.Name);
		}

		private void GetBlockBounds()
		{
			//bounds in model space = elevation view with placement accounted for
			//left == master
			Left.ElevBounds = new(Engine.GetMasterBlockBounds(Left.Name));
			//right
			Right.ElevBounds = new(Engine.GetMasterBlockBounds(Right.Name));
			//offset bounds to placement.X =  left.Max.X + distance + right.Min.X
			double x = Left.ElevBounds.Max.X + System.Math.Abs(Right.ElevBounds.Min.X) + BlockSpacing_in * 0.5;
			Right.ElevPlacement = new(x, 0, 0);
			//half blockSpacing_in
			//offset for Bounds center to align Y
			Right.ElevPlacement.Y += Left.ElevBounds.Center.Y - Right.ElevBounds.Center.Y;

			//round first, then set block bounds
			double minX = System.Math.Round(System.Math.Min(Left.ElevBounds.Min.X + Left.ElevPlacement.X, Right.ElevBounds.Min.X + Right.ElevPlacement.X), 3);
			double maxX = System.Math.Round(System.Math.Max(Left.ElevBounds.Max.X + Left.ElevPlacement.X, Right.ElevBounds.Max.X + Right.ElevPlacement.X), 3);
			double minY = System.Math.Round(System.Math.Min(Left.ElevBounds.Min.Y + Left.ElevPlacement.Y, Right.ElevBounds.Min.Y + Right.ElevPlacement.Y), 3);
			double maxY = System.Math.Round(System.Math.Max(Left.ElevBounds.Max.Y + Left.ElevPlacement.Y, Right.ElevBounds.Max.Y + Right.ElevPlacement.Y), 3);

			BoundsBlocksElev = new(new(minX, minY), new(maxX, maxY));
		}
	}
}
