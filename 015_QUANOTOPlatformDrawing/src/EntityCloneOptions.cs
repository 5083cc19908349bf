/*
 * Holds a font file name and a keep-colors flag, both set by the constructor.
 */
namespace QUANOTO.Platform.Drawing
{
	internal class EntityCloneOptions
	{
		internal string FontFilename;
		internal bool KeepColors;
		public EntityCloneOptions(string fontFilename, bool keepColors)
		{
			FontFilename = fontFilename;
			KeepColors = keepColors;
		}
	}
}
