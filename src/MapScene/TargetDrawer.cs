/*
 * Creates one MapTargetHandler per MapData from a prefab, then applies scene-wide updates,
 * selection, input and camera focus by looping over the resulting list. DrawTargets must run
 * first: it replaces targets and wires each handler to the shared camera, movement handler and
 * scene control before calling SetMap. The other methods read targets and each handler's mapData.
 */
using System;
using System.Collections.Generic;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using static UserDataSet;

namespace MapScene
{
	public class TargetDrawer : MonoBehaviour
	{
		[SerializeField] private GameObject _prefab;
		[SerializeField] private GameObject _info;
		[SerializeField] private Transform _list;

		public List<MapTargetHandler> targets = null;
		
		[SerializeField] private MapMove2Handler _crowd;
		[SerializeField] private MapSceneControl _mapSceneControl;
		
		[SerializeField] private Camera _maincamera;

		void Start()
		{
		}

		void Update()
		{
		}

		public void InfoTargetUpdate()
		{
			for (var i = 0; i < targets.Count; i++)
			{
				targets[i].InfoUpdate();
			}
		}
		
		//始まりの仮拠点の位置を割り出し
		public Vector3 GetStartTargets()
		{
			// Falls back to (0, 30, 0) when no location is a player-owned head; otherwise the
			// first match in list order gives x and z at height 30.
			Vector3 c = new Vector3(0,30,0);
			for (var i = 0; i < targets.Count; i++)
			{
				if (targets[i].mapData.head && targets[i].mapData.dominion == DataSetDef.PLYER_DOMINION)
				{
					c.x = targets[i].transform.position.x;
					c.y = 30;
					c.z = targets[i].transform.position.z;
					break;
				}
			}
			return c;
		}
		
		//始まりの仮拠点のインデックスを割り出し
		public int GetStartTargetsIndex(int ix)
		{
			// Returns -1 when no handler has that id.
			return targets.FindIndex(  a=>a.mapData.id == ix);
		}
		
		//始まりの仮拠点のオブジェクトを割り出し
		public MapTargetHandler GetStartTargets(int ix)
		{
			return targets.Find(  a=>a.mapData.id == ix);
		}
		
		//始まりの仮拠点の位置を割り出し
		public Vector3 GetStartTargetsPos(int ix)
		{
			// A found location gives height 0, while the not-found default keeps height 30.
			Vector3 c = new Vector3(0,30,0);
			MapTargetHandler ta = GetStartTargets(ix);
			if (ta != null)
			{
				c.x = ta.transform.position.x;
				c.y = 0;
				c.z = ta.transform.position.z;
			}
			return c;
		}

		/// <summary>
		/// ミニマップターゲットを描画
		/// </summary>
		public void DrawTargets(List<MapData> map)
		{
			// A fresh list replaces the previous one; earlier instances are not destroyed here.
			targets = new List<MapTargetHandler>();

			for (int i = 0; i < map.Count; i++)
			{
				MapData m = map[i];

				GameObject o = UnityEngine.Object.Instantiate(_prefab);
				o.transform.SetParent(_list);
				o.name = "target_" + m.id;

				MapTargetHandler target = o.GetComponent<MapTargetHandler>();
				target.maincamera = _maincamera;
				target.SetMapMoveHandler(_crowd);
				target.SetMapSceneControl(_mapSceneControl);
				target.SetTargetDrawer(this);
				// SetMap runs last, after the camera and controller references are in place.
				target.SetMap(m);
				
				targets.Add(target);
			}
			
		}

		//-----------------------------------------------------
		/// <summary>
		/// 該当座標にカメラを移動する
		/// </summary>
		public void OnTownFocus(int n, float dl)
		{
			
			// Stops tweens on Camera.main, keeps its height and moves x and z to slot n of targets
			// over one second after delay dl; n is a list index, not a map id.
			DOTween.Kill(Camera.main.transform);
			Vector3 c = Camera.main.transform.position;
			
			c.x = targets[n].transform.position.x;
			c.z = targets[n].transform.position.z;
			Camera.main.transform.DOMove(c, 1f).SetDelay(dl).SetEase(Ease.OutQuart);
		}

		/// <summary>
		/// ユニットの表示を更新する
		/// </summary>
		public void UnitUpdateStandby()
		{
			for (int i = 0; i < targets.Count; i++)
			{
				targets[i].UnitUpdateStandby();
			}
		}

		public void OnFlagUpdate()
		{
			// 現在プレイヤーが進んでいるmapDataを引っ張り出してくる
			List<MapData> ml = new List<MapData>(Save.mapData.GetFrontLines().Keys);
			// Each handler checks whether its id is among the front-line keys collected above.
			for (int i = 0; i < targets.Count; i++)
			{

				targets[i].OnFlagUpdate(ml);
			}
		}

		public void SelectReset()
		{
			for (int i = 0; i < targets.Count; i++)
			{
				MapTargetHandler t = targets[i];
				t.UpdateSelect(null);
				t.towns.SetTownEnable(true);
			}
		}

		public void SetTargetMoveReset()
		{
			for (int i = 0; i < targets.Count; i++)
			{
				MapTargetHandler t = targets[i];
				t.towns.SetTownEnable(true);
			}
		}

		public void SetTargetMove(List<MapData> mp)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				MapTargetHandler t = targets[i];
				// Only locations contained in mp stay enabled; Contains uses the list's equality
				// for MapData.
				t.towns.SetTownEnable(mp.Contains(t.mapData));
			}
		}

		public void SelectDraw(UIMapData dat)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				MapTargetHandler t = targets[i];
				// Only the handler whose mapData is the selected town receives the selection data;
				// all others clear their marks.
				if (t.mapData == dat.selectTown)
				{
					t.UpdateSelect(dat);
				}
				else
				{
					t.UpdateSelect(null);
				}
			}
		}

		public MapTargetHandler GetTarget(int id)
		{
			int i = targets.FindIndex(a => a.mapData.id == id);
			return targets[i];
		}

		//全てのタッチを制御
		public void SetInputEbabled(bool b)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				targets[i].SetInputEbabled(b);
			}
		}
	}
}
