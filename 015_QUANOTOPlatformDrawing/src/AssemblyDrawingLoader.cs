/*
 * Finds an embedded resource whose name ends with the requested file name, in the assembly that
 * defines the type named by ResourcePath. It returns the resource's bytes in a
 * ResourceLoaderResult, and puts any errors in the result's Exception instead of throwing them.
 */
using System.IO;
using System.Reflection;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Drawing;

internal class AssemblyDrawingLoader : ResourceLoader
{
	internal AssemblyDrawingLoader(string resourcePath) : base(resourcePath, ResourceLoaderType.Assembly) { }
	internal AssemblyDrawingLoader(Type type) : base(type.AssemblyQualifiedName ?? type.ToString(), ResourceLoaderType.Assembly) { }

	internal override ResourceLoaderResult Load(string filename)
	{
		var toReturn = new ResourceLoaderResult();
		var result = false;
		try
		{
			var assembly = Assembly.GetAssembly(System.Type.GetType(ResourcePath, throwOnError: true, ignoreCase: true)); ;
			// The match is a case-insensitive suffix test, and the first name returned wins, so
			// "plate.dwg" also matches "Xplate.dwg".
			var name = assembly!.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(filename, StringComparison.OrdinalIgnoreCase));
			if (name != null)
			{
				result = true;
				using (var ms = new MemoryStream())
				{
					assembly.GetManifestResourceStream(name)!.CopyTo(ms);
					toReturn.Contents = ms.ToArray();
				}
			}
		}
		catch (Exception ex)
		{
			toReturn.Exception = ex;
		}
		// The not-found error is set only when nothing was caught, so a type-resolution error
		// stays as the reported cause.
		if (!result && toReturn.Exception == null)
		{
			toReturn.Exception = new FileNotFoundException($"'{filename}' was not found @ '{ResourcePath}'.");
		}
		return toReturn;
	}
}
