/*
 * Holds one inlet and an optional outlet connection for a coil, with pipe diameters and letter
 * keys assigned later by DrawingCoils. Positions are mirrored and then made absolute relative to
 * the owning coil's location. The label position and alignment for each end come from its label
 * direction and diameter.
 */
using QUANOTO.Platform.Entity;
using System;
using WW.Cad.Model.Entities;

namespace QUANOTO.Platform.Drawing
{
	internal class DrawingCoilConnection
	{
		#region Properties
		internal DrawingCoil Coil;
		internal Location.CoilConnection Inlet;
		internal Location.CoilConnection Outlet;
		internal double InletDiameter;
		internal double OutletDiameter;
		internal string InletKey;
		internal string OutletKey;

		internal Point3D InletTextPosition_in => GetTextPosition(Inlet, InletDiameter);
		internal Point3D OutletTextPosition_in => GetTextPosition(Outlet, OutletDiameter);

		internal (TextHorizontalAlignment Horizontal, TextVerticalAlignment Vertical) InletTextAlignment
			=> GetTextAlignment(Inlet.LabelDirection);

		/// <summary>
		/// Without an outlet, this returns middle/middle instead of reading a direction.
		/// </summary>
		internal (TextHorizontalAlignment Horizontal, TextVerticalAlignment Vertical) OutletTextAlignment
			=> Outlet != null
				? GetTextAlignment(Outlet.LabelDirection)
				: (TextHorizontalAlignment.Middle, TextVerticalAlignment.Middle);

		/// <summary>
		/// A present outlet location alone is not enough; its diameter must also be positive, and a
		/// missing outlet diameter in the data becomes 0.
		/// </summary>
		internal bool HasOutlet => Outlet != null && OutletDiameter > 0;
		#endregion Properties

		#region Constructors

		/// <summary>
		/// Outlet stays null when the outlet location is blank, and the null-conditional calls
		/// below rely on that.
		/// </summary>
		internal DrawingCoilConnection(DrawingCoil coil, UnitDrawingCoilConnection data, string inletLocation, string outletLocation)
		{
			Coil = coil;
			InletDiameter = data.InletDiameter_in;
			OutletDiameter = data.OutletDiameter_in ?? 0;

			Inlet = new Location.CoilConnection(inletLocation);
			if (!string.IsNullOrWhiteSpace(outletLocation))
			{
				Outlet = new Location.CoilConnection(outletLocation);
			}
		}
		#endregion Constructors
		internal void MirrorPositions(DrawingBlock block)
		{
			Inlet.MirrorPosition(block);
			Outlet?.MirrorPosition(block);
		}

		internal void UpdateToAbsolutePositions(DrawingBlock block)
		{
			// Connection positions are resolved against the owning coil's location, so the coil's
			// location must already be absolute when this runs.
			Inlet.UpdateToAbsolutePositions(block, Coil.Location);
			Outlet?.UpdateToAbsolutePositions(block, Coil.Location);
		}

		#region Methods

		/// <summary>
		/// The label moves out by the diameter plus a gap of (2/3 - diameter/3) clamped to the
		/// range 0 to 0.5. Diameter 0.25 gives 0.75, diameter 1 gives about 1.333, and diameter 2.5
		/// gives 2.5. Down adds 0.2 more and Right takes 0.2 off. A null connection gives the
		/// default point.
		/// </summary>
		private static Point3D GetTextPosition(Location.CoilConnection connection, double diameter)
		{
			if (connection == null)
			{
				return default;
			}
			var position = new Point3D(connection.Position_in);
			var offset = diameter + Math.Min(Math.Max(.666666 - .3333333 * diameter, 0), 0.5);
			switch (connection.LabelDirection)
			{
				case CoilConnectionTextDirection.Up: position.Y += offset; break;
				case CoilConnectionTextDirection.Down: position.Y -= offset + .2; break; //Give a little bit more space for desecender letters (y/p/q)
				case CoilConnectionTextDirection.Right: position.X += offset - .2; break;
				case CoilConnectionTextDirection.Left: position.X -= offset; break;
			}
			return position;
		}

		/// <summary>
		/// The text is anchored on the side facing the connection, so an Up label is bottom-aligned
		/// and a Left label is right-aligned. Unlisted directions throw.
		/// </summary>
		private static (TextHorizontalAlignment Horizontal, TextVerticalAlignment Vertical) GetTextAlignment(CoilConnectionTextDirection direction)
		{
			switch (direction)
			{
				case CoilConnectionTextDirection.Up:
					return (TextHorizontalAlignment.Middle, TextVerticalAlignment.Bottom);

				//Down is different from the rest (also desecender letters)
				case CoilConnectionTextDirection.Down:
					return (TextHorizontalAlignment.Middle, TextVerticalAlignment.Top);

				case CoilConnectionTextDirection.Left:
					return (TextHorizontalAlignment.Right, TextVerticalAlignment.Middle);

				case CoilConnectionTextDirection.Right:
					return (TextHorizontalAlignment.Left, TextVerticalAlignment.Middle);

				default:
					throw new NotImplementedException($"Received unknown/invalid {nameof(CoilConnectionTextDirection)} ({direction}).");
			}
		}
		#endregion Methods
	}
}
