/*
 * Positions a tooltip panel so it stays within a 1280-unit-wide area, using its own RectTransform
 * size.
 */
using CoreSystem;
using DataSet;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace BattleSystem
{
	public class TooltipControl : MonoBehaviour
	{
		public MainPanelControl	main;
		public BattleView		view;
		public BattleUiHandler	handler;

		public TextMeshProUGUI			text;

		private UnitData	unitdata;
		private List<UnitData> players => UserDataSet.Save.unitData.player;
		private List<UnitData> enemys => UserDataSet.Save.unitData.enemy;

		public void SetPostion(Vector3 pos) {
			// Clamps y to at least the panel height, and x to between width+20 and 1280-width+20.
			// A 300-wide panel at x=100 moves to 320, and at x=1100 it moves to 1000.
			pos.y = pos.y <= GetComponent<RectTransform>().sizeDelta.y ? GetComponent<RectTransform>().sizeDelta.y : pos.y;
			pos.x = pos.x <= GetComponent<RectTransform>().sizeDelta.x ? GetComponent<RectTransform>().sizeDelta.x + 20 : pos.x;
			pos.x = pos.x >=    1280 - GetComponent<RectTransform>().sizeDelta.x ? 1280 - GetComponent<RectTransform>().sizeDelta.x + 20 : pos.x;
			GetComponent<RectTransform>().position = pos;
		}

		private void Start() {

		}

		private void Update() {

		}
	}
}
