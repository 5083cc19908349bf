/*
 * Drawing file formats, drawing methods and the internal package output formats.
 */
namespace QUANOTO.Platform.Domain
{
	public enum DrawingFileType
	{
		Dwg,
		Dxf,
		Pdf
	}

	public enum DrawingMethod
	{
		NotSet,
		Static,
		UnitBlocks,
		UnitCatalogBlocks,
		UnitCatalogView,
		CurbManual,
		DynamicUnitBlocks = UnitBlocks,
		DynamicUnitCatalog = UnitCatalogBlocks,
		DynamicCurbManual = CurbManual,
		UnitBlocksSpec = UnitBlocks,
		UnitCatalog = UnitCatalogBlocks,
		CurbingManual = CurbManual,
		/// <summary>
		/// SoundOnly is CurbManual + 1, which is 6, so DIM is 7 and Drawings2021 is 8.
		/// </summary>
		SoundOnly = CurbManual + 1,
		DIM,
		Drawings2021
	}

	enum DrawingPackageOutputFileType
	{
		Dxf,
		Pdf
	}
}
