using System;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// ルートのノードのイベントの基底。ノードに入る時（Pre）・出る時（Post）、シナリオのタグの前後（TagPre/Post）に呼ばれ、
	/// ノードの関数（ルートのデータの func 列）もこのクラスの public な関数を名前で呼ぶ。
	/// 戻り値：ノードのイベントは -1 で続ける。タグのイベントは 1 でシナリオをそこで終えてルートを進める（0 で続ける）。
	/// </summary>
	public class RootManagerEvent : AdvEventUserBase
	{
		/// <summary>今のタグ（"EoS;" のように ';' で区切った並び）</summary>
		protected internal string _tag = "";

		/// <summary>OnTagEventPost がタグを扱わなかった時の戻り値</summary>
		protected internal int _return = 0;

		/// <summary>ルートの今の位置（保存データ）</summary>
		protected RootManagerSaveNode _savenode
		{
			get { return GameDataSaveSet.Instance.rootNode; }
		}

		/// <summary>タグの並び tags に tag（"EoS;"）があるか</summary>
		public bool IsTags(string tags, string tag)
		{
			string key = tag.TrimEnd(';');
			foreach (string t in tags.Split(';'))
			{
				if (t.Trim() == key)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>ルートを始めた時</summary>
		public virtual int OnNodeInitEvent()
		{
			return -1;
		}

		/// <summary>ノードに入った時</summary>
		public virtual int OnNodePreEvent()
		{
			return -1;
		}

		/// <summary>ノードを出る時</summary>
		public virtual int OnNodePostEvent()
		{
			return -1;
		}

		/// <summary>シナリオのタグ（扱う前）</summary>
		public virtual int OnTagEventPre()
		{
			return 0;
		}

		/// <summary>シナリオのタグ（扱った後）</summary>
		public virtual int OnTagEventPost()
		{
			return this._return;
		}

		/// <summary>
		/// マップのノードの関数：選んだミッションのマップ（段階 phase）を読み込み（マップのヘッダと拠点、難易度の上書き）、
		/// 敵の師団を作る。続きから（マップの途中のセーブ）の時は読み込み済みの状態を使う
		/// </summary>
		public void LoadMapdata(int phase)
		{
			if (UserDataSet.Save.mapData.mapstate == DataSet.UIMapState.first)
			{
				FunctionSet.Instance.gameloop.SetMapdata(phase);
				UserDataSet.Save.mapData.LoadMapdataData(phase);
			}
		}

		/// <summary>ルート root のノード name へ移る（今のノードの出口を使わない）</summary>
		public void SetGoNode(string name, string root)
		{
			CoreSystem.RootManager.RootManager.Instance.SetGoNode(name, root);
		}

		/// <summary>guid のノードへ移る</summary>
		public void SetGoNodeGuid(string guid)
		{
			CoreSystem.RootManager.RootManager.Instance.SetGoNodeGuid(guid);
		}

		/// <summary>今のノードを出口 exit で出る時、代わりに出口 select を使う</summary>
		public void SetSelectGoNode(string select, string exit)
		{
			CoreSystem.RootManager.RootManager.Instance.SetSelectGoNode(select, exit);
		}
	}
}
