/*
 * Holds the directory, full path and bare name of a font file taken from a FileInfo; ToString
 * shows the bare name.
 */
using System.IO;

namespace QUANOTO.Platform.Drawing;

internal class FontFile
{
	internal readonly string DirPath;
	internal readonly string FilePath;
	internal readonly string FileName;

	internal FontFile(FileInfo file)
	{
		DirPath = file.DirectoryName!;
		FilePath = file.FullName;
		FileName = file.Name;
	}

	public override string ToString()
	{
		return FileName;
	}

}
