/*
 * Fills the battle field HUD: round counters, week and time sprites, the power ratio gauge,
 * barrier and wall counts, and each division's force value, stance icons and icon button, plus
 * short-lived skill panels and barrier damage popups. Two entry points write to the same widgets:
 * CreateField takes a FieldDatacode snapshot and keeps it for the help popups, while
 * EncountFieldUpdate reads live values from BattleCalc and the saved division data. All DOTween
 * durations are scaled by view.xWait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
	/// <summary>
	///     フィールド表示コントロール(兵科表示関連)
	/// </summary>
	public class FieldPanelControl:MonoBehaviour
	{
		DataSet.GameData gamedata => UserDataSet.Save.gameData;
		DataSet.DivisionDataControl divisions
			=> UserDataSet.Save.divisions;

		public BattleCalc calc;
		public BattleView view;
		public MainPanelControl main;

		public List<Sprite> policyImage;
		public List<Sprite> alignmentImage;
		public List<Sprite> weekImage;
		public List<Sprite> timeImage;

		public List<TextMeshProUGUI> forceText;
		public List<TextMeshProUGUI> forceCorrection;
		public List<Image> forceGauge;

		public List<GameObject> diviIcon;
		public List<GameObject> policy;
		public List<GameObject> alignment;

		public List<TextMeshProUGUI> round;
		public Image week;
		public Image time;

		public Image powerRatioGauge;
		public List<TextMeshProUGUI> powerRatioText;

		public List<TextMeshProUGUI> barrier;
		public List<TextMeshProUGUI> wall;

		public GameObject helpPanel;
		public TextMeshProUGUI helpText;

		public GameObject panelParent;
		public GameObject panelPrefab;

		public List<TextMeshProUGUI> damagePrefab;
		public List<GameObject> panelLocations;

		/// <summary>
		/// Set only in CreateField; ViewPolicyHelp and ViewAlignmentHelp read it, so CreateField
		/// must run before either help method is called.
		/// </summary>
		private FieldDatacode fieldData;

		public void EncountFieldUpdate()
		{
			// Element 0 is the current round from calc and element 1 comes from
			// gamedata.battleRound, matching round[0] and round[1] in SetRound.
			var r = new List<int> {calc.GetRoundCount(), gamedata.battleRound};
			SetRound(r);
			SetPowRatio((float)divisions.GetDifference(calc.BTL_Player, calc.BTL_Enemy));

			var b = new List<int> {calc.divisionField[0].barrier, calc.divisionField[1].barrier};
			SetBarrier(b);

			var w = new List<int> {calc.divisionField[0].wall, calc.divisionField[1].wall};
			SetWall(w);

			for(int n = 0; n < calc.battleDivision.Count; n++)
			{
				// Disabled divisions are skipped and keep their last shown force. The correction
				// is CalcO001[0] minus CalcO002[0], which SetForce negates: for 3 and 5 it passes
				// -2 and the label shows "+2" in blue.
				if(calc.battleDivision[n].ENABLE) SetForce(n, calc.battleDivision[n].force, calc.battleDivision[n].work.CalcO001[0] - calc.battleDivision[n].work.CalcO002[0]);
			}
		}

		private void SetRound(List<int> v)
		{
			round[0].text = v[0].ToString();
			round[1].text = v[1].ToString();
		}

		private void SetWeek(int r)
		{ week.sprite=weekImage[r]; }

		private void SetTime(int r)
		{ time.sprite=timeImage[r]; }

		private void SetPowRatio(float d)
		{
			// A ratio of -1 is shown as an even 50/50 split.
			if(d==-1) d = 0.5f;
			// The gauge and powerRatioText[1] show 1-d, while powerRatioText[0] shows d: for d =
			// 0.3 the gauge fills to 0.7 and the texts read "30.00%" and "70.00%".
			powerRatioGauge.DOFillAmount(1-d, 0.5f*view.xWait).SetEase(Ease.Linear);
			powerRatioText[1].text = string.Format("{0:f2}%", (1-d)*100);
			powerRatioText[0].text = string.Format("{0:f2}%", d*100);
		}

		private void SetBarrier(List<int> v)
		{
			// Values above 9999 are capped, so 12000 shows as "9,999" with the group separator
			// from the "#,0" format.
			barrier[0].text = Math.Min(v[0], 9999).ToString("#,0");
			barrier[1].text = Math.Min(v[1], 9999).ToString("#,0");
		}

		private void SetWall(List<int> v)
		{
			wall[0].text = Math.Min(v[0], 9999).ToString("#,0");
			wall[1].text = Math.Min(v[1], 9999).ToString("#,0");
		}

		private void SetForce(int d, int val, int correction)
		{
			// val holds hundredths: 1234 shows as "12" with a smaller ".34", and the gauge fills
			// only to the fractional part, 0.34.
			int f = val/100;
			int p = val%100;
			forceText[d].text = string.Format("{0}<size=14>.{1:00}</size>", f, p);
			CDebug.Logx(CDEnum.BTL, "フォース補正値："+correction);
			// The sign is flipped before display: positive values show in blue with a plus,
			// negative ones in red, and zero clears the label.
			correction = -correction;
			if(correction > 0)
				forceCorrection[d].text = "<color=#8888FF>+"+correction+"</color>";
			else if(correction < 0)
				forceCorrection[d].text = "<color=#FF8888>"+correction+"</color>";
			else
				forceCorrection[d].text = "";
			forceGauge[d].DOFillAmount(p/(float)100, 0.5f*view.xWait).SetEase(Ease.Linear);
		}

		private void SetStance(int n, int _policy, int _alignment)
		{
			policy[n].GetComponent<Image>().sprite = policyImage[_policy];
			alignment[n].GetComponent<Image>().sprite = alignmentImage[_alignment];
		}

		public void ViewPolicyHelp(int d)
		{
			// A policy of -1 means the division has none, so the panel stays closed and the help
			// text is left as it was.
			if(fieldData.division[d].policy==-1) return;
			CDebug.Logx(CDEnum.BTL, "d="+d);
			CDebug.Logx(CDEnum.BTL, "alignmentComm="+ExtraConstants.alignmentComm.Count);
			CDebug.Logx(CDEnum.BTL, "fieldData.division.Count="+fieldData.division.Count);
			CDebug.Logx(CDEnum.BTL, "fieldData.division["+d+"]="+fieldData.division[d].alignment);
			helpText.text = ExtraConstants.policyComm[fieldData.division[d].policy]+"\n";
			helpPanel.SetActive(true);
		}

		public void ViewAlignmentHelp(int d)
		{
			if(fieldData.division[d].alignment==-1) return;
			CDebug.Logx(CDEnum.BTL, "d="+d);
			CDebug.Logx(CDEnum.BTL, "alignmentComm="+ExtraConstants.alignmentComm.Count);
			CDebug.Logx(CDEnum.BTL, "fieldData.division["+d+"]="+fieldData.division[d].alignment);
			helpText.text = ExtraConstants.alignmentComm[fieldData.division[d].alignment]+"\n";
			helpPanel.SetActive(true);
		}

		/// <summary>
		/// Hides the panel and also empties the text, so both help views start from a blank label.
		/// </summary>
		public void HideStanceHelp()
		{
			helpPanel.SetActive(false);
			helpText.text = "";
		}

		#region フィールドスキルパネル生成処理関連

		public void CreatePanels(List<string>[] pl)
		{
			CDebug.Logx(CDEnum.BTL, "フィールド用スキルパネル展開");
			var list = new List<GameObject>();
			// pl is indexed by position d; each non-null, non-empty name in pl[d] gets its own
			// panel placed at panelLocations[d].
			for(int d = 0; d < pl.Length; d++)
			{
				for(int i = 0; i < pl[d].Count; i++)
				{
					if(pl[d][i].IsNull() || pl[d][i].IsEmpty()) continue;
					var panel = Instantiate(panelPrefab, panelParent.transform);
					panel.GetComponent<RectTransform>().position = panelLocations[d].GetComponent<RectTransform>().position;
					panel.SetActive(true);
					panel.name = string.Format("フィールドパネル {0}-{1}", d, pl[d][i]);
					panel.GetComponent<PlateView>().SetPlate(pl[d][i]);
					// Each panel rises 128 units from its start. Panels in the same group are
					// staggered by 0.75 * xWait per index, so the third one (i = 2) starts 1.5 *
					// xWait later. After the rise the panel fades out.
					var seqMove = panel.GetComponent<RectTransform>().DOMoveY(128, 1 * view.xWait).SetRelative().SetDelay(i * 0.75f * view.xWait).SetEase(Ease.OutSine);
					seqMove.OnComplete(() => { PanelFade(panel); });
					list.Add(panel);
				}
			}
		}

		private void PanelFade(GameObject obj)
		{
			// The panel object is destroyed only after its fade finishes.
			obj.GetComponent<Image>().DOFade(0, 1 * view.xWait).SetEase(Ease.OutSine).OnComplete(() => { Destroy(obj); });
		}

		private void ViewBarrierDamage(List<int> damage)
		{
			CDebug.Logx(CDEnum.BTL, "バリアダメージ表示:" + string.Join("/", damage.ConvertAll(a => a.ToString()).ToArray()));
			for(int i = 0; i < damage.Count; i++)
			{
				// Only damage of 1 or more gets a popup; entry i always uses damagePrefab[i].
				if(damage[i] >= 1) { 
					damagePrefab[i].text = damage[i].ToString();
					damagePrefab[i].gameObject.SetActive(true);
					// The callback captures a copy of i, so it resets the label that this loop
					// pass animated.
					var d = i;
					damagePrefab[i].GetComponent<RectTransform>().DOAnchorPosY(60, 1 * view.xWait).OnComplete(() => { ViewBarrierDamageComplete(d); });
				}
			}
		}

		private void ViewBarrierDamageComplete(int i)
		{
			damagePrefab[i].gameObject.SetActive(false);
			// y goes back to 0 and x is kept, so the next popup rises from the same start point.
			damagePrefab[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(damagePrefab[i].GetComponent<RectTransform>().anchoredPosition.x, 0);
		}

		#endregion

		public IEnumerator CreateField(FieldDatacode _f)
		{
			fieldData = _f;
			SetRound(_f.round);
			SetWeek(_f.week);
			SetTime(_f.time);
			SetPowRatio(_f.ratio);
			SetBarrier(_f.barrier);
			SetWall(_f.wall);
			ViewBarrierDamage(_f.barrierDamage);

			for(int d = 0; d < _f.division.Count; d++)
			{
				// The icon goes into slot num, not d; its sprite path is built from the icon
				// value, and the button is enabled.
				if(!_f.division[d].icon.IsEmpty()) {
					diviIcon[_f.division[d].num].GetComponent<Image>().sprite=AssetLoad.Load<Sprite>("unitresource@bfs"+_f.division[d].icon+":ic"+_f.division[d].icon);
					diviIcon[_f.division[d].num].GetComponent<Button>().interactable = true;
				}
				// Only alignment is checked before SetStance, which also indexes policyImage by
				// policy.
				if(_f.division[d].alignment > -1){
					SetStance(_f.division[d].num, _f.division[d].policy, _f.division[d].alignment);
					policy[_f.division[d].num].GetComponent<Button>().interactable    = true;
					alignment[_f.division[d].num].GetComponent<Button>().interactable = true;
				}
				// A force of -1 means there is no force to show, so the label and gauge keep their
				// old values.
				if(_f.division[d].force > -1){
					SetForce(_f.division[d].num, _f.division[d].force, _f.division[d].correction);
				}
			}
			// Skill panels are only created when view.viewPlate is set.
			if(view.viewPlate)CreatePanels(_f.panelLists);
			// All the work runs in the first step of the coroutine.
			yield break;
		}

		public void AllDiviIconSwitch(bool loc)
		{
			for(int i = 0; i < diviIcon.Count; i++)
			{
				// Only slots that already have a sprite are switched, so empty icon slots keep
				// their current button state.
				if(diviIcon[i].GetComponent<Image>().sprite!=null) diviIcon[i].GetComponent<Button>().interactable = loc;
			}
		}

		private void Start()
		{
		}

		private void Update()
		{
		}
	}
}
