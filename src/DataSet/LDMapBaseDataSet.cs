/*
 * Wraps a collection of map node rows and finds a row by id.
 */
namespace DataSet
{
	/// <summary>
	/// jsonデータ群
	/// </summary>
	public class LDMapBaseDataSet : LDDataSetBase<LDMapBaseDataSet, MapBaseDataSet>
	{
		public MapBaseDataSet GetID(int i)
		{
			return Find((a) => a.id == i);
		}
	}
}
