namespace QUANOTO.Platform.Domain
{
	public enum DrawingFileType
	{
		Dwg,
		Dxf,
		Pdf
	}

	/// <summary>
	/// NotSet is zero, so an unassigned value reads as NotSet.
	/// </summary>
	public enum DrawingMethod
	{
		NotSet,
		Static,
		UnitBlocks,
		UnitCatalogBlocks,
		UnitCatalogView,
		CurbManual
	}

	enum DrawingPackageOutputFileType
	{
		Dxf,
		Pdf
	}
}
