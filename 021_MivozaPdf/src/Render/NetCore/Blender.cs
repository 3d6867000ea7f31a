namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Base of the blend modes: composites a span of source pixels onto backdrop pixels, weighted
	/// per pixel by a coverage mask. The int form works on ARGB ints, the byte form on RGBA bytes;
	/// the arguments are backdrop, backdrop offset, pixel count, source, source offset, mask and
	/// mask offset.
	/// </summary>
	internal abstract class Blender
	{
		internal abstract void Blend(int[] firstCaption, int firstPropStore, int categoryEnabled, int[] parentManager, int lineCount, byte[] queryPosition, int versionList);

		internal abstract void Blend(byte[] firstCaption, int firstPropStore, int categoryEnabled, byte[] parentManager, int lineCount, byte[] queryPosition, int versionList);
	}
}
