/*
 * Drives one map location: a supply town and three unit slots whose figures are shown, hidden,
 * slid and tweened as the saved map data changes. TargetDrawer creates each instance, sets its
 * camera and controller references, then calls SetMap; nearly every method here reads mapData
 * after that. SetUnits rebuilds divisionData and the per-slot mirror flags from mapData.corps
 * through Save.divisions and reports which slots changed. The drop, inside and position-update
 * routines use that report to decide which TargetMotionHandler slots to refresh. Movement
 * coroutines start with MoveUnitStart, which kills earlier tweens and returns active figures to
 * their local origin before new motion begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using CoreSystem;

using Newtonsoft.Json;
using static UserDataSet;
using Object = UnityEngine.Object;


namespace MapScene
{
	/// <summary>
	/// Loops here walk exactly three slots of targets and _mirrors, while divisionData may hold
	/// fewer entries than that.
	/// </summary>
	public class MapTargetHandler : CoreMonoBehaviour
	{
		public MapData mapData = null;
		public List<DivisionData> divisionData = new List<DivisionData>();

		// オートでコンポーネントを追加

		// 補給都市
		[SetComponent("town")]
		public TargetTownHandler towns = null;

		// 軍団コンポーネント
		[SetComponent("units_{0}", 3)]
		public TargetMotionHandler[] targets = null;

		// ミニマップ選択中かどうか
		public bool IsSelected = false;

		public Camera maincamera;

		MapMove2Handler _mapMoveHandler;
		MapSceneControl _mapSceneControl;
		TargetDrawer _targetDrawer;

		/// <summary>
		/// _mirrors[i] is set by SetUnits for each slot whose corps id lacks "p"; _mirror is the
		/// side flag from Save.mapData.GetEnablePlayerEnemyLinksSide2, which receives the previous
		/// value.
		/// </summary>
		bool[] _mirrors = new bool[3];
		bool _mirror = false;

		/// <summary>
		/// Maps a leader's first movement id to the standbymode given to its figure; an id not
		/// listed leaves standbymode at 0, the same as T001.
		/// </summary>
		Dictionary<string,int> Movements = new Dictionary<string, int>(){ { "T001", 0 },{ "T002", 1 },{ "T003", 2 },{ "T004", 3 }};

		[SerializeField, SetAsset("FlagImageObject")]
		FlagImageObject _flags;

		[SerializeField, SetComponent("flag")]
		GameObject _flag;

		[SerializeField] Shader _shader;
		[SerializeField] Material _material;

		[SerializeField] private GameObject[] _flagss;
		[SerializeField] private GameObject[] _parti;

		/// <summary>
		/// Holds the children deactivated by OnBecameInvisible, so that OnBecameVisible reactivates
		/// only those.
		/// </summary>
		List<GameObject> _hiddenChildren = new List<GameObject>();
		
		private void Awake()
		{
		}

		void Start()
		{
		}

		void Update()
		{
		}

		void OnBecameInvisible()
		{
			// Only active children are hidden and recorded; recording an inactive child would make
			// OnBecameVisible switch it on.
			foreach (Transform child in transform)
			{
				if (!child.gameObject.activeSelf) continue;
				child.gameObject.SetActive(false);
				_hiddenChildren.Add(child.gameObject);
			}
		}
		void OnBecameVisible()
		{
			foreach (GameObject child in _hiddenChildren)
			{
				// A recorded child may have been destroyed while hidden, so null entries are
				// skipped; clearing the list afterwards restores each child once.
				if (child != null) child.SetActive(true);
			}
			_hiddenChildren.Clear();
		}

		public void SetMap(MapData m)
		{
			// mapData must be stored first, because SetTown, SetPsission and FlagUpdateHead all
			// read it.
			mapData = m;
			// 町初期化
			this.towns.SetTown(mapData.structure, mapData.dominion, mapData.head);

			SetPsission(mapData.posX, mapData.posY, mapData.posZ);

			// フラッグを設定
			FlagUpdateHead();
		}

		/// <summary>
		/// 入力許可
		/// </summary>
		public void SetInputEbabled(bool b)
		{
			// Turns hit-testing on or off for the town and all three unit slots together;
			// TargetDrawer.SetInputEbabled applies this to every location.
			towns.Collider.enabled = b;
			for (int i = 0; i < 3; i++)
			{
				targets[i].Collider.enabled = b;
			}
		}

		public void SetFlag(int d)
		{
			// d selects one flag: 1 shows the first, 2 the second, and any other value hides both.
			_flagss[0].SetActive(d == 1);
			_flagss[1].SetActive(d == 2);
		}

		public void SetParti(int d)
		{
			// Only 1 shows the marker; OnFlagUpdate passes 1 or 0.
			_parti[0].SetActive(d == 1);
		}

		public TargetMotionHandler GetTarget(int n)
		{
			return targets[GetNum(n)];
		}

		/// <summary>
		/// Reverses a mirrored slot index: with _mirrors[0] set, n = 0 gives 2, and slot 1 always
		/// maps to 1. The flags come from the last SetUnits call.
		/// </summary>
		public int GetNum(int n)
		{
			int m = n;
			if (_mirrors[n]) m = 2 - n;
			return m;
		}

		public void SetTargetDrawer(TargetDrawer tar)
		{
			_targetDrawer = tar;
		}

		public void SetMapMoveHandler(MapMove2Handler tar)
		{
			_mapMoveHandler = tar;
		}

		public void SetMapSceneControl(MapSceneControl tar)
		{
			_mapSceneControl = tar;
		}

		public void SetUnit(int n, string fn)
		{
			ReadSprite(n, fn);
		}

		/// <summary>
		/// キャラを設定
		/// </summary>
		public IEnumerator SetUnitDropsShow()
		{
			// act = 3 limits OnDroptown to slot 2 (i >= act - 1), bu = true refreshes every slot
			// whether or not it changed, and wt = false skips the final wait.
			return SetUnitDrops(3, true, false);
		}

		public IEnumerator SetUnitDrops(bool bu = true)
		{
			// act = 0 makes i >= -1 true for every slot, so each refreshed slot with a leader
			// drops into town.
			return SetUnitDrops(0, bu, true);
		}

		/// <summary>
		/// 全キャラを正面に表示
		/// </summary>
		public IEnumerator SetUnitDrops(int act, bool bu = false, bool wt = true)
		{
			// Updates the side flag that SetUnitFlip uses below; the previous value is passed in.
			_mirror = Save.mapData.GetEnablePlayerEnemyLinksSide2(mapData, _mirror);

			// b[0] to b[2] flag the slots whose division changed, and b[3] is true when any of
			// them did.
			bool[] b = SetUnits();

			for (int i = 0; i < 3; i++)
			{
				if (b[i] || bu)
				{

					// Each refreshed slot is set idle first; when no division fills it, the loop
					// moves on and the figure stays idle.
					targets[i].OnIdol();

					if (i >= divisionData.Count) continue;

					targets[i].targetinfo.SetData(divisionData[i]);

					// 隊長のデータを設定する
					UnitData lu = divisionData[i].GetLeaderUnit();
					if (lu != null)
					{
						targets[i].SetUnitFlip(_mirrors[i], _mirror);

						int num = 0;
						if (Movements.ContainsKey(lu.unitDatas.movement[0].id))
							num = Movements[lu.unitDatas.movement[0].id];

						targets[i].standbymode = num;
						// A disabled division is shown locked.
						targets[i].locks = !divisionData[i].enable;
						targets[i].OnUnitTownSetup(lu.unitDatas.image1[0], true);
						
						// Example: act = 3 drops only slot 2, while act = 1 or 0 drops all three.
						if (i >= act-1)
						{
							targets[i].OnDroptown();
						}
					}
				}
			}
			
			// The half-second wait happens only when some slot changed or bu was set, and the
			// caller asked to wait.
			if((b[3] || bu) && wt)
				yield return new WaitForSeconds(0.5f);
		}
		
		/// <summary>
		/// キャラを設定
		/// </summary>
		public IEnumerator UnitUnDrops(int[] b)
		{
			// 移動開始
			MoveUnitStart();

			// 　移動パターンを調べる
			if (b[0] == -1 && b[1] == -1 && b[2] == -1)
			{
				// 移動しないなら終了
				yield break;
			}

			// A positive b[i] slides the figure to position b[i] - 1, 0 withdraws it from the
			// town, and other negatives leave it as MoveUnitStart reset it. An all -1 array has
			// already returned without waiting.
			for (int i = 0; i < 3; i++)
			{
				if (b[i] > 0)
				{
					targets[i].OnPosisionSlide(b[i] - 1);
				}
				else if (b[i] == 0)
				{
					targets[i].OnUnDroptown();
				}
			}

			yield return new WaitForSeconds(0.5f);
		}

		
		/// <summary>
		/// キャラを設定
		/// </summary>
		public IEnumerator UnitUnDrops()
		{
			// 移動開始
			MoveUnitStart();

			// Withdraws each slot that has a corps id, whether or not a division was found for it.
			for (int i = 0; i < 3; i++)
			{
				if (mapData.corps[i] != "")
				{
					targets[i].OnUnDroptown();
				}
			}

			yield return new WaitForSeconds(0.5f);
		}

		public void UnitUpdateStandby()
		{
			// All three figures return to their base position before standby is reapplied to the
			// slots with a leader division.
			for (int i = 0; i < 3; i++)
				targets[i].PositionReset();
			
			// i indexes both divisionData and targets, so each division is applied to the slot
			// with its own list index.
			for (var i = 0; i < divisionData.Count; i++)
			{
				if (divisionData[i].IsLeader)
				{
					targets[i].locks = !divisionData[i].enable;
					targets[i].OnStanby();
				}
			}
		}
		
		public void UnitUpdateStandbyLockUpdate()
		{
			// Refreshes only the lock state and leaves position and animation as they are.
			for (var i = 0; i < divisionData.Count; i++)
			{
				if (divisionData[i].IsLeader)
				{
					targets[i].locks = !divisionData[i].enable;
				}
			}
		}


		// キャラを設定して出撃
		public IEnumerator SetUnitInside()
		{
			_mirror = Save.mapData.GetEnablePlayerEnemyLinksSide2(mapData, _mirror);
			bool[] b = SetUnits();

			for (int i = 0; i < 3; i++)
			{
				// Unlike SetUnitDrops, there is no override flag here, so only slots whose
				// division changed are refreshed.
				if (b[i])
				{

					targets[i].OnIdol();
					if (i >= divisionData.Count) continue;

					Debug.Log("divisionData("+i+") = " + divisionData[i].dominion +"/" + divisionData[i].index);
					targets[i].targetinfo.SetData(divisionData[i]);

					// 隊長のデータを設定する
					UnitData lu = divisionData[i].GetLeaderUnit();
					
					Debug.Log("UnitData("+i+") = " +Save.unitData.enemy.Count +"/" + lu );
					if (lu != null)
					{
						targets[i].SetUnitFlip(_mirrors[i], _mirror);

						int num = 0;
						if (Movements.ContainsKey(lu.unitDatas.movement[0].id))
							num = Movements[lu.unitDatas.movement[0].id];

						targets[i].standbymode = num;
						targets[i].locks = !divisionData[i].enable;
						targets[i].SetSprite(lu.unitDatas.image1[0]);
						// Figures get SetSprite and OnInside here, instead of the town setup and
						// drop used by SetUnitDrops.
						targets[i].OnInside(0.5f, 0f);
					}
				}
			}
			
			if(b[3])
				yield return new WaitForSeconds(0.5f);
		}

		// ユニット情報の更新
		public bool[] SetUnits()
		{
			// 結果が返る配列
			bool[] res = new bool[4];
			// 新しいユニットリストを作成

			// 新しいユニット情報でメンバー変数を更新

			// 比較して変更が合ったか調べる
			List<DivisionData> divisionDataNew = new List<DivisionData>();
			// _mirrors is cleared for every slot on each call, so a slot whose corps is empty or
			// unresolved is never mirrored.
			for (int i = 0; i < 3; i++)
			{
				_mirrors[i] = false;
				// An empty id, or one Save.divisions does not resolve, adds nothing, so later
				// divisions shift down: with slot 0 empty, slot 1's division becomes
				// divisionData[0].
				if (mapData.corps[i] != "")
				{
					DivisionData div = Save.divisions.FindDivision(mapData.corps[i]);
					CDebug.Logx(CDEnum.MAP, "mapData.corps[{0}]= {1}", mapData.corps[i],div);
					if (div != null)
					{
						divisionDataNew.Add(div);
						// A corps id without "p" marks the slot as mirrored.
						if (!mapData.corps[i].Contains("p")) _mirrors[i] = true;
					}
				}
			}

			res[3] = false;
			// A slot counts as changed when either list is too short for it or its entries differ
			// by !=. Example: two old divisions and three new ones give res[2] = true, and so
			// res[3] = true.
			for (int i = 0; i < 3; i++)
			{
				if (i < divisionData.Count && i < divisionDataNew.Count)
				{
					res[i] = divisionDataNew[i] != divisionData[i];
				}
				else
				{
					res[i] = true;
				}

				res[3] = res[i] || res[3];
			}

			// The new list replaces the old one only after the comparison, so the next call
			// compares against this result.
			divisionData = divisionDataNew;

			return res;
		}
		
		
		/// <summary>
		/// The two-argument form places the object at height 0 and uses y as the world z
		/// coordinate.
		/// </summary>
		public void SetPsission(float x, float y)
		{
			transform.position = new Vector3(x, 0f, y);
		}

		public void SetPsission(float x, float y, float z)
		{
			transform.position = new Vector3(x, y, z);
		}

		void ReadSprite(int n,string fn)
		{
			Debug.Log("ReadSprite(" + n + ")= " + fn);
			targets[n].SetSprite(fn);
		}

		/// <summary>
		/// 指定した都市にフォーカスを合わせる
		/// </summary>
		/// <param name="ev">Ev.</param>
		public void OnTownFocus(PointerEventData ev)
		{
			// Stops any running camera tween so moves do not stack, then keeps the camera height
			// and centres x and z on this location over one second.
			maincamera.transform.DOKill();
			Vector3 n = maincamera.transform.position;
			n.x = transform.position.x;
			n.z = transform.position.z;
			maincamera.transform.DOMove(n, 1f).SetEase(Ease.OutQuart);
		}

		//-----------------------------------------------------

		/// <summary>
		/// 移動
		/// </summary>
		/// <param name="tm">移動後の遅延時間</param>
		/// <param name="x">移動位置</param>
		/// <param name="y">移動位置</param>
		public IEnumerator OnMoveUnit(int b, float tm, float x, float y)
		{
			// Slot b then tweens its world position to (x, 0, y) over two seconds after delay tm.
			// On completion, MoveUnitStart puts active figures back at their local origin. The
			// coroutine waits only two seconds, so with tm above zero it resumes before the tween
			// ends.
			MoveUnitStart();
			
			Vector3 v = new Vector3(x, 0, y);

			targets[b].transform
			          .DOMove(v, 2f)
			          .SetEase (Ease.InOutQuart)
			          .SetDelay(tm )
			          .OnComplete(MoveUnitStart);
			
			yield return new WaitForSeconds(2.0f);
		}
		
		/// <summary>
		/// 移動
		/// </summary>
		public IEnumerator OnMoveUnit(int[] b, Vector3 de)
		{
			MoveUnitStart();
			
			
			// A positive b[i] slides to position b[i] - 1. A negative -k moves toward de with
			// index k - 1, so -2 gives 1, and 0 passes -1.
			for (int i = 0; i < 3; i++)
			{
				if (b[i] > 0)
				{
					targets[i].OnPosisionSlide(b[i] - 1);
				}
				else
				{
					// 1,2,3 ->0,1,2
					int n = b[i] < 0 ? b[i] * -1 - 1 : -1;
					targets[i].OnPosisionMove(de, n);
				}
			}
			
			yield return new WaitForSeconds(1.0f);
		}
		
		/// <summary>
		/// 移動
		/// </summary>
		public IEnumerator OnMoveUnit2(int[] b, Vector3 de)
		{
			MoveUnitStart();
			
			
			// Here 0 leaves the slot untouched, negatives use OnPosisionMoveOut with the same -k
			// to k - 1 mapping, and the coroutine yields only one frame.
			for (int i = 0; i < 3; i++)
			{
				if (b[i] > 0)
				{
					targets[i].OnPosisionSlide(b[i] - 1);
				}
				else if (b[i] < 0)
				{
					// -1,-2,-3 ->0,1,2
					int n = -(b[i] + 1);
					targets[i].OnPosisionMoveOut(de, n);
				}
			}
			
			yield return null;
		}
		
		/// <summary>
		/// 移動
		/// </summary>
		public IEnumerator OnMoveUnit3(int[] b, Vector3 de)
		{
			MoveUnitStart();
			
			
			for (int i = 0; i < 3; i++)
			{
				// Only negative entries act; positive and zero entries are ignored.
				if (b[i] < 0)
				{
					// -1,-2,-3 ->0,1,2
					int n = -b[i] - 1;
					targets[i].OnPosisionMoveOut2(de, n);
				}
			}
			
			yield return null;
		}

		//-----------------------------------------------------

		/// <summary>
		/// 拠点のデータ最新にする
		/// </summary>
		public IEnumerator OnTownUpdate()
		{
			// Reapplies town state from mapData and yields nothing, so the coroutine finishes at
			// once.
			towns.SetTown(mapData.structure, mapData.dominion, mapData.head);
			yield break;
		}

		/// <summary>
		/// 旗を更新
		/// </summary>
		/// <param name="ml"></param>
		public void OnFlagUpdate(List<MapData> ml)
		{
			// 現在プレイヤーが進んでいる戦線のリストにtargetが入っているか
			if (ml.FindIndex(a => a.id == mapData.id) != -1)
			{
				// Entries are matched by id rather than by reference, so any MapData with the same
				// id counts.
				SetParti(1);
			}
			else
			{
				SetParti(0);
			}
		}
		
		/// <summary>
		/// 旗を更新
		/// </summary>
		public void FlagUpdateHead()
		{
			// A head location shows the first flag when owned by DataSetDef.PLYER_DOMINION and the
			// second otherwise; a non-head location hides both through SetFlag(0).
			if (mapData.head)
			{
				if (mapData.dominion == DataSetDef.PLYER_DOMINION)
				{
					SetFlag(1);
				}
				else
				{
					SetFlag(2);
				}
			}
			else
			{
				SetFlag(0);
			}
		}

		/// <summary>
		/// Rebuilds slot data and restarts every figure in place without drop or inside animations;
		/// slots beyond divisionData go idle.
		/// </summary>
		public void OnPosUpdate()
		{
			// （暫定処理）
			SetUnits();

			_mirror = Save.mapData.GetEnablePlayerEnemyLinksSide2(mapData, _mirror);

			for (var i = 0; i < 3; i++)
			{
				targets[i].PositionReset();
				// A slot with a division but no leader unit only gets its info data; a leader also
				// brings flip, sprite and standbymode before OnStart.
				if (i < divisionData.Count)
				{
					targets[i].targetinfo.SetData(divisionData[i]);

					// 隊長のデータを設定する
					UnitData lu = divisionData[i].GetLeaderUnit();
					if (lu != null)
					{
						targets[i].SetUnitFlip(_mirrors[i], _mirror);
						targets[i].SetSprite(lu.unitDatas.image1[0]);

						int num = 0;
						if (Movements.ContainsKey(lu.unitDatas.movement[0].id))
							num = Movements[lu.unitDatas.movement[0].id];

						targets[i].standbymode = num;

						targets[i].OnStart();
					}
				}
				else
				{
					targets[i].OnIdol();
				}
			}
		}
		/// <summary>
		/// Refreshes the info panels of filled slots only; figures are not touched.
		/// </summary>
		public void InfoUpdate()
		{
			for (var i = 0; i < 3; i++)
			{
				if (i >= divisionData.Count) continue;

				targets[i].targetinfo.SetData(divisionData[i]);

			}
		}


		/// <summary>
		/// 防衛から出す画像を指定する
		/// </summary>
		public IEnumerator OnOutside(int[] b)
		{
			MoveUnitStart();

			Debug.LogFormat("OnOutside = {0},{1},{2}", b[0], b[1], b[2]);
			// Inactive figures are skipped; an active one slides to position b[i] - 1 when b[i] is
			// positive and otherwise leaves through OnOutside.
			for (int i = 0; i < 3; i++)
			{
				if (targets[i].IsActive)
				{
					
					if (b[i] > 0)
					{
						targets[i].OnPosisionSlide(b[i] - 1);
					}
					else
					{
						targets[i].OnOutside();
					}
				}
			}

            
			yield return new WaitForSeconds(0.3f);
		}

		/// <summary>
		/// 攻撃から防衛に戻す
		/// </summary>
		public IEnumerator OnInside(bool[] b)
		{
			MoveUnitStart();

			for (int i = 0; i < 3; i++)
			{
				// A figure returns only when it is active and flagged in b.
				if (targets[i].IsActive && b[i])
				{
					targets[i].OnInside();
				}
			}

			yield return new WaitForSeconds(1f);
		}

		//-----------------------------------------------------
		public void MoveUnitStart()
		{
			// 加速度始動
			for (int i = 0; i < 3; i++)
			{
				
				// Only active figures are restarted; DOKill stops their running tweens before the
				// local position is zeroed, so no tween moves them off the origin afterwards.
				if (targets[i].IsActive)
				{
					targets[i].OnStart();
					
					targets[i].transform.DOKill();
					targets[i].transform.localPosition = Vector3.zero;
				}
			}
		}

		/// <summary>
		/// 指定したユニットを移動させる
		/// </summary>
		public void OnMoveUnit(int n, float tm, Vector2[] xy)
		{
			MoveUnitStart();
			// Chains one two-second move per waypoint after delay tm, so n waypoints take tm + 2n
			// seconds before MoveUnitStart resets the figures. With an empty xy, only the delay
			// and the reset run. Nothing here waits for the sequence.
			Sequence s = DOTween.Sequence();
			s.SetDelay(tm);
			for (int i = 0; i < xy.Length; i++)
			{
				s.Append(
					targets[n].transform.DOMove(new Vector3(xy[i].x, 0, xy[i].y), 2f).SetEase(Ease.InOutQuart)
				);
			}
			s.AppendCallback(MoveUnitStart);
			s.Play();
		}


		public void OnBeginDrag(PointerEventData eventData)
		{
		}

		public void OnDrag(PointerEventData eventData)
		{
		}

		public void OnScroll(PointerEventData eventData)
		{
		}



		//-----------------------------------------------------

		void UnitFlip(int n, bool b)
		{
			targets[n].SetFlip(b);
		}

		void UnitDrops(int n, float tm, string fn)
		{
		}

		//-----------------------------------------------------
		/// <summary>
		/// 選択マークを表示させる
		/// </summary>
		/// <param name="da">Da.</param>
		public void UpdateSelect(UIMapData da)
		{
			// null clears every mark. Otherwise IsSelect == 1 marks the town alone, and any other
			// value marks each slot whose selectUnit entry is non-null.
			if (da != null)
			{
				// 都市が選択されている
				if (da.IsSelect == 1)
				{
					// 都市マークを表示する
					towns.SelectMark(true);
					// ユニットマークを非表示にする
					for (int i = 0; i < 3; i++)
					{
						targets[i].SelectMark(false);
					}
				}
				else
				{
					// 都市マークを非表示にする
					towns.SelectMark(false);
					// ユニットマークを表示する
					for (int i = 0; i < 3; i++)
					{
						targets[i].SelectMark(da.selectUnit[i] != null);
					}
				}
			}
			else
			{
				// なんもかも非表示
				towns.SelectMark(false);
				for (int i = 0; i < 3; i++)
				{
					targets[i].SelectMark(false);
				}
			}
		}

		public void OnSelectTown()
		{
			// Forwards this location's mapData to the scene controller given through
			// SetMapSceneControl.
			_mapSceneControl.OnSelectTown(mapData);
		}

		public void OnShowTown()
		{
			_mapSceneControl.OnShowTown(mapData);
		}

		public void OnHideTown(PointerEventData ev)
		{
			_mapSceneControl.OnHideTown2(ev);
		}

		public void OnSelectUnit(int n)
		{
		}

		public void OnShowUnit(int n)
		{
		}

		public void OnHideUnit()
		{
		}

	}
}
