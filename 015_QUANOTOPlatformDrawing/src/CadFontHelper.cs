/*
 * Scans the Windows fonts folder once, in the static constructor, for two CAD font families: a
 * .ttf whose name starts with "TCM_" stands for TW Cen, and isocpeur.ttf stands for ISOCPEUR. When
 * a family is found, its file name replaces the Arial fallback name. A family that isn't found
 * keeps "Arial.ttf" as its name and a null FontFile.
 */
using System.Collections.Frozen;
using System.Threading;
using static QUANOTO.Platform.Domain.Static;

namespace QUANOTO.Platform.Drawing;

internal class CadFontHelper
{
	private static readonly FrozenDictionary<string, FontFile> DefaultFontFamilies;

	private static readonly FontFile FontFileTwCenMT;
	private static readonly FontFile FontFileIsoCpEur;

	internal const string FontFileNameArial = "Arial.ttf";
	/// <summary>
	/// Field initializers run before the static constructor body, so this Arial value stays unless
	/// the scan finds the family.
	/// </summary>
	internal static readonly string FontFileNameTwCenMT = FontFileNameArial;
	internal static readonly string FontFileNameIsoCpEur = FontFileNameArial;

	private const string TWCENMT = "TW CEN";
	private const string ISOCPEUR = "ISOCPEUR";

	private static readonly Lock Lock = new();

	static CadFontHelper()
	{
		lock (Lock)
		{
			DefaultFontFamilies = GetDefaultFontFamilies().ToFrozenDictionary();
			if (DefaultFontFamilies.TryGetValue(TWCENMT, out var fontFile))
			{
				FontFileTwCenMT = fontFile;
				FontFileNameTwCenMT = fontFile.FileName;
			}
			if (DefaultFontFamilies.TryGetValue(ISOCPEUR, out fontFile))
			{
				FontFileIsoCpEur = fontFile;
				FontFileNameIsoCpEur = fontFile.FileName;
			}
		}
	}

	private static Dictionary<string, FontFile> GetDefaultFontFamilies()
	{
		var options = new EnumerationOptions
		{
			MatchCasing = MatchCasing.CaseInsensitive,
		};

		// A missing fonts folder yields an empty map, which leaves both names on Arial.
		if (!Directory.Exists(WindowsFonts)) return new(StringComparer.InvariantCultureIgnoreCase);
		var folder = new DirectoryInfo(WindowsFonts);
		var files = folder.EnumerateFiles("*.ttf", options).ToList();
		var families = new Dictionary<string, FontFile>(2, StringComparer.InvariantCultureIgnoreCase);
		foreach (var file in files)
		{
			// This prefix test is case-sensitive, unlike the enumeration; if there are several
			// TCM_ files, the last one enumerated wins.
			if (Path.GetFileName(file.FullName).StartsWith("TCM_")) // TW Cen MT
			{
				families[TWCENMT] = new(file);
			}
			else if (file.Name.Equals("isocpeur.ttf", StringComparison.InvariantCultureIgnoreCase))
			{
				families[ISOCPEUR] = new(file);
			}
		}
		return families;
	}

}
