/*
 * Base for the function data sets: four getter-only properties that re-read the save data,
 * function data set and two flag sets on each access.
 */
using UnityEngine;
using DataSet;
using CoreSystem;

namespace FunctionDataSets
{
	public class FunctionDataSetBase
	{

		//セーブデータ
		public UserDataSet _user
		{
			get
			{
				return UserDataSet.Save;
			}
		}

		//ファンクションデータセット(エクセル)
		public FunctionDataSet _funcDS
		{
			get
			{
                return FunctionDataSet.Instance;
            }
		}

		//フラグデータセット
		public DataFlagSet _Flg
		{
			get
			{
				return (CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg);
			}
		}

        //SystemDataのフラグデータセット
        public DataFlagSet _sFlg
        {
            get
            {
                return (CoreSystem.SystemDataSet.Save.Flg);
            }
        }
    }

}
