/*
 * Wraps the coils of one unit, created from the data and sorted by coil type. Initialize runs
 * once. It places each coil relative to the air handler block, side by side, where only coils
 * other than the two reheat types push later coils right. For example, cooling of width 10 then
 * heating goes at X shift 10. It also gives every inlet, then outlet when present, the next letter
 * from A. More than 26 keys would index past the letter list and throw.
 */
using QUANOTO.Platform.Entity;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Drawing
{
	internal class DrawingCoils : List<DrawingCoil>
	{
		#region Constructors

		internal DrawingCoils(List<ComplexUnitDrawingCoil> coils) : base(coils.Count)
		{
			coils.ForEach(c => Add(new DrawingCoil(c)));
			Sort();
		}
		#endregion Constructors

		#region Properties

		private bool Initialized
		{
			get; set;
		}
		#endregion Properties

		#region Methods (1)

		internal void Initialize(DrawingBlock ahBlock)
		{
			if (Initialized)
			{
				return;
			}

			var letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Select(c => $"{c}").ToList();
			int i = 0;
			double xShift = 0;
			foreach (var coil in this)
			{
				coil.UpdatePositions(ahBlock, xShift);
				if (coil.Type != DrawingCoilType.Reheat && coil.Type != DrawingCoilType.HotWaterInReheatPosition)
				{
					xShift += coil.Width;
				}
				foreach (var connection in coil.Connections)
				{
					connection.InletKey = letters[i++];
					if (connection.HasOutlet)
					{
						connection.OutletKey = letters[i++];
					}
				}
			}

			Initialized = true;
		}
		#endregion Methods (1)

	}

}
