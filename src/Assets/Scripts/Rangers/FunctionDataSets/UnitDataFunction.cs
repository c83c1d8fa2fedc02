/*
 * Looks up player units in the save data by list index or by id, and answers simple questions
 * about them: whether they are employed, whether they are unassigned, and what their experience
 * and level are. Each query gives false or 0 when no unit matches, and SetLevelPlayer does nothing
 * for an unknown id.
 */
using DataSet;

namespace FunctionDataSets
{
	/// <summary>
	/// ユニットデータ（プレイヤー）の確認・レベル操作
	/// </summary>
	public class UnitDataFunction : FunctionDataSetBase
	{
		//指定indexのプレイヤーユニット
		private UnitData GetPlayer(int idx)
		{
			// The index must be above NONINDEX and below the list count. NONINDEX itself or Count
			// gives null instead of throwing.
			return (idx > DataSetDef.NONINDEX && idx < _user.unitData.player.Count) ? _user.unitData.player[idx] : null;
		}

		//指定idのプレイヤーユニット
		private UnitData GetPlayer(string id)
		{
			return _user.unitData.player.Find(a => a.id == id);
		}

		//雇用済みか(release 1:雇用)
		public bool CheckRelease(int idx)
		{
			UnitData ud = GetPlayer(idx);
			return ud != null && ud.release >= 1;
		}

		//師団に配属されていないか
		public bool CheckNotSet(string id)
		{
			UnitData ud = GetPlayer(id);
			return ud != null && ud.division == DataSetDef.NONINDEX;
		}

		//経験値
		public int GetExpPlayer(string id)
		{
			UnitData ud = GetPlayer(id);
			return ud == null ? 0 : ud.levelData.exp;
		}

		//レベル
		public int GetLevelPlayer(string id)
		{
			UnitData ud = GetPlayer(id);
			return ud == null ? 0 : ud.LEVEL;
		}

		//レベルを設定(経験値をそのレベルの値にする)
		public void SetLevelPlayer(string id, int lv)
		{
			UnitData ud = GetPlayer(id);
			if (ud != null)
			{
				// SetExp is passed the level, not an experience amount.
				ud.levelData.SetExp(lv);
			}
		}
	}
}
