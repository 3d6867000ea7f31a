namespace Mivoza.Pdf.Render.NetCore
{
	internal static class JaggedArray
	{
		/// <summary>
		/// A jagged array of the given rows, each allocated with the given columns.
		/// </summary>
		internal static T[][] Create<T>(int rows, int columns)
		{
			T[][] result = new T[rows][];
			for (int i = 0; i < rows; i++)
			{
				result[i] = new T[columns];
			}
			return result;
		}
	}
}
