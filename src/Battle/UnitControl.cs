/*
 * Creates and moves two target marks over battle unit objects, with index 0 for the player side
 * and 1 for the enemy side. CreateTargetMark must run first, because the other methods index
 * targetMarks directly.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using Ionic.Zlib;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace BattleSystem
{
	public class UnitControl : MonoBehaviour
	{
		public BattleCalc calc;

		public GameObject					startSkillPrefab;
		public List<GameObject>				players;
		public List<GameObject>				enemys;
		public List<GameObject>				bombing;
		public List<GameObject>	laserOverall;
		public List<GameObject>				AttackPanel;
		public List<GameObject>				SweatPrefab;
		public List<bool>					isPlay = DataSetDef.SetInitialize<bool>(7);

		[HideInInspector] public List<GameObject>	targetMarks = new List<GameObject>();

		public GameObject	targetPrefab;

	/// <summary>
	/// ターゲットマークの生成
	/// </summary>
		public void CreateTargetMark() {
			// For each side, the mark is parented to the first of four slots whose unit is alive;
			// if none is alive, the mark stays unparented. The mark bobs 0.5 units in a looping
			// yoyo tween and starts hidden.
			for(int d=0 ; d < 2 ; d++) {
				var g = GameObject.Instantiate(targetPrefab);
				for(int u=0 ; u < 4 ; u++) {
					if(calc.battleDivision[d].CheckAlive(u)) {
						if(d == 0) {
							g.transform.SetParent(players[u].transform);
						} else {
							g.transform.SetParent(enemys[u].transform);
						}
						break;
					}
				}
				g.transform.localPosition = Vector3.zero;
				g.transform.DOLocalMoveY(-0.5f, 0.25f).SetRelative().SetLoops(-1, LoopType.Yoyo);
				g.SetActive(false);
				targetMarks.Add(g);
			}
		}

	/// <summary>
	/// ターゲットマークの位置変更
	/// </summary>
		public void ChangeTargetMark(int d , int u) {
			// Does nothing for a dead unit, so the mark stays where it was.
			if(!calc.battleDivision[d].CheckAlive(u)) return;
			if(d == 0) {
				targetMarks[d].transform.SetParent(players[u].transform);
			} else {
				targetMarks[d].transform.SetParent(enemys[u].transform);
			}
			targetMarks[d].transform.localPosition = Vector3.zero;
			targetMarks[d].SetActive(true);
		}

	/// <summary>
	/// 敵にターゲットマークを表示
	/// </summary>
		public void ShowTargetMarkEnemy(int u) {
			// Unlike ChangeTargetMark, this skips the alive check.
			targetMarks[1].transform.SetParent(enemys[u].transform);
			targetMarks[1].transform.localPosition = Vector3.zero;
			targetMarks[1].SetActive(true);
		}

	/// <summary>
	/// ターゲットマークを非表示に
	/// </summary>
		public void HideTargetMark() {
			targetMarks[0].SetActive(false);
			targetMarks[1].SetActive(false);
		}
	}
}
