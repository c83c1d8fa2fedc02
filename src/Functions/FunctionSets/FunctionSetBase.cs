/*
 * Gives function-set classes short access to shared singletons: _user is the same object as
 * UserDataSet.Save, plus the FunctionSet instance and two flag sets.
 */
using CoreSystem;
using UnityEngine;
//=============================================
using static UserDataSet;


namespace FunctionSets
{

	public class FunctionSetBase
	{
		/// <summary>User Private Data</summary>
		protected UserDataSet _user
		{
			get { return UserDataSet.Save; }
		}

		protected FunctionSet _func
		{
			get { return FunctionSet.Instance; }
		}

		[System.Obsolete]
		protected DataFlagSet _Flg
		{
			get { return CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg; }
		}

		protected DataFlagSet _sFlg
		{
			get { return CoreSystem.SystemDataSet.Save.Flg; }
		}





	}

}
