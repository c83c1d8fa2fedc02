/*
 * Base class whose derived public methods are invoked by name from scenario call lines. CallMethod
 * converts the string arguments to a method's parameter types and invokes it. The properties
 * expose per-save and system flags, and the fields hold the current cut and scenario.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオ・ルートのノードから呼ばれる関数を持つクラスの基底。
	/// シナリオの call 行は派生クラスの public な関数を名前と引数で呼ぶ。
	/// ゲームの状態（_userData）は別の partial ファイルが持つ。
	/// </summary>
	public partial class AdvEventUserBase
	{
		/// <summary>ゲームのフラグ（セーブデータごと）</summary>
		protected DataFlagSet _Flg
		{
			get { return GameDataSaveSet.Instance.userControlDataSet.Flg; }
		}

		/// <summary>システムのフラグ（ゲームをまたぐ）</summary>
		protected DataFlagSet _sFlg
		{
			get { return SystemDataSet.Save.Flg; }
		}

		/// <summary>今のカット（表示中か、次に表示するカット）</summary>
		protected internal ViewControlData _stage;

		/// <summary>再生中のシナリオ</summary>
		protected internal AdvCutsData _cuts;

		/// <summary>シナリオが読むパラメーターの登録（派生クラスが名前と値を加える）</summary>
		public virtual void ParameterSetter(Dictionary<string, object> pam)
		{
		}

		/// <summary>シナリオが書いたパラメーターの受け取り（派生クラスが名前ごとに状態へ戻す）</summary>
		public virtual void ParameterGetter(string name, object value)
		{
		}

		/// <summary>
		/// public な関数を名前で呼ぶ（引数は文字列から関数の引数の型へ変える）。
		/// 戻り値は関数の戻り値（void なら null）。
		/// </summary>
		public object CallMethod(string name, string[] args)
		{
			// The first public instance method with a matching name and parameter count is used,
			// inherited ones included. Overloads with equal parameter counts are not told apart by
			// type.
			foreach (MethodInfo m in this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != name || ps.Length != args.Length)
				{
					continue;
				}
				object[] values = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
				{
					// Conversion uses the invariant culture, so "1.5" becomes the double 1.5 in
					// any locale. Text that cannot convert throws out of CallMethod.
					values[i] = Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
				}
				// Void methods also return null, so a null result does not tell a missing method
				// from a void one.
				return m.Invoke(this, values);
			}
			Debug.LogError(this.GetType().Name + "." + name + "(" + args.Length + ") がありません");
			return null;
		}
	}
}
