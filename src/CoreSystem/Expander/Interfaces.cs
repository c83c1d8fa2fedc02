/*
 * Two callback contracts: IUnitListHandler supplies the UnitData list for a UnitListHandler menu
 * mode, an int array, and takes and returns a DivUnitData; IShowInfo draws one UnitData.
 */
using System.Collections.Generic;
using DataSet;
using FunctionSets;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ユニット一覧（UnitListHandler）に並べるユニットを決める相手。
	/// </summary>
	public interface IUnitListHandler
	{
		List<UnitData> GetUnitList(UnitListHandler.MenuMode mode);
		int[] GetUnitCount();
		DivUnitData SetDivUnitData(DivUnitData dv);
	}

	/// <summary>
	/// ユニットの情報を描く相手。
	/// </summary>
	public interface IShowInfo
	{
		void InfomationDrawData(UnitData ud);
	}
}
