/*
 * Builds a drawable coil from unit data: a type parsed from text, a size, a location, and one
 * connection per non-blank inlet position (up to two). UpdatePositions mirrors the coil against a
 * block when needed and then moves the coil and its connections to absolute coordinates. CompareTo
 * orders coils by the enum order of Type, which DrawingCoils uses when it sorts.
 */
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Drawing
{
	internal class DrawingCoil : IComparable<DrawingCoil>
	{
		#region Properties

		internal List<DrawingCoilConnection> Connections = new List<DrawingCoilConnection>(2);
		internal DrawingCoilType Type;
		internal double Height;
		internal double Width;
		internal Location.Coil Location;
		/// <summary>
		/// Reads through Location, so it reflects mirroring and absolute updates.
		/// </summary>
		internal Point3DC Position_in => Location.Position_in;
		internal Point3D RectangleCorner1 => new Point3D(Position_in);

		/// <summary>
		/// After mirroring, Width is negative, so this corner lies left of the first one.
		/// </summary>
		internal Point3D RectangleCorner2 => new Point3D(Position_in.X + Width, Position_in.Y + Height, 0);
		#endregion Properties

		#region Constructors

		internal DrawingCoil(ComplexUnitDrawingCoil data)
		{
			var coil = data.Coil;
			Type = ConvertDrawingCoilType(coil.Type);
			Height = coil.Height_in;
			Width = coil.Width_in;

			Location = new Location.Coil(coil.Position);

			if (!string.IsNullOrWhiteSpace(coil.InletPosition1))
			{
				Connections.Add(new DrawingCoilConnection(this, data.Connection, coil.InletPosition1, coil.OutletPosition1));
			}
			if (!string.IsNullOrWhiteSpace(coil.InletPosition2))
			{
				Connections.Add(new DrawingCoilConnection(this, data.Connection, coil.InletPosition2, coil.OutletPosition2));
			}
		}
		#endregion Constructors
		/// <summary>
		/// Mirroring must come before the absolute update so both steps act on block-relative
		/// positions. xShift moves only the coil's own X, not its connections.
		/// </summary>
		internal void UpdatePositions(DrawingBlock block, double xShift)
		{
			if (block.IsMirrored)
			{
				Width *= -1;
				Location.MirrorPositions(block);
				Connections.ForEach(c => c.MirrorPositions(block));
			}

			Location.UpdateToAbsolutePositions(block);
			Location.Position_in.X += xShift;

			Connections.ForEach(c => c.UpdateToAbsolutePositions(block));
		}

		#region Methods

		/// <summary>
		/// Matching ignores case because of ToLower. Unknown text throws, and a null type fails at
		/// ToLower.
		/// </summary>
		internal static DrawingCoilType ConvertDrawingCoilType(string type)
		{
			return type.ToLower() switch
			{
				"cooling" => DrawingCoilType.Cooling,
				"heating" => DrawingCoilType.Heating,
				"reheat" => DrawingCoilType.Reheat,
				"reheat_hw" => DrawingCoilType.HotWaterInReheatPosition,
				"hgb" => DrawingCoilType.HotGasBypass,
				_ => throw new NotImplementedException($"Received unexpected {nameof(DrawingCoilType)} {nameof(DrawingCoilType)}.{type}"),
			};
		}
		#endregion Methods

		#region Overrides

		public int CompareTo(DrawingCoil other)
		{
			return Type.CompareTo(other.Type);
		}

		public override string ToString()
		{
			return $"Position: {Position_in}, Type: {Type}, Connections: {Connections.Count}";
		}
		#endregion Overrides
	}
}
