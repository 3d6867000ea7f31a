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
		internal abstract void Blend(int[] backdrop, int backdropOffset, int count, int[] source, int sourceOffset, byte[] mask, int maskOffset);

		internal abstract void Blend(byte[] backdrop, int backdropOffset, int count, byte[] source, int sourceOffset, byte[] mask, int maskOffset);
	}
}
