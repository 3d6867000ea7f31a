/*
 * Holds five double fields and an empty constructor; the class carries no behavior of its own.
 */
namespace Mivoza.Pdf.Render.NetCore
{
	internal class ComponentStream
	{
		internal double firstCaption;
		internal double firstPropStore;
		internal double categoryEnabled;
		internal double parentManager;
		internal double lineCount;

		public ComponentStream()
		{
		}
	}
}
