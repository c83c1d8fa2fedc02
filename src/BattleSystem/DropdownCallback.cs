/*
 * Drives an effect-picking dropdown. A selection is passed to Play, its name is shown on the
 * repeat button and its index is kept for OnRepeat. A sort button toggles between two label states
 * and then calls Init. A scroll row is stored on each selection, and when CallBackClick reopens
 * the dropdown the list content is moved to that row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace BattleSystem
{
	public class DropdownCallback:MonoBehaviour
	{
		public GameObject					particle;
		public List<GameObject>				sprite;
		public GameObject					repeat;
		public GameObject					sort;
		public GameObject					model;

		int									index = 0;
		int									posion;
		private float			 	ysize =20f;	//描写用Y座標リサイズ比率
		int									sorter=0;
		private List<GameObject>			effectList;
		private GameObject					MainCamera;
		private List<ParticleIndex>			px;
		class ParticleIndex
		{
			public int index;
			public string name;
			public ParticleIndex(int i,string n){index = i;name=n;}
		}

		void Start ()
		{
		}

		public void Init ()
		{
		}

		public void OnValueChanged (int result)
		{
			Play (result); 
			repeat.transform.Find ("Text").GetComponent<Text> ().text = effectList [result].name;
			index = result;
			// Clamps against the last 21 rows: with 50 options, value 40 exceeds 29 and gives 28.
			posion =base.GetComponent<Dropdown> ().value > base.GetComponent<Dropdown> ().options.Count - 21 ? base.GetComponent<Dropdown> ().options.Count - 22 : base.GetComponent<Dropdown> ().value ;
		}
		/// <summary>
		/// 再表示用コールバック
		/// </summary>
		public void CallBackClick()
		{
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			// Opens this dropdown by simulating a left click, then starts ChangePosition to scroll
			// its list.
			ExecuteEvents.Execute<IPointerClickHandler>(this.gameObject, ped, ExecuteEvents.pointerClickHandler);
			StartCoroutine ("ChangePosition");
		}

		IEnumerator ChangePosition ()
		{
			while (true) {
				var rtf = GameObject.Find ("Content");
				if (rtf != null) {
					rtf.transform.localPosition = new UnityEngine.Vector3 (rtf.transform.localPosition.x, posion * ysize, rtf.transform.localPosition.z);
					yield break;
				}
				yield return 0;
			}
		}

		public void OnRepeat ()
		{
			Play (index);
		}

		public void OnSort ()
		{
			// sorter alternates between 0 and 1, and the button label changes with it.
			if (sorter == 0) {
				sorter = 1;
				sort.transform.Find ("Text").GetComponent<Text> ().text = "Sort(No.)";
			} else {
				sorter = 0;
				sort.transform.Find ("Text").GetComponent<Text> ().text = "Sort(Name)";
			}
			Init();
		}
		public	void Play (int id)
		{
		}
		void CameraMotion (float y, UnityEngine.Vector3 r)
		{
			// Tweens the camera's height over 0.5 s and its local rotation over 0.75 s, both with
			// cubic ease-out.
			MainCamera.transform.DOMoveY (y, 0.5f).SetEase (Ease.OutCubic);
			MainCamera.transform.DOLocalRotate (r, 0.75f, DG.Tweening.RotateMode.Fast).SetEase (Ease.OutCubic);

		}
	}
}
