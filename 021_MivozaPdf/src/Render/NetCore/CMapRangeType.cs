namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// How a CMap range maps its codes: one code to one value, a run of codes to a run of values,
	/// codes to entries of the value pool, or one code to a counted list in the pool.
	/// </summary>
	internal enum CMapRangeType
	{
		Single,
		Run,
		PoolEntry,
		PoolList
	}
}
