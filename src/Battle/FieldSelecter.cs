/*
 * Fills a Dropdown with battlefields from the user geograph data and keeps a shared BattleSelecter
 * in step with the player's pick. Start launches Init as a coroutine. Init adds one option for
 * each field whose first image name is not empty and records that field's index in fieldNumbers,
 * so a dropdown position and a field index can differ. OnValueChanged turns a dropdown index back
 * into a field index, then updates the preview image, the effect text and the day/night setting.
 * It also stores a scroll row that CallBackClick later applies through the ChangePosition
 * coroutine. SetTime moves the selection to the paired field for the other time of day.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem {
	public class FieldSelecter : MonoBehaviour {
		public BattleSelecter battleStarter;
		public Image backs;
		public Text effectText;
		public Text backLoad;
		public Text nowLoading;
		public Image progress;
		public bool LoadEnd = false;

		public LDGeographDataSet fieldData => UserDataSet.geographDataSet;
		/// <summary>
		/// Maps each dropdown option index to a field index, and only fields with a non-empty first
		/// image get an entry. For example, if field 3 is skipped, option 3 holds field 4.
		/// </summary>
		private List<int> fieldNumbers;
		private int posion;
		private Coroutine coroutine;

		private void Start() {
			CDebug.Logx(CDEnum.BTL, "FieldSelecter スタート");
			fieldNumbers = new List<int>();
			StartCoroutine(Init());
			nowLoading.DOFade(0.5f, 1).SetLoops(-1, LoopType.Yoyo);
		}

		private void Update() {
		}

		public IEnumerator Init() {
			// Waits on the fieldData null check before any field is read.
			yield return new WaitForSecondsSkipFunc(-1, () => fieldData.IsNull());
			CDebug.Logx(CDEnum.BTL, "Init 開始");
			var drop = GetComponent<Dropdown>();
			drop.options.Clear();
			CDebug.Logx(CDEnum.BTL, "fieldData.Count=" + fieldData.Count);
			// Yields once per field, so one entry is loaded each frame and the progress text and
			// bar can update between entries.
			for (var i = 0; i < fieldData.Count; i++) {
				CDebug.Logx(CDEnum.BTL, "fieldData[" + i + "].image[0]=" + fieldData[i].image[0]);
				if (!fieldData[i].image[0].IsEmpty()) {
					drop.options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1} ({2})", i, fieldData[i].name, fieldData[i].image[0]),
						battleStarter.CreateSprite(fieldData[i].image[0])));
					fieldNumbers.Add(i);
					// Progress is the number of added options over the number of all fields. With
					// 30 added out of 120, the text is [25%] and the fill is 0.25.
					backLoad.text =string.Format("[{0}%]" , (int)((float)fieldNumbers.Count / (float)fieldData.Count * 100.0f));
					progress.fillAmount = (float)fieldNumbers.Count / (float)fieldData.Count;
					CDebug.Logx(CDEnum.BTL, "fieldData[" + i + "].image[0]=" + fieldData[i].image[0]);
					AssetLoad.AssetBundleUnMount("backimage/" + fieldData[i].image[0]);
				}

				yield return null;
			}
			UnityEngine.Debug.unityLogger.logEnabled = true;
			drop.RefreshShownValue();
			backs.sprite = battleStarter.CreateSprite(fieldData[0].image[0]);
			effectText.text = GetDivisionUnitList(fieldNumbers[0]);
			// LoadEnd is set only after every field has been processed, and the loading indicators
			// then fade out over one second after a half-second delay.
			LoadEnd = true;
			nowLoading.DOKill();
			nowLoading.DOFade(0, 1).SetDelay(0.5f);
			backLoad.DOFade(0, 1).SetDelay(0.5f);
			progress.DOFade(0, 1).SetDelay(0.5f);
			CDebug.Logx(CDEnum.BTL, "処理終了");
		}

		public void OnValueChanged(int result) {
			CDebug.Logx(CDEnum.BTL, "戦場選択結果(" + fieldData[fieldNumbers[result]].image[0] + "/" + fieldData[fieldNumbers[result]].name + ")：" + result);
			battleStarter.fieldNumber = fieldNumbers[result];
			backs.sprite = battleStarter.CreateSprite(fieldData[fieldNumbers[result]].image[0]);
			effectText.text = GetDivisionUnitList(fieldNumbers[result]);
			CDebug.Logx(CDEnum.BTL, "現在時刻：" + (battleStarter.times == BattleSelecter.TIME_UNIT.DAY ? "昼" : "夜"));
			// The day/night switch follows the dropdown index: below 100 forces day and above 99
			// forces night. In either case fieldTimeFlag is cleared and the time control is
			// updated to match.
			if (result < 100 && battleStarter.times == BattleSelecter.TIME_UNIT.NIGHT) {
				CDebug.Logx(CDEnum.BTL, "　時間変更：夜 => 昼");
				battleStarter.fieldTimeFlag = false;
				battleStarter.time.value = (int)(battleStarter.times = BattleSelecter.TIME_UNIT.DAY);
			}
			if (result > 99 && battleStarter.times == BattleSelecter.TIME_UNIT.DAY) {
				CDebug.Logx(CDEnum.BTL, "　時間変更：昼 => 夜");
				battleStarter.fieldTimeFlag = false;
				battleStarter.time.value = (int)(battleStarter.times = BattleSelecter.TIME_UNIT.NIGHT);
			}
			// Remembers which option row to scroll to, held back near the end of the list. With 50
			// options, a value of 45 (above 43) gives 44, while a value of 10 stays 10.
			posion = GetComponent<Dropdown>().value > GetComponent<Dropdown>().options.Count - 7 ? GetComponent<Dropdown>().options.Count - 6 : GetComponent<Dropdown>().value;
		}

		public void SetTime(int time) {
			// The offset between a field and its counterpart is 200 when there are more than 200
			// fields and 100 otherwise, and time 0 subtracts it. With 150 fields, field 105 and
			// time 0 look for field 5, and the dropdown moves only if that field is listed.
			var num = 0;
			if (fieldData.Count > 200) {
				num = time == 0 ? -200 : 200;
			} else {
				num = time == 0 ? -100 : 100;
			}
			var index = fieldNumbers == null ? -1 : fieldNumbers.IndexOf(battleStarter.fieldNumber + num);
			if (index >= 0) {
				GetComponent<Dropdown>().value = index;
			}
		}

		private string GetDivisionUnitList(int n) {
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			// Starts with a header line holding the id, the name and both image names, followed by
			// one tag for each nonzero tribe effect.
			string result = string.Format("No.{0}<size=24>【{1}】</size>　{2} / {3}\n", fieldData[n].id, fieldData[n].name, fieldData[n].image[0], fieldData[n].image[1]);
			CDebug.Logx(CDEnum.BTL, "fieldData[" + n + "].effect.Count=" + fieldData[n].effect.Count);
			for (int i = 0; i < fieldData[n].effect.Count; i++) {
				if (fieldData[n].effect[i] != 0) {
					// Effect index i is used directly as the index into STR_TRIBE to get the tribe
					// label.
					dictionary.Add(DataSetDef.STR_TRIBE[i], fieldData[n].effect[i]);
				}
			}
			int num = 0;
			int num2 = 1;
			foreach (KeyValuePair<string, int> item in dictionary) {
				// Positive and negative values get different colors. Each entry counts toward a
				// line break after every 10 entries, for example after the 10th and after the
				// 20th.
				if (item.Value > 0) {
					result = result + "[" + item.Key + ":<color=#C1D0FFFF>" + item.Value + "</color>] ";
				}
				if (item.Value < 0) {
					result = result + "[" + item.Key + ":<color=#FFC1C1FF>" + item.Value + "</color>] ";
				}
				if (++num == 10 * num2) {
					result += "\n";
					num2++;
				}
			}
			return result;
		}

		public void CallBackClick() {
			// Sends a synthetic left click to this object, then restarts ChangePosition so that
			// only one copy of it is running.
			PointerEventData	pointer        = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
			ExecuteEvents.Execute(gameObject, pointer, ExecuteEvents.pointerClickHandler);
			if (!coroutine.IsNull()) {
				StopCoroutine("ChangePosition");
				coroutine = null;
			}
			coroutine = StartCoroutine("ChangePosition");
		}

		public IEnumerator ChangePosition() {
			// Polls each frame until a GameObject named Content exists, then sets its local y to
			// posion times ysize and stops. For example, row 44 gives 880.
			while (true) {
				var go = GameObject.Find("Content");
				if (go != null) {
					go.transform.localPosition = new Vector3(go.transform.localPosition.x, posion * ysize, go.transform.localPosition.z);
					CDebug.Logx(CDEnum.BTL, go.gameObject.name + ".localPosition=" + go.transform.localPosition);
					break;
				}
				yield return 0;
			}
			CDebug.Logx(CDEnum.BTL, "コルーチン終了");
		}

		private const float ysize = 20.0f;
	}
}
