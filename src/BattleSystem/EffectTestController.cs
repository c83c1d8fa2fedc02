/*
 * Runs an effect test screen. Init lists every particle prefab file in a streaming folder as
 * dropdown options. Choosing or playing an option turns the range and display toggles into range,
 * protection and display values and publishes the chosen effect name in particleFiles. It then
 * switches the battle control's wait state to Effect. The particles list and the dropdown options
 * share indices, with the current choice held in current[0], and CallBackClick scrolls the
 * reopened list back to a stored row.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.IO;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
	public class EffectTestController : MonoBehaviour
	{
		/// <summary>
		/// Filled in dropdown order by Init, so option i names particles[i].
		/// </summary>
		private List<string>		particles = new List<string>();			//エフェクトレイアウト名称
		private List<string>		sound = new List<string>();				//サウンド名称

		public BattleView			view;
		public BattleControl		ctrl;
		public TagTestController	tagTest;
		public Dropdown				effectSelecter;							//エフェクト選択肢
		public List<Toggle>			rangeTarget;							//効果範囲選択肢
		public List<Toggle>			displayType;							//エフェクト画面表示選択肢
		public Text					effectText;								//エフェクト名称表示用
		public Toggle				autoStart;								//自動呼出フラグ

		[HideInInspector]
		public int				range = 1;									//効果範囲設定
		[HideInInspector]
		public int[]			current;									//表示用
		[HideInInspector]
		public	int 			display;									//エフェクトタグ
		[HideInInspector]
		public bool				protection;									//庇い設定

		[HideInInspector]
		public string[]		particleFiles;									//エフェクト名称設定
		[HideInInspector]
		public	string[]	soundFiles;										//サウンド名称設定
		[HideInInspector]
		public	int			posion;											//描写補正用
		private float		ysize = 20f;		//描写用Y座標リサイズ比率
		private Coroutine	coroutine;


		void Start ()
		{
			// Created here, so OnValueChanged and OnPlayEffect depend on Start having run.
			current = new int [2];
			// When RootManager.isStart is set, the whole test object is disabled.
			if (CoreSystem.RootManager.RootManager.isStart) {
				this.gameObject.SetActive (false);
			}
		}
		/// <summary>
		/// Init this instance.
		/// </summary>
		public IEnumerator Init ()
		{
			float now = Time.realtimeSinceStartup;
			//	File Info 読み込み
			DirectoryInfo di = new DirectoryInfo (Application.dataPath + "/StreamingBundles/particle/");
			// Only .prefab files directly in that folder are listed.
			FileInfo[] info = di.GetFiles ("*.prefab");
			CDebug.Logx (CDEnum.BTL,"info.Length=" + info.Length);
			effectSelecter.GetComponent<Dropdown> ().options.Clear ();
			int cnt = 0;
			foreach (FileInfo file in info) {
				// Labels number the options from 000 in file enumeration order; for example, the
				// fourth file is shown as 003. followed by its file name.
				Dropdown.OptionData index = new Dropdown.OptionData ((cnt++).ToString ("000") + "." + file.Name);
				effectSelecter.GetComponent<Dropdown> ().options.Add (index);
				particles.Add (file.Name);
			}
			effectSelecter.GetComponent<Dropdown> ().RefreshShownValue ();
			now = Time.realtimeSinceStartup - now;
			CDebug.Logx (CDEnum.BTL,"Load Particle check time : " + now.ToString ("0.00000"));

			CDebug.Logx (CDEnum.BTL,"戦闘中フラグ：" + ctrl.isBattling);

			// Ends without yielding, so all the work happens on the first MoveNext.
			yield break;
		}
		/// <summary>
		/// エフェクト再生
		/// </summary>
		public void OnPlayEffect()
		{
			GetRangeValue ();
			GetDisplayType ();
			CDebug.Logx (CDEnum.BTL,"エフェクト再生(Range=" + range+"/protection="+protection+"):" + particles [current [0]].Split (new char[]{ '.' }) [0]);
			// The effect name is the file name up to its first dot, so fire.prefab gives fire.
			// Both entries get the same name and both sounds are empty.
			particleFiles = new string[]{ particles [current [0]].Split (new char[]{ '.' }) [0], particles [current [0]].Split (new char[]{ '.' }) [0] };
			soundFiles = new string[] {"",""};
			view.isClick = false;
			// Switches ctrl's wait state to Effect only after the fields above are set.
			ctrl.procWaitSwitch = BattleControl.WaitEnd.Effect;
		}
		/// <summary>
		/// 描写位置パラメータ取得
		/// </summary>
		private void GetDisplayType()
		{
			// Center is the default and later checks win, so with both toggles on the result is
			// Foot.
			display = (int)XlsDefine.TargetEffectVos.Center;
			if (displayType [0].isOn) {
				display = (int)XlsDefine.TargetEffectVos.Head;
			}
			if (displayType [1].isOn) {
				display = (int)XlsDefine.TargetEffectVos.Foot;
			}
		}
		/// <summary>
		/// 描写範囲パラメータ取得
		/// </summary>
		private void GetRangeValue ()
		{
			// Defaults to range 1 without protection, and each later toggle overrides earlier
			// ones. For example, toggles 0 and 3 on give 6, and toggle 4 on always ends at range 2
			// with protection.
			range = 1;
			protection = false;
			if (rangeTarget [0].isOn) {
				range = 2;
			}
			if (rangeTarget [1].isOn) {
				range = 3;
			}
			if (rangeTarget [2].isOn) {
				range = 4;
			}
			if (rangeTarget [3].isOn) {
				range = 6;
			}
			if (rangeTarget [4].isOn) {
				range = 2;
				protection = true;
			}
		}
		/// <summary>
		/// 描写補正
		/// </summary>
		public void CallBackClick()
		{
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			// Clicks effectSelecter rather than this object, so the effect dropdown is the one
			// that opens.
			ExecuteEvents.Execute<IPointerClickHandler>(effectSelecter.gameObject, ped, ExecuteEvents.pointerClickHandler);
			if (!coroutine.IsNull()) {
				StopCoroutine ("ChangePosition");
				coroutine = null;
			}
			coroutine = StartCoroutine ("ChangePosition");
		}

		public IEnumerator ChangePosition()
		{
			while (true) {
				var rtf = GameObject.Find ("Content");
				if (rtf != null) {
					rtf.transform.localPosition = new UnityEngine.Vector3 (rtf.transform.localPosition.x, posion * ysize, rtf.transform.localPosition.z);
					CDebug.Logx (CDEnum.BTL,rtf.gameObject.name+".localPosition="+rtf.transform.localPosition);
					break;
				}
				yield return 0;
			}
			CDebug.Logx (CDEnum.BTL,"コルーチン終了");
		}

		public void OnValueChanged (int result)
		{
			// With 20 options, value 18 exceeds 13 and gives 14; smaller values are kept as they
			// are.
			posion =effectSelecter.value > effectSelecter.options.Count - 7 ? effectSelecter.options.Count - 6 : effectSelecter.value ;
			current [0] = result;
			// Indexing particles by result relies on the options coming from Init, so that the
			// indices match.
			effectText.text = "エフェクト選択　（"+current[0].ToString("000")+"."+particles[current[0]]+"）";

			// With autoStart on, every selection plays immediately.
			if (autoStart.isOn) {
				OnPlayEffect ();
			}
		}

		// Update is called once per frame
		void Update ()
		{
			if (Input.GetKeyUp (KeyCode.Delete)) {
			}
		}
	}
}
