/*
 * Abstract base for condition checks. Subclasses reach the save data and flag set through
 * properties that read the current shared instances on every access.
 */
namespace CoreSystem.Conditions
{
	/// <summary>
	/// 条件判定の基底クラス（ミッションの表示条件など）
	/// </summary>
	public abstract class ConditionsBase
	{
		/// <summary>セーブデータ</summary>
		protected UserDataSet _userData
		{
			get { return UserDataSet.Save; }
		}

		/// <summary>フラグデータセット</summary>
		protected DataFlagSet _Flg
		{
			get { return CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg; }
		}

		/// <summary>条件を満たしているか</summary>
		public abstract bool GetConditions(object id);
	}
}
