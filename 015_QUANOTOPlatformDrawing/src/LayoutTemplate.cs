/*
 * Holds page layout settings: paper size (8.5 by 11 inches by default), margins (0.25 inch each by
 * default), a title block height and optional shifts and shrink factor. Values are stored in
 * inches; the millimetre getters multiply by 25.4 and the millimetre setters divide by 25.4.
 */
namespace QUANOTO.Platform.Drawing
{
	internal class LayoutTemplate
	{
		#region Properties

		internal string Name;
		internal string BlockName;
		internal LayoutOrientation Orientation;
		internal double? ShrinkFactor;
		internal double? ModelPaperSpaceViewPortHorizontalShift_in;
		internal double? ModelPaperSpaceViewPortVerticalShift_in;
		internal double? ModelPaperSpaceHorizontalShift_in;
		internal double? ModelPaperSpaceVerticalShift_in;

		internal Size2D PaperSize_in = new Size2D(8.5, 11);
		internal double LeftMargin_in = 0.25;
		internal double RightMargin_in = 0.25;
		internal double TopMargin_in = 0.25;
		internal double BottomMargin_in = 0.25;
		internal double HeightTitleBlock_in = 0;

		/// <summary>
		/// Width over height, so the default paper gives 8.5 / 11, about 0.773.
		/// </summary>
		internal double ContentRatio => PaperSize_in.Width / PaperSize_in.Height;
		internal double LeftMargin_mm => LeftMargin_in * 25.4;
		internal double RightMargin_mm => RightMargin_in * 25.4;
		internal double TopMargin_mm => TopMargin_in * 25.4;
		internal double BottomMargin_mm => BottomMargin_in * 25.4;
		internal double HeightTitleBlock_mm => HeightTitleBlock_in * 25.4;
		#endregion Properties
		#region Methods

		/// <summary>
		/// One value sets all four margins; for example, 6.35 mm becomes 0.25 inch.
		/// </summary>
		internal void SetMargin_mm(double margin_mm)
		{
			double margin_in = margin_mm * (1 / 25.4);
			LeftMargin_in = margin_in;
			RightMargin_in = margin_in;
			TopMargin_in = margin_in;
			BottomMargin_in = margin_in;
		}

		/// <summary>
		/// The arguments come in left, top, right, bottom order, which differs from the order of
		/// the assignments.
		/// </summary>
		internal void SetMargin_mm(double marginLeft_mm, double marginTop_mm, double marginRight_mm, double marginBottom_mm)
		{
			LeftMargin_in = marginLeft_mm * (1 / 25.4);
			RightMargin_in = marginRight_mm * (1 / 25.4);
			TopMargin_in = marginTop_mm * (1 / 25.4);
			BottomMargin_in = marginBottom_mm * (1 / 25.4);
		}

		internal void SetMargin_in(double margin_in)
		{
			LeftMargin_in = margin_in;
			RightMargin_in = margin_in;
			TopMargin_in = margin_in;
			BottomMargin_in = margin_in;
		}

		/// <summary>
		/// Same left, top, right, bottom argument order as the millimetre overload, without
		/// conversion.
		/// </summary>
		internal void SetMargin_in(double marginLeft_in, double marginTop_in, double marginRight_in, double marginBottom_in)
		{
			LeftMargin_in = marginLeft_in;
			RightMargin_in = marginRight_in;
			TopMargin_in = marginTop_in;
			BottomMargin_in = marginBottom_in;
		}
		#endregion Methods
	}
}
