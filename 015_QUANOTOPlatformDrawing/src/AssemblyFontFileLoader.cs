/*
 * Serves font files to the WW.Drawing font system from resources embedded in the assembly that
 * defines DrawingEngine. File names are used as exact manifest resource names. A found location is
 * reported as the assembly's simple name joined directly to the resource name, with no separator.
 * GetFileInfo opens the resource only to read its length and then disposes it; InstallFonts
 * installs nothing and returns an empty list.
 */
using System.Collections.ObjectModel;
using System.Drawing.Text;
using System.Reflection;
using WW.Drawing;
using static WW.Drawing.IFontFileLoader;
using FileInfo = WW.Drawing.FileInfo;

namespace QUANOTO.Platform.Drawing;

public class AssemblyFontFileLoader : IFontFileLoader
{
	private static readonly Assembly Assembly = Assembly.GetAssembly(typeof(DrawingEngine));
	private static readonly string AssemblyName = Assembly.GetName().Name;
	private static readonly ReadOnlyCollection<string> ResourceNames =
		new(Assembly.GetManifestResourceNames());

	public AssemblyFontFileLoader()
	{
	}

	public bool OpenFontFileStream(string filename, out Stream stream, out string? foundLocation)
	{
		stream = Assembly.GetManifestResourceStream(filename)!;
		var success = stream != null;
		foundLocation = success ? AssemblyName + filename : null;
		return success;
	}

	public bool Exists(string filename, out string? foundLocation)
	{
		var success = Assembly.GetManifestResourceInfo(filename) != null;
		foundLocation = success ? AssemblyName + filename : null;
		return success;
	}

	public FileInfo? GetFileInfo(string filename)
	{
		FileInfo? info = null;
		if (OpenFontFileStream(filename, out var resourceStream, out _))
		{
			try
			{
				// LastWriteTime is the time of this call, not a time stored with the resource.
				info = new FileInfo(filename)
				{
					FileName = filename,
					Length = resourceStream.Length,
					LastWriteTime = DateTime.Now
				};
			}
			finally
			{
				resourceStream.Dispose();
			}
		}
		return info;
	}

	public bool IsGlobal => true;

	public override string ToString()
	{
		return "AssemblyFontFileLoader: " + AssemblyName;
	}

	public IList<string>? InstallFonts(FontCollection fonts)
	{
		return new List<string>();
	}

}
